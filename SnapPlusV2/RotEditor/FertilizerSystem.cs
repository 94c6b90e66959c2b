/*
 * Provides a Windows Forms editor for a farm's nutrient systems. A combo box bound to SystemList
 * picks a system, and a grid bound to AppsList lists that system's applications, one RotationApps
 * item per row. Most columns need their own item list for each row, so each row's cells are
 * rebuilt in code by loadApplicationsRow, setClassName, setSourceName, setAppTime and
 * setAcresCode, all of which index AppsList by the grid row index. Cell edits flow through
 * CellValueChanged into those same routines and back into the bound items, and DisableDirtyCell
 * stops re-entry. Buttons create, rename, copy, delete and share systems, add new sources, and add
 * or delete applications, saving through the shared data layer as they go; closing the form saves
 * the selected system and its applications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlusV2.Dialogs;
using SnapPlusV2.Properties;
using DataAccess = SnapPlus.DataAccess;
using GetLookup = SnapPlus.GetLookup;
using Lists = SnapPlus.Utility.Lists;
using RemoveData = SnapPlus.RemoveData;
using UpdateData = SnapPlus.UpdateData;

namespace SnapPlusV2.RotEditor
{
    /// <summary>
    /// Holds two bound lists: SystemList feeds the system combo box and AppsList feeds the grid.
    /// Every per-row routine reads AppsList[rr] for grid row rr, so the grid must stay bound to the
    /// current AppsList instance and rows must not be reordered.
    /// </summary>
    public class FertilizerSystem : Form
    {
        /// <summary>
        /// Used as the form's caption; InitializeComponent assigns it to Text.
        /// </summary>
        private const string ClassName = "Nutrient System Editor";
        /// <summary>
        /// Every farm, source and rotation read in this form goes through this shared GetData
        /// instance.
        /// </summary>
        private static SnapPlus.GetData Data => SnapPlus.GetData.Data;
        /// <summary>
        /// Set from getCurrentFarmID in Init and again from getFarmID before most saves. Lookups
        /// use whatever value was set last.
        /// </summary>
        private Guid FarmID { get; set; }
        /// <summary>
        /// Created once in the constructor, reused by each Grazing button click, and closed in
        /// closeForm if it is still open.
        /// </summary>
        private DialogGrazingEstimator grazingEstimatorDlg;
        /// <summary>
        /// Each name list runs parallel to the source list of the same kind. setDefaultSources
        /// removes entries from both at the same index, and SetClassAndSourceNames uses only the
        /// name-list counts to decide which classes to offer.
        /// </summary>
        private List<string> defaultManureNames;
        private List<string> defaultGrazingNames;
        private List<string> defaultFertilizerNames;
        /// <summary>
        /// After setDefaultSources these hold manure sources without the grazing-group ones, which
        /// are moved to defaultGrazingSources.
        /// </summary>
        private List<NutrientSources> defaultManureSources;
        private List<NutrientSources> defaultGrazingSources;
        private List<FertilizerSources> defaultFertilizerSources;
        private List<string> AppClassList { get; set; }
        /// <summary>
        /// Set to true while CellValueChanged is writing cells, so nested CellValueChanged and
        /// CurrentCellDirtyStateChanged calls return at once.
        /// </summary>
        private bool DisableDirtyCell;
        /// <summary>
        /// Filled only when the add-sources dialog completes, and cleared at the start of each such
        /// run, so they hold just the records created by the latest run.
        /// </summary>
        public List<NutrientSources> NewManureSources { get; set; }
        public List<NutrientSources> NewGrazingSources { get; set; }
        public List<FertilizerSources> NewFertilizerSources { get; set; }

        // copy of the data actually used by the surrounding form
        public Rotations SelectedSystem { get; set; }
        /// <summary>
        /// Backs comboBoxSystem. New, copied and deleted systems are added to or removed from this
        /// same instance so the combo follows.
        /// </summary>
        protected BindingList<Rotations> SystemList { get; set; }
        /// <summary>
        /// The grid's data source. Init and BindGrid replace it with a new instance, while
        /// setSystemApps and buttonCopy_Click refill the existing one.
        /// </summary>
        public BindingList<RotationApps> AppsList { get; set; }
        private bool displayBiosolidWarning = true;

        /// <summary>
        /// Designer container that owns toolTip1 and is disposed in Dispose.
        /// </summary>
        private IContainer components = null;
        private Panel panelTop;
        private Panel panelTopRight;
        private Panel panelTopLeft;
        private Panel panelBottom;
        private Panel panelGridTop;
        private Label labelSystemName;
        private DataGridView dataGridViewNutrientSystems;
        private Panel panelGridTopRight;
        private Panel panelGridTopLeft;
        private Label labelManageApps;
        private ComboBox comboBoxSystem;
        private Button buttonGrazing;
        private Button buttonAddSource;
        private Button buttonEditName;
        private Button buttonNewApp;
        private Button buttonDeleteApp;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn4;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private ToolTip toolTip1;
        private Panel panel1;
        private Panel panel2;
        private Button buttonClose;
        /// <summary>
        /// The nine grid columns in display order. Handlers find cells through each column's Index,
        /// not a fixed number.
        /// </summary>
        private DataGridViewComboBoxColumn nutrientClass;
        private DataGridViewTextBoxColumn sourceName;
        private DataGridViewTextBoxColumn season;
        /// <summary>
        /// Has no DataPropertyName. The integer code lives in RotationApps.SpreadMethod, and the
        /// cell text is written by setSourceName, UpdateSpreadMethodCell and the Enter handler.
        /// </summary>
        private DataGridViewTextBoxColumn spreadMethod;
        /// <summary>
        /// Unbound. The displayed option is derived from RotationApps.AcresCode by setAcresCode and
        /// written back by CellValueChanged.
        /// </summary>
        private DataGridViewComboBoxColumn spreadableAcres;
        private DataGridViewTextBoxColumn rate;
        /// <summary>
        /// Unbound. The text comes from the rate-unit lookups, chosen by whether the row's source
        /// is solid or liquid, or from the biosolid unit code.
        /// </summary>
        private DataGridViewTextBoxColumn units;
        private DataGridViewComboBoxColumn time;
        private DataGridViewTextBoxColumn notes;
        private Label labelManageSystem;
        private Label labelK2O;
        private Label labelK2OText;
        private Label labelP2O5;
        private Label labelP2O5Text;
        private Label labelN;
        private Label labelNText;
        private Label labelCounterTitle;
        private Button buttonDeleteSystem;
        private Button buttonNewSystem;
        private Button buttonShare;
        private Button buttonCopy;

        /// <summary>
        /// Builds the controls, starts every source list empty so later code can append to them,
        /// and loads data through Init. The farmID and systemName arguments are only passed on to
        /// Init.
        /// </summary>
        public FertilizerSystem(Guid farmID, string systemName)
        {
            InitializeComponent();
            // The grazing dialog is placed 20 pixels right of the form's left edge, using the
            // form's position at construction time.
            int tabX = Left + 20; int tabY = Top;
            grazingEstimatorDlg = new DialogGrazingEstimator(tabX, tabY);

            defaultManureNames = new List<string>();
            defaultGrazingNames = new List<string>();
            defaultFertilizerNames = new List<string>();
            defaultManureSources = new List<NutrientSources>();
            defaultGrazingSources = new List<NutrientSources>();
            defaultFertilizerSources = new List<FertilizerSources>();
            NewManureSources = new List<NutrientSources>();
            NewGrazingSources = new List<NutrientSources>();
            NewFertilizerSources = new List<FertilizerSources>();

            // Runs last because Init fills the lists created above.
            Init(farmID, systemName);
        }

        /// <summary>
        /// Loads the systems, the source lists and the class choices, styles the grid, then binds
        /// and rebuilds every row. The result is the value from loadApplicationsGrid, because ok is
        /// overwritten after setSystemApps.
        /// </summary>
        public bool Init(Guid farmID, string systemName)
        {
            bool ok = true;
            // Clears the re-entry guard so the grid handlers react to edits once loading is done.
            DisableDirtyCell = false;
            // The farmID argument is ignored; the current farm is always used.
            FarmID = Data.getCurrentFarmID();

            // A fresh BindingList, so later Add and Remove calls on SystemList show up in the
            // combo box.
            SystemList = new BindingList<Rotations>();
            var tsl = Data.getSystemsList();
            foreach (var item in tsl)
            {
                SystemList.Add(item);
            }

            // setSystemApps reads comboBoxSystem.SelectedItem, so the combo box must be bound
            // before the applications are loaded below.
            comboBoxSystem.DataSource = SystemList;
            comboBoxSystem.DisplayMember = "Name";
            // SelectedValue is the system name, not its ID; code that needs the ID casts
            // SelectedItem to Rotations.
            comboBoxSystem.ValueMember = "Name";

            // Must run before loadApplicationsGrid, because setClassName builds each row's source
            // list from the default source lists filled here.
            setDefaultSources(false);

            GridColors.SetGridColors(dataGridViewNutrientSystems);

            // Needs the columns to exist, which InitializeComponent guarantees.
            setGridHeaders(dataGridViewNutrientSystems);

            // AppsList must exist before setSystemApps, which clears and refills it.
            AppsList = new BindingList<RotationApps>();
            ok = setSystemApps();

            // Only the designer columns appear. Bound ones map to RotationApps properties through
            // their DataPropertyName.
            dataGridViewNutrientSystems.AutoGenerateColumns = false;
            dataGridViewNutrientSystems.DataSource = AppsList;

            // Runs after binding, because it walks grid rows, and those exist only once AppsList
            // is the DataSource.
            ok = loadApplicationsGrid();
            // Clears the column data sources after loading, so each row keeps its own per-cell
            // item lists.
            nutrientClass.DataSource = null;
            time.DataSource = null;
            dataGridViewNutrientSystems.Update();

            return ok;
        }

        /// <summary>
        /// Reloads the selected system's applications into a new AppsList and rebuilds every row,
        /// the same way Init does. buttonDeleteApp_Click uses it after removing a row.
        /// </summary>
        private bool BindGrid()
        {
            AppsList = new BindingList<RotationApps>();
            bool ok = setSystemApps();

            // Removes property bindings on the grid control itself; the DataSource assignment
            // below is what rebinds the rows.
            dataGridViewNutrientSystems.DataBindings.Clear();
            dataGridViewNutrientSystems.AutoGenerateColumns = false;
            dataGridViewNutrientSystems.DataSource = AppsList;

            ok = loadApplicationsGrid();
            nutrientClass.DataSource = null;
            time.DataSource = null;
            dataGridViewNutrientSystems.Update();

            return ok;
        }

        /// <summary>
        /// Styles the visible columns: bold, non-sortable headers, a right-aligned double rate
        /// column, and an underlined blue Area header with a tooltip.
        /// </summary>
        private void setGridHeaders(System.Windows.Forms.DataGridView dgv)
        {
            // Editing starts as soon as a cell gets focus, so one click opens a combo cell's list.
            dgv.EditMode = DataGridViewEditMode.EditOnEnter;

            for (var c = 0; c < dgv.ColumnCount; c++)
            {
                if (!dgv.Columns[c].Visible)
                    continue;

                dgv.Columns[c].HeaderCell.Style.Font = new Font(dgv.DefaultCellStyle.Font, FontStyle.Bold);
                // Handlers pair grid row rr with AppsList[rr], so header clicks must not reorder
                // rows.
                dgv.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;

                // With ValueType double, rate text is parsed to a number, and text that does not
                // parse raises DataError, handled by dataGridViewApps_DataError.
                if (c == rate.Index)
                {
                    DataGridViewCellStyle ra = new DataGridViewCellStyle();
                    ra.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgv.Columns[c].ValueType = typeof(double);
                    dgv.Columns[c].DefaultCellStyle = ra;
                }

                // EnableHeadersVisualStyles must be off or the custom header colour and font are
                // ignored. Clicking this header opens help through ColumnHeaderMouseClick.
                if (c == spreadableAcres.Index)
                {
                    dgv.EnableHeadersVisualStyles = false;
                    DataGridViewCellStyle dd = new DataGridViewCellStyle
                    {
                        ForeColor = Color.Blue,
                        Font = new Font(dgv.Font, FontStyle.Bold | FontStyle.Underline)
                    };
                    dd.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    spreadableAcres.HeaderCell.Style = dd;

                    spreadableAcres.HeaderCell.ToolTipText = "Select an option for the application applied acres.";
                }
            }
        }

        /// <summary>
        /// Rebuilds the cells of every row. loadApplicationsRow always returns true, so the result
        /// is true whenever the loop runs.
        /// </summary>
        private bool loadApplicationsGrid()
        {
            bool ok = true;

            // AllowUserToAddRows is false in the designer, so there is no blank new row and the
            // grid row count equals AppsList.Count.
            for (int rr = 0; rr < dataGridViewNutrientSystems.Rows.Count; rr++)
            {
                ok &= loadApplicationsRow(rr);
            }

            dataGridViewNutrientSystems.Update();
            return ok;
        }

        /// <summary>
        /// Rebuilds one row in a fixed order: class and source cells, then spread method, season
        /// and units through setSourceName, then rate format, time and area. Class, source and time
        /// are read from the bound cells; the spread method comes from the item, since its column
        /// is unbound.
        /// </summary>
        private bool loadApplicationsRow(int rr)
        {
            bool ok = true;
            RotationApps app = AppsList[rr];

            string theClass = "";
            if (dataGridViewNutrientSystems.Rows[rr].Cells[nutrientClass.Index].Value != null)
                theClass = dataGridViewNutrientSystems.Rows[rr].Cells[nutrientClass.Index].Value.ToString();
            
            string theSource = "";
            if (dataGridViewNutrientSystems.Rows[rr].Cells[sourceName.Index].Value != null)
                 theSource = dataGridViewNutrientSystems.Rows[rr].Cells[sourceName.Index].Value.ToString();
            
            // Starting method code; setSourceName may replace it with a class default or the
            // source's incorporation code.
            int theMethod = app.SpreadMethod;

            // setClassName rebuilds the source cell and may replace the source with the class's
            // first source; the returned name must feed setSourceName so both use the same source.
            theSource = setClassName(theClass, theSource, rr);
            // setSourceName picks the spread method, season, units and acres cells for this source
            // and returns the method it settled on.
            theMethod = setSourceName(theClass, theSource, theMethod, rr);

            // The rate column's index is passed, so the rounding format goes on the rate cell.
            var r = rate.Index; 
            setManureRateAndFormat(rr, r);

            string theTime = "";
            if (dataGridViewNutrientSystems.Rows[rr].Cells[time.Index].Value != null)
                theTime =dataGridViewNutrientSystems.Rows[rr].Cells[time.Index].Value.ToString();

            setAppTime(theTime, rr);

            // setSourceName already set the area cell from AppsList[rr].SourceClass. This later
            // call uses the class text read from the cell at the start, so its result is what the
            // row finally shows.
            setAcresCode(theClass, rr, spreadableAcres.Index);

            return ok;
        }

        /// <summary>
        /// Rounds the row's stored rate to one decimal and sets a display format on cell (rr, cc).
        /// cc is the rate column when called from loadApplicationsRow, but the edited column when
        /// called from the cell handlers.
        /// </summary>
        private void setManureRateAndFormat(int rr, int cc)
        {
            // Returns when the row index is at or beyond the number of systems, not the number of
            // applications, so rows past the system count are never rounded or formatted.
            if (SystemList == null || SystemList.Count == 0 || rr >= SystemList.Count)
                return;

            DataGridView dgv = dataGridViewNutrientSystems;
            // A negative column index comes from header events and is ignored.
            if (cc < 0 || rr < 0 || rr >= dgv.RowCount)
                return;

            try
            {
                // An index past AppsList throws, which the catch logs without stopping the caller.
                double theRate = AppsList[rr].Rate;

                string theClass = "";
                if (dgv.Rows[rr].Cells[nutrientClass.Index].Value != null)
                    theClass = dgv.Rows[rr].Cells[nutrientClass.Index].Value.ToString();

                string theSource = "";
                if (dgv.Rows[rr].Cells[sourceName.Index].Value != null)
                    theSource = dgv.Rows[rr].Cells[sourceName.Index].Value.ToString().ToLower();

                DataGridViewCellStyle dgvc = dgv.Rows[rr].Cells[cc].Style;
                if (dgvc != null)
                {
                    // Both branches round to one decimal the same way. Only the display format
                    // differs: below 100 one decimal shows ("12.35" is stored as 12.4), at 100 or
                    // more the cell shows no decimals ("150.46" is stored as 150.5 and shown as
                    // "150").
                    if (theRate < 100)
                    {
                        theRate = Math.Round(theRate, 1, MidpointRounding.AwayFromZero);
                        dgvc.Format = "##0.#";
                    }
                    else
                    {
                        theRate = Math.Round(theRate, 1, MidpointRounding.AwayFromZero);
                        dgvc.Format = "N0";
                    }
                }

                // The rounded value is written back to the bound item, so the stored rate changes
                // each time this runs.
                AppsList[rr].Rate = theRate;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "RotationEditor::setManureRateAndFormat(" + rr + "," + cc +")", Log.Error);
            }
        }

        /// <summary>
        /// Case-insensitive scan of all systems, so "Corn" and "corn" count as the same name.
        /// </summary>
        private bool SystemNameExists(string systemName)
        {
            bool ok = false;

            foreach (Rotations s in SystemList)
            {
                if (s.Name.Equals(systemName, StringComparison.OrdinalIgnoreCase))
                    ok = true;
            }
            return ok;
        }

        /// <summary>
        /// Prompts until the user confirms a trimmed name that is neither blank nor already used,
        /// and returns it, or returns "" on Cancel. For example, " Corn " when "corn" exists is
        /// trimmed to "Corn", found, and the prompt reopens with the "Name exists" text.
        /// </summary>
        public string getSystemName(string newName)
        {
            DialogInputBox dlg = new DialogInputBox("Enter new system name:", newName);
            bool test = true;
            while (test)
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Trimming happens before the duplicate and blank checks, so spaces alone
                    // count as blank.
                    newName = dlg.TheText.Trim();
                    test = SystemNameExists(newName);
                    // The duplicate check runs first; a blank name only reaches the blank check
                    // when no system has the empty name.
                    if (test)
                        dlg.Setup("Name exists: Please re-enter a new name:", "");
                    else if (newName.Length == 0)
                    {
                        // test is forced back to true so the loop shows the dialog again.
                        dlg.Setup("Name is blank: Pleas re-enter a new name:", "");
                        test = true;
                    }
                }
                else
                {
                    // Cancel returns an empty name, which every caller treats as "do nothing".
                    newName = "";
                    break;
                }
            }
            // The same dialog instance is reused across retries through Setup and disposed once at
            // the end.
            dlg.Dispose();
            return newName;
        }

        // copy the selected system's applications in the AppsList
        private bool setSystemApps()
        {
            bool ok = true;

            Rotations theSystem = (Rotations)comboBoxSystem.SelectedItem;
            // With no selection, or an empty ID, AppsList is left as it was, so the grid keeps its
            // current rows.
            if (theSystem == null)
                return ok = false;

            Guid id = theSystem.ID;
            if (id == Guid.Empty)
                return ok = false;

            // Loads by farm and system ID. The list is cleared and refilled rather than replaced,
            // so the grid bound to this instance sees the change.
            var sourceList = Data.getRotationAppsByRotID(FarmID, id);
            AppsList.Clear();
            foreach (RotationApps s in sourceList)
            {
                AppsList.Add(s);
            }

            return ok;
        }

        /// <summary>
        /// Rebuilds the manure, grazing and fertilizer source lists from the farm's data. With
        /// openDialog true it also lets the user pick unused manure groups and fertilizers and
        /// creates a name and a source record for each pick. Init passes false and the Add New
        /// Sources button passes true.
        /// </summary>
        private void setDefaultSources(bool openDialog)
        {
            int cropYear, currCropYear;
            // Only the first crop year returned is used below, as the crop year for group lookups
            // and new records.
            Data.getMinMaxCropYears(FarmID, Guid.Empty, out cropYear, out currCropYear);
            // Any crop year before 1981 is treated as missing and replaced with the current crop
            // year.
            if (cropYear < 1981)
                cropYear = DateTimeUtil.getCropYear();

            // The manure list and its names are replaced on every call; the grazing lists are not
            // reassigned here, so earlier entries stay.
            defaultManureSources = Data.getNutrientSources(FarmID, out defaultManureNames);
            // Sorted so the dialog shows the groups alphabetically before used ones are removed.
            List<string> manureGroups = GetLookup.Data.fillManureGroupsList(cropYear);
            manureGroups.Sort();

            // remove manure groups already used as sources
            foreach (var m in defaultManureSources)
            {
                // Each group used by an existing source is removed, so the add-sources dialog
                // offers only unused groups.
                if (!(manureGroups.IndexOf(m.nutrientType) < 0))
                    manureGroups.Remove(m.nutrientType);

                // A source whose group is a grazing group is also listed as grazing; the IndexOf
                // check keeps a second call from adding it twice.
                if (Lists.Data.ManureGrazingGroups.ContainsKey(m.nutrientType) && 
                    defaultGrazingSources.IndexOf(m) < 0)
                {
                    defaultGrazingSources.Add(m);
                    defaultGrazingNames.Add(m.nutrientName);
                }
            }
            // Grazing sources are then removed from the manure lists. The names list and the
            // sources list are removed at the same index, so the two must stay in the same order.
            foreach (NutrientSources s in defaultGrazingSources)
            {
                // Matches by ID, so a grazing source is removed from the manure lists even if its
                // name text differs.
                int index = defaultManureSources.FindIndex(Item => Item.ID.Equals(s.ID));
                if (!(index < 0))
                {
                    defaultManureSources.RemoveAt(index);
                    defaultManureNames.RemoveAt(index);
                }
            }

            // Only serves as the ref target for the two name-list calls below.
            List<string> fertilizerGroup = new List<string>();
            // Fills defaultFertilizerNames through the out parameter alongside the sources.
            defaultFertilizerSources = Data.getFertilizerSources(FarmID, out defaultFertilizerNames);
            // The liquid and solid names share one fertilizerGroup list passed by ref; the solids
            // are then appended after the sorted liquids.
            List<string> fertilizerLiquids = SnapPlus.GetShared.Data.fillFertilizerNamesList(true, true, 0, ref fertilizerGroup);
            fertilizerLiquids.Sort();
            List<string> fertilizerSolids = SnapPlus.GetShared.Data.fillFertilizerNamesList(false, true, 0, ref fertilizerGroup);
            fertilizerSolids.Sort();
            foreach (string s in fertilizerSolids)
                fertilizerLiquids.Add(s);

            // remove fertilizers already used as sources
            foreach (var s in defaultFertilizerSources)
            {
                // Matched by exact name, so each fertilizer already used as a source is hidden
                // from the dialog.
                if (!(fertilizerLiquids.IndexOf(s.fertilizerName) < 0))
                    fertilizerLiquids.Remove(s.fertilizerName);
            }

            // Without the dialog, only the class choices are rebuilt from the lists loaded above.
            if (!openDialog)
            {
                SetClassAndSourceNames();
            }
            else
            {
                // Show the check list box to allow the user to select new sources to add
                DialogDualCheckListBox dlg = new DialogDualCheckListBox();
                dlg.Init("Rotation Editor: Select additional sources for applications",
                         "Select new Manure and Fertilizer sources", manureGroups, fertilizerLiquids);
                // Cancel leaves the New lists and the class choices exactly as they were.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                // GetResults replaces manureGroups and fertilizerLiquids with only the checked
                // entries.
                if (!dlg.GetResults(out manureGroups, out fertilizerLiquids))
                    return;

                // Cleared so each list reports only the records this run creates.
                NewManureSources.Clear();
                NewGrazingSources.Clear();
                NewFertilizerSources.Clear();
                // New records are stamped with the farm ID read now rather than the one loaded at
                // startup.
                FarmID = Data.getFarmID();
                foreach (string s in manureGroups)
                {
                    // Commas are stripped before the display name is built, but the grazing lookup
                    // and NutrientType use the raw group string.
                    string ss = s.Replace(",", "");
                    // The display name is what gets compared with the existing names and stored as
                    // the new name.
                    ss = Classes.Wordify(ss);
                    // The grazing lookup and NutrientType use the raw group string.
                    if (Lists.Data.ManureGrazingGroups.ContainsKey(s))
                    {
                        // A name already in the list is skipped, so picking a group that already
                        // has a source adds nothing.
                        if (defaultGrazingNames.IndexOf(ss) < 0)
                        {
                            defaultGrazingNames.Add(ss);
                            var newGrazingName = new NutrientNames();
                            newGrazingName.farmID = FarmID;
                            newGrazingName.Name = ss;
                            newGrazingName.NutrientType = s;
                            // Builds the source record for the crop year chosen at the top of this
                            // method.
                            var newGrazingSource = Data.copyToNutrientSource(newGrazingName, cropYear);
                            defaultGrazingSources.Add(newGrazingSource);
                            // The name record is added before the source that was built from it.
                            UpdateData.Data.AddToList(newGrazingName, true);
                            UpdateData.Data.AddToList(newGrazingSource, true);
                            NewGrazingSources.Add(newGrazingSource);
                        }
                    }
                    else
                    {
                        if (defaultManureNames.IndexOf(ss) < 0)
                        {
                            defaultManureNames.Add(ss);
                            var newManureName = new NutrientNames();
                            newManureName.farmID = FarmID;
                            newManureName.Name = ss;
                            newManureName.NutrientType = s;
                            var newManureSource = Data.copyToNutrientSource(newManureName, cropYear);
                            defaultManureSources.Add(newManureSource);
                            UpdateData.Data.AddToList(newManureName, true);
                            UpdateData.Data.AddToList(newManureSource, true);
                            NewManureSources.Add(newManureSource);
                        }
                    }
                }
                foreach (string s in fertilizerLiquids)
                {
                    // A fertilizer whose name already exists creates nothing new.
                    if (defaultFertilizerNames.IndexOf(s) < 0)
                    {
                        defaultFertilizerNames.Add(s);
                        SnapPlus.DejaDAL.FertilizerNames newFertilizerName = new SnapPlus.DejaDAL.FertilizerNames();
                        newFertilizerName.farmID = FarmID;
                        newFertilizerName.Name = s;
                        SnapPlus.DejaDAL.FertilizerSources newFertilizerSource = new SnapPlus.DejaDAL.FertilizerSources();
                        newFertilizerSource.farmID = FarmID;
                        newFertilizerSource.CropYear = cropYear;
                        // Links the new source to the new name record by its ID.
                        newFertilizerSource.fertilizerID = newFertilizerName.ID;
                        newFertilizerSource.fertilizerName = newFertilizerName.Name;
                        // Looks up the shared definition by the fertilizer name picked in the
                        // dialog.
                        SnapPlus.SharedDAL.FertilizerSources theSharedSource = SnapPlus.GetShared.Data.getFertilizerSource(s);
                        // A fertilizer with no shared analysis is added to the name list but never
                        // saved or offered as a source.
                        if (theSharedSource != null && !theSharedSource.ID.Equals(Guid.Empty))
                        {
                            // The returned object replaces the local one, so the record added
                            // below is the one GetSharedSourceAnalysis returns.
                            newFertilizerSource = SnapPlus.GetShared.Data.GetSharedSourceAnalysis(newFertilizerSource, theSharedSource);
                            defaultFertilizerSources.Add(newFertilizerSource);
                            UpdateData.Data.AddToList(newFertilizerName, true);
                            UpdateData.Data.AddToList(newFertilizerSource, true);
                            NewFertilizerSources.Add(newFertilizerSource);
                        }
                            
                    }
                }

                // Saves all the new names and sources at once, after the loop.
                DataAccess.Data.Save(false);

                // Rebuilds the class choices, since a class with no sources before may have one
                // now.
                SetClassAndSourceNames();
            }
        }

        /// <summary>
        /// Rebuilds the class column's item list. The column DataSource is null by this point,
        /// since Init clears it, so items can be edited directly.
        /// </summary>
        private void SetClassAndSourceNames()
        {
            nutrientClass.Items.Clear();
            // Adds a class only when it has at least one source. The order is manure, grazing,
            // fertilizer, so the items are NutrientClassStr indexes 0, 2, 1 and not in index
            // order.
            if (defaultManureNames.Count > 0)
                nutrientClass.Items.Add(Lists.Data.NutrientClassStr[0]);
            if (defaultGrazingNames.Count > 0)
                nutrientClass.Items.Add(Lists.Data.NutrientClassStr[2]);
            if (defaultFertilizerNames.Count > 0)
                nutrientClass.Items.Add(Lists.Data.NutrientClassStr[1]);
        }

        /// <summary>
        /// Rebuilds row rr's source cell for the given class and returns the source that ends up in
        /// it. For example, class NutrientClassStr[0] with manure sources "A" and "B" and theSource
        /// "X" gives "A". An unrecognised class gives no source names, and the cell becomes
        /// read-only text holding theSource.
        /// </summary>
        private string setClassName(string theClass, string theSource, int rr)
        {
            DataGridView dgv = dataGridViewNutrientSystems;
            // An invalid row returns "", which loadApplicationsRow then passes to setSourceName,
            // where it is treated as no source.
            if (rr < 0 || rr >= dgv.Rows.Count)
            {
                return "";
            }
            // An empty class returns an empty source and leaves the cell unchanged.
            if (theClass.Equals("")) return theClass;

            List<string> SourceNames = new List<string>();
            // Index 0 uses the manure list, 2 the grazing list and 1 the fertilizer list;
            // fertilizer sources supply fertilizerName instead of nutrientName.
            if (theClass.Equals(Lists.Data.NutrientClassStr[0]))
            { foreach (var ns in defaultManureSources) SourceNames.Add(ns.nutrientName); }
            else if (theClass.Equals(Lists.Data.NutrientClassStr[2]))
            { foreach (var ns in defaultGrazingSources) SourceNames.Add(ns.nutrientName); }
            else if (theClass.Equals(Lists.Data.NutrientClassStr[1]))
            { foreach (var ns in defaultFertilizerSources) SourceNames.Add(ns.fertilizerName); }

            if (SourceNames.Count > 0)
            {
                // A source not in this class's list is replaced with the first one, so a class
                // change always lands on a valid source.
                if (SourceNames.IndexOf(theSource) < 0)
                    theSource = SourceNames[0];
            }

            // With sources, the cell becomes an editable dropdown. Without sources, it becomes a
            // read-only text cell that keeps the old value.
            if (SourceNames.Count >= 1)
            {
                // The grid cell holds the items; the throwaway ComboBox exists only to measure a
                // drop-down width that fits the longest name.
                DataGridViewComboBoxCell cn = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cn);

                ComboBox cmb = new ComboBox { Font = dgv.Font };
                foreach (var g in SourceNames)
                {
                    cn.Items.Add(g);
                    cmb.Items.Add(g);
                }
                // The value is set on the new cell and again after it is swapped in, so the
                // installed cell holds the source.
                cn.Value = theSource;
                cn.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(cmb);

                // A row whose source cell was made read-only by the no-source branch becomes
                // editable again.
                dgv.Rows[rr].Cells[sourceName.Index].ReadOnly = false;
                GridControl.ReplaceCell(dgv.Rows[rr], sourceName.Index, cn);
                dgv.Rows[rr].Cells[sourceName.Index].Value = theSource;
                // The method argument is 0 here, so the spread method falls back to the class
                // default.
                setSourceName(theClass, theSource, 0, rr);
                dgv.Rows[rr].Cells[sourceName.Index].ReadOnly = false;
            }
            else
            {
                // A plain text cell is used because there is no list of choices to offer.
                DataGridViewTextBoxCell cn = new DataGridViewTextBoxCell();
                cn.Value = theSource;

                dgv.Rows[rr].Cells[sourceName.Index].ReadOnly = false;
                GridControl.ReplaceCell(dgv.Rows[rr], sourceName.Index, cn);
                dgv.Rows[rr].Cells[sourceName.Index].Value = theSource;
                setSourceName(theClass, theSource, 0, rr);
                // Read-only because there is no valid choice to switch to.
                dgv.Rows[rr].Cells[sourceName.Index].ReadOnly = true;
            }

            // loadApplicationsRow feeds this value into setSourceName, so the source shown and the
            // source resolved match.
            return theSource;
        }

        /// <summary>
        /// Resolves the row's source record from the chosen name, rewrites the spread method,
        /// season and units cells for the class, refreshes the area cell, and returns the method
        /// code it settled on. Every early return hands back theMethod unchanged. It writes
        /// sourceID, Rate and SpreadMethod on the RotationApps item directly; the nutrient branch
        /// also writes sourceName and SourceClass.
        /// </summary>
        private int setSourceName(string theClass, string theSource, int theMethod, int rr)
        {
            DataGridView dgv = dataGridViewNutrientSystems;
            if (rr < 0 || rr >= dgv.Rows.Count)
            {
                return theMethod;
            }
            // Nothing is resolved without both a class and a source name.
            if (theClass.Equals("") || theSource.Equals("")) return theMethod;

            // theApp is the same object as AppsList[rr], so changes to theApp reach the bound row.
            RotationApps theApp = AppsList[rr];
            Guid sid = theApp.sourceID;
            string theValue = "";
            List<string> SpreadMethods = new List<string>();
            if (theClass.Equals(Lists.Data.NutrientClassStr[1]))
            {
                // An app with no source ID gets the ID of the last source with its stored name. If
                // there is no such source, the row is left as it is.
                if (sid.Equals(Guid.Empty))
                {
                    FertilizerSources f = Data.getLastFertilizerSource(FarmID, theApp.sourceName, 0);
                    if (f == null || f.ID.Equals(Guid.Empty))
                    {
                        Log.WriteEntry("NutrientSystemsEditor:Fertilizer: " + theApp.sourceName + " source ID is not defined", Log.Error);
                        return theMethod;
                    }
                    Log.WriteEntry("NutrientSystemsEditor:Fertilizer: " + theApp.sourceName + " source ID was not defined and reset", Log.Warning);
                    sid =  f.ID;
                    theApp.sourceID = sid;
                }

                // The record before the change, kept only to detect a switch from a liquid to a
                // solid source.
                FertilizerSources theApplicationSource = Data.getFertilizerSource(FarmID, theApp.sourceID);
                // Looks up the analysis for the newly chosen name.
                FertilizerSources newSourceAnalysis = Data.getFertilizerSource(FarmID, 0, theSource);
                // When the chosen name does not match an analysis, falls back to the app's current
                // source name.
                if (!theSource.Equals(newSourceAnalysis.fertilizerName) || newSourceAnalysis.ID.Equals(Guid.Empty))
                {
                    newSourceAnalysis = Data.getLastFertilizerSource(FarmID, theApp.sourceName, 0);
                }

                // sourceID is written even when the fallback lookup also finds nothing, and in
                // that case the method stops before any cells change.
                theApp.sourceID = newSourceAnalysis.ID;
                if (newSourceAnalysis.ID.Equals(Guid.Empty))
                    return theMethod;

                // is this a liquid to solid change?
                if (!theApplicationSource.IsSolid && newSourceAnalysis.IsSolid)
                    AppsList[rr].Rate = 0;

                // An unknown stored code falls back to fertilizer method 0 before the
                // incorporation default is applied.
                if (!Lists.Data.SpreadMethodFertilizerStr.ContainsKey(theMethod))
                    theMethod = 0;

                // The stored method may be overridden by the source's default incorporation code.
                Data.getDefaultIncorpCode(theApp.sourceName, ref theMethod);
                // The final code is stored on the item as well as returned.
                theApp.SpreadMethod = theMethod;
                theValue = Lists.Data.SpreadMethodFertilizerStr[theMethod];

                DataGridViewComboBoxCell cms = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cms);
                GridControl.SetComboBoxCell(ref cms);
                // All fertilizer methods are offered, whatever the season.
                SpreadMethods = Lists.Data.fillSpreadMethodFertilizerList();
                foreach (string s in SpreadMethods)
                    cms.Items.Add(s);

                cms.Value = theValue;
                GridControl.ReplaceCell(dgv.Rows[rr], spreadMethod.Index, cms);
                dgv.Rows[rr].Cells[spreadMethod.Index].Value = theValue;
                // Units depend on IsSolid, which is why the liquid-to-solid check above zeroes the
                // rate: the old number was in the other unit.
                dgv.Rows[rr].Cells[units.Index].Value = Lists.Data.FertilizerRateUnitStr[newSourceAnalysis.IsSolid];

                // An unknown season code falls back to season 0 for the displayed text.
                int ss = AppsList[rr].SeasonCode;
                if (!Lists.Data.SeasonStr.ContainsKey(ss))
                    ss = 0;
                string theSeasonValue = Lists.Data.SeasonStr[ss];
                // The season cell is swapped in and then given its value; the stored SeasonCode
                // itself is not changed here.
                DataGridViewComboBoxCell cn = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cn);
                List<string> ts = Lists.Data.GetKeyList(Lists.Data.Seasons);
                // Fertilizer rows cannot use the Winter or Grazing season.
                ts.Remove("Winter");
                ts.Remove("Grazing");
                foreach (string s in ts)
                    cn.Items.Add(s);

                GridControl.ReplaceCell(dgv.Rows[rr], season.Index, cn);
                dgv.Rows[rr].Cells[season.Index].Value = theSeasonValue;
            }
            else
            {
                // Manure and grazing rows both resolve through the nutrient source tables.
                if (sid.Equals(Guid.Empty))
                {
                    NutrientSources f = Data.getLastNutrientSource(FarmID, theApp.sourceName, 0);
                    if (f == null || f.ID.Equals(Guid.Empty))
                    {
                        Log.WriteEntry("NutrientSystemEditor:Nutrient: " + theApp.sourceName + " sourceID is not defined", Log.Error);
                        return theMethod;
                    }
                    Log.WriteEntry("NutrientSystemEditor:Nutrient: "+ theApp.sourceName + " source ID was not defined - and reset", Log.Warning);
                    sid = f.ID;
                    theApp.sourceID = sid;
                }

                // The record before the change, used only for the liquid-to-solid check below.
                NutrientSources theApplicationSource = Data.getNutrientSource(FarmID, theApp.sourceID);
                NutrientSources newNutSource = Data.getNutrientSource(FarmID, theSource, int.MaxValue);
                if (!theSource.Equals(newNutSource.nutrientName) || newNutSource.ID.Equals(Guid.Empty))
                {
                    newNutSource = Data.getLastNutrientSource(FarmID, theApp.sourceName, 0);
                }

                // As in the fertilizer branch, an empty ID after the fallback stops here with the
                // cells untouched.
                theApp.sourceID = newNutSource.ID;
                if (newNutSource.ID.Equals(Guid.Empty))
                    return theMethod;

                // is this a liquid to solid change?
                if (!theApplicationSource.IsSolid && newNutSource.IsSolid)
                    AppsList[rr].Rate = 0;

                // sourceName is taken from the resolved record, so the bound source cell shows the
                // record's own name.
                AppsList[rr].sourceID = newNutSource.ID;
                AppsList[rr].sourceName = newNutSource.nutrientName;
                // A grazing-group source turns the row into the grazing class, whatever class was
                // picked. It defaults to spread method 3 and grazing season 4.
                if (Lists.Data.ManureGrazingGroupStr.ContainsValue(newNutSource.nutrientType))
                {
                    AppsList[rr].SourceClass = Lists.Data.NutrientClassStr[2];
                    // Grazing keeps a valid grazing method code; anything else becomes 3.
                    if (!Lists.Data.SpreadMethodGrazingStr.ContainsKey(theMethod))
                        theMethod = 3;
                    // Only grazing seasons are offered, and an unknown code shows grazing season
                    // 4.
                    int ss = AppsList[rr].SeasonCode;
                    if (!Lists.Data.GrazingSeasonStr.ContainsKey(ss))
                        ss = 4;
                    string theSeasonValue = Lists.Data.GrazingSeasonStr[ss];
                    DataGridViewComboBoxCell cn = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref cn);
                    List<string> l = Lists.Data.GetKeyList(Lists.Data.GrazingSeasons);
                    foreach (string s in l)
                        cn.Items.Add(s);

                    cn.Value = theSeasonValue;
                    GridControl.ReplaceCell(dgv.Rows[rr], season.Index, cn);
                    dgv.Rows[rr].Cells[season.Index].Value = theSeasonValue;

                    // Looked up after the fallback above, so the key always exists in the grazing
                    // method list.
                    theValue = Lists.Data.SpreadMethodGrazingStr[theMethod];
                    DataGridViewComboBoxCell cs = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref cs);
                    SpreadMethods = Lists.Data.fillSpreadMethodGrazingList();
                    foreach (string s in SpreadMethods)
                        cs.Items.Add(s);

                    cs.Value = theValue;
                    GridControl.ReplaceCell(dgv.Rows[rr], spreadMethod.Index, cs);
                    dgv.Rows[rr].Cells[spreadMethod.Index].Value = theValue;

                    // Grazing units come from the manure rate-unit table by solidity.
                    dgv.Rows[rr].Cells[units.Index].Value = Lists.Data.ManureRateUnitStr[newNutSource.IsSolid];
                }
                else
                {
                    // Every other nutrient source is set to the manure class, and season 0 is its
                    // default.
                    AppsList[rr].SourceClass = Lists.Data.NutrientClassStr[0];
                    int ss = AppsList[rr].SeasonCode;
                    if (!Lists.Data.SeasonStr.ContainsKey(ss))
                        ss = 0;
                    // Displayed season text; SeasonCode on the item is left as it is.
                    string theSeasonValue = Lists.Data.SeasonStr[ss];
                    DataGridViewComboBoxCell cn = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref cn);
                    List<string> l = Lists.Data.GetKeyList(Lists.Data.Seasons);
                    l.Remove("Grazing");
                    foreach (string s in l)
                        cn.Items.Add(s);

                    GridControl.ReplaceCell(dgv.Rows[rr], season.Index, cn);
                    dgv.Rows[rr].Cells[season.Index].Value = theSeasonValue;

                    // Season code 1 is winter. In winter, spread methods starting with "In" are
                    // left out of the list.
                    bool isWinter = ss == 1;
                    if (!Lists.Data.SpreadMethodManureStr.ContainsKey(theMethod))
                        theMethod = 0;
                    // Resolved after the fallback to 0, so the lookup key exists in the manure
                    // method list.
                    theValue = Lists.Data.SpreadMethodManureStr[theMethod];
                    DataGridViewComboBoxCell cs = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref cs);
                    SpreadMethods = Lists.Data.fillSpreadMethodManureList();
                    // The grazing method is taken out of the manure choices.
                    SpreadMethods.Remove(Lists.Data.SpreadMethodGrazingStr[3]);
                    foreach (string s in SpreadMethods)
                    {
                        if (isWinter && s.StartsWith("In", StringComparison.OrdinalIgnoreCase)) { }
                        else
                            cs.Items.Add(s);
                    }
                    cs.Value = theValue;
                    GridControl.ReplaceCell(dgv.Rows[rr], spreadMethod.Index, cs);
                    dgv.Rows[rr].Cells[spreadMethod.Index].Value = theValue;

                    // set the units from the source not source name
                    if (GetLookup.Data.isBiosolidGroup(newNutSource.nutrientType))
                    {
                        // Biosolid units are read from the biosolid record for the source's ID and
                        // crop year.
                        BiosolidSources bio = Data.getBiosolidSource(newNutSource.ID, newNutSource.CropYear);
                        if (bio != null)
                        {
                            // An unknown biosolid unit code falls back to 0 for solids and 2 for
                            // liquids. The change is made only on the object that was read here.
                            if (!Lists.Data.BioSolidAppRateUnitsStr.ContainsKey(bio.SolidUnits))
                            {
                                if (newNutSource.IsSolid)
                                    bio.SolidUnits = 0;
                                else 
                                    bio.SolidUnits = 2;
                            }
                            // The cell shows the unit for the biosolid code, or the fallback code
                            // when the stored one is unknown.
                            dgv.Rows[rr].Cells[units.Index].Value = Lists.Data.BioSolidAppRateUnitsStr[bio.SolidUnits];
                        }
                        else
                            dgv.Rows[rr].Cells[units.Index].Value = Lists.Data.ManureRateUnitStr[newNutSource.IsSolid];
                    }
                    else
                        dgv.Rows[rr].Cells[units.Index].Value = Lists.Data.ManureRateUnitStr[newNutSource.IsSolid];
                }
            }

            // Uses SourceClass as just set, so a row moved into the grazing class gets that
            // class's area options.
            setAcresCode(AppsList[rr].SourceClass, rr, spreadableAcres.Index);

            return theMethod;
        }

        /// <summary>
        /// Rebuilds row rr's time cell from the app-time option list. It returns false only for an
        /// invalid row.
        /// </summary>
        private bool setAppTime(string theTime, int rr)
        {
            bool ok = false;
            DataGridView dgv = dataGridViewNutrientSystems;
            if (rr < 0 || rr >= dgv.Rows.Count)
                return ok;

            // A fresh combo cell per row, since the column's DataSource is cleared after loading.
            DataGridViewComboBoxCell cn = new DataGridViewComboBoxCell();
            GridControl.SetComboBoxCell(ref cn);
            // Used only to measure a drop-down width that fits the longest option.
            ComboBox cmb = new ComboBox { Font = dgv.Font };
            List<string> appTimeOptions = Lists.Data.getAppTimeOptions();
            foreach (string s in appTimeOptions)
            {
                cn.Items.Add(s);
                cmb.Items.Add(s);
            }

            cn.Value = theTime;
            cn.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(cmb);
            GridControl.ReplaceCell(dgv.Rows[rr], time.Index, cn);

            // Any value not in the list becomes AppTimesStr[3].
            if ((cmb.Items.IndexOf(theTime) >= 0))
                dgv.Rows[rr].Cells[time.Index].Value = theTime;
            else
                dgv.Rows[rr].Cells[time.Index].Value = Lists.Data.AppTimesStr[3];

            // The time cell stays editable whatever value was chosen.
            dgv.Rows[rr].Cells[time.Index].ReadOnly = false;

            ok = true;
            return ok;
        }

        /// <summary>
        /// Rebuilds row rr's area cell: the option set depends on the class code and the farm's
        /// CAFO flag, and the selected option comes from the app's AcresCode.
        /// </summary>
        private void setAcresCode(string SourceClass, int rr, int cc)
        {
            DataGridView dgv = dataGridViewNutrientSystems;
            if (rr < 0 || rr >= dgv.Rows.Count)
                return;

            // A blank class leaves the existing area cell in place.
            if (String.IsNullOrWhiteSpace(SourceClass)) return;

            // A class missing from NutrientClasses keeps code -1 and gets option set 0, like any
            // class other than 1.
            int sourceClassCode = -1;
            if (Lists.Data.NutrientClasses.ContainsKey(SourceClass))
                sourceClassCode = Lists.Data.NutrientClasses[SourceClass];

            List<string> spreadOptions = new List<string>();
            // Source class code 1 gets its own set of acreage options; every other class gets set
            // 0. Both depend on the farm's CAFO flag.
            if (sourceClassCode.Equals(1))
                spreadOptions = Lists.Data.getSelectedAcresOptions(Data.getCurrentFarm().IsCafo, 1);
            else
                spreadOptions = Lists.Data.getSelectedAcresOptions(Data.getCurrentFarm().IsCafo, 0);

            // Cleared first, so only the season-code-1 branch below leaves the cell locked.
            dgv.Rows[rr].Cells[cc].ReadOnly = false;
            int s = 0;
            RotationApps theApp = AppsList[rr];
            bool isWinter = Data.isManureWinter(theApp);
            // Season code 1 locks the area cell to option 0.
            if (theApp.SeasonCode.Equals(1))
            {
                dgv.Rows[rr].Cells[cc].ReadOnly = true;
                s = 0;
            }
            else
            {
                // Maps the stored acres code to an option index. For example, code 2 gives index 2
                // for class 1 and index 1 for other classes; codes 1, 11 and 12 give index 1; any
                // other code gives index 0 and is set to that option's code.
                switch (theApp.AcresCode)
                {
                    case 2:
                        if (sourceClassCode.Equals(1))
                            s = 2;
                        else
                            s = 1;
                        break;
                    case 1:
                    case 11:
                    case 12:
                        s = 1;
                        break;
                    default:
                        s = 0;
                        // This is the only path in this method that changes the stored AcresCode;
                        // the other cases keep the code and only pick the displayed option.
                        theApp.AcresCode = Lists.Data.getSelectedAcresCode(spreadOptions[0]);
                        break;
                }
            }

            // The item list is built per row because the options depend on that row's class.
            DataGridViewComboBoxCell cs = new DataGridViewComboBoxCell();
            foreach (var item in spreadOptions)
            {
                cs.Items.Add(item);
            }
            // Width is measured from the option strings with the form's font.
            cs.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(spreadOptions, this.Font);
            
            // Falls back to the first option when the index is past the end. This still needs at
            // least one option in the list.
            if (s < spreadOptions.Count)
                cs.Value = cs.Items[s];
            else
                cs.Value = cs.Items[0];
            // The new cell replaces the old one in column cc.
            GridControl.ReplaceCell(dgv.Rows[rr], cc, cs);
        }

        // Close the form and save all Applications
        private void closeForm()
        {
            // Refreshed so the saves below use the farm ID that is current when closing.
            FarmID = Data.getFarmID();

            // With no selection, the first system is saved.
            int mi = comboBoxSystem.SelectedIndex;
            if (mi < 0)
            {
                mi = 0;
            }

            // With no systems nothing is saved, and only the grazing dialog is closed.
            if (SystemList.Count > 0)
            {
                // The combo box is bound to SystemList, so its selected index points at the same
                // system here.
                var theSys = SystemList[mi];
                // Only a null list entry makes a new Rotations, named from the combo text.
                if (theSys == null)
                {
                    theSys = new Rotations();
                    theSys.farmID = FarmID;
                    theSys.Name = comboBoxSystem.Text;
                }

                // The system is saved before its applications.
                SaveSystem(theSys);

                SaveSystemApps(AppsList);

                // A final save after the system and every application were added.
                DataAccess.Data.Save(false);
                // Exposes the saved system to the code that opened the form.
                SelectedSystem = theSys;
            }

            // A modeless grazing dialog left open is closed with this form.
            if (grazingEstimatorDlg != null && !grazingEstimatorDlg.IsDisposed)
                grazingEstimatorDlg.Close();
        }

        /// <summary>
        /// Adds a system through UpdateData and saves it. It returns true only when AddToList
        /// reports success and the name is valid.
        /// </summary>
        public static bool SaveSystem(Rotations obj)
        {
            bool ok = false;
            if (obj != null)
            {
                // Trims the caller's own object, so its name changes even when saving is refused.
                obj.Name = obj.Name.Trim();
                // Blank names, and the name "Missing", are never saved.
                if (!String.IsNullOrWhiteSpace(obj.Name) && !obj.Name.Equals("Missing", StringComparison.OrdinalIgnoreCase))
                {
                    if (UpdateData.Data.AddToList(obj, true))
                        ok = true;

                    // Saves even when AddToList returns false, as long as the name is valid.
                    DataAccess.Data.Save(false);
                }
            }

            return ok;
        }

        /// <summary>
        /// Adds one rotation year record and saves that record type. It returns true only when
        /// AddToList reports success.
        /// </summary>
        public static bool SaveSystemData(RotationData obj)
        {
            bool ok = false;

            if (obj != null)
            {
                if (UpdateData.Data.AddToList(obj, true))
                    ok = true;
                // Runs whether or not AddToList succeeded.
                UpdateData.Data.SaveToDatabase(typeof(RotationData));
            }

            return ok;
        }

        /// <summary>
        /// Saves every item and returns how many were accepted. For example, 3 apps with 2 accepted
        /// returns 2.
        /// </summary>
        public static int SaveSystemApps(BindingList<RotationApps> objs)
        {
            int cnt = 0;
            foreach (var p in objs)
            {
                // p is a RotationApps, so this calls the single-item overload, which also saves
                // after each item.
                if (SaveSystemApps(p))
                    cnt++;
                // IsDirty is set after each save, whether that save succeeded or not.
                p.IsDirty = true;
            }

            // One more save after all items have been handled.
            DataAccess.Data.Save(false);

            return cnt;
        }

        /// <summary>
        /// Adds one application and saves. A null argument returns false without saving.
        /// </summary>
        public static bool SaveSystemApps(RotationApps obj)
        {
            bool ok = false;

            if (obj != null)
            {
                if (UpdateData.Data.AddToList(obj, true))
                    ok = true;
                DataAccess.Data.Save(false);
            }

            return ok;
        }

        /// <summary>
        /// Delete a rotation and the application records
        /// </summary>
        /// <returns>Number of records deleted or zero for faiure</returns>
        private int DeleteSystem(Rotations obj)
        {
            int cnt = 0;

            // Choosing No returns 0, which callers treat as nothing deleted.
            if (TopMostMessageBox.Show(this.Location, "Delete rotation '" + obj.Name + "'?", "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.No)
                return cnt;

            try
            {
                // The count comes from DeleteFromList; buttonDeleteSystem_Click removes the system
                // from the list only when it is above 0.
                cnt += RemoveData.Data.DeleteFromList(obj);

                DataAccess.Data.Save(false);
            }
            catch (System.Exception ex)
            {
                string msg = "Failed to delete '" + obj.Name + "'. " + ex.Message;
                string location = "Nutrient System EditorDeleteSystem";
                Log.WriteEntry(msg, location, Log.Error);
                TopMostMessageBox.Show(this.Location, msg);
                // An exception reports 0 deleted even if some records were removed before it was
                // thrown.
                cnt = 0;
            }

            return cnt;
        }

        /// <summary>
        /// Passes an empty source name, so setClassName always lands on the first source of the new
        /// class, or on a read-only empty cell when that class has no sources.
        /// </summary>
        private void UpdateSourceNames(int rr, string theClass)
        {
            string sourceName = "";
            setClassName(theClass, sourceName, rr);
        }

        // Update the spread method
        private string UpdateSpreadMethodCell(int rr, string theSeason, string theMethod)
        {
            // The class comes from the bound item, not from the cell text.
            string theClass = AppsList[rr].SourceClass;
            // Winter is detected by a season text starting with "W".
            bool isWinter = theSeason.StartsWith("W");

            List<string> l = new List<string>();

            // Grazing is decided by the source's nutrient type, not by the class text, so a
            // grazing-group source gets the grazing method list whatever its class says.
            NutrientNames theNutrient = Data.getNutrientName(FarmID, AppsList[rr].sourceName);
            bool forGrazing = false;
            if (theNutrient != null)
                forGrazing = Lists.Data.ManureGrazingGroups.ContainsKey(theNutrient.NutrientType);

            // Fertilizer classes get all three fertilizer methods. An unknown method resets to 0.
            if (theClass.Contains("Fert"))
            {
                if (AppsList[rr].SpreadMethod == 2)
                    AppsList[rr].SpreadMethod = 2;

                string s = Lists.Data.SpreadMethodFertilizerStr[0];
                l.Add(s);
                s = Lists.Data.SpreadMethodFertilizerStr[1];
                l.Add(s);
                s = Lists.Data.SpreadMethodFertilizerStr[2];
                l.Add(s);

                if (l.IndexOf(theMethod) < 0)
                {
                    AppsList[rr].SpreadMethod = 0;
                }

               // The returned text and the cell text both come from the stored code, not from the
               // method that was passed in.
               theMethod = Lists.Data.SpreadMethodFertilizerStr[AppsList[rr].SpreadMethod];
            }
            else if (forGrazing)
            {
                // Grazing offers a single method and always stores code 3.
                AppsList[rr].SpreadMethod = 3;
                string s = Lists.Data.SpreadMethodGrazingStr[3];
                l.Add(s);
                theMethod = Lists.Data.SpreadMethodGrazingStr[AppsList[rr].SpreadMethod];
            }
            else
            {
                // The first manure method is always offered; methods 1 and 2 are added only
                // outside winter.
                string s = Lists.Data.SpreadMethodManureStr[0];
                l.Add(s);
                // In winter, manure allows only the first method and forces method 0.
                if (!isWinter)
                {
                    s = Lists.Data.SpreadMethodManureStr[1];
                    l.Add(s);
                    s = Lists.Data.SpreadMethodManureStr[2];
                    l.Add(s);
                }
                else
                {
                    theMethod = s;
                    AppsList[rr].SpreadMethod = 0;
                }


                // Text not among the offered methods resets the code to 0; in winter that holds
                // for any method but the first.
                if (l.IndexOf(theMethod) < 0)
                {
                    AppsList[rr].SpreadMethod = 0;
                }

                // Read after any reset, so the incorporation default sees the final code.
                int m = AppsList[rr].SpreadMethod;
                // The source's default incorporation code may override what was chosen.
                Data.getDefaultIncorpCode(AppsList[rr].sourceName, ref m);
                AppsList[rr].SpreadMethod = m;
                theMethod = Lists.Data.SpreadMethodManureStr[AppsList[rr].SpreadMethod];
            }

            DataGridView dgv = dataGridViewNutrientSystems;
            DataGridViewComboBoxCell cs = new DataGridViewComboBoxCell();
            GridControl.SetComboBoxCell(ref cs);

            foreach (var s in l) cs.Items.Add(s);
            // The text written into the cell after ReplaceCell is what the grid shows.
            cs.Value = AppsList[rr].SpreadMethod;
            GridControl.ReplaceCell(dgv.Rows[rr], spreadMethod.Index, cs);
            dgv.Rows[rr].Cells[spreadMethod.Index].Value = theMethod;
            dgv.Refresh();

            return theMethod;
        }
        
        //Update the spread method int code
        private bool UpdateSpreadMethodCode(int rr, string theClass, string theValue)
        {
            bool ok = true;

            try
            {
                // The class text picks the code lookup: grazing, then fertilizer, and any other
                // class uses the manure lookup.
                if (theClass.IndexOf("Grazing", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    AppsList[rr].SpreadMethod = Lists.Data.GetSpreadMethodCode(true, true, ref theValue);
                }
                else if (theClass.IndexOf("Fertilizer", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    AppsList[rr].SpreadMethod = Lists.Data.GetSpreadMethodCode(false, false, ref theValue);
                }
                else
                {
                    AppsList[rr].SpreadMethod = Lists.Data.GetSpreadMethodCode(true, false, ref theValue);
                }

                // Runs setSourceName with the spread method text standing in for the source name.
                setSourceName(theClass, theValue, AppsList[rr].SpreadMethod, rr);
            }
            catch (Exception ex)
            {
                ok = false;
                string st = "Exception:  " + ex.Message + ex.StackTrace;
                SnapPlus.Logging.Syslog.Log.WriteEntry(st, "NutrientPlanner::UpdateSpreadMethodCode", SnapPlus.Logging.Syslog.Log.Error);
            }

            return ok;
        }

        /// <summary>
        /// Update the season code
        /// </summary>
        private bool UpdateSeasonCode(int rr, string theValue)
        {
            bool ok = true;

            try
            {
                // A negative code means the text was not found.
                int seasonCode = Lists.Data.GetSeasonCode(theValue);
                // A season that cannot be parsed falls back to winter, code 1.
                if (seasonCode >= 0)
                    AppsList[rr].SeasonCode = seasonCode;
                else
                {
                    AppsList[rr].SeasonCode = 1;
                    AppsList[rr].Season = Lists.Data.SeasonStr[1];
                }
            }
            catch (Exception ex)
            {
                ok = false;
                string st = "Exception:  " + ex.Message + ex.StackTrace;
                SnapPlus.Logging.Syslog.Log.WriteEntry(st, "NutrientPlanner::UpdateSeasonCode", SnapPlus.Logging.Syslog.Log.Error);
            }
            return ok;
        }


        /// <summary>
        /// Opens the reused grazing estimator for the current crop year. Show(this) makes it
        /// modeless and owned by this form.
        /// </summary>
        private void buttonGrazing_Click(object sender, EventArgs e)
        {
            int theYear = DateTimeUtil.getCropYear();
            grazingEstimatorDlg.Init(theYear);
            grazingEstimatorDlg.StartPosition = FormStartPosition.CenterParent;
            grazingEstimatorDlg.Show(this);
        }

        private void buttonEditName_Click(object sender, EventArgs e)
        {
            int mi = comboBoxSystem.SelectedIndex;
            if (mi < 0 || mi >= comboBoxSystem.Items.Count)
                return;

            // The old name is both the default text and the duplicate that getSystemName rejects,
            // so the user must change it.
            string oldName = comboBoxSystem.Text;
            if (String.IsNullOrWhiteSpace(oldName))
                return;

            Rotations theSource = (Rotations)comboBoxSystem.SelectedItem;
            if (theSource == null)
                return;

            // Cancel returns "", which leaves the name unchanged.
            string newName = getSystemName(oldName);
            if (String.IsNullOrWhiteSpace(newName))
                return;

            // Renames in place; the list reset makes the combo show the new name.
            theSource.Name = newName;
            // Saved through SaveToDatabase for the Rotations type rather than SaveSystem;
            // getSystemName has already trimmed the name and rejected blanks.
            UpdateData.Data.SaveToDatabase(typeof(Rotations));
            // Forces the combo box to redraw its items from the renamed object.
            SystemList.ResetBindings();
        }

        /// <summary>
        /// Creates a new system with one year-1 rotation data record and selects it. The current
        /// applications are saved first, even if the name prompt is then cancelled.
        /// </summary>
        private void buttonNewSystem_Click(object sender, EventArgs e)
        {
            FarmID = Data.getFarmID();
            // Saves the current applications before switching away to the new system.
            SaveSystemApps(AppsList);

            string system = getSystemName("");
            if (String.IsNullOrWhiteSpace(system))
                return;
            try
            {
                Rotations newSys = new Rotations();
                // The ID is set before saving so the data record below can point at it.
                newSys.ID = Guid.NewGuid();
                newSys.farmID = FarmID;
                newSys.Name = system;
                // Marks the rotation as a system, as buttonShare_Click also does for shared
                // copies.
                newSys.IsSystem = true;
                SaveSystem(newSys);

                // Added to the bound list so the combo box offers it at once.
                SystemList.Add(newSys);

                // Each new system gets one rotation data record for year 1; adding an application
                // requires that record.
                RotationData newData = new RotationData();
                newData.ID = Guid.NewGuid();
                newData.rotationID = newSys.ID;
                newData.farmID = FarmID;
                // The year-1 record is the one buttonNewApp_Click attaches new applications to.
                newData.RotYear = 1;
                SaveSystemData(newData);
            }
            catch (Exception ex)
            {
                // A failure is logged and the selection is left unchanged.
                SnapPlus.Logging.Syslog.Log.WriteEntry("NutrientSystemEditorDlg - " + ex.Message);
                return;
            }

            // Sets the selection in code, which does not fire SelectionChangeCommitted, so the
            // handler is called directly.
            comboBoxSystem.SelectedItem = SystemList.FirstOrDefault(r => r.Name.Equals(system));
            // The exact name match finds the new system, since getSystemName blocks names that
            // differ only in case.
            comboBoxSystem_SelectionChangeCommitted(comboBoxSystem, null);
        }

        /// <summary>
        /// Deletes the selected system after confirmation and moves the selection to a neighbouring
        /// system.
        /// </summary>
        private void buttonDeleteSystem_Click(object sender, EventArgs e)
        {
            // The index is kept so a neighbour at the same position can be selected after removal.
            int s = comboBoxSystem.SelectedIndex;
            if (s < 0 || s >= comboBoxSystem.Items.Count)
                return;

            Rotations theSource = (Rotations)comboBoxSystem.SelectedItem;
            if (theSource == null)
                return;

            // DeleteSystem asks for confirmation and returns 0 on No or failure.
            int cnt = DeleteSystem(theSource);
            if (cnt > 0)
            {
                // Removal from the bound list also removes the entry from the combo box.
                SystemList.Remove(theSource);

                // After a removal, selects the next item, or the previous one if the last was
                // deleted. When no systems are left, the grid is cleared.
                if (s >= comboBoxSystem.Items.Count)
                    s--;
                // For example, deleting index 2 of 3 leaves 2 items, s becomes 1 and that system
                // is selected; deleting the only system leaves s at -1, the grid is cleared, and
                // the handler call below returns without loading.
                if (s >= 0 && s < comboBoxSystem.Items.Count)
                {
                    comboBoxSystem.SelectedItem = comboBoxSystem.Items[s];
                    comboBoxSystem.SelectedIndex = s;
                }
                else if (s <= 0)
                {
                    AppsList.Clear();
                }

                // Called directly because selection changes made in code do not raise
                // SelectionChangeCommitted.
                comboBoxSystem_SelectionChangeCommitted(comboBoxSystem, null);
            }
        }

        /// <summary>
        /// Copies the selected system, with all its year records and applications, under a new
        /// name, and shows the copy in the grid.
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            string oldName = comboBoxSystem.Text;
            // The current name exists already, so OK without editing reopens the prompt with "Name
            // exists".
            string newName = getSystemName(oldName);
            if (String.IsNullOrWhiteSpace(newName))
                return;

            FarmID = Data.getFarmID();

            // The applications below are read from the database for this system's year records.
            Rotations oldSys = (Rotations)comboBoxSystem.SelectedItem;

            // Saves pending edits first, so the copy reads the current applications from the
            // database.
            SaveSystemApps(AppsList);

            Rotations newSys = new Rotations();
            // Copies every field, then replaces ID, farm and name so the copy is a separate
            // record.
            Classes.CopyTo(oldSys, newSys);
            newSys.ID = Guid.NewGuid();
            newSys.farmID = FarmID;
            newSys.Name = newName;
            SaveSystem(newSys);

            // Each year record of the source system is copied first, and its applications are then
            // copied against it.
            List<RotationData> oldSysData = Data.getRotationDataList(FarmID, oldSys.ID);
            List<RotationApps> newSysApps = new List<RotationApps>();
            // Every data record and application gets a new ID and is pointed at the new system and
            // its new year record.
            foreach (RotationData d in oldSysData)
            {
                RotationData newData = new RotationData();
                Classes.CopyTo(d, newData);
                newData.ID = Guid.NewGuid();
                newData.farmID = FarmID;
                newData.rotationID = newSys.ID;
                SaveSystemData(newData);
                // Reads the source system's applications for this year record by the old rotation
                // and year IDs.
                var apps = Data.getRotationAppsList(FarmID, d.rotationID, d.ID);
                foreach (RotationApps a in apps)
                {
                    RotationApps newApp = new RotationApps();
                    Classes.CopyTo(a, newApp);
                    newApp.ID = Guid.NewGuid();
                    newApp.farmID = FarmID;
                    newApp.rotationID = newSys.ID;
                    // Points the copy at the new year record rather than the original one.
                    newApp.rotYearID = newData.ID;
                    newSysApps.Add(newApp);
                    SaveSystemApps(newApp);
                }
            }

            // The grid now shows the copies, not the original applications.
            AppsList.Clear();
            foreach (var a in newSysApps)
            {
                AppsList.Add(a);
            }

            // Selecting the copy is done in code, so the grid is rebuilt directly below instead of
            // through the selection handler.
            SystemList.Add(newSys);
            comboBoxSystem.SelectedItem = newSys;

            // Rebuilds every row's cells for the copied applications.
            loadApplicationsGrid();
        }

        // Create a new application
        private void buttonNewApp_Click(object sender, EventArgs e)
        {
            // Adds an application to the selected system, attached to its first rotation data
            // record, and inserts it after the current grid row.
            if (comboBoxSystem.SelectedItem == null)
            {
                const string msg = "You must create at least one system before adding an application.";
                TopMostMessageBox.Show(this.Location, msg);
                return;
            }

            DataGridView dgv = dataGridViewNutrientSystems;
            // Index -1 means the column is not in the grid, so no row could be built.
            int cc = nutrientClass.Index;
            if (cc < 0)
            {
                string msg = "This action cannot be completed because the system can't find the nutrient class column.";
                TopMostMessageBox.Show(this.Location, msg);
                return;
            }

            Rotations theSystem = (Rotations)comboBoxSystem.SelectedItem;
            // Without a rotation data record there is no year to attach the application to.
            var theData = Data.getRotationDataList(FarmID, theSystem.ID);
            if (theData.FirstOrDefault() == null)
            {
                string msg = "This action cannot be completed because the system can't find a rotation data record.";
                TopMostMessageBox.Show(this.Location, msg);
                return;
            }

            FarmID = Data.getFarmID();
            // The first record returned is used, whatever its year.
            RotationData rotData = theData.First();

            RotationApps curApp = new RotationApps();
            curApp.ID = Guid.NewGuid();
            curApp.farmID = FarmID;
            curApp.rotYearID = rotData.ID;
            curApp.rotationID = theSystem.ID;

            // Defaults are tried in order: manure, then fertilizer, then grazing.
            if (defaultManureSources.Count > 0)
            {
                curApp.sourceID = defaultManureSources[0].ID;
                curApp.sourceName = defaultManureSources[0].nutrientName;
                curApp.SourceClass = Lists.Data.NutrientClassStr[0];
                curApp.SeasonCode = 0;
                curApp.Season = Lists.Data.SeasonStr[0];
                curApp.SpreadMethod = 0;
            }
            else if (defaultFertilizerSources.Count > 0)
            {
                curApp.sourceID = defaultFertilizerSources[0].ID;
                curApp.sourceName = defaultFertilizerSources[0].fertilizerName;
                curApp.SourceClass = Lists.Data.NutrientClassStr[1];
                curApp.Season = Lists.Data.SeasonStr[0];
                curApp.SeasonCode = 0;
                int m = 0;
                // A fertilizer source can set its own default incorporation code, starting from 0.
                Data.getDefaultIncorpCode(curApp.sourceName, ref m);
                curApp.SpreadMethod = m;

            }
            else if (defaultGrazingSources.Count > 0)
            {
                // Grazing starts with grazing season 4 and method 3.
                curApp.sourceID = defaultGrazingSources[0].ID;
                curApp.sourceName = defaultGrazingSources[0].nutrientName;
                curApp.SourceClass = Lists.Data.NutrientClassStr[2];
                curApp.SeasonCode = 4;
                curApp.Season = Lists.Data.GrazingSeasonStr[4];
                curApp.SpreadMethod = 3;
            }
            else
            {
                string msg = "You must define your Nutrient and Fertilizer Sources before you may add an application.";
                TopMostMessageBox.Show(this.Location, msg);
                return;
            }

            // The current row decides both what gets copied and where the new row goes.
            int rr = -1;
            if (dgv.CurrentRow != null)
                rr = dgv.CurrentRow.Index;
            // A new application copies the current row and keeps only its new ID. The source
            // defaults chosen above are then overwritten.
            if (rr >= 0)
            {
                // Copies every field of the current row, so the new application takes its class,
                // source, season and method and drops the defaults chosen above.
                Classes.CopyTo(AppsList[rr], curApp);
                curApp.ID = Guid.NewGuid();
            }

            // The area and rate are reset even when a row was copied.
            curApp.AcresCode = 0;
            // The class code is derived from the class text, whether it was copied or chosen
            // above.
            int sourceClassCode = Lists.Data.getSourceClassCode(curApp.SourceClass);

            // Source class codes 0 and 4 start with acres code 10; all others start with 0.
            if (sourceClassCode.Equals(0) || sourceClassCode.Equals(4))
                curApp.AcresCode = 10;
            else
                curApp.AcresCode = 0;

            curApp.Rate = 0;
            // Inserted right after the current row, or appended when there is no current row or it
            // is the last row.
            if (rr >= 0 && rr < (AppsList.Count - 1))
            {
                // For example, with 3 rows and row 0 current the new item goes in at index 1; with
                // row 2 current it is appended at index 3.
                rr++;
                AppsList.Insert(rr, curApp);
            }
            else
            {
                AppsList.Add(curApp);
                rr = AppsList.Count - 1;
            }

            // All applications are saved, not just the new one.
            SaveSystemApps(AppsList);
            // Builds only the new row's cells; the other rows keep theirs.
            if (AppsList.Count >=1) 
                loadApplicationsRow(rr);
            // Moves focus to the new row's class cell.
            dgv.CurrentCell = dgv.Rows[rr].Cells[nutrientClass.Index];
            dgv.Refresh();
        }

        // Delete an Applications
        private void buttonDeleteApp_Click(object sender, EventArgs e)
        {
            // Deletes the current row's application from the list and the database, then reloads
            // the grid.
            if (dataGridViewNutrientSystems.CurrentRow != null)
            {
                int rr = dataGridViewNutrientSystems.CurrentRow.Index;
                if (rr < 0)
                    return;

                // The item is taken before removal so it can be passed to the database delete.
                RotationApps theApp = AppsList[rr];
                AppsList.Remove(theApp);
                // Removed from the bound list first, so the grid drops the row before the database
                // delete.
                UpdateData.Data.DeleteFromDatabase(theApp, true);
                // Saves only the RotationApps type.
                DataAccess.Data.Save(typeof(RotationApps), false);

                // Replaces AppsList with a fresh load from the database and rebuilds every row.
                BindGrid();
                // The same row index stays selected when rows remain after it.
                if (rr < AppsList.Count)
                    dataGridViewNutrientSystems.CurrentCell = dataGridViewNutrientSystems.Rows[rr].Cells[nutrientClass.Index];
                dataGridViewNutrientSystems.Update();
            }
        }

        /// <summary>
        /// Runs the add-sources dialog, then rebuilds all rows so each source drop-down includes
        /// the new names.
        /// </summary>
        private void buttonAddSource_Click(object sender, EventArgs e)
        {
            setDefaultSources(true);
            loadApplicationsGrid();
        }

        /// <summary>
        /// Copies the selected system, its year records and their applications into the shared data
        /// under a name not already in the shared list.
        /// </summary>
        private void buttonShare_Click(object sender, EventArgs e)
        {
            int mi = comboBoxSystem.SelectedIndex;
            if (mi < 0)
                return;

            // The combo index maps to SystemList because the combo box is bound to it.
            Rotations srcSys = SystemList[mi];
            DialogInputBox dlg;

            // The suggested name starts as the system's own name.
            string userTryName = srcSys.Name;
            string oldSrcName = srcSys.Name;

            // Checks the shared name list with a fertilizer-name lookup, and prompts again until
            // the name is not found.
            mi = SnapPlus.GetShared.Data.IndexOfFertilizerName(userTryName);

            do
            {
                // create dialog with name
                if (mi < 0)
                    dlg = new DialogInputBox("Save rotation as:", userTryName);
                else
                    dlg = new DialogInputBox("Duplicate name, save rotation as:", userTryName);

                // if user returns cancel, return
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    dlg.Dispose();
                    return;
                }

                userTryName = dlg.TheText;

                // The loop repeats, with the duplicate prompt, while the name is still found;
                // Cancel returns before anything is created.
                mi = SnapPlus.GetShared.Data.IndexOfFertilizerName(userTryName);
            } while (mi >= 0);

            // copy the rotation data to the SharedDAL and save through the SnapPlus.GetShared.Data
            try
            {
                // Shared records are separate from the farm's rotation tables and take the source
                // system's farm ID.
                SnapPlus.SharedDAL.RotationNames newName = new SnapPlus.SharedDAL.RotationNames();
                newName.Name = userTryName;
                newName.farmID = srcSys.farmID;
                newName.IsSystem = true;
                SnapPlus.GetShared.Data.AddToList(newName);

                // Year records are read with the form's FarmID.
                var sourceSysData = Data.getRotationDataList(FarmID, srcSys.ID);
                foreach (RotationData srcData in sourceSysData)
                {
                    SnapPlus.SharedDAL.RotationCropData newData = new SnapPlus.SharedDAL.RotationCropData();
                    newData.farmID = newName.farmID;
                    newData.rotationID = newName.ID;
                    newData.Crop = srcData.Crop;
                    newData.Irrigated = srcData.Irrigated;
                    newData.RotYear = srcData.RotYear;
                    newData.Tillage = srcData.Tillage;
                    newData.YieldGoal = srcData.YieldGoal;
                    SnapPlus.GetShared.Data.AddToList(newData);

                    // Passes an empty farm ID to this lookup, unlike the other calls.
                    var srcAppList = Data.getRotationAppsList(Guid.Empty, srcData.rotationID, srcData.ID);
                    // Each application becomes a shared application under the new shared rotation
                    // and its new year record.
                    foreach (RotationApps srcApp in srcAppList)
                    {
                        SnapPlus.SharedDAL.RotationApplications newApp = new SnapPlus.SharedDAL.RotationApplications();
                        newApp.farmID = newName.farmID;
                        newApp.rotationID = newName.ID;
                        newApp.Rate = srcApp.Rate;
                        // Links to the shared year record just built, not to the farm's year ID.
                        newApp.rotYearID = newData.ID;
                        newApp.Season = srcApp.Season;
                        newApp.SeasonCode = srcApp.SeasonCode;
                        newApp.SourceClass = srcApp.SourceClass;
                        newApp.SpreadMethod = srcApp.SpreadMethod;
                        newApp.sourceID = srcApp.sourceID;
                        newApp.sourceName = srcApp.sourceName;
                        newApp.appTime = srcApp.appTime;
                        newApp.Notes = srcApp.Notes;
                        SnapPlus.GetShared.Data.AddToList(newApp);
                    }
                }

                // Everything is saved in one call after all records are added.
                SnapPlus.GetShared.Data.SaveToDatabase();
                TopMostMessageBox.Show(this.Location, "'" + oldSrcName + 
                    "' was saved to the shared systems as '" + newName.Name + "'\r\n\r\n\tUse 'Import\\Export | Rotations and Nutrient Systems' to import shared systems.",  "Share system success");
            }
            catch (Exception ex)
            {
                // A failure is only logged; the user sees no message.
                Log.WriteEntry(ex.Message, "buttonShare_Click", Log.Error);
            }
        }

        private void FertilizerSystem_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Opens the help topic with this ID for the form.
            string helpID = "538";
            HelpTopics.SnapPlusHelp(this, helpID);
        }

        //Close the form, the save all rotations
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which saves everything through closeForm.
            Close();
        }

        // Error display in the applications datagridview control
        private void dataGridViewApps_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handles grid data errors: errors outside the rate column are cancelled silently, and
            // a rate error cancels the edit when the typed text is out of range.
            DataGridView dgv = (DataGridView)sender;
            DataGridViewCell cell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
            int columnIndex = e.ColumnIndex;

            // Stops the grid from throwing or showing its default error dialog.
            e.ThrowException = false;

            // Data errors in any column other than rate are cancelled without a message.
            if (columnIndex != rate.Index)
            {
                e.Cancel = true;
                e.ThrowException = false;
                return;
            }

            // The header text is used in the message text.
            string name = dgv.Columns[e.ColumnIndex].HeaderText;

            string wanted = "";
            string current = "";
            try
            {
                // Value is the last committed value and EditedFormattedValue is what was typed.
                if (cell.Value != null)
                    wanted = cell.Value.ToString();
                if (cell.EditedFormattedValue != null)
                    current = cell.EditedFormattedValue.ToString();
            }
            catch (Exception ex)
            {
                // A failure to read the values is logged as a warning and the edit is not
                // cancelled.
                Log.WriteEntry("Error in data: " + ex.StackTrace, 1, Log.Warning);
                return;
            }

            string errorMsg = "";
            
            // check ranges for the rate
            if (columnIndex == rate.Index)
            {
                double d = 0;
                // Rates that cannot be parsed, are 0 or less, or are 1000 or more cancel the edit.
                // The message text is built but never shown.
                if (!double.TryParse(current, out d))
                {
                    errorMsg = name + " invalid entry. Enter value >= 0.0";
                }
                else if (d <= 0)
                {
                    errorMsg = name + " out of range. Enter value >= 0.0";
                }
                else if (d >= 1000)
                {
                    errorMsg = name + " out of range. Enter value < 1,000";
                }
            }

            // For example, "12.5" parses, is above 0 and below 1000, so errorMsg stays empty and
            // the edit is not cancelled here.
            if (!String.IsNullOrWhiteSpace(errorMsg))
            {
                dgv.CancelEdit();
            }
            
        }

        private void dataGridViewNutrientSystems_BindingContextChanged(object sender, EventArgs e)
        {
            // Rebuilds every row's cells when the grid's binding context changes.
            loadApplicationsGrid();
        }

        /// <summary>
        /// On the class column, fills a blank class with the first offered class. On the rate
        /// column, opens the biosolid tons calculator for a solid biosolid source and writes its
        /// rate back.
        /// </summary>
        private void dataGridViewNutrientSystems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            DataGridViewCell theCell = dgv.CurrentCell;
            if (theCell == null)
                return;

            int cc = dgv.CurrentCell.ColumnIndex;
            int rr = dgv.CurrentCell.RowIndex;
            // Ignores header clicks and indexes outside the grid.
            if (cc < 0 || rr < 0 || rr >= dgv.RowCount)
                return;

            DataGridViewRow theRow = dgv.Rows[rr];

            string theValue = "";
            if (theCell.Value != null)
                theValue = theCell.Value.ToString();
            string columnName = dgv.Columns[cc].Name;

            // Only a blank class is changed; a filled class is left for CellValueChanged to
            // handle.
            if (cc == nutrientClass.Index)
            {
                if (nutrientClass.Items.Count == 0)
                    return;

                string theClass = "";
                if (dgv.Rows[rr].Cells[cc].Value != null)
                    theClass = dgv.Rows[rr].Cells[cc].Value.ToString();
                // Writes the first offered class to the item, not to the cell.
                if (String.IsNullOrWhiteSpace(theClass))
                {
                    theClass = nutrientClass.Items[0].ToString();
                    AppsList[rr].SourceClass = theClass;
                }
            }
            else if (cc == rate.Index)
            {
                // Looks up the source by the row's own farm ID and source ID.
                NutrientSources theApplicationSource = Data.getNutrientSource(AppsList[rr].farmID, AppsList[rr].sourceID);
                bool isBioSolids = GetLookup.Data.isBiosolidGroup(theApplicationSource.nutrientType);
                // The biosolid tons calculator opens only for solid biosolid sources that have an
                // analysis record.
                if (theApplicationSource.IsSolid & isBioSolids)
                {
                    // The calculator needs the biosolid analysis record for the source's crop
                    // year.
                    BiosolidSources bioSolidSource = Data.getBiosolidSource(theApplicationSource.ID, theApplicationSource.CropYear);
                    if (bioSolidSource != null)
                    {
                        // A new Fields object named "general" with 1 acre is what the calculator
                        // receives.
                        Fields f = new Fields();
                        f.Name = "general";
                        f.Acres = 1;
                        if (!f.ID.Equals(Guid.Empty))
                        {
                            // A solids percentage of 0.01 or less counts as an incomplete
                            // analysis.
                            if (bioSolidSource.PctSolids <= .01)
                            {
                                TopMostMessageBox.Show(this.Location, "The Biosolid Rate calculator is not available until you\r\n\r\ncompete the analysis on the Nutrient Sources screen.");
                            }
                            else
                            {
                                // The calculator starts from the current rate, with the applied
                                // rate equal to it and the whole field covered.
                                NutrientApps currApp = new NutrientApps();
                                currApp.Rate = AppsList[rr].Rate;
                                currApp.AppliedRate = currApp.Rate;
                                currApp.PercentOfField = 100.0;
                                // Fills the spreadable acres on currApp through the ref parameter.
                                Data.getDefaultSpreadableAcres(f, ref currApp);

                                DialogBiosolidTonsCalc dlg = new DialogBiosolidTonsCalc(f, theApplicationSource, bioSolidSource, currApp);
                                if (dlg.ShowDialog(this) == DialogResult.OK)
                                {
                                    // Only OK changes the stored rate; Cancel leaves it as it was.
                                    AppsList[rr].Rate = dlg.applicationUnitsRate;
                                }

                            }
                        }
                    }
                }
            }
        }
        
        //Update the datasource if visible columns are changed
        private void dataGridViewNutrientSystems_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // Stores the season or method code from the validated cell. An empty cell falls back
            // to the grazing defaults (season 4, method 3) or to 0 otherwise; then the rate is
            // reformatted.
            DataGridView dgv = dataGridViewNutrientSystems;
            int cc = e.ColumnIndex;
            int rr = e.RowIndex;
            if (cc < 0 || rr < 0 || rr >= dgv.Rows.Count)
                return;

            // after we have determined that the type is accurate, check if grazing
            NutrientSources theApp = Data.getNutrientSource(FarmID, AppsList[rr].sourceName, int.MaxValue);
            // Grazing is decided by the source's nutrient type, found by the row's source name.
            bool forGrazing = false; 
            if (theApp != null)
                forGrazing = Lists.Data.ManureGrazingGroups.ContainsKey(theApp.nutrientType);
            string theValue = "";
            
            // if we are changing the season
            if (cc == season.Index)
            {
                if (dgv.Rows[rr].Cells[cc].Value != null)
                {
                    theValue = dgv.Rows[rr].Cells[cc].Value.ToString();
                    // Any text, including unknown text, is stored through GetSeasonCode.
                    AppsList[rr].SeasonCode = Lists.Data.GetSeasonCode(theValue);
                }
                else
                {
                    if (forGrazing)
                    {
                        AppsList[rr].SeasonCode = 4;
                        AppsList[rr].Season = Lists.Data.GrazingSeasonStr[4];
                    }
                    else
                    {
                        AppsList[rr].SeasonCode = 0;
                        AppsList[rr].Season = Lists.Data.SeasonStr[0];
                    }
                }
            }
            else if (cc == spreadMethod.Index)
            {
                if (dgv.Rows[rr].Cells[cc].Value != null)
                {
                    theValue = dgv.Rows[rr].Cells[cc].Value.ToString();
                    // The text is turned into a code through getSpreadingMethod.
                    AppsList[rr].SpreadMethod = Lists.Data.getSpreadingMethod(theValue);
                }
                else
                {
                    if (forGrazing)
                    {
                        AppsList[rr].SpreadMethod = 3;
                    }
                    else
                    {
                        AppsList[rr].SpreadMethod = 0;
                    }
                }
            }

            // Formats cell (rr, cc), the column just validated.
            setManureRateAndFormat(rr, cc);
        }

        //Update the datasource if visible column are changed
        private void dataGridViewNutrientSystems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Stops re-entry: the cell writes below raise CellValueChanged again.
            if (DisableDirtyCell)
                return;
            // Routes a changed cell to the routine for its column, then reformats the rate. Cell
            // writes inside those routines raise this event again, which the flag blocks.
            DataGridView dgv = (DataGridView)sender;
            DataGridViewCell cell;
            // Invalid row or column indexes are ignored before anything is read.
            if (!GridControl.isValidGridRowColunmCell(dgv, e.RowIndex, e.ColumnIndex, out cell))
                return;

            // A null value means nothing to apply, so cleared cells are skipped.
            if (cell == null || cell.Value == null)
                return;

            int cc = e.ColumnIndex;
            int rr = e.RowIndex;
            // Set before any cell writes so nested CellValueChanged events return at once.
            DisableDirtyCell = true;
            try
            {
                string theValue = cell.Value.ToString();
                DataGridViewRow theRow = dgv.Rows[rr];
                string theClass = "";
                if (theRow.Cells[nutrientClass.Index].Value != null)
                    theClass = theRow.Cells[nutrientClass.Index].Value.ToString();
                // A class change rebuilds the source list, which also runs setSourceName for the
                // new source.
                if (cc == nutrientClass.Index)
                {
                    UpdateSourceNames(rr, theClass);
                }
                else if (cc == sourceName.Index)
                {
                    string theSource;
                    GridControl.getCellValueString(theRow.Cells[sourceName.Index], "", out theSource);

                    // Resolves the newly chosen source with the row's stored method, then rebuilds
                    // the spread method list from the resulting season and method cells.
                    setSourceName(theClass, theValue, AppsList[rr].SpreadMethod, rr);
                    string theSeason;
                    GridControl.getCellValueString(dgv.Rows[rr].Cells[season.Index], "", out theSeason);

                    string theMethod;
                    GridControl.getCellValueString(dgv.Rows[rr].Cells[spreadMethod.Index], "", out theMethod);

                    UpdateSpreadMethodCell(rr, theSeason, theMethod);
                }
                else if (cc == spreadMethod.Index)
                {
                    // Converts the method text to a code and refreshes the row for that class.
                    UpdateSpreadMethodCode(rr, theClass, theValue);
                }
                else if (cc == season.Index)
                {
                    // Stores the new season, then rebuilds the method list, since winter changes
                    // which methods are offered.
                    UpdateSeasonCode(rr, theValue);
                    if (dgv.Rows[rr].Cells[spreadMethod.Index].Value != null)
                    {
                        string theMethod = dgv.Rows[rr].Cells[spreadMethod.Index].Value.ToString();
                        UpdateSpreadMethodCell(rr, theValue, theMethod);

                        // Only manure rows get the winter lock on the area cell.
                        if (theClass.Contains("Manure"))
                        {
                            // Winter manure forces acres code 10, selects the first area option
                            // and locks that cell.
                            if (AppsList[rr].SeasonCode.Equals(1))
                            {
                                AppsList[rr].AcresCode = 10;
                                var c = dgv.Rows[rr].Cells[spreadableAcres.Index] as DataGridViewComboBoxCell;
                                dgv.Rows[rr].Cells[spreadableAcres.Index].Value = c.Items[0].ToString();
                                dgv.Rows[rr].Cells[spreadableAcres.Index].ReadOnly = true;
                            }
                            else
                                dgv.Rows[rr].Cells[spreadableAcres.Index].ReadOnly = false;

                            dgv.Refresh();
                        }
                    }
                }
                else if (cc == rate.Index)
                {
                    // Text that does not parse leaves the stored rate unchanged.
                    double theRate = 0;
                    if (rr < AppsList.Count && double.TryParse(theValue, out theRate))
                        AppsList[rr].Rate = theRate;
                }
                else if (cc == spreadableAcres.Index)
                {
                    // Example: a stored code 0 and a selection that maps to code 2 differ, so
                    // AcresCode becomes 2 and the cell text is rewritten from
                    // SelectedAcresOptionsStr[2].
                    int applyOption = AppsList[rr].AcresCode;
                    int theAcresCode = Lists.Data.getSelectedAcresCode(theValue);
                    // Updates the acres code whenever either code is -1 or the codes differ; a -1
                    // selection falls back to option 0.
                    if (!(!applyOption.Equals(-1) && !theAcresCode.Equals(-1)) || !applyOption.Equals(theAcresCode))
                    {
                        // if no selection use the first one
                        if (theAcresCode.Equals(-1))
                            theAcresCode = 0;
                        theValue = Lists.Data.SelectedAcresOptionsStr[theAcresCode];
                        AppsList[rr].AcresCode = theAcresCode;
                        dgv.Rows[rr].Cells[cc].Value = theValue;
                    }
                }

                // Runs for every handled column, with the edited column passed as the cell to
                // format.
                setManureRateAndFormat(rr, cc);

            }
            catch (Exception ex)
            {
                // The exception is logged and the cell keeps whatever was written before it was
                // thrown.
                string st = "Exception:  " + ex.Message;
                SnapPlus.Logging.Syslog.Log.WriteEntry(st, "RotationEditorDlg::dataGridViewApps_CellValueChanged", SnapPlus.Logging.Syslog.Log.Error);
            }

            // The flag is also cleared after a logged exception, so editing is not left blocked.
            DisableDirtyCell = false;
        }
        
        //Set the dirty to true if any change have been made
        private void dataGridViewNutrientSystems_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Skips commits while CellValueChanged is writing cells.
            if (DisableDirtyCell)
                return;

            DataGridView dgv = sender as DataGridView;
            if (dgv.CurrentCell == null)
                return;

            // Only dirty cells are committed, so moving between cells commits nothing.
            if (dgv.IsCurrentCellDirty)
            {
                var cidx = new List<int>();
                // Commits combo and checkbox edits right away, so CellValueChanged fires on
                // selection and not only when the cell loses focus.
                bool ok = GridControl.commitComboOrCheckBoxCell(dgv, cidx);
            }
        }
        
        // Set the cell of the combobox to fixed draw
        private void dataGridViewNutrientSystems_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only combo editors are owner-drawn; text editors keep the default drawing.
            if (e.Control is ComboBox)
            {
                ComboBox cmb = (e.Control as ComboBox);
                // Owner-drawn mode makes the combo call cmb_DrawItem for every item.
                cmb.DrawMode = DrawMode.OwnerDrawFixed;
                // Removing the handler before adding it keeps it from being attached twice when
                // the same editing control is reused.
                cmb.DrawItem -= new DrawItemEventHandler(cmb_DrawItem); // just in case
                cmb.DrawItem += new DrawItemEventHandler(cmb_DrawItem);
            }
        }

        // Draw the combobox
        private void cmb_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 arrives when there is no item to draw, as when the box is empty.
            if (e.Index < 0) return;

            ComboBox cmb = sender as ComboBox;
            // GetItemText returns the same text the combo would show for the item.
            string text = cmb.GetItemText(cmb.Items[e.Index]);

            e.DrawBackground();
            // A new brush in the item's own foreground colour, disposed after each item is drawn.
            using (SolidBrush br = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(text, e.Font, br, e.Bounds);
            }

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                int x1 = e.Bounds.X + e.Bounds.Width / 2;
                int y1 = e.Bounds.Y - e.Bounds.Height / 2;
            }

            // Draws the focus rectangle after the text so it sits on top.
            e.DrawFocusRectangle();
        }

        //Reload the grid if a return from a screen show in the dialog with the dialog closing
        private void dataGridViewNutrientSystems_Enter(object sender, EventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            // Rebuilds the season, spread method and units cells for every row from the AppsList
            // values, not from the cell text, so grid row count and AppsList must match.
            foreach (DataGridViewRow r in dataGridViewNutrientSystems.Rows)
            {
                int rr = r.Index;
                string theClass = AppsList[rr].SourceClass;
                string theSourceName = AppsList[rr].sourceName;
                int theSpreadMethod = AppsList[rr].SpreadMethod;
                string theSeason = AppsList[rr].Season;
                int theSeasonCode = AppsList[rr].SeasonCode;

                // Only a grazing source that is really in a grazing group is shown as grazing;
                // otherwise the row is treated as fertilizer unless it is manure.
                bool isGrazing = (theClass.IndexOf("Grazing") >= 0);
                bool isManure = (theClass.IndexOf("Manure") >= 0);
                // A row labelled grazing stays grazing only if its source's nutrient type is in a
                // grazing group.
                if (isGrazing)
                {
                    NutrientSources ns = Data.getNutrientSource(FarmID, AppsList[rr].sourceID);
                    isGrazing = Lists.Data.ManureGrazingGroups.ContainsKey(ns.nutrientType);
                }

                // Grazing rows get grazing seasons and methods, with season 4 and method 3 as
                // defaults.
                if (isGrazing)
                {
                    NutrientSources theApp = Data.getNutrientSource(FarmID, AppsList[rr].sourceID);

                    // Season text and code are both reset when the code is not a grazing season.
                    if (!Lists.Data.GrazingSeasonStr.ContainsKey(theSeasonCode))
                    {
                        AppsList[rr].SeasonCode = 4;
                        AppsList[rr].Season = Lists.Data.GrazingSeasonStr[4];
                    }
                    theSeason = AppsList[rr].Season;
                    DataGridViewComboBoxCell cn = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref cn);
                    List<string> l = Lists.Data.GetKeyList(Lists.Data.GrazingSeasons);
                    foreach (string s in l)
                        cn.Items.Add(s);

                    GridControl.ReplaceCell(dgv.Rows[rr], season.Index, cn);
                    dgv.Rows[rr].Cells[season.Index].Value = theSeason;

                    // An unknown grazing method code is reset to 3 on the item before the text is
                    // looked up.
                    if (!Lists.Data.SpreadMethodGrazingStr.ContainsKey(theSpreadMethod))
                    {
                        AppsList[rr].SpreadMethod = 3;
                    }
                    string theValue = Lists.Data.SpreadMethodGrazingStr[AppsList[rr].SpreadMethod];
                    DataGridViewComboBoxCell cs = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref cs);
                    List<string> SpreadMethods = Lists.Data.fillSpreadMethodGrazingList();
                    foreach (string s in SpreadMethods)
                        cs.Items.Add(s);

                    cs.Value = theValue;
                    GridControl.ReplaceCell(dgv.Rows[rr], spreadMethod.Index, cs);
                    dgv.Rows[rr].Cells[spreadMethod.Index].Value = theValue;

                    // Units use the manure rate-unit table by solidity.
                    dgv.Rows[rr].Cells[units.Index].Value = Lists.Data.ManureRateUnitStr[theApp.IsSolid];
                }
                else if (isManure)
                {
                    // Manure rows offer every season except grazing and every manure method.
                    NutrientSources theApp = Data.getNutrientSource(FarmID, AppsList[rr].sourceID);
                    
                    if (!Lists.Data.SeasonStr.ContainsKey(theSeasonCode))
                    {
                        AppsList[rr].SeasonCode = 0;
                        AppsList[rr].Season = Lists.Data.SeasonStr[0];
                    }
                    theSeason = AppsList[rr].Season;
                    DataGridViewComboBoxCell cn = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref cn);
                    List<string> l = Lists.Data.GetKeyList(Lists.Data.Seasons);
                    l.Remove("Grazing");
                    foreach (string s in l)
                        cn.Items.Add(s);

                    GridControl.ReplaceCell(dgv.Rows[rr], season.Index, cn);
                    dgv.Rows[rr].Cells[season.Index].Value = theSeason;

                    // An unknown manure method code is reset to 0.
                    if (!Lists.Data.SpreadMethodManureStr.ContainsKey(theSpreadMethod))
                    {
                        AppsList[rr].SpreadMethod = 0;
                    }
                    string theValue = Lists.Data.SpreadMethodManureStr[AppsList[rr].SpreadMethod];
                    DataGridViewComboBoxCell cs = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref cs);
                    List<string> SpreadMethods = Lists.Data.fillSpreadMethodManureList();
                    foreach (string s in SpreadMethods)
                        cs.Items.Add(s);

                    cs.Value = theValue;
                    GridControl.ReplaceCell(dgv.Rows[rr], spreadMethod.Index, cs);
                    dgv.Rows[rr].Cells[spreadMethod.Index].Value = theValue;

                    // set the units from the source not source name
                    if (GetLookup.Data.isBiosolidGroup(theApp.nutrientType))
                    {
                        // The same biosolid unit fallback as in setSourceName: code 0 for solids,
                        // 2 for liquids when the stored code is unknown.
                        BiosolidSources bio = Data.getBiosolidSource(theApp.ID, theApp.CropYear);
                        if (bio != null) 
                        { 
                            if (!Lists.Data.BioSolidAppRateUnitsStr.ContainsKey(bio.SolidUnits))
                            {
                                if (theApp.IsSolid)
                                    bio.SolidUnits = 0;
                                else 
                                    bio.SolidUnits = 2;
                            }
                            dgv.Rows[rr].Cells[units.Index].Value = Lists.Data.BioSolidAppRateUnitsStr[bio.SolidUnits];
                        }
                        else
                            dgv.Rows[rr].Cells[units.Index].Value = Lists.Data.ManureRateUnitStr[theApp.IsSolid];
                    }
                    else
                        dgv.Rows[rr].Cells[units.Index].Value = Lists.Data.ManureRateUnitStr[theApp.IsSolid];
                }
                else
                {
                    // Rows that are neither grazing nor manure are handled as fertilizer.
                    if (!Lists.Data.SeasonStr.ContainsKey(theSeasonCode))
                    {
                        AppsList[rr].SeasonCode = 0;
                        AppsList[rr].Season = Lists.Data.SeasonStr[0];
                    }
                    theSeason = AppsList[rr].Season;
                    DataGridViewComboBoxCell cn = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref cn);
                    // Fertilizer seasons leave out both winter and grazing.
                    List<string> l = Lists.Data.GetKeyList(Lists.Data.Seasons);
                    l.Remove("Winter");
                    l.Remove("Grazing");
                    foreach (string s in l)
                        cn.Items.Add(s);

                    GridControl.ReplaceCell(dgv.Rows[rr], season.Index, cn);
                    dgv.Rows[rr].Cells[season.Index].Value = theSeason;

                    // An unknown fertilizer method code is reset to 0.
                    if (!Lists.Data.SpreadMethodFertilizerStr.ContainsKey(theSpreadMethod))
                    {
                        AppsList[rr].SpreadMethod = 0;
                    }
                    // Units come from the fertilizer source's solidity.
                    FertilizerSources srcApp = Data.getFertilizerSource(FarmID, AppsList[rr].sourceID);

                    string theValue = Lists.Data.SpreadMethodFertilizerStr[AppsList[rr].SpreadMethod];
                    DataGridViewComboBoxCell cs = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref cs);
                    List<string> SpreadMethods = Lists.Data.fillSpreadMethodFertilizerList();
                    foreach (string s in SpreadMethods)
                        cs.Items.Add(s);

                    cs.Value = theValue;
                    GridControl.ReplaceCell(dgv.Rows[rr], spreadMethod.Index, cs);
                    dgv.Rows[rr].Cells[spreadMethod.Index].Value = theValue;

                    dgv.Rows[rr].Cells[units.Index].Value = Lists.Data.FertilizerRateUnitStr[srcApp.IsSolid];
                }
            }
        }

        /// <summary>
        /// Only checks that the current row index is valid; it changes nothing.
        /// </summary>
        private void dataGridViewNutrientSystems_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.CurrentRow == null)
                return;

            int rr = dgv.CurrentRow.Index;
            if (rr < 0 || rr >= dgv.RowCount)
                return;
        }

        // On change of system, reload the system's applications
        private void comboBoxSystem_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Reloads the grid for the newly chosen system. buttonNewSystem_Click and
            // buttonDeleteSystem_Click also call it directly.
            int mi = comboBoxSystem.SelectedIndex;
            if (mi < 0 || mi >= SystemList.Count)
                return;

            Guid selected = SystemList[mi].ID;
            // setSystemApps reads the combo box's selected item, so it loads the system just
            // chosen; the rows are then rebuilt.
            setSystemApps();
            loadApplicationsGrid();
        }

        private void FertilizerSystem_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including the title-bar close button; nothing here cancels the
            // close.
            closeForm();
        }

        private void FertilizerSystem_VisibleChanged(object sender, EventArgs e)
        {
            // Runs each time the form is shown, so the tooltip follows the farm's current CAFO
            // setting.
            if (Visible)
            {
                // Read when the form becomes visible, not at construction.
                var isCafo = Data.isFarmCAFO();
                spreadMethod.HeaderCell.ToolTipText = "Manure spread methods\r\n" +
                        "\tInjected:\tInjected or incorporated by tillage within 1 hour of application\r\n" +
                        "\tIncorporated:\tIncorporated by tillage between 1 and 72 hours after application\r\n" +
                        "\tUnincorporated:\tSurface applied and not incorporated by tillage within 72 hours\r\n\r\n" +
                        "Fertilizer spread methods\r\n" +
                        "\tSubsurface:\tSubsurface with planter\r\n" +
                        "\tIncorporated:\tIncorporated by tillage or with an anhydrous injector\r\n" +
                        "\tUnincorporated:\tBroadcast application";
                // For CAFO farms, 72 hours becomes 48 in the tooltip.
                if (isCafo) spreadMethod.HeaderCell.ToolTipText = spreadMethod.HeaderCell.ToolTipText.Replace("72", "48");

                // The flag is cleared before the check, so the warning is not shown again even
                // when the message is empty.
                if (displayBiosolidWarning)
                {
                    // The missing biosolid analysis warning is shown only once for each form
                    // instance.
                    displayBiosolidWarning = false;
                    // An empty or blank message means no biosolid analysis is missing.
                    string msg = Data.isBiosolidAnalysysMissing();
                    if (!string.IsNullOrWhiteSpace(msg))
                    {
                        msg = "The biosolid analysis is missing:\r\n\t" + msg;
                        Log.WriteEntry(msg, "NutrientSystemEditor:setSourceName()", Log.Warning);
                        MessageBox.Show(msg + "\r\n\r\nGo to the nutrient sources screen to enter the analysis.",
                        "Missing biosolid analysis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void dataGridViewNutrientSystems_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the Area header opens help; the other headers do nothing here.
            if (e.ColumnIndex.Equals(spreadableAcres.Index))
            {
                string theHelpFile = "901";
                theHelpFile = HelpTopics.SnapPlusHelp(this, theHelpFile);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container and its tooltip before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and wires every event handler used above. The grid gets its nine
        /// columns with user row adding and deleting turned off, and the system combo box is a
        /// drop-down list, so only listed systems can be picked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FertilizerSystem));
            this.panelTop = new Panel();
            this.panelTopRight = new Panel();
            this.labelK2O = new Label();
            this.labelK2OText = new Label();
            this.labelP2O5 = new Label();
            this.labelP2O5Text = new Label();
            this.labelN = new Label();
            this.labelNText = new Label();
            this.labelCounterTitle = new Label();
            this.panelTopLeft = new Panel();
            this.buttonDeleteSystem = new Button();
            this.buttonNewSystem = new Button();
            this.buttonShare = new Button();
            this.buttonCopy = new Button();
            this.labelManageSystem = new Label();
            this.buttonEditName = new Button();
            this.comboBoxSystem = new ComboBox();
            this.labelSystemName = new Label();
            this.panelBottom = new Panel();
            this.dataGridViewNutrientSystems = new DataGridView();
            this.nutrientClass = new DataGridViewComboBoxColumn();
            this.sourceName = new DataGridViewTextBoxColumn();
            this.season = new DataGridViewTextBoxColumn();
            this.spreadMethod = new DataGridViewTextBoxColumn();
            this.spreadableAcres = new DataGridViewComboBoxColumn();
            this.rate = new DataGridViewTextBoxColumn();
            this.units = new DataGridViewTextBoxColumn();
            this.time = new DataGridViewComboBoxColumn();
            this.notes = new DataGridViewTextBoxColumn();
            this.panelGridTop = new Panel();
            this.panelGridTopRight = new Panel();
            this.buttonGrazing = new Button();
            this.buttonAddSource = new Button();
            this.panelGridTopLeft = new Panel();
            this.buttonDeleteApp = new Button();
            this.buttonNewApp = new Button();
            this.labelManageApps = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.buttonClose = new Button();
            this.dataGridViewComboBoxColumn1 = new DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn2 = new DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn3 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn4 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn5 = new DataGridViewComboBoxColumn();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panelTop.SuspendLayout();
            this.panelTopRight.SuspendLayout();
            this.panelTopLeft.SuspendLayout();
            this.panelBottom.SuspendLayout();
            ((ISupportInitialize)this.dataGridViewNutrientSystems).BeginInit();
            this.panelGridTop.SuspendLayout();
            this.panelGridTopRight.SuspendLayout();
            this.panelGridTopLeft.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.panelTopRight);
            this.panelTop.Controls.Add(this.panelTopLeft);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(973, 129);
            this.panelTop.TabIndex = 0;
            // 
            // panelTopRight
            // 
            this.panelTopRight.Controls.Add(this.labelK2O);
            this.panelTopRight.Controls.Add(this.labelK2OText);
            this.panelTopRight.Controls.Add(this.labelP2O5);
            this.panelTopRight.Controls.Add(this.labelP2O5Text);
            this.panelTopRight.Controls.Add(this.labelN);
            this.panelTopRight.Controls.Add(this.labelNText);
            this.panelTopRight.Controls.Add(this.labelCounterTitle);
            this.panelTopRight.Dock = DockStyle.Right;
            this.panelTopRight.Location = new Point(587, 0);
            this.panelTopRight.Name = "panelTopRight";
            this.panelTopRight.Size = new Size(386, 129);
            this.panelTopRight.TabIndex = 1;
            // 
            // labelK2O
            // 
            this.labelK2O.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelK2O.Location = new Point(317, 92);
            this.labelK2O.Name = "labelK2O";
            this.labelK2O.Size = new Size(54, 18);
            this.labelK2O.TabIndex = 17;
            this.labelK2O.Text = "-XX";
            this.labelK2O.TextAlign = ContentAlignment.MiddleCenter;
            this.labelK2O.Visible = false;
            // 
            // labelK2OText
            // 
            this.labelK2OText.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelK2OText.Location = new Point(317, 62);
            this.labelK2OText.Name = "labelK2OText";
            this.labelK2OText.Size = new Size(54, 18);
            this.labelK2OText.TabIndex = 16;
            this.labelK2OText.Text = "K2O";
            this.labelK2OText.TextAlign = ContentAlignment.BottomCenter;
            this.labelK2OText.Visible = false;
            // 
            // labelP2O5
            // 
            this.labelP2O5.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelP2O5.Location = new Point(256, 92);
            this.labelP2O5.Name = "labelP2O5";
            this.labelP2O5.Size = new Size(54, 18);
            this.labelP2O5.TabIndex = 15;
            this.labelP2O5.Text = "-XX";
            this.labelP2O5.TextAlign = ContentAlignment.MiddleCenter;
            this.labelP2O5.Visible = false;
            // 
            // labelP2O5Text
            // 
            this.labelP2O5Text.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelP2O5Text.Location = new Point(256, 62);
            this.labelP2O5Text.Name = "labelP2O5Text";
            this.labelP2O5Text.Size = new Size(54, 18);
            this.labelP2O5Text.TabIndex = 14;
            this.labelP2O5Text.Text = "P2O5";
            this.labelP2O5Text.TextAlign = ContentAlignment.BottomCenter;
            this.labelP2O5Text.Visible = false;
            // 
            // labelN
            // 
            this.labelN.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelN.Location = new Point(195, 92);
            this.labelN.Name = "labelN";
            this.labelN.Size = new Size(54, 18);
            this.labelN.TabIndex = 13;
            this.labelN.Text = "-XX";
            this.labelN.TextAlign = ContentAlignment.MiddleCenter;
            this.labelN.Visible = false;
            // 
            // labelNText
            // 
            this.labelNText.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelNText.Location = new Point(195, 62);
            this.labelNText.Name = "labelNText";
            this.labelNText.Size = new Size(54, 18);
            this.labelNText.TabIndex = 12;
            this.labelNText.Text = "N";
            this.labelNText.TextAlign = ContentAlignment.BottomCenter;
            this.labelNText.Visible = false;
            // 
            // labelCounterTitle
            // 
            this.labelCounterTitle.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelCounterTitle.Location = new Point(50, 33);
            this.labelCounterTitle.Name = "labelCounterTitle";
            this.labelCounterTitle.Size = new Size(322, 26);
            this.labelCounterTitle.TabIndex = 11;
            this.labelCounterTitle.Text = "Nutrient Calculator";
            this.labelCounterTitle.TextAlign = ContentAlignment.TopRight;
            this.labelCounterTitle.Visible = false;
            // 
            // panelTopLeft
            // 
            this.panelTopLeft.Controls.Add(this.buttonDeleteSystem);
            this.panelTopLeft.Controls.Add(this.buttonNewSystem);
            this.panelTopLeft.Controls.Add(this.buttonShare);
            this.panelTopLeft.Controls.Add(this.buttonCopy);
            this.panelTopLeft.Controls.Add(this.labelManageSystem);
            this.panelTopLeft.Controls.Add(this.buttonEditName);
            this.panelTopLeft.Controls.Add(this.comboBoxSystem);
            this.panelTopLeft.Controls.Add(this.labelSystemName);
            this.panelTopLeft.Dock = DockStyle.Left;
            this.panelTopLeft.Location = new Point(0, 0);
            this.panelTopLeft.Name = "panelTopLeft";
            this.panelTopLeft.Size = new Size(407, 129);
            this.panelTopLeft.TabIndex = 0;
            // 
            // buttonDeleteSystem
            // 
            this.buttonDeleteSystem.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonDeleteSystem.Image = (Image)resources.GetObject("buttonDeleteSystem.Image");
            this.buttonDeleteSystem.Location = new Point(151, 88);
            this.buttonDeleteSystem.Margin = new Padding(2);
            this.buttonDeleteSystem.Name = "buttonDeleteSystem";
            this.buttonDeleteSystem.Size = new Size(26, 26);
            this.buttonDeleteSystem.TabIndex = 22;
            this.toolTip1.SetToolTip(this.buttonDeleteSystem, "Delete the selected system");
            this.buttonDeleteSystem.UseVisualStyleBackColor = true;
            this.buttonDeleteSystem.Click += new EventHandler(this.buttonDeleteSystem_Click);
            // 
            // buttonNewSystem
            // 
            this.buttonNewSystem.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonNewSystem.Image = (Image)resources.GetObject("buttonNewSystem.Image");
            this.buttonNewSystem.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonNewSystem.Location = new Point(16, 88);
            this.buttonNewSystem.Margin = new Padding(2);
            this.buttonNewSystem.Name = "buttonNewSystem";
            this.buttonNewSystem.Size = new Size(26, 26);
            this.buttonNewSystem.TabIndex = 24;
            this.buttonNewSystem.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonNewSystem, "Create a new system");
            this.buttonNewSystem.UseVisualStyleBackColor = true;
            this.buttonNewSystem.Click += new EventHandler(this.buttonNewSystem_Click);
            // 
            // buttonShare
            // 
            this.buttonShare.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonShare.Location = new Point(181, 88);
            this.buttonShare.Name = "buttonShare";
            this.buttonShare.Size = new Size(110, 26);
            this.buttonShare.TabIndex = 23;
            this.buttonShare.Text = "Share System";
            this.toolTip1.SetToolTip(this.buttonShare, "Share this system with other databases on your computer");
            this.buttonShare.UseVisualStyleBackColor = true;
            this.buttonShare.Click += new EventHandler(this.buttonShare_Click);
            // 
            // buttonCopy
            // 
            this.buttonCopy.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonCopy.Location = new Point(46, 88);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new Size(101, 26);
            this.buttonCopy.TabIndex = 21;
            this.buttonCopy.Text = "Copy System";
            this.toolTip1.SetToolTip(this.buttonCopy, "Copy the selected system to a new system");
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new EventHandler(this.buttonCopy_Click);
            // 
            // labelManageSystem
            // 
            this.labelManageSystem.AutoSize = true;
            this.labelManageSystem.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelManageSystem.Location = new Point(12, 9);
            this.labelManageSystem.Name = "labelManageSystem";
            this.labelManageSystem.Size = new Size(145, 24);
            this.labelManageSystem.TabIndex = 16;
            this.labelManageSystem.Text = "Manage System";
            // 
            // buttonEditName
            // 
            this.buttonEditName.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonEditName.Image = (Image)resources.GetObject("buttonEditName.Image");
            this.buttonEditName.Location = new Point(373, 58);
            this.buttonEditName.Margin = new Padding(2);
            this.buttonEditName.Name = "buttonEditName";
            this.buttonEditName.Size = new Size(26, 26);
            this.buttonEditName.TabIndex = 15;
            this.toolTip1.SetToolTip(this.buttonEditName, "Edit the system's name");
            this.buttonEditName.UseVisualStyleBackColor = true;
            this.buttonEditName.Click += new EventHandler(this.buttonEditName_Click);
            // 
            // comboBoxSystem
            // 
            this.comboBoxSystem.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSystem.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.comboBoxSystem.FormattingEnabled = true;
            this.comboBoxSystem.Location = new Point(16, 58);
            this.comboBoxSystem.Name = "comboBoxSystem";
            this.comboBoxSystem.Size = new Size(352, 26);
            this.comboBoxSystem.Sorted = true;
            this.comboBoxSystem.TabIndex = 2;
            this.comboBoxSystem.SelectionChangeCommitted += new EventHandler(this.comboBoxSystem_SelectionChangeCommitted);
            // 
            // labelSystemName
            // 
            this.labelSystemName.AutoSize = true;
            this.labelSystemName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelSystemName.Location = new Point(12, 36);
            this.labelSystemName.Name = "labelSystemName";
            this.labelSystemName.Size = new Size(108, 20);
            this.labelSystemName.TabIndex = 0;
            this.labelSystemName.Text = "System Name";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.dataGridViewNutrientSystems);
            this.panelBottom.Controls.Add(this.panelGridTop);
            this.panelBottom.Dock = DockStyle.Fill;
            this.panelBottom.Location = new Point(0, 129);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(973, 240);
            this.panelBottom.TabIndex = 1;
            // 
            // dataGridViewNutrientSystems
            // 
            this.dataGridViewNutrientSystems.AllowUserToAddRows = false;
            this.dataGridViewNutrientSystems.AllowUserToDeleteRows = false;
            this.dataGridViewNutrientSystems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewNutrientSystems.Columns.AddRange(new DataGridViewColumn[] {
                this.nutrientClass,
                this.sourceName,
                this.season,
                this.spreadMethod,
                this.spreadableAcres,
                this.rate,
                this.units,
                this.time,
                this.notes});
            this.dataGridViewNutrientSystems.Dock = DockStyle.Fill;
            this.dataGridViewNutrientSystems.Location = new Point(0, 75);
            this.dataGridViewNutrientSystems.Name = "dataGridViewNutrientSystems";
            this.dataGridViewNutrientSystems.Size = new Size(973, 165);
            this.dataGridViewNutrientSystems.TabIndex = 1;
            this.dataGridViewNutrientSystems.CellClick += new DataGridViewCellEventHandler(this.dataGridViewNutrientSystems_CellClick);
            this.dataGridViewNutrientSystems.CellValidated += new DataGridViewCellEventHandler(this.dataGridViewNutrientSystems_CellValidated);
            this.dataGridViewNutrientSystems.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridViewNutrientSystems_CellValueChanged);
            this.dataGridViewNutrientSystems.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridViewNutrientSystems_ColumnHeaderMouseClick);
            this.dataGridViewNutrientSystems.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridViewNutrientSystems_CurrentCellDirtyStateChanged);
            this.dataGridViewNutrientSystems.DataError += new DataGridViewDataErrorEventHandler(this.dataGridViewApps_DataError);
            this.dataGridViewNutrientSystems.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dataGridViewNutrientSystems_EditingControlShowing);
            this.dataGridViewNutrientSystems.RowEnter += new DataGridViewCellEventHandler(this.dataGridViewNutrientSystems_RowEnter);
            this.dataGridViewNutrientSystems.BindingContextChanged += new EventHandler(this.dataGridViewNutrientSystems_BindingContextChanged);
            this.dataGridViewNutrientSystems.Enter += new EventHandler(this.dataGridViewNutrientSystems_Enter);
            // 
            // nutrientClass
            // 
            this.nutrientClass.DataPropertyName = "SourceClass";
            this.nutrientClass.HeaderText = "Nutrient Class";
            this.nutrientClass.Name = "nutrientClass";
            this.nutrientClass.Width = 150;
            // 
            // sourceName
            // 
            this.sourceName.DataPropertyName = "sourceName";
            this.sourceName.HeaderText = "Source Name";
            this.sourceName.Name = "sourceName";
            this.sourceName.Resizable = DataGridViewTriState.True;
            this.sourceName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.sourceName.Width = 120;
            // 
            // season
            // 
            this.season.DataPropertyName = "Season";
            this.season.HeaderText = "Season";
            this.season.Name = "season";
            this.season.Resizable = DataGridViewTriState.True;
            this.season.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // spreadMethod
            // 
            this.spreadMethod.HeaderText = "Spread Method";
            this.spreadMethod.Name = "spreadMethod";
            this.spreadMethod.Resizable = DataGridViewTriState.True;
            this.spreadMethod.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.spreadMethod.Width = 130;
            // 
            // spreadableAcres
            // 
            this.spreadableAcres.HeaderText = "Area";
            this.spreadableAcres.Name = "spreadableAcres";
            // 
            // rate
            // 
            this.rate.DataPropertyName = "Rate";
            this.rate.HeaderText = "Rate";
            this.rate.Name = "rate";
            this.rate.Width = 60;
            // 
            // units
            // 
            this.units.HeaderText = "Units";
            this.units.Name = "units";
            this.units.Width = 74;
            // 
            // time
            // 
            this.time.DataPropertyName = "appTime";
            this.time.HeaderText = "Time";
            this.time.Name = "time";
            // 
            // notes
            // 
            this.notes.DataPropertyName = "Notes";
            this.notes.HeaderText = "Notes";
            this.notes.Name = "notes";
            this.notes.Width = 200;
            // 
            // panelGridTop
            // 
            this.panelGridTop.Controls.Add(this.panelGridTopRight);
            this.panelGridTop.Controls.Add(this.panelGridTopLeft);
            this.panelGridTop.Dock = DockStyle.Top;
            this.panelGridTop.Location = new Point(0, 0);
            this.panelGridTop.Name = "panelGridTop";
            this.panelGridTop.Size = new Size(973, 75);
            this.panelGridTop.TabIndex = 0;
            // 
            // panelGridTopRight
            // 
            this.panelGridTopRight.Controls.Add(this.buttonGrazing);
            this.panelGridTopRight.Controls.Add(this.buttonAddSource);
            this.panelGridTopRight.Dock = DockStyle.Right;
            this.panelGridTopRight.Location = new Point(673, 0);
            this.panelGridTopRight.Name = "panelGridTopRight";
            this.panelGridTopRight.Size = new Size(300, 75);
            this.panelGridTopRight.TabIndex = 1;
            // 
            // buttonGrazing
            // 
            this.buttonGrazing.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonGrazing.Location = new Point(218, 41);
            this.buttonGrazing.Name = "buttonGrazing";
            this.buttonGrazing.Size = new Size(70, 26);
            this.buttonGrazing.TabIndex = 9;
            this.buttonGrazing.Text = "Grazing";
            this.buttonGrazing.UseVisualStyleBackColor = true;
            this.buttonGrazing.Click += new EventHandler(this.buttonGrazing_Click);
            // 
            // buttonAddSource
            // 
            this.buttonAddSource.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonAddSource.Location = new Point(77, 41);
            this.buttonAddSource.Name = "buttonAddSource";
            this.buttonAddSource.Size = new Size(135, 26);
            this.buttonAddSource.TabIndex = 8;
            this.buttonAddSource.Text = "Add New Sources";
            this.toolTip1.SetToolTip(this.buttonAddSource, "Add new nutrient sources to your farm");
            this.buttonAddSource.UseVisualStyleBackColor = true;
            this.buttonAddSource.Click += new EventHandler(this.buttonAddSource_Click);
            // 
            // panelGridTopLeft
            // 
            this.panelGridTopLeft.Controls.Add(this.buttonDeleteApp);
            this.panelGridTopLeft.Controls.Add(this.buttonNewApp);
            this.panelGridTopLeft.Controls.Add(this.labelManageApps);
            this.panelGridTopLeft.Dock = DockStyle.Left;
            this.panelGridTopLeft.Location = new Point(0, 0);
            this.panelGridTopLeft.Name = "panelGridTopLeft";
            this.panelGridTopLeft.Size = new Size(279, 75);
            this.panelGridTopLeft.TabIndex = 0;
            // 
            // buttonDeleteApp
            // 
            this.buttonDeleteApp.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonDeleteApp.Image = (Image)resources.GetObject("buttonDeleteApp.Image");
            this.buttonDeleteApp.Location = new Point(46, 41);
            this.buttonDeleteApp.Margin = new Padding(2);
            this.buttonDeleteApp.Name = "buttonDeleteApp";
            this.buttonDeleteApp.Size = new Size(26, 26);
            this.buttonDeleteApp.TabIndex = 7;
            this.toolTip1.SetToolTip(this.buttonDeleteApp, "Delete the selected application");
            this.buttonDeleteApp.UseVisualStyleBackColor = true;
            this.buttonDeleteApp.Click += new EventHandler(this.buttonDeleteApp_Click);
            // 
            // buttonNewApp
            // 
            this.buttonNewApp.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.buttonNewApp.Image = (Image)resources.GetObject("buttonNewApp.Image");
            this.buttonNewApp.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonNewApp.Location = new Point(16, 41);
            this.buttonNewApp.Margin = new Padding(2);
            this.buttonNewApp.Name = "buttonNewApp";
            this.buttonNewApp.Size = new Size(26, 26);
            this.buttonNewApp.TabIndex = 13;
            this.buttonNewApp.TextAlign = ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonNewApp, "Add a new application");
            this.buttonNewApp.UseVisualStyleBackColor = true;
            this.buttonNewApp.Click += new EventHandler(this.buttonNewApp_Click);
            // 
            // labelManageApps
            // 
            this.labelManageApps.AutoSize = true;
            this.labelManageApps.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelManageApps.Location = new Point(12, 13);
            this.labelManageApps.Name = "labelManageApps";
            this.labelManageApps.Size = new Size(252, 24);
            this.labelManageApps.TabIndex = 1;
            this.labelManageApps.Text = "Manage System Applications";
            // 
            // buttonClose
            // 
            this.buttonClose.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonClose.Location = new Point(3, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(126, 26);
            this.buttonClose.TabIndex = 10;
            this.buttonClose.Text = "Save and Close";
            this.toolTip1.SetToolTip(this.buttonClose, "Save and close the system");
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.DataPropertyName = "SourceClass";
            this.dataGridViewComboBoxColumn1.HeaderText = "Nutrient Class";
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Width = 150;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "sourceName";
            this.dataGridViewTextBoxColumn1.HeaderText = "Rate";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 120;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Rate";
            this.dataGridViewTextBoxColumn2.HeaderText = "Units";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 60;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "SpreadMethod";
            this.dataGridViewTextBoxColumn3.HeaderText = "Notes";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 74;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Notes";
            this.dataGridViewTextBoxColumn4.HeaderText = "Notes";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 200;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Units";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 74;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.DataPropertyName = "Season";
            this.dataGridViewComboBoxColumn2.HeaderText = "Source Name";
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Notes";
            this.dataGridViewTextBoxColumn6.HeaderText = "Notes";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Width = 200;
            // 
            // dataGridViewComboBoxColumn3
            // 
            this.dataGridViewComboBoxColumn3.DataPropertyName = "appTime";
            this.dataGridViewComboBoxColumn3.HeaderText = "Season";
            this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
            // 
            // dataGridViewComboBoxColumn4
            // 
            this.dataGridViewComboBoxColumn4.DataPropertyName = "SpreadMethod";
            this.dataGridViewComboBoxColumn4.HeaderText = "Time";
            this.dataGridViewComboBoxColumn4.Name = "dataGridViewComboBoxColumn4";
            this.dataGridViewComboBoxColumn4.Width = 130;
            // 
            // dataGridViewComboBoxColumn5
            // 
            this.dataGridViewComboBoxColumn5.HeaderText = "Spread Method";
            this.dataGridViewComboBoxColumn5.Name = "dataGridViewComboBoxColumn5";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 369);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(973, 42);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonClose);
            this.panel2.Dock = DockStyle.Right;
            this.panel2.Location = new Point(832, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(141, 42);
            this.panel2.TabIndex = 1;
            // 
            // FertilizerSystem
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(973, 411);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelTop);
            this.HelpButton = true;
            this.Icon = Resources.SnapPlus;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(575, 39);
            this.Name = "FertilizerSystem";
            this.Text = ClassName;
            this.HelpButtonClicked += new CancelEventHandler(this.FertilizerSystem_HelpButtonClicked);
            this.FormClosing += new FormClosingEventHandler(this.FertilizerSystem_FormClosing);
            this.VisibleChanged += new EventHandler(this.FertilizerSystem_VisibleChanged);
            this.panelTop.ResumeLayout(false);
            this.panelTopRight.ResumeLayout(false);
            this.panelTopLeft.ResumeLayout(false);
            this.panelTopLeft.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridViewNutrientSystems).EndInit();
            this.panelGridTop.ResumeLayout(false);
            this.panelGridTopRight.ResumeLayout(false);
            this.panelGridTopLeft.ResumeLayout(false);
            this.panelGridTopLeft.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
