/*
 * Shows one farm's manure daily spreading log for a single crop year in a grid bound to
 * GridDataSource, and lets the user add, edit, import and delete rows and send them into nutrient
 * applications. Init fills the combo columns, reads the farm and field, sets the crop-year box,
 * then binds and calls RefreshDailyLog, which reloads and corrects the rows and marks each row's
 * Added cell from the NutrientDailyLogXref records. Edits go through CellValidating, which checks
 * a copy of the row in validateCell, and CellValueChanged, which recomputes season, crop year,
 * field and source. addToApplications groups rows into NutrientApps and links each row through an
 * xref that holds its amount; RemoveRowFromApplications and DeleteDailyLogApplication subtract
 * those amounts again. Data changes are wrapped in UndoRedoManager.StartInvisible plus Commit and
 * then saved per record type, and the DisableRefresh flag keeps the crop-year box's ValueChanged
 * handler from reloading while its range is being rewritten.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using SnapPlus.Abstract;
using System.Security.Principal;
using System.Windows.Forms;
using DejaVu;
using DejaVu.Collections.Generic;

using static SnapPlus.DataAccess;
using SnapPlus.DejaDAL;
using static SnapPlus.GetData;
using SnapPlus.UI.ControlLibrary;
using SnapPlus.Utility;
using SnapPlusV2.Dialogs;
using Lists = SnapPlus.Utility.Lists;
using Parsers = SnapPlus.Utility.Parsers;
using Syslog = SnapPlus.Logging.Syslog;
using Utility = SnapPlus.Utility;
using DialogShowList = SnapPlusV2.Dialogs.DialogShowList;

namespace SnapPlusV2.Tabs
{
    public partial class UserControlDailyLog : System.Windows.Forms.UserControl
    {
        #region Properties

        #region Public Properties

        /// <summary>
        /// Holds the designer's column layout, captured at the end of the constructor.
        /// RestoreGridColumns(true) applies this string in place of the user's saved setting.
        /// </summary>
        public string GridColumnWidthsDefault { get; set; }

        #endregion // Public Properties

        #region Private Properties

        /// <summary>
        /// Farm used as the filter for log, xref, crop-year and source queries. It is read from
        /// FarmsTab in Init, so until Init runs it is Guid.Empty and the queries run with that
        /// value.
        /// </summary>
        private Guid FarmID { get; set; }

        /// <summary>
        /// Current field. RefreshDailyLog rereads it from FieldsTab on every call; with Show All
        /// Fields unchecked, only logs for this field are loaded, and a default GUID stops the
        /// refresh before the grid is emptied.
        /// </summary>
        private Guid FieldID { get; set; }

        private string FarmName { get; set; }

        /// <summary>
        /// Crop year shown in the grid. RefreshDailyLog sets it from its argument,
        /// setDefaultCropYear may set it, and AddApplication copies the box value into it; it is 0
        /// until one of these runs.
        /// </summary>
        private int CropYear { get; set; }

        /// <summary>
        /// Keys of Lists.Data.DailyLogSoilConditions, used by Init to fill the Soil Conditions
        /// combo column.
        /// </summary>
        private List<string> SoilConditionList { get; set; }

        /// <summary>
        /// Keys of Lists.Data.DailyLogSpreadMethod. Init uses them to replace the three Application
        /// items the constructor added, so item 0 after Init is the first key of that list.
        /// </summary>
        private List<string> ApplicationList { get; set; }

        /// <summary>
        /// Created in Init. RefreshDailyLog refills and sorts it only when it is not null, so
        /// before Init the Field Name and source combo columns are not refreshed.
        /// </summary>
        private List<string> FieldNamesList { get; set; }

        public int DebugLevel { get; set; }

        /// <summary>
        /// Binding list behind the grid. Handlers index it with grid row numbers, so grid row rr
        /// and list item rr must refer to the same log; RefreshDailyLog rebuilds it in order,
        /// AddApplication inserts into it and the delete methods remove from it.
        /// </summary>
        public MySortableBindingList<NutrientDailyLog>
                GridDataSource
        {
            get;
            set;
        }

        /// <summary>
        /// Collects the change arguments produced by sending, removing and deleting rows. It is
        /// created in Init; addNutrientAppEvents appends to it, so it must exist before any of
        /// those actions run.
        /// </summary>
        public List<SnapPlusV2.Events.NutrientPlannerAppliedEventArgs>
                NutrientAppliedEvents { get; set; }

        #endregion // Private Porperties

        #endregion // Properties

        #region Member Data

        /// <summary>
        /// Status-text callback. SetMainFormStatusText and NotifyStatus call it only when it is
        /// set, and NotifyStatus also shows its message box only in that case.
        /// </summary>
        public DailyLogCafoStatusBarTextCallbackType callbackDailyLog;

        /// <summary>
        /// Text shown by CellContentClick when the user tries to tick the Added box by hand.
        /// </summary>
        private string ImportMessage =
             "Checking the 'Added' column is only done after using " +
            "'Send to Applications'.";

        /// <summary>
        /// Second gate for SaveGridColumns next to Loaded. Within this class it becomes true only
        /// after RestoreGridColumns applies a layout without an exception, so the stored setting is
        /// not overwritten with widths that were never restored.
        /// </summary>
        public bool GridColumnsRestored;

        /// <summary>
        /// Set by the Load handler. Restoring and saving column layouts both return at once while
        /// it is false, so the SaveGridColumns call in the constructor does nothing.
        /// </summary>
        private bool Loaded;

        /// <summary>
        /// Set while setNumericUpDown and fillCropYearItems rewrite the crop-year box. Changing
        /// Minimum, Maximum or Value raises ValueChanged, and both that handler and RefreshDailyLog
        /// return at once while this is true, which stops RefreshDailyLog from re-entering itself
        /// through setNumericUpDown.
        /// </summary>
        private bool DisableRefresh;

        /// <summary>
        /// When true, CellValidating returns before any column check runs.
        /// </summary>
        private bool DisableValidation;

        /// <summary>
        /// Set from the current farm in Init or by SetCafoStatus. It decides the Notice button,
        /// which incorporation label is enabled, the header fonts, whether an empty Driver is
        /// rejected, and whether AddApplication opens the entry dialog or builds a default row.
        /// </summary>
        private bool IsCAFO;

        /// <summary>
        /// A ToolTip separate from the designer's toolTip1, created in the constructor for the two
        /// radio buttons of the send group.
        /// </summary>
        private ToolTip tooltipDailyLog;

        #endregion // Member Data

        #region Constructors

        public UserControlDailyLog()
        {
            // Builds all designer controls and columns; the steps after it change several of those
            // columns, so they must follow this call.
            this.InitializeComponent();

            // If the configured import directory does not exist on disk, the path setting is reset
            // to its default before any import runs.
            if (!System.IO.Directory.Exists(SnapPlus.Utility.Paths.MySnapPlusImportDir))
            {
                SnapPlus.Utility.Paths.MySnapPlusImportDir = SnapPlus.Utility.Paths.MySnapPlusImportDirDefault;
            }

            try
            {
                // Save to use with DailyLog restore
                this.SaveGridColumns();
                // One letter per line lets the 30-pixel Added column show its header stacked
                // vertically.
                this.ColumnAdded.HeaderText = "A\r\nd\r\nd\r\ne\r\nd";
                // The check cell maps unchecked and checked to 0 and 1. setColumnTypes later sets
                // the column's ValueType to bool, and other handlers write bool values or
                // "True"/"False" strings into these cells.
                this.ColumnAdded.FalseValue = 0;
                this.ColumnAdded.TrueValue = 1;

                // Everything in this try is logged and skipped on an exception, so a failure here
                // leaves the control built but with the later column changes not applied.
                this.tooltipDailyLog = new ToolTip();
                this.tooltipDailyLog.SetToolTip(
                    this.radioButtonUnchecked, "Add only unchecked log rows to the Nutrient applications.");
                this.tooltipDailyLog.SetToolTip(
                    this.radioButtonAll, "Add all log rows to the nutrient applications.");

                // The three spread-method strings go in in reverse index order, 2, 1, 0. Item 0 of
                // this combo is the value SetToSurface and ApplicationDate_CellValueChanged write
                // for winter rows, so the order of items matters; Init replaces these items with
                // the DailyLogSpreadMethod keys.
                this.ColumnApplication.Items.Clear();
                this.ColumnApplication.Items.Add(Lists.Data.DailyLogSpreadMethodStr[2]);
                this.ColumnApplication.Items.Add(Lists.Data.DailyLogSpreadMethodStr[1]);
                this.ColumnApplication.Items.Add(Lists.Data.DailyLogSpreadMethodStr[0]);

                // Snapshot of the designer layout after the header change above, kept for
                // RestoreGridColumns(true).
                this.GridColumnWidthsDefault =
                        Utility.Controls.GetGridColumnSettings(this.dataGridViewDailyLog);
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "UserControlDailyLog()", Syslog.Log.Error);
            }
        }

        #endregion // Constructors

        #region General Functions

        public bool Init()
        {
            // status is never set to true, so Init returns false on every path, including a
            // successful load.
            bool status = false;

            // With no active database nothing is filled or bound, and the grid stays as the
            // designer built it.
            if (!SnapPlus.DataAccess.Data.IsActive)
            {
                return status;
            }

            // On the first call this.CropYear is still 0 and FarmID has not been read yet, so this
            // pass only sets a provisional range; the second call further down uses the
            // nutrient-sources tab's year.
            this.setNumericUpDown(Guid.Empty, this.CropYear);

            // Initialize all combo box columns.
            this.ColumnCropYear.Items.Clear();

            // Copies the field names into a new list so FieldNamesList does not share FieldsTab's
            // collection.
            List<string> fieldList = new List<string>();
            foreach (string fieldName in FieldsTab.Data.FieldNames)
            {
                fieldList.Add(fieldName);
            }

            // Field names
            this.FieldNamesList = fieldList;
            this.ColumnFieldName.Items.Clear();
            foreach (string fieldName in this.FieldNamesList)
            {
                this.ColumnFieldName.Items.Add(fieldName);
            }

            // Nutrient application seasons
            List<string> seasons = Lists.Data.fillSeasonsList();

            // BindDailyLog, called later in Init, clears these Season items and refills them from
            // the keys of Lists.Data.Seasons.
            this.ColumnSeason.Items.Clear();
            foreach (string season in seasons)
            {
                this.ColumnSeason.Items.Add(season);
            }

            // Soil conditions
            this.SoilConditionList = Lists.Data.GetKeyList(Lists.Data.DailyLogSoilConditions);
            // Replaces the designer's four soil condition items with the keys from the shared
            // list.
            this.ColumnSoilConditions.Items.Clear();
            foreach (string each in this.SoilConditionList)
            {
                this.ColumnSoilConditions.Items.Add(each);
            }

            // Apply methods
            this.ApplicationList = Lists.Data.GetKeyList(Lists.Data.DailyLogSpreadMethod);
            // Clears the reverse-ordered items the constructor added and refills them in key
            // order.
            this.ColumnApplication.Items.Clear();
            foreach (string item in this.ApplicationList)
            {
                this.ColumnApplication.Items.Add(item);
            }

            // A fresh, empty list. BindDailyLog attaches it to the grid, and RefreshDailyLog fills
            // it.
            this.GridDataSource = new MySortableBindingList<NutrientDailyLog>();
            // Farm and field are captured before BindDailyLog, because RepairXref and
            // fillCropYearItems query by FarmID.
            this.FarmName = FarmsTab.Data.CurrentFarm.Name;
            this.FarmID = FarmsTab.Data.GetCurrentID();
            this.FieldID = FieldsTab.Data.GetCurrentID();

            // These start at 0; if the lookup leaves maxCropYear at 0, a bad CropYear sets the
            // crops tab's year to 0.
            int minCropYear = 0;
            int maxCropYear = 0;
            if (SnapPlus.DataAccess.Data.IsActive)
            {
                SnapPlus.GetData.Data.getMinMaxCropYears(
                    this.FarmID, Guid.Empty, out minCropYear, out maxCropYear);
                // Only CropsTab.Data._CurrentCropYear is reset; this.CropYear keeps its value here.
                if(this.CropYear < 1981 || this.CropYear > maxCropYear)
                {
                    // If bad set it to max
                    CropsTab.Data._CurrentCropYear = maxCropYear;
                }
            }

            // Example: if the nutrient-sources tab holds 2024 and the farm has crop years 2019 to
            // 2023, the range widens to 2019 to 2024 and the box shows 2024.
            this.setNumericUpDown(Guid.Empty, NutrientSourcesTab.Data._CurrentCropYear);

            // Same display switches as SetCafoStatus: Notice only for CAFO farms, and exactly one
            // of the two incorporation labels enabled.
            this.IsCAFO = FarmsTab.Data.CurrentFarm.IsCafo;
            this.buttonNotice.Visible = this.IsCAFO;
            this.labelDailyLog243.Enabled = this.IsCAFO;
            this.labelDailyLog590.Enabled = !this.IsCAFO;

            this.NutrientAppliedEvents = new List<SnapPlusV2.Events.NutrientPlannerAppliedEventArgs>();

            this.DebugLevel = 1;

            Guid farmid = FarmsTab.Data.CurrentFarm.ID;

            // Shared grid coloring is applied before the headers and column styles below are set.
            SnapPlus.Utility.GridColors.SetGridColors(this.dataGridViewDailyLog);

            // Headers and column types are set before binding. DisableRefresh must be cleared
            // before RefreshDailyLog, which returns at once while it is set. The grid is filled
            // for the year the box was just set to, since this.CropYear is still 0 on the first
            // call.
            this.setGridHeaders();
            // setColumnTypes replaces every column's DefaultCellStyle with a new one, so the
            // designer's alignments and the NullValue of "0" on Spreader Volume and # Loads do not
            // survive this call.
            this.setColumnTypes();
            this.BindDailyLog();
            this.DisableRefresh = false;
            this.RefreshDailyLog((int)this.numericUpDownCropYear.Value);

            return status;
        }

        #endregion // General Functions

        #region Database Functions

        /// <summary>
        /// Check for a remove any NutrientDailyLogXref where the farmID is not
        /// EQUAL to NutrientDailyLog.farmID or NutrientApps.farmID
        /// </summary>
        /// <returns></returns>
        private int RepairXref()
        {
            // Two passes inside one invisible undo step. The first deletes each xref from
            // getDailyLogXref() whose NutrientApps record can no longer be found; the second
            // deletes this farm's log rows whose field or source cannot be found or whose source
            // type is in the biosolid or grazing groups, along with their xrefs. For those log
            // rows only the xrefs and the row itself are deleted. Returns the count from the first
            // pass, or -1 after an exception.
            int records = 0;
            if (!SnapPlus.DataAccess.Data.IsActive)
            {
                return records;
            }
            int deleted = 0;
            int orphanCount = 0;

            try
            {
                // Cleanup xref table first
                using (UndoRedoManager.StartInvisible("RepairXref"))
                {
                    // Check and remove orphaned NutrientDailyLogXref records
                    foreach (NutrientDailyLogXref xref
                            in SnapPlus.GetData.Data.getDailyLogXref())
                    {
                        // A null result means the application this xref points to is gone, so the
                        // xref is deleted and counted in records.
                        NutrientApps apps = SnapPlus.GetData.Data.getNutrientApp(
                        xref.farmID, xref.nutrientAppID);
                        if (apps == null)
                        {
                            SnapPlus.DataAccess.Data.Delete(xref);
                            records++;
                        }
                    }

                    // Only the current farm's log rows are checked here, while the first pass
                    // works on every xref the lookup returns.
                    foreach(NutrientDailyLog log
                            in SnapPlus.GetData.Data.getDailyLogs(this.FarmID))
                    {
                        bool remove = false;
                        // A null field or one with the default GUID means the row's field cannot
                        // be resolved, and the source check is skipped.
                        Fields field =
                                SnapPlus.GetData.Data.getFieldByID(log.farmID, log.fieldID);
                        if (field == null || Classes.isDefaultGUID(field.ID))
                        {
                            remove = true;
                        }
                        if (!remove)
                        {
                            // A row survives only if its source exists and is neither biosolid nor
                            // grazing, the same rule RefreshDailyLog uses to hide rows.
                            NutrientSources source =
                                    SnapPlus.GetData.Data.getNutrientSource(this.FarmID, log.sourceID);
                            if(source == null || Classes.isDefaultGUID(source.ID))
                            {
                                remove = true;
                            }
                            else if(Lists.Data.ManureBiosolidGroups.ContainsKey(source.nutrientType))
                            {
                                remove = true;
                            }
                            else if(Lists.Data.ManureGrazingGroups.ContainsKey(source.nutrientType))
                            {
                                remove = true;
                            }
                        }
                        // All xrefs for the row are deleted before the row itself, and each adds
                        // one to deleted while the row adds one to orphanCount.
                        if(remove)
                        {
                            // Delet all xref for this, all NutrientApps, and the log entry
                            List<NutrientDailyLogXref> apps = SnapPlus.GetData.Data.getDailyLogXrefsByLogID(
                                this.FarmID, log.ID);
                            foreach(NutrientDailyLogXref app in apps)
                            {
                                SnapPlus.DataAccess.Data.Delete(app);
                                deleted++;
                            }
                            SnapPlus.DataAccess.Data.Delete(log);
                            orphanCount++;
                        }
                    }
                    // Commit closes the undo step before the per-type saves below, which run after
                    // the using block ends.
                    UndoRedoManager.Commit();
                }

                // Both types are saved even when nothing was deleted.
                SnapPlus.DataAccess.Data.Save(typeof(NutrientDailyLogXref));
                SnapPlus.DataAccess.Data.Save(typeof(NutrientDailyLog));

                // Plural wording is adjusted by text replace; for example 1 gives "Removed 1
                // orphaned record." and 3 gives "Removed 3 orphaned records."
                string message = "";
                if(records > 0)
                {
                    message = "Removed " + records.ToString() + " orphaned records.";
                    if (records == 1)
                    {
                        message = message.Replace("records", "record");
                    }
                    Syslog.Log.WriteEntry(
                        message, "userControlDailyLog::RepairXref()", Syslog.Log.Info);
                }

                // The log-row count and the xref count are written as two separate entries
                // whenever either one is above zero.
                if (orphanCount > 0 || deleted > 0)
                {
                    message = "Removed " + orphanCount.ToString() + " non-mechanical manure records.";
                    if (orphanCount == 1)
                    {
                        message = message.Replace("records", "record");
                    }
                    Syslog.Log.WriteEntry(
                        message, "userControlDailyLog::RepairXref()", Syslog.Log.Info);
                    message = "Removed " + deleted.ToString() + " associated xref records.";
                    if (deleted == 1)
                    {
                        message = message.Replace("records", "record");
                    }
                    Syslog.Log.WriteEntry(
                            message, "userControlDailyLog::RepairXref()", Syslog.Log.Info);
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(
                    ex.Message, "userControlDailyLog::RepairXref()",
                            Syslog.Log.Error);
                // -1 marks a failure; BindDailyLog does not read the return value.
                records = -1;
            }

            return records;
        }

        /// <summary>
        /// Remove incorporation method selection for winter spreading
        /// </summary>
        /// <returns></returns>
        private int RepairWinterSpreadMethod()
        {
            // Forces IncorpCode to NoneApplied on every season-code-1 log in
            // SnapPlus.DataAccess.Data.NutrientDailyLogList, without filtering by FarmID. Returns how many logs
            // changed.
            int records = 0;
            // The undo step reuses the name "RepairXref".
            using (UndoRedoManager.StartInvisible("RepairXref"))
            {
                // Remove winter incorporation methods
                foreach (NutrientDailyLog log
                        in SnapPlus.DataAccess.Data.NutrientDailyLogList)
                {
                    // Season code 1 is treated as winter here, as it is in SetToSurface and
                    // ApplicationDate_CellValueChanged.
                    if (log.SeasonCode == 1)
                    {
                        // season is winter
                        if (log.IncorpCode != (int)SnapPlus.Utility.Enums.DailyLogIncorporations.None)
                        {
                            // Not set to none
                            log.IncorpCode = (int)SnapPlus.Utility.Enums.DailyLogIncorporations.None;
                            records++;
                        }
                    }
                }
                // The whole log list is changed in one undo step, and the save below runs even
                // when records is 0.
                UndoRedoManager.Commit();
            }

            SnapPlus.DataAccess.Data.Save(typeof(NutrientDailyLog));

            return records;
        }

        private void ClearBindings()
        {
            // Keeps the same list instance when one exists, emptying it in place rather than
            // replacing it, so code that holds GridDataSource still sees the list the grid will
            // use.
            try
            {
                if (this.GridDataSource == null)
                {
                    this.GridDataSource = new MySortableBindingList<NutrientDailyLog>();
                }
                else
                {
                    this.GridDataSource.Clear();
                }

                DataGridView grid = this.dataGridViewDailyLog;
                // With AutoGenerateColumns off, binding uses the designer columns through their
                // DataPropertyName values rather than adding generated columns.
                grid.AutoGenerateColumns = false;
                grid.DataBindings.Clear();
                grid.DataSource = null;
            }
            catch(Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "DailyLog::ClearBindings()", Syslog.Log.Warning);
            }
        }

        /// <summary>
        /// Perform the binding of the DailyLog information to the grid.
        /// </summary>
        public bool BindDailyLog()
        {
            // Remove orphaned records
            this.RepairXref();
            // Both repairs run on every bind, and each ends with saves, before any rows are
            // loaded.
            this.RepairWinterSpreadMethod();

            // Replaces the Season items Init just set with the keys of Lists.Data.Seasons.
            List<string> seasons = Lists.Data.GetKeyList(Lists.Data.Seasons);
            this.ColumnSeason.Items.Clear();
            foreach (string season in seasons)
            {
                this.ColumnSeason.Items.Add(season);
            }
            // 0 adds no extra year, so the Crop Year items span only the stored database and
            // daily-log years.
            this.fillCropYearItems(0);

            // This empties GridDataSource, so the grid shows no rows until RefreshDailyLog fills
            // the list again.
            this.ClearBindings();

            bool status = false;
            DataGridView grid = this.dataGridViewDailyLog;

            // Reattaches the now empty list; AutoGenerateColumns is set again after the DataSource
            // assignment.
            grid.DataSource = this.GridDataSource;
            grid.AutoGenerateColumns = false;
            return status;
        }

        private void fillCropYearItems(int cropYear)
        {
            // With no database or no active field, the box is pinned to one default year: its
            // bounds are first opened to the full int range so the Value assignment cannot fall
            // outside them, then both bounds are set to that value. DisableRefresh keeps the
            // resulting ValueChanged events from reloading.
            if (SnapPlus.DataAccess.Data.IsActive == false || FieldsTab.Data.fieldIsActive() == false)
            {
                this.setDefaultCropYear();
                this.DisableRefresh = true;
                this.numericUpDownCropYear.Minimum = int.MinValue;
                this.numericUpDownCropYear.Maximum = int.MaxValue;
                this.numericUpDownCropYear.Value = NutrientSourcesTab.Data._CurrentCropYear;
                this.numericUpDownCropYear.Minimum = this.numericUpDownCropYear.Value;
                this.numericUpDownCropYear.Maximum = this.numericUpDownCropYear.Value;
                this.DisableRefresh = false;
                return;
            }

            // The Crop Year items run from the smaller of the database and daily-log minimums to
            // the larger of their maximums, widened to include cropYear when it is above 1980.
            // Example: database years 2018 to 2022, log years 2016 to 2021 and cropYear 2024 give
            // items 2016 through 2024, and the box gets the same range.
            int dbMinCropYear = 0;
            int dbMaxCropYear = 0;
            SnapPlus.GetData.Data.getMinMaxCropYears(
                    this.FarmID, new Guid(), out dbMinCropYear, out dbMaxCropYear);

            // Check daily log too and get global min and max
            int dlMinCropYear = 0;
            int dlMaxCropYear = 0;
            SnapPlus.GetData.Data.getMinMaxDailyLog(
                    this.FarmID, new Guid(), out dlMinCropYear, out dlMaxCropYear);
            if (dlMinCropYear < dbMinCropYear)
            {
                dbMinCropYear = dlMinCropYear;
            }
            if (dlMaxCropYear > dbMaxCropYear)
            {
                dbMaxCropYear = dlMaxCropYear;
            }
            if (cropYear > 1980)
            {
                if (cropYear < dbMinCropYear)
                {
                    dbMinCropYear = cropYear;
                }
                if (cropYear > dbMaxCropYear)
                {
                    dbMaxCropYear = cropYear;
                }
            }

            // Items are int values, matching the int ValueType setColumnTypes gives this column.
            this.ColumnCropYear.Items.Clear();
            for (int i = dbMinCropYear; i <= dbMaxCropYear; i++)
            {
                this.ColumnCropYear.Items.Add(i);
            }
            // DisableRefresh is not set on this path, so if the new bounds clamp the box's value,
            // its ValueChanged handler runs RefreshDailyLog.
            this.numericUpDownCropYear.Minimum = dbMinCropYear;
            this.numericUpDownCropYear.Maximum = dbMaxCropYear;
        }

        public void SetFieldID(Guid fieldID)
        {
            // RefreshDailyLog reads FieldsTab's current field again before loading, so this value
            // lasts only until then, or stays when the refresh returns early on DisableRefresh, a
            // year below 1981 or an inactive database.
            this.FieldID = fieldID;
            this.RefreshDailyLog(this.CropYear);
        }

        private void setColumnTypes()
        {
            // Types and formats are matched by column index. Added becomes bool; Crop Year an int
            // formatted D0; Spreader Volume, # Loads and Acres Applied become doubles; every other
            // column, the application date included, becomes a centered string.
            DataGridView grid = this.dataGridViewDailyLog;
            for (int cc = 0; cc < grid.Columns.Count; cc++)
            {
                string colName = grid.Columns[cc].HeaderText;
                if (cc == this.ColumnAdded.Index)
                {
                    grid.Columns[cc].ValueType = typeof(bool);
                }
                else if (cc == this.ColumnCropYear.Index)
                {
                    // D0 shows the year as a plain integer, for example 2024 rather than 2,024.
                    grid.Columns[cc].ValueType = typeof(int);
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.Format = "D0";
                    style.Alignment =
                        DataGridViewContentAlignment.MiddleCenter;
                    grid.Columns[cc].DefaultCellStyle = style;
                }
                else if (cc == this.ColumnSpreaderVolume.Index)
                {
                    // The custom format gives group separators and at most one decimal: 1234.56
                    // shows as "1,234.6" and 4500 as "4,500".
                    grid.Columns[cc].ValueType = typeof(double);
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.Format = "##,###,##0.#";
                    style.Alignment =
                        DataGridViewContentAlignment.MiddleRight;
                    grid.Columns[cc].DefaultCellStyle = style;
                }
                else if (cc == this.ColumnLoads.Index)
                {
                    // F1 always shows one decimal, so 12 loads shows as "12.0".
                    grid.Columns[cc].ValueType = typeof(double);
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.Format = "F1";
                    style.Alignment =
                            DataGridViewContentAlignment.MiddleRight;
                    grid.Columns[cc].DefaultCellStyle = style;
                }
                else if (cc == this.ColumnAcresApplied.Index)
                {
                    // F2 shows two decimals, so 40 acres shows as "40.00".
                    grid.Columns[cc].ValueType = typeof(double);
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.Format = "F2";
                    style.Alignment =
                            DataGridViewContentAlignment.MiddleRight;
                    grid.Columns[cc].DefaultCellStyle = style;
                }
                else
                {
                    grid.Columns[cc].ValueType = typeof(string);
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.Alignment =
                            DataGridViewContentAlignment.MiddleCenter;
                    grid.Columns[cc].DefaultCellStyle = style;
                }
            }
        }

        private void setGridHeaders()
        {
            // Header fonts depend on IsCAFO at the time this runs. It runs only from Init, so a
            // later SetCafoStatus call does not change the fonts.
            DataGridView grid = this.dataGridViewDailyLog;
            for (int cc = 0; cc < grid.ColumnCount; cc++)
            {
                string colName = grid.Columns[cc].HeaderText;
                // Notes headers are always italic; every other header is bold except the columns
                // picked out below.
                if (cc != this.ColumnNotes.Index)
                {
                    // For CAFO farms only Weather is italic, while Driver stays bold.
                    if (this.IsCAFO)
                    {
                        if (cc == this.ColumnWeather.Index)
                        {
                            grid.Columns[cc].HeaderCell.Style.Font =
                                    new Font(grid.DefaultCellStyle.Font, FontStyle.Italic);
                        }
                        else
                        {
                            grid.Columns[cc].HeaderCell.Style.Font =
                                    new Font(grid.DefaultCellStyle.Font, FontStyle.Bold);
                        }
                    }
                    else
                    {
                        // For other farms both Driver and Weather are italic.
                        if (cc == this.ColumnDriver.Index
                            || cc == this.ColumnWeather.Index)
                        {
                            grid.Columns[cc].HeaderCell.Style.Font =
                                    new Font(grid.DefaultCellStyle.Font, FontStyle.Italic);
                        }
                        else
                        {
                            grid.Columns[cc].HeaderCell.Style.Font =
                                    new Font(grid.DefaultCellStyle.Font, FontStyle.Bold);
                        }
                    }
                }
                else
                {
                    grid.Columns[cc].HeaderCell.Style.Font =
                        new Font(grid.DefaultCellStyle.Font, FontStyle.Italic);
                }
            }
        }

        /// <summary>
        /// Set the numeric up/down to a default crop year
        /// </summary>
        private void setDefaultCropYear()
        {
            // Try to use the current nutrient source crop year
            if (NutrientSourcesTab.Data._CurrentCropYear > 1980)
            {
                // Years of 1980 or below count as unset, so the nutrient-sources year wins, then
                // the crops year, then a year derived from the clock.
                this.CropYear = NutrientSourcesTab.Data._CurrentCropYear;
            }
            else if (CropsTab.Data._CurrentCropYear > 1980)
            {
                this.CropYear = CropsTab.Data._CurrentCropYear;
            }
            else
            {
                // In September through December the next year is used; for example a clock year Y
                // in October gives Y + 1.
                this.CropYear = System.DateTime.Now.Year;
                // Default to next year after August
                if (System.DateTime.Now.Month > 8)
                {
                    this.CropYear += 1;
                }
            }

            // Make sure the nutrient planner is consistent
            CropsTab.Data._CurrentCropYear = this.CropYear;
            // Both tabs are given the chosen year so they and this control agree.
            NutrientSourcesTab.Data._CurrentCropYear = this.CropYear;
        }

        private void setNumericUpDown(Guid fieldID, int cropYear)
        {
            // Same single-year fallback as fillCropYearItems: bounds opened, value set, bounds
            // pinned to that value, with DisableRefresh around the changes.
            if (SnapPlus.DataAccess.Data.IsActive == false || FieldsTab.Data.fieldIsActive() == false)
            {
                this.setDefaultCropYear();
                this.DisableRefresh = true;
                this.numericUpDownCropYear.Minimum = int.MinValue;
                this.numericUpDownCropYear.Maximum = int.MaxValue;
                this.numericUpDownCropYear.Value = NutrientSourcesTab.Data._CurrentCropYear;
                this.numericUpDownCropYear.Minimum = this.numericUpDownCropYear.Value;
                this.numericUpDownCropYear.Maximum = this.numericUpDownCropYear.Value;
                this.DisableRefresh = false;
                return;
            }

            // Stays set until the end of the method, because each Minimum, Maximum and Value
            // change below can raise ValueChanged.
            this.DisableRefresh = true;

            // The range starts from the database crop years for fieldID, widens with the farm's
            // daily-log years across all fields, then widens to include cropYear when it is above
            // 1980. Example: database 2019 to 2023, logs 2017 to 2022, cropYear 2025 give 2017 to
            // 2025 with the box showing 2025.
            int minCropYear;
            int maxCropYear;
            // Get database min and max values
            SnapPlus.GetData.Data.getMinMaxCropYears(this.FarmID, fieldID, out minCropYear, out maxCropYear);

            // Check daily log too and get global min and max
            int dlMinCropYear = 0;
            int dlMaxCropYear = 0;
            SnapPlus.GetData.Data.getMinMaxDailyLog(this.FarmID, new Guid(), out dlMinCropYear, out dlMaxCropYear);
            if (dlMinCropYear < minCropYear)
            {
                minCropYear = dlMinCropYear;
            }
            if (dlMaxCropYear > maxCropYear)
            {
                maxCropYear = dlMaxCropYear;
            }
            // cropYear of 1980 or less leaves the range as found; 1981 is the first year treated
            // as real throughout this control.
            if (cropYear > 1980)
            {
                if (cropYear < minCropYear)
                {
                    minCropYear = cropYear;
                }
                if (cropYear > maxCropYear)
                {
                    maxCropYear = cropYear;
                }
            }


            // Set the ranges
            this.numericUpDownCropYear.Minimum = Int32.MinValue;
            this.numericUpDownCropYear.Maximum = Int32.MaxValue;
            // Opening the bounds first lets Value take cropYear before the real bounds are set. If
            // cropYear lies below minCropYear, for example 0, raising Minimum clamps the value up
            // to minCropYear.
            if (minCropYear >= 1981)
            {
                this.numericUpDownCropYear.Value = cropYear;
                this.numericUpDownCropYear.Minimum = minCropYear;
                this.numericUpDownCropYear.Maximum = maxCropYear;
            }
            else
            {
                // When the stored minimum is below 1981 the box is pinned to cropYear alone.
                this.numericUpDownCropYear.Value = cropYear;
                this.numericUpDownCropYear.Minimum = cropYear;
                this.numericUpDownCropYear.Maximum = cropYear;
            }

            // Check with daily log
            if (SnapPlus.DataAccess.Data.IsActive)
            {
                // A second daily-log lookup, this time for fieldID, can only lower Minimum or
                // raise Maximum, never narrow the range.
                SnapPlus.GetData.Data.getMinMaxDailyLog(
                        this.FarmID, fieldID, out minCropYear, out maxCropYear);

                if (minCropYear < this.numericUpDownCropYear.Minimum)
                {
                    this.numericUpDownCropYear.Minimum = (System.Decimal)minCropYear;
                }
                if (maxCropYear > this.numericUpDownCropYear.Maximum)
                {
                    this.numericUpDownCropYear.Maximum = (System.Decimal)maxCropYear;
                }
            }

            this.DisableRefresh = false;
        }

        public bool RefreshDailyLog(int theCropYear)
        {
            // Returns false on every path; callers rely on its effects, not on the result.
            bool status = false;

            if (this.DisableRefresh)
            {
                return status;
            }

            // Years below 1981 are ignored, and the grid keeps what it showed before.
            if (theCropYear < 1981)
            {
                return status;
            }

            if (SnapPlus.DataAccess.Data.IsActive == false)
            {
                return status;
            }

            // CropYear is set before the range call so that later refreshes triggered by a button
            // reuse this year.
            this.CropYear = theCropYear;
            this.setNumericUpDown(new Guid(), this.CropYear);

            try
            {
                // If no field is current, the method returns here before GridDataSource is
                // cleared, so the grid keeps its previous rows.
                this.FieldID = FieldsTab.Data.GetCurrentID();
                if (Classes.isDefaultGUID(this.FieldID))
                {
                    return status;
                }

                this.CropYear = theCropYear;

                // The range is set again, this time limited to the current field when Show All
                // Fields is off.
                if (this.checkBoxDailyLogShowAll.Checked)
                {
                    this.setNumericUpDown(new Guid(), this.CropYear);
                }
                else
                {
                    this.setNumericUpDown(this.FieldID, this.CropYear);
                }

                this.ColumnSoilConditions.DropDownWidth = 80;
                this.ColumnApplication.DropDownWidth = 80;

                // Null until Init creates it; in that case field names and sources are not
                // reloaded.
                if (this.FieldNamesList != null)
                {
                    this.FieldNamesList.Clear();
                    foreach (string fieldName in FieldsTab.Data.FieldNames)
                    {
                        this.FieldNamesList.Add(fieldName);
                    }
                    this.FieldNamesList.Sort();

                    // Field names
                    if (this.ColumnFieldName != null
                            && this.ColumnFieldName.Items != null)
                    {
                        this.ColumnFieldName.Items.Clear();
                    }
                    foreach (string fieldName in this.FieldNamesList)
                    {
                        this.ColumnFieldName.Items.Add(fieldName);
                    }
                    // Drop-down width is the widest field name measured in the control's font plus
                    // 18 pixels.
                    this.ColumnFieldName.DropDownWidth =
                            Utility.Controls.GetDropDownWidth(this.FieldNamesList, this.Font) + 18;

                    // Reloads the source combo with the farm's non-grazing, non-biosolid names.
                    this.loadColumnNutrientSource();
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "RefreshDailyLog(combo columns)", Syslog.Log.Warning);
            }

            // Driver list is created from existing records
            List<string> driverList = new List<string>();
            try
            {
                // The driver list comes from every log row of the farm, across all years. Names
                // are compared lower-cased and the first spelling found is kept, so "Driver1"
                // followed by "DRIVER1" yields only "Driver1". A null DriverName throws here, and
                // because the items are cleared only after this loop, the combo then keeps its old
                // list.
                List<NutrientDailyLog> logList = new List<NutrientDailyLog>();
                logList = SnapPlus.GetData.Data.getDailyLogs(this.FarmID);
                driverList = new List<string>();
                List<string> lowerList = new List<string>();
                foreach (NutrientDailyLog log in logList)
                {
                    if (lowerList.IndexOf(log.DriverName.ToLower()) < 0)
                    {
                        lowerList.Add(log.DriverName.ToLower());
                        driverList.Add(log.DriverName);
                    }
                }
                driverList.Sort();

                // Add driver drop list
                this.ColumnDriver.Items.Clear();
                foreach (string driver in driverList)
                {
                    this.ColumnDriver.Items.Add(driver);
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "RefreshDailyLog(drivers)", Syslog.Log.Warning);
            }


            List<string> notFoundList = new List<string>();

            try
            {
                List<NutrientDailyLog> logList = new List<NutrientDailyLog>();
                // Only logs of the Manure class for this crop year are fetched; with Show All
                // Fields off they are narrowed to the current field.
                if (this.checkBoxDailyLogShowAll.Checked)
                {
                    logList = SnapPlus.GetData.Data.getDailyLogs(
                            this.FarmID, this.CropYear, Lists.Data.DailyLogClasses["Manure"]);
                }
                else
                {
                    logList = SnapPlus.GetData.Data.getDailyLogs(
                            this.FarmID, this.CropYear, Lists.Data.DailyLogClasses["Manure"]).FindAll(Item => Item.fieldID.Equals(this.FieldID));
                }

                // Clear existing bindings
                this.GridDataSource.Clear();

                // empty grid
                this.dataGridViewDailyLog.Refresh();

                // Rows that fail a check below are left out of the grid but are not deleted from
                // storage.
                foreach (NutrientDailyLog logObj in logList)
                {

                    // source name in log may or may not be in list
                    // Check the list and remove non-grazing manure entries
                    // Fix the type field
                    NutrientNames nameObj =
                            SnapPlus.DataAccess.Data.NutrientNamesList.Find(Item => Item.Name.Equals(logObj.sourceName));
                    // A row is shown only if its source name appears in NutrientNamesList and its
                    // sourceID in NutrientSourcesList.
                    if (nameObj != null)
                    {
                        NutrientSources sourceObj =
                            SnapPlus.DataAccess.Data.NutrientSourcesList.Find(Item => Item.ID.Equals(logObj.sourceID));
                        if (sourceObj != null)
                        {
                            // Biosolid and grazing sources are skipped, matching the rule
                            // RepairXref uses to delete rows.
                            if (Lists.Data.ManureBiosolidGroups.ContainsKey(sourceObj.nutrientType))
                            {
                                continue;
                            }
                            if (Lists.Data.ManureGrazingGroups.ContainsKey(sourceObj.nutrientType))
                            {
                                continue;
                            }

                            // Class and type are taken from the source, overwriting whatever the
                            // log row held.
                            logObj.sourceClass =
                                    Lists.Data.DailyLogClassesStr[Lists.Data.DailyLogClasses["Manure"]];
                            logObj.sourceType = sourceObj.nutrientType;

                            // The field is resolved by name, not by stored ID; an unknown name
                            // adds a warning and the row is not shown, while a match overwrites
                            // the row's fieldID and fieldAcres.
                            Fields fieldObj = SnapPlus.GetData.Data.getFieldByName(logObj.farmID, logObj.fieldName);
                            if (Classes.isDefaultGUID(fieldObj.ID))
                            {
                                notFoundList.Add(
                                        "Field name '" + logObj.fieldName + "' not found in farm.");
                            }
                            else
                            {
                                logObj.fieldID = fieldObj.ID;
                                logObj.fieldAcres = fieldObj.Acres;
                                // Acres above the field's acres are clamped only when the row has
                                // not been sent. Example: 60 acres on a 40-acre field becomes 40
                                // with a warning when no xref exists, but stays 60 with a
                                // different warning when one does.
                                if (logObj.AcresApplied > fieldObj.Acres)
                                {
                                    NutrientDailyLogXref xrefObj =
                                            SnapPlus.DataAccess.Data.NutrientDailyLogXrefList.Find(Item => Item.dailyLogID.Equals(logObj.ID));
                                    if (xrefObj == null)
                                    {
                                        // Field new, not associated
                                        notFoundList.Add(
                                                "Field name '" + logObj.fieldName + "'"
                                                + " applied acres '" + logObj.AcresApplied.ToString() + "'"
                                                + " is set to field acres " + fieldObj.Acres.ToString());
                                        logObj.AcresApplied = fieldObj.Acres;
                                    }
                                    else
                                    {
                                        notFoundList.Add(
                                                "Field name '" + logObj.fieldName + "'"
                                                + " applied acres '" + logObj.AcresApplied.ToString() + "'"
                                                + " is greater than field acres " + fieldObj.Acres.ToString());
                                    }
                                }
                                else if(logObj.AcresApplied < 0)
                                {
                                    // Negative acres are set to 0 with no warning.
                                    logObj.AcresApplied = 0;
                                }

                                // Volumes above the maximum or below 0 are set to 0, each with a
                                // warning that names the field.
                                if (logObj.SpreaderVolume > AbstractSnapPlus.MAX_DAILY_LOG_VOLUME)
                                {
                                    notFoundList.Add(
                                        "Field name '" + logObj.fieldName + "'"
                                        + " spreader volume '" + logObj.SpreaderVolume.ToString() + "'"
                                        + " > " + AbstractSnapPlus.MAX_DAILY_LOG_VOLUME.ToString("N0")
                                        + " is set to 0");
                                    logObj.SpreaderVolume = 0;
                                }
                                else if (logObj.SpreaderVolume < 0)
                                {
                                    notFoundList.Add(
                                        "Field name '" + logObj.fieldName + "'"
                                        + " spreader volume '" + logObj.SpreaderVolume.ToString() + "'"
                                        + " < 0 is set to 0");
                                    logObj.SpreaderVolume = 0;
                                }

                                // Loads follow the same rule as volume: above the maximum or below
                                // 0 become 0, with a warning.
                                if (logObj.NumberOfLoads > AbstractSnapPlus.MAX_DAILY_LOG_LOADS)
                                {
                                    notFoundList.Add(
                                        "Field name '" + logObj.fieldName + "'"
                                        + " number of loads '" + logObj.NumberOfLoads.ToString() + "'"
                                        + " > " + AbstractSnapPlus.MAX_DAILY_LOG_LOADS.ToString("N0")
                                        + " is set to 0");
                                    logObj.NumberOfLoads = 0;
                                }
                                else if (logObj.NumberOfLoads < 0)
                                {
                                    notFoundList.Add(
                                        "Field name '" + logObj.fieldName + "'"
                                        + " number of loads '" + logObj.NumberOfLoads.ToString() + "'"
                                        + " < 0 is set to 0");
                                    logObj.NumberOfLoads = 0;
                                }
                                

                                // Add record finally.
                                this.GridDataSource.Add(logObj);
                                // Check if already used
                                int nn = this.GridDataSource.Count - 1;
                                if (nn >= 0)
                                {
                                    List<NutrientDailyLogXref> xref =
                                        SnapPlus.GetData.Data.getDailyLogXrefsByLogID(this.FarmID, logObj.ID);
                                    bool found = xref.Count > 0;
                                    if (nn >= 0)
                                    {
                                        // The row just added is the last one, so grid row nn is
                                        // taken to show this log; its Added cell gets "True" when
                                        // any xref exists for it.
                                        this.dataGridViewDailyLog.Rows[nn].Cells[this.ColumnAdded.Index].Value =
                                                found.ToString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so rows after the failing one are not loaded while
                // those already added stay.
                Syslog.Log.WriteEntry(ex.Message, "RefreshDailyLogGet log records)", Syslog.Log.Warning);
            }

            this.dataGridViewDailyLog.Refresh();
            // All collected warnings are shown at once in a modal list after the grid has been
            // redrawn.
            if (notFoundList.Count > 0)
            {
                // Show message
                DialogShowList dlg = new DialogShowList();
                dlg.Init("Daily log warnings", notFoundList);
                dlg.ShowDialog();
            }
            return status;
        }

        public void SetCafoStatus(bool status)
        {
            // Does not rerun setGridHeaders, so header fonts keep the state from Init;
            // validateCell and AddApplication read IsCAFO when they run and follow the new value.
            this.IsCAFO = status;
            this.buttonNotice.Visible = this.IsCAFO;
            this.labelDailyLog243.Enabled = this.IsCAFO;
            this.labelDailyLog590.Enabled = !this.IsCAFO;
        }

        #endregion // Database Functions

        #region Event Functions

        public event EventHandler<SnapPlusV2.Events.NutrientPlannerAppliedEventArgs>
                NutrientPlannerApplied;

        protected virtual void OnDailyLogApplied(SnapPlusV2.Events.NutrientPlannerAppliedEventArgs e)
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot leave it null.
            EventHandler<SnapPlusV2.Events.NutrientPlannerAppliedEventArgs> handler = NutrientPlannerApplied;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void addNutrientAppEvents(SnapPlusV2.Events.NutrientPlannerAppliedEventArgs e)
        {
            // Null arguments are ignored; NutrientAppliedEvents must already have been created by
            // Init.
            if (e != null)
            {
                this.NutrientAppliedEvents.Add(e);
            }
        }

        #endregion // Event Functions

        #region Control Events

        public void SetMainFormStatusText(string errMsg)
        {
            // Also handed to the import dialog as its status callback.
            if (this.callbackDailyLog != null)
            {
                this.callbackDailyLog(errMsg);
            }
        }

        private void UserControlDailyLog_Resize(object sender, EventArgs e)
        {
            // Both calls return at once before Load. Restoring first sets GridColumnsRestored when
            // it succeeds, which is what allows the save that follows.
            this.RestoreGridColumns(false);
            this.SaveGridColumns();
        }

        private void linkLabelDailyLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string message = "";
            // Only the link label maps to a reference; any other sender leaves the text empty and
            // nothing opens.
            if (sender == this.linkLabelDailyLog)
            {
                message = Utility.References.DNR_Daily_Spreading_Log;
            }

            string helpLink = message;
            try
            {
                if (helpLink.Length > 0)
                {
                    Utility.References.Open(helpLink);
                }
            }
            catch (System.Exception exc)
            {
                Syslog.Log.WriteEntry(exc.Message, Syslog.Log.Error);
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            // The crop-year range from before the import is read here and used to seed the locals
            // of the second try block below.
            int oldMinCropYear, oldMaxCropYear;
            SnapPlus.GetData.Data.getMinMaxCropYears(this.FarmID, new Guid(), out oldMinCropYear, out oldMaxCropYear);

            // The dialog runs modally and reports status through SetMainFormStatusText while it
            // works.
            DialogImportDailyLog dlg = new DialogImportDailyLog(false);
            dlg.callbackDailyLogImport = this.SetMainFormStatusText;
            dlg.ShowDialog();
            // reset crop year for display.
            int existingYear = (int)this.numericUpDownCropYear.Value;
            try
            {
                // Only a successful import with a real crop year moves the box; otherwise the
                // displayed year stays as it was.
                if ((dlg.RecordsImported > 0) && (dlg.CropYear >= 1981))
                {
                    // Database life,min,max
                    if (dlg.CropYear < this.numericUpDownCropYear.Minimum)
                    {
                        this.numericUpDownCropYear.Minimum = dlg.CropYear;
                    }
                    else if (dlg.CropYear > this.numericUpDownCropYear.Maximum)
                    {
                        this.numericUpDownCropYear.Maximum = dlg.CropYear;
                    }

                    // The bounds were widened first so this Value assignment stays in range. When
                    // the value changes, the ValueChanged handler reloads the grid, and the
                    // explicit call below then reloads it again.
                    existingYear = dlg.CropYear;
                    this.numericUpDownCropYear.Value = existingYear;

                    this.RefreshDailyLog(existingYear);
                }
                // The dialog is disposed only if this try block reaches this point.
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "buttonImport_Click()", Syslog.Log.Warning);
            }

            // The Crop Year items are rebuilt from the updated stored years, so years added by the
            // import appear in the combo.
            try
            {
                // Check database crop year range
                int minCropYear = oldMinCropYear;
                int maxCropYear = oldMaxCropYear;
                SnapPlus.GetData.Data.getMinMaxCropYears(
                        this.FarmID, new Guid(), out minCropYear, out maxCropYear);
                this.fillCropYearItems(0);

                this.dataGridViewDailyLog.Refresh();
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "buttonImport_Click(01May13)", Syslog.Log.Warning);
            }
        }

        private void buttonAddApps_Click(object sender, EventArgs e)
        {
            string message = "";

            // Counts the rows currently shown, which depends on the crop year and the Show All
            // Fields filter.
            int rows = this.GridDataSource.Count;
            if (rows <= 0)
            {
                message = "No records to send.";
                MessageBox.Show(message, "Add Daily Log rows to applications");
                return;
            }

            // Sending all rows replaces earlier sends, so the user must confirm with OK first.
            if (this.radioButtonAll.Checked)
            {
                message = "Replace all previously submitted daily log applications." + "\t"
                        + "Continue?";
                if (MessageBox.Show(message, "Add Daily Log rows to applications",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    return;
                }
            }

            // Add all - use dialog to select deletions
            SnapPlusV2.Events.NutrientPlannerAppliedEventArgs changedArgs = new SnapPlusV2.Events.NutrientPlannerAppliedEventArgs();
            // changedArgs collects the applications that addToApplications adds.
            int updated = 0;
            string msg = this.addToApplications(this.radioButtonAll.Checked, changedArgs, out updated);
            // addToApplications returns a text containing "cancelled" when the delete dialog was
            // cancelled; nothing has been changed in that case.
            if(msg.Contains("cancelled"))
            {
                return;
            }

            // Reloading marks the sent rows as Added and applies read-only state only when the
            // grid next gets focus or is sorted.
            this.RefreshDailyLog(this.CropYear);
            this.addNutrientAppEvents(changedArgs);

            message = msg;
            // The "Success - " prefix is left off when the text contains "0 of ".
            if (!msg.Contains("0 of "))
            {
                message = "Success - " + message;
            }
            // The refreshed list has a different row count from the one sent, so some rows no
            // longer load for this year and the extra note is added.
            if (rows != this.GridDataSource.Count)
            {
                message += "\r\n\r\nSome daily log entries have been moved to the crop year in which the"
                        + " applications were made.";
            }
            MessageBox.Show(message);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Exceptions from AddApplication are logged rather than shown.
            try
            {
                this.AddApplication();
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "DailyLog::AddApplication()", Syslog.Log.Error);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (this.GridDataSource.Count <= 0)
            {
                string message = "    No records to Delete.    ";
                MessageBox.Show(message, "Delete Daily Log rows.");
                return;
            }

            // The designer wires both Delete buttons to this handler, so the sender picks a
            // single-row or all-rows delete.
            if (sender == this.buttonDelete)
            {
                this.DeleteApplication();
            }
            else
            {
                this.DeleteAllApplications();
            }
        }

        private void numericUpDownCropYear_ValueChanged(object sender, EventArgs e)
        {
            // Range rewrites in setNumericUpDown and fillCropYearItems run with this flag set;
            // without the check, RefreshDailyLog would call itself through setNumericUpDown.
            if (this.DisableRefresh)
            {
                return;
            }
            this.RefreshDailyLog((int)this.numericUpDownCropYear.Value);
        }

        private void checkBoxDailyLogShowAll_CheckedChanged(object sender, EventArgs e)
        {
            // RefreshDailyLog reads the checkbox to choose between all fields and the current
            // field, both for the rows and for the crop-year range.
            int existingYear = (int)this.numericUpDownCropYear.Value;
            this.RefreshDailyLog(existingYear);
        }

        #region DataGridView

        private void dataGridViewDailyLog_RowHeaderMouseClick(object sender,
                DataGridViewCellMouseEventArgs e)
        {
            int cc = e.ColumnIndex;
            // Deselect if row header clicked
            DataGridView grid = sender as DataGridView;
            // A negative column index means the row header itself was clicked; clearing the
            // selection leaves no row highlighted.
            if (cc < 0 && grid.SelectedCells.Count > 0)
            {
                grid.ClearSelection();
            }
        }

        private void dataGridViewDailyLog_Enter(object sender, EventArgs e)
        {
            // Added values and read-only cells are recomputed from the xrefs each time the grid
            // gets focus.
            this.ResetReadOnly();
        }

        private void dataGridViewDailyLog_ColumnHeaderMouseClick(object sender,
                DataGridViewCellMouseEventArgs e)
        {
            DataGridView grid = sender as DataGridView;

            // After sorting, the current cell is cleared and read-only state is recomputed,
            // because rows have moved.
            Utility.Controls.SortGrid(grid, e.ColumnIndex);
            grid.CurrentCell = null;
            this.ResetReadOnly();
        }

        private void dataGridViewDailyLog_CurrentCellDirtyStateChanged(object sender,
                EventArgs e)
        {
            try
            {
                DataGridView grid = sender as DataGridView;
                if (grid.CurrentCell == null)
                {
                    return;
                }

                // Only combo cells and the application date are committed at once, so
                // CellValueChanged runs as soon as a value is picked; text cells stay uncommitted
                // until the cell is left, which lets CellValidating check them first.
                int cc = grid.CurrentCell.ColumnIndex;
                if (grid.IsCurrentCellDirty)
                {
                    // This fires the cell value changed handler below
                    if (grid.CurrentCell.EditType == typeof(DataGridViewComboBoxEditingControl))
                    {
                        grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }
                    else if (cc == this.ColumnApplicationDate.Index)
                    {
                        grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "dataGridViewDailyLog_CurrentCellDirtyStateChanged()",
                        Syslog.Log.Error);
            }
        }

        private void dataGridViewDailyLog_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            int cc = e.ColumnIndex;
            int rr = e.RowIndex;
            // Negative indexes come from header cells and are ignored, as are rows past the grid
            // or the bound list.
            if (rr < 0 || cc < 0)
            {
                return;
            }
            if (rr >= grid.RowCount)
            {
                return;
            }

            if (rr >= this.GridDataSource.Count)
            {
                return;
            }

            // The date handler updates season, crop year and incorporation first, then
            // SetToSurface reads the Season cell. SetToSurface uses the changed column only to
            // return when that cell is null.
            if (cc == this.ColumnApplicationDate.Index)
            {
                // Validate date
                this.ApplicationDate_CellValueChanged(rr, cc);
                this.SetToSurface(sender, rr, cc);
                return;
            }
            // Season, Application and Soil Conditions changes all rerun the winter and frozen-soil
            // rules in SetToSurface.
            if (cc == this.ColumnSeason.Index)
            {
                this.SetToSurface(sender, rr, cc);
                return;
            }
            if (cc == this.ColumnApplication.Index)
            {
                this.SetToSurface(sender, rr, cc);
                return;
            }
            if (cc == this.ColumnSoilConditions.Index)
            {
                this.SetToSurface(sender, rr, cc);
                return;
            }
            // A field name change looks the field up by name. An unknown name leaves the row's IDs
            // as they were.
            if (cc == this.ColumnFieldName.Index)
            {
                try
                {
                    // On a match, AcresApplied is replaced by the new field's full acres;
                    // switching to a 35.5-acre field sets applied acres to 35.5, and the log type
                    // is saved at once.
                    string fieldName = this.GridDataSource[rr].fieldName;
                    Fields fieldById = SnapPlus.GetData.Data.getFieldByID(
                            this.FarmID, this.GridDataSource[rr].fieldID);
                    Fields fieldByName = SnapPlus.GetData.Data.getFieldByName(this.FarmID, fieldName);
                    if (Classes.isNotDefaultGUID(fieldByName.ID))
                    {
                        using (UndoRedoManager.StartInvisible(""))
                        {
                            this.GridDataSource[rr].fieldID = fieldByName.ID;
                            // Set acres used
                            this.GridDataSource[rr].fieldAcres = fieldByName.Acres;
                            this.GridDataSource[rr].AcresApplied = fieldByName.Acres;
                            UndoRedoManager.Commit();
                        }
                        SnapPlus.DataAccess.Data.Save(typeof(NutrientDailyLog));
                    }
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, "_CellValueChanged(ColumnFieldName)", Syslog.Log.Error);
                }
            }
            else if (cc == this.ColumnNutrientSource.Index)
            {
                // updateLogSourceID may add a copy of an existing source for the row's crop year.
                // Only a non-default ID is copied into the row.
                NutrientSources source = this.updateLogSourceID(rr);
                if (Classes.isNotDefaultGUID(source.ID))
                {
                    this.GridDataSource[rr].sourceID = source.ID;
                    this.GridDataSource[rr].sourceClass =
                        Lists.Data.DailyLogClassesStr[Lists.Data.DailyLogClasses["Manure"]];
                    this.GridDataSource[rr].sourceType = source.nutrientType;
                }

                // Loads and volume are reset to 0 on every source change, whether or not a source
                // was found, so the row must be re-entered before it sends any amount.
                this.GridDataSource[rr].NumberOfLoads = 0;
                this.GridDataSource[rr].SpreaderVolume = 0;
                this.dataGridViewDailyLog.Refresh();
            }
        }

        private void dataGridViewDailyLog_CellContentClick(object sender,
                DataGridViewCellEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            if (grid.CurrentCell == null)
            {
                return;
            }
            // Uses the current cell, not the event arguments, to locate the clicked cell.
            int cc = grid.CurrentCell.ColumnIndex;
            int rr = grid.CurrentCell.RowIndex;
            if (cc < 0 || cc >= grid.Columns.Count)
            {
                return;
            }

            // The check cell is not committed by the dirty-state handler, so its Value still holds
            // the state before the click. A null value is first filled from whether any xref
            // exists, and nothing else happens on that click.
            if (cc == this.ColumnAdded.Index)
            {
                // Added button pressed
                // Display already added
                bool defaulted = false;
                DataGridViewCheckBoxCell checkBoxCell =
                                grid.Rows[rr].Cells[cc] as DataGridViewCheckBoxCell;

                // Check the xref table to see if it is in used
                if (checkBoxCell.Value == null)
                {
                    defaulted = true;
                    NutrientDailyLogXref xref =
                            SnapPlus.DataAccess.Data.NutrientDailyLogXrefList.Find(
                            Item => Item.dailyLogID.Equals(this.GridDataSource[rr].ID));
                    if (xref == null)
                    {
                        checkBoxCell.Value = false;
                    }
                    else
                    {
                        checkBoxCell.Value = true;
                    }
                }
                // Unchecked before the click means the user tried to tick it: the edit is
                // cancelled, the box reset to false and made read-only.
                if (!defaulted)
                {
                    // Check if checked
                    bool isChecked = Convert.ToBoolean(checkBoxCell.Value.ToString());
                    // Ticking is reserved for Send to Applications, which sets the Added state
                    // through the xrefs.
                    if (!isChecked)
                    {
                        MessageBox.Show(this.ImportMessage, "Checking 'Added' is not a user function.");
                        grid.CancelEdit();
                        checkBoxCell.Value = false;
                        checkBoxCell.ReadOnly = true;
                        grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                        grid.Refresh();
                        return;
                    }

                    // Allow unchecking
                    string msg = "Remove log row from SnapPlus applications for edit.";
                    string title = "Remove log data from SnapPlus applications.";
                    // Checked before the click means the user is unticking. With ConfirmDelete on,
                    // OK removes the row from its applications and unlocks every cell of the row,
                    // and Cancel restores the tick and locks the box; with it off, the removal
                    // happens without asking.
                    if (SnapPlusSettings.ConfirmDelete)
                    {
                        if (MessageBox.Show(msg, title,
                                MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            // Removal subtracts this row's amounts from the linked applications
                            // and deletes its xrefs.
                            this.RemoveRowFromApplications(rr);
                            foreach (DataGridViewCell cell in grid.Rows[rr].Cells)
                            {
                                cell.ReadOnly = false;
                            }
                            checkBoxCell.Value = false;
                            grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                        }
                        else
                        {
                            grid.CancelEdit();
                            checkBoxCell.Value = true;
                            checkBoxCell.ReadOnly = true;
                            grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                        }
                    }
                    else
                    {
                        // Settings do not request confirmation
                        this.RemoveRowFromApplications(rr);
                        foreach (DataGridViewCell cell in grid.Rows[rr].Cells)
                        {
                            cell.ReadOnly = false;
                        }
                        checkBoxCell.Value = false;
                        grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }
                }
                grid.Refresh();
            }
        }

        private void dataGridViewDailyLog_EditingControlShowing(object sender,
                DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView grid = this.dataGridViewDailyLog;
            if (grid.CurrentCell == null)
            {
                return;
            }
            int cc = grid.CurrentCell.ColumnIndex;
            int rr = grid.CurrentCell.RowIndex;
            if (rr < 0 || cc < 0 || rr >= grid.RowCount)
            {
                return;
            }

            // Driver name is editable, i.e,. it should be a drop list and edit box
            if (cc != this.ColumnDriver.Index)
            {
                return;
            }

            // Only Driver cells get a DropDown style, which allows typing a new name; validateCell
            // then adds that name to the items.
            ComboBox combo = e.Control as ComboBox;

            if (combo != null && combo.DropDownStyle != ComboBoxStyle.DropDown)
            {
                combo.DropDownStyle = ComboBoxStyle.DropDown;
            }
        }

        private void dataGridViewDailyLog_CellValidating(object sender,
                DataGridViewCellValidatingEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            if (grid.CurrentCell == null)
            {
                return;
            }

            // While DisableValidation is set no check runs and the typed value is accepted as is.
            if (this.DisableValidation)
            {
                return;
            }
            int rr = e.RowIndex;
            int cc = e.ColumnIndex;
            if (rr < 0 || cc < 0 || rr >= grid.RowCount)
            {
                return;
            }
            if (rr >= this.GridDataSource.Count)
            {
                return;
            }
            if (e.FormattedValue == null)
            {
                return;
            }
            DataGridViewRow row = grid.Rows[rr];
            if (e.FormattedValue == null)
            {
                return;
            }
            if (grid.Columns == null)
            {
                return;
            }

            // Validate the contents
            string colName = string.Empty;
            string msg = string.Empty;
            try
            {
                colName = e.FormattedValue.ToString();

                // validateCell writes into this copy rather than the bound row, so a failed check
                // can pick corrected values without applying the rest of the typed input.
                NutrientDailyLog isDirty = new NutrientDailyLog();
                SnapPlus.Utility.Classes.CopyTo(this.GridDataSource[rr], isDirty);

                // colName holds the typed text; validateCell returns an empty string when the
                // value passes.
                msg = this.validateCell(row, cc, colName, ref isDirty);

                this.NotifyStatus(msg);

                // Validation failed?  Do save only if successful
                if(!string.IsNullOrWhiteSpace(msg))
                {  
                    // On a failed check the copy's acres, volume and loads are written to the
                    // bound row. Example: typing 55 acres on a 40-acre field gives a copy with 40,
                    // which is written here.
                    dataGridViewDailyLog.EndEdit();
                    this.GridDataSource[rr].AcresApplied = isDirty.AcresApplied;
                    this.GridDataSource[rr].SpreaderVolume = isDirty.SpreaderVolume;
                    this.GridDataSource[rr].NumberOfLoads = isDirty.NumberOfLoads;
                    dataGridViewDailyLog.Refresh();
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "_CellValidating()", Syslog.Log.Error);
            }
        }

        private void dataGridViewImport_DataError(object sender,
                DataGridViewDataErrorEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            int cc = e.ColumnIndex;
            if (cc < 0 || cc >= grid.ColumnCount)
            {
                return;
            }
            // No exception dialog is raised for data errors in any column.
            e.ThrowException = false;

            // Allow the empty crop year cell
            if (cc != this.ColumnCropYear.Index)
            {
                // Outside the Crop Year column a bad value cancels the change. A Crop Year value
                // missing from the combo items, such as a year beyond the list, is let through.
                e.Cancel = true;
                return;
            }

            // Ignore the error and cancel the operation
            e.Cancel = false;
        }

        private void dataGridViewDailyLog_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            int cc = e.ColumnIndex;
            int rr = e.RowIndex;

            if (rr < 0 || cc < 0 || rr >= grid.RowCount)
            {
                return;
            }

            if (rr >= this.GridDataSource.Count)
            {
                return;
            }

            try
            {
                // Notes open a dialog rather than an in-cell editor; only OK writes the note to
                // the bound row.
                if (cc == this.ColumnNotes.Index)
                {
                    string theNote = this.GridDataSource[rr].Notes;

                    DialogEditNotes dlg = new DialogEditNotes();

                    dlg.SetTitle("Set Daily Log Notes");
                    dlg.SetHeader("Enter or edit notes.");
                    dlg.SetNote(theNote);

                    // The dialog is modal, and it is disposed whichever button closed it.
                    DialogResult dlgResult = dlg.ShowDialog();
                    if (dlgResult == DialogResult.OK)
                    {
                        // OK button pressed
                        this.GridDataSource[rr].Notes = dlg.GetNote();
                        grid.Refresh();
                    }
                    dlg.Dispose();
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "dataGridViewDailyLog_CellClick()", Syslog.Log.Error);
            }
        }

        private void SetToSurface(object sender, int rr, int cc)
        {
            // Applies two rules: a winter season forces IncorpCode 0 and the first Application
            // item; otherwise, soil matching DailyLogSoilConditionsStr[2] sets Application to
            // SpreadMethodManureStr[0] and the season to SeasonStr[1] with code 1.
            DataGridView grid = sender as DataGridView;

            using (UndoRedoManager.StartInvisible("DailyLog::SetToSurface"))
            {
                DataGridViewCell appDateCell = grid.Rows[rr].Cells[cc];
                // A null changed cell ends the method inside the undo scope, before Commit is
                // reached.
                if (appDateCell.Value == null)
                {
                    return;
                }
                string incorpDate = appDateCell.Value.ToString();

                  // Season can change with an application date - check
                DataGridViewCell seasonCell = grid.Rows[rr].Cells[this.ColumnSeason.Index];
                // An empty Season cell is treated as "Fall" when looking up the season code.
                string season = "Fall";
                if (seasonCell.Value != null)
                {
                    // DailyLogSeasonCodes
                    season = seasonCell.Value.ToString();
                }
                // The season text and its code are written to the bound row before the rules below
                // read SeasonCode.
                int seasonCode = SnapPlus.Utility.Lists.Data.GetSeasonCode(season);
                this.GridDataSource[rr].Season = season;
                this.GridDataSource[rr].SeasonCode = seasonCode;

                // If winter set for mechanical incorporation
                if(this.GridDataSource[rr].SeasonCode == 1)
                {
                    // Item 0 of the Application combo is used as the winter value, which is why
                    // its order is set in the constructor and Init.
                    this.GridDataSource[rr].IncorpCode = 0;
                    grid.Rows[rr].Cells[this.ColumnApplication.Index].Value = this.ColumnApplication.Items[0];
                }
                // Set application from surface to mechanical if
                // mechanical was selected.
                else if (this.GridDataSource[rr].SoilConditions.Equals(Lists.Data.DailyLogSoilConditionsStr[2]))
                {
                    // Set the surface in this row
                    this.GridDataSource[rr].Application = Lists.Data.SpreadMethodManureStr[0];
                    // Both the bound row and the grid cells are set, so the display matches before
                    // the next refresh.
                    this.GridDataSource[rr].Season = Lists.Data.SeasonStr[1];
                    this.GridDataSource[rr].SeasonCode = 1;
                    grid.Rows[rr].Cells[this.ColumnApplication.Index].Value = this.ColumnApplication.Items[0];
                    grid.Rows[rr].Cells[this.ColumnSeason.Index].Value = Lists.Data.SeasonStr[1];
                }
                UndoRedoManager.Commit();
            }
        }

        private bool ApplicationDate_CellValueChanged(int rr, int cc)
        {
            bool status = false;

            // Validate date
            try
            {
                // A null result means the stored AppDate did not parse or gave a year of 1980 or
                // less; the row is left unchanged and false is returned.
                NutrientDailyLog logObj = this.getCropYearAndSeason(rr);
                if (logObj != null)
                {
                    // The date was legal
                    using (UndoRedoManager.StartInvisible(""))
                    {
                        // Season, season code and crop year are copied from the recomputed row in
                        // one undo step.
                        this.GridDataSource[rr].SeasonCode = logObj.SeasonCode;
                        this.GridDataSource[rr].Season = logObj.Season;
                        this.GridDataSource[rr].CropYear = logObj.CropYear;

                        if (this.GridDataSource[rr].SeasonCode == 1)
                        {
                            // winter - set incorporation to surface applied
                            this.GridDataSource[rr].IncorpCode = 0;
                            this.dataGridViewDailyLog.Rows[rr].Cells[this.ColumnApplication.Index].Value =
                                this.ColumnApplication.Items[0];
                        }
                        UndoRedoManager.Commit();
                    }

                    // Check crop year
                    int minCropYear = 0;
                    int maxCropYear = 0;
                    SnapPlus.GetData.Data.getMinMaxCropYears(
                            this.GridDataSource[rr].farmID,
                            this.GridDataSource[rr].fieldID,
                            out minCropYear, out maxCropYear);
                    // A crop year outside the field's stored range rebuilds the Crop Year items so
                    // the new year can be shown.
                    if (logObj.CropYear < minCropYear || logObj.CropYear > maxCropYear)
                    {
                        this.fillCropYearItems(logObj.CropYear);
                    }

                    status = true;
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "_CellValueChanged(ColumnApplicationDate)", Syslog.Log.Error);
            }

            return status;
        }

        private NutrientDailyLog getCropYearAndSeason(int rr)
        {
            NutrientDailyLog retLogObj = null;
            // Works on a copy; the bound row is not changed here.
            if (rr < 0 || rr >= this.GridDataSource.Count)
            {
                return retLogObj;
            }

            retLogObj = new NutrientDailyLog();
            Classes.CopyTo(this.GridDataSource[rr], retLogObj);

            // The year in the crop-year box is used only for the August rule below.
            int menuSelect = (int)this.numericUpDownCropYear.Value;

            int defYear = 1980;
            System.DateTime theDate;
            // If AppDate does not parse, defYear stays 1980 and the method returns null; a parsed
            // year of 1980 or below also gives null.
            if (System.DateTime.TryParse(retLogObj.AppDate, out theDate))
            {
                defYear = theDate.Year;
            }

            // Check for CAFO range
            // Spreading - the crop year is not clear before
            //      September 1 for non-CAFO.
            //      If the year selected is less than the crop year that is OK,
            //      Do not change!
            int dateCropYear = Parsers.Data.getCropYear(retLogObj.AppDate);
            // getSeasonCode may rewrite seasonName through its ref argument.
            string seasonName = retLogObj.Season;
            int seasonCode = Parsers.Data.getSeasonCode(retLogObj.AppDate,
                    ref seasonName);

            if (defYear > 1980)
            {
                retLogObj.SeasonCode = seasonCode;
                retLogObj.Season = seasonName;
                retLogObj.CropYear = dateCropYear;

                // Preserve the selected crop year for an August application
                // made the year before it
                if (theDate.Month == 8 && (defYear + 1) == menuSelect)
                {
                    // An August date whose year is one less than the box's year keeps the box's
                    // crop year with season code 0. Example: an August date in year Y with the box
                    // on Y + 1 gives crop year Y + 1 and SeasonStr[0].
                    retLogObj.SeasonCode = 0;
                    retLogObj.Season = SnapPlus.Utility.Lists.Data.SeasonStr[0];
                    retLogObj.CropYear = menuSelect;
                }
            }
            else
            {
                retLogObj = null;
            }

            return retLogObj;
        }

        #endregion // DataGridView

        private void buttonNotice_Click(object sender, EventArgs e)
        {
            // Shows the CAFO notice lines in a modal list and disposes the dialog when it closes.
            DialogShowList dlg = new DialogShowList();
            dlg.Init(
                "Form 3200-123A (R 11/05)",
                Lists.Data.GetCafoNotice());
            dlg.ShowDialog();
            dlg.Dispose();
        }

        private void buttonDragHose_Click(object sender, EventArgs e)
        {
            // With volume 1 and loads equal to the gallons, addToApplications computes total
            // applied as 1 × gallons; for example 25,000 gallons gives a total of 25,000.
            string message =
                    "When applying from a pit with a drag hose," + "\r\n"
                    + "    set the 'Spreader Volume' to 1 gallon then " + "\r\n"
                    + "    set the 'Number of Loads' to the total number of gallons" + "\r\n"
                    + "    applied to the field.";
            System.Windows.Forms.MessageBox.Show(message);
        }

        private void dataGridViewDailyLog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Topic "802" is used both for the grid and for the send group; the control itself
            // uses "801".
            string helpFile = "802";
            Utility.HelpTopics.SnapPlusHelp(this, helpFile);
        }

        private void groupBoxAddApps_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string helpFile = "802";
            Utility.HelpTopics.SnapPlusHelp(this, helpFile);
        }

        private void UserControlDailyLog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string helpFile = "801";
            Utility.HelpTopics.SnapPlusHelp(this, helpFile);
        }

        #endregion // Control Events

        #region Guts

        private NutrientSources updateLogSourceID(int rr)
        {
            // Looks up the row's source by name and crop year. If none is found, it tries the
            // latest source of that name up to the row's crop year, then the latest of any year.
            // On a hit, a copy of the latest-of-any-year source gets a new ID and the row's crop
            // year and is added to NutrientSourcesList; otherwise the returned source's ID is set
            // to Guid.Empty.
            Guid farmId = this.GridDataSource[rr].farmID;
            NutrientSources source = SnapPlus.GetData.Data.getNutrientSource(
                    farmId,
                    this.GridDataSource[rr].sourceName, this.GridDataSource[rr].CropYear);
            if (source == null || Classes.isDefaultGUID(source.ID))
            {
                // Find the last source up to this crop year
                NutrientSources defSource =
                        SnapPlus.GetData.Data.getLastNutrientSource(
                                farmId, this.GridDataSource[rr].sourceName,
                                this.GridDataSource[rr].CropYear);
                // int.MaxValue as the year limit takes the latest source of that name in any crop
                // year.
                if (defSource == null || Classes.isDefaultGUID(defSource.ID))
                {
                    // use most current - a wild card search
                    defSource = SnapPlus.GetData.Data.getLastNutrientSource(
                            farmId, this.GridDataSource[rr].sourceName, int.MaxValue);
                }
                if (defSource != null && Classes.isNotDefaultGUID(defSource.ID))
                {
                    // Copy it, then reset
                    // check crop year and conversion.
                    // Try to make the best match
                    NutrientSources checkSource = SnapPlus.GetData.Data.getLastNutrientSource(
                            farmId, this.GridDataSource[rr].sourceName, int.MaxValue);
                    // The copy is taken from the latest source of that name at any crop year,
                    // looked up again here, even when an earlier-year match was found above.
                    Classes.CopyTo(checkSource, source);
                    source.ID = Guid.NewGuid();

                    source.CropYear = this.GridDataSource[rr].CropYear;
                    using (UndoRedoManager.StartInvisible("ColumnNutrientSource - add source"))
                    {
                        SnapPlus.DataAccess.Data.NutrientSourcesList.Add(source);
                        UndoRedoManager.Commit();
                    }
                }
                else
                {
                    source.ID = Guid.Empty;
                    Syslog.Log.WriteEntry(this.GridDataSource[rr].sourceName
                        + " Source not found in " + this.GridDataSource[rr].CropYear);
                }
            }

            // Callers test the ID: a default GUID means no source could be found or created.
            return source;
        }

        private void loadColumnNutrientSource()
        {
            // Names are split into grazing, biosolid and other groups by nutrient type, each
            // without duplicates; only the other group is loaded into the combo.
            List<NutrientNames> nameList =
                    SnapPlus.GetData.Data.getNutrientNames(this.FarmID);
            List<string> grazNameList = new List<string>();
            List<string> manNameList = new List<string>();
            List<string> bioNameList = new List<string>();
            foreach (NutrientNames names in nameList)
            {
                if (Lists.Data.ManureGrazingGroups.ContainsKey(names.NutrientType))
                {
                    // grazing
                    if (grazNameList.IndexOf(names.Name) < 0)
                    {
                        grazNameList.Add(names.Name);
                    }
                }
                else if (Lists.Data.ManureBiosolidGroups.ContainsKey(names.NutrientType))
                {
                    // biosolids
                    if (bioNameList.IndexOf(names.Name) < 0)
                    {
                        bioNameList.Add(names.Name);
                    }
                }
                else
                {
                    // non-grazing
                    if (manNameList.IndexOf(names.Name) < 0)
                    {
                        manNameList.Add(names.Name);
                    }
                }
            }

            // Sort combined list
            List<string> combList = new List<string>();
            // The sorted list is the only source of items, so grazing and biosolid names cannot be
            // picked in the grid.
            foreach (string name in manNameList)
            {
                combList.Add(name);
            }
            combList.Sort();

            this.ColumnNutrientSource.Items.Clear();
            foreach (string name in combList)
            {
                this.ColumnNutrientSource.Items.Add(name);
            }
            // Drop-down width is the widest name in the control's font plus 18 pixels.
            this.ColumnNutrientSource.DropDownWidth =
                    Utility.Controls.GetDropDownWidth(combList, this.Font) + 18;
        }

        /// <summary>
        /// For a given row in the datagridview - remove any associated cross 
        /// reference data.
        /// </summary>
        /// <param name="rr">row to remove</param>
        /// <returns>true if still has associations</returns>
        private bool RemoveRowFromApplications(int rr)
        {
            // Returns false only for a row index outside the list; true otherwise, including when
            // the row has no xrefs.
            if (rr < 0 || rr >= this.GridDataSource.Count)
            {
                return false;
            }

            // For each xref of the row, the linked application is deleted if its ID is default,
            // its field cannot be found, or no xref points at it; otherwise this xref's stored
            // amount is subtracted. Example: an application of 42,000 built from rows of 30,000
            // and 12,000 on 40 acres drops to 30,000 with rate 750 when the 12,000 row is removed.
            List<NutrientDailyLogXref> logXref =
                    SnapPlus.GetData.Data.getDailyLogXrefsByLogID(
                        this.GridDataSource[rr].farmID,
                        this.GridDataSource[rr].ID);
            if (logXref.Count == 0)
            {
                return true;
            }

            SnapPlusV2.Events.NutrientPlannerAppliedEventArgs changedArgs = new SnapPlusV2.Events.NutrientPlannerAppliedEventArgs();

            using (UndoRedoManager.StartInvisible("DailyLog - RemoveRowFromApplicationss"))
            {
                foreach (NutrientDailyLogXref xref in logXref)
                {
                    // Check for existence
                    NutrientApps appObj = SnapPlus.GetData.Data.getNutrientApp(
                        xref.farmID, xref.nutrientAppID);
                    if (appObj != null)
                    {
                        // Because this row's own xrefs are deleted only after the loop, allXref
                        // still counts them when tested below.
                        if (Classes.isDefaultGUID(appObj.ID))
                        {
                            SnapPlus.DataAccess.Data.Delete(appObj);
                            changedArgs.ManureAppsDeleted.Add(appObj);
                            continue;
                        }
                        Fields field = SnapPlus.GetData.Data.getFieldByID(appObj.farmID, appObj.fieldID);
                        if (Classes.isDefaultGUID(field.ID))
                        {
                            SnapPlus.DataAccess.Data.Delete(appObj);
                            changedArgs.ManureAppsDeleted.Add(appObj);
                            continue;
                        }
                        List<NutrientDailyLogXref> allXref =
                                SnapPlus.DataAccess.Data.NutrientDailyLogXrefList.FindAll(
                                    Item => Item.nutrientAppID.Equals(appObj.ID));
                        if (allXref.Count == 0)
                        {
                            SnapPlus.DataAccess.Data.Delete(appObj);
                            changedArgs.ManureAppsDeleted.Add(appObj);
                            continue;
                        }

                        // A total below 0.1 deletes the application.
                        appObj.TotalApplied = appObj.TotalApplied - xref.TotalApplied;
                        if (Classes.isDefaultGUID(field.ID) || appObj.TotalApplied < 0.1)
                        {
                            SnapPlus.DataAccess.Data.Delete(appObj);
                            changedArgs.ManureAppsDeleted.Add(appObj);
                        }
                        else
                        {
                            // Rate is total over field acres; a rate below 0.5 deletes the
                            // application, which then appears in both the added and deleted lists.
                            appObj.Rate = appObj.TotalApplied / field.Acres;
                            changedArgs.ManureAppsAdded.Add(appObj);

                            // Make .5 the lowest application rate; don't show or use
                            if (appObj.Rate < 0.5)
                            {
                                SnapPlus.DataAccess.Data.Delete(appObj);
                                changedArgs.ManureAppsDeleted.Add(appObj);
                            }
                        }
                    }
                }
                // The xrefs are deleted only after all applications are adjusted, then everything
                // is committed in one undo step and both types saved.
                foreach (NutrientDailyLogXref xref in logXref)
                {
                    // Do not overdo it with events
                    SnapPlus.DataAccess.Data.Delete(xref);
                }
                UndoRedoManager.Commit();
            }

            SnapPlus.DataAccess.Data.Save(typeof(NutrientApps));
            SnapPlus.DataAccess.Data.Save(typeof(NutrientDailyLogXref));
            this.addNutrientAppEvents(changedArgs);

            return true;
        }

        private string addToApplications(bool addAll,
                SnapPlusV2.Events.NutrientPlannerAppliedEventArgs changedArgs, out int updated)
        {
            // Three stages. With addAll, a dialog picks which planned application groups to delete
            // first. Stage one clears previous sends for the chosen rows and the chosen planned
            // applications; stage two builds grouped applications and one xref per row; stage
            // three adds those with amounts above zero and saves. The returned text reports the
            // results.
            string retMsg = "";
            updated = 0;
            bool delManure = false;
            bool delGrazing = false;
            bool delBiosolids = false;
            // A cancelled dialog returns before anything is changed, and the caller tests for
            // "cancelled".
            if (addAll)
            {
                DialogDeletePlannedManureApps dlg = new DialogDeletePlannedManureApps(this.CropYear);
                if (dlg.ShowDialog() == DialogResult.Cancel)
                {
                    dlg.Dispose();
                    retMsg = "Operation cancelled.";
                    return retMsg;
                }
                delManure = dlg.RemoveManure;
                delGrazing = dlg.RemoveGrazing;
                delBiosolids = dlg.RemoveBiosolid;
                dlg.Dispose();
            }

            // Check each on unchecked only or all
            int rr = -1;
            int deleted = 0;
            // doneList[rr] records whether row rr had any xref before this send; the later passes
            // use it to pick the same rows.
            List<bool> doneList = new List<bool>();
            using (UndoRedoManager.StartInvisible("DailyLog - new Apps"))
            {
                foreach (NutrientDailyLog logObj in this.GridDataSource)
                {
                    rr += 1;
                    // Each row's Added cell is written with that state, which relies on grid row
                    // rr showing list item rr.
                    List<NutrientDailyLogXref> xref =
                        SnapPlus.GetData.Data.getDailyLogXrefsByLogID(this.FarmID, logObj.ID);
                    doneList.Add(xref.Count > 0);
                    this.dataGridViewDailyLog.Rows[rr].Cells[this.ColumnAdded.Index].Value =
                            doneList[rr].ToString();

                    // If not done send it to app list, otherwise determine what to do
                    if (addAll || !doneList[rr])
                    {
                        // A chosen row's earlier xrefs and their applications are deleted, so
                        // sending again replaces rather than adds to its amounts.
                        foreach (NutrientDailyLogXref item in xref)
                        {
                            // Find the Applied key
                            NutrientApps appTemp = SnapPlus.GetData.Data.getNutrientApp(
                                                    item.farmID, item.nutrientAppID);

                            // now only first key
                            SnapPlus.DataAccess.Data.Delete(item);

                            // Delete the appObj too
                            SnapPlus.DataAccess.Data.Delete(appTemp);
                        }

                        // Remove any matches for delete fertilizer, biosolids, manure
                        if (delManure || delGrazing || delBiosolids)
                        {
                            // On a match with field and crop year remove - filtering is available
                            // through the dialog.
                            List<NutrientApps> filterList =
                                    SnapPlus.DataAccess.Data.NutrientAppsList.FindAll(Item => Item.CropYear.Equals(logObj.CropYear)
                                    && Item.fieldID.Equals(logObj.fieldID));
                            // Planned applications for the row's field and crop year are deleted
                            // by source group: grazing, biosolid, or any other type under the
                            // manure choice. Applications whose source cannot be found are kept.
                            foreach (NutrientApps item in filterList)
                            {
                                // Check by group and include biosolids, grazing
                                bool remove = false;
                                NutrientSources source =
                                    SnapPlus.GetData.Data.getNutrientSource(item.farmID, item.sourceID);
                                if (source != null && Classes.isNotDefaultGUID(source.ID))
                                {
                                    // nutrient group
                                    if (Lists.Data.ManureGrazingGroupStr.ContainsValue(source.nutrientType))
                                    {
                                        // grazing
                                        if (delGrazing)
                                        {
                                            remove = true;
                                        }
                                    }
                                    else if (Lists.Data.ManureBiosolidGroupStr.ContainsValue(source.nutrientType))
                                    {
                                        // biosolids
                                        if (delBiosolids)
                                        {
                                            remove = true;
                                        }
                                    }
                                    else if (delManure)
                                    {
                                        // anything left, e.g., nonGrazingManure
                                        remove = true;
                                    }
                                }

                                if (remove)
                                {
                                    SnapPlus.DataAccess.Data.Delete(item);
                                    deleted++;
                                }
                            }
                        }
                    }
                }
                UndoRedoManager.Commit();
            }
            // All three types are saved before the new applications are built.
            SnapPlus.DataAccess.Data.Save(typeof(NutrientApps));
            SnapPlus.DataAccess.Data.Save(typeof(NutrientDailyLog));
            SnapPlus.DataAccess.Data.Save(typeof(NutrientDailyLogXref));

            // Gather all of the new application entries in one list
            List<NutrientApps> newAppList = new List<NutrientApps>();

            // Each one is connected to a xref data item for later additions to acres applied
            List<NutrientDailyLogXref> newXrefList = new List<NutrientDailyLogXref>();

            // Last thing, use the import data as a search key for adding
            // TotalApplied to the related NutrientApps.
            // The App may actually incorporate different fields and log entries,
            // because driver and other items were included to help the user
            // identify their log entries.
            // appKeys remembers which app entries were added.
            Dictionary<string, int> appKeys = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

            // newAppList and newXrefList will be in the same index relation
            string workbenchErrors = "";

            // rr restarts at -1 so it indexes doneList in the same order as the first pass.
            rr = -1;
            foreach (NutrientDailyLog logObj in this.GridDataSource)
            {
                rr += 1;
                if (addAll || !doneList[rr])
                {

                    // Rows with no applied acres, no field acres, a total of 0 or less, a crop
                    // year outside the field's range, or no source are skipped; all but the acres
                    // case add a note to the returned text.
                    if (logObj.AcresApplied <= 0)
                    {
                        continue;
                    }
                    // Make sure the record refers to a valid field
                    Fields field = SnapPlus.GetData.Data.getFieldByName(
                            this.FarmID, logObj.fieldName);
                    if (field.Acres <= 0)
                    {
                        // No valid field
                        workbenchErrors += "\r\n" +
                            "\tNote: Field '" + field.Name + "' acres <= 0 \r\n";
                        continue;
                    }

                    // Compute total applied amount,  very important
                    double totalApplied =
                            logObj.SpreaderVolume * logObj.NumberOfLoads;
                    // Total applied is volume times loads; for example 3,000 gallons × 10 loads
                    // gives 30,000.
                    if (totalApplied <= 0)
                    {
                        workbenchErrors += "\r\n" +
                            "\tNote: Field '" + field.Name + "' total applied <= 0 \r\n";
                        continue;
                    }

                    // spray record has a valid farm and field
                    // Check crop year now, can't edit, shouldn't edit.
                    int minCropYear = 0;
                    int maxCropYear = 0;
                    // The range check uses the row's fieldID, while the field for acres above was
                    // found by name.
                    SnapPlus.GetData.Data.getMinMaxCropYears(
                            logObj.farmID,
                            logObj.fieldID, out minCropYear,
                            out maxCropYear);
                    if (logObj.CropYear < minCropYear || logObj.CropYear > maxCropYear)
                    {
                        workbenchErrors += "\r\n" +
                            "\tNote: Field '" + field.Name + "' crop year "
                            + logObj.CropYear.ToString() + " is out of range.\r\n";
                        continue;
                    }

                    // Update the source, also update the log entries
                    NutrientSources source = updateLogSourceID(rr);
                    // updateLogSourceID may create a source copy for this crop year; a default ID
                    // means none could be found or made.
                    logObj.sourceClass = Lists.Data.DailyLogClassesStr[Lists.Data.DailyLogClasses["Manure"]];
                    if (Classes.isDefaultGUID(source.ID))
                    {
                        // no valid source
                        // workbenchErrors is reported at the end
                        workbenchErrors += "\r\n"
                                + "\tNote: Field '" + field.Name + "' source "
                        + logObj.sourceName + " not found or not created in "
                        + logObj.CropYear + "\r\n";
                        Syslog.Log.WriteEntry("Field '" + field.Name + "' "
                                + "source '" + logObj.sourceName + "' not found or created",
                                "Daily Log Send To Apps", Syslog.Log.Error);
                        continue;
                    }

                    logObj.sourceID = source.ID;
                    logObj.sourceType = source.nutrientType;
                    logObj.sourceClass = Lists.Data.DailyLogClassesStr[Lists.Data.DailyLogClasses["Manure"]];
                    // Rate and total start at 0 and are built up when rows are grouped below.
                    NutrientApps appTemp = new NutrientApps();
                    // Might be multiple incorporation methods for same day - watch out.
                    bool forceInc = false;
                    appTemp.farmID = this.FarmID;

                    appTemp.fieldID = field.ID;
                    appTemp.CropYear = logObj.CropYear;
                    appTemp.Incorp = logObj.IncorpCode;
                    appTemp.Season = logObj.Season;
                    appTemp.SeasonCode =
                            SnapPlus.Utility.Lists.Data.GetSeasonCode(forceInc, logObj.Season);
                    appTemp.sourceID = source.ID;
                    appTemp.sourceName = source.nutrientName;
                    appTemp.IsSolid = source.IsSolid;
                    appTemp.RateUnits = source.Units;
                    appTemp.Rate = 0;
                    appTemp.TotalApplied = 0;

                    // Must insure no winter incorporation methods are sent along.
                    if (forceInc)
                    {
                        // forceInc is set to false just above, so incorporation comes from the
                        // Application text: "Surface" gives None, "Inject" Injected, "Incorp"
                        // Incorporated, and anything else None.
                        appTemp.Incorp = 3;
                    }
                    else if (logObj.Application.Contains("Surface"))
                    {
                        appTemp.Incorp = (int)SnapPlus.Utility.Enums.DailyLogIncorporations.None;
                    }
                    else if (logObj.Application.Contains("Inject"))
                    {
                        appTemp.Incorp = (int)SnapPlus.Utility.Enums.DailyLogIncorporations.Injected;
                    }
                    else if (logObj.Application.Contains("Incorp"))
                    {
                        appTemp.Incorp = (int)SnapPlus.Utility.Enums.DailyLogIncorporations.Incorporated;
                    }
                    else
                    {
                        appTemp.Incorp = (int)SnapPlus.Utility.Enums.DailyLogIncorporations.None;
                    }


                    int findAlready = -1;
                    // Rows with the same field name, source name, date, season, crop year and
                    // incorporation share one application; appKeys compares keys ignoring case.
                    string searchKey = logObj.fieldName + ";" + logObj.sourceName
                            + ";" + logObj.AppDate + ";" + appTemp.Season + ";"
                            + appTemp.CropYear.ToString()
                            + ";" + appTemp.Incorp;
                    // The first row with a key adds its application to newAppList and stores that
                    // index; later rows with the key reuse it.
                    if (appKeys.ContainsKey(searchKey))
                    {
                        findAlready = appKeys[searchKey];
                    }
                    else
                    {
                        findAlready = newAppList.Count;
                        appKeys.Add(searchKey, findAlready);
                        newAppList.Add(appTemp);
                    }
                    // find add it.
                    if (findAlready >= 0 && findAlready < newAppList.Count)
                    {
                        // Each row adds its own total and the rate is recomputed. Example: rows of
                        // 30,000 and 12,000 on a 40-acre field give 42,000 and a rate of 1,050.
                        newAppList[findAlready].TotalApplied += totalApplied;

                        // Update the rate
                        newAppList[findAlready].Rate =
                                newAppList[findAlready].TotalApplied / field.Acres;

                        // Build a cross-reference item, so that you can easily
                        // increment the acres applied.
                        NutrientDailyLogXref xref = new NutrientDailyLogXref();
                        xref.farmID = newAppList[findAlready].farmID;
                        xref.dailyLogID = logObj.ID;
                        xref.CropYear = newAppList[findAlready].CropYear;
                        xref.nutrientAppID = newAppList[findAlready].ID;
                        // Each xref stores this row's own amount. With rows of 30,000 and 12,000
                        // under one key, the first xref holds 30,000 and the second 12,000.
                        // RemoveRowFromApplications subtracts this stored value from the
                        // application.
                        xref.TotalApplied = totalApplied;
                        xref.Season = newAppList[findAlready].Season;
                        xref.ImportDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        xref.UserName = WindowsIdentity.GetCurrent().Name;
                        newXrefList.Add(xref);
                    }
                }
            }

            // Only applications and xrefs with totals above zero are stored; updated counts
            // applications, so two rows merged into one count as 1.
            using (UndoRedoManager.StartInvisible("DailyLog - new Apps"))
            {
                foreach (NutrientApps newApp in newAppList)
                {
                    Guid appID = newApp.ID;
                    if (newApp.TotalApplied > 0)
                    {
                        SnapPlus.GetData.Data.getFieldByID(newApp.farmID, newApp.fieldID);
                        SnapPlus.DataAccess.Data.NutrientAppsList.Add(newApp);
                        changedArgs.ManureAppsAdded.Add(newApp);
                        updated++;
                    }
                }
                foreach (NutrientDailyLogXref newXref in newXrefList)
                {
                    if (newXref.TotalApplied > 0)
                    {
                        SnapPlus.DataAccess.Data.NutrientDailyLogXrefList.Add(newXref);
                    }
                }
                UndoRedoManager.Commit();
            }
            SnapPlus.DataAccess.Data.Save(typeof(NutrientApps));
            SnapPlus.DataAccess.Data.Save(typeof(NutrientDailyLog));
            SnapPlus.DataAccess.Data.Save(typeof(NutrientDailyLogXref));

            // The text reads "updated of N", where N is the number of grid rows rr walked; the
            // verb becomes singular when updated is 1, and deleted planned applications and the
            // skip notes follow.
            string msg = updated.ToString();
            string ofMsg = " of ";
            retMsg = msg + ofMsg + (++rr).ToString() + " daily log entries have been "
                    + "added to the nutrient applications.";
            if (updated == 1)
            {
                retMsg = retMsg.Replace("log entries", "log entry has");
            }
            if (deleted > 0)
            {
                retMsg += "\r\n\r\n" + deleted.ToString() + " planned applications deleted.";
                if (deleted == 1)
                {
                    retMsg = retMsg.Replace("planned applications", "planned application");
                }
            }

            retMsg += workbenchErrors;

            return retMsg;
        }

        private bool AddApplication()
        {
            // Returns true only when a row was inserted, in which case it is also saved and
            // selected.
            bool status = false;

            DataGridView grid = this.dataGridViewDailyLog;

            NutrientDailyLog newLog = new NutrientDailyLog();
            // new Guid() is Guid.Empty, so a new row is inserted only after a branch below gives
            // newLog a non-default ID.
            newLog.ID = new Guid();

            // Check to see whether the grid editing is set.
            // If editing is enabled add a new row
            // if editing is not enabled add a new form.
            int theRow = -1;

            // Do a check for no fields in the field list
            int fieldCount = SnapPlus.DataAccess.Data.FieldsList.Count;
            List<string> namesList =
                    SnapPlus.GetData.Data.fillNutrientNamesList(this.FarmID, true, false, false);
            int nameCount = namesList.Count;
            // At least one field in FieldsList and one name from the first names lookup are
            // needed. When the lookup with the other flags finds names, the message says
            // "non-grazing manure".
            if (fieldCount == 0 || nameCount == 0)
            {
                string msg = "You must complete entering your data before "
                        + "adding to the daily log.";
                if (fieldCount == 0)
                {
                    msg += "\r\n" + "\t" + "No fields have been defined.";
                }
                if (nameCount == 0)
                {
                    msg += "\r\n" + "\t" + "No manure sources have been defined.";
                    List<string> nonGrazingList =
                            SnapPlus.GetData.Data.fillNutrientNamesList(this.FarmID, false, true, false);
                    if (nonGrazingList.Count > 0)
                    {
                        msg = msg.Replace("manure", "non-grazing manure");
                    }
                }
                MessageBox.Show(msg);
                return status;
            }

            // With no current row a new log is built from defaults or from the entry dialog;
            // otherwise the current row is copied.
            if (grid.CurrentRow == null)
            {
                // Dialog version
                this.CropYear = (int)this.numericUpDownCropYear.Value;
                // If the box year differs from the clock's year, the date is May 1 of the box
                // year; for example box Y + 1 in year Y gives May 1 of Y + 1.
                System.DateTime theDate = System.DateTime.Now;
                if (this.CropYear != theDate.Year)
                {
                    theDate = new System.DateTime(this.CropYear, 5, 1);
                }

                // Dialog input carries the maximums, lists of drivers, fields, acres, soil
                // conditions and sources, and the default date.
                TDailyLogDialogInput dlgInput = new TDailyLogDialogInput();
                dlgInput.AcresAppliedMax = AbstractSnapPlus.MAX_DAILY_LOG_ACRES;
                dlgInput.SpreaderVolumeMax = AbstractSnapPlus.MAX_DAILY_LOG_VOLUME;
                dlgInput.LoadsMax = AbstractSnapPlus.MAX_DAILY_LOG_LOADS;

                dlgInput.ApplicationDate = theDate.ToString("yyyy-MM-dd");
                dlgInput.IsCafo = this.IsCAFO;
                dlgInput.ApplicationList = Lists.Data.GetKeyList(Lists.Data.DailyLogSpreadMethod);
                dlgInput.DriverList = SnapPlus.GetData.Data.fillDailyLogDriver(this.FarmID);
                dlgInput.FieldList = SnapPlus.GetData.Data.fillFieldsList(this.FarmID);
                dlgInput.FieldAcresList = SnapPlus.GetData.Data.fillFieldAcresList(this.FarmID, dlgInput.FieldList);
                dlgInput.SoilConditionsList = Lists.Data.GetKeyList(Lists.Data.DailyLogSoilConditions);
                dlgInput.ManureSourceList =
                        SnapPlus.GetData.Data.fillNutrientNamesList(this.FarmID, true, false, false);
                dlgInput.ApplicationList = Lists.Data.GetKeyList(Lists.Data.DailyLogSpreadMethod);

                // No sources means nothing can be added, so it returns false.
                if (dlgInput.ManureSourceList.Count == 0)
                {
                    return status;
                }

                // Fake it if not a CAFO - no input is presented
                if (!this.IsCAFO)
                {
                    // For non-CAFO farms no dialog is shown. The row uses the first field with its
                    // full acres, the first soil condition and source, season SeasonStr[2] with
                    // code 2, and zero loads and volume, to be edited in the grid.
                    Fields tempField =
                        SnapPlus.GetData.Data.getFieldByName(this.FarmID, dlgInput.FieldList[0]);

                    // Apply rate is the accurate rate - do not round, the menu has an approximate application rate
                    newLog = new NutrientDailyLog();
                    newLog.farmID = tempField.farmID;
                    newLog.fieldID = tempField.ID;
                    newLog.fieldName = tempField.Name;
                    newLog.fieldAcres = tempField.Acres;
                    // apply all acres to the first field - the change event works well after fields 
                    // are mapped
                    newLog.AcresApplied = tempField.Acres;
                    newLog.IncorpCode = 0;
                    newLog.Season = Lists.Data.SeasonStr[2];
                    newLog.SeasonCode = 2;
                    newLog.SoilConditions = dlgInput.SoilConditionsList[0];
                    newLog.sourceName = dlgInput.ManureSourceList[0];
                    newLog.AppDate = theDate.ToString("yyyy-MM-dd");
                    newLog.CropYear = Parsers.Data.getCropYear(newLog.AppDate);
                    NutrientSources src =
                        SnapPlus.GetData.Data.getNutrientSource(this.FarmID, newLog.sourceName, newLog.CropYear);
                    newLog.sourceID = src.ID;
                    newLog.CropYear = Parsers.Data.getCropYear(newLog.AppDate);
                    newLog.sourceClass =
                            Lists.Data.DailyLogClassesStr[Lists.Data.DailyLogClasses["Manure"]];
                    newLog.NumberOfLoads = 0;
                    newLog.SpreaderVolume = 0;
                    newLog.Rate = 0;
                    theRow = 0;
                }
                else
                {
                    // CAFO farms enter the row in a modal dialog; any exception while reading the
                    // results returns false.
                    DialogAddDailyLog dlg = new DialogAddDailyLog();
                    // Return value
                    dlg.GetResults();
                    dlg.Init(dlgInput, Lists.Data.GetCafoNotice());
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // The dialog's FieldID holds a field name, which is resolved to a
                            // field here.
                            TDailyLogImport dlgResult = dlg.GetResults();

                            // FieldID will be used differently later
                            Fields fieldTemp =
                                SnapPlus.GetData.Data.getFieldByName(this.FarmID, dlgResult.FieldID);
                            newLog.ID = Guid.NewGuid();
                            newLog.farmID = fieldTemp.farmID;
                            newLog.fieldID = fieldTemp.ID;
                            newLog.fieldName = fieldTemp.Name;
                            newLog.fieldAcres = fieldTemp.Acres;
                            newLog.sourceName = dlgResult.NutrientSource;
                            newLog.AcresApplied = dlgResult.AcresApplied;
                            newLog.sourceClass = dlgResult.NutrientClass;
                            newLog.sourceType = dlgResult.NutrientType;
                            newLog.Rate = dlgResult.Rate;
                            System.DateTime tempDate;
                            if (!System.DateTime.TryParse(dlgResult.ApplicationDate, out tempDate))
                            {
                                tempDate = System.DateTime.Now;
                            }
                            newLog.AppDate = tempDate.ToString("yyyy-MM-dd");
                            newLog.CropYear =
                                Parsers.Data.getCropYear(newLog.AppDate);
                            newLog.SeasonCode = Parsers.Data.getSeasonCode(newLog.AppDate);
                            NutrientSources nutrition =
                                SnapPlus.GetData.Data.getNutrientSource(this.FarmID, newLog.sourceName, newLog.CropYear);
                            // For grazing sources every season except winter becomes the grazing
                            // season code.
                            bool isGrazing =
                                Lists.Data.ManureGrazingGroups.ContainsKey(nutrition.nutrientType);
                            if (isGrazing)
                            {
                                if (!newLog.SeasonCode.Equals((int)SnapPlus.Utility.Enums.Seasons.Winter))
                                {
                                    newLog.SeasonCode = (int)SnapPlus.Utility.Enums.Seasons.Grazing;
                                }
                            }
                            // Name and prepend season is only changable for a CAFO - and the
                            // date of application implies the SeasonCode so there is a conflict
                            newLog.Season = SnapPlus.Utility.Lists.Data.GetSeasonString(isGrazing,
                                    newLog.SeasonCode);
                            newLog.sourceID = nutrition.ID;
                            newLog.Application = dlgResult.Application;
                            newLog.SoilConditions = dlgResult.SoilConditions;
                            newLog.ConditionsCode =
                                    Lists.Data.DailyLogSoilConditions[dlgResult.SoilConditions];
                            newLog.DriverName = dlgResult.Driver.Trim();    // Don't add new white space
                            // DailyLogSpreadMethod is reverse lookup for the days incorp method
                            newLog.IncorpCode = Lists.Data.DailyLogSpreadMethod[newLog.Application];
                            newLog.Weather = dlgResult.Weather;
                            newLog.Notes = dlgResult.Notes;
                            newLog.NumberOfLoads = 0;
                            newLog.SpreaderVolume = 0;
                            newLog.Rate = 0;
                        }
                        catch (Exception)
                        {
                            dlg.Dispose();
                            return status;
                        }
                        theRow = 0;
                    }
                    else
                    {
                        dlg.Dispose();
                        return status;
                    }
                    dlg.Dispose();
                }
            }
            else
            {
                // Copy branch: the new row copies the current row and goes directly after it, with
                // a new ID.
                theRow = grid.CurrentRow.Index;
                if (theRow < 0 || theRow >= grid.RowCount)
                {
                    return status;
                }
                if (theRow >= this.GridDataSource.Count)
                {
                    return status;
                }

                DataGridViewRow row = grid.Rows[theRow];
                // All values are copied, including fieldID and sourceID, so the new row starts as
                // a duplicate of the current one.
                Classes.CopyTo(this.GridDataSource[theRow], newLog);
                theRow = theRow + 1;
                newLog.ID = Guid.NewGuid();
            }

            // Also inserted when theRow is 0, which the default and dialog branches set.
            if (theRow >= 0 && Classes.isNotDefaultGUID(newLog.ID))
            {
                using (UndoRedoManager.StartInvisible("AddDailyLog"))
                {
                    // Does the drive name combobox need to be resorted?
                    DataGridViewComboBoxColumn driverBox =
                        grid.Columns[this.ColumnDriver.Index] as DataGridViewComboBoxColumn;
                    List<string> driverList = new List<string>();
                    for (int i = 0; i < driverBox.Items.Count; i++)
                    {
                        driverList.Add(driverBox.Items[i].ToString());
                    }
                    // Driver names are matched ignoring case. A new name is added and the items
                    // resorted; a match takes the stored spelling, so "driver1" becomes "Driver1"
                    // when that exists.
                    int found = driverList.FindIndex(Item => Item.Equals(newLog.DriverName, StringComparison.OrdinalIgnoreCase));
                    if (found < 0)
                    {
                        driverList.Add(newLog.DriverName);
                        driverList.Sort();
                        driverBox.Items.Clear();
                        foreach (string item in driverList)
                        {
                            driverBox.Items.Add(item);
                        }
                    }
                    else
                    {
                        newLog.DriverName = driverList[found];
                    }

                    // The row goes both into the grid list and into the stored log list, then the
                    // log type is saved.
                    this.GridDataSource.Insert(theRow, newLog);
                    SnapPlus.DataAccess.Data.NutrientDailyLogList.Add(newLog);
                    UndoRedoManager.Commit();
                    SnapPlus.DataAccess.Data.Save(typeof(NutrientDailyLog));
                    grid.Refresh();

                    // Make the added row visible
                    grid.ClearSelection();
                    // The new row is selected and made current so it is visible.
                    grid.Rows[theRow].Selected = true;
                    grid.CurrentCell = grid.Rows[theRow].Cells[0];
                    status = true;
                }
            }

            // Runs only after a successful insert.
            if (status)
            {
                // Check crop year
                this.AddCropYears(newLog.farmID, newLog.fieldID, newLog.CropYear);
            }
            return status;
        }

        private int AddCropYears(Guid farmID, Guid fieldID, int theYear)
        {
            int status = 0;

            return status;
        }

        /// <summary>
        /// Deletes one log row and its xrefs. When deleteApp is true it also lowers or deletes the
        /// linked applications. Returns how many records SnapPlus.DataAccess.Data.Delete reported as deleted: the log
        /// row, its xrefs and any dropped applications. Each application is reduced by the larger
        /// of the xref's stored total and the row's loads × spreader volume.
        /// </summary>
        private int DeleteDailyLogApplication(NutrientDailyLog obj, bool deleteApp,
                SnapPlusV2.Events.NutrientPlannerAppliedEventArgs changedArgs)
        {
            // The count includes only deletes that Delete reported as successful.
            int status = 0;

            // The field's acres turn an application's rate back into a total.
            Fields field = SnapPlus.GetData.Data.getFieldByID(obj.farmID, obj.fieldID);

            // Check for any xref, to change Apps table too
            List<NutrientDailyLogXref> delXref =
                    SnapPlus.GetData.Data.getDailyLogXrefsByLogID(obj.farmID, obj.ID);

            // remember to delete app obj
            List<NutrientApps> appToAppSet = new List<NutrientApps>();
            // apply to the App Table
            if (deleteApp)
            {
                // Each amount to remove is the larger of the xref's stored total and loads ×
                // volume; for example an xref of 12,000 with 10 loads of 3,000 removes 30,000.
                foreach (NutrientDailyLogXref xref in delXref)
                {
                    // remember to remove any nutrient app records for a given log entry
                    double delTotal = Math.Max(xref.TotalApplied, obj.NumberOfLoads * obj.SpreaderVolume);

                    // Applications that cannot be found are skipped, while their xrefs are still
                    // deleted below.
                    NutrientApps dbApps = SnapPlus.GetData.Data.getNutrientApp(
                                            xref.farmID, xref.nutrientAppID);
                    if (dbApps != null)
                    {
                        using (UndoRedoManager.StartInvisible(
                                "DeleteDailyLogApplication - update apps"))
                        {
                            if (Classes.isNotDefaultGUID(dbApps.ID))
                            {
                                // The application's total is rebuilt as rate × field acres.
                                // Example: rate 1,050 on 40 acres gives 42,000; removing 12,000
                                // leaves 30,000 and a new rate of 750.
                                double oldTotal = (dbApps.Rate * field.Acres) - delTotal;
                                // compute new total,  update the rate
                                double newRate = 0;
                                // With zero or negative field acres, the remaining total is taken
                                // as 0 and the application is deleted.
                                if (field.Acres <= 0)
                                {
                                    oldTotal = 0;
                                }
                                else
                                {
                                    newRate = oldTotal / field.Acres;
                                }
                                // Below 0.1 in either rate or total, the application is queued for
                                // deletion rather than updated.
                                if (newRate < 0.1 || oldTotal < 0.1)
                                {
                                    appToAppSet.Add(dbApps);
                                }
                                else
                                {
                                    dbApps.Rate = newRate;
                                    changedArgs.ManureAppsAdded.Add(dbApps);
                                }
                            }
                            UndoRedoManager.Commit();
                        }
                    }
                }

                // return event
                SnapPlusV2.Events.NutrientPlannerAppliedEventArgs ignore =
                    new SnapPlusV2.Events.NutrientPlannerAppliedEventArgs();
                // An empty argument object is added to the event list on this path.
                this.addNutrientAppEvents(ignore);
            }

            // Queued applications are deleted only after all xrefs are processed, and each is
            // added to the deleted list whether or not Delete succeeded.
            foreach (NutrientApps apps in appToAppSet)
            {
                if (SnapPlus.DataAccess.Data.Delete(apps))
                {
                    status++;
                }

                // delete argument
                changedArgs.ManureAppsDeleted.Add(apps);
            }

            // The log row is deleted before its xrefs.
            if (SnapPlus.DataAccess.Data.Delete(obj))
            {
                status++;
            }
            // Xrefs are deleted even when deleteApp is false.
            foreach (NutrientDailyLogXref xref in delXref)
            {
                if (SnapPlus.DataAccess.Data.Delete(xref))
                {
                    status++;
                }
            }
            return status;
        }

        private bool DeleteApplication()
        {
            // Returns true when at least one delete was reported as successful.
            bool status = false;
            int totalDel = 0;

            DataGridView grid = this.dataGridViewDailyLog;
            if (grid.CurrentRow == null)
            {
                return status;
            }
            // Uses the current row, which must match the same index in GridDataSource.
            int rr = grid.CurrentRow.Index;

            string title = "Daily log delete selected";
            string message =
                    "Delete the selected log entry and the related applications'." + "\r\n\r\n"
                    + "Continue with delete?";
            bool deleteApp = true;

            DialogResult dlgRstl;
            // Confirmation is asked only when the ConfirmDelete setting is on.
            if (SnapPlusSettings.ConfirmDelete)
            {
                dlgRstl = MessageBox.Show(message, title, MessageBoxButtons.OKCancel);
                if (dlgRstl == DialogResult.Cancel)
                {
                    return status;
                }
            }

            SnapPlusV2.Events.NutrientPlannerAppliedEventArgs changedArgs = new SnapPlusV2.Events.NutrientPlannerAppliedEventArgs();
            // Do not delete app objects and join tales in the middle - problem otherwise.
            totalDel +=
                this.DeleteDailyLogApplication(this.GridDataSource[rr], deleteApp, changedArgs);
            // The row is removed from the list after its stored records, then the grid is reloaded
            // for the same year.
            status = totalDel > 0;

            // Reloading afterward rebuilds the list from storage, so the grid reflects what was
            // really deleted.
            this.GridDataSource.RemoveAt(rr);
            // Don't try to stay on a portion of list, it may work weird and actually
            // add back in the deleted rows causing a memory exception
            this.RefreshDailyLog(this.CropYear);

            // Special events
            this.addNutrientAppEvents(changedArgs);
            return status;
        }

        private bool DeleteAllApplications()
        {
            // Deletes every row currently in the grid, which depends on the crop year and the Show
            // All Fields filter, not every log of the farm.
            bool status = false;
            int totalDel = 0;

            DataGridView grid = this.dataGridViewDailyLog;
            grid.ClearSelection();

            string title = "Daily log delete all";
            string message =
                    "Delete all of the log entries and their related applications." + "\r\n\r\n"
                    + "Continue with delete?";
            bool deleteApp = true;

            // This prompt appears whatever ConfirmDelete is set to.
            DialogResult dlgRstl =
                   MessageBox.Show(message, title, MessageBoxButtons.OKCancel);
            if (dlgRstl == DialogResult.Cancel)
            {
                return status;
            }

            SnapPlusV2.Events.NutrientPlannerAppliedEventArgs changedArgs = new SnapPlusV2.Events.NutrientPlannerAppliedEventArgs();

            // Walking from the last index down keeps RemoveAt(i) from shifting rows not yet
            // visited.
            int rr = this.GridDataSource.Count - 1;
            for (int i = rr; i >= 0; i--)
            {
                NutrientDailyLog obj = this.GridDataSource[i];
                totalDel += this.DeleteDailyLogApplication(obj, deleteApp, changedArgs);
                // Remove it from grid
                this.GridDataSource.RemoveAt(i);
            }
            // The result reflects the deletes; the save counts assigned to totalDel afterward are
            // not used.
            status = totalDel > 0;
            totalDel = 0;
            totalDel += SnapPlus.DataAccess.Data.Save(typeof(NutrientDailyLogXref));
            totalDel += SnapPlus.DataAccess.Data.Save(typeof(NutrientApps));
            totalDel += SnapPlus.DataAccess.Data.Save(typeof(NutrientDailyLog));
            // Reloads the year after the three saves.
            this.RefreshDailyLog(this.CropYear);

            // Special events
            this.addNutrientAppEvents(changedArgs);
            return status;
        }

        private string validateCell(DataGridViewRow row, int cc,
                string sVal, ref NutrientDailyLog log)
        {
            // Returns an empty string when the value passes, otherwise a message; corrected values
            // go into log, the copy passed in by CellValidating.
            if (row == null)
            {
                return "Invalid Row";
            }
            if (row.Index < 0)
            {
                return "Invalid row";
            }
            if (row.Index >= this.GridDataSource.Count)
            {
                return "Invalid row";
            }

            int rr = row.Index;
            DataGridView grid = row.DataGridView;
            if (grid.Columns == null)
            {
                return "Invalid Columns";
            }
            if (cc < 0 || cc >= grid.Columns.Count)
            {
                return "Invalid cell[" + cc.ToString() + "]";
            }

            Guid farmID = this.GridDataSource[rr].farmID;
            Guid fieldID = this.GridDataSource[rr].fieldID;
            // Leading and trailing spaces are ignored for every column.
            sVal = sVal.Trim();

            string retMsg = string.Empty;
            // double.TryParse sets numValue to 0 when it fails, so text that is not a number is
            // checked as 0.
            double numValue = double.MinValue;

            #region Column Data Validation

            if (cc == this.ColumnDriver.Index)
            {
                // Non-CAFO farms accept any driver, empty included; CAFO farms reject an empty one
                // and clear the copy's name.
                if (!this.IsCAFO || sVal.Length > 0)
                {
                    if (this.ColumnDriver.Items.IndexOf(sVal) < 0)
                    {
                        this.ColumnDriver.Items.Add(sVal);
                        grid.CurrentCell.Value = sVal;
                    }

                    // check for log
                    if (log != null)
                    {
                        log.DriverName = sVal;
                    }
                    row.Cells[cc].Selected = false;
                }
                else
                {
                    log.DriverName = "";
                    retMsg = "Driver: Missing value";
                    row.Cells[cc].Selected = false;
                }
            }
            else if (cc == this.ColumnAcresApplied.Index)
            {
                // Accept more than 2 decimal places
                double.TryParse(sVal, out numValue);
                // Accepted acres lie from 0 up to but not including the maximum. The value is
                // rounded to two places away from zero, so 10.125 becomes 10.13, and is used only
                // for the comparison with field acres.
                if (numValue >= 0 && numValue < AbstractSnapPlus.MAX_DAILY_LOG_ACRES)
                {
                    numValue = Math.Round(numValue, 2, MidpointRounding.AwayFromZero);

                    // Read the field for validation
                    if (log != null && Classes.isNotDefaultGUID(log.fieldID))
                    {
                        // Above the field's acres, the copy is clamped to field acres and a
                        // message returned.
                        if (numValue > log.fieldAcres)
                        {
                            retMsg = "Acres Applied: GT field acres " + log.fieldAcres.ToString("##0.##");
                            log.AcresApplied = log.fieldAcres;
                        }
                    }
                    row.Cells[cc].Selected = false;
                }
                else
                {
                    // warning and does not pass - hopefully last value will be shown
                    log.AcresApplied = 0;       // bank rule
                    // Out of range, the copy's acres become 0 and a message is returned.
                    retMsg = "Acres Applied: '" + sVal + "'"
                            + " Out of range (0 to 999)";
                    row.Cells[cc].Selected = false;
                }
            }
            else if (cc == this.ColumnSpreaderVolume.Index)
            {
                // Volume is accepted from 0 through the maximum inclusive.
                double maxVal = AbstractSnapPlus.MAX_DAILY_LOG_VOLUME;  // bigger
                double.TryParse(sVal, out numValue);
                if (numValue >= 0 && numValue <= maxVal)
                {
                    // Below 100 one decimal is kept, so 2.25 becomes 2.3; from 100 up it rounds to
                    // a whole number, so 4,500.6 becomes 4,501. The rounded text is also written
                    // into the cell.
                    if (numValue < 100)
                    {
                        // let decimals be presnted
                        numValue = Math.Round(numValue, 1, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // round
                        numValue = Math.Round(numValue, 0, MidpointRounding.AwayFromZero);
                    }
                    if (log != null)
                    {
                        log.SpreaderVolume = numValue;
                    }
                    // copy the data to grid
                    row.Cells[cc].Value = numValue.ToString();
                    row.Cells[cc].Selected = false;
                }
                else
                {
                    // warning and does not pass - hopefully last value will be shown
                    retMsg = "Spreader Volume: '"
                        + numValue.ToString("N0") + "'" + " Out of range (0 to " + maxVal.ToString("N0") + ")";
                    row.Cells[cc].Selected = false;
                }
            }
            else if (cc == this.ColumnLoads.Index)
            {
                // Loads are accepted from 0 through the maximum inclusive and rounded to one
                // decimal.
                double maxVal = AbstractSnapPlus.MAX_DAILY_LOG_LOADS;
                double.TryParse(sVal, out numValue);
                if (numValue >= 0 && numValue <= maxVal)
                {
                    numValue = Math.Round(numValue, 1, MidpointRounding.AwayFromZero);
                    if (log != null)
                    {
                        log.NumberOfLoads = numValue;
                    }
                    row.Cells[cc].Selected = false;
                }
                else
                {
                    // warning and does not pass - hopefully last value will be shown
                    log.NumberOfLoads = 0;   // bank rule
                    // Out of range, the copy's loads become 0 and a message is returned.
                    retMsg = "Loads: '" + numValue.ToString("N0")
                        + "'" + " Out of range (1 to " + maxVal.ToString("N0") + ")";
                    row.Cells[cc].Selected = false;
                }
            }
            else if (cc == this.ColumnWeather.Index)
            {
                // No validation here.
                if (log != null)
                {
                    // Weather text is stored without any check.
                    log.Weather = sVal;
                }
                row.Cells[cc].Selected = false;
            }
            else if (cc == this.ColumnApplicationDate.Index)
            {
                // The crop year first comes from the typed date, then is replaced by
                // getCropYearAndSeason, which reads the row's stored AppDate rather than sVal.
                int dateCropYear = Parsers.Data.getCropYear(sVal);
                NutrientDailyLog logObj = this.getCropYearAndSeason(rr);
                if (logObj != null)
                {
                    dateCropYear = logObj.CropYear;
                }
                int minCropYear = 0;
                int maxCropYear = 0;
                SnapPlus.GetData.Data.getMinMaxCropYears(farmID, fieldID, out minCropYear, out maxCropYear);
                // A year outside the field's stored range rebuilds the Crop Year items so it can
                // be shown.
                if (dateCropYear < minCropYear || dateCropYear > maxCropYear)
                {
                    row.Cells[cc].Selected = false;
                    this.fillCropYearItems(dateCropYear);
                }
                if (log != null)
                {
                    // Only set from inspection of date now
                    log.AppDate = sVal;
                    log.CropYear = dateCropYear;
                }
                row.Cells[cc].Selected = false;
            }
            else if (cc == this.ColumnCropYear.Index)
            {
                // Unparsable text gives 0, which falls outside the stored range and rebuilds the
                // items.
                int menuYear = 0;
                int.TryParse(sVal, out menuYear);
                int minCropYear = 0;
                int maxCropYear = 0;
                SnapPlus.GetData.Data.getMinMaxCropYears(farmID, fieldID, out minCropYear, out maxCropYear);
                if (menuYear < minCropYear || menuYear > maxCropYear)
                {
                    row.Cells[cc].Selected = false;
                    this.fillCropYearItems(menuYear);
                }
                if (log != null)
                {
                    log.CropYear = menuYear;
                }
                row.Cells[cc].Selected = false;
            }
            #endregion // Column Validation
            // Columns with no branch above, such as Season or Notes, always pass.
            return retMsg;
        }

        /// <summary>
        /// Don't allow access to some properties rows based on cell validation
        /// or checkbox setting, such as the nutrient
        /// </summary>
        private void ResetReadOnly()
        {
            // Rows with an xref are marked Added, and all their cells are locked except Driver,
            // Weather and Notes; the Added box stays clickable so it can be unticked. Rows without
            // one are editable, with Added locked.
            try
            {
                DataGridView grid = this.dataGridViewDailyLog;
                // Each grid row index is used to read the same index in GridDataSource.
                foreach (DataGridViewRow row in grid.Rows)
                {
                    // Check application cross reference list
                    NutrientDailyLogXref xref =
                            SnapPlus.DataAccess.Data.NutrientDailyLogXrefList.Find(
                            Item => Item.dailyLogID.Equals(this.GridDataSource[row.Index].ID));
                    // Any single xref counts as sent.
                    bool status = false;
                    if (xref != null)
                    {
                        status = true;
                    }

                    try
                    {
                        row.Cells[this.ColumnAdded.Index].Value = status;
                    }
                    catch (Exception ex)
                    {
                        Syslog.Log.WriteEntry(ex.Message, "dataGridViewDailyLog_Enter(ColumnAdded)",
                                Syslog.Log.Warning);
                    }

                    try
                    {
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            int cc = cell.ColumnIndex;
                            if (cc == this.ColumnAdded.Index)
                            {
                                cell.ReadOnly = !status;
                            }
                            else if (cc == this.ColumnDriver.Index
                                    || cc == this.ColumnWeather.Index
                                    || cc == this.ColumnNotes.Index)
                            {
                                cell.ReadOnly = false;
                            }
                            else
                            {
                                // Sent rows lock every other column so amounts, dates and sources
                                // cannot change while applications depend on them.
                                cell.ReadOnly = status;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Syslog.Log.WriteEntry(ex.Message, "dataGridViewDailyLog_Enter(cell.ReadOnly)",
                                Syslog.Log.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "dataGridViewDailyLog_Enter()", Syslog.Log.Error);
            }
        }

        private void NotifyStatus(string errMsg)
        {
            // Notify user 
            if (this.callbackDailyLog != null)
            {
                // A non-blank message is shown in a box; the callback runs for every call, an
                // empty message included.
                if (!string.IsNullOrWhiteSpace(errMsg))
                {
                    System.Windows.Forms.MessageBox.Show(errMsg);
                }
                // Runs only when the callback is set, like the message box above.
                this.callbackDailyLog(errMsg);
            }
        }

        private void SaveGridColumns()
        {
            // The non-short-circuit | still gives the right test: both Loaded and
            // GridColumnsRestored must be true.
            if (!this.Loaded | !this.GridColumnsRestored)
            {
                return;
            }

            string gridSetting = Utility.Controls.GetGridColumnSettings(this.dataGridViewDailyLog);
            // The layout string is stored in the application settings under GridColumnsDailyLog.
            Properties.Settings.Default.GridColumnsDailyLog = gridSetting;
        }

        public void RestoreGridColumns(bool reset)
        {
            // Nothing is restored before Load.
            if (!this.Loaded)
            {
                return;
            }

            // The handler detached and reattached here is dataGridViewDailyLog_ColumnWidthChanged;
            // the designer wires dataGridViewDailyLog_ColumnWidthChanged_1, which stays attached
            // while widths are restored. After the first call both handlers are attached, and each
            // one saves the layout.
            this.dataGridViewDailyLog.ColumnWidthChanged -= this.dataGridViewDailyLog_ColumnWidthChanged;
            try
            {
                string gridSetting = Properties.Settings.Default.GridColumnsDailyLog;
                if (reset)
                {
                    gridSetting = this.GridColumnWidthsDefault;
                }
                Utility.Controls.RestoreGridColumnSettings(gridSetting, this.dataGridViewDailyLog);
                // Set only when the restore completes; an exception is swallowed and leaves saving
                // blocked until a later restore succeeds.
                this.GridColumnsRestored = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Reattached in finally, so it returns even when the restore throws.
                this.dataGridViewDailyLog.ColumnWidthChanged += this.dataGridViewDailyLog_ColumnWidthChanged;
            }
        }

        private void dataGridViewDailyLog_ColumnWidthChanged(object sender,
                DataGridViewColumnEventArgs e)
        {
            // Width changes are saved only with an active database after Load.
            if (SnapPlus.DataAccess.Data.IsActive && this.Loaded)
            {
                this.SaveGridColumns();
            }
        }

        private void UserControlDailyLog_Load(object sender, EventArgs e)
        {
            // Until this runs, layout restore and save both do nothing.
            this.Loaded = true;
        }

        private void UserControlDailyLog_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on every visibility change, hiding included.
            if (SnapPlus.DataAccess.Data.IsActive && this.Loaded)
            {
                // Restore whenever form becomes visible
                this.RestoreGridColumns(false);
            }
        }

        private void dataGridViewDailyLog_ColumnWidthChanged_1(object sender, DataGridViewColumnEventArgs e)
        {
            // The handler the designer wires; it does the same as
            // dataGridViewDailyLog_ColumnWidthChanged.
            if (SnapPlus.DataAccess.Data.IsActive && this.Loaded)
            {
                this.SaveGridColumns();
            }
        }

        #endregion // Guts
    }
}
