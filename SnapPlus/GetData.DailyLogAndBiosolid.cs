using System;
using System.Collections.Generic;
using System.Linq;

using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;

namespace SnapPlus
{
    /// <summary>
    /// Daily log lists and the biosolid analysis copy the daily log and nutrient source screens
    /// read.
    /// </summary>
    public partial class GetData : SnapPlus.Abstract.AbstractSnapPlus
    {
        /// <summary>
        /// Every daily log to application link, as a copy the caller may delete from.
        /// </summary>
        public List<NutrientDailyLogXref> getDailyLogXref()
        {
            if (!isDatabaseActive()) { return new List<NutrientDailyLogXref>(); }
            return DataAccess.Data.NutrientDailyLogXrefList.ToList();
        }

        /// <summary>
        /// The drivers named in the farm's daily logs, each once, in natural order.
        /// </summary>
        public List<string> fillDailyLogDriver(Guid farmID)
        {
            farmID = getFarmID(farmID);
            if (!isDatabaseActive()) { return new List<string>(); }
            List<string> theList = DataAccess.Data.NutrientDailyLogList.FindAll(f => f.farmID.Equals(farmID) && !string.IsNullOrWhiteSpace(f.DriverName))
                .Select(f => f.DriverName.Trim()).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            return Utility.Parsers.Data.SortNumericList(theList);
        }

        /// <summary>
        /// The acres of each named field of the farm, in the order of fieldNames; 0 for a name
        /// that is no field.
        /// </summary>
        public List<double> fillFieldAcresList(Guid farmID, List<string> fieldNames)
        {
            farmID = getFarmID(farmID);
            List<double> acres = new List<double>();
            foreach (string name in fieldNames)
            {
                Fields field = isDatabaseActive() ? DataAccess.Data.FieldsList.Find(f => f.farmID.Equals(farmID) && f.Name.Equals(name)) : null;
                acres.Add(field == null ? 0 : field.Acres);
            }
            return acres;
        }

        /// <summary>
        /// Puts a biosolid analysis into the manure nutrient record the source grid shows: dry
        /// matter, total N and the first to third year available N, P2O5 and K2O.
        /// </summary>
        public void CopyBioSourceToManureNutrient(BiosolidSources bio, ref MiscData_ManureNutrient2013 rec)
        {
            rec.pctDryMatter = bio.PctSolids;
            rec.N_Total = bio.TKN;
            rec.N_UnincorpAvail1 = bio.FirstYearNSurface;
            rec.N_IncorpAvailLT72 = bio.FirstYearNIncorp;
            rec.N_IncorpAvailInject = bio.FirstYearNInject;
            rec.N_UnincorpAvail2 = rec.N_IncorpAvail2 = bio.SecondYearN;
            rec.N_UnincorpAvail3 = rec.N_IncorpAvail3 = bio.ThirdYearN;
            rec.P2O5_UnincorpAvail1 = rec.P2O5_IncorpAvail1 = bio.FirstYearP2O5;
            rec.K2O_UnincorpAvail1 = rec.K2O_IncorpAvail1 = bio.FirstYearK2O;
        }

        public void CopyBioSourceToManureNutrient(BiosolidSources bio, ref MiscData_ManureNutrient rec)
        {
            rec.pctDryMatter = bio.PctSolids;
            rec.N_Total = bio.TKN;
            rec.N_UnincorpAvail1 = bio.FirstYearNSurface;
            rec.N_IncorpAvail1 = bio.FirstYearNIncorp;
            rec.N_UnincorpAvail2 = rec.N_IncorpAvail2 = bio.SecondYearN;
            rec.N_UnincorpAvail3 = rec.N_IncorpAvail3 = bio.ThirdYearN;
            rec.P2O5_UnincorpAvail1 = rec.P2O5_IncorpAvail1 = bio.FirstYearP2O5;
            rec.P2O5_UnincorpAvail2 = rec.P2O5_IncorpAvail2 = bio.SecondYearP2O5;
            rec.P2O5_UnincorpAvail3 = rec.P2O5_IncorpAvail3 = bio.ThirdYearP2O5;
            rec.K2O_UnincorpAvail1 = rec.K2O_IncorpAvail1 = bio.FirstYearK2O;
            rec.K2O_UnincorpAvail2 = rec.K2O_IncorpAvail2 = bio.SecondYearK2O;
            rec.K2O_UnincorpAvail3 = rec.K2O_IncorpAvail3 = bio.ThirdYearK2O;
        }
    }
}
