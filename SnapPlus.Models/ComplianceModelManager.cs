/*
 * Loads, rebuilds, saves and invalidates per-field, per-crop-year compliance results for a farm.
 * ModelInit resets the shared Model (Farm, Field, fresh Result) for one field. getModelInput then
 * gathers soil tests and applications, and calls setModelInput to add lookup-derived values, all
 * read for Model.CropYear. That means ModelInit and the CropYear assignment must come first. The
 * UpdateAll overloads either rebuild cached results from stored rows into Results, keyed by field
 * ID and then year, or fall back to Update(); SaveModelResults and the Invalidate methods write
 * stored rows back and flag them stale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlus.Logging;
using SnapPlus.Utility;

namespace SnapPlus.Models
{
    using static SnapPlus.GetData;
    /// <summary>
    /// Holds per-farm state through the inherited Model, Results, CropYears and ForceUpdate
    /// members, so methods here change shared state rather than returning independent copies.
    /// </summary>
    public class ComplianceModelManager : SnapPlusModelManager<ComplianceModel, ComplianceInputParams, ComplianceResultParams>
    {
        private const string className = "ComplianceModelManager ";
        public ComplianceModelManager() : base() { }
        public ComplianceModelManager(string lookupDBPath) : base(lookupDBPath) { }

        /// <summary>
        /// Prepares Model for one field and returns true only when the field, its field plan and
        /// the crop-year query all pass. Each log entry carries methodName with a numbered suffix,
        /// so a log line shows which check stopped the call.
        /// </summary>
        public override bool ModelInit(Farms farm, Fields field)
        {
            bool result = false;
            String returnMessage = "";
            String methodName = "ComplianceModelManager::ModelInit";
            // A field whose ID is Guid.Empty is rejected the same way as a null field, and is
            // logged as a warning rather than an error; Model is left untouched in both cases.
            if (field == null || field.ID.Equals(Guid.Empty))
            {
                returnMessage = "Field is null";
                Syslog.Log.WriteEntry(returnMessage, methodName + "(0)", Syslog.Log.Warning);
                return result;
            }
            // farmName is only used to build log text, so a null farm does not throw while
            // messages are formatted.
            String farmName = "NULL";
            if (farm != null) { farmName = farm.Name; }
            try
            {
                // Model.Result is replaced before Init so result params from a previous field
                // cannot reach getModelInput, which copies soil-test flags out of
                // Model.Result.Params.
                Model.Farm = farm;
                Model.Field = field;
                Model.Result = new SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>();
                Model.Result.Params = new ComplianceResultParams();
                Model.Init();
                FieldPlans fieldPlans = Data.getFieldPlans(field.farmID, field.ID);
                // A missing field plan is detected by an empty ID on the returned object, not by
                // null.
                if (fieldPlans.ID == Guid.Empty)
                {
                    returnMessage = "No fieldPlans for farm: " + farmName + "; field: " + field.Name;
                    Syslog.Log.WriteEntry(returnMessage, methodName + "(1)", Syslog.Log.Error);
                    return false;
                }
                // farm.ID is read directly here, so a null farm throws at this line; the catch
                // below then logs it and the method returns false.
                CropYears = Data.getCropYears(farm.ID, field.ID);
                if (CropYears.Count < 0)
                {
                    // The end year shown is StartYear - 1 + RotationLength; for example, a start
                    // year of Y with a rotation length of 4 gives Y through Y+3.
                    returnMessage = "No cropYears for farm: " + farmName + "; field: " + field.Name + " for years "
                        + fieldPlans.StartYear.ToString() + " - " + ((fieldPlans.StartYear - 1) + fieldPlans.RotationLength).ToString();
                    Syslog.Log.WriteEntry(returnMessage, methodName + "(2)", Syslog.Log.Error);
                    return false;
                }
                result = true;
            }
            catch (Exception ex)
            {
                // Any exception after the field checks is logged with suffix (3), and result stays
                // false because the assignment to true was never reached.
                returnMessage = "Error for farm: " + farmName + "; field: " + field.Name + "\r\n" + ex.Message;
                Syslog.Log.WriteEntry(returnMessage, methodName + "(3)", Syslog.Log.Error);
            }
            return result;
        }

        /// <summary>
        /// Pass back an input params class that has all of the inputs in it, in preparation for the modeling
        /// </summary>
        /// <param name="inputParams">The partially filled input parms class to be filled in here - the fields
        /// in the deja table inputID will already be set</param>
        /// <returns></returns>
        public ComplianceInputParams setModelInput(ComplianceInputParams inputParams)
        {
            // Reads Model.Farm, Model.Field and Model.CropYear, so ModelInit and the CropYear
            // assignment must come first. It also reads SoilTest, SubsoilGroup and PSubsoilGroup
            // on inputParams, which getModelInput fills before calling here.
            inputParams.isCAFO = Data.getCurrentFarm().IsCafo;
            inputParams.resultsNM = Data.getModelResultsNM(Model.Farm.ID, Model.Field.ID, Model.CropYear);
            inputParams.resultsR2 = Data.getModelResultsR2(Model.Farm.ID, Model.Field.ID, Model.CropYear);
            inputParams.resultsPI = Data.getModelResultsPI(Model.Farm.ID, Model.Field.ID, Model.CropYear);
            // When no PI result row exists, TotalPI is set to -9999 instead of a PI total.
            inputParams.TotalPI = inputParams.resultsPI != null ? inputParams.resultsPI.Total : -9999;
            if (inputParams.resultsNM != null)
            {
                // MidpointRounding.AwayFromZero rounds halves outward, so 12.5 becomes 13 and
                // -12.5 becomes -13, where the default banker's rounding would give 12 and -12.
                // When resultsNM is null, these credit and recommendation values keep whatever
                // inputParams already held.
                inputParams.Prior1LegumeCreditN = Math.Round(inputParams.resultsNM.Prior1LegumeCreditN, MidpointRounding.AwayFromZero);
                inputParams.Prior1ManureCreditN = Math.Round(inputParams.resultsNM.Prior1ManureCreditN, MidpointRounding.AwayFromZero);
                inputParams.Prior2ManureCreditN = Math.Round(inputParams.resultsNM.Prior2ManureCreditN, MidpointRounding.AwayFromZero);
                inputParams.PlanManureCreditN = Math.Round(inputParams.resultsNM.PlanManureCreditN, MidpointRounding.AwayFromZero);
                inputParams.PlanFertCreditN = Math.Round(inputParams.resultsNM.PlanFertCreditN, MidpointRounding.AwayFromZero);
                inputParams.NetRecN = Math.Round(inputParams.resultsNM.NetRecN, MidpointRounding.AwayFromZero);
                inputParams.NetRecP2O5 = Math.Round(inputParams.resultsNM.NetRecP2O5, MidpointRounding.AwayFromZero);
                inputParams.NetRecK2O = Math.Round(inputParams.resultsNM.NetRecK2O, MidpointRounding.AwayFromZero);
            }
            // Both lists are cleared and refilled with exactly four entries so indexes 0 to 3
            // exist before the assignments below; calling this twice on the same params does not
            // grow the lists.
            inputParams.coverCanopy.Clear();
            inputParams.coverSurface.Clear();
            for (int i = 0; i < 4; i++) //fall, winter, spring, summer
            {
                inputParams.coverCanopy.Add(-9999.0);
                inputParams.coverSurface.Add(-9999.0);
            }
            if (inputParams.resultsR2 != null)
            {
                // With an R2 row present, the winter slot (index 1) becomes 0.0. With no R2 row,
                // all four slots keep -9999.0.
                inputParams.coverCanopy[0] = (inputParams.resultsR2.FallCanopyCover);
                inputParams.coverCanopy[1] = 0.0;  //Winter is missing from R2 table
                inputParams.coverCanopy[2] = (inputParams.resultsR2.SpringCanopyCover);
                inputParams.coverCanopy[3] = (inputParams.resultsR2.SummerCanopyCover);
                inputParams.coverSurface[0] = (inputParams.resultsR2.FallSurfaceCover);
                inputParams.coverSurface[1] = 0.0; //Winter is missing from R2 table
                inputParams.coverSurface[2] = (inputParams.resultsR2.SpringSurfaceCover);
                inputParams.coverSurface[3] = (inputParams.resultsR2.SummerSurfaceCover);
            }
            Guid farmID = Model.Farm.ID;
            Guid fieldID = Model.Field.ID;
            int cropYear = Model.CropYear;
            // prevCropYear may come back null and is checked before use further down. theCropYear
            // is dereferenced without a check from the fall-seeded lookup onward.
            inputParams.theCropYear = Data.getCropYear(farmID, fieldID, cropYear);
            inputParams.prevCropYear = Data.getCropYear(farmID, fieldID, cropYear - 1);
            inputParams.Farm = Data.getCurrentFarm();
            inputParams.Field = Data.getFieldByID(Model.Farm.ID, Model.Field.ID);
            inputParams.FieldPlans = Data.getFieldPlans(farmID, fieldID);
            inputParams.FieldActivePlan = Data.getFieldPlanIfActive(farmID, fieldID, cropYear);
            inputParams.FieldRestrictions = Data.getFieldRestrictions(farmID, fieldID);
            inputParams.fieldProblemList = Data.getFieldProblems(fieldID, cropYear);
            inputParams.SpreadableAcres = Data.getSpreadableAcres(inputParams.Field);
            DejaDAL.mapFields mapField = Data.getMapField(fieldID);
            // Clearing first ensures a field without a map, or with a map whose ID is empty, ends
            // with empty restriction and soil lists rather than values from an earlier call.
            inputParams.MapRestrictions.Clear();
            inputParams.FieldSoils.Clear();
            if (mapField != null)
            {
                if (mapField.ID.Equals(Guid.Empty) == false)
                {
                    inputParams.MapRestrictions = Data.getMapRestrictions(fieldID,mapField.SnapMapFieldID) ;
                    inputParams.FieldSoils = Data.getMapFieldSoilsList(fieldID);
                }
            }

            // The returned compliance row is used without a null check, and its CafoProblems text
            // is blanked on that object before the model runs.
            inputParams.resultsCompliance = Data.getModelResultsCompliance(farmID, fieldID, cropYear);
            inputParams.resultsCompliance.CafoProblems = "";
            inputParams.resultsListNM = Data.getModelResultsNM(farmID, fieldID);
            inputParams.hasPractices = Data.fieldHasPractices(inputParams.Field, inputParams.theCropYear);
            inputParams.isLongTermNoTill = Data.isLongTermNoTill(inputParams.theCropYear);
            inputParams.inRotation = Data.InRotation(inputParams.FieldPlans, cropYear);
            inputParams.FertSources = Data.getFertilizerSources(farmID, cropYear);
            inputParams.NutSources = Data.getNutrientSources(farmID, cropYear);
            inputParams.BioSources = Data.getBiosolidSources(farmID, cropYear);
            inputParams.SpreaderList = Data.getSpreaderSources(farmID, cropYear);
            inputParams.ResultsNMList = Data.getModelResultsNM(farmID, fieldID);
            // Uses the SoilTest.ID chosen in getModelInput; if no soil test was loaded there, this
            // keeps whatever SoilTest the new params object started with.
            inputParams.SoilTestSampleCount = Data.getSoilTestSampleCount(farmID, fieldID, inputParams.SoilTest.ID, true);
            if (inputParams.prevCropYear != null)
            {
                // isFallCover depends on the previous year's crop and keeps its existing value
                // when there is no previous crop year.
                inputParams.isFallCover = GetLookup.Data.isFallCoverCrop(inputParams.prevCropYear.CropName);
            }
            inputParams.isFallSeeded = GetLookup.Data.isFallSeededCrop(inputParams.theCropYear.CropName);
            // Two sample counts are kept: one that depends on whether the soil is responsive for
            // this crop year, and one from the overload without that argument.
            inputParams.isSoilResponsive = Data.IsSoilResponsive(inputParams.Field, inputParams.theCropYear.CropYear);
            inputParams.requiredSampleCount = Data.getRecommendedSoilSampleCount(inputParams.Field, inputParams.isSoilResponsive);
            inputParams.requiredSampleCountNonResp = Data.getRecommendedSoilSampleCount(inputParams.Field);
            // The same crop name and year are looked up twice with slots 1 and 2, giving up to two
            // crops whose yield potential and P/K demand are handled separately below.
            inputParams.a2809Crop1 = GetLookup.Data.getA2809Crop(inputParams.theCropYear.CropName, inputParams.theCropYear.CropYear, 1);
            inputParams.a2809Crop2 = GetLookup.Data.getA2809Crop(inputParams.theCropYear.CropName, inputParams.theCropYear.CropYear, 2);
            inputParams.yieldPotential1 = GetLookup.Data.getSoilYieldPotential(inputParams.Field.StateAbbr, inputParams.Field.County, inputParams.Field.SoilSymbolAg, inputParams.Field.SoilSeriesAg, inputParams.a2809Crop1, inputParams.theCropYear.CropYear);
            inputParams.pkCropDemand1 = GetLookup.Data.getCropData_PKDemand(inputParams.a2809Crop1, inputParams.theCropYear.CropYear);
            // Slot 1 interpretation strings are reset to empty, so they stay empty whenever crop
            // demand 1 is zero or negative.
            inputParams.pInterp1 = "";
            inputParams.kInterp1 = "";
            if (inputParams.pkCropDemand1 > 0)
            {
                // P uses PSubsoilGroup with the soil test's AvgP, while K uses SubsoilGroup with
                // AvgK; the two subsoil groups are computed separately in getModelInput.
                inputParams.pInterp1 = GetLookup.Data.getMiscData_PKInterp(inputParams.theCropYear.CropYear, inputParams.pkCropDemand1, inputParams.PSubsoilGroup, "P", inputParams.SoilTest.AvgP);
                inputParams.kInterp1 = GetLookup.Data.getMiscData_PKInterp(inputParams.theCropYear.CropYear, inputParams.pkCropDemand1, inputParams.SubsoilGroup, "K", inputParams.SoilTest.AvgK);
            }
            // The second crop is skipped when its name is empty or contains "none" in any letter
            // case; for example, "None" lowers to "none" and is skipped. a2809Crop2 must be
            // non-null for Length to be read.
            if (inputParams.a2809Crop2.Length != 0 && !inputParams.a2809Crop2.ToLower().Contains("none"))
            {
                inputParams.yieldPotential2 = GetLookup.Data.getSoilYieldPotential(inputParams.Field.StateAbbr, inputParams.Field.County, inputParams.Field.SoilSymbolAg, inputParams.Field.SoilSeriesAg, inputParams.a2809Crop2, inputParams.theCropYear.CropYear);
                inputParams.pkCropDemand2 = GetLookup.Data.getCropData_PKDemand(inputParams.a2809Crop2, inputParams.theCropYear.CropYear);
                // Slot 2 strings are only assigned when demand 2 is positive and are not reset
                // here, so otherwise they keep the values the params object already had.
                if (inputParams.pkCropDemand2 > 0)
                {
                    inputParams.pInterp2 = GetLookup.Data.getMiscData_PKInterp(inputParams.theCropYear.CropYear, inputParams.pkCropDemand2, inputParams.PSubsoilGroup, "P", inputParams.SoilTest.AvgP);
                    inputParams.kInterp2 = GetLookup.Data.getMiscData_PKInterp(inputParams.theCropYear.CropYear, inputParams.pkCropDemand2, inputParams.SubsoilGroup, "K", inputParams.SoilTest.AvgK);
                }
            }
            return inputParams;
        }

        /// <summary>
        /// Get the input to the model that is not hard coded or user-entered.
        /// </summary>
        /// <returns>input params and test results</returns>
        public override SnapPlusModelInput<ComplianceInputParams> getModelInput()
        {
            // Builds a new params object for Model.CropYear, fills the parts that need the soil
            // test and applications, and then completes it with setModelInput.
            ComplianceInputParams inputParams = new ComplianceInputParams();
            // Asks for crop years from Model.CropYear - 2 through Model.CropYear, a three-year
            // window. After Reverse, index 0 holds the last year the query returned, and that is
            // the year whose tillage, subsoil groups and soil-test date are used below.
            inputParams.CropYears = Data.getCropYears(Model.Farm.ID, Model.Field.ID, Model.CropYear - 2, Model.CropYear);
            inputParams.CropYears.Reverse();
            if (inputParams.CropYears.Count > 0)
            {
                inputParams.isLongTermNoTill = Data.isLongTermNoTill(inputParams.CropYears[0]);
            }
            // Subsoil groups and the soil test are only loaded when the first crop year exists and
            // has a non-empty ID; otherwise the failure is logged and those values stay at their
            // defaults.
            if (inputParams.CropYears != null && inputParams.CropYears.Count > 0 && inputParams.CropYears[0].ID != Guid.Empty)
            {
                inputParams.SubsoilGroup = getSubSoilGroup(Model.Field, inputParams.CropYears[0]);
                string selectedDate = inputParams.CropYears[0].soilTestDate;
                inputParams.SoilTest = Data.getSoilTests(Model.Farm.ID, Model.Field.ID, selectedDate);
                // Must follow the soil-test load because the P subsoil group is computed from the
                // selected SoilTest.
                inputParams.PSubsoilGroup= getSubSoilGroupP(Model.Field, inputParams.CropYears[0], inputParams.SoilTest);
            }
            else
            {
                Syslog.Log.WriteEntry("CropYears data not found for farm " + Model.Farm.Name +
                    " field " + Model.Field.Name +
                    " crop years " + (Model.CropYear - 2).ToString() + " - " + Model.CropYear.ToString(), Syslog.Log.Error);
            }
            inputParams.NRestrictions = getFieldNRestrictions(Model.Field);
            // Only applications with both a positive rate and positive applied acres are kept; for
            // example, a manure row with Rate 0 or AppliedAcres 0 is dropped.
            inputParams.ManureApps = Data.getNutrientApps(Model.Farm.ID, Model.Field.ID, Model.CropYear)
                .FindAll(delegate(DejaDAL.NutrientApps m) { return (m.Rate > 0.0) && (m.AppliedAcres > 0.0); });
            inputParams.FertApps = Data.getFertilizerApps(Model.Farm.ID, Model.Field.ID, Model.CropYear)
                .FindAll(delegate(DejaDAL.FertilizerApps f) { return (f.Rate > 0.0) && (f.AppliedAcres > 0.0); });
            // Runs after SoilTest and both subsoil groups are set because setModelInput reads them
            // for sample counts and P/K interpretations.
            inputParams = setModelInput(inputParams);
            // Carries the soil-test density and age flags from the current Model.Result into the
            // input. ModelInit resets Model.Result, so right after ModelInit these come from a
            // fresh ComplianceResultParams.
            if (Model.Result != null)
            {
                inputParams.SoilTestSampleDensityTooFew = Model.Result.Params.SoilTestSampleDensityTooFew;
                inputParams.SoilTestDataTooOld = Model.Result.Params.SoilTestDataTooOld;
            }
            // The completed params are handed to the model's getInput, and its return value is the
            // method result.
            return Model.getInput(inputParams);
        }

        /// <summary>
        /// Clears out all the results and recalculates all the results for all fields, for all crop years, for the farm.
        /// </summary>
        /// <param name="farm">The currently selected farm</param>
        public override bool UpdateAll(Farms farm)
        {
            // Model.Farm is set before the field query because the query reads Model.Farm.ID; the
            // list is then passed to the two-argument overload.
            Model.Farm = farm;
            List<Fields> fields = Data.getFields(Model.Farm.ID).ToList<Fields>();
            return UpdateAll(farm, fields);
        }

        /// <summary>
        /// For each field, stored compliance rows in the inclusive year range become cached results
        /// when no year is invalid; otherwise the whole field is recomputed through Update().
        /// </summary>
        public bool UpdateAll(Farms farm, List<Fields> fields, int startyear,int endyear)
        {
            bool result = true;
            Model.Farm = farm;

            foreach (Fields field in fields)
            {
                // ModelInit's return value is not checked; it sets Model.Field, which the rest of
                // this loop body reads.
                ModelInit(Model.Farm, field);
                // A single invalid year marks the whole field, so cached results for that field
                // are discarded in favour of Update().
                bool isCurrentRunInvalid = false;
                Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>> SnapPlusResults
                    = new Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>();
                // Crop years are filtered by farm and inclusive year range only, not by field,
                // then sorted by year. Each year can therefore appear once per field of the farm,
                // and the dictionary assignment by year overwrites a repeat instead of throwing.
                foreach (CropYears cropYear in DataAccess.Data.CropYearsList.FindAll(delegate(CropYears f) { return f.farmID.Equals(farm.ID) && f.CropYear >= startyear && f.CropYear <= endyear; })
                    .OrderBy(o => o.CropYear).ToList<CropYears>())
                {
                    if (!IsInvalidModel(cropYear.CropYear))
                    {
                        ModelResultsCompliance modelResultsCompliance = Data.getModelResultsCompliance(Model.Farm.ID, Model.Field.ID, cropYear.CropYear);
                        SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams> SnapPlusResult 
                            = new SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>();
                        // Model.CropYear must be set before getModelInput because that method and
                        // setModelInput read everything for Model.CropYear.
                        Model.CropYear = cropYear.CropYear;
                        // The result is rebuilt from the stored row rather than by running the
                        // model, and the freshly gathered input is attached afterward.
                        SnapPlusResult = getSnapPlusModelResultCompliance(modelResultsCompliance);
                        SnapPlusResult.Input = getModelInput();
                        // Marked Success because these values come from a stored row that
                        // IsInvalidModel did not flag.
                        SnapPlusResult.RunStatus = RunStatusType.Success;
                        SnapPlusResults[cropYear.CropYear] = SnapPlusResult;
                        result = true;
                    }
                    else
                    {
                        isCurrentRunInvalid = true;
                    }
                }
                if (!isCurrentRunInvalid)
                {
                    // The cached per-year dictionary replaces this field's entry in Results only
                    // when every year in the range passed IsInvalidModel.
                    Results[Model.Field.ID] = SnapPlusResults;
                    result = true;
                }
                else
                {
                    // Update() is the fallback for a field with any invalid year, and its return
                    // value is ANDed into result.
                    result &= Update();
                }
            }
            return result;
        }
        /// <summary>
        /// Clears out all the results and recalculates all the results for all fields, for all crop years, for the farm.
        /// </summary>
        /// <param name="farm">The currently selected farm</param>
        /// <param name="fields">The list of fields for this farm</param>
        public override bool UpdateAll(Farms farm, List<Fields> fields)
        {
            // Same cache-or-recompute logic as the ranged overload, but it uses each field's own
            // crop years in the order getCropYears returns them.
            bool result = true;
            Model.Farm = farm;

            foreach (Fields field in fields)
            {
                ModelInit(Model.Farm, field);
                // ModelInit returns before assigning Model.Field for a null or empty-ID field, so
                // Model.Field then still holds whatever was set before this iteration.
                if (Model.Field != null)
                {
                    List<CropYears> cropYears = Data.getCropYears(Model.Farm.ID, Model.Field.ID);
                    bool isCurrentRunInvalid = false;
                    Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>> SnapPlusResults
                        = new Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>();
                    foreach (CropYears cropYear in cropYears)
                    {
                        if (!IsInvalidModel(cropYear.CropYear))
                        {
                            ModelResultsCompliance modelResultsCompliance = Data.getModelResultsCompliance(Model.Farm.ID, Model.Field.ID, cropYear.CropYear);
                            SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams> SnapPlusResult = 
                                new SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>();
                            Model.CropYear = cropYear.CropYear;
                            SnapPlusResult = getSnapPlusModelResultCompliance(modelResultsCompliance);
                            SnapPlusResult.Input = getModelInput();
                            
                            SnapPlusResult.RunStatus = RunStatusType.Success;
                            SnapPlusResults[cropYear.CropYear] = SnapPlusResult;
                            result = true;
                        }
                        else
                        {
                            isCurrentRunInvalid = true;
                        }
                    }
                    if (!isCurrentRunInvalid)
                    {
                        Results[Model.Field.ID] = SnapPlusResults;
                        result = true;
                    }
                    else
                    {
                        result &= Update();
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// Stores the results of the finished model runs and saves them to the database.
        /// </summary>
        /// <param name="snapModelResultsList"></param>
        /// <returns></returns>
        public bool SaveModelResults(List<List<SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>> snapModelResultsList)
        {
            // Walks field lists of per-year results and skips null lists, null entries and runs
            // that did not succeed. For each remaining result it copies the params onto the
            // matching stored row, creating the row if needed, and then saves the compliance table
            // as a whole.
            List<ModelResultsCompliance> resultsSaveList = new List<ModelResultsCompliance>();
            foreach (List<SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>> snapModelResults in snapModelResultsList)
            {
                if (snapModelResults == null)
                {
                    Syslog.Log.WriteEntry("Save missing Compliance result for a field", 3);
                    continue;
                }
                foreach (SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams> result in snapModelResults)
                {
                    if (result == null)
                    {
                        Syslog.Log.WriteEntry("Problem with Compliance result for a year", Syslog.Log.Error);
                        continue;
                    }
                    // Only successful runs are written, so failed or skipped runs leave their
                    // stored row unchanged.
                    if (result.RunStatus != RunStatusType.Success) { continue; }
                    // Finds or creates the stored row first, and then overwrites its result
                    // columns from the run's params.
                    ModelResultsCompliance modelResult = getModelResultsCompliance(result);
                    ModelResultsCompliance modelResultsCompliance = convertToModelResultsCompliance(result.Params, modelResult);
                    resultsSaveList.Add(modelResultsCompliance);
                }
            }
            // The save is made per table type rather than per row, and any return value of zero or
            // more counts as success.
            return (UpdateData.Data.SaveToDatabase(typeof(DejaDAL.ModelResultsCompliance)) >= 0);
        }

        /// <summary>
        /// Turn the input model result into one that contains inputs that are class data types (not sqlite types).
        /// </summary>
        /// <param name="modelResultCompliance">A compliance result that has db field types</param>
        /// <returns></returns>
        private SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams> getSnapPlusModelResultCompliance(ModelResultsCompliance modelResultCompliance)
        {
            // Copies the stored row's result columns into a new params object; Input is not set
            // here and is attached by the UpdateAll loops.
            SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams> result = new SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>();
            ComplianceResultParams resultParams = new ComplianceResultParams();
            resultParams.WinterAppliedSWQMA = modelResultCompliance.WinterAppliedSWQMA;
            resultParams.AppliedSWQMA = modelResultCompliance.AppliedSWQMA;
            resultParams.AppProblems = modelResultCompliance.AppProblems;
            resultParams.BalReqTestP2O5 = modelResultCompliance.BalReqTestP2O5;
            resultParams.CafoProblems = modelResultCompliance.CafoProblems;
            
            resultParams.Guidance590Mask = modelResultCompliance.Guidance590Mask;
            resultParams.GuidanceCafoMask = modelResultCompliance.GuidanceCafoMask;
            resultParams.Problems590Mask = modelResultCompliance.Problems590Mask;
            resultParams.ProblemsCafoMask = modelResultCompliance.ProblemsCafoMask;
            resultParams.ProblemsWinterMask = modelResultCompliance.ProblemsWinterMask;
            resultParams.Warnings590Mask = modelResultCompliance.Warnings590Mask;
            resultParams.WarningsCafoMask = modelResultCompliance.WarningsCafoMask;
            resultParams.GuidanceMessage = modelResultCompliance.GuidanceMessage;
            resultParams.ComplianceMask = modelResultCompliance.ComplianceMask;
            resultParams.ExcessLevelN = modelResultCompliance.ExcessLevelN;
            resultParams.ExcessLevelP2O5 = modelResultCompliance.ExcessLevelP2O5;
            resultParams.ExcessN = modelResultCompliance.ExcessN;
            resultParams.ExcessNotesN = modelResultCompliance.ExcessNotesN;
            resultParams.ExcessNotesP2O5 = modelResultCompliance.ExcessNotesP2O5;
            resultParams.ExcessP2O5 = modelResultCompliance.ExcessP2O5;
            resultParams.ExcessProblemsP2O5 = modelResultCompliance.ExcessProblemsP2O5;
            resultParams.FallExcessN = modelResultCompliance.FallExcessN;
            resultParams.FracBedRock = modelResultCompliance.FracBedRock;
            resultParams.HasRestrictionProblems = modelResultCompliance.HasRestrictionProblems;
            resultParams.HasRestrictionAppProblems = modelResultCompliance.HasRestrictionAppProblems;
            resultParams.IncorpNotPossibleNoTill = modelResultCompliance.IncorpNotPossibleNoTill;
            resultParams.IsManureAppliedWithRRestriction = modelResultCompliance.IsManureAppliedWithRRestriction;
            resultParams.IsManureAppliedWithWRestriction = modelResultCompliance.IsManureAppliedWithWRestriction;
            resultParams.IsSoilTstGT200ppm = modelResultCompliance.IsSoilTstGT200ppm;
            resultParams.IsSWQMASpreadingStrategySelected = modelResultCompliance.IsSWQMASpreadingStrategySelected;
            resultParams.LocalWinterProhibition = modelResultCompliance.LocalWinterProhibition;
            resultParams.NoRunoffManagementSWQMA = modelResultCompliance.NoRunoffManagementSWQMA;
            resultParams.NRestrictedSoil = modelResultCompliance.NRestrictedSoil;
            resultParams.NRestrictionSoilCode = modelResultCompliance.NRestrictionSoilCode;
            resultParams.CafoNRestrictedSoil = modelResultCompliance.CafoNRestrictedSoil;
            resultParams.CafoNRestrictionSoilCode = modelResultCompliance.CafoNRestrictionSoilCode;
            resultParams.OtherConduit = modelResultCompliance.OtherConduit;
            resultParams.RotationalPI = modelResultCompliance.RotationalPI;
            resultParams.RotationalSoilLoss = modelResultCompliance.RotationalSoilLoss;
            resultParams.ExcessLevelBalanceTargetP2O5 = modelResultCompliance.ExcessLevelBalanceTargetP2O5;
            resultParams.PIAnnual12 = modelResultCompliance.PIAnnual12;
            resultParams.InvalidSoilLoss = modelResultCompliance.InvalidSoilLoss;
            resultParams.InvalidPI = modelResultCompliance.InvalidPI;
            resultParams.RestrictionNotes = modelResultCompliance.RestrictionNotes;
            resultParams.RestrictionProblems = modelResultCompliance.RestrictionProblems;
            resultParams.RotationalProblems = modelResultCompliance.RotationalProblems;
            resultParams.SpecialProblems = modelResultCompliance.SpecialProblems;
            resultParams.Sinkhole = modelResultCompliance.Sinkhole;
            resultParams.SoilTestSampleDensityTooFew = modelResultCompliance.SoilTestSampleDensityTooFew;
            resultParams.SoilTestDataTooOld = modelResultCompliance.SoilTestDataTooOld;
            resultParams.SpecialProblems = modelResultCompliance.SpecialProblems;
            resultParams.FebMarLiquidManureProhibition = modelResultCompliance.FebMarLiquidManureProhibition;
            resultParams.ExcessSWQMAorTileRate = modelResultCompliance.ExcessSWQMAorTileRate;
            resultParams.UnderAppliedK2O = modelResultCompliance.UnderAppliedK2O;
            resultParams.UnderAppliedN = modelResultCompliance.UnderAppliedN;
            resultParams.UnderAppliedP2O5 = modelResultCompliance.UnderAppliedP2O5;
            resultParams.WCSNoManureAppliedRateGT60 = modelResultCompliance.WCSNoManureAppliedRateGT60;
            resultParams.WCSNoSolidManureAppliedSlopeGT9 = modelResultCompliance.WCSNoSolidManureAppliedSlopeGT9;
            resultParams.WCSNoManureAppliedTillage = modelResultCompliance.WCSNoManureAppliedTillage;
            resultParams.WCSNoManureAppliedSlopeGT2 = modelResultCompliance.WCSNoManureAppliedSlopeGT2;
            resultParams.WCSNoManureAppliedSlopeGT6 = modelResultCompliance.WCSNoManureAppliedSlopeGT6;
            resultParams.WCSNoManureAppliedSlopeGT2NoContour = modelResultCompliance.WCSNoManureAppliedSlopeGT2NoContour;
            resultParams.WCSNoManureAppliedSlopeGT6NoContour = modelResultCompliance.WCSNoManureAppliedSlopeGT6NoContour;
            resultParams.WCSNoSolidManureDMLT20 = modelResultCompliance.WCSNoSolidManureDMLT20;
            resultParams.WCSNoLiquidManureApplied = modelResultCompliance.WCSNoLiquidManureApplied;
            resultParams.Well200 = modelResultCompliance.Well200;
            resultParams.Well50 = modelResultCompliance.Well50;
            resultParams.WinterExcessP2O5 = modelResultCompliance.WinterExcessP2O5;
            resultParams.WinterLiquidManure7000 = modelResultCompliance.WinterLiquidManure7000;
            resultParams.WinterSlopeOver9or12 = modelResultCompliance.WinterSlopeOver9or12;
            resultParams.CheckWSoilManureApp = modelResultCompliance.CheckWSoilManureApp;
            resultParams.CheckRSoilManureApp = modelResultCompliance.CheckRSoilManureApp;

            // Only Params is filled, and RunStatus is assigned by the caller.
            result.Params = resultParams;
            return result;
        
        }

        private ModelResultsCompliance getModelResultsCompliance(SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams> result)
        {
            // Looks up the stored row by the input's farm, field and year; an empty ID on the
            // returned row means none exists yet.
            ModelResultsCompliance modelResultCompliance = Data.getModelResultsCompliance(result.Input.FarmID, result.Input.FieldID, result.Input.Year);
            if (modelResultCompliance.ID == Guid.Empty)
            {
                // A new row gets a fresh Guid and its keys, and is added to the data layer's list
                // so the later save of the compliance table includes it.
                modelResultCompliance.ID = Guid.NewGuid();
                modelResultCompliance.farmID = result.Input.FarmID;
                modelResultCompliance.fieldID = result.Input.FieldID;
                modelResultCompliance.cropYear = result.Input.Year;
                // Resolves the crop-year ID from farm, field and year; this needs the crop year to
                // exist for that year.
                modelResultCompliance.cropYearID = Data.getCropYear(modelResultCompliance.farmID, modelResultCompliance.fieldID, modelResultCompliance.cropYear).ID;
                UpdateData.Data.AddToList(modelResultCompliance, true);
            }
            return modelResultCompliance;
        }

        private ModelResultsCompliance convertToModelResultsCompliance(ComplianceResultParams result, ModelResultsCompliance modelResult)
        {
            // Overwrites the stored row's result columns from the params and returns the same row
            // object that was passed in.
            modelResult.GuidanceMessage = result.GuidanceMessage;
            modelResult.Guidance590Mask = result.Guidance590Mask;
            modelResult.GuidanceCafoMask = result.GuidanceCafoMask;
            modelResult.Problems590Mask = result.Problems590Mask;
            modelResult.ProblemsCafoMask = result.ProblemsCafoMask;
            modelResult.ProblemsWinterMask = result.ProblemsWinterMask;
            modelResult.Warnings590Mask = result.Warnings590Mask;
            modelResult.WarningsCafoMask = result.WarningsCafoMask;
            modelResult.ComplianceMask = result.ComplianceMask;
            modelResult.RotationalSoilLoss = result.RotationalSoilLoss;
            modelResult.RotationalPI = result.RotationalPI;
            modelResult.PIAnnual12 = result.PIAnnual12;
            modelResult.InvalidSoilLoss = result.InvalidSoilLoss;
            modelResult.InvalidPI = result.InvalidPI;
            modelResult.UnderAppliedN = result.UnderAppliedN;
            modelResult.UnderAppliedP2O5 = result.UnderAppliedP2O5;
            modelResult.UnderAppliedK2O = result.UnderAppliedK2O;
            modelResult.WinterAppliedSWQMA = result.WinterAppliedSWQMA;
            modelResult.AppliedSWQMA = result.AppliedSWQMA;
            modelResult.Well50 = result.Well50;
            modelResult.Well200 = result.Well200;
            modelResult.Sinkhole = result.Sinkhole;
            modelResult.FracBedRock = result.FracBedRock;
            modelResult.FebMarLiquidManureProhibition = result.FebMarLiquidManureProhibition;
            modelResult.ExcessSWQMAorTileRate = result.ExcessSWQMAorTileRate;
            modelResult.OtherConduit = result.OtherConduit;
            modelResult.LocalWinterProhibition = result.LocalWinterProhibition;
            modelResult.WinterLiquidManure7000 = result.WinterLiquidManure7000;
            modelResult.WinterSlopeOver9or12 = result.WinterSlopeOver9or12;
            modelResult.NoRunoffManagementSWQMA = result.NoRunoffManagementSWQMA;
            modelResult.IsManureAppliedWithRRestriction = result.IsManureAppliedWithRRestriction;
            modelResult.IsManureAppliedWithWRestriction = result.IsManureAppliedWithWRestriction;
            modelResult.IsSoilTstGT200ppm = result.IsSoilTstGT200ppm;
            modelResult.IsSWQMASpreadingStrategySelected = result.IsSWQMASpreadingStrategySelected;
            modelResult.HasRestrictionProblems = result.HasRestrictionProblems;
            modelResult.IncorpNotPossibleNoTill = result.IncorpNotPossibleNoTill;
            modelResult.SoilTestDataTooOld = result.SoilTestDataTooOld;
            modelResult.CheckWSoilManureApp = result.CheckWSoilManureApp;
            modelResult.CheckRSoilManureApp = result.CheckRSoilManureApp;
            modelResult.WCSNoManureAppliedRateGT60 = result.WCSNoManureAppliedRateGT60;
            modelResult.WCSNoSolidManureAppliedSlopeGT9 = result.WCSNoSolidManureAppliedSlopeGT9;
            modelResult.WCSNoManureAppliedTillage = result.WCSNoManureAppliedTillage;
            modelResult.WCSNoManureAppliedSlopeGT2 = result.WCSNoManureAppliedSlopeGT2;
            modelResult.WCSNoManureAppliedSlopeGT6 = result.WCSNoManureAppliedSlopeGT6;
            modelResult.WCSNoManureAppliedSlopeGT2NoContour = result.WCSNoManureAppliedSlopeGT2NoContour;
            modelResult.WCSNoManureAppliedSlopeGT6NoContour = result.WCSNoManureAppliedSlopeGT6NoContour;
            modelResult.WCSNoSolidManureDMLT20 = result.WCSNoSolidManureDMLT20;
            modelResult.WCSNoLiquidManureApplied = result.WCSNoLiquidManureApplied;
            // Clearing InvalidModel lets IsInvalidModel treat this year as valid again, unless the
            // InvalidSoilLoss or InvalidPI values copied alongside are set.
            modelResult.InvalidModel = false;
            modelResult.ExcessN = result.ExcessN;
            modelResult.ExcessLevelN = result.ExcessLevelN;
            modelResult.FallExcessN = result.FallExcessN;
            modelResult.ExcessP2O5 = result.ExcessP2O5;
            modelResult.ExcessLevelP2O5 = result.ExcessLevelP2O5;
            modelResult.WinterExcessP2O5 = result.WinterExcessP2O5;
            modelResult.ExcessLevelBalanceTargetP2O5 = result.ExcessLevelBalanceTargetP2O5;
            modelResult.HasRestrictionAppProblems = result.HasRestrictionAppProblems;
            modelResult.BalReqTestP2O5 = result.BalReqTestP2O5;
            modelResult.NRestrictedSoil = result.NRestrictedSoil;
            modelResult.NRestrictionSoilCode = result.NRestrictionSoilCode;
            modelResult.CafoNRestrictedSoil = result.CafoNRestrictedSoil;
            modelResult.CafoNRestrictionSoilCode = result.CafoNRestrictionSoilCode;

            modelResult.SoilTestSampleDensityTooFew = result.SoilTestSampleDensityTooFew;
            modelResult.ExcessNotesN = result.ExcessNotesN;
            // The timestamp uses local time, formatted by DateTime.ToString under the current
            // culture.
            modelResult.ModelUpdateDate = DateTime.Now.ToString();
            modelResult.ExcessProblemsP2O5 = result.ExcessProblemsP2O5;
            modelResult.ExcessNotesP2O5 = result.ExcessNotesP2O5;
            modelResult.AppProblems = result.AppProblems;
            modelResult.CafoProblems = result.CafoProblems;
            modelResult.SpecialProblems = result.SpecialProblems;
            modelResult.RotationalProblems = result.RotationalProblems;
            modelResult.GuidanceMessage = result.GuidanceMessage;
            modelResult.RestrictionProblems = result.RestrictionProblems;
            modelResult.RestrictionNotes = result.RestrictionNotes;
            return modelResult;
        }
        /// <summary>
        /// If an update is forced or the compliance result for the year has been marked invalid, or was
        /// computed on an invalid soil loss or P index (stale after an edit), return true
        /// </summary>
        /// <returns>True if invalid results exist, false otherwise</returns>
        public bool IsInvalidModel(int year)
        {
            // Reads the stored row for the current Model.Farm and Model.Field, so Model must be
            // initialised; the row is used without a null check.
            DejaDAL.ModelResultsCompliance mrc = GetData.Data.getModelResultsCompliance(Model.Farm.ID, Model.Field.ID, year);
            // Any ForceUpdate value other than ModelUpdateType.Invalid returns true on its own.
            // Only when ForceUpdate is Invalid do the row's InvalidModel, InvalidSoilLoss and
            // InvalidPI flags decide the answer.
            return ((ForceUpdate != ModelUpdateType.Invalid) || mrc.InvalidModel || mrc.InvalidSoilLoss || mrc.InvalidPI);
        }

        /// <summary>
        /// Invalidates the complete results for the entire farm.
        /// </summary>
        /// <param name="farm">The current farm</param>
        public override void Invalidate(Farms farm)
        {
            // A null farm is a no-op. Otherwise every field is invalidated and then all cached
            // Results are dropped, not only this farm's entries.
            if (farm == null) { return; }
            foreach (Fields field in Data.getFields(farm.ID))
            {
                Invalidate(field);
            }
            Results.Clear();
        }

        /// <summary>
        /// Marks the compliance results of the field plans matching the start year bounds as invalid.
        /// </summary>
        /// <param name="farm"></param>
        public void InvalidateMin(Farms farm, int startyear,int endyear)
        {
            // Selects the farm's field plans whose StartYear lies in the inclusive range; plans
            // that start before startyear are not touched even if they cover those years.
            List<DejaDAL.FieldPlans> fpList = DataAccess.Data.FieldPlansList.FindAll(
                   delegate(DejaDAL.FieldPlans f) { return f.farmID.Equals(farm.ID) && f.StartYear >= startyear && f.StartYear <= endyear; });
            string newMask = "";
            foreach (DejaDAL.FieldPlans fp in fpList)
            {

                // SetMaskKey sets the compliance invalidation key in each plan's InvalidModel mask
                // while leaving other keys as they were.
                fp.InvalidModel = SnapMath.SetMaskKey(fp.InvalidModel, (int)ModelInvalidationReasons.Compliance, true, ref newMask);
            }
                // Saves the whole field-plan table once after all plans in the range are updated.
                DataAccess.Data.Save(typeof(DejaDAL.FieldPlans));
        }

        /// <summary>
        /// Marks the compliance results of all field plans of the farm as invalid.
        /// </summary>
        /// <param name="farm"></param>
        public void InvalidateMin(Farms farm)
        {
            // Same as the ranged overload, but every field plan of the farm is flagged.
            List<DejaDAL.FieldPlans> fpList = DataAccess.Data.FieldPlansList.FindAll(
                   delegate(DejaDAL.FieldPlans f) { return f.farmID.Equals(farm.ID); });
            string newMask = "";
            foreach (DejaDAL.FieldPlans fp in fpList)
            {

                fp.InvalidModel = SnapMath.SetMaskKey(fp.InvalidModel, (int)ModelInvalidationReasons.Compliance, true, ref newMask);
            }
            DataAccess.Data.Save(typeof(DejaDAL.FieldPlans));
        }

        /// <summary>
        /// Invalidates the results for the given cropyears of all fields for one farm.
        /// </summary>
        /// <param name="farm">The farm with the results to invalidate</param>
        public void Invalidate(Farms farm, int startyear,int endyear)
        {
            // A null farm is a no-op. The inner loop includes both ends, so startyear 3 and
            // endyear 5 invalidate years 3, 4 and 5, and a startyear greater than endyear
            // invalidates nothing.
            if (farm == null) { return; }
            foreach (Fields field in Data.getFields(farm.ID))
            {
                for (int crpyr = startyear; crpyr < (endyear + 1); crpyr++)
                {
                    Invalidate(field, crpyr);
                }
            }
            // Cached Results are cleared after the stored rows are flagged so no stale per-field
            // dictionaries remain.
            Results.Clear();
        }

        /// <summary>
        /// Invalidates the results for all cropyears for a field.
        /// </summary>
        /// <param name="field">The field with the results to invalidate</param>
        public override void Invalidate(Fields field)
        {

            List<DejaDAL.ModelResultsCompliance> mrcs = new List<DejaDAL.ModelResultsCompliance>();
            try
            {
                // Every stored compliance row of the field gets InvalidModel set and its update
                // date replaced with a fixed old value.
                List<DejaDAL.ModelResultsCompliance> allmrcs = GetData.Data.getModelResultsCompliance(field.farmID, field.ID);
                foreach (DejaDAL.ModelResultsCompliance mrc in allmrcs)
                {
                    mrc.ModelUpdateDate = "1981-01-01";
                    mrc.InvalidModel = true;
                }
                DejaDAL.FieldPlans fplan = GetData.Data.getFieldPlans(field.farmID, field.ID);
                // A negative InvalidModel on the field plan is first replaced with 31, and then
                // bit value 16 is ORed in. For example, 0 becomes 16, 5 becomes 21, and -1 becomes
                // 31 (31 already contains 16).
                if(fplan.InvalidModel < 0){fplan.InvalidModel = 31;}
                fplan.ModelUpdateDate = "1981-01-01";
                fplan.InvalidModel |= 16;
                // Compliance rows are saved before field plans. Any exception, including one from
                // either lookup, ends the method silently, so a failure before these calls leaves
                // nothing saved.
                DataAccess.Data.Save(typeof(DejaDAL.ModelResultsCompliance), false);
                DataAccess.Data.Save(typeof(DejaDAL.FieldPlans), false);
            }
            catch 
            { 
            }
        }

        /// <summary>
        /// Invalidates the results for only the specified crop year.
        /// </summary>
        /// <param name="field">The field with the results to invalidate</param>
        /// <param name="planYear">The year of results to invalidate</param>
        public override void Invalidate(Fields field, int planYear)
        {

            List<DejaDAL.ModelResultsCompliance> mrcs = new List<DejaDAL.ModelResultsCompliance>();
            try
            {
                
                // Asking for the range planYear to planYear returns only that year's rows. Each
                // row is flagged invalid and its guidance, warning, CAFO and rotational outputs
                // are cleared, while other result columns are kept.
                foreach (DejaDAL.ModelResultsCompliance mrc in GetData.Data.getModelResultsCompliance(field.farmID, field.ID, planYear, planYear))
                {
                    mrc.InvalidModel = true;
                    mrc.Guidance590Mask = 0;
                    mrc.GuidanceCafoMask = 0;
                    mrc.GuidanceMessage = "";
                    mrc.ProblemsCafoMask = 0;
                    mrc.CafoProblems = "";
                    mrc.Warnings590Mask = 0;
                    mrc.WarningsCafoMask = 0;
                    mrc.RotationalProblems = "";
                }
                // Only the compliance table is saved here; the field plan and cached Results are
                // not changed by this overload.
                DataAccess.Data.Save(typeof(DejaDAL.ModelResultsCompliance), false);
            }
            catch
            {
            }
        }
    }
}
