/*
 * Computes per-soil-sample nitrogen, P2O5, K2O and lime recommendations for one field and plan
 * year, building on the nutrient-balance model's inputs. PrecisionRecsModelManager sets the farm
 * and field and checks that the plan year falls inside the field plan's rotation. It then builds
 * the input by converting the NutBalModelManager's input into PrecisionRecsInputParams and
 * attaching the samples of its soil test, and runs PrecisionRecsModel.Update. Update copies the
 * credit values into a fresh result and calls getSoilSampleRec for each sample. That method
 * resolves the sample's soil symbol, redoes the soil lookups when the symbol differs from the
 * field's, and adds one result row per crop. The manager also keeps running P2O5 and K2O
 * carry-overs and overwrites stored results with -9999 values when invalidating.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Syslog = SnapPlus.Logging.Syslog;

using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;

namespace SnapPlus.Models
{
    /// <summary>
    /// Nutrient-balance inputs plus the list of soil samples; neither constructor fills
    /// SoilSamples, so callers such as getInputParams and the manager's getInput assign it.
    /// </summary>
    public class PrecisionRecsInputParams : NutBalInputParams
    {
        /// <summary>
        /// getSoilSampleRec writes into these objects directly, setting SoilSymbol, the Rec*
        /// values, RecNI65/RecNI85 and GeoFeature, so the list carries the results after a run.
        /// </summary>
        public List<SoilTestSamples> SoilSamples;

        public PrecisionRecsInputParams() : base() { }

        /// <summary>
        /// Copies the listed NutBalInputParams members one at a time. Any member not assigned here
        /// keeps whatever the base constructor gives it, so a new nutrient-balance input must be
        /// added to this list to reach the precision model.
        /// </summary>
        public PrecisionRecsInputParams (NutBalInputParams nbInputParams) : base()
        {
            this.a2809Crop1 = nbInputParams.a2809Crop1;
            this.a2809Crop2 = nbInputParams.a2809Crop2;
            this.CropName = nbInputParams.CropName;
            this.CropYears = nbInputParams.CropYears;
            this.FertApps = nbInputParams.FertApps;
            this.kInterp1 = nbInputParams.kInterp1;
            this.kInterp2 = nbInputParams.kInterp2;
            this.LegumeCreditDensity = nbInputParams.LegumeCreditDensity;
            this.LegumeCreditRegrowth = nbInputParams.LegumeCreditRegrowth;
            this.ManureApps = nbInputParams.ManureApps;
            this.pInterp1 = nbInputParams.pInterp1;
            this.pInterp2 = nbInputParams.pInterp2;
            this.pkCropDemand1 = nbInputParams.pkCropDemand1;
            this.pkCropDemand2 = nbInputParams.pkCropDemand2;
            this.PlanFertCreditK2O = nbInputParams.PlanFertCreditK2O;
            this.PlanFertCreditN = nbInputParams.PlanFertCreditN;
            this.PlanFertCreditP2O5 = nbInputParams.PlanFertCreditP2O5;
            this.PlanManureCreditK2O = nbInputParams.PlanManureCreditK2O;
            this.PlanManureCreditN = nbInputParams.PlanManureCreditN;
            this.PlanManureCreditP2O5 = nbInputParams.PlanManureCreditP2O5;
            this.prevA2809Crop = nbInputParams.prevA2809Crop;
            this.Prior1LegumeCreditN = nbInputParams.Prior1LegumeCreditN;
            this.Prior1ManureCreditK2O = nbInputParams.Prior1ManureCreditK2O;
            this.Prior1ManureCreditN = nbInputParams.Prior1ManureCreditN;
            this.Prior1ManureCreditP2O5 = nbInputParams.Prior1ManureCreditP2O5;
            this.Prior2ManureCreditK2O = nbInputParams.Prior2ManureCreditK2O;
            this.Prior2ManureCreditN = nbInputParams.Prior2ManureCreditN;
            this.Prior2ManureCreditP2O5 = nbInputParams.Prior2ManureCreditP2O5;
            this.SoilSymbol = nbInputParams.SoilSymbol;
            this.SoilSeries = nbInputParams.SoilSeries;
            this.SpecialK2O = nbInputParams.SpecialK2O;
            this.SpecialN = nbInputParams.SpecialN;
            this.SpecialP2O5 = nbInputParams.SpecialP2O5;
            this.SubsoilGroup = nbInputParams.SubsoilGroup;
            this.SubsoilGroupP = nbInputParams.SubsoilGroupP;
            this.yieldGoalLow1 = nbInputParams.yieldGoalLow1;
            this.yieldGoalLow2 = nbInputParams.yieldGoalLow2;
            this.yieldPotential1 = nbInputParams.yieldPotential1;
            this.yieldPotential2 = nbInputParams.yieldPotential2;
            this.CarryoverP2O5 = nbInputParams.CarryoverP2O5;
            this.CarryoverK2O = nbInputParams.CarryoverK2O;
        }

        public class PrecisionRecID
        {
            public Guid ID { get; set; }
            public Int32 CropYear { get; set; }
            /// <summary>
            /// It is possible to have multiple crop years with the same ID. Need year and Yield Goal to uniquely identify the record.
            /// </summary>
            public string YieldGoal { get; set; }

            public PrecisionRecID() { }
        }

    }

    /// <summary>
    /// One run for a single field and plan year; the manager sets Farm, Field, CropYear and Input
    /// before calling Update.
    /// </summary>
    public class PrecisionRecsModel : SnapPlusModel<PrecisionRecsInputParams, PrecisionRecsResultParams>
    {
        /// <summary>
        /// When Update returns false, the manager appends each of these strings to the result's
        /// RunLog.
        /// </summary>
        public List<string> LogMessage = new List<string>();      // Log messages

        /// <summary>
        /// Used here only as the source of the base inputs in getInputParams.
        /// </summary>
        NutBalModel nbModel;

        public PrecisionRecsModel() : base()
        {
            nbModel = new NutBalModel();
        }

        /// <summary>
        /// The nutrient-balance inputs plus the soil samples of the year's soil test.
        /// </summary>
        public override PrecisionRecsInputParams getInputParams()
        {
            // Converts the nutrient-balance inputs, then looks up this field's crop-year record
            // for CropYear and loads the samples of that record's soil test, so Farm, Field and
            // CropYear must be set first.
            PrecisionRecsInputParams inputParams = new PrecisionRecsInputParams(nbModel.getInputParams());
            CropYears cropYear = GetData.Data.getCropYear(Farm.ID, Field.ID, CropYear);
            inputParams.SoilSamples = GetData.Data.getSoilSamplesList(Farm.ID, Field.ID, cropYear.soilTestID);

            return inputParams;
        }

        public override SnapPlusModelInput<PrecisionRecsInputParams> getInput()
        {
            return base.getInput();
        }

        public override SnapPlusModelInput<PrecisionRecsInputParams> getInput(PrecisionRecsInputParams inputParams)
        {
            return base.getInput(inputParams);
        }

        /// <summary>
        /// The value returned is whatever base.Update returned; the samples are processed either
        /// way. Result is rebuilt on each call, so rows from an earlier run are not kept.
        /// </summary>
        public override bool Update()
        {
            bool bReturn = base.Update();
            SnapPlusModelInput<PrecisionRecsInputParams> input = this.Input;

            Result = new SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>();
            Result.Params = new PrecisionRecsResultParams(input);

            Result.Input = input;

            AbstractSnapPlus.NPKValues results = new AbstractSnapPlus.NPKValues();
            List<string> cropColumns = new List<string>();

            CropYears cropYearOne = input.Params.CropYears[0];
            SoilTests soilTest = input.Params.SoilTest;
            int year = input.Year;

            string cropName = input.Params.CropName;
            string crop1 = input.Params.a2809Crop1;
            string crop2 = input.Params.a2809Crop2;
            string prevCropName = input.Params.prevA2809Crop;
            string yieldGoalLow1 = input.Params.yieldGoalLow1;
            string yieldGoalLow2 = input.Params.yieldGoalLow2;
            string yieldPotential1 = input.Params.yieldPotential1;
            string yieldPotential2 = input.Params.yieldPotential2;
            int pkCropDemand1 = input.Params.pkCropDemand1;
            int pkCropDemand2 = input.Params.pkCropDemand2;
            string pInterp1 = input.Params.pInterp1;
            string pInterp2 = input.Params.pInterp2;
            string kInterp1 = input.Params.kInterp1;
            string kInterp2 = input.Params.kInterp2;
            double pTest = input.Params.soilTestP;
            double kTest = input.Params.soilTestK;
            double omTest = input.Params.soilTestOM;
            string subsoilGroup = input.Params.SubsoilGroup;
            string subsoilGroupP = input.Params.SubsoilGroupP;


            // This appears to be the same for all soil samples, so do it here for now.
            bool legCredit = input.Params.LegumeCreditDensity == 0 && input.Params.LegumeCreditRegrowth == 0 ? false : true;

            // Credits pass from input to result unchanged; this model does not recompute them.
            Result.Params.PlanManureCreditN = input.Params.PlanManureCreditN;
            Result.Params.PlanManureCreditP2O5 = input.Params.PlanManureCreditP2O5;
            Result.Params.PlanManureCreditK2O = input.Params.PlanManureCreditK2O;
            Result.Params.PlanFertCreditN = input.Params.PlanFertCreditN;
            Result.Params.PlanFertCreditP2O5 = input.Params.PlanFertCreditP2O5;
            Result.Params.PlanFertCreditK2O = input.Params.PlanFertCreditK2O;
            Result.Params.Prior1LegumeCreditN = input.Params.Prior1LegumeCreditN;
            Result.Params.Prior1ManureCreditN = input.Params.Prior1ManureCreditN;
            Result.Params.Prior1ManureCreditP2O5 = input.Params.Prior1ManureCreditP2O5;
            Result.Params.Prior1ManureCreditK2O = input.Params.Prior1ManureCreditK2O;
            Result.Params.Prior2ManureCreditN = input.Params.Prior2ManureCreditN;
            Result.Params.Prior2ManureCreditP2O5 = input.Params.Prior2ManureCreditP2O5;
            Result.Params.Prior2ManureCreditK2O = input.Params.Prior2ManureCreditK2O;

            double specialN = input.Params.SpecialN;
            double specialP2O5 = input.Params.SpecialP2O5;
            double specialK2O = input.Params.SpecialK2O;

            // Creates the row list when the result-params constructor has left it unset, so
            // AddRange below has a target.
            if (Result.Params.SoilTestResults == null)
            {
                Result.Params.SoilTestResults = new List<PrecisionRecsSoilTestResult>();
            }

            // Each sample adds one row for crop 1, plus one for crop 2 unless crop 2 is "None".
            // For example, 3 samples with two crops give 6 rows, in sample order.
            foreach (SoilTestSamples s in Input.Params.SoilSamples)
            {
                Result.Params.SoilTestResults.AddRange(getSoilSampleRec(s));
            }
            
            return bReturn;
        }

        /// <summary>
        /// Builds the result rows for one sample. Soil-dependent values start as the field's and
        /// are looked up again only when the sample's soil symbol differs from the field's. Rates
        /// use the sample's own OM, P, K and pH, and lime comes from getLimeRec.
        /// </summary>
        private List<PrecisionRecsSoilTestResult> getSoilSampleRec(SoilTestSamples s)
        {
            List<PrecisionRecsSoilTestResult> results = new List<PrecisionRecsSoilTestResult>();

            CropYears cropYearOne = Input.Params.CropYears[0];
            int cropYear = cropYearOne.CropYear;

            // The test is read by the sample's own farm, field and test IDs; its TestDate goes
            // into each row and it drives the lime calculation.
            SoilTests soilTest = GetData.Data.getSoilTestByID(s.farmID, s.fieldID, s.testID);

            // Set the field plan scenario.  Use same logic as in precision recommendations model controller.
            // Updated 1/12/2017: Update the soil type for this sample if it is different than the one of record
            Fields field = GetData.Data.getFieldByID(s.farmID, s.fieldID);
            Farms farm = GetData.Data.getFarmByID(s.farmID);
            // List.Find returns the first map point whose field ID and sample name both match, or
            // null when none does.
            mapSoilSamplePoints ssp = GetData.Data.getMapSoilSamplePointsList().Find(
                delegate (mapSoilSamplePoints f) { return f.fieldID.Equals(field.ID) && f.SampleName.Equals(s.Name); });
            // Soil symbol precedence: the map point's symbol, then the sample's own non-blank
            // symbol, then the field's symbol from the input.
            if (ssp != null)
            {
                s.SoilSymbol = ssp.SoilSymbol;
            } else
            {
                if (string.IsNullOrWhiteSpace(s.SoilSymbol))
                {
                    s.SoilSymbol = Input.Params.SoilSymbol;
                }
            }

            // Defaults are the field-level values from the input, kept when the sample shares the
            // field's soil symbol.
            string soilSymbol = Input.Params.SoilSymbol;
            string SoilSeries = Input.Params.SoilSeries;
            string subsoilGroup = Input.Params.SubsoilGroup;
            string subsoilGroupP = Input.Params.SubsoilGroupP;
            string yieldPotential1 = Input.Params.yieldPotential1;
            string yieldPotential2 = Input.Params.yieldPotential2;

            // string.Equals here is ordinal and case-sensitive, so symbols that differ only in
            // case still trigger the lookups below.
            if (!s.SoilSymbol.Equals(Input.Params.SoilSymbol))
            {
                soilSymbol = s.SoilSymbol;

                //
                // We need the series name (matching type), so base this on data in the r2soils.
                //
                SoilSeries = Input.Params.SoilSeries;
                // Use the field soil type if the input soil type is blank
                if (string.IsNullOrWhiteSpace(Input.Params.SoilSeries))
                {
                    // Falls back to the field record's series when the input carries no series.
                    SoilSeries = field.SoilSeriesAg;
                }
                // Fetches the R2 soils rows for the literal state "WI", the field's county and the
                // sample's symbol.
                List<SoilsData_R2Soils> r2Soils = GetLookup.Data.getR2Soils("WI", field.County, s.SoilSymbol);
                // Keeps the current series if any row's series name starts with it, ignoring case.
                // Otherwise it takes the first row's series. With no rows at all, the series is
                // left as is. Example: series "abc" and rows "Abc loam" and "Xyz" keeps "abc";
                // rows "Xyz" and "Def" switch it to "Xyz".
                if (r2Soils.Find(delegate (SoilsData_R2Soils f) { return f.SeriesName.StartsWith(SoilSeries, StringComparison.OrdinalIgnoreCase); }) == null && r2Soils.Count > 0)
                {
                    SoilSeries = r2Soils[0].SeriesName;
                }

                // Both subsoil groups use the sample's soil symbol and the resolved series. The P
                // group also depends on the sample's pH and on whether the first crop year is
                // irrigated.
                subsoilGroup = GetLookup.Data.getSoilsData_SubsoilGroup(field.StateAbbr, field.County, SoilSeries, soilSymbol, cropYear);
                subsoilGroupP = GetLookup.Data.getSoilsData_SubSoilGroupP("WI", field.County, SoilSeries, soilSymbol, cropYear, s.pH, cropYearOne.IsIrrigated);

                // Yield potential is looked up separately for each crop; both values are then
                // passed by ref to getNRec, which may change them.
                yieldPotential1 = GetLookup.Data.getSoilYieldPotential(field.StateAbbr, field.County, soilSymbol, SoilSeries, Input.Params.a2809Crop1, cropYear);
                yieldPotential2 = GetLookup.Data.getSoilYieldPotential(field.StateAbbr, field.County, soilSymbol, SoilSeries, Input.Params.a2809Crop2, cropYear);
            }

            // Need to use SSP values either way
            double recN = getNRec(Input.Params.a2809Crop1, Input.Params.prevA2809Crop, Input.Params.yieldGoalLow1, ref yieldPotential1, cropYearOne, s.OM, s.P, (cropYearOne.PriceRatio), (cropYearOne.MRTNRange));
            // Crop 2's N rate treats crop 1 as its previous crop, while crop 1's rate uses the
            // plan's previous crop. Both use the sample's OM and P and the first crop year's
            // PriceRatio and MRTNRange.
            double rec2N = getNRec(Input.Params.a2809Crop2, Input.Params.a2809Crop1, Input.Params.yieldGoalLow2, ref yieldPotential2, cropYearOne, s.OM, s.P, (cropYearOne.PriceRatio), (cropYearOne.MRTNRange));

            // P2O5 rates feed getMiscData_PKInterp with the P subsoil group and the sample's P,
            // and pass its result to getCropData_P2O5rec. The interpolation takes the first crop
            // year, while the rate lookup takes Input.Year.
            double recP2O5 = GetLookup.Data.getCropData_P2O5rec(Input.Params.a2809Crop1, Input.Year, Input.Params.yieldGoalLow1, subsoilGroup,
                            GetLookup.Data.getMiscData_PKInterp(cropYear, Input.Params.pkCropDemand1, subsoilGroupP, "P", s.P));
            double rec2P2O5 = GetLookup.Data.getCropData_P2O5rec(Input.Params.a2809Crop2, Input.Year, Input.Params.yieldGoalLow2, subsoilGroup,
                            GetLookup.Data.getMiscData_PKInterp(cropYear, Input.Params.pkCropDemand2, subsoilGroupP, "P", s.P));
            // K2O rates use the general subsoil group for both the interpolation and the rate
            // lookup, with the sample's K value.
            double recK2O = GetLookup.Data.getCropData_K2Orec(Input.Params.a2809Crop1, Input.Year, Input.Params.yieldGoalLow1, subsoilGroup,
                            GetLookup.Data.getMiscData_PKInterp(cropYear, Input.Params.pkCropDemand1, subsoilGroup, "K", s.K));
            double rec2K2O = GetLookup.Data.getCropData_K2Orec(Input.Params.a2809Crop2, Input.Year, Input.Params.yieldGoalLow2, subsoilGroup,
                            GetLookup.Data.getMiscData_PKInterp(cropYear, Input.Params.pkCropDemand2, subsoilGroup, "K", s.K));

            // Storing the rates on the sample makes them travel with the input's SoilSamples list
            // as well as in the rows.
            s.RecN = recN;
            s.RecP2O5 = recP2O5;
            s.RecK2O = recK2O;
            s.RecCrop2N = rec2N;
            s.RecCrop2P2O5 = rec2P2O5;
            s.RecCrop2K2O = rec2K2O;
            s.RecNI65 = getLimeRec(soilTest, s);
            s.RecNI85 = s.RecNI65 * 0d;
            if (ssp != null)
            {
                s.GeoFeature = ssp.GeoFeature;
            }

            // The crop 1 row is added for every sample, carrying its yield goal, crop demand, the
            // N/P2O5/K2O rates and the 65 lime value.
            results.Add(new PrecisionRecsSoilTestResult(s.Name, soilTest.TestDate, 0d, 0d, Input.Params.a2809Crop1, Input.Params.yieldGoalLow1, Input.Params.pkCropDemand1,
                new AbstractSnapPlus.NPKValues(recN, recP2O5, recK2O, 0d), s.RecNI65));
            // The literal "None" means no second crop; the check is case-sensitive.
            if (Input.Params.a2809Crop2 != "None")
            {
                results.Add(new PrecisionRecsSoilTestResult(s.Name, soilTest.TestDate, 0d, 0d, Input.Params.a2809Crop2, Input.Params.yieldGoalLow2, Input.Params.pkCropDemand2,
                    new AbstractSnapPlus.NPKValues(rec2N, rec2P2O5, rec2K2O, 0d), s.RecNI65));
            }

            return results;
        }


        /// <summary>
        /// Runs LimeRecModel for one sample and returns only its LimeRec65. When the sample has pH
        /// at or above 6.6, BpH below 1, and a rounded target gap of at most 0.2, it uses 6.7 as
        /// BpH for the calculation. The sample's own BpH is then put back.
        /// </summary>
        private double getLimeRec(SoilTests st, SoilTestSamples s)
        {
            double recN_65 = 0;
            LimeRecModel limeRecModel = new LimeRecModel();
            SampleLimeRecResults Results;

            // If pH is > 6.6 and BpH is 0, and target is less than 0.2 use a BpH of 6.7 for the calculation.
            double tpH = s.BpH;
            // The gap is target pH minus sample pH; with target 6.8 and pH 6.6 the raw double can
            // come out slightly off 0.2.
            double pHdiff = st.TargetpH - s.pH;
            //Fix logic errors as found with floating point comparisons. 1/27/2017
            pHdiff = Math.Round(pHdiff, 1, MidpointRounding.AwayFromZero);

            // Example: pH 6.7, BpH 0, target 6.9: the gap rounds to 0.2, so BpH becomes 6.7 for
            // the calculation. With target 7.0 the gap is 0.3, and BpH 0 is used as is.
            if (s.pH >= 6.6 && s.BpH < 1 && pHdiff <= 0.2d) s.BpH = 6.7;

            limeRecModel.calcSampleLimeRec(st, s, out Results);

            // Restores the saved BpH so the temporary 6.7 does not stay on the sample.
            s.BpH = tpH;

            recN_65 = Results.LimeRec65;

            return recN_65;
        }

    }

    /// <summary>
    /// Drives PrecisionRecsModel for one field or all fields of a farm. ModelInit sets the context
    /// and crop years, and Update builds the input and runs the model. It also tracks carry-over
    /// values and writes invalidation markers into stored results.
    /// </summary>
    public class PrecisionRecsModelManager : SnapPlusModelManager<PrecisionRecsModel, PrecisionRecsInputParams, PrecisionRecsResultParams>
    {
        const string className = "PrecisionRecsModelManager ";

        NutBalModelManager nutBalMgr;

        /// <summary>
        /// Reset to 0 by ModelInit and after a failed Update. After a successful run they take the
        /// result's carry-over, clamped at 0; for example, -12 becomes 0 and 35 stays 35.
        /// </summary>
        public  double CarryOverP2O5 = 0;       // Updated when model is run.  Maintains the running carry over value.
        public double CarryOverK2O = 0;         // Updated when model is run.  Maintains the running carry over value.

        public PrecisionRecsModelManager() : base()
        {
            nutBalMgr = new NutBalModelManager();
        }

        /// <summary>
        /// Returns false and logs when any of these holds: farm or field is null or has an empty
        /// ID, Model is null, the field plan is missing or has an empty ID, the plan year is
        /// outside the rotation, no crop years are found, or any exception occurs. It returns true
        /// only when crop years exist for PlanYear.
        /// </summary>
        public override bool ModelInit(Farms farm, Fields field)
        {
            bool bReturn = false;
            if (farm == null || farm.ID.Equals(Guid.Empty))
            {
                Syslog.Log.WriteEntry("PrecisionRecsModelManager::ModelInit(): ", "farm is null or empty", Syslog.Log.Error);
                return bReturn;
            }
            if (field == null || field.ID.Equals(Guid.Empty))
            {
                Syslog.Log.WriteEntry("PrecisionRecsModelManager::ModelInit(): ", "field is null or empty", Syslog.Log.Error);
                return bReturn;
            }

            // A missing nutrient-balance manager is rebuilt rather than treated as an error, and a
            // warning is logged.
            if (nutBalMgr == null)
            {
                Syslog.Log.WriteEntry("PrecisionRecsModelManager::ModelInit(): ", "nutBalMgr is null", Syslog.Log.Warning);
                nutBalMgr = new NutBalModelManager();
            }

            try
            {
                // The nutrient-balance manager is initialized first so its input matches this
                // field when getModelInput runs.
                this.nutBalMgr.ModelInit(farm, field);

                if (this.Model != null)
                {
                    this.Model.Farm = farm;
                    this.Model.Field = field;
                    this.Model.PlanYear = this.PlanYear;
                    this.Model.SoilErosionOnly = this.SoilLossOnlyMode;
                }
                else
                {
                    Syslog.Log.WriteEntry("PrecisionRecsModelManager::ModelInit(): ", "Model is null or empty", Syslog.Log.Error);
                    return bReturn;
                }
                this.CarryOverK2O = 0;
                this.CarryOverP2O5 = 0;
            }
            catch (Exception e)
            {
                Syslog.Log.WriteEntry(e.Message, "PrecisionRecsModelManager::ModelInit(MODEL) - Field: " + field.Name, Syslog.Log.Error);
                return bReturn;
            }

            int firstYear = 0, lastYear = 0;
            try
            {
                FieldPlans fieldPlan = GetData.Data.getFieldPlans(farm.ID, field.ID);
                if (fieldPlan == null || fieldPlan.ID.Equals(Guid.Empty))
                {
                    Syslog.Log.WriteEntry("PrecisionRecsModelManager::ModelInit() - fieldPlan is null or empty; field: " + field.Name, Syslog.Log.Error);
                    return false;
                }
                firstYear = fieldPlan.StartYear;
                // The rotation covers RotationLength years starting at StartYear; for example,
                // 2020 with length 4 gives 2020 through 2023.
                lastYear = firstYear + fieldPlan.RotationLength - 1;
            }
            catch (Exception e)
            {
                Syslog.Log.WriteEntry("PrecisionRecsModelManager::ModelInit(fieldPlan) - Field: " + field.Name, e.Message, Syslog.Log.Error);
                return bReturn;
            }

            try
            {
                if (firstYear <= PlanYear && PlanYear <= lastYear)
                {
                    // Start and end are both PlanYear, so only the plan year's crop years are
                    // loaded.
                    this.CropYears = GetData.Data.getCropYears(farm.ID, field.ID, PlanYear, PlanYear);
                }
                else
                {
                    // An empty list makes the check below log a warning and return false.
                    this.CropYears = new List<CropYears>();
                }

                if (this.CropYears == null || this.CropYears.Count <= 0)
                {
                    Syslog.Log.WriteEntry("PrecisionRecsModelManager::ModelInit(NO CropYears) - Field: " + field.Name, " Years " + firstYear.ToString() + " - " + lastYear.ToString() + " PlanYear=" + PlanYear.ToString(), Syslog.Log.Warning);
                    // This does not really mean its a bad model
                    return false;
                }

                bReturn = true;
            }
            catch (Exception e)
            {
                Syslog.Log.WriteEntry("PrecisionRecsModelManager::ModelInit(CropYears) - Field: " + field.Name + " Years " + firstYear.ToString() + " - " + lastYear.ToString(), e.Message, Syslog.Log.Error);
            }

            return bReturn;
        }

        /// <summary>
        /// Set the planning year for the Precision recommendations.  This is either the crop year 1 yield, or the average of year 1 and 2 for continuous.
        /// </summary>
        /// <param name="planYear"></param>
        /// <returns></returns>
        public bool SetPlanYear(int planYear)
        {
            bool bResult = true;

            try
            {
                // Only stores the year; the model is not rerun until Update is called.
                this.PlanYear = planYear;

            } catch (Exception e)
            {
                bResult = false;
                Syslog.Log.WriteEntry(e.Message, "PrecisionRecsModelManager::SetPlanYear("+planYear.ToString()+")", Syslog.Log.Error);
            }
            return bResult;
        }

        public override bool Init(string lookupDBPath)
        {
            return base.Init(lookupDBPath);
        }

        /// <summary>
        /// Builds the precision input from the nutrient-balance manager's current input. Update
        /// sets that manager's Farm, Field and CropYear just before calling this.
        /// </summary>
        public override SnapPlusModelInput<PrecisionRecsInputParams> getModelInput()
        {
            SnapPlusModelInput<NutBalInputParams> input = nutBalMgr.getModelInput();
            PrecisionRecsInputParams pInput = new PrecisionRecsInputParams(input.Params);
            SnapPlusModelInput<PrecisionRecsInputParams> pRInput = getInput(input);

            AbstractSnapPlus.NPKValues results = new AbstractSnapPlus.NPKValues();
            List<string> cropColumns = new List<string>();

            SoilTests soilTest = new SoilTests();

            return pRInput;
        }

        /// <summary>
        /// Copies farm, field, crop-year ID, name and year from the nutrient-balance input, then
        /// converts its params. It loads samples using that input's SoilTest ID, which the
        /// converting constructor does not copy. InRotation is not set here; Update sets it
        /// afterwards.
        /// </summary>
        private SnapPlusModelInput<PrecisionRecsInputParams> getInput(SnapPlusModelInput<NutBalInputParams> input)
        {
            SnapPlusModelInput<PrecisionRecsInputParams> pInput =
                new SnapPlusModelInput<PrecisionRecsInputParams>();

            pInput.FarmID = input.FarmID;
            pInput.FieldID = input.FieldID;
            pInput.FieldName = input.FieldName;
            pInput.CropYearID = input.CropYearID;
            pInput.Year = input.Year;
            pInput.Params = new PrecisionRecsInputParams(input.Params);

            pInput.Params.SoilSamples = GetData.Data.getSoilSamplesList(input.FarmID, input.FieldID, input.Params.SoilTest.ID);

            return pInput;
        }

        /// <summary>
        /// Points both this model and the nutrient-balance model at the given farm, field and year,
        /// then runs the year overload.
        /// </summary>
        public override bool Update(Farms farm, Fields field, Int32 planYear)
        {
            this.PlanYear = planYear;
            this.Model.Farm = farm;
            this.Model.Field = field;
            this.Model.CropYear = planYear;
            this.nutBalMgr.Model.Farm = this.Model.Farm;
            this.nutBalMgr.Model.Field = this.Model.Field;
            this.nutBalMgr.Model.CropYear = this.Model.CropYear;
            return Update(planYear);
        }

        /// <summary>
        /// Returns false without running when Farm or Field is null or has an empty ID. Otherwise
        /// it rebuilds the input, runs the model and updates the carry-overs from the outcome.
        /// </summary>
        public override bool Update(Int32 planYear)
        {
            if (this.Model.Farm == null || this.Model.Field == null)
            {
                return false;
            }
            if (this.Model.Farm.ID == Guid.Empty || this.Model.Field.ID == Guid.Empty)
            {
                return false;
            }

            // This qualifies the model to run
            this.nutBalMgr.Model.CropYear = this.Model.CropYear = planYear;
            this.PlanYear = planYear;
            this.Model.CropYear = planYear;
            // Input is rebuilt on every call, so it reflects the current stored data for this
            // field and year.
            this.Model.Input = this.getModelInput();
            this.Model.Input.InRotation = this.Model.InRotation;
            bool bModelResult = this.Model.Update();

            if (!bModelResult)
            {
                // Forces a negative status: Math.Min with -1 turns 0 or any positive value into -1
                // and keeps an existing lower value such as -3. The model's log messages are then
                // appended to RunLog and written to the system log.
                this.Model.Result.RunStatus = (RunStatusType)  Math.Min(-1, (int)this.Model.Result.RunStatus);
                if (this.Model.Result.RunLog == null) this.Model.Result.RunLog = "";
                this.Model.LogMessage.ForEach(delegate (String message) { this.Model.Result.RunLog += message; });
                SnapPlus.Logging.Syslog.Log.WriteEntry("Error in Model.Update in farm: " + this.Model.Farm.Name + " field: " + this.Model.Field.Name + "  for " + planYear.ToString() + this.Model.Result.RunLog, 3);
                this.CarryOverK2O = 0;
                this.CarryOverP2O5 = 0;
                return bModelResult;
            }
            // A successful run marks the result valid before the carry-overs are read from it.
            this.Model.Result.RunStatus = RunStatusType.ValidModel;
            this.CarryOverK2O = Math.Max(this.Model.Result.Params.CarryoverK2O, 0);
            this.CarryOverP2O5 = Math.Max(this.Model.Result.Params.CarryoverP2O5, 0);

            return bModelResult;

        }

        /// <summary>
        /// Runs UpdateAll over every field the data layer returns for the farm.
        /// </summary>
        public override bool UpdateAll(Farms farm)
        {
            List<Fields> fields = GetData.Data.getFields(farm.ID).ToList();
            return UpdateAll(farm, fields);
        }

        /// <summary>
        /// Clears Results, then initializes and updates each field in turn. Every field is
        /// processed even after a failure; &amp;= makes the return true only if every Update
        /// returned true.
        /// </summary>
        public override bool UpdateAll(Farms farm, List<Fields> fields)
        {
            bool bReturn = true;
            this.Model.Farm = farm;

            this.Results.Clear();
            foreach (Fields field in fields)
            {
                ModelInit(this.Model.Farm, field);
                bReturn &= Update();
            }
            return bReturn;
        }

        public bool IsInvalidModel(Int32 year)
        {
            return true;
        }

        /// <summary>
        /// Does nothing for a null farm. Otherwise it invalidates each field, then saves once with
        /// Save(false) and clears the cached results.
        /// </summary>
        public override void Invalidate(Farms farm)
        {
            if (farm == null) { return; }
            // Invalidate fields
            List<Fields> fields = GetData.Data.getFields(farm.ID);
            foreach (Fields field in fields)
            {
                Invalidate(field);
            }

            DataAccess.Data.Save(false);
            this.Results.Clear();
        }

        /// <summary>
        /// Two independent steps, each of whose exceptions is caught and dropped. First, every
        /// stored nutrient-management result for the field gets InvalidModel set and its values
        /// overwritten with -9999; second, the field plan's balances get the same treatment. Only
        /// the farm overload calls Save afterward.
        /// </summary>
        public override void Invalidate(Fields field)
        {
            Farms farm = Model.Farm;

            try
            {
                ModelResultsNM modelResult;
                // Changes are made on the objects the data layer returns; nothing here saves them.
                foreach (ModelResultsNM modelResult2 in GetData.Data.getModelResultsNM(field.farmID, field.ID))
                {
                    modelResult = modelResult2;
                    modelResult.InvalidModel = true;
                    modelResult.BalK2O = -9999D;
                    modelResult.BalP2O5 = -9999D;
                    modelResult.CropRemovalK2O = -9999D;
                    modelResult.CropRemovalP2O5 = -9999D;
                    modelResult.NetRecK2O = -9999D;
                    modelResult.NetRecN = -9999D;
                    modelResult.NetRecP2O5 = -9999D;
                    modelResult.PlanFertCreditK2O = -9999D;
                    modelResult.PlanFertCreditN = -9999D;
                    modelResult.PlanFertCreditP2O5 = -9999D;
                    modelResult.PlanManureCreditK2O = -9999D;
                    modelResult.PlanManureCreditN = -9999D;
                    modelResult.PlanManureCreditP2O5 = -9999D;
                    modelResult.Prior1LegumeCreditN = -9999D;
                    modelResult.Prior1ManureCreditK2O = -9999D;
                    modelResult.Prior1ManureCreditN = -9999D;
                    modelResult.Prior1ManureCreditP2O5 = -9999D;
                    modelResult.Prior2ManureCreditK2O = -9999D;
                    modelResult.Prior2ManureCreditN = -9999D;
                    modelResult.Prior2ManureCreditP2O5 = -9999D;
                    modelResult.RecCrop2K2O = -9999D;
                    modelResult.RecCrop2N = -9999D;
                    modelResult.RecCrop2P2O5 = -9999D;
                    modelResult.RecK2O = -9999D;
                    modelResult.RecN = -9999D;
                    modelResult.RecP2O5 = -9999D;
                    modelResult.TotalCreditsK2O = -9999D;
                    modelResult.TotalCreditsN = -9999D;
                    modelResult.TotalCreditsP2O5 = -9999D;
                    modelResult.TotalNeedsK2O = -9999D;
                    modelResult.TotalNeedsN = -9999D;
                    modelResult.TotalNeedsP2O5 = -9999D;
                }
            }
            catch
            {
            }
            try
            {
                FieldPlans fieldPlan = GetData.Data.getFieldPlans(field.farmID, field.ID);
                // OR-ing in 4 sets that bit and keeps the others; a value of 1 becomes 5. If no
                // field plan comes back, the exception is caught and ignored.
                fieldPlan.InvalidModel |= 4;
                fieldPlan.BalK2O = -9999D;
                fieldPlan.BalP2O5 = -9999D;
                fieldPlan.BalReqTestP2O5 = "";
                fieldPlan.BalTargetP2O5 = -9999D;
                fieldPlan.FertAppsK2O = -9999D;
                fieldPlan.FertAppsP2O5 = -9999D;
                fieldPlan.ManureAppsK2O = -9999D;
                fieldPlan.ManureAppsP2O5 = -9999D;
                fieldPlan.RemovalK2O = -9999D;
                fieldPlan.RemovalP2O5 = -9999D;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as the field overload but limited to one year's result, which is skipped when it is
        /// null or has an empty ID. This overload also overwrites the PriorCarryover values.
        /// </summary>
        public override void Invalidate(Fields field, int year)
        {
            Farms farm = Model.Farm;

            try
            {
                ModelResultsNM modelResult = GetData.Data.getModelResultsNM(field.farmID, field.ID, year);
                if (modelResult != null)
                {
                    if (!modelResult.ID.Equals(Guid.Empty))
                    {
                        modelResult.InvalidModel = true;
                        modelResult.BalK2O = -9999D;
                        modelResult.BalP2O5 = -9999D;
                        modelResult.CropRemovalK2O = -9999D;
                        modelResult.CropRemovalP2O5 = -9999D;
                        modelResult.NetRecK2O = -9999D;
                        modelResult.NetRecN = -9999D;
                        modelResult.NetRecP2O5 = -9999D;
                        modelResult.PlanFertCreditK2O = -9999D;
                        modelResult.PlanFertCreditN = -9999D;
                        modelResult.PlanFertCreditP2O5 = -9999D;
                        modelResult.PlanManureCreditK2O = -9999D;
                        modelResult.PlanManureCreditN = -9999D;
                        modelResult.PlanManureCreditP2O5 = -9999D;
                        modelResult.PriorCarryoverK2O = -9999D;
                        modelResult.PriorCarryoverP2O5 = -9999D;
                        modelResult.Prior1LegumeCreditN = -9999D;
                        modelResult.Prior1ManureCreditK2O = -9999D;
                        modelResult.Prior1ManureCreditN = -9999D;
                        modelResult.Prior1ManureCreditP2O5 = -9999D;
                        modelResult.Prior2ManureCreditK2O = -9999D;
                        modelResult.Prior2ManureCreditN = -9999D;
                        modelResult.Prior2ManureCreditP2O5 = -9999D;
                        modelResult.RecCrop2K2O = -9999D;
                        modelResult.RecCrop2N = -9999D;
                        modelResult.RecCrop2P2O5 = -9999D;
                        modelResult.RecK2O = -9999D;
                        modelResult.RecN = -9999D;
                        modelResult.RecP2O5 = -9999D;
                        modelResult.TotalCreditsK2O = -9999D;
                        modelResult.TotalCreditsN = -9999D;
                        modelResult.TotalCreditsP2O5 = -9999D;
                        modelResult.TotalNeedsK2O = -9999D;
                        modelResult.TotalNeedsN = -9999D;
                        modelResult.TotalNeedsP2O5 = -9999D;
                    }
                }
            }
            catch
            {
            }
            try
            {
                FieldPlans fieldPlan = GetData.Data.getFieldPlans(field.farmID, field.ID);
                fieldPlan.InvalidModel |= 4;
                fieldPlan.BalK2O = -9999D;
                fieldPlan.BalP2O5 = -9999D;
                fieldPlan.BalReqTestP2O5 = "";
                fieldPlan.BalTargetP2O5 = -9999D;
                fieldPlan.FertAppsK2O = -9999D;
                fieldPlan.FertAppsP2O5 = -9999D;
                fieldPlan.ManureAppsK2O = -9999D;
                fieldPlan.ManureAppsP2O5 = -9999D;
                fieldPlan.RemovalK2O = -9999D;
                fieldPlan.RemovalP2O5 = -9999D;
                return;
            }
            catch
            {
                return;
            }
        }

        // Append a message to the model run log
        private void AppendRunLog(string message)
        {
            // Adding to a null RunLog yields just the message, since C# string concatenation
            // treats null as empty.
            Model.Result.RunLog += message;
        }
    }

    /// <summary>
    /// Flat record for one sample-and-crop recommendation, with the test date as text, yield goal
    /// values, rates, lime values and coordinates.
    /// </summary>
    public class PrecisionRecsModelResultSimple
    {
        public string Field { get; set; }
        public Int32 Year { get; set; }

        public string SampleName { get; set; }
        public string TestDate { get; set; }     // Strip time - this is messing up Excel display
        public string Crop { get; set; }
        public string YieldRange { get; set; }
        public double YG { get; set; }
        public double YGLow { get; set; }
        public double YGHigh { get; set; }
        public double pkCropDemand { get; set; }
        public double P2O5 { get; set; }
        public double K2O { get; set; }
        public double NI65 { get; set; }
        public double NI85 { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>
    /// Nutrient-balance results plus one PrecisionRecsSoilTestResult row per sample and crop.
    /// </summary>
    public class PrecisionRecsResultParams : NutBalResultParams
    {
        public List<PrecisionRecsSoilTestResult> SoilTestResults { get; set; }

        public PrecisionRecsResultParams() : base() { }

        /// <summary>
        /// Copies crop 1's P/K crop demand and the input carry-overs; the manager reads
        /// CarryoverP2O5 and CarryoverK2O back from here after a successful run. SoilTestResults is
        /// filled by Update.
        /// </summary>
        public PrecisionRecsResultParams(SnapPlusModelInput<PrecisionRecsInputParams> input) : base()
        {
            this.CropDemandPK = input.Params.pkCropDemand1;
            this.CarryoverP2O5 = input.Params.CarryoverP2O5;
            this.CarryoverK2O = input.Params.CarryoverK2O;
        }
    }
}
