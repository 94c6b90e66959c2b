/*
 * Builds SQLite statement text for the ClimateData_AveRainfall table, whose rows hold an ID, state
 * identifiers, a name and four seasonal real values. The constructor packs the static builders
 * into a getSql instance exposed through SqlItem, so callers reach the create, select, insert,
 * update and delete text through one object. Insert and update builders call Validate on the
 * entity first, double single quotes in text columns and format reals through SQLiteRealString.
 * The object-typed overloads cast and forward to the typed ones, and the methods shown only return
 * strings without executing them.
 */
using System;
using System.Collections.Generic;

namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// SQL file for: BinaryFile1999_AveRainfall 
    /// </summary>
    public class ClimateData_AveRainfall
    {
        /// <summary>
        /// Backing field for SqlItem; the constructor fills it, but the public setter can replace
        /// it later.
        /// </summary>
        private getSql _sqlItem;
        /// <summary>
        /// Constructor
        /// </summary>
        public ClimateData_AveRainfall()
        {
            // Except CommandText, whose current string value is copied once, each member is set to
            // a method group of this class, so the getSql instance calls straight back into the
            // static builders below.
            getSql obj = new getSql
            {
                CommandText = CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID
            };
            SqlItem = obj;
        }

        /// <summary>
        /// Sql class for this table
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Sql select statement
        /// </summary>
        public static string CommandText
        {
            get
            {
                // Reads every column of every row, with no filter or sort.
                const string sql = "SELECT * FROM ClimateData_AveRainfall";
                return sql;
            }
        }

        /// <summary>
        /// Create table
        /// </summary>
        /// <returns>Create statement</returns>
        public static string getSqlCreate()
        {
            var sql = "";
            // IF NOT EXISTS lets this run against a database that already has the table without
            // raising an error.
            sql += "CREATE TABLE IF NOT EXISTS ClimateData_AveRainfall (";
            sql += "ID Guid,";
            sql += "StateFIPS Integer,";
            sql += "StateName Text,";
            sql += "StateAbbrev Text,";
            sql += "Name Text,";
            sql += "Fall Real,";
            sql += "Winter Real,";
            sql += "Spring Real,";
            sql += "Summer Real,";
            // The ID primary key is what lets INSERT OR REPLACE below overwrite an existing row
            // with the same ID instead of adding a second one.
            sql += "CONSTRAINT pk_ID \tPRIMARY KEY (ID))";
            sql += ";";
            return sql;
        }

        /// <summary>
        /// Sql order by
        /// </summary>
        /// <returns>Select sort order</returns>
        public static string getSqlOrderBy()
        {
            // An empty string means no sort clause is supplied for this table.
            var sql = "";
            return sql;
        }

        /// <summary>
        /// Insert item
        /// </summary>
        /// <param name="obj">SnapPlus.LookupDAL.ClimateData_AveRainfall or List<SnapPlus.LookupDAL.ClimateData_AveRainfall></param>
        /// <returns></returns>
        public static string getSqlInsert(object obj)
        {
            var sql = "";
            // GetType throws on a null argument, and the checks are exact type matches, so a
            // subclass instance or any other collection such as an array matches neither branch
            // and yields an empty string.
            var type = obj.GetType();
            if (type.Equals(typeof(SnapPlus.LookupDAL.ClimateData_AveRainfall)))
            { 
                sql = getSqlInsert((SnapPlus.LookupDAL.ClimateData_AveRainfall)obj);
            }
            else if (type.Equals(typeof(List<SnapPlus.LookupDAL.ClimateData_AveRainfall>)))
            {
                sql = getSqlInsert((List<SnapPlus.LookupDAL.ClimateData_AveRainfall>)obj);
            }
            return sql;
        }

        /// <summary>
        /// Emits one INSERT per element, concatenated in list order; an empty list gives an empty
        /// string and a null element throws.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.ClimateData_AveRainfall> dbObjs)
        {
            var sql = "";
            foreach (var dbObj in dbObjs)
            {
                // Statements are joined with nothing between them; each already ends in its own
                // ";".
                sql += getSqlInsert(dbObj, dbObj.IsDirty);
            }
            return sql;
        }

        /// <summary>
        /// Insert item
        /// </summary>
        /// <param name="dbObj">ClimateData_AveRainfall</param>
        /// <returns>Insert statement</returns>
        public static string getSqlInsert(SnapPlus.LookupDAL.ClimateData_AveRainfall dbObj)
        {
            string sql = "";
            // Validate runs before any text is built, so whatever it checks or adjusts on the
            // entity applies to the values written.
            dbObj.Validate();
            try
            {
                // With the ID primary key, a row that already has this ID is replaced rather than
                // duplicated.
                sql = "INSERT OR REPLACE INTO ClimateData_AveRainfall";
                sql += " (ID,StateFIPS,StateName,StateAbbrev,Name,Fall,Winter,Spring,Summer)";
                sql += " VALUES (";
                sql += " '" + dbObj.ID.ToString() + "'";
                // StateFIPS is written unquoted as a number.
                sql += "," + dbObj.StateFIPS.ToString();
                // Doubling quotes keeps text literals intact, e.g. O'Brien is written as
                // 'O''Brien'; a null string throws at Replace.
                sql += ",'" + dbObj.StateName.Replace("'", "''") + "'";
                sql += ",'" + dbObj.StateAbbrev.Replace("'", "''") + "'";
                sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
                // Reals are written unquoted, so the formatted text must read as a SQL numeric
                // literal.
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fall);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Winter);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Spring);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Summer);
                sql += ");";
            }
            catch { throw; }
            return sql;
        }

        /// <summary>
        /// Insert with isDirty passed
        /// </summary>
        /// <param name="dbObj">ClimateData_AveRainfall</param>
        /// <param name="IsDirty">Flag if item to be saved</param>
        /// <returns>Item insert statement</returns>
        public static string getSqlInsert(SnapPlus.LookupDAL.ClimateData_AveRainfall dbObj, bool IsDirty)
        {
            // Builds the same statement text as the single-argument overload; the list overload
            // routes every element through here.
            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO ClimateData_AveRainfall";
                sql += " (ID,StateFIPS,StateName,StateAbbrev,Name,Fall,Winter,Spring,Summer)";
                sql += " VALUES (";
                sql += " '" + dbObj.ID.ToString() + "'";
                sql += "," + dbObj.StateFIPS.ToString();
                sql += ",'" + dbObj.StateName.Replace("'", "''") + "'";
                sql += ",'" + dbObj.StateAbbrev.Replace("'", "''") + "'";
                sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fall);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Winter);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Spring);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Summer);
                sql += ");";
            }
            catch { throw; }
            return sql;
        }

        /// <summary>
        /// Update with where text
        /// </summary>
        /// <param name="obj">SnapPlus.LookupDAL.ClimateData_AveRainfall</param>
        /// <param name="WhereSql">Sql update where</param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // A non-null argument of another type throws InvalidCastException; null casts through
            // and then fails at Validate.
            return getSqlUpdateWhere((SnapPlus.LookupDAL.ClimateData_AveRainfall)obj, WhereSql);
        }

        /// <summary>
        /// Update with where text
        /// </summary>
        /// <param name="dbObj">ClimateData_AveRainfall</param>
        /// <param name="WhereSql">Sql update where</param>
        /// <returns>Update SQL</returns>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.ClimateData_AveRainfall dbObj, string WhereSql)
        {
            string sql = "";
            dbObj.Validate();
            // Trimming comes first so whitespace-only input counts as empty; e.g. "StateFIPS=55"
            // becomes " WHERE StateFIPS=55;".
            WhereSql = WhereSql.Trim();
            // An empty where text falls back to matching this row's ID; it already ends in ";" and
            // a later line appends another, giving a trailing empty statement.
            if (WhereSql.Length == 0) WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE " + WhereSql;
            // The leading space separates the clause from the last SET assignment.
            WhereSql = " " + WhereSql + ";";
            try
            {
                // ID is never in the SET list, so matched rows keep their IDs.
                sql = "UPDATE ClimateData_AveRainfall SET ";
                sql += " StateFIPS=" + dbObj.StateFIPS.ToString();
                sql += ",StateName='" + dbObj.StateName.Replace("'", "''") + "'";
                sql += ",StateAbbrev='" + dbObj.StateAbbrev.Replace("'", "''") + "'";
                sql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sql += ",Fall=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fall);
                sql += ",Winter=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Winter);
                sql += ",Spring=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Spring);
                sql += ",Summer=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Summer);
                // The where clause comes last, so it limits which rows get the assignments above.
                sql += WhereSql;
            }
            catch { throw; }
            return sql;
        }

        /// <summary>
        /// Update with ID in obj
        /// </summary>
        /// <param name="obj">ClimateData_AveRainfall</param>
        /// <returns>Update SQL</returns>
        public static string getSqlUpdateByID(object obj)
        {
            // Same cast behaviour as the object-typed update-where overload.
            return getSqlUpdateByID((SnapPlus.LookupDAL.ClimateData_AveRainfall)obj);
        }

        /// <summary>
        /// Update with ID in obj
        /// </summary>
        /// <param name="dbObj">ClimateData_AveRainfall</param>
        /// <returns>Update SQL</returns>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.ClimateData_AveRainfall dbObj)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "UPDATE ClimateData_AveRainfall SET ";
                sql += " StateFIPS=" + dbObj.StateFIPS.ToString();
                sql += ",StateName='" + dbObj.StateName.Replace("'", "''") + "'";
                sql += ",StateAbbrev='" + dbObj.StateAbbrev.Replace("'", "''") + "'";
                sql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sql += ",Fall=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fall);
                sql += ",Winter=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Winter);
                sql += ",Spring=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Spring);
                sql += ",Summer=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Summer);
                // Matches only the row with this entity's ID; if none exists, nothing changes,
                // unlike the insert, which would create the row.
                sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return sql;
        }

        /// <summary>
        /// Delete all data
        /// </summary>
        /// <returns>Delete statement</returns>
        public static string getSqlDeleteAll()
        {
            // Has no WHERE, so every row is removed; unlike the other statements, it has no
            // trailing ";".
            string sql = "DELETE FROM ClimateData_AveRainfall";
            return sql;
        }

        /// <summary>
        /// Delete all by obj
        /// </summary>
        /// <param name="obj">SnapPlus.LookupDAL.ClimateData_AveRainfall</param>
        /// <returns>Delete statement</returns>
        public static string getSqlDeleteByID(object obj)
        {
            // Casting throws InvalidCastException for any other non-null type.
            return getSqlDeleteByID((SnapPlus.LookupDAL.ClimateData_AveRainfall)obj);
        }

        /// <summary>
        /// Delete item
        /// </summary>
        /// <param name="dbObj">ClimateData_AveRainfall</param>
        /// <returns>Delete statement</returns>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.ClimateData_AveRainfall dbObj)
        {
            string sql = "";
            try
            {
                // Unlike the insert and update builders, this does not call Validate; only the ID
                // is read.
                sql = "DELETE FROM ClimateData_AveRainfall WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return sql;
        }
    }
}
