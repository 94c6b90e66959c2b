/*
 * Edits a farm's crop rotations: the upper grid shows the years of the selected rotation from
 * GridDataSource, and the lower grid shows the nutrient applications of the selected year from
 * GridDataSourceApps. Init loads crop names and nutrient sources, binds both grids and selects a
 * rotation. Picking a rotation reloads its years and the first year's applications, and entering a
 * year row saves the shown applications before loading that year's. Cell handlers rebuild per-row
 * combo and text cells by class, season and source, detaching their own events while they write.
 * Changes are queued through UpdateData and written through DataAccess, and closing saves
 * everything and checks the crop sequence.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;
using System.Data.Common;
using System.Drawing;

using SnapPlus;
using SnapPlus.Utility;
using SnapPlus.DejaDAL;
using SnapPlusV2.Dialogs;
using SnapPlusV2.Tabs;
using SnapPlus.DataClasses.DatabaseMaint;
using Syslog = SnapPlus.Logging.Syslog;
using SharedDAL = SnapPlus.SharedDAL;
using LookupDAL = SnapPlus.LookupDAL;
using Utility = SnapPlus.Utility;

#endregion

namespace SnapPlusV2.CropRotations
{
    using SEASON = SnapPlus.Utility.Enums.Seasons;
    using GSEAS = SnapPlus.Utility.Enums.Seasons;
    using CT = SnapPlus.Utility.NutrientClass;
	/// <summary>
	/// Editor for crop rotations and their nutrient applications.
	/// </summary>
	public partial class RotationEditorDlg : Form
	{
		#region Designer generated code
		/// <summary>
		/// Holds the designer components (the tool tip) so Dispose can release them.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private const string className = "RotationEditorDlg ";
        private Panel panelHeader;
        private Panel panelRotationAdd;
        private Panel panelFooter;
        private Button buttonOk;
        private Button buttonDeleteRotation;
        private Button buttonCopyRotation;
        private Button buttonNewRotation;
        private ComboBox comboBoxRotations;
        private Label labelRotationName;
        private Label labelRotationYears;
        private Button buttonAddCrop;
        private Button buttonDeleteCrop;
        private DataGridView dataGridViewData;
        private Panel panelApplications;
        private Label labelApplications;
        private Button buttonAddApp;
        private Button buttonDeleteApp;
        private DataGridView dataGridViewApps;
        private ToolTip toolTip1;
        private Button buttonGrazingEstimator;
        private Button buttonAddNutrientSources;
        private Button buttonAbbreviations;
        private Button buttonShare;
        private Button buttonEditRotationName;
        private Button buttonSystems;
        /// <summary>
        /// Years-grid columns. The designer binds them by DataPropertyName to RotYear, Crop,
        /// YieldGoal, Tillage and Irrigated, and the yield-goal and tillage cells are later
        /// replaced row by row with combo or text cells.
        /// </summary>
        private DataGridViewTextBoxColumn ColumnYear;
        private DataGridViewComboBoxColumn ColumnCrop;
        private DataGridViewTextBoxColumn ColumnYieldGoal;
        private DataGridViewTextBoxColumn ColumnTillage;
        private DataGridViewCheckBoxColumn ColumnIrrigated;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        /// <summary>
        /// Applications-grid columns. Class, source name, season and rate are bound to RotationApps
        /// properties. Spread method, units and area have no DataPropertyName, so their cell values
        /// are written only by code such as setToComboBoxCell, setSourceName and setAcresCode.
        /// </summary>
        private DataGridViewComboBoxColumn ColumnClass;
        private DataGridViewTextBoxColumn ColumnSourceName;
        private DataGridViewTextBoxColumn ColumnSeason;
        private DataGridViewTextBoxColumn ColumnSpreadMethod;
        private DataGridViewTextBoxColumn ColumnRate;
        private DataGridViewTextBoxColumn ColumnUnits;
        private DataGridViewTextBoxColumn ColumnSelectAcres;

        /// <summary>
        /// Passed as the level to some Syslog entries; the constructor sets it to 1.
        /// </summary>
        public int DebugLevel { get; set; }
		/// <summary>
		/// False until Init has bound the grids. RowEnter and the rotation-combo handler return at
		/// once while it is false, and SetButtonsEnabled follows it.
		/// </summary>
		public bool Initialized { get; set; }
        public bool DisableClassChangedEvent { get; set; }
		/// <summary>
		/// Re-entrancy guard. The CellValueChanged handlers set it while they rewrite cells, so the
		/// nested CellValueChanged and CurrentCellDirtyStateChanged calls raised by their own
		/// writes return at once.
		/// </summary>
		public bool DisableDirtyCell { get; set; }
		/// <summary>
		/// Farm whose data is edited. Init sets it, and it is refreshed from
		/// GetData.Data.getFarmID() before new records are built.
		/// </summary>
		private Guid FarmID { get; set; }	// Current farm
		/// <summary>
		/// Nutrient class names (cleaned up)
		/// </summary>
		private List<String> defaultManureNames;
		/// <summary>
		/// Names kept beside the source lists. SetDefaultSources removes a manure name and its
		/// source at the same index, so for manure, name i belongs to source i.
		/// </summary>
		private List<String> defaultGrazingNames;
		private List<String> defaultFertilizerNames;
		/// <summary>
		/// Non-blank crop names selected on the Farms tab, sorted, which feed the crop column
		/// items. Init stops when this list is empty.
		/// </summary>
		private List<String> CropNamesList { get; set; }	// Crop names list
        /// <summary>
        /// Bound as the class column's data source each time the applications grid is bound.
        /// </summary>
        private List<String> AppClassList { get; set; }

        /// <summary>
        /// Track new additions to the 'defaultXxxSources'
        /// </summary>
        private bool UseSpreadMethodDialogBox = true;
        /// <summary>
        /// Sources created by the last SetDefaultSources(true) run. They are cleared at the start
        /// of each run, so they hold only that run's additions.
        /// </summary>
        public List<NutrientSources> NewManureSources { get; set; }
        public List<NutrientSources> NewGrazingSources { get; set; }
        public List<FertilizerSources> NewFertilizerSources { get; set; }
        /// <summary>
        /// Sources offered per class in the source-name cells. Nutrient sources in a grazing group
        /// are moved out of the manure lists into the grazing lists.
        /// </summary>
        private List<NutrientSources> defaultManureSources;
        private List<NutrientSources> defaultGrazingSources;
        private List<FertilizerSources> defaultFertilizerSources;

        /// <summary>
        /// Built once in the constructor and reused. It is shown modeless and closed when this form
        /// closes.
        /// </summary>
        private DialogGrazingEstimator grazingEstimatorDlg = null;
        /// <summary>
        /// Same order as comboBoxRotations.Items, because the combo is filled from it. A combo
        /// index therefore selects the matching entry here.
        /// </summary>
        private List<Rotations> RotationNamesList { get; set; }
        /// <summary>
        /// Rotation years of the selected rotation. The list is refilled in place, so the grid
        /// binding keeps the same instance.
        /// </summary>
        private BindingList<RotationData> GridDataSource { get; set; }
        /// <summary>
        /// Applications of the selected year. The row index in the applications grid equals the
        /// list index, and every per-row method relies on this.
        /// </summary>
        private BindingList<RotationApps> GridDataSourceApps { get; set; }
        /// <summary>
        /// When true, new years start with an empty crop, and parseCrops keeps unresolved
        /// abbreviations as empty crop names instead of dropping them.
        /// </summary>
        private bool AllowNoCrop = true;

        /// <summary>
        /// InitializeComponent must run first so the columns that Init touches exist. All lists are
        /// created before Init fills them.
        /// </summary>
        public RotationEditorDlg(Guid farmID, String rotationName)
        {
            InitializeComponent();
            Initialized = false;
            DebugLevel = 1;

            defaultManureNames = new List<String>();
            defaultGrazingNames = new List<String>();
            defaultFertilizerNames = new List<String>();

            defaultManureSources = new List<NutrientSources>();
            defaultGrazingSources = new List<NutrientSources>();
            defaultFertilizerSources = new List<FertilizerSources>();

            NewManureSources = new List<NutrientSources>();
            NewGrazingSources = new List<NutrientSources>();
            NewFertilizerSources = new List<FertilizerSources>();

            CropNamesList = new List<string>();

            // Places the estimator from the form's position at construction time. For example,
            // Left 100 and Width 800 give x 500, and Top 50 gives y 60.
            int xx = Left + (Width / 2);
            int yy = Top + 10;
            grazingEstimatorDlg = new DialogGrazingEstimator(xx, yy);

            // The constructor does not check Init's result. With no crops selected the form still
            // opens, with its buttons disabled.
            Init(farmID, rotationName);
        }

        /// <summary>
        /// Lets the user type in the spread-method column only when the chooser dialog is off.
        /// </summary>
        private void RotationEditorDlg_Load(object sender, EventArgs e)
        {

            dataGridViewApps.Columns[ColumnSpreadMethod.Index].ReadOnly = !UseSpreadMethodDialogBox;
        }
        #region Overrides
        /// <summary>
        /// Saves the shown rotation name, years and applications on every close. Unless the OK
        /// button already checked the rotation, it then runs CheckCropSequence and cancels the
        /// close while problems remain.
        /// </summary>
        private void RotationEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Kept so the rotation can be reselected if the close is cancelled, because
            // SaveRotationName reloads the combo and loses its selection.
            int selectedIndex = comboBoxRotations.SelectedIndex;
            if (selectedIndex < 0)
                selectedIndex = 0;
            FarmID = GetData.Data.getFarmID();
            // Matches by exact text. With no match, a new Rotations is built from the combo text;
            // SaveRotationName skips it when that text is blank or "Missing".
            Rotations newEditedName = RotationNamesList.Find(f => f.Name.Equals(comboBoxRotations.Text));
            if (newEditedName == null)
            {
                newEditedName = new Rotations();
                newEditedName.farmID = FarmID;
                newEditedName.Name = comboBoxRotations.Text;
            }
            // Make sure changes still saved
            SaveRotationName(newEditedName);
            SaveRotationData(GridDataSource);
            SaveRotationApps(GridDataSourceApps);
            DataAccess.Data.Save();

            // buttonOk_Click sets OK only after CheckCropSequence returned nothing. Other closes,
            // such as the title-bar button, run the check here with buttonOk as sender, so the
            // exit prompt is offered too.
            if (DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                String cropErrors = CheckCropSequence(buttonOk);
                if (!String.IsNullOrWhiteSpace(cropErrors))
                {
                    e.Cancel = true;
                    comboBoxRotations.SelectedItem = comboBoxRotations.Items[selectedIndex];
                    MessageBox.Show(cropErrors, "Repair rotation problems");
                }
                else if (grazingEstimatorDlg != null && !grazingEstimatorDlg.IsDisposed)
                    grazingEstimatorDlg.Close();
            }
            else if (grazingEstimatorDlg != null && !grazingEstimatorDlg.IsDisposed)
                grazingEstimatorDlg.Close();
        }
        #region OnVisibleChanged
        /// <summary>
        /// Rebuilds the spread-method header tool tip each time the form becomes visible.
        /// </summary>
        private void RotationEditorDlg_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                bool isCAFO = GetData.Data.isFarmCAFO();
                ColumnSpreadMethod.HeaderCell.ToolTipText = 
                    "Manure spread methods\r\n" +
                    "\tInjected:\tInjected or incorporated by tillage within 1 hour of application\r\n" +
                    "\tIncorporated:\tIncorporated by tillage between 1 and 72 hours after application\r\n" +
                    "\tUnincorporated:\tSurface applied and not incorporated by tillage within 72 hours\r\n" +
                    "\r\n" +
                    "Fertilizer spread methods\r\n" +
                    "\tSubsurface:\tSubsurface with planter\r\n" +
                    "\tIncorporated:\tIncorporated by tillage or with an anhydrous injector\r\n" +
                    "\tUnincorporated:\tBroadcast application";
                // For farms flagged by isFarmCAFO, every "72" in the text becomes "48", so both
                // hour limits change. For example, "between 1 and 72 hours" reads "between 1 and
                // 48 hours".
                if (isCAFO)
                    ColumnSpreadMethod.HeaderCell.ToolTipText= ColumnSpreadMethod.HeaderCell.ToolTipText.Replace("72", "48");
            }
        }
        #endregion
        private void RotationEditorDlg_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            String helpTopicID = "621";
            HelpTopics.SnapPlusHelp(this, helpTopicID);
        }
        #endregion
        #region Initialization

        #region Init
        /// <summary>
        /// Resets the editor for a farm and returns whether it is ready. The steps run in this
        /// order: repair rotation names, load crop names, load sources, bind and style the grids,
        /// then load the rotation list and select rotationName. It returns false when no crops are
        /// selected. An exception is logged, and it also leaves the result false if raised before
        /// Initialized is set.
        /// </summary>
        public bool Init(Guid farmID, String rotationName)
        {
            Initialized = false;
            DisableDirtyCell = false;
            // These are new list instances, so grids bound to the old ones must be rebound, which
            // BindGrids does below.
            RotationNamesList = new List<Rotations>();
            GridDataSource = new BindingList<RotationData>();
            GridDataSourceApps = new BindingList<RotationApps>();
            try
            {
                RepairDatabase rl = new RepairDatabase();
                rl.RepairRotationNames();
                FarmID = farmID;

                // The crop column is driven by Items, not by a data source, so the data source is
                // dropped before the items are rebuilt.
                ColumnCrop.DataSource = null;
                ColumnCrop.Items.Clear();
                CropNamesList.Clear();
                foreach (String selCrop in FarmsTab.Data.SelectedCropNames)
                {
                    if (String.IsNullOrWhiteSpace(selCrop))
                        continue;
                    CropNamesList.Add(selCrop);
                }
                
                // Without crops the editor has nothing to offer in the crop column. It stops with
                // Initialized still false and the buttons disabled.
                if (!(CropNamesList.Count > 0))
                {
                    TopMostMessageBox.Show(Location, "You must select crops on the Farms Tab to continue.");
                    SetButtonsEnabled(Initialized);
                    return false;
                }
                CropNamesList.Sort();
                foreach (String cropName in CropNamesList)
                {
                    ColumnCrop.Items.Add(cropName);
                }
                // Makes the drop-down wide enough for the longest crop name in the grid's font.
                ColumnCrop.DropDownWidth = Utility.Controls.GetDropDownWidth(CropNamesList, ColumnCrop.DataGridView.Font);

                // Passing false fills the source lists and the class combo without opening the
                // source picker.
                SetDefaultSources(false);
                BindGrids(true, true);
                GridColors.SetGridColors(dataGridViewData);
                GridColors.SetGridColors(dataGridViewApps);
                setGridHeaders(dataGridViewData);
                setGridHeaders(dataGridViewApps);
                // Set before the rotation is selected, so from here on the RowEnter and
                // rotation-combo handlers act.
                Initialized = true;

                getRotationNamesList(farmID);
                // Finds the requested rotation. IndexOf gives its first combo position, and the
                // loop then takes the last RotationNamesList entry with that exact name. The two
                // agree unless names repeat: for ["A","B","A"] and "A", IndexOf gives 0 and the
                // loop gives 2.
                int ii = comboBoxRotations.Items.IndexOf(rotationName);
                int xx = -1;
                foreach (Rotations rot in RotationNamesList)
                {
                    xx++;
                    if (rot.Name.Equals(rotationName))
                        ii = xx;
                }
                // With one rotation and no requested name, that rotation is selected. With several
                // rotations and no match, ii stays -1 and nothing is selected.
                if (comboBoxRotations.Items.Count == 1 && String.IsNullOrWhiteSpace(rotationName))
                {
                    ii = 0;
                }
                if (ii >= 0 && ii < comboBoxRotations.Items.Count)
                {
                    comboBoxRotations.SelectedItem = comboBoxRotations.Items[ii];
                    comboBoxRotations.SelectedIndex = ii;
                    comboBoxRotations.Text = comboBoxRotations.SelectedItem.ToString();
                    // The combo items were added from RotationNamesList in the same order, so the
                    // same index picks the matching rotation.
                    Rotations rot = RotationNamesList[ii];
                    getRotationDataList(farmID, rot.ID);
                    // Shows the applications of the first year; RowEnter switches years later.
                    if (GridDataSource.Count > 0)
                    {
                        Guid rotYearID = GridDataSource[0].ID;
                        getRotationAppsList(farmID, rotYearID);
                    }
                }

                // Custom header styles take effect only with visual styles off. The Area header is
                // drawn blue, bold and underlined, and clicking it opens help in
                // dataGridViewApps_ColumnHeaderMouseClick.
                dataGridViewApps.EnableHeadersVisualStyles = false;
                DataGridViewCellStyle cellStyle = new DataGridViewCellStyle()
                {
                    ForeColor = Color.Blue,
                    Font = new Font(dataGridViewApps.Font, FontStyle.Bold | FontStyle.Underline)
                };
                cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                ColumnSelectAcres.HeaderCell.Style = cellStyle;
                ColumnSelectAcres.HeaderCell.ToolTipText = "Select an option for the application applied acres.";
            }
            catch (Exception ex)
            {
                string logText = "Rotation Editor Init() Error: " + ex.StackTrace + "; " + ex.Message;
                Syslog.Log.WriteEntry(logText, DebugLevel, Syslog.Log.Error);
            }
            finally
            {
            }
            // Runs after both success and failure, so the buttons match Initialized.
            SetButtonsEnabled(Initialized);
            return Initialized;
        }

        /// <summary>
        /// Lets a caller relabel the share button to "Export"; the click still runs
        /// buttonShare_Click.
        /// </summary>
        public void SetExportText()
        {
            buttonShare.Text = "Export";
        } 
        #endregion

        #region SetClassAndSourceNames
        /// <summary>
        /// The class combo offers only classes that have at least one source, in the order manure,
        /// grazing, fertilizer (NutrientClassStr indexes 0, 2 and 1). With no sources of any kind
        /// it stays empty, which the click handlers check before picking a default class.
        /// </summary>
        private void SetClassAndSourceNames()
        {
            ColumnClass.Items.Clear();
            if (defaultManureNames.Count > 0)
                ColumnClass.Items.Add(Lists.Data.NutrientClassStr[0]);
            if (defaultGrazingNames.Count > 0)
                ColumnClass.Items.Add(Lists.Data.NutrientClassStr[2]);
            if (defaultFertilizerNames.Count > 0)
                ColumnClass.Items.Add(Lists.Data.NutrientClassStr[1]);
        }
        #endregion

        #region SetButtonsEnabled
        /// <summary>
        /// Set buttons to enabled or disabled
        /// </summary>
        /// <param name="state"></param>
        private void SetButtonsEnabled(Boolean state)
        {
            buttonNewRotation.Enabled = (Initialized);
            buttonCopyRotation.Enabled = (Initialized);
            buttonDeleteRotation.Enabled = (Initialized);
            buttonAddCrop.Enabled = (Initialized);
            buttonAddApp.Enabled = (Initialized);
            buttonDeleteApp.Enabled = (Initialized);
        }
        #endregion
        #endregion

        #region GRIDS

        #region dataGridViewRefresh
        /// <summary>
        /// Refresh the data or applications grid
        /// </summary>
        /// <param name="data"></param>
        /// <param name="apps"></param>
        private void dataGridViewRefresh(Boolean data, Boolean apps)
        {
            if (data)
                dataGridViewData.Refresh();
            if (apps)
                dataGridViewApps.Refresh();
        }
        #endregion

        #region BindGrids
        /// <summary>
        /// Rebinds one or both grids with their CellValueChanged handlers detached, so values
        /// written while binding and rebuilding rows do not run the edit logic. Each grid is hidden
        /// while it is rebound and shown afterwards.
        /// </summary>
        private void BindGrids(Boolean data, Boolean apps)
        {
            enableGridValueChangedEvents(false);
            if (data)
            {
                dataGridViewData.Visible = false;
                BindDataGrid();
                dataGridViewData.Visible = true;
            }
            if (apps)
            {
                dataGridViewApps.Visible = false;
                BindApplicationsGrid();
                dataGridViewApps.Visible = true; 
            }
            enableGridValueChangedEvents(true);
        }
        #region BindDataGrid
        /// <summary>
        /// Binds the years grid to GridDataSource. On the first bind, the row cells are built later
        /// by the BindingContextChanged handler; on later binds, loadCropsGrid builds them here.
        /// </summary>
        private void BindDataGrid()
        {
            // True when the grid was bound before, meaning this call is a rebind.
            Boolean prevInit = (dataGridViewData.DataSource != null);
            GridControl.SetComboBoxColumns(ref dataGridViewData);
            dataGridViewData.AutoGenerateColumns = false;
            dataGridViewData.DataBindings.Clear();
            // Setting null first forces a full rebind even when GridDataSource is the same list
            // instance.
            dataGridViewData.DataSource = null;
            dataGridViewData.DataSource = GridDataSource;
            // A combo cell whose value is not among its items raises DataError. Crops stored in
            // the rows but no longer selected on the Farms tab are therefore merged into the
            // items, deduplicated and sorted.
            if (prevInit)
            {
                // Make sure all values stored in combo boxes are preserved.
                List<string> cList = new List<string>();
                foreach (Object obj in ColumnCrop.Items)
                {
                    String cr = obj.ToString();
                    if (cList.IndexOf(cr) < 0)
                        cList.Add(cr);
                }
                foreach (RotationData rd in GridDataSource)
                {
                    if (cList.IndexOf(rd.Crop) < 0)
                    {
                        cList.Add(rd.Crop);
                    }
                }
                cList.Sort();
                ColumnCrop.Items.Clear();
                foreach (String str in cList)
                {
                    ColumnCrop.Items.Add(str);
                }
                loadCropsGrid();
            }
            // With AllowNoCrop false, years with an empty crop get the first selected crop name.
            foreach (RotationData rd in GridDataSource)
            {
                if (!AllowNoCrop && rd.Crop.Equals(""))
                {
                    if (CropNamesList.Count > 0)
                    {
                        rd.Crop = CropNamesList[0];
                    }
                }
            }
            // A rotation holds at most 8 years, so the add button turns off at 8.
            buttonAddCrop.Enabled = (GridDataSource.Count < 8);
        }
        #endregion
        #region BindApplicationsGrid
        /// <summary>
        /// Binds the applications grid to GridDataSourceApps and the class column to AppClassList.
        /// Row cells are rebuilt here only on a rebind; on the first bind,
        /// dataGridViewApps_BindingContextChanged rebuilds them.
        /// </summary>
        private void BindApplicationsGrid()
        {
            Boolean prevInit = (dataGridViewApps.DataSource != null);
            dataGridViewApps.AutoGenerateColumns = false;
            dataGridViewApps.DataBindings.Clear();
            dataGridViewApps.DataSource = null;
            dataGridViewApps.DataSource = GridDataSourceApps;
            if (prevInit)
                loadApplicationsGrid();
            ColumnClass.DataSource = null;
            ColumnClass.DataSource = AppClassList;
        }
        #endregion
			#region Enable/Disable Grid Events
			private void enableGridValueChangedEvents(Boolean theState)
			{
				enableCellValueChangedApps(theState);
				enableCellValueChangedData(theState);
			}
			/// <summary>
			/// Removing before adding keeps this path from attaching the handler twice, since
			/// removing a handler that is not attached does nothing.
			/// </summary>
			private void enableCellValueChangedApps(Boolean state)
			{
				dataGridViewApps.CellValueChanged -= new DataGridViewCellEventHandler(dataGridViewApps_CellValueChanged);
				if (state)
					dataGridViewApps.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewApps_CellValueChanged);
			}
			private void enableCellValueChangedData(Boolean state)
			{
				dataGridViewData.CellValueChanged -= new DataGridViewCellEventHandler(dataGridViewData_CellValueChanged);
				if (state)
					dataGridViewData.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewData_CellValueChanged);
			}
			#endregion


        #region RefreshControl
        /// <summary>
        /// Invalidates one cell when both indexes are non-negative, a whole row when only the row
        /// index is (callers pass -1 as the column after rewriting several cells of a row), or a
        /// whole column, then repaints the grid. A null grid returns at once.
        /// </summary>
        private void RefreshControl(DataGridView control, int cc, int rr)
        {
            if (control == null)
                return;
            if (cc >= 0 && cc <= control.Columns.Count
                && rr >= 0 && rr <= control.Rows.Count)
            {
                control.UpdateCellValue(cc, rr);
                control.InvalidateCell(cc, rr);
            }
            else if (rr >= 0 && rr <= control.Rows.Count)
            {
                control.InvalidateRow(rr);
            }
            else if (cc >= 0 && cc <= control.Columns.Count)
            {
                control.InvalidateColumn(cc);
            }
            control.Refresh();
        }
        #endregion
        #endregion

        #region SetDefaultSources()
        /// <summary>
        /// Fill combo box list with options for nutrient class and source.
        /// </summary>
        /// <param name="openDialog"></param>
        private void SetDefaultSources(bool openDialog)
        {
            int minCropYear, maxCropYear;
            // Takes the earliest crop year of the farm. A value below 1981, such as an unset 0,
            // falls back to the current crop year; new sources are created for this year.
            GetData.Data.getMinMaxCropYears(FarmID, Guid.Empty, out minCropYear, out maxCropYear);
            if (minCropYear < 1981)
                minCropYear = DateTimeUtil.getCropYear();

            defaultManureSources = GetData.Data.getNutrientSources(FarmID, out defaultManureNames);
            // Manure groups offered in the picker. Groups already used by an existing source are
            // removed in the loop below.
            List<string> manureGroupsList = GetLookup.Data.fillManureGroupsList(minCropYear);
            manureGroupsList.Sort();

            // Remove source from manureGroups and set class combos 
            // Move manure sources to grazing sources
            foreach (NutrientSources ns in defaultManureSources)
            {
                if (manureGroupsList.IndexOf(ns.nutrientType) >= 0)
                    manureGroupsList.Remove(ns.nutrientType);
                if (Lists.Data.ManureGrazingGroups.ContainsKey(ns.nutrientType))
                {
                    defaultGrazingSources.Add(ns);
                    defaultGrazingNames.Add(ns.nutrientName);
                }
            }
            // Remove source from manureList.
            foreach (NutrientSources ns in defaultGrazingSources)
            {
                // Matches by ID and removes the source and its name at the same index, keeping the
                // two manure lists in step.
                int ii = defaultManureSources.FindIndex(Item => Item.ID.Equals(ns.ID));
                if (ii >= 0)
                {
                    defaultManureSources.RemoveAt(ii);
                    defaultManureNames.RemoveAt(ii);
                }
            }
            // Fertilizer names offered in the picker: the sorted list from the first fill (true),
            // followed by the sorted list from the second fill (false), without names the farm
            // already has as sources.
            List<String> fertilizerMatList = new List<string>();
            defaultFertilizerSources = GetData.Data.getFertilizerSources(FarmID, out defaultFertilizerNames);
            List<String> fertilizerList = GetShared.Data.fillFertilizerNamesList(true, true, -1, ref fertilizerMatList);
            fertilizerList.Sort();
            List<String> fertilizerList2 = GetShared.Data.fillFertilizerNamesList(false, true, -1, ref fertilizerMatList);
            fertilizerList2.Sort();
            foreach (string str in fertilizerList2)
                fertilizerList.Add(str);

            foreach (FertilizerSources fs in defaultFertilizerSources)
            {
                if (fertilizerList.IndexOf(fs.fertilizerName) >= 0)
                    fertilizerList.Remove(fs.fertilizerName);
            }

            // Without the picker, only the class combo is refreshed.
            if (!openDialog)
            {
                SetClassAndSourceNames();
            }
            else
            {
                DialogDualCheckListBox dlg = new DialogDualCheckListBox();
                dlg.Init("Rotation Editor: Select additional sources for applications", "Select new Manure and Fertilizer sources", manureGroupsList, fertilizerList);
                // Cancel, or a result GetResults cannot read, leaves every list as it was.
                if (dlg.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return;
                if (!dlg.GetResults(out manureGroupsList, out fertilizerList))
                    return;

                // Cleared here rather than before the picker, so a cancelled picker keeps the
                // previous run's additions.
                NewManureSources.Clear();
                NewGrazingSources.Clear();
                NewFertilizerSources.Clear();

                // Refreshed so the new records get the farm currently loaded in the data layer.
                FarmID = GetData.Data.getFarmID();
                // Add new or enabled manure sources
                foreach (String str in manureGroupsList)
                {
                    // Commas are removed from the group name before Classes.Wordify builds the
                    // display name. That name is used by the duplicate check and by the new
                    // NutrientNames.
                    String strTitle = str.Replace(",", "");
                    strTitle = Classes.Wordify(strTitle);

                    // Grazing groups become grazing sources and skip the manure part. A title
                    // already present is not added twice.
                    if (Lists.Data.ManureGrazingGroups.ContainsKey(str))
                    {
                        if (defaultGrazingNames.IndexOf(strTitle) < 0)
                        {
                            defaultGrazingNames.Add(strTitle);
                            NutrientNames nutName = new NutrientNames();
                            nutName.farmID = FarmID;
                            nutName.Name = strTitle;
                            nutName.NutrientType = str;
                            // The source is built from the new name for minCropYear, and both the
                            // name and the source are queued for saving.
                            NutrientSources nns = GetData.Data.copyToNutrientSource(nutName, minCropYear);
                            defaultGrazingSources.Add(nns);
                            UpdateData.Data.AddToList(nutName, true);
                            UpdateData.Data.AddToList(nns, true);
                            NewGrazingSources.Add(nns);
                        }
                        continue;
                    }

                    if (defaultManureNames.IndexOf(strTitle) < 0)
                    {
                        defaultManureNames.Add(strTitle);
                        NutrientNames nutName = new NutrientNames();
                        nutName.farmID = FarmID;
                        nutName.Name = strTitle;
                        nutName.NutrientType = str;
                        NutrientSources nns = GetData.Data.copyToNutrientSource(nutName, minCropYear);
                        defaultManureSources.Add(nns);
                        UpdateData.Data.AddToList(nutName, true);
                        UpdateData.Data.AddToList(nns, true);
                        NewManureSources.Add(nns);
                    }
                }
                // Add new or enabled fertilizer sources
                foreach (String str in fertilizerList)
                {
                    // A name already among the farm's fertilizer names is not added again.
                    if (defaultFertilizerNames.IndexOf(str) < 0)
                    {
                        defaultFertilizerNames.Add(str);
                        FertilizerNames fn = new FertilizerNames();
                        fn.farmID = FarmID;
                        fn.Name = str;
                        FertilizerSources fs = new FertilizerSources();
                        fs.farmID = FarmID;
                        fs.CropYear = minCropYear;
                        // Links the new source to the new name record by its ID.
                        fs.fertilizerID = fn.ID;
                        fs.fertilizerName = fn.Name;

                        SharedDAL.FertilizerSources userFromShared = GetShared.Data.getFertilizerSource(str);
                        // The source is added only when a shared source of that name exists.
                        // GetSharedSourceAnalysis returns the local source filled in from the
                        // shared one.
                        if (userFromShared != null && !userFromShared.ID.Equals(Guid.Empty))
                        {
                            // Make an updated local copy from the shared source
                            fs = GetShared.Data.GetSharedSourceAnalysis(fs, userFromShared);
                            defaultFertilizerSources.Add(fs);
                            UpdateData.Data.AddToList(fn, true);
                            UpdateData.Data.AddToList(fs, true);
                            NewFertilizerSources.Add(fs);
                        }
                    }
                }
                // Writes the queued names and sources, then rebuilds the class combo, which may
                // now offer a class it lacked before.
                DataAccess.Data.Save();
                SetClassAndSourceNames();
            }
        }
        #endregion

        #region Database
        /// <summary>
        /// Fill the rotation names list and combo box.
        /// </summary>
        /// <param name="farmID"></param>
        /// <returns></returns>
        private bool getRotationNamesList(Guid farmID)
        {
            string title = "RotationEditorDlg getRotationNamesList()";
            RotationNamesList.Clear();
            comboBoxRotations.Items.Clear();
            comboBoxRotations.DataBindings.Clear();
            comboBoxRotations.DataSource = null;
            string errmsg;
            // Replaces the cleared list with the freshly read one.
            RotationNamesList = GetData.Data.getRotationsList(farmID, title, false, out errmsg);
            if (!String.IsNullOrWhiteSpace(errmsg))
            {
                MessageBox.Show(errmsg, "Repair rotation problems");
            }
            foreach (Rotations rot in RotationNamesList)
                comboBoxRotations.Items.Add(rot.Name);
            comboBoxRotations.DropDownWidth = Utility.Controls.GetDropDownWidth(comboBoxRotations);
            return (RotationNamesList.Count > 0);
        }
        /// <summary>
        /// Fills the global variable GridDataSource
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="rotID"></param>
        /// <returns></returns>
        private bool getRotationDataList(Guid farmID, Guid rotID)
        {
            GridDataSource.Clear();
            List<RotationData> objsList = GetData.Data.getRotationDataList(farmID, rotID);
            foreach (RotationData rdl in objsList)
                GridDataSource.Add(rdl);
            return (GridDataSource.Count > 0);
        }

        /// <summary>
        /// Saves the applications now shown, then loads those of the given year. Each loaded
        /// application is checked against the farm's names: fertilizer-class rows by fertilizer
        /// name, others by nutrient name. Rows whose name no longer resolves are left out of the
        /// grid and deleted from the store. The rest keep or get their class as set below.
        /// </summary>
        private bool getRotationAppsList(Guid farmID, Guid rotYearID)
        {
            // Must run before Clear; otherwise unsaved edits of the year being left would be lost.
            SaveRotationApps(GridDataSourceApps);
            GridDataSourceApps.Clear();
            List<RotationApps> objsList = GetData.Data.getRotationAppsList(farmID, rotYearID);
            List<RotationApps> validList = new List<RotationApps>();
            foreach(RotationApps ral in objsList)
            {
                // Fertilizer rows are those whose class equals NutrientClassStr[1].
                if (ral.SourceClass.Equals(Utility.Lists.Data.NutrientClassStr[1]))
                {
                    FertilizerNames fn = GetData.Data.getFertilizerName(FarmID, ral.sourceName);
                    if (fn == null || fn.ID.Equals(Guid.Empty))
                    {
                        validList.Add(ral);
                        continue;
                    }
                    ral.SourceClass = Utility.Lists.Data.NutrientClassStr[1];
                }
                else
                {
                    NutrientNames nn = GetData.Data.getNutrientName(FarmID, ral.sourceName);
                    if (nn == null || nn.ID.Equals(Guid.Empty))
                    {
                        validList.Add(ral);
                        continue;
                    }

                    // A nutrient name in a grazing group makes the row grazing class (index 2),
                    // and any other nutrient name makes it manure class (index 0), whatever class
                    // was stored.
                    if (Utility.Lists.Data.ManureGrazingGroups.ContainsKey(nn.NutrientType))
                        ral.SourceClass = Utility.Lists.Data.NutrientClassStr[2];
                    else
                        ral.SourceClass = Utility.Lists.Data.NutrientClassStr[0];
                }
                GridDataSourceApps.Add(ral);
            }
            // validList holds the rows whose source name did not resolve.
            DataAccess.Data.Delete(validList);
            DataAccess.Data.Save();
            return (GridDataSource.Count > 0);
        }
        #endregion
        #endregion

        #region Utilties

        #region RefreshEditor
        /// <summary>
        /// Reloads the rotation list and combo, and returns true whatever that finds.
        /// </summary>
        private Boolean RefreshEditor()
        {
            Boolean state = true;

            getRotationNamesList(FarmID);
            return state;
        }
        #endregion

            #region setGridHeaders
            /// <summary>
            /// Set bold type, etc. font attributes to headers.
            /// </summary>
            /// <param name="dgv"></param>
            private void setGridHeaders(DataGridView dgv)
            {
                dgv.EditMode = DataGridViewEditMode.EditOnEnter;
                for (int i = 0; i < dgv.ColumnCount; i++)
                {
                    if (!dgv.Columns[i].Visible)
                        continue;
                    dgv.Columns[i].HeaderCell.Style.Font = new Font(dgv.DefaultCellStyle.Font, FontStyle.Bold);
                    dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

                    if (i == ColumnRate.Index)
                    {
                        DataGridViewCellStyle style = new DataGridViewCellStyle();
                        style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].ValueType = typeof(double);
                        dgv.Columns[i].DefaultCellStyle = style;
                    }
                }
            }
            #endregion

            #region RotationExists
            /// <summary>
            /// Check if the rotation name already exists.
            /// </summary>
            /// <param name="rotName"></param>
            /// <returns></returns>
            private Boolean RotationExists(String rotName)
            {
                Boolean exists = false;
                foreach (Rotations rot in RotationNamesList)
                {
                    if (rot.Name.Equals(rotName, StringComparison.OrdinalIgnoreCase))
                        exists = true;
                }
                return exists;
            }
            #endregion

            #region getRotationName
            /// <summary>
            /// Prompts until the user enters a name that is not blank and does not already exist
            /// (ignoring case), or cancels. Cancel returns an empty string. The crop abbreviation
            /// list is attached as the prompt's help.
            /// </summary>
            private String getRotationName(String newName)
            {
                DialogInputBox dbg = new DialogInputBox("Rotation name (click '?' for crop abbreviations)", "Enter new rotation name:", newName);
                
                dbg.SetHelpInput("Crop abbreviations", getCropAbbreviations());
                Boolean LOOP = true;
                while (LOOP)
                {
                    if (dbg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        newName = dbg.TheText.Trim();
                        // An existing name re-prompts, including the name passed in. An unchanged
                        // rename, or one that only changes letter case, therefore asks again.
                        LOOP = RotationExists(newName);
                        if (LOOP)
                            dbg.Setup("Name exists: Re-Enter new rotation name:", "");
                        else if (newName.Length == 0)
                        {
                            // Blank is checked after existence, so a name that trims to nothing
                            // also re-prompts.
                            dbg.Setup("Name is blank: Re-Enter new rotation name:", "");
                            LOOP = true;
                        }
                    }
                    else
                    {
                        newName = "";
                        break;
                    }
                }
                dbg.Dispose();
                return newName;
            }
            #endregion

            #endregion

        #region Load grids
        /// <summary>
        /// Fix application errors introduced by prevoius versions of SNAP or VENSIM
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        private Boolean fixApp(ref RotationApps app)
        {
            Boolean changed = false;
            Boolean isManure = app.SourceClass.Equals(Lists.Data.NutrientClassStr[2]);
            int savSeasonCode = app.SeasonCode;

            if (!isManure)
            {
                if (app.SeasonCode.Equals(4))   // Grazing
                {
                    Syslog.Log.WriteEntry(app.SourceClass + ":" + app.sourceName + " - " + app.Season + "  changed to Fall",
                        "fixApp()", Syslog.Log.Warning);
                    app.SeasonCode = 0;
                    app.Season = Lists.Data.SeasonStr[0];
                }                
            }
            else if (!app.SeasonCode.Equals(4) && !app.SeasonCode.Equals(1))
            {
                // Can only use grazing or winter.
                String savSeason = "Input:  ( code=" + app.SeasonCode.ToString() + ") " + app.Season;
                app.SeasonCode = 4;     // Convert to grazing
                app.Season = Lists.Data.SeasonStr[4];
                String newSeason = "Output: ( code=" + app.SeasonCode.ToString() + ") " + app.Season;
                Syslog.Log.WriteEntry(app.SourceClass + ":: \r\n\t" + savSeason + "\r\n\t" + newSeason,
                    "fixApp()", Syslog.Log.Warning);
            }
            changed |= savSeasonCode.Equals(app.SeasonCode);
            return changed;

        }

        #region loadCropGrid
        /// <summary>
        /// Rebuilds the yield-goal and tillage cells for every year row.
        /// </summary>
        private Boolean loadCropsGrid()
        {
            Boolean state = true;
            for (int r = 0; r < dataGridViewData.Rows.Count; r++)
            {
                state &= loadCropsRow(r);
            }
            dataGridViewRefresh(false, false);
            return state;
        }

        /// <summary>
        /// Reads the row's crop, yield goal and tillage as text, with null becoming empty, and
        /// rebuilds the yield-goal and tillage cells from them. The result is true in every case.
        /// </summary>
        private Boolean loadCropsRow(int rr)
        {
            Boolean state = true;
            DataGridViewRow row = dataGridViewData.Rows[rr];

            String cropValue = "";
            if (row.Cells[ColumnCrop.Index].Value != null)
                cropValue = row.Cells[ColumnCrop.Index].Value.ToString();

            String ygValue = "";
            if (row.Cells[ColumnYieldGoal.Index].Value != null)
                ygValue = row.Cells[ColumnYieldGoal.Index].Value.ToString();

            String tillValue = "";
            if (row.Cells[ColumnTillage.Index].Value != null)
                tillValue = row.Cells[ColumnTillage.Index].Value.ToString();

            ygValue = setYieldGoal(cropValue, ygValue, rr);

            tillValue = setTillage(cropValue, tillValue, rr);

            return state;
        }

        /// <summary>
        /// Rebuilds the yield-goal cell for a crop and returns the value it shows.
        /// fillYieldGoalList returns the main goals and, for crops with a second goal, a second
        /// list. A row index out of range returns an empty string and changes nothing.
        /// </summary>
        private string setYieldGoal(String theCrop, String theYield, int rr)
        {
            if (rr < 0 || rr >= dataGridViewData.Rows.Count)
                return "";
            DataGridView control = dataGridViewData;
            List<String> list2 = new List<String>();
            int year = DateTimeUtil.getCropYear();
            List<String> list = GetLookup.Data.fillYieldGoalList(year, theCrop, out list2);
            // With a single goal list, the cell becomes a combo of the goals, keeping the current
            // value if listed and otherwise taking the first goal. With no goals at all, the cell
            // is not touched.
            if (list2.Count == 0)
            {
                if (list.Count >= 1)
                {
                    DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref cell);
                    if (list.IndexOf(theYield) >= 0)
                        cell.Value = theYield;
                    else
                        theYield = list[0];
                    foreach (String v1 in list)
                        cell.Items.Add(v1);
                    cell.DropDownWidth = Utility.Controls.GetDropDownWidth(list, ColumnTillage.DataGridView.Font);
                    cell.Value = theYield;
                    GridControl.ReplaceCell(dataGridViewData.Rows[rr], ColumnYieldGoal.Index, cell);
                    dataGridViewData.Rows[rr].Cells[ColumnYieldGoal.Index].Value = theYield;
                }
            }
            else
            {
                // With two goal lists, the value has the form main/second, and each part is kept
                // only if its list has it. For example, "150/3" with 150 listed and 3 not listed
                // gives "150/". Any other form starts from the first entry of each list. The cell
                // gets only this one item, and CellClick edits it with the dual-yield dialog.
                String[] split = theYield.Split('/');
                if (split.Count() == 2)
                {
                    String ss1 = "";
                    String ss2 = "";
                    int yield1 = list.IndexOf(split[0]);
                    if (yield1 >= 0)
                        ss1 = list[yield1];
                    yield1 = list2.IndexOf(split[1]);
                    if (yield1 >= 0)
                        ss2 = list2[yield1];
                    theYield = ss1 + "/" + ss2;
                }
                else
                {
                    theYield = list[0] + "/" + list2[0];
                }
                DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cell);
                cell.Items.Add(theYield);
                cell.Value = theYield;
                GridControl.ReplaceCell(dataGridViewData.Rows[rr], ColumnYieldGoal.Index, cell);
                dataGridViewData.Rows[rr].Cells[ColumnYieldGoal.Index].Value = theYield;
            }
            dataGridViewRefresh(false, false);
            return theYield;
        }
        /// <summary>
        /// Rebuilds the tillage cell from the crop's tillage names and returns the value shown.
        /// With zero or one name, it is a plain text cell holding that name or "None". With more,
        /// it is a combo that keeps the current tillage if listed, else takes the first.
        /// </summary>
        private string setTillage(String theCrop, String theTillage, int rr)
        {
            if (rr < 0 || rr >= dataGridViewData.Rows.Count)
                return "";
            DataGridView control = dataGridViewData;
            string mainCrop = "";
            string cropAbbr = "";
            GetLookup.Data.getA2809Crops(theCrop, out mainCrop, out cropAbbr);
            if (Parsers.Data.isEmptyOrNone(cropAbbr))
                cropAbbr = "";
            List<String> list = GetLookup.Data.getTillageNameListForCrop(theCrop, 4);

            if (list.Count <= 1)
            {
                DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                if (list.Count > 0)
                    theTillage = list[0];
                else
                    theTillage = "None";
                cell.Value = theTillage;
                GridControl.ReplaceCell(dataGridViewData.Rows[rr], ColumnTillage.Index, cell);
                dataGridViewData.Rows[rr].Cells[ColumnTillage.Index].Value = theTillage;
            }
            else if (list.Count > 1)
            {
                DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cell);
                if (list.IndexOf(theTillage) < 0)
                    theTillage = list[0];
                foreach (String v2 in list)
                    cell.Items.Add(v2);
                cell.DropDownWidth = Utility.Controls.GetDropDownWidth(list, ColumnTillage.DataGridView.Font);
                cell.Value = theTillage;
                GridControl.ReplaceCell(dataGridViewData.Rows[rr], ColumnTillage.Index, cell);
                dataGridViewData.Rows[rr].Cells[ColumnTillage.Index].Value = theTillage;
            }
            dataGridViewRefresh(false, false);
            return theTillage;
        }
        #endregion

        #region loadApplicationsGrid
        /// <summary>
        /// Rebuilds the class-dependent cells of every application row.
        /// </summary>
        private Boolean loadApplicationsGrid()
        {
            Boolean state = true;
            for (int r = 0; r < dataGridViewApps.Rows.Count; r++)
            {
                state &= loadApplicationsRow(r);
            }
            dataGridViewRefresh(false, false);
            return state;
        }

        /// <summary>
        /// Rebuilds one application row, and the order matters. setClassName settles the source
        /// name, setSourceName may switch the row's class between manure and grazing, setAcresCode
        /// then reads that class, and last the rate is rounded and formatted.
        /// </summary>
        private Boolean loadApplicationsRow(int rr)
        {
            Boolean state = true;
            // Relies on the grid row index equalling the list index.
            RotationApps app = GridDataSourceApps[rr];

            String sourceClassValue = "";
            if (dataGridViewApps.Rows[rr].Cells[ColumnClass.Index].Value != null)
                sourceClassValue = dataGridViewApps.Rows[rr].Cells[ColumnClass.Index].Value.ToString();
            String SourceNameValue = "";
            if (dataGridViewApps.Rows[rr].Cells[ColumnSourceName.Index].Value != null)
                SourceNameValue = dataGridViewApps.Rows[rr].Cells[ColumnSourceName.Index].Value.ToString();
            int spreadMethod = app.SpreadMethod;

            SourceNameValue = setClassName(sourceClassValue, SourceNameValue, rr);
            spreadMethod = setSourceName(sourceClassValue, SourceNameValue, spreadMethod, rr);
            setAcresCode(app.SourceClass, rr, ColumnSelectAcres.Index);
            int cc = ColumnRate.Index;
            setManureRateAndFormat(rr, cc);

            return state;
        }

      /// <summary>
      /// Rounds the row's rate to one decimal, away from zero, writes it back to the application
      /// and sets the cell format. Below 100, "##0.#" shows 12.35 as 12.4 and 7.0 as 7. From 100
      /// up, "N0" stores 1234.56 as 1234.6 and shows it without decimals. Exceptions are logged,
      /// and the cell is still refreshed.
      /// </summary>
      private void setManureRateAndFormat(int rr, int cc)
      {
          if (GridDataSource == null || GridDataSource.Count == 0 || rr >= GridDataSource.Count)
              return;
         
         DataGridView control = dataGridViewApps;
         if (cc < 0 || rr < 0 || rr >= control.RowCount)
            return;
         try
         {
            double rateValue = GridDataSourceApps[rr].Rate;
            String sourceClassValue = "";
            if (control.Rows[rr].Cells[ColumnClass.Index].Value != null)
                sourceClassValue = control.Rows[rr].Cells[ColumnClass.Index].Value.ToString();
            String SourceNameValue = "";
            if (control.Rows[rr].Cells[ColumnSourceName.Index].Value != null)
                SourceNameValue = control.Rows[rr].Cells[ColumnSourceName.Index].Value.ToString().ToLower();
            // Only this row's own cell style is changed, so other rows keep their formats.
            DataGridViewCellStyle cellStyle = control.Rows[rr].Cells[cc].Style;
            if (cellStyle != null)
            {
               if (rateValue < 100)
               {
                  // Both branches round the same way; only the display format differs.
                  rateValue = Math.Round(rateValue, 1, MidpointRounding.AwayFromZero);
                  cellStyle.Format = "##0.#";
               }
               else
               {
                  rateValue = Math.Round(rateValue, 1, MidpointRounding.AwayFromZero);
                  cellStyle.Format = "N0";
               }
            }
            GridDataSourceApps[rr].Rate = rateValue;

         }
         catch (Exception ex)
         {
            Syslog.Log.WriteEntry(ex.Message, "RotationEditor::setManureRateAndFormat(" + rr.ToString() + "," + cc.ToString() + ")", Syslog.Log.Error);
         }
         RefreshControl(control, cc, rr);
      }
        #region setClassName

        /// <summary>
        /// Rebuilds the source-name cell for a class and returns the chosen source name. The name
        /// is kept if the class has a source with that name, else the class's first source is used;
        /// an unknown class keeps the name as given. More than one source gives an editable combo;
        /// one or none gives a read-only text cell. Both paths call setSourceName with method 0.
        /// </summary>
        private String setClassName(String theClass, String theSource, int rr)
        {
            DataGridView control = dataGridViewApps;
            if (rr < 0 || rr >= control.Rows.Count)
            {
                return "";
            }
            // An empty class leaves the row as it is and returns the empty class text.
            if (theClass.Equals(""))
                return theClass;
            List<String> list = new List<String>();
            if (theClass.Equals(Lists.Data.NutrientClassStr[0]))
            {
                foreach (NutrientSources ns in defaultManureSources)
                    list.Add(ns.nutrientName);
            }
            else if (theClass.Equals(Lists.Data.NutrientClassStr[2]))
            {
                foreach (NutrientSources ns in defaultGrazingSources)
                    list.Add(ns.nutrientName);
            }
            else if (theClass.Equals(Lists.Data.NutrientClassStr[1]))
            {
                foreach (FertilizerSources ns in defaultFertilizerSources)
                    list.Add(ns.fertilizerName);
            }
            if (list.Count > 0)
            {
                if (list.IndexOf(theSource) < 0)
                    theSource = list[0];
            }
            int cc = ColumnSourceName.Index;
            if (list.Count > 1)
            {
                DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cell);
                // A separate ComboBox with the same items and font is used only to measure the
                // drop-down width.
                ComboBox cmb = new ComboBox();
                cmb.Font = control.Font;
                foreach (String str in list)
                {
                    cell.Items.Add(str);
                    cmb.Items.Add(str);
                }
                cell.Value = theSource;
                cell.DropDownWidth = Utility.Controls.GetDropDownWidth(cmb);
                control.Rows[rr].Cells[cc].ReadOnly = false;
                GridControl.ReplaceCell(control.Rows[rr], cc, cell);
                control.Rows[rr].Cells[cc].Value = theSource;
                setSourceName(theClass, theSource, 0, rr);
                control.Rows[rr].Cells[cc].ReadOnly = false;
            }
            else
            {
                DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                cell.Value = theSource;
                control.Rows[rr].Cells[cc].ReadOnly = false;
                GridControl.ReplaceCell(control.Rows[rr], cc, cell);
                control.Rows[rr].Cells[cc].Value = theSource;
                setSourceName(theClass, theSource, 0, rr);
                control.Rows[rr].Cells[cc].ReadOnly = true;
            }
            RefreshControl(control, cc, rr);
            return theSource;
        }
        #endregion

        #region setSourceName
        /// <summary>
        /// Resolves the row's source and rebuilds its season, spread-method and units cells. It
        /// returns theMethod, changed to the grazing method for grazing rows whose method is not a
        /// grazing one. A missing source ID is repaired from the last source stored under the row's
        /// name and logged; when that lookup also fails, the row is left unchanged. Fertilizer and
        /// nutrient classes take separate branches.
        /// </summary>
        private int setSourceName(String theClass, String theSource, int theMethod, int rr)
        {
            String module = "RotationEditorDlg setSourceName";
            DataGridView control = dataGridViewApps;
            if (rr < 0 || rr >= control.Rows.Count)
                return theMethod;

            // There is nothing to resolve until both class and source name are set.
            if (theClass.Equals("") || theSource.Equals(""))
                return theMethod;

            RotationApps ras = GridDataSourceApps[rr];
            Guid srcID = ras.sourceID;
            List<String> methodList = new List<String>();
            List<String> incorpList = getCellItems(control, rr, ColumnSpreadMethod.Index);
            int seasCode = GridDataSourceApps[rr].SeasonCode;
            int mthdCode = GridDataSourceApps[rr].SpreadMethod;

            if (theClass.Equals(Lists.Data.NutrientClassStr[1]))       // fertilzier
            {
                // The fertilizer branch writes several cells, so its CellValueChanged handler
                // stays detached until the end and is reattached before each early return.
                enableCellValueChangedApps(false);
                // Fertilizer does not keep season code 1: code 1 becomes code 0 with method 0. The
                // season combo built below also drops the Winter and Grazing entries.
                if (seasCode.Equals(1))  // winter
                {
                    seasCode = 0;
                    mthdCode = 0;
                    GridDataSourceApps[rr].SeasonCode = seasCode;
                    GridDataSourceApps[rr].SpreadMethod = mthdCode;
                }

                if (srcID.Equals(Guid.Empty))
                {
                    // The repair looks up the last fertilizer source stored under the row's name.
                    FertilizerSources userFert = GetData.Data.getLastFertilizerSource(FarmID, ras.sourceName, 0);
                    if (userFert == null || userFert.ID.Equals(Guid.Empty))
                    {
                        enableCellValueChangedApps(true);
                        Syslog.Log.WriteEntry("RotationEditor:Fertilizer: " + ras.sourceName + 
                            " source ID is not defined",
                            Syslog.Log.Error);
                        return theMethod;
                    }
                    Syslog.Log.WriteEntry("RotationEditor:Fertilizer: " + ras.sourceName + 
                        " source ID was not defined and reset",
                        Syslog.Log.Warning);
                    srcID = userFert.ID;
                    ras.sourceID = srcID;
                }

                // prevSource is the source before the change. refSource is looked up by the new
                // name; if that name does not match or the ID is empty, it falls back to the last
                // source of the row's stored name.
                FertilizerSources prevSource = GetData.Data.getFertilizerSource(FarmID, ras.sourceID);
                FertilizerSources refSource = GetData.Data.getFertilizerSource(FarmID, 0, theSource);
                if (!theSource.Equals(refSource.fertilizerName) || refSource.ID.Equals(Guid.Empty))
                {
                    refSource = GetData.Data.getLastFertilizerSource(FarmID, ras.sourceName, 0);
                }
                ras.sourceID = refSource.ID;
                if (refSource.ID.Equals(Guid.Empty))
                {
                    enableCellValueChangedApps(true);
                    return theMethod;
                }
                // Switching from a non-solid to a solid source zeroes the rate, because the rate
                // units change with IsSolid.
                if (!prevSource.IsSolid && refSource.IsSolid)
                    GridDataSourceApps[rr].Rate = 0;

                // The source's default incorporation code seeds the method before
                // setToComboBoxCell settles it.
                GetData.Data.getDefaultIncorpCode(GridDataSourceApps[rr].sourceName, ref mthdCode);
                if (setToComboBoxCell(module, control, rr, ColumnSpreadMethod.Index, (int)CT.Fertilizer, seasCode, ref mthdCode))
                    GridDataSourceApps[rr].SpreadMethod = mthdCode;
                // Units follow the fertilizer source's solid flag.
                control.Rows[rr].Cells[ColumnUnits.Index].Value = Lists.Data.FertilizerRateUnitStr[refSource.IsSolid];

                int seasonCode = GridDataSourceApps[rr].SeasonCode;
                // Unknown season codes, and code 1, show as code 0 in the rebuilt season combo.
                if (!Lists.Data.SeasonStr.ContainsKey(seasonCode) || seasonCode.Equals(1))  // winter app
                    seasonCode = 0;
                String seasonValue = Lists.Data.SeasonStr[seasonCode];
                DataGridViewComboBoxCell sCell = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref sCell);
                List<String> nList = Lists.Data.GetKeyList(Lists.Data.Seasons);
                nList.Remove(Lists.Data.SeasonStr[(int)SEASON.Winter]);
                nList.Remove(Lists.Data.SeasonStr[(int)SEASON.Grazing]);
                foreach (String ss in nList)
                    sCell.Items.Add(ss);
                // The new season combo replaces the cell first, then its value is set.
                GridControl.ReplaceCell(control.Rows[rr], ColumnSeason.Index, sCell);
                control.Rows[rr].Cells[ColumnSeason.Index].Value = seasonValue;

                enableCellValueChangedApps(true);
            }
            else     //  theClass equals(SampleGrazing or Grazing or Manure or SampleManure)
            {
                if (srcID.Equals(Guid.Empty))
                {
                    NutrientSources userNutr = GetData.Data.getLastNutrientSource(FarmID, ras.sourceName, 0);
                    if (userNutr == null || userNutr.ID.Equals(Guid.Empty))
                    {
                        Syslog.Log.WriteEntry("RotationEdiror:Nutrient: " + ras.sourceName +
                             " sourceID is not defined",
                            Syslog.Log.Error);
                        return theMethod;
                    }
                    Syslog.Log.WriteEntry("RotationEdiror:Nutrient: " + ras.sourceName + 
                        " source ID was not defined - and reset",
                        Syslog.Log.Warning);
                    srcID = userNutr.ID;
                    ras.sourceID = srcID;
                }
                // Uses the same lookup pattern as the fertilizer branch, by nutrient name, with
                // int.MaxValue as the third argument.
                NutrientSources nsPrev = GetData.Data.getNutrientSource(FarmID, ras.sourceID);
                NutrientSources refSource = GetData.Data.getNutrientSource(FarmID, theSource, int.MaxValue);
                if (!theSource.Equals(refSource.nutrientName) || refSource.ID.Equals(Guid.Empty))
                {
                    refSource = GetData.Data.getLastNutrientSource(FarmID, ras.sourceName, 0);
                }
                ras.sourceID = refSource.ID;
                if (refSource.ID.Equals(Guid.Empty))
                    return theMethod;

                if (!nsPrev.IsSolid && refSource.IsSolid)
                    GridDataSourceApps[rr].Rate = 0;
                GridDataSourceApps[rr].sourceID = refSource.ID;
                GridDataSourceApps[rr].sourceName = refSource.nutrientName;

                // A source whose group is one of the grazing group values makes the row grazing
                // class. Its method falls back to the grazing method, its season falls back to the
                // grazing season if unknown, and its season combo lists the grazing seasons.
                if (Lists.Data.ManureGrazingGroupStr.ContainsValue(refSource.nutrientType))
                {
                    GridDataSourceApps[rr].SourceClass = Lists.Data.NutrientClassStr[2];
                    if (!Lists.Data.SpreadMethodGrazingStr.ContainsKey(theMethod))
                        theMethod = (int)SM.Grazing;
                    int grazingSeasonCode = GridDataSourceApps[rr].SeasonCode;
                    if (!Lists.Data.GrazingSeasonStr.ContainsKey(grazingSeasonCode))
                        grazingSeasonCode = (int)GSEAS.Grazing;
                    String grazingValue = Lists.Data.GrazingSeasonStr[grazingSeasonCode];
                    DataGridViewComboBoxCell sCell = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref sCell);
                    List<String> nList = Lists.Data.GetKeyList(Lists.Data.GrazingSeasons);
                    foreach (String str in nList)
                        sCell.Items.Add(str);
                    GridControl.ReplaceCell(control.Rows[rr], ColumnSeason.Index, sCell);
                    control.Rows[rr].Cells[ColumnSeason.Index].Value = grazingValue;

                    if (setToComboBoxCell(module, control, rr, ColumnSpreadMethod.Index, (int)CT.Grazing, seasCode, ref mthdCode))
                        GridDataSourceApps[rr].SpreadMethod = mthdCode;
                    // Grazing units are taken from the manure unit list by the source's solid
                    // flag.
                    control.Rows[rr].Cells[ColumnUnits.Index].Value = Lists.Data.ManureRateUnitStr[refSource.IsSolid];
                }
                else
                {
                    // Any other nutrient source makes the row manure class. An unknown season
                    // becomes Fall, and the season combo lists every season except Grazing.
                    GridDataSourceApps[rr].SourceClass = Lists.Data.NutrientClassStr[0];
                    int seasonCode = GridDataSourceApps[rr].SeasonCode;
                    if (!Lists.Data.SeasonStr.ContainsKey(seasonCode))
                        seasonCode = (int)SEASON.Fall;
                    String seasonValue = Lists.Data.SeasonStr[seasonCode];
                    DataGridViewComboBoxCell sCell = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref sCell);
                    List<String> nList = Lists.Data.GetKeyList(Lists.Data.Seasons);
                    nList.Remove(Lists.Data.SeasonStr[(int)SEASON.Grazing]);
                    foreach (String str in nList)
                        sCell.Items.Add(str);
                    GridControl.ReplaceCell(control.Rows[rr], ColumnSeason.Index, sCell);
                    control.Rows[rr].Cells[ColumnSeason.Index].Value = seasonValue;

                    Boolean isWinter = (seasonCode == (int)SEASON.Winter);
                    if (setToComboBoxCell(module, control, rr, ColumnSpreadMethod.Index, (int)CT.Manure, seasCode, ref mthdCode))
                        GridDataSourceApps[rr].SpreadMethod = mthdCode; 
                    // Biosolid groups take their units from the biosolid record; a units code
                    // missing from the unit list becomes tons for solids and gallons otherwise.
                    // Without a biosolid record, or for other groups, the manure unit for IsSolid
                    // is shown.
                    if (Lists.Data.ManureBiosolidGroups.ContainsKey(refSource.nutrientType))
                    {
                        BiosolidSources bs = GetData.Data.getBiosolidSource(refSource.ID, refSource.CropYear);
                        if (bs != null)
                        {
                            if (!Lists.Data.BioSolidAppRateUnitsStr.ContainsKey(bs.SolidUnits))
                            {
                                if (refSource.IsSolid)
                                    bs.SolidUnits = (int)TRU.Tons;
                                else
                                    bs.SolidUnits = (int)TRU.Gallons;
                            }
                            control.Rows[rr].Cells[ColumnUnits.Index].Value = Lists.Data.BioSolidAppRateUnitsStr[bs.SolidUnits];
                        }
                        else
                            control.Rows[rr].Cells[ColumnUnits.Index].Value = Lists.Data.ManureRateUnitStr[refSource.IsSolid];
                    }
                    else
                        control.Rows[rr].Cells[ColumnUnits.Index].Value = Lists.Data.ManureRateUnitStr[refSource.IsSolid];
                }
            }
            RefreshControl(control, -1, rr);
            return theMethod;
        }
        #endregion

        #region setAcresCode
        /// <summary>
        /// Rebuilds the application-area combo for a row and sets AcresCode to the option it shows.
        /// Options come from getSelectedAcresOptions for the farm's CAFO flag and the class code,
        /// with fertilizer passing 1. A blank class or a bad row index changes nothing.
        /// </summary>
        private void setAcresCode(String SourceClass, int rr, int cc)
        {
            DataGridView control = dataGridViewApps;
            if (rr < 0 || rr >= control.Rows.Count)
                return;
            if(String.IsNullOrWhiteSpace(SourceClass))
                return;

            int ccode = -1;
            if (Lists.Data.NutrientClasses.ContainsKey(SourceClass))
                ccode = Lists.Data.NutrientClasses[SourceClass];
            List<String> list = new List<string>();
            if (ccode.Equals((int)CT.Fertilizer))
                list = Lists.Data.getSelectedAcresOptions(GetData.Data.getCurrentFarm().IsCafo, 1);
            else
                list = Lists.Data.getSelectedAcresOptions(GetData.Data.getCurrentFarm().IsCafo, ccode);

            // Manure, fert or grazing
            control.Rows[rr].Cells[cc].ReadOnly = false;
            int acresIndex = 0;
            RotationApps app = GridDataSourceApps[rr];
            Boolean isWinter = GetData.Data.isManureWinter(app);
            // A row with season code 1 shows the first option and has its area cell locked. Other
            // rows show the stored code's option and stay editable.
            if (app.SeasonCode.Equals(1))
            {
                control.Rows[rr].Cells[cc].ReadOnly = true;
                acresIndex = 0;
            }
            else
            {
                int aCode = app.AcresCode;
                // The stored code is turned into option text through SelectedAcresOptionsStr, then
                // into its position in this list. A code the map lacks looks up an empty string
                // and gives -1.
                acresIndex = list.IndexOf(Lists.Data.SelectedAcresOptionsStr.ContainsKey(aCode) ? Lists.Data.SelectedAcresOptionsStr[aCode] : "");
            }
            DataGridViewComboBoxCell appCell = new DataGridViewComboBoxCell();

            foreach (String str in list)
                appCell.Items.Add(str);
            appCell.DropDownWidth = Utility.Controls.GetDropDownWidth(list, this.Font);
            // A stored code the list does not offer shows the first option, and the code is set
            // to the option shown. The fertilizer and non-fertilizer lists differ.
            if (acresIndex >= 0)
                appCell.Value = appCell.Items[acresIndex];
            else
                appCell.Value = appCell.Items[0];
            // The code is read back from the shown text, so a stored code missing from the list
            // becomes the first option's code.
            app.AcresCode = Lists.Data.getSelectedAcresCode(appCell.Value.ToString());
            GridControl.ReplaceCell(control.Rows[rr], cc, appCell);
            RefreshControl(control,cc,rr);
        }
        #endregion

        #region UpdateAppLabel
        /// <summary>
        /// Titles the applications panel with the year and its ordinal suffix. For example, year
        /// "2" with crop "Corn" gives "2nd rotation year nutrient applications for: Corn". A year
        /// that does not parse to 1..8 uses the "?" suffix, and a row outside 0..7 or outside the
        /// grid shows "&lt;rr&gt; rotation year?".
        /// </summary>
        private void UpdateAppLabel(int rr)
        {
            // Index 0 is the fallback suffix; indexes 1 to 8 are the suffixes for years 1 to 8.
            String[] ss = { "?", "st", "nd", "rd", "th", "th", "th", "th", "th" };
            if (rr >= 0 && rr < 8 && rr < dataGridViewData.Rows.Count)
            {
                String xx = "";
                if (dataGridViewData.Rows[rr].Cells[ColumnYear.Index].Value != null)
                    xx = dataGridViewData.Rows[rr].Cells[ColumnYear.Index].Value.ToString();
                int ii = -1;
                int.TryParse(xx, out ii);
                if (ii <= 0 || ii > 8)
                    ii = 0;
                String cropValue = "";
                if (dataGridViewData.Rows[rr].Cells[ColumnCrop.Index].Value != null)
                    cropValue = dataGridViewData.Rows[rr].Cells[ColumnCrop.Index].Value.ToString();

                labelApplications.Text = xx + ss[ii] + " rotation year nutrient applications for: " + cropValue;
            }
            else
            {
                labelApplications.Text = "<" + rr.ToString() + "> rotation year?";
            }
        }
        #endregion

        #region UpdateSourceNames
        /// <summary>
        /// Update source names based on the nutrient class
        /// </summary>
        /// <param name="rr"></param>
        /// <param name="theClass"></param>
        private void UpdateSourceNames(int rr, String theClass)
        {
            String title = "";
            setClassName(theClass, title, rr);
            setAcresCode(theClass, rr, ColumnSelectAcres.Index);
        }
        #endregion

        #region UpdateSeasonCode
        /// <summary>
        /// Stores the season code of the chosen season text. Text that GetSeasonCode does not know
        /// gives the Winter code and text. It returns false after logging an exception.
        /// </summary>
        private Boolean UpdateSeasonCode(int rr, String theValue)
        {
            Boolean state = true;
            try
            {
                int code = Lists.Data.GetSeasonCode(theValue);
                if (code >= 0)
                    GridDataSourceApps[rr].SeasonCode = code;
                else
                {
                    GridDataSourceApps[rr].SeasonCode = (int)SEASON.Winter;
                    GridDataSourceApps[rr].Season = Lists.Data.SeasonStr[(int)SEASON.Winter];
                }
            }
            catch (Exception ex)
            {
                state = false;
                String ss = "Exception:  " + ex.Message + ex.StackTrace;
                Syslog.Log.WriteEntry(ss, "NutrientPlanner::UpdateSeasonCode", Syslog.Log.Error);
            }
            return state;
        }
        #endregion

        #region UpdateSpreadMethodCell
        /// <summary>
        /// Settles a row's spread method after a season or source change, then writes theMethod
        /// back into the cell. The class code comes from the row's class, except that a source
        /// whose nutrient name is in a grazing group counts as grazing. Manure in Winter becomes
        /// Unincorporated and then takes the source's default incorporation code. Grazing outside
        /// Winter forces the grazing season and method. Other classes count as fertilizer.
        /// </summary>
        private String UpdateSpreadMethodCell(int rr, String theSeason, String theMethod)
        {
            String module = "RotationEditorDlg UpdateSpreadMethodCell";
            DataGridView control = dataGridViewApps;

            Boolean isWinter = theSeason.StartsWith("W");
            int seasCode = GridDataSourceApps[rr].SeasonCode;
            int srcCode = Lists.Data.getSourceClassCode(GridDataSourceApps[rr].SourceClass);
            int mthCode = GridDataSourceApps[rr].SpreadMethod;
            // Grazing sources should be labeled 'Grazing' sources
            NutrientNames nn = GetData.Data.getNutrientName(FarmID, GridDataSourceApps[rr].sourceName);
            Boolean isGrazing = false;
            if (nn != null)
            {
                isGrazing = Lists.Data.ManureGrazingGroups.ContainsKey(nn.NutrientType);
                if (isGrazing)
                    srcCode = (int)CT.Grazing;
            }

            if (srcCode.Equals((int)CT.Manure)) // Manure or sample manure
            {
                if (seasCode.Equals((int)SEASON.Winter))
                {
                    mthCode = (int)SM.Unincorporated;
                }
                else if(mthCode.Equals((int)SM.Injected))
                    mthCode = (int)SM.Injected;

                GetData.Data.getDefaultIncorpCode(GridDataSourceApps[rr].sourceName, ref mthCode);
                GridDataSourceApps[rr].SpreadMethod = mthCode;
            }
            else if (srcCode.Equals((int)CT.Grazing))
            {
                if (!seasCode.Equals((int)SEASON.Winter))   // not winter
                {
                    seasCode = (int)SEASON.Grazing;
                    GridDataSourceApps[rr].SeasonCode = seasCode;
                    GridDataSourceApps[rr].Season = Lists.Data.GrazingSeasonStr[seasCode];
                }
                mthCode = (int)SM.Grazing;
            }
            else        // Fertilzier
            {
                srcCode = (int)CT.Fertilizer;
            }

            int cc = ColumnSpreadMethod.Index;
            // The method code chosen by setToComboBoxCell is stored before the cell text is
            // overwritten with the passed text.
            if (setToComboBoxCell(module, control, rr, cc, srcCode, seasCode, ref mthCode))
                GridDataSourceApps[rr].SpreadMethod = mthCode;

            control.Rows[rr].Cells[cc].Value = theMethod;
            RefreshControl(control, -1, rr);
            return theMethod;
        }
        #endregion

        #region UpdateSpreadMethodCode
        /// <summary>
        /// Converts the chosen spread-method text to a code by class: text containing "Grazing",
        /// text containing "Fertilizer", and manure for the rest. Fertilizer first takes the
        /// source's default incorporation code and text, then the code of that text. It returns
        /// false after logging an exception.
        /// </summary>
        private Boolean UpdateSpreadMethodCode(int rr, String theClass, String theValue)
        {
            Boolean state = true;
            try
            {
                if (theClass.IndexOf("Grazing", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Can have 'dragged', 'solid' or 'liquid'
                    GridDataSourceApps[rr].SpreadMethod = Lists.Data.GetSpreadMethodCode(true, true, ref theValue);
                }
                else if (theClass.IndexOf("Fertilizer", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    int app_type = GridDataSourceApps[rr].SpreadMethod;
                    theValue = GetData.Data.getDefaultIncorpCode(GridDataSourceApps[rr].sourceName, ref app_type);
                    GridDataSourceApps[rr].SpreadMethod = app_type;

                    GridDataSourceApps[rr].SpreadMethod = Lists.Data.GetSpreadMethodCode(false, false, ref theValue);
                }
                else  // Manure
                {
                    GridDataSourceApps[rr].SpreadMethod = Lists.Data.GetSpreadMethodCode(true, false, ref theValue);
                }
                setSourceName(theClass, theValue, GridDataSourceApps[rr].SpreadMethod, rr);

            }
            catch (Exception ex)
            {
                state = false;
                String ss = "Exception:  " + ex.Message + ex.StackTrace;
                Syslog.Log.WriteEntry(ss, "NutrientPlanner::UpdateSpreadMethodCode", Syslog.Log.Error);
            }
            return state;
        }
        #endregion
        #endregion

        #region CheckCropSequence
        /// <summary>
        /// If problems are found and if 'sender'=ButtonOk then ask if the editor should close.
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public String CheckCropSequence(object sender)
        {
            String cropProblems = "";
            DataGridView control = dataGridViewData;
            int rowCount = control.Rows.Count;
            if (rowCount > 1)
            {
                String first, next;
                GridControl.getCellValueString(control.Rows[0].Cells[ColumnCrop.Index], "", out first);
                GridControl.getCellValueString(control.Rows[rowCount-1].Cells[ColumnCrop.Index], "", out next);
                cropProblems = GetLookup.Data.isBadCropSequence(first, next);
                if (sender == buttonOk && !String.IsNullOrWhiteSpace(cropProblems))
                {
                    DialogResult dr = TopMostMessageBox.Show(Location, cropProblems + "\r\n\r\nExit rotation editor?", "Invalid crop sequence", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                    if (dr == System.Windows.Forms.DialogResult.OK)
                        cropProblems = "";
                }
            }
            String verifyRot = GetData.Data.verifyRotations("RotationEditorDlg CheckCropSequence()", false);
            if (!String.IsNullOrEmpty(verifyRot))
            {
                if (!String.IsNullOrEmpty(cropProblems))
                    cropProblems += "\r\n";
                cropProblems += verifyRot;
            }
            return cropProblems;
        }
        #endregion

        #region Save
        /// <summary>
        /// Trims the name and queues the rotation unless it is blank or "Missing" in any letter
        /// case. It returns 1 when AddToList accepted it. The name list and combo are reloaded in
        /// every case, which loses the combo selection.
        /// </summary>
        private int SaveRotationName(Rotations obj)
        {
            int save = 0;
            if (obj != null)
            {
                obj.Name = obj.Name.Trim();
                if (!String.IsNullOrWhiteSpace(obj.Name) &&
                   !obj.Name.Equals("Missing", StringComparison.OrdinalIgnoreCase))
                {
                    if (UpdateData.Data.AddToList(obj, true))
                        save++;               // Add to the global list to save
                }
            }
            getRotationNamesList(FarmID);
            return save;
        }

        /// <summary>
        /// Queues one year and writes the RotationData table; returns 1 when AddToList accepted it.
        /// </summary>
        private int SaveRotationData(RotationData obj)
        {
            int save = 0;
            if (UpdateData.Data.AddToList(obj, true))
                save++;
            UpdateData.Data.SaveToDatabase(typeof(RotationData));
            return save;
        }

        /// <summary>
        /// Normalizes the season through fixApp, then queues the application. When AddToList does
        /// not accept it, the stored application with the same ID gets this rate and the
        /// RotationApps table is written.
        /// </summary>
        private int SaveRotationApps(RotationApps obj)
        {
            fixApp(ref obj);
            int save = 0;
            if (UpdateData.Data.AddToList(obj, true))
                save++;             
            else
            {
                RotationApps newApp = GetData.Data.getRotationAppByID(FarmID, obj.ID);
                if (newApp != null && !newApp.ID.Equals(Guid.Empty))
                {
                    newApp.Rate = obj.Rate;
                    DataAccess.Data.Save(typeof(RotationApps));
                }
            }
            return save;
        }

        private int SaveRotationData(BindingList<RotationData> objs)
        {
            int save = 0;
            foreach (RotationData obj in objs)
            {
                save += SaveRotationData(obj);
            }
            return save;
        }

        /// <summary>
        /// Queues each application and marks it dirty, then commits once. It returns how many
        /// AddToList accepted.
        /// </summary>
        private int SaveRotationApps(BindingList<RotationApps> objs)
        {
            int save = 0;
            foreach (RotationApps obj in objs)
            {
                save += SaveRotationApps(obj);
                obj.IsDirty = true;
            }
            DataAccess.Data.Save();

            return save;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Asks for confirmation first, and No returns 0. Otherwise it removes the rotation from
        /// the list, empties both grids, deletes it through RemoveData and saves. After that it
        /// reloads the name list and runs DataAccess.Delete. On an exception the user is told and 0
        /// is returned, which buttonDeleteRotation_Click reads as not deleted.
        /// </summary>
        private int DeleteRotationName(Rotations obj)
        {
            string title = "RotationEditorDlg DeleteRotationName";
            int save = 0;
            if (TopMostMessageBox.Show(Location, "Delete rotation '" + obj.Name + "'?",
                "Confirm delete", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                return save;
            try
            {
                RotationNamesList.Remove(obj);
                GridDataSourceApps.Clear();
                GridDataSource.Clear();
                save += RemoveData.Data.DeleteFromList(obj);
                DataAccess.Data.Save();
            }
            catch (Exception ex)
            {
                string errmsg = "Failed to delete '" + obj.Name + "'. " + ex.Message;
                Syslog.Log.WriteEntry(errmsg, title, DebugLevel, Syslog.Log.Error);
                TopMostMessageBox.Show(Location, errmsg);
                save = 0;
            }
            finally
            {
                getRotationNamesList(FarmID);
            }
            DataAccess.Data.Delete(obj);
            DataAccess.Data.Save();
            return save;
        }

        /// <summary>
        /// Removes a year and its applications from the grid lists, and deletes the year through
        /// RemoveData and DataAccess with saves in between. It then rebuilds the years list from
        /// the store with renumbered years, and returns the RemoveData count.
        /// </summary>
        private int DeleteRotationData(RotationData obj)
        {
            var thingsToDelete = (from t in GridDataSourceApps.ToList() // set to list so we don't modify collection
                                  where t.rotYearID.Equals(obj.ID)
                                  select t).ToList();

            foreach (RotationApps ra in thingsToDelete)
                GridDataSourceApps.Remove(ra);
            DataAccess.Data.Save(typeof(RotationApps));
            GridDataSource.Remove(obj);

            int save = RemoveData.Data.DeleteFromList(obj);
            DataAccess.Data.Save();
            DataAccess.Data.Delete(obj);
            DataAccess.Data.Save(typeof(RotationData));

            DataAccess.Data.Save(typeof(RotationData));
            ReBindRotationData(obj);
            return save;
        }

        /// <summary>
        /// Used when the wrong object is bound
        /// </summary>
        /// <param name="obj"></param>
        private void ReBindRotationData(RotationData obj)
        {
            DataAccess.Data.Save(typeof(RotationData));
            var theList = GridDataSource.ToList();

            GridDataSource.Clear();
            int ii = 1;
            foreach (RotationData data in theList)
            {
                RotationData newData = DataAccess.Data.RotationDataList.Find(d => d.ID.Equals(data.ID) && !d.ID.Equals(obj.ID));
                if (newData != null)
                {
                    newData.RotYear = ii++;
                    GridDataSource.Add(newData);
                }
            }
            BindGrids(true, false);
        }

        /// <summary>
        /// Used when the wrong object is bound
        /// </summary>
        /// <param name="obj"></param>
        private void ReBindRotationApps(RotationApps obj)
        {
            DataAccess.Data.Save(typeof(RotationApps));
            var theList = GridDataSourceApps.ToList();
            GridDataSourceApps.Clear();
            foreach (RotationApps data in theList)
            {
                RotationApps newData = DataAccess.Data.RotationAppsList.Find(d => d.ID.Equals(data.ID) && !d.ID.Equals(obj.ID));
                if(newData != null)
                    GridDataSourceApps.Add(newData);
            }
            BindGrids(false, true);
        }
        #endregion

        #region ButtonsClick

        #region buttonAddNutrientSources_Click
        /// <summary>
        /// After new sources are picked, rebuilds every application row so the source-name cells
        /// offer them.
        /// </summary>
        private void buttonAddNutrientSources_Click(object sender, EventArgs e)
        {
            SetDefaultSources(true);
            loadApplicationsGrid();
        }
        #endregion

        #region CropAbreviations
        /// <summary>
        /// Lists the abbreviations of the crops selected on the Farms tab for help text. Each entry
        /// is padded with spaces to a common pixel width, followed by a tab and the crop name, and
        /// four instruction lines head the list. The first pass finds the widest abbreviation in
        /// the edit button's font. The second pass pads each abbreviation until it is at least that
        /// wide, and the do-while adds at least one space.
        /// </summary>
        private List<String> getCropAbbreviations()
         {
             List<String> theList = new List<String>();
             int resultMax = 0;
             int spaceSize = Utility.Controls.GetTextWidth(" ", buttonEditRotationName.Font);
             List<LookupDAL.CropData_R2Management> crops = GetLookup.Data.getCropData_R2Managements(0);
             foreach (LookupDAL.CropData_R2Management theCrop in crops)
             {
                 String theName = theCrop.CropName;
                 if (FarmsTab.Data.SelectedCropNames.IndexOf(theName) < 0)
                     continue;
                 String symbol = theCrop.CropAbbr.Trim();
                 int ii = Utility.Controls.GetTextWidth(symbol, buttonEditRotationName.Font);
                 if (ii > resultMax)
                     resultMax = ii;
             }

             foreach (LookupDAL.CropData_R2Management theCrop in crops)
             {
                 String theName = theCrop.CropName;
                 if (FarmsTab.Data.SelectedCropNames.IndexOf(theName) < 0)
                     continue;
                 String symbol = theCrop.CropAbbr.Trim();
                 // "Csl" is also listed as "Cs", matching getCaseSensitiveAbbreviation, which
                 // reads "Cs" as "Csl". The "Cs" line comes first.
                 Boolean isCsl = symbol.Equals("Csl");
                 do
                 {
                     symbol = symbol + " ";
                 } while (Utility.Controls.GetTextWidth(symbol, buttonEditRotationName.Font) < resultMax);
                 String result = symbol + "\t- " + theName;
                 if (theList.IndexOf(result) < 0)
                 {
                     if (isCsl)
                     {
                         String cs = result.Replace("Csl", "Cs");
                         theList.Add(cs);
                     }
                     theList.Add(result);
                 }
             }
             // Inserted at position 0 in reverse, so the final order is the instruction, the
             // example, a blank line and the note.
             theList.Insert(0, "This list is for the crops selected on the Farm Screen.");
             theList.Insert(0, "");
             theList.Insert(0, "Example: As-A-A-A-Cs-Cg-Cg");
             theList.Insert(0, "Use the crop abbreviations in the rotation name followed by a dash (-) and the crops will automatically be filled in.");
             return theList;
         }

         /// <summary>
         /// Shows the abbreviation list modeless, so the user can keep editing while it is open.
         /// </summary>
         private void button1_Click(object sender, EventArgs e)
         {
             List<String> symbols = getCropAbbreviations();
             DialogShowList dlg = new DialogShowList();
             dlg.Init("Crop abbreviations", symbols);
             dlg.Show(this);
         }
        #endregion

        #region Rotations
        /// <summary>
        /// After a cell other than season or spread method is validated, a non-grazing source left
        /// in the Grazing season is reset to code 0 and SeasonStr[0]. The rate is then rounded and
        /// formatted. Whether a source is grazing is read from its nutrient name's group.
        /// </summary>
        private void dataGridViewApps_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView control = dataGridViewApps;
            int cc = e.ColumnIndex;
            int rr = e.RowIndex;
            if (cc < 0 || rr < 0 || rr >= control.Rows.Count)
                return;
            if (cc.Equals(ColumnSpreadMethod.Index))
                return;
            if (cc == ColumnSeason.Index)
                return;

            RotationApps app = GridDataSourceApps[rr];
            // This checks the source's group against the grazing groups.
            NutrientNames nn = GetData.Data.getNutrientName(FarmID, app.sourceName);
            Boolean isSample = nn != null && Lists.Data.ManureGrazingGroups.ContainsKey(nn.NutrientType);
            String value = "";
            if (control.Rows[rr].Cells[cc].Value != null)
                value = control.Rows[rr].Cells[cc].Value.ToString();
            else if (cc.Equals(ColumnSeason.Index))
                value = app.Season;
            else if (cc.Equals(ColumnSpreadMethod.Index))
                value = app.SpreadMethod.ToString();
            enableCellValueChangedApps(false);
            // Reset the shared samples source
            if (!isSample && app.SeasonCode.Equals((int)SEASON.Grazing))
            {
                value = Lists.Data.SeasonStr[0];
                app.SeasonCode = 0;
                app.Season = Lists.Data.SeasonStr[0];
                control.Rows[rr].Cells[ColumnSeason.Index].Value = value;
                control.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewApps_CellValueChanged);   
            }
            if (cc == ColumnSeason.Index)
            {
                if (control.Rows[rr].Cells[cc].Value != null)
                {
                    GridDataSourceApps[rr].SeasonCode = Lists.Data.GetSeasonCode(value);
                    GridDataSourceApps[rr].Season = Lists.Data.GrazingSeasonStr[(int)GSEAS.Grazing];
                }
                else
                {
                    if (isSample)
                    {
                        GridDataSourceApps[rr].SeasonCode = (int)GSEAS.Grazing;
                        GridDataSourceApps[rr].Season = Lists.Data.GrazingSeasonStr[(int)GSEAS.Grazing];
                    }
                    else
                    {
                        control.Rows[rr].Cells[cc].Value = ((int)SEASON.Fall).ToString();
                        GridDataSourceApps[rr].SeasonCode = (int)SEASON.Fall;
                        GridDataSourceApps[rr].Season = Lists.Data.SeasonStr[(int)SEASON.Fall];
                    }
                }
                control.Rows[rr].Cells[cc].Value = GridDataSourceApps[rr].SeasonCode.ToString();
            }
            else if (cc == ColumnSpreadMethod.Index)
            {
                if (control.Rows[rr].Cells[cc].Value != null)
                {
                    value = control.Rows[rr].Cells[cc].Value.ToString();
                    GridDataSourceApps[rr].SpreadMethod = Lists.Data.getSpreadingMethod(value);
                }
                else
                {
                    if (isSample)
                    {
                        GridDataSourceApps[rr].SpreadMethod = (int)SM.Grazing;
                    }
                    else
                    {
                        GridDataSourceApps[rr].SpreadMethod = (int)SM.Unincorporated;
                    }
                }
                control.Rows[rr].Cells[cc].Value = GridDataSourceApps[rr].SpreadMethod.ToString();
            }
            enableCellValueChangedApps(true);
            setManureRateAndFormat(rr, cc);
        }
        #endregion

        #region MainControl_HelpRequested
        private void MainControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            String helpTopicID = "621";
            HelpTopics.SnapPlusHelp(this, helpTopicID);
        }
        #endregion

        #region GetCellItems
        /// <summary>
        /// Returns the non-blank item texts of a combo cell; any other cell type gives an empty
        /// list.
        /// </summary>
        private List<string> getCellItems(DataGridView control, int row, int col)
        {
            List<string> outlist = new List<string>();
            DataGridViewComboBoxCell cell = control.Rows[row].Cells[col] as DataGridViewComboBoxCell;
            if (cell != null)
            {
                foreach (var obj in cell.Items)
                {
                    if (obj != null)
                    {
                        String gg = obj.ToString();
                        if (!String.IsNullOrWhiteSpace(gg))
                            outlist.Add(gg);
                    }
                }
            }
            return outlist;
        }
        #endregion

        #region setToComboBoxCell
        /// <summary>
        /// Settles the spread method of one row for class code 0, 1 or 2 and writes it to the row
        /// and the cell. Code 2 starts from the grazing method. Non-blank cell text is parsed to a
        /// code; otherwise the text is built from the code. The allowed list depends on the class.
        /// It returns false for other codes or when comparing the lists throws.
        /// </summary>
        private bool setToComboBoxCell(string module, System.Windows.Forms.DataGridView control, int rr, int cc, int sourceClass, int seasonCode, ref int spreadMethod)
        {
            module += " - setToComboBoxCell";
            Boolean state = false;
            if(sourceClass.Equals(0) || sourceClass.Equals(1) || sourceClass.Equals(2))
            {
                if(sourceClass.Equals(2))
                    spreadMethod = (int)SM.Grazing;

                String theValue = "";
                if (control.Rows[rr].Cells[cc].Value != null)
                {
                    theValue = control.Rows[rr].Cells[cc].Value.ToString();
                    // When the cell holds text, that text wins over the code passed in.
                    if (!String.IsNullOrWhiteSpace(theValue))
                        spreadMethod = Lists.Data.getSpreadingMethod(sourceClass, theValue);
                    else
                        theValue = Lists.Data.getSpreadingMethod(sourceClass, spreadMethod);
                }
                else
                {
                    theValue = Lists.Data.getSpreadingMethod(sourceClass, spreadMethod);
                }

                List<String> list0 = getCellItems(control, rr, cc);
                List<String> displayItems = new List<string>();
                switch (sourceClass)
                {
                    case (int)CT.Manure:
                        displayItems = Lists.Data.fillSpreadMethodManureList();
                        // For manure in Winter, Incorporated and Injected are removed, and
                        // removing either resets the method to Unincorporated whatever it was. For
                        // example, a Winter manure row with method Injected ends as
                        // Unincorporated.
                        if (seasonCode.Equals((int)SEASON.Winter))
                        {
                            // Remove winter incoporated for solid season or remove injected for liquid season
                            String incorp = Lists.Data.getSpreadingMethod(sourceClass, (int)SM.Incorporated);
                            int ii = displayItems.FindIndex(f => f.Equals(incorp));
                            if (ii >= 0)
                            {
                                displayItems.RemoveAt(ii);
                                spreadMethod = (int)SM.Unincorporated;
                            }
                            incorp = Lists.Data.getSpreadingMethod(sourceClass, (int)SM.Injected);
                            ii = displayItems.FindIndex(f => f.Equals(incorp));
                            if (ii >= 0)
                            {
                                displayItems.RemoveAt(ii);
                                spreadMethod = (int)SM.Unincorporated;
                            }
                        }
                        theValue = Lists.Data.getSpreadingMethod(sourceClass, spreadMethod);
                        break;
                    case (int)CT.Fertilizer:
                        displayItems = Lists.Data.fillSpreadMethodFertilizerList();
                        break;
                    case (int)CT.Grazing:
                        displayItems = Lists.Data.fillSpreadMethodGrazingList();
                        break;
                    default:
                        return state;
                }
                DataGridViewCell DGComboBoxCell = control.Rows[rr].Cells[cc];

                // The cell is rebuilt only when its items differ from the allowed list in count or
                // content.
                Boolean changed = (list0.Count != displayItems.Count);
                if (!changed)
                {
                    try
                    {
                        foreach (String theItem in list0)
                            if (displayItems.IndexOf(theItem) < 0)
                                changed = true;
                    }
                    catch (Exception ex)
                    {
                        Syslog.Log.WriteEntry(ex.Message, module + "(1)",
                            Syslog.Log.Warning);
                        return state;
                    }
                }
                enableGridValueChangedEvents(false);
                state = true;
                if (changed)
                {
                    try
                    {
                        DataGridViewComboBoxCell DGCB2 = new DataGridViewComboBoxCell();
                        GridControl.SetComboBoxCell(ref DGCB2);
                        // In chooser mode the cell stays a read-only text cell and only its text
                        // is set. Otherwise a new combo with the allowed methods replaces it.
                        if (!UseSpreadMethodDialogBox)
                        {
                            foreach (String listItem in displayItems)
                                DGCB2.Items.Add(listItem);
                            DGCB2.Value = theValue;
                            GridControl.ReplaceCell(control.Rows[rr], cc, DGCB2);
                        }
                        control.Rows[rr].Cells[cc].Value = theValue;
                    }
                    catch (Exception ex)
                    {
                        Syslog.Log.WriteEntry(ex.Message, module + "(2)",
                            Syslog.Log.Warning);
                        state = false;
                    }
                }
                // Whatever happened above, the settled code goes to the row and its text to the
                // spread-method cell. Grid value events are detached so these writes do not start
                // the edit logic.
                GridDataSourceApps[rr].SpreadMethod = spreadMethod;
                String newValue = Lists.Data.getSpreadingMethod(sourceClass, spreadMethod);
                control.Rows[rr].Cells[ColumnSpreadMethod.Index].Value = newValue;
                enableGridValueChangedEvents(true);
            }
            return state;
        }
        #endregion

        #region dataGridViewApps_Enter
        /// <summary>
        /// On entering the applications grid, rebuilds each row's season, spread-method and units
        /// cells by class. A row is grazing only if its class text contains "Grazing" and its
        /// source's group is a grazing group. It is manure if the class contains "Manure", and
        /// fertilizer otherwise. Unknown seasons fall back to the grazing season for grazing rows
        /// and to Fall for the others.
        /// </summary>
        private void dataGridViewApps_Enter(object sender, EventArgs e)
        {
            String module = "RotationEditorDlg dataGridViewApps_Enter";
            DataGridView control = sender as DataGridView;

            foreach (DataGridViewRow row in dataGridViewApps.Rows)
            {
                int rr = row.Index;
                String sourceClass = GridDataSourceApps[rr].SourceClass;
                String sourceName = GridDataSourceApps[rr].sourceName;
                String seasonValue = GridDataSourceApps[rr].Season;
                int seasonCode = GridDataSourceApps[rr].SeasonCode;
                int spreadMethodCode = GridDataSourceApps[rr].SpreadMethod;
                Boolean isGrazing = sourceClass.IndexOf("Grazing") >= 0;
                Boolean isManure = sourceClass.IndexOf("Manure") >= 0;
                if (isGrazing)
                {
                    // The group is read from the stored source, found by the row's source ID.
                    NutrientSources ns = GetData.Data.getNutrientSource(FarmID, GridDataSourceApps[rr].sourceID);
                    isGrazing = Lists.Data.ManureGrazingGroups.ContainsKey(ns.nutrientType);
                }
                List<String> cellText = getCellItems(control, rr, ColumnSpreadMethod.Index);
                if (isGrazing)      // Grazing source
                {
                    NutrientSources ns = GetData.Data.getNutrientSource(FarmID, GridDataSourceApps[rr].sourceID);
                    if (!Lists.Data.GrazingSeasonStr.ContainsKey(seasonCode))
                    {
                        GridDataSourceApps[rr].SeasonCode = (int)GSEAS.Grazing;
                        GridDataSourceApps[rr].Season = Lists.Data.GrazingSeasonStr[(int)GSEAS.Grazing];
                    }
                    seasonValue = GridDataSourceApps[rr].Season;
                    DataGridViewComboBoxCell sCell = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref sCell);
                    List<String> nList = Lists.Data.GetKeyList(Lists.Data.GrazingSeasons);
                    foreach (String str in nList)
                        sCell.Items.Add(str);
                    GridControl.ReplaceCell(control.Rows[rr], ColumnSeason.Index, sCell);
                    control.Rows[rr].Cells[ColumnSeason.Index].Value = seasonValue;

                    if (setToComboBoxCell(module, control, rr, ColumnSpreadMethod.Index, 
                        (int)CT.Grazing, seasonCode, ref spreadMethodCode))
                        GridDataSourceApps[rr].SpreadMethod = spreadMethodCode;
                    control.Rows[rr].Cells[ColumnUnits.Index].Value = Lists.Data.ManureRateUnitStr[ns.IsSolid];
                }
                else if(isManure)   // Manure source
                {
                    NutrientSources ns = GetData.Data.getNutrientSource(FarmID, GridDataSourceApps[rr].sourceID);
                    Boolean isBiosolid = Lists.Data.ManureBiosolidGroups.ContainsKey(ns.nutrientType);
                    if (!Lists.Data.SeasonStr.ContainsKey(seasonCode))
                    {
                        GridDataSourceApps[rr].SeasonCode = (int)SEASON.Fall;
                        GridDataSourceApps[rr].Season = Lists.Data.SeasonStr[(int)SEASON.Fall];
                    }
                    seasonValue = GridDataSourceApps[rr].Season;
                    DataGridViewComboBoxCell sCell = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref sCell);
                    List<String> nList = Lists.Data.GetKeyList(Lists.Data.Seasons);
                    nList.Remove(Lists.Data.SeasonStr[(int)SEASON.Grazing]);
                    foreach (String str in nList)
                        sCell.Items.Add(str);
                    GridControl.ReplaceCell(control.Rows[rr], ColumnSeason.Index, sCell);
                    control.Rows[rr].Cells[ColumnSeason.Index].Value = seasonValue;
                    if (setToComboBoxCell(module, control, rr, ColumnSpreadMethod.Index, 
                        (int)CT.Manure, seasonCode, ref spreadMethodCode))
                        GridDataSourceApps[rr].SpreadMethod = spreadMethodCode;
                    // Biosolid units follow the same rules as in setSourceName.
                    if (isBiosolid)
                    {
                        BiosolidSources bs = GetData.Data.getBiosolidSource(ns.ID, ns.CropYear);
                        if (bs != null)
                        {
                            if (!Lists.Data.BioSolidAppRateUnitsStr.ContainsKey(bs.SolidUnits))
                            {
                                if (ns.IsSolid)
                                    bs.SolidUnits = (int)TRU.Tons;
                                else
                                    bs.SolidUnits = (int)TRU.Gallons;
                            }
                            control.Rows[rr].Cells[ColumnUnits.Index].Value = Lists.Data.BioSolidAppRateUnitsStr[bs.SolidUnits];
                        }
                        else
                            control.Rows[rr].Cells[ColumnUnits.Index].Value = Lists.Data.ManureRateUnitStr[ns.IsSolid];
                    }
                    else
                        control.Rows[rr].Cells[ColumnUnits.Index].Value = Lists.Data.ManureRateUnitStr[ns.IsSolid];
                }
                else
                {
                    if (!Lists.Data.SeasonStr.ContainsKey(seasonCode))
                    {
                        GridDataSourceApps[rr].SeasonCode = (int)SEASON.Fall;
                        GridDataSourceApps[rr].Season = Lists.Data.SeasonStr[(int)SEASON.Fall];
                    }
                    seasonValue = GridDataSourceApps[rr].Season;
                    DataGridViewComboBoxCell sCell = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref sCell);
                    List<String> nList = Lists.Data.GetKeyList(Lists.Data.Seasons);
                    // Fertilizer rows are not offered Winter or Grazing.
                    nList.Remove(Lists.Data.SeasonStr[(int)SEASON.Winter]);
                    nList.Remove(Lists.Data.SeasonStr[(int)SEASON.Grazing]);
                    foreach (String str in nList)
                        sCell.Items.Add(str);
                    GridControl.ReplaceCell(control.Rows[rr], ColumnSeason.Index, sCell);
                    control.Rows[rr].Cells[ColumnSeason.Index].Value = seasonValue;
                    FertilizerSources fs = GetData.Data.getFertilizerSource(FarmID, GridDataSourceApps[rr].sourceID);
                    setToComboBoxCell(module, control, rr, ColumnSpreadMethod.Index, (int)CT.Fertilizer, seasonCode, ref spreadMethodCode);
                    GridDataSourceApps[rr].SpreadMethod = spreadMethodCode;
                    control.Rows[rr].Cells[ColumnUnits.Index].Value = Lists.Data.FertilizerRateUnitStr[fs.IsSolid];
                }
            }
        }
        #endregion
        #endregion

        #region comboBoxRotations_SelectedItemCommited
        /// <summary>
        /// Runs when the user picks a rotation, and is also called directly after a copy or a
        /// delete. It shows verifyRotations problems, then loads the selected rotation's years and
        /// the first year's applications, and rebinds both grids. It does nothing before Init
        /// finishes.
        /// </summary>
        private void comboBoxRotations_SelectedItemCommited(object sender, EventArgs e)
        {
            if (!Initialized)
                return;
            String errmsg = GetData.Data.verifyRotations("RotationEditorDlg comboBoxRotations_SelectedItemCommited()", false);
            if (!String.IsNullOrEmpty(errmsg))
            {
                errmsg = errmsg.Trim() + "\r\n" + MessageBox.Show(errmsg.Trim(), "Repair rotation problems");
            }
            int ii = comboBoxRotations.SelectedIndex;
            // If clicking out of the crop fields this may still be -1.
            if (ii < 0 || ii >= RotationNamesList.Count)
            {
                return;
            }
            Guid id = RotationNamesList[ii].ID;
            getRotationDataList(FarmID, id);
            if (GridDataSource.Count > 0)
            {
                Guid rotYearID = GridDataSource[0].ID;
                getRotationAppsList(FarmID, rotYearID);
            }
            BindGrids(true, true);
        }

        /// <summary>
        /// Walks the application rows from last to first while the form is visible and normalizes
        /// each stored spread-method code. Unknown fertilizer or manure codes become 0, and grazing
        /// sources get the grazing method. Each row is then passed to UpdateSpreadMethodCell with
        /// the method text; grazing rows pass an empty method text.
        /// </summary>
        private void UpdateGridCells()
        {
            DataGridView control = dataGridViewApps;

            if (this.Visible)
            {
                for (int rr = control.Rows.Count - 1; rr >= 0; rr--)
                {
                    String sourceClass = GridDataSourceApps[rr].SourceClass;
                    int seasonCode = GridDataSourceApps[rr].SeasonCode;
                    String seasonValue = GridDataSourceApps[rr].Season;
                    int methodCode = GridDataSourceApps[rr].SpreadMethod;
                    String methodValue = "";
                    if (sourceClass.StartsWith("Fert", StringComparison.OrdinalIgnoreCase))
                    {
                        if (!Lists.Data.SpreadMethodFertilizerStr.ContainsKey(methodCode))
                            methodCode = 0;
                        methodValue = Lists.Data.SpreadMethodFertilizerStr[methodCode];
                    }
                    else
                    {
                        NutrientNames nn = GetData.Data.getNutrientName(FarmID, GridDataSourceApps[rr].sourceName);
                        if (nn != null && Lists.Data.ManureGrazingGroups.ContainsKey(nn.NutrientType))
                        {
                            methodCode = (int)SM.Grazing;
                        }
                        else
                        {
                            if (!Lists.Data.SpreadMethodManureStr.ContainsKey(methodCode))
                                methodCode = 0;
                            methodValue = Lists.Data.SpreadMethodManureStr[methodCode];
                        }
                    }
                    GridDataSourceApps[rr].SpreadMethod = methodCode;
                    UpdateSpreadMethodCell(rr, seasonValue, methodValue);
                }
            }
        }
        #endregion

        #region Buttons

        #region buttonEdit_Click
        /// <summary>
        /// Renames the selected rotation and saves. getRotationName rejects any existing name, the
        /// current one included, so an unchanged name cannot come back; cancel returns blank and
        /// stops.
        /// </summary>
        private void buttonEditRotationName_Click(object sender, EventArgs e)
        {
            int ii = comboBoxRotations.SelectedIndex;
            if (ii < 0 || ii >= RotationNamesList.Count)
                return;
            String currentText = comboBoxRotations.Text;
            if (String.IsNullOrWhiteSpace(currentText))
                return;
            String newname = getRotationName(currentText);
            if (String.IsNullOrWhiteSpace(newname))
                return;
            if (currentText.Equals(newname))
                return;
            // The combo item and the list entry are changed in place, so their indexes stay
            // matched.
            comboBoxRotations.Items[ii] = newname;
            RotationNamesList[ii].Name = newname;
            DataAccess.Data.Save();
        }
        #endregion

        #region buttonNew_Click
        /// <summary>
        /// Creates a rotation from a typed name. The current applications are saved first.
        /// parseCrops then turns the name into crops, one year per crop up to 8; for example,
        /// "A-A-Cg" gives three years. The years are queued and the Rotations and RotationData
        /// tables written. Finally the list is reloaded and the new name selected. Setting the
        /// selection in code does not raise SelectionChangeCommitted, so the grids keep the years
        /// built here.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            SaveRotationApps(GridDataSourceApps);
            String newname = getRotationName("");
            if (newname.Length == 0)
                return;

            FarmID = GetData.Data.getFarmID();
            try
            {
                Rotations newRot = new Rotations();
                // The ID is set here so the years below can point at the rotation before it is
                // saved.
                newRot.ID = Guid.NewGuid();
                newRot.farmID = FarmID;
                newRot.Name = newname;
                SaveRotationName(newRot);

                // Clear current rotation editor grids
                GridDataSource.Clear();
                GridDataSourceApps.Clear();
                List<string> cropList = parseCrops(newname);
                int count = 0;
                foreach (String str in cropList)
                {
                    RotationData rotationData = new RotationData();
                    rotationData.rotationID = newRot.ID;
                    rotationData.farmID = FarmID;
                    rotationData.Crop = str;
                    rotationData.RotYear = ++count;
                    GridDataSource.Add(rotationData);
                    // Stops at 8 years, the rotation limit used throughout the editor.
                    if (GridDataSource.Count >= 8)
                    {
                        break;
                    }
                }
                BindGrids(true, true);
                foreach (RotationData rd in GridDataSource)
                    UpdateData.Data.AddToList(rd, true);
                UpdateData.Data.SaveToDatabase(typeof(Rotations));
                UpdateData.Data.SaveToDatabase(typeof(RotationData));
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("RotationEditorDlg - " + ex.Message); 
            }
            finally
            {
                getRotationNamesList(FarmID);

                int xx = comboBoxRotations.Items.IndexOf(newname);
                if (xx >= 0)
                {
                    comboBoxRotations.SelectedItem = comboBoxRotations.Items[xx];
                    comboBoxRotations.Text = comboBoxRotations.SelectedItem.ToString();
                }
            }
        }
        /// <summary>
        /// Splits a rotation name on '-' into crop names. A piece containing '[' starts a group
        /// that is joined back with '-' until a piece containing ']', so "A-[X-Y]-Cg" gives "A",
        /// "[X-Y]" and "Cg". Each piece is normalized by getCaseSensitiveAbbreviation and looked
        /// up. Pieces with no matching crop give an empty name, which is kept when AllowNoCrop is
        /// true.
        /// </summary>
        private List<string> parseCrops(String theName)
        {
            List<string> resultAbbr = new List<string>();
            String[] abbrs = theName.Split('-');
            int group = -1;
            foreach (String abbr in abbrs)
            {
                if(group >= 0)
                {
                    resultAbbr[group] = resultAbbr[group] + "-" + abbr;
                    if (abbr.Contains("]"))
                        group = -1;
                }
                else if (abbr.Contains("["))
                {
                    group = resultAbbr.Count;
                    resultAbbr.Add(abbr);
                }
                else
                    resultAbbr.Add(abbr);
            }
            List<String> nameList = new List<string>();
            foreach (String abbr in resultAbbr)
            {
                String sym = getCaseSensitiveAbbreviation(abbr);
                String name = GetLookup.Data.getCropNameFromAbbrev(sym);
                if (!name.Equals(""))
                    nameList.Add(name);
                else if (AllowNoCrop)
                    nameList.Add(name);
            }
            return nameList;
        }

        /// <summary>
        /// Returns the canonical casing of a known crop abbreviation, and any other text unchanged.
        /// "Cs" and "Cs18" map to "Csl" and "Csl18". The checks run in sequence, so "cs" becomes
        /// "Csl", then matches the "Csl" test and stays "Csl".
        /// </summary>
        private String getCaseSensitiveAbbreviation(String sym)
        {
            //  "A", "AB", "ABs", "ABsls", "ABfk", "AGfk", "AGs", "AGsls", "Asls", "Cg", "Cg18", "Cg18s", "Cgbs", "Cs", "Cs18", "Csl", 
            // "Csl18", "Og", "OgABs", "OgAGs", "OgAs", "Wsg", "Wwg"
            if (sym.Equals("A", StringComparison.OrdinalIgnoreCase))
                sym = "A";
            if (sym.Equals("AB", StringComparison.OrdinalIgnoreCase))
                sym = "AB";
            if (sym.Equals("ABs", StringComparison.OrdinalIgnoreCase))
                sym = "ABs";
            if (sym.Equals("ABsls", StringComparison.OrdinalIgnoreCase))
                sym = "ABsls";
            if (sym.Equals("ABfk", StringComparison.OrdinalIgnoreCase))
                sym = "ABfk";
            if (sym.Equals("AGfk", StringComparison.OrdinalIgnoreCase))
                sym = "AGfk";
            if (sym.Equals("AGs", StringComparison.OrdinalIgnoreCase))
                sym = "AGs";
            if (sym.Equals("AGsls", StringComparison.OrdinalIgnoreCase))
                sym = "AGsls";
            if (sym.Equals("Asls", StringComparison.OrdinalIgnoreCase))
                sym = "Asls";
            if (sym.Equals("Cg", StringComparison.OrdinalIgnoreCase))
                sym = "Cg";
            if (sym.Equals("Cg18", StringComparison.OrdinalIgnoreCase))
                sym = "Cg18";
            if (sym.Equals("Cg18s", StringComparison.OrdinalIgnoreCase))
                sym = "Cg18s";
            if (sym.Equals("Cgbs", StringComparison.OrdinalIgnoreCase))
                sym = "Cgbs";
            if (sym.Equals("Cs", StringComparison.OrdinalIgnoreCase))
                sym = "Csl";
            if (sym.Equals("Cs18", StringComparison.OrdinalIgnoreCase))
                sym = "Csl18";
            if (sym.Equals("Csl", StringComparison.OrdinalIgnoreCase))
                sym = "Csl";
            if (sym.Equals("Csl18", StringComparison.OrdinalIgnoreCase))
                sym = "Csl18";
            if (sym.Equals("Og", StringComparison.OrdinalIgnoreCase))
                sym = "Og";
            if (sym.Equals("OgABs", StringComparison.OrdinalIgnoreCase))
                sym = "OgABs";
            if (sym.Equals("OgAGs", StringComparison.OrdinalIgnoreCase))
                sym = "OgAGs";
            if (sym.Equals("OgAs", StringComparison.OrdinalIgnoreCase))
                sym = "OgAs";
            if (sym.Equals("Wsg", StringComparison.OrdinalIgnoreCase))
                sym = "Wsg";
            if (sym.Equals("Wwg", StringComparison.OrdinalIgnoreCase))
                sym = "Wwg";
            return sym;
        }
        #endregion

        #region buttonCopyRotation_Click
        /// <summary>
        /// Copies the selected rotation under a new name. The current name, years and applications
        /// are saved first. The rotation, each year, and each year's stored applications are then
        /// copied with new IDs, with the applications linked to their new year. The copies replace
        /// the grid lists, are saved and added to the list, and the new name is selected. Calling
        /// the combo handler then reloads the grids from the store.
        /// </summary>
        private void buttonCopyRotation_Click(object sender, EventArgs e)
        {
            int ii = comboBoxRotations.SelectedIndex;
            if (ii < 0 || ii >= RotationNamesList.Count)
                return;
            String currentText = comboBoxRotations.Text;
            // The prompt starts with the current name, which getRotationName rejects as existing,
            // so the user must change it.
            String newname = getRotationName(currentText);
            if (newname.Length == 0)
                return;

            FarmID = GetData.Data.getFarmID();
            // Save the current stuff!
            Rotations newRot = RotationNamesList[ii];
            SaveRotationName(newRot);
            SaveRotationData(GridDataSource);
            SaveRotationApps(GridDataSourceApps);
            // Create copies w/different guids
            Rotations duplicatedRotation = new Rotations();
            Classes.CopyTo(newRot, duplicatedRotation);
            duplicatedRotation.ID = Guid.NewGuid();
            duplicatedRotation.farmID = FarmID;
            duplicatedRotation.Name = newname;
            newRot = duplicatedRotation;
            // Copy all the existing stuff
            List<RotationData> rdList = new List<RotationData>();
            List<RotationApps> raList = new List<RotationApps>();
            foreach (RotationData rd in GridDataSource)
            {
                // Copy 'rd' to 'newRd'
                RotationData newRd = new RotationData();
                Classes.CopyTo(rd, newRd);
                // Assign new guids
                newRd.ID = Guid.NewGuid();
                newRd.farmID = FarmID;
                newRd.rotationID = newRot.ID;
                rdList.Add(newRd);

                // Applications are read from the store rather than the grid, so every year's
                // applications are copied; the save above puts the shown year's edits in the store
                // first.
                List<RotationApps> srcApps = GetData.Data.getRotationAppsList(FarmID, rd.rotationID, rd.ID);
                foreach (RotationApps ra in srcApps)
                {
                    RotationApps newRa = new RotationApps();
                    Classes.CopyTo(ra, newRa);
                    newRa.ID = Guid.NewGuid();
                    newRa.farmID = FarmID;
                    newRa.rotationID = newRot.ID;
                    newRa.rotYearID = newRd.ID;
                    raList.Add(newRa);
                }
            }
            // Bind the grids
            GridDataSource.Clear();
            foreach (RotationData rdt in rdList)
            {
                GridDataSource.Add(rdt);
            }

            GridDataSourceApps.Clear();
            foreach (RotationApps rat in raList)
            {
                GridDataSourceApps.Add(rat);
            }

            dataGridViewData.CurrentCell = null;

            // Save the current stuff!
            SaveRotationName(newRot);
            SaveRotationData(GridDataSource);
            SaveRotationApps(GridDataSourceApps);
            RotationNamesList.Add(newRot);
            DataAccess.Data.Save();

            comboBoxRotations.Refresh();
            comboBoxRotations.SelectedItem = newname;
            comboBoxRotations_SelectedItemCommited(sender, e);
        }
        #endregion
        #region buttonDeleteRotation_Click
        /// <summary>
        /// Deletes the selected rotation, then selects the entry now at the same index, or the one
        /// before when the last entry was deleted. For example, deleting index 2 of three leaves
        /// two and selects index 1. The grids are then reloaded. Nothing is reselected when the
        /// delete was refused or failed.
        /// </summary>
        private void buttonDeleteRotation_Click(object sender, EventArgs e)
        {
            int ii = comboBoxRotations.SelectedIndex;
            if (ii < 0 || ii >= RotationNamesList.Count)
                return;
            Rotations rot = RotationNamesList[ii];
            int save = DeleteRotationName(rot);
            // Refresh the combobox
            comboBoxRotations.SelectedItem = null;
            comboBoxRotations.SelectedIndex = -1;
            comboBoxRotations.Refresh();
            if (save > 0)
            {
                if (ii >= RotationNamesList.Count)
                    ii--;
                if(ii >= 0 && ii < RotationNamesList.Count)
                {
                    comboBoxRotations.SelectedItem = comboBoxRotations.Items[ii];
                    comboBoxRotations.SelectedIndex = ii;
                }
                comboBoxRotations_SelectedItemCommited(comboBoxRotations,null);
            }
        }
        #endregion
        #region buttonGrazingEstimator_Click
        /// <summary>
        /// Brings the estimator forward if it is open. Otherwise it initializes the estimator for
        /// the current crop year and shows it modeless, owned by this form.
        /// </summary>
        private void buttonGrazingEstimator_Click(object sender, EventArgs e)
        {
            if (grazingEstimatorDlg.Visible)
                grazingEstimatorDlg.BringToFront();
            else
            {
                int year = DateTimeUtil.getCropYear();
                grazingEstimatorDlg.Init(year);
                grazingEstimatorDlg.StartPosition = FormStartPosition.CenterParent;
                grazingEstimatorDlg.Show(this);
            }
        }
        #endregion
        #endregion

        #region dataGridViewData_DataError
        /// <summary>
        /// Suppresses the grid's error dialog and exception for every data error in the years grid,
        /// cancelling the change.
        /// </summary>
        private void dataGridViewData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Intercept the error to prevent the default error dialog.
            DataGridView thisGrid = (DataGridView)sender;
            DataGridViewCell cell = thisGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            int cc = e.ColumnIndex;

            e.ThrowException = false;
            e.Cancel = true;
            e.ThrowException = false;
        }
        #endregion

            #region dataGridView_CurrentCellDirtyStateChanged
            /// <summary>
            /// Shared by both grids. A dirty current cell is handed to
            /// GridControl.commitComboOrCheckBoxCell with an empty column list. The handler returns
            /// at once while DisableDirtyCell is set or no cell is current.
            /// </summary>
            private void dataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
            {
                if (DisableDirtyCell)
                    return;
                DataGridView control = sender as DataGridView;
                if (control.CurrentCell == null)
                    return;
                if (control.Equals(ColumnSpreadMethod.Index))
                {
                    int cc = control.CurrentCell.ColumnIndex;
                    int rr = control.CurrentCell.RowIndex;
                    if ((cc.Equals(ColumnSeason.Index) || cc.Equals(ColumnSpreadMethod.Index)))
                    {
                        control.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }
                }
                if (control.IsCurrentCellDirty)
                {
                    List<int> ComboBoxColumns = new List<int>();
                    Boolean state = GridControl.commitComboOrCheckBoxCell(control, ComboBoxColumns);
                }
            }
            #endregion

                #region RotationEditor_BindingContextChanged
                // This event triggers after all the controls are bound, so populate the data grid
                private void dataGridViewData_BindingContextChanged(object sender, EventArgs e)
                {
                    // Builds the yield-goal and tillage cells on the first bind; on later binds
                    // BindDataGrid builds them itself.
                    loadCropsGrid();
                }
                #endregion

                #region RotationEditor_RowEnter
                //  This is the event for the data grid
                // When changing the crop year, reset the application list
                private void dataGridViewData_RowEnter(object sender, DataGridViewCellEventArgs e)
                {
                    // Entering a year row saves the shown applications, empties the applications
                    // grid and loads the entered year's applications, then retitles the panel and
                    // rebinds. A year cell that is empty, not a number, or outside 0..8 leaves the
                    // applications grid empty.
                    if (!Initialized)
                        return;
                    int ii = e.RowIndex;
                    if (ii < 0 || ii >= dataGridViewData.Rows.Count)
                        return;
                    SaveRotationApps(GridDataSourceApps);
                    // The current cell is dropped before the rows under it are cleared.
                    dataGridViewApps.CurrentCell = null;
                    GridDataSourceApps.Clear();

                    int yr = -1;
                    if (dataGridViewData.Rows[ii].Cells[ColumnYear.Index].Value == null)
                        return;
                    if (!int.TryParse(dataGridViewData.Rows[ii].Cells[ColumnYear.Index].Value.ToString(), out yr))
                        return;
                    if (yr < 0 || yr > 8)
                        return;
                    Guid rotYearID = GridDataSource[ii].ID;
                    getRotationAppsList(FarmID, rotYearID);
                    UpdateAppLabel(ii);
                    BindGrids(false, true);
                }
                #endregion

                #region Data_EditingControlShowing
                /// <summary>
                /// Wired to the applications grid's editing control. Combo editors are owner-drawn
                /// so cmb_DrawItem can show a tool tip with the full item text. Removing the
                /// handler first keeps it from being added twice when the grid reuses the same
                /// editor.
                /// </summary>
                private void dataGridViewData_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
                {
                    if (e.Control is ComboBox)
                    {
                        ComboBox cmb = e.Control as ComboBox; 
                        cmb.DrawMode = DrawMode.OwnerDrawFixed;
                        
                        cmb.DrawItem -= new DrawItemEventHandler(cmb_DrawItem);
                        cmb.DrawItem += new DrawItemEventHandler(cmb_DrawItem);
                    }
                }

                /// <summary>
                /// Draws one item and shows the tool tip for the selected item, centred
                /// horizontally and half an item height above it. For example, bounds at x 0, y 40,
                /// width 200, height 20 give the point 100, 30 in the combo.
                /// </summary>
                private void cmb_DrawItem(object sender, DrawItemEventArgs e)
                {
                    if (e.Index < 0)
                        return;

                    // Get the ComboBox being sent the DrawItem event which is the source of this event
                    ComboBox cmb = sender as ComboBox;

                    // Get the text corresponding to the Items property index value 
                    // which is specified by the e.Index property.
                    string displayText = cmb.GetItemText(cmb.Items[e.Index]);

                    // Draw the background of the item.
                    e.DrawBackground();

                    // Draw the actual item's text using the DrawString method on the Graphics object supplied by the PaintEventsArgswhich in this case is the 'e' object
                    using (SolidBrush sb = new SolidBrush(e.ForeColor))
                    {
                        e.Graphics.DrawString(displayText, e.Font, sb, e.Bounds);
                    }
                    if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    {
                        int xx = e.Bounds.X + e.Bounds.Width / 2;
                        int yy = e.Bounds.Y - e.Bounds.Height / 2;
                        toolTip1.Show(displayText, cmb, xx, yy);
                    }
                    else
                    {
                        toolTip1.Hide(cmb);
                    }
                    // Draw the focus rectangle if the mouse hovers over an item.
                    e.DrawFocusRectangle();
                }

                /// <summary>
                /// When a crop is picked in the years grid's combo editor, rebuilds the row's
                /// yield-goal and tillage cells for that crop, then stores the crop in the cell.
                /// </summary>
                private void DataCrop_SelectionChangeCommitted(object sender, EventArgs e)
                {
                    DataGridView control = dataGridViewData;
                    DataGridViewCell cell0 = control.CurrentCell;
                    if (cell0 == null)
                        return;
                    int cc = control.CurrentCell.ColumnIndex;
                    int rr = control.CurrentCell.RowIndex;
                    if (cc < 0 || rr < 0 || rr >= control.RowCount)
                        return;

                    ComboBox cbo = (ComboBox)sender;

                    String theValue = cbo.Text;
                    DataGridViewRow row = control.Rows[rr];
                    if (cc == ColumnCrop.Index)
                    {
                        String yieldValue = "";
                        if (row.Cells[ColumnYieldGoal.Index].Value != null)
                            yieldValue = row.Cells[ColumnYieldGoal.Index].Value.ToString();
                        yieldValue = setYieldGoal(theValue, yieldValue, rr);
                        String tillValue = "";
                        if (row.Cells[ColumnTillage.Index].Value != null)
                            tillValue = row.Cells[ColumnTillage.Index].Value.ToString();
                        tillValue = setTillage(theValue, tillValue, rr);
                        control.CurrentCell.Value = theValue;
                    }
                }
                #endregion

                #region dataGridViewData_CellValueChanged
                /// <summary>
                /// Applications are updated in 'RowEnter'
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                private void dataGridViewData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
                {
                    // Only crop changes do work here. A blank crop becomes the first selected crop
                    // starting with "Corn", or else the first selected crop. With more than one
                    // year, the crop is checked against its neighbours by isBadCropSequence and
                    // any message is shown, but the crop is kept. Then the yield-goal and tillage
                    // cells are rebuilt and the data saved. DisableDirtyCell and the detached
                    // handler keep these writes from re-entering.
                    if (DisableDirtyCell)
                        return;
                    DataGridView control = (DataGridView)sender;

                    if (GridDataSource == null)
                        return;

                    DataGridViewCell control0;
                    if (!GridControl.isValidGridRowColunmCell(control, e.RowIndex, e.ColumnIndex, GridDataSource.Count, out control0))
                        return;

                    int cc = e.ColumnIndex;
                    int rr = e.RowIndex;
                    int maxRow = control.Rows.Count;

                    DataGridViewRow row;
                    try
                    {
                        row = control.Rows[rr];
                    }
                    catch (Exception ex)
                    {
                        Syslog.Log.WriteEntry(ex.Message, "RotationEditorDlg dataGridViewData_CellValueChanged()"
                            , Syslog.Log.Error);
                        return;
                    }

                    DisableDirtyCell = true;

                    enableCellValueChangedData(false);

                    try
                    {
                        String valueCell0 = "";
                        if (control0.Value != null)
                            valueCell0 = control0.Value.ToString();
                        if (cc == ColumnCrop.Index)
                        {
                            if (String.IsNullOrWhiteSpace(valueCell0))
                            {
                                valueCell0 = "Corn grain";
                                int ii = FarmsTab.Data.SelectedCropNames.FindIndex(c => c.StartsWith("Corn"));
                                if (ii < 0)
                                    if (FarmsTab.Data.SelectedCropNames.Count > 0)
                                        ii = 0;
                                if (ii >= 0)
                                    valueCell0 = FarmsTab.Data.SelectedCropNames[ii];
                                valueCell0 = FarmsTab.Data.SelectedCropNames[ii];
                                row.Cells[ColumnCrop.Index].Value = valueCell0;
                                GridDataSource[rr].Crop = valueCell0;
                            }
                            String errorString = "";
                            int prevIndex = rr - 1;
                            int postIndex = rr + 1;
                            String prevCrop = "";
                            String thisCrop = valueCell0;
                            String followCrop = "";
                            if (maxRow > 1)
                            {
                                if (prevIndex >= 0 && control.Rows[prevIndex].Cells[cc].Value != null)
                                    prevCrop = control.Rows[prevIndex].Cells[cc].Value.ToString();
                                if (postIndex < maxRow && control.Rows[postIndex].Cells[cc].Value != null)
                                    followCrop = control.Rows[postIndex].Cells[cc].Value.ToString();
                                // Year 1 has no previous crop and the last year has no following
                                // crop; each missing neighbour is passed as an empty string.
                                errorString = GetLookup.Data.isBadCropSequence(prevCrop, thisCrop, followCrop);
                                if (!String.IsNullOrWhiteSpace(errorString))
                                    TopMostMessageBox.Show(Location, errorString);
                            }
                            String yieldValue = "";
                            if (row.Cells[ColumnYieldGoal.Index].Value != null)
                                row.Cells[ColumnYieldGoal.Index].Value.ToString();
                            yieldValue = setYieldGoal(valueCell0, yieldValue, rr);

                            String tillValue = "";
                            if (row.Cells[ColumnTillage.Index].Value != null)
                                tillValue = row.Cells[ColumnTillage.Index].Value.ToString();
                            tillValue = setTillage(valueCell0, tillValue, rr);

                              
                            DataAccess.Data.Save();
                        }
                    }
                    catch (Exception ex)
                    {
                        String ss = "Exception:  " + ex.Message + ex.StackTrace;
                        Syslog.Log.WriteEntry(ss, "RotationEditorDlg::dataGridViewData_CellValueChanged", Syslog.Log.Error);
                    }
                    enableCellValueChangedData(true);
                    DisableDirtyCell = false;
                }
                #endregion

                #region dataGridView_CellClick
                /// <summary>
                /// In the years grid, a click on the yield goal of a crop with more than one yield
                /// goal opens the dual-yield dialog, unless the crop is a second-crop seeding. OK
                /// replaces the cell's single item and its value with the dialog's string.
                /// setYieldGoal made that cell a combo cell.
                /// </summary>
                private void dataGridViewData_CellClick(object sender, DataGridViewCellEventArgs e)
                {
                    DataGridView control = (DataGridView)sender;
                    DataGridViewCell control0 = control.CurrentCell;
                    if (control0 == null)
                        return;
                    int cc = e.ColumnIndex;
                    int rr = e.RowIndex;
                    if (cc < 0 || rr < 0 || rr >= control.RowCount)
                        return;

                    DataGridViewRow row = control.Rows[rr];
                    String sourceValue = "";
                    if (control0.Value != null)
                        sourceValue = control0.Value.ToString();
                    if (sender == dataGridViewData)
                    {
                        if (cc == ColumnYieldGoal.Index)
                        {
                            String cropValue = "";
                            if (row.Cells[ColumnCrop.Index].Value != null)
                                cropValue = row.Cells[ColumnCrop.Index].Value.ToString();
                            String mainYield = "";
                            String fallYield = "";
                            int yieldcount = GetLookup.Data.getA2809Crops(cropValue, out mainYield, out fallYield);
                            if (Parsers.Data.isEmptyOrNone(fallYield))
                                fallYield = "";
                            Boolean isSecondCropSeeding = GetLookup.Data.IsSecondCropSeeding(cropValue);
                            // First yield goal will be established by crop value changed event
                            if (yieldcount > 1 && !isSecondCropSeeding)
                            {
                                String yieldValue = "";
                                if (row.Cells[ColumnYieldGoal.Index].Value != null)
                                    yieldValue = row.Cells[ColumnYieldGoal.Index].Value.ToString();
                                List<String> list2 = new List<String>();
                                int year = DateTimeUtil.getCropYear();
                                List<String> list = GetLookup.Data.fillYieldGoalList(year, cropValue, out list2);
                                
                                DialogDualCropYield dlg = new DialogDualCropYield(mainYield, fallYield, yieldValue, list, list2);
                                dlg.StartPosition = FormStartPosition.CenterParent;
                                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                                {
                                    DataGridViewComboBoxCell cell = row.Cells[ColumnYieldGoal.Index] as DataGridViewComboBoxCell;
                                    cell.Items.Clear();
                                    cell.Items.Add(dlg.YGStr);
                                    row.Cells[ColumnYieldGoal.Index].Value = dlg.YGStr;
                                }
                                dlg.Dispose();
                            }
                        }
                    }
                    else
                    {
                        // The branch for another grid mirrors dataGridViewApps_CellClick: a blank
                        // class takes the first class offered, and a click on the rate of a solid
                        // biosolid source opens the biosolid rate calculator.
                        if (cc == ColumnClass.Index)
                        {
                            // Not yet enabled
                            if (ColumnClass.Items.Count == 0)
                                return;
                            String valueCell0 = "";
                            if (control.Rows[rr].Cells[cc].Value != null)
                                valueCell0 = control.Rows[rr].Cells[cc].Value.ToString();
                            if (String.IsNullOrWhiteSpace(valueCell0))
                            {
                                valueCell0 = ColumnClass.Items[0].ToString();
                                GridDataSourceApps[rr].SourceClass = valueCell0;
                            }
                        }
                        if (cc == ColumnRate.Index)
                        {
                            NutrientSources ns = GetData.Data.getNutrientSource(GridDataSourceApps[rr].farmID, GridDataSourceApps[rr].sourceID);
                            Boolean isBiosolid = Lists.Data.ManureBiosolidGroups.ContainsKey(ns.nutrientType);
                            if (ns.IsSolid && isBiosolid)
                            {
                                BiosolidSources bs = GetData.Data.getBiosolidSource(ns.ID, ns.CropYear);
                                if (bs != null)
                                {
                                    // The calculator gets a one-acre field named "general" and an
                                    // application covering 100 percent of the field with the row's
                                    // rate. OK stores the calculated rate. With percent solids at
                                    // or below 0.01, a message is shown instead.
                                    Fields fld = new Fields();
                                    fld.Name = "general";
                                    fld.Acres = 1.0;
                                    if (!fld.ID.Equals(Guid.Empty))
                                    {
                                        if (bs.PctSolids <= 0.01)
                                        {
                                            TopMostMessageBox.Show(Location, "The Biosolid Rate calculator is not available until you\r\n" +
                                                "\r\ncompete the analysis on the Nutrient Sources screen.");
                                        }
                                        else
                                        {
                                            NutrientApps na = new NutrientApps();
                                            na.Rate = GridDataSourceApps[rr].Rate;
                                            na.PercentOfField = 100; // This is not used as interals, but must be good
                                            DialogBiosolidTonsCalc dlg = new DialogBiosolidTonsCalc(fld, ns, bs, na);
                                            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                                            {
                                                GridDataSourceApps[rr].Rate = dlg.applicationUnitsRate;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

            #region buttonAddCrop_Click
            /// <summary>
            /// Adds a year to the selected rotation, up to 8. With a current row, the new year
            /// copies that row's properties under a new ID and is inserted after it, or appended
            /// when the current row is last; without one, it is appended with an empty crop. Years
            /// are then renumbered from 1 and saved. For example, with years 1, 2, 3 and the first
            /// row current, the new year becomes 2, and the old 2 and 3 become 3 and 4.
            /// </summary>
            private void buttonAddCrop_Click(object sender, EventArgs e)
            {     
                if (GridDataSource.Count >= 8)
                {
                    string errmsg = "A rotation may not exceed " + 8.ToString() + " years.";
                    TopMostMessageBox.Show(Location, errmsg);
                    return;
                }
                int selectedRow = comboBoxRotations.SelectedIndex;
                if (selectedRow < 0 || selectedRow >= RotationNamesList.Count)
                    return;

                FarmID = GetData.Data.getFarmID();
                Rotations newRot = RotationNamesList[selectedRow];
                RotationData newRd = new RotationData();
                newRd.ID = Guid.NewGuid();
                newRd.farmID = FarmID;
                newRd.rotationID = newRot.ID;
                if (AllowNoCrop)
                    newRd.Crop = "";
                else
                    newRd.Crop = CropNamesList[0];

                int valRR = -1;
                if (dataGridViewData.CurrentCell != null)
                {
                    valRR = dataGridViewData.CurrentCell.RowIndex;
                    if (valRR >= 0)
                    {
                        // Copy the selected crop properties to the new crop
                        Classes.CopyTo(GridDataSource[valRR], newRd);
                        newRd.ID = Guid.NewGuid();
                    }
                    // Insert the new crop after the selected crop
                    if (valRR >= 0 && valRR < GridDataSource.Count - 1)
                    {
                        // Inserting at the next index places the new year directly after the
                        // current one.
                        valRR++;
                        GridDataSource.Insert(valRR, newRd);
                    }
                    else
                    {
                        GridDataSource.Add(newRd);
                        valRR = GridDataSource.Count - 1;
                    }
                }
                else
                {
                    GridDataSource.Add(newRd);
                    valRR = GridDataSource.Count - 1;
                }

                // Queued once here, and again with the whole list after renumbering.
                SaveRotationData(newRd);
                int count = 0;
                foreach (RotationData theRd in GridDataSource)
                    theRd.RotYear = ++count;
                SaveRotationData(GridDataSource);
                loadCropsRow(valRR);
                // A single year needs a full rebind; otherwise only the new row's cells are
                // rebuilt.
                if (GridDataSource.Count > 1)
                    loadCropsRow(valRR);
                else
                    BindGrids(true, false);

                dataGridViewData.CurrentCell = dataGridViewData.Rows[valRR].Cells[ColumnCrop.Index];
                dataGridViewRefresh(true, false);
            }
            #endregion

            #region buttonDeleteCrop_Click
            /// <summary>
            /// Deletes the current year after an optional confirmation and renumbers the rest. It
            /// saves them, keeps the cursor on the same row index if that row still exists, and
            /// re-enables adding while there are fewer than 8 years.
            /// </summary>
            private void buttonDeleteCrop_Click(object sender, EventArgs e)
            {
                if (dataGridViewData.CurrentRow != null)
                {
                    int rr = dataGridViewData.CurrentRow.Index;
                    if (rr >= 0 && GridDataSource.Count > rr)
                    {
                        RotationData rd = GridDataSource[rr];
                        if (SnapPlusSettings.ConfirmDelete)
                        {
                            if (rd == null)
                            {
                                TopMostMessageBox.Show(Location, "No rotation year is selected.");
                                return;
                            }
                            DialogResult dr = TopMostMessageBox.Show(Location, "Delete rotation year: " + rd.RotYear.ToString() + "\r\nProceed?"
                                , "Confirm delete.", MessageBoxButtons.YesNo);

                            if (dr != System.Windows.Forms.DialogResult.Yes)
                                return;
                        }
                        if(DeleteRotationData(rd) < 0)
                            return;

                        int count = 0;
                        foreach (RotationData theRd in GridDataSource)
                            theRd.RotYear = ++count;
                        SaveRotationData(GridDataSource);
                        if (rr < GridDataSource.Count)
                            dataGridViewData.CurrentCell = dataGridViewData.Rows[rr].Cells[ColumnCrop.Index];

                        buttonAddCrop.Enabled = (GridDataSource.Count < 8);
                        dataGridViewRefresh(false, false);

                    }
                }
            }
            #endregion
        #endregion

        #region Applications

        #region dataGridViewApps_BindingContextChanged
        // This event triggers after all the controls are bound, so populate the data grid
        private void dataGridViewApps_BindingContextChanged(object sender, EventArgs e)
        {
            // Builds the application rows' cells on the first bind; on later binds
            // BindApplicationsGrid builds them.
            loadApplicationsGrid();
        }
        #endregion

        #region dataGridViewApps_DataError
        /// <summary>
        /// Suppresses grid exceptions, and errors in columns other than rate are cancelled. For the
        /// rate, the typed text is checked: text that is not a number, is 0 or less, or is 1000 or
        /// more cancels the edit. So "1200", "0" and "abc" all revert to the old value; other
        /// values are left to the grid.
        /// </summary>
        private void dataGridViewApps_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView thisGrid = (DataGridView)sender;
            DataGridViewCell cell = thisGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            int cc = e.ColumnIndex;

            e.ThrowException = false;
            if (cc != ColumnRate.Index)
            {
                e.Cancel = true;
                e.ThrowException = false;
            }
            else
            {
                String columnName = thisGrid.Columns[e.ColumnIndex].HeaderText;
                String variable = "";
                String trialValue = "";
                try
                {
                    if (cell.Value != null)
                        variable = cell.Value.ToString();
                    if (cell.EditedFormattedValue != null)
                        trialValue = cell.EditedFormattedValue.ToString();
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry("Error in data: " + ex.StackTrace,
                        DebugLevel, Syslog.Log.Warning);
                    return;
                }
                String errorMsg = "";
                if (cc == ColumnRate.Index)
                {
                    // the range 0 .. 1000
                    double dVariable = 0.0;
                    if (!double.TryParse(trialValue, out dVariable))
                    {
                        errorMsg = columnName + " invalid entry. Enter value >= 0.0";
                    }
                    else if (dVariable <= 0.0)
                    {
                        errorMsg = columnName + " out of range. Enter value >= 0.0";
                    }
                    else if (dVariable >= 1000.0)
                    {
                        errorMsg = columnName + " out of range. Enter value < 1,000";
                    }
                }
                if (!String.IsNullOrWhiteSpace(errorMsg))
                {
                    thisGrid.CancelEdit();
                }
            }
        }
        #endregion

        #region dataGridViewApps_RowEnter
        private void dataGridViewApps_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView control = (DataGridView)sender;
            if (control.CurrentRow == null)
                return;
            int rr = control.CurrentRow.Index;
            if (rr < 0 || rr >= control.RowCount)
                return;
        }
        #endregion
            #region cmb_AppsClass
            /// <summary>
            /// Runs after a class or source is picked in an applications combo editor. A new class
            /// takes the first manure name for classes containing "Manure", else the first
            /// fertilizer name, and the row is rebuilt with method 1 and a new area cell. A new
            /// source name is resolved with the row's stored method.
            /// </summary>
            private void AppsClass_SelectionChangeCommitted(object sender, EventArgs e)
            {
                DataGridView control = dataGridViewApps;
                DataGridViewCell cell0 = control.CurrentCell;
                if (cell0 == null)
                    return;

                int cc = control.CurrentCell.ColumnIndex;
                int rr = control.CurrentCell.RowIndex;
                if (cc < 0 || rr < 0 || rr >= control.RowCount)
                    return;

                ComboBox cbo = (ComboBox)sender;

                String theValue = cbo.Text;
                DataGridViewRow row = control.Rows[rr];
                
                if (cc == ColumnClass.Index)
                {
                    // The editor's text is stored first, so the rebuild reads the new class.
                    control.CurrentCell.Value = theValue;
                    String theName;
                    if (theValue.Contains("Manure"))
                        theName = defaultManureNames[0];
                    else
                        theName = defaultFertilizerNames[0];
                    setClassName(theValue, theName, rr);
                    setSourceName(theValue, theName, 1, rr);        // Default to incorporated
                    setAcresCode(theValue, rr, ColumnSelectAcres.Index);
                }
                else if (cc == ColumnSourceName.Index)
                {
                    control.CurrentCell.Value = theValue;
                    RotationApps app = GridDataSourceApps[rr];
                    String classValue = "";
                    if (row.Cells[ColumnClass.Index].Value != null)
                        classValue = row.Cells[ColumnClass.Index].Value.ToString();
                    String nameValue = "";
                    if (row.Cells[ColumnSourceName.Index].Value != null)
                        nameValue = row.Cells[ColumnSourceName.Index].Value.ToString();
                    int methodCode = app.SpreadMethod;
                    setSourceName(classValue, theValue, methodCode, rr);
                }
            }

            /// <summary>
            /// Applies an edit in the applications grid. The row is first replaced by the stored
            /// application with its ID, or the one for its rotation and year, so the change lands
            /// on the stored object. Then, by column: class rebuilds source name and area; source
            /// rebuilds source and spread method; spread method stores its code; season stores its
            /// code and rebuilds method and area; rate parses the number; area stores its code. The
            /// rate is then formatted and RotationApps saved.
            /// </summary>
            private void dataGridViewApps_CellValueChanged(object sender, DataGridViewCellEventArgs e)
            {
                if (DisableDirtyCell)
                    return;
                DataGridView control = (DataGridView)sender;

                if (GridDataSourceApps == null)
                    return;

                DataGridViewCell control0;
                if (!GridControl.isValidGridRowColunmCell(control, e.RowIndex, e.ColumnIndex, GridDataSourceApps.Count, out control0))
                    return;

                int cc = e.ColumnIndex;
                int rr = e.RowIndex;
                enableCellValueChangedApps(false);
                DisableDirtyCell = true;
                // The dirty-state, validation and value-changed handlers are detached while cells
                // are written, and reattached in finally.
                dataGridViewApps.CurrentCellDirtyStateChanged -= new EventHandler(dataGridView_CurrentCellDirtyStateChanged);
                dataGridViewApps.CellValidated -= new DataGridViewCellEventHandler(dataGridViewApps_CellValidated);
                dataGridViewApps.CellValueChanged -= new DataGridViewCellEventHandler(dataGridViewApps_CellValueChanged);
                try
                {
                    Guid farmID = GetData.Data.getFarmID();
                    RotationApps dbApp = GetData.Data.getRotationAppByID(farmID, GridDataSourceApps[rr].ID);
                    if (dbApp == null)
                    {
                        Guid rotID = GridDataSourceApps[rr].rotationID;
                        Guid rotyearID = GridDataSourceApps[rr].rotYearID;
                        dbApp = GetData.Data.getRotationApp(farmID, rotID, rotyearID);
                    }
                    if (dbApp != null)
                        GridDataSourceApps[rr] = dbApp;

                    String value = control0.Value.ToString();
                    DataGridViewRow row = control.Rows[rr];

                    String classValue = "";
                    if (row.Cells[ColumnClass.Index].Value != null)
                        classValue = row.Cells[ColumnClass.Index].Value.ToString();
             
                    if (cc == ColumnClass.Index)
                    {
                        // SOURCE CLASS
                        if (classValue.Equals(1) && GridDataSourceApps[rr].SeasonCode.Equals(1))
                        {
                            enableCellValueChangedApps(false);
                            GridDataSourceApps[rr].SeasonCode = (int)SEASON.Spring;
                            GridDataSourceApps[rr].Season = Lists.Data.GetSeasonString((int)SEASON.Spring);
                            control.Rows[rr].Cells[ColumnSeason.Index].Value = GridDataSourceApps[rr].Season;
                            enableCellValueChangedApps(true);
                        }
                        // A class change picks the class's first source and rebuilds the area
                        // cell.
                        UpdateSourceNames(rr, classValue);
                    }
                    if (cc == ColumnSourceName.Index)
                    {
                        String sourceValue = "";
                        if (row.Cells[ColumnSourceName.Index].Value != null)
                            sourceValue = row.Cells[ColumnSourceName.Index].Value.ToString();
                        // The typed source is resolved with the stored method, then the
                        // spread-method cell follows the current season and method texts.
                        setSourceName(classValue, value, GridDataSourceApps[rr].SpreadMethod, rr);
                        String seasonValue;
                        GridControl.getCellValueString(control.Rows[rr].Cells[ColumnSeason.Index], "", out seasonValue);
                        String spreadValue;
                        GridControl.getCellValueString(control.Rows[rr].Cells[ColumnSpreadMethod.Index], "", out spreadValue);
                        UpdateSpreadMethodCell(rr, seasonValue, spreadValue);
                    }
                    if (cc == ColumnSpreadMethod.Index)
                    {
                        UpdateSpreadMethodCode(rr, classValue, value);
                    }
                    if (cc == ColumnSeason.Index)
                    {
                        UpdateSeasonCode(rr, value);
                        String spreadValue;
                        GridControl.getCellValueString(control.Rows[rr].Cells[ColumnSpreadMethod.Index], "", out spreadValue);
                        UpdateSpreadMethodCell(rr, value, spreadValue);

                        // A winter manure row is set to spreadable acres with the area cell locked.
                        // Other seasons unlock the area cell.
                        if (GridDataSourceApps[rr].SourceClass.Contains("Manure"))
                        {
                            if (GridDataSourceApps[rr].SeasonCode.Equals(1))   // winter app
                            {
                                GridDataSourceApps[rr].AcresCode = (int)ValidAcresCodes.Spreadable;
                                DataGridViewComboBoxCell cell = control.Rows[rr].Cells[ColumnSelectAcres.Index] as DataGridViewComboBoxCell;
                                control.Rows[rr].Cells[ColumnSelectAcres.Index].Value = cell.Items[0].ToString();
                                control.Rows[rr].Cells[ColumnSelectAcres.Index].ReadOnly = true;
                            }
                            else
                                control.Rows[rr].Cells[ColumnSelectAcres.Index].ReadOnly = false;
                            RefreshControl(control, cc, rr);
                        }
                    }
                    double rate = 0;
                    if (cc == ColumnRate.Index)
                    {
                        if (rr < GridDataSourceApps.Count)
                            if (double.TryParse(value, out rate))
                                GridDataSourceApps[rr].Rate = rate;
                    }
                    if (cc.Equals(ColumnSelectAcres.Index))
                    {
                        int ss = GridDataSourceApps[rr].AcresCode;
                        int pp = Lists.Data.getSelectedAcresCode(value);
                        // Area text the list does not know (code -1) becomes the None option. A
                        // known text that differs from the stored code is stored and written back.
                        if (ss.Equals(-1) || pp.Equals(-1) || !ss.Equals(pp))
                        {
                            if (pp.Equals(-1))
                                pp = (int)ACRES.None;
                            value = Lists.Data.SelectedAcresOptionsStr[pp];
                            GridDataSourceApps[rr].AcresCode = pp;
                            control.Rows[rr].Cells[cc].Value = value;
                        }
                    }
                    // Every edit ends by rounding the rate and saving the RotationApps table.
                    setManureRateAndFormat(rr, cc);
                    DataAccess.Data.Save(typeof(RotationApps));
                }
                catch (Exception ex)
                {
                    String ss = "Exception:  " + ex.Message;
                    Syslog.Log.WriteEntry(ss, "RotationEditorDlg::dataGridViewApps_CellValueChanged", Syslog.Log.Error);
                }
                finally
                {
                    dataGridViewApps.CurrentCellDirtyStateChanged += new EventHandler(dataGridView_CurrentCellDirtyStateChanged);
                    dataGridViewApps.CellValidated += new DataGridViewCellEventHandler(dataGridViewApps_CellValidated);
                    dataGridViewApps.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewApps_CellValueChanged);
                }
                enableCellValueChangedApps(true);
                DisableDirtyCell = false;
            }
            #endregion

                #region GetSpreadMethod
                /// <summary>
                /// Opens the spread-method chooser for one row, with the list limited by class and
                /// season, and stores the code of the chosen method. Grazing rows always
                /// return the grazing method. A fertilizer row in winter gets an empty list. The
                /// season is read from the cell and written to the row first.
                /// </summary>
                private String getSpreadMethod(DataGridView control, DataGridViewCell thisCell, int rr, int cc)
                {
                    String cellValue;
                    if (thisCell == null)
                        return string.Empty;
                    if (thisCell.Value == null)
                        thisCell.Value = string.Empty;
                    cellValue = thisCell.Value.ToString();

                    String classType = Lists.Data.NutrientClassStr[2];
                    // Grazing rows return the grazing method text without touching the cell or the
                    // handlers.
                    if (GridDataSourceApps[rr].SourceClass.Equals(classType))
                    {
                        return Lists.Data.getSpreadingMethod((int)CT.Grazing, (int)SM.Grazing);
                    }
                    classType = Lists.Data.NutrientClassStr[1];
                    Boolean isFertilizer = GridDataSourceApps[rr].SourceClass.Equals(classType);
                    List<string> list = new List<String>();
                    enableCellValueChangedApps(false);
                    // month.Text is saved with crop month selection
                    String seasonValue = control.Rows[rr].Cells[ColumnSeason.Index].Value.ToString();
                    int seasonCode = Lists.Data.GetSeasonCode(seasonValue);
                    GridDataSourceApps[rr].SeasonCode = seasonCode;
                    GridDataSourceApps[rr].Season = seasonValue;
                    Boolean isWinter = GridDataSourceApps[rr].SeasonCode.Equals((int)SEASON.Winter);

                    if (isFertilizer)       // Fertilizer
                    {
                        if (isWinter)
                            list.Clear();
                        else
                            list = Lists.Data.fillSpreadMethodFertilizerList();
                    }
                    else      // Manure
                    {
                        list = Lists.Data.fillSpreadMethodManureList();
                        if (isWinter)
                        {
                            String incorp = Lists.Data.SpreadMethodManureStr[(int)SM.Incorporated];
                            int ii = list.FindIndex(f => f.Equals(incorp));
                            if (ii >= 0)
                            {
                                list.RemoveAt(ii);
                            }
                            incorp = Lists.Data.SpreadMethodManureStr[(int)SM.Injected];
                            ii = list.FindIndex(f => f.Equals(incorp));
                            if (ii >= 0)
                            {
                                list.RemoveAt(ii);
                            }
                        }
                    }
                    // A single allowed method is taken without the dialog, for example a Winter
                    // manure row whose list keeps one item after the two removals.
                    if (list.Count.Equals(1))
                    {
                        cellValue = list[0];
                    }
                    else
                    {
                        DialogComboBox dlg = new DialogComboBox(
                            GridDataSourceApps[rr].SourceClass, 
                            "Select spread method", cellValue, list, false);
                        // Cancel returns the old cell text and leaves the row unchanged.
                        if (!dlg.ShowDialog(this).Equals(System.Windows.Forms.DialogResult.OK))
                        {
                            enableCellValueChangedApps(true);
                            return cellValue;
                        }
                        cellValue = dlg.getResult();
                    }
                    // A result that is not in the list is returned but not stored.
                    int indx = list.FindIndex(f => f.Equals(cellValue));
                    if (indx >= 0)
                    {
                        GridDataSourceApps[rr].SpreadMethod = Lists.Data.getSpreadingMethod(isFertilizer ? (int)CT.Fertilizer : (int)CT.Manure, cellValue);
                        thisCell.Value = cellValue;
                    }
                    enableCellValueChangedApps(true);
                    RefreshControl(control, -1, rr);
                    return cellValue;
                }
                #endregion

                #region dataGridViewApps_CellClick
                /// <summary>
                /// Handles clicks in the applications grid. A null cell value is replaced by an
                /// empty string. The rest runs only in chooser mode: the spread-method cell opens
                /// the chooser, a blank class takes the first class offered, and a solid biosolid
                /// source's rate opens the biosolid calculator.
                /// </summary>
                private void dataGridViewApps_CellClick(object sender, DataGridViewCellEventArgs e)
                {
                    DataGridView control = (DataGridView)sender;
                    DataGridViewCell thisCell;
                    if (!GridControl.isValidGridRowColunmCell(control, e.RowIndex, e.ColumnIndex, out thisCell))
                        return;

                    int cc = e.ColumnIndex;
                    int rr = e.RowIndex;
                    if (thisCell.Value == null)
                        thisCell.Value = string.Empty;

                    if (!UseSpreadMethodDialogBox)
                        return;

                    if (cc.Equals(ColumnSpreadMethod.Index))
                    {
                        String ch = getSpreadMethod(control, thisCell, rr, cc);
                        return;
                    }
                    DataGridViewRow row = control.Rows[rr];
                    String value = thisCell.Value.ToString();
                    String colName = control.Columns[cc].Name;

                    if (cc == ColumnClass.Index)
                    {
                        // NOT YET
                        if (ColumnClass.Items.Count == 0)
                            return;
                        String valueCell0 = "";
                        if (control.Rows[rr].Cells[cc].Value != null)
                            valueCell0 = control.Rows[rr].Cells[cc].Value.ToString();
                        if (String.IsNullOrWhiteSpace(valueCell0))
                        {
                            valueCell0 = ColumnClass.Items[0].ToString();
                            GridDataSourceApps[rr].SourceClass = valueCell0;
                        }
                    }
                    else if (cc == ColumnRate.Index)
                    {
                        // Show the biosolid calculator if it's a biosolid source.
                        NutrientSources ns = GetData.Data.getNutrientSource(GridDataSourceApps[rr].farmID, GridDataSourceApps[rr].sourceID);
                        Boolean isBiosolid = Lists.Data.ManureBiosolidGroups.ContainsKey(ns.nutrientType);
                        if (ns.IsSolid && isBiosolid)
                        {
                            BiosolidSources bs = GetData.Data.getBiosolidSource(ns.ID, ns.CropYear);
                            if (bs != null)
                            {
                                Fields fld = new Fields();
                                fld.Name = "general";
                                fld.Acres = 1.0;
                                if (!fld.ID.Equals(Guid.Empty))
                                {
                                    if (bs.PctSolids <= 0.01)
                                    {
                                        TopMostMessageBox.Show(Location, "The Biosolid Rate calculator is not available until you\r\n" +
                                            "\r\ncompete the analysis on the Nutrient Sources screen.");
                                    }
                                    else
                                    {
                                        NutrientApps na = new NutrientApps();
                                        na.Rate = GridDataSourceApps[rr].Rate;
                                        na.PercentOfField = 100;
                                        DialogBiosolidTonsCalc dlg = new DialogBiosolidTonsCalc(fld, ns, bs, na);
                                        if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                                        {
                                            GridDataSourceApps[rr].Rate = dlg.applicationUnitsRate;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                #region buttonAddApp_Click
                /// <summary>
                /// Adds an application to the current year. Defaults come from the first manure
                /// source, else the first fertilizer source, else the first grazing source; with
                /// none, the user is told to define sources. When an application row is current,
                /// the new one copies it instead, under a new ID. It is inserted after the current
                /// row or appended, queued and saved, and its cells are built.
                /// </summary>
                private void buttonAddApp_Click(object sender, EventArgs e)
                {
                    DataGridView control = dataGridViewData;
                    if (control.CurrentRow == null)
                    {
                        string errmsg = "You must create at least one rotation year before adding an application.";
                        TopMostMessageBox.Show(Location, errmsg);
                        return;
                    }
                    int valRR = control.CurrentRow.Index;
                    if (valRR < 0)
                    {
                        string errmsg = "You must select a rotation year before adding an application.";
                        TopMostMessageBox.Show(Location, errmsg);
                        return;
                    }
                    
                    DataGridView control2 = dataGridViewApps;
                    int classIndex = control2.Columns["ColumnClass"].Index;
                    if (classIndex < 0)
                    {
                        string errmsg = "Unknown class column??";
                        TopMostMessageBox.Show(Location, errmsg);
                        return;
                    }
                    FarmID = GetData.Data.getFarmID();
                    RotationData rd = GridDataSource[valRR];
                    RotationApps newRa = new RotationApps();
                    newRa.ID = Guid.NewGuid();
                    newRa.farmID = FarmID;
                    newRa.rotYearID = rd.ID;
                    newRa.rotationID = rd.rotationID;
                    if (defaultManureSources.Count > 0)
                    {
                        newRa.sourceID = defaultManureSources[0].ID;
                        newRa.sourceName = defaultManureSources[0].nutrientName;
                        newRa.SourceClass = Lists.Data.NutrientClassStr[0];
                        newRa.SeasonCode = (int)SEASON.Fall;
                        newRa.Season = Lists.Data.SeasonStr[(int)SEASON.Fall];
                        newRa.SpreadMethod = (int)MS.Manure;
                    }
                    else if (defaultFertilizerSources.Count > 0)
                    {
                        newRa.sourceID = defaultFertilizerSources[0].ID;
                        newRa.sourceName = defaultFertilizerSources[0].fertilizerName;
                        newRa.SourceClass = Lists.Data.NutrientClassStr[1];
                        newRa.Season = Lists.Data.SeasonStr[(int)SEASON.Fall];
                        newRa.SeasonCode = (int)SEASON.Fall;
                        int methodCode = 0;
                        GetData.Data.getDefaultIncorpCode(newRa.sourceName, ref methodCode);
                        newRa.SpreadMethod = methodCode;
                    }
                    else if (defaultGrazingSources.Count > 0)
                    {
                        newRa.sourceID = defaultGrazingSources[0].ID;
                        newRa.sourceName = defaultGrazingSources[0].nutrientName;
                        newRa.SourceClass = Lists.Data.NutrientClassStr[2];
                        newRa.SeasonCode = (int)GSEAS.Grazing;
                        newRa.Season = Lists.Data.GrazingSeasonStr[(int)GSEAS.Grazing];
                        newRa.SpreadMethod = (int)MS.Manure;
                    }
                    else
                    {
                        string errmsg = "You must define your Nutrient and Fertilizer Sources before you may add an application.";
                        TopMostMessageBox.Show(Location, errmsg);
                        return;
                    }
                    int valRR2 = -1;
                    if (control2.CurrentRow != null)
                        valRR2 = control2.CurrentRow.Index;
                    if (valRR2 >= 0)
                    {
                        // Copy the selected application properties to the new application
                        Classes.CopyTo(GridDataSourceApps[valRR2], newRa);
                        newRa.ID = Guid.NewGuid();
                    }
                    // Set after the copy, so a copied row still gets its class's area code (manure
                    // spreadable, fertilizer all, others none) and a zero rate.
                    int acre = (int)ACRES.None;
                    int srcCode = Lists.Data.getSourceClassCode(newRa.SourceClass);
                    if (srcCode.Equals((int)CT.Manure))
                        acre = (int)ValidAcresCodes.Spreadable;
                    else if (srcCode.Equals((int)CT.Fertilizer))
                        acre = (int)ACRES.All;
                    else
                        acre = (int)ACRES.None;
                    newRa.AcresCode = acre;
                    newRa.Rate = 0.0;
                    // Insert the new application after the selected application
                    if (valRR2 >= 0 && valRR2 < GridDataSourceApps.Count - 1)
                    {
                        valRR2++;
                        GridDataSourceApps.Insert(valRR2, newRa);
                    }
                    else
                    {
                        GridDataSourceApps.Add(newRa);
                        valRR2 = GridDataSourceApps.Count - 1;
                    }

                    // Queued on its own before the whole list is saved.
                    UpdateData.Data.AddToList(newRa, true);
                    SaveRotationApps(GridDataSourceApps);
                    if (GridDataSourceApps.Count > 1)
                        loadApplicationsRow(valRR2);
                    else
                        BindGrids(false, true);

                    // Places the cursor on the new row's class cell.
                    control2.CurrentCell = control2.Rows[valRR2].Cells[ColumnClass.Index];
                    RefreshControl(control2, -1, valRR2);
                }
                #endregion

                #region buttonDeleteApp_Click
                /// <summary>
                /// Deletes the current application from the list and the database, and rebuilds the
                /// list from the store without it. It keeps the cursor on the same row index if a
                /// row remains there.
                /// </summary>
                private void buttonDeleteApp_Click(object sender, EventArgs e)
                {
                    DataGridView control = dataGridViewApps;
                    if (control.CurrentRow != null)
                    {
                        int rr = control.CurrentRow.Index;
                        if (rr >= 0)
                        {
                            RotationApps ra = GridDataSourceApps[rr];
                            GridDataSourceApps.Remove(ra);
                            UpdateData.Data.DeleteFromDatabase(ra, true);
                            ReBindRotationApps(ra);
                            if (rr < GridDataSourceApps.Count)
                                control.CurrentCell = control.Rows[rr].Cells[ColumnClass.Index];

                            dataGridViewRefresh(false, true);
                        }
                    }
                }
                #endregion
            #endregion

        #region GetCurrentRotationText
        public String GetCurrentRotation()
        {
            return comboBoxRotations.Text;
        }
        #endregion

        #region buttonShare_Click
        /// <summary>
        /// Copies the selected rotation, its years and each year's stored applications into the
        /// shared data, under a name the user confirms. The prompt repeats until
        /// GetShared.Data.IndexOfFertilizerName finds no entry for the entered name, and cancel
        /// stops without writing. Exceptions are logged.
        /// </summary>
        private void buttonShare_Click(object sender, EventArgs e)
        {
            int index = comboBoxRotations.SelectedIndex;
            if (index < 0)
                return;
            Rotations rot = RotationNamesList[index];
            DialogInputBox dbg;
            String name = rot.Name;
            String savedName = rot.Name;
            index = GetShared.Data.IndexOfFertilizerName(name);
            String msg = "Save the rotation as:";
            if (index >= 0)
                msg = "Duplicate name, save the rotation as:";
            // System rotations are called nutrient systems in the prompt.
            if (rot.IsSystem)
                msg = msg.Replace("rotation", "nutrient system");

            while (true)
            {
                dbg = new DialogInputBox(msg, name);
                if (dbg.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                {
                    dbg.Dispose();
                    return;
                }
                name = dbg.TheText;
                index = GetShared.Data.IndexOfFertilizerName(name);
                if (index < 0)
                    break;
            }

            try
            {
                // The shared copy is saved with IsSystem false, even when copied from a system.
                SharedDAL.RotationNames sharedRot = new SharedDAL.RotationNames();
                sharedRot.Name = name;
                sharedRot.farmID = rot.farmID;
                sharedRot.IsSystem = false;
                GetShared.Data.AddToList(sharedRot);

                foreach(RotationData data in GridDataSource)
                {
                    SharedDAL.RotationCropData crop = new SharedDAL.RotationCropData();
                    crop.farmID = sharedRot.farmID;
                    crop.rotationID = sharedRot.ID;
                    crop.Crop = data.Crop;
                    crop.Irrigated = data.Irrigated;
                    crop.RotYear = data.RotYear;
                    crop.Tillage = data.Tillage;
                    crop.YieldGoal = data.YieldGoal;
                    GetShared.Data.AddToList(crop);

                    // Guid.Empty is passed as the farm argument when reading the year's
                    // applications.
                    List<RotationApps> apps = GetData.Data.getRotationAppsList(System.Guid.Empty, data.rotationID, data.ID);
                    foreach (RotationApps app in apps)
                    {
                        SharedDAL.RotationApplications sharedApp = new SharedDAL.RotationApplications();
                        sharedApp.farmID = sharedRot.farmID;
                        sharedApp.rotationID = sharedRot.ID;
                        sharedApp.Rate = app.Rate;
                        // Links each shared application to the shared year record just created.
                        sharedApp.rotYearID = crop.ID;
                        sharedApp.Season = app.Season;
                        sharedApp.SeasonCode = app.SeasonCode;
                        sharedApp.SourceClass = app.SourceClass;
                        sharedApp.SpreadMethod = app.SpreadMethod;
                        sharedApp.sourceID = app.sourceID;
                        sharedApp.sourceName = app.sourceName;
                        sharedApp.appTime = app.appTime;
                        sharedApp.Notes = app.Notes;
                        GetShared.Data.AddToList(sharedApp);
                    }
                }
                GetShared.Data.SaveToDatabase();
                TopMostMessageBox.Show(Location, "'" + savedName + "' was saved to the shared rotations as '" + 
                    sharedRot.Name + "'\r\n\r\n\tUse 'Import\\Export | Import data Rotations' to import shared rotations.",
                    "Share rotation success");
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "buttonShare_Click", Syslog.Log.Error);
            }
        }
        #endregion

        #region RotationEditor_HelpRequested
        private void dataGridViewData_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            String helpTopicID = "602";
            HelpTopics.SnapPlusHelp(this, helpTopicID);
        }
        #endregion

        #region buttons Ok/Cancel, view fields
        /// <summary>
        /// OK runs the crop check with the OK button as sender and closes only when it returns
        /// nothing. FormClosing then skips its own check because DialogResult is OK.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            String errmsg = CheckCropSequence(sender);
            if (String.IsNullOrWhiteSpace(errmsg))
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }
        #endregion

        #region dataGridViewData_Leave
        /// <summary>
        /// Commits a pending edit when focus leaves the grid, so the value reaches the bound object
        /// and the change handlers.
        /// </summary>
        private void dataGridViewData_Leave(object sender, EventArgs e)
        {
            DataGridView control = sender as DataGridView;
            control.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dataGridViewApps_Leave(object sender, EventArgs e)
        {
            DataGridView control = sender as DataGridView;
            control.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        #endregion

        #region applySystem_Click
        /// <summary>
        /// Applies a nutrient system to the current year. Each of the system's applications is
        /// copied into a new application of the selected rotation and year, under a new ID, then
        /// added to the grid list and queued. The rows are then rebuilt and saved. A system without
        /// applications, or no current year, adds nothing.
        /// </summary>
        private void buttonSystems_Click(object sender, EventArgs e)
        {
            if (comboBoxRotations.SelectedIndex < 0)
            {
                MessageBox.Show("Sorry. You must select or create a rotation before applying a system.");
                return;
            }
            DialogSelectSystem tbHold = new DialogSelectSystem();
            if (tbHold.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                if (tbHold.SystemToApply != null)
                {
                    if (tbHold.AppsToApply == null || !(tbHold.AppsToApply.Count > 0))
                    {
                        MessageBox.Show("Sorry. The System you have chosen has no applications to apply.");
                        return;
                    }

                    int rr = comboBoxRotations.SelectedIndex;
                    if (rr < 0)
                        return;
                    Rotations theRotSelect = RotationNamesList[rr];
                    if (dataGridViewData.CurrentRow == null)
                        return;
                    rr = dataGridViewData.CurrentRow.Index;
                    if (rr < 0)
                        return;
                    RotationData ry = GridDataSource[rr];
                    foreach (RotationApps ra in tbHold.AppsToApply)
                    {
                        RotationApps rot = new RotationApps();
                        rot.ID = Guid.NewGuid();
                        rot.farmID = FarmID;
                        rot.rotationID = theRotSelect.ID;
                        rot.rotYearID = ry.ID;
                        rot.Notes = ra.Notes;
                        rot.Rate = ra.Rate;
                        rot.Season = ra.Season;
                        rot.SeasonCode = ra.SeasonCode;
                        rot.SourceClass = ra.SourceClass;
                        rot.sourceID = ra.sourceID;
                        rot.sourceName = ra.sourceName;
                        rot.SpreadMethod = ra.SpreadMethod;
                        rot.appTime = ra.appTime;
                        rot.AcresCode = ra.AcresCode;
                        GridDataSourceApps.Add(rot);
                        UpdateData.Data.AddToList(rot, true);
                    }
                    loadApplicationsGrid();
                    SaveRotationApps(GridDataSourceApps);

                }
            }
            tbHold.Dispose();
        }
        #endregion

        #region dataGridViewApps_ColumnHeaderMouseClick
        /// <summary>
        /// Clicking the Area header opens its help topic; Init styles that header as a link.
        /// </summary>
        private void dataGridViewApps_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex.Equals(ColumnSelectAcres.Index))
            {
                String helpTopIC = "901";
                helpTopIC = HelpTopics.SnapPlusHelp(this, helpTopIC);
            }
        }
        #endregion

		/// <summary>
		/// Every content click runs the whole value-changed path for that cell, which reloads the
		/// row from the store and saves RotationApps.
		/// </summary>
		private void dataGridViewApps_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Need to enable the rate format!!
			dataGridViewApps_CellValueChanged(sender, e);
		}

        /// <summary>
        /// Releases the designer components when disposing, then disposes the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a header with the rotation combo and rotation buttons, a panel with
        /// the year buttons, the years grid, a panel with the application buttons, the applications
        /// grid filling the rest, and a footer with the Close button. It wires every handler,
        /// including the applications grid's editing control to
        /// dataGridViewData_EditingControlShowing and the abbreviations button to button1_Click.
        /// Docked controls are added in reverse, so the filling grid, added first, takes the space
        /// the panels leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RotationEditorDlg));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.buttonEditRotationName = new System.Windows.Forms.Button();
            this.buttonDeleteRotation = new System.Windows.Forms.Button();
            this.buttonCopyRotation = new System.Windows.Forms.Button();
            this.buttonNewRotation = new System.Windows.Forms.Button();
            this.comboBoxRotations = new System.Windows.Forms.ComboBox();
            this.labelRotationName = new System.Windows.Forms.Label();
            this.panelRotationAdd = new System.Windows.Forms.Panel();
            this.buttonShare = new System.Windows.Forms.Button();
            this.buttonAbbreviations = new System.Windows.Forms.Button();
            this.labelRotationYears = new System.Windows.Forms.Label();
            this.buttonAddCrop = new System.Windows.Forms.Button();
            this.buttonDeleteCrop = new System.Windows.Forms.Button();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.dataGridViewData = new System.Windows.Forms.DataGridView();
            this.ColumnYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCrop = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnYieldGoal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTillage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIrrigated = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.panelApplications = new System.Windows.Forms.Panel();
            this.buttonSystems = new System.Windows.Forms.Button();
            this.buttonAddNutrientSources = new System.Windows.Forms.Button();
            this.buttonGrazingEstimator = new System.Windows.Forms.Button();
            this.labelApplications = new System.Windows.Forms.Label();
            this.buttonAddApp = new System.Windows.Forms.Button();
            this.buttonDeleteApp = new System.Windows.Forms.Button();
            this.dataGridViewApps = new System.Windows.Forms.DataGridView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnClass = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnSourceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSeason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSpreadMethod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSelectAcres = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelHeader.SuspendLayout();
            this.panelRotationAdd.SuspendLayout();
            this.panelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewData)).BeginInit();
            this.panelApplications.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewApps)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.buttonEditRotationName);
            this.panelHeader.Controls.Add(this.buttonDeleteRotation);
            this.panelHeader.Controls.Add(this.buttonCopyRotation);
            this.panelHeader.Controls.Add(this.buttonNewRotation);
            this.panelHeader.Controls.Add(this.comboBoxRotations);
            this.panelHeader.Controls.Add(this.labelRotationName);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(784, 60);
            this.panelHeader.TabIndex = 0;
            // 
            // buttonEditRotationName
            // 
            this.buttonEditRotationName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEditRotationName.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditRotationName.Image")));
            this.buttonEditRotationName.Location = new System.Drawing.Point(328, 25);
            this.buttonEditRotationName.Margin = new System.Windows.Forms.Padding(2);
            this.buttonEditRotationName.Name = "buttonEditRotationName";
            this.buttonEditRotationName.Size = new System.Drawing.Size(26, 26);
            this.buttonEditRotationName.TabIndex = 14;
            this.toolTip1.SetToolTip(this.buttonEditRotationName, "Edit the rotation name");
            this.buttonEditRotationName.UseVisualStyleBackColor = true;
            this.buttonEditRotationName.Click += new System.EventHandler(this.buttonEditRotationName_Click);
            // 
            // buttonDeleteRotation
            // 
            this.buttonDeleteRotation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeleteRotation.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeleteRotation.Image")));
            this.buttonDeleteRotation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDeleteRotation.Location = new System.Drawing.Point(534, 24);
            this.buttonDeleteRotation.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDeleteRotation.Name = "buttonDeleteRotation";
            this.buttonDeleteRotation.Size = new System.Drawing.Size(26, 26);
            this.buttonDeleteRotation.TabIndex = 13;
            this.buttonDeleteRotation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonDeleteRotation, "Delete this rotation and all applications.");
            this.buttonDeleteRotation.UseVisualStyleBackColor = true;
            this.buttonDeleteRotation.Click += new System.EventHandler(this.buttonDeleteRotation_Click);
            // 
            // buttonCopyRotation
            // 
            this.buttonCopyRotation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCopyRotation.Location = new System.Drawing.Point(445, 25);
            this.buttonCopyRotation.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCopyRotation.Name = "buttonCopyRotation";
            this.buttonCopyRotation.Size = new System.Drawing.Size(65, 26);
            this.buttonCopyRotation.TabIndex = 12;
            this.buttonCopyRotation.Text = "Copy";
            this.toolTip1.SetToolTip(this.buttonCopyRotation, "Make a copy of this rotation with a new name");
            this.buttonCopyRotation.UseVisualStyleBackColor = true;
            this.buttonCopyRotation.Click += new System.EventHandler(this.buttonCopyRotation_Click);
            // 
            // buttonNewRotation
            // 
            this.buttonNewRotation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNewRotation.Image = ((System.Drawing.Image)(resources.GetObject("buttonNewRotation.Image")));
            this.buttonNewRotation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNewRotation.Location = new System.Drawing.Point(394, 25);
            this.buttonNewRotation.Margin = new System.Windows.Forms.Padding(2);
            this.buttonNewRotation.Name = "buttonNewRotation";
            this.buttonNewRotation.Size = new System.Drawing.Size(26, 26);
            this.buttonNewRotation.TabIndex = 11;
            this.buttonNewRotation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonNewRotation, "Create a new rotation");
            this.buttonNewRotation.UseVisualStyleBackColor = true;
            this.buttonNewRotation.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // comboBoxRotations
            // 
            this.comboBoxRotations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRotations.FormattingEnabled = true;
            this.comboBoxRotations.IntegralHeight = false;
            this.comboBoxRotations.Location = new System.Drawing.Point(17, 25);
            this.comboBoxRotations.Name = "comboBoxRotations";
            this.comboBoxRotations.Size = new System.Drawing.Size(305, 25);
            this.comboBoxRotations.TabIndex = 10;
            this.comboBoxRotations.SelectionChangeCommitted += new System.EventHandler(this.comboBoxRotations_SelectedItemCommited);
            // 
            // labelRotationName
            // 
            this.labelRotationName.AutoSize = true;
            this.labelRotationName.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRotationName.Location = new System.Drawing.Point(14, 7);
            this.labelRotationName.Name = "labelRotationName";
            this.labelRotationName.Size = new System.Drawing.Size(110, 18);
            this.labelRotationName.TabIndex = 9;
            this.labelRotationName.Text = "Rotation name";
            // 
            // panelRotationAdd
            // 
            this.panelRotationAdd.Controls.Add(this.buttonShare);
            this.panelRotationAdd.Controls.Add(this.buttonAbbreviations);
            this.panelRotationAdd.Controls.Add(this.labelRotationYears);
            this.panelRotationAdd.Controls.Add(this.buttonAddCrop);
            this.panelRotationAdd.Controls.Add(this.buttonDeleteCrop);
            this.panelRotationAdd.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRotationAdd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelRotationAdd.Location = new System.Drawing.Point(0, 60);
            this.panelRotationAdd.Name = "panelRotationAdd";
            this.panelRotationAdd.Size = new System.Drawing.Size(784, 60);
            this.panelRotationAdd.TabIndex = 1;
            // 
            // buttonShare
            // 
            this.buttonShare.Image = ((System.Drawing.Image)(resources.GetObject("buttonShare.Image")));
            this.buttonShare.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonShare.Location = new System.Drawing.Point(328, 30);
            this.buttonShare.Name = "buttonShare";
            this.buttonShare.Size = new System.Drawing.Size(75, 26);
            this.buttonShare.TabIndex = 10;
            this.buttonShare.Text = "Share";
            this.buttonShare.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonShare, "Save to the shared data file.");
            this.buttonShare.UseVisualStyleBackColor = true;
            this.buttonShare.Click += new System.EventHandler(this.buttonShare_Click);
            // 
            // buttonAbbreviations
            // 
            this.buttonAbbreviations.Image = ((System.Drawing.Image)(resources.GetObject("buttonAbbreviations.Image")));
            this.buttonAbbreviations.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAbbreviations.Location = new System.Drawing.Point(500, 30);
            this.buttonAbbreviations.Name = "buttonAbbreviations";
            this.buttonAbbreviations.Size = new System.Drawing.Size(155, 26);
            this.buttonAbbreviations.TabIndex = 9;
            this.buttonAbbreviations.Text = "Crop Abbreviations";
            this.buttonAbbreviations.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonAbbreviations, "View the crop abbreviations list");
            this.buttonAbbreviations.UseVisualStyleBackColor = true;
            this.buttonAbbreviations.Click += new System.EventHandler(this.button1_Click);
            // 
            // labelRotationYears
            // 
            this.labelRotationYears.AutoSize = true;
            this.labelRotationYears.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRotationYears.Location = new System.Drawing.Point(14, 10);
            this.labelRotationYears.Name = "labelRotationYears";
            this.labelRotationYears.Size = new System.Drawing.Size(110, 18);
            this.labelRotationYears.TabIndex = 8;
            this.labelRotationYears.Text = "Rotation years";
            // 
            // buttonAddCrop
            // 
            this.buttonAddCrop.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddCrop.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddCrop.Image")));
            this.buttonAddCrop.Location = new System.Drawing.Point(17, 30);
            this.buttonAddCrop.Margin = new System.Windows.Forms.Padding(2);
            this.buttonAddCrop.Name = "buttonAddCrop";
            this.buttonAddCrop.Size = new System.Drawing.Size(26, 26);
            this.buttonAddCrop.TabIndex = 7;
            this.toolTip1.SetToolTip(this.buttonAddCrop, "Add a new crop year (after selected)");
            this.buttonAddCrop.UseVisualStyleBackColor = true;
            this.buttonAddCrop.Click += new System.EventHandler(this.buttonAddCrop_Click);
            // 
            // buttonDeleteCrop
            // 
            this.buttonDeleteCrop.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeleteCrop.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeleteCrop.Image")));
            this.buttonDeleteCrop.Location = new System.Drawing.Point(60, 30);
            this.buttonDeleteCrop.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDeleteCrop.Name = "buttonDeleteCrop";
            this.buttonDeleteCrop.Size = new System.Drawing.Size(26, 26);
            this.buttonDeleteCrop.TabIndex = 6;
            this.toolTip1.SetToolTip(this.buttonDeleteCrop, "Delete the selected crop year");
            this.buttonDeleteCrop.UseVisualStyleBackColor = true;
            this.buttonDeleteCrop.Click += new System.EventHandler(this.buttonDeleteCrop_Click);
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.buttonOk);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 584);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(784, 40);
            this.panelFooter.TabIndex = 2;
            // 
            // buttonOk
            // 
            this.buttonOk.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOk.Location = new System.Drawing.Point(571, 8);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 25);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "Close";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // dataGridViewData
            // 
            this.dataGridViewData.AllowUserToAddRows = false;
            this.dataGridViewData.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnYear,
            this.ColumnCrop,
            this.ColumnYieldGoal,
            this.ColumnTillage,
            this.ColumnIrrigated});
            this.dataGridViewData.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridViewData.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewData.Location = new System.Drawing.Point(0, 120);
            this.dataGridViewData.Margin = new System.Windows.Forms.Padding(23, 3, 23, 3);
            this.dataGridViewData.MultiSelect = false;
            this.dataGridViewData.Name = "dataGridViewData";
            this.dataGridViewData.RowHeadersWidth = 30;
            this.dataGridViewData.Size = new System.Drawing.Size(784, 205);
            this.dataGridViewData.TabIndex = 3;
            this.toolTip1.SetToolTip(this.dataGridViewData, "Crop rotation years");
            this.dataGridViewData.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewData_CellClick);
            this.dataGridViewData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewData_CellValueChanged);
            this.dataGridViewData.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView_CurrentCellDirtyStateChanged);
            this.dataGridViewData.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewData_DataError);
            this.dataGridViewData.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewData_RowEnter);
            this.dataGridViewData.BindingContextChanged += new System.EventHandler(this.dataGridViewData_BindingContextChanged);
            this.dataGridViewData.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dataGridViewData_HelpRequested);
            this.dataGridViewData.Leave += new System.EventHandler(this.dataGridViewData_Leave);
            // 
            // ColumnYear
            // 
            this.ColumnYear.DataPropertyName = "RotYear";
            this.ColumnYear.HeaderText = "Year";
            this.ColumnYear.Name = "ColumnYear";
            this.ColumnYear.ReadOnly = true;
            this.ColumnYear.Width = 50;
            // 
            // ColumnCrop
            // 
            this.ColumnCrop.DataPropertyName = "Crop";
            this.ColumnCrop.HeaderText = "Crop";
            this.ColumnCrop.Name = "ColumnCrop";
            this.ColumnCrop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnCrop.Width = 225;
            // 
            // ColumnYieldGoal
            // 
            this.ColumnYieldGoal.DataPropertyName = "YieldGoal";
            this.ColumnYieldGoal.HeaderText = "Yield goal";
            this.ColumnYieldGoal.Name = "ColumnYieldGoal";
            this.ColumnYieldGoal.Width = 150;
            // 
            // ColumnTillage
            // 
            this.ColumnTillage.DataPropertyName = "Tillage";
            this.ColumnTillage.HeaderText = "Tillage";
            this.ColumnTillage.Name = "ColumnTillage";
            this.ColumnTillage.Width = 225;
            // 
            // ColumnIrrigated
            // 
            this.ColumnIrrigated.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnIrrigated.DataPropertyName = "Irrigated";
            this.ColumnIrrigated.HeaderText = "Irrigated";
            this.ColumnIrrigated.Name = "ColumnIrrigated";
            this.ColumnIrrigated.Width = 84;
            // 
            // panelApplications
            // 
            this.panelApplications.Controls.Add(this.buttonSystems);
            this.panelApplications.Controls.Add(this.buttonAddNutrientSources);
            this.panelApplications.Controls.Add(this.buttonGrazingEstimator);
            this.panelApplications.Controls.Add(this.labelApplications);
            this.panelApplications.Controls.Add(this.buttonAddApp);
            this.panelApplications.Controls.Add(this.buttonDeleteApp);
            this.panelApplications.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelApplications.Location = new System.Drawing.Point(0, 325);
            this.panelApplications.Name = "panelApplications";
            this.panelApplications.Size = new System.Drawing.Size(784, 65);
            this.panelApplications.TabIndex = 4;
            // 
            // buttonSystems
            // 
            this.buttonSystems.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSystems.Location = new System.Drawing.Point(257, 36);
            this.buttonSystems.Name = "buttonSystems";
            this.buttonSystems.Size = new System.Drawing.Size(150, 25);
            this.buttonSystems.TabIndex = 11;
            this.buttonSystems.Text = "Apply Nutrient System";
            this.buttonSystems.UseVisualStyleBackColor = true;
            this.buttonSystems.Click += new System.EventHandler(this.buttonSystems_Click);
            // 
            // buttonAddNutrientSources
            // 
            this.buttonAddNutrientSources.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddNutrientSources.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddNutrientSources.Image")));
            this.buttonAddNutrientSources.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAddNutrientSources.Location = new System.Drawing.Point(505, 36);
            this.buttonAddNutrientSources.Name = "buttonAddNutrientSources";
            this.buttonAddNutrientSources.Size = new System.Drawing.Size(150, 26);
            this.buttonAddNutrientSources.TabIndex = 26;
            this.buttonAddNutrientSources.Text = "Add new sources";
            this.buttonAddNutrientSources.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonAddNutrientSources, "Select additional nutrient sources");
            this.buttonAddNutrientSources.UseVisualStyleBackColor = true;
            this.buttonAddNutrientSources.Click += new System.EventHandler(this.buttonAddNutrientSources_Click);
            // 
            // buttonGrazingEstimator
            // 
            this.buttonGrazingEstimator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonGrazingEstimator.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGrazingEstimator.Image = ((System.Drawing.Image)(resources.GetObject("buttonGrazingEstimator.Image")));
            this.buttonGrazingEstimator.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGrazingEstimator.Location = new System.Drawing.Point(413, 36);
            this.buttonGrazingEstimator.Name = "buttonGrazingEstimator";
            this.buttonGrazingEstimator.Size = new System.Drawing.Size(86, 26);
            this.buttonGrazingEstimator.TabIndex = 25;
            this.buttonGrazingEstimator.Text = "Grazing";
            this.buttonGrazingEstimator.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonGrazingEstimator, "Open the grazing estimator");
            this.buttonGrazingEstimator.UseVisualStyleBackColor = true;
            this.buttonGrazingEstimator.Click += new System.EventHandler(this.buttonGrazingEstimator_Click);
            // 
            // labelApplications
            // 
            this.labelApplications.AutoSize = true;
            this.labelApplications.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelApplications.Location = new System.Drawing.Point(14, 17);
            this.labelApplications.Name = "labelApplications";
            this.labelApplications.Size = new System.Drawing.Size(219, 18);
            this.labelApplications.TabIndex = 8;
            this.labelApplications.Text = "Nutrient applications for crop:";
            // 
            // buttonAddApp
            // 
            this.buttonAddApp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddApp.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddApp.Image")));
            this.buttonAddApp.Location = new System.Drawing.Point(17, 37);
            this.buttonAddApp.Margin = new System.Windows.Forms.Padding(2);
            this.buttonAddApp.Name = "buttonAddApp";
            this.buttonAddApp.Size = new System.Drawing.Size(26, 26);
            this.buttonAddApp.TabIndex = 7;
            this.toolTip1.SetToolTip(this.buttonAddApp, "Add application to the selected rotation year.");
            this.buttonAddApp.UseVisualStyleBackColor = true;
            this.buttonAddApp.Click += new System.EventHandler(this.buttonAddApp_Click);
            // 
            // buttonDeleteApp
            // 
            this.buttonDeleteApp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeleteApp.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeleteApp.Image")));
            this.buttonDeleteApp.Location = new System.Drawing.Point(60, 37);
            this.buttonDeleteApp.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDeleteApp.Name = "buttonDeleteApp";
            this.buttonDeleteApp.Size = new System.Drawing.Size(26, 26);
            this.buttonDeleteApp.TabIndex = 6;
            this.toolTip1.SetToolTip(this.buttonDeleteApp, "Delete the selected application");
            this.buttonDeleteApp.UseVisualStyleBackColor = true;
            this.buttonDeleteApp.Click += new System.EventHandler(this.buttonDeleteApp_Click);
            // 
            // dataGridViewApps
            // 
            this.dataGridViewApps.AllowUserToAddRows = false;
            this.dataGridViewApps.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewApps.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewApps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewApps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnClass,
            this.ColumnSourceName,
            this.ColumnSeason,
            this.ColumnSpreadMethod,
            this.ColumnRate,
            this.ColumnUnits,
            this.ColumnSelectAcres});
            this.dataGridViewApps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewApps.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewApps.Location = new System.Drawing.Point(0, 390);
            this.dataGridViewApps.Margin = new System.Windows.Forms.Padding(23, 3, 23, 3);
            this.dataGridViewApps.MultiSelect = false;
            this.dataGridViewApps.Name = "dataGridViewApps";
            this.dataGridViewApps.RowHeadersWidth = 30;
            this.dataGridViewApps.Size = new System.Drawing.Size(784, 194);
            this.dataGridViewApps.TabIndex = 5;
            this.toolTip1.SetToolTip(this.dataGridViewApps, "Rotation year applications");
            this.dataGridViewApps.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewApps_CellClick);
            this.dataGridViewApps.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewApps_CellContentClick);
            this.dataGridViewApps.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewApps_CellValidated);
            this.dataGridViewApps.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewApps_CellValueChanged);
            this.dataGridViewApps.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewApps_ColumnHeaderMouseClick);
            this.dataGridViewApps.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView_CurrentCellDirtyStateChanged);
            this.dataGridViewApps.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewApps_DataError);
            this.dataGridViewApps.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewData_EditingControlShowing);
            this.dataGridViewApps.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewApps_RowEnter);
            this.dataGridViewApps.BindingContextChanged += new System.EventHandler(this.dataGridViewApps_BindingContextChanged);
            this.dataGridViewApps.Enter += new System.EventHandler(this.dataGridViewApps_Enter);
            this.dataGridViewApps.Leave += new System.EventHandler(this.dataGridViewApps_Leave);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "RotYear";
            this.dataGridViewTextBoxColumn1.HeaderText = "Year";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 50;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.DataPropertyName = "Crop";
            this.dataGridViewComboBoxColumn1.HeaderText = "Crop";
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn1.Width = 180;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "YieldGoal";
            this.dataGridViewTextBoxColumn2.HeaderText = "Yield goal";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 140;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Tillage";
            this.dataGridViewTextBoxColumn3.HeaderText = "Tillage";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 180;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.DataPropertyName = "SourceClass";
            this.dataGridViewComboBoxColumn2.HeaderText = "Nutrient class";
            this.dataGridViewComboBoxColumn2.Items.AddRange(new object[] {
            "Manure/Biosolid",
            "Grazing",
            "Fertilizer"});
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn2.Width = 150;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "SourceName";
            this.dataGridViewTextBoxColumn4.HeaderText = "Source name";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn4.Width = 120;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Season";
            this.dataGridViewTextBoxColumn5.HeaderText = "Season";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Spread method";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Width = 130;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "App. area";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "Rate";
            this.dataGridViewTextBoxColumn8.HeaderText = "Rate";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn8.Width = 60;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn9.HeaderText = "Units";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Width = 74;
            // 
            // ColumnClass
            // 
            this.ColumnClass.DataPropertyName = "SourceClass";
            this.ColumnClass.HeaderText = "Nutrient class";
            this.ColumnClass.Items.AddRange(new object[] {
            "Manure/Biosolid",
            "Grazing",
            "Fertilizer"});
            this.ColumnClass.Name = "ColumnClass";
            this.ColumnClass.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnClass.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnClass.Width = 150;
            // 
            // ColumnSourceName
            // 
            this.ColumnSourceName.DataPropertyName = "SourceName";
            this.ColumnSourceName.HeaderText = "Source name";
            this.ColumnSourceName.Name = "ColumnSourceName";
            this.ColumnSourceName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnSourceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnSourceName.Width = 120;
            // 
            // ColumnSeason
            // 
            this.ColumnSeason.DataPropertyName = "Season";
            this.ColumnSeason.HeaderText = "Season";
            this.ColumnSeason.Name = "ColumnSeason";
            this.ColumnSeason.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColumnSpreadMethod
            // 
            this.ColumnSpreadMethod.HeaderText = "Spread method";
            this.ColumnSpreadMethod.Name = "ColumnSpreadMethod";
            this.ColumnSpreadMethod.ReadOnly = true;
            this.ColumnSpreadMethod.Width = 130;
            // 
            // ColumnRate
            // 
            this.ColumnRate.DataPropertyName = "Rate";
            this.ColumnRate.HeaderText = "Rate";
            this.ColumnRate.Name = "ColumnRate";
            this.ColumnRate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnRate.Width = 60;
            // 
            // ColumnUnits
            // 
            this.ColumnUnits.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnUnits.HeaderText = "Units";
            this.ColumnUnits.Name = "ColumnUnits";
            this.ColumnUnits.ReadOnly = true;
            this.ColumnUnits.Width = 74;
            // 
            // ColumnSelectAcres
            // 
            this.ColumnSelectAcres.HeaderText = "Area";
            this.ColumnSelectAcres.Name = "ColumnSelectAcres";
            // 
            // RotationEditorDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 624);
            this.Controls.Add(this.dataGridViewApps);
            this.Controls.Add(this.panelApplications);
            this.Controls.Add(this.dataGridViewData);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelRotationAdd);
            this.Controls.Add(this.panelHeader);
            this.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RotationEditorDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rotation Editor";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.RotationEditorDlg_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RotationEditor_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.RotationEditorDlg_VisibleChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainControl_HelpRequested);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panelRotationAdd.ResumeLayout(false);
            this.panelRotationAdd.PerformLayout();
            this.panelFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewData)).EndInit();
            this.panelApplications.ResumeLayout(false);
            this.panelApplications.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewApps)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Plain year record with defaults: year 0, empty crop and yield goal, tillage "None", not
        /// irrigated.
        /// </summary>
        public class TAddRotation
        {
            public int Year { get; set; }
            public String Crop { get; set; }
            public String YieldGoal { get; set; }
            public String Tillage { get; set; }
            public bool Irrigated { get; set; }

            public TAddRotation()
            {
                Year = 0;
                Crop = "";
                YieldGoal = "";
                Tillage = "None";
                Irrigated = false;
            }
        }

        /// <summary>
        /// Plain application record with defaults: year 1, empty texts, no source ID, rate 0, units
        /// "Tons/acre", not dirty.
        /// </summary>
        public class TAddApplication
        {
            public bool IsDirty { get; set; }
            public String Crop { get; set; }
            public int RotYear { get; set; }
            public Guid SourceID { get; set; }
            public String SourceClass { get; set; }
            public String SourceName { get; set; }
            public String Season { get; set; }
            public String SpreadMethod { get; set; }
            public double Rate { get; set; }
            public String Units { get; set; }

            public TAddApplication()
            {
                IsDirty = false;
                Crop = "";
                RotYear = 1;
                SourceID = Guid.Empty;
                SourceClass = "";
                SourceName = "";
                Season = "";
                SpreadMethod = "";
                Rate = 0.0;
                Units = "Tons/acre";
            }
        }
	}
}
