/*
 * Provides fertilizer lookups and summaries for GetData, working mostly on the in-memory lists in
 * DataAccess.Data (FertilizerNamesList, FertilizerSourcesList and NutrientDailyLogXrefList).
 * getPMessage builds the advisory text shown for nitrification-inhibitor, slow-release and urea
 * products. getFertilizers turns each fertilizer application into a record with nutrient credits,
 * total P and cost. The remaining methods find names and sources by name, ID, farm or crop year,
 * and most pass farmID through getFarmID first. Many source lookups return a new FertilizerSources
 * whose ID is Guid.Empty instead of null, and several treat a crop year below 1981 as meaning no
 * particular year.
 */
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using static SnapPlus.Utility.Parsers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SnapPlus
{
    public partial class GetData : Abstract.AbstractSnapPlus
    {
        /// <summary>
        /// Used to determine what message,if any, from fertilizerSource
        /// </summary>
        public string getPMessage(FertilizerSources theSource, bool isNitrification, bool isShort)
        {
            string pMessage;
            string pNIMessage;
            // These defaults apply when theSource is null: the solid branch runs with the caller's
            // isNitrification, no urea match, and N is not treated as zero.
            bool ureaCheck = false, noN = false, isSolid = true, noNitrogen = false;
            pNIMessage = "You may indicate that a fertilizer will be applied with a nitrification inhibitor.";
            if (!isNitrification)
                pNIMessage = "You may indicate that a fertilizer is a slow-release nitrogen fertilizer.";
            if (theSource != null)
            {
                isSolid = theSource.IsSolid;
                // noN is true only for a nitrogen-only analysis: N is nonzero while P2O5, K2O and
                // S are all zero.
                noN = !theSource.N.Equals(0) && theSource.P2O5.Equals(0) && theSource.K2O.Equals(0) && theSource.S.Equals(0);
                // The upper-cased name is checked for UREA, UAN or "% U", so the match ignores
                // case.
                ureaCheck = theSource.fertilizerName.ToUpper().Contains("UREA") || theSource.fertilizerName.ToUpper().Contains("UAN") || theSource.fertilizerName.ToUpper().Contains("% U");
                // When a source is given, its own Nitrification flag replaces the isNitrification
                // argument for every later decision.
                isNitrification = theSource.Nitrification;
                noNitrogen = theSource.N <= 0;
                pNIMessage = "You are indicating that this fertilizer will be applied with a nitrification inhibitor.";
                if (!isNitrification)
                    pNIMessage = "You are indicating that this is a slow-release nitrogen fertilizer.";
            }
            pMessage = "Click 'YES' for information on the efficacy of nitrification inhibitors.";
            if (!isNitrification)
                pMessage = "Click 'YES' for information on slow-release nitrogen fertilizers.";
            // A urea advisory needs both the name match and a nitrogen-only analysis. For example,
            // a source named "Urea 46-0-0" with N 46 and the other nutrients 0 passes, but a urea
            // blend with P2O5 above 0 does not.
            ureaCheck = ureaCheck && noN;
            // Liquids only get a message change when the product is a nitrification-inhibitor urea
            // product, and otherwise keep the wording set above.
            if (!isSolid)
            {
                if (isNitrification && ureaCheck)
                {
                    // "\a" is the single BEL control character, which String.IsNullOrWhiteSpace
                    // does not count as whitespace, so the prompt is still appended at the end
                    // unless isShort is set.
                    if (noNitrogen)
                        pNIMessage = "\a";
                    else
                    {
                        pNIMessage = "This product contains ammonium nitrate, and urea forms of nitrogen.\r\n\r\nA urease inhibitor may be appropriate to use with this urea - containing fertilizer if it is surface applied.";
                        pMessage = "Click 'YES' for information on ammonia nitrification inhibitors(p.1) and urease inhibitors(p.6).";
                    }
                }
            }
            else
            {
                if (isNitrification)
                {
                    if (noNitrogen)
                        pNIMessage = "\a";
                    else if (ureaCheck)
                    {
                        // This text is appended to the "You are indicating" or "You may indicate"
                        // sentence chosen earlier, rather than replacing it.
                        pNIMessage += "\r\n\r\nIn addition to a nitrification inhibitor, a urease inhibitor may be appropriate if surface applied.\r\n\r\nA urease inhibitor is not needed if urea is incorporated or if surface applied and get 0.25” of rain with 2 days of application.";
                        pMessage = "Click 'YES' for information on nitrification inhibitors (p.1) and urease inhibitors (p.6).";
                    }
                }
                else
                {
                    // With a null source noNitrogen stays false, so this branch always runs and
                    // uses the generic wording below.
                    if (!noNitrogen)
                    {
                        if (theSource == null)
                            pNIMessage = "When N is greater than 0, fertilizers may be identified as slow-release nitrogen fertilizers.";
                        else
                            pNIMessage = "This product is now identified as a slow-release nitrogen fertilizer.";
                        pMessage = "Click 'YES' for information on slow-release nitrogen fertilizers (p 9).";
                    }
                    else
                        if (noNitrogen)
                        pNIMessage = "\a";
                }
            }
            // isShort drops the 'YES' prompt, and the empty pMessage then fails the check below,
            // so only the advisory text is returned.
            if (isShort)
                pMessage = "";
            // The advisory and the prompt are joined with a blank line between them.
            if (!String.IsNullOrWhiteSpace(pNIMessage) && !String.IsNullOrWhiteSpace(pMessage))
                pNIMessage += "\r\n\r\n" + pMessage;
            return pNIMessage;
        }
        #region Find Methods
        /// <summary>
        /// Returns the index of the first FertilizerNamesList entry whose name equals theName,
        /// ignoring case, or -1 if there is none.
        /// </summary>
        public int IndexOfFertilizerName(string theName)
        {
            int indexOfName = -1;
            // The search runs only when TrimIt returns false, and it uses the value TrimIt leaves
            // in theName.
            if (!Utility.Parsers.Data.TrimIt(ref theName))
            {
                indexOfName = DataAccess.Data.FertilizerNamesList.FindIndex(
                    (FertilizerNames f) => {
                        return f.Name.Equals(theName, StringComparison.OrdinalIgnoreCase);
                    });
            }
            return indexOfName;
        }
        public string getFormulation(FertilizerSources fert,
           bool prefix = false, int decimals = 0)
        {
            // Passes the name and the N, P2O5, K2O, S, Mg and Ca values of the source, together
            // with the formatting options, to the shared formatter.
            return Utility.Parsers.Data.getFormulation(fert.fertilizerName, fert.N, fert.P2O5, fert.K2O, fert.S, fert.Mg, fert.Ca, prefix, decimals);
        }
        #region Fertilizer Apps
        /// <summary>
        /// Loads the field, the farm's sources for the crop year and the field's applications, then
        /// hands them to the overload below.
        /// </summary>
        public List<FertAppParamsRec> getFertilizers(Guid farmID, Guid fieldID, int cropYear)
        {
            farmID = getFarmID(farmID);
            Fields field = Data.getFieldByID(farmID, fieldID);

            List<FertilizerSources> fertSources = Data.getFertilizerSources(farmID, cropYear);
            List<FertilizerApps> fertApps = getFertilizerApps(farmID, fieldID, cropYear).ToList();
            return getFertilizers(field, fertSources, fertApps);
        }
        /// <summary>
        /// Builds one record for each application whose source is in fertSources. field must not be
        /// null if any application matches, because Acres is read for the cost.
        /// </summary>
        public List<FertAppParamsRec> getFertilizers(Fields field, List<FertilizerSources> fertSources, List<FertilizerApps> fertApps)
        {
            List<FertAppParamsRec> fertParamList = new List<FertAppParamsRec>();
            foreach (var fertApp in fertApps)
            {
                FertilizerSources fertSrc = fertSources.Find(f => f.ID.Equals(fertApp.sourceID));
                // A missing source is logged and skipped. A found source whose ID is Guid.Empty is
                // logged but still produces a record.
                if (fertSrc == null || fertSrc.ID.Equals(Guid.Empty))
                {
                    Log.WriteEntry("No fertilizer source for fertilizer " + fertApp.sourceName + " ID:" + fertApp.sourceID.ToString() + " cropYear " + fertApp.CropYear.ToString(), Log.Warning);
                    if (fertSrc == null)
                        continue;
                }
                FertAppParamsRec fertRec = new FertAppParamsRec();
                fertRec.CropYear = fertApp.CropYear;
                fertRec.sourceID = fertApp.sourceID;
                fertRec.sourceName = fertApp.sourceName;
                fertRec.Season = fertApp.Season;
                fertRec.SeasonCode = fertApp.SeasonCode;
                fertRec.Incorp = fertApp.Incorp;
                fertRec.isSolid = fertSrc.IsSolid;
                fertRec.Rate = fertApp.Rate;
                fertRec.RateUnits = fertApp.RateUnits;
                // Density times rate scales the P2O5 percentage into an amount of P2O5, which is
                // then multiplied by 0.44. For example, rate 100, density 1 and P2O5 18 give 100 ×
                // 1 × 18 / 100 × 0.44 = 7.92.
                fertRec.TotalP = fertApp.Rate * fertSrc.LiquidDensity * fertSrc.P2O5 / 100.00 * 0.44;
                // Cost covers the whole field. For example, rate 100, 40 acres, density 1 and unit
                // cost 0.5 give 2000.
                fertRec.Cost = fertApp.Rate * field.Acres * fertSrc.LiquidDensity * fertSrc.Cost;
                // Each credit is the nutrient percentage times density times rate. For example, N
                // 46, density 1 and rate 100 give 46.
                fertRec.Ncredits = (fertSrc.N / 100.0) * fertSrc.LiquidDensity * fertApp.Rate;
                fertRec.P2O5credits = (fertSrc.P2O5 / 100.0) * fertSrc.LiquidDensity * fertApp.Rate;
                fertRec.K2Ocredits = (fertSrc.K2O / 100.0) * fertSrc.LiquidDensity * fertApp.Rate;
                fertRec.NitrificationInhibitor = fertSrc.Nitrification;
                fertRec.SlowRelease = fertSrc.SlowRelease;
                fertParamList.Add(fertRec);
            }
            return fertParamList;
        }

        /// <summary>
        /// Returns the index of the daily-log cross-reference whose nutrientAppID equals the
        /// application's ID. It returns -1 when none exists and -9 when the search throws, for
        /// example on a null app.
        /// </summary>
        public int getFertilizerDailyLogXRef(FertilizerApps app)
        {
            string procedure = "getFertilizerApps(farmID, CropYear)";
            int theIndex = -1;
            try
            {
                theIndex = DataAccess.Data.NutrientDailyLogXrefList.FindIndex(Item => Item.nutrientAppID.Equals(app.ID));
            }
            catch (Exception e)
            {
                string errMsg = e.Message;
                Log.WriteEntry(errMsg, className + procedure, Log.Error);
                theIndex = -9;
            }

            return theIndex;
        }
        #endregion
        #region SourceName Methods
        /// <summary>
        /// Collects distinct names from the whole FertilizerNamesList, keeping the first spelling
        /// of each name when case is ignored, and then orders them with SortNumericList.
        /// </summary>
        public List<string> fillFertilizerNamesList(Guid farmID)
        {
            string procedure = "fillFertilizerNamesList";
            List<string> listSource = new List<string>();
            farmID = getFarmID(farmID);
            try
            {
                // If an exception occurs, it is logged and the names gathered so far are returned
                // unsorted.
                foreach (FertilizerNames dbObj in DataAccess.Data.FertilizerNamesList)
                {
                    if (listSource.FindIndex(f => f.Equals(dbObj.Name, StringComparison.OrdinalIgnoreCase)) < 0)
                        listSource.Add(dbObj.Name);
                }
                listSource = Utility.Parsers.Data.SortNumericList(listSource);
            }
            catch (Exception e)
            {
                string errMsg = e.Message;
                Log.WriteEntry(errMsg, className + procedure, Log.Error);
            }
            return listSource;
        }
        public List<string> fillFertilizerNamesList(Guid farmID, int cropYear)
        {
            // Crop years before 1981 fall back to the overload above that takes no year.
            if (cropYear < 1981)
                return fillFertilizerNamesList(farmID);
            string procedure = "fillFertilizerNamesList";
            List<string> listSource = new List<string>();
            farmID = getFarmID(farmID);
            try
            {
                // Only the farm's sources for exactly this crop year are used, with names
                // deduplicated case-insensitively.
                List<FertilizerSources> fertSources = DataAccess.Data.FertilizerSourcesList.FindAll(Item =>
                    Item.farmID.Equals(farmID) && Item.CropYear.Equals(cropYear));
                foreach (FertilizerSources dbObj in fertSources)
                {
                    if (listSource.FindIndex(f => f.Equals(dbObj.fertilizerName, StringComparison.OrdinalIgnoreCase)) < 0)
                        listSource.Add(dbObj.fertilizerName);
                }
                listSource = Utility.Parsers.Data.SortNumericList(listSource);
            }
            catch (Exception e)
            {
                string errMsg = e.Message;
                Log.WriteEntry(errMsg, className + procedure, Log.Error);
            }
            return listSource;
        }
        /// <summary>
        /// Works like the year overload above but without the pre-1981 fallback or the try block,
        /// so exceptions reach the caller.
        /// </summary>
        public List<string> fillFertilizerSourceNamesList(Guid farmID, int cropYear)
        {
            List<string> listSource = new List<string>();
            farmID = getFarmID(farmID);
            List<FertilizerSources> fertSources = DataAccess.Data.FertilizerSourcesList.FindAll(f =>
                f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear));
            foreach (FertilizerSources dbObj in fertSources)
            {
                if (listSource.FindIndex(f => f.Equals(dbObj.fertilizerName, StringComparison.OrdinalIgnoreCase)) < 0)
                    listSource.Add(dbObj.fertilizerName);
            }
            listSource = Utility.Parsers.Data.SortNumericList(listSource);
            return listSource;
        }
        public List<string> fillFertilizerSourceNamesList(Guid farmID, int startYear, int endYear)
        {
            List<string> listSource = new List<string>();
            // getMinMax may change both years through ref before they are used as the inclusive
            // range.
            SnapMath.getMinMax(ref startYear, ref endYear);
            farmID = getFarmID(farmID);
            // The filter uses only the crop-year range.
            List<FertilizerSources> fertSources = DataAccess.Data.FertilizerSourcesList.FindAll(f => f.CropYear >= startYear && f.CropYear <= endYear);
            foreach (FertilizerSources dbObj in fertSources)
            {
                if (listSource.FindIndex(f => f.Equals(dbObj.fertilizerName, StringComparison.OrdinalIgnoreCase)) < 0)
                    listSource.Add(dbObj.fertilizerName);
            }
            listSource = Utility.Parsers.Data.SortNumericList(listSource);
            return listSource;
        }
        #endregion
        #region Fertilizer Names 
        /// <summary>
        /// Returns the names that are not blank, ordered by Name. On failure it logs the error and
        /// returns an empty list.
        /// </summary>
        public List<FertilizerNames> getFertilizerNames(Guid farmID)
        {
            string procedure = "getFertilizerNames";
            List<FertilizerNames> fertNamesList = new List<FertilizerNames>();
            try
            {
                farmID = getFarmID(farmID);
                fertNamesList = DataAccess.Data.FertilizerNamesList.FindAll(f => !String.IsNullOrWhiteSpace(f.Name)).OrderBy(o => o.Name).ToList();
            }
            catch (Exception e)
            {
                string errMsg = e.Message;
                Log.WriteEntry(errMsg, className + procedure, Log.Error);
            }
            return fertNamesList;
        }

        /// <summary>
        /// Matches on name alone, ignoring case, across the whole list, and returns null when
        /// nothing matches.
        /// </summary>
        public FertilizerNames getFertilizerName(Guid farmID, string theName)
        {
            FertilizerNames nameObj = null;
            farmID = getFarmID(farmID);
            nameObj = DataAccess.Data.FertilizerNamesList.Find(f => f.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));
            return nameObj;
        }
        /// <summary>
        /// Needs both the farm and the ID to match, and returns null when nothing matches.
        /// </summary>
        public FertilizerNames getFertilizerName(Guid farmID, Guid nameID)
        {
            FertilizerNames nameObj = null;
            farmID = getFarmID(farmID);
            nameObj = DataAccess.Data.FertilizerNamesList.Find(f => f.farmID.Equals(farmID) && f.ID.Equals(nameID));
            return nameObj;
        }
        #endregion
        #region Fertilizer Sources
        /// <summary>
        /// Matches on source ID alone. If there is no match, it returns a new object with ID
        /// Guid.Empty.
        /// </summary>
        public FertilizerSources getFertilizerSource(Guid farmID, Guid sourceID)
        {
            FertilizerSources source = new FertilizerSources();
            source.ID = Guid.Empty;
            farmID = getFarmID(farmID);
            FertilizerSources dbObj = DataAccess.Data.FertilizerSourcesList.Find(Item => Item.ID.Equals(sourceID));
            if (dbObj != null)
                source = dbObj;
            return source;
        }
        public FertilizerSources getFertilizerSource(Guid farmID, string fertilizerName, int cropYear)
        {
            FertilizerSources source = null;
            try
            {
                farmID = getFarmID(farmID);
                // Years after 1980 need an exact crop-year match. Other years take the first
                // source with this name in list order, whatever its year.
                if (cropYear > 1980)
                    source = DataAccess.Data.FertilizerSourcesList.Find(item => item.farmID == farmID &&
                            item.fertilizerName.Equals(fertilizerName, StringComparison.OrdinalIgnoreCase) && item.CropYear == cropYear);
                else
                    source = DataAccess.Data.FertilizerSourcesList.Find(item => item.farmID == farmID &&
                            item.fertilizerName.Equals(fertilizerName, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception e)
            {
                source = null;
                String errMsg = "Failure: " + e.Message;
                Log.WriteEntry(errMsg, "GetData:getFertilizerSource()", Log.Error);
            }
            // Both a failed search and an exception give a placeholder that has ID Guid.Empty and
            // the normalized farmID.
            if (source == null)
            {
                source = new FertilizerSources();
                source.ID = Guid.Empty;
                source.farmID = farmID;
            }
            return source;
        }
        /// <summary>
        /// Returns every source for this farm and crop year, which may be an empty list.
        /// </summary>
        public List<FertilizerSources> getFertilizerSourceList(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.FertilizerSourcesList.FindAll(f => f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear));
        }
        public List<FertilizerSources> getDistinctFertilizerSourceList(int cropYear)
       {
            // A year outside 1981–2099 is replaced with CurrentCropYear.
            if (cropYear < 1981 || cropYear > 2099)
                cropYear = CurrentCropYear;
            // GroupBy keeps the first source in list order for each exact, case-sensitive name.
            // Ordering by IsSolid puts liquids (false) before solids, and each group is then
            // ordered by name.
            return DataAccess.Data.FertilizerSourcesList.FindAll(f => f.CropYear.Equals(cropYear)).GroupBy(x => x.fertilizerName).Select(g => g.First()).ToList().OrderBy(o => o.IsSolid).ThenBy(o => o.fertilizerName).ToList();
        }
        public List<FertilizerSources> getDistinctRecentFertilizerSourceList(int minYear, int maxYear)
        {
            // Works like the method above over an inclusive year range, without any year
            // correction, so minYear greater than maxYear gives an empty list.
            return DataAccess.Data.FertilizerSourcesList.FindAll(f => f.CropYear >= minYear && f.CropYear <= maxYear).GroupBy(x => x.fertilizerName).Select(g => g.First()).ToList().OrderBy(o => o.IsSolid).ThenBy(o => o.fertilizerName).ToList();
        }
        public FertilizerSources getFertilizerSource(Guid farmID, int cropYear, string name)
        {
            farmID = getFarmID(farmID);
            FertilizerSources fertSource = new FertilizerSources();
            fertSource.ID = Guid.Empty;
            fertSource.farmID = farmID;
            // Unlike the other name lookups, this comparison is case-sensitive. The source is then
            // found by crop year and the name's ID, without a farm check.
            FertilizerNames nutName = DataAccess.Data.FertilizerNamesList.Find(Item => Item.Name.Equals(name));
            if (nutName != null)
            {
                FertilizerSources dbObj = DataAccess.Data.FertilizerSourcesList.Find(Item =>
                    Item.CropYear.Equals(cropYear) && Item.fertilizerID.Equals(nutName.ID));
                if (dbObj != null)
                    fertSource = dbObj;
            }
            return fertSource;
        }
        public FertilizerSources getFertilizerSourceByID(Guid farmID, Guid sourceID, Guid fertilizerID, int cropYear)
        {
            FertilizerSources fertSource = new FertilizerSources();
            fertSource.ID = Guid.Empty;
            farmID = getFarmID(farmID);
            // The first pass matches farm, source ID and crop year.
            FertilizerSources dbObj = DataAccess.Data.FertilizerSourcesList.Find(f =>
            {
                if (f.farmID.Equals(farmID))
                    if (f.ID.Equals(sourceID))
                        return f.CropYear.Equals(cropYear);
                return false;
            });
            // If that fails, the second pass matches farm, fertilizerID and crop year. If both
            // fail, the Guid.Empty placeholder is returned.
            if (dbObj == null)
                dbObj = DataAccess.Data.FertilizerSourcesList.Find(f =>
                {
                    if (f.farmID.Equals(farmID))
                        if (f.fertilizerID.Equals(fertilizerID))
                            return f.CropYear.Equals(cropYear);
                    return false;
                });
            if (dbObj != null)
                fertSource = dbObj;
            return fertSource;
        }

        /// <summary>
        /// Matches the name, ignoring case, and the exact crop year across all farms, after the
        /// TrimIt check. If nothing matches, it returns the Guid.Empty placeholder.
        /// </summary>
        public FertilizerSources getFertilizerSourceByName(string theName, int cropYear)
        {
            FertilizerSources fertSource = new FertilizerSources();
            fertSource.ID = Guid.Empty;
            if (!Utility.Parsers.Data.TrimIt(ref theName))
            {
                FertilizerSources dbObj = DataAccess.Data.FertilizerSourcesList.Find(Item => Item.fertilizerName.Equals(theName, StringComparison.OrdinalIgnoreCase) && Item.CropYear.Equals(cropYear));
                if (dbObj != null)
                    fertSource = dbObj;
            }
            return fertSource;
        }
        /// <summary>
        /// Same as the overload above but with no crop-year filter, so it returns the first match
        /// in list order.
        /// </summary>
        public FertilizerSources getFertilizerSourceByName(string theName)
        {
            FertilizerSources fertSource = new FertilizerSources();
            fertSource.ID = Guid.Empty;
            if (!Utility.Parsers.Data.TrimIt(ref theName))
            {
                FertilizerSources dbObj = DataAccess.Data.FertilizerSourcesList.Find(Item => Item.fertilizerName.Equals(theName, StringComparison.OrdinalIgnoreCase));
                if (dbObj != null)
                    fertSource = dbObj;
            }
            return fertSource;
        }
        public FertilizerSources getLastFertilizerSource(Guid sourceNameID, int cropYear)
        {
            // A year before 1981 becomes Int32.MaxValue, so every year is considered.
            if (cropYear < 1981)
                cropYear = Int32.MaxValue;
            FertilizerSources fertSource = new FertilizerSources();
            fertSource.ID = Guid.Empty;
            fertSource.CropYear = 0;
            // Takes the latest source year that is not after cropYear. For example, with sources
            // for 2019, 2021 and 2023 and a cropYear of 2022, the 2021 source is returned. The
            // placeholder has CropYear 0.
            List <FertilizerSources> nSources = DataAccess.Data.FertilizerSourcesList.FindAll(Item => Item.fertilizerID.Equals(sourceNameID) && Item.CropYear <= cropYear).OrderByDescending(Item => Item.CropYear).ToList();
            if (nSources.Count > 0)
                fertSource = nSources[0];
            return fertSource;
        }
        public FertilizerSources getLastFertilizerSource(Guid farmID, String name)
        {
            farmID = getFarmID(farmID);
            // Sorting the whole list by year and then using FindLast returns the latest-year
            // match, or the later one in list order when years tie. Unlike its overloads, this
            // returns null when nothing matches.
            return DataAccess.Data.FertilizerSourcesList.OrderBy(o => o.CropYear).ToList().FindLast(f => f.farmID.Equals(farmID) && f.fertilizerName.Equals(name, StringComparison.OrdinalIgnoreCase));
        }
        public FertilizerSources getLastFertilizerSource(Guid farmID, String name, int cropYear)
        {
            if (cropYear < 1981)
                cropYear = Int32.MaxValue;
            farmID = getFarmID(farmID);
            FertilizerSources fertSource = new FertilizerSources();
            fertSource.ID = Guid.Empty;
            fertSource.CropYear = 0;
            // Works like the ID-based overload, but matches the farm and the name, ignoring case,
            // and keeps the same placeholder with CropYear 0.
            List <FertilizerSources> nSources = DataAccess.Data.FertilizerSourcesList.FindAll(Item => Item.farmID.Equals(farmID) && Item.fertilizerName.Equals(name, StringComparison.OrdinalIgnoreCase) && Item.CropYear <= cropYear).OrderByDescending(Item => Item.CropYear).ToList();
            if (nSources.Count > 0)
                fertSource = nSources[0];
            return fertSource;
        }
        #endregion
        #endregion
    }
}
