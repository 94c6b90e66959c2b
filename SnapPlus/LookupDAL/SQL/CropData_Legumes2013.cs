using System;
using System.Collections.Generic;
using System.Text;
using SnapPlus.LookupDAL;

namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// DAL class for table 'CropData_Legumes2013'
    /// </summary>
    public class CropData_Legumes2013
    {
        #region Constructors
        /// <summary>
        /// Class constructor
        /// </summary>
        public CropData_Legumes2013()
        {
            // Each table class wires its static SQL builders into a getSql item, so callers can
            // work with any table through the same delegates without knowing its type.
            getSql sqlItem = new getSql();
            sqlItem.CommandText = CommandText;
            sqlItem.Create = getSqlCreate;
            sqlItem.OrderBy = getSqlOrderBy;
            sqlItem.DeleteAll = getSqlDeleteAll;
            sqlItem.DeleteAllByID = getSqlDeleteByID;
            sqlItem.Insert = getSqlInsert;
            sqlItem.UpdateWhere = getSqlUpdateWhere;
            sqlItem.UpdateByID = getSqlUpdateByID;
            this.SqlItem = sqlItem;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Stores the tables getSql class, which contains the SQL and SQL-based methods for this object.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// Stores the tables getSql class, which contains the SQL and SQL-based methods for this object.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Command text for selecting all records from this table
        /// </summary>
        public static string CommandText
        {
            // Columns come back in table order because of the star, so a reader that goes by
            // column position depends on the order in getSqlCreate.
            get { return "SELECT * FROM CropData_Legumes2013"; }
        }
         #endregion

        #region Public Static Methods
        /// <summary>
        /// Create the SQLite string for this table
        /// NB. Numerical columns that are NULLable are set to TEXT datatype, and blank values
        /// automatically saved as NULL. This prevents problems storing large numbers in SQLite
        /// </summary>
        /// <returns>SQLite string for this table</returns>
        public static string getSqlCreate()
        {
            // The column order here has to match the column list in every insert statement below,
            // or values will land in the wrong columns.
            string sql = "";
            sql = sql + "CREATE TABLE IF NOT EXISTS CropData_Legumes2013 (";
            sql = sql + "ID Guid,";
            sql = sql + "Legume Text,";
            sql = sql + "IsHay Boolean,";
            sql = sql + "IsSeeding Boolean,";
            sql = sql + "Density Text,";
            sql = sql + "IsSandy Boolean,";
            sql = sql + "OverMin Integer,";
            sql = sql + "NotOverMin Integer,";
            sql = sql + "SecondYear Integer,";
            // ID is the only key. Because of it, the INSERT OR REPLACE statements overwrite a row
            // that has the same ID instead of adding a duplicate.
            sql = sql + "CONSTRAINT pk_ID " + "\tPRIMARY KEY (ID)";
            sql = sql + ")";
            sql = sql + ";";
            return sql;
        }

        /// <summary>
        /// Create the SQLite OrderBy string for this table
        /// Note: to avoid code injection attacks, only add column names to sql string
        /// </summary>
        /// <returns>SQLite OrderBy string for this table</returns>
        public static string getSqlOrderBy()
        {
            // An empty string means no ORDER BY, so rows come back in whatever order SQLite
            // returns them.
            string sql = "";
            return sql;
        }

        /// <summary>
        /// Insert a record into the underlying datasource
        /// </summary>
        /// <param name="obj">The CropData_Legumes2013 object to insert</param>
        public static string getSqlInsert(object obj)
        {
            string res = "";
            // The match is on the exact type, so a subclass or any other collection type falls
            // through and gives an empty string, which means no statement at all.
            if (obj.GetType().Equals(typeof(SnapPlus.LookupDAL.CropData_Legumes2013)))
                res = getSqlInsert((SnapPlus.LookupDAL.CropData_Legumes2013)obj);
            else if (obj.GetType().Equals(typeof(List<SnapPlus.LookupDAL.CropData_Legumes2013>)))
                res = getSqlInsert((List<SnapPlus.LookupDAL.CropData_Legumes2013>)obj);
            return res;
        }

        /// <summary>
        /// Insert a record into the underlying datasource
        /// </summary>
        /// <param name="dbObjs">The list of CropData_Legumes2013 objects to insert</param>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_Legumes2013> dbObjs)
        {
            // Experiment with StringBuilder capacity to see if this helps
            int cap = 200;
            // Capacity is only a starting size and the builder grows as needed. Past 200 rows it
            // starts at 2048 characters, so there are fewer early reallocations.
            if (dbObjs.Count > 200)
                cap = 2048;
            StringBuilder sbSql = new StringBuilder("", cap);
            foreach (SnapPlus.LookupDAL.CropData_Legumes2013 dbObj in dbObjs)
            {
                // Each statement ends with a semicolon, so the appended result is one batch of
                // statements. An empty list gives an empty string.
                sbSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sbSql.ToString();
        }

        /// <summary>
        /// Insert a record into the underlying datasource
        /// </summary>
        /// <param name="dbObj">The CropData_Legumes2013 object to insert</param>
        public static string getSqlInsert(SnapPlus.LookupDAL.CropData_Legumes2013 dbObj)
        {
            string sql = "";
            // Validate runs before any text is built, so an object that fails validation never
            // produces a statement.
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO CropData_Legumes2013";
                sql = sql + " (ID,Legume,IsHay,IsSeeding,Density,IsSandy,OverMin,NotOverMin,SecondYear)";
                sql = sql + " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                // Doubling single quotes keeps a name such as "farmer's clover" inside its
                // literal. A null Legume or Density would throw here.
                sql = sql + ",'" + dbObj.Legume.Replace("'", "''") + "'";
                // SQLite has no real boolean type, so booleans are written as 1 or 0.
                sql = sql + "," + Convert.ToInt32(dbObj.IsHay).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.IsSeeding).ToString();
                sql = sql + ",'" + dbObj.Density.Replace("'", "''") + "'";
                sql = sql + "," + Convert.ToInt32(dbObj.IsSandy).ToString();
                sql = sql + "," + dbObj.OverMin.ToString();
                sql = sql + "," + dbObj.NotOverMin.ToString();
                sql = sql + "," + dbObj.SecondYear.ToString();
                sql = sql + ");";
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Build a SQL insert string from a new dbObj.
        /// As the object is new, none of its properties are dirty, so the IsDirty flag should be ignored.
        /// </summary>
        /// <param name="dbObj">The CropData_Legumes2013 object to insert</param>
        /// <param name="IsDirty">Flag to indicate if the CropData_Legumes2013 object has any dirty properties</param>
        public static string getSqlInsert(SnapPlus.LookupDAL.CropData_Legumes2013 dbObj, bool IsDirty)
        {
            string sql = "";
            // First, make sure all must-have properties are valid, ie. those that are NOT NULLable
            // You may want to modify this if for example you don't want your business logic enforced at
            // the DAL level.
            dbObj.Validate();

            // The catch only rethrows, so exceptions reach the caller unchanged.
            try
            {
                sql = "INSERT OR REPLACE INTO CropData_Legumes2013";
                sql = sql + " (ID,Legume,IsHay,IsSeeding,Density,IsSandy,OverMin,NotOverMin,SecondYear)";
                sql = sql + " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + ",'" + dbObj.Legume.Replace("'", "''") + "'";
                sql = sql + "," + Convert.ToInt32(dbObj.IsHay).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.IsSeeding).ToString();
                sql = sql + ",'" + dbObj.Density.Replace("'", "''") + "'";
                sql = sql + "," + Convert.ToInt32(dbObj.IsSandy).ToString();
                sql = sql + "," + dbObj.OverMin.ToString();
                sql = sql + "," + dbObj.NotOverMin.ToString();
                sql = sql + "," + dbObj.SecondYear.ToString();
                sql = sql + ");";
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Build a SQL update string from an existing dbObj that will update ALL columns
        /// Where statement is optional. If where statement is not supplied, dbObj MUST have a PK and it will be used to make up the where statement.
        /// "Where" part of statement is optional, with or without the "WHERE" keyword
        /// </summary>
        /// <param name="obj">The CropData_Legumes2013 object to update</param>
        /// <param name="WhereSql">The WHERE string for this sql statement</param>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_Legumes2013)obj, WhereSql);
        }

        /// <summary>
        /// Build a SQL update string from an existing dbObj that will update ALL columns
        /// Where statement is optional. If where statement is not supplied, dbObj MUST have a PK and it will be used to make up the where statement.
        /// "Where" part of statement is optional, with or without the "WHERE" keyword
        /// </summary>
        /// <param name="dbObj">The CropData_Legumes2013 object to update</param>
        /// <param name="WhereSql">The WHERE string for this sql statement</param>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_Legumes2013 dbObj, string WhereSql)
        {
            string sql = "";
            // First, make sure all must-have properties are valid, ie. those that are NOT NULLable
            // You may want to modify this if for example you don't want your business logic enforced at
            // the DAL level.
            dbObj.Validate();

            // An empty clause falls back to the row's own ID. Text without the word "where" gets
            // the keyword added in front. The check ignores case, so any text containing "where",
            // even inside a value, is used as is.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;
            // In the ID fallback the text already ends in ";", so the statement ends with ";;".
            // SQLite treats the extra semicolon as an empty statement.
            WhereSql = " " + WhereSql + ";";

            try
            {
                sql = "UPDATE CropData_Legumes2013 SET ";
                sql = sql + " Legume='" + dbObj.Legume.Replace("'", "''") + "'";
                sql = sql + ",IsHay=" + Convert.ToInt32(dbObj.IsHay).ToString();
                sql = sql + ",IsSeeding=" + Convert.ToInt32(dbObj.IsSeeding).ToString();
                sql = sql + ",Density='" + dbObj.Density.Replace("'", "''") + "'";
                sql = sql + ",IsSandy=" + Convert.ToInt32(dbObj.IsSandy).ToString();
                sql = sql + ",OverMin=" + dbObj.OverMin.ToString();
                sql = sql + ",NotOverMin=" + dbObj.NotOverMin.ToString();
                sql = sql + ",SecondYear=" + dbObj.SecondYear.ToString();
                // The caller's clause is appended exactly as given, without escaping, so it must
                // already be valid SQL.
                sql += WhereSql;
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Build a SQL update string from an existing dbObj that will update ALL columns
        /// The where statement is constructed from the objects key properties.
        /// IsDirty is ignored - all columns will be flagged as dirty, otherwise you wouldn't be trying to update that columns value
        /// </summary>
        /// <param name="obj">The dbObj object to update</param>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.LookupDAL.CropData_Legumes2013)obj);
        }

        /// <summary>
        /// Build a SQL update string from an existing dbObj that will update ALL columns
        /// The where statement is constructed from the objects key properties.
        /// IsDirty is ignored - all columns will be flagged as dirty, otherwise you wouldn't be trying to update that columns value
        /// </summary>
        /// <param name="dbObj">The CropData_Legumes2013 object to update</param>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_Legumes2013 dbObj)
        {
            string sql = "";

            // Only the non-key columns are set. ID stays fixed and selects the row.
            dbObj.Validate();
            try
            {
                sql = "UPDATE CropData_Legumes2013 SET ";
                sql = sql + " Legume='" + dbObj.Legume.Replace("'", "''") + "'";
                sql = sql + ",IsHay=" + Convert.ToInt32(dbObj.IsHay).ToString();
                sql = sql + ",IsSeeding=" + Convert.ToInt32(dbObj.IsSeeding).ToString();
                sql = sql + ",Density='" + dbObj.Density.Replace("'", "''") + "'";
                sql = sql + ",IsSandy=" + Convert.ToInt32(dbObj.IsSandy).ToString();
                sql = sql + ",OverMin=" + dbObj.OverMin.ToString();
                sql = sql + ",NotOverMin=" + dbObj.NotOverMin.ToString();
                sql = sql + ",SecondYear=" + dbObj.SecondYear.ToString();
                sql = sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Create the SQLite statement to delete all records in this table
        /// </summary>
        /// <returns>The sql statement</returns>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM CropData_Legumes2013";
        }

        /// <summary>
        /// Creates a SQL statement to delete one or more records from the database based on the parameters supplied
        /// </summary>
        /// <param name="obj">The CropData_Legumes2013 object to delete. Only key fields are used.</param>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.LookupDAL.CropData_Legumes2013)obj);
        }

        /// <summary>
        /// Creates a SQL statement to delete one or more records from the database based on the parameters supplied
        /// </summary>
        /// <param name="dbObj">The CropData_Legumes2013 object to delete. Only key fields are used.</param>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_Legumes2013 dbObj)
        {
            string sql = "";
            try
            {
                // No Validate call here, so the delete only needs the ID. It removes at most one
                // row because ID is the primary key.
                sql = "DELETE FROM CropData_Legumes2013 WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sql;
        }
        #endregion
    }
}
