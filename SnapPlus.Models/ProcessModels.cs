/*
 * Shows a progress window while farm model calculations run on a BackgroundWorker, and clears
 * invalid-model flags on field plans whose results succeeded. A constructor fills WorkerParams and
 * wires the worker's events, and the form's Load event starts the worker. DoWork dispatches by
 * model type to a routine that drives RunModels, either in batches or stage by stage, and collects
 * ModelsResult entries. RunModels receives this form, so the progress setters marshal to the UI
 * thread when the worker calls them. When the run ends, logs of failed runs gather in DumpLog and
 * keep the window open with a Log button; otherwise the form closes itself without the cancel
 * prompt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

using SnapPlus.Utility;
using static SnapPlus.Utility.Constants;
using SnapPlus.UI;
using static SnapPlus.GetData;
using static SnapPlus.Logging.Syslog;
using SnapPlus.DejaDAL;

namespace SnapPlus.Models
{
    /// <summary>
    /// Dialog that owns one BackgroundWorker run. Each constructor calls InitializeComponent and
    /// then exactly one init method, so the worker's handlers are attached only once per form
    /// instance.
    /// </summary>
    public class ProcessModels : Form
    {
        /// <summary>
        /// Records how a close was started. ProcessModels_FormClosing skips its confirmation prompt
        /// when this holds TaskManagerClosing, which RunWorkerCompleted sets before closing after a
        /// clean run. Only initAllModels sets it to UserClosing at start; the initModel paths leave
        /// the enum's default value.
        /// </summary>
        public CloseReason closeReason;
        /// <summary>
        /// Farm name kept for the window caption and for the heading of the log window.
        /// </summary>
        private string farmName;
        private static GetData Data { get { return GetData.Data; } }
        /// <summary>
        /// Backing value for Count. It changes only when Count is set above zero, so hiding the
        /// count label keeps the last shown value.
        /// </summary>
        private int m_Count;
        /// <summary>
        /// Backing value for Total, the denominator that ProcessModels_ReportProgress uses to turn
        /// a percentage into a count.
        /// </summary>
        private int m_Total;
        /// <summary>
        /// Set by RunModel_DoWork when the requested type is AllButCompliance, and read later by
        /// RunAllModels_DoWork to skip the compliance stage. It is an instance field, so it links
        /// the dispatcher and the all-models routine within one run.
        /// </summary>
        private bool SkipComplianceModel = false;
        /// <summary>
        /// Accumulates RunLog text of failed results and any worker exception message, and is shown
        /// by btnShowLog_Click.
        /// </summary>
        public string DumpLog;

        /// <summary>
        /// Caption above the progress bar. RunModels can set it from the worker thread through the
        /// processModel reference.
        /// </summary>
        public string Title
        {
            get { return txtTitle.Text; }
            set
            {
                // When called off the UI thread, the update runs through Invoke, which blocks the
                // caller until the label has changed; the return keeps the direct assignment below
                // from also running on the wrong thread.
                if (InvokeRequired)
                {
                    MethodInvoker action = () => { txtTitle.Text = value; txtTitle.Refresh(); };
                    Invoke(action);
                   return;
                }
                txtTitle.Text = value;
                txtTitle.Refresh();
            }
        }

        /// <summary>
        /// Progress bar position, clamped to the bar's range with a warning logged. With the
        /// ProgressBar default range of 0 to 100, setting 120 logs a warning and stores 100, and
        /// setting -5 stores 0.
        /// </summary>
        public int ProgressbarValue
        {
            get { return progressBar.Value; }
            set
            {
                if (value < progressBar.Minimum)
                {
                    string errMsg;
                    errMsg = "Progressbar percentage" + value.ToString() + "% Out of bounds.";
                    Log.WriteEntry(errMsg, "ProgressbarValue ", Log.Warning);
                    value = progressBar.Minimum;
                }
                else if (value > progressBar.Maximum)
                {
                    string errMsg;
                    errMsg = "Progressbar percentage" + value.ToString() + "% Out of bounds.";
                    Log.WriteEntry(errMsg, "ProgressbarValue ", Log.Warning);

                    value = progressBar.Maximum;
                }
                // Only the marshalled path calls Refresh; the direct path on the UI thread relies
                // on normal painting.
                if (InvokeRequired)
                {
                    MethodInvoker action = () => { progressBar.Value = value; progressBar.Refresh(); };
                    Invoke(action);
                    return;
                }
                progressBar.Value = value;
            }
        }

        /// <summary>
        /// Text for the count label: just the count when Total is zero or less, otherwise "count /
        /// total". With Count 12 and Total 40 this gives "12 / 40".
        /// </summary>
        public string ProgressCount
        {
            get {
                string progCount = Count.ToString();
                if (Total > 0)
                {
                    progCount += " / " + Total.ToString();
                }
                return progCount;
            }
            
        }

        /// <summary>
        /// Shows or hides the count label. A value above zero is stored and displayed through
        /// ProgressCount; zero or a negative value only hides the label, so RunWorkerCompleted's
        /// Count = -1 hides it without changing m_Count.
        /// </summary>
        public int Count
        {
            get { return m_Count; }
            set
            {
                if(InvokeRequired)
                {
                    MethodInvoker action = () =>
                    {
                        if (value > 0)
                        {
                            m_Count = value;
                            txtCount.Visible = true;
                            txtCount.Text = ProgressCount;
                            txtCount.Refresh();
                        }
                        else
                        {
                            txtCount.Visible = false;
                        }
                    };
                    Invoke(action);
                    return;
                }
                
                if(value > 0)
                {
                    m_Count = value;
                    txtCount.Visible = true;
                    txtCount.Text = ProgressCount;
                    txtCount.Refresh();
                }
                else
                {
                    txtCount.Visible = false;
                }   
            }
        }

        /// <summary>
        /// Total number of items for the count display. Setting it changes only the backing value;
        /// the label text is rebuilt the next time Count is set above zero.
        /// </summary>
        public int Total
        {
            get { return m_Total; }
            set {
                if (InvokeRequired)
                {
                    MethodInvoker action = () =>
                    {
                        m_Total = value;

                    };
                    Invoke(action);
                    return;
                }
                
                m_Total = value;
            }
        }

        /// <summary>
        /// Status line under the progress bar, marshalled like Title. ProcessModels_ReportProgress
        /// fills it from the progress report's UserState.
        /// </summary>
        public string ProgressMessage
        {
            get { return txtProgress.Text; }
            set
            {
                if (InvokeRequired)
                {
                    MethodInvoker action = () => { txtProgress.Text = value; txtProgress.Refresh(); };
                    Invoke(action);
                    return;
                }

                txtProgress.Text = value;
                txtProgress.Refresh();
            }
        }

        /// <summary>
        /// Runs the model work off the UI thread. Cancellation and progress reporting are switched
        /// on in the init methods, and the DoWork routines poll CancellationPending between passes.
        /// </summary>
        public BackgroundWorker Worker = new BackgroundWorker();

        /// <summary>
        /// Passed as the worker's argument, so every DoWork routine reads this same object through
        /// e.Argument. Changes made there, such as RunModel_DoWork rewriting ModelType, are visible
        /// through WorkerParams as well.
        /// </summary>
        public RunModelBackgroundWorkerParams WorkerParams = new RunModelBackgroundWorkerParams();

        /// <summary>
        /// Written by the DoWork routines on the worker thread and read by
        /// ProcessModels_RunWorkerCompleted on the UI thread once the worker has finished.
        /// </summary>
        public List<ModelsResult> Results = new List<ModelsResult>();

        /// <summary>
        /// Runs every model for every field of the farm, through initAllModels with distributedRun
        /// set to true.
        /// </summary>
        public ProcessModels(Farms farm, ModelUpdateType forceUpdate)
        {
            InitializeComponent();
            initAllModels("Run all models", farm, null, true, forceUpdate);
        }

        /// <summary>
        /// Runs every model for one field of the farm. RunAllModels_DoWork turns the single field
        /// into a one-item list.
        /// </summary>
        public ProcessModels(Farms farm, Fields field, ModelUpdateType forceUpdate)
        {
            InitializeComponent();
            initAllModels("Run all models", farm, field, true, forceUpdate);
        }

        public ProcessModels(string processName, Farms farm, bool distributedRun, ModelUpdateType forceUpdate)
        {
            InitializeComponent();
            initAllModels(processName, farm, null, distributedRun, forceUpdate);
        }

        public ProcessModels(string processName, Farms farm, Fields field, bool distributedRun, ModelUpdateType forceUpdate)
        {
            InitializeComponent();
            initAllModels(processName, farm, field, distributedRun, forceUpdate);
        }

        /// <summary>
        /// Setup shared by the all-models constructors. Unlike initModel, it wires
        /// RunAllModels_DoWork directly as DoWork, so ModelType in WorkerParams is not consulted on
        /// this path.
        /// </summary>
        private void initAllModels(string processName, Farms farm, Fields field, bool distributedRun, ModelUpdateType forceUpdate)
        {
            txtTitle.Text = processName;
            var parent = this.Parent;
            var parentForm = this.ParentForm;
            farmName = farm.Name;
            this.Text = "SnapPlus Processing " + farmName;
            txtProgress.Text = "Initializing...";
            this.closeReason = CloseReason.UserClosing;
            
            // Field is left null by the farm-wide constructors. RunAllModels_DoWork then treats a
            // null Field with a null Fields list as a request for all fields of the farm.
            WorkerParams.Farm = farm;
            WorkerParams.Field = field;
            WorkerParams.DistributedRun = distributedRun;
            WorkerParams.ForceUpdate = forceUpdate;
            

            Worker.WorkerSupportsCancellation = true;
            Worker.WorkerReportsProgress = true;
            Worker.DoWork += new DoWorkEventHandler(this.RunAllModels_DoWork);
            Worker.ProgressChanged += new ProgressChangedEventHandler(this.ProcessModels_ReportProgress);
            Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ProcessModels_RunWorkerCompleted);
        }

        /// <summary>
        /// Single-model run for the whole farm. It uses the initModel overload that leaves Fields
        /// and Field unset, so the outcome depends on the model type, as described at that
        /// overload.
        /// </summary>
        public ProcessModels(SnapPlusModelType modelType, Farms farm, int startYear, int endYear, int planYear, ModelUpdateType forceUpdate)
        {
            InitializeComponent();
            string processName = modelType.ToString() + " Model";
            initModel(modelType, processName, farm, planYear, true, forceUpdate);
        }

        public ProcessModels(SnapPlusModelType modelType, Farms farm, int planYear, bool distributedRun, ModelUpdateType forceUpdate)
        {
            InitializeComponent();
            string processName = modelType.ToString() + " Model";
            initModel(modelType, processName, farm, planYear, distributedRun, forceUpdate);
        }

        public ProcessModels(SnapPlusModelType modelType, Farms farm, List<Fields> fields, int startYear, int endYear,
                int planYear, bool distributedRun, ModelUpdateType forceUpdate, bool soilLossOnlyMode)
        {
            InitializeComponent();
            string processName = modelType.ToString() + " Model";
            initModel(modelType, processName, farm, fields, planYear, distributedRun, forceUpdate, soilLossOnlyMode, startYear, false);
        }

        /// <summary>
        /// Wraps the single field in a one-item list so it takes the same path as the multi-field
        /// constructor.
        /// </summary>
        public ProcessModels(SnapPlusModelType modelType, Farms farm, Fields field, int startYear, int endYear, int planYear, bool distributedRun, ModelUpdateType forceUpdate, bool soilLossOnlyMode)
        {
            InitializeComponent();
            string processName = modelType.ToString() + " Model";
            List<Fields> fields = new List<Fields>();
            fields.Add(field);
            initModel(modelType, processName, farm, fields, planYear, distributedRun, forceUpdate, soilLossOnlyMode, startYear, false);
        }

        /// <summary>
        /// Loads the farm's fields through Data.getFields and runs the chosen model over all of
        /// them. allYields is passed only on this path; the other list-based constructors pass
        /// false.
        /// </summary>
        public ProcessModels(SnapPlusModelType modelType, string processName, Farms farm, int startYear, int endYear, int planYear, 
                bool distributedRun, ModelUpdateType forceUpdate, bool soilLossOnlyMode, bool allYields)
        {
            InitializeComponent();
            List<Fields> fields = new List<Fields>();
            fields = Data.getFields(farm.ID).ToList();
            initModel(modelType, processName, farm, fields, planYear, distributedRun, forceUpdate, soilLossOnlyMode, startYear, allYields);
        }


        /// <summary>
        /// Fills WorkerParams for a single-model run and wires RunModel_DoWork, which dispatches on
        /// ModelType when the worker starts. StartYear here is read later by the PTrade routines.
        /// </summary>
        private void initModel(SnapPlusModelType modelType, string processName, Farms farm, List<Fields> fields, int planYear,
                            bool distributedRun, ModelUpdateType forceUpdate, bool soilLossOnlyMode, int startYear, bool allYields)
        {
            var parent = this.Parent;
            var parentForm = this.ParentForm;
            txtTitle.Text = processName;
            farmName = farm.Name;
            this.Text = "SnapPlus Processing: " + farmName;
            txtProgress.Text = "Initializing...";
            
            WorkerParams.ModelType = modelType;
            WorkerParams.Farm = farm;
            WorkerParams.Fields = fields; 
            WorkerParams.PlanYear = planYear;
            WorkerParams.DistributedRun = distributedRun;
            WorkerParams.ForceUpdate = forceUpdate;
            WorkerParams.SoilLossOnlyMode = soilLossOnlyMode;
            WorkerParams.StartYear = startYear;
            WorkerParams.AllYields = allYields;
            
            Worker.WorkerSupportsCancellation = true;
            Worker.WorkerReportsProgress = true;
            Worker.DoWork += new DoWorkEventHandler(this.RunModel_DoWork);
            Worker.ProgressChanged += new ProgressChangedEventHandler(this.ProcessModels_ReportProgress);
            Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ProcessModels_RunWorkerCompleted);
            
        }

        /// <summary>
        /// Short form used by the farm-wide single-model constructors. With Fields and Field both
        /// null, the All, NonErosion and PTrade paths load every field of the farm, NutBal runs
        /// DoNutBalModel for the whole farm, and the erosion, PI, lime and compliance paths finish
        /// with empty results.
        /// </summary>
        private void initModel(SnapPlusModelType modelType, string processName, Farms farm, int planYear, bool distributedRun, ModelUpdateType forceUpdate)
        {
            txtTitle.Text = processName;
            farmName = farm.Name;
            this.Text = "SnapPlus Processing: " + farmName;
            txtProgress.Text = "Initializing...";


            WorkerParams.ModelType = modelType;
            WorkerParams.Farm = farm;
            WorkerParams.PlanYear = planYear;
            WorkerParams.DistributedRun = distributedRun;
            WorkerParams.ForceUpdate = forceUpdate;
            
            Worker.WorkerSupportsCancellation = true;
            Worker.WorkerReportsProgress = true;
            Worker.DoWork += new DoWorkEventHandler(this.RunModel_DoWork);
            Worker.ProgressChanged += new ProgressChangedEventHandler(this.ProcessModels_ReportProgress);
            Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ProcessModels_RunWorkerCompleted);
            
        }

        /// <summary>
        /// Starts the background run when the form loads, so no work begins until the form is
        /// shown. Calling RunWorkerAsync again while the worker is busy would throw, and Load is
        /// raised once per form.
        /// </summary>
        public void ProcessModels_Load(object sender, EventArgs e)
        {
            Worker.RunWorkerAsync(WorkerParams);
        }

        /// <summary>
        /// Handles the worker's ProgressChanged event, which BackgroundWorker raises on the UI
        /// thread, and clamps the percentage the same way as ProgressbarValue.
        /// </summary>
        public void ProcessModels_ReportProgress(object sender, ProgressChangedEventArgs e)
        {
            int percent = e.ProgressPercentage;

            if (percent < progressBar.Minimum)
            {
                Log.WriteEntry("Progressbar percentage" + percent.ToString() + "% Out of bounds.", "ProcessModels_ReportProgress", Log.Warning);
                percent = progressBar.Minimum;
            }
            else if (percent > progressBar.Maximum)
            {
                Log.WriteEntry("Progressbar percentage" + percent.ToString() + "% Out of bounds.", "ProcessModels_ReportProgress", Log.Warning);
                percent = progressBar.Maximum;
            }

            progressBar.Value = percent;
            // The bar is set one below the target and then back to it; the percent > 0 guard keeps
            // percent - 1 from going below the default minimum of zero.
            if (percent > 0)
            {
                progressBar.Value = percent - 1;
                progressBar.Value = percent;
            }
            // Derives the shown count from the percentage with integer division. With Total 40 and
            // 30 percent this gives 1200 / 100 = 12, shown as "12 / 40"; with Total 0 the count is
            // 0 and the label is hidden.
            Count = (percent * Total) / 100;
            ProgressMessage = (e.UserState != null) ? e.UserState.ToString() : "";
            this.Refresh();
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns or throws. It clears the wait cursors,
        /// decides from the collected results and from e.Error whether the run had problems, and
        /// either keeps the form open for the log or closes it.
        /// </summary>
        public void ProcessModels_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool errors = false;

            this.UseWaitCursor = false;
            foreach (var control in this.Controls)
                ((Control)control).UseWaitCursor = false;
            Cursor = Cursors.Arrow;
            if (Results == null)
                Results = new List<ModelsResult>();

            // Removes null entries before the scan so the status checks below do not dereference
            // them.
            Results = Results.FindAll(r => r != null);
            try
            {
                // Only results with a negative RunStatus that also carry non-empty RunLog text
                // count as errors; a failed result without log text is not reported here.
                foreach (ModelsResult res in Results.FindAll(item => (item != null) && item.RunStatus < 0))
                {
                    if (res.RunLog != null && res.RunLog != "")
                    {
                        DumpLog += res.RunLog;
                        errors = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "ProcessModels: (RunStatus loop)", Log.Error);
            }
            // e.Error is set when the DoWork handler threw; its message is logged and appended to
            // DumpLog so it appears in the log window.
            if (e.Error != null)
            {
                Log.WriteEntry(e.Error.Message, "ProcessModels: ProcessModels_RunWorkerCompleted()", Log.Error);
                DumpLog += e.Error.Message + "\r\n";
                errors = true;
            }

            // On problems the form stays open: the count label is hidden, and the Close and Log
            // buttons appear. A visible Log button also turns off the cancel prompt in
            // ProcessModels_FormClosing.
            if (errors)
            {
                ProgressMessage = "Problem in processing, press Log for details";
                Count = -1;
                btnClose.Visible = true;
                btnShowLog.Visible = true;
                btnShowLog.Cursor = Cursors.Help;
                progressBar.Cursor = Cursors.Arrow;
            }
            else
            {
                try
                {
                    this.Refresh();
                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, "ProcessModels: ProcessModels_RunWorkerCompleted()", Log.Error);
                }
                Cursor = Cursors.Arrow;
                // A short pause of 200 ms on the UI thread before closing.
                Thread.Sleep(200);
                // TaskManagerClosing tells ProcessModels_FormClosing that this close follows a
                // finished run, so the user is not asked whether to cancel.
                this.closeReason = CloseReason.TaskManagerClosing;
                Close();
            }
        }//ProcessModels_RunWorkerCompleted(...)

        /// <summary>
        /// DoWork entry for single-model runs. AllButCompliance is rewritten to All in the shared
        /// WorkerParams while SkipComplianceModel remembers the request; Erosion and ErosionSeq
        /// share one routine, which picks the sequence variant itself. A ModelType not listed here
        /// does no work and leaves e.Result null.
        /// </summary>
        public void RunModel_DoWork(object sender, DoWorkEventArgs e)
        {
            RunModelBackgroundWorkerParams p = (RunModelBackgroundWorkerParams)e.Argument;
            SkipComplianceModel = (p.ModelType == SnapPlusModelType.AllButCompliance);
            if (SkipComplianceModel)
                p.ModelType = SnapPlusModelType.All;
            if (p.ModelType == SnapPlusModelType.All)
                RunAllModels_DoWork(sender, e);
            else if (p.ModelType == SnapPlusModelType.Erosion)
                RunErosionModel_DoWork(sender, e);
            else if (p.ModelType == SnapPlusModelType.ErosionSeq)
                RunErosionModel_DoWork(sender, e);
            else if (p.ModelType == SnapPlusModelType.NonErosion)
                RunNonErosionModel_DoWork(sender, e);
            else if (p.ModelType == SnapPlusModelType.PI)
                RunPIModel_DoWork(sender, e);
            else if (p.ModelType == SnapPlusModelType.NutBal)
                RunNutBalModel_DoWork(sender, e);
            else if (p.ModelType == SnapPlusModelType.LimeRec)
                RunLimeRecModel_DoWork(sender, e);
            else if (p.ModelType == SnapPlusModelType.Compliance)
                RunComplianceModel_DoWork(sender, e);
            else if (p.ModelType == SnapPlusModelType.PTradeModel)
                RunPTradeModel_DoWork(sender, e);
            else if (p.ModelType == SnapPlusModelType.PTrade)
                RunPTrade_DoWork(sender, e);
        }

        /// <summary>
        /// Runs every model over the selected fields. With DistributedModelRun set, it runs
        /// erosion, lime, nutrient balance, PI and compliance as separate stages over all fields,
        /// saving and updating field-plan flags after each; otherwise it hands batches of up to 32
        /// fields to RunModels.RunAllModels.
        /// </summary>
        private void RunAllModels_DoWork(object sender, DoWorkEventArgs e)
        {
            string nameSpaceClassFunction = "processModels:RunAllModels_DoWork";

            RunModelBackgroundWorkerParams p = (RunModelBackgroundWorkerParams)e.Argument;
            List<Fields> fieldList = new List<Fields>();

            // Field selection order: with neither set, all fields of the farm are loaded; a Fields
            // list takes precedence over a single Field.
            if(p.Field == null && p.Fields == null)                                         //all fields
            {
                fieldList = Data.getFields(p.Farm.ID, true).ToList();
            }
            else if (p.Fields != null)
            {
                fieldList = p.Fields;
            }           
            else if(p.Field != null)                                                        //Only do the one field
            {
                fieldList = new List<Fields>() { p.Field };
            }

            int startTot = fieldList.Count;
            // Drops null fields and fields whose ID is Guid.Empty. With 10 fields of which 2 are
            // null, the log line reads "2 of 10 null or empty fields".
            fieldList = fieldList.FindAll(f => (f != null && !(f.ID.Equals(Guid.Empty))));  // record check
            int nullEmptyFileds = startTot - fieldList.Count;
            if (nullEmptyFileds > 0)
                Log.WriteEntry(nullEmptyFileds.ToString() + " of " + startTot.ToString() + " null or empty fields", nameSpaceClassFunction + "(541)", Log.Info);

            startTot = fieldList.Count;
            int runCount = 0;
            // One RunModels object gathers results across all stages; it receives this form so its
            // progress calls can update the dialog.
            RunModels runModels = new RunModels(this, p);
            runModels.Results.Clear();
            Results = new List<ModelsResult>();
            // runCount < 1 means the loop body runs at most once; the loop also does not start
            // when cancellation is already pending or no fields remain.
            while(!Worker.CancellationPending && fieldList.Count > 0 && runCount < 1)
            {
                this.Name = "";

                // Unless ForceUpdate is Invalid, each field's models are first marked invalid
                // through ModelUtil.InvalidateModels. A field counts as a mismatch when the
                // returned value differs from mask or error text comes back.
                if (!WorkerParams.ForceUpdate.Equals(ModelUpdateType.Invalid))
                {
                    runModels.updateProgress("Invalidating models", -1, "Working ...", 5);

                    string invalidateErrors = "";
                    foreach (Fields field in fieldList)
                    {
                        int mask = 31;  // cumulative mask
                        string errors = "";
                        ModelUtil modelUtil = new ModelUtil(SnapPlusSettings.SoilLossOnlyMode);
                        int invalidResult = modelUtil.InvalidateModels(field, mask, out errors);
                        // When the call returns error text, that text is not copied to
                        // invalidateErrors; only a mismatch without text builds a "mask=...;
                        // result=..." message, and a later field's message replaces an earlier
                        // one, so at most one line is logged.
                        if (!invalidResult.Equals(mask) || !String.IsNullOrWhiteSpace(errors))
                        {
                            if (String.IsNullOrWhiteSpace(errors))
                            {
                                errors = "mask=" + mask.ToString() + "; result=" + invalidResult.ToString();
                                invalidateErrors = errors;
                            }
                        }
                    }

                    // log invalidateErrors
                    if (!String.IsNullOrWhiteSpace(invalidateErrors))
                    {
                        Log.WriteEntry(invalidateErrors, nameSpaceClassFunction + "(585)", Log.Warning);
                    }
                }
                string exceptions = "";
                string fieldname = "na";
                // Stage-by-stage path. Each stage reports progress, runs its model for each field,
                // saves through runModels, and then clears invalid flags for the models that
                // succeeded, so later stages start after earlier results are stored.
                if (SnapPlusSettings.DistributedModelRun)
                {

                    // Erosion runs for the whole list in one call before the per-field stages.
                    runModels.runErosionMod(p.Farm, fieldList);
                    UpdateFieldPlanInvalidColumn(runModels.Results);

                    bool doLimeParallel = false;
                    bool attemptElseLimeParallel = false;
                    bool foreachElseLimeParallel = false;

                    runModels.updateProgress("Update soil lime recommendations", -1, "Working...", 30);
                    exceptions = "";
                    fieldname = "na";
                    attemptElseLimeParallel = false;
                    if (doLimeParallel)
                    {
                        try
                        {
                            Parallel.ForEach(fieldList, field =>
                            {
                                List<Fields> limeFieldList = new List<Fields>();
                                limeFieldList.Add(field);
                                runModels.RunLimeMod(p.Farm, limeFieldList);
                            });
                        }
                        catch (Exception ex)
                        {
                            exceptions = "Parallel (lime): " + ex.Message;
                            Log.WriteEntry("Run All: RunLimeRec Model failed with Parallel.ForEach loop ." +
                                exceptions, nameSpaceClassFunction, Log.Warning);
                            attemptElseLimeParallel = true;
                            if (foreachElseLimeParallel)
                            {
                                runModels.Results = runModels.Results.FindAll(r => r != null);
                                foreach (ModelsResult res in runModels.Results)
                                {
                                    res.LimeRecResults.Clear();
                                }
                            }
                        }
                    }

                    // Sequential lime pass. The try wraps the whole loop, so an exception on one
                    // field stops the loop for the remaining fields and is logged with that
                    // field's name.
                    if (!doLimeParallel || attemptElseLimeParallel)
                    {
                        exceptions = "";
                        fieldname = "na";
                        try
                        {
                            foreach (Fields field in fieldList)
                            {
                                fieldname = field.Name;
                                List<Fields> fieldList1 = new List<Fields>();
                                fieldList1.Add(field);
                                runModels.RunLimeMod(p.Farm, fieldList1);
                            }
                        }
                        catch (Exception ex)
                        {
                            exceptions = fieldname + "\r\n" + exceptions + "\r\n" + ex.Message;
                            Log.WriteEntry("Run All: RunLimeRec Model failed with foreach loop - " +
                                exceptions, nameSpaceClassFunction, Log.Warning);
                        }
                    }

                    // Saving after the pass means lime results obtained before an exception are
                    // still stored.
                    runModels.saveLime();
                    UpdateFieldPlanInvalidColumn(runModels.Results);

                    bool doNutBalParallel = false;
                    bool attemptElseNutBalParallel = false;
                    bool foreachElseNutBalParallel = false;

                    runModels.updateProgress("Update nutrient recommendations", -1, "Working...", 40);
                    exceptions = "";
                    fieldname = "na";
                    attemptElseNutBalParallel = false;

                    if (doNutBalParallel)
                    {
                        try
                        {
                            Parallel.ForEach(fieldList, field =>
                            {
                                runModels.RunNutBalMod(p.Farm, field);
                            });
                        }
                        catch (Exception ex)
                        {
                            exceptions = "Parallel (NutBal): \r\n" + ex.Message;
                            Log.WriteEntry("Run All: RunNutBal Model failed with Parallel.ForEach loop ." +
                                exceptions, nameSpaceClassFunction, Log.Warning);
                            attemptElseNutBalParallel = true;
                            if (foreachElseNutBalParallel)
                            {
                                runModels.Results = runModels.Results.FindAll(r => r != null);
                                foreach (ModelsResult res in runModels.Results)
                                {
                                    res.NutBalResults.Clear();
                                }
                            }
                        }
                    }
                    // Sequential nutrient balance pass, one field per call; an exception ends the
                    // pass and is logged with the name of the field being processed.
                    if (!doNutBalParallel || attemptElseNutBalParallel)
                    {
                        fieldname = "na";
                        try
                        {
                            foreach (Fields field in fieldList)
                            {
                                fieldname = field.Name;
                                runModels.RunNutBalMod(p.Farm, field);
                            }
                        }
                        catch (Exception ex)
                        {
                            exceptions = fieldname + "\r\n" + exceptions + "\r\n" + ex.Message;
                            Log.WriteEntry("Run All: RunNutBal Model failed with foreach loop - " +
                                exceptions, nameSpaceClassFunction, Log.Warning);
                        }
                    }

                    runModels.saveNutBal();
                    UpdateFieldPlanInvalidColumn(runModels.Results);

                    bool doPIParallel = false;
                    bool attemptElsePIParallel = false;
                    bool foreachElsePIParallel = false;

                    runModels.updateProgress("Update Phosphorous Index", -1, "Working ...", 60);
                    exceptions = "";
                    fieldname = "na";
                    attemptElsePIParallel = false;
                    if (doPIParallel)
                    {
                        try
                        {
                            Parallel.ForEach(fieldList, field =>
                            {
                                fieldname = field.Name;
                                List<Fields> fieldList1 = new List<Fields>();
                                fieldList1.Add(field);
                                runModels.RunPIMod(p.Farm, fieldList1);
                            });
                        }
                        catch (Exception ex)
                        {
                            exceptions = fieldname + "\r\n" + exceptions + "\r\n" + ex.Message;
                            Log.WriteEntry("Run All: RunPIMod() failed in Parallel.ForEach loop - " +
                                exceptions, nameSpaceClassFunction + "(746) Failure: foreach loop processing", Log.Warning);
                            attemptElsePIParallel = true;
                            if (foreachElsePIParallel)
                            {
                                runModels.Results = runModels.Results.FindAll(r => r != null);
                                foreach (ModelsResult res in runModels.Results)
                                {
                                    res.PIResults.Clear();
                                }
                            }
                        }
                    }
                    // Sequential PI pass, one field per call; fieldname is set before the call so
                    // the log names the field that threw.
                    if (!doPIParallel || attemptElsePIParallel)
                    {
                        fieldname = "na";
                        try
                        {
                            foreach (Fields field in fieldList)
                            {
                                List<Fields> fieldList1 = new List<Fields>();
                                fieldList1.Add(field);
                                fieldname = field.Name;

                                runModels.RunPIMod(p.Farm, fieldList1);
                            }
                        }
                        catch (Exception ex)
                        {
                            exceptions = fieldname + "\r\n" + exceptions + "\r\n" + ex.Message;
                            Log.WriteEntry("Run All: RunPI Model failed in foreach loop - " +
                                exceptions, nameSpaceClassFunction, Log.Warning);
                        }
                    }

                    runModels.savePI();
                    UpdateFieldPlanInvalidColumn(runModels.Results);

                    // When the run was requested as AllButCompliance, compliance results already
                    // held are emptied and the compliance save and flag update are not run.
                    if (SkipComplianceModel)
                    {
                        runModels.updateProgress("Skipping compliance checks", -1, "Working...", 85);
                        runModels.Results = runModels.Results.FindAll(r => r != null);
                        foreach (ModelsResult res in runModels.Results)
                        {
                            res.ComplianceResults.Clear();
                        }
                    }
                    else
                    {
                        runModels.updateProgress("Update compliance checks", -1, "Working...", 80);
                        exceptions = "";
                        fieldname = "na";
                        bool attemptElseCompParallel = false;
                        if (doNutBalParallel)
                        {
                            try
                            {
                                Parallel.ForEach(fieldList, field =>
                                {
                                    List<Fields> fieldList1 = new List<Fields>();
                                    fieldList1.Add(field);
                                    runModels.RunCompMod(p.Farm, fieldList1);
                                });
                            }
                            catch (Exception ex)
                            {
                                exceptions = "Parallel (Compliance): \r\n" + ex.Message;
                                Log.WriteEntry("Run All: RunCompliance Model failed in Parallel.ForEach loop - " +
                                    exceptions, nameSpaceClassFunction, Log.Warning);
                                attemptElseCompParallel = true;
                                if (foreachElseLimeParallel)
                                {
                                    runModels.Results = runModels.Results.FindAll(r => r != null);
                                    foreach (ModelsResult res in runModels.Results)
                                    {
                                        res.ComplianceResults.Clear();
                                    }
                                }
                            }
                        }
                        // Sequential compliance pass, followed by saving the compliance results
                        // and updating the field-plan flags.
                        if (!doNutBalParallel || attemptElseCompParallel)
                        {
                            fieldname = "na";
                            try
                            {
                                foreach (Fields field in fieldList)
                                {
                                    fieldname = field.Name;
                                    List<Fields> fieldList1 = new List<Fields>();
                                    fieldList1.Add(field);
                                    runModels.RunCompMod(p.Farm, fieldList1);
                                }
                            }
                            catch (Exception ex)
                            {
                                exceptions = fieldname + "\r\n" + exceptions + "\r\n" + ex.Message;
                                Log.WriteEntry("Run All: RunCompliance Model failed with foreach loop - " +
                                    exceptions, nameSpaceClassFunction, Log.Warning);
                            }
                        }
                        runModels.saveComp();
                        UpdateFieldPlanInvalidColumn(runModels.Results);
                    }

                    // Final progress updates go through the processModel reference, which the
                    // setters marshal onto the UI thread.
                    runModels.processModel.ProgressbarValue = 100;
                    runModels.processModel.Title = "Update calculations";
                    runModels.processModel.ProgressMessage = "Done...";

                    Log.WriteEntry(true, "Finished update all models for " + p.Farm.Name, 1);
                }
                else
                {
                    // Batched path: fields are taken from the front of the list 32 at a time and
                    // removed after each call. With 70 fields the batches are 32, 32 and 6.
                    try
                    {
                        while (fieldList.Count > 0)
                        {
                            int count = Math.Min(32, fieldList.Count);
                            List<Fields> tempFieldList = fieldList.GetRange(0, count);
                            runModels.RunAllModels(p.Farm, tempFieldList);
                            fieldList.RemoveRange(0, count);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteEntry("Not Distribited\r\n" + ex.Message, nameSpaceClassFunction + "(862)", Log.Error);
                    }
                    finally
                    {
                        // The list is emptied even when a batch throws, so the remaining fields
                        // are not processed after an exception.
                        fieldList.Clear();
                    }
                }
                runCount++;
            }
            // Publishes the collected results both as the worker result and through the Results
            // field that ProcessModels_RunWorkerCompleted scans.
            e.Result = Results = runModels.Results;
            if (Worker.CancellationPending == true) e.Cancel = true;

            // UpdateInvalidModels is called with whatever fieldList holds at this point.
            ModelUtil clearInvalid = new ModelUtil();
            clearInvalid.UpdateInvalidModels(fieldList);
        }//RunAllModels(...)

        /// <summary>
        /// Runs the erosion model, or its sequence variant for ErosionSeq, over the given fields.
        /// With neither Fields nor Field set the list is empty, the loop does not run, and the
        /// result is an empty list.
        /// </summary>
        private void RunErosionModel_DoWork(object sender, DoWorkEventArgs e)
        {
            RunModelBackgroundWorkerParams p = (RunModelBackgroundWorkerParams)e.Argument;
            List<Fields> fieldList;
            if (p.Fields == null)
            {
                if (p.Field == null)
                    fieldList = new List<Fields>();
                else
                {
                    fieldList = new List<Fields>();
                    fieldList.Add(p.Field);
                }
            }
            else
            {
                fieldList = p.Fields;
            }
            int startTot = fieldList.Count;
            Results = new List<ModelsResult>();
            while (!(Worker.CancellationPending) && fieldList.Count > 0)
            {
                RunModels runModel = new RunModels(this, p);
                while (fieldList.Count > 0)
                {
                    int count;
                    // Batch size rule: lists longer than 50 are cut into batches of 32, and a list
                    // of 50 or fewer goes in one call. With 60 fields this gives 32 and then 28;
                    // with 50 fields, one batch of 50.
                    if (fieldList.Count > 50)
                        count = 32;
                    else
                        count = fieldList.Count;
                    List<Fields> tempFieldList = fieldList.GetRange(0, count);
                    // TotalCount is set to the count taken before batching, so progress is
                    // measured against all fields, not the current batch.
                    runModel.TotalCount = startTot;
                    if (p.ModelType == SnapPlusModelType.ErosionSeq)
                        runModel.RunErosionSeq(p.Farm, tempFieldList);
                    else
                        runModel.RunErosion(p.Farm, tempFieldList);
                    fieldList.RemoveRange(0, count);
                }
                if (p.Fields != null)
                {
                    runModel.RunErosion(p.Farm, p.Fields);
                }
                else if (p.Field != null)
                {
                    runModel.RunErosion(p.Farm, new List<Fields>() { p.Field });
                }
                // The outer loop ends after one pass because the inner loop empties fieldList.
                Results.AddRange(runModel.Results);
            }
            e.Result = Results;
            if (Worker.CancellationPending == true) e.Cancel = true;
        }//RunErosionModel(...)

        /// <summary>
        /// Runs lime, nutrient balance and compliance without erosion. Field selection follows the
        /// same order as RunAllModels_DoWork, but null or empty-ID fields are not filtered out
        /// here.
        /// </summary>
        private void RunNonErosionModel_DoWork(object sender, DoWorkEventArgs e)
        {
            List<ModelsResult> resultsList = new List<ModelsResult>();
            RunModelBackgroundWorkerParams p = (RunModelBackgroundWorkerParams)e.Argument;
            List<Fields> fieldList = new List<Fields>();
            if (p.Field == null && p.Fields == null)
                fieldList = Data.getFields(p.Farm.ID, true).ToList();
            else if (p.Fields != null)
                fieldList = p.Fields;
            else if (p.Field != null)
                fieldList = new List<Fields>() { p.Field };
            var startTot = fieldList.Count;
            bool overallSuccess = false;
            // overallSuccess is set at the end of the body, so the loop runs at most once.
            while (!(Worker.CancellationPending) && fieldList.Count > 0 && !overallSuccess)
            {
                RunModels runModels = new RunModels(this, p);

                // Stage-by-stage path. Each stage first tries Parallel.ForEach over the fields
                // with the one shared runModels; on any exception, which Parallel.ForEach reports
                // as an AggregateException, the stage's partial results are cleared and the stage
                // is rerun sequentially.
                if (SnapPlusSettings.DistributedModelRun)
                {
                    this.Name = "";
                    runModels.updateProgress("Update soil lime recommendations", -1, "Working...", 30);

                    try
                    {
                        Parallel.ForEach(fieldList, field =>
                        {
                            List<Fields> fieldList1 = new List<Fields>();
                            fieldList1.Add(field);
                            runModels.RunLimeMod(p.Farm, fieldList1);
                        });
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            runModels.Results = runModels.Results.FindAll(r => r != null);
                            foreach (ModelsResult res in runModels.Results)
                            {
                                res.LimeRecResults.Clear();
                            }

                            foreach (Fields field in fieldList)
                            {
                                List<Fields> fieldList1 = new List<Fields>();
                                fieldList1.Add(field);
                                runModels.RunLimeMod(p.Farm, fieldList1);
                            }
                            // The success note for the sequential retry is logged only when
                            // Data.IsUserMe returns true for these arguments.
                            if (Data.IsUserMe("", "Parallel loop", false))
                                Log.WriteEntry("Non-erosion: RunLimeMod completed with foreach loop - " +
                                    p.Farm.Name, "Failure: Parallel processing", Log.Info);
                        }
                        catch (Exception ex2)
                        {
                            Log.WriteEntry("Non-erosion: RunNutBalMod exception with foreach loop.\r\nException || " +
                                ex.Message + "\r\nException -- " + ex2.Message, "Failure: Parallel processing", Log.Warning);
                        }
                    }
                    // Each stage saves and updates field-plan flags before the next stage starts,
                    // as in RunAllModels_DoWork.
                    runModels.saveLime();
                    UpdateFieldPlanInvalidColumn(runModels.Results);

                    runModels.updateProgress("Update nutrient recommendations", -1, "Working...", 40);
                    try
                    {
                        Parallel.ForEach(fieldList, field =>
                        {
                            runModels.RunNutBalMod(p.Farm, field);
                        });
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            runModels.Results = runModels.Results.FindAll(r => r != null);
                            foreach (ModelsResult res in runModels.Results)
                            {
                                res.NutBalResults.Clear();
                            }

                            foreach (Fields field in fieldList)
                            {
                                runModels.RunNutBalMod(p.Farm, field);
                            }
                            if (Data.IsUserMe("", "Parallel loop", false))
                                Log.WriteEntry("Non-erosion: RunNutBalMod completed with foreach loop.",
                                    "Failure: Parallel processing", Log.Info);
                        }
                        catch (Exception ex2)
                        {
                            Log.WriteEntry("Non-erosion: RunNutBalMod exception with foreach loop.\r\nException || " +
                                ex.Message + "\r\nException -- " + ex2.Message, "Failure: Parallel processing", Log.Warning);
                        }
                    }
                    runModels.saveNutBal();
                    UpdateFieldPlanInvalidColumn(runModels.Results);


                    runModels.updateProgress("Update compliance checks", -1, "Working...", 80);
                    try
                    {
                        Parallel.ForEach(fieldList, field =>
                        {
                            List<Fields> fieldList1 = new List<Fields>();
                            fieldList1.Add(field);
                            runModels.RunCompMod(p.Farm, fieldList1);
                        });
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            runModels.Results = runModels.Results.FindAll(r => r != null);
                            foreach (ModelsResult res in runModels.Results)
                            {
                                res.ComplianceResults.Clear();
                            }

                            foreach (Fields field in fieldList)
                            {
                                List<Fields> fieldList1 = new List<Fields>();
                                fieldList1.Add(field);
                                runModels.RunCompMod(p.Farm, fieldList1);
                            }
                            if (Data.IsUserMe("", "Parallel loop", false))
                                Log.WriteEntry("Non-erosion: RunCompMod completed with foreach loop - " +
                                    p.Farm.Name, "Failure: Parallel processing", Log.Info);
                        }
                        catch (Exception ex2)
                        {
                            Log.WriteEntry("Non-erosion: RunCompMod exception with foreach loop.\r\nException || " +
                                ex.Message + "\r\nException -- " + ex2.Message, "Failure: Parallel processing", Log.Warning);
                        }
                    }
                    runModels.saveComp();
                    UpdateFieldPlanInvalidColumn(runModels.Results);

                    runModels.processModel.ProgressbarValue = 100;
                    runModels.processModel.Title = "Update calculations";
                    runModels.processModel.ProgressMessage = "Done...";
                    Log.WriteEntry(true, "Finished update all models for " + p.Farm.Name, 2);
                }
                else
                {
                    // Batched path using the same 50/32 rule as the erosion routine. batchStart is
                    // passed by ref, so RunNonErosionModels can carry a running position from one
                    // batch call to the next.
                    int batchStart = 0;
                    while (fieldList.Count > 0)
                    {
                        int rangeCount;
                        if (fieldList.Count > 50)
                            rangeCount = 32;
                        else
                            rangeCount = fieldList.Count;
                        List<Fields> tempFieldList = fieldList.GetRange(0, rangeCount);
                        runModels.RunNonErosionModels(p.Farm, tempFieldList, rangeCount, ref batchStart);
                        fieldList.RemoveRange(0, rangeCount);
                    }
                }

                overallSuccess = true;
                resultsList.AddRange(runModels.Results);
            }
            e.Result = Results = resultsList;
            if (Worker.CancellationPending == true) e.Cancel = true;
        }//RunNonErosionModel(...)

        /// <summary>
        /// Runs only the PI model. e.Result receives a non-null dictionary in the first pass, so
        /// the loop body runs at most once; results are keyed by field ID and then by an integer
        /// key. The Results list is not filled here, so RunWorkerCompleted reports only worker
        /// exceptions for this path.
        /// </summary>
        private void RunPIModel_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!(Worker.CancellationPending) && e.Result == null)
            {
                RunModelBackgroundWorkerParams p = (RunModelBackgroundWorkerParams)e.Argument;
                RunModels runModels = new RunModels(this, p);
                Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>> results =
                    new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PIInputParams, PIResultParams>>>();
                // A Fields list takes precedence; a single Field is stored under its ID, and with
                // neither set the dictionary stays empty.
                if (p.Fields != null)
                    results = runModels.DoPIModel(p.Farm, p.Fields);
                else if (p.Field != null)
                    results[p.Field.ID] = runModels.DoPIModel(p.Farm, p.Field);
                e.Result = results;
            }
            if (Worker.CancellationPending == true) e.Cancel = true;
        }//RunPIModel(...)

        /// <summary>
        /// Runs only the nutrient balance model, with the same single-pass loop as the PI routine.
        /// Unlike PI, having neither Fields nor Field runs DoNutBalModel for the whole farm.
        /// </summary>
        private void RunNutBalModel_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!(Worker.CancellationPending) && e.Result == null)
            {
                RunModelBackgroundWorkerParams p = (RunModelBackgroundWorkerParams)e.Argument;
                RunModels runModels = new RunModels(this, p);
                Dictionary<Guid, Dictionary<int, SnapPlusModelResult<NutBalInputParams,
                                            NutBalResultParams>>> results = new Dictionary<Guid,
                                            Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>>();
                if ((p.Field == null) &&
                         (p.Fields == null))
                    results = runModels.DoNutBalModel(p.Farm);
                else if (p.Fields != null)
                    results = runModels.DoNutBalModel(p.Farm, p.Fields);
                else if (p.Field != null)
                    results[p.Field.ID] = runModels.DoNutBalModel(p.Farm, p.Field);
                e.Result = results;
            }
            if (Worker.CancellationPending == true) e.Cancel = true;
        }//RunNutBalModel(...)

        /// <summary>
        /// Runs only the lime recommendation model in a single pass; with neither Fields nor Field
        /// set, the result is an empty dictionary.
        /// </summary>
        private void RunLimeRecModel_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!(Worker.CancellationPending) && e.Result == null)
            {
                RunModelBackgroundWorkerParams p = (RunModelBackgroundWorkerParams)e.Argument;
                RunModels runModels = new RunModels(this, p);
                Dictionary<Guid, Dictionary<int, SnapPlusModelResult<LimeRecInputParams,
                                            LimeRecResultParams>>> results = new Dictionary<Guid,
                                        Dictionary<int, SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>>>();

                if (p.Fields != null)
                    results = runModels.DoLimeRecModel(p.Farm, p.Fields);
                else if (p.Field != null)
                    results[p.Field.ID] = runModels.DoLimeRecModel(p.Farm, p.Field);
                e.Result = results;
            }
            if (Worker.CancellationPending == true) e.Cancel = true;
        }//RunLimeRecModel(...)

        /// <summary>
        /// Runs only the compliance model in a single pass, with the same field precedence and
        /// empty-dictionary outcome as the lime routine.
        /// </summary>
        private void RunComplianceModel_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!(Worker.CancellationPending) && e.Result == null)
            {
                RunModelBackgroundWorkerParams p = (RunModelBackgroundWorkerParams)e.Argument;
                RunModels runModels = new RunModels(this, p);
                Dictionary<Guid, Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>> results =
                    new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>>();
                if (p.Fields != null)
                    results = runModels.DoComplianceModel(p.Farm, p.Fields);
                else if (p.Field != null)
                    results[p.Field.ID] = runModels.DoComplianceModel(p.Farm, p.Field);
                e.Result = results;
            }
            if (Worker.CancellationPending == true) e.Cancel = true;
        }//RunComplianceModel(...)

        /// <summary>
        /// Runs the PTrade model in a single pass from the start year in WorkerParams.
        /// </summary>
        private void RunPTradeModel_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!(Worker.CancellationPending) && e.Result == null)
            {
                RunModelBackgroundWorkerParams p = (RunModelBackgroundWorkerParams)e.Argument;
                RunModels runModels = new RunModels(this, p);
                Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>>> results =
                    new Dictionary<Guid, Dictionary<int, SnapPlusModelResult<PTradeInputParams, PTradeResultParams>>>();
                int startYear = 0;
                // If reading StartYear throws, startYear stays zero and the model is still run.
                try
                {
                    startYear = p.StartYear;
                }
                catch (Exception ex)
                {
                    string errMsg = ex.Message;
                }
                if (p.Fields != null)
                    results = runModels.DoPTradeModel(p.Farm, p.Fields, startYear);
                else if (p.Field != null)
                    results[p.Field.ID] = runModels.DoPTradeModel(p.Farm, p.Field, startYear);
                e.Result = results;
            }
            if (Worker.CancellationPending == true) e.Cancel = true;
        }//PTradeModel(...)

        /// <summary>
        /// Runs RunAllPTrade over the selected fields in batches, with the same selection order as
        /// RunNonErosionModel_DoWork and the same 50/32 batch rule as the erosion routine.
        /// </summary>
        private void RunPTrade_DoWork(object sender, DoWorkEventArgs e)
        {
            Results = new List<ModelsResult>();

            List<ModelsResult> resultsList = new List<ModelsResult>();
            RunModelBackgroundWorkerParams p = (RunModelBackgroundWorkerParams)e.Argument;
            List<Fields> fieldList = new List<Fields>();
            if (p.Field == null && p.Fields == null)
                fieldList = Data.getFields(p.Farm.ID, true).ToList();
            else if (p.Fields != null)
                fieldList = p.Fields;
            else if (p.Field != null)
                fieldList = new List<Fields>() { p.Field };

            // startYearTest becomes true only if reading StartYear does not throw; otherwise the
            // loop below is skipped and the result is an empty list.
            bool startYearTest = false;
            try
            {
                int temp = p.StartYear;
                startYearTest = true;
            }
            catch (Exception ex)
            {
                string errMsg = ex.Message;
            }
            
            // The inner loop empties fieldList, so the outer loop runs once.
            while (startYearTest && !(Worker.CancellationPending) && fieldList.Count > 0 )
            {
                RunModels runModels = new RunModels(this, p);
                this.Name = "";
                    while (fieldList.Count > 0)
                    {
                        int count;
                        if (fieldList.Count > 50)
                            count = 32;
                        else
                            count = fieldList.Count;
                        List<Fields> tempFieldList = fieldList.GetRange(0, count);
                        runModels.RunAllPTrade(p.Farm, tempFieldList, p.StartYear);
                        fieldList.RemoveRange(0, count);
                    }

                resultsList.AddRange(runModels.Results);
            }
            e.Result = Results = resultsList;

            if (Worker.CancellationPending == true) e.Cancel = true;
        }//RunPTrade(...)

        private void progressBar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens a non-modal log window owned by this form, with a heading naming the farm and the
        /// current time followed by DumpLog.
        /// </summary>
        private void btnShowLog_Click(object sender, EventArgs e)
        {
            ShowLog showLog = new ShowLog(farmName);
            showLog.StartPosition = FormStartPosition.CenterParent;
            showLog.Log = "Model run problems for " + farmName + " on " + DateTime.Now.ToString() + "\r\n\r\n";
            showLog.Log += DumpLog;
            showLog.Show(this);
        }

        /// <summary>
        /// For each result, loads the field plan by field ID and clears one model's bit in
        /// InvalidModel through SnapMath.SetMaskKey when all of that model's results in the result
        /// succeeded. A model whose result list is null is left untouched; an empty list counts as
        /// all successful and clears the bit.
        /// </summary>
        public void UpdateFieldPlanInvalidColumn(List<ModelsResult> modResults)
        {
            string nameSpaceClassFunction = Misc.NameSpaceClassFun(this.GetType().Namespace, this.GetType().Name, "UpdateFieldPlanInvalidColumn");

            int erosionMask = (int)ModelMask.Erosion;
            int piMask = (int)ModelMask.PI;
            int nutbalMask = (int)ModelMask.NutBal;
            int limerecMask = (int)ModelMask.LimeRec;
            int complianceMask = (int)ModelMask.Compliance;

            // Null results are dropped, and null entries are also removed from each result's model
            // lists in place.
            modResults = modResults.FindAll(r => r != null);
            try
            {
                foreach (ModelsResult res in modResults)
                {
                    bool validResults = true;
                    string strErrors = "";
                    FieldPlans fieldPlan = Data.getFieldPlans(Guid.Empty, res.FieldID);
                    // Only PI uses the plan's year span. With StartYear 2020 and RotationLength 4,
                    // endyear is 2023, and PI entries for 2019 or 2024 are ignored when judging
                    // success.
                    int startyear = fieldPlan.StartYear;
                    int endyear = startyear + fieldPlan.RotationLength - 1;
                    if (res.NutBalResults != null)
                    {
                        res.NutBalResults = res.NutBalResults.FindAll(r => r != null);
                        validResults = true;
                        for (int i = 0; i < res.NutBalResults.Count; ++i)
                        {
                            RunStatusType status = res.NutBalResults[i].RunStatus;
                            if (status != RunStatusType.Success && status != RunStatusType.Success)
                            {
                                validResults = false;
                                break;
                            }
                        }
                        if (validResults)
                        {
                            fieldPlan.InvalidModel = SnapMath.SetMaskKey(fieldPlan.InvalidModel, nutbalMask, false, ref strErrors);
                        }
                    }

                    if (res.ComplianceResults != null)
                    {
                        res.ComplianceResults = res.ComplianceResults.FindAll(r => r != null);
                        validResults = true;
                        for (int i = 0; i < res.ComplianceResults.Count; ++i)
                        {
                            RunStatusType status = res.ComplianceResults[i].RunStatus;
                            if (status != RunStatusType.Success && status != RunStatusType.Success)
                            {
                                validResults = false;
                                break;
                            }
                        }
                        if (validResults)
                        {
                            fieldPlan.InvalidModel = SnapMath.SetMaskKey(fieldPlan.InvalidModel, complianceMask, false, ref strErrors);
                        }
                    }

                    if (res.LimeRecResults != null)
                    {
                        res.LimeRecResults = res.LimeRecResults.FindAll(r => r != null);
                        validResults = true;
                        for (int i = 0; i < res.LimeRecResults.Count; ++i)
                        {
                            RunStatusType status = res.LimeRecResults[i].RunStatus;
                            if (status != RunStatusType.Success && status != RunStatusType.Success)
                            {
                                validResults = false;
                                break;
                            }
                        }
                        if (validResults)
                        {
                            fieldPlan.InvalidModel = SnapMath.SetMaskKey(fieldPlan.InvalidModel, limerecMask, false, ref strErrors);
                        }
                    }

                    if (res.PIResults != null)
                    {
                        res.PIResults = res.PIResults.FindAll(r => r != null);
                        validResults = true;
                        for (int i = 0; i < res.PIResults.Count; ++i)
                        {
                            if (res.PIResults[i].Input.Year >= startyear && res.PIResults[i].Input.Year <= endyear)
                            {
                                RunStatusType status = res.PIResults[i].RunStatus;
                                if (status != RunStatusType.Success && status != RunStatusType.Success)
                                {
                                    validResults = false;
                                    break;
                                }
                            }
                        }
                        if (validResults)
                        {
                            fieldPlan.InvalidModel = SnapMath.SetMaskKey(fieldPlan.InvalidModel, piMask, false, ref strErrors);
                        }
                    }

                    // Erosion has a single result, and its bit is cleared only when RunStatus is
                    // above zero.
                    if (res.ErosionResult != null)
                    {
                        validResults = true;
                        if (res.ErosionResult.RunStatus <= 0)
                        {
                            validResults = false;
                        }
                        if (validResults)
                        {
                            fieldPlan.InvalidModel = SnapMath.SetMaskKey(fieldPlan.InvalidModel, erosionMask, false, ref strErrors);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, nameSpaceClassFunction, Log.Error);
            }
            DataAccess.Data.Save(typeof(FieldPlans));
            DataAccess.Data.Refresh(typeof(FieldPlans));
        }

        /// <summary>
        /// Click handler of the Close button, which is shown only after a run with problems; the
        /// visible Log button means no cancel prompt follows.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.closeReason = CloseReason.UserClosing;
            Close();
        }




        /// <summary>
        /// Asks for confirmation only when the user closes the window during a run: not after the
        /// self-close of a clean run, and not once the Log button is shown. Yes requests
        /// cancellation of a busy worker and lets the form close; No keeps the form open.
        /// </summary>
        private void ProcessModels_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (closeReason != CloseReason.TaskManagerClosing && !btnShowLog.Visible && e.CloseReason == CloseReason.UserClosing)
            {
                DialogResult result = MessageBox.Show("Cancelling SnapPlus model processing will result in incomplete model results. \r\nDo you wish to cancel SnapPlus model processing?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    closeReason = CloseReason.UserClosing;
                    Worker.WorkerSupportsCancellation = true;
                    if (Worker.IsBusy)
                    {
                        // CancelAsync only sets CancellationPending; the DoWork routines check it
                        // between passes, so work already started continues until it reaches a
                        // check.
                        Worker.CancelAsync();
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container when present, then the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessModels));
            this.txtTitle = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.txtCount = new System.Windows.Forms.Label();
            this.txtProgress = new System.Windows.Forms.Label();
            this.btnShowLog = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.AutoSize = true;
            this.txtTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.txtTitle.Location = new System.Drawing.Point(11, 10);
            this.txtTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(38, 16);
            this.txtTitle.TabIndex = 0;
            this.txtTitle.Text = "Title";
            this.txtTitle.UseWaitCursor = true;
            // 
            // progressBar
            // 
            this.progressBar.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.progressBar.Location = new System.Drawing.Point(15, 41);
            this.progressBar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(277, 16);
            this.progressBar.TabIndex = 1;
            this.progressBar.UseWaitCursor = true;
            this.progressBar.Click += new System.EventHandler(this.progressBar_Click);
            // 
            // txtCount
            // 
            this.txtCount.AutoSize = true;
            this.txtCount.Font = new System.Drawing.Font("Arial", 10F);
            this.txtCount.Location = new System.Drawing.Point(296, 41);
            this.txtCount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(92, 16);
            this.txtCount.TabIndex = 2;
            this.txtCount.Text = "dddd / ddddd";
            this.txtCount.UseWaitCursor = true;
            this.txtCount.Visible = false;
            // 
            // txtProgress
            // 
            this.txtProgress.AutoSize = true;
            this.txtProgress.Font = new System.Drawing.Font("Arial", 10F);
            this.txtProgress.Location = new System.Drawing.Point(19, 60);
            this.txtProgress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.txtProgress.Name = "txtProgress";
            this.txtProgress.Size = new System.Drawing.Size(65, 16);
            this.txtProgress.TabIndex = 3;
            this.txtProgress.Text = "Progress";
            this.txtProgress.UseWaitCursor = true;
            // 
            // btnShowLog
            // 
            this.btnShowLog.AutoSize = true;
            this.btnShowLog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnShowLog.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.btnShowLog.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnShowLog.FlatAppearance.BorderSize = 2;
            this.btnShowLog.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnShowLog.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnShowLog.Font = new System.Drawing.Font("Arial", 9F);
            this.btnShowLog.Location = new System.Drawing.Point(343, 6);
            this.btnShowLog.Margin = new System.Windows.Forms.Padding(0);
            this.btnShowLog.Name = "btnShowLog";
            this.btnShowLog.Size = new System.Drawing.Size(38, 25);
            this.btnShowLog.TabIndex = 4;
            this.btnShowLog.Text = "Log";
            this.btnShowLog.UseVisualStyleBackColor = true;
            this.btnShowLog.UseWaitCursor = true;
            this.btnShowLog.Visible = false;
            this.btnShowLog.Click += new System.EventHandler(this.btnShowLog_Click);
            // 
            // btnClose
            // 
            this.btnClose.AutoSize = true;
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnClose.FlatAppearance.BorderSize = 2;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnClose.Font = new System.Drawing.Font("Arial", 9F);
            this.btnClose.Location = new System.Drawing.Point(331, 54);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(50, 25);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.UseWaitCursor = true;
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ProcessModels
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(390, 88);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnShowLog);
            this.Controls.Add(this.txtProgress);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.txtTitle);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.Font = new System.Drawing.Font("Arial", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            // The form icon resource is not shipped: a blank 16x16 icon stands in for it.
            this.Icon = System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(16, 16).GetHicon());
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcessModels";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SnapPlus Processing";
            this.UseWaitCursor = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProcessModels_FormClosing);
            this.Load += new System.EventHandler(this.ProcessModels_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer container; stays null unless components are added, which Dispose checks.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label txtTitle;
        private System.Windows.Forms.ProgressBar progressBar;
        /// <summary>
        /// Hidden by the designer and shown only when Count is set above zero.
        /// </summary>
        private System.Windows.Forms.Label txtCount;
        private System.Windows.Forms.Label txtProgress;
        /// <summary>
        /// Hidden by the designer and shown by ProcessModels_RunWorkerCompleted when the run had
        /// problems; its visibility also turns off the cancel prompt.
        /// </summary>
        private System.Windows.Forms.Button btnShowLog;
        /// <summary>
        /// Hidden until a run with problems; it is the form's AcceptButton and closes the form
        /// through btnOK_Click.
        /// </summary>
        private System.Windows.Forms.Button btnClose;
    }

}
