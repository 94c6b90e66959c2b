/*
 * Counts and refreshes default spreadable acres on nutrient applications. The batch overload walks
 * every field in DataAccess.Data.FieldsList and each of its crop years. For each one it calls the
 * per-field overload, which loads the current farm's applications for that field and year and
 * passes each to getDefaultSpreadableAcres. The batch saves the NutrientApps table once at the
 * end. Two nested data holders for rotations and applied rates are declared alongside.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Logging;
using SnapPlus.Utility;

namespace SnapPlus
{
    public partial class UpdateData : AbstractSnapPlus
    {

        public int RepairInjectedAcres()
        {
            int result = 0;

            return result;
        }

        /// <summary>
        /// Returns the total number of applications handled across all fields and years. Each
        /// per-field call gets save false, so the only save here is the single NutrientApps save
        /// after the timed loop.
        /// </summary>
        public int UpdateApplicationSpreadableAcres()
        {
            string nMethod = "DAL::UpdateData UpdateApplicationSpreadableAcres()";
            int result = 0;

            int aFirst = 0;
            int aLast = 0;

            if (!DataAccess.Data.IsActive)
                DataAccess.Data.Init(DataAccess.Data.DBFile);

            Stopwatch sw = new Stopwatch();
            sw.Start();
            foreach (Fields f in DataAccess.Data.FieldsList)
            {
                GetData.Data.getCropYears(f.ID, out aFirst, out aLast);
                // The crop-year range from getCropYears is inclusive: first 2020 and last 2022
                // give three calls, while a last year below the first gives none.
                for (int i = aFirst; i <= aLast; i++)
                    result += UpdateApplicationSpreadableAcres(f, i, false);
            }
            sw.Stop();
            string label = DateTimeUtil.getElapsedTimeStr(sw);
            Syslog.Log.WriteEntry("foreach - update spreadable acres (" + result.ToString() + "): " + label, nMethod, Syslog.Log.Info);

            DataAccess.Data.Save(typeof(NutrientApps), false);

            return result;
        }

        /// <summary>
        /// Returns 0 early if Init throws, if there is no current farm, or if the field is null or
        /// has an empty ID. An exception while loading or processing is logged as a warning, and
        /// the count reached so far is returned.
        /// </summary>
        public int UpdateApplicationSpreadableAcres(Fields field, int thisYear, bool save)
        {
            int result = 0;

            // The label is built before the null check, so it needs a null-safe ID string.
            string fieldIDStr = field == null ? "null" : field.ID.ToString();
            string nMethod = "DAL::UpdateData UpdateApplicationSpreadableAcres(" + fieldIDStr + ", " + thisYear.ToString() + ", " + save.ToString() + ")";

            try { if (!DataAccess.Data.IsActive) { DataAccess.Data.Init(DataAccess.Data.DBFile); } }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, nMethod, Syslog.Log.Error);
                return result;
            }

            Farms farm = GetData.Data.getCurrentFarm();
            if (farm == null || farm.ID.Equals(Guid.Empty))
                return result;

            if (field == null || field.ID.Equals(Guid.Empty))
                return result;

            #region Get Spreadable Acres
            try
            {
                List<NutrientApps> nutApp = GetData.Data.getNutrientApps(farm.ID, field.ID, thisYear);
                for (int i = 0; i < nutApp.Count; i++)
                {
                    NutrientApps nApp = nutApp[i];
                    GetData.Data.getDefaultSpreadableAcres(field, ref nApp);
                    // Counts every application handed to getDefaultSpreadableAcres, whatever that
                    // call changes.
                    result++;
                }
            }
            catch(Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, nMethod, Log.Warning);
            }
            #endregion

            return result;
        }

        public class TUpdateRotation
        {
            public Fields Field;
            public FieldPlans Plan;
            public int StartInYear;
            public int RotYear;
        }

        /// <summary>
        /// A new instance starts with an empty ID, result false and every number at zero.
        /// </summary>
        public class TAppliedRate
        {
            public Guid ID = Guid.Empty;
            public bool result = false;
            public double Rate = 0;
            public double TotalApplied = 0;
            public double AppliedRate = 0;
            public double AppliedAcres = 0;
            public double AppliedRatio = 0;
            public int CropYear = 0;
        }

    }
}
