/*
 * Drives the farm models (erosion, PI, nutrient balance, lime recommendations, compliance,
 * precision recs and P trade) through a ProcessModels dialog. It also keeps each field plan's
 * InvalidModel bit mask in step with the stale flags on the stored result rows. A run builds
 * ProcessModels from the instance settings, shows it through showDialog, and keeps the non-null
 * entries in Results. ResultsLog and getInputProblems read those entries afterward. processModels
 * clears a plan's bit for each model whose results all succeeded. UpdateInvalidModels then
 * rebuilds the whole mask from rows still flagged invalid and saves. The InvalidateModels methods
 * go the other way, calling per-model managers to mark results stale and reporting which ones
 * succeeded as a bit mask.
 */
using System;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using System.Linq;
using SnapPlus.Utility;
using System.Collections.Generic;

namespace SnapPlus.Models
{
    /// <summary>
    /// Every run reads StartYear, EndYear, PlanYear, ForceUpdate and SoilLossOnlyMode when it
    /// builds its ProcessModels, so set them before calling a Run method. Results is overwritten by
    /// each run that sets it.
    /// </summary>
    public class ModelUtil : AbstractSnapPlusModel {
        /// <summary>
        /// Each model owns one bit, used both in FieldPlans.InvalidModel and in the success mask
        /// that InvalidateModels returns. AllModelsMask is 1+2+4+8+16 = 31, which sets every model
        /// bit.
        /// </summary>
        private const int NoModelsMask = 0;
        private const int ErosionMaskBit = 1;
        private const int PIMaskBit = 2;
        private const int NutBalMaskBit = 4;
        private const int LimeRecMaskBit = 8;
        private const int ComplianceMaskBit = 16;
        private const int AllModelsMask = 31;

        /// <summary>
        /// Becomes the owner of the progress dialog. When it is null, showDialog shows the dialog
        /// with no owner.
        /// </summary>
        public Form OwnerForm;
        /// <summary>
        /// Holds the non-null model results of the latest run that assigned it. It is null until
        /// then, so ResultsLog and InputProblemLogEntries give useful output only after a run.
        /// </summary>
        public List<ModelsResult> Results;
        /// <summary>
        /// StartYear and EndYear go to every ProcessModels built here. StartYear is also the year
        /// stamped on log entries made for null results, and some PrecisionRec and PTrade methods
        /// overwrite it.
        /// </summary>
        public int StartYear;
        public int EndYear;
        /// <summary>
        /// Defaults to the current crop year at construction and is passed through as the plan year
        /// of most runs.
        /// </summary>
        public int PlanYear = DateTimeUtil.getCropYear();

        /// <summary>
        /// With Force, processModels skips its stale-plan filter, and RunNonErosionModels(farm)
        /// takes every field of the farm.
        /// </summary>
        public ModelUpdateType ForceUpdate;
        public bool SoilLossOnlyMode;
        /// <summary>
        /// Read only by RunAllModels(farm, fields, distributedRun), which then runs
        /// AllButCompliance instead of All.
        /// </summary>
        public bool SkipComplianceModel;

        /// <summary>
        /// Recomputed from Results on every read, so each access walks all results again.
        /// </summary>
        public List<RunLogEntry> InputProblemLogEntries { get { return getInputProblems(); } }

        /// <summary>
        /// Public request for distributed runs. It is set to false when the operating system check
        /// fails, and the erosion, PrecisionRec and PTrade entry points pass it on as is.
        /// </summary>
        public bool DistributedRun = true;
        /// <summary>
        /// Result of the last Files.isWin7Plus check. RunAllModels passes this value, not
        /// DistributedRun, as its distributed flag.
        /// </summary>
        bool canRunDistributed = true;

        public ModelUtil() { }

        public ModelUtil(Form ownerForm)
        {
            this.OwnerForm = ownerForm;
        }
        
        public ModelUtil(bool soilLossOnlyMode)
        {
            this.SoilLossOnlyMode = soilLossOnlyMode;
        }

        /// <summary>
        /// Collects the non-blank RunLog text of each result in run order. A null entry adds a
        /// fixed marker line instead of throwing.
        /// </summary>
        public List<string> ResultsLog()
        {
            List<string> informationLog = new List<string>();

            foreach (ModelsResult results in this.Results)
            {
                if (results == null)
                {
                    informationLog.Add("ModelUtil::ResultsLog()::NULL model results");
                    continue;
                }

                if (!string.IsNullOrWhiteSpace(results.RunLog))
                    informationLog.Add(results.RunLog);
            }
            return informationLog;             
        }

        /// <summary>
        /// Builds one list of problem entries from Results. It takes nutrient balance entries whose
        /// status is Failure or lower, plus a failed erosion run per field. Any exception is logged
        /// and ends the walk, and the entries gathered up to then are still returned.
        /// </summary>
        private List<RunLogEntry> getInputProblems()
        {
            List<RunLogEntry> InputProblemLogEntries = new List<RunLogEntry>();

            try
            {
                // These two carry context forward, so a null result is reported with the name of
                // the last field seen and the last model type that failed.
                string lastField = "Unknown";
                SnapPlusModelType lastModelType = SnapPlusModelType.None;

                foreach (ModelsResult results in Results)
                {
                    List<RunLogEntry> RuntimeProblemLogEntries = null;

                    if (results == null)
                    {
                        // Guid.Empty stands in for the unknown field ID of a null result.
                        RunLogEntry entry = new RunLogEntry(Guid.Empty, "Last field: " + lastField, this.StartYear, -9, lastModelType, "ModelUtil::getInputProblems - null model result");
                        InputProblemLogEntries.Add(entry);

                        continue;
                    }

                    // remove nulls
                    if (results.NutBalResults != null)
                        results.NutBalResults = results.NutBalResults.FindAll(s => s != null);

                    // Updated only after the null check, so a null result names the field before
                    // it, or "Unknown" if it comes first.
                    lastField = results.FieldName;

                    if (results.NutBalResults != null)
                    {
                        // The "<= Failure" test depends on the enum order of RunStatusType: every
                        // status at or below Failure counts as a problem.
                        List<RunLogEntry> runtimeLogEntries = results.NutBalResults.FindAll(item => item.RunStatus <= RunStatusType.Failure).Select(r => r.LogEntry).ToList();
                        RuntimeProblemLogEntries = runtimeLogEntries.ToList();
                    }

                    if (RuntimeProblemLogEntries != null && RuntimeProblemLogEntries.Count > 0)
                        InputProblemLogEntries.AddRange(RuntimeProblemLogEntries);

                    // Only the erosion branch updates lastModelType, so nutrient balance failures
                    // never change the model type shown for a later null result.
                    if (results.ErosionResult != null && (int)results.ErosionResult.RunStatus <= (int)RunStatusType.Failure)
                    {
                        lastModelType = SnapPlusModelType.Erosion;
                  
                        // A failed erosion run without its own log entry gets a generic "Problem
                        // running RUSLE2" entry. Its year comes from the rotation start date.
                        if (results.ErosionResult.LogEntry != null)
                            InputProblemLogEntries.Add(results.ErosionResult.LogEntry);
                        else
                        {
                            // Used when RotStartDate cannot be converted to a date; the empty
                            // catch keeps one bad date from stopping the walk.
                            int firstYear = 1950;
                            try { firstYear = Convert.ToDateTime(results.ErosionResult.Input.RotStartDate).Year; }
                            catch { }
                            RunLogEntry entry = new RunLogEntry(results.FieldID, results.FieldName, firstYear, results.ErosionResult.RunStatus, SnapPlusModelType.Erosion, "Problem running RUSLE2");
                            InputProblemLogEntries.Add(entry);
                        }
                    } 
                }
            }
            catch (Exception e)
            {
                Log.WriteEntry("Problem getting input problems: " + e.Message + e.StackTrace, Log.Error);
            }

            return InputProblemLogEntries;
        }
 
        #region Farm Model Processing

        /// <summary>
        /// Loads the farm's fields with getFields(farm.ID, true) and hands them to the list
        /// overload, which repeats the operating system check.
        /// </summary>
        public void RunAllModels(Farms farm)
        {
            // When the check fails, DistributedRun is switched off and the problem is logged once
            // per call. The field is never switched back on here.
            canRunDistributed = Files.isWin7Plus();
            if (!canRunDistributed && DistributedRun == true)
            {
                DistributedRun = false;
                Log.WriteEntry("Operating system not supported", "ModelUtil::RunAllModels()", Log.Error);
            }

            List<Fields> fields = GetData.Data.getFields(farm.ID, true).ToList();
            RunAllModels(farm, fields);
        }

        /// <summary>
        /// The run is distributed exactly when isWin7Plus passes. A caller that set DistributedRun
        /// to false still gets a distributed run on a supported system.
        /// </summary>
        public void RunAllModels(Farms farm, List<Fields> fields)
        {
            canRunDistributed = Files.isWin7Plus();
            if (!canRunDistributed && DistributedRun == true)
            {
                DistributedRun = false;
                Log.WriteEntry("Operating system not supported", "ModelUtil::RunAllModels()", Log.Error);
            }

            RunAllModels(farm, fields, canRunDistributed);
        }

        /// <summary>
        /// The models run on the stale flags as they stand (a run that is not forced reruns only
        /// what they mark), and the flags are then rebuilt from what is still marked invalid.
        /// </summary>
        public void RunAllModels(Farms farm, List<Fields> fields, bool distributedRun)
        {
            SnapPlusModelType modelType = SnapPlusModelType.All;

            // Every model but compliance when compliance should be left out.
            if (SkipComplianceModel)
                modelType = SnapPlusModelType.AllButCompliance;

            // Must run before UpdateInvalidModels. processModels only clears bits on the in-memory
            // plans, and UpdateInvalidModels then replaces each plan's mask from the result rows
            // and saves.
            processModels(modelType, farm, fields, distributedRun);

            this.UpdateInvalidModels(fields);
        }

        /// <summary>
        /// The single-field overload always runs every model, ignores SkipComplianceModel, and does
        /// not rebuild the invalid flags afterward.
        /// </summary>
        public void RunAllModels(Farms farm, Fields field, bool distributedRun)
        {
            List<Fields> fs = new List<Fields>() { field };
            processModels(SnapPlusModelType.All, farm, fs, distributedRun);
        }

        /// <summary>
        /// Shared runner for most entry points. It narrows the field list, runs the ProcessModels
        /// dialog, stores the results, and then clears a plan's model bit wherever all of that
        /// model's results for the field came back Success or Warning. Any exception is logged
        /// under processName, and the remaining results are left unprocessed.
        /// </summary>
        private void processModels(SnapPlusModelType modelType, Farms farm, List<Fields> fields, bool distributedRun)
        {
            string processName = "ModelUtil::processModels(farm)";
            try
            {
                // restrict to active fields
                List<Fields> inputFields = fields.FindAll(f => f.IsActive.Equals(true)).ToList<Fields>();

                // Unless everything is forced, only active fields whose plan has some stale bit
                // are rerun. The FieldPlans table is refreshed first so the filter reads current
                // flags. P trade follows its own result rows (ErosionSeqMask), which the plan's
                // mask does not keep, so its fields with an invalid P trade row are rerun too.
                if (ForceUpdate != ModelUpdateType.Force)
                {
                    DataAccess.Data.Refresh(typeof(FieldPlans));
                    List<FieldPlans> invalidModelFieldPlans = GetData.Data.getFieldPlans().FindAll(f => f.InvalidModel > 0);
                    // The plan filter is a plain membership test. Under PTrade, a field whose plan
                    // mask is 0 still gets in when any of its PTrade rows has InvalidModel set.
                    inputFields = inputFields.Where(c => invalidModelFieldPlans.Select(s => s.fieldID).Contains(c.ID) ||
                        (modelType == SnapPlusModelType.PTrade && GetData.Data.getModelResultsR2PTrade(c.farmID, c.ID).Exists(r => r.InvalidModel))).ToList();
                }

                // Results are read only after showDialog returns, so the dialog has to finish the
                // run before it closes.
                ProcessModels processModels = new ProcessModels(modelType, farm, inputFields, this.StartYear, this.EndYear, this.PlanYear, distributedRun, this.ForceUpdate, this.SoilLossOnlyMode);
                this.showDialog(processModels);

                Results = processModels.Results.FindAll(r => r != null);

                foreach (ModelsResult results in Results)
                {
                    if (results == null)
                        continue;

                    // One flag is reused for every model. Each block below resets it to true
                    // before scanning its own results.
                    bool updateFieldPlan = true;
                    String UpdatedModels = "";

                    // The plan is looked up by field ID with an empty farm ID. Its start year and
                    // rotation length bound the years that count for PI.
                    FieldPlans fp = GetData.Data.getFieldPlans(Guid.Empty, results.FieldID);
                    int fpStart = fp.StartYear;
                    // Worked example: StartYear 2020 and RotationLength 4 give the window 2020 to
                    // 2023, inclusive at both ends.
                    int fpEnd = fpStart + fp.RotationLength - 1;

                    if (results.NutBalResults != null)
                    {
                        for (int i = 0; i < results.NutBalResults.Count; i++)
                        {
                            RunStatusType status = results.NutBalResults[i].RunStatus;
                            // Any status other than Success or Warning keeps the bit set, and the
                            // scan stops at the first one found.
                            if (status != RunStatusType.Success && status != RunStatusType.Warning)
                            {
                                updateFieldPlan = false;
                                break;
                            }
                        }

                        if (updateFieldPlan)
                        {
                            // Clears the nutrient balance bit, 4. For example, a plan mask of 31
                            // becomes 27.
                            fp.InvalidModel = SnapMath.SetMaskKey(fp.InvalidModel, NutBalMaskBit, false, ref UpdatedModels);
                        }
                    }

                    // Same rule as nutrient balance, applied to the compliance bit, 16.
                    if (results.ComplianceResults != null)
                    {
                        updateFieldPlan = true;

                        for (int i = 0; i < results.ComplianceResults.Count; i++)
                        {
                            RunStatusType status = results.ComplianceResults[i].RunStatus;
                            if (status != RunStatusType.Success && status != RunStatusType.Warning)
                            {
                                updateFieldPlan = false;
                                break;
                            }
                        }

                        if (updateFieldPlan)
                        {
                            fp.InvalidModel = SnapMath.SetMaskKey(fp.InvalidModel, ComplianceMaskBit, false, ref UpdatedModels);
                        }
                    }

                    // Same rule again, for the lime recommendation bit, 8.
                    if (results.LimeRecResults != null)
                    {
                        updateFieldPlan = true;

                        for (int i = 0; i < results.LimeRecResults.Count; i++)
                        {
                            RunStatusType status = results.LimeRecResults[i].RunStatus;
                            if (status != RunStatusType.Success && status != RunStatusType.Warning)
                            {
                                updateFieldPlan = false;
                                break;
                            }
                        }

                        if (updateFieldPlan)
                        {
                            fp.InvalidModel = SnapMath.SetMaskKey(fp.InvalidModel, LimeRecMaskBit, false, ref UpdatedModels);
                        }
                    }

                    if (results.PIResults != null)
                    {
                        updateFieldPlan = true;

                        for (int i = 0; i < results.PIResults.Count; i++)
                        {
                            // Only PI results whose input year falls inside the rotation window
                            // are judged. With a 2020 to 2023 window, a failed 2024 result is
                            // skipped and does not keep bit 2 set.
                            if (results.PIResults[i].Input.Year < fpStart || results.PIResults[i].Input.Year > fpEnd)
                                continue;

                            RunStatusType status = results.PIResults[i].RunStatus;
                            if (status != RunStatusType.Success && status != RunStatusType.Warning)
                            {
                                updateFieldPlan = false;
                                break;
                            }
                        }

                        if (updateFieldPlan)
                        {
                            fp.InvalidModel = SnapMath.SetMaskKey(fp.InvalidModel, PIMaskBit, false, ref UpdatedModels);
                        }
                    }

                    if (results.ErosionResult != null)
                    {
                        updateFieldPlan = true;

                        // Erosion has one result per field. The test is on the status's numeric
                        // value, so any status of 0 or below keeps bit 1 set.
                        if (results.ErosionResult.RunStatus <= 0)
                            updateFieldPlan = false;

                        if (updateFieldPlan)
                        {
                            fp.InvalidModel = SnapMath.SetMaskKey(fp.InvalidModel, ErosionMaskBit, false, ref UpdatedModels);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, processName, Log.Error);
            }
         }
        #endregion

        #region Shared Code

        /// <summary>
        /// The dialog is opened on the owner form's thread: when called from another thread, Invoke
        /// marshals the call and waits for it. A missing owner shows the dialog unowned on the
        /// calling thread.
        /// </summary>
        private void showDialog(ProcessModels processModels)
        {
            if (this.OwnerForm != null)
            {
                if (this.OwnerForm.InvokeRequired)
                {
                    MethodInvoker showProsMod = delegate { processModels.ShowDialog(this.OwnerForm); };
                    this.OwnerForm.Invoke(showProsMod);
                }
                else
                {
                    processModels.ShowDialog(this.OwnerForm);
                }
            }
            else
                processModels.ShowDialog();
        }

        /// <summary>
        /// Marks a field's results current without running anything. It zeroes the plan's mask,
        /// clears InvalidModel on every result row inside the plan's rotation years, and resets the
        /// compliance problem fields. Nothing is saved here, so the caller decides when the changes
        /// are written.
        /// </summary>
        public void ClearInvalidModels(List<Fields> fields)
        { 
            foreach (Fields field in fields)
            {
                Guid farmID = field.farmID;
                FieldPlans fp = GetData.Data.getFieldPlans(farmID, field.ID);
                fp.InvalidModel = 0;

                int startYear = fp.StartYear;
                // Uses the same inclusive window as processModels. A rotation length of 1 covers
                // only the start year.
                int endYear = fp.StartYear + fp.RotationLength - 1;

                DataAccess.Data.ModelResultsR2List.FindAll(r => r.fieldID.Equals(field.ID) && r.cropYear >= startYear && r.cropYear <= endYear).ForEach(r =>
                {
                    r.InvalidModel = false;
                });

                DataAccess.Data.ModelResultsPIList.FindAll(r => r.fieldID.Equals(field.ID) && r.cropYear >= startYear && r.cropYear <= endYear).ForEach(r =>
                {
                    r.InvalidModel = false;
                });

                DataAccess.Data.ModelResultsNMList.FindAll(r => r.fieldID.Equals(field.ID) && r.cropYear >= startYear && r.cropYear <= endYear).ForEach(r =>
                {
                    r.InvalidModel = false;
                });

                DataAccess.Data.ModelResultsR2List.FindAll(r => r.fieldID.Equals(field.ID) && r.cropYear >= startYear && r.cropYear <= endYear).ForEach(r =>
                {
                    r.InvalidModel = false;
                });

                // Beyond the stale flag, compliance rows lose their restriction text and problem
                // masks, and their soil loss and PI stale flags are cleared too.
                DataAccess.Data.ModelResultsComplianceList.FindAll(r => r.fieldID.Equals(field.ID) && r.cropYear >= startYear && r.cropYear <= endYear).ForEach(r =>
                {
                    r.RestrictionProblems = "";
                    r.ComplianceMask = (int)ComplianceProblemMask.None;
                    r.ProblemsCafoMask = (int)ComplianceCafoProblemMask.None;
                    r.InvalidModel = false;
                    r.InvalidSoilLoss = false;
                    r.InvalidPI = false;
                });
            }
        }

        /// <summary>
        /// Rebuilds each field's plan mask from the result rows in its rotation window that are
        /// still flagged invalid. It then pushes nutrient and soil loss or PI staleness onto
        /// compliance rows, and saves once after all fields.
        /// </summary>
        public void UpdateInvalidModels(List<Fields> fields)
        {
            foreach (Fields field in fields)
            {
                Guid farmID = field.farmID;
                FieldPlans fp = GetData.Data.getFieldPlans(farmID, field.ID);

                int startYear = fp.StartYear;
                int endYear = fp.StartYear + fp.RotationLength - 1;

                List<ModelResultsLR> limeRecResults = DataAccess.Data.ModelResultsLRList.FindAll(r => r.fieldID.Equals(field.ID) && r.cropYear >= startYear && r.cropYear <= endYear && r.InvalidModel == true);
                List<ModelResultsNM> nutBalResults = DataAccess.Data.ModelResultsNMList.FindAll(r => r.fieldID.Equals(field.ID) && r.cropYear >= startYear && r.cropYear <= endYear && r.InvalidModel == true);
                List<ModelResultsPI> PIResults = DataAccess.Data.ModelResultsPIList.FindAll(r => r.fieldID.Equals(field.ID) && r.cropYear >= startYear && r.cropYear <= endYear && r.InvalidModel == true);
                List<ModelResultsR2> erosionResults = DataAccess.Data.ModelResultsR2List.FindAll(r => r.fieldID.Equals(field.ID) && r.cropYear >= startYear && r.cropYear <= endYear && r.InvalidModel == true);
                List<ModelResultsCompliance> complianceResults = DataAccess.Data.ModelResultsComplianceList.FindAll(r => r.fieldID.Equals(field.ID) && r.cropYear >= startYear && r.cropYear <= endYear && r.InvalidModel == true);
                // Compliance counts as stale either when its own flag is set or when one of its
                // rows waits on soil loss or PI. The second case is gathered separately so those
                // rows can be flagged below.
                List<ModelResultsCompliance> invalidComplianceResults = DataAccess.Data.ModelResultsComplianceList.FindAll(r => r.fieldID.Equals(field.ID) && r.cropYear >= startYear && r.cropYear <= endYear && (r.InvalidSoilLoss == true || r.InvalidPI == true));

                bool erosionInvalid = erosionResults.Count > 0;
                bool PIInvalid = PIResults.Count > 0;
                bool nutrientInvalid = nutBalResults.Count > 0;
                bool limeRecInvalid = limeRecResults.Count > 0;
                bool complianceInvalid = complianceResults.Count > 0;
                bool invalidSoilLossOrPI = invalidComplianceResults.Count > 0;

                // The old mask is discarded, so a bit set before this call survives only if a
                // matching invalid row still exists. Worked example: stale lime and PI rows give 8
                // | 2 = 10.
                fp.InvalidModel = 0;

                // set invalid flags
                int code = 0;
                if (limeRecInvalid)
                    code |= LimeRecMaskBit;

                if (nutrientInvalid)
                    code |= NutBalMaskBit;

                if (PIInvalid)
                    code |= PIMaskBit;

                if (erosionInvalid)
                    code |= ErosionMaskBit;

                // Either source of compliance staleness sets bit 16, matching the rows that the
                // two blocks below flag.
                if (complianceInvalid || invalidSoilLossOrPI)
                    code |= ComplianceMaskBit;



                fp.InvalidModel |= code;

                // A stale nutrient row makes the compliance row of the same field and crop year
                // stale, so compliance is recomputed from the new nutrient result.
                if (nutrientInvalid)
                {
                    foreach (ModelResultsNM resultNM in nutBalResults)
                    {
                        if (!resultNM.InvalidModel)
                            continue;

                        // The field's compliance row of the nutrient year, stale or not. When the
                        // field has none for that year, a new compliance row is added for it.
                        ModelResultsCompliance resultsC = DataAccess.Data.ModelResultsComplianceList.Find(f => f.fieldID == resultNM.fieldID && f.cropYear == resultNM.cropYear);
                        if (resultsC == null)
                        {
                            resultsC = new ModelResultsCompliance();
                            resultsC.farmID = resultNM.farmID;
                            resultsC.fieldID = resultNM.fieldID;
                            resultsC.cropYearID = resultNM.cropYearID;
                            resultsC.cropYear = resultNM.cropYear;

                            // A year with stale nutrients but no compliance row gets a new row
                            // added to the stored list, and that row is flagged stale on the next
                            // line.
                            UpdateData.Data.AddToList(resultsC, false);
                        }
                        
                        resultsC.InvalidModel = true;
                    }
                }

                // Turns the soil loss and PI waits into the compliance row's own InvalidModel
                // flag, so a later compliance run picks these rows up.
                if (invalidSoilLossOrPI)
                {
                    invalidComplianceResults.ForEach(r =>
                    {
                        if (r.InvalidSoilLoss || r.InvalidPI)
                            r.InvalidModel = true;
                    });
                }
            }

            // Called once after the loop, so every field's changes are written together. An
            // exception inside the loop leaves all of them unsaved.
            DataAccess.Data.Save(false);
        }

        #endregion
        
        #region Non-Erosion Model Processing

        /// <summary>
        /// Picks the farm's fields whose plan has the lime (8), nutrient (4) or compliance (16) bit
        /// set, or every field when forced, and runs the Compliance model type on them. A plan mask
        /// of 3, erosion plus PI only, is passed over. The picked list is returned, and on an
        /// exception it holds whatever was picked before the failure.
        /// </summary>
        public List<Fields> RunNonErosionModels(Farms farm)
        {
            List<Fields> inputFields = new List<Fields>();

            try
            {
                Log.WriteEntry(true, "Start non-erosion models on " + farm.Name, 1);
                
                List<Fields> fields = GetData.Data.getFields(farm.ID, true).ToList();

                // Create variable to store entries the non-archived fields within the farm, or fields that somehow lost their archive status.
                foreach (Fields field in fields)
                {
                    FieldPlans fp = GetData.Data.getFieldPlans(farm.ID, field.ID);

                    if (ForceUpdate == ModelUpdateType.Force || (fp.InvalidModel & LimeRecMaskBit) > 0 || (fp.InvalidModel & NutBalMaskBit) > 0 || (fp.InvalidModel & ComplianceMaskBit) > 0)
                        inputFields.Add(field);
                }

                // Always distributed. When not forced, processModels filters the list again by its
                // own rules.
                processModels(SnapPlusModelType.Compliance, farm, inputFields, true);

                Log.WriteEntry(true, "Finish non-erosion models on " + farm.Name, 1);
                // The flags are rebuilt for every field of the farm, not only for those that were
                // run.
                this.UpdateInvalidModels(fields);
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "ModelUtil::RunNonErosionModels(farm)", Log.Error);
            }

            return inputFields;
        }

        /// <summary>
        /// These overloads run the Compliance model type on the given fields as they are and do not
        /// rebuild the invalid flags afterward. This one is always distributed.
        /// </summary>
        public void RunNonErosionModels(Farms farm, List<Fields> fields)
        {
            processModels(SnapPlusModelType.Compliance, farm, fields, true);
        }

        public void RunNonErosionModels(Farms farm, List<Fields> fields, bool distributedRun)
        {
            processModels(SnapPlusModelType.Compliance, farm, fields, distributedRun); 
        }

        public void RunNonErosionModels(Farms farm, Fields field, bool distributedRun)
        {
            List<Fields> fs = new List<Fields>() { field };
            processModels(SnapPlusModelType.Compliance, farm, fs, distributedRun);
        }

        #endregion

        #region Erosion Model Processing

        /// <summary>
        /// Erosion entry points use DistributedRun as it stands, without the operating system check
        /// that RunAllModels makes.
        /// </summary>
        public void RunErosionModel(Farms farm)
        {
            List<Fields> fields = GetData.Data.getFields(farm.ID, true).ToList();
            processErosionModel(farm, fields, SnapPlusModelType.Erosion, DistributedRun);
        }

        public void RunErosionModel(Farms farm, List<Fields> fields)
        {
            processErosionModel(farm, fields, SnapPlusModelType.Erosion, DistributedRun);
        }

        public void RunErosionSeqModel(Farms farm)
        {
            List<Fields> fields = GetData.Data.getFields(farm.ID, true).ToList();
            processErosionModel(farm, fields, SnapPlusModelType.ErosionSeq, DistributedRun);
        }

        public void RunErosionSeqModel(Farms farm, List<Fields> fields)
        {
            processErosionModel(farm, fields, SnapPlusModelType.ErosionSeq, DistributedRun);
        }

        /// <summary>
        /// Unlike processModels, this passes every given field to ProcessModels, with no active or
        /// stale filtering of its own. A null list means all fields of the farm.
        /// </summary>
        private void processErosionModel(Farms farm, List<Fields> fields, SnapPlusModelType modelType, bool distributedRun)
        {
            if (fields == null)
                fields = GetData.Data.getFields(farm.ID, true).ToList();

            ProcessModels processModels = new ProcessModels(modelType, farm, fields.ToList(), this.StartYear, this.EndYear, this.PlanYear, distributedRun, this.ForceUpdate, this.SoilLossOnlyMode);

            try
            {
                // A failure while the dialog runs is shown to the user in a message box, and
                // Results then keeps its previous value.
                this.showDialog(processModels);
                Results = processModels.Results.FindAll(r => r != null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Unhandled UI Exception");
            }

            // ErosionSeq writes P trade rows, so that table is reloaded instead of the plain
            // erosion table. The plan table is reloaded in both cases.
            if (modelType == SnapPlusModelType.ErosionSeq)
                UpdateData.Data.RefreshTable(typeof(ModelResultsR2PTrade));
            else
                UpdateData.Data.RefreshTable(typeof(ModelResultsR2));

            UpdateData.Data.RefreshTable(typeof(FieldPlans));
        }

        #endregion

        #region NutBal Model Processing

        public void RunNutBalModel(Farms farm)
        {
            RunNutBalModel(farm, null);
        }

        /// <summary>
        /// A null field runs the whole farm with the constructor that takes no distributed or soil
        /// loss flags. A given field runs alone and never distributed.
        /// </summary>
        public void RunNutBalModel(Farms farm, Fields field)
        {
            ProcessModels processModels;

            if (field == null)
                processModels = new ProcessModels(SnapPlusModelType.NutBal, farm, this.StartYear, this.EndYear, this.PlanYear, this.ForceUpdate);
            else
                processModels = new ProcessModels(SnapPlusModelType.NutBal, farm, field, this.StartYear, this.EndYear, this.PlanYear, false, this.ForceUpdate, this.SoilLossOnlyMode);

            this.showDialog(processModels);

            this.Results = processModels.Results.FindAll(r => r != null);

            // Nutrient balance also affects compliance rows and plan flags, so all three tables
            // are reloaded after the run.
            UpdateData.Data.RefreshTable(typeof(ModelResultsNM));
            UpdateData.Data.RefreshTable(typeof(ModelResultsCompliance));
            UpdateData.Data.RefreshTable(typeof(FieldPlans));
        }

        #endregion

        #region Compliance Model Processing

        public void RunComplianceModel(Farms farm)
        {
            RunComplianceModel(farm, null);
        }
        
        /// <summary>
        /// The farm-wide run always passes ModelUpdateType.Invalid, whatever ForceUpdate holds. The
        /// single-field run passes ForceUpdate.
        /// </summary>
        public void RunComplianceModel(Farms farm, Fields field)
        {
            ProcessModels processModels;

            if (field == null)
                processModels = new ProcessModels(SnapPlusModelType.Compliance, farm, this.StartYear, this.EndYear, this.PlanYear, ModelUpdateType.Invalid);
            else
                processModels = new ProcessModels(SnapPlusModelType.Compliance, farm, field, this.StartYear, this.EndYear, this.PlanYear, false, this.ForceUpdate, this.SoilLossOnlyMode);

            this.showDialog(processModels);
            this.Results = processModels.Results.FindAll(r => r != null);

            UpdateData.Data.RefreshTable(typeof(ModelResultsCompliance));
            UpdateData.Data.RefreshTable(typeof(FieldPlans));
        }

        #endregion

        #region Phosphorous Index Processing

        /// <summary>
        /// PI, lime and precision runs in this class reload no tables after the dialog closes.
        /// </summary>
        public void RunPIModel(Farms farm)
        {
            ProcessModels processModels = new ProcessModels(SnapPlusModelType.PI, farm, this.StartYear, this.EndYear, this.PlanYear, ModelUpdateType.Invalid);
            this.showDialog(processModels);
            Results = processModels.Results.FindAll(r => r != null);
        }

        public void RunPIModel(Farms farm, Fields field)
        {
            ProcessModels processModels;

            if (field == null)
                processModels = new ProcessModels(SnapPlusModelType.PI, farm, this.StartYear, this.EndYear, this.PlanYear, ModelUpdateType.Invalid);
            else
                processModels = new ProcessModels(SnapPlusModelType.PI, farm, field, this.StartYear, this.EndYear, this.PlanYear, false, this.ForceUpdate, this.SoilLossOnlyMode);

            this.showDialog(processModels);
            Results = processModels.Results.FindAll(r => r != null);
        }

        #endregion

        #region Lime Rec Model Processing

        /// <summary>
        /// Same pattern as RunPIModel: farm-wide runs use ModelUpdateType.Invalid, and a field run
        /// is never distributed and uses ForceUpdate.
        /// </summary>
        public void RunLimeRecModel(Farms farm)
        {
            ProcessModels processModels = new ProcessModels(SnapPlusModelType.LimeRec, farm, this.StartYear, this.EndYear, this.PlanYear, ModelUpdateType.Invalid);
            this.showDialog(processModels);
            Results = processModels.Results.FindAll(r => r != null);
        }

        public void RunLimeRecModel(Farms farm, Fields field)
        {
            ProcessModels processModels;

            if (field == null)
                processModels = new ProcessModels(SnapPlusModelType.LimeRec, farm, this.StartYear, this.EndYear, this.PlanYear, ModelUpdateType.Invalid);
            else
                processModels = new ProcessModels(SnapPlusModelType.LimeRec, farm, field, this.StartYear, this.EndYear, this.PlanYear, false, this.ForceUpdate, this.SoilLossOnlyMode);

            this.showDialog(processModels);
            Results = processModels.Results.FindAll(r => r != null);
        }

        #endregion

        #region PrecisionRec Processing
        /// <summary>
        /// Uses getFields(farm.ID) without the second argument that the other farm-wide loaders
        /// pass. startYear replaces StartYear on the instance before the run.
        /// </summary>
        public void RunAllPrecisionRecs(Farms farm, int startYear, bool allYields)
        {
            List<Fields> fields = GetData.Data.getFields(farm.ID).ToList();
            this.StartYear = startYear;

            RunAllPrecisionRecs(farm, fields, startYear, allYields, DistributedRun);
        }

        public void RunAllPrecisionRecs(Farms farm, List<Fields> fields, int startYear, bool allYields)
        {
            RunAllPrecisionRecs(farm, fields, startYear, allYields, DistributedRun);
        }

        /// <summary>
        /// Goes through processModels, so precision recs obey the active-field filter and the
        /// stale-plan filter unless ForceUpdate is Force.
        /// </summary>
        public void RunAllPrecisionRecs(Farms farm, List<Fields> fields, int startYear, bool allYields, bool distributedRun)
        {
            this.StartYear = startYear;

            processModels(SnapPlusModelType.Precision, farm, fields, distributedRun);
        }

        /// <summary>
        /// Always forced and never distributed. startYear goes in the slot after EndYear, where the
        /// other constructor calls here pass PlanYear.
        /// </summary>
        public void RunPrecisionRecsModel(Farms farm, int startYear, bool allYields)
        {
            List<Fields> fields = GetData.Data.getFields(farm.ID).ToList();

            ProcessModels processModels = new ProcessModels(SnapPlusModelType.Precision, "Precision Recs", farm, this.StartYear, this.EndYear, startYear, false, ModelUpdateType.Force, false, allYields);
            this.showDialog(processModels);
            Results = processModels.Results.FindAll(r => r != null);
        }

        public void RunPrecisionRecsModel(Farms farm, Fields field, int startYear, bool allYields)
        {
            ProcessModels processModels;

            if (field == null)
                processModels = new ProcessModels(SnapPlusModelType.Precision, farm, this.StartYear, this.EndYear, this.PlanYear, ModelUpdateType.Invalid);
            else
                processModels = new ProcessModels(SnapPlusModelType.Precision, farm, field, this.StartYear, this.EndYear, this.PlanYear, false, this.ForceUpdate, this.SoilLossOnlyMode);

            this.showDialog(processModels);
            Results = processModels.Results.FindAll(r => r != null);
        }
        #endregion

        #region PTrade Processing
        /// <summary>
        /// Like the PrecisionRec group. Because these go through processModels with PTrade, a field
        /// with a stale P trade row is rerun even when its plan mask is 0.
        /// </summary>
        public void RunAllPTrade(Farms farm, int startYear)
        {
            List<Fields> fields = GetData.Data.getFields(farm.ID).ToList();
            this.StartYear = startYear;

            RunAllPTrade(farm, fields, startYear, DistributedRun);
        }

        public void RunAllPTrade(Farms farm, List<Fields> fields, int startYear)
        {
            RunAllPTrade(farm, fields, startYear, DistributedRun);
        }

        public void RunAllPTrade(Farms farm, List<Fields> fields, int startYear, bool distributedRun)
        {
            this.StartYear = startYear;

            processModels(SnapPlusModelType.PTrade, farm, fields, distributedRun);
        }

        /// <summary>
        /// The farm-wide PTrade run always passes ModelUpdateType.Invalid.
        /// </summary>
        public void RunPTradeModel(Farms farm)
        {
            ProcessModels processModels = new ProcessModels(SnapPlusModelType.PTrade, farm, this.StartYear, this.EndYear, this.PlanYear, ModelUpdateType.Invalid);
            this.showDialog(processModels);
            Results = processModels.Results.FindAll(r => r != null);
        }

        public void RunPTradeModel(Farms farm, Fields field)
        {
            ProcessModels processModels;

            if (field == null)
                processModels = new ProcessModels(SnapPlusModelType.PTrade, farm, this.StartYear, this.EndYear, this.PlanYear, ModelUpdateType.Invalid);
            else
                processModels = new ProcessModels(SnapPlusModelType.PTrade, farm, field, this.StartYear, this.EndYear, this.PlanYear, false, this.ForceUpdate, this.SoilLossOnlyMode);

            this.showDialog(processModels);
            Results = processModels.Results.FindAll(r => r != null);
        }
        #endregion

        #region Invalidate Model Results

        /// <summary>
        /// Invalidates the whole farm in a fixed order: erosion, lime, nutrient balance, PI,
        /// compliance. The first exception stops the managers after it, so true means all five
        /// calls returned.
        /// </summary>
        public bool InvalidateAllModels(Farms farm)
        {
            bool allSuccess = false;
           
            ErosionModelManager erosionManager = new ErosionModelManager();
            PIModelManager PIManager = new PIModelManager();
            NutBalModelManager nutbalManager = new NutBalModelManager();
            LimeRecModelManager limerecManager = new LimeRecModelManager();
            ComplianceModelManager complianceManager = new ComplianceModelManager();

            try
            {
                erosionManager.Invalidate(farm);
                limerecManager.Invalidate(farm);
                nutbalManager.Invalidate(farm);
                PIManager.Invalidate(farm);
                complianceManager.Invalidate(farm);

                allSuccess = true;
            }
            catch (Exception ex)
            {
                Log.WriteEntry("Problem invalidating model results for farm " + farm.Name + ":" + ex.Message, Log.Error);
            }

            return allSuccess;
        }

        /// <summary>
        /// Returns the success mask; 31 means every model was invalidated.
        /// </summary>
        public int InvalidateAllModels(Fields field)
        {
            string ignore = "";

            return InvalidateModels(field, AllModelsMask, out ignore);
        }
 
        /// <summary>
        /// Tries each model whose bit is in mask on its own, so one failure does not stop the rest.
        /// The returned mask holds the bits that succeeded. Worked example: mask 6 with a NutBal
        /// failure returns 2, and errMessage ends with "Problem invalidating NutBal model results
        /// for field" and the field name. errMessage is also passed by ref into each SetMaskKey
        /// call.
        /// </summary>
        public int InvalidateModels(Fields field, int mask, out string errMessage)
        {
            errMessage = "";
            if(field == null)
                return NoModelsMask;

            string fieldName = field.Name;

            string processName = "ModelUtil:InvalidateModels " + fieldName;
            // XXXX is replaced by a model name for each single failure, or by the joined list of
            // names in the final message.
            string fail = "Problem invalidating XXXX model results for field " + fieldName + ": ";

            string failedtoInvalidateModel = "";
            int success = NoModelsMask;

            try
            {
                string name = "Erosion";
                int bit = ErosionMaskBit;
                if (SnapMath.isMaskKeySet(mask, bit))
                {
                    try
                    {
                        ErosionModelManager erosionManager = new ErosionModelManager();

                        erosionManager.Invalidate(field);
                        success = SnapMath.SetMaskKey(success, bit, true, ref errMessage);
                    }
                    catch (Exception e)
                    {
                        string msg = fail.Replace("XXXX", name) + e.Message;
                        Log.WriteEntry(msg, Log.Error);
                        failedtoInvalidateModel += name + ",";
                    }
                }

                name = "PI";
                bit = PIMaskBit;

                if (SnapMath.isMaskKeySet(mask, bit))
                {
                    try
                    {
                        PIModelManager PIManager = new PIModelManager();

                        PIManager.Invalidate(field);
                        success = SnapMath.SetMaskKey(success, bit, true, ref errMessage);
                    }
                    catch (Exception e)
                    {
                        string msg = fail.Replace("XXXX", name) + e.Message;
                        Log.WriteEntry(msg, Log.Error);
                        failedtoInvalidateModel += name + ",";
                    }
                }

                name = "LimeRec";
                bit = LimeRecMaskBit;

                if (SnapMath.isMaskKeySet(mask, bit))
                {
                    try
                    {
                        LimeRecModelManager limerecManager = new LimeRecModelManager();

                        limerecManager.Invalidate(field);
                        success = SnapMath.SetMaskKey(success, bit, true, ref errMessage);
                    }
                    catch (Exception e)
                    {
                        string msg = fail.Replace("XXXX", name) + e.Message;
                        Log.WriteEntry(msg, Log.Error);
                        failedtoInvalidateModel += name + ",";
                    }
                }

                name = "NutBal";
                bit = NutBalMaskBit;

                if (SnapMath.isMaskKeySet(mask, bit))
                {
                    try
                    {
                        NutBalModelManager nutbalManager = new NutBalModelManager();

                        nutbalManager.Invalidate(field);
                        success = SnapMath.SetMaskKey(success, bit, true, ref errMessage);
                    }
                    catch (Exception e)
                    {
                        string msg = fail.Replace("XXXX", name) + e.Message;
                        Log.WriteEntry(msg, Log.Error);
                        failedtoInvalidateModel += name + ",";
                    }
                }

                name = "Compliance";
                bit = ComplianceMaskBit;

                if (SnapMath.isMaskKeySet(mask, bit))
                {
                    try
                    {
                        ComplianceModelManager complianceManager = new ComplianceModelManager();

                        complianceManager.Invalidate(field);
                        success = SnapMath.SetMaskKey(success, bit, true, ref errMessage);
                    }
                    catch (Exception e)
                    {
                        string msg = fail.Replace("XXXX", name) + e.Message;
                        Log.WriteEntry(msg, Log.Error);
                        failedtoInvalidateModel += name + ",";
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteEntry(processName + ": " + e.Message, "Problem invalidating model results " + fieldName, Log.Error);
                failedtoInvalidateModel += e.Message;
            }

            // Worked example: "PI,NutBal," becomes "PI,NutBal" and then "PI, NutBal". Text from an
            // outer exception is appended without a comma and is kept as it is.
            failedtoInvalidateModel = failedtoInvalidateModel.TrimEnd(',').Trim();
            if (!string.IsNullOrWhiteSpace(failedtoInvalidateModel))
            {
                failedtoInvalidateModel = failedtoInvalidateModel.Replace(",", ", ");
                errMessage += "\r\n" + fail.Replace("XXXX", failedtoInvalidateModel);
                Log.WriteEntry(errMessage, processName, Log.Error);
            }

            return success;
        }


        /// <summary>
        /// Lime, nutrient balance and compliance are invalidated for cropYear only, while erosion
        /// and PI are invalidated for the whole field. Unlike the overload above, there is no outer
        /// catch around the five steps.
        /// </summary>
        public int InvalidateModels(Fields field, int cropYear, int mask, out string errMessage)
        {
            errMessage = "";
            if (field == null)
                return NoModelsMask;

            string processName = "ModelUtil:InvalidateModels ";
            string fail = "Problem invalidating XXXX model results for field: NULL";

            string failedtoInvalidateModel = "";
            int success = NoModelsMask;

            // The NULL placeholder in the template is replaced by the field name. XXXX stays for
            // the model names.
            fail = fail.Replace("NULL", field.Name);

            // Erosion and PI always go together here: a mask of 1 or 2 becomes 3, so both are
            // invalidated. A mask of 16 is left unchanged.
            if (SnapMath.isMaskKeySet(mask, ErosionMaskBit) || SnapMath.isMaskKeySet(mask, PIMaskBit))
                mask |= (PIMaskBit | ErosionMaskBit);

            string name = "Erosion";
            int bit = ErosionMaskBit;
            if (SnapMath.isMaskKeySet(mask, bit))
            {
                try
                {
                    ErosionModelManager erosionManager = new ErosionModelManager();

                    erosionManager.Invalidate(field);
                    success = SnapMath.SetMaskKey(success, bit, true, ref errMessage);
                }
                catch (Exception e)
                {
                    string msg = fail.Replace("XXXX", name) + e.Message;
                    Log.WriteEntry(msg, Log.Error);
                    failedtoInvalidateModel += name + ",";
                }
            }

            name = "PI";
            bit = PIMaskBit;

            if (SnapMath.isMaskKeySet(mask, bit))
            {
                try
                {
                    PIModelManager PIManager = new PIModelManager();

                    PIManager.Invalidate(field);
                    success = SnapMath.SetMaskKey(success, bit, true, ref errMessage);
                }
                catch (Exception e)
                {
                    string msg = fail.Replace("XXXX", name) + e.Message;
                    Log.WriteEntry(msg, Log.Error);
                    failedtoInvalidateModel += name + ",";
                }
            }

            name = "LimeRec";
            bit = LimeRecMaskBit;

            if (SnapMath.isMaskKeySet(mask, bit))
            {
                try
                {
                    LimeRecModelManager limerecManager = new LimeRecModelManager();

                    limerecManager.Invalidate(field, cropYear);
                    success = SnapMath.SetMaskKey(success, bit, true, ref errMessage);
                }
                catch (Exception e)
                {
                    string msg = fail.Replace("XXXX", name) + e.Message;
                    Log.WriteEntry(msg, Log.Error);
                    failedtoInvalidateModel += name + ",";
                }
            }

            name = "NutBal";
            bit = NutBalMaskBit;

            if (SnapMath.isMaskKeySet(mask, bit))
            {
                try
                {
                    NutBalModelManager nutbalManager = new NutBalModelManager();

                    nutbalManager.Invalidate(field, cropYear);
                    success = SnapMath.SetMaskKey(success, bit, true, ref errMessage);
                }
                catch (Exception e)
                {
                    string msg = fail.Replace("XXXX", name) + e.Message;
                    Log.WriteEntry(msg, Log.Error);
                    failedtoInvalidateModel += name + ",";
                }
            }

            name = "Compliance";
            bit = ComplianceMaskBit;

            if (SnapMath.isMaskKeySet(mask, bit))
            {
                try
                {
                    ComplianceModelManager complianceManager = new ComplianceModelManager();

                    complianceManager.Invalidate(field, cropYear);
                    success = SnapMath.SetMaskKey(success, bit, true, ref errMessage);
                }
                catch (Exception e)
                {
                    string msg = fail.Replace("XXXX", name) + e.Message;
                    Log.WriteEntry(msg, Log.Error);
                    failedtoInvalidateModel += name + ",";
                }
            }

            failedtoInvalidateModel = failedtoInvalidateModel.TrimEnd(',').Trim();
            if (!string.IsNullOrWhiteSpace(failedtoInvalidateModel))
            {
                failedtoInvalidateModel = failedtoInvalidateModel.Replace(",", ", ");
                errMessage += "\r\n" + fail.Replace("XXXX", failedtoInvalidateModel);
                Log.WriteEntry(errMessage, processName, Log.Error);
            }

            // Bits added at 939 appear in the result. A caller asking for PI alone can get back 3.
            return success;
        }
        #endregion
    }
}
