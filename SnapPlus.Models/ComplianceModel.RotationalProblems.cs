/*
 * Computes the compliance problems for one field plan: the special problems (invalid PI or soil
 * loss, too few soil samples, stale soil test), a warning bitmask, and the rotational problems
 * with their message text. Also computes a soil-test-P requirement message that is written back
 * onto the plan from the inputs. The remaining helpers feed the per-application checks. They split
 * fertilizer N credits by timing, read seasonal cover from the result parameters, and build well
 * and conduit restriction text. They also set the municipal well, ephemeral channel and gully
 * erosion keys on a FieldRestrictionProblems value, and derive fall restriction flags from map
 * soils. Message text comes from Utility.Lists.Data by number and key, and placeholders such as
 * xxxx are replaced before the text is stored.
 */
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Logging;
using SnapPlus.Utility;
using static SnapPlus.Utility.Const;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SnapPlus.Models
{
    public partial class ComplianceModel : SnapPlusModel<ComplianceInputParams, ComplianceResultParams>
    {
        //////////////////////////////////////////////////////////////////////////////
        NutrientAppType setRestrictionProblem(NutrientSources nutSources, FertilizerSources fertSources, NutrientAppType appType, NutrientAppType appTypeN, NutrientAppType appTypeP2O5)
        {
            // The result comes from the overload that takes only the three app types; the nutrient
            // and fertilizer sources are not passed on.
            return setRestrictionProblem(appType, appTypeN, appTypeP2O5);
        }

        //////////////////////////////////////////////////////////////////////////////
        private SpecialProblems getSpecialProblems(ComplianceInputParams inputs)
        {
            SpecialProblems specialProblems = new SpecialProblems();

            Farms farm = inputs.Farm;
            Fields field = inputs.Field;
            SoilTests soilTest = inputs.SoilTest;
            FieldPlans plans = inputs.FieldPlans;
            CropYears theCropYear = inputs.theCropYear;
            List<NutrientApps> manApps = inputs.ManureApps;
            List<FertilizerApps> fertApps = inputs.FertApps;
            List<SpreaderSources> spreaders = inputs.SpreaderList;
            ModelResultsPI resultsPI = inputs.resultsPI;
            ModelResultsR2 resultsR2 = inputs.resultsR2;

            // A missing PI result leaves InvalidPI unset; only a present result with a negative
            // total marks it invalid.
            if (resultsPI != null)
            {
                if (resultsPI.Total < 0.0)
                    specialProblems.InvalidPI = true;
            }

            if (resultsR2 != null)
            {
                // Same rule as PI: only a present R2 result whose soil loss is below zero sets
                // InvalidSoilLoss.
                if (resultsR2.SoilLoss < 0.0)
                    specialProblems.InvalidSoilLoss = true;
            }

            int soilTestSampleCount = inputs.SoilTestSampleCount;
            bool isSoilResponsive = inputs.isSoilResponsive;
            int requiredSampleCount = inputs.requiredSampleCount;
            int requiredSampleCountNonResp = inputs.requiredSampleCountNonResp;

            // Code 1 marks a responsive soil below requiredSampleCount and code 2 a non-responsive
            // soil below requiredSampleCountNonResp. For example, a responsive soil with 3 samples
            // against a requirement of 5 gets 1, while a non-responsive soil is judged only
            // against the non-responsive count.
            if (specialProblems.SoilTestSampleDensityTooFew != 1 && isSoilResponsive && soilTestSampleCount < requiredSampleCount)
                specialProblems.SoilTestSampleDensityTooFew = 1;
            else if (specialProblems.SoilTestSampleDensityTooFew != 2 && !isSoilResponsive && soilTestSampleCount < requiredSampleCountNonResp)
                specialProblems.SoilTestSampleDensityTooFew = 2;

            // The reference date is June 1 of the year before the crop year, built as
            // month/day/year text; crop year 2020 gives "6/1/2019". If parsing throws, the error
            // is logged and the default DateTime value is used as the reference.
            DateTime theDateTime = new DateTime();
            try
            {
                theDateTime = Convert.ToDateTime("6/1/" + (theCropYear.CropYear - 1));
            }
            catch (Exception e)
            {
                Syslog.Log.WriteEntry("Bad crop year date: " + theCropYear.CropYear + ":" + e.Message, Syslog.Log.Error);
            }
            // An empty or whitespace test date fails the age check, so a soil test with no date is
            // reported as too old.
            if (!specialProblems.SoilTestDateTooOld)
            {
                if (!isSoilTestAgeValid(soilTest.TestDate, theDateTime))
                    specialProblems.SoilTestDateTooOld = true;
            }

            return specialProblems;
        }

        //////////////////////////////////////////////////////////////////////////////
        private int getWarningProblems(ComplianceInputParams inputs)
        {
            // Builds a bitmask of warning keys; s only collects text from SetMaskKey and is not
            // returned.
            int warningProblems = 0;
            string s = "";

            Farms theFarm = inputs.Farm;

            // Strategy value 1 sets isReducedTillage and value 0 sets isCons; any other value
            // skips the average PI warning below.
            bool isReducedTillage = theFarm.PManagementStrategy.Equals(1);
            bool isCons = theFarm.PManagementStrategy.Equals(0);
            bool avgPI_GT_6 = inputs.FieldPlans.AvgPI > 6;
            // The total PI is rounded half away from zero before the comparison, so 12.5 becomes
            // 13 and sets the key, while 12.4 becomes 12 and does not. The average PI on the line
            // above is compared unrounded, so 6.2 already counts as above 6.
            bool totalPI_GT_12 = Math.Round(inputs.resultsPI.Total, MidpointRounding.AwayFromZero) > 12;
            warningProblems = SnapMath.SetMaskKey(warningProblems, PLANNING_PROBLEM_TOTAL_12, totalPI_GT_12, ref s);

            // The average PI key is considered only under strategy 0 or 1; the total PI key is
            // considered under every strategy.
            if (isReducedTillage || isCons)
            {
                warningProblems = SnapMath.SetMaskKey(warningProblems, CROP_ROTATION_PROBLEM_AVG_PI_GT_6, avgPI_GT_6, ref s);
            }

            return warningProblems;
        }

        //////////////////////////////////////////////////////////////////////////////
        private RotationalProblems getRotationalProblems(ComplianceInputParams inputs)
        {
            RotationalProblems rotationProblems = new RotationalProblems();

            Farms theFarm = inputs.Farm;
            Fields field = inputs.Field;
            FieldRestrictions restrictions = inputs.FieldRestrictions;
            FieldPlans plan = inputs.FieldPlans;
            SoilTests soilTest = inputs.SoilTest;
            CropYears theCropYear = inputs.theCropYear;

            string s = "";

            // Both values are rounded to one decimal first: a ConsSoilLoss of 5.04 against T of 5
            // gives 5.0 > 5.0, which is false, while 5.06 gives 5.1 and flags the problem. In the
            // message, xxxx becomes the soil loss with one decimal and yyyy becomes T.
            if (Math.Round(plan.ConsSoilLoss, 1) > Math.Round(plan.SoilT, 1))
            {
                rotationProblems.RotationalSoilLoss = true;
                s = Utility.Lists.Data.GetComplianceMessage(101, "COMPLIANCE_MESSAGE_ROTATIONAL_SOIL_LOSS");
                s = s.Replace("xxxx", plan.ConsSoilLoss.ToString("n1"));
                s = s.Replace("yyyy", plan.SoilT.ToString());
                rotationProblems.Details += s + "\r\n";
            }
            else if (plan.ConsSoilLoss < 0.0)
            {
                // A negative soil loss is reported only in the else branch, that is, when the
                // rounded loss does not exceed T.
                rotationProblems.InvalidSoilLoss = true;
                s = Utility.Lists.Data.GetComplianceMessage(103, "COMPLIANCE_MESSAGE_ROTATIONAL_INVALID_SOIL_LOSS");
                rotationProblems.Details += s + "\r\n";
            }

            // The average PI is rounded half away from zero, so 6.5 becomes 7 and is restricted,
            // while 6.49 becomes 6 and is not.
            bool avgPI_GT_6 = Math.Round(plan.AvgPI, MidpointRounding.AwayFromZero) > 6;

            // Strategy 0 counts as both isPA and isReducedTillage, 2 counts only as isPA, and 1
            // counts only as isReducedTillage.
            bool isPA = theFarm.PManagementStrategy.Equals(2) | theFarm.PManagementStrategy.Equals(0);
            bool isReducedTillage = theFarm.PManagementStrategy.Equals(1) | theFarm.PManagementStrategy.Equals(0);

            if (isPA && avgPI_GT_6)
            {
                rotationProblems.RotationalPI = true;
                s = Utility.Lists.Data.GetComplianceMessage(105, "COMPLIANCE_MESSAGE_ROTATIONAL_AVG_PI_GT_6");
                // The average PI is shown with no decimals in the message, which matches the
                // rounding used for the test.
                s = s.Replace("xxxx", plan.AvgPI.ToString("n0"));
                rotationProblems.Details += s + "\r\n";
            }
            else if (plan.AvgPI < 0.0)
            {
                // As with soil loss, a negative average PI is reported only when the PI rotational
                // problem was not raised.
                rotationProblems.InvalidPI = true;
                s = Utility.Lists.Data.GetComplianceMessage(107, "COMPLIANCE_MESSAGE_ROTATIONAL_INVALID_AVG_PI");
                rotationProblems.Details += s + "\r\n";
            }

            // The rotation window is inclusive, from StartYear to StartYear + RotationLength - 1;
            // a start of 2020 with length 4 covers 2020 through 2023.
            bool hasPotato = CheckData.Data.HasPotatoes(theFarm.ID, field.ID, plan.StartYear, plan.StartYear + plan.RotationLength - 1);
            bool hasManure = CheckData.Data.HasManure(theFarm.ID, field.ID, plan.StartYear, plan.StartYear + plan.RotationLength - 1);

            string req303dP2O5 = "";
            // The target is the negated balance target, formatted with group separators and no
            // decimals for the xxxx placeholder. For example, a BalTargetP2O5 of -25 gives a
            // target of 25 and the text "25".
            double targetP2O5 = -(plan.BalTargetP2O5);
            string s_targetP2O5 = targetP2O5.ToString("N0");
            // currentSoilP starts from the field's soil test but may be raised by the CAFO loop
            // below. Its final value chooses the soil-P tier for the requirement message.
            double currentSoilP = Math.Round(soilTest.AvgP, MidpointRounding.AwayFromZero); // used for responsive soils

            // see if CAFO and the field has any high P2O5 crops
            bool isHighPCrop = false;
            // Restrictions count as present only when the object exists and its ID is not
            // Guid.Empty.
            bool hasFieldRestrictions = restrictions != null && !restrictions.ID.Equals(Guid.Empty);
            if (theFarm.IsCafo && hasFieldRestrictions && restrictions.CafoDrainsTo303dWaters == true)
            {
                // Each crop year in the rotation window is checked; only crops with a positive P/K
                // demand code take part in the high-P test.
                List<CropYears> cropYears = GetData.Data.getCropYears(field.farmID, field.ID, plan.StartYear, plan.StartYear + plan.RotationLength - 1);
                foreach (CropYears theYear in cropYears)
                {
                    int theCrop = GetLookup.Data.getCropData_PKDemand(theYear.CropName, theYear.CropYear); // default to zero
                    if (theCrop > 0)
                    {
                        // The sub-soil group comes from the field's soil test unless the crop year
                        // has its own soil test with a non-empty ID, in which case that test
                        // replaces it.
                        string subSoil = getSubSoilGroupP(field, theYear, soilTest); // this is required to find the data in fieldPlanAppPI
                        SoilTests plannedSoilTestsYear = GetData.Data.getSoilTestByID(theYear.soilTestID);
                        if (plannedSoilTestsYear != null)
                        {
                            if (!plannedSoilTestsYear.ID.Equals(Guid.Empty))
                            {
                                double plannedSoilTestYearP = Math.Round(plannedSoilTestsYear.AvgP, MidpointRounding.AwayFromZero); // used for responsive soils
                                subSoil = getSubSoilGroupP(field, theYear, plannedSoilTestsYear);
                                // currentSoilP keeps the maximum across the years, so the lookup
                                // for this year and for every later year uses the highest P seen
                                // so far. For example, a field test of 40 followed by a planned
                                // test of 60 leaves 60 for all later years and for the tier
                                // choice.
                                currentSoilP = Math.Max(currentSoilP, plannedSoilTestYearP);
                            }
                        }
                        string pLevel = GetLookup.Data.getMiscData_PKInterp(theYear.CropYear, theCrop, subSoil, "P", currentSoilP);
                        // Any year whose interpretation text contains "high", in any letter case,
                        // marks the field as having a high-P crop.
                        if (pLevel.ToLower().Contains("high"))
                            isHighPCrop = true;
                    }
                }
            }

            // The tiers are tried in order and the first match wins. The order is: a CAFO with a
            // high-P crop at P of 50 or less, then a CAFO above 200, a CAFO above 100, any farm
            // above 100, any farm above 50, and finally the rest. For example, a CAFO with no
            // high-P crop at P 150 takes the third branch, while a non-CAFO farm at 150 takes the
            // fourth.
            if (theFarm.IsCafo && isHighPCrop && currentSoilP <= 50)
            {
                // In this tier the requirement text is always set. The balance text is added to
                // Details only when the P balance is positive, and manure anywhere in the rotation
                // raises the excess level to 3.
                req303dP2O5 = Utility.Lists.Data.GetComplianceMessage(111, "COMPLIANCE_MESSAGE_ROTATIONAL_303D_WATERS_SOILTEST_P");
                if (plan.BalP2O5 > 0)
                {
                    s = Utility.Lists.Data.GetComplianceMessage(109, "COMPLIANCE_MESSAGE_ROTATIONAL_303D_WATERS_PBAL");
                    rotationProblems.Details = rotationProblems.Details + s + "\r\n";
                }
                if (hasManure)
                {
                    rotationProblems.ExcessLevelBalanceTargetP2O5 = 3;
                }
            }
            else if (theFarm.IsCafo && currentSoilP > 200)
            {
                // Above 200 ppm, the requirement text goes into Details, and the excess level is
                // set, only when the rotation has manure.
                req303dP2O5 = Utility.Lists.Data.GetComplianceMessage(223, "COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_GT_200_PBAL");
                if (hasManure)
                {
                    rotationProblems.ExcessLevelBalanceTargetP2O5 = 3;
                    rotationProblems.Details += req303dP2O5 + "\r\n";
                }
            }
            else if (theFarm.IsCafo && currentSoilP > 100)
            {
                // The PI check uses the same half-away-from-zero rounding as above. The balance is
                // restricted when BalP2O5 exceeds the positive target computed earlier.
                bool avgPI_Restricted = (Math.Round(plan.AvgPI, MidpointRounding.AwayFromZero) > 6);
                bool isBalP2O5Restricted = (plan.BalP2O5 > targetP2O5);
                // hasPBalManure searches the P-balance window, PBalStartYear to PBalStartYear +
                // PBalRotationLength - 1, which can differ from the rotation window used for
                // hasManure.
                bool hasPBalManure = CheckData.Data.HasManure(theFarm.ID, field.ID, plan.PBalStartYear, plan.PBalStartYear + plan.PBalRotationLength - 1);

                if (avgPI_Restricted || isBalP2O5Restricted)
                {
                    s = "";
                    if (avgPI_Restricted)
                    {
                        s = Utility.Lists.Data.GetComplianceMessage(233, "COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200_AVG_PI");
                    }
                    if (isBalP2O5Restricted)
                    {
                        // The excess text is appended to any PI text already in s. If the PI is
                        // not restricted, s starts empty and holds only the excess text.
                        s += Utility.Lists.Data.GetComplianceMessage(237, "COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200_PBAL_EXCESS");
                    }
                    rotationProblems.ExcessLevelBalanceTargetP2O5 = 3;
                    s = s.Replace("xxxx", s_targetP2O5);
                    rotationProblems.Details += s + "\r\n";
                }
                else if (hasManure && !hasPBalManure)
                {
                    s = Utility.Lists.Data.GetComplianceMessage(239, "COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200_OUT_OF_ROTATION");
                }
                else
                {
                    s = Utility.Lists.Data.GetComplianceMessage(231, "COMPLIANCE_MESSAGE_CAFO_SOIL_TEST_P_100_200");
                }
                // In the restricted case the placeholder was already replaced above, so the
                // requirement text matches what went into Details.
                req303dP2O5 = s.Replace("xxxx", s_targetP2O5);
            }
            else if (currentSoilP > 100)
            {
                // Without potatoes, the requirement text is always set, but Details and the excess
                // level change only under strategy 0 or 1 with the balance over target. With
                // potatoes and no manure, the requirement stays empty.
                bool isBalP2O5Restricted = (plan.BalP2O5 > targetP2O5);

                if (!hasPotato)
                {
                    s = Utility.Lists.Data.GetComplianceMessage(57, "COMPLIANCE_MESSAGE_SOIL_TEST_P_GT_100");
                    s = s.Replace("xxxx", s_targetP2O5);
                    req303dP2O5 = s;
                    if (isReducedTillage && isBalP2O5Restricted)
                    {
                        rotationProblems.ExcessLevelBalanceTargetP2O5 = 3;
                        rotationProblems.Details += s + "\r\n";
                    }
                }
                else if (hasManure)
                {
                    s = Utility.Lists.Data.GetComplianceMessage(59, "COMPLIANCE_MESSAGE_SOIL_TEST_P_GT_100_POTATO");
                    s = s.Replace("xxxx", s_targetP2O5);
                    req303dP2O5 = s;
                }
            }
            else if (currentSoilP > 50)
            {
                // In this tier a positive P balance alone, with no potatoes in the rotation,
                // raises the excess level to 3.
                if (!hasPotato)
                {
                    s = Utility.Lists.Data.GetComplianceMessage(61, "COMPLIANCE_MESSAGE_SOIL_TEST_P_GT_50");
                    s = s.Replace("xxxx", s_targetP2O5);
                    req303dP2O5 = s;
                    if (plan.BalP2O5 > 0)
                    {
                        rotationProblems.ExcessLevelBalanceTargetP2O5 = 3;
                        rotationProblems.Details += req303dP2O5 + "\r\n";
                    }
                }
                else
                {
                    s = Utility.Lists.Data.GetComplianceMessage(63, "COMPLIANCE_MESSAGE_SOIL_TEST_P_GT_50_POTATO");
                    s = s.Replace("xxxx", s_targetP2O5);
                    req303dP2O5 = s;
                }
            }
            else
            {
                // Reached when soil P is 50 or less and the first CAFO tier did not apply.
                req303dP2O5 = Utility.Lists.Data.GetComplianceMessage(65, "COMPLIANCE_MESSAGE_SOIL_TEST_P_LE_50");
            }

            try
            {
                // An empty or whitespace requirement leaves plan.BalReqTestP2O5 as it was.
                // Otherwise the text is stored with a trailing CRLF on the plan object taken from
                // the inputs, so the caller sees the new value.
                if (!string.IsNullOrWhiteSpace(req303dP2O5))
                {
                    req303dP2O5 = req303dP2O5 + "\r\n";
                    plan.BalReqTestP2O5 = req303dP2O5;
                }
            }
            catch (Exception e)
            {
                Syslog.Log.WriteEntry("Problem updating fieldPlans BalReqTestP2O5: " + e.Message + e.StackTrace, Syslog.Log.Warning);
            }

            return rotationProblems;
        }

        //////////////////////////////////////////////////////////////////////////////
        bool hasAnOnlyNFert(List<FertilizerSources> fertSources, List<FertilizerApps> fertApps)
        {
            // Returns true at the first app whose source carries N and no P2O5, K2O or S, with
            // each of those at zero or below. Apps whose source ID is not in the list are skipped,
            // and an empty app list gives false.
            bool hasNFert = false;
            foreach (FertilizerApps app in fertApps)
            {
                FertilizerSources source = fertSources.Find(s => s.ID.Equals(app.sourceID));
                if (source != null && source.N > 0.0 && source.P2O5 <= 0.0 && source.K2O <= 0.0 && source.S <= 0.0)
                {
                    hasNFert = true;
                    break;
                }
            }
            return hasNFert;
        }
        //////////////////////////////////////////////////////////////////////////////
        public double getTotalNfromSpringFertilizerApps(List<FertilizerSources> theSources, List<FertilizerApps> theApps,
            out double fromNI, out double fromSR, out double prePlant, out double atPlant, out double postPlant, out double totalS)
        {
            // All out totals start at zero, so an empty app list returns zero everywhere.
            double totalN = 0.0;
            fromNI = 0.0;
            fromSR = 0.0;
            prePlant = 0.0;
            atPlant = 0.0;
            postPlant = 0.0;
            totalS = 0.0;

            foreach (FertilizerApps app in theApps)
            {
                FertilizerSources source = theSources.Find(s => s.ID.Equals(app.sourceID));
                if (source != null)
                {
                    // Each credit is rounded half away from zero before it is added, so two
                    // credits of 10.5 sum to 22 rather than 21. Apps whose source is not found add
                    // nothing to any total.
                    AbstractSnapPlus.NPKValues credits = calcFertilizerCredit(16, app);

                    totalN += Math.Round(credits.N, MidpointRounding.AwayFromZero);
                    totalS += Math.Round(credits.S, MidpointRounding.AwayFromZero);
                    double creditN = Math.Round(credits.N, MidpointRounding.AwayFromZero);

                    // if slow release
                    if (source.SlowRelease && !app.appTime.Equals("Post Planting"))
                        fromSR += creditN;
                    // The slow-release and nitrification totals overlap with the timing buckets.
                    // Every counted credit lands in exactly one of prePlant, atPlant or postPlant,
                    // so those three always sum to totalN.
                    if (source.Nitrification)
                        fromNI += creditN;
                    // An explicit appTime text wins. Any other text falls back to the season code
                    // (3 counts as post-planting, 1 or 0 as pre-planting), then to Incorp (2
                    // counts as at planting, anything else as pre-planting). For example, an empty
                    // appTime with season 2 and Incorp 2 goes to atPlant.
                    if (app.appTime.Equals("Pre Planting"))
                        prePlant += creditN;
                    else if (app.appTime.Equals("At Planting"))
                        atPlant += creditN;
                    else if (app.appTime.Equals("Post Planting"))
                        postPlant += creditN;
                    else
                    {
                        // Crop season 3 - grass
                        if (app.SeasonCode.Equals(3))
                            postPlant += creditN;
                        // Winter
                        else if (app.SeasonCode.Equals(1))
                            prePlant += creditN;

                        // Crop Season 0 (fall_early_spring)
                        else if (app.SeasonCode.Equals(0))
                            prePlant += creditN;

                        // The weirdness that is the appTime paramater is for backwards compatibility
                        else if (app.Incorp.Equals(2)) // Immediate-Into-Live-Row:
                            atPlant += creditN;
                        else // 0 and 1 are both PrePlant
                            prePlant += creditN;
                    }
                }
            }

            return totalN;
        }
        
        /// <summary>
        /// Season code 4 shares the cover values of code 3. A code outside the coverCanopy range,
        /// or an exception, returns the cover as newly constructed, and the exception is logged
        /// with the season name.
        /// </summary>
        cover getSeasonCover(string appSeason)
        {
            cover cover = new cover();

            try
            {
                int code = Utility.Lists.Data.GetSeasonCode(appSeason);
                if (code.Equals(4))
                    code = 3;
                if (code >= 0 && code < Result.Input.Params.coverCanopy.Count)
                {
                    cover.Canopy = Result.Input.Params.coverCanopy[code];
                    cover.Surface = Result.Input.Params.coverSurface[code];
                }
            }
            catch (Exception e)
            {
                Syslog.Log.WriteEntry(e.Message, className + "getSeasonCover(" + appSeason + ")", Syslog.Log.Error);
            }
            return cover;
        }

        /// <summary>
        /// Returns whether both values are non-negative; hasCover is set when surface is at least
        /// 0.3 or canopy is at least 30. For example, a surface of 0.25 with a canopy of 35 still
        /// counts as cover.
        /// </summary>
        bool getSeasonCover(string appSeason, ref double surface, ref double canopy, ref bool hasCover)
        {
            cover theCover = getSeasonCover(appSeason);
            surface = theCover.Surface;
            canopy = theCover.Canopy;
            bool found = (surface >= 0.0 && canopy >= 0.0);
            bool hasSurface = surface >= 0.3;
            bool hasCanopy = (canopy >= 30);
            hasCover = (hasSurface || hasCanopy);
            return found;
        }

        //////////////////////////////////////////////////////////////////////////////
        bool isSoilTestAgeValid(string testDate, DateTime theDateTime)
        {
            // A blank date is treated as invalid, without calling the date utility.
            if (string.IsNullOrWhiteSpace(testDate))
                return false;
            return DateTimeUtil.isSoilTestAgeValid(testDate, theDateTime);
        }

        //////////////////////////////////////////////////////////////////////////////
        private bool GetIsDrinkingWell(FieldRestrictions restrictions)
        {
            // drinking well and permanent waterways conduits
            bool is200 = SnapMath.isMaskKeySet(restrictions.RestrictionMask590, 128) || SnapMath.isMaskKeySet(restrictions.RestrictionMaskWinter, 4096)
                || SnapMath.isMaskKeySet(restrictions.RestrictionMaskConduits, 4096);
            // Collects the bits 128, 1 and 2 of RestrictionMask590, the bits 4096, 1024 and 2048
            // of the winter and conduit masks, and the bit 8192 of the winter and conduit masks as
            // isWell.
            bool is50ac = SnapMath.isMaskKeySet(restrictions.RestrictionMask590, 1) || SnapMath.isMaskKeySet(restrictions.RestrictionMaskWinter, 1024)
                || SnapMath.isMaskKeySet(restrictions.RestrictionMaskConduits, 1024);
            bool is50 = SnapMath.isMaskKeySet(restrictions.RestrictionMask590, 2) || SnapMath.isMaskKeySet(restrictions.RestrictionMaskWinter, 2048)
                || SnapMath.isMaskKeySet(restrictions.RestrictionMaskConduits, 2048);
            bool isWell = SnapMath.isMaskKeySet(restrictions.RestrictionMaskWinter, 8192) || SnapMath.isMaskKeySet(restrictions.RestrictionMaskConduits, 8192);

            // test if any C590 restrictions are not populated, with the result that it would be inferred that all MAP restrictions are to be ignored
            if (!restrictions.FracBedrock && !restrictions.NonMetallicMine && !restrictions.OtherConduit && !restrictions.Sinkhole && restrictions.Well200 && restrictions.Well50)
                isWell = true;
            // Both overrides need Well200 and Well50 set. The first applies when none of the four
            // conduit flags is set, and the second when none of the three mask groups above is
            // set. In either case isWell becomes true whatever the 8192 bits hold.
            if (restrictions.Well200 && restrictions.Well50 && !is200 && !is50 && !is50ac)
                isWell = true;

            return isWell;
        }
        //////////////////////////////////////////////////////////////////////////////
        private string getConduits(List<mapRestrictions> MapRestrictions, FieldRestrictions restrictions, bool isWinter, int conduitBuffer)
        {
            // Returns the restriction names joined with commas and " or " before the last one,
            // ending with ". ". For example, sinkhole, fractured bedrock and well give "sinkhole,
            // fractured bedrock or well. ". With no items the result is "".
            string message = "";
            List<string> items = new List<string>();

            int CONDUIT_RESTRICTION_CODE_DRINKING_OTHER = 0;
            int CONDUIT_RESTRICTION_CODE_200_FIELD_RESTRICTION = 1;
            // Keys 20, 22, 23 and 24 match the map restriction codes filtered below. Keys 0 and 1
            // are local codes for the two well texts and do not come from the maps.
            Dictionary<int, string> MAP_RESTRICTION_MSGS = new Dictionary<int, string>()
            {
                { 20, "sinkhole" },
                { 22, "fractured bedrock" },
                { 23, "non-metallic mine" },
                { 24, "other direct conduit" },
                { CONDUIT_RESTRICTION_CODE_DRINKING_OTHER, "drinking water well or conduit to groundwater" },
                { CONDUIT_RESTRICTION_CODE_200_FIELD_RESTRICTION, "any well within 300 ft" }
            };

            bool isDrinkingWell = GetIsDrinkingWell(restrictions);
            string s = "";
            int i = 0;

            // The field restrictions, as expected, are superior to the MAP token restrictions      
            if (isWinter)
            {
                // Winter text uses only the field restriction flags. The well item is added when
                // the drinking-well test passes, when RestrictionMask590 has bit 128, 2 or 2048,
                // or when Well200 is set.
                bool is200 = isDrinkingWell || SnapMath.isMaskKeySet(restrictions.RestrictionMask590, 128) || SnapMath.isMaskKeySet(restrictions.RestrictionMask590, 2) || SnapMath.isMaskKeySet(restrictions.RestrictionMask590, 2048);
                if (restrictions.Sinkhole)
                    items.Add(MAP_RESTRICTION_MSGS[20]);
                if (restrictions.FracBedrock)
                    items.Add(MAP_RESTRICTION_MSGS[22]);
                if (restrictions.NonMetallicMine)
                    items.Add(MAP_RESTRICTION_MSGS[23]);
                if (restrictions.OtherConduit)
                    items.Add(MAP_RESTRICTION_MSGS[24]);
                if (is200 || restrictions.Well200)
                    items.Add("well");
            }
            else
            {
                // add restrictions from the maps
                foreach (mapRestrictions resctriction in MapRestrictions.FindAll(x =>
                    (x.RestrictionCode.Equals(20) ||
                    x.RestrictionCode.Equals(22) ||
                    x.RestrictionCode.Equals(23) ||
                    x.RestrictionCode.Equals(24))
                    ))
                {
                    // check if each restriction is already present
                    i = 20;
                    // Each map record has one code, so it adds at most one name; the IndexOf check
                    // keeps a name from appearing twice when several records share a code.
                    s = MAP_RESTRICTION_MSGS[i];
                    if (resctriction.RestrictionCode.Equals(i) && items.IndexOf(s) < 0)
                        items.Add(s);
                    i = 22;
                    s = MAP_RESTRICTION_MSGS[i];
                    if (resctriction.RestrictionCode.Equals(i) && items.IndexOf(s) < 0)
                        items.Add(s);
                    i = 23;
                    s = MAP_RESTRICTION_MSGS[i];
                    if (resctriction.RestrictionCode.Equals(i) && items.IndexOf(s) < 0)
                        items.Add(s);
                    i = 24;
                    s = MAP_RESTRICTION_MSGS[i];
                    if (resctriction.RestrictionCode.Equals(i) && items.IndexOf(s) < 0)
                        items.Add(s);
                }

                // overrides for known / specified restriction buffers
                // if the MAP token restrictions are empty then check to see that the C590 restriction are in place
                if (!isDrinkingWell && restrictions.Well50 && items.Count.Equals(0))
                {
                    // Reached only when no drinking well was found, Well50 is set and the maps
                    // gave nothing. The field conduit flags fill in the list, and if they are all
                    // clear the generic drinking water text is used.
                    i = 20;
                    s = MAP_RESTRICTION_MSGS[i];
                    if (restrictions.Sinkhole && items.IndexOf(s) < 0)
                        items.Add(s);
                    i = 22;
                    s = MAP_RESTRICTION_MSGS[i];
                    if (restrictions.FracBedrock && items.IndexOf(s) < 0)
                        items.Add(s);
                    i = 23;
                    s = MAP_RESTRICTION_MSGS[i];
                    if (restrictions.NonMetallicMine && items.IndexOf(s) < 0)
                        items.Add(s);
                    i = 24;
                    s = MAP_RESTRICTION_MSGS[i];
                    if (restrictions.OtherConduit && items.IndexOf(s) < 0)
                        items.Add(s);

                    i = CONDUIT_RESTRICTION_CODE_DRINKING_OTHER;
                    s = MAP_RESTRICTION_MSGS[i];
                    if (items.Count.Equals(0) && items.IndexOf(s) < 0)
                        items.Add(s);
                }
                else if (restrictions.Well50)
                {
                    // Reached when Well50 is set and either a drinking well was found or the maps
                    // supplied items. An empty list gets "drinking well"; otherwise the generic
                    // well text is appended after the map items.
                    if (items.Count.Equals(0))
                        items.Add("drinking well");
                    else
                        items.Add(MAP_RESTRICTION_MSGS[CONDUIT_RESTRICTION_CODE_DRINKING_OTHER]);
                }
            }

            string separator = "";
            for (int i_message = 0; i_message < items.Count; i_message++)
            {
                if (items.Count > 1 && i_message.Equals(items.Count - 1))
                    separator = " or ";
                message += separator + items[i_message];
                separator = ", ";
            }
            if (!string.IsNullOrWhiteSpace(message))
                message += ". ";
            return message;
        }

        //////////////////////////////////////////////////////////////////////////////
        bool checkMunicipalWellRestriction(List<mapRestrictions> mapRestrictions, List<FieldSpreadableAcres> spreadableList, bool isCAFO, bool isWinterApp,
            Fields field, FieldRestrictions restrictions, int cropYear, bool isGrazing, bool isCompostOrTreated,
            ref FieldRestrictionProblems fieldProblems)
        {
            // Returns true without changes for CAFO winter applications; false means an exception
            // was logged part way through, and fieldProblems may already be partly updated.
            bool doneOK = true;
            if (isCAFO & isWinterApp)
                return doneOK;            

            try
            {
                // Only bit 1 of RestrictionMask590 triggers this check, and grazing or
                // compost/treated applications skip it.
                if (SnapMath.isMaskKeySet(restrictions.RestrictionMask590, 1) && !isGrazing && !isCompostOrTreated)
                {
                    int spreadableN = 0;
                    string message = "";
                    if (spreadableN != 0)
                    {
                        // update restriction and not guidance
                        fieldProblems.Problems590Mask = SnapMath.SetMaskKey(fieldProblems.Problems590Mask, MODEL_PAGE_MESSAGE_MASK_590_ALL_50_ACRES, true, ref message); // 64
                        fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, MODEL_PAGE_MESSAGE_MASK_590_COM_50_ACRES, false, ref message); // 16384

                        fieldProblems.HasAppProblems |= setRestrictionProblem(NutrientAppType.ManureApp, NutrientAppType.None, NutrientAppType.None);
                    }
                    else
                    {
                        // This branch clears the all-50-acres problem key and sets the 50-acres
                        // guidance key instead.
                        fieldProblems.Problems590Mask = SnapMath.SetMaskKey(fieldProblems.Problems590Mask, MODEL_PAGE_MESSAGE_MASK_590_ALL_50_ACRES, false, ref message); // 64
                        // guidance
                        fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, MODEL_PAGE_MESSAGE_MASK_590_COM_50_ACRES, true, ref message); // 16384
                    }
                }                
            }
            catch(Exception e)
            {
                Syslog.Log.WriteEntry(e.Message, className + "checkMunicipalWellRestriction()", Syslog.Log.Error);
                doneOK = false;
            }

            return doneOK;
        }

        //////////////////////////////////////////////////////////////////////////////
        FieldRestrictionProblems getEphemeralChannel(FieldPlans plan,
            NutrientSources nutSource, NutrientApps manApp, FertilizerSources fertSource, FertilizerApps fertApp,
            string prevCropName, string cropName,
            ModelResultsR2 resultsR2, FieldRestrictionProblems fieldProblems)
        {
            // The field problems come back unchanged when no active app exists, when the
            // fertilizer app is in winter (even if a manure app is active), or when the manure is
            // grazing.
            bool isMan = (manApp != null && manApp.IsActive);
            bool isFert = (fertApp != null && fertApp.IsActive);
            if (!isMan && !isFert)
                return fieldProblems;
            if (isFert)
                if (fertApp.SeasonCode.Equals(SEASON_WINTER))
                    return fieldProblems;
            if (isMan)
                if (getIsGrazing(nutSource.nutrientType)) // 21 = grazing
                    return fieldProblems;

            // The season code is taken from the manure app when it is active and from the
            // fertilizer app otherwise.
            int seasonCode = 0;
            if (isMan)
                seasonCode = manApp.SeasonCode;
            else
                seasonCode = fertApp.SeasonCode;

            double surface = 0;
            double canopy = 0;
            bool hasCover = false;
            // Cover is always read for the "Spring" season, whatever season the app is in.
            getSeasonCover("Spring", ref surface, ref canopy, ref hasCover);

            // the tests - we want to reject there being any one of these things present
            bool hasContour = true;
            // Each of the four flags is true when the practice is absent, so the guidance key is
            // set only when the field has no contouring, no filter strip, no spring cover (neither
            // seasonal cover nor R2 spring residue above 0.3) and no fall cover crop.
            if (plan.Contour > CONTOUR_NONE)
                hasContour = false;
            bool hasFilterStrip = true;
            if (plan.FilterStrip > FS_NONE)
                hasFilterStrip = false;
            bool hadSpringCover = true;
            if (hasCover || (resultsR2 != null && resultsR2.SpringSurfaceResidueCover > 0.3))
                hadSpringCover = false;
            bool hasFallCover = true;
            if (GetLookup.Data.isFallCoverCrop(seasonCode, prevCropName, cropName))
                hasFallCover = false;

            if (hasContour && hasFilterStrip && hadSpringCover && hasFallCover)
            {
                string message = "";
                // Any text SetMaskKey puts in message is logged as a warning; the updated problems
                // are returned so the caller gets the new masks.
                fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, FIELD_RESTRICTION_GUIDANCE_590_EPHEMERAL_CHANNEL, true, ref message);
                if (!string.IsNullOrWhiteSpace(message))
                    Logging.Syslog.Log.WriteEntry(message, className + "getEphemeralChannel", Logging.Syslog.Log.Warning);
            }

            return fieldProblems;
        }

        //////////////////////////////////////////////////////////////////////////////
        FieldRestrictionProblems getGulleyErosion(FieldPlans plan,
            NutrientSources nutSource, NutrientApps manApp, FertilizerSources fertSource, FertilizerApps fertApp,
            string prevCropName, string cropName,
            ModelResultsR2 resultsR2, FieldRestrictionProblems fieldProblems)
        {
            // Same early exits as the ephemeral channel check, with the grazing test done before
            // the winter test.
            bool isMan = (manApp != null && manApp.IsActive);
            bool isFert = (fertApp != null && fertApp.IsActive);
            if (!isMan && !isFert)
                return fieldProblems;
            if (isMan)
                if (getIsGrazing(nutSource.nutrientType)) // 21 = grazing
                    return fieldProblems;
            if (isFert)
                if (fertApp.SeasonCode.Equals(SEASON_WINTER))
                    return fieldProblems;

            // Restrictions apply only when an active fertilizer app has a crop year of 2018 or
            // later, so an app pair without an active fertilizer app never sets the gully key.
            bool doRestricts2018 = false;
            if (isFert && fertApp.CropYear >= 2018)
                doRestricts2018 = true;
            string message = "";

            if ((manApp != null && manApp.Rate > 0) || (fertApp != null && fertApp.Rate > 0))
            {
                if (doRestricts2018)
                {
                    // A positive manure rate selects the manure restriction; otherwise the app is
                    // recorded as CAFO-restricted.
                    if (manApp != null && manApp.Rate > 0)
                        // manure
                        fieldProblems.HasAppProblems |= setRestrictionProblem(nutSource, fertSource, NutrientAppType.ManureApp, NutrientAppType.ManureApp, NutrientAppType.None);
                    else
                        // cafo
                        fieldProblems.HasAppProblems |= setRestrictionProblem(nutSource, fertSource, NutrientAppType.CAFORestricted, NutrientAppType.None, NutrientAppType.None);
                    // P2O5 and K2O flags are added on top of the restriction type from each
                    // source's analysis.
                    if (nutSource.P2O5 > 0)
                        fieldProblems.HasAppProblems |= NutrientAppType.ManureP2O5App;
                    if (fertSource.P2O5 > 0)
                        fieldProblems.HasAppProblems |= NutrientAppType.FertP2O5App;
                    if (fertSource.K2O > 0)
                        fieldProblems.HasAppProblems |= NutrientAppType.FertK2OApp;

                    // The gully erosion problem key is set whenever the 2018 rule applies and some
                    // rate is positive.
                    fieldProblems.Problems590Mask = SnapMath.SetMaskKey(fieldProblems.Problems590Mask, MODEL_PAGE_MESSAGE_MASK_590_GULLY_EROSION, true, ref message);
                }
            }

            if (!string.IsNullOrWhiteSpace(message))
                Logging.Syslog.Log.WriteEntry(message, className + "get2015WellRestrictions", Logging.Syslog.Log.Warning);
            return fieldProblems;
        }
        //////////////////////////////////////////////////////////////////////////////
        bool isEstablishedCoverCrop(string cropName)
        {
            // The name prefixes and suffixes are matched case-insensitively, but the "seeding" and
            // "dry lot" exclusions are case-sensitive. For example, "Alfalfa, 2nd year" matches,
            // while "Alfalfa seeding" and "Pasture, dry lot" do not.
            return (cropName.StartsWith("Grass hay", StringComparison.OrdinalIgnoreCase) && !cropName.Contains("seeding")) |
                (cropName.StartsWith("Alfalfa", StringComparison.OrdinalIgnoreCase) && !cropName.Contains("seeding")) |
                (cropName.StartsWith("Red clover", StringComparison.OrdinalIgnoreCase) && !cropName.Contains("seeding")) |
                (cropName.StartsWith("Pasture,", StringComparison.OrdinalIgnoreCase) && !cropName.Contains("dry lot")) |
                cropName.Contains("(1st cut)") |
                cropName.EndsWith("birdsfoot, established", StringComparison.OrdinalIgnoreCase) |
                cropName.EndsWith("canary grass", StringComparison.OrdinalIgnoreCase) |
                cropName.Equals("Switchgrass", StringComparison.OrdinalIgnoreCase);
        }

        //////////////////////////////////////////////////////////////////////////////
        int getMapFallRestrictedSoils(Guid fieldID, string NRestrictions590, out bool isWsoil, out bool isPsoil, out bool isRsoil, out bool isWPsoil, out bool isWRsoil)
        {
            // P and R count only when the same string has no W, and "WP" or "WR" also sets
            // isWsoil. For example, "WR" sets isWsoil and isWRsoil but not isRsoil.
            isPsoil = NRestrictions590.Contains("P") && !NRestrictions590.Contains("W");
            isRsoil = NRestrictions590.Contains("R") && !NRestrictions590.Contains("W");
            isWsoil = NRestrictions590.Contains("W");
            isWPsoil = NRestrictions590.Contains("WP"); // Phosphorus offsite (possible clay) + fall-winter 
            isWRsoil = NRestrictions590.Contains("WR"); // Rapid bypass site + fall-winter

            // Each mapped soil can only turn flags on, so a flag set by the field string or by any
            // soil stays set. The return value is the number of mapped soils, which is 0 when the
            // field has none.
            List<mapFieldSoils> fieldSoil = GetData.Data.getMapFieldSoilsList(fieldID);
            foreach (mapFieldSoils soil in fieldSoil)
            {
                if (soil.NRestrictions.Contains("P") && !soil.NRestrictions.Contains("W"))
                    isPsoil = true;
                if (soil.NRestrictions.Contains("R") && !soil.NRestrictions.Contains("W"))
                    isRsoil = true;
                if (soil.NRestrictions.Contains("W"))
                    isWsoil = true;
                if (soil.NRestrictions.Contains("WP"))
                    isWPsoil = true;
                if (soil.NRestrictions.Contains("WR"))
                    isWRsoil = true;
            }

            return fieldSoil.Count;
        }
    }
}
