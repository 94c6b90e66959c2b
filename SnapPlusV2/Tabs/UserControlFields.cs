/*
 * Applies one value to the same column of many selected rows in the field grid, asking the user
 * for that value through a message box or a dialog chosen by the column. The single method checks
 * that the column can be multi-edited, lets a shared helper build the lists of selected rows and
 * cells, and turns event handling off with ReSelectCells before changing anything. It then writes
 * the chosen value into each row of FieldsTab.Data.GridDataSource, running any follow-up
 * recalculation the column needs. Afterwards it restores the selection and the current cell and
 * queues a reduced Fields record per changed row. It sends the full records to UpdateSnapMapField
 * and finally reruns soil map loading or rate calculation for the soil-symbol and acres columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using static SnapPlus.GetData;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using static SnapPlus.UpdateData;
using static SnapPlus.GetLookup;
using SnapPlusV2.Dialogs;
using static SnapPlus.Logging.Syslog;
using NetTopologySuite.Geometries;
using SnapPlusV2.MainFrm;

namespace SnapPlusV2.Tabs
{
    public partial class UserControlField : UserControl
    {
        #region ---fields and properties

        /// <summary>
        /// Returns true once the edit has begun, including when the user cancels a dialog, and
        /// false when the column is rejected before editing, when there is nothing to revert, when
        /// restoring the current cell throws, or when any per-row update threw.
        /// </summary>
        private bool multiEdit(DataGridView control, int columnIndex)
        {
            bool success = false;

            // A column index outside the grid or an empty selection ends the call at once with
            // false and no prompt.
            if (columnIndex < 0 || columnIndex >= control.Columns.Count)
                return (success);
            if (control.GetCellCount(DataGridViewElementStates.Selected) < 1)
                return (success);

            // The subfarm combo column counts as editable only if it holds at least one entry
            // besides the two placeholder texts; with only those entries the user is sent to the
            // Subfarm tab instead.
            if (columnIndex == FieldSubFarm.Index)
            {
                // For example, items "Show all fields." and "..." give a count of 0 and show the
                // message, while one added subfarm name gives 1 and lets the edit continue.
                int cnt = 0;
                for (int n = 0; n < FieldSubFarm.Items.Count; n++)
                {
                    string subFarmName = FieldSubFarm.Items[n].ToString();
                    if (!subFarmName.Equals("Show all fields.") && !subFarmName.Equals("..."))
                        cnt++;
                }
                if (cnt == 0)
                {

                    MessageBox.Show("Sub Farms are managed from the Subfarm Tab");
                    return (success);
                }
            }
            else
            if (columnIndex == FieldCounty.Index)
            {
                // Changing the county is only offered from counties chosen on the Farms tab, so
                // with none chosen there is nothing to pick from.
                if (FarmsTab.Data.SelectedCountyNames.Count < 1)
                {
                    MessageBox.Show("No counties are selected on the Farms-Tab");
                    return (success);
                }
            }
            else
            if (Log.Verbosity >= 2)
            {
                // print anyway
            }
            else
            if (columnIndex == FieldAcres.Index)
            {
                // Below verbosity 2 the acres column is refused here, before any selection or
                // event state is changed, so nothing needs to be restored.
                MessageBox.Show(control.Columns[columnIndex].HeaderText + " is not a multi-edit column.");
                return (success);
            }

            List<DataGridViewCell> cells = new List<DataGridViewCell>();
            List<DataGridViewCell> revert_cells = new List<DataGridViewCell>();
            List<int> row_list;
            // The helper returns the selected row indexes and fills the cell lists used for the
            // edit and for restoring the selection; an empty revert list ends the call with false
            // before any change.
            row_list = SnapPlus.Utility.Controls.SetupMultiEdit(control, columnIndex, out cells, out revert_cells);
            if (revert_cells.Count == 0)
                return (success);

            // n_col is the column actually being edited; the county branch borrows it for the soil
            // columns and sets it back before the save step reads it.
            int n_col = columnIndex;
            Guid farm_id = SnapPlus.GetData.Data.getCurrentFarmID();
            string theValue = "";
            double dValue = 0;
            string multiEditText = "";

            // success is set true here, before any dialog, so a user cancel later in the method
            // still returns true.
            success = true;
            string sname = control.Columns[n_col].HeaderText;
            DataGridViewCell startingCell = control.CurrentCell;

            // The starting cell is remembered so it can be made current again at the end, after
            // the selection has been rebuilt.
            if (startingCell != null)
            {
                // A header cell has a negative row or column index; such a cell is replaced by a
                // real one, e.g. row -1 becomes the first selected row row_list[0] and column -1
                // becomes the edited column.
                if (startingCell.RowIndex < 0 || startingCell.ColumnIndex < 0)
                {
                    int r = startingCell.RowIndex;
                    if (r < 0)
                        r = row_list[0];
                    int c = startingCell.ColumnIndex;
                    if (c < 0)
                        c = columnIndex;
                    if (c < 0)
                        c = 0;
                    startingCell = control.Rows[r].Cells[c];
                }
            }
            else
            {
                // With no current cell at all, the edited column of the first selected row is used
                // as the one to restore.
                int r = row_list[0];
                startingCell = control.Rows[r].Cells[columnIndex];
            }

            // Clearing the current cell keeps the grid from holding an active cell while its rows
            // are changed and reselected; it is set back after ReSelectCells re-enables events.
            control.CurrentCell = null;

            // disable events
            ReSelectCells(control, row_list, cells, false);

            // sf_list gathers only the rows whose acres value really changes, so their calculated
            // rates can be redone after saving.
            List<Fields> sf_list = new List<Fields>();

            // check for simple booleans first, and set, then exit
            if (n_col == FieldIsActive.Index)
            {
                //Are all the cells all with the same isActive value?
                DialogResult result = MessageBox.Show("Selected fields are active?", "Set Field Active", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Cancel leaves every row as it was and just restores the selection; Yes marks the
                // rows active and No marks them inactive.
                if (result == DialogResult.Cancel)
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }
                bool newachecked = result == DialogResult.Yes;
                try
                {
                    // row_indx is declared outside the loop so that after it ends it holds the row
                    // of the last cell visited, or 0 if no cell was visited.
                    int row_indx = 0;
                    foreach (DataGridViewCell cell in cells)
                    {
                        row_indx = cell.RowIndex;
                        FieldsTab.Data.GridDataSource[row_indx].IsActive = newachecked;
                    }
                    // SetFieldActive is called once, after all rows have their IsActive flag set,
                    // with that last row index.
                    SetFieldActive(row_indx, newachecked);
                }
                catch (Exception ex)
                {
                    multiEditText = ex.Message;
                }
            }
            else if (n_col == FieldIsApproved.Index)
            {
                //Are all the cells all with the same isWinterApprovedDNR value?
                DialogResult result = MessageBox.Show("Set fields that are DNR approved for winter spreading?", "Set DNR Approved", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // As with the active flag, Cancel changes nothing, and Yes or No sets
                // IsWinterApprovedDNR on every selected row.
                if (result == DialogResult.Cancel)
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }
                bool newachecked = result == DialogResult.Yes;
                try
                {
                    foreach (DataGridViewCell cell in cells)
                    {
                        int row_indx = cell.RowIndex;
                        FieldsTab.Data.GridDataSource[row_indx].IsWinterApprovedDNR = newachecked;
                    }
                }
                catch (Exception ex)
                {
                    multiEditText = ex.Message;
                }
            }
            else if (n_col == FieldSoilSymbol.Index || n_col == FieldSoilSymbolAg.Index)
            {
                // Soil symbols are looked up per county, so the distinct non-blank counties of the
                // selected rows are gathered first and exactly one is required.
                List<string> Counties = new List<string>();
                foreach (DataGridViewCell cell in cells)
                {
                    int i = cell.RowIndex;
                    string c = FieldsTab.Data.GridDataSource[i].County.Trim();
                    if (!string.IsNullOrWhiteSpace(c))
                        if (Counties.IndexOf(c) < 0)
                            Counties.Add(c);
                }
                // For example, rows from two counties give a count of 2 and the second check stops
                // the edit, while rows with only blank counties give 0 and stop it here.
                if (Counties.Count < 1)
                {
                    ReSelectCells(control, row_list, cells, true);
                    MessageBox.Show("You must select the county for the selected fields to multi-edit " + sname);
                    return (success);
                }
                if (Counties.Count > 1)
                {
                    ReSelectCells(control, row_list, cells, true);
                    MessageBox.Show("You must select fields from only one county to multi-edit " + sname);
                    return (success);
                }
                n_col = columnIndex;
                if (n_col < 0)
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }
                // The value "WI" is passed as the first argument of both lookups below.
                string year = "WI";
                string county = Counties[0];
                // The user picks one symbol from the symbols listed for that county; closing the
                // dialog without OK restores the selection and changes nothing.
                List<string> symbol_list = SnapPlus.GetLookup.Data.fillR2SoilSymbolList(year, county);
                DialogComboBox Dialog = new DialogComboBox("Set field soil symbol", "Select symbol name", symbol_list);
                if (!(Dialog.ShowDialog(this) == DialogResult.OK))
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }
                theValue = Dialog.getResult();
                Dialog.Dispose();

                // The series list for the chosen symbol decides the series name: none leaves it
                // empty, one is taken as is, and several open a second dialog in which cancel
                // keeps the first entry.
                List<string> series_list = SnapPlus.GetLookup.Data.fillR2SoilNameList(year, county, theValue);
                string series_name = "";
                if (series_list.Count > 0)
                {
                    series_name = series_list[0];
                    if (series_list.Count > 1)
                    {
                        DialogComboBox d = new DialogComboBox("Set field soil series", "Select series name", series_list);
                        if (d.ShowDialog(this) == DialogResult.OK)
                            series_name = d.getResult();
                        d.Dispose();
                    }
                }

                try
                {
                    // Every selected row gets the same symbol and series, since all of them were
                    // checked to lie in the one county.
                    foreach (DataGridViewCell cell in cells)
                    {
                        int row_indx = cell.RowIndex;
                        if (n_col == FieldSoilSymbol.Index)
                        {
                            // setPreviousValues is called before SetR2SlopeAndLength changes the
                            // row.
                            FieldsTab.Data.setPreviousValues(row_indx);
                            FieldsTab.Data.SetR2SlopeAndLength(row_indx, theValue);
                            FieldsTab.Data.GridDataSource[row_indx].SoilSeries = series_name;
                            // The series choices are loaded into the column just right of the soil
                            // symbol column, for this row only.
                            loadSoilSeriesNameItems(county, theValue, (n_col + 1), row_indx);

                            Fields fld = FieldsTab.Data.GridDataSource[row_indx];
                            // Field restrictions are recalculated after the symbol, slope and
                            // series have all been set, so they see the new values.
                            FieldsTab.Data.UpdateFieldRestrictions(row_indx);

                            // A blank agricultural symbol is filled from the main symbol, with its
                            // series list loaded three columns right of the soil symbol column; an
                            // existing agricultural symbol is kept.
                            if (string.IsNullOrWhiteSpace(FieldsTab.Data.GridDataSource[row_indx].SoilSymbolAg))
                            {
                                FieldsTab.Data.GridDataSource[row_indx].SoilSymbolAg = theValue;
                                FieldsTab.Data.GridDataSource[row_indx].SoilSeriesAg = series_name;
                                loadSoilSeriesNameItems(county, theValue, (n_col + 3), row_indx);
                                // SoilSeriesAg is written both before and after the series list is
                                // loaded for the row.
                                FieldsTab.Data.GridDataSource[row_indx].SoilSeriesAg = series_name;
                            }
                        }
                        else if (n_col == FieldSoilSymbolAg.Index)
                        {
                            // Editing the agricultural symbol touches only the agricultural pair
                            // and its series column, leaving the main symbol alone.
                            FieldsTab.Data.GridDataSource[row_indx].SoilSymbolAg = theValue;
                            FieldsTab.Data.GridDataSource[row_indx].SoilSeriesAg = series_name;
                            loadSoilSeriesNameItems(county, theValue, (n_col + 1), row_indx);
                            FieldsTab.Data.GridDataSource[row_indx].SoilSeriesAg = series_name;
                            FieldsTab.Data.UpdateFieldRestrictions(row_indx);
                        }
                    }
                }
                catch (Exception ex)
                {
                    multiEditText = ex.Message;
                }
            }
            else if (n_col == FieldSubFarm.Index)
            {
                // Unlike the first check, only "Show all fields." is left out here, so "..." stays
                // in the choices and one entry or fewer means no real subfarm exists.
                List<string> Fnames = new List<string>();
                for (int n = 0; n < FieldSubFarm.Items.Count; n++)
                {
                    string subFarmName = FieldSubFarm.Items[n].ToString();
                    if (!subFarmName.Equals("Show all fields."))
                        Fnames.Add(subFarmName);
                }
                if (Fnames.Count <= 1)
                {
                    MessageBox.Show("Sub Farms are managed from the Subfarm Tab");
                }
                else
                {
                    DialogComboBox Dialog = new DialogComboBox("Set field subfarm", "Select subfarm", Fnames);
                    if (!(Dialog.ShowDialog(this) == DialogResult.OK))
                    {
                        ReSelectCells(control, row_list, cells, true);
                        return (success);
                    }
                    theValue = Dialog.getResult();
                    Dialog.Dispose();
                    try
                    {
                        // This branch walks row_list rather than the cell list, and writes each
                        // row to the database right away through SetFieldSubfarmName instead of
                        // through the save step below.
                        foreach (int row_indx in row_list)
                        {
                            FieldsTab.Data.GridDataSource[row_indx].subFarmName = theValue;
                            SnapPlus.UpdateData.Data.SetFieldSubfarmName(FieldsTab.Data.GridDataSource[row_indx], theValue);
                        }
                    }
                    catch (Exception ex)
                    {
                        multiEditText = ex.Message;
                    }
                }
            }
            else if (n_col == FieldFsaTract.Index)
            {
                // The text entered is trimmed and set as the FSA tract on every selected row, and
                // an empty entry is stored as an empty string.
                DialogInputBox Dialog = new DialogInputBox("Enter Fsa Tract #", "");
                if (!(Dialog.ShowDialog(this) == DialogResult.OK))
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }
                theValue = Dialog.TheText.Trim();
                Dialog.Dispose();
                try
                {
                    foreach (DataGridViewCell cell in cells)
                    {
                        int row_indx = cell.RowIndex;
                        FieldsTab.Data.GridDataSource[row_indx].FsaTract = theValue;
                    }
                }
                catch (Exception ex)
                {
                    multiEditText = ex.Message;
                }
            }
            else if (n_col == FieldFsaField.Index)
            {
                // The same pattern as the tract: a trimmed text value, blank allowed, written to
                // every selected row.
                DialogInputBox Dialog = new DialogInputBox("Enter Fsa Field", "");
                if (!(Dialog.ShowDialog(this) == DialogResult.OK))
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }
                theValue = Dialog.TheText.Trim();
                Dialog.Dispose();
                try
                {
                    foreach (DataGridViewCell cell in cells)
                    {
                        int row_indx = cell.RowIndex;
                        FieldsTab.Data.GridDataSource[row_indx].FsaField = theValue;
                    }
                }
                catch (Exception ex)
                {
                    multiEditText = ex.Message;
                }
            }
            else if (n_col == FieldCounty.Index)
            {
                // gCounty holds the distinct non-blank counties already on the selected rows.
                List<string> gCounty = new List<string>();
                foreach (DataGridViewCell cell in cells)
                {
                    int row_indx = cell.RowIndex;
                    string c = FieldsTab.Data.GridDataSource[row_indx].County.Trim();
                    if (!string.IsNullOrWhiteSpace(c))
                        if (gCounty.IndexOf(c) < 0)
                            gCounty.Add(c);
                }
                // The choices start from the Farms-tab counties with duplicates removed, and the
                // rows' own counties are then added, so no existing value disappears from the
                // list.
                List<string> county = new List<string>();
                foreach (string c in FarmsTab.Data.SelectedCountyNames)
                    if (county.IndexOf(c) < 0)
                        county.Add(c);
                if (county.Count < 1)
                {
                    MessageBox.Show("No counties are selected on the Farms-Tab");
                    ReSelectCells(control, row_list, cells, true);
                    return (success);

                }
                foreach (string c in gCounty)
                    if (county.IndexOf(c) < 0)
                        county.Add(c);
                // When the only Farms-tab county is the very county all selected rows already
                // have, there is nothing else to pick; e.g. Farms tab {A} with every row in A
                // stops here.
                if (county.Count == 1 && gCounty.Count == 1)
                {
                    if (county[0].Equals(gCounty[0]))
                    {
                        MessageBox.Show("No other counties are defined on the Farms-Tab");
                        ReSelectCells(control, row_list, cells, true);
                        return (success);
                    }
                }

                DialogComboBox Dialog = new DialogComboBox("Set field county", "Select county name", county);
                if (!(Dialog.ShowDialog(this) == DialogResult.OK))
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }
                theValue = Dialog.getResult();
                Dialog.Dispose();


                // Rows that already have the chosen county keep their soil symbols and series;
                // only rows that really change county have all four soil values cleared.
                foreach (DataGridViewCell cell in cells)
                {
                    int row_indx = cell.RowIndex;
                    if (!FieldsTab.Data.GridDataSource[row_indx].County.Equals(theValue))
                    {
                        // only reset data if the county has actively changed
                        FieldsTab.Data.GridDataSource[row_indx].County = theValue;
                        FieldsTab.Data.GridDataSource[row_indx].SoilSymbol = "";
                        FieldsTab.Data.GridDataSource[row_indx].SoilSeries = "";
                        FieldsTab.Data.GridDataSource[row_indx].SoilSymbolAg = "";
                        FieldsTab.Data.GridDataSource[row_indx].SoilSeriesAg = "";
                    }
                }
                // The grid is refreshed so the cleared soil cells show before their lists are
                // reloaded.
                dataGridViewFields.Refresh();
                foreach (DataGridViewCell cell in cells)
                {
                    int row_indx = cell.RowIndex;
                    // Any row with a blank soil symbol, whether just cleared or already blank, has
                    // the symbol and series lists for both soil columns reloaded for the new
                    // county.
                    if (string.IsNullOrWhiteSpace(FieldsTab.Data.GridDataSource[row_indx].SoilSymbol))
                    {
                        // only reset spil types if the soil symbol has been reset
                        n_col = FieldSoilSymbol.Index;
                        loadSoilMapSymbolItems(n_col, row_indx);
                        loadSoilSeriesNameItems(theValue, "", n_col + 1, row_indx);

                        n_col = FieldSoilSymbolAg.Index;
                        loadSoilMapSymbolItems(n_col, row_indx);
                        loadSoilSeriesNameItems(theValue, "", n_col + 1, row_indx);
                    }
                }
                // n_col is set back to the county column so the save step below queues the county
                // and both soil symbols.
                n_col = columnIndex;
                dataGridViewFields.Refresh();
            }
            else if (n_col == FieldSlope.Index)
            {
                int decimalplaces = 1;
                // The slope dialog allows 0.1 to 50 with one decimal, and the result is rounded
                // away from zero, e.g. 3.25 becomes 3.3.
                DialogNumericUpDown Dialog = new DialogNumericUpDown("Set field slope (%)", "Enter", 0.1, 50, 0, decimalplaces);
                if (!(Dialog.ShowDialog(this) == DialogResult.OK))
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }
                dValue = Dialog.getDoubleResult();
                dValue = Math.Round(dValue, decimalplaces, MidpointRounding.AwayFromZero);
                Dialog.Dispose();
                try
                {
                    foreach (DataGridViewCell cell in cells)
                    {
                        int row_indx = cell.RowIndex;
                        FieldsTab.Data.GridDataSource[row_indx].Slope = dValue;
                        // Restrictions depend on slope, so each row is recalculated right after
                        // its slope changes.
                        FieldsTab.Data.UpdateFieldRestrictions(row_indx);
                    }
                }
                catch (Exception ex)
                {
                    multiEditText = ex.Message;
                }
            }
            else if (n_col == FieldSlopeLength.Index)
            {
                int decimalplaces = 0;
                // Slope length allows 0 to 10000 with no decimals, and the value is stored without
                // a Math.Round call.
                DialogNumericUpDown Dialog = new DialogNumericUpDown("Set slope length", "Enter", 0, 10000, 0, decimalplaces);
                if (!(Dialog.ShowDialog(this) == DialogResult.OK))
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }
                dValue = Dialog.getDoubleResult();
                Dialog.Dispose();
                try
                {
                    foreach (DataGridViewCell cell in cells)
                    {
                        int row_indx = cell.RowIndex;
                        FieldsTab.Data.GridDataSource[row_indx].SlopeLength = dValue;
                    }
                }
                catch (Exception ex)
                {
                    multiEditText = ex.Message;
                }
            }
            else if (n_col == FieldSlopeToWater.Index)
            {
                // The choices are the keys of the below-field slope-to-water list, and the chosen
                // key text is stored on every row.
                List<string> slope_to_water_list = SnapPlus.Utility.Lists.Data.GetKeyList(SnapPlus.Utility.Lists.Data.BelowFieldSlopeToWater);
                DialogComboBox Dialog = new DialogComboBox("Set field slope (%) to water", "Select", slope_to_water_list);
                if (!(Dialog.ShowDialog(this) == DialogResult.OK))
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }

                theValue = Dialog.getResult();
                Dialog.Dispose();
                try
                {
                    foreach (DataGridViewCell cell in cells)
                    {
                        int row_indx = cell.RowIndex;
                        FieldsTab.Data.GridDataSource[row_indx].SlopeToWater = theValue;
                    }
                }
                catch (Exception ex)
                {
                    multiEditText = ex.Message;
                }
            }
            else if (n_col == FieldSlopeLengthToWater.Index)
            {
                // The choices are the keys of the distance-to-perennial-water list.
                List<string> slope_to_water_list = SnapPlus.Utility.Lists.Data.GetKeyList(SnapPlus.Utility.Lists.Data.DistanceToPerennialWater);
                DialogComboBox Dialog = new DialogComboBox("Set slope length to water", "Select", slope_to_water_list);
                if (!(Dialog.ShowDialog(this) == DialogResult.OK))
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }

                theValue = Dialog.getResult();
                Dialog.Dispose();
                try
                {
                    foreach (DataGridViewCell cell in cells)
                    {
                        int row_indx = cell.RowIndex;
                        FieldsTab.Data.GridDataSource[row_indx].SlopeLengthToWater = theValue;

                        // we don't want to perturb the text by updating it from the value
                        // -- that would give 260 for 250, or 1500 for 1400
                        UpdateSlopeLengthToWater(row_indx, theValue);
                    }
                }
                catch (Exception ex)
                {
                    multiEditText = ex.Message;
                }
            }
            else if (n_col == FieldDrainage.Index)
            {
                // Drainage is kept as an integer: Yes stores 1, No stores 0, and Cancel changes
                // nothing.
                DialogResult result = MessageBox.Show("Selected fields have Artificial Drainage?", "Set Artificial Drainage", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }
                int newachecked = result.Equals(DialogResult.Yes) ? 1 : 0;
                try
                {
                    foreach (DataGridViewCell cell in cells)
                    {
                        int row_indx = cell.RowIndex;
                        FieldsTab.Data.GridDataSource[row_indx].ArtificalDrainage = newachecked;
                        // Plans are updated per row because drainage is stored on the field they
                        // read from.
                        FieldsTab.Data.UpdateFieldPlans(row_indx);
                    }
                }
                catch (Exception ex)
                {
                    multiEditText = ex.Message;
                }
            }
            else if (n_col == FieldVerified.Index)
            {
                // The verified column maps onto IsLocked; the prompt spells out which button sets
                // which state.
                String s = "Set all records to:\r\n";
                s += "\tYes - Verified\r\n";
                s += "\tNo  - Not verified\r\n";
                s += "\tCancel - No action";
                DialogResult result = MessageBox.Show(s, "Set field data verification", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }
                bool newachecked = result == DialogResult.Yes;
                try
                {
                    foreach (DataGridViewCell cell in cells)
                    {
                        int row_indx = cell.RowIndex;
                        FieldsTab.Data.GridDataSource[row_indx].IsLocked = newachecked;
                    }
                }
                catch (Exception ex)
                {
                    multiEditText = ex.Message;
                }
            }
            else if (n_col == FieldNotes.Index)
            {
                // Notes are replaced, not appended: every selected row gets the same trimmed text.
                DialogInputBox Dialog = new DialogInputBox("Enter Field Notes", "");
                if (!(Dialog.ShowDialog(this) == DialogResult.OK))
                {
                    ReSelectCells(control, row_list, cells, true);
                    return (success);
                }
                theValue = Dialog.TheText.Trim();
                Dialog.Dispose();
                try
                {
                    foreach (DataGridViewCell cell in cells)
                    {
                        int row_indx = cell.RowIndex;
                        FieldsTab.Data.GridDataSource[row_indx].Notes = theValue;
                    }
                }
                catch (Exception ex)
                {
                    multiEditText = ex.Message;
                }
            }
            else if (Log.Verbosity >= 2)
            {
                // Acres can be multi-edited only when verbosity is at least 2; otherwise the acres
                // column was already refused at the start of the method.
                if (n_col == FieldAcres.Index)
                {
                    int decimalplaces = 2;
                    // The dialog allows 0.25 to 1000 acres, and the result is rounded to two
                    // decimals away from zero, e.g. 10.125 becomes 10.13.
                    DialogNumericUpDown Dialog = new DialogNumericUpDown("Set field acres", "Enter", 0.25, 1000.0, 1, decimalplaces);
                    if (!(Dialog.ShowDialog(this) == DialogResult.OK))
                    {
                        ReSelectCells(control, row_list, cells, true);
                        return (success);
                    }
                    dValue = Dialog.getDoubleResult();
                    dValue = Math.Round(dValue, decimalplaces, MidpointRounding.AwayFromZero);
                    Dialog.Dispose();
                    // A result of 0 or less writes nothing and skips updateAcres.
                    if (dValue > 0)
                    {
                        try
                        {
                            foreach (DataGridViewCell cell in cells)
                            {
                                int row_indx = cell.RowIndex;
                                // Only rows whose acres differ from the new value go into sf_list,
                                // so rows already at that value get no rate recalculation.
                                if (!FieldsTab.Data.GridDataSource[row_indx].Acres.Equals(dValue))
                                    sf_list.Add(FieldsTab.Data.GridDataSource[row_indx]);
                                FieldsTab.Data.GridDataSource[row_indx].Acres = dValue;
                            }
                        }
                        catch (Exception ex)
                        {
                            multiEditText = ex.Message;
                        }
                        // updateAcres runs once after the loop, even if the loop stopped early
                        // with an exception.
                        updateAcres(); // update tab page to include change
                    }
                }
            }
            else
            {
                // Columns without a branch of their own end here; the selection is still restored
                // and the save step queues nothing for them.
                MessageBox.Show(control.Columns[n_col].HeaderText + " is not a multi-edit column.");
            }

            // revert values
            ReSelectCells(control, row_list, cells, true);
            try
            {
                // Restoring the starting cell can throw; that is logged and false is returned
                // before anything is queued for saving, though grid values already changed stay
                // changed.
                control.CurrentCell = startingCell;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UserControlFields::multiEdit()", Log.Error);
                return (false);
            }

            // Any exception message captured by a branch turns the result to false and is logged
            // with the column header.
            if (multiEditText.Length > 0) success = false;
            if (!success)
            {
                Log.WriteEntry(control.Columns[n_col].HeaderText + " - " + multiEditText, "MultiEdit", Log.Error);
            }

            // set database

            List<Fields> fld_list = new List<Fields>();
            // Each selected row gets a fresh Fields record holding its ID and only the property of
            // the edited column, which is passed to AddToChangedFields.
            foreach (DataGridViewCell cell in cells)
            {
                int row_indx = cell.RowIndex;
                // Cells whose row index has no entry in GridDataSource are skipped.
                if (row_indx >= FieldsTab.Data.GridDataSource.Count)
                    continue;

                Fields fld = new Fields();
                //make record with changed properties - record will be copied so work for any columns
                //advanced option not included, assume advanced is updated by the first three (fielAcres, solSymbol, FieldSlope)
                fld.ID = FieldsTab.Data.GridDataSource[row_indx].ID;
                // A county change carries the county and both soil symbols, because the county
                // branch may have cleared those symbols.
                if (n_col == FieldCounty.Index)
                {
                    fld.County = FieldsTab.Data.GridDataSource[row_indx].County;
                    fld.SoilSymbol = FieldsTab.Data.GridDataSource[row_indx].SoilSymbol;
                    fld.SoilSymbolAg = FieldsTab.Data.GridDataSource[row_indx].SoilSymbolAg;
                }
                else if (n_col == FieldIsActive.Index)
                    fld.ID = Guid.Empty; // we don't need to save it - the plans will
                else if (n_col == FieldIsApproved.Index)
                    fld.ID = Guid.Empty; // we don't need to save it - the plans will
                else if (n_col == FieldAcres.Index)
                    fld.Acres = FieldsTab.Data.GridDataSource[row_indx].Acres;
                else if (n_col == FieldSoilSymbol.Index)
                    fld.SoilSymbol = FieldsTab.Data.GridDataSource[row_indx].SoilSymbol;
                else if (n_col == FieldSoilSymbolAg.Index)
                    fld.SoilSymbolAg = FieldsTab.Data.GridDataSource[row_indx].SoilSymbolAg;
                else if (n_col == FieldSlope.Index)
                    fld.Slope = FieldsTab.Data.GridDataSource[row_indx].Slope;
                else if (n_col == FieldSlopeLength.Index)
                    fld.SlopeLength = FieldsTab.Data.GridDataSource[row_indx].SlopeLength;
                else if (n_col == FieldSlopeToWater.Index)
                    fld.SlopeToWater = FieldsTab.Data.GridDataSource[row_indx].SlopeToWater;
                else if (n_col == FieldSlopeLengthToWater.Index)
                    fld.SlopeLengthToWater = FieldsTab.Data.GridDataSource[row_indx].SlopeLengthToWater;
                else if (n_col == FieldDrainage.Index)
                    fld.ArtificalDrainage = FieldsTab.Data.GridDataSource[row_indx].ArtificalDrainage;
                else if (n_col == FieldNotes.Index)
                    fld.Notes = FieldsTab.Data.GridDataSource[row_indx].Notes;
                else
                    fld.ID = Guid.Empty;

                // An empty ID marks a column that is not queued here; other rows are queued once
                // as changed fields, and their full grid records are added to fld_list once per
                // ID.
                if (fld.ID != Guid.Empty)
                {
                    FieldsTab.Data.AddToChangedFields(fld);
                    Fields f = FieldsTab.Data.GridDataSource[row_indx];
                    if (fld_list.FindIndex(x => x.ID.Equals(f.ID)) < 0)
                        fld_list.Add(f); // now set database items
                }
            }


            // All full records collected above are passed together to UpdateSnapMapField in one
            // call.
            SnapPlus.UpdateData.Data.UpdateSnapMapField(fld_list);

            // force action - we may have edited the soil symbol manually
            if (columnIndex.Equals(FieldSoilSymbol.Index))
                loadSoilMUCells();

            // For an acres edit, SetCalculatedRate runs for each field whose acres really changed,
            // after those fields were queued for saving.
            if (n_col.Equals(FieldAcres.Index))
            {
                foreach (Fields f in sf_list)
                {
                    SnapPlus.UpdateData.Data.SetCalculatedRate(f);
                }
            }

            // Returns the success flag, which is true unless an early check failed or a per-row
            // update threw.
            return (success);
        }


        #endregion
    }
}
