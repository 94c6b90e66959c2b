/*
 * Builds SQLite statement text for the SnapLimeApps table from SnapPlus.SnapPlusV1DAL.SnapLimeApps
 * records. The constructor wraps the static generators in a getSql item that exposes them
 * together. Insert requests are dispatched by runtime type to a single-record builder or a list
 * builder, and every per-record builder calls Validate before reading fields. The nine columns are
 * written in table order: text values are quoted with single quotes doubled, the integer year goes
 * through ToString, and the two FLOAT values go through SQLiteRealString. Updates need a
 * caller-supplied condition, and the ByID builders return an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SnapPlus.SQL;

using SnapPlus.SnapPlusV1DAL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// Data access layer for the SnapLimeApps table
    /// </summary>
    public class SnapLimeApps
    {
        /// <summary>
        /// Constructor - Public to create new instance of an object
        /// </summary>
        public SnapLimeApps()
		{
            // Each getSql member gets a static method of this class. For overloaded names, the
            // compiler selects the overload matching that member's parameter types.
            getSql item = new getSql
            {
                CommandText = SnapLimeApps.CommandText,
                Create = SnapLimeApps.getSqlCreate,
                OrderBy = SnapLimeApps.getSqlOrderBy,
                DeleteAll = SnapLimeApps.getSqlDeleteAll,
                DeleteAllByID = SnapLimeApps.getSqlDeleteByID,
                Insert = SnapLimeApps.getSqlInsert,
                UpdateWhere = SnapLimeApps.getSqlUpdateWhere,
                UpdateByID = SnapLimeApps.getSqlUpdateByID
            };
            this.SqlItem = item;
		}

        /// <summary>
        /// Backing field for SqlItem. The constructor sets it, and the setter can replace it.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// Gets or sets the Sql Item
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Selects all columns of all rows, with no filter or ordering.
        /// </summary>
        public static string CommandText
        {
            get
            {
                return "SELECT * FROM SnapLimeApps";
            }
        }

        /// <summary>
        /// Because of IF NOT EXISTS, an existing table is left as it is. limeAppID is declared
        /// TEXT, so it is quoted in the insert and update text. The column order must stay the same
        /// as in both insert builders and the update builder.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql = "";

            sql = sql + "CREATE TABLE IF NOT EXISTS "; 
            sql = sql + "SnapLimeApps (" ;
            sql = sql + "clientID TEXT," ;
            sql = sql + "farmID TEXT," ;
            sql = sql + "fieldID TEXT," ;
            sql = sql + "seasonYear INTEGER," ;
            sql = sql + "limeAppID TEXT," ;
            sql = sql + "limeAppName TEXT," ;
            sql = sql + "limeAppSeason TEXT," ;
            sql = sql + "limeAppNI FLOAT," ;
            sql = sql + "limeAppRate FLOAT)" ;
            sql = sql + ";";
            return sql;
        }
        /// <summary>
        /// Always returns an empty string, so no ordering is supplied for this table.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return "";
        }

        /// <summary>
        /// Generate the sql insert statement for obj
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getSqlInsert(object obj)
        {            
            // Exact type matching decides the path: one record, a List of records, or otherwise an
            // empty string. A null obj throws at GetType.
            string sql = "";
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapLimeApps)))
            {
                sql = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapLimeApps)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.SnapPlusV1DAL.SnapLimeApps>)))
            {
                sql = getSqlInsert((List<SnapPlus.SnapPlusV1DAL.SnapLimeApps>)obj);
            }
            return sql;
        }

        /// <summary>
        /// Appends one semicolon-terminated INSERT per record, and an empty list gives an empty
        /// string.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapLimeApps> dbObjs)
        {
            // This only sets the starting buffer size, which grows as text is appended. For
            // example, 50 records start at 200 characters and 300 records at 2048.
            int len = 200;
            if (dbObjs.Count > 200) len = 2048;
            StringBuilder sb = new StringBuilder("", len);
            foreach (SnapPlus.SnapPlusV1DAL.SnapLimeApps dbObj in dbObjs)
            {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }
        /// <summary>
        /// After Validate, text fields are escaped by doubling single quotes, so a value such as
        /// O'Neil becomes 'O''Neil'. limeAppNI and limeAppRate are written unquoted through
        /// SQLiteRealString rather than ToString. A text field still null at this point makes
        /// Replace throw.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapLimeApps dbObj)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                // OR REPLACE only replaces a row when a UNIQUE or PRIMARY KEY constraint
                // conflicts, and getSqlCreate declares none.
                sql = "INSERT OR REPLACE INTO SnapLimeApps";
                sql = sql + " (clientID,farmID,fieldID,seasonYear,limeAppID,limeAppName,limeAppSeason,limeAppNI,limeAppRate)";
                sql = sql + " VALUES (";

                sql = sql + " '" + dbObj.clientID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.farmID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.fieldID.Replace("'", "''") +"'";
                sql = sql + "," + dbObj.seasonYear.ToString();
                sql = sql + ",'" + dbObj.limeAppID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.limeAppName.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.limeAppSeason.Replace("'", "''") +"'";
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.limeAppNI);
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.limeAppRate);
                sql = sql + ");";
            }
            catch
            {
                // Rethrows the exception unchanged.
                throw;
            }
            return sql;
        }
        /// <summary>
        /// Produces the same statement as the one-argument overload, and is the form called for
        /// each list element.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapLimeApps dbObj, bool IsDirty)
        {


            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO SnapLimeApps";
                sql = sql + " (clientID,farmID,fieldID,seasonYear,limeAppID,limeAppName,limeAppSeason,limeAppNI,limeAppRate)";
                sql = sql + " VALUES (";

                sql = sql + " '" + dbObj.clientID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.farmID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.fieldID.Replace("'", "''") +"'";
                sql = sql + "," + dbObj.seasonYear.ToString();
                sql = sql + ",'" + dbObj.limeAppID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.limeAppName.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.limeAppSeason.Replace("'", "''") +"'";
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.limeAppNI);
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.limeAppRate);
                sql = sql + ");";
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Generates the update sql.
        /// <para>assumes that WhereSql contains the conmplete Where clause. With or without the leading WHERE</para>
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="WhereSql"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {            
            // The direct cast throws InvalidCastException for other types, while a null obj fails
            // later at Validate.
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapLimeApps)(obj), WhereSql);
        }

        /// <summary>
        /// Generates the update sql.
        /// <para>assumes that WhereSql contains the conmplete Where clause. With or without the leading WHERE</para>
        /// </summary>
        /// <param name="dbObj"></param>
        /// <param name="WhereSql"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapLimeApps dbObj, string WhereSql)
        {
            string sql = "";
            dbObj.Validate();
            // An empty trimmed condition returns an empty string. WHERE is added only if "where"
            // appears nowhere in the text, in any letter case. A leading space and a semicolon are
            // then added, so "limeAppID='L1'" becomes " WHERE limeAppID='L1';".
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) return sql;
            if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";
            try
            {
                // Every column is set from the record, the identifying text columns included.
                sql = "UPDATE SnapLimeApps SET ";
                sql = sql + " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
                sql = sql + ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
                sql = sql + ",fieldID='" + dbObj.fieldID.Replace("'", "''") + "'";
                sql = sql + ",seasonYear=" + dbObj.seasonYear.ToString();
                sql = sql + ",limeAppID='" + dbObj.limeAppID.Replace("'", "''") + "'";
                sql = sql + ",limeAppName='" + dbObj.limeAppName.Replace("'", "''") + "'";
                sql = sql + ",limeAppSeason='" + dbObj.limeAppSeason.Replace("'", "''") + "'";
                sql = sql + ",limeAppNI=" + SQLiteRealString.ToSQLiteRealString(dbObj.limeAppNI);
                sql = sql + ",limeAppRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.limeAppRate);

                sql = sql + WhereSql;
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Casts directly to the record type before delegating.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapLimeApps)(obj));
        }

        /// <summary>
        /// Returns an empty string for any record, without calling Validate.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapLimeApps dbObj)
        {
            string sql = "";
            return sql;
        }

        public static string getSqlDeleteAll()
        {
            // Removes every row but keeps the table.
            return "DELETE FROM SnapLimeApps";
        }
        /// <summary>
        /// Casts and delegates to the typed overload, which returns an empty string.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapLimeApps)(obj));
        }
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapLimeApps dbObj)
        {
            string sql = "";
            return sql;
        }

    }

}
