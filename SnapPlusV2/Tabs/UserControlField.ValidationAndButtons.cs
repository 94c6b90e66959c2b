/*
 * Validates, formats, sorts and acts on the fields grid of the fields tab, writing each accepted
 * change into the bound list FieldsTab.Data.GridDataSource and from there to the database. An edit
 * first reaches CellValidating, which parses and range-checks the typed text. It then either
 * discards the edit or rounds the value into the bound field record and queues a partial Fields
 * record with AddToChangedFields. CellValidated then refreshes derived data and saves the row and
 * model, and CellEndEdit refreshes soil data and rebuilds the soil combo cells. The add, delete
 * and edit buttons open dialogs, then unbind, reload or refresh the grid and reselect a field.
 */
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlusV2.Dialogs;
using SnapPlusV2.FieldChannelGully;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataAccess = SnapPlus.DataAccess;
using GetData = SnapPlus.GetData;
using GetLookup = SnapPlus.GetLookup;
using Syslog = SnapPlus.Logging.Syslog;
using UpdateData = SnapPlus.UpdateData;
using Utility = SnapPlus.Utility;
namespace SnapPlusV2.Tabs
{
    using DatabaseMaint = SnapPlus.DataClasses.DatabaseMaint;
    using DejaDAL = SnapPlus.DejaDAL;
    public partial class UserControlField : UserControl
    {
        /// <summary>
        /// Runs after a cell's value is accepted. Depending on the column, it recomputes
        /// restrictions, acres, the label or the default-slope flag. It then saves the row, updates
        /// the map field and saves the model for every column, including columns with no branch of
        /// their own.
        /// </summary>
        private void dataGridViewFields_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            int currentCell = e.ColumnIndex;
            int currentRow = e.RowIndex;
            DataGridView x = (sender as DataGridView);

            // A header row or column (index -1) and a row index past the grid's rows stop here.
            if (currentRow < 0 || currentCell < 0 || currentRow >= x.RowCount) return;

            // The grid can hold more rows than the bound list, so this keeps every
            // GridDataSource[currentRow] below in range.
            if (currentRow >= FieldsTab.Data.GridDataSource.Count) return;

            if (currentCell == FieldSlope.Index)
            { // Field Slope
                // Restrictions for the row are recomputed from its updated values before the
                // default-slope flag is set.
                FieldsTab.Data.UpdateFieldRestrictions(currentRow);

                // Determine if the Slope is from the soil master
                try
                {
                    SnapPlus.DejaDAL.Fields field = FieldsTab.Data.GridDataSource[currentRow];
                    // IsDefaultSlope is true only when the stored slope equals the soil-master
                    // slope for the field's state, county, symbol and series exactly. For example,
                    // a stored 6.0 against a looked-up 6.0 gives true, and 6.1 gives false.
                    double soilSlope = GetLookup.Data.getR2SoilSlope(field.StateAbbr, field.County, field.SoilSymbol, field.SoilSeries);
                    field.IsDefaultSlope = field.Slope.Equals(soilSlope);
                }
                catch (Exception exception)
                {
                    // A failed lookup is only logged; the row is still saved below with
                    // IsDefaultSlope left as it was.
                    Syslog.Log.WriteEntry(exception.Message, "dataGridViewFields_CellValidated (Slope)", Syslog.Log.Error);
                }
            }
            else if (currentCell == FieldSlopeLengthToWater.Index)
            {
                // This branch handles the slope-length-to-water column and recomputes the
                // IsDefaultSlope flag from Slope, the same way as the slope branch.
                FieldsTab.Data.UpdateFieldRestrictions(currentRow);
                // Determine if the Slope is from the soil master
                try
                {
                    SnapPlus.DejaDAL.Fields field = FieldsTab.Data.GridDataSource[currentRow];
                    double soilSlope = GetLookup.Data.getR2SoilSlope(field.StateAbbr, field.County, field.SoilSymbol, field.SoilSeries);
                    field.IsDefaultSlope = field.Slope.Equals(soilSlope);
                }
                catch (Exception exception)
                {
                    // Logged under its own tag, so a lookup failure from this column can be told
                    // apart from one in the slope column.
                    Syslog.Log.WriteEntry(exception.Message, "dataGridViewFields_CellValidated (SlopeLength)", Syslog.Log.Error);
                }
            }
            else if (currentCell == FieldAcres.Index)
            {
                // Field Acres
                FieldsTab.Data.UpdateFieldAcres(currentRow);
            }
            else if (currentCell == FieldName.Index || currentCell == FieldSoilSymbol.Index || currentCell == FieldSoilSymbolAg.Index)
            {
                // If Symbol Changes, we have to update label too
                FieldsTab.Data.UpdateFieldLabel(currentRow);
            }
            else if (currentCell == FieldSlope.Index || currentCell == FieldSlopeLength.Index)
				FieldsTab.Data.UpdateDefaultFieldSlope(currentRow);

            // Save Field to Database
            SaveFieldToDatabase(currentRow);

            // Update the SnapMap Field (save model first)
            FieldsTab.Data.UpdateSnapMapField(currentRow);
            DataAccess.Data.Save(false);
        }

        /// <summary>The cell last validated with its text as it was, which CellValueChanged skips.</summary>
        private DataGridViewCell cellLeftUnchanged;

        /// <summary>
        /// Checks typed text before the grid accepts it. Unparsable or out-of-range input calls
        /// CancelEdit, which discards the typed text, and no error is shown. Accepted input is
        /// rounded into the bound field, and a Fields record holding only the ID and the changed
        /// value is queued with AddToChangedFields. CellValidated, which runs next, does the saving
        /// for the row.
        /// </summary>
        private void dataGridViewFields_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int columnIndex = e.ColumnIndex;
            DataGridView dataGridView = (DataGridView)sender;

            // Include check for new row
            if (rowIndex < 0 || columnIndex < 0 || rowIndex >= dataGridView.RowCount) return;
            if (rowIndex >= FieldsTab.Data.GridDataSource.Count) return;

            // A null formatted value leaves everything as it was, not even clearing the row's
            // error text.
            if (e.FormattedValue == null) return;

            // Clear any errors
            dataGridView.Rows[rowIndex].ErrorText = string.Empty;

            // rowName and colHeader are read but not used by any branch here.
            string rowName = "";
            // The name and header values read here are not used by any branch below.
            if (dataGridView.Rows[e.RowIndex].Cells[FieldName.Index].Value != null)
                rowName = dataGridView.Rows[e.RowIndex].Cells[FieldName.Index].Value.ToString();

            string newValue = e.FormattedValue.ToString();
            // A null committed value compares as an empty string, so both sides of the unchanged
            // test are plain text.
            string oldValue = "";
            if (dataGridView.Rows[rowIndex].Cells[columnIndex].Value != null)
                oldValue = dataGridView.Rows[rowIndex].Cells[columnIndex].Value.ToString();
            // Mono commits the text of a cell left as it was: such a cell changes nothing and marks
            // no model stale, here or in CellValueChanged.
            cellLeftUnchanged = newValue.Equals(oldValue) ? dataGridView.Rows[rowIndex].Cells[columnIndex] : null;
            // An unchanged cell returns before any parsing, so nothing is rounded or queued.
            if (cellLeftUnchanged != null) return;

            // Get the Column Header
            string colHeader = dataGridView.Columns[columnIndex].HeaderText;

            // The row's ID ties the partial outField record below to its field.
            Guid fieldID = FieldsTab.Data.GridDataSource[rowIndex].ID;

            // outField is filled with only the ID and the one edited value, so the queued record
            // carries just that change.
            SnapPlus.DejaDAL.Fields outField = new SnapPlus.DejaDAL.Fields();

            // ----------------- ACRES -----------------
            if (columnIndex == FieldAcres.Index)
            {
                // Field Acres
                double userAcres = 0;
                // Accepted acres run from 0 up to, but not including, 10000, rounded to two
                // decimals with halves away from zero. For example, 12.125 is stored as 12.13,
                // while -1, 10000 or non-numeric text are discarded.
                if (!double.TryParse(newValue, out userAcres))
                    dataGridView.CancelEdit();
                else if (userAcres < 0)
                    dataGridView.CancelEdit();
                else if (userAcres >= 10000)
                    dataGridView.CancelEdit();
                else
                {
                    FieldsTab.Data.GridDataSource[rowIndex].Acres = Math.Round(userAcres, 2, MidpointRounding.AwayFromZero);

                    outField.ID = fieldID;
                    outField.Acres = FieldsTab.Data.GridDataSource[rowIndex].Acres;

                    FieldsTab.Data.AddToChangedFields(outField);
                }
            }
            // ----------------- Slope -----------------
            else if (columnIndex == FieldSlope.Index)
            {
                // Field Slope
                double userSlope = 0;
                // Slope must be at least 0.1 and under 80, the same floor that RowEnter enforces.
                // It is rounded to one decimal, so 2.25 becomes 2.3, and 0.05 or 80 are discarded.
                if (!double.TryParse(newValue, out userSlope))
                    dataGridView.CancelEdit();
                else if (userSlope < 0.1)
                    dataGridView.CancelEdit();
                else if (userSlope >= 80)
                    dataGridView.CancelEdit();
                else
                {
                    FieldsTab.Data.GridDataSource[rowIndex].Slope = Math.Round(userSlope, 1, MidpointRounding.AwayFromZero);

                    outField.ID = fieldID;
                    outField.Slope = FieldsTab.Data.GridDataSource[rowIndex].Slope;

                    FieldsTab.Data.AddToChangedFields(outField);
                }
            }
            // ----------------- Slope Length -----------------
            else if (columnIndex == FieldSlopeLength.Index)
            {
                // Field SlopeLength
                double userSlopeLength = 0;
                // Slope length must be above 0 and under 10000 and is rounded to a whole number,
                // so 150.5 becomes 151. A value of 0 is discarded.
                if (!double.TryParse(newValue, out userSlopeLength))
                    dataGridView.CancelEdit();
                else if (userSlopeLength <= 0)
                    dataGridView.CancelEdit();
                else if (userSlopeLength >= 10000)
                    dataGridView.CancelEdit();
                else
                {
                    FieldsTab.Data.GridDataSource[rowIndex].SlopeLength = Math.Round(userSlopeLength, 0, MidpointRounding.AwayFromZero);

                    outField.ID = fieldID;
                    outField.SlopeLength = FieldsTab.Data.GridDataSource[rowIndex].SlopeLength;

                    FieldsTab.Data.AddToChangedFields(outField);
                }
            }
            // ----------------- Slope Length to Water -----------------
            else if (columnIndex == FieldSlopeLengthToWater.Index)
            {
                SnapPlus.DejaDAL.Fields currentField = FieldsTab.Data.GridDataSource[rowIndex];

                // The text goes to SetFieldSWQMA as typed, with no numeric parse and no queued
                // record. If either SWQMA flag of the current restrictions is set afterwards, the
                // row's RestrictionFeatures text becomes the list's entry for true.
                FieldsTab.Data.SetFieldSWQMA(newValue);

                if (FieldsTab.Data.CurrentFieldRestrictions.SWQMA || FieldsTab.Data.CurrentFieldRestrictions.CafoSWQMA)
                    FieldsTab.Data.GridDataSource[rowIndex].RestrictionFeatures = Utility.Lists.Data.FieldRestrictionsStr[true];
            }
            // ----------------- Notes and FSA Info -----------------
            else if (columnIndex == FieldNotes.Index || columnIndex == FieldFsaField.Index || columnIndex == FieldFsaTract.Index)
            {
                // UpdateTextValue returns an error message that is empty on success. Any non-empty
                // message discards the edit.
                string error = UpdateTextValue(e.RowIndex, e.ColumnIndex, newValue);
                if (error.Length > 0)
                    dataGridView.CancelEdit();
            }
            // ----------------- Artificial Drainage -----------------
            else if (columnIndex == FieldDrainage.Index)
            {
                // The checkbox text is compared ignoring case, so "True" or "TRUE" stores 1, and
                // any other text, "False" included, stores 0.
                if (newValue.Equals("true", StringComparison.OrdinalIgnoreCase))
                    FieldsTab.Data.GridDataSource[rowIndex].ArtificalDrainage = 1;
                else
                    FieldsTab.Data.GridDataSource[rowIndex].ArtificalDrainage = 0;

                // Unlike the numeric columns, drainage is queued on every change, since any text
                // maps to 0 or 1.
                outField.ID = fieldID;
                outField.ArtificalDrainage = FieldsTab.Data.GridDataSource[rowIndex].ArtificalDrainage;
                FieldsTab.Data.AddToChangedFields(outField);
            }
        }

        /// <summary>
        /// After an edit ends, a soil symbol change refreshes the field plan's soil T, K and
        /// texture from the soil master. When no agricultural symbol is set, it also rebuilds the
        /// combo cell two columns to the right and the series cell three columns to the right.
        /// These offsets depend on the grid's column order.
        /// </summary>
        private void dataGridViewFields_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView v = (DataGridView)sender;
            int currentRow = e.RowIndex;
            int currentCell = e.ColumnIndex;

            // Include the check for new row
            if (currentRow < 0 || currentCell < 0 || currentRow >= v.RowCount) return;
            if (currentRow >= FieldsTab.Data.GridDataSource.Count) return;

            if (currentCell == FieldSoilSymbol.Index)
            {
                // Get the field
                SnapPlus.DejaDAL.Fields f = FieldsTab.Data.GridDataSource[currentRow];

                // Get the field plans
                SnapPlus.DejaDAL.FieldPlans fp = GetData.Data.getFieldPlans(f.farmID, f.ID);
                // A plan whose ID is Guid.Empty is treated as no plan, so nothing is updated or
                // saved.
                if (!fp.ID.Equals(Guid.Empty))
                {
                    fp.SoilT = GetLookup.Data.getR2SoilT(f.StateAbbr, f.County, f.SoilSymbol, f.SoilSeries);
                    fp.SoilK = GetLookup.Data.getR2SoilK(f.StateAbbr, f.County, f.SoilSymbol, f.SoilSeries);
                    fp.SoilTexture = GetLookup.Data.getR2SoilTexture(f.StateAbbr, f.County, f.SoilSymbol, f.SoilSeries);

                    DataAccess.Data.Save(false);
                }
            }

            // Update the SoilSeries when the SoilSymbol changes
            if (currentCell == FieldSoilSymbol.Index && FieldsTab.Data.GridDataSource[currentRow].SoilSymbolAg.Equals(""))
            {
                string soilSymbol = FieldsTab.Data.GridDataSource[currentRow].SoilSymbol;
                string soilSeries = FieldsTab.Data.GridDataSource[currentRow].SoilSeries;
                string county = FieldsTab.Data.GridDataSource[currentRow].County;
                string state = FieldsTab.Data.GridDataSource[currentRow].StateAbbr;

                // The edited cell is read as a combo box cell. If it is not one, the warning is
                // logged and the replacement cell gets no items.
                DataGridViewComboBoxCell newCell = v.Rows[currentRow].Cells[currentCell] as DataGridViewComboBoxCell;
                DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cb);
                if (newCell == null)
                {
                    Syslog.Log.WriteEntry("FieldSoilSymbol column not found:" + currentCell.ToString(), "No Soil Names found", Syslog.Log.Warning);
                }
                else
                {
                    // Items are copied one by one as strings into the new cell, so every item in
                    // the edited cell must be a string.
                    foreach (string c in newCell.Items)
                        cb.Items.Add(c);
                }
                // The cell two columns right is swapped for the new combo cell, given the new
                // symbol as its value and made editable. The series cell three columns right is
                // then set from the stored series.
                GridControl.ReplaceCell(v.Rows[currentRow], currentCell + 2, cb);
                v.Rows[currentRow].Cells[currentCell + 2].Value = soilSymbol;
                v.Rows[currentRow].Cells[currentCell + 2].ReadOnly = false;

                UpdateFieldSoilSeries(currentCell + 3, currentRow, soilSeries);
            }
        }

        /// <summary>
        /// Leaving any cell of a data row clears that row's error text and saves its field plans at
        /// once, even if the cell was not edited.
        /// </summary>
        private void dataGridViewFields_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Include check for Header and New Rows
            if (e.RowIndex < 0)
                return;

            DataGridView x = (DataGridView)sender;
            x.Rows[e.RowIndex].ErrorText = string.Empty;

            // Save cell data to database right away
            FieldsTab.Data.UpdateFieldPlans(e.RowIndex);
        }

        /// <summary>
        /// Changes only what the grid displays. Drainage shows 1 or 0 from the stored value. The
        /// restriction column shows the list's text for whether the field has any restrictions,
        /// which is read from the database each time the cell is formatted.
        /// </summary>
        private void dataGridViewFields_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView x = (sender as DataGridView);
            int currentRow = e.RowIndex;
            int currentCell = e.ColumnIndex;

            if (currentRow < 0 || currentRow >= x.RowCount) return;
            if (currentRow >= FieldsTab.Data.GridDataSource.Count) return;

            // Column -1 is the row header; it and any index past the column count are skipped.
            if (currentCell < 0 || currentCell >= x.ColumnCount) return;

            // -------------------- Drainage --------------------
            if (currentCell == FieldDrainage.Index)
            {
                // Artifical Drainage
                if (FieldsTab.Data.GridDataSource[currentRow].ArtificalDrainage == 1)
                    e.Value = 1;
                else
                    e.Value = 0;
            }
            else if (currentCell == FieldRestrictionFeatures.Index)
            {
                // If the restriction lookup fails, the error is logged and the cell keeps its
                // bound value.
                try
                {
                    Guid farmID = FieldsTab.Data.GridDataSource[currentRow].farmID;
                    Guid fID = FieldsTab.Data.GridDataSource[currentRow].ID;
                    FieldRestrictions items = GetData.Data.getFieldRestrictions(farmID, fID);
                    bool hasRestrictions = GetData.Data.AreRestrictions(items);
                    e.Value = Utility.Lists.Data.FieldRestrictionsStr[hasRestrictions];    
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, "dataGridViewFields_CellFormatting", Syslog.Log.Error);
                }
            }
        }

        private void dataGridViewFields_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Column widths are saved only while isDatabaseActive returns true, so resizing with
            // no database open writes nothing.
            if (GetData.Data.isDatabaseActive())
            {
                SaveGridColumns();
            }
        }

        /// <summary>
        /// Update the list of selected fields, so it does not get lost
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewFields_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Get Header column name
            DataGridView currentGrid = (DataGridView)sender;
            // Disable on empty grid
            if (currentGrid.Rows.Count <= 0) return;

            // A right-click opens multiEdit for the column on any non-empty grid. A left-click
            // sorts, but only when there are two or more rows.
            if (e.Button == MouseButtons.Right)
            {
                multiEdit(currentGrid, e.ColumnIndex);
                return;
            }
            else
            {
                // Don't try to sort when there is only one row
                if (currentGrid.Rows.Count <= 1) return;

                int currentCell = e.ColumnIndex;
                if (currentCell < 0) return;

                string ColumnName = currentGrid.Columns[currentCell].HeaderText;
                if (currentGrid.Columns[currentCell].SortMode.Equals(DataGridViewColumnSortMode.NotSortable))
                {
                    MessageBox.Show(ColumnName + " is not a sortable column");
                }
                else
                {
                    // Clicking the name column sorts by FieldNameAlphaNumeric instead, after that
                    // column is made automatically sortable. The glyph still goes on the clicked
                    // name column, because it is set through e.ColumnIndex.
                    if (currentCell == FieldName.Index)
                    {
                        currentCell = FieldNameAlphaNumeric.Index;
                        // Enable sorting
                        currentGrid.Columns[currentCell].SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                    // Set a Sorting Flag, so that we don't attempt to read index
                    FieldsTab.Data.Sorting = true;

                    // Both flags are set before sorting, and this method does not clear them
                    // again.
                    FieldsTab.Data.DisableGridRowEnter = true;

                    try
                    {
                        SortOrder SortOrder = SortOrder.None;

                        if (currentGrid.Columns[currentCell].SortMode == DataGridViewColumnSortMode.Automatic)
                        {
                            Utility.Controls.setWaitCursor();

                            // The column's Tag holds the last order. Null or Descending read as
                            // Descending, and Ascending reads as Ascending. The step below flips
                            // it, so a first click sorts ascending and later clicks alternate.
                            if (currentGrid.Columns[currentCell].Tag == null)
                                SortOrder = SortOrder.Descending;
                            else if (currentGrid.Columns[currentCell].Tag.Equals(SortOrder.Ascending))
                                SortOrder = SortOrder.Ascending;
                            else
                                SortOrder = SortOrder.Descending;

                            // This condition holds on every click. The sort column is either the
                            // clicked one or, for the name column, FieldNameAlphaNumeric, so the
                            // order read from Tag is always flipped.
                            if (e.ColumnIndex == currentCell || currentCell == FieldNameAlphaNumeric.Index)
                            {
                                if (SortOrder == SortOrder.Ascending)
                                    SortOrder = SortOrder.Descending;
                                else
                                    SortOrder = SortOrder.Ascending;
                            }

                            switch (SortOrder)
                            {
                                case SortOrder.Ascending:
                                    currentGrid.Sort(currentGrid.Columns[currentCell], System.ComponentModel.ListSortDirection.Ascending);
                                    currentGrid.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                                    break;
                                case SortOrder.Descending:
                                    currentGrid.Sort(currentGrid.Columns[currentCell], System.ComponentModel.ListSortDirection.Descending);
                                    currentGrid.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                                    break;
                                case SortOrder.None:
                                    break;
                            }
                        }
                        // Tag is written even when the column is not automatically sortable, in
                        // which case it stores None.
                        currentGrid.Columns[currentCell].Tag = SortOrder;

                        // The setting stores the column's Name, a comma and space, then the order,
                        // for example "<name>, Ascending". It is only assigned here, not saved.
                        SnapPlusV2.Properties.Settings.Default.FieldSortColumn = currentGrid.Columns[currentCell].Name + ", " + SortOrder.ToString();
                    }
                    catch (Exception exception)
                    {
                        Syslog.Log.WriteEntry(exception.Message, currentGrid.Name + "_ColumnHeaderMouseClick", Syslog.Log.Error);
                    }
                    // The cursor is restored and Refresher runs even after a logged failure. The
                    // not-sortable path skips both.
                    Utility.Controls.restoreDefaultCursor();

                    Refresher();
                }
            }
        }

        /// <summary>
        /// On entering a data row, a stored slope below 0.1 is raised to 0.1, the lowest value
        /// CellValidating accepts. setPreviousValues then records the row's values.
        /// </summary>
        private void dataGridViewFields_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            int currentRow = e.RowIndex;
            if (currentRow < 0 || currentRow >= dataGridView.Rows.Count) return;
            if (currentRow >= FieldsTab.Data.GridDataSource.Count) return;

            // Fix invalid numbers
            if (FieldsTab.Data.GridDataSource[currentRow].Slope < 0.1)
                FieldsTab.Data.GridDataSource[currentRow].Slope = 0.1;

            // Save the current valid value
            FieldsTab.Data.setPreviousValues(currentRow);
        }

        /// <summary>
        /// A right-click on a row header with two or more rows selected passes their field IDs to
        /// callBackCreateGroup, if one is set. Row indexes are used directly as GridDataSource
        /// indexes, so grid order and list order must match.
        /// </summary>
        private void dataGridViewFields_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            if (e.Button == MouseButtons.Right)
            {
                // Just show a RightClick menu for creating new group from rows
                if (grid.SelectedRows == null) return;
                if (grid.SelectedRows.Count <= 1) return;

                List<Guid> ids = new List<Guid>();
                foreach (DataGridViewRow row in grid.SelectedRows)
                {
                    Guid id = FieldsTab.Data.GridDataSource[row.Index].ID;
                    ids.Add(id);
                }
                callBackCreateGroup?.Invoke(grid, ids);
            }
        }

        private void checkBoxFieldsDeselect_Click(object sender, EventArgs e)
        {
            // The SelectAll flag is cleared, then the grid's selection as a whole and each row's
            // selected state.
            FieldsTab.Data.SelectAll = false;
            DataGridView grid = dataGridViewFields;
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                row.Selected = false;
        }

        /// <summary>
        /// Inserts a new field at the current row, or at row 0 when there is none, once the edit
        /// dialog returns OK. It then finds the new row by name and selects its field.
        /// </summary>
        private void buttonFieldAdd_Click(object sender, EventArgs e)
        {
            DataGridView grid = dataGridViewFields;
            int currentRow = 0;
            if (grid.CurrentRow != null)
                currentRow = grid.CurrentRow.Index;

            bool show = true;

            if (show)
            {
                Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
                List<string> temp = FarmsTab.Data.SelectedCountyNames;
                // At least one county must be selected on the Farms tab; otherwise the dialog is
                // never shown.
                if (temp.Count == 0)
                {
                    MessageBox.Show("You must select at least one county on the Farms Tab before adding a field.");
                    return;
                }
                List<string> oldNames = GetData.Data.fillFieldsList(farmID);
                TDialogFieldEditInput eInput = new TDialogFieldEditInput();
                eInput.Title = "Add Field";
                eInput.Caption = "Add Field Information";
                eInput.Year = NutrientSourcesTab.Data._CurrentCropYear;
                eInput.AddField = true;
                eInput.Field = new DejaDAL.Fields();
                eInput.Field.Name = "";
                eInput.Field.farmID = SnapPlus.GetData.Data.getCurrentFarmID();
                eInput.FieldName = "";
                eInput.Counties = GetData.Data.GetSelectedCountyNamesList();
                eInput.SubFarms = GetData.Data.fillSubFarmNamesList(Guid.Empty);
                // An empty sub-farm name is added when it is missing. Default string sorting then
                // puts it first in the list.
                if (eInput.SubFarms.IndexOf("") < 0)
                    eInput.SubFarms.Add("");
                eInput.SubFarms.Sort();
                DialogFieldEdit eDlg = new DialogFieldEdit(eInput);

                // Get rid of any restriction data from fields that don't exist
                List<FieldRestrictions> frList = GetData.Data.getFieldRestrictions(farmID);
                // Before the dialog opens, restriction records whose field is not found, or is
                // found with an empty ID, are deleted, and the deletions are saved.
                foreach (FieldRestrictions fr in frList)
                {
                    SnapPlus.DejaDAL.Fields f = GetData.Data.getFieldByID(farmID, fr.fieldID);
                    if (f == null || f.ID.Equals(Guid.Empty))
                        UpdateData.Data.DeleteFromDatabase(fr, false);
                }
                UpdateData.Data.SaveToDatabase(typeof(FieldRestrictions));

                if (eDlg.ShowDialog(this) == DialogResult.OK)
                {
                    TDialogFieldEditOutput eOut = eDlg.MyOutputs;
                    Utility.Controls.setWaitCursor();
                    // The new field is inserted above the current row while the grid is unbound,
                    // so the grid never holds a current cell on a row that moves.
                    ClearBindings();
                    // AddField returns the index of the inserted row, which is used below to load
                    // that row's combo boxes.
                    int newRow = FieldsTab.Data.AddField(currentRow, eOut, false);
                    BindControls();
                    Utility.Controls.restoreDefaultCursor();
                    grid.Refresh();

                    currentRow = -1;
                    // The new row is found by matching its name text. With duplicate names the
                    // last match wins, and with no match the method returns without selecting a
                    // field.
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        if (row.Cells[FieldName.Index].Value != null)
                        {
                            string rowValue = row.Cells[FieldName.Index].Value.ToString();
                            if (rowValue.Equals(eOut.EditField.Name)) currentRow = row.Index;
                        }
                    }
                    if (currentRow < 0 || currentRow >= FieldsTab.Data.GridDataSource.Count)
                    {
                        if (Syslog.Log.Verbosity >= 3)
                            Syslog.Log.WriteEntry("Track #959: SymbolValue is blank", "buttonFieldAdd_Click", Syslog.Log.Info);
                        return;
                    }
                    grid.Refresh();
                    loadGridCellComboBoxes(newRow);

                    // Keeps the index below the grid's own row count before it is used to pick the
                    // field.
                    if (currentRow >= grid.Rows.Count)
                        currentRow = grid.Rows.Count - 1;

                    // Select the added Field
                    SnapPlus.DejaDAL.Fields sel = FieldsTab.Data.GridDataSource[currentRow];

                    DatabaseMaint.RepairDatabase rp = new DatabaseMaint.RepairDatabase();
                    // The cross-reference repair runs after the add and before the new field is
                    // selected.
                    rp.RepairFarmFieldsXref(true);

                    updateSelectedField(sel);
                }
                eDlg.Dispose();
            }
        }

        /// <summary>
        /// Deletes the current row's field together with any other selected rows, then reloads the
        /// group and grid. It selects the field now at the same index, or the last field if that
        /// index ran past the end, or none if the list is empty. For example, deleting index 4 of 5
        /// rows leaves 4 rows, so index 3 is selected.
        /// </summary>
        private void buttonFieldDelete_Click(object sender, EventArgs e)
        {
            DataGridView grid = dataGridViewFields;

            if (grid.CurrentCell == null) return;

            int currentRow = -1;
            if (grid.CurrentRow != null)
                currentRow = grid.CurrentRow.Index;
            else
                currentRow = grid.CurrentCell.RowIndex;

            string fieldName = "";

            if (currentRow < 0 || currentRow >= grid.RowCount)
            {
                MessageBox.Show("Delete is not available - No row is selected.");
            }
            else
            {
                // A row with no name value stops the delete without a message.
                if (grid.Rows[currentRow].Cells[FieldName.Index].Value == null) return;
                fieldName = grid.Rows[currentRow].Cells[FieldName.Index].Value.ToString();

                List<int> selectedRows = new List<int>();
                // Selected row indexes are gathered without duplicates, and the current row is
                // added if it was not selected, so it is always part of the delete.
                foreach (DataGridViewRow row in grid.SelectedRows)
                {
                    if (row.Index >= 0 && selectedRows.IndexOf(row.Index) < 0)
                        selectedRows.Add(row.Index);
                }
                if (selectedRows.IndexOf(currentRow) < 0)
                    selectedRows.Add(currentRow);

                Utility.Controls.setWaitCursor();
                // Delete the Field
                int correlatingRow = FieldsTab.Data.DeleteCurrentField(selectedRows);
                DataAccess.Data.Save(false);
                // The delete reloads the stored fields, so the group's field list and the grid take
                // the reloaded records.
                GroupsTab.Data.SetCurrentGroup(GroupsTab.Data.MyCollection.Name);
                FieldsTab.Data.RefreshCurrentFields();

                // The grid's combo boxes are rebuilt after the reload, before a field is selected.
                setGridView_ComboBoxes();

                if (currentRow >= FieldsTab.Data.GridDataSource.Count)
                    currentRow = FieldsTab.Data.GridDataSource.Count - 1;
                if (currentRow >= 0)
                {
                    SnapPlus.DejaDAL.Fields sel = FieldsTab.Data.GridDataSource[currentRow];
                    // Select a/next/previous field
                    sel = FieldsTab.Data.GridDataSource[currentRow];

                    updateSelectedField(sel);
                }
                else
                {
                   updateSelectedField(null);
                }

                Utility.Controls.restoreDefaultCursor();
                // The rotation status callback runs only if one is set.
                callBackDisplayRotationStatus?.Invoke();
            }
        }

        private void buttonEllipse_Click(object sender, EventArgs e)
        {
            try
            {
                EditFieldName();
            }
            catch (Exception exception)
            {
                // Any exception from EditFieldName is logged instead of shown.
                Syslog.Log.WriteEntry(exception.Message, "DailyLog::buttonEllipse_Click()", Syslog.Log.Error);
            }
        }

        private void buttonFieldEdit_Click(object sender, EventArgs e)
        {
            // A pending cell edit is committed first, so it cannot write its old acres over the dialog's.
            dataGridViewFields.EndEdit();
            // Get collection
            Guid collectionID = getCollectionID();
            // The acres dialog works on the collection from getCollectionID. Only on OK are its
            // changes applied: the non-null changed fields update application spreadable acres
            // first, and each is then queued and invalidated in the nutrient balance and
            // compliance models.
            ManageFieldAcres m = new ManageFieldAcres(collectionID);
            DialogResult r = m.ShowDialog();
            if (r == DialogResult.OK)
            {
                List<SnapPlus.DejaDAL.Fields> results = m.ChangedFields.FindAll(f => f != null).ToList();
                SnapPlus.UpdateData.Data.UpdateApplicationSpreadableAcres(results);
                foreach (SnapPlus.DejaDAL.Fields activeField in results)
                {
                    // Update any changed field
                    if (activeField != null)
                    {
                        FieldsTab.Data.AddToChangedFields(activeField);
                        FieldsTab.Data.InvalidateNutBalModel(activeField);
                        FieldsTab.Data.InvalidateComplianceModel(activeField);
                    }
                }
            }
            m.Dispose();

            // Required for Syncing
            updateAcres();
            Refresher();
        }

        private void buttonFieldProblems_Click(object sender, EventArgs e)
        {
            // Get collection
            Guid collectionID = getCollectionID();
            // Unlike the acres dialog, this dialog's changed fields are processed whatever result
            // it closes with. Only the compliance model is invalidated for each one before it is
            // queued.
            ManageFieldProblems p = new ManageFieldProblems(collectionID);
            p.ShowDialog();
            // Remove the field from any invalidated models
            foreach (SnapPlus.DejaDAL.Fields x in p.ChangedFields)
            {
				FieldsTab.Data.InvalidateComplianceModel(x);

                FieldsTab.Data.AddToChangedFields(x);
            }
            p.Dispose();
        }

        private void panelFieldsGDD_DoubleClick(object sender, EventArgs e)
        {
            // Returns at once unless IsUserMe accepts the current user. Otherwise it opens a
            // reorder dialog listing every field ordered by AlphaNumericName and, on OK, passes
            // the new name order to SetFieldNameDisplayOrder.
            if (!GetData.Data.IsUserMe("UserControlFarm panelFieldsGDD_DoubleClick", "DEVELOPER-PC", false)) return;

            List<DejaDAL.Fields> fields = GetData.Data.getAllFieldsInSubFarm(Guid.Empty, "Show all fields.").OrderBy(o => o.AlphaNumericName).ToList();
            List<string> names = new List<string>();
            fields.ForEach(f => names.Add(f.Name));

            DialogReorderList d = new DialogReorderList(names);
            if (d.ShowDialog() == DialogResult.OK)
            {
                List<string> NewOrder = d.getResults();
                SetFieldNameDisplayOrder(NewOrder);
            }
            d.Dispose();
        }

        private void labelFieldsAcres_DoubleClick(object sender, EventArgs e)
        {
            // Gated by the same IsUserMe check before CopyFieldData runs.
            if (!GetData.Data.IsUserMe("UserControlFarm labelFieldsAcres_DoubleClick", "DEVELOPER-PC", false)) return;
            CopyFieldData();
        }

        /// <summary>
        /// Deletes all GDD overrides when no field is a GDD field, and saves the model in either
        /// case. The override checkbox and its help button are shown when there is at least one GDD
        /// county or GDD field.
        /// </summary>
        private void setGDDOverrideVisibility(bool isInit)
        {
            List<DejaDAL.Fields> gddFields = GetData.Data.getGDDFields();
            if (gddFields.Count == 0)
            {
                // Delete any Overrides
                List<GDDOverride> gdds = GetData.Data.getGDDOverrideList();
                DataAccess.Data.Delete(gdds);
            }
            DataAccess.Data.Save(false);

            int gc = FarmsTab.Data.getGDDCounties();
            bool show = ((gc > 0) || (gddFields.Count > 0));
            checkBoxGDDOverride.Visible = show;
            btnAboutGDDOverride.Visible = show;
        }
    }
}
