using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// Builds the SQL text for the SpreaderCalibration table and hands it out as delegates on a
    /// getSql item, so callers can create, insert, update and delete rows without knowing the
    /// column list.
    /// </summary>
    public class SpreaderCalibration
    {
        private getSql _sqlItem;

        public SpreaderCalibration()
        {
            // Each delegate is bound to a static method, so every instance produces the same SQL;
            // the instance only carries the getSql item.
            getSql tmpSql = new getSql();

            tmpSql.CommandText = CommandText;
            tmpSql.Create = new Func<string>(getSqlCreate);
            tmpSql.OrderBy = new Func<string>(getSqlOrderBy);
            tmpSql.DeleteAll = new Func<string>(getSqlDeleteAll);
            tmpSql.DeleteAllByID = new Func<object, string>(getSqlDeleteByID);
            tmpSql.Insert = new Func<object, string>(getSqlInsert);
            tmpSql.UpdateWhere = new Func<object, string, string>(getSqlUpdateWhere);
            tmpSql.UpdateByID = new Func<object, string>(getSqlUpdateByID);

            SqlItem = tmpSql;
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        // **************************************** Methods

        public static string CommandText { get { return "SELECT * FROM SpreaderCalibration"; } }

        /// <summary>
        /// SQL command to create the table.
        /// </summary>
        /// <returns></returns>
        public static string getSqlCreate()
        {
            // The tab characters only lay out the column list for reading; SQLite treats them as
            // whitespace.
            string SQL = "";

            SQL += "CREATE TABLE IF NOT EXISTS SpreaderCalibration (";
            SQL += "    ID\t\t\t\tGuid,";
            SQL += "farmID\t\t\tGuid Not Null,";
            SQL += "spreaderID\t\tGuid Not Null,";
            SQL += "spreaderName\tText,";
            // SQLite has no native Boolean or Guid type, so these declared types take numeric and
            // text affinity; the defaults match the ones the object's backing fields start with.
            SQL += "IsActive\t\tBoolean Not Null Default '1',";
            SQL += "CropYear\t\tInteger Not Null Default '0',";
            SQL += "StorageUnits\tText\t\tNot Null Default 'tons',";
            SQL += "StorageSize\t\tReal\t\tNot Null Default '0',";
            // The defaults of 'tons' for StorageUnits and 10 for CalibrationRate must stay in line
            // with the object's field defaults and with the fallbacks in the Mapper, or records
            // read back will differ from new ones.
            SQL += "CalibrationRate\tReal\t\tNot Null Default '10',";
            SQL += "CalibrationDate\tText,";
            SQL += "Notes\t\t\tText,";
            SQL += "CONSTRAINT pk_ID\t\tPRIMARY KEY (ID),";
            SQL += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\t\t\tREFERENCES Farms(ID),";
            // Deleting a row in SpreaderSources also deletes its calibrations, but only when
            // foreign keys are enabled on the SQLite connection; the Farms key has no cascade.
            SQL += "CONSTRAINT fk_spreaderID\tFOREIGN KEY (spreaderID)\tREFERENCES SpreaderSources(ID)\tON DELETE CASCADE)";
            SQL += ";";


            return SQL;
        }

        /// <summary>
        /// ORDER BY clause to use to sort the returned items.
        /// </summary>
        /// <returns></returns>
        public static string getSqlOrderBy()
        {
            string SQL = "";

            // The clause has no leading space, so the caller must add the separator when it joins
            // this to a SELECT.
            SQL += "ORDER BY spreaderName";


            return SQL;
        }
        
        /// <summary>
        /// Returns the SQL necessary to insert this object in the database.
        /// </summary>
        /// <param name="obj">The object to insert.</param>
        /// <returns></returns>
        public static String getSqlInsert(object obj)
        {
            string SQL = "";
            // GetType throws on a null obj. Any type other than a single record or a List of
            // records falls through and yields an empty string, not an error.
            Type type = obj.GetType();

            if (type.Equals(typeof(SnapPlus.BasicDAL.SpreaderCalibration)))
            {
                SQL = getSqlInsert(((SnapPlus.BasicDAL.SpreaderCalibration)obj));
            }
            else if (type.Equals(typeof(List<SnapPlus.BasicDAL.SpreaderCalibration>)))
            {
                SQL = getSqlInsert(((List<SnapPlus.BasicDAL.SpreaderCalibration>)obj));
            }

            return SQL;
        }
        
        /// <summary>
        /// Returns the SQL to insert the objects in the List in the database.
        /// </summary>
        /// <param name="dbObjs">The list of objects to insert.</param>
        /// <returns></returns>
        public static String getSqlInsert(List<SnapPlus.BasicDAL.SpreaderCalibration> dbObjs)
        {
            string SQL = "";

            // Every item in the list is written, dirty or not; the IsDirty value is passed along
            // but the called overload ignores it. An empty list yields an empty string.
            foreach (SnapPlus.BasicDAL.SpreaderCalibration dbObj in dbObjs)
                SQL += getSqlInsert(dbObj, dbObj.IsDirty);

            return SQL;
        }
        
        /// <summary>
        /// Returns a string to insert the given object in the database.
        /// </summary>
        /// <param name="dbObj">The object to insert.</param>
        /// <returns></returns>
        public static String getSqlInsert(SnapPlus.BasicDAL.SpreaderCalibration dbObj)
        {
            string SQL = "";

            // Validate runs first because it replaces null strings; the Replace calls below would
            // throw on null text fields.
            dbObj.Validate();

            try
            {
                // INSERT OR REPLACE turns an insert of an existing ID into a replacement of the
                // whole row, so this also serves as an upsert.
                SQL = "INSERT OR REPLACE INTO SpreaderCalibration";
                SQL = SQL + " (ID,farmID,spreaderID,spreaderName,IsActive,CropYear,StorageUnits,StorageSize,CalibrationRate,CalibrationDate,Notes)";
                SQL = SQL + " VALUES (";
                SQL = SQL + " '" + dbObj.ID.ToString() + "'";
                SQL = SQL + ",'" + dbObj.farmID.ToString() + "'";
                SQL = SQL + ",'" + dbObj.spreaderID.ToString() + "'";
                // Doubling single quotes keeps text inside the SQL literal, so a name like O'Neil
                // is written as 'O''Neil'.
                SQL = SQL + ",'" + dbObj.spreaderName.Replace("'", "''") + "'";
                // IsActive is stored as 1 or 0, not as the words True or False.
                SQL = SQL + "," + Convert.ToInt32(dbObj.IsActive).ToString() + "";
                SQL = SQL + "," + dbObj.CropYear.ToString() + "";
                SQL = SQL + ",'" + dbObj.StorageUnits.Replace("'", "''") + "'";
                // Reals go through SQLiteRealString instead of ToString, which keeps the number
                // format independent of the current culture, so 2,5 in a comma-decimal locale is
                // not split into two values.
                SQL = SQL + "," + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize) + "";
                SQL = SQL + "," + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate) + "";
                SQL = SQL + ",'" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                SQL = SQL + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                SQL += ");";
            }
            catch
            {
                throw;
            }

            return SQL;
        }

        /// <summary>
        /// Returns a string to insert the given object in the database.
        /// The object is inserted whatever the value of the IsDirty parameter.
        /// </summary>
        /// <param name="dbObj">The object to insert.</param>
        /// <param name="IsDirty">The dirty state of the object.</param>
        /// <returns></returns>
        public static String getSqlInsert(SnapPlus.BasicDAL.SpreaderCalibration dbObj, bool IsDirty)
        {
            string SQL = "";

            // The IsDirty argument is never read; this produces the same statement as the
            // single-argument overload.
            dbObj.Validate();

            try
            {
                SQL = "INSERT OR REPLACE INTO SpreaderCalibration";
                SQL = SQL + " (ID,farmID,spreaderID,spreaderName,IsActive,CropYear,StorageUnits,StorageSize,CalibrationRate,CalibrationDate,Notes)";
                SQL = SQL + " VALUES (";
                SQL = SQL + " '" + dbObj.ID.ToString() + "'";
                SQL = SQL + ",'" + dbObj.farmID.ToString() + "'";
                SQL = SQL + ",'" + dbObj.spreaderID.ToString() + "'";
                SQL = SQL + ",'" + dbObj.spreaderName.Replace("'", "''") + "'";
                SQL = SQL + "," + Convert.ToInt32(dbObj.IsActive).ToString() + "";
                SQL = SQL + "," + dbObj.CropYear.ToString() + "";
                SQL = SQL + ",'" + dbObj.StorageUnits.Replace("'", "''") + "'";
                SQL = SQL + "," + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize) + "";
                SQL = SQL + "," + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate) + "";
                SQL = SQL + ",'" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                SQL = SQL + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                SQL += ");";
            }
            catch
            {
                throw;
            }

            return SQL;
        }

        /// <summary>
        /// Returns the SQL to update the matching entry.
        /// </summary>
        /// <param name="obj">One of the items from the list of objects to be matched.</param>
        /// <param name="WhereSql">A string to match the item.</param>
        /// <returns></returns>
        public static String getSqlUpdateWhere(object obj, string WhereSql)
        {
            // The cast throws InvalidCastException if obj is not a SpreaderCalibration.
            return getSqlUpdateWhere((SnapPlus.BasicDAL.SpreaderCalibration)obj, WhereSql);
        }
        
        /// <summary>
        /// Returns a string to update the entries matching the WhereSql string with the given object.
        /// An empty WhereSql string matches the object's ID.
        /// </summary>
        /// <param name="dbObj">The object to update.</param>
        /// <param name="WhereSql">The value to match.</param>
        /// <returns></returns>
        public static String getSqlUpdateWhere(SnapPlus.BasicDAL.SpreaderCalibration dbObj, string WhereSql)
        {
            string SQL = "";

            dbObj.Validate();

            // WhereSql must not be null, since Trim is called on it.
            WhereSql = WhereSql.Trim();
            // An empty or blank condition falls back to matching this object's ID, so the update
            // never runs without a WHERE clause.
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;
            // A semicolon is always appended, so a caller's WhereSql ending in one, or the ID
            // fallback that already has one, ends with ";;". SQLite reads the extra semicolon as
            // an empty statement.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is not in the SET list, so the key of a matched row never changes.
                SQL = "UPDATE SpreaderCalibration SET ";
                SQL = SQL + " farmID='" + dbObj.farmID.ToString() + "'";
                SQL = SQL + ",spreaderID='" + dbObj.spreaderID.ToString() + "'";
                SQL = SQL + ",spreaderName='" + dbObj.spreaderName.Replace("'", "''") + "'";
                SQL = SQL + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString() + "";
                SQL = SQL + ",CropYear=" + dbObj.CropYear.ToString() + "";
                SQL = SQL + ",StorageUnits='" + dbObj.StorageUnits.Replace("'", "''") + "'";
                SQL = SQL + ",StorageSize=" + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize) + "";
                SQL = SQL + ",CalibrationRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate) + "";
                SQL = SQL + ",CalibrationDate='" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                SQL = SQL + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                SQL = SQL + WhereSql;
            }
            catch
            {
                throw;
            }

            return SQL;
        }

        /// <summary>
        /// Returns the SQL to update the matching entry.
        /// </summary>
        /// <param name="obj">One of the items from the list of objects to be matched.</param>
        /// <returns></returns>
        public static String getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.SpreaderCalibration)obj);
        }
        
        /// <summary>
        /// Returns a string to update the entry with the same ID as the given object.
        /// </summary>
        /// <param name="dbObj">The object to update.</param>
        /// <returns></returns>
        public static String getSqlUpdateByID(SnapPlus.BasicDAL.SpreaderCalibration dbObj)
        {
            string SQL = "";

            dbObj.Validate();

            try
            {
                SQL = "UPDATE SpreaderCalibration SET ";
                SQL = SQL + " farmID='" + dbObj.farmID.ToString() + "'";
                SQL = SQL + ",spreaderID='" + dbObj.spreaderID.ToString() + "'";
                SQL = SQL + ",spreaderName='" + dbObj.spreaderName.Replace("'", "''") + "'";
                SQL = SQL + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString() + "";
                SQL = SQL + ",CropYear=" + dbObj.CropYear.ToString() + "";
                SQL = SQL + ",StorageUnits='" + dbObj.StorageUnits.Replace("'", "''") + "'";
                SQL = SQL + ",StorageSize=" + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize) + "";
                SQL = SQL + ",CalibrationRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate) + "";
                SQL = SQL + ",CalibrationDate='" + dbObj.CalibrationDate.Replace("'", "''") + "'";
                SQL = SQL + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                // This always matches by the object's own ID; if no row has that ID, nothing is
                // updated and no error is raised.
                SQL = SQL + " WHERE (ID='" + dbObj.ID.ToString() + "')";
                SQL += ";";
            }
            catch
            {
                throw;
            }

            return SQL;
        }

        /// <summary>
        /// SQL to delete all rows in the table.
        /// </summary>
        /// <returns></returns>
        public static string getSqlDeleteAll()
        {
            // With no WHERE clause, every calibration for every farm is removed.
            string SQL = "DELETE FROM SpreaderCalibration";


            return SQL;
        }

        /// <summary>
        /// Deletes the entry that matches the given object.
        /// </summary>
        /// <param name="obj">An object with the same Primary Key (ID) as the item to delete.</param>
        /// <returns></returns>
        public static String getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.SpreaderCalibration)obj);
        }

        /// <summary>
        /// Deletes the entry in the database with a matching ID as the given object.
        /// </summary>
        /// <param name="dbObj">An object with the same ID as the item to delete.</param>
        /// <returns></returns>
        public static String getSqlDeleteByID(SnapPlus.BasicDAL.SpreaderCalibration dbObj)
        {
            string SQL = "";

            try
            {
                // Only the ID is read, so the object needs no other valid fields and Validate is
                // not called.
                SQL = "DELETE FROM SpreaderCalibration WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return SQL;
        }

    }

}
