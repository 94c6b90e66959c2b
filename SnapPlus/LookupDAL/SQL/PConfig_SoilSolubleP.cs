using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// Supplies the SQL text for the PConfig_SoilSolubleP table. It follows the same pattern as the
    /// other lookup tables.
    /// </summary>
    public class PConfig_SoilSolubleP
    {
        #region  Fields...
        private getSql _sqlItem;
        #endregion

        // Constructor
        public PConfig_SoilSolubleP()
        {
            // The builders registered here are static, so every instance of this class produces
            // the same SQL.
            getSql item = new getSql();
            item.CommandText = CommandText;
            item.Create = getSqlCreate;
            item.OrderBy = getSqlOrderBy;
            item.DeleteAll = getSqlDeleteAll;
            item.DeleteAllByID = getSqlDeleteByID;
            item.Insert = getSqlInsert;
            item.UpdateWhere = getSqlUpdateWhere;
            item.UpdateByID = getSqlUpdateByID;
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
                // Columns come back in the order getSqlCreate declares them.
                return "SELECT * FROM PConfig_SoilSolubleP"; 
            }
        }
        
        /// <summary>
        /// Gets a string to creates the table in the database.
        /// </summary>
        /// <returns></returns>
        public static string getSqlCreate()
        {
            string s = "";
            // s is empty here, so this only appends the CREATE text.
            s += s + "CREATE TABLE IF NOT EXISTS PConfig_SoilSolubleP (";
            // ID is the primary key, and INSERT OR REPLACE relies on it.
            s += "ID Guid,";
            s += "RunoffName Text,";
            s += "SubsoilFertilityGroup Text,";
            s += "Runoff Real,";
            // The closing semicolon lets this statement run as part of a batch.
            s += "CONSTRAINT pk_ID " + "\t" + "PRIMARY KEY (ID))" + ";";
            return s;
        }

        /// <summary>
        /// Gets a string to order records by in the table.
        /// </summary>
        /// <returns></returns>
        public static string getSqlOrderBy()
        {
            // An empty string means no ordering is applied.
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
            // Only an exact record type or an exact List of records is handled. Anything else
            // returns an empty string, and null throws at GetType.
            string sql = "";
            Type typeDbObj = obj.GetType();
            if (typeDbObj.Equals(typeof(LookupDAL.PConfig_SoilSolubleP)))
            {
                sql = getSqlInsert((LookupDAL.PConfig_SoilSolubleP)obj);
            }
            else if (typeDbObj.Equals(typeof(List<LookupDAL.PConfig_SoilSolubleP>)))
            {
                sql = getSqlInsert((List<LookupDAL.PConfig_SoilSolubleP>)obj);
            }
            return sql;
        }

        /// <summary>
        /// Returns an insert SQL string for all class objects.
        /// </summary>
        /// <param name="dbObjs"></param>
        /// <returns></returns>
        public static string getSqlInsert(List<LookupDAL.PConfig_SoilSolubleP> dbObjs)
        {
            // The capacity is only an initial size, and the builder grows beyond it.
            int iCapacity = 200;
            if (dbObjs.Count > 200)
            {
                iCapacity = 2048;
            }
            StringBuilder sb = new StringBuilder("", iCapacity);
            // One statement is built per record and they are joined directly. An empty list gives
            // an empty string.
            foreach (LookupDAL.PConfig_SoilSolubleP dbObj in dbObjs)
            {
                sb.Append(PConfig_SoilSolubleP.getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns an insert SQL string for the class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(LookupDAL.PConfig_SoilSolubleP dbObj)
        {
            string mysql = "";
            // Validate runs first, so anything it throws stops the build.
            dbObj.Validate();
            try
            {
                // An existing row with the same ID is replaced, not duplicated.
                mysql = "INSERT OR REPLACE INTO PConfig_SoilSolubleP";
                // The values must follow this column order.
                mysql = mysql + " (ID,RunoffName,SubsoilFertilityGroup,Runoff)";
                mysql = mysql + " VALUES (";
                mysql = mysql + " '" + dbObj.ID.ToString() + "'";
                // Quotes are doubled, so a'b becomes 'a''b'. A null RunoffName throws here.
                mysql = mysql + ",'" + dbObj.RunoffName.Replace("'", "''") + "'";
                mysql = mysql + ",'" + dbObj.SubsoilFertilityGroup.Replace("'", "''") + "'";
                // Runoff goes through ToSQLiteRealString. The updates below do the same.
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Runoff);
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
        public static string getSqlInsert(LookupDAL.PConfig_SoilSolubleP dbObj, bool IsDirty)
        {
            // This gives the same output as the overload without the flag. IsDirty is ignored.
            string mysql = "";
            dbObj.Validate();
            try
            {
                mysql = "INSERT OR REPLACE INTO PConfig_SoilSolubleP";
                mysql = mysql + " (ID,RunoffName,SubsoilFertilityGroup,Runoff)";
                mysql = mysql + " VALUES (";
                mysql = mysql + " '" + dbObj.ID.ToString() + "'";
                mysql = mysql + ",'" + dbObj.RunoffName.Replace("'", "''") + "'";
                mysql = mysql + ",'" + dbObj.SubsoilFertilityGroup.Replace("'", "''") + "'";
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Runoff);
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
            return PConfig_SoilSolubleP.getSqlUpdateWhere((LookupDAL.PConfig_SoilSolubleP)obj, WhereSql);
        }

        /// <summary>
        /// Returns an update with where SQL string.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <param name="WhereSql">Where string.</param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(LookupDAL.PConfig_SoilSolubleP dbObj, string WhereSql)
        {
            string mysql = "";
            dbObj.Validate();

            //create the where string if necessary
            WhereSql = WhereSql.Trim();
            // Blank WhereSql falls back to the record's ID.
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                // The match is case-insensitive and anywhere in the text. Only text without
                // "where" gets the prefix.
                if (WhereSql.ToLower().Contains("where") == false)
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // A space is added before the clause and a semicolon after it.
            WhereSql = " " + WhereSql + ";";

            try
            {
                mysql = "UPDATE PConfig_SoilSolubleP SET ";
                mysql = mysql + " RunoffName='" + dbObj.RunoffName.Replace("'", "''") + "'";
                mysql = mysql + ",SubsoilFertilityGroup='" + dbObj.SubsoilFertilityGroup.Replace("'", "''") + "'";
                // Runoff goes through ToSQLiteRealString, as in the inserts.
                mysql = mysql + ",Runoff=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Runoff);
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
            return PConfig_SoilSolubleP.getSqlUpdateByID((LookupDAL.PConfig_SoilSolubleP)obj);
        }

        /// <summary>
        /// Returns an update by ID SQL string.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(LookupDAL.PConfig_SoilSolubleP dbObj)
        {
            // If no row has this ID, the update changes nothing and raises no error.
            string mysql = "";
            dbObj.Validate();
            try
            {
                mysql = "UPDATE PConfig_SoilSolubleP SET ";
                mysql = mysql + " RunoffName='" + dbObj.RunoffName.Replace("'", "''") + "'";
                mysql = mysql + ",SubsoilFertilityGroup='" + dbObj.SubsoilFertilityGroup.Replace("'", "''") + "'";
                mysql = mysql + ",Runoff=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Runoff);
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
            // This removes every row, because there is no WHERE clause.
            return "DELETE FROM PConfig_SoilSolubleP";
        }

        /// <summary>
        /// Returns an delete by ID SQL string.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(object obj)
        {
            return PConfig_SoilSolubleP.getSqlDeleteByID((LookupDAL.PConfig_SoilSolubleP)obj);
        }

        /// <summary>
        /// Returns an delete by ID SQL string.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(LookupDAL.PConfig_SoilSolubleP dbObj)
        {
            // Only the ID is read, and there is no Validate call.
            string mysql = "";
            try
            {
                mysql = "DELETE FROM PConfig_SoilSolubleP WHERE (ID='" + dbObj.ID.ToString() + "');";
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
