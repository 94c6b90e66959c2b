/*
 * Works out a lime recommendation for one field and crop year from a soil test, its samples, the
 * planned crop rotation, and past lime and biosolid applications. getInputParams gathers the
 * field, field plan, crop years, soil test, samples, lime applications and biosolid applications,
 * and writes a rotation-based target pH onto the soil test. Update passes Input.Params to
 * modelUpdate, which checks for missing data and then calls updateLimeRec. updateLimeRec works
 * down through calcFieldLimeRec, calcSampleLimeRec and calcLimeRecTons to per-sample tonnages,
 * which calcAverageLR averages; complianceCheck and getNoTillNotes then append warning text. The
 * soil test date sets everything: a test taken after May belongs to the next crop year and covers
 * four crop years, as computed by getLimeRecMinMaxYear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Utility;
using SnapPlus.DejaDAL;

namespace SnapPlus.Models
{
    /// <summary>
    /// Typed model over SnapPlusModel: Update reads Input.Params and writes Result.Params and
    /// Result.RunStatus, while getInputParams builds the input from the base class's Farm, Field
    /// and CropYear.
    /// </summary>
    public class LimeRecModel : SnapPlusModel<LimeRecInputParams, LimeRecResultParams>
    {
        public const int LIME_NoTill = 0;
        public const int LIME_TestDate = 1;
        public const int LIME_NoSamples = 2;
        public const int LIME_NotValidLimeApps = 3;
        public const int LIME_NotValidMissingData = 4;
        public const int LIME_NoAppications = 5;
        public const int LIME_pHBelowRec = 6;
        public const int LIME_HalfNoLimeRec = 7;

        /// <summary>
        /// Outcomes returned by getLimeRecMinMaxYear for where the soil test date sits relative to
        /// the requested crop year; complianceCheck and updateLimeRec both switch on them, and only
        /// SOILTEST_DATE_OK leaves the test usable.
        /// </summary>
        private const int SOILTEST_DATE_OK = 0;
        private const int SOILTEST_DATE_IN_FUTURE = 1;
        private const int SOILTEST_DATE_TOO_OLD = 2;
        private const int SOILTEST_DATE_NEXT_YEAR = 3;

        /// <summary>
        /// Span of crop years a soil test covers: Min is the test's crop year and Max is always Min
        /// + 3, both inclusive.
        /// </summary>
        public class MinMax
        {
            public int Min;
            public int Max;
        }

        public class SkippedSamples
        {
            public int LR;
            public int Bph;
        }

        /// <summary>
        /// Runs the parameterless Init only when the base class accepts the lookup database file;
        /// otherwise logs the path and reports failure.
        /// </summary>
        public override bool Init(string lookupDBFile)
        {
            if (base.Init(lookupDBFile))
            {
                return Init();
            }
            SnapPlus.Logging.Syslog.Log.WriteEntry("File does not exist " + lookupDBFile, SnapPlus.Logging.Syslog.Log.Error);
            return false;
        }

        /// <summary>
        /// Nothing model-specific to prepare, so this always reports success.
        /// </summary>
        public override bool Init()
        {
            return true;
        }

        /// <summary>
        /// Returns base.Update's result unless the calculation throws; in that case Result.Params
        /// and Result.RunStatus are left as they were, false is returned and the field name goes
        /// into the log with the exception.
        /// </summary>
        public override bool Update()
        {
            bool bRetVal = base.Update();
            try
            {
                Result.Params = modelUpdate(Input.Params);
                Result.RunStatus = RunStatusType.Success;
            }
            catch (Exception ex)
            {
                // Log the error and return the original input values, with no changes.
                bRetVal = false;
                SnapPlus.Logging.Syslog.Log.WriteEntry("Problem updating LimeRec field " + Field.Name + " " + ex.Message + ex.StackTrace, SnapPlus.Logging.Syslog.Log.Error);

            }
            return bRetVal;
        }

        /// <summary>
        /// Checks the inputs in stages, each stage running only when the previous ones logged
        /// nothing, and returns only the StatusLog if anything is missing. Otherwise it builds the
        /// numeric result, appends compliance and no-till notes, and stamps the first valid year
        /// and crop year.
        /// </summary>
        private LimeRecResultParams modelUpdate(LimeRecInputParams input)
        {   
            LimeRecResultParams result = new LimeRecResultParams();
            CropYears cy = null;
            result.StatusLog = new List<string>();
            DateTime testDate = new DateTime();

            // Check for missing data
            if (input.CropYearsList == null || input.CropYearsList.Count == 0)
            {
                result.StatusLog.Add("ERROR: modelUpdate() input CropYearsList missing.");
            }
            else
            {
                // The entry for the requested year must exist; cy is dereferenced at the end to
                // copy CropYear into the result.
                cy = input.CropYearsList.Find(item => item.CropYear == input.CropYear);
                if (cy == null)
                {
                    result.StatusLog.Add("ERROR: modelUpdate() input CropYear for " + input.CropYear.ToString() + " is missing.");
                }
            }
            // Check for missing data
            if (result.StatusLog.Count == 0)
            {
                if (input.SoilTest == null)
                {
                    result.StatusLog.Add("ERROR: modelUpdate() input SoilTest missing.");
                }
                else
                {
                    // An unparsable test date adds messages to the log, so the run stops at the
                    // early return below instead of reaching the date arithmetic.
                    if (!DateTime.TryParse(input.SoilTest.TestDate, out testDate))
                    {
                        result.StatusLog.Add("ERROR: modelUpdate() input SoilTest date <" + input.SoilTest.TestDate + ">.");
                    }
                    if (!DateTime.TryParse(input.SoilTest.TestDate, out testDate))
                    {
                        result.StatusLog.Add("ERROR: modelUpdate() input LimePlan SoilTest date <" + input.SoilTest.TestDate + ">.");
                    }
                }
            }
            // Stop here, if we have missing data
            if (result.StatusLog.Count > 0)
            {
                // On this path only StatusLog is filled in; Status, Notes and every number keep
                // their defaults.
                return result;
            }

            // Tests taken June through December count toward the next crop year, e.g. 10 Aug 2021
            // gives 2022 and 1 Apr 2021 gives 2021.
            int testYear = getSoilTestCropYear(testDate);
            // Starts at zero and is passed by value, so neither updateLimeRec nor complianceCheck
            // can change it here.
            int limeAppYear = 0;

            // Replaces result with the object built by updateLimeRec; at this point the status log
            // holds no messages.
            result = updateLimeRec(input, limeAppYear, input.SoilTest);
            
            // updateLimeRec returns an object with a blank Status when its own date parse fails,
            // so a blank Status is reported as NA.
            if (String.IsNullOrWhiteSpace(result.Status))
            {
                result.Status = "NA";
            }
            
            // Check for limits and append notes
            complianceCheck(input, testYear, limeAppYear, ref result);
            
            // Get and append notes
            result.Notes += getNoTillNotes(input.CropYear, input.CropYearsList, input.SoilTest.PlowDepth);
            
            // Last thing....
            result.FirstValidYear = testDate.Year;
            // Uses the same after-May rule as getSoilTestCropYear: a test on 15 Jun 2021 gives
            // FirstValidYear 2022, and one on 31 May 2021 gives 2021.
            if (testDate.Month > 5)
            {
                result.FirstValidYear += 1;
            }
            // cy cannot be null here because a missing crop year made the log non-empty and
            // returned early.
            result.CropYear = cy.CropYear;

            return result;
        }
        /// <summary>
        /// Appends warnings about the test date, missing samples, recent liming and missing pH or
        /// OM to result.Notes. It never changes the numbers or Status and returns true in every
        /// path. A bad test date suppresses every later warning, so only the date note is written.
        /// </summary>
        private bool complianceCheck(LimeRecInputParams input, int testYear, int limeAppYear, ref LimeRecResultParams result)
        {
            bool retValue = true;
            DateTime soilTestDate = new DateTime();
            // The date was already validated in modelUpdate, so the parse result is not checked
            // again.
            DateTime.TryParse(input.SoilTest.TestDate, out soilTestDate);
            // Season code of the test date, compared below with each lime application's season
            // code to decide which came first.
            int testSeasonCode = SnapPlus.Utility.Parsers.Data.getSeasonCode(input.SoilTest.TestDate);

            int status;
            // Only the status is needed here; the year span is ignored.
            getLimeRecMinMaxYear(soilTestDate, input.CropYear, out status);
            bool testDateOK = true;
            switch (status)
            {
                case SOILTEST_DATE_NEXT_YEAR:
                    result.Notes += "This years soil test will be valid for next years lime recommendations.\r\n\r\n";
                    testDateOK = false;
                    break;
                case SOILTEST_DATE_IN_FUTURE:
                    result.Notes += ("The soil test selected is a future date.\r\n\r\n");
                    testDateOK = false;
                    break;
                case SOILTEST_DATE_TOO_OLD:
                    result.Notes += ("The soil test selected is too old for a valid lime recommendation.\r\n\r\n");
                    testDateOK = false;
                    break;
            }

            // SamplesList must not be null; an empty list produces the no-samples warning, which
            // begins with the field name.
            bool hasSamples = (input.SamplesList.Count > 0);            
            if (testDateOK && (hasSamples == false))
            {
                result.Notes += input.theField.Name + "' In order to get a Lime Recommendation, there must be at least one soil test sample.\r\n";
                result.Notes += ("There are none associated with this soil test.\r\n\r\n");
            }

            // Once set, the flag stays true, and the loop exits at the first application that
            // triggers the warning, so at most one liming note is written.
            bool hasPlowLimeBeforeTest = false;
            foreach (LimeApps liming in input.LimeAppsList)
            {
                int limeAppSeasonCode;
                // Resolves the application's season first by name, then by code, and otherwise
                // falls back to Spring; in the last two cases the canonical season name is written
                // back onto the LimeApps object in the input list.
                if (SnapPlus.Utility.Lists.Data.Seasons.ContainsKey(liming.Season))
                {
                    limeAppSeasonCode = (int)SnapPlus.Utility.Lists.Data.Seasons[liming.Season];
                }
                else if (SnapPlus.Utility.Lists.Data.Seasons.ContainsValue(liming.SeasonCode))
                {
                    limeAppSeasonCode = liming.SeasonCode;
                    liming.Season = SnapPlus.Utility.Lists.Data.SeasonStr[limeAppSeasonCode];
                }
                else
                {
                    limeAppSeasonCode = SnapPlus.Utility.Lists.Data.Seasons["Spring"];
                    liming.Season = SnapPlus.Utility.Lists.Data.SeasonStr[SnapPlus.Utility.Lists.Data.Seasons["Spring"]];
                }

                // Keeps the latest application year at or before the test's crop year, but only in
                // this method's copy of limeAppYear.
                int limeAppYearTmp = liming.CropYear;
                if ((limeAppYearTmp <= testYear) && (limeAppYearTmp > limeAppYear))
                {
                    limeAppYear = limeAppYearTmp;
                }

                // Uses the calendar year of the test, not its crop year. A gap of 0 counts only if
                // the application season is not after the test season, a gap of 3 counts only if
                // it is not before it, gaps of 1 or 2 always count, and other gaps never do.
                // Example: a spring 2022 test and a fall 2019 application give a gap of 3, and
                // fall is not before spring, so it counts.
                int yearDiff = soilTestDate.Year - limeAppYearTmp;
                // lime year is the test year
                // compare season
                if (yearDiff == 0)
                {
                    if (limeAppSeasonCode <= testSeasonCode)
                    {
                        hasPlowLimeBeforeTest = true;
                    }
                }
                // lime year is 3 years before the test year
                // compare season
                else if (yearDiff == 3)
                {
                    if (limeAppSeasonCode >= testSeasonCode)
                    {
                        hasPlowLimeBeforeTest = true;
                    }
                }
                // lime year is less than 3 years before the test year
                else if ((yearDiff > 0) && (yearDiff < 3))
                {
                    hasPlowLimeBeforeTest = true;
                }

                // The note names the application that set the flag in this same pass, because the
                // break follows immediately.
                if (testDateOK && hasPlowLimeBeforeTest)
                {
                    string tmp = "The Lime Recommendation may not be valid. ";
                    tmp += "This field has had a lime application in the " + liming.Season + " of crop year " + liming.CropYear.ToString() + " ";
                    tmp += "which is within 3 years of the soil test on " + input.SoilTest.TestDate + ".";
                    result.Notes += tmp + "\r\n\r\n";
                    break;
                }
            }
            if (testDateOK)
            {
                // Only samples with a positive BpH are checked; a pH of 3 or less is reported as
                // missing pH, and an OM of zero or less as missing OM%.
                bool pHTooLow = false;
                bool OMalsoNull = false;
                foreach (SoilTestSamples sample in input.SamplesList)
                {
                    if (sample.BpH > 0)
                    {
                        if (sample.pH <= 3)
                        {
                            pHTooLow = true;
                        }
                        if (sample.OM <= 0)
                        {
                            OMalsoNull = true;
                        }
                    }
                }
                // Writes a single note that lists whichever of the two items are missing,
                // separated by tabs.
                if (pHTooLow || OMalsoNull)
                {
                    string tmp = "The Lime Recommendation for the soil test on " + input.SoilTest.TestDate + " is not valid.\r\n";
                    tmp += "Return to the 'Soil Tests' page and supply the missing data for the Samples, Tests, or both.\r\n\t";
                    tmp += "Missing data:";
                    if (pHTooLow)
                    {
                        tmp += "\tpH";
                    }                    
                    if (OMalsoNull)
                    {
                        tmp += "\tOM%";
                    }
                    result.Notes += tmp + "\r\n\r\n";
                }
            }

            return retValue;
        }
        /// <summary>
        /// Copies the field-level notes into testInfo.notes, with a blank line after them when
        /// there are any, then rounds the field's largest pH gap to one decimal. At 0.2 or below it
        /// sets testInfo.AdjLimeRec to zero, which calcFieldLimeRec then copies back into
        /// fieldLimeRec. Example: 0.25 rounds away from zero to 0.3 and passes, while 0.24 rounds
        /// to 0.2 and cancels the lime. Exceptions are logged and the method still returns true.
        /// </summary>
        private bool checkCompianceLimits(LimeRecInputParams theInputs, LimeRecResults fieldLimeRec, ref LimeRecSoilTestInfo testInfo)
        {
            bool retValue = true;
            try
            {
                for (int i = 0; i < fieldLimeRec.notes.Count; i++)
                {
                    testInfo.notes.Add(fieldLimeRec.notes[i]);
                }
                if (fieldLimeRec.notes.Count > 0)
                {
                    testInfo.notes.Add("");
                }
                
                // fieldLimeRec is a class instance, so this rounding also changes the caller's
                // object.
                fieldLimeRec.deltaBelowTargetPH = Math.Round(fieldLimeRec.deltaBelowTargetPH, 1, MidpointRounding.AwayFromZero);
                if (fieldLimeRec.deltaBelowTargetPH <= 0.2)
                {
                    testInfo.notes.Add("Lime should be applied if the soil pH is more than 0.2 units below the target pH. This field does NOT meet that condition.");
                    testInfo.notes.Add("");
                    testInfo.limeNeeded = false;
                    testInfo.AdjLimeRec = 0;
                }                
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Failure: checkCompianceLimits", ex.Message, SnapPlus.Logging.Syslog.Log.Error);
            }

            return retValue;
        }
        private LimeRecResultParams updateLimeRec(LimeRecInputParams inputs, int limeAppYear, SoilTests soilTest)
        {
            // Stays NA unless the test is valid, in which case it becomes "0", "MET" or "NOT MET"
            // below.
            string status = "NA";
            LimeRecResultParams retVal = new LimeRecResultParams();
            LimeRecResults fieldLimeRec;
            LimeRecSoilTestInfo testInfo;
            DateTime soilTestDate;
                    
            // An unparsable test date returns an empty result whose Status is still blank.
            if (!initializeCalcArguments(inputs, out soilTestDate, out testInfo, out fieldLimeRec))
            {
                return retVal;
            }

            testInfo.LastLimeYear = limeAppYear;            
            // Provisional flag; calcFieldLimeRec resets limeNeeded and sets it again from the
            // samples.
            testInfo.limeNeeded = ((soilTestDate.Year - testInfo.LastLimeYear) >= 3);
            int status1;
            // Any status other than OK marks the test invalid, which makes calcFieldLimeRec return
            // zeros and leads to the NA status below.
            MinMax minMax = getLimeRecMinMaxYear(soilTestDate, inputs.CropYear, out status1);
            switch (status1)
            {
                case SOILTEST_DATE_NEXT_YEAR:
                    testInfo.limeNeeded = false;
                    testInfo.isValid = false;
                    break;
                case SOILTEST_DATE_IN_FUTURE:
                    testInfo.limeNeeded = false;
                    testInfo.isValid = false;
                    break;
                case SOILTEST_DATE_TOO_OLD:
                    testInfo.limeNeeded = false;
                    testInfo.isValid = false;
                    break;
            }

            double lrTmp = 0;
            double LR = 0;
            int maxLimeAppYear = 0;
            // Sums applications from the test's first crop year through the requested crop year;
            // when the requested year is earlier than Min the loop does not run and LR stays 0.
            for (int year = minMax.Min; year <= inputs.CropYear; year++)
            {
                List<LimeApps> apps = inputs.LimeAppsList.FindAll(Item => Item.CropYear == year);
                for (int j = 0; j < apps.Count; j++)
                {
                    LimeApps app = apps[j];
                    // Converts each application into tons of NI-65 equivalent, e.g. 2 tons at NI
                    // 80 gives 80 / 65 × 2 ≈ 2.46.
                    lrTmp = app.NI / 65.0 * app.Rate;
                    LR += lrTmp;
                    // Only applications with a positive equivalent can move the last lime year
                    // forward.
                    if (lrTmp > 0 && app.CropYear > maxLimeAppYear)
                    {
                        maxLimeAppYear = app.CropYear;
                    }
                }
            }  

            // Biosolid
            // Stuff biosolid into the lime values. Use tonnage/acre weighted average to set NI
            getBiosolidApps(inputs, soilTestDate, minMax.Min, inputs.CropYear, ref maxLimeAppYear, ref lrTmp, ref LR);

            // Save the last lime application
            fieldLimeRec.LastLimeYear = maxLimeAppYear;
            // This year already includes any later biosolid application with a positive NI value,
            // because getBiosolidApps raises it by ref.
            testInfo.LastLimeYear = maxLimeAppYear;

            // Fills testInfo and fieldLimeRec through their references; its boolean result is not
            // used.
            calcFieldLimeRec(inputs, ref testInfo, ref fieldLimeRec);

            // Potato rotations use a 0.1 ton/acre minimum and precision, and other rotations use
            // whole tons. For example 2.45 becomes 2.5 with potatoes and 2 without. MinApp is
            // written onto the input's soil test object as well as into the result.
            if (testInfo.HasPotatoes)
            {
                soilTest.MinApp = 0.1;
                fieldLimeRec.AdjLimeRec = Math.Round(fieldLimeRec.AdjLimeRec, 1, MidpointRounding.AwayFromZero); // 0.1 ton/ac increments
            }
            else
            {
                soilTest.MinApp = 1;
                fieldLimeRec.AdjLimeRec = Math.Round(fieldLimeRec.AdjLimeRec, 0, MidpointRounding.AwayFromZero); // rounded to the nearest ton
            }
            
            // The balance is the recommendation minus what was already applied, in NI-65 tons,
            // rounded to 0.1.
            double theBalance = Math.Round(fieldLimeRec.AdjLimeRec - LR, 1, MidpointRounding.AwayFromZero);
            double recommendedLR = fieldLimeRec.AdjLimeRec;
            // The status is chosen in order: a recommendation below MinApp gives "0"; a balance at
            // or below zero, or below MinApp, gives "MET"; anything else is "NOT MET". Example
            // with MinApp 1: a recommendation of 3 with 2.46 applied leaves 0.5, so the status is
            // MET; with 1.5 applied it leaves 1.5, so NOT MET.
            if (testInfo.isValid)
            {                                 
                if (recommendedLR < soilTest.MinApp)
                {
                    status = "0";
                }
                else if (theBalance <= 0)
                {
                    status = "MET";
                }
                else if (theBalance < soilTest.MinApp)
                {
                    status = "MET";
                }
                else
                {
                    status = "NOT MET";
                }
            }
            else
            {
                // An invalid test reports zero recommendations whatever was computed above.
                fieldLimeRec.FieldLimeRec = 0;
                fieldLimeRec.AdjLimeRec = 0;
                status = "NA";                
            }
            
            retVal.HasPotatoes = fieldLimeRec.HasPotatoes;
            retVal.LastLimeYear = fieldLimeRec.LastLimeYear;
            retVal.AdjLimeRec = fieldLimeRec.AdjLimeRec;
            retVal.FieldLimeRec = fieldLimeRec.FieldLimeRec;
            // getCroppingDetails may have raised this target above the stored soil test value.
            retVal.TargetpH = testInfo.TargetPh;
            if (retVal.TargetpH < 0)
            {
                retVal.TargetpH = 0;
            }
            retVal.MinApp = soilTest.MinApp;
            // Recommended, applied and remaining amounts are all expressed as tons of NI-65
            // equivalent lime.
            retVal.RecNI65 = fieldLimeRec.AdjLimeRec;
            retVal.AppNI65 = LR;
            retVal.BalNI65 = theBalance;
            retVal.Status = status;
            // Each note ends with CRLF, so empty entries added as separators become blank lines.
            foreach (string note in testInfo.notes)
            {
                retVal.Notes += note + "\r\n";
            }
            return retVal;
        }
        /// <summary>
        /// Seeds the working results from the values stored on the soil test and prepares testInfo.
        /// It returns false only when the test date does not parse, leaving testInfo as newly
        /// constructed. subSoilGroup starts empty and is filled later by getCroppingDetails.
        /// </summary>
        private bool initializeCalcArguments(LimeRecInputParams inputs, out DateTime soilTestDate, out LimeRecSoilTestInfo testInfo, out LimeRecResults limeRecResults)
        {
            bool retVal = false;
            limeRecResults = new LimeRecResults();
            testInfo = new LimeRecSoilTestInfo();
            limeRecResults.limeIsNeeded = false;
            limeRecResults.HasPotatoes = inputs.SoilTest.HasPotatoes;
            limeRecResults.LastLimeYear = inputs.SoilTest.LastLimeYear;
            limeRecResults.AdjLimeRec = inputs.SoilTest.AdjLimeRec;
            limeRecResults.FieldLimeRec = inputs.SoilTest.FieldLimeRec;
            limeRecResults.pH = 0;
            limeRecResults.tonsNeededAt65NI = 0;
            soilTestDate = new DateTime();
            if (DateTime.TryParse(inputs.SoilTest.TestDate, out soilTestDate))
            {
                testInfo.testID = inputs.SoilTest.ID;
                testInfo.testYear = soilTestDate.Year;

                // Same after-May rule as getSoilTestCropYear.
                testInfo.isFallTest = (soilTestDate.Month > 5);
                testInfo.isValid = true;
                testInfo.limeNeeded = false;
                testInfo.plowDepth = inputs.SoilTest.PlowDepth;
                testInfo.subSoilGroup = "";
                testInfo.TargetPh = inputs.SoilTest.TargetpH;
                if (testInfo.TargetPh < 0)
                {
                    testInfo.TargetPh = 0;
                }
                testInfo.HasPotatoes = inputs.SoilTest.HasPotatoes;
                testInfo.LastLimeYear = 0;
                testInfo.AdjLimeRec = 0;
                testInfo.FieldLimeRec = 0;
                testInfo.notes = new List<string>();
                retVal = true;
            }
            return retVal;
        }
        /// <summary>
        /// Resets all outputs, then lets getCroppingDetails set the target pH, potato flag and
        /// subsoil group. It computes per-sample tonnages, decides whether enough samples need
        /// lime, and averages them through calcAverageLR. Results come back only through the two
        /// references, because the return value is false on every path.
        /// </summary>
        private bool calcFieldLimeRec(LimeRecInputParams theInputs, ref LimeRecSoilTestInfo soilTestInfo, ref LimeRecResults fieldLimeRec)
        {
            bool retValue = false;

            soilTestInfo.limeNeeded = false;
            soilTestInfo.FieldLimeRec = 0;
            soilTestInfo.AdjLimeRec = 0;
            fieldLimeRec.isValid = false;
            fieldLimeRec.limeIsNeeded = false;
            fieldLimeRec.AdjLimeRec = 0;
            fieldLimeRec.FieldLimeRec = 0;
            fieldLimeRec.deltaBelowTargetPH = 0; ;

            // Must run before the validity check below because it sets HasPotatoes, TargetPh and
            // subSoilGroup, and it may add notes.
            getCroppingDetails(theInputs, theInputs.SoilTest.AvgOM, ref soilTestInfo);
            fieldLimeRec.HasPotatoes = soilTestInfo.HasPotatoes;

            if (!soilTestInfo.isValid)
            {
                return retValue;
            }
            // Stops with zero lime when the field's average pH is within 0.2 of the target: an
            // average of 6.0 against 6.8 continues, while 6.7 against 6.8 returns.
            if ((theInputs.SoilTest.AvgpH + 0.2) > soilTestInfo.TargetPh)
            {
                return retValue;
            }
            
            DateTime testDate = new DateTime();
            if (!DateTime.TryParse(theInputs.SoilTest.TestDate, out testDate))
            {
                return retValue;
            }

            int sampleCount = theInputs.SamplesList.Count;
            if (sampleCount <= 0)
            {
                soilTestInfo.notes.Add("This field has no soil samples.");
                return retValue;
            }

            // Samples with no valid result are counted here, those with no lime requirement go
            // into LR_Skip, and the rest are collected in goodSamples.
            int sampleskipCount = 0;
            double deltaBelowTargetPh = 0;
            List<SampleLimeRecResults> goodSamples = new List<SampleLimeRecResults>();
            try
            {
                int LR_Skip = 0;
                int BpH_Count = 0;
                double maxSampleDeltaBelowTargetPh = 0;
                int missingBphAndLRcount = 0;
                foreach (SoilTestSamples sample in theInputs.SamplesList)
                {
                    // The stored BpH is saved so it can be restored after the temporary
                    // substitution below and after calcSampleLimeRec caps it at 7.0.
                    double sampleBpH = sample.BpH;
                    deltaBelowTargetPh = theInputs.SoilTest.TargetpH - sample.pH;
                    deltaBelowTargetPh = Math.Round(deltaBelowTargetPh, 1, MidpointRounding.AwayFromZero);
                    // If the pH is 6.6+, use a BpH of 6.7 so that the region of pH 6.5 thru 6.6 will not require liming
                    if ((sample.pH >= 6.6) && (sample.BpH < 1.0) && (deltaBelowTargetPh <= 0.2))
                    {
                        // With a gap of 0.2 or less, calcSampleLimeRec returns no lime anyway; the
                        // substitute makes the sample count toward BpH_Count.
                        sample.BpH = 6.7;
                    }
                    else if ((sample.BpH < 1.0) && (deltaBelowTargetPh > 0.2))
                    {
                        // Acidic samples with no BpH are counted for the later note and the
                        // invalid-test case.
                        missingBphAndLRcount++;
                    }
                    SampleLimeRecResults result;
                    calcSampleLimeRec(theInputs.SoilTest, sample, out result);
                    if (sample.BpH > 0)
                    {
                        BpH_Count++;
                    }
                    // Puts the original value back so the caller's sample objects keep their
                    // stored BpH.
                    sample.BpH = sampleBpH;
                    if ((result.IsValid == false) || (result.DeltaBelowTarget < -9999))    // -9999 is sample inactive
                    {
                        sampleskipCount++;
                    }
                    else
                    {
                        // The largest gap is taken only from samples that need lime, and it later
                        // decides the 0.2 compliance check.
                        if (result.LimeIsNeeded)
                        {
                            fieldLimeRec.limeIsNeeded = true;

                            // The max field 'delta below target' is computed on all valid samples
                            if (result.DeltaBelowTarget > maxSampleDeltaBelowTargetPh)
                            {
                                maxSampleDeltaBelowTargetPh = result.DeltaBelowTarget;
                            }
                        }
                        // Samples whose lime amount is zero or less count as skipped and stay out
                        // of the average.
                        if (result.LimeRec65 <= 0)
                        {
                            LR_Skip++;
                        }
                        else
                        {
                            goodSamples.Add(result);
                        }
                    }
                }

                // Skipped samples outnumber the samples with a lime requirement, so no need to continue.
                if (sampleskipCount + LR_Skip > goodSamples.Count)
                {
                    // Reached when skipped samples outnumber the good ones: with 2 good and 3
                    // zero-lime samples, 3 > 2 leads here, while a 2–2 tie goes on to averaging.
                    // Every recommendation is zeroed, and one explanatory note is chosen below.
                    soilTestInfo.limeNeeded = false;
                    soilTestInfo.AdjLimeRec = 0;
                    fieldLimeRec.limeIsNeeded = false;
                    fieldLimeRec.FieldLimeRec = 0;
                    fieldLimeRec.AdjLimeRec = 0;
                    fieldLimeRec.tonsNeededAt65NI = 0;
                    fieldLimeRec.deltaBelowTargetPH = 0;
                    // With no BpH values at all, any acidic sample that lacks BpH marks the test
                    // invalid, so updateLimeRec reports NA rather than zero lime.
                    if (BpH_Count == 0)
                    {
                        string temp = "Missing BpH values. Soil test samples require BpH values to make a lime recommendation.";
                        soilTestInfo.notes.Add(temp);
                        if (missingBphAndLRcount > 0)
                        {
                            // affects compliance...
                            fieldLimeRec.isValid = false;
                            fieldLimeRec.limeIsNeeded = true;
                            soilTestInfo.isValid = false;
                            soilTestInfo.limeNeeded = true;
                        }
                    }
                    else if (goodSamples.Count > 0)
                    {
                        string temp = "More than half of the samples do not have a lime requirement, but some do. Be aware that some parts of the field could benefit from liming. Refer to the individual soil test samples for this field to determine areas with lower pH.";
                        soilTestInfo.notes.Add(temp);
                    }
                    else
                    {
                        soilTestInfo.notes.Add("Lime should be applied if the soil pH is more than 0.2 units below the target pH. This field does NOT meet that condition.");
                    }
                    // Uses the singular wording for exactly one sample and the count for more than
                    // one.
                    if (missingBphAndLRcount > 0)
                    {
                        soilTestInfo.notes.Add("");
                        string temp = "";
                        if (missingBphAndLRcount == 1)
                        {
                            temp += "NOTE: One sample has";
                        }
                        else
                        {
                            temp += "NOTE: " + missingBphAndLRcount.ToString() + " samples have";
                        }
                        temp += " a BpH of zero where the sample pH is more than 0.2 units below the target pH.";
                        soilTestInfo.notes.Add(temp);
                    }
                    soilTestInfo.notes.Add("");
                    // goodSamples is not read after this branch.
                    goodSamples.Clear();
                }
                else if (goodSamples.Count > 0)
                {
                    double OM = theInputs.SoilTest.AvgOM;
                    double maxLR = 0;
                    double FieldLR = 0;
                    bool isPotato = soilTestInfo.HasPotatoes;
                    string subSoilGroup = soilTestInfo.subSoilGroup;
                    // calcAverageLR may remove outliers from goodSamples; it returns the field
                    // average and the adjusted, capped and rounded recommendation.
                    string note = calcAverageLR(goodSamples, subSoilGroup, OM, sampleCount, isPotato, out FieldLR, out maxLR);
                    
                    // check for no till
                    bool noTill = isNoTill(theInputs.CropYear, theInputs.CropYearsList);

                    // The adjusted recommendation, not the plain average, is the one rounded and
                    // compared against applied lime in updateLimeRec.
                    soilTestInfo.isValid = true;
                    soilTestInfo.limeNeeded = true;

                    soilTestInfo.FieldLimeRec = FieldLR;
                    soilTestInfo.AdjLimeRec = maxLR;

                    fieldLimeRec.isValid = true;
                    fieldLimeRec.limeIsNeeded = true;
                    fieldLimeRec.AdjLimeRec = maxLR;
                    fieldLimeRec.FieldLimeRec = FieldLR;
                    fieldLimeRec.deltaBelowTargetPH = maxSampleDeltaBelowTargetPh;

                    // Rounded to one decimal so the 0.2 limit in checkCompianceLimits compares
                    // like values.
                    fieldLimeRec.deltaBelowTargetPH = Math.Round(fieldLimeRec.deltaBelowTargetPH, 1, MidpointRounding.AwayFromZero);
                    note = note.Trim();
                    if (!string.IsNullOrWhiteSpace(note))
                    {
                        soilTestInfo.notes.Add(note);
                        soilTestInfo.notes.Add("");
                    }                    
                    // May zero soilTestInfo.AdjLimeRec when the largest pH gap is 0.2 or less; the
                    // comparison below then carries that zero into fieldLimeRec.
                    checkCompianceLimits(theInputs, fieldLimeRec, ref soilTestInfo);

                    if (!fieldLimeRec.AdjLimeRec.Equals(soilTestInfo.AdjLimeRec))
                    {
                        fieldLimeRec.AdjLimeRec = soilTestInfo.AdjLimeRec;
                    }
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Failure in calcFieldLimeRec: compiling sampleInfo list", ex.Message, SnapPlus.Logging.Syslog.Log.Error);
                return retValue;
            }
            return retValue;
        }

        /// <summary>
        /// Computes tons of lime from the sample's pH and BpH with coefficients looked up for the
        /// target pH, as a − b × BpH − c × pH, with BpH capped at 7.0. It is zero when BpH is
        /// missing or the rounded pH gap is 0.2 or less. Exceptions are logged and return 0.
        /// </summary>
        public double calcLimeRecTons(SoilTests theSoilTest, SoilTestSamples theSample)
        {
            double retValue = 0;
            try
            {
                // Rounded gaps have one decimal, so 0.2 passes this limit and 0.3 does not; e.g.
                // target 6.8 with sample pH 6.6 gives no lime, and pH 6.5 uses the formula.
                double limit = 0.2008;
                double pH = theSoilTest.AvgpH;
                double T_pH = theSoilTest.TargetpH;
                if (T_pH < 0)
                {
                    T_pH = 0;
                }
                double SpH = theSample.pH;
                double BpH = theSample.BpH;
                double OM = theSample.OM;

                double m_a, m_b, m_c, m_d, m_e, deltaBelowTargetpH;

                LimeRecCoeff coefficients = new LimeRecCoeff();

                // Negative targets were clamped to 0 above, so the lookup never receives a
                // negative pH.
                coefficients.Coef = GetLookup.Data.getLimeRecCoef(true, T_pH);

                m_a = coefficients.Coef[0];
                m_b = coefficients.Coef[1];
                m_c = coefficients.Coef[2];
                m_d = coefficients.Coef[3];
                m_e = coefficients.Coef[4];

                    deltaBelowTargetpH = T_pH - SpH;
                    deltaBelowTargetpH = Math.Round(deltaBelowTargetpH, 1, MidpointRounding.AwayFromZero);
                    if (BpH >= 7.0)
                    {
                        BpH = 7.0;
                    }
                    if ((BpH <= 0) || ((deltaBelowTargetpH <= limit)))
                    {
                        retValue = 0;
                    }
                    else
                    {
                        retValue = m_a - m_b * BpH - m_c * SpH;
                    }
                    // Values below 2 tons are replaced by 1.5; calcSampleLimeRec calls this only
                    // after checking BpH and the pH gap itself.
                    if (retValue < 2)
                    {
                        retValue = 1.5;
                    }
                }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("failure: calcLimeRecTons()", ex.Message, SnapPlus.Logging.Syslog.Log.Error);
                retValue = 0;
            }
            return retValue;
        }

        /// <summary>
        /// Computes one sample's lime need at NI 65 and NI 85, returning true on every path with
        /// IsValid set. It returns zero lime when BpH is missing, the target pH is below 0.1, or
        /// the rounded pH gap is 0.2 or less. The gap is always filled in so the caller can track
        /// the field maximum.
        /// </summary>
        public bool calcSampleLimeRec(SoilTests theSoilTest, SoilTestSamples theSample, out SampleLimeRecResults theResult)
        {
            theResult = new SampleLimeRecResults();
            bool retValue = true;
            theResult.IsValid = true;
            theResult.LimeIsNeeded = false;
            theResult.LimeRec65 = 0;
            theResult.LimeRec85 = 0;
            theResult.DeltaBelowTarget = theSoilTest.TargetpH - theSample.pH;
            theResult.DeltaBelowTarget = Math.Round(theResult.DeltaBelowTarget, 1, MidpointRounding.AwayFromZero);

            if (theSample.BpH <= 0)
            {
                return retValue;
            }

            if (theSoilTest.TargetpH < 0.1)
            {
                return retValue;
            }
            LimeRecCoeff coefficients = new LimeRecCoeff();
            coefficients.Coef = getLimeRecCoef(theSoilTest.TargetpH);
            // The plow-depth factor scales the tonnage computed for the standard depth.
            coefficients.PlowDepthCoef = getLimePlowDepthFactor(theSoilTest.PlowDepth);
            // Caps the BpH on the caller's sample object itself, which is why calcFieldLimeRec
            // restores the stored value afterwards.
            if (theSample.BpH >= 7.0)
            {
                theSample.BpH = 7.0;
            }

            if (theResult.DeltaBelowTarget <= 0.2008)
            {
                return retValue;
            }

            theResult.LimeIsNeeded = true;

            double limeRec = calcLimeRecTons(theSoilTest, theSample);
            // calcLimeRecTons can return 0 when its own lookup fails, so the flag set just above
            // is recomputed from the actual amount.
            theResult.LimeIsNeeded = (limeRec > 0);
            limeRec = limeRec * coefficients.PlowDepthCoef;
            theResult.LimeRec65 = limeRec;
            // Converts to the tonnage of NI-85 lime giving the same effect, e.g. 4 tons at NI 65
            // becomes about 3.06 tons.
            theResult.LimeRec85 = limeRec * (65.0 / 85.0);
            return retValue;
        }

        /// <summary>
        /// Adds the biosolid applications from startYear to endYear into the applied-lime total as
        /// NI-65 equivalent. Each application contributes its NI range value times its tons per
        /// acre, and the total equals that sum divided by 65. Example: 4 tons at NI 50 and 2 tons
        /// at NI 80 give 360, an average NI of 60 over 6 tons, so 60 / 65 × 6 ≈ 5.54 is added. app
        /// receives this biosolid amount and appLR is increased by it. The method always returns
        /// false.
        /// </summary>
        private bool getBiosolidApps(LimeRecInputParams inputs, DateTime soilTestDate, int startYear, int endYear, ref int lastAppYear, ref double app, ref double appLR)
        {
            bool retValue = false;
            double NI;
            double rate;

            // Compare years
            List<Models.BioApps> bioApps = inputs.BioAppsList.FindAll(Item => (Item.CropYear >= startYear && Item.CropYear <= endYear));
            double lrTot = 0;
            double rateTot = 0;
            foreach (Models.BioApps bioApp in bioApps)
            {
                // Very impossible
                if (bioApp.PctSolid < 0.001 || bioApp.PctSolid > 100.0)
                {                    
                    continue;
                }
                // Converts the stored rate, solids percentage and units to tons per acre before it
                // is weighted.
                double cAppRate = SnapMath.ConvertToTonsPerAcre(bioApp.Rate, bioApp.PctSolid, bioApp.Units);
                rateTot += cAppRate;

                // The biosolid's NI is stored as a range, and this lookup turns it into one
                // number.
                var rangeValue = SnapPlus.Utility.Lists.Data.getNIValueFromRange(bioApp.RangeNI);
                double appLRtoAdd = rangeValue * cAppRate;
                lrTot += appLRtoAdd;
                // Only applications with a positive NI contribution can move the last application
                // year forward.
                if (appLRtoAdd > 0 && bioApp.CropYear > lastAppYear)
                {
                    lastAppYear = bioApp.CropYear;
                }
            }
            // Check for divide by zero
            if (rateTot > 0)
            {
                // Tonnage-weighted average NI; with no usable tonnage it stays 0 and nothing is
                // added.
                NI = lrTot / rateTot;
            }
            else
            {
                NI = 0;
            }

            if (NI > 0)
            {
                rate = lrTot / NI;
            }
            else
            {
                rate = 0;
            }

            app = NI / 65.0 * rate;            

            // Pass back total app for the marked year(s)
            appLR = appLR + app;
            
            return retValue;
        }
        /// <summary>
        /// Builds the model input for the farm, field and crop year held by the base class.
        /// </summary>
        public override LimeRecInputParams getInputParams()
        {
            return getLimeRecModelInputs(Farm.ID, Field.ID, CropYear);
        }
        /// <summary>
        /// Loads every record the calculation needs. If the field, field plan, crop year, soil test
        /// or test date is missing, it returns a new input without setting isValid or any lists,
        /// which modelUpdate then reports as missing crop years. On success it also writes a
        /// rotation-based target pH onto the soil test object.
        /// </summary>
        private LimeRecInputParams getLimeRecModelInputs(Guid farmID, Guid fieldID, int theCropYear)
        {
            LimeRecInputParams inputs = new LimeRecInputParams();

            Fields theField = GetData.Data.getFieldByID(farmID, fieldID);
            if (theField.ID.Equals(Guid.Empty))
            {
                return inputs;
            }
            FieldPlans theFieldPlan = GetData.Data.getFieldPlans(farmID, fieldID);
            if (theFieldPlan.ID.Equals(Guid.Empty))
            {
                return inputs;
            }

            CropYears cropYear = GetData.Data.getCropYear(farmID, fieldID, theCropYear);
            if (cropYear.ID.Equals(Guid.Empty))
            {
                return inputs;
            }
            // Subsoil group for the requested crop year; getCropTargetPH uses it to pick organic
            // or mineral target values.
            string subSoilGroup = getSubSoilGroup(theField, cropYear);

            SoilTests theSoilTest = GetData.Data.getSoilTestByID(farmID, fieldID, cropYear.soilTestID);

            if (theSoilTest.ID.Equals(Guid.Empty))
            {
                return inputs;
            }
            // Copied into a new list so the input holds its own list instance.
            List<SoilTestSamples> samples = GetData.Data.getSoilSamples(farmID, fieldID, cropYear.soilTestID);
            List<SoilTestSamples> samplesList = new List<SoilTestSamples>();
            foreach (SoilTestSamples sample in samples)
            {
                samplesList.Add(sample);
            }
            DateTime soilTestDate = new DateTime();
            if (!DateTime.TryParse(theSoilTest.TestDate, out soilTestDate))
            {
                return inputs;
            }
            int status;
            // The test's validity span is widened to cover the whole field plan, from StartYear to
            // StartYear + RotationLength − 1; e.g. a plan starting in 2020 with length 4 extends
            // the span to at least 2023.
            MinMax minMax = getLimeRecMinMaxYear(soilTestDate, theCropYear, out status);
            int minYear = minMax.Min;
            int maxYear = minMax.Max;
            int soilTestCropYear = getSoilTestCropYear(soilTestDate);
            if (theFieldPlan.StartYear < minYear)
            {
                minYear = theFieldPlan.StartYear;
            }
            int fieldPlanMax = theFieldPlan.StartYear + theFieldPlan.RotationLength - 1;
            if (fieldPlanMax > maxYear)
            {
                maxYear = fieldPlanMax;
            }

            // Crop years before the plan start are skipped below.
            List<CropYears> cropYears = GetData.Data.getCropYears(farmID, fieldID, minYear - 4, maxYear);
            bool hasSet = false;
            double targPH = double.MinValue;
            foreach (CropYears cy in cropYears)
            {
                if (cy.CropYear < theFieldPlan.StartYear)
                {
                    continue;
                }

                bool hasPotato;
                // Passes the requested crop year, not cy.CropYear, to the lookup.
                double targPHtmp = getCropTargetPH(subSoilGroup, cy.CropName, theCropYear, out hasPotato);
                if (targPHtmp < 0)
                {
                    targPHtmp = 0;
                }

                // Potato rotations take priority: before any potato, the highest target seen wins;
                // the first potato replaces that maximum, later potatoes can only raise it, and
                // non-potato years after a potato are skipped. Example: corn 6.0, then potato 5.2,
                // then alfalfa 6.8 gives 5.2.
                if (hasSet && !hasPotato)
                {
                    continue;
                }

                if (!hasPotato)
                {
                    if (targPHtmp > targPH)
                    {
                        targPH = targPHtmp;
                    }
                    continue;
                }

                if (!hasSet)
                {
                    targPH = targPHtmp;
                    
                }
                else if (targPHtmp > targPH)
                {
                    targPH = targPHtmp;
                }
                hasSet = true;
            }
            // With no qualifying crop years targPH is still double.MinValue, so it becomes 0.
            if (targPH < 0)
            {
                targPH = 0;
            }
            // Stored on the soil test object, where initializeCalcArguments later reads it as the
            // starting target pH.
            theSoilTest.TargetpH = targPH;            

            // Biosolid history starts three years before the span, the same range used for lime
            // applications.
            List<NutrientApps> nutApps = GetData.Data.getBiosolidApplications(farmID, fieldID, minYear - 3, maxYear);
            List<Models.BioApps> bioApps = new List<Models.BioApps>();
            foreach (NutrientApps nutApp in nutApps)
            {
                if (nutApp == null)
                {
                    continue;
                }
                if (nutApp.ID.Equals(Guid.Empty))
                {
                    continue;
                }
                // An application is kept only when the application, its nutrient source and its
                // biosolid source all exist with non-empty IDs.
                NutrientSources nutSrc = GetData.Data.getNutrientSource(farmID, nutApp.sourceID);
                if (nutSrc == null)
                {
                    continue;
                }
                if (nutSrc.ID.Equals(Guid.Empty))
                {
                    continue;
                }
                BiosolidSources biosolidSrc = GetData.Data.getBiosolidSource(nutApp.sourceID, theCropYear);
                if (biosolidSrc == null)
                {
                    continue;
                }
                if (biosolidSrc.ID.Equals(Guid.Empty))
                {
                    continue;
                }
                // Dry matter from the nutrient source becomes the solids percentage, and NI comes
                // from the biosolid source for the requested crop year.
                Models.BioApps bioApp = new Models.BioApps();
                bioApp.CropYear = nutApp.CropYear;
                bioApp.PctSolid = nutSrc.DM;
                bioApp.RangeNI = biosolidSrc.NI;
                bioApp.Rate = nutApp.Rate;
                bioApp.SeasonCode = nutApp.SeasonCode;
                bioApp.Units = nutApp.RateUnits;                
                bioApps.Add(bioApp);
            }
            
            // get crop rotation from 4 years before to 4 years after the crop year.            
            List<CropYears> theCropYearsList = GetData.Data.getCropYears(farmID, fieldID, theCropYear-4, theCropYear+4);
            // isValid is set only on this path, after every required record was found.
            inputs.isValid = true;
            inputs.theField = theField;
            inputs.theFieldPlans = theFieldPlan;
            inputs.CropYear = theCropYear;
            inputs.CropYearsList = theCropYearsList;
            inputs.LimeAppsList = GetData.Data.getLimeApplications(farmID, fieldID, minYear - 3, maxYear);
            inputs.BioAppsList = bioApps;
            inputs.SoilTest = theSoilTest;
            inputs.SamplesList = samplesList;
            return inputs;
        }

        /// <summary>
        /// Blank or null names are not no-till; other names are trimmed and checked against the
        /// tillage lookup.
        /// </summary>
        public bool isTillage_NoTill(string tillageName)
        {
            bool retValue = false;
            
            if (!String.IsNullOrWhiteSpace(tillageName))
            {
                tillageName = tillageName.Trim();
                retValue = GetLookup.Data.isTillageNoTill(tillageName);
            }
            return retValue;
        }
        /// <summary>
        /// Counts the crop years from four years before through the requested year whose tillage is
        /// no-till and does not mention disking; it returns true only with five or more such
        /// entries. Tillage must not be null, since ToLower is called before the blank check.
        /// </summary>
        private bool isNoTill(int cropYear, List<CropYears> theCropYearsList)
        {            
            bool retValue = false;
            int minYear = cropYear - 4;
            int maxYear = cropYear;
            int cropCount = 0;
            int noTillCount = 0;
            foreach (CropYears cropYear1 in theCropYearsList.FindAll(Item => Item.CropYear >= minYear && Item.CropYear <= maxYear))
            {
                cropCount++;
                string toLower = cropYear1.Tillage.ToLower();
                if (isTillage_NoTill(cropYear1.Tillage) && !toLower.Contains("disk"))
                {
                    noTillCount++;
                }                
            }
            retValue = (noTillCount >= 5);
            return retValue;
        }
        /// <summary>
        /// Uses the same five-year no-till count as isNoTill. A plow depth over 2 inches gets a
        /// note asking for a 0–2 inch test; a shallower depth also states the 1 ton/acre NI 60–69
        /// guidance. Otherwise it returns an empty string.
        /// </summary>
        private string getNoTillNotes(int cropYear, List<CropYears> theCropYearsList, double plowDepth)
        {
            string tillageNote = "";
            int minYear = cropYear - 4;
            int maxYear = cropYear;
            int cropCount = 0;
            int noTillCount = 0;
            foreach (CropYears cropYear1 in theCropYearsList.FindAll(Item => Item.CropYear >= minYear && Item.CropYear <= maxYear))
            {
                cropCount++;
                string toLower = cropYear1.Tillage.ToLower();
                if (isTillage_NoTill(cropYear1.Tillage) && !toLower.Contains("disk"))
                {
                    noTillCount++;
                }
            }
            if (noTillCount >= 5)
            {
                
                if (plowDepth > 2)
                {
                    tillageNote = "This field appears to be under no-till soil management. If this field has been in no-till for five or more consecutive years, a 0-2\" depth soil test is needed for a proper lime recommendation.\r\n\r\n";
                           
                }
                else
                {
                    tillageNote = "This field appears to be under no-till soil management. "
                               + "\r\nIf this field has been in no-till for five or more consecutive years, ";
                    tillageNote += "the lime recommendation is 1 ton/acre NI 60-69 lime. ";
                    tillageNote += "Note that a 0-2\" depth soil test is needed for a proper lime recommendation for fields under long-term No Till.\r\n\r\n";
                }
            }            
            return tillageNote;
        }

        /// <summary>
        /// Scans the crop years from the test's crop year through three years later, in year order.
        /// The highest target pH found wins unless a potato crop appears; the first potato year's
        /// first lookup value then replaces the maximum, and later years are skipped. The soil
        /// test's TargetPh is raised to the result, never lowered, and a note is added when fewer
        /// than four crop years fall in the span or when there are no samples.
        /// </summary>
        private bool getCroppingDetails(LimeRecInputParams inputs, double OM, ref LimeRecSoilTestInfo soilTestInfo)
        {
            soilTestInfo.HasPotatoes = false;
            // Reads TestDate before the null check below, so SoilTest must not be null when this
            // method is called.
            soilTestInfo.testYear = getSoilTestCropYear(inputs.SoilTest.TestDate);

            bool retValue = false;

            if (inputs.SoilTest == null)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Invalid soil test (null): getCroppingDetails()", SnapPlus.Logging.Syslog.Log.Error);
                return retValue;
            }

            if (inputs.SoilTest.ID.Equals(Guid.Empty))
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Invalid soil test Id: getCroppingDetails()", SnapPlus.Logging.Syslog.Log.Error);
                return retValue;
            }
            DateTime testDate = new DateTime();
            if (!DateTime.TryParse(inputs.SoilTest.TestDate, out testDate))
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Invalid soil test date: getCroppingDetails()", SnapPlus.Logging.Syslog.Log.Error);
                return retValue;
            }

            bool hasSamples = (inputs.SamplesList.Count > 0);
            int cropCount = 0;
            int firstYear = -1;
            double targPH = int.MinValue;
            // Sorted so the potato cut-off applies in year order regardless of how CropYearsList
            // was fetched.
            List<CropYears> cropYears = inputs.CropYearsList.OrderBy(Item => Item.CropYear).ToList();
            int year0 = soilTestInfo.testYear;
            int yearN = year0 + 3;
            
            try
            {
                foreach (CropYears cropYear in cropYears)
                {
                    if (cropYear.CropYear < year0 || cropYear.CropYear > yearN)
                    {
                        continue;
                    }
                    cropCount++;
                    
                    // The subsoil group may be different in the years before the test.
                    soilTestInfo.subSoilGroup = getSubSoilGroup(Field, cropYear);
                    // Check for potato crop -> if we've found this already, we don't need to look further
                    if (!soilTestInfo.HasPotatoes)
                    {
                        string cropName = cropYear.CropName.ToLower();
                        if (firstYear < 0)
                        {
                            firstYear = cropYear.CropYear;
                        }

                        // Uses the base class's Field for the subsoil group, and the value from
                        // the last year scanned is the one that remains.
                        List<double> values = GetLookup.Data.getCropData_TargetPH(soilTestInfo.subSoilGroup, cropYear.CropName, cropYear.CropYear);
                        for (int j = 0; j < values.Count; j++)
                        {
                            double targPHTmp = values[j];

                            if (targPHTmp < 0)
                            {
                                targPHTmp = 0;
                            }

                            if (cropName.IndexOf("potato") >= 0)
                            {
                                soilTestInfo.HasPotatoes = true;
                                targPH = targPHTmp;
                                break;
                            }
                            targPH = Math.Max(targPHTmp, targPH);
                        }
                    } //if not HasPotatoes...
                }
                retValue = true;
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "getCroppingDetails()", SnapPlus.Logging.Syslog.Log.Error);
                // After a lookup failure the target is left unchanged and the note below reports
                // no samples.
                targPH = 0;
                cropCount = 0;
                hasSamples = false;
            }
            // Only raises the target: a stored 6.3 with a crop maximum of 6.8 becomes 6.8, while a
            // stored 6.8 stays even if a potato crop gives 5.2.
            if (targPH > soilTestInfo.TargetPh)
            {
                soilTestInfo.TargetPh = targPH;
            }
            if (soilTestInfo.TargetPh <= 0)
            {
                soilTestInfo.TargetPh = 0;
            }
            if (soilTestInfo.isValid && cropCount < 4 && hasSamples)
            {
                string note = "This lime recommendation is based on the planned crops with the highest target pH in ";
                note += "the next 4 years. If you are going to grow a crop with a target pH that is higher than ";
                note += soilTestInfo.TargetPh.ToString("N1");
                note += ", this lime recommendation may not be valid.";

                // calcFieldLimeRec zeroes AdjLimeRec before calling this method, so on that path
                // the note reads "result" instead of "lime recommendation".
                if (soilTestInfo.AdjLimeRec < 0.05)
                {
                    note = note.Replace("lime recommendation", "result");
                }

                soilTestInfo.notes.Add(note);
                soilTestInfo.notes.Add("");
            }
            else if (!hasSamples)
            {
                soilTestInfo.notes.Add("Field '" + inputs.theField.Name + "' has no soil samples.");
            }
            return retValue;
        }

        /// <summary>
        /// Reduces a list of biosolid applications to a tonnage-weighted NI and an equivalent rate.
        /// It skips impossible solids percentages and applications that convert to zero tons or
        /// less. LastCropYear and LastSeasonCode come from the last qualifying entry in list order,
        /// not the latest year.
        /// </summary>
        private BioAppsResults getBioSolidApps(List<BioApps> bioApps)
        {
            BioAppsResults results = new BioAppsResults();
            double lrTot = 0;
            double appTot = 0;
            foreach (BioApps bioApp in bioApps)
            {
                // Very impossible
                if (bioApp.PctSolid < 0.001 || bioApp.PctSolid > 100.0)
                {
                    continue;
                }
                double cAppRate = SnapMath.ConvertToTonsPerAcre(bioApp.Rate, bioApp.PctSolid, bioApp.Units);
                if (cAppRate <= 0)
                {
                    continue;
                }
                appTot += cAppRate;                
                double appLRtoAdd = SnapPlus.Utility.Lists.Data.getNIValueFromRange(bioApp.RangeNI)/65.0 * bioApp.Rate;
                
                // Don't count any liming with value of zero
                if (appLRtoAdd > 0)
                {
                    results.LastSeasonCode = bioApp.SeasonCode;
                    results.LastCropYear = bioApp.CropYear;
                    lrTot += appLRtoAdd;
                }
            }
            // Check for divide by zero
            if (appTot > 0)
            {
                results.NI = lrTot / appTot;
            }
            else
            {
                results.NI = 0;
            }

            if (results.NI > 0)
            {
                results.Rate = lrTot / results.NI;
            }
            else
            {
                results.Rate = 0;
            }
            return results;
        }

        /// <summary>
        /// Looks up the two rotation crops recorded for the crop and year, using organic values
        /// when the subsoil group contains "O" and mineral values otherwise. An empty, none or
        /// idle-land crop scores 0. A potato crop's target wins over a non-potato one; otherwise
        /// the higher target wins. Example: potato 5.2 with corn 6.0 gives 5.2 and sets hasPotato.
        /// subSoilGroup must not be null.
        /// </summary>
        private double getCropTargetPH(string subSoilGroup, string cropName, int cropYear, out bool hasPotato)
        {
            double targPH = 0;
            hasPotato = false;
            double[] targPHtmp = new double[2];
            bool[] hasPotatoTmp = new bool[2];
            string cSSG;
            if (subSoilGroup.Contains("O"))
            {
                cSSG = "organic";
            }
            else
            {
                cSSG = "mineral";
            }
            for (int j = 0; j < 2; j++)
            {
                string aRotation;
                aRotation = GetLookup.Data.getA2809Crop(cropName, cropYear, j + 1);
                hasPotatoTmp[j] = aRotation.ToLower().Contains("potato");
                if (SnapPlus.Utility.Parsers.Data.isEmptyOrNone(aRotation) || aRotation.Equals("idle land", StringComparison.OrdinalIgnoreCase))
                {
                    targPHtmp[j] = 0;
                }
                else
                {
                    targPHtmp[j] = GetLookup.Data.getLimeRecTargetPH(aRotation, cSSG);
                }
            }            
            hasPotato = hasPotatoTmp[0] || hasPotatoTmp[1];
            if (hasPotatoTmp[0] && hasPotatoTmp[1])
            {
                if (targPHtmp[0] > targPHtmp[1])
                {
                    targPH = targPHtmp[0];
                }
                else
                {
                    targPH = targPHtmp[1];
                }
            }
            else if (hasPotatoTmp[0] || hasPotatoTmp[1])
            {
                if (hasPotatoTmp[0])
                {
                    targPH = targPHtmp[0];
                }
                else
                {
                    targPH = targPHtmp[1];
                }
            }
            else
            {
                if (targPHtmp[0] > targPHtmp[1])
                {
                    targPH = targPHtmp[0];
                }
                else
                {
                    targPH = targPHtmp[1];
                }
            }
            return targPH;
        }

        /// <summary>
        /// Same coefficient lookup that calcLimeRecTons performs for the target pH.
        /// </summary>
        private double[] getLimeRecCoef(double TpH)
        {
            return GetLookup.Data.getLimeRecCoef(true, TpH);
        }

        private double getLimePlowDepthFactor(double plowDepth)
        {            
            return GetLookup.Data.getLimePlowDepthFactor(plowDepth);
        }

        /// <summary>
        /// January through May belong to the same crop year and June onward to the next, e.g. 31
        /// May 2021 gives 2021 and 1 Jun 2021 gives 2022.
        /// </summary>
        private int getSoilTestCropYear(DateTime theDate)
        {
            int retValue = 0;
            if (theDate.Month <= 5)
            {
                retValue = theDate.Year;
            }
            else
            {
                retValue = theDate.Year + 1;
            }
            return retValue;
        }
        /// <summary>
        /// Returns 0 when the date string does not parse.
        /// </summary>
        private int getSoilTestCropYear(string theDate)
        {
            int retValue = 0;
            DateTime theDateTmp = new DateTime();
            if (DateTime.TryParse(theDate, out theDateTmp))
            {
                retValue = getSoilTestCropYear(theDateTmp);
            }
            return retValue;
        }
        /// <summary>
        /// Potato fields round to 0.1 ton, NI below 70 to whole tons, and higher NI to half tons.
        /// The half-ton branch uses Math.Round's default to-even midpoint rule, so 2.25 becomes 2.0
        /// and 2.75 becomes 3.0. calcAverageLR passes NI 65, so non-potato rates become whole tons.
        /// </summary>
        private double getRoundedLR(bool hasPotatoes, double NI, double LR)
        {
            double retValue = LR;
            // Round to the precision used in application 
            // integer for all non-potato fields...
            if (hasPotatoes)
            {
                retValue = Math.Round(LR, 1, MidpointRounding.AwayFromZero);
            }
            else
            {
                // < 70 NI -> round to the nearest whole ton...
                if (NI < 70)
                {
                    retValue = Math.Round(LR, 0, MidpointRounding.AwayFromZero);                    
                }
                else
                {
                    // round to the nearest 0.5 tons
                    retValue = Math.Round(LR * 2) / 2;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Derives the four-crop-year span from the test date and classifies the requested crop
        /// year against it. A crop year of 1980 or earlier is always TOO_OLD. A test taken after
        /// May of the requested year itself is NEXT_YEAR, a year before Min is IN_FUTURE, and a
        /// year after Max is TOO_OLD. Example: a test on 1 Sep 2021 gives 2022–2025, so 2021 is
        /// NEXT_YEAR, 2022–2025 are OK and 2026 is TOO_OLD.
        /// </summary>
        private MinMax getLimeRecMinMaxYear(DateTime soilTestDate, int cropYear, out int status)
        {
            status = LimeRecModel.SOILTEST_DATE_OK;
            bool isNextYear = ((soilTestDate.Year.Equals(cropYear)) && (soilTestDate.Month > 5));
            MinMax minMax = new MinMax();            
            minMax.Min = (soilTestDate.Month <= 5) ? soilTestDate.Year : soilTestDate.Year + 1;
            minMax.Max = minMax.Min + 3;
            if (cropYear > 1980)
            {
                if (isNextYear)
                {
                    status = LimeRecModel.SOILTEST_DATE_NEXT_YEAR;
                }
                else if (cropYear < minMax.Min)
                {
                    status = LimeRecModel.SOILTEST_DATE_IN_FUTURE;
                }
                else if (cropYear > minMax.Max)
                {
                    status = LimeRecModel.SOILTEST_DATE_TOO_OLD;
                }
            }
            else
            {
                status = LimeRecModel.SOILTEST_DATE_TOO_OLD;
            }

                
            return minMax;
        }

        /// <summary>
        /// Averages the good samples' NI-65 tonnage over the total sample count, so samples without
        /// a lime need pull the average down. It drops low outliers and applies subsoil floors,
        /// potato and general caps, and rounding. The sample list passed in is modified when
        /// outliers are removed. Example: 5 samples with good values 6, 6, 6, 1 average 3.8; one 6
        /// is more than 2 above it, so a note is written. The 1 sits 2.8 below and is removed,
        /// leaving 18 / 4 = 4.5, which rounds to 5.
        /// </summary>
        private string calcAverageLR(List<SampleLimeRecResults> sampleResults, string subSoilGroup, double OM, int totalSampleCount, bool isPotato, out double FieldLimeRec, out double AdjLimeRec)
        {
            string note = "";
            FieldLimeRec = 0;
            AdjLimeRec = 0;

            if (sampleResults.Count <= 0)
            {
                return note;
            }
            double sumLR = 0;
            foreach (SampleLimeRecResults result in sampleResults)
            {
                sumLR += result.LimeRec65;
            }
            // Using total sample count instead of the good sample count
            if (sampleResults.Count > totalSampleCount)
            {
                totalSampleCount = sampleResults.Count;
            }
            FieldLimeRec = sumLR / totalSampleCount;

            AdjLimeRec = FieldLimeRec;
            foreach (SampleLimeRecResults result in sampleResults)
            {
                if ((result.LimeRec65 - FieldLimeRec) > 2.0)
                {
                    note = "The lime recommendation, for some samples, exceeds the field average ("
                           + FieldLimeRec.ToString("N1")
                           + ") by more than 2 tons/acre. Apply a higher rate of lime to the more acid parts of the field.";
                    break;
                }
            }

            // Remove outliers when there are at least 3 samples
            if (totalSampleCount >= 3)
            {
                int numRemove;
                if (totalSampleCount < 5)
                {
                    numRemove = 1;
                }
                else
                {
                    numRemove = 2;

                }
                List<SampleLimeRecResults> removedSamples = new List<SampleLimeRecResults>();
                for (int l = 0; l < numRemove; l++ )
                {                
                    int indexMaxDiff = -1;
                    double maxDiff = -999;
                    for (int j = 0; j < sampleResults.Count; j++)
                    {
                        double theDiff = FieldLimeRec - sampleResults[j].LimeRec65;
                        if (theDiff > maxDiff)
                        {
                            maxDiff = theDiff;
                            indexMaxDiff = j;
                        }
                    }
                    if (indexMaxDiff >= 0 && maxDiff > 2.0)
                    {
                        removedSamples.Add(sampleResults[indexMaxDiff]);
                        sampleResults.RemoveAt(indexMaxDiff);
                    }
                
                }
                if (removedSamples.Count > 0)
                {
                    if (!string.IsNullOrWhiteSpace(note))
                    {
                        note += "\r\n\r\n";
                    }
                    note += removedSamples.Count.ToString() + " of " + totalSampleCount.ToString();
                    note += " samples eliminated from Lime Rec average.";
                }
            

                // Calculate lime recommendation, at pH 6.5, based on average
                sumLR = 0;
                foreach (SampleLimeRecResults result in sampleResults)
                {
                    sumLR += result.LimeRec65;
                }
                // The divisor is still the total sample count less the removed ones, so zero-lime
                // samples keep diluting the adjusted value.
                int resultCount = totalSampleCount - removedSamples.Count;
                AdjLimeRec = sumLR / resultCount;

            }
            // Sandy groups with OM below 1 and a value under 1.5 become 1 ton; otherwise sandy or
            // loamy groups with OM above 1 are raised to at least 2 tons.
            if (subSoilGroup.Contains("S")
                && (OM < 1)
                && (AdjLimeRec < 1.5))
            {
                AdjLimeRec = 1;
            }
            else if (subSoilGroup.Contains("S") || subSoilGroup.Contains("L"))
            {
                if ((OM > 1) && (AdjLimeRec < 2))
                {
                    AdjLimeRec = 2;
                }
            }

            // Potato fields are capped at 8 tons and all others at 12 before rounding.
            if (isPotato && (AdjLimeRec > 8.0))
            {
                AdjLimeRec = 8.0;
            }
            else if (AdjLimeRec > 12.0)
            {
                AdjLimeRec = 12.0;
            }

            AdjLimeRec = getRoundedLR(isPotato, 65, AdjLimeRec);
            return note;
        }

        private bool template(LimeRecInputParams theInputs)
        {
            bool retValue = false;
            try
            {
                retValue = true;
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Failure: template", ex.Message, SnapPlus.Logging.Syslog.Log.Error);
            }

            return retValue;
        }

        /// <summary>
        /// Working state for one field calculation, shared by calcFieldLimeRec and
        /// checkCompianceLimits. The notes list starts empty on every instance, and its contents
        /// are copied into the soil test info's notes.
        /// </summary>
        private class LimeRecResults
        {
            public bool isValid;
            public bool limeIsNeeded;
            public bool HasPotatoes;
            public int LastLimeYear;
            public double pH;
            public double tonsNeededAt65NI;
            public double AdjLimeRec;
            public double FieldLimeRec;
            public double deltaBelowTargetPH;
            public List<string> notes = new List<string>();      
        }
    }
}
