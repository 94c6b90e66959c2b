/*
 * Shows the problem records of one collection in an editable grid and keeps each grid row tied to
 * its database record. Init loads the records, keeps those whose field is active and whose problem
 * code is known, wraps each in a TFieldProblems row and binds the list to the grid. Edits made in
 * the grid write straight through the wrapper into the record. The add, delete and note actions
 * change the database at once. On closing, the field of each row flagged as changed is gathered
 * into ChangedFields for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SnapPlusV2.FieldChannelGully
{
    public partial class ManageFieldProblems : Form
    {
        /// <summary>
        /// Set once by the constructor; Init uses it to select which problem records to load.
        /// </summary>
        Guid collectionID;

        /// <summary>
        /// Grid row wrapper: most properties read and write the wrapped FieldProblems record, so a
        /// cell edit changes that record object directly, and IsChanged records that the row was
        /// touched.
        /// </summary>
        public class TFieldProblems
        {
            private SnapPlus.DejaDAL.FieldProblems _theproblems;
            /// <summary>
            /// The constructor creates a blank record, so the getters below have a record to read
            /// before Init assigns the real one.
            /// </summary>
            public SnapPlus.DejaDAL.FieldProblems theProblem { get { return _theproblems; } set { _theproblems = value; } }
            public SnapPlus.DejaDAL.Fields field { get; set; }

            public bool IsChanged { get; set; }
            public string FieldName { get; set; }
            public string AlphaNumericName { get; set; }
            private string _problem = "";
            public string Problem
            {
                // Display text comes from the record's code whenever MyFieldProblemsStr knows it;
                // the last text set is only a fallback for unknown codes.
                get
                {
                    if (SnapPlus.Utility.Lists.Data.MyFieldProblemsStr.ContainsKey(theProblem.ProblemCode))
                        return SnapPlus.Utility.Lists.Data.MyFieldProblemsStr[theProblem.ProblemCode];
                    else
                        return _problem;
                }
                set
                {
                    // Blank input is ignored. Because _problem starts empty, the first non-blank
                    // assignment always sets IsChanged, which is why callers reset the flag
                    // afterwards.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        if (!_problem.Equals(value))
                            IsChanged = true;
                        _problem = value;
                        // The code is updated only when the text is a key of MyFieldProblems;
                        // unknown text changes the fallback string but leaves the code as it was.
                        if (SnapPlus.Utility.Lists.Data.MyFieldProblems.ContainsKey(value))
                            theProblem.ProblemCode = SnapPlus.Utility.Lists.Data.MyFieldProblems[value];
                    }
                }
            }
            public int StartYear
            {
                get { return theProblem.StartYear; }
                set
                {
                    // Years outside 1981 to 2099 are dropped silently; for example, setting 1975
                    // leaves the record's previous start year in place.
                    if (value >= 1981 && value <= 2099)
                    {
                        if (!theProblem.StartYear.Equals(value))
                            IsChanged = true;
                        theProblem.StartYear = value;
                    }
                }
            }
            private string _fixedyearStr = "";
            public string FixedYear
            {
                get
                {
                    // A stored 0 means not yet fixed and shows as an empty cell.
                    if (theProblem.FixedYear.Equals(0))
                        return "";
                    else
                        return theProblem.FixedYear.ToString();
                }
                set
                {
                    int n = 0;
                    bool t = Int32.TryParse(value, out n);
                    // Anything non-numeric, earlier than StartYear or later than 2099 becomes 0.
                    // For example, with StartYear 2010, "2008" stores 0 and "2015" stores 2015.
                    // This setter never sets IsChanged.
                    if (!t || n < StartYear || n > 2099)
                    {
                        _fixedyearStr = "";
                        theProblem.FixedYear = 0;
                    }
                    else
                    {
                        _fixedyearStr = value;
                        theProblem.FixedYear = n;
                    }
                }
            }
            /// <summary>
            /// Notes pass straight through to the record, so setting them here also changes the
            /// record.
            /// </summary>
            public string Notes { get { return theProblem.Notes; } set { theProblem.Notes = value; } }
            public string NotesRtf { get { return theProblem.NotesRtf; } set { theProblem.NotesRtf = value; } }

            public TFieldProblems()
            {
                theProblem = new SnapPlus.DejaDAL.FieldProblems();
                field = new SnapPlus.DejaDAL.Fields();
                IsChanged = false;

                // An empty string fails the parse, so this sets the blank record's FixedYear to 0.
                FixedYear = "";
            }
        }

        /// <summary>
        /// Rebuilt by Init; the handlers index it with grid row numbers.
        /// </summary>
        public SnapPlus.Utility.MySortableBindingList<TFieldProblems> GridDataSource { get; set; }

        /// <summary>
        /// Refreshed from the active field list each time a row is added, and offered both in the
        /// Field Name combo and in the add dialog.
        /// </summary>
        public List<string> theFieldNames = new List<string>();
        public List<string> theProblems = new List<string>();
        /// <summary>
        /// Filled only in FormClosing; it may hold the same field more than once when several
        /// changed rows share a field.
        /// </summary>
        public List<SnapPlus.DejaDAL.Fields> ChangedFields = new List<SnapPlus.DejaDAL.Fields>();
        //====================================================================

        public ManageFieldProblems(Guid ID)
        {
            InitializeComponent();

            // Gives the Close button the first focus, so the grid, which starts editing as soon as
            // a cell is entered, does not get focus first.
            this.ActiveControl = buttonClose;

            collectionID = ID;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ManageFieldProblems_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Builds a new row list each time it runs; the old binding is cleared first so the grid
        /// never shows the previous list while the new one is built.
        /// </summary>
        private void Init()
        {
            dataGridView1.DataBindings.Clear();
            dataGridView1.DataSource = null;
            FieldName.DataSource = null;

            GridDataSource = new SnapPlus.Utility.MySortableBindingList<TFieldProblems>();
            List<SnapPlus.DejaDAL.FieldProblems> theProblems = SnapPlus.GetData.Data.getFieldProblemsByID(collectionID);
            foreach (SnapPlus.DejaDAL.FieldProblems f in theProblems)
            {
                SnapPlus.DejaDAL.Fields aField = SnapPlus.GetData.Data.getFieldByID(f.farmID, f.fieldID);
                // Records whose field is inactive or whose problem code has no display text are
                // left out of the grid, but they are not deleted.
                if (aField.IsActive && SnapPlus.Utility.Lists.Data.MyFieldProblemsStr.ContainsKey(f.ProblemCode))
                {
                    if (string.IsNullOrWhiteSpace(f.Notes)) f.Notes = "";
                    // Rich-text notes that are blank or lack the "{\rtf" header are rebuilt from
                    // the plain notes, so the note editor always gets RTF.
                    if (string.IsNullOrWhiteSpace(f.NotesRtf) || !f.NotesRtf.StartsWith("{\\rtf")) f.NotesRtf = SnapPlus.Utility.Controls.GetRtfFormatting(f.Notes);

                    TFieldProblems row = new TFieldProblems();
                    row.theProblem = f;
                    row.field = aField;
                    row.IsChanged = false;
                    row.FieldName = aField.Name;
                    row.AlphaNumericName = aField.AlphaNumericName;
                    row.Problem = SnapPlus.Utility.Lists.Data.MyFieldProblemsStr[f.ProblemCode];
                    // These go through the validating setters. A stored fixed year earlier than
                    // the start year is cleared to 0; for example, start 2012 and fixed 2010 gives
                    // "2010", which is below 2012, so 0 is stored.
                    row.StartYear = f.StartYear;
                    row.FixedYear = f.FixedYear.ToString();
                    row.Notes = f.Notes;
                    row.NotesRtf = f.NotesRtf;
                    // Needed because the Problem setter above always marks the row changed when it
                    // is first loaded.
                    row.IsChanged = false;
                    GridDataSource.Add(row);
                }
            }
            dataGridView1.DataBindings.Clear();
            dataGridView1.DataSource = null;

            //==================================================================
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = GridDataSource;
            // Only the designer columns are shown, each bound through its DataPropertyName to a
            // TFieldProblems property.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = bindingSource;

            //==================================================================

            theFieldNames = SnapPlus.GetData.Data.fillActiveFieldsList(Guid.Empty);
            FieldName.DataSource = theFieldNames;

            // The list of problem choices for the Problem combo column, also passed to the add
            // dialog.
            this.theProblems = SnapPlus.Utility.Lists.Data.GetValueList(SnapPlus.Utility.Lists.Data.MyFieldProblems);
            Problem.DataSource = this.theProblems;
        }

        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click anywhere opens the row menu; a left-click on a Notes cell opens the
            // note editor. RowIndex >= 0 keeps header clicks out.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                CellRightMouse_Click(sender, e);
            }
            else if (e.ColumnIndex.Equals(FieldNotes.Index) && e.RowIndex >= 0)
            {
                int r = e.RowIndex;
                int c = e.ColumnIndex;

                if (string.IsNullOrWhiteSpace(GridDataSource[r].NotesRtf) || !GridDataSource[r].NotesRtf.StartsWith("{\\rtf"))
                    GridDataSource[r].NotesRtf = SnapPlus.Utility.Controls.GetRtfFormatting(GridDataSource[r].Notes);
                string theNote = GridDataSource[r].NotesRtf;
                SnapPlusV2.Dialogs.DialogEditNotes notes = new SnapPlusV2.Dialogs.DialogEditNotes();
                notes.SetTitle("Set Field Notes");
                notes.SetHeader("Enter or edit field notes.");
                notes.SetNoteRtf(theNote);

                // Clears the current cell so that no grid cell stays in edit mode while the modal
                // editor is open.
                dataGridView1.CurrentCell = null;
                DialogResult dr = notes.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    // The wrapper's Notes properties pass through to the same record, so both
                    // pairs of assignments reach one object; the note is saved at once rather than
                    // at close.
                    GridDataSource[r].Notes = notes.GetNotePlain();
                    GridDataSource[r].NotesRtf = notes.GetNote();
                    GridDataSource[r].theProblem.Notes = notes.GetNotePlain();
                    GridDataSource[r].theProblem.NotesRtf = notes.GetNote();

                    SnapPlus.DataAccess.Data.Save(false);
                }
                notes.Dispose();
            }
        }

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int c = e.ColumnIndex;
            int r = e.RowIndex;
            int num = -1;
            DataGridView theGrid = sender as DataGridView;

            // Only the Start year column is checked. The typed value must parse and lie in 1981 to
            // 2099, and it must not be later than a recorded fixed year above 1981.
            TFieldProblems fp = GridDataSource[r];

            bool ok = true;

            if (c.Equals(StartYear.Index))
            {
                int fixedYear = GridDataSource[r].theProblem.FixedYear;
                if (!Int32.TryParse(e.FormattedValue.ToString(), out num))
                    ok = false;
                else if (fixedYear > 1981 && num > fixedYear)
                    ok = false;
                else if (num < 1981 || num > 2099)
                    ok = false;
                else if (num < 1981 || num > 2099)
                    ok = false;
            }

            // CancelEdit puts the cell back to its earlier value instead of keeping focus in the
            // cell. For example, with a fixed year of 2015, typing 2018 reverts the cell.
            if (!ok)
                theGrid.CancelEdit();
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView theGrid = sender as DataGridView;
            // This event can fire before any rows are bound; these checks stop the indexing below
            // from running on an empty list or on bad indices.
            if (GridDataSource == null || GridDataSource.Count.Equals(0))
                return;
            if (!SnapPlus.Utility.GridControl.isValidGridRowColunm(theGrid, e.RowIndex, e.ColumnIndex, GridDataSource.Count))
                return;

            int r = e.RowIndex;
            if (r >= 0 && r < GridDataSource.Count)
            {
                GridDataSource[r].IsChanged = true;
            }
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Suppresses grid data errors, such as a combo value missing from its list, without
            // showing any message.
            e.ThrowException = false;
            e.Cancel = false;
        }

        private void buttonFieldAdd_Click(object sender, EventArgs e)
        {
            AddCurrentGridRow();
        }

        private void buttonFieldDelete_Click(object sender, EventArgs e)
        {
            DeleteCurrentGridRow();
        }

        /// <summary>
        /// Column Tag holds the last SortOrder applied. A click on Field Name sorts by the hidden
        /// AlphaNumericName column but shows the sort arrow on Field Name.
        /// </summary>
        private void dataGridViewFields_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView theGrid = (DataGridView)sender;
            if (theGrid.Rows.Count <= 0)
                return;

            //=========================================
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
            }
            else
            {
                //=====================================
                if (theGrid.Rows.Count <= 1)
                    // cant sort SortableBinding list if only one row
                    return;

                int colNum = e.ColumnIndex;
                if (colNum < 0)
                    //clicked on the row header, not a column
                    return;

                string header = theGrid.Columns[colNum].HeaderText;
                if (theGrid.Columns[colNum].SortMode.Equals(DataGridViewColumnSortMode.NotSortable))
                {
                    MessageBox.Show(header + " is not a sortable column");
                    return;
                }

                // Redirects the sort to the sort-name column so that names sort by
                // AlphaNumericName instead of by their displayed text.
                if (colNum == FieldName.Index)
                {
                    colNum = AlphaNumericName.Index;
                    theGrid.Columns[colNum].SortMode = DataGridViewColumnSortMode.Automatic;
                }

                try
                {
                    SortOrder sortType = System.Windows.Forms.SortOrder.None;
                    if (theGrid.Columns[colNum].SortMode == DataGridViewColumnSortMode.Automatic)
                    {
                        SnapPlus.Utility.Controls.setWaitCursor();
                        // No Tag gives Descending, and the flip below turns it into Ascending. So
                        // the first click sorts ascending and later clicks alternate: Ascending is
                        // stored, flipped to Descending, and so on.
                        if (theGrid.Columns[colNum].Tag == null)
                            sortType = System.Windows.Forms.SortOrder.Descending;
                        else if (theGrid.Columns[colNum].Tag.Equals(SortOrder.Ascending))
                            sortType = System.Windows.Forms.SortOrder.Ascending;
                        else
                            sortType = System.Windows.Forms.SortOrder.Descending;

                        if (e.ColumnIndex == colNum || colNum == AlphaNumericName.Index)
                        {
                            if (sortType == SortOrder.Ascending)
                                sortType = SortOrder.Descending;
                            else
                                sortType = SortOrder.Ascending;
                        }

                        switch (sortType)
                        {
                            case System.Windows.Forms.SortOrder.Ascending:
                                theGrid.Sort(theGrid.Columns[colNum], System.ComponentModel.ListSortDirection.Ascending);
                                theGrid.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                                break;
                            case System.Windows.Forms.SortOrder.Descending:
                                theGrid.Sort(theGrid.Columns[colNum], System.ComponentModel.ListSortDirection.Descending);
                                theGrid.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                                break;
                            case System.Windows.Forms.SortOrder.None:
                                break;
                        }
                    }
                    // Stores the direction just used so the next click on this column reverses it.
                    theGrid.Columns[colNum].Tag = sortType;
                }
                catch (Exception ex)
                {
                    SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, theGrid.Name + "_ColumnHeaderMouseClick", SnapPlus.Logging.Syslog.Log.Error);
                }

                // Runs even after a logged exception, so the wait cursor is always cleared.
                SnapPlus.Utility.Controls.restoreDefaultCursor();
            }
        }

        private void CellRightMouse_Click(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                DataGridView view = sender as DataGridView;
                ContextMenu cm = new ContextMenu();

                MenuItem add = new MenuItem("Add row");
                MenuItem line3 = new MenuItem("-------------------");
                MenuItem delete = new MenuItem("Delete row");
                MenuItem delSelected = new MenuItem("Delete selected rows");
                MenuItem line7 = new MenuItem("-------------------");
                MenuItem canc = new MenuItem("Cancel");

                add.Click += new EventHandler(mnuAdd_Click);
                delete.Click += new EventHandler(mnuDelete_Click);
                delSelected.Click += new EventHandler(mnuDeleteSelected_Click);

                // With several rows selected the menu offers no Add. Otherwise the clicked row
                // becomes current, so "Delete row" acts on the row under the mouse.
                if (view.SelectedRows.Count > 1)
                    //do not include add
                    cm.MenuItems.AddRange(new MenuItem[] { delete, delSelected, line7, canc });
                else
                {
                    cm.MenuItems.AddRange(new MenuItem[] { add, line3, delete, line7, canc });
                    int r = e.RowIndex;
                    if (r >= 0)
                        view.CurrentCell = view.Rows[r].Cells[0];
                }
                //show the context menu
                cm.Show(view, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// The menu actions save straight away, unlike the toolbar buttons, which call the same
        /// helpers without saving.
        /// </summary>
        private void mnuAdd_Click(object sender, EventArgs e)
        {
            AddCurrentGridRow();
            SnapPlus.DataAccess.Data.Save(false);
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
            DeleteCurrentGridRow();
            SnapPlus.DataAccess.Data.Save(false);
        }

        private void mnuDeleteSelected_Click(object sender, EventArgs e)
        {
            DataGridView grid = dataGridView1;
            List<int> rowIndex = new List<int>();
            foreach (DataGridViewRow r in grid.SelectedRows)
            {
                if (r.Index >= 0 && r.Index < grid.RowCount)
                    rowIndex.Add(r.Index);
            }
            // Rows are deleted from the highest index down, so earlier removals don't shift the
            // rows still waiting. For example, selected rows 1 and 3 are deleted as 3 then 1.
            rowIndex.Sort();

            for (int i = rowIndex.Count - 1; i >= 0; i--)
            {
                grid.CurrentCell = grid.Rows[rowIndex[i]].Cells[0];
                DeleteCurrentGridRow();
            }
            SnapPlus.DataAccess.Data.Save(false);
        }

        private void AddCurrentGridRow()
        {
            theFieldNames = SnapPlus.GetData.Data.fillActiveFieldsList(Guid.Empty);

            // The dialog gets the current year, the fresh field names and the problem list.
            DialogAddProblem theDialog = new DialogAddProblem(theFieldNames, theProblems, System.DateTime.Now.Year);
            DialogResult dr = theDialog.ShowDialog();

            // A dialog error is logged and ends the add, whatever button closed the dialog.
            if (theDialog.IsError())
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(theDialog.ErrorMessage, "", SnapPlus.Logging.Syslog.Log.Error);
                return;
            }

            if (dr == DialogResult.OK)
            {
                //==============================================
                //enter new problem
                SnapPlus.DejaDAL.Fields field = SnapPlus.GetData.Data.getFieldByName(Guid.Empty, theDialog.FieldName);
                SnapPlus.DejaDAL.FieldRestrictions Restr = SnapPlus.GetData.Data.getFieldRestrictions(field.farmID, field.ID);

                // A problem text missing from MyFieldProblems leaves the code at 0.
                int pCode = 0;
                if (SnapPlus.Utility.Lists.Data.MyFieldProblems.ContainsKey(theDialog.Problem))
                    pCode = SnapPlus.Utility.Lists.Data.MyFieldProblems[theDialog.Problem];

                SnapPlus.DejaDAL.FieldProblems aProblem = new SnapPlus.DejaDAL.FieldProblems();
                aProblem.farmID = field.farmID;
                aProblem.fieldID = field.ID;
                aProblem.mapRestrictionID = Guid.Empty;
                aProblem.ProblemCode = pCode;
                aProblem.StartYear = theDialog.StartYear;
                aProblem.Notes = "";
                aProblem.NotesRtf = SnapPlus.Utility.Controls.GetRtfFormatting(aProblem.Notes);
                aProblem.FixedYear = 0;
                // A false result is reported as a possible duplicate, and then no grid row is
                // added.
                bool ok = SnapPlus.UpdateData.Data.AddToList(aProblem, true);

                if (!ok)
                {
                    MessageBox.Show("Possible duplicate record");
                    return;
                }
                TFieldProblems row = new TFieldProblems();
                row.theProblem = aProblem;
                row.field = field;
                // Flagged so that this field is reported in ChangedFields when the form closes.
                row.IsChanged = true;
                row.AlphaNumericName = field.AlphaNumericName;
                row.FieldName = field.Name;
                row.FixedYear = "";
                row.Notes = "";
                row.NotesRtf = aProblem.NotesRtf;
                row.Problem = SnapPlus.Utility.Lists.Data.MyFieldProblemsStr[aProblem.ProblemCode];
                row.StartYear = aProblem.StartYear;
                int rowCount = dataGridView1.Rows.Count;
                GridDataSource.Add(row);

                dataGridView1.Refresh();
            }
        }

        private void DeleteCurrentGridRow()
        {
            if (dataGridView1.CurrentRow == null)
                return;

            int r = dataGridView1.CurrentRow.Index;

            // The wrapper is read before the grid row is removed, because afterwards index r would
            // point at a different item.
            TFieldProblems fp = GridDataSource[r];

            SnapPlus.Utility.GridControl.DeleteCurrentRow(ref dataGridView1);

            //actualy delete record from database
            SnapPlus.UpdateData.Data.DeleteFromDatabase(fp.theProblem, true);
        }

        private void ManageFieldProblems_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string section = "339";
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, section);
        }

        private void ManageFieldProblems_FormClosing(object sender, FormClosingEventArgs e)
        {
            //save all affected fields for updating

            GridDataSource.ToList().FindAll(f => f.IsChanged).ForEach(f => ChangedFields.Add(f.field));
        }
    }
}
