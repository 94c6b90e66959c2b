/*
 * Answers lookup questions against in-memory reference tables held by LookupDataAccess.Data:
 * seasonal county rainfall, soluble P, manure production and nutrient rows, grazing days, crop
 * target pH, lime coefficients, plow-depth factors and county lists. Animal descriptions come in
 * two word orders. One is a label that starts with a number and the word after it; the other moves
 * those two words to the end. getAnimalTypeFromLabel, getAnimalLabelFromType and the private
 * getAnimalLabel convert between them, and the manure-production lookups rearrange caller input
 * before matching AnimalLabel. Several lookups choose between two tables through
 * isA2809_2013(cropYear). Lookups that miss return 0, an empty string or list, -1, or a row with
 * IsDirty set.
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
        /// Static instance, created once when the class is initialized.
        /// </summary>
        private static readonly GetLookup instance = new GetLookup();

        /// <summary>
        /// Looks up the county's average rainfall for one season. A blank state falls back to WI. A
        /// county that can't be resolved returns -1, while a county missing from the rainfall
        /// table, or an unrecognised season, logs an error and returns 0, so callers can tell the
        /// two failures apart.
        /// </summary>
        public double getSeasonalRainfall(string season, string state, string county)
        {
            double avgRainfall = 0;
            TrimIt(ref season);
            TrimIt(ref state);
            TrimIt(ref county);
            if (string.IsNullOrWhiteSpace(state))
            {
                state = "WI"; //default to WI
            }
            // logStart is only used as the extra text on the error entries below.
            string logStart = "GetLookup::getSeasonalRainfall(" + season + ", " + state + "," + county + ")";
            StateData theCounty = getStateData(state, county);
            // A record with an Empty ID is treated the same as no record.
            if (theCounty == null || theCounty.ID.Equals(Guid.Empty))
            {
                Logging.Syslog.Log.WriteEntry("getSeasonalRainfall: No county supplied (can't proceed without one)", Logging.Syslog.Log.Error);
                return -1;
            }
            // The match is by county ID, and the first matching row wins.
            ClimateData_ByCounty_AveRainfall cr = LookupDataAccess.Data.ClimateData_ByCounty_AveRainfallList.Find(delegate (ClimateData_ByCounty_AveRainfall f) { return f.CountyID.Equals(theCounty.ID); });
            string errMsg = "County not found in Lookup ClimateData_ByCounty_AveRainfallList ";
            if (cr == null)
            {
                errMsg += "obj=null table count=" + LookupDataAccess.Data.ClimateData_ByCounty_AveRainfallList.Count;
                Logging.Syslog.Log.WriteEntry(errMsg, logStart + " " + theCounty.ID, Logging.Syslog.Log.Error);
            }
            else if (season.Equals(Lists.Data.SeasonStr[0], StringComparison.OrdinalIgnoreCase))
            {
                // Lists.Data.SeasonStr is read by position: index 0 maps to the Fall column, 1 to
                // Winter, 2 to Spring and 3 to Summer, with case ignored. Reordering that list
                // would swap the columns returned.
                avgRainfall = cr.Fall;
            }
            else if (season.Equals(Lists.Data.SeasonStr[1], StringComparison.OrdinalIgnoreCase))
            {
                avgRainfall = cr.Winter;
            }
            else if (season.Equals(Lists.Data.SeasonStr[2], StringComparison.OrdinalIgnoreCase))
            {
                avgRainfall = cr.Spring;
            }
            else if (season.Equals(Lists.Data.SeasonStr[3], StringComparison.OrdinalIgnoreCase))
            {
                avgRainfall = cr.Summer;
            }
            else if (season.Equals("ff Period", StringComparison.OrdinalIgnoreCase))
            {
                avgRainfall = cr.Winter; //use winter for the frost free period
            }
            else
            {
                // Any other season string, including an empty one, logs the same not-found message
                // and leaves the result at 0.
                Logging.Syslog.Log.WriteEntry(errMsg, logStart + " " + theCounty.ID, Logging.Syslog.Log.Error);
            }
            return avgRainfall;
        }

        /// <summary>
        /// Exact, case-sensitive match on RunoffName. The first matching row's Runoff value is
        /// returned, and 0 when no row matches, including a null name, since Equals(null) is false.
        /// </summary>
        public double getSolubleP(string runoffName)
        {
            double solubleP = 0;
            PConfig_SoilSolubleP cr = LookupDataAccess.Data.PConfig_SoilSolublePList.Find(delegate (PConfig_SoilSolubleP Item) { return Item.RunoffName.Equals(runoffName); });
            if (cr != null)
            {
                solubleP = cr.Runoff;
            }
            return solubleP;
        }

        /// <summary>
        /// Converts a number-first label into the stored word order. Example: "1,400 lb Holstein
        /// Cow" loses its comma and splits into four words. Because "1400" parses and the text is
        /// not itself a stored AnimalLabel, it becomes "Holstein Cow 1400 lb". The comma-free input
        /// is returned unchanged when it has fewer than three words, doesn't start with an integer,
        /// or already matches a manure-production AnimalLabel.
        /// </summary>
        public string getAnimalTypeFromLabel(string animalLabel)
        {
            string animalType = "";

            // An empty result is returned whenever Parsers.Data.TrimIt reports true for the label.
            if (Parsers.Data.TrimIt(ref animalLabel)) { return animalType; }
            animalLabel = animalLabel.Replace(",", "");
            // A null separator array splits on any whitespace, and RemoveEmptyEntries drops runs
            // of spaces, so padded labels still yield clean words.
            string[] theLabelParts = animalLabel.Split((string[])null, StringSplitOptions.RemoveEmptyEntries);
            if (theLabelParts.Length < 3)
            {
                return animalLabel; //assume this is a Type string like "Milk Cows-Average"
            }

            //has to start with an integer
            int weight = 0;
            if (!int.TryParse(theLabelParts[0], out weight))
            { 
                return animalLabel; //assume this is a Type string like "Milk Cows-Average"
            }

            //last ditch effort to detect a manure production list item in database
            MiscData_ManureProduction manureProd = LookupDataAccess.Data.MiscData_ManureProductionList.Find(delegate (MiscData_ManureProduction f) { return f.AnimalLabel.Equals(animalLabel); });
            // The lookup uses the comma-free label with a case-sensitive compare. A hit means the
            // text is already in stored order.
            if (manureProd != null)
            {
                return animalLabel; //assume this is a Type string like "Milk Cows-Average"
            }

            //assume label ordering
            for (int i = 2; i < theLabelParts.Length; i++)
            {
                // Words from the third on come first, followed by the leading number and then the
                // word after it.
                animalType += theLabelParts[i] + " ";
            }
            animalType += theLabelParts[0] + " ";
            animalType += theLabelParts[1];

            return animalType.Trim();
        }//end getAnimalTypeFromLabel

        /// <summary>
        /// Inverse of getAnimalTypeFromLabel: it takes the last two words, formats the next-to-last
        /// as a grouped number when it parses, and moves both to the front. Example: "Holstein Cow
        /// 1400 lb" gives end=2, "1400" becomes "1,400" using the current culture's separator, and
        /// the result is "1,400 lb Holstein Cow". "Beef Calf 500 lb" gives "  500 lb Beef Calf",
        /// because only the end is trimmed. Input with fewer than three words, or whose first word
        /// parses as an integer, returns an empty string.
        /// </summary>
        public string getAnimalLabelFromType(string animalType)
        {
            string animalLabel = "";

            if (Parsers.Data.TrimIt(ref animalType)) { return animalLabel; }
            string[] theTypeParts = animalType.Trim().Split((string[])null, StringSplitOptions.RemoveEmptyEntries);
            if (theTypeParts.Length < 3)
            {
                return animalLabel; //can't go here
            }
            //it has to start with a character or its not a valid Type to convert
            int weight = 0;
            // Commas are removed only for this test, so "1,400 lb ..." is recognised as already
            // number-first and rejected.
            if (int.TryParse(theTypeParts[0].Replace(",",""), out weight))
            {
                return animalLabel; //can't go here
            }

            // The text is split again without commas so that a number in the next-to-last position
            // can parse.
            animalType = animalType.Trim().Replace(",", "");
            theTypeParts = animalType.Split((string[])null, StringSplitOptions.RemoveEmptyEntries);
            int end = theTypeParts.Length - 2;
            weight = 0;
            if (int.TryParse(theTypeParts[end], out weight))
            {
                // PadLeft(5) right-aligns weights of up to four digits plus a separator. A word
                // that doesn't parse is kept as written.
                theTypeParts[end] = weight.ToString("N0").PadLeft(5); //add comma
            }
            //assume label ordering
            animalLabel += theTypeParts[end] + " ";
            animalLabel += theTypeParts[end + 1] + " ";
            for (int i = 0; i < end; i++)
            {
                animalLabel += theTypeParts[i] + " ";
            }
            
            return animalLabel.TrimEnd();
        }//end getAnimalLabelFromType

        /// <summary>
        /// Builds display labels for one animal group, filtered by solid or liquid form and by
        /// units appearing inside RateUnits. An empty units string matches every row, since
        /// Contains of an empty string is true. When the group yields nothing, rows in the "Other"
        /// group whose AnimalName equals groupName are used instead. Each AnimalLabel goes through
        /// getAnimalLabelFromType, so a label with fewer than three words, or one starting with a
        /// number, contributes an empty string. Entries are not deduplicated.
        /// </summary>
        public List<string> fillAnimalTypeListFromGroup(string groupName, bool isSolid, string units, bool orderByWeight)
        {
            List<string> theList = new List<string>();
            TrimIt(ref groupName);
            TrimIt(ref units);
            List<MiscData_ManureProduction> objs = LookupDataAccess.Data.MiscData_ManureProductionList.FindAll(delegate (MiscData_ManureProduction Item) { if (Item.AnimalGroup.Equals(groupName)) { if (Item.IsSolid.Equals(isSolid)) return Item.RateUnits.Contains(units); } return false; });
            if (objs.Count.Equals(0))
            {
                objs = LookupDataAccess.Data.MiscData_ManureProductionList.FindAll(delegate (MiscData_ManureProduction Item)
                {
                    if (Item.AnimalGroup.Equals("Other") && Item.AnimalName.Equals(groupName))
                    {
                        if (Item.IsSolid.Equals(isSolid))
                            return Item.RateUnits.Contains(units);
                    }
                    return false;
                });
            }
            if (orderByWeight)
            {
                // OrderBy is stable, so ties keep table order. Without the flag, table order is
                // kept as is.
                objs = objs.OrderBy(o => o.Weight).ThenBy(o => o.AnimalName).ToList();
            }

            foreach (MiscData_ManureProduction item in objs)
            {
                string typeLabel = getAnimalLabelFromType(item.AnimalLabel);
                theList.Add(typeLabel);
            }//end foreach

            return theList;

        }//end fillAnimalTypeListFromGroup

        /// <summary>
        /// Unlike the four-argument overload, group members and matching "Other" rows are gathered
        /// in one pass through isInAnimalGroup, with no form or unit filter. The raw AnimalLabel
        /// text is returned in table order.
        /// </summary>
        public List<string> fillAnimalTypeListFromGroup(string groupName)
        {
            List<string> theList = new List<string>();

            foreach (MiscData_ManureProduction manureProd in LookupDataAccess.Data.MiscData_ManureProductionList.FindAll(delegate (MiscData_ManureProduction Item) { return isInAnimalGroup(Item, groupName); }))
            {
                // IndexOf keeps only the first occurrence of each label, at a cost that grows with
                // the square of the row count.
                if (theList.IndexOf(manureProd.AnimalLabel) < 0)
                {
                    theList.Add(manureProd.AnimalLabel);
                }
            }
            return theList;

        }//end fillAnimalTypeListFromGroup

        /// <summary>
        /// Every distinct AnimalLabel across the whole manure-production table, in order of first
        /// occurrence.
        /// </summary>
        public List<string> fillAnimalLabelList()
        {
            List<string> theList = new List<string>();

            foreach (MiscData_ManureProduction manureProd in LookupDataAccess.Data.MiscData_ManureProductionList)
            {
                string theLabel = manureProd.AnimalLabel;
                if (theList.IndexOf(theLabel) < 0)
                {
                    theList.Add(theLabel);
                }
            }
            return theList;

        }//end fillAnimalLabelList

        /// <summary>
        /// Rows are selected by isAnimalNameMatch. Raw AnimalLabel values are returned in table
        /// order, and duplicates are kept.
        /// </summary>
        public List<string> fillAnimalTypeListFromName(string animalName, bool isSolid, string units)
        {
            List<string> theList = new List<string>();
            TrimIt(ref animalName);
            TrimIt(ref units);

            foreach (MiscData_ManureProduction manureProd in LookupDataAccess.Data.MiscData_ManureProductionList.FindAll(delegate (MiscData_ManureProduction Item) { return isAnimalNameMatch(Item, animalName, isSolid, units); }))
            {
                theList.Add(manureProd.AnimalLabel);
            }
            return theList;

        }//end fillAnimalTypeListFromName

        /// <summary>
        /// True when the row belongs to the group, or is an animal of that name in the "Other"
        /// group.
        /// </summary>
        private bool isInAnimalGroup(MiscData_ManureProduction item, string groupName)
        {
            // Both comparisons are ordinal and case-sensitive.
            return item.AnimalGroup.Equals(groupName) || (item.AnimalGroup.Equals("Other") && item.AnimalName.Equals(groupName));
        }

        /// <summary>
        /// True when the row is that animal, in that form (solid or liquid), with a rate in those
        /// units.
        /// </summary>
        private bool isAnimalNameMatch(MiscData_ManureProduction item, string animalName, bool isSolid, string units)
        {
            // RateUnits.Contains is a case-sensitive substring test, so units appearing inside a
            // longer unit text also match.
            return item.AnimalName.Equals(animalName) && item.IsSolid.Equals(isSolid) && item.RateUnits.Contains(units);
        }

        /// <summary>
        /// Finds the manure-production row for a label, given in either word order because
        /// getAnimalLabel rearranges number-first input, and for the given form. When found, the
        /// list's first matching row is returned with IsDirty cleared. Otherwise a new empty row
        /// with IsDirty true is returned, so callers test IsDirty rather than null. The label
        /// compare here is case-sensitive, unlike in getAnimalManureProductionRate.
        /// </summary>
        public MiscData_ManureProduction getManureProduction(string animalLabel, bool isSolid)
        {
            MiscData_ManureProduction theObj = new MiscData_ManureProduction();
            theObj.IsDirty = true;
            animalLabel = getAnimalLabel(animalLabel);
            List<MiscData_ManureProduction> ds = LookupDataAccess.Data.MiscData_ManureProductionList.FindAll(delegate (MiscData_ManureProduction Item) { return Item.AnimalLabel.Equals(animalLabel) && Item.IsSolid.Equals(isSolid); });
            if (ds.Count > 0)
            {
                theObj = ds[0];
                theObj.IsDirty = false;
            }
            return theObj;
        }//end getManureProduction

        /// <summary>
        /// Rearranges number-first text into the stored AnimalLabel order. Commas are removed and
        /// the text is split on single spaces. When the first word parses as a double, the
        /// remaining words come first, followed by that number and the word after it. Example:
        /// "1,400 lb Holstein Cow" becomes "Holstein Cow 1400 lb". Text not starting with a number
        /// comes back with only its commas removed.
        /// </summary>
        private string getAnimalLabel(string animalType)
        {
            TrimIt(ref animalType);
            animalType = animalType.Replace(",", "");
            // Splitting on a single space keeps empty words where spaces are doubled, and those
            // become extra spaces in the rebuilt text.
            string[] parts = animalType.Split(' ');
            if (parts.Length.Equals(0)) { return animalType; }
            double w = 0;
            if (double.TryParse(parts[0], out w))
            {
                animalType = "";
                for (int i = 2; i < parts.Length; i++)
                {
                    animalType = animalType + parts[i] + " ";
                }
                animalType = animalType + parts[0] + " " + parts[1];
            }
            return animalType;
        }//end getAnimalLabel

        /// <summary>
        /// Returns the Rate of the first row whose AnimalLabel matches case-insensitively after
        /// getAnimalLabel, in the given form, with units inside RateUnits. Returns 0 when no row
        /// matches.
        /// </summary>
        public double getAnimalManureProductionRate(string animalLabel, bool isSolid, string units)
        {
            double rate = 0;
            TrimIt(ref units);
            animalLabel = getAnimalLabel(animalLabel);
            List<MiscData_ManureProduction> ds = LookupDataAccess.Data.MiscData_ManureProductionList.FindAll(delegate (MiscData_ManureProduction Item)
            {
                if (Item.AnimalLabel.Equals(animalLabel, StringComparison.OrdinalIgnoreCase)) { if (Item.IsSolid.Equals(isSolid)) return Item.RateUnits.Contains(units); }
            return false;
            });
            if (ds.Count > 0)
            {
                rate = ds[0].Rate;
            }
            return rate;
        }//end getAnimalManureProductionRate

        /// <summary>
        /// Uses the same label conversion and case-insensitive match, ignoring form and units.
        /// Returns the first matching row's Weight, or 0 when none matches.
        /// </summary>
        public double getAnimalWeight(string animalLabel)
        {
            double weight = 0;
            animalLabel = getAnimalLabel(animalLabel);
            List<MiscData_ManureProduction> ds = LookupDataAccess.Data.MiscData_ManureProductionList.FindAll(delegate (MiscData_ManureProduction Item) { return Item.AnimalLabel.Equals(animalLabel, StringComparison.OrdinalIgnoreCase); });
            if (ds.Count > 0)
            {
                weight = ds[0].Weight;
            }
            return weight;
        }//end getAnimalWeight

        /// <summary>
        /// Finds a nutrient row by manure group, ignoring case. A miss returns a new row with an
        /// Empty ID and IsDirty true. A hit is passed through Calc2nd3rdAvail, and the object that
        /// call returns is marked clean and returned.
        /// </summary>
        public MiscData_ManureNutrient getMiscData_ManureNutrient(string manureGroup)
        {
            MiscData_ManureNutrient theObj = LookupDataAccess.Data.MiscData_ManureNutrientList.Find(delegate (MiscData_ManureNutrient Item) { return Item.ManureGroup.Equals(manureGroup, StringComparison.OrdinalIgnoreCase); });
            if (theObj == null)
            {
                theObj = new MiscData_ManureNutrient();
                theObj.ID = Guid.Empty; //flag it as an invalid object
                theObj.IsDirty = true;
            }
            else { 
                theObj = Calc2nd3rdAvail(theObj);

                theObj.IsDirty = false; }
            return theObj;
        }//end getMiscData_ManureNutrient

        /// <summary>
        /// isA2809_2013 for the crop year decides which nutrient table is listed. Groups come in
        /// table order without deduplication.
        /// </summary>
        public List<string> fillManureGroupsList(int cropYear)
        {
            List<string> theList = new List<string>();
            if (isA2809_2013(cropYear))
            {
                foreach (MiscData_ManureNutrient2013 manureNut in LookupDataAccess.Data.MiscData_ManureNutrient2013List)
                {
                    theList.Add(manureNut.ManureGroup);
                }
            }
            else
            {
                foreach (MiscData_ManureNutrient manureNut in LookupDataAccess.Data.MiscData_ManureNutrientList)
                {
                    theList.Add(manureNut.ManureGroup);
                }
            }
            return theList;
        }//end fillManureGroupsList

        /// <summary>
        /// Uses the same table choice as fillManureGroupsList, keeping only groups that are keys of
        /// Lists.Data.ManureGrazingGroups. The key test follows that dictionary's comparer.
        /// </summary>
        public List<string> fillGrazingNamesList(int cropYear)
        {
            List<string> theList = new List<string>();
            if (isA2809_2013(cropYear))
            {
                foreach (MiscData_ManureNutrient2013 manureNut in LookupDataAccess.Data.MiscData_ManureNutrient2013List)
                {
                    if (Lists.Data.ManureGrazingGroups.ContainsKey(manureNut.ManureGroup))
                    {
                        theList.Add(manureNut.ManureGroup);
                    }
                }
            }
            else
            {
                foreach (MiscData_ManureNutrient manureNut in LookupDataAccess.Data.MiscData_ManureNutrientList)
                {
                    if (Lists.Data.ManureGrazingGroups.ContainsKey(manureNut.ManureGroup))
                    {
                        theList.Add(manureNut.ManureGroup);
                    }
                }
            }
            return theList;
        }//end fillGrazingNamesList

        /// <summary>
        /// Maps a manure group to its ManureType in the table chosen by crop year, ignoring case
        /// and taking the first match. Returns an empty string when none matches.
        /// </summary>
        public string getMiscData_ManureNutrientType(int cropYear, string manureGroup)
        {
            string type = "";
            TrimIt(ref manureGroup);
            if (isA2809_2013(cropYear))
            {
                MiscData_ManureNutrient2013 theObj = LookupDataAccess.Data.MiscData_ManureNutrient2013List.Find(delegate (MiscData_ManureNutrient2013 Item) { return Item.ManureGroup.Equals(manureGroup, StringComparison.OrdinalIgnoreCase); });
                if (theObj != null) type = theObj.ManureType;
            }
            else
            {
                MiscData_ManureNutrient theObj = LookupDataAccess.Data.MiscData_ManureNutrientList.Find(delegate (MiscData_ManureNutrient Item) { return Item.ManureGroup.Equals(manureGroup, StringComparison.OrdinalIgnoreCase); });
                if (theObj != null) type = theObj.ManureType;
            }
            return type;
        }//end getMiscData_ManureNutrientType

        /// <summary>
        /// Reverse of getMiscData_ManureNutrientType: returns the group of the first row whose
        /// ManureType matches, ignoring case, or an empty string when none matches.
        /// </summary>
        public string getMiscData_ManureNutrientGroup(int cropYear, string manureType)
        {
            string group = "";
            TrimIt(ref manureType);
            if (isA2809_2013(cropYear))
            {
                MiscData_ManureNutrient2013 theObj = LookupDataAccess.Data.MiscData_ManureNutrient2013List.Find(delegate (MiscData_ManureNutrient2013 Item) { return Item.ManureType.Equals(manureType, StringComparison.OrdinalIgnoreCase); });
                if (theObj != null) group = theObj.ManureGroup;
            }
            else
            {
                MiscData_ManureNutrient theObj = LookupDataAccess.Data.MiscData_ManureNutrientList.Find(delegate (MiscData_ManureNutrient Item) { return Item.ManureType.Equals(manureType, StringComparison.OrdinalIgnoreCase); });
                if (theObj != null) group = theObj.ManureGroup;
            }
            return group;
        }//end getMiscData_ManureNutrientGroup

        /// <summary>
        /// 2013-table counterpart of getMiscData_ManureNutrient, with the same handling for a miss
        /// and a hit.
        /// </summary>
        public MiscData_ManureNutrient2013 getMiscData_ManureNutrient2013(string manureGroup)
        {
            MiscData_ManureNutrient2013 theObj = LookupDataAccess.Data.MiscData_ManureNutrient2013List.Find(delegate (MiscData_ManureNutrient2013 f) { return f.ManureGroup.Equals(manureGroup, StringComparison.OrdinalIgnoreCase); });
            if (theObj == null)
            {
                theObj = new MiscData_ManureNutrient2013();
                theObj.ID = Guid.Empty; //flag it as an invalid object
                theObj.IsDirty = true;
            }
            else { 
                theObj = Calc2nd3rdAvail(theObj);
                theObj.IsDirty = false; }
            return theObj;
        }//end getMiscData_ManureNutrient2013

        /// <summary>
        /// Returns the ManureType of the group's nutrient row from the crop year's table. The
        /// IsDirty test works because both lookup methods set it false only for rows actually
        /// found, so a miss yields an empty string.
        /// </summary>
        public string getManureSourceAnimalGroupFromType(int cropYear, string manureGroup)
        {
            string animalGroup = "";
            TrimIt(ref manureGroup);
            if (isA2809_2013(cropYear))
            {
                MiscData_ManureNutrient2013 man2013 = getMiscData_ManureNutrient2013(manureGroup);
                if (!man2013.IsDirty)
                {
                    animalGroup = man2013.ManureType;
                }
            }
            else
            {
                MiscData_ManureNutrient man = getMiscData_ManureNutrient(manureGroup);
                if (!man.IsDirty)
                {
                    animalGroup = man.ManureType;
                }
            }
            return animalGroup;
        }//end getManureSourceAnimalGroupFromType

        /// <summary>
        /// A county counts as northern when its WI state record names Spooner or Willow as
        /// RainbinStation, ignoring case. The state is fixed to WI, and an unknown county is not
        /// northern.
        /// </summary>
        public bool isNorthernCounty(string theCounty)
        {
            bool isInRange = false;
            StateData cr = getStateData("WI", theCounty);
            if (cr != null)
            {
                isInRange = cr.RainbinStation.Equals("Spooner",StringComparison.OrdinalIgnoreCase) || cr.RainbinStation.Equals("Willow",StringComparison.OrdinalIgnoreCase);
            }
            return isInRange;
        }//end isNorthernCounty

        /// <summary>
        /// Gives the maximum grazing days for a season in the crop year from DateTimeUtil. "Winter"
        /// runs from December of the prior year into the crop year's spring, and "Grazing" covers
        /// the rest of the crop year. isNorthernCounty shifts both ends of each window. Spring,
        /// Summer, Fall and any unrecognised season give 0.
        /// </summary>
        public int getMaxGrazingDays(string season, string county)
        {
            int days = 0;
            TrimIt(ref county);
            TrimIt(ref season);
            string first = "";
            string last = "";
            int cropYear = DateTimeUtil.getCropYear();
            string cropYearStr = cropYear.ToString();
            if (season.Equals("Winter",StringComparison.OrdinalIgnoreCase))
            {
                // The winter window starts before the new year, so its start uses the prior year
                // and its end uses the crop year.
                string priorYearstr = (cropYear - 1).ToString();
                if (isNorthernCounty(county))
                {

                    first = priorYearstr + "-12-07";
                    last = cropYearStr + "-04-15";
                }
                else
                {
                    first = priorYearstr + "-12-15";
                    last = cropYearStr + "-03-15";
                }
                // The elapsed days are cast to int, dropping any fraction. How the endpoints are
                // counted is decided by DateTimeUtil.getElapsedTimeDays.
                days = (int) DateTimeUtil.getElapsedTimeDays(first, last);
            }//end if winter
            else if (season.Equals("Grazing", StringComparison.OrdinalIgnoreCase))
            {
                // Each grazing window begins on the same month-day its winter window ends and ends
                // where winter begins, so the two seasons share their boundary days.
                if (isNorthernCounty(county))
                {
                    first = cropYearStr + "-04-15";
                    last = cropYearStr + "-12-07";
                }
                else
                {
                    first = cropYearStr + "-03-15";
                    last = cropYearStr + "-12-15";
                }
                days = (int) DateTimeUtil.getElapsedTimeDays(first, last);
            }//end if grazing
            else if (season.Equals("Spring",StringComparison.OrdinalIgnoreCase))
            {
                days = 0;
            }
            else if (season.Equals("Summer",StringComparison.OrdinalIgnoreCase))
            {
                days = 0;
            }
            else if (season.Equals("Fall",StringComparison.OrdinalIgnoreCase))
            {
                days = 0;
            }

            return days;
        }//end getMaxGrazingDays

        /// <summary>
        /// Returns target pH values for a crop, drawn from the 2013 or 2009 data as isA2809_2013
        /// decides. An empty list means no usable crop was found.
        /// </summary>
        public List<double> getCropData_TargetPH(string subsoilGroup, string cropName, int cropYear)
        {
            TrimIt(ref subsoilGroup);
            TrimIt(ref cropName);
            if (isA2809_2013(cropYear))
            {
                return getCropData_TargetPH_2013(subsoilGroup, cropName);
            }
            return getCropData_TargetPH_2009(subsoilGroup, cropName);
        }//end getCropData_TargetPH

        /// <summary>
        /// Calls Data.getA2809Crop with index 1 and then 2 under year 2009, treating each result as
        /// a crop name. A result that is empty or none, is "idle land", or is missing from
        /// LimeRec_CropsList is skipped, and a missing one is logged. The list can therefore hold
        /// zero, one or two values.
        /// </summary>
        private List<double> getCropData_TargetPH_2009(string subsoilGroup, string cropName)
        {
            List<double> tpHList = new List<double>();
            TrimIt(ref subsoilGroup);
            TrimIt(ref cropName);
            for (int i = 1; i < 3; i++)
            {
                string cropN = Data.getA2809Crop(cropName, 2009, i);
                if (Parsers.Data.isEmptyOrNone(cropN)) { continue; }
                if (cropN.Equals("idle land",StringComparison.OrdinalIgnoreCase)) { continue; }
                LimeRec_Crops theCrop = LookupDataAccess.Data.LimeRec_CropsList.Find(delegate (LimeRec_Crops Item) { return Item.cropName.Equals(cropN, StringComparison.OrdinalIgnoreCase); });
                if (theCrop == null)
                {
                    Logging.Syslog.Log.WriteEntry("Crop Lookup: Can't get Target pH for " + cropName + " - A2809=" + cropN, "getCropData_TargetPH", Logging.Syslog.Log.Error);
                    continue;
                }
                // For a crop name containing "potato", the list is cleared before each add, so
                // only the last value found survives.
                if (cropName.IndexOf("potato", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    tpHList.Clear(); //potato is only one.
                }
                // Any subsoil group containing the letter O, ignoring case, counts as organic, for
                // example "O" or "Organic".
                if (subsoilGroup.IndexOf("O", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Organic values of 1 or less are not added, so an organic soil can return
                    // fewer values than the mineral case.
                    if (theCrop.Organic > 1) tpHList.Add(theCrop.Organic);
                }
                else { tpHList.Add(theCrop.Mineral); }
            }//end for i
            return tpHList;
        }//end getCropData_TargetPH_2009

        /// <summary>
        /// Follows the same flow as the 2009 version, against CropData_Crops2013List. TargetpHO and
        /// TargetpHM are added without the greater-than-1 filter.
        /// </summary>
        private List<double> getCropData_TargetPH_2013(string subsoilGroup, string cropName)
        {
            List<double> tpHList = new List<double>();
            TrimIt(ref subsoilGroup);
            TrimIt(ref cropName);
            // The caller's name is kept because cropName is overwritten on each pass, and the
            // potato test and log message need the original.
            string origCropName = cropName;
            for (int i = 1; i < 3; i++)
            {
                cropName = Data.getA2809Crop(origCropName, 2013, i);
                if (Parsers.Data.isEmptyOrNone(cropName)) { continue; }
                if (cropName.Equals("idle land", StringComparison.OrdinalIgnoreCase)) { continue; }
                CropData_Crops2013 theCrop = LookupDataAccess.Data.CropData_Crops2013List.Find(delegate (CropData_Crops2013 Item) { return Item.Name.Equals(cropName, StringComparison.OrdinalIgnoreCase); });
                if (theCrop == null)
                {
                    Logging.Syslog.Log.WriteEntry("Crop Lookup: Can't get Target pH for " + origCropName + " - A2809=" + cropName, "getCropData_TargetPH", Logging.Syslog.Log.Error);
                    continue;
                }
                if (origCropName.IndexOf("potato", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    tpHList.Clear(); //potato is only one.
                }
                if (subsoilGroup.IndexOf("O", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    tpHList.Add(theCrop.TargetpHO);
                }
                else { tpHList.Add(theCrop.TargetpHM); }
            }//end for i
            return tpHList;
        }//end getCropData_TargetPH_2013

        /// <summary>
        /// Gives a single crop's target pH straight from LimeRec_Crops, with no getA2809Crop
        /// expansion. Organic is used only when soilType equals "organic", ignoring case, and
        /// Mineral otherwise. Returns 0 when the crop is not found.
        /// </summary>
        public double getLimeRecTargetPH(string cropName, string soilType)
        {
            double TpH = 0;
            TrimIt(ref soilType);
            TrimIt(ref cropName);
            LimeRec_Crops theObj = LookupDataAccess.Data.LimeRec_CropsList.Find(delegate (LimeRec_Crops Item) { return Item.cropName.Equals(cropName, StringComparison.OrdinalIgnoreCase); });
            if (theObj != null)
            {
                if (soilType.Equals("organic", StringComparison.OrdinalIgnoreCase))
                {
                    TpH = theObj.Organic;
                }
                else { TpH = theObj.Mineral; }
            }
            return TpH;
        }//end getLimeRecTargetPH

        /// <summary>
        /// Returns c1 to c5 of the LimeRec_TargetPH row nearest TpH, among rows with the given
        /// IsActive flag. Returns five zeros when fewer than two such rows exist.
        /// </summary>
        public double[] getLimeRecCoef(bool isActive, double TpH)
        {
            double[] coefs = new double[5];
            coefs[0] = 0; coefs[1] = 0; coefs[2] = 0; coefs[3] = 0; coefs[4] = 0;
            List<LimeRec_TargetPH> coefsList = LookupDataAccess.Data.LimeRec_TargetPHList.FindAll(delegate (LimeRec_TargetPH Item) { return Item.IsActive.Equals(isActive); });
            if (coefsList.Count < 2) return coefs;

            int foundBelow = -1;
            int foundAbove = -1;
            int ndx = -1;

            // foundBelow is the row with the highest TargetPH at or under TpH, and foundAbove is the
            // first at or over it. foundAbove is found in list order, so the "above" name
            // holds only when the rows are ordered as the table stores them.
            foreach (LimeRec_TargetPH crf in coefsList)
            {
                ndx++;
                if (foundBelow < 0 || crf.TargetPH > coefsList[foundBelow].TargetPH)
                {
                    if (TpH >= crf.TargetPH)
                    {
                        foundBelow = ndx;
                    }
                }
                if (foundAbove < 0)
                {
                    if (TpH <= crf.TargetPH)
                    {
                        foundAbove = ndx;
                    }
                }
            }//end foreach

            //if your pH is under the lowest value, use the lowest value’s coefficients, and if your pH is above the highest value, use the highest value’s coefficients. 
            int bestNdx = 0;
            // When TpH is under every row, foundBelow stays -1 and the first row in list order is
            // used. When it is over every row, foundAbove stays -1 and the last row is used. These
            // are the lowest and highest only when the list is sorted by TargetPH.
            if (foundBelow < 0)  
            { 
                bestNdx = 0; 
            }
            else if (foundAbove < 0)
            {
                bestNdx = coefsList.Count - 1;
            }
            else
            {
                // Example with rows 6.0, 6.3 and 6.6 in that order and TpH 6.4: foundBelow is 6.3
                // and foundAbove is 6.6. The distances are 0.1 and 0.2, so the 6.3 row wins. A tie
                // also goes to the lower row.
                double dif1 = Math.Abs(coefsList[foundBelow].TargetPH - TpH);
                double dif2 = Math.Abs(coefsList[foundAbove].TargetPH - TpH);
                if (dif1 <= dif2) { bestNdx = foundBelow; } else { bestNdx = foundAbove; }
            }

            if (bestNdx >= 0)
            {
                coefs[0] = coefsList[bestNdx].c1;
                coefs[1] = coefsList[bestNdx].c2;
                coefs[2] = coefsList[bestNdx].c3;
                coefs[3] = coefsList[bestNdx].c4;
                coefs[4] = coefsList[bestNdx].c5;
            }
            return coefs;
        }//end getLimeRecCoef

        /// <summary>
        /// Rounds the depth to one decimal, halves away from zero, so 7.25 becomes 7.3. Returns the
        /// Factor of the first row whose inclusive MinDepth to MaxDepth range contains it. Returns
        /// 1 when no row does, which leaves a multiplied amount unchanged.
        /// </summary>
        public double getLimePlowDepthFactor(double plowDepth)
        {
            double factor = 1;
            plowDepth = Math.Round(plowDepth, 1, MidpointRounding.AwayFromZero);
            LimeRec_PlowDepth fac = LookupDataAccess.Data.LimeRec_PlowDepthList.Find(delegate (LimeRec_PlowDepth Item) { return plowDepth >= Item.MinDepth && plowDepth <= Item.MaxDepth; });
            if (fac != null)
            {
                factor = fac.Factor;
            }
            return factor;
        }//end getLimePlowDepthFactor

        /// <summary>
        /// County names in StateDataList order, trimmed, with blank names skipped.
        /// </summary>
        public List<string> fillCountyNamesList()
        {
            List<string> theList = new List<string>();
            foreach (StateData stateD in LookupDataAccess.Data.StateDataList)
            {
                string cName = stateD.Name.Trim();
                if (string.IsNullOrWhiteSpace(cName)) { continue; }
                cName = cName.Replace(" Du ", " du "); //protect against problems with Du..DuBois has same problem in A2809
                theList.Add(cName);
            }
            return theList;
        }//end fillCountyNamesList

        /// <summary>
        /// FIPS codes in StateDataList order, trimmed, with blanks skipped. Each list skips its own
        /// blanks, so positions match fillCountyNamesList only when neither list skips a row.
        /// </summary>
        public List<string> fillCountyFipsList()
        {
            List<string> theList = new List<string>();
            foreach (StateData stateD in LookupDataAccess.Data.StateDataList)
            {
                string cName = stateD.Fips.Trim();
                if (string.IsNullOrWhiteSpace(cName)) { continue; }
                theList.Add(cName);
            }
            return theList;
        }//end fillCountyFipsList

        /// <summary>
        /// Returns the position in StateDataList itself, counting rows the name list skips, or -1
        /// when no name matches. The untrimmed Name is compared ignoring case, so a " du " spelling
        /// from fillCountyNamesList still matches.
        /// </summary>
        public int getIndexOfCounty(string name)
        {
            return LookupDataAccess.Data.StateDataList.FindIndex(delegate (StateData Item) { return Item.Name.Equals(name, StringComparison.OrdinalIgnoreCase); });
        }//end getIndexOfCounty

        /// <summary>
        /// Position of the first CropData_R2ManagementList row whose CropName matches, ignoring
        /// case, or -1 when none does.
        /// </summary>
        public int getIndexOfR2Name(string name)
        {
            return LookupDataAccess.Data.CropData_R2ManagementList.FindIndex(delegate (CropData_R2Management Item) { return Item.CropName.Equals(name, StringComparison.OrdinalIgnoreCase); });
        }//end getIndexOfR2Name

        /// <summary>
        /// Searches the caller's list, not the shared lookup data, after trimming the name. Returns
        /// -1 when no AnimalType matches, ignoring case.
        /// </summary>
        public int getIndexOfAnimalUnitsType(List<MiscData_AnimalUnits> dbObjs, string name)
        {
            TrimIt(ref name);
            return dbObjs.FindIndex(delegate (MiscData_AnimalUnits Item) { return Item.AnimalType.Equals(name, StringComparison.OrdinalIgnoreCase); });
        }//end getIndexOfAnimalUnitsType
    }
}
