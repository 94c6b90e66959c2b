/*
 * Answers crop lookup questions from in-memory tables held by LookupDataAccess.Data: MRTN nitrogen
 * rates, N removal, P and K demand, the A2809 crops behind a crop name, legume status and
 * green-manure credits, and crop-sequence checks. The MRTN methods snap the price ratio to a table
 * value, classify the previous crop, filter rows and take Min, Mrtn or Max from the first match,
 * returning 0 after logging when nothing fits. Legume questions go through getA2809Crop or
 * getA2809Crops, which turn a crop name into up to three A2809 crops, and then through
 * isA2809Legume, which reads the 2013 or the older legume table as isA2809_2013 decides. Sequence
 * checks combine isFallSeededCrop, isFallCoverCrop and isLateSummerSeeded, which test substrings
 * of crop names, and return a user message or an empty string when the sequence is allowed.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Dynamic;
using System.Linq;

using BasicDAL;
using DejaDAL;
using SnapPlus.Abstract;
using SnapPlus.LookupDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

namespace SnapPlus
{
    public partial class GetLookup : AbstractSnapPlus
    {
        #region Functions - CropData_MRTN - Private
        /// <summary>
        /// Looks up a 2011-style MRTN rate in CropData_MRTN2011List. The first row matching name,
        /// price-ratio band, subsoil key, previous-crop class and yield class supplies the value,
        /// and MRTNRange picks its Min, Mrtn or Max column. theYear appears only in the log
        /// messages.
        /// </summary>
        private int getCropData_MRTNrec2011(string theCrop, int theYear, double priceRatio, int MRTNRange, 
                                                    string prevA2809Crop, bool isIrrigated, int yieldPotential, string subsoilGroup)
        {
            // theMRTN stays 0 on every failure path, so a 0 result also means no matching row was
            // found.
            int theMRTN = 0;

            TrimIt(ref theCrop);
            TrimIt(ref prevA2809Crop);
            TrimIt(ref subsoilGroup);
            double thePriceRatio = priceRatio;
            List<CropData_MRTN2011> theList = new List<CropData_MRTN2011>();
            // The case-insensitive name match runs first, so an unknown crop stops here with its
            // own log message before any other key is considered.
            theList = LookupDataAccess.Data.CropData_MRTN2011List.FindAll(Item => Item.Name.Equals(theCrop, StringComparison.OrdinalIgnoreCase));
            if (theList.Count <= 0)
            {
                string theMessage = "No MRTN found for crop '" + theCrop + "' in year " + theYear.ToString();
                Log.WriteEntry(theMessage, Log.Error);
                return theMRTN;
            }

            // Snaps the ratio to a table column: up to 0.075 gives 0.05, up to 0.125 gives 0.1, up
            // to 0.175 gives 0.15, above that 0.2. For example 0.11 becomes 0.1, and exactly 0.075
            // becomes 0.05. The row filter compares doubles with Equals, so the table must hold
            // these exact literal values.
            if (priceRatio <= 0.075)
            {
                thePriceRatio = 0.05;
            }
            else if ((priceRatio > 0.075) && (priceRatio <= 0.125))
            {
                thePriceRatio = 0.1;
            }
            else if ((priceRatio > 0.125) && (priceRatio <= 0.175))
            {
                thePriceRatio = 0.15;
            }
            else if (priceRatio > 0.175)
            {
                thePriceRatio = 0.2;
            }

            // The previous crop is classed soyOrSmallGrain when its lower-cased name contains
            // "soybean" or it appears in the small grain list; every other crop is "other".
            int theIndex = indexOfCropData_SmallGrainListList(prevA2809Crop);

            string prevCrop = "other";
            if ((ToLowerIt(prevA2809Crop).Contains("soybean")) || (theIndex >= 0))
            {
                prevCrop = "soyOrSmallGrain";
            }

            // On irrigated ground outside subsoil group E, yield potential 3 or 4 is raised to 1,
            // which puts the field in the "1,2" yield class below.
            if (isIrrigated && (!subsoilGroup.Equals("E")))
            {
                if ((yieldPotential == 3) || (yieldPotential == 4))
                {
                    yieldPotential = 1;
                }
            }

            // The yield class is a text key that must equal the table's: potentials 1 and 2 give
            // "1,2", any other number gives "3,4".
            string classStr = "3,4";
            if ((yieldPotential == 1) || (yieldPotential == 2))
            {
                classStr = "1,2";
            }

            // Subsoil group E has its own rows keyed by irrigation: the previous crop becomes
            // "Irrigation" and the yield key becomes "true" or "false" from isIrrigated. Every
            // other group is replaced by the combined key "A,B,C,D,O,X", so all non-E groups share
            // those rows, and the log message below shows the combined key, not the caller's
            // group.
            if (subsoilGroup.Equals("E"))
            {
                prevCrop = "Irrigation";
                if (!isIrrigated)
                {
                    classStr = "false";
                }
                else
                {
                    classStr = "true";
                }
            }
            else
            {
                subsoilGroup = "A,B,C,D,O,X";
            }

            // All four keys must match. Subsoil group and yield class compare case-sensitively,
            // while the previous crop ignores case.
            theList = theList.FindAll(Item => Item.PriceRatio.Equals(thePriceRatio)
                                         && Item.SubsoilGroup.Equals(subsoilGroup) 
                                         && Item.PrevCrop.Equals(prevCrop, StringComparison.OrdinalIgnoreCase) 
                                         && Item.YieldPotential.Equals(classStr));
            if (theList.Count <= 0)
            {
                string theMessage = "No MRTN found for crop " + theCrop + " " + subsoilGroup + " in year " + theYear.ToString();
                Log.WriteEntry(theMessage, Log.Error);
                return theMRTN;
            }
            else
            {
                // 0 selects Min, 1 selects Mrtn, and 2 or any other value selects Max. Only the
                // first matching row is read, so later duplicates have no effect.
                switch (MRTNRange)
                {
                    case 0:
                        theMRTN = theList[0].Min;
                        break;
                    case 1:
                        theMRTN = theList[0].Mrtn;
                        break;
                    case 2:
                        theMRTN = theList[0].Max;
                        break;
                    default:
                        theMRTN = theList[0].Max;
                        break;
                }
            }

            return theMRTN;
        }   // private int getCropData_MRTNrec2011(string theCrop, int theYear, double priceRatio, int MRTNRange, string prevA2809Crop, bool isIrrigated, int yieldPotential, string subsoilGroup)

        /// <summary>
        /// Looks up a 2013 corn MRTN rate. It returns 0 unless the year uses the 2013 A2809 version
        /// and the crop uses corn MRTN. A crop found in CropData_MRTN2013List that also uses wheat
        /// MRTN is handed to getCropData_MRTNWheatRec2013 with the same arguments. Otherwise the
        /// method snaps the price ratio, classifies the previous crop and takes Min, Mrtn or Max
        /// from the first matching row.
        /// </summary>
        private int getCropData_MRTNCornRec2013(string theCrop, int theYear, double priceRatio, int MRTNRange, 
                                                    string prevA2809Crop, bool isIrrigated, string yieldPotential, string subsoilGroup)
        {
            int theMRTN = 0;

            TrimIt(ref theCrop);
            TrimIt(ref prevA2809Crop);
            TrimIt(ref subsoilGroup);
            TrimIt(ref yieldPotential);

            if ((!isA2809_2013(theYear)) || (!getCropData_UsesCornMRTN(theCrop, theYear)))
            {
                return theMRTN;
            }

            double thePriceRatio = priceRatio;

            List<CropData_MRTN2013> theList = new List<CropData_MRTN2013>();
            theList = LookupDataAccess.Data.CropData_MRTN2013List.FindAll(Item => Item.Name.Equals(theCrop, StringComparison.OrdinalIgnoreCase));
            if (theList.Count <= 0)
            {
                string theMessage = "No MRTN found for crop " + theCrop + " in year " + theYear.ToString();
                Log.WriteEntry(theMessage, Log.Error);
                return theMRTN;
            }

            // The wheat test runs only after the corn test has passed and the crop has been found
            // in the 2013 list. The wheat method repeats its own version and wheat checks before
            // it looks anything up.
            if (getCropData_UsesWheatMRTN(theCrop, theYear))
            {
                return getCropData_MRTNWheatRec2013(theCrop, theYear, priceRatio, MRTNRange, prevA2809Crop, isIrrigated, (yieldPotential), subsoilGroup);
            }

            // Uses the same bands as the 2011 method. For example 0.14 becomes 0.15, and 0.2 falls
            // above 0.175 and becomes 0.2.
            if (priceRatio <= 0.075)
            {
                thePriceRatio = 0.05;
            }
            else if ((priceRatio > 0.075) && (priceRatio <= 0.125))
            {
                thePriceRatio = 0.1;
            }
            else if ((priceRatio > 0.125) && (priceRatio <= 0.175))
            {
                thePriceRatio = 0.15;
            }
            else if (priceRatio > 0.175)
            {
                thePriceRatio = 0.2;
            }

            int theIndex = indexOfCropData_SmallGrainListList(prevA2809Crop);

            string prevCrop = "other";
            if ((ToLowerIt(prevA2809Crop).Contains("soybean")) || (theIndex >= 0))
            {
                prevCrop = "soyOrSmallGrain";
            }

            // Subsoil group S rows are keyed by irrigation: the previous crop becomes "Irrigated"
            // and the caller's yield potential is replaced by the text "true" or "false".
            if (subsoilGroup.Equals("S"))
            {
                prevCrop = "Irrigated";
                yieldPotential = (isIrrigated) ? "true" : "false";
            }

            if (theList.Count >= 0)
            {
                // SubsoilGroup is matched with Contains, so a row whose group string lists several
                // groups, such as "A,B", serves a request for "A". An empty request string is
                // contained in every row's group. Yield potential and previous crop compare
                // ignoring case.
                theList = theList.FindAll(Item => Item.PriceRatio.Equals(thePriceRatio) 
                                             && Item.SubsoilGroup.Contains(subsoilGroup)
                                             && Item.PrevCrop.Equals(prevCrop, StringComparison.OrdinalIgnoreCase)
                                             && Item.YieldPotential.Equals(yieldPotential, StringComparison.OrdinalIgnoreCase));
                if (theList.Count <= 0)
                {
                    string theMessage = "No MRTN found for crop " + theCrop + " " + subsoilGroup + " in year " + theYear.ToString();
                    Log.WriteEntry(theMessage, Log.Error);
                    return theMRTN;
                }
                else
                {
                    // Same column choice as the 2011 method: 0 gives Min, 1 gives Mrtn, anything
                    // else gives Max, all taken from the first matching row.
                    switch (MRTNRange)
                    {
                        case 0:
                            theMRTN = theList[0].Min;
                            break;
                        case 1:
                            theMRTN = theList[0].Mrtn;
                            break;
                        case 2:
                            theMRTN = theList[0].Max;
                            break;
                        default:
                            theMRTN = theList[0].Max;
                            break;
                    }
                }
            }
            return theMRTN;
        }   // private int getCropData_MRTNCornRec2013(string theCrop, int theYear, double priceRatio, int MRTNRange, string prevA2809Crop, bool isIrrigated, string yieldPotential, string subsoilGroup)

        /// <summary>
        /// Looks up a 2013 wheat MRTN rate in CropData_MRTN2013List. It returns 0 unless the year
        /// uses the 2013 A2809 version and the crop uses wheat MRTN. It then snaps the price ratio
        /// to a finer scale than corn, classifies the previous crop and takes Min, Mrtn or Max from
        /// the first row that fits.
        /// </summary>
        private int getCropData_MRTNWheatRec2013(string theCrop, int theYear, double priceRatio, int MRTNRange, 
                                                    string prevA2809Crop, bool isIrrigated, string yieldPotential, string subsoilGroup)
        {
            int theMRTN = 0;

            TrimIt(ref theCrop);
            TrimIt(ref prevA2809Crop);
            TrimIt(ref subsoilGroup);
            TrimIt(ref yieldPotential);

            if ((!isA2809_2013(theYear)) || (!getCropData_UsesWheatMRTN(theCrop, theYear)))
            {
                return theMRTN;
            }

            double thePriceRatio = priceRatio;

            List<CropData_MRTN2013> theList = new List<CropData_MRTN2013>();
            theList = LookupDataAccess.Data.CropData_MRTN2013List.FindAll(Item => Item.Name.Equals(theCrop, StringComparison.OrdinalIgnoreCase));
            if (theList.Count <= 0)
            {
                string theMessage = "No MRTN found for crop " + theCrop + " in year " + theYear.ToString();
                Log.WriteEntry(theMessage, Log.Error);
                return theMRTN;
            }

            // Wheat bands sit around 0.05, 0.075, 0.1 and 0.125, with edges halfway between: up to
            // 0.0625 gives 0.05, up to 0.0875 gives 0.075, up to 0.1125 gives 0.1, and above that
            // 0.125. For example 0.09 becomes 0.1.
            if (priceRatio <= 0.0625)
            {
                thePriceRatio = 0.05;
            }
            else if ((priceRatio > 0.0625) && (priceRatio <= 0.0875))
            {
                thePriceRatio = 0.075;
            }
            else if ((priceRatio > 0.0875) && (priceRatio <= 0.1125))
            {
                thePriceRatio = 0.1;
            }
            else if (priceRatio > 0.1125)
            {
                thePriceRatio = 0.125;
            }

            int theIndex = indexOfCropData_SmallGrainListList(prevA2809Crop);

            // Here the fallback previous-crop class is "corn" rather than "other"; soybean or
            // small-grain predecessors still give soyOrSmallGrain.
            string prevCrop = "corn";
            if ((ToLowerIt(prevA2809Crop).Contains("soybean")) || (theIndex >= 0))
            {
                prevCrop = "soyOrSmallGrain";
            }

            if (theList.Count >= 0)
            {
                // The subsoil group must match exactly here, unlike the Contains test in the corn
                // method. A row whose PrevCrop is "all" fits any previous crop.
                theList = theList.FindAll(Item => Item.PriceRatio.Equals(thePriceRatio)
                                         && Item.SubsoilGroup.Equals(subsoilGroup)
                                         && (Item.PrevCrop.Equals("all", StringComparison.OrdinalIgnoreCase) 
                                              || Item.PrevCrop.Equals(prevCrop, StringComparison.OrdinalIgnoreCase)));
                if (theList.Count <= 0)
                {
                    string theMessage = "No MRTN found for crop " + theCrop + " " + subsoilGroup + " in year " + theYear.ToString();
                    Log.WriteEntry(theMessage, Log.Error);
                    return theMRTN;
                }
                else
                {
                    // 0 gives Min, 1 gives Mrtn, and other values give Max. When both an "all" row
                    // and a specific previous-crop row match, whichever comes first in the table
                    // is used.
                    switch (MRTNRange)
                    {
                        case 0:
                            theMRTN = theList[0].Min;
                            break;
                        case 1:
                            theMRTN = theList[0].Mrtn;
                            break;
                        case 2:
                            theMRTN = theList[0].Max;
                            break;
                        default:
                            theMRTN = theList[0].Max;
                            break;
                    }
                }
            }
            return theMRTN;
        }   // private int getCropData_MRTNWheatRec2013(string theCrop, int theYear, double priceRatio, int MRTNRange, string prevA2809Crop, bool isIrrigated, string yieldPotential, string subsoilGroup)

        #endregion Functions - CropData_MRTN- Private

        #region Functions - CropData_SmallGrainList
        /// <summary>
        /// Determines the index of a A2809 crop in the List(CropData_SmallGrainList). Returns -1 if the crop is not found in the List.
        /// </summary>
        /// <param name="theCrop">An A2809 Crop from the CropData_MRTN list.</param>
        /// <returns>An integer ranging from -1 to the size of the List - 1</returns>
        public int indexOfCropData_SmallGrainListList(string theCrop)
        {
            // FindIndex returns the position of the first case-insensitive name match, or -1. The
            // MRTN methods only test whether the result is non-negative.
            return LookupDataAccess.Data.CropData_SmallGrainListList.FindIndex(Item => Item.Name.Equals(theCrop, StringComparison.OrdinalIgnoreCase));
        }   // public int indexOfCropData_SmallGrainListList(string theCrop)
        #endregion Functions - CropData_SmallGrainList

        #region Functions - CropData_NRemoval
        /// <summary>
        /// Gets the A2809 N removal data for a crop.
        /// </summary>
        /// <param name="theCrop">A crop in SNAP</param>
        /// <returns>
        /// Returns CropData_NRemoval2013 class with a requested crop, or null if not found.
        /// </returns>
        public CropData_NRemoval2013 getCropData_NRemoval2013(string theCrop)
        {
            // Find returns the first case-insensitive name match, or null when there is none, so
            // callers must handle null.
            return LookupDataAccess.Data.CropData_NRemoval2013List.Find(f => f.cropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase));
        }   // public CropData_NRemoval2013 getCropData_NRemoval2013(string theCrop)
        #endregion Functions - CropData_NRemoval

        #region Functions - CropData_PKDemand
        /// <summary>
        /// Gets the A2809 P2O5 and K2O demand for a crop.
        /// </summary>
        /// <param name="cropName">A crop in SNAP</param>
        /// <param name="cropYear">The crop year, used to pick the A2809 version</param>
        /// <returns>
        /// Returns zero if the crop is empty or not found in the list, otherwise the PK demand of the crop.
        /// </returns>
        public int getCropData_PKDemand(string cropName, int cropYear)
        {
            // Returns 0 when the name is empty or not found in the table the year selects.
            int thePKDemand = 0;

            TrimIt(ref cropName);

            if (Parsers.Data.isEmptyOrNone(cropName))
            {
                return thePKDemand;
            }

            // The crop year chooses the 2013 crop table or the older one. The first
            // case-insensitive name match gives the demand, so duplicate rows after it are
            // ignored.
            if (isA2809_2013(cropYear))
            {
                List<CropData_Crops2013> theList = LookupDataAccess.Data.CropData_Crops2013List.FindAll(Item => Item.Name.Equals(cropName, StringComparison.OrdinalIgnoreCase));
                if (theList.Count > 0)
                {
                    thePKDemand = theList[0].PKDemand;
                }
            }
            else
            {
                List<CropData_Crops> theList = LookupDataAccess.Data.CropData_CropsList.FindAll(Item => Item.Name.Equals(cropName, StringComparison.OrdinalIgnoreCase));
                if (theList.Count > 0)
                {
                    thePKDemand = theList[0].PKDemand;
                }
            }
            return thePKDemand;
        }   // public int getCropData_PKDemand(string cropName, int cropYear)
        #endregion Functions - CropData_PKDemand

        #region Functions - CropData_R2Management
        /// <summary>
        /// Builds the distinct list of R2 crop names: each name is trimmed, blank names are
        /// skipped, and the result is sorted with the default string comparison.
        /// </summary>
        public List<string> fillR2CropList()
        {
            List<string> theStrings = new List<string>();
            foreach (CropData_R2Management tdata in LookupDataAccess.Data.CropData_R2ManagementList)
            {
                string value = tdata.CropName.Trim();
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // IndexOf compares case-sensitively, so two names that differ only in case are
                    // both kept.
                    if ((theStrings.IndexOf(value) < 0))
                    {
                        theStrings.Add(value);
                    }
                }
            }
            theStrings.Sort();
            return theStrings;
        }   // public List<string> fillR2CropList()

        /* CropData_R2Management
         * CropName     A2809_Crop    A2809_Crop2   R2_Zone    LegumeCoverCrop       FieldCropType
         * -------------------------------------------------------------------------------------------
        */
        /// <summary>
        /// 1. whichCrop == 1 implies Crop_1
        /// 2. whichCrop == 2 implies Crop_2
        /// 3. any other whichCrop implies LegumeCoverCrop
        /// </summary>
        public string getA2809Crop(string theCrop, int cropYear, int whichCrop)
        {
            // An empty input or "No change" returns an empty string without logging. A name
            // missing from the R2 table also returns an empty string, after logging. cropYear
            // appears only in the log text.
            string a2809Crop = "";

            if (Parsers.Data.isEmptyOrNone(theCrop))
            {
                return a2809Crop;
            }
            if (theCrop.Equals("No change", StringComparison.OrdinalIgnoreCase))
            {
                return a2809Crop;
            }

            string theLogMessage = "getA2809Crop(" + theCrop + ", " + cropYear.ToString() + ", " + whichCrop.ToString() + ") - ";

            // Uses the first record whose CropName matches ignoring case. whichCrop 1 gives
            // A2809Crop, 2 gives A2809Crop2, and any other value, such as the 3 used by isLegume,
            // gives legumeCoverCrop.
            CropData_R2Management theRecord = LookupDataAccess.Data.CropData_R2ManagementList.Find(Item => Item.CropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase));
            if (theRecord != null)
            {
                if (whichCrop == 1)
                {
                    a2809Crop = theRecord.A2809Crop;
                }
                else if (whichCrop == 2)
                {
                    a2809Crop = theRecord.A2809Crop2;
                }
                else
                {
                    a2809Crop = theRecord.legumeCoverCrop;
                }
            }
            else
            {
                theLogMessage += "Can't find crop";

                if (!Parsers.Data.isEmptyOrNone(theCrop) && !theCrop.Equals("No change", StringComparison.OrdinalIgnoreCase))
                {
                    Log.WriteEntry(theLogMessage, DebugLevel, Log.Error);
                }
                else
                {
                    Log.WriteEntry(theLogMessage, 3, Log.Info);
                }
            }
            return a2809Crop;
        }   // public string getA2809Crop(string theCrop, int cropYear, int whichCrop)        
        #endregion Functions - CropData_R2Management

        #region Functions - CropData_LegumeCredits
        /// <summary>
        /// Gives the fixed green-manure N credit range for a legume. The name must start with
        /// "Alfalfa" or "Red Clover", ignoring case, or the result is "na" with both bounds 0.
        /// reGrowth 1 gives a flat 40. Otherwise alfalfa gives 60 to 100 and red clover gives 50 to
        /// 80. The returned text shows the bounds, for example "60 to 100", and the out values
        /// carry the numbers.
        /// </summary>
        public string getGreenCreditRange(string theCrop, int reGrowth, out int creditLower, out int creditUpper)
        {
            creditLower = 0;
            creditUpper = 0;
            if (!(theCrop.StartsWith("Alfalfa", StringComparison.OrdinalIgnoreCase) || theCrop.StartsWith("Red Clover", StringComparison.OrdinalIgnoreCase)))
            {
                return "na";
            }
            // reGrowth is compared only with 1; 0, 2 or any other value falls through to the
            // crop-specific range.
            if (reGrowth.Equals(1))
            {
                creditLower = 40;
                creditUpper = 40;
                return creditLower.ToString();
            }
            if (theCrop.StartsWith("Alfalfa", StringComparison.OrdinalIgnoreCase))
            {
                creditLower = 60;
                creditUpper = 100;
            }
            else if (theCrop.StartsWith("Red Clover", StringComparison.OrdinalIgnoreCase))
            {
                creditLower = 50;
                creditUpper = 80;
            }
            else
            {
                creditLower = 0;
                creditUpper = 0;
                return "na";
            }
            return creditLower.ToString() + " to " + creditUpper.ToString();
        }   // public string getGreenCreditRange(string theCrop, int reGrowth, out int creditLower, out int creditUpper)

        /* CropData_LegumeCredits
         * Key Column   CropName        Columns                                 Rows
         * Output       N Credit field  Alfalfa, % of regrown 1, greenN         logic (0, <original>, other)
         * Location     95th percential (40, 60,   50)                          (40, 100, 80)                      
        */
        public double getGreenCreditN(string theCrop, int reGrowth)
        {
            // Turns an R2 crop name into its legume cover crop and returns the lower bound from
            // getGreenCreditRange as a double. For example, a record whose legumeCoverCrop starts
            // with "Red Clover" gives 50.0 with reGrowth 0 and 40.0 with reGrowth 1. A crop not
            // found, or a cover crop that is neither alfalfa nor red clover, gives 0.0.
            int creditLower = 0;
            int creditUpper = 0;

            // Unlike the other R2 lookups in this class, this name match is case-sensitive.
            CropData_R2Management m0 = LookupDataAccess.Data.CropData_R2ManagementList.Find(f => f.CropName.Equals(theCrop));
            if (m0 != null)
            {
                string lookupCrop = m0.legumeCoverCrop;

                getGreenCreditRange(lookupCrop, reGrowth, out creditLower, out creditUpper);
            }
            return Convert.ToDouble(creditLower);
        }   // public double getGreenCreditN(string theCrop, int reGrowth)
        #endregion Functions - CropData_LegumeCredits

        #region Functions - CropData_CropsMap
        /// <summary>
        /// Gets the A2809 crops of a crop in a zone.
        /// </summary>
        /// <param name="theCrop">Crop Name</param>
        /// <param name="theZone">R2 zone</param>
        /// <param name="crop1">The first A2809 crop</param>
        /// <param name="crop2">The second A2809 crop</param>
        /// <returns>
        /// * 0: No crops found, 
        /// * 1: only crop 1 found,
        /// * 2: crop 1 and crop 2 found.
        /// </returns>
        public int getA2809Crops(string theCrop, int theZone, out string crop1, out string crop2)
        {
            // Both outputs start as "None" and the mode as 0, and they stay that way when TrimIt
            // returns true or no record matches.
            crop1 = "None";
            crop2 = "None";
            int outputMode = 0;
            if (TrimIt(ref theCrop))
            {
                return outputMode;
            }
            // A record must match the crop name ignoring case and the zone exactly. The mode
            // depends only on crop2: 1 when isEmptyOrNone holds for it, 2 otherwise. For example,
            // a record with a filled first crop and an empty second crop gives 1.
            CropData_R2Management m0 = LookupDataAccess.Data.CropData_R2ManagementList.Find(Item =>Item.CropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase) && Item.Zone.Equals(theZone));
            if (m0 != null)
            {
                crop1 = m0.A2809Crop;
                crop2 = m0.A2809Crop2;

                if (Parsers.Data.isEmptyOrNone(crop2))
                {
                    outputMode = 1;
                }
                else
                {
                    outputMode = 2;
                }
            }
            else
            {
                // A miss on a real crop name is logged as an error at DebugLevel. An empty or "No
                // change" name is logged as info at level 3.
                string theLogMessage = "getA2809Crops(Crop:'" + theCrop + "', Zone:'" + theZone.ToString() + "') - Can't find R2 crop string.";
                if (!Parsers.Data.isEmptyOrNone(theCrop) && !theCrop.Equals("No change", StringComparison.OrdinalIgnoreCase))
                {
                    Log.WriteEntry(theLogMessage, DebugLevel, Log.Error);
                }
                else
                {
                    Log.WriteEntry(theLogMessage, 3, Log.Info);
                }
            }
            return outputMode;
        }   // public int getA2809Crops(string theCrop, int theZone, out string crop1, out string crop2)

        /// <summary>
        /// Does the same mapping without the zone filter: the first record with the name in any
        /// zone is used. A miss on a real crop name is logged as a warning at level 2 rather than
        /// an error.
        /// </summary>
        public int getA2809Crops(string theCrop, out string crop1, out string crop2)
        {
            crop1 = "None";
            crop2 = "None";
            int outputMode = 0;
            if (TrimIt(ref theCrop))
            {
                return outputMode;
            }
            CropData_R2Management m0 = LookupDataAccess.Data.CropData_R2ManagementList.Find(Item => Item.CropName.Equals(theCrop, StringComparison.OrdinalIgnoreCase));
            if (m0 != null)
            {
                crop1 = m0.A2809Crop;
                crop2 = m0.A2809Crop2;

                if (Parsers.Data.isEmptyOrNone(crop2))
                {
                    outputMode = 1;
                }
                else
                {
                    outputMode = 2;
                }
            }
            else
            {
                string theLogMessage = "getA2809Crops(Crop:'" + theCrop + "') - Can't find R2 crop string.";
                if (!Parsers.Data.isEmptyOrNone(theCrop) && !theCrop.Equals("No change", StringComparison.OrdinalIgnoreCase))
                {
                    Log.WriteEntry(theLogMessage, 2, Log.Warning);
                }
                else
                {
                    Log.WriteEntry(theLogMessage, 3, Log.Info);
                }
            }
            return outputMode;
        }   // public int getA2809Crops(string theCrop, out string crop1, out string crop2)
        #endregion Functions - CropData_CropsMap

        #region Functions - CropData_Legumes
        public bool isLegume(string theCrop, LegumeType justHay, SeedingYearType isSeeding)
        {
            // Uses A2809_VersionYear as the crop year, so that value decides between the 2013 and
            // the older tables.
            return (isLegume(theCrop, A2809_VersionYear, justHay, isSeeding));
        }   // public bool isLegume(string theCrop, LegumeType justHay, SeedingYearType isSeeding)
        public bool isLegume(string theCrop, int cropYear, LegumeType justHay, SeedingYearType isSeeding)
        {
            // A crop counts as a legume when its first A2809 crop, its second, or its legume cover
            // crop (whichCrop 3) passes isA2809Legume with the same filters. Evaluation stops at
            // the first true, and each getA2809Crop call on an unknown name logs on its own.
            return ((isA2809Legume(getA2809Crop(theCrop, cropYear, 1), cropYear, justHay, isSeeding))
                 || (isA2809Legume(getA2809Crop(theCrop, cropYear, 2), cropYear, justHay, isSeeding))
                 || (isA2809Legume(getA2809Crop(theCrop, cropYear, 3), cropYear, justHay, isSeeding)));
        }   // public bool isLegume(string theCrop, int cropYear, LegumeType justHay, SeedingYearType isSeeding)

        /// <summary>
        /// Returns true if A2809 Crop is a (hay) Legume.  The hay specification is optional.
        /// Any A2809 crop containing "Alfalfa seeding" is looked up as "Alfalfa seeding".
        /// </summary>
        /// <param name="A2809Crop">A2809 Crop</param>
        /// <param name="cropYear">The crop year, used to pick the A2809 version</param>
        /// <param name="justHay">Hay, NonHay or All</param>
        /// <param name="justSeeding">Seeding, Established or BothSeedingAndEstablished</param>
        /// <returns>returns true or false</returns>
        public bool isA2809Legume(string A2809Crop, int cropYear, LegumeType justHay = LegumeType.All, SeedingYearType justSeeding = SeedingYearType.BothSeedingAndEstablished)
        {
            // Defaults to false, which is also the answer for empty input, for a crop missing from
            // the table and after any exception.
            bool theOutput = false;

            if (Parsers.Data.isEmptyOrNone(A2809Crop))
            {
                return theOutput;
            }
            if (A2809Crop.IndexOf("Alfalfa seeding", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                A2809Crop = "Alfalfa seeding";
            }

            bool isOrNotHay = false;
            bool isSeedingPart = false;

            try
            {
                // The crop year picks the 2013 or the older legume table. Only the first
                // case-insensitive match is read, and a crop absent from the table returns false
                // before any filter is applied.
                if (isA2809_2013(cropYear))
                {
                    List<CropData_Legumes2013> theListC = LookupDataAccess.Data.CropData_Legumes2013List.FindAll(item => item.Legume.Equals(A2809Crop, StringComparison.OrdinalIgnoreCase));
                    if (theListC.Count > 0)
                    {
                        isOrNotHay = theListC[0].IsHay;
                        isSeedingPart = theListC[0].IsSeeding;
                    }
                    else
                    {
                        return theOutput;
                    }
                }
                else
                {
                    List<CropData_Legumes> theList = LookupDataAccess.Data.CropData_LegumesList.FindAll(item => item.Legume.Equals(A2809Crop, StringComparison.OrdinalIgnoreCase));
                    if (theList.Count > 0)
                    {
                        isOrNotHay = theList[0].IsHay;
                        isSeedingPart = theList[0].IsSeeding;
                    }
                    else
                    {
                        return theOutput;
                    }
                }

                // NonHay ignores the seeding filter. All with BothSeedingAndEstablished is true for any crop
                // listed in the legume table.
                switch (justHay)
                {
                    // Hay requires IsHay and then applies the seeding filter: Seeding needs
                    // IsSeeding, and Established needs it false. For example, a hay row with
                    // IsSeeding true passes Hay with Seeding or BothSeedingAndEstablished but
                    // fails Hay with Established.
                    case LegumeType.Hay:
                        switch (justSeeding)
                        {
                            case SeedingYearType.Seeding:       theOutput = isOrNotHay && isSeedingPart;    break;
                            case SeedingYearType.Established:    theOutput = isOrNotHay && !isSeedingPart;   break;
                            case SeedingYearType.BothSeedingAndEstablished:      theOutput = isOrNotHay;                     break;
                        }
                        break;
                    case LegumeType.NonHay:
                        theOutput = !isOrNotHay;
                        break;
                    case LegumeType.All:
                        // With All the hay flag is ignored and only the seeding filter counts. A
                        // justHay or justSeeding value outside the listed cases leaves the result
                        // false.
                        switch (justSeeding)
                        {
                            case SeedingYearType.Seeding:       theOutput = isSeedingPart;      break;
                            case SeedingYearType.Established:    theOutput = !isSeedingPart;     break;
                            case SeedingYearType.BothSeedingAndEstablished:      theOutput = true;               break;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Any exception during the lookup is logged and answered with false instead of
                // being passed to the caller.
                Log.WriteEntry(e.Message, Log.Error);
                theOutput = false;
            }
            return theOutput;
        }   // public bool isA2809Legume(string A2809Crop, int cropYear, LegumeType justHay, SeedingYearType justSeeding)

        /// <summary>
        /// Determines the legume credit crop used to calculate N credits.
        /// </summary>
        /// <returns>
        /// Returns the A2809 legume crop matching the R2 crop.
        /// </returns>
        public string getLegumeCreditCrop(string r2Crop, int cropYear, LegumeType justHay, SeedingYearType isSeeding)
        {
            // Picks which A2809 crop of an R2 crop earns the legume N credit. Each of the three
            // candidates from getA2809Crop is trimmed and kept only when isA2809Legume accepts it
            // under the given filters. The result is an empty string when none qualifies.
            string theCreditCrop = "";
            string firstCrop = "";
            string lastCrop = "";
            string thirdCrop = "";

            TrimIt(ref r2Crop);

            // Values that isEmptyOrNone accepts become an empty string, which isA2809Legume then
            // rejects, so the candidate is dropped.
            firstCrop  = getA2809Crop(r2Crop, cropYear, 1).Trim();
            if (Parsers.Data.isEmptyOrNone(firstCrop))
            {
                firstCrop = "";
            }
            if (!isA2809Legume(firstCrop, cropYear, justHay, isSeeding))
            {
                firstCrop = "";
            }

            lastCrop   = getA2809Crop(r2Crop, cropYear, 2).Trim();
            if (Parsers.Data.isEmptyOrNone(lastCrop))
            {
                lastCrop = "";
            }
            if (!isA2809Legume(lastCrop, cropYear, justHay, isSeeding))
            {
                lastCrop = "";
            }

            thirdCrop  = getA2809Crop(r2Crop, cropYear, 3).Trim();
            if (Parsers.Data.isEmptyOrNone(thirdCrop))
            {
                thirdCrop = "";
            }
            if (!isA2809Legume(thirdCrop, cropYear, justHay, isSeeding))
            {
                thirdCrop = "";
            }

            // Here's the logic: Use crop 2 if found, otherwise, use crop 3 if found, otherwise, use crop 1

            if (!string.IsNullOrWhiteSpace(lastCrop))
            {
                // For example, an R2 crop whose first crop is not a legume, whose second crop is
                // empty and whose legume cover crop is a legume returns the cover crop. One whose
                // first and second crops are both legumes returns the second crop.
                theCreditCrop = lastCrop;
            }
            else if (!string.IsNullOrWhiteSpace(thirdCrop))
            {
                theCreditCrop = thirdCrop;
            }
            else
            {
                theCreditCrop = firstCrop;
            }
            return theCreditCrop;
        }   // public string getLegumeCreditCrop(string r2Crop, int cropYear, LegumeType justHay, SeedingYearType isSeeding)
        #endregion Functions - CropData_Legumes

        #region Functions - Custom
        /// <summary>
        /// Checks the wrap-around of a rotation. When the first year is fall seeded and the last
        /// year has a cover crop or late-summer seeded legume forage, the user message is returned.
        /// An empty string means the pair is allowed.
        /// </summary>
        public string isBadCropSequence(string firstCrop, string lastCrop)
        {
            string theMessage = "";
            TrimIt(ref firstCrop);
            TrimIt(ref lastCrop);

            if (isFallSeededCrop(firstCrop))
            {
                if ((isFallCoverCrop(lastCrop)) || (isLateSummerSeeded(lastCrop)))
                {
                    theMessage = "A rotation may not start with a fall seeded crop and end with a cover crop or late-summer seeded legume forage.\r\n\r\nPlease change the first or last year's crop.";
                }
            }
            return theMessage;
        }   // public string isBadCropSequence(string firstCrop, string lastCrop)

        /// <summary>
        /// Checks one year against its neighbours and returns the first message that applies, or an
        /// empty string. A fall-seeded thisCrop is checked only against prevCrop, and nextCrop is
        /// examined only when thisCrop is not fall seeded. For example, with a prevCrop that
        /// isFallCoverCrop accepts and winter wheat as thisCrop, the first message is returned
        /// whatever nextCrop is.
        /// </summary>
        public string isBadCropSequence(string prevCrop, string thisCrop, string nextCrop)
        {
            string theMessage = "";
            TrimIt(ref prevCrop);
            TrimIt(ref thisCrop);
            TrimIt(ref nextCrop);

            Data.isFallCoverCrop(thisCrop);

            if (isFallSeededCrop(thisCrop))
            {
                if ((isFallCoverCrop(prevCrop)) || (isLateSummerSeeded(prevCrop)))
                {
                    theMessage = "A fall seeded crop cannot follow a crop with a cover crop or late-summer seeded legume forage.\r\n\r\nPlease change this or last year's crop.";
                }
            }
            else if (isFallSeededCrop(nextCrop))
            {
                if ((isFallCoverCrop(thisCrop)) || (isLateSummerSeeded(thisCrop)))
                {
                    theMessage = "A crop with a cover crop cannot precede a fall seeded crop or late-summer seeded legume forage.\r\n\r\nPlease change this or next year's crop.";
                }
            }
            return theMessage;
        }   // public string isBadCropSequence(string prevCrop, string thisCrop, string nextCrop)


        public bool isLateSummerSeeded(string theCrop)
        {
            // True when the name as given is found in Lists.Data.fallSeededCoverCrops, or when the
            // lower-cased name contains "late-direct seeded legume forage" or "late summer direct
            // seeded legume forage". The list lookup does not lower-case the name.
            string theCropLower = theCrop.ToLower();
            return (Lists.Data.fallSeededCoverCrops.IndexOf(theCrop) >= 0) || (theCropLower.Contains("late-direct seeded legume forage") || theCropLower.Contains("late summer direct seeded legume forage"));
        }   // public bool isLateSummerSeeded(string theCrop)

        public bool isFallSeededCrop(string cropName)
        {
            // Tests substrings of the lower-cased name: winter wheat, wheat winter, winter rye or
            // winter triticale, or alfalfa together with "seeding fall". For example "Alfalfa,
            // seeding fall" counts, but "Alfalfa seeding, fall" does not, because the comma splits
            // the phrase.
            bool fallSeeded = false;
            string theCropLower = ToLowerIt(cropName);
            if (theCropLower.Contains("winter wheat") || theCropLower.Contains("wheat winter") || theCropLower.Contains("winter rye") || theCropLower.Contains("winter triticale")
                || (theCropLower.Contains("alfalfa") && theCropLower.Contains("seeding fall")))
            {
                fallSeeded = true;
            }
            return fallSeeded;
        }   // public bool isFallSeededCrop(string cropName)

        private bool isFallPlantedCrop(string thisCrop)
        {
            bool fallPlanted = false;
            // The test is case-sensitive, so only lower-case "cover" counts, and a name containing
            // just "Cover" is not fall planted.
            if (thisCrop.Contains("cover"))
            {
                fallPlanted = true;
            }
            return fallPlanted;
        }

        public bool isFallCoverCrop(string thisCrop)
        {
            bool fallCoverCrop = false;

            // "small grain cover crop, not harvested", in any case, is never a fall cover crop,
            // even though it contains "cover".
            if (thisCrop.ToLower().Equals("small grain cover crop, not harvested"))
            {
                return fallCoverCrop;
            }
            string cropName = Data.getLegumeCoverCrop(thisCrop);
            // Otherwise a crop qualifies when Data.getLegumeCoverCrop returns a value that
            // isEmptyOrNone rejects, or when its name contains "cover".
            if (!Parsers.Data.isEmptyOrNone(cropName) || isFallPlantedCrop(thisCrop))
            {
                // Names ending in "Seeding Fall" or "seeding, fall" are excluded. The suffix test
                // is case-sensitive, so other casings of these endings still count as cover crops.
                if (!thisCrop.EndsWith("Seeding Fall") && !thisCrop.EndsWith("seeding, fall"))
                {
                    fallCoverCrop = true;
                }
            }
            return fallCoverCrop;
        }   // public bool isFallCoverCrop(string thisCrop)

        public bool isFallCoverCrop(int seasonCode, string prevCrop, string thisCrop)
        {
            bool fallCoverCrop = false;
            // seasonCode 0 checks the previous year's crop; any other code checks this year's
            // crop.
            if (seasonCode == 0)
            {
                fallCoverCrop = isFallCoverCrop(prevCrop);
            }
            else
            {
                fallCoverCrop = isFallCoverCrop(thisCrop);
            }
            return fallCoverCrop;
        }   // public bool isFallCoverCrop(int seasonCode, string prevCrop, string thisCrop)

        /// <summary>
        /// Returns true if crop is not a hay legume.
        /// </summary>
        public bool IsNotHayLegume(string CropName, int CropYear)
        {
            // Picks the legume table by year and is true when any row names the crop exactly,
            // case-sensitively, and is not hay. A crop absent from the table gives false, as does
            // one listed only as hay.
            if (isA2809_2013(CropYear))
            {
                return LookupDataAccess.Data.CropData_Legumes2013List.Find(f => (f.Legume.Equals(CropName) && !f.IsHay)) != null;
            }
            else
            {
                return LookupDataAccess.Data.CropData_LegumesList.Find(f => (f.Legume.Equals(CropName) && !f.IsHay)) != null;
            }
        }   // public bool IsNotHayLegume(string CropName, int CropYear)

        /// <summary>
        /// Returns true if crop is a legumin is found as crop 1 or crop 2.
        /// </summary>
        /// <param name="CropName"></param>
        /// <param name="CropYear"></param>
        /// <returns>bool</returns>
        public bool IsLeguminousFieldCrop(string CropName, int CropYear)
        {
            string theCrop1 = "";
            string theCrop2 = "";
            // Maps the crop through the zone-less getA2809Crops, which leaves both crops as "None"
            // when the crop is unknown.
            Data.getA2809Crops(CropName, out theCrop1, out theCrop2);

            bool cropIs1Legume = false;
            bool cropIs2Legume = false;

            if (isA2809_2013(CropYear))
            {
                List<CropData_Legumes2013> theList = new List<CropData_Legumes2013>();

                if (!Parsers.Data.isEmptyOrNone(theCrop1))
                {
                    // A row counts only when its OverMin and NotOverMin values are equal. The crop
                    // qualifies when one or two such rows exist, and three or more reject it. For
                    // example, two matching rows give true and three give false.
                    theList = LookupDataAccess.Data.CropData_Legumes2013List.FindAll(f => (f.Legume.Equals(theCrop1, StringComparison.OrdinalIgnoreCase) && f.OverMin.Equals(f.NotOverMin)));
                    cropIs1Legume = (theList.Count > 0) && (!(theList.Count > 2));
                }
                if (!Parsers.Data.isEmptyOrNone(theCrop2))
                {
                    theList = LookupDataAccess.Data.CropData_Legumes2013List.FindAll(f => (f.Legume.Equals(theCrop2, StringComparison.OrdinalIgnoreCase) && f.OverMin.Equals(f.NotOverMin)));
                    cropIs2Legume = (theList.Count > 0) && (!(theList.Count > 2));
                }
            }
            else
            {
                List<CropData_Legumes> theList = new List<CropData_Legumes>();

                if (!Parsers.Data.isEmptyOrNone(theCrop1))
                {
                    theList = LookupDataAccess.Data.CropData_LegumesList.FindAll(f => (f.Legume.Equals(theCrop1, StringComparison.OrdinalIgnoreCase) && f.OverMin.Equals(f.NotOverMin)));
                    cropIs1Legume = (theList.Count > 0) && (!(theList.Count > 2));
                }
                if (!Parsers.Data.isEmptyOrNone(theCrop2))
                {
                    theList = LookupDataAccess.Data.CropData_LegumesList.FindAll(f => (f.Legume.Equals(theCrop2, StringComparison.OrdinalIgnoreCase) && f.OverMin.Equals(f.NotOverMin)));
                    cropIs2Legume = (theList.Count > 0) && (!(theList.Count > 2));
                }
            }
            // True when either A2809 crop qualifies. The year picks the 2013 or the older legume
            // table, as in the other legume methods.
            return cropIs1Legume || cropIs2Legume;
        }   // public bool IsLeguminousFieldCrop(string CropName, int CropYear)
        #endregion Functions - Custom
    }   // public class GetLookup : AbstractSnapPlus
}
