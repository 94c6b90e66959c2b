/*
 * Generates SQLite statement text for a DBConfig table with three columns: ID, VersionID and
 * VersionDate. Nothing here runs SQL; each static method only returns a string for the caller to
 * execute. The constructor gathers the SELECT text and the create, order, insert, update and
 * delete builders into one getSql value, exposed through SqlItem, so callers can work with any
 * table through that value. Inserts taking an object are routed by exact runtime type to the
 * single-row or list builder. Updates match on ID or on a caller-supplied WHERE clause, and text
 * values have their single quotes doubled.
 */
namespace SnapPlus.LookupDAL.SQL
{
	using System;
    using System.Collections.Generic;
	using System.Text;
    using SnapPlus.SQL;
	
	public class DBConfig
	{
        /// <summary>
        /// Backing field for SqlItem; it is filled by the constructor.
        /// </summary>
        getSql _sqlItem;

        public DBConfig()
        {
            // Static method groups are assigned here, so every DBConfig instance exposes the same
            // builders; only the getSql object itself is per instance.
            SqlItem = new getSql
                        {
							CommandText = CommandText,
							Create = getSqlCreate,
							OrderBy = getSqlOrderBy,
							DeleteAll = getSqlDeleteAll,
							DeleteAllByID = getSqlDeleteByID,
							Insert = getSqlInsert,
							UpdateWhere = getSqlUpdateWhere,
							UpdateByID = getSqlUpdateByID,
						};
        }

        #region getSql
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

		public static string CommandText
		{
			get
			{
				// Returns every column in no set order; getSqlOrderBy adds no ordering.
				return @"SELECT * FROM DBConfig";
			}
		}

        /// <summary>
        /// IF NOT EXISTS lets this run on a database that already has the table without raising an
        /// error. SQLite accepts Guid and DateTime as declared type names, and the builders below
        /// write all three values as quoted text.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql = "";

            sql += "CREATE TABLE IF NOT EXISTS DBConfig (";
            sql += "ID Guid,"; // GUID
            sql += "VersionID Text,"; // Version ID
            sql += "VersionDate DateTime,"; // Version Date
            // ID is the primary key, so INSERT OR REPLACE below overwrites a row that has the same
            // ID.
            sql += "CONSTRAINT pk_ID \tPRIMARY KEY (ID))";
            sql += ";";

            return sql;
        }

        /// <summary>
        /// Returns an empty string, so callers get no ORDER BY clause for this table.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string orderby = "";
            return orderby;
        }
		
		/// <summary>
		/// Uses Type.Equals, so only an exact DBConfig or List&lt;DBConfig&gt; is handled. A
		/// subclass, an array or any other type falls through and gets an empty string, and a null
		/// obj throws on GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string sql = "";
			Type type = obj.GetType();
			
			if (type.Equals(typeof(SnapPlus.LookupDAL.DBConfig)))
			{
				sql = getSqlInsert((SnapPlus.LookupDAL.DBConfig)obj);
			}
			else if (type.Equals(typeof(List<SnapPlus.LookupDAL.DBConfig>)))
			{
				sql = getSqlInsert((List<SnapPlus.LookupDAL.DBConfig>)obj);
			}
						
			return sql;
		}

        /// <summary>
        /// Concatenates one INSERT OR REPLACE statement per item into a single batch string, each
        /// ending in a semicolon. An empty list gives an empty string.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.DBConfig> dbObjs)
        {
            // The builder starts with room for 200 characters, or 2048 once the list has more than
            // 200 items. For example, 150 items start at 200 and 500 items start at 2048; the
            // builder grows past either size as needed.
            int typicalBuilder = 200;
            if (dbObjs.Count > typicalBuilder)
                typicalBuilder = 2048; // used for large table population can be up to 70k records

            StringBuilder sb = new StringBuilder("",typicalBuilder);

            // Items are validated and emitted in list order, so an exception from one item's
            // Validate stops the whole batch and returns nothing.
            foreach (var o in dbObjs)
            {
                sb.Append(getSqlInsert(o,o.IsDirty));
            }
            return sb.ToString();
        }
		
        /// <summary>
        /// Generates INSERT Sql for DBConfig object
        /// </summary>
        /// <param name="dbObj">DBConfig object</param>
        /// <returns>INSERT Sql</returns>
        public static string getSqlInsert(SnapPlus.LookupDAL.DBConfig dbObj)
        {
            string sql = "";
            // Validate runs before any text is built, so whatever it throws reaches the caller
            // before the SQL is assembled.
            dbObj.Validate();
            try
            {
                // OR REPLACE makes this an upsert on the ID primary key: inserting an ID that
                // already exists replaces that row.
                sql = "INSERT OR REPLACE INTO DBConfig";
                sql += " (ID,VersionID,VersionDate)";
                sql += " VALUES (";
                sql += " '" + dbObj.ID.ToString() + "'";
                // Doubling single quotes keeps the value inside its SQL literal, so it's becomes
                // 'it''s'. If VersionID is null, Replace throws.
                sql += ",'" + dbObj.VersionID.Replace("'", "''") + "'";
                // A 24-hour pattern with no fractional seconds, so two times within the same
                // second are stored as the same text.
                sql += ",'" + dbObj.VersionDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                sql += ");";
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Generates INSERT Sql for DBConfig object
        /// </summary>
        /// <param name="dbObj">DBConfig object</param>
        /// <returns>INSERT Sql</returns>
        public static string getSqlInsert(SnapPlus.LookupDAL.DBConfig dbObj,bool IsDirty)
        {
            string sql = "";
            // Called for each item by the list overload, and builds the same statement as the
            // single-argument version.
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO DBConfig";
                sql += " (ID,VersionID,VersionDate)";
                sql += " VALUES (";
                sql += " '" + dbObj.ID.ToString() + "'";
                sql += ",'" + dbObj.VersionID.Replace("'", "''") + "'";
                sql += ",'" + dbObj.VersionDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                sql += ");";
            }
            catch
            {
                throw;
            }
            return sql;
        }
		
        /// <summary>
        /// Generates UPDATE Sql for DBConfig object
        /// </summary>
        /// <param name="obj">DBConfig object</param>
        /// <param name="WhereSql">The WHERE Clause for the UPDATE</param>
        /// <returns>UPDATE Sql</returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // The cast throws InvalidCastException if obj is not a DBConfig.
            return getSqlUpdateWhere((SnapPlus.LookupDAL.DBConfig)obj, WhereSql);
        }
		
        /// <summary>
        /// Generates UPDATE Sql for DBConfig object
        /// </summary>
        /// <param name="dbObj">DBConfig object</param>
        /// <param name="WhereSql">The WHERE Clause for the UPDATE</param>
        /// <returns>UPDATE Sql</returns>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.DBConfig dbObj, string WhereSql)
        {
            string sql = "";
            dbObj.Validate();

            // A null WhereSql throws here. Surrounding whitespace is removed before the empty
            // check, so a clause of only spaces counts as empty.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // An empty clause falls back to matching this object's ID.
                WhereSql = "WHERE " + "(ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                // The check is case-insensitive and looks for the word anywhere in the text. For
                // example, VersionID='x' becomes WHERE VersionID='x', while where ID='a' is left
                // unchanged.
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // Adds the space that separates the clause from the SET list, and the closing
            // semicolon.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is never in the SET list, so these updates never change a row's key.
                sql = "UPDATE DBConfig SET ";
                sql += " VersionID='" + dbObj.VersionID.Replace("'", "''") + "'";
                sql += ",VersionDate='" + dbObj.VersionDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                sql += WhereSql;
            }
            catch
            {
                throw;
            }
            return sql;
        }
		
        /// <summary>
        /// Generates UPDATE Sql for DBConfig object
        /// </summary>
        /// <param name="obj">DBConfig object</param>
        /// <returns>UPDATE Sql</returns>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.LookupDAL.DBConfig)obj);
        }
		
        /// <summary>
        /// Generates UPDATE Sql for DBConfig object
        /// </summary>
        /// <param name="dbObj">DBConfig object</param>
        /// <returns>UPDATE Sql</returns>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.DBConfig dbObj)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "UPDATE DBConfig SET ";
                sql += " VersionID='" + dbObj.VersionID.Replace("'", "''") + "'";
                sql += ",VersionDate='" + dbObj.VersionDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                // Matches the single row whose ID equals this object's ID; if there is none, the
                // statement changes nothing.
                sql += " WHERE " + "(ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sql;
        }
		
		public static string getSqlDeleteAll()
        {
            string sql = "";
            // With no WHERE clause this removes every row, and unlike the other builders it has no
            // trailing semicolon.
            sql = "DELETE FROM DBConfig";
            return sql;
        }
		
        /// <summary>
        /// Generates DELETE Sql for DBConfig object
        /// </summary>
        /// <param name="obj">DBConfig object</param>
        /// <returns>DELETE Sql</returns>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.LookupDAL.DBConfig)obj);
        }
		
        /// <summary>
        /// Generates DELETE Sql for DBConfig object
        /// </summary>
        /// <param name="dbObj">DBConfig object</param>
        /// <returns>DELETE Sql</returns>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.DBConfig dbObj)
        {
            // Unlike insert and update, delete does not call Validate; only ID is read.
            string sql = "";
            try
            {
                // Matches on ID alone, so the other field values of dbObj do not affect which row
                // is removed.
                sql = "DELETE FROM DBConfig WHERE " + "(ID='" + dbObj.ID.ToString() + "');";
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
