/*
 * Builds the SQLite statement text for SpreaderCalibrationInfo, where each row records a
 * calibration for one spreader source: size, units, rate, date, method and notes. The constructor
 * puts the static builders into a getSql object, which it exposes through SqlItem. Nothing else is
 * shared between calls. Every insert or update first calls Validate and then writes values inline:
 * GUIDs as quoted strings, text in quotes with embedded quotes doubled, and reals unquoted through
 * SQLiteRealString. Rows depend on both a farm and a spreader source, and removing the source can
 * take its calibration rows with it.
 */
using DejaVu;
using DejaVu.Collections.Generic;
using SnapPlus.SQL;
using System;
using System.Text;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// The plain name SpreaderCalibrationInfo here means this builder, so the data type is always
    /// written as SnapPlus.DejaDAL.SpreaderCalibrationInfo.
    /// </summary>
    public class SpreaderCalibrationInfo
    {
        private getSql _sqlItem;
        /// <summary>
        /// Each static method converts to the getSql member it is assigned to. Where the name is
        /// overloaded, the overload that matches that member's delegate type is the one bound.
        /// </summary>
        public SpreaderCalibrationInfo()
        {
            getSql SelectSql = new getSql();
            SelectSql.CommandText = CommandText;
            SelectSql.Create = getSqlCreate;
            SelectSql.OrderBy = getSqlOrderBy;
            SelectSql.DeleteAll = getSqlDeleteAll;
            SelectSql.DeleteAllByID = getSqlDeleteByID;
            SelectSql.Insert = getSqlInsert;
            SelectSql.UpdateWhere = getSqlUpdateWhere;
            SelectSql.UpdateByID = getSqlUpdateByID;

            SqlItem = SelectSql;
        }
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        public static string CommandText
        {
            get { return "SELECT * FROM SpreaderCalibrationInfo"; }
        }
        /// <summary>
        /// Because of ON DELETE CASCADE on sourceID, deleting a SpreaderSources row also deletes
        /// its calibration rows, but only when SQLite foreign-key enforcement is on.
        /// CalibrationDate, Method and Notes have no NOT NULL and no default, unlike the other
        /// columns.
        /// </summary>
        public static string getSqlCreate()
        {
            string Sql = "";
            Sql += "CREATE TABLE IF NOT EXISTS SpreaderCalibrationInfo (";
            Sql += "ID\t\t\t\tGuid,";
            Sql += "farmID\t\t\tGuid Not Null,";
            Sql += "sourceID\t\tGuid Not Null,";
            Sql += "SizeUnits\t\tText\t\tNot Null Default 'tons',";
            Sql += "SizeValue\t\tReal\t\tNot Null Default '0',";
            Sql += "CalibrationRate\tReal\t\tNot Null Default '0',";
            Sql += "CalibrationDate\tText,";
            Sql += "Method\t\t\tText,";
            Sql += "Notes\t\t\tText,";
            Sql += "CONSTRAINT pk_ID\t\tPRIMARY KEY (ID),";
            Sql += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\t\t\tREFERENCES Farms(ID),";
            Sql += "CONSTRAINT fk_sourceID\tFOREIGN KEY (sourceID)\t\t\tREFERENCES SpreaderSources(ID)\tON DELETE CASCADE)";
            Sql += ";";
            return Sql;
        }
        /// <summary>
        /// Returns no ordering text, so rows come back in whatever order SQLite gives.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return "";
        }
        /// <summary>
        /// Chooses the overload by exact runtime type. A single object and an UndoRedoList of them
        /// are the only matches; anything else, subclasses included, gives an empty string, and
        /// null throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string Sql = "";
            Type type = obj.GetType();

            if (type.Equals(typeof(SnapPlus.DejaDAL.SpreaderCalibrationInfo)))
            {
                Sql = getSqlInsert((SnapPlus.DejaDAL.SpreaderCalibrationInfo)obj);
            }
            else if (type.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.SpreaderCalibrationInfo>)))
            {
                Sql = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.SpreaderCalibrationInfo>)obj);
            }

            return Sql;
        }
        /// <summary>
        /// Joins the statements for dirty rows into one script, with each statement ending in ';'.
        /// Clean rows contribute an empty string, so an empty or all-clean list returns an empty
        /// string. The capacity is only a starting size.
        /// </summary>
        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.SpreaderCalibrationInfo> dbObjs)
        {
            int sbCap = 200;
            if (dbObjs.Count > 200) sbCap = 2048;
            StringBuilder sbSQL = new StringBuilder("", sbCap);
            foreach (SnapPlus.DejaDAL.SpreaderCalibrationInfo dbObj in dbObjs)
            {
                sbSQL.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sbSQL.ToString();
        }
        /// <summary>
        /// The nine values must stay in the same order as the nine listed columns. INSERT OR
        /// REPLACE overwrites any existing row with the same ID, so this works for new and changed
        /// rows alike.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.SpreaderCalibrationInfo dbObj)
        {
            string Sql = "";

            dbObj.Validate();

            try
            {
                Sql = "INSERT OR REPLACE INTO SpreaderCalibrationInfo";

                Sql += " (ID,farmID,sourceID,SizeUnits,SizeValue,CalibrationRate,CalibrationDate,Method,Notes)";
                Sql += " VALUES (";

                Sql += " '" + dbObj.ID.ToString() + "'";
                Sql += ",'" + dbObj.farmID.ToString() + "'";
                Sql += ",'" + dbObj.sourceID.ToString() + "'";
                Sql += ",'" + dbObj.SizeUnits.Replace("'", "''") + "'";
                // Real values are written unquoted, and their text comes entirely from
                // SQLiteRealString.
                Sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SizeValue);
                Sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                // The table allows NULL in these three columns, but this builder always writes a
                // quoted string for them; a null property throws NullReferenceException instead of
                // storing NULL.
                Sql += ",'" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                Sql += ",'" + dbObj.Method.Replace("'", "''") + "'";
                Sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                Sql += ");";
            }
            catch
            {
                throw;
            }

            return Sql;
        }
        /// <summary>
        /// Checks the object's own IsDirty and returns an empty string when it is false. Validate
        /// is still called on clean objects.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.SpreaderCalibrationInfo dbObj, bool IsDirty)
        {
            string Sql = "";

            dbObj.Validate();

            try
            {
                if (dbObj.IsDirty)
                {
                    Sql = "INSERT OR REPLACE INTO SpreaderCalibrationInfo";

                    Sql += " (ID,farmID,sourceID,SizeUnits,SizeValue,CalibrationRate,CalibrationDate,Method,Notes)";
                    Sql += " VALUES (";

                    Sql += " '" + dbObj.ID.ToString() + "'";
                    Sql += ",'" + dbObj.farmID.ToString() + "'";
                    Sql += ",'" + dbObj.sourceID.ToString() + "'";
                    Sql += ",'" + dbObj.SizeUnits.Replace("'", "''") + "'";
                    Sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SizeValue);
                    Sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                    Sql += ",'" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                    Sql += ",'" + dbObj.Method.Replace("'", "''") + "'";
                    Sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                    Sql += ");";
                }
            }
            catch
            {
                throw;
            }

            return Sql;
        }

        /// <summary>
        /// Casts without checking the type, so any other argument throws InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.SpreaderCalibrationInfo)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.SpreaderCalibrationInfo dbObj, string WhereSql)
        {
            string Sql = "";

            dbObj.Validate();

            // Check WHERE clause:
            WhereSql = WhereSql.Trim();
            // Blank text matches this object's ID. Text that contains "where" in any case,
            // anywhere, is used as given. Example: "WHERE farmID='f1'" is kept and becomes " WHERE
            // farmID='f1';", while "farmID='f1'" gets the keyword put in front first.
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // The leading space separates the clause from the Notes value.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is never in the SET list, so these updates never change a row's key.
                Sql = "UPDATE SpreaderCalibrationInfo SET ";

                Sql += " farmID='" + dbObj.farmID.ToString() + "'";
                Sql += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                Sql += ",SizeUnits='" + dbObj.SizeUnits.Replace("'", "''") + "'";
                Sql += ",SizeValue=" + SQLiteRealString.ToSQLiteRealString(dbObj.SizeValue);
                Sql += ",CalibrationRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                Sql += ",CalibrationDate='" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                Sql += ",Method='" + dbObj.Method.Replace("'", "''") + "'";
                Sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";

                Sql += WhereSql;
            }
            catch
            {
                throw;
            }

            return Sql;
        }
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.SpreaderCalibrationInfo)obj);
        }
        /// <summary>
        /// Matches on ID only. If no row has that ID, the update changes nothing and does not
        /// insert.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.SpreaderCalibrationInfo dbObj)
        {
            string Sql = "";

            dbObj.Validate();

            try
            {
                Sql = "UPDATE SpreaderCalibrationInfo SET ";

                Sql += " farmID='" + dbObj.farmID.ToString() + "'";
                Sql += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                Sql += ",SizeUnits='" + dbObj.SizeUnits.Replace("'", "''") + "'";
                Sql += ",SizeValue=" + SQLiteRealString.ToSQLiteRealString(dbObj.SizeValue);
                Sql += ",CalibrationRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                Sql += ",CalibrationDate='" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                Sql += ",Method='" + dbObj.Method.Replace("'", "''") + "'";
                Sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";

                Sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return Sql;
        }
        /// <summary>
        /// Without a WHERE this clears the whole table, and the statement carries no semicolon.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM SpreaderCalibrationInfo";
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.SpreaderCalibrationInfo)obj);
        }
        /// <summary>
        /// Skips Validate and reads only ID, so an object that would fail validation can still be
        /// deleted.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.SpreaderCalibrationInfo dbObj)
        {
            string Sql = "";

            try
            {
                Sql = "DELETE FROM SpreaderCalibrationInfo WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return Sql;
        }
    }
}
