/*
 * Holds the state and start-up of the model exerciser window, and the handlers for its Erosion, PI
 * and NutBal tabs. The constructor builds the result lists and sets up the controls, opens the
 * lookup database and sorts out the TMDL and batch modes. When not in batch mode, it opens a farm
 * database named on the command line or by the last-opened setting through init. Each tab handler
 * takes the current farm from GetData.Data and runs its model over it. It copies each non-null
 * result into a display row bound to the tab's grid and keeps the full results for that tab's dump
 * button. Until init has opened a farm, GetData.Data has no current farm and the tab handlers
 * return at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using SnapPlus.Logging;
using SnapPlus.Models.DisplayResults;
using SnapPlus.Models.Exerciser.BatchProcesssing;
using SnapPlus.Utility;

namespace SnapPlus.Models.Exerciser
{
    /// <summary>
    /// The exerciser's main window: one tab per model on the current farm, Run All, and the
    /// batch (TMDL) runs. This part holds the window's state and start.
    /// </summary>
    public partial class ModelsExerciser : System.Windows.Forms.Form
    {
        #region constants
        private const string GRAZING_TYPE = "Dairy, grazing";
        private const string GRAZING_NAME = "Dairy Grazing";
        private const string TSP_NAME = "TSP";
        private const string UREA_NAME = "Urea";
        private const int SELECTED_ACRES_SPREADABLE = SnapPlus.Utility.Const.SELECTED_ACRES_SPREADABLE;
        private const string TIME_FORMAT = "HH:mm:ss";
        private const string DATE_FORMAT = "yyyy-MM-dd HHmm";
        private const string HALF_TAB = "  ";
        /// <summary>
        /// Seconds in an hour; the constant below is 24 × 3600 = 86400.
        /// </summary>
        private const double SECONDS_PER_HOUR = 3600.0;
        private const double SECONDS_PER_DAY = 86400.0;
        /// <summary>Month and day of the batch soil tests, appended to the year.</summary>
        private const string BatchTestMMDD = "-05-15";
        /// <summary>Batch crop years run from 2020 to this year.</summary>
        private const int endYear = 2028;

        /// <summary>
        /// The explicit values fix the integer that stands for each choice, starting at zero.
        /// </summary>
        private enum ContourType { NoContour = 0, Contour = 1 }
        private enum FilterStripType { NoFilter = 0, Filter = 1 }
        private enum SpreadType { NotIncorp = 0, Incorp = 1, Injected = 2, Plowdown = 3 }
        #endregion

        #region state
        private ModelsExerciser form = null;
        private bool isBatchRun = false;
        private bool isTmdlRun = false;
        /// <summary>
        /// True only when the constructor got arguments; it makes the window start Run All as soon
        /// as it is shown.
        /// </summary>
        private bool isCommandlineRun = false;
        private bool CancelAsync = false;
        private bool TmdlDataValid = false;
        /// <summary>
        /// Passed to GetLookup.Data.InitializeLookup in the constructor.
        /// </summary>
        private string LookupDatabasePath = Paths.SnapPlusLookupDBFile;
        private string DumpRunAll = "";
        /// <summary>
        /// Rebuilt from scratch on each erosion update and shown by the erosion dump button.
        /// </summary>
        private string DumpErosion = "";
        private string InitialLoadStatus = "";
        private ErosionModelRunType erosionRunType = ErosionModelRunType.Normal;

        /// <summary>
        /// TmdlFiles is built in the constructor with this form and tells whether this is a TMDL
        /// run.
        /// </summary>
        private BatchUtilities TmdlUtilities = new BatchUtilities();
        private BatchInputFiles TmdlFiles;

        // batch folders and files (settings BatchFolder, by default SnapProcessData in the user's home)
        private string BatchFolder = Properties.Settings.BatchPath("");
        /// <summary>
        /// Each path is BatchPath applied to a subpath; cleanPaths later adds a trailing separator
        /// to the five folder fields but leaves the file paths as they are.
        /// </summary>
        private string BatchRuntime = Properties.Settings.BatchPath(@"MySnapPlusData\");
        private string BatchInputs = Properties.Settings.BatchPath(@"Inputs\");
        private string BatchOutputs = Properties.Settings.BatchPath(@"out\");
        private string BatchResults = Properties.Settings.BatchPath(@"Results\");
        private string BatchGDBPath = Properties.Settings.BatchPath(@"Inputs\");
        private string BatchGDBFileOrig = Properties.Settings.BatchPath(@"Inputs\moses.Snap.gdb.orig");
        private string BatchGDBFile = Properties.Settings.BatchPath(@"Inputs\moses.Snap.gdb");
        private string BatchGDBSoilsFile = Properties.Settings.BatchPath(@"Inputs\RUSLE2_GDB_Soils.xlsx");
        private string BatchTemplateDBFile = Properties.Settings.BatchPath(@"Inputs\Batch Template.snapDb");
        private string BatchHelpFile = Properties.Settings.BatchPath(@"BatchProcessingDesign-UI.docx");
        private string BatchLookupFile = Properties.Settings.BatchPath(@"Inputs\SnapPlusLookupData.sqlite");
        private string BatchCropDefsFile = Properties.Settings.BatchPath(@"Inputs\CropDefinitions.xlsx");
        private string BatchRotDefsFile = Properties.Settings.BatchPath(@"Inputs\RotationDefinitions.xlsx");
        private string BatchSoilDefsFile = Properties.Settings.BatchPath(@"Inputs\SoilDefinitions.xlsx");
        private string BatchRunName = "Batch";
        private string BatchRuntimeFarm = "";
        private string BatchDefaultCounty = "";
        private string BatchExportCounty = "";
        /// <summary>
        /// Two titles each: index 0 is for semi-solid manure, index 1 for grazing.
        /// </summary>
        private string[] BatchRateTitle = { "Semi-solid rates (gal/ac)", "Grazing rates (lbs/ac)" };
        private string[] BatchSpreadTitle = { "Semi-solid spread method", "Grazing spread method" };

        // batch inputs and selections
        private BindingList<TBatchSoilSource> GridBatchSoilSource = new BindingList<TBatchSoilSource>();
        private List<TBatchCropSource> BatchCropSource = new List<TBatchCropSource>();
        private List<TBatchRotationSource> BatchRotationSource = new List<TBatchRotationSource>();
        private List<TBatchRotationSource> mCropRotationDef = new List<TBatchRotationSource>();
        private List<BatchRotation> SelectedRotations = new List<BatchRotation>();
        private List<NutrientP_Spec> BatchNutPSpecs = new List<NutrientP_Spec>();
        /// <summary>
        /// Three starting soil P values.
        /// </summary>
        private List<double> BatchInitialPValues = new List<double>() { 25.0, 100.0, 175.0 };
        private List<int> SelectedSpreadMethods = new List<int>();
        private List<string> SelectedSeasons = new List<string>();
        private List<float> SelectedManureRates = new List<float>();
        private List<string> RotationFertilizer = new List<string>();
        private List<string> theCounties = new List<string>();
        private List<TSoils> GDBSoils = new List<TSoils>();
        private ParamBundle[] BatchBundles;
        private NutrientSources BatchManureSource;
        private NutrientSources BatchGrazingSource;
        private FertilizerSources BatchTspSource;
        private FertilizerSources BatchUreaSource;
        private float dailyManurePerAU = 0;
        private string SeasonsAbbr = "";
        private string IncorpAbbr = "";
        private string mSaveCSV = "";
        private int contourSetting = 0;
        private int filterSetting = 0;
        private int BatchSoilsCount = 0;
        private int BatchNSpecCount = 0;
        private int BatchCount = 0;
        private int filesWritten = 0;
        private int filesOverwritten = 0;

        // batch timing
        private Stopwatch batchTimer = new Stopwatch();
        private Stopwatch batchTotalTimer = new Stopwatch();
        private Stopwatch batchRunTimer = new Stopwatch();
        private Stopwatch DBUpdateTimer = new Stopwatch();
        private Stopwatch ModelUpdateTimer = new Stopwatch();
        private TimeSpan LastTimeSpan;
        private int LastRunsMax = 5;
        private List<double> LastRuns = new List<double>();
        private List<double> DBUpdateTimes = new List<double>();
        private List<double> ModelUpdateTimes = new List<double>();

        // model tabs
        private LimeRecModelManager LimeRecModelManager = new LimeRecModelManager();
        /// <summary>
        /// Each model tab keeps a manager, a BindingList of display rows bound to its grid, and a
        /// list of full results. The PI and NutBal handlers add to both lists together, so the same
        /// index refers to the same result in each.
        /// </summary>
        private BindingList<LimeRecModelResultSimple> LimeRecSimpleResults = new BindingList<LimeRecModelResultSimple>();
        private List<SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>> LimeRecModelResults = new List<SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>>();
        private ComplianceModelManager ComplianceModelManager = new ComplianceModelManager();
        private BindingList<ComplianceModelResultSimple> ComplianceSimpleResults = new BindingList<ComplianceModelResultSimple>();
        private List<SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>> ComplianceModelResults = new List<SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>();
        private PrecisionRecsModelManager PrecisionRecsModelManager = new PrecisionRecsModelManager();
        private BindingList<PrecisionRecsModelResultSimple> PrecisionRecsresults = new BindingList<PrecisionRecsModelResultSimple>();
        private List<SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>> PrecisionRecsModelResults = new List<SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>>();
        private PIModelManager PIModelManager = new PIModelManager();
        private BindingList<PIModelResultSimple> PISimpleResults = new BindingList<PIModelResultSimple>();
        private List<SnapPlusModelResult<PIInputParams, PIResultParams>> PIModelResults = new List<SnapPlusModelResult<PIInputParams, PIResultParams>>();
        private NutBalModelManager NutBalModelManager = new NutBalModelManager();
        private BindingList<NutBalModelResultSimple> NutBalSimpleResults = new BindingList<NutBalModelResultSimple>();
        private List<SnapPlusModelResult<NutBalInputParams, NutBalResultParams>> NutBalModelResults = new List<SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>();
        private List<TUWRecsOutput> UWRecsResults = new List<TUWRecsOutput>();
        #endregion

        /// <summary>
        /// With no arguments the window starts interactively and reopens the last farm file, if it
        /// still exists.
        /// </summary>
        public ModelsExerciser() : this(new string[0])
        {
        }

        /// <summary>
        /// args[0], when given, is a farm database whose models are run once at start; the window
        /// then closes.
        /// </summary>
        public ModelsExerciser(string[] args)
        {
            // Must come first, because the following lines set values on controls it creates.
            InitializeComponent();
            PTradeSimpleResults = new BindingList<PTradeModelResultsSimple>();
            PTradeModelResults = new List<SnapPlusModelResult<PTradeInputParams, PTradeResultParams>>();
            Results = new List<R2ResultParams>();
            // The combo box shows the lookup's A2809 version year; the PI and NutBal handlers
            // write the chosen value back before each run.
            comboBoxA2809_VersionYear.SelectedItem = GetLookup.Data.A2809_VersionYear.ToString();
            // The start year defaults to the current calendar year.
            numericUpDownStartYear.Value = DateTime.Now.Year;

            GetLookup.Data.InitializeLookup(LookupDatabasePath);

            TmdlFiles = new BatchInputFiles(this);
            // The batch file paths are redirected only for a TMDL run.
            isTmdlRun = TmdlFiles.isTmdlRun;
            if (isTmdlRun)
                RedirectBatchFiles(TmdlFiles);
            // The argument is true when the IsBatchRun setting is on or when this is not a TMDL
            // run. For example, a TMDL run with the setting off passes false.
            CheckForBatchRun(Properties.Settings.Default.IsBatchRun || !isTmdlRun);
            // isBatchRun is read after CheckForBatchRun to show the batch menu and to call
            // InitBatch.
            batchToolStripMenuItem.Visible = isBatchRun;
            if (isBatchRun)
                InitBatch();

            // A command-line argument takes precedence over the last-opened setting.
            string farmFile = args.Length > 0 ? args[0] : Properties.Settings.Default.LastFileOpened;
            isCommandlineRun = args.Length > 0;
            // A farm is opened only outside batch mode and only when the name is not blank and the
            // file exists; otherwise the window starts with no farm.
            if (!isBatchRun && !string.IsNullOrWhiteSpace(farmFile) && File.Exists(farmFile))
                init(farmFile);
            // Hooking Shown rather than calling the handler here lets the run start once the
            // window is on screen.
            if (isCommandlineRun)
                Shown += new EventHandler(btnRunAll_Click);
        }

        /// <summary>
        /// Opens a farm database and shows its farm; the file is remembered for the next start.
        /// </summary>
        private void init(string dbFile)
        {
            // The open data is closed first, so a failed open below leaves no farm open while the
            // labels still show the old one.
            GetData.Data.CloseData();
            // A negative return counts as failure; the method stops before touching the labels or
            // the saved setting.
            if (GetData.Data.InitializeData(dbFile) < 0)
            {
                MessageBox.Show(this, "Can't open " + dbFile, "Open farm database");
                return;
            }
            Farms farm = GetData.Data.getCurrentFarm();
            // A null farm shows an empty name and a field count of 0. The count includes inactive
            // fields, whereas the tab handlers run only active ones.
            labelFarm.Text = "Farm:\r\n" + (farm == null ? "" : farm.Name);
            FieldCount.Text = farm == null ? "0" : GetData.Data.getFields(farm.ID).Count.ToString();
            Text = "Models Exerciser - " + Path.GetFileName(dbFile);
            // Saved at once, so the next start without arguments reopens this file.
            Properties.Settings.Default.LastFileOpened = dbFile;
            Properties.Settings.Default.Save();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // .snapDb files are listed first; cancelling the dialog keeps the current farm open.
            dlg.Filter = "SnapPlus farm (*.snapDb)|*.snapDb|All files (*.*)|*.*";
            if (dlg.ShowDialog(this) == DialogResult.OK)
                init(dlg.FileName);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void labelFarm_Click(object sender, EventArgs e)
        {
            // Clicking the farm label opens the same file dialog as the menu.
            openToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Writes a batch step to the system log and, during a batch run, to the batch status.
        /// </summary>
        private void TraceProgress(string message, EventLogEntryType type)
        {
            // Every message goes to the system log under the source "ModelsExerciser"; only batch
            // runs also add it to the batch status.
            Syslog.Log.WriteEntry(message, "ModelsExerciser", type);
            if (isBatchRun)
                SetBatchStatus(message + CRLF, true);
        }

        /// <summary>
        /// Makes sure the batch folders end with a separator, so file names can be appended.
        /// </summary>
        private void cleanPaths()
        {
            // Only these five folder fields are checked. For example, a folder ending in "Inputs"
            // becomes "Inputs\" on Windows, and one that already ends with the separator is
            // unchanged.
            string sep = Path.DirectorySeparatorChar.ToString();
            if (!BatchFolder.EndsWith(sep)) BatchFolder += sep;
            if (!BatchRuntime.EndsWith(sep)) BatchRuntime += sep;
            if (!BatchInputs.EndsWith(sep)) BatchInputs += sep;
            if (!BatchOutputs.EndsWith(sep)) BatchOutputs += sep;
            if (!BatchResults.EndsWith(sep)) BatchResults += sep;
        }

        /// <summary>
        /// Keeps the TMDL setup tab's group boxes inside the window.
        /// </summary>
        private void ModelsExerciser_Resize(object sender, EventArgs e)
        {
            // The null check skips resizes that come before the tab page exists; with auto-scroll
            // on, the tab scrolls instead of clipping its group boxes.
            if (tabPageTmdlSetup != null)
                tabPageTmdlSetup.AutoScroll = true;
        }

        /// <summary>
        /// Binds a model tab's result list and fits its columns.
        /// </summary>
        private void bindModelGrid(DataGridView grid, object results)
        {
            // Clearing the source first forces a rebind even when the same list object is passed
            // again, as the PI and NutBal handlers do with their reused BindingLists.
            grid.DataSource = null;
            grid.DataSource = results;
            // Columns are sized to fit every cell, header included.
            grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            grid.Refresh();
        }

        #region Erosion, PI and NutBal tabs
        private void btnErosionUpdate_Click(object sender, EventArgs e)
        {
            Farms farm = GetData.Data.getCurrentFarm();
            // With no current farm nothing runs and the status text is left as it was.
            if (farm == null)
                return;
            RunStatusErosionModel.Text = "Starting run at " + DateTime.Now.ToString() + CRLF;
            SetCursor(Cursors.WaitCursor);
            // A new ModelUtil on each click, so its Results hold only this run.
            ModelUtil modelUtil = new ModelUtil();
            // When checked, Force is passed; otherwise the update type is Invalid.
            modelUtil.ForceUpdate = checkBoxErosionForceUpdate.Checked ? ModelUpdateType.Force : ModelUpdateType.Invalid;
            modelUtil.DistributedRun = distributedRun.Checked;
            modelUtil.RunAllModels(farm);

            BindingList<R2ModelResultSimple> rows = new BindingList<R2ModelResultSimple>();
            DumpErosion = "";
            // Only non-null results that carry an erosion result become grid rows.
            foreach (ModelsResult mr in modelUtil.Results.FindAll(r => r != null && r.ErosionResult != null))
            {
                Fields field = GetData.Data.getFieldByID(mr.FarmID, mr.FieldID);
                R2ModelResultSimple row = new R2ModelResultSimple();
                row.Field = field.Name;
                row.Soil = field.SoilSymbol;
                row.Slope = field.Slope;
                row.T = mr.ErosionResult.SoilT;
                row.SoilLoss = mr.ErosionResult.AveSoilLoss;
                row.SedLoss = mr.ErosionResult.SedimentDeliveryTotal;
                row.C_Factor = mr.ErosionResult.NetCFactor;
                // Years is 0 when there are no annual results.
                row.Years = mr.ErosionResult.AnnualResults == null ? 0 : mr.ErosionResult.AnnualResults.Count;
                // Counts manure plus fertilizer applications over all annual inputs. For example,
                // two years with three manure and one fertilizer application each give 8.
                row.NutApps = mr.ErosionResult.Input.AnnualInputs.Sum(a => a.ManureApps.Count + a.FertApps.Count);
                row.Contour = mr.ErosionResult.Input.Contour;
                row.FilterStrip = mr.ErosionResult.Input.FilterStrip;
                row.CPU = mr.ErosionResult.ProcessorTime;
                // Peak memory converted from bytes to MiB (1048576 = 1024 × 1024). For example,
                // 52428800 gives 50.
                row.Mem = mr.ErosionResult.PeakMemory / 1048576;
                row.Time = mr.ErosionRunTime;
                rows.Add(row);
                // Each result's dump text is appended with a blank-line separator for the dump
                // window.
                DumpErosion += mr.ErosionResult.DumpToText() + CRLF2;
            }
            bindModelGrid(dataGridViewErosionModel, rows);
            SetCursor(Cursors.Default);
            RunStatusErosionModel.Text += "Run finished at " + DateTime.Now.ToString() + CRLF;
            // Sums ErosionRunTime over all non-null results, including any without an erosion
            // result, to two decimals.
            RunStatusErosionModel.Text += "Erosion Time: " + modelUtil.Results.FindAll(r => r != null).Sum(r => r.ErosionRunTime).ToString("n2") + CRLF;
        }

        private void viewDumpErosion_Click(object sender, EventArgs e)
        {
            // Owned by this form but not modal, so several dump windows can be open at once.
            DisplayDump dumpForm = new DisplayDump(DumpErosion);
            dumpForm.StartPosition = FormStartPosition.CenterParent;
            dumpForm.Show(this);
        }

        private void btnPIUpdate_Click(object sender, EventArgs e)
        {
            Farms farm = GetData.Data.getCurrentFarm();
            if (farm == null)
                return;
            // Convert.ToInt32 throws FormatException on non-numeric combo text before anything
            // runs.
            GetLookup.Data.A2809_VersionYear = Convert.ToInt32(comboBoxA2809_VersionYear.Text);
            runStatusPIModel.Text = "Starting run at " + DateTime.Now.ToString() + CRLF;
            SetCursor(Cursors.WaitCursor);
            // All three lists are cleared so rows and results from an earlier run don't mix with
            // this one.
            PISimpleResults.Clear();
            PIModelResults.Clear();
            PIModelManager.Results.Clear();
            PIModelManager.ForceUpdate = checkBoxPIForceUpdate.Checked ? ModelUpdateType.Force : ModelUpdateType.Invalid;
            // Only active fields of the current farm are run.
            PIModelManager.UpdateAll(farm, GetData.Data.getFields(farm.ID).FindAll(f => f.IsActive));
            // Results nests per-field collections whose values are the individual results; null
            // entries are skipped.
            foreach (var fieldResults in PIModelManager.Results.Values)
            {
                foreach (var result in fieldResults.Values)
                {
                    if (result == null)
                        continue;
                    PIModelResultSimple row = new PIModelResultSimple();
                    row.Field = result.Input.FieldName;
                    row.PlanYear = result.Input.Year;
                    row.Soil = result.Params.Input.SoilSymbol;
                    row.Slope = result.Params.Input.Slope;
                    row.PI = result.Params.TotalPI;
                    row.SP = result.Params.SolublePI;
                    row.PP = result.Params.ParticulatePI;
                    row.SSP = result.Params.PISoilSoluable;
                    row.ANFP = result.Params.PIAcuteNonFrozen;
                    row.AFP = result.Params.PIAcuteFrozen;
                    row.TPDF = result.Params.TPDF;
                    row.SoilFertGrp = result.Params.Input.SoilFertilityGroup;
                    row.SoilGrp = result.Params.Input.SoilGroup;
                    row.Contour = result.Params.Input.Contour;
                    row.FilterStrip = result.Params.Input.FilterStrip;
                    PISimpleResults.Add(row);
                    // Added together with its row, so the dump lists results in grid order.
                    PIModelResults.Add(result);
                }
            }
            bindModelGrid(dataGridViewPIModel, PISimpleResults);
            SetCursor(Cursors.Default);
            runStatusPIModel.Text += "Run finished at " + DateTime.Now.ToString() + CRLF;
            // Sums RunTime over all fields and entries, counting null entries as 0.
            runStatusPIModel.Text += "PI Time: " + PIModelManager.Results.Values.Sum(item => item.Sum(r => r.Value == null ? 0 : r.Value.RunTime)).ToString("n2") + CRLF;
        }

        private void viewDumpPI_Click(object sender, EventArgs e)
        {
            string text = "";
            // The dump is built when clicked, from the results of the last PI run.
            foreach (var result in PIModelResults)
                text += result.DumpToText() + CRLF2;
            DisplayDump dumpForm = new DisplayDump(text);
            dumpForm.StartPosition = FormStartPosition.CenterParent;
            dumpForm.Show(this);
        }

        private void btnNutBalUpdate_Click(object sender, EventArgs e)
        {
            Farms farm = GetData.Data.getCurrentFarm();
            if (farm == null)
                return;
            // Same version-year step as the PI tab; non-numeric text throws before the run.
            GetLookup.Data.A2809_VersionYear = Convert.ToInt32(comboBoxA2809_VersionYear.Text);
            runStatusNutBalModel.Text = "Starting run at " + DateTime.Now.ToString() + CRLF;
            SetCursor(Cursors.WaitCursor);
            // Cleared for the same reason as on the PI tab, so only this run's rows and results
            // remain.
            NutBalSimpleResults.Clear();
            NutBalModelResults.Clear();
            NutBalModelManager.Results.Clear();
            NutBalModelManager.ForceUpdate = checkBoxNutBalForceUpdate.Checked ? ModelUpdateType.Force : ModelUpdateType.Invalid;
            // As with PI, only active fields are run.
            NutBalModelManager.UpdateAll(farm, GetData.Data.getFields(farm.ID).FindAll(f => f.IsActive));
            foreach (var fieldResults in NutBalModelManager.Results.Values)
            {
                // Null results are skipped; every other one gives one grid row and one kept
                // result.
                foreach (var result in fieldResults.Values)
                {
                    if (result == null)
                        continue;
                    NutBalModelResultSimple row = new NutBalModelResultSimple();
                    row.Field = result.Input.FieldName;
                    row.Year = result.Input.Year;
                    row.RecN = result.Params.RecN;
                    row.RecP = result.Params.RecP2O5;
                    row.RecK = result.Params.RecK2O;
                    row.CredN = result.Params.TotalCreditsN;
                    row.CredP = result.Params.TotalCreditsP2O5;
                    row.CredK = result.Params.TotalCreditsK2O;
                    row.RmvN = result.Params.CropRemovalN;
                    row.RmvP = result.Params.CropRemovalP2O5;
                    row.RmvK = result.Params.CropRemovalK2O;
                    row.NeedN = result.Params.TotalNeedsN;
                    row.NeedP = result.Params.TotalNeedsP2O5;
                    row.NeedK = result.Params.TotalNeedsK2O;
                    row.NetN = result.Params.NetRecN;
                    row.NetP = result.Params.NetRecP2O5;
                    row.NetK = result.Params.NetRecK2O;
                    row.CarryP = result.Params.CarryoverP2O5;
                    row.CarryK = result.Params.CarryoverK2O;
                    row.PriorP = result.Params.PriorCarryoverP2O5;
                    row.PriorK = result.Params.PriorCarryoverK2O;
                    row.Time = result.RunTime;
                    // Row and full result are added in step so the dump follows grid order.
                    NutBalSimpleResults.Add(row);
                    NutBalModelResults.Add(result);
                }
            }
            bindModelGrid(dataGridViewNutBalModel, NutBalSimpleResults);
            SetCursor(Cursors.Default);
            runStatusNutBalModel.Text += "Run finished at " + DateTime.Now.ToString() + CRLF;
            // Total NutBal time over all non-null results, to two decimals.
            runStatusNutBalModel.Text += "NutBal Time: " + NutBalModelManager.Results.Values.Sum(item => item.Sum(r => r.Value == null ? 0 : r.Value.RunTime)).ToString("n2") + CRLF;
        }

        private void viewDumpNutBal_Click(object sender, EventArgs e)
        {
            string text = "";
            // Built at click time from the results of the last NutBal run.
            foreach (var result in NutBalModelResults)
                text += result.DumpToText() + CRLF2;
            DisplayDump dumpForm = new DisplayDump(text);
            dumpForm.StartPosition = FormStartPosition.CenterParent;
            dumpForm.Show(this);
        }
        #endregion
    }
}
