/*
 * Reports whether Excel is installed and picks file-dialog filters and a default extension from
 * the highest numeric Office version key in the registry. It reads spreadsheet data three ways:
 * through OLE DB connections (sheet names, whole-sheet selects), through NPOI workbooks that yield
 * a DataTable with blank-row and incomplete-row filtering, and through a regex CSV parser. It also
 * writes NPOI .xlsx templates with header rows and drop-down validations. Installation info sits
 * in static fields filled once by Init; the public getters call CheckInit first so the registry is
 * read on first use. FindAndLoadXLS leaves an import message in a static field that
 * GetExcellProblems returns and clears.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using static SnapPlus.Logging.Syslog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlus.Utility
{
	/// <summary>
	/// All members are static, so the cached Excel info and the pending import message are shared
	/// by every caller in the process.
	/// </summary>
	public static class ExcelData
    {
        #region loading and restoring data methods
        /// <summary>
		/// Initialize static vars
		/// </summary>
		/// <returns></returns>
		public static bool Init()
        {
            double excelVersion = 0;
            string excelVersionStr = "";
            string excelFilter = "";
            string excelFilterCsv = "";
            string excelExtension = "";
            string excelStatus = "";
            // The out-parameter overload does the registry work and returns true only when an
            // Office version above 0 was found; the results are then copied into the static
            // fields.
            ExcelExists = GetExcelVersion(out excelVersion, out excelVersionStr,
                out excelFilter, out excelFilterCsv, out excelExtension,
                out excelStatus);
            ExcelVersion = excelVersion;
            ExcelVersionStr = excelVersionStr;
            ExcelFilter = excelFilter;
            ExcelFilterCsv = excelFilterCsv;
            ExcelExtension = excelExtension;
            ExcelStatus = excelStatus;
            return ExcelExists;
        }

        /// <summary>
        /// check to see if Excel data have been initialized
        /// </summary>
        private static void CheckInit()
        {
            // ExcelStatus is empty only before Init has run, because every branch of the
            // out-parameter GetExcelVersion, the catch included, leaves a non-empty status. Later
            // calls therefore skip the registry read.
            if (String.IsNullOrEmpty(ExcelStatus)) Init();
        }

        /// <summary>
        /// Find out what version of Excel in installed.
        /// https://support.microsoft.com/en-us/kb/224925
        /// </summary>
        /// <returns></returns>
        private static double GetExcelVersion()
        {
            // Each numeric subkey name under this key is taken as an Office version, and the
            // largest one wins.
            const string rootKeyOfficeName = "SOFTWARE\\Microsoft\\Office";
            string excelKeyName = string.Empty;
            double officeVersion = -1;
            try
            {
                // OpenSubKey returns null when the key is absent, so the loop then throws, and the
                // catch turns that into -1.
                RegistryKey rootKeyOffice = Registry.LocalMachine.OpenSubKey(rootKeyOfficeName);
                foreach (string sk in rootKeyOffice.GetSubKeyNames())
                {
                    double d = 0;
                    // Non-numeric names fail TryParse and are skipped, so subkeys "Common", "15.0"
                    // and "16.0" give 16.0. If none parse, the result stays at the starting -1.
                    if (Double.TryParse(sk, out d)) officeVersion = Math.Max(d, officeVersion);
                }
            }
            catch (Exception e)
            {
                Syslog.Log.WriteEntry("error retrieving excel version.",e.Message);
                officeVersion = -1;
            }
            finally
            {
            }
            return officeVersion;
        }

        /// <summary>
        /// Get Excel version info
        /// </summary>
        /// <returns></returns>
        private static bool GetExcelVersion(out double excelVersion, out string excelVersionStr, out string excelFilter, 
            out string excelFilterCsv, out string excelExtension, out string excelStatus)
        {
            // ExcelProblem is cleared here as well, so a call to Init throws away any import
            // message still waiting to be read.
            ExcelStatus = "";
            ExcelProblem = "";
            bool isPresent = true;
            excelVersion = 0;
            excelVersionStr = "";
            excelFilter = "";
            excelFilterCsv = "";
            excelExtension = "";
            excelStatus = "";
            try
            {
                excelVersion = GetExcelVersion();
                if (excelVersion > 0)
                    excelVersionStr = "Excel version: " + excelVersion.ToString("##0.0#");
                else
                    excelVersionStr = "Excel version: na";
                // A version above 11.5 (for example 16.0) offers .xlsx in the filters and as the
                // extension. A version from 0 up to 11.5 offers only .xls, and 0 or -1 means Excel
                // was not found.
                if (excelVersion > 11.5)
                {
                    excelFilter = "Excel Files (*.xls,*.xlsx)|*.xls;*.xlsx";
                    excelFilterCsv = "Soil test files (*.csv,*.txt,*.dat,*.xls,*.xlsx)|*.csv;*.txt;*.dat;*.xls;*.xlsx|All Files (*.*)|*.*";
                    excelExtension = ".xlsx";
                    excelStatus = "Excel is installed";
                }
                else if (excelVersion > 0)
                {
                    excelFilter = "Excel Files (*.xls)|*.xls";
                    excelFilterCsv = "Soil test files (*.csv,*.txt,*.dat,*.xls)|*.csv;*.txt;*.dat;*.xls|All Files (*.*)|*.*";
                    excelExtension = ".xls";
                    excelStatus = "Excel is out of date";
                }
                else
                {
                    excelFilter = "Excel Files (*.xls)|*.xls";
                    excelFilterCsv = "Soil test files (*.csv,*.txt,*.dat,*.xls)|*.csv;*.txt;*.dat;*.xls|All Files (*.*)|*.*";
                    // With Excel missing, the filters list only .xls and the extension stays
                    // .xlsx; isPresent becomes false, and that value is what Init stores in
                    // ExcelExists.
                    excelExtension = ".xlsx";
                    excelStatus = "Excel is not installed.";
                    isPresent = false;
                }
            }
            catch (Exception ex)
            {
                isPresent = false;
                excelStatus = "Failed to access Excel info.";
                // Any failure counts as Excel not present, and the status text shows that the
                // lookup itself failed rather than that Excel is missing.
                Syslog.Log.WriteEntry(ex.Message, "ExcelData::GetExcelVersion(double,string,string,string,string)", Syslog.Log.Error);
            }
            return isPresent;
        }

        /// <summary>
        /// Get Excel Installed
        /// </summary>
        /// <returns></returns>
        public static bool GetExcelInstalled()
        {
            CheckInit();
            return ExcelExists;
        }

        /// <summary>
        /// Get Excel Version Text
        /// </summary>
        /// <returns></returns>
        public static string GetExcelVersionStr()
        {
            CheckInit();
            return ExcelVersionStr;
        }

        /// <summary>
        /// Get Excel Extension
        /// </summary>
        /// <returns></returns>
        public static string GetExcelExtension()
        {
            CheckInit();
            return ExcelExtension;
        }

        /// <summary>
        /// Get Excel filter
        /// </summary>
        /// <returns></returns>
        public static string GetExcelFilter()
        {
            CheckInit();
            return ExcelFilter;
        }

        /// <summary>
        /// Get Csv filter
        /// </summary>
        /// <returns></returns>
        public static string GetCsvFilter()
        {
            CheckInit();
            return ExcelFilterCsv;
        }

        /// <summary>
        /// Get connection sring
        /// </summary>
        /// <param name="strFile"></param>
        /// <returns></returns>
        public static string GetConnectionString(string strFile)
        {
            string connectionString = string.Empty;
            // The path is trimmed before it goes into the connection strings, and a lower-cased
            // copy is used only for the extension test, so ".XLSX" is matched too.
            strFile = strFile.Trim();
            string fName = strFile.ToLower();

            var connectionStrings = new List<string>();
            for (int i = 0; i < 3; i++) connectionStrings.Add("");
            // Three candidates: Jet with IMEX=1, ACE reading as Excel 8.0 without IMEX, and ACE
            // reading as Excel 12.0 Xml with IMEX=1. Every candidate has HDR=Yes, so the first row
            // supplies column names.
            connectionStrings[0] = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};" +
                "Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\";", strFile);
            connectionStrings[1] = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};" +
                "Extended Properties=\"Excel 8.0;HDR=YES\";", strFile);
            connectionStrings[2] = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};" +
                "Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\";", strFile);

            // The installed version is fetched only so the failure log entry below can include it.
            double excelVersion = GetExcelVersion();
            string sheetName = "";
            if (fName.EndsWith(".xlsx"))
            {
                connectionString = connectionStrings[2];
                sheetName = GetExcelSheetName(strFile, connectionString);
            }
            else if (fName.EndsWith(".xls"))
            {
                // For .xls each candidate is tried in order and kept once it yields a sheet name.
                // Each try opens a real connection, and when all three fail the last candidate is
                // what gets returned.
                for (int i = 0; i <= 2; i++)
                {
                    connectionString = connectionStrings[i];
                    sheetName = GetExcelSheetName(strFile, connectionString);
                    if (!string.IsNullOrWhiteSpace(sheetName))
                    {
                        break;
                    }
                }
            }
            else
            {
                Syslog.Log.WriteEntry("LoadXLS", string.Format("Not an xls file: <{0}>", strFile),
                    Syslog.Log.Error);
            }
            // Only the two known extensions reach this log entry; any other extension was already
            // logged above and returns an empty connection string.
            if (String.IsNullOrWhiteSpace(sheetName))
                if ((fName.EndsWith(".xls")) || (fName.EndsWith(".xlsx")))
                    Syslog.Log.WriteEntry(String.Format("Failed to open {0}\r\n{1}", fName, connectionString), "Excel version: " + excelVersion.ToString(), Syslog.Log.Error);

            // The result may not open the file; callers learn that only when their own sheet
            // lookup comes back empty.
            return connectionString;
        }

        /// <summary>
        /// Get ComboBox value
        /// </summary>
        /// <param name="wbSheet"></param>
        /// <param name="row"></param>
        /// <param name="cc"></param>
        /// <returns></returns>
        private static string getComboboxValue(_Worksheet wbSheet, int row, int cc)
        {
            string retVal = "";
            // A null sheet or a column below 1 returns "" without touching Excel.
            if ((wbSheet != null) && (cc > 0))
            {
                try
                {
                    var cell = (Range)wbSheet.Cells[row, cc];
                    var cellVal = cell.Value;
                    if (cellVal == null || String.IsNullOrWhiteSpace(cellVal.ToString()))
                    {
                        // When the cell is empty, the shape at index cc is taken as a form
                        // control. Its list-fill range is looked up on the sheet, and the cell at
                        // row cc of that range supplies the value.
                        var boxName = wbSheet.Shapes.Item(cc).ControlFormat.ListFillRange;
                        Range rng = wbSheet[boxName, Type.Missing];
                        cellVal = ((Range)rng[cc, Type.Missing]).Value;
                    }
                    if (cellVal != null)
                    {
                        retVal = cellVal.ToString();
                    }
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message,
                        "ExcelData::getComboboxValue()", Syslog.Log.Warning);
                    retVal = "";
                }
            }
            return retVal;
        }
        /// <summary>
        /// Return list of sheet names
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public static List<string> GetExcelSheetNames(string excelFile, string connectionString)
        {
            OleDbConnection objConn = null;
            DataTable dt = null;
            var sheetNames = new List<string>();
            try
            {
                // Create connection object by using the preceding connection string.
                objConn = new OleDbConnection(connectionString);
                objConn.Open();
                // Get the data table containing the schema.
                dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                // A null schema table gives an empty list rather than an exception.
                if (dt == null)
                {
                    return sheetNames;
                }
                // Add the sheet name to the string array.
                int inx = 0;
                foreach (DataRow row in dt.Rows)
                {
                    // Names come from the TABLE_NAME column in the order the provider returns
                    // them; with the Excel providers, worksheets carry a trailing "$" such as
                    // "Sheet1$".
                    sheetNames.Add(row["TABLE_NAME"].ToString());
                    inx++;
                }
                return sheetNames;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("GetExcelSheetNames", string.Format("file: <{0}> {1}", excelFile, ex.Message),
                    Syslog.Log.Error);
                // Any exception is logged and returns whatever names were gathered before it,
                // usually none. An empty list is how callers learn the connection failed.
                return sheetNames;
            }
            finally
            {
                // Clean up.
                if (objConn != null)
                {
                    // Runs on every return path, including the early one for a null schema, so the
                    // connection and schema table are always closed and disposed.
                    objConn.Close();
                    objConn.Dispose();
                }
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        /// <summary>
        /// Get first sheet name
        /// </summary>
        /// <param name="excelFile"></param>
        /// <param name="comnnectionString"></param>
        /// <returns></returns>
        public static string GetExcelSheetName(string excelFile, string comnnectionString)
        {
            string sheetName = string.Empty;
            var sheetNames = GetExcelSheetNames(excelFile, comnnectionString);
            // The first name is the default, but any later name containing "sheet1" in any case
            // replaces it, and the last such match wins. ["Data$", "Sheet1$", "Sheet10$"] gives
            // "Sheet10$", since that name also contains "sheet1".
            if (sheetNames.Count > 0) sheetName = sheetNames[0];

            for (int i = 0; i < sheetNames.Count; i++)
            {
                string sn = sheetNames[i];
                if (sn.ToLower().Contains("sheet1")) sheetName = sn;
            }
            return sheetName;
        }

        //******************************************* Loading xls and csv files ********************************************
        /// <summary>
        /// This is the old Nutrient Manager version to be used to re-create old copies of Soil spreadsheets.  This method is use in the test mehods.
        /// </summary>
        /// <param name="strFile"></param>
        /// <param name="pageNumber"></param>
        /// <param name="comnnectionString"></param>
        /// <returns></returns>
        public static DataTable LoadXLS(string strFile, int pageNumber, string comnnectionString)
        {
            var dt = new DataTable();
            List<string> sheetNames = GetExcelSheetNames(strFile, comnnectionString);
            if (sheetNames.Count == 0)
            {
                Syslog.Log.WriteEntry("LoadXLS", string.Format("file: <{0}> no sheets found.", strFile),
                    Syslog.Log.Error);
                return dt;
            }
            // pageNumber is a zero-based index into the provider's sheet order, so with two sheets
            // only 0 and 1 are accepted.
            if (sheetNames.Count <= pageNumber)
            {
                Syslog.Log.WriteEntry("LoadXLS", string.Format("file: <{0}> sheet {1} not found.", strFile, pageNumber),
                    Syslog.Log.Error);
                return dt;
            }
            string sheetName = sheetNames[pageNumber];
            // An empty connection string has already made GetExcelSheetNames fail and log, so this
            // check is reached only when that list was somehow non-empty.
            if (String.IsNullOrEmpty(comnnectionString)) return dt;

            using (var con = new OleDbConnection(comnnectionString))
            {
                try
                {
                    con.Open();
                    var ds = new DataSet();
                    // Closing brackets in the sheet name are doubled so the name stays inside the
                    // bracketed identifier.
                    var cmd = new OleDbCommand("SELECT * FROM [" + sheetName.Replace("]", "]]") + "]", con);
                    var da = new OleDbDataAdapter();
                    da.SelectCommand = cmd;
                    da.Fill(ds);
                    // The adapter fills one table per select, so Tables[0] holds the sheet's rows,
                    // with column names from the header row.
                    dt = ds.Tables[0];
                    con.Close();
                }
                catch (Exception ex)
                {
                    // A failed query is logged as a warning, and the caller gets the empty table
                    // made at the start.
                    Syslog.Log.WriteEntry("Problem loading " + strFile + " " + ex.Message + ex.StackTrace, Syslog.Log.Warning);
                }
                finally
                {
                    if (con != null &&
                        (con.State != ConnectionState.Broken || con.State != ConnectionState.Closed))
                        con.Close();
                }
            }
            return dt;
        }

        #region Create 590_Manure_Records template with Field Names (WRITING TO EXCEL)
        public static bool Create590ManureRecordsTemplatewithFieldNames(List<string> fieldslist, string[] manuresourceslist, string filename, string type, Array fs, bool loads)
        {
            // Builds a one-sheet .xlsx in memory and writes it to filename only at the end; type
            // "blank" gives an empty data-entry grid, and any other value gives one row for each
            // name in fieldslist.
            var workbook = new XSSFWorkbook();
            var sheet = (XSSFSheet)workbook.CreateSheet("sheet");
            int rowIndex = 0;
            IRow headerrow1 = sheet.CreateRow(rowIndex);
            // NPOI row height is in twentieths of a point, so 1400 makes the header row 70 points
            // tall to fit wrapped header text.
            sheet.GetRow(0).Height = 1400;

            List<string> headerrows = new List<string>();
            headerrows.Add("Application Date");
            headerrows.Add("Field Name");
            headerrows.Add("Acres Applied");
            headerrows.Add("Nutrient Source");
            // loads only changes the sixth header, giving "# Loads" or "Spreader Rate
            // (units/acre)". Both layouts keep eight columns: date, field, acres, source, volume,
            // loads or rate, method, notes.
            if (loads == true)
            {
                headerrows.Add("Spreader Volume");
                headerrows.Add("# Loads");
            }
            else
            {
                headerrows.Add("Spreader Volume");
                headerrows.Add("Spreader Rate (units/acre)");
            }
            headerrows.Add("Application Method");
            headerrows.Add("Notes");

            createandsetCell(headerrow1, headerrows, 0, sheet, workbook);  // createheaderrows 

            // Only the exact string "blank" picks the empty grid; other values, including "Blank",
            // pick the field-list layout.
            if (type == "blank")
            {
                //CREATE A HIDDEN WORKSHEET & LIST THE NAMES OF FIELDS, AND ASSIGN THE SHEET AND RANGE$$ AS FORMULA LIST TO DROP DOWN LIST ON MAIN SHEET..
                if (fieldslist.Count > 0)
                {
                    // Field names go on a hidden helper sheet for column 1 (Field Name), and the
                    // validation covers rows 1 through 200. An empty list is skipped, because the
                    // helper would then define an empty range.
                    CreateDropDownListForExcel(sheet, fieldslist.ToArray(), 1, 200, 1);
                }

                // Rows 1 to 199 are created; each gets its own explicit-list validations for
                // column 6 (application method) and column 3 (nutrient source).
                for (int i = 1; i < 200; i++)
                {
                    IRow row = sheet.CreateRow(i);

                    // Each call adds a separate validation object for one cell, so the sheet ends
                    // up with one validation per row per column instead of one range-wide rule.
                    createDropDownExcel(sheet, new[] { "Inject", "Incorp", "Surface" }, i, 6);

                    if (manuresourceslist.Length != 0)
                    {
                        createDropDownExcel(sheet, manuresourceslist.ToArray(), i, 3);
                    }

                    // Both styles are made again for every row, so the workbook gains two styles
                    // for each of the 199 rows.
                    ICellStyle dateformat = workbook.CreateCellStyle();
                    dateformat.DataFormat = workbook.CreateDataFormat().GetFormat("MM/dd/yyyy");
                    ICell col1 = row.CreateCell(0);
                    row.GetCell(0).CellStyle = dateformat;

                    ICellStyle rest = workbook.CreateCellStyle();
                    rest.DataFormat = workbook.CreateDataFormat().GetFormat("#.##");

                    // Cells 1, 2, 3, 5 and 6 are created empty so the formats can attach; column 4
                    // (spreader volume) and column 7 (notes) get no cell.
                    col1 = row.CreateCell(1);
                    col1 = row.CreateCell(2);
                    col1 = row.CreateCell(3);
                    col1 = row.CreateCell(5);
                    col1 = row.CreateCell(6);
                    row.GetCell(2).CellStyle = rest;

                }
            }
            else
            {
                // i2 is the sheet row, starting below the header, and i3 is the zero-based index
                // into fs that runs parallel to fieldslist.
                int i2 = 1;
                int i3 = 0;
                foreach (string field in fieldslist)
                {
                    IRow rowdata = sheet.CreateRow(i2);

                    createDropDownExcel(sheet, new[] { "Inject", "Incorp", "Surface" }, i2, 6);

                    if (manuresourceslist.Length != 0)
                    {
                        createDropDownExcel(sheet, manuresourceslist.ToArray(), i2, 3);
                    }

                    ICellStyle dateformat = workbook.CreateCellStyle();
                    dateformat.DataFormat = workbook.CreateDataFormat().GetFormat("MM/dd/yyyy");
                    ICell col1 = rowdata.CreateCell(0);
                    rowdata.GetCell(0).CellStyle = dateformat;

                    ICellStyle rest = workbook.CreateCellStyle();
                    rest.DataFormat = workbook.CreateDataFormat().GetFormat("#.##");


                    col1 = rowdata.CreateCell(1);
                    col1.SetCellValue(field);


                    col1 = rowdata.CreateCell(2);
                    // fs must hold at least as many elements as fieldslist, because element i3 is
                    // read for each field. The value is stored as text from ToString, not as a
                    // number.
                    col1.SetCellValue(fs.GetValue(i3).ToString());
                    col1 = rowdata.CreateCell(3);
                    col1 = rowdata.CreateCell(5);
                    col1 = rowdata.CreateCell(6);
                    rowdata.GetCell(2).CellStyle = rest;
                    i2++;
                    i3++;

                }


            }
            try
            {
                // Any exception from creating or writing the file, such as a locked or missing
                // path, makes the method return false without a log entry.
                FileStream fileStream = File.Create(filename);
                workbook.Write(fileStream);
                fileStream.Close();
                return true;
            }
            catch
            {
                return false;
            }



        }
        #endregion
        #region Create Daily Log template with Field Names (WRITING TO EXCEL)
        /// <summary>
        /// Same build-and-write flow as the 590 template, but with ten columns: date, driver, field
        /// ID, acres, source, volume, loads or rate, soil conditions, weather, application method.
        /// </summary>
        public static bool CreateDailyLogTemplatewithFieldNames(List<string> fieldslist, string[] manuresourceslist, string filename, string type, Array fs, bool loads)
        {
            var workbook = new XSSFWorkbook();
            var sheet = (XSSFSheet)workbook.CreateSheet("sheet");
            int rowIndex = 0;
            IRow headerrow1 = sheet.CreateRow(rowIndex);
            sheet.GetRow(0).Height = 1400;

            List<string> headerrows = new List<string>();
            headerrows.Add("Application Date");
            headerrows.Add("Driver");
            headerrows.Add("Field ID");
            headerrows.Add("Acres Applied");
            headerrows.Add("Manure/Process Wastewater Source");
            if (loads == true)
            {
                headerrows.Add("Spreader Volume");
                headerrows.Add("# Loads");
            }
            else
            {
                headerrows.Add("Spreader Volume");
                headerrows.Add("Spreader Rate (units/acre)");
            }
            headerrows.Add("Soil Conditions* (saturated, dry clay, non-sat., frozen, snow)");
            headerrows.Add("Weather** During Application(temp & precipitation)");
            headerrows.Add("Application (Inject/Incorp/Surface)");

            createandsetCell(headerrow1, headerrows, 0, sheet, workbook);  // createheaderrows 

            if (type == "blank")
            {
                //CREATE A HIDDEN WORKSHEET & LIST THE NAMES OF FIELDS, AND ASSIGN THE SHEET AND RANGE$$ AS FORMULA LIST TO DROP DOWN LIST ON MAIN SHEET..
                if (fieldslist.Count > 0)
                {
                    // In the blank layout both the field list (column 2) and the manure sources
                    // (column 4) use hidden-sheet formula lists over rows 1 to 200. The two
                    // columns differ, so their helper sheets and names do not clash.
                    CreateDropDownListForExcel(sheet, fieldslist.ToArray(), 1, 200, 2);
                }
                if (manuresourceslist.Length != 0)
                {
                    CreateDropDownListForExcel(sheet, manuresourceslist.ToArray(), 1, 200, 4);
                }

                // Every row gets explicit lists for soil conditions (column 7) and application
                // method (column 9); column 8, weather, stays free text.
                for (int i = 1; i < 200; i++)
                {
                    IRow row = sheet.CreateRow(i);
                    createDropDownExcel(sheet, new[] { "saturated", "dry cracked", "non - sat.", "frozen", "snow" }, i, 7);
                    createDropDownExcel(sheet, new[] { "Inject", "Incorp", "Surface" }, i, 9);

                    ICellStyle dateformat = workbook.CreateCellStyle();
                    dateformat.DataFormat = workbook.CreateDataFormat().GetFormat("MM/dd/yyyy");
                    ICell col1 = row.CreateCell(0);
                    row.GetCell(0).CellStyle = dateformat;

                    ICellStyle rest = workbook.CreateCellStyle();
                    rest.DataFormat = workbook.CreateDataFormat().GetFormat("#.##");

                    // Acres (column 3) and volume (column 5) get the two-decimal format, and
                    // column 6, loads or rate, gets "#" below.
                    col1 = row.CreateCell(3);
                    col1 = row.CreateCell(5);
                    row.GetCell(3).CellStyle = rest;
                    row.GetCell(5).CellStyle = rest;

                    ICellStyle rest2 = workbook.CreateCellStyle();
                    rest2.DataFormat = workbook.CreateDataFormat().GetFormat("#");

                    col1 = row.CreateCell(6);
                    row.GetCell(6).CellStyle = rest2;

                }
            }
            else
            {
                int i2 = 1;
                int i3 = 0;
                // In the field-list layout the manure sources are attached one cell at a time as
                // explicit lists instead of through a hidden sheet, and fs is indexed in step with
                // fieldslist as in the 590 template.
                foreach (string field in fieldslist)
                {
                    IRow rowdata = sheet.CreateRow(i2);

                    createDropDownExcel(sheet, new[] { "saturated", "dry cracked", "non - sat.", "frozen", "snow" }, i2, 7);
                    createDropDownExcel(sheet, new[] { "Inject", "Incorp", "Surface" }, i2, 9);

                    if (manuresourceslist.Length != 0)
                    {
                        createDropDownExcel(sheet, manuresourceslist.ToArray(), i2, 4);
                    }

                    ICell col1 = rowdata.CreateCell(2);
                    col1.SetCellValue(field);

                    col1 = rowdata.CreateCell(3);
                    // The acres value from fs is written as text in column 3, and the "#.##" style
                    // is then applied to that same cell.
                    col1.SetCellValue(fs.GetValue(i3).ToString());

                    ICellStyle dateformat = workbook.CreateCellStyle();
                    dateformat.DataFormat = workbook.CreateDataFormat().GetFormat("MM/dd/yyyy");

                    col1 = rowdata.CreateCell(0);
                    rowdata.GetCell(0).CellStyle = dateformat;

                    ICellStyle rest = workbook.CreateCellStyle();
                    rest.DataFormat = workbook.CreateDataFormat().GetFormat("#.##");

                    col1 = rowdata.CreateCell(5);
                    rowdata.GetCell(3).CellStyle = rest;
                    rowdata.GetCell(5).CellStyle = rest;

                    ICellStyle rest2 = workbook.CreateCellStyle();
                    rest2.DataFormat = workbook.CreateDataFormat().GetFormat("#");

                    col1 = rowdata.CreateCell(6);
                    rowdata.GetCell(6).CellStyle = rest2;

                    i2++;
                    i3++;
                }
            }
            try
            {
                FileStream fileStream = File.Create(filename);
                workbook.Write(fileStream);
                fileStream.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region createandsetCell
        // INSERT ROW CELLS VALUES
        public static void createandsetCell(IRow headerrows, List<string> values, int columnstart, XSSFSheet sheet, IWorkbook workbook)
        {
            // Values fill consecutive cells from columnstart; for example, eight headers starting
            // at 0 fill columns 0 to 7.
            foreach (string value in values)
            {
                ICell headcol = headerrows.CreateCell(columnstart);
                headcol.SetCellValue(value);
                // Each header cell gets a new wrap-text style so long titles break onto lines
                // inside the tall header row.
                var headstyle = (XSSFCellStyle)workbook.CreateCellStyle();
                headstyle.WrapText = true;
                headcol.CellStyle = headstyle;
                // Width is in 1/256ths of a character, so 3000 is about 11.7 characters; that
                // narrow width is what makes the long headers wrap.
                sheet.SetColumnWidth(columnstart, 3000);
                columnstart++;
            }
        }
        #endregion
        #region createDropDownExcel
        // cell drop down list 
        public static void createDropDownExcel(XSSFSheet sheet, string[] dropvals, int row, int col)
        {
            IDataValidationHelper dataValidationHelper =
                new XSSFDataValidationHelper(sheet);
            // The range covers one cell only, with the same row and column on both ends.
            CellRangeAddressList addressList =
                new CellRangeAddressList(row, row, col, col);
            IDataValidationConstraint dvConstraint =
                dataValidationHelper.CreateExplicitListConstraint(dropvals);
            IDataValidation validation = dataValidationHelper.
                CreateValidation(dvConstraint, addressList);
            // Blank cells are allowed, so leaving the drop-down unset does not trigger a
            // validation error.
            validation.SuppressDropDownArrow = true;
            validation.EmptyCellAllowed = true;
            sheet.AddValidationData(validation);
        }


        public static void CreateDropDownListForExcel(XSSFSheet sheet, string[] dropDownValues, int startRow, int lastRow, int column)
        {
            if (sheet == null) return;

            IWorkbook workbook = sheet.Workbook;

            // The helper sheet and the defined name share this text, for example
            // "sheetDropDownValuesForColumn2". It depends only on the sheet name and the column,
            // so it can be made once per column on a sheet.
            string dropDownListSheetName = sheet.SheetName + "DropDownValuesForColumn" + column;

            //create cell with drop down values and Create a name for the drop down list value range    
            ISheet itemsListSheet = workbook.CreateSheet(dropDownListSheetName);
            // Values go into column A from the first row down, one per row and in the given order.
            for (int i = 0, length = dropDownValues.Length; i < length; i++)
            {
                string name = dropDownValues[i];
                IRow r = itemsListSheet.CreateRow(i);
                ICell cell = r.CreateCell(0);
                cell.SetCellValue(name);
            }

            IName namedCell = workbook.CreateName();
            namedCell.NameName = dropDownListSheetName;
            // Three values give "...Column2!$A$1:$A$3", a fixed absolute range matching the list
            // length.
            namedCell.RefersToFormula = dropDownListSheetName + "!$A$1:$A$" + dropDownValues.Length;
            //create formula that can set as drop down values in mai sheet.
            IDataValidationHelper dataValidationHelper = new XSSFDataValidationHelper(sheet);
            IDataValidationConstraint constraint =
                dataValidationHelper.CreateFormulaListConstraint(dropDownListSheetName);
            CellRangeAddressList addressList =
                new CellRangeAddressList(startRow, lastRow, column, column);
            IDataValidation dataValidation =
                dataValidationHelper.CreateValidation(constraint, addressList);

            // The helper sheet is hidden after its index is looked up, so users see only the main
            // sheet while the lists stay usable.
            int sheetNr = workbook.GetSheetIndex(itemsListSheet);
            workbook.SetSheetHidden(sheetNr, SheetState.Hidden);
            sheet.AddValidationData(dataValidation);
        }
        #endregion

        public static string GetExcellProblems()
        {
            // Reading clears the message, so a second call returns "" until another import sets
            // it.
            string problem = ExcelProblem;
            ExcelProblem = "";
            return problem;
        }

        //***************************** take 2 at loading files using IGT ***************************
        public static DataTable FindAndLoadXLS(string strFile, int minimumColumns)
        {
            ExcelProblem = "";
            IWorkbook book;
            string fileName = strFile;
            // Only ".xls" opens as HSSF (the binary format); every other extension, .xlsx
            // included, is opened as XSSF.
            string ext = Path.GetExtension(fileName).ToLower();
            // The whole workbook is read into memory inside the using block, so the file is closed
            // again before any rows are processed.
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                if (ext == ".xls")
                {
                    book = new HSSFWorkbook(fs);
                }
                else
                {
                    book = new XSSFWorkbook(fs);
                }
            }
            var sheet = book.GetSheetAt(0);

            if (sheet == null)
            {
                Syslog.Log.WriteEntry("LoadXLS", string.Format("file: <{0}> no sheets found.", strFile),
                    Syslog.Log.Error);
                return new DataTable();
            }

            var dt = new DataTable(sheet.SheetName);
            var headerRow = sheet.GetRow(0);        // the header row
            // cellsCount first holds the number of physical header cells and is reset below to the
            // number of named columns.
            int cellsCount = headerRow.Cells.Count; // number of columns in header

            // create table columns
            var listOfColumns = new List<string>();
            // Header cells with no text are skipped. Row cell i is later written to table column
            // i, so the columns line up only when the named headers run from column 0 with no
            // gaps.
            foreach (var headerCell in headerRow)
            {
                var txt = headerCell.ToString();
                if (!String.IsNullOrWhiteSpace(txt))
                {
                    dt.Columns.Add(headerCell.ToString());
                    listOfColumns.Add(headerCell.ToString());
                }
            }
            //we have found a K column so old get phosphorus in Mehlich 3. 
            int LastRequiredColumn = cellsCount = listOfColumns.Count;
            if (listOfColumns.FindIndex(c => c.Equals("BpH", StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                // When a BpH column exists, the required span ends at the last of P, K, OM or PH;
                // matching ignores case. Headers [LabID, BpH, PH, OM, P, K, Ca] give 5 (K). If
                // none of the four is present, the value is -1, so no cell counts as blank.
                LastRequiredColumn = -1;
                for (int i = 0; i < listOfColumns.Count; i++)
                {
                    string cn = listOfColumns[i];
                    if (cn.Equals("P", StringComparison.OrdinalIgnoreCase) ||
                        cn.Equals("K", StringComparison.OrdinalIgnoreCase) ||
                        cn.Equals("OM", StringComparison.OrdinalIgnoreCase) || cn.Equals("PH", StringComparison.OrdinalIgnoreCase))
                        LastRequiredColumn = Math.Max(LastRequiredColumn, i);
                }
            }
            // A sheet that has both Crop7 and Crop8 columns has its required span cut to the index
            // of Crop1, or -1 if that column is missing, whatever the BpH rule set.
            if ((listOfColumns.FindIndex(c => c.Equals("Crop8", StringComparison.OrdinalIgnoreCase)) >= 0) &&
                (listOfColumns.FindIndex(c => c.Equals("Crop7", StringComparison.OrdinalIgnoreCase)) >= 0))
            {
                Log.WriteEntry("Loading " + strFile, EventLogEntryType.Information);
                //from v25+ fixed nutrient methods not required
                LastRequiredColumn = listOfColumns.FindIndex(c => c.Equals("Crop1", StringComparison.OrdinalIgnoreCase));
            }
            string errRows = "";
            int irow = 0;
            int err = 0;
            // nBlanks is never reset, so reading stops at the 21st blank-looking row in the sheet
            // overall, whether or not those rows are consecutive.
            int maxBlanks = 20;//stop reading the file after 20 blank rows.
            int nBlanks = 0;//actual blank rows found.
            // Row 0, the header, is skipped by the irow test. Enumeration visits only rows that
            // physically exist, so irow counts rows as visited.
            foreach (IRow row in sheet)
            {
                if (irow > 0)
                {
                    //filter out blank lines - looking for blank values past the required columns since 
                    List<ICell> nullValues = row.Cells.FindAll(d => d.ColumnIndex <= LastRequiredColumn && d.CellType == CellType.Blank);
                    // Only physically present cells of Blank type in the required span are
                    // counted; cells that are absent from the row do not count. A row with 0 or 1
                    // such blanks is read.
                    if (nullValues.Count.Equals(0) || nullValues.Count.Equals(1))
                    {
                        string code = "";
                        var dr = dt.NewRow();
                        for (int i = 0; i < cellsCount; i++)
                        {
                            if (i == 0) code = "";
                            // Missing cells come back as null and are stored as "". A Blank-typed
                            // cell is not null, matches no case of the switch, and leaves the
                            // field DBNull.
                            var cell = row.GetCell(i, MissingCellPolicy.RETURN_NULL_AND_BLANK); // <-- regardless of cell type convert it to a string
                            if (cell != null)
                            {
                                // Any cell with text keeps the row, so a row with a blank first
                                // cell (a sample without a lab ID) is still read.
                                code += cell.ToString();
                                string colName = dt.Columns[i].ToString();
                                
                                // Any column whose name contains "date", "Date" or "DATE" gets the
                                // cell's display text, so a date cell arrives as text instead of a
                                // serial number.
                                if ((colName.Contains("date") || colName.Contains("Date")) || colName.Contains("DATE"))
                                {
                                    dr[i] = cell.ToString();
                                }
                                else
                                {
                                    // Formula and error cells match no case and leave the field
                                    // DBNull. Columns were added without a type, so numbers and
                                    // booleans are stored as strings.
                                    switch (cell.CellType)
                                    {
                                        case CellType.String:
                                            dr[i] = cell.StringCellValue;
                                            break;
                                        case CellType.Numeric:
                                            dr[i] = cell.NumericCellValue;
                                            break;
                                        case CellType.Boolean:
                                            dr[i] = cell.BooleanCellValue;
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                dr[i] = "";
                            }
                        }
                        //add row if not blank.
                        if (!String.IsNullOrWhiteSpace(code))
                            dt.Rows.Add(dr);
                    }
                    else if (nullValues.Count >= LastRequiredColumn)
                    {
                        // Here, with LastRequiredColumn at 5, a row with 5 or more blank required
                        // cells counts as empty and is not reported.
                        nBlanks += 1;
                        if (nBlanks > maxBlanks)
                        {
                            break;
                        }
                    }
                    else 
                    {
                        if (nullValues.Count > 1)
                        {
                            //error where more than one column is black
                            errRows += (irow + 1) + ", ";
                            // Between these two cases, for example 3 blanks out of 5 required, the
                            // row is dropped and its number is kept as irow + 1, which is 1-based.
                            err++;
                        }
                    }
                }
                irow++;
            }
            // "4, 7, 9, " is trimmed to "4, 7, 9" so the message does not end in a comma.
            if (!String.IsNullOrWhiteSpace(errRows))
            {
                errRows = errRows.Trim();
                errRows = errRows.TrimEnd(',');
            }
            if (err > 0)
            {
                string msg = "One row has been ignored because it has two or more blank values." +
                    "\r\n\r\nImport file: \r\n" + strFile + "\r\nRows missing data: " + errRows;
                if (err > 1)
                {
                    // With three bad rows the message starts "3 rows have been ignored because
                    // they have two or more blank values."
                    ExcelProblem = msg.Replace("One row has", (err.ToString()+ " rows have")).Replace(" it has", " they have");
                }
                else if (err == 1)
                {
                    ExcelProblem = msg;
                }
            }
            return dt;
        }
        //same as above but sheet index provided
        public static DataTable FindAndLoadXLS(string strFile, int minimumColumns, int theSheet)
        {
            // Works like the single-sheet reader but takes a zero-based sheet index, keeps blank
            // header cells as columns, skips the Crop rule, and adds every row that passes the
            // blank test, even one whose cells are all empty.
            ExcelProblem = "";
            IWorkbook book;
            string fileName = strFile;
            string ext = Path.GetExtension(fileName).ToLower();
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                if (ext == ".xls")
                {
                    book = new HSSFWorkbook(fs);
                }
                else
                {
                    book = new XSSFWorkbook(fs);
                }
            }
            // theSheet indexes the workbook's sheets in order, with 0 as the first.
            var sheet = book.GetSheetAt(theSheet);

            if (sheet == null)
            {
                Syslog.Log.WriteEntry("LoadXLS", string.Format("file: <{0}> no sheets found.", strFile),
                    Syslog.Log.Error);
                return new DataTable();
            }

            var dt = new DataTable(sheet.SheetName);
            var headerRow = sheet.GetRow(0);        // the header row
            int cellsCount = headerRow.Cells.Count; // number of columns in header

            // create table columns
            var listOfColumns = new List<string>();
            // Every physical header cell becomes a column here, even an empty one, so table
            // columns follow the header's cell positions.
            foreach (var headerCell in headerRow)
            {
                dt.Columns.Add(headerCell.ToString());
                listOfColumns.Add(headerCell.ToString());
            }
            //we have found a K column so old get phosphorus in Mehlich 3. 
            int LastRequiredColumn = cellsCount;
            if (listOfColumns.FindIndex(c => c.Equals("BpH", StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                LastRequiredColumn = -1;
                for (int i = 0; i < listOfColumns.Count; i++)
                {
                    string cn = listOfColumns[i];
                    if (cn.Equals("P", StringComparison.OrdinalIgnoreCase) ||
                        cn.Equals("K", StringComparison.OrdinalIgnoreCase) ||
                        cn.Equals("OM", StringComparison.OrdinalIgnoreCase) || cn.Equals("PH", StringComparison.OrdinalIgnoreCase))
                        LastRequiredColumn = Math.Max(LastRequiredColumn, i);
                }
            }

            string errRows = "";
            int irow = 0;
            int err = 0;
            int maxBlanks = 20;//stop reading the file after 20 blank rows.
            int nBlanks = 0;//actual blank rows found.
            foreach (IRow row in sheet)
            {
                if (irow > 0)
                {
                    //filter out blank lines - looking for blank values past the required columns since 
                    List<ICell> nullValues = row.Cells.FindAll(d => d.ColumnIndex <= LastRequiredColumn && d.CellType == CellType.Blank);
                    // The same blank counts apply: 0 or 1 reads the row, at least
                    // LastRequiredColumn counts as empty, and anything between is reported.
                    if (nullValues.Count.Equals(0) || nullValues.Count.Equals(1))
                    {
                        var dr = dt.NewRow();
                        for (int i = 0; i < cellsCount; i++)
                        {
                            var cell = row.GetCell(i, MissingCellPolicy.RETURN_NULL_AND_BLANK); // <-- regardless of cell type convert it to a string
                            if (cell != null)
                            {
                                string colName = dt.Columns[i].ToString();
                                
                                if ((colName.Contains("date") || colName.Contains("Date")) || colName.Contains("DATE"))
                                {
                                    dr[i] = cell.ToString();
                                }
                                else
                                {
                                    switch (cell.CellType)
                                    {
                                        case CellType.String:
                                            dr[i] = cell.StringCellValue;
                                            break;
                                        case CellType.Numeric:
                                            dr[i] = cell.NumericCellValue;
                                            break;
                                        case CellType.Boolean:
                                            dr[i] = cell.BooleanCellValue;
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                dr[i] = "";
                            }
                        }
                        // There is no text check before adding, so a row made only of absent cells
                        // becomes a row of empty strings.
                        dt.Rows.Add(dr);
                    }
                    else if (nullValues.Count >= LastRequiredColumn)
                    {
                        nBlanks += 1;
                        if (nBlanks > maxBlanks)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (nullValues.Count > 1)
                        {
                            //error where more than one column is black
                            errRows += (irow +1) + ", ";
                            err++;
                        }
                    }
                }
                irow++;
            }
            if (!String.IsNullOrWhiteSpace(errRows))
            {
                errRows = errRows.Trim();
                errRows = errRows.TrimEnd(',');
            }
            if (err > 0)
            {
                string msg = "One row has been ignored because it has two or more blank values." +
                    "\r\n\r\nImport file: \r\n" + strFile + "\r\nRows missing data: " + errRows;
                if (err > 1)
                {
                    ExcelProblem = msg.Replace("One row has", (err.ToString() + " rows have")).Replace(" it has", " they have");
                }
                else if (err == 1)
                {
                    ExcelProblem = msg;
                }
            }
            return dt;
        }

        public static DataTable ParseCSVFile(string path)
        {
            DataTable dt = new DataTable();
            string fileData = "";

            // A missing file returns a DataTable with no columns; the NoData column is added only
            // when a string is actually parsed.
            if (File.Exists(path))
            {
                // The whole file is read into one string before parsing, and the reader is closed
                // only after parsing returns.
                StreamReader sr = new StreamReader(path);
                fileData = sr.ReadToEnd();
                dt = ParseCSVString(fileData);
                try
                {
                    sr.Close();
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, "ExcelData::ParseCSVFile()", Syslog.Log.Warning);
                }
            }
            return dt;
        }

        public static DataTable ParseCSVString(string inputString)
        {
            DataTable output = new DataTable();
            //fix up the file a little
            inputString = inputString.Replace("\"\"", " ");
            // The field pattern needs at least one character, so empty fields get a space as
            // placeholder. The line above turned each pair of adjacent quotes into a space. The
            // pass here runs twice because Replace does not rescan what it inserted: "a,,,b"
            // becomes "a, ,,b" and then "a, , ,b".
            inputString = inputString.Replace(",,", ", ,");
            inputString = inputString.Replace(",,", ", ,");
            // A comma that begins or ends a line has an empty field before or after it too.
            inputString = Regex.Replace(inputString, "(?<=^|\\n),", " ,");
            inputString = Regex.Replace(inputString, ",(?=\\r?\\n|$)", ", ");
            // A field is either an unquoted run with no comma, quote or line break, or a quoted
            // run with no quote inside, which may hold commas and line breaks. It must be followed
            // by a comma or by a row break: CRLF, LF or end of input.
            Regex rgx = new Regex("((?<field>[^\",\\r\\n]+)|\"(?<field>([^\"])+)\")(,|(?<rowbreak>\\r\\n|\\n|$))");
            ArrayList record = new ArrayList();
            ArrayList records = new ArrayList();
            int fieldsInRow = 0;
            int maxFieldsByRow = 0;
            string rowbreak = "";
            string field = "";

            MatchCollection mc = rgx.Matches(inputString);
            // Matches are walked in order; fields build up the current record, and a row break
            // closes it. The rows may end up with different field counts.
            foreach (Match m in mc)
            {
                // The field group holds the text without its surrounding quotes, so "\"x,y\",z"
                // yields the fields x,y and z.
                field = m.Result("${field}").Replace("\"\"", "\"");
                rowbreak = m.Result("${rowbreak}");
                if (field.Length > 0)
                {
                    record.Add(field);
                    fieldsInRow++;
                }
                // At end of input the $ branch matches with zero length, so the last record stays
                // open and is added after the loop. A file ending in a line break closes its last
                // record here instead.
                if (rowbreak.Length > 0)
                {
                    records.Add(record.ToArray());
                    record = new ArrayList();
                    if (fieldsInRow > maxFieldsByRow) maxFieldsByRow = fieldsInRow;
                    fieldsInRow = 0;
                }
            }
            // This also runs when there were no matches, adding one record with no fields.
            if (rowbreak.Length == 0)
            {	//last record doesn't have rowbreak
                records.Add(record.ToArray());
                if (fieldsInRow > maxFieldsByRow) maxFieldsByRow = fieldsInRow;
            }
            //create all the columns in DataTable - initially no names
            for (int f = 0; f < maxFieldsByRow; f++)
                output.Columns.Add(string.Format("col{0:000}", f));

            // Columns are named col000, col001 and so on, for the widest row; shorter rows leave
            // the rest DBNull. "a,b\n1,,3" gives two rows in three columns, with the second row's
            // middle field a single space.
            Array ar = records.ToArray();
            for (int rIdx = 0; rIdx < ar.Length; rIdx++)
            {
                DataRow dr = output.NewRow();
                Array fieldAr = (Array)ar.GetValue(rIdx);
                for (int fIdx = 0; fIdx < fieldAr.Length; fIdx++)
                    dr[fIdx] = fieldAr.GetValue(fIdx);
                output.Rows.Add(dr);
            }
            // A table with no fields gets one NoData column so callers never receive a table
            // without columns.
            if(output.Columns.Count == 0) output.Columns.Add("NoData");
            return output;
        }

        public static DataSet GetDataSet(String fileName, out String errMsg)
        {
            errMsg = "";
            // Null is returned both when no sheet name is found (errMsg stays "") and when the
            // query fails (errMsg holds the exception text), so callers must check for null.
            DataSet ds = null;
            String connectionString = GetConnectionString(fileName);
            String excelSheetName = GetExcelSheetName(fileName, connectionString);
            if (excelSheetName.Length == 0)
            {
                return ds;
            }
            try
            {
                // The OLE DB schema name already carries its "$" ("Sheet1$"), so it is queried as
                // given; a closing bracket inside the name is doubled to stay inside the brackets.
                String query = String.Format("select * from [{0}]", excelSheetName.Replace("]", "]]"));
                // The adapter opens and closes its own connection from the string, which is the
                // third connection GetConnectionString and GetExcelSheetName have opened for this
                // file.
                OleDbDataAdapter ad = new OleDbDataAdapter(query, connectionString);
                ds = new DataSet();
                ad.Fill(ds);
            }
            catch (Exception x)
            {
                errMsg = x.Message;
                Syslog.Log.WriteEntry(errMsg, "ExcelData::getDataSet", 0, EventLogEntryType.Error);
                // A DataSet that was partly filled before the exception is dropped, so the caller
                // gets either a full result or null.
                ds = null;
            }
            return ds;
        }

        public static String getRowValue(DataRow myRow, int col)
        {
            String value = "";
            try
            {
                // A column outside 0 to ItemArray count - 1 returns "" without an exception.
                int iMax = myRow.ItemArray.Count();
                if ((col >= 0) && (col < iMax))
                {
                    // DBNull is not null, so it passes this check and converts to "" through
                    // ToString.
                    if (myRow[col] == null) return value;
                    value = myRow[col].ToString();
                    Parsers.Data.TrimIt(ref value);
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "ExcelData::getRowValue()", Syslog.Log.Warning);
                value = "";
            }
            return value;
        }

        public static bool getRowIntegerValue(DataRow myRow, int col, int defaultValue, out int iVal)
        {
            bool retVal = true;
            iVal = defaultValue;
            // An out-of-range column or empty cell gives "", which fails the parse, so the default
            // is returned with false. "12.5" also fails, since the integer parse accepts no
            // decimal point.
            string str = getRowValue(myRow, col);
            // TryParse sets 0 on failure, so defaultValue is put back; the bool return shows
            // failure.
            retVal = Int32.TryParse(str, out iVal);
            if (!retVal) iVal = defaultValue;
            return retVal;
        }

        public static bool getRowDoubleValue(DataRow myRow, int col, double defaultValue, out double dVal)
        {
            bool retVal = true;
            dVal = defaultValue;
            // A numeric cell stored as the string "2.5" parses to 2.5; text such as "n/a" gives
            // the default and false.
            string str = getRowValue(myRow, col);
            // As with the integer form, a failed parse gives defaultValue rather than 0.
            retVal = double.TryParse(str, out dVal);
            if (!retVal) dVal = defaultValue;
            return retVal;
        }
        private static string getComboBoxValue(DropDown box)
        {
            string szSource = "Utility - ExcelData::getComboBoxValue";
            String sVal = "";
            try
            {
                // Reading Value from the Excel control can throw, and the exception is logged as
                // an error with "" returned.
                sVal = box.Value.ToString();
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, szSource, Log.Error);
            }
            return sVal;
        }
        //check to see if this is in deed soil data.
        public static bool isValidTable(string tableName, DataTable dt, List<string> columns, out String colName)
        {
            bool retVal = true;
            colName = "";
            // Each table column is looked up in columns with a case-sensitive exact match; the
            // first column not found ends the scan.
            foreach (DataColumn col in dt.Columns)
            {
                if (columns.FindIndex(c => c.Equals(col.ColumnName)) < 0)
                {
                    colName = col.ColumnName;
                    int cLen = 2;
                    // The accepted extra name is an "F" followed by one digit, such as F5, or by
                    // two digits, such as F10, when the expected list has more than nine names.
                    if (columns.Count > 9) cLen++;
                    //deep lab has added this as on option.
                    if ((col.ColumnName.StartsWith("F")) && (col.ColumnName.Length == cLen))
                    {
                        // A matching extra column stops the scan with true, so any columns after
                        // it are never checked; colName still names that column.
                        break;
                    }
                    else
                    {
                        retVal = false;
                        break;
                    }
                }
            }
            return retVal;
        }
        #endregion

        #region data members
        /// <summary>
        /// ExcelExists starts as true, and until Init runs it claims Excel is present; the getters
        /// avoid that by calling CheckInit first.
        /// </summary>
        static bool ExcelExists = true;
        static double ExcelVersion = 0;
        static String ExcelVersionStr = "";
        static String ExcelFilter = "";
        static String ExcelExtension = "";
        /// <summary>
        /// An empty ExcelStatus is the not-yet-initialized marker that CheckInit tests.
        /// </summary>
        static String ExcelStatus = "";
        static String ExcelFilterCsv = "";
        /// <summary>
        /// Set by the row filter in FindAndLoadXLS, cleared on each import and by Init, and handed
        /// out once by GetExcellProblems.
        /// </summary>
        static String ExcelProblem = "";
        #endregion
    }
}
