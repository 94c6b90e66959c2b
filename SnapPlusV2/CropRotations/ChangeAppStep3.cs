/*
 * Holds step 3 of a wizard that changes nutrient applications on crop rotations. The user narrows
 * the crop sequence with three crop combo boxes, picks a mode (add, delete existing first, edit
 * method and rate, or edit season only) and edits a grid of application rows bound to
 * GridDataSource. Init must run first: it stores the inputs, loads crop names, binds the grid and
 * then runs the VisibleChanged handler. That handler rebuilds the parallel SourceClasses and
 * SourceNames lists, which the Add button, the cell-rebuild helpers and DoGridSetup all read to
 * fill each row's combo cells. Grid events change rows through UpdateGridCell and the set*
 * helpers, with DisableSelectIndexChanged stopping writes made by code from firing those events
 * again. GetResults and the check button turn the crop filters and the rows into queries on the
 * data layer, and store the matches in the shared MyOutputs object.
 */
using SnapPlusV2.Dialogs;
using static SnapPlus.GetData;
using static SnapPlus.Logging.Syslog;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using Lists = SnapPlus.Utility.Lists;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SnapPlusV2.CropRotations
{
    #region change application
    /// <summary>
    /// Change application data user control
    /// </summary>  
    public class ChangeAppStep3 : UserControl
    {
        #region change application step 3
        /// <summary>
        /// Stays false until Init gets past its setup steps; VisibleChanged and
        /// updateSourceClassList return at once while it is false.
        /// </summary>
        private bool Initialized;
        // properties
        private Guid FarmID { get; set; }
        private List<string> SelectedFieldList { get; set; }
        /// <summary>
        /// The inputs passed to Init. The start and end years, field names and saved crop choices
        /// are read from here, and ResetSavedData copies it before running Init again.
        /// </summary>
        private TInputsChangeAppStep3 MyInputs { get; set; }
        /// <summary>
        /// Created once in the constructor and never replaced. GetResults and the check button
        /// write into this same object, and GetResults returns it, so a caller's reference sees
        /// every later change.
        /// </summary>
        private TOutputsChangeAppStep3 MyOutputs { get; set; }
        /// <summary>
        /// Re-entrancy guard. It is set while code writes to the grid or its data, and
        /// CellValueChanged and UpdateGridCell return early while it is true.
        /// </summary>
        private bool DisableSelectIndexChanged { get; set; }
        private List<string> CropNames { get; set; }
        /// <summary>
        /// Parallel to SourceNames. The class at index i owns the name list SourceNames[i], and
        /// updateSourceClassList and addMissingSources always add a class and its list together to
        /// keep the indexes aligned.
        /// </summary>
        private List<string> SourceClasses { get; set; }
        /// <summary>
        /// One name list per entry of SourceClasses, in the same order. Every list added here
        /// starts with at least one name.
        /// </summary>
        private List<List<string>> SourceNames { get; set; }
        /// <summary>
        /// Rows shown in the grid. A grid row index is used directly as an index into this list
        /// everywhere, so rows must only be added or removed through the bound grid or this list.
        /// </summary>
        private BindingList<RotationApps> GridDataSource { get; set; }

        public int DebugLevel { get; set; }

        // controls
        private IContainer components = null;
        private Panel panelChanges;
        private Label labelSelectedYears;
        private Panel panelCheckSeq;
        private Button buttonCheckForSequence;
        private Panel panelButtons;
        private ComboBox comboBoxCropPrior2;
        private ComboBox comboBoxCropPrior1;
        private ComboBox comboBoxCropIs;
        private Label labelPriorCrop2;
        private Label labelPriorCrop;
        private Label labelCropIs;
        private Panel panelCaption;
        private Label labelCaption;
        private Label labelCaptionStep;
        private Panel panelRadioGroup;
        private Panel panelChangeTitle;
        private Label labelChangeTo;
        private DataGridView dataGridView1;
        private Panel panelAddDelete;
        private Button buttonDelete;
        private Button buttonAdd;
        private GroupBox groupBoxOverwrite;
        private RadioButton radioButtonDelete;
        private RadioButton radioButtonAdd;
        private RadioButton radioButtonEditMethodAndRate;
        private ToolTip toolTip1;
        private CheckBox checkBoxDeleteFertilizer;
        private CheckBox checkBoxDeleteManure;
        private Button buttonSystems;
        private DataGridViewComboBoxColumn ColumnSourceClass;
        private DataGridViewTextBoxColumn ColumnSourceName;
        private DataGridViewTextBoxColumn ColumnSeason;
        private DataGridViewTextBoxColumn ColumnSpreadMethod;
        private DataGridViewTextBoxColumn ColumnRate;
        private DataGridViewTextBoxColumn ColumnSelectAcres;
        private RadioButton radioButtonEditSeason;
        private ComboBox comboBoxSeason;
        private Label labelChangeToSeason;

        // constructor
        public ChangeAppStep3()
        {
            Initialized = false;

            // The designer setup attaches the event handlers. Initialized is still false at that
            // point, so a VisibleChanged raised during setup does nothing.
            InitializeComponent();

            Initialized = false;

            CropNames = new List<string>();
            SelectedFieldList = new List<string>();
            SourceClasses = new List<string>();
            SourceNames = new List<List<string>>();
            GridDataSource = new BindingList<RotationApps>();
            MyOutputs = new TOutputsChangeAppStep3();

            // Grid colours, combo-box column setup and header styles are applied once, after the
            // designer has created the columns.
            GridColors.SetGridColors(dataGridView1);
            GridControl.SetComboBoxColumns(ref dataGridView1);
            setGridHeaders(dataGridView1);
        }

        private void ChangeAppStep3_Load(object sender, EventArgs e)
        {
            // Clears every tooltip before setting the two radio-button tips, so a repeated Load
            // does not leave stale text.
            toolTip1.RemoveAll();

            string ttip = "Edit seasons matching the source and season for existing apps.\r\n" +
                "\tspread method, rate and area are not part of the search.";
            toolTip1.SetToolTip(radioButtonEditSeason, ttip);

            ttip = "Edit rates matching the source, season, and spread method for existing apps.\r\n" +
                "\t\tEnter a rate of 0 to delete the application.";
            toolTip1.SetToolTip(radioButtonEditMethodAndRate, ttip);

            DataGridView dataGridView = dataGridView1;
            // This blue, bold, underlined header style only shows because setGridHeaders turned
            // off header visual styles for the grid.
            DataGridViewCellStyle style = new DataGridViewCellStyle()
            {
                ForeColor = Color.Blue,
                Font = new Font(dataGridView.Font, FontStyle.Underline | FontStyle.Bold)
            };
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnSelectAcres.HeaderCell.Style = style;
            ColumnSelectAcres.HeaderCell.ToolTipText = "Select an option for the application applied acres.";

            // Reads the farm for FarmID, which Init sets, so the spread-method tooltip follows the
            // farm given to the latest Init before Load.
            Farms thisFarm = SnapPlus.GetData.Data.getFarmByID(FarmID);            
            string ttipText = String.Format(

              "Manure spread methods\r\n" +
              "\tInjected:\tInjected or incorporated by tillage within 1 hour of application\r\n" +
              "\tIncorporated:\tIncorporated by tillage between 1 and 72 hours after application\r\n" +
              "\tUnincorporated:\tSurface applied and not incorporated by tillage within 72 hours\r\n\r\n" +
              "Fertilizer spread methods\r\n" +
              "\tSubsurface:\tSubsurface with planter\r\n" +
              "\tIncorporated:\tIncorporated by tillage or with an anhydrous injector\r\n" +
              "\tUnincorporated:\tBroadcast application");

            // For a CAFO farm every "72" in the text becomes "48". For example, "between 1 and 72
            // hours" reads "between 1 and 48 hours".
            if (thisFarm.IsCafo)
                ttipText = ttipText.Replace("72", "48");

            ColumnSpreadMethod.HeaderCell.ToolTipText = ttipText;
        }

        public bool Init(TInputsChangeAppStep3 myInputs)
        {
            try
            {
                MyInputs = myInputs;
                FarmID = MyInputs.FarmID;
                DisableSelectIndexChanged = false;
                // A fresh list drops any rows from an earlier Init, and BindGrid then binds the
                // grid to this new list.
                GridDataSource = new BindingList<RotationApps>();

                // nutrient sources
                CropNames = SnapPlus.GetData.Data.fillCropsList(FarmID);

                // BindCrop sorts CropNames in place and inserts two entries at its front. The
                // VisibleChanged call below reloads CropNames first, so these entries do not pile
                // up.
                BindCrop(CropNames);

                BindGrid();

                labelSelectedYears.Text = "The selected years are " + myInputs.StartYear.ToString() +
                    " to " + myInputs.EndYear.ToString() + ".";

                // Brings the season combo and the method, rate and area columns in line with the
                // current radio selection.
                RefreshEditSeason(radioButtonEditSeason.Checked);

                // Set before the VisibleChanged call so that handler does not return early. An
                // exception thrown inside that call is logged but Init still returns true, while
                // one thrown earlier leaves the result false.
                Initialized = true;
                // Mono raises no VisibleChanged for the step after Init, so the lists are built here too.
                ChangeAppStep3_VisibleChanged(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                // Failures are only logged, and the caller learns of them through the false return
                // value.
                Log.WriteEntry(e.Message, "ChangeAppStep3 Init()", Log.Error);
            }

            return Initialized;
        }

        private void RefreshEditSeason(bool isEditSeason)
        {
            // The "change to season" combo and its label only appear in edit-season-only mode.
            comboBoxSeason.Visible = isEditSeason;
            labelChangeToSeason.Visible = isEditSeason;

            // The season combo is filled only once, on the first call, in the fixed order
            // SeasonStr[0], [2], [3], [1], and starts on the first of these.
            if (comboBoxSeason.Items.Count == 0)
            {
                comboBoxSeason.Items.Add(Lists.Data.SeasonStr[0]);
                comboBoxSeason.Items.Add(Lists.Data.SeasonStr[2]);
                comboBoxSeason.Items.Add(Lists.Data.SeasonStr[3]);
                comboBoxSeason.Items.Add(Lists.Data.SeasonStr[1]);
                comboBoxSeason.SelectedItem = comboBoxSeason.Items[0];
            }

            // Edit-season-only mode changes only the season, so the method, rate and area columns
            // are hidden.
            ColumnSpreadMethod.Visible = !isEditSeason;
            ColumnRate.Visible = !isEditSeason;
            ColumnSelectAcres.Visible = !isEditSeason;
        }

        private bool BindCrop(List<string> cropNames)
        {
            bool status = true;

            // Each DataSource is set to null before Items.Clear, because WinForms does not allow
            // Items to change while a combo is data-bound.
            comboBoxCropIs.DataSource = null;
            comboBoxCropPrior1.DataSource = null;
            comboBoxCropPrior2.DataSource = null;
            comboBoxCropIs.Items.Clear();
            comboBoxCropPrior1.Items.Clear();
            comboBoxCropPrior2.Items.Clear();


            // Sorts and then changes the caller's list in place. For example, ["Corn", "Alfalfa"]
            // becomes ["Any", "Multiple", "Alfalfa", "Corn"].
            cropNames.Sort();
            // Each combo gets its own list object. Combos bound to one shared list would share a
            // CurrencyManager and move their selections together.
            List<string> cropNames1 = new List<string>();
            List<string> cropNames2 = new List<string>();
            foreach (string name in cropNames)
            {
                cropNames1.Add(name);
                cropNames2.Add(name);
            }

            // Two inserts at index 0 put "Any" at index 0 and "Multiple" at index 1.
            cropNames.Insert(0, "Multiple");
            cropNames.Insert(0, "Any");
            cropNames1.Insert(0, "Multiple");
            cropNames1.Insert(0, "Any");
            cropNames2.Insert(0, "Multiple");
            cropNames2.Insert(0, "Any");

            comboBoxCropIs.DataSource = null;
            comboBoxCropIs.DataSource = cropNames;
            comboBoxCropIs.SelectedIndex = 0;

            comboBoxCropPrior1.DataSource = null;
            comboBoxCropPrior1.DataSource = cropNames1;
            comboBoxCropPrior1.SelectedIndex = 0;

            comboBoxCropPrior2.DataSource = null;
            comboBoxCropPrior2.DataSource = cropNames2;
            comboBoxCropPrior2.SelectedIndex = 0;

            // The saved choices are restored only when present. Otherwise each combo stays on
            // "Any" from the SelectedIndex = 0 lines. The three lists have the same content, so
            // checking cropNames works for all of them.
            if (cropNames.Contains(MyInputs.CropIs))
                comboBoxCropIs.SelectedItem = MyInputs.CropIs;
            if (cropNames.Contains(MyInputs.CropPrior1))
                comboBoxCropPrior1.SelectedItem = MyInputs.CropPrior1;
            if (cropNames.Contains(MyInputs.CropPrior2))
                comboBoxCropPrior2.SelectedItem = MyInputs.CropPrior2;

            // adjust the width the drop down menus
            try
            {
                // The drop-down width is sized to the widest entry. A failure here is logged and
                // does not change the returned status, which is always true.
                SnapPlus.Utility.Controls.UpdateDropDownWidth(comboBoxCropIs);
                SnapPlus.Utility.Controls.UpdateDropDownWidth(comboBoxCropPrior1);
                SnapPlus.Utility.Controls.UpdateDropDownWidth(comboBoxCropPrior2);
            }
            catch (Exception eFormat)
            {
                Log.WriteEntry(eFormat.Message, "ChangeStep3 #1665 - BindCrop - UpdateDropDownWidth", Log.Error);
            }
            return status;
        }

        private bool BindGrid()
        {
            bool status = true;
            // The column is reset to null first so it reads SourceClasses again, since
            // updateSourceClassList replaces that list with a new object.
            ColumnSourceClass.DataSource = null;
            ColumnSourceClass.DataSource = SourceClasses;

            dataGridView1.DataSource = null;
            // Only the designer columns are used. The source class, name, season and rate columns
            // bind through DataPropertyName. Spread method and area have no property and are
            // filled by code.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = GridDataSource;
            return status;
        }

        private void setGridHeaders(DataGridView dgv)
        {
            // EditOnEnter opens the editor, including combo drop-downs, as soon as a cell is
            // entered.
            dgv.EditMode = DataGridViewEditMode.EditOnEnter;

            for (int i = 0; i < dgv.ColumnCount; i++)
            {
                // Only visible columns are styled; hidden ones keep their default header and sort
                // mode.
                if (!dgv.Columns[i].Visible)
                    continue;

                dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                // The name, season, method, rate and area headers are bold, and the other visible
                // header (source class) is italic.
                if (i == ColumnSourceName.Index || i == ColumnSeason.Index || i == ColumnSpreadMethod.Index || i == ColumnRate.Index || i == ColumnSelectAcres.Index)
                    dgv.Columns[i].HeaderCell.Style.Font = new Font(dgv.DefaultCellStyle.Font, FontStyle.Bold);
                else
                    dgv.Columns[i].HeaderCell.Style.Font = new Font(dgv.DefaultCellStyle.Font, FontStyle.Italic);


                if (i == ColumnSelectAcres.Index)
                {
                    // Header visual styles are turned off for the whole grid so the custom header
                    // style set in Load is drawn on the area column.
                    dgv.EnableHeadersVisualStyles = false;
                }
                else if (i == ColumnRate.Index)
                {
                    DataGridViewCellStyle stylere = new DataGridViewCellStyle();
                    stylere.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // With this format a rate of 1234.56 shows as "1234.6" and 12.0 shows as "12".
                    stylere.Format = "######0.#";
                    ColumnRate.ValueType = typeof(double);
                    ColumnRate.DefaultCellStyle = stylere;
                }
            }
        }

        private void ChangeAppStep3_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on both show and hide, but only after Init. On hide the lists still rebuild,
            // and DoGridSetup returns because the control is not visible.
            if (!Initialized)
                return;

            radioButtonEditMethodAndRate.Text = "Edit existing apps\r\nspread method/rate";
            // Both edit buttons get two-line captions and are moved 7 pixels above the delete
            // button's top, so the taller text fits the group box.
            radioButtonEditMethodAndRate.Top = radioButtonDelete.Top - 7;
            radioButtonEditSeason.Text = "Edit existing apps\r\nseason only";
            radioButtonEditSeason.Top = radioButtonDelete.Top - 7;

            checkBoxDeleteFertilizer.Visible = radioButtonDelete.Checked;
            checkBoxDeleteManure.Visible = radioButtonDelete.Checked;

            // Outside delete mode the delete check boxes are hidden and also cleared, so
            // GetResults cannot report a stale delete choice.
            if (!radioButtonDelete.Checked)
            {
                checkBoxDeleteFertilizer.Checked = false;
                checkBoxDeleteManure.Checked = false;
            }

            // The order matters. The class and name lists are rebuilt first, then the class column
            // is bound to them, and then DoGridSetup checks each row against them.
            updateSourceClassList();
            BindGrid();
            BindCrop(CropNames);
            DoGridSetup();
        }

        private void buttonCheckForSequence_Click(object sender, EventArgs e)
        {
            string Status = "";
            // The combo text is used as the filter, so "Any" or "Multiple" is passed on as is,
            // together with any crop lists picked in the multi-select dialogs.
            string currentCrop = comboBoxCropIs.Text;
            string prior1Crop = comboBoxCropPrior1.Text;
            string prior2Crop = comboBoxCropPrior2.Text;

            MyOutputs.EditExistingSpreadMethodAndRate = radioButtonEditMethodAndRate.Checked;
            MyOutputs.EditExistingSeasonOnly = radioButtonEditSeason.Checked;
            // In either edit mode the search is for matching existing applications, not only for
            // the crop sequence.
            if (MyOutputs.EditExistingSeasonOnly || MyOutputs.EditExistingSpreadMethodAndRate)
            {
                List<TApplicationChanges> srcApplications = new List<TApplicationChanges>();
                // GetResults fills MyOutputs.Applications. Until it has run, the search criteria
                // come straight from the grid rows.
                if (MyOutputs.Applications.Count == 0)
                {
                    srcApplications = getStep3Applications();
                }
                else
                {
                    foreach (TApplicationsChangeStep3 app in MyOutputs.Applications)
                    {
                        TApplicationChanges srcApp = new TApplicationChanges();
                        // Any class not starting with "Fert" counts as manure, so a grazing row
                        // has both isManure and isGrazing set.
                        srcApp.isManure = !app.SourceClass.StartsWith("Fert", StringComparison.OrdinalIgnoreCase);
                        srcApp.isGrazing = app.SourceClass.StartsWith("Graz", StringComparison.OrdinalIgnoreCase);
                        srcApp.SpreadMethod = app.SpreadMethod;
                        srcApp.Rate = app.Rate;
                        srcApp.Season = app.Season;
                        srcApplications.Add(srcApp);
                    }
                }

                List<Guid> ApplicationIDs = new List<Guid>();
                // This is the season saved by the latest GetResults, not the season combo's
                // current selection.
                string ChangeAppToSeason = MyOutputs.ChangeAppToSeason;
                MyOutputs.CropYearMatches = SnapPlus.GetData.Data.getAppChangeRateMatches(FarmID, MyInputs.FieldNames, MyInputs.StartYear, MyInputs.EndYear,
                    currentCrop, prior1Crop, prior2Crop,
                    MyOutputs.EditExistingSeasonOnly, ChangeAppToSeason,
                    srcApplications,
                    out ApplicationIDs,
                    out Status);
            }
            else
                MyOutputs.CropYearMatches = SnapPlus.GetData.Data.getCropSequence(FarmID, MyInputs.FieldNames, MyInputs.StartYear, MyInputs.EndYear,
                    currentCrop, prior1Crop, prior2Crop,
                    MyOutputs.CurrentCrops, MyOutputs.Prior1Crops, MyOutputs.Prior2Crops,
                    out Status);



            // An empty status is replaced, so MeetsCriteria is never empty after this handler
            // runs.
            if (Status.Length == 0)
                Status = "No results.\r\n";

            // A null sender means the call came from the control's Leave handler. The result is
            // then stored without showing a message box.
            if (sender != null)
                TopMostMessageBox.Show(Location, Status);

            MyOutputs.MeetsCriteria = Status;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Without any source classes there is nothing valid to put in a new row. (The column's
            // Items stay empty on Mono when it is bound to SourceClasses.)
            if (SourceClasses.Count == 0)
            {
                string msg = "You must define nutrient sources before adding applications.";
                TopMostMessageBox.Show(Location, msg, "No nutrient sources");
            }
            else
            {
                // The farm ID is read again from the current farm before the row is built.
                FarmID = SnapPlus.GetData.Data.getFarmID();
                // Keeps CellValueChanged from acting on the events the bound grid raises while the
                // row is added.
                DisableSelectIndexChanged = true;

                RotationApps newApp = new RotationApps();
                newApp.farmID = FarmID;
                newApp.SourceClass = SourceClasses[0];
                // Safe because every class in SourceClasses is added with a name list that has at
                // least one name.
                newApp.sourceName = SourceNames[0][0];
                newApp.Season = "";
                // Season stays empty with code -1 until UpdateGridCell calls setSeasonOptions for
                // this row.
                newApp.SeasonCode = -1;
                int incorpCode = 0;
                SnapPlus.GetData.Data.getDefaultIncorpCode(newApp.sourceName, ref incorpCode);
                newApp.SpreadMethod = incorpCode;
                // The starting area code is the code of the first option offered for this farm's
                // CAFO status and the row's class, or -1 when no option is offered.
                List<string> acreOptions = Lists.Data.getSelectedAcresOptions(SnapPlus.GetData.Data.getCurrentFarm().IsCafo, newApp.SourceClass);
                if (acreOptions.Count > 0)
                    newApp.AcresCode = Lists.Data.getSelectedAcresCode(acreOptions[0]);
                else
                    newApp.AcresCode = -1;

                GridDataSource.Add(newApp);
                // The guard is cleared before the two calls below, because UpdateGridCell does
                // nothing while it is set.
                DisableSelectIndexChanged = false;
                int cc = ColumnSourceClass.Index;
                int rr = GridDataSource.Count - 1;
                UpdateSpreadMethod(rr, cc);
                // Acting as if the source class cell had just changed rebuilds the row's name,
                // season, spread method, rate format and area cells.
                UpdateGridCell(rr, cc);
                dataGridView1.Refresh();
                DisableSelectIndexChanged = false;
            }
        }

        private void UpdateSpreadMethod(int rr, int cc)
        {
            DataGridView dgv = dataGridView1;
            // Both the grid row count and the list count are checked, because the grid may briefly
            // hold a row the list lacks, or the other way round.
            if (cc < 0 || rr < 0 || rr >= dgv.RowCount)
                return;

            if (rr >= GridDataSource.Count)
                return;

            RotationApps thisApp = GridDataSource[rr];
            int spreadMethod = thisApp.SpreadMethod;
            // For fertilizer rows the stored method is replaced by the default incorporation code
            // looked up for the source name.
            if (thisApp.SourceClass.StartsWith("Fert", StringComparison.OrdinalIgnoreCase))
            {
                SnapPlus.GetData.Data.getDefaultIncorpCode(thisApp.sourceName, ref spreadMethod);
                thisApp.SpreadMethod = spreadMethod;
            }

            // Fertilizer and grazing rows use their own method text and other classes the manure
            // text. A code with no text gives an empty value.
            string methodStr = "";
            Dictionary<int, string> methods = Lists.Data.SpreadMethodManureStr;
            if (thisApp.SourceClass.StartsWith("Fert", StringComparison.OrdinalIgnoreCase))
                methods = Lists.Data.SpreadMethodFertilizerStr;
            else if (GetClassCode(thisApp.SourceClass) == (int)NutrientClass.Grazing)
                methods = Lists.Data.SpreadMethodGrazingStr;
            // A code missing from the chosen dictionary leaves the cell empty. The spread method
            // column has no bound property, so the cell is written directly.
            if (methods.ContainsKey(spreadMethod))
                methodStr = methods[spreadMethod];
            dgv.Rows[rr].Cells[ColumnSpreadMethod.Index].Value = methodStr;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0 && dataGridView1.CurrentRow != null)
            {
                int rr = dataGridView1.CurrentRow.Index;
                if (rr >= 0)
                {
                    // Removing a row from a data-bound grid also removes its item from
                    // GridDataSource, keeping row and list indexes aligned.
                    dataGridView1.Rows.RemoveAt(rr);
                }
            }
        }

        private void buttonSystems_Click(object sender, EventArgs e)
        {
            DialogSelectSystem sds = new DialogSelectSystem();
            if (sds.ShowDialog(this) == DialogResult.OK)
            {

                // Only an OK result with a chosen system adds rows.
                if (sds.SystemToApply != null)
                {
                    // The message is only a warning. A null application list adds no rows.
                    if (sds.AppsToApply == null || !(sds.AppsToApply.Count > 0))
                    {
                        MessageBox.Show("Sorry. The System you have chosen has no applications to apply.");
                    }
                    FarmID = SnapPlus.GetData.Data.getFarmID();

                    // Each application is copied field by field into a new row that carries the
                    // current farm ID. The system's own farm ID is not used.
                    foreach (RotationApps ra in sds.AppsToApply ?? Enumerable.Empty<RotationApps>())
                    {
                        var newApp = new RotationApps();
                        newApp.farmID = FarmID;
                        newApp.SourceClass = ra.SourceClass;
                        newApp.sourceName = ra.sourceName;
                        newApp.Season = ra.Season;
                        newApp.SeasonCode = ra.SeasonCode;
                        newApp.SpreadMethod = ra.SpreadMethod;
                        newApp.AcresCode = ra.AcresCode;
                        newApp.appTime = ra.appTime;
                        newApp.Notes = ra.Notes;
                        newApp.Rate = ra.Rate;
                        newApp.sourceID = ra.sourceID;
                        GridDataSource.Add(newApp);
                    }

                    // Checks the new rows against the class and name lists. Rows whose class or
                    // name cannot be resolved are removed, and the rest get their combo cells.
                    DoGridSetup();
                }
            }
            // The dialog is disposed whether or not it returned OK.
            sds.Dispose();
        }

        private void radioButtonDelete_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // Fires both when the button is checked and when it is cleared. The two delete check
            // boxes follow it for both their value and visibility, so they start ticked.
            checkBoxDeleteFertilizer.Checked = rb.Checked;
            checkBoxDeleteManure.Checked = rb.Checked;
            checkBoxDeleteFertilizer.Visible = rb.Checked;
            checkBoxDeleteManure.Visible = rb.Checked;
            // Passes on to the shared handler so the season controls and columns are updated as
            // well.
            radioButton_CheckedChanged(sender, e);
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Every mode radio button ends here. Only the edit-season-only state matters for what
            // is shown.
            RefreshEditSeason(radioButtonEditSeason.Checked);
        }

        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = dataGridView1;
            if (dgv.CurrentRow == null)
                return;

            int rr = e.RowIndex;
            if (rr < 0 || rr >= dgv.RowCount)
                return;

            if (rr >= GridDataSource.Count)
                return;

            string theClass = GridDataSource[rr].SourceClass;
            int classCode = GetClassCode(theClass);
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            DataGridViewCell cell = dgv.CurrentCell;
            if (cell == null) return;

            int cc = dgv.CurrentCell.ColumnIndex;
            int rr = dgv.CurrentCell.RowIndex;
            if ((cc < 0) || (rr < 0) || (rr >= dgv.RowCount)) return;

            // row data
            DataGridViewRow dgvr = dgv.Rows[rr];

            // Only a click in the rate column can open the calculator, and only for a solid source
            // in a manure/biosolid group.
            if (cc == ColumnRate.Index)
            {
                // The row's source name is looked up as the latest nutrient source of this farm.
                NutrientSources source = SnapPlus.GetData.Data.getLastNutrientSource(FarmID, GridDataSource[rr].sourceName, 0);
                bool isManureGroup = Lists.Data.ManureBiosolidGroups.ContainsKey(source.nutrientType);
                if (source.IsSolid && isManureGroup)
                {
                    BiosolidSources s = SnapPlus.GetData.Data.getBiosolidSource(source.ID, source.CropYear);
                    if (s != null)
                    {
                        Fields field = new Fields();
                        field.Name = "general";
                        field.Acres = 1;
                        if (!field.ID.Equals(Guid.Empty))
                        {
                            // A solids percentage of 0.01 or less blocks the calculator with a
                            // message asking for the analysis to be completed.
                            if (s.PctSolids <= 0.01)
                            {
                                TopMostMessageBox.Show(Location, "The Biosolid Rate calculator is not available until you\r\n\r\ncompete the analysis on the Nutrient Sources screen.");
                            }
                            else
                            {
                                NutrientApps a = new NutrientApps();
                                // The calculator starts from the row's current rate over the whole
                                // field (100 percent).
                                a.Rate = GridDataSource[rr].Rate;
                                a.AppliedRate = a.Rate;
                                a.PercentOfField = 100.0;
                                DialogBiosolidTonsCalc dlg = new DialogBiosolidTonsCalc(field, source, s, a);
                                if (dlg.ShowDialog(this) == DialogResult.OK)
                                {
                                    // An accepted result is written to the bound row.
                                    GridDataSource[rr].Rate = dlg.applicationUnitsRate;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Returns while code is writing cells, so changes made by the program do not run the
            // user-edit logic.
            if (DisableSelectIndexChanged) return;

            DataGridView dgv = sender as DataGridView;
            if (!GridControl.isValidGridRowColunmCell(dgv, e.RowIndex, e.ColumnIndex, out DataGridViewCell dgvc))
                return;

            int cc = e.ColumnIndex;
            int rr = e.RowIndex;

            // The handler removes itself while it works, so the cell writes below cannot call it
            // again.
            dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            // row data
            DataGridViewRow dgvr = dgv.Rows[rr];

            string v = dgvc.Value.ToString();
            DisableSelectIndexChanged = true;

            // select the crop type to update the lists

            if (cc == ColumnSourceClass.Index)
            {
                // A new class stores the class, rebuilds the area cell for it, and sets the
                // default incorporation code for the current source name.
                GridDataSource[rr].SourceClass = v;
                setAcresCode(v, rr, ColumnSelectAcres.Index);
                int spreadMethod = GridDataSource[rr].SpreadMethod;
                SnapPlus.GetData.Data.getDefaultIncorpCode(GridDataSource[rr].sourceName, ref spreadMethod);
                GridDataSource[rr].SpreadMethod = spreadMethod;
            }
            if (cc == ColumnSourceName.Index)
            {
                // A new source name stores the name and refreshes the spread method text, which
                // for fertilizer is reset to that name's default.
                GridDataSource[rr].sourceName = v;
                UpdateSpreadMethod(rr, cc);
            }

            if (cc == ColumnSeason.Index)
            {
                GridDataSource[rr].Season = v;
                // The season text is stored with its code, so GetSpreadMethodsLists and
                // isManureWinter see the new season.
                GridDataSource[rr].SeasonCode = Lists.Data.GetSeasonCode(v);

                bool winter = SnapPlus.GetData.Data.isManureWinter(GridDataSource[rr]);
                if (winter)
                {
                    DataGridViewComboBoxCell acreCell = dgv.Rows[rr].Cells[ColumnSelectAcres.Index] as DataGridViewComboBoxCell;
                    // The area cell is a combo cell only after setAcresCode has replaced the
                    // designer's text cell. The first offered option is forced and code 10 is
                    // stored.
                    dataGridView1.Rows[rr].Cells[ColumnSelectAcres.Index].Value = acreCell.Items[0];
                    GridDataSource[rr].AcresCode = 10;
                    // Saves through the data-access layer, then locks the area cell while the
                    // season stays winter manure.
                    SnapPlus.DataAccess.Data.Save(false);
                    dataGridView1.Rows[rr].Cells[ColumnSelectAcres.Index].ReadOnly = true;
                }
                else
                    dataGridView1.Rows[rr].Cells[ColumnSelectAcres.Index].ReadOnly = false;
            }
            if (cc == ColumnSpreadMethod.Index)
                GridDataSource[rr].SpreadMethod = Lists.Data.getSpreadingMethod(v);

            if (cc == ColumnSelectAcres.Index)
                GridDataSource[rr].AcresCode = Lists.Data.getSelectedAcresCode(v);

            DisableSelectIndexChanged = false;
            // setAcresCode may have attached the handler already, so it is removed first to keep
            // a single subscription.
            dataGridView1.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            // Runs after the guard is cleared. A class change rebuilds the row's dependent cells,
            // and a season change rebuilds the spread-method choices.
            UpdateGridCell(rr, cc);
        }

        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // update the available lists and default values

            // this routine is good for updatane comboboxes when the underlying data changes.
            // update related date when a source name combobox is changed
            //  for example change current settings for current season and spread method
            DataGridView dgv = sender as DataGridView;
            if (dgv.CurrentCell == null)
                return;

            int cc = e.ColumnIndex;
            int rr = e.RowIndex;
            if (cc < 0)
                return;

            // The row index is checked against GridDataSource because the row's data is read and
            // written below.
            if (rr < 0 || rr >= GridDataSource.Count)
                return;

            if (dgv.Rows[rr].Cells[cc].Value == null)
                return;

            string v;
            // The cell value is read as a string through GridControl, with an empty string as the
            // fallback.
            GridControl.getCellValueString(dgv.Rows[rr].Cells[cc], "", out v);
            if (cc == ColumnSeason.Index)
            {
                GridDataSource[rr].SeasonCode = Lists.Data.GetSeasonCode(v);
            }
            else if (cc == ColumnSpreadMethod.Index)
            {
                GridDataSource[rr].SpreadMethod = Lists.Data.getSpreadingMethod(v);
            }

            // Rounds the row's rate to one decimal place and sets the cell format, for whichever
            // column was validated.
            setManureRateAndFormat(rr, cc);
            // Mono raises CellValidated before the picked area reaches the cell, so the code is
            // taken from the edited value before the cell is rebuilt from it.
            if (cc.Equals(ColumnSelectAcres.Index))
                GridDataSource[rr].AcresCode = Lists.Data.getSelectedAcresCode(dgv.Rows[rr].Cells[cc].EditedFormattedValue.ToString());
            // Rebuilding the area cell after a class or area change applies the class rules. For
            // example, manure not in winter keeps only codes 10 or 2.
            if (cc.Equals(ColumnSelectAcres.Index) || cc.Equals(ColumnSourceClass.Index))
                setAcresCode(GridDataSource[rr].SourceClass, rr, ColumnSelectAcres.Index);

        }

        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv.CurrentCell == null) return;

            // Only a cell with an uncommitted edit is passed to
            // GridControl.commitComboOrCheckBoxCell, with an empty list of columns, and the
            // returned flag is not used.
            if (dgv.IsCurrentCellDirty)
            {
                List<int> checkColumns = new List<int>();
                bool success = GridControl.commitComboOrCheckBoxCell(dgv, checkColumns);
            }
        }

        /// <summary>
        /// Every branch sets Cancel to false. Having a handler attached stops the grid from showing
        /// its own data-error dialog.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv.CurrentCell == null)
            {
                e.Cancel = false;
                return;
            }

            int cc = dgv.CurrentCell.ColumnIndex;
            int rr = dgv.CurrentCell.RowIndex;
            if ((cc < 0) || (rr < 0) || (rr >= dgv.Rows.Count))
            {
                e.Cancel = false;
                return;
            }

            bool acreCombo = cc == ColumnSelectAcres.Index;
            if (acreCombo)
            {
                e.Cancel = false;
                return;
            }

            e.Cancel = false;
        }

        private void dataGridView1_Leave(object sender, EventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            // Commits any edit still open when focus leaves the grid, so the value is in the cell
            // before GetResults reads it.
            dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // this routine opens help when you click on the 'Select Acres' header

            if (e.ColumnIndex.Equals(ColumnSelectAcres.Index))
            {
                string helpTopic = "901";
                helpTopic = HelpTopics.SnapPlusHelp(this, helpTopic);
            }
        }

        private void comboBoxCropIs_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb.SelectedItem == null) return;

            string selectedItem = cb.SelectedItem.ToString();
            // The selected item is expanded into a list of crop names. When there is more than
            // one, the user can tick a subset in a dialog.
            List<string> selectedCrops = SnapPlus.GetData.Data.GetSelectedCropNamesList(selectedItem);
            if (selectedCrops.Count > 1)
            {
                DialogCheckListBox dclb = new DialogCheckListBox(true);
                dclb.Init("Multi-select this crop", "Select crops", selectedCrops);
                // The dialog starts with the selected item checked.
                dclb.SetChecked(selectedItem);
                DialogResult result = dclb.ShowDialog(this);
                // On OK the ticked crops replace CurrentCrops. On cancel the earlier list is kept.
                if (result == DialogResult.OK)
                {
                    List<string> checkedItems = dclb.GetResults();
                    MyOutputs.CurrentCrops.Clear();
                    MyOutputs.CurrentCrops.AddRange(checkedItems);
                }
            }
            else
            {
                // One name or none means a plain crop choice, so CurrentCrops is emptied.
                MyOutputs.CurrentCrops.Clear();
            }
        }

        private void comboBoxPriorCropIs_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb.SelectedItem == null) return;

            string selectedItem = cb.SelectedItem.ToString();
            // thisCb isPrior1
            bool isPrior1Crop = cb == comboBoxCropPrior1;
            // The matching list is cleared before the dialog, so cancelling leaves it empty,
            // unlike the current-crop handler, which keeps the old list.
            if (isPrior1Crop)
                MyOutputs.Prior1Crops.Clear();
            bool isPrior2Crop = cb == comboBoxCropPrior2;
            if (isPrior2Crop)
                MyOutputs.Prior2Crops.Clear();
            List<string> selectedCrops = SnapPlus.GetData.Data.GetSelectedCropNamesList(selectedItem);

            if (selectedCrops.Count > 1)
            {
                DialogCheckListBox dclb = new DialogCheckListBox(true);
                dclb.Init("Multi-select prior crops", "Select crops", selectedCrops);
                dclb.SetChecked(selectedItem);
                DialogResult result = dclb.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    List<string> checkedItems = dclb.GetResults();
                    if (isPrior1Crop)
                    {
                        MyOutputs.Prior1Crops.Clear();
                        MyOutputs.Prior1Crops.AddRange(checkedItems);
                    }
                    else if (isPrior2Crop)
                    {
                        MyOutputs.Prior2Crops.Clear();
                        MyOutputs.Prior2Crops.AddRange(checkedItems);
                    }
                }
            }
            else
            {
                if (isPrior1Crop)
                {
                    MyOutputs.Prior1Crops.Clear();
                }
                else if (isPrior2Crop)
                {
                    MyOutputs.Prior2Crops.Clear();
                }
            }
        }

        public void ResetSavedData()
        {
            // Does nothing until Init has stored inputs.
            if (MyInputs != null)
            {
                MyOutputs.CurrentCrops.Clear();
                MyOutputs.Prior1Crops.Clear();
                MyOutputs.Prior2Crops.Clear();
                // Outputs and inputs are both set back to "Any", so the Init below selects "Any"
                // in all three crop combos.
                MyOutputs.CurrentCrop = "Any";
                MyOutputs.Prior1Crop = "Any";
                MyOutputs.Prior2Crop = "Any";
                MyInputs.CropIs = "Any";
                MyInputs.CropPrior1 = "Any";
                MyInputs.CropPrior2 = "Any";
                TInputsChangeAppStep3 newInput = new TInputsChangeAppStep3();
                // Init runs on a copy of the reset inputs, which also gives the grid a new empty
                // row list.
                Classes.CopyTo(MyInputs, newInput);
                Init(newInput);
            }
        }

        private void updateSourceClassList()
        {

            // Needs FarmID and the year range from Init, so it does nothing before that.
            if (!Initialized) return;

            // nutrient sources

            CropNames = SnapPlus.GetData.Data.fillCropsList(FarmID);

            // New list objects replace the old ones, which BindGrid then re-binds to the class
            // column.
            SourceClasses = new List<string>();
            SourceNames = new List<List<string>>();

            int s = MyInputs.StartYear;
            int e = MyInputs.EndYear;

            // Computer nutrient sources
            List<NutrientNames> nutrientSources = SnapPlus.GetData.Data.getNutrientNames(FarmID);
            foreach (NutrientNames source in nutrientSources)
            {
                // A source counts only if one of its records in the selected years has non-zero N,
                // P2O5, K2O or S.
                NutrientSources thisNutSource = SnapPlus.GetData.Data.getNutrientSources(source.farmID, source.ID, s, e).Find(f => (f.N != 0.0 || f.P2O5 != 0.0 || f.K2O != 0.0) || f.S != 0.0);
                if (thisNutSource == null || thisNutSource.ID.Equals(Guid.Empty))
                    continue;

                // In this first pass every nutrient source outside the grazing groups is listed as
                // manure.
                if (!Lists.Data.ManureGrazingGroups.ContainsKey(source.NutrientType))
                {
                    if (SourceClasses.IndexOf(Lists.Data.NutrientClassStr[(int)NutrientClass.Manure]) < 0)
                    {
                        SourceClasses.Add(Lists.Data.NutrientClassStr[(int)NutrientClass.Manure]);
                        var tmp = new List<string>();
                        SourceNames.Add(tmp);
                    }
                    // Using the last list is correct because each class is added in its own pass.
                    // While a pass runs, its class list is always the last one. For example, one
                    // manure source A and one fertilizer source B give SourceClasses [Manure,
                    // Fertilizer] and SourceNames [[A], [B]].
                    int j = SourceNames.Count - 1;

                    // Duplicate names within a class are skipped.
                    if (SourceNames[j].IndexOf(source.Name) < 0)
                        SourceNames[j].Add(source.Name);
                }
            }

            // fertilizer sources
            List<FertilizerNames> fertilizerSources = SnapPlus.GetData.Data.getFertilizerNames(FarmID);
            foreach (FertilizerNames source in fertilizerSources)
            {
                // Fertilizer sources use the same non-zero nutrient test, for the same year range.
                FertilizerSources thisNutSource = SnapPlus.GetData.Data.getFertilizerSources(source.farmID, source.ID, s, e).Find(f => (f.N != 0.0 || f.P2O5 != 0.0 || f.K2O != 0.0) || f.S != 0.0);
                if (thisNutSource == null || thisNutSource.ID.Equals(Guid.Empty))
                    continue;

                if (SourceClasses.IndexOf(Lists.Data.NutrientClassStr[(int)NutrientClass.Fertilizer]) < 0)
                {
                    SourceClasses.Add(Lists.Data.NutrientClassStr[(int)NutrientClass.Fertilizer]);
                    var tmp = new List<string>();
                    SourceNames.Add(tmp);
                }
                int j = SourceNames.Count - 1;

                if (SourceNames[j].IndexOf(source.Name) < 0)
                    SourceNames[j].Add(source.Name);
            }

            // Computer grazing sources
            foreach (NutrientNames source in nutrientSources)
            {
                // The grazing pass loads the nutrient sources again and keeps only those in the
                // grazing groups. This puts Grazing after Manure and Fertilizer in SourceClasses.
                NutrientSources thisNutSource = SnapPlus.GetData.Data.getNutrientSources(source.farmID, source.ID, s, e).Find(f => (f.N != 0.0 || f.P2O5 != 0.0 || f.K2O != 0.0) || f.S != 0.0);
                if (thisNutSource == null || thisNutSource.ID.Equals(Guid.Empty))
                    continue;

                if (Lists.Data.ManureGrazingGroups.ContainsKey(source.NutrientType))
                {
                    if (SourceClasses.IndexOf(Lists.Data.NutrientClassStr[(int)NutrientClass.Grazing]) < 0)
                    {
                        SourceClasses.Add(Lists.Data.NutrientClassStr[(int)NutrientClass.Grazing]);
                        var tmp = new List<string>();
                        SourceNames.Add(tmp);
                    }
                    int j = SourceNames.Count - 1;

                    if (SourceNames[j].IndexOf(source.Name) < 0)
                        SourceNames[j].Add(source.Name);
                }
            }
        }

        private void UpdateGridCell(int rr, int cc)
        {
            if (cc < 0 || rr < 0 || rr >= GridDataSource.Count)
                return;

            // Nested calls from the set* helpers stop here. The guard is set until the end of the
            // method, including after a logged exception.
            if (DisableSelectIndexChanged)
                return;

            DataGridView dgv = dataGridView1;
            DisableSelectIndexChanged = true;

            // the lists need to each be filled with data for the associated comboboxes
            if (cc == ColumnSourceClass.Index)
            {
                try
                {
                    var theClass = GridDataSource[rr].SourceClass;
                    var classCode = GetClassCode(theClass);

                    //column names
                    cc = ColumnSourceName.Index;
                    List<string> sourceNames = GetSourceNamesLists(theClass);

                    DataGridViewComboBoxCell cellSourceNames = new DataGridViewComboBoxCell();
                    GridControl.SetComboBoxCell(ref cellSourceNames);
                    foreach (string season in sourceNames)
                        cellSourceNames.Items.Add(season);

                    // update rcords
                    GridControl.ReplaceCell(dgv.Rows[rr], cc, cellSourceNames);

                    // A class change always resets the row to the first name of the new class, or
                    // to an empty name when the class has none.
                    if (sourceNames.Count > 0)
                        GridDataSource[rr].sourceName = sourceNames[0];
                    else
                        GridDataSource[rr].sourceName = "";

                    // The order matters. The season is set first because setSpreadMethodOptions
                    // reads the season code, and setAcresCode checks winter manure from the row's
                    // season.
                    setSeasonOptions(rr);
                    setSpreadMethodOptions(rr);
                    setManureRateAndFormat(rr, cc);
                    setAcresCode(theClass, rr, ColumnSelectAcres.Index);
                    dgv.Refresh();
                }
                catch (Exception e)
                {
                    string vSyslogEntry = "Exception:  " + e.Message + e.StackTrace;
                    Log.WriteEntry(vSyslogEntry, "ChangeAppStep3::updateComboItems", Log.Error);
                }
            }
            else if (cc == ColumnSeason.Index)
            {
                // when their is a select index session change update the spreading method to a valid value for the new season
                setSpreadMethodOptions(rr);
            }
            DisableSelectIndexChanged = false;
        }

        private void setSeasonOptions(int rr)
        {
            DataGridView dgv = dataGridView1;
            var theClass = GridDataSource[rr].SourceClass;
            int cc = ColumnSeason.Index;

            // Any earlier season choice is dropped. The row is reset to the first season offered
            // for its class.
            List<string> seasons = GetSeasonsLists(theClass);
            DataGridViewComboBoxCell cellSeasons = new DataGridViewComboBoxCell();
            GridControl.SetComboBoxCell(ref cellSeasons);
            foreach (string season in seasons)
                cellSeasons.Items.Add(season);
            // update rcords
            GridControl.ReplaceCell(dgv.Rows[rr], cc, cellSeasons);
            // use the default season type for a manure and fertilizer sources
            string season_selected = "";
            if (seasons.Count > 0) season_selected = seasons[0];
            int season_code = Lists.Data.GetSeasonCode(season_selected);
            // An unknown season, including the empty string when no season is offered, is stored
            // as code -1.
            if (season_code < 0) season_code = -1;
            GridDataSource[rr].Season = season_selected;
            GridDataSource[rr].SeasonCode = season_code;
        }

        private void setSpreadMethodOptions(int rr)
        {
            DataGridView dgv = dataGridView1;
            var theClass = GridDataSource[rr].SourceClass;
            int cc = ColumnSpreadMethod.Index;

            // The choices come from the row's class code and stored season code, so the season
            // must be set before this call.
            List<string> lists = GetSpreadMethodsLists(rr);
            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
            GridControl.SetComboBoxCell(ref cell);
            foreach (string season in lists)
                cell.Items.Add(season);
            // update rcords
            GridControl.ReplaceCell(dgv.Rows[rr], cc, cell);

            string thisStr = "";
            // With a single choice that choice is used. With several, the row's current code is
            // kept if its manure text is offered, and otherwise the first choice is used.
            if (lists.Count == 1)
                thisStr = lists[0];
            else if (lists.Count > 1)
            {
                if (Lists.Data.SpreadMethodManureStr.ContainsKey(GridDataSource[rr].SpreadMethod))
                {
                    thisStr = Lists.Data.SpreadMethodManureStr[GridDataSource[rr].SpreadMethod];
                    if (lists.IndexOf(thisStr) < 0)
                        thisStr = lists[0];
                }
                else thisStr = lists[0];

                //if the it a fertilizer - get the default spread method
                if (theClass.StartsWith("Fert", StringComparison.OrdinalIgnoreCase))
                {
                    int m = GridDataSource[rr].SpreadMethod;
                    thisStr = SnapPlus.GetData.Data.getDefaultIncorpCode(GridDataSource[rr].sourceName, ref m);
                    GridDataSource[rr].SpreadMethod = m;
                }
            }

            // update the spread method value
            int spreadMethod = Lists.Data.getSpreadingMethod(thisStr);

            dgv.Rows[rr].Cells[cc].Value = thisStr;
            if (spreadMethod < 0) spreadMethod = -1;
            GridDataSource[rr].SpreadMethod = spreadMethod;
        }

        private void setManureRateAndFormat(int rr, int cc)
        {
            DataGridView dgv = dataGridView1;
            if (cc < 0 || rr < 0 || rr >= dgv.RowCount)
                return;

            if (rr >= GridDataSource.Count)
                return;

            // Rounds the row's rate in place. For example, 12.46 becomes 12.5 and is shown as
            // "12.5", while 1234.56 becomes 1234.6 and is shown as "1,235" under the N0 format
            // (separator depends on culture).
            double r = GridDataSource[rr].Rate;

            string sourceClass = "";
            if (dgv.Rows[rr].Cells[ColumnSourceClass.Index].Value != null)
                sourceClass = dgv.Rows[rr].Cells[ColumnSourceClass.Index].Value.ToString();

            string sourceName = "";
            if (dgv.Rows[rr].Cells[ColumnSourceName.Index].Value != null)
                sourceName = dgv.Rows[rr].Cells[ColumnSourceName.Index].Value.ToString().ToLower();

            // The format goes on the cell at column cc, which may not be the rate cell.
            DataGridViewCellStyle style = dgv.Rows[rr].Cells[cc].Style;
            if (r < 100)
            {
                r = Math.Round(r, 1, MidpointRounding.AwayFromZero);
                style.Format = "##0.#";
            }
            else
            {
                r = Math.Round(r, 1, MidpointRounding.AwayFromZero);
                style.Format = "N0";
            }
            GridDataSource[rr].Rate = r;
            dgv.Refresh();
        }

        private void setAcresCode(string SourceClass, int rr, int cc)
        {
            DataGridView dgv = dataGridView1;
            if (rr < 0 || rr >= dgv.Rows.Count)
            {
                return;
            }

            // Only the area column is rebuilt, and a blank class leaves the row alone.
            if (!cc.Equals(ColumnSelectAcres.Index))
                return;
            if (string.IsNullOrWhiteSpace(SourceClass))
                return;

            // The handler is removed while the cell is replaced and added back at the end, even
            // after a logged exception. With one subscription before the call, there is still
            // exactly one after it.
            dgv.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            try
            {
                // An unknown class gives -1. It then takes the non-fertilizer path: its area code
                // becomes 0 and it is offered the manure options.
                int classCode = -1;
                if (Lists.Data.NutrientClasses.ContainsKey(SourceClass))
                    classCode = Lists.Data.NutrientClasses[SourceClass];

                RotationApps source = GridDataSource[rr];
                List<string> options = new List<string>();
                if (!classCode.Equals((int)(NutrientClass.Fertilizer)))
                {
                    if (classCode.Equals((int)NutrientClass.Manure))
                    {
                        // Manure in winter is forced to code 10. Other manure keeps code 10 or 2
                        // and any other code becomes 10. Grazing and unknown classes get 0.
                        bool winter = SnapPlus.GetData.Data.isManureWinter(GridDataSource[rr]);
                        if (winter)
                            GridDataSource[rr].AcresCode = 10;
                        else if (!GridDataSource[rr].AcresCode.Equals(10) && !GridDataSource[rr].AcresCode.Equals(2))
                            GridDataSource[rr].AcresCode = 10;
                    }
                    else
                        GridDataSource[rr].AcresCode = 0;

                    options = Lists.Data.getSelectedAcresOptions(SnapPlus.GetData.Data.getCurrentFarm().IsCafo, ((int)(NutrientClass.Manure)));
                }
                else
                {
                    // Fertilizer cannot keep code 10, so that code is reset to 0. Any other code
                    // is kept.
                    if (GridDataSource[rr].AcresCode.Equals(10))
                        GridDataSource[rr].AcresCode = 0;
                    options = Lists.Data.getSelectedAcresOptions(SnapPlus.GetData.Data.getCurrentFarm().IsCafo, ((int)(NutrientClass.Fertilizer)));
                }

                if (options.Count > 0)
                {
                    string thisOption = "";
                    // The option text for the row's code is selected if offered. Otherwise the
                    // cell shows the first option, while the row's code stays as set above.
                    if (Lists.Data.SelectedAcresOptionsStr.ContainsKey(GridDataSource[rr].AcresCode))
                        thisOption = Lists.Data.SelectedAcresOptionsStr[GridDataSource[rr].AcresCode];

                    DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();

                    foreach (string item in options)
                        cb.Items.Add(item);

                    if (options.Count > 0)
                    {
                        // The drop-down is made wide enough for the longest option in the
                        // control's font.
                        cb.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(options, this.Font);
                        if (options.Contains(thisOption))
                            cb.Value = thisOption;
                        else
                            cb.Value = cb.Items[0];

                        // IMPORTANT - CAN NOT UPDATE THE CELL ACROSS THREADS
                        GridControl.ReplaceCell(dgv.Rows[rr], cc, cb);
                    }
                }

                dgv.Refresh();
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "ChangeAppStep3: setAcresCode()", Log.Error);
            }

            dgv.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
        }

        /// <summary>
        /// Same rounding and cell format as setManureRateAndFormat, but the rounded value is
        /// returned and not stored. An out-of-range row or column returns the rate unchanged.
        /// </summary>
        private double getManureRateAndFormat(int rr, int cc, double rate)
        {
            DataGridView dgv = dataGridView1;
            if (cc < 0 || rr < 0 || rr >= dgv.RowCount)
                return rate;

            if (rr >= GridDataSource.Count)
                return rate;

            string sourceClass = "";
            if (dgv.Rows[rr].Cells[ColumnSourceClass.Index].Value != null)
                sourceClass = dgv.Rows[rr].Cells[ColumnSourceClass.Index].Value.ToString();

            string sourceName = "";
            if (dgv.Rows[rr].Cells[ColumnSourceName.Index].Value != null)
                sourceName = dgv.Rows[rr].Cells[ColumnSourceName.Index].Value.ToString().ToLower();

            DataGridViewCellStyle style = dgv.Rows[rr].Cells[cc].Style;
            if (rate < 100)
            {
                rate = Math.Round(rate, 1, MidpointRounding.AwayFromZero);
                style.Format = "##0.#";
            }
            else
            {
                rate = Math.Round(rate, 1, MidpointRounding.AwayFromZero);
                style.Format = "N0";
            }
            return rate;
        }

        private int GetClassCode(string className)
        {
            // Names missing from NutrientClasses, including an empty class, give -1.
            int classCode = -1;
            if (Lists.Data.NutrientClasses.ContainsKey(className))
            {
                classCode = Lists.Data.NutrientClasses[className];
            }
            return classCode;
        }

        private List<string> GetSourceNamesLists(string className)
        {
            // Returns a copy, so callers cannot change SourceNames through it. An unknown class
            // gives an empty list.
            List<string> names = new List<string>();
            int i = SourceClasses.IndexOf(className);
            if (i >= 0)
            {
                foreach (string name in SourceNames[i])
                    names.Add(name);
            }
            return names;
        }

        private List<string> GetSeasonsLists(string theClass)
        {
            List<string> lists = new List<string>();
            // Class code 2 uses the GrazingSeasons keys. Every other code, including -1, uses the
            // Seasons keys without SeasonStr[4], and code 1 also loses SeasonStr[1].
            int classCode = GetClassCode(theClass);
            // grazing sources growing or dormant
            if (classCode == 2)
            {
                lists = Lists.Data.GetKeyList(Lists.Data.GrazingSeasons);
            }
            else
            {
                lists = Lists.Data.GetKeyList(Lists.Data.Seasons);
                // fertilizer can be spread an any time
                // fall or growing season tillage
                if (classCode == 1)
                {
                    lists.Remove(Lists.Data.SeasonStr[1]);
                }
                // growing season side dress is not allowed once the crop is established
                lists.Remove(Lists.Data.SeasonStr[4]);
            }
            return lists;
        }

        private List<string> GetSpreadMethodsLists(string className, string seasonName)
        {
            return Lists.Data.getSpreadMethodList(className, seasonName);
        }

        private List<string> GetSpreadMethodsLists(int rr)
        {
            // Reads the class and season code stored on the row, not the cell text, so a season
            // edit only changes the choices once its code has been saved.
            var theClass = GridDataSource[rr].SourceClass;
            int classCode = GetClassCode(theClass);
            int seasonCode = GridDataSource[rr].SeasonCode;
            return Lists.Data.getSpreadMethodList(classCode, seasonCode);
        }

        public TOutputsChangeAppStep3 GetResults()
        {
            string Status = "";

            // The combo text, including "Any" or "Multiple", goes into the outputs and the queries
            // below.
            string currentCrop = comboBoxCropIs.Text;
            string prior1Crop = comboBoxCropPrior1.Text;
            string prior2Crop = comboBoxCropPrior2.Text;

            MyOutputs.ChangeAppToSeason = "";
            if (comboBoxSeason.SelectedItem != null)
                MyOutputs.ChangeAppToSeason = comboBoxSeason.SelectedItem.ToString();
            MyOutputs.CurrentCrop = currentCrop;
            MyOutputs.DeleteExisting = radioButtonDelete.Checked;
            // The delete flags are true only when the delete radio is checked as well as the check
            // box.
            MyOutputs.DeleteFertilizer = checkBoxDeleteFertilizer.Checked && radioButtonDelete.Checked;
            MyOutputs.DeleteManure = checkBoxDeleteManure.Checked && radioButtonDelete.Checked;
            MyOutputs.EndYear = MyInputs.EndYear;
            MyOutputs.Prior1Crop = prior1Crop;
            MyOutputs.Prior2Crop = prior2Crop;
            MyOutputs.StartYear = MyInputs.StartYear;
            // Applications are rebuilt from the grid on every call, so rows deleted since an
            // earlier call do not remain.
            MyOutputs.Applications.Clear();
            int cc = ColumnRate.Index;
            foreach (DataGridViewRow dgvr in dataGridView1.Rows)
            {
                // A row with no rate value is skipped entirely.
                if (dgvr.Cells[ColumnRate.Index].Value == null)
                {
                    continue;
                }
                TApplicationsChangeStep3 app = new TApplicationsChangeStep3();
                string thisNum = "";
                if (dgvr.Cells[ColumnRate.Index].Value != null)
                {
                    thisNum = dgvr.Cells[ColumnRate.Index].Value.ToString();
                    double d = 0;
                    // Text that will not parse gives a rate of 0, which is then rounded to one
                    // decimal place like the other rates.
                    double.TryParse(thisNum, out d);
                    app.Rate = getManureRateAndFormat(dgvr.Index, cc, d);
                }

                if (dgvr.Cells[ColumnSelectAcres.Index].Value != null)
                {
                    string selectedOption = dgvr.Cells[ColumnSelectAcres.Index].Value.ToString();
                    // Area text that is not a known option leaves the application's default area
                    // code.
                    if (Lists.Data.SelectedAcresOptions.ContainsKey(selectedOption))
                        app.AcresCode = Lists.Data.SelectedAcresOptions[selectedOption];
                }

                // Season, class, name, notes and time come from the bound row at the same index.
                // Cell values are only a fallback when that list entry is null.
                if (GridDataSource[dgvr.Index] != null)
                {
                    var gdr = GridDataSource[dgvr.Index];
                    app.Season = gdr.Season;
                    app.SourceClass = gdr.SourceClass;
                    app.SourceName = gdr.sourceName;
                    app.AppNotes = gdr.Notes;
                    app.AppTime = gdr.appTime;
                }
                else
                {
                    if (dgvr.Cells[ColumnSeason.Index].Value != null)
                        app.Season = dgvr.Cells[ColumnSeason.Index].Value.ToString();
                    if (dgvr.Cells[ColumnSourceClass.Index].Value != null)
                        app.SourceClass = dgvr.Cells[ColumnSourceClass.Index].Value.ToString();
                    if (dgvr.Cells[ColumnSourceName.Index].Value != null)
                        app.SourceName = dgvr.Cells[ColumnSourceName.Index].Value.ToString();
                }

                if (dgvr.Cells[ColumnSpreadMethod.Index].Value != null)
                    app.SpreadMethod = dgvr.Cells[ColumnSpreadMethod.Index].Value.ToString();

                MyOutputs.Applications.Add(app);
            }

            MyOutputs.EditExistingSpreadMethodAndRate = radioButtonEditMethodAndRate.Checked;
            MyOutputs.EditExistingSeasonOnly = radioButtonEditSeason.Checked;

            // Only IDs from this call remain after it returns.
            MyOutputs.ApplicationIDs.Clear();
            if (MyOutputs.EditExistingSeasonOnly || MyOutputs.EditExistingSpreadMethodAndRate)
            {
                List<Guid> allIDs = new List<Guid>();
                List<TApplicationChanges> srcApplications = new List<TApplicationChanges>();
                foreach (TApplicationsChangeStep3 app in MyOutputs.Applications)
                {
                    TApplicationChanges srcApp = new TApplicationChanges();
                    // Unlike the check button's criteria, these include the source name, and
                    // grazing rows again count as manure.
                    srcApp.SourceName = app.SourceName;
                    srcApp.isManure = !app.SourceClass.StartsWith("Fert", StringComparison.OrdinalIgnoreCase);
                    srcApp.isGrazing = app.SourceClass.StartsWith("Graz", StringComparison.OrdinalIgnoreCase);
                    srcApp.SpreadMethod = app.SpreadMethod;
                    srcApp.Rate = app.Rate;
                    srcApp.Season = app.Season;
                    srcApplications.Add(srcApp);
                }
                MyOutputs.CropYearMatches = SnapPlus.GetData.Data.getAppChangeRateMatches(FarmID, MyInputs.FieldNames, MyInputs.StartYear, MyInputs.EndYear,
                    currentCrop, prior1Crop, prior2Crop,
                    MyOutputs.EditExistingSeasonOnly, MyOutputs.ChangeAppToSeason,
                    srcApplications,
                    out allIDs,
                    out Status);
                // The IDs of the existing applications the edit will touch are kept with the
                // outputs.
                MyOutputs.ApplicationIDs.AddRange(allIDs);
            }
            else
                MyOutputs.CropYearMatches = SnapPlus.GetData.Data.getCropSequence(FarmID, MyInputs.FieldNames, MyInputs.StartYear, MyInputs.EndYear,
                    currentCrop, prior1Crop, prior2Crop,
                    MyOutputs.CurrentCrops, MyOutputs.Prior1Crops, MyOutputs.Prior2Crops,
                    out Status);
            // MeetsCriteria holds the query status; an empty status is not replaced here, unlike
            // the check button.
            MyOutputs.MeetsCriteria = Status;
            return MyOutputs;
        }

        private List<TApplicationChanges> getStep3Applications()
        {
            List<TApplicationChanges> applications = new List<TApplicationChanges>();

            foreach (RotationApps RA in GridDataSource)
            {
                TApplicationChanges app = new TApplicationChanges();
                app.SourceName = RA.sourceName;
                // Any class not starting with "Fert" counts as manure, so grazing rows also carry
                // isManure.
                app.isManure = !RA.SourceClass.StartsWith("Fert", StringComparison.OrdinalIgnoreCase);
                app.isGrazing = RA.SourceClass.StartsWith("Graz", StringComparison.OrdinalIgnoreCase);
                int x = RA.SpreadMethod;
                // The stored code is turned into spread-method text, with grazing rows using their
                // own mapping.
                app.SpreadMethod = Lists.Data.GetSpreadMethod(app.isGrazing, ref x);
                app.Rate = RA.Rate;
                app.Season = RA.Season;
                applications.Add(app);
            } 

            return applications;
        }

        private void DoGridSetupNoAdd()
        {
            DataGridView dgv = dataGridView1;

            if (!Visible)
                return;

            // this function performs a complete setup of the datagridview after any change in the data source column comboboxes
            // create cell comboboxes for columns
            int cc;
            // Walks rows from the last to the first, so RemoveAt does not shift rows that have not
            // been visited yet.
            for (int rr = dgv.Rows.Count - 1; rr >= 0; rr--)
            {
                var theClass = GridDataSource[rr].SourceClass;
                int thisClass = SourceClasses.IndexOf(theClass);

                if (thisClass < 0)
                {
                    dgv.Rows.RemoveAt(rr);
                    continue;
                }

                //column names
                cc = ColumnSourceName.Index;
                List<string> sourceNames = GetSourceNamesLists(theClass);
                DataGridViewComboBoxCell cellComboNames = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cellComboNames);
                foreach (string names in sourceNames)
                    cellComboNames.Items.Add(names);

                // remove rows wif there are no source names
                string thisName = GridDataSource[rr].sourceName;
                if (sourceNames.IndexOf(thisName) < 0)
                {
                    dgv.Rows.RemoveAt(rr);
                    continue;
                }

                cellComboNames.Value = thisName;
                // update rcords
                GridControl.ReplaceCell(dgv.Rows[rr], cc, cellComboNames);

                //column seasons
                cc = ColumnSeason.Index;
                List<string> seasons = GetSeasonsLists(theClass);
                DataGridViewComboBoxCell cellSeasons = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cellSeasons);
                foreach (string season in seasons)
                    cellSeasons.Items.Add(season);
                string season_selected = GridDataSource[rr].Season;
                if (seasons.IndexOf(season_selected) < 0)
                {
                    season_selected = seasons[0];
                }
                int season_code = Lists.Data.GetSeasonCode(season_selected);
                if (season_code < 0) season_code = -1;

                GridDataSource[rr].Season = season_selected;
                GridDataSource[rr].SeasonCode = season_code;

                cellSeasons.Value = season_selected;

                // update rcords
                GridControl.ReplaceCell(dgv.Rows[rr], cc, cellSeasons);

                //column spread methods
                cc = ColumnSpreadMethod.Index;
                List<string> lists = GetSpreadMethodsLists(rr);
                DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cell);
                foreach (string season in lists)
                    cell.Items.Add(season);
                int spreadMethod = GridDataSource[rr].SpreadMethod;
                string thisStr = "";
                // Here the stored code is first read as a position in the offered list, and
                // otherwise turned into text by getSpreadingMethod.
                if (spreadMethod >= 0 && spreadMethod < lists.Count)
                    thisStr = lists[spreadMethod];
                else thisStr = Lists.Data.getSpreadingMethod(spreadMethod);
                if (lists.IndexOf(thisStr) < 0)
                {
                    GridDataSource[rr].SpreadMethod = -1;
                    thisStr = lists[0];
                }
                cell.Value = thisStr;

                // update rcords
                GridControl.ReplaceCell(dgv.Rows[rr], cc, cell);

                setManureRateAndFormat(rr, cc);
                setAcresCode(GridDataSource[rr].SourceClass, rr, ColumnSelectAcres.Index);

            }
        }

        private void DoGridSetup()
        {
            DataGridView dgv = dataGridView1;

            // Returns while the control is hidden, so VisibleChanged on hide only rebuilds the
            // lists.
            if (!Visible)
                return;

            // this function performs a complete setup of the datagridview after any change in the data source column comboboxes
            // create cell comboboxes for columns
            int cc;
            // Walks backwards because rows may be removed, and removing a later row does not shift
            // the earlier ones.
            for (int rr = dgv.Rows.Count - 1; rr >= 0; rr--)
            {
                // The class is read before addMissingSources runs, and the name lookup below uses
                // this original text.
                var theClass = GridDataSource[rr].SourceClass;
                int rowCount = dgv.Rows.Count;
                bool found = addMissingSources(rr);
                // A drop in the row count means addMissingSources removed this row for an unknown
                // class, so nothing more is done for it.
                if (dgv.Rows.Count < rowCount)
                    continue;

                //column names
                cc = ColumnSourceName.Index;
                List<string> sourceNames = GetSourceNamesLists(theClass);
                DataGridViewComboBoxCell cellComboNames = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cellComboNames);
                foreach (string names in sourceNames)
                    cellComboNames.Items.Add(names);

                // remove rows wif there are no source names
                string thisName = GridDataSource[rr].sourceName;
                // A row whose name is not listed for its class is removed, for example a source
                // with no non-zero nutrient record in the selected years that addMissingSources
                // did not add back.
                if (sourceNames.IndexOf(thisName) < 0)
                {
                    dgv.Rows.RemoveAt(rr);
                    continue;
                }

                cellComboNames.Value = thisName;
                // update rcords
                GridControl.ReplaceCell(dgv.Rows[rr], cc, cellComboNames);

                //column seasons
                cc = ColumnSeason.Index;
                List<string> seasons = GetSeasonsLists(theClass);
                DataGridViewComboBoxCell cellSeasons = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cellSeasons);
                foreach (string season in seasons)
                    cellSeasons.Items.Add(season);
                // A saved season is kept if its class still offers it. Otherwise the row moves to
                // the first season offered.
                string season_selected = GridDataSource[rr].Season;
                if (seasons.IndexOf(season_selected) < 0)
                {
                    season_selected = seasons[0];
                }
                int season_code = Lists.Data.GetSeasonCode(season_selected);
                if (season_code < 0) season_code = -1;

                GridDataSource[rr].Season = season_selected;
                GridDataSource[rr].SeasonCode = season_code;

                cellSeasons.Value = season_selected;

                // update rcords
                GridControl.ReplaceCell(dgv.Rows[rr], cc, cellSeasons);

                //column spread methods
                cc = ColumnSpreadMethod.Index;
                List<string> lists = GetSpreadMethodsLists(rr);
                DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cell);
                foreach (string season in lists)
                    cell.Items.Add(season);
                int spreadMethod = GridDataSource[rr].SpreadMethod;
                string thisStr = "";
                // The stored spread method is looked up as a code of the row's class.
                if (GetClassCode(theClass) == (int)NutrientClass.Fertilizer)
                    thisStr = Lists.Data.getSpreadingMethod((int)NutrientClass.Fertilizer, spreadMethod);
                else thisStr = Lists.Data.getSpreadingMethod(spreadMethod);
                if (lists.IndexOf(thisStr) < 0)
                {
                    // When the text is not offered, the row's code becomes -1 while the cell shows
                    // the first choice. The code is only set again when CellValidated reads the
                    // spread-method cell.
                    GridDataSource[rr].SpreadMethod = -1;
                    thisStr = lists[0];
                }
                cell.Value = thisStr;

                // update rcords
                GridControl.ReplaceCell(dgv.Rows[rr], cc, cell);

                setManureRateAndFormat(rr, cc);
                // The rate format and area cell are rebuilt last, once class, name and season are
                // settled.
                setAcresCode(GridDataSource[rr].SourceClass, rr, ColumnSelectAcres.Index);

            }
        }

        private bool addMissingSources(int rr)
        {
            bool found = false;

            DataGridView dgv = dataGridView1;
            if (rr < 0 || rr >= GridDataSource.Count)
                return found;

            string theClass = GridDataSource[rr].SourceClass;
            string theName = GridDataSource[rr].sourceName;
            List<string> theSourceNames = new List<string>();
            int thisClass = SourceClasses.IndexOf(theClass);

            // A class not in SourceClasses is matched by text, checking "Fert", then "Graz", then
            // "Man" without regard to case. The class text is then set to the standard class name.
            if (thisClass < 0)
            {
                int classCode = -1;
                if (theClass.IndexOf("Fert", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    classCode = (int)NutrientClass.Fertilizer;
                }
                else if (theClass.IndexOf("Graz", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    classCode = (int)NutrientClass.Grazing;
                }
                else if (theClass.IndexOf("Man", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    classCode = (int)NutrientClass.Manure;
                }
                if (classCode >= 0)
                {
                    thisClass = classCode;
                    theClass = Lists.Data.NutrientClassStr[thisClass];
                }
                else
                {
                    // A class matching none of these is removed from the grid, and false is
                    // returned.
                    dgv.Rows.RemoveAt(rr);
                    return found;
                }
            }

            // check if source name exists if not add it to the source name list
            if (GetClassCode(theClass) == (int)NutrientClass.Manure || GetClassCode(theClass) == (int)NutrientClass.Grazing)
            {
                // A manure or grazing name must match a stored nutrient source with a non-empty
                // ID. If not, false is returned, the lists are unchanged and DoGridSetup's name
                // check removes the row.
                NutrientSources source = SnapPlus.GetData.Data.getLastNutrientSource(FarmID, theName, 0);
                if (source.ID.Equals(Guid.Empty))
                {
                    return found;
                }
            }
            else if (thisClass.Equals((int)NutrientClass.Fertilizer))
            {
                // For fertilizer, the name is checked against the farm's latest fertilizer source
                // in the same way.
                FertilizerSources source = SnapPlus.GetData.Data.getLastFertilizerSource(FarmID, theName, 0);
                if (source.ID.Equals(Guid.Empty))
                {
                    return found;
                }
            }

            // When the class has no name list, the class is added with a list holding only this
            // name. Otherwise the name is added to its class if missing.
            if (thisClass < 0 || thisClass >= SourceNames.Count)
            {
                SourceClasses.Add(theClass);
                thisClass = SourceClasses.IndexOf(theClass);
                List<string> tmp = new List<string>();
                tmp.Add(theName);
                SourceNames.Add(tmp);
            }
            else
            {
                theSourceNames = GetSourceNamesLists(theClass);
                if (theSourceNames.IndexOf(theName) < 0)
                {
                    SourceNames[thisClass].Add(theName);
                }
            }
            found = true;
            return found;
        }

        private void ChangeAppStep3_Leave(object sender, EventArgs e)
        {
            // Leaving the control runs the sequence check without a message box, so MeetsCriteria
            // is up to date for the wizard.
            buttonCheckForSequence_Click(null, e);
        }
        #endregion

        #region component designer

        protected override void Dispose(bool disposing)
        {
            // The designer container owns the tooltip, so disposing it releases the tooltip too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and handler wiring. CellValueChanged is attached here once, and
        /// CellValueChanged and setAcresCode later detach and reattach it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangeAppStep3));
            panelChanges = new Panel();
            dataGridView1 = new DataGridView();
            ColumnSourceClass = new DataGridViewComboBoxColumn();
            ColumnSourceName = new DataGridViewTextBoxColumn();
            ColumnSeason = new DataGridViewTextBoxColumn();
            ColumnSpreadMethod = new DataGridViewTextBoxColumn();
            ColumnRate = new DataGridViewTextBoxColumn();
            ColumnSelectAcres = new DataGridViewTextBoxColumn();
            panelAddDelete = new Panel();
            labelChangeToSeason = new Label();
            comboBoxSeason = new ComboBox();
            buttonSystems = new Button();
            checkBoxDeleteFertilizer = new CheckBox();
            checkBoxDeleteManure = new CheckBox();
            buttonDelete = new Button();
            buttonAdd = new Button();
            panelRadioGroup = new Panel();
            groupBoxOverwrite = new GroupBox();
            radioButtonEditSeason = new RadioButton();
            radioButtonEditMethodAndRate = new RadioButton();
            radioButtonDelete = new RadioButton();
            radioButtonAdd = new RadioButton();
            panelChangeTitle = new Panel();
            labelChangeTo = new Label();
            labelSelectedYears = new Label();
            panelCheckSeq = new Panel();
            buttonCheckForSequence = new Button();
            panelButtons = new Panel();
            comboBoxCropPrior2 = new ComboBox();
            comboBoxCropPrior1 = new ComboBox();
            comboBoxCropIs = new ComboBox();
            labelPriorCrop2 = new Label();
            labelPriorCrop = new Label();
            labelCropIs = new Label();
            panelCaption = new Panel();
            labelCaption = new Label();
            labelCaptionStep = new Label();
            toolTip1 = new ToolTip(components);
            panelChanges.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            panelAddDelete.SuspendLayout();
            panelRadioGroup.SuspendLayout();
            groupBoxOverwrite.SuspendLayout();
            panelChangeTitle.SuspendLayout();
            panelCheckSeq.SuspendLayout();
            panelButtons.SuspendLayout();
            panelCaption.SuspendLayout();
            SuspendLayout();
            // 
            // panelChanges
            // 
            panelChanges.BorderStyle = BorderStyle.FixedSingle;
            panelChanges.Controls.Add(dataGridView1);
            panelChanges.Controls.Add(panelAddDelete);
            panelChanges.Controls.Add(panelRadioGroup);
            panelChanges.Controls.Add(panelChangeTitle);
            panelChanges.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            panelChanges.Location = new Point(4, 194);
            panelChanges.Margin = new Padding(3, 4, 3, 4);
            panelChanges.Name = "panelChanges";
            panelChanges.Size = new Size(723, 344);
            panelChanges.TabIndex = 20;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                ColumnSourceClass,
                ColumnSourceName,
                ColumnSeason,
                ColumnSpreadMethod,
                ColumnRate,
                ColumnSelectAcres});
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Location = new Point(0, 156);
            dataGridView1.Margin = new Padding(3, 2, 3, 2);
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersWidth = 35;
            dataGridView1.Size = new Size(721, 186);
            dataGridView1.TabIndex = 8;
            dataGridView1.CellClick += new DataGridViewCellEventHandler(dataGridView1_CellClick);
            dataGridView1.CellValidated += new DataGridViewCellEventHandler(dataGridView1_CellValidated);
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGridView1_ColumnHeaderMouseClick);
            dataGridView1.CurrentCellDirtyStateChanged += new EventHandler(dataGridView1_CurrentCellDirtyStateChanged);
            dataGridView1.DataError += new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
            dataGridView1.RowEnter += new DataGridViewCellEventHandler(dataGridView1_RowEnter);
            dataGridView1.Leave += new EventHandler(dataGridView1_Leave);
            // 
            // ColumnSourceClass
            // 
            ColumnSourceClass.DataPropertyName = "SourceClass";
            ColumnSourceClass.HeaderText = "Source class";
            ColumnSourceClass.Name = "ColumnSourceClass";
            ColumnSourceClass.Width = 140;
            // 
            // ColumnSourceName
            // 
            ColumnSourceName.DataPropertyName = "sourceName";
            ColumnSourceName.HeaderText = "Source name";
            ColumnSourceName.Name = "ColumnSourceName";
            ColumnSourceName.Width = 120;
            // 
            // ColumnSeason
            // 
            ColumnSeason.DataPropertyName = "Season";
            ColumnSeason.HeaderText = "Season";
            ColumnSeason.Name = "ColumnSeason";
            ColumnSeason.Resizable = DataGridViewTriState.True;
            ColumnSeason.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnSpreadMethod
            // 
            ColumnSpreadMethod.HeaderText = "Spread method";
            ColumnSpreadMethod.Name = "ColumnSpreadMethod";
            ColumnSpreadMethod.Width = 120;
            // 
            // ColumnRate
            // 
            ColumnRate.DataPropertyName = "Rate";
            ColumnRate.HeaderText = "Rate";
            ColumnRate.Name = "ColumnRate";
            ColumnRate.Width = 80;
            // 
            // ColumnSelectAcres
            // 
            ColumnSelectAcres.HeaderText = "Area";
            ColumnSelectAcres.Name = "ColumnSelectAcres";
            ColumnSelectAcres.Width = 120;
            // 
            // panelAddDelete
            // 
            panelAddDelete.Controls.Add(labelChangeToSeason);
            panelAddDelete.Controls.Add(comboBoxSeason);
            panelAddDelete.Controls.Add(buttonSystems);
            panelAddDelete.Controls.Add(checkBoxDeleteFertilizer);
            panelAddDelete.Controls.Add(checkBoxDeleteManure);
            panelAddDelete.Controls.Add(buttonDelete);
            panelAddDelete.Controls.Add(buttonAdd);
            panelAddDelete.Dock = DockStyle.Top;
            panelAddDelete.Location = new Point(0, 104);
            panelAddDelete.Margin = new Padding(3, 4, 3, 4);
            panelAddDelete.Name = "panelAddDelete";
            panelAddDelete.Size = new Size(721, 52);
            panelAddDelete.TabIndex = 7;
            // 
            // labelChangeToSeason
            // 
            labelChangeToSeason.AutoSize = true;
            labelChangeToSeason.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelChangeToSeason.Location = new Point(568, 4);
            labelChangeToSeason.Name = "labelChangeToSeason";
            labelChangeToSeason.Size = new Size(113, 16);
            labelChangeToSeason.TabIndex = 12;
            labelChangeToSeason.Text = "Change to season";
            // 
            // comboBoxSeason
            // 
            comboBoxSeason.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSeason.FormattingEnabled = true;
            comboBoxSeason.IntegralHeight = false;
            comboBoxSeason.Location = new Point(572, 21);
            comboBoxSeason.Margin = new Padding(3, 4, 3, 4);
            comboBoxSeason.MaxDropDownItems = 10;
            comboBoxSeason.Name = "comboBoxSeason";
            comboBoxSeason.Size = new Size(102, 24);
            comboBoxSeason.TabIndex = 11;
            // 
            // buttonSystems
            // 
            buttonSystems.Location = new Point(387, 7);
            buttonSystems.Name = "buttonSystems";
            buttonSystems.Size = new Size(158, 39);
            buttonSystems.TabIndex = 10;
            buttonSystems.Text = "Apply Nutrient System";
            buttonSystems.UseVisualStyleBackColor = true;
            buttonSystems.Click += new EventHandler(buttonSystems_Click);
            // 
            // checkBoxDeleteFertilizer
            // 
            checkBoxDeleteFertilizer.AutoSize = true;
            checkBoxDeleteFertilizer.Location = new Point(246, 10);
            checkBoxDeleteFertilizer.Name = "checkBoxDeleteFertilizer";
            checkBoxDeleteFertilizer.Size = new Size(118, 20);
            checkBoxDeleteFertilizer.TabIndex = 9;
            checkBoxDeleteFertilizer.Text = "Delete Fertilizer";
            checkBoxDeleteFertilizer.UseVisualStyleBackColor = true;
            // 
            // checkBoxDeleteManure
            // 
            checkBoxDeleteManure.AutoSize = true;
            checkBoxDeleteManure.Location = new Point(129, 10);
            checkBoxDeleteManure.Name = "checkBoxDeleteManure";
            checkBoxDeleteManure.Size = new Size(111, 20);
            checkBoxDeleteManure.TabIndex = 8;
            checkBoxDeleteManure.Text = "Delete Manure";
            checkBoxDeleteManure.UseVisualStyleBackColor = true;
            // 
            // buttonDelete
            // 
            buttonDelete.Image = (Image)resources.GetObject("buttonDelete.Image");
            buttonDelete.Location = new Point(62, 22);
            buttonDelete.Margin = new Padding(3, 2, 3, 2);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Size = new Size(26, 26);
            buttonDelete.TabIndex = 1;
            toolTip1.SetToolTip(buttonDelete, "Delete the selected application");
            buttonDelete.UseVisualStyleBackColor = true;
            buttonDelete.Click += new EventHandler(buttonDelete_Click);
            // 
            // buttonAdd
            // 
            buttonAdd.Image = (Image)resources.GetObject("buttonAdd.Image");
            buttonAdd.Location = new Point(17, 22);
            buttonAdd.Margin = new Padding(3, 2, 3, 2);
            buttonAdd.Name = "buttonAdd";
            buttonAdd.Size = new Size(26, 26);
            buttonAdd.TabIndex = 0;
            toolTip1.SetToolTip(buttonAdd, "Add a new application");
            buttonAdd.UseVisualStyleBackColor = true;
            buttonAdd.Click += new EventHandler(buttonAdd_Click);
            // 
            // panelRadioGroup
            // 
            panelRadioGroup.Controls.Add(groupBoxOverwrite);
            panelRadioGroup.Dock = DockStyle.Top;
            panelRadioGroup.Location = new Point(0, 39);
            panelRadioGroup.Margin = new Padding(3, 4, 3, 4);
            panelRadioGroup.Name = "panelRadioGroup";
            panelRadioGroup.Size = new Size(721, 65);
            panelRadioGroup.TabIndex = 6;
            // 
            // groupBoxOverwrite
            // 
            groupBoxOverwrite.Controls.Add(radioButtonEditSeason);
            groupBoxOverwrite.Controls.Add(radioButtonEditMethodAndRate);
            groupBoxOverwrite.Controls.Add(radioButtonDelete);
            groupBoxOverwrite.Controls.Add(radioButtonAdd);
            groupBoxOverwrite.Location = new Point(17, 3);
            groupBoxOverwrite.Margin = new Padding(3, 2, 3, 2);
            groupBoxOverwrite.Name = "groupBoxOverwrite";
            groupBoxOverwrite.Padding = new Padding(3, 2, 3, 2);
            groupBoxOverwrite.Size = new Size(656, 60);
            groupBoxOverwrite.TabIndex = 0;
            groupBoxOverwrite.TabStop = false;
            groupBoxOverwrite.Text = "Existing applications";
            // 
            // radioButtonEditSeason
            // 
            radioButtonEditSeason.AutoSize = true;
            radioButtonEditSeason.Location = new Point(522, 25);
            radioButtonEditSeason.Margin = new Padding(3, 2, 3, 2);
            radioButtonEditSeason.Name = "radioButtonEditSeason";
            radioButtonEditSeason.Size = new Size(123, 20);
            radioButtonEditSeason.TabIndex = 3;
            radioButtonEditSeason.Text = "Edit season only";
            radioButtonEditSeason.UseVisualStyleBackColor = true;
            radioButtonEditSeason.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            // 
            // radioButtonEditMethodAndRate
            // 
            radioButtonEditMethodAndRate.AutoSize = true;
            radioButtonEditMethodAndRate.Location = new Point(370, 25);
            radioButtonEditMethodAndRate.Margin = new Padding(3, 2, 3, 2);
            radioButtonEditMethodAndRate.Name = "radioButtonEditMethodAndRate";
            radioButtonEditMethodAndRate.Size = new Size(122, 20);
            radioButtonEditMethodAndRate.TabIndex = 2;
            radioButtonEditMethodAndRate.Text = "Edit method/rate";
            radioButtonEditMethodAndRate.UseVisualStyleBackColor = true;
            radioButtonEditMethodAndRate.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            // 
            // radioButtonDelete
            // 
            radioButtonDelete.AutoSize = true;
            radioButtonDelete.Location = new Point(176, 25);
            radioButtonDelete.Margin = new Padding(3, 2, 3, 2);
            radioButtonDelete.Name = "radioButtonDelete";
            radioButtonDelete.Size = new Size(169, 20);
            radioButtonDelete.TabIndex = 1;
            radioButtonDelete.Text = "Delete existing apps first";
            radioButtonDelete.UseVisualStyleBackColor = true;
            radioButtonDelete.CheckedChanged += new EventHandler(radioButtonDelete_CheckedChanged);
            // 
            // radioButtonAdd
            // 
            radioButtonAdd.AutoSize = true;
            radioButtonAdd.Checked = true;
            radioButtonAdd.Location = new Point(11, 25);
            radioButtonAdd.Margin = new Padding(3, 2, 3, 2);
            radioButtonAdd.Name = "radioButtonAdd";
            radioButtonAdd.Size = new Size(145, 20);
            radioButtonAdd.TabIndex = 0;
            radioButtonAdd.TabStop = true;
            radioButtonAdd.Text = "Add to existing apps";
            radioButtonAdd.UseVisualStyleBackColor = true;
            radioButtonAdd.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            // 
            // panelChangeTitle
            // 
            panelChangeTitle.Controls.Add(labelChangeTo);
            panelChangeTitle.Dock = DockStyle.Top;
            panelChangeTitle.Location = new Point(0, 0);
            panelChangeTitle.Margin = new Padding(3, 4, 3, 4);
            panelChangeTitle.Name = "panelChangeTitle";
            panelChangeTitle.Size = new Size(721, 39);
            panelChangeTitle.TabIndex = 5;
            // 
            // labelChangeTo
            // 
            labelChangeTo.AutoSize = true;
            labelChangeTo.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelChangeTo.Location = new Point(29, 16);
            labelChangeTo.Name = "labelChangeTo";
            labelChangeTo.Size = new Size(211, 18);
            labelChangeTo.TabIndex = 5;
            labelChangeTo.Text = "Change application data to ...";
            // 
            // labelSelectedYears
            // 
            labelSelectedYears.Dock = DockStyle.Top;
            labelSelectedYears.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelSelectedYears.Location = new Point(0, 149);
            labelSelectedYears.Name = "labelSelectedYears";
            labelSelectedYears.Size = new Size(730, 37);
            labelSelectedYears.TabIndex = 19;
            labelSelectedYears.Text = "The selected years are";
            labelSelectedYears.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelCheckSeq
            // 
            panelCheckSeq.Controls.Add(buttonCheckForSequence);
            panelCheckSeq.Dock = DockStyle.Top;
            panelCheckSeq.Location = new Point(0, 112);
            panelCheckSeq.Margin = new Padding(3, 4, 3, 4);
            panelCheckSeq.Name = "panelCheckSeq";
            panelCheckSeq.Size = new Size(730, 37);
            panelCheckSeq.TabIndex = 18;
            // 
            // buttonCheckForSequence
            // 
            buttonCheckForSequence.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            buttonCheckForSequence.Image = (Image)resources.GetObject("buttonCheckForSequence.Image");
            buttonCheckForSequence.ImageAlign = ContentAlignment.MiddleLeft;
            buttonCheckForSequence.Location = new Point(17, 8);
            buttonCheckForSequence.Margin = new Padding(3, 4, 3, 4);
            buttonCheckForSequence.Name = "buttonCheckForSequence";
            buttonCheckForSequence.Size = new Size(682, 25);
            buttonCheckForSequence.TabIndex = 12;
            buttonCheckForSequence.Text = "-- Check for this crop sequence in the fields and years selected --";
            buttonCheckForSequence.UseVisualStyleBackColor = true;
            buttonCheckForSequence.Click += new EventHandler(buttonCheckForSequence_Click);
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(comboBoxCropPrior2);
            panelButtons.Controls.Add(comboBoxCropPrior1);
            panelButtons.Controls.Add(comboBoxCropIs);
            panelButtons.Controls.Add(labelPriorCrop2);
            panelButtons.Controls.Add(labelPriorCrop);
            panelButtons.Controls.Add(labelCropIs);
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            panelButtons.Location = new Point(0, 52);
            panelButtons.Margin = new Padding(3, 4, 3, 4);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(730, 60);
            panelButtons.TabIndex = 17;
            // 
            // comboBoxCropPrior2
            // 
            comboBoxCropPrior2.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCropPrior2.FormattingEnabled = true;
            comboBoxCropPrior2.IntegralHeight = false;
            comboBoxCropPrior2.Location = new Point(433, 25);
            comboBoxCropPrior2.Margin = new Padding(3, 4, 3, 4);
            comboBoxCropPrior2.MaxDropDownItems = 10;
            comboBoxCropPrior2.Name = "comboBoxCropPrior2";
            comboBoxCropPrior2.Size = new Size(174, 24);
            comboBoxCropPrior2.TabIndex = 5;
            comboBoxCropPrior2.SelectionChangeCommitted += new EventHandler(comboBoxPriorCropIs_SelectionChangeCommitted);
            // 
            // comboBoxCropPrior1
            // 
            comboBoxCropPrior1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCropPrior1.FormattingEnabled = true;
            comboBoxCropPrior1.IntegralHeight = false;
            comboBoxCropPrior1.Location = new Point(225, 25);
            comboBoxCropPrior1.Margin = new Padding(3, 4, 3, 4);
            comboBoxCropPrior1.MaxDropDownItems = 10;
            comboBoxCropPrior1.Name = "comboBoxCropPrior1";
            comboBoxCropPrior1.Size = new Size(174, 24);
            comboBoxCropPrior1.TabIndex = 4;
            comboBoxCropPrior1.SelectionChangeCommitted += new EventHandler(comboBoxPriorCropIs_SelectionChangeCommitted);
            // 
            // comboBoxCropIs
            // 
            comboBoxCropIs.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCropIs.FormattingEnabled = true;
            comboBoxCropIs.IntegralHeight = false;
            comboBoxCropIs.Location = new Point(17, 25);
            comboBoxCropIs.Margin = new Padding(3, 4, 3, 4);
            comboBoxCropIs.MaxDropDownItems = 10;
            comboBoxCropIs.Name = "comboBoxCropIs";
            comboBoxCropIs.Size = new Size(174, 24);
            comboBoxCropIs.TabIndex = 3;
            comboBoxCropIs.SelectionChangeCommitted += new EventHandler(comboBoxCropIs_SelectionChangeCommitted);
            // 
            // labelPriorCrop2
            // 
            labelPriorCrop2.AutoSize = true;
            labelPriorCrop2.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelPriorCrop2.Location = new Point(430, 2);
            labelPriorCrop2.Name = "labelPriorCrop2";
            labelPriorCrop2.Size = new Size(154, 16);
            labelPriorCrop2.TabIndex = 2;
            labelPriorCrop2.Text = "and two year prior crop is";
            // 
            // labelPriorCrop
            // 
            labelPriorCrop.AutoSize = true;
            labelPriorCrop.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelPriorCrop.Location = new Point(222, 2);
            labelPriorCrop.Name = "labelPriorCrop";
            labelPriorCrop.Size = new Size(101, 16);
            labelPriorCrop.TabIndex = 1;
            labelPriorCrop.Text = "and prior crop is";
            // 
            // labelCropIs
            // 
            labelCropIs.AutoSize = true;
            labelCropIs.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelCropIs.Location = new Point(14, 2);
            labelCropIs.Name = "labelCropIs";
            labelCropIs.Size = new Size(49, 16);
            labelCropIs.TabIndex = 0;
            labelCropIs.Text = "Crop is";
            // 
            // panelCaption
            // 
            panelCaption.Controls.Add(labelCaption);
            panelCaption.Controls.Add(labelCaptionStep);
            panelCaption.Dock = DockStyle.Top;
            panelCaption.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            panelCaption.Location = new Point(0, 0);
            panelCaption.Margin = new Padding(3, 4, 3, 4);
            panelCaption.Name = "panelCaption";
            panelCaption.Size = new Size(730, 52);
            panelCaption.TabIndex = 16;
            // 
            // labelCaption
            // 
            labelCaption.AutoSize = true;
            labelCaption.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelCaption.Location = new Point(105, 16);
            labelCaption.Name = "labelCaption";
            labelCaption.Size = new Size(240, 18);
            labelCaption.TabIndex = 3;
            labelCaption.Text = "Change application data where ...";
            // 
            // labelCaptionStep
            // 
            labelCaptionStep.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelCaptionStep.Location = new Point(2, 2);
            labelCaptionStep.Name = "labelCaptionStep";
            labelCaptionStep.Size = new Size(93, 47);
            labelCaptionStep.TabIndex = 2;
            labelCaptionStep.Text = "Step 3";
            labelCaptionStep.TextAlign = ContentAlignment.MiddleRight;
            // 
            // ChangeAppStep3
            // 
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelChanges);
            Controls.Add(labelSelectedYears);
            Controls.Add(panelCheckSeq);
            Controls.Add(panelButtons);
            Controls.Add(panelCaption);
            Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(3, 4, 3, 4);
            Name = "ChangeAppStep3";
            Size = new Size(730, 542);
            Load += new EventHandler(ChangeAppStep3_Load);
            VisibleChanged += new EventHandler(ChangeAppStep3_VisibleChanged);
            Leave += new EventHandler(ChangeAppStep3_Leave);
            panelChanges.ResumeLayout(false);
            ((ISupportInitialize)dataGridView1).EndInit();
            panelAddDelete.ResumeLayout(false);
            panelAddDelete.PerformLayout();
            panelRadioGroup.ResumeLayout(false);
            groupBoxOverwrite.ResumeLayout(false);
            groupBoxOverwrite.PerformLayout();
            panelChangeTitle.ResumeLayout(false);
            panelChangeTitle.PerformLayout();
            panelCheckSeq.ResumeLayout(false);
            panelButtons.ResumeLayout(false);
            panelButtons.PerformLayout();
            panelCaption.ResumeLayout(false);
            panelCaption.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

    }

    #endregion
}
