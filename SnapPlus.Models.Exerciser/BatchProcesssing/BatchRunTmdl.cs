/*
 * Writes one planned manure or fertilizer application onto a field for a crop year and season,
 * working on the shared lists held by SnapPlus.DataAccess.Data. Each method first looks up its
 * source by exact name. When the source is found, it clears every matching existing application to
 * inactive with zero rates, and only then rewrites the first match or builds a new record. New
 * records are handed to SnapPlus.UpdateData.Data.AddToList, while reused ones are edited in place.
 * A missing source is logged to Syslog rather than thrown.
 */
using SnapPlus.DejaDAL;
using SnapPlus.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace SnapPlus.Models.Exerciser.BatchProcesssing
{
    public class BatchRunTmdl
    {
        #region Constructors and Primary Method
        public BatchRunTmdl()
        { }

        /// <summary>
        /// Apply a single manure source
        /// </summary>
        /// <param name="farmID">Farm ID (StrFarm.iD)</param>
        /// <param name="fieldID">Field ID (StrFields.iD)</param>
        /// <param name="cropYear">Cropyear of the manure app</param>
        /// <param name="seasonCode">Application season code</param>
        /// <param name="incorpCode">Application incorp code</param>
        /// <param name="sourceName">Manure source to be applied</param>
        /// <param name="amount">Application amount</param>
        public void ApplyManure(Guid farmID, Guid fieldID, int cropYear, int seasonCode, int incorpCode, string sourceName, float amount)
        {
            // Both lookups match names exactly, and the source must also match cropYear. When no
            // source is found, apps stays empty, so the reset below has nothing to clear.
            NutrientNames manureName = SnapPlus.DataAccess.Data.NutrientNamesList.Find(f => f.Name.Equals(sourceName));
            NutrientSources source = SnapPlus.DataAccess.Data.NutrientSourcesList.Find(f => f.nutrientName.Equals(sourceName) && f.CropYear.Equals(cropYear));

            List<NutrientApps> apps = new List<NutrientApps>();
            if (source != null)
            {
                // Matches on field, year, manure name and season, so applications of the same
                // manure in other seasons are left untouched.
                apps = SnapPlus.DataAccess.Data.NutrientAppsList.FindAll(m => m.fieldID.Equals(fieldID) && m.CropYear.Equals(cropYear) && m.sourceName.Equals(manureName.Name) && m.SeasonCode.Equals(seasonCode));
            }
            // Every match is cleared to inactive with zero rates and full-field percent, and its
            // units are reset by solid or liquid. Only the first match is reactivated below, so
            // any duplicates stay cleared, and when amount is not positive all of them stay
            // cleared.
            apps.ForEach(f =>
            {
                f.IsActive = false;
                f.AppliedAcres = 0.0;
                f.AppliedRate = 0.0;
                f.Rate = 0.0;
                f.TotalApplied = 0.0;
                f.PercentOfField = 100.0;
                if (f.IsSolid)
                {
                    f.RateUnits = "tons/acre";
                }
                else
                {
                    f.RateUnits = "gals/acre";
                }
            });

            NutrientApps app;

            // A missing source or a non-positive amount is only logged as an error; no application
            // is written and nothing is thrown.
            if (source == null)
            {
                Syslog.Log.WriteEntry("Manure source: " + sourceName + " is NULL", System.Reflection.MethodBase.GetCurrentMethod().Name, EventLogEntryType.Error);
            }
            else if (amount <= 0)
            {
                Syslog.Log.WriteEntry("Manure source: " + sourceName + " amount is " + amount.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, EventLogEntryType.Error);
            }
            else
            {
                app = null;
                if (apps.Count > 0)
                {
                    app = apps[0];
                }
                // With no existing application, a new one is built and, once its fields are set,
                // added to the shared list. An existing one is edited in place and is not added
                // again.
                bool isNew = app == null;
                if (isNew)
                {
                    Syslog.Log.WriteEntry("Manure source: " + sourceName + " app = new NutrientApps()", System.Reflection.MethodBase.GetCurrentMethod().Name, EventLogEntryType.Warning);
                    app = new NutrientApps();
                }

                //set data
                app.farmID = farmID;
                app.fieldID = fieldID;
                app.CropYear = cropYear;
                app.IsActive = true;
                app.IsActual = false;
                app.sourceID = source.ID;
                app.sourceName = source.nutrientName;
                app.IsSolid = source.IsSolid;
                app.RateUnits = source.Units;   //manure is either 'tons/acre' or 'gals/acre'
                app.AcresCode = 0;
                app.Incorp = incorpCode;
                app.SeasonCode = seasonCode;
                // seasonCode indexes SeasonStr directly, so it must be a valid index into that
                // list or this line throws.
                app.Season = SnapPlus.Utility.Lists.Data.SeasonStr[seasonCode];
                // The application is recorded as one acre at 100 percent of the field, so
                // TotalApplied equals the rate. For example, amount 3.5 gives AppliedRate, Rate
                // and TotalApplied of 3.5 in the source's units.
                app.AppliedAcres = 1.0;
                app.AppliedRate = (double)amount;
                app.Rate = app.AppliedRate;
                app.TotalApplied = app.AppliedRate * app.AppliedAcres;
                app.PercentOfField = 100.0;
                app.Nitrification = false;
                app.IsFrozenGround = false;
                app.TimingCode = 0;

                if (isNew)
                {
                    SnapPlus.UpdateData.Data.AddToList(app, false);
                }
            }
        }

        /// <summary>
        /// Apply a single fertilizer source containing 'some' P2O5.
        /// The amount will be converted from P2O5 to 'pounds per acre'
        /// </summary>
        /// <param name="farmID">Farm ID (StrFarm.iD)</param>
        /// <param name="fieldID">Field ID (StrFields.iD)</param>
        /// <param name="cropYear">Cropyear of the fertilizer app</param>
        /// <param name="seasonCode">Application season code</param>
        /// <param name="incorpCode">Application incorp code</param>
        /// <param name="sourceName">Fertilizer source to be applied</param>
        /// <param name="lbsP2O5PerAcre">Pounds of P2O5 amount to be applied</param>
        public void ApplyFertilizerP2O5(Guid farmID, Guid fieldID, int cropYear, int seasonCode, int incorpCode, string sourceName, float lbsP2O5PerAcre)
        {
            // Sources come from the per-farm list for the crop year and are matched again on year
            // and exact fertilizer name.
            List<FertilizerSources> sources = SnapPlus.GetData.Data.getFertilizerSourceList(farmID, cropYear);
            FertilizerSources source = sources.Find(f => f.CropYear.Equals(cropYear) && f.fertilizerName.Equals(sourceName));
            // Unlike manure, existing applications are matched on field, year and season only.
            // Every fertilizer application in that season is cleared below whatever its source,
            // and the first of them is reused for this source.
            List<FertilizerApps> apps = source == null ? new List<FertilizerApps>() : SnapPlus.DataAccess.Data.FertilizerAppsList.FindAll(f => f.fieldID.Equals(fieldID) && f.CropYear.Equals(cropYear) && f.SeasonCode.Equals(seasonCode));
            apps.ForEach(a =>
            {
                a.IsActive = false;
                a.AppliedAcres = 0.0;
                a.AppliedRate = 0.0;
                a.Rate = 0.0;
                a.TotalApplied = 0.0;
                a.PercentOfField = 100.0;
                if (a.IsSolid)
                {
                    a.RateUnits = "lbs/acre";
                }
                else
                {
                    a.RateUnits = "gals/acre";
                }
            });

            // A missing source is logged and leaves nothing to change, since apps is empty in that
            // case.
            if (source == null)
            {
                Syslog.Log.WriteEntry("Fertilizer source: " + source + " is NULL", "ApplyFertilizer", EventLogEntryType.Error);
            }
            else
            {
                Fields field = SnapPlus.GetData.Data.getFieldByID(farmID, fieldID);

                FertilizerApps app = null;
                if (apps.Count > 0)
                {
                    app = apps[0];
                    app.sourceID = source.ID;
                    app.sourceName = source.fertilizerName;
                    app.IsSolid = source.IsSolid;
                    app.RateUnits = "lbs/acre";
                }

                // A non-positive amount is logged but does not stop the method; the application is
                // still written with the resulting non-positive rate.
                if (lbsP2O5PerAcre <= 0)
                {
                    Syslog.Log.WriteEntry("Fertilizer source: " + source + " lbs P2O5 per acre is " + lbsP2O5PerAcre.ToString() + "lbs/acre", "ApplyFertilizer", EventLogEntryType.Error);
                }

                bool isNew = app == null;
                if (isNew)
                {
                    Syslog.Log.WriteEntry("Fertilizer source: " + source + " app = new FertilizerApps()", "ApplyFertilizer", EventLogEntryType.Warning);
                    app = new FertilizerApps();
                }

                // Convert pounds of p2o5 to pounds of selected fertilizer
                float conversion = (float)(source.P2O5 / 100.0);

                //set data
                app.IsActive = true;
                app.IsActual = false;
                app.farmID = farmID;
                app.fieldID = fieldID;
                app.CropYear = cropYear;
                app.sourceID = source.ID;
                app.sourceName = source.fertilizerName;
                app.IsSolid = source.IsSolid;
                app.RateUnits = "lbs/acre";   //fertilizer is 'lbs/acre'
                app.AcresCode = 0;
                app.Incorp = incorpCode;
                app.SeasonCode = seasonCode;
                // seasonCode must be a valid index into SeasonStr or this line throws.
                app.Season = SnapPlus.Utility.Lists.Data.SeasonStr[seasonCode];
                app.AppliedAcres = 1.0;
                // source.P2O5 is a percentage, so the pounds of product are lbsP2O5PerAcre divided
                // by P2O5/100. For example, 50 lbs P2O5 from a 46 percent source gives 50 / 0.46,
                // about 108.7 lbs per acre. A source with P2O5 of 0 makes this float division
                // yield infinity.
                app.AppliedRate = lbsP2O5PerAcre / conversion;
                app.Rate = app.AppliedRate;
                app.TotalApplied = app.AppliedAcres * app.AppliedRate;
                app.PercentOfField = 100.0;
                app.TimingCode = 0;

                // As with manure, only a newly built application is added to the shared list.
                if (isNew)
                {
                    SnapPlus.UpdateData.Data.AddToList(app, false);
                }
            }
        }
        #endregion

    }
}
