/*
 * Runs a farm's field models in a fixed order and gathers their outcomes in the shared Results
 * list, one ModelsResult per field ID. RunAllModels runs erosion, lime recommendations, nutrient
 * balance, Phosphorus Index and compliance, saving after each stage and storing the run and save
 * times in seconds on Results[0]. RunErosion runs only the erosion stage and its save. Every stage
 * finds or creates the field's ModelsResult, attaches that model's output, updates RunStatus and
 * appends any non-empty run logs. The erosion outcome decides how later stages run: fields whose
 * erosion succeeded are called with ModelUpdateType.Force, while the rest go through the overloads
 * without that argument.
 */
using SnapPlus.DejaDAL;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace SnapPlus.Models
{
    public partial class RunModels : AbstractSnapPlusModel
    {
        /// <summary>
        /// Returns true when there is nothing to do; otherwise returns the AND of the five stage
        /// saves, so one failed save makes the result false while the later stages still run and
        /// save.
        /// </summary>
        public bool RunAllModels(Farms farm, List<Fields> fields)
        {
            bool Success = true;
            // A null farm or a null or empty list returns true before Farm is set or anything is
            // logged.
            if (farm == null || fields == null || fields.Count == 0)
                return Success;

            Logging.Syslog.Log.WriteEntry(true, "Starting update all models for " + farm.Name, 1);
            Farm = farm;
            // The stopwatch is restarted after AddResultsIfNeeded, so the time spent there is not
            // counted in ErosionRunTime.
            Stopwatch ts = Stopwatch.StartNew();
            AddResultsIfNeeded();
            ts = Stopwatch.StartNew();
            // Only active fields go on from here, and every later stage uses this filtered list.
            // The empty check above runs before this filter, so a list holding only inactive
            // fields still passes through every stage with no fields.
            fields = fields.FindAll(f => f.IsActive == true);
            updateProgress("Update soil erosion", -1, "Working ...", 10);
            // Returns one R2ResultParams per run, and a field can appear more than once, which the
            // grouping below relies on.
            List<R2ResultParams> erosionResult = DoErosionModel(farm, fields, ErosionModelRunType.Normal);

            // id the result is null; problem with erosion input
            foreach (R2ResultParams result in erosionResult)
            {
                // Null entries are skipped entirely, so no ModelsResult is created or updated for
                // them here.
                if (result != null)
                {
                    // Collects every non-null result for the same field, including this one, so a
                    // failed run can fall back on another attempt for that field.
                    List<R2ResultParams> resultGrouped = erosionResult.FindAll(f => f != null && f.Input.FieldID.Equals(result.Input.FieldID));
                    R2ResultParams theResult = result;
                    // Only a negative RunStatus leads to a retry; a status of zero or above is
                    // used as it is.
                    if (theResult == null || theResult.RunStatus < 0)
                    {
                        if (resultGrouped.Count > 1)
                        {
                            // For example, if a field has results with statuses -1 then 1, the
                            // iteration for the -1 result takes the 1 result instead. The loop
                            // still visits the 1 result itself later and sets the same field
                            // again.
                            theResult = resultGrouped[resultGrouped.Count - 1];                        // the last one is usually the best one, and on a failed run i want to find the last success
                            if (theResult == null || theResult.RunStatus < 0)
                            {
                                //try again because sometimes you need to run it twice
                                theResult = DoErosionModel(farm, GetData.Data.getFieldByID(farm.ID, result.Input.FieldID), ErosionModelRunType.Normal);
                            }
                        }
                        else
                        {
                            // A lone failed result triggers one rerun of the erosion model for
                            // just that field, fetched again by farm and field ID.
                            theResult = DoErosionModel(farm, GetData.Data.getFieldByID(farm.ID, result.Input.FieldID), ErosionModelRunType.Normal);
                        }
                    }

                    // The value created here is replaced by the lookup below, which returns null
                    // when no entry matches.
                    ModelsResult modelResults = new ModelsResult(farm.ID, result.Input.FieldID);
                    try
                    {
                        try {
                            // A matching entry from an earlier stage or run is reused, so one
                            // field ends up with a single ModelsResult.
                            modelResults = Results.Find(item => item != null && item.FieldID == result.Input.FieldID);
                        }
                        catch(Exception ex)
                        {
                            // A lookup that throws is treated as not found, and a fresh entry is
                            // created below.
                            modelResults = null;
                        }
                        if (modelResults == null)
                        {
                            modelResults = new ModelsResult(farm.ID, result.Input.FieldID);
                            // Adding the new entry to Results lets the later stages and the save
                            // find this field.
                            Results.Add(modelResults);
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception while finding or adding the entry is logged, and the field
                        // is skipped without an erosion result or status.
                        Logging.Syslog.Log.WriteEntry(e.Message + "\r\n\r\n" + e.StackTrace, "RunAllModels(Farm, List<Fields>) DoErosionModel() result.Input = null", Logging.Syslog.Log.Error);
                        //Some sort of internal error with those data
                        continue;
                    }
                    modelResults.ErosionResult = theResult;
                    // Maps the erosion status to RunStatusType: -2 gives InputFailure, 1 Success,
                    // 2 Warning and 0 InProgress. Other negative values keep the lower of Failure
                    // and the current status, and values above 2 keep the lower of InProgress and
                    // the current status, so an already lower status is never raised by those two
                    // branches.
                    if (theResult == null)
                        modelResults.RunStatus = RunStatusType.Failure;
                    else if (theResult.RunStatus == -2)
                        modelResults.RunStatus = RunStatusType.InputFailure;
                    else if (theResult.RunStatus < 0)
                        modelResults.RunStatus = (RunStatusType)Math.Min((int)RunStatusType.Failure, (int)modelResults.RunStatus);
                    else if(theResult.RunStatus == 0) //this shouldn't happen.. could have to do with 'UpdatingAll' flag
                        modelResults.RunStatus = RunStatusType.InProgress;
                    else if (theResult.RunStatus == 1)
                        modelResults.RunStatus = RunStatusType.Success;
                    else if (theResult.RunStatus == 2)
                        modelResults.RunStatus = RunStatusType.Warning;
                    else
                        modelResults.RunStatus = (RunStatusType)Math.Min((int)RunStatusType.InProgress, (int)modelResults.RunStatus);

                    // A null result and a failed result each add a fixed line, and the model's own
                    // log is then appended on its own line.
                    if (theResult == null)
                        modelResults.RunLog += "Problem running RUSLE2 returns NULL\r\n";
                    else
                    {
                        if (theResult.RunStatus < 0)
                            modelResults.RunLog += "Problem running RUSLE2 \r\n";
                        if(!string.IsNullOrWhiteSpace(theResult.RunLog))
                            modelResults.RunLog += theResult.RunLog + "\r\n";
                    }
                }
            }
            // Time is kept in seconds on the first entry only; 2500 elapsed milliseconds is stored
            // as 2.5.
            if (Results.Count > 0) Results[0].ErosionRunTime = ts.ElapsedMilliseconds / 1000.0;

            ts = Stopwatch.StartNew();
            updateProgress("Update soil erosion", -1, "Saving...", 25);
            // Erosion results are saved before the lime stage starts, so a failure in a later
            // stage does not discard them.
            Success &= saveResultsErosion();
            if (Results.Count > 0) Results[0].ErosionSaveTime = ts.ElapsedMilliseconds / 1000.0;

            ts = Stopwatch.StartNew();

            updateProgress("Update soil lime recommendations", -1, "Working...", 30);
            // Results are keyed by field ID, then by an integer key within the field; each inner
            // value is one lime recommendation result.
            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>>> limeRecResults = DoLimeRecModel(farm, fields);
            foreach (Guid fieldID in limeRecResults.Keys)
            {
                Dictionary <int, SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>> limeRecResult = limeRecResults[fieldID];
                ModelsResult modelResults = new ModelsResult(farm.ID, fieldID);
                try
                {
                    modelResults = Results.Find(item => item != null && item.FieldID == fieldID);
                }
                catch (Exception e)
                {
                    modelResults = null;
                }
                if (modelResults == null)
                {
                    modelResults = new ModelsResult(farm.ID, fieldID);
                    Results.Add(modelResults);
                }
                // Replaces any lime results left on this entry from an earlier run with this run's
                // values.
                modelResults.LimeRecResults = limeRecResult.Values.ToList();
                // Keeps the lowest status as an int across the entry's current status and every
                // lime result, so one low-status item lowers the whole field. An empty inner
                // dictionary leaves the status unchanged.
                if (limeRecResult.Count > 0)
                    modelResults.RunStatus = (RunStatusType)Math.Min((int)modelResults.RunStatus, limeRecResult.Min(item => (int)item.Value.RunStatus));
                foreach (SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams> item in modelResults.LimeRecResults)
                    if (item.RunLog != null && item.RunLog != "")
                        modelResults.RunLog += item.RunLog + "\r\n";

                // Sets the same value for every field, so the bar stays at 35 rather than moving
                // forward field by field.
                if (processModel != null)
                    processModel.ProgressbarValue = 35;

            }
            if (Results.Count > 0) Results[0].LimeRecRunTime = ts.ElapsedMilliseconds / 1000.0;

            ts = Stopwatch.StartNew();
            updateProgress("Update soil lime recommendations", -1, "Saving...", 35);
            Success &= saveResultsLimeRec();
            if (Results.Count > 0) Results[0].LimeRecSaveTime = ts.ElapsedMilliseconds / 1000.0;

            ts = Stopwatch.StartNew();
            updateProgress("Update nutrient recommendations", -1, "Working...", 40);
            // Sorts fields by erosion outcome: Success goes in successFields, a negative status
            // goes in erosionErrorFields, and notSuccessErosionFields is filled after the loop as
            // every active field not in successFields.
            List<Fields> successFields = new List<Fields>();
            List<Fields> notSuccessErosionFields = new List<Fields>();
            List<Fields> erosionErrorFields = new List<Fields>();
            // Carries the previous field's name and status into the next warning message to give
            // it context; "." marks a null erosion result and "!" marks an exception.
            string lastFieldName = "na";
            int count = Results.Count;
            if (count > 0)
            {
                ModelsResult firstResult = Results[0];
                ModelsResult lastResult = Results[--count];
            }
            // Walks every entry in Results, which can include entries for fields outside the
            // active list; those are not found below and are not sorted.
            foreach (ModelsResult modelResults in Results)
            {
                string msg = "ErosionResult == null; Last field: " + lastFieldName;
                bool bEResultNull = (modelResults == null || modelResults.ErosionResult == null);
                try {
                    if (!bEResultNull)
                    {
                        msg = "ErosionResult != null; This field: ";
                        int eoErosionRunStatus = modelResults.ErosionResult.RunStatus;
                        // A field missing from the active list sets bEResultNull, so it is left
                        // out of both lists and its name is recorded as "na".
                        Fields thisField = fields.Find(f => f.ID == modelResults.ErosionResult.Input.FieldID);
                        bEResultNull = (thisField == null);
                        string eroResult = eoErosionRunStatus.ToString();
                        // Builds the status text for the log: Success, InputFailure, Failure, or
                        // the raw number for any other value.
                        if (eoErosionRunStatus == (int)RunStatusType.Success)
                            eroResult = "Success";
                        else if(eoErosionRunStatus == -2)
                            eroResult = "InputFailure";
                        else if(eoErosionRunStatus == -1)
                            eroResult = "Failure";
                        if (!bEResultNull)
                            lastFieldName = thisField.Name;
                        else
                            lastFieldName = "na";
                        lastFieldName += "; status=" + eroResult;
                        // Only a Success status clears the warning text. Any other status leaves a
                        // warning to be logged for the entry, and only a negative status also adds
                        // the field to erosionErrorFields.
                        if (eoErosionRunStatus == (int)RunStatusType.Success)
                        {
                            msg = "";
                            if (!bEResultNull)
                                successFields.Add(thisField);
                        }
                        else if (eoErosionRunStatus < 0 && !bEResultNull)
                            erosionErrorFields.Add(thisField);
                    }
                    else {
                        // Entries with no erosion result log a warning naming the last field seen
                        // before them.
                        msg = "ErosionResult == null; Last field:" + lastFieldName;
                        lastFieldName += ".";
                    }
                } catch(Exception e)
                {
                    // The null state is checked again after the exception, so the message's == or
                    // != matches the entry's real state. The warning text is then cleared, so only
                    // the error is logged.
                    bEResultNull = (modelResults == null || modelResults.ErosionResult == null);
                    if(bEResultNull)
                        msg = msg.Replace("!=", "==");
                    else
                        msg = msg.Replace("==", "!=");
                    Logging.Syslog.Log.WriteEntry(e.Message + "\r\n" + msg, "RunAllModels()", Logging.Syslog.Log.Error);
                    lastFieldName += "!";
                    msg = "";
                }
                // Logs one warning for each entry whose erosion result is null or not Success.
                if (!string.IsNullOrWhiteSpace(msg))
                    Logging.Syslog.Log.WriteEntry(msg, "RunAllModels()", Logging.Syslog.Log.Warning);
            }
            // Any active field not in successFields, as compared by the Fields type's equality,
            // falls here, including fields that had no erosion entry at all.
            notSuccessErosionFields = fields.Except(successFields).ToList();

            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>> nutBalResultSuccess = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>>();
            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>> nutBalResultNeverRun = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>>();
            // Forced runs are made only when at least one field succeeded; otherwise the
            // dictionary stays empty.
            if (successFields != null && successFields.Count > 0) {
                // Fields whose erosion succeeded are rerun (data entry changed them).
                nutBalResultSuccess = DoNutBalModel(farm, successFields, ModelUpdateType.Force);
            }

            // The forced results are copied in first, so they win over the non-forced results for
            // any field found in both.
            foreach (Guid fieldKey in nutBalResultSuccess.Keys) {
                if (!nutBalResultNeverRun.ContainsKey(fieldKey))
                    nutBalResultNeverRun[fieldKey] = nutBalResultSuccess[fieldKey];
            }

            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>> nutBalResultReferenceLast = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>>();
            if (notSuccessErosionFields != null && notSuccessErosionFields.Count > 0)
            {
                // When any field did not succeed, the non-forced overload is run for every active
                // field, not only the ones that did not succeed. The merge below adds only fields
                // that the forced run did not return.
                nutBalResultReferenceLast = DoNutBalModel(farm, fields);
            }

            foreach (Guid fieldKey in nutBalResultReferenceLast.Keys) {
                if (!nutBalResultNeverRun.ContainsKey(fieldKey))
                    nutBalResultNeverRun[fieldKey] = nutBalResultReferenceLast[fieldKey];
            }

            // Applies the merged nutrient results the same way as the lime stage: replace the
            // list, keep the lowest status and append the logs.
            foreach (Guid fieldID in nutBalResultNeverRun.Keys)
            {
                Dictionary <int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>> nutBalResult = nutBalResultNeverRun[fieldID];
                ModelsResult modelResults = new ModelsResult(farm.ID, fieldID);
                try
                {
                    modelResults = Results.Find(item => item != null && item.FieldID == fieldID);
                }
                catch (Exception e)
                {
                    modelResults = null;
                }
                if (modelResults == null)
                {
                    modelResults = new ModelsResult(farm.ID, fieldID);
                    Results.Add(modelResults);
                }
                modelResults.NutBalResults = nutBalResult.Values.ToList();
                if (nutBalResult.Count > 0)
                    modelResults.RunStatus = (RunStatusType)Math.Min((int)modelResults.RunStatus, nutBalResult.Min(item => (int)item.Value.RunStatus));

                foreach (SnapPlusModelResult<NutBalInputParams, NutBalResultParams> item in modelResults.NutBalResults)
                    if (item.RunLog != null && item.RunLog != "")
                        modelResults.RunLog += item.RunLog + "\r\n";

                if (processModel != null)
                    processModel.ProgressbarValue = 55;
            }
            // Nutrient run time covers sorting the fields by erosion outcome, both model calls and
            // the merge.
            if (Results.Count > 0) Results[0].NutBalRunTime = ts.ElapsedMilliseconds / 1000.0;

            ts = Stopwatch.StartNew();
            updateProgress("Update nutrient recommendations", -1, "Saving...", 55);
            // Nutrient results are saved before the Phosphorus Index stage reads anything.
            Success &= saveResultsNutBal();
            if (Results.Count > 0) Results[0].NutBalSaveTime = ts.ElapsedMilliseconds / 1000.0;

            ts = Stopwatch.StartNew();
            updateProgress("Update Phosphorous Index", -1, "Working...", 60);
            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>> piResultSuccess = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>>();
            PIModelManager piModelManager = new PIModelManager();

            // Each field with a negative erosion status is invalidated in the Phosphorus Index
            // manager, and both PI runs below leave out these fields.
            foreach (Fields fld in erosionErrorFields)
            {
                piModelManager.Invalidate(fld);
            }

            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>> piResultNeverRun = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>>();
            // Forced PI runs cover the fields whose erosion succeeded, minus any that are also in
            // the error list.
            List<Fields> fieldsWoErrors = successFields.Except(erosionErrorFields).ToList();
            if (fieldsWoErrors != null && fieldsWoErrors.Count > 0) {
                piResultSuccess = DoPIModel(farm, fieldsWoErrors, ModelUpdateType.Force);
            }
            foreach (Guid fieldKey in piResultSuccess.Keys) {
                if (!piResultNeverRun.ContainsKey(fieldKey))
                    piResultNeverRun[fieldKey] = piResultSuccess[fieldKey];
            }

            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>> piResultReferenceLast = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>>();
            // Unlike the nutrient and compliance stages, the non-forced PI run gets only the
            // fields that did not succeed and are not in the error list, rather than every active
            // field.
            List<Fields> fieldsNotSuccessErosion = notSuccessErosionFields.Except(erosionErrorFields).ToList();
            if (fieldsNotSuccessErosion != null && fieldsNotSuccessErosion.Count > 0) {
                piResultReferenceLast = DoPIModel(farm, fieldsNotSuccessErosion);
            }
            foreach (Guid fieldKey in piResultReferenceLast.Keys) {
                if (!piResultNeverRun.ContainsKey(fieldKey))
                    piResultNeverRun[fieldKey] = piResultReferenceLast[fieldKey];
            }

            // Applies the merged PI results the same way as the lime stage: replace the list, keep
            // the lowest status and append the logs.
            foreach (Guid fieldID in piResultNeverRun.Keys)
            {
                Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>> piResult = piResultNeverRun[fieldID];
                ModelsResult modelResults = new ModelsResult(farm.ID, fieldID);
                try
                {
                    modelResults = Results.Find(item => item != null && item.FieldID == fieldID);
                }
                catch (Exception e)
                {
                    modelResults = null;
                }
                if (modelResults == null)
                {
                    modelResults = new ModelsResult(farm.ID, fieldID);
                    Results.Add(modelResults);
                }
                modelResults.PIResults = piResult.Values.ToList();
                if (piResult.Count > 0)
                    modelResults.RunStatus = (RunStatusType)Math.Min((int)modelResults.RunStatus, piResult.Min(item => (int)item.Value.RunStatus));

                foreach (SnapPlusModelResult<PIInputParams, PIResultParams> item in modelResults.PIResults)
                    if (item.RunLog != null && item.RunLog != "")
                        modelResults.RunLog += item.RunLog + "\r\n";

                if (processModel != null)
                    processModel.ProgressbarValue = 75;

            }
            // PI run time includes the invalidation calls as well as both model runs.
            if (Results.Count > 0) Results[0].PIRunTime = ts.ElapsedMilliseconds / 1000.0;

            ts = Stopwatch.StartNew();
            updateProgress("Update Phosphorous Index", -1, "Saving...", 75);
            // PI results are saved before compliance runs.
            Success &= saveResultsPI();
            if (Results.Count > 0) Results[0].PISaveTime = ts.ElapsedMilliseconds / 1000.0;

            ts = Stopwatch.StartNew();
            updateProgress("Update compliance checks", -1, "Working...", 80);
            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>> complianceResultSuccess = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>>();
            if (successFields != null && successFields.Count > 0) {
                complianceResultSuccess = DoComplianceModel(farm, successFields, ModelUpdateType.Force);
            }
            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>> complianceResultReferenceLast = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>>();
            if (notSuccessErosionFields != null && notSuccessErosionFields.Count > 0)
            {
                // As in the nutrient stage, the non-forced compliance run gets every active field
                // when any field did not succeed.
                complianceResultReferenceLast = DoComplianceModel(farm, fields);
            }
            // This is the same dictionary object as complianceResultSuccess, so the merge below
            // adds the non-forced results into it directly, while forced entries keep priority.
            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>> complianceResultNeverRun = complianceResultSuccess;
            foreach (Guid fieldKey in complianceResultReferenceLast.Keys)
            {
                if (!complianceResultNeverRun.ContainsKey(fieldKey))
                    complianceResultNeverRun[fieldKey] = complianceResultReferenceLast[fieldKey];
            }
            // Applies the merged compliance results the same way as the lime stage: replace the
            // list, keep the lowest status and append the logs.
            foreach (Guid fieldID in complianceResultNeverRun.Keys)
            {
                Dictionary <int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>> complianceResult = complianceResultNeverRun[fieldID];
                ModelsResult modelResults = new ModelsResult(farm.ID, fieldID);
                try
                {
                    modelResults = Results.Find(item => item != null && item.FieldID == fieldID);
                }
                catch (Exception e)
                {
                    modelResults = null;
                }
                if (modelResults == null)
                {
                    modelResults = new ModelsResult(farm.ID, fieldID);
                    Results.Add(modelResults);
                }
                modelResults.ComplianceResults = complianceResult.Values.ToList();
                if (complianceResult.Count > 0)
                    modelResults.RunStatus = (RunStatusType)Math.Min((int)modelResults.RunStatus, complianceResult.Min(item => (int)item.Value.RunStatus));

                foreach (SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams> item in modelResults.ComplianceResults)
                    if (item.RunLog != null && item.RunLog != "")
                        modelResults.RunLog += item.RunLog + "\r\n";

                if (processModel != null)
                    processModel.ProgressbarValue = 90;
            }
            if (Results.Count > 0) Results[0].ComplianceRunTime = ts.ElapsedMilliseconds / 1000.0;

            ts = Stopwatch.StartNew();
            updateProgress("Update compliance checks", -1, "Saving...", 95);
            Success &= saveResultsCompliance();
            if (Results.Count > 0) Results[0].ComplianceSaveTime = ts.ElapsedMilliseconds / 1000.0;

            // Progress is only shown when a process model is attached; all stages run either way.
            if (processModel != null)
            {
                processModel.ProgressbarValue = 100;
                processModel.Title = "Update calculations";
                processModel.ProgressMessage = "Done...";
            }

            Logging.Syslog.Log.WriteEntry(true, "Finished update all models for " + farm.Name, 1);
            // The result reflects only the five save calls; a model failure shows up in each
            // field's RunStatus and RunLog, not here.
            return Success;
        }




        /// <summary>
        /// Runs only the erosion stage and its save, using the same start and finish log lines as
        /// RunAllModels, and returns the save result or true for null or empty input.
        /// </summary>
        public bool RunErosion(Farms farm, List<Fields> fields)
        {
            bool Success = true;
            if (farm == null || fields == null || fields.Count == 0)
                return Success;

            Logging.Syslog.Log.WriteEntry(true, "Starting update all models for " + farm.Name, 1);
            Farm = farm;
            Stopwatch ts = Stopwatch.StartNew();
            AddResultsIfNeeded();
            ts = Stopwatch.StartNew();
            // As in RunAllModels, only active fields are run, and this filter comes after the
            // empty check.
            fields = fields.FindAll(f => f.IsActive == true);
            updateProgress("Update soil erosion", -1, "Working ...", 10);
            List<R2ResultParams> erosionResult = DoErosionModel(farm, fields, ErosionModelRunType.Normal);

            foreach (R2ResultParams result in erosionResult)
            {
                // Null results are skipped; every result that goes on is non-null, so the status
                // checks below need no null branch.
                if (result == null)
                    continue;
                R2ResultParams theResult = result;
                // Only status -100 triggers a rerun here, unlike RunAllModels, which reruns on any
                // negative status.
                if (result.RunStatus == -100)
                {
                    // If the single-field rerun returns null, the original result is kept, so
                    // theResult is never null past this line.
                    theResult = DoErosionModel(farm, GetData.Data.getFieldByID(farm.ID, result.Input.FieldID), ErosionModelRunType.Normal) ?? result;
                }

                // The entry is keyed by the field ID of the result actually used, which after a
                // rerun is the rerun's result.
                ModelsResult modelResults = new ModelsResult(farm.ID, theResult.Input.FieldID);
                try
                {
                    try
                    {
                        modelResults = Results.Find(item => item != null && item.FieldID == theResult.Input.FieldID);
                    }
                    catch (Exception e)
                    {
                        modelResults = null;
                    }
                    if (modelResults == null)
                    {
                        modelResults = new ModelsResult(farm.ID, theResult.Input.FieldID);
                        Results.Add(modelResults);
                    }
                }
                catch (Exception e)
                {
                    Logging.Syslog.Log.WriteEntry(e.Message + "\r\n\r\n" + e.StackTrace, "RunErosion(Farm, List<Fields>) DoErosionModel() result.Input = null", Logging.Syslog.Log.Error);
                    //Some sort of internal error with those data
                    continue;
                }
                modelResults.ErosionResult = theResult;
                // Same status mapping as in RunAllModels, without the null case; values other than
                // -2 and 0 through 2 keep the lower of the fallback status and the current one.
                if (theResult.RunStatus == -2)
                    modelResults.RunStatus = RunStatusType.InputFailure;
                else if (theResult.RunStatus < 0)
                    modelResults.RunStatus = (RunStatusType)Math.Min((int)RunStatusType.Failure, (int)modelResults.RunStatus);
                else if (theResult.RunStatus == 0) //this shouldn't happen.. could have to do with 'UpdatingAll' flag
                    modelResults.RunStatus = RunStatusType.InProgress;
                else if (theResult.RunStatus == 1)
                    modelResults.RunStatus = RunStatusType.Success;
                else if (theResult.RunStatus == 2)
                    modelResults.RunStatus = RunStatusType.Warning;
                else
                    modelResults.RunStatus = (RunStatusType)Math.Min((int)RunStatusType.InProgress, (int)modelResults.RunStatus);

                // A negative status adds a fixed problem line, and the model's own log, when
                // present, follows on its own line.
                if (theResult.RunStatus < 0)
                    modelResults.RunLog += "Problem running RUSLE2 \r\n";
                if (theResult.RunLog != null && theResult.RunLog != "")
                    modelResults.RunLog += theResult.RunLog + "\r\n";
            }
            if (Results.Count > 0) Results[0].ErosionRunTime = ts.ElapsedMilliseconds / 1000.0;

            ts = Stopwatch.StartNew();
            updateProgress("Update soil erosion", -1, "Saving...", 25);
            Success &= saveResultsErosion();
            if (Results.Count > 0) Results[0].ErosionSaveTime = ts.ElapsedMilliseconds / 1000.0;

            // Progress goes straight to 100 after the erosion save, since no other stage runs
            // here.
            updateProgress("Update calculations", -1, "Done ...", 100);
            Logging.Syslog.Log.WriteEntry(true, "Finished update all models for " + farm.Name, 1);

            return Success;
        }
    }
}
