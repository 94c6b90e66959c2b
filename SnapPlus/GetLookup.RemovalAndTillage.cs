/*
 * Looks up nutrient recommendations and removal amounts, tillage attributes and normalized yield
 * goals by searching the in-memory lists held by LookupDataAccess.Data. Where a crop year is
 * involved, isA2809_2013(cropYear) picks between the 2013 tables and the older tables. The removal
 * methods build on the recommendation lookups: K2O removal is the K2O recommendation at the
 * "Optimum" soil test level, and P2O5 removal works the same way through getCropData_P2O5rec.
 * Tillage names, abbreviations and season codes convert into one another through
 * CropData_TillageList. getYieldGoal sends a raw yield goal string through getYieldRange and a
 * chain of fallback matches to return the table's own yield goal text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;
using SnapPlus.LookupDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

namespace SnapPlus {

    public partial class GetLookup : AbstractSnapPlus {

        /// <summary>
        /// Returns the K2O recommendation for a crop at a yield goal and soil test interpretation,
        /// or -999999 when the input is missing or bad or no row matches; a found negative value is
        /// raised to 0. Only the first matching row is used, so table order decides ties.
        /// </summary>
        public double getCropData_K2Orec(string theCrop, int cropYear, string yieldGoalLow, string subsoilGroup, string KInterp) {
            double ks = 0;
            // A true result from TrimIt is treated as a missing crop, so this exits before any
            // other argument is trimmed.
            if (TrimIt(ref theCrop)) {
                string shortMsg = "Missing crop.";
                Log.WriteEntry(shortMsg);
                return -999999;
            }
            TrimIt(ref yieldGoalLow);
            TrimIt(ref subsoilGroup);
            TrimIt(ref KInterp);
            if (Parsers.Data.isEmptyOrNone(theCrop)) {
                return -999999;
            }
            if (Parsers.Data.isEmptyOrNone(yieldGoalLow)) {
                string shortMsg = "getCropData_K2Orec::Missing yield goal " + theCrop + ":" + cropYear + ".";
                Log.WriteEntry(shortMsg, Log.Error);
                return -999999;
            }
            double ygLow = -1;
            try {
                ygLow = 0;
                // A failed TryParse sets ygLow to 0, and 0 passes the range check below, so
                // unparsable text is looked up as a zero yield goal instead of being rejected.
                double.TryParse(yieldGoalLow, out ygLow);
                // Rounds to one decimal, half away from zero, before the range comparisons; for
                // example "150.25" becomes 150.3.
                ygLow = Math.Round(ygLow, 1, MidpointRounding.AwayFromZero);
                if (ygLow < 0 || ygLow > 9999.99) {
                    string shortMsg = "Bad yield goal value " + theCrop + ":" + cropYear + " - " + yieldGoalLow;
                    Log.WriteEntry(shortMsg, Log.Error);
                    return -999999;
                }
            }
            catch {
                string shortMsg = "Bad yield goal value " + theCrop + ":" + cropYear + " - " + yieldGoalLow;
                Log.WriteEntry(shortMsg, Log.Error);
                return -999999;
            }
            if (isA2809_2013(cropYear)) {
                // In the 2013 table the subsoil group is not part of the match; the crop name is
                // compared case-insensitively, while the soil test level must match exactly, case
                // included.
                var recFound = LookupDataAccess.Data.CropData_K2ORec2013List.FindAll(Item => Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && (Item.Low <= ygLow) && (Item.High >= ygLow) && Item.SoilTestLevel.Equals(KInterp));
                if (recFound.Count <= 0) {
                    recFound = LookupDataAccess.Data.CropData_K2ORec2013List.FindAll(Item => Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && ygLow <= Item.High && Item.SoilTestLevel.Equals(KInterp));
                    if (recFound.Count <= 0) {
                        string shortMsg = "Can't get K recommendation for crop " + theCrop + ":" + cropYear + ". Check yield goal range with low end " + yieldGoalLow + ".";
                        if (Parsers.Data.isEmptyOrNone(theCrop)) {
                            Log.WriteEntry(shortMsg, Log.Info);
                        }
                        else Log.WriteEntry(shortMsg, Log.Error);
                        return -999999;
                    }
                }
                // The first matching row's Value is converted to a whole number and stored in ks.
                ks = Convert.ToInt32(recFound[0].Value);
            }
            else {
                // The older table is matched first on a half-open range, Low <= yield goal < High,
                // and on the subsoil group as a substring of the row's SubsoilGroup, so an empty
                // subsoilGroup matches every row. With rows 100–150 and 150–200, a yield goal of
                // 150 takes the 150–200 row.
                var recFound = LookupDataAccess.Data.CropData_K2ORecList.FindAll(Item => Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && ygLow < Item.High && Item.SoilTestLevel.Equals(KInterp) && Item.SubsoilGroup.Contains(subsoilGroup));
                var recFound13 = new List<CropData_K2ORec2013>();
                if (recFound.Count <= 0) {
                    // The retry closes the upper bound, so a yield goal equal to the last row's
                    // High still finds that row.
                    recFound = LookupDataAccess.Data.CropData_K2ORecList.FindAll(Item => Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && ygLow <= Item.High && Item.SoilTestLevel.Equals(KInterp) && Item.SubsoilGroup.Contains(subsoilGroup));
                    if (recFound.Count <= 0) {
                        // As a last resort the 2013 table is searched without the subsoil group.
                        // Its value is returned directly and skips the clamp to 0 below.
                        recFound13 = LookupDataAccess.Data.CropData_K2ORec2013List.FindAll(Item => Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && (Item.High >= ygLow) && Item.SoilTestLevel.Equals(KInterp));
                        if (recFound13.Count > 0) {
                            ks = Convert.ToInt32(recFound13[0].Value);
                            return ks;
                        }
                        string shortMsg = "Can't get K recommendation for crop " + theCrop + ":" + cropYear + ". Check yield goal range with low end " + yieldGoalLow + ".";
                        Log.WriteEntry(shortMsg, Log.Error);
                        return -999999;
                    }
                }
                ks = Convert.ToInt32(recFound[0].Value);
            }
            // Only values from a found row reach this point; the -999999 returns skip the clamp
            // and still signal failure.
            if (ks < 0) {
                ks = 0;
            }
            return ks;
        }

        /// <summary>
        /// Returns the N removal for a crop at a yield goal, or 0 when no row matches. The yield
        /// goal may be a plain number or any text that Parsers.Data.getYieldGoalData can split, in
        /// which case the low end of the first crop is used.
        /// </summary>
        public double getCropData_NRemoval(string theCrop, int cropYear, string theYieldGoal) {
            double ns = 0;
            if (TrimIt(ref theYieldGoal)) {
                theYieldGoal = "";
            }
            TrimIt(ref theCrop);
            double ygLow = 0;
            if (!string.IsNullOrWhiteSpace(theYieldGoal) || !theYieldGoal.Equals("0")) {
                try {
                    // When the text is not a plain number, ygLow comes from the first crop's Min;
                    // if that cannot be parsed either, ygLow becomes 0 and a warning is logged.
                    if (!double.TryParse(theYieldGoal, out ygLow)) {
                        YieldGoalData ygData = Parsers.Data.getYieldGoalData(theYieldGoal);
                        if (ygData.Crop1 != null && double.TryParse(ygData.Crop1.Min, out ygLow)) {
                        }
                        else {
                            ygLow = 0;
                            Log.WriteEntry("Bad double format: Yield goal '" + theYieldGoal + "', should just be the low end '" + ygData.Crop1.Min + "'.",
                                "GetLookup: getCropData_NRemoval()", Log.Warning);
                        }
                    }
                }
                catch (Exception ex) {
                    ygLow = 0;
                    string shortMsg = "Bad YieldGoal Double format in " + theYieldGoal + ex.Message;
                    Log.WriteEntry((shortMsg), Log.Warning);
                }
            }
            if (isA2809_2013(cropYear)) {
                // Rows match on a closed range YieldGoalLow..YieldGoalHigh, and Find returns the
                // first such row in list order.
                CropData_NRemoval2013 recFound = LookupDataAccess.Data.CropData_NRemoval2013List.Find(Item => Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) &&
                    Item.YieldGoalLow <= ygLow && (Item.YieldGoalHigh >= ygLow));
                if (recFound != null) {
                    // The same 2013 row carries two removal columns: crop years 2018 and later
                    // read NRemoval2017, and earlier years read NRemoval.
                    if (cropYear >= 2018) {
                        ns = recFound.NRemoval2017;
                    }
                    else {
                        ns = recFound.NRemoval;
                    }
                }
            }
            else {
                // Before the 2013 tables, N removal is read from the N recommendation list,
                // matched on its closed Low..High range.
                var recFound = LookupDataAccess.Data.CropData_NRecList.Find(Item => Item.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Low <= ygLow && (Item.High >= ygLow));
                if (recFound != null) {
                    ns = recFound.NRemoval;
                }
            }
            return ns;
        }

        /// <summary>
        /// P2O5 removal is the P2O5 recommendation at the "Optimum" soil test level. It is 0 for a
        /// legume that isA2809Legume accepts when the yield goal parses to 0, and 25 is added when
        /// R2CropName starts with "Alfalfa (1st cut)".
        /// </summary>
        public double getCropData_P2O5Removal(string R2CropName, string A2809Crop, int cropYear, string theYieldGoal, string subsoilGroup) {
            double ps = 0;
            TrimIt(ref R2CropName);
            TrimIt(ref A2809Crop);
            TrimIt(ref theYieldGoal);
            TrimIt(ref subsoilGroup);
            // check here if legume's goal is 0 (hay or pasture was not harvested) or if it is an establishment year. Then return 0.
            double yieldGoal = 0;
            // A goal that does not parse as a plain number, such as a range, also gives 0 here, so
            // the legume test treats it like a zero goal.
            double.TryParse(theYieldGoal, out yieldGoal);
            if (this.isA2809Legume(A2809Crop, cropYear) && yieldGoal == 0) {
                ps = 0;
            }
            else {
                ps = getCropData_P2O5rec(A2809Crop, cropYear, theYieldGoal, subsoilGroup, "Optimum");
            }
            // This prefix test uses the R2 crop name, not A2809Crop, and is applied after the
            // legume check, so the 25 is still added when that check set ps to 0.
            if (R2CropName.StartsWith("Alfalfa (1st cut)")) {
                ps = ps + 25;
            }
            return ps;
        }

        /// <summary>
        /// K2O removal is computed like P2O5 removal but through getCropData_K2Orec, with 105 added
        /// for "Alfalfa (1st cut)". A -999999 failure from the lookup is passed on, with the 105
        /// still added to it.
        /// </summary>
        public double getCropData_K2ORemoval(string R2CropName, string A2809Crop, int cropYear, string theYieldGoal, string subsoilGroup) {
            double ks = 0;
            TrimIt(ref R2CropName);
            TrimIt(ref A2809Crop);
            TrimIt(ref theYieldGoal);
            TrimIt(ref subsoilGroup);
            // check here if legume's goal is 0 (hay or pasture was not harvested) or if it is an establishment year. Then return 0.
            double yieldGoal = 0;
            double.TryParse(theYieldGoal, out yieldGoal);
            if (this.isA2809Legume(A2809Crop, cropYear) && yieldGoal == 0) {
                ks = 0;
            }
            else {
                ks = getCropData_K2Orec(A2809Crop, cropYear, theYieldGoal, subsoilGroup, "Optimum");
            }
            if (R2CropName.StartsWith("Alfalfa (1st cut)")) {
                ks = ks + 105;
            }
            return ks;
        }

        /// <summary>
        /// Maps a tillage name to its number of passes by checking groups of names in turn (0, 1,
        /// 2, 3, 4, 6, then 7 passes), and the first group that holds the name wins. It returns -1
        /// for an empty or unknown name. IndexOf compares exactly, case and spacing included, so
        /// each entry, including those written with " , ", must match the caller's text character
        /// for character.
        /// </summary>
        public int getTillageNumberOfPasses(string tillage, out string tooltip) {
            // The tooltip always ends with the pointer to the Tillage link; the pass count and the
            // tillage name are put in front of it further down.
            tooltip = "\r\nSee the Tillage link for tillage explanations.";
            int passes = -1;
            if (!string.IsNullOrWhiteSpace(tillage)) {
                List<string> tillages = new List<string>();

                // passes is still -1 here, so this first group is always checked; the same guard
                // on every later group stops the search at the first match.
                if (passes < 0) {
                    tillages.Add("Cover crop no till");
                    tillages.Add("No Till");
                    tillages.Add("No Till, planted green");
                    tillages.Add("No Till, cover crop no till");
                    tillages.Add("None");
                    tillages.Add("Strip Till");
                    tillages.Add("Strip Till, cover crop no till");
                    if (tillages.IndexOf(tillage) >= 0) {
                        passes = 0;
                    }
                }
                // 1 pass
                if (passes < 0) {
                    tillages.Clear();
                    tillages.Add("Cover crop disked");
                    tillages.Add("Cultivation");
                    tillages.Add("Disk");
                    tillages.Add("Fall Cultivation");
                    tillages.Add("Fall Cultivation, cover crop no till");
                    tillages.Add("Field Cultivation");
                    tillages.Add("Field Cultivation, cover crop no till");
                    tillages.Add("No Till, cover crop disked");
                    tillages.Add("Spring Cultivation");
                    tillages.Add("Spring Cultivation, cover crop no till");
                    tillages.Add("Spring vertical tillage");
                    tillages.Add("Spring vertical tillage, cover crop no till");
                    tillages.Add("Strip Till, cover crop disked");
                    if (tillages.IndexOf(tillage) >= 0) {
                        passes = 1;
                    }
                }
                // 2 passes
                if (passes < 0) {
                    tillages.Clear();
                    tillages.Add("Fall Chisel, no disk");
                    tillages.Add("Fall Chisel, no disk , cover crop no till");
                    tillages.Add("Fall Cultivation, cover crop disked");
                    tillages.Add("Fall vertical tillage");
                    tillages.Add("Fall vertical tillage, cover crop no till");
                    tillages.Add("Field Cultivation, cover crop disked");
                    tillages.Add("Spring Chisel, no disk");
                    tillages.Add("Spring Chisel, no disk, cover crop no till");
                    tillages.Add("Spring Cultivation, cover crop disked");
                    tillages.Add("Spring vertical tillage, cover crop disked");
                    if (tillages.IndexOf(tillage) >= 0) {
                        passes = 2;
                    }
                }
                // 3 passes.
                if (passes < 0) {
                    tillages.Clear();
                    tillages.Add("Fall Chisel, disked");
                    tillages.Add("Fall Chisel, disked , cover crop no till");
                    tillages.Add("Fall Chisel, no disk , cover crop disked");
                    tillages.Add("Fall MB Plow");
                    tillages.Add("Fall MB Plow, cover crop no till");
                    tillages.Add("Fall vertical tillage, cover crop disked");
                    tillages.Add("Spring Chisel, disked");
                    tillages.Add("Spring Chisel, disked, cover crop no till");
                    tillages.Add("Spring Chisel, disked, organic mulch");
                    tillages.Add("Spring Chisel, disked, plastic mulch");
                    tillages.Add("Spring Chisel, no disk, cover crop disked");
                    tillages.Add("Spring MB Plow");
                    tillages.Add("Spring MB Plow, cover crop no till");
                    tillages.Add("Tilled, organic mulch");
                    if (tillages.IndexOf(tillage) >= 0) {
                        passes = 3;
                    }
                }
                // 4 passes
                if (passes < 0) {
                    tillages.Clear();
                    tillages.Add("Fall Chisel, disked , cover crop disked");
                    tillages.Add("Fall MB Plow, cover crop disked");
                    tillages.Add("Spring Chisel, disked, cover crop disked");
                    tillages.Add("Spring MB Plow, cover crop disked");
                    if (tillages.IndexOf(tillage) >= 0) {
                        passes = 4;
                    }
                }
                // 6 passes
                if (passes < 0) {
                    tillages.Clear();
                    tillages.Add("Tilled");
                    tillages.Add("Tilled, plastic mulch");
                    tillages.Add("");
                    tillages.Add("");
                    tillages.Add("");
                    tillages.Add("");
                    tillages.Add("");
                    tillages.Add("");
                    tillages.Add("");
                    tillages.Add("");
                    if (tillages.IndexOf(tillage) >= 0) {
                        passes = 6;
                    }
                }
                // 7 passes
                if (passes < 0) {
                    tillages.Clear();
                    tillages.Add("Tilled, cover crop disked");
                    if (tillages.IndexOf(tillage) >= 0) {
                        passes = 7;
                    }
                }
            }
            // For "Disk" the tooltip becomes "Disk\r\nNumber of passes 1\r\n\r\nSee the Tillage
            // link for tillage explanations."
            if (passes >= 0) {
                tooltip = "Number of passes " + passes + "\r\n" + tooltip;
            }
            // For a null or empty tillage, nothing is put in front, and Trim removes the leading
            // line break, leaving only the Tillage link sentence.
            tooltip = (tillage + "\r\n" + tooltip).Trim();
            return passes;
        }

        /// <summary>
        /// Returns the Season code of the tillage whose Name matches, ignoring case and without
        /// trimming; it returns 0 when no row matches.
        /// </summary>
        public int getCropData_TillageCode(string tillageName) {
            int tillageCode = 0;
            var recFound = LookupDataAccess.Data.CropData_TillageList.Find(Item => Item.Name.Equals(tillageName, StringComparison.OrdinalIgnoreCase));
            if (recFound != null) {
                tillageCode = recFound.Season;
            }
            return tillageCode;
        }

        /// <summary>
        /// Returns the abbreviation for a tillage name, matched case-insensitively after trimming,
        /// or "" when the name is empty or unknown.
        /// </summary>
        public string getCropData_TillageAbbr(string tillageName) {
            string tillageAbbr = "";
            if (TrimIt(ref tillageName)) {
                return tillageAbbr;
            }
            var recFound = LookupDataAccess.Data.CropData_TillageList.Find(Item => Item.Name.Equals(tillageName, StringComparison.OrdinalIgnoreCase));
            if (recFound != null) {
                tillageAbbr = recFound.Abbr;
            }
            return tillageAbbr;
        }

        /// <summary>
        /// The tillage season text of a tillage's Season code; "" when the code is not listed.
        /// </summary>
        public string getCropData_TillageSeasons(int seasonCode) {
            var recFound = LookupDataAccess.Data.CropData_TillageSeasonsList.Find(Item => Item.Code == seasonCode);
            return recFound == null ? "" : recFound.TillageSeasons;
        }

        /// <summary>
        /// Reverse of getCropData_TillageAbbr. Here the abbreviation match is ordinal and
        /// case-sensitive, unlike the name lookups, and "" is returned when nothing matches.
        /// </summary>
        public string getCropData_TillageName(string tillageAbbr) {
            string tillageName = "";
            TrimIt(ref tillageAbbr);
            var recFound = LookupDataAccess.Data.CropData_TillageList.Find(Item => Item.Abbr.Equals(tillageAbbr));
            if (recFound != null) {
                tillageName = recFound.Name;
            }
            return tillageName;
        }

        /// <summary>
        /// Lists the distinct tillage names allowed for a crop in a zone, in the order the
        /// management rows list them. Each row's Tillage abbreviation is resolved to the first
        /// tillage with that Abbr, and abbreviations with no tillage row are left out.
        /// </summary>
        public List<string> getTillageNameListForCrop(string theCrop, int theZone) {

            List<string> tillageNameList = new List<string>();
            TrimIt(ref theCrop);
            var dbResultSet = LookupDataAccess.Data.CropData_R2ManagementList.FindAll(Item => Item.CropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Zone.Equals(theZone));
            foreach (var dbObj in dbResultSet) {
                var tillages = LookupDataAccess.Data.CropData_TillageList.FindAll(Item => Item.Abbr == dbObj.Tillage);
                if (tillages != null && tillages.Count > 0) {
                    var tillage = tillages[0].Name.Trim();
                    // Names are trimmed before the duplicate check, so two abbreviations that
                    // resolve to the same trimmed name give one entry.
                    if (tillages.Count > 0 && !tillageNameList.Exists(item => item == tillage)) {
                        tillageNameList.Add(tillage);
                    }
                }
            }
            return tillageNameList;
        }

        /// <summary>
        /// Returns the tillage rows whose Abbr appears in myList, sorted by Abbr. Both the order of
        /// myList and any repeats in it have no effect on the result.
        /// </summary>
        public List<CropData_Tillage> getCropData_Tillage(string[] myList) {
            var sortedList = from o in LookupDataAccess.Data.CropData_TillageList.FindAll(f => myList.Contains(f.Abbr)) orderby o.Abbr select o;
            return sortedList.ToList();
        }

        /// <summary>
        /// Same as getCropData_Tillage, but it selects on Name and sorts by Name.
        /// </summary>
        public List<CropData_Tillage> getCropData_TillageByName(string[] myList) {
            var sortedList = from o in LookupDataAccess.Data.CropData_TillageList.FindAll(f => myList.Contains(f.Name)) orderby o.Name select o;
            return sortedList.ToList();
        }

        /// <summary>
        /// A name counts as no-till when Lists.Data.NoTillageList holds it (ignoring case), or
        /// failing that, when its abbreviation is "None" or "NT" or starts with "None/NT", "NT/NT"
        /// or "NTg". Empty input gives false.
        /// </summary>
        public bool isTillageNoTill(string tillageName) {
            bool isNoTill = false;
            if (!string.IsNullOrWhiteSpace(tillageName)) {
                tillageName = tillageName.Trim();
                isNoTill = Lists.Data.NoTillageList.FindIndex(t => t.Equals(tillageName, StringComparison.OrdinalIgnoreCase)) >= 0;
                if (!isNoTill) {
                    // some rec files have the tillage abbr instead of the tillage name in the till attribute field.
                    string abbr = Data.getCropData_TillageAbbr(tillageName);
                    if (!string.IsNullOrWhiteSpace(abbr)) {
                        abbr = abbr.Trim();
                        isNoTill |= abbr.Equals("None", StringComparison.OrdinalIgnoreCase);
                        isNoTill |= abbr.StartsWith("None/NT", StringComparison.OrdinalIgnoreCase);
                        isNoTill |= abbr.Equals("NT", StringComparison.OrdinalIgnoreCase);
                        isNoTill |= abbr.StartsWith("NT/NT", StringComparison.OrdinalIgnoreCase);
                        isNoTill |= abbr.StartsWith("NT/NT", StringComparison.OrdinalIgnoreCase);
                        isNoTill |= abbr.StartsWith("NTg", StringComparison.OrdinalIgnoreCase);
                    }
                }
            }
            return isNoTill;
        }

        /// <summary>
        /// Fall tillage is decided only by the Season code from getCropData_TillageCode. An unknown
        /// name gets code 0 and so is not fall tillage.
        /// </summary>
        public bool isFallTillage(string tillageName) {
            bool isFall = false;
            Data.TrimIt(ref tillageName);
            if (!string.IsNullOrWhiteSpace(tillageName)) {
                int tillCode = this.getCropData_TillageCode(tillageName);
                // 1 = "Fall Planed 30%+" 4 = "Fall Invert" 9  = "Fall Kick Erosion" 10 = "Fall Un-Planed"
                isFall = (tillCode.Equals(1) || tillCode.Equals(4) || tillCode.Equals(9) || tillCode.Equals(10));
            }
            return isFall;
        }

        /// <summary>
        /// True when the crop name splits into more than one crop and the second part describes a
        /// seeding ("seeding" or "seeded") that is neither under-seeded nor a spring seeding. For
        /// example, a second part "alfalfa seeding" gives true, and "spring seeding" gives false.
        /// </summary>
        public bool IsSecondCropSeeding(string cropName) {
            // Names containing "to direct seeded legume forage" are never counted as a second-crop
            // seeding, even if they would pass the tests below.
            if (this.IsDirectSeededLegumeForageWithYield2(cropName)) {
                return false;
            }
            string crop = "";
            string cropSeeding = "";
            int numCrops = Data.getA2809Crops(cropName, out crop, out cropSeeding);
            if (numCrops <= 1 || Parsers.Data.isEmptyOrNone(cropSeeding)) {
                return false;
            }
            cropSeeding = ToLowerIt(cropSeeding);
            if (cropSeeding.Contains("seeding") || cropSeeding.Contains("seeded")) {
                // This exclusion is needed because "underseeded" and "underseeding" also contain
                // "seeded" and "seeding".
                if (!cropSeeding.Contains("underseeded") && !cropSeeding.Contains("underseeding")) {
                    if (!cropSeeding.Contains("spring")) {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsDirectSeededLegumeForageWithYield2(string cropName) {
            cropName = ToLowerIt(cropName);
            // Case-insensitive substring test on the whole crop name, done by lowercasing first.
            if (cropName.Contains("to direct seeded legume forage")) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Normalizes a yield goal to the text used in the yield goal table for the crop year: the
        /// 2013 table when isA2809_2013 is true, the older table otherwise.
        /// </summary>
        public string getYieldGoal(int cropYear, string cropName, string yieldGoal) {
            string yg = "";
            TrimIt(ref cropName);
            TrimIt(ref yieldGoal);
            if (Data.isA2809_2013(cropYear)) {
                yg = Data.getYieldGoal2013(cropName, yieldGoal);
            }
            else {
                yg = Data.getYieldGoalPre2013(cropName, yieldGoal);
            }
            return yg;
        }

        /// <summary>
        /// Returns the table's YieldGoal text for each "/"-separated part of yieldGoal, paired in
        /// order with the crops from getA2809Crops and rejoined with "/". Parts beyond the number
        /// of crops are ignored, and the result has at most two parts.
        /// </summary>
        string getYieldGoal2013(string cropName, string yieldGoal) {
            TrimIt(ref cropName);
            TrimIt(ref yieldGoal);
            CropData_YieldGoals2013 ygRec;
            string ygRet = "";
            string crop1;
            // crop 2 can be null
            string crop2;
            int cropsCount = getA2809Crops(cropName, out crop1, out crop2);
            if (Parsers.Data.isEmptyOrNone(crop2)) {
                crop2 = "";
            }
            // matching exact yield goal?
            if (cropsCount == 1) {
                ygRec = LookupDataAccess.Data.CropData_YieldGoals2013List.Find(Item => Item.cropName.Equals(crop1, StringComparison.OrdinalIgnoreCase) && Item.YieldGoal.Equals(yieldGoal));
                if (ygRec != null) {
                    return yieldGoal;
                }
            }
            List<string> crops = new List<string>();
            crops.Add(crop1);
            crops.Add(crop2);
            List<string> goalList = new List<string>();
            // A split always gives at least one part, so an empty goal is tried once as "".
            string[] goals = yieldGoal.Split('/');
            for (int n = 0; n < goals.Length; n++) {
                if (n < cropsCount) {
                    string theYieldGoal = goals[n].Trim();
                    string theCropName = crops[n];
                    ygRec = LookupDataAccess.Data.CropData_YieldGoals2013List.Find(Item => Item.cropName.Equals(theCropName, StringComparison.OrdinalIgnoreCase) && Item.YieldGoal.Equals(theYieldGoal));
                    if (ygRec != null) {
                        goalList.Add(theYieldGoal);
                        continue;
                    }
                    double midpoint = -1;
                    double low, high;
                    // "140-160" gives midpoint 150, which is then matched against each row's
                    // Low..High.
                    getYieldRange(theYieldGoal, out low, out high, out midpoint);
                    // A plain number is matched as its own midpoint. A part that is neither a
                    // number nor a "low-high" range has no midpoint and is left out of the result.
                    if (midpoint < 0 && double.TryParse(theYieldGoal, out low)) {
                        midpoint = low;
                    }
                    if (midpoint >= 0) {
                        ygRec = LookupDataAccess.Data.CropData_YieldGoals2013List.Find(Item => Item.cropName.Equals(theCropName, StringComparison.OrdinalIgnoreCase) && midpoint >= Item.Low && midpoint <= Item.High);
                        if (ygRec != null) {
                            goalList.Add(ygRec.YieldGoal);
                            continue;
                        }
                        // When no range holds the midpoint, the last row in list order whose Low
                        // is at or below it is used. This covers goals above the top range, so the
                        // choice depends on the list being in ascending order.
                        ygRec = LookupDataAccess.Data.CropData_YieldGoals2013List.FindLast(Item => Item.cropName.Equals(theCropName, StringComparison.OrdinalIgnoreCase) && midpoint >= Item.Low);
                        if (ygRec != null) {
                            goalList.Add(ygRec.YieldGoal);
                            continue;
                        }
                        // A midpoint below every row's Low falls back to the crop's last row; only
                        // a crop with no rows at all gives "0-0" and an error log.
                        ygRec = LookupDataAccess.Data.CropData_YieldGoals2013List.FindLast(Item => Item.cropName.Equals(theCropName, StringComparison.OrdinalIgnoreCase));
                        if (ygRec != null) {
                            goalList.Add(ygRec.YieldGoal);
                        }
                        else {
                            goalList.Add("0-0");
                            Log.WriteEntry("Yield goal not found: ", theCropName + "  " + theYieldGoal, Log.Error);
                        }
                    }
                }
            }
            // If the only part is dropped, or there are no crops, the result is "".
            if (goalList.Count > 0) {
                ygRet = goalList[0];
            }
            if (goalList.Count > 1) {
                ygRet = ygRet + "/" + goalList[1];
            }
            return ygRet;
        }

        /// <summary>
        /// Same steps as getYieldGoal2013, against the older yield goal table.
        /// </summary>
        string getYieldGoalPre2013(string cropName, string yieldGoal) {
            TrimIt(ref cropName);
            TrimIt(ref yieldGoal);
            CropData_YieldGoals ygRec;
            string ygRet = "";
            string crop1;
            // crop 2 can be null
            string crop2;
            int cropsCount = getA2809Crops(cropName, out crop1, out crop2);
            if (Parsers.Data.isEmptyOrNone(crop2)) {
                crop2 = "";
            }
            // matching exact yield goal?
            if (cropsCount == 1) {
                ygRec = LookupDataAccess.Data.CropData_YieldGoalsList.Find(Item => Item.cropName.Equals(crop1, StringComparison.OrdinalIgnoreCase) && Item.YieldGoal.Equals(yieldGoal));
                if (ygRec != null) {
                    return yieldGoal;
                }
            }
            List<string> crops = new List<string>();
            crops.Add(crop1);
            crops.Add(crop2);
            List<string> goalList = new List<string>();
            string[] goals = yieldGoal.Split('/');
            for (int n = 0; n < goals.Length; n++) {
                if (n < cropsCount) {
                    // Unlike the 2013 path, each part is used as split, spaces included, so the
                    // exact text match only succeeds when the table text has the same spacing; the
                    // range and number parses do tolerate the spaces.
                    string theYieldGoal = goals[n];
                    string theCropName = crops[n];
                    ygRec = LookupDataAccess.Data.CropData_YieldGoalsList.Find(Item => Item.cropName.Equals(theCropName, StringComparison.OrdinalIgnoreCase) && Item.YieldGoal.Equals(theYieldGoal));
                    if (ygRec != null) {
                        goalList.Add(theYieldGoal);
                        continue;
                    }
                    double midpoint = -1;
                    double low, high;
                    getYieldRange(theYieldGoal, out low, out high, out midpoint);
                    if (midpoint < 0 && double.TryParse(theYieldGoal, out low)) {
                        midpoint = low;
                    }
                    if (midpoint >= 0) {
                        ygRec = LookupDataAccess.Data.CropData_YieldGoalsList.Find(Item => Item.cropName.Equals(theCropName, StringComparison.OrdinalIgnoreCase) && midpoint >= Item.Low && midpoint <= Item.High);
                        if (ygRec != null) {
                            goalList.Add(ygRec.YieldGoal);
                            continue;
                        }
                        ygRec = LookupDataAccess.Data.CropData_YieldGoalsList.FindLast(Item => Item.cropName.Equals(theCropName, StringComparison.OrdinalIgnoreCase) && midpoint >= Item.Low);
                        if (ygRec != null) {
                            goalList.Add(ygRec.YieldGoal);
                            continue;
                        }
                        ygRec = LookupDataAccess.Data.CropData_YieldGoalsList.FindLast(Item => Item.cropName.Equals(theCropName, StringComparison.OrdinalIgnoreCase));
                        if (ygRec != null) {
                            goalList.Add(ygRec.YieldGoal);
                        }
                        else {
                            goalList.Add("0-0");
                            Log.WriteEntry("Yield goal not found: ", theCropName + "  " + theYieldGoal, Log.Error);
                        }
                    }
                }
            }
            if (goalList.Count > 0) {
                ygRet = goalList[0];
            }
            if (goalList.Count > 1) {
                ygRet = ygRet + "/" + goalList[1];
            }
            return ygRet;
        }

        /// <summary>
        /// Parses "low-high" into its two numbers and their midpoint, and returns true only when
        /// both parse and the midpoint is not negative. For example, "150-200" gives low 150, high
        /// 200, midpoint 175 and true.
        /// </summary>
        public bool getYieldRange(string yieldGoal, out double low, out double high, out double midpoint) {
            low = -1;
            high = -1;
            midpoint = -1;
            // A plain "150" gives one part, so low is 150 while high and midpoint stay -1 and the
            // result is false; callers use this to tell a single number from a range.
            string[] goalList = yieldGoal.Split('-');
            if (goalList != null && goalList.Length > 0) {
                // A failed TryParse sets its out value to 0, so when the first part does not
                // parse, low comes back as 0, not -1.
                if (double.TryParse(goalList[0].Trim(), out low)) {
                    if (goalList.Length > 1 && double.TryParse(goalList[1].Trim(), out high)) {
                        midpoint = (low + high) / 2;
                    }
                }
            }
            return midpoint >= 0;
        }
    }
}
