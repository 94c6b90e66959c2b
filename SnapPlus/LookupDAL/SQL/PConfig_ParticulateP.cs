/*
 * Builds SQLite statement strings for the PConfig_ParticulateP lookup table: create, select-all,
 * insert, update and delete. The constructor packs the static builders into a getSql object
 * exposed as SqlItem, so code holding only that object can produce statements for this table. Each
 * entity builder reads values from a LookupDAL.PConfig_ParticulateP object and splices them into
 * the text as literals. Every builder except the delete ones calls Validate on the object before
 * reading it. Nothing is executed here; the strings are returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.LookupDAL.SQL
{
    public class PConfig_ParticulateP
    {
        #region  Fields...
        /// <summary>
        /// Backing store for SqlItem; the constructor sets it, and the setter can replace it later.
        /// </summary>
        private getSql _sqlItem;
        #endregion

        // Constructor
        public PConfig_ParticulateP()
        {
            // Each member gets a static method group or value, not a call result; CommandText is
            // the one value read once here.
            getSql item = new getSql();
            item.CommandText = CommandText;
            item.Create = getSqlCreate;
            item.OrderBy = getSqlOrderBy;
            item.DeleteAll = getSqlDeleteAll;
            item.DeleteAllByID = getSqlDeleteByID;
            item.Insert = getSqlInsert;
            item.UpdateWhere = getSqlUpdateWhere;
            item.UpdateByID = getSqlUpdateByID;
            // After this line SqlItem refers to a fully wired builder set; a new getSql assigned
            // through the setter replaces all of them at once.
            this.SqlItem = item;
        }

        #region "Procedures"
        /// <summary>
        /// Gets or sets the SQL statement builders for this table.
        /// </summary>
        public getSql SqlItem 
        {
            get { return this._sqlItem; }
            set { this._sqlItem = value; }
        }

        /// <summary>
        /// Gets a value indicating the SQL command to get all records in this table.
        /// </summary>
        public static string CommandText 
        { 
            get 
            {
                // Selects every column and row with no ORDER BY; getSqlOrderBy supplies none
                // either.
                return "SELECT * FROM PConfig_ParticulateP"; 
            }
        }
        
        /// <summary>
        /// Gets a string to creates the table in the database.
        /// </summary>
        /// <returns></returns>
        public static string getSqlCreate()
        {
            string s = "";
            // IF NOT EXISTS leaves an existing table untouched, so a column added to this list
            // reaches only newly created databases; the insert and update builders would then name
            // a column that older tables lack.
            s += s + "CREATE TABLE IF NOT EXISTS PConfig_ParticulateP (";
            s += "ID Guid,";
            s += "BulkSoilPUnits Text,";
            s += "SlopeOM Real,";
            s += "SlopeAdjP Real,";
            s += "Intercept Real,";
            s += "OSlopeAdjP Real,";
            s += "OIntercept Real,";
            s += "BufferEffectiveness Real,";
            s += "CorrectionParticulate Real,";
            s += "ClayRatioUnits Text,";
            s += "ClayRatio Real,";
            s += "SiltRatioUnits Text,";
            s += "SiltRatio Real,";
            s += "LargeRatioUnits Text,";
            s += "LargeRatio Real,";
            // The primary key on ID is what INSERT OR REPLACE uses to find the row it replaces.
            s += "CONSTRAINT pk_ID " + "\t" + "PRIMARY KEY (ID))" + ";";
            return s;
        }

        /// <summary>
        /// Gets a string to order records by in the table.
        /// </summary>
        /// <returns></returns>
        public static string getSqlOrderBy()
        {
            // An empty string means this table supplies no ordering clause.
            string sql = "";
            return sql;
        }

        /// <summary>
        /// Returns an insert SQL string.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getSqlInsert(object obj)
        {
            string sql = "";
            // A null obj throws here, because GetType is called on it.
            Type typeDbObj = obj.GetType();
            // The match is on the exact runtime type, so a subclass, an array or another
            // collection type matches neither branch and the method returns an empty string.
            if (typeDbObj.Equals(typeof(LookupDAL.PConfig_ParticulateP)))
            {
                sql = getSqlInsert((LookupDAL.PConfig_ParticulateP)obj);
            }
            else if (typeDbObj.Equals(typeof(List<LookupDAL.PConfig_ParticulateP>)))
            {
                sql = getSqlInsert((List<LookupDAL.PConfig_ParticulateP>)obj);
            }
            // Empty when the type matched neither branch, which gives no statement rather than an
            // error.
            return sql;
        }

        /// <summary>
        /// Returns an insert SQL string for all class objects.
        /// </summary>
        /// <param name="dbObjs"></param>
        /// <returns></returns>
        public static string getSqlInsert(List<LookupDAL.PConfig_ParticulateP> dbObjs)
        {
            // Only the starting size of the builder; StringBuilder grows as needed, so the
            // 200-count threshold affects allocation, not output.
            int iCapacity = 200;
            if (dbObjs.Count > 200)
            {
                iCapacity = 2048;
            }
            StringBuilder sb = new StringBuilder("", iCapacity);
            foreach (LookupDAL.PConfig_ParticulateP dbObj in dbObjs)
            {
                // Each statement ends with a semicolon, so the appended pieces form one
                // multi-statement script; an empty list yields an empty string.
                sb.Append(PConfig_ParticulateP.getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns an insert SQL string for the class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(LookupDAL.PConfig_ParticulateP dbObj)
        {
            string mysql = "";
            // Validate runs before any field is read, so a failure there stops the statement being
            // built at all.
            dbObj.Validate();
            try
            {
                // With OR REPLACE, an existing row with the same ID is removed and this row takes
                // its place, so the insert doubles as an upsert.
                mysql = "INSERT OR REPLACE INTO PConfig_ParticulateP";
                // The column order here must match the order of the appended values below; the two
                // lists are kept in step by hand.
                mysql = mysql + " (ID,BulkSoilPUnits,SlopeOM,SlopeAdjP,Intercept,OSlopeAdjP,OIntercept,BufferEffectiveness,CorrectionParticulate,ClayRatioUnits,ClayRatio,SiltRatioUnits,SiltRatio,LargeRatioUnits,LargeRatio)";
                mysql = mysql + " VALUES (";
                mysql = mysql + " '" + dbObj.ID.ToString() + "'";
                // Doubling single quotes keeps a text value inside its literal, e.g. a'b becomes
                // 'a''b'.
                mysql = mysql + ",'" + dbObj.BulkSoilPUnits.Replace("'", "''") + "'";
                // Real values pass through ToSQLiteRealString. The UPDATE builders below do the
                // same.
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeOM);
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeAdjP);
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Intercept);
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OSlopeAdjP);
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OIntercept);
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BufferEffectiveness);
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CorrectionParticulate);
                mysql = mysql + ",'" + dbObj.ClayRatioUnits.Replace("'", "''") + "'";
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ClayRatio);
                mysql = mysql + ",'" + dbObj.SiltRatioUnits.Replace("'", "''") + "'";
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SiltRatio);
                mysql = mysql + ",'" + dbObj.LargeRatioUnits.Replace("'", "''") + "'";
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LargeRatio);
                mysql = mysql + ")";
                mysql = mysql + ";";
            }
            catch
            {
                throw;
            }
            return mysql;
        }

        /// <summary>
        /// Returns an insert SQL string for the class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(LookupDAL.PConfig_ParticulateP dbObj, bool IsDirty)
        {
            string mysql = "";
            // Builds the same statement text as the one-argument overload; the list builder uses
            // this form, passing each item's IsDirty.
            dbObj.Validate();
            try
            {
                mysql = "INSERT OR REPLACE INTO PConfig_ParticulateP";
                mysql = mysql + " (ID,BulkSoilPUnits,SlopeOM,SlopeAdjP,Intercept,OSlopeAdjP,OIntercept,BufferEffectiveness,CorrectionParticulate,ClayRatioUnits,ClayRatio,SiltRatioUnits,SiltRatio,LargeRatioUnits,LargeRatio)";
                mysql = mysql + " VALUES (";
                mysql = mysql + " '" + dbObj.ID.ToString() + "'";
                mysql = mysql + ",'" + dbObj.BulkSoilPUnits.Replace("'", "''") + "'";
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeOM);
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeAdjP);
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Intercept);
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OSlopeAdjP);
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OIntercept);
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BufferEffectiveness);
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CorrectionParticulate);
                mysql = mysql + ",'" + dbObj.ClayRatioUnits.Replace("'", "''") + "'";
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ClayRatio);
                mysql = mysql + ",'" + dbObj.SiltRatioUnits.Replace("'", "''") + "'";
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SiltRatio);
                mysql = mysql + ",'" + dbObj.LargeRatioUnits.Replace("'", "''") + "'";
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LargeRatio);
                mysql = mysql + ")";
                mysql = mysql + ";";
            }
            catch
            {
                throw;
            }
            return mysql;
        }

        /// <summary>
        /// Returns an update with where SQL string.
        /// </summary>
        /// <param name="obj">DbObject</param>
        /// <param name="WhereSql">Where string.</param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // A non-null object of another type throws InvalidCastException here; a null casts
            // through and then fails inside the typed overload.
            return PConfig_ParticulateP.getSqlUpdateWhere((LookupDAL.PConfig_ParticulateP)obj, WhereSql);
        }

        /// <summary>
        /// Returns an update with where SQL string.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <param name="WhereSql">Where string.</param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(LookupDAL.PConfig_ParticulateP dbObj, string WhereSql)
        {
            string mysql = "";
            dbObj.Validate();

            //create the where string if necessary
            WhereSql = WhereSql.Trim();
            // With no where text supplied, the update is aimed at this object's own row by ID.
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                // The check is case-insensitive and looks for the word anywhere, so text such as
                // "where ClayRatio > 1" or "WHERE ..." is kept as given.
                if (WhereSql.ToLower().Contains("where") == false)
                {
                    // Example: "BulkSoilPUnits='ppm'" becomes "WHERE BulkSoilPUnits='ppm'", and
                    // the next step gives " WHERE BulkSoilPUnits='ppm';".
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // The leading space separates the clause from the last SET assignment it is appended
            // to.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is never in the SET list, so neither update form changes a row's key.
                mysql = "UPDATE PConfig_ParticulateP SET ";
                mysql = mysql + " BulkSoilPUnits='" + dbObj.BulkSoilPUnits.Replace("'", "''") + "'";
                // Doubles are written with ToSQLiteRealString, the same as in the INSERT
                // builders.
                mysql = mysql + ",SlopeOM=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeOM);
                mysql = mysql + ",SlopeAdjP=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeAdjP);
                mysql = mysql + ",Intercept=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Intercept);
                mysql = mysql + ",OSlopeAdjP=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OSlopeAdjP);
                mysql = mysql + ",OIntercept=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OIntercept);
                mysql = mysql + ",BufferEffectiveness=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BufferEffectiveness);
                mysql = mysql + ",CorrectionParticulate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CorrectionParticulate);
                mysql = mysql + ",ClayRatioUnits='" + dbObj.ClayRatioUnits.Replace("'", "''") + "'";
                mysql = mysql + ",ClayRatio=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ClayRatio);
                mysql = mysql + ",SiltRatioUnits='" + dbObj.SiltRatioUnits.Replace("'", "''") + "'";
                mysql = mysql + ",SiltRatio=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SiltRatio);
                mysql = mysql + ",LargeRatioUnits='" + dbObj.LargeRatioUnits.Replace("'", "''") + "'";
                mysql = mysql + ",LargeRatio=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LargeRatio);
                // The where text is appended as given, so it may match many rows, and all of them
                // receive this object's values.
                mysql = mysql + WhereSql;
            }
            catch
            {
                throw;
            }
            return mysql;
        }

        /// <summary>
        /// Returns an update by ID SQL string.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(object obj)
        {
            // Same cast behaviour as the object form of getSqlUpdateWhere.
            return PConfig_ParticulateP.getSqlUpdateByID((LookupDAL.PConfig_ParticulateP)obj);
        }

        /// <summary>
        /// Returns an update by ID SQL string.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(LookupDAL.PConfig_ParticulateP dbObj)
        {
            string mysql = "";
            dbObj.Validate();
            try
            {
                // Same SET list and value formatting as getSqlUpdateWhere, with the row fixed by
                // ID instead of caller text.
                mysql = "UPDATE PConfig_ParticulateP SET ";
                mysql = mysql + " BulkSoilPUnits='" + dbObj.BulkSoilPUnits.Replace("'", "''") + "'";
                mysql = mysql + ",SlopeOM=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeOM);
                mysql = mysql + ",SlopeAdjP=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeAdjP);
                mysql = mysql + ",Intercept=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Intercept);
                mysql = mysql + ",OSlopeAdjP=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OSlopeAdjP);
                mysql = mysql + ",OIntercept=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OIntercept);
                mysql = mysql + ",BufferEffectiveness=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BufferEffectiveness);
                mysql = mysql + ",CorrectionParticulate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CorrectionParticulate);
                mysql = mysql + ",ClayRatioUnits='" + dbObj.ClayRatioUnits.Replace("'", "''") + "'";
                mysql = mysql + ",ClayRatio=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ClayRatio);
                mysql = mysql + ",SiltRatioUnits='" + dbObj.SiltRatioUnits.Replace("'", "''") + "'";
                mysql = mysql + ",SiltRatio=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SiltRatio);
                mysql = mysql + ",LargeRatioUnits='" + dbObj.LargeRatioUnits.Replace("'", "''") + "'";
                mysql = mysql + ",LargeRatio=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LargeRatio);
                mysql = mysql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            { 
                throw;
            }
            return mysql;
        }

        /// <summary>
        /// Returns an delete All SQL string.
        /// </summary>
        /// <returns></returns>
        public static string getSqlDeleteAll()
        {
            // Has no WHERE clause, so it removes every row; unlike the other statements it has no
            // trailing semicolon.
            return "DELETE FROM PConfig_ParticulateP";
        }

        /// <summary>
        /// Returns an delete by ID SQL string.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(object obj)
        {
            return PConfig_ParticulateP.getSqlDeleteByID((LookupDAL.PConfig_ParticulateP)obj);
        }

        /// <summary>
        /// Returns an delete by ID SQL string.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(LookupDAL.PConfig_ParticulateP dbObj)
        {
            string mysql = "";
            try
            {
                // Only ID is read, and Validate is not called, so an object that would fail
                // validation can still produce its delete statement.
                mysql = "DELETE FROM PConfig_ParticulateP WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }


            return mysql;
        }
        #endregion

    }
}
