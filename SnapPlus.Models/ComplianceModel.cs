/*
 * Runs a nutrient-management compliance check for one field and crop year. Update collects
 * restriction, special, warning, rotational and guidance findings into a fresh Result. It then
 * validates yield goal and soil test inputs, derives N and P2O5 recommendations, and merges
 * excess-N and excess-P findings through bitwise-ORed masks. Init(string) must succeed first so
 * the base model and the manure and fertilizer lists exist. Findings go both to Result.Params and
 * to Input.Params.resultsCompliance, which the guidance lookup reads back. The two private helpers
 * update a caller's excessN by reference, raising its level, value, problem flags and text for
 * pasture dry-lot manure and fall fertilizer N.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using Syslog = SnapPlus.Logging.Syslog;

using SnapPlus.Utility;

namespace SnapPlus.Models
{
    using static SnapPlus.Utility.Parsers;
    public partial class ComplianceModel : SnapPlusModel<ComplianceInputParams, ComplianceResultParams>
    {
        /// <summary>
        /// Prefix placed before the method name when Update logs a caught exception.
        /// </summary>
        private String className = "ComplianceModel:: ";


        /// <summary>
        /// Collects readable input-failure messages, each prefixed with the field name.
        /// Init(string) replaces it with an empty list, so messages build up across Update calls
        /// until the next Init.
        /// </summary>
        public List<string> LogMessage = new List<string>();

        /// <summary>
        /// Created empty by Init(string) only after the base initializes; the parameterless Init
        /// leaves them unassigned.
        /// </summary>
        private List<ManureRec> manures;
        private List<FertilizerRec> fertilizers;

        public ComplianceModel()
            : base()
        {

        }

        /// <summary>
        /// Returns true without touching the base model or creating the manure and fertilizer
        /// lists.
        /// </summary>
        public override bool Init() {
            return true;
        }

        /// <summary>
        /// Resets LogMessage and passes the lookup database path to the base Init. Only on success
        /// does it allocate the manure and fertilizer lists; on failure it writes an error to the
        /// system log and returns false.
        /// </summary>
        public override bool Init(String lookupDBPath)
        {
            bool retVal = false;
            LogMessage = new List<string>();
            //get all the required data.
            //otherwise error
            retVal = base.Init(lookupDBPath);
            if (retVal)
            {
                    manures = new List<ManureRec>();
                    fertilizers = new List<FertilizerRec>();
            }
            else
            {
                Syslog.Log.WriteEntry("Problem initializing", Syslog.Log.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Hands out a new default parameter object; nothing in it is filled here.
        /// </summary>
        public override ComplianceInputParams getInputParams() {
            ComplianceInputParams retVal = new ComplianceInputParams();
            return retVal;
        }

        /// <summary>
        /// Defers entirely to the base model to wrap the parameters.
        /// </summary>
        public override SnapPlusModelInput<ComplianceInputParams> getInput(ComplianceInputParams inputParams)
        {
            return base.getInput(inputParams);
        }

        
        /// <summary>
        /// The return value is the base Update result, not a success flag of its own. Input
        /// failures set Result.RunStatus to InputFailure and then return either false or that base
        /// value. A full run sets RunStatus to Success. Result is rebuilt on every call, so nothing
        /// from an earlier run survives in it.
        /// </summary>
        public override bool Update()
        {
            bool retVal = base.Update();
            Guid farmID = Input.FarmID;
            Guid fieldID = Input.FieldID;
            int year = Input.Year;

            // Computed once up front and passed to both getExcessN and getExcessP, so both judge
            // the same restriction state.
            bool manureProhibited = getFieldManureIsProhibited(Input.Params.FieldRestrictions, year, Input.Params.Farm.IsCafo);

            SnapPlusModelInput<ComplianceInputParams> inParams = Input;
            Result = new SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>();
            Result.Params = new ComplianceResultParams();
            // Result.Input points at the same input object, so the resultsCompliance writes below
            // are visible through either reference.
            Result.Input = inParams;
            List<CropYears> cropYears = inParams.Params.CropYears;
            // Picks the entry for the model's CropYear. A missing entry, or one with an empty ID,
            // stops the run before any compliance work.
            CropYears cropYear = cropYears.Find(delegate(CropYears cy) { return cy.CropYear == CropYear; });
            if (cropYear == null || cropYear.ID == Guid.Empty)
            {
                string msg = "No CropYear data";
                Result.RunStatus = RunStatusType.InputFailure;
                // The log entry carries the field ID and name and the Compliance model type; the
                // same shape is reused for every input failure below.
                Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, -9999, (int)RunStatusType.InputFailure, SnapPlusModelType.Compliance, msg);
                LogMessage.Add(Field.Name + ": " + msg + " for " + inParams.Year);
                retVal = false;
            }
            else
            {
                // Pre-tillage masks are refreshed on the selected crop year before any restriction
                // check reads it.
                GetData.Data.UpdatePreTillageMasks(cropYear);
                CropYears prevCropYear = cropYears.Find(delegate(CropYears cy) { return cy.CropYear.Equals(CropYear - 1); }); ;
                // When no prior-year entry exists, an inactive placeholder with an empty ID and
                // empty crop name stands in for it.
                if(prevCropYear==null || prevCropYear.ID.Equals(Guid.Empty)) {
                    prevCropYear = new CropYears();
                    prevCropYear.ID = Guid.Empty;
                    prevCropYear.IsActive = false;
                    prevCropYear.CropName = "";
                }

                // Field restriction findings come first. checkForSoilLossCompliance takes frp by
                // reference and can add to it, so the masks are read only after that call.
                FieldRestrictionProblems frp = getFieldRestrictionProblems(inParams.Params);
                String restrictionProblems = checkForSoilLossCompliance(inParams.Params, ref frp);
                // Masks are copied only when some mask is nonzero or the soil-loss check returned
                // text. Otherwise Result keeps zeros and resultsCompliance keeps whatever it held
                // before this run.
                if (frp.Problems590Mask > 0 || frp.ProblemsCafoMask>0 ||  frp.Guidance590Mask > 0 || frp.GuidanceCafoMask>0 || frp.Warnings590Mask > 0 || frp.WarningsCafoMask>0 || frp.ComplianceMask>0 || frp.ComplianceMask > 0 || !string.IsNullOrWhiteSpace(restrictionProblems))
                {
                    Result.Params.Guidance590Mask = frp.Guidance590Mask;
                    Result.Params.GuidanceCafoMask = frp.GuidanceCafoMask;
                    Result.Params.GuidanceMessage = frp.GuidanceMessage;
                    Result.Params.Warnings590Mask = frp.Warnings590Mask;
                    Result.Params.WarningsCafoMask = frp.WarningsCafoMask;
                    Result.Params.Problems590Mask = frp.Problems590Mask;
                    Result.Params.ProblemsCafoMask = frp.ProblemsCafoMask;
                    Result.Params.ProblemsWinterMask = frp.ProblemsWinterMask;
                    Result.Params.ComplianceMask = frp.ComplianceMask;
                    Result.Params.RestrictionProblems = restrictionProblems;

                    //save these results to the resultsCompliance structure
                    //to join the guidance with the other results (like excessN, etc)
                    inParams.Params.resultsCompliance.Guidance590Mask = Result.Params.Guidance590Mask;
                    inParams.Params.resultsCompliance.GuidanceCafoMask = Result.Params.GuidanceCafoMask;
                    inParams.Params.resultsCompliance.GuidanceMessage = Result.Params.GuidanceMessage;
                    inParams.Params.resultsCompliance.Warnings590Mask = Result.Params.Warnings590Mask;
                    inParams.Params.resultsCompliance.WarningsCafoMask = Result.Params.WarningsCafoMask;
                    inParams.Params.resultsCompliance.Problems590Mask = Result.Params.Problems590Mask;
                    inParams.Params.resultsCompliance.ProblemsCafoMask = Result.Params.ProblemsCafoMask;
                    inParams.Params.resultsCompliance.ProblemsWinterMask = Result.Params.ProblemsWinterMask;
                    inParams.Params.resultsCompliance.ComplianceMask = Result.Params.ComplianceMask;
                    inParams.Params.resultsCompliance.RestrictionProblems = Result.Params.RestrictionProblems;
                }

                // Application-level problems, meaning any NutrientAppType flag above None, copy
                // the full set of location and soil flags. The masks are copied again here with
                // the same frp values as above.
                if (frp.HasAppProblems > NutrientAppType.None)
                {
                    try
                    {
                        Result.Params.Problems590Mask = frp.Problems590Mask;
                        Result.Params.ProblemsCafoMask = frp.ProblemsCafoMask;
                        Result.Params.ProblemsWinterMask = frp.ProblemsWinterMask;
                        Result.Params.Guidance590Mask = frp.Guidance590Mask;
                        Result.Params.GuidanceCafoMask = frp.GuidanceCafoMask;
                        Result.Params.ComplianceMask = frp.ComplianceMask;
                        Result.Params.Warnings590Mask = frp.Warnings590Mask;
                        Result.Params.WarningsCafoMask = frp.WarningsCafoMask;
                        Result.Params.WinterAppliedSWQMA = frp.WinterSWQMA;
                        Result.Params.AppliedSWQMA = frp.SWQMA;
                        Result.Params.Sinkhole = frp.Sinkhole;
                        Result.Params.Well50 = frp.Well50;
                        Result.Params.Well200 = frp.Well200;
                        Result.Params.FracBedRock = frp.FracBedrock;
                        Result.Params.NonMetalicMine = frp.NonMetalicMine;
                        Result.Params.OtherConduit = frp.OtherConduit;
                        Result.Params.FebMarLiquidManureProhibition = frp.FebruaryMarchLiquidManureProhibition;
                        Result.Params.ExcessSWQMAorTileRate = frp.ExcessSWQMAorTileRate;
                        Result.Params.LocalWinterProhibition = frp.LocalWinterProhibition;
                        Result.Params.NoRunoffManagementSWQMA = frp.NoRunoffManagementSWQMA;
                        // Under-application counts only at -50 or below: an NUnderApplied of -60
                        // sets UnderAppliedN, while -40 does not.
                        Result.Params.UnderAppliedK2O = frp.K2OUnderApplied <= -50;
                        Result.Params.UnderAppliedN = frp.NUnderApplied <= -50;
                        Result.Params.UnderAppliedP2O5 = frp.P2O5UnderApplied <= -50;
                        Result.Params.IncorpNotPossibleNoTill = frp.IncorpNotPossibleNoTill;
                        Result.Params.WinterLiquidManure7000 = frp.WinterLiquidManureRateOver7000;
                        Result.Params.WinterSlopeOver9or12 = frp.WinterSlopeOver9or12;
                        Result.Params.NRestrictedSoil = frp.NRestrictedSoil;
                        Result.Params.NRestrictionSoilCode = frp.NRestrictionSoilCode;
                        Result.Params.CafoNRestrictedSoil = frp.CafoNRestrictedSoil;
                        Result.Params.CafoNRestrictionSoilCode = frp.CafoNRestrictionSoilCode;
                        // HasRestrictionProblems is set only in this branch; the else branch
                        // resets only the application-problem flags to zero.
                        Result.Params.HasRestrictionProblems = true;
                        Result.Params.HasRestrictionAppProblems = (int)frp.HasAppProblems;
                        Result.Params.RestrictionNotes = frp.Explanations;
                        // This replaces the RestrictionProblems text from the soil-loss check with
                        // frp.Details.
                        Result.Params.RestrictionProblems = frp.Details;

                        Result.Params.IsManureAppliedWithRRestriction = frp.IsManureAppliedWithRRestriction;
                        Result.Params.IsManureAppliedWithWRestriction = frp.IsManureAppliedWithWRestriction;
                        Result.Params.IsSoilTstGT200ppm = frp.IsSoilTstGT200ppm;
                        Result.Params.WCSNoManureAppliedRateGT60 = frp.WCSNoManureAppliedRateGT60;
                        Result.Params.WCSNoSolidManureAppliedSlopeGT9 = frp.WCSNoSolidManureAppliedSlopeGT9;
                        Result.Params.WCSNoManureAppliedTillage = frp.WCSNoManureAppliedTillage;
                        Result.Params.WCSNoManureAppliedSlopeGT2 = frp.WCSNoManureAppliedSlopeGT2;
                        Result.Params.WCSNoManureAppliedSlopeGT6 = frp.WCSNoManureAppliedSlopeGT6;
                        Result.Params.WCSNoManureAppliedSlopeGT2NoContour = frp.WCSNoManureAppliedSlopeGT2NoContour;
                        Result.Params.WCSNoManureAppliedSlopeGT6NoContour = frp.WCSNoManureAppliedSlopeGT6NoContour;
                        Result.Params.WCSNoSolidManureDMLT20 = frp.WCSNoSolidManureDMLT20;
                        Result.Params.WCSNoLiquidManureApplied = frp.WCSNoLiquidManureApplied;
                        Result.Params.CafoProblems = frp.CafoDetails;
                        Result.Params.IsSWQMASpreadingStrategySelected = frp.IsSWQMASpreadingStrategySelected;
                        Result.Params.BalReqTestP2O5 = frp.BalReqTestP2O5;
                        Result.Params.CheckWSoilManureApp = frp.CheckWSoilManureApp;
                        Result.Params.CheckRSoilManureApp = frp.CheckRSoilManureApp;
                    }
                    catch (Exception e)
                    {
                        // If the copy fails part way, the error is logged, the remaining flags
                        // keep their defaults and the run continues.
                        Syslog.Log.WriteEntry(e.Message, className + "Update()", Syslog.Log.Error);
                    }
                }
                else
                {
                    Result.Params.HasRestrictionAppProblems = 0;
                }

                // Special problems are read after the restriction copy, so IncorpNotPossibleNoTill
                // from here overwrites the value copied from frp above.
                SpecialProblems sp = getSpecialProblems(inParams.Params);
                // Any positive PIAnnual12 value becomes true.
                Result.Params.PIAnnual12 = sp.PIAnnual12>0;
                Result.Params.InvalidSoilLoss = sp.InvalidSoilLoss;
                Result.Params.InvalidPI = sp.InvalidPI;
                Result.Params.SoilTestSampleDensityTooFew = sp.SoilTestSampleDensityTooFew;
                Result.Params.SoilTestDataTooOld = sp.SoilTestDateTooOld;
                Result.Params.IncorpNotPossibleNoTill = sp.IncorpNotPossibleNoTill;
               
                Result.Params.SpecialProblems = sp.Details;

                // ORed in so warning bits already set by the restriction check stay set.
                Result.Params.Warnings590Mask |= getWarningProblems(inParams.Params);

                RotationalProblems rp = new RotationalProblems();
                rp = getRotationalProblems(inParams.Params);

                Result.Params.ExcessLevelBalanceTargetP2O5 = rp.ExcessLevelBalanceTargetP2O5;
                Result.Params.RotationalPI = rp.RotationalPI;
                Result.Params.RotationalSoilLoss = rp.RotationalSoilLoss;
                Result.Params.RotationalProblems = rp.Details;

                int guidanceMask = inParams.Params.resultsCompliance.Guidance590Mask; //check if this field already has guidance messages
                // getGuidanceMessages may add bits to guidanceMask by reference. It also receives
                // the guidance text collected so far, and its returned text is appended rather
                // than replacing that text.
                var guidanceMessage = getGuidanceMessages(inParams.Params.Farm.IsCafo, inParams.Params.Field, inParams.Params.FieldRestrictions, cropYear, ref guidanceMask, inParams.Params.resultsCompliance.GuidanceCafoMask, Result.Params.GuidanceMessage);
                inParams.Params.resultsCompliance.Guidance590Mask = guidanceMask; //this field had guidance messages, so add them to the results structure.
                Result.Params.GuidanceMessage += guidanceMessage;

                if (cropYears.Count <= 0)
                {
                    string msg = "No CropYears records.";
                    Result.RunStatus = RunStatusType.InputFailure;
                    Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, -9999, (int)RunStatusType.InputFailure, SnapPlusModelType.Compliance, msg);
                    LogMessage.Add(Field.Name + ": " + msg);
                    return false;
                }

                
                // The first-crop yield rate, trimmed; an empty string means no yield goal and ends
                // the run as an input failure.
                string inpYieldRates1Back = Data.getYieldGoalFromRange(cropYear.YieldGoal, 1, true).Trim();
                if (inpYieldRates1Back.Length == 0)
                {
                    string msg = "No yield goal";
                    Result.RunStatus = RunStatusType.InputFailure;
                    Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, -9999, (int)RunStatusType.InputFailure, SnapPlusModelType.Compliance, msg);
                    LogMessage.Add(Field.Name + ": " + msg + " for " + inParams.Year);
                    return false;
                }


                string inpAvgYield;
                try
                {
                    // If the yield goal data or its first crop cannot be read, the exception is
                    // swallowed. The string form of -999999 is used instead and flows on to the
                    // P2O5 recommendation lookup.
                    inpAvgYield = Data.getYieldGoalData(cropYear.YieldGoal).Crop1.Ave;
                }
                catch
                {
                    inpAvgYield = (-999999d).ToString();
                }

                // The second-crop rate is not checked; an empty value simply flows into the
                // second-crop getNRec calls when a second crop exists.
                string inpYieldRates2Back = Data.getYieldGoalFromRange(cropYear.YieldGoal, 2, true).Trim();
                string inpSoilTestDate = cropYear.soilTestDate;

                // A soil test date is required even though the soil test values are checked
                // separately below.
                if (inpSoilTestDate.Length == 0)
                {
                    string msg = "Comp - No soil test date";
                    Result.RunStatus = RunStatusType.InputFailure;
                    Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, -9999, (int)RunStatusType.InputFailure, SnapPlusModelType.Compliance, msg);
                    LogMessage.Add(Field.Name + ": " + msg + " for " + inParams.Year);
                    return false;
                }

                string inpAvgYield2Back;
                try
                {
                    inpAvgYield2Back = Data.getYieldGoalData(cropYear.YieldGoal).Crop2.Ave;
                }
                catch
                {
                    inpAvgYield2Back = (-999999d).ToString();
                }

                SoilTests testValues = inParams.Params.SoilTest;

                // This and the following soil-test failures return retVal, the base Update result,
                // instead of false.
                if (testValues == null)
                {
                    string msg = "Bad or missing soil test values";
                    Result.RunStatus = RunStatusType.InputFailure;
                    Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, -9999, (int)RunStatusType.InputFailure, SnapPlusModelType.Compliance, msg);
                    LogMessage.Add(Field.Name + ": " + msg + " for " + inpSoilTestDate);
                    return retVal;
                }

                string inpCrop1 = inParams.Params.a2809Crop1;
                string inpCrop2 = inParams.Params.a2809Crop2;
                string inpSubsoilGroup = inParams.Params.SubsoilGroup;
                string inpPSubsoilGroup = inParams.Params.PSubsoilGroup;

                // Organic matter is a percentage, so only values above 100 are rejected; exactly
                // 100 passes.
                if (testValues.AvgOM > 100)
                {
                    string msg = "OM soil test value in soil test " + inpSoilTestDate + " cannot be greater than 100%";
                    Result.RunStatus = RunStatusType.InputFailure;
                    Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, -9999, (int)RunStatusType.InputFailure, SnapPlusModelType.Compliance, msg);
                    LogMessage.Add(Field.Name + ": " + msg);
                    return retVal;
                }

                string yieldPotential1 = inParams.Params.yieldPotential1;
                int pkCropDemand1 = inParams.Params.pkCropDemand1;

                string testPInterp1 = inParams.Params.pInterp1;
                string testKInterp1 = inParams.Params.kInterp1;

                // P and K interpretations are required only when the first crop has a positive P/K
                // demand; with zero demand, blank interpretations are accepted.
                if (inParams.Params.pkCropDemand1 > 0)
                {
                    if (testPInterp1.Equals("") || testKInterp1.Equals(""))
                    {
                        string msg = "Bad or missing soil test interp for " + inpSoilTestDate;
                        Result.RunStatus = RunStatusType.InputFailure;
                        Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, -9999, (int)RunStatusType.InputFailure, SnapPlusModelType.Compliance, msg);
                        LogMessage.Add(Field.Name + ": " + msg);
                        return retVal;
                    }
                }

                // A second crop exists when its name is non-empty and does not contain "none" in
                // any letter case, so "None" gives false.
                bool yieldGoal2 = (!inpCrop2.Length.Equals(0) && !inpCrop2.ToLower().Contains("none")) ? true : false;

                string yieldPotential2 = inParams.Params.yieldPotential2;
                int pkCropDemand2 = inParams.Params.pkCropDemand2;

                string testPInterp2 = inParams.Params.pInterp2;
                string testKInterp2 = inParams.Params.kInterp2;

                // The same interpretation rule as for the first crop, applied only when a second
                // crop exists.
                if (yieldGoal2 && pkCropDemand2 > 0)
                {
                    if (testPInterp2.Equals("") || testKInterp2.Equals(""))
                    {
                        string msg = "Bad or missing soil test interp2 for " + inpSoilTestDate;
                        Result.RunStatus = RunStatusType.InputFailure;
                        Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, -9999, (int)RunStatusType.InputFailure, SnapPlusModelType.Compliance, msg);
                        LogMessage.Add(Field.Name + ": " + msg);
                        return retVal;
                    }
                }

                string inpSLPreviousCrop = "None";
                double incomeN_manure = 0;
                double incomeN_manureMax = 0;
                double credittoP2O5_manure = 0;

                // With more than one crop-year entry, the entry at index 1 is taken as the
                // previous crop and mapped through getA2809Crop. The third argument is tried as 3,
                // then 2, then 1. The first answer that is neither empty nor "None" wins;
                // otherwise "None" is kept.
                if (cropYears.Count > 1)
                {
                    inpSLPreviousCrop = GetLookup.Data.getA2809Crop(cropYears[1].CropName, cropYear.CropYear, 3);
                    if (Data.isEmptyOrNone(inpSLPreviousCrop))
                    {
                        inpSLPreviousCrop = GetLookup.Data.getA2809Crop(cropYears[1].CropName, cropYear.CropYear, 2);
                        if (Data.isEmptyOrNone(inpSLPreviousCrop))
                        {
                            inpSLPreviousCrop = GetLookup.Data.getA2809Crop(cropYears[1].CropName, cropYear.CropYear, 1);
                            if (Data.isEmptyOrNone(inpSLPreviousCrop))
                            {
                                inpSLPreviousCrop = "None";
                            }
                        }
                    }
                }
                else
                {
                    inpSLPreviousCrop = "None";
                }

                // Two N recommendations are made for the first crop. One uses the crop year's
                // price ratio and MRTN range; the other uses the fixed arguments 0.05 and 2 and
                // goes to getExcessN as the maximum. yieldPotential1 is passed by reference, so
                // the second call sees any value the first call wrote.
                incomeN_manure = getNRec(inpCrop1, inpSLPreviousCrop, inpYieldRates1Back, ref yieldPotential1, cropYear, testValues.AvgOM, testValues.AvgP, cropYear.PriceRatio, cropYear.MRTNRange, null, null);
                incomeN_manureMax = getNRec(inpCrop1, inpSLPreviousCrop, inpYieldRates1Back, ref yieldPotential1, cropYear, testValues.AvgOM, testValues.AvgP, 0.05, 2, null, null);

                if (pkCropDemand1 > 0 && inpYieldRates1Back.Length > 0)
                {
                    // The P2O5 credit uses the average yield string (possibly the -999999
                    // fallback), the P subsoil group and the first P interpretation.
                    credittoP2O5_manure = GetLookup.Data.getCropData_P2O5rec(inpCrop1, cropYear.CropYear, inpAvgYield, inpPSubsoilGroup, testPInterp1);
                }

                double credittoP2O5_manure2Back = 0;
                double incomeN_manure2Back = 0;
                double incomeN_manureMax2Back = 0;

                // The second-crop N and P2O5 values stay zero when there is no second crop.
                if (yieldGoal2)
                {
                    bool corn_2013 = isCorn_2013(inpCrop2, cropYear.CropYear);
                    bool isWinterSilageOrSmallGrainSilageCrop = (inpCrop1.Equals("Rye winter silage") || inpCrop1.Equals("Small grain silage"));
                    int indexSGListList = GetLookup.Data.indexOfCropData_SmallGrainListList(inpSLPreviousCrop);
                    bool isSoybeanCrop = inpSLPreviousCrop.ToLower().Contains("soybean");
                    // When the second crop is corn per isCorn_2013 and the first crop is rye
                    // winter silage or small grain silage, the second crop's N is figured against
                    // the earlier previous crop. Otherwise the first crop is treated as the second
                    // crop's previous crop.
                    if (corn_2013 && isWinterSilageOrSmallGrainSilageCrop)
                    {
                        incomeN_manure2Back = getNRec(inpCrop2, inpSLPreviousCrop, inpYieldRates2Back, ref yieldPotential2, cropYear, testValues.AvgOM, testValues.AvgP, cropYear.PriceRatio, cropYear.MRTNRange, null, null);
                        incomeN_manureMax2Back = getNRec(inpCrop2, inpSLPreviousCrop, inpYieldRates2Back, ref yieldPotential2, cropYear, testValues.AvgOM, testValues.AvgP, 0.05, 2, null, null);
                    }
                    else
                    {
                        incomeN_manure2Back = getNRec(inpCrop2, inpCrop1, inpYieldRates2Back, ref yieldPotential2, cropYear, testValues.AvgOM, testValues.AvgP, cropYear.PriceRatio, cropYear.MRTNRange, null, null);
                        incomeN_manureMax2Back = getNRec(inpCrop2, inpCrop1, inpYieldRates2Back, ref yieldPotential2, cropYear, testValues.AvgOM, testValues.AvgP, 0.05, 2, null, null);
                    }


                    double legumeCredit = Math.Min(GetLookup.Data.getA2809LegumeCredit(inpCrop1, cropYear.CropYear, cropYear.LegumeCreditDensity, cropYear.LegumeCreditRegrowth, true, inpSubsoilGroup), incomeN_manure2Back);

                    if (pkCropDemand2 > 0)
                    {
                        // The second-crop P2O5 credit uses the second crop's average yield and
                        // second P interpretation, and is made only when its P/K demand is
                        // positive.
                        credittoP2O5_manure2Back = GetLookup.Data.getCropData_P2O5rec(inpCrop2, cropYear.CropYear, inpAvgYield2Back, inpPSubsoilGroup, testPInterp2);
                    }
                }
                else
                {
                    credittoP2O5_manure2Back = 0;
                }

                // getExcessN gets a flag that is true when the crop year's SpecialN is positive,
                // plus each crop's normal and maximum N figures.
                excessN excessValues = getExcessN(cropYear, inParams.Params, (cropYear.SpecialN > 0), manureProhibited, inpCrop1, incomeN_manure, incomeN_manureMax, inpCrop2, incomeN_manure2Back, incomeN_manureMax2Back);
                Result.Params.ExcessN = excessValues.Value;
                Result.Params.FallExcessN = excessValues.FallValue;
                Result.Params.ExcessLevelN = excessValues.Level;
                Result.Params.AppProblems = excessValues.Problems;

                Result.Params.GuidanceMessage += excessValues.Guidance;
                Result.Params.ExcessNotesN = excessValues.Notes;
                // Masks are ORed into both Result.Params and frp, so neither loses bits set
                // earlier; frp's ComplianceMask is then merged into Result.
                Result.Params.Guidance590Mask |= excessValues.Guidance590Mask;
                Result.Params.Problems590Mask |= excessValues.Problems590Mask;
                Result.Params.Warnings590Mask |= excessValues.Warning590Mask;
                Result.Params.ProblemsCafoMask |= excessValues.ProblemsCafoMask;
                frp.Guidance590Mask |= excessValues.Guidance590Mask;
                frp.Problems590Mask |= excessValues.Problems590Mask;
                frp.Warnings590Mask |= excessValues.Warning590Mask;
                frp.ProblemsCafoMask |= excessValues.ProblemsCafoMask;
                Result.Params.ComplianceMask |= frp.ComplianceMask;

                // getExcessP gets each crop's P2O5 credit; the second is 0 when there is no second
                // crop or its demand is not positive.
                excessP excessPValues = getExcessP(cropYear, inParams.Params, manureProhibited, inpCrop1, credittoP2O5_manure, inpCrop2, credittoP2O5_manure2Back);
                Result.Params.ExcessP2O5 = excessPValues.Value;
                Result.Params.WinterExcessP2O5 = excessPValues.WinterValue;
                Result.Params.ExcessLevelP2O5 = excessPValues.Level;
                Result.Params.ExcessProblemsP2O5 = excessPValues.Problems;
                // The application-problem flags from the restriction copy, or 0 from its else
                // branch, are widened with the excess-N and excess-P flags and stored back as an
                // int.
                NutrientAppType NTProblemMask = (NutrientAppType)Result.Params.HasRestrictionAppProblems;
                NTProblemMask |= excessValues.problemMask;
                NTProblemMask |= excessPValues.problemMask;
                Result.Params.HasRestrictionAppProblems = (int)NTProblemMask;

                // Success is set only after every validation passed and both excess calculations
                // ran.
                Result.RunStatus = RunStatusType.Success;

            }
            return retVal;
        }

        /// <summary>
        /// Checks the manure applications on pasture for dry lot overapplication
        /// and sets the pasture warnings.
        /// </summary>
        /// <param name="inputs"></param>
        /// <param name="currentManureNCredits"></param>
        /// <param name="fertNCredits"></param>
        /// <param name="excess"></param>
        /// <returns></returns>
        private bool checkPastureDryLotManure(ComplianceInputParams inputs, double currentManureNCredits, double fertNCredits, ref excessN excess) {
            // Returns true only when the overapplication branch below runs, that is when
            // excess.Level ends at 3 or more. A thrown exception returns false, and excess may
            // then be partly updated.
            bool retVal = false;
            
            try {
                FieldRestrictions fr = inputs.FieldRestrictions;
                
                // Only applications with a positive rate and positive applied acres count.
                List<NutrientApps> manureApps = inputs.ManureApps.FindAll(delegate(NutrientApps f) { return f.Rate > 0 && f.AppliedAcres > 0; });
                List<FertilizerApps> fertApps = inputs.FertApps.FindAll(delegate(FertilizerApps f) { return f.Rate > 0 && f.AppliedAcres > 0; });
                // This list holds every counted manure app whose Incorp equals
                // IncorporationType.All, in any season. The next two lines split it into winter
                // and other-season counts, and the remaining manure apps are those not fully
                // incorporated. Example: five apps with three fully incorporated, one of them in
                // WINTER, give counts of 1, 2 and 2.
                List<NutrientApps> incorpAllWinterApps = manureApps.FindAll(delegate(NutrientApps a) { return a.Incorp.Equals((int)IncorporationType.All); });
                int incorpAllWinterCounnt = incorpAllWinterApps.FindAll(delegate(NutrientApps a) { return a.SeasonCode.Equals(WINTER); }).Count;
                int incorpAllSummerWinterCount = incorpAllWinterApps.Count - incorpAllWinterCounnt;
                int pasSummerWinterCount = manureApps.Count - incorpAllWinterApps.Count;
                bool pasturedDryLotAllAppsAtZeroPlusCrops = incorpAllWinterCounnt > 0;
                bool pasturedDryLotAllAppsAtZeroPlusCropsSummerWinter = incorpAllSummerWinterCount > 0;
                bool pasturedDryLotSomeAppsAtZeroPlusCrops = pasSummerWinterCount > 0;
                bool hasCropAppCredits = fertNCredits > 0;
                string expl = "";
                // Any manure app not fully incorporated, or any positive fertilizer N credit, sets
                // level 3 at once and skips the pasture warnings.
                if (pasturedDryLotSomeAppsAtZeroPlusCrops || hasCropAppCredits)
                {
                    excess.Level = 3;
                }  
                else if (!fr.ID.Equals(Guid.Empty) && fr.SWQMA==true)
                {
                    // On a field with a restriction record and SWQMA set, fully incorporated
                    // non-winter apps take precedence over winter ones. Each case gives level 2
                    // and sets one pasture warning bit.
                    if (pasturedDryLotAllAppsAtZeroPlusCropsSummerWinter && !pasturedDryLotSomeAppsAtZeroPlusCrops)
                    {
                        excess.Level = 2;
                        excess.Warning590Mask = SnapMath.SetMaskKey(excess.Warning590Mask, (int)Constants.WarningMissingProblem190.PASTURE_ALLOWED_FOR_W_USE, true, ref expl);
                    }
                    else if (pasturedDryLotAllAppsAtZeroPlusCrops)
                    {
                        excess.Level = 2;
                        excess.Warning590Mask = SnapMath.SetMaskKey(excess.Warning590Mask, (int)Constants.WarningMissingProblem190.PASTURE_WINTER_APP_ALREADY_MADE_CONSIDER_WINTER_ALLOWED, true, ref expl);
                    }
                }
                else if (pasturedDryLotAllAppsAtZeroPlusCropsSummerWinter || pasturedDryLotAllAppsAtZeroPlusCrops) {
                    // Without SWQMA, any fully incorporated app gives level 2 with a different
                    // pasture warning.
                    excess.Level = 2;
                    excess.Warning590Mask = SnapMath.SetMaskKey(excess.Warning590Mask, (int)Constants.WarningMissingProblem190.PASTURE_IS_GROWING_A_CROP_ON_THIS_FIELD_FOR_MORE_EFFICIENT_NUTRIENT_STORAGE, true, ref expl);
                }else if (manureApps.Count > 0){
                    excess.Level = 3;
                }
          
                // This reads excess.Level as it now stands, so a level of 3 or more already set by
                // the caller also triggers the overapplication text when no app changed it.
                if (excess.Level >= 3)
                {
                    retVal = true;
                    
                    // Example: manure credits of 80 and fertilizer credits of 20 with an existing
                    // Value of 60 give a Value of 100 and the text "Overapplication of manure and
                    // fertilizer N of 100 lbs N/acre."
                    excess.Value = Math.Max(currentManureNCredits + fertNCredits, excess.Value);
                    excess.problemMask |= NutrientAppType.ManureApp;
                    excess.problemMask |= NutrientAppType.PastureDryLot;
                    expl = "Overapplication of manure N of " + excess.Value.ToString("N0") + " lbs N/acre. \r\n";
                    if (hasCropAppCredits) {
                        excess.problemMask |= NutrientAppType.FertApp;
                        expl = expl.Replace("manure", "manure and fertilizer");
                    }
                    // The text is appended only if no earlier overapplication message exists, so
                    // checks that share excess.Problems do not duplicate it.
                    if (!excess.Problems.Contains("Overapplication"))
                    {
                        excess.Problems += expl;
                    }

                }   
                
                
            }
            catch (Exception e) {
                Syslog.Log.WriteEntry(e.Message, "checkPastureDryLotManure()", Syslog.Log.Error);
                retVal = false;
            }
     
            return retVal;
        }


        /// <summary>
        /// Checks late-summer and fall fertilizer N applications on soils with a high leaching potential,
        /// near a municipal well or with shallow bedrock against the fall fertilizer N limit.
        /// </summary>
        /// <param name="inputs"></param>
        /// <param name="soilRestrictions"></param>
        /// <param name="municipalWell"></param>
        /// <param name="lessThan5ftToBedrock"></param>
        /// <param name="fallFertAppsN"></param>
        /// <param name="excess"></param>
        /// <returns></returns>
        private bool getFallFertilizerExcessN(ComplianceInputParams inputs, bool soilRestrictions, bool municipalWell, bool lessThan5ftToBedrock, ref double fallFertAppsN, ref excessN excess)
        {
            // fallFertAppsN is reset before the early returns, so the caller gets 0 when there are
            // no crop years or no fertilizer apps. The three risk flags only shape the message
            // wording; the limit check itself runs regardless of them.
            bool retVal = false;
            fallFertAppsN = 0.0;

            if(inputs.CropYears.Count==0) {
                return retVal;
            }

            if (inputs.FertApps.Count == 0)
            {
                return retVal;
            }
            // The first crop-year entry supplies the current crop name and year.
            string crop1 = inputs.CropYears[0].CropName;
            int cropYear = inputs.CropYears[0].CropYear;

            double totalManureFertNApps = 0;
            foreach (FertilizerApps fert in inputs.FertApps)
                totalManureFertNApps += Math.Round(calcFertilizerCredit(16, fert).N, MidpointRounding.AwayFromZero);

            List<String> risks = new List<string>();
            if (soilRestrictions)
            {
                risks.Add("with a high leaching potential");
            }
            if (municipalWell)
            {
                risks.Add("within 1000 ft. of a Municipal well");
            }
            if (lessThan5ftToBedrock)
            {
                risks.Add("with less than 5 ft. to bedrock");
            }

            string risksconcatenated = "";
            int count = 0;
            // With three risks A, B and C, the loop builds "A, B and C, ", which is trimmed to "A,
            // B and C". Two risks give "A and B", one gives just "A", and none gives an empty
            // string.
            foreach (string str in risks)
            {
                count++;
                if (!count.Equals(risks.Count - 1))
                {
                    risksconcatenated += str + ", ";
                }
                else if (!count.Equals(risks.Count))
                {
                    risksconcatenated += str + " and ";
                }
            }
            risksconcatenated = risksconcatenated.Trim();
            risksconcatenated = risksconcatenated.TrimEnd(',');

            double pSum = 0;
            double kSum = 0;
            double sSum = 0;

            double nApplied = 0;
            
            // Only apps whose SeasonCode is FALL are checked against the cap.
            List<FertilizerApps> fallApps = inputs.FertApps.FindAll(delegate(FertilizerApps f) { return f.SeasonCode.Equals(FALL); });
            List<FertilizerApps> fallAppsBlended = new List<FertilizerApps>();
            getBlendedFertilizers(inputs.FertSources, fallApps, false);
            bool isFallSeededCrop = GetLookup.Data.isFallSeededCrop(crop1);
            // The blended subset is used only to leave blended apps out of nApplied below.
            fallAppsBlended = getBlendedFertilizers(inputs.FertSources, fallApps, true);
            // The cap is 36 lbs for crop years from 2018 and 30 before 2018; it appears in the
            // message as the restricted amount.
            int limitCap = 36;
            if(cropYear<2018)
                limitCap = 30;
            

            //consider if any fall fert had n plus other nutrient (blended)
            foreach (FertilizerApps fertApp in fallApps)
            {
                NPKValues vals = calcFertilizerCredit(16, fertApp);

                // Each nutrient is rounded per app, with midpoints away from zero, before summing:
                // apps of 12.5 and 10.4 lbs N add to 13 + 10 = 23.
                fallFertAppsN += Math.Round(vals.N, MidpointRounding.AwayFromZero);
                pSum += Math.Round(vals.P2O5, MidpointRounding.AwayFromZero);
                kSum += Math.Round(vals.K2O, MidpointRounding.AwayFromZero);
                sSum += Math.Round(vals.S, MidpointRounding.AwayFromZero);

                // From 2018, N from fall apps not found in the blended list by ID is also totalled
                // in nApplied. Before 2018 nApplied stays 0, so the not-fall-seeded rule below
                // never applies to those years.
                if (cropYear >= 2018 && fallAppsBlended.Find(delegate(FertilizerApps f) { return f.ID.Equals(fertApp.ID); }) == null) //exclude blended fertilizers
                {
                    nApplied += Math.Round(vals.N, MidpointRounding.AwayFromZero);
                }
            }
            string probTextFert = "";
            // Example: 50 lbs of fall N against a 36-lb cap gives 14, formatted as "14"; a
            // negative result means the total is under the cap.
            double thisExcessN = fallFertAppsN - limitCap;
            string thisExcessNStr = thisExcessN.ToString("###,###,##0.#");
            
                
                // From 2018 the message names fall-seeded crops and blends as the allowed uses. A
                // non-fall-seeded crop with unblended fall N gets that sentence instead of the cap
                // sentence, even when it is also over the cap. With no breach the text is cleared.
                if (cropYear >= 2018)
                {
                    probTextFert = "Late-summer and fall fertilizer N applications on soils " + risksconcatenated + " are restricted to fall-seeded crops or N fertilizers blended with " +
                        "other nutrient(s) that are needed to meet crop requirements.";
                    
                    if (!isFallSeededCrop && nApplied > 0)
                    {
                        probTextFert += " This crop is not fall-seeded and the fall-applied N fertilizer does not contain other nutrients.\r\n";
                    }
                    else if (thisExcessN > 0)
                    {
                        probTextFert = probTextFert + " Fertilizer N applications are restricted to " + limitCap.ToString() + " lbs.";
                        // The overapplication amount is added only when no earlier message already
                        // uses the word Overapplication.
                        if (!excess.Problems.Contains("Overapplication"))
                        {
                            probTextFert = probTextFert + " Overapplication of " + thisExcessNStr + " lbs N/acre.\r\n";
                        }
                    }
                    else
                    {
                        probTextFert = "";
                    }

                }
                else
                {
                    

                    // Before 2018 the text says no fall N may be applied. It adds the cap sentence
                    // only when the cap is exceeded and is cleared otherwise.
                    probTextFert = "No Late-summer or fall fertilizer N can be applied to this crop on soils " + risksconcatenated + "." ;
                    if (thisExcessN > 0)
                    {
                        probTextFert = probTextFert + " Fertilizer N applications are restricted to " + limitCap.ToString() + " lbs.";
                        if (!excess.Problems.Contains("Overapplication"))
                        {
                            probTextFert = probTextFert + " Overapplication of " + thisExcessNStr + " lbs N/acre.\r\n";
                        }
                    }
                    else
                    {
                        probTextFert = "";
                    }
                }
                
                // Over the cap, FallValue becomes at least the amount over. The text is appended
                // unless Problems already mentions late-summer in any letter case. Level rises to
                // at least 3, and the fertilizer flag is set.
                if (fallFertAppsN > limitCap)
                {
                    excess.FallValue = Math.Max(excess.FallValue, fallFertAppsN - limitCap);
                    if (!excess.Problems.ToLower().Contains("late-summer"))
                    {
                        excess.Problems += probTextFert + "\r\n";
                    }
                    excess.Level = Math.Max(excess.Level, 3);
                    excess.problemMask |= NutrientAppType.FertApp;
                    retVal = true;
                }
                else
                {
                    // Under the cap, a non-fall-seeded crop with unblended fall N is still
                    // flagged, and the full fall N amount, not an excess, becomes the FallValue
                    // floor. For example, 20 lbs of unblended fall N on such a crop in 2019 gives
                    // a FallValue of 20.
                    if (!isFallSeededCrop && nApplied > 0)
                    {
                        excess.FallValue = Math.Max(excess.FallValue, fallFertAppsN);
                        if (!excess.Problems.ToLower().Contains("late-summer"))
                        {
                            excess.Problems += probTextFert + "\r\n";
                        }
                        excess.Level = Math.Max(excess.Level, 3);
                        excess.problemMask |= NutrientAppType.FertApp;
                        retVal = true;
                    }
                }
            
            return retVal;
        }

    }
}
