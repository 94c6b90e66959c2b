/*
 * Builds the SQLite statement text for SpreaderSources, where each row ties a named spreader to a
 * farm and crop year with storage, load and calibration figures. The constructor puts the static
 * builders into a getSql object, which it exposes through SqlItem. The builders share no state.
 * Inserts and updates call Validate first and then write every value inline: GUIDs quoted, text
 * quoted with embedded quotes doubled, IsActive as 0 or 1, CropYear as a bare integer, and reals
 * through SQLiteRealString. SpreaderCalibrationInfo rows point at this table, so removing a row
 * here can cascade to them.
 */
using DejaVu;
using DejaVu.Collections.Generic;
using SnapPlus.SQL;
using System;
using System.Text;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// The plain name SpreaderSources means this builder inside the namespace, which is why the
    /// data type is always spelled SnapPlus.DejaDAL.SpreaderSources.
    /// </summary>
    public class SpreaderSources
    {
        private getSql _sqlItem;
        /// <summary>
        /// DeleteAllByID is given getSqlDeleteByID, so through SqlItem it produces a single-row
        /// delete by the object's ID.
        /// </summary>
        public SpreaderSources()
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
        /// <summary>
        /// Carries no ORDER BY; the CropYear ordering comes separately from getSqlOrderBy.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM SpreaderSources"; }
        }
        /// <summary>
        /// IF NOT EXISTS leaves an existing table untouched, so a changed column list here does not
        /// change a table that is already there. spreaderID cascades from SpreaderNames, and
        /// SpreaderCalibrationInfo cascades from this table. With SQLite foreign-key enforcement
        /// on, deleting a spreader name removes its sources and then their calibrations. Every
        /// column except ID is NOT NULL and has a default.
        /// </summary>
        public static string getSqlCreate()
        {
            string Sql = "";
            Sql += "CREATE TABLE IF NOT EXISTS SpreaderSources (";
            Sql += "    ID\t\t\t\tGuid,";
            Sql += "farmID\t\t\tGuid Not Null,";
            Sql += "spreaderID\t\tGuid Not Null,";
            Sql += "spreaderName\tText Not Null Default '',";
            Sql += "IsActive        Boolean \tNot Null Default '1',";
            Sql += "CropYear\t\tInteger \tNot Null Default '0',";
            Sql += "StorageUnits\tText\t\tNot Null Default 'tons',";
            Sql += "StorageSize\t\tReal\t\tNot Null Default '0',";
            Sql += "LoadsPerYear\tReal\t\tNot Null Default '0',";
            Sql += "TotalPerYear\tReal\t\tNot Null Default '0',";
            Sql += "CalibrationRate\tReal\t\tNot Null Default '0',";
            Sql += "CalibrationDate\t\tText Not Null Default '',";
            Sql += "CalibrationMethod\tText Not Null Default '',";
            Sql += "Notes\t\t\t\tText Not Null Default '',";
            Sql += "CONSTRAINT pk_ID\t\tPRIMARY KEY (ID),";
            Sql += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\t\t\tREFERENCES Farms(ID),";
            Sql += "CONSTRAINT fk_spreaderID\tFOREIGN KEY (spreaderID)\tREFERENCES SpreaderNames(ID)\tON DELETE CASCADE)";
            Sql += ";";
            return Sql;
        }
        /// <summary>
        /// Sorts ascending by CropYear. Rows with the same year come back in no fixed order.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string SQLString = "";
            SQLString += "ORDER BY CropYear";
            return SQLString;
        }
        /// <summary>
        /// Chooses the overload by exact runtime type. Only a SpreaderSources object or an
        /// UndoRedoList of them produces SQL; other types, subclasses included, give an empty
        /// string, and a null argument throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string Sql = "";
            Type type = obj.GetType();

            if (type.Equals(typeof(SnapPlus.DejaDAL.SpreaderSources)))
            {
                Sql = getSqlInsert((SnapPlus.DejaDAL.SpreaderSources)obj);
            }
            else if (type.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.SpreaderSources>)))
            {
                Sql = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.SpreaderSources>)obj);
            }

            return Sql;
        }
        /// <summary>
        /// Joins the statements for dirty rows, each ending in ';', into one script. Clean rows add
        /// an empty string, so an empty or all-clean list returns an empty string. The capacity is
        /// only a starting size.
        /// </summary>
        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.SpreaderSources> dbObjs)
        {
            int sbCap = 200;
            if (dbObjs.Count > 200) sbCap = 2048;
            StringBuilder sbSQL = new StringBuilder("", sbCap);
            foreach (SnapPlus.DejaDAL.SpreaderSources dbObj in dbObjs)
            {
                sbSQL.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sbSQL.ToString();
        }
        /// <summary>
        /// Fourteen columns are listed, and the values below must follow in exactly that order. A
        /// row that already has this ID is replaced in full, because of INSERT OR REPLACE.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.SpreaderSources dbObj)
        {
            string Sql = "";

            dbObj.Validate();

            try
            {
                Sql = "INSERT OR REPLACE INTO SpreaderSources";

                Sql += " (ID,farmID,spreaderID,spreaderName,IsActive,CropYear,StorageUnits,StorageSize,LoadsPerYear,TotalPerYear,CalibrationRate,CalibrationDate,CalibrationMethod,Notes)";
                Sql += " VALUES (";

                Sql += " '" + dbObj.ID.ToString() + "'";
                Sql += ",'" + dbObj.farmID.ToString() + "'";
                Sql += ",'" + dbObj.spreaderID.ToString() + "'";
                Sql += ",'" + dbObj.spreaderName.Replace("'", "''") + "'";
                // Convert.ToInt32 on a bool gives 1 for true and 0 for false, the same form as the
                // column's '1' default.
                Sql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                // CropYear is written as a bare integer without quotes, for example 2023 becomes
                // ,2023.
                Sql += "," + dbObj.CropYear.ToString();
                Sql += ",'" + dbObj.StorageUnits.Replace("'", "''") + "'";
                // These four reals go in unquoted. Their text form is decided by SQLiteRealString.
                Sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                Sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                Sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                Sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                // Any of these quoted text fields throws NullReferenceException if the property is
                // null, before any SQL is returned.
                Sql += ",'" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                Sql += ",'" + dbObj.CalibrationMethod.Replace("'", "''") + "'";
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
        /// Returns the full statement only when the object's own IsDirty is true; otherwise it
        /// returns an empty string. Validate runs either way.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.SpreaderSources dbObj, bool IsDirty)
        {
            string Sql = "";

            dbObj.Validate();

            try
            {
                if (dbObj.IsDirty)
                {
                    Sql = "INSERT OR REPLACE INTO SpreaderSources";

                    Sql += " (ID,farmID,spreaderID,spreaderName,IsActive,CropYear,StorageUnits,StorageSize,LoadsPerYear,TotalPerYear,CalibrationRate,CalibrationDate,CalibrationMethod,Notes)";
                    Sql += " VALUES (";

                    Sql += " '" + dbObj.ID.ToString() + "'";
                    Sql += ",'" + dbObj.farmID.ToString() + "'";
                    Sql += ",'" + dbObj.spreaderID.ToString() + "'";
                    Sql += ",'" + dbObj.spreaderName.Replace("'", "''") + "'";
                    Sql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                    Sql += "," + dbObj.CropYear.ToString();
                    Sql += ",'" + dbObj.StorageUnits.Replace("'", "''") + "'";
                    Sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                    Sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                    Sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                    Sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                    Sql += ",'" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                    Sql += ",'" + dbObj.CalibrationMethod.Replace("'", "''") + "'";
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
        /// Casts directly, so an argument of another type throws InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.SpreaderSources)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.SpreaderSources dbObj, string WhereSql)
        {
            string Sql = "";

            dbObj.Validate();

            // Check WHERE clause:
            WhereSql = WhereSql.Trim();
            // Blank input matches this object's ID. Input that mentions "where" in any case is
            // used as given. Otherwise WHERE is put in front: "CropYear=2023" ends up as " WHERE
            // CropYear=2023;".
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
            // The leading space separates the clause from the Notes value before it.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // Sets all thirteen non-key columns. ID is not in the list, so no update built
                // here changes a row's key.
                Sql = "UPDATE SpreaderSources SET ";

                Sql += " farmID='" + dbObj.farmID.ToString() + "'";
                Sql += ",spreaderID='" + dbObj.spreaderID.ToString() + "'";
                Sql += ",spreaderName='" + dbObj.spreaderName.Replace("'", "''") + "'";
                // Booleans are written as 0 or 1 here too, so inserts and updates store IsActive
                // in the same form.
                Sql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                Sql += ",CropYear=" + dbObj.CropYear.ToString();
                Sql += ",StorageUnits='" + dbObj.StorageUnits.Replace("'", "''") + "'";
                Sql += ",StorageSize=" + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                Sql += ",LoadsPerYear=" + SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                Sql += ",TotalPerYear=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                Sql += ",CalibrationRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                Sql += ",CalibrationDate='" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                Sql += ",CalibrationMethod='" + dbObj.CalibrationMethod.Replace("'", "''") + "'";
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
            return getSqlUpdateByID((SnapPlus.DejaDAL.SpreaderSources)obj);
        }
        /// <summary>
        /// Matches only the row with this object's ID. If no row has that ID, nothing is inserted.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.SpreaderSources dbObj)
        {
            string Sql = "";

            dbObj.Validate();

            try
            {
                Sql = "UPDATE SpreaderSources SET ";

                Sql += " farmID='" + dbObj.farmID.ToString() + "'";
                Sql += ",spreaderID='" + dbObj.spreaderID.ToString() + "'";
                Sql += ",spreaderName='" + dbObj.spreaderName.Replace("'", "''") + "'";
                Sql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                Sql += ",CropYear=" + dbObj.CropYear.ToString();
                Sql += ",StorageUnits='" + dbObj.StorageUnits.Replace("'", "''") + "'";
                Sql += ",StorageSize=" + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                Sql += ",LoadsPerYear=" + SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                Sql += ",TotalPerYear=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                Sql += ",CalibrationRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
                Sql += ",CalibrationDate='" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                Sql += ",CalibrationMethod='" + dbObj.CalibrationMethod.Replace("'", "''") + "'";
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
        /// Has no WHERE and so empties the table. With foreign-key enforcement on, the cascade also
        /// removes every SpreaderCalibrationInfo row that points at a deleted source.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM SpreaderSources";
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.SpreaderSources)obj);
        }
        /// <summary>
        /// Does not call Validate, so only the ID has to be readable. With enforcement on, the
        /// cascade also deletes this source's calibration rows.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.SpreaderSources dbObj)
        {
            string Sql = "";

            try
            {
                Sql = "DELETE FROM SpreaderSources WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return Sql;
        }
    }
}
