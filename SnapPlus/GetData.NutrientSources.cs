using System;
using System.Collections.Generic;
using System.Linq;

using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus
{
    /// <summary>
    /// A class that is intended to provide a mechanism to return a subset of data from the primary data store.
    /// 
    /// This class is an special extension to the framework primarily aimed at locating methods that are used in multiple locations.
    /// </summary>
    public partial class GetData : SnapPlus.Abstract.AbstractSnapPlus
    {
        #region Methods

        #region Specilaised Methods

        #region NutrientSource entities
        /// <summary>
        /// Get the NutrientSource of a given nutrient.
        /// </summary>
        /// <param name="nutrientID"></param>
        /// <param name="farmID"></param>
        /// <param name="cropYear"></param>
        /// <returns></returns>
        public NutrientSources getLastNutrientSource(Guid farmID, Guid nutrientID, int cropYear)
        {
            // Crop years below 1981 are treated as "no year limit". Setting the year to
            // int.MaxValue lets the CropYear <= filter accept every year, so the most recent
            // record on the farm wins.
            if (cropYear < 1981)
                cropYear = int.MaxValue;

            // Callers get an object with ID set to Guid.Empty, never null, when nothing matches,
            // so they should test ID instead of testing for null.
            NutrientSources result = new NutrientSources();
            result.ID = Guid.Empty;

            // ensure the correct  farm ID in used 
            farmID = this.getFarmID(farmID);

            // if they aren't looking for a guid just return an empty one
            if (nutrientID.Equals(Guid.Empty))
                return result;

            // we need to look for the latest non standard nutrient source first
            List<NutrientSources> resultList = (from y in DataAccess.Data.NutrientSourcesList
                                                where y.farmID.Equals(farmID)
                                                && y.nutrientID.Equals(nutrientID)
                                                && y.CropYear <= cropYear
                                                orderby y.CropYear descending
                                                select y).ToList();

            // if no data we can try for standard nutrient sources
            if (resultList.Count.Equals(0))
            {
                // This fallback matches the record's own ID instead of nutrientID, so a caller may
                // pass either kind of id. It sorts ascending, so the earliest crop year comes
                // first, unlike the descending search above.
                resultList = (from y in DataAccess.Data.NutrientSourcesList
                              where y.farmID.Equals(farmID)
                                  && y.ID.Equals(nutrientID)
                              orderby y.CropYear ascending
                              select y).ToList();
            }

            if (resultList.Count > 0)
                result = resultList[0];

            return result;
        }

        /// <summary>
        /// Get the NutrientSource of a given nutrient.
        /// </summary>
        /// <param name="nutrientName"></param>
        /// <param name="farmID"></param>
        /// <param name="cropYear"></param>
        /// <returns></returns>
        public NutrientSources getLastNutrientSource(Guid farmID, string nutrientName, int cropYear)
        {
            if (cropYear < 1981)
                cropYear = int.MaxValue;

            // ensure the correct  farm ID in used 
            farmID = this.getFarmID(farmID);

            NutrientSources result = new NutrientSources();
            result.ID = Guid.Empty;
            // CropYear is reset to 0 so that "not found" also shows up in the year.
            result.CropYear = 0;

            List<NutrientSources> resultList = (from y in DataAccess.Data.NutrientSourcesList
                                                where y.farmID.Equals(farmID)
                                                && y.nutrientName.Equals(nutrientName, StringComparison.OrdinalIgnoreCase)
                                                && y.CropYear <= cropYear
                                                orderby y.CropYear descending
                                                select y).ToList();
            if (resultList.Count > 0)
                result = resultList[0];

            return result;
        }

        /// <summary>
        /// Get the most recent NutrientSource by crop year.
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public NutrientSources getLastNutrientSource(Guid farmID, string name)
        {
            NutrientSources theResult;
            farmID = this.getFarmID(farmID);
            // FindLast after an ascending sort returns the match with the highest crop year.
            // OrderBy is stable, so among records with the same year the last one in list order
            // wins. The result is null when no name matches. Records from every farm are searched
            // here.
            theResult = DataAccess.Data.NutrientSourcesList.OrderBy(o => o.CropYear).ToList().FindLast(f => f.nutrientName.Equals(name, StringComparison.OrdinalIgnoreCase));

            return theResult;
        }

        /// <summary>
        /// Get all NutrientSources for a CropYear.
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="cropYear"></param>
        /// <returns></returns>
        public List<NutrientSources> getNutrientSourceList(Guid farmID, int cropYear)
        {
            List<NutrientSources> theResult;
            farmID = this.getFarmID(farmID);
            // FindAll returns an empty list, never null, when there is no match.
            theResult = DataAccess.Data.NutrientSourcesList.FindAll(f => f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear));

            return theResult;
        }

        /// <summary>
        /// Get a NutrientSources by its name.
        /// </summary>
        /// <param name="theName"></param>
        /// <returns></returns>
        public NutrientSources getNutrientSourcesByName(string theName)
        {
            NutrientSources theResult = new NutrientSources();
            theResult.ID = Guid.Empty;
            // The name is trimmed in place before the lookup. The lookup runs only when TrimIt
            // returns false, and otherwise the empty-ID result is returned.
            if (!SnapPlus.Utility.Parsers.Data.TrimIt(ref theName))
            {
                // Find returns the first case-insensitive name match across all farms and years,
                // not the latest one.
                NutrientSources theLookup = DataAccess.Data.NutrientSourcesList.Find(delegate (NutrientSources Item)
                {
                    return Item.nutrientName.Equals(theName, StringComparison.OrdinalIgnoreCase);
                });
                if (theLookup != null)
                    theResult = theLookup;
            }

            return theResult;
        }

        /// <summary>
        /// Get a manure NutrientSources by its NutrientName, CropYear.
        /// </summary>
        /// <param name="nutrientName"></param>
        /// <param name="cropYear"></param>
        /// <returns></returns>
        public NutrientSources getManureSources(string nutrientName, int cropYear, int startYear, int endYear)
        {
            // This exact-year match is tried before any range search, so a record in cropYear
            // itself always wins over neighbouring years.
            NutrientSources theResult = DataAccess.Data.NutrientSourcesList.Find(f => f.nutrientName.Equals(nutrientName) && f.CropYear.Equals(cropYear));
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);

            if (theResult == null)
            {
                // There are three lookups in order: the exact crop year, then the nearest earlier
                // year no lower than startYear, then the nearest later year no higher than
                // endYear. For example, with cropYear 2020, a range of 2015 to 2025, and records
                // for 2017 and 2022, the 2017 record is returned. Name matching in this method is
                // case-sensitive. The result is null when all three lookups fail.
                List<NutrientSources> theList = DataAccess.Data.NutrientSourcesList.FindAll(f => f.nutrientName.Equals(nutrientName)
                                                                                            && f.CropYear >= startYear
                                                                                            && f.CropYear < cropYear)
                                                                                    .OrderByDescending(o => o.CropYear).ToList();
                // Later years are consulted only when no earlier year inside the range exists.
                if (theList.Count.Equals(0))
                {
                    theList = DataAccess.Data.NutrientSourcesList.FindAll(f => f.nutrientName.Equals(nutrientName)
                                                                           && f.CropYear > cropYear
                                                                           && f.CropYear <= endYear)
                                                                 .OrderBy(o => o.CropYear).ToList();
                }

                if (theList.Count > 0)
                    theResult = theList[0];
            }

            return theResult;
        }

        /// <summary>
        /// Get the manure NutrientSources list
        /// </summary>
        /// <returns></returns>
        public List<NutrientSources> getManureSources()
        {
            // A source counts as grazing when its type ends in "grazing", compared
            // case-insensitively. Biosolids are decided by the lookup group. Everything else
            // counts as manure and is ordered by name, then year.
            return DataAccess.Data.NutrientSourcesList.FindAll(f => !f.nutrientType.EndsWith("grazing", StringComparison.OrdinalIgnoreCase)
                                                                 && !GetLookup.Data.isBiosolidGroup(f.nutrientType))
                                                      .OrderBy(o => o.nutrientName)
                                                      .ThenBy(o => o.CropYear)
                                                      .ToList();
        }

        /// <summary>
        /// Get the NutrientSource information from the local application.
        /// 
        /// The theName is used to go the most recent name.
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="theNames"></param>
        /// <returns></returns>
        public List<NutrientSources> getNutrientSources(Guid farmID, out List<string> theNames)
        {
            string functionName = "getNutrientSources(Guid farmID, out List<string> theNames)";
            List<NutrientSources> theSources = new List<NutrientSources>();
            theNames = new List<string>();
            farmID = this.getFarmID(farmID);

            try
            {
                // Sorting by crop year ascending means a later record overwrites an earlier one
                // with the same name. Each name therefore ends up holding its latest year. For
                // example, "Dairy" records for 2019 and 2021 leave only the 2021 record. theNames
                // and theSources share indexes, so both must only ever be appended together.
                foreach (NutrientSources tempSrc in DataAccess.Data.NutrientSourcesList.OrderBy(Item => Item.CropYear).ThenBy(Item => Item.nutrientName).ToList())
                {
                    // The comparison ignores case, so "dairy" and "Dairy" collapse into one entry.
                    // The first spelling seen is the one kept in theNames.
                    int index = theNames.FindIndex(f => f.Equals(tempSrc.nutrientName, StringComparison.OrdinalIgnoreCase));
                    if (index < 0)
                    {
                        // sore for return result
                        theNames.Add(tempSrc.nutrientName);
                        theSources.Add(tempSrc);
                    }
                    else
                        // keep the year feed we are after the last entry in for the year
                        theSources[index] = tempSrc;
                }
            }
            #region Error Handling

            catch (Exception msg)
            {
                // Any exception is logged and whatever was collected so far is returned, so the
                // caller may receive a partial list without being told.
                Log.WriteEntry(msg.Message, className + functionName, Log.Error);
            }

            #endregion

            // this is only good if the application data has all that has been downloaded
            return theSources;
        }

        /// <summary>
        /// Get the NutrientSource for a given year from the local table.
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="CropYear"></param>
        /// <param name="theNames"></param>
        /// <returns></returns>
        public List<NutrientSources> getNutrientSources(Guid farmID, int CropYear, out List<string> theNames)
        {
            string functionName = "getNutrientSources(Guid farmID, int CropYear, out List<string> theNames)";
            List<NutrientSources> theSources = new List<NutrientSources>();
            theNames = new List<string>();
            farmID = this.getFarmID(farmID);

            try
            {
                // Every record here has the same crop year, so for duplicate names the one that
                // comes last in name order replaces the earlier ones.
                foreach (NutrientSources tempSrc in DataAccess.Data.NutrientSourcesList.FindAll(y => y.CropYear.Equals(CropYear))
                                                                                       .OrderBy(Item => Item.CropYear)
                                                                                       .ThenBy(Item => Item.nutrientName)
                                                                                       .ToList())
                {
                    // The case-insensitive match keeps the index shared between theNames and
                    // theSources, as in the overload above.
                    int index = theNames.FindIndex(f => f.Equals(tempSrc.nutrientName, StringComparison.OrdinalIgnoreCase));
                    if (index < 0)
                    {
                        // sore for return result
                        theNames.Add(tempSrc.nutrientName);
                        theSources.Add(tempSrc);
                    }
                    else
                        // keep the year feed we are after the last entry in for the year
                        theSources[index] = tempSrc;
                }
            }
            #region Error Handling

            catch (Exception msg)
            {
                // Any failure is logged and a partial list is returned.
                Log.WriteEntry(msg.Message, className + functionName, Log.Error);
            }

            #endregion

            // this is only good if the application data has all that has been downloaded
            return theSources;
        }

        /// <summary>
        /// Get a list of NutrientSources for a given year.
        /// </summary>
        /// <param name="cropYear"></param>
        /// <param name="manure"></param>
        /// <param name="grazing"></param>
        /// <param name="biosolids"></param>
        /// <returns></returns>
        public List<NutrientSources> getNutrientSources(int cropYear, bool manure, bool grazing, bool biosolids)
        {
            string functionName = "getNutrientSources(int cropYear, bool manure, bool grazing, bool biosolids)";
            List<NutrientSources> theSources = new List<NutrientSources>();

            try
            {
                // Records with an empty ID or a blank name are dropped before grouping, whichever
                // flags are set.
                List<NutrientSources> theList = DataAccess.Data.NutrientSourcesList.FindAll(f => !f.ID.Equals(Guid.Empty)
                                                                                           && !String.IsNullOrWhiteSpace(f.nutrientName)
                                                                                           && f.CropYear.Equals(cropYear));

                // The groups are appended independently. With all three flags false the result is
                // an empty list.
                if (manure)
                {
                    List<NutrientSources> manureList = theList.FindAll(f => !GetLookup.Data.isBiosolidGroup(f.nutrientType)
                                                                         && !f.nutrientType.EndsWith("grazing", StringComparison.OrdinalIgnoreCase));
                    theSources.AddRange(manureList);
                }

                if (grazing)
                {
                    // Grazing is decided only by the type suffix, the same rule the manure filter
                    // negates.
                    List<NutrientSources> grazingList = theList.FindAll(Item => Item.nutrientType.EndsWith("grazing", StringComparison.OrdinalIgnoreCase));
                    theSources.AddRange(grazingList);
                }

                if (biosolids)
                {
                    List<NutrientSources> biosolidList = theList.FindAll(f => GetLookup.Data.isBiosolidGroup(f.nutrientType));
                    theSources.AddRange(biosolidList);
                }

                // resort the results
                theSources = theSources.OrderBy(Item => Item.nutrientType).ThenBy(Item => Item.nutrientName).ToList();
            }
            #region Error Handling

            catch (Exception msg)
            {
                // On an exception the list built so far is returned unsorted.
                Log.WriteEntry(msg.Message, className + functionName, Log.Error);
            }

            #endregion

            return theSources;
        }

        /// <summary>
        /// Get a list of NutrientSources for a given nutrient.
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="nutrientID"></param>
        /// <returns></returns>
        public List<NutrientSources> getNutrientSources(Guid farmID, Guid nutrientID)
        {
            string functionName = "getNutrientSources(int cropYear, bool manure, bool grazing, bool biosolids)";
            farmID = this.getFarmID(farmID);
            List<NutrientSources> theSources = new List<NutrientSources>();

            try
            {
                // Matching is on nutrientID first. The results are ordered oldest year first.
                theSources = DataAccess.Data.NutrientSourcesList.FindAll(Item => Item.farmID.Equals(farmID)
                                                                              && Item.nutrientID.Equals(nutrientID))
                                                                .OrderBy(Item => Item.CropYear)
                                                                .ToList();
                // make it forgiving that the source wasn't created with a GUID
                if (theSources.Count.Equals(0))
                {
                    // This fallback matches on the record's own ID, for sources stored without a
                    // nutrientID.
                    theSources = DataAccess.Data.NutrientSourcesList.FindAll(Item => Item.farmID.Equals(farmID)
                                                                                  && Item.ID.Equals(nutrientID))
                                                                    .OrderBy(Item => Item.CropYear)
                                                                    .ToList();
                }
            }
            #region Error Handling

            catch (Exception msg)
            {
                Log.WriteEntry(msg.Message, className + functionName, Log.Error);
            }

            #endregion

            return theSources;
        }

        /// <summary>
        /// Get a list of NutrientSources for a given year. 
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="cropYear"></param>
        /// <returns></returns>
        public List<NutrientSources> getNutrientSources(Guid farmID, int cropYear)
        {
            string functionName = "getNutrientSources(Guid farmID, int cropYear)";
            List<NutrientSources> theSources = new List<NutrientSources>();

            try
            {
                farmID = this.getFarmID(farmID);
                // Only records with a non-empty nutrientID, name and type for the exact year are
                // returned, sorted by name. An exception leaves the list empty.
                theSources = DataAccess.Data.NutrientSourcesList.FindAll(f => f.farmID.Equals(farmID)
                                                                         && !f.nutrientID.Equals(Guid.Empty)
                                                                         && !String.IsNullOrWhiteSpace(f.nutrientName)
                                                                         && !String.IsNullOrWhiteSpace(f.nutrientType)
                                                                         && f.CropYear.Equals(cropYear))
                                                            .OrderBy(o => o.nutrientName)
                                                            .ToList();
            }
            #region Error Handling

            catch (Exception msg)
            {
                Log.WriteEntry(msg.Message, className + functionName, Log.Error);
            }

            #endregion

            return theSources;
        }

        /// <summary>
        /// Get a list of NutrientSources for a range of years. 
        /// 
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="startYear"></param>
        /// <param name="endYear"></param>
        /// <returns></returns>
        public List<NutrientSources> getNutrientSources(Guid farmID, int startYear, int endYear)
        {
            string functionName = "getNutrientSources(Guid farmID, int startYear, int endYear)";
            List<NutrientSources> theSources = new List<NutrientSources>();
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);

            try
            {
                farmID = this.getFarmID(farmID);
                // Both range ends are inclusive. The same completeness filters apply as in the
                // single-year overload.
                theSources = DataAccess.Data.NutrientSourcesList.FindAll(f => f.farmID.Equals(farmID)
                                                                         && !f.nutrientID.Equals(Guid.Empty)
                                                                         && !String.IsNullOrWhiteSpace(f.nutrientName)
                                                                         && !String.IsNullOrWhiteSpace(f.nutrientType)
                                                                         && f.CropYear >= startYear
                                                                         && f.CropYear <= endYear)
                                                            .OrderBy(o => o.CropYear)
                                                            .ToList();
            }
            #region Error Handling

            catch (Exception msg)
            {
                Log.WriteEntry(msg.Message, className + functionName, Log.Error);
            }

            #endregion

            return theSources;
        }

        public List<NutrientSources> getNutrientSources(Guid farmID, Guid nutrientID, int startYear, int endYear)
        {
            string functionName = "getNutrientSources(Guid farmID, Guid nutrientID, int startYear, int endYear)";
            List<NutrientSources> theSources = new List<NutrientSources>();
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);

            try
            {
                farmID = this.getFarmID(farmID);
                // An empty nutrientID means no id filter, so every record in the year range is
                // returned.
                if (!nutrientID.Equals(Guid.Empty))
                {
                    theSources = DataAccess.Data.NutrientSourcesList.FindAll(f => f.nutrientID.Equals(nutrientID)
                                                                             && f.CropYear >= startYear
                                                                             && f.CropYear <= endYear)
                                                                .OrderBy(o => o.CropYear)
                                                                .ToList();
                }
                else
                    theSources = DataAccess.Data.NutrientSourcesList.FindAll(f => f.CropYear >= startYear
                                                                             && f.CropYear <= endYear)
                                                                .OrderBy(o => o.CropYear)
                                                                .ToList();
            }
            #region Error Handling

            catch (Exception msg)
            {
                Log.WriteEntry(msg.Message, className + functionName, Log.Error);
            }

            #endregion

            return theSources;
        }

        /// <summary>
        /// Get the different formulations for a given NutrientSources.
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="sourceID"></param>
        /// <param name="cropYear"></param>
        /// <param name="nutrientName"></param>
        /// <returns></returns>
        public List<NutrientSources> getNutrientSourceFormulations(Guid farmID, Guid sourceID, int cropYear, string nutrientName)
        {
            string functionName = "getNutrientSourceFormulations(Guid farmID, Guid sourceID, int cropYear, string nutrientName)";
            farmID = this.getFarmID(farmID);
            List<NutrientSources> theList = new List<NutrientSources>();

            try
            {
                // The source itself is excluded. Any other record that year whose name begins or
                // ends with nutrientName counts as a formulation. An empty nutrientName matches
                // every name. A null one throws, and the exception is caught, leaving an empty
                // list.
                theList = DataAccess.Data.NutrientSourcesList.FindAll(f => f.farmID.Equals(farmID)
                                                                      && !f.ID.Equals(sourceID)
                                                                      && f.CropYear.Equals(cropYear)
                                                                      && (f.nutrientName.StartsWith(nutrientName, StringComparison.OrdinalIgnoreCase)
                                                                      || f.nutrientName.EndsWith(nutrientName, StringComparison.OrdinalIgnoreCase)));
            }
            #region Error Handling

            catch (Exception msg)
            {
                Log.WriteEntry(msg.Message, className + functionName, Log.Error);
            }

            #endregion

            return theList;
        }
        #endregion NutrientSource entities

        #region Nutrient Application entities

        /// <summary>
        /// Calculate the Application Rate value of a list of Nutrient Applications.
        /// </summary>
        /// <param name="theList"></param>
        /// <returns></returns>
        public List<NutrientApps> CalcApplicationRate(List<NutrientApps> theList)
        {
            foreach (NutrientApps App in theList)
            {
                // A field with no farmed acres gets zero percent and therefore a zero rate.
                // Applied acres of 0.001 or less are treated as no application, and both acres and
                // percent are cleared.
                if (getFarmedAcres(App.fieldID) <= 0)
                    App.PercentOfField = 0;
                else if (App.AppliedAcres <= 0.001)
                {
                    App.AppliedAcres = 0;
                    App.PercentOfField = 0;
                }

                // Rate is the applied rate scaled by the share of the field. For example, an
                // applied rate of 10 over 50 percent of the field gives a rate of 10 × 0.5 = 5.
                // The list is changed in place and returned.
                App.Rate = App.AppliedRate * (App.PercentOfField / 100);
            }

            return theList;
        }

        /// <summary>
        /// Calculate the Application Rate value of a list of Nutrient Applications.
        /// </summary>
        /// <param name="theList"></param>
        /// <returns></returns>
        public List<FertilizerApps> CalcApplicationRate(List<FertilizerApps> theList)
        {
            foreach (FertilizerApps App in theList)
            {
                // The same rule applies as for nutrient applications: no farmed acres, or applied
                // acres of 0.001 or less, gives a zero percent.
                if (getFarmedAcres(App.fieldID) <= 0)
                    App.PercentOfField = 0;
                else if (App.AppliedAcres <= 0.001)
                {
                    App.AppliedAcres = 0;
                    App.PercentOfField = 0;
                }

                // The list is updated in place.
                App.Rate = App.AppliedRate * (App.PercentOfField / 100);
            }

            return theList;
        }

        /// <summary>
        /// Calculate the Application Rate value of a list of Nutrient Applications.
        /// </summary>
        /// <param name="theList"></param>
        /// <returns></returns>
        public List<LimeApps> CalcApplicationRate(List<LimeApps> theList)
        {
            foreach (LimeApps App in theList)
            {
                // For lime, blank or zero applied acres on a farmed field means the whole field,
                // so the percent is set to 100 rather than 0.
                if (getFarmedAcres(App.fieldID) <= 0)
                    App.PercentOfField = 0;
                else
                    // if they didnt enter a value we need to assume it is all of the field
                    if (App.AppliedAcres <= 0)
                    App.PercentOfField = 100;

                // When farmed acres are positive and applied acres are entered, the stored
                // PercentOfField is used unchanged.
                App.Rate = App.AppliedRate * (App.PercentOfField / 100);
            }

            return theList;
        }

        #endregion Nutrient Application entities

        #region Utility Methods
        /// <summary>
        /// Get the total number of records.
        /// </summary>
        /// <returns></returns>
        public int getNutrientApps()
        {
            // A count of -1 signals that the database is not active, which keeps it distinct from
            // a real count of 0.
            int theCount = -1;
            if (this.isDatabaseActive())
                theCount = DataAccess.Data.NutrientAppsList.Count;

            return theCount;
        }

        /// <summary>
        /// Get the application related to the IDs provided.
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public NutrientApps getNutrientApp(Guid farmID, Guid ID)
        {
            farmID = this.getFarmID(farmID);
            // The match is on the application ID alone. The result is null when no application has
            // that ID.
            return DataAccess.Data.NutrientAppsList.Find(delegate (NutrientApps Item)
            {
                return Item.ID.Equals(ID);
            });
        }
        #endregion Utility Methods
        #endregion
        #endregion
    }
}
