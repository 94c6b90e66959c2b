/*
 * Computes a one-year nutrient balance (N, P2O5, K2O) for a single field and crop year, with an
 * optional second crop in the same year. Init prepares the base model and the internal lists.
 * Update then builds a fresh result from Input, copies the plan and prior-year credits into it,
 * and calls ValidateInput. If validation passes, Update works out recommendations, crop removal,
 * credits, balances, needs, net recommendations and carryover, in that order. ValidateInput writes
 * status and log entries into the Result that Update has just created, so it must run after that
 * result exists. The file also declares a serializable input exception type.
 */
using System;
using System.Collections.Generic;


using SQ = SnapPlus.DejaDAL;

using SnapPlus.Abstract;
using Parsers = SnapPlus.Utility.Parsers;
using Syslog = SnapPlus.Logging.Syslog;
using static SnapPlus.GetLookup;

using System.Runtime.Serialization;


namespace SnapPlus.Models
{
    /// <summary>
    /// Model that turns NutBalInputParams into NutBalResultParams through the generic SnapPlusModel
    /// base. Update is the calculation entry point.
    /// </summary>
    public class NutBalModel : SnapPlusModel<NutBalInputParams, NutBalResultParams>
    {
        /// <summary>
        /// Replaced with an empty list on each successful Init.
        /// </summary>
        private List<AbstractSnapPlus.ManureRec> manures;
        private List<AbstractSnapPlus.FertilizerRec> fertilizers;


        /// <summary>
        /// Public list that Init replaces with a new empty list every time it runs.
        /// </summary>
        public List<String> LogMessage = new List<String>();


        /// <summary>
        /// Null by default. It is passed only to the two getNRec calls for the first crop.
        /// </summary>
        public SQ.FieldPlans fakeFieldPlan = null;



        public NutBalModel()
        {

        }


        ~NutBalModel()
        {
        }


        public void Dispose()
        {           
      
        }


        /// <summary>
        /// Runs base.Init with the lookup database path. On success it recreates the manure and
        /// fertilizer lists. On failure it writes an error to the system log and returns false.
        /// </summary>
        public override bool Init(string lookupDBPath)
        {
            bool initRslt = false;

            // Reset before base.Init runs, so the log list is empty even when initialization
            // fails.
            LogMessage = new List<string>();

            initRslt = base.Init(lookupDBPath);

            if (initRslt)
            {

                this.manures = new List<AbstractSnapPlus.ManureRec>();
                this.fertilizers = new List<AbstractSnapPlus.FertilizerRec>();

                initRslt = true;
            }
            else
            {
                Syslog.Log.WriteEntry("Problem initializing", Syslog.Log.Error);
            }

            return initRslt;
        }



        /// <summary>
        /// Builds a new result for the current Input on every call. It returns false without
        /// calculating when there is no crop year or when validation fails. Otherwise it returns
        /// true, or false if a P2O5 lookup failed, and sets RunStatus to match.
        /// </summary>
        public override bool Update()
        {
            // Starts from the base result. Later in this method it can only be turned false by the
            // P2O5 lookup sentinel check.
            bool rslt = base.Update();


            SnapPlusModelInput<NutBalInputParams> nutBalInput = this.Input;
                        
            // A new result object on each run keeps values from an earlier run from leaking into
            // this one.
            this.Result = new SnapPlusModelResult<NutBalInputParams, NutBalResultParams>();
            this.Result.Params = new NutBalResultParams(nutBalInput);
            this.Result.Input = nutBalInput;



            AbstractSnapPlus.NPKValues planCarryOver = new AbstractSnapPlus.NPKValues();


            // CropYears[0] is read just below, so an empty list stops the run here. RunStatus
            // keeps the default value of the new result.
            if (nutBalInput.Params.CropYears.Count == 0)   //2018 Bug happens when a non cropYear is passed to NutBal.
            {
                return false;
            }

            // Only the first crop year is used. Its price ratio and MRTN range drive the main N
            // recommendation.
            SQ.CropYears cyear = nutBalInput.Params.CropYears[0];

            double annualNitro = 0.0;
            double annualRemKg = 0.0;
            double annualRemKgPhos = 0.0;
            double annualRemKgPhos2 = 0.0;
            double annualRemKgPotash = 0.0;

            double annualRemKgPotash2 = 0.0;


            int crYear = nutBalInput.Year;

            String strCropName = nutBalInput.Params.CropName;
            String A2809Crop1 = nutBalInput.Params.a2809Crop1;
            String A2809Crop2 = nutBalInput.Params.a2809Crop2;
            String prevA2809Crop = nutBalInput.Params.prevA2809Crop;


            // The low yield goals feed the N and K2O recommendations and the crop removal figures.
            String yieldGoal1 = nutBalInput.Params.yieldGoalLow1;
            String yieldGoal2 = nutBalInput.Params.yieldGoalLow2;

            // The plain yield goals are used only for the P2O5 recommendation lookups.
            String yieldGoalforPlantReq1 = nutBalInput.Params.yieldGoal1;  // for P2O5 recs
            String yieldGoalforPlantReq2 = nutBalInput.Params.yieldGoal2;

            int pkDemand1 = nutBalInput.Params.pkCropDemand1;
            int pkDemand2 = nutBalInput.Params.pkCropDemand2;

            string recInterpP1 = nutBalInput.Params.pInterp1;
            string recInterpP2 = nutBalInput.Params.pInterp2;

            string recInterpK1 = nutBalInput.Params.kInterp1;
            string recInterpK2 = nutBalInput.Params.kInterp2;

            double recP = nutBalInput.Params.soilTestP;

            double om = nutBalInput.Params.soilTestOM;

            string subsoilGroup = nutBalInput.Params.SubsoilGroup;
            string subsoilGroupP = nutBalInput.Params.SubsoilGroupP;

            double speciaN = nutBalInput.Params.SpecialN;
            double specialP2O5 = nutBalInput.Params.SpecialP2O5;
            double specialK2O = nutBalInput.Params.SpecialK2O;

            // Each chained assignment stores a credit in the result and in a local variable at
            // once. This happens before validation, so the result shows these credits even when
            // validation fails.
            double plmanrecN = Result.Params.PlanManureCreditN = nutBalInput.Params.PlanManureCreditN;
            double plmanrecP = Result.Params.PlanManureCreditP2O5 = nutBalInput.Params.PlanManureCreditP2O5;
            double plmanrecK = Result.Params.PlanManureCreditK2O = nutBalInput.Params.PlanManureCreditK2O;

            double plfertrecN = Result.Params.PlanFertCreditN = nutBalInput.Params.PlanFertCreditN;
            double plfertrecP = Result.Params.PlanFertCreditP2O5 = nutBalInput.Params.PlanFertCreditP2O5;
            double plfertrecK = Result.Params.PlanFertCreditK2O = nutBalInput.Params.PlanFertCreditK2O;
                        

            double pr1legrecN = Result.Params.Prior1LegumeCreditN = nutBalInput.Params.Prior1LegumeCreditN;
            double pr1manrecN = Result.Params.Prior1ManureCreditN = nutBalInput.Params.Prior1ManureCreditN;
            double pr1manrecP = Result.Params.Prior1ManureCreditP2O5 = nutBalInput.Params.Prior1ManureCreditP2O5;
            double pr1manrecK = Result.Params.Prior1ManureCreditK2O = nutBalInput.Params.Prior1ManureCreditK2O;

            double pr2manrecN = Result.Params.Prior2ManureCreditN = nutBalInput.Params.Prior2ManureCreditN;
            double pr2manrecP = Result.Params.Prior2ManureCreditP2O5 = nutBalInput.Params.Prior2ManureCreditP2O5;
            double pr2manrecK = Result.Params.Prior2ManureCreditK2O = nutBalInput.Params.Prior2ManureCreditK2O;


            // ValidateInput has already set RunStatus, the log entry and the run log for any
            // failure, so this method only returns.
            if (!ValidateInput())
            {
                return false;
            }

            double recN;

            double recP1Nutrient = 0.0;
            double recK1Nutrient = 0.0;

            double recP2Nutrient = 0.0;
            double recK2Nutrient = 0.0;

            double recN2Crop = 0.0;

            double credLeg = 0.0;


            // For pasture crop names, the prior-year legume N credit is dropped from
            // TotalCreditsN. Result.Params.Prior1LegumeCreditN still holds the input value copied
            // above.
            if (strCropName.StartsWith("Pasture,"))
            {
                pr1legrecN = 0.0;
            }
              


            // The first call gives the crop-1 N recommendation, using the crop year's price ratio
            // and MRTN range. The second call uses fixed values 0.05 and 2, and its return value
            // is discarded.
            recN = getNRec(nutBalInput.Params.a2809Crop1, prevA2809Crop, yieldGoal1, ref nutBalInput.Params.yieldPotential1, cyear, om, recP, cyear.PriceRatio, cyear.MRTNRange, this.Field, this.fakeFieldPlan);
            getNRec(nutBalInput.Params.a2809Crop1, prevA2809Crop, yieldGoal1, ref nutBalInput.Params.yieldPotential1, cyear, om, recP, 0.05, 2, this.Field, this.fakeFieldPlan);

            // Crop-1 P2O5 and K2O are looked up only when the crop is named, P/K demand is
            // positive and the low yield goal is non-empty. Otherwise both stay 0.
            if (!String.IsNullOrWhiteSpace(A2809Crop1) && pkDemand1 > 0 && yieldGoal1.Length > 0)
            {
                recP1Nutrient = Data.getCropData_P2O5rec(A2809Crop1, crYear, yieldGoalforPlantReq1, subsoilGroupP, recInterpP1);
                
                // A value below -9999 marks a failed P2O5 lookup. The calculation goes on, but the
                // run ends with RunStatus Failure.
                if (recP1Nutrient < -9999)
                {
                    rslt = false;
                }
                recK1Nutrient = Data.getCropData_K2Orec(A2809Crop1, crYear, yieldGoal1, subsoilGroup, recInterpK1);
            }

            // A second crop counts only when its name is not blank and not "None" in any letter
            // case.
            bool hasCrop2 = !String.IsNullOrWhiteSpace(A2809Crop2) && !A2809Crop2.ToLower().Equals("None", StringComparison.OrdinalIgnoreCase);

            if (hasCrop2)
            {
                bool isCorn_2013 = base.isCorn_2013(A2809Crop2, cyear.CropYear);
                // Exact, case-sensitive match on the first crop's name.
                bool isSmallGrainSilage = (A2809Crop1.Equals("Rye winter silage") || A2809Crop1.Equals("Small grain silage")) ? true : false;
                int cx13PrevCropList = Data.indexOfCropData_SmallGrainListList(prevA2809Crop);


                // When crop 2 is corn under the 2013 rules and follows a small-grain silage crop,
                // the previous year's crop is passed as its predecessor. In every other case crop
                // 1 is treated as the predecessor. Neither branch passes Field or fakeFieldPlan.
                if (isCorn_2013 && isSmallGrainSilage)
                {
                    recN2Crop = getNRec(A2809Crop2, prevA2809Crop, yieldGoal2, ref nutBalInput.Params.yieldPotential2, cyear, om, recP, cyear.PriceRatio, cyear.MRTNRange);
                    getNRec(A2809Crop2, prevA2809Crop, yieldGoal2, ref nutBalInput.Params.yieldPotential2, cyear, om, recP, 0.05, 2);
                }
                else
                {
                    recN2Crop = getNRec(A2809Crop2, A2809Crop1, yieldGoal2, ref nutBalInput.Params.yieldPotential2, cyear, om, recP, cyear.PriceRatio, cyear.MRTNRange);
                    getNRec(A2809Crop2, A2809Crop1, yieldGoal2, ref nutBalInput.Params.yieldPotential2, cyear, om, recP, 0.05, 2);
                }


                // Legume N credit from crop 1 to crop 2. It is capped at crop 2's N
                // recommendation, so crop 2 never lowers RecN. For example, recN2Crop 40 and
                // credLeg 60 give credLeg 40, so RecN = recN + 40 - 40 = recN.
                credLeg = Data.getA2809LegumeCredit(A2809Crop1, crYear, 0, 0, true, subsoilGroup);

                if (credLeg > recN2Crop)
                {
                    credLeg = recN2Crop;
                }
                                

                // Crop-2 P and K depend only on P/K demand, not on whether a yield goal is
                // present.
                if (pkDemand2 > 0)
                {
                    recP2Nutrient = Data.getCropData_P2O5rec(A2809Crop2, crYear, yieldGoalforPlantReq2, subsoilGroupP, recInterpP2);

                    recK2Nutrient = Data.getCropData_K2Orec(A2809Crop2, crYear, yieldGoal2, subsoilGroup, recInterpK2);
                }

            }
            else
            {
                recN2Crop = 0.0;
                credLeg = 0.0;
                recP2Nutrient = 0.0;
                recK2Nutrient = 0.0;
            }

            // Totals across both crops. For example, recN 150, recN2Crop 40 and credLeg 20 give
            // RecN 170.
            Result.Params.RecN = recN + recN2Crop - credLeg;
            Result.Params.RecP2O5 = recP1Nutrient + recP2Nutrient;
            Result.Params.RecK2O = recK1Nutrient + recK2Nutrient;
            Result.Params.RecCrop2N = recN2Crop;
            Result.Params.RecCrop2P2O5 = recP2Nutrient;
            Result.Params.RecCrop2K2O = recK2Nutrient;

            // The larger of the two crops' P/K demand values is reported.
            Result.Params.CropDemandPK = Math.Max(pkDemand1, pkDemand2);

            // Each interpretation string goes through lookupSoilTestInterp and is cast to int, and
            // the larger value is kept. The crop-2 strings are looked up even when there is no
            // second crop.
            Result.Params.SoilInterpK = Math.Max((int)base.lookupSoilTestInterp(recInterpK1), (int)base.lookupSoilTestInterp(recInterpK2));
            Result.Params.SoilInterpP = Math.Max((int)base.lookupSoilTestInterp(recInterpP1), (int)base.lookupSoilTestInterp(recInterpP2));

            // Crop-1 removal uses the full crop name. Crop-2 removal, added below, passes an empty
            // crop name.
            Result.Params.CropRemovalN = Data.getCropData_NRemoval(A2809Crop1, crYear, yieldGoal1);
            Result.Params.CropRemovalP2O5 = Data.getCropData_P2O5Removal(strCropName, A2809Crop1, crYear, yieldGoal1, subsoilGroupP);
            Result.Params.CropRemovalK2O = Data.getCropData_K2ORemoval(strCropName, A2809Crop1, crYear, yieldGoal1, subsoilGroup);

            if (hasCrop2)
            {
                Result.Params.CropRemovalN += Data.getCropData_NRemoval(A2809Crop2, crYear, yieldGoal2);
                Result.Params.CropRemovalP2O5 += Data.getCropData_P2O5Removal("", A2809Crop2, crYear, yieldGoal2, subsoilGroupP);
                Result.Params.CropRemovalK2O += Data.getCropData_K2ORemoval("", A2809Crop2, crYear, yieldGoal2, subsoilGroup);
            }
            // Credits are rounded to whole units with midpoints away from zero, so 12.5 becomes 13
            // and -12.5 becomes -13. The second-prior-year manure credits are only copied into the
            // result and are not added here.
            Result.Params.TotalCreditsN = Math.Round(pr1legrecN + plmanrecN + pr1manrecN + plfertrecN, 0, MidpointRounding.AwayFromZero);
            Result.Params.TotalCreditsP2O5 = Math.Round(plmanrecP + pr1manrecP + plfertrecP, 0, MidpointRounding.AwayFromZero);
            Result.Params.TotalCreditsK2O = Math.Round(plmanrecK + pr1manrecK + plfertrecK, 0, MidpointRounding.AwayFromZero);


            // Balance is rounded credits minus crop removal. For example, credits 60 and removal
            // 45 give a balance of 15.
            Result.Params.BalP2O5 = Result.Params.TotalCreditsP2O5 - Result.Params.CropRemovalP2O5;
            Result.Params.BalK2O = Result.Params.TotalCreditsK2O - Result.Params.CropRemovalK2O;

            // Both bounds are exclusive, so a P test of exactly 100 or 200 does not count.
            bool range = (this.Input.Params.soilTestP > 100 && this.Input.Params.soilTestP < 200) ? true : false;
            // For a CAFO with potatoes and P in that range, planned fertilizer P2O5 is taken out
            // of the P balance only. For example, balance 15 and fertilizer 20 give -5, while
            // TotalCreditsP2O5 stays the same.
            if (Input.Params.isCafo && Input.Params.hasPotatoes && range==true)
            {
                Result.Params.BalP2O5 -= plfertrecP;
            }


            Result.Params.PriorCarryoverP2O5 = nutBalInput.Params.CarryoverP2O5;
            Result.Params.PriorCarryoverK2O = nutBalInput.Params.CarryoverK2O;


            // Needs are recommendation plus special needs minus prior carryover, floored at zero.
            // N has no carryover term. For example, RecP2O5 50, special 0 and carryover 70 give
            // -20, which becomes 0.
            Result.Params.TotalNeedsN = Math.Max(Result.Params.RecN + speciaN, 0.0);
            Result.Params.TotalNeedsP2O5 = Math.Max(Result.Params.RecP2O5 + specialP2O5 - Result.Params.PriorCarryoverP2O5, 0.0);
            Result.Params.TotalNeedsK2O = Math.Max(Result.Params.RecK2O + specialK2O - Result.Params.PriorCarryoverK2O, 0.0);

            double totalNeedsN = Math.Max(Result.Params.TotalNeedsN, 0);
            double totalNeedsP = Math.Max(Result.Params.TotalNeedsP2O5, 0);
            double totalNeedsK = Math.Max(Result.Params.TotalNeedsK2O, 0);

            // Net recommendation is credits minus needs. A positive value means credits exceed
            // needs.
            Result.Params.NetRecN = Result.Params.TotalCreditsN - totalNeedsN;
            Result.Params.NetRecP2O5 = Result.Params.TotalCreditsP2O5 - totalNeedsP;
            Result.Params.NetRecK2O = Result.Params.TotalCreditsK2O - totalNeedsK;


            // calcCarryOver reads TotalNeeds, NetRec and Rec from the result, so those must be set
            // first.
            planCarryOver = calcCarryOver( nutBalInput.Params, Result.Params);

            Result.Params.CarryoverK2O = planCarryOver.K2O;
            Result.Params.CarryoverP2O5 = planCarryOver.P2O5;


            // Validation failures never reach this line, so Failure here only comes from the P2O5
            // lookup sentinel or the base Update result.
            Result.RunStatus = rslt ? RunStatusType.Success : RunStatusType.Failure;


            return rslt;
        }



        /// <summary>
        /// Gives the base class a new input parameter object with default values.
        /// </summary>
        public override NutBalInputParams getInputParams()
        {
            return new NutBalInputParams();
        }



        /// <summary>
        /// Runs every input check and, for each failure, marks RunStatus as InputFailure,
        /// overwrites Result.LogEntry (the last failure wins) and appends to Result.RunLog. Some
        /// checks log only for rotation inputs, and some are relaxed when SoilErosionOnly is set. A
        /// missing field returns at once. All other checks always run so every problem is reported.
        /// The result is also stored in Field.IsNutBalModelReady.
        /// </summary>
        public bool ValidateInput()
        {
            // -9999 stands in when there is no crop year, which makes the crop-year range check
            // below fail.
            int cropYear = (Input.Params.CropYears == null || Input.Params.CropYears.Count == 0) ? -9999 : Input.Params.CropYears[0].CropYear;
            String logMessage = "";
            // Built while logMessage is still empty, so each failure message is appended after
            // this prefix. For a field named A and year 2020 the prefix is "Field A(2020) ".
            String baseString = "Field " + Field?.Name + "(" + cropYear.ToString() + ") " + logMessage;
            bool rslt = true;

            // Field is dereferenced by every later check, so a null field or an empty ID ends
            // validation here.
            if (Field == null || Field.ID.Equals(Guid.Empty))
            {
                logMessage = "No field";
                String logIt = baseString + logMessage;

                Result.RunStatus = RunStatusType.InputFailure;
                Result.LogEntry = new RunLogEntry(Field?.ID ?? Guid.Empty, Field?.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                Result.RunLog += logIt + "\r\n";


                Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);
                return false;
            }

            // The field stays marked not ready until the final result is stored at the end.
            Field.IsNutBalModelReady = false;


            // Both the input soil symbol and the field's agricultural soil symbol must be present.
            if ((String.IsNullOrWhiteSpace(Input.Params.SoilSymbol) || String.IsNullOrWhiteSpace(Field.SoilSymbolAg)))
            {
                Result.RunStatus = RunStatusType.InputFailure;
                logMessage = "No predominant soil map unit defined";
                String logIt = baseString + logMessage;
                Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                Result.RunLog += logIt + "\r\n";

                Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);
                rslt = false;
            }

            if ((String.IsNullOrWhiteSpace(Input.Params.SoilSeries) || String.IsNullOrWhiteSpace(Field.SoilSeriesAg)))
            {
                Result.RunStatus = RunStatusType.InputFailure;
                logMessage = "No predominant soil series name defined";
                String logIt = baseString + logMessage;
                Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                // RunStatus and LogEntry are always set. Only the run log and system log depend on
                // InRotation.
                if (Input.InRotation)   //this prevents multiple log entries cluttering the report in farm status.
                {
                    Result.RunLog += logIt + "\r\n";
                    Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);
                }
                rslt = false;
            }

            if (Field.Slope < 0)
            {
                Result.RunStatus = RunStatusType.InputFailure;
                logMessage = "Invalid slope (-1)";
                String logIt = baseString + logMessage;
                Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                Result.RunLog += logIt + "\r\n";

                Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);
                rslt = false;
            }

            if (Field.SlopeLength < 0)
            {
                Result.RunStatus = RunStatusType.InputFailure;
                logMessage = "Invalid slope length (-1)";
                String logIt = baseString + logMessage;
                Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                Result.RunLog += logIt + "\r\n";

                Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);
                rslt = false;
            }

            if (String.IsNullOrWhiteSpace(Field.SlopeToWater) || Field.SlopeToWater.Equals("Missing", StringComparison.OrdinalIgnoreCase))
            {
                Result.RunStatus = RunStatusType.InputFailure;
                logMessage = "No slope to water defined";
                String logIt = baseString + logMessage;
                Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                Result.RunLog += logIt + "\r\n";

                Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);

                rslt = false;
            }

            if (String.IsNullOrWhiteSpace(Field.SlopeLengthToWater) || Field.SlopeLengthToWater.Equals("Missing", StringComparison.OrdinalIgnoreCase))
            {
                Result.RunStatus = RunStatusType.InputFailure;
                logMessage = "No slope length to water defined";
                String logIt = baseString + logMessage;
                Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                Result.RunLog += logIt + "\r\n";

                Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);

                rslt = false;
            }

            // The system log entry is always written. When SoilErosionOnly is set, no log entry is
            // made and rslt stays unchanged, although RunStatus was already set to InputFailure.
            if (String.IsNullOrWhiteSpace(Input.Params.SubsoilGroupP))
            {
                Result.RunStatus = RunStatusType.InputFailure;
                logMessage = "No subsoil group in soil " + Input.Params.SoilSeries + "/" + Input.Params.SoilSymbol;
                string logItNoLog = baseString + logMessage;
                Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logItNoLog, Syslog.Log.Warning);


                if (!SoilErosionOnly)   //skip log entry
                {
                    Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                    Result.RunLog += logItNoLog + "\r\n";

                    rslt = false;
                }
            }
            

            // A null soil test or one with an empty ID counts as missing. With SoilErosionOnly it
            // is only written to the system log and does not fail validation.
            if ((Input.Params.SoilTest == null || Input.Params.SoilTest.ID.Equals(Guid.Empty)))
            {
                logMessage = "NM - No soil test";
                String logItNoLog = baseString + logMessage;
                Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logItNoLog, Syslog.Log.Warning);

                if (!SoilErosionOnly)
                {
                    if (Input.InRotation)   //do not log entry for non crop scenarios, Farm status does not expect it
                    {
                        Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                        Result.RunLog += logItNoLog + "\r\n";
                        Result.RunStatus = RunStatusType.InputFailure;
                    }
                    rslt = false;
                }
            }
            else
            {
                logMessage = "";

                DateTime soilTestDate = Convert.ToDateTime(Input.Params.SoilTest.TestDate);
                // Test dates up to one year after the current time are accepted without a warning.
                DateTime inOneYear = DateTime.Now.AddYears(1);

                // A date in 1980 or earlier is rejected. The value checks below run only when the
                // date passes.
                if (soilTestDate.Year <= 1980)
                {
                    logMessage = "Invalid soil test date: " + Input.Params.SoilTest.TestDate;
                    String logIt = baseString + logMessage;

                    Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);

                    if (!SoilErosionOnly)
                    {
                        if (Input.InRotation)
                        {
                            Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                            Result.RunLog += logIt + "\r\n";
                            Result.RunStatus = RunStatusType.InputFailure;
                        }

                        rslt = false;
                    }
                }
                else if (Input.Params.SoilTest.AvgpH <= 3 || Input.Params.soilTestOM <= 0 || Input.Params.soilTestP <= 0 || Input.Params.soilTestK <= 0)
                {
                    // The message lists every failing value. For example, OM 0 and K -1 give
                    // "Invalid soil test values: OM <= 0, K <= 0 ".
                    logMessage = "Invalid soil test values: ";
                    logMessage += (Input.Params.SoilTest.AvgpH <= 3) ? "pH <= 3, " : "";
                    logMessage += (Input.Params.soilTestOM <= 0) ? "OM <= 0, " : "";
                    logMessage += (Input.Params.soilTestP <= 0) ? "P <= 0, " : "";
                    logMessage += (Input.Params.soilTestK <= 0) ? "K <= 0 " : "";

                    String logIt = baseString + logMessage;


                    Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);

                    if (!SoilErosionOnly)
                    {
                        if (Input.InRotation)
                        {
                            Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                            Result.RunLog += logIt + "\r\n";
                            Result.RunStatus = RunStatusType.InputFailure;

                        }

                        rslt = false;
                    }
                }
   
     
                try
                {
                    // A future date is recorded only for rotation inputs and does not change rslt,
                    // so validation can still pass.
                    if (soilTestDate > inOneYear)
                    {
                        logMessage = "Soil test date " + Input.Params.SoilTest.TestDate + " is in the future";
                        String logIt = baseString + logMessage;

                        if (Input.InRotation)
                        {
                            Result.RunStatus = RunStatusType.InputFailure;
                            Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                            Result.RunLog += logIt + "\r\n";
                        }
                    }
                }
                catch
                {
                }
            }

            // The crop year must lie between 1981 and 2099 and have a record with a non-empty ID.
            // When there are no crop years, -9999 fails the first test, so the list is never
            // indexed through this condition.
            if (cropYear < 1981 || cropYear > 2099 || Input.Params.CropYears.Count.Equals(0) || Input.Params.CropYears[0].ID.Equals(Guid.Empty))
            {
                logMessage = "No cropping data";
                String logIt = baseString + logMessage;

                Result.RunStatus = RunStatusType.InputFailure;
                Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                Result.RunLog += logIt + "\r\n";

                Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);
                rslt = false;
            }

            // Both the display crop name and the first crop code must be set.
            if (Parsers.Data.isEmptyOrNone(Input.Params.CropName) || Parsers.Data.isEmptyOrNone(Input.Params.a2809Crop1))
            {
                Result.RunStatus = RunStatusType.InputFailure;
                logMessage = "No crop found";
                String logIt = baseString + logMessage;
                Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                if (Input.InRotation)
                {
                    Result.RunLog += logIt + "\r\n";

                    Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);
                }
                rslt = false;

            }

            //Check if yield goal and tillage is known
            //these values would normally have been set in a previous soil model run

            if (Parsers.Data.isEmptyOrNone(Input.Params.CropYears[0].YieldGoal) ||
                string.IsNullOrWhiteSpace(Input.Params.CropYears[0].Tillage))
            {
                Result.RunStatus = RunStatusType.InputFailure;
                logMessage = "No yield goal or tillage found";
                String logIt = baseString + logMessage;


                Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);

                if (Input.InRotation)
                {
                    Result.RunLog += logIt + "\r\n";

                    Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);
                }

                rslt = false;

            
            }
         
            // Checks the plain yield goal used for P2O5, not the low goal used for N and K2O.
            if (Parsers.Data.isEmptyOrNone(Input.Params.yieldGoal1))
            {
                Result.RunStatus = RunStatusType.InputFailure;
                logMessage = "No yield goal for crop " + Input.Params.a2809Crop1;
                String logIt = baseString + logMessage;

                Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);

                if (Input.InRotation)
                {
                    Result.RunLog += logIt + "\r\n";

                    Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);

                }
                rslt = false;
            }



            // Yield potential is required only when isA2809_2013 is true for the input year. It is
            // logged whatever the value of InRotation.
            if (base.isA2809_2013(Input.Year) && Parsers.Data.isEmptyOrNone(Input.Params.yieldPotential1))
            {
                Result.RunStatus = RunStatusType.InputFailure;
                logMessage = " No yield potential for crop " + Input.Params.a2809Crop1 +
                    " in soil " + Input.Params.SoilSeries + "/" + Input.Params.SoilSymbol;

                String logIt = baseString + logMessage;

                Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                Result.RunLog += logIt + "\r\n";

                Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);
                rslt = false;
            }

            //Optional check
            if (!Parsers.Data.isEmptyOrNone(Input.Params.a2809Crop2))
            {
                // For the second crop the low yield goal is checked, because that is the one its N
                // and K2O lookups use.
                if (Parsers.Data.isEmptyOrNone(Input.Params.yieldGoalLow2))
                {
                    Result.RunStatus = RunStatusType.InputFailure;
                    logMessage = " No yield goal for crop " + Input.Params.a2809Crop2;
                    String logIt = baseString + logMessage;

                    Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);

                    if (Input.InRotation)
                    {
                        Result.RunLog += logIt + "\r\n";

                        Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);

                    }

                    rslt = false;
                }


                if (base.isA2809_2013(Input.Year) && Parsers.Data.isEmptyOrNone(Input.Params.yieldPotential2))
                {
                    Result.RunStatus = RunStatusType.InputFailure;
                    logMessage = "No yield potential for crop 2 " + Input.Params.a2809Crop2 +
                         " in soil " + Input.Params.SoilSeries + "/" + Input.Params.SoilSymbol;

                    String logIt = baseString + logMessage;

                    Result.LogEntry = new RunLogEntry(Field.ID, Field.Name, cropYear, -2, SnapPlusModelType.NutBal, logMessage);
                    Result.RunLog += logIt + "\r\n";

                    Syslog.Log.WriteEntry("Problem NutBal cannot run: " + logIt, Syslog.Log.Warning);
                    rslt = false;
                }



            }


       
            // The ready flag mirrors the overall validation result.
            Field.IsNutBalModelReady = rslt;


            return rslt;
        }



        /// <summary>
        /// When needs are positive, carryover is the net recommendation: credits 80 and needs 30
        /// give 50. When needs are zero, it is prior carryover minus the recommendation plus the
        /// net recommendation: carryover 70, RecP2O5 50 and net 10 give 30. Negative results are
        /// floored at 0. N carryover is always 0.
        /// </summary>
        private AbstractSnapPlus.NPKValues calcCarryOver(NutBalInputParams input, NutBalResultParams result)
        {
            AbstractSnapPlus.NPKValues val = new AbstractSnapPlus.NPKValues();


            //N doesn't carry over because Net N is positive in carryover years
            val.N = 0.0;

            
            if (result.TotalNeedsP2O5 > 0.0)
            {
                val.P2O5 = result.NetRecP2O5;
            }
            else
            {
                val.P2O5 = input.CarryoverP2O5 - result.RecP2O5 + result.NetRecP2O5;
            }


            if (result.TotalNeedsK2O > 0.0)
            {
                val.K2O = result.NetRecK2O;
            }
            else
            {
                val.K2O = input.CarryoverK2O - result.RecK2O + result.NetRecK2O;
            }

            val.P2O5 = Math.Max(val.P2O5, 0.0);
            val.K2O = Math.Max(val.K2O, 0.0);

            // The test is case-sensitive and halves K2O carryover, so 30 becomes 15. It runs after
            // the zero floor.
            if (input.SubsoilGroup.Contains("E") || input.SubsoilGroup.Contains("S"))
            {
                val.K2O /= 2.0;
            }

            return val;
        }

    }



    /// <summary>
    /// Serializable application exception with the usual message, inner-exception and serialization
    /// constructors.
    /// </summary>
    [Serializable]
    public class NutBalModelInputException : ApplicationException
    {
        public NutBalModelInputException() { }
        public NutBalModelInputException(string message) : base(message) { }
        public NutBalModelInputException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Constructor used when an instance is rebuilt from serialized data.
        /// </summary>
        protected NutBalModelInputException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

    }

}
