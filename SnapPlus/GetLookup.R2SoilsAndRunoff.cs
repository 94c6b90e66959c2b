/*
 * Answers soil, slope, zone, phosphorus and runoff questions by searching the in-memory lookup
 * lists held on LookupDataAccess.Data, mostly returning the first matching row's field or a fixed
 * fallback value when nothing matches. Most soil queries go through getR2Soils for a state, county
 * and map symbol. getR2Soil then narrows that list to one row, and the single-field getters
 * (string, texture, slope, T, K) call it again for each value they read. The list-building methods
 * group rows, drop blanks and duplicates and sort the result for display. The P and runoff factor
 * methods each filter one factor table by fixed group names and return a sentinel (0, -9 or -9999)
 * when no row is found.
 */
using SnapPlus.Abstract;
using SnapPlus.LookupDAL;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SnapPlus
{
    public partial class GetLookup : AbstractSnapPlus
    {
        /// <summary>
        /// Picks the series whose R2 string carries the highest trailing percentage, falling back
        /// to the first row's series. Rows are compared in list order and only a strictly higher
        /// value replaces the current pick, so on ties the earlier row wins. A null or empty list
        /// gives "", and a single row is returned without parsing its R2 string.
        /// </summary>
        public string getDefaultSoilSeries(List<SoilsData_R2Soils> r2Soils)
        {
            if (r2Soils is null || r2Soils.Count.Equals(0))
            {
                return "";
            }
            // Seeded from the first row so a list where no percentage can be parsed still yields a
            // series; county and symbol are kept only for the error log.
            string defaultSoilSeries = r2Soils[0].SeriesName;
            string theCounty = r2Soils[0].County;
            string theMapSymbol = r2Soils[0].MapSymbol;
            // now loop through them all looking for the series with the highest percentage in the R2 string
            if (r2Soils.Count.Equals(1))
            {
                // only one so leave loop
                return defaultSoilSeries;
            }
            // Starting below zero lets a parsed 0 still beat the seed, while rows that never reach
            // TryParse keep -1 and can never be chosen.
            double highestPercentage = -1.0;
            for (int i = 0; i < r2Soils.Count; i++)
            {
                try
                {
                    SoilsData_R2Soils thisESG = r2Soils[i];
                    double fPercentage = -1.0;
                    // LastIndexOf uses the final '%' in the string, so only the last percentage in
                    // a multi-component R2 string is considered.
                    int indxR2 = thisESG.R2String.LastIndexOf("%");
                    if (indxR2 > 5) // need at least 6 chars
                    {
                        // get 2 chars before %
                        string percStr = thisESG.R2String.Substring(indxR2 - 2).Replace("%", "").Trim();
                        if (!string.IsNullOrWhiteSpace(percStr))
                        {
                            // TryParse sets fPercentage to 0 when the text is not numeric, so an
                            // unparsable slice counts as 0 rather than staying at -1.
                            double.TryParse(percStr, out fPercentage);
                        }
                    }
                    if (fPercentage > highestPercentage)
                    {
                        highestPercentage = fPercentage;
                        defaultSoilSeries = thisESG.SeriesName;
                        // Once one series reaches 50 percent the loop stops, and later rows are
                        // not examined.
                        if (fPercentage >= 50.0)
                        {
                            // more than half, get out of loop
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception in one row, for example a null R2String, is logged and the loop
                    // moves on to the next row instead of aborting the search.
                    string source = "GetLookup: getDefaultSoilSeries(" + theCounty + ", " + theMapSymbol + ")";
                    Logging.Syslog.Log.WriteEntry(e.Message, source, Logging.Syslog.Log.Error);
                }
            }
            return defaultSoilSeries;
        }

        /// <summary>
        /// The state is fixed to "WI". Sorting by ErosionSensitivity descending means the
        /// single-row shortcut and any percentage ties favour the most erosion-sensitive row.
        /// </summary>
        public string getDefaultSoilSeries(string theCounty, string theMapSymbol)
        {
            var r2Soils = (from o in getR2Soils("WI", theCounty, theMapSymbol) orderby o.ErosionSensitivity descending select o).ToList();
            return getDefaultSoilSeries(r2Soils);
        }

        /// <summary>
        /// Resolves one R2 soil row in three steps: an exact series-name match, then a match on the
        /// variant-adjusted name, then the first row for the map symbol. Each step down is logged
        /// at a higher severity. Returns null only when the state, county and symbol give no rows
        /// at all.
        /// </summary>
        public SoilsData_R2Soils getR2Soil(string theState, string theCounty, string theMapSymbol, string seriesName)
        {
            string source = "GetLookup: SoilsData_R2Soils getR2Soil(" + theState + ", " + theCounty + ", " + theMapSymbol + ", " + seriesName + ")";
            if (string.IsNullOrWhiteSpace(seriesName))
            {
                // Marks a blank series name inside the log source so log entries show which
                // lookups were called without one.
                source = source.Replace(")", "<missing>)");
            }
            SoilsData_R2Soils srs = null;

            // trim all at once
            TrimIt(ref theState);
            TrimIt(ref theCounty);
            TrimIt(ref theMapSymbol);
            // A blank state falls back to "WI" before the rows are fetched.
            if (string.IsNullOrWhiteSpace(theState))
            {
                theState = "WI";
            }
            List<SoilsData_R2Soils> r2Soils = getR2Soils(theState, theCounty, theMapSymbol);
            string exceptionMess = "Couldn't find R2 soil string for SeriesName: '" + seriesName + "'";
            if (string.IsNullOrWhiteSpace(seriesName))
            {
                // For a null or empty series name the quoted pair '' is replaced with the missing
                // marker. A name made only of whitespace keeps its quotes.
                exceptionMess = exceptionMess.Replace("''", "<missing>)");
            }
            // the series name parameter is the first check
            if (!string.IsNullOrWhiteSpace(seriesName))
            {
                // Find uses case-sensitive string.Equals, so a series name that differs only in
                // letter case does not match here.
                srs = r2Soils.Find(s => s.SeriesName.Equals(seriesName));
                // if we can't find the exact match, then get the variant-added/removed name and check the list
                // if we find it this time, the message is only logged as info
                if (srs is null)
                {
                    // Retries with AddRemoveVariantFromSoilName applied to the caller's name. A
                    // hit on this retry is only logged at info level, because the row was still
                    // found by name.
                    string storedSeries = AddRemoveVariantFromSoilName(seriesName);
                    srs = r2Soils.Find(s => s.SeriesName.Equals(storedSeries));
                    if (!(srs is null) && !string.IsNullOrWhiteSpace(seriesName))
                    {
                        Logging.Syslog.Log.WriteEntry(exceptionMess, source, 2, Logging.Syslog.Log.Info);
                    }
                }
            }
            // With no name match, or no name given, the first row for the symbol is used. A
            // warning is logged unless that row has a blank series name and is the only row, which
            // is the case where taking it loses nothing.
            if (srs is null && r2Soils.Count > 0)
            {
                srs = r2Soils[0];
                if (!string.IsNullOrWhiteSpace(srs.SeriesName) || r2Soils.Count > 1)
                {
                    Logging.Syslog.Log.WriteEntry(exceptionMess, source, Logging.Syslog.Log.Warning);
                }
            }
            // Only reached when the symbol has no rows, so a requested series that cannot be
            // served at all is logged as an error.
            if (srs is null && !string.IsNullOrWhiteSpace(seriesName))
            {
                Logging.Syslog.Log.WriteEntry(exceptionMess, source, Logging.Syslog.Log.Error);
            }
            return srs;
        }

        /// <summary>
        /// True when getR2Soils returns at least one row for the state, county and symbol; the
        /// inputs are passed through untrimmed.
        /// </summary>
        public bool R2SoilSymbolExists(string theState, string theCounty, string theMapSymbol)
        {
            return getR2Soils(theState, theCounty, theMapSymbol).Count > 0;
        }

        public string getR2SoilString(string theState, string theCounty, string theMapSymbol)
        {
            string returnVal = "";
            // Uses the getR2Soil overload without a series name; a null result gives an empty
            // string.
            SoilsData_R2Soils srs = getR2Soil(theState, theCounty, theMapSymbol);
            if (!(srs is null))
            {
                returnVal = srs.R2String;
            }
            return returnVal;
        }

        public string getR2SoilString(string theState, string theCounty, string theMapSymbol, string SeriesName)
        {
            string returnVal = "";
            // Goes through the four-argument getR2Soil, so a missing series falls back to the
            // first row for the symbol before "" is returned.
            SoilsData_R2Soils srs = getR2Soil(theState, theCounty, theMapSymbol, SeriesName);
            if (!(srs is null))
            {
                returnVal = srs.R2String;
            }
            return returnVal;
        }

        public string getR2SoilTexture(string theState, string theCounty, string theMapSymbol, string theSeriesName)
        {
            string returnVal = "";
            SoilsData_R2Soils srs = getR2Soil(theState, theCounty, theMapSymbol, theSeriesName);
            if (!(srs is null))
            {
                returnVal = srs.Texture;
            }
            return returnVal;
        }

        /// <summary>
        /// A real slope is never negative, so -1 tells the caller that no row was found.
        /// </summary>
        public double getR2SoilSlope(string theState, string theCounty, string theMapSymbol, string theSeriesName)
        {
            double returnVal = -1.0; // negative to indicate not found
            SoilsData_R2Soils srs = getR2Soil(theState, theCounty, theMapSymbol, theSeriesName);
            if (!(srs is null))
            {
                returnVal = srs.Slope;
            }
            return returnVal;
        }

        /// <summary>
        /// Same lookup as getR2SoilSlope; -1 again means no row was found.
        /// </summary>
        public double getR2SoilSlopeLength(string theState, string theCounty, string theMapSymbol, string theSeriesName)
        {
            double returnVal = -1.0; // negative to indicate not found
            SoilsData_R2Soils srs = getR2Soil(theState, theCounty, theMapSymbol, theSeriesName);
            if (!(srs is null))
            {
                returnVal = srs.SlopeLength;
            }
            return returnVal;
        }

        /// <summary>
        /// Derives a default slope percent and slope length from the map symbol's ending slope
        /// letter, optionally followed by 2 or 3. For example "PlB2" ends with "B2" and gives 4.0
        /// with a slope length of 200. Symbols of two characters or fewer are checked first and
        /// always give 1.1 and 250, so "XE" never reaches the E branch. The suffix tests are
        /// case-sensitive, and an unrecognised ending gives 9.0 and 150.
        /// </summary>
        public double getDefaultSlope(string theMapSymbol, out double SlopeLength)
        {
            double returnVal = 9.0;
            SlopeLength = 150.0;
            if (theMapSymbol.Length <= 2)
            {
                returnVal = 1.1;
                SlopeLength = 250.0;
            }
            else if (theMapSymbol.EndsWith("A") || theMapSymbol.EndsWith("A2") || theMapSymbol.EndsWith("A3"))
            {
                returnVal = 1.5;
                SlopeLength = 250.0;
            }
            else if (theMapSymbol.EndsWith("B") || theMapSymbol.EndsWith("B2") || theMapSymbol.EndsWith("B3"))
            {
                returnVal = 4.0;
                SlopeLength = 200.0;
            }
            else if (theMapSymbol.EndsWith("C") || theMapSymbol.EndsWith("C2") || theMapSymbol.EndsWith("C3"))
            {
                returnVal = 9.0;
                SlopeLength = 150.0;
            }
            else if (theMapSymbol.EndsWith("D") || theMapSymbol.EndsWith("D2") || theMapSymbol.EndsWith("D3"))
            {
                returnVal = 27.0;
                SlopeLength = 80.0;
            }
            else if (theMapSymbol.EndsWith("E") || theMapSymbol.EndsWith("E2") || theMapSymbol.EndsWith("E3"))
            {
                returnVal = 30.0;
                SlopeLength = 60.0;
            }
            else
            {
                returnVal = 9.0;
                SlopeLength = 150.0;
            }
            return returnVal;
        }

        /// <summary>
        /// Returns 0.0 when no row is found, which cannot be told apart from a stored T of zero.
        /// </summary>
        public double getR2SoilT(string theState, string theCounty, string theMapSymbol, string theSeriesName)
        {
            double returnVal = 0.0;
            SoilsData_R2Soils srs = getR2Soil(theState, theCounty, theMapSymbol, theSeriesName);
            if (!(srs is null))
            {
                returnVal = srs.T;
            }
            return returnVal;
        }

        /// <summary>
        /// Same fallback as getR2SoilT: 0.0 for a missing row.
        /// </summary>
        public double getR2SoilK(string theState, string theCounty, string theMapSymbol, string theSeriesName)
        {
            double returnVal = 0.0;
            SoilsData_R2Soils srs = getR2Soil(theState, theCounty, theMapSymbol, theSeriesName);
            if (!(srs is null))
            {
                returnVal = srs.K;
            }
            return returnVal;
        }

        /// <summary>
        /// Returns the Zone of the first R2 row whose county matches ignoring case, or 4 when none
        /// does. The state argument does not take part in the search; it is overwritten and only
        /// appears in the error message.
        /// </summary>
        public int getR2Zone(string theState, string theCounty)
        {
            int returnVal = 4;
            TrimIt(ref theCounty);
            theState = "WI"; // temporary

            SoilsData_R2Soils zoneFrmSLs = LookupDataAccess.Data.SoilsData_R2SoilsList.Find(delegate (SoilsData_R2Soils Item)
            {
                return Item.County.Equals(theCounty, StringComparison.OrdinalIgnoreCase);
            });

            if (!(zoneFrmSLs is null))
            {
                returnVal = zoneFrmSLs.Zone;
            }
            else
            {
                string message = "GetLookup exception: GetLookup: getR2Zone(" + theState + ", " + theCounty + ") - Can't find R2 crop zone.";
                Logging.Syslog.Log.WriteEntry(message, Logging.Syslog.Log.Error);
            }

            return returnVal;
        }

        /// <summary>
        /// Lists the distinct non-blank series names for one map symbol, in sorted order. A true
        /// result from TrimIt on the county or the symbol ends the method with an empty list.
        /// </summary>
        public List<string> fillR2SoilNameList(string theState, string theCounty, string theMapSymbol)
        {
            List<string> returnVal = new List<string>();

            if (TrimIt(ref theCounty))
            {
                return returnVal;
            }
            if (TrimIt(ref theMapSymbol))
            {
                return returnVal;
            }
            TrimIt(ref theState);

            // Grouping keeps the first row per series name. The IndexOf check below then guards
            // the output list against repeated names.
            List<SoilsData_R2Soils> rows = (from g in getR2Soils(theState, theCounty, theMapSymbol) group g by g.SeriesName into g select g.First()).ToList();
            foreach (SoilsData_R2Soils row in rows)
            {
                string theItem = row.SeriesName;
                if (!string.IsNullOrWhiteSpace(theItem))
                {
                    if (returnVal.IndexOf(theItem) < 0)
                    {
                        returnVal.Add(theItem);
                    }
                }
            }
            returnVal.Sort();
            return returnVal;
        }

        /// <summary>
        /// Returns the upper-cased tech-note restriction code for one map symbol, or "" when there
        /// is none. for590 selects the TechNoteRestrictions column and otherwise the CAFO column.
        /// The county match ignores case, but the map symbol must match exactly.
        /// </summary>
        public string getR2TechNoteSoilRestriction(string theState, string theCounty, string theMapSymbol, bool for590)
        {
            string returnVal = "";

            if (TrimIt(ref theCounty))
            {
                return returnVal;
            }
            if (TrimIt(ref theMapSymbol))
            {
                return returnVal;
            }
            TrimIt(ref theState);
            // "None" stands for no map symbol, so no lookup is done for it.
            if (string.IsNullOrWhiteSpace(theMapSymbol) || theMapSymbol.Equals("None"))
            {
                return returnVal;
            }

            SoilsData_R2Soils restriction;
            if (for590)
            {
                // Only rows whose chosen restriction column is non-blank can match, so a blank
                // first row does not hide a later row that has a code.
                restriction = LookupDataAccess.Data.SoilsData_R2SoilsList.Find(delegate (SoilsData_R2Soils item)
                {
                    return item.County.Equals(theCounty, StringComparison.OrdinalIgnoreCase)
                    && item.MapSymbol == theMapSymbol
                    && !string.IsNullOrWhiteSpace(item.TechNoteRestrictions);
                });
            }
            else
            {
                restriction = LookupDataAccess.Data.SoilsData_R2SoilsList.Find(delegate (SoilsData_R2Soils item)
                {
                    return item.County.Equals(theCounty, StringComparison.OrdinalIgnoreCase)
                    && item.MapSymbol == theMapSymbol
                    && !string.IsNullOrWhiteSpace(item.TechNoteRestrictionsCAFO);
                });
            }
            if (!(restriction is null))
            {
                returnVal = (for590) ? restriction.TechNoteRestrictions : restriction.TechNoteRestrictionsCAFO;
                returnVal = returnVal.ToUpper();
            }
            // A lone "+" or any value longer than four characters is dropped; for example "b"
            // becomes "B" and is kept, but "ABCDE" is cleared.
            if (returnVal.Equals("+") || returnVal.Length > 4)
            {
                returnVal = "";
            }
            if (Parsers.Data.isEmptyOrNone(returnVal))
            {
                returnVal = "";
            }
            return returnVal;
        }

        /// <summary>
        /// Lists the map symbols in a county that have a restriction in the chosen column, one per
        /// symbol, in sorted order.
        /// </summary>
        public List<string> getR2TechNoteSoilRestrictions(string theState, string theCounty, bool for590)
        {
            List<string> returnVal = new List<string>();

            if (TrimIt(ref theCounty))
            {
                return returnVal;
            }
            TrimIt(ref theState);

            List<SoilsData_R2Soils> rows;
            if (for590)
            {
                rows = (from g in LookupDataAccess.Data.SoilsData_R2SoilsList.FindAll(delegate (SoilsData_R2Soils Item)
                {
                    // This test drops only exactly empty values, so a value made only of
                    // whitespace still puts its symbol in the list.
                    return Item.County.Equals(theCounty, StringComparison.OrdinalIgnoreCase) && !Item.TechNoteRestrictions.Equals("");
                }) group g by g.MapSymbol into g select g.First()).ToList();
            }
            else
            {
                rows = (from g in LookupDataAccess.Data.SoilsData_R2SoilsList.FindAll(delegate (SoilsData_R2Soils Item)
                {
                    return Item.County.Equals(theCounty, StringComparison.OrdinalIgnoreCase) && !Item.TechNoteRestrictionsCAFO.Equals("");
                }) group g by g.MapSymbol into g select g.First()).ToList();
            }

            foreach (SoilsData_R2Soils row in rows)
            {
                returnVal.Add(row.MapSymbol);
            }
            returnVal.Sort();
            return returnVal;
        }

        /// <summary>
        /// Lists a county's distinct map symbols, trimmed, without blanks and sorted.
        /// </summary>
        public List<string> fillR2SoilSymbolList(string theState, string theCounty)
        {
            List<string> returnVal = new List<string>();

            if (TrimIt(ref theCounty))
            {
                return returnVal;
            }
            TrimIt(ref theState);
            List<SoilsData_R2Soils> rows = (from g in LookupDataAccess.Data.SoilsData_R2SoilsList.FindAll(delegate (SoilsData_R2Soils Item)
                                                {
                                                    return Item.County.Equals(theCounty, StringComparison.OrdinalIgnoreCase);
                                                }) group g by g.MapSymbol into g select g.First()).ToList();
            foreach (SoilsData_R2Soils row in rows)
            {
                // Trimming happens after grouping, so "12A" and "12A " form separate groups. The
                // IndexOf check then keeps only one of them.
                string theItem = row.MapSymbol.Trim();
                if (!string.IsNullOrWhiteSpace(theItem))
                {
                    if (returnVal.IndexOf(theItem) < 0)
                    {
                        returnVal.Add(theItem);
                    }
                }
            }

            returnVal.Sort();
            return returnVal;
        }

        /// <summary>
        /// Same as fillR2SoilSymbolList, but collects the county's distinct series names across all
        /// map symbols.
        /// </summary>
        public List<string> fillR2SoilSymbolNameList(string theState, string theCounty)
        {
            List<string> returnVal = new List<string>();

            if (TrimIt(ref theCounty))
            {
                return returnVal;
            }
            TrimIt(ref theState);
            List<SoilsData_R2Soils> rows = (from g in LookupDataAccess.Data.SoilsData_R2SoilsList.FindAll(delegate (SoilsData_R2Soils Item)
                                                {
                                                    return Item.County.Equals(theCounty, StringComparison.OrdinalIgnoreCase);
                                                }) group g by g.SeriesName into g select g.First()).ToList();
            foreach (SoilsData_R2Soils row in rows)
            {
                string theItem = row.SeriesName.Trim();
                if (!string.IsNullOrWhiteSpace(theItem))
                {
                    if (returnVal.IndexOf(theItem) < 0)
                    {
                        returnVal.Add(theItem);
                    }
                }
            }

            returnVal.Sort();
            return returnVal;
        }

        /// <summary>
        /// Returns every rainbin row for the county ID, or an empty list when the rainbin table has
        /// not been loaded.
        /// </summary>
        public List<ClimateData_ByCounty_Rainbins> getRainbins(Guid countyID)
        {
            List<ClimateData_ByCounty_Rainbins> returnVal = new List<ClimateData_ByCounty_Rainbins>();

            if (!(LookupDataAccess.Data.ClimateData_ByCounty_RainbinsList is null))
            {
                returnVal = LookupDataAccess.Data.ClimateData_ByCounty_RainbinsList.FindAll(delegate (ClimateData_ByCounty_Rainbins f)
                {
                    return f.CountyID.Equals(countyID);
                });
            }

            return returnVal;
        }

        /// <summary>
        /// Unlike getStatData_Zone, a blank state is not replaced with "WI" here, so the lookup
        /// uses it as given. Returns "" when no state row is found.
        /// </summary>
        public string getStateData_RainbinStation(string state, string theCounty)
        {
            string returnVal = "";
            TrimIt(ref state);
            TrimIt(ref theCounty);
            StateData sd = getStateData(state, theCounty);
            if (!(sd is null))
            {
                returnVal = sd.RainbinStation;
            }
            return returnVal;
        }

        /// <summary>
        /// Returns 0 when no state row is found for the state and county.
        /// </summary>
        public int getStatData_Zone(string state, string theCounty)
        {
            int returnVal = 0;
            TrimIt(ref state);
            TrimIt(ref theCounty);
            if (string.IsNullOrWhiteSpace(state))
            {
                state = "WI"; // default
            }
            StateData sd = getStateData(state, theCounty);
            if (!(sd is null))
            {
                returnVal = sd.Zone;
            }
            return returnVal;
        }

        /// <summary>
        /// The crop year decides which table is searched. When isA2809_2013 holds, the lookup is by
        /// state, county, map unit and soil name and returns SoilGroup. Otherwise it is by state
        /// and soil name only and returns SubsoilGroup. Both paths return "" when no row is found.
        /// </summary>
        public string getSoilsData_SubsoilGroup(string stateAbbr, string theCounty, string SoilName, string SoilMU, int cropYear)
        {
            string returnVal = "";
            TrimIt(ref stateAbbr);
            TrimIt(ref theCounty);
            TrimIt(ref SoilName);
            TrimIt(ref SoilMU);
            if (string.IsNullOrWhiteSpace(stateAbbr))
            {
                stateAbbr = "WI"; // default only
            }

            if (isA2809_2013(cropYear))
            {
                SoilsData_A2809MapUnits sd = getSoilA28O9MapUnit(stateAbbr, theCounty, SoilMU, SoilName);
                if (!(sd is null))
                {
                    returnVal = sd.SoilGroup;
                }
            }
            else
            {
                SoilsData_A2809SoilName sd = getSoilA28O9SoilName(stateAbbr, SoilName);
                if (!(sd is null))
                {
                    returnVal = sd.SubsoilGroup;
                }
            }
            return returnVal;
        }

        public string getSoilsData_SubSoilGroupP(string state, string county, string soilName, string soilSymbol, int cropYear, double soilTestpH, bool isIrrigated)
        {
            string returnVal = "";
            TrimIt(ref state);
            TrimIt(ref county);
            TrimIt(ref soilName);
            TrimIt(ref soilSymbol);

            if (isA2809_2013(cropYear))
            {
                returnVal = getSoilsData_SubsoilGroup(state, county, soilName, soilSymbol, cropYear);
            }
            else
            {
                // Outside the isA2809_2013 years, a non-irrigated field with soil pH of 7.5 or
                // more gets group "X" without any lookup. For example pH 7.5 gives "X", while pH
                // 7.4 or an irrigated field uses the table group.
                returnVal = (soilTestpH >= 7.5 && !isIrrigated) ? "X" : getSoilsData_SubsoilGroup(state, county, soilName, soilSymbol, cropYear);
            }
            return returnVal;
        }

        /// <summary>
        /// Every fertility group except "E" is read from the single "Other" row. Returns -9 when
        /// the factor row is missing.
        /// </summary>
        public double getNutBal_BufferCapacity(string soilFertilityGroup)
        {
            double returnVal = -9.0;
            string theGroup = soilFertilityGroup;
            if (!soilFertilityGroup.Equals("E"))
            {
                theGroup = "Other";
            }

            NutBal_SubsoilFertilityGroupFactors stFactor;
            stFactor = LookupDataAccess.Data.NutBal_SubsoilFertilityGroupFactorsList.Find(delegate (NutBal_SubsoilFertilityGroupFactors Item)
            {
                return Item.FactorGroup.Equals("PBufferCapacity") && Item.SubsoilFertilityGroup.Equals(theGroup);
            });

            if (!(stFactor is null))
            {
                returnVal = stFactor.Factor;
            }
            return returnVal;
        }

        /// <summary>
        /// Uses the same "E" or "Other" collapse as getNutBal_BufferCapacity, but returns -9999
        /// when the row is missing.
        /// </summary>
        public double getNutBal_SurfaceBufferConsolidationFactor(string soilFertilityGroup)
        {
            double returnVal = -9999.0;
            string theGroup = soilFertilityGroup;
            if (!soilFertilityGroup.Equals("E"))
            {
                theGroup = "Other";
            }
            NutBal_SubsoilFertilityGroupFactors stFactor = LookupDataAccess.Data.NutBal_SubsoilFertilityGroupFactorsList.Find(delegate (NutBal_SubsoilFertilityGroupFactors Item)
            {
                return Item.FactorGroup.Equals("SurfaceBufferingConsolidationFactor") && Item.SubsoilFertilityGroup.Equals(theGroup);
            });

            if (!(stFactor is null))
            {
                returnVal = stFactor.Factor;
            }
            return returnVal;
        }

        /// <summary>
        /// Unlike the two factors above, the group is matched exactly with no "Other" collapse.
        /// </summary>
        public double getNutBal_StratificationFactor(string soilFertilityGroup)
        {
            double returnVal = -9999.0;
            string theGroup = soilFertilityGroup;
            NutBal_SubsoilFertilityGroupFactors stFactor = LookupDataAccess.Data.NutBal_SubsoilFertilityGroupFactorsList.Find(delegate (NutBal_SubsoilFertilityGroupFactors Item)
            {
                return Item.FactorGroup.Equals("StratificationFactor") && Item.SubsoilFertilityGroup.Equals(theGroup);
            });

            if (!(stFactor is null))
            {
                returnVal = stFactor.Factor;
            }
            return returnVal;
        }

        /// <summary>
        /// Subsoil is matched by substring, so a row whose Subsoil field holds several group
        /// letters serves each of them. The tillage code must match exactly, and the first such row
        /// in list order wins.
        /// </summary>
        public double getNutBal_StratFactor(string soilFertilityGroup, string tillageCode)
        {
            double returnVal = -9999.0;
            TrimIt(ref soilFertilityGroup);
            TrimIt(ref tillageCode);
            NutBal_StratFactor strFactor = LookupDataAccess.Data.NutBal_StratFactorList.Find(delegate (NutBal_StratFactor Item)
            {
                return Item.Subsoil.Contains(soilFertilityGroup) && Item.TillageCode.Equals(tillageCode);
            });

            if (!(strFactor is null))
            {
                returnVal = strFactor.sFactor;
            }
            return returnVal;
        }

        /// <summary>
        /// Slope and distance are compared as trimmed strings, so a caller must pass the table's
        /// exact text, not a number formatted in another way. Returns 0.0 when nothing matches.
        /// </summary>
        public double getTpdf(string belowFieldSlope, string belowFieldSlopeLength)
        {
            double returnVal = 0.0;
            TrimIt(ref belowFieldSlope);
            TrimIt(ref belowFieldSlopeLength);
            PConfig_Tpdf pcTpdf = LookupDataAccess.Data.PConfig_TpdfList.Find(delegate (PConfig_Tpdf Item)
            {
                return Item.Slope.Equals(belowFieldSlope) && Item.Distance.Equals(belowFieldSlopeLength);
            });

            if (!(pcTpdf is null))
            {
                returnVal = pcTpdf.Factor;
            }
            return returnVal;
        }

        /// <summary>
        /// An index outside the list returns null instead of throwing.
        /// </summary>
        public PConfig_ParticulateP getPConfigParticulateP(int indx)
        {
            if (indx < 0 || indx >= LookupDataAccess.Data.PConfig_ParticulatePList.Count)
            {
                return null;
            }
            return LookupDataAccess.Data.PConfig_ParticulatePList[indx];
        }

        /// <summary>
        /// Reads the "SoilSolubleP" row of the soluble-P table for the fertility group; 0.0 if
        /// missing.
        /// </summary>
        public double getRunoffDissolvedPConversion(string fertilityGroup)
        {
            double returnVal = 0.0;
            PConfig_SoilSolubleP pcSetMeas;
            pcSetMeas = LookupDataAccess.Data.PConfig_SoilSolublePList.Find(delegate (PConfig_SoilSolubleP Item)
            {
                return Item.RunoffName.Equals("SoilSolubleP") && Item.SubsoilFertilityGroup.Equals(fertilityGroup);
            });

            if (!(pcSetMeas is null))
            {
                returnVal = pcSetMeas.Runoff;
            }
            return returnVal;
        }

        /// <summary>
        /// Same table as getRunoffDissolvedPConversion, but the "WinterRunoff" row.
        /// </summary>
        public double getBaseWinterRunoff(string fertilityGroup)
        {
            double returnVal = 0.0;

            PConfig_SoilSolubleP pcSetMeas;
            pcSetMeas = LookupDataAccess.Data.PConfig_SoilSolublePList.Find(delegate (PConfig_SoilSolubleP Item)
            {
                return Item.RunoffName.Equals("WinterRunoff") && Item.SubsoilFertilityGroup.Equals(fertilityGroup);
            });

            if (!(pcSetMeas is null))
            {
                returnVal = pcSetMeas.Runoff;
            }
            return returnVal;
        }

        /// <summary>
        /// Tillage is matched ignoring case, but the slope must equal a row's SlopeMin exactly, so
        /// the caller passes the lower bound of a slope class, not a measured slope. Returns 0.0
        /// when no row matches.
        /// </summary>
        public double getWinterRunoffFactor(string lookupTillage, bool lookupContour, int lookupSlope)
        {
            double returnVal = 0.0;
            PConfig_FallSoilConditionFactors pcSetMeas;
            pcSetMeas = LookupDataAccess.Data.PConfig_FallSoilConditionFactorsList.Find(delegate (PConfig_FallSoilConditionFactors Item)
            {
                return (Item.Tillage.Equals(lookupTillage, StringComparison.OrdinalIgnoreCase)
                && (Item.Contour.Equals(lookupContour))
                && (Item.SlopeMin.Equals(lookupSlope)));
            });

            if (!(pcSetMeas is null))
            {
                returnVal = pcSetMeas.WinterRunoffFactor;
            }
            return returnVal;
        }

        /// <summary>
        /// The season is always "other", so only the source and incorporation method, trimmed and
        /// compared exactly, choose the row. Returns 0.0 when none matches.
        /// </summary>
        public double getAccuteLossFractionLeftOnSurface(string typeStr, string incorpStr)
        {
            double returnVal = 0.0;
            TrimIt(ref typeStr);
            TrimIt(ref incorpStr);
            PConfig_AcuteLossFractionLeftOnSurface pcTpdf = LookupDataAccess.Data.PConfig_AcuteLossFractionLeftOnSurfaceList.Find(delegate (PConfig_AcuteLossFractionLeftOnSurface Item)
            {
                return Item.Season.Equals("other") && Item.Source.Equals(typeStr) && Item.Method.Equals(incorpStr);
            });

            if (!(pcTpdf is null))
            {
                returnVal = pcTpdf.Fraction;
            }
            return returnVal;
        }
    }
}
