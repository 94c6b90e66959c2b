/*
 * Builds SQLite statement strings for the SpreaderCalibrationInfo table, where each row records a
 * calibration tied to a farm and to one SpreaderSources row. The constructor packs the static
 * generators into a getSql object exposed as SqlItem, and callers pick the create, select, insert,
 * update or delete text from it. Insert and update call the entity's Validate first, then write
 * text fields as single-quoted literals with quotes doubled and Real fields as unquoted numbers
 * produced by SQLiteRealString.ToSQLiteRealString. The two update forms differ only in the WHERE
 * clause.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace SnapPlus.BasicDAL.SQL
{
    public class SpreaderCalibrationInfo
    {
        #region "Properties"
        /// <summary>
        /// Backing store for SqlItem, filled once by the constructor and replaceable later through
        /// the public setter.
        /// </summary>
        private getSql _sqlItem;
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        public static string CommandText
        {
            get
            {
                return "SELECT * FROM SpreaderCalibrationInfo";
            }
        }
        #endregion
        #region "Methods"
        public SpreaderCalibrationInfo()
        {
            getSql _sqlItem = new getSql();
            _sqlItem.CommandText = CommandText;
            // Each method group converts to its getSql delegate; for overloaded names the compiler
            // binds the overload whose signature fits that delegate's type.
            _sqlItem.Create = getSqlCreate;
            _sqlItem.OrderBy = getSqlOrderBy;
            _sqlItem.DeleteAll = getSqlDeleteAll;
            _sqlItem.DeleteAllByID = getSqlDeleteByID;
            _sqlItem.Insert = getSqlInsert;
            _sqlItem.UpdateWhere = getSqlUpdateWhere;
            _sqlItem.UpdateByID = getSqlUpdateByID;
            SqlItem = _sqlItem;
        }
        /// <summary>
        /// sourceID has ON DELETE CASCADE, so when foreign keys are enforced, deleting a
        /// SpreaderSources row also removes its calibration rows; SpreaderSources and Farms must
        /// therefore exist before this table. CalibrationDate, Method and Notes are the only
        /// columns here that allow NULL.
        /// </summary>
        public static string getSqlCreate()
        {
            return
                 "" +
                 "CREATE TABLE IF NOT EXISTS SpreaderCalibrationInfo (" +
                 "ID				Guid," +
                 "farmID			Guid Not Null," +
                 "sourceID		Guid Not Null," +
                 "SizeUnits		Text		Not Null Default 'tons'," +
                 "SizeValue		Real		Not Null Default '0'," +
                 "CalibrationRate	Real		Not Null Default '0'," +
                 "CalibrationDate	Text," +
                 "Method			Text," +
                 "Notes			Text," +
                 "CONSTRAINT pk_ID		PRIMARY KEY (ID)," +
                 "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)			REFERENCES Farms(ID)," +
                 "CONSTRAINT fk_sourceID	FOREIGN KEY (sourceID)			REFERENCES SpreaderSources(ID)	ON DELETE CASCADE)" +
                 ";";

        }
        /// <summary>
        /// Supplies no sort clause, so callers that append it leave row order to the database.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return
            "";
        }
        /// <summary>
        /// Only an exact SpreaderCalibrationInfo or List of them is recognised; any other type
        /// returns an empty string, and null throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string strReturn = "";
            Type t = obj.GetType();
            if (t.Equals(typeof(SnapPlus.BasicDAL.SpreaderCalibrationInfo)))
            {
                strReturn = getSqlInsert((SnapPlus.BasicDAL.SpreaderCalibrationInfo)obj);

            }
            else if (t.Equals(typeof(List<SnapPlus.BasicDAL.SpreaderCalibrationInfo>)))
            {
                strReturn = getSqlInsert((List<SnapPlus.BasicDAL.SpreaderCalibrationInfo>)obj);
            }
            return strReturn;
        }
        public static string getSqlInsert(List<SnapPlus.BasicDAL.SpreaderCalibrationInfo> dbObjs)
        {
            // Initial capacity only: 300 items start at 2048 characters and the builder still
            // grows well past that as statements are added.
            int capacity = 200;
            if (dbObjs.Count > 200) { capacity = 2048; }
            StringBuilder sbReturn = new StringBuilder("", capacity);
            foreach (SnapPlus.BasicDAL.SpreaderCalibrationInfo dbObj in dbObjs)
            {
                // Every item yields its own complete statement, so the result is one batch; an
                // empty list returns an empty string.
                sbReturn.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sbReturn.ToString();
        }
        public static string getSqlInsert(SnapPlus.BasicDAL.SpreaderCalibrationInfo dbObj)
        {
            string strReturn = "";
            // Validate runs before any field is read.
            dbObj.Validate();
            try
            {
                // OR REPLACE turns a duplicate ID into a replacement of the stored row rather than
                // a key error.
                strReturn = "INSERT OR REPLACE INTO SpreaderCalibrationInfo";
                strReturn = strReturn + " (ID,farmID,sourceID,SizeUnits,SizeValue,CalibrationRate,CalibrationDate,Method,Notes)";
                strReturn = strReturn + " VALUES (";

                // Guid.ToString gives the hyphenated 36-character form, written as quoted text
                // into the Guid-typed columns.
                strReturn = strReturn + " '" + dbObj.ID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.farmID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.sourceID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.SizeUnits.Replace("'", "''") + "'";
                // Real values go in unquoted as whatever text ToSQLiteRealString returns, so that
                // text must itself be a valid SQL numeric literal.
                strReturn = strReturn + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SizeValue);
                strReturn = strReturn + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                // Although the schema allows NULL here, these lines always write a quoted string;
                // Replace is called directly, so CalibrationDate, Method and Notes must be
                // non-null by this point or the call throws.
                strReturn = strReturn + ",'" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                strReturn = strReturn + ",'" + dbObj.Method.Replace("'", "''") + "'";
                strReturn = strReturn + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                strReturn = strReturn + ");";
            }
            catch { throw; }
            return strReturn;
        }
        /// <summary>
        /// The statement text is the same as the one-argument overload's; the list overload sends
        /// each item here with its IsDirty value.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.SpreaderCalibrationInfo dbObj, bool IsDirty)
        {
            string strReturn = "";
            dbObj.Validate();
            try
            {
                strReturn = "INSERT OR REPLACE INTO SpreaderCalibrationInfo";
                strReturn = strReturn + " (ID,farmID,sourceID,SizeUnits,SizeValue,CalibrationRate,CalibrationDate,Method,Notes)";
                strReturn = strReturn + " VALUES (";

                strReturn = strReturn + " '" + dbObj.ID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.farmID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.sourceID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.SizeUnits.Replace("'", "''") + "'";
                strReturn = strReturn + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SizeValue);
                strReturn = strReturn + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                strReturn = strReturn + ",'" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                strReturn = strReturn + ",'" + dbObj.Method.Replace("'", "''") + "'";
                strReturn = strReturn + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                strReturn = strReturn + ");";
            }
            catch { throw; }
            return strReturn;
        }
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.SpreaderCalibrationInfo)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.SpreaderCalibrationInfo dbObj, string WhereSql)
        {
            string strReturn = "";
            dbObj.Validate();
            // A null WhereSql throws. Blank text targets the object's ID; any text containing
            // 'where', in any case, is kept as is; otherwise 'WHERE ' is added in front.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // Example: sourceID='x' turns into ' WHERE sourceID='x';' and is appended after the
            // Notes assignment.
            WhereSql = " " + WhereSql + ";";
            try
            {
                strReturn = "UPDATE SpreaderCalibrationInfo SET ";
                // ID is not assigned, so an update leaves the row's key alone; every other column
                // is overwritten with the object's current values.
                strReturn = strReturn + " farmID='" + dbObj.farmID.ToString() + "'";
                strReturn = strReturn + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                strReturn = strReturn + ",SizeUnits='" + dbObj.SizeUnits.Replace("'", "''") + "'";
                strReturn = strReturn + ",SizeValue=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SizeValue);
                strReturn = strReturn + ",CalibrationRate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                strReturn = strReturn + ",CalibrationDate='" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                strReturn = strReturn + ",Method='" + dbObj.Method.Replace("'", "''") + "'";
                strReturn = strReturn + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                strReturn = strReturn + WhereSql;
            }
            catch { throw; }
            return strReturn;
        }
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.SpreaderCalibrationInfo)obj);
        }
        /// <summary>
        /// Same SET list as the WHERE form, always restricted to the object's ID; no matching row
        /// means no change.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.SpreaderCalibrationInfo dbObj)
        {
            string strReturn = "";
            dbObj.Validate();
            try
            {
                strReturn = "UPDATE SpreaderCalibrationInfo SET ";
                strReturn = strReturn + " farmID='" + dbObj.farmID.ToString() + "'";
                strReturn = strReturn + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                strReturn = strReturn + ",SizeUnits='" + dbObj.SizeUnits.Replace("'", "''") + "'";
                strReturn = strReturn + ",SizeValue=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SizeValue);
                strReturn = strReturn + ",CalibrationRate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                strReturn = strReturn + ",CalibrationDate='" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                strReturn = strReturn + ",Method='" + dbObj.Method.Replace("'", "''") + "'";
                strReturn = strReturn + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                strReturn = strReturn + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return strReturn;
        }
        /// <summary>
        /// Without a WHERE clause this clears the table for every farm.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM SpreaderCalibrationInfo";
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.SpreaderCalibrationInfo)obj);
        }
        /// <summary>
        /// Needs only ID and skips Validate, so it works on an object whose other fields are
        /// incomplete.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.SpreaderCalibrationInfo dbObj)
        {
            string strReturn = "";
            try
            {
                strReturn = "DELETE FROM SpreaderCalibrationInfo WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return strReturn;
        }
        #endregion
    }
}
