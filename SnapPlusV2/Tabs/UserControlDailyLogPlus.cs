/*
 * Manages the per-class daily log grid: one DataGridView is moved onto whichever tab (manure,
 * fertilizer, grazing or lime) is selected, and its drop-down columns, labels, column visibility
 * and read-only styling are rebuilt for that class. fillCombColumnItems drives the full rebuild.
 * It clears the tab pages, fills the column lists, loads nutrient sources, rebinds GridDataSource,
 * refreshes the log, then resets labels and headers. setGridHeaders always ends in
 * RestoreGridColumns, so saved column widths are reapplied after every header change. The code
 * shares IsCAFO, CurrentCropYear, FarmID and the DisableRefresh and BindingGrid flags, and
 * calculateLoads and calculateRate convert between rate, spreader volume, loads and acres on a
 * GridDataSource row.
 */
#region

using SnapPlusV2.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using static SnapPlus.GetData;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using Expr = System.Linq.Expressions.Expression;
using static SnapPlus.Utility.Parsers;

#endregion

namespace SnapPlusV2.Tabs
{
    public partial class UserControlDailyLogPlus : UserControl
    {
        /// <summary>
        /// Applies the saved column widths (or the defaults when reset is true) for the selected
        /// tab; a manure tab uses a different saved setting depending on IsCAFO.
        /// </summary>
        public void RestoreGridColumns(bool reset)
        {
            DataGridView dgv = getControl();
            // The width-changed handler is detached while widths are applied, so the restore
            // itself does not reach dataGridViewDailyLog_ColumnWidthChanged; the finally block
            // reattaches it even after an exception.
            dgv.ColumnWidthChanged -= dataGridViewDailyLog_ColumnWidthChanged;
            try
            {
                string gridWidths = "";
                // Index into GridColumnWidthsDefault: 0 is CAFO manure, 1 is non-CAFO manure, 2
                // fertilizer, 3 grazing, 4 lime; -1 means no known tab is selected, and then
                // nothing is restored.
                int tabPage = -1;
                if (tabControlClass.SelectedTab == tabPageManure)
                {
                    if (IsCAFO)
                    {
                        tabPage = 0;
                        gridWidths = Properties.Settings.Default.GridColumnsDailyLogManureCAFO;
                        labelDailyLog.Text = "Daily Spreading Log for Manure Applicators";
                    }
                    else
                    {
                        tabPage = 1;
                        gridWidths = Properties.Settings.Default.GridColumnsDailyLogManure;
                    }
                }
                else if (tabControlClass.SelectedTab == tabPageFertilizer)
                {
                    tabPage = 2;
                    gridWidths = Properties.Settings.Default.GridColumnsDailyLogFertilizer;
                }
                else if (tabControlClass.SelectedTab == tabPageGrazing)
                {
                    tabPage = 3;
                    gridWidths = Properties.Settings.Default.GridColumnsDailyLogGrazing;
                }
                else if (tabControlClass.SelectedTab == tabPageLime)
                {
                    tabPage = 4;
                    gridWidths = Properties.Settings.Default.GridColumnsDailyLogLime;
                }
                if (tabPage >= 0)
                {
                    // With reset the stored setting is ignored and the default string for the same
                    // index is used, e.g. the fertilizer tab takes GridColumnWidthsDefault[2].
                    if (reset) gridWidths = GridColumnWidthsDefault[tabPage];
                    SnapPlus.Utility.Controls.RestoreGridColumnSettings(gridWidths, dgv);
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "UserControlFarm RestoreGridColumns", SnapPlus.Logging.Syslog.Log.Warning);
            }
            finally
            {
                // The Added checkbox column is capped at 30 pixels whatever the restored or
                // default width was.
                if (ColumnAdded.Width > 30) ColumnAdded.Width = 30;
                dgv.ColumnWidthChanged += dataGridViewDailyLog_ColumnWidthChanged;
            }
        }

        /// <summary>
        /// Only the flag and the labels change here; column visibility and header fonts that depend
        /// on IsCAFO are updated the next time setGridHeaders runs.
        /// </summary>
        public void SetCafoStatus(bool status)
        {
            IsCAFO = status;
            setCafoLabels();
        }

        public void SetFieldID(Guid fieldID)
        {
            // Reloads the log for the new field using the crop year already held in
            // CurrentCropYear.
            FieldID = fieldID;
            RefreshDailyLog(CurrentCropYear);
        }

        public void SetMainFormStatusText(string errMsg)
        {
            // Unlike NotifyStatus, this passes the text straight to the callback without showing a
            // message box, and does nothing when no callback is set.
            callbackDailyLog?.Invoke(errMsg);
        }

        //
        // Additonal non standard functions ------------------------------------------------------------
        //
        public int GetTabClass()
        {
            // A negative result from getClassIndex is clamped to 0, so callers always get a usable
            // index.
            int tabPage = getClassIndex();
            if (tabPage < 0) tabPage = 0;
            return tabPage;
        }

        public void setCafoLabels()
        {
            // Forces the manure tab when no tab is selected, so the Text read on the next line has
            // a tab to come from.
            if (tabControlClass.SelectedTab == null) tabControlClass.SelectedTab = tabPageManure;
            string tabText = tabControlClass.SelectedTab.Text;
            // The year starts as the utility's crop year and is replaced by the combo's selection
            // when one exists; a failure reading the selection is logged and the default kept.
            string year = SnapPlus.Utility.Parsers.Data.getCropYear().ToString();
            try
            {
                if (comboBoxCropYear.SelectedItem != null) year = comboBoxCropYear.SelectedItem.ToString();
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "UserControlFarm setCafoLabels() - comboBoxCropYear.SelectedItem.ToString()", SnapPlus.Logging.Syslog.Log.Warning);
            }

            // The CAFO spreading-log layout appears only on the manure tab; every other
            // combination gets the generic record-log layout with the year and tab text in the
            // title.
            if (IsCAFO && (tabControlClass.SelectedTab == tabPageManure))
            {
                labelDailyLog.Text = "Daily Spreading Log for Manure Applicators";
                linkLabelNotice.Visible = true;
                labelDailyLogStateOf.Visible = true;
                labelDailyLog243.Enabled = true;
                labelDailyLog590.Enabled = false;
                panelDailyLogHeaderRight.Enabled = true;
                buttonImport.Text = "Daily Record Log file";
                toolTip1.SetToolTip(buttonImport, "Open Import Daily Log dialog");
                toolTip1.SetToolTip(comboBoxCropYear, "Filter the daily log by crop year");
            }
            else
            {
                buttonImport.Text = "Import Record Log file";
                toolTip1.SetToolTip(buttonImport, "Open Import Record Log dialog");
                toolTip1.SetToolTip(comboBoxCropYear, "Filter the record log by crop year");
                // Title is built as "<year> - <tab text> application records", using the year
                // chosen above.
                labelDailyLog.Text = year + " - " + tabText + " application records";
                // The notice link and the state label stay visible whenever the farm is CAFO, and
                // the two code labels are enabled as exact opposites of each other.
                linkLabelNotice.Visible = IsCAFO;
                labelDailyLogStateOf.Visible = IsCAFO;
                labelDailyLog243.Enabled = IsCAFO;
                labelDailyLog590.Enabled = !IsCAFO;
            }
        }

        /// <summary>
        /// Shows or hides the edit-mode group, drag-hose link and right header panel together;
        /// fillCombColumnItems passes true only for the manure tab.
        /// </summary>
        private void setControlVisible(bool state)
        {
            groupBoxEditMode.Visible = state;
            linkLabelDragHose.Visible = state;
            panelDailyLogHeaderRight.Visible = state;
        }

        // Clear all data binding
        private void ClearBindings()
        {
            // Refills the Driver drop-down with the sorted distinct driver names before unbinding;
            // any failure in either step is logged as a warning and not rethrown.
            try
            {
                var drivers = SnapPlus.GetData.Data.getDailyLogsDistinctDrivers();
                drivers.Sort();
                ColumnDriver.Items.Clear();
                foreach (string driver in drivers) ColumnDriver.Items.Add(driver);
                DataGridView dgv = dataGridViewDailyLog;
                // Column auto-generation is kept off so that setting a data source later does not
                // add columns beyond the designed ones.
                dgv.AutoGenerateColumns = false;
                dgv.DataBindings.Clear();
                dgv.DataSource = null;
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "DailyLog::ClearBindings()", SnapPlus.Logging.Syslog.Log.Warning);
            }
        }

        /// <summary>
        /// Fills the Crop Year column with every year from the lowest to the highest year found in
        /// field analyses, the crop year combo, daily log records and the requested or current crop
        /// year; it is emptied when no database or field is active.
        /// </summary>
        private void fillCropYearItems(int cropYear)
        {
            if (!SnapPlus.GetData.Data.isDatabaseActive() || !FieldsTab.Data.fieldIsActive())
            {
                ColumnCropYear.Items.Clear();
            }
            else
            {
                int minYear = 0;
                int maxYear = 0;
                // DisableRefresh is raised for the whole fill and lowered after the try/catch,
                // which catches every exception, so the flag is always cleared.
                DisableRefresh = true;
                try
                {
                    SnapPlus.GetData.Data.getMinMaxCropYears(FarmID, Guid.Empty, out minYear, out maxYear);
                    int maxOld = maxYear;

                    // Get max from the comboBoxCropYear from the last addition
                    int lastItemIndex = comboBoxCropYear.Items.Count - 1;
                    // The combo's last item can only raise the maximum, and it is read only when
                    // the combo has at least two items; an item that does not parse as an integer
                    // is ignored.
                    if (lastItemIndex > 0)
                    {
                        int maxYr = maxYear;
                        if (int.TryParse(comboBoxCropYear.Items[lastItemIndex].ToString(), out maxYr))
                        {
                            maxYear = Math.Max(maxYr, maxYear);
                        }
                    }

                    // Check daily log
                    int minOper = 0;
                    int maxOper = 0;
                    SnapPlus.GetData.Data.getMinMaxDailyLog(FarmID, Guid.Empty, out minOper, out maxOper);
                    // Daily log years widen the range on both ends, so log records outside the
                    // analysis years still have a matching year in the drop-down.
                    minYear = Math.Min(minOper, minYear);
                    maxYear = Math.Max(maxOper, maxYear);

                    // Check min max vs. current year
                    int currentYear = SnapPlus.Utility.DateTimeUtil.getCropYear();
                    // The requested year is never below the current crop year, so a call with 0
                    // (as localBindDailyLog makes) extends the range up to the current year.
                    cropYear = Math.Max(cropYear, currentYear);
                    // Only a year above 1980 can widen the range; for example, records spanning A
                    // to B with a later current year C give the items A through C.
                    if (cropYear > 1980)
                    {
                        if (cropYear < minYear) minYear = cropYear;
                        if (cropYear > maxYear) maxYear = cropYear;
                    }
                    ColumnCropYear.Items.Clear();
                    for (int year = minYear; year <= maxYear; year++)
                    {
                        ColumnCropYear.Items.Add(year);
                    }
                }
                catch (Exception ex)
                {
                    SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "UserControlDailyLogPlus::fillCropYearItems()", SnapPlus.Logging.Syslog.Log.Error);
                }
                DisableRefresh = false;
            }
        }

        /// <summary>
        /// Rebuilds the Nutrient Source drop-down and the per-class name lists for the selected tab
        /// from the farm's sources for CurrentCropYear.
        /// </summary>
        private void loadColumnNutrientSource()
        {
            TabPage activeTabPage = tabControlClass.SelectedTab;
            ColumnNutrientSource.Items.Clear();
            // All six class lists (indexes 0 to 5) are emptied, so MySourcesLists must hold at
            // least six lists; only the list for the active tab is refilled below.
            for (int iClass = 0; iClass <= 5; iClass++) MySourcesLists[iClass].Clear();

            if (activeTabPage == tabPageManure)
            {
                // Class list indexes here are 0 manure, 1 fertilizer, 2 lime and 3 grazing, which
                // is not the same numbering as the grid-width indexes.
                int iclass = 0;
                // Sources are sorted by name first, so the drop-down lists them alphabetically and
                // the first of any duplicate names is the one kept.
                List<NutrientSources> NutSourcesList = SnapPlus.GetData.Data.getNutrientSources(FarmID, CurrentCropYear).OrderBy(Item => Item.nutrientName).ToList();
                foreach (NutrientSources src in NutSourcesList)
                {
                    // Manure keeps only sources whose type is not a key of ManureGrazingGroups;
                    // the grazing tab below keeps only those that are, so the two tabs split the
                    // same source list.
                    if (!Lists.Data.ManureGrazingGroups.ContainsKey(src.nutrientType))
                    {
                        // Skips a name already added to this class list, so a source appearing in
                        // several records shows once in the drop-down.
                        if (MySourcesLists[iclass].FindIndex(Item => Item.Equals(src.nutrientName)) < 0)
                        {
                            MySourcesLists[iclass].Add(src.nutrientName);
                            ColumnNutrientSource.Items.Add(src.nutrientName);
                        }
                    }
                }
            }
            else if (activeTabPage == tabPageGrazing)
            {
                int iclass = 3;
                List<NutrientSources> NutSourcesList = SnapPlus.GetData.Data.getNutrientSources(FarmID, CurrentCropYear).OrderBy(Item => Item.nutrientName).ToList();
                foreach (NutrientSources src in NutSourcesList)
                {
                    if (Lists.Data.ManureGrazingGroups.ContainsKey(src.nutrientType))
                    {
                        if (MySourcesLists[iclass].FindIndex(Item => Item.Equals(src.nutrientName)) < 0)
                        {
                            MySourcesLists[iclass].Add(src.nutrientName);
                            ColumnNutrientSource.Items.Add(src.nutrientName);
                        }
                    }
                }
            }
            else if (activeTabPage == tabPageFertilizer)
            {
                int iclass = 1;
                List<FertilizerSources> fertSources = SnapPlus.GetData.Data.getFertilizerSources(FarmID, CurrentCropYear).OrderBy(Item => Item.fertilizerName).ToList();
                foreach (FertilizerSources src in fertSources)
                {
                    if (MySourcesLists[iclass].FindIndex(Item => Item.Equals(src.fertilizerName)) < 0)
                    {
                        MySourcesLists[iclass].Add(src.fertilizerName);
                        ColumnNutrientSource.Items.Add(src.fertilizerName);
                    }
                }
            }
            else if (activeTabPage == tabPageLime)
            {
                int iclass = 2;
                // The lime lookup passes CurrentCropYear as both year arguments.
                List<LimeSources> limeSources = SnapPlus.GetData.Data.getLimeSources(FarmID, CurrentCropYear, CurrentCropYear).OrderBy(Item => Item.limeName).ToList();
                foreach (LimeSources src in limeSources)
                {
                    if (MySourcesLists[iclass].FindIndex(Item => Item.Equals(src.limeName)) < 0)
                    {
                        MySourcesLists[iclass].Add(src.limeName);
                        ColumnNutrientSource.Items.Add(src.limeName);
                    }
                }
            }
        }

        // Fill combo boxes for management tab
        private void fillCombColumnItems(TabPage theTabPage, int cropYear)
        {
            // Every class tab page is cleared of all its controls, and the single shared grid is
            // then added to the chosen page only.
            tabPageManure.Controls.Clear();
            tabPageFertilizer.Controls.Clear();
            tabPageGrazing.Controls.Clear();
            tabPageLime.Controls.Clear();
            theTabPage.Controls.Add(dataGridViewDailyLog);
            int tabIndex = getTabIndex(theTabPage);
            // Headers are set once here for the new page and again at the end, after binding and
            // refresh.
            setGridHeaders(tabIndex);

            ColumnCropYear.Items.Clear();
            // The column list is cleared first, and fillCropYearItems clears it again when it
            // rebuilds the range.
            fillCropYearItems(cropYear);

            ColumnFieldName.Items.Clear();
            FieldNamesList = new List<string>();
            // Field names are copied and sorted with SortNumericList before filling the Field Name
            // drop-down.
            foreach (String fieldName in FieldsTab.Data.FieldNames) FieldNamesList.Add(fieldName);
            FieldNamesList = SnapPlus.Utility.Parsers.Data.SortNumericList(FieldNamesList);
            foreach (String fieldName in FieldNamesList)
            {
                ColumnFieldName.Items.Add(fieldName);
            }

            ColumnSoilConditions.Items.Clear();
            SoilConditionList = Lists.Data.GetKeyList(Lists.Data.DailyLogSoilConditions);
            foreach (string soilCondition in SoilConditionList)
            {
                ColumnSoilConditions.Items.Add(soilCondition);
            }

            ColumnApplication.Items.Clear();
            ColumnNutrientSource.Items.Clear();
            ColumnSeason.Items.Clear();

            // Both headers are reset each time because the grazing tab rewrites the rate header
            // text below, and another tab must get "Spreader" back.
            ColumnRate.HeaderText = "Spreader Rate (units/acre)";
            ColumnNutrientSource.HeaderText = "Nutrient Source";
            if (theTabPage == tabPageManure)
            {
                ColumnSeason.Items.Add(Lists.Data.SeasonStr[(int)Constants.Season.spring]);
                ColumnSeason.Items.Add(Lists.Data.SeasonStr[(int)Constants.Season.summer]);
                ColumnSeason.Items.Add(Lists.Data.SeasonStr[(int)Constants.Season.fall]);
                ColumnSeason.Items.Add(Lists.Data.SeasonStr[(int)Constants.Season.winter]);
                ColumnApplication.Items.Add(Lists.Data.DailyLogSpreadMethodStr[0]);
                ColumnApplication.Items.Add(Lists.Data.DailyLogSpreadMethodStr[1]);
                ColumnApplication.Items.Add(Lists.Data.DailyLogSpreadMethodStr[2]);
            }
            else if (theTabPage == tabPageGrazing)
            {
                // Grazing offers two seasons and one method, picked by fixed indexes into the
                // grazing lists.
                ColumnSeason.Items.Add(Lists.Data.GrazingSeasonStr[4]);
                ColumnSeason.Items.Add(Lists.Data.GrazingSeasonStr[1]);
                ColumnApplication.Items.Add(Lists.Data.SpreadMethodGrazingStr[3]);
                ColumnRate.HeaderText = ColumnRate.HeaderText.Replace("Spreader ", "Grazing ");
            }
            else if (theTabPage == tabPageFertilizer)
            {
                // Fertilizer offers spring, fall and winter but not summer; lime below offers all
                // four seasons and only the first spread method.
                ColumnSeason.Items.Add(Lists.Data.SeasonStr[(int)Constants.Season.spring]);
                ColumnSeason.Items.Add(Lists.Data.SeasonStr[(int)Constants.Season.fall]);
                ColumnSeason.Items.Add(Lists.Data.SeasonStr[(int)Constants.Season.winter]);
                ColumnApplication.Items.Add(Lists.Data.DailyLogSpreadMethodStr[0]);
                ColumnApplication.Items.Add(Lists.Data.DailyLogSpreadMethodStr[1]);
                ColumnApplication.Items.Add(Lists.Data.DailyLogSpreadMethodStr[2]);
            }
            else if (theTabPage == tabPageLime)
            {
                ColumnNutrientSource.HeaderText = "Lime Source";
                ColumnSeason.Items.Add(Lists.Data.SeasonStr[(int)Constants.Season.spring]);
                ColumnSeason.Items.Add(Lists.Data.SeasonStr[(int)Constants.Season.summer]);
                ColumnSeason.Items.Add(Lists.Data.SeasonStr[(int)Constants.Season.fall]);
                ColumnSeason.Items.Add(Lists.Data.SeasonStr[(int)Constants.Season.winter]);
                ColumnApplication.Items.Add(Lists.Data.DailyLogSpreadMethodStr[0]);
            }
            // Note that the list source is done in loadColumnNutrientSource()
            loadColumnNutrientSource();

            // localBindDailyLog also rebuilds the crop year items and clears bindings, so it must
            // follow the list filling and come before the refresh that loads rows.
            localBindDailyLog();
            RefreshDailyLog(CurrentCropYear);
            setCafoLabels();
            setGridHeaders(tabIndex);
            // The manure-only controls are visible only when the new page is the manure tab.
            setControlVisible(isManureTab(theTabPage));
        }

        private int getSelectedCropYear(int defaultValue)
        {
            int selectedYear;
            // A null selection makes ToString return null, TryParse then fails, and defaultValue
            // is returned; non-numeric items fall back the same way.
            if (int.TryParse(comboBoxCropYear.SelectedItem?.ToString(), out selectedYear)) return selectedYear;
            return defaultValue;
        }

        private bool localBindDailyLog()
        {
            bool retVal = false;
            // BindingGrid is raised before rebinding; the inline note says user edits must not be
            // assigned while it is set.
            BindingGrid = true;						// Don't assign UserEdits !!!!
            try
            {
                // Passing 0 makes fillCropYearItems extend the year range up to the current crop
                // year.
                fillCropYearItems(0);
                ClearBindings();
                DataGridView dgv = getControl();
                dgv.DataSource = GridDataSource;
                dgv.AutoGenerateColumns = false;
                // True is returned only when every step, from the year fill to setting the data
                // source, completes without an exception.
                retVal = true;
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "UserControlFarm localBindDailyLog", SnapPlus.Logging.Syslog.Log.Warning);
            }
            return retVal;
        }

        /// <summary>
        /// Shows a message box only for non-blank text, but still passes blank text to the
        /// callback; nothing happens at all when no callback is set.
        /// </summary>
        private void NotifyStatus(string errMsg)
        {
            if (callbackDailyLog != null)
            {
                if (!string.IsNullOrWhiteSpace(errMsg)) MessageBox.Show(errMsg);
                callbackDailyLog(errMsg);
            }
        }

        private void loadAddedColumn()
        {
            int rowNum = 0;
            // Calls setCheckBoxCell once per item in GridDataSource, using the item's position as
            // the row index, so grid rows must be in the same order as the data source.
            foreach (NutrientDailyLog nutLog in GridDataSource)
            {
                setCheckBoxCell(rowNum++);
            }
        }

        /// <summary>
        /// Sets per-cell read-only state on each row from whether setCheckBoxCell reports the row
        /// as added; a row whose check fails is treated as not added.
        /// </summary>
        private void ResetReadOnly()
        {
            DataGridView dgv = getControl();
            try
            {
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    bool added = false;
                    // Each row has its own try blocks, so a failing row is logged and the
                    // remaining rows are still processed.
                    try
                    {
                        added = setCheckBoxCell(row.Index);
                    }
                    catch (Exception ex1)
                    {
                        SnapPlus.Logging.Syslog.Log.WriteEntry(ex1.Message, "dataGridViewDailyLog_Enter(ColumnAdded)", SnapPlus.Logging.Syslog.Log.Warning);
                        added = false;
                    }

                    try
                    {
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            int cIndex = cell.ColumnIndex;
                            int row_i = cell.RowIndex;

                            if (cIndex == ColumnAdded.Index)
                            {
                                // The Added checkbox stays editable only on rows that are already
                                // added.
                                cell.ReadOnly = !added;
                            }
                            else if (cIndex == ColumnDriver.Index || cIndex == ColumnWeather.Index || cIndex == ColumnNotes.Index)
                            {
                                cell.ReadOnly = false;      // Always read write - not saved
                            }
                            else if (cIndex == ColumnNutrientType.Index)
                            {
                                cell.ReadOnly = true;       // Always read only
                            }
                            else if (cIndex == ColumnSpreaderVolume.Index || cIndex == ColumnLoads.Index)
                            {
                                // Spreader volume and loads are locked on added rows and editable
                                // otherwise.
                                if (added) cell.ReadOnly = true; // Read only when added
                                else
                                {
                                    cell.ReadOnly = false;
                                }
                            }
                            else if (cIndex == ColumnRate.Index)
                            {
                                if (added) cell.ReadOnly = true; // Read grayed out (computed) for all cases when added
                                else
                                {
                                    cell.ReadOnly = false;
                                }
                            }
                            else
                            {
                                // Any other column follows the row: read-only when added, editable
                                // when not.
                                cell.ReadOnly = added;
                            }
                        }
                    }
                    catch (Exception ex2)        // cell.Rows.Count = 0
                    {
                        SnapPlus.Logging.Syslog.Log.WriteEntry(ex2.Message, "dataGridViewDailyLog_Enter(cell.ReadOnly)", SnapPlus.Logging.Syslog.Log.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "dataGridViewDailyLog_Enter()", SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Uses getTabIndex to pick the tab index, then applies the headers for it.
        /// </summary>
        private void setGridHeaders()
        {
            setGridHeaders(getTabIndex());
        }

        /// <summary>
        /// Sets column visibility, read-only state and header fonts for a tab index, then reapplies
        /// the saved column widths.
        /// </summary>
        private void setGridHeaders(int tabPage)
        {
            DataGridView dgv = getControl();
            Font defaultFont = new Font(Font, FontStyle.Bold);          // For IsCafo only columns
            Font italicFont = new Font(Font, FontStyle.Italic);         // For optional columns and no-edit columns

            // Hide/show off optional columns to not clutter screen
            bool spreaderActive = tabPage.Equals(1) || tabPage.Equals(0);

            ColumnAdded.Visible = true;                     // Computed not stored
            ColumnApplicationDate.Visible = true;
            ColumnCropYear.Visible = true;
            ColumnSeason.Visible = true;
            ColumnDriver.Visible = spreaderActive && IsCAFO;
            ColumnFieldName.Visible = true;
            ColumnSpreadableAcres.Visible = true;
            ColumnAcresApplied.Visible = true;
            ColumnNutrientSource.Visible = true;
            ColumnNutrientType.Visible = true;
            ColumnNO3Inhib.Visible = spreaderActive;
            ColumnSpreaderVolume.Visible = spreaderActive;
            ColumnLoads.Visible = spreaderActive;
            ColumnRate.Visible = true;
            ColumnSoilConditions.Visible = spreaderActive && IsCAFO;
            ColumnWeather.Visible = spreaderActive && IsCAFO;
            ColumnApplication.Visible = true;
            ColumnNotes.Visible = true;

            // Highlight columns
            for (int i = 0; i < dgv.ColumnCount; i++)
            {
                string items = dgv.Columns[i].HeaderText;

                // Read-only is checked first, so a read-only column becomes italic gray even when
                // a later branch would match it; Rate and Loads are restyled again after their
                // read-only state is set below.
                if (dgv.Columns[i].ReadOnly)
                {
                    dgv.Columns[i].HeaderCell.Style.Font = new Font(dgv.DefaultCellStyle.Font, FontStyle.Italic);
                    dgv.Columns[i].DefaultCellStyle.Font = new Font(dgv.DefaultCellStyle.Font, FontStyle.Italic);
                    dgv.Columns[i].DefaultCellStyle.ForeColor = Color.DarkGray;
                }
                else if (i == ColumnNotes.Index) dgv.Columns[i].HeaderCell.Style.Font = italicFont;
                else if (i == ColumnDriver.Index || i == ColumnSoilConditions.Index || i == ColumnWeather.Index)
                {
                    // Driver, Soil Conditions and Weather get bold headers only when they are
                    // shown for a CAFO spreader tab; otherwise their headers are italic.
                    if (IsCAFO && spreaderActive) dgv.Columns[i].HeaderCell.Style.Font = defaultFont;
                    else dgv.Columns[i].HeaderCell.Style.Font = italicFont;
                }
                else
                {
                    dgv.Columns[i].HeaderCell.Style.Font = new Font(dgv.DefaultCellStyle.Font, FontStyle.Bold);
                }
            }

            ColumnCropYear.ToolTipText = "The Crop Year overrides the year determined from the application date.";
            ColumnSeason.ToolTipText = "The Season overrides the season determined from the application date.";
            ColumnApplicationDate.ToolTipText = "Applications after harvest are the following crop year.";
            ColumnSpreadableAcres.ToolTipText = "Acres available for spreading.";
            ColumnNO3Inhib.ToolTipText = "Added NO₃ Inh.";

            if (spreaderActive)
            {
                // On spreader tabs the radio buttons choose which of Rate and Loads is typed in;
                // the other one is locked. Other tabs always allow Rate and lock Loads.
                ColumnRate.ReadOnly = !radioButtonRate.Checked;
                ColumnLoads.ReadOnly = !radioButtonLoads.Checked;
            }
            else
            {
                ColumnRate.ReadOnly = false;
                ColumnLoads.ReadOnly = true;
            }

            // The locked one of Rate and Loads is drawn italic gray and the other bold black; if
            // neither is read-only, both keep the style from the loop above.
            if (ColumnRate.ReadOnly)
            {
                ColumnRate.HeaderCell.Style.Font = italicFont;
                ColumnRate.DefaultCellStyle.Font = italicFont;
                ColumnRate.DefaultCellStyle.ForeColor = Color.DarkGray;
                ColumnLoads.HeaderCell.Style.Font = defaultFont;
                ColumnLoads.DefaultCellStyle.Font = defaultFont;
                ColumnLoads.DefaultCellStyle.ForeColor = Color.Black;
            }
            else if (ColumnLoads.ReadOnly)
            {
                ColumnRate.HeaderCell.Style.Font = defaultFont;
                ColumnRate.DefaultCellStyle.Font = defaultFont;
                ColumnRate.DefaultCellStyle.ForeColor = Color.Black;
                ColumnLoads.HeaderCell.Style.Font = italicFont;
                ColumnLoads.DefaultCellStyle.Font = italicFont;
                ColumnLoads.DefaultCellStyle.ForeColor = Color.DarkGray;
            }

            // Widths are reapplied with reset false, so the user's saved widths for the tab are
            // used.
            RestoreGridColumns(false);
        }

        /// <summary>
        /// Refills the crop year combo and selects cropYear, storing it in CurrentCropYear.
        /// </summary>
        private void setComboBoxCropYear(Guid fieldID, int cropYear)
        {
            // SelectionChangeCommitted is detached while items are replaced, so the refill does
            // not fire the year-change handler; it is reattached after the try/catch, but only if
            // the combo is visible.
            comboBoxCropYear.SelectionChangeCommitted -= comboBoxCropYear_SelectionChangeCommitted;
            try
            {
                if (!SnapPlus.GetData.Data.isDatabaseActive() || !FieldsTab.Data.fieldIsActive())
                {
                    // With no active database or field, the combo holds only the default current
                    // crop year as a string, and nothing is selected.
                    setDefaultCropYear();
                    comboBoxCropYear.Items.Clear();
                    comboBoxCropYear.Items.Add(CurrentCropYear.ToString());
                }
                else
                {
                    // A year outside Const.MIN_YEAR to Const.MAX_YEAR is replaced by the default
                    // current crop year.
                    if (cropYear < Const.MIN_YEAR || cropYear > Const.MAX_YEAR)
                    {
                        setDefaultCropYear();  // Set the current crop year
                        cropYear = CurrentCropYear;
                    }

                    var retValNutrient = false;
                    var retValAnalysis = false;
                    int minYearN = 0;
                    int minYearA = 0;
                    int maxYearN = 0;
                    int maxYearA = 0;
                    Guid farmid = SnapPlus.GetData.Data.getCurrentFarmID();

                    retValNutrient = SnapPlus.GetData.Data.getMinMaxNutrientSources(farmid, out minYearN, out maxYearN);
                    retValAnalysis = SnapPlus.GetData.Data.getMinMaxCropYears(farmid, fieldID, out minYearA, out maxYearA);
                    // The year range is taken from both sources when both succeed, from the
                    // nutrient source years alone when only those succeed, and from cropYear alone
                    // when neither does; if only the analysis lookup succeeds, its range is kept
                    // unchanged.
                    if (retValNutrient && retValAnalysis)
                    {
                        if (minYearN < minYearA) minYearA = minYearN;
                        if (maxYearN > maxYearA) maxYearA = maxYearN;
                    }
                    else if (retValNutrient && !retValAnalysis)
                    {
                        minYearA = minYearN;
                        maxYearA = maxYearN;
                    }
                    else if (!retValNutrient && !retValAnalysis)
                    {
                        minYearA = cropYear;
                        maxYearA = cropYear;
                    }

                    // The range is then widened to include cropYear, so the selection below always
                    // has a matching item.
                    if (cropYear < minYearA) minYearA = cropYear;
                    if (cropYear > maxYearA) maxYearA = cropYear;

                    comboBoxCropYear.Items.Clear();
                    for (int loopYear = minYearA; loopYear <= maxYearA; loopYear++)
                        comboBoxCropYear.Items.Add(loopYear.ToString());
                    // Items are strings, so the year is selected by its string form.
                    comboBoxCropYear.SelectedItem = cropYear.ToString();
                    comboBoxCropYear.Text = cropYear.ToString();
                    CurrentCropYear = cropYear;
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "UserControlDailyLog::setComboBoxCropYear()", SnapPlus.Logging.Syslog.Log.Error);
            }
            if (comboBoxCropYear.Visible) comboBoxCropYear.SelectionChangeCommitted += comboBoxCropYear_SelectionChangeCommitted;
        }

        private void setDefaultCropYear()
        {
            CurrentCropYear = SnapPlus.GetData.Data.getCurrentCropYear();
        }

        /// <summary>
        /// Shows the CAFO notice list in a modal dialog owned by this control and disposes it once
        /// closed.
        /// </summary>
        private void ShowCafoNotice()
        {
            SnapPlusV2.Dialogs.DialogShowList CAFONotice = new SnapPlusV2.Dialogs.DialogShowList();
            CAFONotice.Init("Form 3200-123A (R 11/05)", Lists.Data.GetCafoNotice());
            CAFONotice.ShowDialog(this);
            CAFONotice.Dispose();
        }

        // Calculate Loads from spreader volume - side effect updates the model directly
        private double calculateLoads(int rr)
        {
            // Solids and wet slurry have undefined spreader rates
            if (!SnapPlus.Utility.Lists.Data.FindKey(SnapPlus.Utility.Lists.Data.DailyLogClassesStr, GridDataSource[rr].sourceClass).Equals(0))
            {
                GridDataSource[rr].SpreaderVolume = GridDataSource[rr].Rate * GridDataSource[rr].AcresApplied;
                GridDataSource[rr].NumberOfLoads = 1;
                return GridDataSource[rr].NumberOfLoads;
            }
            else
            {
                // For class 0, loads are the total applied amount divided by spreader volume. For
                // example, 10 acres at 5000 units per acre with a 2500-unit spreader gives 20
                // loads.
                double dACRES = GridDataSource[rr].AcresApplied;
                double dSV = GridDataSource[rr].SpreaderVolume;
                double dVintheSpreader = dACRES * GridDataSource[rr].Rate; // Amount in the spreader
                double dLOAD = 0.0;
                // With no spreader volume, 0 loads are passed on. This branch returns the value
                // from getAppliedLoads and does not write it to the row.
                if (dSV > 0.0)
                {
                    dLOAD = dVintheSpreader / dSV;
                }
                dLOAD = getAppliedLoads(dLOAD);

                return dLOAD;
            }
        }

        // Calculate rate =  [spreader volume] x [#loads] / [acres]

        /// <summary>
        /// Calculate the rate as a function of spreader volume, number of loads, and acres applied
        /// </summary>
        /// <param name="rr">row index</param>
        /// <returns></returns>
        private double calculateRate(int rr)
        {
            // Solids and wet slurry have undefined spreader rates
            if (!SnapPlus.Utility.Lists.Data.FindKey(SnapPlus.Utility.Lists.Data.DailyLogClassesStr, GridDataSource[rr].sourceClass).Equals(0))
            {
                GridDataSource[rr].SpreaderVolume = GridDataSource[rr].Rate * GridDataSource[rr].AcresApplied; // Rate must be set
                GridDataSource[rr].NumberOfLoads = 1;
                return GridDataSource[rr].Rate; // No change
            }
            else
            {
                double dacres = GridDataSource[rr].AcresApplied;
                double dRate = 0.0;

                // For class 0, rate is spreader volume times loads divided by acres: 2500 units
                // times 20 loads over 10 acres gives 5000 units per acre. Zero acres gives 0.
                if (dacres > 0.0)
                {
                    dRate = GridDataSource[rr].SpreaderVolume * GridDataSource[rr].NumberOfLoads / dacres;
                }

                // The computed rate is passed through getAppliedRate and returned; this branch
                // does not write it to the row.
                dRate = getAppliedRate(dRate);

                return dRate;
            }
        }
    }
}
