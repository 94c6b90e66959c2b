/*
 * Merges one farm's SQLite database into another through a single shared instance. ImportFarm
 * checks both files, works on copies, and calls updateNames and then importTables; importTables
 * turns each copied import row into an INSERT that is tried first on the timestamped copy and then
 * replayed on the home file. The two connections, the INSERT list, the scratch update list, the
 * error list, HomeFarmID and the year bounds are instance fields that every caller shares. The
 * public readers in the getTableData region work on their own: each opens a file by path, loads
 * one table and returns typed rows. They swap old field, test, name and source IDs for new ones
 * through pairs of lists that share indexes, so name readers run before source readers, sources
 * before applications, and soil tests before samples and crop years. Errors are mostly recorded in
 * LastError and the system log rather than thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Logging;
using SnapPlus;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;

namespace DatabaseMaint
{
    /// <summary>
    /// Imports a farm from another database into the currently selected farm.
    /// 
    /// </summary>
    public class MergeFarms : AbstractSnapPlus
    {
        #region attributes
        /// <summary>
        /// Connection on the home side. ImportFarm first points it at the timestamped copy, where
        /// the rehearsal INSERTs run, and later at the home file for the replay. getColumnNames
        /// reads column types only through this field, so it stays null, and that method fails,
        /// until ImportFarm has built it.
        /// </summary>
        SQLiteConnection dbConnection = null;
        /// <summary>
        /// Connection to the temporary copy of the import file. updateFarmIDs, updateFieldNames and
        /// updateSourceNames write their renames and deletes through it, and importTables and
        /// getImportSitesSql then read the edited rows back from the same copy.
        /// </summary>
        SQLiteConnection importConnection = null;

        private const int STATUS_ABORT = -1;
        private const int STATUS_SUCCESS = 1;
        private const int STATUS_FAILURE = 0;
        private const string exceptionHeader = "MergeFarms exception: ";
        private const string className = "MergeFarms: ";

        List<string> m_SqlInserts = new List<string>();
        public List<string> SqlInserts { get { return m_SqlInserts; } set { m_SqlInserts = value; } }
        List<string> theUpdates = new List<string>();

        /// <summary>
        /// Messages gathered across calls, each prefixed with the method that produced it.
        /// ImportFarm clears it at the start of a merge, but the public readers only add to it, so
        /// messages from readers called on their own pile up until the next ImportFarm.
        /// </summary>
        private List<string> m_LastError = new List<string>();
        public List<string> LastError { get { return m_LastError; } set { m_LastError = value; } }

        /// <summary>
        /// Set by updateFarmIDs and written into every farmID column by importTables.
        /// </summary>
        public string HomeFarmID { get; set; }

        /// <summary>
        /// StartYear and EndYear limit the crop years copied by the readers. Values at or beyond
        /// 1980 and 2100 switch the matching bound off.
        /// </summary>
        public int StartYear { get; set; }
        public int EndYear { get; set; }
        #endregion

        #region constructors
        /// <summary>
        /// A single shared instance. LastError, year bounds and SqlInserts persist between calls.
        /// ImportFarm clears only LastError and SqlInserts.
        /// </summary>
        private static readonly MergeFarms instance = new MergeFarms();

        /// <summary>
        /// Private, so the static instance below is the only object. Every field set during one
        /// merge is still in place when the next call through Data begins.
        /// </summary>
        private MergeFarms()
        {
            HomeFarmID = "";
            // With StartYear at 0, the clipping test in getFieldPlanData, which needs StartYear
            // above 1980, is false, so plans keep their stored start and length until a caller
            // raises StartYear.
            StartYear = 0;
            EndYear = 0;
        }

        /// <summary>
        /// Every caller reaches the same instance through this property, so the connections, lists
        /// and year bounds are shared by all of them.
        /// </summary>
        public static MergeFarms Data { get { return instance; } }
        #endregion

        #region private methods
        /// <summary>
        /// Attempts to connect to the database file.  Returns null on error
        /// </summary>
        /// <param name="dbFile"></param>
        /// <returns></returns>
        private SQLiteConnection getConnection(string dbFile)
        {
            string methodName = "getConnection";
            SQLiteConnection theConn = null;
            try
            {
                // Building the connection object does not open the file, so a bad path is usually
                // reported later, when getDbReaderTable or executeUpdate opens it, rather than by
                // this catch. The path is placed in the connection string as given, with no
                // FailIfMissing setting, so opening a path that does not exist creates an empty
                // database file rather than failing.
                theConn = new SQLiteConnection("Data Source=" + dbFile);
            }
            catch (Exception e)
            {
                string msg = e.Message;
                // The message goes to LastError, which ImportFarm's caller can read, and to the
                // system log; the exception is not rethrown.
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            // Null only when the constructor threw. Every caller in this class checks for null and
            // returns false or an empty result.
            return theConn;
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside an SQL string literal.
        /// </summary>
        private string escapeSql(string value)
        {
            // A null value becomes an empty string literal, not SQL NULL. For example Farmer's Lot
            // becomes Farmer''s Lot, which SQLite reads back as Farmer's Lot inside single quotes.
            if (value == null) return "";
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps a table or column name in double quotes so it is read as a single identifier.
        /// </summary>
        private string quoteIdentifier(string name)
        {
            if (name == null) return "\"\"";
            // Embedded double quotes are doubled and the whole name is wrapped, so Fields becomes
            // "Fields" and a name holding a double quote keeps it as one character inside the
            // identifier.
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Returns a numeric value as it is, an empty value as NULL and any other value as an SQL
        /// string literal.
        /// </summary>
        private string numericLiteral(string value)
        {
            double number;
            // An empty value, which is what a NULL cell gives through ToString, becomes SQL NULL.
            // The callers pass ToString results, so value is a string here, never null.
            if (value.Length == 0) return "NULL";
            // Parsing uses the invariant culture, so 4.25 and -3e2 pass and are returned as
            // written, while 4,25 fails and is quoted as '4,25'. The original text, not the parsed
            // double, goes into the SQL, so no digits are lost or reformatted.
            if (double.TryParse(value, System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out number)) return value;
            // Anything else, such as a word stored in a numeric column, is written as a quoted and
            // escaped string and left for SQLite to store under the column's affinity.
            return "'" + escapeSql(value) + "'";
        }

        /// <summary>
        /// Runs every statement in the list as one transaction. If any statement throws, the whole
        /// batch is rolled back and false is returned. The connection is closed afterwards even if
        /// it was open on entry.
        /// </summary>
        public bool executeUpdate(SQLiteConnection conn, List<string> sqlText)
        {
            string methodName = "executeUpdate";

            // Stays false unless every statement ran and the commit succeeded.
            bool returnVal = false;

            if (!sqlText.Contains("PRAGMA PRIMARY_KEYS=OFF;"))
            {
                sqlText.Insert(0, "PRAGMA PRIMARY_KEYS=OFF;");
                sqlText.Insert(0, "PRAGMA FORIEGN_KEYS=OFF;");
            }

            SQLiteCommand sql_com = null;

            // Only a closed connection is opened; an open one is used as it is. Open is outside
            // the try block, so an exception from opening is not caught here and reaches the
            // caller; ImportFarm's replay catches it.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();
            using (SQLiteTransaction sqlTrans = conn.BeginTransaction())
            {
                try
                {
                    // One command object serves the whole batch; only its text changes per
                    // statement.
                    sql_com = new SQLiteCommand(conn);
                    foreach (string theLine in sqlText)
                    {
                        sql_com.CommandText = theLine;
                        // The first statement that throws ends the loop, so later statements never
                        // run and control passes straight to the rollback.
                        sql_com.ExecuteNonQuery();
                    }
                    // Reached only when every statement ran without throwing.
                    sqlTrans.Commit();
                    returnVal = true;
                }
                catch (Exception e)
                {
                    // Rollback undoes each statement of the batch that already ran, so a failed
                    // batch leaves the database as it was before the call.
                    sqlTrans.Rollback();
                    string msg = "Error: " + e.Message;
                    // The failing statement's text is not recorded, only the exception message.
                    LastError.Add(methodName + " - " + msg);
                    Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
                }
            }
            // Runs on success and on failure, so every caller finds the connection closed
            // afterwards and the next use reopens it.
            if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            return returnVal;
        }

        // DataReader Utilities
        public bool getDbReaderTable(SQLiteConnection conn, string sqlText, out DataTable table)
        {
            // Runs one query and loads all rows into a new DataTable. The out table is created
            // before anything can fail, so callers that ignore the result still get a table that
            // is not null, empty when the query failed early. The connection is closed in the
            // finally block whatever its state on entry, so each read opens it afresh.
            string methodName = "getDbReaderTable";
            SQLiteDataReader sql_rdr = null;
            table = new DataTable();

            bool returnVal = false;
            try
            {
                if (conn.State == System.Data.ConnectionState.Closed) conn.Open();

                var cmd = new SQLiteCommand(conn);
                cmd.CommandText = sqlText;
                sql_rdr = cmd.ExecuteReader();

                // Load takes the schema and all rows from the reader; column names in the result
                // come from the query, and row order is the order SQLite returned.
                table.Load(sql_rdr);
                returnVal = true;
            }
            catch (Exception e)
            {
                string msg = "ExecuteReader failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                // The reader is null when opening or ExecuteReader failed, so it is closed only
                // when it was created.
                if (sql_rdr != null)
                {
                    sql_rdr.Close();
                    sql_rdr.Dispose();
                }
                // Closing here means every reader in this class leaves its connection closed,
                // including dbConnection and importConnection during a merge.
                conn.Close();
            }
            return returnVal;
        }

        /// <summary>
        /// Lists each entry that sqlite_master marks as a table, in the order SQLite returns them;
        /// importTables copies tables in this order. On a failed read the list is empty and the
        /// method returns false.
        /// </summary>
        private bool getTablesNames(SQLiteConnection conn, out List<string> theTables)
        {
            string methodName = "getTablesNames";

            bool returnVal = false;
            // A new list is made before the read, so a failure gives the caller an empty list
            // rather than null.
            theTables = new List<string>();

            DataTable table = null;
            string sqlText = @"SELECT * FROM sqlite_master WHERE type='table';";
            if (getDbReaderTable(conn, sqlText, out table))
            {
                try
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        // sqlite_master keeps each table's name in its name column.
                        string theName = table.Rows[i]["name"].ToString();
                        theTables.Add(theName);
                    }
                    // True only when the read succeeded and every row yielded a name.
                    returnVal = true;
                }
                catch (Exception e)
                {
                    string msg = "table.read failure. " + e.Message;
                    LastError.Add(methodName + " - " + msg);
                    Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Returns the tables for which Utility.Data.ColumnExists reports the column with the value
        /// 1. updateFarmIDs and updateFieldNames use the count of these tables to decide whether
        /// the import file is usable.
        /// </summary>
        public bool getTablesWithColumnName(SQLiteConnection conn, string columnName, out List<string> theTables)
        {
            string methodName = "getTablesWithColumnName";

            bool returnVal = false;

            theTables = new List<string>();

            DataTable table = null;
            string sqlText = @"SELECT * FROM sqlite_master WHERE type='table';";
            // getDbReaderTable closes conn before returning, so ColumnExists is handed a closed
            // connection for each table it checks.
            if (getDbReaderTable(conn, sqlText, out table))
            {
                try
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        string theName = table.Rows[i]["name"].ToString();
                        // Any result other than 1 leaves the table out of the list.
                        if (Utility.Data.ColumnExists(conn, theName, columnName) == 1)
                        {
                            theTables.Add(table.Rows[i]["name"].ToString());
                        }
                    }
                    // True even when no table has the column; callers judge the list by its count.
                    returnVal = true;
                }
                catch (Exception e)
                {
                    string msg = "table.read failure. " + e.Message;
                    LastError.Add(methodName + " - " + msg);
                    Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Reads column names and upper-cased declared types from the home connection, in table
        /// order, into two lists that share the same index. The method fails if ImportFarm has not
        /// yet set dbConnection.
        /// </summary>
        public bool getColumnNames(string tableName, out List<string> columnNames, out List<string> columnTypes)
        {
            string methodName = "getColumnNames(" + tableName + ") ";

            bool returnVal = false;

            columnNames = new List<string>();
            // Both lists are created fresh, so on every failure path the caller gets empty lists,
            // never null.
            columnTypes = new List<string>();

            // A null table name or a missing home connection returns false. importTables ignores
            // this result, and with an empty column list every import column then counts as
            // unknown to the home table.
            if (tableName == null || dbConnection == null) 
            {
                string msg = "failure.";
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, 1, Syslog.Log.Warning);
                return returnVal;
            }

            string sqlText = "PRAGMA table_info('" + escapeSql(tableName) + "');";

            SQLiteDataReader sql_rdr = null;
            try
            {
                if (dbConnection.State == System.Data.ConnectionState.Closed) dbConnection.Open();

                var cmd = new SQLiteCommand(dbConnection);
                cmd.CommandText = sqlText;
                sql_rdr = cmd.ExecuteReader();
            }
            catch (Exception e)
            {
                // On this path the method returns early, so the reader and connection are released
                // here instead of at the end.
                if (sql_rdr != null) sql_rdr.Dispose();
                if (dbConnection.State == System.Data.ConnectionState.Open) dbConnection.Close();
                string msg = "ExecuteReader failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
                return returnVal;
            }

            DataTable columns = new DataTable();
            try
            {
                columns.Load(sql_rdr);

                for (int i = 0; i < columns.Rows.Count; i++)
                {
                    string columnName = columns.Rows[i]["name"].ToString();
                    // A column declared without a type gives an empty string, which stays empty
                    // after ToUpper; importTables then writes its values through numericLiteral.
                    string colType = columns.Rows[i]["type"].ToString();
                    columnNames.Add(columnName);
                    // Upper-casing makes the type tests in importTables independent of how the
                    // schema spelled the type, so text and Text are both seen as TEXT.
                    columnTypes.Add(colType.ToUpper());
                }
            }
            catch (Exception e)
            {
                // A failed load releases the reader and connection, logs the stack trace and
                // returns false with whatever names were added before the failure.
                sql_rdr.Close();
                sql_rdr.Dispose();
                if (dbConnection.State == System.Data.ConnectionState.Open) dbConnection.Close();
                string msg = methodName + " - table.load failure.";
                m_LastError.Add(msg);
                Syslog.Log.WriteEntry(msg + e.StackTrace, Syslog.Log.Error);
                return false;
            }

            // Normal exit also leaves dbConnection closed.
            sql_rdr.Close();
            sql_rdr.Dispose();
            if (dbConnection.State == System.Data.ConnectionState.Open) dbConnection.Close();
            return true;
        }

        /// <summary>
        /// Reads only the first Farms row. It returns false when the read fails or the table is
        /// empty. If the row lacks a column it returns true with empty strings.
        /// </summary>
        private bool getFarmInfo(SQLiteConnection conn, out string farmID, out string farmName)
        {
            string methodName = "updateFarmNames";
            bool returnVal = false;

            farmID = "";
            // Both out values start empty, so every return path hands back strings that are not
            // null.
            farmName = "";

            DataTable table = null;
            // No ORDER BY is given, so the row used is the first one SQLite returns.
            string sqlText = @"SELECT ID,Name FROM Farms;";
            if (!getDbReaderTable(conn, sqlText, out table))
            {
                return false;
            }
            // An empty Farms table gives false with both out values empty.
            if (table.Rows.Count <= 0) return false;

            returnVal = true;
            try
            {
                farmID = table.Rows[0]["ID"].ToString();
                // ToString turns a NULL cell into an empty string, so a Farms row with a NULL name
                // reports an empty name.
                farmName = table.Rows[0]["Name"].ToString();
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            return returnVal;
        }

        /// <summary>
        /// IDs and names are filled in the same row order, so one index refers to the same field in
        /// both lists. Sub-farm names are kept once each, compared exactly.
        /// </summary>
        private bool getFieldIDs(SQLiteConnection conn, out List<string> theIDs, out List<string> theNames, out List<string> theSubFarms)
        {
            bool retVal = false;
            string methodName = "getFieldIDs";
            theIDs = new List<string>();
            theNames = new List<string>();
            theSubFarms = new List<string>();

            // Only these three columns are read. A NULL cell comes back as an empty string through
            // ToString, so a field with no sub-farm adds an empty name to theSubFarms.
            string sqlText = @"SELECT ID,Name,subFarmName FROM Fields;";
            DataTable table = new DataTable();

            if (!getDbReaderTable(conn, sqlText, out table)) return false;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string theID = table.Rows[i]["ID"].ToString();
                    // The ID and the name are added in the same pass for each row, which is what
                    // keeps their indexes aligned for updateFieldNames.
                    theIDs.Add(theID);

                    string theName = table.Rows[i]["Name"].ToString();
                    theNames.Add(theName);

                    string theSubFarm = table.Rows[i]["subFarmName"].ToString();
                    // IndexOf compares exactly, with letter case, so North and north are both kept
                    // as separate sub-farm names.
                    if (theSubFarms.IndexOf(theSubFarm) < 0) theSubFarms.Add(theSubFarm);
                }
                // True when every row was read; an empty Fields table gives true with three empty
                // lists.
                retVal = true;
            }
            catch (Exception e) 
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            return retVal;
        }

        /// <summary>
        /// The table name is placed in the SQL unquoted and unescaped. Callers pass fixed table
        /// names.
        /// </summary>
        private bool getSourceNameIDs(SQLiteConnection conn, string theTable, out List<string> theIDs, out List<string> theNames)
        {
            bool retVal = false;
            string methodName = "getSourceNameIDs";
            theIDs = new List<string>();
            theNames = new List<string>();

            string sqlText = @"SELECT ID,Name FROM " + theTable + ";";
            DataTable table = new DataTable();

            // A failed read returns false with both lists empty.
            if (!getDbReaderTable(conn, sqlText, out table)) return false;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string theID = table.Rows[i]["ID"].ToString();
                    // As in getFieldIDs, the ID and name are added together so one index refers to
                    // the same row in both lists.
                    theIDs.Add(theID);

                    string theName = table.Rows[i]["Name"].ToString();
                    theNames.Add(theName);
                }
                retVal = true;
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Same as the overload above, but reads the column named theName instead of Name. theName
        /// is placed in the SQL unquoted and is also the DataRow key, so it must be a plain column
        /// name such as countyName.
        /// </summary>
        private bool getSourceNameIDs(SQLiteConnection conn, string theTable, string theName, out List<string> theIDs, out List<string> theNames)
        {
            bool retVal = false;
            string methodName = "getSourceNameIDs";
            theIDs = new List<string>();
            theNames = new List<string>();

            string sqlText = @"SELECT ID," + theName + " FROM " + theTable + ";";
            DataTable table = new DataTable();

            if (!getDbReaderTable(conn, sqlText, out table)) return false;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string theID = table.Rows[i]["ID"].ToString();
                    theIDs.Add(theID);

                    // The row is read through the same column name that was selected.
                    string sName = table.Rows[i][theName].ToString();
                    theNames.Add(sName);
                }
                retVal = true;
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            return retVal;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Returns the highest Major value in dbUsers, or 0 when the file cannot be opened, read or
        /// parsed.
        /// </summary>
        public int getVersion(string dbFile)
        {
            int version = 0;
            // getConnection already records its own error, so a null connection returns 0 with
            // nothing more logged.
            SQLiteConnection conn = getConnection(dbFile);
            if (conn == null) return version;
            // getDbReaderTable would open the connection itself if needed, and either way it
            // closes it before returning.
            if (conn.State == System.Data.ConnectionState.Closed) conn.Open();

            // Sorting by Major descending puts the highest value in row 0, the only row read.
            string sqlText = @"SELECT * FROM dbUsers ORDER BY Major DESC;";
            DataTable table = new DataTable();

            // A missing dbUsers table or an unreadable file gives 0 here, the same value as an
            // unparsable Major.
            if (!getDbReaderTable(conn, sqlText, out table)) return version;

            if (table.Rows.Count > 0)
            {
                try
                {
                    // TryParse leaves 0 in version for text that is not an integer and does not
                    // throw, so the catch only guards the row lookup, for example when dbUsers has
                    // no Major column.
                    int.TryParse(table.Rows[0]["Major"].ToString(), out version);
                }
                catch (Exception e)
                {
                    Syslog.Log.WriteEntry(e.Message, "MergeFarms::getVersion", Syslog.Log.Error);                    
                }
            }
            return version;
        }
        #region getTableData
        /// <summary>
        /// Any failure, such as a missing column, is logged and returns the default value, so
        /// callers never see an exception from these readers. Strings are trimmed.
        /// </summary>
        private string getTableString(DataRow row, string colName)
        {
            string retVal = "";
            try
            {
                // Convert.ToString turns DBNull into an empty string, so NULL cells and empty
                // cells both read as empty. A missing column throws from the row indexer and is
                // logged, once for every row read.
                retVal = Convert.ToString(row[colName]).Trim();
            }
            catch (Exception e)
            {
                string sMethod = "MergeFarm::getTableString";
                Syslog.Log.WriteEntry(e.Message, sMethod, System.Diagnostics.EventLogEntryType.Error);
            }
            return retVal;
        }

        /// <summary>
        /// A value that is not a valid GUID, including an empty cell, gives Guid.Empty.
        /// </summary>
        private Guid getTableGUID(DataRow row, string colName)
        {
            Guid retVal = Guid.Empty;
            try
            {
                // Trimming comes first, so surrounding spaces do not make a valid GUID fail. An
                // empty cell fails the Guid constructor and is logged as an error each time it is
                // read.
                string value = Convert.ToString(row[colName]).Trim();
                retVal = new Guid(value);
            }
            catch (Exception e)
            {
                string sMethod = "MergeFarm::getTableGUID";
                Syslog.Log.WriteEntry(e.Message, sMethod, System.Diagnostics.EventLogEntryType.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Reads a cell as an int. Empty text, text with a decimal point such as 3.0, a word such
        /// as True, or a value outside the int range all throw and give 0 after logging.
        /// </summary>
        private int getTableInteger(DataRow row, string colName)
        {
            int retVal = 0;
            try
            {
                // Convert.ToInt32 parses with the current culture; the text is trimmed first, so
                // padded numbers such as " 12 " still give 12.
                retVal = Convert.ToInt32(Convert.ToString(row[colName]).Trim());
            }
            catch (Exception e)
            {
                string sMethod = "MergeFarm::getTableInteger";
                Syslog.Log.WriteEntry(e.Message, sMethod, System.Diagnostics.EventLogEntryType.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Reads a cell as a double through its text form, parsed with the current culture. Empty
        /// text throws and gives 0.0 after logging, so a NULL cell and a stored 0 read the same.
        /// </summary>
        private double getTableDouble(DataRow row, string colName)
        {
            double retVal = 0.0;
            try
            {
                retVal = Convert.ToDouble(Convert.ToString(row[colName]).Trim());
            }
            catch (Exception e)
            {
                string sMethod = "MergeFarm::getTableDouble";
                Syslog.Log.WriteEntry(e.Message, sMethod, System.Diagnostics.EventLogEntryType.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Convert.ToBoolean accepts only "True" or "False" in any letter case. Stored values such
        /// as "1" or "0" fail the conversion and give false.
        /// </summary>
        private bool getTableBoolean(DataRow row, string colName)
        {
            bool retVal = false;
            try
            {
                // Trimming happens before conversion, so " True " still gives true.
                retVal = Convert.ToBoolean(Convert.ToString(row[colName]).Trim());
            }
            catch (Exception e)
            {
                string sMethod = "MergeFarm::getTableBoolean";
                Syslog.Log.WriteEntry(e.Message, sMethod, System.Diagnostics.EventLogEntryType.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Keeps only counties whose name is not already in theNames, compared exactly with letter
        /// case. Each kept county gets a new ID under farmID.
        /// </summary>
        public List<SelectedCounties> getSelectedCountyData(string importFile, Guid farmID, List<string> theNames)
        {
            string methodName = "getSelectedCountiesData";

            List<SelectedCounties> resultsList = new List<SelectedCounties>();

            string sqlText = @"SELECT * FROM SelectedCounties;";
            DataTable table = new DataTable();
            // Every reader in this region opens its own connection from the file path rather than
            // using importConnection, so each can be called outside ImportFarm and on any file.
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            // A read failure and an empty table both return an empty list; only LastError tells
            // them apart.
            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string countyName = getTableString(table.Rows[i], "countyName");

                    // IndexOf on the list of strings compares exactly, so Dane and DANE count as
                    // different counties here.
                    if (theNames.IndexOf(countyName) < 0)
                    {
                        SelectedCounties obj = new SelectedCounties();
                        obj.farmID = farmID;
                        // A new ID is made for each kept county, so the import file's county IDs
                        // are not carried over.
                        obj.ID = Guid.NewGuid();
                        obj.countyName = countyName;
                        // The three code columns are copied as trimmed text, with NULL giving an
                        // empty string.
                        obj.countyFIPS = getTableString(table.Rows[i], "countyFIPS");
                        obj.stateAbbr = getTableString(table.Rows[i], "stateAbbr");
                        obj.stateFIPS = getTableString(table.Rows[i], "stateFIPS");
                        resultsList.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                // getDbReaderTable has already closed the connection, so these checks leave it
                // closed; the same closing block ends every reader below.
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads SelectedCrops, keeping only crops whose cropName is not already in theNames,
        /// compared exactly with letter case. Each kept crop gets a new ID and the farmID passed
        /// in.
        /// </summary>
        public List<SelectedCrops> getSelectedCropData(string importFile, Guid farmID, List<string> theNames)
        {
            string methodName = "getSelectedCropData";

            List<SelectedCrops> resultsList = new List<SelectedCrops>();

            string sqlText = @"SELECT * FROM SelectedCrops;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string cropName = getTableString(table.Rows[i], "cropName");

                    if (theNames.IndexOf(cropName) < 0)
                    {
                        SelectedCrops obj = new SelectedCrops();
                        obj.farmID = farmID;
                        // New IDs here mean no later reader can match rows to these crops by their
                        // import IDs.
                        obj.ID = Guid.NewGuid();
                        obj.cropName = cropName;
                        resultsList.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Returns every Name in SubFarmNames of the given file, sorted, with blanks and repeats
        /// kept as stored. An unreadable file gives an empty list.
        /// </summary>
        public List<string> getSubFarmNames(string importFile)
        {
            string methodName = "getSubFarmNames";

            List<string> returnVal = new List<string>();

            string sqlText = @"SELECT * FROM SubFarmNames;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return returnVal;

            if (!getDbReaderTable(conn, sqlText, out table)) return returnVal;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string theName = getTableString(table.Rows[i], "Name");
                    returnVal.Add(theName);
                }
                // Sort uses the default string comparer, which follows the current culture.
                returnVal.Sort();
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }
            return returnVal;
        }

        /// <summary>
        /// Returns the sorted names of fields whose sub-farm matches one of subFarmNames in any
        /// letter case.
        /// </summary>
        public List<string> getFieldNames(string importFile, List<string> subFarmNames)
        {
            string methodName = "getFieldsData in subFarms";

            List<string> returnVal = new List<string>();
            
            // All fields are read; the sub-farm test below decides which names are returned.
            string sqlText = @"SELECT * FROM Fields;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return returnVal;

            if (!getDbReaderTable(conn, sqlText, out table)) return returnVal;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string theName = getTableString(table.Rows[i], "Name");
                    // The key differs in letter case from subFarmName used elsewhere; the DataRow
                    // lookup falls back to a case-insensitive match when there is no exact one, so
                    // it still finds the column.
                    string subfarmName = getTableString(table.Rows[i], "subfarmName");
                    // An empty string in subFarmNames matches fields whose sub-farm is blank or
                    // NULL, since both read as empty through getTableString.
                    if (subFarmNames.Find(delegate(string Item) 
                    { return Item.Equals(subfarmName, StringComparison.OrdinalIgnoreCase); }) != null)
                    {
                        returnVal.Add(theName);
                    }
                }
                // Sorting happens after all rows are read, with the default culture-aware
                // comparer.
                returnVal.Sort();
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return returnVal;
        }

        /// <summary>
        /// Rotations keep their original IDs. getRotationData and getRotationApps find their rows
        /// by those IDs.
        /// </summary>
        public List<Rotations> getRotationName(string importFile, Guid farmID, List<string> theNames)
        {
            string methodName = "getRotationName";

            List<Rotations> returnVal = new List<Rotations>();

            string sqlText = @"SELECT * FROM Rotations;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            // Like every reader here, a null connection returns an empty list; getConnection has
            // already logged the cause.
            if (conn == null) return returnVal;

            if (!getDbReaderTable(conn, sqlText, out table)) return returnVal;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string theName = getTableString(table.Rows[i], "Name");
                    // Unlike the county and crop readers, this test ignores letter case, so an
                    // import rotation named corn-soy is dropped when the home list holds Corn-Soy.
                    if (theNames.FindIndex(delegate(string Item)
                   { return Item.Equals(theName, StringComparison.OrdinalIgnoreCase); } ) < 0)
                    {
                        Rotations obj = new Rotations();
                        obj.farmID = farmID;
                        // An ID that cannot be parsed becomes Guid.Empty after logging, and the
                        // rotation readers below then match rows on that value like any other ID.
                        obj.ID = getTableGUID(table.Rows[i], "ID");
                        obj.Name = theName;
                        obj.IsSystem = getTableBoolean(table.Rows[i], "IsSystem");
                        returnVal.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return returnVal;
        }

        /// <summary>
        /// Keeps only rows whose rotationID belongs to one of theNames. The row IDs are copied
        /// unchanged.
        /// </summary>
        public List<RotationData> getRotationData(string importFile, Guid farmID, List<Rotations> theNames)
        {
            string methodName = "getRotationData";

            List<RotationData> returnVal = new List<RotationData>();

            string sqlText = @"SELECT * FROM RotationData;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return returnVal;

            if (!getDbReaderTable(conn, sqlText, out table)) return returnVal;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid rotationID = getTableGUID(table.Rows[i], "rotationID");
                    // Each row is checked against every kept rotation by linear search, so the
                    // work grows with the number of rows times the number of rotations.
                    if (theNames.FindIndex(delegate(Rotations Item)
                   { return Item.ID.Equals(rotationID); }) >= 0)
                    {
                        RotationData obj = new RotationData();
                        obj.farmID = farmID;
                        obj.ID = getTableGUID(table.Rows[i], "ID");
                        obj.rotationID = rotationID;
                        obj.Crop = getTableString(table.Rows[i], "Crop");
                        obj.Irrigated = getTableBoolean(table.Rows[i], "Irrigated");
                        // RotYear goes through getTableInteger, so a blank or non-integer value
                        // becomes 0.
                        obj.RotYear = getTableInteger(table.Rows[i], "RotYear");
                        obj.Tillage = getTableString(table.Rows[i], "Tillage");
                        // YieldGoal is copied as text, not parsed.
                        obj.YieldGoal = getTableString(table.Rows[i], "YieldGoal");
                        returnVal.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return returnVal;
        }

        /// <summary>
        /// Reads RotationApps with the same rotation filter as getRotationData. The row ID,
        /// rotYearID and sourceID are copied as stored, without the new-ID pairing used by the
        /// field application readers, and sourceName is taken from the file.
        /// </summary>
        public List<RotationApps> getRotationApps(string importFile, Guid farmID, List<Rotations> theNames)
        {
            string methodName = "getRotationApps";

            List<RotationApps> returnVal = new List<RotationApps>();

            string sqlText = @"SELECT * FROM RotationApps;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return returnVal;

            if (!getDbReaderTable(conn, sqlText, out table)) return returnVal;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid rotationID = getTableGUID(table.Rows[i], "rotationID");
                    if (theNames.FindIndex(delegate(Rotations Item)
                   { return Item.ID.Equals(rotationID); }) >= 0)
                    {
                        RotationApps obj = new RotationApps();
                        obj.farmID = farmID;
                        obj.ID = getTableGUID(table.Rows[i], "ID");
                        obj.rotationID = rotationID;
                        // Rate goes through getTableDouble, so an empty rate becomes 0.0.
                        obj.Rate = getTableDouble(table.Rows[i], "Rate");
                        obj.rotYearID = getTableGUID(table.Rows[i], "rotYearID");
                        obj.Season = getTableString(table.Rows[i], "Season");
                        obj.SeasonCode = getTableInteger(table.Rows[i], "SeasonCode");
                        obj.SourceClass = getTableString(table.Rows[i], "SourceClass");
                        obj.sourceID = getTableGUID(table.Rows[i], "sourceID");
                        obj.sourceName = getTableString(table.Rows[i], "sourceName");
                        obj.SpreadMethod = getTableInteger(table.Rows[i], "SpreadMethod");
                        obj.appTime = getTableString(table.Rows[i], "appTime");
                        obj.Notes = getTableString(table.Rows[i], "Notes");
                        returnVal.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return returnVal;
        }

        /// <summary>
        /// Reads GroupNames, dropping groups whose name already appears in theNames in any letter
        /// case. Kept groups keep their file IDs, which is what lets getGroupFieldsXrefData carry
        /// groupID over unchanged.
        /// </summary>
        public List<GroupNames> getGroupNameData(string importFile, Guid farmID, List<string> theNames)
        {
            string methodName = "getGroupNameData";

            List<GroupNames> resultsList = new List<GroupNames>();

            string sqlText = @"SELECT * FROM GroupNames;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string name = getTableString(table.Rows[i], "Name");

                    if (theNames.FindIndex(delegate(string Item)
                  { return Item.Equals(name, StringComparison.OrdinalIgnoreCase); }) < 0)
                    {
                        GroupNames obj = new GroupNames();
                        obj.farmID = farmID;
                        // The ID is copied, not regenerated, so the cross-reference rows still
                        // point at it.
                        obj.ID = getTableGUID(table.Rows[i], "ID");
                        obj.Name = name;
                        obj.Notes = getTableString(table.Rows[i], "Notes");
                        resultsList.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Unlike the overload above, this one keeps every group with a name that is not blank.
        /// Groups are not compared with existing names.
        /// </summary>
        public List<GroupNames> getGroupNameData(string importFile, Guid farmID)
        {
            string methodName = "getGroupNameData";
            List<GroupNames> resultsList = new List<GroupNames>();

            string sqlText = @"SELECT * FROM GroupNames;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string name = getTableString(table.Rows[i], "Name");
                    // IsNullOrWhiteSpace drops empty names and NULL cells; getTableString has
                    // already trimmed spaces, so a name of spaces only is dropped too.
                    if (!string.IsNullOrWhiteSpace(name))
                    {
                        GroupNames obj = new GroupNames();
                        obj.farmID = farmID;
                        // IDs are kept as stored, as in the overload above.
                        obj.ID = getTableGUID(table.Rows[i], "ID");
                        obj.Name = name;
                        obj.Notes = getTableString(table.Rows[i], "Notes");
                        resultsList.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }
            return resultsList;
        }

        /// <summary>
        /// fieldIDs and newFieldIDs are parallel, so the old field ID at index i is replaced by
        /// newFieldIDs[i]. Rows for fields that are not in fieldIDs are dropped. This pairing is
        /// used by every reader below that takes both lists.
        /// </summary>
        public List<GroupFieldsXref> getGroupFieldsXrefData(string importFile, Guid farmID, List<Guid> fieldIDs, List<Guid> newFieldIDs)
        {
            string methodName = "GroupFieldsXref";
            List<GroupFieldsXref> resultsList = new List<GroupFieldsXref>();

            string sqlText = @"SELECT * FROM GroupFieldsXref;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(table.Rows[i], "fieldID");

                    // The position in fieldIDs is also the position of the replacement in
                    // newFieldIDs, so the two lists must have the same length and order.
                    int index = fieldIDs.IndexOf(fieldID);
                    if (index >= 0)
                    {
                        fieldID = newFieldIDs[index];
                        GroupFieldsXref obj = new GroupFieldsXref();
                        obj.farmID = farmID;
                        obj.fieldID = fieldID;
                        obj.ID = getTableGUID(table.Rows[i], "ID");
                        // groupID is copied as stored and rows are not filtered by group, so a row
                        // whose group was left out by getGroupNameData still carries that group's
                        // import ID.
                        obj.groupID = getTableGUID(table.Rows[i], "groupID");
                        resultsList.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads every GroupFieldsXref row with its own farmID, fieldID, ID and groupID, with no
        /// filtering and no ID remapping.
        /// </summary>
        public List<GroupFieldsXref> getGroupFieldsXrefData(string importFile)
        {
            string methodName = "GroupFieldsXref";
            List<GroupFieldsXref> resultsList = new List<GroupFieldsXref>();

            string sqlText = @"SELECT * FROM GroupFieldsXref;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Here farmID comes from each row, unlike the overload above, which uses the
                    // farmID passed in.
                    Guid farmID = getTableGUID(table.Rows[i], "farmID");
                    Guid fieldID = getTableGUID(table.Rows[i], "fieldID");

                    GroupFieldsXref obj = new GroupFieldsXref();
                    obj.farmID = farmID;
                    obj.fieldID = fieldID;
                    obj.ID = getTableGUID(table.Rows[i], "ID");
                    obj.groupID = getTableGUID(table.Rows[i], "groupID");
                    resultsList.Add(obj);
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads every field row with its stored farmID and ID. AlphaNumericName is recomputed from
        /// Name rather than read from the file.
        /// </summary>
        public List<Fields> getFieldData(string importFile)
        {
            string methodName = "getFieldData(All)";
            List<Fields> fields = new List<Fields>();

            string sqlText = @"SELECT * FROM Fields;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return fields;

            if (!getDbReaderTable(conn, sqlText, out table)) return fields;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Fields field = new Fields();
                    // farmID and ID come from the file in this overload, unlike the filtered
                    // overload, which replaces both.
                    field.farmID = getTableGUID(table.Rows[i], "farmID");
                    field.ID = getTableGUID(table.Rows[i], "ID");
                    field.IsActive = getTableBoolean(table.Rows[i], "IsActive");
                    field.Name = getTableString(table.Rows[i], "Name");
                    field.subFarmName = getTableString(table.Rows[i], "subFarmName");
                    // ArtificalDrainage is read as an integer, so a blank cell gives 0.
                    field.ArtificalDrainage = getTableInteger(table.Rows[i], "ArtificalDrainage");
                    field.FsaTract = getTableString(table.Rows[i], "FsaTract");
                    field.FsaField = getTableString(table.Rows[i], "FsaField");
                    field.County = getTableString(table.Rows[i], "County");
                    field.StateAbbr = getTableString(table.Rows[i], "StateAbbr");
                    field.Acres = getTableDouble(table.Rows[i], "Acres");
                    field.Slope = getTableDouble(table.Rows[i], "Slope");
                    field.SlopeLength = getTableDouble(table.Rows[i], "SlopeLength");
                    field.SlopeToWater = getTableString(table.Rows[i], "SlopeToWater");
                    field.SlopeLengthToWater = getTableString(table.Rows[i], "SlopeLengthToWater");
                    field.SoilSymbol = getTableString(table.Rows[i], "SoilSymbol");
                    field.SoilSeries = getTableString(table.Rows[i], "SoilSeries");
                    field.SoilSymbolAg = getTableString(table.Rows[i], "SoilSymbolAg");
                    field.SoilSeriesAg = getTableString(table.Rows[i], "SoilSeriesAg");
                    field.RestrictionFeatures = getTableString(table.Rows[i], "RestrictionFeatures");
                    field.Notes = getTableString(table.Rows[i], "Notes");
                    field.DistToHomeBase = getTableDouble(table.Rows[i], "DistToHomeBase");
                    field.DistToWaterFeet = getTableDouble(table.Rows[i], "DistToWaterFeet");
                    field.SoilHydroCode = getTableString(table.Rows[i], "SoilHydroCode");
                    field.AlphaNumericName = SnapPlus.Utility.Parsers.Data.GetAlphaNumericString(field.Name);
                    // If anything in this block throws, the field is logged and left out of the
                    // result rather than added half-filled.
                    try
                    {
                        field.Label = getTableString(table.Rows[i], "Label");
                        field.NotesRtf = getTableString(table.Rows[i], "NotesRtf");
                        field.IsWinterApprovedDNR = getTableBoolean(table.Rows[i], "IsWinterApprovedDNR");
                        field.IsDefaultSlope = getTableBoolean(table.Rows[i], "IsDefaultSlope");
                        field.IsDefaultSlopeLength = getTableBoolean(table.Rows[i], "IsDefaultSlopeLength");
                        field.SlopeToWaterPercent = getTableDouble(table.Rows[i], "SlopeToWaterPercent");
                        field.IsLocked = getTableBoolean(table.Rows[i], "IsLocked");
                    }
                    catch(Exception e)
                    {
                        Syslog.Log.WriteEntry(e.Message, "MergeFarms: getFieldData()", Syslog.Log.Warning);
                        continue;
                    }

                    // Fields are added in file order; this overload does no reordering.
                    fields.Add(field);
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return fields;
        }

        /// <summary>
        /// The result follows the order of newFieldIDs, not the file order. An ID with no matching
        /// row gives a default entry at its position.
        /// </summary>
        public List<Fields> getFieldData(string importFile, Guid farmID, List<Guid> fieldIDs, List<Guid> newFieldIDs, List<string> theNames)
        {
            string methodName = "getFieldData";

            List<Fields> resultsList = new List<Fields>();

            string sqlText = @"SELECT * FROM Fields;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                // Matching rows are gathered here first and reordered afterwards to follow
                // newFieldIDs.
                List<Fields> holdResults = new List<Fields>();
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(table.Rows[i], "ID");
                    // IndexOf gives the position of the import field in fieldIDs, and the same
                    // position in newFieldIDs holds its replacement. A field not listed is
                    // skipped.
                    int index = fieldIDs.IndexOf(fieldID);
                    if(index >= 0)
                    {
                        fieldID = newFieldIDs[index];

                        Fields field = new Fields();
                        field.farmID = farmID;
                        // The field takes its new ID and the farmID passed in, so nothing from the
                        // import file's own IDs survives on the row.
                        field.ID = fieldID;
                        field.IsActive = getTableBoolean(table.Rows[i], "IsActive");
                        field.Name = getTableString(table.Rows[i], "Name");
                        field.subFarmName = getTableString(table.Rows[i], "subFarmName");
                        field.ArtificalDrainage = getTableInteger(table.Rows[i], "ArtificalDrainage");
                        field.FsaTract = getTableString(table.Rows[i], "FsaTract");
                        field.FsaField = getTableString(table.Rows[i], "FsaField");
                        field.County = getTableString(table.Rows[i], "County");
                        field.StateAbbr = getTableString(table.Rows[i], "StateAbbr");
                        field.Acres = getTableDouble(table.Rows[i], "Acres");
                        field.Slope = getTableDouble(table.Rows[i], "Slope");
                        field.SlopeLength = getTableDouble(table.Rows[i], "SlopeLength");
                        field.SlopeToWater = getTableString(table.Rows[i], "SlopeToWater");
                        field.SlopeLengthToWater = getTableString(table.Rows[i], "SlopeLengthToWater");
                        field.SoilSymbol = getTableString(table.Rows[i], "SoilSymbol");
                        field.SoilSeries = getTableString(table.Rows[i], "SoilSeries");
                        field.SoilSymbolAg = getTableString(table.Rows[i], "SoilSymbolAg");
                        field.SoilSeriesAg = getTableString(table.Rows[i], "SoilSeriesAg");
                        field.RestrictionFeatures = getTableString(table.Rows[i], "RestrictionFeatures");
                        field.Notes = getTableString(table.Rows[i], "Notes");
                        field.DistToHomeBase = getTableDouble(table.Rows[i], "DistToHomeBase");
                        field.DistToWaterFeet = getTableDouble(table.Rows[i], "DistToWaterFeet");
                        field.SoilHydroCode = getTableString(table.Rows[i], "SoilHydroCode");
                        // Here AlphaNumericName is read from the file's AlphanumericName column
                        // rather than recomputed from Name; the lookup finds the column whatever
                        // its letter case.
                        field.AlphaNumericName = getTableString(table.Rows[i], "AlphanumericName");
                        field.Label = getTableString(table.Rows[i], "Label");
                        field.NotesRtf = getTableString(table.Rows[i], "NotesRtf");
                        field.SoilHydroCode = getTableString(table.Rows[i], "SoilHydroCode");
                        field.IsWinterApprovedDNR = getTableBoolean(table.Rows[i], "IsWinterApprovedDNR");
                        field.IsDefaultSlope = getTableBoolean(table.Rows[i], "IsDefaultSlope");
                        field.IsDefaultSlopeLength = getTableBoolean(table.Rows[i], "IsDefaultSlopeLength");
                        field.SlopeToWaterPercent = getTableDouble(table.Rows[i], "SlopeToWaterPercent");
                        field.IsLocked = getTableBoolean(table.Rows[i], "IsLocked");
                        holdResults.Add(field);
                    }
                }
                foreach (Guid ID in newFieldIDs)
                {
                    // Find compares against the new IDs just assigned. If newFieldIDs held the
                    // same ID twice, the same field object would be added at both positions.
                    Fields field = holdResults.Find(delegate(Fields f) {return f.ID.Equals(ID);});
                    resultsList.Add(field);
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Each plan gets a new ID and is marked active. All computed totals are reset to zero and
        /// ModelUpdateDate is cleared. Only the plan settings and soil values are copied.
        /// </summary>
        public List<FieldPlans> getFieldPlanData(string importFile, Guid farmID, List<Guid> fieldIDs, List<Guid> newFieldIDs)
        {
            string methodName = "getFieldPlanData";

            List<FieldPlans> resultsList = new List<FieldPlans>();

            // All plans are read; the field pairing below decides which are kept.
            string sqlText = @"SELECT * FROM FieldPlans;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(table.Rows[i], "fieldID");
                    int index = fieldIDs.IndexOf(fieldID);
                    // Plans of fields not in fieldIDs are dropped.
                    if(index >= 0)
                    {
                        fieldID = newFieldIDs[index];

                        FieldPlans plan = new FieldPlans();
                        plan.farmID = farmID;
                        plan.fieldID = fieldID;
                        plan.ID = Guid.NewGuid();
                        plan.IsActive = true;

                        // Computed results are not copied from the file. Each is set to 0, with
                        // BalReqTestP2O5 set to the text 0 and InvalidModel to the integer 0.
                        double dblVal = 0.0;
                        plan.AvgFrozenSolublePI = dblVal;
                        plan.AvgNonFrozenSolublePI = dblVal;
                        plan.AvgParticulatePI = dblVal;
                        plan.AvgPI = dblVal;
                        plan.AvgSoilSolublePI = dblVal;
                        plan.AvgSolublePI = dblVal;
                        plan.BalK2O = dblVal;
                        plan.BalP2O5 = dblVal;
                        plan.BalReqTestP2O5 = "0";
                        plan.BalTargetP2O5 = dblVal;
                        plan.CFactor = dblVal;
                        plan.FertAppsK2O = dblVal;
                        plan.FertAppsP2O5 = dblVal;
                        plan.InvalidModel = 0;
                        plan.ManureAppsK2O = dblVal;
                        plan.ManureAppsP2O5 = dblVal;
                        plan.ModelUpdateDate = "";
                        plan.RemovalK2O = dblVal;
                        plan.RemovalP2O5 = dblVal;
                        plan.SCI = dblVal;
                        plan.SedDeliveryTotal = dblVal;
                        plan.STIR = dblVal;

                        // Only these settings and soil values come from the file; StartYear and
                        // RotationLength may still be changed by the clipping below.
                        plan.StartYear = getTableInteger(table.Rows[i], "StartYear");
                        plan.RotationLength = getTableInteger(table.Rows[i], "RotationLength");
                        plan.PBalStartYear = getTableInteger(table.Rows[i], "PBalStartYear");
                        plan.PBalRotationLength = getTableInteger(table.Rows[i], "PBalRotationLength");
                        plan.FilterStrip = getTableInteger(table.Rows[i], "FilterStrip");
                        plan.Contour = getTableInteger(table.Rows[i], "Contour");
                        plan.Tiled = getTableInteger(table.Rows[i], "Tiled");

                        plan.HasPotatoes = getTableBoolean(table.Rows[i], "HasPotatoes");
                        plan.TillageCode = getTableString(table.Rows[i], "TillageCode");
                        plan.RotCode = getTableString(table.Rows[i], "RotCode");
                        plan.SoilT = getTableDouble(table.Rows[i], "SoilT");
                        plan.SoilK = getTableDouble(table.Rows[i], "SoilK");
                        plan.SoilTestP = getTableDouble(table.Rows[i], "SoilTestP");
                        plan.SoilTestPraw = getTableDouble(table.Rows[i], "SoilTestPraw");
                        plan.SoilTestK = getTableDouble(table.Rows[i], "SoilTestK");
                        plan.SoilTexture = getTableString(table.Rows[i], "SoilTexture");
                        plan.ConsSoilLoss = getTableDouble(table.Rows[i], "ConsSoilLoss");

                        // Clipping happens only when both year bounds are set. For StartYear 2020,
                        // EndYear 2022, and a plan starting in 2018 with RotationLength 5, the
                        // start becomes 2020, and because 2020+5-1=2024 is at least 2022 the
                        // length becomes 3.
                        if(StartYear > 1980 && EndYear < 2100)
                        {
                            if (plan.StartYear < StartYear)
                            {
                                plan.StartYear = StartYear;
                            }
                            // This test adds RotationLength to the StartYear bound, not to the
                            // plan's own start. For a plan starting in 2021 with length 1 and
                            // bounds 2020 to 2022, 2020+1-1=2020 is below 2022, so the length
                            // stays 1.
                            if (StartYear + plan.RotationLength - 1 >= EndYear)
                            {
                                plan.RotationLength = EndYear - StartYear + 1;
                            }
                        }

                        // Every plan of a listed field is added, clipped or not; no plan is
                        // dropped for its years.
                        resultsList.Add(plan);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads FieldRestrictions for the listed fields, giving each row a new ID, the farmID
        /// passed in and the paired new field ID. No year filter applies, and all flags, texts and
        /// masks are copied.
        /// </summary>
        public List<FieldRestrictions> getFieldRestrictionData(string importFile, Guid farmID, List<Guid> fieldIDs, List<Guid> newFieldIDs)
        {
            string methodName = "getFieldRestrictionData";

            List<FieldRestrictions> resultsList = new List<FieldRestrictions>();

            string sqlText = @"SELECT * FROM FieldRestrictions;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(table.Rows[i], "fieldID");
                    int index = fieldIDs.IndexOf(fieldID);
                    if (index >= 0)
                    {
                        fieldID = newFieldIDs[index];

                        FieldRestrictions obj = new FieldRestrictions();
                        obj.farmID = farmID;
                        obj.fieldID = fieldID;
                        // The restriction gets a new ID, so no later reader can find it by its
                        // import ID.
                        obj.ID = Guid.NewGuid();

                        obj.CafoDrainsTo303dWaters = getTableBoolean(table.Rows[i], "CafoDrainsTo303dWaters");
                        obj.CafoWSoils = getTableBoolean(table.Rows[i], "CafoWSoils");
                        obj.CafoSWQMA = getTableBoolean(table.Rows[i], "CafoSWQMA");
                        obj.CafoNRestriction = getTableString(table.Rows[i], "CafoNRestriction");
                        obj.CafoNRestrictionSoilSymbol = getTableString(table.Rows[i], "CafoNRestrictionSoilSymbol");

                        obj.NRestriction = getTableString(table.Rows[i], "NRestriction");
                        obj.NRestrictionSoilSymbol = getTableString(table.Rows[i], "NRestrictionSoilSymbol");
                        obj.RestrictionProblems = getTableString(table.Rows[i], "RestrictionProblems");
                        obj.RestrictionExplanations = getTableString(table.Rows[i], "RestrictionExplanations");
                        obj.FracBedrock = getTableBoolean(table.Rows[i], "FracBedrock");
                        obj.LocalProhibition = getTableBoolean(table.Rows[i], "LocalProhibition");
                        obj.OtherConduit = getTableBoolean(table.Rows[i], "OtherConduit");
                        obj.NonMetallicMine = getTableBoolean(table.Rows[i], "NonMetallicMine");
                        obj.Sinkhole = getTableBoolean(table.Rows[i], "Sinkhole");
                        obj.SWQMA = getTableBoolean(table.Rows[i], "SWQMA");
                        obj.Well50 = getTableBoolean(table.Rows[i], "Well50");
                        obj.Well200 = getTableBoolean(table.Rows[i], "Well200");
                        obj.WinterSlope = getTableBoolean(table.Rows[i], "WinterSlope");
                        obj.RefreshSoilData = getTableBoolean(table.Rows[i], "RefreshSoilData");
                        obj.ConcentratedFlow = getTableBoolean(table.Rows[i], "ConcentratedFlow");
                        // The mask columns go through getTableInteger, so a blank mask becomes 0.
                        obj.RestrictionMask590 = getTableInteger(table.Rows[i], "RestrictionMask590");
                        obj.RestrictionMaskCafo = getTableInteger(table.Rows[i], "RestrictionMaskCafo");
                        obj.RestrictionMaskConduits = getTableInteger(table.Rows[i], "RestrictionMaskConduits");
                        obj.RestrictionMaskConduitsCafo = getTableInteger(table.Rows[i], "RestrictionMaskConduitsCafo");
                        obj.RestrictionMaskWinter = getTableInteger(table.Rows[i], "RestrictionMaskWinter");

                        resultsList.Add(obj);
                    }
                    
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads FieldSpreadableAcres for the listed fields with new IDs and paired field IDs.
        /// cropYear is copied without the StartYear and EndYear filter used by the crop-year
        /// readers.
        /// </summary>
        public List<FieldSpreadableAcres> getFieldSpreadableAcresData(string importFile, Guid farmID, List<Guid> fieldIDs, List<Guid> newFieldIDs)
        {
            string methodName = "getFieldSpreadableAcresData";

            List<FieldSpreadableAcres> resultsList = new List<FieldSpreadableAcres>();

            string sqlText = @"SELECT * FROM FieldSpreadableAcres;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(table.Rows[i], "fieldID");
                    int index = fieldIDs.IndexOf(fieldID);
                    if (index >= 0)
                    {
                        fieldID = newFieldIDs[index];

                        FieldSpreadableAcres obj = new FieldSpreadableAcres();
                        obj.farmID = farmID;
                        obj.fieldID = fieldID;
                        obj.ID = Guid.NewGuid();

                        obj.cropYear = getTableInteger(table.Rows[i], "cropYear");
                        obj.SeasonCode = getTableInteger(table.Rows[i], "SeasonCode");
                        obj.Acres = getTableDouble(table.Rows[i], "Acres");
                        // IsLocked goes through getTableBoolean, so only stored True or False text
                        // is read as a flag.
                        obj.IsLocked = getTableBoolean(table.Rows[i], "IsLocked");
                        resultsList.Add(obj);
                    }

                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads every mapFarm row as stored, including its own ID and farmID; nothing is filtered
        /// or remapped.
        /// </summary>
        public List<mapFarm> getMapFarmList(string importFile)
        {
            List<mapFarm> resultList = new List<mapFarm>();
            string methodName = "getMapFarmList(All)";

            string sqlText = @"SELECT * FROM mapFarm;";
            DataTable dt = new DataTable();
            SQLiteConnection sqlconn = getConnection(importFile);
            if (sqlconn == null) return resultList;

            if (!getDbReaderTable(sqlconn, sqlText, out dt)) return resultList;

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    mapFarm obj = new mapFarm();
                    obj.ID = getTableGUID(dt.Rows[i], "ID");
                    obj.farmID = getTableGUID(dt.Rows[i], "farmID");
                    // SnapMapFarmID is the key the other map readers carry; it is copied as text.
                    obj.SnapMapFarmID = getTableString(dt.Rows[i], "SnapMapFarmID");
                    obj.FarmActiveAcres = getTableDouble(dt.Rows[i], "FarmActiveAcres");
                    obj.FarmName = getTableString(dt.Rows[i], "FarmName");
                    obj.FarmTotalAcres = getTableDouble(dt.Rows[i], "FarmTotalAcres");
                    obj.GeocodeAddr = getTableString(dt.Rows[i], "GeocodeAddr");
                    obj.Notes = getTableString(dt.Rows[i], "Notes");
                    obj.GeoFeature = getTableString(dt.Rows[i], "GeoFeature");
                    resultList.Add(obj);
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
            }
            return resultList;
        }

        /// <summary>
        /// Reads mapFields rows of the listed fields. fieldID is replaced through the pairing, but
        /// ID and farmID are kept from the file.
        /// </summary>
        public List<mapFields> getMapFieldsList(string importFile, List<Guid> fieldIDs, List<Guid> newFieldIDs, List<Fields> fields)
        {
            List<mapFields> resultList = new List<mapFields>();
            string methodName = "getMapFieldsList(All)";

            string sqlText = @"SELECT * FROM mapFields;";
            DataTable dt = new DataTable();
            SQLiteConnection sqlconn = getConnection(importFile);
            if (sqlconn == null) return resultList;

            if (!getDbReaderTable(sqlconn, sqlText, out dt)) return resultList;

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(dt.Rows[i], "fieldID");
                    int index = fieldIDs.IndexOf(fieldID);
                    if (index >= 0)
                    {
                        // The row must belong to a listed field before the name test below is even
                        // tried.
                        fieldID = newFieldIDs[index];
                        mapFields obj = new mapFields();
                        obj.ID = getTableGUID(dt.Rows[i], "ID");
                        obj.farmID = getTableGUID(dt.Rows[i], "farmID");
                        obj.fieldID = fieldID;
                        obj.SnapMapFarmID = getTableString(dt.Rows[i], "SnapMapFarmID");
                        obj.SnapMapFieldID = getTableString(dt.Rows[i], "SnapMapFieldID");
                        obj.Name = getTableString(dt.Rows[i], "Name");
                        // A map field is kept only if a field in fields has exactly the same Name,
                        // compared with letter case.
                        if (fields.Find(delegate(Fields f) { return f.Name.Equals(obj.Name); }) != null)
                        {
                            // These columns are read only for rows that passed both tests, so
                            // skipped rows cost no further lookups.
                            obj.IsActive = getTableBoolean(dt.Rows[i], "IsActive");
                            obj.IsLocked = getTableBoolean(dt.Rows[i], "IsLocked");
                            obj.HasChanged = getTableBoolean(dt.Rows[i], "HasChanged");
                            obj.SubfarmName = getTableString(dt.Rows[i], "SubfarmName");
                            obj.SoilSymbol = getTableString(dt.Rows[i], "SoilSymbol");
                            obj.SoilSymbolAg = getTableString(dt.Rows[i], "SoilSymbolAg");
                            obj.Label = getTableString(dt.Rows[i], "Label");
                            obj.LabelNameAcres = getTableString(dt.Rows[i], "LabelNameAcres");
                            obj.LabelCropTillage = getTableString(dt.Rows[i], "LabelCropTillage");
                            obj.LabelCropYield = getTableString(dt.Rows[i], "LabelCropYield");
                            obj.County = getTableString(dt.Rows[i], "County");
                            obj.Acres = getTableDouble(dt.Rows[i], "Acres");
                            obj.DistToWaterFeet = getTableDouble(dt.Rows[i], "DistToWaterFeet");
                            obj.BelowFieldSlopeToWater = getTableString(dt.Rows[i], "BelowFieldSlopeToWater");
                            obj.DistanceToPerennialWater = getTableString(dt.Rows[i], "DistanceToPerennialWater");
                            obj.SlopeToWaterPercent = getTableDouble(dt.Rows[i], "SlopeToWaterPercent");
                            obj.Huc12ID = getTableString(dt.Rows[i], "Huc12ID");
                            obj.Huc12Name = getTableString(dt.Rows[i], "Huc12Name");
                            obj.Impaired303dWaters = getTableString(dt.Rows[i], "Impaired303dWaters");
                            obj.OEResourceWaters = getTableString(dt.Rows[i], "OEResourceWaters");
                            obj.Notes = getTableString(dt.Rows[i], "Notes");
                            obj.GeoFeature = getTableString(dt.Rows[i], "GeoFeature");
                            resultList.Add(obj);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
            }
            return resultList;
        }

        /// <summary>
        /// Reads mapFieldSoils rows of the listed fields. fields is used as the set of kept map
        /// fields, since a row survives only if its SnapMapFieldID matches one of theirs. No farmID
        /// is set on these rows.
        /// </summary>
        public List<mapFieldSoils> getMapFieldSoilsList(string importFile, List<Guid> fieldIDs, List<Guid> newFieldIDs, List<mapFields> fields)
        {
            List<mapFieldSoils> resultList = new List<mapFieldSoils>();
            string methodName = "getMapFieldSoilsList(All)";

            string sqlText = @"SELECT * FROM mapFieldSoils;";
            DataTable dt = new DataTable();
            SQLiteConnection sqlconn = getConnection(importFile);
            if (sqlconn == null) return resultList;

            if (!getDbReaderTable(sqlconn, sqlText, out dt)) return resultList;

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(dt.Rows[i], "fieldID");
                    int index = fieldIDs.IndexOf(fieldID);
                    if (index >= 0)
                    {
                        fieldID = newFieldIDs[index];
                        mapFieldSoils obj = new mapFieldSoils();
                        // The soil row keeps its file ID; only fieldID is remapped.
                        obj.ID = getTableGUID(dt.Rows[i], "ID");
                        obj.fieldID = fieldID;
                        obj.SnapMapFarmID = getTableString(dt.Rows[i], "SnapMapFarmID");
                        obj.SnapMapFieldID = getTableString(dt.Rows[i], "SnapMapFieldID");
                        // A soil row is kept only if its SnapMapFieldID equals the non-blank
                        // SnapMapFieldID of a kept map field.
                        if(fields.Find(delegate(mapFields f) {return (!string.IsNullOrWhiteSpace(f.SnapMapFieldID) && f.SnapMapFieldID.Equals(obj.SnapMapFieldID));}) != null)
                        {
                            obj.HasChanged = getTableBoolean(dt.Rows[i], "HasChanged");
                            obj.County = getTableString(dt.Rows[i], "County");
                            obj.SoilSymbol = getTableString(dt.Rows[i], "SoilSymbol");
                            // PercentOfField goes through getTableDouble, so a blank share becomes
                            // 0.0.
                            obj.PercentOfField = getTableDouble(dt.Rows[i], "PercentOfField");
                            obj.SoilGroup = getTableString(dt.Rows[i], "SoilGroup");
                            obj.YieldPotential = getTableString(dt.Rows[i], "YieldPotential");
                            obj.K = getTableDouble(dt.Rows[i], "K");
                            obj.T = getTableDouble(dt.Rows[i], "T");
                            obj.NRestrictions = getTableString(dt.Rows[i], "NRestrictions");
                            obj.NRestrictionCAFO = getTableString(dt.Rows[i], "NRestrictionCAFO");
                            obj.Notes = getTableString(dt.Rows[i], "Notes");
                            obj.GeoFeature = getTableString(dt.Rows[i], "GeoFeature");
                            resultList.Add(obj);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
            }
            return resultList;
        }

        /// <summary>
        /// Reads mapRestrictions rows with the same two tests as getMapFieldSoilsList: the field
        /// must be listed in fieldIDs and the SnapMapFieldID must match a non-blank one in fields.
        /// </summary>
        public List<mapRestrictions> getMapRestrictionsList(string importFile, List<Guid> fieldIDs, List<Guid> newFieldIDs, List<mapFields> fields)
        {
            List<mapRestrictions> resultList = new List<mapRestrictions>();
            string methodName = "getMapRestrictionsList(All)";

            string sqlText = @"SELECT * FROM mapRestrictions;";
            DataTable dt = new DataTable();
            SQLiteConnection sqlconn = getConnection(importFile);
            if (sqlconn == null) return resultList;

            if (!getDbReaderTable(sqlconn, sqlText, out dt)) return resultList;

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(dt.Rows[i], "fieldID");
                    int index = fieldIDs.IndexOf(fieldID);
                    if (index >= 0)
                    {
                        fieldID = newFieldIDs[index];
                        mapRestrictions obj = new mapRestrictions();
                        // ID is kept as stored and no farmID is set.
                        obj.ID = getTableGUID(dt.Rows[i], "ID");
                        obj.fieldID = fieldID;
                        obj.SnapMapFarmID = getTableString(dt.Rows[i], "SnapMapFarmID");
                        obj.SnapMapFieldID = getTableString(dt.Rows[i], "SnapMapFieldID");
                        if (fields.Find(delegate(mapFields f) { return (!string.IsNullOrWhiteSpace(f.SnapMapFieldID) && f.SnapMapFieldID.Equals(obj.SnapMapFieldID)); }) != null)
                        {
                            obj.HasChanged = getTableBoolean(dt.Rows[i], "HasChanged");
                            obj.RestrictionCode = getTableInteger(dt.Rows[i], "RestrictionCode");
                            obj.PercentOfField = getTableDouble(dt.Rows[i], "PercentOfField");
                            obj.Notes = getTableString(dt.Rows[i], "Notes");
                            obj.GeoFeature = getTableString(dt.Rows[i], "GeoFeature");
                            obj.IsActive = getTableBoolean(dt.Rows[i], "IsActive");
                            obj.IsLocked = getTableBoolean(dt.Rows[i], "IsLocked");
                            obj.Acres = getTableDouble(dt.Rows[i], "Acres");
                            obj.DistanceToField = getTableDouble(dt.Rows[i], "DistanceToField");
                            obj.ConduitMask = getTableInteger(dt.Rows[i], "ConduitMask");
                            obj.ConduitName = getTableString(dt.Rows[i], "ConduitName");
                            resultList.Add(obj);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
            }
            return resultList;
        }

        /// <summary>
        /// Reads every mapFeatures row as stored, keyed by SnapMapFarmID rather than a farm ID;
        /// nothing is filtered.
        /// </summary>
        public List<mapFeatures> getMapFeaturesList(string importFile)
        {
            List<mapFeatures> resultList = new List<mapFeatures>();
            string methodName = "getMapFeaturesList(All)";

            string sqlText = @"SELECT * FROM mapFeatures;";
            DataTable dt = new DataTable();
            SQLiteConnection sqlconn = getConnection(importFile);
            if (sqlconn == null) return resultList;

            if (!getDbReaderTable(sqlconn, sqlText, out dt)) return resultList;

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    mapFeatures obj = new mapFeatures();
                    obj.ID = getTableGUID(dt.Rows[i], "ID");
                    obj.SnapMapFarmID = getTableString(dt.Rows[i], "SnapMapFarmID");
                    obj.SnapMapPointID = getTableString(dt.Rows[i], "SnapMapPointID");
                    obj.IsActive = getTableBoolean(dt.Rows[i], "IsActive");
                    obj.HasChanged = getTableBoolean(dt.Rows[i], "HasChanged");
                    // FeatureCode, BufferFeet and FeatureCategory go through getTableInteger, so
                    // blanks become 0.
                    obj.FeatureCode = getTableInteger(dt.Rows[i], "FeatureCode");
                    obj.FeatureType = getTableString(dt.Rows[i], "FeatureType");
                    obj.Name = getTableString(dt.Rows[i], "Name");
                    obj.Notes = getTableString(dt.Rows[i], "Notes");
                    obj.GeoFeature = getTableString(dt.Rows[i], "GeoFeature");
                    obj.AutoBuffer = getTableBoolean(dt.Rows[i], "AutoBuffer");
                    obj.BufferFeet = getTableInteger(dt.Rows[i], "BufferFeet");
                    obj.FeatureClass = getTableString(dt.Rows[i], "FeatureClass");
                    obj.FeatureCategory = getTableInteger(dt.Rows[i], "FeatureCategory");
                    resultList.Add(obj);
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
            }
            return resultList;
        }

        /// <summary>
        /// Reads every mapSoilSamplePoints row with its own IDs. No field filter is applied here.
        /// </summary>
        public List<mapSoilSamplePoints> getMapSoilSampleFeaturesList(string importFile)
        {
            List<mapSoilSamplePoints> resultList = new List<mapSoilSamplePoints>();
            string methodName = "getMapSoilSampleFeaturesList(All)";

            string sqlText = @"SELECT * FROM mapSoilSamplePoints;";
            DataTable dt = new DataTable();
            SQLiteConnection sqlconn = getConnection(importFile);
            if (sqlconn == null) return resultList;

            if (!getDbReaderTable(sqlconn, sqlText, out dt)) return resultList;

            try
            {
                // Sample points are assigned to the farm that GetData currently reports, not to a
                // farm ID from the file. fieldID is copied without remapping.
                Guid farmID = GetData.Data.getFarmID();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    mapSoilSamplePoints obj = new mapSoilSamplePoints();
                    obj.ID = getTableGUID(dt.Rows[i], "ID");
                    obj.farmID = farmID;
                    // fieldID keeps the import value, so it can differ from the new IDs given to
                    // fields by the filtered readers.
                    obj.fieldID = getTableGUID(dt.Rows[i], "fieldID");
                    obj.SnapMapFarmID = getTableString(dt.Rows[i], "SnapMapFarmID");
                    obj.SnapMapFieldID = getTableString(dt.Rows[i], "SnapMapFieldID");
                    obj.SnapMapUniqueID = getTableString(dt.Rows[i], "SnapMapUniqueID");
                    obj.SnapMapFeatureID = getTableString(dt.Rows[i], "SnapMapFeatureID");
                    obj.HasChanged = getTableBoolean(dt.Rows[i], "HasChanged");
                    obj.SampleName = getTableString(dt.Rows[i], "SampleName");
                    obj.SoilSymbol = getTableString(dt.Rows[i], "SoilSymbol");
                    obj.Notes = getTableString(dt.Rows[i], "Notes");
                    obj.GeoFeature = getTableString(dt.Rows[i], "GeoFeature");
                    resultList.Add(obj);
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
            }
            return resultList;
        }

        /// <summary>
        /// Reads every mapPolygonFeatures row as stored with no filtering; seasonCode and the other
        /// codes go through getTableInteger, so blanks become 0.
        /// </summary>
        public List<mapPolygonFeatures> getMapPolygonFeaturesList(string importFile)
        {
            List<mapPolygonFeatures> resultList = new List<mapPolygonFeatures>();
            string methodName = "getMapPolygonFeaturesList(All)";

            string sqlText = @"SELECT * FROM mapPolygonFeatures;";
            DataTable dt = new DataTable();
            SQLiteConnection sqlconn = getConnection(importFile);
            if (sqlconn == null) return resultList;

            if (!getDbReaderTable(sqlconn, sqlText, out dt)) return resultList;

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    mapPolygonFeatures obj = new mapPolygonFeatures();
                    obj.ID = getTableGUID(dt.Rows[i], "ID");
                    obj.SnapMapFarmID = getTableString(dt.Rows[i], "SnapMapFarmID");
                    obj.SnapMapFeatureID = getTableString(dt.Rows[i], "SnapMapFeatureID");
                    obj.IsActive = getTableBoolean(dt.Rows[i], "IsActive");
                    obj.HasChanged = getTableBoolean(dt.Rows[i], "HasChanged");
                    obj.AutoBuffer = getTableBoolean(dt.Rows[i], "AutoBuffer");
                    obj.seasonCode = getTableInteger(dt.Rows[i], "seasonCode");
                    obj.BufferFeet = getTableInteger(dt.Rows[i], "BufferFeet");
                    obj.FeatureCode = getTableInteger(dt.Rows[i], "FeatureCode");
                    obj.FeatureType = getTableString(dt.Rows[i], "FeatureType");
                    obj.Name = getTableString(dt.Rows[i], "Name");
                    obj.Notes = getTableString(dt.Rows[i], "Notes");
                    obj.GeoFeature = getTableString(dt.Rows[i], "GeoFeature");
                    obj.DrainsToNavigableWaters = getTableBoolean(dt.Rows[i], "DrainsToNavigableWaters");
                    obj.FeatureClass = getTableString(dt.Rows[i], "FeatureClass");
                    obj.FeatureCategory = getTableInteger(dt.Rows[i], "FeatureCategory");
                    // FeatureValue is the only double here; a blank value reads as 0.0.
                    obj.FeatureValue = getTableDouble(dt.Rows[i], "FeatureValue");
                    obj.SnapConstant = getTableInteger(dt.Rows[i], "SnapConstant");
                    resultList.Add(obj);
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
            }
            return resultList;
        }

        /// <summary>
        /// Reads every mapSpreadableAcres row with its own farmID and mapID; cropYear is not
        /// limited by StartYear or EndYear.
        /// </summary>
        public List<mapSpreadableAcres> getMapSpreadableAcresList(string importFile)
        {
            List<mapSpreadableAcres> resultList = new List<mapSpreadableAcres>();
            string methodName = "getMapSpreadableAcresList(All)";

            string sqlText = @"SELECT * FROM mapSpreadableAcres;";
            DataTable dt = new DataTable();
            SQLiteConnection sqlconn = getConnection(importFile);
            if (sqlconn == null) return resultList;

            if (!getDbReaderTable(sqlconn, sqlText, out dt)) return resultList;

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    mapSpreadableAcres obj = new mapSpreadableAcres();
                    obj.ID = getTableGUID(dt.Rows[i], "ID");
                    obj.farmID = getTableGUID(dt.Rows[i], "farmID");
                    obj.mapID = getTableGUID(dt.Rows[i], "mapID");
                    obj.cropYear = getTableInteger(dt.Rows[i], "cropYear");
                    obj.SeasonCode = getTableInteger(dt.Rows[i], "SeasonCode");
                    obj.Acres = getTableDouble(dt.Rows[i], "Acres");
                    obj.IsLocked = getTableBoolean(dt.Rows[i], "IsLocked");
                    resultList.Add(obj);
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
                if (sqlconn.State == System.Data.ConnectionState.Open) sqlconn.Close();
            }
            return resultList;
        }

        /// <summary>
        /// oldTestIDs and newTestIDs are appended together, so index i pairs an import test ID with
        /// its new ID. Soil samples and crop years use this pairing later, so this method must run
        /// before them.
        /// </summary>
        public List<SoilTests> getSoilTestData(string importFile, Guid farmID, List<Guid> fieldIDs, List<Guid> newFieldIDs, ref List<Guid> oldTestIDs, ref List<Guid> newTestIDs)
        {
            string methodName = "getSoilTestData";

            List<SoilTests> resultsList = new List<SoilTests>();

            string sqlText = @"SELECT * FROM SoilTests;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(table.Rows[i], "fieldID");
                    // Tests of fields not in fieldIDs are dropped and add nothing to either ID
                    // list.
                    int index = fieldIDs.IndexOf(fieldID);
                    if (index >= 0)
                    {
                        fieldID = newFieldIDs[index];

                        SoilTests obj = new SoilTests();
                        obj.farmID = farmID;
                        obj.fieldID = fieldID;
                        Guid testID = getTableGUID(table.Rows[i], "ID");
                        // The old ID and the new ID are appended in the same branch, so the two
                        // lists grow together. They are appended to, not cleared, so the pairing
                        // holds even if they already held entries.
                        oldTestIDs.Add(testID);
                        obj.ID = Guid.NewGuid();
                        newTestIDs.Add(obj.ID);
                        obj.AvgB = getTableDouble(table.Rows[i], "AvgB");
                        obj.AvgBpH = getTableDouble(table.Rows[i], "AvgBpH");
                        obj.AvgCa = getTableDouble(table.Rows[i], "AvgCa");
                        obj.AvgCEC = getTableDouble(table.Rows[i], "AvgCEC");
                        obj.AvgCu = getTableDouble(table.Rows[i], "AvgCu");
                        obj.AvgFe = getTableDouble(table.Rows[i], "AvgFe");
                        obj.AvgK = getTableDouble(table.Rows[i], "AvgK");
                        obj.AvgMg = getTableDouble(table.Rows[i], "AvgMg");
                        obj.AvgMn = getTableDouble(table.Rows[i], "AvgMn");
                        obj.AvgOM = getTableDouble(table.Rows[i], "AvgOM");
                        obj.AvgP = getTableDouble(table.Rows[i], "AvgP");
                        obj.AvgP_Raw = getTableDouble(table.Rows[i], "AvgP_Raw");
                        obj.AvgpH = getTableDouble(table.Rows[i], "AvgpH");
                        obj.AvgS = getTableDouble(table.Rows[i], "AvgS");
                        obj.AvgZn = getTableDouble(table.Rows[i], "AvgZn");
                        obj.AdjLimeRec = getTableDouble(table.Rows[i], "AdjLimeRec");
                        obj.FieldLimeRec = getTableDouble(table.Rows[i], "FieldLimeRec");
                        // FirstValidYear and LastLimeYear are copied as integers and are not
                        // checked against the year bounds.
                        obj.FirstValidYear = getTableInteger(table.Rows[i], "FirstValidYear");
                        obj.HasPotatoes = getTableBoolean(table.Rows[i], "HasPotatoes");
                        obj.LabName = getTableString(table.Rows[i], "LabName");
                        obj.LabNumber = getTableString(table.Rows[i], "LabNumber");
                        obj.LastLimeYear = getTableInteger(table.Rows[i], "LastLimeYear");
                        obj.MinApp = getTableDouble(table.Rows[i], "MinApp");
                        obj.Notes = getTableString(table.Rows[i], "Notes");
                        obj.PlowDepth = getTableDouble(table.Rows[i], "PlowDepth");
                        obj.SampleDensity = getTableDouble(table.Rows[i], "SampleDensity");
                        obj.TargetpH = getTableDouble(table.Rows[i], "TargetpH");
                        obj.TestDate = getTableString(table.Rows[i], "TestDate");
                        resultsList.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads SoilTestSamples rows, each getting a new ID and the farmID passed in. oldTestIDs
        /// and newTestIDs are the paired lists filled by getSoilTestData. No year filter applies.
        /// </summary>
        public List<SoilTestSamples> getSoilTestSampleData(string importFile, Guid farmID, List<Guid> fieldIDs, List<Guid> newFieldIDs,
            List<Guid> oldTestIDs, List<Guid> newTestIDs)
        {
            string methodName = "getSoilTestSampleData";

            List<SoilTestSamples> resultsList = new List<SoilTestSamples>();

            string sqlText = @"SELECT * FROM SoilTestSamples;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(table.Rows[i], "fieldID");
                    int index = fieldIDs.IndexOf(fieldID);
                    if (index >= 0)
                    {
                        fieldID = newFieldIDs[index];

                        Guid testID = getTableGUID(table.Rows[i], "testID");
                        // A sample is kept only when both its field and its test were carried
                        // over. Both IDs are then replaced with the new values.
                        index = oldTestIDs.IndexOf(testID);
                        if(index >= 0)
                        {
                            // The sample's testID becomes the new ID that getSoilTestData gave the
                            // same test.
                            testID = newTestIDs[index];

                            SoilTestSamples obj = new SoilTestSamples();
                            obj.farmID = farmID;
                            obj.fieldID = fieldID;
                            // Samples also get new IDs, so nothing later can refer to a sample by
                            // its import ID.
                            obj.ID = Guid.NewGuid();
                            obj.testID = testID;
                            obj.Name = getTableString(table.Rows[i], "Name");
                            obj.LimeRec = getTableDouble(table.Rows[i], "LimeRec");
                            obj.Notes = getTableString(table.Rows[i], "Notes");
                            obj.B = getTableDouble(table.Rows[i], "B");
                            obj.BpH = getTableDouble(table.Rows[i], "BpH");
                            obj.Ca = getTableDouble(table.Rows[i], "Ca");
                            obj.CEC = getTableDouble(table.Rows[i], "CEC");
                            obj.Cu = getTableDouble(table.Rows[i], "Cu");
                            obj.Fe = getTableDouble(table.Rows[i], "Fe");
                            obj.K = getTableDouble(table.Rows[i], "K");
                            obj.Mg = getTableDouble(table.Rows[i], "Mg");
                            obj.Mn = getTableDouble(table.Rows[i], "Mn");
                            obj.OM = getTableDouble(table.Rows[i], "OM");
                            obj.P = getTableDouble(table.Rows[i], "P");
                            obj.pH = getTableDouble(table.Rows[i], "pH");
                            obj.S = getTableDouble(table.Rows[i], "S");
                            obj.Zn = getTableDouble(table.Rows[i], "Zn");
                            obj.pkCropDemand = getTableDouble(table.Rows[i], "pkCropDemand");
                            obj.RecN = getTableDouble(table.Rows[i], "RecN");
                            obj.RecP2O5 = getTableDouble(table.Rows[i], "RecP2O5");
                            obj.RecK2O = getTableDouble(table.Rows[i], "RecK2O");
                            obj.RecNI65 = getTableDouble(table.Rows[i], "RecNI65");
                            obj.RecNI85 = getTableDouble(table.Rows[i], "RecNI85");
                            obj.SoilSymbol = getTableString(table.Rows[i], "SoilSymbol");
                            obj.GeoFeature = getTableString(table.Rows[i], "GeoFeature");
                            resultsList.Add(obj);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads CropYears for the listed fields within the year bounds, giving each a new ID and
        /// the new ID of its soil test.
        /// </summary>
        public List<CropYears> getCropYearData(string importFile, Guid farmID, List<Guid> fieldIDs, List<Guid> newFieldIDs,
            List<Guid> oldTestIDs, List<Guid> newTestIDs)
        {
            string methodName = "getCropYearData";

            List<CropYears> resultsList = new List<CropYears>();

            string sqlText = @"SELECT * FROM CropYears;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(table.Rows[i], "fieldID");
                    int index = fieldIDs.IndexOf(fieldID);
                    if (index >= 0)
                    {
                        fieldID = newFieldIDs[index];
                        // The column is CropYear here; the same value is stored on the result
                        // unchanged.
                        int cropYear = getTableInteger(table.Rows[i], "CropYear");
                        // The year filter is shared by the readers below. A StartYear of 1980 or
                        // less removes the lower bound, and an EndYear of 2100 or more removes the
                        // upper bound. With EndYear left at its starting value of 0, only years up
                        // to 0 pass.
                        if (StartYear <= 1980 || cropYear >= StartYear)
                        {
                            // Both bound tests must pass; a year exactly equal to StartYear or
                            // EndYear is kept.
                            if (EndYear >= 2100 || cropYear <= EndYear)
                            {
                                Guid oldTestID = getTableGUID(table.Rows[i], "soilTestID");
                                // A crop year is dropped when its soil test was not carried over
                                // by getSoilTestData; one without a soil test keeps its empty ID.
                                index = oldTestIDs.IndexOf(oldTestID);
                                if (index >= 0 || oldTestID.Equals(Guid.Empty))
                                {
                                    // A test found at index i is replaced by newTestIDs[i], the ID
                                    // getSoilTestData gave that test.
                                    Guid newTestID = index >= 0 ? newTestIDs[index] : Guid.Empty;

                                    CropYears obj = new CropYears();
                                    obj.farmID = farmID;
                                    obj.fieldID = fieldID;
                                    obj.ID = Guid.NewGuid();
                                    obj.soilTestID = newTestID;
                                    obj.AdditionalNCredit = getTableDouble(table.Rows[i], "AdditionalNCredit");
                                    obj.CropName = getTableString(table.Rows[i], "CropName");
                                    obj.CropPrice = getTableDouble(table.Rows[i], "CropPrice");
                                    obj.CropYear = cropYear;
                                    obj.ExcessNotesN = getTableString(table.Rows[i], "ExcessNotesN");
                                    obj.InvalidModel = getTableInteger(table.Rows[i], "InvalidModel");
                                    obj.IsIrrigated = getTableBoolean(table.Rows[i], "IsIrrigated");
                                    obj.LegumeCreditDensity = getTableInteger(table.Rows[i], "LegumeCreditDensity");
                                    obj.LegumeCreditRegrowth = getTableInteger(table.Rows[i], "LegumeCreditRegrowth");
                                    obj.ModelUpdateDate = getTableString(table.Rows[i], "ModelUpdateDate");
                                    obj.MRTNRange = getTableInteger(table.Rows[i], "MRTNRange");
                                    obj.Notes = getTableString(table.Rows[i], "Notes");
                                    obj.PriceN = getTableDouble(table.Rows[i], "PriceN");
                                    obj.PriceRatio = getTableDouble(table.Rows[i], "PriceRatio");
                                    obj.soilTestDate = getTableString(table.Rows[i], "soilTestDate");
                                    obj.SpecialK2O = getTableDouble(table.Rows[i], "SpecialK2O");
                                    obj.SpecialN = getTableDouble(table.Rows[i], "SpecialN");
                                    obj.SpecialNeedsNote = getTableString(table.Rows[i], "SpecialNeedsNote");
                                    obj.SpecialP2O5 = getTableDouble(table.Rows[i], "SpecialP2O5");
                                    obj.Tillage = getTableString(table.Rows[i], "Tillage");
                                    obj.YieldGoal = getTableString(table.Rows[i], "YieldGoal");
                                    obj.IsActive = getTableBoolean(table.Rows[i], "IsActive");
                                    obj.SpecialNeedsNoteRtf = getTableString(table.Rows[i], "SpecialNeedsNoteRtf");
                                    obj.NotesRtf = getTableString(table.Rows[i], "NotesRtf");
                                    obj.ExcessNotesNRtf = getTableString(table.Rows[i], "ExcessNotesNRtf");
                                    obj.Crop1Yield = getTableDouble(table.Rows[i], "Crop1Yield");
                                    obj.Crop2Yield = getTableDouble(table.Rows[i], "Crop2Yield");

                                    // The mask is read as an integer, so a blank cell gives 0.
                                    obj.WinterManureSpreadingPracticesMask = getTableInteger(table.Rows[i], "WinterManureSpreadingPracticesMask");

                                    resultsList.Add(obj);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads ManureAnalysis rows within the year bounds and gives each a new ID and the farmID
        /// passed in.
        /// </summary>
        public List<ManureAnalysis> getManureAnalysis(string importFile, Guid farmID, List<NutrientSources> theSources,
            ref List<Guid> oldAnalysisIDs, ref List<Guid> newAnalysisIDs)
        {
            List<ManureAnalysis> resultsList = new List<ManureAnalysis>();
            string methodName = "getManureAnalysis";

            string sqlText = @"SELECT * FROM ManureAnalysis;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Rows outside the year bounds are dropped before the source match is tried.
                    int cropYear = getTableInteger(table.Rows[i], "CropYear");
                    if (StartYear <= 1980 || cropYear >= StartYear)
                    {
                        if (EndYear >= 2100 || cropYear <= EndYear)
                        {
                            Guid sourceID = getTableGUID(table.Rows[i], "sourceID");
                            // sourceID from the file is compared with the IDs in theSources. The
                            // kept row takes that source's ID and name.
                            int sourceIndex = theSources.FindIndex(delegate(NutrientSources f) { return f.ID.Equals(sourceID); });
                            if (sourceIndex >= 0)
                            {
                                ManureAnalysis obj = new ManureAnalysis();

                                obj.ID = Guid.NewGuid();
                                obj.farmID = farmID;
                                obj.sourceID = theSources[sourceIndex].ID;
                                // sourceName comes from the matched NutrientSources object, not
                                // from this row.
                                obj.sourceName = theSources[sourceIndex].nutrientName;
                                obj.CropYear = cropYear;
                                obj.SeasonCode = getTableInteger(table.Rows[i], "SeasonCode");
                                obj.IsActive = getTableBoolean(table.Rows[i], "IsActive");
                                // IsAverage and IsSolid go through getTableBoolean like the other
                                // flags.
                                obj.IsAverage = getTableBoolean(table.Rows[i], "IsAverage");
                                obj.IsSolid = getTableBoolean(table.Rows[i], "IsSolid");
                                obj.AnalysisDate = getTableString(table.Rows[i], "AnalysisDate");
                                obj.AnalysisLab = getTableString(table.Rows[i], "AnalysisLab");
                                obj.AnalysisNumber = getTableString(table.Rows[i], "AnalysisNumber");
                                obj.CollectionMethod = getTableInteger(table.Rows[i], "CollectionMethod");
                                obj.CollectorName = getTableString(table.Rows[i], "CollectorName");
                                obj.Notes = getTableString(table.Rows[i], "Notes");
                                obj.SampleDate = getTableString(table.Rows[i], "SampleDate");
                                obj.SampleNumber = getTableString(table.Rows[i], "SampleNumber");
                                obj.SOP = getTableString(table.Rows[i], "SOP");
                                obj.DM = getTableDouble(table.Rows[i], "DM");
                                obj.NH4 = getTableDouble(table.Rows[i], "NH4");
                                obj.N = getTableDouble(table.Rows[i], "N");
                                obj.NIncorp = getTableDouble(table.Rows[i], "NIncorp");
                                obj.NInject = getTableDouble(table.Rows[i], "NInject");
                                obj.P2O5 = getTableDouble(table.Rows[i], "P2O5");
                                obj.K2O = getTableDouble(table.Rows[i], "K2O");
                                obj.S = getTableDouble(table.Rows[i], "S");
                                obj.TotalN = getTableDouble(table.Rows[i], "TotalN");

                                resultsList.Add(obj);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Returns names missing from theNames in any letter case, each with a new ID. oldNameIds
        /// grows in step with the result, so oldNameIds[i] is the import ID of result[i].
        /// </summary>
        public List<FertilizerNames> getFertilizerNameData(string importFile, Guid farmID, List<string> theNames, ref List<Guid> oldNameIds)
        {
            // Each reader keeps its own method name for LastError, so messages show which table
            // failed.
            string methodName = "getFertilizerNameData";

            List<FertilizerNames> resultsList = new List<FertilizerNames>();

            string sqlText = @"SELECT * FROM FertilizerNames;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string name = getTableString(table.Rows[i], "Name");
                    if(theNames.FindIndex(delegate(string Item)
                   { return Item.Equals(name, StringComparison.OrdinalIgnoreCase); }) < 0)
                    {
                        FertilizerNames obj = new FertilizerNames();
                        obj.farmID = farmID;
                        // Appending inside this branch is what keeps the pairing: a name skipped
                        // for a clash adds nothing here.
                        oldNameIds.Add(getTableGUID(table.Rows[i], "ID"));
                        // The name gets a new ID; the source readers find it again through
                        // oldNameIds, not by this ID.
                        obj.ID = Guid.NewGuid();

                        obj.Name = name;
                        obj.Nitrification = getTableBoolean(table.Rows[i], "Nitrification");
                        obj.SlowRelease = getTableBoolean(table.Rows[i], "SlowRelease");
                        resultsList.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// theNames must be the list returned with oldNameIds, because index is used in both lists.
        /// oldSourceIds grows in step with the result for getFertilizerAppDta.
        /// </summary>
        public List<FertilizerSources> getFertilizerSourceData(string importFile, Guid farmID, List<FertilizerNames> theNames, List<Guid> oldNameIds, ref List<Guid> oldSourceIds)
        {
            string methodName = "getFertilizerSourcesData";

            List<FertilizerSources> resultsList = new List<FertilizerSources>();

            string sqlText = @"SELECT * FROM FertilizerSources;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid fertilizerID = getTableGUID(table.Rows[i], "fertilizerID");
                    // The source is kept only if its fertilizer name was kept. For example, with
                    // oldNameIds [A, B] and theNames [nA, nB], a source whose fertilizerID is B
                    // gets nB's new ID and name.
                    int index = oldNameIds.IndexOf(fertilizerID);
                    if(index >= 0)
                    {
                        // The year filter is applied only after the name match succeeded.
                        int cropYear = getTableInteger(table.Rows[i], "CropYear");
                        if (StartYear <= 1980 || cropYear >= StartYear)
                        {
                            if (EndYear >= 2100 || cropYear <= EndYear)
                            {
                                FertilizerSources obj = new FertilizerSources();
                                obj.farmID = farmID;
                                // Added only after the year filter, so a source dropped for its
                                // year leaves no entry and oldSourceIds stays one for one with the
                                // result.
                                oldSourceIds.Add(getTableGUID(table.Rows[i], "ID"));
                                obj.ID = Guid.NewGuid();

                                obj.fertilizerID = theNames[index].ID;
                                // Every kept source is marked active, whatever the file held.
                                obj.IsActive = true;
                                obj.Ca = getTableDouble(table.Rows[i], "Ca");
                                obj.Cost = getTableDouble(table.Rows[i], "Cost");
                                obj.CropYear = cropYear;
                                // fertilizerName comes from the paired FertilizerNames object, not
                                // from this row.
                                obj.fertilizerName = theNames[index].Name;
                                obj.IsSolid = getTableBoolean(table.Rows[i], "IsSolid");
                                obj.K2O = getTableDouble(table.Rows[i], "K2O");
                                obj.LiquidDensity = getTableDouble(table.Rows[i], "LiquidDensity");
                                obj.Mg = getTableDouble(table.Rows[i], "Mg");
                                obj.N = getTableDouble(table.Rows[i], "N");
                                obj.P2O5 = getTableDouble(table.Rows[i], "P2O5");
                                obj.S = getTableDouble(table.Rows[i], "S");
                                obj.SelectedUnits = getTableInteger(table.Rows[i], "SelectedUnits");
                                obj.SelectedCost = getTableDouble(table.Rows[i], "SelectedCost");
                                obj.Nitrification = getTableBoolean(table.Rows[i], "Nitrification");
                                obj.SlowRelease = getTableBoolean(table.Rows[i], "SlowRelease");
                                obj.B = getTableDouble(table.Rows[i], "B");
                                obj.Mn = getTableDouble(table.Rows[i], "Mn");
                                obj.Zn = getTableDouble(table.Rows[i], "Zn");

                                resultsList.Add(obj);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// theSources and oldSourceIDs must be the paired list and IDs from
        /// getFertilizerSourceData, because sourceIndex is used in both.
        /// </summary>
        public List<FertilizerApps> getFertilizerAppDta(string importFile, Guid farmID, List<Guid> fieldIDs, List<Guid> newFieldIDs, List<FertilizerSources> theSources, List<Guid> oldSourceIDs)
        {
            string methodName = "getFertilizerAppData";

            List<FertilizerApps> resultsList = new List<FertilizerApps>();

            string sqlText = @"SELECT * FROM FertilizerApps;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(table.Rows[i], "fieldID");
                    // FindIndex with Equals gives the same position IndexOf would; applications of
                    // fields not in fieldIDs are dropped.
                    int fieldIndex = fieldIDs.FindIndex(delegate(Guid Item) { return Item.Equals(fieldID); });
                    if(fieldIndex >= 0)
                    {
                        Guid sourceID = getTableGUID(table.Rows[i], "sourceID");
                        // An application whose source was not carried over by
                        // getFertilizerSourceData is dropped, whatever its year.
                        int sourceIndex = oldSourceIDs.IndexOf(sourceID);
                        if(sourceIndex >= 0)
                        {
                            int cropYear = getTableInteger(table.Rows[i], "CropYear");
                            if (StartYear <= 1980 || cropYear >= StartYear)
                            {
                                if (EndYear >= 2100 || cropYear <= EndYear)
                                {
                                    FertilizerApps obj = new FertilizerApps();
                                    obj.farmID = farmID;
                                    // The same index that found the old field ID selects its
                                    // replacement.
                                    obj.fieldID = newFieldIDs[fieldIndex];
                                    obj.ID = Guid.NewGuid();

                                    // sourceID and sourceName both come from the paired
                                    // FertilizerSources object, so they match the new source rows.
                                    obj.sourceID = theSources[sourceIndex].ID;
                                    obj.sourceName = theSources[sourceIndex].fertilizerName;
                                    obj.CropYear = getTableInteger(table.Rows[i], "CropYear");
                                    obj.Incorp = getTableInteger(table.Rows[i], "Incorp");
                                    obj.IsSolid = getTableBoolean(table.Rows[i], "IsSolid");
                                    obj.IsActive = getTableBoolean(table.Rows[i], "IsActive");
                                    obj.Rate = getTableDouble(table.Rows[i], "Rate");
                                    obj.RateUnits = getTableString(table.Rows[i], "RateUnits");
                                    obj.Season = getTableString(table.Rows[i], "Season");
                                    obj.SeasonCode = getTableInteger(table.Rows[i], "SeasonCode");
                                    obj.TotalApplied = getTableDouble(table.Rows[i], "TotalApplied");
                                    obj.AcresCode = getTableInteger(table.Rows[i], "AcresCode");
                                    obj.AppliedRate = getTableDouble(table.Rows[i], "AppliedRate");
                                    obj.AppliedAcres = getTableDouble(table.Rows[i], "AppliedAcres");
                                    obj.TimingCode = getTableInteger(table.Rows[i], "TimingCode");
                                    obj.PercentOfField = getTableDouble(table.Rows[i], "PercentOfField");
                                    obj.Notes = getTableString(table.Rows[i], "Notes");
                                    obj.IsActual = getTableBoolean(table.Rows[i], "IsActual");
                                    obj.appTime = getTableString(table.Rows[i], "appTime");

                                    resultsList.Add(obj);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads NutrientNames, dropping names already in theNames in any letter case. Each kept
        /// name gets a new ID, and its import ID is appended to oldNameIds so index i pairs the
        /// two.
        /// </summary>
        public List<NutrientNames> getNutrientNameData(string importFile, Guid farmID, List<string> theNames, ref List<Guid> oldNameIds)
        {
            string methodName = "getNutrientNameData";

            List<NutrientNames> resultsList = new List<NutrientNames>();

            string sqlText = @"SELECT * FROM NutrientNames;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string name = getTableString(table.Rows[i], "Name");
                    if (theNames.FindIndex(delegate(string Item)
                   { return Item.Equals(name, StringComparison.OrdinalIgnoreCase); }) < 0)
                    {
                        NutrientNames obj = new NutrientNames();
                        obj.farmID = farmID;
                        Guid id = getTableGUID(table.Rows[i], "ID");
                        oldNameIds.Add(id);
                        obj.ID = Guid.NewGuid();

                        obj.Name = name;
                        // NutrientType is copied as text and later passed on to each source
                        // through the pairing.
                        obj.NutrientType = getTableString(table.Rows[i], "NutrientType");
                        obj.Nitrification = getTableBoolean(table.Rows[i], "Nitrification");

                        resultsList.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Same pairing as the fertilizer sources. theNames and oldNameIds come from
        /// getNutrientNameData, and oldSourceIDs grows in step with the result.
        /// </summary>
        public List<NutrientSources> getNutrientSourceData(string importFile, Guid farmID, List<NutrientNames> theNames, List<Guid> oldNameIds, ref List<Guid> oldSourceIDs)
        {
            string methodName = "getNutrientSourceData";

            List<NutrientSources> resultsList = new List<NutrientSources>();

            string sqlText = @"SELECT * FROM NutrientSources;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid nutrientID = getTableGUID(table.Rows[i], "nutrientID");
                    // index points into both oldNameIds and theNames, because getNutrientNameData
                    // filled them together.
                    int index = oldNameIds.IndexOf(nutrientID);
                    if (index >= 0)
                    {
                        int cropYear = getTableInteger(table.Rows[i], "CropYear");
                        if (StartYear <= 1980 || cropYear >= StartYear)
                        {
                            if (EndYear >= 2100 || cropYear <= EndYear)
                            {
                                NutrientSources obj = new NutrientSources();
                                obj.farmID = farmID;
                                // Appended only for sources that pass the year filter, one for one
                                // with the result.
                                oldSourceIDs.Add(getTableGUID(table.Rows[i], "ID"));
                                obj.ID = Guid.NewGuid();

                                obj.nutrientID = theNames[index].ID;
                                // Every kept source is marked active, whatever the file held.
                                obj.IsActive = true;
                                obj.AnalysisDate = getTableString(table.Rows[i], "AnalysisDate");
                                obj.CropYear = getTableInteger(table.Rows[i], "CropYear");
                                obj.DM = getTableDouble(table.Rows[i], "DM");
                                obj.IsSolid = getTableBoolean(table.Rows[i], "IsSolid");
                                obj.K2O = getTableDouble(table.Rows[i], "K2O");
                                obj.N = getTableDouble(table.Rows[i], "N");
                                obj.NIncorp = getTableDouble(table.Rows[i], "NIncorp");
                                obj.NInject = getTableDouble(table.Rows[i], "NInject");
                                // nutrientName and nutrientType are taken from the paired
                                // NutrientNames object, not from this row.
                                obj.nutrientName = theNames[index].Name;
                                obj.nutrientType = theNames[index].NutrientType;
                                obj.P2O5 = getTableDouble(table.Rows[i], "P2O5");
                                obj.S = getTableDouble(table.Rows[i], "S");
                                obj.TotalAmount = getTableDouble(table.Rows[i], "TotalAmount");
                                obj.Units = getTableString(table.Rows[i], "Units");

                                resultsList.Add(obj);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads NutrientApps for listed fields within the year bounds whose source was carried
        /// over, giving each a new ID, the paired field ID and the new source's ID and name.
        /// </summary>
        public List<NutrientApps> getNutrientAppData(string importFile, Guid farmID, List<Guid> fieldIDs, List<Guid> newFieldIDs, 
            List<NutrientSources> theSources, List<Guid> oldSourceIDs)
        {
            string methodName = "getNutrientAppData";

            List<NutrientApps> resultsList = new List<NutrientApps>();

            string sqlText = @"SELECT * FROM NutrientApps;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(table.Rows[i], "fieldID");
                    int fieldIndex = fieldIDs.FindIndex(delegate(Guid Item) { return Item.Equals(fieldID); });
                    if (fieldIndex >= 0)
                    {
                        // Here the year filter comes before the source lookup, while the
                        // fertilizer and lime application readers check the source first; the kept
                        // rows are the same either way.
                        int cropYear = getTableInteger(table.Rows[i], "CropYear");
                        if (StartYear <= 1980 || cropYear >= StartYear)
                        {
                            if (EndYear >= 2100 || cropYear <= EndYear)
                            {
                                Guid sourceID = getTableGUID(table.Rows[i], "sourceID");
                                int sourceIndex = oldSourceIDs.IndexOf(sourceID);
                                if (sourceIndex >= 0)
                                {
                                    NutrientApps obj = new NutrientApps();
                                    obj.farmID = farmID;
                                    // fieldIndex selects the replacement field ID from the paired
                                    // list.
                                    obj.fieldID = newFieldIDs[fieldIndex];
                                    obj.ID = Guid.NewGuid();

                                    obj.sourceID = theSources[sourceIndex].ID;
                                    // sourceName comes from the paired NutrientSources object, so
                                    // it matches the new source rows.
                                    obj.sourceName = theSources[sourceIndex].nutrientName;
                                    obj.CropYear = getTableInteger(table.Rows[i], "CropYear");
                                    obj.Incorp = getTableInteger(table.Rows[i], "Incorp");
                                    obj.IsFrozenGround = getTableBoolean(table.Rows[i], "IsFrozenGround");
                                    obj.IsSolid = getTableBoolean(table.Rows[i], "IsSolid");
                                    obj.IsActive = getTableBoolean(table.Rows[i], "IsActive");
                                    obj.Rate = getTableDouble(table.Rows[i], "Rate");
                                    obj.RateUnits = getTableString(table.Rows[i], "RateUnits");
                                    obj.Season = getTableString(table.Rows[i], "Season");
                                    obj.SeasonCode = getTableInteger(table.Rows[i], "SeasonCode");
                                    obj.AcresCode = getTableInteger(table.Rows[i], "AcresCode");
                                    obj.TotalApplied = getTableDouble(table.Rows[i], "TotalApplied");
                                    obj.AppliedRate = getTableDouble(table.Rows[i], "AppliedRate");
                                    obj.AppliedAcres = getTableDouble(table.Rows[i], "AppliedAcres");
                                    obj.Notes = getTableString(table.Rows[i], "Notes");
                                    obj.IsActual = getTableBoolean(table.Rows[i], "IsActual");
                                    obj.TimingCode = getTableInteger(table.Rows[i], "TimingCode");
                                    obj.Nitrification = getTableBoolean(table.Rows[i], "Nitrification");
                                    obj.PercentOfField = getTableDouble(table.Rows[i], "PercentOfField");
                                    obj.appTime = getTableString(table.Rows[i], "appTime");

                                    resultsList.Add(obj);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// theSources and oldSourceIDs must be the paired output of getNutrientSourceData.
        /// </summary>
        public List<BiosolidSources> getBiosolidSourceData(string importFile, Guid farmID,  List<NutrientSources> theSources, List<Guid> oldSourceIDs)
        {
            string methodName = "getBiosolidSourceData";

            List<BiosolidSources> resultsList = new List<BiosolidSources>();

            string sqlText = @"SELECT * FROM BiosolidSources;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid sourceID = getTableGUID(table.Rows[i], "sourceID");
                    // Biosolid rows are kept only for nutrient sources that getNutrientSourceData
                    // carried over, and their sourceID is swapped for the new source ID.
                    int sourceIndex = oldSourceIDs.IndexOf(sourceID);
                    if (sourceIndex >= 0)
                    {
                        // The year filter uses the row's own CropYear, which may differ from its
                        // source's year.
                        int cropYear = getTableInteger(table.Rows[i], "CropYear");
                        if (StartYear <= 1980 || cropYear >= StartYear)
                        {
                            if (EndYear >= 2100 || cropYear <= EndYear)
                            {
                                BiosolidSources obj = new BiosolidSources();
                                obj.farmID = farmID;
                                obj.ID = Guid.NewGuid();

                                obj.sourceID = theSources[sourceIndex].ID;
                                obj.CropYear = getTableInteger(table.Rows[i], "CropYear");
                                obj.Density = getTableDouble(table.Rows[i], "Density");
                                obj.FirstYearK2O = getTableDouble(table.Rows[i], "FirstYearK2O");
                                obj.FirstYearNIncorp = getTableDouble(table.Rows[i], "FirstYearNIncorp");
                                obj.FirstYearNInject = getTableDouble(table.Rows[i], "FirstYearNInject");
                                obj.FirstYearNSurface = getTableDouble(table.Rows[i], "FirstYearNSurface");
                                obj.FirstYearP2O5 = getTableDouble(table.Rows[i], "FirstYearP2O5");
                                obj.NH4 = getTableDouble(table.Rows[i], "NH4");
                                // NI is read as text here, while lime rows read their NI as a
                                // double.
                                obj.NI = getTableString(table.Rows[i], "NI");
                                obj.OrgN = getTableDouble(table.Rows[i], "OrgN");
                                obj.PctSolids = getTableDouble(table.Rows[i], "PctSolids");
                                obj.SecondYearK2O = getTableDouble(table.Rows[i], "SecondYearK2O");
                                obj.SecondYearN = getTableDouble(table.Rows[i], "SecondYearN");
                                obj.SecondYearP2O5 = getTableDouble(table.Rows[i], "SecondYearP2O5");
                                obj.SolidUnits = getTableInteger(table.Rows[i], "SolidUnits");
                                obj.ThirdYearK2O = getTableDouble(table.Rows[i], "ThirdYearK2O");
                                obj.ThirdYearN = getTableDouble(table.Rows[i], "ThirdYearN");
                                obj.ThirdYearP2O5 = getTableDouble(table.Rows[i], "ThirdYearP2O5");
                                obj.TKN = getTableDouble(table.Rows[i], "TKN");
                                obj.TP = getTableDouble(table.Rows[i], "TP");
                                obj.TRK = getTableDouble(table.Rows[i], "TRK");

                                resultsList.Add(obj);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads LimeNames, dropping names already in theNames in any letter case; kept names get
        /// new IDs and oldNameIDs grows in step with the result.
        /// </summary>
        public List<LimeNames> getLimeNameData(string importFile, Guid farmID, List<string> theNames, ref List<Guid> oldNameIDs)
        {
            string methodName = "getLimeNameData";

            List<LimeNames> resultsList = new List<LimeNames>();

            string sqlText = @"SELECT * FROM LimeNames;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    string name = getTableString(table.Rows[i], "Name");
                    if (theNames.FindIndex(delegate(string Item)
                   { return Item.Equals(name, StringComparison.OrdinalIgnoreCase); }) < 0)
                    {
                        LimeNames obj = new LimeNames();
                        obj.farmID = farmID;
                        // The import ID is appended before the new ID is made, inside the same
                        // branch, so index i pairs oldNameIDs with the result.
                        oldNameIDs.Add(getTableGUID(table.Rows[i], "ID"));
                        obj.ID = Guid.NewGuid();
                        obj.Name = name;

                        resultsList.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Same pairing as the fertilizer sources. theNames and oldNameIDs come from
        /// getLimeNameData, and oldSourceIDs grows in step with the result.
        /// </summary>
        public List<LimeSources> getLimeSourceData(string importFile, Guid farmID, List<LimeNames> theNames, List<Guid> oldNameIDs, ref List<Guid> oldSourceIDs)
        {
            string methodName = "getLimeSourcesData";

            List<LimeSources> resultsList = new List<LimeSources>();

            string sqlText = @"SELECT * FROM LimeSources;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid limeID = getTableGUID(table.Rows[i], "limeID");
                    // Sources of lime names that were not kept are dropped.
                    int index = oldNameIDs.IndexOf(limeID);
                    if (index >= 0)
                    {
                        int cropYear = getTableInteger(table.Rows[i], "CropYear");
                        if (StartYear <= 1980 || cropYear >= StartYear)
                        {
                            if (EndYear >= 2100 || cropYear <= EndYear)
                            {
                                LimeSources obj = new LimeSources();
                                obj.farmID = farmID;
                                // Only sources that pass the year filter add an old ID, keeping
                                // oldSourceIDs in step with the result.
                                oldSourceIDs.Add(getTableGUID(table.Rows[i], "ID"));
                                obj.ID = Guid.NewGuid();

                                obj.limeID = theNames[index].ID;
                                // Every kept source is marked active, whatever the file held.
                                obj.IsActive = true;
                                obj.CropYear = getTableInteger(table.Rows[i], "CropYear");
                                // limeName comes from the paired LimeNames object, not from this
                                // row.
                                obj.limeName = theNames[index].Name;
                                obj.NI = getTableDouble(table.Rows[i], "NI");

                                resultsList.Add(obj);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads LimeApps for listed fields whose lime source was carried over and whose year
        /// passes the bounds, giving each a new ID and the paired field and source IDs.
        /// </summary>
        public List<LimeApps> getLimeAppData(string importFile, Guid farmID, List<Guid> fieldIDs, List<Guid> newFieldIDs, 
            List<LimeSources> theSources, List<Guid> oldSourceIDs)
        {
            string methodName = "getLimeAppData";

            List<LimeApps> resultsList = new List<LimeApps>();

            string sqlText = @"SELECT * FROM LimeApps;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    Guid fieldID = getTableGUID(table.Rows[i], "fieldID");
                    int fieldIndex = fieldIDs.FindIndex(delegate(Guid Item) { return Item.Equals(fieldID); });
                    if (fieldIndex >= 0)
                    {
                        Guid sourceID = getTableGUID(table.Rows[i], "sourceID");
                        // Applications whose source is not in oldSourceIDs are dropped before the
                        // year is read.
                        int sourceIndex = oldSourceIDs.IndexOf(sourceID);
                        if (sourceIndex >= 0)
                        {
                            int cropYear = getTableInteger(table.Rows[i], "CropYear");
                            if (StartYear <= 1980 || cropYear >= StartYear)
                            {
                                if (EndYear >= 2100 || cropYear <= EndYear)
                                {
                                    LimeApps obj = new LimeApps();
                                    obj.farmID = farmID;
                                    obj.fieldID = newFieldIDs[fieldIndex];
                                    obj.ID = Guid.NewGuid();

                                    obj.sourceID = theSources[sourceIndex].ID;
                                    // sourceName comes from the paired LimeSources object, not
                                    // from this row.
                                    obj.sourceName = theSources[sourceIndex].limeName;
                                    obj.IsActive = getTableBoolean(table.Rows[i], "IsActive");
                                    obj.CropYear = getTableInteger(table.Rows[i], "CropYear");
                                    obj.NI = getTableDouble(table.Rows[i], "NI");
                                    obj.Rate = getTableDouble(table.Rows[i], "Rate");
                                    obj.Season = getTableString(table.Rows[i], "Season");
                                    obj.SeasonCode = getTableInteger(table.Rows[i], "SeasonCode");
                                    obj.AcresCode = getTableInteger(table.Rows[i], "AcresCode");
                                    obj.TotalAt65NI = getTableDouble(table.Rows[i], "TotalAt65NI");
                                    obj.TotalApplied = getTableDouble(table.Rows[i], "TotalApplied");
                                    obj.AppliedRate = getTableDouble(table.Rows[i], "AppliedRate");
                                    obj.AppliedAcres = getTableDouble(table.Rows[i], "AppliedAcres");
                                    obj.Notes = getTableString(table.Rows[i], "Notes");
                                    obj.IsActual = getTableBoolean(table.Rows[i], "IsActual");
                                    obj.PercentOfField = getTableDouble(table.Rows[i], "PercentOfField");

                                    resultsList.Add(obj);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Pit names keep their original IDs. Names that already exist in any letter case are
        /// skipped.
        /// </summary>
        public List<PitNames> getPitNameData(string importFile, Guid farmID, List<string> theNames)
        {
            string methodName = "getPitNameData";

            List<PitNames> resultsList = new List<PitNames>();

            string sqlText = @"SELECT * FROM PitNames;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // The name is trimmed before the clash test, so padded names compare by their
                    // visible text.
                    string name = getTableString(table.Rows[i], "Name");
                    if (theNames.FindIndex(delegate(string Item)
                   { return Item.Equals(name, StringComparison.OrdinalIgnoreCase); }) < 0)
                    {
                        PitNames obj = new PitNames();
                        obj.farmID = farmID;
                        // The ID is kept as stored, so rows elsewhere that refer to this pit by ID
                        // still match.
                        obj.ID = getTableGUID(table.Rows[i], "ID");

                        obj.Name = name;

                        resultsList.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Spreader names keep their original IDs, so getSpreaderCalibrationData can match
        /// calibration rows on spreaderID.
        /// </summary>
        public List<SpreaderNames> getSpreaderNameData(string importFile, Guid farmID, List<string> theNames)
        {
            string methodName = "getSpreaderNameData";

            List<SpreaderNames> resultsList = new List<SpreaderNames>();

            string sqlText = @"SELECT * FROM SpreaderNames;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Names are compared in any letter case, the same rule as in
                    // updateSourceNames.
                    string name = getTableString(table.Rows[i], "Name");
                    if (theNames.FindIndex(delegate(string Item)
                   { return Item.Equals(name, StringComparison.OrdinalIgnoreCase); }) < 0)
                    {
                        SpreaderNames obj = new SpreaderNames();
                        obj.farmID = farmID;
                        obj.ID = getTableGUID(table.Rows[i], "ID");

                        obj.Name = name;

                        resultsList.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        /// <summary>
        /// Reads SpreaderCalibration rows, keeping their own IDs and the farmID passed in.
        /// </summary>
        public List<SpreaderCalibrationInfo> getSpreaderCalibrationData(string importFile, Guid farmID, List<SpreaderNames> theNames)
        {
            string methodName = "getSpreaderCalibrationData";

            List<SpreaderCalibrationInfo> resultsList = new List<SpreaderCalibrationInfo>();

            string sqlText = @"SELECT * FROM SpreaderCalibration;";
            DataTable table = new DataTable();
            SQLiteConnection conn = getConnection(importFile);
            if (conn == null) return resultsList;

            if (!getDbReaderTable(conn, sqlText, out table)) return resultsList;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Only calibrations of spreaders in theNames are kept. spreaderID is stored in
                    // sourceID.
                    Guid theID = getTableGUID(table.Rows[i], "spreaderID");
                    if (theNames.FindIndex(delegate(SpreaderNames Item)
                   { return Item.ID.Equals(theID); }) >= 0)
                    {
                        SpreaderCalibrationInfo obj = new SpreaderCalibrationInfo();
                        obj.farmID = farmID;
                        // The calibration keeps its file ID; only farmID is replaced.
                        obj.ID = getTableGUID(table.Rows[i], "ID");

                        obj.sourceID = theID;
                        obj.CalibrationDate = getTableString(table.Rows[i], "CalibrationDate");
                        obj.CalibrationRate = getTableDouble(table.Rows[i], "CalibrationRate");
                        obj.Method = getTableString(table.Rows[i], "Method");
                        obj.Notes = getTableString(table.Rows[i], "Notes");
                        obj.SizeValue = getTableDouble(table.Rows[i], "SizeValue");
                        obj.SizeUnits = getTableString(table.Rows[i], "SizeUnits");

                        resultsList.Add(obj);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, Syslog.Log.Error);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
                if (conn.State == System.Data.ConnectionState.Open) conn.Close();
            }

            return resultsList;
        }

        #endregion

        /// <summary>
        /// Merges the import farm into the home farm file in stages. The home file is first copied
        /// to a timestamped backup beside it, and the import file to a temporary file. Name clashes
        /// are then rewritten inside the temporary import copy. The generated INSERTs are run
        /// against the timestamped copy first, and are replayed on the home file itself only if
        /// every earlier stage succeeded. The import file the caller passed in is never written.
        /// </summary>
        public bool ImportFarm(string homeFarm, string importFarm)
        {
            // Only LastError is cleared here; SqlInserts is cleared later by importTables, after
            // its table-count check.
            LastError.Clear();
            string checkVersion = "";
            bool retVal = true;

            // Both files must pass the version check before anything is copied. Either failure
            // stops the merge with no files touched.
            retVal &= Utility.Data.CheckVersion(homeFarm, out checkVersion);
            // Only the two pass or fail results decide whether the merge goes on; the version text
            // is not compared here.
            retVal &= Utility.Data.CheckVersion(importFarm, out checkVersion);

            if (!retVal) return false;

            // The backup name begins with the current time down to the second, for example
            // "2024-03-05 14-07-09 farm.db". Two merges in the same second would reuse one backup
            // name, and the earlier backup is deleted first.
            string dateVal = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");

            // The backup sits in the same directory as the home file, named with the time stamp, a
            // space and the original file name. For a bare file name with no directory,
            // GetDirectoryName gives an empty string and the backup lands in the current working
            // directory.
            string filename = System.IO.Path.GetFileName(homeFarm);
            string path = System.IO.Path.GetDirectoryName(homeFarm);

            string homefilename = System.IO.Path.Combine(path, dateVal + " " + filename);
            // GetTempFileName creates an empty file. The delete that follows removes it so the
            // copy can write to the same path.
            string importFileName = System.IO.Path.GetTempFileName();
            try
            {
                // File.Delete does nothing when the file does not exist, so a first run reaches
                // the copies without error.
                System.IO.File.Delete(homefilename);
                System.IO.File.Delete(importFileName);

                SnapPlus.Utility.Files.CopyFile(homeFarm, homefilename, true);
                SnapPlus.Utility.Files.CopyFile(importFarm, importFileName, true);
            }
            catch (Exception e)
            {
                string errMsg = e.Message;
                // Only the message is recorded; neither copy is cleaned up on this path.
                LastError.Add(errMsg);
                Syslog.Log.WriteEntry(errMsg, Syslog.Log.Error);

                return false;
            }

            // From here dbConnection points at the timestamped copy, not the home file.
            // updateNames and importTables both rely on this, so the rehearsal INSERTs land in the
            // copy.
            dbConnection = getConnection(homefilename);
            importConnection = getConnection(importFileName);
            // If either connection cannot be built, the merge stops after the copies were made;
            // ImportFarm never deletes the timestamped or temporary file, on success or on
            // failure.
            if (dbConnection == null || importConnection == null) return false;

            // Reset so that only the two stages below decide whether the replay runs.
            retVal = true;
            // updateNames must run before importTables. It renames and deletes clashing rows in
            // the import copy, and importTables then reads those edited rows to build the INSERTs.
            if (!updateNames()) retVal = false;

            // importTables runs even when updateNames failed, so rehearsal INSERTs can still run
            // against the timestamped copy; the replay on the home file below is what retVal
            // blocks.
            if (!importTables()) retVal = false;

            if (dbConnection.State == System.Data.ConnectionState.Open) dbConnection.Close();
            if (retVal)
            {
                try
                {
                    // A new connection object replaces the one for the timestamped copy, so from
                    // here dbConnection refers to the home file.
                    dbConnection = getConnection(homeFarm);
                    if (!executeUpdate(dbConnection, SqlInserts)) retVal = false;
                }
                catch (Exception e)
                {
                    // Only the stack trace is logged; nothing is added to LastError for this case.
                    Syslog.Log.WriteEntry("Failed import: " + e.StackTrace, Syslog.Log.Error);
                    retVal = false;
                }
            }

            if (dbConnection.State == System.Data.ConnectionState.Open) dbConnection.Close();
            // Closing both connections leaves no handle open on the home file or the temporary
            // copy when the method returns.
            if (importConnection.State == System.Data.ConnectionState.Open) importConnection.Close();

            if (dbConnection.State == System.Data.ConnectionState.Open) dbConnection.Close();
            if (importConnection.State == System.Data.ConnectionState.Open) importConnection.Close();

            // True only when both checks, both copies, all update stages, the rehearsal and the
            // replay succeeded.
            return retVal;
        }

        /// <summary>
        /// Returns a new list in the same order as the input, with each name lower-cased with
        /// ToLower. An index into the result is therefore also an index into the list of IDs that
        /// sits beside the input names.
        /// </summary>
        private List<string> getLowercaseNames(List<string> inNames)
        {
            List<string> outNames = new List<string>();
            foreach (string oneName in inNames)
            {
                // ToLower follows the current culture. A null name in the input would throw here;
                // the lists passed in come from ToString calls, which give empty strings instead.
                outNames.Add(oneName.ToLower());
            }
            return outNames;
        }

        /// <summary>
        /// All three steps always run, even if an earlier one fails, because each result is
        /// combined with &amp;=. The result is false if any step failed.
        /// </summary>
        private bool updateNames()
        {
            bool retVal = true;
            // updateFarmIDs runs first, so its farm rewrite is already in the import copy when the
            // name passes read it.
            retVal &= updateFarmIDs();
            retVal &= updateFieldNames();
            retVal &= updateSourceNames();
            return retVal;
        }

        /// <summary>
        /// Rewrites the import copy so its rows belong to the home farm. The import Farms row takes
        /// on the home ID and the home name.
        /// </summary>
        private bool updateFarmIDs()
        {
            bool retVal = true;

            string methodName = "updateFarmIDs";
            string homeFarmID = "";
            string homeFarmName = "";

            // Only the first Farms row of each file is read. The home ID stored here is also what
            // importTables writes into every farmID column.
            retVal &= getFarmInfo(dbConnection, out homeFarmID, out homeFarmName);
            // HomeFarmID is set before any check, so it holds an empty string when the home read
            // failed.
            this.HomeFarmID = homeFarmID;

            string importFarmID = "";
            string importFarmName = "";

            // If either read fails, retVal becomes false, but the checks below still run with
            // whatever values were read.
            retVal &= getFarmInfo(importConnection, out importFarmID, out importFarmName);

            // The merge is refused if the two farms share either an ID or a name. Names are
            // compared exactly, so names that differ only in letter case pass this check.
            if (homeFarmID.Equals(importFarmID) || homeFarmName.Equals(importFarmName))
            {
                string msg = "updateFarmIDs() - Can not import same farm.";
                LastError.Add(methodName + " - " + msg);
                // The merge is refused before any table of the import copy is changed.
                Syslog.Log.WriteEntry(msg, Syslog.Log.Warning);
                return false;
            }

            List<string> tableNames = null;
            // The result is not checked; a failed read leaves the list empty, which the count
            // check below rejects.
            getTablesWithColumnName(importConnection, "farmID", out tableNames);
            // If fewer than 20 tables have a farmID column, the import file is treated as unusable
            // and nothing is changed.
            if (tableNames.Count < 20) return false;

            // The scratch list is emptied so statements from an earlier method cannot slip into
            // this batch.
            theUpdates.Clear();
            foreach (string aName in tableNames)
            {
                // Sites and FarmSitesXref are left out here. getImportSitesSql copies them
                // separately and keeps their own values.
                if (!aName.Equals("Sites") && !aName.Equals("FarmSitesXref"))
                {
                    // Each statement names one table, quoted with quoteIdentifier, and compares
                    // that table's ID column with the import farm ID; both IDs are escaped.
                    theUpdates.Add("UPDATE " + quoteIdentifier(aName) + " SET farmID='" + escapeSql(homeFarmID) + "' WHERE ID='" + escapeSql(importFarmID) + "';");
                }
            }
            // This runs after the table updates above. Those statements still compare against
            // importFarmID, which is the value this line then replaces.
            theUpdates.Add("UPDATE Farms SET ID='" + escapeSql(homeFarmID) + "' ,Name='" + escapeSql(homeFarmName) + "' WHERE ID='" + escapeSql(importFarmID) + "';");

            // The whole batch runs as one transaction on the import copy; if it fails, nothing in
            // the copy changes and the method returns false.
            if (theUpdates.Count > 0 && !executeUpdate(importConnection, theUpdates))
            {
                return false;
            }

            theUpdates.Clear();
            // Here retVal reflects only whether both Farms rows were read.
            return retVal;
        }

        /// <summary>
        /// Reports whether any home Fields ID also exists in the import file. Import fields whose
        /// name clashes with a home field are renamed in the import copy.
        /// </summary>
        private bool updateFieldNames()
        {
            string methodName = "updateFieldNames";

            bool retVal = false;
            // guid holds Guid.Empty for the comparison in the sub-farm loop.
            Guid guid = Guid.Empty;
            int duplicateCount = 0;

            List<string> homeFieldIds;
            List<string> homeFieldNames = new List<string>();
            List<string> homeSubFarmNames = new List<string>();

            List<string> importFieldIds = new List<string>();
            List<string> importFieldNames = new List<string>();
            List<string> importSubFarmNames = new List<string>();

            // A failed read of either Fields table stops the method before anything is changed.
            if (!getFieldIDs(dbConnection, out homeFieldIds, out homeFieldNames, out homeSubFarmNames))
            {
                return false;
            }
            if (!getFieldIDs(importConnection, out importFieldIds, out importFieldNames, out importSubFarmNames))
            {
                return false;
            }
            // Any statements left from updateFarmIDs are dropped before the field batches are
            // built.
            theUpdates.Clear();

            List<string> tablesWithFieldID = new List<string>();
            if (!getTablesWithColumnName(importConnection, "fieldID", out tablesWithFieldID))
            {
                return false;
            }
            // If fewer than 4 tables have a fieldID column, the import file is reported as corrupt
            // and nothing is renamed.
            if (tablesWithFieldID.Count < 4)
            {
                string sMsg = "Import Database corrupt: only " + tablesWithFieldID.Count.ToString() + " tables with field data found.";
                LastError.Add(methodName + " - " + sMsg);
                Syslog.Log.WriteEntry(sMsg, Syslog.Log.Warning);
                return false;
            }

            duplicateCount = 0;

            //update the duplicate fieldIds
            for (int i = 0; i < homeFieldIds.Count; i++)
            {
                // IDs are compared as exact text, so the same GUID written in different letter
                // case counts as different.
                string theHomeID = homeFieldIds[i];
                if (importFieldIds.IndexOf(theHomeID) >= 0)
                {
                    duplicateCount++;
                    retVal = false;
                }
            }
            if (duplicateCount > 0)
            {
                string msg = "Trying to import duplicate Fields records  -- " + duplicateCount.ToString() + " IDs are the same.";
                this.m_LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, 1, Syslog.Log.Warning);
                retVal = false;
            }
            else retVal = true;

            theUpdates.Clear();

            //deal with the duplicate field names
            List<string> importLowerCaseFieldNames = getLowercaseNames(importFieldNames);

            // Names are compared without regard to letter case. The renamed import field takes the
            // home spelling plus " (dup)", so a home "North 40" and an import "north 40" leave the
            // import field named "North 40 (dup)".
            for (int i = 0; i < homeFieldNames.Count; i++)
            {
                string theHomeName = homeFieldNames[i];
                // IndexOf finds only the first import name that matches. If the import holds both
                // north 40 and North 40, only the first of the two is renamed for each home field.
                int duplicateIndex = importLowerCaseFieldNames.IndexOf(theHomeName.ToLower());
                if (duplicateIndex >= 0)
                {
                    // duplicateIndex is valid for importFieldIds because getFieldIDs fills the ID
                    // list and the name list in the same row order.
                    string theImportFieldID = importFieldIds[duplicateIndex];
                    theUpdates.Add("UPDATE Fields SET Name='" + escapeSql(theHomeName) + " (dup)' WHERE ID='" + escapeSql(theImportFieldID) + "';");
                }
            }

            // The renames run even when duplicate IDs were found above; only a failure of this
            // batch ends the method early.
            if (theUpdates.Count > 0 && !executeUpdate(importConnection, theUpdates))
            {
                return false;
            }
            // Cleared so the sub-farm batch below starts empty.
            theUpdates.Clear();

            //deal with duplicate fieldIds
            duplicateCount = 0;
            // From here this list holds lower-cased sub-farm names, not field names. The earlier
            // contents are no longer needed.
            importLowerCaseFieldNames = getLowercaseNames(importSubFarmNames);

            for (int i = 0; i < homeSubFarmNames.Count; i++)
            {
                string theHomeID = homeFieldIds[i];
                if (importFieldIds.IndexOf(theHomeID) >= 0)
                {
                    if (theHomeID.Equals(guid.ToString()))
                    {
                        theUpdates.Add("DELETE FROM SubFarmNames WHERE ID='" + guid.ToString() + "';");
                    }
                    else
                    {
                        duplicateCount++;
                        retVal = false;
                    }
                }
                // Sub-farm renames are queued only while no ID clash has been seen. Once a clash
                // is found, retVal stays false for the rest of the loop.
                if (retVal)
                {
                    // Leading and trailing spaces are trimmed before comparing and before building
                    // the new name.
                    string theHomeName = homeSubFarmNames[i].Trim();
                    // Blank sub-farm names are never renamed. A matching name is changed both on
                    // the Fields rows and in SubFarmNames, so the two stay consistent.
                    if (theHomeName.Length != 0 && importLowerCaseFieldNames.IndexOf(theHomeName.ToLower()) >= 0 && theHomeName.Length > 0)
                    {
                        // The new name is the home spelling with " (dup)" added, for example
                        // Hillside becomes Hillside (dup).
                        string newName = theHomeName + " (dup)";
                        theUpdates.Add("UPDATE Fields SET subFarmName='" + escapeSql(newName) + "' WHERE subFarmName='" + escapeSql(theHomeName) + "';");
                        theUpdates.Add("UPDATE SubFarmNames SET Name='" + escapeSql(newName) + "' WHERE Name='" + escapeSql(theHomeName) + "';");
                    }
                }
            }
            // ID clashes found in this loop are reported once, with their count.
            if (duplicateCount > 0)
            {
                string msg = "Trying to import duplicate SubFarmNames records  -- " + duplicateCount.ToString() + " IDs are the same.";
                this.m_LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, 1, Syslog.Log.Warning);
                retVal = false;
            }

            // Sub-farm renames run as one batch; a failure turns the result false.
            if (theUpdates.Count > 0)
            {
                if (!executeUpdate(importConnection, theUpdates)) retVal = false;
                return retVal;
            }
            return retVal;
        }

        /// <summary>
        /// Runs the same clash pass for each named lookup table. A home ID found in the import
        /// table is counted as an error. A name that matches in any letter case is renamed in the
        /// import copy to the home spelling plus " (dup)". For the two Selected tables the clashing
        /// import row is deleted instead.
        /// </summary>
        private bool updateSourceNames()
        {
            string methodName = "updateSourceNames";

            bool retVal = true;

            string groupType = "";
            List<string> homeIDs;
            List<string> homeNames;

            List<string> importIDs = new List<string>();
            List<string> importNames = new List<string>();

            // Reset at the start of each region, so each message counts the clashes of one table
            // only.
            int duplicateCount = 0;

            #region update the Fertilizers
            List<string> importLowerCaseNames;
            int duplicateIndex;
            // retVal carries over from one region to the next. After any failure, later regions
            // still count ID clashes but queue no renames and run no updates. The Lime region is
            // skipped entirely.
            groupType = "FertilizerNames";
            // Cleared so nothing from updateFieldNames runs with the fertilizer batch.
            theUpdates.Clear();

            // A failed read leaves both lists empty, so the loop below does nothing for that side,
            // and retVal turns false.
            if (!getSourceNameIDs(dbConnection, groupType, out homeIDs, out homeNames))
            {
                retVal = false;
            }
            if (!getSourceNameIDs(importConnection, groupType, out importIDs, out importNames))
            {
                retVal = false;
            }

            duplicateCount = 0;
            // Lower-casing keeps the same order, so a match index also points into importIDs.
            importLowerCaseNames = getLowercaseNames(importNames);
            for (int i = 0; i < homeIDs.Count; i++)
            {
                string theHomeID = homeIDs[i];
                // Each home ID that also exists in the import table is an ID clash and counts
                // once.
                if (importIDs.IndexOf(theHomeID) >= 0)
                {
                    duplicateCount++;
                    retVal = false;
                }
                if (retVal)
                {
                    string theHomeName = homeNames[i];
                    // Only the first import row with a matching name is renamed for each home row.
                    duplicateIndex = importLowerCaseNames.IndexOf(theHomeName.ToLower());
                    if (duplicateIndex >= 0)
                    {
                        // duplicateIndex is valid for importIDs because getSourceNameIDs fills the
                        // ID list and the name list in the same row order.
                        string theImportSourceId = importIDs[duplicateIndex];
                        // The name is also stored on source, application and rotation rows. Each
                        // of those copies is renamed in the same batch so they keep matching
                        // FertilizerNames.
                        theUpdates.Add("UPDATE FertilizerNames SET Name='" + escapeSql(theHomeName) + " (dup)' WHERE ID='" + escapeSql(theImportSourceId) + "';");
                        theUpdates.Add("UPDATE FertilizerSources SET fertilizerName='" + escapeSql(theHomeName) + " (dup)' WHERE fertilizerID='" + escapeSql(theImportSourceId) + "';");
                        theUpdates.Add("UPDATE FertilizerApps SET sourceName='" + escapeSql(theHomeName) + " (dup)' WHERE sourceID='" + escapeSql(theImportSourceId) + "';");
                        theUpdates.Add("UPDATE RotationApps SET sourceName='" + escapeSql(theHomeName) + " (dup)' WHERE sourceID='" + escapeSql(theImportSourceId) + "';");
                    }
                }
            }
            if (duplicateCount > 0)
            {
                string msg = "Trying to import duplicate " + groupType + " records  -- " + duplicateCount.ToString() + " IDs are the same.";
                this.m_LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, 1, Syslog.Log.Warning);
                retVal = false;
            }
            // The renames for one table run as a single transaction. They are applied only if this
            // and every earlier region succeeded.
            if (retVal && theUpdates.Count > 0 && !executeUpdate(importConnection, theUpdates))
            {
                retVal = false;
            }
            #endregion

            #region update the Groups
            groupType = "GroupNames";
            theUpdates.Clear();

            // The Groups region reads with the same helper and the same rules as the Fertilizer
            // region.
            if (!getSourceNameIDs(dbConnection, groupType, out homeIDs, out homeNames))
            {
                retVal = false;
            }
            if (!getSourceNameIDs(importConnection, groupType, out importIDs, out importNames))
            {
                retVal = false;
            }

            duplicateCount = 0;
            importLowerCaseNames = getLowercaseNames(importNames);
            for (int i = 0; i < homeIDs.Count; i++)
            {
                string theHomeID = homeIDs[i];
                if (importIDs.IndexOf(theHomeID) >= 0)
                {
                    duplicateCount++;
                    retVal = false;
                }
                if (retVal)
                {
                    string theHomeName = homeNames[i];
                    duplicateIndex = importLowerCaseNames.IndexOf(theHomeName.ToLower());
                    if (duplicateIndex >= 0)
                    {
                        string theImportSourceId = importIDs[duplicateIndex];
                        // Only GroupNames holds the group name; cross-reference rows link by
                        // groupID, so one statement per clash is enough here.
                        theUpdates.Add("UPDATE GroupNames SET Name='" + escapeSql(theHomeName) + " (dup)' WHERE ID='" + escapeSql(theImportSourceId) + "';");
                    }
                }
            }
            if (duplicateCount > 0)
            {
                string msg = "Trying to import duplicate " + groupType + " records  -- " + duplicateCount.ToString() + " IDs are the same.";
                this.m_LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, 1, Syslog.Log.Warning);
                retVal = false;
            }
            if (retVal && theUpdates.Count > 0 && !executeUpdate(importConnection, theUpdates))
            {
                retVal = false;
            }
            #endregion

            #region update the Lime
            groupType = "LimeNames";
            theUpdates.Clear();
            // Unlike the other regions, the whole Lime pass is skipped when an earlier region has
            // already failed.
            if (retVal)
            {
                // Inside this guard retVal is already true, so only failures of the Lime pass
                // itself can stop its batch.
                if (!getSourceNameIDs(dbConnection, groupType, out homeIDs, out homeNames))
                {
                    retVal = false;
                }
                if (!getSourceNameIDs(importConnection, groupType, out importIDs, out importNames))
                {
                    retVal = false;
                }
                duplicateCount = 0;
                importLowerCaseNames = getLowercaseNames(importNames);
                for (int i = 0; i < homeIDs.Count; i++)
                {
                    string theHomeID = homeIDs[i];
                    if (importIDs.IndexOf(theHomeID) >= 0)
                    {
                        duplicateCount++;
                        retVal = false;
                    }
                    if (retVal)
                    {
                        string theHomeName = homeNames[i];
                        duplicateIndex = importLowerCaseNames.IndexOf(theHomeName.ToLower());
                        if (duplicateIndex >= 0)
                        {
                            string theImportSourceId = importIDs[duplicateIndex];
                            // The lime name is also stored on LimeSources and LimeApps, and all
                            // three copies are renamed together.
                            theUpdates.Add("UPDATE LimeNames SET Name='" + escapeSql(theHomeName) + " (dup)' WHERE ID='" + escapeSql(theImportSourceId) + "';");
                            theUpdates.Add("UPDATE LimeSources SET limeName='" + escapeSql(theHomeName) + " (dup)' WHERE limeID='" + escapeSql(theImportSourceId) + "';");
                            theUpdates.Add("UPDATE LimeApps SET sourceName='" + escapeSql(theHomeName) + " (dup)' WHERE sourceID='" + escapeSql(theImportSourceId) + "';");
                        }
                    }
                }
                if (duplicateCount > 0)
                {
                    string msg = "Trying to import duplicate " + groupType + " records  -- " + duplicateCount.ToString() + " IDs are the same.";
                    this.m_LastError.Add(methodName + " - " + msg);
                    Syslog.Log.WriteEntry(msg, 1, Syslog.Log.Warning);
                    retVal = false;
                }
                if (retVal && theUpdates.Count > 0 && !executeUpdate(importConnection, theUpdates))
                {
                    retVal = false;
                }
            }
            #endregion

            #region update the Nutrients
            groupType = "NutrientNames";
            theUpdates.Clear();

            // The Nutrients region runs whether or not the Lime pass ran.
            if (!getSourceNameIDs(dbConnection, groupType, out homeIDs, out homeNames))
            {
                retVal = false;
            }
            if (!getSourceNameIDs(importConnection, groupType, out importIDs, out importNames))
            {
                retVal = false;
            }
            // Each region recomputes its own lower-cased list from the names it just read.
            duplicateCount = 0;
            importLowerCaseNames = getLowercaseNames(importNames);
            for (int i = 0; i < homeIDs.Count; i++)
            {
                string theHomeId = homeIDs[i];
                if (importIDs.IndexOf(theHomeId) >= 0)
                {
                    duplicateCount++;
                    retVal = false;                    
                }
                if (retVal)
                {
                    string theHomeName = homeNames[i];
                    duplicateIndex = importLowerCaseNames.IndexOf(theHomeName.ToLower());
                    if (duplicateIndex >= 0)
                    {
                        string theImportSourceId = importIDs[duplicateIndex];
                        // A nutrient name is stored in five tables, including NutrientDailyLog.
                        // All five are renamed together.
                        theUpdates.Add("UPDATE NutrientNames SET Name='" + escapeSql(theHomeName) + " (dup)' WHERE ID='" + escapeSql(theImportSourceId) + "';");
                        theUpdates.Add("UPDATE NutrientSources SET nutrientName='" + escapeSql(theHomeName) + " (dup)' WHERE nutrientID='" + escapeSql(theImportSourceId) + "';");
                        theUpdates.Add("UPDATE NutrientApps SET sourceName='" + escapeSql(theHomeName) + " (dup)' WHERE sourceID='" + escapeSql(theImportSourceId) + "';");
                        theUpdates.Add("UPDATE NutrientDailyLog SET sourceName='" + escapeSql(theHomeName) + " (dup)' WHERE sourceID='" + escapeSql(theImportSourceId) + "';");
                        theUpdates.Add("UPDATE RotationApps SET sourceName='" + escapeSql(theHomeName) + " (dup)' WHERE sourceID='" + escapeSql(theImportSourceId) + "';");
                    }
                }
            }
            if (duplicateCount > 0)
            {
                string msg = "Trying to import duplicate " + groupType + " records  -- " + duplicateCount.ToString() + " IDs are the same.";
                this.m_LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, 1, Syslog.Log.Warning);
                retVal = false;
            }
            if (retVal && theUpdates.Count > 0 && !executeUpdate(importConnection, theUpdates))
            {
                retVal = false;
            }
            #endregion

            #region update the Pit
            groupType = "PitNames";
            theUpdates.Clear();

            if (!getSourceNameIDs(dbConnection, groupType, out homeIDs, out homeNames))
            {
                retVal = false;
            }
            if (!getSourceNameIDs(importConnection, groupType, out importIDs, out importNames))
            {
                retVal = false;
            }
            duplicateCount = 0;
            importLowerCaseNames = getLowercaseNames(importNames);
            for (int i = 0; i < homeIDs.Count; i++)
            {
                string theHomeID = homeIDs[i];
                if (importIDs.IndexOf(theHomeID) >= 0)
                {
                    duplicateCount++;
                    retVal = false;
                }
                if (retVal)
                {
                    string theHomeName = homeNames[i];
                    duplicateIndex = importLowerCaseNames.IndexOf(theHomeName.ToLower());
                    if (duplicateIndex >= 0)
                    {
                        string theImportSourceId = importIDs[duplicateIndex];
                        // Pit names are stored again in PitSources as pitName, which is renamed in
                        // the same batch.
                        theUpdates.Add("UPDATE PitNames SET Name='" + escapeSql(theHomeName) + " (dup)' WHERE ID='" + escapeSql(theImportSourceId) + "';");
                        theUpdates.Add("UPDATE PitSources SET pitName='" + escapeSql(theHomeName) + " (dup)' WHERE pitID='" + escapeSql(theImportSourceId) + "';");
                    }
                }
            }
            if (duplicateCount > 0)
            {
                string msg = "Trying to import duplicate " + groupType + " records  -- " + duplicateCount.ToString() + " IDs are the same.";
                this.m_LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, 1, Syslog.Log.Warning);
                retVal = false;
            }
            if (retVal && theUpdates.Count > 0 && !executeUpdate(importConnection, theUpdates))
            {
                retVal = false;
            }
            #endregion

            #region update the Rotations
            groupType = "Rotations";
            theUpdates.Clear();

            // Rotations are read through the Name column like the name tables above.
            if (!getSourceNameIDs(dbConnection, groupType, out homeIDs, out homeNames))
            {
                retVal = false;
            }
            if (!getSourceNameIDs(importConnection, groupType, out importIDs, out importNames))
            {
                retVal = false;
            }
            duplicateCount = 0;
            importLowerCaseNames = getLowercaseNames(importNames);
            for (int i = 0; i < homeIDs.Count; i++)
            {
                string theHomeID = homeIDs[i];
                if (importIDs.IndexOf(theHomeID) >= 0)
                {
                    duplicateCount++;
                    retVal = false;
                }
                if (retVal)
                {
                    string theHomeName = homeNames[i];
                    duplicateIndex = importLowerCaseNames.IndexOf(theHomeName.ToLower());
                    if (duplicateIndex >= 0)
                    {
                        string theImportSourceId = importIDs[duplicateIndex];
                        // Rotation names are also stored on RotationApps as rotationName, which is
                        // renamed in the same batch.
                        theUpdates.Add("UPDATE Rotations SET Name='" + escapeSql(theHomeName) + " (dup)' WHERE ID='" + escapeSql(theImportSourceId) + "';");
                        theUpdates.Add("UPDATE RotationApps SET rotationName='" + escapeSql(theHomeName) + " (dup)' WHERE rotationID='" + escapeSql(theImportSourceId) + "';");
                    }
                }
            }
            if (duplicateCount > 0)
            {
                string msg = "Trying to import duplicate " + groupType + " records  -- " + duplicateCount.ToString() + " IDs are the same.";
                this.m_LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, 1, Syslog.Log.Warning);
                retVal = false;
            }
            if (retVal && theUpdates.Count > 0 && !executeUpdate(importConnection, theUpdates))
            {
                retVal = false;
            }
            #endregion

            #region update the Spreader
            groupType = "SpreaderNames";
            theUpdates.Clear();

            if (!getSourceNameIDs(dbConnection, groupType, out homeIDs, out homeNames))
            {
                retVal = false;
            }
            if (!getSourceNameIDs(importConnection, groupType, out importIDs, out importNames))
            {
                retVal = false;
            }
            duplicateCount = 0;
            importLowerCaseNames = getLowercaseNames(importNames);
            for (int i = 0; i < homeIDs.Count; i++)
            {
                string theHomeID = homeIDs[i];
                if (importIDs.IndexOf(theHomeID) >= 0)
                {
                    duplicateCount++;
                    retVal = false;
                }
                if (retVal)
                {
                    string theHomeName = homeNames[i];
                    duplicateIndex = importLowerCaseNames.IndexOf(theHomeName.ToLower());
                    if (duplicateIndex >= 0)
                    {
                        string theImportSourceId = importIDs[duplicateIndex];
                        // Spreader names also appear in SpreaderSources and SpreaderCalibration,
                        // and both copies are renamed with the name.
                        theUpdates.Add("UPDATE SpreaderNames SET Name='" + escapeSql(theHomeName) + " (dup)' WHERE ID='" + escapeSql(theImportSourceId) + "';");
                        theUpdates.Add("UPDATE SpreaderSources SET spreaderName='" + escapeSql(theHomeName) + " (dup)' WHERE spreaderID='" + escapeSql(theImportSourceId) + "';");
                        theUpdates.Add("UPDATE SpreaderCalibration SET spreaderName='" + escapeSql(theHomeName) + " (dup)' WHERE spreaderID='" + escapeSql(theImportSourceId) + "';");
                    }
                }
            }
            if (duplicateCount > 0)
            {
                string msg = "Trying to import duplicate " + groupType + " records  -- " + duplicateCount.ToString() + " IDs are the same.";
                this.m_LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, 1, Syslog.Log.Warning);
                retVal = false;
            }
            if (retVal && theUpdates.Count > 0 && !executeUpdate(importConnection, theUpdates))
            {
                retVal = false;
            }
            #endregion

            #region update the SelectedCounties
            groupType = "SelectedCounties";
            theUpdates.Clear();

            // These tables key their names in countyName and cropName rather than Name, so the
            // overload that takes a column name is used.
            string columnName = "countyName";
            if (!getSourceNameIDs(dbConnection, groupType, columnName, out homeIDs, out homeNames))
            {
                retVal = false;
            }
            if (!getSourceNameIDs(importConnection, groupType, columnName, out importIDs, out importNames))
            {
                retVal = false;
            }
            // Clashes here are found on countyName, compared in any letter case.
            duplicateCount = 0;
            importLowerCaseNames = getLowercaseNames(importNames);
            for (int i = 0; i < homeIDs.Count; i++)
            {
                string theHomeID = homeIDs[i];
                if (importIDs.IndexOf(theHomeID) >= 0)
                {
                    duplicateCount++;
                    retVal = false;
                }
                if (retVal)
                {
                    string theHomeName = homeNames[i];
                    duplicateIndex = importLowerCaseNames.IndexOf(theHomeName.ToLower());
                    if (duplicateIndex >= 0)
                    {
                        string theImportSourceId = importIDs[duplicateIndex];
                        // A county that is already selected on the home farm is removed from the
                        // import copy rather than renamed, so it is not inserted a second time.
                        theUpdates.Add("DELETE FROM " + groupType + " WHERE ID='" + escapeSql(theImportSourceId) + "';");
                    }
                }
            }
            if (duplicateCount > 0)
            {
                string msg = "Trying to import duplicate " + groupType + " records  -- " + duplicateCount.ToString() + " IDs are the same.";
                this.m_LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, 1, Syslog.Log.Warning);
                retVal = false;
            }
            if (retVal && theUpdates.Count > 0 && !executeUpdate(importConnection, theUpdates))
            {
                retVal = false;
            }
            #endregion

            #region update the SelectedCrops
            groupType = "SelectedCrops";
            theUpdates.Clear();

            columnName = "cropName";
            if (!getSourceNameIDs(dbConnection, groupType, columnName, out homeIDs, out homeNames))
            {
                retVal = false;
            }
            if (!getSourceNameIDs(importConnection, groupType, columnName, out importIDs, out importNames))
            {
                retVal = false;
            }
            duplicateCount = 0;
            importLowerCaseNames = getLowercaseNames(importNames);
            for (int i = 0; i < homeIDs.Count; i++)
            {
                string theHomeID = homeIDs[i];
                if (importIDs.IndexOf(theHomeID) >= 0)
                {
                    duplicateCount++;
                    retVal = false;
                }
                if (retVal)
                {
                    string theHomeName = homeNames[i];
                    duplicateIndex = importLowerCaseNames.IndexOf(theHomeName.ToLower());
                    if (duplicateIndex >= 0)
                    {
                        string theImportSourceId = importIDs[duplicateIndex];
                        // Crops already selected on the home farm are removed from the import
                        // copy, like counties above.
                        theUpdates.Add("DELETE FROM " + groupType + " WHERE ID='" + escapeSql(theImportSourceId) + "';");
                    }
                }
            }
            if (duplicateCount > 0)
            {
                string msg = "Trying to import duplicate " + groupType + " records  -- " + duplicateCount.ToString() + " IDs are the same.";
                this.m_LastError.Add(methodName + " - " + msg);
                Syslog.Log.WriteEntry(msg, 1, Syslog.Log.Warning);
                retVal = false;
            }
            if (retVal && theUpdates.Count > 0 && !executeUpdate(importConnection, theUpdates))
            {
                retVal = false;
            }
            #endregion

            // The shared scratch list is left empty for the next caller.
            theUpdates.Clear();
            homeIDs = null;
            homeNames = null;
            importIDs = null;
            importNames = null;
            // False if any region's read, clash check or batch failed.
            return retVal;
        }

        /// <summary>
        /// Adds INSERTs for Sites and FarmSitesXref to SqlInserts without clearing the list,
        /// keeping the import values as they are. Only ID and Name are copied for Sites. farmID in
        /// FarmSitesXref is not replaced with the home ID.
        /// </summary>
        private bool getImportSitesSql()
        {
            bool retVal = true;
            
            string sType = "";
            string sqlText = "";
            DataTable dt = null;

            //read and build the inserts for Sites
            sType = "Sites";
            sqlText = @"SELECT * FROM " + sType + ";";
            // If the read fails, getDbReaderTable still returns an empty table, so the loop below
            // adds nothing and only the result turns false.
            if (!getDbReaderTable(importConnection, sqlText, out dt))
            {
                // A failed read turns the result false, but ImportFarm's path through importTables
                // does not check it.
                retVal = false;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // ToString turns a NULL cell into an empty string, so NULL IDs and names are
                // inserted as empty strings.
                string ID = dt.Rows[i]["ID"].ToString();
                string Name = dt.Rows[i]["Name"].ToString();
                // Values are escaped; the table name is one of two fixed names, so it needs no
                // quoting.
                SqlInserts.Add ("INSERT INTO " + sType + " (ID,NAME) VALUES ('" + escapeSql(ID) + "','" + escapeSql(Name) + "');");
            }

            //read and build the inserts for FarmSitesXref
             sType = "FarmSitesXref";
            sqlText = @"SELECT * FROM " + sType + ";";
            // The same DataTable variable is reused; the earlier Sites table is replaced by this
            // read.
            if (!getDbReaderTable(importConnection, sqlText, out dt))
            {
                retVal = false;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string ID = dt.Rows[i]["ID"].ToString();
                string siteID = dt.Rows[i]["siteID"].ToString();
                string farmid = dt.Rows[i]["farmID"].ToString();
                // The farmID from the import row is written as it is, after updateFarmIDs has
                // already run on the import copy.
                SqlInserts.Add("INSERT INTO " + sType + " (ID,siteID,farmID) VALUES ('" + escapeSql(ID) + "','" + escapeSql(siteID) + "','" + escapeSql(farmid) + "');");
            }

            return retVal;
        }

        /// <summary>
        /// Builds one INSERT per import row for each copied table and runs the whole set against
        /// dbConnection as one transaction. The same list is kept in SqlInserts for ImportFarm to
        /// replay.
        /// </summary>
        private bool importTables()
        {
            bool retVal = true;

            List<string> names = null;
            // The result is not checked; a failed read leaves names empty, which the count check
            // below treats as too few tables.
            getTablesNames(importConnection, out names);
            // Fewer than 20 tables in the import file stops the import before SqlInserts is
            // cleared or filled.
            if (names.Count < 20) return false;

            SqlInserts.Clear();
            List<string> columnNames = new List<string>();
            List<string> columnType = new List<string>();

            foreach (string name in names)
            {
                // Table names are compared in lower case. Farms, farm plans and animal tables are
                // never copied. FarmSitesXref is skipped here because the Sites branch already
                // adds its rows.
                if (!name.ToLower().Equals("animalgroups") && !name.ToLower().Equals("animalunits") && !name.ToLower().Equals("farms")
                    && !name.ToLower().Equals("farmplans") && !name.ToLower().Equals("farmsitesxref"))
                {
                    // Sites rows are added at the point where the Sites table appears in the table
                    // order.
                    if (name.ToLower().Equals("sites"))
                    {
                        // Its result is not checked, so a failed Sites read does not change
                        // retVal.
                        getImportSitesSql();
                    }
                    else
                        if (!name.ToLower().Equals("dbusers") && !name.ToLower().Equals("dbversion"))
                        {
                            // The column types come from the home schema, because
                            // getColumnNames reads dbConnection. The column list and the values
                            // follow the import table's columns in their own order, so a column
                            // the import file lacks takes the home table's default.
                            getColumnNames(name, out columnNames, out columnType);

                            string sqlText = @"SELECT * FROM " + quoteIdentifier(name) + ";";
                            DataTable qTable = null;

                            // Sub-farm rows with an empty name are not copied.
                            if (name.Equals("SubFarmNames"))
                            {
                                // Name<>'' also excludes NULL names, because a comparison with
                                // NULL is not true in SQL.
                                sqlText = @"SELECT * FROM " + quoteIdentifier(name) + " WHERE Name<>'';";
                            }

                            // A failed read still gives an empty table, but retVal turns false and
                            // the break below follows.
                            if (!getDbReaderTable(importConnection, sqlText, out qTable))
                            {
                                retVal = false;
                            }
                            // A failed read stops the loop over tables. INSERTs already queued for
                            // earlier tables are still executed below.
                            if (!retVal) break;

                            string sColumns = "";
                            // The column list is taken from the import table, quoted, in its own
                            // column order.
                            foreach (DataColumn sCol in qTable.Columns)
                            {
                                if (sColumns.Length > 0) sColumns += ",";
                                sColumns += quoteIdentifier(sCol.ColumnName);
                            }

                            for (int i = 0; i < qTable.Rows.Count; i++)
                            {
                                // Each row's values are gathered in the same column order as
                                // sColumns.
                                string sRow = "";
                                for (int j = 0; j < qTable.Columns.Count; j++)
                                {
                                    // Column names are compared exactly, so the farmID replacement
                                    // below applies only to a column spelled farmID.
                                    string sColName = qTable.Columns[j].ColumnName;
                                    int colNameIndex = columnNames.IndexOf(sColName);
                                    // An import column that does not exist in the home table ends
                                    // the value list for this row, and the result becomes false.
                                    if(colNameIndex < 0)
                                    {
                                        retVal = false;
                                        break;
                                    }
                                    // The type comes from the home schema at the same index as the
                                    // matched name.
                                    string sColType = columnType[colNameIndex];
                                    // ToString gives an empty string for NULL, so a NULL becomes
                                    // '' in a TEXT or GUID column, '0' in a BOOL column and NULL
                                    // in any other.
                                    string sVal = qTable.Rows[i][j].ToString();
                                    // Every farmID value becomes the home farm ID, whatever the
                                    // import row held.
                                    if (sColName.Equals("farmID")) sVal = HomeFarmID;
                                    // A comma goes before every value but the first.
                                    if (sRow.Length > 0) sRow += ",";
                                    // Column types are upper-cased by getColumnNames, so "text"
                                    // and "TEXT" are treated the same. Only the exact types TEXT
                                    // and GUID are quoted as strings.
                                    if (sColType.Equals("TEXT") || sColType.Equals("GUID"))
                                    {
                                        sRow += "'" + escapeSql(sVal) + "'";
                                    }
                                    else
                                        if (sColType.Contains("BOOL"))
                                        {
                                            sVal = sVal.ToLower();
                                            // Boolean columns are written as '1' or '0'. For
                                            // example, "True" or "1" becomes '1', and any other
                                            // value, including an empty one, becomes '0'.
                                            if (sVal.Equals("true") || sVal.Equals("1")) sVal = "1";
                                            else sVal = "0";
                                            sRow += "'" + sVal + "'";
                                        }
                                        else sRow += numericLiteral(sVal);
                                }
                                // One INSERT per import row, for example INSERT INTO "Fields"
                                // ("ID","Name") VALUES ('…','North 40');
                                sqlText = "INSERT INTO " + quoteIdentifier(name) + " (" + sColumns + ") VALUES (" + sRow + ");";
                                SqlInserts.Add(sqlText);
                            }
                        }
                    }
            }

            // The INSERTs run on dbConnection as one transaction; on failure they are rolled back
            // there, but SqlInserts keeps them and ImportFarm skips the replay because the result
            // is false.
            if (retVal && SqlInserts.Count > 0 && !executeUpdate(dbConnection, SqlInserts))
            {
                retVal = false;
            }

            return retVal;
        }
        #endregion
    }
}
