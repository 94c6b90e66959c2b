namespace SnapPlus.BasicDAL.SQL
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using SnapPlus.SQL;

    /// <summary>
    /// Class that creates the SQL strings for the FarmFieldsXref object
    /// </summary>
    public class FarmFieldsXref
    {
        #region Member Variables

        /// <summary>
        /// The SqlItem delegates below are the same set as in FarmPlans, so both classes can be
        /// driven through one getSql contract.
        /// </summary>
        private getSql _sqlItem;

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Constructor to create the SQL data access functions for the FarmFieldsXref object
        /// </summary>
        public FarmFieldsXref()
            : base()
        {
            this.SqlItem = new getSql() {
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

        #endregion // Constructors

        #region Public Interface

        /// <summary>
        /// Gets/Sets the SQL Item
        /// </summary>
        public getSql SqlItem
        {
            get {
                return this._sqlItem;
            }

            set {
                this._sqlItem = value;
            }
        }

        /// <summary>
        /// Gets the basic SQL command text for the FarmFieldsXref object
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM FarmFieldsXref"; }
        }

        /// <summary>
        /// Creates the table in the database
        /// </summary>
        /// <returns>SQL statement to create the FarmFieldsXref Table</returns>
        public static string getSqlCreate()
        {
            string x = "";
			x += "CREATE TABLE IF NOT EXISTS FarmFieldsXref (";
			x += "ID\t\t\t\tGuid,";
			x += "farmID\t\t\tGuid Not Null,";
			x += "fieldID\t\t\tGuid Not Null,";
			x += "CONSTRAINT pk_ID 		PRIMARY KEY (ID),";
			// ON DELETE CASCADE removes a link row when its farm or field is deleted. SQLite
			// enforces foreign keys only when foreign key support is switched on for the
			// connection.
			x += "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID)	 ON DELETE CASCADE,";
			// Nothing here prevents duplicate links. Two rows with different IDs may join the same
			// farm and field.
			x += "CONSTRAINT fk_fieldID	FOREIGN KEY (fieldID)	REFERENCES Fields(ID)    ON DELETE CASCADE)";
			x += ";";
            return x;
        }

        /// <summary>
        /// Order by string for SELECT
        /// </summary>
        /// <returns>SQL statement to create the Order By clause</returns>
        public static string getSqlOrderBy()
        {
            return ("");
        }

        /// <summary>
        /// Gets an insert sql statement
        /// </summary>
        /// <param name="obj">Class containing the data to insert</param>
        /// <returns>Insert Sql Statement</returns>
        public static string getSqlInsert(object obj)
        {
            string x = "";
            // The runtime type must match exactly. Anything other than FarmFieldsXref or
            // List<FarmFieldsXref> yields an empty string, and a null obj throws here.
            Type tType = obj.GetType();

            if (tType.Equals(typeof(SnapPlus.BasicDAL.FarmFieldsXref))) {
                x = getSqlInsert((SnapPlus.BasicDAL.FarmFieldsXref)obj);
            } else if (tType.Equals(typeof(List<SnapPlus.BasicDAL.FarmFieldsXref>))) {
                x = getSqlInsert((List<SnapPlus.BasicDAL.FarmFieldsXref>)obj);
            }
            return x;
        }

        /// <summary>
        /// Gets a list of insert sql statements
        /// </summary>
        /// <param name="dbObjs">A list of FarmFieldsXref objects</param>
        /// <returns>Insert Sql Statements</returns>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.FarmFieldsXref> dbObjs)
        {
            int capacity = 200;
            if (dbObjs.Count > 200) {
                capacity = 2048;
            }

            StringBuilder x = new StringBuilder("", capacity);
            foreach (SnapPlus.BasicDAL.FarmFieldsXref dbObj in dbObjs) {
                // Every link in the list is written whatever its IsDirty flag, so an empty list
                // gives an empty string.
                x.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return x.ToString();
        }

        /// <summary>
        /// Gets an insert sql statement
        /// </summary>
        /// <param name="dbObj">Object containing the data to insert</param>
        /// <returns>Insert Sql Statement</returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.FarmFieldsXref dbObj)
        {
            string sqlCmdText = "";
            dbObj.Validate();

            try {
				// INSERT OR REPLACE upserts on the ID primary key. Reusing an ID moves that link
				// to the new farm and field pair.
				sqlCmdText = "INSERT OR REPLACE INTO FarmFieldsXref";
				sqlCmdText += " (ID,farmID,fieldID)";
				sqlCmdText += " VALUES (";
				sqlCmdText += " '" + dbObj.ID.ToString() + "'";
				sqlCmdText += ",'" + dbObj.farmID.ToString() + "'";
				sqlCmdText += ",'" + dbObj.fieldID.ToString() + "'";
				sqlCmdText += ");";
            } catch {
                throw;
            }

            return sqlCmdText;
        }

        /// <summary>
        /// Gets an insert sql statement
        /// </summary>
        /// <param name="dbObj">Object containing the data to insert</param>
        /// <param name="IsDirty">To trigger the IsDirty check</param>
        /// <returns>Insert Sql Statement</returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.FarmFieldsXref dbObj, bool IsDirty)
        {
            string sqlCmdText = "";
            // This body matches the single-argument overload. IsDirty does not change the result.
            dbObj.Validate();

            try {
				sqlCmdText = "INSERT OR REPLACE INTO FarmFieldsXref";
				sqlCmdText += " (ID,farmID,fieldID)";
				sqlCmdText += " VALUES (";
				sqlCmdText += " '" + dbObj.ID.ToString() + "'";
				sqlCmdText += ",'" + dbObj.farmID.ToString() + "'";
				sqlCmdText += ",'" + dbObj.fieldID.ToString() + "'";
				sqlCmdText += ");";
            } catch {
                throw;
            }

            return sqlCmdText;
        }

        /// <summary>
        /// Gets a Update WHERE sql statement
        /// </summary>
        /// <param name="obj">Object containing the data to update</param>
        /// <param name="WhereSql">Where statement for the update</param>
        /// <returns>Update Where Sql Statement</returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.FarmFieldsXref)obj, WhereSql);
        }

        /// <summary>
        /// Gets a Update WHERE sql statement
        /// </summary>
        /// <param name="dbObj">Object containing the data to update</param>
        /// <param name="WhereSql">Where statement for the update</param>
        /// <returns>Update Where Sql Statement</returns>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.FarmFieldsXref dbObj, string WhereSql)
        {
            string sqlCmdText = "";
            dbObj.Validate();

            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) {
                // Without a condition, the update matches this link's own ID. This default already
                // ends in a semicolon, and another is appended below.
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            } else if (!WhereSql.ToLower().Contains("where")) {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";

            try {
				// A broad condition rewrites every matching link to the same farm and field, and
				// ID stays unchanged.
				sqlCmdText = "UPDATE FarmFieldsXref SET ";
				sqlCmdText += " farmID='" + dbObj.farmID.ToString() + "'";
				sqlCmdText += ",fieldID='" + dbObj.fieldID.ToString() + "'";
				sqlCmdText += WhereSql;
            } catch {
                throw;
            }

            return sqlCmdText;
        }

        /// <summary>
        /// Gets a Update WHERE sql statement
        /// </summary>
        /// <param name="obj">Object containing the data to update</param>
        /// <returns>Update Sql Statement</returns>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.FarmFieldsXref)obj);
        }

        /// <summary>
        /// Gets a Update WHERE sql statement
        /// </summary>
        /// <param name="dbObj">Object containing the data to update</param>
        /// <returns>Update Sql Statement</returns>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.FarmFieldsXref dbObj)
        {
            string sqlCmdText = "";
            dbObj.Validate();

            try {
				sqlCmdText = "UPDATE FarmFieldsXref SET ";
				sqlCmdText += " farmID='" + dbObj.farmID.ToString() + "'";
				sqlCmdText += ",fieldID='" + dbObj.fieldID.ToString() + "'";
				sqlCmdText += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            } catch {
                throw;
            }

            return sqlCmdText;
        }

        /// <summary>
        /// Gets a delete all sql statement
        /// </summary>
        /// <returns>Delete ALL Sql Statement</returns>
        public static string getSqlDeleteAll()
        {
            // This has no WHERE clause. It clears every farm-to-field link at once.
            return "DELETE FROM FarmFieldsXref";
        }

        /// <summary>
        /// Gets a delete where table primary key is equal sql statement
        /// </summary>
        /// <param name="obj">Object containing the key to use to delete</param>
        /// <returns>Delete by ID Sql Statement</returns>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.FarmFieldsXref)obj);
        }

        /// <summary>
        /// Gets a delete where table primary key is equal sql statement
        /// </summary>
        /// <param name="dbObj">Object containing the key to use to delete</param>
        /// <returns>Delete by ID Sql Statement</returns>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.FarmFieldsXref dbObj)
        {
            string sqlCmdText = "";

            try {
                // Deleting a link leaves the farm and the field rows in place. Only the
                // cross-reference row goes.
                sqlCmdText = "DELETE FROM FarmFieldsXref WHERE (ID='" + dbObj.ID.ToString() + "');";
            } catch {
                throw;
            }

            return sqlCmdText;
        }

        #endregion // Public Interface
    }
}
