using SnapPlus.DejaDAL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using localSyslog = SnapPlus.Logging.Syslog;
using localHelpTopics = SnapPlus.Utility.HelpTopics;
using locallists = SnapPlus.Utility.Lists;
using localGetData = SnapPlus.GetData;
using localGetLookup = SnapPlus.GetLookup;
using localSave = SnapPlus.DataAccess;
using localGridControl = SnapPlus.Utility.GridControl;
using localControlsUtility = SnapPlus.Utility.Controls;
using localReferences = SnapPlus.Utility.References;
using localClasses = SnapPlus.Utility.Classes;

namespace SnapPlusV2.Tabs
{
	public partial class UserControlField : System.Windows.Forms.UserControl
	{
		#region /*  Public / Private Functions */

		private void ReSelectCells(DataGridView control, List<int> theRows, List<DataGridViewCell> theCells, bool state)
		{
			// sets the selection state of the given rows and cells
			foreach (int j in theRows) {
				// Negative row indexes, such as a header row, are skipped.
				if (j >= 0) {
					// select any cells within the row
					foreach (DataGridViewCell cc in control.Rows[j].Cells)
						if (cc.ColumnIndex >= 0)
							cc.Selected = state; 

					// select the specific row
					control.Rows[j].Selected = state;
				} // row index 'j' is valid
			}

			foreach (DataGridViewCell cell in theCells) {
				if (cell.RowIndex >= 0 && cell.ColumnIndex >= 0)
				{
					cell.Selected = state;
				}

			}
		}

		private bool UpdateCountySoilComboBoxes(int rr, string value)
		{
			DataGridView control = dataGridViewFields;
			bool result = false;
			if (rr < 0 || rr >= control.RowCount)
				return result;
			if (rr >= FieldsTab.Data.GridDataSource.Count)
				return result;

			int col = -1;
			// disable the dirtycell handling until this method exits
			if (FieldsTab.Data.DisableDirtyCell)
				return result;
			// The guard flag is set before any cell replacement so cell-change events raised while
			// the soil cells are rebuilt do not re-enter this logic; it is only cleared at the
			// end, so an exception part way through leaves dirty-cell handling off.
			FieldsTab.Data.DisableDirtyCell = true;

			List<string> soils = FieldsTab.Data.GetCountySoilSymbols(value);
			string oldCounty = FieldsTab.Data.PreviousFieldCounty;
			string st = FieldsTab.Data.GridDataSource[rr].StateAbbr;
			string su = FieldsTab.Data.GridDataSource[rr].SoilSymbol;
			string sn = FieldsTab.Data.GridDataSource[rr].SoilSeries;
			// Defaults are looked up with the previous county before PreviousFieldCounty is
			// overwritten, so the slope comparison below tests against the default of the soil the
			// field had, not the new county's.
			double deflt_slope = localGetLookup.Data.getR2SoilSlope(st, oldCounty, su, sn);
			double dfltSlopeLen = localGetLookup.Data.getR2SoilSlopeLength(st, oldCounty, su, sn);
			FieldsTab.Data.PreviousFieldCounty = value;
			DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();

			foreach (string soil in soils)
				cell.Items.Add(soil);
			// Soil symbol cells are rebuilt as combo boxes holding only the new county's symbols,
			// and the bound values are blanked so no symbol from the old county survives.
			col = control.Columns["FieldSoilSymbol"].Index;
			localGridControl.ReplaceCell(control.Rows[rr], col, cell);
			FieldsTab.Data.GridDataSource[rr].SoilSymbol = "";
			cell = new DataGridViewComboBoxCell();
			localGridControl.SetComboBoxCell(ref cell);
			foreach (string soil in soils)
				cell.Items.Add(soil);
			col = control.Columns["FieldSoilSymbolAg"].Index;
			localGridControl.ReplaceCell(control.Rows[rr], col, cell);
			FieldsTab.Data.GridDataSource[rr].SoilSymbolAg = "";
			DataGridViewTextBoxCell tCell = new DataGridViewTextBoxCell();
			col = control.Columns["FieldSoilSeries"].Index;
			localGridControl.ReplaceCell(control.Rows[rr], col, tCell);
			FieldsTab.Data.GridDataSource[rr].SoilSeries = "";
			tCell = new DataGridViewTextBoxCell();
			col = control.Columns["FieldSoilSeriesAg"].Index;
			localGridControl.ReplaceCell(control.Rows[rr], col, tCell);
			FieldsTab.Data.GridDataSource[rr].SoilSeriesAg = "";
			// Clearing the N restriction before UpdateFieldRestrictions keeps a restriction tied
			// to the old soil symbol from being carried forward.
			FieldsTab.Data.CurrentFieldRestrictions.NRestriction = "";
			FieldsTab.Data.CurrentFieldRestrictions.NRestrictionSoilSymbol = "";
			FieldsTab.Data.UpdateFieldRestrictions(rr, FieldsTab.Data.CurrentFieldRestrictions);
			// A slope still equal to the old soil's default is treated as untouched and reset to
			// 0.1; a user-entered slope is kept across the county change.
			if (FieldsTab.Data.GridDataSource[rr].Slope.Equals(deflt_slope))
				FieldsTab.Data.GridDataSource[rr].Slope = 0.1;
			// Same rule for slope length: only a value matching the old default is reset, here to
			// 1.
			if (FieldsTab.Data.GridDataSource[rr].SlopeLength.Equals(dfltSlopeLen))
				FieldsTab.Data.GridDataSource[rr].SlopeLength = 1;
			// set the dirty cell state back to nothing changed
			FieldsTab.Data.DisableDirtyCell = false;
			return result;
		}
		private bool UpdateSlopeLengthToWater(int rr, string value)
		{
			DataGridView control = dataGridViewFields;
			bool result = false;
			if (rr < 0 || rr >= control.RowCount)
				return result;
			if (locallists.Data.DistanceToPerennialWater.ContainsKey(value)) {
				FieldsTab.Data.SetFieldSWQMA(value);
				FieldsTab.Data.UpdateFieldRestrictions(rr);
				result = true;
			}
			return result;
		}
		private bool UpdateFieldSoilSeries(int cc, int rr, string value)
		{
			DataGridView control = dataGridViewFields;
			bool result = false;
			if (cc < 0 || rr < 0 || rr >= control.RowCount) {
				return result;
			}
			else if (rr >= FieldsTab.Data.GridDataSource.Count) {
				return result;
			}

			// Returns without touching the flag when another update already holds it, so the
			// nested call does nothing.
			if (FieldsTab.Data.DisableDirtyCell)
				return result;

			if (cc != FieldSoilSymbol.Index && cc != FieldSoilSymbolAg.Index && cc != FieldSoilSeries.Index && cc != FieldSoilSeriesAg.Index) {
				return result;
			}
			// disable the dirtycell handling until this method exits
			FieldsTab.Data.DisableDirtyCell = true;
			string county = FieldsTab.Data.GridDataSource[rr].County;
			string state = FieldsTab.Data.GridDataSource[rr].StateAbbr;
			string symbol = value; // required if cc = FieldSoilSymbol or ag.ordinal - where symbol is populated from grid, if cc = FieldSoilSeries then symbol is populated from model.data
			string series = value;
			if (cc == FieldSoilSymbol.Index || cc == FieldSoilSeries.Index) {
				// event was a change to the soil 
				if (cc == FieldSoilSymbol.Index) {
					series = FieldsTab.Data.GridDataSource[rr].SoilSeries;
					// use highest ErosionSensitivity. We could find the top most series for the symbol
					List<SnapPlus.LookupDAL.SoilsData_R2Soils> seriesList = localGetLookup.Data.getR2Soils(state, county, symbol).OrderByDescending(o => o.ErosionSensitivity).ToList();
					if (seriesList.Count == 0) {
						localSyslog.Log.WriteEntry(String.Format("{0}, {1}", county, symbol), "No Soil Names found", localSyslog.Log.Warning);
					}
					else if (seriesList.Find(f => f.SeriesName.Equals(series)) == null) {
						series = seriesList[0].SeriesName;
						FieldsTab.Data.GridDataSource[rr].SoilSeries = series;
					}
				} else
					symbol = FieldsTab.Data.GridDataSource[rr].SoilSymbol;
				double deflt_slope = localGetLookup.Data.getR2SoilSlope(state, county, symbol, series);
				double dfltSlopeLen = localGetLookup.Data.getR2SoilSlopeLength(state, county, symbol, series);
				if (cc == FieldSoilSeries.Index) {
					// The default flags are recomputed only when the series actually changed,
					// comparing the current slope with the default of the previous series; slopes
					// at or under 0.1 or lengths under 1 count as defaults.
					if (!series.Equals(FieldsTab.Data.PreviousFieldSoilSeries)) {
						double OldDefalt_slope = localGetLookup.Data.getR2SoilSlope(state, county, symbol, FieldsTab.Data.PreviousFieldSoilSeries);
						FieldsTab.Data.GridDataSource[rr].IsDefaultSlope = FieldsTab.Data.GridDataSource[rr].Slope.Equals(OldDefalt_slope);
						double OldDfltSlopeLen = localGetLookup.Data.getR2SoilSlopeLength(state, county, symbol, FieldsTab.Data.PreviousFieldSoilSeries);
						FieldsTab.Data.GridDataSource[rr].IsDefaultSlopeLength = FieldsTab.Data.GridDataSource[rr].SlopeLength.Equals(OldDfltSlopeLen);
						if (FieldsTab.Data.GridDataSource[rr].Slope <= 0.1)
							FieldsTab.Data.GridDataSource[rr].IsDefaultSlope = true;
						if (FieldsTab.Data.GridDataSource[rr].SlopeLength < 1)
							FieldsTab.Data.GridDataSource[rr].IsDefaultSlopeLength = true;
					}
					FieldsTab.Data.PreviousFieldSoilSeries = series;
				}
				// Locked fields never get their slope or slope length overwritten, even when
				// flagged as default.
				if (FieldsTab.Data.GridDataSource[rr].IsLocked == false) {
					// populate the slope, slope len if these fields are set to update
					if (FieldsTab.Data.GridDataSource[rr].IsDefaultSlope)
						FieldsTab.Data.GridDataSource[rr].Slope = deflt_slope;
					if (FieldsTab.Data.GridDataSource[rr].IsDefaultSlopeLength)
						FieldsTab.Data.GridDataSource[rr].SlopeLength = dfltSlopeLen;
				}
			} else {
				// event was a change to the agricultural soil
				if (cc == FieldSoilSymbolAg.Index)
					series = FieldsTab.Data.GridDataSource[rr].SoilSeriesAg;
				else if (cc == FieldSoilSeriesAg.Index)
					symbol = FieldsTab.Data.GridDataSource[rr].SoilSymbolAg;
			}
			// restrictions need to be evaluated whenever the repeating soil event fires
			List<string> rs = localGetLookup.Data.fillR2SoilNameList(state, county, symbol);
			// A symbol change redraws its paired series column; a series change redraws its own
			// column.
			int idx = cc;
			if (cc == FieldSoilSymbol.Index)
				idx = FieldSoilSeries.Index; else if (cc == FieldSoilSymbolAg.Index)
				idx = FieldSoilSeriesAg.Index;
			// Zero or one name, or two identical names, means there is nothing to choose, so the
			// series cell becomes a read-only text cell; with zero names the series is blank.
			if (rs.Count <= 1 || rs.Count == 2 && rs[0].Equals(rs[1])) {
				// reset the series back to the first one in the list since one may not be defined
				if (rs.Count > 0)
					series = rs[0];
				else
					series = "";
				DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
				localGridControl.ReplaceCell(control.Rows[rr], idx, cell);
				control.Rows[rr].Cells[idx].Value = series;
				control.Rows[rr].Cells[idx].ReadOnly = true;
				// see if we want to initially populate a default for AgSoil
				if (cc == FieldSoilSeries.Index && FieldsTab.Data.GridDataSource[rr].SoilSeriesAg.Equals("")) {
					// earlier code depends on SoilSeriesAg being blank here otherwise the symbol and name will not populate
					try {
						DataGridViewTextBoxCell agCell = new DataGridViewTextBoxCell();
						agCell.Value = cell.Value;
						localGridControl.ReplaceCell(control.Rows[rr], FieldSoilSeriesAg.Index, agCell);
						control.Rows[rr].Cells[FieldSoilSeriesAg.Index].Value = series;
						control.Rows[rr].Cells[FieldSoilSeriesAg.Index].ReadOnly = true;
						FieldsTab.Data.GridDataSource[rr].SoilSeriesAg = series;
						string str = string.Format("Field: {0} missing SoilSeriesAg set to '{1}'", FieldsTab.Data.GridDataSource[rr].Name, series);
						localSyslog.Log.WriteEntry(str, className + "UpdateFieldSoilSeries()", localSyslog.Log.Info);
					} catch (Exception ex) {
						localSyslog.Log.WriteEntry(ex.Message, className + "UpdateFieldSoilSeries()", localSyslog.Log.Error);
					}
				}
				result = true;
			} else {
				//  the current symbol has more than a single series to populate, set the column to a comboBoxColumn and populate the list
				if (cc == FieldSoilSymbol.Index)
					FieldsTab.Data.GridDataSource[rr].SoilSeries = "";
				else if (cc == FieldSoilSymbolAg.Index)
					FieldsTab.Data.GridDataSource[rr].SoilSeriesAg = "";
				DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
				localGridControl.SetComboBoxCell(ref cell);
				foreach (string s in rs)
					cell.Items.Add(s);
				cell.AutoComplete = false;
				cell.MaxDropDownItems = 5;
				// A series not present in the new list is cleared so the combo box is never given
				// a value outside its items.
				int idx2 = rs.IndexOf(series);
				if (idx2 < 0)
					series = "";
				localGridControl.ReplaceCell(control.Rows[rr], idx, cell);
				control.Rows[rr].Cells[idx].Value = series;
				control.Rows[rr].Cells[idx].ReadOnly = false;
				// see if we want to initially populate a default for AgSoil
				if (cc == FieldSoilSymbol.Index && FieldsTab.Data.GridDataSource[rr].SoilSymbolAg.Equals("")) {
					// earlier code depends of SoilSeriesAg being blank here otherwise the symbol and name will not popula
					control.Rows[rr].Cells[FieldSoilSymbolAg.Index].Value = symbol;
					DataGridViewComboBoxCell agCell = new DataGridViewComboBoxCell();
					localGridControl.SetComboBoxCell(ref agCell);
					foreach (string s in rs)
						agCell.Items.Add(s);
					agCell.AutoComplete = false;
					agCell.MaxDropDownItems = 5;
					localGridControl.ReplaceCell(control.Rows[rr], FieldSoilSeriesAg.Index, agCell);
					control.Rows[rr].Cells[FieldSoilSeriesAg.Index].Value = series;
					control.Rows[rr].Cells[FieldSoilSeriesAg.Index].ReadOnly = false;
				}
				result = true;
			}
			if (cc == FieldSoilSeries.Index) {
				FieldsTab.Data.GridDataSource[rr].SoilSeries = series;
				// The ag series is copied only when it is blank and both symbols match, so a
				// different ag soil keeps its own series.
				if (string.IsNullOrWhiteSpace(FieldsTab.Data.GridDataSource[rr].SoilSeriesAg) && FieldsTab.Data.GridDataSource[rr].SoilSymbol.Equals(FieldsTab.Data.GridDataSource[rr].SoilSymbolAg)) {
					FieldsTab.Data.GridDataSource[rr].SoilSeriesAg = series;
					string str2 = string.Format("Field: {0} missing SoilSeriesAg set to '{1}'", FieldsTab.Data.GridDataSource[rr].Name, series);
					localSyslog.Log.WriteEntry(str2, className + "UpdateFieldSoilSeries()", localSyslog.Log.Info);
				}
			} else if (cc == FieldSoilSeriesAg.Index)
				FieldsTab.Data.GridDataSource[rr].SoilSeriesAg = series;
			else if (cc == FieldSoilSymbolAg.Index) {
				FieldsTab.Data.GridDataSource[rr].SoilSeriesAg = series;
				FieldsTab.Data.UpdateFieldRestrictions(rr);
			} else if (cc == FieldSoilSymbol.Index) {
				FieldsTab.Data.GridDataSource[rr].SoilSeries = series;
				FieldsTab.Data.SetR2SlopeAndLength(rr, value);
				FieldsTab.Data.UpdateFieldRestrictions(rr);
			}
			// Every handled soil change is saved immediately, before the dirty-cell flag is
			// released.
			localSave.Data.Save(false);
			control.Refresh();
			// set the dirty cell state back to nothing changed
			FieldsTab.Data.DisableDirtyCell = false;
			result = true;

			return result;
		}

		private string UpdateTextValue(int rr, int cc, string value)
		{
			string result = value;
			//checks if string has any invalud characters
			result = localClasses.ContainsInvalidCharacters(value);
			return result;
		}
		
		#endregion

		#region Events

		private void UserControlField_Load(object sender, System.EventArgs e)
		{
			Init();
			try {
				// We need a handler to handle events that occurs while in the combo pkst, specifically
				// enables entering values in a combobox during edit mode.  First Get the combin, 
				// add the editing control then attache the handlers.
				localGridControl.SetComboBoxColumns(ref dataGridViewFields);
			} catch (Exception ex) {
				localSyslog.Log.WriteEntry(ex.Message, className.Trim() + "_Load()", localSyslog.Log.Error);
            }
			// The sort setting is reset on load to name ascending, so the first VisibleChanged
			// pass restores that order.
			SnapPlusV2.Properties.Settings.Default.FieldSortColumn = FieldNameAlphaNumeric.Name + "," + System.Windows.Forms.SortOrder.Ascending.ToString();

			// clean up the gui
			// lay the ellipse over the control
			buttonEllipse.Parent = dataGridViewFields;
			dataGridViewFields.CellPainting += dataGridViewFields_CellPainting;
		}

		private void dataGridViewFields_CellPainting(System.Object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
		{
			DataGridView grid = sender as DataGridView;
			// either hide the ellipse if the current cell isn't valid
			if (grid.CurrentCell == null || grid.CurrentCell.ColumnIndex != FieldName.Index) {
				buttonEllipse.Visible = false;
			} else {
				// or position and show it at the currentcell location
				if (grid.CurrentCell.RowIndex == e.RowIndex && grid.CurrentCell.ColumnIndex == e.ColumnIndex) {
					int h = grid.CurrentRow.Height;
					buttonEllipse.Top = e.CellBounds.Top + 1;
					buttonEllipse.Left = e.CellBounds.Right - buttonEllipse.Width;
					buttonEllipse.Height = h - 2;
					buttonEllipse.Visible = true;
				}
			}
		}
		private void UserControlField_HelpRequested(System.Object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Page 301 is the fallback topic; the grid and top panel have their own pages.
			string page = "301";
			if (sender == dataGridViewFields)
				page = "114";
			else if (sender == panelFieldsTop)
				page = "332";

			try {
				localHelpTopics.SnapPlusHelp(this, page);
			} catch (Exception ex) {
				localSyslog.Log.WriteEntry(ex.Message, "Help:Topic-" + page, localSyslog.Log.Error);
			}
		}
		
		private void UserControlField_Resize(object sender, System.EventArgs e)
		{
			resizeGrid();
		}

		private void UserControlField_VisibleChanged(object sender, System.EventArgs e)
		{
			//this control has to fire VisibleChanged once per instance, when it fires our
			//payload is executed.
			if (!this.Visible) {
				// nothing to do
			} else if (!controlLoaded) {
				controlLoaded = true;
			} else {
				labelShowInactiveFields.Location = labelHideInactiveFields.Location;
				bool found = FieldsTab.Data.GridDataSource.ToList().Find(f => f.IsActive == false) != null;
				labelHideInactiveFields.Visible = found;
				labelShowInactiveFields.Visible = !labelHideInactiveFields.Visible;
				if (SnapPlus.GetData.Data.isFarmDatabaseActive()) {
					//attempt to try and fix an exception that keeps getting thrown at start up DataGridView control associated with it has not yet been visualized
					//the updateAcres method checks to see if dataGridView is visible before actually changing the acres column.
					updateAcres();
					SnapPlus.DejaDAL.Farms thisFarm = SnapPlus.GetData.Data.getCurrentFarm();
					FieldIsApproved.Visible = thisFarm != null && thisFarm.IsCafo;
					
					
					Guid farm_id = localGetData.Data.getFarmID();
					// The GDD override checkbox is reloaded only when the farm changes; its
					// handler is detached meanwhile so setting Checked does not run the change
					// logic.
					if (lastFarmID != farm_id) {
						SnapPlus.DejaDAL.GDDOverride o = localGetData.Data.getGDDOverride(farm_id);
						checkBoxGDDOverride.CheckedChanged -= checkBoxGDDOverride_CheckedChanged;
						// A stored Override below zero is shown as checked; no stored override
						// shows unchecked.
						checkBoxGDDOverride.Checked = o != null && o.Override < 0;
						checkBoxGDDOverride.CheckedChanged += checkBoxGDDOverride_CheckedChanged;
					}
					// set up our last know state
					lastFarmID = farm_id; lastFieldCount = FieldsTab.Data.GridDataSource.Count;
					// set focus to the fields tab if we are starting up
					ActiveControl = buttonFieldAdd;
					resizeGrid();
					loadCountyItems();
					setGDDOverrideVisibility(false);

					// this code needs to re-sort the grid from where the grid control went when it was loaded. i.e. some field name is highlighted, 
					string[] s = SnapPlusV2.Properties.Settings.Default.FieldSortColumn.Split(',');
					if (s.Length == 2) {
						Guid currFieldID = FieldsTab.Data.CurrentField.ID;
						// Sorting and DisableGridRowEnter stay set while the grid is re-sorted so
						// row-enter handling does not change the current field during the sort.
						FieldsTab.Data.Sorting = true;
						FieldsTab.Data.DisableGridRowEnter = true;
						try {
							string sn = s[0].Trim();
							string so = s[1].Trim();
							int idx = dataGridViewFields.Columns[sn].Index;
							if (idx >= 0) {
								// The column Tag is set to the opposite of the saved order because
								// the simulated header click toggles it, so the click ends in the
								// saved order, e.g. saved Descending, Tag Ascending, click sorts
								// Descending.
								if (so.Equals(System.Windows.Forms.SortOrder.Descending.ToString()))
									dataGridViewFields.Columns[sn].Tag = System.Windows.Forms.SortOrder.Ascending; else
									dataGridViewFields.Columns[sn].Tag = System.Windows.Forms.SortOrder.Descending;
								dataGridViewFields_ColumnHeaderMouseClick(dataGridViewFields, new DataGridViewCellMouseEventArgs(idx, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
								loadGridCellComboBoxes();
								// keep the previously current field selected after sorting
								int rowIdx = FieldsTab.Data.GridDataSource.ToList().FindIndex(f => f.ID.Equals(currFieldID));
								if (rowIdx >= 0)
									dataGridViewFields.CurrentCell = dataGridViewFields.Rows[rowIdx].Cells[0];
							}
						} catch (Exception ex) {
							localSyslog.Log.WriteEntry(ex.Message, "UserControlFarm UserControlField_VisibleChanged()", localSyslog.Log.Warning);
							// Any failure restoring the sort falls back to name ascending so the
							// next pass does not retry a bad setting.
							SnapPlusV2.Properties.Settings.Default.FieldSortColumn = FieldNameAlphaNumeric.Name + "," + System.Windows.Forms.SortOrder.Ascending.ToString();
						}
						FieldsTab.Data.Sorting = false;
						FieldsTab.Data.DisableGridRowEnter = false;
					}
				}
			}
		}
		private void FieldTab_Enter(object sender, System.EventArgs e)
		{
			// install tooltip text for the grid column headers
			foreach (DataGridViewColumn col in dataGridViewFields.Columns) {
				col.HeaderCell.ToolTipText = "Click column header to sort";
			}
		}

		private void linkLabelDocument_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// fileName is always empty here, so the file branch never opens anything.
			string fileName = "";
			if (sender == linkLabelMultiEdit) {
				string page = "114";
				localHelpTopics.SnapPlusHelp(this, page);
			} else if (sender == linkLabelFieldsDrained) {
				string page = "343";
				localHelpTopics.SnapPlusHelp(this, page);
			} else if (sender == linkLabelFieldsLocked) {
				string page = "344";
				localHelpTopics.SnapPlusHelp(this, page);
			} else {
				// everything else is a file to open
				try {
					if (fileName.Length > 0)
						localReferences.Open(fileName);
				} catch (Exception exc) {
					localSyslog.Log.WriteEntry(exc.Message, localSyslog.Log.Error);
				}
			}
		}
		#endregion

		#region DataGridView

		private void dataGridViewFields_VisibleChanged(System.Object sender, System.EventArgs e)
		{
			// refresh the combobox
			loadSoilMUCells();
		}

		private void dataGridViewFields_Resize(System.Object sender, System.EventArgs e)
		{
			loadSoilMUCells();
			dataGridViewFields.Dock = DockStyle.Fill;
		}

		private void dataGridViewFields_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{

			DataGridView control = sender as DataGridView;
			if (control.CurrentCell == null)
				return;
			int col = control.CurrentCell.ColumnIndex;
			int row = control.CurrentCell.RowIndex;
			if (row < 0 || col < 0 || row >= control.RowCount)
				return;
			if (col == FieldSoilSymbol.Index || col == FieldSoilSymbolAg.Index) {
				// for some reason we have to reset these values every time the field state changes
				ComboBox cb = e.Control as ComboBox;
				if (cb != null) {
					cb.DropDownHeight = 250;
					cb.DropDownWidth = localControlsUtility.GetDropDownWidth(cb);
				}
			}
		}

		#endregion
	}
}
