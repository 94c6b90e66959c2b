/*
 * Generates SQLite statement text for the PConfig_Tpdf table, which stores a real Factor for each
 * pair of Slope and Distance text values, keyed by ID. The constructor places the static builders
 * into a getSql exposed as SqlItem, from which callers obtain the statements. Row builders
 * validate the row, quote text with single quotes doubled, format Factor through
 * ToSQLiteRealString, and return a string without executing it. Inserting an ID that already
 * exists replaces that row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SnapPlus.LookupDAL;
namespace SnapPlus.LookupDAL.SQL {
    /// <summary>
    /// The entity type is fully qualified below because the bare name PConfig_Tpdf would refer to
    /// this builder class.
    /// </summary>
    public class PConfig_Tpdf {
        private getSql _sqlItem;
        public PConfig_Tpdf() {
            // Each builder is stored as a method group and runs only when called through SqlItem.
            // The compiler picks whichever overload matches the getSql member's signature.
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
        /// No ORDER BY here, and the order-by builder returns empty, so row order is left to
        /// SQLite.
        /// </summary>
        public static string CommandText { get { return "SELECT * FROM PConfig_Tpdf"; } }
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }
        public static string getSqlCreate() {
            string CreateSql = "";
            try {
                CreateSql = CreateSql + "CREATE TABLE IF NOT EXISTS PConfig_Tpdf (";
                CreateSql = CreateSql + "ID Guid,";
                // Slope and Distance are Text columns, so conditions on them in a caller's WHERE
                // clause compare strings, not numbers.
                CreateSql = CreateSql + "Slope Text,";
                CreateSql = CreateSql + "Distance Text,";
                CreateSql = CreateSql + "Factor Real,";
                // ID is the primary key. Nothing stops two rows from holding the same Slope and
                // Distance pair under different IDs.
                CreateSql = CreateSql + "CONSTRAINT pk_ID 	PRIMARY KEY (ID))"; CreateSql = CreateSql + ";";
            }
            catch {
                throw;
            }
            return CreateSql;
        }
        public static string getSqlOrderBy() {
            string OrderBySql = "";
            return OrderBySql;
        }
        /// <summary>
        /// Exact type comparison: only PConfig_Tpdf or an exact List of it produces text, other
        /// types give an empty string, and null throws at GetType.
        /// </summary>
        public static string getSqlInsert(Object obj) {
            string vReturn = "";
            Type oType = obj.GetType();
            if (oType.Equals(typeof(SnapPlus.LookupDAL.PConfig_Tpdf))) { vReturn = getSqlInsert((SnapPlus.LookupDAL.PConfig_Tpdf)obj); }
            else if (oType.Equals(typeof(List<SnapPlus.LookupDAL.PConfig_Tpdf>))) { vReturn = getSqlInsert((List<SnapPlus.LookupDAL.PConfig_Tpdf>)obj); }
            return vReturn;
        }
        public static string getSqlInsert(List<SnapPlus.LookupDAL.PConfig_Tpdf> dbObjs) {
            // The initial capacity switches from 200 to 2048 once the list has more than 200 rows,
            // and the builder still grows as needed. An empty list yields an empty string.
            int sbLen = 200; if (dbObjs.Count > 200) { sbLen = 2048; }
            System.Text.StringBuilder vReturn = new System.Text.StringBuilder("", sbLen);
            foreach (SnapPlus.LookupDAL.PConfig_Tpdf dbObj in dbObjs) {
                vReturn.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return vReturn.ToString();
        }
        public static string getSqlInsert(SnapPlus.LookupDAL.PConfig_Tpdf dbObj) {
            string InsertSql = "";
            // Validate is called before building, so any exception it throws leaves nothing
            // returned.
            dbObj.Validate();
            try {
                InsertSql = "INSERT OR REPLACE INTO PConfig_Tpdf";
                InsertSql = InsertSql + " (ID,Slope,Distance,Factor)";
                InsertSql = InsertSql + " VALUES (";
                InsertSql = InsertSql + " '" + dbObj.ID.ToString() + "'";
                // Single quotes are doubled so a value like 0-2' stays one literal, written as
                // '0-2'''. A null Slope or Distance throws NullReferenceException at Replace.
                InsertSql = InsertSql + ",'" + dbObj.Slope.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.Distance.Replace("'", "''") + "'";
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Factor);
                InsertSql = InsertSql + ")"; InsertSql = InsertSql + ";";
            }
            catch {
                throw;
            }
            return InsertSql;
        }
        /// <summary>
        /// Same statement as the one-argument overload. This is the form the list builder calls per
        /// row.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.PConfig_Tpdf dbObj, bool IsDirty) {
            string InsertSql = "";
            dbObj.Validate();
            try {
                InsertSql = "INSERT OR REPLACE INTO PConfig_Tpdf";
                InsertSql = InsertSql + " (ID,Slope,Distance,Factor)";
                InsertSql = InsertSql + " VALUES (";
                InsertSql = InsertSql + " '" + dbObj.ID.ToString() + "'";
                InsertSql = InsertSql + ",'" + dbObj.Slope.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.Distance.Replace("'", "''") + "'";
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Factor);
                InsertSql = InsertSql + ")"; InsertSql = InsertSql + ";";
            }
            catch {
                throw;
            }
            return InsertSql;
        }
        public static string getSqlUpdateWhere(Object obj, string WhereSql) {
            // A non-PConfig_Tpdf argument throws InvalidCastException, unlike the Object insert
            // dispatcher, which returns an empty string.
            return getSqlUpdateWhere((SnapPlus.LookupDAL.PConfig_Tpdf)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.PConfig_Tpdf dbObj, string WhereSql) {
            string UpdateSql = "";
            dbObj.Validate();
            // Empty text defaults to the row's own ID. Text that lacks the word where, ignoring
            // case, gets WHERE prefixed, so "Slope='A'" becomes " WHERE Slope='A';". All three
            // non-key columns are overwritten.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
            else { if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; } }
            WhereSql = " " + WhereSql + ";";
            try {
                UpdateSql = "UPDATE PConfig_Tpdf SET ";
                UpdateSql = UpdateSql + " Slope='" + dbObj.Slope.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Distance='" + dbObj.Distance.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Factor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Factor);
                UpdateSql = UpdateSql + WhereSql;
            }
            catch {
                throw;
            }
            return UpdateSql;
        }
        public static string getSqlUpdateByID(Object obj) {
            // Direct cast, so a wrong type throws InvalidCastException.
            return getSqlUpdateByID((SnapPlus.LookupDAL.PConfig_Tpdf)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.PConfig_Tpdf dbObj) {
            string UpdateSql = "";
            dbObj.Validate();
            try {
                UpdateSql = "UPDATE PConfig_Tpdf SET ";
                UpdateSql = UpdateSql + " Slope='" + dbObj.Slope.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Distance='" + dbObj.Distance.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Factor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Factor);
                // The row is matched by its ID, and ID is not in the SET list, so it cannot change
                // here.
                UpdateSql = UpdateSql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch {
                throw;
            }
            return UpdateSql;
        }
        public static string getSqlDeleteAll() {
            // Removes all rows and leaves the table in place.
            string DeleteSql = "DELETE FROM PConfig_Tpdf";
            return DeleteSql;
        }
        public static string getSqlDeleteByID(Object obj) {
            return getSqlDeleteByID((SnapPlus.LookupDAL.PConfig_Tpdf)obj);
        }
        /// <summary>
        /// Used by the constructor as DeleteAllByID, it removes only the row with dbObj's ID. It
        /// does not call Validate.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.PConfig_Tpdf dbObj) {
            string DeleteSql = "";
            try {
                DeleteSql = "DELETE FROM PConfig_Tpdf WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch {
                throw;
            }
            return DeleteSql;
        }

    }

}
