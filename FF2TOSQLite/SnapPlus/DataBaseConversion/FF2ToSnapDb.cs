/*
 * Shared state and helper routines for a conversion job that writes farm data into a SnapPlus
 * database, with one instance shared by every caller. Init must run first: it resets the per-run
 * result, the overwrite flag and the county list, opens the lookup database and fills the crop and
 * county lists. During the run, BumpTimeLabel advances the progress counters and pushes them to
 * the optional callback. The GUID, crop-year and date helpers turn unusable input into a fallback
 * value and log it. The getV2_ readers load whole tables from the V2 connection into lists, which
 * the name lookups then search in memory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using BasicDAL;
using SnapPlus.BasicDAL;
using SnapPlus.SnapPlusV1DAL;

using static SnapPlus.Logging.Syslog;
using GetLookup = SnapPlus.GetLookup;
using System.Windows.Forms;
using SnapPlus.Abstract;

namespace SnapPlus.DataBaseConversion
{
    public sealed partial class FF2ToSnapDb : AbstractSnapPlus
    {
        /// <summary>
        /// Optional progress listener. BumpTimeLabel passes it the progress value, maximum,
        /// elapsed-time text, current file, file count and total farms; when it is null the call is
        /// skipped.
        /// </summary>
        public ProgressCallbackType callback;
        /// <summary>
        /// Null until Init runs. Each Init replaces it with a fresh list of three lowercase county
        /// names, so any comparison against it must allow for case.
        /// </summary>
        private List<string> SoilUpdateCounties;
        /// <summary>
        /// Created eagerly and never replaced. With the private constructor below, every caller
        /// shares these lists and counters, and values persist between runs except for what Init
        /// resets.
        /// </summary>
        private static FF2ToSnapDb instance = new FF2ToSnapDb();
        public static FF2ToSnapDb Data
        {
            get
            {
                return instance;
            }
        }
        /// <summary>
        /// Init replaces this with a new object, so a result read before a later Init call is not
        /// updated by that run.
        /// </summary>
        public FF2ToSnapDbResult Result = new FF2ToSnapDbResult();
        /// <summary>
        /// Passed as the level argument to every Log.WriteEntry call in this class.
        /// </summary>
        public int LogVerbosity = 2;

        // List of errors
        private List<string> m_ErrorLog = new List<string>();

        // List of verbose debugging output
        private List<string> m_DebugOutput = new List<string>();

        // Elapsed time
        private string m_ElapsedTime = "";

        // ProgressValue
        private int m_ProgressValue = 0;

        // ProgressMax
        private int m_ProgressMax = 0;

        // Current Farm
        private string m_CurrentFarm = "";

        // Current ProgressCount
        private string m_ProgressCount = "";

        // CurrentFile
        private string CurrentFile = "";

        // Define the Final Database version and build date - for V2 Land
        private string DatabaseVersion = "2.0.0";
        private string DatabaseBuild = "2012-04-14 10:00:00";

        // Overwrite the farms without prompting
        private int OverwriteAll { get; set; }

        // QED Lists
        private FF2TOSQLite.XRef.get_FieldSummary TheSummary = new FF2TOSQLite.XRef.get_FieldSummary();

        private List<string> MultiFarmName = new List<string>();
        private List<int> MultiFarmCount = new List<int>();

        private List<string> countyNames = new List<string>();
        private List<string> countyFips = new List<string>();
        private List<string> cropNames = new List<string>();
        private List<string> badCropNames = new List<string>();

        // guids to be duplicated
        private List<string> snapClientIDs = new List<string>();
        private List<string> snapFarmIDs = new List<string>();
        private List<string> snapFieldIDs = new List<string>();
        private List<string> snapContactIDs = new List<string>();

        /// <summary>
        /// replaceGuid finds an ID's index in one list and returns the entry at that same index in
        /// the other. Any pair of lists passed to it together must stay in step, one entry per ID.
        /// </summary>
        private List<string> V2clientIDs = new List<string>();
        private List<string> V2farmIDs = new List<string>();
        private List<string> V2fieldIDs = new List<string>();
        private List<string> V2contactIDs = new List<string>();

        // FF1 DataSets
        private List<FertilizerNames> FertilizerNameList = new List<FertilizerNames>();
        /// <summary>
        /// Searched by getFertilizerSourceByName and getIndexOfFertilizerSource, so it must be
        /// filled before either is called; an empty list makes both report no match.
        /// </summary>
        private List<FertilizerSources> FertilizerSourceList = new List<FertilizerSources>();
        private List<FertilizerApps> FertilizerAppList = new List<FertilizerApps>();
        private List<NutrientNames> NutrientNameList = new List<NutrientNames>();
        private List<NutrientSources> NutrientSourceList = new List<NutrientSources>();
        private List<NutrientApps> NutrientAppList = new List<NutrientApps>();
        private List<LimeNames> LimeNameList = new List<LimeNames>();
        private List<LimeSources> LimeSourceList = new List<LimeSources>();
        private List<Rotations> RotationsNameList = new List<Rotations>();
        private List<SoilTests> SoilTestList = new List<SoilTests>();
        private List<SoilTestSamples> SoilTestSamplesList = new List<SoilTestSamples>();
        private List<CropYears> CropYearList = new List<CropYears>();
        private List<Fields> FieldList = new List<Fields>();
        private List<SnapFields> FieldListFF2 = new List<SnapFields>();
        private List<Farms> FarmsList = new List<Farms>();

        /// <summary>
        /// Default path only; Init overwrites it with its argument.
        /// </summary>
        private string SourceXmlDataTable = Utility.Paths.SnapPlusLookupDBFile;
        private string FF2_DataSource = "";
        /// <summary>
        /// Connection string for every getV2_ reader below; while it is empty, each of those
        /// readers gets an empty string.
        /// </summary>
        private string V2_DataSource = "";
        private string XML_DataSource = "";

        /// <summary>
        /// Private, so the only instance is the one exposed through Data.
        /// </summary>
        private FF2ToSnapDb()
        {
        }
        /// <summary>
        /// Returns false if the file does not exist (message inserted at the head of ErrorLog) or
        /// if the lookup library throws (message appended). In both cases the crop and county lists
        /// keep whatever they held before. The reset steps at the top run whether or not the file
        /// exists.
        /// </summary>
        public bool Init(string xmlDatabaseFile)
        {
            SourceXmlDataTable = xmlDatabaseFile;
            string Method = "Init()";
            bool mySuccess = false;
            // Reset on every Init so a value set during an earlier run does not carry over.
            OverwriteAll = -1;
            Result = new FF2ToSnapDbResult();
            SoilUpdateCounties = new List<string>();
            SoilUpdateCounties.Add("crawford");
            SoilUpdateCounties.Add("jackson");
            SoilUpdateCounties.Add("vernon");

            if (File.Exists(SourceXmlDataTable))
            {
                // Timeout is in seconds. In this method the string is used only in the failure
                // message below.
                XML_DataSource = "DATA SOURCE=" + SourceXmlDataTable + ";Connection Timeout=60;";

                try
                {
                    // Initialize the Data Access Library
                    SnapPlus.LookupDataAccess.Data.Init(SourceXmlDataTable);
                }
                catch (Exception exc)
                {
                    string dummy = Method + "-" + XML_DataSource + ": " + exc.Message;
                    ErrorLog.Add("Failure : " + dummy);
                    Log.WriteEntry(dummy, LogVerbosity, Log.Error);
                    return false;
                }

                // Reached only after the lookup library initialised without throwing.
                cropNames = GetLookup.Data.fillR2CropList();
                countyNames = GetLookup.Data.fillCountyNamesList();
                countyFips = GetLookup.Data.fillCountyFipsList();
                mySuccess = true;
            }
            else
            {
                string dummy = "Program data database not found in: " + this.SourceXmlDataTable;
                Log.WriteEntry(dummy, LogVerbosity, Log.Error);
                // Inserted at index 0 so this message comes before any entries left from earlier
                // calls.
                ErrorLog.Insert(0, Method + " - " + dummy);
                mySuccess = false;
            }
            return mySuccess;
        }
        #region "Get Popup, Errors, Time, Progress Variables"

        /// <summary>
        /// The setter swaps in a different list object, so a reference taken earlier no longer sees
        /// new entries.
        /// </summary>
        public List<string> ErrorLog
        {
            get
            {
                return m_ErrorLog;
            }
            set
            {
                m_ErrorLog = value;
            }
        }

        public List<string> DebugOutput
        {
            get
            {
                return m_DebugOutput;
            }
            set
            {
                m_DebugOutput = value;
            }
        }

        public string ElapsedTime
        {
            get
            {
                return m_ElapsedTime;
            }
            set
            {
                m_ElapsedTime = value;
            }
        }

        /// <summary>
        /// BumpTimeLabel increments this by one per call and holds it at ProgressMax.
        /// </summary>
        public int ProgressValue
        {
            get
            {
                return m_ProgressValue;
            }

            set
            {
                m_ProgressValue = value;
            }
        }

        public int ProgressMax
        {
            get
            {
                return m_ProgressMax;
            }

            set
            {
                m_ProgressMax = value;
            }
        }

        public string CurrentFarm
        {
            get
            {
                return m_CurrentFarm;
            }

            set
            {
                m_CurrentFarm = value;
            }
        }

        public string ProgressCount
        {
            get
            {
                return m_ProgressCount;
            }

            set
            {
                m_ProgressCount = value;
            }
        }

        // CurrentFile
        private string CurrentFileName
        {
            get
            {
                return System.IO.Path.GetFileNameWithoutExtension(CurrentFile);
            }
        }

        #endregion

        #region "Commonly used methods"

        public void ClearDebugOutput()
        {
            if (DebugOutput != null)
            {
                DebugOutput.Clear();
            }
        }

        /// <summary>
        /// No range check is applied; the value is stored as given.
        /// </summary>
        public void SetDebugLevel(int theLevel)
        {
            // Range 0 - 5
            DebugLevel = theLevel;
        }

        public void ClearErrors()
        {
            if (ErrorLog != null)
            {
                ErrorLog.Clear();
            }
        }

        /// <summary>
        /// Returns a copy, so clearing the log afterwards does not empty the list handed back to
        /// the caller.
        /// </summary>
        public List<string> getErrorLog(bool clearErrors)
        {
            List<string> theErrors = new List<string>();
            foreach (string m in ErrorLog)
            {
                theErrors.Add(m);
            }
            if (clearErrors) ClearErrors();
            return theErrors;
        }

        #endregion

        #region "common timer and validation routines"

        /// <summary>
        /// Always returns true. The else branch also pulls a ProgressValue already above
        /// ProgressMax back down to the maximum, so the callback never sees a value past the end.
        /// </summary>
        private bool BumpTimeLabel(Stopwatch sw)
        {
            // Milliseconds / 10 gives hundredths, e.g. 1 h 2 min 3 s 456 ms formats as
            // "01:02:03.45". Hours excludes whole days, so a run longer than 24 hours wraps.
            string cTime = string.Format("{0:00}:{1:00}:{2:00}.{3:00}", sw.Elapsed.Hours, sw.Elapsed.Minutes, sw.Elapsed.Seconds, sw.Elapsed.Milliseconds / 10);
            ElapsedTime = "Time: " + cTime;
            if (ProgressValue < ProgressMax)
            {
                ProgressValue = ProgressValue + 1;
            }
            else
            {
                ProgressValue = ProgressMax;
            }
            callback?.Invoke(ProgressValue, ProgressMax, ElapsedTime, CurrentFile, FF2_FileCount, TotalFarms);
            return true;
        }

        /// <summary>
        /// new Guid() gives the empty GUID. The replace and verify helpers return this string for
        /// any ID they cannot use.
        /// </summary>
        private static string defaultGUID = new Guid().ToString();

        private int TotalFarms;

        // count things for the summary window
        private int FF2_FileCount = 0;
        private int FF2_FarmCount = 0;
        private int FF2_FieldCount = 0;

        private int V2_FileCount = 0;
        private int V2_FarmCount = 0;
        private int V2_FieldCount = 0;

        /// <summary>
        /// myID must not be null, since it is trimmed first. Matching is exact and case-sensitive
        /// on the trimmed value. Example: theIDs ["A1","B2"], theGUIDs ["g1","g2"], myID " B2 "
        /// trims to "B2", idx is 1, and "g2" is returned. An ID containing "{000-000}" or not found
        /// in theIDs is logged and becomes defaultGUID.
        /// </summary>
        private string replaceGuid(string module, string identifier, string desc, string myID, List<string> theIDs, List<string> theGUIDs)
        {
            myID = myID.Trim();
            if (!myID.Contains("{000-000}"))
            {
                int idx = theIDs.IndexOf(myID);
                if (idx >= 0)
                {
                    myID = theGUIDs[idx];
                }
                else
                {
                    // The logged text concatenates its parts with no separators, so callers put
                    // any spacing inside the parts.
                    string dummy = (module + identifier + desc + myID);
                    Log.WriteEntry(dummy, "FF2ToSQLite:" + module, LogVerbosity, Log.Info);
                    myID = defaultGUID;
                }
            }
            else
            {
                string dummy = (module + identifier + desc + myID);
                Log.WriteEntry(dummy, "FF2ToSQLite:" + module, LogVerbosity, Log.Info);
                myID = defaultGUID;
            }
            return myID;
        }

        /// <summary>
        /// An empty ID or one containing "{000-000}" becomes defaultGUID without logging. An ID
        /// that Guid.TryParse rejects is logged and replaced. An ID that parses is returned trimmed
        /// but otherwise in its original text form, braces or case included.
        /// </summary>
        private string verifyGuid(string module, string identifier, string desc, string myID)
        {
            myID = myID.Trim();
            if (myID.Length == 0 || myID.Contains("{000-000}"))
            {
                myID = defaultGUID;
            }
            else
            {
                try
                {
                    Guid g;
                    if (!Guid.TryParse(myID, out g))
                    {
                        string dummy = (module + identifier + desc + myID);
                        Log.WriteEntry(dummy, "FF2ToSQLite:" + module, LogVerbosity, Log.Info);
                        myID = defaultGUID;
                    }
                }
                catch (Exception)
                {
                    string dummy = (module + identifier + desc + myID);
                    Log.WriteEntry(dummy, "FF2ToSQLite:" + module, LogVerbosity, Log.Info);
                    myID = defaultGUID;
                }
            }
            return myID;
        }

        /// <summary>
        /// Same acceptance rules as the overload above, but it never writes to Log; a rejected ID
        /// is added to ErrorLog as "module: identifier desc id" only when logIt is true.
        /// </summary>
        private string verifyGuid(string module, string identifier, string desc, string myID, bool logIt)
        {
            myID = myID.Trim();
            if (myID.Length == 0 || myID.Contains("{000-000}"))
            {
                myID = defaultGUID;
            }
            else
            {
                try
                {
                    Guid g;
                    if (!Guid.TryParse(myID, out g))
                    {
                        string dummy = (identifier + desc + myID);
                        if (logIt) ErrorLog.Add(module + ": " + dummy);
                        myID = defaultGUID;
                    }
                }
                catch (Exception)
                {
                    string dummy = (identifier + desc + myID);
                    if (logIt) ErrorLog.Add(module + ": " + dummy);
                    myID = defaultGUID;
                }
            }
            return myID;
        }

        /// <summary>
        /// Accepts 1981 through 2999; both bounds are exclusive. Example: 1980 is logged and
        /// returns -1, 1981 is returned unchanged. Callers must treat -1 as invalid.
        /// </summary>
        private int verifyCropYear(string module, string identifier, string desc, int myYear)
        {
            if (myYear <= 1980 || myYear >= 3000)
            {
                string dummy = (module + identifier + desc + myYear.ToString());
                Log.WriteEntry(dummy, "FF2ToSQLite:" + module, LogVerbosity, Log.Info);
                myYear = -1;
            }
            return myYear;
        }

        /// <summary>
        /// Parses with DateTime.Parse under the current culture, so acceptance depends on the
        /// machine's settings. A null or unparsable value is logged and gives false. The assignment
        /// to myDate changes only the local copy.
        /// </summary>
        private bool verifyDate(string module, string identifier, string desc, string myDate)
        {
            try
            {
                DateTime dt = System.DateTime.Parse(myDate);
                return true;
            }
            catch
            {
                string dummy = (module + identifier + desc + myDate);
                Log.WriteEntry(dummy, "FF2ToSQLite:" + module, LogVerbosity, Log.Info);
                myDate = "";
            }
            return false;
        }

        /// <summary>
        /// Changes only the first character, e.g. "sOY" becomes "SOY"; null and empty both give an
        /// empty string.
        /// </summary>
        private static string UppercaseFirst(string s)
        {
            // Check for empty string.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            // Return char and concat substring.
            return char.ToUpper(s[0]) + s.Substring(1);
        }

        /// <summary>
        /// theString must not be null. Example: "corn_silage - wheat" becomes "Corn silage -
        /// wheat", then "Corn silage-wheat" after the hyphen passes. Word capitalising gives "Corn
        /// Silage-wheat", and hyphen capitalising gives "Corn Silage-Wheat". Only first letters are
        /// raised; other letters keep their case.
        /// </summary>
        public string Wordify(string theString)
        {
            theString = UppercaseFirst(theString.Trim());
            // replace systematic dividers
            theString = theString.Replace("_", " ");
            // Longest pattern first: each pass removes up to three spaces beside a hyphen, and the
            // shorter passes that follow strip what remains.
            theString = theString.Replace("   -", "-");
            theString = theString.Replace("-   ", "-");
            theString = theString.Replace("  -", "-");
            theString = theString.Replace("-  ", "-");
            theString = theString.Replace(" -", "-");
            theString = theString.Replace("- ", "-");

            if (theString.Contains(" "))
            {
                // Runs of spaces produce empty pieces, which UppercaseFirst returns as empty, so
                // the original spacing between words is kept.
                string[] words = theString.Split(' ');
                string newWord = "";

                foreach (string w in words)
                {
                    if (newWord.Length > 0) newWord += " ";
                    newWord += UppercaseFirst(w);
                }
                theString = newWord.Trim();
            }

            if (theString.Contains("-"))
            {
                string[] words = theString.Split('-');
                string newWord = "";

                foreach (string w in words)
                {
                    if (newWord.Length > 0) newWord += "-";
                    newWord += UppercaseFirst(w);
                }
                theString = newWord.Trim();
            }
            return theString;
        }

        /// <summary>
        /// Name matching ignores case and the crop year must match exactly. The first match in list
        /// order is returned. With no match, the result is a new object whose ID is the empty GUID,
        /// which callers can test to detect a miss.
        /// </summary>
        public FertilizerSources getFertilizerSourceByName(string name, int cropYear)
        {
            // return FertilizerSources object if a match is found : name is the fertilizer name from some other table
            FertilizerSources item = new FertilizerSources();
            item.ID = new Guid();
            List<FertilizerSources> data = FertilizerSourceList.FindAll(delegate (FertilizerSources Item) { return (Item.fertilizerName.Equals(name, StringComparison.OrdinalIgnoreCase)); });
            data = data.FindAll(delegate (FertilizerSources Item) { return (Item.CropYear.Equals(cropYear)); });
            if (data.Count > 0)
            {
                item = data[0];
            }
            return item;
        }

        public NutrientSources getNutrientSourceByName(string name, int cropYear)
        {
            // return NutrientSources object if a match is found : name is the fertilizer name from some other table
            NutrientSources item = new NutrientSources();
            item.ID = new Guid();
            // Unlike the fertilizer lookup, the name comparison here is case-sensitive.
            List<NutrientSources> data = NutrientSourceList.FindAll(delegate (NutrientSources Item) { return (Item.nutrientName.Equals(name)); });
            data = data.FindAll(delegate (NutrientSources Item) { return (Item.CropYear.Equals(cropYear)); });
            if (data.Count > 0)
            {
                item = data[0];
            }
            return item;
        }

        public LimeSources getLimeSourceByName(string name, int cropYear)
        {
            // return LimeSources object if a match is found : name is the fertilizer name from some other table
            LimeSources item = new LimeSources();
            item.ID = new Guid();
            // Also case-sensitive on the name, then filtered to the exact crop year.
            List<LimeSources> data = LimeSourceList.FindAll(delegate (LimeSources Item) { return (Item.limeName.Equals(name)); });
            data = data.FindAll(delegate (LimeSources Item) { return (Item.CropYear.Equals(cropYear)); });
            if (data.Count > 0)
            {
                item = data[0];
            }
            return item;
        }
        /// <summary>
        /// Every getV2_ reader follows this pattern: open a reader on V2_DataSource, execute it and
        /// dispose it. On any exception it returns an empty list, appends the message to ErrorLog
        /// and writes the message and stack trace to Log. A failure therefore looks like an empty
        /// table to the caller, and only ErrorLog shows the difference.
        /// </summary>
        private List<FertilizerNames> getV2_FertilizerNameList()
        {
            string Method = "getV2_FertilizerNameList";

            List<FertilizerNames> data;
            try
            {
                var objReader = new SnapPlus.BasicDAL.FertilizerNames.Reader(V2_DataSource);
                data = objReader.Execute();
                objReader.Dispose();
            }
            catch (Exception exc)
            {
                data = new List<FertilizerNames>();

                string dummy = (exc.Message);
                ErrorLog.Add("Failure : " + Method + "-" + dummy);
                Log.WriteEntry(dummy + ":" + exc.StackTrace, LogVerbosity, Log.Error);
            }
            return data;
        }

        /// <summary>
        /// Result has the element type of FertilizerSourceList, which getFertilizerSourceByName
        /// searches by name and crop year.
        /// </summary>
        private List<FertilizerSources> getV2_FertilizerSourceList()
        {
            string Method = "getV2_FertilizerSourceList";

            List<FertilizerSources> data;
            try
            {
                var objReader = new SnapPlus.BasicDAL.FertilizerSources.Reader(V2_DataSource);
                data = objReader.Execute();
                objReader.Dispose();
            }
            catch (Exception exc)
            {
                data = new List<FertilizerSources>();

                string dummy = (exc.Message);
                ErrorLog.Add("Failure : " + Method + "-" + dummy);
                Log.WriteEntry(dummy + ":" + exc.StackTrace, LogVerbosity, Log.Error);
            }
            return data;
        }

        private List<FertilizerApps> getV2_FertilizerAppList()
        {
            string Method = "getV2_FertilizerAppList()";

            List<FertilizerApps> data;
            try
            {
                var objReader = new SnapPlus.BasicDAL.FertilizerApps.Reader(V2_DataSource);
                data = objReader.Execute();
                objReader.Dispose();
            }
            catch (Exception exc)
            {
                data = new List<FertilizerApps>();

                string dummy = (exc.Message);
                ErrorLog.Add("Failure : " + Method + "-" + dummy);
                Log.WriteEntry(dummy + ":" + exc.StackTrace, LogVerbosity, Log.Error);
            }
            return data;
        }

        private List<NutrientNames> getV2_NutrientNameList()
        {
            string Method = "getV2_NutrientNameList()";

            List<NutrientNames> data;
            try
            {
                var objReader = new SnapPlus.BasicDAL.NutrientNames.Reader(V2_DataSource);
                data = objReader.Execute();
                objReader.Dispose();
            }
            catch (Exception exc)
            {
                data = new List<NutrientNames>();

                string dummy = (exc.Message);
                ErrorLog.Add("Failure : " + Method + "-" + dummy);
                Log.WriteEntry(dummy + ":" + exc.StackTrace, LogVerbosity, Log.Error);
            }
            return data;
        }

        /// <summary>
        /// Result has the element type of NutrientSourceList, which getNutrientSourceByName
        /// searches by exact name and crop year.
        /// </summary>
        private List<NutrientSources> getV2_NutrientSourceList()
        {
            string Method = "getV2_NutrientSourceList()";

            List<NutrientSources> data;
            try
            {
                var objReader = new SnapPlus.BasicDAL.NutrientSources.Reader(V2_DataSource);
                data = objReader.Execute();
                objReader.Dispose();
            }
            catch (Exception exc)
            {
                data = new List<NutrientSources>();

                string dummy = (exc.Message);
                ErrorLog.Add("Failure : " + Method + "-" + dummy);
                Log.WriteEntry(dummy + ":" + exc.StackTrace, LogVerbosity, Log.Error);
            }
            return data;
        }

        private List<NutrientApps> getV2_NutrientAppList()
        {
            string Method = "getV2_NutrientAppList()";

            List<NutrientApps> data;
            try
            {
                var objReader = new SnapPlus.BasicDAL.NutrientApps.Reader(V2_DataSource);
                data = objReader.Execute();
                objReader.Dispose();
            }
            catch (Exception exc)
            {
                data = new List<NutrientApps>();

                string dummy = (exc.Message);
                ErrorLog.Add("Failure : " + Method + "-" + dummy);
                Log.WriteEntry(dummy + ":" + exc.StackTrace, LogVerbosity, Log.Error);
            }
            return data;
        }

        private List<LimeNames> getV2_LimeNameList()
        {
            string Method = "getV2_LimeNameList()";

            List<LimeNames> data;
            try
            {
                var objReader = new SnapPlus.BasicDAL.LimeNames.Reader(V2_DataSource);
                data = objReader.Execute();
                objReader.Dispose();
            }
            catch (Exception exc)
            {
                data = new List<LimeNames>();

                string dummy = (exc.Message);
                ErrorLog.Add("Failure : " + Method + "-" + dummy);
                Log.WriteEntry(dummy + ":" + exc.StackTrace, LogVerbosity, Log.Error);
            }
            return data;
        }

        /// <summary>
        /// Result has the element type of LimeSourceList, which getLimeSourceByName searches by
        /// exact name and crop year.
        /// </summary>
        private List<LimeSources> getV2_LimeSourceList()
        {
            string Method = "getV2_LimeSourceList()";

            List<LimeSources> data;
            try
            {
                var objReader = new SnapPlus.BasicDAL.LimeSources.Reader(V2_DataSource);
                data = objReader.Execute();
                objReader.Dispose();
            }
            catch (Exception exc)
            {
                data = new List<LimeSources>();

                string dummy = (exc.Message);
                ErrorLog.Add("Failure : " + Method + "-" + dummy);
                Log.WriteEntry(dummy + ":" + exc.StackTrace, LogVerbosity, Log.Error);
            }
            return data;
        }

        private List<Rotations> getV2_RotationsNameList()
        {
            string Method = "getV2_RotationsNameList()";

            List<Rotations> data;
            try
            {
                var objReader = new SnapPlus.BasicDAL.Rotations.Reader(V2_DataSource);
                data = objReader.Execute();
                objReader.Dispose();
            }
            catch (Exception exc)
            {
                data = new List<Rotations>();

                string dummy = (exc.Message);
                ErrorLog.Add("Failure : " + Method + "-" + dummy);
                Log.WriteEntry(dummy + ":" + exc.StackTrace, LogVerbosity, Log.Error);
            }
            return data;
        }

        /// <summary>
        /// Result has the element type of CropYearList; a connection failure yields an empty list
        /// rather than an exception.
        /// </summary>
        private List<CropYears> getV2_CropYearList()
        {
            string Method = "getV2_CropYearList()";

            List<CropYears> data;
            try
            {
                var objReader = new SnapPlus.BasicDAL.CropYears.Reader(V2_DataSource);
                data = objReader.Execute();
                objReader.Dispose();
            }
            catch (Exception exc)
            {
                data = new List<CropYears>();

                string dummy = (exc.Message);
                ErrorLog.Add("Failure : " + Method + "-" + dummy);
                Log.WriteEntry(dummy + ":" + exc.StackTrace, LogVerbosity, Log.Error);
            }
            return data;
        }

        private List<SoilTests> getV2_SoilTestList()
        {
            string Method = "getV2_SoilTestList()";

            List<SoilTests> data;
            try
            {
                var objReader = new SnapPlus.BasicDAL.SoilTests.Reader(V2_DataSource);
                data = objReader.Execute();
                objReader.Dispose();
            }
            catch (Exception exc)
            {
                data = new List<SoilTests>();

                string dummy = (exc.Message);
                ErrorLog.Add("Failure : " + Method + "-" + dummy);
                Log.WriteEntry(dummy + ":" + exc.StackTrace, LogVerbosity, Log.Error);
            }
            return data;
        }

        /// <summary>
        /// A failure here returns an empty list, so a read error in this table alone cannot stop
        /// the caller.
        /// </summary>
        private List<SoilTestSamples> getV2_SoilTestSamplesList()
        {
            string Method = "getV2_SoilTestSamplesList()";

            List<SoilTestSamples> data;
            try
            {
                var objReader = new SnapPlus.BasicDAL.SoilTestSamples.Reader(V2_DataSource);
                data = objReader.Execute();
                objReader.Dispose();
            }
            catch (Exception exc)
            {
                data = new List<SoilTestSamples>();

                string dummy = (exc.Message);
                ErrorLog.Add("Failure : " + Method + "-" + dummy);
                Log.WriteEntry(dummy + ":" + exc.StackTrace, LogVerbosity, Log.Error);
            }
            return data;
        }

        /// <summary>
        /// The getIndexOf lookups return the index of the first exact, case-sensitive name match,
        /// or -1 if there is none. They do not filter by crop year, so the first entry for a name
        /// wins across all years.
        /// </summary>
        private int getIndexOfFertilizerName(string name)
        {
            return FertilizerNameList.FindIndex(delegate (FertilizerNames Source) { return (Source.Name.Equals(name)); });
        }

        private int getIndexOfFertilizerSource(string name)
        {
            return FertilizerSourceList.FindIndex(delegate (FertilizerSources Source) { return (Source.fertilizerName.Equals(name)); });
        }

        private int getIndexOfNutrientName(string name)
        {
            return NutrientNameList.FindIndex(delegate (NutrientNames Source) { return (Source.Name.Equals(name)); });
        }

        private int getIndexOfNutrientSource(string name)
        {
            return NutrientSourceList.FindIndex(delegate (NutrientSources Source) { return (Source.nutrientName.Equals(name)); });
        }

        private int getIndexOfLimeName(string name)
        {
            return LimeNameList.FindIndex(delegate (LimeNames Source) { return (Source.Name.Equals(name)); });
        }

        /// <summary>
        /// Same first-match rule as the others; -1 means the name is not in LimeSourceList.
        /// </summary>
        private int getIndexOfLimeSource(string name)
        {
            return LimeSourceList.FindIndex(delegate (LimeSources Source) { return (Source.limeName.Equals(name)); });
        }
        #endregion
    }
}
