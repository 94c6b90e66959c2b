/*
 * Computes phosphorus loss values for one field and year from inputs that are already prepared.
 * There are three parts: particulate P from sediment delivery and enriched soil P; acute soluble P
 * from manure and fertilizer applications, weighted by seasonal runoff-to-rainfall factors; and
 * soil-soluble P from whole-period and winter runoff times adjusted Bray P1. Init must run first,
 * because it loads the enrichment ratios and correction factors and creates the output lists.
 * Update then validates Input, builds a new Result and adds up the parts, each scaled by TPDF.
 * Runoff comes from rainbin storm depths passed through a curve-number runoff equation, and
 * calcAdjBrayP1 separately derives adjusted Bray P1 and bulk soil P from added and removed P.
 */
using SnapPlus.LookupDAL;
namespace SnapPlus.Models {
    using System;
    using System.Collections.Generic;
    using static GetLookup;
    using ManureAppParamsRec = AbstractSnapPlusModel.ManureAppParamsRec;
    using AcuteLossP = AbstractSnapPlusModel.AcuteLossP;
    using SeasonP = AbstractSnapPlusModel.SeasonP;
    using FertAppParamsRec = SnapPlus.Abstract.AbstractSnapPlus.FertAppParamsRec;
    using SlopeRec = SnapPlus.Abstract.AbstractSnapPlus.SlopeRec;
    using System.Linq;

    /// <summary>
    /// Per-run state is spread over the fields that Init fills, the Input that callers set, and the
    /// Result that Update replaces on each run. Every calculation method reads those shared
    /// members, so one instance evaluates one field and year at a time.
    /// </summary>
    public class PIModel : SnapPlusModel<PIInputParams, PIResultParams>
    {
        #region Member Variables

        /// <summary>
        /// Returns the shared log object each time it is read, so all methods here write to the
        /// same log.
        /// </summary>
        private static SnapPlus.Logging.Syslog Syslog { get { return SnapPlus.Logging.Syslog.Log; } }

        /// <summary>
        /// Prefix for the diagnostic header text that calcQ builds.
        /// </summary>
        private const string className = "WI_PIModel: ";
        private const string xmldocNULL = "- xmldoc is NULL";

        #endregion Member Variables

        #region Properties

        /// <summary>
        /// Stays null until Init creates it, and getCSVOutputList reports "PI Model not
        /// initialized." while it is null.
        /// </summary>
        public List<string> CSVOutput { get; set; }

        /// <summary>
        /// Created by the constructor and created again by Init, which discards earlier messages.
        /// calcAcuteSolubleP compares its count before and after the ratio lookups to decide
        /// whether to abort.
        /// </summary>
        public List<string> ErrorMessages { get; set; }

        /// <summary>
        /// Stays null until Init runs, so getDebugOutputList depends on Init having been called.
        /// </summary>
        public List<string> DebugOutput { get; set; }

        public bool IsPIModelActive { get; set; }

        /// <summary>
        /// The -9 values in these six fields mark them as not loaded yet. Init replaces the
        /// particulate values when the particulate configuration is found, and it always tries to
        /// replace correctionSolubleVolume.
        /// </summary>
        private double largeParticleEnrichmentRatio = -9;
        private double clayParticleEnrichmentRatio = -9;
        private double siltParticleEnrichmentRatio = -9;
        /// <summary>
        /// Multiplies both the winter and summer soil-soluble terms in calcSolublePI.
        /// </summary>
        private double correctionSolubleVolume = -9;
        /// <summary>
        /// Multiplies the particulate result in both branches of calcParticulatePI, so it scales
        /// the particulate term linearly.
        /// </summary>
        private double correctionParticulate = -9;
        private double bufferEffectiveness = -9;

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Only ErrorMessages is created here; CSVOutput and DebugOutput stay null until Init runs.
        /// </summary>
        public PIModel()
        {
            this.ErrorMessages = new List<string>();
            // Reads StartYear only for whatever side effect its getter has; the value is
            // discarded.
            double junk = this.StartYear;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Returns a separate list holding the same strings, so callers can keep it after the
        /// stored list is cleared. When clearAfter is true the header line is removed too, and
        /// setCSVHeader has to run again before new rows are added. A null list gives a one-line
        /// message instead of data.
        /// </summary>
        public List<string> getCSVOutputList(bool clearAfter)
        {
            List<string> retval = new List<string>();

            if (CSVOutput == null)
            {
                retval.Add("PI Model not initialized.");
                return retval;
            }

            // Sorts the stored list in place, so the header line's leading space keeps it first.
            CSVOutput.Sort();

            for (int i = 0; i < CSVOutput.Count; i++)
            {
                retval.Add(CSVOutput[i]);
            }

            if (clearAfter)
            {
                CSVOutput.Clear();
            }

            return retval;
        }

        /// <summary>
        /// Copies the stored messages into a new list. With clearErrors the stored list is emptied
        /// after copying, so the returned list is the only remaining record of those messages.
        /// </summary>
        public List<string> getPIModelErrorList(bool clearErrors)
        {
            List<string> retval = new List<string>();
            if (ErrorMessages == null)
            {
                retval.Add("PI Model not initialized.");
                return retval;
            }

            for (int i = 0; i < ErrorMessages.Count; i++)
            {
                retval.Add(ErrorMessages[i]);
            }

            if (clearErrors)
            {
                ErrorMessages.Clear();
            }

            return retval;
        }

        /// <summary>
        /// Builds a count line and then one CRLF-separated line per message. Example: messages "A"
        /// and "B" give "Error Count = 2\r\nA\r\nB". Clearing happens only after the string is
        /// built, so the returned text still holds the cleared messages.
        /// </summary>
        public String getPIModelErrorString(bool clearErrors)
        {
            if (ErrorMessages == null)
            {
                return "PI Model not initialized.";
            }

            String errmsg = "Error Count = " + ErrorMessages.Count.ToString();
            for (int i = 0; i < ErrorMessages.Count; i++)
            {
                errmsg += "\r\n" + ErrorMessages[i];
            }

            if (clearErrors)
            {
                ClearErrors();
            }

            return errmsg;
        }

        /// <summary>
        /// Copies the debug lines first and clears afterwards, so the returned list is unaffected
        /// by the clear.
        /// </summary>
        public List<string> getDebugOutputList(bool clearOutput)
        {
            List<String> retval = new List<string>();
            // Throws when Init has not run, since DebugOutput is then null.
            for (int i = 0; i < DebugOutput.Count; i++)
            {
                retval.Add(DebugOutput[i]);
            }

            if (clearOutput)
            {
                this.ClearDebugOutput();
            }

            return retval;
        }

        /// <summary>
        /// Does nothing while Init has not yet created the list.
        /// </summary>
        public void ClearDebugOutput()
        {
            if (DebugOutput != null) { DebugOutput.Clear(); }
        }

        /// <summary>
        /// Level 3 turns on the extra fertilizer log lines in calcAcuteSolubleP and the bad
        /// adjusted Bray P1 warning in Update.
        /// </summary>
        public void SetDebugLevel(int theLevel)
        {
            this.DebugLevel = theLevel;
        }

        public void ClearErrors()
        {
            if (ErrorMessages != null) { ErrorMessages.Clear(); }
        }

        /// <summary>
        /// Requires CSVOutput to exist, so it must follow Init. It empties the list, which drops
        /// any rows not yet collected.
        /// </summary>
        private void setCSVHeader()
        {
            CSVOutput.Clear();

            // Four fixed columns and six run-level columns come first, followed by four season
            // groups of six columns each; getCropYearDebugStr fills those 24 season columns.
            CSVOutput.Add(" Field,Year,Season,AppID,solubleStormLoss,lastStormLoss,totalP,fracOnSurface,Runoff,(w)Runoff,FALL Loss,  SolP,POnSurf,Incorp,Factor,Ratio,WINTER Loss,SolP,POnSurf,Incorp,Factor,Ratio,SPRING Loss,SolP,POnSurf,Incorp,Factor,Ratio,SUMMER Loss,SolP,POnSurf,Incorp,Factor,Ratio");
        }

        /// <summary>
        /// Writes the first size entries as ",value", rounded to 6 decimals with midpoints away
        /// from zero. double.MinValue marks an empty slot and prints as ", ". Example: size 3 with
        /// {1.23456789, MinValue, 2} gives ",1.234568, ,2". size must not exceed the array length.
        /// </summary>
        private string getArrayDebugStr(int size, double[] inVal)
        {
            string debugString = "";
            for (int i = 0; i < size; i++)
            {
                if (inVal[i] != double.MinValue)
                {
                    debugString = debugString + "," + Math.Round(inVal[i], 6, MidpointRounding.AwayFromZero).ToString();
                }
                else
                {
                    debugString += ", ";
                }
            }

            return debugString;
        }

        /// <summary>
        /// Lays out up to three seasons of one application across the 24 season columns of the CSV
        /// header. The val arrays are indexed by the step s, while factor and ratio are indexed by
        /// the season slot, so factor and ratio need at least four entries.
        /// </summary>
        private string getCropYearDebugStr(int cropYearIndex, double[] val1, double[] val2, double[] val3,
                        double[] val4, double[] factor, double[] ratio)
        {
            int s;
            string debugString = "";
            // Every slot starts at the MinValue marker, so slots that are never filled print as
            // blank columns.
            double[] tmpArray = new double[32];
            for (s = 0; s < 32; s++)
            {
                tmpArray[s] = double.MinValue;
            }

            // Each crop year occupies six slots, starting at the year index and moving forward
            // until index 3.
            int curYearIndex = cropYearIndex;
            for (s = 0; s < 3; s++)
            {
                // Example: cropYearIndex 2 puts step 0 into slots 12-17 and step 1 into slots
                // 18-23, then stops when the index passes 3. Slots 0-11 stay blank.
                int oIdx = curYearIndex * 6;
                tmpArray[oIdx] = val1[s];
                tmpArray[oIdx + 1] = val2[s];
                tmpArray[oIdx + 2] = val3[s];
                tmpArray[oIdx + 3] = val4[s];
                tmpArray[oIdx + 4] = factor[curYearIndex];
                tmpArray[oIdx + 5] = ratio[curYearIndex];
                curYearIndex++;
                if (curYearIndex > 3)
                {
                    break;
                }
            }

            for (s = 0; s < 24; s++)
            {
                if (tmpArray[s] != double.MinValue)
                {
                    debugString = debugString + "," + Math.Round(tmpArray[s], 6, MidpointRounding.AwayFromZero).ToString();
                }
                else
                {
                    debugString += ", ";
                }
            }

            return debugString;
        }

        private Boolean getSlopeIntercept(string fertilityGroup, ref double slope, ref double intercept)
        {
            Data.getRunoffDissolvedPConversion(fertilityGroup);
            slope = -1;
            intercept = -1;
            return false;
        }

        /// <summary>
        /// Returns -1 when the lookup throws and logs the two below-field inputs. Otherwise it
        /// returns whatever value the lookup gives.
        /// </summary>
        private double getTPDF(PIInputParams myPIParams)
        {
            double theTPDF = -1.0;
            try
            {
                theTPDF = Data.getTpdf(myPIParams.BelowFieldSlope, myPIParams.BelowFieldSlopeLength);
            }
            catch (Exception theEx)
            {
                Syslog.WriteEntry("Problem with PIParams: belowFieldSlope " + myPIParams.BelowFieldSlope +
                                    " belowFieldSlopeLength " + myPIParams.BelowFieldSlopeLength +
                                    "  " + theEx.Message, Syslog.Error);
            }

            return theTPDF;
        }

        /// <summary>
        /// Maps incorporation codes 0-3 to lookup names for dry-matter manure; any other code sends
        /// an empty name. A negative lookup result is logged and then returned unchanged to the
        /// caller, where it becomes the solid-manure surface fraction.
        /// </summary>
        private double getNonWinterFractionOnSurface(int incorp)
        {
            string fieldTypeDM = "DryMatter";
            string incorpTypeFlag = "";

            // Codes: 0 unincorporated, 1 incorporated, 2 injected, 3 grazing.
            switch (incorp)
            {
                case 0:
                    incorpTypeFlag = "unincorporated";
                    break;
                case 1:
                    incorpTypeFlag = "incorporated";
                    break;
                case 2:
                    incorpTypeFlag = "injected";
                    break;
                case 3:
                    incorpTypeFlag = "grazing";
                    break;
                default:
                    incorpTypeFlag = "";
                    break;
            }

            double fractionLeftOnSurface = Data.getAccuteLossFractionLeftOnSurface(fieldTypeDM, incorpTypeFlag);
            if (fractionLeftOnSurface < 0)
            {
                string msg = "Can't get fraction on surface.";
                Syslog.WriteEntry(msg, Syslog.Error);
            } // end fractionLeftOnSurface <0

            return fractionLeftOnSurface;
        }

        /// <summary>
        /// isDry picks the dry or liquid fertilizer category. Code 3 has no case here and maps to
        /// an empty name. Unlike the manure version, a negative lookup throws, and the exception
        /// reaches Update's catch, which sets the run to Failure.
        /// </summary>
        private double getNonWinterFractionOnSurfaceFert(Boolean isDry, int incorp)
        {
            string fieldTypeDM;
            if (isDry)
            {
                fieldTypeDM = "DryFert";
            }
            else
            {
                fieldTypeDM = "LiquidFert";
            }

            string incorpTypeFlag = "";
            switch (incorp)
            {
                case 0:
                    incorpTypeFlag = "unincorporated";
                    break;
                case 1:
                    incorpTypeFlag = "incorporated";
                    break;
                case 2:
                    incorpTypeFlag = "injected";
                    break;

                default:
                    incorpTypeFlag = "";
                    break;
            }

            double fractionLeftOnSurface = Data.getAccuteLossFractionLeftOnSurface(fieldTypeDM, incorpTypeFlag);

            if (fractionLeftOnSurface < 0)
            {
                string msg = "Can't get fraction on surface " + fieldTypeDM + ".";
                Syslog.WriteEntry(msg, Syslog.Error);
                throw new ArgumentException(msg);
            }

            return fractionLeftOnSurface;
        }

        /// <summary>
        /// Substitutes empty lists for null ones and returns true on every path. When a list is
        /// present, the output refers to the same list object as the parameter, so changes made
        /// through it also change thePIParams.
        /// </summary>
        private Boolean getR2Lists(PIInputParams thePIParams,
                                out List<ManureAppParamsRec> Manures,
                                out List<FertAppParamsRec> Fertilizers,
                                out List<SlopeRec> Slopes)
        {
            Boolean retFlag = true;

            if (thePIParams.ManureList == null)
            {
                Manures = new List<ManureAppParamsRec>();
            }
            else
            {
                Manures = thePIParams.ManureList;
            }

            if (thePIParams.FertilizerList == null)
            {
                Fertilizers = new List<FertAppParamsRec>();
            }
            else
            {
                Fertilizers = thePIParams.FertilizerList;
            }

            if (thePIParams.SlopeList == null)
            {
                Slopes = new List<SlopeRec>();
                return retFlag;
            }
            else
            {
                Slopes = thePIParams.SlopeList;
                return retFlag;
            }
        }

        /// <summary>
        /// Snaps values within 1e-10 of zero to exactly 0. Example: 3e-12 becomes 0, while -1e-9 is
        /// returned unchanged.
        /// </summary>
        private Double checkWithinDeltaZero(Double theValue)
        {
            if (Math.Abs(theValue) < 0.0000000001)
            {
                theValue = 0;
            }
            return theValue;
        }

        #region Seasonal P-index Run-off

        /// <summary>
        /// Returns runoff depth for one storm depth and curve number; never negative, and zero
        /// whenever the storm does not exceed 0.2*S.
        /// </summary>
        private double calcQ(double stormVolume, double curveNumber)
        {
            string errorhdr = className + "getQ(" + stormVolume.ToString() + ", " +
                                    curveNumber.ToString() + ") ";
            double retQ = 0.0;
            double s = 0.0;

            // A curve number at or near zero would divide by zero in the retention term, so such
            // storms return zero runoff instead.
            if (curveNumber < 0.001)
            {
                Syslog.WriteEntry("Curve number is effectively zero " + curveNumber.ToString(), Syslog.Warning);
                return retQ;
            }

            // s is the retention term from the curve number. Example: CN 80 gives s = 1000/80 - 10
            // = 2.5, so storms above 0.5 produce runoff; a 1.0 storm gives (1.0 - 0.5)^2 / (1.0 +
            // 2.0), about 0.083.
            s = (1000 / curveNumber) - 10;
            // At or below the initial abstraction no runoff is produced and the result stays 0.
            if (stormVolume > 0.2 * s)
            {
                try
                {
                    // Math.Pow does not throw on doubles, so a bad input shows up as NaN or
                    // infinity rather than reaching the catch.
                    retQ = Math.Pow(stormVolume - 0.2 * s, 2) / (stormVolume + 0.8 * s);
                }
                catch (Exception theEx)
                {
                    Syslog.WriteEntry("Problem with storm water volume " + stormVolume.ToString() + " " + theEx.Message, Syslog.Error);
                }
            }
            return retQ;
        }

        /// <summary>
        /// Any failure along the way, such as a bad curve number, an unknown county, no rainbins or
        /// an unrecognised season, is logged and returns 0 rather than throwing, so callers cannot
        /// tell "no runoff" from "no data".
        /// </summary>
        private Double calcSeasonalRunoff(String county, String rainbinStation, double curveNumber,
                                            String season)
        {
            // This is the running sum that each rainbin's runoff is added to; every early return
            // hands back its 0.
            double retVal = 0.0;

            List<double> values = new List<double>();
            List<double> avgValues = new List<double>();

            // Trim throws on null, so county, season and station must be non-null; callers pass
            // the station from a lookup that may return null.
            county = county.Trim();
            season = season.Trim();
            rainbinStation = rainbinStation.Trim();
            string theHeader = "PIModel::calcSeasonalRunoff(" + county + ", " + rainbinStation +
                                ", " + curveNumber.ToString() + ", " + season + ")";

            if (curveNumber < 0.001)
            {
                Syslog.WriteEntry("Invalid curve number", theHeader, Syslog.Error);
                return retVal;
            }

            // County data is always looked up under "WI", whatever state the caller's input holds.
            StateData theState = Data.getStateData("WI", county);
            if (theState == null)
            {
                Syslog.WriteEntry("County not found in Lookup StateData", theHeader, Syslog.Error);
                return retVal;
            }

            List<ClimateData_ByCounty_Rainbins> rainbins = new List<ClimateData_ByCounty_Rainbins>();
            try
            {
                // Rainbins are fetched by the state record's ID. An empty list and a throwing
                // lookup are both logged and give 0.
                rainbins = Data.getRainbins(theState.ID);
                if (rainbins.Count == 0)
                {
                    Syslog.WriteEntry("ClimateData_ByCounty_RainbinsList is empty: " +
                        theState.Name, theHeader, Syslog.Error);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                Syslog.WriteEntry(ex.Message + "  Rainbin Station not found in ClimateData_ByCounty_RainbinsList ",
                                theHeader, Syslog.Error);
                return retVal;
            }

            // Season matching ignores case because the value has already been trimmed. Each branch
            // copies one weight per bin, plus the bin's average storm depth, into two lists of
            // equal length.
            if (season.Equals("Fall", StringComparison.OrdinalIgnoreCase))
            {
                rainbins.ForEach((s) =>
                {
                    values.Add(s.Fall);
                    avgValues.Add(s.AvgValue);
                });
            }
            else if (season.Equals("Spring", StringComparison.OrdinalIgnoreCase))
            {
                rainbins.ForEach((s) =>
                {
                    values.Add(s.Spring);
                    avgValues.Add(s.AvgValue);
                });
            }
            else if (season.Equals("Summer", StringComparison.OrdinalIgnoreCase))
            {
                rainbins.ForEach((s) =>
                {
                    values.Add(s.Summer);
                    avgValues.Add(s.AvgValue);
                });
            }
            else if (season.Equals("ff period", StringComparison.OrdinalIgnoreCase)
                        || season.Equals("Winter", StringComparison.OrdinalIgnoreCase))
            {
                // "ff period" and "Winter" both weight a bin by the sum of its fall, spring and
                // summer values, which gives a whole-period total.
                rainbins.ForEach((s) =>
                {
                    values.Add(s.Fall + s.Spring + s.Summer);
                    avgValues.Add(s.AvgValue);
                });
            }
            else
            {
                Syslog.WriteEntry("Invalid Season", theHeader, Syslog.Error);
                return retVal;
            }

            // Seasonal runoff is a frequency-weighted sum: each rainbin's average storm depth is
            // turned into runoff with the curve number, then multiplied by that bin's seasonal
            // count or weight. Example: two bins with runoff 0.1 and 0.5 and weights 10 and 2 give
            // 0.1*10 + 0.5*2 = 2.0.
            for (int i = 0; i < values.Count; i++)
            {
                double avgValue = avgValues[i];
                double q = calcQ(avgValue, curveNumber);
                double rainbinFactor = values[i];
                retVal += (q * rainbinFactor);
            }

            return retVal;
        }

        /// <summary>
        /// The numeric index is only used to check that the season was recognised. Winter sets no
        /// curve number, so cn stays 0 and this overload returns 0 for winter; winter runoff comes
        /// from calcWinterRunoff instead.
        /// </summary>
        private double calcSeasonalRunoff(string season, PIInputParams myParams)
        {
            int whichIndex = -1;
            double retVal = 0.0;
            double cn = 0.0;

            // These flags ignore case, so "Winter" and "WINTER" also match.
            Boolean isWinter = season.ToLower().Equals("winter");
            Boolean isSpring = season.ToLower().Equals("spring");
            Boolean isSummer = season.ToLower().Equals("summer");
            Boolean isFall = season.ToLower().Equals("fall");

            List<string> retVals = new List<string>();

            // The station comes from the "WI" lookup for the county and is passed through to the
            // other overload.
            string rainbinStation = Data.getStateData_RainbinStation("WI", myParams.County);

            try
            {
                if (isWinter)
                {
                    // These index values (winter 0, fall 1, spring 2, summer 3) only serve the
                    // check below; they do not match the fall-first slots used in
                    // calcAcuteSolubleP.
                    whichIndex = 0;
                }
                else if (isSpring)
                {
                    whichIndex = 2;
                    cn = myParams.CNSpring;
                }
                else if (isSummer)
                {
                    whichIndex = 3;
                    cn = myParams.CNSummer;
                }
                else if (isFall)
                {
                    whichIndex = 1;
                    cn = myParams.CNFall;
                }
                else
                {
                    // An unrecognised season leaves whichIndex at -1, so the method returns 0.
                    Syslog.WriteEntry("Can't use season - " + season, Syslog.Error);
                }
            }
            catch (Exception ex)
            {
                string errmsg = ex.Message;
                Syslog.WriteEntry("Problem with season " + season + " " + errmsg, Syslog.Error);
            }

            // Both a recognised season and a positive curve number are required; a zero or
            // negative seasonal CN yields 0 runoff.
            if (whichIndex >= 0 && cn > 0.0)
            {
                try
                {
                    retVal = this.calcSeasonalRunoff(myParams.County, rainbinStation, cn, season);
                }
                catch (Exception ex)
                {
                    Syslog.WriteEntry("Problem with calc of Seasonal Runoff " + ex.Message, Syslog.Error);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Whole-period runoff for the soil-soluble term, using the combined seasonal weights.
        /// </summary>
        private double calcRunoff(String county, Double curveNumber, string rainbinStation)
        {
            return calcSeasonalRunoff(county, rainbinStation, curveNumber, "ff period");
        }

        /// <summary>
        /// The runoff-to-rainfall ratio W/I for one season. It stays -1 when seasonal rainfall is
        /// zero or missing; manure factors treat a negative ratio as zero, and fertilizer factors
        /// use it as it stands.
        /// </summary>
        private double calcRunoffRainfallRatio(string season, PIInputParams myParams)
        {
            // This local name hides the class constant for the rest of the method.
            string className = "WI_PIModel: getRunoffRainfallRatio(" + season + ",myParams): ";
            double retVal = -1;
            double W = 0.0;
            double I = 0.0;

            List<string> retVals = new List<string>();

            string rainbinStation = Data.getStateData_RainbinStation("WI", myParams.County);

            // Rainfall is looked up with the input's state, while the station lookup above always
            // uses "WI".
            I = GetLookup.Data.getSeasonalRainfall(season, myParams.State, myParams.County);

            try
            {
                // This comparison is case-sensitive, so only the exact lowercase "winter" takes
                // the winter-runoff path; callers in this class pass lowercase names.
                if (season.Equals("winter"))
                {
                    // get W
                    W = calcWinterRunoff(myParams);
                }
                else
                {
                    // get whichIndex, W
                    W = calcSeasonalRunoff(season, myParams);
                }

                if (I > 0.0)
                {
                    // Example: W 0.5 and I 5.0 give a ratio of 0.1.
                    retVal = (W / I);
                }
            }
            catch (Exception ex)
            {
                Syslog.WriteEntry("Problem calculating runoff " + ex.Message, Syslog.Error);
            }

            return retVal;
        }

        /// <summary>
        /// Returns particulate P before TPDF scaling; Update applies TPDF.
        /// </summary>
        private double calcParticulatePI(PIInputParams inputs)
        {
            double C = 0;
            double S = 0;
            double L = 0;
            double particulateP = 0;

            // The size-class breakdown is used unless contour is 2 with no filter strip, in which
            // case total sediment times bulk P is used.
            if (inputs.Contour != 2 ||
                (inputs.Contour == 2 && inputs.FilterStrip == 1))
            {
                // The enrichment ratios start at -9 and are only set by Init; calling this before
                // Init makes them negative, and the result is then floored at 0.
                C = inputs.BulkSoilTotalP * clayParticleEnrichmentRatio;
                S = inputs.BulkSoilTotalP * siltParticleEnrichmentRatio;
                L = inputs.BulkSoilTotalP * largeParticleEnrichmentRatio;

                // Sand, small aggregates and large aggregates all share the large-particle
                // enrichment ratio.
                double sandT = inputs.SedimentDeliverySand + inputs.SedimentDeliverySmallAgg + inputs.SedimentDeliveryLargeAgg;

                // Example: bulk P 500, clay ratio 2, silt ratio 1.5, large ratio 1, clay 0.1, silt
                // 0.2, sandT 0.3 and correction 1 give 0.1*1000 + 0.2*750 + 0.3*500 = 400.
                particulateP = (inputs.SedimentDeliveryClay * C + inputs.SedimentDeliverySilt * S + sandT * L)
                                * correctionParticulate;
            }
            else
            {
                // Example: total sediment 0.6, bulk P 500 and correction 1 give 300.
                particulateP = inputs.SedimentDeliveryTotal * inputs.BulkSoilTotalP * correctionParticulate;
            }

            if (particulateP < 0)
            {
                particulateP = 0;
            }

            return particulateP;
        }

        /// <summary>
        /// whichSeason 1 returns only the winter soluble P; any other value returns the annual sum.
        /// Every seasonal and annual figure is stored in the results either way.
        /// </summary>
        private double calcSolublePI(int whichSeason)
        {
            double summerRunoffAmount = 0.0;
            double winterRunoffAmount = 0.0;
            double summerSoluble = 0.0;
            double winterSoluble = 0.0;
            double annualSoluable = 0.0;
            double retVal = 0.0;
            double ratio;

            List<String> retVals = new List<String>();

            // Runs the station lookup with the input's state, unlike the runoff helpers, which use
            // "WI".
            String rainbinStation = Data.getStateData_RainbinStation(Input.Params.State, Input.Params.County);

            // Whole-period runoff uses the single annual curve number CN, not the seasonal ones.
            summerRunoffAmount = calcRunoff(Input.Params.County, Input.Params.CN, rainbinStation);
            // This can be negative when the winter lookups fail, and the stored winter figures
            // below keep that sign; only the returned value is floored.
            winterRunoffAmount = calcWinterRunoff(Input.Params);

            ratio = Data.getRunoffDissolvedPConversion(Input.Params.SoilGroup);
            // Winter uses the fall-adjusted Bray P1 and summer uses the surface-adjusted value.
            // Example: runoff 2, Bray 40, ratio 0.01 and correction 1 give 0.8.
            winterSoluble = winterRunoffAmount * Input.Params.AdjFallSurfaceBrayP1 * ratio
                * correctionSolubleVolume;
            summerSoluble = summerRunoffAmount * Input.Params.AdjSurfaceBrayP1 * ratio
                * correctionSolubleVolume;
            annualSoluable = winterSoluble + summerSoluble;
            retVal = (whichSeason == 1) ? winterSoluble : annualSoluable;

            if (retVal < 0.0)
            {
                retVal = 0.0;
            }

            Result.Params.PIRunoffSummer = summerRunoffAmount;
            Result.Params.PIRunoffWinter = winterRunoffAmount;
            Result.Params.PISummerSoluble = summerSoluble;
            Result.Params.PIWinterSoluble = winterSoluble;
            Result.Params.PIAnnualSoluble = annualSoluable;

            return retVal;
        }

        #region R2 Code

        /// <summary>
        /// Computes acute soluble P from this year's manure and fertilizer applications, before
        /// TPDF. It writes the seasonal ratios and per-season soluble amounts back onto inputs and
        /// adds them to those fields with +=, so calling it twice on the same inputs doubles the
        /// stored seasonal figures. The return value splits winter frozen manure loss from the
        /// rest.
        /// </summary>
        public AcuteLossP calcAcuteSolubleP(PIInputParams inputs,
                                                List<ManureAppParamsRec> manureAppParamsList,
                                                List<FertAppParamsRec> fertAppParamsList,
                                                List<SlopeRec> Slopes,
                                                ref SolubleCarryoverPRec solubleCarryoverP)
        {
            // Six slots: fall, winter, spring and summer in 0-3, then copies of fall and winter in
            // 4-5.
            double[] runoff_RainfallRatios = new double[6];
            double[] runoffToRainfallFactor = new double[6];

            if (ErrorMessages == null) { ErrorMessages = new List<string>(); }
            int errorCount = ErrorMessages.Count;

            String seasonStr;
            Double retVal = 0;
            SeasonP seasonPValues = new SeasonP();

            double tmpSSP;
            double frozenSP = 0;
            AcuteLossP retAcuteLossP = new AcuteLossP();
            double fertPrecent;
            // Tillage codes are compared as plain integers below: prevTillage is this year's code
            // and tillage is next year's.
            int prevTillage = inputs.TillageThisYear;
            int tillage = inputs.TillageNextYear;
            int seasonMaxIdx;
            double tonsPerAcre;
            double poundsPerAcre;
            // One application spreads over at most three seasons, and the running totals have four
            // season slots.
            const int MAX_APPS = 3;
            const int SEASON_B = 4;
            double[] multiAppAfterApps = new double[SEASON_B];
            double[] multiAppDownward = new double[MAX_APPS];
            double[] seasonLoss = new double[SEASON_B];
            double[] soluableSeasonLoss = new double[MAX_APPS];
            double[] frozenSeasonLoss = new double[SEASON_B];
            double[] frozenSoluableSeasonLoss = new double[SEASON_B];
            double[] incorpEffectApp = new double[MAX_APPS];

            // Carryover starts at zero each call and only collects P that this call pushes past
            // winter or out of summer.
            solubleCarryoverP.winter = 0d;
            solubleCarryoverP.fall = 0d;

            // Slot order here is fall 0, winter 1, spring 2, summer 3; every season index in this
            // method uses that order.
            runoff_RainfallRatios[0] = calcRunoffRainfallRatio("fall", inputs);
            runoff_RainfallRatios[1] = calcRunoffRainfallRatio("winter", inputs);
            runoff_RainfallRatios[2] = calcRunoffRainfallRatio("spring", inputs);
            runoff_RainfallRatios[3] = calcRunoffRainfallRatio("summer", inputs);
            // Slots 4 and 5 repeat fall and winter, so indexing a season one year ahead wraps
            // without bounds checks.
            runoff_RainfallRatios[4] = runoff_RainfallRatios[0];
            runoff_RainfallRatios[5] = runoff_RainfallRatios[1];

            retVal = 0;

            // Any error logged while the ratios are computed aborts the run with a zero loss, but
            // only when there are applications to evaluate.
            if (ErrorMessages.Count > errorCount && manureAppParamsList.Count + fertAppParamsList.Count > 0)
            {
                return retAcuteLossP;
            }

            // Manure factor = ratio^1.225. Example: ratio 0.1 gives 0.1 * 0.1^0.225, about 0.0596.
            runoffToRainfallFactor[0] = runoff_RainfallRatios[0] * Math.Pow(Math.Max(runoff_RainfallRatios[0], 0.0), 0.225);
            runoffToRainfallFactor[1] = runoff_RainfallRatios[1] * Math.Pow(Math.Max(runoff_RainfallRatios[1], 0.0), 0.225);
            runoffToRainfallFactor[2] = runoff_RainfallRatios[2] * Math.Pow(Math.Max(runoff_RainfallRatios[2], 0.0), 0.225);
            runoffToRainfallFactor[3] = runoff_RainfallRatios[3] * Math.Pow(Math.Max(runoff_RainfallRatios[3], 0.0), 0.225);
            runoffToRainfallFactor[4] = runoffToRainfallFactor[0];
            runoffToRainfallFactor[5] = runoffToRainfallFactor[1];

            // These writes change the caller's input object, so the ratios are visible after the
            // call.
            inputs.RunoffToRainfallRatioFall = runoff_RainfallRatios[0];
            inputs.RunoffToRainfallRatioWinter = runoff_RainfallRatios[1];
            inputs.RunoffToRainfallRatioSpring = runoff_RainfallRatios[2];
            inputs.RunoffToRainfallRatioSummer = runoff_RainfallRatios[3];

            fertPrecent = 0.0;

            List<string> theString = new List<String>();

            string rainbinStation = Data.getStateData_RainbinStation(inputs.State, inputs.County);

            // Soluble P carried from the previous run is seeded into fall and winter before this
            // year's applications are added, so it counts against the seasonal caps.
            if (inputs.SolubleCarryoverPFall > 0)
            {
                // Only positive carryover is added; zero or negative carryover leaves the slot
                // unchanged.
                multiAppAfterApps[0] += inputs.SolubleCarryoverPFall;
            }

            if (inputs.SolubleCarryoverPWinter > 0)
            {
                multiAppAfterApps[1] += inputs.SolubleCarryoverPWinter;
            }

            foreach (ManureAppParamsRec manure in manureAppParamsList)
            {
                // Lowercasing lets the literal comparisons below, including the later checks for
                // "winter", match any input case.
                string season = manure.Season.ToLower();
                Boolean isSolid = manure.Solid;
                double pctSolubleScaled = manure.PctSolubleP / 100.0;
                // Slot 0 is never read; only slots 1 and 2 act as the incorporation factors for
                // the second and third seasons after application.
                incorpEffectApp[0] = double.NaN;
                incorpEffectApp[1] = 1;
                incorpEffectApp[2] = 1;
                int bIdx, cIdx, dIdx;

                // bIdx, cIdx and dIdx are the application season and the two seasons after it, in
                // the order fall=0, winter=1, spring=2, summer=3, wrapping round to fall.
                if (season.Equals("fall"))
                {
                    seasonMaxIdx = 0;
                    bIdx = 0;
                    cIdx = 1;
                    dIdx = 2;

                    //if tillages are fall moldboard or chisel, etc., add a phosphorus depth credit
                    if (prevTillage == 11
                        || prevTillage == 3
                        || prevTillage == 8
                        || prevTillage == 7
                        || prevTillage == 10
                        )
                    {
                        incorpEffectApp[2] = 0.4;
                    }
                    else if (prevTillage == 12
                        || prevTillage == 13)
                    {
                        // 1.0 * 0.8 * 0.2 = 0.16.
                        incorpEffectApp[2] = 1.0 * 0.8 * 0.2;
                    }
                }
                else if (season.Equals("winter"))
                {
                    seasonMaxIdx = 1;
                    bIdx = 1;
                    cIdx = 2;
                    dIdx = 3;

                    // For winter applications the same code sets change the second-season factor,
                    // and codes 12, 13 and 11 also set the third-season factor to 0.4.
                    if (prevTillage == 11
                        || prevTillage == 3
                        || prevTillage == 8
                        || prevTillage == 7
                        || prevTillage == 10
                        )
                    {
                        incorpEffectApp[1] = 0.4;
                    }
                    else if (prevTillage == 12
                        || prevTillage == 13
                        )
                    {
                        incorpEffectApp[1] = 1.0 * 0.8 * 0.2;
                    }

                    if (prevTillage == 12
                        || prevTillage == 13
                        || prevTillage == 11)
                    {
                        incorpEffectApp[2] = 0.4;
                    }

                    tmpSSP = 1.0;
                }
                else if (season.Equals("spring"))
                {
                    seasonMaxIdx = 2;
                    bIdx = 2;
                    cIdx = 3;
                    dIdx = 0;

                    // Spring looks at both years: this year's codes 12 and 13 reduce the
                    // second-season factor, and the listed codes in either year reduce the
                    // third-season factor.
                    if (prevTillage == 12
                        || prevTillage == 13)
                    {
                        incorpEffectApp[1] = 1.0 * 0.8 * 0.2;
                    }

                    if (prevTillage == 11
                        || prevTillage == 5
                        || prevTillage == 8
                        || prevTillage == 9
                        || prevTillage == 10
                        || tillage == 1
                        || tillage == 7
                        || tillage == 9
                        || tillage == 10
                        )
                    {
                        incorpEffectApp[2] = 0.4;
                    }
                }
                else if (season.Equals("summer") || season.Equals("grazing"))
                {
                    seasonMaxIdx = 3;
                    bIdx = 3;
                    cIdx = 0;
                    dIdx = 1;

                    // Summer and grazing applications change only the second-season factor; the
                    // third stays 1.
                    if (prevTillage == 13
                        || prevTillage == 11
                        || prevTillage == 5
                        || prevTillage == 8
                        || prevTillage == 9
                        || prevTillage == 10
                        || tillage == 1
                        || tillage == 7
                        || tillage == 9
                        || tillage == 10
                        )
                    {
                        incorpEffectApp[1] = 0.4;
                    }
                }
                else
                {
                    Syslog.WriteEntry("Manure <" + season + "> unknown season.", Syslog.Error);
                    // Unknown manure seasons are logged and treated as spring.
                    seasonMaxIdx = 2;
                    bIdx = 2;
                    cIdx = 3;
                    dIdx = 0;
                }

                fertPrecent = 0.0;

                // Solid manure takes its surface fraction from the lookup by incorporation code,
                // while liquid manure uses the rate formula. A liquid code other than 1 or 2, such
                // as 3, falls to the unincorporated formula.
                if (isSolid)
                {
                    fertPrecent = getNonWinterFractionOnSurface(manure.Incorp);
                }
                else
                {
                    if (manure.Incorp == 2)
                    {
                        fertPrecent = 0.0;
                    }
                    else if (manure.Incorp == 1)
                    {
                        // Liquid manure surface fraction = 0.0041 * (8.34*rate)^0.4127, scaled by
                        // 0.4 when incorporated and set to zero when injected. Example: rate 1000
                        // gives 8340^0.4127 of about 41.6, times 0.0041 is about 0.17.
                        fertPrecent = 0.4 * 4.1E-3 * Math.Pow(8.34 * manure.Rate, 0.4127);
                    }
                    else
                    {
                        fertPrecent = 4.1E-3 * Math.Pow(8.34 * manure.Rate, 0.4127);
                    }
                }

                // Winter manure is taken to stay entirely on the surface, whatever the
                // incorporation method.
                fertPrecent = (season != "winter") ? fertPrecent : 1.0;
                manure.FractionOnSurface = fertPrecent;
                manure.IncorpFactor1 = incorpEffectApp[1];
                manure.IncorpFactor2 = incorpEffectApp[2];

                // TotalP is used directly as the amount on which the three-season split is based.
                tonsPerAcre = manure.TotalP;
                // Soluble P is released over three seasons: first the manure's soluble fraction,
                // then 20% of the remainder after the incorporation factor, then 5% of what is
                // left. Example: 10 on the surface with 50% soluble gives 5, then 0.2*5 = 1 with
                // factor 1, then 0.05*4 = 0.2.
                multiAppDownward[0] = tonsPerAcre * fertPrecent;
                soluableSeasonLoss[0] = multiAppDownward[0] * pctSolubleScaled;
                multiAppDownward[1] = (multiAppDownward[0] - soluableSeasonLoss[0]) * incorpEffectApp[1];
                soluableSeasonLoss[1] = multiAppDownward[1] * 0.2;
                multiAppDownward[2] = (multiAppDownward[1] - soluableSeasonLoss[1]) * incorpEffectApp[2];
                soluableSeasonLoss[2] = multiAppDownward[2] * 0.05;

                //the original model doesn't start accumulating until end of winter, so accumulate the winter P in the carryover var
                if (seasonMaxIdx == 2) //spring app
                {
                    solubleCarryoverP.fall += soluableSeasonLoss[2];
                    soluableSeasonLoss[2] = 0;
                }
                else if (seasonMaxIdx == 3)
                {
                    solubleCarryoverP.fall += soluableSeasonLoss[1];
                    soluableSeasonLoss[1] = 0;
                    solubleCarryoverP.winter += soluableSeasonLoss[2];
                    soluableSeasonLoss[2] = 0;
                }

                // For spring and summer applications, the slots zeroed above add 0 here.
                multiAppAfterApps[bIdx] += soluableSeasonLoss[0];
                multiAppAfterApps[cIdx] += soluableSeasonLoss[1];
                multiAppAfterApps[dIdx] += soluableSeasonLoss[2];

                // Only winter applications feed the frozen totals, so the frozen figure measures
                // loss from winter-applied manure.
                if (season == "winter")
                {
                    frozenSoluableSeasonLoss[bIdx] += soluableSeasonLoss[0];
                    frozenSoluableSeasonLoss[cIdx] += soluableSeasonLoss[1];
                    frozenSoluableSeasonLoss[dIdx] += soluableSeasonLoss[2];
                }

                // The caps are applied after every application, so overflow moves forward at each
                // step and repeated applications cannot exceed a season's limit in between.
                limitSeasonSSP(multiAppAfterApps, frozenSoluableSeasonLoss, season, solubleCarryoverP);
            } //end foreach

            // A final pass with an empty season name caps the running totals without moving any
            // frozen amounts.
            limitSeasonSSP(multiAppAfterApps, frozenSoluableSeasonLoss, "", solubleCarryoverP);

            for (int seasonBCD = 0; seasonBCD <= 3; seasonBCD++)
            {
                // Each season's soluble manure P is scaled by that season's runoff factor, and the
                // frozen share is tracked separately so it can be reported as its own figure.
                double tmpSeasonLoss = multiAppAfterApps[seasonBCD] * runoffToRainfallFactor[seasonBCD];
                seasonLoss[seasonBCD] += tmpSeasonLoss;
                double tmpFrozenSeasonLoss = frozenSoluableSeasonLoss[seasonBCD] * runoffToRainfallFactor[seasonBCD];
                frozenSeasonLoss[seasonBCD] += tmpFrozenSeasonLoss;
            }

            // The frozen part of the return covers only the winter slot of winter-applied manure.
            retVal = seasonLoss[0] + seasonLoss[1] + seasonLoss[2] + seasonLoss[3];
            frozenSP = frozenSeasonLoss[1];

            // These fields are added to, not assigned, so they must start at zero for a fresh run.
            inputs.SolublePFrozenManureFall += frozenSeasonLoss[0];
            inputs.SolublePFrozenManureWinter += frozenSeasonLoss[1];
            inputs.SolublePFrozenManureSpring += frozenSeasonLoss[2];
            inputs.SolublePFrozenManureSummer += frozenSeasonLoss[3];
            inputs.SolublePManureFall += seasonLoss[0];
            inputs.SolublePManureWinter += seasonLoss[1];
            inputs.SolublePManureSpring += seasonLoss[2];
            inputs.SolublePManureSummer += seasonLoss[3];

            //calc for fert losses
            runoffToRainfallFactor[0] = runoff_RainfallRatios[0] * 0.034 * Math.Exp(runoff_RainfallRatios[0] * 3.4);
            runoffToRainfallFactor[1] = runoff_RainfallRatios[1] * 0.034 * Math.Exp(runoff_RainfallRatios[1] * 3.4);
            runoffToRainfallFactor[2] = runoff_RainfallRatios[2] * 0.034 * Math.Exp(runoff_RainfallRatios[2] * 3.4);
            runoffToRainfallFactor[3] = runoff_RainfallRatios[3] * 0.034 * Math.Exp(runoff_RainfallRatios[3] * 3.4);

            fertPrecent = 0.0;
            tmpSSP = 0;
            foreach (FertAppParamsRec fert in fertAppParamsList)
            {
                // The nested checks below skip winter, so an unrecognised season name is the only
                // case that falls back to spring.
                seasonStr = fert.Season.ToLower();
                // Only unincorporated or incorporated, non-winter fertilizer adds acute loss;
                // injected and winter applications are skipped.
                if (fert.Incorp == 0 ||
                    fert.Incorp == 1)
                {
                    if (!seasonStr.Equals("winter"))
                    {
                        if (seasonStr.Equals("fall"))
                        {
                            seasonMaxIdx = 0;
                        }
                        else if (seasonStr.Equals("spring"))
                        {
                            seasonMaxIdx = 2;
                        }
                        else if (seasonStr.Equals("summer"))
                        {
                            seasonMaxIdx = 3;
                        }
                        else
                        {
                            Syslog.WriteEntry("Fertilizer <" + seasonStr + "> unknown season, using spring.",
                    Syslog.Warning);
                            seasonMaxIdx = 2;
                        }

                        // This lookup throws when the surface fraction is missing, which ends the
                        // whole update.
                        fertPrecent = getNonWinterFractionOnSurfaceFert(fert.isSolid, fert.Incorp);
                        fert.FractionOnSurface = fertPrecent;

                        tonsPerAcre = fert.TotalP;
                        // topP is the P left on the surface. Zero or negative values add nothing
                        // to the totals.
                        double topP = tonsPerAcre * fertPrecent;

                        if (topP > 0)
                        {
                            // tmpSSP is a running total across all applications, and each
                            // application's own share is added to its season field.
                            double appSSP = topP * runoffToRainfallFactor[seasonMaxIdx];
                            tmpSSP += appSSP;
                            if (seasonMaxIdx == 0)
                            {
                                inputs.SolublePFertFall += appSSP;
                            }
                            else if (seasonMaxIdx == 1)
                            {
                                inputs.SolublePFertWinter += appSSP;
                            }
                            else if (seasonMaxIdx == 2)
                            {
                                inputs.SolublePFertSpring += appSSP;
                            }
                            else if (seasonMaxIdx == 3)
                            {
                                inputs.SolublePFertSummer += appSSP;
                            }
                        }

                        // Logs the terms behind the fertilizer factor, recomputing the exponential
                        // step by step.
                        if (DebugLevel == 3)
                        {
                            Syslog.WriteEntry(seasonStr + " fert app for acute non-frozen PI.",
                                    3);
                            Syslog.WriteEntry("TotalP: " + fert.TotalP.ToString(), 3);
                            Syslog.WriteEntry("FractionOnSurface(fert): " + fertPrecent.ToString(),
                                3);
                            Syslog.WriteEntry("runoffToRainfallRatio:   " + runoff_RainfallRatios[seasonMaxIdx]
                                        .ToString(), 3);
                            Syslog.WriteEntry("runoffToRainfallFactor:  " + runoffToRainfallFactor[seasonMaxIdx]
                                        .ToString(), 3);
                            double expOF = Math.Exp(3.4 * runoff_RainfallRatios[seasonMaxIdx]);

                            Syslog.WriteEntry("   factor = ratio * 0.034 * " +
                                        "Exp(3.4*Ratio)", 3);
                            Syslog.WriteEntry("   Exp(3.4*runoffToRainfallRatio): " + expOF.ToString(),
                                3);
                            expOF *= 0.034;
                            Syslog.WriteEntry("   0.034 * Exp(): " + expOF.ToString(), 3);
                        }
                    }
                } // end if fert.incorp < 2
            } //end foreach

            // Fertilizer loss is added to the manure total before the floor at zero is applied.
            retVal = retVal + tmpSSP;
            // Total acute loss is floored at 0. NonFrozen is the total minus the winter frozen
            // manure share.
            if (retVal <= 0)
            {
                retVal = 0;
            }

            retAcuteLossP.Frozen = frozenSP;
            // Example: a total of 3.0 with a frozen share of 0.4 gives NonFrozen 2.6.
            retAcuteLossP.NonFrozen = retVal - frozenSP;
            return retAcuteLossP;
        }

        /// <summary>
        /// Caps soluble manure P per season at 20, 21, 27 and 37 for fall through summer, pushing
        /// the excess into the next season. Summer's excess goes to fall carryover. Frozen totals
        /// follow these moves only when the season is "winter". Example: fall 25 becomes 20, with 5
        /// added to winter.
        /// </summary>
        private void limitSeasonSSP(double[] sumSeasonManureSSP, double[] sumSeasonFrozenSSP,
                                    string seasonStr, SolubleCarryoverPRec solubleCarryoverP)
        {
            // A single pass from fall to summer means overflow pushed into a season is checked
            // against that season's cap in the same pass. Example: fall 25 and winter 20 become
            // fall 20 and winter 25, then winter 21 with 4 added to spring.
            for (int seasonBCD = 0; seasonBCD <= 3; seasonBCD++)
            {
                double eScratch = 0.0;

                if (seasonBCD == 0 && sumSeasonManureSSP[0] > 20.0)
                {
                    eScratch = sumSeasonManureSSP[0] - 20.0;  /* mass to carry forward */
                    sumSeasonManureSSP[1] += eScratch;
                    sumSeasonManureSSP[0] = 20.0;

                    if (seasonStr == "winter")
                    {
                        sumSeasonFrozenSSP[1] += eScratch;
                        // The frozen amount moves with the overflow but cannot drop below zero.
                        sumSeasonFrozenSSP[0] = Math.Max(0.0, sumSeasonFrozenSSP[0] - eScratch);
                    }
                }
                else if (seasonBCD == 1 && sumSeasonManureSSP[1] > 21.0)
                {
                    eScratch = sumSeasonManureSSP[1] - 21.0;
                    sumSeasonManureSSP[2] += eScratch;
                    sumSeasonManureSSP[1] = 21.0;

                    if (seasonStr == "winter")
                    {
                        sumSeasonFrozenSSP[2] += eScratch;
                        sumSeasonFrozenSSP[1] = Math.Max(0.0, sumSeasonFrozenSSP[1] - eScratch);
                    }
                }
                else if (seasonBCD == 2 && sumSeasonManureSSP[2] > 27.0)
                {
                    eScratch = sumSeasonManureSSP[2] - 27.0;
                    sumSeasonManureSSP[3] += eScratch;
                    sumSeasonManureSSP[2] = 27.0;

                    if (seasonStr == "winter")
                    {
                        sumSeasonFrozenSSP[3] += eScratch;
                        sumSeasonFrozenSSP[2] = Math.Max(0.0, sumSeasonFrozenSSP[2] - eScratch);
                    }
                }
                else if (seasonBCD == 3 && sumSeasonManureSSP[3] > 37.0)
                {
                    eScratch = sumSeasonManureSSP[3] - 37.0;
                    //Moved from spring to fall
                    solubleCarryoverP.fall += eScratch;
                    sumSeasonManureSSP[3] = 37.0;

                    if (seasonStr == "winter")
                    {
                        sumSeasonFrozenSSP[3] = Math.Max(0.0, sumSeasonFrozenSSP[3] - eScratch);
                    }
                }
            } // end for///
        }

        /// <summary>
        /// Winter runoff = base runoff for the soil fertility group * a factor looked up by
        /// tillage, contour and slope. When the base lookup fails the result stays -1 times the
        /// factor, so it is negative.
        /// </summary>
        private double calcWinterRunoff(PIInputParams inputs)
        {
            double retVal = -1;
            double runoffAmount = -1;
            double winterRunoffFactor = -1;
            string whichPrevTillage;
            // Every path sets the slope index again, so this starting value is never used as it
            // stands.
            int winterRunoffFactorSlopeRangeIndex = 6;
            bool isContour = false;

            try
            {
                runoffAmount = Data.getBaseWinterRunoff(inputs.SoilFertilityGroup);
            }
            catch (Exception e)
            {
                Syslog.WriteEntry(e.Message, Syslog.Error);
            }
            if (runoffAmount >= 0.0)
            {
                retVal = runoffAmount;
            }
            else
            {
                string errmsg = "Problem finding winter runoff for subsoil group " + inputs.SoilFertilityGroup;
                Syslog.WriteEntry(errmsg, Syslog.Error);
            }

            // Slope is rounded half away from zero into bands 0-1, 2-3, 4-5 and 6 or more.
            // Negative slopes are clamped to 0.
            int roundedSlope = Convert.ToInt32(Math.Round(inputs.Slope, MidpointRounding.AwayFromZero));
            if (roundedSlope < 0)
            {
                Syslog.WriteEntry("slope < 0 = " + inputs.Slope.ToString(), Syslog.Error);
                roundedSlope = 0;
            }

            switch (roundedSlope)
            {
                case 0:
                case 1:
                    winterRunoffFactorSlopeRangeIndex = 0;
                    break;
                case 2:
                case 3:
                    winterRunoffFactorSlopeRangeIndex = 2;
                    break;
                case 4:
                case 5:
                    winterRunoffFactorSlopeRangeIndex = 4;
                    break;
                default:
                    winterRunoffFactorSlopeRangeIndex = 6;
                    break;
            }

            if (inputs.Contour > 0)
            {
                isContour = true;
            }
            else
            {
                isContour = false;
                // A slope index of -1 tells the factor lookup to ignore slope.
                winterRunoffFactorSlopeRangeIndex = -1;
                //ignore slope in lookup if nocontour
            }

            try
            {
                // Fall tillage keeps the contour and slope setting. No tillage in either year
                // drops contour and slope, and any other tillage drops slope. A null tillage
                // string throws here and the method returns -1.
                bool isFallChisel = (inputs.CurrentTillage.IndexOf("Fall Chisel") >= 0);
                bool isFallMBPlow = (inputs.CurrentTillage.Equals("Fall MB Plow"));
                bool prevTillageIsNo = (inputs.PreviousYearTillage.Equals("None"));
                bool todayTillageIsNone = (inputs.CurrentTillage.Equals("None"));
                if (isFallChisel)
                {
                    whichPrevTillage = "Fall Chisel";
                }
                else if (isFallMBPlow)
                {
                    whichPrevTillage = "Fall MB Plow";
                }
                else if (prevTillageIsNo)
                {
                    whichPrevTillage = "prevNone";
                    isContour = false;
                    winterRunoffFactorSlopeRangeIndex = -1;
                    //ignore slope in lookup if P3
                }
                else if (todayTillageIsNone)
                {
                    whichPrevTillage = "prevNone";
                    isContour = false;
                    winterRunoffFactorSlopeRangeIndex = -1;
                    //ignore slope in lookup if P3
                }
                else
                {
                    whichPrevTillage = "other";
                    winterRunoffFactorSlopeRangeIndex = -1;
                    //ignore slope in lookup if P3
                }
            }
            catch (Exception e)
            {
                Syslog.WriteEntry(e.Message, Syslog.Error);
                return -1.0;
            }
            // The lookup is keyed on the tillage class, the contour flag and the slope index;
            // index -1 ignores slope.
            winterRunoffFactor = Data.getWinterRunoffFactor(whichPrevTillage, isContour, winterRunoffFactorSlopeRangeIndex);

            if (winterRunoffFactor < 0)
            {
                // When no factor is found, 2.0 is used and a warning is logged.
                winterRunoffFactor = 2.0;
                Syslog.WriteEntry("Couldn't get PI winterRunoffFactor for " + whichPrevTillage
                        + ", " + isContour.ToString() + ", "
                        + winterRunoffFactorSlopeRangeIndex.ToString()
                        + ". Using 2.0.", Syslog.Warning);
            }

            // Example: base runoff 0.5 with factor 2.0 gives 1.0; a failed base lookup with the
            // same factor gives -2.0.
            retVal *= winterRunoffFactor;

            return retVal;
        }

        #endregion R2 Code

        #endregion Seasonal P-index Run-off

        #endregion Methods

        #region Model Methods

        /// <summary>
        /// Runs the parameterless Init only when the base Init accepts the lookup file; otherwise
        /// it logs the path and returns false.
        /// </summary>
        public override bool Init(string lookupDBFile)
        {
            if (base.Init(lookupDBFile))
            {
                return Init();
            }
            else
            {
                Syslog.WriteEntry("File does not exist " + lookupDBFile, Syslog.Error);
                return false;
            }
        }

        /// <summary>
        /// Reads the particulate ratios and the soluble correction from the lookup data. Returns
        /// false when the ratios are missing, and the model's -9 defaults are then left in place.
        /// </summary>
        public override bool Init()
        {
            bool retVal = false;
            // Each call replaces the three lists, which discards earlier output, debug lines and
            // errors.
            DebugOutput = new List<string>();
            CSVOutput = new List<string>();
            ErrorMessages = new List<String>();
            try
            {
                PConfig_ParticulateP theRatios = Data.getPConfigParticulateP(0);
                if (theRatios != null)
                {
                    correctionParticulate = theRatios.CorrectionParticulate;
                    bufferEffectiveness = theRatios.BufferEffectiveness;
                    largeParticleEnrichmentRatio = theRatios.LargeRatio;
                    clayParticleEnrichmentRatio = theRatios.ClayRatio;
                    siltParticleEnrichmentRatio = theRatios.SiltRatio;
                }
                // The soluble correction is read even when the particulate ratios are missing, but
                // the return value reflects only the ratios.
                correctionSolubleVolume = Data.getSolubleP("CorrectionSolubleVolume");

                retVal = (theRatios != null);
            }
            catch (Exception ex)
            {
                retVal = false;
                // Any exception from the lookups returns false; fields already assigned before it
                // keep their new values.
                Syslog.WriteEntry("Problem PI Model init: " + ex.Message + ex.StackTrace, Syslog.Error);
            }

            return retVal;
        }

        #region For R3 Code

        /// <summary>
        /// Checks are made in order and stop at the first failure, setting InputFailure. The field
        /// is marked not ready until every check passes.
        /// </summary>
        public Boolean ValidateInput()
        {
            // Result must already exist here, because the null-input path writes into it. Update
            // creates it before calling.
            if (this.Input == null || this.Input.Params == null)
            {
                WriteLog("PIInputParams is null.", Syslog.Error);
                Result.RunLog += "PI field missing any inputs" + Environment.NewLine;
                // Takes the lower of Failure and the current status, so a worse status already
                // recorded is kept.
                Result.RunStatus = (RunStatusType)Math.Min((int)RunStatusType.Failure, (int)Result.RunStatus);
                return false;
            }

            // Cleared before the checks start, so a field that fails any check stays not ready.
            this.Field.IsPIndexModelReady = false;

            if (string.IsNullOrWhiteSpace(this.Input.FieldName))
            {
                string theMessage = "Field name missing";
                // This entry uses the farm ID, an empty name and year -9999, unlike the later
                // entries, which use field ID, farm name and year.
                Result.LogEntry = new RunLogEntry(this.Input.FarmID, "", -9999, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, theMessage);
                Result.RunLog += theMessage + Environment.NewLine;
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            string errMsg;
            // BelowFieldSlope and SlopeLength must be non-null; Equals on a null string throws.
            if (this.Input.Params.BelowFieldSlope.Equals("missing", StringComparison.OrdinalIgnoreCase) ||
                this.Input.Params.BelowFieldSlopeLength.Equals("missing", StringComparison.OrdinalIgnoreCase)
                )
            {
                errMsg = "";
                // The trigger uses an exact, case-insensitive match on "missing", and these checks
                // use StartsWith "Missing"; any triggering value therefore also matches here, so
                // the message is never empty.
                if (this.Input.Params.BelowFieldSlope.StartsWith("Missing", StringComparison.OrdinalIgnoreCase))
                {
                    errMsg += "Field missing: SlopeToWater";
                }
                if (this.Input.Params.BelowFieldSlopeLength.StartsWith("Missing", StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrWhiteSpace(errMsg))
                    {
                        errMsg += "Field missing: SlopeLengthToWater";
                    }
                    else
                    {
                        errMsg += " && SlopeLengthToWater";
                    }
                }

                Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                            this.Input.FieldName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, errMsg);
                Result.RunLog += errMsg + Environment.NewLine;
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            if (this.Input.Params.Slope <= 0.0)
            {
                string theMessage = "Missing Slope";
                Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                            this.Input.FarmName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, theMessage);
                // For fields outside a rotation, only the status and the log entry record the
                // failure; RunLog gets no line.
                if (this.Input.InRotation)
                {
                    Result.RunLog += "PI field " + Input.FieldName + "(" + Input.Year.ToString() + ") " +
                    theMessage + Environment.NewLine;
                }
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            if (this.Input.Params.SlopeLength < 0.0)
            {
                string theMessage = "Missing SlopeLength";
                Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                            this.Input.FarmName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, theMessage);
                if (this.Input.InRotation)
                {
                    Result.RunLog += "PI field " + Input.FieldName + "(" + Input.Year.ToString() + ") " +
                    theMessage + Environment.NewLine;
                }
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Input.Params.SoilSymbol))
            {
                string theMessage = "Missing SoilSymbol";
                Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                            this.Input.FarmName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, theMessage);
                if (this.Input.InRotation)
                {
                    Result.RunLog += "PI field " + Input.FieldName + "(" + Input.Year.ToString() + ") " +
                    theMessage + Environment.NewLine;
                }
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Input.Params.SoilSeries))
            {
                string theMessage = "Missing SoilSeries";
                Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                            this.Input.FarmName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, theMessage);
                if (this.Input.InRotation)
                {
                    Result.RunLog += "PI field " + Input.FieldName + "(" + Input.Year.ToString() + ") " +
                    theMessage + Environment.NewLine;
                }
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Input.Params.SoilGroup))
            {
                string theMessage = "Missing SoilGroup";
                Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                            this.Input.FarmName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, theMessage);
                if (this.Input.InRotation)
                {
                    Result.RunLog += "PI field " + Input.FieldName + "(" + Input.Year.ToString() + ") " +
                    theMessage + Environment.NewLine;
                }
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Input.Params.SoilFertilityGroup))
            {
                string theMessage = "Missing SoilFertilityGroup";
                Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                            this.Input.FarmName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, theMessage);
                if (this.Input.InRotation)
                {
                    Result.RunLog += "PI field " + Input.FieldName + "(" + Input.Year.ToString() + ") " +
                    theMessage + Environment.NewLine;
                }
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            // The cropping-data check runs only after the slope, soil and name checks have passed.
            if (!CheckData.Data.HasCropYear(this.Input.FarmID, this.Input.FieldID, this.Input.Year))
            {
                string theMessage = "Cropping data missing";
                Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                            this.Input.FarmName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, theMessage);
                Result.RunLog += theMessage + Environment.NewLine;
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Input.Params.CurrentTillage))
            {
                string errMsg1 = "Missing tillage";

                Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                            this.Input.FarmName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, errMsg1);
                if (this.Input.InRotation)
                {
                    Result.RunLog += "PI field " + Input.FieldName + "(" + Input.Year.ToString() + ") " +
                    errMsg1 + Environment.NewLine;
                }

                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            // A failed Bray P1 input run is passed through with its own log text.
            if (this.Input.Params.ResultsBrayP1.RunStatus == RunStatusType.InputFailure)
            {
                string theMessage = this.Input.Params.ResultsBrayP1.RunLog;
                Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                            this.Input.FarmName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, theMessage);
                if (this.Input.InRotation)
                {
                    Result.RunLog += "PI field " + Input.FieldName + "(" + Input.Year.ToString() + ") " +
                        theMessage + Environment.NewLine;
                }
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            // Negative sediment values mark missing delivery figures, but they are checked only
            // for fields in a rotation.
            if (this.Input.Params.InRotation)
            {
                if (this.Input.Params.SedimentDeliveryClay < 0.0 ||
                    this.Input.Params.SedimentDeliveryLargeAgg < 0.0 ||
                    this.Input.Params.SedimentDeliverySand < 0.0 ||
                    this.Input.Params.SedimentDeliverySilt < 0.0 ||
                    this.Input.Params.SedimentDeliverySmallAgg < 0.0 ||
                    this.Input.Params.SedimentDeliveryTotal < 0.0)
                {
                    string theMessage = "Missing R2 sediment delivery values";
                    Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                                this.Input.FarmName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, theMessage);
                    Result.RunLog += "PI field " + Input.FieldName + "(" + Input.Year.ToString() + ") " +
                        theMessage + Environment.NewLine;
                    Result.RunStatus = RunStatusType.InputFailure;
                    return false;
                }
            }

            if (this.Input.Params.Slope < 0.0)
            {
                string theMessage = "Missing field slope";
                Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                            this.Input.FarmName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, theMessage);
                Result.RunLog += "PI field " + Input.FieldName + "(" + Input.Year.ToString() + ") " +
                        theMessage + Environment.NewLine;
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Input.Params.SoilFertilityGroup))
            {
                string theMessage = "Missing soil fertility group for soil " + this.Input.Params.SoilSymbol;
                Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                            this.Input.FarmName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, theMessage);
                Result.RunLog += "PI field " + Input.FieldName + "(" + Input.Year.ToString() + ") " +
                        theMessage + Environment.NewLine;
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.Input.Params.SoilGroup))
            {
                string theMessage = "Missing soil group for soil " + this.Input.Params.SoilSymbol;
                Result.LogEntry = new RunLogEntry(this.Input.FieldID,
                            this.Input.FarmName, this.Input.Year, (int)RunStatusType.InputFailure, SnapPlusModelType.PI, theMessage);
                Result.RunLog += "PI field " + Input.FieldName + "(" + Input.Year.ToString() + ") " +
                        theMessage + Environment.NewLine;
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            this.Field.IsPIndexModelReady = true;
            return true;
        }

        /// <summary>
        /// Reads its inputs from Input.Params, which must already hold the lists, TPDF, adjusted
        /// Bray values and sediment figures. Any exception gives a Failure status and returns
        /// false.
        /// </summary>
        public override Boolean Update()
        {
            bool retVal = false;
            // A new Result is made on every call, so the previous run's result is dropped;
            // ValidateInput writes its messages into this new object.
            Result = new SnapPlusModelResult<PIInputParams, PIResultParams>();
            Result.Input = this.Input;
            Result.Params = new PIResultParams();
            Result.Params.FieldAndYear = Input.FieldName + "(" + Input.Year.ToString() + ")";

            if (!ValidateInput())
            {
                // This overrides the status ValidateInput set, so a null input ends as
                // InputFailure rather than Failure.
                Result.RunStatus = RunStatusType.InputFailure;
                return false;
            }

            List<ManureAppParamsRec> myManures = new List<ManureAppParamsRec>();
            List<FertAppParamsRec> myFertilizers = new List<FertAppParamsRec>();
            List<SlopeRec> mySlopes = new List<SlopeRec>();
            SolubleCarryoverPRec solubleCarryoverP = new SolubleCarryoverPRec();

            try
            {
                // should be pre-processed
                myManures = Input.Params.ManureList;
                myFertilizers = Input.Params.FertilizerList;
                mySlopes = Input.Params.SlopeList;

                // TPDF is taken from the inputs as given; getTPDF is not called on this path.
                Result.Params.TPDF = Input.Params.TPDF;

                // Particulate, acute and soil-soluble losses are all scaled by TPDF.
                Result.Params.ParticulatePI = this.calcParticulatePI(Input.Params) * Result.Params.TPDF;

                if (DebugLevel == 3)
                {
                    if (Input.Params.AdjSurfaceBrayP1 < 0.0 || Input.Params.AdjFallSurfaceBrayP1 < 0.0)
                    {
                        WriteLog("Bad adjusted Bray P1 values. " +
                                  "See log file. Proceeding anyway.\r\n", Syslog.Error);
                    }
                }

                AcuteLossP acute = this.calcAcuteSolubleP(Input.Params,
                                                            myManures,
                                                            myFertilizers,
                                                            mySlopes,
                                                            ref solubleCarryoverP);

                Result.Params.PIAcuteNonFrozen = acute.NonFrozen * Result.Params.TPDF;
                Result.Params.PIAcuteFrozen = acute.Frozen * Result.Params.TPDF;

                // Argument 0 selects the annual soluble value rather than winter only.
                Result.Params.PISoilSoluable = this.calcSolublePI(0) * Result.Params.TPDF;
                // Example: soil soluble 1.0, acute non-frozen 0.5 and frozen 0.2 give 1.7; with
                // particulate 2.0 the TotalPI below is 3.7.
                Result.Params.SolublePI = Result.Params.PISoilSoluable + Result.Params.PIAcuteNonFrozen + Result.Params.PIAcuteFrozen;

                // The carryover from this run is stored in the result so a later run can feed it
                // back through SolubleCarryoverPFall and SolubleCarryoverPWinter.
                Result.Params.PIFallSolubleCarryoverP = solubleCarryoverP.fall;
                Result.Params.PIWinterSolubleCarryoverP = solubleCarryoverP.winter;
                solubleCarryoverP.fall = 0.0;
                solubleCarryoverP.winter = 0.0;

                Result.Params.TotalPI = Result.Params.ParticulatePI + Result.Params.SolublePI;

                Result.RunStatus = RunStatusType.Success;
                retVal = true;

                //if the BrayP1 had potentially important error messages, show those too.
                if (Input.Params.ResultsBrayP1.RunStatus < 0)
                {
                    Result.RunLog += Input.Params.ResultsBrayP1.RunLog;
                    Result.RunStatus = Input.Params.ResultsBrayP1.RunStatus;
                }
            }
            catch (Exception ex)
            {
                WriteLog("Problem with PIUpdate: " + ex.Message, Syslog.Error);
                Result.RunLog += "Problem with PI in field " + Input.FieldName;
                Result.RunStatus = RunStatusType.Failure;
            }

            return retVal;
        }

        #endregion For R3 Code


        /// <summary>
        /// Adjusts soil-test P for nutrients added and crop removal. Starting values outside 0 to
        /// 5000 are rejected.
        /// </summary>
        /// <summary>
        /// The farm, field and year part of the inputs. PIModelManager.getInputParams adds the
        /// rotation, Bray P1 and stored erosion values, which need the manager's run state.
        /// </summary>
        public override PIInputParams getInputParams()
        {
            // Only identity, location and plan year are set here; every other input keeps its
            // default.
            PIInputParams inputParams = new PIInputParams();
            inputParams.FarmID = Farm.ID;
            inputParams.FarmName = Farm.Name;
            inputParams.FieldID = Field.ID;
            inputParams.FieldName = Field.Name;
            inputParams.County = Field.County;
            inputParams.State = Field.StateAbbr;
            inputParams.PlanYear = CropYear;

            return inputParams;
        }

        public PIBrayResultParams calcAdjBrayP1(PIBrayInputParams input)
        {
            // The defaults below let an early return still hand back a usable object with zeroed
            // totals.
            PIBrayResultParams retPIBray = new PIBrayResultParams();

            if (input == null)
            {
                Syslog.WriteEntry("AdjBray input is null.", Syslog.Error);
                retPIBray.RunStatus = RunStatusType.InputFailure;
                return retPIBray;
            }

            // A null farm name returns InProgress status, not InputFailure.
            if (input.FarmName == null)
            {
                Syslog.WriteEntry("Bad PIBray input in " + this.Farm.Name + "." + this.Field.Name +
                        " " + CropYear.ToString(), Syslog.Error);
                return retPIBray;
            }

            retPIBray.Inputs = input;
            retPIBray.BufferCapacity = input.BufferCapacity;
            retPIBray.SurfaceBufferCapacity = input.SurfaceBufferConsolidationFactor;
            // Negative infinity marks the plow-layer value as not computed; it stays that way when
            // the starting Bray check fails.
            retPIBray.AdjPlowBrayP1 = double.NegativeInfinity;
            retPIBray.InitialSurfaceBrayP1 = 0.0;
            retPIBray.InitialSurfaceTotalP = 0;
            retPIBray.TotalAddedSurfaceP = 0.0;
            retPIBray.FallTotalAddedSurfaceP = 0.0;
            retPIBray.RunStatus = RunStatusType.InProgress;

            if (input.InitialPlowLayerBrayP < 0.0 || input.InitialPlowLayerBrayP > 5000.0)
            {
                Syslog.WriteEntry("Bad starting BrayP1 " + input.InitialPlowLayerBrayP.ToString() +
                                    " for " + input.FarmName + " " +
                                    input.FieldName + ": " + input.PlanYear +
                                    ". Possible missing soil test P value.", Syslog.Error);
                retPIBray.RunStatus = RunStatusType.InputFailure;
                retPIBray.RunLog += "Problem with starting BrayPI value " +
                        input.InitialPlowLayerBrayP.ToString();
                return retPIBray;
            }

            // Example: plow-layer Bray 30 with stratification 1.2 gives surface Bray 36.
            retPIBray.InitialSurfaceBrayP1 = input.InitialPlowLayerBrayP * input.StratificationFactor;

            if (input.TestOM > 10.0)
            {
                // Above 10% organic matter a linear form is used; otherwise (13 + 2.7*OM +
                // 0.03*Bray)^2. Example: OM 3 and Bray 30 give (13 + 8.1 + 0.9)^2 = 484.
                retPIBray.InitialSurfaceTotalP = 631.0 + 16.0 * input.TestOM + 6.6 * retPIBray.InitialSurfaceBrayP1;
            }
            else
            {
                retPIBray.InitialSurfaceTotalP = Math.Pow((13.0 + 2.7 * input.TestOM + 0.03 * retPIBray.InitialSurfaceBrayP1), 2);
            }

            // Incorporated P counts at 40% toward surface P.
            retPIBray.TotalAddedSurfaceP = input.TotalAddedUnincorpP + input.TotalAddedGrazingP + input.TotalAddedIncorpP * 0.4;
            // The fall figure uses only the fall-added amounts, with the same 40% weighting for
            // incorporated P.
            retPIBray.FallTotalAddedSurfaceP = input.FallTotalAddedUnincorpP + input.FallTotalAddedGrazingP + input.FallTotalAddedIncorpP * 0.4;

            // Example: initial surface total P 484 and 10 added surface P give 484 + 80 = 564.
            retPIBray.BulkSoilTotalP = retPIBray.InitialSurfaceTotalP + retPIBray.TotalAddedSurfaceP * 8;

            // Example: surface Bray 36 plus 10 added times a factor of 0.5 gives 41.
            retPIBray.AdjSurfaceBrayP1 = retPIBray.InitialSurfaceBrayP1
                                + retPIBray.TotalAddedSurfaceP * input.SurfaceBufferConsolidationFactor;

            retPIBray.AdjFallSurfaceBrayP1 = retPIBray.InitialSurfaceBrayP1
                                + retPIBray.FallTotalAddedSurfaceP * input.SurfaceBufferConsolidationFactor;

            // Plow-layer Bray P = initial + all added P / buffer capacity - 0.44*crop removal /
            // buffer capacity, floored at 0. A zero buffer capacity gives infinity or NaN.
            retPIBray.AdjPlowBrayP1 = input.InitialPlowLayerBrayP
                                      + (input.TotalAddedUnincorpP + input.TotalAddedIncorpP + input.TotalAddedInjectedP + input.TotalAddedGrazingP) / input.BufferCapacity
                                      - input.TotalCropRemovalP * 0.44 / input.BufferCapacity;

            retPIBray.AdjPlowBrayP1 = Math.Max(retPIBray.AdjPlowBrayP1, 0);

            retPIBray.RunStatus = RunStatusType.Success;

            return retPIBray;
        }
        #endregion Model Methods
    }
}
