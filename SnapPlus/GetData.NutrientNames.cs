/*
 * Answers nutrient-name and nutrient-source queries by filtering the in-memory lists held on
 * DataAccess.Data, after most methods first pass the farm ID through getFarmID. The name-list
 * builders sort records into three categories by nutrient type: manure is any type found in
 * neither ManureGrazingGroups nor ManureBiosolidGroups, and grazing and biosolid are found by
 * membership in those groups. The source getters return a blank record with ID Guid.Empty when
 * nothing matches, not null. CopyToNutrientSource and copyToNutrientSource build or refresh a
 * source from lookup tables chosen by crop year. getNutrientSourceUse counts how often a source
 * name appears across the application and log tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.LookupDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Abstract;
using SnapPlus.Utility;

namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
    {
        // NutrientNames fills
        /// <summary>
        ///  Create a List of NutrientNameLists ALL of them
        /// </summary>
        public List<string> fillNutrientNamesList(Guid farmID, bool allManure, bool allGrazing, bool allBiosolid)
        {
            // fName is joined to className to tag log entries, so an error can be traced to this
            // overload.
            string fName = "fillNutrientNamesList";

            List<string> theNamesList = new List<string>();
            farmID = getFarmID(farmID);
            try
            {
                if (allManure)
                {
                    // A record counts as manure only when its type is in neither group dictionary,
                    // and records with a blank name or type are skipped. GroupBy on Name is
                    // case-sensitive and keeps the first record for each name within this pass
                    // only.
                    foreach (SnapPlus.DejaDAL.NutrientNames item in DataAccess.Data.NutrientNamesList.FindAll(f => 
                        (!string.IsNullOrWhiteSpace(f.Name) && !string.IsNullOrWhiteSpace(f.NutrientType) && !Utility.Lists.Data.ManureGrazingGroups.ContainsKey(f.NutrientType) && !Utility.Lists.Data.ManureBiosolidGroups.ContainsKey(f.NutrientType)))
                        .GroupBy(g => g.Name)
                        .Select(g => g.First()).ToList())
                    {
                        theNamesList.Add(item.Name);
                    }
                }

                // Grazing names are deduplicated only within this pass, so a name already added as
                // manure is added again if it also has a grazing record.
                if (allGrazing)
                {
                    foreach (SnapPlus.DejaDAL.NutrientNames item in DataAccess.Data.NutrientNamesList.FindAll(f => (!string.IsNullOrWhiteSpace(f.Name) && !string.IsNullOrWhiteSpace(f.NutrientType) && Utility.Lists.Data.ManureGrazingGroups.ContainsKey(f.NutrientType)))
                        .GroupBy(g => g.Name)
                        .Select(g => g.First()).ToList())
                    {
                        theNamesList.Add(item.Name);
                    }
                }

                if (allBiosolid)
                {
                    foreach (SnapPlus.DejaDAL.NutrientNames item in DataAccess.Data.NutrientNamesList.FindAll(f => (!string.IsNullOrWhiteSpace(f.Name) && !string.IsNullOrWhiteSpace(f.NutrientType) && Utility.Lists.Data.ManureBiosolidGroups.ContainsKey(f.NutrientType)))
                    .GroupBy(g => g.Name)
                    .Select(g => g.First()).ToList())
                    {
                        theNamesList.Add(item.Name);
                    }
                }

                // Sorting happens once, after all selected categories have been appended, so the
                // result is not grouped by category.
                theNamesList = Parsers.Data.SortNumericList(theNamesList);
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and the list built so far is returned,
                // possibly partial and unsorted, rather than rethrowing.
                string msg = ex.Message;
                Log.WriteEntry(msg, className + fName, Log.Error);
            }

            return theNamesList;
        }

        /// <summary>
        ///  Create a List of NutrientNameLists Based On CropYear 
        /// </summary>
        public List<string> fillNutrientNamesList(Guid farmID, bool allManure, bool allGrazing, bool allBiosolid, int cropYear)
        {
            string fName = "fillNutrientNamesList(cropYear)";

            List<string> theNamesList = new List<string>();

            farmID = getFarmID(farmID);

            // Any year before 1981 (for example -1) means no year filter. The call falls back to
            // the overload above, which reads the NutrientNamesList catalogue, not this farm's
            // NutrientSources.
            if (cropYear < 1981)
            {
                return this.fillNutrientNamesList(farmID, allManure, allGrazing, allBiosolid);
            }

            try
            {
                // Only this farm's sources for the given year are used. They are ordered by
                // nutrientName, so each category pass adds names in alphabetical order, and this
                // overload does no further sorting.
                List<SnapPlus.DejaDAL.NutrientSources> nutrientSources = DataAccess.Data.NutrientSourcesList.FindAll(Item => (Item.farmID.Equals(farmID) && Item.CropYear.Equals(cropYear)))
                                                                        .OrderBy(Item => Item.nutrientName).ToList();
                if (allManure)
                {
                    foreach (SnapPlus.DejaDAL.NutrientSources dbObj in nutrientSources)
                    {
                        // The FindIndex check makes deduplication case-insensitive across all
                        // three passes. For example, if manure adds "Dairy", a grazing source
                        // named "dairy" is skipped, so a name appears only under the first
                        // category that lists it.
                        if (!string.IsNullOrWhiteSpace(dbObj.nutrientName) && !string.IsNullOrWhiteSpace(dbObj.nutrientType) && !Utility.Lists.Data.ManureGrazingGroups.ContainsKey(dbObj.nutrientType)
                            && !Utility.Lists.Data.ManureBiosolidGroups.ContainsKey(dbObj.nutrientType) && theNamesList.FindIndex(f => f.Equals(dbObj.nutrientName, StringComparison.OrdinalIgnoreCase)) < 0)
                        {
                            theNamesList.Add(dbObj.nutrientName);
                        }
                    }
                }

                if (allGrazing)
                {
                    foreach (SnapPlus.DejaDAL.NutrientSources dbObj in nutrientSources)
                    {
                        if (!string.IsNullOrWhiteSpace(dbObj.nutrientName) && !string.IsNullOrWhiteSpace(dbObj.nutrientType) && Utility.Lists.Data.ManureGrazingGroups.ContainsKey(dbObj.nutrientType)
                            && theNamesList.FindIndex(f => f.Equals(dbObj.nutrientName, StringComparison.OrdinalIgnoreCase)) < 0)
                        {
                            theNamesList.Add(dbObj.nutrientName);
                        }
                    }
                }

                if (allBiosolid)
                {
                    foreach (SnapPlus.DejaDAL.NutrientSources dbObj in nutrientSources)
                    {
                        if (!string.IsNullOrWhiteSpace(dbObj.nutrientName) && !string.IsNullOrWhiteSpace(dbObj.nutrientType) && Utility.Lists.Data.ManureBiosolidGroups.ContainsKey(dbObj.nutrientType)
                            && theNamesList.FindIndex(f => f.Equals(dbObj.nutrientName, StringComparison.OrdinalIgnoreCase)) < 0)
                        {
                            theNamesList.Add(dbObj.nutrientName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the other overload, a failure is logged and the partly filled list is
                // returned.
                string msg = ex.Message;
                Log.WriteEntry(msg, className + fName, Log.Error);
            }

            return theNamesList;
        }

        /// <summary>
        ///  Create a List of NutrientNameLists ALL of them
        /// </summary>
        public List<string> fillNutrientNamesList(Guid farmID)
        {
            farmID = getFarmID(farmID);

           // Asks for all three categories, so every named catalogue entry with a non-blank type
           // is included.
           return fillNutrientNamesList(farmID, true, true, true);
        }

        /// <summary>
        /// Collects the distinct source names a farm uses in one crop year.
        /// </summary>
        public List<string> fillNutrientSourceNamesList(Guid farmID, int cropYear)
        {
            List<string> theNamesList = new List<string>();

            farmID = getFarmID(farmID);

            foreach (SnapPlus.DejaDAL.NutrientSources item in DataAccess.Data.NutrientSourcesList.FindAll(Item => (Item.farmID.Equals(farmID) && Item.CropYear.Equals(cropYear))))
            {
                // IndexOf is case-sensitive, so "Dairy" and "dairy" are both kept. Blank or null
                // names are not filtered out here.
                if (theNamesList.IndexOf(item.nutrientName) < 0)
                {
                    theNamesList.Add(item.nutrientName);
                }
            }

            theNamesList = Parsers.Data.SortNumericList(theNamesList);

            return theNamesList;
        }

        /// <summary>
        /// Same as the single-year overload, but over an inclusive span of crop years.
        /// </summary>
        public List<string> fillNutrientSourceNamesList(Guid farmID, int startYear, int endYear)
        {
            List<string> theNamesList = new List<string>();

            // Both bounds go to SnapMath.getMinMax by ref before the CropYear >= startYear && <=
            // endYear filter below uses them.
            SnapMath.getMinMax(ref startYear, ref endYear);

            farmID = getFarmID(farmID);

            foreach (SnapPlus.DejaDAL.NutrientSources item in DataAccess.Data.NutrientSourcesList.FindAll(Item => (Item.farmID.Equals(farmID) &&
                                (Item.CropYear >= startYear && Item.CropYear <= endYear))))
            {
                if (theNamesList.IndexOf(item.nutrientName) < 0)
                {
                    theNamesList.Add(item.nutrientName);
                }
            }

            theNamesList = Parsers.Data.SortNumericList(theNamesList);

            return theNamesList;
        }

        /// <param name="theName">The name of the Source.</param>
        public SnapPlus.DejaDAL.NutrientNames getNutrientName(Guid farmID, string theName)
        {
            // The resolved farm ID is not part of the search below, which matches on name alone.
            farmID = this.getFarmID(farmID);

            // Returns the first catalogue entry whose Name matches case-insensitively, or null
            // when none does.
            SnapPlus.DejaDAL.NutrientNames obj = DataAccess.Data.NutrientNamesList.Find(f => f.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));

            return obj;
        }

        /// <summary>
        /// Unlike the name overload, this lookup needs both the farm and the record ID to match. It
        /// returns null on a miss.
        /// </summary>
        public SnapPlus.DejaDAL.NutrientNames getNutrientName(Guid farmID, Guid ID)
        {
            farmID = this.getFarmID(farmID);

            return DataAccess.Data.NutrientNamesList.Find(f => ((f.farmID.Equals(farmID)) && (f.ID.Equals(ID))));
        }

        /// <summary>
        /// Returns the whole NutrientNamesList catalogue, skipping entries with an empty ID or a
        /// blank name, ordered by Name.
        /// </summary>
        public List<SnapPlus.DejaDAL.NutrientNames> getNutrientNames(Guid farmID)
        {
            farmID = this.getFarmID(farmID);

            string fName = "getNutrientNames";

           List < SnapPlus.DejaDAL.NutrientNames > theNutNamesList = new List<SnapPlus.DejaDAL.NutrientNames>();

            try
            {
                // If this query throws, the variable keeps the empty list created above, so
                // callers get an empty list after the error is logged.
                theNutNamesList = DataAccess.Data.NutrientNamesList.FindAll((SnapPlus.DejaDAL.NutrientNames f) => (!f.ID.Equals(Guid.Empty) && !string.IsNullOrWhiteSpace(f.Name)))
                                 .OrderBy(Item => Item.Name).ToList();

            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Log.WriteEntry(msg, className + fName, Log.Error);
            }

            return theNutNamesList;
        }

      //## List Fill

        /// <summary>
        /// Fill a listbox with NutrientNames
        /// </summary>
        public List<string> listOfNutrientSource(Guid farmID, int cropYear)
        {
            // Unlike fillNutrientSourceNamesList, names are not deduplicated here, so each
            // matching source record adds its name even when names repeat.
            List<string> theNames = new List<string>();

            farmID = this.getFarmID(farmID);
            foreach (SnapPlus.DejaDAL.NutrientSources Item in DataAccess.Data.NutrientSourcesList.FindAll(Item => (Item.farmID.Equals(farmID) && Item.CropYear.Equals(cropYear))))
            {
                theNames.Add(Item.nutrientName);
            }

            theNames = Parsers.Data.SortNumericList(theNames);

            return theNames;
        }

        // # Fresh Nutrient

        /// <summary>
        /// Copies stats from SnapConstDB AM or BS for the specified type into the passed nutrient.
        /// </summary>
        /// <param name="theType">The Type of Manure/Grazing/Biosolid.</param>
        /// <param name="nutSrc">The MNutrient to modify.</param>
        /// <returns>Bool indicating if the Nut is Dirty or not.</returns>
        public bool CopyToNutrientSource(string theType, ref SnapPlus.DejaDAL.NutrientSources nutSrc)
        {
            // Stays false when the lookup entry reports IsDirty, which tells the caller that
            // nothing was copied.
            bool dirty = false;

            // The crop year chooses the table: years that isA2809_2013 accepts read
            // MiscData_ManureNutrient2013, and all others read MiscData_ManureNutrient.
            if (GetLookup.Data.isA2809_2013(nutSrc.CropYear))
            {
                MiscData_ManureNutrient2013 obj = GetLookup.Data.getMiscData_ManureNutrient2013(theType);
                // Values are copied only from a lookup entry whose IsDirty is false. Otherwise
                // nutSrc is left untouched.
                if (!obj.IsDirty)
                {
                    nutSrc.DM = obj.pctDryMatter;
                    nutSrc.IsSolid = obj.IsSolid;
                    nutSrc.K2O = obj.K2O_UnincorpAvail1;
                    nutSrc.N = obj.N_UnincorpAvail1;
                    // Only the 2013 table sets NInject, from its injection column. NIncorp comes
                    // from the LT72 incorporation column here but from N_IncorpAvail1 in the older
                    // branch.
                    nutSrc.NInject = obj.N_IncorpAvailInject;
                    nutSrc.NIncorp = obj.N_IncorpAvailLT72;
                    nutSrc.P2O5 = obj.P2O5_UnincorpAvail1;
                    nutSrc.S = obj.S_IncorpAvail1;
                    // TotalAmount is reset to zero, so a refreshed source starts with no recorded
                    // amount.
                    nutSrc.TotalAmount = 0.0;
                    nutSrc.Units = obj.Units;
                    dirty = true;
                }
            }
            else
            {
                // The older table has no injection value, so NInject keeps whatever nutSrc already
                // held.
                MiscData_ManureNutrient obj = GetLookup.Data.getMiscData_ManureNutrient(theType);
                if (!obj.IsDirty)
                {
                    nutSrc.DM = obj.pctDryMatter;
                    nutSrc.IsSolid = obj.IsSolid;
                    nutSrc.K2O = obj.K2O_UnincorpAvail1;
                    nutSrc.N = obj.N_UnincorpAvail1;
                    nutSrc.NIncorp = obj.N_IncorpAvail1;
                    nutSrc.P2O5 = obj.P2O5_UnincorpAvail1;
                    nutSrc.S = obj.S_IncorpAvail1;
                    nutSrc.TotalAmount = 0.0;
                    nutSrc.Units = obj.Units;
                    dirty = true;
                }
            }

            return dirty;
        }

        /// <summary>
        /// Copies just enough to get going into a SnapData.MNutrient.
        /// </summary>
        public SnapPlus.DejaDAL.NutrientSources copyToNutrientSource(SnapPlus.DejaDAL.NutrientNames nutName, int cropYear)
        {
            // The identity fields (farm, year, catalogue ID, name and type) come from the
            // catalogue entry. The nutrient values are then filled in from the lookup by that
            // entry's type.
            SnapPlus.DejaDAL.NutrientSources nutSrc = new SnapPlus.DejaDAL.NutrientSources
            {
                farmID = nutName.farmID,
                CropYear = cropYear,
                nutrientID = nutName.ID,
                nutrientName = nutName.Name,
                nutrientType = nutName.NutrientType
            };

            // The result is ignored. If the lookup entry is dirty, the returned source still has
            // the identity fields but default nutrient values.
            this.CopyToNutrientSource(nutName.NutrientType, ref nutSrc);

            return nutSrc;
        }

        /// <param name="farmID">The FarmID.</param>
        public List<string> getManureTypes(Guid farmID, int cropYear)
        {
            // Returns one nutrientType per matching source, so repeated types appear more than
            // once.
            List<string> theList = new List<string>();

            farmID = getFarmID(farmID);

            // Keeps only this farm's sources for the year whose type is in neither the biosolid
            // nor the grazing group, which are the manure types by this file's rule.
            DataAccess.Data.NutrientSourcesList.FindAll(f => (f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear) && !Utility.Lists.Data.ManureBiosolidGroups.ContainsKey(f.nutrientType) && 
                             !Utility.Lists.Data.ManureGrazingGroups.ContainsKey(f.nutrientType))).ForEach(s => theList.Add(s.nutrientType));
            // List.Sort uses the default string comparison for the current culture.
            theList.Sort();

            return theList;
        }

        // # Get Farm Nutrient and Source

        public string getNutrientNameUse(int sourceClassCode, string sourceName)
        {
            // Passing -1 as the year selects the no-year mode of getNutrientSourceUse: the source
            // table is counted, and no table is filtered by year.
            return getNutrientSourceUse(sourceClassCode, sourceName, -1);
        }

        /// <summary>
        /// Returns a string listing how often the named source is used in each table.
        /// </summary>
        public string getNutrientSourceUse(int sourceClassCode, string sourceName, int cropYear)
        {
            // Each table with at least one match adds a line such as "\r\n3. NutrientApps", so an
            // empty string means the name is not used. Any sourceClassCode other than 0 or 1 also
            // returns "".
            string use = "";

            // Class code 0 checks the manure-side tables. Name matching uses case-sensitive
            // Equals, and no table is filtered by farm.
            if (sourceClassCode.Equals(0))
            {
                // Years below 1981 also count the NutrientSources definitions themselves. For
                // example, with -1 a source defined twice and applied five times yields "\r\n2.
                // NutrientSources\r\n5. NutrientApps".
                if (cropYear < 1981)
                {
                    List<SnapPlus.DejaDAL.NutrientSources> nutSource = DataAccess.Data.NutrientSourcesList.ToList().FindAll(f => f.nutrientName.Equals(sourceName));
                    if (nutSource.Count > 0)
                    {
                        use += "\r\n" + nutSource.Count + ". NutrientSources";
                    }
                }
                List<SnapPlus.DejaDAL.NutrientApps> nutApps = DataAccess.Data.NutrientAppsList.ToList().FindAll(f => f.sourceName.Equals(sourceName));
                // Only years above 1981 narrow the counts to that year. A crop year of exactly
                // 1981 meets neither test, so NutrientSources is skipped and the other tables are
                // counted across all years.
                if (cropYear > 1981)
                {
                    nutApps = nutApps.FindAll(f => f.CropYear.Equals(cropYear));
                }
                if (nutApps.Count > 0)
                {
                    use += "\r\n" + nutApps.Count + ". NutrientApps";
                }
                List<SnapPlus.DejaDAL.NutrientDailyLog> nutDailLog = DataAccess.Data.NutrientDailyLogList.ToList().FindAll(f => f.sourceName.Equals(sourceName));
                if (cropYear > 1981)
                {
                    nutDailLog = nutDailLog.FindAll(f => f.CropYear.Equals(cropYear));
                }
                if (nutDailLog.Count > 0)
                {
                    use += "\r\n" + nutDailLog.Count + ". NutrientDailyLog";
                }
                List<SnapPlus.DejaDAL.ManureAnalysis> manureAnal = DataAccess.Data.ManureAnalysisList.ToList().FindAll(f => f.sourceName.Equals(sourceName));
                if (cropYear > 1981)
                {
                    manureAnal = manureAnal.FindAll(f => f.CropYear.Equals(cropYear));
                }
                if (manureAnal.Count > 0)
                {
                    use += "\r\n" + manureAnal.Count + ". ManureAnalysis";
                }
                // RotationApps is always counted across all years, whatever cropYear is.
                List<SnapPlus.DejaDAL.RotationApps> rotatApps = DataAccess.Data.RotationAppsList.ToList().FindAll(f => f.sourceName.Equals(sourceName));
                if (rotatApps.Count > 0)
                {
                    use += "\r\n" + rotatApps.Count + ". RotationApps";
                }
            }

            // Class code 1 checks the fertilizer tables in the same way, with FertilizerSources
            // taking the place of NutrientSources.
            if (sourceClassCode.Equals(1))
            {
                if (cropYear < 1981)
                {
                    List<SnapPlus.DejaDAL.FertilizerSources> fertSrc = DataAccess.Data.FertilizerSourcesList.ToList().FindAll(f => f.fertilizerName.Equals(sourceName));
                    if (fertSrc.Count > 0)
                    {
                        use += "\r\n" + fertSrc.Count + ". FertilizerSources";
                    }
                }
                List<SnapPlus.DejaDAL.FertilizerApps> fertApps = DataAccess.Data.FertilizerAppsList.ToList().FindAll(f => f.sourceName.Equals(sourceName));
                if (cropYear > 1981)
                {
                    fertApps = fertApps.FindAll(f => f.CropYear.Equals(cropYear));
                }
                if (fertApps.Count > 0)
                {
                    use += "\r\n" + fertApps.Count + ". FertilizerApps";
                }
                List<SnapPlus.DejaDAL.NutrientDailyLog> nutDailLog = DataAccess.Data.NutrientDailyLogList.ToList().FindAll(f => f.sourceName.Equals(sourceName));
                if (cropYear > 1981)
                {
                    nutDailLog = nutDailLog.FindAll(f => f.CropYear.Equals(cropYear));
                }
                if (nutDailLog.Count > 0)
                {
                    use += "\r\n" + nutDailLog.Count + ". NutrientDailyLog";
                }
                List<SnapPlus.DejaDAL.RotationApps> rotatApps = DataAccess.Data.RotationAppsList.ToList().FindAll(f => f.sourceName.Equals(sourceName));
                if (rotatApps.Count > 0)
                {
                    use += "\r\n" + rotatApps.Count + ". RotationApps";
                }
            }

            return use;
        }

        /// <summary>
        /// Retrieves a MNutrient, given its key. If the key is nothing, a blank nutrient is returned.
        /// </summary>
        public SnapPlus.DejaDAL.NutrientSources getNutrientSource(Guid farmID, Guid sourceID)
        {
            // The blank result has ID Guid.Empty and the resolved farm, so callers can test the ID
            // instead of checking for null.
            SnapPlus.DejaDAL.NutrientSources obj = new SnapPlus.DejaDAL.NutrientSources();

            farmID = getFarmID(farmID);

            obj.ID = System.Guid.Empty;
            obj.farmID = farmID;

            // An empty sourceID returns the blank record at once, without a search.
            if (sourceID.Equals(Guid.Empty))
            {
                return obj;
            }

            // This matches on the source ID alone, not the farm. A hit returns the list's own
            // instance, so edits to it change the entry in NutrientSourcesList.
            SnapPlus.DejaDAL.NutrientSources nutSrc = DataAccess.Data.NutrientSourcesList.Find(Item => Item.ID.Equals(sourceID));

            if (nutSrc != null)
            {
                obj = nutSrc;
            }

            return obj;
        }
       
        /// <summary>
        /// Retrieves a MNutrient, given its key and optionally a nutName. If the key is null, a blank nutrient is returned.
        /// </summary>
        public SnapPlus.DejaDAL.NutrientSources getNutrientSource(Guid farmID, Guid nutrientID, int cropYear)
        {
            SnapPlus.DejaDAL.NutrientSources obj = null;

            farmID = getFarmID(farmID);

            try
            {
                // The first search treats the Guid as a catalogue nutrientID. If that fails, the
                // second search treats it as the source record's own ID, so either kind of key
                // finds the same farm-year source.
                obj = DataAccess.Data.NutrientSourcesList.Find(item => item.farmID == farmID && item.nutrientID == nutrientID && item.CropYear == cropYear);
                if(obj == null)
                {
                    obj = DataAccess.Data.NutrientSourcesList.Find(item => item.farmID == farmID && item.ID == nutrientID && item.CropYear == cropYear);
                }
            }
            catch (Exception ex)
            {
                // A failed search is logged and handled like a miss, so the caller gets the blank
                // record below.
                obj = null;
                String msg = "Failure: " + ex.Message;
                SnapPlus.Logging.Syslog.Log.WriteEntry(msg, "GetData:getNutrientSource(nutrientID, year)", Logging.Syslog.Log.Error);
            }

            // A miss or an error both end here with a blank record that has ID Guid.Empty and the
            // resolved farm ID.
            if(obj == null)
            {
                obj = new SnapPlus.DejaDAL.NutrientSources();
                obj.ID = System.Guid.Empty;
                obj.farmID = farmID;
            }

            return obj;
        }

        /// <summary>
        /// Retrieves a MNutrient, given its key and optionally a nutName. If the key is null, a blank nutrient is returned.
        /// </summary>
        public SnapPlus.DejaDAL.NutrientSources getNutrientSource(Guid farmID, string nutrientName, int cropYear)
        {
            SnapPlus.DejaDAL.NutrientSources obj;

            farmID = getFarmID(farmID);

            try
            {
                // The name match is case-insensitive, and farm and crop year must both match. The
                // first hit is returned.
                obj = DataAccess.Data.NutrientSourcesList.Find(item => item.farmID == farmID && item.nutrientName.Equals(nutrientName, StringComparison.OrdinalIgnoreCase) && item.CropYear == cropYear);
            }
            catch (Exception ex)
            {
                obj = null;
                String msg = "Failure: " + ex.Message;
                SnapPlus.Logging.Syslog.Log.WriteEntry(msg, "GetData:getNutrientSource(nutrientName, year)", Logging.Syslog.Log.Error);
            }
            
            // As in the ID overload, no match and a logged exception both return a blank record
            // with ID Guid.Empty, not null.
            if(obj == null)
            {
                obj = new SnapPlus.DejaDAL.NutrientSources();
                obj.ID = System.Guid.Empty;
                obj.farmID = farmID;
            }

            return obj;
        }
    }       
}
