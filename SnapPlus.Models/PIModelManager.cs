/*
 * Runs the PI model for a farm's fields one plan year at a time. Each year's input is built from
 * stored field, field-plan, soil-test, manure, fertilizer, nutrient-management and erosion-model
 * rows, and the manager writes or invalidates the stored PI result rows and field-plan
 * scoreboards. UpdateAll loops over fields: ModelInit binds the farm and field and loads crop
 * years, then Update runs, then values outside the rotation are cleared. For a given year,
 * Update(int) either reports an unsupported crop, shows stored values after failed validation,
 * reuses a still-valid stored row, marks the year out of rotation, or runs the model. Plow-layer
 * Bray P and soluble carryovers left in this manager's public fields by one year feed the next
 * year's input, so a field's years have to be processed in ascending order after ModelInit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;
using static SnapPlus.Logging.Syslog;
using SnapPlus.DejaDAL;

namespace SnapPlus.Models
{
    using Syslog = SnapPlus.Logging.Syslog;

    /// <summary>
    /// PI-specific model manager. It adds carryover state between years, a RunType switch that
    /// changes rotation bounds and data sources, and the Bray P1 input assembly.
    /// </summary>
    public class PIModelManager : SnapPlusModelManager<PIModel, PIInputParams, PIResultParams>
    {
        #region constructor

        private const string className = "PIModelManager ";

        /// <summary>
        /// Chooses the variant. RotationModel and Trade widen the rotation window, read slope and
        /// erosion results from other tables, and bound soil-test error reporting by the farm's
        /// crop-year span. It keeps the enum's default value when either of the other constructors
        /// is used.
        /// </summary>
        private ErosionModelRunType RunType;

        public PIModelManager()
            : base()
        {
        }

        /// <summary>
        /// Does not call Model.Init, so with this constructor the lookup database is only set up
        /// through a later Init call.
        /// </summary>
        public PIModelManager(ErosionModelRunType runType)
        {
            RunType = runType;
        }

        public PIModelManager(string lookupDBPath)
            : base(lookupDBPath)
        {
            // Initializes the model with the lookup path after the base constructor has also
            // received it.
            Model.Init(lookupDBPath);
        }

        /// <summary>
        /// Delegates to the model; the return value is whatever Model.Init reports.
        /// </summary>
        public override bool Init(string lookupDBPath)
        {
            return Model.Init(lookupDBPath);
        }

        #endregion constructor

        #region update all fields

        /// <summary>
        /// Adjusted plow-layer Bray P1 from the last year updated, copied into the next year's
        /// input. Negative infinity means there is none, and getPIBrayInput then falls back to the
        /// sampled P.
        /// </summary>
        public double PrevInitialBrayP;
        /// <summary>
        /// Fall soluble P carryover from the last updated year's result, fed into the next year's
        /// input by getInputParams.
        /// </summary>
        public double FallSolubleCarryoverP;
        /// <summary>
        /// Winter soluble P carryover from the last updated year's result, fed into the next year's
        /// input the same way as the fall value.
        /// </summary>
        public double WinterSolubleCarryoverP;

        /// <summary>
        /// Binds farm, field and plan year to the model and loads the field's crop years into the
        /// base CropYears list, which inRotation reads. Any exception, including the ones raised
        /// here, comes out as PIModelInputException, so callers only need to catch that type.
        /// </summary>
        public override bool ModelInit(Farms farm, Fields field)
        {
            bool result = false;
            try
            {
                Model.Farm = farm;
                Model.Field = field;
                Model.PlanYear = PlanYear;
                // Resets the Bray P carryover so a new field never starts from the previous
                // field's plow-layer value.
                PrevInitialBrayP = double.NegativeInfinity;

                if (farm == null)
                {
                    throw new PIModelInputException("No farm");
                }

                if (field == null)
                {
                    throw new PIModelInputException("No field");
                }

                // The field plan is only used to build the error text below. An empty ID gets a
                // new in-memory plan so the text can still be formed.
                FieldPlans fieldPlan = GetData.Data.getFieldPlans(farm.ID, field.ID);
                if (fieldPlan.ID == System.Guid.Empty)
                {
                    fieldPlan = new FieldPlans();
                    fieldPlan.ID = System.Guid.NewGuid();
                }

                CropYears = GetData.Data.getCropYears(farm.ID, field.ID);
                if (CropYears.Count < 0) //allow years with no crops, but still in a rotation
                {
                    throw new PIModelInputException("No cropYears in farm: " + farm.Name + " field: " + field.Name
                        + " for years " + fieldPlan.StartYear.ToString() + " - " + (fieldPlan.StartYear - 1 + fieldPlan.RotationLength).ToString());
                }

                result = true;
            }
            catch (Exception e)
            {
                // Wraps every failure with its message and stack trace. UpdateAll relies on this
                // single exception type to log and continue with the next field.
                throw new PIModelInputException("Error in ModelInit: " + e.Message + e.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Reruns every field returned by getFields for the farm. The return is true only if each
        /// field's Update succeeded and no ModelInit threw; a failing field does not stop the loop.
        /// </summary>
        public override bool UpdateAll(Farms farm)
        {
            //Conservation planning and nutrient management
            bool result = true;

            Model.Farm = farm;
            // Clears results from any earlier run, so invalidateResultsOutOfRotation only touches
            // entries produced in this pass.
            Results.Clear();

            List<Fields> fields = GetData.Data.getFields(Model.Farm.ID, true).ToList();

            foreach (var field in fields)
            {
                try
                {
                    ModelInit(Model.Farm, field);
                    // The &= makes one failed field turn the whole run false while later fields
                    // still update.
                    result &= Update();
                    // Runs after Update so that the values for years outside the rotation, just
                    // produced, are overwritten with -9999 both in the stored rows and in Results.
                    invalidateResultsOutOfRotation(field);
                }
                catch (PIModelInputException e)
                {
                    Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>> results = new Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>();
                    results[0] = new SnapPlusModelResult<PIInputParams, PIResultParams>();
                    results[0].RunStatus = RunStatusType.ValidModel;
                    results[0].RunLog = e.Message;
                    results[0].Input = Model.Input;
                    // The init problem is logged as an error and the overall result becomes false;
                    // processing moves on to the next field.
                    Syslog.Log.WriteEntry("Problem in PI Model Init: " + e.Message, Log.Error);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Same loop as the other overload, but over a caller-supplied field list instead of all
        /// farm fields.
        /// </summary>
        public override bool UpdateAll(Farms farm, List<Fields> fields)
        {
            //Nutrient management only
            bool result = true;

            Model.Farm = farm;
            Results.Clear();

            foreach (var field in fields)
            {
                try
                {
                    ModelInit(Model.Farm, field);
                    result &= Update();
                    // Model.Field was just set to this field by ModelInit, so this is the same
                    // field as the loop variable.
                    invalidateResultsOutOfRotation(Model.Field);
                }
                catch (PIModelInputException e)
                {
                    Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>> results = new Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>();
                    results[0] = new SnapPlusModelResult<PIInputParams, PIResultParams>();
                    results[0].RunStatus = RunStatusType.Failure;
                    results[0].RunLog = e.Message;
                    results[0].Input = Model.Input;
                    // The init problem is logged and the run is marked failed, as in the other
                    // overload; the remaining fields still run.
                    Syslog.Log.WriteEntry("Problem in PI Model Init: " + e.Message, Log.Error);
                    result = false;
                }
            }

            return result;
        }

        #region save results

        /// <summary>
        /// save a list of model results to the data timetable
        /// </summary>
        /// <param name="snapPlusResultsList"></param>
        /// <returns></returns>
        public bool SaveModelResults(List<List<SnapPlusModelResult<PIInputParams, PIResultParams>>> snapPlusResultsList)
        {
            bool result = true;

            // An empty outer list returns true without touching the database.
            if (snapPlusResultsList.Count == 0) { return result; }

            List<ModelResultsPI> modelResultsList = new List<ModelResultsPI>();

            foreach (var snapPlusResults in snapPlusResultsList)
            {
                if (snapPlusResults == null)
                {
                    // A null entry is skipped with a log entry at level 3; the other fields'
                    // results still save.
                    Syslog.Log.WriteEntry("Save missing PI result for a field", 3);
                    continue;
                }

                foreach (var result1 in snapPlusResults)
                {
                    if (result1 == null)
                    {
                        Syslog.Log.WriteEntry("Problem with PI result", Log.Error);
                        continue;
                    }

                    // Only Warning and Success results are written back. Stored, InputFailure and
                    // OutOfRotation results leave the stored row unchanged.
                    if (result1.RunStatus == RunStatusType.Warning || result1.RunStatus == RunStatusType.Success)
                    {
                        // Fetches the stored row for the result's farm, field and year, or creates
                        // and registers one if none exists.
                        ModelResultsPI modelResultsPI = getModelResultsPI(result1);

                        // convertToModelResultsPI fills the fetched or newly added row in place
                        // and returns the same object.
                        modelResultsList.Add(convertToModelResultsPI(result1.Params, modelResultsPI));
                    }
                }
            }

            // Saves all ModelResultsPI rows through the data layer. Success is any non-negative
            // return from SaveToDatabase.
            result = UpdateData.Data.SaveToDatabase(typeof(ModelResultsPI)) >= 0;
            return result;
        }

        /// <summary>
        /// get SnapPlus model results
        /// </summary>
        /// <param name="modelResultPI"></param>
        /// <returns></returns>
        private SnapPlusModelResult<PIInputParams, PIResultParams> getSnapPlusModelResultPI(ModelResultsPI modelResultPI)
        {
            SnapPlusModelResult<PIInputParams, PIResultParams> snapPlusModelResult = new SnapPlusModelResult<PIInputParams, PIResultParams>();

            PIResultParams snapPlusModelInput = new PIResultParams();

            snapPlusModelInput.PIAcuteFrozen = modelResultPI.ManureFrozen;
            snapPlusModelInput.PIAcuteNonFrozen = modelResultPI.ManureNonFrozen;
            snapPlusModelInput.PIRunoffSummer = modelResultPI.RunoffSummer;
            snapPlusModelInput.PIRunoffWinter = modelResultPI.RunoffWinter;
            snapPlusModelInput.ParticulatePI = modelResultPI.SoilParticulate;
            snapPlusModelInput.PISoilSoluable = modelResultPI.SoilSoluble;
            snapPlusModelInput.SolublePI = modelResultPI.Soluble;
            snapPlusModelInput.PIAnnualSoluble = modelResultPI.SolubleAnnual;
            snapPlusModelInput.PIFallSolubleCarryoverP = modelResultPI.SolublePCarryoverFall;
            snapPlusModelInput.PIWinterSolubleCarryoverP = modelResultPI.SolublePCarryoverWinter;
            snapPlusModelInput.PISummerSoluble = modelResultPI.SolubleSummer;
            snapPlusModelInput.PIWinterSoluble = modelResultPI.SolubleWinter;
            snapPlusModelInput.TotalPI = modelResultPI.Total;

            snapPlusModelResult.Params = snapPlusModelInput;


            return snapPlusModelResult;
        }


        /// <summary>
        /// get SnapPlus model results
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private ModelResultsPI getModelResultsPI(SnapPlusModelResult<PIInputParams, PIResultParams> result)
        {
            ModelResultsPI modelResult = GetData.Data.getModelResultsPI(result.Input.FarmID, result.Input.FieldID, result.Input.Year);

            //create if it doesnt exist
            if (modelResult == null || modelResult.ID.Equals(System.Guid.Empty))
            {
                // A returned row with an empty ID is reused rather than replaced; only a null
                // lookup allocates a new object.
                if (modelResult == null)
                {
                    modelResult = new ModelResultsPI();
                }
                modelResult.ID = System.Guid.NewGuid();
                modelResult.farmID = result.Input.FarmID;
                modelResult.fieldID = result.Input.FieldID;
                modelResult.cropYear = result.Input.Year;
                modelResult.cropYearID = GetData.Data.getCropYear(modelResult.farmID, modelResult.fieldID, modelResult.cropYear).ID;

                UpdateData.Data.AddToList(modelResult, true);
            }

            return modelResult;
        }



        /// <summary>
        /// Copies model inputs and outputs onto a stored row and returns that same row.
        /// </summary>
        private ModelResultsPI convertToModelResultsPI(PIResultParams result, ModelResultsPI modelResult)
        {
            // Clears the invalid flag, which IsInvalidModel reads. A row written here is therefore
            // reused by Update on the next run unless something invalidates it again.
            modelResult.InvalidModel = false;
            // The timestamp is written as a string in the current culture's default DateTime
            // format.
            modelResult.ModelUpdateDate = DateTime.Now.ToString();
            modelResult.AdjPlowBrayP1 = result.Input.AdjPlowBrayP1;
            modelResult.AdjSurfaceBrayP1 = result.Input.AdjSurfaceBrayP1;
            modelResult.BulkSoilTotalP = result.Input.BulkSoilTotalP;
            // The crop year comes from the input's PlanYear, so it overwrites the key
            // getModelResultsPI set from Input.Year.
            modelResult.cropYear = result.Input.PlanYear;
            modelResult.cropYearID = result.Input.CropYearID;
            modelResult.FallAdjSurfaceBrayP1 = result.Input.AdjFallSurfaceBrayP1;
            modelResult.farmID = result.Input.FarmID;
            modelResult.fieldID = result.Input.FieldID;
            modelResult.ManureFrozen = result.PIAcuteFrozen;
            modelResult.ManureNonFrozen = result.PIAcuteNonFrozen;
            modelResult.RunoffSummer = result.PIRunoffSummer;
            modelResult.RunoffWinter = result.PIRunoffWinter;
            modelResult.SoilParticulate = result.ParticulatePI;
            modelResult.SoilSoluble = result.PISoilSoluable;
            modelResult.Soluble = result.SolublePI;
            modelResult.SolubleAnnual = result.PIAnnualSoluble;
            modelResult.SolublePCarryoverFall = result.PIFallSolubleCarryoverP;
            modelResult.SolublePCarryoverWinter = result.PIWinterSolubleCarryoverP;
            modelResult.SolubleSummer = result.PISummerSoluble;
            modelResult.SolubleWinter = result.PIWinterSoluble;
            modelResult.Total = result.TotalPI;

            return modelResult;
        }


        #endregion save results

        #endregion update all fields

        public override bool Update()
        {
            return base.Update();
        }

        /// <summary>
        /// method to update and retrieve model results for a particular field
        /// checks for null or bad input
        /// </summary>
        /// <param name="farm"></param>
        /// <param name="field"></param>
        /// <param name="planYear"></param>
        /// <returns></returns>
        public override bool Update(Farms farm, Fields field, int planYear)
        {
            return base.Update(farm, field, planYear);
        }

        /// <summary>
        /// update for a particular year
        /// have to set Model.Farm
        /// </summary>
        /// <param name="planYear"></param>
        /// <returns></returns>
        public override bool Update(int planYear)
        {
            bool update = false;
            if (Model.Farm == null || Model.Field == null)
            {
                return false;
            }
            if (Model.Farm.ID == Guid.Empty || Model.Field.ID == Guid.Empty)
            {
                return false;
            }
            // Set before getModelInput, which builds its input from Model.CropYear.
            Model.CropYear = planYear;
            Model.Input = getModelInput();
            Model.Result = new SnapPlusModelResult<PIInputParams, PIResultParams>();

            //check for valid crop name
            CropYears planCropYear = GetData.Data.getCropYear(Model.Farm.ID, Model.Field.ID, planYear);
            // A crop the R2 check rejects invalidates this and later years, then reports Success
            // with an empty result. Because this returns early, the carryover fields keep the
            // values of the year before.
            if (!isR2CropYear(planCropYear))
            {
                Model.Result = new SnapPlusModelResult<PIInputParams, PIResultParams>();
                Invalidate(Model.Field, planYear);
                Model.Result.Input = Model.Input;
                Model.Result.Params = new PIResultParams();
                Model.Result.Params.Input = Model.Input.Params;
                Model.Result.RunStatus = RunStatusType.Success;
                Model.Result.RunLog += planCropYear.CropName + " is not supported in Erosion or PI models\r\n";
                return true;
            }

            if (!Model.ValidateInput())
            {
                // Keeps validation's log before Model.Result is replaced by the stored values.
                string lastLog = Model.Result.RunLog;
                // Reads the stored row, invalidates this and later years, then shows that row's
                // values marked as InputFailure instead of running the model.
                ModelResultsPI lastRun = GetData.Data.getModelResultsPI(Model.Farm.ID, Model.Field.ID, planYear);
                Invalidate(Model.Field, planYear);

                // With bad input, the last stored values are shown with InputFailure status instead
                // of a fresh run.
                Model.Result = getSnapPlusModelResultPI(lastRun);
                Model.Result.RunStatus = RunStatusType.InputFailure;
                Model.Result.RunLog = lastLog;
                Model.Result.Input = Model.Input;
                Model.Result.Params.Input = Model.Input.Params;
                Model.Result.Params.FieldAndYear = Model.Input.FieldName + "(" + Model.Input.Year.ToString() + ")";
                update = true;
            }
            else if (!IsInvalidModel(planYear)) 
            {
                ModelResultsPI lastRun = GetData.Data.getModelResultsPI(Model.Farm.ID, Model.Field.ID, planYear);
                Model.Result = getSnapPlusModelResultPI(lastRun);
                Model.Result.Input = Model.Input;
                Model.Result.Params.Input = Model.Input.Params;
                Model.Result.Params.FieldAndYear = Model.Input.FieldName + "(" + Model.Input.Year.ToString() + ")";
                Model.Result.RunStatus = RunStatusType.ValidModel;
                Model.ValidateInput();
                update = true;
            }
            else if (!inRotation(planCropYear))
            {
                Invalidate(Model.Field, planYear);
                ModelResultsPI lastRun = GetData.Data.getModelResultsPI(Model.Farm.ID, Model.Field.ID, planYear);
                Model.Result = getSnapPlusModelResultPI(lastRun);
                Model.Result.Input = Model.Input;
                Model.Result.Params.Input = Model.Input.Params;
                Model.Result.Params.FieldAndYear = Model.Input.FieldName + "(" + Model.Input.Year.ToString() + ")";
                Model.Result.RunStatus = RunStatusType.OutOfRotation;
                Model.Result.RunLog = "";
                Model.ValidateInput();
                update = true;
            }
            else
            {
                // Full model run; its success becomes this method's return.
                update = Model.Update();
                Model.Result.Params.Input = Model.Input.Params;
            }

            //set up carryover for next year
            PrevInitialBrayP = Model.Input.Params.AdjPlowBrayP1;
            FallSolubleCarryoverP = Model.Result.Params.PIFallSolubleCarryoverP;
            WinterSolubleCarryoverP = Model.Result.Params.PIWinterSolubleCarryoverP;

            return update;
        }

        //RotationModel and Trade modes
        private bool inRotation(CropYears cropYear)
        {
            bool result = false;
            if (RunType == ErosionModelRunType.RotationModel || RunType == ErosionModelRunType.Trade)
            {
                FieldPlans fplan = GetData.Data.getFieldPlans(cropYear.farmID, cropYear.fieldID);
                result = (fplan.Contour != 2 || cropYear.CropYear < CropYears[0].CropYear + CropYears.Count - 2);
            }
            else
            {
                result = InRotation(cropYear);
            }
            return result;
        }


        #region PIInput

        /// <summary>
        /// model input
        /// </summary>
        /// <returns></returns>
        public override SnapPlusModelInput<PIInputParams> getModelInput()
        {
            // Builds input for the year already stored in Model.CropYear.
            return getModelInput(Model.CropYear);
        }

        private SnapPlusModelInput<PIInputParams> getModelInput(int cropYear)
        {
            // Sets the year first because getInputParams reads Model.CropYear rather than taking a
            // parameter.
            Model.CropYear = cropYear;
            PIInputParams modelParams = getInputParams();
            return Model.getInput(modelParams);
        }


        /// <summary>
        /// get input params
        /// </summary>
        /// <returns></returns>
        public PIInputParams getInputParams()
        {
            PIInputParams modelInput = new PIInputParams();
            Guid farmID = Model.Farm.ID;
            Guid fieldID = Model.Field.ID;

            // Example: start year 2020 with 5 crop years gives an end year of 2020 + 5 − 1 = 2024.
            // RotationModel and Trade modes pass this span to the Bray P lookup.
            int farmStartYear = this.StartYear;
            // Counts every crop year stored for the field, whether or not it is in the rotation.
            int farmCropYears = SnapPlus.GetData.Data.getCropYears(farmID, fieldID).ToList().Count;
            int farmEndYear = farmStartYear + farmCropYears - 1;

            int year = Model.CropYear;

            {
                #region general params

                //general params
                modelInput.FarmID = farmID;
                modelInput.FarmName = Model.Farm.Name;
                modelInput.PlanYear = year;
                // The crop-year ID links the input, and later the saved result row, to this year's
                // crop row.
                modelInput.CropYearID = GetData.Data.getCropYear(farmID, fieldID, year).ID;

                Fields field = Model.Field;
                modelInput.County = field.County;
                modelInput.State = field.StateAbbr;
                
                modelInput.FieldID = fieldID;
                modelInput.FieldName = field.Name;

                //Soil map unit symbol for this field. Used to determine slope and velocity.
                modelInput.SoilSymbol = field.SoilSymbol;
                modelInput.SoilSeries = field.SoilSeries;

                // Trade takes slope and slope length from the R2 soil tables using the ag
                // soil symbol and series. Other modes use the values stored on the field.
                modelInput.Slope = (RunType == ErosionModelRunType.Trade) ? GetLookup.Data.getR2SoilSlope("WI", field.County, field.SoilSymbolAg, field.SoilSeriesAg) : field.Slope;
                modelInput.SlopeLength = (RunType == ErosionModelRunType.Trade) ? GetLookup.Data.getR2SoilSlopeLength("WI", field.County, field.SoilSymbolAg, field.SoilSeriesAg) : field.SlopeLength;

                //TPDF = transport potential downstream factor. This is an NRCS factor. The below-field slope (% rise over run) is followed by the below-field length in feet.
                modelInput.BelowFieldSlope = field.SlopeToWater;
                modelInput.BelowFieldSlopeLength = field.SlopeLengthToWater;
                // The downstream factor is looked up from the below-field slope and length stored
                // on the field.
                modelInput.TPDF = GetLookup.Data.getTpdf(modelInput.BelowFieldSlope, modelInput.BelowFieldSlopeLength);

                //subsoil group is always looked up in the 2009 soils table
                int year2 = GetLookup.Data.A2809_VersionYear;
                GetLookup.Data.A2809_VersionYear = 2009;
                modelInput.SoilFertilityGroup = GetLookup.Data.getSoilsData_SubsoilGroup(field.StateAbbr, field.County, field.SoilSeriesAg, field.SoilSymbolAg, GetLookup.Data.A2809_VersionYear);
                // If the first lookup finds nothing, it retries with " VARIANT" removed from the
                // ag soil series, so "NAME VARIANT" is looked up as "NAME".
                if (string.IsNullOrWhiteSpace(modelInput.SoilFertilityGroup))
                {
                    string soilSeries = field.SoilSeriesAg.Replace(" VARIANT", "");
                    modelInput.SoilFertilityGroup = GetLookup.Data.getSoilsData_SubsoilGroup(field.StateAbbr, field.County, soilSeries, field.SoilSymbolAg, GetLookup.Data.A2809_VersionYear);
                }
                GetLookup.Data.A2809_VersionYear = year2;

                // Same lookup as the fertility group, but against whatever version year was active
                // before.
                modelInput.SoilGroup = GetLookup.Data.getSoilsData_SubsoilGroup(field.StateAbbr, field.County, field.SoilSeriesAg, field.SoilSymbolAg, GetLookup.Data.A2809_VersionYear);

                //Is the field in the specified rotation
                FieldPlans fplan = GetData.Data.getFieldPlans(field.farmID, field.ID);
                // RotationModel and Trade modes count two extra years before StartYear as in rotation. Example: start
                // 2020 with length 4 gives 2018–2023, against 2020–2023 in other modes.
                modelInput.InRotation = ((RunType == ErosionModelRunType.Trade || RunType == ErosionModelRunType.RotationModel) ? 
                        (fplan.StartYear - 2 <= year && (year <= (fplan.StartYear + fplan.RotationLength - 1))) :
                        (fplan.StartYear <= year && year <= (fplan.StartYear + fplan.RotationLength - 1)));

                // Copies the previous year's carryovers left by Update. On a field's first year,
                // PrevInitialBrayP is negative infinity from ModelInit.
                modelInput.PrevInitialBrayP = this.PrevInitialBrayP;
                modelInput.SolubleCarryoverPFall = this.FallSolubleCarryoverP;
                modelInput.SolubleCarryoverPWinter = this.WinterSolubleCarryoverP;

                modelInput.Contour = fplan.Contour;
                modelInput.FilterStrip = fplan.FilterStrip;
                #endregion general params

                #region rotation params
                // Current and previous tillage names go in as stored. The codes for this year and
                // next year are looked up from the tillage names.
                modelInput.CurrentTillage = GetData.Data.getTillage(field.ID, year);
                modelInput.PreviousYearTillage = GetData.Data.getTillage(field.ID, year - 1);
                modelInput.TillageThisYear = GetLookup.Data.getCropData_TillageCode(GetData.Data.getTillage(field.ID, year));
                modelInput.TillageNextYear = GetLookup.Data.getCropData_TillageCode(GetData.Data.getTillage(field.ID, year + 1));

                // The slope list holds a single segment. Its slope is modelInput.Slope, which is
                // the R2 lookup in Trade mode, while its length is always the field's stored slope
                // length.
                modelInput.SlopeList = new List<AbstractSnapPlus.SlopeRec>();
                AbstractSnapPlus.SlopeRec slopes = new AbstractSnapPlus.SlopeRec();

                modelInput.ManureList = new List<AbstractSnapPlusModel.ManureAppParamsRec>();

                modelInput.FertilizerList = new List<AbstractSnapPlus.FertAppParamsRec>();

                slopes.SegmentSlope = modelInput.Slope;
                slopes.SegmentLength = field.SlopeLength;
                slopes.SegmentRoughness = 0;
                slopes.SegmentDepth = 0;

                modelInput.SlopeList.Add(slopes);

                //manure application
                modelInput.ManureList = base.getManures(field.farmID, field.ID, year);

                //fertilizer application
                modelInput.FertilizerList = GetData.Data.getFertilizers(field.farmID, field.ID, year);

                //BrayP

                PIBrayInputParams pins = new PIBrayInputParams();

                // RotationModel and Trade modes bound the soil-test error reporting by the farm's crop-year span. Other
                // modes use the plan's rotation years.
                if (RunType == ErosionModelRunType.RotationModel || RunType == ErosionModelRunType.Trade)
                {
                    // RotationModel and Trade pass the farm's crop-year span as plan bounds; other
                    // modes pass the field plan's rotation years.
                    pins = getPIBrayInput(GetData.Data.getCropYear(field.farmID, field.ID, modelInput.PlanYear), farmStartYear, farmEndYear,
                    modelInput.SoilGroup, modelInput.SoilFertilityGroup, modelInput.ManureList, modelInput.FertilizerList, modelInput.PrevInitialBrayP);
                }
                else
                {
                    pins = getPIBrayInput(GetData.Data.getCropYear(field.farmID, field.ID, modelInput.PlanYear), fplan.StartYear, fplan.StartYear + fplan.RotationLength - 1, modelInput.SoilGroup, modelInput.SoilFertilityGroup,
                        modelInput.ManureList, modelInput.FertilizerList, modelInput.PrevInitialBrayP);
                }
                // When the Bray inputs fail, the input returns with the failed Bray result and a
                // default message if none was logged. The adjusted Bray values, sediment delivery
                // and erosion fields are left unset.
                if (pins.RunStatus == RunStatusType.InputFailure)
                {
                    PIBrayResultParams results = new PIBrayResultParams();
                    results.Inputs = pins;
                    results.RunLog += !string.IsNullOrEmpty(pins.RunLog) ? pins.RunLog : "Missing Bray PI inputs\r\n";
                    results.RunStatus = RunStatusType.InputFailure;
                    modelInput.ResultsBrayP1 = results;
                    return modelInput;
                }

                // Computes the adjusted Bray P1 values from the assembled inputs; the checks below
                // only flag and log, they do not stop the copy.
                PIBrayResultParams bResults = Model.calcAdjBrayP1(pins);

                // Null inputs are replaced with an empty object after flagging failure, so later
                // reads of bResults.Inputs do not hit null.
                if (bResults.Inputs == null)
                {
                    string s = "BrayP1 missing inputs";
                    bResults.RunLog += (s + "\r\n");
                    bResults.RunStatus = RunStatusType.InputFailure;
                    bResults.Inputs = new PIBrayInputParams();
                    Syslog.Log.WriteEntry("Bad BrayP1 results for " + Model.Farm.Name + ":" + Model.Field.Name + " " + Model.CropYear.ToString(), Log.Error);
                }
                else if (bResults.Inputs.RunStatus == RunStatusType.InputFailure)
                { 
                    bResults.RunLog += " BrayP1 bad inputs\r\n";
                    bResults.RunLog += bResults.Inputs.RunLog;
                    bResults.RunStatus = RunStatusType.InputFailure;
                    Syslog.Log.WriteEntry("Bad BrayP1 input for " + Model.Farm.Name + ":" + Model.Field.Name + " " + Model.CropYear.ToString(), Log.Error);
                }
                else
                {
                    // Each lookup value is checked on its own: a negative number or a blank name
                    // marks it missing. Several failures can append to the same log.
                    if (bResults.Inputs.BufferCapacity < 0)
                    {
                        bResults.RunLog += " BrayP1 missing buffer capacity";
                        bResults.RunStatus = RunStatusType.InputFailure;
                    }
                    if (string.IsNullOrWhiteSpace(bResults.Inputs.SoilFertilityGroup))
                    {
                        bResults.RunLog += " BrayP1 missing soil group";
                        bResults.RunStatus = RunStatusType.InputFailure;
                    }
                    if (bResults.Inputs.StratificationFactor < 0)
                    {
                        bResults.RunLog += " BrayP1 missing soil stratification factor in soil " + modelInput.SoilSymbol + "(" + modelInput.SoilFertilityGroup + ") tillage " + modelInput.CurrentTillage;
                        bResults.RunStatus = RunStatusType.InputFailure;
                    }
                    if (bResults.Inputs.SurfaceBufferConsolidationFactor < 0)
                    {
                        bResults.RunLog += " BrayP1 missing surface buffer consolidation factor";
                        bResults.RunStatus = RunStatusType.InputFailure;
                    }
                    if (string.IsNullOrWhiteSpace(bResults.Inputs.TillageName))
                    {
                        bResults.RunLog += " BrayP1 missing field tillage";
                        bResults.RunStatus = RunStatusType.InputFailure;
                    }
                }
                modelInput.ResultsBrayP1 = bResults;
                #endregion rotation params

                #region model results
                // These are copied even when bResults is flagged InputFailure.
                modelInput.BulkSoilTotalP = bResults.BulkSoilTotalP;
                modelInput.AdjSurfaceBrayP1 = bResults.AdjSurfaceBrayP1;
                modelInput.AdjFallSurfaceBrayP1 = bResults.AdjFallSurfaceBrayP1;
                modelInput.AdjPlowBrayP1 = bResults.AdjPlowBrayP1;
                #endregion model results

                #region model-specific params
                //RotationModel & Trade
                //slope and sediment delivery values can be different from NMWI version
                if (RunType == ErosionModelRunType.RotationModel || RunType == ErosionModelRunType.Trade)
                {
                    ModelResultsR2PTrade modelResultR2PTrade = GetData.Data.getModelResultsR2PTrade(field.farmID, field.ID, modelInput.PlanYear);
                    string mu = modelResultR2PTrade.SoilSymbol;
                    if (!string.IsNullOrWhiteSpace(mu))
                    {
                        modelInput.SoilSymbol = mu;
                        // Trade pairs the override symbol with the ag soil series. RotationModel uses
                        // the field's plain series.
                        modelInput.SoilSeries = RunType == ErosionModelRunType.Trade ? field.SoilSeriesAg : field.SoilSeries;
                    }
                    modelInput.SedimentDeliveryClay = modelResultR2PTrade.SedDeliveryClay;
                    modelInput.SedimentDeliverySilt = modelResultR2PTrade.SedDeliverySilt;
                    modelInput.SedimentDeliverySand = modelResultR2PTrade.SedDeliverySand;
                    modelInput.SedimentDeliverySmallAgg = modelResultR2PTrade.SedDeliverySmallAgg;
                    modelInput.SedimentDeliveryLargeAgg = modelResultR2PTrade.SedDeliveryLargeAgg;
                    modelInput.SedimentDeliveryTotal = modelResultR2PTrade.SedDeliveryTotal;
                    modelInput.SoilLoss = modelResultR2PTrade.SoilLoss;

                    modelInput.CN = modelResultR2PTrade.FrostFreeCN;
                    modelInput.CNFall = modelResultR2PTrade.FallCN;
                    modelInput.CNSpring = modelResultR2PTrade.SpringCN;
                    modelInput.CNSummer = modelResultR2PTrade.SummerCN;
                }
                else
                {
                    //R2
                    ModelResultsR2 modelResultR2 = GetData.Data.getModelResultsR2(field.farmID, field.ID, modelInput.PlanYear);
                    string mu = modelResultR2.SoilSymbol;
                    if (!string.IsNullOrWhiteSpace(mu))
                    {
                        modelInput.SoilSymbol = mu;
                        modelInput.SoilSeries = field.SoilSeries;
                    }
                    modelInput.SedimentDeliveryClay = modelResultR2.SedDeliveryClay;
                    modelInput.SedimentDeliverySilt = modelResultR2.SedDeliverySilt;
                    modelInput.SedimentDeliverySand = modelResultR2.SedDeliverySand;
                    modelInput.SedimentDeliverySmallAgg = modelResultR2.SedDeliverySmallAgg;
                    modelInput.SedimentDeliveryLargeAgg = modelResultR2.SedDeliveryLargeAgg;
                    modelInput.SedimentDeliveryTotal = modelResultR2.SedDeliveryTotal;
                    modelInput.SoilLoss = modelResultR2.SoilLoss;

                    modelInput.CN = modelResultR2.FrostFreeCN;
                    modelInput.CNFall = modelResultR2.FallCN;
                    modelInput.CNSpring = modelResultR2.SpringCN;
                    modelInput.CNSummer = modelResultR2.SummerCN;
                }

                #endregion model-specific params
            }

            return modelInput;
        }

        /// <summary>
        /// get all inputs needed for the Bray P1 calculation of the PI model
        /// PI tillage allows for "None Pasture"
        /// </summary>
        /// <param name="theCropYear"></param>
        /// <param name="planStartYear"></param>
        /// <param name="planEndYear"></param>
        /// <param name="soilGroup"></param>
        /// <param name="soilFertilityGroup"></param>
        /// <param name="manureApps"></param>
        /// <param name="fertApps"></param>
        /// <param name="prevInitialPlowLayerBrayP"></param>
        /// <returns></returns>
        public PIBrayInputParams getPIBrayInput(CropYears theCropYear, int planStartYear, int planEndYear,
            string soilGroup, string soilFertilityGroup, List<AbstractSnapPlusModel.ManureAppParamsRec> manureApps, List<AbstractSnapPlus.FertAppParamsRec> fertApps, double prevInitialPlowLayerBrayP)
        {
            PIBrayInputParams inputs = new PIBrayInputParams();
            var field = Model.Field;
            // Only years after the plan end count as out of rotation here; years before the start
            // do not.
            bool isOutOfRotation = theCropYear.CropYear > planEndYear;

            //soil test, allowing for a carryover soil test
            SoilTests testRow = GetData.Data.getSoilTestByDate(theCropYear.farmID, theCropYear.fieldID, theCropYear.soilTestDate);

            //invalid dates are handled as errors
            string s = theCropYear.soilTestDate.Trim();
            // On a failed parse, TryParse sets testDate to DateTime.MinValue, whose year 1 sends
            // the code into the fallback to the test row's date below.
            DateTime testDate = new DateTime(1980, 1, 1);
            bool hasDate = DateTime.TryParse(s, out testDate);

            //error handling with invalid or missing soil tests - only report errors for rotation years
            bool ok = (theCropYear.CropYear >= planStartYear && theCropYear.CropYear <= planEndYear);
            // Outside soil-loss-only mode, a missing test row returns at once with InputFailure;
            // in rotation years the log is set and TestOM and TestP are -9999.
            if (testRow == null || testRow.ID.Equals(System.Guid.Empty))
            {
                //soil loss only mode - ignore bad soil test
                if (!SoilLossOnlyMode)
                {
                    inputs.RunStatus = RunStatusType.InputFailure;
                    if (ok)
                    {
                        string runLog = "PI - No soil test";
                        inputs.RunLog = runLog;
                        inputs.TestOM = -9999;
                        inputs.TestP = -9999;
                    }
                    return inputs;
                }
            }
            else if (testRow.AvgOM <= 0 || testRow.AvgP <= 0)
            {
                //soil loss only mode - ignore bad soil test
                if (!SoilLossOnlyMode)
                {
                    inputs.RunStatus = RunStatusType.InputFailure;
                    if (ok)
                    {
                        string runLog = "Invalid soil test values: ";
                        runLog += testRow.AvgOM <= 0 ? "OM <= 0, " : "";
                        runLog += testRow.AvgP <= 0 ? "P <= 0 " : "";
                        inputs.RunLog = runLog;
                        inputs.TestOM = -9999;
                        inputs.TestP = -9999;
                    }
                    return inputs;
                }
            }

            // When the crop year's date is unusable or at or before 1980, the test row's own date
            // is parsed instead, and DateTime.Parse throws if that text is not a date. A year
            // still at or before 1980 returns; status and log are set only for rotation years.
            if (!hasDate || testDate.Year <= 1980)
            {
                s = testRow.TestDate;
                testDate = DateTime.Parse(s);
                if (!SoilLossOnlyMode && testDate.Year <= 1980)
                {
                    if (ok)
                    {
                        string runLog = "Invalid soil test date: " + testDate.Year.ToString();
                        inputs.RunStatus = RunStatusType.InputFailure;
                        inputs.RunLog = inputs.RunLog + runLog + "\r\n";
                    }
                    return inputs;
                }
            }

            //carryover soil test and PI carryover
            bool carryOverSoilTest = false;
            // The test counts as a carryover when it is dated after the soil-test date of the
            // plan's start year. Example: start-year test 2019-04-01 and this year's test
            // 2021-05-01 gives true. An unparseable start date is logged and treated as
            // 1980-01-01.
            s = GetData.Data.getSoilTestDate(theCropYear.farmID, theCropYear.fieldID, planStartYear);
            DateTime farmSoilTestDate;            
            try
            {
                farmSoilTestDate = DateTime.Parse(s);
            }
            catch
            {
                Syslog.Log.WriteEntry("Problem with field plan start year: " + s, Log.Error);
                farmSoilTestDate = new DateTime(1980, 1, 1);
            }
            if (testDate > farmSoilTestDate)
            {
                carryOverSoilTest = true;
            }

            //carryover PI, use the cropYear preceding the year's for which we have a carryover soil test
            double initialPlowLayerBrayP = double.NegativeInfinity;
            // An unparseable previous-year date is treated as 1980-01-01 without logging.
            s = GetData.Data.getSoilTestDate(theCropYear.farmID, theCropYear.fieldID, theCropYear.CropYear - 1);
            DateTime previousTestDate;
            try
            {
                previousTestDate = DateTime.Parse(s);
            }
            catch
            {
                previousTestDate = new DateTime(1980, 1, 1);
            }
            // Chooses the initial plow-layer P. A test different from last year's uses the sampled
            // P, raw when positive, else the average; so does a shared test with no carryover. A
            // negative carryover fails. Otherwise last year's adjusted value continues. Example:
            // 2021 and 2022 both use a test dated 2020-10-01, so 2022 starts from 2021's
            // AdjPlowBrayP1.
            if (previousTestDate.Year <= 1980 || testDate != previousTestDate)
            {
                // Not a carryover soil test -> use sampled P
                initialPlowLayerBrayP = testRow.AvgP_Raw > 0 ? testRow.AvgP_Raw : testRow.AvgP;
            }
            else if (prevInitialPlowLayerBrayP == double.NegativeInfinity)
            {
                // Previous PI plow layer not persisted -> use sampled P
                initialPlowLayerBrayP = testRow.AvgP_Raw > 0 ? testRow.AvgP_Raw : testRow.AvgP;
            }
            else if (prevInitialPlowLayerBrayP < 0)
            {
                // Previous PI was not in rotation -> cannot evaluate
                inputs.RunStatus = RunStatusType.InputFailure;
                if (!carryOverSoilTest && !isOutOfRotation)
                {
                    inputs.RunLog += "Invalid prior year for PI\r\n";
                }
            }
            else
            {
                initialPlowLayerBrayP = prevInitialPlowLayerBrayP;
            }
            // Accepts 0 to 5000. The failure branch above leaves negative infinity, which also
            // returns here; the log text is only added for values above 5000.
            if (initialPlowLayerBrayP < 0 || initialPlowLayerBrayP > 5000)
            {
                Syslog.Log.WriteEntry("initalPlowLayerBrayP " + initialPlowLayerBrayP.ToString() + " out of acceptable range", Log.Warning);
                inputs.RunStatus = RunStatusType.InputFailure;
                if (initialPlowLayerBrayP > 5000)
                {
                    inputs.RunLog += "Invalid PI initial BrayP plow layer " + initialPlowLayerBrayP.ToString() + "\r\n";
                }
                return inputs;
            }

            string soilFertGroup = (soilFertilityGroup);

            // Crop name and tillage are compared lowercase and trimmed. A pasture crop with
            // tillage "none" becomes "None Pasture"; any other tillage is resolved through the
            // abbreviation lookup.
            string strCropName = theCropYear.CropName.ToLower().Trim();
            string tillAbbr = theCropYear.Tillage.ToLower().Trim();
            string tillName = "";
            if (strCropName.Contains("pasture") && tillAbbr.Equals("none"))
            {
                tillName = "None Pasture";
            }
            else
            {
                tillName = GetLookup.Data.getCropData_TillageAbbr(theCropYear.Tillage);
            }

            // A blank tillage name returns at once; the message is logged only for non-carryover,
            // in-rotation years.
            if (string.IsNullOrWhiteSpace(tillName))
            {
                inputs.RunStatus = RunStatusType.InputFailure;
                if (!carryOverSoilTest && !isOutOfRotation)
                {
                    inputs.RunLog += "Missing PI tillage \r\n";
                }
                return inputs;
            }

            bool NTST5, NTST5_Prev;
            // Only the two five-year flags are kept; the no-till flag for the current year is not
            // used here.
            getNoTillStripTillHistory(theCropYear, out bool isNoTillName, out NTST5, out NTST5_Prev);
            string subSoil = "";
            // Groups A to D map to "A,B,C,D", E stays "E", and any other value, including empty,
            // becomes "O".
            if (soilFertGroup.Equals("A") || soilFertGroup.Equals("B") || soilFertGroup.Equals("C") || soilFertGroup.Equals("D"))
            {
                subSoil = "A,B,C,D"; //only value accepted in lookup
            }
            else if (soilFertGroup.Equals("E"))
            {
                subSoil = "E";
            }
            else
            {
                subSoil = "O";
            }

            // Subsoil E or soil group "S" takes the "E" buffer capacity and consolidation factor;
            // everything else takes "Other".
            if (subSoil.Equals("E") || soilGroup.Equals("S"))
            {
                inputs.BufferCapacity = GetLookup.Data.getNutBal_BufferCapacity("E");
                inputs.SurfaceBufferConsolidationFactor = GetLookup.Data.getNutBal_SurfaceBufferConsolidationFactor("E");
            }
            else
            {
                inputs.BufferCapacity = GetLookup.Data.getNutBal_BufferCapacity("Other");
                inputs.SurfaceBufferConsolidationFactor = GetLookup.Data.getNutBal_SurfaceBufferConsolidationFactor("Other");
            }

            //calculate PI
            double allunincorpP = 0, allincorpP = 0, allinjectedP = 0, allGrazeP = 0, fallUnincorpP = 0, fallIncorpP = 0, fallGrazeP = 0;
            // Manure with zero or negative total P is skipped. Incorp 0 to 3 add to the
            // unincorporated, incorporated, injected and grazing totals. Fall applications also
            // add to fall totals, except injected, which has none. Example: fall unincorporated 30
            // plus spring incorporated 20 gives unincorporated 30, fall unincorporated 30,
            // incorporated 20.
            foreach (var appRew in manureApps)
            {
                double totalP = appRew.TotalP;
                if (totalP <= 0)
                {
                    continue;
                }
                switch (appRew.Incorp)
                {
                    case 0: //unincorporated
                        // Totals above 1000 only log a warning; the value is still added.
                        if (totalP > 1000)
                        {
                            s = "High TotalP for " + appRew.SourceName + ": " + totalP.ToString();
                            Syslog.Log.WriteEntry(s, Log.Warning);
                        }
                        allunincorpP += totalP;
                        if (appRew.Season == "Fall") 
                        {
                            fallUnincorpP += totalP;
                        }
                        break;

                    case 1: //incorporated
                        if (totalP > 1000)
                        {
                            s = "High TotalP for " + appRew.SourceName + ": " + totalP.ToString();
                            Syslog.Log.WriteEntry(s, Log.Warning);
                        }
                        allincorpP += totalP;
                        if (appRew.Season == "Fall") 
                        {
                            fallIncorpP += totalP;
                        }
                        break;

                    case 2: //injected
                        allinjectedP += totalP;
                        break;

                    case 3: //grazing
                        allGrazeP += totalP;
                        if (appRew.Season == "Fall") 
                        {
                            fallGrazeP += totalP;
                        }
                        break;

                    // An unknown spread method flags InputFailure but still lets the loop total the
                    // remaining applications.
                    default:
                        s = "Bad spread method for " + appRew.SourceName + "(" + appRew.Incorp + ") on field " + field.Name + " in " + theCropYear.CropYear;
                        Syslog.Log.WriteEntry(s, Log.Warning);
                        inputs.RunStatus = RunStatusType.InputFailure;
                        // The manure message is added unless the test is a carryover;
                        // out-of-rotation years still log it.
                        if (!carryOverSoilTest)
                        {
                            inputs.RunLog += s + "\r\n";
                        }
                        break;
                }
            }

            // Fertilizer entries are not filtered by sign, so every TotalP is added. A warning
            // with the rate is logged when it exceeds 1000.
            foreach (var appRew in fertApps)
            {
                double totalP = appRew.TotalP;
                if (totalP > 1000)
                {
                    Syslog.Log.WriteEntry("High TotalP for " + appRew.sourceName + ": " + totalP.ToString() + "; rate=" + appRew.Rate.ToString(), Log.Warning);
                }

                switch (appRew.Incorp)
                {
                    case 0: //unincorporated
                        allunincorpP += totalP;
                        if (appRew.Season.Equals("Fall"))
                        {
                            fallUnincorpP += totalP;
                        }
                        break;

                    case 1: //incorporated
                        allincorpP += totalP;
                        if (appRew.Season.Equals("Fall"))
                        {
                            fallIncorpP += totalP;
                        }
                        break;

                    case 2: //injected
                        allinjectedP += totalP;
                        break;

                    case 3: //grazing
                        allGrazeP += totalP;
                        if (appRew.Season.Equals("Fall"))
                        {
                            fallGrazeP += totalP;
                        }
                        break;

                    default:
                        s = "Bad spread method for " + appRew.sourceName + "(" + appRew.Incorp + ") on field " + field.Name  + " in " + theCropYear.CropYear;
                        Syslog.Log.WriteEntry(s, Log.Warning);
                        inputs.RunStatus = RunStatusType.InputFailure;
                        // Fertilizer messages are suppressed both for carryover tests and for
                        // years after the plan end.
                        if (!carryOverSoilTest && !isOutOfRotation)
                        {
                            inputs.RunLog += s + "\r\n";
                        }
                        break;
                }

            }

            inputs.FarmName = Model.Farm.Name;
            inputs.FieldName = Model.Field.Name;
            inputs.CropName = theCropYear.CropName;
            inputs.PlanYear = theCropYear.CropYear.ToString();

            inputs.TillageName = theCropYear.Tillage;

            inputs.TestOM = testRow.AvgOM;
            // Raw P is preferred when positive, matching the sampled-P choice for the initial plow
            // layer.
            inputs.TestP = testRow.AvgP_Raw > 0 ? testRow.AvgP_Raw : testRow.AvgP;
            inputs.SoilFertilityGroup = soilFertGroup;
            // Both group fields receive the fertility group; the soilGroup parameter only affects
            // the buffer-factor choice above.
            inputs.SoilGroup = soilFertGroup;

            {
                // The stratification factor is looked up by subsoil and the resolved tillage name,
                // which may be "None Pasture".
                inputs.StratificationFactor = GetLookup.Data.getNutBal_StratFactor(subSoil, tillName);
                inputs.SubSoil = subSoil;
                inputs.IsNTST5 = NTST5;
                inputs.IsNTST5Prev = NTST5_Prev;
            }
            inputs.InitialPlowLayerBrayP = initialPlowLayerBrayP;

            // A negative crop removal from the nutrient-management result is clamped to 0 and
            // flags the input as failed. Example: -9999 becomes a removal of 0.
            ModelResultsNM mNM = GetData.Data.getModelResultsNM(theCropYear.farmID, theCropYear.fieldID, theCropYear.CropYear);
            double cropRemovals = Math.Max(mNM.CropRemovalP2O5, 0.0);
            if (mNM.CropRemovalP2O5 < 0)
            {
                inputs.RunStatus = RunStatusType.InputFailure;
                if (!carryOverSoilTest && !isOutOfRotation)
                {
                    inputs.RunLog += "CropYear " + theCropYear.CropYear + " is invalid\r\n";
                }
            }

            inputs.FallTotalAddedGrazingP = fallGrazeP;
            inputs.FallTotalAddedIncorpP = fallIncorpP;
            inputs.FallTotalAddedUnincorpP = fallUnincorpP;
            inputs.TotalCropRemovalP = cropRemovals;
            inputs.TotalAddedGrazingP = allGrazeP;
            inputs.TotalAddedIncorpP = allincorpP;
            inputs.TotalAddedInjectedP = allinjectedP;
            inputs.TotalAddedUnincorpP = allunincorpP;

            return inputs;
        }



        /// <summary>
        /// A blank name returns false without a lookup; other names are trimmed and checked against
        /// the tillage table.
        /// </summary>
        public bool isTillage_NoTill(string tillageName)
        {
            bool result = false;
            if(!string.IsNullOrWhiteSpace(tillageName))
            {
                tillageName = tillageName.Trim();
                result = GetLookup.Data.isTillageNoTill(tillageName);
            }
            return result;
        }

        /// <summary>
        /// Determine if the field has no-till or strip-till crops in the last five years
        ///         also determine if field had no-till or strip-till crop in the previous year
        /// </summary>
        /// <param name="cropYear"></param>
        /// <param name="isNoTill"></param>
        /// <param name="isNoTill5"></param>
        /// <param name="isNoTill5Prev"></param>
        /// <returns></returns>
        private bool getNoTillStripTillHistory(CropYears cropYear, out bool isNoTill, out bool isNoTill5, out bool isNoTill5Prev)
        {
            bool result = false;
            isNoTill = false;
            isNoTill5 = false;
            isNoTill5Prev = false;

            bool isPasturePrev = false;
            bool isNoTillCurr = false;
            bool isPastureCurr = false;
            int nt_st_yearCountPrev = 0;
            int nt_st_yearCountCurr = 0;

            int year0 = cropYear.CropYear;
            int year5 = year0 - 4;
            int year1 = year0 - 1;

            try
            {
                // Returns true only when the fetch and loop finish; an exception is swallowed and
                // the flags are still derived in the finally block.
                var cropYears = GetData.Data.getCropYears(cropYear.farmID, cropYear.fieldID, cropYear.CropYear, cropYear.CropYear - 5);
                foreach(var cRow in cropYears)
                {
                    string tillName = cRow.Tillage.ToLower(); 
                    //check this before further checks to prevent fall strip tillage mistakenly marked as no-till or strip till
                    bool diskTill = tillName.Contains("disk"); 
                    bool cropIsStripTill = tillName.Contains("strip till");
                    bool cropIsNT = isTillage_NoTill(cRow.Tillage);
                    bool isPasture = cRow.CropName.ToLower().Contains("pasture");

                    int cropYr = cRow.CropYear;
                    if (cropYr >= year5)
                    {
                        if ((cropIsNT || cropIsStripTill) && (!diskTill))
                        {
                            if (cropYr == year0)
                            {
                                isNoTill = true;
                            }
                            nt_st_yearCountCurr++;
                        }

                        //"None Pasture" takes precedence over "strip till" or "none" for the current year
                        if (cropYr == year0)
                        {
                            isNoTillCurr = cropIsNT;
                            isPastureCurr = isPasture;
                        }
                        else if (cropYr == year1)
                        {
                            isPasturePrev = isPasture;
                        }
                    }
                    //ignore CropYear greater than previous year
                    if (cropYr <= year1 && (cropIsNT || cropIsStripTill) && (!diskTill))
                    {
                        nt_st_yearCountPrev++;
                    }
                }
                result = true;
            }
            catch
            {
            }
            finally
            {
                // The five-year flag needs at least five counted years and no pasture this year.
                // The previous flag also needs this year to be no-till by lookup and last year not
                // pasture.
                isNoTill5 = !isPastureCurr && (nt_st_yearCountCurr >= 5);
                isNoTill5Prev = isNoTillCurr && !isPasturePrev && (nt_st_yearCountPrev >= 5);
            }

            return result;
        }

        #endregion PIInput


        /// <summary>
        /// True when ForceUpdate is anything other than Invalid, when the field plan's InvalidModel
        /// has the bit with value 2 set, or when the stored row is flagged. Update reuses the
        /// stored row only when this returns false.
        /// </summary>
        public bool IsInvalidModel(int year)
        {
            ModelResultsPI lastRun = GetData.Data.getModelResultsPI(Model.Farm.ID, Model.Field.ID, year);
            FieldPlans fp = GetData.Data.getFieldPlans(Model.Farm.ID, Model.Field.ID);
            return (ForceUpdate != ModelUpdateType.Invalid || (fp.InvalidModel & 2) > 0 || lastRun.InvalidModel);
        }

        #region invalidate methods

        /// <summary>
        /// invalidate PI results and fieldPlan results for all fields
        /// </summary>
        public override void Invalidate(Farms farm)
        {
            if (farm == null) { return; }
            var fields = GetData.Data.getFields(farm.ID);
            foreach (var field in fields)
            {
                Invalidate(field);
            }

            //save invalid results, else they don't show up until you click them
            DataAccess.Data.Save(typeof(ModelResultsPI), false);
            DataAccess.Data.Save(typeof(FieldPlans), false);
            Results.Clear();
        }

        /// <summary>
        /// invalidate PI results and fieldPlan result scoreboards for a particulcar field
        /// </summary>
        /// <param name="field"></param>
        public override void Invalidate(Fields field)
        {
            try
            {
                List<ModelResultsPI> fieldResults = GetData.Data.getModelResultsPI(System.Guid.Empty, field.ID);
                foreach (var fr in fieldResults)
                {
                    // Every stored row of the field gets update date 1981-01-01, the invalid flag
                    // and -9999 in each value.
                    fr.ModelUpdateDate = "1981-01-01";
                    fr.InvalidModel = true;
                    fr.AdjPlowBrayP1 = -9999; fr.AdjSurfaceBrayP1 = -9999; fr.BulkSoilTotalP = -9999; fr.FallAdjSurfaceBrayP1 = -9999; fr.ManureFrozen = -9999;
                    fr.ManureNonFrozen = -9999; fr.RunoffSummer = -9999; fr.RunoffWinter = -9999; fr.SoilParticulate = -9999; fr.SoilSoluble = -9999; fr.Soluble = -9999;
                    fr.SolubleAnnual = -9999; fr.SolublePCarryoverFall = -9999; fr.SolublePCarryoverWinter = -9999; fr.SolubleSummer = -9999; fr.SolubleWinter = -9999; fr.Total = -9999;
                }
            }
            catch { }

            //scoreboards
            try
            {
                FieldPlans fp = GetData.Data.getFieldPlans(field.farmID, field.ID);
                // A negative flag is first replaced with 31, then the bit with value 2 is set,
                // which IsInvalidModel checks. The averages are set to -9999.
                if (fp.InvalidModel < 0) { fp.InvalidModel = 31; }
                fp.InvalidModel |= 2;
                fp.ModelUpdateDate = "1981-01-01";
                fp.AvgFrozenSolublePI = -9999; fp.AvgNonFrozenSolublePI = -9999; fp.AvgParticulatePI = -9999; fp.AvgPI = -9999; fp.AvgSoilSolublePI = -9999; fp.AvgSolublePI = -9999;
            }
            catch { }
            // Saves run even when either block above threw, since both catches swallow errors.
            DataAccess.Data.Save(typeof(ModelResultsPI), false); //save changes
            DataAccess.Data.Save(typeof(FieldPlans), false);
        }

        /// <summary>
        /// invalidate PI and fieldplan results for a particulcar field and year
        /// </summary>
        /// <param name="field"></param>
        /// <param name="year"></param>
        public override void Invalidate(Fields field, int year)
        {
            FieldPlans fp = GetData.Data.getFieldPlans(field.farmID, field.ID);
            int StartYear = fp.StartYear;
            int EndYear = fp.StartYear + fp.RotationLength - 1;

            try
            {
                foreach (ModelResultsPI items in GetData.Data.getModelResultsPI(field.farmID, field.ID).FindAll(item => year <= item.cropYear).OrderBy(o => o.cropYear <= year).ToList())
                {
                    items.InvalidModel = true; items.AdjPlowBrayP1 = -9999; items.AdjSurfaceBrayP1 = -9999; items.BulkSoilTotalP = -9999; items.FallAdjSurfaceBrayP1 = -9999;
                    items.ManureFrozen = -9999; items.ManureNonFrozen = -9999; items.RunoffSummer = -9999; items.RunoffWinter = -9999; items.SoilParticulate = -9999; items.SoilSoluble = -9999;
                    items.Soluble = -9999; items.SolubleAnnual = -9999; items.SolublePCarryoverFall = -9999; items.SolublePCarryoverWinter = -9999; items.SolubleSummer = -9999; items.SolubleWinter = -9999;
                    items.Total = -9999;
                }
            }
            catch { }

            //scoreboards
            try
            {
                if (StartYear <= year && year <= EndYear)
                {
                    fp.InvalidModel |= 2;
                    fp.AvgFrozenSolublePI = -9999; fp.AvgNonFrozenSolublePI = -9999; fp.AvgParticulatePI = -9999; fp.AvgPI = -9999; fp.AvgSoilSolublePI = -9999; fp.AvgSolublePI = -9999;
                }
            }
            catch { }
            DataAccess.Data.Save(typeof(ModelResultsPI), false);
            DataAccess.Data.Save(typeof(FieldPlans), false);
        }

        //wipe results out of rotation at run time
        private void invalidateResultsOutOfRotation(Fields field)
        {
            FieldPlans fp = GetData.Data.getFieldPlans(field.farmID, field.ID);
            int StartYear = fp.StartYear;
            int EndYear = fp.StartYear + fp.RotationLength - 1;

            foreach (ModelResultsPI items in GetData.Data.getModelResultsPI(field.farmID, field.ID).FindAll(f => f.cropYear < StartYear || f.cropYear > EndYear).ToList().OrderBy(o => o.cropYear).ToList())
            {
                //PI can be calculated in/out of rotation
                items.ManureFrozen = -9999; items.SolubleAnnual = -9999; items.SoilSoluble = -9999; items.Soluble = -9999; items.SoilParticulate = -9999; items.Total = -9999;
                // The same six values are cleared in this run's Results. A field or year missing
                // from Results throws, and that is logged as a warning and skipped.
                try { 
                Results[field.ID][items.cropYear].Params.PIAcuteFrozen = -9999; Results[field.ID][items.cropYear].Params.PIAnnualSoluble = -9999; Results[field.ID][items.cropYear].Params.PISoilSoluable = -9999;
                Results[field.ID][items.cropYear].Params.SolublePI = -9999; Results[field.ID][items.cropYear].Params.ParticulatePI = -9999; Results[field.ID][items.cropYear].Params.TotalPI = -9999;
                } catch (Exception ex) { Syslog.Log.WriteEntry(ex.Message, "invalidateResultsOutOfRotation(" + field.Name + ")", Log.Warning); }
            }
            DataAccess.Data.Save(typeof(ModelResultsPI), false);
        }

        #endregion invalidate methods

        #region scoreboard methods - could move these to base class

        /// <summary>
        /// Holds a field number, a results index and per-rotation lists of inputs and results, each
        /// list starting empty.
        /// </summary>
        public class PIFieldsRec
        {
            public int fieldID;
            public int resultsIndex;
            public List<PIInputParams> rotationParams = new List<PIInputParams>();
            public List<PIResultParams> rotationResults = new List<PIResultParams>();
        }

        #endregion scoreboard methods

    }
}
