/*
 * Builds per-field spreadable acres in a grid, checks them, and turns the accepted rows into
 * FieldSpreadableAcres records keyed by season code. Init must run before the form loads, because
 * it sets IsCafo, which Load uses to hide either the single manure pair or the 25 ft and 100 ft
 * pairs, and it fills theSpreadableData from the stored records. Rows reach GridDataSource from an
 * Excel file (SelectImportFile, then SaveExcelToGrid, then AdjustAcres) or from theSpreadableData
 * through the Get spreadable acres button. Each path ends in ShowDifferences, which runs
 * GetDifferences to set the per-column validCell and warningCell flags and then colors the cells.
 * Import closes with OK only when no validCell flag is false, and getResults then converts
 * GridDataSource into records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

namespace SnapPlusV2.FieldChannelGully
{
    public partial class DialogImportSpreadableAcres : Form
    {
        /// <summary>
        /// Prefix for the procedure name that SaveExcelToGrid writes with its log entries.
        /// </summary>
        private const string className = "DialogImportSpreadableAcres:: ";
        /// <summary>
        /// Rows shown in the grid. The list is created in DialogImportSpreadableAcres_Load, so it
        /// is null until the form loads, and getResults and every handler read it. Grid row i is
        /// read as list item i throughout, so both must stay in the same order.
        /// </summary>
        public MySortableBindingList<SnapPlusV2.Dialogs.TSpreadableAcresImport> GridDataSource { get; set; }
        /// <summary>
        /// Field records loaded on form load. The field-name picker in dataGridViewImport_CellClick
        /// looks up the chosen name here to get its ID and alphanumeric name.
        /// </summary>
        List<SnapPlus.DejaDAL.Fields> theFields = new List<SnapPlus.DejaDAL.Fields>();
        /// <summary>
        /// Known field names. A row's field-name cell is valid only when its FieldName is in this
        /// list, and buttonAdd_Click and the name picker offer names from it that no row uses yet.
        /// It is reloaded on form load and again before each file is parsed.
        /// </summary>
        List<string> FieldNames = new List<string>();
        /// <summary>
        /// Picks the layout. CAFO mode shows the 25 ft and 100 ft manure pairs and expects 8 file
        /// columns. The other mode shows the single spreadable/prohibited pair and expects 6. Set
        /// by Init.
        /// </summary>
        private bool IsCafo = true;
        /// <summary>
        /// Path of the file loaded last, used to warn before reloading it over edits. Cleared when
        /// rows come from stored data.
        /// </summary>
        private string LastFileImported = "";
        /// <summary>
        /// Largest allowed gap, in acres, between cropping acres and a spreadable + prohibited
        /// pair. Gaps from DeltaWarning up to this value are valid but yellow. With cropping 40: a
        /// pair summing to 39.98 (gap 0.02) is plain, 39.9 (gap 0.1) is yellow, and 39.8 (gap 0.2)
        /// is magenta.
        /// </summary>
        double DeltaAllowed = 0.14;
        double DeltaWarning = 0.04;

        /// <summary>
        /// Stored spreadable acres, one item per field, built by Init. The Get spreadable acres
        /// button puts these same objects into the grid. buttonAdd_Click and
        /// dataGridViewImport_CellValueChanged read defaults from them.
        /// </summary>
        List<SnapPlusV2.Dialogs.TSpreadableAcresImport> theSpreadableData = new List<SnapPlusV2.Dialogs.TSpreadableAcresImport>();

        public DialogImportSpreadableAcres()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets the mode and rebuilds theSpreadableData from the stored records. Each record of a
        /// field fills one property of that field's single item, chosen by season code. It must be
        /// called before the dialog is shown, since Load reads IsCafo to choose the visible
        /// columns.
        /// </summary>
        public void Init(bool isCafo)
        {
            // Focus starts on Close, so pressing Enter at once does not trigger an import or file
            // action.
            ActiveControl = buttonClose;
            IsCafo = isCafo;

            SnapPlus.DejaDAL.Fields emptyField = new SnapPlus.DejaDAL.Fields();
            emptyField.ID = Guid.Empty;
            List<SnapPlus.DejaDAL.FieldSpreadableAcres> fsaList = SnapPlus.GetData.Data.getSpreadableAcres(emptyField); // all fields

            // Cleared so that a second Init call rebuilds the list instead of adding duplicates to
            // it.
            theSpreadableData.Clear();

            foreach (SnapPlus.DejaDAL.FieldSpreadableAcres fsa in fsaList)
            {
                // find the field
                SnapPlus.DejaDAL.Fields theField = SnapPlus.GetData.Data.getFieldByID(fsa.farmID, fsa.fieldID);
                // Records whose field cannot be found come back with an empty ID and add nothing.
                if (theField.ID.Equals(Guid.Empty))
                {
                    // something wrong, field not found
                }
                else
                {
                    // Fields whose name contains Σ are left out, as SaveExcelToGrid also skips
                    // such rows from a file.
                    if (theField.Name.Contains("Σ"))
                    {
                        continue;
                    }
                    else
                    {
                        // Records are grouped by field ID, so the first record of a field creates
                        // its item and later records only set further properties on it.
                        SnapPlusV2.Dialogs.TSpreadableAcresImport spreadable = theSpreadableData.Find(delegate(SnapPlusV2.Dialogs.TSpreadableAcresImport f) { return f.FieldID.Equals(fsa.fieldID); });
                        if (spreadable == null)
                        {
                            spreadable = new SnapPlusV2.Dialogs.TSpreadableAcresImport();
                            spreadable.FieldID = fsa.fieldID;
                            // The crop year is the current year, not one taken from the record.
                            spreadable.CropYear = DateTime.Now.Year;
                            spreadable.FieldName = theField.Name;
                            spreadable.FieldNameAlphaNumeric = theField.AlphaNumericName;
                            theSpreadableData.Add(spreadable);
                        }

                        // Stored acres are rounded to one decimal before use, for example 12.46
                        // becomes 12.5.
                        double acres = Math.Round(fsa.Acres, 1);
                        switch (fsa.SeasonCode)
                        {
                            case 12: // Cropping
                                spreadable.CroppingAcres = acres;
                                // Codes 12 and 10 both keep TotalAcres at least CroppingAcres, so
                                // the result does not depend on record order. Cropping 40 then
                                // total 38 gives total 40, and total 38 then cropping 40 gives 40
                                // as well.
                                spreadable.TotalAcres = Math.Max(spreadable.TotalAcres, spreadable.CroppingAcres);
                                break;
                            case 10: // total
                                spreadable.TotalAcres = acres;
                                spreadable.TotalAcres = Math.Max(spreadable.TotalAcres, spreadable.CroppingAcres);
                                break;
                            case 11: // FSA
                                spreadable.FSAAcres = acres;
                                break;
                            case 21: // Manure mineral
                                // The pair shown in the current mode always takes its value from
                                // its own code: 21/20 for the single pair in the non-CAFO mode,
                                // 13/14 for the 25 ft pair in CAFO mode. The hidden pair is filled
                                // only while it is still zero or below, by whichever matching
                                // record comes first.
                                if (!IsCafo)
                                {
                                    spreadable.SpreadableAcres = acres;
                                    if (spreadable.SpreadableAcres25ft <= 0) spreadable.SpreadableAcres25ft = acres;
                                }
                                else
                                {
                                    if (spreadable.SpreadableAcres <= 0) spreadable.SpreadableAcres = acres;
                                }
                                break;
                            case 20: // Manure org
                                if (!IsCafo)
                                {
                                    spreadable.ProhibitedAcres = acres;
                                    if (spreadable.ProhibitedAcres25ft <= 0) spreadable.ProhibitedAcres25ft = acres;
                                }
                                else
                                {
                                    if (spreadable.ProhibitedAcres <= 0) spreadable.ProhibitedAcres = acres;
                                }
                                break;

                            case 13: // Manure 25 ft mineral
                                if (IsCafo)
                                {
                                    spreadable.SpreadableAcres25ft = acres;
                                    if (spreadable.SpreadableAcres <= 0) spreadable.SpreadableAcres = acres;
                                }
                                else
                                {
                                    if (spreadable.SpreadableAcres25ft <= 0) spreadable.SpreadableAcres25ft = acres;
                                }
                                break;
                            case 14: // Manure 25 ft org
                                if (IsCafo)
                                {
                                    spreadable.ProhibitedAcres25ft = acres;
                                    if (spreadable.ProhibitedAcres <= 0) spreadable.ProhibitedAcres = acres;
                                }
                                else
                                {
                                    if (spreadable.ProhibitedAcres25ft <= 0) spreadable.ProhibitedAcres25ft = acres;
                                }
                                break;

                            // The 100 ft codes set their values in both modes, although only CAFO
                            // mode shows those columns.
                            case 16: // Manure 100 ft mineral
                                spreadable.SpreadableAcres100ft = acres;
                                break;
                            case 17: // Manure 100 ft org
                                spreadable.ProhibitedAcres100ft = acres;
                                break;
                            // Winter acres come from code 19 in CAFO mode and from code 18
                            // otherwise. The other code is ignored. The parameter isCafo holds the
                            // same value as IsCafo here.
                            case 19: // Manure winter
                                if (isCafo)
                                    spreadable.WinterSpreadableAcres = acres;
                                break;
                            case 18: // Manure winter
                                if (!isCafo)
                                    spreadable.WinterSpreadableAcres = acres;
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts each grid row into one FieldSpreadableAcres for each season code from 9 to 21,
        /// dated with the row's crop year. That gives at most 12 records per row, because code 15
        /// is left out. A row read from a file gives one fewer, because its FSA acres are NaN.
        /// </summary>
        public List<SnapPlus.DejaDAL.FieldSpreadableAcres> getResults()
        {
            // Every record is stamped with the current farm's ID.
            Guid FarmID = SnapPlus.GetData.Data.getCurrentFarmID();

            List<SnapPlus.DejaDAL.FieldSpreadableAcres> fsaList = new List<SnapPlus.DejaDAL.FieldSpreadableAcres>();

            foreach (SnapPlusV2.Dialogs.TSpreadableAcresImport spreadable in GridDataSource)
            {
                // This changes the grid item itself. Raising the total to cropping means code 10
                // is never written below code 12: a total of 38 with cropping of 40 is written as
                // 40.
                spreadable.TotalAcres = Math.Max(spreadable.TotalAcres, spreadable.CroppingAcres);

                for (int season = 9; season <= 21; season++)
                {
                    SnapPlus.DejaDAL.FieldSpreadableAcres fsa = new SnapPlus.DejaDAL.FieldSpreadableAcres();
                    fsa.farmID = FarmID;
                    fsa.fieldID = spreadable.FieldID;
                    fsa.SeasonCode = season;
                    // NaN marks a season code with no matching property or a value the row does not
                    // hold (FSA acres of a file row). Code 15 and any code not in the switch keep NaN
                    // and are not returned.
                    fsa.Acres = double.NaN;
                    fsa.cropYear = spreadable.CropYear;

                    switch (season)
                    {
                        case 9:
                            fsa.Acres = spreadable.FieldAcres;
                            break;
                        case 10: // total
                            fsa.Acres = spreadable.TotalAcres;
                            break;
                        case 11: // FSA
                            fsa.Acres = spreadable.FSAAcres;
                            break;
                        case 12: // Any Crop (used to be Cropping
                            fsa.Acres = spreadable.CroppingAcres;
                            break;
                        case 21: // Manure mineral
                            fsa.Acres = spreadable.SpreadableAcres;
                            break;
                        case 20: // Manure org
                            fsa.Acres = spreadable.ProhibitedAcres;
                            break;
                        case 13: // Manure 25 ft mineral
                            fsa.Acres = spreadable.SpreadableAcres25ft;
                            break;
                        case 14: // Manure 25 ft org
                            fsa.Acres = spreadable.ProhibitedAcres25ft;
                            break;
                        // Codes 18 and 19 both receive the winter value in either mode, while Init
                        // reads only the one that belongs to the mode.
                        case 18: // Manure winter
                            fsa.Acres = spreadable.WinterSpreadableAcres;
                            break;
                        case 16: // Manure 100 ft mineral
                            fsa.Acres = spreadable.SpreadableAcres100ft;
                            break;
                        case 17: // Manure 100 ft org
                            fsa.Acres = spreadable.ProhibitedAcres100ft;
                            break;
                        case 19: // Manure winter
                            fsa.Acres = spreadable.WinterSpreadableAcres;
                            break;
                        case 15: // Saved for future - Manure 30 lb lime
                            break;
                    }

                    if (!double.IsNaN(fsa.Acres))
                    {
                        // Negative acres are written as 0, for example a spreadable value that
                        // AdjustAcres pushed below zero.
                        if (fsa.Acres < 0) fsa.Acres = 0;
                        fsaList.Add(fsa);
                    }
                }
            }

            return fsaList;
        }

        /// <summary>
        /// Applies the shared grid colors, then bolds every header whose text does not start with
        /// "Field" (ignoring case). "Field name" and the hidden alphanumeric column stay regular.
        /// </summary>
        private void setGridHeaders()
        {
            DataGridView gridHeaders = dataGridViewImport;
            GridColors.SetGridColors(gridHeaders);

            for (int i = 0; i < gridHeaders.ColumnCount; i++)
            {
                string name = gridHeaders.Columns[i].HeaderText;
                if (!name.StartsWith("Field", StringComparison.OrdinalIgnoreCase))
                    dataGridViewImport.Columns[i].HeaderCell.Style.Font =
                        new Font(dataGridViewImport.DefaultCellStyle.Font, FontStyle.Bold);
                else
                    dataGridViewImport.Columns[i].HeaderCell.Style.Font =
                        new Font(dataGridViewImport.DefaultCellStyle.Font, FontStyle.Regular);
            }
        }
        /// <summary>
        /// Detaches the grid from its list. Turning AutoGenerateColumns off means a later rebind
        /// keeps the designer's columns, which map to properties by DataPropertyName, instead of
        /// generating a column for each property.
        /// </summary>
        private void clearBindings(DataGridView control)
        {
            control.DataBindings.Clear();
            control.DataSource = null;
            control.AutoGenerateColumns = false;
        }
        /// <summary>
        /// Sorts by the clicked column and reverses direction on each click. The Tag of the column
        /// actually sorted keeps the last order, and the clicked column shows the sort glyph.
        /// </summary>
        private void sortGrid(DataGridView control, int columnIndex)
        {
            // With one row or none there is nothing to sort.
            if (control.Rows.Count <= 1) return;

            int col = columnIndex;
            if (col < 0) return;
            string colName = control.Columns[col].Name;

            if (control.Columns[col].SortMode.Equals(DataGridViewColumnSortMode.NotSortable))
            {
                MessageBox.Show(colName + " is not a sortable column");
                return;
            }

            // A click on Field name sorts by the hidden alphanumeric column instead, so names
            // compare by that key rather than by their raw text. Its SortMode is set to Automatic
            // so that the block below handles it.
            if (col == FieldName.Index)
            {
                // sort by the alphanumeric field name
                col = FieldNameAlphaNumeric.Index;
                control.Columns[col].SortMode = DataGridViewColumnSortMode.Automatic;
            }

            try
            {
                SortOrder sortOrder = SortOrder.None;
                if (control.Columns[col].SortMode == DataGridViewColumnSortMode.Automatic)
                {
                    SnapPlus.Utility.Controls.setWaitCursor();
                    // A trace of the order. With Tag null this gives Descending, and the flip
                    // below turns it into Ascending. With Tag Ascending it becomes Descending, and
                    // with Tag Descending it becomes Ascending. So the first click sorts ascending
                    // and each later click reverses.
                    if (control.Columns[col].Tag == null) sortOrder = SortOrder.Descending;
                    else if (control.Columns[col].Tag.Equals(SortOrder.Ascending)) sortOrder = SortOrder.Ascending;
                    else sortOrder = SortOrder.Descending;

                    if (columnIndex == col || col == FieldNameAlphaNumeric.Index)
                    {
                        // if user clicked original sorted column we want it to behave the same as other columns
                        // or, user clicked the temporary sorted column that is not visible but is sorting
                        if (sortOrder == SortOrder.Ascending) sortOrder = SortOrder.Descending;
                        else sortOrder = SortOrder.Ascending;
                    }

                    switch (sortOrder)
                    {
                        case SortOrder.Ascending:
                            control.Sort(control.Columns[col], ListSortDirection.Ascending);
                            // The glyph goes on columnIndex, the column the user clicked. On a
                            // Field name click the visible column shows the arrow, while the
                            // hidden column holds the Tag.
                            control.Columns[columnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                            break;
                        case SortOrder.Descending:
                            control.Sort(control.Columns[col], ListSortDirection.Descending);
                            control.Columns[columnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                            break;
                        case SortOrder.None:
                            break;
                    }
                }
                // A column whose SortMode is not Automatic stores None here and is not sorted.
                control.Columns[col].Tag = sortOrder;
            }
            catch (Exception ex) { Log.WriteEntry(ex.Message, control.Name + "sortGrid()", Log.Error); }

            // Restores the cursor after a sort or an error. This line also runs when no wait
            // cursor was set.
            SnapPlus.Utility.Controls.restoreDefaultCursor();
        }
        /// <summary>
        /// Binds GridDataSource to the grid from scratch. The return value is always true.
        /// </summary>
        private bool BindImportGrid()
        {
            DataGridView control = dataGridViewImport;
            clearBindings(control);
            control.DataSource = GridDataSource;
            control.AutoGenerateColumns = false;
            return true;
        }
        /// <summary>
        /// Lets the user pick an Excel file and loads it into GridDataSource. AdjustAcres then fits
        /// each pair to cropping acres, and ShowDifferences colors the result. The Import button is
        /// enabled only when rows were loaded.
        /// </summary>
        private void SelectImportFile()
        {
            int found = 0;
            try
            {
                string filter = ExcelData.GetExcelFilter();
                string importDirectory = Paths.MySnapPlusImportDir;
                string fileName = "";
                string caption = "Select a spreadable acres import Excel file";

                // OpenFile takes importDirectory by ref and returns the folder the user browsed
                // to, which is saved as the import directory below.
                if (Parsers.Data.OpenFile(this, caption, filter, ref importDirectory, out fileName) == System.Windows.Forms.DialogResult.OK)
                {
                    // Reopening the same file replaces every row, so the user is asked first. Any
                    // answer but Yes keeps the current rows.
                    if (LastFileImported.Equals(fileName))
                    {
                        DialogResult result = MessageBox.Show("The file you selected was just opened. By opening this file again you will lose any changes you've made.\r\n\r\nDo you want to re-open this file?"
                                                    , "Open import file.", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.Yes) return;
                    }
                    LastFileImported = fileName;
                    // The validation handler is detached while the list and rows are cleared and
                    // refilled, so it does not run against rows that are being removed.
                    dataGridViewImport.CellValidating -= new DataGridViewCellValidatingEventHandler(dataGridViewImport_CellValidating);
                    clearBindings(dataGridViewImport);
                    GridDataSource.Clear();
                    dataGridViewImport.Rows.Clear();


                    Paths.MySnapPlusImportDir = importDirectory;
                    textBoxSelectedFile.Text = fileName;
                    dataGridViewImport.Refresh();
                    // The extension test is a lowercase substring search, and ".xlsx" also
                    // contains ".xls". SaveExcelToGrid checks the real extension again.
                    string extension = fileName.ToLower();
                    if (extension.IndexOf(".xlsx") > 0 || extension.IndexOf(".xls") > 0)
                    {
                        found = SaveExcelToGrid(fileName);
                        // SaveExcelToGrid returns -1 when the file is rejected, and that number is
                        // shown as it is.
                        labelImport.Text = found.ToString() + " rows of data.";
                    }
                    else
                    {
                        MessageBox.Show("File: " + fileName + " is not a valid file extension for import.");
                    }

                    Paths.MySnapPlusImportDir = importDirectory;
                    dataGridViewImport.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridViewImport_CellValidating);
                }
                // Rebinding, adjusting and coloring also run when the file dialog was cancelled,
                // so AdjustAcres processes the existing rows again.
                BindImportGrid();
                AdjustAcres();
                ShowDifferences();
                dataGridViewImport.Refresh();
            }
            catch (Exception ex)
            {
                // On an error the message is shown and logged and the select button is re-enabled.
                // The method returns before the Import button state is updated.
                SnapPlusV2.Dialogs.TopMostMessageBox.Show(this.Location, ex.Message);
                Log.WriteEntry(ex.Message, Log.Error);
                buttonSelectFile.Enabled = true;
                return;
            }
            dataGridViewImport.CellValidating -= new DataGridViewCellValidatingEventHandler(dataGridViewImport_CellValidating);
            buttonSelectFile.Enabled = true;
            // Import is enabled only when at least one row exists.
            buttonImport.Enabled = (GridDataSource.Count > 0);
            dataGridViewImport.Focus();
        }
        /// <summary>
        /// Reads the worksheet into a DataTable and turns each data row into a
        /// TSpreadableAcresImport in GridDataSource. It returns the resulting row count, or -1 when
        /// the file type or the column count is wrong.
        /// </summary>
        private int SaveExcelToGrid(string fileName)
        {
            string procName = className + " SaveExcelToGrid";
            int found = -1;
            string message = "";
            DataTable theTable = new DataTable();
            string fileExtension = System.IO.Path.GetExtension(fileName);
            if (fileExtension.Equals(".xls", StringComparison.OrdinalIgnoreCase) || fileExtension.Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                int sheetNum = 23;
                theTable = ExcelData.FindAndLoadXLS(fileName, sheetNum);
                // Problems the Excel reader reports are logged as warnings and shown, but loading
                // goes on with whatever table it returned.
                string excelProblems = ExcelData.GetExcellProblems();
                if (!string.IsNullOrWhiteSpace(excelProblems))
                {
                    Log.WriteEntry(excelProblems, "ExcelData::FindAndLoadXLS", 0, System.Diagnostics.EventLogEntryType.Warning);
                    SnapPlusV2.Dialogs.TopMostMessageBox.Show(this.Location, excelProblems);
                }
            }
            else return -1;

            // CAFO files have 8 columns: name, total, cropping, spreadable 25 ft, prohibited 25
            // ft, spreadable 100 ft, prohibited 100 ft and winter. Other files have 6: name,
            // total, cropping, spreadable, prohibited and winter. Any other column count rejects
            // the whole file.
            int expectedColumnCount = 8;
            if (!IsCafo) expectedColumnCount = 6;
            if (!theTable.Columns.Count.Equals(expectedColumnCount))
            {
                message = "Not a proper 590 spreadable acres import file: \r\n\r\nWrong number of columns (" + theTable.Columns.Count.ToString()
                                + "). Expecting: " + expectedColumnCount.ToString();
               // The message names the 590 file, the format for the non-CAFO mode, and is reworded
               // for CAFO mode.
               if (IsCafo) message = message.Replace("590", "CAFO");
                Log.WriteEntry(message, "SaveExcelToGrid", Log.Warning);
                SnapPlusV2.Dialogs.TopMostMessageBox.Show(this.Location, message);
                return found;
            }
            else
            {
                FieldNames.Clear();
                // Field names are reloaded before parsing so that name checks use the current
                // list.
                FieldNames = SnapPlus.GetData.Data.fillFieldsList(Guid.Empty, true);
                GridDataSource.Clear();
                dataGridViewImport.Refresh();
                bool foundNothing = true;
                int error = 0;
                int skipped = 0;
                foreach (DataRow theRow in theTable.Rows)
                {
                    try
                    {
                        // crop holds column 1, which becomes TotalAcres, and cropping holds column
                        // 2.
                        string name = theRow[0].ToString().Trim();
                        string crop = theRow[1].ToString().Trim();
                        string cropping = theRow[2].ToString().Trim();
                        // Values that the mode's layout lacks default to spreadable equal to
                        // cropping and prohibited equal to 0. The hidden pairs then sum exactly to
                        // cropping acres and pass GetDifferences.
                        string spread = cropping;
                        string prohibited = "0";
                        string spread25ft = cropping;
                        string prohibited25ft = "0";
                        string spread100ft = cropping;
                        string prohibited100ft = "0";
                        string winter = cropping;
                        // Rows whose name contains Σ are skipped, as Init skips such fields.
                        if (name.Contains("Σ"))
                        {
                            continue;
                        }
                        else
                        {

                            if (IsCafo)
                            {
                                spread25ft = theRow[3].ToString().Trim();
                                prohibited25ft = theRow[4].ToString().Trim();
                                spread100ft = theRow[5].ToString().Trim();
                                prohibited100ft = theRow[6].ToString().Trim();
                                winter = theRow[7].ToString().Trim();
                            }
                            else
                            {
                                spread = theRow[3].ToString().Trim();
                                prohibited = theRow[4].ToString().Trim();
                                winter = theRow[5].ToString().Trim();
                            }
                            double temp = 0;
                            // Skips the header row named "Field name" and any row whose total,
                            // cropping or winter text does not parse as a number. A blank cell
                            // fails TryParse, so rows with blanks in those columns stop here.
                            if (name.Equals("Field name", StringComparison.OrdinalIgnoreCase)
                            || !double.TryParse(crop, out temp)
                            || !double.TryParse(cropping, out temp)
                            || !double.TryParse(winter, out temp)
                            )
                            {
                                continue;
                            }
                            else
                            {
                                if (string.IsNullOrWhiteSpace(name) && string.IsNullOrWhiteSpace(crop) && string.IsNullOrWhiteSpace(cropping)
                                    && string.IsNullOrWhiteSpace(winter))
                                {
                                    skipped++;
                                    continue;
                                }

                                else
                                {
                                    SnapPlusV2.Dialogs.TSpreadableAcresImport newItem = new SnapPlusV2.Dialogs.TSpreadableAcresImport();

                                    newItem.CropYear = DateTime.Now.Year;

                                    // An unknown name gives a field with an empty ID. The row is
                                    // kept anyway: its name cell is marked invalid, and the raw
                                    // name serves as its sort key.
                                    SnapPlus.DejaDAL.Fields theField = SnapPlus.GetData.Data.getFieldByName(Guid.Empty, name);
                                    newItem.FieldID = theField.ID;
                                    newItem.FieldName = name;
                                    // FieldAcres from the matched field is what getResults writes
                                    // for season code 9.
                                    newItem.FieldAcres = theField.Acres;
                                    // The file holds no FSA acres: NaN is not returned, so the field keeps its own.
                                    newItem.FSAAcres = double.NaN;
                                    if (theField.ID.Equals(Guid.Empty)) newItem.FieldNameAlphaNumeric = name;
                                    else newItem.FieldNameAlphaNumeric = theField.AlphaNumericName;

                                    // validCell and warningCell are indexed by grid column index,
                                    // so each flag lines up with a column.
                                    newItem.validCell[FieldName.Index] = (!theField.ID.Equals(Guid.Empty));

                                    newItem.CropYear = DateTime.Now.Year;
                                    double temp2 = 0;
                                    // A spreadable or prohibited value that fails to parse keeps
                                    // the item's default and does not reject the row. Only total,
                                    // cropping and winter were required above.
                                    if (double.TryParse(crop, out temp2)) newItem.TotalAcres = temp2;
                                    if (double.TryParse(cropping, out temp2)) newItem.CroppingAcres = temp2;
                                    newItem.TotalAcres = Math.Max(newItem.TotalAcres, newItem.CroppingAcres);
                                    if (double.TryParse(spread, out temp2)) newItem.SpreadableAcres = temp2;
                                    if (double.TryParse(prohibited, out temp2)) newItem.ProhibitedAcres = temp2;
                                    if (double.TryParse(spread25ft, out temp2)) newItem.SpreadableAcres25ft = temp2;
                                    if (double.TryParse(prohibited25ft, out temp2)) newItem.ProhibitedAcres25ft = temp2;
                                    if (double.TryParse(spread100ft, out temp2)) newItem.SpreadableAcres100ft = temp2;
                                    if (double.TryParse(prohibited100ft, out temp2)) newItem.ProhibitedAcres100ft = temp2;
                                    if (double.TryParse(winter, out temp2)) newItem.WinterSpreadableAcres = temp2;

                                    double trythis;
                                    // trythis is the largest area the row claims. For example, in
                                    // CAFO mode with total 50 and cropping 48, a 25 ft pair of 30
                                    // + 21 = 51 and a 100 ft pair of 28 + 20 = 48 give 51. Since
                                    // 51 > 50, the total becomes 51.
                                    if (IsCafo)
                                    {
                                        trythis = newItem.SpreadableAcres25ft + newItem.ProhibitedAcres25ft;
                                        trythis = Math.Max(trythis, newItem.SpreadableAcres100ft + newItem.ProhibitedAcres100ft);
                                    }
                                    else trythis = newItem.SpreadableAcres + newItem.ProhibitedAcres;
                                    trythis = Math.Max(trythis, newItem.CroppingAcres);
                                    if (trythis > newItem.TotalAcres)
                                    {
                                        // manure values overrun the total acres so increase total
                                        newItem.TotalAcres = trythis;
                                    }

                                    // limit to two decimal places
                                    newItem.TotalAcres = Math.Round(newItem.TotalAcres, 2, MidpointRounding.AwayFromZero);
                                    // Rounding is away from zero at two decimals, so 12.125
                                    // becomes 12.13.
                                    newItem.CroppingAcres = Math.Round(newItem.CroppingAcres, 2, MidpointRounding.AwayFromZero);
                                    newItem.SpreadableAcres = Math.Round(newItem.SpreadableAcres, 2, MidpointRounding.AwayFromZero);
                                    newItem.ProhibitedAcres = Math.Round(newItem.ProhibitedAcres, 2, MidpointRounding.AwayFromZero);
                                    newItem.SpreadableAcres25ft = Math.Round(newItem.SpreadableAcres25ft, 2, MidpointRounding.AwayFromZero);
                                    newItem.ProhibitedAcres25ft = Math.Round(newItem.ProhibitedAcres25ft, 2, MidpointRounding.AwayFromZero);
                                    newItem.SpreadableAcres100ft = Math.Round(newItem.SpreadableAcres100ft, 2, MidpointRounding.AwayFromZero);
                                    newItem.ProhibitedAcres100ft = Math.Round(newItem.ProhibitedAcres100ft, 2, MidpointRounding.AwayFromZero);
                                    newItem.WinterSpreadableAcres = Math.Round(newItem.WinterSpreadableAcres, 2, MidpointRounding.AwayFromZero);
                                    // Applied again after rounding, so that the two rounded values
                                    // still keep total ≥ cropping.
                                    newItem.TotalAcres = Math.Max(newItem.TotalAcres, newItem.CroppingAcres);

                                    GridDataSource.Add(newItem);
                                    foundNothing = false;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A row that throws is counted and reported straight away, one message box
                        // per failing row, and parsing moves on.
                        error++;
                        message = "Error in spreadable acres import data: " + ex.Message;
                        Log.WriteEntry(message, procName, Log.Warning);
                        SnapPlusV2.Dialogs.TopMostMessageBox.Show(this.Location, message);
                    }
                    // found follows the list count row by row. It stays -1 when the table has no
                    // rows at all.
                    found = GridDataSource.Count;
                }
                // The no-data message also carries the last row error, if one occurred.
                if (foundNothing)
                {
                    message = "The selected import file has no data.\r\n\r\n" + message;
                    Log.WriteEntry(message, "Bad import data", Log.Warning);
                    SnapPlusV2.Dialogs.TopMostMessageBox.Show(this.Location, message);
                }
                else if (error > theTable.Rows.Count / 2)
                {
                    // Shown when more than half the rows failed. The halving is integer division,
                    // so with 9 rows it takes 5 errors.
                    message = error.ToString() + " rows have more than 2 errors. Spreadable acres data must be on the worksheet named 'Sheet1 or Import data' of the excel file.\r\n\r\n" + message;
                    Log.WriteEntry(message, "Bad import data", Log.Warning);
                    SnapPlusV2.Dialogs.TopMostMessageBox.Show(this.Location, message);
                }
                // The table is disposed on this path before the count is returned.
                theTable.Dispose();
                return found;
            }
        }
        /// <summary>
        /// Colors one row from its item's flags. Invalid cells turn magenta, with a tooltip on
        /// spreadable, field-name and winter cells. Warning cells turn yellow, and the rest take
        /// the alternating row color. The flags come from GetDifferences, which has to run first.
        /// </summary>
        private void ShowDifferences(DataGridViewRow row)
        {
            Color evenColor = GridColors.RowEvenColor;  
            Color oddColor = GridColors.RowOddColor;     
            Color defaultColor = Color.White;
            Color errorColor = Color.Magenta;
            Color warningColor = Color.Yellow;
            if (SnapMath.IsEven(row.Index)) defaultColor = evenColor; else defaultColor = oddColor;

            // The grid row index is used directly as the list index.
            SnapPlusV2.Dialogs.TSpreadableAcresImport spreadableData = GridDataSource[row.Index];

            // Starts at the Field name column, so the hidden alphanumeric column at index 0 is
            // never colored. Other hidden columns are skipped.
            for (int j = FieldName.Index; j < row.Cells.Count; j++)
            {
                if (!row.DataGridView.Columns[j].Visible) continue;
                // The tooltip is cleared on every pass, so a cell that is now correct loses its
                // old message.
                row.Cells[j].ToolTipText = "";
                if (!spreadableData.validCell[j])
                {
                    row.Cells[j].Style.BackColor = errorColor;
                    if (j.Equals(ManureSpreadable.Index) || j.Equals(ManureSpreadable25ft.Index) || j.Equals(ManureSpreadable100ft.Index))
                        row.Cells[j].ToolTipText = "Spreadable + Prohibited must equal Cropping acres.";
                    else if (j.Equals(FieldName.Index))
                        row.Cells[j].ToolTipText = "Unknown field name.";
                    else if (j.Equals(WinterSpreadable.Index)) 
                        row.Cells[j].ToolTipText = "Winter spreadable exceeds cropping acres.";
                }
                else
                {
                    if (spreadableData.warningCell[j])
                    {
                        if (j.Equals(ManureSpreadable.Index) || j.Equals(ManureSpreadable25ft.Index) || j.Equals(ManureSpreadable100ft.Index))
                            row.Cells[j].ToolTipText = "Spreadable + Prohibited within allowance.";
                        row.Cells[j].Style.BackColor = warningColor;
                    }
                    else row.Cells[j].Style.BackColor = defaultColor;
                }
            }
        }
        /// <summary>
        /// Recomputes the flags for every grid row, then repaints row i for each list item i.
        /// </summary>
        private void ShowDifferences()
        {
            DataGridView control = dataGridViewImport;
            GetDifferences();
            for (int i = 0; i < GridDataSource.Count; i++)
            {
                DataGridViewRow row = control.Rows[i];
                ShowDifferences(row);
            }
            control.Refresh();
        }
        /// <summary>
        /// Fits the pairs of every row to cropping acres. It runs only after a file load, not when
        /// rows come from stored data.
        /// </summary>
        private void AdjustAcres()
        {
            DataGridView control = dataGridViewImport;
            for (int i = 0; i < control.Rows.Count; i++) AdjustAcres(control, i);
        }
        /// <summary>
        /// Resets all of row rr's flags to valid (the name cell follows FieldNames) and rounds
        /// cropping to one decimal. It then moves spreadable acres in each of the three pairs so
        /// that the pair sums exactly to cropping, keeping prohibited as it was read. All three
        /// pairs are adjusted in either mode.
        /// </summary>
        private void AdjustAcres(DataGridView control, int rr)
        {
            DataGridViewRow row;
            SnapPlusV2.Dialogs.TSpreadableAcresImport spreadableData;
            try
            {
                row = control.Rows[rr];
                spreadableData = GridDataSource[rr];
            }
            catch (Exception ex)
            {
                MessageBox.Show("AdjustAcres(" + rr.ToString() + ")\r\n" + ex.Message);
                return;
            }
            int validCellCount = spreadableData.validCell.Count;
            for (int i = 0; i < spreadableData.validCell.Count; i++) spreadableData.validCell[i] = true;
            spreadableData.validCell[FieldName.Index] = (FieldNames.IndexOf(spreadableData.FieldName) >= 0);

            double acres = 0;

            double croppingAcres = Math.Round(spreadableData.CroppingAcres, 1);
            // A row whose cropping is zero or below after rounding keeps its acres as they are,
            // with only its flags reset.
            if (croppingAcres <= 0) return;
            spreadableData.CroppingAcres = croppingAcres;
            spreadableData.TotalAcres = Math.Max(spreadableData.TotalAcres, spreadableData.CroppingAcres);

            // Winter acres are capped at cropping acres.
            if (spreadableData.WinterSpreadableAcres > croppingAcres) spreadableData.WinterSpreadableAcres =  croppingAcres;

            // For example, cropping 40.0 with spreadable 25.3 and prohibited 14.2 sums to 39.5, so
            // delta is 0.5 and spreadable becomes 25.8, giving 25.8 + 14.2 = 40.0. If prohibited
            // is above cropping, spreadable goes below zero: prohibited 45 with cropping 40 gives
            // −5, which getResults writes as 0.
            acres = spreadableData.SpreadableAcres + spreadableData.ProhibitedAcres;
            double delta = croppingAcres - acres;
            spreadableData.SpreadableAcres += delta;
            // Rounded to one decimal to drop the floating-point remainder of the addition.
            spreadableData.SpreadableAcres = Math.Round(spreadableData.SpreadableAcres, 1);

            acres = spreadableData.SpreadableAcres25ft + spreadableData.ProhibitedAcres25ft;
            delta = croppingAcres - acres;
            spreadableData.SpreadableAcres25ft += delta;
            spreadableData.SpreadableAcres25ft = Math.Round(spreadableData.SpreadableAcres25ft, 1);

            acres = spreadableData.SpreadableAcres100ft + spreadableData.ProhibitedAcres100ft;
            delta = croppingAcres - acres;
            spreadableData.SpreadableAcres100ft += delta;
            spreadableData.SpreadableAcres100ft = Math.Round(spreadableData.SpreadableAcres100ft, 1);

            if (spreadableData.WinterSpreadableAcres >= croppingAcres) spreadableData.WinterSpreadableAcres = croppingAcres;
        }
        /// <summary>
        /// Recomputes the flags for every grid row, without repainting.
        /// </summary>
        private void GetDifferences()
        {
            DataGridView control = dataGridViewImport;
            for (int i = 0; i < control.Rows.Count; i++) GetDifferences(control, i);
        }
        /// <summary>
        /// Sets validCell and warningCell for row rr. After resetting them and checking the name,
        /// it compares each visible pair's sum with cropping: a gap up to DeltaAllowed is valid,
        /// and a gap from DeltaWarning up to DeltaAllowed also warns. The column visibility set in
        /// Load decides which pairs are checked.
        /// </summary>
        private void GetDifferences(DataGridView control, int rr)
        {
            DataGridViewRow row;
            SnapPlusV2.Dialogs.TSpreadableAcresImport spreadableData;
            try
            {
                row = control.Rows[rr];
                spreadableData = GridDataSource[rr];
            }
            catch (Exception ex)
            {
                MessageBox.Show("GetDifferences(" + rr.ToString() + ")\r\n" + ex.Message);
                return;
            }
            bool valid = true;
            bool warning = false;
            double acres = 0;
            double delta = 0;
            // Cropping is used as stored, without the one-decimal rounding that AdjustAcres
            // applies.
            double croppingAcres = spreadableData.CroppingAcres;
            int validCellCount = spreadableData.validCell.Count;
            for (int i = 0; i < validCellCount; i++)
            {
                spreadableData.validCell[i] = true;
                spreadableData.warningCell[i] = false;
            }
            spreadableData.validCell[FieldName.Index] = (FieldNames.IndexOf(spreadableData.FieldName) >= 0);
            List<int> invalidCells = new List<int>();
            List<int> warningCells = new List<int>();
            // ManureSpreadable is visible only in the non-CAFO mode, so this block checks the
            // single pair.
            if (control.Columns[ManureSpreadable.Index].Visible)
            {
                acres = spreadableData.SpreadableAcres + spreadableData.ProhibitedAcres;
                valid = ((spreadableData.FieldAcres < acres) || (spreadableData.FieldAcres < spreadableData.CroppingAcres));
                if (!valid)
                {
                    invalidCells.Add(TotalAcres.Index);
                }

                // For example, cropping 40 with spreadable 30 and prohibited 9.9 gives delta 0.1,
                // which is valid but warned (yellow). Prohibited 9.7 gives 0.3, so both cells
                // become invalid (magenta).
                delta = Math.Abs(croppingAcres - acres);
                valid = delta <= DeltaAllowed;
                spreadableData.validCell[ManureSpreadable.Index] = valid;
                spreadableData.validCell[ManureProhibited.Index] = valid;
                if (!valid)
                {
                    invalidCells.Add(CroppingAcres.Index);
                    invalidCells.Add(ManureSpreadable.Index);
                    invalidCells.Add(ManureProhibited.Index);
                }

                // A delta of exactly 0.04 or 0.14 counts as a warning. Floating-point sums can
                // land just either side of those bounds.
                warning = (delta >= DeltaWarning) && (delta <= DeltaAllowed);
                spreadableData.warningCell[ManureSpreadable.Index] = warning;
                spreadableData.warningCell[ManureProhibited.Index] = warning;
                if (warning)
                {
                    warningCells.Add(CroppingAcres.Index);
                    warningCells.Add(ManureSpreadable.Index);
                    warningCells.Add(ManureProhibited.Index);
                }
            }
            // The 25 ft columns are visible in CAFO mode, and this block checks both the 25 ft
            // pair and the 100 ft pair.
            if (control.Columns[ManureSpreadable25ft.Index].Visible)
            {
                acres = spreadableData.SpreadableAcres25ft + spreadableData.ProhibitedAcres25ft;
                delta = Math.Abs(croppingAcres - acres);
                valid = delta <= DeltaAllowed;
                spreadableData.validCell[ManureSpreadable25ft.Index] = valid;
                spreadableData.validCell[ManureProhibited25ft.Index] = valid;
                if (!valid)
                {
                    invalidCells.Add(CroppingAcres.Index);
                    invalidCells.Add(CroppingAcres.Index);
                    invalidCells.Add(ManureSpreadable25ft.Index);
                    invalidCells.Add(ManureProhibited25ft.Index);
                }

                warning = (delta >= DeltaWarning) && (delta <= DeltaAllowed);
                spreadableData.warningCell[ManureSpreadable25ft.Index] = warning;
                spreadableData.warningCell[ManureProhibited25ft.Index] = warning;
                if (warning)
                {
                    warningCells.Add(CroppingAcres.Index);
                    warningCells.Add(ManureSpreadable25ft.Index);
                    warningCells.Add(ManureProhibited25ft.Index);
                }

                acres = spreadableData.SpreadableAcres100ft + spreadableData.ProhibitedAcres100ft;
                delta = Math.Abs(croppingAcres - acres);
                valid = delta <= DeltaAllowed;
                spreadableData.validCell[ManureSpreadable100ft.Index] = valid;
                spreadableData.validCell[ManureProhibited100ft.Index] = valid;
                if (!valid)
                {
                    invalidCells.Add(ManureSpreadable100ft.Index);
                    invalidCells.Add(ManureProhibited100ft.Index);
                }

                warning = (delta >= DeltaWarning) && (delta <= DeltaAllowed);
                spreadableData.warningCell[ManureSpreadable100ft.Index] = warning;
                spreadableData.warningCell[ManureProhibited100ft.Index] = warning;
                if (warning)
                {
                    warningCells.Add(ManureSpreadable100ft.Index);
                    warningCells.Add(ManureProhibited100ft.Index);
                }
            }

                // Winter is checked in every mode. Winter above cropping marks only the winter
                // cell invalid.
                valid = (spreadableData.WinterSpreadableAcres <= croppingAcres);
                spreadableData.validCell[WinterSpreadable.Index] =valid;
                if (!valid)
                {
                    invalidCells.Add(WinterSpreadable.Index);
                }

        }
        /// <summary>
        /// Writes the grid as shown to an Excel file the user picks, then reports whether that
        /// worked. The chosen folder becomes the import directory even when saving fails.
        /// </summary>
        private void SaveToExcel()
        {
            DataGridView theGrid = dataGridViewImport;
            if (theGrid != null)
            {
                SaveFileDialog openFileDialog1 = new SaveFileDialog();
                openFileDialog1.InitialDirectory = Paths.MySnapPlusImportDir;
                openFileDialog1.Filter = ExcelData.GetExcelFilter();
                openFileDialog1.DefaultExt = ExcelData.GetExcelExtension();
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string[] cmds = new string[0];
                    bool saved = SaveExcel.SaveGridToExcelTemplate(theGrid, openFileDialog1.FileName, false, cmds);
                    if (!saved)
                    {
                        SnapPlusV2.Dialogs.TopMostMessageBox.Show(this.Location, "Failed to save: " + openFileDialog1.FileName);
                    }
                    else
                    {
                        SnapPlusV2.Dialogs.TopMostMessageBox.Show(this.Location, "Data saved to: " + openFileDialog1.FileName);
                    }
                    string directory = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
                    Paths.MySnapPlusImportDir = directory;
                }
            }
        }
        /// <summary>
        /// Creates the list, styles the headers and hides the pairs the mode does not use, which
        /// needs IsCafo set by Init beforehand. It then loads the field records and names used for
        /// validation.
        /// </summary>
        private void DialogImportSpreadableAcres_Load(object sender, EventArgs e)
        {
            GridDataSource = new MySortableBindingList<SnapPlusV2.Dialogs.TSpreadableAcresImport>();
            setGridHeaders();
            DataGridView theGrid = dataGridViewImport;
            if (IsCafo)
            {
                theGrid.Columns[ManureSpreadable.Index].Visible = false;
                theGrid.Columns[ManureProhibited.Index].Visible = false;
            }
            else
            {
                theGrid.Columns[ManureSpreadable25ft.Index].Visible = false;
                theGrid.Columns[ManureProhibited25ft.Index].Visible = false;
                theGrid.Columns[ManureSpreadable100ft.Index].Visible = false;
                theGrid.Columns[ManureProhibited100ft.Index].Visible = false;
            }
            // Widths are fitted after the hidden columns are removed from view.
            GridControl.adjustColumnWidths(theGrid);
            theFields = SnapPlus.GetData.Data.getFields(Guid.Empty);
            FieldNames = SnapPlus.GetData.Data.fillFieldsList(Guid.Empty, true);
        }
        /// <summary>
        /// Opens the application's help at this dialog's topic.
        /// </summary>
        private void DialogImportSpreadableAcres_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string topic = "345";
            HelpTopics.SnapPlusHelp(this, topic);
        }
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            SelectImportFile();
        }
        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveToExcel();
        }
        /// <summary>
        /// Fills the grid from theSpreadableData. LastFileImported is cleared so the next file pick
        /// is not treated as a reload. The grid holds the same objects, so edits also change
        /// theSpreadableData.
        /// </summary>
        private void buttonImportFromSpreadableAcres_Click(object sender, EventArgs e)
        {
            LastFileImported = "";
            dataGridViewImport.CellValidating -= new DataGridViewCellValidatingEventHandler(dataGridViewImport_CellValidating);
            clearBindings(dataGridViewImport);
            GridDataSource.Clear();
            foreach (SnapPlusV2.Dialogs.TSpreadableAcresImport spreadableDataItem in theSpreadableData)
            {
                // The only adjustments on this path are raising total to cropping and capping
                // winter at cropping. AdjustAcres is not applied.
                spreadableDataItem.TotalAcres = Math.Max(spreadableDataItem.TotalAcres, spreadableDataItem.CroppingAcres);
                if (spreadableDataItem.WinterSpreadableAcres > spreadableDataItem.CroppingAcres) spreadableDataItem.WinterSpreadableAcres = spreadableDataItem.CroppingAcres;

                GridDataSource.Add(spreadableDataItem);
            }
            // The validation handler is attached again before binding, so leaving a cell re-checks
            // its row.
            dataGridViewImport.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridViewImport_CellValidating);
            BindImportGrid();
            ShowDifferences();
        }
        private void buttonValidateData_Click(object sender, EventArgs e)
        {
            ShowDifferences();
        }
        /// <summary>
        /// Appends a row for the first known field name that no row uses yet. It reuses the stored
        /// item from theSpreadableData when one exists, or else starts a blank item for the current
        /// year.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            DataGridView theGrid = dataGridViewImport;
            List<string> theNames = new List<string>();
            GridDataSource.ToList().ForEach(f => theNames.Add(f.FieldName));
            // When the grid already has as many rows as there are known names, nothing is added.
            if (theNames.Count.Equals(FieldNames.Count))
            {
                SnapPlusV2.Dialogs.TopMostMessageBox.Show(this, "Only one record per field and all field names are accounted for.");
                return;
            }
            // FieldNames order decides which missing name is picked. "na" stands in when no name
            // is found.
            string newName = FieldNames.Find(f => theNames.IndexOf(f) < 0);
            if (string.IsNullOrWhiteSpace(newName)) newName = "na";
            int index = 0;
            if (theGrid.CurrentRow != null) index = theGrid.CurrentRow.Index;

            SnapPlus.DejaDAL.Fields theField = SnapPlus.GetData.Data.getFieldByName(Guid.Empty, newName);

            // A reused item is the same object that Get spreadable acres places in the grid.
            SnapPlusV2.Dialogs.TSpreadableAcresImport newItem = theSpreadableData.Find(f => f.FieldID.Equals(theField.ID));
            if (newItem == null)
            {
                // field has never been entered
                newItem = new SnapPlusV2.Dialogs.TSpreadableAcresImport();
                newItem.FieldID = theField.ID;
                newItem.FieldName = newName;
                // The sort key is derived from the name itself, since no field record supplies it
                // on this path.
                newItem.FieldNameAlphaNumeric = Parsers.Data.GetAlphaNumericString(newName);
                newItem.CropYear = DateTime.Now.Year;
            }
            GridDataSource.Add(newItem);
            BindImportGrid();
            ShowDifferences();
            theGrid.Refresh();
        }
        /// <summary>
        /// Removes the current row together with any selected rows from GridDataSource, then
        /// recolors the remaining rows.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DataGridView theGrid = dataGridViewImport;
            if (theGrid.CurrentCell == null) return;
            int index = -1;
            if (theGrid.CurrentRow != null) index = theGrid.CurrentRow.Index; else index = theGrid.CurrentCell.RowIndex;

            string fieldName = "";
            if (index < 0 || !(index < theGrid.RowCount))
            {
                MessageBox.Show("Delete is not available - No row is selected.");
            }
            else
            {
                // A row with an empty field-name cell is not deleted.
                if (theGrid.Rows[index].Cells[FieldName.Index].Value == null) return;
                fieldName = theGrid.Rows[index].Cells[FieldName.Index].Value.ToString();
                List<int> rows = new List<int>();
                // Row indices are collected without duplicates, and the current row is added if it
                // was not selected.
                foreach (DataGridViewRow row in theGrid.SelectedRows)
                {
                    if (row.Index >= 0)
                        if (rows.IndexOf(row.Index) < 0) rows.Add(row.Index);
                }
                if (rows.IndexOf(index) < 0) rows.Add(index);
                rows.Sort();
                // Removing from the highest index down keeps the lower indices pointing at the
                // right items. For [2, 5], item 5 is removed, then item 2.
                for (int i = rows.Count - 1; i >= 0; i--)
                {
                    int index2 = rows[i];
                    GridDataSource.RemoveAt(index2);
                }
                theGrid.Refresh();
                // Rows shifted position, so the alternating colors and flags are recomputed.
                ShowDifferences();
            }
        }
        /// <summary>
        /// Counts the false validCell flags across all rows. With none, the dialog closes with OK.
        /// Warnings (yellow) do not block. The flags reflect the last GetDifferences or AdjustAcres
        /// run on each row.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            int invalid = 0;
            foreach (SnapPlusV2.Dialogs.TSpreadableAcresImport row in GridDataSource) invalid += row.validCell.FindAll(delegate(bool c) { return !c; }).Count;
            if (invalid == 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                string message = "Limitied editing is available on this screen. You may have to edit your import Excel file and read it in again.\r\n"
                    + "You must correct the " + invalid.ToString() + " magenta cells before importing.";
                // With exactly one invalid cell the message uses the singular.
                if (invalid == 1) message = message.Replace("cells", "cell");
                MessageBox.Show(message);
            }
        }
        /// <summary>
        /// A left click on a header sorts. Clicks on an empty grid are ignored.
        /// </summary>
        private void dataGridViewImport_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView control = (DataGridView)sender;
            if (!(control.Rows.Count > 0)) return;
            if (e.Button == MouseButtons.Left)
                sortGrid(control, e.ColumnIndex);
        }

        /// <summary>
        /// Clicking a cell starts an edit. An invalid field name opens a picker of unused names. A
        /// cell to the right of Total acres opens a number input. This is how the cropping and 25
        /// ft/100 ft cells get edited, although the designer marks them read-only.
        /// </summary>
        private void dataGridViewImport_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string methodName = "DialogImportSpreadableAcres:: dataGridViewImport_CellContentClick()";
            if (!(sender is DataGridView control)) return;
            if (GridDataSource == null || GridDataSource.Count.Equals(0)) return;
            if (!GridControl.isValidGridRowColunmCell(control, e.RowIndex, e.ColumnIndex, GridDataSource.Count, out DataGridViewCell theCell)) return;

            int index = e.ColumnIndex;
            int index2 = e.RowIndex;
            try
            {
                // get properties for user entry
                SnapPlusV2.Dialogs.TSpreadableAcresImport spreadableAcresItem = GridDataSource[index2];
                DataGridViewRow currentRow = control.Rows[index2];
                if (index.Equals(FieldName.Index))
                {
                    // Only a name that failed validation can be changed here.
                    if (spreadableAcresItem.validCell[index]) return;

                    // Offers the names that no row uses. With none left, nothing opens.
                    List<string> unUsed = new List<string>();
                    foreach (string name in FieldNames)
                        if (GridDataSource.ToList().Find(f => f.FieldName.Equals(name)) == null) unUsed.Add(name);
                    if (unUsed.Count == 0) return;

                    string fieldName = spreadableAcresItem.FieldName;
                    using SnapPlusV2.Dialogs.DialogComboBox theCBox = new SnapPlusV2.Dialogs.DialogComboBox("Select the spreadable acres field", "Select>", unUsed, false);
                    if (theCBox.ShowDialog(this) == DialogResult.OK)
                    {
                        string result = theCBox.getResult();
                        if (!spreadableAcresItem.FieldName.Equals(result))
                        {
                            SnapPlus.DejaDAL.Fields theField = theFields.Find(delegate(SnapPlus.DejaDAL.Fields f) { return f.Name.Equals(result); });
                            // A picked name missing from theFields leaves the row's field
                            // unchanged, but the row is still re-checked.
                            if (theField != null && !theField.ID.Equals(Guid.Empty))
                            {
                                theCell.Value = result;
                                spreadableAcresItem.FieldID = theField.ID;
                                spreadableAcresItem.FieldName = result;
                                spreadableAcresItem.FieldNameAlphaNumeric = theField.AlphaNumericName;
                            }
                            GetDifferences(control, index2);
                            ShowDifferences(currentRow);
                            control.Refresh();
                        }
                    }
                }
                else
                {
                    // Input is limited to 0 through cropping acres for manure and winter cells.
                    // For the cropping cell the limit is the larger of cropping and total.
                    double maxAllowed = spreadableAcresItem.CroppingAcres;
                    if (index > TotalAcres.Index)
                    {
                        // A cell with no value opens no dialog.
                        if (theCell.Value == null) return;

                        // otherSide is the partner column of a manure pair and adjacentValue its
                        // current acres. Both stay −1 for cropping and winter.
                        int otherSide = -1; // manure only
                        double adjacentValue = -1;
                        if (index.Equals(ManureSpreadable.Index)) { otherSide = ManureProhibited.Index; adjacentValue = spreadableAcresItem.ProhibitedAcres; }
                        else if (index.Equals(ManureProhibited.Index)) { otherSide = ManureSpreadable.Index; adjacentValue = spreadableAcresItem.SpreadableAcres; }
                        else if (index.Equals(ManureSpreadable25ft.Index)) { otherSide = ManureProhibited25ft.Index; adjacentValue = spreadableAcresItem.ProhibitedAcres25ft; }
                        else if (index.Equals(ManureProhibited25ft.Index)) { otherSide = ManureSpreadable25ft.Index; adjacentValue = spreadableAcresItem.SpreadableAcres25ft; }
                        else if (index.Equals(ManureSpreadable100ft.Index)) { otherSide = ManureProhibited100ft.Index; adjacentValue = spreadableAcresItem.ProhibitedAcres100ft; }
                        else if (index.Equals(ManureProhibited100ft.Index)) { otherSide = ManureSpreadable100ft.Index; adjacentValue = spreadableAcresItem.SpreadableAcres100ft; }

                        if (index.Equals(TotalAcres.Index)) maxAllowed *= 2;
                        else if (index.Equals(CroppingAcres.Index)) maxAllowed = Math.Max(spreadableAcresItem.CroppingAcres, spreadableAcresItem.TotalAcres);

                        string message = "Enter acres 0 to " + maxAllowed.ToString();
                        using SnapPlusV2.Dialogs.DialogInputBox theInput = new SnapPlusV2.Dialogs.DialogInputBox("Set " + control.Columns[index].HeaderText,
                                                     message, theCell.Value.ToString(), 0, maxAllowed);
                        if (theInput.ShowDialog() == DialogResult.OK)
                        {
                            double newValue = theInput.getDoubleValue(1);
                            string oldCropping = theCell.Value.ToString();
                            control.EndEdit(); // the cell's editor (EditOnEnter) still holds the old value
                            theCell.Value = newValue;
                            if (index == TotalAcres.Index)
                            {
                                spreadableAcresItem.TotalAcres = newValue;
                                if (newValue < spreadableAcresItem.CroppingAcres) spreadableAcresItem.CroppingAcres = newValue;
                            }
                            else if (index == CroppingAcres.Index)
                            {
                                // Raising cropping above total lifts total to match.
                                spreadableAcresItem.CroppingAcres = newValue;
                                if (newValue > spreadableAcresItem.TotalAcres) spreadableAcresItem.TotalAcres = newValue;
                            }
                            else if (index == ManureSpreadable.Index) spreadableAcresItem.SpreadableAcres = newValue;
                            else if (index == ManureProhibited.Index) spreadableAcresItem.ProhibitedAcres = newValue;
                            else if (index == ManureSpreadable25ft.Index) spreadableAcresItem.SpreadableAcres25ft = newValue;
                            else if (index == ManureProhibited25ft.Index) spreadableAcresItem.ProhibitedAcres25ft = newValue;
                            else if (index == ManureSpreadable100ft.Index) spreadableAcresItem.SpreadableAcres100ft = newValue;
                            else if (index == ManureProhibited100ft.Index) spreadableAcresItem.ProhibitedAcres100ft = newValue;
                            else if (index == WinterSpreadable.Index)
                            {
                                spreadableAcresItem.WinterSpreadableAcres = newValue;
                                control.CurrentCell = null; // causes cell edit event
                            }
                            else theCell.Value = oldCropping.ToString();

                            // Keeps total ≥ cropping after every kind of edit.
                            spreadableAcresItem.TotalAcres = Math.Max(spreadableAcresItem.CroppingAcres, spreadableAcresItem.TotalAcres);

                            if (otherSide >= 0)
                            {
                                // The partner ends at cropping − newValue. For example, with
                                // cropping 40 and prohibited 10, setting spreadable to 32 gives
                                // allAcres 42 and newValue2 −2, so prohibited becomes 8 and 32 + 8
                                // = 40. With newValue inside the 0-to-cropping range passed to the
                                // input box, the partner stays at zero or above.
                                double allAcres = newValue + adjacentValue;
                                double newValue2 = Math.Round(spreadableAcresItem.CroppingAcres - allAcres, 2, MidpointRounding.AwayFromZero);
                                if (index == ManureSpreadable.Index) spreadableAcresItem.ProhibitedAcres += newValue2;
                                else if (index == ManureProhibited.Index) spreadableAcresItem.SpreadableAcres += newValue2;
                                else if (index == ManureSpreadable25ft.Index) spreadableAcresItem.ProhibitedAcres25ft += newValue2;
                                else if (index == ManureProhibited25ft.Index) spreadableAcresItem.SpreadableAcres25ft += newValue2;
                                else if (index == ManureSpreadable100ft.Index) spreadableAcresItem.ProhibitedAcres100ft += newValue2;
                                else if (index == ManureProhibited100ft.Index) spreadableAcresItem.SpreadableAcres100ft += newValue2;
                                // All six manure values are rounded to two decimals, not just the
                                // edited pair.
                                spreadableAcresItem.SpreadableAcres = Math.Round(spreadableAcresItem.SpreadableAcres, 2, MidpointRounding.AwayFromZero);
                                spreadableAcresItem.ProhibitedAcres = Math.Round(spreadableAcresItem.ProhibitedAcres, 2, MidpointRounding.AwayFromZero);
                                spreadableAcresItem.SpreadableAcres25ft = Math.Round(spreadableAcresItem.SpreadableAcres25ft, 2, MidpointRounding.AwayFromZero);
                                spreadableAcresItem.ProhibitedAcres25ft = Math.Round(spreadableAcresItem.ProhibitedAcres25ft, 2, MidpointRounding.AwayFromZero);
                                spreadableAcresItem.SpreadableAcres100ft = Math.Round(spreadableAcresItem.SpreadableAcres100ft, 2, MidpointRounding.AwayFromZero);
                                spreadableAcresItem.ProhibitedAcres100ft = Math.Round(spreadableAcresItem.ProhibitedAcres100ft, 2, MidpointRounding.AwayFromZero);

                                // Moving the current cell to the partner, clearing it and moving
                                // back raises the grid's leave and validating events for both
                                // cells. The edited cell ends up current again.
                                control.CurrentCell = currentRow.Cells[otherSide];
                                control.CurrentCell = null;
                                control.CurrentCell = currentRow.Cells[index];
                            }
                            else
                            {
                                // A cropping edit goes through the total column in the same way
                                // (TotalAcres.Index is above 0). A winter edit keeps otherSide at
                                // −1 and skips this.
                                if (index == TotalAcres.Index) otherSide = CroppingAcres.Index;
                                if (index == CroppingAcres.Index) otherSide = TotalAcres.Index;
                                if (otherSide > 0)
                                {
                                    control.CurrentCell = currentRow.Cells[otherSide];
                                    control.CurrentCell = null;
                                    control.CurrentCell = currentRow.Cells[index];
                                }
                            }
                            // Lowering cropping also caps winter, for example cropping set to 30
                            // while winter was 35 leaves winter at 30.
                            if (spreadableAcresItem.WinterSpreadableAcres > spreadableAcresItem.CroppingAcres)
                                spreadableAcresItem.WinterSpreadableAcres = spreadableAcresItem.CroppingAcres;

                            // Only the edited row is re-checked and repainted.
                            GetDifferences(control, index2);
                            ShowDifferences(currentRow);
                            control.Refresh();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error during the edit is reported with this method's name.
                MessageBox.Show(methodName + "\r\n\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Re-checks and recolors the row whenever a cell other than the field name is validated.
        /// Row indices outside the list are ignored.
        /// </summary>
        private void dataGridViewImport_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int colIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            if (colIndex.Equals(FieldName.Index)) return;
            if (!(rowIndex >= 0 && rowIndex < GridDataSource.Count)) return;

            DataGridView control = sender as DataGridView;
            GetDifferences(control, rowIndex); // update the object
            DataGridViewRow row = control.Rows[rowIndex];
            ShowDifferences(row);
        }

        /// <summary>
        /// When the field-name cell changes, copies total and cropping acres from the stored item
        /// with the same name in theSpreadableData, if there is one, then recolors the row. The
        /// name is read from the list item, not from the cell.
        /// </summary>
        private void dataGridViewImport_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!(sender is DataGridView control)) return;
            if (GridDataSource == null || GridDataSource.Count.Equals(0)) return;
            if (!GridControl.isValidGridRowColunm(control, e.RowIndex, e.ColumnIndex, GridDataSource.Count)) return;
            if (!e.ColumnIndex.Equals(FieldName.Index)) return;

            string newFieldName = GridDataSource[e.RowIndex].FieldName;
            SnapPlusV2.Dialogs.TSpreadableAcresImport spreadableItem = theSpreadableData.Find(f => f.FieldName.Equals(newFieldName));
            if (spreadableItem != null)
            {
                // The stored item is also raised so that its total is at least its cropping.
                spreadableItem.TotalAcres = Math.Max(spreadableItem.TotalAcres, spreadableItem.CroppingAcres);
                GridDataSource[e.RowIndex].TotalAcres = spreadableItem.TotalAcres;
                GridDataSource[e.RowIndex].CroppingAcres = spreadableItem.CroppingAcres;
            }
            // Repaints with the row's current flags. GetDifferences is not called here.
            ShowDifferences(control.Rows[e.RowIndex]);
        }
    }
}
