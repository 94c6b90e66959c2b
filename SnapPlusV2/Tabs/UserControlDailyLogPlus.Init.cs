using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlusV2.Events;

namespace SnapPlusV2.Tabs
{
    /// <summary>
    /// The state, constructor, Init and refresh of the daily log (the rest of the class is in the
    /// other UserControlDailyLogPlus files). One grid serves the manure, fertilizer, lime and
    /// grazing tabs; a refresh reads the logs of the shown class and crop year, for the current
    /// field or, with "Show all", for the whole farm.
    /// </summary>
    public partial class UserControlDailyLogPlus : UserControl
    {
        /// <summary>Returned by addToApplications when the user cancels.</summary>
        private const string OP_CANCELL = "Operation cancelled";

        private readonly string ImportMessage =
            "Checking the 'Added' column is only done after using 'Send to Applications'.";

        public DailyLogCafoStatusBarTextCallbackType callbackDailyLog;

        /// <summary>The designer layout of the grid for each tab index (see getTabIndex).</summary>
        public string[] GridColumnWidthsDefault = new string[5];

        private Guid FieldID { get; set; }
        private bool IsCAFO;
        private List<string> FieldNamesList { get; set; }
        private List<string> SoilConditionList { get; set; }
        /// <summary>Argument sets from sends and removals are collected here.</summary>
        public List<NutrientPlannerAppliedEventArgs> NutrientAppliedEvents { get; set; }
        public List<LimeAppsChangedEventArgs> LimeAppliedEvents { get; set; }

        /// <summary>Set while the grid is bound; binding changes are not user edits.</summary>
        private bool BindingGrid;
        /// <summary>Set while RefreshDailyLog fills the grid.</summary>
        private bool RefreshingGrid;
        /// <summary>Set while code changes the crop-year lists, so their events do not reload the grid.</summary>
        private bool DisableRefresh;
        private bool DisableRefreshDailyLog;
        private bool DisableValidation;
        /// <summary>The row whose application date was last changed (its season was asked for).</summary>
        private int applicationDateChangeRow = -1;

        public UserControlDailyLogPlus()
        {
            InitializeComponent();
            GridDataSource = new MySortableBindingList<NutrientDailyLog>();
            FieldNamesList = new List<string>();
            SoilConditionList = new List<string>();
            NutrientAppliedEvents = new List<NutrientPlannerAppliedEventArgs>();
            LimeAppliedEvents = new List<LimeAppsChangedEventArgs>();
            // One source-name list per class slot (0 to 5), see loadColumnNutrientSource.
            MySourcesLists = new List<List<string>>();
            for (int i = 0; i <= 5; i++) MySourcesLists.Add(new List<string>());
            try
            {
                // One letter per line, so the header fits the 30-pixel Added column.
                ColumnAdded.HeaderText = "A\r\nd\r\nd\r\ne\r\nd";
                // bool values: a check box cell under Mono shows only bool (or CheckState) ticked.
                ColumnAdded.FalseValue = false;
                ColumnAdded.TrueValue = true;
                string widths = SnapPlus.Utility.Controls.GetGridColumnSettings(dataGridViewDailyLog);
                for (int i = 0; i < GridColumnWidthsDefault.Length; i++) GridColumnWidthsDefault[i] = widths;
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "UserControlDailyLogPlus()", SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Loads the farm, field, CAFO state and the lists of the shown tab, then fills the grid.
        /// Returns false while no farm database is open.
        /// </summary>
        public bool Init()
        {
            if (!SnapPlus.GetData.Data.isFarmDatabaseActive()) return false;
            FarmID = SnapPlus.GetData.Data.getCurrentFarmID();
            FieldID = FieldsTab.Data.GetCurrentID();
            IsCAFO = SnapPlus.GetData.Data.isFarmCAFO();
            if (CurrentCropYear < Const.MIN_YEAR) CurrentCropYear = SnapPlus.GetData.Data.getCurrentCropYear();
            if (tabControlClass.SelectedTab == null) tabControlClass.SelectedTab = tabPageManure;
            DisableRefresh = false;
            fillCombColumnItems(tabControlClass.SelectedTab, CurrentCropYear);
            return true;
        }

        public bool RefreshDailyLog(string cropYear)
        {
            int year;
            if (!int.TryParse(cropYear, out year)) year = CurrentCropYear;
            return RefreshDailyLog(year);
        }

        /// <summary>
        /// Reloads the grid for the crop year with the logs of the shown tab's class (the manure
        /// tab shows biosolids too). Does nothing while a refresh is disabled, before 1981 or
        /// without an open farm. A log whose field is gone from the farm is left out and reported
        /// on the status bar.
        /// </summary>
        public bool RefreshDailyLog(int theCropYear)
        {
            if (DisableRefresh || DisableRefreshDailyLog || theCropYear < Const.MIN_YEAR) return false;
            if (!SnapPlus.GetData.Data.isFarmDatabaseActive()) return false;
            RefreshingGrid = true;
            List<string> notFound = new List<string>();
            try
            {
                FarmID = SnapPlus.GetData.Data.getCurrentFarmID();
                FieldID = FieldsTab.Data.GetCurrentID();
                setComboBoxCropYear(checkBoxDailyLogShowAll.Checked ? Guid.Empty : FieldID, theCropYear);
                // The year list falls back to the current crop year without a current field; the
                // log shown is still the one asked for.
                CurrentCropYear = theCropYear;
                if (dataGridViewDailyLog.DataSource != GridDataSource) localBindDailyLog();
                loadColumnNutrientSource();

                int classIndex = getClassIndex();
                if (classIndex < 0) classIndex = 0;
                List<NutrientDailyLog> logs = SnapPlus.GetData.Data.getDailyLogs(FarmID, CurrentCropYear, classIndex);
                if (classIndex == 0)
                    logs.AddRange(SnapPlus.GetData.Data.getDailyLogs(FarmID, CurrentCropYear, Lists.Data.DailyLogClasses["Biosolid"]));
                if (!checkBoxDailyLogShowAll.Checked)
                    logs = logs.FindAll(IsCurrentFieldLog);

                BindingGrid = true;
                GridDataSource.Clear();
                foreach (NutrientDailyLog log in logs.OrderBy(Item => Item.AppDate).ThenBy(Item => Item.fieldName))
                {
                    Fields field = SnapPlus.GetData.Data.getFieldByName(log.farmID, log.fieldName);
                    if (field == null || field.ID.Equals(Guid.Empty))
                    {
                        notFound.Add("Field name '" + log.fieldName + "' not found in farm.");
                        continue;
                    }
                    log.fieldID = field.ID;
                    if (log.fieldAcres <= 0) log.fieldAcres = field.Acres;
                    GridDataSource.Add(log);
                }
                BindingGrid = false;
                dataGridViewDailyLog.Refresh();
                loadAddedColumn();
                ResetReadOnly();
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "UserControlDailyLogPlus::RefreshDailyLog()", SnapPlus.Logging.Syslog.Log.Warning);
            }
            BindingGrid = false;
            RefreshingGrid = false;
            if (notFound.Count > 0) SetMainFormStatusText(string.Join(" ", notFound));
            return true;
        }

        private void ClearGrid()
        {
            BindingGrid = true;
            GridDataSource.Clear();
            BindingGrid = false;
            dataGridViewDailyLog.Refresh();
        }

        /// <summary>
        /// Before a tab is shown: removes the links (xrefs) of the class whose application is
        /// gone, and the incorporation of winter logs of the class. Returns the number of records
        /// changed.
        /// </summary>
        private int RepairDailyLog(int classIndex)
        {
            int records = 0;
            if (!SnapPlus.GetData.Data.isFarmDatabaseActive()) return records;
            try
            {
                string sourceClass = Lists.Data.DailyLogClassesStr[classIndex];
                foreach (NutrientDailyLogXref xref in SnapPlus.GetData.Data.getDailyLogXref())
                {
                    NutrientDailyLog log = SnapPlus.DataAccess.Data.NutrientDailyLogList.Find(Item => Item.ID.Equals(xref.dailyLogID));
                    if (log == null || !log.sourceClass.StartsWith(sourceClass)) continue;
                    bool appExists = (classIndex == 1)
                        ? SnapPlus.GetData.Data.getFertilizerApp(xref.farmID, xref.nutrientAppID) != null
                        : SnapPlus.GetData.Data.getNutrientApp(xref.farmID, xref.nutrientAppID) != null;
                    if (!appExists)
                    {
                        SnapPlus.DataAccess.Data.Delete(xref);
                        records++;
                    }
                }
                foreach (NutrientDailyLog log in SnapPlus.GetData.Data.getDailyLogs(FarmID).FindAll(Item => Item.sourceClass.StartsWith(sourceClass) && Item.SeasonCode == 1))
                {
                    if (log.IncorpCode != (int)Enums.DailyLogIncorporations.None)
                    {
                        log.IncorpCode = (int)Enums.DailyLogIncorporations.None;
                        records++;
                    }
                }
                if (records > 0) SnapPlus.DataAccess.Data.Save(false);
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "UserControlDailyLogPlus::RepairDailyLog()", SnapPlus.Logging.Syslog.Log.Warning);
            }
            return records;
        }

        // Rounding of the entered and calculated amounts: acres to 2 decimals, loads to 1,
        // spreader volume and rate to 1 below 100 and whole numbers from 100 up.
        private double getAppliedAcres(double value) { return Math.Round(value, 2, MidpointRounding.AwayFromZero); }
        private double getAppliedLoads(double value) { return Math.Round(value, 1, MidpointRounding.AwayFromZero); }
        private double getSpreaderVolume(double value) { return Math.Round(value, value < 100 ? 1 : 0, MidpointRounding.AwayFromZero); }
        private double getAppliedRate(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value)) return 0;
            return Math.Round(value, value < 100 ? 1 : 0, MidpointRounding.AwayFromZero);
        }
    }
}
