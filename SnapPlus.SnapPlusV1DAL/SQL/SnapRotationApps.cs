/*
 * Produces SQLite statement text for the SnapRotationApps table from
 * SnapPlus.SnapPlusV1DAL.SnapRotationApps objects. Static builders return create, select-all,
 * insert (for one object or a list), filtered update and delete-all strings, and running them is
 * left to the caller. The constructor gathers the builders into a getSql bundle exposed through
 * SqlItem, so generic code can drive this table through delegates. Row builders call Validate
 * first, then write each field as a literal. Text is single-quoted with doubled quotes, integers
 * use ToString, and the rate goes through SQLiteRealString.
 */
using System;
using System.Data.SQLite;
using System.Text;

using SnapPlus.SnapPlusV1DAL;
using SnapPlus.SQL;

namespace SnapPlus.SnapPlusV1DAL.SQL {
    /// <summary>
    /// Carries no rotation data itself. An instance exists only to hold the SqlItem bundle.
    /// </summary>
    public class SnapRotationApps {

        private getSql _sqlItem;

        // Constructor
        public SnapRotationApps() {
            // Each method group resolves to the overload matching the delegate type of its getSql
            // member, and CommandText is copied as a string.
            getSql sqlItem = new getSql {
                CommandText = CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID
            };
            SqlItem = sqlItem;
        }
        public getSql SqlItem {
            get {
                return _sqlItem;
            }
            set {
                _sqlItem = value;
            }
        }
        public static string CommandText {
            get {
                return "SELECT * FROM SnapRotationApps";
            }
        }

        /// <summary>
        /// Nine columns, with RotAppRate declared FLOAT, which gives it REAL affinity in SQLite.
        /// The insert and update builders depend on these column names.
        /// </summary>
        public static string getSqlCreate() {
            string sqlStr = "";

            sqlStr = sqlStr + "CREATE TABLE IF NOT EXISTS SnapRotationApps (";
            sqlStr = sqlStr + "RotationID TEXT,";
            sqlStr = sqlStr + "RotYear INTEGER,";
            sqlStr = sqlStr + "RotAppID TEXT,";
            sqlStr = sqlStr + "RotAppClass TEXT,";
            sqlStr = sqlStr + "RotAppType TEXT,";
            sqlStr = sqlStr + "RotAppHint TEXT,";
            sqlStr = sqlStr + "RotAppSeason TEXT,";
            sqlStr = sqlStr + "RotAppSpreadMethod INTEGER,";
            sqlStr = sqlStr + "RotAppRate FLOAT)";
            sqlStr = sqlStr + ";";

            return sqlStr;
        }
        public static string getSqlOrderBy() {
            string sqlStr = "";

            return sqlStr;
        }
        /// <summary>
        /// Only the exact element type or exact List type is handled; anything else, including a
        /// subclass, returns an empty string. A null obj throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj) {
            string sqlStr = "";

            Type type = obj.GetType();

            if (type.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapRotationApps))) {
                sqlStr = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapRotationApps)obj);
            }
            else if (type.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapRotationApps>))) {
                sqlStr = getSqlInsert((System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapRotationApps>)obj);
            }

            return sqlStr;
        }
        /// <summary>
        /// Builds one INSERT per list element and concatenates them in order.
        /// </summary>
        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapRotationApps> dbObjs) {
            int SQLSize = 200;
            // The capacity is just an initial size hint. For example, 300 elements start the
            // builder at 2048 characters, and the builder grows beyond that as needed.
            if (dbObjs.Count > 200) { SQLSize = 2048; }
            StringBuilder sb = new StringBuilder("", SQLSize);
            foreach (SnapPlus.SnapPlusV1DAL.SnapRotationApps dbObj in dbObjs) {
                // Each appended statement ends in ";", making the result a multi-statement batch.
                // An empty list produces an empty string.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Validate runs before the fields are read. Six text fields are quoted with embedded
        /// quotes doubled, and RotYear and RotAppSpreadMethod are written as plain integers.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapRotationApps dbObj) {
            string sqlStr = "";

            dbObj.Validate();

            try {

                // On a unique-constraint conflict, OR REPLACE makes SQLite delete the old row
                // before inserting.
                sqlStr = "INSERT OR REPLACE INTO SnapRotationApps";
                sqlStr = sqlStr + " (RotationID,RotYear,RotAppID,RotAppClass,RotAppType,RotAppHint,RotAppSeason,RotAppSpreadMethod,RotAppRate)";
                sqlStr = sqlStr + " VALUES (";
                sqlStr = sqlStr + " '" + dbObj.RotationID.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + "," + dbObj.RotYear.ToString();
                sqlStr = sqlStr + ",'" + dbObj.RotAppID.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",'" + dbObj.RotAppClass.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",'" + dbObj.RotAppType.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",'" + dbObj.RotAppHint.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",'" + dbObj.RotAppSeason.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + "," + dbObj.RotAppSpreadMethod.ToString();
                // The rate is formatted by SQLiteRealString instead of ToString, which keeps the
                // float text consistent between the insert and update builders.
                sqlStr = sqlStr + "," + SQLiteRealString.ToSQLiteRealString(dbObj.RotAppRate);
                sqlStr = sqlStr + ");";

            }
            catch {
                // Rethrows the original exception unchanged, stack trace included.
                throw;
            }
            return sqlStr;
        }
        /// <summary>
        /// Yields the same text as the single-argument overload. The list builder uses this form
        /// for each element.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapRotationApps dbObj, bool IsDirty)
        {
            string sqlStr = "";

            dbObj.Validate();

            try
            {

                sqlStr = "INSERT OR REPLACE INTO SnapRotationApps";
                sqlStr = sqlStr + " (RotationID,RotYear,RotAppID,RotAppClass,RotAppType,RotAppHint,RotAppSeason,RotAppSpreadMethod,RotAppRate)";
                sqlStr = sqlStr + " VALUES (";
                sqlStr = sqlStr + " '" + dbObj.RotationID.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + "," + dbObj.RotYear.ToString();
                sqlStr = sqlStr + ",'" + dbObj.RotAppID.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",'" + dbObj.RotAppClass.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",'" + dbObj.RotAppType.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",'" + dbObj.RotAppHint.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",'" + dbObj.RotAppSeason.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + "," + dbObj.RotAppSpreadMethod.ToString();
                sqlStr = sqlStr + "," + SQLiteRealString.ToSQLiteRealString(dbObj.RotAppRate);
                sqlStr = sqlStr + ");";

            }
            catch
            {
                throw;
            }
            return sqlStr;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql) {
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapRotationApps)obj, WhereSql);
        }
        /// <summary>
        /// Returns an empty string when the clause is blank; otherwise it returns one UPDATE that
        /// rewrites all nine columns.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapRotationApps dbObj, string WhereSql) {
            string sqlStr = "";

            dbObj.Validate();

            // A null clause throws here.
            WhereSql = WhereSql.Trim();
            // An empty clause stops the method here, so no unfiltered UPDATE across the whole
            // table is produced.
            if (WhereSql.Length == 0) {
                // We require a where clause
                return sqlStr;
            }
            else {
                // The lowercased text is searched for "where" anywhere. For example,
                // "RotationID='R1' AND RotYear=2" becomes " WHERE RotationID='R1' AND RotYear=2;".
                if (!WhereSql.ToLower().Contains("where")) {
                    WhereSql = "WHERE " + WhereSql;
                }
                WhereSql = " " + WhereSql + ";";
            }

            try {

                // RotationID and RotYear are set too, so matched rows take every value from dbObj.
                sqlStr = "UPDATE SnapRotationApps SET ";
                sqlStr = sqlStr + " RotationID='" + dbObj.RotationID.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",RotYear=" + dbObj.RotYear.ToString();
                sqlStr = sqlStr + ",RotAppID='" + dbObj.RotAppID.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",RotAppClass='" + dbObj.RotAppClass.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",RotAppType='" + dbObj.RotAppType.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",RotAppHint='" + dbObj.RotAppHint.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",RotAppSeason='" + dbObj.RotAppSeason.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",RotAppSpreadMethod=" + dbObj.RotAppSpreadMethod.ToString();
                // Uses the same real-number formatting as the insert builders.
                sqlStr = sqlStr + ",RotAppRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.RotAppRate);
                sqlStr = sqlStr + WhereSql;

            }
            catch {
                throw;
            }
            return sqlStr;
        }

        public static string getSqlUpdateByID(object obj) {
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapRotationApps)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapRotationApps dbObj) {
            string sqlStr = "";

            return sqlStr;
        }

        public static string getSqlDeleteAll() {
            string sqlStr = "";

            // Unfiltered: removes every row and leaves the table in place.
            sqlStr = "DELETE FROM SnapRotationApps";
            return sqlStr;
        }

        public static string getSqlDeleteByID(object obj) {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapRotationApps)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapRotationApps dbObj) {
            string sqlStr = "";
  
            return sqlStr;
        }
    }
}
