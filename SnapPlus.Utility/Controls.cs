/*
 * Static helpers for Windows Forms controls: fitting combo drop-downs to their items, hiding tab
 * headers, toggling grid sort direction, saving and restoring grid column widths, checking cell
 * indices, gathering selections for multi-edit, converting to and from RTF, formatting numeric
 * up-downs, measuring text and scaling button images. Column widths travel as tab-separated
 * strings in column-collection order: GetGridColumnSettings writes them, RestoreGridColumnSettings
 * reads them back and hands the grid to ResizeGridToFill, which returns a string of the same
 * shape. Every width pass applies the same floors: a visible column whose MinimumWidth is under 10
 * gets 20, and a hidden column is pinned to 5. The two sort helpers keep the last direction in
 * each column's Tag, as a string in SortDataGridView and as a SortOrder value in SortGrid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using static SnapPlus.Logging.Syslog;
using SnapPlus.Logging;

namespace SnapPlus.Utility
{
    public static class Controls
    {
        #region COMBOS

        /// <summary>
        /// Measures each item in the combo's font with GDI+, adds 30 pixels and rounds, then caps
        /// the result at the working-area width of the screen the combo is on. DropDownWidth is
        /// only ever widened, and only when the result exceeds the combo's own width, and the
        /// method returns whatever DropDownWidth ends up being. Example: a longest item of 112.4
        /// pixels gives 142; on a 120-pixel combo the drop-down becomes 142. With no items the
        /// result is 30, so a wider combo keeps its drop-down width.
        /// </summary>
        public static int UpdateDropDownWidth(ComboBox theCombo)
        {
            Graphics g = theCombo.CreateGraphics();
            float maxWidth = 0;
            int newDropDownWidth;
            foreach (var o in theCombo.Items)
            {
                maxWidth = Math.Max(maxWidth, g.MeasureString(o.ToString(), theCombo.Font).Width);
            }
            maxWidth += 30;
            // decimal.Round with zero digits rounds a midpoint to the even integer, so 142.5 gives
            // 142 and 143.5 gives 144.
            newDropDownWidth = (int)decimal.Round((decimal)maxWidth, 0);
            if (newDropDownWidth > Screen.GetWorkingArea(theCombo).Width) newDropDownWidth = Screen.GetWorkingArea(theCombo).Width;

            if (newDropDownWidth > theCombo.Width) theCombo.DropDownWidth = newDropDownWidth;

            // The Graphics from CreateGraphics is only used for measuring and is released once
            // every item has been measured.
            g.Dispose();
            return theCombo.DropDownWidth;
        }

        #endregion

        #region TAB CONTROL

        /// <summary>
        /// A one-pixel item height with flat buttons and fixed sizing collapses the tab strip, so
        /// the pages show without visible headers. If any setter throws, it returns false, and any
        /// setting applied before the throw stays in place.
        /// </summary>
        public static bool SetTabsInvisible(TabControl tabControl)
        {
            bool returnValue = true;
            try
            {
                tabControl.Appearance = TabAppearance.FlatButtons;
                tabControl.ItemSize = new Size(0, 1);
                tabControl.SizeMode = TabSizeMode.Fixed;
            }
            catch
            {
                returnValue = false;
            }
            return returnValue;
        }

        #endregion

        #region SORT GRID

        /// <summary>
        /// Works out the next direction for a header click. When a column is already sorted,
        /// sorting the same column again while it is ascending gives descending; any other case
        /// gives ascending and clears the old column's glyph. When nothing is sorted, the string in
        /// the column's Tag is read: a null Tag or "Descending" gives ascending, and any other
        /// string gives descending. Example: first click with a null Tag gives ascending, and a
        /// second click on the same column gives descending.
        /// </summary>
        public static void SortDataGridView(DataGridView control, int columnIndex)
        {
            DataGridViewColumn newColumn = control.Columns[columnIndex];
            DataGridViewColumn oldColumn = control.SortedColumn;
            ListSortDirection exitDirection;

            if(oldColumn != null)
            { 
                if ((oldColumn == newColumn) && (control.SortOrder == SortOrder.Ascending))
                    exitDirection = ListSortDirection.Descending;
                else
                {
                    exitDirection = ListSortDirection.Ascending;
                    // When the same column was descending, its glyph is cleared here and then set
                    // again below, after the sort.
                    oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            else //FIRST SORT
            {
                string sortDir = "Descending";
                if (newColumn.Tag != null)
                    sortDir = newColumn.Tag.ToString();

                if (sortDir.Equals("Descending"))
                    exitDirection = ListSortDirection.Ascending;
                else
                    exitDirection = ListSortDirection.Descending;
            }

            try
            {
                // The glyph and Tag are set only after Sort returns, so a failed sort never shows
                // a glyph for a direction that wasn't applied.
                control.Sort(newColumn, exitDirection);
                newColumn.HeaderCell.SortGlyphDirection = (exitDirection == ListSortDirection.Descending ? SortOrder.Descending : SortOrder.Ascending);
                // The string stored here is what the no-sorted-column branch reads back, so a
                // column's direction is still known the next time the grid has no SortedColumn.
                newColumn.Tag = (exitDirection == ListSortDirection.Descending ? "Descending" : "Ascending");
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Controls::SortDataGridView()", Log.Warning);
                // After a failed sort the column is marked ascending, so a later pass with nothing
                // sorted reads "Ascending" and picks descending.
                newColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                newColumn.Tag = "Ascending";
            }
        }

        #endregion

        #region GRID SIZING

        /// <summary>
        /// Adds up the widths of visible columns only. A null grid or a grid with no columns gives
        /// 0, and an exception is logged and returns the sum reached so far.
        /// </summary>
        public static int GetTotalColumnsWidth(DataGridView dataGridView)
        {
            int returnValue = 0;
            if (dataGridView == null) return returnValue;
            if (dataGridView.Columns == null) return returnValue;
            if (dataGridView.Columns.Count == 0) return returnValue;

            try
            {
                foreach (DataGridViewColumn c in dataGridView.Columns)
                {
                    if (c.Visible)
                        returnValue += c.Width;
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Utility.Controls.GetTotalColumnsWidth()", Log.Error);
            }
            return returnValue;
        }

        /// <summary>
        /// Reads the widths, and also normalises the columns as it goes. Hidden columns get a
        /// minimum of 5, visible columns with a minimum under 10 get 20, widths are raised to the
        /// minimum, and non-resizable columns are set to it. Hidden columns are included, so the
        /// entry count equals the column count. Example: widths 100, 60 (hidden) and 8 (visible,
        /// minimum 5) become "100\t60\t20".
        /// </summary>
        public static string GetGridColumnSettings(DataGridView dataGridView)
        {
            string gridColWidths = "";
            if (dataGridView == null) return gridColWidths;
            if (dataGridView.Columns == null) return gridColWidths;
            if (dataGridView.Columns.Count == 0) return gridColWidths;

            try
            {
                foreach (DataGridViewColumn col in dataGridView.Columns)
                {
                    if (!col.Visible)
                        col.MinimumWidth = 5;
                    else if (col.MinimumWidth < 10) col.MinimumWidth = 20;

                    if (col.Width < col.MinimumWidth) col.Width = col.MinimumWidth;
                    if (col.Resizable == DataGridViewTriState.False) col.Width = col.MinimumWidth;

                    // The string is empty only before the first width is added, so a tab goes
                    // before every entry after the first.
                    if (!String.IsNullOrWhiteSpace(gridColWidths)) gridColWidths += "\t";
                    gridColWidths += col.Width.ToString();
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Utility.Controls::GetGridColumnSettings()", Log.Error);
            }
            return gridColWidths;
        }

        /// <summary>
        /// Applies a saved width string and then fills the grid. A blank string, or one whose entry
        /// count differs from ColumnCount, is replaced by the grid's current widths from
        /// GetGridColumnSettings, so the restore then only normalises and rescales. The returned
        /// string comes from ResizeGridToFill and can differ from the input. It is empty when the
        /// grid has no columns or isn't wider than its row headers, even though the widths may
        /// already have been applied.
        /// </summary>
        public static string RestoreGridColumnSettings(string columnWidths, DataGridView dataGridView)
        {
            string gridColWidths = "";
            if (dataGridView == null) return gridColWidths;
            if (dataGridView.Columns == null) return gridColWidths;
            if (dataGridView.Columns.Count == 0) return gridColWidths;

            if (String.IsNullOrWhiteSpace(columnWidths))
            {
                columnWidths = GetGridColumnSettings(dataGridView);
                if (String.IsNullOrWhiteSpace(columnWidths)) return gridColWidths;
            }

            try
            {
                string[] colWidths = columnWidths.Split('\t');
                // Example: "80\t120" on a three-column grid doesn't match, so the grid's own three
                // widths are used. If the fallback still doesn't match, nothing is changed and an
                // empty string is returned.
                if (colWidths.Length != dataGridView.ColumnCount)
                {
                    columnWidths = GetGridColumnSettings(dataGridView);
                    colWidths = columnWidths.Split('\t');
                    if (colWidths.Length != dataGridView.ColumnCount) return gridColWidths;
                }

                List<double> colWidthDbls = new List<double>();
                double totaldblWidth = 0;
                int ee = 0;
                foreach (string s in colWidths)
                {
                    int colWidth = 0;
                    // An entry that doesn't parse, such as "abc", becomes 0 and is then raised to
                    // the column's minimum: at least 20 if the column is visible, and 5 if it is
                    // hidden.
                    if (!int.TryParse(s, out colWidth)) colWidth = 0;

                    if (ee < dataGridView.Columns.Count)
                    {
                        DataGridViewColumn c = dataGridView.Columns[ee];
                        if (c.Visible)
                        {
                            if (c.MinimumWidth < 10) c.MinimumWidth = 20;
                            if (colWidth < c.MinimumWidth) colWidth = c.MinimumWidth;
                            if (c.Resizable == DataGridViewTriState.False) colWidth = c.MinimumWidth;
                            // A visible column gets the saved width, clamped to its minimum. A
                            // hidden column is set to 5 whatever was saved.
                            c.Width = colWidth;
                        }
                        else
                        {
                            c.MinimumWidth = 5;
                            c.Width = c.MinimumWidth;
                            colWidth = 5;
                        }

                        colWidthDbls.Add(colWidth);
                        totaldblWidth += colWidth;
                    }

                    ee++;
                }

                ee = 0;
                // Writes the clamped widths from the first pass again, in the same column order
                // and under the same floors.
                foreach (double scaledWidth in colWidthDbls)
                {
                    if (ee < dataGridView.Columns.Count)
                    {
                        int colWidth = Convert.ToInt32(scaledWidth);
                        DataGridViewColumn c = dataGridView.Columns[ee];
                        if (c.Visible)
                        {
                            if (colWidth < c.MinimumWidth) colWidth = c.MinimumWidth;
                            if (c.Resizable == DataGridViewTriState.False) colWidth = c.MinimumWidth;
                        }
                        else
                        {
                            c.MinimumWidth = 5;
                            colWidth = c.MinimumWidth;
                        }
                        c.Width = colWidth;

                        if (String.IsNullOrWhiteSpace(gridColWidths))
                            gridColWidths = c.Width.ToString();
                        else
                            gridColWidths += "\t" + c.Width.ToString();
                    }
                    ee++;
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Utility.Controls::RestoreGridColumnSettings()", Log.Error);
            }
            // The widths applied above are the proportions that ResizeGridToFill stretches or
            // shrinks to the available width.
            return ResizeGridToFill(dataGridView);
        }

        /// <summary>
        /// Applies a width string without rescaling. Unlike RestoreGridColumnSettings, an entry
        /// that doesn't parse is skipped, so that column keeps its current width. It does nothing
        /// when the grid isn't wider than its row headers or has no columns, and it falls back to
        /// the current widths when the string is blank or the wrong length.
        /// </summary>
        private static void ResetGridColumns(DataGridView dataGridView, string GridColumnWidths)
        {
            if (dataGridView == null) return;
            if (dataGridView.Width <= dataGridView.RowHeadersWidth) return;
            if (dataGridView.Columns == null) return;
            if (dataGridView.Columns.Count == 0) return;

            if (String.IsNullOrWhiteSpace(GridColumnWidths))
            {
                GridColumnWidths = GetGridColumnSettings(dataGridView);
                if (String.IsNullOrWhiteSpace(GridColumnWidths)) return;
            }

            try
            {
                string[] colWidths = GridColumnWidths.Split('\t');
                if (colWidths.Length != dataGridView.ColumnCount)
                {
                    GridColumnWidths = GetGridColumnSettings(dataGridView);
                    colWidths = GridColumnWidths.Split('\t');
                    if (colWidths.Length != dataGridView.ColumnCount) return;
                }

                int ee = 0;
                foreach (string s in colWidths) //DEFAULT SIZES
                {
                    int colWidth = 0;
                    if (int.TryParse(s, out colWidth))
                    {
                        if (ee < dataGridView.Columns.Count)
                        {
                            DataGridViewColumn c = dataGridView.Columns[ee];
                            if (c.Visible)
                            {
                                if (c.MinimumWidth < 10) c.MinimumWidth = 20;
                                if (colWidth < c.MinimumWidth) colWidth = c.MinimumWidth;
                                if (c.Resizable == DataGridViewTriState.False) colWidth = c.MinimumWidth;
                            }
                            else
                            {
                                c.MinimumWidth = 5;
                                colWidth = c.MinimumWidth;
                            }
                            c.Width = colWidth;
                        }
                        else
                            colWidth = 0;
                    }
                    ee++;
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Utility.Controls.ResetGridColumns()", Log.Error);
            }
        }

        /// <summary>
        /// Optionally re-applies a width string, then fills the grid and repaints it. A null string
        /// returns an empty result before anything changes. With reset set, an empty string makes
        /// ResetGridColumns fall back to the grid's current widths. Any exception gives an empty
        /// result.
        /// </summary>
        private static string ResizeGridColumns(DataGridView dataGridView, string GridColumnWidths, bool reset)
        {
            string newGridColWidths = "";
            if (GridColumnWidths == null) return newGridColWidths;
            if (dataGridView == null) return newGridColWidths;
            if (dataGridView.Width <= dataGridView.RowHeadersWidth) return newGridColWidths;
            if (dataGridView.Columns == null) return newGridColWidths;
            if (dataGridView.Columns.Count == 0) return newGridColWidths;

            try
            {
                if (reset) ResetGridColumns(dataGridView, GridColumnWidths);
                newGridColWidths = ResizeGridToFill(dataGridView);
                dataGridView.Refresh();
            }
            catch (Exception ex)
            {
                newGridColWidths = "";
                Syslog.Log.WriteEntry(ex.Message, "Utility.Controls.ResetGridColumns()", Log.Error);
            }
            return newGridColWidths;
        }

        /// <summary>
        /// Scales the visible columns in proportion to their current widths so that together they
        /// fill the grid's usable width. It returns the resulting widths, hidden columns included,
        /// as a tab-separated string. Auto-sizing is turned off first, because otherwise the
        /// assigned widths would not hold.
        /// </summary>
        private static string ResizeGridToFill(DataGridView grid)
        {
            string newGridColWidths = "";
            if (grid == null) return newGridColWidths;
            if (grid.Width <= grid.RowHeadersWidth) return newGridColWidths;
            if (grid.Columns == null) return newGridColWidths;
            if (grid.Columns.Count <= 0) return newGridColWidths;

            try
            {
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                // Indexed by column Index, and sized one larger than the column count.
                double[] originalWidth = new double[grid.Columns.Count + 1];

                double scrollbarWidth = 0;

                int ct = grid.Controls.Count;
                if (grid.Rows.Count > 0)
                {
                    // Estimates the row area from the first row's height. If header height plus
                    // all rows would overflow the grid, 17 pixels are set aside for a vertical
                    // scroll bar.
                    int w = grid.ColumnHeadersHeight + (grid.Rows.Count * grid.Rows[0].Height);
                    if (w > grid.Height)
                        scrollbarWidth = 17;
                }
                // The same 17 pixels are also reserved when the grid has more than one child
                // control and the last of them is visible.
                if (ct > 1)
                {
                    if (grid.Controls[ct - 1].Visible)
                    {
                        scrollbarWidth = 17;
                    }
                }
                Double gridWidth = grid.Width - scrollbarWidth;

                // Row headers take space from the columns only while they are shown.
                if (grid.RowHeadersVisible) gridWidth -= grid.RowHeadersWidth;

                if (gridWidth <= 0) return newGridColWidths;

                // The total includes hidden columns at 5 pixels each, so the shares of the visible
                // columns add up to slightly less than the whole.
                Double totaldblWidth = 0;
                foreach (DataGridViewColumn c in grid.Columns)
                {
                    int colWidth = c.Width;
                    if (c.Visible)
                    {
                        if (c.MinimumWidth < 10) c.MinimumWidth = 20;
                        if (colWidth < c.MinimumWidth) colWidth = c.MinimumWidth;
                        if (c.Resizable == DataGridViewTriState.False) colWidth = c.MinimumWidth;
                    }
                    else
                    {
                        c.MinimumWidth = 5;
                        colWidth = c.MinimumWidth;
                    }
                    c.Width = colWidth;

                    totaldblWidth += colWidth;
                    originalWidth[c.Index] = colWidth;
                }

                int totalWidth = 0;
                foreach (DataGridViewColumn c in grid.Columns)
                {
                    if (c.Visible)
                    {
                        Double resizeRatio = originalWidth[c.Index] / totaldblWidth;

                        // The cast truncates. Example: usable width 579 with visible widths 100,
                        // 200 and 100 gives 144, 289 and 144, a total of 577.
                        int fillWidth = (int)(resizeRatio * gridWidth);

                        if (fillWidth < c.MinimumWidth) fillWidth = c.MinimumWidth;
                        if (c.Resizable == DataGridViewTriState.False) fillWidth = c.MinimumWidth;

                        c.Width = fillWidth;
                        totalWidth += fillWidth;
                    }
                    else
                        c.Width = 5;
                }

                // The extra 2 leaves a two-pixel gap. In the example, 577 - 579 + 2 = 0, so no
                // adjustment follows; a total of 579 would give 2, and the first two shrinkable
                // columns would each lose a pixel.
                int widthDiff = totalWidth - (int)gridWidth + 2;
                int ii = 0;
                if (widthDiff > 0)
                {
                    // Takes one pixel from each visible column above its minimum, in turn, for at
                    // most three passes. If every column is at its minimum, some excess is left
                    // over.
                    do
                    {
                        foreach (DataGridViewColumn c in grid.Columns)
                        {
                            if (!(widthDiff > 0)) break;
                            if (c.Visible)
                            {
                                if (c.Width > c.MinimumWidth)
                                {
                                    c.Width -= 1;
                                    widthDiff--;
                                }
                            }
                        }
                        ii++;
                    }
                    while ((ii < 3) && (widthDiff > 0)); //TRIES TO ADJUST GRID COLS SO TOTAL WIDTH IS EXACTLY GRID WIDTH
                }
                else if (widthDiff < 0)
                {
                    // Adds a pixel to each visible resizable column, for at most three passes. A
                    // visible non-resizable column still counts one pixel against the deficit even
                    // though its width is unchanged.
                    do
                    {
                        foreach (DataGridViewColumn c in grid.Columns)
                        {
                            if (!(widthDiff < 0)) break;
                            if (c.Visible)
                            {
                                if (c.Resizable != DataGridViewTriState.False) c.Width = c.Width + 1;
                                widthDiff++;
                            }

                        }
                        ii++;
                    }
                    while ((ii < 3) && (widthDiff < 0));
                }

                // Hidden columns are included, so the string has the same shape as
                // GetGridColumnSettings and can be saved and passed back to
                // RestoreGridColumnSettings.
                newGridColWidths = "";
                foreach (DataGridViewColumn c in grid.Columns)
                {
                    if (String.IsNullOrWhiteSpace(newGridColWidths))
                        newGridColWidths = c.Width.ToString();
                    else
                        newGridColWidths += "\t" + c.Width.ToString();
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Utility.Controls.ResizeGridToFill()", Log.Error);
                newGridColWidths = "";
            }
            return newGridColWidths;
        }

        /// <summary>
        /// Normalises the widths with the usual floors and, when they fit within the grid width,
        /// lets the grid size each column to its cells, with the last column filling the rest. It
        /// then fixes those widths as plain widths and returns them tab-separated. When the
        /// normalised total is wider than the grid, it returns an empty string and the normalised
        /// widths stay applied. With no columns, indexing the last column throws, and the catch
        /// returns an empty string.
        /// </summary>
        private static string ResizeGridAutoFill(DataGridView grid)
        {
            string newGridColWidths = "";
            if (grid == null) return newGridColWidths;
            if (grid.Width <= grid.RowHeadersWidth) return newGridColWidths;
            if (grid.Columns == null) return newGridColWidths;

            try
            {
                int totalColWidth = 0;
                foreach (DataGridViewColumn c in grid.Columns)
                {
                    int colWidth = c.Width;
                    if (c.Visible)
                    {
                        if (c.MinimumWidth < 10) c.MinimumWidth = 20;
                        if (colWidth < c.MinimumWidth) colWidth = c.MinimumWidth;
                        if (c.Resizable == DataGridViewTriState.False) colWidth = c.MinimumWidth;
                    }
                    else
                    {
                        c.MinimumWidth = 5;
                        colWidth = c.MinimumWidth;
                    }

                    c.Width = colWidth;

                    totalColWidth += c.Width;
                }

                if (totalColWidth > grid.Width) return newGridColWidths;

                // Auto-sizing for the whole grid is turned off, so each column's own AutoSizeMode,
                // set below, decides its width.
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                foreach (DataGridViewColumn col in grid.Columns)
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

                // The column with the highest Index takes all the remaining width.
                grid.Columns[grid.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                foreach (DataGridViewColumn col in grid.Columns)
                {
                    int newWidth = col.Width;
                    if (col.Resizable == DataGridViewTriState.False) newWidth = col.MinimumWidth;
                    // The auto-sized width is read before the mode is switched back to None and
                    // then written back, so it remains as a fixed width. Non-resizable columns are
                    // forced to their minimum instead.
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.Width = newWidth;

                    if (String.IsNullOrWhiteSpace(newGridColWidths))
                        newGridColWidths = col.Width.ToString();
                    else
                        newGridColWidths += "\t" + col.Width.ToString();
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Utility.Controls.ResizeGridAutoFill()", Log.Error);
                newGridColWidths = "";
            }
            return newGridColWidths;
        }

        #endregion

        #region GRID

        /// <summary>
        /// Each overload reduces to the bounds check that takes a column, a row and a row limit. A
        /// negative index, such as the -1 row of a header click, is rejected.
        /// </summary>
        public static bool isValidGridCell(object sender, DataGridViewCellEventArgs e, int sourceRows)
        {
            DataGridView grid = sender as DataGridView;
            return isValidGridCell(grid, e.ColumnIndex, e.RowIndex, sourceRows);
        }

        public static bool isValidGridCell(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            // grid is typed as DataGridView, so this calls the (DataGridView,
            // DataGridViewCellEventArgs) overload rather than calling itself.
            return isValidGridCell(grid, e);
        }

        public static bool isValidGridCell(DataGridView grid, DataGridViewCellEventArgs e)
        {
            return isValidGridCell(grid, e.ColumnIndex, e.RowIndex, int.MaxValue);
        }

        /// <summary>
        /// Both indices must fall inside the grid, and the row must also be below sourceRows.
        /// Example: with 10 grid rows and sourceRows 9, row 9 is rejected. Overloads that don't
        /// take sourceRows pass int.MaxValue, so only the grid bounds apply.
        /// </summary>
        public static bool isValidGridCell(DataGridView grid, int cc, int rr, int sourceRows)
        {
            if ((cc < 0) || (cc >= grid.Columns.Count)) return false;
            if ((rr < 0) || (rr >= grid.Rows.Count)) return false;
            if (rr >= sourceRows) return false;

            return true;
        }

        public static bool isValidGridCell(DataGridView grid, int cc, int rr)
        {
            return isValidGridCell(grid, cc, rr, int.MaxValue);
        }

        public static bool isValidGridCell(DataGridView grid, DataGridViewCellEventArgs e, int sourceRows)
        {
            return isValidGridCell(grid, e.ColumnIndex, e.RowIndex, sourceRows);
        }

        /// <summary>
        /// Gathers the distinct row indices touched by the selection, first from whole selected
        /// rows and then from single selected cells. columnCell becomes the columnIndex cell of the
        /// first selected row, or failing that the first selected cell in that column, and stays
        /// null if there is neither. The current cell is not taken into account. A wait cursor is
        /// shown while the collection runs.
        /// </summary>
        public static List<int> SetupMultiEdit(DataGridView control, int columnIndex, out DataGridViewCell columnCell)
        {
            //MULTI-EDIT 

            columnCell = null;
            List<int> selectedRows = new List<int>();

            //put the wait cursor
            setWaitCursor();

            foreach (DataGridViewRow r in control.SelectedRows)
            {
                if (r.Index < 0) continue;
                
                //Store the Selected Row in the Selected List
                if(selectedRows.IndexOf(r.Index) < 0)
                    selectedRows.Add(r.Index);

                //Store the Row-Column Value in an Object (1st occurence only)
                if (columnCell == null)
                {
                    DataGridViewCell c = control[columnIndex, r.Index];
                    columnCell = (DataGridViewCell)c;
                }
             
            }

            // Rows that are only partly selected reach the list through their cells, so a cell
            // selection still yields row indices.
            foreach (DataGridViewCell c in control.SelectedCells)
            {
                if (c.ColumnIndex < 0) continue;

                //Store the Row-Column Value in an Object (1st occurence only)
                if (columnCell == null && c.ColumnIndex == columnIndex)
                {
                    columnCell = (DataGridViewCell)c;
                }
                if (selectedRows.IndexOf(c.RowIndex) < 0)
                    selectedRows.Add(c.RowIndex);

            }

            restoreDefaultCursor();
            return selectedRows;
        }

        /// <summary>
        /// Returns the row indices of whole selected rows only, since the cell loop doesn't add
        /// rows. Alongside them, it returns the distinct selected cells and the distinct cells in
        /// columnIndex. Cells count as duplicates when their row and column indices match, not
        /// their references.
        /// </summary>
        public static List<int> SetupMultiEdit(
                        DataGridView control,
                        int columnIndex,
                        out List<DataGridViewCell> selectedCells,
                        out List<DataGridViewCell> columnCells)
        {
            List<int> selectedRows = new List<int>();
            selectedCells = new List<DataGridViewCell>();
            columnCells = new List<DataGridViewCell>();
            // The current cell is read before the loops and then added to both lists if it isn't
            // already there. A focused cell that isn't highlighted is therefore still included.
            DataGridViewCell currentCell = control.CurrentCell;

            //put the wait cursor
            setWaitCursor();

            foreach(DataGridViewRow row in control.SelectedRows)
            {
                if (row.Index < 0) continue;
                if (selectedRows.IndexOf(row.Index) < 0) selectedRows.Add(row.Index);
                // Each whole selected row adds its cell in the target column, even if that cell
                // isn't itself among SelectedCells.
                if(columnCells.FindIndex(c => c.RowIndex.Equals(row.Index) && c.ColumnIndex.Equals(columnIndex)) < 0)
                   columnCells.Add(row.Cells[columnIndex]);
            }

            foreach(DataGridViewCell cell in control.SelectedCells)
            {
                if (cell.ColumnIndex < 0) continue;
                if (cell.RowIndex < 0) continue;

                if(selectedCells.FindIndex( c => c.RowIndex.Equals(cell.RowIndex) && c.ColumnIndex.Equals(cell.ColumnIndex)) < 0)
                   selectedCells.Add(cell);

                if (cell.ColumnIndex.Equals(columnIndex))
                {
                    if (columnCells.FindIndex(c => c.RowIndex.Equals(cell.RowIndex) && c.ColumnIndex.Equals(columnIndex)) < 0)
                        columnCells.Add(cell);
                }               
            }

            if(currentCell != null)
            {
                if (currentCell.ColumnIndex >= 0)
                {
                    if(currentCell.RowIndex >= 0)
                    {
                        if (selectedCells.FindIndex(c => c.RowIndex.Equals(currentCell.RowIndex) && c.ColumnIndex.Equals(currentCell.ColumnIndex)) < 0)
                            selectedCells.Add(currentCell);

                        if (currentCell.ColumnIndex.Equals(columnIndex))
                        {
                            if (columnCells.FindIndex(c => c.RowIndex.Equals(currentCell.RowIndex) && c.ColumnIndex.Equals(columnIndex)) < 0)
                                columnCells.Add(currentCell);
                        }
                    }
                }
            }

            restoreDefaultCursor();
            return selectedRows;
        }

        #endregion

        #region OTHER CONTROLS

        /// <summary>
        /// Turns the items into strings and measures them, never returning less than the combo's
        /// current width.
        /// </summary>
        public static int GetDropDownWidth(ComboBox myCombo)
        {
            int returnValue = myCombo.Width;
            List<string> myComboItems = new List<string>();
            for (int cc = 0; cc < myCombo.Items.Count; cc++)
                myComboItems.Add(myCombo.Items[cc].ToString());

            int myWidth = GetDropDownWidth(myComboItems, myCombo.Font);
            if (myWidth < returnValue) myWidth = returnValue;

            return myWidth;
        }

        /// <summary>
        /// The longest item is chosen by character count rather than pixel width, and when lengths
        /// tie the first such item in list order is used. The width of "XX" is added as padding, so
        /// an empty list gives 1 plus that padding. Example: "Apple" and "Watermelon" measure
        /// "Watermelon".
        /// </summary>
        public static int GetDropDownWidth(List<string> myComboItems, Font myFont)
        {
            int returnValue = 1;

            if(myComboItems.Count > 0)
            {
                string longestItem = myComboItems.OrderByDescending(s => s.Length).First();
                returnValue = TextRenderer.MeasureText(longestItem, myFont).Width;               
            }

            return returnValue + TextRenderer.MeasureText("XX", myFont).Width;
        }

        public static int GetDropDownWidth(DataGridViewComboBoxCell myCombo, Font myFont, int minWidth)
        {
            // A minWidth of zero or less means the owning column's width is used as the floor.
            if (minWidth <= 0) minWidth = myCombo.OwningColumn.Width;

            List<string> myComboItems = new List<string>();
            foreach (object ci in myCombo.Items)
            {
                myComboItems.Add(ci.ToString());
            }
           
            int myWidth = GetDropDownWidth(myComboItems, myFont);
            if (myWidth < minWidth) myWidth = minWidth;

            return myWidth;
        }

        /// <summary>
        /// Parses the text with the current culture and rounds halves away from zero to the given
        /// number of decimals. Text that doesn't parse gives an empty string. Example: "2.5" with 0
        /// decimals gives "3", and "3.14159" with 2 gives "3.14". Math.Round throws if decimals is
        /// outside 0 to 15.
        /// </summary>
        public static string GetTextBoxValue(TextBox obj, int decimals)
        {
            string sval = "";
            double val;
            if (double.TryParse(obj.Text, out val))
            {
                val = Math.Round(val, decimals, MidpointRounding.AwayFromZero);
                sval = val.ToString();
            }
            return sval;
        }

        #endregion

        #region OPEN RTF

        /// <summary>
        /// Text that doesn't start with the RTF header is converted through a RichTextBox, which
        /// wraps it in RTF markup; RTF input is returned unchanged. Null or whitespace-only input
        /// is first replaced with an empty string, so the result is always RTF.
        /// </summary>
        public static string GetRtfFormatting(String theText)
        {
            if (String.IsNullOrWhiteSpace(theText)) theText = "";

            if (!theText.StartsWith("{\\rtf1\\"))
            {
                RichTextBox myText = new RichTextBox();
                myText.Text = theText;
                theText = myText.Rtf;
            }

            return theText;
        }

        /// <summary>
        /// SaveFile with only a path writes the control's contents as RTF to the temporary name
        /// before the file is opened.
        /// </summary>
        public static void OpenRtfFile(RichTextBox control)
        {
            string tempFile = Files.GetTempRtfFileName();
            control.SaveFile(tempFile);
            References.Open(tempFile);
        }

        /// <summary>
        /// The reverse of GetRtfFormatting: input that starts with the RTF header is loaded into a
        /// RichTextBox and its plain text is returned, and any other input comes back unchanged.
        /// </summary>
        public static string GetRtfPlainText(String theText)
        {
            if (theText.StartsWith("{\\rtf1\\"))
            {
                RichTextBox myText = new RichTextBox();
                myText.Rtf = theText;
                theText = myText.Text;
            }

            return theText;
        }

        #endregion

        #region NUMERIC UPDOWNS

        public static void SetNumericUpDownFormat(List<NumericUpDown> controls)
        {
            foreach(NumericUpDown c in controls)
            {
                SetNumericUpDownFormat(c);
            }
        }

        /// <summary>
        /// Sets DecimalPlaces to the number of digits after the '.' in the value's double string.
        /// Example: 12.50 becomes 12.5 and gets one place, while 3 gets zero. This fits the display
        /// to the current value, so a later value with more digits would be shown rounded.
        /// </summary>
        public static void SetNumericUpDownFormat(NumericUpDown control)
        {
            double val = (double)control.Value;
            string[] pts = val.ToString().Split('.');
            if(pts.Length == 1)            
                control.DecimalPlaces = 0;            
            else
            {               
                control.DecimalPlaces = pts[1].Length;
            }
        }

        /// <summary>
        /// Reads the text typed into the up-down rather than its Value. It returns the parsed
        /// number even when that number exceeds Maximum, and only shows a message in that case;
        /// values below Minimum are returned without one. Text that doesn't parse, or any
        /// exception, gives NaN. Failures appear as a message when showMessage is set, and
        /// otherwise only exceptions are logged.
        /// </summary>
        public static double ValidateNumericUpDown(NumericUpDown control, bool showMessage)
        {
            double val = double.NaN;
            double maxVal = (double)control.Maximum;

            try
            {
                // The second child control is cast to TextBox. If it isn't one, the cast throws
                // and the catch returns NaN.
                TextBox t = (TextBox)control.Controls[1];

                if (double.TryParse(t.Text, out val))
                {
                    if (val > maxVal & showMessage)
                    {
                        MessageBox.Show(val.ToString() + " was out of range (" + control.Minimum.ToString() + " to " + control.Maximum.ToString() + ")");
                    }
                }
                else
                {
                    if (showMessage) MessageBox.Show("'" + t.Text + "' is not a valid number.");
                    val = double.NaN;
                }
            }
            catch (Exception ex)
            {
                val = double.NaN;
                if (showMessage) MessageBox.Show(ex.Message);
                else Syslog.Log.WriteEntry(ex.Message, "Controls::ValidateNumericUpDown", Log.Error);

            }
            return val;
        }

        #endregion

        #region TEXT WIDTH

        /// <summary>
        /// Uses the GDI-based TextRenderer and adds the width of one "X" as padding.
        /// </summary>
        public static int GetTextWidth(Label theLabel)
        {
            int unit = TextRenderer.MeasureText("X", theLabel.Font).Width;
            return TextRenderer.MeasureText(theLabel.Text, theLabel.Font).Width + unit;

        }

        /// <summary>
        /// Measures with GDI+ MeasureString and returns the unrounded float width with no padding.
        /// The result can differ from the TextRenderer-based GetTextWidth for the same label.
        /// </summary>
        public static Double getTextWidth(Label theLabel)
        {
            Graphics grD = theLabel.CreateGraphics();
            Double newWidth = grD.MeasureString(theLabel.Text.ToString(), theLabel.Font).Width;
            return newWidth;
        }

        /// <summary>
        /// Unlike the Label overload, the padding character is measured together with the text
        /// rather than added as a separate width.
        /// </summary>
        public static int GetTextWidth(string theText, Font theFont)
        {
            // The text and the unit "X" are measured together, so trailing spaces count (Mono
            // leaves them out when they end the measured text).
            return TextRenderer.MeasureText(theText + "X", theFont).Width;
        }

        #endregion

        #region SORT GRID

        /// <summary>
        /// Toggles the direction stored as a SortOrder in the column's Tag. A null Tag or Ascending
        /// gives Descending, and anything else gives Ascending, including a "Ascending" string left
        /// by SortDataGridView. Example: the first call sorts descending, and the next sorts
        /// ascending.
        /// </summary>
        public static void SortGrid(DataGridView control, int colIndex)
        {
            if (control == null) return;
            if (colIndex < 0) return;
            if (colIndex >= control.Columns.Count) return;

            string colName = control.Columns[colIndex].Name;

            if (control.Columns[colIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
            {
                MessageBox.Show(colName + " is not a sortable column");
            }
            else
            {
                try
                {
                    SortOrder thisSortOrder;

                    if (control.Columns[colIndex].Tag == null)
                        thisSortOrder = SortOrder.Descending;                      
                    else if (control.Columns[colIndex].Tag.Equals(SortOrder.Ascending))
                        thisSortOrder = SortOrder.Descending;
                    else
                        thisSortOrder = SortOrder.Ascending;


                    // Only Automatic columns are sorted here. A Programmatic column only has its
                    // Tag flipped.
                    if (control.Columns[colIndex].SortMode == DataGridViewColumnSortMode.Automatic)
                    {
                        switch (thisSortOrder)
                        {
                            case SortOrder.Ascending:
                                control.Sort(control.Columns[colIndex], System.ComponentModel.ListSortDirection.Ascending);
                                break;
                            case SortOrder.Descending:
                                control.Sort(control.Columns[colIndex], System.ComponentModel.ListSortDirection.Descending);
                                break;
                            case SortOrder.None:
                                break;
                        }
                    }


                    // The new direction is stored even when no sort ran, so the next call
                    // alternates.
                    control.Columns[colIndex].Tag = thisSortOrder;
                }
                catch (Exception ex)
                {
                    // The log entry's source is the grid's name followed by the column's name.
                    Syslog.Log.WriteEntry(ex.Message, control.Name + " " + colName, Log.Error);
                }
            }
        }

        #endregion

        #region WAIT CURSOR

        public static void setWaitCursor()
        {
            // Sets the cursor without saving the previous one; restoreDefaultCursor always goes
            // back to the default arrow.
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void restoreDefaultCursor()
        {
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region CONTROL IMAGE RESIZE

        /// <summary>
        /// Fits the image inside the button, leaving a margin. A buffer of zero or less becomes 1.
        /// Example: a 40 by 30 button with buffer 6 gets a 34 by 24 image.
        /// </summary>
        public static void resizeButtonImage(Button control, int buffer)
        {
            if (buffer <= 0) buffer = 1;
            int myWidth = control.Size.Width - buffer;
            int myHeight = control.Size.Height - buffer;
            resizeButtonImage(control, myWidth, myHeight);
        }

        /// <summary>
        /// Both sides are at least 5 pixels. The button's current image is redrawn, stretched, onto
        /// a new bitmap that then replaces it. Each call starts from the image already on the
        /// button, so repeated calls rescale the previously scaled bitmap.
        /// </summary>
        public static void resizeButtonImage(Button control, int width, int height)
        {
            if (width < 5) width = 5;
            if (height < 5) height = 5;

            Image img = new Bitmap(width, height);
            using (var gr = Graphics.FromImage(img))
                gr.DrawImage(control.Image, 0, 0, width, height);

            control.Image = img;
        }

        #endregion
    }
}
