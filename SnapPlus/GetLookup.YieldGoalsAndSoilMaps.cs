/*
 * Answers crop yield-goal and soil lookup queries by filtering the in-memory tables held in
 * LookupDataAccess.Data, sorting the matches and returning either the rows or their display
 * strings. The yield-goal methods first turn the caller's crop name into a first and second crop
 * name through getA2809Crops, then pick the 2013 table or the older table using
 * isA2809_2013(cropYear). The soil methods trim their inputs, default a blank state to "WI", and
 * fall back from an exact name match to a variant-toggled name and then to the first candidate.
 * Many of them log to Syslog when a lookup with non-blank keys finds nothing.
 * getSoilYieldPotential ties the two halves together by choosing the map-unit table or the
 * soil-name table by crop year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.LookupDAL;
using SnapPlus.Abstract;
using SnapPlus.Utility;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlus
{
    public partial class GetLookup : AbstractSnapPlus
    {
        /// <summary>
        /// Fill list for yield goals
        /// </summary>
        /// <param name="cropName">Name of Crop</param>
        /// <param name="crop2Yields">Second list of string for 2nd Crops</param>
        /// <returns>List of crops for yield goal</returns>
        public List<string> fillYieldGoalList(string cropName, out List<string> crop2Yields)
        {
            // Both lists are created before any lookup, so callers always get non-null lists, even
            // when nothing matches.
            List<string> YieldGoals = new List<string>();
            crop2Yields = new List<string>();
            // The zone is fixed at 4 here; use the overload that takes theZone to pass a different
            // zone.
            int theZone = 4;

            string crop1 = "";
            string crop2 = "";
            // getA2809Crops fills crop1 for the main list and crop2 for the second-crop list; both
            // start as "" so they hold a value if it does not set them.
            getA2809Crops(cropName, theZone, out crop1, out crop2);

            // Only older-table rows for crop1 with PlantType 0 are used, listed by ascending Low,
            // so goals appear from lowest to highest range.
            foreach (CropData_YieldGoals cropData_YieldGoals in LookupDataAccess.Data.CropData_YieldGoalsList.FindAll(delegate(CropData_YieldGoals c) { return (c.cropName.Equals(crop1) && c.PlantType == 0); }).OrderBy(d => d.Low).OrderBy(d => d.Low).ToList())
            {
                YieldGoals.Add(cropData_YieldGoals.YieldGoal);
            }

            // Second-crop goals are gathered only when IsSecondCropSeeding is false for the
            // original crop name; otherwise crop2Yields stays empty.
            if (!IsSecondCropSeeding(cropName))
            {
                List<CropData_YieldGoals> YieldGoals_2ndCrop = LookupDataAccess.Data.CropData_YieldGoalsList.FindAll(delegate(CropData_YieldGoals c) { return (c.cropName.Equals(crop2)); }).OrderBy(d => d.Low).ToList();
                int count = 0;
                foreach (CropData_YieldGoals cropData_YieldGoals in YieldGoals_2ndCrop)
                {
                    crop2Yields.Add(cropData_YieldGoals.YieldGoal);
                    count++;
                }
            }

            return YieldGoals;
        }

        /// <summary>
        /// Same flow as the zone-4 overload above, but it trims cropName first and picks the table
        /// by crop year.
        /// </summary>
        public List<string> fillYieldGoalList(int cropYear, string cropName, out List<string> crop2Yields)
        {
            List<string> YieldGoals = new List<string>();
            TrimIt(ref cropName);
            crop2Yields = new List<string>();
            int theZone = 4;

            string crop1 = "";
            string crop2 = "";
            getA2809Crops(cropName, theZone, out crop1, out crop2);

            // isA2809_2013 decides which yield-goal table applies to the year; the two branches
            // filter on different columns.
            if (isA2809_2013(cropYear))
            {
                // Rows with High of 9000 or more are left out of the main list; the rest are
                // sorted by Low.
                foreach (CropData_YieldGoals2013 cropData_YieldGoals in LookupDataAccess.Data.CropData_YieldGoals2013List.FindAll(d => (d.cropName.Equals(crop1) && d.High < 9000)).OrderBy(d => d.Low).ToList())
                {
                    YieldGoals.Add(cropData_YieldGoals.YieldGoal);
                }

                if (!IsSecondCropSeeding(cropName))
                {
                    // In the 2013 table a second-crop row is kept only when its YieldGoal text
                    // contains "-f" after the first character; a match at index 0 is excluded
                    // because IndexOf must be greater than zero.
                    List<CropData_YieldGoals2013> YieldGoals_2ndCrop = LookupDataAccess.Data.CropData_YieldGoals2013List.FindAll(d => (d.cropName.Equals(crop2) && d.YieldGoal.IndexOf("-f") > 0)).OrderBy(d => d.Low).ToList();
                    int count = 0;
                    foreach (CropData_YieldGoals2013 cropData_YieldGoals in YieldGoals_2ndCrop)
                    {
                        crop2Yields.Add(cropData_YieldGoals.YieldGoal);
                        count++;
                    }
                }
            }
            else
            {
                // Older-table branch: main goals come from rows with PlantType 0, as in the first
                // overload.
                foreach (CropData_YieldGoals cropData_YieldGoals in LookupDataAccess.Data.CropData_YieldGoalsList.FindAll(delegate(CropData_YieldGoals c) { return (c.cropName.Equals(crop1) && c.PlantType == 0); }).OrderBy(d => d.Low).ToList())
                {
                    YieldGoals.Add(cropData_YieldGoals.YieldGoal);
                }

                if (!IsSecondCropSeeding(cropName))
                {
                    // In the older table, second-crop rows need Low greater than 0, so any row
                    // starting at zero is dropped.
                    List<CropData_YieldGoals> YieldGoals_2ndCrop = LookupDataAccess.Data.CropData_YieldGoalsList.FindAll(d => (d.cropName.Equals(crop2) && d.Low > 0)).OrderBy(d => d.Low).ToList();
                    int count = 0;
                    foreach (CropData_YieldGoals cropData_YieldGoals in YieldGoals_2ndCrop)
                    {
                        crop2Yields.Add(cropData_YieldGoals.YieldGoal);
                        count++;
                    }
                }
            }

            return YieldGoals;
        }

        /// <summary>
        /// Same logic as the two-argument-plus-year overload, except the zone comes from the caller
        /// instead of being fixed at 4.
        /// </summary>
        public List<string> fillYieldGoalList(int cropYear, string cropName, int theZone, out List<string> crop2Yields)
        {
            List<string> YieldGoals = new List<string>();
            TrimIt(ref cropName);
            crop2Yields = new List<string>();

            string crop1 = "";
            string crop2 = "";
            getA2809Crops(cropName, theZone, out crop1, out crop2);

            if (isA2809_2013(cropYear))
            {
                foreach (CropData_YieldGoals2013 cropData_YieldGoals in LookupDataAccess.Data.CropData_YieldGoals2013List.FindAll(d => (d.cropName.Equals(crop1) && d.High < 9000)).OrderBy(d => d.Low).ToList())
                {
                    YieldGoals.Add(cropData_YieldGoals.YieldGoal);
                }

                if (!IsSecondCropSeeding(cropName))
                {
                    List<CropData_YieldGoals2013> YieldGoals_2ndCrop = LookupDataAccess.Data.CropData_YieldGoals2013List.FindAll(d => (d.cropName.Equals(crop2) && d.YieldGoal.IndexOf("-f") > 0)).OrderBy(d => d.Low).ToList();
                    int count = 0;
                    foreach (CropData_YieldGoals2013 cropData_YieldGoals in YieldGoals_2ndCrop)
                    {
                        crop2Yields.Add(cropData_YieldGoals.YieldGoal);
                        count++;
                    }
                }
            }
            else
            {
                foreach (CropData_YieldGoals cropData_YieldGoals in LookupDataAccess.Data.CropData_YieldGoalsList.FindAll(delegate(CropData_YieldGoals c) { return (c.cropName.Equals(crop1) && c.PlantType == 0); }).OrderBy(d => d.Low).ToList())
                {
                    YieldGoals.Add(cropData_YieldGoals.YieldGoal);
                }

                if (!IsSecondCropSeeding(cropName))
                {
                    List<CropData_YieldGoals> YieldGoals_2ndCrop = LookupDataAccess.Data.CropData_YieldGoalsList.FindAll(d => (d.cropName.Equals(crop2) && d.Low > 0)).OrderBy(d => d.Low).ToList();
                    int count = 0;
                    foreach (CropData_YieldGoals cropData_YieldGoals in YieldGoals_2ndCrop)
                    {
                        crop2Yields.Add(cropData_YieldGoals.YieldGoal);
                        count++;
                    }
                }
            }

            return YieldGoals;
        }

        #region  CropData_YieldRange_2013 functions

        /// <summary>
        /// Returns the first 2013 row for the crop whose YieldGoal text begins with yieldRange, or
        /// null when none does; the match is case-sensitive, and the first match in list order
        /// wins, since the list is not sorted here.
        /// </summary>
        public CropData_YieldGoals2013 getCropData_YieldRange2013(string theCrop, string yieldRange)
        {
            return LookupDataAccess.Data.CropData_YieldGoals2013List.Find(Item => Item.cropName.Equals(theCrop) && Item.YieldGoal.StartsWith(yieldRange));
        }

        /// <summary>
        /// Returns every 2013 row for the crop, sorted by ascending Low; the list is empty, not
        /// null, for an unknown crop.
        /// </summary>
        public List<CropData_YieldGoals2013> getCropData_YieldGoals2013(string A2809Crop)
        {
            return LookupDataAccess.Data.CropData_YieldGoals2013List.FindAll(f => f.cropName.Equals(A2809Crop)).OrderBy(o => o.Low).ToList();
        }

        public List<CropData_YieldGoals2013> getCropData_YieldGoals2013(string A2809Crop, string yieldGoal)
        {
            // Needs an exact, case-sensitive match on both crop and YieldGoal text, so a partial
            // range string returns an empty list.
            return LookupDataAccess.Data.CropData_YieldGoals2013List.FindAll(f => f.cropName.Equals(A2809Crop) && f.YieldGoal.Equals(yieldGoal)).OrderBy(o => o.Low).ToList();
        }

        public string getCropData_YieldGoalUnits2013(string A2809Crop)
        {
            // Units are read from the first row found for the crop, which means every row of a
            // crop is expected to share the same units.
            CropData_YieldGoals2013 CropData_YieldRange2013 = LookupDataAccess.Data.CropData_YieldGoals2013List.Find(f => f.cropName.Equals(A2809Crop));

            if (CropData_YieldRange2013 != null)
            {
                return CropData_YieldRange2013.Units;
            }

            // An unknown crop gives an empty string, not null.
            return "";
        }

        public CropData_YieldGoals2013 getCropData_YieldGoals2013(string A2809Crop, double yield)
        {
            // Both range ends are inclusive, so if two rows share a boundary value the one earlier
            // in the table is returned; a yield outside every range gives null.
            return LookupDataAccess.Data.CropData_YieldGoals2013List.Find(f => f.cropName.Equals(A2809Crop) && f.Low <= yield && yield <= f.High);
        }

        /// <summary>
        /// Picks the row that best fits a yield even when no range contains it, unlike the
        /// exact-range overload above.
        /// </summary>
        public CropData_YieldGoals2013 getCropData_YieldGoalsBestFit(string A2809Crop, double theYield)
        {
            CropData_YieldGoals2013 lastOne = null;
            List<CropData_YieldGoals2013> YieldGoals2013 = LookupDataAccess.Data.CropData_YieldGoals2013List.FindAll(c => c.cropName.Equals(A2809Crop)).OrderBy(x => x.Low).ToList();
            int count = YieldGoals2013.Count;

            // No rows for the crop: the method returns null.
            if (count.Equals(0))
            {
                return lastOne;
            }

            // A single row is returned whatever the yield is.
            if (count.Equals(1))
            {
                return YieldGoals2013[0];
            }

            // The rows are sorted by Low, so the first row whose High is at or above the yield
            // wins; with ranges 0–100, 101–150 and 151–200, a yield of 120 picks 101–150 and a
            // yield of 50 picks 0–100.
            foreach (CropData_YieldGoals2013 cropData_YieldGoals2013 in YieldGoals2013)
            {
                if (theYield <= cropData_YieldGoals2013.High)
                {
                    lastOne = cropData_YieldGoals2013;
                    break;
                }
            }

            // A yield above every High, such as 250 in the example above, falls through to the
            // last row, the one with the highest Low.
            if (lastOne == null)
            {
                lastOne = YieldGoals2013[count - 1];
            }

            return lastOne;
        }

        #endregion
        
        #region Soil variant functions

        /// <summary>
        /// Toggles a trailing variant marker: a name without "VARIANT" (any case) gets " VARIANT"
        /// appended, and a name containing it has everything from the first occurrence onward cut
        /// off and is trimmed.
        /// </summary>
        public string AddRemoveVariantFromSoilName(string theSoil)
        {
            TrimIt(ref theSoil);

            string variant = "VARIANT";
            int hasVariant = theSoil.IndexOf(variant, StringComparison.OrdinalIgnoreCase);
            // Example: "Plano" becomes "Plano VARIANT", and "Plano Variant" becomes "Plano".
            if (hasVariant < 0)
            {
                theSoil += " " + variant;
            }
            else if (hasVariant > 0)
            {
                // When the name begins with the marker (index 0), neither branch runs and the name
                // is returned unchanged apart from the initial trim.
                theSoil = theSoil.Substring(0, hasVariant).Trim();
            }

            return theSoil;
        }

        #endregion

        #region SoilMaps functions

        /// <summary>
        /// Get A2809 SoilMap Units
        /// </summary>
        public List<SoilsData_A2809MapUnits> getSoilA28O9MapUnits(string theState, string theCounty, string SoilMU)
        {
            // Keys are trimmed before matching so that stray spaces don't make otherwise equal
            // keys fail.
            TrimIt(ref theState);
            TrimIt(ref theCounty);
            TrimIt(ref SoilMU);
            if (string.IsNullOrWhiteSpace(theState)) theState = "WI";
            // Matching uses only county and map-unit symbol, ignoring case; the state appears only
            // in the log text.
            List<SoilsData_A2809MapUnits> _mapUnits = LookupDataAccess.Data.SoilsData_A2809MapUnitsList.FindAll(item => item.County.Equals(theCounty, StringComparison.OrdinalIgnoreCase) && item.SoilMU.Equals(SoilMU, StringComparison.OrdinalIgnoreCase));
            
            // An empty result is logged at Info level only when both county and symbol were given,
            // so blank queries stay silent; the returned list is never null.
            if ((_mapUnits.Count.Equals(0)) && (!string.IsNullOrWhiteSpace(theCounty) && !string.IsNullOrWhiteSpace(SoilMU)))
            {
                string msg = "Failed find A28O9 map units for '" + SoilMU + "'.";
                Syslog.Log.WriteEntry(msg, "GetLookup: getSoilA28O9MapUnits(" + theState + ", " + theCounty + ", " + SoilMU + ")", 2, Syslog.Log.Info);
            }

            return _mapUnits;
        }

        /// <summary>
        /// Get A2809 SoilMap Unit
        /// </summary>
        public SoilsData_A2809MapUnits getSoilA28O9MapUnit(string theState, string theCounty, string SoilMU, string SoilName)
        {

            // The log label is built from the untrimmed arguments before any trimming.
            string method = "GetLookup: getSoilA28O9MapUnit(" + theState + ", " + theCounty + ", " + SoilMU + ", " + SoilName + ")";
            SoilsData_A2809MapUnits _mapUnit = null;
            TrimIt(ref SoilName);

            // Get list of mapsymbol records
            List<SoilsData_A2809MapUnits> _mapUnits = getSoilA28O9MapUnits(theState, theCounty, SoilMU);

            // A soil name equal to the rotation string skips all name matching: the first map unit
            // is used, or null if there is none.
            if (SoilName.Equals(AbstractUtility.SnapCropRotationString))
            {
                // This is a generated rotation
                method = method.Replace(SoilName, "<na>");

                if (_mapUnits.Count > 0)
                {
                    _mapUnit = _mapUnits[0];
                }
                else if (!string.IsNullOrWhiteSpace(theCounty) && !string.IsNullOrWhiteSpace(SoilMU))
                {
                    string warning = "Couldn't find A2809 map unit for SnapMaps soil : " + SoilMU;
                    Syslog.Log.WriteEntry(warning, method, 2, Syslog.Log.Info);
                }

                return _mapUnit;
            }

            string theWarning;
            string warningHeader = "Couldn't find R2 soil string ";
            // The warning text is prepared up front and added to as fallbacks are used.
            theWarning = warningHeader + "'" + SoilMU + "' using SeriesName: " + SoilName;

            // With a blank symbol or soil name the prepared text is cleared, so the final Warning
            // log is skipped unless a fallback rebuilds it.
            if (string.IsNullOrEmpty(SoilMU) || string.IsNullOrEmpty(SoilName))
            {
                theWarning = "";
            }

            // Step one of three: an exact, case-insensitive soil-name match among this county and
            // symbol's map units.
            _mapUnit = _mapUnits.Find(m => m.SoilName.Equals(SoilName, StringComparison.OrdinalIgnoreCase));
            if ((_mapUnit == null) && ( ! string.IsNullOrEmpty(SoilName)))
            {
                // Step two: retry with the variant marker toggled, so "Plano" can match "Plano
                // VARIANT" and the reverse; a hit is logged at Info level only when the symbol and
                // the matched name are non-blank.
                string seriesName = AddRemoveVariantFromSoilName(SoilName);
                _mapUnit = _mapUnits.Find(m => m.SoilName.Equals(seriesName, StringComparison.OrdinalIgnoreCase));
                if ((_mapUnit != null) && (!string.IsNullOrWhiteSpace(SoilMU) && !string.IsNullOrWhiteSpace(_mapUnit.SoilName)))
                {
                    if (string.IsNullOrEmpty(theWarning))
                    {
                        theWarning = warningHeader + "'" + _mapUnit.SoilMU + "'";
                    }
                    theWarning += " - using: <" + _mapUnit.SoilName + ">";
                    Syslog.Log.WriteEntry(theWarning, method, 2, Syslog.Log.Info);
                }
            }
            // Step three: fall back to the first map unit, with an Info log when a soil name was
            // asked for or the choice among several candidates was arbitrary.
            if ((_mapUnit == null) && (_mapUnits.Count > 0))
            {
                _mapUnit = _mapUnits[0];
                if ((!string.IsNullOrWhiteSpace(SoilName)) || (_mapUnits.Count > 1))
                {
                    if (string.IsNullOrEmpty(theWarning))
                    {
                        theWarning = warningHeader + "'" + _mapUnit.SoilMU + "'";
                    }
                    theWarning += " - using: <" + _mapUnit.SoilName + ">";
                    Syslog.Log.WriteEntry(theWarning, method, 2, Syslog.Log.Info);
                }
            }
            // Only when all three steps fail is the prepared text logged at Warning level; the
            // method then returns null.
            if ((_mapUnit == null) && ( ! string.IsNullOrEmpty(theWarning)))
            {
                Syslog.Log.WriteEntry(theWarning, method, Syslog.Log.Warning);
            }
            return _mapUnit;
        }

        public SoilsData_A2809MapUnits getSoilsMapUnitData(string theCounty, string SoilMU, string SoilName)
        {
            // Shortcut that always uses state "WI".
            return getSoilA28O9MapUnit("WI", theCounty, SoilMU, SoilName);
        }

        public List<SoilsData_A2809SoilName> getSoilA28O9SoilNames(string theState, string SoilName)
        {
            TrimIt(ref theState);
            TrimIt(ref SoilName);
            if (string.IsNullOrWhiteSpace(theState)) theState = "WI";
            // A trailing "VARIANT" (checked in upper case) is removed before the first lookup, so
            // the exact search uses the base name.
            if (SoilName.ToUpper().EndsWith("VARIANT"))
            {
                // lets remove the 'Variant'
                SoilName = AddRemoveVariantFromSoilName(SoilName);
            }

            List<SoilsData_A2809SoilName> _soilName = LookupDataAccess.Data.SoilsData_A2809SoilNameList.FindAll(item => item.SoilName.Equals(SoilName, StringComparison.OrdinalIgnoreCase));
            // If the name finds nothing, it is retried with the marker toggled again: "Plano
            // Variant" is first looked up as "Plano", then as "Plano VARIANT".
            if (_soilName.Count.Equals(0))
            {
                string msg;
                string soilName = AddRemoveVariantFromSoilName(SoilName);
                _soilName = LookupDataAccess.Data.SoilsData_A2809SoilNameList.FindAll(item => item.SoilName.Equals(soilName, StringComparison.OrdinalIgnoreCase));
                // A Warning is logged only if the retry also fails and the name was not blank; the
                // result is an empty list, never null.
                if ((_soilName.Count <= 0) && (!string.IsNullOrWhiteSpace(SoilName)))
                {
                    msg = "Failed find A28O9 map units for '" + SoilName + "'.";
                    Syslog.Log.WriteEntry(msg, "GetLookup: getR2Soil(" + theState + ", " + SoilName + ")", 2, Syslog.Log.Warning);
                }
            }
            return (_soilName);
        }

        public SoilsData_A2809SoilName getSoilA28O9SoilName(string theState, string SoilName)
        {
            SoilsData_A2809SoilName _soilName = null;

            // Get list of mapsymbol records
            List<SoilsData_A2809SoilName> _soilNames = getSoilA28O9SoilNames(theState, SoilName);
            // Returns the first matching record, or null when the list is empty.
            if (_soilNames.Count > 0)
            {
                // Just get one of the records, doesn't matter which since we are just getting limits.
                _soilName = _soilNames[0];
            }

            return _soilName;
        }

        public List<string> fillA2809SoilsList()
        {
            List<string> seriesNames = new List<string>();
            // GroupBy keeps one record per distinct SoilName, with a case-sensitive comparison, so
            // names that differ only in case all stay in.
            List<SoilsData_A2809SoilName> _filteredList = LookupDataAccess.Data.SoilsData_A2809SoilNameList.GroupBy(g => g.SoilName).Select(g => g.First()).ToList();
            foreach (SoilsData_A2809SoilName acd in _filteredList)
            {
                string series = acd.SoilName;
                // Blank names are skipped, and the IndexOf check stops duplicates from being
                // added.
                if (!string.IsNullOrWhiteSpace(series) && (seriesNames.IndexOf(series) < 0))
                {
                    seriesNames.Add(series);
                }
            }
            // Sorted with the default string comparer, so the list comes back in alphabetical
            // order.
            seriesNames.Sort();

            return (seriesNames);
        }

        #endregion

        public string getSoilYieldPotential(string theState, string theCounty, string theSoilSymbol, string SoilName, string theCrop, int cropYear)
        {
            // Stays "" when no record is found or the crop has no matching column.
            string yieldPotential = "";

            TrimIt(ref theState);
            TrimIt(ref theCounty);
            TrimIt(ref theSoilSymbol);
            TrimIt(ref SoilName);
            TrimIt(ref theCrop);
            if (string.IsNullOrWhiteSpace(theState)) theState = "WI";
            // For 2013 crop years the potential is the map unit's YieldPotential text, found
            // through the three-step soil matching in getSoilA28O9MapUnit.
            if (isA2809_2013(cropYear))
            {
                SoilsData_A2809MapUnits _MapUnit = getSoilA28O9MapUnit(theState, theCounty, theSoilSymbol, SoilName);
                if (_MapUnit != null)
                {
                    yieldPotential = _MapUnit.YieldPotential;
                }
            }
            else
            {
                // For other years the record is looked up by soil name only, and the county and
                // symbol are not used.
                SoilsData_A2809SoilName _SoilName = getSoilA28O9SoilName(theState, SoilName);
                if (_SoilName != null)
                {
                    // The crop name is matched by substring, ignoring case, and corn is checked
                    // before alfalfa; any other crop returns "".
                    if (theCrop.ToLower().Contains("corn"))
                    {
                        yieldPotential = _SoilName.Corn.ToString();
                    }
                    else if (theCrop.ToLower().Contains("alfalfa"))
                    {
                        yieldPotential = _SoilName.Alfalfa.ToString();
                    }
                }
            }

            return yieldPotential;
        }

        public List<SoilsData_R2Soils> getR2Soils(string theState, string theCounty, string theMapSymbol)
        {
            // As in getSoilA28O9MapUnit, the log label uses the arguments before trimming.
            string method = "GetLookup: List<SoilsData_R2Soils> getR2Soils(" + theState + ", " + theCounty + ", " + theMapSymbol + ")";
            TrimIt(ref theState);
            TrimIt(ref theCounty);
            TrimIt(ref theMapSymbol);
            if (string.IsNullOrWhiteSpace(theState)) theState = "WI";

            // Matches county and map symbol case-insensitively and sorts by descending
            // ErosionSensitivity, so the most erosion-sensitive record comes first.
            List<SoilsData_R2Soils> _R2Soils = LookupDataAccess.Data.SoilsData_R2SoilsList.FindAll(Item => Item.County.Equals(theCounty, StringComparison.OrdinalIgnoreCase) && Item.MapSymbol.Equals(theMapSymbol, StringComparison.OrdinalIgnoreCase)).OrderByDescending(o => o.ErosionSensitivity).ToList();

            // Logged at Warning level only when both county and symbol are non-empty after
            // trimming; the returned list is never null.
            if ((_R2Soils.Count.Equals(0)) && ( ! string.IsNullOrEmpty(theCounty) && !string.IsNullOrEmpty(theMapSymbol)))
            {
                string msg = "Failed to find R2 soil strings for '" + theMapSymbol + "'";
                Syslog.Log.WriteEntry(msg, method, 2, Syslog.Log.Warning);
            }

            return _R2Soils;
        }

        public SoilsData_R2Soils getR2Soil(string theState, string theCounty, string theMapSymbol)
        {
            string method = "GetLookup: SoilsData_R2Soils getR2Soil(" + theState + ", " + theCounty + ", " + theMapSymbol + ")";
            SoilsData_R2Soils _R2Soil = null;

            // Get list of mapsymbol records
            List<SoilsData_R2Soils> _R2Soils = getR2Soils(theState, theCounty, theMapSymbol);
            // Because of the descending sort in getR2Soils, the record taken has the highest
            // ErosionSensitivity for the symbol.
            if (_R2Soils.Count > 0)
            {
                // Just get one of the records, doesn't matter which since we are just getting limits.
                _R2Soil = _R2Soils[0];
            }
            else if (!string.IsNullOrWhiteSpace(theCounty) && !string.IsNullOrWhiteSpace(theMapSymbol))
            {
                // If nothing is found with both keys given, a second Warning is logged here, in
                // addition to the one from getR2Soils, and null is returned.
                string msg = "Failed to find R2 soil string.";
                Syslog.Log.WriteEntry(msg, method, 2, Syslog.Log.Warning);
            }

            return _R2Soil;
        }
    }
}
