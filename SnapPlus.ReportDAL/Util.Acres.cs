/*
 * Totals field acreage per crop year for reports, reading the shared DataAccess.Data lists of
 * nutrient sources, farms and nutrient applications plus GetData.Data lookups.
 * getTotalAcresPlndEachYear builds report rows over a crop-year range, pairing planned acres with
 * either spreadable-acre totals (before 2017) or manure-applied acres (2017 on). Each per-year
 * helper loops over the passed fields and skips inactive ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;


namespace SnapPlus.ReportDAL
{
    public static partial class Util
    {
        public static List<GetAcresPerYear> getTotalAcresPlndEachYear(int startYear, int endYear, List<Fields> theFields)
        {
            // Each nutrient source in the range joined to its farm yields one row, so a year with
            // several sources produces several identical rows.
            var query = (from ns in DataAccess.Data.NutrientSourcesList
                            join f in DataAccess.Data.FarmsList on ns.farmID equals f.ID
                            where ((ns.CropYear >= startYear) && (ns.CropYear <= endYear))
                            select new { nutSrc = ns, farm = f }).ToList();
            // The 2017 cutoff picks the Acres helper: a 2016 source uses getAcresPerYear, a 2018
            // source getManureAcres. Each helper is recomputed per row, and the anonymous rows are
            // turned into GetAcresPerYear objects through toNonAnonymousList and a cast.
            return (List<GetAcresPerYear>)query.Select(a => new { PlndAcres = getTotalAcresPlannedForEachYear(a.nutSrc.CropYear, theFields), Acres = a.nutSrc.CropYear < 2017 ? getAcresPerYear(a.nutSrc.CropYear, theFields) : getManureAcres(a.nutSrc.CropYear, theFields), CropYear = a.nutSrc.CropYear }).ToList().toNonAnonymousList(typeof(GetAcresPerYear));
        }
        public static double getManureAcres(int CropYear, List<Fields> theFields)
        {
            double retVal = 0.0;
            foreach (Fields field in theFields)
            {
                if (field.IsActive)
                {
                    // Only applications with a positive rate in the requested year are considered
                    // for this field.
                    List<NutrientApps> farmNutrientApps = (from f in DataAccess.Data.NutrientAppsList where f.fieldID.Equals(field.ID) && f.Rate > 0 && f.CropYear == CropYear select f).ToList();
                    if (farmNutrientApps.Count > 0)
                    {NutrientApps nutrientApplication = (from f in farmNutrientApps orderby f.AppliedAcres descending select f).First();
                        NutrientSources nutrientSource = DataAccess.Data.NutrientSourcesList.Find(f => f.ID.Equals(nutrientApplication.sourceID));
                        if (nutrientSource != null)
                        {
                            // Grazing sources (matched case-insensitively) and sources in a
                            // biosolid group contribute nothing.
                            if (!nutrientSource.nutrientType.ToLower().Contains("grazing") && !GetLookup.Data.isBiosolidGroup(nutrientSource.nutrientType))
                            {
                                // For actual applications the larger of spreadable and applied
                                // acres is added, e.g. spreadable 40 and applied 35 adds 40.
                                // Planned applications add AppliedAcres as is.
                                if (nutrientApplication.IsActual)
                                {
                                    double plndAcres = GetData.Data.getSpreadableAcres(nutrientApplication);
                                    if (plndAcres > nutrientApplication.AppliedAcres)
                                    {
                                        retVal = retVal + plndAcres;
                                    }
                                    else
                                    {
                                        retVal = retVal + nutrientApplication.AppliedAcres;
                                    }
                                }
                                else
                                {
                                    retVal = retVal + nutrientApplication.AppliedAcres;
                                }
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        public static double getAcresPerYear(int CropYear, List<Fields> theFields)
            {
                double retVal = 0.0;
            // Land category 21 is the default and 13 is used when the current farm is a CAFO. It
            // is passed to getFieldAcres.
            int defaultSpringLandCategory = 21;
            if (GetData.Data.getCurrentFarm().IsCafo)
            {
                defaultSpringLandCategory = 13;
            }
            foreach (Fields field in theFields)
            {
                if (field.IsActive)
                {
                    // Unlike getManureAcres, this takes the first matching application rather than
                    // the largest. The application only gates whether the field counts, since its
                    // acres are not summed.
                    NutrientApps nutrientApplication = DataAccess.Data.NutrientAppsList.Find(f => f.fieldID.Equals(field.ID) && f.Rate > 0 && f.CropYear == CropYear);
                    if (nutrientApplication != null)
                    {
                        NutrientSources nutrientSource = DataAccess.Data.NutrientSourcesList.Find(f => f.ID.Equals(nutrientApplication.sourceID));
                        if (nutrientSource != null)
                        {
                            // Biosolids are excluded here by a substring match on the type name,
                            // not by isBiosolidGroup.
                            if (!(nutrientSource.nutrientType.ToLower().Contains("grazing")) && !(nutrientSource.nutrientType.ToLower().Contains("biosolid")))
                            {
                                FieldSpreadableAcres plndAcres = GetData.Data.getFieldAcres(field, defaultSpringLandCategory);
                                if (plndAcres != null)
                                {
                                    // A spreadable-acres record is used only when it has an ID and
                                    // positive Acres. The continue skips the whole-field fallback
                                    // below.
                                    if (!plndAcres.ID.Equals(Guid.Empty) && plndAcres.Acres > 0)
                                    {
                                        retVal = retVal + plndAcres.Acres;
                                        continue;
                                    }
                                }
                                // From 2017 on, a field without usable spreadable acres adds
                                // nothing, while earlier years fall back to the field's full
                                // acres.
                                if (CropYear < 2017)
                                {
                                    retVal = retVal + field.Acres;
                                }
                            }
                        }
                    }
                }
            }
            return retVal;
            }

        /// <summary>
        /// CropYear is not used, so the result is the same for every year: the sum of active field
        /// acres.
        /// </summary>
        public static double getAcres(int CropYear, List<Fields> theFields)
        {
            double retVal = 0.0;
            foreach (Fields field in theFields)
            {
                if (field.IsActive)
                {
                    retVal = retVal + field.Acres;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same acreage rule as getAcresPerYear but without requiring a nutrient application, so
        /// every active field is considered. The field acreage lookup takes no year, so results
        /// differ between years only through the pre-2017 fallback.
        /// </summary>
        public static double getTotalAcresPlannedForEachYear(int CropYear, List<Fields> theFields)
        {
            double retVal = 0.0;
            int defaultSpringLandCategory = 21;
            if (GetData.Data.getCurrentFarm().IsCafo)
            {
                defaultSpringLandCategory = 13;
            }

            foreach (Fields field in theFields)
            {
                if (field.IsActive)
                {
                    FieldSpreadableAcres plndAcres = GetData.Data.getFieldAcres(field, defaultSpringLandCategory);
                    if (plndAcres != null)
                    {
                        if (!plndAcres.ID.Equals(Guid.Empty) && plndAcres.Acres > 0)
                        {
                            retVal = retVal + plndAcres.Acres;
                            continue;
                        }
                    }
                    if (CropYear < 2017)
                    {
                        retVal = retVal + field.Acres;
                    }
                }
            }
            return retVal;
        }
    }
}
