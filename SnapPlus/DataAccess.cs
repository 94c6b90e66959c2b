using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Threading;
using SnapPlus.Logging;
using System.IO;
using System.Reflection;
using DejaVu.Collections.Generic;
using System.Data.SQLite;
using Dapper;
using System.Runtime.Caching;



namespace SnapPlus
{
    /// <summary>
    /// The SnapPlus data layer
    /// </summary>
    /// <remarks>
    /// Singleton implementation
    /// <para>See http://msdn.microsoft.com/en-us/library/ff650316.aspx </para>
    /// </remarks>
    public sealed class DataAccess
    {

        /// <summary>
        /// Passed as the level argument when Init logs a missing database file.
        /// </summary>
        public int DebugLevel = 0;
        /// <summary>
        /// Set by Init after a successful first load and cleared by Close. While false, Save,
        /// Save(Type) and SaveObj return 0 without touching the file, and Init reloads instead of
        /// just reporting the type count.
        /// </summary>
        public bool IsActive;
        public Dictionary<Guid, string> DeleteSQL;
        /// <summary>
        /// Queued delete statements for each record type, keyed by record ID. Because the key is
        /// the Guid, queuing the same record twice keeps only the latest statement. Deleteold fills
        /// it. saveDeletes and saveData run the statements, and every successful save clears the
        /// entry for its type.
        /// </summary>
        public Dictionary<Type, Dictionary<Guid, string>> DeleteID = new Dictionary<Type, Dictionary<Guid, string>>();

        private string dbFile = "";
        public class TableColumnInfo
        {
            public string name { get; set; }
            public string type { get; set; }
            public TableColumnInfo() { }
        }

        public class tablecolumn
        {
            public string name { get; set; }
            public string type { get; set; }
            public tablecolumn() { }
        }

        // Create a single static instance.
        private static readonly DataAccess instance = new DataAccess();

        // Use a private constructor so no other instances can be created.
        private DataAccess() { }

        ~DataAccess()
        {
            // Do nothing
        }

        /// <summary>
        /// The one shared instance, created by the static readonly field when the class is first
        /// used. The private constructor stops any other instance from being made.
        /// </summary>
        public static DataAccess Data
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// The number of records in the database
        /// </summary>
        public int Count
        {
            // Adds up the record counts of every registered type by reading UndoRedoList<T>.Count
            // through reflection, because the lookup holds the lists as untyped objects. A type
            // whose entry is null, as after Close or a failed load, makes GetValue throw, so this
            // is meant to be read only while a database is loaded.
            get
            {
                int count = 0;
                foreach (Type type in DejaDAL.Data.Types)
                {
                    IEnumerable list = (IEnumerable)DejaDAL.DataList.GetList.Lookup[type];

                    PropertyInfo pinfo = typeof(UndoRedoList<>).MakeGenericType(new Type[] { type }).GetProperty("Count");
                    count += (int)pinfo.GetValue(list, null);
                }
                return count;
            }
        }


        /// <summary>
        /// event for tracking database save progress
        /// </summary>
        public event EventHandler<DataAccessEventArgs> SaveEvent;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        public void OnSaveEvent(DataAccessEventArgs e)
        {
            EventHandler<DataAccessEventArgs> handler = SaveEvent;
            if (handler != null)
            {
                handler( this, e );
            }
        }



        /// <summary>
        /// Empty until Init is called and set back to empty by Close.
        /// </summary>
        public string DBFile
        {
            get { return dbFile; }
        }
        /// <summary>
        /// Connection string built from the current file path on every read, with a 60 second
        /// timeout and SQLite foreign key enforcement switched off. Because it reads dbFile each
        /// time, it follows any later Init or Close.
        /// </summary>
        private string dbDataSource { get => "DATA SOURCE=" + dbFile + ";Connection Timeout=60;foreign keys=false;"; }
        private string dbDataSourceForeignKeysOff { get => "DATA SOURCE=" + dbFile + ";Connection Timeout=60;foreign keys=false;"; }
        public string DataSource { get => dbDataSource; }
        public string DataSourceForeignKeysOff { get => dbDataSourceForeignKeysOff; }



        /// <summary>
        /// if database file has no extension add .snapDb
        /// CreateTheDatabaseTables
        /// return true = created, false failed
        /// </summary>
        /// <param name="databaseFile"></param>
        /// <returns></returns>
        public bool Create(string databaseFile)
        {
            // A name with no extension gets one, so "farm" becomes "farm.snapDb", while "farm.db"
            // is left as it is. Only the file is created. dbFile and IsActive are not changed, so
            // Init must still be called to use it.
            if (string.IsNullOrWhiteSpace(System.IO.Path.GetExtension(databaseFile)))
            {
                databaseFile = databaseFile + ".snapDb";
            }

            int ret = DejaDAL.CreateAllSql.CreateTheDatabaseTables(databaseFile);

            // CreateTheDatabaseTables reports failure with a negative value. Zero or more counts
            // as success.
            if (ret >= 0)
            {
                Syslog.Log.WriteEntry("Created SnapPlus database " + databaseFile);
                return true;
            }
            else
            {
                Syslog.Log.WriteEntry("Error creating SnapPlus database " + databaseFile);
                return false;
            }
        }
        /// <summary>
        /// Open the database file
        /// Check if File exists 
        /// if exist Refresh
        /// </summary>
        /// <param name="databaseFile"></param>
        /// <returns>number of records</returns>
        public int Init(string databaseFile)
        {
            int ret = 0;
            // The path is stored before the checks, so DBFile and DataSource point at it even when
            // the file is missing or a database is already open.
            dbFile = databaseFile;
            // The first Init on an existing file loads everything and returns the record total, or
            // -1 if any type failed to load. IsActive is set even after a failed load.
            if (IsActive == false && File.Exists(databaseFile))
            {
                ret = Refresh();
                IsActive = true;
            }
            else if (IsActive == true)
            {
                // While already active, nothing is reloaded, and the number of registered types is
                // returned rather than a record count.
                ret = DejaDAL.Data.Types.Count;
            }
            else
            {
                Syslog.Log.WriteEntry("SnapPlus database " + databaseFile + " not found", DebugLevel, Syslog.Log.Warning);
            }
            return ret;
        }
        /// <summary>
        /// get the Data with reader.ExecuteWhere using sql.orderby order
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private IEnumerable getList(Type t)
        {
            // Returns null when the file is missing or anything fails. The caller Refresh(Type)
            // then hits an exception on the null list and reports -1.
            if (!File.Exists(dbFile))
                return null;
            string tstring = Activator.CreateInstance(t).GetType().ToString();
            try
            {
                // Collects every type in the record type's module whose simple name is Reader. The
                // loop below keeps the one nested inside the record type, since a nested type's
                // FullName joins the names with '+', as in "DejaDAL.Fields+Reader".
                Type[] types = t.Module.FindTypes(Module.FilterTypeName, "Reader");
                // look through types for the reader object t.Reader
                Type reader = null;
                foreach (Type type in types)
                {
                    if (type.FullName == t.FullName + "+Reader")
                    {
                        reader = type;
                    }
                }

                // If no nested Reader was found, reader is still null here, and the exception this
                // raises lands in the catch below. The Reader must have a constructor that takes
                // the connection string.
                object obj = Activator.CreateInstance(reader, dbDataSource);
                // The SELECT text comes from the type's SQL helper with its ORDER BY added, so
                // each loaded list comes back in the order that helper defines.
                string sql = DejaDAL.SQL.SQLookup.GetSql.Lookup[t].OrderBy();
                // Calls the Reader's ExecuteWhere(string) by reflection. Its result is used as an
                // UndoRedoList of the record type by the code that stores it.
                return (IEnumerable)reader.GetMethod("ExecuteWhere", new Type[] { typeof( string ) }).Invoke(obj, new object[] { sql } );
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("Problem reading " + tstring + "getList: " +ex.Message, Syslog.Log.Error);
                return null;
            }
        }

        /// <summary>
        /// Refresh the type list
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public int Refresh(Type dataType)
        {
            int ret = 0;  // count of records
            if (File.Exists(dbFile))
            {
                try
                {
                    // Replaces the stored list for the type with a new one read from the file, so
                    // any unsaved in-memory edits to that type are dropped.
                    IEnumerable list = getList(dataType);
                    DejaDAL.DataList.GetList.Lookup[dataType] = list; ;

                    // The count is read through the closed UndoRedoList<T> type. A null or
                    // differently typed list throws here and the method returns -1.
                    PropertyInfo pinfo = typeof(UndoRedoList<>).MakeGenericType(new Type[] { dataType }).GetProperty("Count");
                    ret = (int)pinfo.GetValue(list, null);

                    // Freshly loaded records match the file, so each one is marked clean. Without
                    // this they could be written back by the next save.
                    foreach (var item in list)
                    {
                        PropertyInfo p = dataType.GetProperty("IsDirty");
                        p.SetValue(item,false,null);
                    }


                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry("Problem refreshing DejaDAL " + dataType + ":" + ex.Message, Syslog.Log.Error);
                    ret = -1;
                }
            }
            return ret;
        }
        /// <summary>
        /// Refresh all the data for the database in Dejadal
        /// </summary>
        /// <returns></returns>
        public int Refresh()
        {
            // Reloads every registered type and returns the total record count. A type that
            // reports -1 is logged and loading goes on with the rest, but the final result is
            // still -1. An exception from a type stops the loop at once.
            int count = 0;
            long mStartTime = Syslog.Log.Timer.ElapsedMilliseconds;

            try
            {
                int count1;
                bool ok = true;

                foreach (Type type in DejaDAL.Data.Types)
                {
                    try
                    {
                        count1 = Refresh(type);
                        if (count1 >= 0)
                        {
                            count += count1;
                        }
                        else
                        {
                            ok = false;
                            Syslog.Log.WriteEntry("Problem refreshing DejaDAL SnapPlus database " + dbFile + " in dataType ", Syslog.Log.Error);
                        }
                    }
                    catch
                    {
                        // count is set to -1 here, but the !ok test below only sets it when a type
                        // returned -1, so after a break the -1 is what gets logged and returned.
                        Syslog.Log.WriteEntry("Problem refreshing SnapPlus database " + dbFile + ": " + type.Name, Syslog.Log.Error);
                        count = -1;
                        break;
                    }
                }
                // At verbosity above 3 the log shows the full path, and otherwise only the file
                // name without extension, so "C:\data\farm.snapDb" is shown as "farm".
                string db = Syslog.Log.Verbosity > 3 ? dbFile : System.IO.Path.GetFileNameWithoutExtension(dbFile);
                if (Syslog.Log.Verbosity > 1)
                {
                    // Elapsed milliseconds are turned into seconds, so a start at 1200 ms and an
                    // end at 3700 ms logs "2.5 sec". This line is only written when verbosity is
                    // above 1.
                    Syslog.Log.WriteEntry("Refreshed SnapPlus database " + db + " with " + count.ToString() + " records in " + ((double)((Syslog.Log.Timer.ElapsedMilliseconds) - mStartTime) / 1000).ToString() + " sec", 2);
                }
                if (!ok)
                {
                    count = -1;
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("Problem refreshing SnapPlus database " + dbFile + ": " + ex.Message, Syslog.Log.Error);
                count = -1;
            }

            return count;
        }

        /// <summary>
        /// Load the file schema for table
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public List<TableColumnInfo> loadTableColumns(string connectionString, string tablename)
        {
            // Uses the process-wide MemoryCache, keyed by the lowercased table name alone, so
            // "Fields" and "fields" share an entry, whichever connection string is passed.
            var cache = MemoryCache.Default;

            // A hit skips opening a connection, and the same List instance is handed to every
            // caller for up to five minutes.
            if (cache.Contains(tablename.ToLower()))
            {
                var cachedFilesList = (List<TableColumnInfo>)cache.Get(tablename.ToLower());
                return cachedFilesList;
            }

            var sql2Connection = new SQLiteConnection(connectionString);
            using (sql2Connection)
            {
                sql2Connection.Open();
                try
                {
                    string t = "PRAGMA table_info(" + tablename + "); ";
                    // A name that matches no table gives an empty list rather than an error, and
                    // that empty list is cached like any other.
                    List<TableColumnInfo> list = sql2Connection.Query<TableColumnInfo>(t).ToList();

                    // add to cache
                    var timeoffset = DateTimeOffset.UtcNow.AddMinutes(5);
                    // The entry expires five minutes after it is added, whether or not it is read.
                    // MemoryCache.Add does not replace an entry that already exists.
                    cache.Add(tablename.ToLower(), list, timeoffset);

                    return list;
                }
                catch (Exception ex)
                {
                    throw new Exception("Error in loadTableColumns: " + ex.Message + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Create the base queries for the specified table
        /// </summary>
        /// <param name="incomingtableinfo"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public string createBaseQueries(List<TableColumnInfo> incomingtableinfo, string tableName)
        {
            // Returns one script holding an update followed by an insert for the table, and caches
            // it for five minutes under "createBaseQueries" plus the lowercased table name. A
            // cache hit returns the old script without looking at the passed column list.
            var cache = MemoryCache.Default;

            if (cache.Contains("createBaseQueries" + tableName.ToLower()))
            {
                var cachedsql = (string)cache.Get("createBaseQueries" + tableName.ToLower());
                return cachedsql;
            }

            string sql = "";
            string sqlinsert = "";
            string sqlupdate = "";
            // Each column adds a name to the insert column list, a matching @name parameter to the
            // values list, and a "name = @name" pair to the update. The parameter names must match
            // the record's property names for Dapper to bind them.
            foreach (var item in incomingtableinfo)
            {
                if (sql == "")
                {
                    sql = "INSERT OR IGNORE  INTO " + tableName + "(" + item.name;
                    sqlinsert = " values (@" + item.name;
                }
                else
                {
                    sql = sql + "," + item.name;
                    sqlinsert = sqlinsert + ",@" + item.name;
                }

                if (sqlupdate == "")
                {
                    sqlupdate = "update " + tableName + " set " + item.name + " = @" + item.name;
                }
                else
                {
                    sqlupdate = sqlupdate + "," + item.name + " = @" + item.name;
                }
            }
            sqlupdate += " where id = @ID;";
            // For the columns ID and Name in table Fields, this produces "update Fields set ID =
            // @ID,Name = @Name where id = @ID;INSERT OR IGNORE  INTO Fields(ID,Name) values
            // (@ID,@Name);". The update changes an existing row, and the insert adds the row only
            // when its key is not already present, so each record is written once either way.
            sql = sqlupdate + sql + ")" + sqlinsert + ");";

            // add to cache
            var timeoffset = DateTimeOffset.UtcNow.AddMinutes(5);
            // With an empty column list this caches " where id = @ID;));", which is what the loop
            // leaves when it runs zero times.
            cache.Add("createBaseQueries" + tableName.ToLower(), sql, timeoffset);

            return sql;
        }

        /// <summary>
        /// Execute the sql for save or delete
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="obj"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool Execute(string connectionString, object obj, string sql)
        {
            // Runs one SQL text in its own transaction and returns true only when at least one row
            // was changed. When obj is a sequence, Dapper runs the text once per element and adds
            // up the rows.
            int result = 0;
            // BinaryGuid = False makes System.Data.SQLite store and compare Guid parameters as
            // text, which the @ID matches in the generated SQL depend on.
            var sql2Connection = new SQLiteConnection(connectionString + ";BinaryGuid = False");
            using (sql2Connection)
            {
                sql2Connection.Open();

                using (var sql2Transaction = sql2Connection.BeginTransaction())
                {
                    try
                    {
                        result = sql2Connection.Execute(sql, param: obj, transaction: sql2Transaction);
                        sql2Transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The transaction is disposed without Commit when this throws, so nothing
                        // from the failed run is kept. Callers receive the wrapped exception.
                        throw new Exception("Error in Execute: " + ex.Message + ex.StackTrace);
                    }
                }
            }
            return result > 0;
        }

        /// <summary>
        /// Get the insert and delete SQL for the type
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        private string getSaveSql(Type dataType)
        {
            // Builds insert SQL for the whole list of a type from its SQL helper and adds the
            // queued deletes for that type. Each failing step is logged, triggers the
            // malformed-database refresh, and leaves the string built so far.
            string sql = "";

            // A type with no list in the lookup gives an empty string.
            if (!DejaDAL.DataList.GetList.Lookup.ContainsKey(dataType))
                return sql;

            object list = DejaDAL.DataList.GetList.Lookup[dataType];

            try
            {
                sql += DejaDAL.SQL.SQLookup.GetSql.Lookup[dataType].Insert(list);
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Problem in SQLookup getSaveSql(1) with " + dataType + " ", Syslog.Log.Error);
                GetData.Data.RefreshDatabaseIsMalformed();
            }
            try
            {
                if (DeleteID.ContainsKey(dataType))
                {
                    // The queued statements are only read here and stay in DeleteID.
                    foreach (string deletesql in DeleteID[dataType].Values)
                    {
                        sql += deletesql;
                    }
                }
  
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Problem in getSaveSql(2) with " + dataType + " ", Syslog.Log.Error);
                GetData.Data.RefreshDatabaseIsMalformed();
            }

            return sql;
        }
        /// <summary>
        /// Save the data
        ///     execute the deletes and the sql with the list of records
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="connectionString"></param>
        /// <param name="sql"></param>
        /// <param name="listObj"></param>
        /// <returns></returns>
        private int saveData(System.Type dataType, string connectionString, string sql, Object listObj)
        {
            // Each queued delete is put in front of the script, so deletes run before the update
            // and insert. Since every statement is prepended in turn, the last one enumerated ends
            // up first.
            if (DeleteID.ContainsKey(dataType))
            {
                foreach (string deletesql in DeleteID[dataType].Values)
                {
                    sql = deletesql + sql;
                }
            }

            // A type with no list gives 0 and runs nothing, not even the deletes just prepended.
            if (!DejaDAL.DataList.GetList.Lookup.ContainsKey(dataType))
                return 0;

            try
            {
                int result = 0;

                var sql2Connection = new SQLiteConnection(connectionString + "; BinaryGuid = False");
                using (sql2Connection)
                {
                    sql2Connection.Open();

                    using (var sql2Transaction = sql2Connection.BeginTransaction())
                    {
                        try
                        {
                            // With a list of records Dapper runs the whole script once per record,
                            // the prepended deletes included, and returns the sum of rows changed.
                            result = sql2Connection.Execute(sql, param: listObj, transaction: sql2Transaction);
                            sql2Transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Error in saveData: " + ex.Message + ex.StackTrace);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Problem in DataAccess saveData() with " + dataType + " ", Syslog.Log.Error);
                GetData.Data.RefreshDatabaseIsMalformed();
            }

            // Reached only after the failure above was logged and the malformed-database refresh
            // was called. The Save methods treat -1 as an error and then keep the dirty flags and
            // the delete queue.
            return -1;
        }

        /// <summary>
        /// Run and clear the queued deletes for the type
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        private bool saveDeletes(Type dataType)
        {
            // Runs the queued deletes of a type when there are no records to write. A type with
            // nothing queued returns true at once.
            if (!DeleteID.ContainsKey(dataType) || DeleteID[dataType].Count == 0)
                return true;
            try
            {
                // All statements are joined into one script with no parameters and run in a single
                // transaction. The queue is cleared only after Execute returns, so on failure
                // every statement stays queued for the next save.
                Execute(dbDataSource, null, string.Concat(DeleteID[dataType].Values));
                DeleteID[dataType].Clear();
                return true;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Problem in DataAccess saveDeletes() with " + dataType + " ", Syslog.Log.Error);
                return false;
            }
        }

        /// <summary>
        /// Get a count of the dirty records
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public int getCountIsDirty(Type dataType)
        {
            // Returns -1 for a type with no list. Otherwise it counts dirty records, and then adds
            // the number of queued deletes for the type.
            int count = -1;
            if (!DejaDAL.DataList.GetList.Lookup.ContainsKey(dataType))
                return count;

            IEnumerable list = (IEnumerable)DejaDAL.DataList.GetList.Lookup[dataType];
            Type ltype = typeof(UndoRedoList<>).MakeGenericType(new Type[] { dataType });

            try
            {
                count = 0;
                foreach (var d in list)
                {
                    // While any delete is queued for the type, every record in the list is
                    // counted, dirty or not. So a list of 10 records with 2 queued deletes gives
                    // 12.
                    if (DeleteID.ContainsKey(dataType) && DeleteID[dataType].Count > 0)
                    {
                        count++;
                        continue;
                    }

                    PropertyInfo p = dataType.GetProperty("IsDirty");
                    if ((bool)p.GetValue(d, null))
                    {
                        count++;
                    }
                }
            }
            catch (Exception ex)
            {
                // An error part way through leaves the count reached so far, and the queued
                // deletes are still added after the catch.
                Syslog.Log.WriteEntry(ex.Message, "Problem in getCountIsDirty() with " + dataType + " ", Syslog.Log.Error);
                GetData.Data.RefreshDatabaseIsMalformed();
            }

            // add count of the deletes
            count += DeleteID.ContainsKey(dataType) ? DeleteID[dataType].Count : 0;

            return count;
        }
        /// <summary>
        /// Get the dirty records
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public List<object> getRecsIsDirty(Type dataType, bool updateAllRecs = false)
        {
            // Returns the records to write for a type, or an empty list when the type has no list.
            List<object> recs = new List<object>();
            if (!DejaDAL.DataList.GetList.Lookup.ContainsKey(dataType))
                return recs;
            // so perf is able to filter is dirty
            if (dataType == typeof(DejaDAL.FieldPlans))
            {
                // The types tested here are filtered through their typed list properties, without
                // reflection. These branches return before the try block, so a null list for one
                // of them throws to the caller.
                return (from DejaDAL.FieldPlans cp in FieldPlansList where cp.IsDirty.Equals(true) select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.Fields))
            {
                return (from DejaDAL.Fields cp in FieldsList where cp.IsDirty.Equals(true) select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.ModelResultsCompliance))
            {
                return (from DejaDAL.ModelResultsCompliance cp in ModelResultsComplianceList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.ModelResultsLR))
            {
                return (from DejaDAL.ModelResultsLR cp in ModelResultsLRList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.ModelResultsNM))
            {
                return (from DejaDAL.ModelResultsNM cp in ModelResultsNMList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.ModelResultsPI))
            {
                return (from DejaDAL.ModelResultsPI cp in ModelResultsPIList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.ModelResultsR2))
            {
                return (from DejaDAL.ModelResultsR2 cp in ModelResultsR2List
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.ModelResultsR2PTrade))
            {
                return (from DejaDAL.ModelResultsR2PTrade cp in ModelResultsR2PTradeList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.NutrientApps))
            {
                return (from DejaDAL.NutrientApps cp in NutrientAppsList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.NutrientSources))
            {
                return (from DejaDAL.NutrientSources cp in NutrientSourcesList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.FertilizerApps))
            {
                return (from DejaDAL.FertilizerApps cp in FertilizerAppsList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.FertilizerSources))
            {
                return (from DejaDAL.FertilizerSources cp in FertilizerSourcesList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.FieldSpreadableAcres))
            {
                return (from DejaDAL.FieldSpreadableAcres cp in FieldSpreadableAcresList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.FieldRestrictions))
            {
                return (from DejaDAL.FieldRestrictions cp in FieldRestrictionsList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.CropYears))
            {
                return (from DejaDAL.CropYears cp in CropYearsList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.Rotations))
            {
                return (from DejaDAL.Rotations cp in RotationsList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.RotationApps))
            {
                return (from DejaDAL.RotationApps cp in RotationAppsList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.RotationData))
            {
                return (from DejaDAL.RotationData cp in RotationDataList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.SoilTests))
            {
                return (from DejaDAL.SoilTests cp in SoilTestsList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.SoilTestSamples))
            {
                return (from DejaDAL.SoilTestSamples cp in SoilTestSamplesList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.FertilizerNames))
            {
                return (from DejaDAL.FertilizerNames cp in FertilizerNamesList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }
            else if (dataType == typeof(DejaDAL.NutrientNames))
            {
                return (from DejaDAL.NutrientNames cp in NutrientNamesList
                        where cp.IsDirty.Equals(true)
                        select (object)cp).ToList();
            }

            // Every other type goes through reflection, reading IsDirty on each record.
            IEnumerable list = (IEnumerable)DejaDAL.DataList.GetList.Lookup[dataType];
            Type ltype = typeof(UndoRedoList<>).MakeGenericType(new Type[] { dataType });
            try
            {
                foreach (object d in list)
                {
                    // While any delete is queued for the type, every record is returned, so that
                    // the deletes in front of the script run as part of the same save.
                    if (DeleteID.ContainsKey(dataType) && DeleteID[dataType].Count > 0)
                    {
                        recs.Add(d);
                        continue;
                    }
                    PropertyInfo p = dataType.GetProperty("IsDirty");
                    bool val = (bool)p.GetValue(d, null);
                    // updateAllRecs returns every record whether or not it is dirty. Without it,
                    // only records whose IsDirty is true are taken.
                    if (updateAllRecs)
                    {
                        recs.Add(d);
                    }
                    else if (val)
                    {
                        recs.Add(d);
                    }
                }
            }
            catch (Exception ex)
            {
                // A record type without a boolean IsDirty property throws here, and the records
                // gathered so far are returned.
                Syslog.Log.WriteEntry(ex.Message, "Problem in getRecsIsDirty() with '" + dataType + "' ", Syslog.Log.Error);
                GetData.Data.RefreshDatabaseIsMalformed();
            }

            return recs;
        }
        public int Save(Type dataType, bool saveAllRecs = false)
        {
            // Saves one record type and returns rows changed, 0 when inactive, read-only or only
            // deletes were run, or -1 on a failed write or failed deletes.
            int count = 0;
            if (!IsActive)
                return count;

            // A read-only database is never written. Dirty flags and queued deletes are left as
            // they are.
            if (GetData.Data.IsReadOnly)
                return count;

            List<object> recs;
            if (saveAllRecs)
            {
                // saveAllRecs selects every record of the type, so a full rewrite works even when
                // nothing is marked dirty.
                recs = getRecsIsDirty(dataType, saveAllRecs);
            }
            else
            {
                recs = getRecsIsDirty(dataType);
            }

            if (recs == null)
                return -1;


            // With nothing to save, only the queued deletes are run and cleared.
            if (recs.Count == 0)
                return saveDeletes(dataType) ? 0 : -1;

            try
            {
 
                // save by type
                // Performance measurement begin
                long mStartTime = Syslog.Log.Timer.ElapsedMilliseconds;

                    // save data
                    List<TableColumnInfo> tableInfo = loadTableColumns(dbDataSource, dataType.Name);
                    // Column names come from the live table, not from the record type, so a column
                    // the type lacks as a property cannot be bound.
                    string sql = createBaseQueries(tableInfo, dataType.Name);
                    // saveData returns -1 after logging any failure, so the error branch below is
                    // taken for a negative count.
                    count = saveData(dataType, dbDataSource, sql, recs);
                    if (count < 0)
                    {
                        Syslog.Log.WriteEntry("Error saving DejaDAL list " + dataType, Syslog.Log.Error);
                    }
                    else
                    {
                        // ResetIsDirty clears the flag on every record in the list, not only the
                        // ones that were written.
                        ResetIsDirty(dataType);
                    }

                string db = (Syslog.Log.Verbosity > 3) ? dbFile : System.IO.Path.GetFileNameWithoutExtension(dbFile);
                string typename = (Syslog.Log.Verbosity > 3) ? dataType.FullName : dataType.Name;
                // Performance measurement end
                if (count > 0 && Syslog.Log.Verbosity > 3)
                {
                    // Logged only when rows were written and verbosity is above 3. The time covers
                    // reading the columns, building the script and the write.
                    Syslog.Log.WriteEntry("Saved " + db + " : " + typename + "(" + count.ToString() + ") in " + ((double)((Syslog.Log.Timer.ElapsedMilliseconds) - mStartTime) / 1000).ToString() + " s", 2);
                }

                // clear the deletes
                if (count >= 0 && DeleteID.ContainsKey(dataType))
                {
                    // The queued deletes went out with the same transaction, so they are dropped
                    // only when the write did not fail.
                    DeleteID[dataType].Clear();
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Problem in Save(typeof()) with " + dataType + " ", Syslog.Log.Error);
                GetData.Data.RefreshDatabaseIsMalformed();
            }

            return count;
        }
        /// <summary>
        /// Save the db data to SQLite
        ///     for each type with dirty records call saveData
        ///     and clear the deletes
        /// </summary>
        /// <param name="saveAllRecs"></param>
        /// <returns></returns>
        public int Save(bool saveAllRecs = false)
        {
            // Saves every registered type in turn and raises SaveEvent after each type that had
            // records to write. Types with nothing dirty only have their queued deletes run.
            int count = 0;
            // The number of registered types, used as the total in each progress event.
            int totalcount = DejaDAL.Data.Types.Count;
            if (!IsActive)
                return count;

            if (GetData.Data.IsReadOnly)
                return count;

            // Performance measurement begin
            long mStartTime = Syslog.Log.Timer.ElapsedMilliseconds;

            string sql = "";
            int fixCount = 0;    // number of fertilizer applications repaired
 
            try
            {
                // save all items that are not null and IsDirty
                foreach (Type dataType in DejaDAL.Data.Types)
                {
                    List<object> recs;
                    if (saveAllRecs)
                    {
                        recs = getRecsIsDirty(dataType, saveAllRecs);
                    }
                    else
                    {
                        recs = getRecsIsDirty(dataType);
                    }
                    // getRecsIsDirty never returns null in the shown code, so types are in
                    // practice skipped only through the empty-list branch below.
                    if (recs == null)
                        continue;

                    if (recs.Count == 0)
                    {
                        // The result of saveDeletes is ignored here, so a failed delete run does
                        // not stop the other types, and the failed statements stay queued.
                        saveDeletes(dataType);
                        continue;
                    }

                    // save by type
                        // save data using dapper
                        List<TableColumnInfo> tableInfo = loadTableColumns(dbDataSource, dataType.Name);
                        sql = createBaseQueries(tableInfo, dataType.Name);

                        // count is replaced for each type, so the value returned at the end
                        // belongs to the last type that had records to write.
                        count = saveData(dataType, dbDataSource, sql, recs);
                        // Flags are cleared right after saveData, unless it logged a failure
                        // and returned -1.
                        if (count >= 0)
                            ResetIsDirty(dataType);

                        // clear deletes
                        if (count >= 0 && DeleteID.ContainsKey(dataType))
                        {
                            DeleteID[dataType].Clear();
                        }
                   
                    // update progress bar
                    this.OnSaveEvent(new DataAccessEventArgs(count++, totalcount));


                    // A failed type is logged and the loop goes on with the next type.
                    if (count < 0)
                    {
                        Syslog.Log.WriteEntry("Error saving SnapPlus database " + dbFile, Syslog.Log.Error);
                    }
                    else
                    {
                        // This test uses >= 3 where the other methods use > 3, so a verbosity of
                        // exactly 3 still shows the full path.
                        string db = (Syslog.Log.Verbosity >= 3) ? dbFile : System.IO.Path.GetFileNameWithoutExtension(dbFile);
                        if (count > 0 && Syslog.Log.Verbosity > 3)
                        {
                            Syslog.Log.WriteEntry("Saving SnapPlus database " + db + " with " + count.ToString() + " records in " + ((double)((Syslog.Log.Timer.ElapsedMilliseconds) - mStartTime) / 1000).ToString() + " sec");
                        }
                    }
                }

                // Performance measurement end
            }
            catch (Exception ex)
            {
                int len = 300;
                // Messages longer than 300 characters are cut to their first 300 before logging.
                // An exception here ends the loop, so the remaining types are not saved.
                Syslog.Log.WriteEntry("Error Save() SnapPlus database " + dbFile + ":" + (ex.Message.Length > len ? ex.Message.Remove(len) : ex.Message), Syslog.Log.Error);
            }

            // fixCount starts at 0 and is not changed in the loop above.
            if (fixCount > 0)
            {
                Syslog.Log.WriteEntry(fixCount.ToString() + " fertilizer applications with acres code > 0 - repaired.", "Save(FertilizerApps)", Syslog.Log.Info);
            }
            return count;
        }

        /// <summary>
        /// Save a list of records of a type
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="recs"></param>
        /// <returns></returns>
        public int SaveObj(Type dataType, List<Object> recs)
        {
            // Writes a list chosen by the caller rather than the type's dirty records. The same
            // guards and return values apply as in Save(Type), except that an empty list still
            // goes through saveData.
            int count = 0;
            if (!IsActive)
                return count;

            if (GetData.Data.IsReadOnly)
                return count;

            try
            {
                // Performance measurement begin
                long mStartTime = Syslog.Log.Timer.ElapsedMilliseconds;

                // save by type
                    // save data
                    List<TableColumnInfo> tableInfo = loadTableColumns(dbDataSource, dataType.Name);
                    string sql = createBaseQueries(tableInfo, dataType.Name);
                    // The records given by the caller are saved as they are. After a successful save
                    // the whole list of that type is marked clean and its queued deletes are dropped.
                    count = saveData(dataType, dbDataSource, sql, recs);
                    if (count < 0)
                    {
                        Syslog.Log.WriteEntry("Error saving DejaDAL list " + dataType, Syslog.Log.Error);
                    }
                    else
                    {
                        ResetIsDirty(dataType);
                    }

                string db = (Syslog.Log.Verbosity > 3) ? dbFile : System.IO.Path.GetFileNameWithoutExtension(dbFile);
                string typename = (Syslog.Log.Verbosity > 3) ? dataType.FullName : dataType.Name;

                // Performance measurement end
                if (count > 0 && Syslog.Log.Verbosity > 3)
                {
                    Syslog.Log.WriteEntry("Saved " + db + " : " + typename + "(" + count.ToString() + ") in " + ((double)((Syslog.Log.Timer.ElapsedMilliseconds) - mStartTime) / 1000).ToString() + " s", 2);
                }
                // clear the deletes
                if (count >= 0 && DeleteID.ContainsKey(dataType))
                {
                    // Cleared because saveData put these deletes in front of the written script.
                    DeleteID[dataType].Clear();
                }

            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Problem in SaveObj() with " + dataType + " ", Syslog.Log.Error);
                GetData.Data.RefreshDatabaseIsMalformed();
            }
            return count;
        }



        /// <summary>
        /// Reset IsDirty For type
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public int ResetIsDirty(Type dataType)
        {
            // Returns how many records had their flag changed from true to false, for example 2
            // for a list of 5 with 2 dirty. It returns -1 for a type with no list.
            int count = 0;
            if (!DejaDAL.DataList.GetList.Lookup.ContainsKey(dataType))
                return -1;

            IEnumerable list = (IEnumerable)DejaDAL.DataList.GetList.Lookup[dataType];
            Type ltype = typeof(UndoRedoList<>).MakeGenericType(new Type[] { dataType });
            foreach (var item in list)
            {
                // Records already clean are left as they are and not counted.
                PropertyInfo p = dataType.GetProperty("IsDirty");
                if ((bool)p.GetValue(item, null))
                {
                    p.SetValue(item, false, null);
                    count++;
                }
            }
            return count;
        }
        public bool Delete(Object dbobj)
        {
            // Deletes straight from the database file, without the DeleteID queue, and then
            // reloads that type. It takes either one record or a List<T> of records.
            if (dbobj == null)
                return false;

            Type dataType;
            // check for list of type
            if ( (dbobj is IList) && dbobj.GetType().IsGenericType && dbobj.GetType().GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>)))
            {
                // For a List<T>, the record type is the single generic argument. The table name
                // used below is that type's Name.
                dataType = dbobj.GetType().GetGenericArguments().Single();
                if ( dataType == typeof(DejaDAL.Farms ) )
                {
                    DejaDAL.Farms farm = ((IEnumerable)dbobj).OfType<DejaDAL.Farms>().FirstOrDefault();
                    // A list of farms is never deleted when the database holds exactly one farm.
                    // farm may be null here when the list has no Farms items, so its name is read
                    // with ?.
                    if ( FarmsList.Count == 1 )
                    {
                        Syslog.Log.WriteEntry("Attempting to delete the farm record.", "DataAccess.Data.Delete(" + farm?.Name + ")", Syslog.Log.Warning);
                        return false; // only one farm
                    }
                    if ( FieldsList.Count > 0 )
                    {
                        int fieldCount = FieldsList.Count;
                        // The farm of the first field counts as the current farm. If the list
                        // holds a farm with that ID, the whole delete is refused.
                        Guid farmGuid = FieldsList[ 0].farmID;
                        farm = ((IEnumerable)dbobj).OfType<DejaDAL.Farms>().FirstOrDefault(f => f.ID.Equals(farmGuid));
                        if ( farm != null)
                        {
                            Syslog.Log.WriteEntry("Attempting to delete the farm record form list of " + fieldCount.ToString(), "DataAccess.Data.Delete(" + farm.Name + ")", Syslog.Log.Warning);
                            return false; // should not delete your farm
                        }
                    }

                }

                int count = (int)typeof(ICollection).GetProperty("Count").GetValue(dbobj, null);

                List<Object> items = ((IEnumerable)dbobj).Cast<Object>().ToList();
                // Null items are removed, and the cleaned list replaces dbobj as the Dapper
                // parameter. A list with only nulls returns false without touching the file.
                items.RemoveAll(item => item == null);

                // eliminate empty list
                dbobj = items;
                if (items.Count == 0 || items.Count < 0)
                    return false;
            }
            else
            {
                dataType = dbobj.GetType();
            }


            // BinaryGuid = False keeps the @ID comparison in the same text form as the stored IDs.
            var sql2Connection = new SQLiteConnection(this.DataSource+"; BinaryGuid = False");
            using (sql2Connection)
            {
                sql2Connection.Open();

                using (var sql2Transaction = sql2Connection.BeginTransaction())
                {
                    try
                    {
                        // Dapper runs the delete once per list item, or once for a single record,
                        // binding @ID from each record's ID property.
                        sql2Connection.Execute("delete from " + dataType.Name + " where id = @ID", param: dbobj, transaction: sql2Transaction);
                        sql2Transaction.Commit();
                        // Reloading the type replaces its in-memory list with the file contents,
                        // so unsaved edits to other records of that type are dropped.
                        Data.Refresh(dataType);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Syslog.Log.WriteEntry(ex.Message, "Problem in Delete() with with " + dataType + " ", Syslog.Log.Error);
                        GetData.Data.RefreshDatabaseIsMalformed();
                        return false;
                    }
                }
            }
        }


        /// <summary>
        /// Delete the object.   Then save (Save Delete() uses the DeleteID dictionary and list of type to delete)
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public bool Deleteold(Object dbObj)
        {
            // Queues a delete for a later save and removes the record from its in-memory list.
            // Nothing is written to the file here.
            bool ret = false;
            if (dbObj == null)
                return ret;

            Type dataType = dbObj.GetType();
            // Types are compared by FullName, so a record whose type is not registered is refused
            // and false is returned.
            if (!DejaDAL.Data.Types.Exists(item => item.FullName == dataType.FullName))
                return ret;

            // get the guid
            PropertyInfo pInfo = dataType.GetProperty("ID");
            // The record type must have a Guid property named ID. That Guid becomes the key of the
            // queued statement.
            Guid dbId = (Guid)pInfo.GetValue(dbObj, null);

            try
            {
                // add delete to the delete dictionary
                string sql = DejaDAL.SQL.SQLookup.GetSql.Lookup[dataType].DeleteAllByID(dbObj);

                // The inner dictionary for a type is made on first use. Save and saveDeletes clear
                // it but never remove it.
                if (!DeleteID.ContainsKey(dataType))
                {
                    DeleteID[dataType] = new Dictionary<Guid, string>();
                }

                DeleteID[dataType][dbId] = sql;

                // delete the object from the list  
                object list = DejaDAL.DataList.GetList.Lookup[dataType];
                // Removes the record through UndoRedoList<T>.Remove by reflection, and returns
                // what Remove returned. The delete stays queued even when Remove returns false.
                ret = (bool)typeof(UndoRedoList<>).MakeGenericType(new Type[] { dataType }).GetMethod("Remove").Invoke(list, new object[] { dbObj });
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Problem in Deleteold() with " + dataType + " ", Syslog.Log.Error);
                GetData.Data.RefreshDatabaseIsMalformed();
            }

            return ret;
        }

        /// <summary>
        /// Close the database
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            // Always returns true.
            bool ret = true;

            foreach (Type dataType in DejaDAL.Data.Types)
            {
                // Every list is set to null rather than emptied, so the typed list properties
                // return null and Count throws until Init loads again.
                DejaDAL.DataList.GetList.Lookup[dataType] = null;
            }
            
            // The two are reset together so that the next Init loads again, and the save methods
            // return 0 until it does.
            IsActive = false;
            dbFile = "";

            return ret;
        }

        #region Data

        // == LISTS

        public UndoRedoList<DejaDAL.dbVersion> dbVersionList
        {
            // Each property below reads or replaces the lookup entry for its record type, cast to
            // UndoRedoList of that type. A type missing from the lookup throws
            // KeyNotFoundException, and after Close the getter returns null.
            get { return (UndoRedoList<DejaDAL.dbVersion>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.dbVersion)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.dbVersion)] = value; }
        }


        // == USER LISTS

        public UndoRedoList<DejaDAL.dbUsers> dbUsersList
        {
            get { return (UndoRedoList<DejaDAL.dbUsers>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.dbUsers)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.dbUsers)] = value; }
        }


        // == MAP LISTS

        public UndoRedoList<DejaDAL.mapFarm> mapFarmList
        {
            get { return (UndoRedoList<DejaDAL.mapFarm>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapFarm)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapFarm)] = value; }
        }

        public UndoRedoList<DejaDAL.mapFields> mapFieldsList
        {
            get { return (UndoRedoList<DejaDAL.mapFields>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapFields)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapFields)] = value; }
        }

        public UndoRedoList<DejaDAL.mapSpreadableAcres> mapSpreadableAcresList
        {
            get { return (UndoRedoList<DejaDAL.mapSpreadableAcres>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapSpreadableAcres)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapSpreadableAcres)] = value; }
        }

        public UndoRedoList<DejaDAL.mapSoilSamplePoints> mapSoilSamplePointsList
        {
            get { return (UndoRedoList<DejaDAL.mapSoilSamplePoints>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapSoilSamplePoints)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapSoilSamplePoints)] = value; }
        }

        public UndoRedoList<DejaDAL.mapFieldSoils> mapFieldSoilsList
        {
            get { return (UndoRedoList<DejaDAL.mapFieldSoils>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapFieldSoils)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapFieldSoils)] = value; }
        }

        public UndoRedoList<DejaDAL.mapRestrictions> mapRestrictionsList
        {
            get { return (UndoRedoList<DejaDAL.mapRestrictions>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapRestrictions)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapRestrictions)] = value; }
        }

        public UndoRedoList<DejaDAL.mapDifferences> mapDifferencesList
        {
            get { return (UndoRedoList<DejaDAL.mapDifferences>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapDifferences)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapDifferences)] = value; }
        }

        // == FEATURES LISTS

        public UndoRedoList<DejaDAL.mapFeatures> mapFeaturesList
        {
            get { return (UndoRedoList<DejaDAL.mapFeatures>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapFeatures)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapFeatures)] = value; }
        }

        public UndoRedoList<DejaDAL.mapAnnotations> mapAnnotationsList
        {
            get { return (UndoRedoList<DejaDAL.mapAnnotations>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapAnnotations)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapAnnotations)] = value; }
        }

        public UndoRedoList<DejaDAL.mapPolygonFeatures> mapPolygonFeaturesList
        {
            get { return (UndoRedoList<DejaDAL.mapPolygonFeatures>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapPolygonFeatures)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.mapPolygonFeatures)] = value; }
        }

        // == CFactorLookup

        public UndoRedoList<DejaDAL.CFactorLookup> CFactorLookupList
        {
            get { return (UndoRedoList<DejaDAL.CFactorLookup>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.CFactorLookup)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.CFactorLookup)] = value; }
        }

        // == FARM MANAGEMENT LISTS


        public UndoRedoList<DejaDAL.Sites> SitesList
        {
            get { return (UndoRedoList<DejaDAL.Sites>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.Sites)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.Sites)] = value; }
        }

        public UndoRedoList<DejaDAL.FarmSitesXref> FarmSitesXrefList
        {
            get { return (UndoRedoList<DejaDAL.FarmSitesXref>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FarmSitesXref)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FarmSitesXref)] = value; }
        }

        /// <summary>
        /// Delete reads the count of this list to refuse removing the only farm.
        /// </summary>
        public UndoRedoList<DejaDAL.Farms> FarmsList
        {
            get { return (UndoRedoList<DejaDAL.Farms>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.Farms)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.Farms)] = value; }
        }

        public UndoRedoList<DejaDAL.FarmPlans> FarmPlansList
        {
            get { return (UndoRedoList<DejaDAL.FarmPlans>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FarmPlans)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FarmPlans)] = value; }
        }

        public UndoRedoList<DejaDAL.FarmFieldsXref> FarmFieldsXrefList
        {
            get { return (UndoRedoList<DejaDAL.FarmFieldsXref>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FarmFieldsXref)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FarmFieldsXref)] = value; }
        }
        /// <summary>
        /// Delete takes the farm of the first entry here as the farm that must not be deleted.
        /// </summary>
        public UndoRedoList<DejaDAL.Fields> FieldsList
        {
            get { return (UndoRedoList<DejaDAL.Fields>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.Fields)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.Fields)] = value; }
        }

        public UndoRedoList<DejaDAL.FieldSpreadableAcres> FieldSpreadableAcresList
        {
            get { return (UndoRedoList<DejaDAL.FieldSpreadableAcres>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FieldSpreadableAcres)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FieldSpreadableAcres)] = value; }
        }
        public UndoRedoList<DejaDAL.FieldProblems> FieldProblemsList
        {
            get { return (UndoRedoList<DejaDAL.FieldProblems>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FieldProblems)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FieldProblems)] = value; }
        }

        public UndoRedoList<DejaDAL.FieldRestrictions> FieldRestrictionsList
        {
            get { return (UndoRedoList<DejaDAL.FieldRestrictions>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FieldRestrictions)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FieldRestrictions)] = value; }
        }

        public UndoRedoList<DejaDAL.GDDOverride> GDDOverrideList
        {
            get { return (UndoRedoList<DejaDAL.GDDOverride>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.GDDOverride)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.GDDOverride)] = value; }
        }

        public UndoRedoList<DejaDAL.QueryBuilder> QueryBuilderList
        {
            get { return (UndoRedoList<DejaDAL.QueryBuilder>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.QueryBuilder)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.QueryBuilder)] = value; }
        }

        /// <summary>
        /// getRecsIsDirty filters this list directly when it looks for dirty FieldPlans records.
        /// </summary>
        public UndoRedoList<DejaDAL.FieldPlans> FieldPlansList
        {
            get { return (UndoRedoList<DejaDAL.FieldPlans>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FieldPlans)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FieldPlans)] = value; }
        }

        public UndoRedoList<DejaDAL.SubFarmNames> SubFarmNamesList
        {
            get { return (UndoRedoList<DejaDAL.SubFarmNames>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SubFarmNames)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SubFarmNames)] = value; }
        }

        public UndoRedoList<DejaDAL.GroupNames> GroupNamesList
        {
            get { return (UndoRedoList<DejaDAL.GroupNames>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.GroupNames)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.GroupNames)] = value; }
        }

        public UndoRedoList<DejaDAL.GroupFieldsXref> GroupFieldsXrefList
        {
            get { return (UndoRedoList<DejaDAL.GroupFieldsXref>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.GroupFieldsXref)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.GroupFieldsXref)] = value; }
        }

        public UndoRedoList<DejaDAL.ContactNames> ContactNamesList
        {
            get { return (UndoRedoList<DejaDAL.ContactNames>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ContactNames)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ContactNames)] = value; }
        }

        public UndoRedoList<DejaDAL.ContactsXref> ContactsXrefList
        {
            get { return (UndoRedoList<DejaDAL.ContactsXref>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ContactsXref)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ContactsXref)] = value; }
        }

        public UndoRedoList<DejaDAL.AnimalUnits> AnimalUnitsList
        {
            get { return (UndoRedoList<DejaDAL.AnimalUnits>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.AnimalUnits)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.AnimalUnits)] = value; }
        }

        public UndoRedoList<DejaDAL.FertilizerNames> FertilizerNamesList
        {
            get { return (UndoRedoList<DejaDAL.FertilizerNames>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FertilizerNames)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FertilizerNames)] = value; }
        }
        public UndoRedoList<DejaDAL.FertilizerSources> FertilizerSourcesList
        {
            get { return (UndoRedoList<DejaDAL.FertilizerSources>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FertilizerSources)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FertilizerSources)] = value; }
        }

        public UndoRedoList<DejaDAL.FertilizerApps> FertilizerAppsList
        {
            get { return (UndoRedoList<DejaDAL.FertilizerApps>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FertilizerApps)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.FertilizerApps)] = value; }
        }

        public UndoRedoList<DejaDAL.BiosolidSources> BiosolidSourcesList
        {
            get { return (UndoRedoList<DejaDAL.BiosolidSources>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.BiosolidSources)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.BiosolidSources)] = value; }
        }

        public UndoRedoList<DejaDAL.NutrientNames> NutrientNamesList
        {
            get { return (UndoRedoList<DejaDAL.NutrientNames>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientNames)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientNames)] = value; }
        }

        public UndoRedoList<DejaDAL.NutrientSources> NutrientSourcesList
        {
            get { return (UndoRedoList<DejaDAL.NutrientSources>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientSources)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientSources)] = value; }
        }
        public UndoRedoList<DejaDAL.ManureAnalysis> ManureAnalysisList
        {
            get { return (UndoRedoList<DejaDAL.ManureAnalysis>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ManureAnalysis)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ManureAnalysis)] = value; }
        }

        public UndoRedoList<DejaDAL.NutrientApps> NutrientAppsList
        {
            get { return (UndoRedoList<DejaDAL.NutrientApps>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientApps)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientApps)] = value; }
        }

        public UndoRedoList<DejaDAL.NutrientDailyLog> NutrientDailyLogList
        {
            get { return (UndoRedoList<DejaDAL.NutrientDailyLog>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientDailyLog)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientDailyLog)] = value; }
        }
        public UndoRedoList<DejaDAL.NutrientDailyLogXref> NutrientDailyLogXrefList
        {
            get { return (UndoRedoList<DejaDAL.NutrientDailyLogXref>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientDailyLogXref)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientDailyLogXref)] = value; }
        }
        public UndoRedoList<DejaDAL.NutrientProduction> NutrientProductionList
        {
            get { return (UndoRedoList<DejaDAL.NutrientProduction>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientProduction)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientProduction)] = value; }
        }


        public UndoRedoList<DejaDAL.NutrientCosts> NutrientCostsList
        {
            get { return (UndoRedoList<DejaDAL.NutrientCosts>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientCosts)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.NutrientCosts)] = value; }
        }


        public UndoRedoList<DejaDAL.LimeNames> LimeNamesList
        {
            get { return (UndoRedoList<DejaDAL.LimeNames>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.LimeNames)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.LimeNames)] = value; }
        }
        public UndoRedoList<DejaDAL.LimeSources> LimeSourcesList
        {
            get { return (UndoRedoList<DejaDAL.LimeSources>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.LimeSources)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.LimeSources)] = value; }
        }
        public UndoRedoList<DejaDAL.LimeApps> LimeAppsList
        {
            get { return (UndoRedoList<DejaDAL.LimeApps>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.LimeApps)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.LimeApps)] = value; }
        }
        public UndoRedoList<DejaDAL.PitNames> PitNamesList
        {
            get { return (UndoRedoList<DejaDAL.PitNames>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.PitNames)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.PitNames)] = value; }
        }

        public UndoRedoList<DejaDAL.PitSources> PitSourcesList
        {
            get { return (UndoRedoList<DejaDAL.PitSources>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.PitSources)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.PitSources)] = value; }
        }

        public UndoRedoList<DejaDAL.SpreaderNames> SpreaderNamesList
        {
            get { return (UndoRedoList<DejaDAL.SpreaderNames>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SpreaderNames)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SpreaderNames)] = value; }
        }
        public UndoRedoList<DejaDAL.SpreaderSources> SpreaderSourcesList
        {
            get { return (UndoRedoList<DejaDAL.SpreaderSources>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SpreaderSources)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SpreaderSources)] = value; }
        }
        public UndoRedoList<DejaDAL.SpreaderCalibrationInfo> SpreaderCalibrationInfoList
        {
            get { return (UndoRedoList<DejaDAL.SpreaderCalibrationInfo>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SpreaderCalibrationInfo)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SpreaderCalibrationInfo)] = value; }
        }

        public UndoRedoList<DejaDAL.AnimalGroups> AnimalGroupsList
        {
            get { return (UndoRedoList<DejaDAL.AnimalGroups>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.AnimalGroups)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.AnimalGroups)] = value; }
        }


        public UndoRedoList<DejaDAL.GrazingHerds> GrazingHerdsList
        {
            get { return (UndoRedoList<DejaDAL.GrazingHerds>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.GrazingHerds)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.GrazingHerds)] = value; }
        }

        public UndoRedoList<DejaDAL.GrazingAnimals> GrazingAnimalsList
        {
            get { return (UndoRedoList<DejaDAL.GrazingAnimals>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.GrazingAnimals)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.GrazingAnimals)] = value; }
        }

        public UndoRedoList<DejaDAL.GrazingRates> GrazingRatesList
        {
            get { return (UndoRedoList<DejaDAL.GrazingRates>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.GrazingRates)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.GrazingRates)] = value; }
        }

        public UndoRedoList<DejaDAL.Rotations> RotationsList
        {
            get { return (UndoRedoList<DejaDAL.Rotations>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.Rotations)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.Rotations)] = value; }
        }

        public UndoRedoList<DejaDAL.RotationApps> RotationAppsList
        {
            get { return (UndoRedoList<DejaDAL.RotationApps>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.RotationApps)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.RotationApps)] = value; }
        }
        public UndoRedoList<DejaDAL.RotationData> RotationDataList
        {
            get { return (UndoRedoList<DejaDAL.RotationData>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.RotationData)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.RotationData)] = value; }
        }
        public UndoRedoList<DejaDAL.CropYears> CropYearsList
        {
            get { return (UndoRedoList<DejaDAL.CropYears>) DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.CropYears)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.CropYears)] = value; }
        }

        // == Model Results Lists - R2

        public UndoRedoList<DejaDAL.ModelResultsR2> ModelResultsR2List
        {
            get { return (UndoRedoList<DejaDAL.ModelResultsR2>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ModelResultsR2)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ModelResultsR2)] = value; }
        }

        public UndoRedoList<DejaDAL.ModelResultsR2PTrade> ModelResultsR2PTradeList
        {
            get { return (UndoRedoList<DejaDAL.ModelResultsR2PTrade>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ModelResultsR2PTrade)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ModelResultsR2PTrade)] = value; }
        }


        // == Model Results Lists - Walkover

        public UndoRedoList<DejaDAL.ModelResultsPI> ModelResultsPIList
        {
            get { return (UndoRedoList<DejaDAL.ModelResultsPI>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ModelResultsPI)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ModelResultsPI)] = value; }
        }

        public UndoRedoList<DejaDAL.ModelResultsNM> ModelResultsNMList
        {
            get { return (UndoRedoList<DejaDAL.ModelResultsNM>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ModelResultsNM)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ModelResultsNM)] = value; }
        }

        public UndoRedoList<DejaDAL.ModelResultsLR> ModelResultsLRList
        {
            get { return (UndoRedoList<DejaDAL.ModelResultsLR>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ModelResultsLR)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ModelResultsLR)] = value; }
        }

        // == Model Results Lists - Compliance


        public UndoRedoList<DejaDAL.ModelResultsCompliance> ModelResultsComplianceList
        {
            get { return (UndoRedoList<DejaDAL.ModelResultsCompliance>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ModelResultsCompliance)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.ModelResultsCompliance)] = value; }
        }

        public UndoRedoList<DejaDAL.SelectedCounties> SelectedCountiesList
        {
            get { return (UndoRedoList<DejaDAL.SelectedCounties>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SelectedCounties)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SelectedCounties)] = value; }
        }

        public UndoRedoList<DejaDAL.SelectedCrops> SelectedCropsList
        {
            get { return (UndoRedoList<DejaDAL.SelectedCrops>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SelectedCrops)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SelectedCrops)] = value; }
        }

        // Soil Tests

        public UndoRedoList<DejaDAL.SoilTests> SoilTestsList
        {
            get { return (UndoRedoList<DejaDAL.SoilTests>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SoilTests)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SoilTests)] = value; }
        }

        public UndoRedoList<DejaDAL.SoilTestSamples> SoilTestSamplesList
        {
            get { return (UndoRedoList<DejaDAL.SoilTestSamples>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SoilTestSamples)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.SoilTestSamples)] = value; }
        }

        public UndoRedoList<DejaDAL.CropCategories> CropCategoriesList
        {
            get { return (UndoRedoList<DejaDAL.CropCategories>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.CropCategories)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.CropCategories)] = value; }
        }
        public UndoRedoList<DejaDAL.CropCategoriesXref> CropCategoriesXrefList
        {
            // Setting a property puts the given list into the lookup, so later saves and counts
            // work on that list instead of the one loaded from the file.
            get { return (UndoRedoList<DejaDAL.CropCategoriesXref>)DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.CropCategoriesXref)]; }
            set { DejaDAL.DataList.GetList.Lookup[typeof(DejaDAL.CropCategoriesXref)] = value; }
        }

        #endregion Data
    }

}
