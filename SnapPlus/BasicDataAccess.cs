/*
 * Keeps one shared, in-memory list of records for each type in BasicDAL.Data.Types, held in
 * BasicDAL.DataList.GetList.Lookup, and moves those lists to and from a database file. Init
 * records the file path and, the first time, calls Refresh, which loads every type by reflection
 * through a Reader class nested in that type. Edits are tracked in two places: each record's
 * IsDirty flag, and the delete statements queued in DeleteID. Save builds SQL from the per-type
 * entry in BasicDAL.SQL.SQLookup, runs it in an SQLTransaction, then clears the flags and the
 * queued deletes. Delete queues a statement, removes the record from its list and saves that type
 * at once, while Close nulls every list and marks the store inactive.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;

using SnapPlus.BasicDAL;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus
{
    /// <summary>
    /// BasicDataAccess will refresh and save Basic system type objects.
    /// </summary>
    public sealed class BasicDataAccess
    {
        /// <summary>
        /// Created once, when the class is first used. The private constructor allows no other
        /// instance, so every caller of Data shares dbFile, IsActive and DeleteID.
        /// </summary>
        private static readonly BasicDataAccess instance = new BasicDataAccess();
        /// <summary>
        /// Passed to Log.WriteEntry only for the warning Init writes when the database file is
        /// missing.
        /// </summary>
        public int DebugLevel = 0;

        /// <summary>
        /// Set by Init after the first Refresh, whatever that Refresh returned, and cleared by
        /// Close. While it is false, both Save overloads return 0 without writing, and Init will
        /// load the file again.
        /// </summary>
        public bool IsActive;

        /// <summary>
        /// Empty until Init assigns it, and reset to empty by Close. getList and Refresh(Type) test
        /// File.Exists on this path before reading anything.
        /// </summary>
        private string dbFile = "";

        /// <summary>
        /// List of reference to an item key to delete from the inventory.  Each
        /// key will match a property, such as Name.
        /// </summary>
        public Dictionary<System.Type, Dictionary<Guid, String>> DeleteID = new Dictionary<System.Type, Dictionary<Guid, string>>();

        public Dictionary<Guid, String> DeleteSQL;

        /// <summary>
        /// Private, so the static instance returned by Data is the only one.
        /// </summary>
        private BasicDataAccess()
        {
        }

        /// <summary>
        /// Returns the instance of this class.
        /// </summary>
        public static BasicDataAccess Data
        {
            get { return instance; }
        }

        ~BasicDataAccess()
        {
        }

        /// <summary>
        /// Number of items in the inventory.
        /// </summary>
        public Int32 Count
        {
            // Adds up the Count of every type's list. Lookup holds each list as an untyped object,
            // so Count is read through reflection on List<T>. For example, three types holding 2,
            // 0 and 5 records give 7.
            get
            {
                Int32 count = 0;
                foreach (System.Type t in BasicDAL.Data.Types)
                {
                    System.Collections.IEnumerable ienum = (System.Collections.IEnumerable)BasicDAL.DataList.GetList.Lookup[t];
                    // Count is declared on List<T>, so the closed generic type for t is built
                    // first; reflection can then read Count from an object that is only known as
                    // IEnumerable here.
                    System.Reflection.PropertyInfo cntInfo = typeof(List<>).MakeGenericType(t).GetProperty("Count");
                    count += (int)cntInfo.GetValue(ienum, null);
                }
                return count;
            }
        }

        /// <summary>  Returns path to database file.
        /// </summary>
        public string DBFile
        {
            get { return this.dbFile; }
        }

        private string dbDataSource
        {
            get
            {
                // Built from dbFile on every call, so each read and save opens whichever file Init
                // or Close last set. The same 60 second connection timeout applies to every
                // connection made by this class.
                return "DATA SOURCE=" + dbFile + ";Connection Timeout=60;";
            }
        }

        /// <summary>
        /// Returns data source of the database.
        /// </summary>
        public string DataSource
        {
            get
            {
                return this.dbDataSource;
            }
        }

        /// <summary>
        /// Event that occurs during save is started.
        /// </summary>
        public event EventHandler<BasicDataAccessEventArgs> SaveEvent;

        /// <summary>
        /// Triggers save event.
        /// </summary>
        /// <param name="e">Event argument</param>
        public void OnSaveEvent(BasicDataAccessEventArgs e)
        {
            //
            // Copy to a temporary variable to be thread-safe.
            //
            EventHandler<BasicDataAccessEventArgs> save = SaveEvent;
            // With no subscribers the event is null and nothing is raised. Save() calls this once
            // for each type whose SQL it adds to the combined transaction.
            if (save != null)
            {
                save(this, e);
            }
        }

        /// <summary>
        /// Create a empty database and return the number of records processed.
        /// </summary>
        /// <param name="databaseFile">file name</param>
        public bool Create(string databaseFile)
        {
            // Path.GetExtension returns an empty string when the name has no extension, and only
            // then is ".snapDb" appended: "farm" becomes "farm.snapDb", while "farm.db" is kept as
            // given. Create sets neither dbFile nor IsActive, so Init must still be called to open
            // the new file.
            if (string.IsNullOrWhiteSpace(Path.GetExtension(databaseFile)))
            {
                databaseFile = databaseFile + ".snapDb";
            }

            // A negative result marks failure. Zero or more is success, and the returned boolean
            // mirrors that test.
            int result = BasicDAL.CreateAllSql.CreateTheDatabaseTables(databaseFile);
            if (result >= 0)
            {
                Log.WriteEntry("Created SnapPlus database " + databaseFile);
            }
            else
            {
                Log.WriteEntry("Error creating SnapPlus database " + databaseFile);
            }
            return (result >= 0);
        }

        /// <summary>
        /// Initialize database and return the number of records found.
        /// </summary>
        /// <param name="databaseFile">database file name</param>
        public int Init(string databaseFile)
        {
            int count = 0;
            // dbFile is assigned before any check. Even when the file is missing, DataSource and
            // later saves therefore use the new path.
            this.dbFile = databaseFile;
            if (IsActive == false && File.Exists(databaseFile) == true)
            {
                // IsActive becomes true even when Refresh returns -1, so a later Init call takes
                // the branch below and does not retry the load.
                count = Refresh();
                IsActive = true;
            }
            else if (IsActive == true)
            {
                // Already open: returns the number of registered types, not records, and does not
                // reload the lists even when databaseFile names a different file.
                count = BasicDAL.Data.Types.Count;
            }
            else
            {
                Log.WriteEntry("SnapPlus database " + databaseFile + " not found", DebugLevel, Log.Warning);
            }
            return count;
        }

        /// <summary>
        /// Reads every row of type t through a class nested in t. It looks for a nested class whose
        /// full name is t.FullName plus "+Reader", builds it with the connection string, and calls
        /// its ExecuteWhere(string), passing the OrderBy() text from t's SQL entry. Returns null
        /// when the file does not exist or when any step inside the try throws; that failure is
        /// logged.
        /// </summary>
        private System.Collections.IEnumerable getList(System.Type t)
        {
            object result;
            if (!File.Exists(dbFile))
            {
                return null;
            }

            // The instance is made only to get a type name for the failure message. It needs a
            // public parameterless constructor on t, and it sits outside the try, so a throw here
            // reaches Refresh(Type) rather than the catch below.
            object temp = System.Activator.CreateInstance(t);
            string failMsg = temp.GetType().ToString();

            try
            {
                // FilterTypeName matches the simple name "Reader", so the search can return the
                // Reader classes of other types in the same module. The loop keeps only the one
                // whose full name is t's full name followed by "+Reader", which is how a nested
                // type's full name is written: for a type A.B the match is A.B+Reader.
                Type[] types = t.Module.FindTypes(Module.FilterTypeName, "Reader");
                Type readerType = null;
                foreach (Type type in types)
                {
                    if (type.FullName == t.FullName + "+Reader")
                    {
                        readerType = type;
                    }
                }

                // The reader's constructor must take the connection string as its only argument.
                // If no match was found, readerType is null, CreateInstance throws, and the catch
                // below turns that into a null result.
                object reader = Activator.CreateInstance(readerType, dbDataSource);

                string orderBy = BasicDAL.SQL.SQLookup.GetSql.Lookup[t].OrderBy();
                // Only an overload of ExecuteWhere taking exactly one string is looked up. Its
                // return value is cast to IEnumerable, and callers then read it as a List of t.
                result = readerType.GetMethod("ExecuteWhere", new Type[] { typeof(string) }).Invoke(reader, new object[] { orderBy });

                return (System.Collections.IEnumerable)result;
            }
            catch (Exception ex)
            {
                Log.WriteEntry("Problem reading " + failMsg + "getList: " + ex.Message, Log.Error);
            }
            return null;
        }

        /// <summary>
        /// Refresh database with current download record.  Returns number of records processed.
        /// </summary>
        public int Refresh(System.Type dataType)
        {
            // Returns the number of records read for one type. It returns 0 when the file does not
            // exist, leaving the list untouched, and -1 on any failure. On success the shared list
            // for the type is replaced by the new one and every record's IsDirty is set false, so
            // records just read do not count as changes for Save.
            int count = 0;
            if (File.Exists(dbFile))
            {
                try
                {
                    //
                    // Read information from database.
                    //

                    System.Collections.IEnumerable result = getList(dataType);
                    // Stored before counting. When getList failed and returned null, the lookup
                    // already holds null by the time the count below throws.
                    BasicDAL.DataList.GetList.Lookup[dataType] = result;

                    //
                    // Determine number of records processed.
                    //
                    System.Reflection.PropertyInfo cntInfo = typeof(List<>).MakeGenericType(dataType).GetProperty("Count");
                    // Reading an instance property from a null target throws, so a null result
                    // from getList ends up in the catch and gives -1.
                    count = (int)cntInfo.GetValue(result, null);

                    foreach (object item in result)
                    {
                        // Every record type must have a public IsDirty property that accepts a
                        // bool. If it is missing, dbInfo is null, the call throws, and the type's
                        // result becomes -1.
                        PropertyInfo dbInfo = dataType.GetProperty("IsDirty");
                        dbInfo.SetValue(item, false, null);
                    }
                }
                catch (System.Exception ex)
                {
                    Log.WriteEntry("Problem refreshing BasicDAL " + dataType + ":" + ex.Message, Log.Error);
                    count = -1;
                }
            }
            return count;
        }

        /// <summary>
        /// Refresh database with current download record.  Returns number of records
        /// processed.
        /// </summary>
        public int Refresh()
        {
            // Adds up the record counts of all types. A type returning -1 is logged and the loop
            // goes on loading the rest, but the total is turned into -1 at the end. An exception
            // escaping Refresh(t) stops the loop at once with -1. Example: counts 4, -1 and 6 log
            // a total of 10 and then return -1.
            int len = 0;
            long start = Log.Timer.ElapsedMilliseconds;
            try
            {
                bool refresh = true;
                foreach (System.Type t in BasicDAL.Data.Types)
                {
                    try
                    {
                        int num = Refresh(t);
                        if (num >= 0)
                        {
                            len += num;
                        }
                        else
                        {
                            refresh = false;
                            Log.WriteEntry("Problem refreshing BasicDAL SnapPlus database " + this.dbFile + " in dataType ", Log.Error);
                        }
                    }
                    catch
                    {
                        Log.WriteEntry("Problem refreshing SnapPlus database " + this.dbFile + ": " + t.Name, Log.Error);
                        // After the break, the timing message below still runs and reports -1
                        // records. The refresh flag stays true in this path, so the -1 is kept.
                        len = -1;
                        break;
                    }
                }

                // The full path is shown only at verbosity above 3. Otherwise only the file name
                // without its extension is shown.
                string dbName = (Log.Verbosity > 3) ? dbFile : Path.GetFileNameWithoutExtension(dbFile);
                if (Log.Verbosity > 1)
                {
                    Log.WriteEntry("Refreshed SnapPlus database " + dbName + " with " + len.ToString() + " records in " +
                        ((Log.Timer.ElapsedMilliseconds - start) / 1000.0).ToString() + " sec", 2);
                }
                // The logged line above may show a partial total, but the caller still gets -1.
                if (refresh == false)
                {
                    // one of the refresh calls failed
                    len = -1;
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteEntry("Problem refreshing SnapPlus database " + dbFile + ": " + ex.Message, Log.Error);
                len = -1;
            }
            return len;
        }

        /// <summary>
        /// Returns an empty string when the type has no list; an insert failure is logged and
        /// rethrown.
        /// </summary>
        private string getSaveSql(System.Type dataType)
        {
            // Builds the insert SQL for the type's whole list, then appends every delete statement
            // queued for the type, so inserts always come before deletes. Delete statements are
            // joined with nothing between them.
            string sql = "";

            //
            // Determine if list with data type exists.
            //
            if (BasicDAL.DataList.GetList.Lookup.ContainsKey(dataType) == false)
            {
                return sql;
            }

            object dbList = BasicDAL.DataList.GetList.Lookup[dataType];

            //
            // Save any record with changes to the database.
            //
            try
            {
                // Insert receives the whole list rather than only the dirty records; Insert alone
                // decides which records produce SQL.
                sql += BasicDAL.SQL.SQLookup.GetSql.Lookup[dataType].Insert(dbList);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "Problem in SQLookup getSaveSql() with " + dataType + " ", Log.Error);
                // Rethrown after logging. Save(Type) and Save() then stop in their own catch, and
                // no SQL is executed.
                throw;
            }

            //
            // Append delete SQL
            //
            try
            {
                // A failure while appending deletes is only logged. The string returned then holds
                // the inserts plus any deletes appended before the failure.
                if (DeleteID.ContainsKey(dataType))
                {
                    foreach (string statement in DeleteID[dataType].Values)
                    {
                        sql += statement;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "Problem in getSaveSql() with " + dataType + " ", Log.Error);
            }
            
            //
            // Save to the database.
            //
            return sql;
        }

        /// <summary>
        /// Returns -1 when the type has no entry in Lookup. Otherwise it returns dirty records plus
        /// queued deletes. While deletes are queued, every record in the list is counted, not only
        /// dirty ones, and the delete count is added at the end. Examples: 5 records with 1 dirty
        /// and no deletes give 1; 5 records with 2 deletes queued give 5 + 2 = 7; an empty list
        /// with 2 deletes gives 2, so Save still runs. The Save methods only test this for below,
        /// equal to or above zero.
        /// </summary>
        public int getCountIsDirty(Type dataType)
        {
            int count = -1;

            //
            // Determine if list with data type exists.
            //
            if (BasicDAL.DataList.GetList.Lookup.ContainsKey(dataType) == false)
            {
                return count;
            }

            System.Collections.IEnumerable ienum = (System.Collections.IEnumerable)BasicDAL.DataList.GetList.Lookup[dataType];
            Type listType = typeof(List<>).MakeGenericType(dataType);

            //
            // Save any record with changes to the database.
            //
            try
            {
                // If the list is null or a record lacks IsDirty, the throw is caught below and the
                // count so far is kept, before the deletes are added.
                count = 0;
                foreach (object dbObj in ienum)
                {
                    if (DeleteID.ContainsKey(dataType) && DeleteID[dataType].Count > 0)
                    {
                        count++;
                    }
                    else
                    {
                        bool bDirty = (bool)dataType.GetProperty("IsDirty").GetValue(dbObj, null);
                        if (bDirty)
                        {
                            count++;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "Problem in getCountIsDirty() with " + dataType + " ", Log.Error);
            }

            count += (DeleteID.ContainsKey(dataType) ? DeleteID[dataType].Count : 0);

            return count;
        }

        /// <summary>
        /// Save data to the database for the indicated type.
        /// </summary>
        /// <param name="dataType">data type of list</param>
        public int Save(System.Type dataType)
        {
            // Writes one type's changes in its own transaction. Returns 0 without writing when the
            // store is inactive, when GetBasic.Data.IsReadOnly is true, or when nothing is dirty
            // and no delete is queued. Returns -1 when the type has no list entry. Otherwise it
            // returns the result of SQLTransaction.Execute, or 0 if an exception is caught.
            int numSaved = 0;

            //
            // Return if data access file is inactive.
            //
            if (IsActive == false)
            {
                return numSaved;
            }

            // Read-only mode skips saving but leaves dirty flags and queued deletes in place.
            if (GetBasic.Data.IsReadOnly == true)
            {
                return numSaved;
            }

            int count = getCountIsDirty(dataType);
            if (count < 0)
            {
                return -1;
            }
            else if (count == 0)
            {
                // early exit if nothing is dirty in the type and no deletes
                return 0;
            }
            
            try
            {
                long start = Log.Timer.ElapsedMilliseconds;
                //
                // Save any record with changes to the database.
                //
                string sql = getSaveSql(dataType);
                int len = sql.Length;
                int statements = sql.Split(';').Length;

                SQLTransaction sqlTran = new SQLTransaction();
                // A negative result is the failure signal. Anything else is kept as the number
                // saved and becomes this method's return value.
                numSaved = sqlTran.Execute(dbDataSource, sql);

                if (numSaved < 0)
                {
                    Log.WriteEntry("Error saving BasicDAL list " + dataType, Log.Error);
                }
                else
                {
                    // Flags are cleared only after a non-negative result, so a failed write leaves
                    // its records dirty for the next Save.
                    ResetIsDirty(dataType);
                    string dbName = (Log.Verbosity > 3) ? dbFile : Path.GetFileNameWithoutExtension(dbFile);
                    string typeName = (Log.Verbosity > 3) ? dataType.FullName : dataType.Name;
                    // The timing message is written only when something was saved and verbosity is
                    // above 3.
                    if (numSaved > 0 && Log.Verbosity > 3)
                    {
                        Log.WriteEntry("Saved " + dbName + " : " + typeName + "(" + numSaved.ToString() +
                            ") in " + ((Log.Timer.ElapsedMilliseconds - start) / 1000.0).ToString() + " s",
                            2);
                    }
                }

                if (DeleteID.ContainsKey(dataType))
                {
                    // Reached whether the transaction succeeded or not, so a failed delete stays
                    // queued only if an exception skipped this line.
                    DeleteID[dataType].Clear();
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "Problem in Save() with " + dataType + " ", Log.Error);
            }

            return numSaved;
        }

        /// <summary>
        /// Save data to the database.
        /// </summary>
        public int Save()
        {
            // Saves every type in one combined transaction. Types with a negative dirty count are
            // logged and skipped. Types with changes have their SQL appended and raise SaveEvent
            // with a running index and the total number of types. Example: 10 types, 3 of them
            // changed, raise events with (0,10), (1,10) and (2,10). len serves as that index until
            // Execute's result replaces it.
            int len = 0;

            // The total number of types, passed as the second argument of every SaveEvent.
            int count = BasicDAL.Data.Types.Count;
            //
            // Return if data access file is inactive.
            //
            if (IsActive == false)
            {
                return len;
            }

            if (GetBasic.Data.IsReadOnly == true)
            {
                return len;
            }

            long start = Log.Timer.ElapsedMilliseconds;
            string sql = "";
            try
            {
                //
                // Save any record with changes to the database.
                //
                foreach (System.Type t in BasicDAL.Data.Types)
                {
                    int numItems = getCountIsDirty(t);
                    if (numItems < 0)
                    {
                        Log.WriteEntry("Error saving SnapPlus database " + dbFile + " type " + t.Name, Log.Error);
                    }
                    else if (numItems > 0)
                    {
                        // A rethrown insert error from getSaveSql jumps to the catch below, so no
                        // type's SQL is executed and -1 is returned.
                        sql += getSaveSql(t);
                        // Post-increment, so the first event carries index 0.
                        this.OnSaveEvent(new BasicDataAccessEventArgs(len++, count));
                    }

                    // Save(t) runs only for types with no changes, where its own dirty count makes
                    // it return early; changed types are written by the combined transaction.
                    if (numItems == 0)
                    {
                        Save(t);
                    }
                }

                SQLTransaction sqlTran = new SQLTransaction();
                // When no type had changes, sql is empty and is still passed to Execute; whatever
                // Execute returns becomes len.
                len = sqlTran.Execute(dbDataSource, sql);
                if (len < 0)
                {
                    Log.WriteEntry("Error saving SnapPlus database " + this.dbFile, Log.Error);
                }
                else if (len > 0)
                {
                    string dbName = (Log.Verbosity >= 3) ? dbFile : Path.GetFileNameWithoutExtension(dbFile);
                    // Logged only at verbosity above 3.
                    if (Log.Verbosity > 3)
                        Log.WriteEntry("Saving SnapPlus database " + dbName + " with " + len.ToString() + " records in " +
                            ((Log.Timer.ElapsedMilliseconds - start) / 1000.0).ToString() + " sec");
                }

            }
            catch (Exception ex)
            {
                // Remove(300) keeps the first 300 characters of a longer message, so the log entry
                // stays short.
                int strLen = 300;
                len = -1;
                Log.WriteEntry("Error Save() SnapPlus database " + this.dbFile + ":" + (ex.Message.Length > strLen ? ex.Message.Remove(strLen) : ex.Message), Log.Error);
            }

            if (len < 0)
            {
                // Returning here leaves dirty flags and queued deletes untouched, so a later Save
                // sends the same changes again.
                return len;
            }

            //
            // Just in case, lets make sure all the IsDirty properties are set to false.
            //
            try
            {
                // This runs only after a successful transaction, so after Save() every dirty
                // flag and pending delete is cleared.
                foreach (System.Type t in BasicDAL.Data.Types)
                {
                    ResetIsDirty(t);
                    if (DeleteID.ContainsKey(t))
                    {
                        DeleteID[t].Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry("Error clearing DeleteID :" + ex.Message, "Save()", Log.Error);
            }

            return len;
        }

        /// <summary>
        /// Resets dirty flag all saved records.
        /// </summary>
        /// <param name="dataType">data type</param>
        public int ResetIsDirty(System.Type dataType)
        {
            // Returns -1 when the type has no entry in Lookup. Otherwise it returns how many
            // records had IsDirty true and were set false: 5 records with 2 dirty give 2. A null
            // list makes foreach throw to the caller. In both Save methods that throw lands in
            // their catch.
            int count = 0;
            //
            // Determine if list with data type exists.
            //
            if (BasicDAL.DataList.GetList.Lookup.ContainsKey(dataType) == false)
            {
                return -1;
            }

            System.Collections.IEnumerable ienum = (System.Collections.IEnumerable)BasicDAL.DataList.GetList.Lookup[dataType];
            System.Type listType = typeof(List<>).MakeGenericType(dataType);

            foreach (object dbObj in ienum)
            {
                PropertyInfo dbInfo = dataType.GetProperty("IsDirty");
                if ((bool)dbInfo.GetValue(dbObj, null))
                {
                    dbInfo.SetValue(dbObj, false, null);
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Update the database with deletion of this record.
        /// </summary>
        /// <param name="dbObj">object to delete</param>
        public bool Delete(object dbObj)
        {
            // Returns false for null and for objects whose type is not registered in Types.
            // Otherwise it queues the type's DeleteAllByID statement under the record's ID,
            // removes the record from its list, and calls Save for the type at once. The result
            // reflects only the removal, not the save. If the store is inactive or read-only, Save
            // writes nothing and the statement stays queued for a later Save.
            bool result = false;
            if (dbObj == null)
            {
                return result;
            }

            //
            // Determine if item type is valid in our current list of items.
            //
            System.Type dataType = dbObj.GetType();
            // Matched by FullName, so the object's exact runtime type must be registered; an
            // instance of a type derived from a registered type is refused here.
            if (BasicDAL.Data.Types.Exists(item => item.FullName == dataType.FullName) == false)
            {
                return result;
            }

            // Read outside the try. The type must have a readable ID property holding a Guid, or
            // the throw reaches the caller.
            Guid ID = (Guid)dataType.GetProperty("ID").GetValue(dbObj, null);
            try
            {
                string sql = BasicDAL.SQL.SQLookup.GetSql.Lookup[dataType].DeleteAllByID(dbObj);
                // add item to overall delete list
                if (DeleteID.ContainsKey(dataType) == false)
                {
                    DeleteID[dataType] = new Dictionary<System.Guid, string>();
                }
                // Keyed by ID, so deleting the same record twice keeps a single statement, the
                // latest.
                DeleteID[dataType][ID] = sql;

                object dbList = BasicDAL.DataList.GetList.Lookup[dataType];
                // List<T>.Remove compares with Equals and returns false when nothing matched. The
                // delete statement is still queued and saved in that case.
                result = (bool)typeof(List<>).MakeGenericType(dataType).GetMethod("Remove").Invoke(dbList, new object[] { dbObj });

                Save(dataType);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "Problem in Delete() with " + dataType + " ", Log.Error);
            }
            return result;
        }

        /// <summary>
        /// Close the current connection to file.
        /// </summary>
        /// <returns>A success or failure</returns>
        public bool Close()
        {
            // Sets each type's entry to null rather than removing it, so ContainsKey still finds
            // the type afterwards. DeleteID is left as it is, and the result is always true.
            bool result = true;
            foreach (System.Type t in BasicDAL.Data.Types)
            {
                BasicDAL.DataList.GetList.Lookup[t] = null;
            }
            IsActive = false;
            dbFile = "";

            return result;
        }

        public List<dbVersion> dbVersionList
        {
            // The getter returns the same list object Refresh stored, so edits made through it are
            // what Save writes, and it yields null after Close. The setter replaces the shared
            // entry seen by Count, Save and every other accessor. The accessors below follow this
            // same pattern, one per type.
            get { return (List<dbVersion>)BasicDAL.DataList.GetList.Lookup[typeof(dbVersion)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(dbVersion)] = value; }
        }

        public List<dbUsers> dbUsersList
        {
            get { return (List<dbUsers>)BasicDAL.DataList.GetList.Lookup[typeof(dbUsers)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(dbUsers)] = value; }
        }

        public List<mapFarm> mapFarmList
        {
            get { return (List<mapFarm>)BasicDAL.DataList.GetList.Lookup[typeof(mapFarm)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(mapFarm)] = value; }
        }

        public List<mapFields> mapFieldsList
        {
            get { return (List<mapFields>)BasicDAL.DataList.GetList.Lookup[typeof(mapFields)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(mapFields)] = value; }
        }

        public List<mapSpreadableAcres> mapSpreadableAcresList
        {
            get { return (List<mapSpreadableAcres>)BasicDAL.DataList.GetList.Lookup[typeof(mapSpreadableAcres)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(mapSpreadableAcres)] = value; }
        }

        public List<mapSoilSamplePoints> mapSoilSamplePointsList
        {
            get { return (List<mapSoilSamplePoints>)BasicDAL.DataList.GetList.Lookup[typeof(mapSoilSamplePoints)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(mapSoilSamplePoints)] = value; }
        }

        public List<mapFieldSoils> mapFieldSoilsList
        {
            get { return (List<mapFieldSoils>)BasicDAL.DataList.GetList.Lookup[typeof(mapFieldSoils)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(mapFieldSoils)] = value; }
        }

        public List<mapRestrictions> mapRestrictionsList
        {
            get { return (List<mapRestrictions>)BasicDAL.DataList.GetList.Lookup[typeof(mapRestrictions)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(mapRestrictions)] = value; }
        }

        public List<mapDifferences> mapDifferencesList
        {
            get { return (List<mapDifferences>)BasicDAL.DataList.GetList.Lookup[typeof(mapDifferences)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(mapDifferences)] = value; }
        }

        public List<mapFeatures> mapFeaturesList
        {
            get { return (List<mapFeatures>)BasicDAL.DataList.GetList.Lookup[typeof(mapFeatures)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(mapFeatures)] = value; }
        }

        public List<mapAnnotations> mapAnnotationsList
        {
            get { return (List<mapAnnotations>)BasicDAL.DataList.GetList.Lookup[typeof(mapAnnotations)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(mapAnnotations)] = value; }
        }

        public List<mapPolygonFeatures> mapPolygonFeaturesList
        {
            get { return (List<mapPolygonFeatures>)BasicDAL.DataList.GetList.Lookup[typeof(mapPolygonFeatures)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(mapPolygonFeatures)] = value; }
        }

        public List<CFactorLookup> CFactorLookupList
        {
            get { return (List<CFactorLookup>)BasicDAL.DataList.GetList.Lookup[typeof(CFactorLookup)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(CFactorLookup)] = value; }
        }

        public List<Sites> SitesList
        {
            get { return (List<Sites>)BasicDAL.DataList.GetList.Lookup[typeof(Sites)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(Sites)] = value; }
        }

        public List<FarmSitesXref> FarmSitesXrefList
        {
            get { return (List<FarmSitesXref>)BasicDAL.DataList.GetList.Lookup[typeof(FarmSitesXref)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(FarmSitesXref)] = value; }
        }

        public List<Farms> FarmsList
        {
            get { return (List<Farms>)BasicDAL.DataList.GetList.Lookup[typeof(Farms)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(Farms)] = value; }
        }

        public List<FarmPlans> FarmPlansList
        {
            get { return (List<FarmPlans>)BasicDAL.DataList.GetList.Lookup[typeof(FarmPlans)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(FarmPlans)] = value; }
        }

        public List<FarmFieldsXref> FarmFieldsXrefList
        {
            get { return (List<FarmFieldsXref>)BasicDAL.DataList.GetList.Lookup[typeof(FarmFieldsXref)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(FarmFieldsXref)] = value; }
        }

        public List<Fields> FieldsList
        {
            get { return (List<Fields>)BasicDAL.DataList.GetList.Lookup[typeof(Fields)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(Fields)] = value; }
        }

        public List<FieldSpreadableAcres> FieldSpreadableAcresList
        {
            get { return (List<FieldSpreadableAcres>)BasicDAL.DataList.GetList.Lookup[typeof(FieldSpreadableAcres)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(FieldSpreadableAcres)] = value; }
        }
        public List<FieldProblems> FieldProblemsList
        {
            get { return (List<FieldProblems>)BasicDAL.DataList.GetList.Lookup[typeof(FieldProblems)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(FieldProblems)] = value; }
        }

        public List<FieldRestrictions> FieldRestrictionsList
        {
            get { return (List<FieldRestrictions>)BasicDAL.DataList.GetList.Lookup[typeof(FieldRestrictions)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(FieldRestrictions)] = value; }
        }

        public List<GDDOverride> GDDOverrideList
        {
            get { return (List<GDDOverride>)BasicDAL.DataList.GetList.Lookup[typeof(GDDOverride)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(GDDOverride)] = value; }
        }

        public List<QueryBuilder> QueryBuilderList
        {
            get { return (List<QueryBuilder>)BasicDAL.DataList.GetList.Lookup[typeof(QueryBuilder)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(QueryBuilder)] = value; }
        }

        public List<FieldPlans> FieldPlansList
        {
            get { return (List<FieldPlans>)BasicDAL.DataList.GetList.Lookup[typeof(FieldPlans)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(FieldPlans)] = value; }
        }

        public List<SubFarmNames> SubFarmNamesList
        {
            get { return (List<SubFarmNames>)BasicDAL.DataList.GetList.Lookup[typeof(SubFarmNames)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(SubFarmNames)] = value; }
        }

        public List<GroupNames> GroupNamesList
        {
            get { return (List<GroupNames>)BasicDAL.DataList.GetList.Lookup[typeof(GroupNames)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(GroupNames)] = value; }
        }

        public List<GroupFieldsXref> GroupFieldsXrefList
        {
            get { return (List<GroupFieldsXref>)BasicDAL.DataList.GetList.Lookup[typeof(GroupFieldsXref)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(GroupFieldsXref)] = value; }
        }

        public List<ContactNames> ContactNamesList
        {
            get { return (List<ContactNames>)BasicDAL.DataList.GetList.Lookup[typeof(ContactNames)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(ContactNames)] = value; }
        }

        public List<ContactsXref> ContactsXrefList
        {
            get { return (List<ContactsXref>)BasicDAL.DataList.GetList.Lookup[typeof(ContactsXref)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(ContactsXref)] = value; }
        }

        public List<AnimalUnits> AnimalUnitsList
        {
            get { return (List<AnimalUnits>)BasicDAL.DataList.GetList.Lookup[typeof(AnimalUnits)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(AnimalUnits)] = value; }
        }

        public List<FertilizerNames> FertilizerNamesList
        {
            get { return (List<FertilizerNames>)BasicDAL.DataList.GetList.Lookup[typeof(FertilizerNames)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(FertilizerNames)] = value; }
        }

        public List<FertilizerSources> FertilizerSourcesList
        {
            get { return (List<FertilizerSources>)BasicDAL.DataList.GetList.Lookup[typeof(FertilizerSources)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(FertilizerSources)] = value; }
        }

        public List<FertilizerApps> FertilizerAppsList
        {
            get { return (List<FertilizerApps>)BasicDAL.DataList.GetList.Lookup[typeof(FertilizerApps)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(FertilizerApps)] = value; }
        }

        public List<BiosolidSources> BiosolidSourcesList
        {
            get { return (List<BiosolidSources>)BasicDAL.DataList.GetList.Lookup[typeof(BiosolidSources)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(BiosolidSources)] = value; }
        }

        public List<NutrientNames> NutrientNamesList
        {
            get { return (List<NutrientNames>)BasicDAL.DataList.GetList.Lookup[typeof(NutrientNames)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(NutrientNames)] = value; }
        }

        public List<NutrientSources> NutrientSourcesList
        {
            get { return (List<NutrientSources>)BasicDAL.DataList.GetList.Lookup[typeof(NutrientSources)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(NutrientSources)] = value; }
        }

        public List<ManureAnalysis> ManureAnalysisList
        {
            get { return (List<ManureAnalysis>)BasicDAL.DataList.GetList.Lookup[typeof(ManureAnalysis)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(ManureAnalysis)] = value; }
        }

        public List<NutrientApps> NutrientAppsList
        {
            get { return (List<NutrientApps>)BasicDAL.DataList.GetList.Lookup[typeof(NutrientApps)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(NutrientApps)] = value; }
        }

        public List<NutrientDailyLog> NutrientDailyLogList
        {
            get { return (List<NutrientDailyLog>)BasicDAL.DataList.GetList.Lookup[typeof(NutrientDailyLog)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(NutrientDailyLog)] = value; }
        }

        public List<NutrientDailyLogXref> NutrientDailyLogXrefList
        {
            get { return (List<NutrientDailyLogXref>)BasicDAL.DataList.GetList.Lookup[typeof(NutrientDailyLogXref)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(NutrientDailyLogXref)] = value; }
        }

        public List<NutrientProduction> NutrientProductionList
        {
            get { return (List<NutrientProduction>)BasicDAL.DataList.GetList.Lookup[typeof(NutrientProduction)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(NutrientProduction)] = value; }
        }

        public List<NutrientCosts> NutrientCostsList
        {
            get { return (List<NutrientCosts>)BasicDAL.DataList.GetList.Lookup[typeof(NutrientCosts)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(NutrientCosts)] = value; }
        }

        public List<LimeNames> LimeNamesList
        {
            get { return (List<LimeNames>)BasicDAL.DataList.GetList.Lookup[typeof(LimeNames)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(LimeNames)] = value; }
        }

        public List<LimeSources> LimeSourcesList
        {
            get { return (List<LimeSources>)BasicDAL.DataList.GetList.Lookup[typeof(LimeSources)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(LimeSources)] = value; }
        }

        public List<LimeApps> LimeAppsList
        {
            get { return (List<LimeApps>)BasicDAL.DataList.GetList.Lookup[typeof(LimeApps)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(LimeApps)] = value; }
        }

        public List<PitNames> PitNamesList
        {
            get { return (List<PitNames>)BasicDAL.DataList.GetList.Lookup[typeof(PitNames)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(PitNames)] = value; }
        }

        public List<PitSources> PitSourcesList
        {
            get { return (List<PitSources>)BasicDAL.DataList.GetList.Lookup[typeof(PitSources)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(PitSources)] = value; }
        }

        public List<SpreaderNames> SpreaderNamesList
        {
            get { return (List<SpreaderNames>)BasicDAL.DataList.GetList.Lookup[typeof(SpreaderNames)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(SpreaderNames)] = value; }
        }

        public List<SpreaderSources> SpreaderSourcesList
        {
            get { return (List<SpreaderSources>)BasicDAL.DataList.GetList.Lookup[typeof(SpreaderSources)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(SpreaderSources)] = value; }
        }

        public List<SpreaderCalibrationInfo> SpreaderCalibrationInfoList
        {
            get { return (List<SpreaderCalibrationInfo>)BasicDAL.DataList.GetList.Lookup[typeof(SpreaderCalibrationInfo)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(SpreaderCalibrationInfo)] = value; }
        }

        public List<AnimalGroups> AnimalGroupsList
        {
            get { return (List<AnimalGroups>)BasicDAL.DataList.GetList.Lookup[typeof(AnimalGroups)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(AnimalGroups)] = value; }
        }

        public List<GrazingHerds> GrazingHerdsList
        {
            get { return (List<GrazingHerds>)BasicDAL.DataList.GetList.Lookup[typeof(GrazingHerds)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(GrazingHerds)] = value; }
        }

        public List<GrazingAnimals> GrazingAnimalsList
        {
            get { return (List<GrazingAnimals>)BasicDAL.DataList.GetList.Lookup[typeof(GrazingAnimals)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(GrazingAnimals)] = value; }
        }

        public List<GrazingRates> GrazingRatesList
        {
            get { return (List<GrazingRates>)BasicDAL.DataList.GetList.Lookup[typeof(GrazingRates)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(GrazingRates)] = value; }
        }

        
        
        public List<Rotations> RotationsList
        {
            get { return (List<Rotations>)BasicDAL.DataList.GetList.Lookup[typeof(Rotations)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(Rotations)] = value; }
        }

        public List<RotationApps> RotationAppsList
        {
            get { return (List<RotationApps>)BasicDAL.DataList.GetList.Lookup[typeof(RotationApps)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(RotationApps)] = value; }
        }

        public List<RotationData> RotationDataList
        {
            get { return (List<RotationData>)BasicDAL.DataList.GetList.Lookup[typeof(RotationData)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(RotationData)] = value; }
        }

        public List<CropYears> CropYearsList
        {
            get { return (List<CropYears>)BasicDAL.DataList.GetList.Lookup[typeof(CropYears)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(CropYears)] = value; }
        }

        public List<ModelResultsR2> ModelResultsR2List
        {
            get { return (List<ModelResultsR2>)BasicDAL.DataList.GetList.Lookup[typeof(ModelResultsR2)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(ModelResultsR2)] = value; }
        }

        public List<ModelResultsR2PTrade> ModelResultsR2PTradeList
        {
            get { return (List<ModelResultsR2PTrade>)BasicDAL.DataList.GetList.Lookup[typeof(ModelResultsR2PTrade)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(ModelResultsR2PTrade)] = value; }
        }

        public List<ModelResultsPI> ModelResultsPIList
        {
            get { return (List<ModelResultsPI>)BasicDAL.DataList.GetList.Lookup[typeof(ModelResultsPI)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(ModelResultsPI)] = value; }
        }

        public List<ModelResultsNM> ModelResultsNMList
        {
            get { return (List<ModelResultsNM>)BasicDAL.DataList.GetList.Lookup[typeof(ModelResultsNM)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(ModelResultsNM)] = value; }
        }

        public List<ModelResultsLR> ModelResultsLRList
        {
            get { return (List<ModelResultsLR>)BasicDAL.DataList.GetList.Lookup[typeof(ModelResultsLR)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(ModelResultsLR)] = value; }
        }

        public List<ModelResultsCompliance> ModelResultsComplianceList
        {
            get { return (List<ModelResultsCompliance>)BasicDAL.DataList.GetList.Lookup[typeof(ModelResultsCompliance)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(ModelResultsCompliance)] = value; }
        }

        public List<SelectedCounties> SelectedCountiesList
        {
            get { return (List<SelectedCounties>)BasicDAL.DataList.GetList.Lookup[typeof(SelectedCounties)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(SelectedCounties)] = value; }
        }

        public List<SelectedCrops> SelectedCropsList
        {
            get { return (List<SelectedCrops>)BasicDAL.DataList.GetList.Lookup[typeof(SelectedCrops)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(SelectedCrops)] = value; }
        }

        public List<SoilTests> SoilTestsList
        {
            get { return (List<SoilTests>)BasicDAL.DataList.GetList.Lookup[typeof(SoilTests)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(SoilTests)] = value; }
        }

        public List<SoilTestSamples> SoilTestSamplesList
        {
            get { return (List<SoilTestSamples>)BasicDAL.DataList.GetList.Lookup[typeof(SoilTestSamples)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(SoilTestSamples)] = value; }
        }

        public List<CropCategories> CropCategoriesList
        {
            get { return (List<CropCategories>)BasicDAL.DataList.GetList.Lookup[typeof(CropCategories)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(CropCategories)] = value; }
        }

        /// <summary>
        /// Refresh, Save, Count and Close loop only over BasicDAL.Data.Types. An accessor whose
        /// type is not registered there returns whatever was last assigned, and that list is never
        /// loaded, saved or cleared by this class.
        /// </summary>
        public List<CropCategoriesXref> CropCategoriesXrefList
        {
            get { return (List<CropCategoriesXref>)BasicDAL.DataList.GetList.Lookup[typeof(CropCategoriesXref)]; }
            set { BasicDAL.DataList.GetList.Lookup[typeof(CropCategoriesXref)] = value; }
        }
    }
}
