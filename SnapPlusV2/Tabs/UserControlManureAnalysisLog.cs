/*
 * Backs a manure-analysis tab with two linked grids. The upper grid shows one average record per
 * source, season and crop year; the lower grid shows the individual lab samples behind the
 * selected average. resetGrids recomputes and reloads the averages, then resetGridLog loads the
 * samples for the chosen average row, and entering another average row reloads the sample grid. A
 * committed sample edit passes through dataGridViewLog_CellValueChanged into
 * SampleLogCellValueChanged, which can move the sample to another season, year or source and then
 * recomputes averages with the trimmed mean in AverageAnalysis. The Binding flags and the
 * enable*Events helpers keep grid handlers idle while lists are rebuilt, so the order of
 * detaching, rebinding and re-attaching matters throughout.
 */
using SnapPlus.DataClasses.DatabaseMaint;
using SnapPlus.DejaDAL;
using static SnapPlus.GetData;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlusV2.Dialogs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DataAccess = SnapPlus.DataAccess;
using Syslog = SnapPlus.Logging.Syslog;
using UpdateData = SnapPlus.UpdateData;
using Utility = SnapPlus.Utility;

namespace SnapPlusV2.Tabs
{
    public partial class UserControlManureAnalysisLog : UserControl
    {
        private const string className = "UserControlFarm ";
        private ToolTip tooltipDailyLog;
        /// <summary>
        /// Sample number written on every average record this control creates or saves, alongside
        /// the IsAverage flag, so average rows read differently from lab samples.
        /// </summary>
        private const string AVG_SAMPLE_NUMBER = "average";
        /// <summary>
        /// Set the first time the control becomes visible; RestoreSplitterSettings and
        /// SaveSplitterSettings do nothing before then, so the splitter position of a hidden
        /// control is never stored over the saved fraction.
        /// </summary>
        private bool SplitterLoaded = false;


        /// <summary>
        /// First item of the source filter combo box; while it is selected resetGridAvg loads the
        /// averages of every source instead of one source's averages.
        /// </summary>
        private const string ShowAllSources = "Show all sources";
        /// <summary>
        /// Column layouts captured in the constructor from the designer state;
        /// RestoreGridColumns(true) applies them again.
        /// </summary>
        private string GridColumnWidthsDefaultAvg { get; set; }
        private string GridColumnWidthsDefaultLog { get; set; }
        /// <summary>
        /// Designer splitter position as a fraction of control height, for example 129 / 623 ≈
        /// 0.207, so it can be scaled to whatever height the control has later.
        /// </summary>
        private double SplitterDistanceDefault { get; set; }
        private Guid FarmID { get; set; }
        private string FarmName { get; set; }

        /// <summary>
        /// Crop year the grids show. The setter keeps only years from 1981 to 2099; any other
        /// value, such as 0 or 2100, is replaced by the data layer's current crop year.
        /// </summary>
        public int CurrentCropYear
        {
            get
            {
                return _CurrentCropYear;
            }
            set
            {
                if (value > 1980 && value < 2100) _CurrentCropYear = value;
                else _CurrentCropYear = SnapPlus.GetData.Data.getCurrentCropYear();
            }
        }
        private int _CurrentCropYear { get; set; } = 0;

        /// <summary>
        /// One value flagged as an outlier by AverageAnalysis, with the distance used to rank it;
        /// the values with the largest distances are dropped from the mean first.
        /// </summary>
        private class TStdRecord
        {
            public double value;
            public double delta;
        }

        /// <summary>
        /// Per-nutrient averages for one group of samples; the -1 starting values are overwritten
        /// by AverageAnalysis, which yields 0 for an empty group and -1 when averaging throws.
        /// </summary>
        private class TAvgRecord
        {
            public bool Status = false;
            public double DM = -1;
            public double NSurface = -1;
            public double NIncorp = -1;
            public double NInject = -1;
            public double P2O5 = -1;
            public double K2O = -1;
            public double NH4 = -1;
            public double S = -1;
        }

        private int DebugLevel { get; set; }


        /// <summary>
        /// Lists bound to the upper and lower grids. After binding, the code clears and refills
        /// them in place, so the grids keep the same data source object.
        /// </summary>
        private MySortableBindingList<SnapPlus.DejaDAL.ManureAnalysis> GridDataSourceAvg { get; set; }
        private MySortableBindingList<SnapPlus.DejaDAL.ManureAnalysis> GridDataSourceLog { get; set; }
        /// <summary>
        /// False while the control is hidden; dataGridViewLog_CellValueChanged ignores every change
        /// until VisibleChanged has finished its refresh and sets this to true.
        /// </summary>
        private bool VisibleComplete = false;
        /// <summary>
        /// Raised whenever bindings are cleared and lowered by dataGridView_DataBindingComplete
        /// once a grid holds all its rows. BindingGridLog and BindingGridAvg track the two grids
        /// separately, and BindingGrid is false only when both are, so handlers that check these
        /// flags stay idle during rebinding.
        /// </summary>
        private bool BindingGrid = true;
        private bool BindingGridLog = true;
        private bool BindingGridAvg = true;
        /// <summary>
        /// Manure sources for the displayed crop year, filled by resetCombobox. They supply the
        /// names in the source filter and in the source-name column, and adding a sample is refused
        /// while the list is empty.
        /// </summary>
        private List<NutrientSources> ManureSourcesList = new List<NutrientSources>();




        /// <summary>
        /// Builds the designer controls with the edit handlers detached, then records the default
        /// column layouts and splitter fraction and marks the nutrient columns as Double.
        /// </summary>
        public UserControlManureAnalysisLog()
        {
            InitializeComponent();
            // Detaches the edit handlers that InitializeComponent attached, so no cell change is
            // processed before Init binds real data.
            enableUpdateEvents(false);
            // Empty lists until Init, so the tab can be shown before a farm is open.
            GridDataSourceAvg = new MySortableBindingList<ManureAnalysis>();
            GridDataSourceLog = new MySortableBindingList<ManureAnalysis>();
            try
            {
                // Snapshots of the designer column layout, used as the reset target by
                // RestoreGridColumns(true).
                GridColumnWidthsDefaultLog = Utility.Controls.GetGridColumnSettings(dataGridViewLog);
                GridColumnWidthsDefaultAvg = Utility.Controls.GetGridColumnSettings(dataGridViewAvg);
                // Stored as a fraction of height so it can be reapplied after a resize; with the
                // designer sizes this is 129 / 623.
                SplitterDistanceDefault = (double)splitContainer1.SplitterDistance / (double)Height;
                if (SnapPlusV2.Properties.Settings.Default.SplitterDistanceSoilTest < 0.1) SnapPlusV2.Properties.Settings.Default.SplitterDistanceManureAnalysis = SplitterDistanceDefault;
                if (SnapPlusV2.Properties.Settings.Default.SplitterDistanceSoilTest > 0.9) SnapPlusV2.Properties.Settings.Default.SplitterDistanceManureAnalysis = SplitterDistanceDefault;
                tooltipDailyLog = new ToolTip();

            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog()::Constructor", Log.Error);
            }
            // dataGridViewLog_CellValidating recognises nutrient columns by this Double value type
            // and applies its numeric rule to them; the nine columns run from DM through S.
            dataGridViewLog.Columns[ColumnDM.Index].ValueType = typeof(Double);
            dataGridViewLog.Columns[ColumnTotalN.Index].ValueType = typeof(Double);
            dataGridViewLog.Columns[ColumnNH4.Index].ValueType = typeof(Double);
            dataGridViewLog.Columns[ColumnN.Index].ValueType = typeof(Double);
            dataGridViewLog.Columns[ColumnNIncorp.Index].ValueType = typeof(Double);
            dataGridViewLog.Columns[ColumnNInject.Index].ValueType = typeof(Double);
            dataGridViewLog.Columns[ColumnP2O5.Index].ValueType = typeof(Double);
            dataGridViewLog.Columns[ColumnK2O.Index].ValueType = typeof(Double);
            dataGridViewLog.Columns[ColumnS.Index].ValueType = typeof(Double);

        }

        /// <summary>
        /// Loads the current farm and crop year, rebuilds both grid lists and refreshes the grids
        /// with the edit handlers detached, then attaches the handlers. Nothing happens when no
        /// database is active.
        /// </summary>
        public bool Init()
        {
            bool ret = false;
            if (!SnapPlus.GetData.Data.isDatabaseActive()) return ret;
            FarmName = SnapPlus.GetData.Data.getCurrentFarmName();
            FarmID = SnapPlus.GetData.Data.getCurrentFarmID();
            // Sets the import and export tooltips and makes both buttons visible.
            getExcel();
            enableUpdateEvents(false);

            try
            {
                Utility.GridColors.SetGridColors(dataGridViewAvg);
                Utility.GridColors.SetGridColors(dataGridViewLog);
                CurrentCropYear = SnapPlus.GetData.Data.getCurrentCropYear();
                GridDataSourceAvg = new MySortableBindingList<ManureAnalysis>();
                GridDataSourceLog = new MySortableBindingList<ManureAnalysis>();
                DebugLevel = 1;
                // RefreshManureAnalysisLog returns at once while the control is hidden; in that
                // case VisibleChanged performs the refresh when the tab is shown.
                RefreshManureAnalysisLog(CurrentCropYear);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::Init()", Log.Error);
            }


            enableUpdateEvents(true);
            return ret;


        }


        private void getExcel()
        {
            toolTip1.SetToolTip(panelImport, "Import from Excel file");
            toolTip1.SetToolTip(panelSave, "Export to Excel file");
            buttonImport.Visible = true;
            buttonExport.Visible = true;
        }

        /// <summary>
        /// Unbinds the average grid. The binding flags are raised before the data source changes,
        /// so handlers that check them ignore the events this fires;
        /// dataGridView_DataBindingComplete lowers the flags again after the next bind.
        /// </summary>
        private void ClearAvgBindings()
        {
            BindingGrid = true;
            BindingGridAvg = true;

            try
            {
                DataGridView x = dataGridViewAvg;
                x.AutoGenerateColumns = false;
                x.DataBindings.Clear();
                x.DataSource = null;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::ClearBindings()", Log.Warning);
            }
        }




        /// <summary>
        /// Same as ClearAvgBindings, applied to the sample grid and its flag.
        /// </summary>
        private void ClearLogBindings()
        {
            BindingGrid = true;
            BindingGridLog = true;

            try
            {
                DataGridView x = dataGridViewLog;
                x.AutoGenerateColumns = false;
                x.DataBindings.Clear();
                x.DataSource = null;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::ClearBindings()", Log.Warning);
            }
        }

        /// <summary>
        /// Binds the average grid to GridDataSourceAvg without generating columns, so only the
        /// designer columns appear and they are filled through their DataPropertyName. Returns
        /// false if binding throws.
        /// </summary>
        private bool BindAvg()
        {
            bool ret = true;
            try
            {
                DataGridView x = dataGridViewAvg;
                x.AutoGenerateColumns = false;
                x.DataSource = GridDataSourceAvg;
                x.AutoGenerateColumns = false;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlFarm BindAvg()", Log.Warning);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Same as BindAvg, for the sample grid and GridDataSourceLog.
        /// </summary>
        private bool BindLog()
        {
            bool ret = true;
            try
            {

                DataGridView x = dataGridViewLog;
                x.AutoGenerateColumns = false;
                x.DataSource = GridDataSourceLog;
                x.AutoGenerateColumns = false;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlFarm BindLog()", Log.Warning);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// After a source's nutrient values change, marks every field that has a nutrient
        /// application from that source as changed so the fields tab can recompute it. A null
        /// source, an unknown farm or a source without applications changes nothing.
        /// </summary>
        public void OnSourceChanged(NutrientSources theSource)
        {
            if (theSource == null) return;
            Farms theFarm = SnapPlus.GetData.Data.getFarmByID(theSource.farmID);
            if (theFarm == null) return;

            List<NutrientApps> theApps = SnapPlus.GetData.Data.getNutrientAppsBySourceID(theFarm.ID, theSource.ID);
            if (theApps.Count > 0)
            {
                List<string> strList = new List<string>();
                foreach (NutrientApps app in theApps)
                {
                    Fields field = SnapPlus.GetData.Data.getFieldByID(app.farmID, app.fieldID);
                    FieldsTab.Data.AddToChangedFields(field);

                }
            }

        }

        /// <summary>
        /// Detaches both grids' RowEnter handlers and, when state is true, attaches one of each.
        /// Removing a handler that is not attached has no effect, and each is removed twice, so a
        /// call with true leaves a single subscription whenever at most two were present before.
        /// </summary>
        private void enableRowEnterEvents(bool state)
        {
            dataGridViewAvg.RowEnter -= new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewAvg_RowEnter);
            dataGridViewLog.RowEnter -= new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewLog_RowEnter);
            dataGridViewAvg.RowEnter -= new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewAvg_RowEnter);
            dataGridViewLog.RowEnter -= new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewLog_RowEnter);
            if (state)
            {
                dataGridViewAvg.RowEnter += new DataGridViewCellEventHandler(dataGridViewAvg_RowEnter);
                dataGridViewLog.RowEnter += new DataGridViewCellEventHandler(dataGridViewLog_RowEnter);
            }

        }
        /// <summary>
        /// Same pattern for the three sample-grid edit handlers. Callers pass false before writing
        /// grid cells from code, so their own writes do not run back through the edit logic.
        /// </summary>
        private void enableUpdateEvents(bool state)
        {
            dataGridViewLog.CellValidating -= new System.Windows.Forms.DataGridViewCellValidatingEventHandler(dataGridViewLog_CellValidating);
            dataGridViewLog.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewLog_CellValueChanged);
            dataGridViewLog.CurrentCellDirtyStateChanged -= new EventHandler(this.dataGridViewLog_CurrentCellDirtyStateChanged);
            dataGridViewLog.CellValidating -= new System.Windows.Forms.DataGridViewCellValidatingEventHandler(dataGridViewLog_CellValidating);
            dataGridViewLog.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewLog_CellValueChanged);
            dataGridViewLog.CurrentCellDirtyStateChanged -= new EventHandler(this.dataGridViewLog_CurrentCellDirtyStateChanged);
            if (state)
            {
                dataGridViewLog.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(dataGridViewLog_CellValidating);
                dataGridViewLog.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewLog_CellValueChanged);
                dataGridViewLog.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridViewLog_CurrentCellDirtyStateChanged);
            }

        }

        /// <summary>
        /// Prompts until the user enters a sample number that is not blank and not already in the
        /// sample grid, and returns it trimmed. Cancelling ends the loop and returns the text last
        /// entered with OK, or an empty string if the first prompt is cancelled.
        /// </summary>
        private string getNewSampleNumber()
        {
            string newName = "";
            DialogInputBox d = new DialogInputBox("Enter new sample name:", newName);
            bool stat = true;

            while (stat)
            {
                if (d.ShowDialog() == DialogResult.OK)
                {
                    newName = d.TheText.Trim();
                    // Uniqueness is checked only against the samples now in the grid, that is, the
                    // selected source and season, using exact case-sensitive string equality.
                    stat = GridDataSourceLog.Where(x => x.SampleNumber.Equals(newName)).Count() > 0;
                    if (stat) d.Setup("Name exists: Re-Enter new sample name:", "");
                    else if (newName.Length == 0)
                    {
                        d.Setup("Name is blank: Re-Enter new sample name:", "");
                        stat = true;
                    }
                }
                else stat = false;
            }
            d.Dispose();
            return newName;
        }

        /// <summary>
        /// Applies a committed edit in sample row rr, column cc, to the bound record and keeps its
        /// season, crop year and source consistent. It then recomputes averages and removes an
        /// average left without samples. Returns the index of the average row that now matches the
        /// sample, for the caller to select, or -1 if none does.
        /// </summary>
        private int SampleLogCellValueChanged(int rr, int cc)
        {
            bool updateAvg = false;
            bool doCalc = false;

            DataGridView control = dataGridViewLog;
            ManureAnalysis logRecord = GridDataSourceLog[rr];
            // Average for the sample's source, year and season before the edit; used at the end to
            // delete that average if the edit left its group without samples.
            ManureAnalysis avgRecord = GridDataSourceAvg.ToList().Find(f => f.IsAverage && f.CropYear.Equals(logRecord.CropYear) && f.SeasonCode.Equals(logRecord.SeasonCode) && f.sourceID.Equals(logRecord.sourceID));
            string labelNoteText = "";
  

            try
            {
                // Reads the new cell text, with an empty default when the cell holds no value.
                Utility.GridControl.getCellValueString(control.Rows[rr].Cells[cc], "", out string cv);
                string newStr;
                int newIndex;
                // Season edit: an unknown season name falls back to index 0 and that name is
                // written back into the cell. The record takes the chosen season, but its crop
                // year comes from the sample date.
                if (cc.Equals(ColumnSeason.Index))
                {
                    newStr = cv;
                    newIndex = SnapPlus.Utility.Lists.Data.GetSeasonCode(newStr);
                    if (newIndex < 0)
                    {
                        newIndex = 0;
                        newStr = SnapPlus.Utility.Lists.Data.SeasonStr[newIndex];
                        control.Rows[rr].Cells[cc].Value = newStr;
                    }
                    int oldYr = GridDataSourceLog[rr].CropYear;
                    // Season and crop year implied by the sample date, independent of the season
                    // the user just picked.
                    int newSeason = SnapPlus.Utility.Parsers.Data.getSeasonCode(GridDataSourceLog[rr].SampleDate);
                    int newYr = SnapPlus.Utility.Parsers.Data.getCropYear(GridDataSourceLog[rr].SampleDate);

                    GridDataSourceLog[rr].SeasonCode = newIndex;
                    GridDataSourceLog[rr].CropYear = newYr;


                    // The two cases that cross the year boundary. A date that falls in summer (3)
                    // relabelled as fall (0) moves to the next crop year, and a fall date
                    // relabelled as summer moves to the previous one; for example, a summer sample
                    // of crop year 2023 relabelled as fall ends up in 2024.
                    if (newSeason.Equals(3) && newIndex.Equals(0))
                    {
                        if (!GridDataSourceLog[rr].CropYear.Equals(newYr + 1))
                        {
                            GridDataSourceLog[rr].CropYear = newYr = newYr + 1;
                            labelNoteText = "Log record " + GridDataSourceLog[rr].sourceName + " -- " + newStr + " moved to " + newYr.ToString() ;
                        }
                    }
                    else if (newSeason.Equals(0) && newIndex.Equals(3))
                    {
                        if (!GridDataSourceLog[rr].CropYear.Equals(newYr - 1))
                        {
                            GridDataSourceLog[rr].CropYear = newYr = newYr - 1;
                        }
                    }


                    // A crop year change is reported in the note label above the sample grid.
                    if (!GridDataSourceLog[rr].CropYear.Equals(oldYr))
                    {
                        labelNoteText = labelNoteText + "Log record " + GridDataSourceLog[rr].sourceName + " -- " + cv + " moved to " + newYr.ToString() ;
                    }
                    // Season, source and date edits can move the sample into another group, so the
                    // averages of the whole year are recomputed, not just one row's.
                    doCalc = true;
                }
                else if (cc.Equals(ColumnSourceName.Index))
                {
                    // Source edit: the name is looked up in ManureSourcesList. A match copies its
                    // ID, name and solid flag into the record and shows its type; an unmatched
                    // name leaves the record with an empty source ID and a blank type cell.
                    string theName = cv;
                    string oldName = GridDataSourceLog[rr].sourceName;
                    NutrientSources theSource = ManureSourcesList.Find(Item => Item.nutrientName.Equals(theName));
                    if (theSource != null && !theSource.ID.Equals(Guid.Empty))
                    {
                        GridDataSourceLog[rr].sourceID = theSource.ID;
                        GridDataSourceLog[rr].sourceName = theSource.nutrientName;
                        GridDataSourceLog[rr].IsSolid = theSource.IsSolid;
                        control.Rows[rr].Cells[ColumnSourceType.Index].Value = theSource.nutrientType;
                    }
                    else

                    {
                        GridDataSourceLog[rr].sourceID = Guid.Empty;
                        control.Rows[rr].Cells[ColumnSourceType.Index].Value = "";
                    }
                    doCalc = true;
                }
                else if (cc.Equals(ColumnSampleDate.Index))
                {
                    // Sample date edit: season and crop year are derived from the new date, and
                    // the cell is given the date text that getSeasonCode returns.
                    string newSampleDate = cv;
                    string sampleDateString = "";
                    int newSeasonCode = SnapPlus.Utility.Parsers.Data.getSeasonCode(newSampleDate, ref sampleDateString);
                    int newCropYear = SnapPlus.Utility.Parsers.Data.getCropYear(newSampleDate);
                    int oldCropYear = GridDataSourceLog[rr].CropYear;

                    control.Rows[rr].Cells[cc].Value = sampleDateString;

                    GridDataSourceLog[rr].SampleDate = newSampleDate;
                    GridDataSourceLog[rr].SeasonCode = newSeasonCode;
                    GridDataSourceLog[rr].CropYear = newCropYear;
                    // When the new date moves the sample into another crop year, the source is
                    // looked up by name in both years. If the new year has no such source, the old
                    // source is copied into the new year under a new ID, the sample points at the
                    // copy, and the note says 'added to' instead of 'moved to'.
                    if (!newCropYear.Equals(oldCropYear))
                    {
                        labelNoteText =  "Log record " + GridDataSourceLog[rr].sourceName + " -- " + sampleDateString + " moved to " + newCropYear.ToString() ;
                        NutrientSources oldSource = SnapPlus.GetData.Data.getNutrientSource(Guid.Empty, GridDataSourceLog[rr].sourceName, oldCropYear);
                        NutrientSources newSource = SnapPlus.GetData.Data.getNutrientSource(Guid.Empty, GridDataSourceLog[rr].sourceName, newCropYear);
                        if (newSource.ID.Equals(Guid.Empty)) // new source not found
                        {
                            Classes.CopyTo(oldSource, newSource);
                            newSource.ID = Guid.NewGuid();
                            newSource.CropYear = newCropYear;
                            UpdateData.Data.AddToList(newSource, true);
                            GridDataSourceLog[rr].sourceID = newSource.ID;
                            labelNoteText = labelNoteText.Replace(" moved to ", " added to ");
                        }
                    }
                    doCalc = true;
                }
                else if (cc >= ColumnDM.Index)
                {
                    updateAvg = true;
                }

                // N inject is derived from Total N, NH-4 and dry matter, so a change to any of
                // these recomputes it for the row.
                if (cc.Equals(ColumnTotalN.Index) || cc.Equals(ColumnNH4.Index) || cc.Equals(ColumnDM.Index))
                {
                    GridDataSourceLog[rr].NInject = getNInject(rr);
                }
                labelNoteLog.Text = labelNoteText;
                if (!string.IsNullOrWhiteSpace(labelNoteText)) labelNoteText = labelNoteText.Trim();

            }
            catch (Exception ex)
            {
                labelNoteText = labelNoteText + "Exception" ;
                Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::dataGridViewLog_CellValueChanged(Exception)", Log.Error);
            }
            try
            {
                try
                {
                    // Makes the edited cell current again, since the steps above may have moved or
                    // cleared the current cell.
                    control.CurrentCell = dataGridViewLog.Rows[rr].Cells[cc];
                }
                catch (Exception ex)
                {
                    labelNoteText = "Current cell Exception;";
                    Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::dataGridViewLog_CellValueChanged(current cell)", Log.Error);
                }
            }
            finally
            {
                labelNoteLog.Text = labelNoteText;
            }

            try
            {
                // The record is read again because the edit may have changed its year, season or
                // source. If no average exists for the new key, one is added and a full
                // recalculation is forced.
                logRecord = GridDataSourceLog[rr];
                ManureAnalysis newAvgRecord = GridDataSourceAvg.ToList().Find(f => f.IsAverage && f.CropYear.Equals(logRecord.CropYear) && f.SeasonCode.Equals(logRecord.SeasonCode) && f.sourceID.Equals(logRecord.sourceID));
                if (newAvgRecord == null)
                {
                    AddAverageRecord(rr);
                    doCalc = true;
                }
                // A full recalculation reads the displayed year's samples from the database; the
                // row form averages only the samples held in GridDataSourceLog.
                if (doCalc)
                {
                    CalculateAverages(CurrentCropYear);
                }
                else if (updateAvg) CalculateAverages(rr, Guid.Empty, Guid.Empty, -1, -1);

            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::dataGridViewLog_CellValueChanged(update averages)", Log.Error);
            }

            try
            {
                // Checks the group the sample belonged to before the edit. If no sample records
                // remain for that source, year and season, its average is deleted from the
                // database and from the grid list, and both grids are reloaded.
                List<ManureAnalysis> theRecords = SnapPlus.GetData.Data.getManureAnalysis(avgRecord.farmID, avgRecord.sourceID, avgRecord.CropYear, avgRecord.SeasonCode, false);
                if (theRecords.Count.Equals(0))
                {
                    UpdateData.Data.DeleteFromDatabase(avgRecord, true);
                    int avgRecordIndex = GridDataSourceAvg.ToList().FindIndex(f => f.ID.Equals(avgRecord.ID));
                    if (avgRecordIndex >= 0)
                    {
                        UpdateData.Data.DeleteFromDatabase(GridDataSourceAvg[avgRecordIndex], true);
                        GridDataSourceAvg.RemoveAt(avgRecordIndex);
                    }
                    // A delete reloads the analyses from the database, so both grids take the
                    // reloaded records; edits to the old ones would not be saved.
                    resetGridAvg(CurrentCropYear);
                    // Reloads the sample grid for the average row of the edited record's source
                    // and season; when there is no such row FindIndex gives -1, which resetGridLog
                    // treats as row 0.
                    resetGridLog(GridDataSourceAvg.ToList().FindIndex(f => f.sourceID.Equals(logRecord.sourceID) && f.SeasonCode.Equals(logRecord.SeasonCode)), CurrentCropYear);
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::dataGridViewLog_CellValueChanged(check/remove averages)", Log.Error);
            }

            int avgRecordIndex2 = -1;
            try
            {
                // Falls back to the average grid's current row when rr lies outside the sample
                // list, as after a reload that dropped the row.
                avgRecordIndex2 = dataGridViewAvg.CurrentCell.RowIndex;
                if (rr >= 0 && rr < GridDataSourceLog.Count)
                {
                    ManureAnalysis log = GridDataSourceLog[rr];
                    avgRecordIndex2 = GridDataSourceAvg.ToList().FindIndex(f => f.IsAverage && f.CropYear.Equals(log.CropYear) && f.SeasonCode.Equals(log.SeasonCode) && f.sourceID.Equals(log.sourceID));
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::dataGridViewLog_CellValueChanged(set avgRowIndex)", Log.Error);
            }

            return avgRecordIndex2;
        }

        /// <summary>
        /// Deletes sample row rr from the database and the grid list, saves, and reloads the
        /// averages. Returns the average row to select next: unchanged while samples remain,
        /// otherwise the row above, wrapping to the last row when the emptied group was row 0.
        /// </summary>
        private int DeleteLogRecord(DataGridView control, int rr, int avgRowIndex)
        {
            int Yr = GridDataSourceLog[rr].CropYear;
            UpdateData.Data.DeleteFromDatabase(GridDataSourceLog[rr], true);
            GridDataSourceLog.RemoveAt(rr);
            SnapPlus.DataAccess.Data.Save(false);
            if (GridDataSourceLog.Count == 0)
            {
                // With the group empty, the displayed crop year is reloaded and the selection
                // steps back; for example, avgRowIndex 0 with 4 average rows becomes 3.
                Yr = CurrentCropYear;
                avgRowIndex--;
                if (avgRowIndex < 0) avgRowIndex = dataGridViewAvg.Rows.Count - 1;
            }
            resetGridAvg(Yr);
            return avgRowIndex;
        }


        /// <summary>
        /// Full reload for cropYear: rebuilds the season and source lists, resets the source
        /// filter, then unbinds, reloads and rebinds both grids. Does nothing while the control is
        /// hidden, so the reload has to run again once the control is shown.
        /// </summary>
        public void RefreshManureAnalysisLog(int cropYear)
        {
            if (!this.Visible) return;
            CurrentCropYear = cropYear;
            enableUpdateEvents(false);
            // The average grid's RowEnter is detached during the rebuild so rows entered while
            // binding do not each reload the sample grid.
            dataGridViewAvg.RowEnter -= new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewAvg_RowEnter);
            try
            {
                ClearAvgBindings();
                ClearLogBindings();
                resetCombobox(cropYear);
                BindingGrid = true;
                BindingGridLog = true;
                BindingGridAvg = true;
                resetGrids();
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::RefreshManureAnalysisLog()", Log.Error);
            }
            dataGridViewAvg.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewAvg_RowEnter);
        }




        /// <summary>
        /// Replaces the season column's designer items with the season keys from the lists utility,
        /// and fills the source filter and the source-name column from the crop year's sources.
        /// Selecting ShowAllSources from code does not raise SelectionChangeCommitted, so this does
        /// not trigger a second reload.
        /// </summary>
        private void resetCombobox(int cropYear)
        {
            List<string> seasonList = SnapPlus.Utility.Lists.Data.GetKeyList(SnapPlus.Utility.Lists.Data.Seasons);
            ColumnSeason.Items.Clear();
            foreach (string Item in seasonList) ColumnSeason.Items.Add(Item);

            ManureSourcesList = SnapPlus.GetData.Data.getNutrientSources(cropYear, true, false, true);
            ColumnSourceName.Items.Clear();
            comboBoxSources.Items.Clear();
            comboBoxSources.Items.Add(ShowAllSources);

            foreach (NutrientSources Item in ManureSourcesList)
            {
                comboBoxSources.Items.Add(Item.nutrientName);
                ColumnSourceName.Items.Add(Item.nutrientName);
            }
            comboBoxSources.SelectedItem = ShowAllSources;
        }

        /// <summary>
        /// Reloads both grids in a fixed order: unbind, rebuild the average list, fill the sample
        /// list for the first average row, rebind. Rebuilding while unbound keeps the grids from
        /// reacting to each Clear and Add.
        /// </summary>
        private void resetGrids()
        {
            if (!SnapPlus.GetData.Data.isDatabaseActive()) return;
            labelNoteLog.Text = "";
            enableUpdateEvents(false);
            ClearAvgBindings();
            ClearLogBindings();
            resetGridAvg(CurrentCropYear);
            resetGridLog(0, CurrentCropYear);
            BindAvg();
            BindLog();
            enableUpdateEvents(true);
        }

        /// <summary>
        /// get/refresh the Average grid
        /// </summary>
        private void resetGridAvg(int cropYear)
        {

            if (GridDataSourceAvg == null) return;
            enableRowEnterEvents(false);
            enableUpdateEvents(false);

            List<String> debugList = new List<string>();
            labelNoteLog.Text = "";
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                // Averages are recomputed and saved before they are read back, so the grid shows
                // current values. The recomputation uses CurrentCropYear, while the reads below
                // use cropYear.
                CalculateAverages(CurrentCropYear);
                debugList.Add("CalculateAverages: " + Utility.DateTimeUtil.getElapsedTimeStr(stopwatch));
                
                stopwatch.Restart();
                List<ManureAnalysis> mastLst;
                string theName = ShowAllSources;
                // The source filter chooses between all stored averages of the year and those of
                // one source name; records without IsAverage are dropped in either case.
                if (comboBoxSources.SelectedItem != null) theName = comboBoxSources.SelectedItem.ToString();
                if (theName.Equals(ShowAllSources))
                {
                    mastLst = SnapPlus.GetData.Data.getManureAnalysis(FarmID, cropYear, true);
                }
                else
                    mastLst = SnapPlus.GetData.Data.getManureAnalysisAvg(FarmID, theName, cropYear);
                
                mastLst = mastLst.FindAll(Item => Item.IsAverage);
                GridDataSourceAvg.Clear();
                List<ManureAnalysis> logLst = SnapPlus.GetData.Data.getManureAnalysis(FarmID, cropYear, false);
                logLst = logLst.FindAll(Item => !Item.IsAverage);
                List<ManureAnalysis> tempLogLst = new List<ManureAnalysis>();
                // sourceIDChanged is true when some source ID appears on more than one average
                // record. With three averages spread over two sources it is true, as it is
                // whenever one source has averages for two seasons.
                List<ManureAnalysis> uniqueList = mastLst.GroupBy(gg => gg.sourceID).Select(g => g.First()).ToList();
                bool sourceIDChanged = mastLst.Count > uniqueList.Count;

                foreach (ManureAnalysis avgAnalysisItem in mastLst)
                {
                    if (avgAnalysisItem.SeasonCode < 0) avgAnalysisItem.SeasonCode = Utility.Parsers.Data.getSeasonCode(avgAnalysisItem.SampleDate);
                    // An average is not shown when no sample records share its source and season.
                    List<ManureAnalysis> LogRecords = logLst.FindAll(Item => Item.sourceID.Equals(avgAnalysisItem.sourceID) && Item.SeasonCode.Equals(avgAnalysisItem.SeasonCode));
                    if (LogRecords.Count == 0)
                    {
                        continue;
                    }

                    ManureAnalysis avgRecord = GridDataSourceAvg.ToList().Find(Item => Item.IsAverage && Item.sourceID.Equals(avgAnalysisItem.sourceID) && Item.SeasonCode.Equals(avgAnalysisItem.SeasonCode));
                    // If an average with the same source name and season is already in the list
                    // under a different source ID, this one is not shown; when it also has no row
                    // of its own it is queued for deletion.
                    if (sourceIDChanged)
                    {
                        int avgIndex = GridDataSourceAvg.ToList().FindIndex(f => f.IsAverage && f.sourceName.Equals(avgAnalysisItem.sourceName) && f.SeasonCode.Equals(avgAnalysisItem.SeasonCode));
                        if (avgIndex >= 0 && !avgAnalysisItem.sourceID.Equals(GridDataSourceAvg[avgIndex].sourceID))
                        {
                            if (avgRecord == null) // log record has no corresponding average record
                            {
                                tempLogLst.Add(avgAnalysisItem);    // for deleting
                            }
                            avgRecord = GridDataSourceAvg[avgIndex];        // for updating
                        }
                    }
                    if (avgRecord == null) 
                    {
                        // Season codes 0 to 3 are Fall, Winter, Spring and Summer, matching the
                        // filter boxes; an average is shown only if its season's box is checked.
                        if (checkBoxFall.Checked && avgAnalysisItem.SeasonCode.Equals(0)) GridDataSourceAvg.Add(avgAnalysisItem);
                        else if (checkBoxWinter.Checked && avgAnalysisItem.SeasonCode.Equals(1)) GridDataSourceAvg.Add(avgAnalysisItem);
                        else if (checkBoxSpring.Checked && avgAnalysisItem.SeasonCode.Equals(2)) GridDataSourceAvg.Add(avgAnalysisItem);
                        else if (checkBoxSummer.Checked && avgAnalysisItem.SeasonCode.Equals(3)) GridDataSourceAvg.Add(avgAnalysisItem);
                    }
                }
                // Queued duplicates are deleted and saved in one batch after the loop.
                if (tempLogLst.Count > 0)   // deleted
                {
                    DataAccess.Data.Delete(tempLogLst);
                    DataAccess.Data.Save(false);
                }

                debugList.Add("manureAnalysis loop: " + Utility.DateTimeUtil.getElapsedTimeStr(stopwatch));

                stopwatch.Restart();
                int currentRow = 0;
                if (dataGridViewAvg.CurrentRow != null)
                {
                    currentRow = dataGridViewAvg.CurrentRow.Index;
                }
                refreshGridColumns(dataGridViewAvg);

                // If the previously current row lies past the end of the rebuilt list, the first
                // cell becomes current.
                if (dataGridViewAvg.Rows.Count > 0 && currentRow >= dataGridViewAvg.Rows.Count)
                {
                    currentRow = 0;
                    dataGridViewAvg.CurrentCell = dataGridViewAvg.Rows[0].Cells[0];
                }
                debugList.Add("refresh columns loop: " + Utility.DateTimeUtil.getElapsedTimeStr(stopwatch));
                stopwatch.Restart();

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("resetGridAvg::" + ex.Message);
            }
            finally
            {
                // More than 15 averages are reported as a count in the note label.
                if (GridDataSourceAvg.Count > 15) labelNoteLog.Text = GridDataSourceAvg.Count.ToString() + " Average records";
                labelNoteLog.Refresh();

                enableRowEnterEvents(true);
                enableUpdateEvents(true);
            }
        }

        /// <summary>
        /// Fills the sample grid with the samples of average row rr: same farm, source, season and
        /// crop year. An out-of-range rr becomes 0. With no averages, or when the row's season box
        /// is unchecked, the list stays empty. Samples whose source is gone are deleted, and a
        /// repeated sample number prompts the user to delete the later record.
        /// </summary>
        private void resetGridLog(int rr, int cropYear)
        {

            // is source ID valid?
            // RepairDatabase: This routine fixes the unresolved Source IDs.
            var d = new RepairDatabase();
            d.ValidateSourceIDs(FarmID);

            // Cleared first, so every early return below leaves an empty sample grid.
            GridDataSourceLog.Clear();
            if (GridDataSourceAvg.Count <= 0) return;
            if (rr <= 0) rr = 0;

            if (rr >= GridDataSourceAvg.Count) rr = 0;
            try
            {
                int theSeason = GridDataSourceAvg[rr].SeasonCode;
                string seasonStr = SnapPlus.Utility.Lists.Data.GetSeasonString(theSeason);
                string msg = "The selected source " + GridDataSourceAvg[rr].sourceName + " - " + seasonStr + " filter is not checked.";
                if ((theSeason.Equals(0) && !checkBoxFall.Checked) ||
                    (theSeason.Equals(1) && !checkBoxWinter.Checked) ||
                    (theSeason.Equals(3) && !checkBoxSummer.Checked) ||
                    (theSeason.Equals(2) && !checkBoxSpring.Checked))
                    return;

                Guid farmID = GridDataSourceAvg[rr].farmID;
                Guid sourceID = GridDataSourceAvg[rr].sourceID;
                List<ManureAnalysis> theList = SnapPlus.GetData.Data.getManureAnalysis(farmID, sourceID, cropYear, theSeason, false);

                enableUpdateEvents(false);
                enableRowEnterEvents(false);
                foreach (ManureAnalysis item in theList)
                {
                    // The sample number is checked against the rows already added in this load, so
                    // the first record with a number is kept and each later one triggers the
                    // prompt.
                    int n = GridDataSourceLog.ToList().FindIndex(f => f.SampleNumber.Equals(item.SampleNumber));
                    NutrientSources ns = SnapPlus.GetData.Data.getNutrientSource(FarmID, item.sourceID);
                    if (ns == null || ns.ID.Equals(Guid.Empty))
                    {
                        UpdateData.Data.DeleteFromDatabase(item, true);
                        continue;
                    }
                    if (n >= 0)
                    {
                        DialogResult ret = System.Windows.Forms.MessageBox.Show("Two or more samples have the same sample number", "Delete sample", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (ret == System.Windows.Forms.DialogResult.Yes) UpdateData.Data.DeleteFromDatabase(item, true);
                        else
                        {
                            item.IsSolid = ns.IsSolid;
                            GridDataSourceLog.Add(item);
                        }
                    }
                    else
                    {
                        item.IsSolid = ns.IsSolid;
                        GridDataSourceLog.Add(item);
                    }
                }
                // Saves pending ManureAnalysis changes, including the deletions made in the loop.
                SnapPlus.UpdateData.Data.SaveToDatabase(typeof(ManureAnalysis));
                enableRowEnterEvents(true);
                enableUpdateEvents(true);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::resetGridLog()", Log.Error);
            }
            finally
            {
                // Runs on every exit, including the season-filter return, because the season,
                // source-name and type columns are not bound and must be filled by code.
                refreshGridColumns(dataGridViewLog);
            }
        }


        /// <summary>
        /// Fills the unbound cells of either grid from its list: source name and type from the
        /// record's nutrient source, and the season name from SeasonCode. Rows are matched to list
        /// entries by index, so this must run after binding; entries beyond the grid's row count
        /// are skipped. A record whose source is not found is deleted from the database but stays
        /// in the list.
        /// </summary>
        private void refreshGridColumns(object sender)
        {
            DataGridView thisDataGridView = sender as DataGridView;
            DataGridViewRow dataGridRow;
            List<ManureAnalysis> MyDataSource;
            int seasonIdx, nameIdx, typeIdx;
            if (sender == dataGridViewAvg)
            {
                MyDataSource = GridDataSourceAvg.ToList();
                seasonIdx = ColumnAvgSeason.Index;
                nameIdx = ColumnAvgSourceName.Index;
                typeIdx = ColumnAvgSourceType.Index;
            }
            else
            {
                MyDataSource = GridDataSourceLog.ToList();
                seasonIdx = ColumnSeason.Index;
                nameIdx = ColumnSourceName.Index;
                typeIdx = ColumnSourceType.Index;
            }
            enableRowEnterEvents(false);
            enableUpdateEvents(false);
            for (int rr = 0; rr < MyDataSource.Count; rr++)
            {
                try
                {
                    if (rr >= thisDataGridView.Rows.Count) continue;

                    ManureAnalysis log = MyDataSource[rr];
                    // A negative season code means unset; it is derived from the sample date and
                    // stored on the record.
                    if (log.SeasonCode < 0) log.SeasonCode = SnapPlus.Utility.Parsers.Data.getSeasonCode(log.SampleDate);
                    dataGridRow = thisDataGridView.Rows[rr];

                    //get item name and type based on sourceID
                    NutrientSources ns = SnapPlus.GetData.Data.getNutrientSource(log.farmID, log.sourceID);

                    if (!ns.ID.Equals(Guid.Empty))
                    {
                        dataGridRow.Cells[nameIdx].Value = ns.nutrientName.ToString();
                        dataGridRow.Cells[typeIdx].Value = ns.nutrientType.ToString();
                        log.IsSolid = ns.IsSolid;
                    }
                    else
                    {
                        SnapPlus.Logging.Syslog.Log.WriteEntry("Source not found", "UserControlManureAnalysisLog::refreshGridColumns()", SnapPlus.Logging.Syslog.Log.Error);
                        SnapPlus.UpdateData.Data.DeleteFromDatabase(log, true);
                    }
                    String newVal = SnapPlus.Utility.Lists.Data.GetSeasonString(log.SeasonCode);
                    dataGridRow.Cells[seasonIdx].Value = newVal.ToString();

                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::refreshGridColumns()", Log.Error);
                }
            }
            enableRowEnterEvents(true);
            enableUpdateEvents(true);

        }
        /// <summary>
        /// Reports the current cell of control through rr and cc. For the sample grid the row must
        /// also lie inside GridDataSourceLog, so callers can index the list with it; otherwise both
        /// outs stay -1 and the result is false.
        /// </summary>
        private bool isValidGridClick(DataGridView control, out int rr, out int cc)
        {
            rr = -1;
            cc = -1;
            if (control.CurrentCell == null) return false;

            int cellRow = control.CurrentCell.RowIndex;
            int cellCol = control.CurrentCell.ColumnIndex;
            if (!Utility.GridControl.isValidGridRowColunm(control, cellRow, cellCol)) return false;

            if (control == (DataGridView)dataGridViewLog)
            {

                if (GridDataSourceLog == null || GridDataSourceLog.Count.Equals(0)) return false;
                if (cellRow >= GridDataSourceLog.Count) return false;

            }
            rr = cellRow;
            cc = cellCol;
            return true;
        }

        /// <summary>
        /// Delegates to SnapMath.getNInjectFromNH4 with the row's Total N, NH-4, current N inject
        /// and dry matter.
        /// </summary>
        private double getNInject(int rr)
        {
            return Utility.SnapMath.getNInjectFromNH4(GridDataSourceLog[rr].TotalN, GridDataSourceLog[rr].NH4, GridDataSourceLog[rr].NInject, GridDataSourceLog[rr].DM);
        }

        /// <summary>
        /// Mean of values after dropping up to 20 percent of them as outliers. With fewer than five
        /// values it is the plain mean, and 0 for an empty list; -1 signals an exception. The
        /// caller's list is sorted in place and may lose items.
        /// </summary>
        public double AverageAnalysis(List<Double> values)
        {
            double avg = 0;
            double avg1 = 0;
            double avg2 = 0;
            if (values.Count == 0) return avg;
            List<Double> list = new List<double>();
            List<Double> list2 = new List<double>();
            try
            {
                values.Sort();
                list.Sort();
                list2.Sort();
                avg = values.Average();
                // Integer division: 4 values give cnt 0 and a plain mean, 5 to 9 values allow one
                // removal, 10 to 14 allow two.
                int cnt = (int)Math.Truncate((double)(values.Count / 5));      // 20 percent of the values
                if (cnt > 0)
                {
                    foreach (Double item in values)
                    {
                        list.Add(item);
                        list2.Add(item);
                    }
                    // After the sort, list lacks the smallest value and list2 the largest, so each
                    // extreme is also tested against a spread it does not itself widen.
                    list.RemoveAt(0);
                    list2.RemoveAt(list2.Count - 1);
                    avg1 = list.Average();
                    avg2 = list2.Average();

                    // Population standard deviations (dividing by the count) of the full list and
                    // of both trimmed lists.
                    double stdDev = Math.Sqrt(values.Average(v => Math.Pow(v - avg, 2)));
                    double stdDev1 = Math.Sqrt(list.Average(v => Math.Pow(v - avg1, 2)));
                    double stdDev2 = Math.Sqrt(list2.Average(v => Math.Pow(v - avg2, 2)));

                    double mult = 2;
                    double lo = avg - mult * stdDev;
                    double hi = avg + mult * stdDev;
                    double lo1 = avg1 - mult * stdDev1;
                    double hi1 = avg1 + mult * stdDev1;
                    double lo2 = avg2 - mult * stdDev2;
                    double hi2 = avg2 + mult * stdDev2;
                    List<TStdRecord> exceptions = new List<TStdRecord>();
                    // Worked case: {1,1,1,1,10} has mean 2.8 and deviation 3.6, so 10 lies exactly
                    // on the upper bound 10.0 and passes the first test. Without the largest value
                    // the mean is 1 and the deviation 0, so 10 fails the third test and is
                    // flagged. With cnt 1 it is removed, and the result is 1 instead of 2.8.
                    for (int v = 0; v < values.Count; v++)
                    {
                        double Item = values[v];
                        if (Item < lo || Item > hi)
                        {
                            TStdRecord value = new TStdRecord();
                            value.value = Item;
                            // Each flagged value is ranked by its distance from the standard
                            // deviation of the test it failed.
                            value.delta = Math.Abs(Item - stdDev);
                            exceptions.Add(value);
                        }
                        else if (Item < lo1 || Item > hi1)
                        {
                            TStdRecord value = new TStdRecord();
                            value.value = Item;
                            value.delta = Math.Abs(Item - stdDev1);
                            exceptions.Add(value);
                        }
                        else if (Item < lo2 || Item > hi2)
                        {
                            TStdRecord value = new TStdRecord();
                            value.value = Item;
                            value.delta = Math.Abs(Item - stdDev2);
                            exceptions.Add(value);
                        }
                    }
                    if (exceptions.Count > 0)
                    {
                        if (cnt > 0)
                        {
                            // Largest distances first. At most cnt values are removed, one
                            // occurrence of each, and the mean is taken again over the rest.
                            exceptions = exceptions.OrderByDescending(Item => Item.delta).ToList();
                            for (int v = 0; v < cnt; v++)
                            {
                                if (v < exceptions.Count)
                                {
                                    int n = values.IndexOf(exceptions[v].value);
                                    if (n >= 0) values.RemoveAt(n);
                                }
                            }
                            avg = values.Average();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                avg = -1.0d;
                Syslog.Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::AverageAnalysis(list)", Log.Error);
            }
            return avg;
        }

        /// <summary>
        /// Applies the trimmed mean to each nutrient of a group of samples; the sample's N field
        /// feeds NSurface.
        /// </summary>
        private TAvgRecord AverageAnalysis(List<ManureAnalysis> theList)
        {
            TAvgRecord myAvg = new TAvgRecord();

            List<double> DM = new List<double>();
            List<double> NSurface = new List<double>();
            List<double> NIncorp = new List<double>();
            List<double> NInject = new List<double>();
            List<double> P2O5 = new List<double>();
            List<double> K2O = new List<double>();
            List<double> S = new List<double>();
            List<double> NH4 = new List<double>();
            foreach (ManureAnalysis obj in theList)
            {
                DM.Add(obj.DM);
                NSurface.Add(obj.N);
                NIncorp.Add(obj.NIncorp);
                NInject.Add(obj.NInject);
                P2O5.Add(obj.P2O5);
                K2O.Add(obj.K2O);
                S.Add(obj.S);
                NH4.Add(obj.NH4);
            }

            myAvg.DM = AverageAnalysis(DM);
            myAvg.NSurface = AverageAnalysis(NSurface);
            myAvg.NIncorp = AverageAnalysis(NIncorp);
            myAvg.NInject = AverageAnalysis(NInject);
            myAvg.P2O5 = AverageAnalysis(P2O5);
            myAvg.K2O = AverageAnalysis(K2O);
            myAvg.S = AverageAnalysis(S);
            myAvg.NH4 = AverageAnalysis(NH4);

            return myAvg;
        }

        /// <summary>
        /// Recomputes every stored average of the farm for cropYear from the database.
        /// AddMissingAverages first creates averages for sample groups that lack one; then each
        /// average gets the trimmed means of the samples with its source and season. An average
        /// whose group has no samples gets 0 for every nutrient.
        /// </summary>
        private void CalculateAverages(int cropYear)
        {
            if (!SnapPlus.GetData.Data.isDatabaseActive()) return;

            try
            {
                PurgeAverageRecords(true);
                AddMissingAverages(cropYear);
                List<ManureAnalysis> avgRecords = SnapPlus.GetData.Data.getManureAnalysis(FarmID, cropYear, true);
                foreach (ManureAnalysis avg in avgRecords)
                {
                    List<ManureAnalysis> recs = SnapPlus.GetData.Data.getManureAnalysis(FarmID, avg.sourceID, cropYear, avg.SeasonCode, false);
                    List<double> DM = new List<double>();
                    List<double> NSurface = new List<double>();
                    List<double> NIncorp = new List<double>();
                    List<double> NInject = new List<double>();
                    List<double> P2O5 = new List<double>();
                    List<double> K2O = new List<double>();
                    List<double> S = new List<double>();
                    List<double> NH4 = new List<double>();
                    foreach (ManureAnalysis obj in recs)
                    {
                        DM.Add(obj.DM);
                        NSurface.Add(obj.N);
                        NIncorp.Add(obj.NIncorp);
                        NInject.Add(obj.NInject);
                        P2O5.Add(obj.P2O5);
                        K2O.Add(obj.K2O);
                        S.Add(obj.S);
                        NH4.Add(obj.NH4);
                    }
                    avg.DM = AverageAnalysis(DM);
                    avg.N = AverageAnalysis(NSurface);
                    avg.NIncorp = AverageAnalysis(NIncorp);
                    avg.NInject = AverageAnalysis(NInject);
                    avg.P2O5 = AverageAnalysis(P2O5);
                    avg.K2O = AverageAnalysis(K2O);
                    avg.S = AverageAnalysis(S);
                    avg.NH4 = AverageAnalysis(NH4);

                }
                // Stored once for all averages, then the average grid is repainted.
                DataAccess.Data.Save(false);
                dataGridViewAvg.Refresh();
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::CalculateAverage()", Log.Error);
            }
            finally
            {
                // Attaches the sample grid's value-changed and dirty-state handlers on every exit,
                // whatever state the caller left them in.
                dataGridViewLog.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridViewLog_CellValueChanged);
                dataGridViewLog.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewLog_CurrentCellDirtyStateChanged);

            }

        }

        /// <summary>
        /// Recomputes the average for the group of sample row rowIndex from the samples in
        /// GridDataSourceLog, not from the database, and writes it into the matching average row.
        /// The Guid, year and season arguments are overwritten from the row, so callers pass
        /// placeholders. Does nothing while a grid is rebinding or for a row outside the list.
        /// </summary>
        private void CalculateAverages(int rowIndex, Guid theFarmID, Guid theSourceID, int theYear, int theSeason)
        {
            if (BindingGrid) return;
            if (rowIndex < 0) return;
            if (rowIndex >= GridDataSourceLog.Count) return;
            PurgeAverageRecords(true);

            // Finds or creates the average row; -1 means the group's year is not the displayed
            // one, and nothing is written.
            int avgRowIndex = AddAverageRecord(rowIndex);
            if (avgRowIndex < 0) return;
            if (rowIndex >= GridDataSourceLog.Count) return;

            theFarmID = GridDataSourceLog[rowIndex].farmID;
            theSourceID = GridDataSourceLog[rowIndex].sourceID;
            theYear = GridDataSourceLog[rowIndex].CropYear;
            theSeason = GridDataSourceLog[rowIndex].SeasonCode;

            List<ManureAnalysis> LogRecords = GridDataSourceLog.ToList().FindAll(Item => Item.farmID.Equals(theFarmID) && Item.sourceID.Equals(theSourceID) && Item.CropYear.Equals(theYear) && Item.SeasonCode.Equals(theSeason));
            TAvgRecord theAvg = AverageAnalysis(LogRecords);
            ManureAnalysis logRec = GridDataSourceLog[rowIndex];
            NutrientSources ns = SnapPlus.GetData.Data.getNutrientSource(theFarmID, theSourceID);
            // If the row's source no longer exists, the sample is deleted and removed from the
            // list instead.
            if (ns.ID.Equals(Guid.Empty))
            {
                UpdateData.Data.DeleteFromDatabase(logRec, true);
                GridDataSourceLog.RemoveAt(rowIndex);
                dataGridViewLog.Refresh();
            }
            else
            {
                ManureAnalysis avgRec = GridDataSourceAvg[avgRowIndex];
                avgRec.IsAverage = true;
                avgRec.DM = theAvg.DM;
                avgRec.N = theAvg.NSurface;
                avgRec.NIncorp = theAvg.NIncorp;
                avgRec.NInject = theAvg.NInject;
                avgRec.P2O5 = theAvg.P2O5;
                avgRec.K2O = theAvg.K2O;
                avgRec.S = theAvg.S;
                avgRec.NH4 = theAvg.NH4;
                avgRec.IsSolid = ns.IsSolid;
                avgRec.SampleNumber = AVG_SAMPLE_NUMBER;
            }
            DataAccess.Data.Save(false);
            refreshGridColumns(dataGridViewLog);
            PurgeAverageRecords(true);
        }

        /// <summary>
        /// Returns the index of the average-grid row for log row rr's source, year and season. If
        /// no such row exists, it adds one: either the stored average, or a new one cloned from the
        /// log row. New rows are only shown when they belong to the displayed crop year; for
        /// another year -1 is returned.
        /// </summary>
        private int AddAverageRecord(int rr)
        {
            int avgRowIndex = -1;
            if (rr < 0) return avgRowIndex;
            if (rr >= GridDataSourceLog.Count) return avgRowIndex;

            // Matched on source, year and season only, without checking IsAverage.
            avgRowIndex = GridDataSourceAvg.ToList().FindIndex(Item => Item.sourceID.Equals(GridDataSourceLog[rr].sourceID) && Item.CropYear.Equals(GridDataSourceLog[rr].CropYear) && Item.SeasonCode.Equals(GridDataSourceLog[rr].SeasonCode));
            if (avgRowIndex >= 0) return avgRowIndex;               // exists, nothing to do
            List<ManureAnalysis> theList = SnapPlus.GetData.Data.getManureAnalysis(GridDataSourceLog[rr].farmID, GridDataSourceLog[rr].sourceID, GridDataSourceLog[rr].CropYear, GridDataSourceLog[rr].SeasonCode, true);
            int currentYear = GridDataSourceLog[rr].CropYear;

            if (theList.Count > 0)
            {
                // A stored average is added to the grid only when it belongs to the displayed
                // year.
                if (CurrentCropYear.Equals(currentYear)) GridDataSourceAvg.Add(theList[0]);  // should only be one record
            }
            else
            {
                ManureAnalysis avgRec = new ManureAnalysis();
                // A new average starts as a copy of the sample with a new ID and the average
                // marker; it is queued for storage even when its year is not shown.
                Classes.CopyTo(GridDataSourceLog[rr], avgRec);
                avgRec.ID = Guid.NewGuid();
                avgRec.IsAverage = true;
                avgRec.SampleNumber = AVG_SAMPLE_NUMBER;
                UpdateData.Data.AddToList(avgRec, true);
                if (CurrentCropYear.Equals(currentYear))
                {
                    GridDataSourceAvg.Add(avgRec);
                    dataGridViewAvg.Refresh();
                }
            }
            // The new row was appended, so its index is the last one.
            if (CurrentCropYear.Equals(currentYear)) avgRowIndex = GridDataSourceAvg.Count - 1;
            return avgRowIndex;
        }

        private int PurgeAverageRecords(bool logOnly)
        {
            int purgeCount = 0;
            return purgeCount;
        }

        /// <summary>
        /// Makes sure each sample of cropYear has a stored average for its crop year, season and
        /// source name, creating one per missing group, and deletes samples whose source name does
        /// not exist in their crop year. Returns the number of averages created; for example, three
        /// fall samples of one source with no average produce one new average copied from the first
        /// of them.
        /// </summary>
        private int AddMissingAverages(int cropYear)
        {
            List<ManureAnalysis> avgRecords = SnapPlus.GetData.Data.getManureAnalysis(System.Guid.Empty, true);
            List<ManureAnalysis> logRecords = SnapPlus.GetData.Data.getManureAnalysis(System.Guid.Empty, cropYear, false);
            List<ManureAnalysis> missingRecords = new List<ManureAnalysis>();
            List<ManureAnalysis> deleteRecords = new List<ManureAnalysis>();
            foreach (ManureAnalysis rec in logRecords)
            {
                NutrientSources ns = SnapPlus.GetData.Data.getNutrientSource(System.Guid.Empty, rec.sourceName, rec.CropYear);
                if (ns == null || ns.ID.Equals(Guid.Empty)) // source name not found
                {
                    deleteRecords.Add(rec);
                    continue;
                }
                // Looked up by source name rather than ID, first among stored averages and then
                // among those created in this pass, so one group never gets two new averages.
                ManureAnalysis avg = avgRecords.Find(q => q.CropYear.Equals(rec.CropYear) && q.SeasonCode.Equals(rec.SeasonCode) && q.sourceName.Equals(rec.sourceName));
                if (avg == null)
                {
                    avg = missingRecords.Find(Item => Item.CropYear.Equals(rec.CropYear) && Item.SeasonCode.Equals(rec.SeasonCode) && Item.sourceName.Equals(rec.sourceName));
                    if (avg == null)
                    {
                        avg = new ManureAnalysis();
                        Classes.CopyTo(rec, avg);
                        avg.ID = Guid.NewGuid();
                        avg.sourceID = ns.ID;
                        avg.sourceName = ns.nutrientName;
                        avg.IsAverage = true;
                        avg.SampleNumber = AVG_SAMPLE_NUMBER;
                        // Total N copied from the sample is rounded to two places away from zero,
                        // so 12.125 becomes 12.13.
                        avg.TotalN = Math.Round(rec.TotalN, 2, MidpointRounding.AwayFromZero);
                        missingRecords.Add(avg);
                    }
                }
            }

            // add missing
            if (missingRecords.Count > 0)
            {
                Log.WriteEntry(missingRecords.Count.ToString() + " added averages.", "UserControlFarm AddMissingAverages()", Log.Warning);
                UpdateData.Data.AddToList(missingRecords, true);
            }
            if (deleteRecords.Count > 0)
            {
                Log.WriteEntry(deleteRecords.Count.ToString() + " deleted records: Unknown source.", "UserControlFarm AddMissingAverages()", Log.Warning);
                foreach (ManureAnalysis rec in deleteRecords) UpdateData.Data.DeleteFromDatabase(rec, true);
            }
            SnapPlus.UpdateData.Data.SaveToDatabase(typeof(ManureAnalysis));

            return missingRecords.Count;
        }

        /// <summary>
        /// Stores both grids' column layouts in user settings; called after any width change and on
        /// resize.
        /// </summary>
        private void SaveGridColumns()
        {
            if (!SnapPlus.GetData.Data.isDatabaseActive()) return;


            string colWidths = "";

            colWidths = Utility.Controls.GetGridColumnSettings(dataGridViewAvg);
            SnapPlusV2.Properties.Settings.Default.GridColumnsManureAnalysisAvg = colWidths;

            colWidths = Utility.Controls.GetGridColumnSettings(dataGridViewLog);
            SnapPlusV2.Properties.Settings.Default.GridColumnsManureAnalysisLog = colWidths;
        }
        /// <summary>
        /// Applies the stored layouts, or the constructor's defaults when reset is true, which also
        /// resets the splitter. ColumnWidthChanged is detached meanwhile so each restored width
        /// does not save a half-restored layout.
        /// </summary>
        public void RestoreGridColumns(bool reset)
        {
            if (!SnapPlus.GetData.Data.isDatabaseActive()) return;
            dataGridViewAvg.ColumnWidthChanged -= new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            dataGridViewLog.ColumnWidthChanged -= new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            String str = "";
            try
            {
                if (reset) str = GridColumnWidthsDefaultAvg;
                else str = SnapPlusV2.Properties.Settings.Default.GridColumnsManureAnalysisAvg;
                Utility.Controls.RestoreGridColumnSettings(str, dataGridViewAvg);

                if (reset) str = GridColumnWidthsDefaultLog;
                else str = SnapPlusV2.Properties.Settings.Default.GridColumnsManureAnalysisLog;

                Utility.Controls.RestoreGridColumnSettings(str, dataGridViewLog);

                if (reset) RestoreSplitterSettings(reset);
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlFarm RestoreGridColumns()", Log.Warning);
            }
            finally
            {
                dataGridViewAvg.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
                dataGridViewLog.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            }
        }

        /// <summary>
        /// Sets the splitter from a stored fraction of the current height: the default fraction on
        /// reset, the saved one otherwise. For example, 0.25 at height 623 gives 155.75, converted
        /// to 156. Skipped while hidden, before the first show, or below 400 pixels of height;
        /// SplitterMoved is detached so setting the position does not save it back.
        /// </summary>
        public void RestoreSplitterSettings(bool reset)
        {
            if (!this.Visible || !SplitterLoaded || Height < 400) return;
            this.splitContainer1.SplitterMoved -= new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            try
            {
                if (reset)
                {
                    splitContainer1.SplitterDistance = Convert.ToInt32(SplitterDistanceDefault * this.Height);
                }
                else
                {
                    splitContainer1.SplitterDistance = Convert.ToInt32(SnapPlusV2.Properties.Settings.Default.SplitterDistanceManureAnalysis * this.Height);
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlFarm RestoreSplitterSettings()", Log.Warning);
            }
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
        }
        /// <summary>
        /// Saves the splitter position as a fraction of height, under the same conditions as
        /// RestoreSplitterSettings, so the position scales with later heights.
        /// </summary>
        public void SaveSplitterSettings()
        {
            if (!this.Visible || !SplitterLoaded || Height < 400) return;
            try
            {
                SnapPlusV2.Properties.Settings.Default.SplitterDistanceManureAnalysis = ((double)splitContainer1.SplitterDistance / (double)this.Height);
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlFarm SaveSplitterSettings()", Log.Warning);
            }
        }


        /// <summary>
        /// Sets up the average grid's combo-box columns and fills the season and nutrient-type
        /// cells of both grids for rows already bound. A sample date at or before 1981-01-01 by
        /// string comparison is replaced by the analysis date and its season recomputed; for dates
        /// in yyyy-MM-dd form the string order matches date order.
        /// </summary>
        private void UserControlManureAnalysisLog_Load(object sender, EventArgs e)
        {
            DataGridView x = dataGridViewAvg;


            try
            {
                Utility.GridControl.SetComboBoxColumns(ref x);
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlFarm UserControlManureAnalysisLog_Load()", Log.Error);
            }

            List<ManureAnalysis> CurrentRecords = GridDataSourceAvg.ToList();
            for (int rr = 0; rr < x.Rows.Count; rr++)
            {
                if (rr >= CurrentRecords.Count) continue;
                {
                    if (string.Compare(CurrentRecords[rr].SampleDate, "1981-01-01") <= 0)
                    {
                        CurrentRecords[rr].SampleDate = CurrentRecords[rr].AnalysisDate;
                        CurrentRecords[rr].SeasonCode = -1;
                    }
                    if (CurrentRecords[rr].SeasonCode < 0) CurrentRecords[rr].SeasonCode = SnapPlus.Utility.Parsers.Data.getSeasonCode(CurrentRecords[rr].SampleDate);
                    string sampleString = SnapPlus.Utility.Lists.Data.GetSeasonString(CurrentRecords[rr].SeasonCode);
                    x.Rows[rr].Cells["ColumnAvgSeason"].Value = sampleString;

                    // The type comes from the nutrient name record for the source name; if none is
                    // found the cell keeps its value.
                    NutrientNames nn = SnapPlus.GetData.Data.getNutrientName(FarmID, CurrentRecords[rr].sourceName);
                    if (nn != null) x.Rows[rr].Cells["ColumnAvgSourceType"].Value = nn.NutrientType;
                }
            }



            x = dataGridViewLog;
            CurrentRecords = GridDataSourceLog.ToList();
            for (int rr = 0; rr < x.Rows.Count; rr++)
            {
                if (rr >= CurrentRecords.Count) continue;
                {
                    if (string.Compare(CurrentRecords[rr].SampleDate, "1981-01-01") <= 0)
                    {
                        CurrentRecords[rr].SampleDate = CurrentRecords[rr].AnalysisDate;
                        CurrentRecords[rr].SeasonCode = -1;
                    }
                    if (CurrentRecords[rr].SeasonCode < 0) CurrentRecords[rr].SeasonCode = SnapPlus.Utility.Parsers.Data.getSeasonCode(CurrentRecords[rr].SampleDate);
                    string sampleString = SnapPlus.Utility.Lists.Data.GetSeasonString(CurrentRecords[rr].SeasonCode);
                    x.Rows[rr].Cells["ColumnSeason"].Value = sampleString;
                    NutrientNames nn = SnapPlus.GetData.Data.getNutrientName(FarmID, CurrentRecords[rr].sourceName);
                    if (nn != null) x.Rows[rr].Cells["ColumnSourceType"].Value = nn.NutrientType;
                }

            }
            PurgeAverageRecords(true);
            getExcel();
            return;
        }


        /// <summary>
        /// On resize, reapplies the saved column layout, saves it again, and moves the NPKS label
        /// so it ends 5 pixels left of the export panel.
        /// </summary>
        private void UserControlManureAnalysisLog_Resize(object sender, EventArgs e)
        {
            if (SnapPlus.GetData.Data.isDatabaseActive())
            {
                RestoreGridColumns(false);
                SaveGridColumns();
                labelNPKS.Left = panelSave.Left - labelNPKS.Width - 5;
            }
        }
        /// <summary>
        /// Hiding marks the control incomplete so sample edits are ignored. Showing restores the
        /// splitter once, restores column widths, and reloads the grids for the current crop year
        /// when a farm database is open.
        /// </summary>
        private void UserControlManureAnalysisLog_VisibleChanged(object sender, EventArgs e)
        {
            labelNoteLog.Text = "";
            if (!this.Visible)
            {
                VisibleComplete = false;
                return;
            }


            if (!SplitterLoaded)
            {
                SplitterLoaded = true;
                RestoreSplitterSettings(false);
            }
            RestoreGridColumns(false);
            if (SnapPlus.GetData.Data.isFarmDatabaseActive())
            {
                CurrentCropYear = SnapPlus.GetData.Data.getCurrentCropYear();
                RefreshManureAnalysisLog(SnapPlus.GetData.Data.CurrentCropYear);
            }
            VisibleComplete = true;
        }


        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            SaveSplitterSettings();
        }
        /// <summary>
        /// Runs the import dialog. If it imported years other than the displayed one, or several
        /// years, each imported year's averages are recomputed and the years are listed with the
        /// import results. An import of only the displayed year is recomputed by resetGrids through
        /// resetGridAvg. The grids are reloaded in every case.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            DialogImportManureAnalysis a = new DialogImportManureAnalysis();
            a.ShowDialog(this);
            if (a.CropYearsImported.Count > 0)
            {
                int idx = a.CropYearsImported.FindIndex(c => c.Equals(CurrentCropYear));
                if (idx < 0 || a.CropYearsImported.Count > 1)
                {
                    string names = "";
                    foreach (int Item in a.CropYearsImported)
                    {
                        names = names + Item.ToString() + ", ";
                        CalculateAverages(Item);
                    }
                    names = names.TrimEnd(new char[] { ',', ' ' });
                    names = "Imported analysis for " + names + " select the corresponding crop year to view the data.";
                    names = names + "\r\n\r\n" + a.ImportResults;

                    System.Windows.Forms.MessageBox.Show(this, names);
                }

            }
            a.Dispose();
            resetGrids();
        }

        /// <summary>
        /// Adds a sample record. With a sample row selected, the new record copies it under a new
        /// ID with a sample number made unique; with none, it is built from the first manure
        /// source's values and a date chosen by the season filters. The record is then tied to an
        /// average row (the selected one, a stored one or a new one), saved, and its group's
        /// average recomputed.
        /// </summary>
        private void buttonAddLog_Click(object sender, EventArgs e)
        {
            if (ManureSourcesList.Count == 0) return;
            enableUpdateEvents(false);

            FarmID = SnapPlus.GetData.Data.getFarmID();

            try
            {
                FarmID = SnapPlus.GetData.Data.getCurrentFarmID();
                DataGridView dataGridView1 = dataGridViewAvg;
                DataGridView dataGridView2 = dataGridViewLog;
                ManureAnalysis avgRec = null;
                ManureAnalysis recToCopy = null;

                if (dataGridView2.CurrentCell != null)
                {
                    int row = dataGridView2.CurrentCell.RowIndex;
                    Guid currentID = GridDataSourceLog[row].ID;
                    string currentName = GridDataSourceLog[row].sourceName;
                    int currentYr = GridDataSourceLog[row].CropYear;
                    NutrientSources theSource;

                    theSource = SnapPlus.GetData.Data.getNutrientSource(FarmID, currentID); // new name might be editted
                    if (theSource.ID.Equals(Guid.Empty)) theSource = SnapPlus.GetData.Data.getNutrientSource(FarmID, currentName, currentYr);
                    if (theSource != null && !theSource.ID.Equals(Guid.Empty))
                    {
                        GridDataSourceLog[row].sourceID = theSource.ID;
                        recToCopy = new ManureAnalysis();
                        Classes.CopyTo(GridDataSourceLog[row], recToCopy);       // uses current record for pk
                        recToCopy.ID = Guid.NewGuid();
                        recToCopy.sourceID = theSource.ID;
                        recToCopy.sourceName = theSource.nutrientName;
                        // Appends ' Copy' until the number is free: 'S1' becomes 'S1 Copy', and
                        // 'S1 Copy Copy' if that exists too.
                        while (GridDataSourceLog.Where(x => x.SampleNumber.Equals(recToCopy.SampleNumber)).Count() > 0)
                        {
                            recToCopy.SampleNumber += " Copy";
                        }
                    }
                }
                if (recToCopy == null) // no record selected - use the first record for key updating only
                {
                    int idx = 0;
                    Guid defaultID = ManureSourcesList[idx].ID;
                    string defaultName = ManureSourcesList[idx].nutrientName;
                    NutrientSources theSource = SnapPlus.GetData.Data.getNutrientSource(FarmID, defaultID);
                    if (theSource.ID.Equals(Guid.Empty)) theSource = SnapPlus.GetData.Data.getNutrientSource(FarmID, defaultName, CurrentCropYear);
                    if (theSource == null || theSource.ID.Equals(Guid.Empty)) return;
                    recToCopy = new ManureAnalysis();

                    recToCopy.farmID = FarmID;
                    recToCopy.IsAverage = false;

                    recToCopy.sourceID = theSource.ID;
                    recToCopy.sourceName = theSource.nutrientName;
                    recToCopy.IsSolid = ManureSourcesList[idx].IsSolid;
                    int yr = CurrentCropYear;
                    int Yr = CurrentCropYear;
                    int day = 5;
                    int month = 31;
                    // The first checked box, in the order spring, fall, winter, summer, picks the
                    // date. DateTime takes year, month, day, so the variable named day supplies
                    // the month: spring gives 1 May, fall 1 September of the previous year, winter
                    // 1 January, summer 1 July, and with no box checked it is 31 May.
                    if (checkBoxSpring.Checked) { day = 5; month = 01; }
                    else if (checkBoxFall.Checked) { day = 9; month = 01; yr = yr - 1; }
                    else if (checkBoxWinter.Checked) { day = 1; month = 01; }
                    else if (checkBoxSummer.Checked) { day = 7; month = 01; }

                    DateTime theDate = new DateTime(yr, day, month);
                    recToCopy.SampleNumber = getNewSampleNumber();
                    recToCopy.SampleDate = theDate.ToString("yyyy-MM-dd");
                    recToCopy.AnalysisDate = recToCopy.SampleDate;
                    recToCopy.CropYear = Yr;
                    recToCopy.SeasonCode = SnapPlus.Utility.Parsers.Data.getSeasonCode(recToCopy.SampleDate);

                    // Checks the filter box for the record's season so the new row is not hidden;
                    // assigning Checked raises CheckedChanged only when the state changes, and
                    // that handler reloads both grids.
                    if (recToCopy.SeasonCode == 0) checkBoxFall.Checked = true;
                    else if (recToCopy.SeasonCode == 1) checkBoxWinter.Checked = true;
                    else if (recToCopy.SeasonCode == 2) checkBoxSpring.Checked = true;
                    else if (recToCopy.SeasonCode == 3) checkBoxSummer.Checked = true;


                    recToCopy.DM = theSource.DM;
                    recToCopy.N = theSource.N;
                    recToCopy.NIncorp = theSource.NIncorp;
                    recToCopy.NInject = theSource.NInject;
                    recToCopy.P2O5 = theSource.P2O5;
                    recToCopy.K2O = theSource.K2O;
                    recToCopy.S = theSource.S;
                    recToCopy.IsSolid = theSource.IsSolid;

                }
                if (string.IsNullOrEmpty(recToCopy.SampleNumber))
                {
                    recToCopy.SampleNumber = getNewSampleNumber();
                    if (string.IsNullOrEmpty(recToCopy.SampleNumber)) return;
                }

                // The selected average row is taken without comparing its source or season to the
                // new record.
                if (dataGridView1.CurrentCell != null)
                {
                    int row = dataGridView1.CurrentCell.RowIndex;
                    avgRec = GridDataSourceAvg[row];
                }
                else
                {
                    List<ManureAnalysis> theList = SnapPlus.GetData.Data.getManureAnalysis(Guid.Empty, recToCopy.sourceID, recToCopy.CropYear, recToCopy.SeasonCode, true);
                    if (theList.Count > 0)
                    {
                        avgRec = theList[0];
                        avgRec.farmID = FarmID;
                    }
                }
                if (avgRec == null)
                {
                    avgRec = new ManureAnalysis();
                    Classes.CopyTo(recToCopy, avgRec);
                    avgRec.ID = Guid.NewGuid();
                    avgRec.IsAverage = true;
                    avgRec.SampleNumber = AVG_SAMPLE_NUMBER;
                    UpdateData.Data.AddToList(avgRec, true);
                    GridDataSourceAvg.Add(avgRec);

                }

                GridDataSourceLog.Add(recToCopy);

                UpdateData.Data.AddToList(recToCopy, true);
                SnapPlus.UpdateData.Data.SaveToDatabase(typeof(ManureAnalysis));
                int rowIdx = GridDataSourceLog.Count - 1;

                // CalculateAverages returns without doing anything while BindingGrid is still
                // raised from a rebind.
                CalculateAverages(rowIdx, recToCopy.farmID, recToCopy.sourceID, recToCopy.CropYear, recToCopy.SeasonCode);
            }
            catch(Exception ex)
            {
                Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::Add log record", Log.Error);
            }
            finally
            {
                enableUpdateEvents(true);
            }


        }
        /// <summary>
        /// With no current cell in the average grid, every sample shown is deleted without
        /// confirmation. Otherwise the selected sample is deleted after the optional confirmation,
        /// and the average row returned by DeleteLogRecord is selected.
        /// </summary>
        private void buttonDeleteLog_Click(object sender, EventArgs e)
        {
            DataGridView control = dataGridViewLog;
            int rr = 0;
            int cc = 0;

            if (!isValidGridClick(control, out rr, out cc)) return;
            if (dataGridViewAvg.CurrentCell == null)
            {
                foreach (ManureAnalysis item in GridDataSourceLog)
                {
                    UpdateData.Data.DeleteFromDatabase(item, false);
                }
                GridDataSourceLog.Clear();
                DataAccess.Data.Save(false);
            }
            else
            {
                if (SnapPlusSettings.ConfirmDelete)
                    if (System.Windows.Forms.MessageBox.Show("Delete selected record?", "Confirm delete.", MessageBoxButtons.YesNo) != DialogResult.Yes) return;

                int avgRow = dataGridViewAvg.CurrentCell.RowIndex;
                int avgRow2 = DeleteLogRecord(control, rr, avgRow);
                if (avgRow2 >= 0 && avgRow2 < dataGridViewAvg.Rows.Count) {
                    dataGridViewAvg.CurrentCell = dataGridViewAvg.Rows[avgRow2].Cells[0];
                }
            }

        }

        /// <summary>
        /// Exports every sample record of the farm for the displayed crop year, regardless of the
        /// source and season filters, to a spreadsheet chosen in a file dialog. Each row is 15
        /// tab-joined values in the same order as the comma-separated header.
        /// </summary>
        private void buttonSaveToXls_Click(object sender, EventArgs e)
        {
            DataGridView control = dataGridViewLog;


            // The farm name goes into every row, so commas become semicolons, tabs become spaces
            // and double spaces are removed; for example 'Oak,  Hill' becomes 'Oak;Hill'.
            string mList = FarmName.Replace(",", ";");
            mList = mList.Replace("\t", " ");
            mList = mList.Replace("  ", "");
            mList = mList.Replace("  ", "");
            string headerList = "Lab Name,Lab No,Sample Date,Sample ID,Farm Name,Manure Source,Pct Solid,Total N,NH-4,N Surface,N Incorp,N Inject,P2O5,K2O,S";

            List<SnapPlus.DejaDAL.ManureAnalysis> theLogs = SnapPlus.GetData.Data.getManureAnalysis(FarmID, CurrentCropYear, false);
            List<string> nameList = new List<string>();
            string tab = "\t";


            foreach (ManureAnalysis log in theLogs)
            {
                string values = log.AnalysisLab + tab +
                    log.AnalysisNumber + tab +
                    log.SampleDate + tab +
                    log.SampleNumber + tab +
                    mList + tab +
                    log.sourceName + tab +
                    log.DM.ToString() + tab +
                    log.TotalN.ToString() + tab +
                    log.NH4.ToString() + tab +
                    log.N.ToString() + tab +
                    log.NIncorp.ToString() + tab +
                    log.NInject.ToString() + tab +
                    log.P2O5.ToString() + tab +
                    log.K2O.ToString() + tab +
                    log.S.ToString();

                nameList.Add(values);

            }
            string ext = Utility.ExcelData.GetExcelExtension();
            DialogNewFile dlg = new DialogNewFile();
            dlg.MyTitle = "Export Manure Analysis";
            dlg.MyExt = ext;
            dlg.MyPath = Utility.Paths.MySnapPlusExportDir;
            dlg.MyFilename = SnapPlus.GetData.Data.getCurrentFarmName() + " ManureAnalysis " + SnapPlus.Utility.Parsers.Data.getFileTimeStamp().Trim();
            dlg.MyFolderPrompt = "Select the export folder";
            dlg.MyFilePrompt = "Enter the export file name";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                string fname = dlg.MyFilename;
                // An existing file with that name is deleted before writing.
                if (System.IO.File.Exists(fname)) System.IO.File.Delete(fname);
                string theTab = "Sheet1";
                bool saveOk = Utility.SaveExcel.SaveListToExcelRange(headerList.Split(',').ToList(), nameList, fname, theTab, new char[] { '\t' });
                if (!saveOk)
                {
                    System.Windows.Forms.MessageBox.Show("Failed to save: " + fname);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Data saved to: " + fname);
                }

            }


        }
        /// <summary>
        /// Copies the selected average's nutrient values into the nutrient source records of chosen
        /// crop years. It stops with a message when the source is missing or when any of dry
        /// matter, N surface, N incorp, N inject, P2O5 or K2O is below 0.1; S and NH-4 are not
        /// checked.
        /// </summary>
        private void buttonSaveSelected_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView1 = dataGridViewAvg;
            if (dataGridView1.CurrentRow == null) return;
            int rr = dataGridView1.CurrentRow.Index;
            if (rr >= GridDataSourceAvg.Count) return;

            string valStr = "";
            string headStr = "";

            ManureAnalysis avgRec = GridDataSourceAvg[rr];
            NutrientSources ns = SnapPlus.GetData.Data.getNutrientSource(avgRec.farmID, avgRec.sourceID);
            if (ns == null || ns.ID.Equals(Guid.Empty))
            {
                headStr = "Nutrient source not found";
                valStr = "\t" + avgRec.sourceName;

            }
            else if (avgRec.N < 0.1 || avgRec.NIncorp < 0.1 || avgRec.NInject < 0.1 || avgRec.DM < 0.1 || avgRec.P2O5 < 0.1 || avgRec.K2O < 0.1)
            {

                headStr = "Incomplete data entry";
                if (avgRec.DM < 0.1) valStr = valStr + "\r\n% DM\t = " + avgRec.DM.ToString() + "\t";
                if (avgRec.N < 0.1) valStr = valStr + "\r\nN\t = " + avgRec.N.ToString() + "\t";
                if (avgRec.NIncorp < 0.1) valStr = valStr + "\r\nNIncorp\t = " + avgRec.NIncorp.ToString() + "\t";
                if (avgRec.NInject < 0.1) valStr = valStr + "\r\nNInject\t = " + avgRec.NInject.ToString() + "\t";
                if (avgRec.P2O5 < 0.1) valStr = valStr + "\r\nP2O5\t = " + avgRec.P2O5.ToString() + "\t";
                if (avgRec.K2O < 0.1) valStr = valStr + "\r\nK2O\t = " + avgRec.K2O.ToString() + "\t";
            }

            if (!string.IsNullOrWhiteSpace(valStr))
            {
                System.Windows.Forms.MessageBox.Show(valStr, headStr);
            }
            else
            {
                // Candidates are the source's nutrient records from its own crop year through
                // 2099, one entry per year; the dialog starts with every year unselected.
                List<NutrientSources> ls = SnapPlus.GetData.Data.getNutrientSources(Guid.Empty, ns.nutrientID, ns.CropYear, 2099);
                if (ls.Count > 0)
                {
                    List<string> unSelList = new List<string>();
                    List<string> selList = new List<string>();
                    foreach (NutrientSources n in ls)
                    {
                        unSelList.Add(n.CropYear.ToString());
                    }
                    DialogDualList theDialog = new DialogDualList();
                    theDialog.Init("Save Manure Analysis", "Select years", selList, unSelList);
                    DialogResult theResult = theDialog.ShowDialog(this);
                    // Years left in the unselected list are skipped. If the dialog is not
                    // confirmed with OK, no year is updated.
                    if (theResult == DialogResult.OK)
                    {
                        foreach(string str in theDialog.UnselectedList)
                        {
                            if(int.TryParse(str, out int yr))
                            {
                                int idx = ls.FindIndex(f => f.CropYear == yr);
                                if (idx >= 0) ls.RemoveAt(idx);
                            }
                        }
                    }
                    else return;
                    
                }
                else return;
                foreach (NutrientSources Item in ls)
                {
                    // Only a change in these six values triggers the save and OnSourceChanged; S
                    // and the analysis date are assigned either way.
                    bool changed = (avgRec.N != Item.N ||
                                    avgRec.NIncorp != Item.NIncorp ||
                                    avgRec.NInject != Item.NInject ||
                                    avgRec.P2O5 != Item.P2O5 ||
                                    avgRec.K2O != Item.K2O ||
                                    avgRec.DM != Item.DM);

                    Item.N = avgRec.N;
                    Item.NIncorp = avgRec.NIncorp;
                    Item.NInject = avgRec.NInject;
                    Item.P2O5 = avgRec.P2O5;
                    Item.K2O = avgRec.K2O;
                    Item.S = avgRec.S;
                    Item.DM = avgRec.DM;
                    Item.AnalysisDate = avgRec.AnalysisDate;
                    avgRec.IsSolid = Item.IsSolid;
                    if (avgRec.IsAverage) avgRec.SampleNumber = AVG_SAMPLE_NUMBER;
                    if (changed)
                    {
                        DataAccess.Data.Save(false);
                        // Marks the fields that use this source for recomputation.
                        OnSourceChanged(Item);
                    }
                }

            }
        }


        /// <summary>
        /// A source filter change made by the user reloads both grids.
        /// </summary>
        private void comboBoxSources_SelectionChangeCommitted(object sender, EventArgs e)
        {
            resetGrids();
        }
        /// <summary>
        /// Every season box toggle, from the user or from code, reloads both grids.
        /// </summary>
        private void checkBoxSeason_CheckChanged(object sender, EventArgs e)
        {
            resetGrids();
        }

        /// <summary>
        /// Lowers a grid's binding flag once its row count reaches its list's count. When both
        /// flags are down, BindingGrid drops and the unbound columns of both grids are filled;
        /// until then, the edit and row handlers that check the flags do nothing.
        /// </summary>
        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView thisDataGridView = sender as DataGridView;
            int binded;
            int bounded = thisDataGridView.Rows.Count;
            if (sender == (DataGridView)dataGridViewAvg)
            {
                binded = GridDataSourceAvg.Count;
                if (bounded >= binded)
                {
                    BindingGridAvg = false;
                }
            }
            else
            {
                binded = GridDataSourceLog.Count;
                if (bounded >= binded)
                {
                    BindingGridLog = false;
                }
            }
            if (!BindingGridAvg && !BindingGridLog)
            {
                BindingGrid = false;
                refreshGridColumns(dataGridViewAvg);
                refreshGridColumns(dataGridViewLog);
            }
            else BindingGrid = true;
        }

        /// <summary>
        /// Any column width change is saved at once.
        /// </summary>
        private void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (SnapPlus.GetData.Data.isDatabaseActive())
            {
                SaveGridColumns();
            }
        }
        /// <summary>
        /// Entering an average row loads its samples, with handlers detached so the load does not
        /// trigger them; ignored while binding.
        /// </summary>
        private void dataGridViewAvg_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (BindingGrid) return;
            enableRowEnterEvents(false);
            enableUpdateEvents(false);
            try
            {
                resetGridLog(e.RowIndex, CurrentCropYear);
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlFarm dataGridViewAvg_RowEnter()", Log.Warning);
            }
            enableRowEnterEvents(true);
            enableUpdateEvents(true);
        }

        /// <summary>
        /// Shared by both grids: formatting and parsing errors are never thrown, and for a real
        /// column the failed change is cancelled so the old value stays.
        /// </summary>
        private void dataGridViewAvg_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            int cc = e.ColumnIndex;
            if (!cc.Equals(-1))
            {
                e.Cancel = true;
            }
        }


        /// <summary>
        /// N inject is read-only for sources whose type starts with 'High NH4-N', because for them
        /// it is computed from Total N and NH-4.
        /// </summary>
        private void dataGridViewLog_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView thisDataGridView = sender as DataGridView;
            if (thisDataGridView != (DataGridView)dataGridViewLog) return;

            try
            {
                enableUpdateEvents(!BindingGrid);
                int rr = e.RowIndex;
                NutrientSources ns = SnapPlus.GetData.Data.getNutrientSource(Guid.Empty, GridDataSourceLog[rr].sourceID);
                thisDataGridView.Rows[rr].Cells["ColumnNInject"].ReadOnly = ns.nutrientType.StartsWith("High NH4-N");
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlFarm dataGridViewLog_RowEnter()", Log.Warning);
            }
        }

        /// <summary>
        /// Applies the same read-only rule when leaving a row, and warns when that row has a blank
        /// sample number.
        /// </summary>
        private void dataGridViewLog_RowLeave(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                enableUpdateEvents(!BindingGrid);
                DataGridView thisDataGridView = sender as DataGridView;
                int rr = e.RowIndex;
                NutrientSources ns = SnapPlus.GetData.Data.getNutrientSource(Guid.Empty, GridDataSourceLog[rr].sourceID);
                thisDataGridView.Rows[rr].Cells["ColumnNInject"].ReadOnly = ns.nutrientType.StartsWith("High NH4-N");

                if (string.IsNullOrWhiteSpace(GridDataSourceLog[rr].SampleNumber))
                {
                    System.Windows.Forms.MessageBox.Show("Ensure all entries have a valid and unique sample number.");
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlFarm dataGridViewLog_RowLeave()", Log.Warning);
            }
        }

        /// <summary>
        /// Commits date, source and season cells as soon as they become dirty, so CellValueChanged
        /// runs on selection instead of waiting for the cell to lose focus. The sample date commits
        /// directly; the other columns go through commitComboOrCheckBoxCell with this column list.
        /// </summary>
        private void dataGridViewLog_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (BindingGridLog) return;
            DataGridView thisDataGridView = sender as DataGridView;
            if (thisDataGridView.CurrentCell == null) return;
            if (thisDataGridView.IsCurrentCellDirty)
            {
                bool ret = false;
                if (thisDataGridView.CurrentCell.ColumnIndex.Equals(ColumnSampleDate.Index))
                    ret = thisDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                else
                {
                    List<int> colIdxs = new List<int>();
                    colIdxs.Add(ColumnSampleDate.Index); ;
                    colIdxs.Add(ColumnAnalysisDate.Index);
                    colIdxs.Add(ColumnSourceName.Index);
                    colIdxs.Add(ColumnSeason.Index);
                    ret = Utility.GridControl.commitComboOrCheckBoxCell(thisDataGridView, colIdxs);
                }
            }
        }

        /// <summary>
        /// Entry point for committed sample edits. It ignores changes while hidden or binding, for
        /// invalid cells, and for lab name, lab number and sample number, which binding already
        /// stores. Other columns go through SampleLogCellValueChanged with the edit handlers
        /// detached, and the returned average row is selected.
        /// </summary>
        private void dataGridViewLog_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!VisibleComplete) return;
            labelNoteLog.Text = "";
            if (BindingGridLog) return;
            DataGridView thisDataGridView = sender as DataGridView;
            int rr = e.RowIndex;
            int cc = e.ColumnIndex;


            if (GridDataSourceLog == null || GridDataSourceLog.Count.Equals(0)) return;
            if (!Utility.GridControl.isValidGridRowColunmCell(thisDataGridView, rr, cc, GridDataSourceLog.Count, out var cell)) return;

            if (cc.Equals(ColumnLabName.Index) || cc.Equals(ColumnLabNumber.Index) || cc.Equals(ColumnSampleNumber.Index)) return;

            int newAvgRow = -1;
            // The record ID identifies the edited sample after a reload may have replaced or
            // reordered the list.
            Guid editedID = GridDataSourceLog[rr].ID;
            if (dataGridViewAvg.CurrentCell != null) newAvgRow = dataGridViewAvg.CurrentCell.RowIndex;
            enableUpdateEvents(false);
            try
            {
                newAvgRow = SampleLogCellValueChanged(rr, cc);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UserControlManureAnalysisLog::SampleLogCellValueChanged", Log.Error);
            }
            enableUpdateEvents(true);
            if (newAvgRow >= 0 && newAvgRow < dataGridViewAvg.Rows.Count) {
                dataGridViewAvg.CurrentCell = dataGridViewAvg.Rows[newAvgRow].Cells[0];
            }
            // A log grid reloaded under the edit has lost its current cell, which the grid ending
            // the edit needs (Mono throws without one): the edited record's cell is current again.
            int editedRow = GridDataSourceLog.ToList().FindIndex(f => f.ID.Equals(editedID));
            if (thisDataGridView.CurrentCell == null && editedRow >= 0) thisDataGridView.CurrentCell = thisDataGridView.Rows[editedRow].Cells[cc];

            // compensate for the case error of the source type High NH4-N manure for example: High NH4-N manure inj, liquid

            if (rr < GridDataSourceLog.Count)
            {
                // Post-processing by source type: for 'High NH4-N' types, a Total N or NH-4 edit
                // recomputes N inject with the dialog's calculateAvailableN.
                NutrientSources ns = SnapPlus.GetData.Data.getNutrientSource(Guid.Empty, GridDataSourceLog[rr].sourceID);
                double temp = GridDataSourceLog[rr].DM;

                if (ns.nutrientType.StartsWith("High NH4-N"))
                {
                    GridDataSourceLog[rr].IsSolid = ns.IsSolid;
                    if (cc.Equals(ColumnNInject.Index)) thisDataGridView.Rows[rr].Cells[cc].ReadOnly = true;
                    if (cc.Equals(ColumnTotalN.Index) || cc.Equals(ColumnNH4.Index))
                    {
                        thisDataGridView.Rows[rr].Cells["ColumnNInject"].ReadOnly = true;
                        using (DialogCalculateHighNH4_N dlg = new DialogCalculateHighNH4_N())
                        {
                            double availableN = dlg.calculateAvailableN(GridDataSourceLog[rr].TotalN, GridDataSourceLog[rr].NH4);
                            GridDataSourceLog[rr].NInject = availableN;
                        }
                        // The group's average takes the new N inject, and both are saved.
                        CalculateAverages(rr, Guid.Empty, Guid.Empty, 0, 0);
                        dataGridViewAvg.Refresh();
                    }
                }
                else if (temp < 2.0 && !ns.nutrientType.StartsWith("High NH4-N"))
                {
                    double totalN = GridDataSourceLog[rr].TotalN;
                    if (totalN > 0.0d)
                    {
                        double NH4 = GridDataSourceLog[rr].NH4;
                        if((NH4 / totalN) > 0.75)
                        System.Windows.Forms.MessageBox.Show("This manure has more than 75% of its total N in the plant-available ammonium-N form. If this manure will be injected or incorporated by tillage within 1 hr of application, select 'High NH4-N manure inj, liquid' as the nutrient source type to get the most accurate estimate of first-year N availability");
                    }
                }
            }
        }

        /// <summary>
        /// A click in the sample-date column of a sample row validates that row's stored date.
        /// </summary>
        private void dataGridViewLog_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string moduleName = "UserControlFarm dataGridViewLog_CellContentClick";
            if (sender == null) return;
            int rr = e.RowIndex;
            if (!e.ColumnIndex.Equals(ColumnSampleDate.Index) || rr < 0 || rr >= GridDataSourceLog.Count) return;

            DataGridView thisDataGridView = sender as DataGridView;
            validateSampleDate(thisDataGridView, moduleName, rr);
        }

        /// <summary>
        /// Checks the row's stored sample date. An unparsable date is reported and left alone. A
        /// date in another crop year is reported, and every occurrence of that year's digits is
        /// replaced by the displayed year, so 2023-04-10 becomes 2024-04-10 when getCropYear gives
        /// 2023 and 2024 is shown; the season is then recomputed. Either way, the record's crop
        /// year is set to the displayed year and saved.
        /// </summary>
        private void validateSampleDate(DataGridView control, string moduleName, int rr)
        {
            if (rr < 0 || rr >= GridDataSourceLog.Count) return;

            ManureAnalysis theLog = GridDataSourceLog[rr];
            DateTime dt;
            if (!DateTime.TryParse(theLog.SampleDate, out dt))
            {
                System.Windows.Forms.MessageBox.Show("Invalid date time format: " + theLog.SampleDate);
            }
            else
            {
                enableUpdateEvents(false);
                int Yr = SnapPlus.Utility.Parsers.Data.getCropYear(theLog.SampleDate);
                string cellDate;
                Utility.GridControl.getCellValueString(control.Rows[rr].Cells[ColumnSeason.Index], "", out cellDate);
                if (!Yr.Equals(CurrentCropYear))
                {
                    System.Windows.Forms.MessageBox.Show("The analysis you're entering is for crop year " + Yr.ToString() +
                        ".\r\n\r\nPlease enter the analysis after selecting the proper year from the 'Crop Year:' drop down list.");
                    theLog.SampleDate = theLog.SampleDate.Replace(Yr.ToString(), CurrentCropYear.ToString());
                    control.Rows[rr].Cells[ColumnSampleDate.Index].Value = theLog.SampleDate;
                    theLog.SeasonCode = SnapPlus.Utility.Parsers.Data.getSeasonCode(theLog.SampleDate);
                    control.Rows[rr].Cells[ColumnSeason.Index].Value = SnapPlus.Utility.Lists.Data.GetSeasonString(theLog.SeasonCode);
                    control.Refresh();
                }
                theLog.CropYear = CurrentCropYear;
                DataAccess.Data.Save(false);
                enableUpdateEvents(true);
            }
        }

        /// <summary>
        /// Applies a date picked in the dialog. A date in another crop year is refused with a
        /// message and the old date is kept; otherwise the record and cell take the date and its
        /// season. Either way the crop year is set to the displayed year and saved, averages are
        /// recomputed and reloaded, and the first average row with the sample's season is selected,
        /// whatever its source.
        /// </summary>
        private void validateSampleDate(DataGridView control, string moduleName, int rr, int cc, string sampleDate)
        {

            if (GridDataSourceLog == null || GridDataSourceLog.Count.Equals(0)) return;
            if (!SnapPlus.Utility.GridControl.isValidGridRowColunmCell(control, rr, cc, GridDataSourceLog.Count, out var cell)) return;

            ManureAnalysis theLog = GridDataSourceLog[rr];

            DateTime dt;
            if (!DateTime.TryParse(sampleDate, out dt))
            {
                System.Windows.Forms.MessageBox.Show("Invalid date time format: " + sampleDate);
            }
            else
            {
                enableUpdateEvents(false);
                int Yr = Utility.Parsers.Data.getCropYear(sampleDate);
                if (!Yr.Equals(CurrentCropYear))
                {
                    System.Windows.Forms.MessageBox.Show("The analysis you're entering is for crop year " + Yr.ToString() +
                        ".\r\n\r\nPlease enter this analysis after selecting " + Yr.ToString() + " from the 'Crop Year:' drop down list.");
                }
                else
                {
                    theLog.SampleDate = sampleDate;
                    cell.Value = theLog.SampleDate;
                    GridDataSourceLog[rr].SampleDate = theLog.SampleDate;
                    theLog.SeasonCode = Utility.Parsers.Data.getSeasonCode(theLog.SampleDate);
                    GridDataSourceLog[rr].SeasonCode = theLog.SeasonCode;
                    control.Rows[rr].Cells["ColumnSeason"].Value = SnapPlus.Utility.Lists.Data.SeasonStr[theLog.SeasonCode];
                }
                theLog.CropYear = CurrentCropYear;
                DataAccess.Data.Save(false);
                CalculateAverages(rr, Guid.Empty, Guid.Empty, -1, -1);
                resetGridAvg(theLog.CropYear);
                enableUpdateEvents(true);
                int avgIdx = GridDataSourceAvg.ToList().FindIndex(f => f.SeasonCode.Equals(theLog.SeasonCode));
                if (avgIdx >= 0 && avgIdx < dataGridViewAvg.Rows.Count) dataGridViewAvg.CurrentCell = dataGridViewAvg.Rows[avgIdx].Cells[0];
            }
        }

        /// <summary>
        /// Validation before commit. In nutrient columns, a value that does not parse or is below
        /// 1.0, such as '0.5' or 'abc', cancels the edit and restores the old value; sample dates
        /// go to validateSampleDate. Cells that pass, and columns of other types, then recompute
        /// the row's group average.
        /// </summary>
        private void dataGridViewLog_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string moduleName = "UserControlFarm dataGridViewLog_CellValidating";
            if (BindingGridLog) return;

            DataGridView thisDataGridView = sender as DataGridView;
            int rr = e.RowIndex;
            int cc = e.ColumnIndex;

            if (cc < 0 || rr < 0 || rr >= GridDataSourceLog.Count) return;

            if (cc.Equals(ColumnLabName.Index) || cc.Equals(ColumnLabNumber.Index) || cc.Equals(ColumnSampleNumber.Index)) return;

            if (thisDataGridView.Columns[cc].ValueType == typeof(Double))
            {
                if (e.FormattedValue == null) return;
                string vValue = e.FormattedValue.ToString();
                double minValue = 1.0d; ;
                double val;
                if (!Double.TryParse(vValue, out val) || val < minValue)
                {
                    thisDataGridView.CancelEdit();
                    return;
                }
            }
            else if (cc.Equals(ColumnSampleDate.Index))
            {
                validateSampleDate(thisDataGridView, moduleName, rr);
            }

            CalculateAverages(e.RowIndex, Guid.Empty, Guid.Empty, -1, -1);
        }

        /// <summary>
        /// F1 opens the help topic that the helpFile string names.
        /// </summary>
        private void UserControlManureAnalysisLog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string helpFile = "536";
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, helpFile);
        }


        /// <summary>
        /// Clicking a date cell of a sample row opens a date picker. The prompt uses the first
        /// sample's crop year; for 2024 it reads '2024 crop year dates', after fall harvest 2023 to
        /// fall harvest 2024. A picked sample date goes through validateSampleDate, an analysis
        /// date is stored directly, and both are saved.
        /// </summary>
        private void dataGridViewLog_Click(object sender, EventArgs e)
        {
            DataGridView thisDataGridView = sender as DataGridView;
            if (thisDataGridView.CurrentCell == null) return;
            int rr = thisDataGridView.CurrentCell.RowIndex;
            int cc = thisDataGridView.CurrentCell.ColumnIndex;
            if (cc < 0 || rr < 0 || rr >= GridDataSourceLog.Count) return;

            if (!cc.Equals(ColumnAnalysisDate.Index) && !cc.Equals(ColumnSampleDate.Index)) return;
            string moduleName = "dataGridViewLog_Click";

            int yr = GridDataSourceLog[0].CropYear;


            DialogDatePicker a = new DialogDatePicker();
            // 'xxxx' is replaced by 'analysis' or 'sample' below.
            string tt = "Enter the manure xxxx date" + yr.ToString();
            string tm = yr.ToString() + " crop year dates\r\n\r\nAfter fall harvest " + (yr - 1).ToString() + "  to  fall harvest " + yr.ToString();
            string dt = thisDataGridView.CurrentCell.Value.ToString();
            if (cc.Equals(ColumnAnalysisDate.Index))
            {
                tt = tt.Replace("xxxx", "analysis");
            }
            else if (cc.Equals(ColumnSampleDate.Index))
            {
                tt = tt.Replace("xxxx", "sample");
            }

            a.Init(tt, tm, dt);
            DialogResult ret = a.ShowDialog(this);
            a.Dispose();
            if (ret.Equals(System.Windows.Forms.DialogResult.OK))
            {
                string dTime = a.getDateTimeAsString("yyyy-MM-dd");
                if (cc.Equals(ColumnSampleDate.Index))
                {
                    validateSampleDate(thisDataGridView, moduleName, rr, cc, dTime);
                }
                else
                {
                    GridDataSourceLog[rr].AnalysisDate = dTime;
                    thisDataGridView.Rows[rr].Cells[ColumnAnalysisDate.Index].Value = dTime;
                }
                DataAccess.Data.Save(false);


            }
        }
    }
}
