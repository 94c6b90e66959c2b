/*
 * Shows and edits the grazing herds of the current farm for one crop year: a combo box of herd
 * names, a grid of animal rows for the chosen herd, and footer totals. Init styles the grid and
 * binds it; BindGrazingData then calls RefreshGrazingHerds, which reloads the herd lists and calls
 * LoadAnimalsGrid, which fills the grid rows, the animal type dropdown and the totals (through
 * RunCalcs). HerdDataSourceIndex is shared state that indexes both GrazingHerdsList and
 * GrazingHerdNames, so those two lists must keep the same order. Grid edits, button actions and
 * reloads nearly all end in RunCalcs and/or SaveGrazing, so changes are persisted as they happen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlusV2.Dialogs;
using static SnapPlus.GetData;
using static SnapPlus.UpdateData;
using static SnapPlus.DataAccess;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlusV2.Properties;
using GetData = SnapPlus.GetData;
using GetLookup = SnapPlus.GetLookup;
using UpdateData = SnapPlus.UpdateData;
using RemoveData = SnapPlus.RemoveData;
using DataAccess = SnapPlus.DataAccess;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlusV2.Tabs
{
    public partial class UserControlGrazingTab : UserControl
    {
        /// <summary>
        /// Row object bound to the animals grid: every property reads and writes the wrapped
        /// grazingAnimals record, so edits made through the grid binding land directly in that
        /// record.
        /// </summary>
        public class TGrazingAnimals 
        {
            public TGrazingAnimals() { }
            public Guid ID { get { return grazingAnimals.ID; } set { grazingAnimals.ID = value; } }
            /// <summary>
            /// The grid column bound to this property shows labels, so the getter maps the stored
            /// type to its label and the setter maps a chosen label back to a type through the
            /// lookup data.
            /// </summary>
            public string AnimalType
            {
                get
                {
                    return GetLookup.Data.getAnimalLabelFromType(grazingAnimals.AnimalType);
                }
                set
                {
                    grazingAnimals.AnimalType = GetLookup.Data.getAnimalTypeFromLabel(value);
                }
            }
            public int NumberOfAnimals { get { return grazingAnimals.NumberOfAnimals; } set { grazingAnimals.NumberOfAnimals = value; } }
            public double TotalProduction { get { return grazingAnimals.TotalProduction; } set { grazingAnimals.TotalProduction = value; } }
            public double DailyProduction { get { return grazingAnimals.DailyProduction; } set { grazingAnimals.DailyProduction = value; } }
            /// <summary>
            /// LoadAnimalsGrid replaces this with the record loaded from the database; the instance
            /// created here is only used until that assignment.
            /// </summary>
            public GrazingAnimals grazingAnimals = new GrazingAnimals();
        }
        /// <summary>
        /// Prefix used in log source names for this class.
        /// </summary>
        private string className = "UserControlGrazingTab::";
        private Guid FarmID;
        private string FarmName;
        public int DebugLevel { get; set; }
        /// <summary>
        /// Stays null until the estimator button is first clicked; the same dialog is reused while
        /// it is not disposed.
        /// </summary>
        public DialogGrazingEstimator grazingEstimatorDlg { get; set; }  // default is none

        // DataSource indexes - used to fetch records
        public int HerdDataSourceIndex { get; set; }
        /// <summary>
        /// Set by Init, LoadAnimalsGrid and the add/delete animal type methods.
        /// </summary>
        public int GridDataSourceIndex { get; set; }

        private int _CurrentCropYear  { get; set; }
        /// <summary>
        /// Setter accepts only 1981 to 2099; any other value, for example 1980 or 0, is replaced by
        /// the current crop year from GetData.
        /// </summary>
        public int CurrentCropYear
        {
            get { return _CurrentCropYear; }
            set { if (value > 1980 && value < 2100) _CurrentCropYear = value; else _CurrentCropYear = GetData.Data.getCurrentCropYear(); }

        }

        // List of herd names
        public System.ComponentModel.BindingList<string> GrazingHerdNames { get; set; }

        // all the herds
        public System.ComponentModel.BindingList<GrazingHerds> GrazingHerdsList { get; set; }

        // rows shown in the animals grid
        public System.ComponentModel.BindingList<TGrazingAnimals> GridDataSource { get; set; }


        /// <summary>
        /// Becomes true after Init or RefreshGrazingHerds succeeds; CellEndEdit ignores edits until
        /// then.
        /// </summary>
        bool Initialized = false;
        /// <summary>
        /// Cleared before rebinding and when focus leaves the grid.
        /// </summary>
        private bool BindingComplete = false;
        /// <summary>
        /// Creates the three lists empty so that the Clear and Count calls in later handlers find
        /// them non-null even before Init runs.
        /// </summary>
        public UserControlGrazingTab()
        {
            this.InitializeComponent();
            this.CurrentCropYear = GetData.Data.getCurrentCropYear();
            GrazingHerdNames = new System.ComponentModel.BindingList<string>();
            GrazingHerdsList = new System.ComponentModel.BindingList<GrazingHerds>();
            GridDataSource = new System.ComponentModel.BindingList<TGrazingAnimals>();
        } // end constructor


        //********************************************************************
        private void UserControlGrazingTab_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the tab is hidden; the herds are reloaded only when
            // the tab becomes visible and a farm database is active, so each time the tab is shown
            // it reflects the current crop year.
            if (!this.Visible) return;
            if (GetData.Data.isFarmDatabaseActive())
            {
                this.CurrentCropYear = GetData.Data.getCurrentCropYear();
                RefreshGrazingHerds(CurrentCropYear);
            }
        }
        private void UserControlGrazingTab_Load(object sender, EventArgs e)
        {
            this.CurrentCropYear = GetData.Data.getCurrentCropYear();
        }
        /// <summary>
        /// Reads the current farm and crop year, resets both indexes, styles the headers and binds
        /// and loads the data. Any exception is logged and leaves Initialized false, which is
        /// returned.
        /// </summary>
        public bool Init()
        {
            try
            {
                this.FarmName = GetData.Data.getCurrentFarmName();
                this.FarmID = GetData.Data.getCurrentFarmID();
                this.CurrentCropYear = GetData.Data.getCurrentCropYear();
                BindingComplete = false;  // just to be sure...
                // Starts with no grid row selected and the first herd selected.
                GridDataSourceIndex = -1;
                HerdDataSourceIndex = 0;
                setGridHeaders();
                BindGrazingData();
                GridColors.SetGridColors(this.dataGridViewAnimals);
                this.Initialized = true;
            }
            catch (Exception x)
            {
                this.Initialized = false;
                Syslog.Log.WriteEntry(x.Message, "UserControlGrazingTab:Init()", Syslog.Log.Error);

            }
            return this.Initialized;

        }

        /// <summary>
        /// Detaches the grid and the herd combo box from their data sources and empties the grid
        /// rows before rebinding; any exception is logged as a warning and not rethrown.
        /// </summary>
        private void ClearBindings()
        {
            try
            {
                BindingComplete = false;
                GridDataSource.Clear();
                // Prevents the grid from generating columns from TGrazingAnimals, so only the
                // designer columns appear.
                dataGridViewAnimals.AutoGenerateColumns = false;
                dataGridViewAnimals.DataBindings.Clear();
                dataGridViewAnimals.DataSource = null;
               
                comboBoxHerdName.DataBindings.Clear();
                comboBoxHerdName.DataSource = null;
               
            }
            catch (Exception x)
            {
                Syslog.Log.WriteEntry(x.Message, "Grazing::ClearBindings()", Syslog.Log.Warning);
            }
        }

        /// <summary>
        /// Binds the combo box to the herd list and the grid to GridDataSource, then loads through
        /// RefreshGrazingHerds, which rebinds the combo box to the herd name list. Always returns
        /// true.
        /// </summary>
        private bool BindGrazingData()
        {
            ClearBindings();

            NutrientGrazingHerdTab.Data.Init(); 

            comboBoxHerdName.DataSource =  GrazingHerdsList;

            DataGridView gridControl = this.dataGridViewAnimals;

            gridControl.DataBindings.Clear();
            gridControl.DataSource = null;
            gridControl.DataSource = this.GridDataSource;
            gridControl.AutoGenerateColumns = false;


            // Uses the crop year held by GetData.Data, not this control's CurrentCropYear.
            RefreshGrazingHerds(GetData.Data.CurrentCropYear);

            return true;
        }

        /// <summary>
        /// Makes the headers of the two editable columns (animal type and number of animals) bold
        /// and right-aligns the numeric columns.
        /// </summary>
        private void setGridHeaders()
        {
            DataGridView grid = this.dataGridViewAnimals;
            grid.Columns[ColumnAnimalType.Index].HeaderCell.Style.Font = new Font(grid.DefaultCellStyle.Font, FontStyle.Bold);
            grid.Columns[ColumnNumberOfAnimals.Index].HeaderCell.Style.Font = new Font(grid.DefaultCellStyle.Font, FontStyle.Bold);
            grid.Columns[ColumnAU.Index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[ColumnNumberOfAnimals.Index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[ColumnTotalDailyProduction.Index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grid.Columns[ColumnDailyProduction.Index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            grid.EditMode = DataGridViewEditMode.EditOnEnter;
        }

        /// <summary>
        /// While a cell has uncommitted changes, hands the grid and the animal type combo column
        /// index to GridControl.commitComboOrCheckBoxCell; its result is not used.
        /// </summary>
        private void dataGridViewAnimals_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            if (grid.CurrentCell != null && grid.IsCurrentCellDirty)
            {
                List<int> comboChangedIndicies = new List<int>();
                comboChangedIndicies.Add(ColumnAnimalType.Index);

                bool result = GridControl.commitComboOrCheckBoxCell(grid, comboChangedIndicies);
            }
        }

        private void dataGridViewAnimals_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skipped while the tab is hidden, because rebinding a hidden grid also raises this
            // event.
            if (!this.Visible) return;

            DataGridView grid = sender as DataGridView;
            if (this.GridDataSource == null || GridDataSource.Count.Equals(0)) return;

            if (this.GridDataSource == null || GridDataSource.Count.Equals(0)) return;
            if (!GridControl.isValidGridRowColunm(grid, e.RowIndex, e.ColumnIndex, GridDataSource.Count)) return;

            int r = e.RowIndex;
            int c = e.ColumnIndex;
            // The read-only columns are set by RunCalcs itself (Mono raises the event even for an
            // unchanged value).
            if (grid.Columns[c].ReadOnly) return;
            // An empty cell leaves the totals and the data unchanged.
            if (grid[c, r].Value == null) return;
            string val = grid[c, r].Value.ToString();

            TGrazingAnimals theGridRow = GridDataSource[r];

            if (c.Equals(ColumnAnimalType.Index))
            {

                DataGridViewColumn col = grid.Columns[c];
                GrazingHerds dal = GrazingHerdsList.ToList<GrazingHerds>().Find(f => f.AnimalGroup.Equals(val));
            }

            // update the animal units when any value changes
            RunCalcs();

            // Persists the edit at once; with no explicit save step, data is saved after each
            // change.
            SaveGrazing();

        }

        private void dataGridViewAnimals_Leave(object sender, EventArgs e)
        {
            // so,it will trigger a save..
            BindingComplete = false;
            SaveGrazing();
        }
        /// <summary>
        /// Zeroes the footer labels and the stored totals of the selected herd when editing starts;
        /// they are filled again when RunCalcs next runs, from CellEndEdit on the number column,
        /// from CellValueChanged, or from the Calc button.
        /// </summary>
        private void dataGridViewAnimals_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            labelHerdTotal.Text = "0";
            labelAUStateTotal.Text = "0";
            if (HerdDataSourceIndex >= 0 && HerdDataSourceIndex < GrazingHerdsList.Count)
            {
                GrazingHerdsList[HerdDataSourceIndex].TotalAnimalUnits = 0.0;
                GrazingHerdsList[HerdDataSourceIndex].TotalDailyProduction = 0.0;
            }
        }

        /// <summary>
        /// Checks only the number of animals column. The cell is read as an integer with 0 as the
        /// default; a negative count such as -3 shows a message and resets the cell to "0".
        /// RunCalcs then recomputes the row and the footer totals.
        /// </summary>
        private void dataGridViewAnimals_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!Initialized) return;
            int c = e.ColumnIndex;
            int r = e.RowIndex;
            if (c != ColumnNumberOfAnimals.Index) return;

            DataGridView grid = sender as DataGridView;
            if (this.GridDataSource == null || GridDataSource.Count.Equals(0)) return;
            if (!GridControl.isValidGridRowColunm(grid, e.RowIndex, e.ColumnIndex, GridDataSource.Count)) return;

            int i = 0;
            GridControl.getCellValueInteger(grid[c, r], 0, out i);
            if (i < 0)
            {
                MessageBox.Show("Number of animals must be greater than or equal to 0.");
                grid[c, r].Value = "0";
            }

            RunCalcs();
        }

        /// <summary>
        /// Only the column at Constants.TGrazingGrid.dailyproduction gets a message; data errors in
        /// other columns are swallowed, because handling this event stops the grid's default error
        /// dialog.
        /// </summary>
        private void dataGridViewAnimals_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            switch (e.ColumnIndex)
            {
                case ((int)Constants.TGrazingGrid.dailyproduction):
                    MessageBox.Show("Number of animals must be a number greater than 0.");
                    break;
            }
        }

        private void dataGridViewAnimals_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Refreshes the AU column after each rebind.
            updateAnimalUnits();
        }

        private void dataGridViewAnimals_CellValidated(object sender, DataGridViewCellEventArgs e)
        {

        }

       
 
        private void buttonAddHerd_Click(object sender, EventArgs e)
        {
            AddNewHerd(CurrentCropYear);
        }

        /// <summary>
        /// Does nothing when the list has no herds. When SnapPlusSettings.ConfirmDelete is on, the
        /// user must confirm; the prompt names the selected herd and warns that the deletion covers
        /// all years.
        /// </summary>
        private void buttonDeleteHerd_Click(object sender, EventArgs e)
        {
            if (GrazingHerdsList.Count.Equals(0)) return;
            DialogResult result = DialogResult.Yes;
            if (SnapPlusSettings.ConfirmDelete)
            {
                result = MessageBox.Show("This will delete herd information and grazing applications for " +
                    this.comboBoxHerdName.SelectedItem.ToString() + " in all years." + Environment.NewLine +
                    "Proceed?", "Confirm delete herd.", MessageBoxButtons.YesNo);
            }

            if (result == DialogResult.Yes)
            {
                deleteHerd();
            }
        }

        private void buttonAddAnimalType_Click(object sender, EventArgs e)
        {
            // Needs both an animal group in the label and a selected herd; the group label is
            // empty whenever no herd is loaded.
            if (labelAnimalGroup.Text.Length > 0 && comboBoxHerdName.SelectedIndex >= 0)
            {
                addGrazingAnimalType();
            }
            else MessageBox.Show("No herd name/animal group selected.");
        }

        private void buttonDeleteAnimalType_Click(object sender, EventArgs e)
        {
            deleteGrazingAnimalType();
        }
        /// <summary>
        /// Raised only by a user choice in the combo box. The chosen name is stored in
        /// Settings.Default.GrazingHerd, which RefreshGrazingHerds uses to reselect the herd, and
        /// an empty selection stores "" and index -1.
        /// </summary>
        private void comboBoxHerdName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (comboBoxHerdName.SelectedItem == null)
            {
                HerdDataSourceIndex = -1;
                Settings.Default.GrazingHerd = "";
            }
            else
            {
                Settings.Default.GrazingHerd = this.comboBoxHerdName.SelectedItem.ToString();
                HerdDataSourceIndex = this.comboBoxHerdName.SelectedIndex;
            }
            RefreshGrazingHerds(CurrentCropYear);

        }

        private void buttonGrazingEstimator_Click(object sender, EventArgs e)
        {
            // Starting position for the estimator dialog: the horizontal centre of this control,
            // 10 pixels below its top.
            int x = this.Left + this.Width / 2;
            int y = this.Top + 10;

            bool isOpen = grazingEstimatorDlg != null && !grazingEstimatorDlg.IsDisposed;
            try
            {
                this.CurrentCropYear = GetData.Data.getCurrentCropYear();

                // Check for animals with more than 0...
                if (GridDataSource == null) return;
                int count = this.GridDataSource.Count;  // number of animals present 
                // Counts the rows with more than zero animals; with two rows of 0 animals, count
                // is 2 and animalCount is 0, which selects the second message.
                int animalCount = GridDataSource.ToList<TGrazingAnimals>().FindAll(g => g.NumberOfAnimals > 0).Count;
                if (count == 0 || animalCount == 0)
                {
                    // Even when use is refused, the dialog is created and initialized hidden if it
                    // is not already open, so a later click can reuse it.
                    if (!isOpen)
                    {
                        grazingEstimatorDlg = new DialogGrazingEstimator(x, y);
                        grazingEstimatorDlg.Visible = false;
                        grazingEstimatorDlg.Hide();
                        grazingEstimatorDlg.Init(CurrentCropYear);
                    }
                    string msg;
                    if (count == 0) msg="You must add at least one animal to the herd with 'Number of Animals' > 0\r\nbefore you can use the 'Grazing Estimator'.";
                    else msg = "At least one of your animals must have 'Number of Animals' > 0\r\nbefore you can use the 'Grazing Estimator'.";
                    MessageBox.Show(this,msg);
                    return;
                }

                // An open, visible dialog only gets the new crop year and is brought to the front;
                // otherwise it is created if needed, initialized and shown centred on screen,
                // owned by this control.
                if (isOpen && grazingEstimatorDlg.Visible)
                {
                    grazingEstimatorDlg.GrazingCurrentYear = CurrentCropYear;
                    grazingEstimatorDlg.BringToFront();
                }
                else
                {
                    if (!isOpen) grazingEstimatorDlg = new DialogGrazingEstimator(x, y);
                    grazingEstimatorDlg.Init(CurrentCropYear);
                    grazingEstimatorDlg.StartPosition = FormStartPosition.CenterScreen;
                    grazingEstimatorDlg.Show(this);
                }
            }
            catch (Exception x1)
            {
                // After any failure, a new dialog is always created and shown centred on the
                // parent, replacing the reference held before.
                Syslog.Log.WriteEntry(x1.Message, className + "buttonGrazingEstimator_Click()", Syslog.Log.Error);
                grazingEstimatorDlg = new DialogGrazingEstimator(x, y);
                grazingEstimatorDlg.Init(CurrentCropYear);
                grazingEstimatorDlg.StartPosition = FormStartPosition.CenterParent;
                grazingEstimatorDlg.Show(this);
            }
        }

        private void buttonCalc_Click(object sender, EventArgs e)
        {
            RunCalcs();
        }

        /// <summary>
        /// Opens a save dialog in the export folder filtered to Excel files, writes the grid
        /// through SaveExcel.SaveGridToExcel, and reports success or failure in a message shown at
        /// this control's location.
        /// </summary>
        private void buttonSavetoExcel_Click(object sender, EventArgs e)
        {
            DataGridView grid = dataGridViewAnimals;
            if (grid != null)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.InitialDirectory = Paths.MyExportDir;
                sfd.Filter = ExcelData.GetExcelFilter();
                sfd.DefaultExt = ExcelData.GetExcelExtension();
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    bool result = SaveExcel.SaveGridToExcel(grid, sfd.FileName, false);
                    if (!result)
                    {
                        TopMostMessageBox.Show(this.Location, "Failed to save: " + sfd.FileName);
                    }
                    else
                    {
                        TopMostMessageBox.Show(this.Location, "Data saved to: " + sfd.FileName);
                    }
                }
            }
        }

        private void UserControlGrazingTab_HelpRequested(object sender, HelpEventArgs hlpevent)
        {


            // Both this handler and the grid's help handler open the same help topic.
            string currentHelpTopic = "529";

            HelpTopics.SnapPlusHelp(this, currentHelpTopic);
        }

        private void dataGridViewAnimals_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string currentHelpTopic = "529";

            HelpTopics.SnapPlusHelp(this, currentHelpTopic);
        }
        //*********************
        private void SaveGrazing()
        {
           DataAccess.Data.Save(false);
        }
        //********************
        public bool RefreshGrazingHerds(int cropYear)
        {
            bool result = false;

            // Years before 1980 or after 2099 fall back to the current crop year.
            if (cropYear < 1980 || cropYear > 2099) cropYear = GetData.Data.getCurrentCropYear();
            try
            {
                CurrentCropYear = cropYear;
                // Empties the old list object, which may still be bound to the combo box by
                // BindGrazingData, before the field is pointed at the new list.
                GrazingHerdsList.Clear();

                GrazingHerdsList = GetData.Data.getGrazingHerdsByYear(this.FarmID, cropYear);

                GrazingHerdNames.Clear();
                GrazingHerdNames = GetData.Data.fillGrazingHerdNamesListByYear(this.FarmID, cropYear);
                string lastherd = Settings.Default.GrazingHerd;
                // The position of the saved name in the name list is used as the index into
                // GrazingHerdsList as well.
                int i = GrazingHerdNames.IndexOf(lastherd);
                if (i >= 0) HerdDataSourceIndex = i;
                // Clamps the index: with 3 herds and index 5, and no saved name found, the index
                // becomes 2; with no herds it ends at -1, which clears the group label below.
                if (HerdDataSourceIndex < 0) HerdDataSourceIndex = 0;
                if (HerdDataSourceIndex >= GrazingHerdsList.Count) HerdDataSourceIndex = GrazingHerdsList.Count - 1;

                this.comboBoxHerdName.DataSource = GrazingHerdNames;
                if (HerdDataSourceIndex < 0 || GrazingHerdsList.Count == 0)
                {
                    labelAnimalGroup.Text = "";
                }
                else
                {
                   // The handler is detached while the selection is set from code and attached
                   // again afterwards, so exactly one subscription remains.
                   this.comboBoxHerdName.SelectionChangeCommitted -= this.comboBoxHerdName_SelectionChangeCommitted;
                    lastherd = GrazingHerdNames[HerdDataSourceIndex];
                    this.comboBoxHerdName.SelectedItem = lastherd;
                    this.comboBoxHerdName.SelectedIndex = HerdDataSourceIndex;
                    Settings.Default.GrazingHerd = lastherd;

                    if (HerdDataSourceIndex >= 0 && HerdDataSourceIndex < GrazingHerdsList.Count)
                    {
                        labelAnimalGroup.Text = GrazingHerdsList[HerdDataSourceIndex].AnimalGroup;
                    }
                    else labelAnimalGroup.Text = "";

                    this.comboBoxHerdName.SelectionChangeCommitted += this.comboBoxHerdName_SelectionChangeCommitted;
                }

                LoadAnimalsGrid();
   

                this.Initialized = true;

                result = true;


            } // end try
            catch (System.Exception ex)
            {

                String message = "Failed to initialize Grazing tab.  " + ex.Message + ex.StackTrace;
                Syslog.Log.WriteEntry(message, Syslog.Log.Error);
            }
            // Runs even when loading failed.
            SaveGrazing();
            return result;
        }
        //************************ Load animals into grid
        private bool LoadAnimalsGrid()
        {
            bool result = false;

            // Totals show N/A until RunCalcs writes them, and stay N/A if the herd index is
            // invalid.
            labelHerdTotal.Text = "N/A";
            labelAUStateTotal.Text = "N/A";

            GridDataSource.Clear();
            if (HerdDataSourceIndex < 0 || !(HerdDataSourceIndex < GrazingHerdsList.Count))
            {
                // Only positive out-of-range indexes are logged, so an empty herd list at index -1
                // or 0 returns quietly.
                if (HerdDataSourceIndex > 0) Syslog.Log.WriteEntry("Problem loading grazing tab animals grid: index out of range " + HerdDataSourceIndex.ToString(), Syslog.Log.Warning);
                return false;
            }


            try
            {
                Guid herdID = GrazingHerdsList[HerdDataSourceIndex].ID;
                BindingList<GrazingAnimals> list = GetData.Data.getGrazingAnimals(this.FarmID, herdID); 

                foreach (GrazingAnimals m in list)
                {
                    TGrazingAnimals sgd = new TGrazingAnimals();

                    sgd.grazingAnimals = m;
                    
                    sgd.AnimalType = m.AnimalType;
                    sgd.NumberOfAnimals = m.NumberOfAnimals;
                    sgd.DailyProduction = m.DailyProduction;
                    sgd.TotalProduction = m.TotalProduction;
                    GridDataSource.Add(sgd);
                }

                // Load dropdowns
                FillAnimalDropdownList();

                // Rebinds after ClearBindings has left the grid without a data source.
                if (dataGridViewAnimals.DataSource == null) BindGrazingData();

                if (GridDataSource.Count >= 0) GridDataSourceIndex = 0; else GridDataSourceIndex = -1;

                dataGridViewAnimals.Refresh(); // keep these here..
                RunCalcs();
            } // end try
            catch (System.Exception ex)
            {


                String message = "UserControlGrazingTab: Problem loading animals grid: " + ex.Message;
                Syslog.Log.WriteEntry(message, "UserControlGrazingTab");

            }
            return result;
        }

        //*******************************
        private void RunCalcs()
        {
            double dlydaymana = 0.0;
            double astuanimunt = 0.0;
            double tondlyherdprd = 0.0;
            foreach (DataGridViewRow thisRow in dataGridViewAnimals.Rows)
            {
                if (thisRow.Index < dataGridViewAnimals.Rows.Count)
                {
                    if (thisRow.Cells[ColumnAnimalType.Index].Value != null)
                    {
                        String animaltype = thisRow.Cells[ColumnAnimalType.Index].Value.ToString();
                        thisRow.Cells[ColumnDailyProduction.Index].Value = GetLookup.Data.getAnimalManureProductionRate(animaltype,true,"lbs/day");
                        if (thisRow.Cells[ColumnNumberOfAnimals.Index].Value != null)
                        {
                            double noanimals = 0.0;
                            double dlyprod = 0.0;
                            double totdlyprod = 0.0;
                            if (thisRow.Cells[ColumnNumberOfAnimals.Index].Value != null) double.TryParse(thisRow.Cells[ColumnNumberOfAnimals.Index].Value.ToString(), out noanimals);
                            if (thisRow.Cells[ColumnDailyProduction.Index].Value != null) double.TryParse(thisRow.Cells[ColumnDailyProduction.Index].Value.ToString(), out dlyprod);
                            if (thisRow.Cells[ColumnTotalDailyProduction.Index].Value != null) double.TryParse(thisRow.Cells[ColumnTotalDailyProduction.Index].Value.ToString(), out totdlyprod);
                            thisRow.Cells[ColumnTotalDailyProduction.Index].Value = noanimals * dlyprod;

                            MiscData_AnimalUnits UA = GetLookup.Data.getAnimalUnitsByType(animaltype);
                            thisRow.Cells[ColumnAU.Index].Value = Math.Round(noanimals * UA.EqFactorNR243, 1, MidpointRounding.AwayFromZero);

                            dlydaymana = dlydaymana + noanimals * dlyprod;
                            astuanimunt = astuanimunt + noanimals * UA.EqFactorNR243;
                            // Sums animal weight × count / 2000 over the rows; this sum, not the
                            // AU sum shown in the label, is stored as the herd's TotalAnimalUnits
                            // below.
                            tondlyherdprd = tondlyherdprd + ((GetLookup.Data.getAnimalWeight(animaltype) * noanimals) / 2000);
                        }
                    }
                    else
                    {
                        thisRow.Cells[ColumnTotalDailyProduction.Index].Value = "0";
                    }

                } // end index < count
            } // end foreach grid row

            dlydaymana = dlydaymana / 2000;
            // Totals above 10 tons are shown as whole numbers; smaller totals get two decimals.
            if (dlydaymana > 10)
            {
                labelHerdTotal.Text = Math.Round(dlydaymana, MidpointRounding.AwayFromZero).ToString();
            }
            else labelHerdTotal.Text = string.Format("{0:0.00}", dlydaymana);
            labelAUStateTotal.Text = Math.Round(astuanimunt, 1, MidpointRounding.AwayFromZero).ToString();

             if (HerdDataSourceIndex >= 0 && HerdDataSourceIndex < GrazingHerdsList.Count)
            {
                // The stored totals are only updated when a valid herd is selected; the save below
                // still runs.
                GrazingHerdsList[HerdDataSourceIndex].TotalAnimalUnits = tondlyherdprd;
                GrazingHerdsList[HerdDataSourceIndex].TotalDailyProduction = dlydaymana;
            }

            SaveGrazing();
        }

        //******************
        public bool HerdNameExists(string theName)
        {
            GrazingHerds dal = GetData.Data.getGrazingHerdByNameAndYear(this.FarmID, theName, CurrentCropYear);
            return !dal.ID.Equals(Guid.Empty);
        }
        //*************
        private void FillAnimalDropdownList()
        {
            string animalNameFromDejaDal = "";
            if (HerdDataSourceIndex >= 0 && HerdDataSourceIndex < GrazingHerdsList.Count)
            {
                animalNameFromDejaDal = GrazingHerdsList[HerdDataSourceIndex].AnimalGroup;
            }
            if (labelAnimalGroup.Text.Length > 0
                && comboBoxHerdName.SelectedIndex >= 0)
            {
                try
                {


                    bool chicken = animalNameFromDejaDal.ToLower().Contains("chicken");
                    bool turkey = animalNameFromDejaDal.ToLower().Contains("turkey");
                    bool duck = animalNameFromDejaDal.ToLower().Contains("duck");

                    if (chicken || turkey || duck) animalNameFromDejaDal = "Poultry";

                    List<string> names =
                GetLookup.Data.fillAnimalTypeListFromGroup(animalNameFromDejaDal,true,"lbs",true);

                    if (chicken) names = names.FindAll(f => f.ToLower().Contains("broilers") || f.ToLower().Contains("layers"));
                    else if (turkey) names = names.FindAll(f => f.ToLower().Contains("turkeys"));
                    else if (duck) names = names.FindAll(f => f.ToLower().Contains("ducks"));

                    // When the group yields no types, the group text is tried as an animal name
                    // instead.
                    if (names.Count <= 0)
                    {
                        names = GetLookup.Data.fillAnimalTypeListFromName(animalNameFromDejaDal,true,"lbs");
                    }
 

                    int w = SnapPlus.Utility.Controls.GetDropDownWidth(names, ColumnAnimalType.DefaultCellStyle.Font);
                    // If the widest entry is wider than the column, the column, the panel and the
                    // control all grow by the difference: for a width of 340 against 300, the
                    // column grows by 40, the panel by 40 and the control by 41.
                    if  (w > ColumnAnimalType.Width)
                    {
                        int diff = w - ColumnAnimalType.Width;
                        ColumnAnimalType.Width = w;
                        this.Width = this.Width + diff + 1;
                        this.panelGrazingHerds.Width = this.panelGrazingHerds.Width + diff;
                    }
                    ColumnAnimalType.MinimumWidth = w;
                    ColumnAnimalType.DataSource = null;
                    ColumnAnimalType.Items.Clear();
                    // The empty first entry is a selectable blank, matching new rows created with
                    // an empty animal type.
                    names.Insert(0, "");   
                    ColumnAnimalType.DataSource = names;
                } // end try
                catch (System.Exception ex)
                {
                   MessageBox.Show("Can't fill animal type dropdown list. " + ex.Message);

                }
            }
            else MessageBox.Show("No herd name/animal group selected..");
 
        }
        //******************
        private bool AddNewHerd(int cropYear)
        {
            bool result = false;
            FarmID = GetData.Data.getFarmID();
            List<string> typeList = GetLookup.Data.fillGrazingNamesList(cropYear);
            for (int i = 0; i < typeList.Count; i++)
            {
                // Keeps the text before the first comma of each entry; an entry without a comma
                // makes Remove(-1) throw.
                typeList[i] = typeList[i].Remove(typeList[i].IndexOf(","));  // get rid of animal unit EQ for dialog...
            }
            DialogAddGrazingHerd dlg = new DialogAddGrazingHerd(typeList);
            if (dlg.callBackHerdNameExists == null) dlg.callBackHerdNameExists = HerdNameExists;
            DialogResult dlgResult = dlg.ShowDialog(this);

            if (dlgResult.Equals(System.Windows.Forms.DialogResult.OK))
            {
                GrazingHerds dal = new GrazingHerds();
                dal.ID = Guid.NewGuid();
                dal.farmID = this.FarmID;
                dal.CropYear = GetData.Data.getCurrentCropYear();
                dal.HerdName = dlg.HerdName;
                dal.AnimalGroup = dlg.AnimalGroup;
                UpdateData.Data.AddToList(dal, true);
                int i = UpdateData.Data.SaveToDatabase(typeof(GrazingHerds));
                // Points at the position the new herd takes if it is appended last;
                // RefreshGrazingHerds overrides this when the name in Settings.Default.GrazingHerd
                // is still in the list.
                HerdDataSourceIndex = GrazingHerdsList.Count; // last one
                RefreshGrazingHerds(dal.CropYear);
                result = true;

            }
            // The callback is cleared and the dialog disposed whether or not the user pressed OK.
            dlg.callBackHerdNameExists = null;
            dlg.Dispose();
            SaveGrazing();
            return result;

        }
        //**************
        private bool deleteHerd()
        {
            bool result = false;

            int count = GrazingHerdsList.Count;
            if (count.Equals(0)) return result;

            if (HerdDataSourceIndex >= 0 && HerdDataSourceIndex < GrazingHerdsList.Count)
            {
                GrazingHerds dal = GrazingHerdsList[HerdDataSourceIndex];
                int cropYear = dal.CropYear;
                RemoveData.Data.DeleteFromList(dal, true);
                count--;
                if (count == 0) HerdDataSourceIndex = -1;
                else if (HerdDataSourceIndex > 0) HerdDataSourceIndex--;

                RefreshGrazingHerds(cropYear);

                result = true;
            }
            SaveGrazing();
            return result;
        }
        //*********
        private bool addGrazingAnimalType()
        {
            bool result = false;
            if (HerdDataSourceIndex >= 0 && HerdDataSourceIndex < GrazingHerdsList.Count)
            {
                string group = GrazingHerdsList[HerdDataSourceIndex].AnimalGroup;
                List<string> names =
                GetLookup.Data.fillAnimalTypeListFromGroup(group,true,"lbs",true);
                // Refuses when the grid already has as many rows as the group has types; for
                // example, 4 rows against 4 types. The count uses the unfiltered group list, not
                // the filtered dropdown list.
                if (dataGridViewAnimals.Rows.Count >= names.Count)
                {
                    string msg = "All animal types are accounted for. " +
                 "\r\n\r\nIncrease the animal numbers in the " +
                 "\r\nexisting type rather than adding another record.";
                    MessageBox.Show(msg, "Add animal type");
                    return result;
                }

                try
                {
                    GrazingAnimals Animal = new GrazingAnimals();
                    Animal.ID = Guid.NewGuid();

                    Animal.farmID = GrazingHerdsList[HerdDataSourceIndex].farmID;
                    Animal.herdID = GrazingHerdsList[HerdDataSourceIndex].ID;
                    Animal.AnimalType = ""; // init
                    Animal.NumberOfAnimals = 0;
   
                    UpdateData.Data.AddToList(Animal,true);
                    int i = UpdateData.Data.SaveToDatabase(typeof(GrazingAnimals));
                    UpdateData.Data.refreshTable(typeof(GrazingAnimals));
                    GridDataSourceIndex = GridDataSource.Count; // last one

                    // Now load the animals into the grid again
                    LoadAnimalsGrid();


                    //set results
                    result = true;




                } // end try
                catch (System.Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, className + "addGrazingAnimalType()", Syslog.Log.Error);
                }

            }
            SaveGrazing();
            return result;

        }
        //********************
        private bool deleteGrazingAnimalType()
        {
            bool result = false;
            int count = GridDataSource.Count;
            if (count.Equals(0)) return result;
            if (this.dataGridViewAnimals.CurrentRow == null) return result;
            int i = this.dataGridViewAnimals.CurrentRow.Index;
            if (i < 0) return result;
            if (HerdDataSourceIndex >= 0 && HerdDataSourceIndex < GrazingHerdsList.Count)
            {
                Guid farmID = GrazingHerdsList[HerdDataSourceIndex].farmID;
                Guid herdID = GrazingHerdsList[HerdDataSourceIndex].ID;
                Guid animalsID = GridDataSource[i].ID;
                // Fetched again by farm, herd and animal ID so the confirmation text and the
                // delete use the stored record.
                GrazingAnimals Animal = GetData.Data.getGrazingAnimal(farmID, herdID, animalsID);
                DialogResult dlg = DialogResult.Yes;
                if (SnapPlusSettings.ConfirmDelete)
                {
                    dlg = MessageBox.Show("Delete from herd: " + Animal.AnimalType + Environment.NewLine +
                    "Proceed?", "Confirm delete.", MessageBoxButtons.YesNo);
                    if (!dlg.Equals(DialogResult.Yes)) return result;
                }
                UpdateData.Data.DeleteFromDatabase(Animal,true);
 
                count--;
                this.SaveGrazing();
                if (count == 0) GridDataSourceIndex = -1;
                else if (GridDataSourceIndex > 0) GridDataSourceIndex--;

                // Now load the animals into the grid again
                LoadAnimalsGrid();


                result = true;
            }
            SaveGrazing();
            return result;

        }
        //*****************
        private void updateAnimalUnits()
        {
            DataGridView grid = dataGridViewAnimals;
            // Runs only once the grid row count matches GridDataSource, meaning binding has
            // finished.
            if (GridDataSource.Count != grid.Rows.Count) return;
            try
            {
                 


                foreach (DataGridViewRow thisRow in dataGridViewAnimals.Rows)
                {
                    if (thisRow.Index < dataGridViewAnimals.Rows.Count)
                    {
                        if (thisRow.Cells[ColumnAnimalType.Index].Value != null)
                        {
                            if (thisRow.Cells[ColumnNumberOfAnimals.Index].Value != null)
                            {
                                double noanimals = 0.0;
                                double.TryParse(thisRow.Cells[ColumnNumberOfAnimals.Index].Value.ToString(), out noanimals);
                                if (thisRow.Cells[ColumnAnimalType.Index].Value != null)
                                {

                                    MiscData_AnimalUnits UA = GetLookup.Data.getAnimalUnitsByType(thisRow.Cells[ColumnAnimalType.Index].Value.ToString());
                                    thisRow.Cells[ColumnAU.Index].Value = Math.Round(noanimals * UA.EqFactorNR243, 1, MidpointRounding.AwayFromZero);
                                } // end unit type animals not null

                            } //  end number of animals not null
                        } // end Animal type not null

                    } // end index < count
                } // end foreach grid row
            } // end try
            catch (System.Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlGrazingTab::updateAnimalUnits() ", Syslog.Log.Error);
            }
            SaveGrazing();
        }

    } // end class
} // end namespace
