/*
 * Runs a farm's models field by field and merges what they return into one ModelsResult per field
 * in Results. The constructor that takes run parameters calls init. init sets the model paths,
 * redirects the RUSLE2 paths into a Beta or Alpha folder when the lookup database sits in one, and
 * creates empty result lists. The parameterless constructors leave that to ModelUtilInit and
 * AddResultsIfNeeded. The erosion, lime, PI and compliance runs look up or create the field's
 * entry, append the new results, merge statuses and concatenate run logs, while RunNutBalMod
 * always appends a fresh entry. Timings are stored on the first entry of Results, progress goes to
 * processModel when one is set, and each save method hands off to its saveResults routine.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using static SnapPlus.Logging.Syslog;
using static SnapPlus.Models.ComplianceModel;
using static SnapPlus.Models.LimeRecModel;
using static SnapPlus.Models.NutBalModel;
using static SnapPlus.Models.PrecisionRecsModel;
using static SnapPlus.Models.PTradeModel;
using static SnapPlus.Models.PIModel;
using SnapPlus.Utility;

using static SnapPlus.GetData;


namespace SnapPlus.Models
{
    public partial class RunModels : AbstractSnapPlusModel
    {
        #region Properties
        #region Private Properties

        /// <summary>
        /// Starts true and is overwritten by init from the run parameters, so it keeps this default
        /// only when a parameterless constructor is used.
        /// </summary>
        private bool distributedRun = true;

        /// <summary>
        /// Prefix for the method names passed to the log, so RunNutBalMod logs as "RunModels
        /// RunNutBalMod".
        /// </summary>
        private const string className = "RunModels ";

        /// <summary>
        /// Static shortcut to the shared GetData.Data instance, used for field lookups and the
        /// IsUserMe check when logging.
        /// </summary>
        private static GetData Data { get { return GetData.Data; } }

#endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets the process model.
        /// </summary>
        /// <value>
        /// The process model.
        /// </value>
        public ProcessModels processModel;

        /// <summary>
        /// Gets or sets the force update.
        /// </summary>
        /// <value>
        /// The force update.
        /// </value>
        public ModelUpdateType ForceUpdate;

        /// <summary>
        /// Gets or sets the type of the erosion run.
        /// </summary>
        /// <value>
        /// The type of the erosion run.
        /// </value>
        public ErosionModelRunType ErosionRunType;

        /// <summary>
        /// Gets or sets the run erosion model exe.
        /// </summary>
        /// <value>
        /// The run erosion model exe.
        /// </value>
        private string runErosionModelExe {get;set;}

        /// <summary>
        /// Gets or sets the soil loss only mode.
        /// </summary>
        /// <value>
        /// The soil loss only mode.
        /// </value>
        public bool SoilLossOnlyMode;

        /// <summary>
        /// Gets or sets the plan year.
        /// </summary>
        /// <value>
        /// The plan year.
        /// </value>
        public int PlanYear = DateTimeUtil.getCropYear();

        /// <summary>
        /// Gets or sets the type of the model run.
        /// </summary>
        /// <value>
        /// The type of the model run.
        /// </value>
        public SnapPlusModelType ModelRunType= SnapPlusModelType.All;

        /// <summary>
        /// Gets or sets the start year.
        /// </summary>
        /// <value>
        /// The start year.
        /// </value>
        public int StartYear;

        /// <summary>
        /// Gets or sets the end year.
        /// </summary>
        /// <value>
        /// The end year.
        /// </value>
        public int EndYear;

        /// <summary>
        /// Gets or sets the program path.
        /// </summary>
        /// <value>
        /// The program path.
        /// </value>
        public string ProgramPath { get; set; }

        /// <summary>
        /// Gets or sets the look up database path.
        /// </summary>
        /// <value>
        /// The look up database path.
        /// </value>
        public string LookupDBPath { get; set; }

        /// <summary>
        /// Gets or sets the r2 fortran data base path.
        /// </summary>
        /// <value>
        /// The r2 database.
        /// </value>
        public string R2DataBase { get; set; }

        /// <summary>
        /// Gets or sets the r2 data directory.
        /// </summary>
        /// <value>
        /// The r2 data directory.
        /// </value>
        public string R2DataDir { get; set; }

        /// <summary>
        /// Gets or sets the count of fields to have models run on.
        /// </summary>
        /// <value>
        /// The count .
        /// </value>
        public int TotalCount { get; set; }

        /// <summary>
        /// Gets or sets the count of fields Run
        /// </summary>
        /// <value>
        /// The run count
        /// </value>
        public int RunCount { get; set; }

        /// <summary>
        /// Gets or sets the log result.
        /// </summary>
        /// <value>
        /// The log result.
        /// </value>
        public List<string> LogResults;

        /// <summary>
        /// Gets or sets the Results.
        /// </summary>
        /// <value>
        /// The results.
        /// </value>
        public List<ModelsResult> Results;

        /// <summary>
        /// Gets or sets the Results.
        /// </summary>
        /// <value>
        /// The results.
        /// </value>
        public ConcurrentBag<ModelsResult> parallelResults;
#endregion
        //************************************************************
        //Data Items
        //************************************************************
        #region Data Access Properties


        /// <summary>
        /// Gets or sets the farm.
        /// </summary>
        /// <value>
        /// The farm.
        /// </value>
        public SnapPlus.DejaDAL.Farms Farm { get; set; }


#endregion
        #region Private Fields

        private List<SnapPlus.DejaDAL.Fields> forceFields = new List<SnapPlus.DejaDAL.Fields>();

        private List<SnapPlus.DejaDAL.Fields> unforceFields = new List<SnapPlus.DejaDAL.Fields>();

        private List<SnapPlus.DejaDAL.Fields> invalidErosionFields = new List<SnapPlus.DejaDAL.Fields>();

        private ErosionModelManager erosionModelManager;

        private PIModelManager piModelManager;

        private NutBalModelManager nutBalModelManager;

        private PrecisionRecsModelManager precisionRecsModelManager;

        private PTradeModelManager pTradeModelManager;


        private List<R2ResultParams> R2Results = new List<R2ResultParams>();
#endregion

        #endregion

        /// <summary>
        /// Forces a re-initialisation of model paths.
        /// </summary>
        public void ModelUtilInit()
        {
            // Sets the same executable name and paths that init sets, but reads the R2 paths from
            // Paths as they stand, with no Beta or Alpha rewrite. It leaves Results, LogResults
            // and processModel alone, so a parameterless instance still depends on
            // AddResultsIfNeeded before results are gathered.
            runErosionModelExe = "RunErosionModel.exe";
            ProgramPath = Paths.ProgramPath;
            LookupDBPath = Paths.SnapPlusLookupDBFile;
            R2DataBase = Paths.R2DataBase;
            R2DataDir = Paths.R2DataDir;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RunModels"/> class.
        /// </summary>
        /// <param name="_processModels">The _process models.</param>
        /// <param name="p">The RunModelBackgroundWorkerParams.</param>
        public RunModels(ProcessModels _processModels, RunModelBackgroundWorkerParams p)
        {
            // A null field sequence gives a TotalCount of 0 rather than an exception; otherwise
            // Count() enumerates the whole sequence once.
            if (p.Fields != null)
            {
                TotalCount = p.Fields.Count();
            }
            else
            {
                TotalCount = 0;
            }
            // init writes to processModel.ProgressMessage, so the ProcessModels passed here must
            // not be null.
            init(_processModels, p.DistributedRun, p.ForceUpdate, p.SoilLossOnlyMode);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RunModels" /> class.
        /// Called by RunModelList
        /// </summary>
        public RunModels()
        {
            
        }

        /// <summary>
        /// Only the soil-loss flag is set; paths stay unset until ModelUtilInit runs, and Results
        /// stays null until a run or save calls AddResultsIfNeeded.
        /// </summary>
        public RunModels(bool soilLossOnlyMode)
        {
            SoilLossOnlyMode = soilLossOnlyMode;
        }

#pragma warning disable CS0612 // Type or member is obsolete
        /// <summary>
        /// Copies the run options into the instance and prepares paths and result lists; it is
        /// called only from the constructor that takes RunModelBackgroundWorkerParams.
        /// </summary>
        void init(ProcessModels _processModels, bool _distributedRun, ModelUpdateType _forceUpdate, bool _soilLossOnlyMode)
#pragma warning restore CS0612 // Type or member is obsolete
        {
            processModel = _processModels;
            distributedRun = _distributedRun;
            ForceUpdate = _forceUpdate;
            SoilLossOnlyMode = _soilLossOnlyMode;
            runErosionModelExe = "RunErosionModel.exe";
            ProgramPath = Paths.ProgramPath;
            LookupDBPath = Paths.SnapPlusLookupDBFile;

            // The Contains check on R2DataBase keeps this from running twice. Because "\SnapPlus2"
            // is also the start of "\SnapPlus2Beta", a second Replace would turn an existing
            // "\SnapPlus2Beta" into "\SnapPlus2BetaBeta".
            if (LookupDBPath.Contains("\\SnapPlus2Beta\\") && !Paths.R2DataBase.Contains("\\SnapPlus2Beta\\"))
            {
                // Replace changes every occurrence, so a path such as "...\SnapPlus2\R2" becomes
                // "...\SnapPlus2Beta\R2". The result is written back to Paths, so later reads of
                // Paths return the adjusted path.
                Paths.R2DataBase = Paths.R2DataBase.Replace("\\SnapPlus2", "\\SnapPlus2Beta");
                Paths.R2DataDir = Paths.R2DataDir.Replace("\\SnapPlus2", "\\SnapPlus2Beta");
            }
            else if (LookupDBPath.Contains("\\SnapPlus2Alpha\\") && !Paths.R2DataBase.Contains("\\SnapPlus2Alpha\\"))
            {
                // Same rewrite as the Beta branch, used only when the lookup database is in an
                // Alpha folder and the Beta test did not match.
                Paths.R2DataBase = Paths.R2DataBase.Replace("\\SnapPlus2", "\\SnapPlus2Alpha");
                Paths.R2DataDir = Paths.R2DataDir.Replace("\\SnapPlus2", "\\SnapPlus2Alpha");
            }


            // The instance copies are taken after the possible rewrite, so they always match what
            // Paths now holds.
            R2DataBase = Paths.R2DataBase;
            R2DataDir = Paths.R2DataDir;
            // Creating fresh lists here discards any results from an earlier run on this instance.
            Results = new List<ModelsResult>();
            LogResults = new List<string>();
            // processModel must be set before this line; it is assigned from the constructor
            // argument at the start of init.
            processModel.ProgressMessage = "Initializing...";
        }

        /// <summary>
        /// Sets the planyear.
        /// </summary>
        /// <param name="planYear">The plan year.</param>
        /// <returns></returns>
        public bool SetPlanYear(int planYear)
        {
            bool b = true;
            try
            {
                // Stores the year only. An exception is logged at Error level and turns the return
                // value to false.
                PlanYear = planYear;

            }
            catch (System.Exception ex)
            {
                b=false;
                Logging.Syslog.Log.WriteEntry(ex.Message, "PrecisionRecsModelManager::SetPlanYear(" + planYear + ")", Logging.Syslog.Log.Error);
            }
            return b;
        }





        /// <summary>
        /// Updates the progress.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="count">The count.</param>
        /// <param name="message">The message.</param>
        /// <param name="progress">The progress.</param>
        public void updateProgress(string title, int count, string message, int progress)
        {
            // With no processModel attached, progress updates are silently dropped. The save
            // methods pass -1 as the count.
            if (this.processModel != null)
            {
                this.processModel.Title = title;
                this.processModel.Count = count;
                this.processModel.ProgressMessage = message;
                this.processModel.ProgressbarValue = progress;
         
            }
        }

        /// <summary>
        /// Adds the results if needed.
        /// </summary>
        /// <returns></returns>
        bool AddResultsIfNeeded()
        {
            // Returns true only when it had to create the list; every caller shown ignores the
            // return value.
            bool b = false;

            if (this.Results == null)
            {
                b = true;
                this.Results = new List<ModelsResult>();

            }

            return b;
        }



        /// <summary>
        /// Saves the lime.
        /// </summary>
        /// <returns></returns>
        public bool saveLime()
        {
            bool b = true;

            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();

            // The save routine needs a Results list, which a parameterless instance may not have
            // yet.
            this.AddResultsIfNeeded();

            Stopwatch tStopWatch = System.Diagnostics.Stopwatch.StartNew();
            // Each save reports a fixed bar value: lime 35, nutrients 55, PI 75, compliance 95.
            this.updateProgress("Update soil lime recommendations", -1, "Saving...", 35);

            // b is still true here, so the && always calls the save, and the method returns
            // whatever that save returns.
            b = b && this.saveResultsLimeRec();

            return b;

        }


        /// <summary>
        /// Saves the nut bal.
        /// </summary>
        /// <returns></returns>
        public bool saveNutBal()
        {
            bool b = true;

            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();

            this.AddResultsIfNeeded();

            Stopwatch tStopWatch = System.Diagnostics.Stopwatch.StartNew();
            this.updateProgress("Update nutrient recommendations", -1, "Saving...", 55);
            b = b && this.saveResultsNutBal();

            return b;

        }


        /// <summary>
        /// Saves the pi.
        /// </summary>
        /// <returns></returns>
        public bool savePI()
        {
            bool b = true;

            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();

            this.AddResultsIfNeeded();

            Stopwatch tStopWatch = System.Diagnostics.Stopwatch.StartNew();
            this.updateProgress("Update Phosphorous Index", -1, "Saving...", 75);
            b = b && this.saveResultsPI();

            return b;
        }

        /// <summary>
        /// Saves the compliance.
        /// </summary>
        /// <returns></returns>
        public bool saveComp()
        {
            bool b = true;

            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();

            this.AddResultsIfNeeded();

            Stopwatch tStopWatch = System.Diagnostics.Stopwatch.StartNew();
            this.updateProgress("Update compliance checks", -1, "Saving...", 95);
            b = b && this.saveResultsCompliance();

            return b;


        }

        /// <summary>
        /// Runs the erosion mod.
        /// </summary>
        /// <param name="farm">The farm.</param>
        /// <param name="fields">The fields.</param>
        /// <returns></returns>
        public bool runErosionMod(SnapPlus.DejaDAL.Farms farm, List<SnapPlus.DejaDAL.Fields> fields)
        {
            // The farm is stored in Farm because the result entries created below take their farm
            // ID from this.Farm.
            Logging.Syslog.Log.WriteEntry(true, "Starting update all models for " + farm.Name, 1, Logging.Syslog.Log.Info);
            this.Farm = farm;
            Stopwatch tStopWatch = System.Diagnostics.Stopwatch.StartNew();

            this.AddResultsIfNeeded();

            tStopWatch = System.Diagnostics.Stopwatch.StartNew();

            // FindAll builds a new list, so dropping inactive fields does not change the list the
            // caller passed in.
            fields = fields.FindAll(f => f.IsActive);

            this.updateProgress("Update soil erosion", -1, "Working ...", 10);

            // Erosion model run
            List<R2ResultParams> R2ResultList =DoErosionModel(farm, fields, ErosionModelRunType.Normal );


  
            // The list may hold several results for one field; each non-null result is handled in
            // turn and merged into that field's single ModelsResult.
            foreach (R2ResultParams result in R2ResultList)
            {
                if (result == null)
                    continue;

                // fil collects every non-null result for the same field, so a failed result can
                // fall back to a later one for that field.
                List < R2ResultParams > fil = R2ResultList.FindAll(f => f != null && f.Input.FieldID.Equals(result.Input.FieldID));

                ModelsResult r = null;

                R2ResultParams R2Result = result;
                // A negative RunStatus means the run failed. With more than one result for the
                // field, the last one is tried first; if that also failed, or there is no other,
                // the model is run again for just this field.
                if (result == null || result.RunStatus < 0)
                {
                    if (fil.Count > 1)
                    {
                        R2Result = fil[fil.Count - 1];
                        if (R2Result == null || R2Result.RunStatus < 0)
                        {
                            // Reruns use the single-field overload with the field reloaded from
                            // the data layer by farm and field ID.
                            R2Result = DoErosionModel(farm, Data.getFieldByID(farm.ID, result.Input.FieldID), ErosionModelRunType.Normal);
                        }
                    }
                    else
                    {
                        R2Result = DoErosionModel(farm, Data.getFieldByID(farm.ID, result.Input.FieldID), ErosionModelRunType.Normal);
                    }
                }


                r = new ModelsResult(this.Farm.ID, result.Input.FieldID);

                try
                {
                    // An exception from Find is treated as "not found", so a new entry is created
                    // and added.
                    try
                    {
                        r = this.Results.Find(item => item != null
                            && item.FieldID == result.Input.FieldID);
                    }
                    catch (Exception) { r = null; }
                    if (r == null)
                    {
                        r = new ModelsResult(this.Farm.ID, result.Input.FieldID);
                        this.Results.Add(r);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure here, such as a result without Input, is logged with its stack
                    // trace and the field is skipped without an entry or a status.
                    Logging.Syslog.Log.WriteEntry(ex.Message + "\r\n\r\n" + ex.StackTrace, "RunAllModels(Farm, List<Fields>) DoErosionModel() result.Input = null", Logging.Syslog.Log.Error);
                    continue;
                }

                r.ErosionResult = R2Result;

                // InvalidCrop is tested before the general negative test, so it keeps its own
                // status whatever its value. Success, Warning and ValidModel replace the field's
                // status outright instead of taking a minimum.
                if ( R2Result ==null)
                {
                    r.RunStatus = RunStatusType.Failure;
                }
                else if(R2Result.RunStatus == (int)RunStatusType.InvalidCrop)
                    r.RunStatus = RunStatusType.InvalidCrop;
                else if(R2Result.RunStatus <0)
                {
                    // Takes the lower of Failure and the status already on the entry, so a status
                    // set by an earlier run that is lower still is kept.
                    r.RunStatus = (RunStatusType)Math.Min((int)RunStatusType.Failure, (int)r.RunStatus);
                }
                else if (R2Result.RunStatus == (int)RunStatusType.Success)
                    r.RunStatus = RunStatusType.Success;
                else if (R2Result.RunStatus == (int)RunStatusType.Warning)
                {
                    r.RunStatus = RunStatusType.Warning;
                }
                else if (R2Result.RunStatus == (int)RunStatusType.ValidModel)
                {
                    r.RunStatus = RunStatusType.ValidModel;
                }
                else
                {
                    // Any other non-negative code caps the entry's status at Success; a lower
                    // status already on the entry wins.
                    r.RunStatus = (RunStatusType)Math.Min((int)RunStatusType.Success, (int)r.RunStatus);
                }


                // The log records a null result and a negative status as separate cases, then
                // appends the model's own log text when it has any.
                if (R2Result == null)
                {
                    r.RunLog += "Problem running RUSLE2 returns NULL\r\n";
                }
                else
                {
                    if (R2Result.RunStatus < 0)
                    {
                        r.RunLog += "Problem running RUSLE2 \r\n";
                    }
                    if (string.IsNullOrWhiteSpace(R2Result.RunLog) == false)
                    {
                        r.RunLog += R2Result.RunLog + "\r\n";
                    }
                }
            }

            // Times are kept in seconds on the first entry only. For example, 2500 ms elapsed is
            // stored as 2.5.
            if (Results.Count > 0)
            Results[0].ErosionRunTime = tStopWatch.ElapsedMilliseconds / 1000d;

            tStopWatch = System.Diagnostics.Stopwatch.StartNew();
            this.updateProgress("Update soil erosion", -1, "Saving...", 25);
            // The erosion save is timed with a fresh stopwatch, and its time is stored separately
            // as ErosionSaveTime.
            this.saveResultsErosion();
            if (Results.Count > 0)
                Results[0].ErosionSaveTime= tStopWatch.ElapsedMilliseconds / 1000d;
        

            return true;
        }

        public bool RunLimeMod(SnapPlus.DejaDAL.Farms farm, List<SnapPlus.DejaDAL.Fields> fields)
        {
            bool b = true;

            // A null farm, a null field list or an empty one returns true without touching Farm or
            // Results.
            if (farm == null || fields == null || fields.Count == 0)
            {
                return b;
            }

            this.Farm = farm;
            Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
            this.AddResultsIfNeeded();

            Stopwatch tStopWatch = System.Diagnostics.Stopwatch.StartNew();

            // Like the erosion run, only active fields go to the lime model, in a new list.
            fields = fields.FindAll(f => f.IsActive);


            //********************
            // Limestone recommendations
            tStopWatch = System.Diagnostics.Stopwatch.StartNew();

            // The outer key is the field ID and the inner dictionary holds that field's results
            // under int keys; only the values are kept.
            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>>> limeresults = DoLimeRecModel(farm, fields);
            foreach (Guid fieldID in limeresults.Keys)
            {
                Dictionary<int, SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>> list = limeresults[fieldID];
                // A null inner dictionary skips the field's merge, but the progress bar is still
                // set below.
                if (list != null && this.Results != null)
                {
                    ModelsResult r = new ModelsResult(farm.ID, fieldID);
                    try
                    {
                        r = this.Results.Find(item => item != null && item.FieldID == fieldID);
                    }
                    catch (Exception) { r = null; }
                    if (r == null)
                    {
                        try
                        {
                            r = new ModelsResult(this.Farm.ID, fieldID);
                            this.Results.Add(r);
                        }
                        catch (Exception ex)
                        {
                            Logging.Syslog.Log.WriteEntry(ex.Message, "RunLimeMod", Logging.Syslog.Log.Error);
                        }
                    }
                    // AddRange appends, so calling this again on the same instance adds a second
                    // set of lime results to the field.
                    r.LimeRecResults.AddRange(list.Values.ToList());
                    if(list.Count >0)
                    {
                        // The guard matters because Min on an empty collection throws. For
                        // example, a current status of 0 with item statuses 1 and -3 gives Min(0,
                        // -3) = -3.
                        r.RunStatus = (RunStatusType)Math.Min((int)r.RunStatus, list.Min(item => (int)item.Value.RunStatus));
                    }
                    // Loops over the field's whole accumulated lime list, not only this call's
                    // results, appending each non-empty log with a line break.
                    foreach (SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams> item in r.LimeRecResults)
                    {
                        if (item.RunLog != null && item.RunLog != "")
                        {
                            r.RunLog += item.RunLog + "\r\n";
                        }

                    }
                }
                // The bar is set to 35 once for every field rather than advancing, so it reads 35
                // throughout the loop.
                if (this.processModel != null)
                {
                    this.processModel.ProgressbarValue = 35;
                }
            }


            // Both timings read the same stopwatch, started before the model call, and no separate
            // save step is timed here.
            if (Results.Count > 0)
                Results[0].LimeRecRunTime = tStopWatch.ElapsedMilliseconds / 1000d;

            if (Results.Count > 0)
                Results[0].LimeRecSaveTime = tStopWatch.ElapsedMilliseconds / 1000d;

            return b;

        }

        /// <summary>
        /// Runs the nut bal mod.
        /// </summary>
        /// <param name="farm">The farm.</param>
        /// <param name="field">The field.</param>
        /// <returns></returns>
        public bool RunNutBalMod(SnapPlus.DejaDAL.Farms farm, SnapPlus.DejaDAL.Fields field)
        {
            string method = className + "RunNutBalMod";

            bool b = true;



            // Missing input returns true, but an inactive field returns false below. Farm is set
            // and Results is ensured only for an inactive field, not for missing input.
            if (farm == null || field == null || field.ID == Guid.Empty)
            {
                return b;
            }

            this.Farm = farm;
            Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
            this.AddResultsIfNeeded();

            Stopwatch tStopWatch = System.Diagnostics.Stopwatch.StartNew();

            // The inactive check comes after Farm is set and Results is ensured, so those side
            // effects happen even when false is returned.
            if (field.IsActive == false)
            {
                return false;
            }
            //********************
            // Nutrient recommendations
            Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>> nutresults = new Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>();
            // The dictionary created on the line above is replaced at once by the one
            // DoNutBalModel returns.
            nutresults = DoNutBalModel(this.Farm, field);

            // Unlike the other runs, no existing entry is looked up: each call adds a new
            // ModelsResult for the field, even if Results already holds one.
            ModelsResult r = new ModelsResult(farm.ID, field.ID);
            r.NutBalResults.AddRange(nutresults.Values.ToList());

            // Null results are dropped so the status and log steps below can use every item.
            r.NutBalResults = r.NutBalResults.FindAll(n => n != null);

            if (r.FieldID.Equals(field.ID))
            {
                r.FieldName = field.Name;
            }


            // When Add throws, the error is logged only if Data.IsUserMe allows it. An Insert at
            // position 0 is then tried, and the original exception is always rethrown with its
            // stack trace intact.
            try
            {
                Results.Add(r);
            }
            catch (Exception ex)
            {
                if (Data.IsUserMe("", method, false))
                {
                    Logging.Syslog.Log.WriteEntry("Exception (1):: " + field.Name + "\r\n" + ex.Message, method, Logging.Syslog.Log.Error);
                }

                try
                {
                    Results.Insert(0, r);
                }
                catch (Exception ex1)
                {
                    if (Data.IsUserMe("", method, false))
                    {
                        Logging.Syslog.Log.WriteEntry("Exception (2):: " + field.Name + "\r\n" + ex1.Message, method, Logging.Syslog.Log.Error);
                    }
                }
                throw;
            }


            // Results is replaced by the list getResults returns, using a label that names the
            // field.
            Results = getResults("RunNutBalModel " + field.Name, Results);

            if (nutresults != null && nutresults.Count > 0)
            {

                // DefaultIfEmpty keeps Min from throwing when every result was null. In that case
                // the status is compared with itself and stays unchanged.
                r.NutBalResults = r.NutBalResults.FindAll(n => n != null);
                // The minimum is taken over r.NutBalResults, which has had nulls removed.
                r.RunStatus = (RunStatusType)Math.Min((int)r.RunStatus, r.NutBalResults.Select(item => (int)item.RunStatus).DefaultIfEmpty((int)r.RunStatus).Min());


                foreach (SnapPlusModelResult<NutBalInputParams, NutBalResultParams> item in r.NutBalResults)
                {
                    if (item != null)
                    {
                        if (item.RunLog != null && item.RunLog != "")
                        {
                            r.RunLog += item.RunLog + "\r\n";
                        }
                    }
                }
            }
            // Progress shows 55 after a nutrient run, matching the value saveNutBal reports.
            if (this.processModel != null)
            {
                this.processModel.ProgressbarValue = 55;
            }

            // Both timings come from the stopwatch started before the model call, so the run time
            // and the save time are stored as the same number.
            if (Results.Count > 0)
                Results[0].NutBalRunTime = tStopWatch.ElapsedMilliseconds / 1000d;

            if (Results.Count > 0)
                Results[0].NutBalSaveTime = tStopWatch.ElapsedMilliseconds / 1000d;

            return b;

        }


        /// <summary>
        /// Runs the pi mod.
        /// </summary>
        /// <param name="farm">The farm.</param>
        /// <param name="fields">The fields.</param>
        /// <returns></returns>
        public bool RunPIMod(SnapPlus.DejaDAL.Farms farm, List<SnapPlus.DejaDAL.Fields> fields)
        {
            bool b = true;

            // Same early return as the lime run: null or empty input gives true and changes
            // nothing.
            if (farm == null || fields == null || fields.Count == 0)
            {
                return b;
            }

            this.Farm = farm;
            Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
            this.AddResultsIfNeeded();

            Stopwatch tStopWatch = System.Diagnostics.Stopwatch.StartNew();

            fields = fields.FindAll(f => f.IsActive);

            //********************
            // Phosphorus Index
            tStopWatch = System.Diagnostics.Stopwatch.StartNew();

            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>> piresults = new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>>();
            // Results come back keyed by field ID, each with an int-keyed dictionary of PI
            // results.
            piresults = DoPIModel(farm, fields);

            // Each field's PI results go into its existing entry, or into a new one when the
            // erosion or lime run has not created it yet.
            foreach (Guid fieldID in piresults.Keys)
            {
                Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>> list = piresults[fieldID];
                ModelsResult r = new ModelsResult(farm.ID, fieldID);
                // As in the other merges, an exception from Find is treated as no match.
                try
                {
                    r = this.Results.Find(item => item != null && item.FieldID == fieldID);
                }
                catch (Exception) { r = null; }
                if (r == null)
                {
                    r = new ModelsResult(this.Farm.ID, fieldID);
                    this.Results.Add(r);
                }
                // Each field's dictionary is read without a null check, so DoPIModel must not
                // return a null inner dictionary.
                r.PIResults.AddRange(list.Values.ToList());
                // The Count guard avoids Min throwing on an empty dictionary; the field's status
                // can only go down, never up.
                if(list.Count >0)
                {
                    r.RunStatus = (RunStatusType)Math.Min((int)r.RunStatus, list.Min(item => (int)item.Value.RunStatus));
                }
                foreach (SnapPlusModelResult<PIInputParams, PIResultParams> item in r.PIResults)
                {
                    if (item.RunLog != null && item.RunLog != "")
                    {
                        r.RunLog += item.RunLog + "\r\n";
                    }

                }
                // The bar is set to 75 for each field in turn.
                if (this.processModel != null)
                {
                    this.processModel.ProgressbarValue = 75;
                }
            }

            // Run and save times are both read from the PI stopwatch and stored on the first entry
            // in seconds.
            if (Results.Count > 0)
                Results[0].PIRunTime = tStopWatch.ElapsedMilliseconds / 1000d;

            if (Results.Count > 0)
                Results[0].PISaveTime = tStopWatch.ElapsedMilliseconds / 1000d;

            return b;

        }

        /// <summary>
        /// Runs the comp mod.
        /// </summary>
        /// <param name="farm">The farm.</param>
        /// <param name="fields">The fields.</param>
        /// <returns></returns>
        public bool RunCompMod(SnapPlus.DejaDAL.Farms farm, List<SnapPlus.DejaDAL.Fields> fields)
        {
            bool b = true;

            // Null or empty input returns true without running compliance checks.
            if (farm == null || fields == null || fields.Count == 0)
            {
                return b;
            }

            this.Farm = farm;
            Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();

            this.AddResultsIfNeeded();

            Stopwatch tStopWatch = System.Diagnostics.Stopwatch.StartNew();

            fields = fields.FindAll(f => f.IsActive);

            //********************
            // Compliance checks
            tStopWatch = System.Diagnostics.Stopwatch.StartNew();

            // Uses the same field-ID then int-keyed layout as the lime and PI runs, so it is
            // merged the same way.
            Dictionary<Guid, Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>> compresults
                = DoComplianceModel(farm, fields);

            foreach (Guid fieldID in compresults.Keys)
            {
                Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>> list = compresults[fieldID];
                ModelsResult r = new ModelsResult(farm.ID, fieldID);
                try
                {
                    r = this.Results.Find(item => item != null && item.FieldID == fieldID);
                }
                catch (Exception) { r = null; }
                if (r == null)
                {
                    r = new ModelsResult(this.Farm.ID, fieldID);
                    this.Results.Add(r);
                }
                // Compliance results are appended to the field's list, and the status below takes
                // the minimum of the current status and these results.
                r.ComplianceResults.AddRange(list.Values.ToList());
                if(list.Count >0)
                {
                    r.RunStatus = (RunStatusType)Math.Min((int)r.RunStatus, list.Min(item => (int)item.Value.RunStatus));
                }

                foreach (SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams> item in r.ComplianceResults)
                {
                    if (item.RunLog != null && item.RunLog != "")
                    {
                        r.RunLog += item.RunLog + "\r\n";
                    }

                }
                // Compliance sets the bar to 90 during the run, while saveComp later reports 95.
                if (this.processModel != null)
                {
                    this.processModel.ProgressbarValue = 90;
                }
            }


            // Stored in seconds on the first entry. The save time is the same stopwatch reading,
            // since this method saves nothing itself.
            if (Results.Count > 0)
                Results[0].ComplianceRunTime = tStopWatch.ElapsedMilliseconds / 1000d;

            if (Results.Count > 0)
                Results[0].ComplianceSaveTime = tStopWatch.ElapsedMilliseconds / 1000d;

            return b;

        }

    }
}
