/*
 * Handles the events of the fields grid and keeps the grid, the bound field list and the stored
 * data in step. Each grid row index is used directly as an index into
 * FieldsTab.Data.GridDataSource, so handlers check it against both the grid's row count and that
 * list's count. For checkbox and combobox columns, CurrentCellDirtyStateChanged commits an edit at
 * once, which raises CellValueChanged. That handler then updates plans, restrictions, soil lookups
 * and model-invalidation flags, saves, and refreshes. Flags shared on FieldsTab.Data (Sorting,
 * DisableGridRowEnter, DisableDirtyCell, SelectAll) and the field cellLeftUnchanged let one
 * handler hold off or skip another.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;

using SnapPlus;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlusV2.Dialogs;
using SnapPlusV2.Events;

namespace SnapPlusV2.Tabs
{
    public partial class UserControlField : UserControl
    {
        #region Error checking

        /// <summary>
        /// Keeps a bad typed value from raising the grid's default error dialog. Combobox columns
        /// are cancelled silently. Acres, slope and slope length are range-checked, and a failing
        /// value is reverted with CancelEdit. Any other column only has its error logged.
        /// </summary>
        private void dataGridViewFields_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView control = (DataGridView)sender;
            try
            {
                // Negative indices mean a header cell, which has no value to check, so the error
                // is swallowed.
                if ((e.RowIndex < 0) || (e.ColumnIndex < 0))
                {
                    e.Cancel = true;
                    e.ThrowException = false;
                    return;
                }

                DataGridViewCell cell = control.Rows[e.RowIndex].Cells[e.ColumnIndex];
                int cc = e.ColumnIndex;
                // Set before the checks so that no branch below lets the grid rethrow the
                // exception.
                e.ThrowException = false;

                // Soil, subfarm and county cells are combobox columns. Their errors come from
                // values not in the item list and are dropped without a message.
                if ((cc == FieldSoilSymbol.Index) || (cc == FieldSoilSeries.Index) || (cc == FieldSoilSymbolAg.Index) ||
                    (cc == FieldSoilSeriesAg.Index) || (cc == FieldSubFarm.Index) || (cc == FieldCounty.Index))
                {
                    e.Cancel = true;
                    e.ThrowException = false;
                    return; // no invalid entry
                }

                string columnName = control.Columns[e.ColumnIndex].HeaderText;
                string ss = "";
                string cc_eForm = "";
                string outOfRange = "";

                // Reading EditedFormattedValue can itself throw while the cell is in a bad state.
                // That case is logged and cancelled like the header case.
                try
                {
                    if (!(cell.Value == null)) ss = cell.Value.ToString();
                    if (!(cell.EditedFormattedValue == null)) cc_eForm = cell.EditedFormattedValue.ToString();
                }
                catch (Exception ex1)
                {
                    Log.WriteEntry(ex1.Message, "UserControlField::DataError(cell)", Log.Warning);
                    e.Cancel = true;
                    e.ThrowException = false;
                    return;
                }

                // The typed text (the edited formatted value, not the committed Value) is parsed.
                // For example, "12.5" parses to a value inside (0, 10000) and leaves outOfRange
                // empty, while "-3" or "abc" sets it.
                if (cc == FieldAcres.Index)
                {
                    double dd = 0;
                    if (!double.TryParse(cc_eForm, out dd))
                    {
                        outOfRange = columnName + " invalid entry. Enter value >= 0.0";
                    }
                    else if (dd <= 0)
                    {
                        outOfRange = columnName + " out of range. Enter value >= 0.0";
                    }
                    else if (dd >= 10000)
                    {
                        outOfRange = columnName + " out of range. Enter value < 10,000";
                    }
                }
                else if (cc == FieldSlope.Index)
                {
                    double dd = 0;
                    if (!double.TryParse(cc_eForm, out dd))
                    {
                        outOfRange = columnName + " invalid entry. Enter value >= 0";
                    }
                    else if (dd <= 0)
                    {
                        outOfRange = columnName + " out of range. Enter value >= 0";
                    }
                    else if (dd >= 80)
                    {
                        outOfRange = columnName + " out of range. Enter value <= 80";
                    }
                }
                else if (cc == FieldSlopeLength.Index)
                {
                    double dd = 0;
                    if (!double.TryParse(cc_eForm, out dd))
                    {
                        outOfRange = columnName + " invalid entry. Enter value >= 0";
                    }
                    else if (dd <= 0)
                    {
                        outOfRange = columnName + " out of range. Enter value >= 0";
                    }
                    else if (dd >= 10000)
                    {
                        outOfRange = columnName + " out of range. Enter value < 10,000";
                    }
                }
                else
                {
                    // A column with no range rule logs the grid's own exception text, prefixed
                    // with the column header.
                    string err = columnName + e.Exception.Message;
                    Log.WriteEntry(err, "UserControlField::DataError(EOR)", Log.Error);
                }

                // invalid entries and out of range
                if (!string.IsNullOrWhiteSpace(outOfRange)) // issues found
                {
                    // Only reached when one of the three numeric checks set a message. The cell
                    // goes back to its value before the edit.
                    control.CancelEdit();   // revert to last entry
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UserControlField::DataError()", Log.Warning);
                e.Cancel = true;
                e.ThrowException = false;
            }
        }

        #endregion

        /// <summary>
        /// Finishes a sort that was started by a column header click. It rebuilds the combobox
        /// cells, clears the sort flags, scrolls to the top, and reselects the field that was
        /// current before the sort, found by name because its row index has changed.
        /// </summary>
        private void dataGridViewFields_MouseUp(object sender, MouseEventArgs e)
        {
            // Nothing is done unless a sort is in progress, so ordinary mouse-ups cost nothing.
            if (!FieldsTab.Data.Sorting) return;

            DataGridView control = (DataGridView)sender;
            if (!(control.RowCount >= 0))
            {
                FieldsTab.Data.Sorting = false;
                FieldsTab.Data.DisableGridRowEnter = false;
                return;
            }
            else if (!(e.Location.Y > dataGridViewFields.ColumnHeadersHeight))
            {
                // The finally block clears Sorting and DisableGridRowEnter even if rebuilding the
                // comboboxes throws. Left set, those flags would keep row-enter handling and
                // CellValueChanged switched off.
                try
                {
                    try { setGridView_ComboBoxes(); } catch { }
                }
                finally
                {
                    FieldsTab.Data.Sorting = false;
                    FieldsTab.Data.DisableGridRowEnter = false;
                }

                try
                {
                    // The field name is taken before scrolling, because the current row is looked
                    // up again by name after the grid order changes.
                    int row = control.CurrentRow.Index;
                    string archivedRow = "";
                    if ((row >= 0) && (control.Rows[row].Cells[FieldName.Index].Value != null))
                        archivedRow = control.Rows[row].Cells[FieldName.Index].Value.ToString();
                    control.FirstDisplayedScrollingRowIndex = 0;

                    // GridDataSource is indexed by the post-sort row, so the selected field
                    // follows the row that is now current.
                    if ((row >= 0) && (row < FieldsTab.Data.GridDataSource.Count))
                    { updateSelectedField(FieldsTab.Data.GridDataSource[row]); }

                    FieldsTab.Data.SetFieldByName(archivedRow);
                }
                catch { }
            }
            else
            {
                // A mouse-up below the header area still ends the sort state, so the flags never
                // stay set after any mouse-up.
                FieldsTab.Data.Sorting = false;
                FieldsTab.Data.DisableGridRowEnter = false;
            }
        }

        #region Mouse scroll events

        /// <summary>
        /// Toggles the select-all state when the top-left header cell is clicked. Turning it off
        /// clears the selection and every row's Selected flag. Turning it on only changes the
        /// tooltip here.
        /// </summary>
        private void dataGridViewFields_Click(object sender, EventArgs e)
        {
            DataGridView control = sender as DataGridView;
            try
            {
                // Click supplies plain EventArgs. The cast to MouseEventArgs throws if the click
                // came from the keyboard, and the catch below logs it.
                MouseEventArgs me = (MouseEventArgs)(object)e;
                DataGridView.HitTestInfo hitTestInfo = control.HitTest(me.X, me.Y);
                if (hitTestInfo.Type == DataGridViewHitTestType.TopLeftHeader)
                {
                    FieldsTab.Data.SelectAll = !FieldsTab.Data.SelectAll;

                    if (!FieldsTab.Data.SelectAll)
                    {
                        control.TopLeftHeaderCell.ToolTipText = "Select all cells";
                        control.ClearSelection();

                        foreach (DataGridViewRow r in control.Rows)
                            r.Selected = false;
                    }
                    else
                        control.TopLeftHeaderCell.ToolTipText = "Clear selected cells";
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "", Log.Warning);
            }
        }

        /// <summary>
        /// On vertical scroll, the ellipsis button is shown only while the current row is fully on
        /// screen, and the soil cells are reloaded for the rows now visible.
        /// </summary>
        private void dataGridViewFields_Scroll(object sender, ScrollEventArgs e)
        {
            DataGridView control = sender as DataGridView;
            if (control.CurrentCell == null) return;
            DataGridViewCell cell = control.CurrentCell;

            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                try
                {
                    int currentIndex = control.CurrentCell.RowIndex;
                    int firstDisplayed = control.FirstDisplayedCell.RowIndex;
                    // DisplayedRowCount(false) counts only fully visible rows. For example, with
                    // the first displayed row at 10 and 15 rows visible, the last is 24, so a
                    // current row of 30 hides the button.
                    int lastDisplayed = firstDisplayed + control.DisplayedRowCount(false) - 1;
                    buttonEllipse.Visible = ((currentIndex >= firstDisplayed) && !(currentIndex > lastDisplayed));
                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, "UserControlFarm dataGridViewFields_Scroll()", Log.Warning);
                    // If FirstDisplayedCell is null (no rows shown), the exception hides the
                    // button instead of leaving it in a stale place.
                    buttonEllipse.Visible = false;
                }

                loadSoilMUCells();
            }
        }

        /// <summary>
        /// Handles single clicks. A row-header click selects that field. Ctrl and Shift only change
        /// row selection. A plain click selects the row and the field, then, depending on the
        /// column, opens the restrictions or notes dialog, widens the soil dropdown, or commits the
        /// drainage checkbox.
        /// </summary>
        private void dataGridViewFields_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView control = (DataGridView)sender;
            if (control.CurrentCell == null) return;

            int cc = e.ColumnIndex;
            int rr = e.RowIndex;

            // A negative column index means the row header was clicked. Only the selected field is
            // updated, with no column action.
            if ((cc < 0) && (rr >= 0) && (rr < control.RowCount) && (rr < FieldsTab.Data.GridDataSource.Count))
            {
                updateSelectedField(FieldsTab.Data.GridDataSource[rr]);
                return;
            }

            // Column header clicks are left to the sort handling.
            if ((rr < 0) && (cc >= 0))
            {
                return;
            }

            if ((rr < 0) || (rr >= control.RowCount)) return;
            if (!(rr < FieldsTab.Data.GridDataSource.Count)) return;

            // The comparison is exact, so Ctrl+Shift matches neither branch but still returns at
            // the next check.
            if (Control.ModifierKeys == Keys.Control)
            {
                control.Rows[rr].Selected = !control.Rows[rr].Selected;
            }
            else if (Control.ModifierKeys == Keys.Shift)
            {
                control.Rows[rr].Selected = true;
            }

            // Any held modifier ends the handler here, so multi-select clicks never open dialogs
            // or change the selected field.
            if (Control.ModifierKeys != Keys.None) return;

            control.Rows[rr].Selected = true;
            string archivedRow = "";

            if (control.Rows[rr].Cells[FieldName.Index].Value != null)
                archivedRow = control.Rows[rr].Cells[FieldName.Index].Value.ToString();

            if ((rr >= 0) && (rr < FieldsTab.Data.GridDataSource.Count))
            {
                updateSelectedField(FieldsTab.Data.GridDataSource[rr]);
            }

            if (cc == FieldRestrictionFeatures.Index)
            {
                // The dialog's FormClosed event goes to FieldsTab.Data, which is subscribed before
                // the dialog is shown.
                DialogFieldRestrictionFeatures dfr = new DialogFieldRestrictionFeatures();
                dfr.FormClosed += (new FormClosedEventHandler(FieldsTab.Data.DialogFieldRestrictionFeatures_FormClosed));
                Fields field = FieldsTab.Data.GridDataSource[rr];
                FieldPlans plans = GetData.Data.getFieldPlans(field.farmID, field.ID);
                FieldRestrictions restrictions = GetData.Data.getFieldRestrictions(field.farmID, field.ID);
                dfr.Init(rr, field, plans, restrictions, false);

                if (dfr.ShowDialog(this) == DialogResult.OK)
                {
                    // save results
                    FieldRestrictions fr = dfr.GetResults();
                    // The dialog can return restrictions for a field other than the clicked one.
                    // When the field IDs match, the results are copied into the loaded
                    // restrictions and saved.
                    if (fr.fieldID.Equals(restrictions.fieldID))
                        restrictions = UpdateData.Data.CopyAndSaveRestrictions(fr, restrictions);
                    else
                    {
                        // different field selected in the dialog -> update that field instead
                        FieldRestrictions fr2 = GetData.Data.getFieldRestrictions(fr.farmID, fr.fieldID);
                        // Another field's restrictions are updated only if a stored record exists,
                        // which is shown by a non-empty ID. Otherwise the dialog's results are
                        // dropped.
                        if ((fr2 != null) && !fr2.ID.Equals(Guid.Empty))
                        {
                            fr2 = UpdateData.Data.FieldRestrictionsCopy(fr, fr2);
                            UpdateData.Data.SaveToDatabase(typeof(FieldRestrictions));
                        }
                    }

                    // SlopeLengthToWater of the clicked field is applied to its restrictions,
                    // which are passed by ref, before deciding whether any restriction is in
                    // force.
                    FieldsTab.Data.SetFieldSWQMA(ref restrictions, field.SlopeLengthToWater);
                    bool areRestrictions = GetData.Data.AreRestrictions(restrictions);

                    // FieldRestrictionsStr is indexed by that bool, which picks the text shown in
                    // the restriction column, and Refresh shows it at once.
                    FieldsTab.Data.GridDataSource[rr].RestrictionFeatures = Lists.Data.FieldRestrictionsStr[areRestrictions];
                    control.Refresh();
                }
                dfr.Dispose();
            }
            else if (cc == FieldNotes.Index)
            {
                // Notes stored as plain text have no RTF header, so they are converted before the
                // RTF editor opens. Text that already starts with the RTF header is passed as it
                // is.
                if (!FieldsTab.Data.GridDataSource[rr].NotesRtf.StartsWith("{\\rtf")) // if not rtf, convert to rtf
                    FieldsTab.Data.GridDataSource[rr].NotesRtf = SnapPlus.Utility.Controls.GetRtfFormatting(FieldsTab.Data.GridDataSource[rr].Notes);

                string notes = FieldsTab.Data.GridDataSource[rr].NotesRtf;
                DialogEditNotes dlg = new DialogEditNotes();
                dlg.SetTitle("Set Field Notes");
                dlg.SetHeader("Enter or edit field notes.");
                dlg.SetNoteRtf(notes);

                DialogResult res = dlg.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    // Both forms are kept, the plain text in Notes and the markup in NotesRtf. A
                    // cancelled dialog leaves both unchanged.
                    FieldsTab.Data.GridDataSource[rr].Notes = dlg.GetNotePlain();
                    FieldsTab.Data.GridDataSource[rr].NotesRtf = dlg.GetNote();
                }

                dlg.Dispose();
            }
            else if ((cc == FieldSoilSymbol.Index) || (cc == FieldSoilSymbolAg.Index))
            {
                // Soil symbol choices depend on the county, so with no county the user is told and
                // no dropdown sizing is done.
                if (string.IsNullOrWhiteSpace(FieldsTab.Data.GridDataSource[rr].County))
                {
                    MessageBox.Show("No county selected.");
                    return;
                }
                else
                {
                    // custom width size of combobox
                    try
                    {
                        // If the column is narrower than 70 pixels, the dropdown list is widened
                        // to 70 and made 250 high. EditingControl is null when no combobox is in
                        // edit mode, and then nothing changes.
                        int width = 70;
                        int dGridWidthCC = control.Columns[cc].Width;
                        if (dGridWidthCC < width)
                        {
                            ComboBox editControl = control.EditingControl as ComboBox;
                            if (editControl != null)
                            {
                                editControl.DropDownHeight = 250;
                                editControl.DropDownWidth = width;
                            }
                        }
                    }
                    catch { }
                }
            }
            else if (cc == FieldDrainage.Index)
            {
                // The checkbox is committed first. Tiled is set to the drainage value read after
                // the commit, as CellValueChanged sets it.
                control.CommitEdit(DataGridViewDataErrorContexts.Commit);
                // Read after the commit, so ArtificalDrainage already holds the value set by
                // CellValueChanged.
                Fields fld = FieldsTab.Data.GridDataSource[rr];
                control.Refresh();
                FieldPlans plans = GetData.Data.getFieldPlans(fld.farmID, fld.ID);
                // Any non-zero drainage value maps to Tiled = 1.
                if (fld.ArtificalDrainage == 0) plans.Tiled = 0;
                else plans.Tiled = 1;
                DataAccess.Data.Save(false);
            }
        }

        /// <summary>
        /// Commits edits in checkbox and combobox columns as soon as the cell turns dirty, so
        /// CellValueChanged fires right away instead of when the cell is left. Text columns such as
        /// acres and slope are not in the lists and wait for the normal end of the edit.
        /// </summary>
        private void dataGridViewFields_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView control = sender as DataGridView;
            // Cleared on every dirty change, so a cell that CellValidating marked as unchanged is
            // processed again once it is edited.
            cellLeftUnchanged = null; // an edit is under way
            if (control.CurrentCell == null) return;
            int cc = control.CurrentCell.ColumnIndex;
            bool commit1 = ((cc == FieldIsActive.Index) || (cc == FieldIsApproved.Index) ||
                            (cc == FieldDrainage.Index) || (cc == FieldVerified.Index));
            bool commit2 = ((cc == FieldSubFarm.Index) || (cc == FieldCounty.Index) ||
                            (cc == FieldSlopeToWater.Index) || (cc == FieldSlopeLengthToWater.Index));
            bool commit3 = ((cc == FieldSoilSymbol.Index) || (cc == FieldSoilSymbolAg.Index) ||
                            (cc == FieldSoilSeries.Index) || (cc == FieldSoilSeriesAg.Index));
            bool commit = (commit1 || commit2 || commit3);

            // While CellValueChanged is moving the current cell, no commit is made here, so that
            // handler is not raised again partway through.
            if (FieldsTab.Data.DisableDirtyCell) return;

            if (control.IsCurrentCellDirty)
            {
                if (commit) commit = control.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        #endregion

        #region Rotation status display and grid row validation

        /// <summary>
        /// Finds an active row to select when the field at rr is not active. It searches first
        /// downward and then upward, and fieldName is set to the name found. An active field at rr
        /// returns rr with fieldName untouched. If no active row is found, the upward loop leaves
        /// r1 at -1.
        /// </summary>
        private int getNextActiveRow(DataGridView control, int rr, ref string fieldName)
        {
            Fields field = FieldsTab.Data.GridDataSource[rr];

            if (field.IsActive)
                return rr;
            else
            {
                bool found = false;

                int r1 = rr;
                do
                {
                    r1++;
                    if (r1 < control.Rows.Count)
                    {
                        // Rows are matched to fields by name through the grid cell rather than by
                        // index, so this works when the grid order differs from GridDataSource.
                        // Find returns the first field with that name.
                        string name = control.Rows[r1].Cells[FieldName.Index].Value.ToString();
                        field = FieldsTab.Data.GridDataSource.ToList().Find(f => f.Name.Equals(name));
                        if (field != null && field.IsActive)
                        {
                            found = true;
                            fieldName = name;
                        }
                    }
                } while ((r1 < control.Rows.Count) && !found);

                // Example: with five rows, rr = 2 and only row 1 active, the downward loop runs to
                // 5 without a match, then this loop stops at 1 and returns 1.
                if (!found)
                {
                    r1 = rr;
                    do
                    {
                        r1--;
                        if (r1 >= 0)
                        {
                            string name = control.Rows[r1].Cells[FieldName.Index].Value.ToString();
                            field = FieldsTab.Data.GridDataSource.ToList().Find(f => f.Name.Equals(name));
                            if (field != null && field.IsActive)
                            {
                                found = true;
                                fieldName = name;
                            }
                        }
                    } while ((r1 >= 0) && !found);
                }

                return r1;
            }
        }

        /// <summary>
        /// Same search as the grid overload but by index into GridDataSource alone. It returns rr
        /// for an active field, the next active index below or above it, or -1 when none is active.
        /// </summary>
        private int getNextActiveRow(Fields field, int rr)
        {
            int r1 = rr;
            try
            {
                if (!field.IsActive)
                {
                    // The empty loop body does the work: ++r1 moves down until an active field or
                    // the end of the list.
                    while ((++r1 < FieldsTab.Data.GridDataSource.Count) && !(FieldsTab.Data.GridDataSource[r1].IsActive)) { }
                    if (r1 >= FieldsTab.Data.GridDataSource.Count)
                    {
                        r1 = rr;
                        while ((--r1 >= 0) && !(FieldsTab.Data.GridDataSource[r1].IsActive)) { }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure the starting row is returned, so callers get a valid index.
                r1 = rr;
                Log.WriteEntry(ex.Message, "UserControlFarm getNextActiveRow(" + rr.ToString() + ")::3183", Log.Warning);
            }
            return r1;
        }

        #endregion

        #region set/change combobox protocol for a single cell and grid change summary

        /// <summary>
        /// Sets the field's active flag, then makes the current field the row itself or, if it was
        /// just deactivated, the nearest active row. Groups are refreshed before the selected field
        /// is updated.
        /// </summary>
        private void SetFieldActive(int rr, bool isActive)
        {
            Fields field = FieldsTab.Data.GridDataSource[rr];
            field.IsActive = isActive;
            string primaryFieldName = field.Name;
            // primaryFieldName starts as this field's name and is replaced only when another
            // active row is found.
            int ar = getNextActiveRow(dataGridViewFields, rr, ref primaryFieldName);
            try
            {
                FieldsTab.Data.SetFieldByName(primaryFieldName);
                FieldsTab.Data.RefreshGroups();
                // When no field is active, ar is -1, this indexing throws, and the catch logs it.
                // Groups are already refreshed by then.
                field = FieldsTab.Data.GridDataSource[ar];
                updateSelectedField(field);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UserControlFarm SetFieldActive(" + ar.ToString() + ")::3213", Log.Warning);
            }
        }

        /// <summary>
        /// Applies a committed cell value: it updates the dependent data for that column, moves the
        /// cursor, flags models for recalculation, and saves the field.
        /// </summary>
        private void dataGridViewFields_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Skipped while another pass of this handler is moving the cursor, or while a sort is
            // rebuilding the grid, because neither is a user edit.
            if (FieldsTab.Data.DisableDirtyCell) return;

            if (FieldsTab.Data.Sorting) return;

            DataGridView control = (DataGridView)sender;
            if (FieldsTab.Data.GridDataSource == null || FieldsTab.Data.GridDataSource.Count.Equals(0)) return;
            // Checks the row and column against the grid and the field list and returns the cell.
            // Invalid indices end the handler.
            if (!GridControl.isValidGridRowColunmCell(control, e.RowIndex, e.ColumnIndex, FieldsTab.Data.GridDataSource.Count, out DataGridViewCell cell))
                return;
            // A cell left as it was (CellValidating) runs no soil change and marks no model stale.
            if (cell == cellLeftUnchanged) return;

            int cc = e.ColumnIndex;
            int rr = e.RowIndex;
            Guid farmID = FieldsTab.Data.GridDataSource[rr].farmID;
            Guid fieldID = FieldsTab.Data.GridDataSource[rr].ID;
            // Taken from the committed Value, which for soil columns is the new symbol or series
            // text used in the lookups below.
            string ss = cell.Value.ToString();
            Fields field = FieldsTab.Data.GridDataSource[rr];

            Fields gFld;
            // The active column is handled on its own and skips the rest of the handler. The bound
            // field already holds the new flag, which is copied to the matching entry in
            // DataAccess.Data.FieldsList by ID before Fields is saved.
            if (cc == FieldIsActive.Index)
            {
                bool ia = FieldsTab.Data.GridDataSource[rr].IsActive;
                SetFieldActive(e.RowIndex, ia);
                Fields fieldGDS = DataAccess.Data.FieldsList.Find(f => f.ID.Equals(field.ID));
                fieldGDS.IsActive = FieldsTab.Data.GridDataSource[rr].IsActive;
                DataAccess.Data.Save(typeof(Fields), false);
                updateAcres();
            }
            else
            {
                if (cc == FieldCounty.Index)
                {
                    // A new county changes which soils apply, so the soil comboboxes for the row
                    // are rebuilt from it.
                    UpdateCountySoilComboBoxes(rr, ss);
                }
                else if (cc == FieldSlopeLengthToWater.Index)
                {
                    UpdateSlopeLengthToWater(rr, ss);
                }
                else if ((cc == FieldSoilSymbol.Index) || (cc == FieldSoilSymbolAg.Index) || (cc == FieldSoilSeries.Index) ||
                    (cc == FieldSoilSeriesAg.Index))
                {
                    UpdateFieldSoilSeries(cc, rr, ss);

                    // Only the non-Ag soil columns feed the plan's T, K and texture, and only when
                    // a stored plan exists (non-empty ID).
                    if ((cc == FieldSoilSymbol.Index) || (cc == FieldSoilSeries.Index))
                    {
                        FieldPlans pl = GetData.Data.getFieldPlans(field.farmID, field.ID);
                        if (!pl.ID.Equals(Guid.Empty))
                        {
                            string unNamedCell = ss;
                            string namedCell = field.SoilSeries;
                            // The lookup needs both the symbol and the series. The new value takes
                            // the position of the changed column and the field supplies the other
                            // one.
                            if (cc == FieldSoilSeries.Index)
                            {
                                unNamedCell = field.SoilSymbol;
                                namedCell = ss;
                            }
                            pl.SoilT = GetLookup.Data.getR2SoilT(field.StateAbbr, field.County, unNamedCell, namedCell);
                            pl.SoilK = GetLookup.Data.getR2SoilK(field.StateAbbr, field.County, unNamedCell, namedCell);
                            pl.SoilTexture = GetLookup.Data.getR2SoilTexture(field.StateAbbr, field.County, unNamedCell, namedCell);
                            DataAccess.Data.Save(false);
                        }
                    }

                    // Restrictions depend on the soil, so the restriction text is recomputed.
                    // "yes" is shown when UpdateFieldRestrictions reports restrictions, and a
                    // blank otherwise.
                    if (FieldsTab.Data.UpdateFieldRestrictions(rr)) FieldsTab.Data.GridDataSource[rr].RestrictionFeatures = "yes";
                    else FieldsTab.Data.GridDataSource[rr].RestrictionFeatures = "";

                    FieldsTab.Data.AddToChangedFieldRestrictions(FieldsTab.Data.GridDataSource[rr]);
                    FieldsTab.Data.AddToChangedFields(FieldsTab.Data.GridDataSource[rr]);
                }
                else if (cc == FieldDrainage.Index)
                {
                    // Only the text "1" sets drainage to 1, and every other value gives 0. The
                    // plan's Tiled is then copied from it and saved.
                    if (ss.Equals("1", StringComparison.OrdinalIgnoreCase)) FieldsTab.Data.GridDataSource[rr].ArtificalDrainage = 1;
                    else FieldsTab.Data.GridDataSource[rr].ArtificalDrainage = 0;
                    FieldPlans fp = GetData.Data.getFieldPlans(field.farmID, field.ID);
                    fp.Tiled = FieldsTab.Data.GridDataSource[rr].ArtificalDrainage;
                    DataAccess.Data.Save(typeof(FieldPlans), false);
                }
                else if (cc == FieldSubFarm.Index)
                {
                    FieldsTab.Data.UpdateCollectionNames();
                }

                // After this change the cursor jumps two columns ahead; for county, soil symbol
                // and slope-length-to-water it jumps one. This relies on the column layout order.
                // Mono commits the edit again when the current cell moves, which raises this
                // handler anew; it is held off until the end of this one.
                FieldsTab.Data.DisableDirtyCell = true;
                // The column offsets assume the grid's column order. For example, after
                // slope-to-water the cursor lands two columns to the right.
                if (cc == FieldSlopeToWater.Index)
                    control.CurrentCell = control.Rows[rr].Cells[cc + 2];
                else if (cc == FieldAcres.Index)
                {
                    // Mono commits the typed value after CellValidating rounded it, so it is rounded here again.
                    field.Acres = Math.Round(field.Acres, 2, MidpointRounding.AwayFromZero);
                    UpdateData.Data.UpdateFieldAcres(field);
                }
                else if (cc == FieldSlope.Index)
                    field.Slope = Math.Round(field.Slope, 1, MidpointRounding.AwayFromZero);
                else if (cc == FieldSlopeLength.Index)
                    field.SlopeLength = Math.Round(field.SlopeLength, 0, MidpointRounding.AwayFromZero);
                else if ((cc == FieldCounty.Index) || (cc == FieldSoilSymbol.Index) || (cc == FieldSoilSymbolAg.Index) ||
                         (cc == FieldSlopeLengthToWater.Index))
                {
                    control.CurrentCell = control.Rows[rr].Cells[cc + 1];
                }

                // gFld carries only the farm and field IDs plus the one value that changed. A
                // column not listed below gets an empty ID, which marks "no change record" for the
                // steps that follow.
                gFld = new Fields();
                gFld.farmID = field.farmID;
                gFld.ID = field.ID;
                if (cc == FieldIsActive.Index) gFld.IsActive = field.IsActive;
                else if (cc == FieldCounty.Index) gFld.County = field.County;
                else if (cc == FieldAcres.Index) gFld.Acres = field.Acres;
                else if (cc == FieldSoilSymbol.Index) gFld.SoilSymbol = field.SoilSymbol;
                else if (cc == FieldSoilSymbolAg.Index) gFld.SoilSymbolAg = field.SoilSymbolAg;
                else if (cc == FieldSlope.Index) gFld.Slope = field.Slope;
                else if (cc == FieldSlopeLength.Index) gFld.SlopeLength = field.SlopeLength;
                else if (cc == FieldSlopeToWater.Index) gFld.SlopeToWater = field.SlopeToWater;
                else if (cc == FieldSlopeLengthToWater.Index) gFld.SlopeLengthToWater = field.SlopeLengthToWater;
                else if (cc == FieldDrainage.Index) gFld.ArtificalDrainage = field.ArtificalDrainage;
                else if (cc == FieldNotes.Index) gFld.Notes = field.Notes;
                else gFld.ID = Guid.Empty;

                // County changes are excluded from model invalidation here, and an empty gFld ID
                // skips it as well.
                if (cc == FieldIsActive.Index) { updateAcres(); }
                else if (cc != FieldCounty.Index)
                {
                    if (!gFld.ID.Equals(Guid.Empty))
                    {
                        // vt collects mask keys through SnapMath.SetMaskKey. Each group of columns
                        // applies its own key (2, 4, 8 or 16), and a column can apply more than
                        // one. For example, drainage applies keys 4 and 16.
                        int vt = 0;
                        string changed = "";
                        if (cc.Equals(FieldSoilSymbol.Index) || cc.Equals(FieldSoilSeries.Index) || cc.Equals(FieldSlope.Index) || cc.Equals(FieldSlopeLength.Index))
                        {
                            vt = SnapMath.SetMaskKey(vt, 4, true, ref changed);
                        }
                        if (cc.Equals(FieldSlopeToWater.Index) || cc.Equals(FieldSlopeLengthToWater.Index))
                        {
                            vt = SnapMath.SetMaskKey(vt, 2, true, ref changed);
                        }
                        if (cc.Equals(FieldSoilSymbolAg.Index) || cc.Equals(FieldSoilSeriesAg.Index))
                        {
                            vt = SnapMath.SetMaskKey(vt, 8, true, ref changed);
                        }
                        if (cc.Equals(FieldSoilSymbolAg.Index) || cc.Equals(FieldSoilSeriesAg.Index) || cc.Equals(FieldDrainage.Index))
                        {
                            vt = SnapMath.SetMaskKey(vt, 4, true, ref changed);
                        }
                        if (cc.Equals(FieldIsApproved.Index) || cc.Equals(FieldAcres.Index) || cc.Equals(FieldSoilSymbol.Index) || cc.Equals(FieldSoilSeries.Index) ||
                            cc.Equals(FieldSlope.Index) || cc.Equals(FieldSlopeLength.Index) || cc.Equals(FieldDrainage.Index) || cc.Equals(FieldNotes.Index))
                        {
                            vt = SnapMath.SetMaskKey(vt, 16, true, ref changed);
                        }
                        // Models are invalidated only when at least one key was applied.
                        if (!vt.Equals(0)) FieldsTab.Data.InvalidateModels(field, vt);
                    }
                }

                // subfarm may be outside the combobox list range, so enter blank
                if (FieldsTab.Data.GridDataSource[rr].subFarmName.Equals("..."))
                {
                    FieldsTab.Data.GridDataSource[rr].subFarmName = "";
                    UpdateData.Data.SetFieldSubfarmName(field, "");
                }

                // The row is saved first, then the map's copy of the field is updated, and only a
                // real change record (non-empty ID) is queued.
                SaveFieldToDatabase(rr);
                UpdateData.Data.UpdateSnapMapField(field);
                if (!gFld.ID.Equals(Guid.Empty)) FieldsTab.Data.AddToChangedFields(gFld);

                callBackDisplayRotationStatus?.Invoke();
                // Cleared only after the cursor moves and the saves above, so the re-entrant pass
                // that Mono raises on the cursor move is skipped for the whole handler.
                FieldsTab.Data.DisableDirtyCell = false;
                DataAccess.Data.Save(false);
                Refresher();
                SnapPlus.Utility.Controls.restoreDefaultCursor();
            }
        }

        #endregion
    }
}
