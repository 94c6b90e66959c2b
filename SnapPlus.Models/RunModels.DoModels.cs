/*
 * Runs farm models for a list of fields and gathers their output, mostly as dictionaries keyed by
 * field ID and then crop year. Erosion inputs take one of two paths. The distributed runner is
 * scheduled, launched and polled while progress is reported. The sequential path builds one
 * ErosionModel per input, and the distributed path passes one or two leftover fields with no
 * result to it. PI, nutrient balance, lime, compliance and precision recs each build a fresh
 * manager, copy ForceUpdate (and for some SoilLossOnlyMode) from this object or an argument, run
 * it and pull the field's dictionary out, empty if absent. Multi-field overloads loop over the
 * single-field ones, and one precision recs overload flattens soil test results into simple rows.
 */
using System;
using System.Collections.Generic;
using Syslog = SnapPlus.Logging.Syslog;
using SnapPlus.DejaDAL;
using System.Linq;

namespace SnapPlus.Models
{
    public partial class RunModels : AbstractSnapPlusModel
    {
        /// <summary>
        /// Progress is reported against the whole job, not this batch: RunCount and TotalCount are
        /// shared across batches, and RunCount is advanced once this batch ends.
        /// </summary>
        private List<R2ResultParams> doRunErosionModelDistributed(string modelName, string runModelPath, string lookupDBPath, string R2dirPath, string R2dbPath, List<R2InputParams> inputs)
        {
            // The header uses TotalCount, so several batches share one progress bar that starts at
            // zero here.
            processModel.Title = modelName;
            processModel.Total = this.TotalCount;
            processModel.Count = 0;
            processModel.ProgressMessage = "Initializing...";

            RunErosionModelDistributed reModel = new RunErosionModelDistributed(ErosionRunType, runModelPath, lookupDBPath, R2dirPath, R2dbPath);
            foreach (R2InputParams r2input in inputs)
                reModel.Schedule(r2input);

            // With nothing scheduled, launch and polling are skipped, but RunCount still advances
            // and Cleanup and result collection still run.
            if (reModel.Runs != null && reModel.Runs.Count > 0)
            {
                reModel.Launch();
                int lastPercent = 0;
                int totalCount = reModel.Runs.Count();
                // Percent of the whole job already done by earlier batches, in integer math.
                // Example: TotalCount 200, RunCount 50 gives 25.
                int offset = (RunCount * 100) / TotalCount;
                // Polls every 100 ms until the runner reports no remaining erosion runs, so this
                // call blocks for the whole batch.
                while (reModel.RunErosionModelCount > 0)
                {
                    // Scales the batch percent by its share of the job and adds the offset.
                    // Example: 100 runs at PercentDone 40 with TotalCount 200 and offset 25 gives
                    // 40*100/200+25 = 45.
                    int thisPercent = (((reModel.PercentDone * totalCount) / TotalCount) + offset);
                    // Reports only when the integer percent changes, with LastField as the user
                    // state, so one value is not sent again on every 100 ms poll.
                    if (!lastPercent.Equals(thisPercent))
                    {
                        processModel.Worker.ReportProgress(thisPercent, reModel.LastField);
                        lastPercent = thisPercent;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            // Advances by the number of inputs rather than by scheduled runs, so the next batch's
            // offset starts after these.
            RunCount += inputs.Count();
            processModel.Worker.ReportProgress(100);
            System.Threading.Thread.Sleep(100);
            // Cleanup runs before the results are read below, and after the final 100 percent
            // report.
            reModel.Cleanup();
            List<R2ResultParams> results = new List<R2ResultParams>();
            foreach (R2ResultParams result in reModel.Results)
            {
                // Keeps only results with SedimentDeliveryClay above zero, one per field ID, first
                // one wins. Zero or negative values, including -9999 from invalidateR2Result, are
                // dropped from this list.
                if (result.SedimentDeliveryClay > 0 && results.Find(f => f.Input.FieldID.Equals(result.Input.FieldID)) == null)
                    results.Add(result);
            }
            //fields that did NOT generate any results go into the remaining fields list
            List<R2InputParams> remainingInputs = new List<R2InputParams>();
            foreach (R2InputParams R2input in inputs)
            {
                // A field counts as remaining only if it has no result of any kind in
                // reModel.Results. A field whose results were all dropped by the clay check above
                // is therefore not retried.
                if (reModel.Results.Find(f => f.Input.FieldID.Equals(R2input.FieldID)) == null)
                    remainingInputs.Add(R2input);
            }
            // Only one or two leftovers are rerun sequentially, and then the filtered list plus
            // their results becomes reModel.Results. With zero or three or more leftovers, the
            // unfiltered reModel.Results is returned and the filtered list is discarded.
            if (remainingInputs.Count > 0 && remainingInputs.Count < 3)
            {
                // The sequential run reports progress against the leftovers alone. For example, 1
                // of 2 reports 50, after the 100 reported above.
                results.AddRange(this.doRunErosionModel(modelName, runModelPath, lookupDBPath, R2dirPath, R2dbPath, remainingInputs));
                reModel.Results = results;
            }
            return reModel.Results;
        }

        /// <summary>
        /// Runs each input in turn in this thread. Each result is stamped with wall time, processor
        /// time and working set. An R2Exception for one input becomes an error result and the loop
        /// goes on, while any other exception leaves the method.
        /// </summary>
        private List<R2ResultParams> doRunErosionModel(string modelName, string runModelPath, string lookupDBPath, string R2dirPath, string R2dbPath, List<R2InputParams> inputs)
        {
            // The shared Syslog timer is restarted, so elapsed readings below count from the start
            // of this call.
            Syslog.Log.Timer.Restart();
            Syslog.Log.WriteEntry(true, "Starting ProcessErosionModel background processing", 3);

            System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
            List<R2ResultParams> results = new List<R2ResultParams>();
            ErosionModel model = null;
            int resultCount = 0;
            foreach (R2InputParams R2input in inputs)
            {
                var startTime = Syslog.Log.Timer.ElapsedMilliseconds;
                // Refresh clears the Process object's cached values so the working set read after
                // the run is current, not from an earlier iteration.
                proc.Refresh();
                // CPU time before the run. The difference after the run gives ProcessorTime, which
                // counts every thread of this process, not just this model.
                TimeSpan sw = proc.TotalProcessorTime;
                try
                {
                    //init model params
                    using (model = new ErosionModel(R2dirPath, R2dbPath))
                    {
                        // A new ErosionModel is built and initialised for every input and disposed
                        // by the using block, so no model state carries from one field to the
                        // next.
                        model.Init(lookupDBPath);
                        R2ResultParams result = model.calcR2Erosion(R2input);
                        // Elapsed milliseconds to seconds. Example: start 1200 ms, end 4700 ms
                        // gives 3.5.
                        result.RunTime = (Syslog.Log.Timer.ElapsedMilliseconds - startTime)/1000D;
                        result.ProcessorTime = proc.TotalProcessorTime.Subtract(sw).TotalSeconds;
                        // The current working set of the whole process, read after the run.
                        result.PeakMemory = proc.WorkingSet64;
                        results.Add(result);
                        resultCount++;
                    }
                }
                catch (R2Exception ex)
                {
                    //a little bit of overhead, but need to track numbers
                    R2ResultParams errorResult = new R2ResultParams();
                    // Error results carry -9999 outputs, RunStatus -20 and the exception text.
                    // Input is attached so they match their field by FieldID like successful
                    // results do.
                    this.invalidateR2Result(errorResult);
                    errorResult.RunStatus = -20;
                    errorResult.RunLog = ex.Message;
                    errorResult.Input = R2input;
                    results.Add(errorResult);
                    // Errors are counted too, so progress still reaches 100 percent when some
                    // inputs fail.
                    resultCount++;
                }
                // Progress is only reported when a process model is attached, so this method also
                // works without one.
                if (processModel != null)
                {
                    //keep the farm name part of the report string to 20 chars
                    var progressString = ((R2input.FarmName.Length > 20) ? R2input.FarmName.Remove(20) : R2input.FarmName) + "::" + R2input.FieldName;
                    // Remove(20) keeps the first 20 characters of a longer farm name. Percent is
                    // integer division. Example: 3 of 8 done gives 37.
                    processModel.Worker.ReportProgress((resultCount * 100) / inputs.Count, progressString);
                }
            }
            Syslog.Log.WriteEntry(true, "Finished ProcessErosionModel background processing", 3);
            return results;
        }

        /// <summary>
        /// Sets each listed numeric output to -9999. RunStatus, RunLog, Input and timing fields are
        /// left for the caller to set.
        /// </summary>
        private void invalidateR2Result(R2ResultParams r2result)
        {
            r2result.AveSoilLoss = -9999;
            r2result.SedimentDeliveryClay = -9999;
            r2result.SedimentDeliveryLargeAgg = -9999;
            r2result.SedimentDeliverySand = -9999;
            r2result.SedimentDeliverySilt = -9999;
            r2result.SedimentDeliverySmallAgg = -9999;
            r2result.SmallSedimentFraction = -9999;
            r2result.SedimentDeliveryTotal = -9999;
            r2result.SoilConditioningIndex = -9999;
            r2result.SoilTillageIntensityRating = -9999;
            r2result.WISnapFrostFreeCN = -9999;
            r2result.NetCFactor = -9999;
        }

        /// <summary>
        /// Do the PI model for all fields of a farm
        /// </summary>
        /// <param name="farm"></param>
        /// <returns>Dictionary by fieldID then cropyear</returns>
        public Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>> DoPIModel(Farms farm, List<Fields> fields)
        {
            // Each field ID maps to that field's crop-year dictionary. A repeated ID keeps the
            // last run's output, and a null entry in fields throws on field.ID.
            var results = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>>();
            //run PI model
            foreach (var field in fields)
                results[field.ID] = this.DoPIModel(farm, field);
            return results;
        }
        /// <summary>
        /// Do the PI model for all fields of a farm using a force anyway flag
        /// </summary>
        /// <param name="farm"></param>
        /// <param name="forceUpdate">flag to update</param>
        /// <returns>Dictionary by fieldID then cropyear</returns>
        public Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>> DoPIModel(Farms farm, List<Fields> fields, ModelUpdateType forceUpdate)
        {
            // Same loop as above, but every field uses the forceUpdate argument instead of
            // this.ForceUpdate.
            var results = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>>();
            //run PI model
            foreach (var field in fields)
                results[field.ID] = this.DoPIModel(farm, field, forceUpdate);
            return results;
        }

        /// <summary>
        /// A new manager is built per call, so nothing is shared between fields. ModelInit comes
        /// before the flags are copied and Update runs. If the manager has no entry for this field
        /// ID, an empty dictionary is returned.
        /// </summary>
        public Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>> DoPIModel(Farms farm, Fields field)
        {
            var results = new Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>();
            //run PI model
            PIModelManager piModelManager = new PIModelManager();            
            piModelManager.ModelInit(farm, field);
            piModelManager.ForceUpdate = this.ForceUpdate;
            piModelManager.SoilLossOnlyMode = this.SoilLossOnlyMode;
            piModelManager.Update();
            if (piModelManager.Results.ContainsKey(field.ID))
                results = piModelManager.Results[field.ID];
            return results;
        }

        /// <summary>
        /// Differs from the overload above only in taking ForceUpdate from the argument.
        /// </summary>
        public Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>> DoPIModel(Farms farm, Fields field, ModelUpdateType forceUpdate)
        {
            var results = new Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>();
            //run PI model
            PIModelManager piModelManager = new PIModelManager();
            piModelManager.ModelInit(farm, field);
            piModelManager.ForceUpdate = forceUpdate;
            piModelManager.SoilLossOnlyMode = this.SoilLossOnlyMode;
            piModelManager.Update();
            if (piModelManager.Results.ContainsKey(field.ID))
                results = piModelManager.Results[field.ID];
            return results;
        }

        /// <summary>
        /// Do the nutbal model for all fields of a farm
        /// </summary>
        /// <param name="farm"></param>
        /// <returns></returns>
        public Dictionary<Guid, Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>> DoNutBalModel(Farms farm)
        {
            // The manager is kept in the nutBalModelManager field, replacing any earlier one. Its
            // own Results dictionary is returned by reference, so the caller and the field see the
            // same object.
            nutBalModelManager = new NutBalModelManager();
            nutBalModelManager.SoilLossOnlyMode = this.SoilLossOnlyMode;
            nutBalModelManager.ForceUpdate = this.ForceUpdate;
            nutBalModelManager.UpdateAll(farm);
            return nutBalModelManager.Results;
        }

        /// <summary>
        /// Like the whole-farm overload, but UpdateAll is limited to the given fields. The manager
        /// is still stored in the nutBalModelManager field.
        /// </summary>
        public Dictionary<Guid, Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>> DoNutBalModel(Farms farm, List<Fields> fields)
        {
            nutBalModelManager = new NutBalModelManager();
            nutBalModelManager.ForceUpdate = this.ForceUpdate;
            nutBalModelManager.SoilLossOnlyMode = this.SoilLossOnlyMode;
            nutBalModelManager.UpdateAll(farm, fields);
            return nutBalModelManager.Results;
        }

        /// <summary>
        /// Same as the overload above, with ForceUpdate taken from the argument.
        /// </summary>
        public Dictionary<Guid, Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>> DoNutBalModel(Farms farm, List<Fields> fields, ModelUpdateType forceUpdate)
        {
            nutBalModelManager = new NutBalModelManager();
            nutBalModelManager.ForceUpdate = forceUpdate;
            nutBalModelManager.SoilLossOnlyMode = this.SoilLossOnlyMode;
            nutBalModelManager.UpdateAll(farm, fields);
            return nutBalModelManager.Results;
        }

        /// <summary>
        /// Uses a local manager, so the nutBalModelManager field is left as it was. The single
        /// field is wrapped in a one-element list for UpdateAll.
        /// </summary>
        public Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>> DoNutBalModel(Farms farm, Fields field)
        {
            var results = new Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>();
            NutBalModelManager NBModelManager = new NutBalModelManager();

            NBModelManager.ForceUpdate = this.ForceUpdate;
            NBModelManager.SoilLossOnlyMode = this.SoilLossOnlyMode;
            List<Fields> fields = new List<Fields>();
            fields.Add(field);
            NBModelManager.UpdateAll(farm, fields);
            if (NBModelManager.Results.ContainsKey(field.ID))
                results = NBModelManager.Results[field.ID];

            // Here ModelInit runs after UpdateAll and after the result dictionary has been picked
            // up. In the PI, lime and compliance paths it runs before the update.
            NBModelManager.ModelInit(farm, field);
            return results;
        }

        /// <summary>
        /// Do the lime model for all fields of a farm
        /// </summary>
        /// <param name="farm"></param>
        /// <param name="fields"></param>
        /// <returns>Dictionary by fieldID then cropyear</returns>
        public Dictionary<Guid, Dictionary<int, SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>>> DoLimeRecModel(Farms farm, List<Fields> fields)
        {
            // Loops the single-field lime run, keyed by field ID. A repeated ID keeps the last
            // run's output.
            var results = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>>>();
            foreach (var field in fields)
                results[field.ID] = this.DoLimeRecModel(farm, field);
            return results;
        }
        /// <summary>
        /// Do the lime model for a given farm and field
        /// </summary>
        /// <param name="farm"></param>
        /// <param name="field"></param>
        /// <returns>results from the lime model by cropyear</returns>
        public Dictionary<int, SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>> DoLimeRecModel(Farms farm, Fields field)
        {
            // Only ForceUpdate is copied, set before ModelInit, and SoilLossOnlyMode is not passed
            // to the lime manager. There is no overload with a forceUpdate argument.
            var results = new Dictionary<int, SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>>();
            //run lime model
            LimeRecModelManager limeRecManager = new LimeRecModelManager();
            limeRecManager.ForceUpdate = this.ForceUpdate;
            limeRecManager.ModelInit(farm, field);
            limeRecManager.Update();
            if (limeRecManager.Results.ContainsKey(field.ID))
                results = limeRecManager.Results[field.ID];
            return results;
        }
        /// <summary>
        /// Do the compliance model for all fields of a farm
        /// </summary>
        /// <param name="farm"></param>
        /// <returns>Dictionary by fieldID then cropyear</returns>
        public Dictionary<Guid, Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>> DoComplianceModel(Farms farm, List<Fields> fields)
        {
            // Loops the single-field compliance run with this.ForceUpdate, keyed by field ID.
            var results = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>>();
            //run Compliance model
            foreach (var field in fields)
                results[field.ID] = this.DoComplianceModel(farm, field);
            return results;
        }
        /// <summary>
        /// Do the Compliance model for all fields of a farm using a force anyway flag
        /// </summary>
        /// <param name="farm"></param>
        /// <param name="forceUpdate">flag to update</param>
        /// <returns>Dictionary by fieldID then cropyear</returns>
        public Dictionary<Guid, Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>> DoComplianceModel(Farms farm, List<Fields> fields, ModelUpdateType forceUpdate)
        {
            // Same loop, passing forceUpdate to every field.
            var results = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>>();
            //run Compliance model
            foreach (var field in fields)
                results[field.ID] = this.DoComplianceModel(farm, field, forceUpdate);
            return results;
        }

        /// <summary>
        /// Compliance calls ModelInit and then UpdateAll with a one-element list, instead of
        /// Update. SoilLossOnlyMode is not copied.
        /// </summary>
        public Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>> DoComplianceModel(Farms farm, Fields field)
        {
            var results = new Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>();
            //run Compliance model
            ComplianceModelManager complianceModelManager = new ComplianceModelManager();
            complianceModelManager.ForceUpdate = this.ForceUpdate;
            complianceModelManager.ModelInit(farm, field);
            complianceModelManager.UpdateAll(farm, new List<Fields>() { field });
            if (complianceModelManager.Results.ContainsKey(field.ID))
                results = complianceModelManager.Results[field.ID];
            return results;
        }

        /// <summary>
        /// Differs from the overload above only in taking ForceUpdate from the argument.
        /// </summary>
        public Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>> DoComplianceModel(Farms farm, Fields field, ModelUpdateType forceUpdate)
        {
            var results = new Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>();
            //run Compliance model
            ComplianceModelManager complianceModelManager = new ComplianceModelManager();
            complianceModelManager.ForceUpdate = forceUpdate;
            complianceModelManager.ModelInit(farm, field);
            complianceModelManager.UpdateAll(farm, new List<Fields>() { field });
            if (complianceModelManager.Results.ContainsKey(field.ID))
                results = complianceModelManager.Results[field.ID];
            return results;
        }

        /// <summary>
        /// Do the precison recs model for all fields of a farm
        /// </summary>
        /// <param name="farm"></param>
        /// <returns>Simplified results sorted by sample name then yield range for each field</returns>
        public List<PrecisionRecsModelResultSimple> DoPrecisionRecsModel(Farms farm, List<Fields> fields, int cropYear, bool allYields)
        {
            // Null farm or fields returns an empty list after logging. PlanYear on this object is
            // set to cropYear and stays set after return. Fields are skipped if null, if they have
            // no crop row for the year, or if the crop does not pass the name check.
            var results = new List<PrecisionRecsModelResultSimple>();
            string methodName = "DoPrecisionRecsModel(farm,fieldList," + cropYear + "," + allYields + ")";

            if (farm == null)
            {
                Syslog.Log.WriteEntry("The fields list is null", methodName, Syslog.Log.Error);
                return results;
            }
            if (fields == null)
            {
                Syslog.Log.WriteEntry("The fields list is null", methodName, Syslog.Log.Error);
                return results;
            }
            //run PrecisionRecs model
            this.PlanYear = cropYear;

            foreach (var field in fields)
            {
                if (field == null)
                {
                    Syslog.Log.WriteEntry("DoPrecisionRecsModel field is null", Syslog.Log.Error);
                }
                else
                {
                    var cropRow = GetData.Data.getCropYear(field.farmID, field.ID, cropYear);
                    // A crop row whose ID is Guid.Empty is treated as no crop for that year, and
                    // the field adds nothing.
                    if (!cropRow.ID.Equals(Guid.Empty))
                    {
                        // Corn, Soybean, Wheat and Alfalfa are case-insensitive prefixes.
                        // "popcorn" is a case-sensitive substring, so "Popcorn" only passes if it
                        // matches some other test.
                        if (cropRow.CropName.StartsWith("Corn", StringComparison.OrdinalIgnoreCase) ||
                            cropRow.CropName.Contains("popcorn") ||
                            cropRow.CropName.StartsWith("Soybean", StringComparison.OrdinalIgnoreCase) ||
                            cropRow.CropName.StartsWith("Wheat", StringComparison.OrdinalIgnoreCase) ||
                            cropRow.CropName.StartsWith("Alfalfa", StringComparison.OrdinalIgnoreCase))
                        {
                            List<string> yieldRanges = new List<string>();
                            List<string> yieldGoalList = new List<string>();
                            // With allYields every goal from the lookup is run, otherwise only the
                            // row's current goal.
                            if (allYields)
                                yieldGoalList = GetLookup.Data.fillYieldGoalList(cropYear, cropRow.CropName, out yieldRanges);
                            else
                                yieldGoalList.Add(cropRow.YieldGoal);
                            // The row's goal is saved here and restored once every goal has been
                            // run.
                            var yieldGoal = cropRow.YieldGoal;
                            string farmName = farm.Name;
                            string fieldName = field.Name;
                            methodName = "DoPrecisionRecsModel(" + farmName + ", " + fieldName + ", " + cropYear + "," +
                                         allYields + ")";
                            var tempResults = new List<PrecisionRecsModelResultSimple>();
                            foreach (var yg in yieldGoalList)
                            {
                                // The shared crop row is changed in place so the single-field
                                // model runs with this goal on each pass.
                                cropRow.YieldGoal = yg;
                                // A failure logs the message under this field's method name, and
                                // the loop moves on to the next yield goal.
                                try
                                {
                                    foreach (
                                        var result in
                                            DoPrecisionRecsModel(farm, field).Values)
                                    {
                                        foreach (var stResult in result.Params.SoilTestResults)
                                        {
                                            var r = new PrecisionRecsModelResultSimple();
                                            r.Field = fieldName;
                                            r.Year = result.Input.Year;
                                            r.Crop = stResult.Crop;
                                            r.YieldRange = stResult.YieldRange;
                                            r.K2O = stResult.NPK.K2O;
                                            r.P2O5 = stResult.NPK.P2O5;
                                            r.NI65 = stResult.NI65;
                                            r.NI85 = stResult.NI85;
                                            r.pkCropDemand = stResult.PKCropDemand;
                                            r.SampleName = stResult.SoilTestName;
                                            r.TestDate = stResult.SoilTestDate;
                                            r.Latitude = stResult.Latitude;
                                            r.Longitude = stResult.Longitude;
                                            var yieldToDouble = 0.0;
                                            // Replaces the soil test's range with the first
                                            // goal-list entry that starts with it. Example: "150"
                                            // and entry "150-169" give "150-169". With no match
                                            // the original string is kept.
                                            var idx = yieldGoalList.FindIndex(delegate(string Item) { return Item.StartsWith(stResult.YieldRange); });
                                            if (idx >= 0)
                                                r.YieldRange = yieldGoalList[idx];
                                            var yieldRangeValues = r.YieldRange.Split('-');
                                            // Only a two-part range sets the numbers. For
                                            // "150-169", YGLow is 150, YGHigh is 169 and YG is
                                            // 159.5. A part that fails to parse leaves that bound
                                            // at its earlier value.
                                            if (yieldRangeValues.Length.Equals(2))
                                            {
                                                if (double.TryParse(yieldRangeValues[0],out yieldToDouble))
                                                    r.YGLow = yieldToDouble;
                                                yieldToDouble = 0.0;
                                                if (double.TryParse(yieldRangeValues[1],out yieldToDouble))
                                                    r.YGHigh = yieldToDouble;
                                                r.YG = (r.YGLow + r.YGHigh)/2;
                                            }
                                            tempResults.Add(r);
                                        }  
                                    }
                                }
                                catch (Exception e)
                                {
                                    Syslog.Log.WriteEntry(e.Message, methodName, Syslog.Log.Error);
                                }
                            }
                            // Each field's rows are sorted by sample name, then by the yield range
                            // string, before being added. String order puts "150-169" ahead of
                            // "90-109".
                            tempResults =
                                tempResults.OrderBy(Item => Item.SampleName).ThenBy(Item => Item.YieldRange).ToList();
                            results.AddRange(tempResults);
                            // Restores the original goal before the save call, so the row ends as
                            // it was found, even after failed passes.
                            cropRow.YieldGoal = yieldGoal;
                            DataAccess.Data.Save(false);
                        }
                    }
                }
            }
            return results;
        }

        public Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>>> DoPrecisionRecsModel(Farms farm, List<Fields> fields)
        {
            // Null farm or fields returns an empty dictionary after logging. A null field is
            // logged and skipped.
            var results = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>>>();

            if (farm == null)
            {
                Syslog.Log.WriteEntry("DoPrecisionRecsModel farm is null", Syslog.Log.Error);
                return results;
            }
            if (fields == null)
            {
                Syslog.Log.WriteEntry("The fields list is null", "DoPrecisionRecsModel(farm, fieldList)", Syslog.Log.Error);
                return results;
            }

            //run PrecisionRecs model
            string farmName = farm.Name;
            foreach (var field in fields)
            {
                if (field == null)
                {
                    Syslog.Log.WriteEntry("DoPrecisionRecsModel field is null", Syslog.Log.Error);
                }
                else
                {
                    try
                    {
                        // A field that throws is logged with the farm and field names and gets no
                        // entry, and the rest still run. A repeated field ID keeps the last
                        // output.
                        results[field.ID] = this.DoPrecisionRecsModel(farm, field);
                    }
                    catch (Exception ex)
                    {
                        string caller = "DoPrecisionRecsModel(" + farmName + ", " + field.Name + ") - results not found";
                        Syslog.Log.WriteEntry(ex.Message, caller, Syslog.Log.Error);
                    }
                }
            }
            return results;
        }
    }
}
