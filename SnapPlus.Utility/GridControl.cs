/*
 * Static helpers for WinForms DataGridView: removing the current row, styling combo-box columns
 * and cells, swapping a cell, committing pending edits, checking row and column bounds, spreading
 * spare width over the visible columns, and reading cell values as string, int or double with a
 * fallback. The public commit methods commit at once when the current column is in a caller's
 * list. Otherwise they fall back to type checks through isComboBoxCell and isCheckBoxCell. The
 * value readers log any exception to the syslog, using className as a prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SnapPlus.Utility
{
    public static class GridControl
    {
        /// <summary>
        /// Prefix for the method names in log entries written by the value readers.
        /// </summary>
        private static string className = "GridControl:: ";


        /// <summary>
        /// Returns the index of the row it removed, or -1 when nothing was removed. The grid
        /// argument itself is never reassigned.
        /// </summary>
        public static int DeleteCurrentRow(ref DataGridView grid)
        {
            int retVal = -1;
            // Requires a current cell whose row lies within RowCount. For example, a grid with no
            // current cell returns -1 at once.
            if (!(grid != null &&
                grid.CurrentCell != null &&
                grid.CurrentCell.RowIndex >= 0 &&
                grid.CurrentCell.RowIndex < grid.RowCount))
            {
                return retVal;
            }

            // The index is checked again inside the try. Any exception thrown by RemoveAt is
            // swallowed and reported as -1 instead of propagating.
            try
            {
                retVal = grid.CurrentCell.RowIndex;
                if (retVal >= 0 && retVal < grid.RowCount)
                {
                    grid.Rows.RemoveAt(retVal);
                }
                else
                    retVal = -1;
            }
            catch
            {
                retVal = -1;
            }

            return retVal;
        }

        /// <summary>
        /// Sets AutoSizeMode to None on every column, not only on combo-box columns. Only columns
        /// whose CellType is exactly DataGridViewComboBoxCell get the popup and ComboBox display
        /// settings, and the return value counts those columns.
        /// </summary>
        public static int SetComboBoxColumns(ref DataGridView control)
        {
            int iActions = 0;
            foreach (DataGridViewColumn c in control.Columns)
            {
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                if (c.CellType == typeof(DataGridViewComboBoxCell))
                {
                    DataGridViewComboBoxColumn combo = c as DataGridViewComboBoxColumn;
                    combo.FlatStyle = FlatStyle.Popup;
                    combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                    combo.DisplayStyleForCurrentCellOnly = false;
                    iActions++;
                }
            }

            return iActions;
        }

        /// <summary>
        /// Returns false only for a null cell. Otherwise it applies the same three settings that
        /// SetComboBoxColumns uses and returns true.
        /// </summary>
        public static bool SetComboBoxCell(ref DataGridViewComboBoxCell cell)
        {
            bool retVal = false;
            if (cell != null)
            {
                cell.FlatStyle = FlatStyle.Popup;
                cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                cell.DisplayStyleForCurrentCellOnly = false;
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Puts cell in the place of the row's cell at index. Mono's Cells[index] = inserts the cell
        /// instead (the rest of the row moves one column on), so there the old cell is taken out first.
        /// </summary>
        public static void ReplaceCell(DataGridViewRow row, int index, DataGridViewCell cell)
        {
            if (Type.GetType("Mono.Runtime") != null)
                row.Cells.RemoveAt(index);
            row.Cells[index] = cell;
        }

        public static bool commitComboBoxCell(DataGridView grid, List<int> checkColumns)
        {
            bool retVal = false;
            // A null grid or a missing current cell gives false. checkColumns must not be null,
            // and an empty list leaves the decision to the type checks.
            if (grid != null && grid.CurrentCell != null)
            {
                int cc = grid.CurrentCell.ColumnIndex;
                // The FindIndex test is true when the current column index appears in
                // checkColumns. In that case the edit is committed whatever the cell type is.
                if (checkColumns.Count > 0 && !(checkColumns.FindIndex(delegate (int c) { return (c.Equals(cc)); }) < 0))
                {
                    retVal = grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    // The CommitEdit result is overwritten, so true means only that a commit was
                    // attempted.
                    retVal = true;
                }
                else
                {
                    retVal = commitComboBoxCell(grid);
                }
            }


            return retVal;
        }



        /// <summary>
        /// Commits only when isComboBoxCell recognises the current cell, and then returns true
        /// whatever CommitEdit returned.
        /// </summary>
        static private bool commitComboBoxCell(DataGridView grid)
        {
            bool retVal = false;
            if (isComboBoxCell(grid))
            {
                retVal = grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                retVal = true;
            }


            return retVal;
        }

        /// <summary>
        /// Works the same way as commitComboBoxCell, except that the fallback also accepts
        /// check-box cells.
        /// </summary>
        public static bool commitComboOrCheckBoxCell(DataGridView grid, List<int> checkColumns)
        {
            bool retVal = false;
            if (grid != null && grid.CurrentCell != null)
            {
                int cc = grid.CurrentCell.ColumnIndex;
                if (checkColumns.Count > 0 && !(checkColumns.FindIndex(delegate (int c) { return (c.Equals(cc)); }) < 0))
                {
                    retVal = grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    retVal = true;
                }
                else
                {
                    retVal = commitComboOrCheckBoxCell(grid);
                }
            }


            return retVal;
        }

        private static bool commitComboOrCheckBoxCell(DataGridView grid)
        {
            bool retVal = false;
            if (isComboBoxCell(grid) || isCheckBoxCell(grid))
            {
                retVal = grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                retVal = true;
            }

            return retVal;
        }


        /// <summary>
        /// Any one of three type tests is enough: the column's CellType, the owning column's
        /// CellType, or the cell's EditType. Each null type is guarded by b1 to b3 before Equals is
        /// called.
        /// </summary>
        public static bool isComboBoxCell(DataGridView grid)
        {
            bool retVal = false;
            if (grid != null && grid.CurrentCell != null)
            {
                int curr = grid.CurrentCell.ColumnIndex;
                bool b1 = (grid.Columns[curr].CellType != null);
                bool b2 = (grid.CurrentCell.OwningColumn.CellType != null);
                bool b3 = (grid.CurrentCell.EditType != null);
                if ((b1 && grid.Columns[curr].CellType.Equals(typeof(DataGridViewComboBoxColumn))) ||
                   (b2 && grid.CurrentCell.OwningColumn.CellType.Equals(typeof(DataGridViewComboBoxCell))) ||
                   (b3 && grid.CurrentCell.EditType.Equals(typeof(DataGridViewComboBoxEditingControl))))
                {
                    retVal = true;

                }
            }
            return retVal;
        }

        /// <summary>
        /// Uses only the two column CellType tests and has no EditType test.
        /// </summary>
        private static bool isCheckBoxCell(DataGridView grid)
        {
            bool retVal = false;
            if (grid != null && grid.CurrentCell != null)
            {
                int curr = grid.CurrentCell.ColumnIndex;
                bool b1 = (grid.Columns[curr].CellType != null);
                bool b2 = (grid.CurrentCell.OwningColumn.CellType != null);
                if ((b1 && grid.Columns[curr].CellType.Equals(typeof(DataGridViewCheckBoxColumn))) ||
                   (b2 && grid.CurrentCell.OwningColumn.CellType.Equals(typeof(DataGridViewCheckBoxCell))))
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Checks that grid is not null, row is within boundary and colunm is within boundary.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="listRowCount"></param>
        /// <param name="cell"></param>
        /// <returns></returns>
        public static bool isValidGridRowColunmCell(DataGridView grid, int row, int col, int listRowCount, out DataGridViewCell cell)
        {
            // Returns false when the indexes fail the bounds checks, and cell then stays null. It
            // also returns false when the cell exists but holds a null Value. In that case cell is
            // already set, so a caller can tell the two cases apart.
            cell = null;
            if (!isValidGridRowColunm(grid, row, col, listRowCount))
                return false;
            cell = grid.Rows[row].Cells[col];
            if (cell == null || cell.Value == null)
                return false;
            return true;
        }
        /// <summary>
        /// Same as the overload above but without the listRowCount bound.
        /// </summary>
        public static bool isValidGridRowColunmCell(DataGridView grid, int row, int col, out DataGridViewCell cell)
        {
            cell = null;
            if (!isValidGridRowColunm(grid, row, col))
                return false;
            cell = grid.Rows[row].Cells[col];
            if (cell == null || cell.Value == null)
                return false;
            return true;
        }
        /// <summary>
        /// Checks that grid is not null, rrow is within boundary and columns is within boundary.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="listRowCount"></param>
        /// <returns></returns>
        public static bool isValidGridRowColunm(DataGridView grid, int row, int col, int listRowCount)
        {
            if (!isValidGridRowColunm(grid, row, col))
                return false;
            if (!(row < listRowCount))
                return false;
            return true;
        }
        /// <summary>
        /// Checks that grid is not null, rrow is within boundary and columns is within boundary.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public static bool isValidGridRowColunm(DataGridView grid, int row, int col)
        {
            // row and col must each lie in the range from 0 to Count-1 of the grid's rows and
            // columns.
            if (grid == null)
                return false;
            if (row < 0 || !(row < grid.Rows.Count))
                return false;
            if (col < 0 || !(col < grid.Columns.Count))
                return false;
            return true;
        }
        /// <summary>
        /// Checks that grid is not null, grid.CurrentCell is not null, rcurrent row is within boundary and current colunm is within boundary.
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static bool isValidGridRowColunm(DataGridView grid)
        {

            // Reads the row and column from CurrentCell, so a grid with no current cell is
            // invalid.
            if (grid == null || grid.CurrentCell == null)
                return false;
            int row = grid.CurrentCell.RowIndex;
            int col = grid.CurrentCell.ColumnIndex;
            if (!isValidGridRowColunm(grid, row, col))
                return false;

            return true;

        }

        /// <summary>
        /// Spreads the difference between the available width and the total width of the visible
        /// columns equally over those columns. Hidden columns are ignored, and the method returns
        /// early when no column is visible to avoid dividing by zero.
        /// </summary>
        public static void adjustColumnWidths(DataGridView control)
        {
            int widths = 0;
            int cols = 0;
            foreach (DataGridViewColumn col in control.Columns)
                if (col.Visible)
                {
                    cols++;
                    widths += col.Width;
                }

            if (cols == 0)
                return;

            int vert = 17;
            // Integer division drops any remainder. For example, with Width 600, RowHeadersWidth
            // 43 and three visible columns totalling 400, addWidth is (600-17-43-400)/3 = 46,
            // leaving 2 pixels unused. When the columns are already wider than the space, addWidth
            // is negative and every visible column shrinks.
            int addWidth = ((control.Width - vert - control.RowHeadersWidth) - widths) / cols;
            foreach (DataGridViewColumn col in control.Columns)
                if (col.Visible)
                    col.Width += addWidth;

        }

        /// <summary>
        /// Gets a string value from a grid cell.
        /// </summary>
        /// <param name="theValue"></param>
        /// <returns>Returns true if the value parssed and false if failed.</returns>
        /// <remarks>Always returns a string value in theValue, defaltValue if the parse failed.</remarks>
        public static bool getCellValueString(DataGridViewCell cell, string defaltValue, out string theValue)
        {
            // A null Value, or a value that is blank after TrimIt, gives false with theValue set
            // to defaltValue. A null cell throws inside the try, and the exception is logged while
            // theValue keeps defaltValue.
            bool retVal = true;
            theValue = defaltValue;

            try
            {

                if (cell.Value != null)
                {

                    theValue = cell.Value.ToString();
                    // TrimIt works on theValue by ref, so the whitespace test below sees the
                    // adjusted text.
                    SnapPlus.Utility.Parsers.Data.TrimIt(ref theValue);
                    if (String.IsNullOrWhiteSpace(theValue))
                    {
                        retVal = false;
                        theValue = defaltValue;
                    }
                }
                else
                    retVal = false;

                if (!retVal)
                    theValue = defaltValue;

            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, className + "getCellValueString()\r\n" + ex.StackTrace, Logging.Syslog.Log.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Gets a int value from a grid cell.
        /// </summary>
        /// <param name="theValue"></param>
        /// <returns>Returns true if the value parssed and false if failed.</returns>
        /// <remarks>Always returns an int value in theValue, defaltValue if the parse failed.</remarks>
        public static bool getCellValueInteger(DataGridViewCell cell, int defaltValue, out int theValue)
        {
            bool retVal = true;
            theValue = defaltValue;
            try
            {

                if (cell.Value != null)
                {

                    string strVal = cell.Value.ToString();
                    // int.TryParse uses the current culture and rejects text such as "12.5" or
                    // "3000000000", which overflows. On failure it writes 0 into theValue.
                    retVal = int.TryParse(strVal, out theValue);

                }
                else
                    retVal = false;

                // Puts defaltValue back, because a failed TryParse has already overwritten
                // theValue with 0.
                if (!retVal)
                    theValue = defaltValue;

            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, className + "getCellValueInteger()\r\n" + ex.StackTrace, Logging.Syslog.Log.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Gets a double value from a grid cell.
        /// </summary>
        /// <param name="theValue"></param>
        /// <returns>Returns true if the value parssed and false if failed.</returns>
        /// <remarks>Always returns a double value in theValue, defaltValue if the parse failed.</remarks>
        public static bool getCellValueDouble(DataGridViewCell cell, double defaltValue, out double theValue)
        {
            bool retVal = true;
            theValue = defaltValue;
            try
            {

                if (cell.Value != null)
                {

                    string strVal = cell.Value.ToString();
                    // double.TryParse applies the current culture, allowing thousands separators
                    // and exponents. For example, under an en-US culture "1,000" parses to 1000
                    // and "1e3" also parses to 1000. A failure sets theValue to 0, which the next
                    // step replaces with defaltValue.
                    retVal = double.TryParse(strVal, out theValue);

                }
                else
                    retVal = false;

                if (!retVal)
                    theValue = defaltValue;

            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, className + "getCellValueDouble()\r\n" + ex.StackTrace, Logging.Syslog.Log.Error);
            }
            return retVal;
        }


    }
}
