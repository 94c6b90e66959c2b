/*
 * Handles the daily log grid's events. Edits to a row's acreage, rate, loads, date, season, field
 * or source recompute that row's NutrientDailyLog values and its spreadable-acres cell. Header
 * clicks toggle nitrification, remove rows from applications or sort the grid, and row validation
 * normalizes winter entries and saves. Rows are found by using the grid row index directly as an
 * index into GridDataSource, so grid order and list order must agree. Event args queued through
 * addNutrientAppEvents are later turned by getDailyLogChangedFields into a list of affected fields
 * whose models are invalidated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;



using SnapPlus.DejaDAL;
using static SnapPlus.GetData;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Models;
using SnapPlus.Utility;
using SnapPlusV2.Dialogs;
using SnapPlusV2.Events;

using Lists = SnapPlus.Utility.Lists;

namespace SnapPlusV2.Tabs
{
    public partial class UserControlDailyLogPlus : UserControl
    {
        /// <summary>
        /// Recalculates the edited row in place. Acreage or spreader-volume edits recompute loads
        /// or rate depending on the checked radio button, and the rate and loads columns recompute
        /// each other. The date, season, application and soil columns go through SetToSurface,
        /// while field and source edits reload related values. Every path past the guards then
        /// rewrites the spreadable-acres cell and fieldAcres.
        /// </summary>
        private void dataGridViewDailyLog_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (GridDataSource == null) return; 
            // Skips recalculation while RefreshingGrid is set, so values written during a grid
            // refresh do not run this logic.
            if (RefreshingGrid) return; 
            int colIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            DataGridView dataView = sender as DataGridView;

            if (GridDataSource == null || GridDataSource.Count.Equals(0)) return;

            // The row and column must lie inside the grid and the row must have a GridDataSource
            // entry, because the row index is used directly as a list index below.
            if (GridControl.isValidGridRowColunm(dataView, e.RowIndex, e.ColumnIndex, GridDataSource.Count) == false) return;

            NutrientDailyLog nutrientLog = GridDataSource[rowIndex];

            Fields field = null;
            // Looked up before the column branches. The field-name branch may replace it, and the
            // acreage code after the branches uses whichever field is held at that point.
            field = SnapPlus.GetData.Data.getFieldByID(nutrientLog.farmID, nutrientLog.fieldID);

            double num;
            if (colIndex == ColumnAcresApplied.Index || colIndex == ColumnSpreaderVolume.Index)
            {
                // In rate mode the rate is kept and the loads follow. For 20 acres at rate 5 with
                // spreader volume 10, the amount is 100 and loads become 10. A volume of zero or
                // less gives zero loads instead of dividing.
                if (radioButtonRate.Checked)
                {
                    double tons = nutrientLog.AcresApplied * nutrientLog.Rate;
                    if (nutrientLog.SpreaderVolume > 0)
                        nutrientLog.NumberOfLoads = tons / nutrientLog.SpreaderVolume;
                    else
                        nutrientLog.NumberOfLoads = 0;
                }
                else
                {
                    // In loads mode the loads are kept and the rate follows. Volume 10 times 8
                    // loads is 80, which over 20 acres gives rate 4; zero acres gives rate zero.
                    double tons = nutrientLog.SpreaderVolume * nutrientLog.NumberOfLoads;
                    if (nutrientLog.AcresApplied > 0)
                        nutrientLog.Rate = tons / nutrientLog.AcresApplied;
                    else
                        nutrientLog.Rate = 0;
                }
            }
            else if (colIndex == ColumnRate.Index)
            {
                // Clears any earlier warning first, so a corrected rate removes the row's error
                // text.
                dataView.Rows[rowIndex].ErrorText = string.Empty;

                if (Lists.Data.DailyLogClasses.ContainsKey(nutrientLog.sourceClass))
                {
                    int srcClass = Lists.Data.DailyLogClasses[nutrientLog.sourceClass];
                    // The low-rate warning applies only when the source class maps to 0 or 4 in
                    // DailyLogClasses and the nutrient source is found, has a non-empty ID and is
                    // not solid.
                    if (srcClass.Equals(0) || srcClass.Equals(4))
                    {
                        NutrientSources source = SnapPlus.GetData.Data.getNutrientSource(nutrientLog.farmID, nutrientLog.sourceID);
                        if (source != null && source.ID.Equals(System.Guid.Empty) == false && source.IsSolid == false)
                        {
                            // Rates strictly between 0 and 40 warn: a rate of 25 shows "25 gallons
                            // per acre may be too low.", while 0 and 40 do not warn. The warning
                            // is only row error text and does not block the edit.
                            if (nutrientLog.Rate > 0 && nutrientLog.Rate < 40)
                            {
                                dataView.Rows[rowIndex].ErrorText = nutrientLog.Rate.ToString("##0.##") + " gallons per acre may be too low.";
                            }
                        }
                    }
                }

                // After the warning check, a rate edit recomputes loads from acres, rate and
                // spreader volume whichever radio button is checked.
                num = nutrientLog.AcresApplied * nutrientLog.Rate;
                if (nutrientLog.SpreaderVolume > 0)
                    nutrientLog.NumberOfLoads = num / nutrientLog.SpreaderVolume;
                else
                    nutrientLog.NumberOfLoads = 0;
            }
            else if (colIndex == ColumnLoads.Index)
            {
                // Editing loads recomputes the rate whichever radio button is checked, with zero
                // acres giving rate zero.
                num = nutrientLog.SpreaderVolume * nutrientLog.NumberOfLoads;
                if (nutrientLog.AcresApplied > 0)
                    nutrientLog.Rate = num / nutrientLog.AcresApplied;
                else
                    nutrientLog.Rate = 0;
            }
            else if (colIndex == ColumnApplicationDate.Index)
            {
                // Handles the date change first and then passes the cell to SetToSurface, as the
                // season, application and soil-condition columns below also do.
                ApplicationDate_CellValueChanged(rowIndex, colIndex);
                SetToSurface(sender, rowIndex, colIndex);
            }
            else if (colIndex == ColumnSeason.Index)
            {
                SetToSurface(sender, rowIndex, colIndex); // set surface (no planner)
            }
            else if (colIndex == ColumnApplication.Index)
            {
                SetToSurface(sender, rowIndex, colIndex); // set surface (no planner)
            }
            else if (colIndex == ColumnSoilConditions.Index)
            {
                SetToSurface(sender, rowIndex, colIndex); // set surface (no planner)
            }
            else if (colIndex == ColumnFieldName.Index)
            {
                try
                {
                    // try to find a field record that matches the log's identifier name
                    string fieldName = nutrientLog.fieldName;
                    // Looks the name up within this control's FarmID rather than the log's farmID.
                    // Any exception from this lookup or from code using field2 is caught below and
                    // logged, and the acreage update after the branches still runs.
                    Fields field2 = SnapPlus.GetData.Data.getFieldByName(FarmID, fieldName);

                    int cropYear = GridDataSource[rowIndex].CropYear;
                    CropYears fieldCY = SnapPlus.GetData.Data.getCropYear(field2.farmID, field2.ID, cropYear);
                    // A missing crop year only informs the user; the field switch below still
                    // happens whenever the found field's ID is not empty.
                    if ((object)fieldCY == null || fieldCY.ID.Equals(System.Guid.Empty))
                    {
                        string msg = "This field does not have a defined " +  cropYear.ToString() + " crop year.\r\n\r\nYou will not be able to import this application until\r\nthe field's " + cropYear.ToString() + "crop year is added.";
                        MessageBox.Show(msg, "Field: " + field2.Name);
                    }

                    // if we found a match, change all of Field-related values to match the new field
                    if (field2.ID.Equals(System.Guid.Empty) == false)
                    {
                        field = field2;
                        nutrientLog.fieldID = field.ID;
                        // Switching fields resets the application to the whole field.
                        // PercentOfField becomes 100, and the spreadable acres computed from the
                        // updated log become both AcresApplied and fieldAcres. Loads or rate are
                        // then recomputed according to the radio-button mode.
                        nutrientLog.PercentOfField = 100d;
                        double num1 = SnapPlus.GetData.Data.getSpreadableAcres(nutrientLog);
                        nutrientLog.AcresApplied = num1;
                        nutrientLog.fieldAcres = num1;
                        if (radioButtonRate.Checked)
                            nutrientLog.NumberOfLoads = calculateLoads(rowIndex);
                        else
                            nutrientLog.Rate = calculateRate(rowIndex);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, "DailyLog::_CellValueChanged(ColumnFieldName)", Log.Error);
                }
            }
            else if (colIndex == ColumnNutrientSource.Index)
            {
                try
                {
                    int nutrientSourceType = Lists.Data.FindKey(Lists.Data.DailyLogClassesStr, GridDataSource[rowIndex].sourceClass);

                    // Updates the row's checkbox cell and source details for the new source, then
                    // repaints the grid to show them.
                    setCheckBoxCell(rowIndex);
                    setSourceInfo(nutrientLog);
                    dataView.Refresh();

                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, "_CellValueChanged(ColumnSource)", Log.Error);
                }
            }

            // Detaches this handler while the spreadable-acres cell is written, because setting
            // that cell's Value raises CellValueChanged again; the handler is reattached at the
            // end of the method.
            dataGridViewDailyLog.CellValueChanged -= new DataGridViewCellEventHandler(dataGridViewDailyLog_CellValueChanged);
            // Outside the manure tab the cell shows the field's farmed acres. The tooltip reports
            // farmed acres first on every path.
            num = SnapPlus.GetData.Data.getFarmedAcres(field);
            dataView.Rows[rowIndex].Cells[ColumnSpreadableAcres.Index].ToolTipText = "farmed acres = " + num.ToString("###,##0.##");
            if (tabControlClass.SelectedTab.Equals(tabPageManure))
            {
                num = SnapPlus.GetData.Data.getSpreadableAcres(nutrientLog);
                // On the manure tab the farmed-acre number is replaced by the log's spreadable
                // acres. For SeasonCode 1 the tooltip is replaced with the winter-acres figure.
                if (nutrientLog.SeasonCode.Equals(1))
                {
                    dataView.Rows[rowIndex].Cells[ColumnSpreadableAcres.Index].ToolTipText = "winter acres = " + num.ToString("###,##0.##");
                    // When Practice C is valid for the field and crop year, winter acres are
                    // halved: 80 spreadable acres become 40, and the tooltip notes the 50%.
                    if (SnapPlus.GetData.Data.isPracticeC_Valid(field.ID, nutrientLog.CropYear))
                    {
                        dataView.Rows[rowIndex].Cells[ColumnSpreadableAcres.Index].ToolTipText += "; Practice C is 50%";
                        num *= 0.5;
                    }
                }
            }
            // The same number goes into the grid cell and into the log's fieldAcres, keeping the
            // two in step.
            dataView.Rows[rowIndex].Cells[ColumnSpreadableAcres.Index].Value = num;
            nutrientLog.fieldAcres = num;

            dataGridViewDailyLog.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewDailyLog_CellValueChanged);
        }

        /// <summary>
        /// Header clicks on the nitrification or Added columns run bulk commands on rows, and any
        /// other header sorts the grid. Selected row indexes are gathered and sorted ascending; an
        /// empty selection means all rows.
        /// </summary>
        private void dataGridViewDailyLog_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView myDataView = sender as DataGridView;

            int totalRows = myDataView.Rows.Count;
            List<int> selectedRows = new List<int>();
            foreach (DataGridViewRow dataGridViewRow in myDataView.SelectedRows)
                selectedRows.Add(dataGridViewRow.Index);
            if (selectedRows.Count > 1) selectedRows.Sort();

            Cursor.Current = Cursors.WaitCursor;
            if (e.ColumnIndex.Equals(ColumnNO3Inhib.Index))
            {
                string toggleAllNitDescript = "Set nitrification";
                string extraMsg = "";
                // The message mentions the selection only when some but not all rows are selected,
                // so selecting every row reads the same as selecting none.
                if (selectedRows.Count > 0 && selectedRows.Count < totalRows)
                    extraMsg = " for the selected rows";

                string msg = toggleAllNitDescript + extraMsg + "\r\n\tYes - Turn all on\r\n\tNo  - Turn all off\r\n\tCancel - no changes";
                DialogResult dialogResult = MessageBox.Show(msg, toggleAllNitDescript, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dialogResult.Equals(DialogResult.Cancel) == false)
                {
                    // Yes sets Nitrification true, No sets it false, and Cancel changes nothing.
                    // With no selection every GridDataSource item is set; otherwise only the
                    // selected indexes are.
                    bool no3Value = dialogResult.Equals(DialogResult.Yes);
                    if (selectedRows.Count.Equals(0))
                        GridDataSource.ToList().ForEach((f) => f.Nitrification = no3Value);
                    else
                    {
                        foreach (int rowIndex in selectedRows)
                            GridDataSource[rowIndex].Nitrification = no3Value;
                    }
                    myDataView.ClearSelection();
                }
            }
            else if (e.ColumnIndex.Equals(ColumnAdded.Index))
            {
                // save the current row for return to on return to user
                int curRow = 0;
                // Keeps the current row index so focus can return to column 0 of that row after
                // the command. With no current cell it falls back to row 0.
                if (myDataView.CurrentCell != null) curRow = myDataView.CurrentCell.RowIndex;

                // free the current cell
                myDataView.CurrentCell = null;

                // for now restrict to a single user's behavior
                bool Allow = SnapPlus.GetData.Data.IsUserMe("UserControlFarm dataGridViewDailyLog_ColumnHeaderMouseClick", "ADMIN-USER", false);
                
                // Removal is offered only when IsUserMe approves. Otherwise only the focus restore
                // and read-only reset below run.
                if (Allow)
                {
                    string removeLog = "Remove log rows from SnapPlus applications";
                    if (selectedRows.Count > 0 && selectedRows.Count < totalRows)
                        removeLog = removeLog.Replace("log", "selected log");
                    string msg = removeLog + "\r\n\tOK - Remove log from applications\r\n\tCancel - no changes";
                    if (MessageBox.Show(msg, removeLog, MessageBoxButtons.OKCancel, MessageBoxIcon.Question).Equals(DialogResult.Cancel) == false)
                    {
                        if (selectedRows.Count.Equals(0))
                        {
                            // With no selection, the captured counter fills selectedRows with 0
                            // through Count-1, one index per GridDataSource item, so every row is
                            // processed.
                            int rowIndex = 0;
                            GridDataSource.ToList().ForEach((f) => selectedRows.Add(rowIndex++));
                        }
                        foreach (int rowIndex in selectedRows)
                        {
                            // Each row is removed from applications, then its Added checkbox is
                            // set back to FalseValue and made editable so it can be added again.
                            RemoveRowFromApplications(rowIndex);

                            myDataView.Rows[rowIndex].Cells[ColumnAdded.Index].Value = ColumnAdded.FalseValue;
                            myDataView.Rows[rowIndex].Cells[ColumnAdded.Index].ReadOnly = false;
                        }
                        myDataView.ClearSelection();
                    }
                }
                // return the user to the originating row
                myDataView.CurrentCell = myDataView.Rows[curRow].Cells[0];
                // Reapplies read-only states after the individual cells were changed above.
                ResetReadOnly();
            }


            // Bulk commands edit rows in place without re-sorting, so the grid is only repainted.
            // Both branches restore the default cursor that was set to wait above.
            if (e.ColumnIndex.Equals(ColumnAdded.Index) || e.ColumnIndex.Equals(ColumnNO3Inhib.Index))
            {
                // commands update cells previously sorted, refresh to show changes.
                myDataView.Refresh();
                Cursor.Current = Cursors.Default;
            }
            else
            {
                // Sorting goes through SnapPlus.Utility.Controls.SortGrid. Afterwards the current
                // cell is cleared and read-only states are reapplied by ResetReadOnly.
                SnapPlus.Utility.Controls.SortGrid(myDataView, e.ColumnIndex);
                myDataView.CurrentCell = null; // set current cell to null so a sort commended cell cannot be 
                                               // clicked by the user or refocused by the system.
                ResetReadOnly();
                Cursor.Current = Cursors.Default;
            }
        }

        private void dataGridViewDailyLog_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // for column with change save for all tabs and customs
            if (SnapPlus.GetData.Data.isDatabaseActive())
            {
                // Column widths are saved only while a database is active.
                SaveGridColumns();
            }
        }

        private void dataGridViewDailyLog_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridView myDataView = sender as DataGridView;
                if (myDataView.CurrentCell == null) return;
                if (myDataView.IsCurrentCellDirty)
                {
                    List<int> comboBoxColumns = new List<int>();
                    comboBoxColumns.Add(ColumnApplicationDate.Index);
                    // When the current cell is dirty, only the ApplicationDate column is handed to
                    // GridControl.commitComboBoxCell. The returned flag is not used, and any
                    // exception is logged instead of propagating.
                    bool exitNow = GridControl.commitComboBoxCell(myDataView, comboBoxColumns); // comboBoxColumns
                    // we are always commiting our combobox columns so we do may not care about the return value.
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "dataGridViewDailyLog_ CurrentCellDirtyStateChanged()", Log.Error);
            }
        }

        private void dataGridViewDailyLog_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Returns early when there is no data source or current cell, or when the cell lies
            // outside the grid or the GridDataSource range.
            if (GridDataSource == null) return;
            DataGridView myDataView = sender as DataGridView;
            if (myDataView.CurrentCell == null) return;
            int column = myDataView.CurrentCell.ColumnIndex;
            int row = myDataView.CurrentCell.RowIndex;
            if (SnapPlus.Utility.Controls.isValidGridCell(myDataView, column, row, GridDataSource.Count) == false) return;
            // Only the Driver column's editing combo box is adjusted. DropDown style lets the user
            // type a value as well as pick one, the grid's default back color is applied, and
            // KeyUp and SelectedIndexChanged handlers are attached.
            if (column != ColumnDriver.Index) return;
            ComboBox comboBoxCell = e.Control as ComboBox;
            if (comboBoxCell != null)
            {
                if (comboBoxCell.DropDownStyle != ComboBoxStyle.DropDown)
                {
                    comboBoxCell.DropDownStyle = ComboBoxStyle.DropDown;
                }
                comboBoxCell.KeyUp -= new KeyEventHandler(this.dataGridViewDailyLog_KeyUp);
                comboBoxCell.KeyUp += new KeyEventHandler(this.dataGridViewDailyLog_KeyUp);
                e.CellStyle.BackColor = myDataView.DefaultCellStyle.BackColor;
                // Removing the handler before adding it prevents duplicate subscriptions when the
                // editing control is reused. The KeyUp handler above is handled the same way.
                comboBoxCell.SelectedIndexChanged -= new EventHandler(ComboBoxDriver_SelectedIndexChanged);
                comboBoxCell.SelectedIndexChanged += new EventHandler(ComboBoxDriver_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Enter in the Driver column moves focus down one row in the same column. On the last row
        /// it moves one column right in the same row instead: with 5 rows and focus on row 4, the
        /// target is row 4 in the next column.
        /// </summary>
        private void dataGridViewDailyLog_KeyUp(object sender, KeyEventArgs e)
        {
            DataGridView dv = dataGridViewDailyLog;
            if (dv.CurrentCell == null) return;
            if (dv.CurrentCell.EditedFormattedValue == null) return;
            int colIndex = dv.CurrentCell.ColumnIndex;
            if (colIndex.Equals(ColumnDriver.Index))
            {
                if (e.KeyCode.Equals(Keys.Return))
                {
                    int rowIndex = dv.CurrentCell.RowIndex;
                    if (rowIndex + 1 < dv.Rows.Count) rowIndex++;
                    else colIndex++;
                    dv.CurrentCell = dv.Rows[rowIndex].Cells[colIndex];
                }
            }
        }

        private void dataGridViewDailyLog_Enter(object sender, EventArgs e)
        {
            // Entering the grid reapplies read-only states through ResetReadOnly, as the header
            // commands also do.
            ResetReadOnly();
        }

        private void dataGridViewDailyLog_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int colIndex = e.ColumnIndex;
            DataGridView dv = sender as DataGridView;
            // Row-header clicks report a column index below zero, and those clicks clear any
            // existing cell selection.
            if (colIndex < 0)
                if(dv.GetCellCount(DataGridViewElementStates.Selected) > 0)
                    dv.ClearSelection();
        }

        /// <summary>
        /// Normalizes the row before leaving it and then saves. For non-CAFO rows the soil
        /// condition follows the season: SeasonCode 1 picks entry 2 of DailyLogSoilConditionsStr,
        /// and any other code picks entry 1.
        /// </summary>
        private void dataGridViewDailyLog_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dataView = sender as DataGridView;
            int colIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            if (SnapPlus.Utility.Controls.isValidGridCell(dataView, colIndex, rowIndex, GridDataSource.Count) == false) return;

            if (IsCAFO == false)
            {
                if (GridDataSource[rowIndex].SeasonCode.Equals(1) == false)
                {
                    GridDataSource[rowIndex].SoilConditions = Lists.Data.DailyLogSoilConditionsStr[1];
                }
                else
                {
                    GridDataSource[rowIndex].SoilConditions = Lists.Data.DailyLogSoilConditionsStr[2];
                }
            }
            SetPercentOfField(GridDataSource[rowIndex]);
            // A winter season or frozen soil forces a consistent winter row: surface application,
            // IncorpCode 0, SeasonCode 1, frozen soil and the matching season string. For CAFO
            // rows, choosing frozen soil alone is enough to switch the season to winter.
            if (GridDataSource[rowIndex].SeasonCode.Equals(1) || GridDataSource[rowIndex].SoilConditions.Equals(Lists.Data.DailyLogSoilConditionsStr[2]))
            {
                GridDataSource[rowIndex].Application = SnapPlus.Utility.Lists.Data.DailyLogSpreadMethodStr[0]; //surface
                GridDataSource[rowIndex].IncorpCode = 0;
                GridDataSource[rowIndex].SeasonCode = 1;
                GridDataSource[rowIndex].SoilConditions = Lists.Data.DailyLogSoilConditionsStr[2]; // "Frozen or Snow Covered"
                GridDataSource[rowIndex].Season = SnapPlus.Utility.Lists.Data.SeasonStr[1];
                dataView.Refresh();
            }

            // Saves on every row validation that passes the cell check, even when nothing on the
            // row changed.
            SnapPlus.DataAccess.Data.Save(false);
        }

        private void dataGridViewImport_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (GridDataSource == null) return;
            DataGridView myDataView = sender as DataGridView;
            int colIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            if (SnapPlus.Utility.Controls.isValidGridCell(myDataView, colIndex, rowIndex, GridDataSource.Count) == false) return;
            // Once the cell is inside the grid and data range, the error is not rethrown. CropYear
            // cells set Cancel to false, and every other column sets it to true.
            e.ThrowException = false;
            if (colIndex != ColumnCropYear.Index)
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        private void dataGridViewDailyLog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            String helpLocation = "802";
            // Opens help at a fixed topic string for this control.
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, helpLocation);
        }

        private void linkLabelDocument_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // One handler serves both links and tells them apart by sender; any other sender does
            // nothing.
            if (sender == linkLabelNotice)
            {
                ShowCafoNotice();
            }
            else if (sender == linkLabelDragHose)
            {
                DialogShowList dialogShowList = new DialogShowList();
                dialogShowList.Init("Drag Hose settings.", Lists.Data.GetDragHoseNotice());
                dialogShowList.ShowDialog(this);
                // The modal dialog is disposed once it closes.
                dialogShowList.Dispose();
            }
        }

        public event EventHandler<NutrientPlannerAppliedEventArgs> NutrientPlannerApplied;

        protected virtual void OnDailyLogApplied(NutrientPlannerAppliedEventArgs e)
        {
            // Raises NutrientPlannerApplied with this control as sender, and does nothing when no
            // handler is attached.
            if (NutrientPlannerApplied != null) NutrientPlannerApplied(this, e);
        }

        private void addNutrientAppEvents(NutrientPlannerAppliedEventArgs e)
        {
            // Null event args are ignored. Others are queued in NutrientAppliedEvents until
            // getDailyLogChangedFields reads and clears them.
            if (e != null) NutrientAppliedEvents.Add(e);
        }

        /// <summary>
        /// Turns the queued events into a list of affected fields and invalidates their models. Per
        /// event, added and deleted apps of each kind merge into one list holding one entry per
        /// field and crop year. Those apps are then mapped to Fields, kept once per field ID across
        /// all events. For example, manure added to field A for two crop years plus lime deleted
        /// from field A yields one Fields entry.
        /// </summary>
        public List<Fields> getDailyLogChangedFields(bool invalidateNutBal)
        {
            // defect fix: there was a problem where, due to the deletion of data, the database wouldn't close in a timely manner, in turn
            // resulting in an error when attempting to delete or move the database. The reason this fix works is because all of the models have to
            // be invalidated and updated in doing so, allowing the database to be closed and/or moved/deleted.

            // Manure Apps are added to the database when the "Add to Applications" checkbox is checked.
            // Manure Apps are deleted by right - clicking the Applications checkbox header, while having Manure Apps selected.
            // Fertilizer Apps are added and deleted in the daiy log grids when volume estimations ar applied to Liquid Manure Apps.
            // Lime Apps are added & deleted in the daily log lime grids when volume estimations are applied to Lime Apps.


            List<Fields> fieldsReturn = new List<Fields>();

            if (NutrientAppliedEvents != null)
            {
                try
                {
                    // For each applicaiton recorded as changed/addded/deleted, note the field and mark it for invalidation and update
                    // after completion of all detailed activities.
                    foreach (NutrientPlannerAppliedEventArgs e in NutrientAppliedEvents)
                    {
                        // find all impactied fields by creating new lists of manure, fertilizer & lime apps that were added or deleted.
                        List<NutrientApps> nutrientApps = new List<NutrientApps>();
                        List<FertilizerApps> fertilizerApps = new List<FertilizerApps>();
                        List<LimeApps> limeApps = new List<LimeApps>();

                        // A failure while merging one event is logged, and whatever was gathered
                        // for that event is still mapped to fields below.
                        try
                        {
                            // create non-duplicated (or avilable but created list) list of manure apps impacted for nutbal, complliance, pi, and limerec
                            if (e.ManureAppsAdded != null)
                            {
                                e.ManureAppsAdded.ForEach(fApps => {
                                    if (nutrientApps.Exists(item => item.fieldID == fApps.fieldID && item.CropYear == fApps.CropYear) == false)
                                        nutrientApps.Add(fApps);
                                });
                            }

                            // create non-duplicated (or avilable but created list) list of fertilizer apps impacted for  nutbal, compliance, pi
                            if (e.FertilizerAppsAdded != null)
                            {
                                e.FertilizerAppsAdded.ForEach(fApps => {
                                    if (fertilizerApps.Exists(item => item.fieldID == fApps.fieldID && item.CropYear == fApps.CropYear) == false)
                                        fertilizerApps.Add(fApps);
                                });
                            }

                            // create non-duplicated (or avilable but created list) list of lime apps impacted for limerec
                            if (e.LimeAppsAdded != null)
                            {
                                e.LimeAppsAdded.ForEach(fApps => {
                                    if (limeApps.Exists(item => item.fieldID == fApps.fieldID && item.CropYear == fApps.CropYear) == false)
                                        limeApps.Add(fApps);
                                });
                            }

                            // create non-duplicated (or avilable but created list) list of manure apps impacted for nutbal, complliance, pi, and limerec
                            if (e.ManureAppsDeleted != null)
                            {
                                e.ManureAppsDeleted.ForEach(fApps => {
                                    if (nutrientApps.Exists(item => item.fieldID == fApps.fieldID && item.CropYear == fApps.CropYear) == false)
                                        nutrientApps.Add(fApps);
                                });
                            }

                            // create non-duplicated (or avilable but created list) list of fertilizer apps impacted for  nutbal, compliance, pi
                            if (e.FertilizerAppsDeleted != null)
                            {
                                e.FertilizerAppsDeleted.ForEach(fApps => {
                                    if (fertilizerApps.Exists(item => item.fieldID == fApps.fieldID && item.CropYear == fApps.CropYear) == false)
                                        fertilizerApps.Add(fApps);
                                });
                            }

                            // create non-duplicated (or avilable but created list) list of lime apps impacted for limerec
                            if (e.LimeAppsDeleted != null)
                            {
                                e.LimeAppsDeleted.ForEach(fApps => {
                                    if (limeApps.Exists(item => item.fieldID == fApps.fieldID && item.CropYear == fApps.CropYear) == false)
                                        limeApps.Add(fApps);
                                });
                            }

                        }
                        catch (Exception ex)
                        {
                            //A resource was missing or overwritten.
                            Log.WriteEntry(ex.Message, "Problem with DailyLog_UpdateModels update event: " + ex.Message, Log.Error);
                        }

                        try
                        {
                            // add the reecomputation requirements from the impacted arrays to the global list for invalidiation and re-computation
                            foreach (NutrientApps na in nutrientApps)
                            {
                                Fields field = SnapPlus.GetData.Data.getFieldByID(na.farmID, na.fieldID);
                                // Deduplicates by field ID, so a field touched by several app
                                // kinds or crop years appears once in the result.
                                if (fieldsReturn.Exists(x => x.ID == field.ID) == false )
                                    fieldsReturn.Add(field);
                            }

                            foreach (FertilizerApps fa in fertilizerApps)
                            {
                                Fields field = SnapPlus.GetData.Data.getFieldByID(fa.farmID, fa.fieldID);
                                if (fieldsReturn.Exists(x => x.ID == field.ID) == false )
                                    fieldsReturn.Add(field);
                            }

                            foreach (LimeApps la in limeApps)
                            {
                                Fields field = SnapPlus.GetData.Data.getFieldByID(la.farmID, la.fieldID);
                                if (fieldsReturn.Exists(x => x.ID == field.ID) == false )
                                    fieldsReturn.Add(field);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A resource was missing or overwritten.
                            Log.WriteEntry(ex.Message, "Problem with DailyLog_UpdateModels load event: " + ex.Message, Log.Error);
                        }
                    }

                    // done with the accumulated eventa, clear the list for the next events.
                    if (NutrientAppliedEvents != null)
                        NutrientAppliedEvents.Clear();
                }
                catch (Exception ex)
                {
                    // When an exception reaches this catch the queue is not cleared, so those
                    // events remain for the next call.
                    Log.WriteEntry(ex.Message, "UpdateModels::userControlDailyLog1.NutrientAppliedEvents", Log.Error);
                }
            }

            // invalidate all impacted fields that may have already been accumulated as appaliication of nutrient in the daily log.
            // perform accumulated activities for models and sequency (nut bal first, it is a preprequisite for others next, the other two as they may favor one will the other is not impacted beyond repotr creation).
            try
            {
                // Nutrient balance, lime recommendation and compliance models are invalidated only
                // when invalidateNutBal is true, while erosion and PI models are invalidated on
                // every call. An empty queue gives an empty list and invalidates nothing.
                if (invalidateNutBal)
                {
                    NutBalModelManager nutBalModelManager = new NutBalModelManager();
                    foreach (Fields field in fieldsReturn)
                        nutBalModelManager.Invalidate(field);

                    LimeRecModelManager limeRecModelManager = new LimeRecModelManager();
                    foreach (Fields field in fieldsReturn)
                        limeRecModelManager.Invalidate(field);

                    ComplianceModelManager complianceModelManager = new ComplianceModelManager();
                    foreach (Fields field in fieldsReturn)
                        complianceModelManager.Invalidate(field);
                }

                ErosionModelManager R2ModelManager = new ErosionModelManager();
                foreach (Fields field in fieldsReturn)
                    R2ModelManager.Invalidate(field);

                PIModelManager PIModelManager = new PIModelManager();
                foreach (Fields field in fieldsReturn)
                    PIModelManager.Invalidate(field);
            }
            catch(Exception ex)
            {
                // A resource was missing or overwritten.
                Log.WriteEntry(ex.Message, "Problem with DailyLog_UpdateModels models: " + ex.Message, Log.Error);
            }

            // The caller gets the same fields passed to invalidation, even if an invalidation step
            // failed and was logged.
            return fieldsReturn;
        }

        // Daily Log -- cell painting for the ellipse on the focused active rows in the rate or loads column
        // called also on button enter evnet to ensure ellipse is painted when cell peviously painted and unfocused (when a user has clicked out to the ellipse button from the grid cell)
        private void dataGridViewDailyLog_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //quit if disconnected
            DataGridView myDataView = sender as DataGridView;
            // Hides the ellipse button when there is no current cell or row, and also on any tab
            // other than manure and grazing.
            if (myDataView.CurrentCell == null || myDataView.CurrentRow == null)
            {
                buttonEllipse.Visible = false;
            }
            else
            {
                int tabIndex = getTabIndex();
                if (tabIndex.Equals(getTabIndex(tabPageManure)) == false &&
                    tabIndex.Equals(getTabIndex(tabPageGrazing)) == false)
                {
                    buttonEllipse.Visible = false;
                }
                else
                {
                    if (tabIndex.Equals(getTabIndex(tabPageManure)))
                    {
                        toolTip1.SetToolTip(buttonEllipse, "Calculate using total amount spread.");
                    }
                    else
                    {
                        toolTip1.SetToolTip(buttonEllipse, "Calculate using grazing rate estimator.");
                    }

                    try
                    {
                        DataGridViewCheckBoxCell dataCheckBoxCell = myDataView.CurrentRow.Cells[ColumnAdded.Index] as DataGridViewCheckBoxCell;
                        // This compares values, so the ellipse is hidden for rows that are
                        // already added.
                        if (object.Equals(dataCheckBoxCell.Value, ColumnAdded.TrueValue))
                        {
                            buttonEllipse.Visible = false;
                            return;
                        }

                        // Runs on every cell paint, but only paints of the current row go on to
                        // move the button. Paints of other rows return without changing its
                        // visibility.
                        int rowIndex = myDataView.CurrentCell.RowIndex;
                        // paint only the focused row's cell
                        if (rowIndex.Equals(e.RowIndex) == false)
                            return;
                        // The button sits on the Rate column in rate mode and on the Loads column
                        // when radioButtonLoads is checked.
                        int cellColIndex = ColumnRate.Index;
                        if (radioButtonLoads.Checked)
                            cellColIndex = ColumnLoads.Index;

                        int classIndex = getClassIndex();
                        // The button is shown only for class indexes 0 through 3; for any other
                        // index it keeps its previous visibility.
                        if (classIndex.Equals(1)
                            || classIndex.Equals(3)
                            || classIndex.Equals(2)
                            || classIndex.Equals(0))
                        {
                            DataGridViewCell cell = myDataView.Rows[rowIndex].Cells[cellColIndex];
                            System.Drawing.Rectangle cellRectangle = myDataView.GetCellDisplayRectangle(cellColIndex, rowIndex, true);
                            // Right-aligns the button inside the cell with a 1-pixel inset at top
                            // and bottom. A cell at top 100 and right 300, with a 20-wide button
                            // and a 22-high row, gives top 101, left 280 and height 20.
                            buttonEllipse.Top = cellRectangle.Top + 1;
                            buttonEllipse.Left = cellRectangle.Right - buttonEllipse.Width;
                            int rowHeight = myDataView.CurrentRow.Height;
                            buttonEllipse.Height = (rowHeight - 2);
                            buttonEllipse.Visible = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures are logged as warnings, and painting continues.
                        Log.WriteEntry(ex.Message, "UserControlFarm dataGridViewDailyLog_CellPainting", Log.Warning);
                    }
                }
            }
        }


        private void dataGridViewDailyLog_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving any cell disables the calculate buttons.
            disableCalculateButtons();
        }
    }
}
