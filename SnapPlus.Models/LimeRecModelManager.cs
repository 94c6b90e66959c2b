/*
 * Runs the lime recommendation model for each crop year of a farm's fields, or rebuilds results
 * from stored rows when they are still valid. It also writes fresh results back to storage and
 * marks stored results for rerun. UpdateAll calls ModelInit for each field, which loads CropYears,
 * and then Update. Update calls Update(planYear) for each year, which either reruns the model or
 * rebuilds a result from stored ModelResultsLR and SoilTests rows. Results keep these per-year
 * results keyed by field ID. SaveModelResults and the Invalidate overloads share the Data,
 * UpdateData and DataAccess stores.
 */
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlus.Models
{
    using static SnapPlus.GetData;

    /// <summary>
    /// Model, PlanYear, CropYears, Results, ForceUpdate and Data come from the generic base, which
    /// this class fills for the lime model types.
    /// </summary>
    public class LimeRecModelManager : SnapPlusModelManager<LimeRecModel, LimeRecInputParams, LimeRecResultParams>
    {
        private const string className = "LimeRecModelManager ";

        public LimeRecModelManager() : base() { }

        /// <summary>
        /// Model.Init runs only in this overload; the parameterless constructor leaves the model
        /// uninitialised.
        /// </summary>
        public LimeRecModelManager(string lookupDBPath) : base(lookupDBPath)
        {
            Model.Init();
        }

        public override bool ModelInit(Farms farm, Fields field)
        {
            bool b = false;
            try
            {
                Model.Farm = farm;
                Model.Field = field;
                Model.PlanYear = PlanYear;
                // The field plan is used only for the year range in the log message below; an
                // empty plan is replaced with a new one that is never stored.
                FieldPlans fps = Data.getFieldPlans(farm.ID, field.ID);
                if (fps.ID == Guid.Empty)
                {
                    fps = new FieldPlans();
                    fps.ID = Guid.NewGuid();
                }
                CropYears = Data.getCropYears(farm.ID, field.ID);
                if (CropYears.Count == 0)
                {
                    // The logged range ends at StartYear - 1 + RotationLength, so a start of 2020
                    // with a length of 4 gives "2020 - 2023".
                    Syslog.Log.WriteEntry("No cropYears in farm: " + farm.Name + " field: " + field.Name + " for years " + fps.StartYear + " - " + (fps.StartYear - 1 + fps.RotationLength), Syslog.Log.Error);
                }
                // An empty CropYears list is logged but still counts as success; false comes only
                // from an exception.
                b = true;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("Error in ModelInit: " + ex.Message + ex.StackTrace, Syslog.Log.Error);
            }
            return b;
        }

        public override bool Update()
        {
            bool b = true;
            Dictionary<int, SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>> snapModelResultsDict = new Dictionary<int, SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>>();
            if (CropYears != null)
            {
                foreach (CropYears cp in CropYears)
                {
                    // Failed years still run and still get an entry in the dictionary, because &=
                    // only clears the overall flag.
                    b &= Update(cp.CropYear);
                    snapModelResultsDict[cp.CropYear] = Model.Result;
                }
                // The whole per-year dictionary replaces any earlier entry for this field.
                Results[Model.Field.ID] = snapModelResultsDict;
            }
            else
            {
                // Null CropYears means ModelInit never loaded them, for example after an
                // exception.
                b = false;
            }
            return b;
        }

        public override bool Update(int planYear)
        {
            bool b = false;
            // The input is built before the validity check, so both branches attach the same
            // year's input.
            Model.Input = getModelInput(planYear);
            if (IsInvalidModel(planYear))
            {
                try
                {
                    Model.Update();
                    if (Model.Result != null)
                    {
                        Model.Result.RunLog = Model.GetLog();
                        b = true;
                    }
                    else
                    {
                        Syslog.Log.WriteEntry("Problem running LimeRec Model.   Run Log:" + Model.GetLog(), Syslog.Log.Error);
                    }
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry("Error running LimeRec Model. " + ex.Message + ex.StackTrace + " Run Log:" + Model.GetLog(), Syslog.Log.Error);
                }
            }
            else
            {
                // The stored result is looked up by farm, field and year, and the soil test is the
                // one dated by getSoilTestDate for that year.
                ModelResultsLR uf = Data.getModelResultsLR(Model.Farm.ID, Model.Field.ID, planYear);
                SoilTests st = Data.getSoilTestByDate(Model.Farm.ID, Model.Field.ID, Data.getSoilTestDate(Model.Farm.ID, Model.Field.ID, planYear));
                Model.Result = getSnapPlusModelResultLR(uf, st);
                Model.Result.Input = Model.Input;
                // Stored marks the result as coming from storage, so SaveModelResults skips it.
                Model.Result.RunStatus = RunStatusType.ValidModel;
                b = true;
            }
            return b;
        }

        public override bool UpdateAll(Farms farm)
        {
            bool b = true;
            Model.Farm = farm;
            List<Fields> flds = Data.getFields(Model.Farm.ID);
            // Results are cleared once before the loop, so they end up holding only the fields
            // handled in this call.
            Results.Clear();
            foreach (Fields f in flds)
            {
                // ModelInit's return value is ignored; if it failed and left CropYears null,
                // Update returns false for that field.
                ModelInit(Model.Farm, f);
                b &= Update();
            }
            return b;
        }

        public override bool UpdateAll(Farms farm, List<Fields> fields)
        {
            bool b = true;
            Model.Farm = farm;
            Results.Clear();
            foreach (Fields f in fields)
            {
                // Uses the caller's field list instead of querying all fields of the farm.
                ModelInit(Model.Farm, f);
                b &= Update();
            }
            return b;
        }

        public override SnapPlusModelInput<LimeRecInputParams> getModelInput()
        {
            return getModelInput(Model.CropYear);
        }

        private SnapPlusModelInput<LimeRecInputParams> getModelInput(int cropYear)
        {
            // The year is stored on the model before getInputParams is called and stays set
            // afterwards.
            Model.CropYear = cropYear;
            LimeRecInputParams limeRecInputParams = Model.getInputParams();
            return Model.getInput(limeRecInputParams);
        }

        public bool SaveModelResults(List<List<SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>>> snapModelResultsList)
        {
            bool b = true;
            List<ModelResultsLR> updatedMrLRs = new List<ModelResultsLR>();
            // A null or empty list returns false without touching the database.
            if (snapModelResultsList == null || snapModelResultsList.Count == 0) { b = false; }
            else
            {
                foreach (List<SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>> snapModelResults in snapModelResultsList)
                {
                    if (snapModelResults == null)
                    {
                        Syslog.Log.WriteEntry("Save missing LimeRec result for a field", 3);
                        continue;
                    }
                    foreach (SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams> snapModelResult in snapModelResults)
                    {
                        if (snapModelResult == null)
                        {
                            Syslog.Log.WriteEntry("Problem with LimeRec result for a year", Syslog.Log.Error);
                            continue;
                        }
                        // Only freshly computed results are written back. Results rebuilt from
                        // storage carry Stored, so saving them again would only repeat what is
                        // stored.
                        if (snapModelResult.RunStatus == RunStatusType.Success) // don't store results for modelResult data
                        {
                            // Loads the stored row for the result's year, or creates and queues a
                            // new one. It then overwrites the row with the run's values and update
                            // time and clears its InvalidModel flag.
                            ModelResultsLR modelResultLR = convertToModelResultsLR(snapModelResult.Params, getModelResultsLR(snapModelResult));
                            SoilTests soilTest = getModelResultsSoilTests(snapModelResult);
                            //Sometime there is a data problem with the cropyears table, so the joint information fails us when we try to write it - this fixes that
                            if (soilTest == null) { continue; } 
                            soilTest = convertToModelResultsSoilTests(snapModelResult.Params, soilTest);                            
                            updatedMrLRs.Add(modelResultLR);
                        }
                    }
                }
                // Each type is saved once for all fields, and the method succeeds only if both
                // saves return a non-negative count.
                b = UpdateData.Data.SaveToDatabase(typeof(ModelResultsLR)) >= 0;
                b &= UpdateData.Data.SaveToDatabase(typeof(SoilTests)) >= 0;
            }
            return b;
        }

        private SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams> getSnapPlusModelResultLR(ModelResultsLR modelResultLR, SoilTests soilTest)
        {
            SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams> snapResult = new SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>();
            LimeRecResultParams limeRecResults = new LimeRecResultParams();
            // No separate columns are read for AdjLimeRec and FieldLimeRec, so they take AppNI65
            // and RecNI65 from the stored row.
            limeRecResults.AdjLimeRec = modelResultLR.AppNI65;
            limeRecResults.AppNI65 = modelResultLR.AppNI65;
            limeRecResults.BalNI65 = modelResultLR.BalNI65;
            limeRecResults.CropYear = (int)modelResultLR.cropYear;
            limeRecResults.RecNI65 = modelResultLR.RecNI65;
            limeRecResults.Status = modelResultLR.Status;
            limeRecResults.FieldLimeRec = modelResultLR.RecNI65;
            limeRecResults.FirstValidYear = soilTest.FirstValidYear;
            limeRecResults.HasPotatoes = soilTest.HasPotatoes;
            limeRecResults.LastLimeYear = soilTest.LastLimeYear;
            limeRecResults.MinApp = soilTest.MinApp;
            limeRecResults.TargetpH = soilTest.TargetpH;
            snapResult.Params = limeRecResults;
            return snapResult;
        }

        private ModelResultsLR getModelResultsLR(SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams> result)
        {
            ModelResultsLR modelResultLR = Data.getModelResultsLR(result.Input.FarmID, result.Input.FieldID, result.Input.Year);
            // A null row or an empty ID means nothing is stored for that year, so a row is built
            // from the run's values and queued with AddToList.
            if (modelResultLR == null || modelResultLR.ID == Guid.Empty)
            {
                if (modelResultLR == null) { modelResultLR = new ModelResultsLR(); }
                modelResultLR.ID = Guid.NewGuid();
                modelResultLR.farmID = result.Input.FarmID;
                modelResultLR.fieldID = result.Input.FieldID;
                modelResultLR.cropYear = result.Input.Year;
                // The crop year ID is looked up again so the new row links to its crop year.
                modelResultLR.cropYearID = Data.getCropYear(modelResultLR.farmID, modelResultLR.fieldID, modelResultLR.cropYear).ID;
                modelResultLR.AppNI65 = result.Params.AppNI65;
                modelResultLR.BalNI65 = result.Params.BalNI65;
                modelResultLR.RecNI65 = result.Params.RecNI65;
                modelResultLR.Status = result.Params.Status;
                UpdateData.Data.AddToList(modelResultLR, true);
            }
            return modelResultLR;
        }

        //Our strategy here is to only update the soiltests if it is greater than our first valid year, so the inputs should not change!
        private SoilTests getModelResultsSoilTests(SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams> result)
        {
            CropYears cp = Data.getCropYear(result.Input.FarmID, result.Input.FieldID, result.Input.Year);
            SoilTests st = null;
            // When no crop year exists, st stays null and the caller skips the result.
            if (cp.ID != Guid.Empty)
            {
                st = Data.getSoilTestByID(result.Input.FarmID, result.Input.FieldID, cp.soilTestID);
                if (st.ID == Guid.Empty) { return null; } //To prevent possible multiple reference errors
            }
            return st;
        }

        private ModelResultsLR convertToModelResultsLR(LimeRecResultParams result, ModelResultsLR modelResult)
        {
            modelResult.InvalidModel = false;
            // ModelUpdateDate is stored as a string in the local machine's DateTime format.
            modelResult.ModelUpdateDate = DateTime.Now.ToString();
            modelResult.AppNI65 = result.AppNI65;
            modelResult.BalNI65 = result.BalNI65;
            modelResult.RecNI65 = result.RecNI65;
            modelResult.Status = result.Status;
            modelResult.Notes = result.Notes;
            return modelResult;
        }

        //We are using this function to save memory,  we are only saving the changed object
        private SoilTests convertToModelResultsSoilTests(LimeRecResultParams result, SoilTests soilTest)
        {
            // FirstValidYear is always copied, while the other soil test fields are copied only
            // from the first valid year onward.
            soilTest.FirstValidYear = result.FirstValidYear;
            // With FirstValidYear 2022, a result for 2021 changes only FirstValidYear, and a
            // result for 2023 updates every field.
            if (result.CropYear >= result.FirstValidYear)
            {
                soilTest.HasPotatoes = result.HasPotatoes;
                soilTest.FirstValidYear = result.FirstValidYear;
                soilTest.LastLimeYear = result.LastLimeYear;
                soilTest.AdjLimeRec = result.AdjLimeRec;
                // When FieldLimeRec is 0 or less, AdjLimeRec takes its place if positive. For
                // example, -1 with an AdjLimeRec of 2.5 gives 2.5, and -1 with 0 gives 0. This
                // also changes the passed result object.
                if (result.FieldLimeRec <= 0 && result.AdjLimeRec > 0)
                {
                    result.FieldLimeRec = result.AdjLimeRec;
                }
                else if (result.FieldLimeRec <= 0)
                {
                    result.FieldLimeRec = 0;
                }
                soilTest.FieldLimeRec = result.FieldLimeRec;
                soilTest.MinApp = result.MinApp;
                soilTest.TargetpH = result.TargetpH;
            }
            return soilTest;
        }

        public bool IsInvalidModel(int year)
        {
            ModelResultsLR modelResultsLR = null;
            try
            {
                modelResultsLR = Data.getModelResultsLR(Model.Farm.ID, Model.Field.ID, year);
            }
            catch (Exception ex)
            {
                // On a failed lookup, the error is logged with the field name and the year, and
                // the check goes on with a new row.
                modelResultsLR = new ModelResultsLR();
                string fieldMsg = "  ";
                if (Model != null)
                {
                    fieldMsg += "Field='" + Model.Field.Name + "'";
                }
                else
                {
                    fieldMsg += "Model is null";
                }
                Syslog.Log.WriteEntry(ex.Message + fieldMsg,
                                      "LimeRecModelManager: IsInvalidModel(" + year + ")", Syslog.Log.Error);
            }
            // Any ForceUpdate other than Invalid (the default) forces a rerun regardless of the stored flag. If
            // the lookup throws, a new ModelResultsLR stands in and only its default InvalidModel
            // decides.
            return ForceUpdate != ModelUpdateType.Invalid || modelResultsLR.InvalidModel;
        }

        public override void Invalidate(Farms farm)
        {
            // A null farm returns at once, and Results stay as they are.
            if (farm == null)
            {
                return;
            }
            foreach (Fields f in Data.getFields(farm.ID))
            {
                // Each field's Invalidate saves on its own, and the saves below cover the whole
                // farm once more.
                Invalidate(f);
            }
            DataAccess.Data.Save(typeof(ModelResultsLR), false);
            DataAccess.Data.Save(typeof(FieldPlans), false);
            // Results are cleared so cached results are not reused after invalidation.
            Results.Clear();
        }

        public override void Invalidate(Fields field)
        {
            try
            {
                List<ModelResultsLR> mrLRs = Data.getModelResultsLR(field.farmID, field.ID);
                foreach (ModelResultsLR mr in mrLRs)
                {
                    // The old date and the InvalidModel flag together mark every stored year of
                    // the field for a rerun.
                    mr.ModelUpdateDate = "1981-01-01";
                    mr.InvalidModel = true;
                    FieldPlans fp = Data.getFieldPlans(field.farmID, field.ID);
                    // A negative value is first replaced with 31, and then bit 8 is set. For
                    // example, -1 becomes 31, 0 becomes 8 and 3 becomes 11. The plan is updated
                    // only if at least one result row exists.
                    if (fp.InvalidModel < 0) { fp.InvalidModel = 31; }
                    fp.InvalidModel |= 8;
                    fp.ModelUpdateDate = "1981-01-01";
                }
            }
            catch { }
            DataAccess.Data.Save(typeof(ModelResultsLR), false);
            DataAccess.Data.Save(typeof(FieldPlans), false);
        }

        public override void Invalidate(Fields field, int planYear)
        {
            try
            {
                // Only the flag is set here, and ModelUpdateDate and the field plan stay
                // unchanged.
                List<ModelResultsLR> mrLRs = Data.getModelResultsLRList(field.farmID, field.ID, planYear);
                foreach (ModelResultsLR mr in mrLRs)
                {
                    mr.InvalidModel = true;
                }
            }
            catch { }
            DataAccess.Data.Save(typeof(ModelResultsLR), false);
        }
    }

    /// <summary>
    /// Plain fields carry one year's lime recommendation between the model, the stored
    /// ModelResultsLR row and the SoilTests row.
    /// </summary>
    public class LimeRecResultParams
    {
        public int FirstValidYear;
        public int CropYear;
        public bool HasPotatoes;
        public int LastLimeYear;
        public double AdjLimeRec;
        public double FieldLimeRec;
        public double MinApp;
        public double TargetpH;
        public double RecNI65;
        public double AppNI65;
        public double BalNI65;
        public string Status;
        public string Notes;
        //Don't pass this item along, it wouldn't be cloned.  Not necesssary.
        public List<string> StatusLog;

        /// <summary>
        /// Lists each public field with a non-null value on its own line, with its name
        /// right-aligned to the longest field name and followed by its value.
        /// </summary>
        public string DumpToText()
        {
            string result = "";
            string rn = "\r\n";
            System.Reflection.FieldInfo[] fields = GetType().GetFields();
            int maxL = 0;
            foreach (System.Reflection.FieldInfo field in fields)
            {
                // The width includes the skipped fields. The longest name, FirstValidYear, has 14
                // characters, so the format becomes "{0,14} ".
                maxL = Math.Max(maxL, field.Name.Length);
            }
            foreach (System.Reflection.FieldInfo field in fields)
            {
                // StatusLog is left out, and so is any field named ModelLR or SoilTests.
                if (field.Name == "ModelLR" || field.Name == "SoilTests" || field.Name == "StatusLog")
                {
                    continue;
                }
                var val = field.GetValue(this);
                String fs = String.Format("{0," + maxL + "} ", field.Name);
                if (val != null)
                {
                    result += fs + (val != null ? val.ToString() : null) + rn;
                }
            }
            return result;
        }

        /// <summary>
        /// Clone one object
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy, so the copy shares the same StatusLog list
            // object.
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Holds one soil test's lime details. The flags start false, the text is empty, testID is
    /// Guid.Empty, and notes and limeCoefs start as new objects.
    /// </summary>
    public class LimeRecSoilTestInfo
    {
        public bool isValid = false;
        public bool isFallTest = false;
        public bool isNew = false;
        public bool limeNeeded = false;
        public int testYear;
        public double plowDepth = 0.0;
        public bool HasPotatoes = false;
        public int LastLimeYear;
        public double AdjLimeRec;
        public double FieldLimeRec;
        public double TargetPh;
        public LimeRecCoeff limeCoefs = new LimeRecCoeff();
        public string subSoilGroup = "";
        public Guid testID = Guid.Empty;
        public List<string> notes = new List<string>();
    }

    /// <summary>
    /// DeltaBelowTarget starts at Double.MinValue, the most negative double, while the other
    /// numbers start at zero.
    /// </summary>
    public class SampleLimeRecResults
    {
        public bool IsValid = false;
        public bool LimeIsNeeded = false;
        public double LimeRec65 = 0;
        public double LimeRec85 = 0;
        public double DeltaBelowTarget = Double.MinValue;
    }

    // micro class used to pass cache results between function calls
    public class SoilTestCache
    {
        /// <summary>
        /// soilTest starts as a new SoilTests object instead of null, so it can be read before a
        /// cached value is stored.
        /// </summary>
        public SoilTests soilTest = new SoilTests();
        public double targetPH = 0.0;
    }

    /// <summary>
    /// LR starts at Double.MinValue, unlike the other numbers, which start at 0.0, and notes starts
    /// as an empty list.
    /// </summary>
    public class SoilTestInfo
    {
        public bool isValid = false;
        public bool limeIsNeeded = false;
        public bool hasPotatoes = false;
        public double plowDepth = 0.0;
        public double pH = 0.0;
        public double WpH = 0.0;
        public double BpH = 0.0;
        public double OM = 0.0;
        public double NI = 0.0;
        public string subSoilGroup = "";
        public double LR = Double.MinValue;
        public List<string> notes = new List<string>();
    }
}
