using System;
using System.Collections.Generic;
using System.Text;
using SnapPlus.LookupDAL;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// DAL class for table 'CropData_MRTN2011'
    /// </summary>
    public class CropData_MRTN2011
    {
        #region Constructors
        /// <summary>
        /// Class constructor
        /// </summary>
        public CropData_MRTN2011()
        {
            // The same delegate wiring as the 2007 table. These two MRTN tables share one column
            // layout and differ only in table name.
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
            // The column order follows getSqlCreate because of SELECT *.
            get { return "SELECT * FROM CropData_MRTN2011"; }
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
            // Columns match CropData_MRTN2007. A change to one layout needs the matching insert
            // and update lists changed in the same class.
            string sql = "";
            sql = sql + "CREATE TABLE IF NOT EXISTS CropData_MRTN2011 (";
            sql = sql + "ID Guid,";
            sql = sql + "Year Integer,";
            sql = sql + "Name Text,";
            sql = sql + "PriceRatio Real,";
            sql = sql + "SubsoilGroup Text,";
            sql = sql + "PrevCrop Text,";
            sql = sql + "YieldPotential Text,";
            sql = sql + "Min Integer,";
            sql = sql + "Mrtn Integer,";
            // Min, Mrtn and Max are stored as integers.
            sql = sql + "Max Integer,";
            // The ID primary key makes INSERT OR REPLACE overwrite a matching row instead of
            // adding a second one.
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
            // Empty means no ORDER BY clause, so rows come back in no set order.
            string sql = "";
            return sql;
        }

        /// <summary>
        /// Insert a record into the underlying datasource
        /// </summary>
        /// <param name="obj">The CropData_MRTN2011 object to insert</param>
        public static string getSqlInsert(object obj)
        {
            string res = "";
            // Only an exact CropData_MRTN2011 or List of it is handled. Anything else yields an
            // empty string, which means no statement.
            if (obj.GetType().Equals(typeof(SnapPlus.LookupDAL.CropData_MRTN2011)))
                res = getSqlInsert((SnapPlus.LookupDAL.CropData_MRTN2011)obj);
            else if (obj.GetType().Equals(typeof(List<SnapPlus.LookupDAL.CropData_MRTN2011>)))
                res = getSqlInsert((List<SnapPlus.LookupDAL.CropData_MRTN2011>)obj);
            return res;
        }

        /// <summary>
        /// Insert a record into the underlying datasource
        /// </summary>
        /// <param name="dbObjs">The list of CropData_MRTN2011 objects to insert</param>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_MRTN2011> dbObjs)
        {
            // Experiment with StringBuilder capacity to see if this helps
            int cap = 200;
            // This is only a starting capacity, 2048 past 200 rows. The output is the same
            // whatever the size.
            if (dbObjs.Count > 200)
                cap = 2048;
            StringBuilder sbSql = new StringBuilder("", cap);
            foreach (SnapPlus.LookupDAL.CropData_MRTN2011 dbObj in dbObjs)
            {
                // The statements each end with ";" and are concatenated into one batch. An empty
                // list gives an empty string.
                sbSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sbSql.ToString();
        }

        /// <summary>
        /// Insert a record into the underlying datasource
        /// </summary>
        /// <param name="dbObj">The CropData_MRTN2011 object to insert</param>
        public static string getSqlInsert(SnapPlus.LookupDAL.CropData_MRTN2011 dbObj)
        {
            string sql = "";
            // Validate runs first, so no SQL is built for an invalid object.
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO CropData_MRTN2011";
                sql = sql + " (ID,Year,Name,PriceRatio,SubsoilGroup,PrevCrop,YieldPotential,Min,Mrtn,Max)";
                sql = sql + " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + "," + dbObj.Year.ToString();
                sql = sql + ",'" + dbObj.Name.Replace("'", "''") + "'";
                // PriceRatio goes through SQLiteRealString so decimals are written in a form
                // SQLite reads as a number, whatever the locale.
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
                // Single quotes are doubled to stay inside the literal. A null text value throws.
                sql = sql + ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.PrevCrop.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.YieldPotential.Replace("'", "''") + "'";
                sql = sql + "," + dbObj.Min.ToString();
                sql = sql + "," + dbObj.Mrtn.ToString();
                sql = sql + "," + dbObj.Max.ToString();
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
        /// <param name="dbObj">The CropData_MRTN2011 object to insert</param>
        /// <param name="IsDirty">Flag to indicate if the CropData_MRTN2011 object has any dirty properties</param>
        public static string getSqlInsert(SnapPlus.LookupDAL.CropData_MRTN2011 dbObj, bool IsDirty)
        {
            string sql = "";
            // First, make sure all must-have properties are valid, ie. those that are NOT NULLable
            // You may want to modify this if for example you don't want your business logic enforced at
            // the DAL level.
            dbObj.Validate();

            // IsDirty is ignored, so all columns are always written.
            try
            {
                sql = "INSERT OR REPLACE INTO CropData_MRTN2011";
                sql = sql + " (ID,Year,Name,PriceRatio,SubsoilGroup,PrevCrop,YieldPotential,Min,Mrtn,Max)";
                sql = sql + " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + "," + dbObj.Year.ToString();
                sql = sql + ",'" + dbObj.Name.Replace("'", "''") + "'";
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
                sql = sql + ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.PrevCrop.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.YieldPotential.Replace("'", "''") + "'";
                sql = sql + "," + dbObj.Min.ToString();
                sql = sql + "," + dbObj.Mrtn.ToString();
                sql = sql + "," + dbObj.Max.ToString();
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
        /// <param name="obj">The CropData_MRTN2011 object to update</param>
        /// <param name="WhereSql">The WHERE string for this sql statement</param>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_MRTN2011)obj, WhereSql);
        }

        /// <summary>
        /// Build a SQL update string from an existing dbObj that will update ALL columns
        /// Where statement is optional. If where statement is not supplied, dbObj MUST have a PK and it will be used to make up the where statement.
        /// "Where" part of statement is optional, with or without the "WHERE" keyword
        /// </summary>
        /// <param name="dbObj">The CropData_MRTN2011 object to update</param>
        /// <param name="WhereSql">The WHERE string for this sql statement</param>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_MRTN2011 dbObj, string WhereSql)
        {
            string sql = "";
            // First, make sure all must-have properties are valid, ie. those that are NOT NULLable
            // You may want to modify this if for example you don't want your business logic enforced at
            // the DAL level.
            dbObj.Validate();

            // A blank clause becomes a match on this row's ID. Text without "where" in any case
            // gets the keyword in front. Otherwise the text is used as given.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;
            // The ID fallback already ends with ";", so the statement ends in ";;", which SQLite
            // treats as an empty extra statement.
            WhereSql = " " + WhereSql + ";";

            try
            {
                sql = "UPDATE CropData_MRTN2011 SET ";
                sql = sql + " Year=" + dbObj.Year.ToString();
                sql = sql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sql = sql + ",PriceRatio=" + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
                sql = sql + ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
                sql = sql + ",PrevCrop='" + dbObj.PrevCrop.Replace("'", "''") + "'";
                sql = sql + ",YieldPotential='" + dbObj.YieldPotential.Replace("'", "''") + "'";
                sql = sql + ",Min=" + dbObj.Min.ToString();
                sql = sql + ",Mrtn=" + dbObj.Mrtn.ToString();
                sql = sql + ",Max=" + dbObj.Max.ToString();
                // The caller's clause is appended without escaping.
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
            return getSqlUpdateByID((SnapPlus.LookupDAL.CropData_MRTN2011)obj);
        }

        /// <summary>
        /// Build a SQL update string from an existing dbObj that will update ALL columns
        /// The where statement is constructed from the objects key properties.
        /// IsDirty is ignored - all columns will be flagged as dirty, otherwise you wouldn't be trying to update that columns value
        /// </summary>
        /// <param name="dbObj">The CropData_MRTN2011 object to update</param>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_MRTN2011 dbObj)
        {
            string sql = "";

            // Every column except ID is overwritten. ID only picks the row.
            dbObj.Validate();
            try
            {
                sql = "UPDATE CropData_MRTN2011 SET ";
                sql = sql + " Year=" + dbObj.Year.ToString();
                sql = sql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sql = sql + ",PriceRatio=" + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
                sql = sql + ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
                sql = sql + ",PrevCrop='" + dbObj.PrevCrop.Replace("'", "''") + "'";
                sql = sql + ",YieldPotential='" + dbObj.YieldPotential.Replace("'", "''") + "'";
                sql = sql + ",Min=" + dbObj.Min.ToString();
                sql = sql + ",Mrtn=" + dbObj.Mrtn.ToString();
                sql = sql + ",Max=" + dbObj.Max.ToString();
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
            return "DELETE FROM CropData_MRTN2011";
        }

        /// <summary>
        /// Creates a SQL statement to delete one or more records from the database based on the parameters supplied
        /// </summary>
        /// <param name="obj">The CropData_MRTN2011 object to delete. Only key fields are used.</param>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.LookupDAL.CropData_MRTN2011)obj);
        }

        /// <summary>
        /// Creates a SQL statement to delete one or more records from the database based on the parameters supplied
        /// </summary>
        /// <param name="dbObj">The CropData_MRTN2011 object to delete. Only key fields are used.</param>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_MRTN2011 dbObj)
        {
            string sql = "";
            try
            {
                // Only ID is used, without Validate, and the primary key limits the delete to one
                // row at most.
                sql = "DELETE FROM CropData_MRTN2011 WHERE (ID='" + dbObj.ID.ToString() + "');";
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
