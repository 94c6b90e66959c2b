/*
 * Checks a field's soil test and recent lime applications for one crop year and reports errors and
 * warnings for its lime recommendation, all through the one shared instance returned by Data.
 * getLimeRecModelInputs gathers the field, crop years, soil test, samples, lime and biosolid
 * applications through GetData and GetLookup. It sets the soil test's target pH from the crops in
 * the test's validity window, calls DataAccess.Data.Save, and fills a TLimeRecInputs. modelUpdate
 * takes such inputs and copies the soil test into its result. It returns early with an error log
 * when the crop year list, the crop year, the soil test or its date is missing; otherwise it adds
 * a warning for each lime application within three years of the test and an error when pH or
 * organic matter is not positive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using DataAccess = SnapPlus.DataAccess;
using GetData = SnapPlus.GetData;
using GetLookup = SnapPlus.GetLookup;
using Lists = SnapPlus.Utility.Lists;
using Parsers = SnapPlus.Utility.Parsers;

// this is the model code behind screen 2 tab Lime recs.

namespace SnapPlusV2.Tabs
{
    /// <summary>
    /// The private constructor and the static instance make Data the only way to reach this model,
    /// so every caller shares one object.
    /// </summary>
    public class LimeRecTab
    {
        private const string className = "LimeRecTab ";
        private const string exceptionHeader = "LimeRecTab exception: ";
        /// <summary>
        /// Months 1 through 5 belong to the first half of the calendar year, later months to the
        /// second half. For example, a test in May 2020 maps to year 2020, one in June 2020 to
        /// 2021.
        /// </summary>
        private const int lowHalfCelendarDateMonth = 5;
        /// <summary>
        /// Created once when the type is initialized and handed out by Data.
        /// </summary>
        private static readonly LimeRecTab instance = new LimeRecTab();
        // pseudo constants
        private DateTime StartDateForA2809LimeRecs = new DateTime(2007, 2, 15);

        /// <summary>
        /// 
        /// The constructor is private.
        /// 
        /// </summary>
        private LimeRecTab()
        {
        }

        /// <summary>
        /// 
        /// The instance of SnapPlus class is using a getter method to return the instance.
        /// SnapPlus.Data.
        /// 
        /// </summary>
        /// <value>
        /// C# get accessor for SnapPlus.Data interface.
        /// </value>
        public static LimeRecTab Data
        {
            get { return instance; }
        }

        /// <summary>
        /// 
        /// The lime rec field model update method.
        ///
        /// This method checks the soil test and the lime applications of the field
        /// and calculates its lime recommendation.
        /// </summary>
        public TLimeRecResults modelUpdate(TLimeRecInputs inputs)
        {
            // Stays DateTime's default value until TryParse below succeeds; the method returns
            // before using it when parsing fails.
            DateTime LimeRecDate = new DateTime();
            TLimeRecResults result = new TLimeRecResults();
            result.ModelLR = new ModelResultsLR();
            // The soil test copy travels back in the result even when the method stops early with
            // errors.
            Classes.CopyTo(inputs.SoilTest, result.SoilTest);
            // Every entry added before the check after the date parse counts as an error, so the
            // log must start empty.
            result.StatusLog = new List<string>();
            // Stays -1 unless a crop year in the list matches inputs.CropYear.
            int cropYearIndex = -1;

            if (inputs.CropYearsList == null)
            {
                result.StatusLog.Add("ERROR: modelUpdate() input CropYearsList missing.");
            }
            else if (inputs.CropYearsList.Count == 0)
            {
                result.StatusLog.Add("ERROR: modelUpdate() input CropYearsList empty.");
            }
            else
            {
                // find current crop year
                int index = -1;

                // The first crop year that matches wins; the break skips any later duplicate.
                foreach (CropYears _cropYears in inputs.CropYearsList)
                {
                    index++;

                    if (_cropYears.CropYear == inputs.CropYear)
                    {
                        cropYearIndex = index;

                        // The model result takes farm and field IDs from the soil test and the ID
                        // and year from the matched crop year.
                        result.ModelLR.farmID = inputs.SoilTest.farmID;
                        result.ModelLR.fieldID = inputs.SoilTest.fieldID;
                        result.ModelLR.cropYearID = Guid.Empty;
                        result.ModelLR.cropYearID = _cropYears.ID;
                        result.ModelLR.cropYear = _cropYears.CropYear;

                        break;
                    }
                }

                if (cropYearIndex < 0)
                {
                    result.StatusLog.Add("ERROR: modelUpdate() input CropYear for " + inputs.CropYear + " is missing.");
                }
            }

            if (inputs.SoilTest == null)
            {
                result.StatusLog.Add("ERROR: modelUpdate() input SoilTest missing.");
            }

            // The date is parsed only when a soil test exists; TryParse uses the current culture's
            // date formats.
            if (inputs.SoilTest == null)
            {
                result.StatusLog.Add("ERROR: modelUpdate() input SoilTest missing.");
            }
            else
            {
                if (!DateTime.TryParse(inputs.SoilTest.TestDate, out LimeRecDate))
                {
                    result.StatusLog.Add("ERROR: modelUpdate() bad soil test date <" + inputs.SoilTest.TestDate + ">.");
                }
            }

            // All input errors found so far are returned together, e.g. a missing crop year and a
            // bad test date give two log lines.
            if (result.StatusLog.Count > 0)
            {
                return result;
            }

            int ltmpDate;
            int ltmpCropYear;
            int ltmpSeasonAndCode;
            int LimeRecSeasonCode;
            bool tdLimeRecSeasonCode;
            bool tbIsRecent;

            // Lime applications from up to this many calendar years before the test year are
            // checked.
            const int allowableYear = 3;
            // ### Begin screen 2 lime rec section

            // from screen 1 take the soil test sample date.
            // the lime rec model doesn't care about days, only 'Top Half' 1-1 -> 5-31 or back half 6-12
            ltmpDate = LimeRecDate.Year;

            // which day is it?
            ltmpCropYear = LimeRecDate.Day;

            // which month is set?
            ltmpSeasonAndCode = LimeRecDate.Month;

            // this gets the remainder of the month divided by 3.
            // result is 1, 2, 0
            LimeRecSeasonCode = ltmpSeasonAndCode % 3;

            // was the sample date in the top or bottom half of the year.
            tdLimeRecSeasonCode = ltmpSeasonAndCode > lowHalfCelendarDateMonth;

            // Worked case: a test on 2021-04-10 gives LimeRecSeasonCode 4 % 3 = 1. An application
            // in 2019 (yearSub 2) always counts. One in 2018 (yearSub 3) counts when its season
            // code is 1 or more. One in 2021 counts when its code is 0 or 1. One in 2022 never
            // counts.
            tbIsRecent = false;

            // inputs.LimeAppsList must be non-null here; getLimeRecModelInputs fills it only when
            // all its lookups succeed.
            foreach (LimeApps _LimeApps in inputs.LimeAppsList)
            {
                // Reset for each application so an earlier match does not mark this one.
                tbIsRecent = false;
                ltmpCropYear = _LimeApps.CropYear;
                ltmpSeasonAndCode = _LimeApps.SeasonCode;
                // The season code comes from the season name when Lists.Data.Seasons knows it.
                // Otherwise code 2 is used, and the application object's Season text is
                // overwritten, so the caller's list sees the change and the warning names that
                // season.
                if (Lists.Data.Seasons.ContainsKey(_LimeApps.Season))
                {
                    ltmpSeasonAndCode = Lists.Data.Seasons[_LimeApps.Season];
                }
                else
                {
                    ltmpSeasonAndCode = 2; // default summer
                    _LimeApps.Season = Lists.Data.SeasonStr[2];
                }

                // Compares calendar years of the test date and the application, not the crop year
                // derived from the test month.
                int yearSub = LimeRecDate.Year - _LimeApps.CropYear;

                if (yearSub == 0)
                {
                    // same crop year as the sample: the application counts when
                    // its season is not later than the season of the sample.
                    if (ltmpSeasonAndCode <= LimeRecSeasonCode)
                        tbIsRecent = true;
                }
                else if (yearSub == allowableYear)
                {
                    // Three years back, only applications whose season code is not earlier than
                    // the sample's count.
                    if (ltmpSeasonAndCode >= LimeRecSeasonCode)
                        tbIsRecent = true;
                }
                else if (yearSub > 0 && yearSub < allowableYear)

                    tbIsRecent = true;

                // Each recent application adds its own warning. Warnings do not stop the method,
                // since the error return above has already been passed.
                if (tbIsRecent)
                {
                    String tsErrorMsg = "WARNING: The Lime Recommendation may not be valid. ";
                    tsErrorMsg += "Return to the 'Soil Tests' tab and supply the missing data for the ";
                    tsErrorMsg += "This field has had a lime application in the " + _LimeApps.Season + " of crop year " + _LimeApps.CropYear + " ";
                    tsErrorMsg += "which is within 3 years of the soil test on " + inputs.SoilTest.TestDate + ".";
                    result.StatusLog.Add(tsErrorMsg);
                }
            }

            // Water pH is taken to equal the average pH, and buffer pH is set to zero.
            TSoilTestInfo soilTestInfo = new TSoilTestInfo();

            soilTestInfo.pH = inputs.SoilTest.AvgpH;
            soilTestInfo.WpH = inputs.SoilTest.AvgpH;
            // Starts from the soil test's adjusted lime rec.
            soilTestInfo.LR = inputs.SoilTest.AdjLimeRec;
            soilTestInfo.BpH = 0.0;
            soilTestInfo.OM = inputs.SoilTest.AvgOM;

            double TargetpH = inputs.SoilTest.TargetpH;


            // Both values must be positive. For example, pH 6.2 with OM 0 gives an error whose
            // missing-data list holds only "OM%".
            if (soilTestInfo.WpH <= 0 || soilTestInfo.OM <= 0d)
            {
                String tsMsg = "ERROR: The Lime Recommendation for the soil test on " + inputs.SoilTest.TestDate + " is not valid. ";
                tsMsg += "Return to the 'Soil Tests' page and supply the missing data for the ";
                tsMsg += "Samples, Tests, or both.";
                tsMsg += "\tMissing data:";

                if (soilTestInfo.WpH <= 0d)
                    tsMsg += "  pH";

                if (soilTestInfo.OM <= 0d)
                    tsMsg += "  OM%";

                result.StatusLog.Add(tsMsg);
                return result;
            }

            // calcFieldLimeRec works on a copy, so the local reference is replaced by the copy it
            // returns.
            soilTestInfo = calcFieldLimeRec(inputs, soilTestInfo);

            // The result carries the soil test copy, the model IDs and any warnings logged above.
            return result;
        }

        /// <summary>
        /// 
        /// This method calculates the field lime recommendation.
        /// 
        /// </summary>
        private TSoilTestInfo calcFieldLimeRec(TLimeRecInputs inputs, TSoilTestInfo soilTestInfo)
        {
            // Copying leaves the caller's soil test info unchanged; the estimate starts with LR 0.
            TSoilTestInfo estSoilTestInfo = new TSoilTestInfo();
            Classes.CopyTo(soilTestInfo, estSoilTestInfo);

            estSoilTestInfo.LR = 0;

            // SamplesList must be non-null because Count is read; both paths return the same
            // zero-LR estimate.
            if (inputs.SamplesList.Count == 0)
                return estSoilTestInfo;

            return estSoilTestInfo;
        }


        /// <summary>
        /// 
        /// This method calculates the lime rec for the given field and soil test sample.
        ///
        /// </summary>
        private TSampleLimeRecResults CalculateLimeRec(TLimeRecInputs inputs, TSoilTestInfo soilTestInfo, SoilTests soilTest, TSampleLimeRecResults sampleResults)
        {
            // The coefficient set is looked up by whether the test falls on or after the A2809
            // start date and by the target pH.
            double[] coef = getLimeRecCoef(inputs.isA2809From2007, soilTest.TargetpH);
            double plowDepthCoef = getLimePlowDepthFactor(soilTest.PlowDepth);

            TSampleLimeRecResults result = new TSampleLimeRecResults();
            // The result is a copy of the sample results with the lime fields cleared below.
            Classes.CopyTo(sampleResults, result);

            // The copy reports no lime needed, with LR and LRRaw at zero.
            result.limeIsNeeded = false;
            result.LR = 0;
            result.LRRaw = 0;
            return result;
        }


        /// <summary>
        /// 
        /// This method returns the current lime rec text for the given soil
        /// test samples, "NA" when there is none.
        /// 
        /// </summary>
        private String getCurrentLimeRec(DateTime soilTestDate, SoilTests soilTestInfo,
                    List<SoilTestSamples> soilSamplesList, int cropYear)
        {
            // "NA" is returned on every path shown here.
            String result = "NA";

            // get the current lime recommendation.
            int minYear, maxYear;
            getLimeRecMinMaxYear(soilTestDate, cropYear, out minYear, out maxYear);

            // Equal years mean getLimeRecMinMaxYear found the crop year outside the test's window
            // and collapsed the range to that year.
            if (minYear == maxYear)
                return result;

            if (soilSamplesList.Count == 0)
                return result;

            return result;
        }

        /// <summary>
        /// 
        ///  This method gets all of the relevant inputs for the LimeRec model given an explicit
        ///  farm, field, and crop year.
        /// 
        /// </summary>
        private TLimeRecInputs getLimeRecModelInputs(Guid farmID, Guid fieldID,
                      int theCropYear)
        {
            // isValid stays false on every early return, so callers get an invalid, mostly empty
            // input set.
            TLimeRecInputs inputs = new TLimeRecInputs();

            Fields field = GetData.Data.getFieldByID(farmID, fieldID);

            // An empty ID marks a field that was not found; the same check follows for crop year
            // and soil test.
            if (field.ID.Equals(Guid.Empty))
                return inputs;

            // The subsoil group is looked up by state, county, soil series, soil symbol and crop
            // year; an "O" in it selects organic target pH values later.
            String subsoilGroup = GetLookup.Data.getSoilsData_SubsoilGroup(field.StateAbbr, field.County,
                                    field.SoilSeriesAg, field.SoilSymbolAg, theCropYear);

            CropYears cropYear = GetData.Data.getCropYear(farmID, fieldID, theCropYear);

            if (cropYear.ID.Equals(Guid.Empty))
                return inputs;

            SoilTests soilTest = GetData.Data.getSoilTestByID(farmID, fieldID,
                                        cropYear.soilTestID);

            if (soilTest.ID.Equals(Guid.Empty))
                return inputs;

            List<SoilTestSamples> soilSamplesList = GetData.Data.getSoilSamples(farmID, fieldID,
                                        cropYear.soilTestID);

            // A new list holding the same sample objects.
            List<SoilTestSamples> soilSamplesList2 = new List<SoilTestSamples>();

            foreach (SoilTestSamples soilSample in soilSamplesList)
                soilSamplesList2.Add(soilSample);

            DateTime soilTestDate = new DateTime();

            // An unparsable test date returns the inputs still invalid.
            if (!DateTime.TryParse(soilTest.TestDate, out soilTestDate))
                return inputs;

            int minYear, maxYear;

            // Limits the crop years and biosolid applications to the test's validity window. Lime
            // applications are read from the three years before the test up to its year.
            getLimeRecMinMaxYear(soilTestDate, theCropYear, out minYear, out maxYear);

            int soilTestCropYear = getSoilTestCropYear(soilTestDate);
            // Crop years in the validity window, processed in the order getCropYears returns them.
            List<CropYears> cropYearsList = GetData.Data.getCropYears(farmID, fieldID, minYear, maxYear);

            // firstTime turns true at the first potato year. Before it, the target is the highest
            // of all crops. The first potato resets it to that potato's value, and after that only
            // potato years can raise it. Targets 6.0, 6.8, potato 5.2, then 6.0 end at 5.2.
            bool firstTime = false;
            double mostRecentTPH = Double.MinValue;

            foreach (CropYears _cropYear in cropYearsList)
            {
                bool hasPotato = false;
                // The lookup uses theCropYear for every row, not that row's own crop year.
                double result = getCropTargetPH(subsoilGroup, _cropYear.CropName, theCropYear, out hasPotato);

                if (firstTime && !hasPotato)
                    continue;
                else if (hasPotato)
                {
                    if (!firstTime)
                        mostRecentTPH = result;
                    else
                    {
                        if (result > mostRecentTPH)
                            mostRecentTPH = result;
                    }

                    firstTime = true;
                }
                else
                {
                    if (result > mostRecentTPH)
                        mostRecentTPH = result;
                }
            }

            // With no crop years in the window the target pH stays Double.MinValue. The value is
            // written and saved before the window check below.
            soilTest.TargetpH = mostRecentTPH;
            DataAccess.Data.Save(false);


            // Set here so the soil test is returned even when the window check exits early.
            inputs.SoilTest = soilTest;

            // The crop year lies outside the test's window, so no application lists are gathered
            // and isValid stays false.
            if (minYear == maxYear)
                return inputs;

            List<TBioApps> bioAppsList = new List<TBioApps>();

            // Applications with an empty ID, or whose nutrient source or biosolid record cannot be
            // found, are skipped.
            foreach (NutrientApps appObj in GetData.Data.getBiosolidApplications(farmID, fieldID, minYear, maxYear))
            {
                if (appObj.ID.Equals(Guid.Empty))
                    continue;

                NutrientSources srcObj = GetData.Data.getNutrientSource(farmID, appObj.sourceID);

                if (srcObj.ID.Equals(Guid.Empty))
                    continue;

                // The biosolid record is fetched by the application's ID and the requested crop
                // year.
                BiosolidSources bioObj = GetData.Data.getBiosolidSource(appObj.ID, theCropYear);

                if (bioObj == null || bioObj.ID.Equals(Guid.Empty))
                    continue;

                TBioApps bioApps = new TBioApps();

                bioApps.CropYear = appObj.CropYear;
                // Percent solids come from the nutrient source's DM, and the NI range text comes
                // from the biosolid record.
                bioApps.PctSolid = srcObj.DM;
                bioApps.RangeNI = bioObj.NI;
                bioApps.Rate = appObj.Rate;
                bioApps.SeasonCode = appObj.SeasonCode;
                bioApps.Units = appObj.RateUnits;

                bioAppsList.Add(bioApps);
            }
            // A wider span than the window: crop year 2022 reads crop years 2018 through 2026.
            List<CropYears> cropYears = GetData.Data.getCropYears(farmID, fieldID, theCropYear-4, theCropYear + 4);

            soilTest.TargetpH = mostRecentTPH;
            DataAccess.Data.Save(false);

            inputs.isValid = true;
            // True when the test date is on or after StartDateForA2809LimeRecs.
            inputs.isA2809From2007 = soilTestDate.CompareTo(StartDateForA2809LimeRecs) >= 0;
            inputs.CropYear = theCropYear;
            inputs.CropYearsList = cropYears;
            // Test year 2021 reads lime applications for 2018 through 2021, which matches the
            // yearSub range 0 to 3 that modelUpdate checks.
            inputs.LimeAppsList = GetData.Data.getLimeApplications(farmID, fieldID, soilTestDate.Year - 3, soilTestDate.Year);
            inputs.BioAppsList = bioAppsList;
            inputs.SoilTest = soilTest;
            inputs.SamplesList = soilSamplesList2;

            return inputs;
        }


        /// <summary>
        /// 
        /// This method gets the min and max year for the lime rec.
        ///
        /// </summary>
        public void getLimeRecMinMaxYear(DateTime soilTestDate, int cropYear, out int minYear, out int maxYear)
        {
            // Worked case: a test on 2020-09-15 gives 2021 through 2024, and one on 2020-03-01
            // gives 2020 through 2023.
            minYear = 0;
            maxYear = 0;

            // Determine whether the sample date is from the top or bottom half of the calendar year. 
            if (soilTestDate.Month <= lowHalfCelendarDateMonth)
                minYear = soilTestDate.Year;
            else
                minYear = soilTestDate.Year + 1;

            // The lime rec is valid for the next 3 years
            maxYear = minYear + 3;

            // A crop year outside the window collapses both outputs to that year; callers treat
            // minYear == maxYear as no valid lime rec. With the 2020-09-15 test, crop year 2026
            // gives 2026 and 2026.
            if (cropYear < minYear || cropYear > maxYear)
            {
                minYear = cropYear;
                maxYear = cropYear;
            }
        }

        private bool isNoTill(int currentCropYear, List<CropYears> cropYears)
        {
            // Only crop years up to the current one are counted. The result is true only when at
            // least five of them have a no-till tillage whose lowercased name does not contain
            // "disk"; for example, five such years give true and four give false.
            bool result = false;
            int countValid = 0;
            int countNoTill = 0;

            foreach (CropYears cropYear in cropYears)
            {
                if (cropYear.CropYear > currentCropYear)
                    continue;

                countValid++;

                // Lowercased before both the lookup and the "disk" test, so matching ignores case.
                string toMatchTillage = cropYear.Tillage.ToLower();

                if (GetLookup.Data.isTillageNoTill(toMatchTillage) && !toMatchTillage.Contains("disk"))
                    countNoTill++;
            }

            if (countNoTill > 0)
                result = (countNoTill >= 5 ? true : false);

            return result;
        }

        /// <summary>
        /// 
        /// This method returns a copy of the soil test of the given inputs.
        /// 
        /// </summary>
        private SoilTests getCroppingDetails(TLimeRecInputs inputs, int getCode, TSoilTestInfo soilTestInfo)
        {

            // Returns a separate copy so the caller can change it without touching
            // inputs.SoilTest.
            SoilTests soilTestResult = new SoilTests();

            Classes.CopyTo(inputs.SoilTest, soilTestResult);

            return soilTestResult;
        }

        /// <summary>
        /// 
        /// This method gets the A or B coefficients from the lookup tables.
        /// 
        /// </summary>
        private double[] getLimeRecCoef(bool isActive, double TpH)
        {
            // isActive carries the A2809 date flag through to the lookup table choice.
            double[] outCoefs = GetLookup.Data.getLimeRecCoef(isActive, TpH);
            return outCoefs;
        }

        /// <summary>
        /// 
        ///  This method get the lime rec coefficient for the plow depth factor.
        ///
        /// </summary>
        private double getLimePlowDepthFactor(double plowDepth)
        {
            return GetLookup.Data.getLimePlowDepthFactor(plowDepth);
        }

        /// <summary>
        /// 
        /// Calculate the bio-solid lime equivalents.
        /// 
        /// </summary>
        private TBioAppsResults getBioSolidApps(List<TBioApps> bioApps)
        {

            // nf_tons sums NI-weighted rates and nf_BioTons sums dry tons. Example: one
            // application at 10 tons/acre, 20% solids, range "40-59" gives 2 tons and a weight of
            // 55/65*10 ≈ 8.4615, so NI ≈ 4.2308 and Rate = 2.
            TBioAppsResults result = new TBioAppsResults();

            double nf_tons = 0.0d;
            double nf_BioTons = 0.0d;

            foreach (TBioApps bioApp in bioApps)
            {
                // Applications whose percent solids lies outside 0.001 to 100 add nothing.
                if (bioApp.PctSolid >= 0.001 && bioApp.PctSolid <= 100.0)
                {
                    // assume full efficiency
                    double addedTons = convertToTonsPerAcre(bioApp.Rate, bioApp.PctSolid, bioApp.Units);

                    // test for OK
                    if (addedTons <= 0.0d)
                        continue;

                    // keep a running total of tons added
                    nf_BioTons += addedTons;

                    // Stays 0 when RangeNI has no '-' or its upper bound does not parse.
                    double tiiTmp = 0d;
                    char[] delimiters = new char[] { '-' };
                    // "40-59" splits into "40" and "59"; only the upper bound is used.
                    string[] strArry = bioApp.RangeNI.Split(delimiters);

                    if (strArry.Count() > 1)
                    {
                        if (double.TryParse(strArry[1], out tiiTmp))
                        {
                            // The upper bound is clamped: 109 or more becomes 105, 39 or less
                            // becomes 0, and anything between loses 4, so 59 becomes 55. The
                            // default "0-39" therefore weighs nothing.
                            if (tiiTmp >= 109d)
                                tiiTmp = 105d;
                            else if (tiiTmp <= 39d)
                                tiiTmp = 0d;
                            else
                                tiiTmp = tiiTmp - 4;
                        }
                    }

                    // divide by 65 so sum of all apps = cumulative equivelant AW - 
                    double weightedNI = tiiTmp / 65d * bioApp.Rate;

                    // Only applications with positive weight set the last season and crop year,
                    // and the last such one in list order wins.
                    if (weightedNI > 0.0d)
                    {
                        result.LastSeasonCode = bioApp.SeasonCode;
                        result.LastCropYear = bioApp.CropYear;

                        nf_tons += weightedNI;
                    }
                }
            }

            // NI is the tons-weighted average; zero total tons gives NI 0.
            if (nf_BioTons > 0.0)
                result.NI = nf_tons / nf_BioTons;

            else
                result.NI = 0.0;

            // Dividing the weighted sum by NI gives back the total dry tons, so Rate equals
            // nf_BioTons whenever NI is positive.
            if (result.NI > 0)
                result.Rate = nf_tons / result.NI;
            else result.Rate = 0.0;

            return result;
        }

        /// <summary>
        /// 
        /// Convert the bio-solid application rate into tons per acre given the
        /// percent solids and units of the application.
        /// 
        /// </summary>
        private double convertToTonsPerAcre(double theValue, double pctSolids, String theUnits)
        {
            // pctSolids are stored as 5.23234 but they are really are 5.23234% so make it real!  divide by 100
            // yes 5.2 is 5.2%
            pctSolids /= 100.0d;
            // Units are lowercased so the text matches below ignore case.
            theUnits = theUnits.ToLower();
            double conversionFactor = 0.0d;

            // Solids below 0.001 percent give a zero result whatever the units.
            if (pctSolids < 0.00001d)
            {
                conversionFactor = 0.0d;
            }
            else
            {
                // Order matters: "dry ton" must be tested before "ton", since "dry tons" also
                // contains "ton". Dry tons ignore percent solids, and unknown units use factor 1.
                // For example, 1000 gal at 5% gives 1000 * 0.00417 * 0.05 = 0.2085.
                if (theUnits.Contains("cubic yards/a") || theUnits.Contains("cu yd/a"))
                    conversionFactor = 0.84243;
                else
                if (theUnits.Contains("dry ton"))
                {
                    conversionFactor = 1.0;
                    pctSolids = 1.0;
                }
                else
                    if (theUnits.Contains("ton"))
                    conversionFactor = 1.0;
                else
                if (theUnits.Contains("gal"))
                    conversionFactor = 0.00417;
                else
                    conversionFactor = 1.0;
            }

            // Rounded to six decimals with midpoint values away from zero; 10 cu yd/a at 20% gives
            // 1.68486.
            double outValue = Math.Round(theValue * conversionFactor * pctSolids, 6, System.MidpointRounding.AwayFromZero);

            return outValue;
        }

        /// <summary>
        /// 
        /// Get a season description from a given DateTime - i.e. the month.
        /// 
        /// </summary>
        private String SeasonOfTheYear(DateTime theDate)
        {
            int month, day;
            // Index 0 covers Sep 22 through Dec 20. Index 1 covers Dec 21 through Mar 21, index 2
            // covers Mar 22 through Jun 21, and index 3 covers Jun 22 through Sep 21.
            String out_Season = Lists.Data.SeasonStr[0];
            month = theDate.Month;
            day = theDate.Day;
            if (month == 12 && day > 20)
                out_Season = Lists.Data.SeasonStr[1];
            else if (month < 3)
                out_Season = Lists.Data.SeasonStr[1];
            else if (month == 3 && day < 22)
                out_Season = Lists.Data.SeasonStr[1];
            else if (month < 6)
                out_Season = Lists.Data.SeasonStr[2];
            else if (month == 6 && day < 22)
                out_Season = Lists.Data.SeasonStr[2];
            else if (month < 9)
                out_Season = Lists.Data.SeasonStr[3];
            else if (month == 9 && day < 22)
                out_Season = Lists.Data.SeasonStr[3];

            return out_Season;
        }

        /// <summary>
        /// 
        /// Get the soil test year from the given date.
        /// 
        /// </summary>
        private int getSoilTestCropYear(DateTime theDate)
        {
            // Uses the same half-year rule as getLimeRecMinMaxYear: 2020-06-01 gives 2021.
            int soilTestCropYear = 0;

            // Determine whether the sample date is from the top or bottom half of the calendar year. 
            if (theDate.Month <= lowHalfCelendarDateMonth)
                soilTestCropYear = theDate.Year;
            else
                soilTestCropYear = theDate.Year + 1;

            return soilTestCropYear;
        }

        private double getCropTargetPH(string subSoilGroup, String cropName, int cropYear, out bool hasPotato)
        {
            // Two lookup crop names are read for the crop, with suffix indexes 1 and 2. Potato
            // targets win over others: both potato gives the higher one, a single potato gives its
            // own, and no potato gives the higher of the two. For example, 6.5 and potato 5.8 give
            // 5.8 with hasPotato true.
            double result = 0.0d;
            hasPotato = false;

            const int cCropCount = 2;

            double[] cTargetPH = new double[cCropCount];
            bool[] cHasPotato = new bool[cCropCount];

            string soilGroup;

            // The test is case-sensitive: only an uppercase "O" selects organic.
            if (subSoilGroup.Contains("O"))
                soilGroup = "organic";
            else
                soilGroup = "mineral";

            // the a2809 crop name (from lookup) has
            // a number suffix of 1 or 2.
            for (int i = 0; i < cCropCount; i++)
            {
                String tmpCropName = GetLookup.Data.getA2809Crop(cropName, cropYear, (i + 1));

                // Potato is detected case-insensitively, even for names that are then given a zero
                // target.
                cHasPotato[i] = tmpCropName.ToLower().Contains("potato");

                // An empty or "none" name, or idle land in any case, gets target 0, which any real
                // target beats in a max comparison.
                if (Parsers.Data.isEmptyOrNone(tmpCropName) || tmpCropName.Equals("idle land", StringComparison.OrdinalIgnoreCase))
                {
                    cTargetPH[i] = 0.0d;
                    continue;
                }

                cTargetPH[i] = GetLookup.Data.getLimeRecTargetPH(tmpCropName, soilGroup);
            }

            // True when either lookup name contains potato.
            hasPotato = false;

            for (int i = 0; i < cCropCount; i++)
                if (cHasPotato[i])
                    hasPotato = true;

            // cur is potato.
            if (cHasPotato[0] && cHasPotato[1])
            {
                if (cTargetPH[0] > cTargetPH[1])
                    result = cTargetPH[0];
                else
                    result = cTargetPH[1];
            }
            else if (cHasPotato[0] || cHasPotato[1])
            {
                if (cHasPotato[0])
                    result = cTargetPH[0];
                else
                    result = cTargetPH[1];
            }
            else
            {
                // cur is not potato
                if (cTargetPH[0] > cTargetPH[1])
                    result = cTargetPH[0];
                else
                    result = cTargetPH[1];
            }

            return result;
        }

        /// <summary>
        /// One biosolid application as gathered by getLimeRecModelInputs and weighed by
        /// getBioSolidApps.
        /// </summary>
        public class TBioApps
        {
            /// <summary>
            /// The default range gives an upper bound of 39, which getBioSolidApps turns into zero
            /// NI.
            /// </summary>
            public string RangeNI = "0-39";
            public double Rate = 0;
            public string Units = "tons/acre";
            public double PctSolid = 0;
            public int SeasonCode = 0;
            public int CropYear = 0;
        }

        /// <summary>
        /// NI is the tons-weighted average, Rate is total dry tons, and the last fields come from
        /// the last application with positive weight.
        /// </summary>
        public class TBioAppsResults
        {
            public double NI = 0;
            public double Rate = 0;
            public int LastSeasonCode = 0;
            public int LastCropYear = 0;
        }

        /// <summary>
        /// The lists stay null unless getLimeRecModelInputs succeeds fully; modelUpdate reads
        /// CropYearsList and LimeAppsList, and calcFieldLimeRec reads SamplesList.
        /// </summary>
        public class TLimeRecInputs
        {
            public bool isValid = false;
            public bool isA2809From2007 = false;
            public int CropYear = 0;
            public List<CropYears> CropYearsList = null;
            public List<LimeApps> LimeAppsList = null;
            public List<TBioApps> BioAppsList = null;
            public SoilTests SoilTest = null;
            public List<SoilTestSamples> SamplesList = null;
        }

        /// <summary>
        /// Returned by modelUpdate, carrying the model IDs, a soil test copy and the error and
        /// warning lines.
        /// </summary>
        public class TLimeRecResults
        {
            // back result struct i.e. dBackResults
            public ModelResultsLR ModelLR = new ModelResultsLR();

            public SoilTests SoilTest = new SoilTests();
            /// <summary>
            /// modelUpdate replaces this with an empty list before logging.
            /// </summary>
            public List<String> StatusLog = null;
        }

        /// <summary>
        /// Holds four coefficients and a plow depth factor.
        /// </summary>
        public class TLimeRecCoef
        {
            public double[] Coef = new double[4];
            public double PlowDepthCoef = 0d;
        }

        /// <summary>
        /// modelUpdate fills pH, WpH, OM and LR from the soil test averages.
        /// </summary>
        public class TSoilTestInfo
        {
            public double targetPH = 0;
            // structure for getting the results from the CalcLimerecForField
            public double pH = 0;
            public double WpH = 0;
            public double BpH = 0;
            public double OM = 0;
            /// <summary>
            /// Starts at double.MinValue; modelUpdate sets it from AdjLimeRec, and calcFieldLimeRec
            /// resets its copy to 0.
            /// </summary>
            public double LR = double.MinValue;
        }
        
        /// <summary>
        /// CalculateLimeRec copies these in and clears limeIsNeeded, LR and LRRaw.
        /// </summary>
        public class TSampleLimeRecResults
        {
            // structure for getting the results for the CalculateLimerec
            public double targetPH = 0;
            public double pH = 0;
            public double WpH = 0;
            public double BpH = 0;
            public double OM = 0;
            public double LR = 0;
            public double LRRaw = 0;
            public bool limeIsNeeded = false;
        }
    }
}
