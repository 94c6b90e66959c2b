using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// Supplies the SQL text for the PConfig_FallSoilConditionFactors table. The statements are
    /// built with their values inline.
    /// </summary>
    public class PConfig_FallSoilConditionFactors
    {
        #region  Fields...
        private getSql _sqlItem;
        #endregion

        // Constructor
        public PConfig_FallSoilConditionFactors()
        {
            // The builders are static, so every instance gives the same SQL.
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
                // Columns are returned in the order getSqlCreate declares them.
                return "SELECT * FROM PConfig_FallSoilConditionFactors"; 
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
            s += s + "CREATE TABLE IF NOT EXISTS PConfig_FallSoilConditionFactors (";
            // The ID primary key is what INSERT OR REPLACE overwrites on.
            s += "ID Guid,";
            s += "Tillage Text,";
            // The type names Boolean and Guid come from the schema text. SQLite gives them
            // affinity by name, and Boolean is stored as 0 or 1 by the builders below.
            s += "Contour Boolean,";
            // SlopeMin is written as a plain integer literal.
            s += "SlopeMin Integer,";
            s += "WinterRunoffFactor Real,";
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
            // Only the exact record type or a List of it builds SQL. Other types give an empty
            // string, and null throws at GetType.
            string sql = "";
            Type typeDbObj = obj.GetType();
            if (typeDbObj.Equals(typeof(LookupDAL.PConfig_FallSoilConditionFactors)))
            {
                sql = getSqlInsert((LookupDAL.PConfig_FallSoilConditionFactors)obj);
            }
            else if (typeDbObj.Equals(typeof(List<LookupDAL.PConfig_FallSoilConditionFactors>)))
            {
                sql = getSqlInsert((List<LookupDAL.PConfig_FallSoilConditionFactors>)obj);
            }
            return sql;
        }

        /// <summary>
        /// Returns an insert SQL string for all class objects.
        /// </summary>
        /// <param name="dbObjs"></param>
        /// <returns></returns>
        public static string getSqlInsert(List<LookupDAL.PConfig_FallSoilConditionFactors> dbObjs)
        {
            // The capacity is a starting size only.
            int iCapacity = 200;
            if (dbObjs.Count > 200)
            {
                iCapacity = 2048;
            }
            StringBuilder sb = new StringBuilder("", iCapacity);
            // One statement per record, joined directly. An empty list gives an empty string.
            foreach (LookupDAL.PConfig_FallSoilConditionFactors dbObj in dbObjs)
            {
                sb.Append(PConfig_FallSoilConditionFactors.getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns an insert SQL string for the class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(LookupDAL.PConfig_FallSoilConditionFactors dbObj)
        {
            string mysql = "";
            // Validate runs before the SQL is built, and anything it throws propagates.
            dbObj.Validate();
            try
            {
                // A row with the same ID is replaced.
                mysql = "INSERT OR REPLACE INTO PConfig_FallSoilConditionFactors";
                // The values must follow this column order.
                mysql = mysql + " (ID,Tillage,Contour,SlopeMin,WinterRunoffFactor)";
                mysql = mysql + " VALUES (";
                mysql = mysql + " '" + dbObj.ID.ToString() + "'";
                // Quotes in Tillage are doubled. A null Tillage throws.
                mysql = mysql + ",'" + dbObj.Tillage.Replace("'", "''") + "'";
                // Convert.ToInt32 turns the bool into 1 for true and 0 for false, matching how the
                // column is stored.
                mysql = mysql + "," + Convert.ToInt32(dbObj.Contour).ToString();
                mysql = mysql + "," + dbObj.SlopeMin.ToString();
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.WinterRunoffFactor);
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
        public static string getSqlInsert(LookupDAL.PConfig_FallSoilConditionFactors dbObj, bool IsDirty)
        {
            // IsDirty is ignored, so the output matches the overload without it.
            string mysql = "";
            dbObj.Validate();
            try
            {
                mysql = "INSERT OR REPLACE INTO PConfig_FallSoilConditionFactors";
                mysql = mysql + " (ID,Tillage,Contour,SlopeMin,WinterRunoffFactor)";
                mysql = mysql + " VALUES (";
                mysql = mysql + " '" + dbObj.ID.ToString() + "'";
                mysql = mysql + ",'" + dbObj.Tillage.Replace("'", "''") + "'";
                mysql = mysql + "," + Convert.ToInt32(dbObj.Contour).ToString();
                mysql = mysql + "," + dbObj.SlopeMin.ToString();
                mysql = mysql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.WinterRunoffFactor);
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
            return PConfig_FallSoilConditionFactors.getSqlUpdateWhere((LookupDAL.PConfig_FallSoilConditionFactors)obj, WhereSql);
        }

        /// <summary>
        /// Returns an update with where SQL string.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <param name="WhereSql">Where string.</param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(LookupDAL.PConfig_FallSoilConditionFactors dbObj, string WhereSql)
        {
            string mysql = "";
            dbObj.Validate();

            //create the where string if necessary
            WhereSql = WhereSql.Trim();
            // Blank WhereSql falls back to matching this record's ID.
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                // The check is case-insensitive and anywhere in the text. Only text without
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
                mysql = "UPDATE PConfig_FallSoilConditionFactors SET ";
                mysql = mysql + " Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
                mysql = mysql + ",Contour=" + Convert.ToInt32(dbObj.Contour).ToString();
                mysql = mysql + ",SlopeMin=" + dbObj.SlopeMin.ToString();
                // The value is written in the same culture-independent form as the inserts.
                mysql = mysql + ",WinterRunoffFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.WinterRunoffFactor);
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
            return PConfig_FallSoilConditionFactors.getSqlUpdateByID((LookupDAL.PConfig_FallSoilConditionFactors)obj);
        }

        /// <summary>
        /// Returns an update by ID SQL string.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(LookupDAL.PConfig_FallSoilConditionFactors dbObj)
        {
            // The row is matched on ID. A missing ID changes nothing and raises no error.
            string mysql = "";
            dbObj.Validate();
            try
            {
                mysql = "UPDATE PConfig_FallSoilConditionFactors SET ";
                mysql = mysql + " Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
                mysql = mysql + ",Contour=" + Convert.ToInt32(dbObj.Contour).ToString();
                mysql = mysql + ",SlopeMin=" + dbObj.SlopeMin.ToString();
                mysql = mysql + ",WinterRunoffFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.WinterRunoffFactor);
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
            // There is no WHERE clause, so every row is deleted.
            return "DELETE FROM PConfig_FallSoilConditionFactors";
        }

        /// <summary>
        /// Returns an delete by ID SQL string.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(object obj)
        {
            return PConfig_FallSoilConditionFactors.getSqlDeleteByID((LookupDAL.PConfig_FallSoilConditionFactors)obj);
        }

        /// <summary>
        /// Returns an delete by ID SQL string.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(LookupDAL.PConfig_FallSoilConditionFactors dbObj)
        {
            // Only the ID is read, and there is no Validate call.
            string mysql = "";
            try
            {
                mysql = "DELETE FROM PConfig_FallSoilConditionFactors WHERE (ID='" + dbObj.ID.ToString() + "');";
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
