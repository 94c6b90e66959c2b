/*
 * Builds SQLite statement strings for the SpreaderSources table, where each row holds a spreader's
 * storage, yearly load and calibration figures for one farm and crop year. The constructor
 * collects the static generators into a getSql object exposed as SqlItem, through which shared
 * data-access code fetches this table's create, select, order, insert, update and delete text.
 * Insert and update call the entity's Validate, then write each column by its type: Guids and text
 * as single-quoted literals with quotes doubled, IsActive as 1 or 0, CropYear as a bare integer
 * and Real columns through SQLiteRealString.ToSQLiteRealString. Rows in SpreaderCalibrationInfo
 * point back to this table by ID.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace SnapPlus.BasicDAL.SQL
{
    public class SpreaderSources
    {
        #region "Properties"
        /// <summary>
        /// Backing store for SqlItem; the constructor fills it, and the public setter lets callers
        /// swap in another bundle.
        /// </summary>
        private getSql _sqlItem;
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        /// <summary>
        /// Static, so every instance shares the same unfiltered SELECT; sorting comes from
        /// getSqlOrderBy.
        /// </summary>
        public static string CommandText
        {
            get
            {
                return "SELECT * FROM SpreaderSources";
            }
        }
        #endregion
        #region "Methods"
        public SpreaderSources()
        {
            // The local has the same name as the field; the field gets the finished bundle only
            // through the SqlItem assignment at the end.
            getSql _sqlItem = new getSql();
            _sqlItem.CommandText = CommandText;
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
        /// spreaderID cascades on delete, so when foreign keys are enforced, removing a
        /// SpreaderNames row removes its sources, and through the calibration table's own cascade,
        /// their calibrations too. Every column except ID is NOT NULL with a default, e.g. IsActive
        /// defaults to 1 and text columns to an empty string.
        /// </summary>
        public static string getSqlCreate()
        {
            return
                 "" +
                 "CREATE TABLE IF NOT EXISTS SpreaderSources (" +
                 "    ID				Guid," +
                 "farmID			Guid Not Null," +
                 "spreaderID		Guid Not Null," +
                 "spreaderName	Text Not Null Default ''," +
                 "IsActive        Boolean 	Not Null Default '1'," +
                 "CropYear		Integer 	Not Null Default '0'," +
                 "StorageUnits	Text		Not Null Default 'tons'," +
                 "StorageSize		Real		Not Null Default '0'," +
                 "LoadsPerYear	Real		Not Null Default '0'," +
                 "TotalPerYear	Real		Not Null Default '0'," +
                 "CalibrationRate	Real		Not Null Default '0'," +
                 "CalibrationDate		Text Not Null Default ''," +
                 "CalibrationMethod	Text Not Null Default ''," +
                 "Notes				Text Not Null Default ''," +
                 "CONSTRAINT pk_ID		PRIMARY KEY (ID)," +
                 "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)			REFERENCES Farms(ID)," +
                 "CONSTRAINT fk_spreaderID	FOREIGN KEY (spreaderID)	REFERENCES SpreaderNames(ID)	ON DELETE CASCADE)" +
                 ";";

        }
        /// <summary>
        /// Sorts by CropYear only, so rows sharing a year come back in no defined order. There is
        /// no leading space, so the caller must add one.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return

            "" +
            "ORDER BY CropYear";

        }
        /// <summary>
        /// Matches only an exact SpreaderSources or List of them; anything else returns an empty
        /// string, and null throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string strReturn = "";
            Type t = obj.GetType();
            if (t.Equals(typeof(SnapPlus.BasicDAL.SpreaderSources)))
            {
                strReturn = getSqlInsert((SnapPlus.BasicDAL.SpreaderSources)obj);

            }
            else if (t.Equals(typeof(List<SnapPlus.BasicDAL.SpreaderSources>)))
            {
                strReturn = getSqlInsert((List<SnapPlus.BasicDAL.SpreaderSources>)obj);
            }
            return strReturn;
        }
        public static string getSqlInsert(List<SnapPlus.BasicDAL.SpreaderSources> dbObjs)
        {
            // Size hint only: up to 200 items start at 200 characters and more items start at
            // 2048; the builder grows beyond either as needed.
            int capacity = 200;
            if (dbObjs.Count > 200) { capacity = 2048; }
            StringBuilder sbReturn = new StringBuilder("", capacity);
            foreach (SnapPlus.BasicDAL.SpreaderSources dbObj in dbObjs)
            {
                // Each statement ends in ';' and they are joined with nothing between them, giving
                // one multi-statement batch; an empty list yields an empty string.
                sbReturn.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sbReturn.ToString();
        }
        public static string getSqlInsert(SnapPlus.BasicDAL.SpreaderSources dbObj)
        {
            string strReturn = "";
            // Validate runs before any field is read.
            dbObj.Validate();
            try
            {
                // OR REPLACE means an existing row with this ID is replaced, which makes repeated
                // saves of one object an upsert.
                strReturn = "INSERT OR REPLACE INTO SpreaderSources";
                strReturn = strReturn + " (ID,farmID,spreaderID,spreaderName,IsActive,CropYear,StorageUnits,StorageSize,LoadsPerYear,TotalPerYear,CalibrationRate,CalibrationDate,CalibrationMethod,Notes)";
                strReturn = strReturn + " VALUES (";

                strReturn = strReturn + " '" + dbObj.ID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.farmID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.spreaderID.ToString() + "'";
                // Quotes are doubled so text stays within its literal, e.g. Bob's becomes
                // 'Bob''s'. Each text property, including the free-form Notes, must be non-null,
                // because Replace is called on it directly.
                strReturn = strReturn + ",'" + dbObj.spreaderName.Replace("'", "''") + "'";
                // Convert.ToInt32 turns true into 1 and false into 0, written without quotes to
                // match the Boolean column.
                strReturn = strReturn + "," + System.Convert.ToInt32(dbObj.IsActive).ToString() + "";
                // CropYear is written as a bare integer, e.g. a value of 7 adds ,7 to the VALUES
                // list.
                strReturn = strReturn + "," + dbObj.CropYear.ToString() + "";
                strReturn = strReturn + ",'" + dbObj.StorageUnits.Replace("'", "''") + "'";
                // The four Real columns use ToSQLiteRealString and are not quoted, so its output
                // has to be a plain SQL number.
                strReturn = strReturn + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                strReturn = strReturn + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                strReturn = strReturn + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                strReturn = strReturn + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                strReturn = strReturn + ",'" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                strReturn = strReturn + ",'" + dbObj.CalibrationMethod.Replace("'", "''") + "'";
                strReturn = strReturn + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                strReturn = strReturn + ");";
            }
            catch { throw; }
            return strReturn;
        }
        /// <summary>
        /// Produces the same text as the one-argument overload; the list overload calls this form
        /// with each item's IsDirty value.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.SpreaderSources dbObj, bool IsDirty)
        {
            string strReturn = "";
            dbObj.Validate();
            try
            {
                strReturn = "INSERT OR REPLACE INTO SpreaderSources";
                strReturn = strReturn + " (ID,farmID,spreaderID,spreaderName,IsActive,CropYear,StorageUnits,StorageSize,LoadsPerYear,TotalPerYear,CalibrationRate,CalibrationDate,CalibrationMethod,Notes)";
                strReturn = strReturn + " VALUES (";

                strReturn = strReturn + " '" + dbObj.ID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.farmID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.spreaderID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.spreaderName.Replace("'", "''") + "'";
                strReturn = strReturn + "," + System.Convert.ToInt32(dbObj.IsActive).ToString() + "";
                strReturn = strReturn + "," + dbObj.CropYear.ToString() + "";
                strReturn = strReturn + ",'" + dbObj.StorageUnits.Replace("'", "''") + "'";
                strReturn = strReturn + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                strReturn = strReturn + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                strReturn = strReturn + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                strReturn = strReturn + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                strReturn = strReturn + ",'" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                strReturn = strReturn + ",'" + dbObj.CalibrationMethod.Replace("'", "''") + "'";
                strReturn = strReturn + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                strReturn = strReturn + ");";
            }
            catch { throw; }
            return strReturn;
        }
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.SpreaderSources)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.SpreaderSources dbObj, string WhereSql)
        {
            string strReturn = "";
            dbObj.Validate();
            // A null WhereSql throws. Blank text becomes a match on the object's ID; text
            // containing 'where' in any case is left alone; anything else is prefixed with 'WHERE
            // '.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // Example: CropYear=7 becomes ' WHERE CropYear=7;', so the same values can be written
            // to every row that matches the condition.
            WhereSql = " " + WhereSql + ";";
            try
            {
                // The SET list covers every column except ID, so the key is never rewritten.
                strReturn = "UPDATE SpreaderSources SET ";
                strReturn = strReturn + " farmID='" + dbObj.farmID.ToString() + "'";
                strReturn = strReturn + ",spreaderID='" + dbObj.spreaderID.ToString() + "'";
                strReturn = strReturn + ",spreaderName='" + dbObj.spreaderName.Replace("'", "''") + "'";
                // Same 1 or 0 encoding of IsActive as in the insert, so the values stay consistent
                // between insert and update.
                strReturn = strReturn + ",IsActive=" + System.Convert.ToInt32(dbObj.IsActive).ToString() + "";
                strReturn = strReturn + ",CropYear=" + dbObj.CropYear.ToString() + "";
                strReturn = strReturn + ",StorageUnits='" + dbObj.StorageUnits.Replace("'", "''") + "'";
                strReturn = strReturn + ",StorageSize=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                strReturn = strReturn + ",LoadsPerYear=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                strReturn = strReturn + ",TotalPerYear=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                strReturn = strReturn + ",CalibrationRate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                strReturn = strReturn + ",CalibrationDate='" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                strReturn = strReturn + ",CalibrationMethod='" + dbObj.CalibrationMethod.Replace("'", "''") + "'";
                strReturn = strReturn + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                strReturn = strReturn + WhereSql;
            }
            catch { throw; }
            return strReturn;
        }
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.SpreaderSources)obj);
        }
        /// <summary>
        /// Writes the same columns as the WHERE form but always targets the object's own ID; if no
        /// row has that ID, nothing changes.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.SpreaderSources dbObj)
        {
            string strReturn = "";
            dbObj.Validate();
            try
            {
                strReturn = "UPDATE SpreaderSources SET ";
                strReturn = strReturn + " farmID='" + dbObj.farmID.ToString() + "'";
                strReturn = strReturn + ",spreaderID='" + dbObj.spreaderID.ToString() + "'";
                strReturn = strReturn + ",spreaderName='" + dbObj.spreaderName.Replace("'", "''") + "'";
                strReturn = strReturn + ",IsActive=" + System.Convert.ToInt32(dbObj.IsActive).ToString() + "";
                strReturn = strReturn + ",CropYear=" + dbObj.CropYear.ToString() + "";
                strReturn = strReturn + ",StorageUnits='" + dbObj.StorageUnits.Replace("'", "''") + "'";
                strReturn = strReturn + ",StorageSize=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                strReturn = strReturn + ",LoadsPerYear=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                strReturn = strReturn + ",TotalPerYear=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                strReturn = strReturn + ",CalibrationRate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                strReturn = strReturn + ",CalibrationDate='" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                strReturn = strReturn + ",CalibrationMethod='" + dbObj.CalibrationMethod.Replace("'", "''") + "'";
                strReturn = strReturn + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                strReturn = strReturn + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return strReturn;
        }
        /// <summary>
        /// No WHERE clause: every farm's sources are removed, and when foreign keys are enforced,
        /// the cascade also removes their calibration rows.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM SpreaderSources";
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.SpreaderSources)obj);
        }
        /// <summary>
        /// Reads only ID and skips Validate; when cascades are enforced, deleting a source also
        /// deletes its SpreaderCalibrationInfo rows.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.SpreaderSources dbObj)
        {
            string strReturn = "";
            try
            {
                strReturn = "DELETE FROM SpreaderSources WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return strReturn;
        }
        #endregion
    }
}
