/*
 * Answers queries against the in-memory tables in DataAccess.Data for this part of GetData. It
 * covers rotation applications tied to a nutrient or lime source, the map farm, spreadable acres,
 * summary-report counts of soil tests and applications over a year range, and database version and
 * user-session rows. Most methods filter and sort with LINQ or List.FindAll and return new lists,
 * so callers get their own list objects. Both count methods first pass the bounds through
 * SnapMath.getMinMax and default their out min/max to those bounds. They then overwrite min/max
 * with the years of the first and last matched entries. setVersion_A2809 is the only writer here:
 * it changes A2809VersionDate on the first dbVersion row, a field that getVersion_A2809 reads
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
    {
        #region Rotation

        /// <summary>
        /// Returns the rotation applications that refer to this nutrient source, but only when no
        /// other source on the same farm shares its name. If two or more share it, the result is an
        /// empty list, so a name-based match cannot pick up applications owned by a sibling source.
        /// </summary>
        public List<RotationApps> GetFromRotAppsListIfLast(NutrientSources obj)
        {
            List<RotationApps> results = new List<RotationApps>();

            // only OK if the only one is this entry
            List<NutrientSources> sourceList = DataAccess.Data.NutrientSourcesList.FindAll(f => f.farmID.Equals(obj.farmID) && f.nutrientName.Equals(obj.nutrientName));
            // A count of 0 (the object is not in the list) or 1 both fall through to the search
            // below.
            if (sourceList.Count > 1)
            {
                return results;
            }

            // The class strings at indexes 0 and 2 of NutrientClassStr are both accepted, so
            // entries of either class that point at this source are returned.
            string sourceClass = Lists.Data.NutrientClassStr[0];
            string grazeClass  = Lists.Data.NutrientClassStr[2];

            // An application matches by source ID or by source name, so rows that kept only the
            // name are still found.
            results = DataAccess.Data.RotationAppsList.FindAll(f => f.farmID.Equals(obj.farmID) && 
                                                               (f.SourceClass.Equals(sourceClass) || f.SourceClass.Equals(grazeClass)) &&
                                                               (f.sourceID.Equals(obj.ID) || f.sourceName.Equals(obj.nutrientName)));

            return results;
        }

        /// <summary>
        /// Lime version of the overload above, with the same rule that the source must be the only
        /// one of its name on its farm. It matches against the fixed class "Lime" only.
        /// </summary>
        public List<RotationApps> GetFromRotAppsListIfLast(LimeSources obj)
        {
            List<RotationApps> results = new List<RotationApps>();

            // only OK if the only one is this entry
            List<LimeSources> sourceList = DataAccess.Data.LimeSourcesList.FindAll(f => f.farmID.Equals(obj.farmID) && f.limeName.Equals(obj.limeName));
            if (sourceList.Count > 1)
            {
                return results;
            }

            string sourceClass = "Lime";

            results = DataAccess.Data.RotationAppsList.FindAll(f => f.farmID.Equals(obj.farmID) && 
                                                               f.SourceClass.Equals(sourceClass) &&
                                                               (f.sourceID.Equals(obj.ID) || f.sourceName.Equals(obj.limeName)));

            return results;
        }

        #endregion

        /// <summary>
        /// Returns the first map farm row, or null when the list is empty.
        /// </summary>
        public mapFarm GetMapFarm()
        {
            mapFarm farmObj = null;
            if (DataAccess.Data.mapFarmList.Count > 0)
            {
                farmObj = DataAccess.Data.mapFarmList[0];
            }
            return farmObj;
        }

        /// <summary>
        /// Returns an empty string, not null, when there is no map farm.
        /// </summary>
        public string GetMapFarmID()
        {
            string ID = "";
            mapFarm farmObj = GetMapFarm();
            if (farmObj != null)
            {
                ID = farmObj.SnapMapFarmID;
            }
            return ID;
        }

        /// <summary>
        /// Spreadable-acre rows are linked to a field through mapID holding the field's ID.
        /// </summary>
        public List<mapSpreadableAcres> GetFromSpreadableList(mapFields obj)
        {
            return DataAccess.Data.mapSpreadableAcresList.FindAll(f => f.mapID.Equals(obj.ID));
        }

        #region Summary Report

        /// <summary>
        /// Counts distinct soil tests in the range by the chosen operation: 1 by first valid year,
        /// 2 by test date, 3 by crop years carrying a soil test. Any other operation returns 0 with
        /// min/max left at the bounds.
        /// </summary>
        public int GetSoilTestCount(int startYear, int endYear, int operation, out int min, out int max)
        {
            int count = 0;
            // min and max start as the bounds left by getMinMax and are replaced only when
            // something matches.
            SnapMath.getMinMax(ref startYear, ref endYear);
            min = startYear;
            max = endYear;

            switch (operation)
            {
                case 1: // Test Year

                    // no duplicate soiltests may exist on the same YEAR

                    List<SoilTests> sourceSTListBYR = (from x in DataAccess.Data.SoilTestsList
                                                       group x by x.FirstValidYear into g
                                                       select g.First()).ToList();

                    // Grouping keeps the first test of each FirstValidYear in list order; the
                    // survivors are then sorted by TestDate before the year filter.
                    sourceSTListBYR = sourceSTListBYR.OrderBy(o => o.TestDate).ToList<SoilTests>();
                    
                    List<SoilTests> useSTListBYR = sourceSTListBYR.FindAll(f => f.FirstValidYear >= startYear && f.FirstValidYear <= endYear);

                    count = useSTListBYR.Count;

                    if (count > 0)
                    {
                        // min and max come from the first and last entries in TestDate order.
                        min = useSTListBYR[0].FirstValidYear;
                        max = useSTListBYR[useSTListBYR.Count - 1].FirstValidYear;
                    }
                    break;

                case 2: // Test Date

                    // no duplicate soiltests may exist on the same DATE

                    List<SoilTests> sourceSTListBDT = (from x in DataAccess.Data.SoilTestsList
                                                       group x by x.TestDate into g
                                                       select g.First()).ToList();

                    sourceSTListBDT = sourceSTListBDT.OrderBy(o => o.TestDate).ToList<SoilTests>();
                    
                    // TestDate is compared as text against the bounds. For example, startYear 2010
                    // and endYear 2012 give "2010-01-01" and "2012-12-31", so a test dated
                    // "2011-06-15" is counted.
                    List<SoilTests> useSTListBDT = sourceSTListBDT.FindAll(f => f.TestDate.CompareTo(startYear + "-01-01") >= 0 && f.TestDate.CompareTo(endYear + "-12-31") <= 0);

                    count = useSTListBDT.Count;

                    if (count > 0)
                    {
                        // Even though this case filters on dates, the reported min/max are
                        // FirstValidYear values.
                        min = useSTListBDT[0].FirstValidYear;
                        max = useSTListBDT[useSTListBDT.Count - 1].FirstValidYear;
                    }
                    break;

                case 3: // Crop Year

                    // no duplicate soiltests may exist on the same DATE

                    List<CropYears> sourceSTListBCY = (from x in DataAccess.Data.CropYearsList
                                                       group x by x.soilTestDate into g
                                                       select g.First()).ToList();

                    // Crop years are de-duplicated by soilTestDate, so several crop years that
                    // share one soil test count once; the survivors are then sorted by CropYear.
                    sourceSTListBCY = sourceSTListBCY.OrderBy(o => o.CropYear).ToList<CropYears>();
                    
                    // Only active crop years with a nonempty soil test ID and a nonblank test date
                    // inside the range are counted.
                    List<CropYears> useSTListBCY = sourceSTListBCY.FindAll(f => f.IsActive && (!f.soilTestID.Equals(Guid.Empty) && !string.IsNullOrWhiteSpace(f.soilTestDate)
                        && f.CropYear >= startYear && f.CropYear <= endYear));

                    count = useSTListBCY.Count;

                    if (count > 0)
                    {
                        min = useSTListBCY[0].CropYear;
                        max = useSTListBCY[useSTListBCY.Count - 1].CropYear;
                    }
                    break;
            }

            return count;
        }

        /// <summary>
        /// Counts applications with CropYear in the range: operation 1 counts fertilizer apps, 0
        /// and 2 count nutrient apps, 3 counts lime apps. A season of "All" skips the season
        /// filter; any other value must equal Season exactly. Unmatched operations return 0.
        /// </summary>
        public int GetApplicationCount(int startYear, int endYear, string season, int operation, out int min, out int max)
        {
            int count = 0;
            SnapMath.getMinMax(ref startYear, ref endYear);
            min = startYear;
            max = endYear;

            switch (operation)
            {
                case 1:

                    List<FertilizerApps> fAppList = (from x in DataAccess.Data.FertilizerAppsList 
                                                     where (x.CropYear >= startYear && x.CropYear <= endYear)
                                                     select x).ToList();

                    // Sorting by CropYear lets the first and last entries supply min and max.
                    fAppList = fAppList.OrderBy(o => o.CropYear).ToList<FertilizerApps>();

                    if (!season.Equals("All"))
                    {
                        fAppList = fAppList.FindAll(f => f.Season.Equals(season));
                    }
                    count = fAppList.Count;

                    if (count > 0)
                    {
                        min = fAppList[0].CropYear;
                        max = fAppList[fAppList.Count - 1].CropYear;
                    }
                    break;

                case 0:

                    List<NutrientSources> nSourceList = (from x in DataAccess.Data.NutrientSourcesList
                                                         group x by x.nutrientName into g
                                                         select g.First()).ToList();

                    // exclude manure and biosolids
                    nSourceList = nSourceList.FindAll(f => !Lists.Data.ManureBiosolidGroups.ContainsKey(f.nutrientType)
                                                        && !Lists.Data.ManureGrazingGroups.ContainsKey(f.nutrientType));

                    // The count is taken from NutrientAppsList within the year range and season
                    // alone.
                    List<NutrientApps> nAppList = (from x in DataAccess.Data.NutrientAppsList
                                                   where (x.CropYear >= startYear && x.CropYear <= endYear)
                                                   select x).ToList();

                    nAppList = nAppList.OrderBy(o => o.CropYear).ToList<NutrientApps>();

                    if (!season.Equals("All"))
                    {
                        nAppList = nAppList.FindAll(f => f.Season.Equals(season));
                    }
                    count = nAppList.Count;

                    if (count > 0)
                    {
                        min = nAppList[0].CropYear;
                        max = nAppList[nAppList.Count - 1].CropYear;
                    }
                    break;

                case 2:

                    List<NutrientSources> bmSourceList = (from x in DataAccess.Data.NutrientSourcesList
                                                          group x by x.nutrientName into g
                                                          select g.First()).ToList();

                    bmSourceList = bmSourceList.FindAll(f => Lists.Data.ManureGrazingGroups.ContainsKey(f.nutrientType));
                            
                    // Only nutrient apps that name a source, by nonempty sourceID or nonblank
                    // sourceName, are counted here.
                    List<NutrientApps> bmAppList = (DataAccess.Data.NutrientAppsList.FindAll(f => (f.CropYear >= startYear && f.CropYear <= endYear)
                                                    && (!f.sourceID.Equals(Guid.Empty) || !string.IsNullOrWhiteSpace(f.sourceName))));

                    bmAppList = bmAppList.OrderBy(o => o.CropYear).ToList<NutrientApps>();

                    if (!season.Equals("All"))
                    {
                        bmAppList = bmAppList.FindAll(f => f.Season.Equals(season));
                    }
                    count = bmAppList.Count;

                    if (count > 0)
                    {
                        min = bmAppList[0].CropYear;
                        max = bmAppList[bmAppList.Count - 1].CropYear;
                    }
                    break;

                case 3:
                    // there are no sources with Lime
                    List<LimeApps> cylAppList = (from x in DataAccess.Data.LimeAppsList
                                                 where (x.CropYear >= startYear && x.CropYear <= endYear)
                                                 select x).ToList();

                    cylAppList = cylAppList.OrderBy(o => o.CropYear).ToList<LimeApps>();

                    if (!season.Equals("All"))
                    {
                        cylAppList = cylAppList.FindAll(f => f.Season.Equals(season));
                    }
                    count = cylAppList.Count;

                    if (count > 0)
                    {
                        min = cylAppList[0].CropYear;
                        max = cylAppList[cylAppList.Count - 1].CropYear;
                    }
                    break;
            }
            return count;
        }

        #endregion

        #region Database Version Maintenance

        /// <summary>
        /// Returns 2013 or 2009 based on the first dbVersion row after sorting by A2809VersionDate
        /// and then Build. If the row dates on or after a fixed cutoff, the result is 2013; if
        /// earlier, 2009. An empty list, or neither field parsing as a date, leaves the default
        /// 2013.
        /// </summary>
        public int getVersion_A2809()
        {
            int fileVersion = 2013;

            // see if there is a pushed/updated dBVersion DateTime
            List<dbVersion> versOut = (from o in DataAccess.Data.dbVersionList.ToList<dbVersion>()
                                       orderby o.A2809VersionDate, o.Build
                                       select o).ToList<dbVersion>();

            if (versOut.Count > 0)
            {
                DateTime DTcompareto;
                // The cutoff comes from a literal string; if it ever fails to parse, the error is
                // logged and the default is returned.
                if (!DateTime.TryParse("2015-11-15", out DTcompareto))
                {
                    Logging.Syslog.Log.WriteEntry("Problem with A2809_CURRENT_DATE 2015-11-15", Logging.Syslog.Log.Error);
                    return fileVersion;
                }

                DateTime tVersionDate;

                // Build is tried as a date first, and A2809VersionDate is used only when Build
                // does not parse.
                if (DateTime.TryParse(versOut[0].Build, out tVersionDate))
                {
                    fileVersion = (tVersionDate >= DTcompareto ? 2013 : 2009);
                }
                else
                {
                    if (DateTime.TryParse(versOut[0].A2809VersionDate, out tVersionDate))
                    {
                        fileVersion = (tVersionDate >= DTcompareto ? 2013 : 2009);
                    }
                }
            }
            else
            {
                Logging.Syslog.Log.WriteEntry("No dbVersionList", Logging.Syslog.Log.Warning);
            }

            return fileVersion;
        }

        /// <summary>
        /// Stores the date string mapped to version in A2809VersionDateStr into the first dbVersion
        /// row. Returns true only when the list has rows and the key exists; otherwise it logs a
        /// warning and changes nothing.
        /// </summary>
        public bool setVersion_A2809(int version)
        {
            bool outcome = false;
            if (DataAccess.Data.dbVersionList != null && DataAccess.Data.dbVersionList.Count > 0)
            {
                if (Lists.Data.A2809VersionDateStr.ContainsKey(version))
                {
                    DataAccess.Data.dbVersionList[0].A2809VersionDate = Lists.Data.A2809VersionDateStr[version];
                    outcome = true;
                }
                else
                {
                    Logging.Syslog.Log.WriteEntry("dbVersionList: Key <" + version.ToString() + "> not found.", Logging.Syslog.Log.Warning);
                }
            }
            else
            {
                Logging.Syslog.Log.WriteEntry("No dbVersionList", Logging.Syslog.Log.Warning);
            }
            return outcome;
        }

        /// <summary>
        /// Returns the version rows sorted by UpdateDate in the requested direction. If the
        /// database is inactive or an exception is caught and logged, it returns an empty list.
        /// </summary>
        public List<dbVersion> getDatabaseVersions(bool ascending)
        {
            List<dbVersion> outList = new List<dbVersion>();
            try
            {
                if (isDatabaseActive())
                {
                    if (ascending)
                    {
                        outList = DataAccess.Data.dbVersionList.OrderBy(o => o.UpdateDate).ToList<dbVersion>();
                    }
                    else
                    {
                        outList = DataAccess.Data.dbVersionList.OrderByDescending(o => o.UpdateDate).ToList<dbVersion>();
                    }
                }
            }
            catch (Exception exc)
            {
                Logging.Syslog.Log.WriteEntry(exc.Message, "getDatabaseVersions", Logging.Syslog.Log.Error);
            }
            return outList;
        }

        /// <summary>
        /// Takes Major from the user row with the greatest InDateTime, ignoring rows without one;
        /// returns 0 when none qualify. InDateTime is ordered as text.
        /// </summary>
        public int getLatestVersion()
        {
            int outVersion = 0;
            List<dbUsers> outList = (from f in DataAccess.Data.dbUsersList
                                     where !string.IsNullOrWhiteSpace(f.InDateTime)
                                     orderby f.InDateTime descending
                                     select f).ToList<dbUsers>();
            if (outList.Count > 0)
            {
                outVersion = outList[0].Major;
            }
            return outVersion;
        }
     
        /// <summary>
        /// Returns other sessions, excluding ID, that look still open or abandoned: no OutDateTime,
        /// not closed properly, or at least 24 elapsed hours. Any one condition is enough.
        /// </summary>
        public List<dbUsers> getUserOpen(Guid ID)
        {
            List<dbUsers> outList = DataAccess.Data.dbUsersList.FindAll(f => !f.ID.Equals(ID) 
                && (string.IsNullOrWhiteSpace(f.OutDateTime) || !f.ClosedProperly || f.ElapsedHours >= 24));
            return outList;
        }

        /// <summary>
        /// Returns rows whose InDateTime text sorts at or before cutoffTime under string.Compare.
        /// cutoffTime must use the same text format as InDateTime for this to mean "at or before".
        /// </summary>
        public List<dbUsers> getUserOpen(string cutoffTime)
        {
            return DataAccess.Data.dbUsersList.FindAll(f => string.Compare(f.InDateTime, cutoffTime) <= 0);
        }

        /// <summary>
        /// Returns -1 instead of throwing when reading the list's Count fails.
        /// </summary>
        public int getUserCount()
        {
            int count = -1;
            try
            {
                count = DataAccess.Data.dbUsersList.Count;
            }
            catch (Exception)
            {
            }
            return count;
        }
                
        /// <summary>
        /// List.Find returns null when no row has this ID.
        /// </summary>
        public dbUsers getUserByID(Guid ID)
        {
            return DataAccess.Data.dbUsersList.Find(f => f.ID.Equals(ID));
        }

        /// <summary>
        /// Returns the rows where SnapMath.isMaskKeySet reports versionKey in RepairVersionMask,
        /// newest InDateTime first.
        /// </summary>
        public List<dbUsers> getUsersByKey(int versionKey)
        {
            return (DataAccess.Data.dbUsersList.FindAll(f => SnapMath.isMaskKeySet(f.RepairVersionMask, versionKey))
                        .OrderByDescending(o => o.InDateTime).ToList<dbUsers>());
        }

        /// <summary>
        /// Rows with a negative Minor are left out even when Major matches.
        /// </summary>
        public List<dbUsers> getUsersByVersion(int version)
        {
            return (from f in DataAccess.Data.dbUsersList 
                    where f.Major.Equals(version) && f.Minor >= 0 
                    orderby f.InDateTime descending
                    select f).ToList<dbUsers>();
        }

        /// <summary>
        /// The current user is the most recent session, by InDateTime text, with no OutDateTime.
        /// </summary>
        public dbUsers getCurrentUser()
        {
            dbUsers outUser = new dbUsers();
            outUser.ID = Guid.Empty;  // if it stays empty - we'll check for it on the other side

            List<dbUsers> tList = (from f in DataAccess.Data.dbUsersList where string.IsNullOrWhiteSpace(f.OutDateTime) orderby f.InDateTime descending select f).ToList<dbUsers>();

            if (tList.Count > 0)
            {
                outUser = tList[0];
            }

            return outUser;
        }

        /// <summary>
        /// Counts user rows whose RepairVersionMask has key 256 set, as judged by
        /// SnapMath.isMaskKeySet.
        /// </summary>
        public int repairsThisVersion()
        {
            return DataAccess.Data.dbUsersList.FindAll(f => SnapMath.isMaskKeySet(f.RepairVersionMask, 256)).Count;
        }

        #endregion
    }
}
