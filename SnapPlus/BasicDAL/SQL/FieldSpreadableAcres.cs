using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
	/// <summary>
	/// Builds SQL text for per-field spreadable acreage rows, each tied to a farm, a field, a crop
	/// year and a season code.
	/// </summary>
	public class FieldSpreadableAcres
	{
		#region Private Fields --------------------------
        private getSql _sqlItem;

		#endregion
 
		#region Public data access methods --------------------------
        #region Constructor ------------------
        public FieldSpreadableAcres()
        {
            // Exposes the same builder set through getSql as Fields does, so both tables are
            // driven the same way.
            SqlItem = new getSql()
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
        #endregion
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        #region SQL Statements --------------------------
        public static string CommandText
        {
            get { return "SELECT * FROM FieldSpreadableAcres"; }
        }
        public static string getSqlCreate()
		{
			// Both foreign keys use ON DELETE CASCADE, so deleting a farm or field also deletes
			// its acreage rows. SQLite enforces this only when foreign key checking is turned on
			// for the connection.
			return "" +
			"CREATE TABLE IF NOT EXISTS FieldSpreadableAcres ("+
			"ID				Guid,"+
			"farmID			Guid Not Null,"+
			"fieldID			Guid Not Null,"+
			"IsLocked		Boolean     Default '0',"+
			"cropYear		Integer		Default '0',"+
			"SeasonCode		Integer		Default '0',"+
			"Acres			Real		Default '0',"+
			"CONSTRAINT pk_ID 		PRIMARY KEY (ID),"+
			"CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID)	 ON DELETE CASCADE,"+
			"CONSTRAINT fk_fieldID	FOREIGN KEY (fieldID)	REFERENCES Fields(ID)    ON DELETE CASCADE)"+
			";";
		}

        #region Public CRUD SQL methods --------------------------
        public static string getSqlOrderBy()
        {
            // Returns an empty order clause, so rows come back in whatever order SQLite returns
            // them.
            return "";
        }

        public static string getSqlInsert(object obj)
        {
            //converts runtime types of Core data types to calls to specialized methods
            string sql = "";

            // Only the exact item type or an exact List of it is handled. Any other type yields an
            // empty string.
            Type t = obj.GetType();
            if (t.Equals(typeof(BasicDAL.FieldSpreadableAcres)))
            {
                sql = getSqlInsert((BasicDAL.FieldSpreadableAcres)obj);
            }
            else if (t.Equals(typeof(List<BasicDAL.FieldSpreadableAcres>)))
            {
                sql = getSqlInsert((List<BasicDAL.FieldSpreadableAcres>)obj);
            }
            return sql;
        }

        public static string getSqlInsert(List<BasicDAL.FieldSpreadableAcres> dbObjs)
        {
            // Sets only the starting capacity of the builder, using the same 200 and 2048 sizes as
            // Fields. The builder grows as needed.
            int javaArrayListStartSize = dbObjs.Count <= 200 ? 200 : 2048;
            StringBuilder sb = new StringBuilder("", javaArrayListStartSize);
            foreach (BasicDAL.FieldSpreadableAcres dbObj in dbObjs)
            {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }


        /// <summary>
        /// Create a INSERT statement to add the row data to the database
        /// </summary>
        /// <param name="dbObj"></param>
        public static string getSqlInsert(BasicDAL.FieldSpreadableAcres dbObj)
		{
			// Store results in this String variable
			string sql = "";

            // Called before building anything, so a failed check means no statement is produced.
            dbObj.Validate();
            
            try {
                // Create the INSERT statement
                sql = "INSERT OR REPLACE INTO FieldSpreadableAcres";
                // INSERT OR REPLACE on ID rewrites the whole row. The column list must stay in
                // step with the values below.
                sql += " (ID,farmID,fieldID,IsLocked,cropYear,SeasonCode,Acres)";
                sql += " VALUES (";
                
                sql += " '" + dbObj.ID.ToString() + "'";
                sql += ",'" + dbObj.farmID.ToString() + "'";
                sql += ",'" + dbObj.fieldID.ToString() + "'";
                sql += "," + Convert.ToInt32(dbObj.IsLocked).ToString();
                sql += "," + dbObj.cropYear.ToString();
                sql += "," + dbObj.SeasonCode.ToString();
                // Acres goes through ToSQLiteRealString here, as in the update builders.
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
                sql += ");";
            }
            catch
            {
                throw;
            }

            return sql;
        }

        /// <summary>
        /// Create a INSERT statement to add the row data to the database
        /// </summary>
        /// <param name="dbObj"></param>
        public static string getSqlInsert(BasicDAL.FieldSpreadableAcres dbObj, Boolean IsDirty)
        {
            // Store results in this String variable
            string sql = "";

            dbObj.Validate();

            try
            {
                // Create the INSERT statement
                sql = "INSERT OR REPLACE INTO FieldSpreadableAcres";
                sql += " (ID,farmID,fieldID,IsLocked,cropYear,SeasonCode,Acres)";
                sql += " VALUES (";
                
                sql += " '" + dbObj.ID.ToString() + "'";
                sql += ",'" + dbObj.farmID.ToString() + "'";
                sql += ",'" + dbObj.fieldID.ToString() + "'";
                sql += "," + Convert.ToInt32(dbObj.IsLocked).ToString();
                sql += "," + dbObj.cropYear.ToString();
                sql += "," + dbObj.SeasonCode.ToString();
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
                sql += ");";
            }
            catch
            {
                throw;
            }

            return sql;
        }

        /// <summary>
        /// The cast throws InvalidCastException if obj is not a FieldSpreadableAcres object.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((BasicDAL.FieldSpreadableAcres)obj, WhereSql);
        }

        /// <summary>
        /// Create a UPDATE statement to change the data in the database
        /// </summary>
        /// <param name="WhereSql">Everything that would go AFTER a "WHERE", e.g.:"((Description='this') AND (Total_00&gt;0)) OR (Name='fred')"</param>
        /// <param name="dbObj"></param>
        public static string getSqlUpdateWhere(BasicDAL.FieldSpreadableAcres dbObj, string WhereSql)
        {
            // Store results in this String variable
            string sql = "";

            dbObj.Validate();
            
            // Same clause rules as in Fields. An empty clause gets a trailing ");" and then
            // another ";", and any text containing "where" is used as it stands.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where")) {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";

            try {
                // Create the UPDATE statement
                sql = "UPDATE FieldSpreadableAcres SET ";
                sql += " farmID='" + dbObj.farmID.ToString() + "'";
                sql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sql += ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
                sql += ",cropYear=" + dbObj.cropYear.ToString();
                sql += ",SeasonCode=" + dbObj.SeasonCode.ToString();
                // Culture-independent formatting, so the value stays valid under any culture.
                sql += ",Acres=" + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
                sql += WhereSql;
            }
            catch {
                throw;
            }

            return sql;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((BasicDAL.FieldSpreadableAcres)obj);
        }
        /// <summary>
        /// Create a UPDATE statement to change the data in the database
        /// </summary>
        /// <param name="dbObj"></param>
        public static string getSqlUpdateByID(BasicDAL.FieldSpreadableAcres dbObj)
		{
			// Store results in this String variable
			string sql = "";

			dbObj.Validate();

			try {
				// Create the UPDATE statement
				sql = "UPDATE FieldSpreadableAcres SET ";
				sql += " farmID='" + dbObj.farmID.ToString() + "'";
				sql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
				sql += ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
				sql += ",cropYear=" + dbObj.cropYear.ToString();
				sql += ",SeasonCode=" + dbObj.SeasonCode.ToString();
				sql += ",Acres=" + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
				// Changes nothing, and raises no error, if no row has this ID.
				sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch {
				throw;
			}

			return sql;
		}

        public static string getSqlDeleteAll()
        {
            return "DELETE FROM FieldSpreadableAcres";
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((BasicDAL.FieldSpreadableAcres)obj);
        }
        /// <summary>
        /// Create a DELETE statement to remove this row from the database
        /// </summary>
        /// <param name="dbObj"></param>
        public static string getSqlDeleteByID(BasicDAL.FieldSpreadableAcres dbObj)
        {
            //// Store results in this String variable
            string sql = "";

            // Only ID is read here. Validate is not called before deleting.
            try
            {
                //// Create the DELETE statement
                sql = "DELETE FROM FieldSpreadableAcres WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return sql;
        }
        #endregion
        #endregion
        #endregion
	}
}
