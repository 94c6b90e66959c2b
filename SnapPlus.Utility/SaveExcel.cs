using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using static SnapPlus.Logging.Syslog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;


namespace SnapPlus.Utility
{
    /// <summary>
    /// Provides the capability to utput datagridview to an excel workbook
    /// </summary>
    public static class SaveExcel
    {
        /// <summary>
        /// export datagridview to excel worksheet
        /// </summary>
        /// <param name="theGrid">datagridview control</param>
        /// <param name="fileName">output file name</param>
        /// <param name="saveInvisible">toggle saving clumns not displayed</param>
        /// <returns>success or failure</returns>
        public static bool SaveGridToExcel(DataGridView theGrid, string fileName, bool saveInvisible)
        {
            bool output = false;

            // Both branches do the same: CopyDataGridView always removes hidden columns, so
            // saveInvisible has no effect on the output.
            if (!saveInvisible)
            {
                DataGridView newGrid;
                newGrid = CopyDataGridView(theGrid);
                output = SaveGridToExcelRange(ToDataTable(newGrid), fileName, "");
            }
            else
            {
                DataGridView newGrid;
                newGrid = CopyDataGridView(theGrid);
                output = SaveGridToExcelRange(ToDataTable(newGrid), fileName, "");
            }

            return output;
        }
        /// <summary>
        /// export datagridview to excel worksheet spreadsheet
        /// </summary>
        /// <param name="theGrid">datagridview control</param>
        /// <param name="fileName">output file name</param>
        /// <param name="saveInvisible">toggle saving clumns not displayed</param>
        /// <param name="headers">column headers</param>
        /// <returns>success or failure</returns>
        public static bool SaveGridToExcelTemplate(DataGridView theGrid, string fileName, bool saveInvisible, string[] headers)
        {
            bool output = false;

            // When no headers are given they are built from the grid's column header text,
            // counting first so the array is sized exactly; hidden columns are always skipped,
            // matching the copy made by CopyDataGridView.
            if (headers.Length < 1)
            {
                int cnt = 0;
                foreach (DataGridViewColumn col in theGrid.Columns)
                {
                    if (!col.Visible)
                    { }
                    else { cnt++; }
                }
                headers = new string[cnt];
                int ct = 0;
                foreach (DataGridViewColumn col in theGrid.Columns)
                {
                    if (!col.Visible)
                    { }
                    else { headers[ct] = col.HeaderText; ct++; }
                }
            }

            if (!saveInvisible)
            {
                DataGridView newGrid;
                newGrid = CopyDataGridView(theGrid);
                output = SaveGridToExcelRange(ToDataTableSpreadable(newGrid, headers), fileName, "");
            }
            else
            {
                DataGridView newGrid;
                newGrid = CopyDataGridView(theGrid);
                output = SaveGridToExcelRange(ToDataTableSpreadable(newGrid, headers), fileName, "");
            }
            return output;
        }

        /// <summary>
        /// convert datagridview to datatable for formatting
        /// </summary>
        /// <param name="dataGridView">datagridview control</param>
        /// <returns>datatable</returns>
        public static DataTable ToDataTable(DataGridView dataGridView)
        {
            DataTable output = new DataTable();

            //cycle columns names and add to datatable
            foreach (DataGridViewColumn col in dataGridView.Columns)
            {
                if (col.Visible)
                {
                    // Only visible columns get a table column, and "Column" is stripped from
                    // header text, so a header of "Column1" becomes "1".
                    output.Columns.Add(col.HeaderText.Replace("Column", ""));
                }
            }

            //array of objects matching datagridview
            object[] rowdata = new object[dataGridView.Columns.Count];

            //cycle rows and cells, adding values to row array, the output the row array to datatable
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    rowdata[i] = row.Cells[i].Value;
                }
                // A row longer than the table's column count throws here, so the grid passed in
                // must have no hidden columns, as a copy from CopyDataGridView has.
                output.Rows.Add(rowdata);
            }

            return output;
        }

        /// <summary>
        /// convert datagridview to datatable for spreadable formatting
        /// </summary>
        /// <param name="dataGridView">datagridview control</param>
        /// <param name="headers">column headers</param>
        /// <returns>datatable</returns>
        public static DataTable ToDataTableSpreadable(DataGridView dataGridView, string[] headers)
        {
            DataTable output = new DataTable();

            int ct = 0;
            //cycle columns names and add to datatable
            foreach (string hc in headers)
            {
                output.Columns.Add(hc);
                ct++;
            }

            //array of objects matching datagridview
            object[] rowdata = new object[ct];

            //cycle rows and cells, adding values to row array, the output the row array to datatable
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                string fieldName;
                // Rows whose first cell gives no string are skipped entirely.
                if (GridControl.getCellValueString(row.Cells[0], "", out fieldName))
                {
                    bool totals = false;
                    // Rows whose first cell begins with "Σ Totals" are left out of the export.
                    if (fieldName.StartsWith("Σ Totals")) { totals = true; }
                    if (!totals)
                    {
                        // Cells are taken by position for the first ct columns, so the headers
                        // must line up with the leading grid columns; more headers than cells
                        // throws.
                        for (int i = 0; i < ct; i++)
                        {
                            rowdata[i] = row.Cells[i].Value;
                        }
                        output.Rows.Add(rowdata);
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// create a copy of the datagridview for display or edit&amp;save
        /// </summary>
        /// <param name="dgv_org">original</param>
        /// <returns>copy</returns>
        public static DataGridView CopyDataGridView(DataGridView dgv_org)
        {
            DataGridView output = new DataGridView();
            try
            {
                List<int> hiddenColumns = new List<int>();
                // Always true for a freshly built grid; the columns are cloned once in source
                // order so indexes match the original.
                if (output.Columns.Count == 0)
                {
                    foreach (DataGridViewColumn col in dgv_org.Columns)
                    {
                        // Hidden indexes are collected first and removed only after the rows are
                        // copied, because each row clone still carries a cell for every source
                        // column.
                        if (!col.Visible)
                            hiddenColumns.Add(col.Index);
                        output.Columns.Add(col.Clone() as DataGridViewColumn);
                    }
                }

                DataGridViewRow row = new DataGridViewRow();
                for (int i = 0; i < dgv_org.Rows.Count; i++)
                {
                    // Cloning a row copies its layout but not its values, hence the cell-by-cell
                    // copy that follows.
                    row = (DataGridViewRow)dgv_org.Rows[i].Clone();
                    int j = 0;
                    foreach (DataGridViewCell ce in dgv_org.Rows[i].Cells)
                    {
                        row.Cells[j].Value = ce.Value;
                        j += 1;
                    }
                    output.Rows.Add(row);
                }

                // Turned off before columns are removed so no blank new-row line is left in the
                // copy.
                output.AllowUserToAddRows = false;
                // Removing from the highest index down keeps the stored indexes valid while
                // columns are removed.
                for (int i = output.Columns.Count - 1; i >= 0; i--)
                {                  
                    if (hiddenColumns.Contains(i))
                        output.Columns.RemoveAt(i);
                }
                output.Refresh();
            }catch (Exception ex)
            {
                // On failure the partly built copy is still returned, so callers can get an
                // incomplete grid rather than an exception.
                Log.WriteEntry(ex.Message, "SaveExcell::Copy DataGridView", Log.Error);
            }
            return output;
        }


        #region NPOI functions
        /// <summary>
        /// save the datatable to worksheet
        /// </summary>
        /// <param name="dt">datatable</param>
        /// <param name="fileName">file name</param>
        /// <param name="worksheetName">worksheet name</param>
        /// <returns>success or failure</returns>
        public static bool SaveGridToExcelRange(DataTable dt, String fileName, String worksheetName)
        {

            bool success = false;

            // remove the remaining extension
            char[] fna = fileName.ToCharArray();
            // Defaults to the full length so a name with no extension is kept whole when the
            // substring is taken.
            int pos = fna.Length;
            // Scans backward and stops at the first path separator, so a dot in a folder name such
            // as "a.b\file" is never taken as the extension; only the last dot of the file name is
            // cut.
            for (int i = fna.Length - 1; i > -1; --i)
            {
                if (fna[i] == '\\' || fna[i] == '/')
                {
                    break;
                }
                if (fna[i]=='.')
                {
                    pos = i;
                    break;
                }
            }
            fileName = fileName.Substring(0, pos);
            // The written extension always comes from ExcelData, whatever extension the caller
            // passed; an empty setting falls back to the new format.
            string extention = ExcelData.GetExcelExtension();
            if (extention == "") { extention = ".xlsx"; }

            // Both workbooks are built up front, but only the one matching the extension gets a
            // sheet and is written.
            HSSFWorkbook hssfworkbook = new HSSFWorkbook();
            XSSFWorkbook hssfworkbooknew = new XSSFWorkbook();
            if(string.IsNullOrWhiteSpace(worksheetName))
            {
                worksheetName = "Sheet1";
            }

            try
            {
                ISheet sheet1;
                // add new worksheet
                if (extention.Equals(".xls", StringComparison.OrdinalIgnoreCase))
                {
                    sheet1 = hssfworkbook.CreateSheet(worksheetName); //new_sheet
                }
                else
                {
                    sheet1 = hssfworkbooknew.CreateSheet(worksheetName); //new_sheet
                }

                // Row Counter
                int RowCounter = 0;


                System.Data.EnumerableRowCollection<DataRow> data = dt.AsEnumerable().Select(allrows => allrows);
                string[] columns = dt.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToArray();

                // add column names of DataTable
                var headersRow = sheet1.CreateRow(RowCounter);
                int colCounter = 0;                
                foreach (string col in columns)
                {
                   ICell headerCell = headersRow.CreateCell(colCounter);
                    headerCell.SetCellValue(col.ToString());
                    colCounter++;
                }
                
                
                RowCounter++;

                // load the DataTable to the Excel
                foreach (var item in data)
                {
                    var theRow = sheet1.CreateRow(RowCounter);

                    for (int i = 0; i < item.ItemArray.Length; i++)
                    {
                        // Every value is written as text via ToString, so numbers and dates land
                        // as strings; a DBNull cell becomes an empty string.
                        theRow.CreateCell(i).SetCellValue(item.ItemArray[i].ToString());
                    }

                    RowCounter++;
                }


                // save the workbook  
                using (var file = new FileStream(fileName + extention, FileMode.Create, FileAccess.ReadWrite))
                {
                    if (extention.Equals(".xls", StringComparison.OrdinalIgnoreCase))
                    {
                        hssfworkbook.Write(file);
                    }
                    else
                    {
                        hssfworkbooknew.Write(file);
                    }
                    success = true;
                    file.Close();
                }

            }
            catch (Exception ex)
            {
                // The error is shown to the user rather than logged, so this method must run on
                // the UI thread.
                MessageBox.Show(ex.Message + ": " + ex.StackTrace, fileName);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// convert a string list to a datatable
        /// </summary>
        /// <param name="list">list of records</param>
        /// <param name="headers">list of fields to be output</param>
        /// <param name="splitter">delimiter</param>
        /// <returns></returns>
        private static DataTable ConvertListToDataTable(List<string> list, List<string> headers, char[] splitter)
        {

            var output = new DataTable();
            int ct = 0;            
            int cc = 0;

            try
            {

                // add column names
                foreach (string hc in headers)
                {
                    output.Columns.Add(hc);
                }

                foreach (string item in list)
                {
                    //clean the value and extended split it
                    string cleanedvalue = item.TrimEnd(new char[] { ',' });
                    string[] values = cleanedvalue.Split(splitter);
                    cc = 0;

                    DataRow dr = output.NewRow();

                    foreach (string s in values)
                    {
                        // Fields past the header count are dropped; missing fields leave the
                        // remaining cells null.
                        if (cc < output.Columns.Count) { dr[cc] = s; }
                        cc++;
                    }
                    output.Rows.Add(dr);
                    ct++;
                }

                
            }
            catch (Exception ex)
            {
                // ct and cc give the record and field being read when the error happened; rows
                // added before the failure are still returned.
                Log.WriteEntry(ex.Message, "ConvertListToDataTable(row=" + ct.ToString() + ", col=" + cc.ToString() + ")", Log.Error);
            }
            return output;
        }

        /// <summary>
        /// save a list of strings to a worksheet
        /// </summary>
        /// <param name="headers">list of headers</param>
        /// <param name="theList">list of strings, fields seperated by commas</param>
        /// <param name="fileName">output file</param>
        /// <param name="worksheetName">worksheet name</param>
        /// <returns>success or failure</returns>
        public static bool SaveListToExcelRange(List<string> headers, List<string> theList, String fileName, String worksheetName,char[] splitter )
        {
            bool success = false;
            string ext = Path.GetExtension(fileName);

            //Force correct extension
            if (!ext.Equals(".xls", StringComparison.OrdinalIgnoreCase) && !ext.Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                if(string.IsNullOrWhiteSpace(ext))
                    fileName += ".xlsx";
                else
                    fileName = fileName.Replace(ext, ".xlsx");
                Log.WriteEntry("Extention changed from '" + ext + "' to '.xlsx'", "SaveExcel::SaveListToExcelRange(" + fileName + ")", Log.Info);
            }

            string dir = Path.GetDirectoryName(fileName);
            // A missing target directory is logged and reported as failure without creating it.
            if (!Directory.Exists(dir))
            {
                Log.WriteEntry(fileName , "Directory not found.", Log.Warning);
                return success;
            }

            try
            {
                // Names longer than 30 characters fall back to "Sheet1", within the spreadsheet
                // limit on sheet names.
                if (string.IsNullOrEmpty(worksheetName) || worksheetName.Length > 30)
                    worksheetName = "Sheet1";

                success = SaveExcel.SaveGridToExcelRange(ConvertListToDataTable(theList, headers, splitter), fileName, worksheetName);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "SaveExcel::SaveListToExcelRange(" + fileName + ")", Log.Error);
                success = false;
            }
            return success;

        }


        #endregion
    }
}
