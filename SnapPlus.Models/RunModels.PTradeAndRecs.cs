/*
 * Runs the phosphorus trading and precision recommendation models for a farm's active fields, and
 * saves erosion and PI results back into each field's FieldPlans record. RunAllPTrade runs RUSLE2
 * erosion first and merges each field's result into the shared Results list, one entry per field
 * ID. It then saves erosion, runs the trade model, reruns PI with Force and saves PI averages.
 * Results, Farm, ErosionRunType and processModel are instance state shared by these methods.
 * ErosionRunType must be set before saving, because saveResultsErosion reads it to decide whether
 * FieldPlans get erosion values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using System.Windows.Forms;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.CheckData;

using System.Runtime.InteropServices;
using SnapPlus.Models;
using static SnapPlus.CheckData.Data;
using static SnapPlus.GetData;

namespace SnapPlus.Models
{
    public partial class RunModels : AbstractSnapPlusModel
    {
        #region PTrade Model ============================================
        /// <summary>
        /// Returns true without doing anything when the farm is null or the field list is null or
        /// empty, so "nothing to run" counts as success. Otherwise the result is the AND of the
        /// erosion save and the trade model run.
        /// </summary>
        public bool RunAllPTrade(Farms farm, List<Fields> fields, int startYear)
        {
            if (farm == null) return true;
            if (fields == null) return true;
            if (fields.Count == 0) return true;

            Log.WriteEntry(true, "Starting trading update for " + farm.Name, 2, Log.Info);

            // With the run type set to Trade, saveResultsErosion saves the model results but skips
            // copying erosion figures into FieldPlans, because that branch only runs for types
            // other than PI and Trade.
            ErosionRunType = ErosionModelRunType.Trade;

            // saveResultsErosion reads Farm later to set the farm on its ErosionModelManager, so
            // Farm must be assigned before any save.
            Farm = farm;

            var stopwatch = Stopwatch.StartNew();

            //create results if they don't exist
            AddResultsIfNeeded();

            //Run all the Erosion Models and save the factors with the results
            stopwatch = Stopwatch.StartNew();
            // FindAll builds a new list, so dropping inactive fields here leaves the caller's list
            // unchanged.
            fields = fields.FindAll(f => f.IsActive);

            //run R2 Erosion model
            List<Fields> validFields = new List<Fields>();

            // The Count check scans validFields for every field. The cost is quadratic in the
            // field count, which is acceptable at per-farm sizes.
            fields.ForEach(f =>
            {
                // Keeps only fields RUSLE2 can run (erosion crops) and drops repeats of the same ID, so no
                // field is sent to the erosion model twice.
                if (isR2CropField(f) && validFields.Count(x => x.ID == f.ID) == 0)
                    validFields.Add(f);
            });

            updateProgress("Update soil erosion for trading", -1, "Working ...", 10);

            // Null results are skipped. A result with RunStatus -100 is rerun for that single
            // field, looked up by the ID in its input, and the rerun result replaces it for the
            // rest of the loop.
            foreach (var theResult in DoErosionModel(farm, validFields, ErosionModelRunType.Trade))
            {
                if (theResult == null)
                    continue;
                var r2Result = theResult;

                if (theResult.RunStatus == -100) // sql command cut off
                    r2Result = DoErosionModel(farm, Data.getFieldByID(farm.ID, theResult.Input.FieldID), ErosionModelRunType.Trade);

                ModelsResult modelsResult = null;

                // If r2Result.Input is null, the lookup inside Find throws and the inner catch
                // turns that into null. The constructor call then throws again, the outer catch
                // logs the error, and this result is skipped without touching Results.
                try
                {
                    try
                    {
                        // Null entries in Results are skipped. When no entry has this field ID, a
                        // new one is created and appended, so later lookups and the save step find
                        // the same object.
                        modelsResult = this.Results.Find(item => item != null && item.FieldID == r2Result.Input.FieldID);
                    }
                    catch (Exception )
                    {
                        modelsResult = null;
                    }

                    if (modelsResult == null)
                    {
                        modelsResult = new ModelsResult(farm.ID, r2Result.Input.FieldID);
                        this.Results.Add(modelsResult);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message + "\r\n\r\n" + ex.StackTrace, "RunAllPTrade(Farm, List<Fields>) DoErosionModel() result.Input = null", Log.Error);
                    continue;
                }

                // Maps the RUSLE2 status onto the field's combined status. -2 becomes
                // InputFailure. Any other negative value keeps whichever is worse of -1 and the
                // current status, so a current -3 stays -3 and a current 0 becomes -1. Success and
                // Warning are copied over. Any other value lowers the status to at most 0.
                modelsResult.ErosionResult = r2Result;

                //RUSLE2 is not in this run.  -1 means RS or RP set to -1 turning off most R2 runs
                if (r2Result.RunStatus == -2)
                    modelsResult.RunStatus = RunStatusType.InputFailure;

                else if (r2Result.RunStatus < 0)
                    modelsResult.RunStatus = (RunStatusType)Math.Min(-1, (int)(modelsResult.RunStatus));

                else if (r2Result.RunStatus == (int)RunStatusType.Success)
                    modelsResult.RunStatus = RunStatusType.Success;
                else if (r2Result.RunStatus == (int)RunStatusType.Success)
                    modelsResult.RunStatus = RunStatusType.Success;
                else if (r2Result.RunStatus == (int)RunStatusType.Warning)                
                    modelsResult.RunStatus = RunStatusType.Warning;
                else
                    modelsResult.RunStatus = (RunStatusType)Math.Min(0, (int)(modelsResult.RunStatus));

                // The failure note is added ahead of the model's own log, so a field's RunLog
                // reads in the order the problems were found.
                if (r2Result.RunStatus < 0)
                    modelsResult.RunLog += "Problem running RUSLE2 \r\n";

                if (r2Result.RunLog != null && r2Result.RunLog != "")
                    modelsResult.RunLog += r2Result.RunLog + "\r\n";
            }

            //Add the model time to the Models result.
            if (this.Results.Count > 0)
                this.Results[0].ErosionRunTime = stopwatch.ElapsedMilliseconds / 1000.0;

            //save the data

            updateProgress("Update soil erosion for trading", -1, "Saving...", 25);
            // Erosion run time was stored only on the first Results entry, in seconds; for
            // example, 2500 ms becomes 2.5. Erosion results are saved before the trade model runs,
            // so the trade run works from stored erosion values.
            bool success = true;
            success &= saveResultsErosion();
            // Only fields that passed the erosion filter reach the trade model. The start year is
            // moved back two years, so a startYear of 2024 runs trading from 2022.
            success &= RunPTradeModel(farm, validFields, startYear - 2);

            return success;
        }
        /// <summary>
        /// Loads the farm's fields through Data.getFields with true as the second argument. farm.ID
        /// is read before the null check in the overload it calls, so farm must not be null here.
        /// </summary>
        public bool RunPTradeModel(Farms farm, int startYear)
        {
            List<Fields> fields = Data.getFields(farm.ID, true);
            return RunPTradeModel(farm, fields, startYear);
        }
        /// <summary>
        /// Runs the trade model for the active fields, merges each field's results into Results,
        /// then reruns PI for every result and saves the PI averages. Returns true early on a null
        /// farm or on null or empty fields.
        /// </summary>
        public bool RunPTradeModel(Farms farm, List<Fields> fields, int startYear)
        {
            bool success = true;

            if (farm == null) return true;
            if (fields == null) return true;
            if (fields.Count == 0) return true;

            // Start Timing and Model
            Stopwatch stopwatch = Stopwatch.StartNew();


            //create results if they don't exist
            AddResultsIfNeeded();

            fields = fields.FindAll(f => f.IsActive);

            // processModel is optional. When it is present, Count -1 and a value of 25 set the
            // progress display before the run starts.
            if (processModel != null)
            {
                processModel.Title = "Update Trading";
                processModel.Count = -1;
                processModel.ProgressMessage = "Running...";
                processModel.ProgressbarValue = 25;
            }

            // The returned dictionary is keyed by field ID. Each value is an inner dictionary of
            // run results, and that dictionary's values become the field's PTradeResults list.
            var results = DoPTradeModel(farm, fields, startYear);

            foreach (Guid fieldID in results.Keys)
            {
                // Gets or creates the field's entry, so a field that has no erosion result still
                // gets a place for its trade results.
                ModelsResult modelsResult = findModelsResultsField(farm.ID, fieldID);

                var runResultDict = results[fieldID];
                modelsResult.PTradeResults = runResultDict.Values.ToList();

                foreach (var theResult in modelsResult.PTradeResults)
                {
                    //update results based on PTrade model
                    if (theResult.RunLog != "")
                    {
                        // Only results that wrote a log change the field. The status drops to the
                        // lower of the two values; for example, a current 0 and a result of -1
                        // give -1. The log text is appended.
                        modelsResult.RunStatus = (RunStatusType)Math.Min((int)(theResult.RunStatus), (int)(modelsResult.RunStatus));
                        modelsResult.RunLog += theResult.RunLog;
                    }       
                }
            }

            //run PI model again to define PTrade values
            piModelManager = new PIModelManager();

            // Nulls are removed from Results before the loop, so each remaining entry has a farm
            // and field ID to load.
            this.Results = getResults("RunPTradeModel", this.Results);

            foreach (ModelsResult result in this.Results)
            {
                if (result != null)
                {
                    // The field is invalidated on the new manager before the Force run, so PI is
                    // recomputed with the new trade values. The new PI list replaces the entry's
                    // PIResults.
                    Fields field = Data.getFieldByID(result.FarmID, result.FieldID);
                    piModelManager.Invalidate(field);
                    result.PIResults = DoPIModel(farm, field, ModelUpdateType.Force).Values.ToList();
                }
            }

            // Writes the new PI lists and the FieldPlans averages. PTradeRunTime is taken after
            // this, so it covers the trade run, the PI reruns and this save.
            saveResultsPI();

            //update data about time taken
            if (this.Results.Count > 0)
                this.Results[0].PTradeRunTime = stopwatch.ElapsedMilliseconds / 1000.0;


            success = success && true;

            if (processModel != null)
            {
                processModel.ProgressbarValue = 100;
                processModel.ProgressMessage = "Done...";
            }

            return success;
        }
        //Single field
        public bool RunPTradeModel(Farms farm, Fields field, int startYear)
        {
            bool success = true;

            Stopwatch stopwatch;

            ModelsResult modelsResult = new ModelsResult(farm.ID, field.ID);

            //create results if they don't exist
            AddResultsIfNeeded();

            this.Results.Add(modelsResult);

            // Start Timing and Model

            stopwatch = Stopwatch.StartNew();

            if (processModel != null)
            {
                processModel.Title = "Update P Trade";
                processModel.Count = -1;
                processModel.ProgressMessage = "Initializing...";
                processModel.ProgressbarValue = 25;
            }
            //get and save results for each field this farm
            var results = DoPTradeModel(farm, field, startYear);

            // The trade model's values for this field become the new entry's PTradeResults; the
            // dictionary keys are not kept.
            modelsResult.PTradeResults = results.Values.ToList();

            foreach (var theResult in modelsResult.PTradeResults)
            {
                //update results based on PTrade model
                if (theResult.RunLog != "")
                {
                    // Same merge rule as the list variant: the lower status wins, and the log is
                    // appended only for results that have a non-empty RunLog.
                    modelsResult.RunStatus = (RunStatusType)Math.Min((int)(theResult.RunStatus), (int)(modelsResult.RunStatus));
                    modelsResult.RunLog += theResult.RunLog;
                }
            }

            //update data about time taken
            modelsResult.PTradeRunTime = stopwatch.ElapsedMilliseconds / 1000.0;

            stopwatch = Stopwatch.StartNew();
            success = success && true;
            stopwatch = Stopwatch.StartNew();
            modelsResult.FieldPlansSavetime = stopwatch.ElapsedMilliseconds / 1000.0;

            if (processModel != null)
            {
                processModel.ProgressbarValue = 100;
                processModel.ProgressMessage = "Done...";
            }

            return success;
        }
        #endregion

        #region PrecisionRecs ============================================

        /// <summary>
        /// Loads the farm's fields and forwards to the list overload. farm.ID is read first, so a
        /// null farm fails here instead of returning true.
        /// </summary>
        public bool RunAllPrecisionRecs(Farms farm, int startYear, bool allYields)
        {
            List<Fields> fields = Data.getFields(farm.ID, true);
            return RunAllPrecisionRecs(farm, fields, startYear, allYields);
        }
        /// <summary>
        /// Computes lime recommendations for the active fields, then runs the precision
        /// recommendation model on the same fields. Returns true early on a null farm or null or
        /// empty fields; otherwise it returns the precision model's result.
        /// </summary>
        public bool RunAllPrecisionRecs(Farms farm, List<Fields> fields, int startYear, bool allYields)
        {
            bool success = true;

            if (farm == null) return true;
            if (fields == null) return true;
            if (fields.Count == 0) return true;

            Log.WriteEntry(true, "Starting PrecisionRecs update for " + farm.Name, 2, Log.Info);

            // Sets the run type to the enum's default value. A save made during this run uses that
            // value when saveResultsErosion chooses whether to update FieldPlans.
            ErosionRunType = default(ErosionModelRunType);

            Farm = farm;

            var stopwatch = Stopwatch.StartNew();

            //create results if they don't exist
            AddResultsIfNeeded();

            stopwatch = Stopwatch.StartNew();
            fields = fields.FindAll(f => f.IsActive);

            List<Fields> useFields = new List<Fields>();
            // useFields refers to the same filtered list as fields, so both names see the active
            // fields only.
            useFields = fields;

            updateProgress("Update LimeRecs for PrecisionRecs", -1, "Working ...", 10);

            // The lime recommendation model runs for each active field before the precision model
            // is called.
            foreach (var theResult in DoLimeRecModel(farm, useFields).Values)
            {
            }

            //Add the model time to the Models result.
            if (this.Results.Count > 0)
                this.Results[0].ErosionRunTime = stopwatch.ElapsedMilliseconds / 1000.0;

            success = success && RunPrecisionRecsModel(farm, useFields, startYear, allYields);

            return success;
        }
        /// <summary>
        /// Loads the farm's fields through Data.getFields and forwards them. farm must be non-null
        /// because its ID is read first.
        /// </summary>
        public bool RunPrecisionRecsModel(Farms farm, int startYear, bool allYields)
        {
            List<Fields> fields = Data.getFields(farm.ID, true);
            return RunPrecisionRecsModel(farm, fields, startYear, allYields);


        }
        /// <summary>
        /// Runs the precision recommendation model on the active fields and folds each reported
        /// field's run status and log into its Results entry. Returns true early on a null farm or
        /// on null or empty fields.
        /// </summary>
        public bool RunPrecisionRecsModel(Farms farm, List<Fields> fields, int startYear, bool allYields)
        {
            bool success = true;

            if (farm == null) return true;
            if (fields == null) return true;
            if (fields.Count == 0) return true;

            // Start Timing and Model
            Stopwatch stopwatch = Stopwatch.StartNew();


            //create results if they don't exist
            AddResultsIfNeeded();


            fields = fields.FindAll(f => f.IsActive);

            if (processModel != null)
            {
                processModel.Title = "Update PrecisionRecs";
                processModel.Count = -1;
                processModel.ProgressMessage = "Running...";
                processModel.ProgressbarValue = 25;
            }

            // Each result names its field by name rather than ID. The field is therefore looked up
            // by name within this farm to find its Results entry.
            var results = DoPrecisionRecsModel(farm, fields, startYear, allYields);

            foreach (PrecisionRecsModelResultSimple field in results)
            {
                Fields theField = Data.getFieldByName(farm.ID, field.Field);
                // Gets or creates the entry for the named field, so every field the model reports
                // ends up with a place in Results.
                ModelsResult modelsResult = findModelsResultsField(farm.ID, theField.ID);

                var runResultDict = new Dictionary<int, SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>>();
                modelsResult.PrecisionRecsResults  = runResultDict.Values.ToList();

                foreach (var theResult in modelsResult.PrecisionRecsResults)
                {
                    //update results based on PrecisionRecs model
                    if (theResult.RunLog != "")
                    {
                        // Same merge rule as the trade runs: the lower status is kept and logs are
                        // concatenated, for results that have a non-empty RunLog.
                        modelsResult.RunStatus = (RunStatusType)Math.Min((int)(theResult.RunStatus), (int)(modelsResult.RunStatus));
                        modelsResult.RunLog += theResult.RunLog;
                    }
                }
            }

            //update data about time taken
            if (this.Results.Count > 0)
                this.Results[0].PrecisionRecsRunTime = stopwatch.ElapsedMilliseconds / 1000.0;


            success = success && true;

            if (processModel != null)
            {
                processModel.ProgressbarValue = 100;
                processModel.ProgressMessage = "Done...";
            }

            return success;
        }
        #endregion

        #region Save results ============================================

        /// <summary>
        /// Convenience overload that takes the farm and field IDs from the Fields object.
        /// </summary>
        private ModelsResult findModelsResultsField(Fields field)
        {
            return findModelsResultsField(field.farmID, field.ID);
        }
        /// <summary>
        /// Get-or-create lookup by field ID in Results; the farm ID is used only when a new entry
        /// has to be made. The object built before the search is replaced by the search result. A
        /// miss, or an exception from Find, gives null, and then a new entry is appended, so the
        /// method never returns null.
        /// </summary>
        private ModelsResult findModelsResultsField(Guid farmID, Guid fieldID)
        {
            ModelsResult modelsResult;

            modelsResult = new ModelsResult(farmID, fieldID);

            try
            {
                modelsResult = this.Results.Find(item => item != null && item.FieldID == fieldID);
            }
            catch (Exception )
            {
                modelsResult = null;
            }

            if (modelsResult == null)
            {
                modelsResult = new ModelsResult(farmID, fieldID);
                this.Results.Add(modelsResult);
            }

            return modelsResult;
        }

        /// <summary>
        /// Saves erosion, PI, NutBal, LimeRec and Compliance results in that order. Each step is
        /// timed in seconds and stored on Results[0], and the overall result is the AND of every
        /// step. Results must hold at least one non-null entry, because the erosion and PI saves
        /// replace Results with its non-null entries before Results[0] is read.
        /// </summary>
        private bool saveResults()
        {
            bool success = true;

            if (processModel != null)
            {
                processModel.ProgressMessage = "Saving Erosion results...";
            }
            var stopwatch = Stopwatch.StartNew();

            success &= saveResultsErosion();
            this.Results[0].ErosionSaveTime = stopwatch.ElapsedMilliseconds / 1000.0;

            if (processModel != null)
            {
                processModel.ProgressMessage = "Saving PI results...";
            }
            stopwatch = Stopwatch.StartNew();

            success &= saveResultsPI();
            this.Results[0].PISaveTime = stopwatch.ElapsedMilliseconds / 1000.0;

            if (processModel != null)
                processModel.ProgressMessage = "Saving NutBal results...";
            stopwatch = Stopwatch.StartNew();

            success &= saveResultsNutBal();
            this.Results[0].NutBalSaveTime = stopwatch.ElapsedMilliseconds / 1000.0;

            if (processModel != null)
                processModel.ProgressMessage = "Saving LimeRec results...";
            stopwatch = Stopwatch.StartNew();

            success &= saveResultsLimeRec();
            this.Results[0].LimeRecSaveTime = stopwatch.ElapsedMilliseconds / 1000.0;

            if (processModel != null)
                processModel.ProgressMessage = "Saving Compliance results...";
            stopwatch = Stopwatch.StartNew();

            success &= saveResultsCompliance();
            this.Results[0].ComplianceSaveTime = stopwatch.ElapsedMilliseconds / 1000.0;


            if (processModel != null)
                processModel.ProgressMessage = "Saving FieldPlans...";
            stopwatch = Stopwatch.StartNew();
            this.Results[0].FieldPlansSavetime = stopwatch.ElapsedMilliseconds / 1000.0;

            return success;
        }

        /// <summary>
        /// We should have a separate save for each... done for nutbal internally
        /// </summary>
        /// <returns></returns>
        private bool saveResultsErosion()
        {
            bool success = true;
            try
            {
                ErosionModelManager manager = new ErosionModelManager();

                manager.Model.Farm = this.Farm;

                // Assigning the filtered list back to Results removes null entries for this method
                // and for every later caller.
                this.Results = getResults("saveResultsErosion(1)", this.Results);

                success = manager.SaveModelResults(this.Results.Select(item => item.ErosionResult).ToList());

            }
            catch (Exception ex)
            {
                success = false;
                Log.WriteEntry("Problem saving Erosion (1) model results.\r\n" + ex.Message, "RunModels:: saveResultsErosion()", Log.Error);
            }
            if (ErosionRunType != ErosionModelRunType.PI && ErosionRunType != ErosionModelRunType.Trade) // R2
            {
                try
                {
                    this.Results.ForEach(item =>
                    {
                        FieldPlans theFieldPlan = Data.getFieldPlans(item.FarmID, item.FieldID);

                        if (theFieldPlan != null)
                        {
                            if (item.ErosionResult != null)
                            {
                                // Clearing value 1 marks the plan's erosion model as current and
                                // leaves the PI flag alone; for example, InvalidModel 3 becomes 2.
                                // Plans whose entry has no ErosionResult keep their flag and
                                // values.
                                theFieldPlan.InvalidModel &= ~1;
                                theFieldPlan.ModelUpdateDate = DateTime.Now.ToString();

                                theFieldPlan.ConsSoilLoss = item.ErosionResult.AveSoilLoss;
                                theFieldPlan.SedDeliveryTotal = item.ErosionResult.SedimentDeliveryTotal;
                                theFieldPlan.CFactor = item.ErosionResult.NetCFactor;
                                theFieldPlan.SoilT = item.ErosionResult.SoilT;
                                theFieldPlan.SoilK = item.ErosionResult.SoilK;
                                theFieldPlan.SoilTexture = item.ErosionResult.SoilTexture;
                                theFieldPlan.SCI = item.ErosionResult.SoilConditioningIndex;
                                theFieldPlan.STIR = item.ErosionResult.SoilTillageIntensityRating;
                            }
                        }
                    });

                    // The whole FieldPlans table is saved once, after every plan in Results has
                    // been updated. A return value of zero or more counts as success.
                    success &= UpdateData.Data.SaveToDatabase(typeof(FieldPlans)) >= 0;
                }
                catch (Exception ex)
                {
                    success = false;
                    Log.WriteEntry("Problem saving FieldPlans Erosion (2) results.\r\n" + ex.Message, "RunModels:: saveResultsErosion()", Log.Error);
                }
            }
            return success;
        }
        /// <summary>
        /// Returns a filtered set of results with non-null values
        /// </summary>
        /// <param name="theResults"></param>
        /// <param name="module"></param>
        /// <returns></returns>
        private List<ModelsResult> getResults(string module, List<ModelsResult> theResults)
        {
            List<ModelsResult> modelsResults = new List<ModelsResult>();
            if (theResults == null || theResults.Count.Equals(0))
            {
                modelsResults = new List<ModelsResult>();
                Log.WriteEntry("NULL model results.", "RunModels getResults(" + module + ")", Log.Info);
            }
            else
            {
                modelsResults = theResults.FindAll(r => r != null);
            }

            return modelsResults;
        }
        /// <summary>
        /// Saves every entry's PI result list through a new PIModelManager. It then turns each
        /// field plan's PI results for its rotation years into averages on FieldPlans and saves
        /// that table. A failure in the first step is logged but does not stop the averaging.
        /// </summary>
        private bool saveResultsPI()
        {
            bool success = true;
            try
            {
                this.Results = getResults("saveResultsPI", this.Results);

                PIModelManager manager = new PIModelManager();

                success = manager.SaveModelResults(this.Results.Select(item => item.PIResults).ToList());

            }
            catch (Exception ex)
            {
                success = false;
                Log.WriteEntry("Problem saving PI (1) model results.\r\n" + ex.Message, "RunModels:: saveResultsPI()", Log.Error);
            }
            try
            {
                this.Results.ForEach(item =>
                {
                    FieldPlans theFieldPlan = Data.getFieldPlans(item.FarmID, item.FieldID);

                    if (theFieldPlan != null)
                    {
                        // The rotation window is inclusive. StartYear 2020 with RotationLength 4
                        // covers 2020 through 2023.
                        int startYear = theFieldPlan.StartYear;
                        int endYear = theFieldPlan.StartYear + theFieldPlan.RotationLength - 1;
                        Farms farm = Data.getFarmByID(theFieldPlan.farmID);

                        if (item.PIResults != null && item.PIResults.Count > 0)
                        {
                            // A year counts as valid only when its result is non-null, falls
                            // inside the window and has a non-negative TotalPI.
                            List<SnapPlusModelResult<PIInputParams, PIResultParams>> piResults = item.PIResults.FindAll(r => r != null && startYear <= r.Input.Year && r.Input.Year <= endYear && r.Params.TotalPI >= 0.0);

                            // With no valid year, only an error naming the field is logged. The
                            // plan's averages, InvalidModel flag and update date are left
                            // unchanged.
                            if (piResults == null || piResults.Count == 0)
                            {
                                Fields theField = Data.getFieldByID(theFieldPlan.farmID, theFieldPlan.fieldID);
                                string theMessage = "Problem with PI in Field " + theField.Name + ": no valid annual PI";
                                if (piResults == null)
                                    theMessage = theMessage.Replace(" PI in", "(null) PI in");
                                Log.WriteEntry(theMessage, Log.Error);
                            }
                            else
                            {
                                // When IsCafoSTP100 and HasManure both hold, AvgPI averages only
                                // the valid years inside the P balance window, PBalStartYear
                                // through PBalStartYear plus PBalRotationLength minus 1. If none
                                // fall there, AvgPI is set to -9999 and an error is logged.
                                // Otherwise AvgPI is -9999 when any rotation year is missing; for
                                // example, 3 valid years in a 4-year rotation give -9999.
                                if (IsCafoSTP100(theFieldPlan) && HasManure(theFieldPlan))
                                {
                                    int P_startYear = theFieldPlan.PBalStartYear;
                                    int P_endYear = theFieldPlan.PBalStartYear + theFieldPlan.PBalRotationLength - 1;

                                    List<SnapPlusModelResult<PIInputParams, PIResultParams>> piCAFO = piResults.FindAll(piResult => piResult != null && piResult.Params.TotalPI >= 0.0 && P_startYear <= piResult.Input.Year && piResult.Input.Year <= P_endYear);
                                    if (piCAFO != null && piCAFO.Count > 0)
                                        theFieldPlan.AvgPI = piCAFO.Average(x => x.Params.TotalPI);
                                    else
                                    {
                                        theFieldPlan.AvgPI = -9999.0;
                                        Fields theField = Data.getFieldByID(theFieldPlan.farmID, theFieldPlan.fieldID);
                                        Log.WriteEntry("Problem with PI in Field " + theField.Name + ": no valid annual PI CAFO P Bal", Log.Error);
                                    }
                                }
                                else if (piResults.Count < (endYear - startYear + 1) || piResults.Exists(piResult => piResult.Params.TotalPI < 0.0))
                                    theFieldPlan.AvgPI = -9999.0;
                                else
                                    theFieldPlan.AvgPI = piResults.Average(piResult => piResult.Params.TotalPI);

                                // The particulate and soluble averages always use every valid
                                // rotation year, even when AvgPI is -9999 or was limited to the P
                                // balance window. After this, clearing value 2 marks PI as
                                // current; for example, InvalidModel 3 becomes 1.
                                theFieldPlan.AvgParticulatePI = piResults.Average(piResult => piResult.Params.ParticulatePI);
                                theFieldPlan.AvgSolublePI = piResults.Average(piResult => piResult.Params.PIAnnualSoluble);
                                theFieldPlan.AvgFrozenSolublePI = piResults.Average(piResult => piResult.Params.PIAcuteFrozen);
                                theFieldPlan.AvgNonFrozenSolublePI = piResults.Average(piResult => piResult.Params.PIAcuteNonFrozen);
                                theFieldPlan.AvgSoilSolublePI = piResults.Average(piResult => piResult.Params.PISoilSoluable);

                                //this means that PI model run worked
                                theFieldPlan.InvalidModel &= ~2;

                                theFieldPlan.ModelUpdateDate = DateTime.Now.ToString();
                            }
                        }
                    }
                });

                // One save writes all FieldPlans updated in the loop. A return value of zero or
                // more counts as success, and an exception here sets false and logs.
                success &= UpdateData.Data.SaveToDatabase(typeof(FieldPlans)) >= 0;
            }
            catch (Exception ex)
            {
                success = false;
                Log.WriteEntry("Problem saving FieldPlans PI (2) results.\r\n" + ex.Message, "RunModels:: saveResultsErosion()", Log.Error);
            }

            return success;
        }
        #endregion
    }
}
