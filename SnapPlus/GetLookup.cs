/*
 * Answers nutrient-management lookups, such as soil-test ratings, manure nutrient fractions,
 * fertilizer and animal-unit lists, yield goals and MRTN nitrogen rates, by searching the lists
 * held by LookupDataAccess.Data. Callers reach one shared instance through the static Data
 * property. Most lookups pick between an older table and a 2013 table through isA2809_2013, which
 * looks at both the crop year and the A2809_VersionYear setting. Public entry points trim and
 * normalize their arguments, choose the table version and hand off to private per-version helpers.
 * Where no row matches, they return an empty string, zero, null or a newly created object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using SnapPlus.Abstract;
using static SnapPlus.Logging.Syslog;
using SnapPlus.LookupDAL;
using SnapPlus.Utility;

namespace SnapPlus
{
    public partial class GetLookup : AbstractSnapPlus
    {
        #region Class Variables
        const string exceptionHeader = "GetLookup exception: ";
        /// <summary>
        /// Prefix for the source argument of the warning log in getMiscData_ManureNutrientFraction.
        /// </summary>
        const string className = "GetLookup: ";

        #endregion

        #region Constructor and Instantiation
        string p_productMode = "Production";
        /// <summary>
        /// Holds the table version used by isA2809_2013. The default is the 2013 value, and with
        /// that value the 2013 tables are used for every crop year, whatever the year.
        /// </summary>
        int p_Version = (int)FSpecVersion.TwentyThirteen; // 2013 is default;
        /// <summary>
        /// Don't make this public - always access via Singleton pattern
        /// </summary>
        private GetLookup() { }
        /// <summary>
        /// Main way of accessing GetLookup Singleton
        /// </summary>
        public static GetLookup Data
        {
            get
            {
                // Returns the shared instance field, so every caller sees the same ProductMode and
                // A2809_VersionYear settings.
                return instance;
            }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// The lookup methods read lists held by LookupDataAccess.Data. This call passes the file
        /// name to its Init and returns Init's int result unchanged.
        /// </summary>
        public int InitializeLookup(string filename)
        {
            return LookupDataAccess.Data.Init(filename);
        }
        public string ProductMode
        {
            get
            {
                return p_productMode;
            }
            set
            {
                p_productMode = value;
            }
        }
        /// <summary>
        /// Setting this to anything other than the 2013 enum value lets crop years before 2013 fall
        /// back to the 2009 tables in the interpretation and manure lookups.
        /// </summary>
        public int A2809_VersionYear
        {
            get
            {
                return p_Version;
            }
            set
            {
                p_Version = value;
            }
        }
        /// <summary>
        /// Passes the string by reference so the caller's variable gets the trimmed value. The
        /// returned flag comes straight from Parsers.Data.TrimIt, and callers that see true stop
        /// and return an empty result.
        /// </summary>
        private bool TrimIt(ref string theValue)
        {
            return Parsers.Data.TrimIt(ref theValue);
        }
        /// <summary>
        /// Works on its own copy of the string, so the caller's variable is not changed. ToLower
        /// uses the current culture.
        /// </summary>
        private string ToLowerIt(string theValue)
        {
            TrimIt(ref theValue);
            return theValue.ToLower();
        }

        #endregion

        #region Support methods
        /// <summary>
        /// True when the version setting is the 2013 value, or when the crop year is at or after
        /// it. For example, with the version set to the 2009 value, crop year 2012 gives false and
        /// 2014 gives true.
        /// </summary>
        public bool isA2809_2013(int cropYear)
        {
            return ((Data.A2809_VersionYear == (int)FSpecVersion.TwentyThirteen)
                    || (cropYear >= (int)FSpecVersion.TwentyThirteen));

        }

        /// <summary>
        /// A blank or whitespace state defaults to "WI". State and county must both match without
        /// regard to case, and List.Find returns null when no entry matches.
        /// </summary>
        public StateData getStateData(string stateAbbrev, string county)
        {
            if (string.IsNullOrWhiteSpace(stateAbbrev))
                stateAbbrev = "WI";
            return LookupDataAccess.Data.StateDataList.Find(f => f.StateAbbrev.Equals(stateAbbrev, StringComparison.OrdinalIgnoreCase) 
                && f.Name.Equals(county, StringComparison.OrdinalIgnoreCase));

        }
        #endregion

        #region MiscData_SoilTestInterpretation
        /// <summary>
        /// Gets the soil test interpretation for the given crop year, demand level, subsoil group and nutrient.
        /// </summary>
        /// <param name="cropYear"></param>
        /// <param name="PKDemand">Enumeration - 0-4</param>
        /// <param name="subsoilGroup">letter - A - K </param>
        /// <param name="PorK">P or K</param>
        /// <param name="pTest"></param>
        /// <returns></returns>
        public string getMiscData_PKInterp(int cropYear,int PKDemand, string subsoilGroup,string PorK, double pTest)
        {
            // Empty string is the result for a blank subsoil group, a rounded test value of zero
            // or below, or no matching row.
            string theMiscData = "";
            if(TrimIt(ref subsoilGroup))
                return theMiscData;

            // Rounds the test half away from zero before the range search, so 14.5 becomes 15 and
            // 14.4 becomes 14.
            int testValue=Convert.ToInt32(Math.Round(pTest,0,MidpointRounding.AwayFromZero));
            // A test that rounds to 0 or below never reaches the tables. A pTest of 0.4, for
            // example, returns "".
            if (testValue > 0)
            {
                if(isA2809_2013(cropYear))
                    theMiscData = getMiscData_PKInterp_2013(PKDemand, subsoilGroup, PorK, testValue);
                else
                    theMiscData = getMiscData_PKInterp_2009(PKDemand, subsoilGroup, PorK, testValue);
            }

            return theMiscData;
        }

        /// <summary>
        /// Get the soil test interpretation refined crop data object for given test values
        /// </summary>
        /// <param name="PKDemand"></param>
        /// <param name="subsoilGroup"></param>
        /// <param name="PorK"></param>
        /// <param name="testValue"></param>
        /// <returns></returns>
        /// <seealso cref="SnapPlus.LookupDAL.MiscData_SoilTestInterpretation">See the MiscData_SoilTestInterpretation class</seealso>
        private string getMiscData_PKInterp_2009(int PKDemand, string subsoilGroup, string PorK, int testValue)
        {
            string theMiscData = "";
            if(TrimIt(ref subsoilGroup))
                return theMiscData;


            if (testValue >= 0)
            {
                string anPKDemandLevel = PKDemand.ToString();
                List<MiscData_SoilTestInterpretation> items = LookupDataAccess.Data.MiscData_SoilTestInterpretationList.FindAll(anItem =>
                    anItem.PKDemandLevel.Equals(anPKDemandLevel, StringComparison.OrdinalIgnoreCase) &&
                    anItem.SubsoilGroup.Equals(subsoilGroup, StringComparison.OrdinalIgnoreCase) &&
                    anItem.Symbol.Equals(PorK, StringComparison.OrdinalIgnoreCase));
                // Takes the first row, in list order, whose range holds the value, with both ends
                // included. So with rows 0–10 and 10–20, a value of 10 picks the first row.
                foreach (MiscData_SoilTestInterpretation anItem in items)
                {
                    double aLow = anItem.Low;
                    double aHigh = anItem.High;
                    if (testValue >= aLow && testValue <= aHigh)
                    {
                        theMiscData = anItem.Value;
                        break;
                    }
                }
            }

            return theMiscData;
        }
        /// <summary>
        /// Same search as the 2009 helper, but it reads the 2013 interpretation list. Its rows
        /// carry the same demand, subsoil, symbol, Low, High and Value fields.
        /// </summary>
        private string getMiscData_PKInterp_2013(int PKDemand, string subsoilGroup, string PorK, int testValue)
        {
            string theMiscData = "";
            if(TrimIt(ref subsoilGroup))
                return theMiscData;


            if (testValue >= 0)
            {
                string anPKDemandLevel = PKDemand.ToString();
                List<MiscData_SoilTestInterpretation2013> items = LookupDataAccess.Data.MiscData_SoilTestInterpretation2013List.FindAll(anItem =>
                    anItem.PKDemandLevel.Equals(anPKDemandLevel, StringComparison.OrdinalIgnoreCase) &&
                    anItem.SubsoilGroup.Equals(subsoilGroup, StringComparison.OrdinalIgnoreCase) &&
                    anItem.Symbol.Equals(PorK, StringComparison.OrdinalIgnoreCase));
                foreach (MiscData_SoilTestInterpretation2013 anItem in items)
                {
                    double aLow = anItem.Low;
                    double aHigh = anItem.High;
                    if (testValue >= aLow && testValue <= aHigh)
                    {
                        theMiscData = anItem.Value;
                        break;
                    }
                }
            }

            return theMiscData;
        }

        #endregion

        #region MiscData_ManureNutrient and 2Nd3rd
        /// <summary>
        /// Fills the 2nd- and 3rd-year available amounts for N, and the 1st-, 2nd- and 3rd-year
        /// ones for S, as total times fraction. For example, N_Total 10 with N_IncorpFrac2 0.25
        /// gives N_IncorpAvail2 2.5. The object passed in is changed and returned.
        /// </summary>
        public MiscData_ManureNutrient2013 Calc2nd3rdAvail(MiscData_ManureNutrient2013 obj)
        {
            obj.N_IncorpAvail2 = obj.N_Total * obj.N_IncorpFrac2;
            obj.N_IncorpAvail3 = obj.N_Total * obj.N_IncorpFrac3;
            obj.N_UnincorpAvail2 = obj.N_Total * obj.N_UnincorpFrac2;
            obj.N_UnincorpAvail3 = obj.N_Total * obj.N_UnincorpFrac3;

            obj.S_IncorpAvail2 = obj.S_Total * obj.S_IncorpFrac2;
            obj.S_IncorpAvail3 = obj.S_Total * obj.S_IncorpFrac3;
            // In this 2013 overload the first-year unincorporated S amount is also filled. No P2O5
            // or K2O fields are touched.
            obj.S_UnincorpAvail1 = obj.S_Total * obj.S_UnincorpFrac1;
            obj.S_UnincorpAvail2 = obj.S_Total * obj.S_UnincorpFrac2;
            obj.S_UnincorpAvail3 = obj.S_Total * obj.S_UnincorpFrac3;

            return obj;
        }

        /// <summary>
        /// Calculates the available nutrients for 2nd and 3rd years of applications
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public MiscData_ManureNutrient Calc2nd3rdAvail(MiscData_ManureNutrient obj)
        {
            // Changes the passed object in place for N, P2O5, K2O and S. Each available amount is
            // that nutrient's total times the matching year and incorporation fraction.
            obj.N_IncorpAvail2 = obj.N_Total * obj.N_IncorpFrac2;
            obj.N_IncorpAvail3 = obj.N_Total * obj.N_IncorpFrac3;
            obj.N_UnincorpAvail2 = obj.N_Total * obj.N_UnincorpFrac2;
            obj.N_UnincorpAvail3 = obj.N_Total * obj.N_UnincorpFrac3;

            obj.P2O5_UnincorpAvail2 = obj.P2O5_Total * obj.P2O5_UnincorpFrac2;
            obj.P2O5_UnincorpAvail3 = obj.P2O5_Total * obj.P2O5_UnincorpFrac3;
            obj.P2O5_IncorpAvail2 = obj.P2O5_Total * obj.P2O5_IncorpFrac2;
            obj.P2O5_IncorpAvail3 = obj.P2O5_Total * obj.P2O5_IncorpFrac3;

            obj.K2O_UnincorpAvail2 = obj.K2O_Total * obj.K2O_UnincorpFrac2;
            obj.K2O_UnincorpAvail3 = obj.K2O_Total * obj.K2O_UnincorpFrac3;
            obj.K2O_IncorpAvail2 = obj.K2O_Total * obj.K2O_IncorpFrac2;
            obj.K2O_IncorpAvail3 = obj.K2O_Total * obj.K2O_IncorpFrac3;

            obj.S_IncorpAvail2 = obj.S_Total * obj.S_IncorpFrac2;
            obj.S_IncorpAvail3 = obj.S_Total * obj.S_IncorpFrac3;
            obj.S_UnincorpAvail2 = obj.S_Total * obj.S_UnincorpFrac2;
            obj.S_UnincorpAvail3 = obj.S_Total * obj.S_UnincorpFrac3;

            return obj;
        }
        /// <summary>
        /// True only if the group name is a key in the biosolid group dictionary held by
        /// Lists.Data. The name is not trimmed here.
        /// </summary>
        public bool isBiosolidGroup(string manureGroup)
        {
            return Lists.Data.ManureBiosolidGroups.ContainsKey(manureGroup);
        }
        public bool isGrazingGroup(string manureGroup)
        {
            return Lists.Data.ManureGrazingGroups.ContainsKey(manureGroup);
        }

        /// <summary>
        /// Gets the available nutrient fraction for a manure group.
        /// </summary>
        /// <param name="manureGroup"></param>
        /// <param name="nutrient"></param>
        /// <param name="incorp"></param>
        /// <param name="cropYear"></param>
        /// <param name="whichYear"></param>
        /// <returns></returns>
        /// <seealso cref="SnapPlus.LookupDAL.MiscData_ManureNutrient">See the MiscData_ManureNutrient class</seealso>
        public double getMiscData_ManureNutrientFraction(string manureGroup, string nutrient, int incorp, int cropYear, int whichYear)
        {
            // Starts at int.MinValue. Both helpers always return zero or more, but the clamp below
            // still turns any negative result into 0.
            double theMiscData = int.MinValue;
            // For grazing manure groups the incorporation code is always forced to Grazed. A
            // warning is logged only when the caller passed one of the two incorporated codes. Any
            // other code is replaced without a log entry.
            if (Lists.Data.ManureGrazingGroups.ContainsKey(manureGroup))
            {
                if (incorp != (int)Utility.Constants.Incorporation.Grazed)
                {
                    if(incorp == (int)Utility.Constants.Incorporation.TotalIncorp
                        || incorp == (int)Utility.Constants.Incorporation.IncorpLT72)
                        Log.WriteEntry("Problem with Grazing incorp (" + incorp + ")  in (" + cropYear + ")", className + "getMiscData_ManureNutrientFraction()", Log.Warning);
                }

                incorp = (int)Utility.Constants.Incorporation.Grazed;
            }
            TrimIt(ref manureGroup);
            TrimIt(ref nutrient);

            // The crop year and version setting choose between the 2013 and 2009 fraction tables.
            if (isA2809_2013(cropYear))
                theMiscData = getMiscData_ManureNutrientFraction_2013(manureGroup, nutrient, incorp, whichYear);
            else
                theMiscData = getMiscData_ManureNutrientFraction_2009(manureGroup, nutrient, incorp, whichYear);

            if (theMiscData < 0.0)
                theMiscData = 0.0;

            return theMiscData;
        }
        /// <summary>
        /// Looks up the first row whose manure group matches without regard to case. A missing
        /// group gives 0.
        /// </summary>
        private double getMiscData_ManureNutrientFraction_2009(string manureGroup, string nutrient, int incorp, int whichYear)
        {
            double theMiscData = 0.0;
            TrimIt(ref manureGroup);
            TrimIt(ref nutrient);
            // Only total incorporation and incorporation within 72 hours count as incorporated.
            // Grazed and every other code read the unincorporated columns.
            bool incorporated = (incorp == (int)Utility.Constants.Incorporation.TotalIncorp)
                                || (incorp == (int)Utility.Constants.Incorporation.IncorpLT72);


            MiscData_ManureNutrient theObj = null;
            theObj = LookupDataAccess.Data.MiscData_ManureNutrientList.Find(Item => Item.ManureGroup.Equals(manureGroup, StringComparison.OrdinalIgnoreCase)); 

            if (theObj != null)
            {
                // The nutrient is compared case-sensitively against "N", "P2O5" and "K2O", so "n"
                // or an unknown nutrient leaves the result at 0. whichYear 0, 1 and 2 select the
                // Frac1, Frac2 and Frac3 columns, and any other value also gives 0.
                if (nutrient.Equals("N"))
                {
                    if (incorporated)
                    {
                        if (whichYear == 0)
                            theMiscData = theObj.N_IncorpFrac1;
                        else if (whichYear == 1)
                            theMiscData = theObj.N_IncorpFrac2;
                        else if (whichYear == 2)
                            theMiscData = theObj.N_IncorpFrac3;
                    }
                    else //un-incorporated or grazed
                    {
                        if (whichYear == 0)
                            theMiscData = theObj.N_UnincorpFrac1;
                        else if (whichYear == 1)
                            theMiscData = theObj.N_UnincorpFrac2;
                        else if (whichYear == 2)
                            theMiscData = theObj.N_UnincorpFrac3;
                    }
                }
                else if (nutrient.Equals("P2O5"))
                {
                    if (incorporated)
                    {
                        if (whichYear == 0)
                            theMiscData = theObj.P2O5_IncorpFrac1;
                        else if (whichYear == 1)
                            theMiscData = theObj.P2O5_IncorpFrac2;
                        else if (whichYear == 2)
                            theMiscData = theObj.P2O5_IncorpFrac3;
                    }
                    else //un-incorporated or grazed
                    {
                        if (whichYear == 0)
                            theMiscData = theObj.P2O5_UnincorpFrac1;
                        else if (whichYear == 1)
                            theMiscData = theObj.P2O5_UnincorpFrac2;
                        else if (whichYear == 2)
                            theMiscData = theObj.P2O5_UnincorpFrac3;
                    }
                }
                else if (nutrient.Equals("K2O"))
                {
                    if (incorporated)
                    {
                        if (whichYear == 0)
                            theMiscData = theObj.K2O_IncorpFrac1;
                        else if (whichYear == 1)
                            theMiscData = theObj.K2O_IncorpFrac2;
                        else if (whichYear == 2)
                            theMiscData = theObj.K2O_IncorpFrac3;
                    }
                    else //un-incorporated or grazed
                    {
                        if (whichYear == 0)
                            theMiscData = theObj.K2O_UnincorpFrac1;
                        else if (whichYear == 1)
                            theMiscData = theObj.K2O_UnincorpFrac2;
                        else if (whichYear == 2)
                            theMiscData = theObj.K2O_UnincorpFrac3;
                    }
                }
            }

            // A negative table value is logged as an error and returned as 0, so callers never get
            // a negative fraction.
            if (theMiscData < 0)
            {
                theMiscData = 0;
                string name = "Failure: result <0 for (" + manureGroup + ", " + nutrient + ", " + incorp + ", " + whichYear + ")";
                Log.WriteEntry(name, Log.Error);
            }
            return theMiscData;
        }
        /// <summary>
        /// Works like the 2009 helper, but first-year incorporated N has two columns, and P2O5 and
        /// K2O have no carry-over.
        /// </summary>
        private double getMiscData_ManureNutrientFraction_2013(string manureGroup, string nutrient, int incorp, int whichYear)
        {
            double theMiscData = 0.0;
            TrimIt(ref manureGroup);
            TrimIt(ref nutrient);
            bool incorporated = (incorp == (int)Utility.Constants.Incorporation.TotalIncorp)
                                || (incorp == (int)Utility.Constants.Incorporation.IncorpLT72);

            MiscData_ManureNutrient2013 theObj = null;
            theObj = LookupDataAccess.Data.MiscData_ManureNutrient2013List.Find(Item => 
                Item.ManureGroup.Equals(manureGroup, StringComparison.OrdinalIgnoreCase));

            if (theObj != null)
            {
                if (nutrient.Equals("N"))
                {
                    if (incorporated)
                    {
                        // For incorporated N in year 0, total incorporation reads the inject
                        // column and incorporation within 72 hours reads the LT72 column. Years 1
                        // and 2 use the shared Frac2 and Frac3 columns.
                        if (whichYear == 0)
                            if (incorp == (int)Utility.Constants.Incorporation.TotalIncorp)
                                theMiscData = theObj.N_IncorpFracInject;
                            else
                                theMiscData = theObj.N_IncorpFracLT72;
                        else if (whichYear == 1)
                            theMiscData = theObj.N_IncorpFrac2;
                        else if (whichYear == 2)
                            theMiscData = theObj.N_IncorpFrac3;
                    }
                    else //un-incorporated or grazed
                    {
                        if (whichYear == 0)
                            theMiscData = theObj.N_UnincorpFrac1;
                        else if (whichYear == 1)
                            theMiscData = theObj.N_UnincorpFrac2;
                        else if (whichYear == 2)
                            theMiscData = theObj.N_UnincorpFrac3;
                    }
                }
                else if (nutrient.Equals("P2O5"))
                {
                    if (incorporated)
                    {
                        // For P2O5 in the 2013 table only the first year reads a value. Years 1
                        // and 2 always give 0.0, whatever the incorporation.
                        if (whichYear == 0)
                            theMiscData = theObj.P2O5_IncorpFrac1;
                        else if (whichYear == 1)
                            theMiscData = 0.0;
                        else if (whichYear == 2)
                            theMiscData = 0.0;
                    }
                    else //un-incorporated or grazed
                    {
                        if (whichYear == 0)
                            theMiscData = theObj.P2O5_UnincorpFrac1;
                        else if (whichYear == 1)
                            theMiscData = 0.0;
                        else if (whichYear == 2)
                            theMiscData = 0.0;
                    }
                }
                else if (nutrient.Equals("K2O"))
                {
                    if (incorporated)
                    {
                        // Same rule as P2O5: K2O has a first-year fraction only, and later years
                        // give 0.0.
                        if (whichYear == 0)
                            theMiscData = theObj.K2O_IncorpFrac1;
                        else if (whichYear == 1)
                            theMiscData = 0.0;
                        else if (whichYear == 2)
                            theMiscData = 0.0;
                    }
                    else //un-incorporated or grazed
                    {
                        if (whichYear == 0)
                            theMiscData = theObj.K2O_UnincorpFrac1;
                        else if (whichYear == 1)
                            theMiscData = 0.0;
                        else if (whichYear == 2)
                            theMiscData = 0.0;
                    }
                }
            }

            // Negative table values are logged and clamped to 0, as in the 2009 helper.
            if (theMiscData < 0)
            {
                theMiscData = 0;
                string name = "Failure: result<0 for (" + manureGroup + ", " + nutrient + ", " + incorp + ", " + whichYear + ")";
                Log.WriteEntry(name, Log.Error);
            }
            return theMiscData;
        }


        #endregion

        #region MiscData_SnapFertilizer list
        /// <summary>
        /// Fills the fertilizer names and their formulations for solid or liquid fertilizers
        /// </summary>
        /// <param name="isSolid"></param>
        /// <param name="prefix"></param>
        /// <param name="decimals"></param>
        /// <param name="theList"></param>
        /// <param name="theFormulation"></param>
        /// <returns></returns>
        public int fillFertilizerNamesList(bool isSolid, bool prefix, int decimals, ref List<string> theList, ref List<string> theFormulation)
        {
            // Null lists are created so the caller always gets usable lists back through the ref
            // parameters.
            if (theList == null)
            { theList = new List<string>(); }

            if (theFormulation == null)
            { theFormulation = new List<string>(); }


            // Picks fertilizers whose IsSolid flag matches and sorts them by name, so names are
            // added in alphabetical order.
            List<MiscData_SnapFertilizer> fertilizers = LookupDataAccess.Data.MiscData_SnapFertilizerList.FindAll(f => f.IsSolid.Equals(isSolid))
                .OrderBy(o => o.Name).ToList();
            // The formulation list is always replaced, so anything the caller passed in is
            // dropped. Its entries line up only with the names added during this call, not with
            // names already in theList.
            theFormulation = new List<string>();
            foreach(MiscData_SnapFertilizer fert in fertilizers)
            {
                // A name already in theList, in any case, is skipped, and no formulation is built
                // for it. This keeps names unique across repeated calls that share the same list.
                if (theList.Find(f => f.Equals(fert.Name,StringComparison.OrdinalIgnoreCase)) == null)
                {
                    theList.Add(fert.Name);

                    string name = Parsers.Data.getFormulation(fert.Name, fert.N, fert.P2O5, fert.K2O, fert.S,fert.Mg,fert.Ca,prefix, decimals);
                    theFormulation.Add(name);
                }
            }

            // Returns the number of matching fertilizers, counting the skipped duplicates too. For
            // example, three solid rows where one name repeats gives 3, though only 2 names are
            // added.
            return fertilizers.Count;
        }

        /// <summary>
        /// For backward compability with Snap-Plus V3.xx.
        /// </summary>
        /// <param name="isSolid"></param>
        /// <returns></returns>
        public List<string> fillSnapFertilizerList(bool isSolid)
        {
            // Keeps the lookup list's order, with no sorting and no removal of duplicate names,
            // unlike fillFertilizerNamesList.
            List<string> theList = new List<string>();
            foreach (MiscData_SnapFertilizer fert in LookupDataAccess.Data.MiscData_SnapFertilizerList)
            {
                if (fert.IsSolid.Equals(isSolid))
                    theList.Add(fert.Name);
            }
            return theList;
        }

        #endregion
        #region MiscData_FertilizerUnits
        /// <summary>
        /// Find-or-create: when a row matches the name without regard to case, that list entry
        /// itself is returned with IsDirty set to false. Otherwise the result is a new object with
        /// an empty Guid ID and IsDirty true, which callers can use to tell that nothing was found.
        /// </summary>
        public MiscData_SnapFertilizer getMiscData_Fertilizer(string theName)
        {
            //return find Or Create
            MiscData_SnapFertilizer theObj = new MiscData_SnapFertilizer();
            theObj.ID = Guid.Empty;
            theObj.IsDirty = true;
            MiscData_SnapFertilizer fvo = LookupDataAccess.Data.MiscData_SnapFertilizerList.Find(Item => Item.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));
            if (fvo != null)
            {
                theObj = fvo;
                theObj.IsDirty = false;
            }

            return theObj;
        }

        /// <summary>
        /// Returns a copy of the fertilizer list
        /// </summary>
        /// <returns></returns>
        public List<MiscData_SnapFertilizer> getMiscData_Fertilizers()
        {
            // The new list holds the same fertilizer objects. Adding or removing items does not
            // touch the lookup list, but changing an item does.
            List<MiscData_SnapFertilizer> list = new List<MiscData_SnapFertilizer>();

            foreach (MiscData_SnapFertilizer theObj in LookupDataAccess.Data.MiscData_SnapFertilizerList)
            {
                list.Add(theObj);
            }

            return list;
        }

        #endregion

        #region MiscData_AnimalUnits
        /// <summary>
        /// The name is first passed through getAnimalLabel. The result is matched against
        /// AnimalType using a current-culture, case-insensitive comparison. A match returns the
        /// shared list entry with IsDirty false. No match returns a new object with IsDirty true.
        /// </summary>
        public MiscData_AnimalUnits getAnimalUnitsByType(string theName)
        {
            string animalType = getAnimalLabel(theName);

            MiscData_AnimalUnits theObj = new MiscData_AnimalUnits();
            //return find Or Create
            theObj.IsDirty = true;
            MiscData_AnimalUnits au = LookupDataAccess
                .Data
                .MiscData_AnimalUnitsList
                .Find(Item => Item.AnimalType.Equals(animalType, StringComparison.CurrentCultureIgnoreCase));
            if (au != null)
            {
                theObj = au;
                theObj.IsDirty = false;
            }

            return theObj;
        }
        /// <summary>
        /// Same find-or-create pattern as getAnimalUnitsByType. Here the getAnimalLabel result is
        /// compared with AnimalLabel using an ordinal, case-insensitive comparison.
        /// </summary>
        public MiscData_AnimalUnits getAnimalUnitsByLabel(string animalType)
        {
            MiscData_AnimalUnits theObj = new MiscData_AnimalUnits();
            //return find Or Create
            theObj.IsDirty = true;
            animalType = getAnimalLabel(animalType);
            MiscData_AnimalUnits au = LookupDataAccess
                .Data
                .MiscData_AnimalUnitsList
                .Find(Item => Item.AnimalLabel.Equals(animalType, StringComparison.OrdinalIgnoreCase));
            if (au != null)
            {
                theObj = au;
                theObj.IsDirty = false;
            }

            return theObj;

        }
        public List<MiscData_AnimalUnits> getAnimalUnits()
        {
            // Leaves out rows with an empty Guid ID or a blank name, and sorts the rest by animal
            // name.
            List<MiscData_AnimalUnits> list = LookupDataAccess.Data.MiscData_AnimalUnitsList.FindAll(f => !f.ID.Equals(Guid.Empty) && !string.IsNullOrWhiteSpace(f.AnimalName))
                .OrderBy(o =>o.AnimalName).ToList();

            return list;
        }

        #endregion

        #region CropData_YieldGoals
        public List<CropData_YieldGoals> getCropData_YieldGoals()
        {
            // Leaves out rows with an empty Guid ID or a blank crop name. The rest are sorted by
            // crop name, then by Low, so each crop's yield ranges come out in rising order.
            List<CropData_YieldGoals> list = LookupDataAccess.Data.CropData_YieldGoalsList.FindAll(f => !f.ID.Equals(Guid.Empty) && !string.IsNullOrWhiteSpace(f.cropName))
                .OrderBy(o => o.cropName).ThenBy(o => o.Low).ToList();

            return list;
        }

        #endregion


        #region MRTN routines

        /// <summary>
        /// Chooses the MRTN table from the crop year and version setting: the 2013 table, then 2011
        /// at or after TwentyEleven, then 2007 at or after Modern. Earlier years leave rec at
        /// int.MinValue, so the result is false.
        /// </summary>
        public bool getCropData_UsesMRTN(string theCrop, int theYear)
        {
            int rec = int.MinValue;
            TrimIt(ref theCrop);
            if (isA2809_2013(theYear))
            {
                rec = LookupDataAccess.Data.CropData_MRTN2013List.FindIndex(Item => Item.Name.Equals(theCrop, StringComparison.OrdinalIgnoreCase));
            }
            else if (theYear >= (int)FSpecVersion.TwentyEleven)
            {
                rec = LookupDataAccess.Data.CropData_MRTN2011List.FindIndex(Item => Item.Name.Equals(theCrop, StringComparison.OrdinalIgnoreCase));
            }
            else if (theYear >= (int)FSpecVersion.Modern)
            {
                rec = LookupDataAccess.Data.CropData_MRTN2007List.FindIndex(Item => Item.Name.Equals(theCrop, StringComparison.OrdinalIgnoreCase));
            }
            return rec < 0 ? false : true;
        }
        /// <summary>
        /// Corn is checked before wheat. Corn goes to the 2013, 2011 or 2007 helper by year. Wheat
        /// always uses the 2013 wheat helper. A crop that is neither gives 0.
        /// </summary>
        private int getCropData_MRTNrec(string theCrop, int theYear, double priceRatio, int MRTNRange, string prevA2809Crop, bool isIrrigated, string yieldPotential, string subsoilGroup)
        {
            int theMiscData = 0;
            TrimIt(ref theCrop);
            TrimIt(ref yieldPotential);
            TrimIt(ref subsoilGroup);
            int yieldPot = 0;
            // The 2011 and 2007 helpers take the yield potential as an int. Text that does not
            // parse becomes 0. The 2013 helpers get the original string.
            int.TryParse(yieldPotential, out yieldPot);
            if (getCropData_UsesCornMRTN(theCrop, theYear))
            {
                if (isA2809_2013(theYear))
                    theMiscData = getCropData_MRTNCornRec2013(theCrop, theYear, priceRatio, MRTNRange, prevA2809Crop, isIrrigated, yieldPotential, subsoilGroup);
                else if (theYear >= (int)FSpecVersion.TwentyEleven)
                    theMiscData = getCropData_MRTNrec2011(theCrop, theYear, priceRatio, MRTNRange, prevA2809Crop, isIrrigated, yieldPot, subsoilGroup);
                else if (theYear >= (int)FSpecVersion.Modern)
                    theMiscData = getCropData_MRTNrec2007(theCrop, theYear, priceRatio, MRTNRange, prevA2809Crop, isIrrigated, yieldPot, subsoilGroup);
            }
            else if (getCropData_UsesWheatMRTN(theCrop, theYear))
            {
                theMiscData = getCropData_MRTNWheatRec2013(theCrop, theYear, priceRatio, MRTNRange, prevA2809Crop,isIrrigated, yieldPotential, subsoilGroup);
            }
            return theMiscData;
        }

        /// <summary>
        /// True when either crop counts as a corn or wheat MRTN crop for the given year. The checks
        /// stop at the first true.
        /// </summary>
        public bool getCropData_UsesCornOrWheatMRTN(string a2809Crop1, string a2809Crop2, int cropYear)
        {
            return (getCropData_UsesCornMRTN(a2809Crop1,cropYear) 
                || getCropData_UsesWheatMRTN(a2809Crop1,cropYear)
                || getCropData_UsesCornMRTN(a2809Crop2,cropYear) 
                || getCropData_UsesWheatMRTN(a2809Crop2, cropYear));

        }

        /// <summary>
        /// Blank or "none" crops, as judged by Parsers.Data.isEmptyOrNone, are never corn MRTN
        /// crops. Unlike getCropData_UsesMRTN, the table here is chosen by crop year alone, not by
        /// the version setting.
        /// </summary>
        public bool getCropData_UsesCornMRTN(string a2809Crop, int cropYear)
        {
            bool result = false;
            if (Parsers.Data.isEmptyOrNone(a2809Crop))
                return result;

            int count = -1;
            if (cropYear >= (int)FSpecVersion.TwentyThirteen)
            {
                count = LookupDataAccess.Data.CropData_MRTN2013List.FindIndex(Item => Item.Name.Equals(a2809Crop, StringComparison.OrdinalIgnoreCase));
            }
            else if (cropYear >= (int)FSpecVersion.TwentyEleven)
            {
                count = LookupDataAccess.Data.CropData_MRTN2011List.FindIndex(Item => Item.Name.Equals(a2809Crop, StringComparison.OrdinalIgnoreCase));
            }
            else if (cropYear >= (int)FSpecVersion.Modern)
            {
                count = LookupDataAccess.Data.CropData_MRTN2007List.FindIndex(Item => Item.Name.Equals(a2809Crop, StringComparison.OrdinalIgnoreCase));
            }
            // A crop counts only when it is in the chosen MRTN table and its name also contains
            // "corn" in any case. A listed crop without "corn" in its name gives false.
            result = (count >= 0) && (a2809Crop.IndexOf("corn", StringComparison.OrdinalIgnoreCase) >= 0);

            return result;
        }
        /// <summary>
        /// Only crop years from 2013 on can count, because only the 2013 table is searched. The
        /// name must also contain "wheat" in any case.
        /// </summary>
        public bool getCropData_UsesWheatMRTN(string a2809Crop, int cropYear)
        {
            TrimIt(ref a2809Crop);
            int count = -1;
            if (cropYear >= (int)FSpecVersion.TwentyThirteen)
            {
                count = LookupDataAccess.Data.CropData_MRTN2013List.FindIndex(Item => Item.Name.Equals(a2809Crop, StringComparison.OrdinalIgnoreCase));
            }

            return (count >= 0) && (a2809Crop.IndexOf("wheat", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private int getCropData_MRTNrec2007(string theCrop, int theYear, double priceRatio, int MRTNRange, string prevA2809Crop, bool isIrrigated, int yieldPotential, string subsoilGroup)
        {
            int theMiscData = 0;

            TrimIt(ref theCrop);
            TrimIt(ref prevA2809Crop);
            TrimIt(ref subsoilGroup);

            double thePriceRatio = priceRatio;

            List<CropData_MRTN2007> items = new List<CropData_MRTN2007>();
            // Rows are first narrowed to the crop. With no rows, the method logs an error and
            // returns 0.
            items = LookupDataAccess.Data.CropData_MRTN2007List.FindAll(Item => Item.Name.Equals(theCrop, StringComparison.OrdinalIgnoreCase));
            if (items.Count <= 0)
            {
                string msg = "No MRTN found for crop '" + theCrop +
                                                  "' in year " + theYear;
                Log.WriteEntry(msg, Log.Error);
                return theMiscData;
            }

            //MRTN Tables - for $/kg Crop:Nitrogen price ratios: 
            //==============================================
            // 5% = 0.05 <= 0.075
            // 10% = 0.1 > 0.075 and <= 0.125
            // 15% = 0.15 > 0.125 and <= 0.175
            // 20% = .2 > 0.175

            if (priceRatio <= 0.075)
                thePriceRatio = 0.05;
            else if ((priceRatio > 0.075) && (priceRatio <= 0.125))
                thePriceRatio = 0.1;
            else if ((priceRatio > 0.125) && (priceRatio <= 0.175))
                thePriceRatio = 0.15;
            else if (priceRatio > 0.175)
                thePriceRatio = 0.2;


            // A previous crop counts as "soyOrSmallGrain" when its lowercased name contains
            // "soybean" or it appears in the small-grain list. Anything else is "other".
            int sgIndex = indexOfCropData_SmallGrainListList(prevA2809Crop);
            string prevCrop = "other";
            if (this.ToLowerIt(prevA2809Crop).Contains("soybean") || sgIndex >= 0)
                prevCrop = "soyOrSmallGrain";
            // For irrigated fields not in subsoil group E, the two irrigated yield classes are
            // treated as High.
            if (isIrrigated && !subsoilGroup.Equals("E"))
            {
                if ((yieldPotential == (int)FCYieldPotential.HighWithIrrigation) || (yieldPotential == (int)FCYieldPotential.VeryHighWithIrrigation))
                    yieldPotential = (int)FCYieldPotential.High;
            }

            // High and Moderate yield potentials map to the "1,2" row key, and all others map to
            // "3,4". A yield potential of 0 from unparsable text, for example, falls into "3,4"
            // unless 0 is one of those two enum values.
            string classStr = "3,4";
            if ((yieldPotential == (int)FCYieldPotential.High) || (yieldPotential == (int)FCYieldPotential.Moderate))
                classStr = "1,2";

            // Subsoil group E uses its own rows, keyed by prevCrop "Irrigation" and an irrigation
            // flag of "true" or "false" in place of a yield class. Every other group is rewritten
            // to the combined key "A,B,C,D,O,X", because those groups share rows.
            if (subsoilGroup.Equals("E"))
            {
                prevCrop = "Irrigation";
                if (!isIrrigated)
                    classStr = "false";
                else
                    classStr = "true";
            }
            else
                subsoilGroup = "A,B,C,D,O,X";

            // The price ratio is matched with exact double equality. The subsoil and yield keys
            // are matched case-sensitively. Only the previous-crop key ignores case.
            items = items.FindAll(Item => Item.PriceRatio.Equals(thePriceRatio) &&
                                          Item.SubsoilGroup.Equals(subsoilGroup) &&
                                          Item.PrevCrop.Equals(prevCrop, StringComparison.OrdinalIgnoreCase) &&
                                          Item.YieldPotential.Equals(classStr)); //High or low
            // With no row for this combination, an error is logged, naming the rewritten subsoil
            // key, and 0 is returned.
            if(items.Count <=0)
            {
                string msg = "No MRTN found for crop " + theCrop + " " + subsoilGroup + " in year " + theYear;
                Log.WriteEntry(msg, Log.Error);
                return theMiscData;
            }

            //(0) Minimum, (1) MRTN, (2) Maximum
            switch (MRTNRange)
            {
                // The first remaining row supplies the value. An MRTNRange outside Minimum, MRTN
                // and Maximum falls through to the Maximum column.
                case (int)FertMRange.Minimum:
                    theMiscData = items[0].Min;
                    break;
                case (int)FertMRange.MRTN:
                    theMiscData = items[0].Mrtn;
                    break;
                case (int)FertMRange.Maximum:
                    theMiscData = items[0].Max;
                    break;
                default:
                    theMiscData = items[0].Max;
                    break;
            }



            return theMiscData;
        }

        #endregion
    }
}
