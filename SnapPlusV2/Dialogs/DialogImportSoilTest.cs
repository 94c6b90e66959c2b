/*
 * Loads soil test rows from a delimited text file or a spreadsheet into an editable grid for the
 * current farm, marks bad cells, and writes the rows into the farm's fields, soil tests and soil
 * samples. On Load the lists are created, Init reads the current farm and binds the grid to
 * GridDataSource, SelectImportFile parses the chosen file, and validateData runs as a preview.
 * While the user edits, CellValidating and validateCell check single cells, and GetDifferences and
 * ShowDifferences recompute each row's validCell flags and colour the cells. Import runs
 * validateData, then getCountyName, then addFields, addUpdateSoilTests and addUpdateSoilSamples in
 * that order, because each step looks up records that the step before it created. Every handler
 * treats a grid row index as the index of the same record in GridDataSource, and MultiEdit sets
 * DisableValidation so its own writes skip the per-cell checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static SnapPlus.DataAccess;
using SnapPlus.DejaDAL;
using static SnapPlus.GetData;
using static SnapPlus.Logging.Syslog;
using static SnapPlus.UpdateData;
using SnapPlus.Utility;
using static SnapPlusV2.Tabs.FieldsTab;
using static SnapPlusV2.Tabs.SoilTestsTab;
using System.IO;
using System.Drawing;
using SnapPlus.UI.CustomColumn;
using DataAccess = SnapPlus.DataAccess;
using GetData = SnapPlus.GetData;
using GetLookup = SnapPlus.GetLookup;
using UpdateData = SnapPlus.UpdateData;
using Syslog = SnapPlus.Logging.Syslog;
using Utility = SnapPlus.Utility;
using Parsers = SnapPlus.Utility.Parsers;

namespace SnapPlusV2.Dialogs
{
    using DejaDAL = SnapPlus.DejaDAL;
    public partial class DialogImportSoilTest : Form
    {
        /// <summary>
        /// Status-text sink set by the owner. NotifyStatus passes it the message from each cell
        /// validation, which is empty when the cell is fine. While it is null those messages are
        /// dropped.
        /// </summary>
        public SoilTestImportStatusBarTextCallbackType callbackSoilTestImport = null;

        /// <summary>
        /// Prefix put in front of the method name in error message boxes. The trailing space
        /// separates the two in the text shown.
        /// </summary>
        private const string className = "DialogImportSoilTest ";
        /// <summary>
        /// Positional layout of the import columns. The values index the fields of a parsed file
        /// line, the columns of a loaded DataTable, and each record's validCell list. They run in
        /// the same order as the grid columns built in InitializeComponent, so a grid column index
        /// and the member of the same number refer to the same data.
        /// </summary>
        public enum SoilSampleColumns
        {
            Undefined = -1,
            LabName = 0,
            LabNumber,
            SampleDate,
            FarmName, // 3
            FSAFarm, // 4
            FieldName,
            FieldAcres,
            PlowDepth, // 7
            SampleName, // 8
            PH, // 9
            OM, // 10
            P, // 11
            K, // 12
            BPH, // 13
            CA, // 14
            MG, // 15
            B, // 16
            MN, // 17
            ZN, // 18
            S, // 19
            CEC, // 20
            CU, // 21
            FE, // 22
            /// <summary>
            /// Count of data columns, 23. SaveExcelToGrid rejects a table with fewer columns, and
            /// SaveCsvToGrid adds its missing-columns hint when the last counted row had fewer
            /// non-empty cells than this.
            /// </summary>
            MAX // 23
        };

        /// <summary>
        /// Filled on Load with the Name of each grid column, in grid order.
        /// </summary>
        private List<string> columnNames;
        private List<bool> columnExists;

        /// <summary>
        /// Stays -1 until Load sets it to the index of the BpH column, the last column in the file
        /// layout before the minor nutrients.
        /// </summary>
        private int columnsRequired = -1;

        /// <summary>
        /// Names of the current farm's fields, reloaded from the database before each file is
        /// parsed. CellValueChanged matches typed names against it case-insensitively, and
        /// validateCell and MultiEdit add names that were not there, so it can hold names with no
        /// field record yet.
        /// </summary>
        public List<string> FieldNames { get; set; }

        /// <summary>
        /// Current farm name, read in Init. After a file loads, SelectImportFile overwrites the
        /// farm name of every row with it if any row differs, so the grid always shows this farm.
        /// </summary>
        private string FarmName { get; set; }

        /// <summary>
        /// One entry per grid column plus one spare, all created empty on Load. CellEnter stores
        /// the text of the entered cell at that cell's column index.
        /// </summary>
        public List<string> lastCellValues { get; set; }

        /// <summary>
        /// Lower-cased sample names of all rows. It is rebuilt on every CellEnter and after each
        /// file load, and validateCell appends names it accepts.
        /// </summary>
        public List<string> SampleNames { get; set; }

        /// <summary>
        /// Created on Load. Init adds a message when no farm is active.
        /// </summary>
        private List<string> ErrorList { get; set; }

        /// <summary>
        /// Set to 1 by Init and passed to the log writes in the parsers and in ImportSoilTest.
        /// </summary>
        public int DebugLevel { get; set; }

        /// <summary>
        /// Binding list behind the grid. Code across this class reads GridDataSource[row.Index], so
        /// the position of a record here must match its grid row. Each parser clears it and refills
        /// it.
        /// </summary>
        public MySortableBindingList<SoilSampleImport> GridDataSource { get; set; }

        /// <summary>
        /// Set in Init from the current farm. addFields and addUpdateSoilTests reload it with
        /// getFarmID before writing records.
        /// </summary>
        private Guid FarmID { get; set; }
        private Guid FieldID { get; set; }

        /// <summary>
        /// Set by MultiEdit while it writes values into many cells. During that time CellValidating
        /// and the last part of CellEnter return early, so values chosen in a range-limited dialog
        /// are written without being checked again cell by cell.
        /// </summary>
        bool DisableValidation = false;

        /// <summary>
        /// Tracks the state of the top-left header cell, which dataGridViewImport_Click toggles
        /// between select-all and clear-selection.
        /// </summary>
        bool SelectAll = false;
        /// <summary>
        /// Set to true only after ImportSoilTest succeeds and just before the dialog closes, so the
        /// caller can tell whether the database changed.
        /// </summary>
        public bool ImportedData = false;

        /// <summary>
        /// Error and warning list from the latest validateData run. It is shown modally during
        /// import and non-modally in preview mode, and disposed when the form closes.
        /// </summary>
        DialogShowList dlgShowInvalidData = null;

        /// <summary>
        /// Only builds the controls and checks the import folder. The lists and the farm data are
        /// set up in the Load handler.
        /// </summary>
        public DialogImportSoilTest()
        {
            InitializeComponent();

            // If the saved import folder no longer exists, the default is used so the open dialog
            // does not start in a missing path.
            if (!Directory.Exists(Paths.MySnapPlusImportDir))
                Paths.MySnapPlusImportDir = Paths.MySnapPlusImportDirDefault;
        }
        /// <summary>
        /// Reads the current farm and prepares the file dialog and the grid. It depends on Load
        /// having created ErrorList, which the no-farm branch writes to.
        /// </summary>
        private void Init()
        {
            FieldNames = new List<string>();
            FarmName = GetData.Data.getCurrentFarmName();
            Text = "Import Soil Test: " + FarmName;
            
            // The filter comes from ExcelData and replaces the one set in InitializeComponent. If
            // getting it throws, file selection is disabled and the farm and grid setup below are
            // skipped.
            try
            {
                openFileDialog1.Filter = ExcelData.GetCsvFilter();
                openFileDialog1.FilterIndex = 0;
            }
            catch(Exception err1)
            {
                Syslog.Log.WriteEntry(err1.Message, Syslog.Log.Error);
                buttonSelectFile.Enabled = false;
                return;
            }

            buttonSelectFile.Enabled = true;
            openFileDialog1.FileName = "";
            openFileDialog1.InitialDirectory = Paths.MySnapPlusImportDir;

            FarmID = GetData.Data.getCurrentFarmID();
            // With no active farm the farm ID is Guid.Empty, which disables the whole top panel
            // (file, add and delete buttons) and the import button.
            panelTop.Enabled = !FarmID.Equals(Guid.Empty);
            buttonImport.Enabled = panelTop.Enabled;
            if(panelTop.Enabled)
            {
                // Field names are loaded before binding so the first cell checks can match against
                // them. FieldID records the field that is current on the fields tab.
                FieldNames = GetData.Data.fillFieldsList(FarmID);
                FieldID = Tabs.FieldsTab.Data.GetCurrentID();
                DebugLevel = 1;
 
                GridColors.SetGridColors(dataGridViewImport);
                setGridHeaders();

                // Binding happens after the headers are styled. GridDataSource is still empty at
                // this point and is filled by SelectImportFile.
                BindImportGrid();
            }
            else
            {
                // The message is only stored in the list. The panels stay disabled, so nothing can
                // be loaded or imported.
                ErrorList.Add("No farm is currently active.");
            }
        }

        /// <summary>
        /// Drops any earlier binding and binds the grid to GridDataSource with column generation
        /// off, so the designer columns fill through their DataPropertyName values. It returns true
        /// in every case.
        /// </summary>
        private bool BindImportGrid()
        {
            DataGridView control = dataGridViewImport;

            control.DataBindings.Clear();
            // The data source is reset to null before the new one is set so the grid rebuilds its
            // rows from the list.
            control.DataSource = null;
            control.AutoGenerateColumns = false;
            control.DataSource = GridDataSource;
            control.AutoGenerateColumns = false;

            // The top-left header cell shows its caption on three lines because it is narrow.
            // Clicks on it are handled in dataGridViewImport_Click.
            control.TopLeftHeaderCell.Value = "A\r\nL\r\nL";
            control.TopLeftHeaderCell.ToolTipText = "Select all cells";

            return true;
        }

        /// <summary>
        /// Styles the grid headers. Eleven columns (lab name, sample date, field name, acres, plow
        /// depth, sample name, pH, OM, P, K, BpH) get a bold header and all others italic. Each
        /// value column gets a tooltip with its allowed range from the soil tests tab.
        /// </summary>
        private void setGridHeaders()
        {
            DataGridView control = dataGridViewImport;

            for (int cc = 0; cc < control.ColumnCount; cc++)
            {
                String hdr = control.Columns[cc].HeaderText;
                // The bold set here is the same set whose missing or bad values validateData and
                // SaveExcelToGrid count as problems, with the sample date and names included.
                if(cc == ColumnLabName.Index || cc == ColumnSampleDate.Index ||
                    cc == ColumnFieldName.Index || cc == ColumnSizeAcres.Index ||
                    cc == ColumnPlowDepth.Index || cc == ColumnSampleName.Index ||
                    cc == ColumnPH.Index || cc == ColumnOM.Index || cc == ColumnP.Index ||
                    cc == ColumnK.Index || cc == ColumnBPH.Index)
                    dataGridViewImport.Columns[cc].HeaderCell.Style.Font = new Font(dataGridViewImport.DefaultCellStyle.Font, FontStyle.Bold);
                else
                    dataGridViewImport.Columns[cc].HeaderCell.Style.Font = new Font(dataGridViewImport.DefaultCellStyle.Font, FontStyle.Italic);

                // The specific ranges are checked first. The final "Other" range goes to the
                // remaining headers of three characters or fewer (Ca, Mg, B, Mn, Zn, S, CEC, Cu,
                // Fe), because pH, OM, P, K and BpH are already matched above.
                if (cc == ColumnSizeAcres.Index)
                    control.Columns[cc].ToolTipText = Tabs.SoilTestsTab.Data.getRange("SizeAcres");
                else if (cc == ColumnPlowDepth.Index)
                    control.Columns[cc].ToolTipText = Tabs.SoilTestsTab.Data.getRange("PlowDepth");
                else if (cc == ColumnPH.Index)
                    control.Columns[cc].ToolTipText = Tabs.SoilTestsTab.Data.getRange("PH");
                else if (cc == ColumnBPH.Index)
                    control.Columns[cc].ToolTipText = Tabs.SoilTestsTab.Data.getRange("BPH");
                else if (cc == ColumnOM.Index)
                    control.Columns[cc].ToolTipText = Tabs.SoilTestsTab.Data.getRange("OM");
                else if (cc == ColumnP.Index)
                    control.Columns[cc].ToolTipText = Tabs.SoilTestsTab.Data.getRange("P");
                else if (cc == ColumnK.Index)
                    control.Columns[cc].ToolTipText = Tabs.SoilTestsTab.Data.getRange("K");
                else if (hdr.Length <= 3)
                    control.Columns[cc].ToolTipText = Tabs.SoilTestsTab.Data.getRange("Other");
           }
        }

        /// <summary>
        /// Re-checks the import button when focus leaves the grid, since rows may have been added
        /// or removed.
        /// </summary>
        private void dataGridViewImport_Leave(object sender, EventArgs e)
        {
            buttonImport.Enabled = GridDataSource.Count > 0;
        }

        /// <summary>
        /// Runs after a cell value is committed. For the field name column it snaps a
        /// case-insensitive match to the stored spelling, then re-runs the checks for the whole row
        /// and recolours it.
        /// </summary>
        private void dataGridViewImport_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            DataGridView control = sender as DataGridView;

            // Header-row events and an empty list are ignored, because the code below indexes
            // GridDataSource by the row index.
            if (GridDataSource == null || GridDataSource.Count.Equals(0))
                return;

            DataGridViewCell cell;
            // GridControl checks that the row and column exist and returns the cell, so the field
            // name branch can read its text.
            if (!GridControl.isValidGridRowColunmCell(control, e.RowIndex, e.ColumnIndex, GridDataSource.Count, out cell))
                return;

            // Example: FieldNames holds "North 40" and the user types "north 40". The match is
            // found, the row's field name flag becomes valid and the value is replaced with "North
            // 40". A name with no match keeps its text and is flagged invalid.
            if(e.ColumnIndex.Equals(ColumnFieldName.Index))
            {
                string fieldName = "";
                string cellValue;
                if (GridControl.getCellValueString(cell, "", out cellValue))
                    fieldName = cellValue;

                // Lookup ignores case, so differently cased names that refer to the same field
                // collapse to one spelling.
                string fieldFound = FieldNames.Find(delegate (string f) { return f.Equals(fieldName, StringComparison.OrdinalIgnoreCase); });
                bool valid = !string.IsNullOrWhiteSpace(fieldFound);
                GridDataSource[e.RowIndex].validCell[(int)SoilSampleColumns.FieldName] = valid;
                if (valid)
                    GridDataSource[e.RowIndex].FieldName = fieldFound;
                else if (!cellValue.Equals(fieldName))
                    GridDataSource[e.RowIndex].FieldName = fieldName;
            }

            // GetDifferences recomputes every validCell flag of the row, which replaces the field
            // name flag set just above with its own check.
            GetDifferences(dataGridViewImport, e.RowIndex);
            ShowDifferences(dataGridViewImport.Rows[e.RowIndex]);
        }

        /// <summary>
        /// Checks a cell's new text before it is committed and reverts the edit with CancelEdit
        /// when the text is rejected. DisableValidation skips all of this while MultiEdit writes
        /// values.
        /// </summary>
        private void dataGridViewImport_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (DisableValidation)
                return;

            DataGridView control = sender as DataGridView;

            int rr = e.RowIndex;
            int cc = e.ColumnIndex;

            // Ignores header cells and indexes past the last row.
            if (rr < 0 || cc < 0 || rr >= control.RowCount)
                return;

            DataGridViewRow dgrRow = control.Rows[rr];

            if (e.FormattedValue == null)
                return;

            string hdr = control.Columns[cc].HeaderText;

            // The date checked is the value already stored in the record, not the text being
            // entered. It only produces a note and never reverts the edit.
            if (cc == ColumnSampleDate.Index)
            {
                string dateString = GridDataSource[rr].SampleDate;
                DateTime d = new DateTime();
                if (DateTime.TryParse(dateString, out d))
                {
                    // If the test was in June or July it probably is really prior to June 1.
                    // or it could be for another year (nitrogen).
                    int year = d.Year;
                    // A month after May counts toward the next year. Example with current year Y:
                    // a July date in Y+1 counts as Y+2, which is past Y+1 and triggers the note; a
                    // March date in Y+1 counts as Y+1 and does not.
                    if(d.Month > 5)
                        year++;
                    if (year > DateTime.Now.Year + 1)
                        TopMostMessageBox.Show(Location, "Note: Row " + (rr+1).ToString() + " sample test date '" + dateString + "'" +
                                   "is in the future and may be invalid.");
                }
            }

            // Lab name, lab number, FSA farm, Cu and Fe are accepted without checks.
            if (cc == ColumnLabNumber.Index || cc == ColumnLabName.Index || cc == ColumnFSAFarm.Index || cc == ColumnCU.Index ||
                cc == ColumnFE.Index)
                return;

            string sVal = e.FormattedValue.ToString();
            string sMsg = string.Empty;

            SoilSampleImport log = new SoilSampleImport();
            // validateCell gets a throwaway record, so the grid's own record is not changed. It
            // still sets the cell tooltip and clears the cell selection.
            sMsg = validateCell(dgrRow, cc, sVal, ref log);
            // Any message from validateCell reverts the edit, except in the farm name column. This
            // includes a bad date, a duplicate sample name and an unknown field name, for which
            // validateCell returns "New field name".
            if (!string.IsNullOrWhiteSpace(sMsg) && cc != ColumnFarmName.Index)
                control.CancelEdit();
            else if (cc == ColumnPlowDepth.Index || cc == ColumnSizeAcres.Index || cc == ColumnPH.Index || cc == ColumnOM.Index || cc == ColumnP.Index || cc == ColumnK.Index || cc == ColumnBPH.Index)
            {
                double test = 0;
                if (!double.TryParse(sVal, out test))
                {
                    control.CancelEdit();
                }
            }
            else if (cc == ColumnCA.Index || cc == ColumnMG.Index || cc == ColumnB.Index || cc == ColumnMN.Index || cc == ColumnZN.Index || cc == ColumnS.Index || cc == ColumnCEC.Index)
            {
                double test = 0;
                if (double.TryParse(sVal, out test))
                {
                    if (test < 0 || test > 10000)
                        control.CancelEdit();
                }
                else
                    control.CancelEdit();
            }
            else if (cc.Equals(ColumnFieldName.Index))
            {
                string cellValue = GridDataSource[rr].FieldName;
                // Nothing happens when the stored name is blank or unchanged, so entering a name
                // into an empty cell never prompts.
                if(!string.IsNullOrWhiteSpace(cellValue) && !sVal.Equals(cellValue))
                {
                    List<SoilSampleImport> values = GridDataSource.ToList().FindAll(Item => Item.FieldName.Equals(cellValue, StringComparison.OrdinalIgnoreCase));
                    // The prompt appears only when more than one record carries the old name,
                    // which includes the row being edited.
                    if (values.Count > 1)
                    {
                        if (TopMostMessageBox.Show(Location, "Change all '" + cellValue + "' to '" + sVal + "'", 
                            "Modify field names", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            foreach (SoilSampleImport value in values)
                                value.FieldName = sVal;
                        }
                    }
                    control.Refresh();
                }
            }

            // The row header column becomes 40 pixels wide when e.Cancel is set, and 30 otherwise.
            control.RowHeadersWidth = !e.Cancel ? 30 : 40;
            // The message is sent even when it is empty, so the owner's status text is cleared
            // after a valid edit.
            NotifyStatus(sMsg);
        }

        /// <summary>
        /// The designer attaches this handler to both CellEndEdit and CellLeave, so a row's error
        /// text is cleared whenever the user leaves one of its cells.
        /// </summary>
        private void dataGridViewImport_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            DataGridView control = (DataGridView)sender;
            control.Rows[e.RowIndex].ErrorText = string.Empty;
        }

        /// <summary>
        /// A right-click on a header opens MultiEdit for the selected cells in that column. Any
        /// other button sorts the grid by that column.
        /// </summary>
        private void dataGridViewImport_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView control = (DataGridView)sender;
                int cc = e.ColumnIndex;
                int rr = e.RowIndex;
                MultiEdit(control, cc, rr);
            }
            else
            {
                DataGridView grid = sender as DataGridView;
                Utility.Controls.SortGrid(grid, e.ColumnIndex);
            }
        }

        /// <summary>
        /// Rebuilds SampleNames from every record on each cell entry, before the DisableValidation
        /// check, so this part also runs during MultiEdit writes. The entered cell's text is then
        /// stored in lastCellValues under its column index.
        /// </summary>
        private void dataGridViewImport_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A record whose SampleName is null would throw here. The parsers and buttonAdd fill
            // the name with a string.
            SampleNames.Clear();
            foreach (SoilSampleImport var in GridDataSource)
            {
                SampleNames.Add(var.SampleName.ToLower());
            }

            if (DisableValidation)
                return;
            DataGridView control = sender as DataGridView;

            int rr = e.RowIndex;
            int cc = e.ColumnIndex;

            if (rr < 0 || cc < 0 || rr >= control.RowCount)
                return;

            string sVal;
            GridControl.getCellValueString(control.Rows[rr].Cells[cc], "", out sVal);

            // lastCellValues has one more entry than there are columns, so every column index
            // fits.
            lastCellValues[cc] = sVal;
        }

        /// <summary>
        /// Because this handler is attached, the grid does not show its own data error dialog. A
        /// message appears only when the row already has error text.
        /// </summary>
        private void dataGridViewImport_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (dataGridViewImport.Rows[e.RowIndex].ErrorText.Length > 0)
            {
                TopMostMessageBox.Show(Location, dataGridViewImport.Rows[e.RowIndex].ErrorText);
            }
        }

        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            SelectImportFile();
        }

        /// <summary>
        /// With no current row a blank record is added with today's date and sample name "01".
        /// Otherwise a copy of the current row is inserted right below it with a letter added to
        /// the sample name and the test values left as the new record sets them.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if(dataGridViewImport.CurrentRow == null)
            {
                // The farm name is read from the database again rather than taken from FarmName,
                // so the new row matches the current farm.
                SoilSampleImport NewSample = new SoilSampleImport();
                NewSample.FsaFarm = "";
                NewSample.LabName = "";
                NewSample.LabNum = "";
                NewSample.FarmName = GetData.Data.getCurrentFarmName();
                NewSample.FieldName = "";
                NewSample.SampleName = "01";
                NewSample.SampleDate = DateTime.Now.ToString("yyyy-MM-dd");
                GridDataSource.Add(NewSample);
                dataGridViewImport.Refresh();
                buttonImport.Enabled = GridDataSource.Count > 0;
                buttonImport.Refresh();
            }
            else
            {
                // Guards against a stale current row before GridDataSource is indexed with it.
                int rr = dataGridViewImport.CurrentRow.Index;
                if(rr < 0 || rr >= dataGridViewImport.RowCount)
                    return;

                List<string> samples = new List<string>();
                for (int x = 0; x < GridDataSource.Count; x++)
                    samples.Add(GridDataSource[x].SampleName);

                // Tries suffixes a to z and takes the first unused one, comparing without case.
                // Example: current sample "12" with "12a" present gives "12b". If all 26 are used,
                // the name stays unchanged and duplicates the original.
                string newName = GridDataSource[rr].SampleName;
                for (int x = 0; x < 26; x++)
                {
                    // Character codes 97 to 122 give the letters a to z.
                    char alp = Convert.ToChar( 97 + x);
                    int found = samples.FindIndex(s => s.Equals(newName + alp.ToString(),StringComparison.OrdinalIgnoreCase));
                    if(found < 0)
                    {
                        newName += alp.ToString();
                        break;
                    }
                }

                // Only the identifying fields, plow depth and acres are copied. The nutrient
                // values of the new record are left as new SoilSampleImport sets them.
                SoilSampleImport NewSample = new SoilSampleImport();
                NewSample.LabName = GridDataSource[rr].LabName;
                NewSample.LabNum = GridDataSource[rr].LabNum;
                NewSample.SampleDate = GridDataSource[rr].SampleDate;
                NewSample.SampleName = newName;
                NewSample.FarmName = GridDataSource[rr].FarmName;
                NewSample.FieldName = GridDataSource[rr].FieldName;
                NewSample.FsaFarm = GridDataSource[rr].FsaFarm;
                NewSample.PlowDepth = GridDataSource[rr].PlowDepth;
                NewSample.SizeAcres = GridDataSource[rr].SizeAcres;

                // The new record goes right after the current row, or is appended when the current
                // row is the last. The new row is then selected and made current at its first
                // column.
                dataGridViewImport.Rows[rr].Selected = false;
                rr++;
                if(rr < GridDataSource.Count)
                    GridDataSource.Insert(rr, NewSample);
                else
                    GridDataSource.Add(NewSample);
                dataGridViewImport.ClearSelection();
                dataGridViewImport.Rows[rr].Selected = true;
                dataGridViewImport.CurrentCell = dataGridViewImport.Rows[rr].Cells[0];
                buttonImport.Enabled = GridDataSource.Count > 0;
                buttonImport.Refresh();
            }
        }

        /// <summary>
        /// Deletes all selected rows, or only the current row when none are selected, through
        /// DeleteRecord(List&lt;int&gt;), then re-checks the import button.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DataGridView control = dataGridViewImport;
            if (control.CurrentCell == null)
                return;

            // CurrentRow is preferred, and the current cell's row is the fallback when CurrentRow
            // is null.
            int rr = -1;
            if (control.CurrentRow != null)
                rr = control.CurrentRow.Index;
            else
                rr = control.CurrentCell.RowIndex;

            if(rr < 0 || rr >= control.RowCount)
            {
                TopMostMessageBox.Show(Location, "Delete is not available - No row is selected.");
            }
            else
            {
                // SelectedRows lists only whole selected rows. Single selected cells do not count,
                // which is why the current row is used when the list is empty.
                List<int> selected_rows = new List<int>();
                foreach (DataGridViewRow row in control.SelectedRows)
                {
                    selected_rows.Add(row.Index);
                }

                if (selected_rows.Count == 0)
                    selected_rows.Add(rr);
                DeleteRecord(selected_rows);
                
                control.Refresh();
                buttonImport.Enabled = GridDataSource.Count > 0;
                buttonImport.Refresh();
            }
        }

        /// <summary>
        /// Runs the import with a wait cursor. On success it flags ImportedData and closes the
        /// dialog. Any exception that escapes is logged and the dialog stays open.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // ImportSoilTest returns false when validation fails, when a needed county is not
                // chosen, or when a write throws. In those cases the dialog stays open.
                if (ImportSoilTest())
                {
                    ImportedData = true;
                    Cursor.Current = Cursors.Default;
                    Close();
                }
                ClearGridSelections();
            }
            catch (Exception Err)
            {
                Log.WriteEntry("Problem importing soil tests: " + Err.Source + Err.StackTrace, Log.Error);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Writes the grid rows to a file in the import column order. With no spreadsheet program
        /// reported it writes a .csv; otherwise it writes a spreadsheet through DialogNewFile and
        /// SaveExcel.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            DataGridView control = dataGridViewImport;
            
            if(control.Rows.Count < 1)
            {
                TopMostMessageBox.Show(Location, "Failed to save: No log entries");
                return;
            }

            List<string> collection = new List<string>();
            // Numbers show up to two decimals with trailing zeros dropped: 45.678 gives "45.68",
            // 3.1 gives "3.1" and 2.0 gives "2".
            var dblFmt = "######0.##";

            if(!ExcelData.GetExcelInstalled())
            {
                Log.WriteEntry(ExcelData.GetExcelVersionStr() + " and .xls files are not supported - Adjust names for leading zero", "DialogImportSoilTest buttonSave_Click()", Log.Info);
            }

            string delimiter = "\t";
            // Each record becomes one tab-separated line in SoilSampleColumns order, matching the
            // header written in front of it.
            foreach (SoilSampleImport CurrentSoilSample in GridDataSource)
            {
                string fieldName = CurrentSoilSample.FieldName.Trim();
                string sampleName = CurrentSoilSample.SampleName.Trim();
                // With no spreadsheet program, field and sample names with a leading zero are
                // written as "=" plus the quoted name, so a spreadsheet opening the file keeps the
                // zero (for example "007" does not become 7). Other names are written as stored,
                // without trimming.
                if (!ExcelData.GetExcelInstalled())
                {
                    if (CurrentSoilSample.FieldName.StartsWith("0"))
                        fieldName = "=" + Parsers.Data.QuotedStr(CurrentSoilSample.FieldName);
                    else
                        fieldName = CurrentSoilSample.FieldName;
                    if (CurrentSoilSample.SampleName.StartsWith("0"))
                        sampleName = "=" + Parsers.Data.QuotedStr(CurrentSoilSample.SampleName);
                    else
                        sampleName = CurrentSoilSample.SampleName;
                }
                // There are 23 values, matching the 23 header names and the SoilSampleColumns
                // order, so the file can be loaded back by this dialog.
                String line = CurrentSoilSample.LabName + delimiter + CurrentSoilSample.LabNum + delimiter + CurrentSoilSample.SampleDate + delimiter + CurrentSoilSample.FarmName + delimiter +
                    CurrentSoilSample.FsaFarm + delimiter + fieldName + delimiter + CurrentSoilSample.SizeAcres.ToString(dblFmt) + delimiter +
                    CurrentSoilSample.PlowDepth.ToString(dblFmt) + delimiter + sampleName + delimiter + CurrentSoilSample.pH.ToString(dblFmt) + delimiter +
                    CurrentSoilSample.OM.ToString(dblFmt) + delimiter + CurrentSoilSample.P.ToString(dblFmt) + delimiter + CurrentSoilSample.K.ToString(dblFmt) + delimiter +
                    CurrentSoilSample.BpH.ToString(dblFmt) + delimiter + CurrentSoilSample.Ca.ToString(dblFmt) + delimiter + CurrentSoilSample.Mg.ToString(dblFmt) + delimiter +
                    CurrentSoilSample.B.ToString(dblFmt) + delimiter + CurrentSoilSample.Mn.ToString(dblFmt) + delimiter + CurrentSoilSample.Zn.ToString(dblFmt) + delimiter +
                    CurrentSoilSample.S.ToString(dblFmt) + delimiter + CurrentSoilSample.CEC.ToString(dblFmt) + delimiter + CurrentSoilSample.Cu.ToString(dblFmt) + delimiter +
                    CurrentSoilSample.Fe.ToString(dblFmt);
                collection.Add(line);
            }

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = "Save soil test samples.";
            saveFileDialog1.InitialDirectory = Paths.MySnapPlusImportDir;

            // The .csv path puts a comma-separated header in front of tab-separated data lines.
            // SaveCsvToGrid splits on both commas and tabs, so such a file loads back.
            if (!ExcelData.GetExcelInstalled())
            {
                Log.WriteEntry(ExcelData.GetExcelVersionStr() + " and .xls files are not supported - save as cvs", "DialogImportSoilTest buttonSave_Click()", Log.Info);
                saveFileDialog1.FileName = GetData.Data.getCurrentFarmName() + " SoilTest " + Parsers.Data.getFileTimeStamp().Trim() + ".csv";
                saveFileDialog1.DefaultExt = ".csv";
                if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    // Any existing file is removed first so the new lines replace it instead of
                    // being added to it.
                    Files.DeleteSnapFile(saveFileDialog1.FileName, false);
                    // The header goes in only after the user confirms the file name, so the data
                    // list holds just records until then.
                    collection.Insert(0, "LabID,LabSmplID,SmplDate,FarmName,FSAFarm,FieldName,Size,PlowDepth,SoilSmplID,PH,OM,P,K,BpH,Ca,Mg,B,Mn,Zn,S,CEC,Cu,Fe");
                    if (!Files.SaveToFile(saveFileDialog1.FileName, collection))
                    {
                        TopMostMessageBox.Show(Location, "Failed to save: " + saveFileDialog1.FileName);
                    }
                    else
                    {
                        TopMostMessageBox.Show(Location, "Data saved to: " + saveFileDialog1.FileName);
                    }
                }
            }
            else
            {
                // saveAsOption is set to true just above, so the DialogNewFile branch is the one
                // that runs.
                bool saveAsOption = true;
                if (saveAsOption)
                {
                    string exportFileExt = ExcelData.GetExcelExtension();

                    // DialogNewFile collects folder and file name. Its MyFilename value is read
                    // back after OK and used as the full target path.
                    DialogNewFile dlg = new DialogNewFile();
                    dlg.MyTitle = "Export Soil Test Samples";
                    dlg.MyExt = exportFileExt;
                    dlg.MyPath = Paths.MySnapPlusExportDir;
                    dlg.MyFilename = GetData.Data.getCurrentFarmName() + " SoilTest " + Parsers.Data.getFileTimeStamp().Trim();
                    dlg.MyFolderPrompt = "Select the export folder";
                    dlg.MyFilePrompt = "Enter the export file name";

                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // An existing file with that name is deleted before SaveExcel writes the
                        // new one.
                        string finalName = dlg.MyFilename;
                        if (File.Exists(finalName))
                            File.Delete(finalName);

                        // Column order matches the import layout (SoilSampleColumns).
                        List<string> header = ("LabID,LabSmplID,SmplDate,FarmName,FSAFarm,FieldName,Size,PlowDepth,SoilSmplID,PH,OM,P,K,BpH,Ca,Mg,B,Mn,Zn,S,CEC,Cu,Fe").Split(',').ToList();
                        char[] delimiters = { '\t' };

                        // SaveExcel splits each line on tabs into cells under the header row on
                        // Sheet1. SaveExcelToGrid's error text tells users the data must be on
                        // that sheet.
                        if (!SaveExcel.SaveListToExcelRange(header, collection, finalName, "Sheet1", delimiters))
                        {
                            TopMostMessageBox.Show(Location, "Failed to save: " + finalName);
                        }
                        else
                        {
                            TopMostMessageBox.Show(Location, "Data saved to: " + finalName);
                        }
                    }
                }
                else
                {
                    saveFileDialog1.DefaultExt = ExcelData.GetExcelExtension();
                    saveFileDialog1.FileName = GetData.Data.getCurrentFarmName() + " SoilTest " + Parsers.Data.getFileTimeStamp().Trim() + saveFileDialog1.DefaultExt;
                    if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                    {
                        string ext = System.IO.Path.GetExtension(saveFileDialog1.FileName);
                        if (string.IsNullOrWhiteSpace(ext))
                            saveFileDialog1.FileName += saveFileDialog1.DefaultExt;
                        else
                            saveFileDialog1.FileName.Replace(ext, saveFileDialog1.DefaultExt);
                        Files.DeleteSnapFile(saveFileDialog1.FileName, false);

                        List<string> header = ("LabID,LabSmplID,SmplDate,FarmName,FSAFarm,FieldName,Size,PlowDepth,SoilSmplID,PH,OM,P,K,BpH,Ca,Mg,B,Mn,Zn,S,CEC,Cu,Fe").Split(',').ToList();
                        char[] delimiters = { '\t' };

                        if (!SaveExcel.SaveListToExcelRange(header, collection, saveFileDialog1.FileName, "Sheet1", delimiters))
                        {
                            TopMostMessageBox.Show(Location, "Failed to save: " + saveFileDialog1.FileName);
                        }
                        else
                        {
                            TopMostMessageBox.Show(Location, "Data saved to: " + saveFileDialog1.FileName);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Removes one record by row index after an optional confirmation that shows its field and
        /// sample names. It returns false when the index is negative, when the user declines, or
        /// when anything throws, since the catch swallows every exception.
        /// </summary>
        private bool DeleteRecord(int row)
        {
            bool result = false;
            try
            {
                DataGridView control = dataGridViewImport;

                if (row < 0)
                    return result;
                string fldStr;
                GridControl.getCellValueString(control.Rows[row].Cells[ColumnFieldName.Index], "", out fldStr);
                string sampleStr;
                GridControl.getCellValueString(control.Rows[row].Cells[ColumnSampleName.Index], "", out sampleStr);

                // The confirmation depends on the ConfirmDelete setting. DeleteRecord(List<int>)
                // turns it off for the duration of a bulk delete.
                if (SnapPlusSettings.ConfirmDelete)
                {
                    DialogResult res = TopMostMessageBox.Show(Location, "Delete Field:'" + fldStr + "'; Sample:'" + sampleStr + "' ?",
                                "Confirm delete.", MessageBoxButtons.YesNo);
                    if (res != DialogResult.Yes)
                        return result;
                }

                // The record is removed from the binding list by the same index as the grid row,
                // which relies on the two matching.
                GridDataSource.RemoveAt(row);
                result = true;
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Deletes several rows after one confirmation listing each field and sample. An empty list
        /// returns true, and so does a cancelled confirmation without deleting anything. After a
        /// bulk delete it returns true only when every row was removed.
        /// </summary>
        public bool DeleteRecord(List<int> rows)
        {
            if (rows.Count <= 0)
                return true;

            // A single row uses the one-row prompt instead of the list dialog.
            if (rows.Count == 1)
            {
                return DeleteRecord(rows[0]);
            }

            string title = "Delete soil test sample records";
            string message = "Confirm delete of " + rows.Count.ToString() + " records.";
            List<string> lines = new List<string>();

            foreach (int nn in rows)
            {
                lines.Add("\tField: " + GridDataSource[nn].FieldName + "\tSample: " + GridDataSource[nn].SampleName);
            }
            // The lines are sorted for display only and do not change which rows are deleted.
            if (lines.Count > 1)
            {
                lines.Sort();
            }
            DialogShowList dlg = new DialogShowList();
            dlg.Init(title, message, lines);
            dlg.SetEnableOK();
            DialogResult result = dlg.ShowDialog(this);
            if (result != DialogResult.OK)
            {
                dlg.Dispose();
                return true;
            }

            // The per-row confirmation is turned off so the user is not asked again for each row,
            // and the saved value is restored after the loop.
            bool confirm = SnapPlusSettings.ConfirmDelete;
            SnapPlusSettings.ConfirmDelete = false;

            int count = 0;

            // Get rows in reverse order so delete does not upset the index.
            rows = (from n in rows orderby n descending select n).ToList();

            // Delete rows in reverse order.
            foreach (int cc in rows)
                if (DeleteRecord(cc))
                    count++;

            SnapPlusSettings.ConfirmDelete = confirm;

            // Example: rows 2, 5 and 3 are deleted as 5, 3, 2, so removing a later row never
            // shifts the index of one still waiting.
            return count == rows.Count;
        }

        /// <summary>
        /// Clears both cell and row selection. ClearSelection is followed by clearing each row's
        /// Selected flag.
        /// </summary>
        private void ClearGridSelections()
        {
            DataGridView control = dataGridViewImport;
            control.ClearSelection();
            foreach (DataGridViewRow row in control.Rows)
                row.Selected = false;
        }

        /// <summary>
        /// Asks for an import file and loads it into the grid by extension, then replaces
        /// mismatched farm names with the current one, recolours all rows and updates the buttons.
        /// If the dialog is cancelled, the grid keeps its rows.
        /// </summary>
        private void SelectImportFile()
        {
            int rowCount = 0;
            bool pathChanged = false;

            try
            {
                openFileDialog1.InitialDirectory = Paths.MySnapPlusImportDir;
                // The import folder is set again before each dialog so the picker opens where the
                // last file came from.
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    // Update MySnapImportPath if it changed.
                    string path = Path.GetDirectoryName(openFileDialog1.FileName);
                    // The chosen file's folder becomes the new import folder, and pathChanged
                    // marks that a file was picked so the farm name pass below runs.
                    Paths.MySnapPlusImportDir = path;
                    pathChanged = true;

                    textBoxSelectedFile.Text = openFileDialog1.FileName;

                    GridDataSource.Clear();
                    dataGridViewImport.Refresh();

                    string fileExt = openFileDialog1.FileName.ToLower();

                    string ext = fileExt.ToLower();
                    // ".xlsx" is tested before ".xls" because ".xls" is also found inside ".xlsx".
                    // The test looks for the text anywhere after the first character of the
                    // lower-cased path, and anything else goes to the text parser.
                    if (ext.IndexOf(".xlsx") > 0)
                    {
                        rowCount = SaveExcelToGrid(openFileDialog1.FileName);
                    }
                    else if (ext.IndexOf(".xls") > 0)
                    {
                        // Without a spreadsheet program the .xls file is still loaded through
                        // ExcelData; only a log entry is added.
                        if (!ExcelData.GetExcelInstalled())
                        {
                            Log.WriteEntry(ExcelData.GetExcelVersionStr() + " using 3rd party software to convert .xls to grid", "DialogImportSoilTest SelectImportFile()", Log.Info);
                        }
                        rowCount = SaveExcelToGrid(openFileDialog1.FileName);
                    }
                    else
                        rowCount = SaveCsvToGrid(openFileDialog1.FileName);

                }

                // Flag use of new farm name.
                if (pathChanged)
                {
                    // SampleNames is rebuilt from the new rows in lower case, matching what
                    // CellEnter builds.
                    SampleNames.Clear();
                    bool farmDiscrepency = false; // Imported file has alternate farm name.
                    foreach (SoilSampleImport value in GridDataSource)
                    {
                        // The comparison is exact, so a name differing only in case or spacing
                        // also counts as a mismatch and is replaced by FarmName.
                        if (!FarmName.Equals(value.FarmName))
                            farmDiscrepency = true;
                        SampleNames.Add(value.SampleName.ToLower());
                    }
                    if (farmDiscrepency)
                    {
                        foreach (SoilSampleImport value in GridDataSource)
                        {
                            value.FarmName = FarmName;
                        }
                    }
                }
                dataGridViewImport.Refresh();
            }
            catch (Exception err3)
            {
                TopMostMessageBox.Show(Location, err3.Message);
                Log.WriteEntry(err3.Message, Log.Error);
                buttonSelectFile.Enabled = true;
                return;
            }
            // Recomputes and shows the validity colours for every loaded row before focus moves to
            // the grid.
            ShowDifferences();
            buttonSelectFile.Enabled = true;
            buttonImport.Enabled = GridDataSource.Count > 0;
            dataGridViewImport.Focus();
        }

        /// <summary>
        /// Finds a field name in FieldNames without regard to case and returns its position, or -1.
        /// When names repeat, the last match wins.
        /// </summary>
        private int getFieldNameIndex(string fieldName)
        {
            int nn = -1;
            fieldName = fieldName.ToLower();

            int index = -1;
            foreach (string var in FieldNames)
            {
                index++;
                string name = var.ToLower();
                if (name.Equals (fieldName))
                    nn = index;
            }
            return nn;
        }

        /// <summary>
        /// Splits one CSV line on commas or tabs, keeping commas that sit inside double quotes. Quoted
        /// commas are swapped for BEL (char 7) before the split and restored afterwards. For
        /// example, a,"b,c",d gives a, "b,c" and d, with the quotes still present.
        /// </summary>
        private string[] getArrayValues(string line)
        {
            string[] result;

            string token = new string((char)7, 1); // Beep
            string[] parts = line.Split('"');
            if (parts.Length > 1)
            {
                // Splitting on the quote character puts quoted text at odd positions, so only
                // those pieces get their commas hidden. Tabs inside quotes are not hidden, so the
                // split below still breaks on them.
                for (int nn = 1; nn < parts.Length; nn += 2)
                {
                    parts[nn] = parts[nn].Replace(",", token);
                }
            }
            line = String.Join("\"", parts);

            // Splits on both commas and tabs, so comma-separated and tab-separated lines give the
            // same fields.
            result = line.Split(',', '\t');

            // Put comma back.
            for (int nn = 0; nn < result.Length; nn++)
            {
                result[nn] = result[nn].Replace(token, ",");
            }
            return result;
        }

        /// <summary>
        /// Reads a comma- or tab-separated file line by line into GridDataSource. It returns the
        /// number of records loaded, or -1 when the file cannot be opened or a line throws. Rows
        /// already added before a failure stay in the grid.
        /// </summary>
        private int SaveCsvToGrid(string fileName)
        {
            string mthdName = "SaveCsvToGrid";
            char[] delimiter = { ',', '\t' };
            string msg = "";

            string[] fields;
            System.IO.StreamReader file;
            try
            {
                // If the file cannot be opened, the error is logged and shown, and -1 is returned
                // before anything in the grid changes.
                file = new System.IO.StreamReader(fileName);
            }
            catch (Exception err)
            {
                Syslog.Log.WriteEntry(err.Message, mthdName, DebugLevel, System.Diagnostics.EventLogEntryType.Error);
                TopMostMessageBox.Show(Location, className + mthdName + " - " + err.Message);
                return -1;
            }
            // Field names are reloaded for the current farm before rows are parsed, so the checks
            // that follow use current data.
            FieldNames.Clear();
            FieldNames = GetData.Data.fillFieldsList(FarmID);
            GridDataSource.Clear();
            dataGridViewImport.Refresh();
            bool commentRowsPossible = false;
            bool queryGood = false;

            int headerRow = 0;

            int records = 0;
            try
            {
                // Each line is trimmed of spaces only. A line whose first cell is empty starts
                // with a tab, and removing it would shift every field one place left.
                while (!file.EndOfStream)
                {
                    // One line from the csv file.
                    // Convert to string array and add to custom class.
                    
                    string line = file.ReadLine().Trim(' '); // Leading tabs are empty cells (no lab ID).
                    string test = line.ToUpper();
                    // The header is recognised by substring tests on the upper-cased line, so the
                    // column names may come in any case and with or without quotes.
                    bool isQueryFirstRow = test.Contains("LABID") && test.Contains("LABSMPLID") && test.Contains("SMPLDATE") && test.Contains("FARMNAME") &&
                        test.Contains("FSAFARM") && test.Contains("FIELDNAME") && test.Contains("SIZE") && test.Contains("PLOWDEPTH") && test.Contains("SOILSMPLID") &&
                        test.Contains("PH") && test.Contains("OM") && test.Contains("K") && test.Contains("CA") && test.Contains("MG")  && test.Contains("BPH");

                    // The header is only looked for before any data line has been counted. A
                    // header found later falls into the data branch, its numbers fail to parse,
                    // and isNotEmptyRecord drops it.
                    if (headerRow == 0 & isQueryFirstRow)
                    {
                        // Spread sheet query result
                        // "LabID","LabSmplID","SmplDate","FarmName","FSAFarm","FieldName","Size","PlowDepth","SoilSmplID","PH","OM","P","K","BpH","Ca","Mg","B","Mn","Zn","S","CEC","Cu","Fe"
                        line = line.Replace("//LabID", "LabID"); // Row as a comment.
                        fields = line.Split(delimiter);
                        // A header with exactly 23 fields sets queryGood. The header line itself
                        // adds no record.
                        if (fields.Length == 23)
                            queryGood = true;
                        else
                            queryGood = false;
                    }
                    else
                    {
                        // Lines that start with "//" are comments and are skipped.
                        if (line.IndexOf("//") == 0) // Rows with comment symbols.
                        {
                            continue;
                        }
                        else if (commentRowsPossible && queryGood == false)
                        {
                            continue;
                        }
                        else
                        {
                            // Data lines go through getArrayValues so commas inside quoted text do
                            // not split a cell.
                            fields = getArrayValues(line);

                            // Check for empty line.
                            int colCount = 0;
                            for (int cc = 0; cc < fields.Length; cc++)
                            {
                                string element = fields[cc].Trim();
                                if (element.Length > 0)
                                    colCount++;
                            }
                            headerRow = colCount;
                            // Lines with fewer than 11 non-empty cells are treated as blank or
                            // partial and skipped. The count is kept in headerRow so the error
                            // hint below can tell whether columns were missing.
                            if (colCount < 11)
                            {
                                continue;
                            }

                            Font dataFont = new Font(dataGridViewImport.DefaultCellStyle.Font.FontFamily, 9.75F, FontStyle.Regular);
                            Font grpFont = new Font(dataGridViewImport.DefaultCellStyle.Font.FontFamily, 10F, FontStyle.Regular | FontStyle.Bold | FontStyle.Italic);

                            SoilSampleImport Sample = new SoilSampleImport();

                            // Quotes are removed only from the text fields. A quoted number such
                            // as "6.5" with its quotes fails the parse below and keeps the
                            // record's own default.
                            Sample.LabName = fields[(int)SoilSampleColumns.LabName].ToString().Replace("\"", "");
                            Sample.LabNum = fields[(int)SoilSampleColumns.LabNumber].ToString().Replace("\"", "");
                            Sample.SampleDate = fields[(int)SoilSampleColumns.SampleDate].ToString().Replace("\"", "");
                            Sample.FarmName = fields[(int)SoilSampleColumns.FarmName].ToString().Replace("\"", "");
                            Sample.FsaFarm = fields[(int)SoilSampleColumns.FSAFarm].ToString().Replace("\"", "");
                            Sample.FieldName = fields[(int)SoilSampleColumns.FieldName].ToString().Replace("\"", "");
                            Sample.SampleName = fields[(int)SoilSampleColumns.SampleName].ToString().Replace("\"", "");

                            Sample.LabName = Sample.LabName.Trim();
                            Sample.LabNum = Sample.LabNum.Trim();
                            Sample.FarmName = Sample.FarmName.Trim();
                            Sample.FsaFarm = Sample.FsaFarm.Trim();
                            Sample.FieldName = Sample.FieldName.Trim();
                            Sample.SampleName = Sample.SampleName.Trim();

                            // parse double but continue on error
                            double dbl;
                            // A cell that does not parse leaves the property at its
                            // SoilSampleImport default, and reading continues. A line with fewer
                            // than 23 fields throws here at the first missing index and ends the
                            // whole read in the catch below.
                            if (double.TryParse(fields[(int)SoilSampleColumns.FieldAcres].ToString(), out dbl)) Sample.SizeAcres = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.PlowDepth].ToString(), out dbl)) Sample.PlowDepth = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.PH].ToString(), out dbl)) Sample.pH = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.OM].ToString(), out dbl)) Sample.OM = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.P].ToString(), out dbl)) Sample.P = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.K].ToString(), out dbl)) Sample.K = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.CA].ToString(), out dbl)) Sample.Ca = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.MG].ToString(), out dbl)) Sample.Mg = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.CEC].ToString(), out dbl)) Sample.CEC = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.B].ToString(), out dbl)) Sample.B = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.MN].ToString(), out dbl)) Sample.Mn = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.ZN].ToString(), out dbl)) Sample.Zn = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.S].ToString(), out dbl)) Sample.S = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.CU].ToString(), out dbl)) Sample.Cu = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.FE].ToString(), out dbl)) Sample.Fe = dbl;
                            if (double.TryParse(fields[(int)SoilSampleColumns.BPH].ToString(), out dbl)) Sample.BpH = dbl;

                            // Negative readings are raised to zero so later range checks never see
                            // a negative value.
                            if (Sample.SizeAcres < 0.0)
                                Sample.SizeAcres = 0.0;
                            if (Sample.PlowDepth < 0.0)
                                Sample.PlowDepth = 0.0;
                            if (Sample.pH < 0.0)
                                Sample.pH = 0.0;
                            if (Sample.OM < 0.0)
                                Sample.OM = 0.0;
                            if (Sample.P < 0.0)
                                Sample.P = 0.0;
                            if (Sample.K < 0.0)
                                Sample.K = 0.0;
                            if (Sample.Ca < 0.0)
                                Sample.Ca = 0.0;
                            if (Sample.Mg < 0.0)
                                Sample.Mg = 0.0;
                            if (Sample.CEC < 0.0)
                                Sample.CEC = 0.0;
                            if (Sample.B < 0.0)
                                Sample.B = 0.0;
                            if (Sample.Mn < 0.0)
                                Sample.Mn = 0.0;
                            if (Sample.Zn < 0.0)
                                Sample.Zn = 0.0;

                            if (Sample.S < 0.0)
                                Sample.S = 0.0;
                            if (Sample.Cu < 0.0)
                                Sample.Cu = 0.0;
                            if (Sample.Fe < 0.0)
                                Sample.Fe = 0.0;
                            if (Sample.BpH < 0.0)
                                Sample.BpH = 0.0;

                            // May contain time of day after date.
                            int ndx = Sample.SampleDate.IndexOf(" 00:");
                            // Only a midnight time is cut: a value in the form "yyyy-MM-dd
                            // 00:00:00" keeps just the date part, and any other time of day stays
                            // in the text.
                            if (ndx > 0)
                                Sample.SampleDate = Sample.SampleDate.Remove(ndx);

                            // Rows with no date, field or sample name, or with none of acres, pH,
                            // OM, P or K above zero, are dropped without a message.
                            if (isNotEmptyRecord(Sample)) // If any values in line.
                                GridDataSource.Add(Sample);
                        }
                    }
                }
                records = GridDataSource.Count;

            }
            catch (Exception err1)
            {
                msg = "Error in soil import data: " + err1.Message;
                // Example: the last counted line had 20 non-empty cells, so reading index 20 (CEC)
                // threw. Since 20 is less than 23, the message adds the hint about missing minor
                // nutrient columns.
                if (headerRow < (int)SoilSampleColumns.MAX)
                {
                    msg += "\r\n\r\nPossibly missing columns B, Mn, Zn, S, Cu, Fe\r\nCheck the SampleFarmSoilTestImport template for\r\nthe correct column names and order";
                }
                records = -1;
                Log.WriteEntry(msg, DebugLevel, Log.Warning);
                TopMostMessageBox.Show(Location, msg);
            }
            // Close out file
            try
            {
                // The reader is closed on both the success and the error path, and a failure while
                // closing is ignored.
                file.Close();
                file.Dispose();
            }
            catch { }

            return records;
        }

        /// <summary>
        /// Decides whether a parsed row holds data worth keeping. All three of date, field name and
        /// sample name blank means empty. Otherwise the row counts only if acres, pH, OM, P or K is
        /// above zero, so a named row with all those values at zero is treated as empty.
        /// </summary>
        private bool isNotEmptyRecord(SoilSampleImport obj)
        {
            if (string.IsNullOrWhiteSpace(obj.SampleDate) && string.IsNullOrWhiteSpace(obj.FieldName) &&
                    string.IsNullOrWhiteSpace(obj.SampleName))
                return false;
            else if (obj.SizeAcres > 0 || obj.pH > 0 || obj.OM > 0 || obj.P > 0 || obj.K > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Loads a .xls or .xlsx file through ExcelData (and a text file through ParseCSVFile) into
        /// a DataTable, then turns each row into a record. It counts the row's problems to choose
        /// between adding it, rejecting it, or stopping. It returns the number of records added, or
        /// -1 when the table has too few columns.
        /// </summary>
        private int SaveExcelToGrid(string fileName)
        {
            int records = -1;
            string msg = "";

            System.Data.DataTable dataTable = new System.Data.DataTable();

            string ext = System.IO.Path.GetExtension(fileName);
            fileName = fileName.Replace(".csv", ".CSV");
            // FindAndLoadXLS is given the expected column count. Any problems it reports are
            // logged and shown, but loading continues with whatever table came back.
            if (ext.Equals(".xls", StringComparison.OrdinalIgnoreCase) || ext.Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                int count = (int)SoilSampleColumns.MAX;
                dataTable = ExcelData.FindAndLoadXLS(fileName, count);
                string problems = ExcelData.GetExcellProblems();
                if (!string.IsNullOrWhiteSpace(problems))
                {
                    Log.WriteEntry(problems, "ExcelData::FindAndLoadXLS", 0, System.Diagnostics.EventLogEntryType.Warning);
                    TopMostMessageBox.Show(Location, problems);
                }
            }
            else
                dataTable = ExcelData.ParseCSVFile(fileName);

            // Fewer than 23 columns means the file cannot match the layout, so nothing is read and
            // -1 is returned with the missing-columns hint.
            if (dataTable.Columns.Count < (int)SoilSampleColumns.MAX)
            {
                msg = "Not an import file: Too few columns.";
                msg += "\r\n\r\nPossibly missing columns B, Mn, Zn, S, Cu, Fe\r\nCheck the SampleFarmSoilTestImport template for\r\nthe correct column names and order";
                Log.WriteEntry(msg, DebugLevel, Log.Warning);
                TopMostMessageBox.Show(Location, msg);
                return records;
            }
            else
            {
                // Are Latitude and Longitude columns present.
                int latIndex = -1;
                int lonIndex = -1;
                // Latitude and longitude columns are found by a name starting with "Lat" or "Lon",
                // ignoring case. If either one is missing, both are ignored.
                for (int nn = 0; nn < dataTable.Columns.Count; nn++)
                {
                    string colName = dataTable.Columns[nn].ToString();
                    if (colName.StartsWith("Lat", StringComparison.OrdinalIgnoreCase))
                        latIndex = nn;
                    if (colName.StartsWith("Lon", StringComparison.OrdinalIgnoreCase))
                        lonIndex = nn;
                }
                if (latIndex < 0 || lonIndex < 0)
                {
                    latIndex = -1;
                    lonIndex = -1;
                }

                // Inputs OK.
                FieldNames.Clear();
                // Field names are reloaded and the grid cleared only after the column check
                // passes, so a rejected file leaves the earlier rows in place.
                FieldNames = GetData.Data.fillFieldsList(FarmID);
                GridDataSource.Clear();
                dataGridViewImport.Refresh();


                bool valueSeen = false;

                int invalidRecords = 0;
                int records2 = 0;
                // DataRows
                foreach (DataRow row in dataTable.Rows)
                {
                    try
                    {
                        SoilSampleImport Sample = new SoilSampleImport();

                        // Columns are read by position, not by header name. Rows whose lab name
                        // starts with "//" or whose date column reads "SmplDate" are skipped as
                        // comments or a header.
                        Sample.LabName = row[(int)SoilSampleColumns.LabName].ToString().Trim();
                        Sample.LabNum = row[(int)SoilSampleColumns.LabNumber].ToString().Trim();
                        Sample.SampleDate = row[(int)SoilSampleColumns.SampleDate].ToString().Trim();
                        Sample.FarmName = row[(int)SoilSampleColumns.FarmName].ToString().Trim();
                        Sample.FsaFarm = row[(int)SoilSampleColumns.FSAFarm].ToString().Trim();
                        Sample.FieldName = row[(int)SoilSampleColumns.FieldName].ToString().Trim();
                        Sample.SampleName = row[(int)SoilSampleColumns.SampleName].ToString().Trim();

                        // Skip comment and header rows.
                        if (Sample.LabName.IndexOf("//") == 0) // Rows with comment symbols.
                        {
                            continue;
                        }
                        else if(Sample.SampleDate.Equals("SmplDate", StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        Sample.FieldName = Sample.FieldName.Trim();
                        Sample.SampleName = Sample.SampleName.Trim();

                        // invalidCell counts the required values that are missing or do not parse:
                        // field name, sample name, date, acres, plow depth, pH, OM, P, K and BpH,
                        // at most 10. Minor nutrients never add to it.
                        int invalidCell = 0;
                        // A row with every identifying and main value blank is skipped silently,
                        // but only when the table has more than two rows.
                        if (dataTable.Rows.Count > 2)
                        {
                            string theSize = row[(int)SoilSampleColumns.FieldAcres].ToString().Trim();
                            string thePlowDepth = row[(int)SoilSampleColumns.PlowDepth].ToString().Trim();
                            string thePH = row[(int)SoilSampleColumns.PH].ToString().Trim();
                            string theOM = row[(int)SoilSampleColumns.OM].ToString().Trim();
                            string theP = row[(int)SoilSampleColumns.P].ToString().Trim();
                            string theK = row[(int)SoilSampleColumns.K].ToString().Trim();
                            string theBPH = row[(int)SoilSampleColumns.BPH].ToString().Trim();
                            if (string.IsNullOrWhiteSpace(Sample.SampleDate) && string.IsNullOrWhiteSpace(Sample.FarmName) &&
                                string.IsNullOrWhiteSpace(Sample.FieldName) && string.IsNullOrWhiteSpace(Sample.SampleName) &&
                                string.IsNullOrWhiteSpace(theSize) && string.IsNullOrWhiteSpace(thePlowDepth) &&
                                string.IsNullOrWhiteSpace(thePH) && string.IsNullOrWhiteSpace(theOM) &&
                                string.IsNullOrWhiteSpace(theP) && string.IsNullOrWhiteSpace(theK))
                            {
                                records2++;
                                continue;
                            }
                        }

                        // Blank names count as problems but do not stop the row from being added.
                        if (string.IsNullOrWhiteSpace(Sample.FieldName))
                            invalidCell++;
                        if (string.IsNullOrWhiteSpace(Sample.SampleName))
                            invalidCell++;


                        // Eliminate time of day.
                        Sample.SampleDate = Parsers.Data.getDateFromDateTime(Sample.SampleDate);
                        DateTime date = new DateTime();
                        if (!DateTime.TryParse(Sample.SampleDate, out date))
                            invalidCell++;

                        double dbl;
                        if (double.TryParse(row[(int)SoilSampleColumns.FieldAcres].ToString().Trim(), out dbl))
                            Sample.SizeAcres = dbl;
                        else
                            invalidCell++;
                        if (double.TryParse(row[(int)SoilSampleColumns.PlowDepth].ToString().Trim(), out dbl))
                            Sample.PlowDepth = dbl;
                        else
                            invalidCell++;
                        if (double.TryParse(row[(int)SoilSampleColumns.PH].ToString().Trim(), out dbl))
                            Sample.pH = dbl;
                        else
                            invalidCell++;

                        if (double.TryParse(row[(int)SoilSampleColumns.OM].ToString().Trim(), out dbl))
                            Sample.OM = dbl;
                        else
                            invalidCell++;
                        if (double.TryParse(row[(int)SoilSampleColumns.P].ToString().Trim(), out dbl))
                            Sample.P = dbl;
                        else
                            invalidCell++;
                        if (double.TryParse(row[(int)SoilSampleColumns.K].ToString().Trim(), out dbl))
                            Sample.K = dbl;
                        else
                            invalidCell++;
                        if (double.TryParse(row[(int)SoilSampleColumns.CA].ToString().Trim(), out dbl))
                            Sample.Ca = dbl;
                        if (double.TryParse(row[(int)SoilSampleColumns.MG].ToString().Trim(), out dbl))
                            Sample.Mg = dbl;
                        if (double.TryParse(row[(int)SoilSampleColumns.CEC].ToString().Trim(), out dbl))
                            Sample.CEC = dbl;
                        if (double.TryParse(row[(int)SoilSampleColumns.B].ToString().Trim(), out dbl))
                            Sample.B = dbl;
                        if (double.TryParse(row[(int)SoilSampleColumns.MN].ToString().Trim(), out dbl))
                            Sample.Mn = dbl;
                        if (double.TryParse(row[(int)SoilSampleColumns.ZN].ToString().Trim(), out dbl))
                            Sample.Zn = dbl;
                        if (double.TryParse(row[(int)SoilSampleColumns.S].ToString().Trim(), out dbl))
                            Sample.S = dbl;
                        if (double.TryParse(row[(int)SoilSampleColumns.CU].ToString().Trim(), out dbl))
                            Sample.Cu = dbl;
                        if (double.TryParse(row[(int)SoilSampleColumns.FE].ToString().Trim(), out dbl))
                            Sample.Fe = dbl;
                        if (double.TryParse(row[(int)SoilSampleColumns.BPH].ToString().Trim(), out dbl))
                            Sample.BpH = dbl;
                        else
                            invalidCell++;

                        // When a single-row table has 9 or more problems, reading stops and the
                        // "no data" message is shown after the loop.
                        if (dataTable.Rows.Count == 1 && invalidCell >= 9)
                        {
                            valueSeen = true;
                            break;
                        }
                        try
                        {
                            // Coordinates are read only when both columns were found. A parse or
                            // index error resets both to 0 without affecting the rest of the row.
                            if (latIndex >= 0 && lonIndex >= 0)
                            {
                                if (double.TryParse(row[latIndex].ToString(), out dbl))
                                    Sample.Latitude = dbl;
                                if (double.TryParse(row[lonIndex].ToString(), out dbl))
                                    Sample.Longitude = dbl;
                                // The sign is forced so latitude is positive and longitude
                                // negative, whatever sign the file used. Example: 44.5 and 89.6
                                // become 44.5 and -89.6.
                                if (Sample.Latitude < 0)
                                    Sample.Latitude *= -1;
                                if (Sample.Longitude > 0)
                                    Sample.Longitude *= -1;
                                // After the sign is fixed, a latitude outside 42 to 47 or a
                                // longitude outside -93 to -87 sets both to 0. Example: 40.0 and
                                // -89.6 become 0 and 0.
                                if ((Sample.Latitude < 42 || Sample.Latitude > 47 || Sample.Longitude < -93) || Sample.Longitude > -87)
                                {
                                    Sample.Latitude = 0;
                                    Sample.Longitude = 0;
                                }
                            }
                        }
                        catch
                        {
                            Sample.Latitude = 0;
                            Sample.Longitude = 0;
                        }

                        if (Sample.SizeAcres < 0.0)
                            Sample.SizeAcres = 0.0;
                        if (Sample.PlowDepth < 0.0)
                            Sample.PlowDepth = 0.0;
                        if (Sample.pH < 0.0)
                            Sample.pH = 0.0;
                        if (Sample.OM < 0.0)
                            Sample.OM = 0.0;
                        if (Sample.P < 0.0)
                            Sample.P = 0.0;
                        if (Sample.K < 0.0)
                            Sample.K = 0.0;
                        if (Sample.Ca < 0.0)
                            Sample.Ca = 0.0;
                        if (Sample.Mg < 0.0)
                            Sample.Mg = 0.0;
                        if (Sample.CEC < 0.0)
                            Sample.CEC = 0.0;
                        if (Sample.B < 0.0)
                            Sample.B = 0.0;
                        if (Sample.Mn < 0.0)
                            Sample.Mn = 0.0;
                        if (Sample.Zn < 0.0)
                            Sample.Zn = 0.0;

                        if (Sample.S < 0.0)
                            Sample.S = 0.0;
                        if (Sample.Cu < 0.0)
                            Sample.Cu = 0.0;
                        if (Sample.Fe < 0.0)
                            Sample.Fe = 0.0;
                        if (Sample.BpH < 0.0)
                            Sample.BpH = 0.0;

                        // Empty rows count as invalid. Rows with fewer than 8 problems are added
                        // and show their bad cells in orange. 8 or 9 problems count as invalid,
                        // and 10 drops the row without counting it. Example: acres given but plow
                        // depth, pH, OM, P, K and BpH blank gives 6 problems, so the row is added.
                        if (!isNotEmptyRecord(Sample))
                            invalidRecords++;
                        // If any values in line.
                        else if (invalidCell < 8)
                            GridDataSource.Add(Sample);
                        else if (invalidCell < 10)
                            invalidRecords++;
                    }
                    catch (Exception err1)
                    {
                        // A row that throws is counted as invalid and its message shown, and
                        // reading goes on with the next row.
                        invalidRecords++;
                        msg = "Error in soil import data: " + err1.Message;
                        Log.WriteEntry(msg, DebugLevel, Log.Warning);
                        TopMostMessageBox.Show(Location, msg);
                    }
                    // The count is refreshed after every row, so it equals the grid size after the
                    // loop.
                    records = GridDataSource.Count;
                }
                if (valueSeen)
                {
                    msg = "The selected import file has no data.\r\n\r\n" + msg;
                    Log.WriteEntry(msg, "Bad import data", Log.Warning);
                    TopMostMessageBox.Show(Location, msg);
                }
                else if (invalidRecords > (dataTable.Rows.Count / 2))
                {
                    // Shown when invalid rows exceed half the table, using integer division: with
                    // 10 rows it takes 6 invalid ones, with 9 rows it takes 5.
                    msg = invalidRecords.ToString() + " rows have more than 2 errors. Soil test data must be on the worksheet named 'Sheet1' of the excel file.\r\n\r\n" + msg;
                    Log.WriteEntry(msg, "Bad import data", Log.Warning);
                    TopMostMessageBox.Show(Location, msg);
                }
                dataTable.Dispose();
            }
            return records;
        }

        /// <summary>
        /// Returns the cell's value as text through GridControl, using an empty string as the
        /// default.
        /// </summary>
        private string getCellValue(DataGridViewRow row, int cc)
        {
            string msg;
            GridControl.getCellValueString(row.Cells[cc], "", out msg);


            return msg;
        }

        /// <summary>
        /// Chooses the county for new fields. The given field's own county comes first, then the
        /// only selected county. A prompt appears only when new fields exist and no county was
        /// found. A cancelled prompt returns an empty string, which stops the import.
        /// </summary>
        private string getCountyName(DejaDAL.Fields theField, bool areNewFields)
        {
            string countyName = "";
            List<string> countyNames = GetData.Data.GetSelectedCountyNamesList();
            // A field counts only when it has a real ID and a county. ImportSoilTest passes the
            // farm's first field, or an empty record when the farm has none.
            if (!theField.ID.Equals(Guid.Empty) && !string.IsNullOrWhiteSpace(theField.County))
            {
                // Use current field county.
                countyName = theField.County;
            }
            else if (countyNames.Count == 1)
                countyName = countyNames[0];

            // With no selected counties the prompt offers the full county lookup list. With
            // several it offers only the selected ones.
            if (areNewFields && string.IsNullOrWhiteSpace(countyName))
            {
                if (countyNames.Count <= 0)
                {
                    // Get a list of county names.
                    countyNames = GetLookup.Data.fillCountyNamesList();

                    DialogComboBox dlg = new DialogComboBox("No county names were selected", "Select a county for these fields",
                        countyNames, false);
                    if (dlg.ShowDialog(this) != DialogResult.Cancel)
                    {
                        countyName = dlg.getResult();
                    }
                    dlg.Dispose();
                }
                else if (countyNames.Count > 1)
                {
                    DialogComboBox dlg = new DialogComboBox("Multiple counties available", "Select a county for these fields",
                        countyNames, false);
                    if (dlg.ShowDialog(this) != DialogResult.Cancel)
                    {
                        countyName = dlg.getResult();
                    }
                    dlg.Dispose();
                }
            }
            return countyName;
        }

        /// <summary>
        /// Creates one field record for each distinct field name in the grid that the farm does not
        /// have yet, using the given county and fixed defaults for soil and slope. It returns false
        /// and adds nothing when the county is blank, which is the case when no new field was
        /// detected. newRecords counts the fields created.
        /// </summary>
        private bool addFields(String countyName, out int newRecords)
        {
            bool result = false;
            newRecords = 0;
            // A blank county means no fields are created, and ImportSoilTest keeps the new-field
            // count at 0.
            if (string.IsNullOrWhiteSpace(countyName))
                return result;

            List<string> newFlds = new List<string>();
            List<DejaDAL.Fields> changed = new List<DejaDAL.Fields>();

            // The farm ID is read again so the new fields belong to the farm that is current now.
            FarmID = GetData.Data.getFarmID();
            foreach (SoilSampleImport sample in GridDataSource)
            {
                string fieldName = sample.FieldName.Trim();
                DejaDAL.Fields fld = GetData.Data.getFieldByName(FarmID, fieldName);
                if (!fld.ID.Equals(Guid.Empty))
                    continue;
                // A name already added in this pass is skipped without regard to case, so "North"
                // and "north" make one field. Acres come from the first row with that name.
                if (newFlds.FindIndex(s => s.Equals(fieldName, StringComparison.OrdinalIgnoreCase)) >= 0)
                    continue;
                newRecords++;
                newFlds.Add(fieldName);
                // The current crop year is passed to AddToList together with each new field.
                int cropYear = DateTimeUtil.getCropYear();

                if (sample.SizeAcres < 0.0)
                    sample.SizeAcres = 0.0;

                fld = new DejaDAL.Fields();
                fld.farmID = FarmID;
                fld.Name = fieldName;
                fld.AlphaNumericName = Parsers.Data.GetAlphaNumericString(fld.Name);
                fld.County = countyName;
                fld.StateAbbr = "WI";
                fld.Acres = sample.SizeAcres;
                fld.SoilSymbol = "";
                fld.SoilSymbolAg = "";
                fld.SoilSeries = "";
                fld.SoilSeriesAg = "";
                fld.Slope = 0.1;
                fld.SlopeLength = 1.0;
                fld.SlopeLengthToWater = "Missing";
                fld.SlopeToWater = "Missing";
                fld.IsDefaultSlope = false;
                fld.IsDefaultSlopeLength = false;
                // The last argument is false here, while the soil test and crop year adds below
                // pass true. The field goes into the data layer's list and is written by the Save
                // call after the loop.
                UpdateData.Data.AddToList(fld, cropYear, false);
                if (changed.Find(f => f.ID.Equals(fld.ID)) == null)
                    changed.Add(fld);
            }
            // Saved once after the loop, then again after the model invalidations below.
            DataAccess.Data.Save(false);

            result = true;

            foreach (DejaDAL.Fields var in changed)
            {
                Tabs.FieldsTab.Data.InvalidatePIndexModel(var);
                Tabs.FieldsTab.Data.InvalidateLimeRecModel(var);
                Tabs.FieldsTab.Data.InvalidateNutBalModel(var);
            }
            DataAccess.Data.Save(false);

            return result;
        }
        /// <summary>
        /// Builds a crop year record linking a field to a soil test and its date and adds it. A
        /// failed add is only logged; the record is still returned, so callers always get an
        /// object.
        /// </summary>
        private CropYears addCropYear(Guid farmID, Guid fieldID, Guid testID, string testDate, int cropYear)
        {
            DejaDAL.CropYears cy = new CropYears();
            cy.farmID = farmID;
            cy.fieldID = fieldID;
            cy.soilTestID = testID;
            cy.soilTestDate = testDate;
            cy.CropYear = cropYear;
            bool addedRow = UpdateData.Data.AddToList(cy, true);
            // AddToList reports whether a row was added. On failure nothing is retried.
            if (!addedRow)
            {
                Syslog.Log.WriteEntry("Add crop year failed " + cy.CropYear.ToString(), "ImportSoilTest::addCropYear", Syslog.Log.Error);
            }
            return cy;
        }

        /// <summary>
        /// Points later crop years of a field at a soil test when that test is the better match. It
        /// returns -1 when the field does not match, the date does not parse, or the year is before
        /// 1981. Otherwise it returns the number of crop years reassigned.
        /// </summary>
        public int updateCropYears(Guid farmID, Guid fieldID, DejaDAL.SoilTests newSoilTest)
        {
            int records = -1;

            // Sanity check.
            if (!fieldID.Equals(newSoilTest.fieldID))
                return records;

            DateTime date;
            if (!DateTime.TryParse(newSoilTest.TestDate, out date))
                return records;

            // Tests before 1981 are left out. 1981 is also the first year the crop year loop below
            // accepts.
            if (date.Year < 1981)
                return records;

            records++;

            // FirstValidYear is recomputed from the test date for every test of the field and for
            // the new test, so the comparisons below use current values.
            List<DejaDAL.SoilTests> tests = GetData.Data.getSoilTests(farmID, fieldID);
            foreach (SoilTests test in tests)
            {
                test.FirstValidYear = Tabs.SoilTestsTab.Data.getFirstValidYear(test.TestDate);
            }
            newSoilTest.FirstValidYear = Tabs.SoilTestsTab.Data.getFirstValidYear(newSoilTest.TestDate);

            // Crop years are ordered by year. Those already pointing at this test get its current
            // date first, which keeps them in step when the test date changed.
            List<DejaDAL.CropYears> years = GetData.Data.getCropYears(farmID, fieldID).OrderBy(o => o.CropYear).ToList();
            years.FindAll(s => s.soilTestID.Equals(newSoilTest.ID)).ForEach(o => o.soilTestDate = newSoilTest.TestDate);

            // Only crop years not already linked to this test and from its first valid year onward
            // are considered.
            years = years.FindAll(s => !s.soilTestID.Equals(newSoilTest.ID) && s.CropYear >= newSoilTest.FirstValidYear);

            DateTime dt = new DateTime();
            // Crop years from the new test's first valid year on.
            foreach (CropYears cropYear in years)
            {
                // year is the first valid year of the test the crop year points to now. A crop
                // year whose test date is unusable (a year not after 1980, or a first valid year
                // outside 1981 to 2099) is always moved to the new test.
                int year = Tabs.SoilTestsTab.Data.getFirstValidYear(cropYear.soilTestDate);
                DateTime.TryParse("1980-01-01", out dt);
                // When this holds, dt keeps the parsed date of the crop year's current test for
                // the same-year comparison below.
                bool bDate = (DateTime.TryParse(cropYear.soilTestDate, out dt) && dt.Year > 1980 && year>1980 && year<2100);
                if (!bDate)
                {
                    // Bad date
                    cropYear.soilTestID = newSoilTest.ID;
                    cropYear.soilTestDate = newSoilTest.TestDate;
                    records++;
                }
                else if (newSoilTest.FirstValidYear > year)
                {
                    // New test is more recent.
                    cropYear.soilTestID = newSoilTest.ID;
                    cropYear.soilTestDate = newSoilTest.TestDate;
                    records++;
                }
                else if (newSoilTest.FirstValidYear == year)
                {
                    // When both tests share a first valid year, the new test wins if its date is
                    // not earlier than the current one. Such a move is not counted in records.
                    if (!(date.CompareTo(dt) < 0))
                    {
                        cropYear.soilTestID = newSoilTest.ID;
                        cropYear.soilTestDate = newSoilTest.TestDate;
                    }
                }
                else if (cropYear.CropYear < year)
                {
                    // The last case moves a crop year that comes before its current test's first
                    // valid year. Example: crop year 2020 linked to a test valid from 2022 moves
                    // to the new test.
                    cropYear.soilTestID = newSoilTest.ID;
                    cropYear.soilTestDate = newSoilTest.TestDate;
                    records++;
                }
            }
            // Saved once after all crop years of the field are updated.
            DataAccess.Data.Save(false);

            return records;
        }

        /// <summary>
        /// Creates or updates one soil test per field and date from the grid rows, then reassigns
        /// crop years to the tests it touched. Rows with a blank date or sample name, an unknown
        /// field or an unparseable date are skipped, so addFields must run first. It returns true
        /// once the loop and saves finish.
        /// </summary>
        private bool addUpdateSoilTests(bool overwrite, out int newRecords, out int updatedRecords)
        {
            bool result = false;
            CropYears cropYear = new CropYears();
            cropYear.ID = Guid.Empty;
            newRecords = 0;
            updatedRecords = 0;
            FarmID = GetData.Data.getFarmID();
            List<CropYears> updatedYear = new List<CropYears>();
            List<DejaDAL.SoilTests> newSoilTests = new List<DejaDAL.SoilTests>();
            List<DejaDAL.SoilTests> existingSoilTests = new List<DejaDAL.SoilTests>();

            foreach (SoilSampleImport sample in GridDataSource)
            {
                if (string.IsNullOrEmpty(sample.SampleDate))
                    continue;
                if (string.IsNullOrEmpty(sample.SampleName))
                    continue;

                DejaDAL.Fields fld = GetData.Data.getFieldByName(FarmID, sample.FieldName);
                if (fld.ID.Equals(Guid.Empty))
                    continue;

                DateTime dt = new DateTime();
                if (!DateTime.TryParse(sample.SampleDate, out dt))
                    continue;
                // Dates are normalised to "yyyy-MM-dd" so a test is found by date however the file
                // wrote the date.
                string testDateStr = dt.ToString("yyyy-MM-dd");
                DejaDAL.SoilTests soilTest = GetData.Data.getSoilTestByDate(FarmID, fld.ID, testDateStr);
                bool testDateSeen = false;
                // No stored test for this field and date means a new one, unless a test for the
                // same field and date was already created earlier in this loop. Classes.CopyTo
                // fills soilTest from that test, and the row is then handled as an existing test,
                // so several samples of one day share one test.
                if (soilTest.ID.Equals(Guid.Empty))
                {
                    // Another sample for this date was imported but not saved to database.
                    testDateSeen = true;
                    foreach (SoilTests seenTest in newSoilTests)
                    {
                        if (fld.ID.Equals(seenTest.fieldID) && testDateStr.Equals(seenTest.TestDate))
                        {
                            Classes.CopyTo(seenTest, soilTest);
                            testDateSeen = false;
                        }
                    }
                }
                else // date found in database
                    testDateStr = soilTest.TestDate;

                // Lab name, lab number and plow depth are written for new tests and, with
                // overwrite on, for existing ones. An existing test keeps its values otherwise.
                if (overwrite || testDateSeen)
                {
                    soilTest.LabName = sample.LabName;
                    soilTest.LabNumber = sample.LabNum;
                    soilTest.PlowDepth = sample.PlowDepth;
                }

                // A new test gets a new ID, this field and farm, and the normalised date, and is
                // remembered so later rows with the same date reuse it.
                if (testDateSeen)
                {
                    // New SoilTest
                    soilTest.ID = Guid.NewGuid();
                    soilTest.farmID = fld.farmID;
                    soilTest.fieldID = fld.ID;
                    soilTest.TestDate = testDateStr;
                    UpdateData.Data.AddToList(soilTest, true);
                    if (newSoilTests.FindIndex(o => o.ID.Equals(soilTest.ID)) < 0)
                        newSoilTests.Add(soilTest);
                    newRecords++;

                    // Add or update the associated crop year records.
                    int minYear = 0;
                    int maxYear = 0;
                    // A crop year is created only when the field has no crop years at all.
                    // updatedYear keeps a second row of the same field and start year from adding
                    // it twice.
                    if (!GetData.Data.getMinMaxCropYears(FarmID, fld.ID, out minYear, out maxYear))
                    {
                        int startYear = Parsers.Data.getCropYear(testDateStr);
                        CropYears fnd = updatedYear.Find(c => c.fieldID.Equals(soilTest.fieldID) && c.CropYear.Equals(startYear));
                        if (fnd == null)
                        {
                            cropYear = addCropYear(soilTest.farmID, soilTest.fieldID, soilTest.ID, soilTest.TestDate, startYear);
                            if (cropYear != null)
                                updatedYear.Add(cropYear);
                        }
                    }
                }
                else
                {
                    // With overwrite on, each row matching an existing test counts as an update,
                    // so several samples of one test count several times.
                    if (overwrite)
                        updatedRecords++;
                    if (existingSoilTests.FindIndex(o => o.ID.Equals(soilTest.ID)) < 0)
                        existingSoilTests.Add(soilTest);
                }
            }
            // Saved before the crop year pass so the new tests exist when updateCropYears looks up
            // the field's tests.
            DataAccess.Data.Save(false);

            // Each new or touched test runs through updateCropYears once, since both lists hold
            // each test only once.
            foreach (SoilTests newTest in newSoilTests)
                updateCropYears(FarmID, newTest.fieldID, newTest);
            foreach (SoilTests updTest in existingSoilTests)
                updateCropYears(FarmID, updTest.fieldID, updTest);

            DataAccess.Data.Save(false);

            result = true;
            return result;
        }

        /// <summary>
        /// Creates or updates soil samples under the tests made by addUpdateSoilTests, then
        /// averages each test that got new samples. Rows with an unknown field or no test for their
        /// date are skipped. Without overwrite an existing sample is left unchanged. It returns
        /// true when the loop and the averaging finish.
        /// </summary>
        private bool addUpdateSoilSamples(bool overwrite, out int newRecords, out int updatedRecords)
        {
            bool result = false;
            newRecords = 0;
            updatedRecords = 0;
            List<SoilTestSamples> addedSamples = new List<SoilTestSamples>();
            List<Guid> testFldID = new List<Guid>();
            List<Guid> testTestID = new List<Guid>();

            foreach (SoilSampleImport sample in GridDataSource)
            {
                // The field is looked up by name in the farm set by addUpdateSoilTests, so fields
                // added by addFields are found.
                DejaDAL.Fields fld = GetData.Data.getFieldByName(FarmID, sample.FieldName);
                if (fld.ID.Equals(System.Guid.Empty))
                    continue;

                DateTime dt = new DateTime();
                // The parse result is not checked. An unparseable date leaves dt at
                // DateTime.MinValue, giving "0001-01-01", which is looked up like any other date.
                DateTime.TryParse(sample.SampleDate, out dt);
                string testDateStr = dt.ToString("yyyy-MM-dd");
                DejaDAL.SoilTests soilTest = GetData.Data.getSoilTestByDate(FarmID, fld.ID, testDateStr);
                if (soilTest.ID.Equals(Guid.Empty))
                    continue;

                // The field is marked as changed before the sample is handled, even if the sample
                // is then skipped.
                Tabs.FieldsTab.Data.AddToChangedFields(fld);

                bool newSample = false;
                string sampleName = sample.SampleName;
                SoilTestSamples existingSample = GetData.Data.getSoilSample(FarmID, fld.ID, soilTest.ID, sampleName);
                // When no stored sample has this name, samples added earlier in this loop are
                // checked as well. A repeated row for the same test and name is then not added a
                // second time.
                if (existingSample.ID.Equals(System.Guid.Empty))
                {
                    newSample = true;
                    // Look at just-added samples.
                    foreach (SoilTestSamples added in addedSamples)
                    {
                        if (soilTest.ID.Equals(added.testID) && sampleName.Equals(added.Name.ToLower(), StringComparison.OrdinalIgnoreCase))
                            newSample = false;
                    }
                }

                // Without overwrite, rows whose sample already exists are skipped and are not
                // counted.
                if (!overwrite && !newSample)
                    continue;

                // The nutrient values are copied onto the record found for this row: the stored
                // sample, or a new empty one when no stored sample was found.
                if (overwrite || newSample)
                {
                    existingSample.B = sample.B;
                    existingSample.BpH = sample.BpH;
                    existingSample.Ca = sample.Ca;
                    existingSample.CEC = sample.CEC;
                    existingSample.Cu = sample.Cu;
                    existingSample.Fe = sample.Fe;
                    existingSample.K = sample.K;
                    existingSample.Mg = sample.Mg;
                    existingSample.Mn = sample.Mn;
                    existingSample.OM = sample.OM;
                    existingSample.P = sample.P;
                    existingSample.pH = sample.pH;
                    existingSample.S = sample.S;
                    existingSample.Zn = sample.Zn;
                }
                // New samples get their own ID and are linked to farm, field and test. The field
                // and test IDs are kept in matching lists for the averaging step below.
                if (newSample)
                {
                    testFldID.Add(fld.ID);
                    testTestID.Add(soilTest.ID);
                    // New sample
                    existingSample.ID = Guid.NewGuid();
                    existingSample.farmID = fld.farmID;
                    existingSample.fieldID = fld.ID;
                    existingSample.testID = soilTest.ID;
                    existingSample.Name = sample.SampleName;
                    UpdateData.Data.AddToList(existingSample, false);
                    addedSamples.Add(existingSample);
                    newRecords++;
                }
                else
                    updatedRecords++;
            }
            // Saved before averaging so AverageSoilTest sees the new samples.
            DataAccess.Data.Save(false);

            // Average these tests if necessary.
            for (int nn1 = 0; nn1 < testFldID.Count; nn1++)
            {
                Guid fldID = testFldID[nn1];
                Guid testID = testTestID[nn1];

                // Each field and test pair is averaged only at its first place in the lists.
                // Example: pairs (F1,T1), (F1,T1), (F2,T2) average T1 and T2 once each.
                int found = -1;
                for (int nn2 = 0; nn2 < nn1; nn2++)
                {
                    if (testFldID[nn2].Equals(fldID) && testTestID[nn2].Equals(testID))
                        found = nn2;
                }
                if (found < 0)
                {
                    Tabs.SoilTestsTab.Data.AverageSoilTest(FarmID, fldID, testID, true);
                }
            }

            result = true;

            return result;
        }
        /// <summary>
        /// Checks every grid row and collects errors, warnings and unknown field names, setting
        /// each record's validCell flags as it goes. In preview mode (isImport false) the list is
        /// shown non-modally. For import it is shown modally on errors and the user confirms new
        /// fields. It returns true only when the import may go ahead, and areNewFields reports
        /// whether new fields would be created.
        /// </summary>
        private bool validateData(bool isImport, out bool areNewFields)
        {
            bool retVal = false;
            areNewFields = false;

            // reuseDialog is true when no open dialog existed before this call. It decides whether
            // the new-field prompt at the end is shown during import.
            bool reuseDialog = dlgShowInvalidData == null || dlgShowInvalidData.IsDisposed;
            dlgShowInvalidData = new DialogShowList();
            // Validate whole table.
            ClearGridSelections();
            Utility.Controls.setWaitCursor();

            // Field names come from the database here, not from FieldNames, so names added while
            // editing still count as new.
            List<DejaDAL.Fields> fields = GetData.Data.getFields(FarmID);

            List<string> fieldNames = new List<string>();
            foreach (DejaDAL.Fields field in fields)
            {
                fieldNames.Add(field.Name);
            }

            List<string> newFields = new List<string>();
            List<string> errors = new List<string>();
            List<string> warnings = new List<string>();
            List<string> overSampled = new List<string>();
            string dlgTitle = "";
            string newValue = "";
            string cellValue = "";
            DataGridView dataGridView = dataGridViewImport;
            int invalidCount = 0;
            int lowPh = 0;
            int warnCt = 0;
            int noSampleNames = 0;
            // Each grid row is read through GridDataSource at the same index, so row and list
            // order must match.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                newValue = "";
                cellValue = "";
                int rr = row.Index;
                string sampleDate = GridDataSource[rr].SampleDate;
                string fieldName = GridDataSource[rr].FieldName;
                if (!string.IsNullOrWhiteSpace(sampleDate))
                    sampleDate = sampleDate.Trim();
                if (!string.IsNullOrWhiteSpace(fieldName))
                    fieldName = fieldName.Trim();

                // Track problem with undisplayed data in cells.
                SoilSampleImport log = GridDataSource[rr];
                // All flags are reset first so only problems found in this pass stay marked.
                for (int cc = 0; cc < log.validCell.Count; cc++)
                    log.validCell[cc] = true;

                // A blank field name is an error. A name not on the farm only marks the cell and
                // is recorded once, without regard to case, as a new field to create, not as an
                // error.
                if (string.IsNullOrWhiteSpace(fieldName))
                {
                    newValue = newValue + "\r\n\tMissing Field Name";
                    log.validCell[(int)SoilSampleColumns.FieldName] = false;
                    invalidCount++;
                }
                else if (fieldNames.FindIndex(s => s.Equals(fieldName, StringComparison.OrdinalIgnoreCase)) < 0)
                {
                    log.validCell[(int)SoilSampleColumns.FieldName] = false;
                    if (newFields.FindIndex(s => s.Equals(fieldName, StringComparison.OrdinalIgnoreCase)) < 0)
                        newFields.Add(fieldName);
                }

                DateTime dt = new DateTime();
                // The same rule as in CellValidating: a month after May counts toward the next
                // year, and a resulting year past next year adds a warning, not an error.
                if (DateTime.TryParse(sampleDate, out dt))
                {
                    // If the test was in June or July it probably is really prior to June 1.
                    // or it could be for another year (nitrogen).
                    int year = dt.Year;
                    if (dt.Month > 5)
                        year++;
                    if (year > DateTime.Now.Year + 1)
                        warnings.Add("Row " + (rr + 1).ToString() + " sample test date '" + sampleDate + "' is in the future.");
                }



                GridDataSource[rr].SampleName = GridDataSource[rr].SampleName.Trim();
                // Rows are duplicates when date, field and sample name match without regard to
                // case. Example: two rows for the same date, field "North" and sample "1" flag the
                // second one. The same name on another date is accepted.
                string sampleTest = sampleDate + ":" + fieldName + ":" + GridDataSource[rr].SampleName.Trim();
                if (string.IsNullOrWhiteSpace(GridDataSource[rr].SampleName))
                {
                    newValue = newValue + "\r\n\tMissing Sample Name";
                    log.validCell[(int)SoilSampleColumns.SampleName] = false;
                    invalidCount++;
                    noSampleNames++;
                }
                else if (overSampled.FindIndex(s => s.Equals(sampleTest, StringComparison.OrdinalIgnoreCase)) >= 0)
                {
                    newValue = newValue + "\r\n\tDuplicate Sample Name";
                    log.validCell[(int)SoilSampleColumns.SampleName] = false;
                    invalidCount++;

                    // Sometimes there is the same sample name, but more than one sample is submitted for the same name.
                    // Samples with the same sample name on the same day and field name should be renamed;
                    // otherwise they cause duplicates in the data.
                }
                else
                    overSampled.Add(sampleTest);

                double dbl = GridDataSource[rr].PlowDepth;
                if (Tabs.SoilTestsTab.Data.checkCellValueError("Plow Depth", dbl, out cellValue))
                {
                    log.validCell[(int)SoilSampleColumns.PlowDepth] = false;
                    newValue = newValue + "\r\n\t" + cellValue;
                    invalidCount++;
                }
                dbl = GridDataSource[rr].SizeAcres;
                if (Tabs.SoilTestsTab.Data.checkCellValueError("Size Acres", dbl, out cellValue))
                {
                    log.validCell[(int)SoilSampleColumns.FieldAcres] = false;
                    newValue = newValue + "\r\n\t" + cellValue;
                    invalidCount++;
                }
                dbl = GridDataSource[rr].pH;
                if (Tabs.SoilTestsTab.Data.checkCellValueError("PH", dbl, out cellValue))
                {
                    log.validCell[(int)SoilSampleColumns.PH] = false;
                    newValue = newValue + "\r\n\t" + cellValue;
                    invalidCount++;
                }
                dbl = GridDataSource[rr].BpH;
                // A negative BpH is set to 0 in the record, but dbl keeps the original value for
                // the range check below.
                if (dbl < 0)
                    GridDataSource[rr].BpH = 0;

                // At pH 6.5 or below, a BpH outside its range is only counted for a warning,
                // because lime needs it but import can go on. Above 6.5 the same BpH is an error.
                bool lowPHvalue = GridDataSource[rr].pH <= 6.5;
                bool bphValueOk = !Tabs.SoilTestsTab.Data.checkCellValueError("BPH", dbl, out cellValue);

                if (lowPHvalue)
                {
                    warnCt++;
                    if (!bphValueOk)
                    {
                        log.validCell[(int)SoilSampleColumns.BPH] = false;
                        lowPh++;
                    }
                } 
                else if (!bphValueOk)
                {
                    log.validCell[(int)SoilSampleColumns.BPH] = false;
                    newValue = newValue + "\r\n\t" + cellValue;
                    invalidCount++;
                }
                dbl = GridDataSource[rr].OM;
                if (Tabs.SoilTestsTab.Data.checkCellValueError("OM", dbl, out cellValue))
                {
                    log.validCell[(int)SoilSampleColumns.OM] = false;
                    newValue = newValue + "\r\n\t" + cellValue;
                    invalidCount++;
                }
                dbl = GridDataSource[rr].P;
                if (Tabs.SoilTestsTab.Data.checkCellValueError("P", dbl, out cellValue))
                {
                    log.validCell[(int)SoilSampleColumns.P] = false;
                    newValue = newValue + "\r\n\t" + cellValue;
                    invalidCount++;
                }
                dbl = GridDataSource[rr].K;
                if (Tabs.SoilTestsTab.Data.checkCellValueError("K", dbl, out cellValue))
                {
                    log.validCell[(int)SoilSampleColumns.K] = false;
                    newValue = newValue + "\r\n\t" + cellValue;
                    invalidCount++;
                }
                // A row with any messages adds one error line and raises invalidCount again, so
                // invalidCount counts both single problems and rows.
                if (newValue.Length > 0)
                {
                    errors.Add("Row " + (rr + 1).ToString() + ". has invalid values: " + newValue);
                    invalidCount++;
                }
            }

            // New fields are also assumed when the farm has no fields yet, even if the grid names
            // none.
            areNewFields = fields.Count == 0 || newFields.Count > 0;

            // Make selected cells bold.
            foreach (DataGridViewRow row in dataGridViewImport.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Selected)
                        cell.Style.Font = GridColors.BoldFont;
                    else
                        cell.Style.Font = GridColors.RegFont;
                }
            }

            string newFieldsStrg = "";
            foreach (string str in newFields)
            {
                if (!string.IsNullOrWhiteSpace(newFieldsStrg))
                    newFieldsStrg += ", ";
                newFieldsStrg += str;
            }

            // Missing names get an extra note explaining how a spreadsheet can read mixed names as
            // numbers and leave them blank.
            if (noSampleNames > 0)
            {
                errors.Add("");
                errors.Add("Note for 'Missing Sample Names'.");
                errors.Add("If most of the sample names in the first eight rows are numbers, Excel will");
                errors.Add("treat all of the names as numbers. If that is the case, names like '31 A'");
                errors.Add("in your excel file can not be read properly and will show up blank.");
                errors.Add("");
                errors.Add("Re-enter any missing sample names.");
                errors.Add("");
            }
            if (lowPh > 0)
            {
                warnings.Add("You may continue with missing BpH values but they are needed for your Lime Recommendation.");
                warnings.Add(lowPh.ToString() + " of your " + warnCt.ToString() + " samples with pH<=6.5 have no BpH or the BpH is out of range (4 to 6.6).");
            }

            // An error exists when the list has lines or any problem was counted.
            bool errSeen = (errors.Count + invalidCount > 0);
            bool warnSeen = warnings.Count > 0;

            if (errSeen || warnSeen)
            {
                // The lines are inserted at position 0 in reverse, so the list reads: the
                // new-field note, the new field names, two blank lines, "The errors below must be
                // corrected before importing.", then the row errors.
                if (errSeen)
                {
                    errors.Insert(0, "The errors below must be corrected before importing.");
                    errors.Insert(0, "");
                    if (newFields.Count > 0)
                    {
                        errors.Insert(0, "");
                        errors.Insert(0, newFieldsStrg);
                        errors.Insert(0, "New fields will be created for the highlighted field names.");
                    }
                }

                if (warnSeen)
                {
                    errors.Add("");
                    errors.Add("The warnings below may not need to be corrected before importing but may be in error.");
                    foreach (string str in warnings)
                        errors.Add("\t" + str);
                }

                // The title depends on whether errors, warnings or both were found.
                dlgTitle = "";
                if((warnSeen && !errSeen))
                {
                    dlgTitle = "Import soil test warnings";
                }
                else if(warnSeen && errSeen)
                {
                    dlgTitle = "Import soil test errors and warnings";
                }
                else
                {
                    dlgTitle = "Import soil test errors";
                }
                dlgShowInvalidData.Init(dlgTitle, errors);

                if (isImport)
                {
                    // During import, errors show the list modally and the method returns false.
                    // With warnings only, new fields still need an OK, and Cancel returns false.
                    if (errSeen)
                    {
                        dlgShowInvalidData.ShowDialog(this);
                        dlgShowInvalidData.Dispose();
                    }
                    else if (newFields.Count > 0 && TopMostMessageBox.Show(Location, "New fields will be added for the highlighted field names:\r\n" + newFieldsStrg + "\r\n\r\nContinue?",
                                               "New fields found.", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        return retVal;
                    retVal = !errSeen;
                }
                else
                {
                    // In preview mode the list stays open beside the grid while the user corrects
                    // cells.
                    dlgShowInvalidData.Show(this);
                }
            }
            else
            {
                // With no errors or warnings the preview still lists new fields non-modally.
                if (newFields.Count > 0 && !isImport)
                {
                    errors.Add("New fields will be created for the highlighted field names.");
                    errors.Add(newFieldsStrg);
                    dlgShowInvalidData = new DialogShowList();
                    dlgShowInvalidData.Init("Import soil test", "New fields detected", Paths.MySnapPlusExportDir, errors);

                    if (!isImport)
                    {
                        dlgShowInvalidData.Show(this);
                    }
                }

                // During import, new fields with no errors or warnings ask for one confirmation,
                // and Cancel returns false.
                if (reuseDialog && errors.Count <= 0 && newFields.Count > 0 && isImport)
                {
                    if (TopMostMessageBox.Show(Location, "New fields will be added for the highlighted field names:\r\n" + newFieldsStrg + "\r\n\r\nContinue?",
                                               "New fields found.", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        return retVal;
                }

                retVal = true;

                Utility.Controls.restoreDefaultCursor();
            }
            return retVal;
        }

        /// <summary>
        /// Validates the grid, chooses a county when new fields are needed, then adds fields, tests
        /// and samples in that order before recomputing averages and saving. It returns false when
        /// validation fails, when no county is chosen for new fields, or when a step throws. In
        /// that case the final save and summary are skipped.
        /// </summary>
        private bool ImportSoilTest()
        {
            string mthdName = "ImportSoilTest";
            bool retVal = false;

            bool newFieldDetected = false;
            // newFieldDetected comes from validateData and decides whether a county is required.
            if (!validateData(true, out newFieldDetected))
                return retVal;

            List<DejaDAL.Fields> fields = GetData.Data.getFields(FarmID);

            List<string> fieldNames = new List<string>();
            foreach (DejaDAL.Fields field in fields)
            {
                fieldNames.Add(field.Name);
            }

            // The farm's first field supplies the county when it has one. A farm without fields
            // gets an empty record, so the selected counties or a prompt decide instead.
            DejaDAL.Fields fld = new DejaDAL.Fields();
            if(fields.Count > 0)
                fld = fields[0];
            else
                fld.ID = Guid.Empty;

            // When new fields are needed but no county was chosen or found, nothing is written.
            string countyName = getCountyName(fld, newFieldDetected);
            if (newFieldDetected && string.IsNullOrWhiteSpace(countyName))
            {
                return retVal;
            }
            // One overwrite setting applies to both tests and samples.
            bool overWrite = checkBoxOverwrite.Checked;

            // The slots hold counts for fields (0), tests (1) and samples (2). The field update
            // count stays 0 because addFields only creates.
            List<int> newRecords = new List<int>();
            newRecords.Add(0);
            newRecords.Add(0);
            newRecords.Add(0);
            List<int> updatedRecords = new List<int>();
            updatedRecords.Add(0);
            updatedRecords.Add(0);
            updatedRecords.Add(0);

            int newCount = 0;
            int updatedCount = 0;
            int itemCount = 0;

            try
            {
                // Order matters: tests need the field records, and samples find their tests by
                // date after addUpdateSoilTests has saved them.
                if (addFields(countyName, out newCount)) newRecords[0] = newCount;
                if (addUpdateSoilTests(overWrite, out newCount, out updatedCount)) { newRecords[1] = newCount; updatedRecords[1] = updatedCount; }
                if (addUpdateSoilSamples(overWrite, out newCount, out updatedCount)) { newRecords[2] = newCount; updatedRecords[2] = updatedCount; newCount += updatedCount; }

                // Averages are recomputed for all tests, which also covers samples that were only
                // updated and not averaged in addUpdateSoilSamples.
                Tabs.SoilTestsTab.Data.CalculateAverages();

                retVal = true;
            }
            catch (Exception err)
            {
                retVal = false;
                Syslog.Log.WriteEntry(err.Message, mthdName, DebugLevel, Log.Error);
                TopMostMessageBox.Show(Location, className + mthdName + " - " + err.Message);
                return retVal;
            }
            // The final save runs only when all steps succeeded. The fields tab then reloads so
            // the new fields show.
            DataAccess.Data.Save(false);
            Tabs.FieldsTab.Data.RefreshCurrentFields();

            // The imported count is new plus updated samples, capped at the grid size. Example: 5
            // new and 3 updated samples from 7 rows shows "7 of 7 records imported."
            itemCount = newRecords[2] + updatedRecords[2];
            if (itemCount > GridDataSource.Count)
                itemCount = GridDataSource.Count;
            labelImport.Text = itemCount.ToString() + " of " + GridDataSource.Count.ToString() + " records imported.";
            TopMostMessageBox.Show(Location, "Import succeeded.\r\n\r\n\t" +
                newRecords[0].ToString() + " new fields\t" + updatedRecords[0].ToString() + " updated field records\r\n\t" +
                newRecords[1].ToString() + " new tests\t" + updatedRecords[1].ToString() + " updated test records\r\n\t" +
                newRecords[2].ToString() + " new samples\t" + updatedRecords[2].ToString() + " updated sample records\r\n");

            // Models that do not depend on erosion are updated for the changed fields, with a note
            // naming this import.
            Tabs.FieldsTab.Data.UpdateNonErosionModels("Import soil tests");

            return retVal;
        }
        /// <summary>
        /// Sets one value in the selected cells of column cc. Which dialog asks for the value
        /// depends on the column. The cells are written with DisableValidation on and the selection
        /// is restored afterwards. The sample name column is excluded. A value is written only when
        /// a string was chosen or a number of zero or more was entered.
        /// </summary>
        private void MultiEdit(DataGridView control, int cc, int rr)
        {
            if (control.GetCellCount(DataGridViewElementStates.Selected) < 1)
                return;

            if (cc < 0)
                return;

            string hdr = control.Columns[cc].HeaderText;
            // Sample names must be unique per field and date, so one value for many rows is
            // refused.
            if(cc == ColumnSampleName.Index)
            {
                TopMostMessageBox.Show(Location, "Multi-Edit not available for " + hdr);
                return;
            }

            string msg = "";

            var selectedCells = new List<DataGridViewCell>();
            var listToAverage = new List<DataGridViewCell>();
            // SetupMultiEdit returns the affected row indexes, the selected cells, and in
            // listToAverage the cells of column cc to write. With none of those cells, nothing is
            // asked.
            List<int> rows = Utility.Controls.SetupMultiEdit(control, cc, out selectedCells, out listToAverage);
            if (listToAverage.Count == 0)
                return;

            double avg = 0.0;
            int iAvg = 0;
            if (listToAverage[0].FormattedValueType == System.Type.GetType("System.double"))
            {
                double.TryParse(msg, out avg);
                iAvg = (int)Math.Round(avg, 0, MidpointRounding.AwayFromZero);
            }
            if (listToAverage[0].FormattedValueType == System.Type.GetType("System.int"))
                int.TryParse(msg, out iAvg);

            // theStringValue starts as the text of int.MinValue and theDoubleValue as
            // double.MinValue. Each keeps that starting value when its dialog is cancelled or not
            // shown, which is how the write step below tells whether anything was chosen.
            int badValue = int.MinValue;
            string theStringValue = badValue.ToString();
            double theDoubleValue = double.MinValue;
            DialogResult result;
            // Field names are picked from FieldNames or typed. A typed name not yet in the list is
            // added and the list re-sorted, so later choices and matches include it.
            if (cc == ColumnFieldName.Index)
            {
                if (FieldNames.Count >= 0)
                {
                    DialogComboBox dlgCombo = new DialogComboBox(hdr, "Select\\Enter value",
                        FieldNames, true);
                    result = dlgCombo.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        theStringValue = dlgCombo.getResult();
                        if (!string.IsNullOrWhiteSpace(theStringValue))
                        {
                            if (FieldNames.FindIndex(s => s.Equals(theStringValue, StringComparison.OrdinalIgnoreCase)) < 0)
                            {
                                FieldNames.Add(theStringValue);
                                FieldNames.Sort();
                            }
                        }
                    }
                    dlgCombo.Dispose();
                }
            }
            else if (cc == ColumnSampleDate.Index)
            {
                DialogDatePicker dlgCal = new DialogDatePicker();
                dlgCal.Init("Soil sample test date", "Select date", msg);
                result = dlgCal.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    theStringValue = dlgCal.getDateTimeAsString("yyyy-MM-dd");
                }
                dlgCal.Dispose();
            }
            else if (cc == ColumnSizeAcres.Index)
            {
                // Number columns open an input box bounded by the soil tests tab's minimum and
                // maximum for that value, since the writes below are not checked cell by cell.
                double min = Tabs.SoilTestsTab.Data.MinMaxSize[0];
                double max = Tabs.SoilTestsTab.Data.MinMaxSize[1];
                DialogInputBox dlgInput = new DialogInputBox(hdr, "", min, max);
                result = dlgInput.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    theDoubleValue = dlgInput.getDoubleValue();
                }
                dlgInput.Dispose();
            }
            else if (cc == ColumnPlowDepth.Index)
            {
                double min = Tabs.SoilTestsTab.Data.MinMaxPlow[0];
                double max = Tabs.SoilTestsTab.Data.MinMaxPlow[1];
                DialogInputBox dlgInput = new DialogInputBox(hdr, "", min, max);
                result = dlgInput.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    theDoubleValue = dlgInput.getDoubleValue();
                }
                dlgInput.Dispose();
            }
            else if (cc == ColumnPH.Index)
            {
                double min = Tabs.SoilTestsTab.Data.MinMaxPH[0];
                double max = Tabs.SoilTestsTab.Data.MinMaxPH[1];

                DialogInputBox dlgInput = new DialogInputBox(hdr, "", min, max);
                result = dlgInput.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    theDoubleValue = dlgInput.getDoubleValue();
                }
                dlgInput.Dispose();
            }
            else if (cc == ColumnBPH.Index)
            {
                double min = Tabs.SoilTestsTab.Data.MinMaxBPH[0];
                double max = Tabs.SoilTestsTab.Data.MinMaxBPH[1];

                // BpH is the only number prompt that starts with "0" filled in.
                DialogInputBox dlgInput = new DialogInputBox(hdr, "0", min, max);
                result = dlgInput.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    theDoubleValue = dlgInput.getDoubleValue();
                }
                dlgInput.Dispose();

            }
            else if (cc == ColumnOM.Index)
            {
                double min = Tabs.SoilTestsTab.Data.MinMaxOM[0];
                double max = Tabs.SoilTestsTab.Data.MinMaxOM[1];
                DialogInputBox dlgInput = new DialogInputBox(hdr, "", min, max);
                result = dlgInput.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    theDoubleValue = dlgInput.getDoubleValue();
                }
                dlgInput.Dispose();
            }
            else if (hdr.Length <= 3)
            {
                // Other headers of three characters or fewer are the minor nutrients. They share
                // the "Other" range and are labelled ppm, as in setGridHeaders.
                double min = Tabs.SoilTestsTab.Data.MinMaxOther[0];
                double max = Tabs.SoilTestsTab.Data.MinMaxOther[1];
                DialogInputBox dlgInput = new DialogInputBox(hdr + " (ppm)", "", min, max);
                result = dlgInput.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    theDoubleValue = dlgInput.getDoubleValue();
                }
                dlgInput.Dispose();
            }
            else if (listToAverage[0].FormattedValueType == System.Type.GetType("System.String"))
            {
                // Remaining text columns, such as lab name or farm name, take free text with no
                // range.
                DialogInputBox dlgInput = new DialogInputBox(hdr, msg);
                result = dlgInput.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    theStringValue = dlgInput.TheText;
                }
                dlgInput.Dispose();
            }
            // Validation is turned off and all selections cleared before the writes, and both are
            // restored after them.
            DisableValidation = true;
            control.CurrentCell = null;
            foreach (int rr1 in rows)
            {
                // Deselect all cells on row.
                foreach (DataGridViewCell cell in control.Rows[rr1].Cells)
                    cell.Selected = false;
                control.Rows[rr1].Selected = false;
            }
            foreach (DataGridViewCell cell in selectedCells)
            {
                cell.Selected = false;
            }
            DisableValidation = true;

            // A chosen string wins. Otherwise a number of zero or more is written, and
            // double.MinValue from a cancelled prompt is not.
            if (!theStringValue.Equals(badValue.ToString()))
            {
                // Write to cells
                foreach (DataGridViewCell cell in listToAverage)
                {
                    int rr1 = cell.RowIndex;
                    control.CurrentCell = control.Rows[rr1].Cells[cc];
                    control.BeginEdit(true);
                    control.CurrentCell.Value = (object)theStringValue;
                    control.EndEdit();
                }
            }
            else if (theDoubleValue >= 0)
            {
                // Write to cells
                foreach (DataGridViewCell cell in listToAverage)
                {
                    // Each target cell becomes current and goes through BeginEdit, Value and
                    // EndEdit, so the change reaches the bound record and CellValueChanged
                    // recolours the row.
                    int rr1 = cell.RowIndex;
                    control.CurrentCell = control.Rows[rr1].Cells[cc];
                    control.BeginEdit(true);
                    control.CurrentCell.Value = theDoubleValue;
                    control.EndEdit();
                }
            }
            // The first edited cell becomes current again before the earlier row and cell
            // selection is restored.
            control.CurrentCell = listToAverage[0];

            foreach (int rr1 in rows)
            {
                // Select all cells on row.
                foreach (DataGridViewCell cell in control.Rows[rr1].Cells)
                    cell.Selected = true;
                control.Rows[rr1].Selected = true;
            }
            foreach (DataGridViewCell cell in selectedCells)
            {
                cell.Selected = true;
            }

            control.Refresh();
            // Validation is turned back on only after the refresh, so edits from here on are
            // checked again.
            DisableValidation = false;
        }
        /// <summary>
        /// Passes a validation message to the owner's callback when one is set.
        /// </summary>
        private void NotifyStatus(string errMsg)
        {
            if (callbackSoilTestImport != null)
                callbackSoilTestImport(errMsg);
        }

        /// <summary>
        /// The designer attaches this to the Click of a hidden button-style checkbox. It resets the
        /// select-all toggle and clears all selection.
        /// </summary>
        private void checkBoxFieldsDeselect_CheckedChanged(object sender, EventArgs e)
        {
            SelectAll = false;
            ClearGridSelections();
        }

        /// <summary>
        /// Creates the shared lists, then runs Init, opens the file picker straight away, and shows
        /// a preview validation. The lists must exist before Init and before any grid event,
        /// because those read them without null checks.
        /// </summary>
        private void DialogImportSoilTest_Load(object sender, EventArgs e)
        {
            try
            {
                GridDataSource = new MySortableBindingList<SoilSampleImport>();
                ErrorList = new List<string>();
                lastCellValues = new List<string>();
                SampleNames = new List<string>();

                columnNames = new List<string>();
                columnExists = new List<bool>();
            }
            catch (Exception err1)
            {
                Syslog.Log.WriteEntry(err1.Message, "DialogImportSoilTest_Load(create lists)", Syslog.Log.Error);
            }

            try
            {
                lastCellValues.Clear();
                // The loop runs to Columns.Count inclusive, so there is one more entry than
                // columns. For 23 columns that gives indexes 0 to 23.
                for (int cc = (int)SoilSampleColumns.LabName; cc <= dataGridViewImport.Columns.Count; cc++)
                    lastCellValues.Add("");

                columnNames.Clear();
                for (int cc = 0; cc < dataGridViewImport.Columns.Count; cc++)
                    columnNames.Add(dataGridViewImport.Columns[cc].Name);

                // With the designer's column order this is index 13.
                columnsRequired = ColumnBPH.Index;

                columnExists.Clear();
                for (int nn = 0; nn < columnNames.Count; nn++)
                    columnExists.Add(false);
            }
            catch (Exception err1)
            {
                Syslog.Log.WriteEntry(err1.Message, "DialogImportSoilTest_Load(load lists)", Syslog.Log.Error);
            }
            Init();

            // The file dialog opens as soon as the form loads. Cancelling it leaves an empty grid,
            // and rows can still be added by hand.
            SelectImportFile();

            bool dummy = false;
            // A preview run marks cells and shows any problem list non-modally. Its result and
            // new-field flag are not used here.
            validateData(false, out dummy);
        }

        /// <summary>
        /// Runs the preview validation, then recomputes and recolours every row, since validateData
        /// sets flags but does not colour cells.
        /// </summary>
        private void buttonValidateData_Click(object sender, EventArgs e)
        {
            bool dummy = false;
            validateData(false, out dummy);
            ShowDifferences();
        }

        /// <summary>
        /// Colours one row from its record's validCell flags: orange for invalid, the alternating
        /// row colour for valid. Only cells from the field name column to the end are coloured, so
        /// the first five columns, including sample date, keep their style.
        /// </summary>
        private void ShowDifferences(DataGridViewRow row)
        {
            Color rowEven = GridColors.RowEvenColor;
            Color rowOdd = GridColors.RowOddColor;

            Color bkgValid = Color.White;
            Color bkgBad = Color.Orange;
            Color bkgBest = Color.Yellow;

            // Valid cells alternate between the grid's even and odd row colours by row index, so
            // they stay consistent with the rest of the grid.
            if (SnapMath.IsEven(row.Index))
                bkgValid = rowEven;
            else
                bkgValid = rowOdd;

            SoilSampleImport log = GridDataSource[row.Index];
            // validCell is indexed by grid column, so the record's flag list must have an entry
            // for every grid column.
            for (int cc = ColumnFieldName.Index; cc < row.Cells.Count; cc++)
            {
                if (log.validCell[cc])
                    row.Cells[cc].Style.BackColor = bkgValid;
                else
                    row.Cells[cc].Style.BackColor = bkgBad;
            }
        }

        /// <summary>
        /// Recomputes flags for every grid row and then colours each row up to the record count.
        /// </summary>
        private void ShowDifferences()
        {
            DataGridView control = dataGridViewImport;

            GetDifferences();
            for (int rr = 0; rr < GridDataSource.Count; rr++)
            {
                DataGridViewRow row = control.Rows[rr];
                ShowDifferences(row);
            }
            control.Refresh();
        }

        /// <summary>
        /// Runs the per-row check for every grid row.
        /// </summary>
        private void GetDifferences()
        {
            DataGridView control = dataGridViewImport;
            for (int rr = 0; rr < control.Rows.Count; rr++)
            {
                GetDifferences(control, rr);
            }
        }
        /// <summary>
        /// Recomputes every validCell flag of one record. First validateCell runs on each value
        /// column with a record marked "NULL", which sets cell tooltips and FieldNames without
        /// writing back any value. Then direct checks set the flags that ShowDifferences shows. A
        /// row index with no record shows a message box and returns.
        /// </summary>
        private void GetDifferences(DataGridView control, int rr)
        {
            SoilSampleImport sample;
            DataGridViewRow row;
            string sVal, msg;
            DateTime date;
            DejaDAL.Fields fld;

            try
            {
                row = control.Rows[rr];
                sample = GridDataSource[rr];
            }
            catch (Exception err1)
            {
                MessageBox.Show("GetDifferences(" + rr.ToString() + ")\r\n" + err1.Message);
                return;
            }

            // All flags start valid so only the checks below can mark a cell bad.
            for (int nn = 0; nn < sample.validCell.Count; nn++)
                sample.validCell[nn] = true;

            // "\a" marks that no value has been read yet, so validateCell is skipped until a
            // column supplies one.
            sVal = "\a";

            // The loop stops before CEC, so CEC, Cu and Fe do not pass through validateCell. Their
            // flags are set only by the direct checks at the end.
            for (int cc = (int)SoilSampleColumns.SampleDate; cc < (int)SoilSampleColumns.CEC; cc++)
            {
                switch (cc)
                {
                    case (int)SoilSampleColumns.SampleDate:
                        sVal = sample.SampleDate;
                        break;
                    case (int)SoilSampleColumns.FieldName:
                        sVal = sample.FieldName;
                        break;
                    case (int)SoilSampleColumns.FieldAcres:
                        sVal = sample.SizeAcres.ToString();
                        break;
                    case (int)SoilSampleColumns.PlowDepth:
                        sVal = sample.PlowDepth.ToString();
                        break;
                    case (int)SoilSampleColumns.SampleName:
                        sVal = sample.SampleName;
                        break;
                    case (int)SoilSampleColumns.PH:
                        sVal = sample.pH.ToString();
                        break;
                    case (int)SoilSampleColumns.OM:
                        sVal = sample.OM.ToString();
                        break;
                    case (int)SoilSampleColumns.P:
                        sVal = sample.P.ToString();
                        break;
                    case (int)SoilSampleColumns.K:
                        sVal = sample.K.ToString();
                        break;
                    case (int)SoilSampleColumns.BPH:
                        sVal = sample.BpH.ToString();
                        break;
                    case (int)SoilSampleColumns.CA:
                        sVal = sample.Ca.ToString();
                        break;
                    case (int)SoilSampleColumns.MG:
                        sVal = sample.Mg.ToString();
                        break;
                    case (int)SoilSampleColumns.B:
                        sVal = sample.B.ToString();
                        break;
                    case (int)SoilSampleColumns.MN:
                        sVal = sample.Mn.ToString();
                        break;
                    case (int)SoilSampleColumns.ZN:
                        sVal = sample.Zn.ToString();
                        break;
                    case (int)SoilSampleColumns.S:
                        sVal = sample.S.ToString();
                        break;
                    case (int)SoilSampleColumns.CEC:
                        sVal = sample.CEC.ToString();
                        break;
                    case (int)SoilSampleColumns.CU:
                        sVal = sample.Cu.ToString();
                        break;
                    case (int)SoilSampleColumns.FE:
                        sVal = sample.Fe.ToString();
                        break;
                }
                if (!sVal.Equals("\a"))
                {
                    SoilSampleImport log = new SoilSampleImport();
                    log.AlphaNumericName = "NULL";
                    // The "NULL" marker tells validateCell not to save values into the record it
                    // is given.
                    validateCell(row, cc, sVal, ref log);
                }
            }

            msg = "";
            if (rr < 0 || rr >= GridDataSource.Count)
                return;

            date = new DateTime();

            // An unknown field flags the name, and acres pass only at 0.1 or more. For a known
            // field the name passes only when FieldNames holds the exact spelling, and acres pass
            // when within 0.5 of the stored size.
            fld = GetData.Data.getFieldByName(FarmID, sample.FieldName);
            if (fld.ID.Equals(Guid.Empty))
            {
                sample.validCell[(int)SoilSampleColumns.FieldName] = false;
                sample.validCell[(int)SoilSampleColumns.FieldAcres] = (sample.SizeAcres >= 0.1);
            }
            else
            {
                sample.validCell[(int)SoilSampleColumns.FieldName] = FieldNames.IndexOf(sample.FieldName) >= 0;
                // Example: stored 20.0 acres; a grid value of 20.4 passes and 20.6 fails.
                sample.validCell[(int)SoilSampleColumns.FieldAcres] = Math.Abs(fld.Acres - sample.SizeAcres) <= 0.5;
            }

            // Matches are counted on field name (ignoring case) and sample name (exact) only, so
            // two rows with the same field and name mark each other whatever their dates. The name
            // is valid only when non-blank and found exactly once.
            List<SoilSampleImport> sampleName = GridDataSource.ToList().FindAll(s => s.FieldName.Equals(sample.FieldName, StringComparison.OrdinalIgnoreCase) &&
                s.SampleName.Equals(sample.SampleName));
            sample.validCell[(int)SoilSampleColumns.SampleDate] = DateTime.TryParse(sample.SampleDate, out date);
            sample.validCell[(int)SoilSampleColumns.PlowDepth] = !Tabs.SoilTestsTab.Data.checkCellValueError("Plow Depth", sample.PlowDepth, out msg);
            // Ok to have duplicate sample names if dates are different.
            sample.validCell[(int)SoilSampleColumns.SampleName] = !string.IsNullOrWhiteSpace(sample.SampleName) && sampleName.Count.Equals(1);
            sample.validCell[(int)SoilSampleColumns.PH] = !Tabs.SoilTestsTab.Data.checkCellValueError("PH", sample.pH, out msg);
            sample.validCell[(int)SoilSampleColumns.OM] = !Tabs.SoilTestsTab.Data.checkCellValueError("OM", sample.OM, out msg);
            sample.validCell[(int)SoilSampleColumns.P] = !Tabs.SoilTestsTab.Data.checkCellValueError("P", sample.P, out msg);
            sample.validCell[(int)SoilSampleColumns.K] = !Tabs.SoilTestsTab.Data.checkCellValueError("K", sample.K, out msg);
            sample.validCell[(int)SoilSampleColumns.BPH] = !Tabs.SoilTestsTab.Data.checkCellValueError("BPH", sample.BpH, out msg);
            sample.validCell[(int)SoilSampleColumns.CA] = !Tabs.SoilTestsTab.Data.checkCellValueError("Ca", sample.Ca, out msg);
            sample.validCell[(int)SoilSampleColumns.MG] = !Tabs.SoilTestsTab.Data.checkCellValueError("Mg", sample.Mg, out msg);
            sample.validCell[(int)SoilSampleColumns.B] = !Tabs.SoilTestsTab.Data.checkCellValueError("B", sample.B, out msg);
            sample.validCell[(int)SoilSampleColumns.MN] = !Tabs.SoilTestsTab.Data.checkCellValueError("Mn", sample.Mn, out msg);
            sample.validCell[(int)SoilSampleColumns.ZN] = !Tabs.SoilTestsTab.Data.checkCellValueError("Zn", sample.Zn, out msg);
            sample.validCell[(int)SoilSampleColumns.S] = !Tabs.SoilTestsTab.Data.checkCellValueError("S", sample.S, out msg);
            sample.validCell[(int)SoilSampleColumns.CEC] = !Tabs.SoilTestsTab.Data.checkCellValueError("CEC", sample.CEC, out msg);
            sample.validCell[(int)SoilSampleColumns.CU] = !Tabs.SoilTestsTab.Data.checkCellValueError("Cu", sample.Cu, out msg);
            sample.validCell[(int)SoilSampleColumns.FE] = !Tabs.SoilTestsTab.Data.checkCellValueError("Fe", sample.Fe, out msg);
        }

        /// <summary>
        /// Checks one cell's text for its column and returns an empty string or a message, which
        /// also becomes the cell's tooltip. It deselects the cell, sets the passed record's flag
        /// for the column, and adds unknown accepted names to FieldNames and SampleNames. Values
        /// are written into the passed record only when its AlphaNumericName is not "NULL".
        /// </summary>
        private string validateCell(DataGridViewRow row, int cc, string sVal, ref SoilSampleImport log)
        {
            if (row == null)
                return "Invalid Row";

            // saveLog is false only for the "NULL" marker GetDifferences sets. The records from
            // CellValidating are new ones, so their values are saved but then dropped.
            bool saveLog = string.IsNullOrWhiteSpace(log.AlphaNumericName) ||
                !log.AlphaNumericName.Equals("NULL");
            string msg = string.Empty;

            try
            {
                DataGridView control = row.DataGridView;
                if (control.Columns == null || control.Columns.Count.Equals(0))
                    return "Invalid Columns";
                if (cc < 0 || cc >= control.Columns.Count)
                    return "Invalid cell[" + cc.ToString() + "]";

                // Row and column must exist in the grid. Each failure returns its own message
                // instead of throwing.
                if (!GridControl.isValidGridRowColunm(control, row.Index, cc))
                    return "Invalid cell [row=" + row.Index.ToString() + ", col=" + cc.ToString() + "]";

                double theDoubleValue = double.MinValue;
                // Text that is not a number parses as 0, so empty numeric cells are checked as 0.
                double.TryParse(sVal, out theDoubleValue);
                row.Cells[cc].ToolTipText = "";
                // Every checked cell is deselected, which clears any selection over cells that
                // GetDifferences walks through.
                row.Cells[cc].Selected = false;
                log.validCell[cc] = true;

                bool valid = true;

                // Only the date format is checked here. Future dates are handled by CellValidating
                // and validateData.
                if (cc == ColumnSampleDate.Index)
                {
                    DateTime dt = new DateTime();
                    if (DateTime.TryParse(sVal, out dt))
                    {
                        if (saveLog)
                        {
                            log.SampleDate = sVal;
                        }
                    }
                    else
                    {
                        msg = "Sample Date: Invalid format";
                    }
                }
                else if (cc == ColumnFarmName.Index)
                {
                    // The farm name is read from the cell itself, not from sVal, and only an empty
                    // value is rejected.
                    sVal = getCellValue(row, cc);
                    if (sVal.Length > 0)
                    {
                        if (saveLog)
                            log.FarmName = sVal;
                    }
                    else
                    {
                        msg = "Farm: Missing value";
                    }
                }
                else if (cc == ColumnFieldName.Index)
                {
                    if (sVal.Length > 0)
                    {
                        // A known field replaces the typed name with the stored spelling and
                        // acreage in the record. An unknown name returns "New field name".
                        DejaDAL.Fields fld = GetData.Data.getFieldByName(FarmID, sVal);
                        if (!fld.ID.Equals(Guid.Empty))
                        {
                            if (saveLog)
                            {
                                log.FieldName = fld.Name;
                                log.SizeAcres = fld.Acres;
                            }
                            // getFieldNameIndex ignores case, so a stored spelling is added to
                            // FieldNames only when no variant of it is already there.
                            int result = getFieldNameIndex(log.FieldName);
                            if (result < 0)
                                FieldNames.Add(log.FieldName);
                        }
                        else
                        {
                            msg = "New field name";
                        }
                    }
                    else
                    {
                        // Not currently in DB
                        msg = "Field Name: missing";
                    }
                }
                else if (cc == ColumnSizeAcres.Index)
                {
                    // Acres in range are rounded to two places, and a mismatch with the stored
                    // field size still returns a message. Example: field of 40 acres and 35
                    // entered gives "Size Acres does not match field: LT field acres 40".
                    valid = !Tabs.SoilTestsTab.Data.checkCellValueError("Size Acres", theDoubleValue, out msg);
                    if (valid)
                    {
                        theDoubleValue = Math.Round(theDoubleValue, 2, MidpointRounding.AwayFromZero);
                        if (saveLog)
                        {
                            log.SizeAcres = theDoubleValue;
                            DejaDAL.Fields fld = GetData.Data.getFieldByName(FarmID, log.FieldName);
                            // Note: A field size smaller than the actual size is OK since some
                            // farmers may not want to disclose their actual farm size.
                            if (fld != null && !fld.ID.Equals(Guid.Empty) && log.SizeAcres != fld.Acres)
                            {
                                // The "##0.##" format drops trailing zeros, so 40 shows as "40"
                                // and 12.5 as "12.5".
                                msg = "Size Acres does not match field: GT field acres " + fld.Acres.ToString("##0.##");
                                if (log.SizeAcres < fld.Acres)
                                    msg = msg.Replace(": GT", ": LT");
                            }
                        }
                    }
                }
                else if (cc == ColumnPlowDepth.Index)
                {
                    // Plow depth is rounded to one place before the range check: 7.25 becomes 7.3.
                    theDoubleValue = Math.Round(theDoubleValue, 1, MidpointRounding.AwayFromZero);
                    valid = !Tabs.SoilTestsTab.Data.checkCellValueError("Plow Depth", theDoubleValue, out msg);
                    if (valid && saveLog)
                    {
                        log.PlowDepth = theDoubleValue;
                    }
                }
                else if (cc == ColumnSampleName.Index)
                {
                    // Sample names are compared only within rows of the same field, ignoring case,
                    // and the row's field is read from its grid cell.
                    if (sVal.Length > 0)
                    {
                        string sName = sVal.ToLower();

                        // Verify sample names are unqiue only for the same field and date...
                        string colFldName;
                        GridControl.getCellValueString(row.Cells[ColumnFieldName.Index], "", out colFldName);
                        // Rows of other fields get an empty entry so each list position still
                        // equals a grid row index.
                        List<string> fldNameList = new List<string>();
                        foreach(SoilSampleImport lg in GridDataSource)
                            if(lg.FieldName.Equals(colFldName, StringComparison.OrdinalIgnoreCase))
                                fldNameList.Add(lg.SampleName);
                            else
                                fldNameList.Add("");

                        // FindIndex returns the first match, so only a row after an earlier row
                        // with the same name is flagged. The earlier one finds itself and passes.
                        int result = fldNameList.FindIndex(s => s.Equals(sName, StringComparison.OrdinalIgnoreCase));
                        if (result >= 0 && result != row.Index)
                        {
                            msg = "Sample Name: Duplicate";
                        }
                        else if (saveLog)
                        {
                            log.SampleName = sVal;
                            SampleNames.Add(sName);
                        }
                    }
                    else
                    {
                        msg = "Sample Name: missing";
                    }
                }
                else if (cc == ColumnPH.Index)
                {
                    valid = !Tabs.SoilTestsTab.Data.checkCellValueError("pH", theDoubleValue, out msg);
                    if (valid && saveLog)
                    {
                        log.pH = theDoubleValue;
                    }
                }
                else if (cc == ColumnOM.Index)
                {
                    valid = !Tabs.SoilTestsTab.Data.checkCellValueError("OM", theDoubleValue, out msg);
                    if (valid && saveLog)
                    {
                        log.pH = theDoubleValue;
                    }
                }
                else if (cc == ColumnP.Index)
                {
                    valid = !Tabs.SoilTestsTab.Data.checkCellValueError("P", theDoubleValue, out msg);
                    if (valid && saveLog)
                    {
                        log.P = theDoubleValue;
                    }
                }
                else if (cc == ColumnK.Index)
                {
                    valid = !Tabs.SoilTestsTab.Data.checkCellValueError("K", theDoubleValue, out msg);
                    if (valid && saveLog)
                    {
                        log.K = theDoubleValue;
                    }
                }
                else if (cc == ColumnBPH.Index)
                {
                    valid = !Tabs.SoilTestsTab.Data.checkCellValueError("BpH", theDoubleValue, out msg);
                    if (valid && saveLog)
                    {
                        log.BpH = theDoubleValue;
                    }
                }
                else if (cc == ColumnCA.Index)
                {
                    valid = !Tabs.SoilTestsTab.Data.checkCellValueError("Ca", theDoubleValue, out msg);
                    if (valid && saveLog)
                    {
                        log.Ca = theDoubleValue;
                    }
                }
                else if (cc == ColumnMG.Index)
                {
                    valid = !Tabs.SoilTestsTab.Data.checkCellValueError("Mg", theDoubleValue, out msg);
                    if (valid && saveLog)
                    {
                        log.Mg = theDoubleValue;
                    }
                }
                else if (cc == ColumnB.Index)
                {
                    valid = !Tabs.SoilTestsTab.Data.checkCellValueError("B", theDoubleValue, out msg);
                    if (valid && saveLog)
                    {
                        log.B = theDoubleValue;
                    }
                }
                else if (cc == ColumnMN.Index)
                {
                    valid = !Tabs.SoilTestsTab.Data.checkCellValueError("Mn", theDoubleValue, out msg);
                    if (valid && saveLog)
                    {
                        log.Mn = theDoubleValue;
                    }
                }
                else if (cc == ColumnZN.Index)
                {
                    row.Cells[(int)cc].Selected = Tabs.SoilTestsTab.Data.checkCellValueError("Zn", theDoubleValue, out msg);
                    if (valid && saveLog)
                    {
                        log.Zn = theDoubleValue;
                    }
                }
                else if (cc == ColumnS.Index)
                {
                    valid = !Tabs.SoilTestsTab.Data.checkCellValueError("S", theDoubleValue, out msg);
                    if (valid)
                    {
                        log.S = theDoubleValue;
                    }
                }
                else if (cc == ColumnCEC.Index)
                {
                    valid = !Tabs.SoilTestsTab.Data.checkCellValueError("CEC", theDoubleValue, out msg);
                    if (valid && saveLog)
                    {
                        log.CEC = theDoubleValue;
                    }
                }
                // The tooltip shows the message and the record's flag is valid only when the
                // message is blank.
                row.Cells[cc].ToolTipText = msg;
                log.validCell[cc] = string.IsNullOrWhiteSpace(msg);
            }
            catch (Exception err1)
            {
                // Any exception is logged and the message built so far is returned, which may be
                // empty.
                Syslog.Log.WriteEntry(err1.Message, "validateCell()", Syslog.Log.Error);
            }

            return msg;
        }
        /// <summary>
        /// Disposes the error list dialog, which may still be open non-modally, when the form
        /// closes.
        /// </summary>
        private void DialogImportSoilTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(dlgShowInvalidData != null)
                dlgShowInvalidData.Dispose();
        }

        /// <summary>
        /// The dialog's help button opens the help topic with the key "403".
        /// </summary>
        private void DialogImportSoilTest_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string sHelpNav = "403";
            Utility.HelpTopics.SnapPlusHelp(this, sHelpNav);
        }
        /// <summary>
        /// The grid opens help key "114". The top panel and the file text box share this handler
        /// and open key "427".
        /// </summary>
        private void dataGridViewImport_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (sender == this.dataGridViewImport)
                Utility.HelpTopics.SnapPlusHelp(this, "114");
            else
                Utility.HelpTopics.SnapPlusHelp(this, "427");
        }



        /// <summary>
        /// Toggles select-all when the top-left header cell is clicked. Turning it off clears all
        /// selection, and the header tooltip tells the user what the next click will do.
        /// </summary>
        private void dataGridViewImport_Click(object sender, EventArgs e)
        {
            DataGridView control = sender as DataGridView;
            try
            {
                // The event data is cast to MouseEventArgs for the hit test. If the cast fails,
                // the catch logs a warning and nothing changes.
                MouseEventArgs mouse = (MouseEventArgs)e;
                DataGridView.HitTestInfo hitTest = control.HitTest(mouse.X, mouse.Y);
                if (hitTest.Type == DataGridViewHitTestType.TopLeftHeader)
                {
                    // Turning select-all on only changes the tooltip here. Only turning it off
                    // clears the selection.
                    SelectAll = !SelectAll;
                    if (!SelectAll)
                    {
                        control.TopLeftHeaderCell.ToolTipText = "Select all cells";
                        control.ClearSelection();
                        foreach (DataGridViewRow row in control.Rows)
                            row.Selected = false;
                    }
                    else
                        control.TopLeftHeaderCell.ToolTipText = "Clear selected cells";
                    return;
                }
            }
            catch (Exception err1)
            {
                Syslog.Log.WriteEntry(err1.Message, "DialogImportSoilTest dataGridViewImport_Click()", Log.Warning);
                return;
            }

        }

        /// <summary>
        /// Row selection on cell clicks. Ctrl toggles the clicked row, Shift adds it, any other
        /// modifier does nothing, and a plain click selects the row.
        /// </summary>
        private void dataGridViewImport_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView control = sender as DataGridView;

            int cc = e.ColumnIndex;
            int rr = e.RowIndex;
            if (cc < 0 || rr < 0 || rr >= control.RowCount)
                return;

            // User can multi-select via Ctrl-Click or Shift-Click.
            if (Control.ModifierKeys == Keys.Control)
            {
                // Ctrl+click flips only this row, so several rows can be picked for delete or
                // multi-edit.
                control.Rows[rr].Selected = !control.Rows[rr].Selected;
                return;
            }
            if (Control.ModifierKeys == Keys.Shift)
            {
                // Shift+click adds this row to the selection without clearing the others.
                control.Rows[rr].Selected = true;
                return;
            }
            if (Control.ModifierKeys != Keys.None)
                return;

            // A plain click also selects the whole row of the clicked cell, so buttonDelete finds
            // it in SelectedRows.
            control.Rows[rr].Selected = true;
        }

    }
}
