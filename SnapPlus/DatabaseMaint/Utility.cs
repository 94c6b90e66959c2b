using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using SnapPlus;
using SnapPlus.Logging;

namespace DatabaseMaint
{
    /// <summary>
    /// Database maintenance helpers for farm database files: the version values a new database
    /// records, schema look-ups (tables and columns), the version and open-user checks made
    /// before a file is merged or overwritten, and compacting the open database.
    /// </summary>
    public class Utility
    {
        #region attributes
        /// <summary>
        /// Version values written into dbVersion when a database is created.
        /// </summary>
        public string DataBase_Version { get { return "2.0"; } }
        public string DataBase_VersionDate { get { return "2021-05-15"; } }
        public string R2MosesVersion { get { return "2.4.1.0"; } }

        /// <summary>
        /// Connection used by the methods that take no connection; set by setConnection().
        /// </summary>
        private SQLiteConnection theConnection = null;
        #endregion

        #region constructors
        private static readonly Utility instance = new Utility();
        private Utility() { }
        public static Utility Data { get { return instance; } }
        #endregion

        /// <summary>
        /// Points the helper at the farm database that is open now.
        /// </summary>
        public void setConnection()
        {
            setConnection(DataAccess.Data.DBFile);
        }

        public void setConnection(string dbFile)
        {
            theConnection = new SQLiteConnection("Data Source=" + dbFile);
        }

        private SQLiteConnection getConnection()
        {
            if (theConnection == null) { setConnection(); }
            return theConnection;
        }

        /// <summary>
        /// Returns 1 when the table has the column (the name is compared ignoring case), 0 when it
        /// does not, and -1 when the schema could not be read. The connection is left in the state
        /// it was found.
        /// </summary>
        public int ColumnExists(SQLiteConnection conn, string tableName, string columnName)
        {
            bool wasClosed = conn.State == ConnectionState.Closed;
            try
            {
                if (wasClosed) conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("PRAGMA table_info(\"" + tableName.Replace("\"", "\"\"") + "\");", conn))
                using (SQLiteDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        if (rdr["name"].ToString().Equals(columnName, StringComparison.OrdinalIgnoreCase)) return 1;
                    }
                }
                return 0;
            }
            catch (Exception e)
            {
                Syslog.Log.WriteEntry(e.Message, "DatabaseMaint::Utility ColumnExists()", Syslog.Log.Error);
                return -1;
            }
            finally
            {
                if (wasClosed) conn.Close();
            }
        }

        /// <summary>
        /// The tables of the open farm database that have the column.
        /// </summary>
        public List<string> GetTablesWithColumn(string columnName)
        {
            setConnection();
            SQLiteConnection conn = theConnection;
            List<string> tables = new List<string>();
            List<string> names = new List<string>();
            bool wasClosed = conn.State == ConnectionState.Closed;
            try
            {
                if (wasClosed) conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' ORDER BY name;", conn))
                using (SQLiteDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read()) names.Add(rdr.GetString(0));
                }
                tables = names.FindAll(n => ColumnExists(conn, n, columnName) == 1);
            }
            finally
            {
                if (wasClosed) conn.Close();
            }
            return tables;
        }

        /// <summary>
        /// Rebuilds the open farm database file to reclaim free pages.
        /// </summary>
        public void CompactDB()
        {
            SQLiteConnection conn = getConnection();
            bool wasClosed = conn.State == ConnectionState.Closed;
            try
            {
                if (wasClosed) conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("VACUUM;", conn)) { cmd.ExecuteNonQuery(); }
            }
            catch (Exception e)
            {
                Syslog.Log.WriteEntry(e.Message, "DatabaseMaint::Utility CompactDB()", Syslog.Log.Error);
            }
            finally
            {
                if (wasClosed) conn.Close();
            }
        }

        /// <summary>
        /// True when the file is a farm database (it has the dbVersion and dbUsers tables and a
        /// version row) that was not last saved by a newer program than this one. version gets the
        /// newest program version that saved the file ("major.minor.build"), or the dbVersion
        /// version when no user row exists.
        /// </summary>
        public bool CheckVersion(string dbFile, out string version)
        {
            version = "";
            if (string.IsNullOrWhiteSpace(dbFile) || !System.IO.File.Exists(dbFile)) return false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbFile))
                {
                    conn.Open();
                    if (ColumnExists(conn, "dbVersion", "Version") != 1 || ColumnExists(conn, "dbUsers", "Major") != 1) return false;
                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT Version FROM dbVersion ORDER BY UpdateDate DESC LIMIT 1;", conn))
                    {
                        object v = cmd.ExecuteScalar();
                        if (v == null || v == DBNull.Value) return false;
                        version = v.ToString();
                    }
                    int major = -1;
                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT Major, Minor, Build FROM dbUsers ORDER BY Major DESC, Minor DESC, Build DESC LIMIT 1;", conn))
                    using (SQLiteDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            major = Convert.ToInt32(rdr["Major"]);
                            version = major + "." + rdr["Minor"] + "." + rdr["Build"];
                        }
                    }
                    List<int> current = GetData.Data.CurrentVersionNumbers;
                    if (current.Count > 0 && major > current[0]) return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Syslog.Log.WriteEntry(dbFile + ": " + e.Message, "DatabaseMaint::Utility CheckVersion()", Syslog.Log.Warning);
                return false;
            }
        }

        /// <summary>
        /// The name of a user who has the file open now (a session row not closed properly and
        /// with no out time), or "" when there is none.
        /// </summary>
        public string GetOpenUser(string dbFile)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbFile))
            {
                conn.Open();
                if (ColumnExists(conn, "dbUsers", "ClosedProperly") != 1) return "";
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT Name FROM dbUsers WHERE ClosedProperly = 0 AND (OutDateTime IS NULL OR OutDateTime = '') ORDER BY InDateTime DESC LIMIT 1;", conn))
                {
                    object v = cmd.ExecuteScalar();
                    return (v == null || v == DBNull.Value) ? "" : v.ToString();
                }
            }
        }
    }
}
