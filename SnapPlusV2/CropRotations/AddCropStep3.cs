/*
 * Runs step 3 of a crop rotation wizard, a grid with one row per selected field for its start
 * year, year in rotation, number of rotations, soil test date, contour and filter strip settings.
 * The host calls Init with the farm, field names, crop abbreviations and soil test dates; Init
 * builds GridDataSource, binds it and fills the rotation info strip. When binding completes, each
 * soil test date cell is turned into a drop-down or a read-only text cell. Clicking a column
 * header opens a dialog whose value goes into the selected cells of that column. Start years and
 * years in rotation are kept between calls in lists and in the RotationStartYear setting, and
 * getResults hands back copies of the rows.
 */
#region Directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SnapPlus;
using SnapPlus.Utility;
using Syslog = SnapPlus.Logging.Syslog;
#endregion

namespace SnapPlusV2.CropRotations
{
    using DejaDAL = SnapPlus.DejaDAL;
    public partial class AddCropStep3 : UserControl
    {
        private const string className = "UserControlFarm ";
        /// <summary>
        /// Inputs from the last successful Init; SetYearInRotation reads its crop count as the
        /// dialog maximum.
        /// </summary>
        private TInputsAddStep3 MyInputs;
        
        public int DebugLevel { get; set; }
        private Guid FarmID { get; set; }
        /// <summary>
        /// Remembered start year per grid row, filled on Leave, by header edits and by Init, and
        /// reused by the next Init when the field count is unchanged.
        /// </summary>
        private List<int> lastStartYear = new List<int>();
        private List<int> lastYearInRotation = new List<int>();
        /// <summary>
        /// One list of dates per row, matched to grid rows by position; the first date in each list
        /// becomes the cell's value.
        /// </summary>
        private List<List<string>> SoilTestDates { get; set; }
        private List<string> SelectedFields { get; set; }
        public List<TOutputsAddStep3> GridDataSource { get; set; }
        /// <summary>
        /// Set while the click handler changes data and refreshes the grid, so a click event raised
        /// in the meantime returns at once.
        /// </summary>
        private bool DisableDirtyStateChanged = false;
        /// <summary>
        /// Stays false until Init has built the rows, so a binding completion before that skips the
        /// soil test cell setup.
        /// </summary>
        private bool IsInitailized = false;
        /// <summary>
        /// Toggled by clicks on the grid's top-left header cell and cleared by the deselect button;
        /// it only chooses whether the next toggle clears the selection.
        /// </summary>
        private bool SelectAll = false;

        #region WinForms Events

        public AddCropStep3()
        {
            InitializeComponent();
            DebugLevel = 0;

            // A stored start year of 1980 or earlier, including an unset zero, is replaced by the
            // year before the current crop year, so Init and SetStartYear start from a usable
            // year.
            if (Properties.Settings.Default.RotationStartYear <= 1980)
                Properties.Settings.Default.RotationStartYear = DateTimeUtil.getCropYear() -1;

            GridDataSource = new List<TOutputsAddStep3>();

            GridColors.SetGridColors(this.dataGridViewA3);
            SetGridHeaders();

            // The designer item lists of both combo columns are cleared and refilled below from
            // Lists.Data, so only the runtime keys are offered.
            GridControl.SetComboBoxColumns(ref dataGridViewA3);

            //Set the values for the filter strips setting
            List<string> filterStrips = new List<string>();
            FilterStrips.Items.Clear();
            // If the filter strip list can't be read, the exception is swallowed and the column is
            // left with no items.
            try
            {
                filterStrips = Lists.Data.GetKeyList(Lists.Data.FilterStrips);
            }
            catch { }

            // An unshown combo box with the control's font is filled with the same items only to
            // measure the drop-down width that fits the longest entry.
            ComboBox tempComboBox = new ComboBox();
            tempComboBox.Font = this.Font;

            foreach (string filter in filterStrips)
            {
                FilterStrips.Items.Add(filter);
                tempComboBox.Items.Add(filter);
            }
            FilterStrips.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(tempComboBox);


            //Set the values for the contours setting
            tempComboBox.Items.Clear();
            Contoured.Items.Clear();
            // The same list variable is reused for the contour keys; unlike the filter strips, a
            // failure here is not caught.
            filterStrips = Lists.Data.GetKeyList(Lists.Data.Contour);
            foreach (string contour in filterStrips)
            {
                Contoured.Items.Add(contour);
                tempComboBox.Items.Add(contour);
            }
            Contoured.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(tempComboBox);

            //defaults
            SelectAll = false;
        }

        void dataGridViewA3_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Binding raises this after Init assigns the data source; the soil test cells are
            // replaced only then, because the rows must exist first.
            loadA3GridSoilTestCells();
        }

        private void dataGridViewA3_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;

            // Any header click goes to SetA3GridValues; headers with no dialog, such as the field
            // name, change nothing.
            SetA3GridValues(e.ColumnIndex);
        }
        
        private void dataGridViewA3_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView dgv = (sender as DataGridView);

            if (dgv.CurrentCell == null)
                return;

            // Only a dirty cell is handed to the grid helper; the row list passed in is not read
            // afterwards.
            if (dgv.IsCurrentCellDirty)
            {
                List<int> rows = new List<int>();
                bool success = GridControl.commitComboOrCheckBoxCell(dgv, rows);
            }
        }

        /// <summary>
        /// Remembers the start year of the edited row as the default rotation start year
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewA3_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            DataGridView dgv = (sender as DataGridView);

            // Guards against header clicks (row -1) and rows beyond the bound list before reading
            // GridDataSource.
            if (rowIndex >= 0 && rowIndex < dgv.RowCount && rowIndex < GridDataSource.Count)
            {
                if (columnIndex < 0)
                    return;

                // The row's start year becomes the default for fields that get no remembered value
                // in a later Init.
                Properties.Settings.Default.RotationStartYear = GridDataSource[rowIndex].StartYear;
            }
        }

        /// <summary>
        /// Wired to the grid's CellClick event, so it runs on every click on a cell, not only after
        /// a value change.
        /// </summary>
        private void dataGridViewA3_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (DisableDirtyStateChanged) return;

            DataGridView dataGridView = (sender as DataGridView);
            
            // With no rows bound, there is nothing to select or check.
            if (GridDataSource == null || GridDataSource.Count == 0)
                    return;

            DataGridViewCell cell;
            if (!GridControl.isValidGridRowColunmCell(dataGridView, e.RowIndex, e.ColumnIndex, out cell))
                return;

            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            //check the validity of other settings
            if (Control.ModifierKeys == Keys.Control)
            {
                // Control-click toggles the row's selection and Shift-click adds it; with any
                // modifier held the handler stops before the settings check.
                dataGridView.Rows[rowIndex].Selected = !(dataGridView.Rows[rowIndex].Selected);
            }
            else if (Control.ModifierKeys == Keys.Shift)
            {
                dataGridView.Rows[rowIndex].Selected = true;
            }
            
            if (Control.ModifierKeys != Keys.None) return;

            // A plain click selects the whole row, so a later header edit applies to this row's
            // cell in the clicked column.
            dataGridView.Rows[rowIndex].Selected = true;

            DisableDirtyStateChanged = true;

            try
            {
                string newValue = cell.Value.ToString();
                // The dictionary entries at keys 2 and 1 are the values the checks below compare
                // against; the third lookup is not used in this method.
                string filter = Lists.Data.FilterStripStr[2];
                string none = Lists.Data.ContourStr[1];
                string contoured = Lists.Data.ContourStr[2];

                // When the filter strip cell holds the key-2 value and the contour is not the
                // key-1 value, the user is told and Contoured is set back to the key-1 value.
                if (columnIndex == FilterStrips.Index && newValue.Equals(filter)
                    && !GridDataSource[rowIndex].Contoured.Equals(none))
                {
                    string message = filter + " in field filter areas require contouring.";
                    Dialogs.TopMostMessageBox.Show(Location, message);

                    GridDataSource[rowIndex].Contoured = none;
                    dataGridView.Refresh();
                }
                else if ((columnIndex == Contoured.Index) && !(newValue.Equals(none))
                    && (GridDataSource[rowIndex].FilterStrips.Equals(filter)))
                {
                    string message = filter + " in field filter strips require contouring.";
                    Dialogs.TopMostMessageBox.Show(Location, message);

                    GridDataSource[rowIndex].Contoured = none;
                    dataGridView.Refresh();
                }
                // Data is saved after every plain click, whether or not a setting was changed.
                DataAccess.Data.Save(false);
            }
            catch (Exception ex)
            {
                // Any failure, such as a null cell value, is logged with the stack trace, and the
                // flag below is still cleared.
                string msg = "Exception:  " + ex.Message + ex.StackTrace;
                Syslog.Log.WriteEntry(msg, "AddCropStep3::dataGridViewA3_CellValueChanged", Syslog.Log.Error);
            }

            DisableDirtyStateChanged = false;

        }

        private void dataGridViewA3_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = (sender as DataGridView);

            try
            {
                // The EventArgs are cast to MouseEventArgs to get the click position; a failed
                // cast ends up in the catch and is only logged.
                MouseEventArgs me = (MouseEventArgs)e;

                // Get the location of the cell the mouse is over
                DataGridView.HitTestInfo hitTestInfo = dataGridView.HitTest(me.X, me.Y);

                // If the mouse is on the top-left cell, take action
                if (hitTestInfo.Type == DataGridViewHitTestType.TopLeftHeader)
                {
                    // Each top-left click flips the flag: turning it off clears every selection
                    // and resets the tooltip, turning it on only changes the tooltip text.
                    SelectAll = !SelectAll;

                    if (!SelectAll)
                    {
                        dataGridView.TopLeftHeaderCell.ToolTipText = "Select all cells";
                        dataGridView.ClearSelection();
                        foreach (DataGridViewRow row in dataGridView.Rows)
                            row.Selected = false;

                    }
                    else
                        dataGridView.TopLeftHeaderCell.ToolTipText = "Clear selected cells";

                    return;
                }
            }
            catch (Exception exception)
            {
                Syslog.Log.WriteEntry(exception.Message, "UserControlFarm dataGridViewA3_Click()", Syslog.Log.Error);
            }
        }

        private void dataGridViewA3_Leave(object sender, EventArgs e)
        {
            DataGridView dataGridView = (sender as DataGridView);

            // Pending edits are committed first so the snapshot below sees the values the user
            // just typed.
            dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);

            // Snapshot the start year and year in rotation of every row, indexed by row, for reuse
            // when Init runs again with the same number of fields.
            lastStartYear.Clear();
            lastYearInRotation.Clear();
            for (int i = 0; i < GridDataSource.Count; ++i)
            {
                lastStartYear.Add(GridDataSource[i].StartYear);
                lastYearInRotation.Add(GridDataSource[i].YearInRotation);
            }
        }

        private void dataGridViewA3_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Every part of the control except the rotation info group opens the same help topic.
            HelpTopics.SnapPlusHelp(this, "114");
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Makes the next Init fall back to the stored start year and year 1 for every field.
        /// </summary>
        public void ResetSavedData()
        {
            lastStartYear.Clear();
            lastYearInRotation.Clear();
        }

        /// <summary>
        /// Returns false without touching the grid when the farm id is empty; otherwise it rebuilds
        /// all rows and returns true.
        /// </summary>
        public bool Init(TInputsAddStep3 myInputs)
        {
            IsInitailized = false;

            // IsInitailized was set false above, so a rejected call also blocks the soil test cell
            // setup until a valid Init.
            if (myInputs.FarmID.Equals(Guid.Empty))
                return IsInitailized;

            FarmID = myInputs.FarmID;
            MyInputs = myInputs;

            for (int i = 0; i < MyInputs.CropAbbrev.Count; i++)
            {
                Label tempLabel = new Label();
                string cropAbbrev = MyInputs.CropAbbrev[i];

                MyInputs.CropAbbrev[i] = cropAbbrev;
            }

            DisableDirtyStateChanged = false;

            GridDataSource.Clear();

            SelectedFields = new List<string>();

            // Default start year for fields with no remembered value, taken from the setting that
            // CellEndEdit and SetStartYear update.
            int lastYear = Properties.Settings.Default.RotationStartYear;

            // Forget the remembered values when the number of fields changed
            if (!this.lastStartYear.Count.Equals(myInputs.FieldNames.Count))
            {
                this.lastStartYear.Clear();
                this.lastYearInRotation.Clear();
            }

            int index = -1;
            foreach (string name in myInputs.FieldNames)
            {
                // Names with no matching field record are skipped, so the row index below counts
                // only fields that were found.
                DejaDAL.Fields fld = GetData.Data.getFieldByName(FarmID, name);
                if (fld.ID.Equals(Guid.Empty))
                    continue;
                SelectedFields.Add(name);

                //which is the last field index
                index++;

                // A field without a remembered entry gets one added, which keeps both lists as
                // long as the grid so SetA3GridValues can write to any row by index.
                if (index >= this.lastStartYear.Count)
                {
                    this.lastStartYear.Add(lastYear);
                    this.lastYearInRotation.Add(1);
                }

                TOutputsAddStep3 tOut = new TOutputsAddStep3();
 
                tOut.FieldName = name;
                tOut.StartYear = this.lastStartYear[index];
                tOut.YearInRotation = this.lastYearInRotation[index];

                // Default values
                DejaDAL.FieldPlans fp = GetData.Data.getFieldPlans(fld.farmID, fld.ID);
                // Contour and filter strip defaults come from the field's existing plan, and only
                // when its stored key exists in the lookup dictionary; otherwise the row keeps its
                // own defaults.
                if (fp != null && fp.ID != Guid.Empty)
                {
                    if (Lists.Data.ContourStr.ContainsKey(fp.Contour))
                        tOut.Contoured = Lists.Data.ContourStr[fp.Contour];

                    if (Lists.Data.FilterStripStr.ContainsKey(fp.FilterStrip))
                        tOut.FilterStrips = Lists.Data.FilterStripStr[fp.FilterStrip];
                }

                GridDataSource.Add(tOut);
            }

            // A new outer list is built, but each inner list is the same list object the caller
            // passed in.
            SoilTestDates = new List<List<string>>();
            foreach (List<string> list in myInputs.SoilTestDates)
            {
                SoilTestDates.Add(list);
            }

            // The flag is set before Bind so that the binding completion handler fills the soil
            // test cells for these rows.
            IsInitailized = true;

            Bind(myInputs.CropAbbrev);

            AddDisplayControls(groupBoxRotationInfo, tableLayoutPanel1, myInputs.CropAbbrev);

            return IsInitailized;

        }

        /// <summary>
        /// Rebinds the grid to a fresh BindingSource over GridDataSource; returns false if any step
        /// throws.
        /// </summary>
        private bool Bind(List<string> cropAbbrev)
        {
            bool success = true;
            try
            {
                dataGridViewA3.AutoGenerateColumns = false;
                dataGridViewA3.DataBindings.Clear();

                // Clearing the data source first makes the grid drop the old rows before the
                // rebuilt list is attached.
                dataGridViewA3.DataSource = null;
                BindingSource bsGridTypes = new BindingSource();
                bsGridTypes.DataSource = GridDataSource;
                dataGridViewA3.DataSource = bsGridTypes;

                // Year in rotation can't exceed the crop count; for example 4 crops allow 1
                // through 4.
                YearInRotation.Maximum = cropAbbrev.Count;
            }
            catch
            {
                success = false;
            }
            return success;
        }

        #endregion
        #region Selection

        /// <summary>
        /// Wired to the Click of the hidden checkbox button; it clears the selection and the
        /// select-all flag.
        /// </summary>
        private void checkBoxFieldsDeselect_CheckedChanged(object sender, EventArgs e)
        {
            //unselect all cells
            SelectAll = false;
            DataGridView dataGridView = this.dataGridViewA3;
            dataGridView.ClearSelection();
            foreach (DataGridViewRow row in dataGridView.Rows)
                row.Selected = false;

        }

        #endregion

        /// <summary>
        /// Same contour and filter strip check as the click handler, but based on the grid's
        /// current cell address and value instead of event arguments.
        /// </summary>
        private void checkContourInFieldSettings(DataGridView dgv)
        {
            string filter = Lists.Data.FilterStripStr[2];
            string none = Lists.Data.ContourStr[1];
            string contoured = Lists.Data.ContourStr[2];

            try
            {
                //check the validity of other settings
                if (dgv.CurrentCellAddress.X == FilterStrips.Index && dgv.CurrentCell.Value.Equals(filter) 
                    && !GridDataSource[dgv.CurrentCellAddress.Y].Contoured.Equals(none))
                {
                    string message = filter + " in field filter areas require contouring.";
                    Dialogs.TopMostMessageBox.Show(Location, message);

                    GridDataSource[dgv.CurrentCellAddress.Y].Contoured = none;
                    dgv.Refresh();
                }
                else if ((dgv.CurrentCellAddress.X == Contoured.Index) && !(dgv.CurrentCell.Value.Equals(none))
                    && (GridDataSource[dgv.CurrentCellAddress.Y].FilterStrips.Equals(filter)))
                {
                    string message = filter + " in field filter strips require contouring.";
                    Dialogs.TopMostMessageBox.Show(Location, message);

                    GridDataSource[dgv.CurrentCellAddress.Y].Contoured = none;
                    dgv.Refresh();
                }
                DataAccess.Data.Save(false);
            }
            catch (Exception ex)
            {
                // The log text includes the current cell value so the failing setting can be
                // traced.
                string msg = "Problem with Rotation Wizard update field " + filter + " setting "
                    + dgv.CurrentCell.Value + ": " + ex.Message + ex.StackTrace;
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Owner draw handler for grid combo boxes that paints each item and shows the highlighted
        /// item's full text as a tooltip.
        /// </summary>
        private void cmb_DrawItem(object sender, DrawItemEventArgs e)
        {
            //If the incoming index is less than 0 kick out
            if (e.Index < 0)
                return;

            //Get the associated combo 
            ComboBox cmb = sender as ComboBox;

            //Get the string from the combo box.
            String text = cmb.GetItemText(cmb.Items[e.Index]);

            //Draw the background.
            e.DrawBackground();

            //Create a brush using the item's forecolor.
            using (SolidBrush brush = new SolidBrush(e.ForeColor))
            {
                //Draw the text.
                e.Graphics.DrawString(text, e.Font, brush, e.Bounds);
            }

            //Check to see if the item is selected
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                //Compute the spot relative to the item for the tooltip
                int x = e.Bounds.X + (e.Bounds.Width / 2);
                // The tooltip sits centred over the item and half an item height above it; bounds
                // at X 0, Y 20, width 90, height 16 give the point (45, 12).
                int y = e.Bounds.Y - (e.Bounds.Height / 2);

                //Draw the tooltip
                toolTip1.Show(text, cmb, x, y);
            }
            else
            {
                //Hide the tooltip if the
                //item is not selected.  
                toolTip1.Hide(cmb);
            }

            //Draw the focus rect
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Switches combo box editors to owner draw so cmb_DrawItem can add tooltips to the
        /// drop-down items.
        /// </summary>
        private void dataGridViewA3_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is ComboBox)
            {
                //We must first cast the editing control to a Combo Box
                ComboBox comboBox = e.Control as ComboBox;

                //Assign a new draw mode
                comboBox.DrawMode = DrawMode.OwnerDrawFixed;

                //Remove any draw event handlers
                comboBox.DrawItem -= new DrawItemEventHandler(cmb_DrawItem);

                //Reassign the draw event handler.
                comboBox.DrawItem += new DrawItemEventHandler(cmb_DrawItem);
            }
        }

        /// <summary>
        /// Puts "ALL" one letter per line in the top-left header, which acts as the select-all
        /// toggle, and sets italic for the field name header and bold for the others.
        /// </summary>
        private void SetGridHeaders()
        {
            DataGridView myDgv = this.dataGridViewA3;

            myDgv.TopLeftHeaderCell.Value = "A\r\nL\r\nL";
            myDgv.TopLeftHeaderCell.ToolTipText = "Select all cells";

            //some headers are not bolded
            for (int colIdx = 0; colIdx < myDgv.ColumnCount; colIdx++)
            {
                if (colIdx == FieldName.Index)
                {
                    myDgv.Columns[colIdx].HeaderCell.Style.Font = new Font(myDgv.DefaultCellStyle.Font, FontStyle.Italic);
                    continue;
                }

                myDgv.Columns[colIdx].HeaderCell.Style.Font = new Font(myDgv.DefaultCellStyle.Font, FontStyle.Bold);
            }
        }
        
        #region Local Helpers
        /// <summary>
        /// Replaces each row's soil test date cell based on how many dates that row has and stores
        /// the first date in the row data.
        /// </summary>
        private void loadA3GridSoilTestCells()
        {
            if (!IsInitailized) return;

            // Rows are paired with SoilTestDates by position, so both lists must have the same
            // order and at least as many entries as GridDataSource.
            IsInitailized = true;

            int rowIndex = -1;
            foreach (TOutputsAddStep3 data in GridDataSource)
            {
                // SoilTestDates is where LastTestDate is stored
                rowIndex += 1;
                DataGridViewRow row = dataGridViewA3.Rows[rowIndex];

                string lastTestDate = "";
                // More than one date gives an editable drop-down of all dates with the first one
                // preselected.
                if (SoilTestDates[rowIndex].Count > 1)
                {
                    List<string> dates = SoilTestDates[rowIndex];
                    lastTestDate = (dates.Count > 0) ? dates[0] : "";
                    if (dates.Count > 1)
                    {
                        DataGridViewComboBoxCell cboLastTestDate = new DataGridViewComboBoxCell();
                        GridControl.SetComboBoxCell(ref cboLastTestDate);
                        cboLastTestDate.AutoComplete = false;
                        cboLastTestDate.MaxDropDownItems = 10;
                        foreach (string cb in dates) cboLastTestDate.Items.Add(cb);

                        GridControl.ReplaceCell(row, SoilTestDate.Index, cboLastTestDate);
                        GridDataSource[rowIndex].SoilTestDate = lastTestDate;
                    }
                    else
                    {
                        DataGridViewTextBoxCell txtLastTestDate = new DataGridViewTextBoxCell();
                        GridControl.ReplaceCell(row, SoilTestDate.Index, txtLastTestDate);
                        row.Cells[SoilTestDate.Index].ReadOnly = true;
                        GridDataSource[rowIndex].SoilTestDate = lastTestDate;
                    }
                }
                else if (SoilTestDates[rowIndex].Count == 1)
                {
                    List<string> dates = SoilTestDates[rowIndex];
                    lastTestDate = (dates.Count > 0) ? dates[0] : "";
                    DataGridViewTextBoxCell txtLastTestDate = new DataGridViewTextBoxCell();
                    GridControl.ReplaceCell(row, SoilTestDate.Index, txtLastTestDate);
                    row.Cells[SoilTestDate.Index].ReadOnly = true;
                    GridDataSource[rowIndex].SoilTestDate = lastTestDate;
                }
                else
                {
                    // No dates give a read-only text cell and an empty soil test date.
                    DataGridViewTextBoxCell txtLastTestDate = new DataGridViewTextBoxCell();
                    GridControl.ReplaceCell(row, SoilTestDate.Index, txtLastTestDate);
                    row.Cells[SoilTestDate.Index].ReadOnly = true;
                    GridDataSource[rowIndex].SoilTestDate = lastTestDate;
                }
            }
        }

        /// <summary>
        /// Asks for a start year within 16 years either side of the stored one; for example a
        /// stored 2020 allows 2004 to 2036. Returns -1 on cancel.
        /// </summary>
        private int SetStartYear()
        {
            int result = -1;

            int lowerLimit = DateTimeUtil.getCropYear();
            int range = 16;

            int currentYear = Properties.Settings.Default.RotationStartYear;
            int min = currentYear - range;
            int max = currentYear + range;

            Dialogs.DialogNumericUpDown dialog = new Dialogs.DialogNumericUpDown("Set the rotation start year", "Type or select the start year...", min, max, lowerLimit, 0);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                result = dialog.getIntegerResult();
                //for reset later
                Properties.Settings.Default.RotationStartYear = result;
            }
            dialog.Dispose();
            dialog = null;
            return result;
        }
        /// <summary>
        /// Offers 1 up to the crop count from the last Init; returns -1 on cancel.
        /// </summary>
        private int SetYearInRotation()
        {
            int result = -1;
            int stepMax = MyInputs.CropAbbrev.Count;
            Dialogs.DialogNumericUpDown dialog = new Dialogs.DialogNumericUpDown("Set the initial year in rotation", "Type or select the initial year in rotation...", 1, stepMax, 1, 0);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                result = dialog.getIntegerResult();
            }
            dialog.Dispose();
            dialog = null;
            return result;

        }

        /// <summary>
        /// The dialog offers 1 to 4 rotations; returns -1 on cancel.
        /// </summary>
        private int SetNumberOfRotations()
        {
            int result = -1;
            Dialogs.DialogNumericUpDown dialog = new Dialogs.DialogNumericUpDown("Set the number of rotations", "Type or select the number of rotations...", 1, 4, 1, 0);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                result = dialog.getIntegerResult();
            }
            dialog.Dispose();
            dialog = null;
            return result;

        }

        /// <summary>
        /// Offers the contour column's current items and returns an empty string on cancel, which
        /// SetA3GridValues treats as no change.
        /// </summary>
        private string SetContoured()
        {
            string result = "";
            List<string> values = new List<string>();

            foreach (string item in Contoured.Items)
                values.Add(item);
            
            Dialogs.DialogComboBox dialog = new Dialogs.DialogComboBox("Set the field contour type", "Select the contour type...", values, false);
            
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                result = dialog.getResult();
            }
            dialog.Dispose();
            dialog = null;
            return result;

        }

        private string SetFilterStrips()
        {
            string result = "";
            List<string> values = new List<string>();
            
            foreach (string item in FilterStrips.Items)
                values.Add(item);
            
            Dialogs.DialogComboBox dialog = new Dialogs.DialogComboBox("Set the field filter strip type", "Select the filter strip type...", values, false);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                result = dialog.getResult();
            }
            dialog.Dispose();
            dialog = null;
            return result;

        }
        
        /// <summary>
        /// Returns the index of the named column, or -1 when no column has that name.
        /// </summary>
        private int GetColumnIndex(string colName)
        {
            DataGridView dv = this.dataGridViewA3;

            int resultIndex = -1;
            try
            {
                resultIndex = dataGridViewA3.Columns[colName].Index;
            }
            catch
            {
                resultIndex = -1;
            }
            return resultIndex;
        }

        /// <summary>
        /// Runs the dialog for the clicked column and writes the result into every selected cell of
        /// that column only; other selected cells keep their values.
        /// </summary>
        private void SetA3GridValues(int cc)
        {
            DataGridView dv = this.dataGridViewA3;

            if (cc < 0 || cc >= dv.Columns.Count)
                return;

            int resultInt = -1;
            string resultStr = "";

            if (cc == StartYear.Index)
                resultInt = SetStartYear();
            else if (cc == YearInRotation.Index)
                resultInt = SetYearInRotation();
            else if (cc == NumberOfRotations.Index)
                resultInt = SetNumberOfRotations();
            else if (cc == Contoured.Index)
                resultStr = SetContoured();
            else if (cc == FilterStrips.Index)
                resultStr = SetFilterStrips();

            // The integer dialogs return -1 on cancel and string dialogs return an empty string,
            // so these checks skip writing when the user cancels.
            if (resultInt >= 0)
            {
                //save results if they are before
                foreach (DataGridViewCell cell in dv.SelectedCells)
                {
                    if (cell.ColumnIndex.Equals(cc))
                    {
                        cell.Value = resultInt;
                        //save value for later
                        if (cc.Equals(StartYear.Index)) this.lastStartYear[cell.RowIndex] = resultInt;
                        if (cc.Equals(YearInRotation.Index)) this.lastYearInRotation[cell.RowIndex] = resultInt;
                    }
                }
            }
            else if (resultStr.Length > 0)
            {
                foreach (DataGridViewCell cell in dv.SelectedCells)
                {
                    if (cell.ColumnIndex.Equals(cc)) cell.Value = resultStr;
                }
            }

        }

        /// <summary>
        /// Rebuilds the rotation info strip: one fixed 85-pixel column per crop, numbers in the
        /// first row and crop abbreviations in the second.
        /// </summary>
        private void AddDisplayControls(GroupBox gb, TableLayoutPanel tp, List<string> cropAbbrev)
        {
            int width = 85;
            int cellPadding = 2;

            tp.SuspendLayout();
            // The panel is hidden and layout suspended while controls are cleared and re-added,
            // then both are restored at the end.
            tp.Visible = false;

            tp.Controls.Clear();
            tp.ColumnCount = cropAbbrev.Count;
            tp.RowCount = 2;
            tp.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
            tp.AutoSize = true;
            tp.ColumnStyles.Clear();
            // Width is columns times cell width plus padding, plus a margin; 3 crops give 3 × 87 +
            // 8 = 269 pixels and a group box of 289.
            tp.Width = (cropAbbrev.Count * (width + cellPadding)) + (4 * cellPadding);
            gb.Width = tp.Width + 20;

            //Styles
            for (int i = 0; i < cropAbbrev.Count; i++)
            {
                ColumnStyle cs = new ColumnStyle(SizeType.Absolute, width);
                tp.ColumnStyles.Add(cs);

                // Labels fill the table row by row, so the first loop's numbers take the top row
                // and the second loop's names the bottom row.
                Label lbl = new Label();
                lbl.Text = (i+1).ToString();
                tp.Controls.Add(lbl);
            }

            for (int i = 0; i < cropAbbrev.Count; i++)
            {
                Label lbl = new Label();
                lbl.Text = cropAbbrev[i];
                // Longer names get a smaller font: more than 12 characters use 8 pt, 10 to 12 use
                // 9 pt, and shorter ones 10 pt.
                if (lbl.Text.Length > 12)
                    lbl.Font = new Font("Arial", 8);
                else if (lbl.Text.Length > 9)
                    lbl.Font = new Font("Arial", 9);
                else
                    lbl.Font = new Font("Arial", 10);

                tp.Controls.Add(lbl);
            }

            tp.ResumeLayout();
            tp.Visible = true;
        }


        #endregion



        /// <summary>
        /// Returns new row objects filled by Classes.CopyTo, in a list separate from the one bound
        /// to the grid.
        /// </summary>
        public List<TOutputsAddStep3> getResults()
        {
            List<TOutputsAddStep3> result = new List<TOutputsAddStep3>();
            foreach (TOutputsAddStep3 data in GridDataSource)
            {
                TOutputsAddStep3 temp = new TOutputsAddStep3();
                Classes.CopyTo(data, temp);
                result.Add(temp);
            }
            return result;
        }

        private void groupBoxRotationInfo_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The rotation info group has its own help topic, separate from the one used by the
            // rest of the control.
            string helpID = "660";
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, helpID);
        }
    }
}
