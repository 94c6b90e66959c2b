/*
 * ModelResultsLR - Snap Sql.cs
 * Snap database SQL methods.
 * 
 * Must have:
 * 1) An instance of a getSql struct.
 * 2) A public static get property CommandText.
 * 
 * Required methods:
 * * getSqlCreate
 * * getSqlDeleteAll
 * * getSqlInsert
 * * getSqlOrderBy
 * * getSqlUpdateWhere
 * 
 * All other methods are additional.
*/

using System;
using System.Text;
using System.Collections.Generic;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL {
    /// <summary>
    /// Class for ModelResultsLR SQL methods
    /// </summary>
    public class ModelResultsLR {
        /// <summary>
        /// Backing field for SqlItem. The constructor fills it once, but the public setter lets
        /// callers replace it later.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// SQL Methods
        /// </summary>
        public ModelResultsLR() {
            // Bundles this table's SQL builders into one getSql value. Callers can then produce
            // SQL through delegates without knowing the concrete row type.
            getSql sql = new getSql();

            // CommandText is a bare SELECT of every column with no ORDER BY. The ordering clause
            // is supplied separately through the OrderBy delegate.
            sql.CommandText = CommandText;

            sql.Create = new Func<string>(getSqlCreate);
            sql.OrderBy = new Func<string>(getSqlOrderBy);

            sql.DeleteAll = new Func<string>(getSqlDeleteAll);
            // The DeleteAllByID slot is bound to getSqlDeleteByID. That method emits a DELETE for
            // the single ID of the object it is given.
            sql.DeleteAllByID = new Func<object, string>(getSqlDeleteByID);

            // The object-typed overload is chosen here because it is the only getSqlInsert
            // matching Func<object, string>. It dispatches at run time to the single-row or list
            // form.
            sql.Insert = new Func<object, string>(getSqlInsert);

            // The object overload casts its argument, so anything that is not a ModelResultsLR row
            // fails with InvalidCastException when the delegate is invoked.
            sql.UpdateWhere = new Func<object, string, string>(getSqlUpdateWhere);
            sql.UpdateByID = new Func<object, string>(getSqlUpdateByID);

            // Assigned only after every delegate is set, so SqlItem is never observed half-built
            // from this constructor.
            SqlItem = sql;
        }

        /// <summary>
        /// SQL Entry point.
        /// </summary>
        public getSql SqlItem { 
            get { return _sqlItem; } 
            set { _sqlItem = value; } 
        }

        /// <summary>
        /// Default Command Text
        /// </summary>
        public static string CommandText {
            get { 
                return "SELECT * FROM ModelResultsLR";
            }
        }

        #region Basic Methods

        // **********************
        // * Create SQL
        // **********************
        #region SQL Create

        /// <summary>
        /// SQL string to create table ModelResultsLR in the database.
        /// </summary>
        /// <returns>String value representing SQL creation code for ModelResultsLR.</returns>
        public static string getSqlCreate() {
            string s = "";
            // IF NOT EXISTS makes the statement safe to run on every start-up. An existing table
            // is left untouched, including its columns if this definition later changes.
            s += "CREATE TABLE IF NOT EXISTS ModelResultsLR (";
            s += "    ID				Guid,";
            s += "farmID			Guid Not Null,";
            s += "fieldID			Guid Not Null,";
            s += "cropYearID		Guid Not Null,";
            s += "cropYear		Integer	 	Not Null Default '0',";
            s += "RecNI65			Real		Default '0',";
            s += "AppNI65			Real		Default '0',";
            s += "BalNI65			Real		Default '0',";
            s += "Status          Text        Default 'NA',";
            s += "Notes           Text        Default '',";
            // Rows inserted without an InvalidModel value default to 1. Such a row counts as
            // invalid until an insert or update writes the flag explicitly.
            s += "InvalidModel			Boolean		Default '1',";
            s += "ModelUpdateDate			Text		Not Null Default '1980-01-01',";
            s += "CONSTRAINT pk_ID			PRIMARY KEY (ID),";
            // farmID has no ON DELETE action, while fieldID and cropYearID cascade. Deleting a
            // field or crop year removes its result rows, but a farm still referenced here is not
            // cascaded.
            s += "CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
            s += "CONSTRAINT fk_fieldID		FOREIGN KEY (fieldID)	REFERENCES Fields(ID)	ON DELETE CASCADE,";
            s += "CONSTRAINT fk_cropYearID	FOREIGN KEY (cropYearID) REFERENCES CropYears(ID) ON DELETE CASCADE)";
            s += ";";
            return s;
        }

        #endregion

        #region SQL OrderBy

        /// <summary>
        /// Returns the clause with no leading space and no semicolon. A caller appending it to
        /// CommandText has to supply the separator.
        /// </summary>
        public static string getSqlOrderBy() {
            string s = "";
            
            s += "ORDER BY cropYear";
            
            return s;
        }

        #endregion

        // **********************
        // * Insert SQL
        // **********************
        #region SQL Insert

        public static string getSqlInsert(object obj) {
            string s = "";
            // GetType on a null argument throws NullReferenceException before any dispatch
            // happens.
            Type objType = obj.GetType();

            // Matching is on the exact runtime type. A subclass of ModelResultsLR, or any other
            // collection type, matches neither branch and yields an empty string, so nothing is
            // executed.
            if (objType.Equals(typeof(SnapPlus.BasicDAL.ModelResultsLR))) {
                s = getSqlInsert((SnapPlus.BasicDAL.ModelResultsLR)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.BasicDAL.ModelResultsLR>))) {
                s = getSqlInsert((List<SnapPlus.BasicDAL.ModelResultsLR>)obj);
            }

            return s;
        }

        /// <summary>
        /// SQL string to insert a list of populated ModelResultsLR objects into the database.
        /// </summary>
        /// <param name="dbObjs">A list of populated ModelResultsLR Objects</param>
        /// <returns>String value representing SQL insert code for ModelResultsLR.</returns>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.ModelResultsLR> dbObjs) {
            // This is only the builder's starting size; it still grows as needed. For example, 150
            // rows start at 200 characters, while 201 rows start at 2048.
            int sbCapacity = 200;

            if (dbObjs.Count > 200) {
                sbCapacity = 2048;
            }

            StringBuilder sql = new StringBuilder("", sbCapacity);

            foreach (SnapPlus.BasicDAL.ModelResultsLR dbObj in dbObjs) {
                // Each row contributes one complete INSERT OR REPLACE statement ending in ";". The
                // result is one multi-statement batch in list order, and an empty list gives "".
                sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sql.ToString();
        }
        public static string getSqlInsert(SnapPlus.BasicDAL.ModelResultsLR dbObj) {
            string s = "";

            // Run through validation process.
            dbObj.Validate();

            try {
                // In SQLite, INSERT OR REPLACE with an ID already in the table deletes the
                // existing row and inserts the new values. Re-saving the same object therefore
                // overwrites it instead of failing on the primary key.
                s = "INSERT OR REPLACE INTO ModelResultsLR";
                s += " (ID,farmID,fieldID,cropYearID,cropYear,RecNI65,AppNI65,BalNI65,Status,Notes,InvalidModel,ModelUpdateDate)";
                s += " VALUES (";
                // GUIDs are written as quoted text in their default ToString form. This form has
                // to match how the ID columns are compared elsewhere.
                s += " '" + dbObj.ID.ToString() + "'";
                s += ",'" + dbObj.farmID.ToString() + "'";
                s += ",'" + dbObj.fieldID.ToString() + "'";
                s += ",'" + dbObj.cropYearID.ToString() + "'";
                // cropYear is an integer and is written unquoted. The three Real columns go
                // through SQLiteRealString so their text form is valid in SQL.
                s += "," + dbObj.cropYear.ToString();
                s += "," + SQLiteRealString.ToSQLiteRealString(dbObj.RecNI65);
                s += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AppNI65);
                s += "," + SQLiteRealString.ToSQLiteRealString(dbObj.BalNI65);
                // Doubling single quotes keeps text inside its literal. For example, O'Neil
                // becomes 'O''Neil'. A null Status, Notes or ModelUpdateDate throws
                // NullReferenceException at Replace.
                s += ",'" + dbObj.Status.Replace("'", "''") + "'";
                s += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                // The boolean is written as 1 for true and 0 for false, the same encoding the
                // column default uses.
                s += "," + Convert.ToInt32(dbObj.InvalidModel).ToString();
                s += ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                s += ");";
            }
            catch {
                // The bare throw rethrows with the original stack trace. Any failure while
                // formatting reaches the caller unchanged.
                throw;
            }

            return s;
        }
        /// <summary>
        /// Builds exactly the same statement as the one-argument overload. The list overload calls
        /// this form for each row.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.ModelResultsLR dbObj, bool IsDirty) {
            string s = "";

            // Run through validation process.
            dbObj.Validate();

            try {
                s = "INSERT OR REPLACE INTO ModelResultsLR";
                s += " (ID,farmID,fieldID,cropYearID,cropYear,RecNI65,AppNI65,BalNI65,Status,Notes,InvalidModel,ModelUpdateDate)";
                s += " VALUES (";
                s += " '" + dbObj.ID.ToString() + "'";
                s += ",'" + dbObj.farmID.ToString() + "'";
                s += ",'" + dbObj.fieldID.ToString() + "'";
                s += ",'" + dbObj.cropYearID.ToString() + "'";
                s += "," + dbObj.cropYear.ToString();
                s += "," + SQLiteRealString.ToSQLiteRealString(dbObj.RecNI65);
                s += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AppNI65);
                s += "," + SQLiteRealString.ToSQLiteRealString(dbObj.BalNI65);
                s += ",'" + dbObj.Status.Replace("'", "''") + "'";
                s += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                s += "," + Convert.ToInt32(dbObj.InvalidModel).ToString();
                s += ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                s += ");";
            }
            catch {
                throw;
            }

            return s;
        }

        #endregion

        // **********************
        // * Update SQL
        // **********************
        #region SQL Update

        public static string getSqlUpdateWhere(object obj, string WhereSql) {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.ModelResultsLR)obj, WhereSql);
        }

        /// <summary>
        /// SQL string to update a populated ModelResultsLR object into the database based on the WHERE clause of the query.
        /// </summary>
        /// <param name="dbObj">A Populated ModelResultsLR Object</param>
        /// <param name="WhereSql">SQL WHERE Clause to use</param>
        /// <returns>String value representing SQL update code for ModelResultsLR based on the WHERE clause.</returns>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.ModelResultsLR dbObj, string WhereSql) {
            string s = "";

            // Run through validation process.
            dbObj.Validate();

            // A null WhereSql throws at Trim. An empty or whitespace value falls back to matching
            // on the object's own ID.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else {
                // The prefix is added only when the lowercased text contains "where" nowhere. For
                // example, "cropYear=2" becomes " WHERE cropYear=2;", while "WHERE cropYear=2"
                // gets only the leading space and semicolon.
                if (!WhereSql.ToLower().Contains("where")) {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            WhereSql = " " + WhereSql + ";";


            try {
                // ID is not in the SET list, so an update never changes a row's key. The WHERE
                // clause alone decides which rows change, and a broad clause updates many rows
                // with identical values.
                s = "UPDATE ModelResultsLR SET ";
                s += " farmID='" + dbObj.farmID.ToString() + "'";
                s += ",fieldID='" + dbObj.fieldID.ToString() + "'";
                s += ",cropYearID='" + dbObj.cropYearID.ToString() + "'";
                s += ",cropYear=" + dbObj.cropYear.ToString();
                s += ",RecNI65=" + SQLiteRealString.ToSQLiteRealString(dbObj.RecNI65);
                s += ",AppNI65=" + SQLiteRealString.ToSQLiteRealString(dbObj.AppNI65);
                s += ",BalNI65=" + SQLiteRealString.ToSQLiteRealString(dbObj.BalNI65);
                s += ",Status='" + dbObj.Status.Replace("'", "''") + "'";
                s += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                s += ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString();
                s += ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                s += WhereSql;
            }
            catch {
                throw;
            }

            return s;
        }

        /// <summary>
        /// Same cast rule as getSqlUpdateWhere: a non-ModelResultsLR argument throws
        /// InvalidCastException.
        /// </summary>
        public static string getSqlUpdateByID(object obj) {
            return getSqlUpdateByID((SnapPlus.BasicDAL.ModelResultsLR)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.ModelResultsLR dbObj) {
            string s = "";

            // Run through validation process.
            dbObj.Validate();

            try {
                s = "UPDATE ModelResultsLR SET ";
                s += " farmID='" + dbObj.farmID.ToString() + "'";
                s += ",fieldID='" + dbObj.fieldID.ToString() + "'";
                s += ",cropYearID='" + dbObj.cropYearID.ToString() + "'";
                s += ",cropYear=" + dbObj.cropYear.ToString();
                s += ",RecNI65=" + SQLiteRealString.ToSQLiteRealString(dbObj.RecNI65);
                s += ",AppNI65=" + SQLiteRealString.ToSQLiteRealString(dbObj.AppNI65);
                s += ",BalNI65=" + SQLiteRealString.ToSQLiteRealString(dbObj.BalNI65);
                s += ",Status='" + dbObj.Status.Replace("'", "''") + "'";
                s += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                s += ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString();
                s += ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                // Matches only the row whose ID equals the object's ID. If no such row exists, the
                // statement succeeds and changes nothing, unlike the insert, which would create
                // the row.
                s += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch {
                throw;
            }

            return s;
        }

        #endregion

        // **********************
        // * Delete SQL
        // **********************
        #region SQL Delete

        public static string getSqlDeleteAll() {
            string s = "";
            // There is no WHERE clause, so the statement removes every row in the table. It also
            // has no trailing semicolon, unlike the per-row statements.
            s += "DELETE FROM ModelResultsLR";
            return s;
        }

        public static string getSqlDeleteByID(object obj) {
            // The argument must be a ModelResultsLR or the cast throws InvalidCastException.
            return getSqlDeleteByID((SnapPlus.BasicDAL.ModelResultsLR)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.ModelResultsLR dbObj) {
            string s = "";
            try {
                // Only the ID is read. No validation runs here, unlike the insert and update
                // builders.
                s = "DELETE FROM ModelResultsLR WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch {
                throw;
            }
            return s;
        }

        #endregion

        #endregion
    }
}
