/*
 * Keeps the crop-year state of the current field in one shared CropsTab instance and carries out
 * the cropping operations that change it. RefreshCropYearDetails fills CropYearDetails from the
 * data layer, pads it to eight rows and selects the stored current year through SetCropYear.
 * InsertCropYear, DeleteCropYear and ManageCropYears take the farm and field from the first row of
 * CropYearDetails, so a refresh has to come first. Inserting shifts crop-year contents forward one
 * year and can carry applications and sources with it; deleting shifts later crop years, model
 * results and, on request, applications back one year and trims the field plan windows. Changes
 * are staged through the data layer's list methods and written by DataAccess.Save, and the report
 * methods at the end return field names whose stored results or crop records meet a condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using System.ComponentModel;
using System.Data;

namespace SnapPlusV2.Tabs
{
	/// <summary>
	/// Singleton: the private constructor and the static instance behind Data mean every caller
	/// shares the same lists, current year and flags.
	/// </summary>
	public class CropsTab : SnapPlus.Abstract.AbstractSnapPlus
    {
        /// <summary>
        /// Prefix joined with a method name to form the caller tag passed to getRotationsList, as
        /// in "CropsTab ManageCropYears".
        /// </summary>
        private const string className = "CropsTab ";
        private const string exceptionHeader = "CropsTab exception: ";
        #region Class properties

        /// <summary>
        /// The list properties hand out and replace the backing fields directly. A setter swaps in
        /// a new list instance, while RefreshCropYearDetails clears and refills whichever instance
        /// is current at the time.
        /// </summary>
        public BindingList<SnapPlus.DejaDAL.CropYears> CropYearDetails
        {
            get
            {
                return m_CropYearDetails;
            }
            set
            {
                m_CropYearDetails = value;
            }
        }

        /// <summary>
        /// PI results for the tab; RefreshCropYearDetails empties this list but nothing in this
        /// class refills it.
        /// </summary>
        public BindingList<SnapPlus.DejaDAL.ModelResultsPI> ResultsPI
        {
            get
            {
                return m_ResultsPI;
            }
            set
            {
                m_ResultsPI = value;
            }
        }

        public BindingList<SnapPlus.DejaDAL.ModelResultsNM> ResultsNM
        {
            get
            {
                return m_ResultsNM;
            }
            set
            {
                m_ResultsNM = value;
            }
        }

        public BindingList<SnapPlus.DejaDAL.ModelResultsCompliance> ResultsCompliance
        {
            get
            {
                return m_ResultsCompliance;
            }
            set
            {
                m_ResultsCompliance = value;
            }
        }

        public BindingList<SnapPlus.DejaDAL.ModelResultsR2> ResultsR2
        {
            get
            {
                return m_ResultsR2;
            }
            set
            {
                m_ResultsR2 = value;
            }
        }

        public List<BindingList<string>> YieldGoals
        {
            get
            {
                return m_YieldGoals;
            }
            set
            {
                m_YieldGoals = value;
            }
        }

        public BindingList<string> CropNames
        {
            get
            {
                return m_CropNames;
            }
            set
            {
                m_CropNames = value;
            }
        }

        /// <summary>
        /// Null until Init runs, which sets it to a new, empty soil test.
        /// </summary>
        public SnapPlus.DejaDAL.SoilTests CurrentSoilTest { set; get; }

        public bool DisableNumericUpDownNutCropYear_ValueChanged { get; set; }

        /// <summary>
        /// Created empty by Init; getCropYearRange builds its own list and does not store it here.
        /// </summary>
        public List<int> CropYearRange { get; set; }
        #endregion

        /// <summary>
        /// Raised by the OnCropRotationChanged overload that takes
        /// CropRotationInfoChangedEventArgs.
        /// </summary>
        public event EventHandler<Events.CropRotationChangedEventArgs> CropRotationChanged;
        public void OnCropRotationChanged(Events.CropRotationYearChangedEventArgs e)
        {
        }
        /// <summary>
        /// Wraps the info arguments in a CropRotationChangedEventArgs and raises
        /// CropRotationChanged with this instance as sender. Nothing happens when no handler is
        /// attached, and an exception thrown by a handler is logged under "OnCropRotationChanged"
        /// and not passed on to the caller.
        /// </summary>
        public void OnCropRotationChanged(Events.CropRotationInfoChangedEventArgs e)
        {
            try
            {
                var handler = CropRotationChanged;
                if (handler != null) CropRotationChanged(this, new Events.CropRotationChangedEventArgs(e));
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "OnCropRotationChanged", SnapPlus.Logging.Syslog.Log.Error);
            }
        }


        /// <summary>
        /// Named comparison codes from 0 to 4. The report methods below take their own oper code
        /// from 0 to 5 and test it against literal numbers, not against these fields.
        /// </summary>
        public int LT = 0;
        public int LE = 1;
        public int EQ = 2;
        public int GE = 3;
        public int GT = 4;

        #region Variables
        /// <summary>
        /// Set by Init: true when its setup ran without an exception, false when it failed.
        /// </summary>
        public bool Initialized = false;
        /// <summary>
        /// The backing lists are created with the instance, so the properties are never null unless
        /// a caller assigns null through a setter.
        /// </summary>
        private BindingList<SnapPlus.DejaDAL.CropYears> m_CropYearDetails = new BindingList<SnapPlus.DejaDAL.CropYears>();
        private BindingList<SnapPlus.DejaDAL.ModelResultsPI> m_ResultsPI = new BindingList<SnapPlus.DejaDAL.ModelResultsPI>();
        private BindingList<SnapPlus.DejaDAL.ModelResultsNM> m_ResultsNM = new BindingList<SnapPlus.DejaDAL.ModelResultsNM>();
        private BindingList<SnapPlus.DejaDAL.ModelResultsCompliance> m_ResultsCompliance = new BindingList<SnapPlus.DejaDAL.ModelResultsCompliance>();
        private BindingList<SnapPlus.DejaDAL.ModelResultsR2> m_ResultsR2 = new BindingList<SnapPlus.DejaDAL.ModelResultsR2>();
        private List<BindingList<string>> m_YieldGoals = new List<BindingList<string>>();
        private BindingList<string> m_CropNames = new BindingList<string>();
        /// <summary>
        /// Crop year selected on the tab; -1 until RefreshCropYearDetails or SetCropYear assigns
        /// it. InsertCropYear inserts after this year, and DeleteCropYear moves it one year inward
        /// when the first or last year is removed.
        /// </summary>
        public int _CurrentCropYear = -1;

        public string HelpTopic = "639";

        private CropsTab() { }

        private static readonly CropsTab instance = new CropsTab();

        /// <summary>
        /// Single access point for the shared instance; the instance is created when the class is
        /// first used.
        /// </summary>
        public static CropsTab Data
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Prepares the members that are not created at construction: a fresh soil test, an empty
        /// CropYearRange and the flag cleared. Returns the Initialized value so a caller can check
        /// the result; a failure is logged with the exception message and stack trace and returns
        /// false.
        /// </summary>
        public bool Init()
        {
            try
            {
                CurrentSoilTest = new SnapPlus.DejaDAL.SoilTests();
                CropYearRange = new List<int>();
                DisableNumericUpDownNutCropYear_ValueChanged = false;
                Initialized = true;
            }
            catch (Exception ex)
            {
                string msg = "Failed to initialize Cropping tab.  " + ex.Message + ex.StackTrace;
                SnapPlus.Logging.Syslog.Log.WriteEntry(msg,SnapPlus.Logging.Syslog.Log.Error);
                Initialized = false;
            }
            return Initialized;
        }

        /// <summary>
        /// Returns false for every call.
        /// </summary>
        public bool sourceIsActive()
        {
            return false;
        }

        #endregion


        #region Load functions

        /// <summary>
        /// Writes crop years only when the data layer reports at least one dirty record, then
        /// clears the crop-years dirty flag. Returns the count SaveToDatabase reports, or 0 when
        /// nothing was dirty.
        /// </summary>
        public int SaveCropYears()
        {
            int dirtyCount = SnapPlus.GetData.Data.getCropYearsDirty(Guid.Empty, true);
            int numSaved = 0;
            if (dirtyCount > 0)
            {
                numSaved = SnapPlus.UpdateData.Data.SaveToDatabase(typeof(SnapPlus.DejaDAL.CropYears));
                SnapPlus.UpdateData.Data.setCropYearsDirty(false);
            }
            return numSaved;
        }
        /// <summary>
        /// Saves every pending change through DataAccess.Save(false) and then clears the
        /// model-results dirty flag. The value returned is 0.
        /// </summary>
        public int SaveCropYearsData()
        {
            int ret = 0;
            int dirtyCount = SnapPlus.GetData.Data.getCropYearsDirty(Guid.Empty, true);
            int numSaved = 0;
            SnapPlus.DataAccess.Data.Save(false);
            // the model values are now saved into the CropYears object.
            SnapPlus.UpdateData.Data.setModelResultsDirty(false);
            return ret;
        }

        /// <summary>
        /// Reloads the current field's crop years into CropYearDetails, empties the NM, compliance
        /// and PI result lists, pads the list to eight rows and re-selects the stored current year.
        /// The out values stay 0 unless the history setting trims older years; the method returns
        /// true.
        /// </summary>
        public bool RefreshCropYearDetails(string module, out int cropHistory, out int historyNotDisplayed)
        {
            cropHistory = 0;
            historyNotDisplayed = 0;

            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            Guid fieldID = FieldsTab.Data.GetCurrentID();
            // When no field is current, FieldsTab refreshes its field list and the ID is read
            // again before the crop years are loaded.
            if (fieldID.Equals(Guid.Empty))
            {
                FieldsTab.Data.RefreshCurrentFields();
                fieldID = FieldsTab.Data.GetCurrentID();
            }

            List<SnapPlus.DejaDAL.CropYears> init = SnapPlus.GetData.Data.getCropYears(farmID, fieldID);
            SnapPlus.Logging.Syslog.Log.WriteEntry(true, "RefreshCropYears getCropYears...", 3);

            #region development infrastucture for testing situations...
            // A negative DisplayCropYearHistory setting keeps the list exactly as getCropYears
            // returned it. Zero or more trims it to the years from the plan start minus that many
            // years, and only when the field has a plan with a non-empty ID.
            int historyYears = Properties.Settings.Default.DisplayCropYearHistory;
            if (historyYears >= 0)
            {
                SnapPlus.DejaDAL.FieldPlans fp = SnapPlus.GetData.Data.getFieldPlans(farmID, fieldID);
                if (!fp.ID.Equals(Guid.Empty))
                {
                    // recentCropYear comes from the first loaded record, before filtering.
                    // Example: plan StartYear 2020, setting 2, first record 2015: milN is 2018,
                    // only 2018 and later are kept in ascending order, cropHistory is 5 and
                    // historyNotDisplayed is 3.
                    int recentCropYear = init[0].CropYear;
                    int milN = fp.StartYear - historyYears;
                    List<SnapPlus.DejaDAL.CropYears> found = init.FindAll(f => (f.CropYear >= milN));
                    init = found.OrderBy(o => o.CropYear).ToList();
                    cropHistory = fp.StartYear - recentCropYear;
                    historyNotDisplayed = milN - recentCropYear;
                }
            }
            #endregion

            // The current list instances are emptied and refilled rather than replaced, so
            // anything holding a reference to them sees the new contents.
            CropYearDetails.Clear();
            ResultsNM.Clear();
            ResultsCompliance.Clear();
            ResultsPI.Clear();
            int lastCropYear = int.MinValue;
            int firstCropYear = int.MaxValue;
            List<int> containsYears = new List<int>();
            int OutputBoxItems = 0;
            // Records are appended in the order of init, which is ascending by year when the
            // history trim ran.
            foreach (SnapPlus.DejaDAL.CropYears item in init)
            {
                if (item.CropYear > lastCropYear) lastCropYear = item.CropYear;
                if (item.CropYear < firstCropYear) firstCropYear = item.CropYear;
                CropYearDetails.Add(item);
                OutputBoxItems++;
                SnapPlus.Logging.Syslog.Log.WriteEntry(true, "RefreshCropYears add " + item.CropYear.ToString() + "...", 3);
            }
            SnapPlus.DejaDAL.CropYears item2;
            // Pads the list to eight rows with new CropYears whose ID is Guid.Empty. Five loaded
            // years get three blanks; eight or more get none. ManageCropYears treats a first row
            // with an empty ID as a field without crop years.
            for (int i = CropYearDetails.Count; i < 8; i++)
            {
                item2 = new SnapPlus.DejaDAL.CropYears();
                item2.ID = Guid.Empty;
                CropYearDetails.Add(item2);
                SnapPlus.Logging.Syslog.Log.WriteEntry(true, "RefreshCropYears add blank " + item2.CropYear.ToString() + "...", 3);
            }

            // The current year comes from the data layer, not from the loaded rows, so it can name
            // a year with no row; SetCropYear then returns -1 while _CurrentCropYear still holds
            // that year.
            _CurrentCropYear = SnapPlus.GetData.Data.getCurrentCropYear();
            SetCropYear(_CurrentCropYear);
            SnapPlus.Logging.Syslog.Log.WriteEntry(true, "RefreshCropYears set current year...", 3);

            bool cc = true;
            return cc;
        }



        /// <summary>
        /// Stores year as the current crop year and returns the index of the first row in
        /// CropYearDetails with that year, or -1 when no row matches. Blank padding rows are
        /// scanned like any other row.
        /// </summary>
        public int SetCropYear(int year)
        {
            _CurrentCropYear = year;
            SnapPlus.DejaDAL.SoilTests current = new SnapPlus.DejaDAL.SoilTests();
            current.ID = Guid.Empty;
            int i = -1;
            int count = -1;
            foreach (SnapPlus.DejaDAL.CropYears co in CropYearDetails)
            {
                count++;
                if (co.CropYear == year)
                {
                    i = count;
                    // The soil test is looked up by the row's soilTestID first; only when that
                    // gives an empty ID is it looked up again by the row's soilTestDate.
                    current = SnapPlus.GetData.Data.getSoilTestByID(co.farmID, co.fieldID, co.soilTestID);
                    if (!current.ID.Equals(Guid.Empty))
                    {

                        break;
                    }
                    current = SnapPlus.GetData.Data.getSoilTestByDate(co.farmID, co.fieldID, co.soilTestDate);
                    if (current.ID.Equals(Guid.Empty)) current.ID = Guid.Empty;
                    break;
                }
            }

            return i;
        }

        #endregion
        /// <summary>
        /// Lists every year from the field's first to last crop year inclusive; 2019 and 2021 give
        /// [2019, 2020, 2021]. When getMinMaxCropYears returns false the list is empty, which
        /// InsertCropYear and DeleteCropYear treat as a reason to stop.
        /// </summary>
        public List<int> getCropYearRange(Guid farmID, Guid fieldID)
        {
            List<int> ret = new List<int>();
            int minYear, maxYear;

            if (SnapPlus.GetData.Data.getMinMaxCropYears(farmID, fieldID, out minYear, out maxYear))
            {
                for (int i = minYear; i <= maxYear; i++)
                    ret.Add(i);
            }

            return ret;
        }
        // Return a list of table names from the given database that contain columnName
        // columnName is one of "fieldID" or "cropYear"
        private List<string> GetTableNames(string dbFile, string columnName)
        {
            string conn = SnapPlus.GetData.Data.getDataAccessDataSource();
            List<string> TableNames = new List<string>();

            string id = "GetTableNames()";
            // Every table in sqlite_master is read and each one's columns are probed, so the work
            // grows with the number of tables.
            string Cmd = "SELECT * FROM sqlite_master WHERE type='table';";

            SQLiteDataReader dr = null;
            SQLiteConnection sqlite_conn = null;

            try
            {
                sqlite_conn = new SQLiteConnection(conn);
                sqlite_conn.Open();

                SQLiteCommand x = new SQLiteCommand(sqlite_conn);
                x.CommandText = Cmd;
                dr = x.ExecuteReader();

                DataTable dt = new DataTable();
                dt.Load(dr);

                foreach (DataRow dataRow in dt.Rows)
                {
                    string tableName = dataRow["name"].ToString();
                    // Column names are probed in two spellings, with a lower-case and an
                    // upper-case first letter, and ColumnExists must return 1 to count as a match.
                    bool hasField = (DatabaseMaint.Utility.Data.ColumnExists(sqlite_conn, tableName, "fieldID") == 1) ||
                                    (DatabaseMaint.Utility.Data.ColumnExists(sqlite_conn, tableName, "FieldID") == 1);
                    bool hasCropYear = (DatabaseMaint.Utility.Data.ColumnExists(sqlite_conn, tableName, "cropYear") == 1) ||
                                       (DatabaseMaint.Utility.Data.ColumnExists(sqlite_conn, tableName, "CropYear") == 1);

                    bool add = false;
                    // "fieldID" selects tables that have both a field column and a crop year
                    // column; "cropYear" selects tables with a crop year column but no field
                    // column. Both comparisons ignore case, and any other columnName adds no
                    // table.
                    if (columnName.Equals("fieldID", StringComparison.OrdinalIgnoreCase))
                    {
                        add = hasField & hasCropYear;
                    }
                    else if (columnName.Equals("cropYear", StringComparison.OrdinalIgnoreCase))
                    {
                        add = (!hasField) & hasCropYear;
                    }

                    if (add)
                        TableNames.Add(tableName);
                }

                dt.Dispose();
                dr.Dispose();
                sqlite_conn.Close();
            }
            catch (Exception ex)
            {
                if (sqlite_conn.State == ConnectionState.Open)
                    sqlite_conn.Close();
                // On any failure the connection is closed if open and the partial list is
                // discarded, so the caller gets an empty list and the error is only logged.
                TableNames.Clear();
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "CropsTab::" + id, SnapPlus.Logging.Syslog.Log.Error);
            }

            return TableNames;
        }



        #region  Edit functions
        /// <summary>
        /// Adds a crop year directly after _CurrentCropYear for the field of the first row in
        /// CropYearDetails. Returns false when there are no rows, no crop year range, no record for
        /// the selected year, or the user cancels the prompt; otherwise true once the crop years
        /// are saved.
        /// </summary>
        public bool InsertCropYear()
        {
            bool ret = false;

            if (CropYearDetails.Count <= 0) return ret;

            // Farm and field come from the first row, which RefreshCropYearDetails fills for the
            // current field.
            Guid FarmID = CropYearDetails[0].farmID;
            Guid FieldID = CropYearDetails[0].fieldID;
            List<int> range = getCropYearRange(FarmID, FieldID);
            if (range.Count <= 0) return ret;


            // min keeps the selected year. selectedYear is advanced later, while min stays the
            // year whose pit, spreader, fertilizer, nutrient and lime sources are copied into the
            // new last year.
            int selectedYear = _CurrentCropYear;

            int min = selectedYear;
            SnapPlus.DejaDAL.Fields field = SnapPlus.GetData.Data.getFieldByID(FarmID, FieldID);

            // get copy of current crop year
            SnapPlus.DejaDAL.CropYears cropyear = SnapPlus.GetData.Data.getCropYear(FarmID, FieldID, selectedYear);

            if (cropyear == null || cropyear.ID.Equals(Guid.Empty))
            {
                SnapPlus.UpdateData.Data.DeleteFromDatabase(cropyear, true);
                return ret;
            }

            SnapPlus.DejaDAL.CropYears cropIntg = new SnapPlus.DejaDAL.CropYears();

            SnapPlus.Utility.Classes.CopyTo(cropyear, cropIntg);
            cropIntg = SnapPlus.UpdateData.Data.SetCropYearDefaults(cropIntg);

            // The field's first and last crop years decide the path: inserting after the last year
            // only adds a year, while inserting earlier shifts the later years' contents.
            int _firstCropYear, _lastCropYear;
            SnapPlus.GetData.Data.getMinMaxCropYears(FarmID, FieldID, out _firstCropYear, out _lastCropYear);


            bool moveApplications = false;
            bool moveSources = false;
            if (_lastCropYear.Equals(selectedYear))
            {
                // If the last crop year is being inserted after then there
                // are not apps to move.

                int insertedYear = selectedYear + 1;
                // Adds the new year through AddCropYears with the selected year in the position
                // ApplyManageCropYears uses for the year to copy from, then calls UpdateSources
                // with the selected and inserted years. Example: selected and last year 2023 adds
                // 2024.
                SnapPlus.UpdateData.Data.AddCropYears(FarmID, FieldID, selectedYear, insertedYear, insertedYear);
                SnapPlus.UpdateData.Data.UpdateSources(FarmID, FieldID, selectedYear, insertedYear);
                ret = true;
            }
            else
            {
                // Applications from the year after the selected one up to 2099 are loaded for the
                // field, with Guid.Empty for the farm; sources are loaded for the same years with
                // Guid.Empty for each ID argument.
                List<SnapPlus.DejaDAL.NutrientApps> nutApps = SnapPlus.GetData.Data.getNutrientApps(Guid.Empty, FieldID, selectedYear + 1, 2099);
                List<SnapPlus.DejaDAL.FertilizerApps> fertApps = SnapPlus.GetData.Data.getFertilizerApps(Guid.Empty, FieldID, selectedYear + 1, 2099);
                List<SnapPlus.DejaDAL.LimeApps> limeApps = SnapPlus.GetData.Data.getLimeApplications(Guid.Empty, FieldID, selectedYear + 1, 2099);
                List<SnapPlus.DejaDAL.BiosolidSources> bios = SnapPlus.GetData.Data.getBiosolidSources(Guid.Empty, selectedYear + 1, 2099);
                List<SnapPlus.DejaDAL.NutrientSources> nutSrc = SnapPlus.GetData.Data.getNutrientSources(Guid.Empty, Guid.Empty, selectedYear + 1, 2099);
                List<SnapPlus.DejaDAL.FertilizerSources> fertSrc = SnapPlus.GetData.Data.getFertilizerSources(Guid.Empty, Guid.Empty, selectedYear + 1, 2099);
                List<SnapPlus.DejaDAL.LimeSources> limeSrc = SnapPlus.GetData.Data.getLimeSources(Guid.Empty, Guid.Empty, selectedYear + 1, 2099, true);

                int fError = 0;
                int lError = 0;
                SnapPlus.GetData.Data.getMinMaxCropYears(FarmID, Guid.Empty, out fError, out lError);
                DialogResult result = DialogResult.Cancel;
                int insertedYear = selectedYear + 1;
                int appsCount = nutApps.Count + fertApps.Count + limeApps.Count;
                int srcCount = nutSrc.Count + fertSrc.Count + limeSrc.Count;
                // The prompt appears only when those years hold at least one nutrient, fertilizer
                // or lime application; appsCount is their sum and also heads the message.
                if (appsCount > 0)
                {
                    string msg = "There are " + appsCount.ToString() + " applications for " + insertedYear.ToString() + " and beyond.\r\n";
                    if (nutApps.Count > 0) msg += "   " + nutApps.Count.ToString("####0") + " nutrient apps\r\n";
                    if (fertApps.Count > 0) msg += "   " + fertApps.Count.ToString("####0") + " fertilizer apps\r\n";
                    if (limeApps.Count > 0) msg += "   " + limeApps.Count.ToString("####0") + " lime apps\r\n";

                    // Yes inserts and moves the applications, No inserts without moving them, and
                    // Cancel returns false before anything is written.
                    msg += "\r\nMove applications forward one year?\r\n    Yes\t- Insert and move applications.\r\n    No\t- Insert and do not move applications.\r\n    Cancel\t- Cancel Insert.\r\n\r\n";
                    result = MessageBox.Show(msg, "Confirm insert after " + selectedYear.ToString(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    moveApplications = result == DialogResult.Yes;


                    //Moving Nut Src
                    int max_NSS = 8;
                    //Filter NutSrc from duplicate same name
                    var farmFilter = from g in nutSrc
                                     group g by g.nutrientName into g
                                     select g.First();
                    // Sources are counted once per distinct name. moveSources is true when either
                    // the nutrient names or the fertilizer names number from 1 to max_NSS.
                    // Example: 3 nutrient names and 0 fertilizer names give true; 9 nutrient names
                    // and 0 fertilizer names give false.
                    var farmManures = farmFilter.ToList().Count();
                    moveSources = ((farmManures > 0) && (farmManures <= max_NSS));
                    
                    //Moving Fert Src
                    //Filter fertSrc from duplicate same name
                    var farmManures2 = from g in fertSrc
                                     group g by g.fertilizerName into g
                                     select g.First();
                    var farmManures2C = farmManures2.ToList().Count();
                    moveSources |= ((farmManures2C > 0) && (farmManures2C <= max_NSS));
                }
                else
                {
                    // With no applications there is no prompt: the insert goes ahead without
                    // moving applications and moveSources is set, so the source loops below copy
                    // every source whose name is missing in the new year.
                    result = DialogResult.Yes;
                    moveSources = result == DialogResult.Yes;
                }

                if (result == DialogResult.Cancel) return ret;

                string dbFile = SnapPlus.GetData.Data.getDatabaseFileName();
                List<string> fields = GetTableNames(dbFile, "fieldID");
                List<string> cropYears = GetTableNames(dbFile, "cropYear");

                // insert the new record in all of the applicable tables.
                selectedYear++;
                // movedToYear is one past the field's last crop year, the year the shift below
                // creates. Example: years 2019 to 2023 with 2020 selected: selectedYear has become
                // 2021, movedToYear is 2024 and min stays 2020.
                int movedToYear = _lastCropYear + 1;

                // The farm plan of the last year is copied with a new ID into movedToYear, but
                // only when the last year has a plan and movedToYear has none.
                SnapPlus.DejaDAL.FarmPlans fromTo = SnapPlus.GetData.Data.getFarmPlan(movedToYear - 1);
                SnapPlus.DejaDAL.FarmPlans newPlan = SnapPlus.GetData.Data.getFarmPlan(movedToYear);
                if ((fromTo != null) && (newPlan == null))
                {
                    newPlan = new SnapPlus.DejaDAL.FarmPlans();
                    SnapPlus.Utility.Classes.CopyTo(fromTo, newPlan);
                    newPlan.ID = Guid.NewGuid();
                    newPlan.CropYear = movedToYear;
                    SnapPlus.UpdateData.Data.AddToList(newPlan, true);
                }


                // Move the sources.

                //Manure soil incorporation and Pit sources (Resource SoilInc)
                List<SnapPlus.DejaDAL.PitSources> pitsources = SnapPlus.GetData.Data.getPitSourceList(Guid.Empty, min);
                // Pit sources of year min are matched in movedToYear by the original's ID and
                // copied there with a new ID when no match exists; the copies are staged with
                // AddToList and written by the DataAccess.Save below.
                foreach (SnapPlus.DejaDAL.PitSources orig in pitsources)
                {
                    SnapPlus.DejaDAL.PitSources move = SnapPlus.GetData.Data.getPitSource(Guid.Empty, movedToYear, orig.ID);

                    if ((move == null) || (move.ID.Equals(Guid.Empty)))
                    {
                        move = new SnapPlus.DejaDAL.PitSources();
                        SnapPlus.Utility.Classes.CopyTo(orig, move);
                        move.ID = Guid.NewGuid();
                        move.CropYear = movedToYear;
                        SnapPlus.UpdateData.Data.AddToList(move, false);
                    }
                }

                //Manure Spreader machine (Resource MMMachSpecs)
                List<SnapPlus.DejaDAL.SpreaderSources> spreadersources = SnapPlus.GetData.Data.getSpreaderSourceList(Guid.Empty, min);
                foreach (SnapPlus.DejaDAL.SpreaderSources orig in spreadersources)
                {
                    // Spreader sources follow the same copy rule but are matched by spreaderName
                    // instead of ID.
                    SnapPlus.DejaDAL.SpreaderSources move = SnapPlus.GetData.Data.getSpreaderSource(Guid.Empty, movedToYear, orig.spreaderName);
                    if ((move == null) || (move.ID.Equals(Guid.Empty)))
                    {
                        move = new SnapPlus.DejaDAL.SpreaderSources();
                        SnapPlus.Utility.Classes.CopyTo(orig, move);
                        move.ID = Guid.NewGuid();
                        move.CropYear = movedToYear;
                        SnapPlus.UpdateData.Data.AddToList(move, false);
                    }
                }

                //Manure app (Manure Management tab has no resources)
                //Fert sources AND Fert apps
                if (moveApplications == false)
                {
                    // These source copies run only when applications are not moved; when they are
                    // moved, the application loops further down create the sources they need. A
                    // source of year min is copied when movedToYear has no source of that name and
                    // either moveSources is set or applications refer to that name.
                    List<SnapPlus.DejaDAL.FertilizerSources> fertsources = SnapPlus.GetData.Data.getFertilizerSourceList(Guid.Empty, min);
                    foreach (SnapPlus.DejaDAL.FertilizerSources orig in fertsources)
                    {
                        SnapPlus.DejaDAL.FertilizerSources move = SnapPlus.GetData.Data.getFertilizerSource(Guid.Empty, orig.fertilizerName, movedToYear);
                        List<SnapPlus.DejaDAL.FertilizerApps> fertApp = SnapPlus.GetData.Data.getFertilizerApps(Guid.Empty, orig.fertilizerName);
                        if ((move == null) || (move.ID.Equals(Guid.Empty)))
                        {
                            if ((moveSources) || (fertApp.Count > 0))
                            {
                                move = new SnapPlus.DejaDAL.FertilizerSources();
                                SnapPlus.Utility.Classes.CopyTo(orig, move);
                                move.ID = Guid.NewGuid();
                                move.CropYear = movedToYear;
                                SnapPlus.UpdateData.Data.AddToList(move, false);
                            }
                        }
                    }


                    //Nut sources AND Nut apps
                    List<SnapPlus.DejaDAL.NutrientSources> nutrientsources = SnapPlus.GetData.Data.getNutrientSourceList(Guid.Empty, min);
                    foreach (SnapPlus.DejaDAL.NutrientSources orig in nutrientsources)
                    {
                        SnapPlus.DejaDAL.NutrientSources move = SnapPlus.GetData.Data.getNutrientSource(Guid.Empty, orig.nutrientName, movedToYear);
                        List<SnapPlus.DejaDAL.NutrientApps> nutApp = SnapPlus.GetData.Data.getNutrientApps(Guid.Empty, orig.nutrientName);
                        if ((move == null) || (move.ID.Equals(Guid.Empty)))
                        {
                            if ((moveSources) || (nutApp.Count > 0))
                            {
                                move = new SnapPlus.DejaDAL.NutrientSources();
                                SnapPlus.Utility.Classes.CopyTo(orig, move);
                                move.ID = Guid.NewGuid();
                                move.CropYear = movedToYear;
                                SnapPlus.UpdateData.Data.AddToList(move, false);

                                // Move the custom bios when moving nut sources.
                                // Test for the original and the move to does not exist.
                                SnapPlus.DejaDAL.BiosolidSources sour = SnapPlus.GetData.Data.getBiosolidSource(orig.ID, min);
                                // For a nutrient source just copied, its biosolid record for year
                                // min is copied to movedToYear and relinked to the new source's
                                // ID, unless movedToYear already holds one for the original source
                                // ID.
                                SnapPlus.DejaDAL.BiosolidSources custom = SnapPlus.GetData.Data.getBiosolidSource(orig.ID, movedToYear);
                                if ((sour != null) && (custom == null))
                                {
                                    custom = new SnapPlus.DejaDAL.BiosolidSources();
                                    SnapPlus.Utility.Classes.CopyTo(sour, custom);
                                    custom.ID = Guid.NewGuid();
                                    custom.CropYear = movedToYear;
                                    custom.sourceID = move.ID;
                                    SnapPlus.UpdateData.Data.AddToList(custom, false);
                                }
                            }
                        }
                    }


                    //Lime sources AND lime apps
                    List<SnapPlus.DejaDAL.LimeSources> limesources = SnapPlus.GetData.Data.getLimeSourceList(Guid.Empty, min);
                    foreach (SnapPlus.DejaDAL.LimeSources orig in limesources)
                    {
                        SnapPlus.DejaDAL.LimeSources move = SnapPlus.GetData.Data.getLimeSource(Guid.Empty, orig.limeName, movedToYear);
                        // Lime applications are looked up by source ID and name, while the
                        // fertilizer and nutrient checks above look them up by name alone.
                        List<SnapPlus.DejaDAL.LimeApps> limeApp = SnapPlus.GetData.Data.getLimeApps(orig.ID, orig.limeName);
                        if ((move == null) || (move.ID.Equals(Guid.Empty)))
                        {
                            if ((moveSources) || (limeApp.Count > 0))
                            {
                                move = new SnapPlus.DejaDAL.LimeSources();
                                SnapPlus.Utility.Classes.CopyTo(orig, move);
                                move.ID = Guid.NewGuid();
                                move.CropYear = movedToYear;
                                SnapPlus.UpdateData.Data.AddToList(move, false);
                            }
                        }
                    }
                }

                // Save everything but the new one.
                SnapPlus.DataAccess.Data.Save(false);

                Guid currentSTID = Guid.Empty;
                // The crop years after the selected one are shifted by copying contents, not by
                // changing CropYear: each record keeps its own ID and year and takes the contents
                // of the record one year earlier. Example: 2021, 2022 and 2023 found: a new record
                // copies 2023 as 2024, then 2023 takes 2022's contents and 2022 takes 2021's,
                // while 2021 keeps its own.
                List<SnapPlus.DejaDAL.CropYears> found = SnapPlus.GetData.Data.getCropYears(FarmID, FieldID, selectedYear, 2099);
                // When no crop years follow the selected one, nothing is shifted and no new
                // crop-year record is added.
                if (found.Count > 0)
                {
                    SnapPlus.DejaDAL.CropYears ncy = new SnapPlus.DejaDAL.CropYears();
                    SnapPlus.Utility.Classes.CopyTo(found[found.Count - 1], ncy);
                    ncy.ID = (Guid.NewGuid());
                    currentSTID = ncy.ID;
                    // The new record's year is one past the last found year, which equals
                    // movedToYear when the found years run up to the field's last crop year.
                    ncy.CropYear = found[found.Count - 1].CropYear + 1;
                    // The loop runs from the end backwards so each record is copied before it is
                    // overwritten by its predecessor; saving and restoring ID and CropYear keeps
                    // each record in its own year.
                    for (int i = found.Count - 1; i > 0; i--)
                    {
                        Guid tempID = found[i].ID;
                        int tempYr = found[i].CropYear;
                        SnapPlus.Utility.Classes.CopyTo(found[(i - 1)], found[i]);
                        found[i].ID = tempID;
                        found[i].CropYear = tempYr;
                    }

                    // Every found record has its model update date cleared and InvalidModel set to
                    // 1, so its model results count as out of date.
                    found.ForEach(Item => Item.ModelUpdateDate = "");
                    found.ForEach(Item => Item.InvalidModel = 1);
                    SnapPlus.UpdateData.Data.AddToList(ncy, false);

                    // With more than two records found, the second record's crop name, tillage,
                    // yield goal and soil test date are set from the first.
                    if (found.Count > 2)
                    {
                        SnapPlus.DejaDAL.CropYears A = found[0];
                        SnapPlus.DejaDAL.CropYears B = found[1];

                        found[1].CropName = found[0].CropName;
                        found[1].Tillage = found[0].Tillage;
                        found[1].YieldGoal = found[0].YieldGoal;
                        found[1].soilTestDate = found[0].soilTestDate;
                    }


                }
                // Crop year records are written with SaveToDatabase before any application is
                // moved, and ret is true from here on.
                SnapPlus.UpdateData.Data.SaveToDatabase(typeof(SnapPlus.DejaDAL.CropYears));
                ret = true;

                if (moveApplications)
                {
                    // Create new sources if they do not exist and move the apps.
                    List<SnapPlus.DejaDAL.NutrientSources> nutSourcesAdded = new List<SnapPlus.DejaDAL.NutrientSources>();
                    // Each application collected before the prompt moves forward one year. It is
                    // relinked to the source with the same name in the new year; when none exists,
                    // the previous year's source of that name is copied once per name and year,
                    // and later applications of that name reuse the copy held in nutSourcesAdded.
                    for (int i = 0; i < nutApps.Count; i++)
                    {
                        SnapPlus.DejaDAL.NutrientApps app = nutApps[i];
                        // The biosolid record is looked up with the application's year before the
                        // increment, so it belongs to the source of the year the application
                        // leaves.
                        SnapPlus.DejaDAL.BiosolidSources bio = SnapPlus.GetData.Data.getBiosolidSource(app.sourceID, app.CropYear);
                        SnapPlus.DejaDAL.BiosolidSources bio2 = null;
                        app.CropYear++;
                        SnapPlus.DejaDAL.NutrientSources ns = SnapPlus.GetData.Data.getNutrientSource(app.farmID, app.sourceName, app.CropYear);
                        if ((ns != null) && (!ns.ID.Equals(Guid.Empty)))
                        {
                            app.sourceID = ns.ID;
                            app.sourceName = ns.nutrientName;
                            bio2 = SnapPlus.GetData.Data.getBiosolidSource(app.sourceID, app.CropYear);
                        }
                        else
                        {
                            // An application whose source is missing in both years keeps its old
                            // source ID and name, with only its year changed.
                            SnapPlus.DejaDAL.NutrientSources old = SnapPlus.GetData.Data.getNutrientSource(app.farmID, app.sourceName, app.CropYear - 1);
                            if (old != null && !old.ID.Equals(Guid.Empty))
                            {
                                SnapPlus.DejaDAL.NutrientSources first = nutSourcesAdded.Find(s => ((s.nutrientName.Equals(app.sourceName)) && (s.CropYear.Equals(app.CropYear))));
                                if (first == null)
                                {
                                    SnapPlus.Utility.Classes.CopyTo(old, ns);
                                    ns.ID = Guid.NewGuid();
                                    ns.CropYear = app.CropYear;
                                    app.sourceID = ns.ID;
                                    app.sourceName = old.nutrientName;
                                    SnapPlus.UpdateData.Data.AddToList(ns, false);
                                    nutSourcesAdded.Add(ns);
                                }
                                else
                                {
                                    app.sourceID = first.ID;
                                    app.sourceName = first.nutrientName;
                                }
                                bio2 = SnapPlus.GetData.Data.getBiosolidSource(app.sourceID, app.CropYear);
                            }
                        }
                        // The application is passed by ref to getDefaultSpreadableAcres with the
                        // field, after its year and source have been set.
                        SnapPlus.GetData.Data.getDefaultSpreadableAcres(field, ref app);

                        // When the application had a biosolid record, a copy linked to the new
                        // source and year is added unless the new source already has one.
                        if (bio != null)
                        {
                            if ((bio2 == null) || (bio2.ID.Equals(Guid.Empty)))
                            {
                                bio2 = new SnapPlus.DejaDAL.BiosolidSources();
                                SnapPlus.Utility.Classes.CopyTo(bio, bio2);
                                bio2.ID = Guid.NewGuid();
                                bio2.CropYear = app.CropYear;
                                bio2.sourceID = app.sourceID;
                                SnapPlus.UpdateData.Data.AddToList(bio2, false);
                            }
                        }
                    }

                    List<SnapPlus.DejaDAL.FertilizerSources> fertSourcesAdded = new List<SnapPlus.DejaDAL.FertilizerSources>();
                    // Fertilizer applications get the same forward move and source relinking as
                    // nutrient applications, without biosolid records; fertSourcesAdded keeps one
                    // copied source per name and year.
                    for (int i = 0; i < fertApps.Count; i++)
                    {
                        SnapPlus.DejaDAL.FertilizerApps app = fertApps[i];
                        app.CropYear++;
                        SnapPlus.DejaDAL.FertilizerSources fs = SnapPlus.GetData.Data.getFertilizerSource(app.farmID, app.sourceName, app.CropYear);
                        if (fs != null && !fs.ID.Equals(Guid.Empty))
                        {
                            app.sourceID = fs.ID;
                            app.sourceName = fs.fertilizerName;
                        }
                        else
                        {
                            SnapPlus.DejaDAL.FertilizerSources old = SnapPlus.GetData.Data.getFertilizerSource(app.farmID, app.sourceName, app.CropYear - 1);
                            if (old != null && !old.ID.Equals(Guid.Empty))
                            {
                                SnapPlus.DejaDAL.FertilizerSources first = fertSourcesAdded.Find(s => ((s.fertilizerName.Equals(app.sourceName)) && (s.CropYear.Equals(app.CropYear))));
                                if (first == null)
                                {
                                    SnapPlus.Utility.Classes.CopyTo(old, fs);
                                    fs.ID = Guid.NewGuid();
                                    fs.CropYear = app.CropYear;
                                    app.sourceID = fs.ID;
                                    app.sourceName = old.fertilizerName;
                                    SnapPlus.UpdateData.Data.AddToList(fs, false);
                                    fertSourcesAdded.Add(fs);
                                }
                                else
                                {
                                    app.sourceID = first.ID;
                                    app.sourceName = first.fertilizerName;
                                }
                            }
                        }
                        SnapPlus.GetData.Data.getDefaultSpreadableAcres(field, ref app);
                    }

                    List<SnapPlus.DejaDAL.LimeSources> limeSourcesAdded = new List<SnapPlus.DejaDAL.LimeSources>();
                    // Lime applications get the same steps, with limeSourcesAdded keeping one
                    // copied source per name and year.
                    for (int i = 0; i < limeApps.Count; i++)
                    {
                        SnapPlus.DejaDAL.LimeApps app = limeApps[i];
                        app.CropYear++;
                        SnapPlus.DejaDAL.LimeSources ls = SnapPlus.GetData.Data.getLimeSource(app.farmID, app.sourceName, app.CropYear);
                        if (ls != null && !ls.ID.Equals(Guid.Empty))
                        {
                            app.sourceID = ls.ID;
                            app.sourceName = ls.limeName;
                        }
                        else
                        {
                            SnapPlus.DejaDAL.LimeSources old = SnapPlus.GetData.Data.getLimeSource(app.farmID, app.sourceName, app.CropYear - 1);
                            if (old != null && !old.ID.Equals(Guid.Empty))
                            {
                                SnapPlus.DejaDAL.LimeSources first = limeSourcesAdded.Find(s => ((s.limeName.Equals(app.sourceName)) && (s.CropYear.Equals(app.CropYear))));
                                if (first == null)
                                {
                                    SnapPlus.Utility.Classes.CopyTo(old, ls);
                                    ls.ID = Guid.NewGuid();
                                    ls.CropYear = app.CropYear;
                                    app.sourceID = ls.ID;
                                    app.sourceName = old.limeName;
                                    SnapPlus.UpdateData.Data.AddToList(ls, false);
                                    limeSourcesAdded.Add(ls);
                                }
                                else
                                {
                                    app.sourceID = first.ID;
                                    app.sourceName = first.limeName;
                                }
                            }
                        }
                        SnapPlus.GetData.Data.getDefaultSpreadableAcres(field, ref app);
                    }
                }

                // Writes the moved applications and any sources and biosolid records staged above.
                SnapPlus.DataAccess.Data.Save(false);
            }

            return ret;

        }

        /// <summary>
        /// Asks the user to confirm deleting theYear and whether to move later applications back
        /// one year; the lists passed in cover theYear through 2099. Returns false on Cancel or
        /// when isBetween rejects theYear against the field's range. moveApplications is true only
        /// on Yes, which only the Yes/No/Cancel prompt offers, so OK means delete without moving.
        /// </summary>
        private bool DeleteCropYearPrompt(Guid FarmID
            , Guid FieldID
            , int theYear
            , List<SnapPlus.DejaDAL.NutrientApps> nutApps
            , List<SnapPlus.DejaDAL.FertilizerApps> fertApps
            , List<SnapPlus.DejaDAL.LimeApps> limeApps
            , out int minYear
            , out int maxYear
            , out bool moveApplications)
        {
            moveApplications = false;

            // The range is read before anything is deleted, and DeleteCropYear later relies on
            // these out values.
            SnapPlus.GetData.Data.getMinMaxCropYears(FarmID, FieldID, out minYear, out maxYear);

            if (!SnapPlus.Utility.SnapMath.isBetween((double)theYear, (double)minYear, (double)maxYear)) return false;


            // Applications in theYear itself are counted apart from those in later years.
            List<SnapPlus.DejaDAL.NutrientApps> sourceItems = nutApps.FindAll(c => c.CropYear.Equals(theYear));
            int nutAppsByYear = sourceItems.Count;

            List<SnapPlus.DejaDAL.FertilizerApps> fertItems = fertApps.FindAll(c => c.CropYear.Equals(theYear));
            int fertAppsByYear = fertItems.Count;

            List<SnapPlus.DejaDAL.LimeApps> limeItems = limeApps.FindAll(c => c.CropYear.Equals(theYear));
            int limeAppsByYear = limeItems.Count;

            DialogResult result = DialogResult.Cancel;
            int allApps = nutApps.Count + fertApps.Count + limeApps.Count;
            int appsYear = nutAppsByYear + fertAppsByYear + limeAppsByYear;
            // appsMoved is true when any list holds applications after theYear. Example: 2
            // nutrient apps in 2021 and 3 in 2023, theYear 2021 and maxYear 2024 give appsYear 2,
            // allApps 5 and the line "There are 3 applications in 2022 to 2024".
            bool appsMoved = (nutApps.Count > nutAppsByYear) || (fertApps.Count > fertAppsByYear) || (limeApps.Count > limeAppsByYear);
            // The detailed prompt is only for a year strictly between the first and last years
            // that has applications from that year on; the first or last year, or a year with
            // none, gets a plain OK/Cancel prompt.
            if ((theYear != minYear) && (theYear != maxYear) && (allApps > 0))
            {
                string msg = "\r\n";
                if (appsYear > 0)
                {
                    msg += "There are " + appsYear.ToString() + " applications in " + theYear.ToString() + "\r\n";
                    if (nutAppsByYear > 0) msg += "    " + nutAppsByYear.ToString() + " nutrient\r\n";
                    if (fertAppsByYear > 0) msg += "    " + fertAppsByYear.ToString() + " fertilizer\r\n";
                    if (limeAppsByYear > 0) msg += "    " + limeAppsByYear.ToString() + " lime\r\n";
                    msg += "\r\n";
                }
                if (appsMoved)
                {
                    int otherApps = allApps - appsYear;
                    msg += "There are " + otherApps.ToString() + " applications in " + (theYear + 1).ToString();
                    // The range suffix is added only when later years go beyond theYear + 1.
                    if ((theYear + 1) < maxYear) msg += " to " + maxYear.ToString();
                    msg += "\r\n";
                    otherApps = nutApps.Count - nutAppsByYear;
                    if (otherApps > 0) msg += "   " + otherApps.ToString() + " nutrient\r\n";
                    otherApps = fertApps.Count - fertAppsByYear;
                    if (otherApps > 0) msg += "   " + otherApps.ToString() + " fertilizer\r\n";
                    otherApps = limeApps.Count - limeAppsByYear;
                    if (otherApps > 0) msg += "   " + otherApps.ToString() + " lime\r\n";
                    msg += "\r\n";
                }

                // Only when later applications exist is the three-way question asked; otherwise
                // the message lists the year's own applications and offers OK or Cancel.
                if (appsMoved)
                {
                    msg += "------------------------------------------------------------------------------\r\n";
                    msg += "\r\nMove applications back one year?\r\n    Yes\t- Delete and move the applications overwriting " + theYear.ToString()
                        + "\r\n    No\t- Delete and do not move applications.\r\n    Cancel\t- Cancel Delete.\r\n\r\n";
                    result = MessageBox.Show(msg, "Confirm delete " + theYear.ToString() + " cropping data.", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                }
                else
                {
                    msg += "\r\nDelete crop year " + theYear.ToString();
                    result = MessageBox.Show(msg, "Confirm delete " + theYear.ToString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                }
            }
            else
            {
                string msg = "Delete crop year " + theYear.ToString();
                result = MessageBox.Show(msg, "Confirm delete " + theYear.ToString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            }


            moveApplications = result == DialogResult.Yes;
            return !(result == DialogResult.Cancel);
        }


        /// <summary>
        /// Deletes theYear from the current field after confirmation, adjusts the field plan, then
        /// either moves the current year inward (first or last year) or shifts the later years back
        /// one year. rotationChanged reports whether the plan's rotation or P-balance window
        /// changed. Returns false when there are no rows, no range, no record for theYear, or the
        /// user cancels.
        /// </summary>
        public bool DeleteCropYear(int theYear, out bool rotationChanged)
        {
            bool ret = false;
            rotationChanged = false;

            if (CropYearDetails.Count <= 0) return ret;

            Guid FarmID = CropYearDetails[0].farmID;
            Guid FieldID = CropYearDetails[0].fieldID;
            List<int> range = getCropYearRange(FarmID, FieldID);
            if (range.Count <= 0) return ret;

            SnapPlus.DejaDAL.CropYears current = SnapPlus.GetData.Data.getCropYear(FarmID, FieldID, theYear);
            if (current == null) return ret;

            int minYear, maxYear;
            bool moveApps = false;
            // Applications from theYear through 2099 feed only the prompt's counts; the moves
            // below query again.
            List<SnapPlus.DejaDAL.NutrientApps> nutapps = SnapPlus.GetData.Data.getNutrientApps(FarmID, FieldID, theYear, 2099);
            List<SnapPlus.DejaDAL.FertilizerApps> ffertApps = SnapPlus.GetData.Data.getFertilizerApps(FarmID, FieldID, theYear, 2099);
            List<SnapPlus.DejaDAL.LimeApps> flimeApps = SnapPlus.GetData.Data.getLimeApplications(FarmID, FieldID, theYear, 2099);
            if (!DeleteCropYearPrompt(FarmID, FieldID, theYear, nutapps, ffertApps, flimeApps, out minYear, out maxYear, out moveApps))
                return ret;


            // The year's data is removed before the plan is adjusted, using the min and max years
            // the prompt read before this delete.
            SnapPlus.RemoveData.Data.DeleteCropYearCascade(FieldID, theYear);

            SnapPlus.DejaDAL.FieldPlans plan = SnapPlus.GetData.Data.getFieldPlans(FarmID, FieldID);

            rotationChanged = AdjustRotationAfterDelete(minYear, maxYear, theYear, ref plan);

            // Deleting the first year moves _CurrentCropYear up by one and deleting the last moves
            // it down by one, and the new value is stored in the data layer and in
            // NutrientSourcesTab. Example: years 2019 to 2023 with 2019 current: deleting 2019
            // makes 2020 current. No year is shifted in this branch.
            if (minYear.Equals(theYear) || maxYear.Equals(theYear))
            {
                moveApps = false;
                if (minYear.Equals(theYear))
                    _CurrentCropYear++;
                else
                    _CurrentCropYear--;
                SnapPlus.GetData.Data.setCurrentCropYear(_CurrentCropYear);
                NutrientSourcesTab.Data._CurrentCropYear = _CurrentCropYear;
                ret = true;
            }
            else
            {
                // If the cropping year being deleted is not the first or last one the apps
                // need to be moved back one year.
                string dbFile = SnapPlus.GetData.Data.getDatabaseFileName();
                List<string> fields = GetTableNames(dbFile, "fieldID");
                List<string> cropYears = GetTableNames(dbFile, "cropYear");

                if (moveApps)
                    SnapPlus.RemoveData.Data.DeleteCropYearCascade(FieldID, theYear);
                // Pending deletions are saved before theYear's record is read back, so saveStID
                // reflects the state after the cascade delete and may be null.
                SnapPlus.DataAccess.Data.Save(false);
                ret = true;

                SnapPlus.DejaDAL.CropYears saveStID = SnapPlus.GetData.Data.getCropYear(FarmID, FieldID, theYear);
                Guid stID = Guid.Empty;
                string stDate = "";

                if (saveStID != null)
                {
                    stID = saveStID.soilTestID;
                    stDate = saveStID.soilTestDate;
                }

                // Applications move only after a Yes; crop years and model results after theYear
                // move back one year in every case.
                if (moveApps)
                    MoveApplications(FarmID, FieldID, theYear);
                MoveCropYearData(FarmID, FieldID, theYear);

                // The record now at theYear, the one shifted back from the following year, takes
                // the saved soil test ID and date, but only when both were present.
                SnapPlus.DejaDAL.CropYears da = SnapPlus.GetData.Data.getCropYear(FarmID, FieldID, theYear);
                if ((da != null) && (!stID.Equals(Guid.Empty)) && (!string.IsNullOrWhiteSpace(stDate)))
                {
                    da.soilTestID = stID;
                    da.soilTestDate = stDate;
                }

                // remove the record from the database table
                List<SnapPlus.DejaDAL.Fields> fieldList = new List<SnapPlus.DejaDAL.Fields>();
                // After the shift, maxYear no longer holds a crop year of its own, so the cascade
                // delete for this field is limited to that single year.
                fieldList.Add(SnapPlus.GetData.Data.getFieldByID(FarmID, FieldID));
                SnapPlus.RemoveData.Data.DeleteCropYearsCascade(fieldList, maxYear, maxYear, false);
                ret = true;
            }

            SnapPlus.DataAccess.Data.Save(false);
            return ret;
        }
        #endregion


        #region manage crop years
        /// <summary>
        /// Opens DialogManageCropYears on the current field (add, delete, copy crop years, create a
        /// rotation from them, insert or paste a rotation) and carries out the chosen operation.
        /// Returns true when the field's crop years were changed.
        /// </summary>
        public bool ManageCropYears(IWin32Window owner)
        {
            // A first row with an empty ID is one of the blank rows added by
            // RefreshCropYearDetails, so no dialog opens for a field without crop years.
            if (CropYearDetails.Count <= 0 || CropYearDetails[0].ID.Equals(Guid.Empty)) return false;
            Guid FarmID = CropYearDetails[0].farmID;
            Guid FieldID = CropYearDetails[0].fieldID;
            SnapPlus.DejaDAL.Fields field = SnapPlus.GetData.Data.getFieldByID(FarmID, FieldID);
            SnapPlus.DejaDAL.FieldPlans plan = SnapPlus.GetData.Data.getFieldPlans(FarmID, FieldID);
            int minYear, maxYear;
            SnapPlus.GetData.Data.getMinMaxCropYears(FarmID, FieldID, out minYear, out maxYear);
            // areActuals is true when any nutrient or fertilizer application between the first and
            // last crop year is flagged IsActual; it is passed to the dialog.
            bool areActuals = SnapPlus.GetData.Data.getNutrientApps(FarmID, FieldID, minYear, maxYear).Exists(a => a.IsActual)
                || SnapPlus.GetData.Data.getFertilizerApps(FarmID, FieldID, minYear, maxYear).Exists(a => a.IsActual);

            string errMsg;
            List<SnapPlus.DejaDAL.Rotations> rotations = SnapPlus.GetData.Data.getRotationsList(FarmID, className + "ManageCropYears", false, out errMsg);
            // Each farm rotation is offered to the dialog by name, with its length taken as the
            // number of its rotation data records.
            List<Dialogs.TManageCropYearsRotation> rotationList = rotations.Select(r => new Dialogs.TManageCropYearsRotation
            {
                Name = r.Name,
                Length = SnapPlus.GetData.Data.getRotationDataList(FarmID, r.ID).Count
            }).ToList();

            using (Dialogs.DialogManageCropYears dlg = new Dialogs.DialogManageCropYears())
            {
                dlg.Init(field.Name, minYear, maxYear, plan.StartYear, plan.RotationLength, areActuals, 1);
                dlg.InitPasteCropYear(plan.StartYear, plan.RotationLength, _CurrentCropYear, rotationList);
                // Anything but OK closes the dialog and returns false with no change.
                if (dlg.ShowDialog(owner) != DialogResult.OK) return false;

                int startYear, lastYear, copyToYear;
                List<bool> includeApps;
                // The dialog's results go straight into ApplyManageCropYears, which does the work
                // and the saving.
                Dialogs.STCropYears action = dlg.getResults(out startYear, out lastYear, out copyToYear, out includeApps);
                bool overwrite;
                int rotStartYear, rotLength;
                string rotationName = dlg.getResultsRotation(out overwrite, out rotStartYear, out rotLength);
                return ApplyManageCropYears(field, action, startYear, lastYear, copyToYear, includeApps, rotationName, overwrite, rotStartYear, rotLength);
            }
        }

        /// <summary>
        /// Carries out one crop year operation of DialogManageCropYears on a field and saves it.
        /// Add copies the nearest existing year into the new years; Copy copies the years and the
        /// applications flagged in includeApps (manure, fertilizer, lime); Create makes a rotation
        /// named after the field and years from the years and their applications (manure,
        /// fertilizer); InsertRotation puts the named rotation between startYear and lastYear.
        /// </summary>
        public bool ApplyManageCropYears(SnapPlus.DejaDAL.Fields field, Dialogs.STCropYears action, int startYear, int lastYear, int copyToYear,
                                         List<bool> includeApps, string rotationName, bool overwrite, int rotStartYear, int rotLength)
        {
            bool ret = false;
            int minYear, maxYear;
            // The field's first and last years are read before the switch; Add uses them to choose
            // the year to copy.
            SnapPlus.GetData.Data.getMinMaxCropYears(field.farmID, field.ID, out minYear, out maxYear);
            switch (action)
            {
                case Dialogs.STCropYears.Add:
                    // Adding before the first year copies the first year; any other add copies the
                    // last year. Example: years 2019 to 2022: adding 2017-2018 copies 2019 and
                    // adding 2023-2024 copies 2022. Success means AddCropYears reported more than
                    // 0.
                    ret = SnapPlus.UpdateData.Data.AddCropYears(field.farmID, field.ID, startYear < minYear ? minYear : maxYear, startYear, lastYear) > 0;
                    break;
                case Dialogs.STCropYears.Delete:
                    // Delete succeeds when more than 0 records are reported removed.
                    ret = SnapPlus.RemoveData.Data.DeleteCropYears(field.farmID, field.ID, startYear, lastYear) > 0;
                    break;
                case Dialogs.STCropYears.Copy:
                    ret = SnapPlus.UpdateData.Data.CopyCropYears(field, startYear, lastYear, copyToYear, includeApps);
                    break;
                case Dialogs.STCropYears.Create:
                    SnapPlus.DejaDAL.FieldPlans plan = SnapPlus.GetData.Data.getFieldPlans(field.farmID, field.ID);
                    // Rotation name example: field "North" with years 2019 to 2022 gives "North
                    // 2019-2022". Missing entries in includeApps count as false.
                    ret = SnapPlus.UpdateData.Data.CreateRotation(field, plan, field.Name + " " + startYear + "-" + lastYear, startYear, lastYear,
                                                                  includeApps.Count > 0 && includeApps[0], includeApps.Count > 1 && includeApps[1]);
                    break;
                case Dialogs.STCropYears.InsertRotation:
                    string errMsg;
                    // The rotation is found by exact, case-sensitive name among the farm's
                    // rotations; when none matches, ret stays false and nothing is saved.
                    SnapPlus.DejaDAL.Rotations rot = SnapPlus.GetData.Data.getRotationsList(field.farmID, className + "ApplyManageCropYears", false, out errMsg)
                                                        .Find(r => r.Name.Equals(rotationName));
                    if (rot != null)
                        ret = SnapPlus.UpdateData.Data.InsertRotation(field, rotStartYear, rotLength, lastYear, overwrite, rot);
                    break;
            }
            // Only a successful operation is saved, after which every model of the field is
            // invalidated.
            if (ret)
            {
                SnapPlus.DataAccess.Data.Save(false);
                FieldsTab.Data.InvalidateAllModels(field);
            }
            return ret;
        }
        #endregion

        #region move applications
        /// <summary>
        /// Trims the rotation and P-balance windows of the field plan after a delete and saves the
        /// plans. The return value is true when either window changed.
        /// </summary>
        private bool AdjustRotationAfterDelete(int minYear, int maxYear, int YearDeleted, ref SnapPlus.DejaDAL.FieldPlans plan)
        {
            bool ret = false;
            int StartYear, RotationLength, LastYear;

            // No plan, or a plan with an empty ID, leaves nothing to adjust and returns false
            // without saving.
            if ((plan == null) || plan.ID.Equals(Guid.Empty))
                return ret;

            StartYear = plan.StartYear;
            RotationLength = plan.RotationLength;
            LastYear = StartYear + RotationLength - 1;
            // The rotation window changes only when the deleted year is at or before its start and
            // the field's first year equals the start, or at or after its end and the field's last
            // year equals the end. Example: StartYear 2020, length 4 (to 2023), min 2020, max
            // 2023: deleting 2020 gives StartYear 2021 and length 3; deleting 2021 changes
            // nothing.
            if (YearDeleted <= StartYear)
            {
                if (minYear.Equals(StartYear))
                {
                    plan.StartYear++;
                    if (maxYear.Equals(LastYear))
                        plan.RotationLength--;
                }
            }
            else if (YearDeleted >= LastYear)
                if (maxYear.Equals(LastYear))
                    plan.RotationLength--;
            // The length is kept at 1 or more.
            plan.RotationLength = Math.Max(plan.RotationLength, 1);
            // The locals still hold the values from before the change, so ret is true when either
            // the start or the length moved.
            ret = !((StartYear == plan.StartYear) && (RotationLength == plan.RotationLength));

            // The P-balance window follows the same rules with its own start and length.
            StartYear = plan.PBalStartYear;
            RotationLength = plan.PBalRotationLength;
            LastYear = StartYear + RotationLength - 1;
            if (YearDeleted <= StartYear)
            {
                if (minYear.Equals(StartYear))
                {
                    plan.PBalStartYear++;
                    if (maxYear.Equals(LastYear))
                        plan.PBalRotationLength--;
                }
            }
            else if (YearDeleted >= LastYear)
                if (maxYear.Equals(LastYear))
                    plan.PBalRotationLength--;

            // When the span from the P-balance start to maxYear is four years or more, the length
            // is set to 4. Example: PBalStartYear 2020 and maxYear 2025 give a span of 6, so the
            // length becomes 4.
            int length = maxYear - plan.PBalStartYear + 1;
            if (length >= 4)
                plan.PBalRotationLength = 4;
            plan.PBalRotationLength = Math.Max(plan.PBalRotationLength, 1);

            ret |= !((StartYear == plan.PBalStartYear) && (RotationLength == plan.PBalRotationLength));

            // Field plans are saved on every call that reaches here, whether or not a window
            // changed.
            SnapPlus.DataAccess.Data.Save(typeof(SnapPlus.DejaDAL.FieldPlans), false);
            return ret;
        }

        // Move the applications after the deleted year back one year.
        private int MoveApplications(Guid FarmID, Guid FieldID, int theYear)
        {
            int ret = 0;

            // to move an app always go backwards
            theYear++;

            // The three moves run in turn and each saves on its own; the result is the total
            // number of applications fetched, including any removed because no source could be
            // found.
            ret += MoveManureApplications(FarmID, FieldID, theYear);
            ret += MoveFertilizerApplications(FarmID, FieldID, theYear);
            ret += MoveLimeApplications(FarmID, FieldID, theYear);

            return ret;
        }

        /// <summary>
        /// Moves nutrient applications from theYear onward back one year. Each is relinked to the
        /// source with the same name in its new year; if none exists, its current source found by
        /// ID is copied into the new year; if that is also missing, the application is removed from
        /// the list.
        /// </summary>
        private int MoveManureApplications(Guid FarmID, Guid FieldID, int theYear)
        {
            List<SnapPlus.DejaDAL.NutrientApps> items = SnapPlus.GetData.Data.getNutrientApps(FarmID, FieldID, theYear, 2099);
            foreach (SnapPlus.DejaDAL.NutrientApps item in items)
            {
                // The biosolid record is fetched with the year before the decrement and then moved
                // onto the chosen source and its year.
                SnapPlus.DejaDAL.BiosolidSources bios = SnapPlus.GetData.Data.getBiosolidSource(item.sourceID, item.CropYear);
                item.CropYear--;

                SnapPlus.DejaDAL.NutrientSources move = SnapPlus.GetData.Data.getNutrientSource(item.farmID, item.sourceName, item.CropYear);
                if (move == null || move.ID.Equals(Guid.Empty))
                {
                    move = SnapPlus.GetData.Data.getNutrientSource(item.farmID, item.sourceID);
                    if (move == null || move.ID.Equals(Guid.Empty))
                    {
                        // This should not happen as the old source should be copied forward when the crop year is inserted.
                        SnapPlus.RemoveData.Data.DeleteFromList(item);
                        continue;
                    }


                    SnapPlus.DejaDAL.NutrientSources insert = new SnapPlus.DejaDAL.NutrientSources();
                    SnapPlus.Utility.Classes.CopyTo(move, insert);
                    insert.ID = Guid.NewGuid();
                    insert.CropYear = item.CropYear;
                    SnapPlus.UpdateData.Data.AddToList(insert, false);
                    move = insert;
                }

                item.sourceID = move.ID;
                item.sourceName = move.nutrientName;

                if (bios != null && !bios.ID.Equals(Guid.Empty))
                {
                    bios.sourceID = move.ID;
                    bios.CropYear = move.CropYear;
                }

            }

            // One save covers all moved applications and new sources; the count returned is the
            // number fetched.
            SnapPlus.DataAccess.Data.Save(false);
            return items.Count;
        }

        /// <summary>
        /// Same steps for fertilizer applications, without biosolid records.
        /// </summary>
        private int MoveFertilizerApplications(Guid FarmID, Guid FieldID, int theYear)
        {
            List<SnapPlus.DejaDAL.FertilizerApps> items = SnapPlus.GetData.Data.getFertilizerApps(FarmID, FieldID, theYear, 2099);
            foreach (SnapPlus.DejaDAL.FertilizerApps item in items)
            {
                item.CropYear--;

                // This lookup passes the year before the name, the reverse of the name-then-year
                // lookup used in InsertCropYear.
                SnapPlus.DejaDAL.FertilizerSources fs = SnapPlus.GetData.Data.getFertilizerSource(FarmID, item.CropYear, item.sourceName);
                if (fs == null || fs.ID.Equals(Guid.Empty))
                {
                    fs = SnapPlus.GetData.Data.getFertilizerSource(item.farmID, item.sourceID);
                    if (fs == null || fs.ID.Equals(Guid.Empty))
                    {
                        // This should not happen as the old source should be copied forward when the crop year is inserted.
                        SnapPlus.RemoveData.Data.DeleteFromList(item);
                        continue;
                    }
                    SnapPlus.DejaDAL.FertilizerSources insert = new SnapPlus.DejaDAL.FertilizerSources();
                    SnapPlus.Utility.Classes.CopyTo(fs, insert);
                    insert.ID = Guid.NewGuid();
                    insert.CropYear = item.CropYear;
                    SnapPlus.UpdateData.Data.AddToList(insert, false);
                    fs = insert;
                }

                item.sourceID = fs.ID;
                item.sourceName = fs.fertilizerName;

            }

            SnapPlus.DataAccess.Data.Save(false);
            return items.Count;
        }

        /// <summary>
        /// Same steps for lime applications, relinked by limeName.
        /// </summary>
        private int MoveLimeApplications(Guid FarmID, Guid FieldID, int theYear)
        {
            List<SnapPlus.DejaDAL.LimeApps> items = SnapPlus.GetData.Data.getLimeApplications(FarmID, FieldID, theYear, 2099);
            foreach (SnapPlus.DejaDAL.LimeApps item in items)
            {
                item.CropYear--;

                SnapPlus.DejaDAL.LimeSources ls = SnapPlus.GetData.Data.getLimeSource(FarmID, item.CropYear, item.sourceName);
                if (ls == null || ls.ID.Equals(Guid.Empty))
                {
                    ls = SnapPlus.GetData.Data.getLimeSource(item.farmID, item.sourceID);
                    if (ls == null || ls.ID.Equals(Guid.Empty))
                    {
                        // This should not happen as the old source should be copied forward when the crop year is inserted.
                        SnapPlus.RemoveData.Data.DeleteFromList(item);
                        continue;
                    }
                    SnapPlus.DejaDAL.LimeSources insert = new SnapPlus.DejaDAL.LimeSources();
                    SnapPlus.Utility.Classes.CopyTo(ls, insert);
                    insert.ID = Guid.NewGuid();
                    insert.CropYear = item.CropYear;
                    SnapPlus.UpdateData.Data.AddToList(insert, false);
                    ls = insert;
                }

                item.sourceID = ls.ID;
                item.sourceName = ls.limeName;

            }

            SnapPlus.DataAccess.Data.Save(false);
            return items.Count;
        }

        /// <summary>
        /// Moves crop years and model results from theYear + 1 onward back one year by lowering
        /// their year value, clearing ModelUpdateDate and marking the model invalid. Returns the
        /// number of records changed across the seven lists. Nothing is saved here; DeleteCropYear
        /// saves afterwards.
        /// </summary>
        private int MoveCropYearData(Guid FarmID, Guid FieldID, int theYear)
        {
            int recordCount = 0;

            // Crop Year Table
            List<SnapPlus.DejaDAL.CropYears> cy = SnapPlus.GetData.Data.getCropYears(FarmID, FieldID, (theYear + 1), 2099);
            // CropYears store InvalidModel as a number, so 1 is used; the model result lists use
            // true.
            cy.ForEach(c => { c.CropYear--; c.ModelUpdateDate = ""; c.InvalidModel = 1; });
            recordCount += cy.Count;

            // Model Results - LR
            List<SnapPlus.DejaDAL.ModelResultsLR> lr = SnapPlus.GetData.Data.getModelResultsLR(FarmID, FieldID, (theYear + 1), 2099);
            lr.ForEach(c => { c.cropYear--; c.ModelUpdateDate = ""; c.InvalidModel = true; });
            recordCount += lr.Count;

            // Model Results - NM
            List<SnapPlus.DejaDAL.ModelResultsNM> nm = SnapPlus.GetData.Data.getModelResultsNM(FarmID, FieldID, (theYear + 1), 2099);
            nm.ForEach(c => { c.cropYear--; c.ModelUpdateDate = ""; c.InvalidModel = true; });
            recordCount += nm.Count;

            // Model Results - PI
            List<SnapPlus.DejaDAL.ModelResultsPI> pi = SnapPlus.GetData.Data.getModelResultsPI(FarmID, FieldID, (theYear + 1), 2099);
            pi.ForEach(c => { c.cropYear--; c.ModelUpdateDate = ""; c.InvalidModel = true; });
            recordCount += pi.Count;

            // Model Results - R2 and R2 Trading
            List<SnapPlus.DejaDAL.ModelResultsR2> r2 = SnapPlus.GetData.Data.getModelResultsR2(FarmID, FieldID, (theYear + 1), 2099);
            r2.ForEach(c => { c.cropYear--; c.ModelUpdateDate = ""; c.InvalidModel = true; });
            recordCount += r2.Count;

            List<SnapPlus.DejaDAL.ModelResultsR2PTrade> r2p = SnapPlus.GetData.Data.getModelResultsR2PTrade(FarmID, FieldID, (theYear + 1), 2099);
            r2p.ForEach(c => { c.cropYear--; c.ModelUpdateDate = ""; c.InvalidModel = true; });
            recordCount += r2p.Count;

            // Compliance Tab
            List<SnapPlus.DejaDAL.ModelResultsCompliance> comp = SnapPlus.GetData.Data.getModelResultsCompliance(FarmID, FieldID, (theYear + 1), 2099);
            comp.ForEach(c => { c.cropYear--; c.ModelUpdateDate = ""; c.InvalidModel = true; });
            recordCount += comp.Count;

            return recordCount;
        }
        #endregion


        #region Reports 

        /// <summary>
        /// Returns the sorted names of the farm's fields whose PI Total meets the test oper against
        /// val. oper 0 selects values not equal to val, 1 less, 2 at most, 3 equal, 4 at least, 5
        /// greater; any other code selects nothing. Example: oper 4 and val 6 keeps fields with a
        /// total of 6 or more.
        /// </summary>
        public List<string> getSelectedFieldsPI(int oper, double val, int year)
        {
            List<string> vals = new List<string>();
            Guid farmID = SnapPlus.GetData.Data.getFarmID();
            List<SnapPlus.DejaDAL.ModelResultsPI> recs = SnapPlus.GetData.Data.getAllModelResultsPI(farmID);

            // A year before 1981 turns off the year filter, so records of every year are tested.
            if (year >= 1981)
            {
                recs = recs.FindAll(Item => Item.cropYear.Equals(year));
            }

            foreach (SnapPlus.DejaDAL.ModelResultsPI rec in recs)
            {
                Guid fieldID = rec.fieldID;
                SnapPlus.DejaDAL.Fields flds = SnapPlus.GetData.Data.getFieldByID(farmID, fieldID);
                // Records whose field does not resolve are skipped.
                if (flds.ID.Equals(Guid.Empty))
                    continue;
                string name = flds.Name;
                // A field is added at most once, and any one of its records meeting the test is
                // enough; a later record can still add a field that an earlier one did not.
                if (vals.IndexOf(name) < 0)
                {
                    double pi = rec.Total;
                    // Values not above -9999.0 are skipped.
                    if (pi > -9999.0)
                    {
                        if ((oper == 0) && (pi != val))
                            vals.Add(name);
                        else if ((oper == 1) && (pi < val))
                            vals.Add(name);
                        else if ((oper == 2) && (pi <= val))
                            vals.Add(name);
                        else if ((oper == 3) && (pi == val))
                            vals.Add(name);
                        else if ((oper == 4) && (pi >= val))
                            vals.Add(name);
                        else if ((oper == 5) && (pi > val))
                            vals.Add(name);
                    }
                }
            }
            // Names are sorted with the default string comparer.
            vals.Sort();
            return vals;
        }

        /// <summary>
        /// Same selection as getSelectedFieldsPI, applied to the SoilLoss value of the current
        /// farm's R2 results.
        /// </summary>
        public List<string> getSelectedFieldsSoilLoss(int oper, double val, int year)
        {
            List<string> vals = new List<string>();
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            List<SnapPlus.DejaDAL.ModelResultsR2> recs = (SnapPlus.GetData.Data.getAllModelResultsR2(farmID));

            if (year >= 1981)
            {
                recs = recs.FindAll(Item => Item.cropYear.Equals(year));
            }

            foreach (SnapPlus.DejaDAL.ModelResultsR2 rec in recs)
            {
                Guid fieldID = rec.fieldID;
                SnapPlus.DejaDAL.Fields flds = SnapPlus.GetData.Data.getFieldByID(farmID, fieldID);
                if (flds.ID.Equals(Guid.Empty))
                    continue;
                string name = flds.Name;
                if (vals.IndexOf(name) < 0)
                {
                    double soilLoss = rec.SoilLoss;
                    if (soilLoss > -9999.0)
                    {
                        if ((oper == 0) && (soilLoss != val))
                            vals.Add(name);
                        else if ((oper == 1) && (soilLoss < val))
                            vals.Add(name);
                        else if ((oper == 2) && (soilLoss <= val))
                            vals.Add(name);
                        else if ((oper == 3) && (soilLoss == val))
                            vals.Add(name);
                        else if ((oper == 4) && (soilLoss >= val))
                            vals.Add(name);
                        else if ((oper == 5) && (soilLoss > val))
                            vals.Add(name);
                    }
                }
            }
            vals.Sort();
            return vals;
        }

        /// <summary>
        /// Same selection as getSelectedFieldsPI, applied to the ManureFrozen value of the current
        /// farm's PI results.
        /// </summary>
        public List<string> getSelectedFieldsAcutePI(int oper, double val, int year)
        {
            List<string> vals = new List<string>();
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            List<SnapPlus.DejaDAL.ModelResultsPI> recs = SnapPlus.GetData.Data.getAllModelResultsPI(farmID);
            if (year >= 1981)
            {
                recs = recs.FindAll(Item => Item.cropYear.Equals(year));
            }

            foreach (SnapPlus.DejaDAL.ModelResultsPI rec in recs)
            {
                Guid fieldID = rec.fieldID;
                SnapPlus.DejaDAL.Fields flds = SnapPlus.GetData.Data.getFieldByID(farmID, fieldID);
                if (flds.ID.Equals(Guid.Empty))
                    continue;
                string name = flds.Name;
                if (vals.IndexOf(name) < 0)
                {
                    double pi = rec.ManureFrozen;
                    if (pi > -9999.0)
                    {
                        if ((oper == 0) && (pi != val))
                            vals.Add(name);
                        else if ((oper == 1) && (pi < val))
                            vals.Add(name);
                        else if ((oper == 2) && (pi <= val))
                            vals.Add(name);
                        else if ((oper == 3) && (pi == val))
                            vals.Add(name);
                        else if ((oper == 4) && (pi >= val))
                            vals.Add(name);
                        else if ((oper == 5) && (pi > val))
                            vals.Add(name);
                    }
                }
            }
            vals.Sort();
            return vals;
        }

        // Return a list of field names where the previous crop name 
        // is in previousCrops and the crop name is in Crops.
        public List<string> GetPreviousCropAndCrop(List<string> selectedYears
            , List<string> previousCrops
            , List<string> Crops)
        {
            List<string> ret = new List<string>();
            int pYear;
            int cYear;

            // selectedYears must hold at least two entries: the first is the previous year and the
            // second the crop year, and they must be consecutive. An entry that does not parse
            // becomes 0. Example: "2020" and "2021" pass; "2020" and "2022" return an empty list.
            int.TryParse(selectedYears[0], out pYear);
            int.TryParse(selectedYears[1], out cYear);
            if ((pYear + 1) != cYear) return ret;

            // get a list of fields with the previous crop
            List<string> pFields = new List<string>();
            foreach (string pCrop in previousCrops)
            {
                // Crop years are queried across farms, with Guid.Empty as the farm, once per
                // previous crop name.
                List<SnapPlus.DejaDAL.CropYears> fields = SnapPlus.GetData.Data.getCropYears(Guid.Empty, pYear, pCrop);
                foreach (SnapPlus.DejaDAL.CropYears f in fields)
                {
                    SnapPlus.DejaDAL.Fields fName = SnapPlus.GetData.Data.getFieldByID(f.farmID, f.fieldID);
                    if (!fName.ID.Equals(Guid.Empty))
                    {
                        if (pFields.IndexOf(fName.Name) < 0)
                            pFields.Add(fName.Name);
                    }
                }
            }

            // build a list of field where both the previous crop and the crop were met.
            foreach (string Crop in Crops)
            {
                List<SnapPlus.DejaDAL.CropYears> fields = SnapPlus.GetData.Data.getCropYears(Guid.Empty, cYear, Crop);
                foreach (SnapPlus.DejaDAL.CropYears f in fields)
                {
                    SnapPlus.DejaDAL.Fields fName = SnapPlus.GetData.Data.getFieldByID(f.farmID, f.fieldID);
                    if (!fName.ID.Equals(Guid.Empty))
                    {
                        // Fields are matched by name, not ID, so fields sharing a name in
                        // different farms count as one.
                        if ((pFields.IndexOf(fName.Name) >= 0) && (ret.IndexOf(fName.Name) < 0))
                            ret.Add(fName.Name);
                    }
                }
            }
            return ret;
        }

        // Return a set of fields that do or do not have irrigation.
        public List<string> GetFieldsWithIrrigation(List<string> selectedYears, bool equals)
        {
            List<string> ret = new List<string>();
            // getCropYearsIrrigated selects by the equals flag; the years are then kept by
            // comparing CropYear.ToString() with the strings in selectedYears, so those must be
            // plain year numbers.
            List<SnapPlus.DejaDAL.CropYears> allFields = SnapPlus.GetData.Data.getCropYearsIrrigated(Guid.Empty, equals);
            foreach (SnapPlus.DejaDAL.CropYears f in allFields)
            {
                string theYear = f.CropYear.ToString();
                if (selectedYears.IndexOf(theYear) < 0) continue;
                SnapPlus.DejaDAL.Fields theField = SnapPlus.GetData.Data.getFieldByID(f.farmID, f.fieldID);
                if (theField.ID.Equals(Guid.Empty)) continue;
                if (ret.IndexOf(theField.Name) < 0)
                    ret.Add(theField.Name);
            }
            return ret;
        }

        /// <summary>
        /// Returns the names of fields with lime model results matching theValue in any of
        /// selectedYears, each name once, in the order found.
        /// </summary>
        public List<string> GetLimeStatus(List<string> selectedYears, string theValue)
        {
            List<string> ret = new List<string>();

            List<SnapPlus.DejaDAL.ModelResultsLR> allLimeRecs = SnapPlus.GetData.Data.getAllModelResultsLR(Guid.Empty, theValue);
            foreach (SnapPlus.DejaDAL.ModelResultsLR rec in allLimeRecs)
            {
                if (selectedYears.IndexOf(rec.cropYear.ToString()) < 0) continue;
                SnapPlus.DejaDAL.Fields field = SnapPlus.GetData.Data.getFieldByID(rec.farmID, rec.fieldID);
                if (field.ID.Equals(Guid.Empty)) continue;
                if (ret.IndexOf(field.Name) < 0)
                    ret.Add(field.Name);

            }

            return ret;
        }

        /// <summary>
        /// For each entry of selectedYears that parses as a number, asks getModelResultsNM for
        /// results matching NPK, oper and val, and returns the matching field names once each in
        /// the order found; entries that do not parse are skipped.
        /// </summary>
        public List<string> GetOverUnderNPK(List<string> selectedYears, int NPK, int oper, double val)
        {
            List<string> ret = new List<string>();

            foreach (string year in selectedYears)
            {
                int theYear = 0;
                if (!int.TryParse(year, out theYear)) continue;

                List<SnapPlus.DejaDAL.ModelResultsNM> recs = SnapPlus.GetData.Data.getModelResultsNM(theYear, oper, NPK, val);
                foreach (SnapPlus.DejaDAL.ModelResultsNM rec in recs)
                {
                    SnapPlus.DejaDAL.Fields field = SnapPlus.GetData.Data.getFieldByID(rec.farmID, rec.fieldID);
                    if (!field.ID.Equals(Guid.Empty))
                    {
                        if (ret.IndexOf(field.Name) < 0)
                            ret.Add(field.Name);
                    }
                }
            }
            return ret;
        }

        #endregion
    }//end class
}//end namespace
