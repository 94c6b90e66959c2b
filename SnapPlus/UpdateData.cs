/*
 * Keeps the program's in-memory database consistent and saved, and watches process memory so that
 * it can force garbage collection. A single shared instance works on the lists held by
 * DataAccess.Data and reads through GetData.Data. Saves cover every table or one table type, and
 * while the database is read-only they only count the attempt. Deletes check that a record is not
 * in use and remove its child records before removing it, then save. PurgeCropYears drives
 * PurgeFieldRecords, which calls DeleteFromDatabase over and over, so one purge can write many
 * saves. The memory methods share a cached Process and a baseline in OriginalMemory.
 */
namespace SnapPlus
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using SnapPlus.Utility;
    using Dejadal = SnapPlus.DejaDAL;
    using Syslog = SnapPlus.Logging.Syslog;

    public partial class UpdateData : Abstract.AbstractSnapPlus
    {
        /// <summary>
        /// Log source prefix; SaveToDatabase and DeleteFromDatabase declare a local className that
        /// hides this constant inside those methods.
        /// </summary>
        private const string className = "DAL::UpdateData ";
        private const string exceptionHeader = "UpdateData exception: ";
        /// <summary>
        /// Counts save calls made while GetData.Data.IsReadOnly is true. Any save that runs while
        /// writable sets it back to 0, and so does resetSavedToReadOnlyCount.
        /// </summary>
        private int SaveToReadOnlyCount = 0;
        private const String AddToDB = "AddToList()";
        private const String AddToDBL = "AddToList(List<>)";
        /// <summary>
        /// Fetched on first use by getMemoryUsage or doGarbageCollection, then refreshed before
        /// each read so the memory counters are current rather than cached.
        /// </summary>
        private Process myProcess;
        private int _garbageCollectedCount = 0;
        /// <summary>
        /// Number of tables, worked out from the create-all SQL on the first full save; 0 means it
        /// has not been worked out yet.
        /// </summary>
        private int DatabaseTableCount = 0;
        /// <summary>
        /// When true, doGarbageCollection(string, bool) treats every call that reaches 500,000,000
        /// bytes or more as forced.
        /// </summary>
        public bool ThisIsALargeDatabase = false;
        private int saDuplicates;
        private int saAdded;
        private int saOrphans;
        private int modelOrphans;
        private int appsOrphans;
        private string checkedFarm = "";

        /// <summary>
        /// Declare private constructor so we can
        /// only create an instance through the
        /// singleton methodology.
        /// </summary>
        private UpdateData()
        {
        }

        #region singleton

        /// <summary>
        /// Instantiate the single Instance of the class object
        /// </summary>
        private static readonly UpdateData instance = new UpdateData();

        /// <summary>
        /// The only access point to the class; the private constructor stops any other instance,
        /// and the static readonly field is set once when the type initializes.
        /// </summary>
        public static UpdateData Data
        {
            get
            {
                return instance;
            }
        }

        #endregion

        /// <summary>
        /// Lower-case entry point that passes the type to RefreshTable and returns its result
        /// unchanged.
        /// </summary>
        public int refreshTable(Type T)
        {
            return this.RefreshTable(T);
        }

        /// <summary>
        /// Recomputes AlphaNumericName from Name for a chosen set of fields. Both branches change
        /// the shared Fields objects in memory; only commit = true writes the Fields table, and
        /// that write is skipped and counted when the database is read-only.
        /// </summary>
        public void RepairAlphaNumericNames(bool commit)
        {
            List<Dejadal.Fields> fields = null;
            // A version that needs repair rebuilds every field, sorted by name. Otherwise only
            // fields whose current value has a length outside 32..40 are rebuilt; for example, a
            // 36-character value is kept and a 10-character one is recomputed.
            if (GetData.Data.getVersionNeedsRepair())
            {
                fields = DataAccess.Data.FieldsList.OrderBy(o => o.Name).ToList();
            }
            else
            {
                fields = DataAccess.Data.FieldsList.FindAll(f => (f.AlphaNumericName.Length < 32 || f.AlphaNumericName.Length > 40));
            }
            if (commit)
            {
                foreach (Dejadal.Fields fdb in fields)
                {
                    fdb.AlphaNumericName = Utility.Parsers.Data.GetAlphaNumericString(fdb.Name);
                }
                this.SaveToDatabase(typeof(Dejadal.Fields));
            }
            else
            {
                foreach (Dejadal.Fields fdb in fields)
                {
                    fdb.AlphaNumericName = Utility.Parsers.Data.GetAlphaNumericString(fdb.Name);
                }
            }
        }

        #region crop year and field record purging

        /// <summary>
        /// Deletes duplicate cropping year records of all fields.
        /// Keeps the first crop year record and deletes all the others.
        /// </summary>
        /// <returns>count of deleted records</returns>
        public int PurgeCropYears()
        {
            // Adds up the PurgeCropYears(field) result for every field in FieldsList; the total is
            // the sum of PurgeFieldRecords step counters, not a count of rows.
            int deleteCount = 0;
            foreach (Dejadal.Fields f in DataAccess.Data.FieldsList)
            {
                deleteCount += PurgeCropYears(f);
            }
            return deleteCount;
        }

        /// <summary>
        /// Deletes duplicate cropping year records.
        /// Keeps the first crop year record for the specified field and deletes all the others.
        /// </summary>
        /// <returns>count of deleted records</returns>
        public int PurgeCropYears(Dejadal.Fields field) 
        {
            int deleteCount = 0;
            // The crop years are fetched once, before any purging, so the number of repeats per
            // year comes from the state at the start.
            List<Dejadal.CropYears> cropYears = GetData.Data.getCropYears(field.farmID, field.ID);
            int minCp = 0;
            int maxCp = 0;
            GetData.Data.getMinMaxCropYears(field.farmID, field.ID, out minCp, out maxCp);
            string what = "";

            // Walks every year between the field's minimum and maximum crop year. A year that
            // appears n times triggers n - 1 calls to PurgeFieldRecords, and each call cleans up
            // the whole field rather than just that year.
            for (int yr = minCp; yr <= maxCp; yr++)
            {
                List<Dejadal.CropYears> yrs = cropYears.FindAll(y => y.CropYear.Equals(yr));
                for (int i = 1; i < yrs.Count; i++)
                {
                    deleteCount += PurgeFieldRecords(field);
                    // Adds the year once per extra record, so a year stored three times shows up
                    // as "2020,2020," before trimming.
                    what += yr.ToString() + ",";
                }
            }
            if (deleteCount > 0)
            {
                // Example: one repeated 2020 and a PurgeFieldRecords result of 8 logs "2020 and 8
                // related records." at Warning level.
                what = what.TrimEnd(',') + " and " + deleteCount.ToString() + " related records.";
                Syslog.Log.WriteEntry(field.Name + " purged crop years: " + what, "PurgeCropYears()", Syslog.Log.Warning);
            }
            return deleteCount;
        }

        #endregion

        #region garbage collection

        /// <summary>
        /// Memory baseline in bytes used by doGarbageCollection; -1 (or anything below 10) means
        /// there is no baseline yet, and it is set back to -1 while the database is inactive.
        /// </summary>
        public long OriginalMemory
        {
            get { return _originalMemory; }
            set { _originalMemory = value; }
        }
        private long _originalMemory = -1; 

        /// <summary>
        /// Number of forced collection passes run by doGarbageCollection(string, bool); it is never
        /// reset here.
        /// </summary>
        public int GarbageCollectedCount
        {
            get { return _garbageCollectedCount; }
            set { _garbageCollectedCount = value; }
        }

        /// <summary>
        /// get current memory allocations
        /// </summary>
        /// <param name="format">string format to apply to string building</param>
        /// <returns>description of memory allocation</returns>
        public string getMemoryUsage(string format, out long memory)
        {
            // Builds a multi-line report of process priority, CPU times and memory sizes, and
            // returns private bytes through memory. With the "###,###,###,###,###" format, a zero
            // value prints as an empty string.
            string s = "";
            memory = 0;
            if (myProcess == null)
            {
                myProcess = Process.GetCurrentProcess();
            }

            try
            {
                if (myProcess != null)
                {
                    // Process values are snapshots, so Refresh is needed before each read to avoid
                    // stale numbers.
                    myProcess.Refresh();
                    memory = myProcess.PrivateMemorySize64;

                    s += "process: " + myProcess.ToString() + "\r\n";
                    s += "\t\tbase priority: \t" + myProcess.BasePriority.ToString(format) + "\r\n";
                    s += "\tpriority class: \t" + myProcess.PriorityClass.ToString() + "\r\n";
                    s += "\tprivileged processor time: \t" + myProcess.PrivilegedProcessorTime.ToString() + "\r\n";
                    s += "\tuser processor time: \t\t" + myProcess.UserProcessorTime.ToString() + "\r\n";
                    s += "\ttotal processor time: \t\t" + myProcess.TotalProcessorTime.ToString() + "\r\n";
                    s += "\tPageableSystemMemorySize64:   " + myProcess.PagedSystemMemorySize64.ToString(format) + "\r\n";
                    s += "\tPagedMemorySize64: \t" + myProcess.PagedMemorySize64.ToString(format) + "\r\n";
                    s += "\tPrivate memory allocated: \t" + myProcess.PrivateMemorySize64.ToString(format) + "\r\n";
                    s += "\tPhysical memory allocated: \t" + myProcess.WorkingSet64.ToString(format) + "\r\n";
                    s += "\tVirtual memory allocated: \t" + myProcess.VirtualMemorySize64.ToString(format) + "\r\n";
                    s += "\tMax physical memory used: \t" + myProcess.PeakWorkingSet64.ToString(format) + "\r\n";
                    s += "\tMax virt. memory used: \t" + myProcess.PeakVirtualMemorySize64.ToString(format) + "\r\n";
                    s += "\tMax virt. memory in paging file: " + myProcess.PeakPagedMemorySize64.ToString(format) + "\r\n";
                }
            }
            catch (Exception e)
            {
                // The exception text goes in front of whatever part of the report was built before
                // the failure. memory keeps the private-bytes value if that read had already
                // succeeded, and 0 otherwise.
                s = e.Message + "\r\n" + s;
            }

            return s;
        }

        /// <summary>
        /// Decides whether to run collection passes and returns the bytes freed, which can be
        /// negative if usage grew. It returns 0 at once when the database is inactive or private
        /// memory is under 500,000,000 bytes.
        /// </summary>
        public long doGarbageCollection(string moduleName, Boolean forceGC)
        {
            long memoryCleared = 0;
            if (!GetData.Data.isDatabaseActive())
            {
                this.OriginalMemory = -1;
                return memoryCleared;
            }
            String memDetail = "";
            String format = "###,###,###,###,###";
            if (myProcess == null)
            {
                myProcess = Process.GetCurrentProcess();
            }
            else
            {
                myProcess.Refresh();
            }

            long memory = 0;
            memDetail = getMemoryUsage(format, out memory);
            if (memory < 500000000)
            {
                return memoryCleared;
            }

            // Unless forced, usage from 500,000,000 up to but not including 1,250,000,000 only
            // logs, and only above 1,000,000,000, with no collection.
            if (ThisIsALargeDatabase)
            {
                forceGC = true;
            }
            if (forceGC == false && memory < 1250000000)
            {
                if (memory > 1000000000)
                {
                    string s = "Memory used " + memory.ToString(format);
                    Syslog.Log.WriteEntry(s, moduleName, Syslog.Log.Info);
                    Syslog.Log.WriteEntry(memDetail, moduleName, 2, Syslog.Log.Info);
                }
                return memoryCleared;
            }

            try
            {
                long memAfter = memory;
                // With no baseline, the current usage becomes memBefore, so the ratio d is 0. Past
                // the earlier returns, either forceGC is set or memory is at least 1,250,000,000,
                // which also sets memIsHigh, so collection runs whenever memBefore exceeds 10.
                bool memIsHigh = this.OriginalMemory < 10L;
                long memBefore = this.OriginalMemory;
                if (memIsHigh)
                {
                    memBefore = memory;
                }
                if (memBefore > 10)
                {
                    // Relative change from the baseline; for example, a baseline of 900,000,000
                    // and a current 1,300,000,000 give d of about 0.44.
                    double d = Math.Abs(memory - memBefore) / (double)memBefore;
                    if (memory > 1000000000)
                    {
                        memIsHigh = true;
                    }

                    if (d > 0.33 || memIsHigh || forceGC)
                    {
                        // Three passes normally and ten when forced; each pass sleeps 100 ms, so a
                        // forced run waits at least one second.
                        int i = 3;
                        if (forceGC)
                        {
                            i = 10;
                        }
                        this.doGarbageCollection(moduleName, i);
                        memDetail = getMemoryUsage(format, out memAfter);
                        memoryCleared = memory - memAfter;
                        GarbageCollectedCount++;
                    }
                    if (forceGC == true || memoryCleared > 0)
                    {
                        string msg = "(" + GarbageCollectedCount.ToString() + ") Memory used before " + memory.ToString(format) + " and after " + memAfter.ToString(format);
                        // A module name of the form "A;B" also writes an Error-level entry built
                        // from both parts, besides the usual Warning and Info entries.
                        string[] mNames = moduleName.Split(';');
                        if (mNames.Length > 1)
                        {
                            Syslog.Log.WriteEntry(mNames[1], mNames[0] + ": " + msg, Syslog.Log.Error);
                        }
                        if (String.IsNullOrWhiteSpace(memDetail))
                        {
                            memDetail = getMemoryUsage(format, out memAfter);
                        }
                        Syslog.Log.WriteEntry(msg, moduleName, 2, Syslog.Log.Warning);
                        Syslog.Log.WriteEntry(memDetail, moduleName, 2, Syslog.Log.Info);
                    }
                }
                // The baseline becomes the larger of before and after. It can only rise between
                // calls unless the database goes inactive or OriginalMemory is set from outside.
                this.OriginalMemory = Math.Max(memBefore, memAfter);
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "doGarbageCollection(" + moduleName + ")", Syslog.Log.Error);
            }
            return memoryCleared;
        }

        /// <summary>
        /// Runs the given number of full collections, each one waiting for pending finalizers, so
        /// objects freed by finalizers are reclaimed on the next pass. Returns false after logging
        /// if any call throws; zero or negative iterations returns true without collecting.
        /// </summary>
        public bool doGarbageCollection(string moduleName, int iterations)
        {
            try
            {
                for (int i = 0; i < iterations; i++)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    System.Threading.Thread.Sleep(100);
                }
                return true;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "doGarbageCollection(" + moduleName + ")", Syslog.Log.Error);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Read and reset by callers to find out how many saves were skipped because of read-only
        /// mode since the last writable save.
        /// </summary>
        public int getSavedToReadOnlyCount()
        {
            return SaveToReadOnlyCount;
        }

        public void resetSavedToReadOnlyCount()
        {
            SaveToReadOnlyCount = 0;
        }

        /// <summary>
        /// Saves all tables when writable and returns the table count worked out from the
        /// create-all SQL, not a count of rows written. When read-only it returns 0 and only
        /// increments SaveToReadOnlyCount.
        /// </summary>
        public int SaveToDatabase(Boolean saveAllRecs = false)
        {
            string className = "DAL::UpdateData SaveToDatabase()";
            int tableCount = 0;
            if (GetData.Data.IsReadOnly == false)
            {
                // A collection check runs before and after the save, because a full save can
                // sharply raise memory on a large database.
                this.doGarbageCollection(className + "(before)", false);
                List<string> timingTags = new List<string>();
                List<Stopwatch> timings = new List<Stopwatch>();
                // Only the first stopwatch is started; tags and stopwatches pair by index, so the
                // timing loop below reports only the stages that added a tag.
                for (int i = 0; i < 50; i++)
                {
                    timings.Add(new Stopwatch());
                }
                int timingLevel = 0;
                SaveToReadOnlyCount = 0;
                try
                {
                    if (DatabaseTableCount.Equals(0))
                    {
                        string[] sa = new string[] { "CREATE TABLE" };
                        // Counts the pieces left after splitting the upper-cased script on "CREATE
                        // TABLE". For example, "CREATE TABLE A(..); CREATE TABLE B(..);" gives 2,
                        // and any non-empty text before the first statement would count as one
                        // more.
                        string[] ta = SnapPlus.DejaDAL.CreateAllSql.GetCreateAllTablesSql().ToUpper().Split(sa, StringSplitOptions.RemoveEmptyEntries);
                        this.DatabaseTableCount = ta.Length;
                    }
                    tableCount = DatabaseTableCount;

                    timings[timingLevel].Start();
                    DataAccess.Data.Save(false);
                    timings[timingLevel].Stop();
                    timingTags.Add("Save (" + tableCount.ToString() + " tables) ");
                    timingLevel++;
 
                    this.doGarbageCollection(className + "(final)", false);
                }
                catch (Exception ex)
                {
                    string what = "";
                    // Names the last finished stage in the log source; if Save throws before its
                    // tag is added, the name is empty.
                    int i = timingTags.Count - 1;
                    if (i >= 0)
                    {
                        what = timingTags[i];
                    }
                    Syslog.Log.WriteEntry(ex.Message, "Save(typeof(" + what + "))", Syslog.Log.Error);
                }
                try
                {
                    for (int i = 0; i < timingTags.Count; i++)
                    {
                        // Logs each stage's elapsed time at level 3; this runs even when the save
                        // failed, covering whatever stages finished.
                        string tag = DateTimeUtil.getElapsedTimeStr(timings[i]);
                        Syslog.Log.WriteEntry(timingTags[i] + "  --  " + tag, "Save timing", 3);
                    }
                }
                catch (Exception ex)
                {
                    string what = "";
                    int i = timingTags.Count - 1;
                    if (i >= 0)
                    {
                        what = timingTags[i];
                    }
                    Syslog.Log.WriteEntry(ex.Message, "Save(typeof(" + what + "))", Syslog.Log.Error);
                }
            }
            else
            {
                SaveToReadOnlyCount++;
            }
            return tableCount;
        }

        /// <summary>
        /// Saves one table type and returns DataAccess's count. The result is 0 when read-only (the
        /// attempt is counted) or when the save throws, in which case the message and stack trace
        /// are logged.
        /// </summary>
        public int SaveToDatabase(Type dataType)
        {
            string className = "DAL::UpdateData SaveToDatabase";
            int count = 0;
            if (GetData.Data.IsReadOnly == false)
            {
                SaveToReadOnlyCount = 0;
                try
                {
                    count = DataAccess.Data.Save(dataType, false);
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message + ex.StackTrace, className, Syslog.Log.Error);
                }
            }
            else
            {
                SaveToReadOnlyCount++;
            }
            return count;
        }

        /// <summary>
        /// Deletes one record after type-specific checks and child clean-up, then saves all tables.
        /// It returns false for null or a refused delete, and on refusal nothing is deleted or
        /// saved. An exception in the checks is only logged, and the delete still goes ahead.
        /// </summary>
        public Boolean DeleteFromDatabase(Object obj, Boolean save)
        {
            Boolean returnVar = false;
            if (obj == null)
            {
                return returnVar;
            }
            Type t = obj.GetType();

            String className = "DAL::UpdateData DeleteFromDatabase (" + t.ToString() + ") ";
            try
            {
                if (t == typeof(Dejadal.Farms))
                {
                    Dejadal.Farms f = obj as Dejadal.Farms;
                    // A farm cannot be deleted when there are no farms, when it is the only farm
                    // (its ID is then overwritten with that farm's ID) or when it is the active
                    // farm.
                    if (DataAccess.Data.FarmsList.Count <= 0)
                    {
                        Syslog.Log.WriteEntry("Farms count = 0", className, Syslog.Log.Error);
                        return returnVar;
                    }
                    Guid activeFarm = GetData.Data.getFarmID();
                    if (DataAccess.Data.FarmsList.Count.Equals(1))
                    {
                        f.ID = DataAccess.Data.FarmsList[0].ID;
                        Syslog.Log.WriteEntry("Attempting to delete the only farm:" + f.Name, className, Syslog.Log.Warning);
                        return returnVar;
                    }
                    // With no active farm set, the farm of the first nutrient app, then fertilizer
                    // app, then farm plan stands in as the active one; if all three lists are
                    // empty, the active-farm check is skipped.
                    if (activeFarm.Equals(Guid.Empty))
                    {
                        if (DataAccess.Data.NutrientAppsList.Count > 0)
                        {
                            activeFarm = DataAccess.Data.NutrientAppsList[0].farmID;
                        }
                        else if (DataAccess.Data.FertilizerAppsList.Count > 0)
                        {
                            activeFarm = DataAccess.Data.FertilizerAppsList[0].farmID;
                        }
                        else if (DataAccess.Data.FarmPlansList.Count > 0)
                        {
                            activeFarm = DataAccess.Data.FarmPlansList[0].farmID;
                        }
                    }
                    if (!activeFarm.Equals(Guid.Empty))
                    {
                        if (f.ID.Equals(activeFarm))
                        {
                            Syslog.Log.WriteEntry("Attempting to delete the active farm", className, Syslog.Log.Warning);
                            return returnVar;
                        }
                    }
                }
                else if (t == typeof(Dejadal.NutrientNames))
                {
                    Dejadal.NutrientNames nn = obj as Dejadal.NutrientNames;
                    // A non-blank usage description means the nutrient name is still referenced,
                    // so the delete is refused and the users are logged; fertilizer names take the
                    // same path with 1 instead of 0.
                    String names = GetData.Data.getNutrientSourceUse(0, nn.Name, -1);
                    if (!String.IsNullOrWhiteSpace(names))
                    {
                        Syslog.Log.WriteEntry(nn.Name + ": " + names, className, Syslog.Log.Warning);
                        return returnVar;
                    }
                }
                else if (t == typeof(Dejadal.FertilizerNames))
                {
                    Dejadal.FertilizerNames nn = obj as Dejadal.FertilizerNames;
                    String names = GetData.Data.getNutrientSourceUse(1, nn.Name, -1);
                    if (!String.IsNullOrWhiteSpace(names))
                    {
                        Syslog.Log.WriteEntry(nn.Name + ": " + names, className, Syslog.Log.Warning);
                        return returnVar;
                    }
                }
                else if (t == typeof(Dejadal.Fields))
                {
                    // Field children are removed by DeleteFieldRecords before the field row
                    // itself.
                    this.DeleteFieldRecords((Dejadal.Fields)obj);
                }
                else if (t == typeof(Dejadal.NutrientApps))
                {
                    Dejadal.NutrientApps na = obj as Dejadal.NutrientApps;
                    // Removes the daily-log cross references that point at this application so
                    // they are not left behind; lime and fertilizer applications take the same
                    // path.
                    List<Dejadal.NutrientDailyLogXref> nxrefs = GetData.Data.getDailyLogXrefsByAppID(na.farmID, na.ID);
                    if (nxrefs.Count > 0)
                    {
                        DataAccess.Data.Delete(nxrefs);
                    }
                }
                else if (t == typeof(Dejadal.FertilizerApps))
                {
                    Dejadal.FertilizerApps na = obj as Dejadal.FertilizerApps;
                    List<Dejadal.NutrientDailyLogXref> nxrefs = GetData.Data.getDailyLogXrefsByAppID(na.farmID, na.ID);
                    if (nxrefs.Count > 0)
                    {
                        DataAccess.Data.Delete(nxrefs);
                    }
                }
                else if (t == typeof(Dejadal.LimeApps))
                {
                    Dejadal.LimeApps na = obj as Dejadal.LimeApps;
                    List<Dejadal.NutrientDailyLogXref> nxrefs = GetData.Data.getDailyLogXrefsByAppID(na.farmID, na.ID);
                    if (nxrefs.Count > 0)
                    {
                        DataAccess.Data.Delete(nxrefs);
                    }
                }
                else if (t == typeof(Dejadal.mapRestrictions))
                {
                    Dejadal.mapRestrictions map = obj as Dejadal.mapRestrictions;
                    // Map differences whose parentID is this restriction's ID are deleted along
                    // with it.
                    List<Dejadal.mapDifferences> maps = DataAccess.Data.mapDifferencesList.FindAll(f => f.parentID.Equals(map.ID));
                    if (maps.Count > 0)
                    {
                        DataAccess.Data.Delete(maps);
                    }
                }
            }
            catch (Exception ex1)
            {
                Syslog.Log.WriteEntry(ex1.Message, className, Syslog.Log.Error);
                returnVar = false;
            }

            try
            {
                returnVar = DataAccess.Data.Delete(obj);
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, className, Syslog.Log.Error);
                returnVar = false;
            }

            // Runs on every path that was not refused, including when Delete failed, so each call
            // writes all tables.
            DataAccess.Data.Save(false);

            return returnVar;
        }

        /// <summary>
        /// Keeps the first matching record in each group, which p1 = 1 selects, and deletes the
        /// rest: duplicate field rows, cross references, restrictions, plans, crop years repeating an
        /// earlier year together with their model results, and map fields beyond the first together with
        /// their map children. Returns a step counter rather than the number of records deleted.
        /// </summary>
        private int PurgeFieldRecords(Dejadal.Fields obj)
        {
            // p1 is the number of leading records kept in each group. counter rises by 2 for the
            // fixed steps and by 6 for each repeated crop year, so two repeated years return 14.
            int p1 = 1;
            int counter = 0;
            int ccMRCI = 0;

            // Delete duplicate field records first.
            counter++;
            // Rows sharing this field's ID beyond the first are deleted, each through
            // DeleteFromDatabase, which also runs DeleteFieldRecords and a full save.
            List<Dejadal.Fields> fields = DataAccess.Data.FieldsList.FindAll(f => f.ID.Equals(obj.ID));
            for (int fi = p1; fi < fields.Count; fi++)
            {
                DeleteFromDatabase(fields[fi], false);
            }
            DataAccess.Data.Save(typeof(Dejadal.Fields), false);

            // Other fields with the same name, ignoring case: the first keeps its name and each
            // later one gets " [1]" added, so two more "North" rows both become "North [1]". The
            // new names stay in memory until the save at the end.
            fields = DataAccess.Data.FieldsList.FindAll(f => (f.ID.Equals(obj.ID) == false && f.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase)));
            if (fields.Count > 0)
            {
                for (int fi = p1; fi < fields.Count; fi++)
                {
                    Dejadal.Fields f = fields[fi];
                    f.Name += " [" + p1.ToString() + "]";
                }
            }

            List<Dejadal.GroupFieldsXref> gfxrefs = DataAccess.Data.GroupFieldsXrefList.FindAll(f => f.fieldID.Equals(obj.ID));
            for (int i = p1; i < gfxrefs.Count; i++)
            {
                // A group link is deleted only when an earlier entry in the list has the same
                // groupID, so the first link to each group is kept; for groups [G1, G2, G1], only
                // the third is deleted.
                if (!gfxrefs.Take(i).Any(g => g.groupID.Equals(gfxrefs[i].groupID)))
                {
                    continue;
                }
                DeleteFromDatabase(gfxrefs[i], false);
            }
            List<Dejadal.FarmFieldsXref> ffxrefs = DataAccess.Data.FarmFieldsXrefList.FindAll(f => f.fieldID.Equals(obj.ID));
            // Farm links, restrictions and plans keep only the first record for the field,
            // whatever their content.
            for (int i = p1; i < ffxrefs.Count; i++)
            {
                DeleteFromDatabase(ffxrefs[i], false);
            }
            List<Dejadal.FieldRestrictions> frests = DataAccess.Data.FieldRestrictionsList.FindAll(f => f.fieldID.Equals(obj.ID));
            for (int i = p1; i < frests.Count; i++)
            {
                DeleteFromDatabase(frests[i], false);
            }
            List<Dejadal.FieldPlans> fplans = DataAccess.Data.FieldPlansList.FindAll(f => f.fieldID.Equals(obj.ID));
            for (int i = p1; i < fplans.Count; i++)
            {
                DeleteFromDatabase(fplans[i], false);
            }
            // Repeats the group-link pass on a freshly fetched list, after the deletes above.
            List<Dejadal.GroupFieldsXref> gxrefs = DataAccess.Data.GroupFieldsXrefList.FindAll(f => f.fieldID.Equals(obj.ID));
            for (int i = p1; i < gxrefs.Count; i++)
            {
                if (!gxrefs.Take(i).Any(g => g.groupID.Equals(gxrefs[i].groupID)))
                {
                    continue;
                }
                DeleteFromDatabase(gxrefs[i], false);
            }

            counter++;
            List<Dejadal.CropYears> cps = GetData.Data.getCropYears(obj.farmID, obj.ID);
            for (int k = p1; k < cps.Count; k++)
            {
                Dejadal.CropYears cp = cps[k];
                // Only a crop year whose year already appeared earlier in the list is treated as a
                // duplicate; the first record for each year is kept.
                if (!cps.Take(k).Any(c => c.CropYear.Equals(cp.CropYear)))
                {
                    continue;
                }

                counter++;
                // For each of the six model result types, the first result for that year is
                // pointed at the duplicate crop year's ID, and then the whole list for the year is
                // deleted.
                List<Dejadal.ModelResultsCompliance> mrc = GetData.Data.getModelResultsCompliance(obj.farmID, obj.ID, cp.CropYear, cp.CropYear);
                if (mrc.Count > 0)
                {
                    mrc[0].cropYearID = cp.ID;
                }
                ccMRCI += mrc.Count - p1;
                DataAccess.Data.Delete(mrc);

                counter++;
                List<Dejadal.ModelResultsLR> mrlr = GetData.Data.getModelResultsLR(obj.farmID, obj.ID, cp.CropYear, cp.CropYear);
                if (mrlr.Count > 0)
                {
                    mrlr[0].cropYearID = cp.ID;
                }
                ccMRCI += mrlr.Count - p1;
                DataAccess.Data.Delete(mrlr);

                counter++;
                List<Dejadal.ModelResultsNM> mrnm = GetData.Data.getModelResultsNM(obj.farmID, obj.ID, cp.CropYear, cp.CropYear);
                ccMRCI += mrnm.Count - p1;
                if (mrnm.Count > 0)
                {
                    mrnm[0].cropYearID = cp.ID;
                }
                DataAccess.Data.Delete(mrnm);

                counter++;
                List<Dejadal.ModelResultsPI> mrpi = GetData.Data.getModelResultsPI(obj.farmID, obj.ID, cp.CropYear, cp.CropYear);
                ccMRCI += mrpi.Count - p1;
                if (mrpi.Count > 0)
                {
                    mrpi[0].cropYearID = cp.ID;
                }
                DataAccess.Data.Delete(mrpi);

                counter++;
                List<Dejadal.ModelResultsR2> mrr2 = GetData.Data.getModelResultsR2(obj.farmID, obj.ID, cp.CropYear, cp.CropYear);
                ccMRCI += mrr2.Count - p1;
                if (mrr2.Count > 0)
                {
                    mrr2[0].cropYearID = cp.ID;
                }
                DataAccess.Data.Delete(mrr2);

                counter++;
                List<Dejadal.ModelResultsR2PTrade> mrr2p = GetData.Data.getModelResultsR2PTrade(obj.farmID, obj.ID, cp.CropYear, cp.CropYear);
                ccMRCI += mrr2p.Count - p1;
                if (mrr2p.Count > 0)
                {
                    mrr2p[0].cropYearID = cp.ID;
                }
                DataAccess.Data.Delete(mrr2p);

                // Goes through the singleton's DeleteFromDatabase, so each duplicate crop year
                // also triggers a full save.
                Data.DeleteFromDatabase(cp, false);
            }

            // Map fields beyond the first are deleted after their differences, soils, sample
            // points, spreadable acres and restrictions, which are matched on the map field's ID.
            List<Dejadal.mapFields> maps = DataAccess.Data.mapFieldsList.FindAll(f => f.fieldID.Equals(obj.ID));
            for (int mi = p1; mi < maps.Count; mi++)
            {
                Dejadal.mapFields map = maps[mi];
                List<Dejadal.mapDifferences> mDiffs = GetData.Data.getMapDifferences(map.ID);
                DataAccess.Data.Delete(mDiffs);

                List<Dejadal.mapFieldSoils> mFSss = DataAccess.Data.mapFieldSoilsList.FindAll(f => f.fieldID.Equals(map.ID));
                DataAccess.Data.Delete(mFSss);

                List<Dejadal.mapSoilSamplePoints> mSSPs = DataAccess.Data.mapSoilSamplePointsList.FindAll(f => f.fieldID.Equals(map.ID));
                DataAccess.Data.Delete(mSSPs);

                List<Dejadal.mapSpreadableAcres> mSAs = DataAccess.Data.mapSpreadableAcresList.FindAll(f => f.mapID.Equals(map.ID));
                DataAccess.Data.Delete(mSAs);

                List<Dejadal.mapRestrictions> mRs = DataAccess.Data.mapRestrictionsList.FindAll(f => f.fieldID.Equals(map.ID));
                DataAccess.Data.Delete(mRs);

                this.DeleteFromDatabase(map, false);
            }
            // Writes the renames and any deletes made directly through DataAccess above, which no
            // save in DeleteFromDatabase has yet written.
            DataAccess.Data.Save(false);
            return counter;
        }
    }
}
