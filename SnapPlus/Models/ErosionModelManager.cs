/*
 * Builds per-field R2 erosion model inputs from stored farm, field plan, crop year, manure and
 * fertilizer data. It then either reloads stored annual results or runs the wrapped model, and
 * writes results back to the R2 or P-trade result tables. UpdateAll walks a farm's fields one at a
 * time, setting Model.Field before each Update call. Update keeps annual results in the Results
 * cache, keyed by field ID and then by crop year. ModelRunType is shared state read by the input
 * builders, the invalidation methods and IsInvalidModel, so it must be set before any of them run.
 * The Invalidate overloads overwrite stored rows and field plan summaries and raise flags that
 * Update and IsInvalidModel read later to decide whether a run is needed.
 */
using System;
using System.Collections.Generic;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus;
using System.Windows.Forms;
using System.Linq;
using Syslog = SnapPlus.Logging.Syslog;
using Lookup = SnapPlus.GetLookup;
using Parsers = SnapPlus.Utility.Parsers;

namespace SnapPlus.Models
{
    /// <summary>
    /// Wraps one ErosionModel, reached through the inherited Model property, and adds field-level
    /// input building, a cache of annual results, saving of results and invalidation on top of the
    /// generic manager base.
    /// </summary>
    public class ErosionModelManager : SnapPlusModelManager<ErosionModel, R2InputParams, R2ResultParams>, IDisposable
    {
        private const string className = "ErosionModelManager ";
        /// <summary>
        /// Shortcut to the shared GetData.Data instance; every farm, field, plan, crop year and
        /// stored result lookup in this class goes through it.
        /// </summary>
        private static GetData Data { get { return GetData.Data; } }
        /// <summary>
        /// Public field with no default set here. The input builders, Invalidate and IsInvalidModel
        /// all branch on it, so callers set it before building inputs or checking validity.
        /// </summary>
        public ErosionModelRunType ModelRunType;
        /// <summary>
        /// Guards Dispose(bool) so that Model.Dispose is reached at most once per instance, whether
        /// cleanup starts from Dispose or from the finalizer.
        /// </summary>
        private bool _disposed;

        public string DBFile { get; set; }
        /// <summary>
        /// Outer key is a field ID and inner key is a crop year. Update fills one entry per field;
        /// UpdateAll and Invalidate(Farms) clear the whole dictionary first.
        /// </summary>
        public Dictionary<Guid, Dictionary<int, R2AnnualResultParams>> Results = new Dictionary<Guid, Dictionary<int, R2AnnualResultParams>>();

        public ErosionModelManager()
        {
            this._disposed = false;
        }

        /// <summary>
        /// Sets the farm on the Model instance the base class supplies rather than creating a new
        /// one. It also marks the instance as already disposed, so neither Dispose nor the
        /// finalizer will call Model.Dispose for it.
        /// </summary>
        public ErosionModelManager(Farms farm)
        {
            this.Model.Farm = farm;
            this._disposed = true;
        }

        /// <summary>
        /// Creates a fresh ErosionModel from a working directory and a database path; this is the
        /// only constructor here that assigns Model itself.
        /// </summary>
        public ErosionModelManager(string dirPath, string dbPath)
        {
            this.Model = new ErosionModel(dirPath, dbPath);
            this._disposed = false;
        }

        /// <summary>
        /// Passes false so that, when running from the finalizer, the managed Model object is not
        /// touched and only the disposed flag is set.
        /// </summary>
        ~ErosionModelManager()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);

            // Cleanup is already done at this point, so the runtime is told not to queue the
            // finalizer as well.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed)
                return;

            if (disposing)
            {
                // Only an explicit Dispose call reaches here; the finalizer path skips disposing
                // Model because it may already have been collected.
                Model.Dispose();
            }

            this._disposed = true;
        }

        public override bool Init(string lookupDBPath)
        {
            return base.Init(lookupDBPath);
        }

        public override bool ModelInit(Farms farm, Fields field)
        {
            return base.ModelInit(farm, field);
        }

        /// <summary>
        /// Initializes the wrapped model against the lookup database. On failure it shows a
        /// WinForms message box naming the path and then returns false; on success it returns true
        /// without showing anything.
        /// </summary>
        public bool ModelInit(string lookupDBPath, int snapDebug)
        {
            var ok = Model.Init(lookupDBPath);
            if (!ok) MessageBox.Show("Error: ErosionModelManager ModelInit(" + lookupDBPath + ")");
            return ok;
        }

        /// <summary>
        /// Builds R2 parameters for the field using the current ModelRunType and lets
        /// Model.getInput wrap them into the model input object that is returned.
        /// </summary>
        public SnapPlusModelInput<R2InputParams> getModelInput(Fields field)
        {
            SnapPlusModelInput<R2InputParams> modelInput = new SnapPlusModelInput<R2InputParams>();
            R2InputParams _params = getR2InputParams(field, ModelRunType);
            return Model.getInput(_params);
        }

        /// <summary>
        /// Depends on Model.Field having been set beforehand, for example by UpdateAll.
        /// </summary>
        public override SnapPlusModelInput<R2InputParams> getModelInput()
        {
            return getModelInput(Model.Field);
        }

        /// <summary>
        /// Returns one input per field of the farm, in the order Data.getFields yields them.
        /// </summary>
        public List<SnapPlusModelInput<R2InputParams>> getModelInput(Farms farm)
        {
            List<SnapPlusModelInput<R2InputParams>> inputs = new List<SnapPlusModelInput<R2InputParams>>();
            foreach (Fields fld in Data.getFields(farm.ID))
            {
                SnapPlusModelInput<R2InputParams> input = getModelInput(fld);
                inputs.Add(input);
            }
            return inputs;
        }

        /// <summary>
        /// Builds parameters for every field of Model.Farm through the single-argument builder.
        /// That builder always produces full profile inputs, even when ModelRunType is ErosionOnly.
        /// </summary>
        public List<R2InputParams> getR2Inputs()
        {
            List<R2InputParams> list = new List<R2InputParams>();
            foreach (Fields f in Data.getFields(Model.Farm.ID))
            {
                list.Add(getR2InputParams(f));
            }
            return list;
        }

        /// <summary>
        /// The run type chooses how the inputs are shaped. The three profile types call the full
        /// builder, which reads this.ModelRunType rather than the argument. ErosionOnly gets only
        /// farm, soil and slope data, with no annual inputs and a sequence length of 1. Any other
        /// type returns only ModelRunType and ModelType.
        /// </summary>
        private R2InputParams getR2InputParams(Fields field, ErosionModelRunType modelRunType)
        {
            R2InputParams r2Input = new R2InputParams();
            r2Input.ModelRunType = modelRunType;
            // Sequence and trade runs use ErosionSeq; every other run type uses Erosion.
            r2Input.ModelType = modelRunType == ErosionModelRunType.Sequence || modelRunType == ErosionModelRunType.Trade ? SnapPlusModelType.ErosionSeq : SnapPlusModelType.Erosion;
            if (modelRunType == ErosionModelRunType.Normal)
            {   // profile - 1 inputs
                r2Input = getR2InputParams(field);
            }
            else if (modelRunType == ErosionModelRunType.Sequence)
            {
                r2Input = getR2InputParams(field);
            }
            else if (modelRunType == ErosionModelRunType.Trade)
            {
                r2Input = getR2InputParams(field);
            }
            else if (modelRunType == ErosionModelRunType.ErosionOnly)  // Erosion-SL
            {
                // Only this branch and the fall-through case keep the ModelRunType and ModelType
                // set above. The three profile branches replace r2Input with a new object built by
                // the other overload.
                getR2FarmSoilInput(field, r2Input);
                r2Input.AnnualInputs = new List<R2AnnualInputParams>(); // there are no annual inputs for Erosion
                r2Input.SequenceLength = 1;
            }
            return r2Input;
        }

        /// <summary>
        /// Public entry point that builds inputs with this.ModelRunType, so the type branch above
        /// follows the manager's current setting.
        /// </summary>
        public R2InputParams getR2Inputs(Fields field)
        {
            return getR2InputParams(field, this.ModelRunType);
        }

        /// <summary>
        /// Fills farm, field, location, soil and slope data. It reads inputParams.ModelRunType, so
        /// callers must set that property before calling this method; both builders do so.
        /// </summary>
        private void getR2FarmSoilInput(Fields field, R2InputParams inputParams)
        {
            Farms farm = Data.getFarmByID(field.farmID);
            inputParams.FarmID = farm.ID;

            inputParams.FarmName = farm.Name;
            inputParams.FieldID = field.ID;

            inputParams.FieldName = field.Name;
            inputParams.State = field.StateAbbr;
            inputParams.County = field.County;
            // The R2 zone comes from a state and county lookup and is stored as text. The yield
            // factor lookups in the full builder use this value later.
            inputParams.Zone = Lookup.Data.getR2Zone(field.StateAbbr, field.County).ToString();
            inputParams.FieldName = field.Name;
            // Trade runs use the field's Ag soil series and symbol; every other run type uses the
            // plain soil series and symbol.
            inputParams.SoilName = inputParams.ModelRunType == ErosionModelRunType.Trade ? field.SoilSeriesAg : field.SoilSeries;
            inputParams.SoilSymbol = inputParams.ModelRunType == ErosionModelRunType.Trade ? field.SoilSymbolAg : field.SoilSymbol;
            // Trade runs get one synthetic slope segment built from soil lookups, while other run
            // types convert the field's stored slope records.
            inputParams.Slopes = inputParams.ModelRunType == ErosionModelRunType.Trade ? inputParams.getR2Slopes(getSlopesPTrade(field)) : inputParams.getR2Slopes(Data.getSlopes(field.ID));
        }

        /// <summary>
        /// Returns a list with exactly one segment. Its slope and length come from lookups by
        /// county and Ag soil, with the state argument fixed to "WI" instead of field.StateAbbr.
        /// Roughness and depth are set to zero.
        /// </summary>
        private List<AbstractSnapPlus.SlopeRec> getSlopesPTrade(Fields field)
        {
            List<AbstractSnapPlus.SlopeRec> slopes = new List<AbstractSnapPlus.SlopeRec>();
            AbstractSnapPlus.SlopeRec sr = new AbstractSnapPlus.SlopeRec();
            sr.SegmentSlope = Lookup.Data.getR2SoilSlope("WI", field.County, field.SoilSymbolAg, field.SoilSeriesAg);
            sr.SegmentLength = Lookup.Data.getR2SoilSlopeLength("WI", field.County, field.SoilSymbolAg, field.SoilSeriesAg);
            sr.SegmentRoughness = 0.0;
            sr.SegmentDepth = 0.0;
            slopes.Add(sr);
            return slopes;
        }

        /// <summary>
        /// Full builder used by all three profile run types. It assembles soil, contour, filter
        /// strip and one annual entry per crop year, each carrying yield goals, manure and
        /// fertilizer applications.
        /// </summary>
        private R2InputParams getR2InputParams(Fields field)
        {
            // populate inputs for R2
            R2InputParams r2Input = new R2InputParams();
            r2Input.ModelRunType = this.ModelRunType;
            r2Input.ModelType = this.ModelRunType == ErosionModelRunType.Sequence || this.ModelRunType == ErosionModelRunType.Trade ? SnapPlusModelType.ErosionSeq : SnapPlusModelType.Erosion;
            // The field plan supplies contour, filter strip and the rotation window, given as
            // StartYear and RotationLength.
            FieldPlans fieldPlan = Data.getFieldPlans(field.farmID, field.ID);
            Farms farm = Data.getFarmByID(field.farmID);
            getR2FarmSoilInput(field, r2Input);
            r2Input.Contour = fieldPlan.Contour;
            r2Input.FilterStrip = fieldPlan.FilterStrip;

            List<CropYears> crops;
            int startYear = 0;
            int endYear = 0;
            // Sequence and Trade take every crop year from two years before StartYear onward, with
            // no upper bound, and leave endYear at 0. For example, StartYear 2020 selects 2018 and
            // every later year.
            if (this.ModelRunType == ErosionModelRunType.Sequence || this.ModelRunType == ErosionModelRunType.Trade)
            {
                startYear = this.StartYear - 2;
                crops = Data.getCropYears(farm.ID, field.ID).FindAll(cy => { return this.StartYear - 2 <= cy.CropYear; });
            }
            else
            {
                // The rotation window is inclusive. For example, StartYear 2019 with
                // RotationLength 4 gives 2019 to 2022.
                startYear = fieldPlan.StartYear;
                endYear = fieldPlan.StartYear + fieldPlan.RotationLength - 1;
                crops = Data.getCropYears(farm.ID, field.ID, startYear, endYear);
            }
            // For Sequence and Trade the length is the number of crop years found. Otherwise it is
            // the plan's RotationLength, even when fewer crop years exist in the window.
            r2Input.SequenceLength = this.ModelRunType == ErosionModelRunType.Sequence || this.ModelRunType == ErosionModelRunType.Trade ? crops.Count : fieldPlan.RotationLength;

            // sort crops list
            crops = crops.OrderBy(c => c.CropYear).ToList();
            int nManureApps = 0;

            foreach (CropYears cropYear in crops)
            {
                R2AnnualInputParams annualInput = new R2AnnualInputParams();
                annualInput.Crop = cropYear.CropName;
                string a2809crop = Lookup.Data.getA2809Crop(cropYear.CropName, cropYear.CropYear, 2);
                // A second crop is counted only when the lookup for crop position 2 returns a name
                // that is not empty and not "none".
                annualInput.CropCount = Parsers.Data.isEmptyOrNone(a2809crop) ? 1 : 2;
                annualInput.Tillage = Lookup.Data.getCropData_TillageAbbr(cropYear.Tillage);
                annualInput.CropYear = cropYear.CropYear;
                // endYear stays 0 for sequence runs, so endYear < startYear marks every year as in
                // rotation. For a 2019 to 2022 window, only crop years 2019 through 2022 are
                // marked.
                annualInput.CropYearInRotation = endYear < startYear || (startYear <= cropYear.CropYear && cropYear.CropYear <= endYear);
                annualInput.FieldID = cropYear.fieldID;
                annualInput.YieldGoal = Parsers.Data.getYieldGoalData(cropYear.YieldGoal);

                // get Revised Universal Soil Loss equation yield adjustement factors
                double yf1 = Lookup.Data.getR2ManagementYieldFactor(annualInput.Crop, annualInput.Tillage, r2Input.Zone, 1);
                double yf2 = Lookup.Data.getR2ManagementYieldFactor(annualInput.Crop, annualInput.Tillage, r2Input.Zone, 2);

                // adjust yield goal
                var crop1YieldGoal = "NA";
                var crop2YieldGoal = "NA";
                if (annualInput.YieldGoal.Crop1 != null)
                {
                    double ygMinimum = annualInput.YieldGoal.Crop1.Minimum;
                    double ygMaximum = annualInput.YieldGoal.Crop1.Maximum;
                    // double.TryParse sets its out value to 0 when parsing fails, and && stops at
                    // the first failure. So ygMinimum and ygMaximum may end up holding the raw
                    // string values, 0, or the earlier parsed values. The raw values are copied
                    // back only when yf1 is positive, so the scaling below starts from them.
                    if (double.TryParse(annualInput.YieldGoal.Crop1.Min, out ygMinimum) && double.TryParse(annualInput.YieldGoal.Crop1.Max, out ygMaximum) && yf1 > 0.0)
                    {
                        // re-apply original parsed values if they did not make it through rounding in YieldGoalData.Parse(value) so they can be adjusted by the yield factor below.
                        annualInput.YieldGoal.Crop1.Minimum = ygMinimum;
                        annualInput.YieldGoal.Crop1.Maximum = ygMaximum;
                    }

                    // Scaling needs a positive factor other than 1 and a Minimum inside the range
                    // taken from the yield goal text. For example, min 150, max 170 and factor 0.9
                    // give 135 and 153.
                    if (yf1 > 0.0)
                    {
                        double avg = annualInput.YieldGoal.Crop1.Average;
                        if (annualInput.YieldGoal.Crop1.Minimum >= ygMinimum && annualInput.YieldGoal.Crop1.Minimum <= ygMaximum && yf1 != 1.0)
                        {
                            annualInput.YieldGoal.Crop1.Minimum *= yf1; // multiply minimum yield goal by adjustment factor
                            annualInput.YieldGoal.Crop1.Maximum *= yf1; // multiply maximum yield goal by adjustment factor
                        }
                    }
                    // Average is read after scaling and rounded to a whole number, with group
                    // separators, for logging only.
                    crop1YieldGoal = annualInput.YieldGoal.Crop1.Average.ToString("n0");
                }
                if (annualInput.YieldGoal.Crop2 != null)
                {
                    double ygMinimum = annualInput.YieldGoal.Crop2.Minimum;
                    double ygMaximum = annualInput.YieldGoal.Crop2.Maximum;
                    if (double.TryParse(annualInput.YieldGoal.Crop2.Min, out ygMinimum) && double.TryParse(annualInput.YieldGoal.Crop2.Max, out ygMaximum) && yf2 > 0.0)
                    {
                        // re-apply original parsed values if they did not make it through rounding in YieldGoalData.Parse(value) so they can be adjusted by the yield factor below.
                        annualInput.YieldGoal.Crop2.Minimum = ygMinimum;
                        annualInput.YieldGoal.Crop2.Maximum = ygMaximum;
                    }

                    if (yf2 > 0.0)
                    {
                        double avg = annualInput.YieldGoal.Crop2.Average;
                        // Applies the same scaling rule as crop 1, using the second-position
                        // factor yf2.
                        if (annualInput.YieldGoal.Crop2.Minimum >= ygMinimum && annualInput.YieldGoal.Crop2.Minimum <= ygMaximum && yf2 != 1.0 && yf2 > 0.0)
                        {
                            annualInput.YieldGoal.Crop2.Minimum *= yf2; // multiply minimum yield goal by adjustment factor
                            annualInput.YieldGoal.Crop2.Maximum *= yf2; // multiply maximum yield goal by adjustment factor
                        }
                    }
                    crop2YieldGoal = annualInput.YieldGoal.Crop2.Average.ToString("n0");
                }

                Syslog.Log.WriteEntry(true, "+ " + r2Input.FieldName + " " + annualInput.CropYear.ToString() + " crop: " + annualInput.Crop + " tillage: " + annualInput.Tillage + " yield1: " + crop1YieldGoal + " yield2: " + crop2YieldGoal, 3);

                // load manures
                annualInput.ManureApps = this.getManures(field.farmID, field.ID, cropYear.CropYear);
                annualInput.ManureApps.ForEach(manApp =>
                {
                    Syslog.Log.WriteEntry(true, "++ Manure app: " + manApp.ManureType + " " + manApp.Season + " " + manApp.SourceName, 3);
                });
                nManureApps += annualInput.ManureApps.Count;

                // load fertilziers
                annualInput.FertApps = this.getFertilizersR2(1, field, cropYear.CropYear);
                annualInput.FertApps.ForEach(fertApp =>
                {
                    Syslog.Log.WriteEntry(true, "++ Fert app:" + fertApp.sourceName + " " + fertApp.Season, 3);
                });
                nManureApps += annualInput.FertApps.Count;

                r2Input.AnnualInputs.Add(annualInput);
            }

            // fake out a year
            if (r2Input.AnnualInputs.Count == 1)
            {
                R2AnnualInputParams annualInput = (R2AnnualInputParams)r2Input.AnnualInputs[0].Clone();
                annualInput.IsFauxYear = true;
                r2Input.AnnualInputs.Add(annualInput);
            }
            Syslog.Log.WriteEntry(true, "*** Building R2 inputs Field " + r2Input.FieldName + " Soil " + r2Input.SoilSymbol + " rotationLength " + r2Input.SequenceLength.ToString() + " ***", 2);
            return r2Input;
        }

        /// <summary>
        /// Builds and sets Model.Input first. The stored result lookup below uses Model.Farm and
        /// Model.Field instead of the field argument, so callers must point Model.Field at the same
        /// field.
        /// </summary>
        public bool Update(Fields field)
        {
            var ok = true;
            var annualResults = new Dictionary<int, R2AnnualResultParams>();

            Model.Input = getModelInput(field);

            //if results exist in database load them otherwise run model

            if (!isR2CropField(field))
            {
                Invalidate(field);
                // return empty model results, model run fail and log the invalid crops
                Model.Result = new SnapPlusModelResult<R2InputParams, R2ResultParams>();
                Model.Result.Params = new R2ResultParams();
                Model.Result.RunStatus = RunStatusType.Failure;
                foreach (var invalidCrop in getR2InvalidCrops(field))
                {
                    Model.Result.RunLog += invalidCrop + " is not supported in Erosion or PI models" + "\r\n";
                }
                // Returns true even though the status is Failure, so UpdateAll goes on to the next
                // field. Callers must check RunStatus to tell this case apart.
                return true;
            }

            List<ModelResultsR2> modelResults = Data.getModelResultsR2(Model.Farm.ID, Model.Field.ID);
            // One flagged row is enough to rerun the whole field; with no stored rows the model
            // runs too.
            bool modelResultsInvalid = (modelResults == null || modelResults.Count == 0 || modelResults.Exists(item => item.InvalidModel));

            if (!modelResultsInvalid)
            {
                // Stored rows are still valid, so the model is not run. The result is rebuilt from
                // the database rows, one annual entry per row.
                ok = true;

                // R2 model results are valid, create R2 model result from R2 database  model results
                if (this.Results == null)
                    this.Results = new Dictionary<Guid, Dictionary<int, R2AnnualResultParams>>();
                Model.Result = new SnapPlusModelResult<R2InputParams, R2ResultParams>();
                Model.Result.Params = new R2ResultParams();
                Model.Result.Params.AnnualResults = new List<R2AnnualResultParams>();
                foreach (ModelResultsR2 modelResult in modelResults)
                {
                    Model.Result.Params.AnnualResults.Add(getR2AnnualResult(modelResult));
                }
                Model.Result.RunStatus = RunStatusType.ValidModel;  // set model status to reading from database
                foreach (R2AnnualResultParams seasonResult in Model.Result.Params.AnnualResults)
                {
                    // Entries are keyed by crop year, so when two rows share a year, the later one
                    // replaces the earlier one.
                    annualResults[seasonResult.CropYear] = seasonResult;
                }
                this.Results[Model.Input.FieldID] = annualResults;
            }
            else
            {
                // Runs the model. On success its annual results are cached under the result's
                // field ID; on failure the error is logged and false is returned.
                ok = Model.Update();
                if (ok)
                {
                    foreach (R2AnnualResultParams seasonResult in Model.Result.Params.AnnualResults)
                    {
                        annualResults[seasonResult.CropYear] = seasonResult;
                    }
                    this.Results[Model.Result.Input.FieldID] = annualResults;
                }
                else
                    Syslog.Log.WriteEntry("Problem updating erosion model", Syslog.Log.Error);
            }
            return ok;
        }

        public override bool UpdateAll(Farms farm)
        {
            bool ok = true;
            // Sets the farm on the model before fields are listed, because Update and the result
            // lookups read Model.Farm.
            Model.Farm = farm;

            List<Fields> fields = Data.getFields(Model.Farm.ID, true).ToList();
            this.Results.Clear();

            List<R2InputParams> inputs = new List<R2InputParams>();
            foreach (Fields fld in fields)
            {
                foreach (SnapPlusModelInput<R2InputParams> input in getModelInput(farm))
                {
                    inputs.Add(input.Params);
                }
            }
            // Fields are updated one at a time, each after Model.Field is set. The first failed
            // Update stops the loop, so later fields stay unprocessed and Results holds only the
            // fields finished so far.
            foreach (Fields f in fields)
            {
                Model.Field = f;
                ok = Update(f);
                if (!ok)
                {
                    Syslog.Log.WriteEntry("Error in R2 Model Update in farm: " + Model.Farm.Name + " field: " + Model.Field.Name, Syslog.Log.Error);
                    return ok;
                }
            }
            return ok;
        }

        /// <summary>
        /// Same flow as the other overload, but it runs over the caller's field list instead of
        /// loading the farm's fields.
        /// </summary>
        public override bool UpdateAll(Farms farm, List<Fields> fields)
        {
            bool ok = true;
            Model.Farm = farm;
            this.Results.Clear();
            List<R2InputParams> inputs = new List<R2InputParams>();
            foreach (Fields fld in fields)
            {
                foreach (SnapPlusModelInput<R2InputParams> input in getModelInput(farm))
                {
                    inputs.Add(input.Params);
                }
            }

            foreach (Fields f in fields)
            {
                Model.Field = f;
                ok = Update(f);
                if (!ok)
                {
                    Syslog.Log.WriteEntry("Error in R2 Model Update in farm: " + Model.Farm.Name + " field: " + Model.Field.Name, Syslog.Log.Error);
                    return ok;
                }
            }
            return ok;
        }

        /// <summary>
        /// For each result, null results and results with null annual data are logged and skipped.
        /// A negative RunStatus flags the field's stored rows as invalid, any other status except
        /// Success is skipped, and each annual result of a successful run is found or created and
        /// copied. One save for the chosen table follows the loop, and ok becomes false if that
        /// save returns a negative value.
        /// </summary>
        public bool SaveModelResults(List<R2ResultParams> results)
        {
            bool ok = true;
            try
            {
                // The run type is decided once for the whole batch. If any non-null result is a
                // trade or P-trade run, every result is handled as Sequence; otherwise every
                // result is handled as Normal. Because of this, ert only ever holds one of
                // those two values.
                ErosionModelRunType ert = results.Exists(item => item != null && (item.Input.ModelRunType == ErosionModelRunType.Sequence || item.Input.ModelRunType == ErosionModelRunType.Trade)) ? ErosionModelRunType.Sequence : ErosionModelRunType.Normal;
                if ((results == null) || (results.Count == 0))
                {
                    return ok;
                }
                for (int i = 0; i < results.Count; i++)
                {
                    R2ResultParams result = results[i];
                    if ((result == null) || (result.AnnualResults == null))
                    {
                        if (result == null)
                        {
                            Syslog.Log.WriteEntry("Problem saving R2 model results, null result", Syslog.Log.Warning);
                        }
                        else
                        {
                            Syslog.Log.WriteEntry("Problem saving R2 model results, null AnnualResults in field: " + result.Input.FieldName, Syslog.Log.Warning);
                        }
                        continue;
                    }
                    if (result.RunStatus < 0)
                    {
                        // invalidate model results
                        if (ert == ErosionModelRunType.Normal)
                        {
                            // Rows are flagged in memory here; this branch makes no save call of
                            // its own, and the only save comes after the loop.
                            List<ModelResultsR2> modelResults = Data.getModelResultsR2(result.Input.FarmID, result.Input.FieldID).ToList<ModelResultsR2>();
                            foreach (ModelResultsR2 modelResult in modelResults)
                            {
                                modelResult.InvalidModel = true;
                            }
                        }
                        else if (ert == ErosionModelRunType.Sequence || ert == ErosionModelRunType.Trade)
                        {
                            List<ModelResultsR2PTrade> modelResults = Data.getModelResultsR2PTrade(result.Input.FarmID, result.Input.FieldID).ToList<ModelResultsR2PTrade>();
                            modelResults.ForEach(item => item.InvalidModel = true);
                        }
                        continue;
                    }
                    if (result.RunStatus != (int)RunStatusType.Success)
                    {
                        continue;
                    }
                    foreach (R2AnnualResultParams seasonResult in result.AnnualResults)
                    {
                        // Errors are caught per crop year, so one failing year is logged and the
                        // remaining years of the same result are still copied.
                        try
                        {
                            if (ert == ErosionModelRunType.Normal)
                            {
                                ModelResultsR2 modelResult = getModelResultR2(seasonResult);
                                convertToModelResultsR2(seasonResult, modelResult);
                            }
                            else if (ert == ErosionModelRunType.Sequence)
                            {
                                ModelResultsR2PTrade modelResult = getModelResultR2PTrade(seasonResult);
                                convertToModelResultsR2(seasonResult, modelResult);
                            }
                            else if (ert == ErosionModelRunType.Trade)
                            {
                                ModelResultsR2PTrade modelResult = getModelResultR2PTrade(seasonResult);
                                convertToModelResultsR2(seasonResult, modelResult);
                            }
                        }
                        catch (Exception ex)
                        {
                            Syslog.Log.WriteEntry("Problem getting ModelResultsR2 :" + ex.Message + ex.StackTrace, Syslog.Log.Error);
                        }
                    }
                }
                // The table that gets saved follows the batch-wide run type chosen at the start.
                if (ert == ErosionModelRunType.Normal)
                    ok &= UpdateData.Data.SaveToDatabase(typeof(ModelResultsR2)) >= 0;
                else if (ert == ErosionModelRunType.Sequence)
                    ok &= UpdateData.Data.SaveToDatabase(typeof(ModelResultsR2PTrade)) >= 0;
            }
            catch (Exception ex)
            {
                // Any exception outside the per-year handler, including one raised from the save,
                // is logged and makes the method return false.
                Syslog.Log.WriteEntry("Problem saving Erosion Model results: " + ex.Message + ex.StackTrace, Syslog.Log.Error);
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Builds a summary result from values stored on the field plan, with no model run and no
        /// annual results.
        /// </summary>
        public R2ResultParams getR2Result(Fields field)
        {
            R2ResultParams resultParams = new R2ResultParams();
            FieldPlans fieldPlan = Data.getFieldPlans(field.farmID, field.ID);
            resultParams.AveSoilLoss = fieldPlan.ConsSoilLoss;
            resultParams.ManagementDuration = fieldPlan.RotationLength;
            resultParams.NetCFactor = fieldPlan.CFactor;
            resultParams.SedimentDeliveryTotal = fieldPlan.SedDeliveryTotal;
            resultParams.SoilConditioningIndex = fieldPlan.SCI;
            resultParams.SoilTillageIntensityRating = fieldPlan.STIR;
            resultParams.SoilK = fieldPlan.SoilK;
            resultParams.SoilT = fieldPlan.SoilT;
            resultParams.SoilTexture = fieldPlan.SoilTexture;
            resultParams.SoilTillageIntensityRating = fieldPlan.STIR;
            return resultParams;
        }

        /// <summary>
        /// Copies a stored R2 row into an annual result. The stored SpringSurfaceResidueCover
        /// column maps to SpringSurfaceResCov.
        /// </summary>
        public R2AnnualResultParams getR2AnnualResult(ModelResultsR2 modelResultR2)
        {
            R2AnnualResultParams annualResult = new R2AnnualResultParams()
            {
                SoilSymbol = modelResultR2.SoilSymbol,
                CropYear = modelResultR2.cropYear,
                FallCanopyCover = modelResultR2.FallCanopyCover,
                FallCN = modelResultR2.FallCN,
                FallSurfaceCover = modelResultR2.FallSurfaceCover,
                FieldID = modelResultR2.fieldID,
                FrostFreeCN = modelResultR2.FrostFreeCN,
                SedDeliveryClay = modelResultR2.SedDeliveryClay,
                SedDeliveryLargeAgg = modelResultR2.SedDeliveryLargeAgg,
                SedDeliverySand = modelResultR2.SedDeliverySand,
                SedDeliverySilt = modelResultR2.SedDeliverySilt,
                SedDeliverySmallAgg = modelResultR2.SedDeliverySmallAgg,
                SedDeliveryTotal = modelResultR2.SedDeliveryTotal,
                SoilLoss = modelResultR2.SoilLoss,
                SpringCanopyCover = modelResultR2.SpringCanopyCover,
                SpringCN = modelResultR2.SpringCN,
                SpringSurfaceCover = modelResultR2.SpringSurfaceCover,
                SpringSurfaceResCov = modelResultR2.SpringSurfaceResidueCover,
                SummerCanopyCover = modelResultR2.SummerCanopyCover,
                SummerCN = modelResultR2.SummerCN,
                SummerSurfaceCover = modelResultR2.SummerSurfaceCover,
            };
            return annualResult;
        }

        /// <summary>
        /// Same mapping as the overload above, but for rows from the P-trade result table.
        /// </summary>
        public R2AnnualResultParams getR2AnnualResult(ModelResultsR2PTrade modelResultR2)
        {
            R2AnnualResultParams annualResult = new R2AnnualResultParams()
            {
                SoilSymbol = modelResultR2.SoilSymbol,
                CropYear = modelResultR2.cropYear,
                FallCanopyCover = modelResultR2.FallCanopyCover,
                FallCN = modelResultR2.FallCN,
                FallSurfaceCover = modelResultR2.FallSurfaceCover,
                FieldID = modelResultR2.fieldID,
                FrostFreeCN = modelResultR2.FrostFreeCN,
                SedDeliveryClay = modelResultR2.SedDeliveryClay,
                SedDeliveryLargeAgg = modelResultR2.SedDeliveryLargeAgg,
                SedDeliverySand = modelResultR2.SedDeliverySand,
                SedDeliverySilt = modelResultR2.SedDeliverySilt,
                SedDeliverySmallAgg = modelResultR2.SedDeliverySmallAgg,
                SedDeliveryTotal = modelResultR2.SedDeliveryTotal,
                SoilLoss = modelResultR2.SoilLoss,
                SpringCanopyCover = modelResultR2.SpringCanopyCover,
                SpringCN = modelResultR2.SpringCN,
                SpringSurfaceCover = modelResultR2.SpringSurfaceCover,
                SpringSurfaceResCov = modelResultR2.SpringSurfaceResidueCover,
                SummerCanopyCover = modelResultR2.SummerCanopyCover,
                SummerCN = modelResultR2.SummerCN,
                SummerSurfaceCover = modelResultR2.SummerSurfaceCover,
            };
            return annualResult;
        }

        /// <summary>
        /// Looks up the stored row for Model.Farm, the result's field and its crop year. If the
        /// lookup returns null or a row with an empty ID, a row with a new Guid is filled in and
        /// registered through AddToList. When seasonResult or Model.Farm is null, a blank row that
        /// was never registered is returned.
        /// </summary>
        private ModelResultsR2 getModelResultR2(R2AnnualResultParams seasonResult)
        {
            if (seasonResult == null)
            {
                Syslog.Log.WriteEntry("seasonResult is null", Syslog.Log.Error);
                return new ModelResultsR2();
            }
            Farms farm = Model.Farm;
            if (farm == null)
            {
                Syslog.Log.WriteEntry("farm is null", Syslog.Log.Error);
                return new ModelResultsR2();
            }
            string fieldName = "";
            try
            {
                fieldName = Data.getFieldByID(farm.ID, seasonResult.FieldID).Name;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("Problem getting fieldName: " + ex.Message + ex.StackTrace, Syslog.Log.Error);
            }
            ModelResultsR2 modelResultR2 = Data.getModelResultsR2(farm.ID, seasonResult.FieldID, seasonResult.CropYear);
            if ((modelResultR2 == null) || modelResultR2.ID.Equals(Guid.Empty))
            {
                // An existing row with an empty ID is reused and given a new ID; only a null
                // lookup creates a new object.
                if (modelResultR2 == null)
                    modelResultR2 = new ModelResultsR2();
                modelResultR2.ID = Guid.NewGuid();
                modelResultR2.farmID = farm.ID;
                modelResultR2.fieldID = seasonResult.FieldID;
                modelResultR2.SoilSymbol = seasonResult.SoilSymbol;
                modelResultR2.cropYear = seasonResult.CropYear;
                // Links the row to the crop year record for the same farm, field and year.
                modelResultR2.cropYearID = Data.getCropYear(modelResultR2.farmID, modelResultR2.fieldID, modelResultR2.cropYear).ID;
                // add modelResultR to ModelResultsR2 table
                UpdateData.Data.AddToList(modelResultR2, true);
            }
            return modelResultR2;
        }

        /// <summary>
        /// Works like getModelResultR2, but for the P-trade table. Here a new object is created
        /// whenever the lookup returns null or a row with an empty ID, so such a row is never
        /// reused.
        /// </summary>
        private ModelResultsR2PTrade getModelResultR2PTrade(R2AnnualResultParams seasonResult)
        {
            if (seasonResult == null)
            {
                Syslog.Log.WriteEntry("seasonResult is null", Syslog.Log.Error);
                return new ModelResultsR2PTrade();
            }
            Farms farm = Model.Farm;
            if (farm == null)
            {
                Syslog.Log.WriteEntry("farm is null", Syslog.Log.Error);
                return new ModelResultsR2PTrade();
            }
            string fieldName = "";
            try
            {
                fieldName = Data.getFieldByID(farm.ID, seasonResult.FieldID).Name;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("Problem getting fieldName: " + ex.Message + ex.StackTrace, Syslog.Log.Error);
            }
            ModelResultsR2PTrade modelResultR2 = Data.getModelResultsR2PTrade(farm.ID, seasonResult.FieldID, seasonResult.CropYear);
            if ((modelResultR2 == null) || modelResultR2.ID.Equals(Guid.Empty))
            {
                modelResultR2 = new ModelResultsR2PTrade();
                modelResultR2.ID = Guid.NewGuid();
                modelResultR2.farmID = farm.ID;
                modelResultR2.fieldID = seasonResult.FieldID;
                modelResultR2.SoilSymbol = seasonResult.SoilSymbol;
                modelResultR2.cropYear = seasonResult.CropYear;
                modelResultR2.cropYearID = Data.getCropYear(modelResultR2.farmID, modelResultR2.fieldID, modelResultR2.cropYear).ID;
                // add modelResultR to ModelResultsR2 table
                UpdateData.Data.AddToList(modelResultR2, true);
            }
            return modelResultR2;
        }

        /// <summary>
        /// Clears the invalid flag, stamps the current local time as text, and copies every result
        /// value onto the given row. It returns the same object it was given.
        /// </summary>
        private ModelResultsR2 convertToModelResultsR2(R2AnnualResultParams seasonResult, ModelResultsR2 modelResult)
        {
            modelResult.InvalidModel = false;
            modelResult.ModelUpdateDate = DateTime.Now.ToString();
            modelResult.SoilSymbol = seasonResult.SoilSymbol;
            modelResult.SoilLoss = seasonResult.SoilLoss;
            modelResult.SedDeliveryClay = seasonResult.SedDeliveryClay;
            modelResult.SedDeliveryLargeAgg = seasonResult.SedDeliveryLargeAgg;
            modelResult.SedDeliverySand = seasonResult.SedDeliverySand;
            modelResult.SedDeliverySmallAgg = seasonResult.SedDeliverySmallAgg;
            modelResult.SedDeliverySilt = seasonResult.SedDeliverySilt;
            modelResult.SedDeliveryTotal = seasonResult.SedDeliveryTotal;
            modelResult.FallCanopyCover = seasonResult.FallCanopyCover;
            modelResult.FallCN = seasonResult.FallCN;
            modelResult.FallSurfaceCover = seasonResult.FallSurfaceCover;
            modelResult.SpringCanopyCover = seasonResult.SpringCanopyCover;
            modelResult.SpringCN = seasonResult.SpringCN;
            modelResult.SpringSurfaceCover = seasonResult.SpringSurfaceCover;
            modelResult.SpringSurfaceResidueCover = seasonResult.SpringSurfaceResCov;
            modelResult.SummerCanopyCover = seasonResult.SummerCanopyCover;
            modelResult.SummerCN = seasonResult.SummerCN;
            modelResult.SummerSurfaceCover = seasonResult.SummerSurfaceCover;
            modelResult.FrostFreeCN = seasonResult.FrostFreeCN;
            return modelResult;
        }

        /// <summary>
        /// P-trade version of the copy above; the values are copied the same way onto a
        /// ModelResultsR2PTrade row.
        /// </summary>
        private ModelResultsR2PTrade convertToModelResultsR2(R2AnnualResultParams seasonResult, ModelResultsR2PTrade modelResult)
        {
            modelResult.InvalidModel = false;
            modelResult.ModelUpdateDate = DateTime.Now.ToString();
            modelResult.SoilSymbol = seasonResult.SoilSymbol;
            modelResult.SoilLoss = seasonResult.SoilLoss;
            modelResult.SedDeliveryClay = seasonResult.SedDeliveryClay;
            modelResult.SedDeliveryLargeAgg = seasonResult.SedDeliveryLargeAgg;
            modelResult.SedDeliverySand = seasonResult.SedDeliverySand;
            modelResult.SedDeliverySmallAgg = seasonResult.SedDeliverySmallAgg;
            modelResult.SedDeliverySilt = seasonResult.SedDeliverySilt;
            modelResult.SedDeliveryTotal = seasonResult.SedDeliveryTotal;
            modelResult.FallCanopyCover = seasonResult.FallCanopyCover;
            modelResult.FallCN = seasonResult.FallCN;
            modelResult.FallSurfaceCover = seasonResult.FallSurfaceCover;
            modelResult.SpringCanopyCover = seasonResult.SpringCanopyCover;
            modelResult.SpringCN = seasonResult.SpringCN;
            modelResult.SpringSurfaceCover = seasonResult.SpringSurfaceCover;
            modelResult.SpringSurfaceResidueCover = seasonResult.SpringSurfaceResCov;
            modelResult.SummerCanopyCover = seasonResult.SummerCanopyCover;
            modelResult.SummerCN = seasonResult.SummerCN;
            modelResult.SummerSurfaceCover = seasonResult.SummerSurfaceCover;
            modelResult.FrostFreeCN = seasonResult.FrostFreeCN;
            return modelResult;
        }

        /// <summary>
        /// A null farm is ignored. Otherwise each field is invalidated, and each of those calls
        /// saves on its own, before a general save runs and the cache is cleared.
        /// </summary>
        public override void Invalidate(Farms farm)
        {
            if (farm == null) return;
            foreach (Fields field in Data.getFields(farm.ID))
            {
                this.Invalidate(field);
            }
            DataAccess.Data.Save(false);
            this.Results.Clear();
        }

        public override void Invalidate(Fields field)
        {
            List<ModelResultsR2> modelResults1982 = new List<ModelResultsR2>();
            try
            {
                // The query passes Guid.Empty as the farm argument. Any exception is swallowed,
                // which leaves the list empty so that only the field plan is reset.
                modelResults1982 = Data.getModelResultsR2(Guid.Empty, field.ID);
            }
            catch (Exception) { }

            // Every stored R2 row of the field is flagged invalid, and each result value is
            // overwritten with -9999. P-trade rows are not touched here.
            foreach (ModelResultsR2 modelResult1982 in modelResults1982)
            {
                modelResult1982.ModelUpdateDate = "1981-01-01";
                modelResult1982.InvalidModel = true;

                modelResult1982.FallCanopyCover = -9999;
                modelResult1982.FallCN = -9999;
                modelResult1982.FallSurfaceCover = -9999;
                modelResult1982.FrostFreeCN = -9999;
                modelResult1982.SedDeliveryClay = -9999;
                modelResult1982.SedDeliveryLargeAgg = -9999;
                modelResult1982.SedDeliverySand = -9999;
                modelResult1982.SedDeliverySilt = -9999;
                modelResult1982.SedDeliverySmallAgg = -9999;
                modelResult1982.SedDeliveryTotal = -9999;
                modelResult1982.SoilLoss = -9999;
                modelResult1982.SpringCanopyCover = -9999;
                modelResult1982.SpringCN = -9999;
                modelResult1982.SpringSurfaceCover = -9999;
                modelResult1982.SummerCanopyCover = -9999;
                modelResult1982.SummerCN = -9999;
                modelResult1982.SummerSurfaceCover = -9999;
                modelResult1982.SpringSurfaceResidueCover = -9999;

            }
            // The field plan's summary values are overwritten with -9999 as well, after its
            // invalid flags are raised.
            FieldPlans fieldPlan = Data.getFieldPlans(field.farmID, field.ID);
            // InvalidModel is a set of bit flags. A negative value is first replaced by 31, and
            // then bit 1 (Normal) or 128 (any other run type) is added. Example: -1 becomes 31,
            // which stays 31 for Normal and becomes 159 otherwise. A value of 0 becomes 1 or
            // 128.
            if (fieldPlan.InvalidModel < 0)
                fieldPlan.InvalidModel = 31;
            fieldPlan.InvalidModel |= (ModelRunType == ErosionModelRunType.Normal) ? 1 : 128;
            fieldPlan.ModelUpdateDate = "1981-01-01";
            fieldPlan.CFactor = -9999;
            fieldPlan.ConsSoilLoss = -9999;
            fieldPlan.SCI = -9999;
            fieldPlan.SedDeliveryTotal = -9999;
            fieldPlan.STIR = -9999;
            // Both tables are saved here, so a single field can be invalidated without any later
            // save call.
            DataAccess.Data.Save(typeof(ModelResultsR2), false);
            DataAccess.Data.Save(typeof(FieldPlans), false);
        }

        /// <summary>
        /// Flags only R2 rows for the given year and later; P-trade rows are not touched. The field
        /// plan changes only for Normal and only when the year is inside the rotation window.
        /// Example: with a 2019 to 2022 window, 2021 sets bit 1, while 2023 leaves the plan as it
        /// was.
        /// </summary>
        public override void Invalidate(Fields field, int year)
        {
            List<ModelResultsR2> modelResults = new List<ModelResultsR2>();
            try
            {
                // Selects rows for the given year and later, ordered by year; a failed query
                // leaves the list empty.
                modelResults = Data.getModelResultsR2(Guid.Empty, field.ID).FindAll(f => { return f.cropYear >= year; }).OrderBy(o => o.cropYear).ToList();
            }
            catch (Exception) { }
            foreach (ModelResultsR2 modelResult in modelResults)
            {
                modelResult.InvalidModel = true;

                modelResult.FallCanopyCover = -9999;
                modelResult.FallCN = -9999;
                modelResult.FallSurfaceCover = -9999;
                modelResult.FrostFreeCN = -9999;
                modelResult.SedDeliveryClay = -9999;
                modelResult.SedDeliveryLargeAgg = -9999;
                modelResult.SedDeliverySand = -9999;
                modelResult.SedDeliverySilt = -9999;
                modelResult.SedDeliverySmallAgg = -9999;
                modelResult.SedDeliveryTotal = -9999;
                modelResult.SoilLoss = -9999;
                modelResult.SpringCanopyCover = -9999;
                modelResult.SpringCN = -9999;
                modelResult.SpringSurfaceCover = -9999;
                modelResult.SummerCanopyCover = -9999;
                modelResult.SummerCN = -9999;
                modelResult.SummerSurfaceCover = -9999;
            }
            if (ModelRunType == ErosionModelRunType.Normal)
            {
                FieldPlans fieldPlan = Data.getFieldPlans(field.farmID, field.ID);
                int startYear = fieldPlan.StartYear;
                int endYear = fieldPlan.StartYear + fieldPlan.RotationLength - 1;
                if (startYear <= year && year <= endYear)
                {
                    fieldPlan.InvalidModel |= 1;
                    fieldPlan.CFactor = -9999;
                    fieldPlan.ConsSoilLoss = -9999;
                    fieldPlan.SCI = -9999;
                    fieldPlan.SedDeliveryTotal = -9999;
                    fieldPlan.STIR = -9999;
                }
            }
            // Both tables are saved even when no row or plan value changed.
            DataAccess.Data.Save(typeof(ModelResultsR2), false);
            DataAccess.Data.Save(typeof(FieldPlans), false);
        }

        /// <summary>
        /// True means the model must run. That is the case when an update is forced, when there are
        /// no stored rows (Normal counts only rows inside the rotation window), when plan bit 1
        /// is set for Normal, or when any counted row is flagged invalid.
        /// </summary>
        public bool IsInvalidModel(Fields field)
        {
            // A forced update always counts as invalid, and no data is read in that case.
            if (this.ForceUpdate == ModelUpdateType.Force)
                return true;
            bool loadR2FromDatabase = false;
            if (ModelRunType == ErosionModelRunType.Normal)
            {
                FieldPlans fieldPlan = Data.getFieldPlans(field.farmID, field.ID);
                int startYear = fieldPlan.StartYear;
                int endYear = fieldPlan.StartYear + fieldPlan.RotationLength - 1;
                // Only rows inside the inclusive rotation window count. For a 2019 to 2022 window,
                // a stored 2023 row is ignored.
                List<ModelResultsR2> modelResults = Data.getModelResultsR2(field.farmID, field.ID).FindAll(r => { return startYear <= r.cropYear && r.cropYear <= endYear; });
                if (modelResults != null && modelResults.Count > 0)
                {
                    // The plan's bit 1 is checked first. For example, InvalidModel 31 or 159 gives
                    // true without scanning the rows, while 128 leaves bit 1 clear, so the rows'
                    // own flags decide.
                    loadR2FromDatabase = ((fieldPlan.InvalidModel & 1) > 0);
                    loadR2FromDatabase = loadR2FromDatabase ? loadR2FromDatabase : modelResults.Exists(item => item.InvalidModel);
                }
                else loadR2FromDatabase = true;
            }
            else
            {
                // Non-Normal run types consult only the P-trade rows and ignore the field plan's
                // flags.
                List<ModelResultsR2PTrade> modelResults = Data.getModelResultsR2PTrade(field.farmID, field.ID).ToList();
                if (modelResults != null && modelResults.Count > 0)
                {
                    loadR2FromDatabase = modelResults.Exists(item => item.InvalidModel);
                }
                else loadR2FromDatabase = true;
            }
            return loadR2FromDatabase;
        }
    }
}
