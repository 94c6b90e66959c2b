/*
 * Builds SQLite statement strings for the NutrientApps table: its schema, a base SELECT, a sort
 * clause, upserts, updates and deletes, all from the fields of a SnapPlus.BasicDAL.NutrientApps
 * record. The static builders do the work, and the constructor only wraps them in a getSql bundle
 * so a caller can reach this table's SQL through one object. Every write builder except the
 * deletes calls Validate on the record before reading its fields. Values are written straight into
 * the text: GUIDs and strings in single quotes with embedded quotes doubled, booleans as 1 or 0,
 * and reals through SQLiteRealString. Nothing here opens a connection or runs a statement.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Collections.Generic;

namespace SnapPlus.BasicDAL.SQL
{
    public class NutrientApps
    {
        #region Internal Properties and Methods
        /// <summary>
        /// Holds the delegates set in the constructor; replaced as a whole through SqlItem.
        /// </summary>
        private getSql _sqlItem;
        #endregion
        #region Public Properties
        /// <summary>
        /// Fills the bundle with method groups, so each getSql member calls the matching static
        /// builder below; CommandText is copied as the string it returns at construction.
        /// </summary>
        public NutrientApps()
        {
            _sqlItem = new getSql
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
        }
        /// <summary>
        /// The setter swaps the whole bundle, so any member left unset in a new bundle is no longer
        /// tied to this table's builders.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        /// <summary>
        /// Base query with no WHERE or ORDER BY; a caller can append getSqlOrderBy's clause after a
        /// space.
        /// </summary>
        public static string CommandText
        {
            get { return ("SELECT * FROM NutrientApps"); }
        }
        #endregion
        #region Public Routines
        // SQL to create empty table
        public static string getSqlCreate()
        {
            // Uses CREATE TABLE IF NOT EXISTS, so running it on a database that already has the
            // table leaves that table and its rows as they are; the tabs are only whitespace
            // inside the SQL.
            string sqlRet = "";
            sqlRet += "CREATE TABLE IF NOT EXISTS NutrientApps (";
            sqlRet += "    ID\t\t\t\tGuid,";
            sqlRet += "farmID\t\t\tGuid Not Null,";
            sqlRet += "fieldID\t\t\tGuid Not Null,";
            sqlRet += "sourceID\t\tGuid Not Null,";
            sqlRet += "sourceName\t\tText Not Null,";
            sqlRet += "CropYear\t\tInteger Not Null Default '0',";
            sqlRet += "SeasonCode\t\tInteger\t \tNot Null Default '0',";
            sqlRet += "Season\t\t\tText,";
            sqlRet += "AcresCode\t\tInteger\t\tNot Null Default '-1',";
            sqlRet += "TimingCode\t\tInteger\t \tNot Null Default '0',";
            // Boolean defaults are quoted strings; SQLite's column affinity stores '1' and '0' as
            // the numbers 1 and 0, the same values the builders below write for true and false.
            sqlRet += "IsSolid\t\t \tBoolean\t\tNot Null Default '1',";
            sqlRet += "IsFrozenGround\tBoolean\t\tDefault '0',";
            sqlRet += "Nitrification\tBoolean\t\tNot Null Default '0',";
            sqlRet += "Incorp\t\t\tInteger\t\tDefault '0',";
            sqlRet += "Rate\t\t\tReal\t\tDefault '0',";
            sqlRet += "RateUnits\t\tText,";
            sqlRet += "TotalApplied\tReal\t Default '0',";
            sqlRet += "AppliedRate\t\tReal\t\tDefault '0',";
            sqlRet += "AppliedAcres\tReal\t\tDefault '0',";
            sqlRet += "PercentOfField\tReal\t\tDefault '100',";
            sqlRet += "appTime\t\t\tText\t\tNot Null Default '',";
            sqlRet += "Notes\t\t\tText,";
            sqlRet += "IsActual\t \tBoolean\t\tNot Null Default '0',";
            sqlRet += "IsActive\t \tBoolean\t\tNot Null Default '1',";
            // The primary key on ID is what INSERT OR REPLACE matches on in getSqlInsert.
            sqlRet += "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID),";
            sqlRet += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),";
            // With SQLite foreign keys switched on, deleting a Fields or NutrientSources row also
            // deletes its applications here; deleting a Farms row gets no such cascade.
            sqlRet += "CONSTRAINT fk_fieldID\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\t\t\tON DELETE CASCADE,";
            sqlRet += "CONSTRAINT fk_sourceID\tFOREIGN KEY (sourceID)\tREFERENCES NutrientSources(ID)\tON DELETE CASCADE)";
            sqlRet += ";";
            return sqlRet;
        }
        // SQL to sort table
        public static string getSqlOrderBy()
        {
            // Returns only the clause with no leading space: rows are sorted by sourceName, then
            // by SeasonCode within the same source.
            string sqlRet = "";
            sqlRet += "ORDER BY sourceName,SeasonCode";
            return sqlRet;
        }
        // Generic Insert
        public static string getSqlInsert(object obj)
        {
            string sqlRet = "";
            // The type is tested for an exact match, so a subclass of either type falls through
            // both tests and the method returns the empty string; a null obj makes GetType throw a
            // NullReferenceException.
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.BasicDAL.NutrientApps)))
            {
                SnapPlus.BasicDAL.NutrientApps dbObj = (SnapPlus.BasicDAL.NutrientApps)obj;
                // Overload resolution on the cast type sends this to the single-record builder,
                // not back to the object overload.
                sqlRet = getSqlInsert(dbObj);
            }
            if (objType.Equals(typeof(List<SnapPlus.BasicDAL.NutrientApps>)))
            {
                List<SnapPlus.BasicDAL.NutrientApps> dbObjs = (List<SnapPlus.BasicDAL.NutrientApps>)obj;
                sqlRet = getSqlInsert(dbObjs);
            }
            return (sqlRet);
        }
        public static string getSqlInsert(List<SnapPlus.BasicDAL.NutrientApps> dbObjs)
        {
            // The initial capacity is only a starting size; the StringBuilder grows as statements
            // are appended, so lists of any length work.
            int lCap = 200;
            if (dbObjs.Count > 200) lCap = 2048;
            StringBuilder sqlRet = new StringBuilder("", lCap);
            // Each record gives one complete statement ending in ';', so the result is a batch of
            // statements run one after another; an empty list gives the empty string.
            foreach (SnapPlus.BasicDAL.NutrientApps dbObj in dbObjs)
            {
                sqlRet.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return (sqlRet.ToString());
        }
        // Command to save information
        public static string getSqlInsert(SnapPlus.BasicDAL.NutrientApps dbObj)
        {
            string sqlRet = "";
            // Validate runs before any field is read, so whatever it does to the record is
            // reflected in the SQL it produces.
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE makes this an upsert: if a row with the same ID exists SQLite
                // removes it and inserts the new one, so the same call both adds and rewrites a
                // record.
                sqlRet = "INSERT OR REPLACE INTO NutrientApps";
                // The values appended below must keep exactly this column order; adding a column
                // means editing this list and the VALUES part together.
                sqlRet += " (ID,farmID,fieldID,sourceID,sourceName,CropYear,SeasonCode,Season,AcresCode,TimingCode,IsSolid,IsFrozenGround,Nitrification,Incorp,Rate,RateUnits,TotalApplied,AppliedRate,AppliedAcres,PercentOfField,appTime,Notes,IsActual,IsActive)";
                sqlRet += " VALUES (";
                sqlRet += " '" + dbObj.ID.ToString() + "'";
                sqlRet += ",'" + dbObj.farmID.ToString() + "'";
                sqlRet += ",'" + dbObj.fieldID.ToString() + "'";
                sqlRet += ",'" + dbObj.sourceID.ToString() + "'";
                // Doubling quotes keeps text inside its literal, e.g. farm's becomes 'farm''s'; a
                // null string here makes Replace throw a NullReferenceException.
                sqlRet += ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                sqlRet += "," + Convert.ToString(dbObj.CropYear);
                sqlRet += "," + Convert.ToString(dbObj.SeasonCode);
                sqlRet += ",'" + dbObj.Season.Replace("'", "''") + "'";
                sqlRet += "," + Convert.ToString(dbObj.AcresCode);
                sqlRet += "," + Convert.ToString(dbObj.TimingCode);
                // Convert.ToInt32 on a bool yields 1 for true and 0 for false, matching the
                // Boolean columns' defaults.
                sqlRet += "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                sqlRet += "," + Convert.ToInt32(dbObj.IsFrozenGround).ToString();
                sqlRet += "," + Convert.ToInt32(dbObj.Nitrification).ToString();
                sqlRet += "," + Convert.ToString(dbObj.Incorp);
                // Reals are formatted by SQLiteRealString and written unquoted, unlike the string
                // and GUID columns.
                sqlRet += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sqlRet += ",'" + dbObj.RateUnits.Replace("'", "''") + "'";
                sqlRet += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
                sqlRet += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedRate);
                sqlRet += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedAcres);
                sqlRet += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
                sqlRet += ",'" + dbObj.appTime.Replace("'", "''") + "'";
                sqlRet += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sqlRet += "," + Convert.ToInt32(dbObj.IsActual).ToString();
                sqlRet += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                sqlRet += ");";
            }
            catch
            {
                throw;
            }
            return (sqlRet);
        }
        // Command to save information
        public static string getSqlInsert(SnapPlus.BasicDAL.NutrientApps dbObj, bool IsDirty)
        {
            string sqlRet = "";
            // Builds the same statement as the single-argument overload, column for column, and is
            // the one the list builder calls for each record.
            dbObj.Validate();
            try
            {
                sqlRet = "INSERT OR REPLACE INTO NutrientApps";
                sqlRet += " (ID,farmID,fieldID,sourceID,sourceName,CropYear,SeasonCode,Season,AcresCode,TimingCode,IsSolid,IsFrozenGround,Nitrification,Incorp,Rate,RateUnits,TotalApplied,AppliedRate,AppliedAcres,PercentOfField,appTime,Notes,IsActual,IsActive)";
                sqlRet += " VALUES (";
                sqlRet += " '" + dbObj.ID.ToString() + "'";
                sqlRet += ",'" + dbObj.farmID.ToString() + "'";
                sqlRet += ",'" + dbObj.fieldID.ToString() + "'";
                sqlRet += ",'" + dbObj.sourceID.ToString() + "'";
                sqlRet += ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                sqlRet += "," + Convert.ToString(dbObj.CropYear);
                sqlRet += "," + Convert.ToString(dbObj.SeasonCode);
                sqlRet += ",'" + dbObj.Season.Replace("'", "''") + "'";
                sqlRet += "," + Convert.ToString(dbObj.AcresCode);
                sqlRet += "," + Convert.ToString(dbObj.TimingCode);
                sqlRet += "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                sqlRet += "," + Convert.ToInt32(dbObj.IsFrozenGround).ToString();
                sqlRet += "," + Convert.ToInt32(dbObj.Nitrification).ToString();
                sqlRet += "," + Convert.ToString(dbObj.Incorp);
                sqlRet += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sqlRet += ",'" + dbObj.RateUnits.Replace("'", "''") + "'";
                sqlRet += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
                sqlRet += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedRate);
                sqlRet += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedAcres);
                sqlRet += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
                sqlRet += ",'" + dbObj.appTime.Replace("'", "''") + "'";
                sqlRet += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sqlRet += "," + Convert.ToInt32(dbObj.IsActual).ToString();
                sqlRet += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                sqlRet += ");";
            }
            catch
            {
                throw;
            }
            return (sqlRet);
        }
        // Generic Update
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // The cast throws InvalidCastException when obj is not a
            // SnapPlus.BasicDAL.NutrientApps, and a null obj passes through to the typed overload.
            return (getSqlUpdateWhere((SnapPlus.BasicDAL.NutrientApps)obj, WhereSql));
        }
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.NutrientApps dbObj, string WhereSql)
        {
            string sqlRet = "";
            dbObj.Validate();
            // A null WhereSql makes Trim throw a NullReferenceException; otherwise three cases
            // follow: an empty string targets this record's ID, text without the word where gets
            // WHERE prefixed, and text that already has it is used unchanged.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // The leading space separates the clause from the last SET value and the trailing ';'
            // ends the statement.
            WhereSql = " " + WhereSql + ";";
            try
            {
                // ID is not in the SET list, so the key of any matched row never changes; all
                // other columns are overwritten from the record.
                sqlRet = "UPDATE NutrientApps SET ";
                sqlRet += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlRet += ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sqlRet += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sqlRet += ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                sqlRet += ",CropYear=" + Convert.ToString(dbObj.CropYear);
                sqlRet += ",SeasonCode=" + Convert.ToString(dbObj.SeasonCode);
                sqlRet += ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                sqlRet += ",AcresCode=" + Convert.ToString(dbObj.AcresCode);
                sqlRet += ",TimingCode=" + Convert.ToString(dbObj.TimingCode);
                sqlRet += ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                sqlRet += ",IsFrozenGround=" + Convert.ToInt32(dbObj.IsFrozenGround).ToString();
                sqlRet += ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
                sqlRet += ",Incorp=" + Convert.ToString(dbObj.Incorp);
                sqlRet += ",Rate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sqlRet += ",RateUnits='" + dbObj.RateUnits.Replace("'", "''") + "'";
                sqlRet += ",TotalApplied=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
                sqlRet += ",AppliedRate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedRate);
                sqlRet += ",AppliedAcres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedAcres);
                sqlRet += ",PercentOfField=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
                sqlRet += ",appTime='" + dbObj.appTime.Replace("'", "''") + "'";
                sqlRet += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sqlRet += ",IsActual=" + Convert.ToInt32(dbObj.IsActual).ToString();
                sqlRet += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                // The filter may match any number of rows, and every matched row receives the same
                // values from this one record.
                sqlRet += WhereSql;
            }
            catch
            {
                throw;
            }
            return (sqlRet);
        }
        // Generic Update
        public static string getSqlUpdateByID(object obj)
        {
            // The cast fails with InvalidCastException for any other type.
            return (getSqlUpdateByID((SnapPlus.BasicDAL.NutrientApps)obj));
        }
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.NutrientApps dbObj)
        {
            string sqlRet = "";
            // Unlike getSqlUpdateWhere, the target is always the row whose ID equals the record's
            // ID; if no such row exists the UPDATE changes nothing and does not insert one.
            dbObj.Validate();
            try
            {
                sqlRet = "UPDATE NutrientApps SET ";
                sqlRet += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlRet += ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sqlRet += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sqlRet += ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                sqlRet += ",CropYear=" + Convert.ToString(dbObj.CropYear);
                sqlRet += ",SeasonCode=" + Convert.ToString(dbObj.SeasonCode);
                sqlRet += ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                sqlRet += ",AcresCode=" + Convert.ToString(dbObj.AcresCode);
                sqlRet += ",TimingCode=" + Convert.ToString(dbObj.TimingCode);
                sqlRet += ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                sqlRet += ",IsFrozenGround=" + Convert.ToInt32(dbObj.IsFrozenGround).ToString();
                sqlRet += ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
                sqlRet += ",Incorp=" + Convert.ToString(dbObj.Incorp);
                sqlRet += ",Rate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sqlRet += ",RateUnits='" + dbObj.RateUnits.Replace("'", "''") + "'";
                sqlRet += ",TotalApplied=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
                sqlRet += ",AppliedRate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedRate);
                sqlRet += ",AppliedAcres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedAcres);
                sqlRet += ",PercentOfField=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
                sqlRet += ",appTime='" + dbObj.appTime.Replace("'", "''") + "'";
                sqlRet += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sqlRet += ",IsActual=" + Convert.ToInt32(dbObj.IsActual).ToString();
                sqlRet += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                // The ID is quoted as text, the same form the insert writes, so the comparison
                // matches rows saved by getSqlInsert.
                sqlRet += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return (sqlRet);
        }
        // Generic Delete
        public static string getSqlDeleteAll()
        {
            // No WHERE clause, so running it removes every row in the table; unlike the other
            // builders it has no trailing ';'.
            return ("DELETE FROM NutrientApps");
        }
        // Generic Delete
        public static string getSqlDeleteByID(object obj)
        {
            // The cast fails with InvalidCastException for any other type.
            return (getSqlDeleteByID((SnapPlus.BasicDAL.NutrientApps)obj));
        }
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.NutrientApps dbObj)
        {
            string sqlRet = "";
            try
            {
                // Validate is not called here, so only the record's ID is read; a row that no
                // longer exists makes the DELETE affect nothing.
                sqlRet = "DELETE FROM NutrientApps WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return (sqlRet);
        }
        #endregion
    }
}
