using System;
using System.Collections.Generic;
using System.Text;
using SnapPlus.LookupDAL;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// DAL class for table 'CropData_MRTN2007'
    /// </summary>
    public class CropData_MRTN2007
    {
        #region Constructors
        /// <summary>
        /// Class constructor
        /// </summary>
        public CropData_MRTN2007()
        {
            // Same wiring as the other table classes, so generic code can create, fill and clear
            // this table through the getSql delegates.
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
            // SELECT * returns columns in the order they are declared in getSqlCreate.
            get { return "SELECT * FROM CropData_MRTN2007"; }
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
            // Keep this column order in step with the insert column lists below. The insert values
            // are positional.
            string sql = "";
            sql = sql + "CREATE TABLE IF NOT EXISTS CropData_MRTN2007 (";
            sql = sql + "ID Guid,";
            sql = sql + "Year Integer,";
            sql = sql + "Name Text,";
            // PriceRatio is the only Real column. It is written through SQLiteRealString, not
            // plain ToString, so the number is formatted for SQLite.
            sql = sql + "PriceRatio Real,";
            sql = sql + "SubsoilGroup Text,";
            sql = sql + "PrevCrop Text,";
            sql = sql + "YieldPotential Text,";
            sql = sql + "Min Integer,";
            sql = sql + "Mrtn Integer,";
            sql = sql + "Max Integer,";
            // The primary key on ID is what lets the inserts below replace an existing row rather
            // than duplicate it.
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
            // Empty means selects are left unordered.
            string sql = "";
            return sql;
        }

        /// <summary>
        /// Insert a record into the underlying datasource
        /// </summary>
        /// <param name="obj">The CropData_MRTN2007 object to insert</param>
        public static string getSqlInsert(object obj)
        {
            string res = "";
            // The type must match exactly. Any other type returns an empty string, which means no
            // statement.
            if (obj.GetType().Equals(typeof(SnapPlus.LookupDAL.CropData_MRTN2007)))
                res = getSqlInsert((SnapPlus.LookupDAL.CropData_MRTN2007)obj);
            else if (obj.GetType().Equals(typeof(List<SnapPlus.LookupDAL.CropData_MRTN2007>)))
                res = getSqlInsert((List<SnapPlus.LookupDAL.CropData_MRTN2007>)obj);
            return res;
        }

        /// <summary>
        /// Insert a record into the underlying datasource
        /// </summary>
        /// <param name="dbObjs">The list of CropData_MRTN2007 objects to insert</param>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_MRTN2007> dbObjs)
        {
            // Experiment with StringBuilder capacity to see if this helps
            int cap = 200;
            // Past 200 rows the builder starts at 2048 characters. This is a size hint only and
            // has no effect on the output.
            if (dbObjs.Count > 200)
                cap = 2048;
            StringBuilder sbSql = new StringBuilder("", cap);
            foreach (SnapPlus.LookupDAL.CropData_MRTN2007 dbObj in dbObjs)
            {
                // One INSERT OR REPLACE statement per object, joined into one batch. An empty list
                // gives an empty string.
                sbSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sbSql.ToString();
        }

        /// <summary>
        /// Insert a record into the underlying datasource
        /// </summary>
        /// <param name="dbObj">The CropData_MRTN2007 object to insert</param>
        public static string getSqlInsert(SnapPlus.LookupDAL.CropData_MRTN2007 dbObj)
        {
            string sql = "";
            // Validate runs first, so an invalid row throws before any SQL is produced.
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO CropData_MRTN2007";
                sql = sql + " (ID,Year,Name,PriceRatio,SubsoilGroup,PrevCrop,YieldPotential,Min,Mrtn,Max)";
                sql = sql + " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + "," + dbObj.Year.ToString();
                sql = sql + ",'" + dbObj.Name.Replace("'", "''") + "'";
                // Real values go through SQLiteRealString rather than ToString, so the format used
                // for decimals in SQL does not depend on locale-specific number formatting.
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
                // Quotes are doubled so the text stays inside its literal. A null text field
                // throws here.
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
        /// <param name="dbObj">The CropData_MRTN2007 object to insert</param>
        /// <param name="IsDirty">Flag to indicate if the CropData_MRTN2007 object has any dirty properties</param>
        public static string getSqlInsert(SnapPlus.LookupDAL.CropData_MRTN2007 dbObj, bool IsDirty)
        {
            string sql = "";
            // First, make sure all must-have properties are valid, ie. those that are NOT NULLable
            // You may want to modify this if for example you don't want your business logic enforced at
            // the DAL level.
            dbObj.Validate();

            // The IsDirty flag is not read. Every column is written on every insert.
            try
            {
                sql = "INSERT OR REPLACE INTO CropData_MRTN2007";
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
        /// <param name="obj">The CropData_MRTN2007 object to update</param>
        /// <param name="WhereSql">The WHERE string for this sql statement</param>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_MRTN2007)obj, WhereSql);
        }

        /// <summary>
        /// Build a SQL update string from an existing dbObj that will update ALL columns
        /// Where statement is optional. If where statement is not supplied, dbObj MUST have a PK and it will be used to make up the where statement.
        /// "Where" part of statement is optional, with or without the "WHERE" keyword
        /// </summary>
        /// <param name="dbObj">The CropData_MRTN2007 object to update</param>
        /// <param name="WhereSql">The WHERE string for this sql statement</param>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_MRTN2007 dbObj, string WhereSql)
        {
            string sql = "";
            // First, make sure all must-have properties are valid, ie. those that are NOT NULLable
            // You may want to modify this if for example you don't want your business logic enforced at
            // the DAL level.
            dbObj.Validate();

            // An empty clause falls back to ID. Text without "where" in any case gets the keyword
            // added. Text that contains the word anywhere, even inside a value, is used as it
            // stands.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;
            // The ID fallback already ends in ";", so the result ends ";;". SQLite accepts the
            // extra empty statement.
            WhereSql = " " + WhereSql + ";";

            try
            {
                sql = "UPDATE CropData_MRTN2007 SET ";
                sql = sql + " Year=" + dbObj.Year.ToString();
                sql = sql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sql = sql + ",PriceRatio=" + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
                sql = sql + ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
                sql = sql + ",PrevCrop='" + dbObj.PrevCrop.Replace("'", "''") + "'";
                sql = sql + ",YieldPotential='" + dbObj.YieldPotential.Replace("'", "''") + "'";
                sql = sql + ",Min=" + dbObj.Min.ToString();
                sql = sql + ",Mrtn=" + dbObj.Mrtn.ToString();
                sql = sql + ",Max=" + dbObj.Max.ToString();
                // The caller's clause is not escaped and has to be valid SQL already.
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
            return getSqlUpdateByID((SnapPlus.LookupDAL.CropData_MRTN2007)obj);
        }

        /// <summary>
        /// Build a SQL update string from an existing dbObj that will update ALL columns
        /// The where statement is constructed from the objects key properties.
        /// IsDirty is ignored - all columns will be flagged as dirty, otherwise you wouldn't be trying to update that columns value
        /// </summary>
        /// <param name="dbObj">The CropData_MRTN2007 object to update</param>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_MRTN2007 dbObj)
        {
            string sql = "";

            // ID is left out of the SET list. It identifies the row and is never changed.
            dbObj.Validate();
            try
            {
                sql = "UPDATE CropData_MRTN2007 SET ";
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
            return "DELETE FROM CropData_MRTN2007";
        }

        /// <summary>
        /// Creates a SQL statement to delete one or more records from the database based on the parameters supplied
        /// </summary>
        /// <param name="obj">The CropData_MRTN2007 object to delete. Only key fields are used.</param>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.LookupDAL.CropData_MRTN2007)obj);
        }

        /// <summary>
        /// Creates a SQL statement to delete one or more records from the database based on the parameters supplied
        /// </summary>
        /// <param name="dbObj">The CropData_MRTN2007 object to delete. Only key fields are used.</param>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_MRTN2007 dbObj)
        {
            string sql = "";
            try
            {
                // Only ID is read, and there is no Validate, so an incomplete object can still be
                // deleted. The primary key limits the delete to at most one row.
                sql = "DELETE FROM CropData_MRTN2007 WHERE (ID='" + dbObj.ID.ToString() + "');";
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
