/*
 * Produces SQLite statement text for PConfig_AcuteLossFractionLeftOnSurface, a table of real
 * Fraction values keyed by ID and described by Season, Source and Method text. The constructor
 * wires the static builders into a getSql kept in SqlItem, and callers take create, select,
 * insert, update and delete strings from it. The row-based builders call Validate first, escape
 * each text field by doubling single quotes, and pass Fraction through ToSQLiteRealString. Inserts
 * are INSERT OR REPLACE, so an existing ID is overwritten rather than rejected. Nothing here opens
 * a connection or runs a statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SnapPlus.LookupDAL;
namespace SnapPlus.LookupDAL.SQL {
    /// <summary>
    /// This class shares its simple name with the row type, which is why the entity is fully
    /// qualified everywhere below.
    /// </summary>
    public class PConfig_AcuteLossFractionLeftOnSurface {
        private getSql _sqlItem;
        public PConfig_AcuteLossFractionLeftOnSurface() {
            // Builders are stored as method groups, not as results, so each one runs only when
            // invoked through SqlItem. CommandText is the one value copied directly.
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
        /// Returns all columns with no ordering, since getSqlOrderBy contributes nothing.
        /// </summary>
        public static string CommandText { get { return "SELECT * FROM PConfig_AcuteLossFractionLeftOnSurface"; } }
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }
        public static string getSqlCreate() {
            string CreateSql = "";
            try {
                CreateSql = CreateSql + "CREATE TABLE IF NOT EXISTS PConfig_AcuteLossFractionLeftOnSurface (";
                CreateSql = CreateSql + "ID Guid,";
                CreateSql = CreateSql + "Season Text,";
                CreateSql = CreateSql + "Source Text,";
                CreateSql = CreateSql + "Method Text,";
                CreateSql = CreateSql + "Fraction Real,";
                // The tab before PRIMARY KEY is ordinary whitespace to SQLite. Season, Source and
                // Method have no uniqueness rule, so the same combination can appear under
                // different IDs.
                CreateSql = CreateSql + "CONSTRAINT pk_ID 	PRIMARY KEY (ID))"; CreateSql = CreateSql + ";";
            }
            catch {
                throw;
            }
            return CreateSql;
        }
        /// <summary>
        /// Returns an empty string: no ordering clause for this table.
        /// </summary>
        public static string getSqlOrderBy() {
            string OrderBySql = "";
            return OrderBySql;
        }
        /// <summary>
        /// Only an exact PConfig_AcuteLossFractionLeftOnSurface or an exact List of it is
        /// recognised. Any other type returns an empty string, and a null obj throws at GetType.
        /// </summary>
        public static string getSqlInsert(Object obj) {
            string vReturn = "";
            Type oType = obj.GetType();
            if (oType.Equals(typeof(SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface))) { vReturn = getSqlInsert((SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface)obj); }
            else if (oType.Equals(typeof(List<SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface>))) { vReturn = getSqlInsert((List<SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface>)obj); }
            return vReturn;
        }
        public static string getSqlInsert(List<SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface> dbObjs) {
            // For example, 50 rows start the builder at 200 characters and 500 rows start it at
            // 2048. Either way it grows as the text lengthens.
            int sbLen = 200; if (dbObjs.Count > 200) { sbLen = 2048; }
            System.Text.StringBuilder vReturn = new System.Text.StringBuilder("", sbLen);
            foreach (SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface dbObj in dbObjs) {
                // Each item's statement ends with a semicolon, so the joined string is a run of
                // separate INSERT OR REPLACE statements.
                vReturn.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return vReturn.ToString();
        }
        public static string getSqlInsert(SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface dbObj) {
            string InsertSql = "";
            // Validate runs before any field is read, so whatever it throws stops the build.
            dbObj.Validate();
            try {
                InsertSql = "INSERT OR REPLACE INTO PConfig_AcuteLossFractionLeftOnSurface";
                InsertSql = InsertSql + " (ID,Season,Source,Method,Fraction)";
                InsertSql = InsertSql + " VALUES (";
                InsertSql = InsertSql + " '" + dbObj.ID.ToString() + "'";
                // Doubling quotes keeps a value inside its literal, so it's becomes 'it''s'. If
                // Season, Source or Method is null here, Replace throws NullReferenceException.
                InsertSql = InsertSql + ",'" + dbObj.Season.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.Source.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.Method.Replace("'", "''") + "'";
                // Fraction goes through ToSQLiteRealString and is written as an unquoted number.
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fraction);
                InsertSql = InsertSql + ")"; InsertSql = InsertSql + ";";
            }
            catch {
                throw;
            }
            return InsertSql;
        }
        /// <summary>
        /// Produces the same statement as the one-argument overload. The list builder calls this
        /// form for each row.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface dbObj, bool IsDirty) {
            string InsertSql = "";
            dbObj.Validate();
            try {
                InsertSql = "INSERT OR REPLACE INTO PConfig_AcuteLossFractionLeftOnSurface";
                InsertSql = InsertSql + " (ID,Season,Source,Method,Fraction)";
                InsertSql = InsertSql + " VALUES (";
                InsertSql = InsertSql + " '" + dbObj.ID.ToString() + "'";
                InsertSql = InsertSql + ",'" + dbObj.Season.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.Source.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.Method.Replace("'", "''") + "'";
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fraction);
                InsertSql = InsertSql + ")"; InsertSql = InsertSql + ";";
            }
            catch {
                throw;
            }
            return InsertSql;
        }
        public static string getSqlUpdateWhere(Object obj, string WhereSql) {
            // A wrong type throws InvalidCastException here, whereas the Object insert dispatcher
            // returns an empty string.
            return getSqlUpdateWhere((SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface dbObj, string WhereSql) {
            string UpdateSql = "";
            dbObj.Validate();
            // After trimming, an empty clause defaults to this row's ID. Text without the word
            // where in any case is prefixed, so "Method='x'" becomes " WHERE Method='x';", while
            // "where Season='Fall'" is kept as typed.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
            else { if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; } }
            WhereSql = " " + WhereSql + ";";
            try {
                UpdateSql = "UPDATE PConfig_AcuteLossFractionLeftOnSurface SET ";
                // Every column except ID is rewritten, using the same quote doubling as insert.
                UpdateSql = UpdateSql + " Season='" + dbObj.Season.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Source='" + dbObj.Source.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Method='" + dbObj.Method.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Fraction=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fraction);
                UpdateSql = UpdateSql + WhereSql;
            }
            catch {
                throw;
            }
            return UpdateSql;
        }
        public static string getSqlUpdateByID(Object obj) {
            // Direct cast, so a wrong type throws InvalidCastException.
            return getSqlUpdateByID((SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface dbObj) {
            string UpdateSql = "";
            dbObj.Validate();
            try {
                UpdateSql = "UPDATE PConfig_AcuteLossFractionLeftOnSurface SET ";
                UpdateSql = UpdateSql + " Season='" + dbObj.Season.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Source='" + dbObj.Source.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Method='" + dbObj.Method.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Fraction=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fraction);
                // The row is matched on its own ID, so the ID itself cannot change through this
                // statement.
                UpdateSql = UpdateSql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch {
                throw;
            }
            return UpdateSql;
        }
        public static string getSqlDeleteAll() {
            // Has no WHERE clause, so it empties the table without dropping it.
            string DeleteSql = "DELETE FROM PConfig_AcuteLossFractionLeftOnSurface";
            return DeleteSql;
        }
        public static string getSqlDeleteByID(Object obj) {
            return getSqlDeleteByID((SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface)obj);
        }
        /// <summary>
        /// Assigned to DeleteAllByID by the constructor, it targets only the row whose ID equals
        /// dbObj.ID. It reads only ID and does not call Validate.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface dbObj) {
            string DeleteSql = "";
            try {
                DeleteSql = "DELETE FROM PConfig_AcuteLossFractionLeftOnSurface WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch {
                throw;
            }
            return DeleteSql;
        }

    }

}
