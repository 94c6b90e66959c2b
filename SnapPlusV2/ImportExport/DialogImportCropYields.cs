/*
 * Lets the user build, check and fix a table of harvest yields before handing it back, with rows
 * taken from an Excel sheet or from the list given to Init. Each sheet row becomes a
 * TCropYieldImport matched to a field, its crop plan and a primary or secondary A2809 crop, and is
 * added to GridDataSource, the bound list whose order must match the grid rows. ShowDifferences
 * recomputes snap yields and yield goals, then colors cells and sets each row's validRow flag.
 * Cell clicks and header right-clicks edit values through dialogs, and the import button closes
 * with OK only when every row is valid.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
using SnapPlusV2.Dialogs;
using SnapPlus.UI.CustomColumn;
using SnapPlus.Utility;
using SnapPlusV2.Properties;
using GetLookup = SnapPlus.GetLookup;
using Parsers = SnapPlus.Utility.Parsers;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlusV2.ImportExport
{
    /// <summary>
    /// The constructor only builds the controls. Init must run before the form is shown for the
    /// cropping button to have rows. GridDataSource exists only after the Load event, and every
    /// button handler depends on it.
    /// </summary>
    public class DialogImportCropYields : Form
    {
        /// <summary>
        /// Shortcut to the shared GetData instance, used for the field, crop plan and farmed-acre
        /// lookups throughout the form. Each use reads GetData.Data again.
        /// </summary>
        private static GetData Data => GetData.Data;
        /// <summary>
        /// Prefix for log and error text. SaveExcelToGrid and the cell click handler add their own
        /// method names after it.
        /// </summary>
        const string className = "DialogImportCropYields:: ";

        #region Fields and objects
        /// <summary>
        /// The one list behind the grid. Grid row indexes are used directly as indexes into it
        /// everywhere, so it must stay bound directly to the grid and in the same order as the grid
        /// rows. The Load handler creates it, and getResults returns its rows.
        /// </summary>
        public MySortableBindingList<TCropYieldImport> GridDataSource { get; set; }
        /// <summary>
        /// Each value is the zero-based position of a column in the Excel sheet: date in column 0,
        /// field name in 1, acres in 2, crop in 3, yield in 4 and units in 5. MAX equals 6 and is
        /// the fewest columns a sheet may have.
        /// </summary>
        public enum YieldGoalColumns {
            Undefined = -1,
            HarvestDate = 0,
            FieldName,
            HarvestAcres,
            HarvestCrop,
            HarvestYield,
            HarvestUnits,
            MAX,
        }

        /// <summary>
        /// The values index UnitsOfMeasure. Keep the two in the same order.
        /// </summary>
        public enum YieldGoalUnits
        {
            Undefined = 0,
            lbsAcre,
            cwtAcre,
            tonAcre,
            buAcre,
            /// <summary>
            /// MAX is 5, one past buAcre, and UnitsOfMeasure has no entry at that position. It can
            /// mark the end of the enum but cannot be used as an index into the list.
            /// </summary>
            MAX,
        }

        /// <summary>
        /// Indexed by YieldGoalUnits, so the order here must match that enum: Undefined is 0 and
        /// maps to "None", lbsAcre is 1 and maps to "lbs/acre", and so on. Reordering either one
        /// changes which text is written into HarvestUnits.
        /// </summary>
        List<string> UnitsOfMeasure = new List<string>()
        {
            "None", "lbs/acre", "cwt/acre", "ton/acre", "bu/acre"
        };
        /// <summary>
        /// Units offered by the multi-row units edit when none of the selected rows use bu/acre.
        /// </summary>
        List<string> conversionUnits = new List<string>()
        {
            "lbs/acre", "cwt/acre", "ton/acre"
        };
        /// <summary>
        /// Names offered by the field picker in the cell click handler. Filled in Load and refilled
        /// each time a spreadsheet is read, so the picker sees the field list as it stood at the
        /// last load.
        /// </summary>
        private List<string> FieldNames = new List<string>();
        private List<string> CropNames = new List<string>();
        private List<string> A2809Crops = new List<string>();

        /// <summary>
        /// All fields, loaded once in Load. The field picker looks up the chosen name here by exact
        /// match to get the field's ID and alphanumeric name.
        /// </summary>
        private List<Fields> theFields = new List<Fields>();
        /// <summary>
        /// Private copy of the rows passed to Init. The cropping button puts these same objects
        /// back into the grid as often as it is pressed.
        /// </summary>
        private List<TCropYieldImport> theCroppingData = new List<TCropYieldImport>();
        #endregion
        
        /// <summary>
        /// Only builds the controls and columns. The data lists stay empty until Init and the Load
        /// event have run.
        /// </summary>
        public DialogImportCropYields()
        {
            InitializeComponent();
        }
        #region Events and functions
        /// <summary>
        /// Keeps the crop list free of empty or "none" entries and of duplicates, then sorts it.
        /// The cropping rows are copied into a separate list, so a later Clear on the caller's list
        /// does not empty this dialog's copy.
        /// </summary>
        public void Init(List<TCropYieldImport> theList, List<string> theCrops)
        {
            // Clearing first means a repeated Init replaces the crop list instead of extending it.
            // The IndexOf test below is case-sensitive, so "Corn" and "corn" would both be kept.
            CropNames.Clear();
            foreach (string cp in theCrops)
            {
                if (Parsers.Data.isEmptyOrNone(cp)) continue; // Do not include 'none' crops.
                if (CropNames.IndexOf(cp) < 0) CropNames.Add(cp);
            }
            CropNames.Sort();

            // The same holds for the cropping rows: a second Init replaces the earlier set rather
            // than appending to it.
            theCroppingData.Clear();
            foreach (TCropYieldImport r in theList)
            {
                theCroppingData.Add(r);
            }
        }


        /// <summary>
        /// Applies the shared grid colors, then picks each header's font by the start of its header
        /// text. Example: "Harvest Yield Goal" is bold, "A2809 Crop name" is bold italic, "Snap
        /// Yield" is italic and "Crop Name" is regular. Load calls it after InitializeComponent so
        /// the columns already exist.
        /// </summary>
        private void setGridHeaders()
        {
            DataGridView control = dataGridViewImport;
            GridColors.SetGridColors(control);

            // Set the background color of the data import column headers.
            int nCols = control.ColumnCount;
            for (int cc = 0; cc < nCols; cc++)
            {
                // The prefix match is on the header text and is case-sensitive, so renaming a
                // column header changes its font.
                string cname = control.Columns[cc].HeaderText;
                if (cname.StartsWith("Harvest"))
                    dataGridViewImport.Columns[cc].HeaderCell.Style.Font =
                        new Font(dataGridViewImport.DefaultCellStyle.Font, FontStyle.Bold);
                else if (cname.StartsWith("A2809"))
                    dataGridViewImport.Columns[cc].HeaderCell.Style.Font =
                        new Font(dataGridViewImport.DefaultCellStyle.Font, FontStyle.Bold | FontStyle.Italic);
                else if (cname.StartsWith("Snap"))
                    dataGridViewImport.Columns[cc].HeaderCell.Style.Font =
                        new Font(dataGridViewImport.DefaultCellStyle.Font, FontStyle.Italic);
                else
                    dataGridViewImport.Columns[cc].HeaderCell.Style.Font =
                        new Font(dataGridViewImport.DefaultCellStyle.Font, FontStyle.Regular);
            }
        }


        /// <summary>
        /// Unhooks the grid from its list before a rebind or a rebuild of the list.
        /// AutoGenerateColumns stays off, so the designer columns and their DataPropertyName
        /// bindings are kept instead of columns generated from the row type.
        /// </summary>
        private void clearBindings(DataGridView control)
        {
            control.DataBindings.Clear();
            control.DataSource = null;
            control.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Load an import data grid
        /// </summary>
        /// <returns></returns>
        private bool BindImportGrid()
        {
            DataGridView control = dataGridViewImport;
            // Rebinding from scratch makes the grid pick up a list that was cleared, refilled or
            // first filled since the last bind.
            clearBindings(control);
            control.DataSource = GridDataSource;
            // Set again after binding, so only the designer columns are shown and no columns are
            // added for other row properties.
            control.AutoGenerateColumns = false;
            // The top-left header cell reads "ALL" stacked one letter per line. Clicking it
            // selects all cells.
            control.TopLeftHeaderCell.Value = "A\r\nL\r\nL" as string;
            control.TopLeftHeaderCell.ToolTipText = "Select all cells";
            // The result is always true, and the shown callers do not read it.
            return true;
        }


        /// <summary>
        /// File selection, load and validation in one step. An exception during loading is
        /// reported, the select button is enabled again, and the import button keeps its previous
        /// state.
        /// </summary>
        private void SelectImportFile()
        {
            int nRows = 0;
            try
            {
                // The file filter comes from the shared Excel helper. The starting folder is the
                // last import folder the user used.
                var filter = ExcelData.GetExcelFilter();
                string dir = Paths.MySnapPlusImportDir;
                string fullPath = "";
                string title = "Select a crop yield import Excel file";

                // OpenFile updates dir by reference to the folder the user browsed to. Saving it
                // back makes the next file dialog open in that folder.
                if (Parsers.Data.OpenFile(this, title, filter, ref dir, out fullPath) == DialogResult.OK)
                {
                    Paths.MySnapPlusImportDir = dir;
                    textBoxSelectedFile.Text = fullPath;
                    dataGridViewImport.Refresh();

                    string sLowerCase = fullPath.ToLower();
                    // Matching ".xls" also accepts ".xlsx", because one string contains the other.
                    // SaveExcelToGrid checks the extension again.
                    if ((sLowerCase.IndexOf(".xlsx") > 0) || (sLowerCase.IndexOf(".xls") > 0))
                    {
                        nRows = SaveExcelToGrid(fullPath);
                    }
                    else
                    {
                        MessageBox.Show(this, "File: " + fullPath + " is not a valid file extension for import.");
                    }
                }
                // Rebinding and recoloring run even when the dialog was cancelled, so the grid
                // always shows the current GridDataSource.
                BindImportGrid();
                ShowDifferences();
                dataGridViewImport.Refresh();
            }
            catch (Exception e)
            {
                TopMostMessageBox.Show(Location, e.Message);
                Syslog.Log.WriteEntry(e.Message, Syslog.Log.Error);
                buttonSelectFile.Enabled = true;
                return;
            }
            buttonSelectFile.Enabled = true;
            // Import can be pressed only when at least one row is loaded. buttonImport_Click
            // separately rejects rows with errors.
            buttonImport.Enabled = GridDataSource.Count > 0;
            // After a pass without exceptions, focus moves to the grid, so the user can go
            // straight to the loaded rows.
            dataGridViewImport.Focus();
        }

        /// <summary>
        /// Returns -1 for a wrong extension or a sheet with too few columns. Otherwise it returns
        /// the number of rows added to GridDataSource. All rows already in the grid are cleared
        /// first.
        /// </summary>
        private int SaveExcelToGrid(string fileName)
        {
            string methodName = className + " SaveExcelToGrid";
            // Stays -1 when the file is rejected before any row is read, for example for a wrong
            // extension or too few columns.
            int recsLoaded = -1;

            string errMsg = "";
            DataTable dataTable = new DataTable();
            // GetExtension keeps the leading dot, and the compare ignores case. Example:
            // "Yields.XLSX" gives ".XLSX", which matches ".xlsx".
            string ext = Path.GetExtension(fileName);
            if (ext.Equals(".xlsx", StringComparison.OrdinalIgnoreCase) ||
               ext.Equals(".xls", StringComparison.OrdinalIgnoreCase))
            {
                int sheet = 23;
                // The loader's rows are read in order below. Problems the loader collected are
                // logged and shown as a warning, but they do not stop the rows from being read.
                dataTable = ExcelData.FindAndLoadXLS(fileName, sheet);
                string excelProblems = ExcelData.GetExcellProblems();
                if (!string.IsNullOrWhiteSpace(excelProblems))
                {
                    Syslog.Log.WriteEntry(excelProblems, "ExcelData::FindAndLoadXLS", 0,
                        EventLogEntryType.Warning);
                    TopMostMessageBox.Show(Location, excelProblems);
                }
            }
            else return -1;

            // Every row read below uses column indexes up to HarvestUnits (5), so a narrower sheet
            // would throw on each row.
            if (dataTable.Columns.Count < (int)YieldGoalColumns.MAX)
            {
                errMsg = "Not a crop yield import file: Too few columns.";
                Syslog.Log.WriteEntry(errMsg, "SaveExcelToGrid", Syslog.Log.Warning);
                TopMostMessageBox.Show(Location, errMsg);
                return recsLoaded;
            }

            FieldNames.Clear();
            // The field names are fetched again through Data, so the picker list matches the
            // fields known at the time of this load.
            FieldNames = Data.fillFieldsList(Guid.Empty, true);

            // Clearing the bound list empties the grid before any new row is added. The earlier
            // grid rows are lost even if this file turns out to hold no usable rows.
            GridDataSource.Clear();
            dataGridViewImport.Refresh();

            // Stays true until at least one row reaches the grid. That way an all-header,
            // all-empty or all-future file ends with the "no data" message.
            bool errorsFound = true;
            int nRows = 0;
            int nEmpties = 0;
            foreach (DataRow r in dataTable.Rows)
            {
                try
                {
                    // Each cell is read as trimmed text. An empty cell holds DBNull, whose
                    // ToString gives an empty string, so it counts as blank in the tests below.
                    string _fn = r[(int)YieldGoalColumns.FieldName].ToString().Trim();
                    string _hd = r[(int)YieldGoalColumns.HarvestDate].ToString().Trim();
                    string _hc = r[(int)YieldGoalColumns.HarvestCrop].ToString().Trim();
                    string _ha = r[(int)YieldGoalColumns.HarvestAcres].ToString().Trim();
                    string _hy = r[(int)YieldGoalColumns.HarvestYield].ToString().Trim();
                    string _hu = r[(int)YieldGoalColumns.HarvestUnits].ToString().Trim();

                    // Any row where even one cell equals its column title is treated as a header
                    // row and skipped. This holds on any row, not only the first one.
                    if ((_fn.Equals("Field name", StringComparison.OrdinalIgnoreCase)) ||
                        (_hd.Equals("Harvest Date", StringComparison.OrdinalIgnoreCase)) ||
                        (_hc.Equals("Harvest Crop", StringComparison.OrdinalIgnoreCase)) ||
                        (_ha.Equals("Harvest Acres", StringComparison.OrdinalIgnoreCase)) ||
                        (_hy.Equals("Harvest Yield", StringComparison.OrdinalIgnoreCase)) ) continue; // Skip title

                    // The units cell is not checked, so a row that has only units is still treated
                    // as empty.
                    if (string.IsNullOrWhiteSpace(_fn) &&
                        string.IsNullOrWhiteSpace(_hd) &&
                        string.IsNullOrWhiteSpace(_hc) &&
                        string.IsNullOrWhiteSpace(_ha) &&
                        string.IsNullOrWhiteSpace(_hy))
                    {
                        nEmpties++;
                        continue; // Skip empty lines
                    }

                    DateTime _hdate = default(DateTime);
                    // A date that cannot be parsed becomes today. Rows dated after the current
                    // crop year are dropped without a message.
                    if (!DateTime.TryParse(_hd, out _hdate)) _hdate = DateTime.Now;
                    // The crop year comes from the shared parser, not from the row. Example: with
                    // crop year Y, a row dated in Y+1 is skipped and a row dated in Y-1 loads with
                    // CropYear Y-1.
                    int currentYear = Parsers.Data.getCropYear();
                    if (_hdate.Year > currentYear) continue;

                    // Each row that passes the checks above becomes one new object, so the rows
                    // read from a file are never the caller's objects.
                    TCropYieldImport obj = new TCropYieldImport();

                    // The order of these checks matters. Text containing "ton" wins over "lb",
                    // "bu" and "cwt". Text matching none of them stays lowercased as written, and
                    // validUnits will then be false.
                    _hu = _hu.ToLower();
                    // Example: "Tons/Acre" lowercases to "tons/acre", contains "ton" and becomes
                    // "ton/acre". "Bushels" contains "bu" and becomes "bu/acre". "kg/ha" matches
                    // none of the four and stays "kg/ha".
                    if(_hu.Contains("ton"))
                        _hu = UnitsOfMeasure[(int)YieldGoalUnits.tonAcre];
                    else if(_hu.Contains("lb"))
                        _hu = UnitsOfMeasure[(int)YieldGoalUnits.lbsAcre];
                    else if(_hu.Contains("bu"))
                        _hu = UnitsOfMeasure[(int)YieldGoalUnits.buAcre];
                    else if(_hu.Contains("cwt"))
                        _hu = UnitsOfMeasure[(int)YieldGoalUnits.cwtAcre];

                    // The result's ID is read directly, and an empty ID is how an unknown name is
                    // detected below.
                    Fields theField = Data.getFieldByName(Guid.Empty, _fn);
                    // An unknown field keeps the typed name for sorting. FieldID stays empty, and
                    // that empty ID is what marks the row invalid.
                    if (theField.ID.Equals(Guid.Empty)) obj.FieldNameAlphaNumeric = _fn; // invalid field name
                    else obj.FieldNameAlphaNumeric = theField.AlphaNumericName;

                    obj.FieldID = theField.ID;
                    obj.FieldName = _fn;
                    // Stored as yyyy-MM-dd text, so sorting the date column as text also orders
                    // the rows by date.
                    obj.HarvestDate = _hdate.ToString("yyyy-MM-dd");
                    obj.HarvestCropName = _hc;
                    obj.HarvestUnits = _hu;
                    // CropYear comes from the harvest date, not from the current crop year. It
                    // decides which plan is fetched below and which year the A2809 lookups use.
                    obj.CropYear = _hdate.Year;

                    // Match the field name, or not:
                    obj.validFieldName = !(theField.ID.Equals(Guid.Empty));
                    if (obj.validFieldName)
                    {
                        // Compare to the crop name planned
                        CropYears theCropYear = Data.getCropYear(theField.farmID, theField.ID, _hdate.Year);
                        obj.validCropName = !theCropYear.ID.Equals(Guid.Empty);
                        obj.CropName = theCropYear.CropName;
                        obj.YieldGoal = theCropYear.YieldGoal;
                        // A case-insensitive match is copied back with the plan's spelling. Later
                        // exact comparisons then agree with it.
                        obj.sameCropName = theCropYear.CropName.Equals(obj.HarvestCropName, // Match values for now
                                StringComparison.OrdinalIgnoreCase);
                        if (obj.sameCropName) obj.HarvestCropName = theCropYear.CropName;
                    }

                    double val = 0;
                    // A value that cannot be parsed leaves HarvestArea or HarvestYield at the
                    // object's default.
                    if (double.TryParse(_ha, out val)) obj.HarvestArea = val;
                    if (double.TryParse(_hy, out val)) obj.HarvestYield = val;
                    // CroppingAcres fills the Farmed acres column. It is also the upper limit of
                    // the acres editor in the cell click handler, unless the harvested area is
                    // larger.
                    obj.CroppingAcres = Data.getFarmedAcres(theField);
                    
                    // The A2809 crops are looked up from the planned crop name, not from the
                    // harvest crop name in the file. An unknown field therefore looks up an empty
                    // crop name.
                    string _a2809_1 = GetLookup.Data.getA2809Crop(obj.CropName, obj.CropYear, 1); // Primary A2809Crop
                    // Position 1 asks for the primary A2809 crop and position 2 for the secondary.
                    // The yield-goal units of each then decide which one the row uses.
                    string _a2809_2 = GetLookup.Data.getA2809Crop(obj.CropName, obj.CropYear, 2); // A2809Crop2
                    string _units_1 = GetLookup.Data.getCropData_YieldGoalUnits2013(_a2809_1);
                    string _units_2 = GetLookup.Data.getCropData_YieldGoalUnits2013(_a2809_2);

                    // Check on yield goal units
                    if (Parsers.Data.isEmptyOrNone( _units_1))
                    {
                        // A message box appears for each such row while the file loads, so a file
                        // with many unplanned rows shows one box per row. The row is still added
                        // to the grid.
                        MessageBox.Show(this, "Invalid crop name in "+ obj.CropYear.ToString() + ": " + obj.CropName);
                    }

                    // SnapA2809Crops and SnapA2809Units are parallel lists: units entry i belongs
                    // to crop entry i. The primary is always at position 0, and the secondary is
                    // added only when it is neither empty nor "none".
                    obj.SnapA2809Crops.Clear();
                    obj.SnapA2809Crops.Add(_a2809_1);
                    obj.SnapA2809Units.Clear();
                    obj.SnapA2809Units.Add(_units_1);
                    if (!Parsers.Data.isEmptyOrNone(_a2809_2))
                    {
                        obj.SnapA2809Crops.Add(_a2809_2);
                        obj.SnapA2809Units.Add(_units_2);
                    }

                    obj.SnapA2809Crop = obj.SnapA2809Crops[0];
                    obj.SnapUnits = obj.SnapA2809Units[0];

                    // The secondary A2809 crop is chosen only when its units match the file and
                    // the primary's units do not. Example: the primary is in ton/acre, the
                    // secondary in bu/acre, and the file says bu/acre, so the secondary is used.
                    // In every other case the primary is kept.
                    if (obj.SnapA2809Crops.Count > 1)
                    {
                        if (  (!_units_1.Equals(obj.HarvestUnits))  && // default A2809Crop NOT the same as HarvestUnits
                            (_units_2.Equals(obj.HarvestUnits)) ) // default A2809Crop2 the same as HarvestUnits
                        {
                            obj.SnapA2809Crop = obj.SnapA2809Crops[1];
                            obj.SnapUnits = obj.SnapA2809Units[1];
                        }
                        // All other cases use the primary A2809Crop
                    }

                    // The units compare ignores case. On a match the system spelling is stored, so
                    // later exact Equals checks succeed.
                    obj.validUnits = obj.HarvestUnits.Equals(obj.SnapUnits, StringComparison.OrdinalIgnoreCase);
                    if (obj.validUnits)
                    {
                        // Set harvest units to exactly the same as the system units
                        // if match under different case.
                        obj.HarvestUnits = obj.SnapUnits;
                    }

                    // Computed from HarvestYield and HarvestArea, which are both set just above,
                    // so the acre scaling uses this row's file values.
                    obj.SnapYield = getSnapYield(obj);

                    errorsFound = false;
                    GridDataSource.Add(obj);
                }
                catch (Exception e)
                {
                    // Counts rows that threw, not rows with warnings. Each failure also shows its
                    // own message box.
                    nRows++;
                    // errMsg keeps only the most recent failure. That text is appended to the
                    // summary messages after the loop.
                    errMsg = "Error in crop yield import data: " + e.Message;
                    Syslog.Log.WriteEntry(errMsg, methodName, Syslog.Log.Warning);
                    TopMostMessageBox.Show(Location, errMsg);
                }
                // Updated on every pass, so the count is correct after the last row even when that
                // row threw.
                recsLoaded = GridDataSource.Count;
            }
            if (errorsFound)
            {
                errMsg = "The selected import file has no data.\r\n\r\n" + errMsg;
                Syslog.Log.WriteEntry(errMsg, "Bad import data", Syslog.Log.Warning);
                TopMostMessageBox.Show(Location, errMsg);
            }
            else if(nRows > (dataTable.Rows.Count) / 2)
            {
                errMsg = nRows.ToString() + " rows have more than 2 errors. Crop yeild data must be on the worksheet named 'Sheet1 or Import data' of the excel file." +
                    "\r\n\r\n" + errMsg;
                Syslog.Log.WriteEntry(errMsg, "Bad import data", Syslog.Log.Warning);
                TopMostMessageBox.Show(Location, errMsg);
            }
            // Releases the table once every row has been copied into row objects.
            dataTable.Dispose();
            // Rows skipped by continue jump past the count update, but they add nothing to the
            // list, so the value still equals GridDataSource.Count. When every row is skipped, the
            // result stays -1.
            return recsLoaded;
        }

        /// <summary>
        /// Recomputes one row's yield goal before recoloring it, for use after a single-cell edit.
        /// </summary>
        private void ShowDifferences(int row)
        {
            DataGridView control = dataGridViewImport;
            // Runs first because the coloring below reads validYield, which RefreshHarvestYield
            // sets from the freshly computed snap yield.
            RefreshHarvestYield(control, row, true);
            ShowDifferences(control.Rows[row]);
        }
        /// <summary>
        /// Colors one row and derives its validRow flag from those colors. A cell counts as good
        /// only when its color is the row's alternating background. Orange marks a missing match,
        /// yellow a mismatch, red a multi-crop conflict, and any of them makes the row invalid.
        /// </summary>
        private void ShowDifferences(DataGridViewRow row)
        {
            // The colors are compared with Equals further down, so a cell passes only when its
            // color is exactly the row's grid color. Any other shade counts as a failed cell.
            Color rowEvenColor = GridColors.RowEvenColor;
            Color rowOddColor = GridColors.RowOddColor;
            Color goodColor = Color.White;
            Color warningColor = Color.Orange;
            Color normalColor = Color.Yellow;
            Color errorColor = Color.Red;

            // Set alternating colors
            if (SnapMath.IsEven(row.Index)) goodColor = rowEvenColor;
            else goodColor = rowOddColor;

            // Assumes grid row order matches GridDataSource order. That holds while the grid is
            // bound directly to the list.
            TCropYieldImport obj = GridDataSource[(int)row.Index];

            // Clear the cell backgrounds
            row.Cells[ColumnFieldName.Index].Style.BackColor = goodColor;
            row.Cells[ColumnCropName.Index].Style.BackColor = goodColor;
            row.Cells[HarvestYield.Index].Style.BackColor = goodColor;
            row.Cells[HarvestCrop.Index].Style.BackColor = goodColor;

            // Field name: orange when the row's field was not found, or when no field was ever
            // picked for an added row.
            int cell = ColumnFieldName.Index;
            if (obj.validFieldName)
            {
                row.Cells[cell].Style.BackColor = goodColor;
            }
            else row.Cells[cell].Style.BackColor = warningColor;

            // Crop name: good only when a plan exists and its crop matches the harvest crop. A
            // plan with a different crop gives yellow, and no plan gives orange.
            cell = ColumnCropName.Index;
            if (obj.validCropName)
            {
                if (obj.sameCropName)
                    row.Cells[cell].Style.BackColor = goodColor;
                else
                    row.Cells[cell].Style.BackColor = normalColor;
            }
            else row.Cells[cell].Style.BackColor = warningColor;
            obj.validRow &= row.Cells[cell].Style.BackColor.Equals(goodColor);

            // Yield: when the snap yield falls in no yield-goal range, both the yield cell and the
            // yield-goal cell turn orange and get the tooltip. When it does fall in a range, the
            // tooltip is cleared.
            cell = HarvestYield.Index;
            if (obj.validYield)
            {
                row.Cells[cell].Style.BackColor = goodColor;
                row.Cells[cell].ToolTipText = "";
                cell = HarvestYieldGoal.Index;
                row.Cells[cell].Style.BackColor = goodColor;
            }
            else
            {
                row.Cells[cell].Style.BackColor = warningColor;
                row.Cells[cell].ToolTipText = "Not a standard crop yield.";
                cell = HarvestYieldGoal.Index;
                row.Cells[cell].Style.BackColor = warningColor;
            }
            obj.validRow &= row.Cells[cell].Style.BackColor.Equals(goodColor);

            // Warn of multi-crop conflicts
            List<TCropYieldImport> sameFields =
                GridDataSource.ToList().FindAll(f => f.FieldID.Equals(obj.FieldID));
            // The crop comparison here is exact and case-sensitive. "Corn" and "corn" on the same
            // field would count as different crops.
            List<TCropYieldImport> multiCrops = // Same field with different crop names...
                GridDataSource.ToList().FindAll(f => (f.FieldID.Equals(obj.FieldID)) &&
                !f.HarvestCropName.Equals(obj.HarvestCropName));

            // A different crop on the same field is an error shown in red. Two or more rows of the
            // same crop on one field only get a yellow note on the yield cell, but that still
            // fails validation.
            if (multiCrops.Count > 0)
            {
                cell = HarvestCrop.Index;
                row.Cells[cell].Style.BackColor = errorColor;
                row.Cells[cell].ToolTipText = "Only one crop per field may be imported.\r\n" +
                    "If a dual crop, import in a different excel file.\r\n" +
                    "Delete the inappropriate crop rows before importing.";
            }
            else if (sameFields.Count > 1)
            {
                cell = HarvestYield.Index;
                row.Cells[cell].Style.BackColor = normalColor;
                row.Cells[cell].ToolTipText = "Yields for the same field should be combined into the latest Havest Date.\r\nDelete the other rows before importing.";
            }


            // The overall flag is recomputed from this point. Only the color tests below decide
            // the row's validity.
            obj.validRow = true; // Overall test

            obj.validRow &= row.Cells[ColumnFieldName.Index].Style.BackColor.Equals(goodColor);
            obj.validRow &= row.Cells[ColumnCropName.Index].Style.BackColor.Equals(goodColor);
            obj.validRow &= row.Cells[HarvestCrop.Index].Style.BackColor.Equals(goodColor);
            obj.validRow &= row.Cells[HarvestYield.Index].Style.BackColor.Equals(goodColor);

            // Units are checked last. A yellow units cell fails the row just like the other cells.
            cell = HarvestUnits.Index;
            if (obj.validUnits) row.Cells[cell].Style.BackColor = goodColor;
            else row.Cells[cell].Style.BackColor = normalColor;
            obj.validRow &= row.Cells[cell].Style.BackColor.Equals(goodColor);

        }

        /// <summary>
        /// Recomputes yield goals and colors for every row. Call it after any change that adds,
        /// removes or reorders rows.
        /// </summary>
        private void ShowDifferences()
        {
            DataGridView control = dataGridViewImport;
            // With no grid rows there is nothing to color, and reading Rows[ii] below would throw.
            if (control.Rows.Count == 0) return;
            // Yields are refreshed for all rows before any row is colored, so each row's
            // validYield is current when its colors are chosen.
            RefreshHarvestYields();
            // The loop runs over GridDataSource.Count but indexes grid rows, so it relies on the
            // list and the grid having the same number of rows.
            for (int ii = 0; ii < GridDataSource.Count; ii++)
            {
                DataGridViewRow row = control.Rows[ii];
                ShowDifferences(row);
            }
            control.Refresh();
        }

        /// <summary>
        /// Recomputes the snap yield and yield goal of every row without repainting after each one,
        /// then repaints the grid once at the end.
        /// </summary>
        private void RefreshHarvestYields()
        {
            DataGridView control = dataGridViewImport;
            for (int rr = 0; rr < GridDataSource.Count; rr++)
            {
                RefreshHarvestYield(control, rr, false);
            }
            control.Refresh();
        }

        /// <summary>
        /// Looks up the yield-goal range that contains the snap yield. Only an exact range hit sets
        /// validYield. A best-fit range is shown just as a hint, and "na" appears when there is
        /// none.
        /// </summary>
        private void RefreshHarvestYield(DataGridView control, int rr, bool refresh)
        {
            // Out-of-range rows are ignored, so callers may pass stale indexes after deletions.
            if (!GridControl.isValidGridRowColunm(control, rr, 0, GridDataSource.Count))
                return;
            // A second bound check against the grid's own row count, for a moment when the list
            // and the grid differ in length.
            if (rr >= control.Rows.Count) return;
            TCropYieldImport obj = GridDataSource[rr];
            // Recomputed here, so an acre or yield edit takes effect before the range lookup.
            obj.SnapYield = getSnapYield(obj);

            // The lookup is keyed by the row's chosen A2809 crop and its snap yield, not its
            // harvest yield. A null result means no range holds that value.
            CropData_YieldGoals2013 yieldGoal =
                GetLookup.Data.getCropData_YieldGoals2013(obj.SnapA2809Crop, obj.SnapYield);
            obj.validYield = (yieldGoal != null);
            if (obj.validYield) obj.HarvestYieldGoal = yieldGoal.YieldGoal;
            else
            {
                yieldGoal = GetLookup.Data.getCropData_YieldGoalsBestFit(obj.SnapA2809Crop, obj.SnapYield);
                if(yieldGoal == null) obj.HarvestYieldGoal = "na";
                else obj.HarvestYieldGoal = yieldGoal.YieldGoal;
            }
            // Written to both the object and the grid cell, so the new text shows even before the
            // binding refreshes the row.
            control.Rows[rr].Cells[HarvestYieldGoal.Index].Value = obj.HarvestYieldGoal;
            if (refresh) control.Refresh();
        }

        /// <summary>
        /// Convert the imported yield to a SNAP yield by 
        /// adjusting the total yield to the cropping area
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private double getSnapYield(TCropYieldImport obj)
        {
            // Example: 150 harvested on 40 acres of a field with 50 farmed acres gives a ratio of
            // 0.8 and a result of 120.0. With zero or negative farmed acres, the yield is only
            // rounded.
            double theYield = obj.HarvestYield;
            double theAcres = Data.getFarmedAcres(obj.FieldID);
            if (theAcres > 0) // Adjust the yield to the cropping acres for the field
            {
                double ratio = obj.HarvestArea / theAcres;
                double diff = Math.Abs(1 - ratio);

                theYield *= ratio;
            }
            // Rounded to one decimal, with halves going away from zero, so 12.25 becomes 12.3.
            return Math.Round(theYield, 1, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Get the ranges of low and high yields that can be validated
        /// Yields can be adjusted to the planned cropping area if more than one crop
        /// has been planted.
        /// </summary>
        /// <param name="A2809Crop"></param>
        /// <param name="theLow"></param>
        /// <param name="theHigh"></param>
        /// <returns></returns>
        private string getYieldsLowHigh(string A2809Crop, ref double theLow, ref double theHigh)
        {
            List<CropData_YieldGoals2013> yields =
                new List<CropData_YieldGoals2013>();

            // The first range's Low and the last range's High are taken as the bounds of the whole
            // table.
            yields = GetLookup.Data.getCropData_YieldGoals2013(A2809Crop);
            int lastRange = yields.Count - 1;
            // An empty table leaves the incoming low and high unchanged, and the returned text is
            // built from them alone.
            if (lastRange >= 0)
            {
                // Example: selected yields 3 to 9 and a table from 2 to 8 widen to 2 and 9. Both
                // ref values are changed, and the text "2 to 9" is returned.
                theLow = Math.Min(theLow, yields[0].Low);
                theHigh = Math.Max(theHigh, yields[lastRange].High);
            }
            return theLow.ToString() + " to " +theHigh.ToString();
        }

        /// <summary>
        /// Edit the selected cells in the grids with a multi-celled edit
        /// </summary>
        /// <param name="control"></param>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        private bool multiEdit(DataGridView control, int columnIndex)
        {
            // Right-click edit of one column across all selected rows. Each branch opens one
            // dialog and writes its result into both the grid cells and the matching
            // GridDataSource rows. Cancelling any dialog leaves the rows unchanged.
            bool retVal = false;
            // A negative column index or one past the last column returns false at once.
            if ((columnIndex < 0) || (!(columnIndex < control.Columns.Count))) return retVal;
            // Only two columns are active.
            if ((!columnIndex.Equals(HarvestDate.Index)) &&
                (!columnIndex.Equals(HarvestYield.Index)) )
            {
                MessageBox.Show(this, "Only the Harvest Date and Harvest Yield columns are available for multi-row editing.");
                return retVal;
            }
            if (columnIndex.Equals(HarvestUnits.Index)) return retVal; // Disabled

            if (control.GetCellCount(DataGridViewElementStates.Selected) < 1) return retVal;
            // Assumes the grid has at least one row. The column header click handler returns early
            // when it is empty.
            DataGridViewCell _currCell = control.Rows[0].Cells[0]; // set a default at cell 0,0
            // The current cell is remembered so it can be set again after the edit, which redraws
            // the current row.
            if (control.CurrentCell != null) _currCell = control.CurrentCell; // Set the default for restore later
            List<DataGridViewCell> theCells = new List<DataGridViewCell>();
            List<DataGridViewCell> theDates = new List<DataGridViewCell>();
            List<DataGridViewCell> theValues = new List<DataGridViewCell>();
            List<DataGridViewCell> theUnits = new List<DataGridViewCell>();
            List<DataGridViewCell> theOthers = new List<DataGridViewCell>();

            // SetupMultiEdit fills theCells and theOthers from the selection and returns a list of
            // row indexes. An empty returned list stops the edit further down.
            List<int> r_selectedCells = SnapPlus.Utility.Controls.SetupMultiEdit(control, columnIndex,
                out theCells, out theOthers);

            string newDate = "";
            // -1 means no yield has been taken yet. The first selected yield met becomes the
            // default shown in the input box.
            double newVal = -1;
            string newUnits = "";
            List<int> subjects = new List<int>(); // grid row indices
            // When SetupMultiEdit returns no other cells, each selected row adds a placeholder
            // here. This keeps the count check below from ending the edit.
            bool newOther = (theOthers.Count == 0);

            int nHarvestUnits = 0;
            int nHarvestUnitsSelected = 0;
            int nSnapUnits = 0;
            // Each selected cell adds its row to subjects once. A cell counts for the date or
            // yield edit only when it lies in the column that was clicked.
            foreach (DataGridViewCell cell in theCells)
            {
                int cc = cell.ColumnIndex; // Current column index--may differ from columnIndex
                int rr = cell.RowIndex;
                // Negative row indexes belong to header cells and are skipped.
                if (rr < 0) continue;
                if (subjects.IndexOf(rr) < 0) subjects.Add(rr);
                if (newOther) theOthers.Add(control.Rows[rr].Cells[columnIndex]); // Dummy to force args empty

                if (columnIndex == HarvestDate.Index && cc == HarvestDate.Index)
                {
                    theDates.Add(control.Rows[rr].Cells[columnIndex]);
                    if (string.IsNullOrEmpty(newDate))
                        newDate = GridDataSource[rr].HarvestDate;
                }
                else if (columnIndex == HarvestYield.Index && cc == HarvestYield.Index)
                {
                    theValues.Add(control.Rows[rr].Cells[columnIndex]);
                    if (newVal < 0)
                        newVal = GridDataSource[rr].HarvestYield;

                }
                else if (columnIndex == HarvestUnits.Index && cc == HarvestUnits.Index)
                {
                    string oldHunits;
                    GridControl.getCellValueString(control.Rows[rr].Cells[HarvestUnits.Index], "", out oldHunits);
                    string sunits;
                    GridControl.getCellValueString(control.Rows[rr].Cells[SnapUnits.Index], "", out sunits);

                    // Rows already in bu/acre on both sides are skipped.
                    if (sunits.Equals(UnitsOfMeasure[(int)YieldGoalUnits.buAcre]) &&
                        sunits.Equals(oldHunits)) continue; // Cannot change bu/acre correctly from snapUnits
                    if (oldHunits.Equals(UnitsOfMeasure[(int)YieldGoalUnits.buAcre]))
                        nHarvestUnits++;
                    else nHarvestUnitsSelected++;
                    if (sunits.Equals(UnitsOfMeasure[(int)YieldGoalUnits.buAcre]))
                        nSnapUnits++;

                    theUnits.Add(control.Rows[rr].Cells[columnIndex]);
                    if (string.IsNullOrEmpty(newUnits))
                        newUnits = GridDataSource[rr].HarvestUnits;
                }
            }
            if (theOthers.Count == 0) return retVal;

            // Sorted by row index, so the yield loop over theOthers below and the writes run from
            // the top row down.
            theOthers = theOthers.OrderBy(r => r.RowIndex).ToList<DataGridViewCell>();
            theDates = theDates.OrderBy(r => r.RowIndex).ToList<DataGridViewCell>();
            theValues = theValues.OrderBy(r => r.RowIndex).ToList<DataGridViewCell>();
            subjects.Sort();
            // Do the edit
            if (r_selectedCells.Count == 0)
            {
                MessageBox.Show(this, "No rows have been selected.");
                return retVal;
            }

            // The first selected date is proposed as the default. Cancelling leaves every cell
            // unchanged.
            if (columnIndex.Equals(HarvestDate.Index))
            {
                DialogDatePicker theDialog = new DialogDatePicker();
                theDialog.Init("Set harvest date", "Select date: ", newDate);

                if (theDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // An empty result from the picker changes nothing, even after OK.
                    newDate = theDialog.getDateTimeAsString("yyyy-MM-dd");
                    if (!string.IsNullOrWhiteSpace(newDate))
                    {
                        foreach (var dc in theDates)
                        {
                            // Every column is read-only, so setting the cell value from code,
                            // together with the object, is how the date changes here.
                            dc.Value = newDate; // Set the grid cell value
                            GridDataSource[dc.RowIndex].HarvestDate = newDate;
                        }
                    }
                }
            }
            else if (columnIndex.Equals(HarvestUnits.Index))
            {
                int count = theUnits.Count;
                if(count == 0)
                {
                    return true;
                }

                List<string> units = new List<string>();
                // bu/acre can be set only when every selected row's snap units are bu/acre. A
                // mixed selection is refused.
                if (nSnapUnits > 0)
                {
                    if(!count.Equals(nSnapUnits))
                    {
                        MessageBox.Show(this, "All of the SnapUnits must be bu/acre to set the harvest units to bu/acre.");
                        return retVal;
                    }
                    newUnits = UnitsOfMeasure[(int)YieldGoalUnits.buAcre];
                    units.Add(newUnits);
                }
                else
                {
                    // units refers to the conversionUnits list itself, not to a copy of it.
                    units = conversionUnits;
                    // ton/acre is offered as the default when no selected row gave units.
                    if (string.IsNullOrWhiteSpace(newUnits)) newUnits = UnitsOfMeasure[(int)YieldGoalUnits.tonAcre];
                }

                // Nothing to change when every selected row is already in bu/acre.
                if (count.Equals(nSnapUnits))
                {
                    if (nSnapUnits.Equals(nHarvestUnits)) return retVal;
                }

                // The combo box lists only the allowed units, with the first selected row's units
                // as the default.
                DialogComboBox theDialog = new DialogComboBox("Harvest units of measure", "Select units: ", newUnits, units, false);
                if (theDialog.ShowDialog(this) == DialogResult.OK)
                {
                    newUnits = theDialog.getResult();
                    foreach (var dc in theUnits)
                    {
                        dc.Value = newUnits; // Set the grid cell new value
                        GridDataSource[dc.RowIndex].HarvestUnits = newUnits;

                        // Update the converted yield
                        int rr = dc.RowIndex;
                        double snapYield = getSnapYield(GridDataSource[rr]);
                        control.Rows[rr].Cells[SnapYield.Index].Value = snapYield;
                        GridDataSource[rr].SnapYield = snapYield;
                    }
                }
            }
            else if (columnIndex.Equals(HarvestYield.Index))
            {
                // Yields can be edited together only when all selected rows share the crop, the
                // A2809 crop and the units. That way one range and one unit label apply to all of
                // them.
                bool filterSameCrop = true;
                bool sameCrop = true;
                string newCrop = "";
                string newA2809Crop = "";
                string newYieldUnits = "";
                // Starting at the extremes means the first row sets both values. The smallest and
                // largest selected yields then become the input limits.
                double newValMin = double.MaxValue;
                double newValMax = double.MinValue;
                foreach (var dc in theOthers)
                {
                    int rr = dc.RowIndex;
                    // newVal is still negative here only when no yield was taken in the earlier
                    // loop.
                    if (newVal < 0) newVal = GridDataSource[rr].HarvestYield;

                    if (string.IsNullOrWhiteSpace(newYieldUnits))
                        newYieldUnits = GridDataSource[rr].HarvestUnits;
                    if (!GridDataSource[rr].HarvestUnits.Equals(newYieldUnits)) sameCrop = false;

                    if (string.IsNullOrWhiteSpace(newCrop))
                        newCrop = GridDataSource[rr].CropName;
                    if (!GridDataSource[rr].CropName.Equals(newCrop)) sameCrop = false;

                    if (string.IsNullOrWhiteSpace(newA2809Crop))
                        newA2809Crop = GridDataSource[rr].SnapA2809Crop;
                    if (!GridDataSource[rr].SnapA2809Crop.Equals(newA2809Crop)) sameCrop = false;

                    newValMin = Math.Min(newValMin, GridDataSource[rr].HarvestYield);
                    newValMax = Math.Max(newValMax, GridDataSource[rr].HarvestYield);
                }
                if (filterSameCrop)
                {
                    if (!sameCrop)
                    {
                        MessageBox.Show(this, "All of the selected rows must have the same crop, A2809 crop and yield units.");
                        return retVal;
                    }
                }

                // The allowed input range is widened to cover both the selected values and the
                // crop's table.
                string yieldsLowHigh = getYieldsLowHigh(newA2809Crop, ref newValMin, ref newValMax);

                // Example: selected yields 4.5 and 6, a table from 3 to 8 and units "ton/acre"
                // give the prompt "Set the harvest yield for 3 to 8 ton/acre", with limits 3 and
                // 8.
                DialogInputBox theDialog = new DialogInputBox(
                    "Set the harvest yield for \r\n\r\n" + 
                    yieldsLowHigh + " " + newYieldUnits,
                        newVal.ToString(), newValMin, newValMax);
                if (theDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // One value is written to every selected yield cell. The dialog has limited it
                    // to the widened range computed above.
                    newVal = theDialog.getDoubleValue();
                    // Only cells in the yield column are written. After each write, the snap yield
                    // and yield goal are recomputed for that row.
                    foreach (DataGridViewCell dc in theValues)
                    {
                        dc.Value = newVal; // Set the grid cell new value
                        int rr = dc.RowIndex;
                        GridDataSource[rr].HarvestYield = newVal;

                        // Update the converted yield
                        double snapYield = getSnapYield(GridDataSource[rr]);
                        control.Rows[rr].Cells[SnapYield.Index].Value = snapYield;
                        GridDataSource[rr].SnapYield = snapYield;
                        RefreshHarvestYield(control, rr, false);
                    }
                    control.Refresh();

                }
            }

            int oldCurrRow = r_selectedCells[0];
            try
            {
                // Reset the current cell and row as an artificial refresh.
                control.CurrentCell = null;
                control.CurrentCell = _currCell;
            }
            catch(Exception e)
            {
                // A failure while restoring the current cell is only logged. The values already
                // written stay in place.
                Syslog.Log.WriteEntry(e.Message, "UserControlCropping::multiEdit()",
                    Syslog.Log.Error);
            }

            // retVal stays false on every path that reaches this line. Only the units branch with
            // nothing to change returns true.
            return retVal;
        }


        /// <summary>
        /// A left click on a header toggles the sort. The last direction is kept in the column's
        /// Tag. On a column's first click Tag is null, which gives Descending, and the toggle below
        /// flips it, so the first sort is ascending.
        /// </summary>
        private void sortGrid(DataGridView control, int columnIndex)
        {
            // A grid with fewer than two rows has nothing to reorder, and the rows are left as
            // they are.
            if (!(control.Rows.Count > 1)) return;

            int i = columnIndex;
            if (i < 0) return;
            string name = control.Columns[i].Name;
            if (control.Columns[i].SortMode.Equals(DataGridViewColumnSortMode.NotSortable))
            {
                MessageBox.Show(this, name + " is not a sortable column");
                return;
            }
            // The visible field name column sorts through the hidden alphanumeric column. The sort
            // arrow is still drawn on the clicked column.
            if(i == ColumnFieldName.Index)
            {
                // The hidden column is made sortable on each click because it is the column passed
                // to Sort below.
                i = FieldNameAlphaNumeric.Index;
                control.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic; // Hide column, so enable
            }
          
            try
            {
                SortOrder sort = SortOrder.None;
                if (control.Columns[i].SortMode == DataGridViewColumnSortMode.Automatic)
                {
                    SnapPlus.Utility.Controls.setWaitCursor();

                    if (control.Columns[i].Tag == null) sort = SortOrder.Descending;
                    else if (control.Columns[i].Tag.Equals(SortOrder.Ascending))
                        sort = SortOrder.Ascending;
                    else sort = SortOrder.Descending;
                    // The clicked column is the sorted column except for the field name, and the
                    // field name has its own test, so this flip happens on every click. Example:
                    // the first click reads a null Tag, gives Descending, flips to Ascending and
                    // stores Ascending. The next click flips to Descending.
                    if ((columnIndex == i) || // Taged and the same as last clicked header
                        (i == FieldNameAlphaNumeric.Index) ) // header clicked was the FieldName
                    {
                        if (sort == SortOrder.Ascending)
                            sort = SortOrder.Descending;
                        else sort = SortOrder.Ascending;
                    }

                    switch (sort)
                    {
                        case SortOrder.Ascending:
                            // Sorting goes through the bound list. The glyph is drawn on the
                            // clicked header, which differs from the sorted column only for the
                            // field name.
                            control.Sort(control.Columns[i], ListSortDirection.Ascending);
                            control.Columns[columnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                            break;
                        case SortOrder.Descending:
                            control.Sort(control.Columns[i], ListSortDirection.Descending);
                            control.Columns[columnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                            break;
                        case SortOrder.None:
                            break;
                    }
                }
                // The Tag records the direction just applied. A column whose SortMode is not
                // Automatic stores None.
                control.Columns[i].Tag = sort;
            }
            catch (Exception e)
            {
                Syslog.Log.WriteEntry(e.Message, control.Name + "sortGrid()", Syslog.Log.Error);
            }

            // The cursor is restored even after a logged failure, because the catch does not
            // return.
            SnapPlus.Utility.Controls.restoreDefaultCursor();

            // Sorting reorders rows, so the colors must be recomputed for their new positions.
            ShowDifferences();
        }

        /*********************** Control events **************************/

        public List<TCropYieldImport> getResults()
        {
            // A new list holding the same row objects, so the caller sees every edit made here.
            // When the dialog closed with OK, each row passed its last validity check.
            return GridDataSource.ToList<TCropYieldImport>();
        }

        private void DialogImportCropYields_Load(object sender, EventArgs e)
        {
            // When the screen is narrower than the form, the form is shrunk to 95% of the screen
            // width.
            int screenDimension = 0;
            // Example: a form 1220 wide on a screen with a usable width of 1024 becomes 972 wide,
            // since 1024 × 0.95 is 972.8 and the cast drops the fraction.
            int maxWidth = Parsers.Data.getScreenDimensions(out screenDimension);
            if (maxWidth < Width) Width = (int)(maxWidth * 0.95);

            // GridDataSource must exist before any button handler runs. All of them use it without
            // a null check.
            GridDataSource = new MySortableBindingList<TCropYieldImport>();
            setGridHeaders(); // Need colors for the headers
            // Fields are loaded once, with an empty ID argument, for the field picker's lookups by
            // name.
            theFields = Data.getFields(Guid.Empty);
            FieldNames = Data.fillFieldsList(Guid.Empty, true);

            // Attached here rather than in the designer, after GridDataSource is created, because
            // the handler reads GridDataSource.Count on every paint.
            dataGridViewImport.CellPainting += dataGridViewImport_CellPainting;
            // The ellipsis button is parented to the grid so its position can be given in grid
            // cell coordinates.
            buttonEllipseYields.Parent = dataGridViewImport;
        }

        /***********************************************************************/
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            // Runs the whole select, load, bind and color sequence. Errors are reported inside
            // SelectImportFile.
            SelectImportFile();
        }

        /// <summary>
        /// Replaces the grid contents with the rows passed to Init and clears the file name. The
        /// same objects are added, so edits here change them in the caller's list.
        /// </summary>
        private void buttonImportCropping_Click(object sender, EventArgs e)
        {
            textBoxSelectedFile.Text = "";
            buttonSelectFile.Enabled = true;
            // The grid is unbound before the list is rebuilt, so it does not react to each Add,
            // and is bound again once the list is full.
            clearBindings(dataGridViewImport);
            GridDataSource.Clear();
            foreach (TCropYieldImport tcy in theCroppingData) GridDataSource.Add(tcy);

            BindImportGrid();
            ShowDifferences();
            dataGridViewImport.Refresh();
        }

        private void buttonValidateData_Click(object sender, EventArgs e)
        {
            // Re-runs the checks and colors for all rows, which also refreshes each row's validRow
            // flag that the import button reads.
            ShowDifferences();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (GridDataSource.Count == 0) return;
            DataGridView control = dataGridViewImport;
            // A current cell is needed to know which row to delete, and with none the button does
            // nothing.
            if (control.CurrentCell == null) return;
            int row = -1;
            if (control.CurrentRow != null)
                row = control.CurrentRow.Index;
            else
                row = control.CurrentCell.RowIndex;
            string theName = "";
            if (row < 0 || !(row < control.RowCount))
            {
                MessageBox.Show(this, "Delete is not available - No row is selected.");
            }
            else
            {
                // A row whose field name cell has no value is not deleted.
                if (control.Rows[row].Cells[ColumnFieldName.Index].Value == null) return;
                theName = control.Rows[row].Cells[ColumnFieldName.Index].Value.ToString();

                //deleting an item from a sorted list crashes, so keep track of the selected cells.
                List<int> selected = new List<int>();
                // All selected rows plus the current row are removed. Each index is kept once, so
                // no index is removed twice.
                foreach (DataGridViewRow r in control.SelectedRows)
                {
                    if (r.Index >= 0)
                        if (selected.IndexOf(r.Index) < 0) selected.Add(r.Index);
                }
                if (selected.IndexOf(row) < 0) selected.Add(row);
                selected.Sort();
                // Removing from the highest index down keeps the lower indexes valid. Example:
                // with rows 1 and 3 selected, row 3 goes first and row 1 stays where it was.
                // Removing row 1 first would shift the old row 3 to index 2.
                for (int ii = selected.Count - 1; ii >= 0; ii--)
                {
                    int theRow = selected[ii];
                    GridDataSource.RemoveAt(theRow);
                }

                control.Refresh();
                // Colors are recomputed, since row positions and the same-field groups have both
                // changed.
                ShowDifferences();
            }
        }

        private void buttonDeleteAll_Click(object sender, EventArgs e)
        {
            DataGridView control = dataGridViewImport;
            if (control == null) return;
            int nRows = control.Rows.Count;
            bool doConfirm = Settings.Default.ConfirmDelete;
            // Confirmation is always asked for more than 5 rows and never for fewer than 2. For 2
            // to 5 rows the ConfirmDelete setting decides.
            if (nRows > 5) doConfirm = true;
            if (nRows < 2) doConfirm = false;
            if (doConfirm)
            {
                string title = "Delete crop yields";
                string msg = "Delete the " + nRows.ToString() + " crop yield rows from the grid?";
                if (!MessageBox.Show(this, msg, title,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question).Equals(DialogResult.OK)) return;
            }
            try
            {
                // The list is cleared while unbound and then bound again, so the grid ends empty
                // but stays bound for later adds.
                clearBindings(control);
                GridDataSource.Clear();
                BindImportGrid();
            }
            catch (Exception e1)
            {
                Syslog.Log.WriteEntry(e1.Message, "buttonDeleteAll_Click", Syslog.Log.Error);
            }
        }


        private void buttonAdd_Click(object sender, EventArgs e)
        {
            DataGridView control = dataGridViewImport;
            int row = 0;
            if (control.CurrentRow != null) row = control.CurrentRow.Index;
            int cropYear = DateTime.Now.Year;
            // Plans are filtered by today's calendar year, not by the crop year used when a file
            // is loaded.
            List<CropYears> cyrs = Data.getCropYears().FindAll(y => y.CropYear.Equals(cropYear));
            // A new row needs a cropping plan in the current calendar year. Its field is left
            // unknown ("na") until the user picks one.
            if (cyrs.Count == 0)
            {
                MessageBox.Show("No cropping plans have been defined for any fields in "
                    + cropYear.ToString() + ".\r\n\r\n" +
                    "Go back and define your field cropping plans before entering actual yields.");
                return;
            }

            // With an empty FieldID the row has no field. Choosing one in the field name cell
            // fills in the plan data and sets validFieldName.
            TCropYieldImport obj = new TCropYieldImport();
            obj.FieldID = Guid.Empty;
            obj.FieldName = "na";
            obj.FieldNameAlphaNumeric = "na";
            obj.CropYear = DateTime.Now.Year;
            GridDataSource.Add(obj);
            control.Refresh();
            // The first row added to an empty list needs a rebind before the grid shows it.
            if (GridDataSource.Count == 1) BindImportGrid();
            ShowDifferences();
        }

        private void buttonEllipseYields_Click(object sender, EventArgs e)
        {
            if (dataGridViewImport.CurrentRow == null) return;
            int rr = dataGridViewImport.CurrentRow.Index;
            int cc = HarvestYield.Index;
            DataGridViewCell cell = dataGridViewImport.Rows[rr].Cells[cc];
            TCropYieldImport obj = GridDataSource[rr];
            // The listed ranges belong to the current row's chosen A2809 crop. Each range's
            // YieldGoal text becomes one line of the list.
            List<CropData_YieldGoals2013> ranges = GetLookup.Data.getCropData_YieldGoals2013( obj.SnapA2809Crop);
            List<string> yields = new List<string>();
            foreach (var yld in ranges) yields.Add(yld.YieldGoal);

            DialogShowList theDialog = new DialogShowList("Valid yield goals", yields);
            // The list is only displayed, so the dialog result is not checked.
            theDialog.ShowDialog(this); // Return is always OK
        }


        private void buttonSave_Click(object sender, EventArgs e)
        {
            DataGridView control = dataGridViewImport;
            // The grid control, not GridDataSource, is passed to the exporter.
            SaveFileDialog theExport = new SaveFileDialog();
            theExport.InitialDirectory = Paths.MyExportDir;
            theExport.Filter = ExcelData.GetExcelFilter();
            theExport.DefaultExt = ExcelData.GetExcelExtension();

            if (theExport.ShowDialog(this) == DialogResult.OK)
            {
                bool headerOnly = false;
                bool results = SaveExcel.SaveGridToExcel(control, theExport.FileName, headerOnly);

                // A false result from the exporter is reported as a failed save, with the chosen
                // file name.
                if (!results)
                {
                    TopMostMessageBox.Show(Location, "Failed to save: " + theExport.FileName);
                }
                else
                {
                    TopMostMessageBox.Show(Location, "Data saved to: " + theExport.FileName);
                }
            }
        }



        /// <summary>
        /// Position the ellipse button at the right of the current row's yield goal cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewImport_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Runs for every cell that is painted. Only cells of the current row move the button,
            // so the button follows the current row as the grid repaints.
            int theCount = GridDataSource.Count;
            Button theButton = buttonEllipseYields;
            DataGridView control = sender as DataGridView;
            if (control.CurrentCell == null)
            {
                theButton.Visible = false;
                return;
            }
            int rowCurrent = control.CurrentCell.RowIndex;
            if (!rowCurrent.Equals(e.RowIndex)) return;
            // The button is hidden when the current cell lies outside the data rows.
            if (rowCurrent < 0 || !(rowCurrent < theCount))
            {
                theButton.Visible = false;
                return;
            }
            int ccYield = HarvestYieldGoal.Index;
            try
            {
                DataGridViewCell theYieldCell = control.Rows[rowCurrent].Cells[ccYield];
                // The rectangle is in grid coordinates, which matches the button because Load made
                // the grid its parent. Example: a cell spanning x 900 to 980 puts a 26-wide button
                // at Left 954.
                Rectangle cellRect = control.GetCellDisplayRectangle(ccYield, rowCurrent, true);
                theButton.Top = cellRect.Top + 1;
                theButton.Left = cellRect.Right - theButton.Width;
                int rowHeight = control.CurrentRow.Height;
                // Two pixels shorter than the row and one pixel below its top, so the button sits
                // inside the cell borders.
                theButton.Height = rowHeight - 2;
                theButton.Visible = true;
            }
            catch (Exception xe)
            {
                Syslog.Log.WriteEntry(xe.Message, "dataGridViewImport_CellPainting", Syslog.Log.Warning);
            }
        }
        #endregion

        #region Form click events

        /// <summary>
        /// Validate cell editing on all text and list cells.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewImport_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string methodName = className + "dataGridViewImport_CellContentClick()";
            DataGridView control = sender as DataGridView;
            // Every grid column is read-only, so this handler is the way single values are edited:
            // each editable column opens its own dialog.
            if (GridDataSource == null || GridDataSource.Count.Equals(0)) return;
            if (!GridControl.isValidGridRowColunm(control, e.RowIndex, e.ColumnIndex, GridDataSource.Count)) return;

            int cc = e.ColumnIndex;
            int rr = e.RowIndex;
            string sCrop = "";
            // sCrop holds the A2809 crop text from the grid cell and appears in the yield prompt
            // further down.
            if (control.Rows[e.RowIndex].Cells[SnapA2809Crop.Index].Value != null)
                sCrop = control.Rows[e.RowIndex].Cells[SnapA2809Crop.Index].Value.ToString();
            try
            {
                DataGridViewCell theCell = control.Rows[rr].Cells[cc];
                TCropYieldImport obj = GridDataSource[rr];
                if (cc.Equals(SnapA2809Crop.Index)) // Selecting the other A2809Crop
                {
                    // Switching between the two A2809 crops also switches HarvestYield to
                    // Crop1Yield or Crop2Yield, depending on the chosen index. SnapA2809Crop1or2
                    // is one-based.
                    if (obj.SnapA2809Crops.Count > 1)
                    {
                        DialogComboBox theDialog = new DialogComboBox("Select the harvested crop",
                            "Select crop>", obj.SnapA2809Crops, false);
                        if (theDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            string newCrop = theDialog.getResult();
                            int i1or2 = theDialog.getIndex();
                            // Position 0 is the primary crop's yield. Example: choosing the second
                            // entry gives index 1, so HarvestYield becomes Crop2Yield and
                            // SnapA2809Crop1or2 becomes 2.
                            if (i1or2.Equals(0))
                                obj.HarvestYield = obj.Crop1Yield;
                            else obj.HarvestYield = obj.Crop2Yield;

                            if (!obj.SnapA2809Crop.Equals(newCrop))
                            {
                                theCell.Value = newCrop;
                                obj.SnapA2809Crop1or2 = i1or2 + 1;
                                obj.SnapA2809Crop = newCrop;
                                // The units at the same position in the parallel list become the
                                // row's snap units, and the snap yield is then recomputed.
                                int ii = obj.SnapA2809Crops.IndexOf(newCrop);
                                if (!(ii < 0))
                                {
                                    string units = obj.SnapA2809Units[ii];
                                    control.Rows[rr].Cells[SnapUnits.Index].Value = units;
                                    obj.SnapUnits = units;
                                    double theYield = getSnapYield(obj);
                                    control.Rows[rr].Cells[SnapYield.Index].Value = theYield.ToString();
                                    obj.SnapYield = theYield;
                                }
                            }
                        }
                    }
                }
                else if (cc.Equals(HarvestCrop.Index)) // Select the imported crop
                {
                    // 'Maize-Silage' is the A2809 for 'Corn Silage'     
                    string title = "Select imported crop";
                    string msg = "Select a harvest crop other than the planned crop.";
                    // The dialog is given the farm's selected crop names and the full lookup crop
                    // list, with the current harvest crop as its starting choice.
                    List<string> farmerCrops = Data.GetSelectedCropNamesList().ToList<string>();
                    List<string> fullList = GetLookup.Data.fillR2CropList().ToList<string>();
                    DialogSelectImportedCrop theDialog =
                        new DialogSelectImportedCrop(title, msg, obj.HarvestCropName, farmerCrops, fullList);
                    DialogResult result = theDialog.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        string newFarmerCrop = theDialog.getResults();
                        string a2809Crop1 = "";
                        string a2809Crop2 = "";
                        // A new harvest crop resets the row to its primary A2809 crop. A second
                        // crop is added only when the lookup returns more than one.
                        int nCrops = GetLookup.Data.getA2809Crops(newFarmerCrop, 4 /* Use the SNAP default */,
                            out a2809Crop1, out a2809Crop2);

                        // Only the harvest side changes here. CropName and the plan data stay as
                        // they were loaded.
                        obj.HarvestCropName = newFarmerCrop;
                        obj.SnapA2809Crop = a2809Crop1; // Update the new primary snap crop
                        obj.SnapA2809Crop1or2 = 1;
                        obj.SnapA2809Crops.Clear();
                        obj.SnapA2809Crops.Add(a2809Crop1);
                        obj.SnapA2809Units.Clear();
                        string units1 = GetLookup.Data.getCropData_YieldGoalUnits2013(a2809Crop1);
                        obj.SnapA2809Units.Add(units1);

                        // Pick the best crop alternative, for the imported yield
                        CropData_YieldGoals2013 crop1 = GetLookup.Data.getCropData_YieldGoals2013(a2809Crop1, obj.HarvestYield);
                        CropData_YieldGoals2013 bestFit = GetLookup.Data.getCropData_YieldGoalsBestFit(a2809Crop1, obj.HarvestYield);
                        // A second crop is added whenever the lookup reports more than one.
                        // SnapA2809Crop1or2 is set to 2 only when the primary has no exact range
                        // for the harvest yield and the second one has.
                        if (nCrops > 1)
                        {
                            obj.SnapA2809Crops.Add(a2809Crop2);
                            string units2 = GetLookup.Data.getCropData_YieldGoalUnits2013(a2809Crop2);
                            obj.SnapA2809Units.Add(units2);
                            if (crop1 == null)
                            {
                                CropData_YieldGoals2013 crop2 = GetLookup.Data.getCropData_YieldGoals2013(a2809Crop2, obj.HarvestYield);
                                if (crop2 != null) // crop2 is better fit
                                {
                                    bestFit = GetLookup.Data.getCropData_YieldGoalsBestFit(a2809Crop1, obj.HarvestYield);
                                    obj.SnapA2809Crop1or2 = 2;
                                }
                                else bestFit = crop2;
                            }
                        }

                        // Update the internal snap yield in case the latest crop changes the ouptut
                        // equivalents of the harvest units
                        obj.SnapYield = getSnapYield(obj);

                        // Now update the other records and refresh
                        control.Rows[rr].Cells[HarvestCrop.Index].Value = newFarmerCrop;
                        // SnapA2809Crop1or2 is one-based. This converts it to an index into
                        // SnapA2809Crops and SnapA2809Units.
                        int ii = obj.SnapA2809Crop1or2 - 1;
                        // Crop 0 or 1 (1 or 2)
                        control.Rows[rr].Cells[SnapA2809Crop.Index].Value = obj.SnapA2809Crops[ii];
                        control.Rows[rr].Cells[SnapYield.Index].Value = obj.SnapYield;
                        // The harvest units are set to the chosen crop's system units, so
                        // validUnits can match on the next check.
                        control.Rows[rr].Cells[HarvestUnits.Index].Value = obj.SnapA2809Units[ii];
                        control.Rows[rr].Cells[SnapUnits.Index].Value = obj.SnapA2809Units[ii];
                        control.Refresh(); // Force the display to update now
                    }
                }
                else if (cc.Equals(ColumnCropName.Index))
                {
                    // This is just a display column.
                    if (obj.HarvestCropName.Equals(obj.CropName)) return;
                }
                else if (cc.Equals(HarvestDate.Index))
                {
                    DialogDatePicker theDialog = new DialogDatePicker();
                    // The row's current date text is the picker's starting value.
                    theDialog.Init("Pick date", "Select harvest date", obj.HarvestDate);
                    if (theDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        obj.HarvestDate = theDialog.getDateTimeAsString("yyyy-MM-dd");
                        theCell.Value = obj.HarvestDate;

                        // Change crop year
                        DateTime dt = theDialog.getDateTime();
                        control.Rows[rr].Cells[ColumnCropYear.Index].Value = dt.Year;
                        // Only the year is copied from the new date. CropName and YieldGoal keep
                        // the values they had before.
                        obj.CropYear = dt.Year;
                    }
                }
                else if (cc.Equals(HarvestYield.Index))
                {
                    List<CropData_YieldGoals2013> ranges = new List<CropData_YieldGoals2013>();
                    ranges = GetLookup.Data.getCropData_YieldGoals2013(obj.SnapA2809Crop);
                    CropData_YieldGoals2013 y = ranges.Find(y1 => (y1.Low >= obj.HarvestYield) && (y1.High <= obj.HarvestYield));
                    obj.validYield = (y != null);
                    // lioffset is the position of the last range. -1 means the crop has no ranges,
                    // and then no prompt is shown.
                    int lioffset = ranges.Count - 1;
                    if (!(lioffset < 0))
                    {
                        string sCrop1 = obj.CropName;
                        // Only of the two A2809 crops will have a yield range for secondary
                        if (lioffset > 0)  // > 0 means multi-cropping
                        {
                            int useIt = obj.SnapA2809Crops.IndexOf(obj.SnapA2809Crop);
                            if (!(useIt < 0)) sCrop1 = obj.SnapA2809Crops[useIt];
                        }
                        // Example: ranges 2 to 4, 4 to 6 and 6 to 8 give the prompt "Normal range:
                        // 2 to 8".
                        double low = ranges[0].Low;
                        double high = ranges[lioffset].High;
                        string msg = "Enter the crop yield for\r\n" + sCrop + "\r\nNormal range: "
                                + low.ToString() + " to " + high.ToString();
                        DialogInputBox theDialog = new DialogInputBox(sCrop1 + " harvest yield",
                            msg, obj.HarvestYield.ToString(),
                            low, high);
                        // Out-of-range yields are accepted. They are stored rounded to one decimal
                        // and are marked only by the yield-goal color.
                        theDialog.AllowOutOfRangeValues();
                        if (theDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            string newYield = theDialog.getTextValue();
                            // Example: an entry of 5.26 is stored and shown as 5.3.
                            double d = Math.Round( theDialog.getDoubleValue(), 1);
                            theCell.Value = d.ToString();
                            obj.HarvestYield = d;
                            d = getSnapYield(obj);
                            control.Rows[rr].Cells[SnapYield.Index].Value = d.ToString();
                            obj.SnapYield = d;
                            // Now set the yield ranges:
                            y = ranges.Find(y1 => (d >= y1.Low ) && (d <= y1.High));
                            obj.validYield = (y != null);
                            // Recomputes validYield from the snap yield with the exact range
                            // lookup. This replaces the value set just above.
                            RefreshHarvestYield(control, rr, true);
                        }
                    }
                }
                else if (cc.Equals(HarvestAcres.Index))
                {
                    // The harvested area may run from 0 up to the larger of the farmed acres and
                    // the current harvested area.
                    DialogInputBox theDialog = new DialogInputBox("Harvested area", "enter acres",
                        obj.HarvestArea.ToString(), 0,
                        Math.Max(obj.CroppingAcres, obj.HarvestArea));
                    if (theDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // Rounded to two decimals. Example: 40.128 becomes 40.13.
                        double d = Math.Round(theDialog.getDoubleValue(), 2);
                        theCell.Value = d.ToString();
                        obj.HarvestArea = d;
                        // The snap yield depends on the harvested area, so it and the yield goal
                        // are recomputed for this row.
                        RefreshHarvestYield(control, rr, true);
                    }
                }
                else if (cc.Equals(HarvestUnits.Index))
                {

                }
                else if (cc.Equals(ColumnFieldName.Index))
                {
                    string orig = obj.FieldName;
                    DialogComboBox theDialog = new DialogComboBox("Select the harvested field", 
                        "<Select field>", FieldNames, false);
                    if (theDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        string name = theDialog.getResult();
                        // Choosing the name the row already has changes nothing.
                        if (!obj.FieldName.Equals(name))
                        {
                            Fields toMatch = theFields.Find(f => f.Name.Equals(name));
                            double theAcres = Data.getFarmedAcres(toMatch);
                            // The plan is fetched for the row's current crop year, not for today's
                            // year.
                            CropYears crpYr = Data.getCropYear(Guid.Empty, toMatch.ID, obj.CropYear);
                            // The new field is applied only when it exists and has a crop plan for
                            // the row's crop year. Otherwise the row is left unchanged.
                            if (toMatch != null && crpYr!=null && !crpYr.ID.Equals(Guid.Empty))
                            {
                                theCell.Value = name;
                                obj.FieldName = name;
                                obj.FieldID = toMatch.ID;
                                obj.validFieldName = true;
                                obj.FieldNameAlphaNumeric = toMatch.AlphaNumericName;
                                control.Rows[rr].Cells[ColumnFieldAcres.Index].Value = theAcres.ToString();
                                obj.CroppingAcres = Data.getFarmedAcres(toMatch);
                                // Changing the field resets the harvested area to the new field's
                                // farmed acres.
                                obj.HarvestArea = obj.CroppingAcres; // Reset default from the field
                                control.Rows[rr].Cells[ColumnCropName.Index].Value = crpYr.CropName;
                                obj.CropName = crpYr.CropName;
                                // This compare is exact, unlike the case-insensitive match used
                                // when loading.
                                obj.validCropName = obj.CropName.Equals(obj.HarvestCropName);
                                control.Rows[rr].Cells[ColumnYieldGoal.Index].Value = crpYr.YieldGoal;
                                obj.YieldGoal = crpYr.YieldGoal;

                                // Here the A2809 crop is looked up from the harvest crop name,
                                // while loading a file looks it up from the planned crop name.
                                string a2809Crop = GetLookup.Data.getA2809Crop(obj.HarvestCropName,
                                    obj.CropYear, 1);
                                CropData_YieldGoals2013 yieldData =
                                    GetLookup.Data.getCropData_YieldGoals2013(a2809Crop,
                                    obj.HarvestYield);
                                // Snap units come from the range that holds the harvest yield.
                                // When no range holds it, they become "na".
                                if (yieldData != null)
                                {
                                    control.Rows[rr].Cells[SnapUnits.Index].Value = yieldData.Units;
                                    obj.SnapUnits = yieldData.Units;
                                }
                                else
                                {
                                    control.Rows[rr].Cells[SnapUnits.Index].Value = "na";
                                    obj.SnapUnits = "na";
                                }
                                obj.validUnits = obj.HarvestUnits.Equals(obj.SnapUnits);
                            }
                        }
                    }
                }
                // Each branch that returns no early ends here, recomputing and recoloring the
                // clicked row only. Other rows are recolored by the Show Errors button or by any
                // full refresh.
                ShowDifferences(rr);
            }
            catch(Exception e1)
            {
                // Any exception in the editors is shown with the method name. Values changed
                // before the failure stay changed.
                MessageBox.Show(this, methodName + "\r\n\r\n" + e1.Message);
            }
        }

        /// <summary>
        /// Call the context menu with right click on the column headers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewImport_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // An empty grid ignores header clicks, which keeps multiEdit from reading row 0.
            DataGridView control = (DataGridView)sender;

            if (!(control.Rows.Count > 0)) return; // Cannot sort an empty control

            // Right-clicks are for the multi-cell editor
            if (e.Button == MouseButtons.Right)
                multiEdit(control, e.ColumnIndex);
            else  // This case is for left-clicks in the header cells, ie single cell editing
                sortGrid(control, e.ColumnIndex);
        }

        private void DialogImportCropYields_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string help = "671";
            // Opens the help topic with the identifier given just above.
            HelpTopics.SnapPlusHelp(this, help);
        }
        #endregion

        /// <summary>
        /// Closes with OK only when every row passed its last ShowDifferences check. validRow is
        /// set only there, so any later edit needs a recheck.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            // Verify that the data is valid:
            int nInvalidRows = GridDataSource.ToList().
                FindAll(f => f.validRow == false).Count;
            // validRow is read as last set by ShowDifferences, so edits made after the last full
            // check are judged by the flags from before those edits.
            if (nInvalidRows > 0)
            {
                MessageBox.Show("You must fix all of the problem cells before importing");
                return;
            }
            // Setting the result before Close lets the caller see OK and then read the rows
            // through getResults.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Holds the designer components that need disposal, such as the tooltip created with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Only the container is disposed here. Controls are released by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: every grid column is read-only and bound by DataPropertyName to a row
        /// property. Users cannot add or delete grid rows, so rows come only from GridDataSource,
        /// and the dialog is top-most with a help button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogImportCropYields));
            this.dataGridViewImport = new System.Windows.Forms.DataGridView();
            this.FieldNameAlphaNumeric = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HarvestDate = new SnapPlus.UI.CustomColumn.CalendarColumn();
            this.ColumnCropYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFieldName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFieldAcres = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCropName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnYieldGoal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HarvestAcres = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HarvestCrop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SnapA2809Crop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HarvestYield = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HarvestUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SnapYield = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SnapUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HarvestYieldGoal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.panelBottomRight = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelImport = new System.Windows.Forms.Label();
            this.buttonImport = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.buttonDeleteAll = new System.Windows.Forms.Button();
            this.buttonImportCropping = new System.Windows.Forms.Button();
            this.buttonValidateData = new System.Windows.Forms.Button();
            this.checkBoxFieldsDeselect = new System.Windows.Forms.CheckBox();
            this.labelDataPreview = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.textBoxheader = new System.Windows.Forms.TextBox();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.textBoxSelectedFile = new System.Windows.Forms.TextBox();
            this.buttonEllipseYields = new System.Windows.Forms.Button();
            this.calendarColumn1 = new SnapPlus.UI.CustomColumn.CalendarColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImport)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelBottomRight.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewImport
            // 
            this.dataGridViewImport.AllowUserToAddRows = false;
            this.dataGridViewImport.AllowUserToDeleteRows = false;
            this.dataGridViewImport.AllowUserToResizeRows = false;
            this.dataGridViewImport.BackgroundColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImport.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewImport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewImport.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FieldNameAlphaNumeric,
            this.HarvestDate,
            this.ColumnCropYear,
            this.ColumnFieldName,
            this.ColumnFieldAcres,
            this.ColumnCropName,
            this.ColumnYieldGoal,
            this.HarvestAcres,
            this.HarvestCrop,
            this.SnapA2809Crop,
            this.HarvestYield,
            this.HarvestUnits,
            this.SnapYield,
            this.SnapUnits,
            this.HarvestYieldGoal});
            this.dataGridViewImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewImport.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewImport.Location = new System.Drawing.Point(0, 163);
            this.dataGridViewImport.Name = "dataGridViewImport";
            this.dataGridViewImport.RowHeadersWidth = 30;
            this.dataGridViewImport.Size = new System.Drawing.Size(1204, 358);
            this.dataGridViewImport.TabIndex = 5;
            this.dataGridViewImport.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewImport_CellClick);
            this.dataGridViewImport.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewImport_ColumnHeaderMouseClick);
            // 
            // FieldNameAlphaNumeric
            // 
            this.FieldNameAlphaNumeric.DataPropertyName = "FieldNameAlphaNumeric";
            this.FieldNameAlphaNumeric.HeaderText = "FieldNameAlphaNumeric";
            this.FieldNameAlphaNumeric.Name = "FieldNameAlphaNumeric";
            this.FieldNameAlphaNumeric.ReadOnly = true;
            this.FieldNameAlphaNumeric.Visible = false;
            // 
            // HarvestDate
            // 
            this.HarvestDate.DataPropertyName = "HarvestDate";
            this.HarvestDate.HeaderText = "Harvest Date";
            this.HarvestDate.Name = "HarvestDate";
            this.HarvestDate.ReadOnly = true;
            this.HarvestDate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.HarvestDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.HarvestDate.Width = 80;
            // 
            // ColumnCropYear
            // 
            this.ColumnCropYear.DataPropertyName = "CropYear";
            this.ColumnCropYear.HeaderText = "Crop year";
            this.ColumnCropYear.Name = "ColumnCropYear";
            this.ColumnCropYear.ReadOnly = true;
            this.ColumnCropYear.Width = 80;
            // 
            // ColumnFieldName
            // 
            this.ColumnFieldName.DataPropertyName = "FieldName";
            this.ColumnFieldName.HeaderText = "Field name";
            this.ColumnFieldName.Name = "ColumnFieldName";
            this.ColumnFieldName.ReadOnly = true;
            this.ColumnFieldName.Width = 80;
            // 
            // ColumnFieldAcres
            // 
            this.ColumnFieldAcres.DataPropertyName = "CroppingAcres";
            this.ColumnFieldAcres.HeaderText = "Farmed acres";
            this.ColumnFieldAcres.Name = "ColumnFieldAcres";
            this.ColumnFieldAcres.ReadOnly = true;
            this.ColumnFieldAcres.Width = 80;
            // 
            // ColumnCropName
            // 
            this.ColumnCropName.DataPropertyName = "CropName";
            this.ColumnCropName.HeaderText = "Crop Name";
            this.ColumnCropName.Name = "ColumnCropName";
            this.ColumnCropName.ReadOnly = true;
            this.ColumnCropName.Width = 120;
            // 
            // ColumnYieldGoal
            // 
            this.ColumnYieldGoal.DataPropertyName = "YieldGoal";
            this.ColumnYieldGoal.HeaderText = "Yield Goal";
            this.ColumnYieldGoal.Name = "ColumnYieldGoal";
            this.ColumnYieldGoal.ReadOnly = true;
            this.ColumnYieldGoal.Width = 80;
            // 
            // HarvestAcres
            // 
            this.HarvestAcres.DataPropertyName = "HarvestArea";
            this.HarvestAcres.HeaderText = "Harvest Acres";
            this.HarvestAcres.Name = "HarvestAcres";
            this.HarvestAcres.ReadOnly = true;
            this.HarvestAcres.Width = 80;
            // 
            // HarvestCrop
            // 
            this.HarvestCrop.DataPropertyName = "HarvestCropName";
            this.HarvestCrop.HeaderText = "Harvest Crop";
            this.HarvestCrop.Name = "HarvestCrop";
            this.HarvestCrop.ReadOnly = true;
            this.HarvestCrop.Width = 120;
            // 
            // SnapA2809Crop
            // 
            this.SnapA2809Crop.DataPropertyName = "SnapA2809Crop";
            this.SnapA2809Crop.HeaderText = "A2809 Crop name";
            this.SnapA2809Crop.Name = "SnapA2809Crop";
            this.SnapA2809Crop.ReadOnly = true;
            this.SnapA2809Crop.Width = 120;
            // 
            // HarvestYield
            // 
            this.HarvestYield.DataPropertyName = "HarvestYield";
            this.HarvestYield.HeaderText = "Harvest Yield";
            this.HarvestYield.Name = "HarvestYield";
            this.HarvestYield.ReadOnly = true;
            this.HarvestYield.Width = 80;
            // 
            // HarvestUnits
            // 
            this.HarvestUnits.DataPropertyName = "HarvestUnits";
            this.HarvestUnits.HeaderText = "Harvest Units";
            this.HarvestUnits.Name = "HarvestUnits";
            this.HarvestUnits.ReadOnly = true;
            this.HarvestUnits.Width = 80;
            // 
            // SnapYield
            // 
            this.SnapYield.DataPropertyName = "SnapYield";
            this.SnapYield.HeaderText = "Snap Yield";
            this.SnapYield.Name = "SnapYield";
            this.SnapYield.ReadOnly = true;
            this.SnapYield.Width = 80;
            // 
            // SnapUnits
            // 
            this.SnapUnits.DataPropertyName = "SnapUnits";
            this.SnapUnits.HeaderText = "Snap Units";
            this.SnapUnits.Name = "SnapUnits";
            this.SnapUnits.ReadOnly = true;
            this.SnapUnits.Visible = false;
            this.SnapUnits.Width = 80;
            // 
            // HarvestYieldGoal
            // 
            this.HarvestYieldGoal.DataPropertyName = "HarvestYieldGoal";
            this.HarvestYieldGoal.HeaderText = "Harvest Yield Goal";
            this.HarvestYieldGoal.Name = "HarvestYieldGoal";
            this.HarvestYieldGoal.ReadOnly = true;
            this.HarvestYieldGoal.Width = 80;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonSave);
            this.panelBottom.Controls.Add(this.panelBottomRight);
            this.panelBottom.Controls.Add(this.labelImport);
            this.panelBottom.Controls.Add(this.buttonImport);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 521);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1204, 40);
            this.panelBottom.TabIndex = 4;
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(888, 7);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(120, 26);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "Save to Excel";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // panelBottomRight
            // 
            this.panelBottomRight.Controls.Add(this.buttonClose);
            this.panelBottomRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelBottomRight.Location = new System.Drawing.Point(1043, 0);
            this.panelBottomRight.Name = "panelBottomRight";
            this.panelBottomRight.Size = new System.Drawing.Size(161, 40);
            this.panelBottomRight.TabIndex = 3;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Location = new System.Drawing.Point(58, 7);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(87, 26);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // labelImport
            // 
            this.labelImport.AutoSize = true;
            this.labelImport.Location = new System.Drawing.Point(168, 11);
            this.labelImport.Name = "labelImport";
            this.labelImport.Size = new System.Drawing.Size(116, 16);
            this.labelImport.TabIndex = 3;
            this.labelImport.Text = "0 records imported";
            // 
            // buttonImport
            // 
            this.buttonImport.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonImport.Location = new System.Drawing.Point(22, 7);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(140, 26);
            this.buttonImport.TabIndex = 1;
            this.buttonImport.Text = "Import To SnapPlus";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.buttonDeleteAll);
            this.panelTop.Controls.Add(this.buttonImportCropping);
            this.panelTop.Controls.Add(this.buttonValidateData);
            this.panelTop.Controls.Add(this.checkBoxFieldsDeselect);
            this.panelTop.Controls.Add(this.labelDataPreview);
            this.panelTop.Controls.Add(this.buttonDelete);
            this.panelTop.Controls.Add(this.buttonAdd);
            this.panelTop.Controls.Add(this.textBoxheader);
            this.panelTop.Controls.Add(this.buttonSelectFile);
            this.panelTop.Controls.Add(this.textBoxSelectedFile);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1204, 163);
            this.panelTop.TabIndex = 3;
            // 
            // buttonDeleteAll
            // 
            this.buttonDeleteAll.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeleteAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeleteAll.Image")));
            this.buttonDeleteAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDeleteAll.Location = new System.Drawing.Point(275, 132);
            this.buttonDeleteAll.Name = "buttonDeleteAll";
            this.buttonDeleteAll.Size = new System.Drawing.Size(100, 26);
            this.buttonDeleteAll.TabIndex = 13;
            this.buttonDeleteAll.Text = "Delete all";
            this.buttonDeleteAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonDeleteAll, "Delete all log entries.");
            this.buttonDeleteAll.UseVisualStyleBackColor = true;
            this.buttonDeleteAll.Click += new System.EventHandler(this.buttonDeleteAll_Click);
            // 
            // buttonImportCropping
            // 
            this.buttonImportCropping.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonImportCropping.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonImportCropping.Location = new System.Drawing.Point(843, 105);
            this.buttonImportCropping.Name = "buttonImportCropping";
            this.buttonImportCropping.Size = new System.Drawing.Size(165, 26);
            this.buttonImportCropping.TabIndex = 8;
            this.buttonImportCropping.Text = "Get from cropping grid";
            this.buttonImportCropping.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonImportCropping.UseVisualStyleBackColor = true;
            this.buttonImportCropping.Click += new System.EventHandler(this.buttonImportCropping_Click);
            // 
            // buttonValidateData
            // 
            this.buttonValidateData.Image = ((System.Drawing.Image)(resources.GetObject("buttonValidateData.Image")));
            this.buttonValidateData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonValidateData.Location = new System.Drawing.Point(557, 131);
            this.buttonValidateData.Name = "buttonValidateData";
            this.buttonValidateData.Size = new System.Drawing.Size(105, 26);
            this.buttonValidateData.TabIndex = 4;
            this.buttonValidateData.Text = "Show Errors";
            this.buttonValidateData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonValidateData.UseVisualStyleBackColor = true;
            this.buttonValidateData.Click += new System.EventHandler(this.buttonValidateData_Click);
            // 
            // checkBoxFieldsDeselect
            // 
            this.checkBoxFieldsDeselect.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFieldsDeselect.AutoCheck = false;
            this.checkBoxFieldsDeselect.AutoSize = true;
            this.checkBoxFieldsDeselect.Checked = true;
            this.checkBoxFieldsDeselect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFieldsDeselect.Location = new System.Drawing.Point(17, 142);
            this.checkBoxFieldsDeselect.MinimumSize = new System.Drawing.Size(19, 17);
            this.checkBoxFieldsDeselect.Name = "checkBoxFieldsDeselect";
            this.checkBoxFieldsDeselect.Size = new System.Drawing.Size(19, 17);
            this.checkBoxFieldsDeselect.TabIndex = 3;
            this.checkBoxFieldsDeselect.UseVisualStyleBackColor = true;
            this.checkBoxFieldsDeselect.Visible = false;
            // 
            // labelDataPreview
            // 
            this.labelDataPreview.AutoSize = true;
            this.labelDataPreview.Location = new System.Drawing.Point(43, 110);
            this.labelDataPreview.Name = "labelDataPreview";
            this.labelDataPreview.Size = new System.Drawing.Size(454, 16);
            this.labelDataPreview.TabIndex = 2;
            this.labelDataPreview.Text = "Right-click on column headers for single or multi-cell editing of selected cells." +
    "";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.Location = new System.Drawing.Point(120, 132);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(26, 26);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.Location = new System.Drawing.Point(60, 132);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(26, 26);
            this.buttonAdd.TabIndex = 2;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // textBoxheader
            // 
            this.textBoxheader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxheader.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxheader.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxheader.Location = new System.Drawing.Point(0, 0);
            this.textBoxheader.Multiline = true;
            this.textBoxheader.Name = "textBoxheader";
            this.textBoxheader.ReadOnly = true;
            this.textBoxheader.Size = new System.Drawing.Size(1204, 45);
            this.textBoxheader.TabIndex = 4;
            this.textBoxheader.TabStop = false;
            this.textBoxheader.Text = resources.GetString("textBoxheader.Text");
            this.textBoxheader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSelectFile.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectFile.Image")));
            this.buttonSelectFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSelectFile.Location = new System.Drawing.Point(657, 65);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(165, 26);
            this.buttonSelectFile.TabIndex = 0;
            this.buttonSelectFile.Text = "Select File To Import";
            this.buttonSelectFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSelectFile.UseVisualStyleBackColor = true;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // textBoxSelectedFile
            // 
            this.textBoxSelectedFile.Location = new System.Drawing.Point(38, 68);
            this.textBoxSelectedFile.Name = "textBoxSelectedFile";
            this.textBoxSelectedFile.ReadOnly = true;
            this.textBoxSelectedFile.Size = new System.Drawing.Size(611, 22);
            this.textBoxSelectedFile.TabIndex = 1;
            // 
            // buttonEllipseYields
            // 
            this.buttonEllipseYields.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEllipseYields.Location = new System.Drawing.Point(925, 220);
            this.buttonEllipseYields.Name = "buttonEllipseYields";
            this.buttonEllipseYields.Size = new System.Drawing.Size(26, 26);
            this.buttonEllipseYields.TabIndex = 10;
            this.buttonEllipseYields.Text = "...";
            this.buttonEllipseYields.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonEllipseYields, "Display crop yield ranges");
            this.buttonEllipseYields.UseVisualStyleBackColor = true;
            this.buttonEllipseYields.Click += new System.EventHandler(this.buttonEllipseYields_Click);
            // 
            // calendarColumn1
            // 
            this.calendarColumn1.DataPropertyName = "HarvestDate";
            this.calendarColumn1.HeaderText = "Harvest Date";
            this.calendarColumn1.Name = "calendarColumn1";
            this.calendarColumn1.ReadOnly = true;
            this.calendarColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.calendarColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.calendarColumn1.Width = 80;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "HarvestDate";
            this.dataGridViewTextBoxColumn1.HeaderText = "Harvest Date";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 80;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "CropYear";
            this.dataGridViewTextBoxColumn2.HeaderText = "Crop year";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 80;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "FieldName";
            this.dataGridViewTextBoxColumn3.HeaderText = "Field name";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 80;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "CroppingAcres";
            this.dataGridViewTextBoxColumn4.HeaderText = "Farmed acres";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 80;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "YieldGoal";
            this.dataGridViewTextBoxColumn5.HeaderText = "Yield Goal";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 80;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "HarvestArea";
            this.dataGridViewTextBoxColumn6.HeaderText = "Harvest Acres";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 80;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "HarvestCrop";
            this.dataGridViewTextBoxColumn7.HeaderText = "Harvest Crop";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 80;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "HarvestYield";
            this.dataGridViewTextBoxColumn8.HeaderText = "Harvest Yield";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 80;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "HarvestUnits";
            this.dataGridViewTextBoxColumn9.HeaderText = "Harvest Units";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Width = 80;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "SnapYield";
            this.dataGridViewTextBoxColumn10.HeaderText = "Snap yield";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Width = 80;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "SnapUnits";
            this.dataGridViewTextBoxColumn11.HeaderText = "Snap Yield Units";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Width = 80;
            // 
            // DialogImportCropYields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1204, 561);
            this.Controls.Add(this.buttonEllipseYields);
            this.Controls.Add(this.dataGridViewImport);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogImportCropYields";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SnapPlus Import Crop Yields";
            this.TopMost = true;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogImportCropYields_HelpButtonClicked);
            this.Load += new System.EventHandler(this.DialogImportCropYields_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImport)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelBottomRight.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The grid whose row order the code keeps equal to GridDataSource.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewImport;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Panel panelBottomRight;
        /// <summary>
        /// Its DialogResult is Cancel, so closing with it skips the validity check and returns
        /// Cancel.
        /// </summary>
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelImport;
        /// <summary>
        /// After a file pass it is enabled only when rows exist. Pressing it still requires every
        /// row to be valid.
        /// </summary>
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Button buttonValidateData;
        private System.Windows.Forms.CheckBox checkBoxFieldsDeselect;
        private System.Windows.Forms.Label labelDataPreview;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.TextBox textBoxheader;
        /// <summary>
        /// Enabled again after each file pass, whether or not the load succeeded.
        /// </summary>
        private System.Windows.Forms.Button buttonSelectFile;
        private System.Windows.Forms.TextBox textBoxSelectedFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private SnapPlus.UI.CustomColumn.CalendarColumn calendarColumn1;
        private System.Windows.Forms.Button buttonImportCropping;
        /// <summary>
        /// Hidden column that the field name header sorts through.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn FieldNameAlphaNumeric;
        /// <summary>
        /// Calendar column bound to the date text kept in yyyy-MM-dd form.
        /// </summary>
        private SnapPlus.UI.CustomColumn.CalendarColumn HarvestDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCropYear;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFieldName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFieldAcres;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCropName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnYieldGoal;
        private System.Windows.Forms.DataGridViewTextBoxColumn HarvestAcres;
        private System.Windows.Forms.DataGridViewTextBoxColumn HarvestCrop;
        private System.Windows.Forms.DataGridViewTextBoxColumn SnapA2809Crop;
        private System.Windows.Forms.DataGridViewTextBoxColumn HarvestYield;
        private System.Windows.Forms.DataGridViewTextBoxColumn HarvestUnits;
        private System.Windows.Forms.DataGridViewTextBoxColumn SnapYield;
        /// <summary>
        /// Hidden in the designer, but its cells are still written by the editors and read by the
        /// units edit.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn SnapUnits;
        /// <summary>
        /// Receives the range text or "na" from RefreshHarvestYield. The ellipsis button is drawn
        /// at its right edge on the current row.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn HarvestYieldGoal;
        /// <summary>
        /// Its parent is changed to the grid in Load, and the cell painting handler moves it and
        /// shows or hides it.
        /// </summary>
        private System.Windows.Forms.Button buttonEllipseYields;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Clears every row, asking for confirmation depending on the row count and the
        /// ConfirmDelete setting.
        /// </summary>
        private System.Windows.Forms.Button buttonDeleteAll;
    }
}
