/*
 * Builds the Fields tab's grid and top bar in code, binds the grid to the shared
 * FieldsTab.Data.GridDataSource, and keeps the combo lists, acre labels and current row in step
 * with that data. Flags on FieldsTab.Data (BindingFields, DisableDirtyCell, Sorting, GridLoaded)
 * are set around binding and row moves, so grid handlers can tell a change made here from a user's
 * edit. Init readies the data and then binds. Refresher binds again only when ClearBindings has
 * emptied DataSource, and otherwise just reloads the lists. Rename, split and reorder write to the
 * stored records and the database, read the shown fields again, and then call Refresher and the
 * rotation-status callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlusV2.Dialogs;
using static SnapPlus.Logging.Syslog;

namespace SnapPlusV2.Tabs
{
    /// <summary>
    /// The fields grid of the Fields tab: one row per field of the current farm (or subfarm/group),
    /// with the add, delete, acres, problems and split buttons above it. The grid shows
    /// FieldsTab.Data.GridDataSource.
    /// </summary>
    public partial class UserControlField : UserControl
    {
        /// <summary>
        /// Prefix of the log source names, for example "UserControlField: BindControls()".
        /// </summary>
        private const string className = "UserControlField: ";

        /// <summary>
        /// Set by the host. Given true it returns the shown subfarm's name, given false the
        /// group's. While it is null, updateAcres counts every field as shown and getCollectionID
        /// returns Guid.Empty.
        /// </summary>
        public FieldControlCallbackCollectionNamesType callBackCollectionNames;
        public FieldControlCallbackCreateGroupType callBackCreateGroup;
        /// <summary>
        /// Called, when set, after the selection, a rename or a split changes the fields.
        /// </summary>
        public FieldControlCallbackDisplayRotationStatusType callBackDisplayRotationStatus;

        private bool controlLoaded = false;
        private Guid lastFarmID = Guid.Empty;
        private int lastFieldCount = 0;
        /// <summary>
        /// Widths as GetGridColumnSettings writes them. While this is empty, resizeGrid restores
        /// nothing.
        /// </summary>
        private string gridColumnWidths = "";

        private IContainer components = null;
        private Panel panelFieldsTop;
        private Button buttonFieldAdd;
        private Button buttonFieldDelete;
        private Button buttonFieldEdit;
        private Button buttonFieldProblems;
        private Button buttonFieldSplit;
        private CheckBox checkBoxFieldsDeselect;
        private Label labelFieldsAcres;
        private Label labelShowInactiveFields;
        private Label labelHideInactiveFields;
        private LinkLabel linkLabelMultiEdit;
        private LinkLabel linkLabelFieldsDrained;
        private LinkLabel linkLabelFieldsLocked;
        private Panel panelFieldsGDD;
        private CheckBox checkBoxGDDOverride;
        private Button btnAboutGDDOverride;
        private Button buttonEllipse;
        private DataGridView dataGridViewFields;
        private DataGridViewTextBoxColumn FieldName;
        private DataGridViewTextBoxColumn FieldNameAlphaNumeric;
        private DataGridViewCheckBoxColumn FieldIsActive;
        private DataGridViewComboBoxColumn FieldSubFarm;
        private DataGridViewComboBoxColumn FieldCounty;
        private DataGridViewComboBoxColumn FieldSoilSymbol;
        private DataGridViewComboBoxColumn FieldSoilSeries;
        private DataGridViewComboBoxColumn FieldSoilSymbolAg;
        private DataGridViewComboBoxColumn FieldSoilSeriesAg;
        private DataGridViewTextBoxColumn FieldAcres;
        private DataGridViewTextBoxColumn FieldSlope;
        private DataGridViewTextBoxColumn FieldSlopeLength;
        private DataGridViewComboBoxColumn FieldSlopeToWater;
        private DataGridViewCheckBoxColumn FieldDrainage;
        private DataGridViewComboBoxColumn FieldSlopeLengthToWater;
        private DataGridViewTextBoxColumn FieldRestrictionFeatures;
        private DataGridViewCheckBoxColumn FieldIsApproved;
        private DataGridViewCheckBoxColumn FieldVerified;
        private DataGridViewTextBoxColumn FieldFsaTract;
        private DataGridViewTextBoxColumn FieldFsaField;
        private DataGridViewTextBoxColumn FieldNotes;

        public UserControlField()
        {
            InitializeComponent();
            // Subscribed before the grid binds to the list, so this runs ahead of the grid: when
            // fields are cleared or removed the grid lets go of its current cell first, and never
            // leaves a cell of a row that is gone.
            FieldsTab.Data.GridDataSource.ListChanged += (s, e) =>
            {
                if ((e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.ItemDeleted) && dataGridViewFields.CurrentCell != null)
                    dataGridViewFields.CurrentCell = null;
            };
        }

        #region InitializeComponent

        /// <summary>
        /// Creates every control and column in code. Each column's DataPropertyName ties it to a
        /// property of Fields, and AutoGenerateColumns is off, so only these 21 columns show.
        /// FieldNameAlphaNumeric stays hidden; its values come from SetFieldNameDisplayOrder. The
        /// drainage column stores 1 when checked and 0 when cleared. The inactive-field show and
        /// hide labels share one spot and one click handler. Layout is suspended while the controls
        /// are set up and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panelFieldsTop = new Panel();
            this.buttonFieldAdd = new Button();
            this.buttonFieldDelete = new Button();
            this.buttonFieldEdit = new Button();
            this.buttonFieldProblems = new Button();
            this.buttonFieldSplit = new Button();
            this.checkBoxFieldsDeselect = new CheckBox();
            this.labelFieldsAcres = new Label();
            this.labelShowInactiveFields = new Label();
            this.labelHideInactiveFields = new Label();
            this.linkLabelMultiEdit = new LinkLabel();
            this.linkLabelFieldsDrained = new LinkLabel();
            this.linkLabelFieldsLocked = new LinkLabel();
            this.panelFieldsGDD = new Panel();
            this.checkBoxGDDOverride = new CheckBox();
            this.btnAboutGDDOverride = new Button();
            this.buttonEllipse = new Button();
            this.dataGridViewFields = new DataGridView();
            this.FieldName = TextColumn("FieldName", "Name", "Name", 120, true);
            this.FieldNameAlphaNumeric = TextColumn("FieldNameAlphaNumeric", "Name", "AlphaNumericName", 60, true);
            this.FieldNameAlphaNumeric.Visible = false;
            this.FieldIsActive = CheckColumn("FieldIsActive", "Active", "IsActive", 45);
            this.FieldSubFarm = ComboColumn("FieldSubFarm", "Subfarm", "subFarmName", 100);
            this.FieldCounty = ComboColumn("FieldCounty", "County", "County", 100);
            this.FieldSoilSymbol = ComboColumn("FieldSoilSymbol", "Critical Soil Symbol", "SoilSymbol", 80);
            this.FieldSoilSeries = ComboColumn("FieldSoilSeries", "Critical Soil Series", "SoilSeries", 100);
            this.FieldSoilSymbolAg = ComboColumn("FieldSoilSymbolAg", "Predominant Soil Symbol", "SoilSymbolAg", 80);
            this.FieldSoilSeriesAg = ComboColumn("FieldSoilSeriesAg", "Predominant Soil Series", "SoilSeriesAg", 100);
            this.FieldAcres = TextColumn("FieldAcres", "Acres", "Acres", 60, false);
            this.FieldAcres.DefaultCellStyle.Format = "N2";
            this.FieldSlope = TextColumn("FieldSlope", "Slope (%)", "Slope", 60, false);
            this.FieldSlopeLength = TextColumn("FieldSlopeLength", "Slope Length (ft)", "SlopeLength", 70, false);
            this.FieldSlopeToWater = ComboColumn("FieldSlopeToWater", "Slope to Water", "SlopeToWater", 90);
            this.FieldDrainage = CheckColumn("FieldDrainage", "Artificial Drainage", "ArtificalDrainage", 70);
            this.FieldDrainage.TrueValue = 1;
            this.FieldDrainage.FalseValue = 0;
            this.FieldSlopeLengthToWater = ComboColumn("FieldSlopeLengthToWater", "Distance to Water", "SlopeLengthToWater", 100);
            this.FieldRestrictionFeatures = TextColumn("FieldRestrictionFeatures", "Restrictions", "RestrictionFeatures", 80, true);
            this.FieldIsApproved = CheckColumn("FieldIsApproved", "Winter Approved", "IsWinterApprovedDNR", 70);
            this.FieldVerified = CheckColumn("FieldVerified", "Verified", "IsLocked", 60);
            this.FieldFsaTract = TextColumn("FieldFsaTract", "FSA Tract", "FsaTract", 70, false);
            this.FieldFsaField = TextColumn("FieldFsaField", "FSA Field", "FsaField", 70, false);
            this.FieldNotes = TextColumn("FieldNotes", "Notes", "Notes", 200, true);
            this.panelFieldsTop.SuspendLayout();
            this.panelFieldsGDD.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewFields)).BeginInit();
            this.SuspendLayout();
            //
            // panelFieldsTop
            //
            this.panelFieldsTop.Dock = DockStyle.Top;
            this.panelFieldsTop.Height = 72;
            this.panelFieldsTop.Name = "panelFieldsTop";
            this.panelFieldsTop.HelpRequested += new HelpEventHandler(this.UserControlField_HelpRequested);
            TopButton(this.buttonFieldAdd, "buttonFieldAdd", "Add Field", 6, this.buttonFieldAdd_Click);
            TopButton(this.buttonFieldDelete, "buttonFieldDelete", "Delete Field", 112, this.buttonFieldDelete_Click);
            TopButton(this.buttonFieldEdit, "buttonFieldEdit", "Field Acres", 218, this.buttonFieldEdit_Click);
            TopButton(this.buttonFieldProblems, "buttonFieldProblems", "Field Problems", 324, this.buttonFieldProblems_Click);
            TopButton(this.buttonFieldSplit, "buttonFieldSplit", "Split Field", 430, this.buttonFieldSplit_Click);
            this.checkBoxFieldsDeselect.Text = "Deselect";
            this.checkBoxFieldsDeselect.Name = "checkBoxFieldsDeselect";
            this.checkBoxFieldsDeselect.SetBounds(540, 8, 80, 23);
            this.checkBoxFieldsDeselect.Click += new EventHandler(this.checkBoxFieldsDeselect_Click);
            this.labelFieldsAcres.Name = "labelFieldsAcres";
            this.labelFieldsAcres.AutoSize = true;
            this.labelFieldsAcres.Location = new Point(6, 40);
            this.labelFieldsAcres.DoubleClick += new EventHandler(this.labelFieldsAcres_DoubleClick);
            this.labelShowInactiveFields.Name = "labelShowInactiveFields";
            this.labelShowInactiveFields.Text = "Show inactive fields";
            this.labelShowInactiveFields.AutoSize = true;
            this.labelShowInactiveFields.ForeColor = Color.Blue;
            this.labelShowInactiveFields.Cursor = Cursors.Hand;
            this.labelShowInactiveFields.Location = new Point(400, 40);
            this.labelShowInactiveFields.Click += new EventHandler(this.labelShowInactiveFields_Click);
            this.labelHideInactiveFields.Name = "labelHideInactiveFields";
            this.labelHideInactiveFields.Text = "Hide inactive fields";
            this.labelHideInactiveFields.AutoSize = true;
            this.labelHideInactiveFields.ForeColor = Color.Blue;
            this.labelHideInactiveFields.Cursor = Cursors.Hand;
            this.labelHideInactiveFields.Location = new Point(400, 40);
            this.labelHideInactiveFields.Visible = false;
            this.labelHideInactiveFields.Click += new EventHandler(this.labelShowInactiveFields_Click);
            this.linkLabelMultiEdit.Name = "linkLabelMultiEdit";
            this.linkLabelMultiEdit.Text = "Multi-edit";
            this.linkLabelMultiEdit.AutoSize = true;
            this.linkLabelMultiEdit.Location = new Point(540, 40);
            this.linkLabelMultiEdit.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelDocument_LinkClicked);
            this.linkLabelFieldsDrained.Name = "linkLabelFieldsDrained";
            this.linkLabelFieldsDrained.Text = "Drainage";
            this.linkLabelFieldsDrained.AutoSize = true;
            this.linkLabelFieldsDrained.Location = new Point(620, 40);
            this.linkLabelFieldsDrained.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelDocument_LinkClicked);
            this.linkLabelFieldsLocked.Name = "linkLabelFieldsLocked";
            this.linkLabelFieldsLocked.Text = "Verified";
            this.linkLabelFieldsLocked.AutoSize = true;
            this.linkLabelFieldsLocked.Location = new Point(700, 40);
            this.linkLabelFieldsLocked.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelDocument_LinkClicked);
            //
            // panelFieldsGDD
            //
            this.panelFieldsGDD.Name = "panelFieldsGDD";
            this.panelFieldsGDD.SetBounds(640, 2, 200, 32);
            this.panelFieldsGDD.DoubleClick += new EventHandler(this.panelFieldsGDD_DoubleClick);
            this.checkBoxGDDOverride.Name = "checkBoxGDDOverride";
            this.checkBoxGDDOverride.Text = "GDD Override";
            this.checkBoxGDDOverride.SetBounds(4, 6, 110, 23);
            this.checkBoxGDDOverride.Visible = false;
            this.checkBoxGDDOverride.CheckedChanged += new EventHandler(this.checkBoxGDDOverride_CheckedChanged);
            this.btnAboutGDDOverride.Name = "btnAboutGDDOverride";
            this.btnAboutGDDOverride.Text = "?";
            this.btnAboutGDDOverride.SetBounds(118, 4, 28, 25);
            this.btnAboutGDDOverride.Visible = false;
            this.btnAboutGDDOverride.Click += new EventHandler(this.btnAboutGDDOverride_Click);
            this.panelFieldsGDD.Controls.Add(this.checkBoxGDDOverride);
            this.panelFieldsGDD.Controls.Add(this.btnAboutGDDOverride);
            this.panelFieldsTop.Controls.AddRange(new Control[] { this.buttonFieldAdd, this.buttonFieldDelete, this.buttonFieldEdit,
                this.buttonFieldProblems, this.buttonFieldSplit, this.checkBoxFieldsDeselect, this.labelFieldsAcres,
                this.labelShowInactiveFields, this.labelHideInactiveFields, this.linkLabelMultiEdit, this.linkLabelFieldsDrained,
                this.linkLabelFieldsLocked, this.panelFieldsGDD });
            //
            // buttonEllipse
            //
            this.buttonEllipse.Name = "buttonEllipse";
            this.buttonEllipse.Text = "...";
            this.buttonEllipse.Size = new Size(22, 20);
            this.buttonEllipse.Visible = false;
            this.buttonEllipse.Click += new EventHandler(this.buttonEllipse_Click);
            //
            // dataGridViewFields
            //
            this.dataGridViewFields.Name = "dataGridViewFields";
            this.dataGridViewFields.Dock = DockStyle.Fill;
            this.dataGridViewFields.AutoGenerateColumns = false;
            this.dataGridViewFields.AllowUserToAddRows = false;
            this.dataGridViewFields.AllowUserToDeleteRows = false;
            this.dataGridViewFields.RowHeadersWidth = 24;
            this.dataGridViewFields.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFields.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewFields.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridViewFields.Columns.AddRange(new DataGridViewColumn[] { this.FieldName, this.FieldNameAlphaNumeric,
                this.FieldIsActive, this.FieldSubFarm, this.FieldCounty, this.FieldSoilSymbol, this.FieldSoilSeries,
                this.FieldSoilSymbolAg, this.FieldSoilSeriesAg, this.FieldAcres, this.FieldSlope, this.FieldSlopeLength,
                this.FieldSlopeToWater, this.FieldDrainage, this.FieldSlopeLengthToWater, this.FieldRestrictionFeatures,
                this.FieldIsApproved, this.FieldVerified, this.FieldFsaTract, this.FieldFsaField, this.FieldNotes });
            this.dataGridViewFields.CellClick += new DataGridViewCellEventHandler(this.dataGridViewFields_CellClick);
            this.dataGridViewFields.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridViewFields_CellEndEdit);
            this.dataGridViewFields.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridViewFields_CellFormatting);
            this.dataGridViewFields.CellLeave += new DataGridViewCellEventHandler(this.dataGridViewFields_CellLeave);
            this.dataGridViewFields.CellValidated += new DataGridViewCellEventHandler(this.dataGridViewFields_CellValidated);
            this.dataGridViewFields.CellValidating += new DataGridViewCellValidatingEventHandler(this.dataGridViewFields_CellValidating);
            this.dataGridViewFields.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridViewFields_CellValueChanged);
            this.dataGridViewFields.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridViewFields_ColumnHeaderMouseClick);
            this.dataGridViewFields.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridViewFields_ColumnWidthChanged);
            this.dataGridViewFields.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridViewFields_CurrentCellDirtyStateChanged);
            this.dataGridViewFields.DataError += new DataGridViewDataErrorEventHandler(this.dataGridViewFields_DataError);
            this.dataGridViewFields.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dataGridViewFields_EditingControlShowing);
            this.dataGridViewFields.RowEnter += new DataGridViewCellEventHandler(this.dataGridViewFields_RowEnter);
            this.dataGridViewFields.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridViewFields_RowHeaderMouseClick);
            // Mono's grid raises no RowHeaderMouseClick and its mouse-down (right button too) selects the
            // clicked row alone: there the row headers' click runs from MouseDown, which comes first.
            if (Type.GetType("Mono.Runtime") != null)
                this.dataGridViewFields.MouseDown += (s, e) => { DataGridView.HitTestInfo hit = this.dataGridViewFields.HitTest(e.X, e.Y); if (hit.Type == DataGridViewHitTestType.RowHeader) this.dataGridViewFields_RowHeaderMouseClick(s, new DataGridViewCellMouseEventArgs(-1, hit.RowIndex, e.X, e.Y, e)); };
            this.dataGridViewFields.Click += new EventHandler(this.dataGridViewFields_Click);
            this.dataGridViewFields.MouseUp += new MouseEventHandler(this.dataGridViewFields_MouseUp);
            this.dataGridViewFields.Scroll += new ScrollEventHandler(this.dataGridViewFields_Scroll);
            this.dataGridViewFields.Resize += new EventHandler(this.dataGridViewFields_Resize);
            this.dataGridViewFields.VisibleChanged += new EventHandler(this.dataGridViewFields_VisibleChanged);
            this.dataGridViewFields.HelpRequested += new HelpEventHandler(this.UserControlField_HelpRequested);
            this.dataGridViewFields.Controls.Add(this.buttonEllipse);
            //
            // UserControlField
            //
            this.Name = "UserControlField";
            this.Controls.Add(this.dataGridViewFields);
            this.Controls.Add(this.panelFieldsTop);
            this.Size = new Size(900, 500);
            this.Load += new EventHandler(this.UserControlField_Load);
            this.Resize += new EventHandler(this.UserControlField_Resize);
            this.VisibleChanged += new EventHandler(this.UserControlField_VisibleChanged);
            this.Enter += new EventHandler(this.FieldTab_Enter);
            this.HelpRequested += new HelpEventHandler(this.UserControlField_HelpRequested);
            this.panelFieldsGDD.ResumeLayout(false);
            this.panelFieldsTop.ResumeLayout(false);
            this.panelFieldsTop.PerformLayout();
            ((ISupportInitialize)(this.dataGridViewFields)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Programmatic sort mode keeps a header click from sorting the grid by itself; sorting is
        /// left to the ColumnHeaderMouseClick handler.
        /// </summary>
        private static DataGridViewTextBoxColumn TextColumn(string name, string header, string property, int width, bool readOnly)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = name;
            col.HeaderText = header;
            col.DataPropertyName = property;
            col.Width = width;
            col.ReadOnly = readOnly;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            return col;
        }

        /// <summary>
        /// No read-only flag is set, so every check column can be edited.
        /// </summary>
        private static DataGridViewCheckBoxColumn CheckColumn(string name, string header, string property, int width)
        {
            DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
            col.Name = name;
            col.HeaderText = header;
            col.DataPropertyName = property;
            col.Width = width;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            return col;
        }

        /// <summary>
        /// DisplayStyle Nothing hides the drop-down arrow until the cell is edited. The items are
        /// filled later by SetItems and SetCellItems.
        /// </summary>
        private static DataGridViewComboBoxColumn ComboColumn(string name, string header, string property, int width)
        {
            DataGridViewComboBoxColumn col = new DataGridViewComboBoxColumn();
            col.Name = name;
            col.HeaderText = header;
            col.DataPropertyName = property;
            col.Width = width;
            col.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            col.FlatStyle = FlatStyle.Flat;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            return col;
        }

        /// <summary>
        /// All top buttons share y 6 and a 100 by 26 size. Callers space them 106 pixels apart.
        /// </summary>
        private void TopButton(Button button, string name, string text, int left, EventHandler click)
        {
            button.Name = name;
            button.Text = text;
            button.SetBounds(left, 6, 100, 26);
            button.Click += click;
        }

        #endregion

        #region Init, binding and refresh

        /// <summary>
        /// Gets the fields tab data ready and binds the grid to it.
        /// </summary>
        public void Init()
        {
            // The data must be ready before BindControls hands the grid its list.
            FieldsTab.Data.Init();
            BindControls();
        }

        /// <summary>
        /// Binds the grid to the fields of the data source and loads the lists of its combo boxes.
        /// </summary>
        public void BindControls()
        {
            // Both flags are up while binding writes values into the cells. The finally block
            // lowers them again even when binding throws.
            FieldsTab.Data.BindingFields = true;
            FieldsTab.Data.DisableDirtyCell = true;
            try
            {
                // The item lists go in first, so every bound value finds a matching item. A combo
                // cell whose value is not among its items raises DataError.
                loadGridCellComboBoxes();
                dataGridViewFields.DataSource = FieldsTab.Data.GridDataSource;
                // This is reached only when binding did not throw. On error the exception is
                // logged, not rethrown, and GridLoaded keeps its old value.
                FieldsTab.Data.GridLoaded = true;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "BindControls()", Log.Error);
            }
            finally
            {
                FieldsTab.Data.DisableDirtyCell = false;
                FieldsTab.Data.BindingFields = false;
            }
        }

        public void ClearBindings()
        {
            // The current cell is dropped first, so no edit stays open on a row that is about to
            // go away.
            dataGridViewFields.CurrentCell = null;
            dataGridViewFields.DataBindings.Clear();
            dataGridViewFields.DataSource = null;
            FieldsTab.Data.GridLoaded = false;
        }

        /// <summary>
        /// Shows the data source again after its fields changed: binds, loads the combo lists and the
        /// soil cells, the acre labels and the current field.
        /// </summary>
        public void Refresher()
        {
            // While a sort runs, the grid is left as it is.
            if (FieldsTab.Data.Sorting) return;
            FieldsTab.Data.DisableDirtyCell = true;
            try
            {
                // DataSource is null only after ClearBindings or before the first bind.
                if (dataGridViewFields.DataSource == null)
                    BindControls();
                else
                    loadGridCellComboBoxes();
                setGridView_ComboBoxes();
                dataGridViewFields.Refresh();
                updateAcres();
                // The current field is found again by ID, because its row index can move. If it is
                // missing, FindIndex returns -1 and selectGridRow does nothing.
                Fields current = FieldsTab.Data.CurrentField;
                if (current != null && !current.ID.Equals(Guid.Empty))
                    selectGridRow(FieldsTab.Data.GridDataSource.ToList().FindIndex(f => f.ID.Equals(current.ID)));
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "Refresher()", Log.Warning);
            }
            finally
            {
                FieldsTab.Data.DisableDirtyCell = false;
            }
        }

        /// <summary>
        /// Makes the given field the current field of the program and selects its row; null clears the current field.
        /// </summary>
        public void updateSelectedField(Fields field)
        {
            // A null or empty-ID field makes the data layer fetch the current ID again instead.
            if (field == null || field.ID.Equals(Guid.Empty))
            {
                FieldsTab.Data.GetCurrentID();
            }
            else
            {
                // SetFieldByName returns the row index, or a negative value when no row has that
                // name. While DisableGridRowEnter is set, the row is left unselected.
                int row = FieldsTab.Data.SetFieldByName(field.Name);
                if (row >= 0 && !FieldsTab.Data.DisableGridRowEnter)
                    selectGridRow(row);
            }
            updateAcres();
            callBackDisplayRotationStatus?.Invoke();
        }

        /// <summary>
        /// Makes the row of the current field the grid's current row (Delete, Edit and Split act on
        /// it), selects it and scrolls it into view.
        /// </summary>
        private void selectGridRow(int row)
        {
            if (row < 0 || row >= dataGridViewFields.Rows.Count) return;
            // The old flag value is restored at the end, not false. So a call from Refresher,
            // which has already set it true, keeps it true.
            bool disableDirtyCell = FieldsTab.Data.DisableDirtyCell;
            try
            {
                // The grid follows its list's position; leaving the old cell is no edit.
                FieldsTab.Data.DisableDirtyCell = true;
                ((CurrencyManager)BindingContext[FieldsTab.Data.GridDataSource]).Position = row;
                dataGridViewFields.ClearSelection();
                dataGridViewFields.Rows[row].Selected = true;
                // Scrolls only when the row is off screen, so a visible row does not jump to the
                // top.
                if (!dataGridViewFields.Rows[row].Displayed)
                    dataGridViewFields.FirstDisplayedScrollingRowIndex = row;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "selectGridRow()", Log.Warning);
            }
            finally
            {
                FieldsTab.Data.DisableDirtyCell = disableDirtyCell;
            }
        }

        /// <summary>
        /// Writes the field of the grid row to the farm database.
        /// </summary>
        private void SaveFieldToDatabase(int rr)
        {
            // A row index outside the list saves nothing.
            if (rr < 0 || rr >= FieldsTab.Data.GridDataSource.Count) return;
            Fields field = FieldsTab.Data.GridDataSource[rr];
            // The grid may hold a copy of the stored record: the stored record takes its values.
            Fields stored = DataAccess.Data.FieldsList.Find(f => f.ID.Equals(field.ID));
            if (stored != null && !ReferenceEquals(stored, field))
                Classes.CopyTo(field, stored);
            // The save is requested for the Fields type as a whole, not for the one record.
            UpdateData.Data.SaveToDatabase(typeof(Fields));
        }

        /// <summary>
        /// The acre totals of the active and inactive fields shown above the grid.
        /// </summary>
        private void updateAcres()
        {
            // Without an active farm database, the label is built only from the shown list.
            if (!GetData.Data.isFarmDatabaseActive())
            {
                labelFieldsAcres.Text = FieldsTab.Data.GetActiveFieldLabel(true, true);
                return;
            }
            // The farm totals follow every add, delete and acre change.
            FieldsTab.Data.TotalFieldsFarmedAcres = GetData.Data.GetFarmAcres(true, out FieldsTab.Data.TotalFieldsAcresCount);
            FieldsTab.Data.TotalFieldsFarmedInactiveAcres = GetData.Data.GetFarmInactiveAcres(true, out FieldsTab.Data.TotalFieldsInactiveAcresCount);
            // The shown collection (subfarm or group, as the fields tab uses) holds all fields when it is
            // "Show all fields." or the default group "...".
            bool subfarm = FieldsTab.Data.UseSubFarmFields;
            string collection = callBackCollectionNames == null ? "" : callBackCollectionNames(subfarm);
            // With subfarms off and the collection "...", all is true. With subfarms on, "..." is
            // not "all", because only an empty name or "Show all fields." counts there.
            bool all = string.IsNullOrEmpty(collection) || collection.Equals("Show all fields.") || (!subfarm && collection.Equals("..."));
            string text = FieldsTab.Data.GetActiveFieldLabel(false, all);
            // The inactive total is added as a second line only while the hide label shows.
            if (labelHideInactiveFields.Visible)
                text += "\r\n" + FieldsTab.Data.GetInactiveFieldLabel(false, all);
            labelFieldsAcres.Text = text;
        }

        private void resizeGrid()
        {
            // An empty string means no widths were saved yet, so the designer widths stay.
            if (!string.IsNullOrEmpty(gridColumnWidths))
                Controls_RestoreColumns();
        }

        private void Controls_RestoreColumns()
        {
            // Detached so the widths written by the restore do not reach this control's
            // width-change handler. It is attached again after the try, which also runs when the
            // restore fails and is logged.
            dataGridViewFields.ColumnWidthChanged -= dataGridViewFields_ColumnWidthChanged;
            try
            {
                SnapPlus.Utility.Controls.RestoreGridColumnSettings(gridColumnWidths, dataGridViewFields);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "resizeGrid()", Log.Warning);
            }
            dataGridViewFields.ColumnWidthChanged += dataGridViewFields_ColumnWidthChanged;
        }

        /// <summary>
        /// Keeps the column widths the user set, so the grid gets them back when it is resized.
        /// </summary>
        private void SaveGridColumns()
        {
            gridColumnWidths = SnapPlus.Utility.Controls.GetGridColumnSettings(dataGridViewFields);
        }

        #endregion

        #region Combo box lists

        /// <summary>
        /// Loads the item lists of the combo box columns: subfarms, counties, slope and distance to water, and
        /// every soil symbol and series in use (the lists of each row's county are loaded per cell).
        /// </summary>
        private void loadGridCellComboBoxes()
        {
            // Subfarm names from the database come first, then any name a row holds, then "" and
            // "...". This way every bound value is an item.
            List<string> subfarms = new List<string>();
            if (GetData.Data.isFarmDatabaseActive())
                subfarms = GetData.Data.fillSubFarmNamesList(Guid.Empty);
            AddMissing(subfarms, FieldsTab.Data.GridDataSource.Select(f => f.subFarmName));
            AddMissing(subfarms, new string[] { "", "..." });
            SetItems(FieldSubFarm, subfarms);
            loadCountyItems();
            // The slope and distance lists take their keys from Lists, plus any row value missing
            // from them.
            SetItems(FieldSlopeToWater, AddMissing(Lists.Data.GetKeyList(Lists.Data.BelowFieldSlopeToWater), FieldsTab.Data.GridDataSource.Select(f => f.SlopeToWater)));
            SetItems(FieldSlopeLengthToWater, AddMissing(Lists.Data.GetKeyList(Lists.Data.DistanceToPerennialWater), FieldsTab.Data.GridDataSource.Select(f => f.SlopeLengthToWater)));
            // The four soil columns list only the values the rows already hold. Each cell's
            // county-specific list is loaded per cell.
            SetItems(FieldSoilSymbol, AddMissing(new List<string>(), FieldsTab.Data.GridDataSource.Select(f => f.SoilSymbol)));
            SetItems(FieldSoilSeries, AddMissing(new List<string>(), FieldsTab.Data.GridDataSource.Select(f => f.SoilSeries)));
            SetItems(FieldSoilSymbolAg, AddMissing(new List<string>(), FieldsTab.Data.GridDataSource.Select(f => f.SoilSymbolAg)));
            SetItems(FieldSoilSeriesAg, AddMissing(new List<string>(), FieldsTab.Data.GridDataSource.Select(f => f.SoilSeriesAg)));
        }

        /// <summary>
        /// The combo box lists after a field was added at the given row, and that row's soil cells.
        /// </summary>
        private void loadGridCellComboBoxes(int row)
        {
            loadGridCellComboBoxes();
            loadSoilMUCells(row, -1);
        }

        private void loadCountyItems()
        {
            List<string> counties = new List<string>();
            if (GetData.Data.isFarmDatabaseActive())
                counties = GetData.Data.GetSelectedCountyNamesList();
            SetItems(FieldCounty, AddMissing(counties, FieldsTab.Data.GridDataSource.Select(f => f.County)));
        }

        /// <summary>
        /// The soil symbols of the row's county in the symbol cell of the given column.
        /// </summary>
        private void loadSoilMapSymbolItems(int col, int row)
        {
            // A blank county leaves the cell's items unchanged.
            if (row < 0 || row >= FieldsTab.Data.GridDataSource.Count) return;
            string county = FieldsTab.Data.GridDataSource[row].County;
            if (string.IsNullOrWhiteSpace(county)) return;
            // The lookup is always for the "WI" state code.
            List<string> symbols = GetLookup.Data.fillR2SoilSymbolList("WI", county);
            symbols.Sort();
            SetCellItems(row, col, symbols);
        }

        /// <summary>
        /// The soil series of the symbol in the county in the series cell of the given column.
        /// </summary>
        private void loadSoilSeriesNameItems(string county, string symbol, int col, int row)
        {
            if (row < 0 || row >= FieldsTab.Data.GridDataSource.Count) return;
            List<string> names = new List<string>();
            // With a blank county or symbol, the cell gets an empty list. SetCellItems then keeps
            // only its current value.
            if (!string.IsNullOrWhiteSpace(county) && !string.IsNullOrWhiteSpace(symbol))
                names = GetLookup.Data.fillR2SoilNameList("WI", county, symbol);
            SetCellItems(row, col, names);
        }

        private void SetCellItems(int row, int col, List<string> items)
        {
            // Callers check that row is not negative. Here only an index past the last row, or a
            // bad column, is caught.
            if (row >= dataGridViewFields.Rows.Count || col < 0 || col >= dataGridViewFields.ColumnCount) return;
            DataGridViewComboBoxCell cell = dataGridViewFields.Rows[row].Cells[col] as DataGridViewComboBoxCell;
            // A cell that is not a combo cell is left alone.
            if (cell == null) return;
            object value = cell.Value;
            cell.Items.Clear();
            foreach (string s in items)
                cell.Items.Add(s);
            // The cell's value stays valid: a value outside the new list is kept as an item.
            if (value != null && !cell.Items.Contains(value))
                cell.Items.Add(value);
        }

        /// <summary>
        /// The combo box cells of the rows on screen, after the rows changed (sorted, added or deleted).
        /// </summary>
        private void setGridView_ComboBoxes()
        {
            loadGridCellComboBoxes();
            loadSoilMUCells();
        }

        /// <summary>
        /// Replaces the column's items outright, so earlier items do not build up.
        /// </summary>
        private static void SetItems(DataGridViewComboBoxColumn column, List<string> items)
        {
            column.Items.Clear();
            foreach (string s in items)
                column.Items.Add(s);
        }

        /// <summary>
        /// Adds values to the given list in place and returns that same list. Nulls and duplicates
        /// are skipped, so the first position of each name wins.
        /// </summary>
        private static List<string> AddMissing(List<string> list, IEnumerable<string> values)
        {
            foreach (string s in values)
                if (s != null && !list.Contains(s))
                    list.Add(s);
            return list;
        }

        #endregion

        #region Field actions

        /// <summary>
        /// The ID of the subfarm or group shown, Guid.Empty for the whole farm.
        /// </summary>
        private Guid getCollectionID()
        {
            // Without the callback there is no shown collection, so the whole farm is meant.
            if (callBackCollectionNames == null) return Guid.Empty;
            Guid farmID = GetData.Data.getCurrentFarmID();
            // The subfarm or the group, whichever the fields tab shows (as updateAcres reads it).
            SubFarmNames subfarm = FieldsTab.Data.UseSubFarmFields ? GetData.Data.getSubFarmName(farmID, callBackCollectionNames(true)) : null;
            // The "all fields" subfarm ID counts as the whole farm.
            if (subfarm != null && !subfarm.ID.Equals(Guid.Empty) && !subfarm.ID.Equals(Const.SUBFARMID_ALL_FIELDS))
                return subfarm.ID;
            // A group is looked up only when the tab is not showing subfarms.
            GroupNames group = FieldsTab.Data.UseSubFarmFields ? null : GetData.Data.getGroupName(farmID, callBackCollectionNames(false));
            if (group != null && !group.ID.Equals(Guid.Empty))
                return group.ID;
            return Guid.Empty;
        }

        /// <summary>
        /// Renames the field of the current row (the ellipsis button of the name cell).
        /// </summary>
        private void EditFieldName()
        {
            DataGridViewCell cell = dataGridViewFields.CurrentCell;
            // Needs a current cell on a real data row.
            if (cell == null || cell.RowIndex < 0 || cell.RowIndex >= FieldsTab.Data.GridDataSource.Count) return;
            int row = cell.RowIndex;
            string oldName = FieldsTab.Data.GridDataSource[row].Name;
            using (DialogInputBox dlg = new DialogInputBox("Rename field", "Enter the new name of field '" + oldName + "'", oldName))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                // The name used is whatever ContainsInvalidCharacters returns for the trimmed
                // input.
                string newName = Classes.ContainsInvalidCharacters(dlg.TheText.Trim());
                if (string.IsNullOrWhiteSpace(newName) || newName.Equals(oldName)) return;
                // A change only in letter case is not checked against existing names, so "north"
                // can become "North".
                if (!newName.Equals(oldName, StringComparison.OrdinalIgnoreCase) && FieldsTab.Data.FieldExists(newName))
                {
                    MessageBox.Show(this, "A field named '" + newName + "' already exists.", "Rename field");
                    return;
                }
                // The data layer renames by row and by old name.
                FieldsTab.Data.RenameField(row, oldName, newName);
                // The name cell's editor takes the new name, so leaving the cell does not commit the old one.
                dataGridViewFields.RefreshEdit();
                FieldsTab.Data.UpdateFieldLabel(row);
                // Each return above leaves the method at once, so cancelling or rejecting the name
                // runs neither Refresher nor the callback.
                DataAccess.Data.Save(false);
                // The rename reloads the stored fields, so the group's field list and the grid take
                // the reloaded records.
                GroupsTab.Data.SetCurrentGroup(GroupsTab.Data.MyCollection.Name);
                FieldsTab.Data.RefreshCurrentFields();
            }
            Refresher();
            callBackDisplayRotationStatus?.Invoke();
        }

        /// <summary>
        /// Splits the current field in two (DialogSplitField) and shows the new field.
        /// </summary>
        private void buttonFieldSplit_Click(object sender, EventArgs e)
        {
            // Only a selected field with a real ID opens the dialog.
            if (FieldsTab.Data.CurrentField == null || FieldsTab.Data.CurrentField.ID.Equals(Guid.Empty))
            {
                MessageBox.Show(this, "Select a field to split.", "Split field");
                return;
            }
            using (DialogSplitField dlg = new DialogSplitField())
            {
                // The field to split comes from the dialog, which can differ from the current
                // field. Count must be at least 2.
                if (dlg.ShowDialog(this) == DialogResult.OK && dlg.Count > 1 && !dlg.SplitField.ID.Equals(Guid.Empty))
                {
                    List<Fields> newFields = GetData.Data.SplitFieldAndData(dlg.SplitField, dlg.Count);
                    // An empty result means the split was not done, so nothing is saved or
                    // refreshed.
                    if (newFields.Count == 0)
                    {
                        MessageBox.Show(this, "Field '" + dlg.SplitField.Name + "' was not split.", "Split field");
                        return;
                    }
                    // The tab's lists take the new fields before the save and the reload of the
                    // shown group.
                    FieldsTab.Data.SplitFieldsUpdate(dlg.SplitField, newFields);
                    UpdateData.Data.SaveToDatabase(typeof(Fields));
                    // The fields of the shown group are read again, so the grid gets the new fields.
                    GroupsTab.Data.SetCurrentGroup(GroupsTab.Data.MyCollection.Name);
                    FieldsTab.Data.RefreshCurrentFields();
                    Refresher();
                    callBackDisplayRotationStatus?.Invoke();
                }
            }
        }

        /// <summary>
        /// Sets the display order of the fields: each field's sort name follows its place in the new order.
        /// </summary>
        private void SetFieldNameDisplayOrder(List<string> newOrder)
        {
            Guid farmID = GetData.Data.getCurrentFarmID();
            // The pad width is the digit count of the field count. With 12 fields, the names
            // become "01" to "12", so a text sort matches the numeric order.
            int width = newOrder.Count.ToString().Length;
            for (int i = 0; i < newOrder.Count; i++)
            {
                Fields field = GetData.Data.getFieldByName(farmID, newOrder[i]);
                // A name with no matching field is skipped, so its number is left unused.
                if (field == null || field.ID.Equals(Guid.Empty)) continue;
                field.AlphaNumericName = (i + 1).ToString().PadLeft(width, '0');
            }
            UpdateData.Data.SaveToDatabase(typeof(Fields));
            FieldsTab.Data.RefreshCurrentFields();
            Refresher();
        }

        /// <summary>
        /// Copies the grid's field data (all rows and columns, with the headers) to the clipboard.
        /// </summary>
        private void CopyFieldData()
        {
            // The copy mode is put back afterwards. The user's earlier selection is not: SelectAll
            // replaces it and ClearSelection empties it.
            DataGridViewClipboardCopyMode mode = dataGridViewFields.ClipboardCopyMode;
            dataGridViewFields.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewFields.SelectAll();
            DataObject data = dataGridViewFields.GetClipboardContent();
            // GetClipboardContent returns null when there is nothing to copy. Passing true keeps
            // the data on the clipboard after the program exits.
            if (data != null)
                Clipboard.SetDataObject(data, true);
            dataGridViewFields.ClearSelection();
            dataGridViewFields.ClipboardCopyMode = mode;
        }

        #endregion
    }
}
