/*
 * Builds SQLite statement text for the ClimateData_ByCounty_AveRainfall table, where each row has
 * an ID, a county GUID and four seasonal real values. The constructor puts the static builders
 * into a getSql instance exposed as SqlItem, and callers get create, select, insert, update and
 * delete text through it. None of these methods executes SQL; each one only returns a string.
 * Insert and update builders call the row's Validate before reading any field, then write the
 * values in the same order as the column list. Inserts use INSERT OR REPLACE, so writing an ID
 * that already exists overwrites that row instead of failing on the primary key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SnapPlus.LookupDAL;
namespace SnapPlus.LookupDAL.SQL {
    /// <summary>
    /// The row type is always written as SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall
    /// because, inside this class, the bare name would resolve to this builder class and not to the
    /// entity.
    /// </summary>
    public class ClimateData_ByCounty_AveRainfall
    {
        /// <summary>
        /// Backing field for SqlItem. The constructor sets it, and the public setter can replace
        /// it.
        /// </summary>
        private getSql _sqlItem;
        public ClimateData_ByCounty_AveRainfall()
        {
            // The builders are assigned as method groups, so each one runs only when it is called
            // through SqlItem. For an overloaded builder, the compiler binds the overload whose
            // signature matches that getSql member. CommandText is copied as a plain string.
            getSql s = new getSql();
            s.CommandText = CommandText;
            s.Create = getSqlCreate;
            s.OrderBy = getSqlOrderBy;
            s.DeleteAll = getSqlDeleteAll;
            s.DeleteAllByID = getSqlDeleteByID;
            s.Insert = getSqlInsert;
            s.UpdateWhere = getSqlUpdateWhere;
            s.UpdateByID = getSqlUpdateByID;
            this.SqlItem = s;
        }
        /// <summary>
        /// There is no ORDER BY clause, and getSqlOrderBy adds none, so the rows come back in
        /// whatever order SQLite produces.
        /// </summary>
        public static string CommandText { get { return "SELECT * FROM ClimateData_ByCounty_AveRainfall"; } }
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }
        /// <summary>
        /// IF NOT EXISTS makes repeated calls harmless. If the table already exists, SQLite keeps
        /// its old column set even when this list has changed.
        /// </summary>
        public static string getSqlCreate()
        {
            string CreateSql = "";
            try {
                CreateSql = CreateSql + "CREATE TABLE IF NOT EXISTS ClimateData_ByCounty_AveRainfall (";
                CreateSql = CreateSql + "ID Guid,";
                CreateSql = CreateSql + "CountyID Guid,";
                CreateSql = CreateSql + "Fall Real,";
                CreateSql = CreateSql + "Winter Real,";
                CreateSql = CreateSql + "Spring Real,";
                CreateSql = CreateSql + "Summer Real,";
                // ID is the only key. CountyID has no uniqueness rule here, so several rows can
                // share the same county.
                CreateSql = CreateSql + "CONSTRAINT pk_ID PRIMARY KEY (ID))"; CreateSql = CreateSql + ";";
            }
            catch {
                throw;
            }
            return CreateSql;
        }
        /// <summary>
        /// An empty string means no ordering clause is supplied for this table.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string OrderBySql = "";
            return OrderBySql;
        }
        /// <summary>
        /// The dispatch uses exact type equality. A subclass, an array or any collection other than
        /// List of this row type matches neither branch and yields an empty string. A null obj
        /// throws NullReferenceException at GetType.
        /// </summary>
        public static string getSqlInsert(Object obj)
        {
            string vReturn = "";
            Type oType = obj.GetType();
            if (oType.Equals(typeof(SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall))) { vReturn = getSqlInsert((SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall)obj); }
            else if (oType.Equals(typeof(List<SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall>))) { vReturn = getSqlInsert((List<SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall>)obj); }
            return vReturn;
        }
        public static string getSqlInsert(List<SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall> dbObjs)
        {
            // The capacity is only a starting size. For example, 200 rows start at 200 characters
            // and 201 rows start at 2048, and the builder grows past either as needed. An empty
            // list returns an empty string.
            int sbLen = 200; if (dbObjs.Count > 200) { sbLen = 2048; }
            System.Text.StringBuilder vReturn = new System.Text.StringBuilder("", sbLen);
            foreach (SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall dbObj in dbObjs) {
                // Each appended statement already ends in a semicolon, so the result is a batch of
                // statements run back to back.
                vReturn.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return vReturn.ToString();
        }
        public static string getSqlInsert(SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall dbObj)
        {
            string InsertSql = "";
            // Validate runs before any text is built, so an exception it raises reaches the caller
            // and no SQL is returned.
            dbObj.Validate();
            try {
                InsertSql = "INSERT OR REPLACE INTO ClimateData_ByCounty_AveRainfall";
                InsertSql = InsertSql + " (ID,CountyID,Fall,Winter,Spring,Summer)";
                InsertSql = InsertSql + " VALUES (";
                // GUIDs are quoted as text literals in their default hyphenated form.
                InsertSql = InsertSql + " '" + dbObj.ID.ToString() + "'";
                InsertSql = InsertSql + ",'" + dbObj.CountyID.ToString() + "'";
                // Real values go through ToSQLiteRealString and are written without quotes.
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fall);
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Winter);
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Spring);
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Summer);
                InsertSql = InsertSql + ")"; InsertSql = InsertSql + ";";
            }
            catch {
                throw;
            }
            return InsertSql;
        }
        /// <summary>
        /// Builds the same INSERT OR REPLACE text as the one-argument overload. This is the
        /// overload the list builder calls for each row.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall dbObj, bool IsDirty)
        {
            string InsertSql = "";
            dbObj.Validate();
            try {
                InsertSql = "INSERT OR REPLACE INTO ClimateData_ByCounty_AveRainfall";
                InsertSql = InsertSql + " (ID,CountyID,Fall,Winter,Spring,Summer)";
                InsertSql = InsertSql + " VALUES (";
                InsertSql = InsertSql + " '" + dbObj.ID.ToString() + "'";
                InsertSql = InsertSql + ",'" + dbObj.CountyID.ToString() + "'";
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fall);
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Winter);
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Spring);
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Summer);
                InsertSql = InsertSql + ")"; InsertSql = InsertSql + ";";
            }
            catch {
                throw;
            }
            return InsertSql;
        }
        public static string getSqlUpdateWhere(Object obj, string WhereSql)
        {
            // The direct cast means an object of another type throws InvalidCastException. The
            // Object insert dispatcher instead returns an empty string for an unmatched type.
            return getSqlUpdateWhere((SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall dbObj, string WhereSql)
        {
            string UpdateSql = "";
            dbObj.Validate();
            // The SET list covers every column except ID. An empty clause falls back to matching
            // this row's ID. Non-empty text that lacks the word where, in any letter case, gets
            // WHERE in front of it: "CountyID='x'" becomes " WHERE CountyID='x';". Otherwise the
            // clause text is appended exactly as given.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
            else { if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; } }
            WhereSql = " " + WhereSql + ";";
            try {
                UpdateSql = "UPDATE ClimateData_ByCounty_AveRainfall SET ";
                UpdateSql = UpdateSql + " CountyID='" + dbObj.CountyID.ToString() + "'";
                UpdateSql = UpdateSql + ",Fall=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fall);
                UpdateSql = UpdateSql + ",Winter=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Winter);
                UpdateSql = UpdateSql + ",Spring=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Spring);
                UpdateSql = UpdateSql + ",Summer=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Summer);
                UpdateSql = UpdateSql + WhereSql;
            }
            catch {
                throw;
            }
            return UpdateSql;
        }
        public static string getSqlUpdateByID(Object obj)
        {
            // Same direct cast: a wrong type throws InvalidCastException.
            return getSqlUpdateByID((SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall dbObj)
        {
            string UpdateSql = "";
            dbObj.Validate();
            try {
                UpdateSql = "UPDATE ClimateData_ByCounty_AveRainfall SET ";
                UpdateSql = UpdateSql + " CountyID='" + dbObj.CountyID.ToString() + "'";
                UpdateSql = UpdateSql + ",Fall=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fall);
                UpdateSql = UpdateSql + ",Winter=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Winter);
                UpdateSql = UpdateSql + ",Spring=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Spring);
                UpdateSql = UpdateSql + ",Summer=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Summer);
                // The key comes from the row's own ID, so this statement cannot change an ID.
                // Moving a row to a new ID takes a delete followed by an insert.
                UpdateSql = UpdateSql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch {
                throw;
            }
            return UpdateSql;
        }
        public static string getSqlDeleteAll()
        {
            // With no WHERE clause, this removes every row but keeps the table and its schema.
            string DeleteSql = "DELETE FROM ClimateData_ByCounty_AveRainfall";
            return DeleteSql;
        }
        public static string getSqlDeleteByID(Object obj)
        {
            // The constructor assigns this builder to DeleteAllByID. The statement it produces
            // removes only rows whose ID equals dbObj.ID.
            return getSqlDeleteByID((SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall dbObj)
        {
            string DeleteSql = "";
            try {
                // Unlike insert and update, this skips Validate and reads only ID.
                DeleteSql = "DELETE FROM ClimateData_ByCounty_AveRainfall WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch {
                throw;
            }
            return DeleteSql;
        }

    }

}
