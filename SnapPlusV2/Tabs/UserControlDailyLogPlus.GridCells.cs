/*
 * Handles cell editing for a daily nutrient-application log grid whose rows are backed by
 * NutrientDailyLog entries in GridDataSource, split across manure, fertilizer, lime and grazing
 * tabs. validateCell checks a typed value for its column, writes it to the row's log object and
 * cell, and recalculates loads or rate. ApplicationDate_CellValueChanged and SetToSurface react to
 * committed changes by reconciling crop year, season, soil conditions and incorporation code, then
 * call SnapPlus.DataAccess.Data.Save(false). getCropYearAndSeason builds a recalculated copy of a
 * row so the stored row can be compared with it before the user is asked to accept the change. The
 * tab helpers turn the selected tab into indexes that drive source lookups, rate limits and which
 * setting stores the column layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using SnapPlus.Abstract;

namespace SnapPlusV2.Tabs
{
	public partial class UserControlDailyLogPlus : UserControl
	{
        /// <summary>
        /// Returns a copy of row rr with crop year, season and season code derived from its
        /// AppDate. Returns null when rr is outside GridDataSource or AppDate does not parse to a
        /// year after 1980. Only the copy is assigned, so the stored row keeps its values for the
        /// caller to compare against.
        /// </summary>
        private SnapPlus.DejaDAL.NutrientDailyLog getCropYearAndSeason(int rr)
        {
            SnapPlus.DejaDAL.NutrientDailyLog obj = null;


            if (rr < 0 || rr >= GridDataSource.Count) return obj;

            obj = new SnapPlus.DejaDAL.NutrientDailyLog();
            // Copying lets ApplicationDate_CellValueChanged compare the derived values with the
            // untouched row.
            SnapPlus.Utility.Classes.CopyTo(GridDataSource[rr], obj);

            int curcropyear = CurrentCropYear;
            // The selected crop-year combo item, not CurrentCropYear alone, decides the August
            // rule below.
            int.TryParse(comboBoxCropYear.SelectedItem.ToString(), out curcropyear);
            // 1980 is the marker for an unparsed date; it stays when AppDate fails to parse and
            // makes the method return null.
            int calYear = 1980;
            DateTime dt = new DateTime();
            if (DateTime.TryParse(obj.AppDate, out dt)) calYear = dt.Year;

            int appCropYear = SnapPlus.Utility.Parsers.Data.getCropYear(obj.AppDate);
            string season = obj.Season;
            // The row's stored season is the starting value, and getSeasonCode may rewrite it
            // through ref.
            int SeasonCode = SnapPlus.Utility.Parsers.Data.getSeasonCode(obj.AppDate, ref season);

            if (obj.sourceClass.Equals("Fertilizer", StringComparison.Ordinal))
            {

                // A fertilizer row counts as winter when either the stored or the derived season
                // says so, by name or by code 1. The season is then recomputed with the
                // fertilizer-specific rule.
                if (obj.Season.Equals("Winter", StringComparison.OrdinalIgnoreCase) || season.Equals("Winter", StringComparison.OrdinalIgnoreCase) || obj.SeasonCode.Equals(1) || SeasonCode.Equals(1))
                {
                    SeasonCode = SnapPlus.Utility.Parsers.Data.getSeasonCodeFertilizer(obj.AppDate, ref season);
                    obj.Season = season;
                    obj.SeasonCode = SeasonCode;
                }

                // Fertilizer rows always get conditions code 1 on the copy.
                obj.ConditionsCode = 1;
            }


            // The fertilizer branch reassigned the locals SeasonCode and season, so these writes
            // keep its result rather than undo it.
            if (calYear > 1980)
            {
                obj.SeasonCode = SeasonCode;
                obj.Season = season;
                obj.CropYear = appCropYear;

                // An August date whose calendar year is one before the selected crop year moves
                // into that crop year with season index 0. For example, 15-Aug-2023 with 2024
                // selected gives CropYear 2024, SeasonCode 0 and Season SeasonStr[0].
                if (dt.Month == 8)
                {
                    if (calYear + 1 == curcropyear)
                    {
                        obj.SeasonCode = 0;
                        obj.Season = SnapPlus.Utility.Lists.Data.SeasonStr[0];
                        obj.CropYear = curcropyear;
                    }
                }

            }
            else
                obj = null;

            return obj;

        }


        /// <summary>
        /// Single accessor for the grid, used by the other helpers.
        /// </summary>
        private DataGridView getControl()
        {
            return this.dataGridViewDailyLog;
        }

		private bool isManureTab() { return (tabControlClass.SelectedTab == tabPageManure); }

        private bool isManureTab(TabPage thePage) { return (thePage == tabPageManure); }

        private int getTabIndex() 
		{ 
			return getTabIndex(this.tabControlClass.SelectedTab);
		}

		/// <summary>
		/// Maps a tab page to an index: manure is 0 for CAFO and 1 otherwise, fertilizer 2, grazing
		/// 3, lime 4, and null or any other page -1. This numbering differs from getClassIndex, so
		/// the two are not interchangeable.
		/// </summary>
		private int getTabIndex(TabPage page)
		{
			int index = -1;
			if(page != null)
			{
				if (page.Equals(this.tabPageManure))
                {
                    if (IsCAFO) index = 0;
                    else index = 1;
                }
				else if(page.Equals(this.tabPageFertilizer))
					index = 2;
				else if(page.Equals(this.tabPageLime))
					index = 4;
				else if(page.Equals(this.tabPageGrazing))
					index = 3;
			}
			return index;
		}

		/// <summary>
		/// Maps the selected tab to manure 0, fertilizer 1, lime 2, grazing 3, or -1 when none
		/// match. setSourceInfo switches on this value.
		/// </summary>
		private int getClassIndex() 
		{ 

			int index = -1;
			if(this.tabControlClass.SelectedTab == this.tabPageManure)
				index = 0;
			if(this.tabControlClass.SelectedTab == this.tabPageFertilizer) 
				index = 1;
			if(this.tabControlClass.SelectedTab == this.tabPageLime) 
				index = 2;
			if(this.tabControlClass.SelectedTab == this.tabPageGrazing) 
				index = 3;
			return index; 
		}

		/// <summary>
		/// Looks up the row's source by sourceName for the farm and current crop year, using the
		/// lookup for the selected tab's class. It fills sourceID and sourceType. When the lookup
		/// returns null, obj is left as it was.
		/// </summary>
		private void setSourceInfo( SnapPlus.DejaDAL.NutrientDailyLog obj )
		{
			int index =getClassIndex();
			switch(index)
			{
				case 0: // Manure
                case 3: // Grazing
                case 4:
                    // Manure and grazing share the nutrient-source table; sourceType comes from
                    // the source's nutrientType.
                    SnapPlus.DejaDAL.NutrientSources nutSource = SnapPlus.GetData.Data.getNutrientSource(this.FarmID, obj.sourceName, this.CurrentCropYear);
					if(nutSource != null)
					{
                        obj.sourceID = nutSource.ID;
						obj.sourceType = nutSource.nutrientType;
					}
					break;

				case 1: // Fertilizer
                    SnapPlus.DejaDAL.FertilizerSources ferSource = SnapPlus.GetData.Data.getFertilizerSource(this.FarmID, obj.sourceName, this.CurrentCropYear);
					if(ferSource != null)
					{ 
                        obj.sourceID = ferSource.ID;
						// Fertilizer type is reduced to "Dry" or "Liquid" from IsSolid.
						if(ferSource.IsSolid)
							obj.sourceType = "Dry";
						else
							obj.sourceType = "Liquid";

						int incorp = obj.IncorpCode;
						// The row's current incorporation code is the starting value for the
						// fertilizer's default. Only a default of 2 (inject) is applied, with
						// Application set to "Inject" and the grid repainted; any other default is
						// discarded.
						SnapPlus.GetData.Data.getDefaultIncorpCode(ferSource.fertilizerName, ref incorp);
						if(incorp.Equals(2))
						{//inject
							obj.IncorpCode = incorp;
							obj.Application = "Inject";
							this.dataGridViewDailyLog.Refresh();
						}
					}
					break;

				case 2: // lime
					SnapPlus.DejaDAL.LimeSources limeSource = SnapPlus.GetData.Data.getLimeSource(this.FarmID, obj.sourceName, this.CurrentCropYear);
					if(limeSource != null)
					{
						obj.sourceID = limeSource.ID;
						// Lime type is "NI-" plus NI with no decimals, so an NI of 85.4 gives
						// "NI-85".
						obj.sourceType = "NI-" + limeSource.NI.ToString("N0");
					}
					break;

				// With no matching tab, the source is cleared to an empty name, an empty ID and
				// type "na".
				default:
					obj.sourceName = "";
					obj.sourceID = Guid.Empty;
					obj.sourceType = "na";
					break;
			}

		}

		/// <summary>
		/// Sets the Added check box for row rr to checked when the log has at least one
		/// cross-reference record, and returns that flag. A cell that is not a check-box cell is
		/// replaced first so the TrueValue/FalseValue assignment lands in one. rr must be valid for
		/// both GridDataSource and the grid rows.
		/// </summary>
		private bool setCheckBoxCell(int rr)
		{
			List<SnapPlus.DejaDAL.NutrientDailyLogXref> dailyLogXref = SnapPlus.GetData.Data.getDailyLogXrefsByLogID(this.FarmID, this.GridDataSource[rr].ID);
			bool value = dailyLogXref.Count > 0;

			DataGridView gridControl = getControl();

			DataGridViewCheckBoxCell newCell = gridControl.Rows[rr].Cells[this.ColumnAdded.Index] as DataGridViewCheckBoxCell;
			if(newCell == null) 
			{
                newCell = new DataGridViewCheckBoxCell();
                gridControl.Rows[rr].Cells[this.ColumnAdded.Index] = newCell;
			}
            if (value)
                gridControl.Rows[rr].Cells[this.ColumnAdded.Index].Value = ColumnAdded.TrueValue;
            else
                gridControl.Rows[rr].Cells[this.ColumnAdded.Index].Value = ColumnAdded.FalseValue;

			return value;
		}

        /// <summary>
        /// Same cross-reference test as setCheckBoxCell, without touching the grid.
        /// </summary>
        private bool getCheckBoxCell(int rr)
        {
            List<SnapPlus.DejaDAL.NutrientDailyLogXref> dailyLogXref = SnapPlus.GetData.Data.getDailyLogXrefsByLogID(this.FarmID, this.GridDataSource[rr].ID);
            bool value = dailyLogXref.Count > 0;

            return value;
        }

		/// <summary>
		/// Validates sVal for column cc of row and returns an empty string on success or a message
		/// to show. The guard clauses return their own messages before any change is made. Accepted
		/// values are written to log when log is not null, mirrored into the cell, and the cell is
		/// deselected.
		/// </summary>
		private string validateCell(DataGridViewRow row, int cc, string sVal,  ref SnapPlus.DejaDAL.NutrientDailyLog log)
		{
			if(this.GridDataSource == null) return "Invalid source";
			if(row == null) return "Invalid Row";
			if(row.Index < 0) return "Invalid row";
			if(row.Index >= this.GridDataSource.Count) return "Invalid row";
			
			DataGridView gridControl = row.DataGridView;
			if(gridControl.Columns == null || gridControl.Columns.Count.Equals(0)) return "Invalid Columns";
			if(cc < 0 || cc >= gridControl.Columns.Count) return "Invalid cell[" + cc + "]";

			int rr = row.Index;
			if(!SnapPlus.Utility.GridControl.isValidGridRowColunm(gridControl, rr, cc)) return "Invalid cell [row=" + rr + ", col=" + cc + "]";

			// farmID and fieldID bound the crop-year range checks in the date and crop-year
			// branches.
			Guid farmID = this.GridDataSource[row.Index].farmID;
			Guid fieldID = this.GridDataSource[row.Index].fieldID;

			// sVal must not be null, since it is trimmed before any branch.
			sVal = sVal.Trim();
			string errMessage = string.Empty;
			
			// Each numeric branch runs double.TryParse, which sets val to 0 on failure. Unparsable
			// text therefore fails the positive-only ranges but is accepted as 0 acres.
			double val = double.MinValue;

			if(cc == this.ColumnFieldName.Index)
			{
				// An unknown field, or a field with no crop-year record for the row's crop year,
				// cancels the edit without returning a message.
				SnapPlus.DejaDAL.Fields fld = SnapPlus.GetData.Data.getFieldByName(sVal);
				if(fld == null || fld.ID.Equals(Guid.Empty))
					gridControl.CancelEdit();
				else
				{
                    int log_cy = this.GridDataSource[row.Index].CropYear;
                    SnapPlus.DejaDAL.CropYears cyear = SnapPlus.GetData.Data.getCropYear(fld.farmID, fld.ID, log_cy);
                    if (cyear == null || cyear.ID.Equals(Guid.Empty))
                    {
                        gridControl.CancelEdit();
                    }
				}

			}
			else if(cc == this.ColumnDriver.Index)
			{
                // A driver name is required only for CAFO farms; other farms accept any value,
                // including empty.
                if (!IsCAFO || sVal.Length > 0)
                {
                    List<string> drivers = SnapPlus.GetData.Data.getDailyLogsDistinctDrivers();

                    // A name not yet used in any log is added to the combo items so the cell can
                    // display it.
                    if (!drivers.Contains(sVal, StringComparer.OrdinalIgnoreCase))
                    {
                        this.ColumnDriver.Items.Add(sVal);
                        gridControl.CurrentCell.Value = sVal;
                    }

                    if (log != null)
                        log.DriverName = sVal;

                    row.Cells[this.ColumnDriver.Index].Selected = false;
                }
                else
                {
                    // An empty driver on a CAFO farm is cleared on the log and reported as
                    // missing.
                    log.DriverName = "";
                    errMessage = "Driver: Missing value";
                    row.Cells[this.ColumnDriver.Index].Selected = false;
                }

			}
			else if(cc == this.ColumnAcresApplied.Index)
			{
				double.TryParse(sVal, out val);
				// Acres must be at least 0 and below MAX_DAILY_LOG_ACRES.
				if(val >= 0 && val < AbstractSnapPlus.MAX_DAILY_LOG_ACRES)
				{
					val = getAppliedAcres(val);
					if(log != null) 
					{
                        // fa is the field's acres plus 0.5, rounded to a whole number. With 40
                        // field acres, fa is 41, so 40.8 is accepted silently and 41.5 brings up
                        // the prompt. The check is skipped when the log has no field.
                        double fa = Math.Round(log.fieldAcres + 0.5,  MidpointRounding.AwayFromZero);
                        if (!log.fieldID.Equals(Guid.Empty) && val > fa)
                        {
                            errMessage = "The 'Acres Applied' is greater than the " + log.fieldAcres.ToString("##0.##") + " acres available for spreading.\r\n\r\nDo you want to use the acres available?";
                            DialogResult dr = MessageBox.Show(errMessage, "Exceeds available acres", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            // Answering Yes caps the value at the field's acres; No keeps the
                            // typed value.
                            if (dr.Equals(DialogResult.Yes)) val = log.fieldAcres;
                            // The prompt already dealt with the excess, so no error is returned
                            // for it.
                            errMessage = "";
                        }

						log.AcresApplied = val; 
					}
					row.Cells[this.ColumnAcresApplied.Index].Value = val.ToString();
					row.Cells[this.ColumnAcresApplied.Index].Selected = false;
				}
				else
				{
					errMessage = "Acres Applied: '" + sVal + "' Out of range (0 to 999)";
                    row.Cells[this.ColumnAcresApplied.Index].Selected = false;
                    // On a range failure val resets to 0 and the log keeps its previous acres.
                    val = 0;
				}

                
				// update loads or rate
				if(this.radioButtonRate.Checked)
					this.GridDataSource[rr].NumberOfLoads = this.calculateLoads(rr);
				else
					this.GridDataSource[rr].Rate = this.calculateRate(rr);
			}
			else if(cc == this.ColumnSpreaderVolume.Index)
			{
				double max = AbstractSnapPlus.MAX_DAILY_LOG_VOLUME;
				// Spreader volume must be above 0 and at most MAX_DAILY_LOG_VOLUME.
				double.TryParse(sVal, out val);

				if(val > 0 && val <= max)
				{
					val = getSpreaderVolume(val);
					if(log != null) log.SpreaderVolume = val;
					row.Cells[this.ColumnSpreaderVolume.Index].Value = val.ToString();
                    row.Cells[this.ColumnSpreaderVolume.Index].Selected = false;
				}
                else
                {
                    errMessage = "Spreader Volume: '" + val.ToString("N0") + "' Out of range (0.1 to " + max.ToString("N0") + ")";
                    row.Cells[this.ColumnSpreaderVolume.Index].Selected = false;
                    val = 0;
				}

				// When either the spreader-volume or loads column is hidden, loads and rate are
				// first seeded from AcresApplied, then one of them is recalculated.
				if(!this.ColumnSpreaderVolume.Visible || !this.ColumnLoads.Visible)
				{
					this.GridDataSource[rr].NumberOfLoads = this.GridDataSource[rr].AcresApplied;
					this.GridDataSource[rr].Rate = this.GridDataSource[rr].AcresApplied;
				}

				// update loads or rate
				if(this.radioButtonRate.Checked)
					this.GridDataSource[rr].NumberOfLoads = this.calculateLoads(rr);
				else
					this.GridDataSource[rr].Rate = this.calculateRate(rr);
			}
			else if(cc == this.ColumnLoads.Index)
			{
				double max = AbstractSnapPlus.MAX_DAILY_LOG_LOADS;
				// Loads must be above 0 and at most MAX_DAILY_LOG_LOADS.
				double.TryParse(sVal, out val);
				if(val > 0 && val <= max)
				{
					val = getAppliedLoads(val);
					if(log != null) log.NumberOfLoads = val;
					row.Cells[this.ColumnLoads.Index].Value = val.ToString();
                    row.Cells[this.ColumnLoads.Index].Selected = false;
                }
                else
                {
                    errMessage = "Loads: '" + val.ToString("N0") + "' Out of range (0.1 to " + max.ToString("N0") + ")";
                    row.Cells[this.ColumnLoads.Index].Selected = false;
                    val = 0;
				}
				
				// With a hidden volume or loads column, the spreader volume is taken from
				// AcresApplied. Rate is then recalculated whichever radio button is checked.
				if(!this.ColumnSpreaderVolume.Visible || !this.ColumnLoads.Visible)
				{
					this.GridDataSource[rr].SpreaderVolume = this.GridDataSource[rr].AcresApplied;
				}

				// update loads or rate
				this.GridDataSource[rr].Rate = this.calculateRate(rr);
			}
			else if(cc == this.ColumnRate.Index)
			{
				// The rate ceiling depends on the tab: grazing 10,000, fertilizer 1,000,000, lime
				// 1,000, and 5,000,000 otherwise (manure). The comparison goes through getTabIndex
				// of each page.
				double max = 5000000;
				if(this.getTabIndex().Equals(this.getTabIndex(this.tabPageGrazing))) max = 10000;
				if(this.getTabIndex().Equals(this.getTabIndex(this.tabPageFertilizer))) max = 1000000;
				if(this.getTabIndex().Equals(this.getTabIndex(this.tabPageLime))) max = 1000;

				double.TryParse(sVal, out val);
				if(val > 0 && val <= max)
				{
					val = getAppliedRate(val);
					if(log != null) log.Rate = val;
					row.Cells[this.ColumnRate.Index].Value = val.ToString();
                    row.Cells[this.ColumnRate.Index].Selected = false;
                }
                else
                {
                    errMessage = "Rate: '" + val.ToString("N0") + "' Out of range (0.1 to " + max.ToString("N0") + ")";
                    row.Cells[this.ColumnRate.Index].Selected = false;
                    val = 0;
				}

				if(!this.ColumnSpreaderVolume.Visible || !this.ColumnLoads.Visible)
				{
					// With a hidden volume or loads column, the spreader volume mirrors the rate
					// before loads are recalculated.
					this.GridDataSource[rr].SpreaderVolume = this.GridDataSource[rr].Rate;
				}
				// update loads or rate
				this.GridDataSource[rr].NumberOfLoads = this.calculateLoads(rr);
			}
			else if(cc == this.ColumnWeather.Index)
			{
				if(log != null) log.Weather = sVal;
				row.Cells[this.ColumnWeather.Index].Selected = false;
			}
			else if(cc == this.ColumnApplicationDate.Index)
			{
				
				// The crop year comes from the typed date. avg and bio receive the field's minimum
				// and maximum crop years from getMinMaxCropYears. A year outside that range
				// refills the crop-year list so it includes the new year.
				int app = SnapPlus.Utility.Parsers.Data.getCropYear(sVal);
				int avg = 0; int bio = 0;
				SnapPlus.GetData.Data.getMinMaxCropYears(farmID, fieldID, out avg, out bio);
				if (app < avg ||  app > bio)
				{
					row.Cells[cc].Selected = false;
					fillCropYearItems(app);
				}

				if(log != null) 
                {
                    // The date and its derived crop year are stored together; season is handled
                    // later in ApplicationDate_CellValueChanged.
                    log.AppDate = sVal;
					log.CropYear = app;
                }

                row.Cells[cc].Selected = false;
			}
			else if(cc == this.ColumnCropYear.Index)
			{
				int app_cy = 0;
				// An unparsable crop year becomes 0, which falls outside the field's range and
				// triggers the refill.
				int.TryParse(sVal, out app_cy);
				int minCropYear = 0; int maxCropYear = 0;
				SnapPlus.GetData.Data.getMinMaxCropYears(farmID, fieldID, out minCropYear, out maxCropYear);
				if (app_cy <  minCropYear ||  app_cy > maxCropYear)
				{
					row.Cells[cc].Selected = false;
					fillCropYearItems(app_cy);
				}
                if (log != null)
                {
                    log.CropYear = app_cy;
                }

                row.Cells[cc].Selected = false;
			}

			return errMessage;
		}

		/// <summary>
		/// Runs after an application-date change on row rr. Returns true whenever
		/// getCropYearAndSeason produced a result, whether or not the user accepted it. Returns
		/// false on invalid input or when an exception is logged.
		/// </summary>
		private bool ApplicationDate_CellValueChanged(int rr, int cc)
		{
            bool changed = false;
            if (this.GridDataSource == null) return changed;

            DataGridView gridControl = getControl();
            if (this.GridDataSource == null || this.GridDataSource.Count.Equals(0)) return changed;
            if (!SnapPlus.Utility.GridControl.isValidGridRowColunm(gridControl, rr, cc, this.GridDataSource.Count)) return changed;

            try
            {
                SnapPlus.DejaDAL.NutrientDailyLog obj = getCropYearAndSeason(rr);
                if (obj != null)
                {
                    SnapPlus.DejaDAL.NutrientDailyLog logObj = this.GridDataSource[rr];
                    if (!obj.CropYear.Equals(logObj.CropYear) || !obj.SeasonCode.Equals(logObj.SeasonCode))
                    {
                        // dr stays OK when rr equals applicationDateChangeRow. No prompt is shown
                        // and, since only Yes applies values, the differences are left as they are
                        // for that row.
                        DialogResult dr = DialogResult.None;
                        dr = DialogResult.OK;
                        if (!this.applicationDateChangeRow.Equals(rr))
                        {
                            string caption = "Application Date Crop Year and Season are different.";
                            string calValues = obj.CropYear.ToString() + " " + obj.Season;
                            string message = "The Crop Year and Season of the Application date are different than the current values.\r\n";
                            // For season codes 3 and 0 the message explains the 31-Aug harvest
                            // assumption behind the derived values.
                            if (obj.SeasonCode == 3 || obj.SeasonCode == 0) message += "\r\nThe calculated values assume 31-Aug as the harvest date. Any Summer or Fall applications after harvest should be Fall applications in the next crop year\r\n";

                            message += "\r\nCalculated: " + calValues;
                            message += "\r\nCurrent: " + logObj.CropYear.ToString() + " " + logObj.Season;

                            message += "\r\n\tAccept the calculated values - " + calValues + "?";
                            dr = MessageBox.Show(message, caption, MessageBoxButtons.YesNo);
                        }

                        if (dr == DialogResult.Yes)
                        {
                            // Remembering the row stops later changes on it from prompting again.
                            this.applicationDateChangeRow = rr;
                            this.GridDataSource[rr].SeasonCode = obj.SeasonCode;
                            this.GridDataSource[rr].Season = obj.Season;
                            this.GridDataSource[rr].CropYear = obj.CropYear;

                            // Winter (code 1) forces surface application with incorporation 0 and
                            // soil conditions entry 2. Any other season sets entry 1. The soil
                            // cell is updated directly so the grid shows the new value.
                            if (this.GridDataSource[rr].SeasonCode == 1)
                            {
                                this.GridDataSource[rr].IncorpCode = 0;
                                this.GridDataSource[rr].SoilConditions = SnapPlus.Utility.Lists.Data.DailyLogSoilConditionsStr[2];
                                gridControl.Rows[rr].Cells[this.ColumnApplication.Index].Value = this.ColumnApplication.Items[0];
                            }
                            else
                            {
                                this.GridDataSource[rr].SoilConditions = SnapPlus.Utility.Lists.Data.DailyLogSoilConditionsStr[1];
                            }
                            gridControl.Rows[rr].Cells[this.ColumnSoilConditions.Index].Value = this.GridDataSource[rr].SoilConditions;

                        }
                    }

                    // The save runs whenever derived values exist, even when the user declined
                    // them.
                    SnapPlus.DataAccess.Data.Save(false);

                    int avg = 0; int bio = 0;
                    SnapPlus.GetData.Data.getMinMaxCropYears(this.GridDataSource[rr].farmID, this.GridDataSource[rr].fieldID, out avg, out bio);
                    // The derived crop year is checked against the field's range so the crop-year
                    // list can show it.
                    if (obj.CropYear < avg || obj.CropYear > bio)
                    {
                        fillCropYearItems(obj.CropYear);
                    }

                    changed = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, leaving changed false.
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "DailyLog::_CellValueChanged(ColumnApplicationDate)", SnapPlus.Logging.Syslog.Log.Error);
            }

            return changed;
		}

		/// <summary>
		/// Stores the grid's column layout in the user setting for the selected tab, with separate
		/// settings for CAFO and non-CAFO manure. The Added column is capped at 30 pixels first so
		/// that width is what gets saved. No setting is written when no tab matches.
		/// </summary>
		private void SaveGridColumns()
		{
			DataGridView gridControl = getControl();
            if (this.ColumnAdded.Width > 30) this.ColumnAdded.Width = 30;
			string columns = SnapPlus.Utility.Controls.GetGridColumnSettings(gridControl);
            if (this.tabControlClass.SelectedTab == this.tabPageManure)
            {
                if (this.IsCAFO)
                    SnapPlusV2.Properties.Settings.Default.GridColumnsDailyLogManureCAFO = columns;
                else
                    SnapPlusV2.Properties.Settings.Default.GridColumnsDailyLogManure = columns;

            }
            else if (this.tabControlClass.SelectedTab == this.tabPageFertilizer)
                SnapPlusV2.Properties.Settings.Default.GridColumnsDailyLogFertilizer = columns;
            else if (this.tabControlClass.SelectedTab == this.tabPageGrazing)
                SnapPlusV2.Properties.Settings.Default.GridColumnsDailyLogGrazing = columns;
            else if (this.tabControlClass.SelectedTab == this.tabPageLime)
                SnapPlusV2.Properties.Settings.Default.GridColumnsDailyLogLime = columns;
		}

		/// <summary>
		/// Reconciles season, soil conditions, application method and incorporation code after a
		/// change in the season, soil-conditions or application cell of row rr. It then recomputes
		/// percent of field and saves.
		/// </summary>
		private void SetToSurface(object sender, int rr, int cc)
		{
            if(this.GridDataSource == null) return;
            DataGridView gridControl = sender as DataGridView;
            if(this.GridDataSource == null || this.GridDataSource.Count.Equals(0)) return;

            DataGridViewCell cell;
            if(!SnapPlus.Utility.GridControl.isValidGridRowColunmCell(gridControl, rr, cc, this.GridDataSource.Count, out cell)) return;
            string value = cell.Value.ToString();

			DataGridViewCell seasonCell = gridControl.Rows[rr].Cells[this.ColumnSeason.Index];
			// An empty season cell is treated as "Fall"; the season cell's value is copied into
			// the row before any branch runs.
			string season = "Fall";
            if (seasonCell.Value != null)
            {
                season = seasonCell.Value.ToString();
            }
			int newSeason = SnapPlus.Utility.Lists.Data.GetSeasonCode(season);
			this.GridDataSource[rr].Season = season;
			this.GridDataSource[rr].SeasonCode = newSeason;
			
            DateTime appdt = new DateTime();
			bool goodAppDate = DateTime.TryParse(this.GridDataSource[rr].AppDate, out appdt);
			// Soil-conditions entries 2 and 3 count as frozen and are tied to the winter season in
			// the branches below.
			bool frozenSoil = this.GridDataSource[rr].SoilConditions.Equals(SnapPlus.Utility.Lists.Data.DailyLogSoilConditionsStr[2]) || this.GridDataSource[rr].SoilConditions.Equals(SnapPlus.Utility.Lists.Data.DailyLogSoilConditionsStr[3]);
			SnapPlus.DejaDAL.NutrientDailyLog cLog = this.GridDataSource[rr];

            if (cc == this.ColumnSeason.Index)
            {
                // Choosing winter forces the first spread method and incorporation 0. Soil
                // conditions become entry 2 unless they are already entry 3.
                if (cLog.SeasonCode.Equals(1))
                {
                    cLog.Application = SnapPlus.Utility.Lists.Data.DailyLogSpreadMethodStr[0];
                    cLog.IncorpCode = 0;
                    if (!cLog.SoilConditions.Equals(SnapPlus.Utility.Lists.Data.DailyLogSoilConditionsStr[3]))
                        cLog.SoilConditions = SnapPlus.Utility.Lists.Data.DailyLogSoilConditionsStr[2];
                }
                else if (frozenSoil)
                {
                    // Leaving winter with frozen soil resets soil conditions to entry 1.
                    cLog.SoilConditions = SnapPlus.Utility.Lists.Data.DailyLogSoilConditionsStr[1];
                }

                // The conditions code follows the soil-conditions map. An unknown string falls
                // back to code 1 and its matching string.
                if (SnapPlus.Utility.Lists.Data.DailyLogSoilConditions.ContainsKey(cLog.SoilConditions))
                    cLog.ConditionsCode = SnapPlus.Utility.Lists.Data.DailyLogSoilConditions[cLog.SoilConditions];
                else
                {
                    cLog.ConditionsCode = 1;
                    cLog.SoilConditions = SnapPlus.Utility.Lists.Data.DailyLogSoilConditionsStr[cLog.ConditionsCode];
                }

                gridControl.Refresh();
            }
            else if (cc == this.ColumnSoilConditions.Index)
            {
                if (frozenSoil)
                {
                    // Frozen soil forces the winter season together with surface application and
                    // incorporation 0.
                    cLog.SeasonCode = 1;
                    cLog.Season = SnapPlus.Utility.Lists.Data.SeasonStr[1];
                    cLog.Application = SnapPlus.Utility.Lists.Data.DailyLogSpreadMethodStr[0];
                    cLog.IncorpCode = 0;
                }
                else if (cLog.SeasonCode.Equals(1))
                {
                    // Leaving winter picks season 2 for a valid date from 1 to 15 January or in
                    // February or March, and season 0 otherwise. 10-Feb gives 2, and 20-Jan gives
                    // 0.
                    bool harvest = (goodAppDate == true && ((appdt.Month == 2 || appdt.Month == 3) || (appdt.Month == 1 && appdt.Day <= 15)));
                    int scode = (harvest) ? 2 : 0;
                    cLog.SeasonCode = scode;
                    cLog.Season = SnapPlus.Utility.Lists.Data.SeasonStr[cLog.SeasonCode];
                }

                if (SnapPlus.Utility.Lists.Data.DailyLogSoilConditions.ContainsKey(cLog.SoilConditions))
                    cLog.ConditionsCode = SnapPlus.Utility.Lists.Data.DailyLogSoilConditions[cLog.SoilConditions];
                else
                {
                    // For an unknown soil string, the fallback code is 2 in winter and 1
                    // otherwise, and the string is reset to match.
                    if (cLog.SeasonCode.Equals(1))
                        cLog.ConditionsCode = 2;
                    else
                        cLog.ConditionsCode = 1;

                    cLog.SoilConditions = SnapPlus.Utility.Lists.Data.DailyLogSoilConditionsStr[cLog.ConditionsCode];
                }

                gridControl.Refresh();
            }
            else if (cc == this.ColumnApplication.Index)
            {
                // Winter rows cannot change method; they are reset to the first spread method with
                // incorporation 0.
                if (cLog.SeasonCode.Equals(1))
                {
                    cLog.Application = SnapPlus.Utility.Lists.Data.DailyLogSpreadMethodStr[0];
                    cLog.IncorpCode = 0;
                    gridControl.Refresh();
                }
                else
                {
                    // Incorporation code follows the method's prefix: "Surf" 0, "Incorp" 1,
                    // "Inject" or "Sub" 2. Any other method leaves the code unchanged.
                    if (this.GridDataSource[rr].Application.StartsWith("Surf"))
                        this.GridDataSource[rr].IncorpCode = 0;
                    else if (this.GridDataSource[rr].Application.StartsWith("Incorp"))
                        this.GridDataSource[rr].IncorpCode = 1;
                    else if (this.GridDataSource[rr].Application.StartsWith("Inject"))
                        this.GridDataSource[rr].IncorpCode = 2;
                    else if (this.GridDataSource[rr].Application.StartsWith("Sub"))
                        this.GridDataSource[rr].IncorpCode = 2;

                }
            }
            // Runs for every column, so the save below always includes an updated percent of
            // field.
            SetPercentOfField(cLog);

            SnapPlus.DataAccess.Data.Save(false);
		  
		}

        /// <summary>
        /// Sets log.PercentOfField to 100, then, when the field has farmed acres, to AcresApplied
        /// as a percentage of those acres; 30 applied on 40 farmed acres gives 75. Returns 0 for a
        /// null log or non-positive farmed acres, while the log keeps 100.
        /// </summary>
        private double SetPercentOfField(SnapPlus.DejaDAL.NutrientDailyLog log)
        {
            double percentOfField = 0.0;
            if (log == null) return percentOfField;
            log.PercentOfField = 100.0;
            SnapPlus.DejaDAL.Fields fld = SnapPlus.GetData.Data.getFieldByID(log.farmID, log.fieldID);
            double fieldAcres = SnapPlus.GetData.Data.getFarmedAcres(log.fieldID);

            if (fieldAcres > 0.0)
            {
                // getDefaultSpreadableAcres receives the log by ref and may update it before the
                // percentage is taken.
                SnapPlus.GetData.Data.getDefaultSpreadableAcres(fld, ref log);
                if (fieldAcres > 0.0)
                    log.PercentOfField = (log.AcresApplied / fieldAcres) * 100.0;
                percentOfField = log.PercentOfField;
            }
            return percentOfField;
        }
	}
}
