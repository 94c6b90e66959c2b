/*
 * Answers queries over the in-memory lists held by DataAccess.Data, mostly nutrient application
 * records filtered by farm, field, crop year, source and season. Most methods first pass farmID
 * through getFarmID, filter NutrientAppsList with a predicate, and hand the matches to
 * CalcApplicationRate before returning them. Year-range queries go through SnapMath.getMinMax and
 * sort by CropYear. Other methods list a farm's daily log entries and manure analyses, and
 * CopySourceToLog builds a ManureAnalysis from a NutrientSources record only when its values
 * differ from the lookup defaults for its nutrient type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
using SnapPlus.Abstract;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
    {
        #region Nutrient Application

        public List<NutrientApps> getNutrientApps(Guid farmID, List<Guid> fieldIDs, int firstYear, int lastYear)
        {
            // Both bounds are passed by reference, so getMinMax can rewrite them before the range
            // filter; the filter below treats firstYear as the lower bound and lastYear as the
            // upper.
            SnapMath.getMinMax(ref firstYear, ref lastYear);

            farmID = this.getFarmID(farmID);

            List<NutrientApps> apps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps f)
            {
                // Keeps records whose field is in fieldIDs and whose year lies in the inclusive
                // range, because !(CropYear > lastYear) means CropYear <= lastYear; for 2018..2020
                // the years 2018, 2019 and 2020 all pass. The farm is not part of this test.
                // IndexOf scans the list for each record.
                return fieldIDs.IndexOf(f.fieldID) >= 0 && (f.CropYear >= firstYear && !(f.CropYear > lastYear));
            }).OrderBy(o => o.CropYear).ToList();
            // Records with zero applied acres or zero rate are dropped only when both bounds fall
            // strictly inside 1982..2098. For 2015..2020 they are removed; for 1981..2020 or
            // 2015..2099 they stay in the result.
            if (firstYear > 1981 && lastYear < 2099)
            {
                apps = apps.FindAll(delegate(NutrientApps a)
                {
                    return a.AppliedAcres > 0
                        && a.AppliedRate > 0;
                });
            }

            return this.CalcApplicationRate(apps);
        }

        public List<NutrientApps> getHaulingLogNutrientApps(Guid farmID, List<Fields> fields, int firstYear, int lastYear)
        {
            List<Guid> fieldIDs = new List<Guid>();
            foreach (Fields field in fields)
            {
                fieldIDs.Add(field.ID);
            }
            // getNutrientApps already runs CalcApplicationRate on these records, and it runs again
            // on the filtered list below.
            List<NutrientApps> apps = this.getNutrientApps(farmID, fieldIDs, firstYear, lastYear)
                .FindAll(delegate(NutrientApps a)
                {
                    // Keeps only non-solid applications whose total is strictly above 1, so a
                    // total of exactly 1 is dropped and 1.5 is kept.
                    return !a.IsSolid && a.TotalApplied > 1;
                });

            return this.CalcApplicationRate(apps);
        }

        public List<NutrientApps> getNutrientApps(Guid farmID, int cropYear)
        {
            farmID = this.getFarmID(farmID);
            List<NutrientApps> nutAps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps Item)
            {
                // Matches on farm and crop year.
                return Item.farmID.Equals(farmID) && !(Item.CropYear != cropYear);
            });
            return this.CalcApplicationRate(nutAps);
        }

        public List<NutrientApps> getNutrientAppsDistinct(Guid farmID, int cropYear)
        {

            farmID = this.getFarmID(farmID);
            List<NutrientApps> fieldList = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps f)
            {
                return f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear);
            });

            // Keeps the first record per sourceName in list order. GroupBy uses the default
            // case-sensitive string comparison here, so "Dairy" and "dairy" form two groups,
            // unlike the case-insensitive matching in the other methods.
            List<NutrientApps> dist = fieldList.GroupBy(x => x.sourceName).Select(g => g.First()).ToList();
            return this.CalcApplicationRate(dist);
        }

        public List<NutrientApps> getNutrientAppsDistinct(Guid farmID)
        {

            farmID = this.getFarmID(farmID);
            List<NutrientApps> fieldList = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps f)
            {
                return f.farmID.Equals(farmID);
            });

            // Keeps one record per crop year, the first one met in NutrientAppsList order for that
            // year.
            List<NutrientApps> dist = fieldList.GroupBy(x => x.CropYear).Select(g => g.First()).ToList();
            return this.CalcApplicationRate(dist);
        }

        public List<NutrientApps> getNutrientApps(Guid farmID, int cropYear, Guid sourceID)
        {
            farmID = this.getFarmID(farmID);
            List<NutrientApps> nutAps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps Item)
            {
                // The match is on crop year and source alone.
                return (Item.CropYear == cropYear) && (Item.sourceID == sourceID);
            });
            return this.CalcApplicationRate(nutAps);
        }

        public List<NutrientApps> getNutrientApps(Guid farmID, Guid fieldID, int cropYear)
        {
            List<NutrientApps> nutAps = new List<NutrientApps>();

            farmID = this.getFarmID(farmID);

            // If the predicate throws, the error is logged and nutAps keeps its initial empty
            // list, so callers get an empty result rather than an exception.
            try
            {
                nutAps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps f)
                {
                    if (f.farmID.Equals(farmID))
                    {
                        if (f.fieldID.Equals(fieldID))
                        {
                            return f.CropYear.Equals(cropYear);
                        }
                    }
                    return false;
                }).ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, Log.Error);
            }

            return this.CalcApplicationRate(nutAps);
        }

        public List<NutrientApps> getNutrientApps(Guid farmID, string sourceName, int cropYear, bool equals)
        {
            List<NutrientApps> nutAps = new List<NutrientApps>();

            farmID = this.getFarmID(farmID);

            try
            {
                // The flag chooses between records whose source name matches case-insensitively
                // and records of every other source for the same farm and year.
                if (equals)
                {
                    nutAps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps f)
                    {
                        return f.farmID.Equals(farmID)
                            && f.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase)
                            && f.CropYear.Equals(cropYear);
                    }).ToList();
                }
                else
                {
                    // A record with a null sourceName makes Equals throw; the catch below then
                    // logs it and returns the empty list.
                    nutAps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps f)
                    {
                        return f.farmID.Equals(farmID)
                            && !f.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase)
                            && f.CropYear.Equals(cropYear);
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, Log.Error);
            }

            return this.CalcApplicationRate(nutAps);
        }

        public List<NutrientApps> getNutrientApps(Guid farmID, Guid fieldID, string sourceName, string season)
        {
            List<NutrientApps> nutAps = new List<NutrientApps>();

            farmID = this.getFarmID(farmID);

            try
            {
                // There is no crop year test, so matching applications from all years are
                // returned.
                nutAps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps f)
                {
                    if (f.farmID.Equals(farmID))
                    {
                        if (f.fieldID.Equals(fieldID) && f.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase))
                        {
                            return f.Season.Equals(season, StringComparison.OrdinalIgnoreCase);
                        }
                    }
                    return false;
                }).ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, Log.Error);
            }

            return this.CalcApplicationRate(nutAps);
        }

        public List<NutrientApps> getNutrientApps(Guid farmID, Guid fieldID, string sourceName, int cropYear, string season)
        {
            List<NutrientApps> nutAps = new List<NutrientApps>();

            farmID = this.getFarmID(farmID);

            try
            {
                nutAps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps f)
                {
                    if (f.farmID.Equals(farmID)
                        && f.fieldID.Equals(fieldID)
                        && f.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase)
                        && f.CropYear.Equals(cropYear))
                    {
                        return f.Season.Equals(season, StringComparison.OrdinalIgnoreCase);
                    }
                    return false;
                }).ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, Log.Error);
            }

            return this.CalcApplicationRate(nutAps);
        }

        public List<NutrientApps> getNutrientApps(Guid farmID, Guid fieldID, Guid sourceID, int cropYear, int seasonCode)
        {
            List<NutrientApps> nutAps = new List<NutrientApps>();

            farmID = this.getFarmID(farmID);

            try
            {
                // Unlike the overload above, this one matches the source by ID and the season by
                // its integer code instead of by name.
                nutAps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps f)
                {
                    if (f.farmID.Equals(farmID)
                        && f.fieldID.Equals(fieldID)
                        && f.sourceID.Equals(sourceID)
                        && f.CropYear.Equals(cropYear))
                    {
                        return f.SeasonCode.Equals(seasonCode);
                    }
                    return false;
                }).ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, Log.Error);
            }

            return this.CalcApplicationRate(nutAps);
        }

        public List<NutrientApps> getNutrientApps(Guid farmID, int cropYear, Guid sourceID, int seasonCode)
        {
            List<NutrientApps> nutAps = new List<NutrientApps>();

            farmID = this.getFarmID(farmID);

            try
            {
                // Same as the overload above but without a field test, so all of the farm's fields
                // are covered.
                nutAps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps f)
                {
                    if (f.farmID.Equals(farmID)
                        && f.sourceID.Equals(sourceID)
                        && f.CropYear.Equals(cropYear))
                    {
                        return f.SeasonCode.Equals(seasonCode);
                    }
                    return false;
                }).ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, Log.Error);
            }

            return this.CalcApplicationRate(nutAps);
        }

        public List<NutrientApps> getNutrientApps(Guid farmID, Guid fieldID, int firstYear, int lastYear)
        {
            List<NutrientApps> nutAps = new List<NutrientApps>();

            SnapMath.getMinMax(ref firstYear, ref lastYear);

            farmID = this.getFarmID(farmID);
            try
            {
                // Matches on field and inclusive year range only, then sorts the results by crop
                // year.
                nutAps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps Item)
                {
                    return Item.fieldID.Equals(fieldID)
                        && (Item.CropYear >= firstYear && Item.CropYear <= lastYear);
                })
                    .OrderBy(Item => Item.CropYear)
                    .ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, Log.Error);
            }
            return this.CalcApplicationRate(nutAps);
        }

        public List<NutrientApps> getNutrientAppsBySourceID(Guid farmID, Guid sourceID)
        {
            farmID = this.getFarmID(farmID);
            // Results come back in crop-year order across all years of that source.
            List<NutrientApps> nutAps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps f)
            {
                return (f.farmID.Equals(farmID)) && (f.sourceID.Equals(sourceID));
            })
                .OrderBy(Item => Item.CropYear)
                .ToList(); ;
            return this.CalcApplicationRate(nutAps);
        }

        public List<NutrientApps> getNutrientAppsNotInDailyLog(int cropYear)
        {
            // No farm filter applies; for each application in the year, the whole cross-reference
            // list is searched for an entry with its ID, and only applications with no such entry
            // are kept.
            List<NutrientApps> nutAps = DataAccess.Data.NutrientAppsList.ToList()
                .FindAll(delegate(NutrientApps Item)
                {
                    return Item.CropYear.Equals(cropYear)
                        && DataAccess.Data.NutrientDailyLogXrefList.Find(delegate(NutrientDailyLogXref f)
                        {
                            return f.nutrientAppID.Equals(Item.ID);
                        }) == null;
                });
            return this.CalcApplicationRate(nutAps);
        }

        /// <summary>
        /// Get the biosolids applications for fieldID between minYear and maxYear
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="fieldID"></param>
        /// <param name="minYear"></param>
        /// <param name="maxYear"></param>
        /// <returns></returns>
        public List<NutrientApps> getBiosolidApplications(Guid farmID, Guid fieldID, int minYear, int maxYear)
        {
            // Stays empty and is returned as is when no biosolid sources qualify.
            List<NutrientApps> nutAps = new List<NutrientApps>();

            farmID = this.getFarmID(farmID);

            // The first entry of LimeNIContentStr serves as the "no value" name. Biosolid sources
            // whose NI equals it are left out.
            string noValue = Lists.Data.LimeNIContentStr[0];
            //first select the sourceIDs for the biosolids sources that exist
            List<BiosolidSources> sources = DataAccess.Data.BiosolidSourcesList.FindAll(delegate(BiosolidSources b)
            {
                return !b.NI.Equals(noValue, StringComparison.OrdinalIgnoreCase);
            })
                .OrderBy(o => o.CropYear)
                .ToList();
            //there are none, return the empty nutAps list
            if (sources.Count < 1)
            {
                // This early return skips CalcApplicationRate.
                return nutAps;
            }
            //get a list of the guids
            List<Guid> sourceIDs = new List<Guid>();
            // sourceIDs is searched with IndexOf for each application below.
            foreach (BiosolidSources b in sources)
            {
                sourceIDs.Add(b.sourceID);
            }

            // Unlike the other range queries, minYear and maxYear are not passed to getMinMax, so
            // if minYear is greater than maxYear no record matches.
            List<NutrientApps> allNuts = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps Item)
            {
                return Item.fieldID.Equals(fieldID)
                    && (Item.CropYear >= minYear && Item.CropYear <= maxYear);
            })
                .OrderBy(Item => Item.CropYear)
                .ToList();
            //select out the biosolids
            foreach (NutrientApps nut in allNuts)
            {
                //is this nutrient a biosolids
                if (sourceIDs.IndexOf(nut.sourceID) >= 0)
                {
                    nutAps.Add(nut);
                }
            }

            return this.CalcApplicationRate(nutAps);
        }
        #endregion

        #region Nutrient Daily Log

        /// <summary>
        /// Get the daily log entries of a nutrient source
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="sourceName"></param>
        /// <returns></returns>
        public List<NutrientDailyLog> getNutrientDailyLog(Guid farmID, string sourceName)
        {
            farmID = this.getFarmID(farmID);
            // Unlike the application queries, the daily log entries are returned without
            // CalcApplicationRate, ordered by crop year.
            return DataAccess.Data.NutrientDailyLogList.FindAll(delegate(NutrientDailyLog f)
            {
                return f.farmID.Equals(farmID)
                    && f.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase);
            })
                .OrderBy(o => o.CropYear).ToList();
        }

        /// <summary>
        /// Get NutrientApps table with rate information
        /// </summary>
        /// <returns></returns>
        public List<NutrientApps> getNutrientApps(Guid farmID, string sourceName)
        {
            farmID = this.getFarmID(farmID);
            List<NutrientApps> apps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps f)
            {
                return f.farmID.Equals(farmID)
                    && f.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase);
            });
            // Sorting by crop year happens before CalcApplicationRate, which receives the ordered
            // list.
            apps = apps.OrderBy(o => o.CropYear).ToList();
            return this.CalcApplicationRate(apps);
        }

        #endregion

        #region Nutrient Source

        /// <summary>
        /// Copy an instance of nutrient source item to nutrient log item
        /// </summary>
        /// <returns></returns>
        public ManureAnalysis CopySourceToLog(NutrientSources obj, string sampleNumber)
        {
            // Remains null for biosolid and grazing types, for records matching their lookup
            // defaults, and when building the analysis throws, so a null result alone does not
            // tell these cases apart.
            ManureAnalysis ret = null;

            if (Lists.Data.ManureBiosolidGroups.ContainsKey(obj.nutrientType))
            {
                return ret;
            }
            if (Lists.Data.ManureGrazingGroups.ContainsKey(obj.nutrientType))
            {
                return ret;
            }

            // Starts at 1 and is replaced only by a positive N_UnincorpFrac1 from the lookup; it
            // divides N to give TotalN below.
            double multiplier = 1;

            bool hasChanged = false;

            //get the default N Availability factor from the database.
            if (GetLookup.Data.isA2809_2013(obj.CropYear))
            {
                MiscData_ManureNutrient2013 manureNutrient = GetLookup.Data.getMiscData_ManureNutrient2013(obj.nutrientType);
                if (manureNutrient != null)
                {
                    if (!manureNutrient.ID.Equals(Guid.Empty) && manureNutrient.N_UnincorpFrac1 > 0)
                    {
                        multiplier = manureNutrient.N_UnincorpFrac1;

                        //did it change...
                        if (manureNutrient.pctDryMatter.Equals(obj.DM)
                            && manureNutrient.N_UnincorpAvail1.Equals(obj.N)
                            && manureNutrient.N_IncorpAvailLT72.Equals(obj.NIncorp)
                            && manureNutrient.N_IncorpAvailInject.Equals(obj.NInject)
                            && manureNutrient.P2O5_UnincorpAvail1.Equals(obj.P2O5)
                            && manureNutrient.K2O_UnincorpAvail1.Equals(obj.K2O))
                        {
                            hasChanged = true;  //no values have changed, so don't bother adding an analysis
                        }
                    }
                }
            }
            else
            {
                MiscData_ManureNutrient manureNutrient = GetLookup.Data.getMiscData_ManureNutrient(obj.nutrientType);
                if (manureNutrient != null)
                {
                    if (!manureNutrient.ID.Equals(Guid.Empty) && manureNutrient.N_UnincorpFrac1 > 0)
                    {
                        multiplier = manureNutrient.N_UnincorpFrac1;

                        //did it change...
                        if (manureNutrient.pctDryMatter.Equals(obj.DM)
                            && manureNutrient.N_UnincorpAvail1.Equals(obj.N)
                            && manureNutrient.N_IncorpAvail1.Equals(obj.NIncorp)
                            && manureNutrient.P2O5_UnincorpAvail1.Equals(obj.P2O5)
                            && manureNutrient.K2O_UnincorpAvail1.Equals(obj.K2O))
                        {
                            hasChanged = true;  //no values have changed, so don't bother adding an analysis
                        }
                    }
                }
            }

            // When all compared values equal the lookup defaults, no analysis is built and null is
            // returned.
            if (hasChanged)
            {
                return ret;
            }

            if (multiplier <= 0)
            {
                multiplier = 1;
            }

            try
            {
                string season = "";
                // The season code for the new analysis is derived from the source's analysis date.
                int seasonCode = Parsers.Data.getSeasonCode(obj.AnalysisDate, ref season);

                ret = new ManureAnalysis();
                ret.farmID = obj.farmID;
                ret.sourceID = obj.ID;
                ret.sourceName = obj.nutrientName;
                ret.CropYear = obj.CropYear;
                ret.IsAverage = false;
                ret.IsSolid = obj.IsSolid;

                ret.AnalysisDate = obj.AnalysisDate;
                // Lab and analysis number start blank, and the sample date reuses the analysis
                // date since the source carries no separate sample date.
                ret.AnalysisLab = "";
                ret.AnalysisNumber = "";
                ret.SampleDate = obj.AnalysisDate;
                ret.SampleNumber = sampleNumber;
                ret.SeasonCode = seasonCode;

                ret.DM = obj.DM;
                ret.K2O = obj.K2O;
                ret.N = obj.N;
                // Ammonium is set to half of N: N of 10 gives NH4 of 5.
                ret.NH4 = (obj.N / 2);

                ret.NIncorp = obj.NIncorp;
                ret.NInject = obj.NInject;
                ret.P2O5 = obj.P2O5;
                ret.S = obj.S;
                // With a lookup fraction of 0.3 and N of 6, TotalN is 20; with no usable lookup
                // the multiplier stays 1 and TotalN equals N.
                ret.TotalN = (obj.N / multiplier);
            }
            catch (Exception ex)
            {
                // Any failure while building the analysis discards it and is logged under the
                // method name.
                ret = null;
                Log.WriteEntry(ex.Message, "CopySourceToLog", Log.Error);
            }

            return ret;
        }

        #endregion

        #region Nutrient Source Analysis

        public List<ManureAnalysis> getManureAnalysis(Guid farmID)
        {
            List<ManureAnalysis> la = new List<ManureAnalysis>();
            // When the database is not active, the empty list is returned without touching the
            // data lists.
            if (!isDatabaseActive()) return la;

            farmID = this.getFarmID(farmID);

            la = DataAccess.Data.ManureAnalysisList.FindAll(delegate(ManureAnalysis f)
            {
                // Records with an empty Guid ID or a blank source name are left out.
                return f.farmID.Equals(farmID) && !f.ID.Equals(Guid.Empty) && !String.IsNullOrWhiteSpace(f.sourceName);
            })
                .OrderBy(o => o.sourceName).ThenByDescending(o => o.SampleDate).ToList();

            return la;
        }

        public List<ManureAnalysis> getManureAnalysis(Guid farmID, bool isAverage)
        {
            List<ManureAnalysis> la = new List<ManureAnalysis>();
            if (!isDatabaseActive()) return la;

            farmID = this.getFarmID(farmID);

            la = DataAccess.Data.ManureAnalysisList.FindAll(delegate(ManureAnalysis f)
            {
                // Same filter as the overload above, plus a match on IsAverage so callers get
                // either averaged or individual analyses, never both.
                return ((f.farmID.Equals(farmID))
                    && (!f.ID.Equals(Guid.Empty))
                    && (!String.IsNullOrWhiteSpace(f.sourceName))
                    && (f.IsAverage.Equals(isAverage)));
            })
                .OrderBy(o => o.sourceName).ThenByDescending(o => o.SampleDate).ToList();

            return la;
        }

        #endregion
    }
}
