using System;
using System.Collections.Generic;
using System.Linq;

using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using static SnapPlus.Utility.Parsers;


namespace SnapPlus
{
    public partial class GetData
    {
        #region getLimeSource

        public LimeSources getLimeSource(Guid farmID, int cropYear, string theName)
        {
            // Every query starts by resolving the caller's farmID through getFarmID, and matches
            // use the resolved value.
            farmID = getFarmID(farmID);

            // The name is trimmed before comparison, so stored names must also be free of
            // surrounding spaces to match.
            SnapPlus.Utility.Parsers.Data.TrimIt(ref theName);

            //-- Query for farmID
            LimeSources o = DataAccess.Data.LimeSourcesList.Find(f =>
                f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear) && f.limeName.Equals(theName, StringComparison.OrdinalIgnoreCase));

            //-- No data, create an obj type with empty Guid
            if (o == null)
            {
                // Nothing matched, so an empty placeholder is returned in place of null; callers
                // check ID == Guid.Empty.
                o = new LimeSources
                {
                    ID = Guid.Empty
                };
            }

            return o;
        }

        /// <summary>
        /// Get the lime source for a farm using the sourceID
        /// </summary>
        /// <param name="farmID">Farm UID</param>
        /// <param name="sourceID">Source UID</param>
        /// <returns>Lime source data contract with data</returns>
        public LimeSources getLimeSource(Guid farmID, Guid sourceID)
        {
            farmID = getFarmID(farmID);

            //-- Query for farmID
            LimeSources o = DataAccess.Data.LimeSourcesList.Find(f =>
                      f.farmID.Equals(farmID) && f.ID.Equals(sourceID));

            //-- No data, create an obj type with empty Guid
            if (o == null)
            {
                o = new LimeSources
                {
                    ID = Guid.Empty
                };
            }

            return o;
        }

        /// <summary>
        /// Get most recent source by name on or before a crop year.
        /// </summary>
        /// <param name="sourceNameID">Source UID</param>
        /// <param name="cropYear">Crop year value</param>
        /// <returns></returns>
        public LimeSources getLastLimeSource(Guid sourceNameID, int cropYear)
        {
            /*
             * follow logic from NetSource - have to get source by name, formulation, and cropYear sorting by crop year descending
             * so get first instance prior to or on cropYear specified.                 
             */
            if (cropYear < 1981)
                cropYear = int.MaxValue;

            // "!(CropYear > cropYear)" keeps rows on or before the requested year. The descending
            // sort puts the most recent first, so o[0] is the latest year not after cropYear. When
            // two rows share that year, the stable sort keeps their list order.
            var o = DataAccess.Data.LimeSourcesList.
                FindAll(Item =>
                      Item.limeID.Equals(sourceNameID) &&
                          !(Item.CropYear > cropYear)).
                          OrderByDescending(Item => Item.CropYear).ToList();

            LimeSources ls = null;

            if (o.Count > 0)
            {
                ls = o[0];
            }

            //-- No data, create an obj type with empty Guid
            if (ls == null)
            {
                // Callers test ID == Guid.Empty (or CropYear 0) for "not found" rather than null.
                ls = new LimeSources
                {
                    ID = Guid.Empty,
                    CropYear = 0
                };
            }

            return ls;
        }

        // Get the most recent source to use based on crop year of application
        public LimeSources getOtherLimeSource(Guid farmID, string sourceName, int cropYear)
        {
            farmID = getFarmID(farmID);

            // A crop year below 1981 is taken to mean no year was given, and it becomes
            // int.MaxValue. For example, 0 becomes int.MaxValue, so the year filter below excludes
            // nothing.
            if (cropYear < 1981)
                cropYear = int.MaxValue;

            // Returns the entry with the highest crop year, taking the last in list order when
            // years tie. Only earlier years qualify, and only sources with NI above zero count.
            // When cropYear was moved to int.MaxValue above, every real year is eligible. Returns
            // null when nothing matches, unlike the sibling lookups that return an empty placeholder.
            LimeSources ls = DataAccess.Data.LimeSourcesList.FindAll(f =>
                f.farmID.Equals(farmID) &&
                f.limeName.Equals(
                    sourceName, StringComparison.OrdinalIgnoreCase) && f.CropYear < cropYear && f.NI > 0
                ).OrderBy(f => f.CropYear).LastOrDefault();

            return ls;
        }

        /// <summary>
        /// Get the most recent source by name on or before a crop year for a farm.
        /// </summary>
        /// <param name="name">set name of new source</param>
        /// <param name="cropYear">set cropYear</param>
        /// <returns></returns>
        public LimeSources getLastLimeSource(Guid farmID, string name, int cropYear)
        {
            farmID = getFarmID(farmID);

            // Same rule as the sourceID overload: a year below 1981 means no upper bound, so the
            // newest matching source is returned.
            if (cropYear < 1981)
                cropYear = int.MaxValue;

            //-- Query for farmID
            var o = DataAccess.Data.LimeSourcesList.
                FindAll(Item =>
                      Item.farmID.Equals(farmID) && Item.limeName.Equals(name, StringComparison.OrdinalIgnoreCase) &&
                          !(Item.CropYear > cropYear)).
                          OrderByDescending(Item => Item.CropYear).ToList();

            LimeSources ls = null;

            if (o.Count > 0)
            {
                ls = o[0];
            }

            //-- No data, create an obj type with empty Guid
            if (ls == null)
            {
                ls = new LimeSources
                {
                    ID = Guid.Empty,
                    CropYear = 0
                };
            }

            return ls;
        }

        public List<LimeSources> getLimeSourceList(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);

            //-- Query for farmID
            return DataAccess.Data.LimeSourcesList.FindAll(f =>
                             f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear));
        }

        #endregion

        #region getLimeSources

        /// <summary>   Gets lime sources, query for farmID within a crop year range.</summary>
        /// <param name="farmID">   Identifier for the farm. </param>
        /// <returns>   The lime sources. </returns>
        public List<LimeSources> getLimeSources(Guid farmID, int minYear, int maxYear)
        {
            farmID = getFarmID(farmID);

            //-- Query for farmID
            return DataAccess.Data.LimeSourcesList.FindAll(f =>
                f.farmID.Equals(farmID) && (f.CropYear >= minYear && f.CropYear <= maxYear));
        }

        /// <summary>   Gets the lime sources by using farmID and cropYear.  </summary>
        /// <param name="farmID">   Identifier for the farm. </param>
        /// <param name="cropYear"> The crop year. </param>
        /// <returns>   The lime sources. </returns>
        public List<LimeSources> getLimeSources(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);

            //-- Query for farmID
            return DataAccess.Data.LimeSourcesList.
                FindAll(f =>
                    f.farmID.Equals(farmID) && !string.IsNullOrWhiteSpace(f.limeName) && f.CropYear.Equals(cropYear)).
                OrderBy(Item => Item.limeName).ToList();
        }

        /// <summary>   Gets lime sources where query is farm id and lime source name. </summary>
        /// <param name="farmID">   Identifier for the farm. </param>
        /// <param name="name"> The lime source name. </param>
        /// <returns>   The lime sources. </returns>
        public List<LimeSources> getLimeSources(Guid farmID, string name)
        {
            farmID = getFarmID(farmID);

            //-- Query for farmID
            return DataAccess.Data.LimeSourcesList.
                FindAll(f =>
                    f.farmID.Equals(farmID) && f.limeName.Equals(name, StringComparison.OrdinalIgnoreCase)).
                OrderBy(o => o.CropYear).ToList();
        }

        /// <summary>   Gets lime sources where query is farm id and lime source name and then takes those rows
        ///             where the cropYear is found. </summary>
        /// <param name="farmID">   Identifier for the farm. </param>
        /// <param name="name"> The lime source name. </param>
        /// <param name="cropYear"> The crop year. </param>
        /// <returns>   The lime sources. </returns>
        public List<LimeSources> getLimeSources(Guid farmID, string name, int cropYear)
        {
            farmID = getFarmID(farmID);

            //-- Filter out for the CropYear now.
            return getLimeSources(farmID, name).
                    FindAll(f => f.CropYear.Equals(cropYear)).
                    OrderBy(o => o.CropYear).ToList();
        }

        /// <summary>   Gets the lime sources by using LimeSources ID.    </summary>
        /// <param name="farmID">   Identifier for the farm. </param>
        /// <param name="sourceID">  sourceID, lime sources ID</param>
        /// <returns>   List<LimeSources> </returns>
        public List<LimeSources> getLimeSources(Guid farmID, Guid sourceID)
        {
            farmID = getFarmID(farmID);

            // Source IDs should be unique, so this list normally holds at most one row.
            return DataAccess.Data.LimeSourcesList.FindAll(f => f.farmID.Equals(farmID) && f.ID.Equals(sourceID))
                .OrderBy(o => o.CropYear)
                .ToList();
        }

        /// <summary>   Gets a list of lime sources using the source id for a range of crop years. </summary>
        /// <param name="sourceID">   scope </param>
        /// <param name="startYear">    scope starting crop year</param>
        /// <param name="endYear">   scope ending crop year</param>
        /// <param name="ascending">    ordering. </param>
        /// <returns>   A list<LimeSources> </returns>
        public List<LimeSources> getLimeSources(Guid farmID, Guid sourceID, int startYear, int endYear, bool ascending)
        {
            farmID = getFarmID(farmID);
            // Puts the years into min/max order, so a reversed range such as 2022..2018 still
            // selects 2018 through 2022.
            SnapMath.getMinMax(ref startYear, ref endYear);

            List<LimeSources> o = new List<LimeSources>();

            // An empty sourceID means "all sources", so only the year range filters. This query
            // does not filter by farm; it matches on limeID, not the row ID.
            if (!sourceID.Equals(Guid.Empty))
            {
                o = DataAccess.Data.LimeSourcesList
                    .FindAll(f => (f.limeID.Equals(sourceID) && f.CropYear >= startYear && (f.CropYear <= endYear)));
            }
            else
            {
                o = DataAccess.Data.LimeSourcesList
                    .FindAll(f => (f.CropYear >= startYear && (f.CropYear <= endYear)));
            }

            if (ascending)
            {
                o = o.OrderBy(Item => Item.CropYear).ToList();
            }
            else
            {
                o = o.OrderByDescending(Item => Item.CropYear).ToList();
            }

            return o;
        }

        /// <summary>   Gets a list of lime sources by using crop year and others</summary>
        /// <param name="farmID">   Guid </param>
        /// <param name="sourceID"> Guid </param>
        /// <param name="cropYear">The crop year </param>
        /// <param name="limeName">    string name</param>
        /// <returns>   List<LimeSources> </returns>
        public List<LimeSources> getLimeSourcesFormulations(Guid farmID, Guid sourceID, int cropYear, string limeName)
        {
            farmID = getFarmID(farmID);

            // Matches sibling formulations in the same year whose names begin or end with
            // limeName, ignoring case, and excludes the source itself by ID. An empty limeName
            // matches every name, because every string starts with "".
            return DataAccess.Data.LimeSourcesList.
                FindAll(f => f.farmID.Equals(farmID) && !f.ID.Equals(sourceID) && f.CropYear.Equals(cropYear) &&
                (f.limeName.StartsWith(limeName, StringComparison.OrdinalIgnoreCase) || f.limeName.EndsWith(limeName, StringComparison.OrdinalIgnoreCase)));
        }
        #endregion

        #region LimeApps

        #region getLimeApps

        public int getLimeApps()
        {
            int limeAppCount = -1;

            // The count is read only when isDatabaseActive() is false. Otherwise the -1 sentinel
            // is returned, so callers must treat -1 as "count not taken", not as an empty list.
            if (!isDatabaseActive())
            {
                limeAppCount = DataAccess.Data.LimeAppsList.Count;
            }

            return limeAppCount;
        }

        public LimeApps getLimeApps(Guid farmID, Guid appID)
        {
            farmID = getFarmID(farmID);

            return DataAccess.Data.LimeAppsList.
                Find(f => f.farmID.Equals(farmID) && f.ID.Equals(appID));
        }

        /// <summary>
        /// Return a list of lime apps using the field ids and crop years.
        /// </summary>
        /// <param name="farmID">Guid</param>
        /// <param name="fieldIDs">list of guids of fields.</param>
        /// <param name="firstYear">int start of range</param>
        /// <param name="lastYear">int ending year</param>
        /// <returns></returns>
        public List<LimeApps> getLimeApps(Guid farmID, List<Guid> fieldIDs, int firstYear, int lastYear)
        {
            // Orders the bounds before filtering, so callers may pass the years in either order.
            SnapMath.getMinMax(ref firstYear, ref lastYear);
            farmID = getFarmID(farmID);

            // Rows are picked by field membership and year only, not by farmID. An empty fieldIDs
            // list returns an empty result.
            var listLimeApps = DataAccess.Data.LimeAppsList.FindAll(f => fieldIDs.IndexOf(f.fieldID) >= 0 &&
                (f.CropYear >= firstYear && f.CropYear <= lastYear)).
                OrderBy(o => o.CropYear).ToList();

            return CalcApplicationRate(listLimeApps);
        }

        public List<LimeApps> getLimeApps(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);

            var listApplications = DataAccess.Data.LimeAppsList.
                FindAll(f => f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear)).
                OrderBy(o => o.CropYear).ToList();

            return CalcApplicationRate(listApplications);
        }

        /// <summary>  
        /// Gets List of lime applications using fieldID and cropYear.  
        /// </summary>
        /// <param name="farmID">   Identifier for the farm. </param>
        /// <param name="fieldID">   Identifier for the fieldID. </param>
        /// <param name="cropYear"> The crop year. </param>
        /// <returns>   The Lime AppList. </returns>
        public List<LimeApps> getLimeApplications(Guid farmID, Guid fieldID, int cropYear)
        {
            farmID = getFarmID(farmID);

            // Filters by field and year only; the resolved farmID takes no part in the match.
            var listApplications = DataAccess.Data.LimeAppsList.
                FindAll(f => f.fieldID.Equals(fieldID) && f.CropYear.Equals(cropYear));

            return CalcApplicationRate(listApplications);
        }

        /// <summary>  
        /// Gets list of lime applications using fieldID and a crop year range.  
        /// </summary>
        /// <returns>   The Lime AppList List<LimeApps> </returns>
        public List<LimeApps> getLimeApplications(Guid farmID, Guid fieldID, int minYear, int maxYear)
        {
            farmID = getFarmID(farmID);

            // minYear and maxYear are used as given, so a reversed range returns nothing. This
            // query filters on field alone, not on farm.
            var listApplications = DataAccess.Data.LimeAppsList.
                FindAll(f => f.fieldID.Equals(fieldID) && (f.CropYear >= minYear && f.CropYear <= maxYear));

            return CalcApplicationRate(listApplications);
        }

        /// <summary>  
        /// Gets List of lime applications using farmID and Source Name.  
        /// </summary>
        /// <returns>   The Lime AppList. </returns>
        public List<LimeApps> getLimeApplications(Guid farmID, string sourceName)
        {
            farmID = getFarmID(farmID);

            var listApplications = DataAccess.Data.LimeAppsList.
                FindAll(f => f.farmID.Equals(farmID) && f.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase)).
                OrderBy(o => o.CropYear).ToList();

            return CalcApplicationRate(listApplications);
        }

        /// <summary>
        /// Gets the Lime application list using farmID and lime source name.
        /// </summary>
        /// <returns>List<LimeApps></returns>
        public List<LimeApps> getLimeApplications(Guid farmID, string sourceName, int cropYear)
        {
            farmID = getFarmID(farmID);

            // Narrows the name query to one crop year. The rate is then calculated again on
            // records that the inner call has already passed through CalcApplicationRate.
            var listApplications = getLimeApplications(farmID, sourceName).
                FindAll(f => f.CropYear.Equals(cropYear)).
                OrderBy(o => o.CropYear).ToList();

            return CalcApplicationRate(listApplications);
        }

        /// <summary>   Gets the Lime application list using farmID and the lime source ID that is a Guid.
        ///             Also this adds in the calcApplication rate for the list of lime app records.</summary>
        /// <returns>   The Lime AppList. List<LimeApps></returns>
        public List<LimeApps> getLimeApplicationsBySourceID(Guid farmID, Guid sourceID, int cropYear)
        {
            farmID = getFarmID(farmID);

            var listLimeApps = DataAccess.Data.LimeAppsList.
                FindAll(f => f.farmID.Equals(farmID) && f.sourceID.Equals(sourceID) && f.CropYear.Equals(cropYear));

            return CalcApplicationRate(listLimeApps);
        }

        /// <summary>
        /// Get application records not in the daily log  application records for the cropYear.
        /// </summary>
        /// <param name="cropYear">crop year</param>
        /// <returns>List<LimeApps></returns>
        public List<LimeApps> getLimeAppsNotInDailyLog(int cropYear)
        {
            // ToList() takes a snapshot, so the filter runs over a copy. An application is kept
            // when no daily-log cross-reference has nutrientAppID equal to its ID. The lookup
            // scans the whole cross-reference list once per application.
            var listApplications = DataAccess.Data.LimeAppsList.ToList().
                FindAll(Item => Item.CropYear.Equals(cropYear) && DataAccess.Data.NutrientDailyLogXrefList.
                    Find(f => f.nutrientAppID.Equals(Item.ID)) == null);

            return CalcApplicationRate(listApplications);
        }

        public List<LimeApps> getLimeAppsDistinct(Guid farmID)
        {
            farmID = getFarmID(farmID);

            // Groups the entire LimeAppsList by crop year and keeps the first record in list order
            // for each year. The farmID resolved above is not used in this query, so the result
            // has one record per distinct crop year, sorted ascending.
            List<LimeApps> li = DataAccess.Data.LimeAppsList.
                GroupBy(x => x.CropYear).
                      Select(g => g.First()).ToList();

            li = li.OrderBy(Item => Item.CropYear).ToList();

            return CalcApplicationRate(li);
        }

        public List<LimeApps> getLimeApps(Guid farmID, Guid fieldID, Guid sourceID, int cropYear, int seasonCode)
        {
            List<LimeApps> limeApps = new List<LimeApps>();
            farmID = getFarmID(farmID);

            // If the query throws, the error message is logged and the empty list made above is
            // passed on, so callers receive an empty list, not an exception.
            try
            {
                //-- Query for farmID
                limeApps = DataAccess.Data.LimeAppsList.
                    FindAll(f => f.farmID.Equals(farmID) && f.fieldID.Equals(fieldID) && f.sourceID.Equals(sourceID)
                            && f.CropYear.Equals(cropYear) && f.SeasonCode.Equals(seasonCode)).ToList();
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                Logging.Syslog.Log.WriteEntry(msg, Logging.Syslog.Log.Error);
            }

            return CalcApplicationRate(limeApps);
        }

        public List<LimeApps> getLimeApps(Guid farmID, Guid sourceID, int cropYear, int seasonCode)
        {
            List<LimeApps> limeApps = new List<LimeApps>();
            farmID = getFarmID(farmID);

            // Same failure handling as the overload above: a thrown query is logged and an empty
            // list is returned.
            try
            {
                //-- Query for farmID
                limeApps = DataAccess.Data.LimeAppsList.
                    FindAll(f => f.farmID.Equals(farmID) && f.sourceID.Equals(sourceID)
                            && f.CropYear.Equals(cropYear) && f.SeasonCode.Equals(seasonCode)).ToList();
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                Logging.Syslog.Log.WriteEntry(msg, Logging.Syslog.Log.Error);
            }

            return CalcApplicationRate(limeApps);
        }

        /// <summary>   Gets List of lime applications using farmID and Source Name.  </summary>
        /// <returns>   The Lime AppList.   List<LimeApps></returns>
        public List<LimeApps> getLimeApps(Guid farmID, string sourceName)
        {
            farmID = getFarmID(farmID);

            // Unlike getLimeApplications(farmID, sourceName), this returns raw records without
            // CalcApplicationRate.
            return DataAccess.Data.LimeAppsList.
                FindAll(f => f.farmID.Equals(farmID) && f.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase)).
                OrderBy(o => o.CropYear).ToList();
        }

        //this fxn gets lime apps by the limeApps sourceID
        public List<LimeApps> getLimeAppsBySourceID(Guid farmID, Guid sourceID)
        {
            farmID = getFarmID(farmID);

            List<LimeApps> limeApp = new List<LimeApps>();

            try
            {
                limeApp = DataAccess.Data.LimeAppsList.
                    FindAll(f => f.farmID.Equals(farmID) && f.sourceID.Equals(sourceID));
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                Logging.Syslog.Log.WriteEntry(ex.Message, "DAL:getLimeAppsBySourceID", Logging.Syslog.Log.Error);
            }

            return CalcApplicationRate(limeApp);
        }

        #endregion

        #endregion

        #region SoilTest 

        /// <summary>
        /// Gets the soil test data record count.
        /// </summary>
        public int getSoilTestCount()
        {
            // -1 is returned if reading the count throws, so it marks a failed read, distinct from
            // an empty list (0).
            int stc = -1;

            try
            {
                stc = DataAccess.Data.SoilTestsList.Count;
            }
            catch (Exception)
            {
            }

            return stc;
        }

        /// <summary>
        /// Gets the soil test data by date.
        /// </summary>
        public SoilTests getSoilTestByDate(Guid farmID, Guid fieldID, string testDate)
        {
            SoilTests soilTest = null;
            farmID = getFarmID(farmID);

            try
            {
                // TestDate is compared as a string with ordinal equality, so the date text must
                // match the stored format exactly.
                soilTest = DataAccess.Data.SoilTestsList.Find(
                    f => f.fieldID.Equals(fieldID) && f.TestDate.Equals(testDate));
            }
            catch (Exception ex)
            {
                Logging.Syslog.Log.WriteEntry("Problem in find on SoilTestsList: " + ex.Source,
                    Logging.Syslog.Log.Error);
            }

            //-- No data, create an obj type with empty Guid
            if (soilTest == null)
            {
                // The placeholder carries the resolved farmID, so callers can still tell which
                // farm the empty result belongs to.
                soilTest = new SoilTests
                {
                    ID = Guid.Empty,
                    farmID = farmID
                };
            }

            return soilTest;
        }

        /// <summary>
        /// Gets the soil test data by field and test ID.
        /// </summary>
        public SoilTests getSoilTestByID(Guid farmID, Guid fieldID, Guid testID)
        {
            // Lookup is by field and test ID only; farmID is resolved afterwards, solely to stamp
            // the placeholder.
            SoilTests soilTest = DataAccess.Data.SoilTestsList.Find(
                f => f.fieldID.Equals(fieldID) && f.ID.Equals(testID));

            farmID = getFarmID(farmID);

            //-- No data, create an obj type with empty Guid
            if (soilTest == null)
            {
                soilTest = new SoilTests
                {
                    ID = Guid.Empty,
                    farmID = farmID
                };
            }

            return soilTest;
        }

        public SoilTests getSoilTestByID(Guid testID)
        {
            SoilTests soilTest = DataAccess.Data.SoilTestsList.Find(
                                                f => f.ID.Equals(testID)
                                                );

            //-- No data, create an obj type with empty Guid
            if (soilTest == null)
            {
                // Here the placeholder has no farmID, because this overload has no farm context.
                soilTest = new SoilTests();
                soilTest.ID = Guid.Empty;
            }
            return soilTest;
        }

        #endregion
    }
}
