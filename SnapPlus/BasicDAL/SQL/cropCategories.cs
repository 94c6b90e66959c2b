namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// SQL for the cropCategories table
    /// </summary>
    public class CropCategories
    {
        #region Fields
        private getSql _sqlItem;
        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CropCategories()
        {
            // default(getSql) leaves every slot unset, so all eight assignments below are needed.
            // This works only because getSql is a value type.
            getSql sqlItem = default(getSql);
            sqlItem.CommandText = CropCategories.CommandText;
            sqlItem.Create = CropCategories.getSqlCreate;
            sqlItem.OrderBy = CropCategories.getSqlOrderBy;
            sqlItem.DeleteAll = CropCategories.getSqlDeleteAll;
            // The DeleteAllByID slot gets the single-row delete by ID. The whole-table delete is
            // bound to DeleteAll.
            sqlItem.DeleteAllByID = CropCategories.getSqlDeleteByID;
            // The overload bound here is whichever getSqlInsert signature matches the getSql
            // member.
            sqlItem.Insert = CropCategories.getSqlInsert;
            sqlItem.UpdateWhere = CropCategories.getSqlUpdateWhere;
            sqlItem.UpdateByID = CropCategories.getSqlUpdateByID;
            SqlItem = sqlItem;
        }
        #endregion

        #region Public Properties
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// text representation of the standard select command for this object
        /// a simple: SELECT * from thisTable.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM CropCategories"; }
        }

        #endregion

        #region public methods

        public static string getSqlCreate()
        {
            string txtSQL = "";
            // IF NOT EXISTS lets this run on every start-up, but an existing table keeps its old
            // shape.
            txtSQL += "CREATE TABLE IF NOT EXISTS CropCategories (";
            txtSQL += "    ID				Guid,";
            txtSQL += "farmID			Guid Not Null,";
            // The 'missing' default applies only when Name is left out. Every insert and update in
            // this class supplies Name, so these statements never use it.
            txtSQL += "Name			Text Not Null Default 'missing',";
            txtSQL += "Notes			Text	Not Null Default '',";
            // This file puts the separating comma at the start of the next constraint line, so the
            // last column line is the one that ends in a comma.
            txtSQL += "CONSTRAINT pk_ID 		PRIMARY KEY (ID)";
            // farmID has no ON DELETE action, so a farm that still has categories cannot be
            // deleted while foreign-key enforcement is on.
            txtSQL += ",CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))";
            txtSQL += ";";
            return txtSQL;
        }

        /// <summary>
        /// SQL default Order by clause for the table
        /// </summary>
        /// <returns></returns>
        public static string getSqlOrderBy()
        {
            string txtSQL = "";
            // This has no leading space or semicolon, so the caller supplies the separator.
            txtSQL += "ORDER BY Name";
            return txtSQL;
        }

        /// <summary>
        /// get the appropriate SQL script to insert the object 
        /// or List of objects into a database.  use:
        ///   [IDbCommand].CommandText = getSqlInsert(object)
        /// </summary>
        /// <param name="obj">the object type that should be the same type as this DAO</param>
        /// <returns>Blank for error, or the script otherwise,  error about types mismatch</returns>
        public static string getSqlInsert(object obj)
        {
            string txtSQL = "";
            // A null obj throws here. Only an exact CropCategories or List<CropCategories>
            // matches; any other type returns an empty string.
            System.Type typ = obj.GetType();//get the object type
            if (typ.Equals(typeof(SnapPlus.BasicDAL.CropCategories)))
            {
                txtSQL = CropCategories.getSqlInsert((SnapPlus.BasicDAL.CropCategories)obj);
            }
            else if (typ.Equals(typeof(System.Collections.Generic.List<SnapPlus.BasicDAL.CropCategories>)))
            {
                txtSQL = CropCategories.getSqlInsert((System.Collections.Generic.List<SnapPlus.BasicDAL.CropCategories>)obj);
            }
            return txtSQL;
        }

        /// <summary>
        /// get the SQL script to insert a collection of DbObjects .
        /// use [IDbCommand].CommandText= getSqlInsert();
        /// </summary>
        /// <param name="dbObjs">a Generic list collection of DbObjects</param>
        /// <returns></returns>
        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.BasicDAL.CropCategories> dbObjs)
        {
            int bldSize = 200;
            // This is only an initial capacity. The builder grows, so long lists still produce the
            // whole script.
            if (dbObjs.Count > 200) { bldSize = 2048; }
            System.Text.StringBuilder bldSQL = new System.Text.StringBuilder("", bldSize);

            foreach (SnapPlus.BasicDAL.CropCategories dbObj in dbObjs)
            {
                // Each insert ends in ';', so the result runs as several statements, one per
                // element. An empty list gives an empty string.
                bldSQL.Append(CropCategories.getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return bldSQL.ToString();
        }

        /// <summary>
        /// Get the SQL script to do an insert for the particular database object.
        /// use [IDbCommand].CommandText = getSqlInsert(typedDbObject)
        /// </summary>
        /// <param name="dbObj">the class object built off this table</param>
        /// <returns>SQL script to insert this object into a database</returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.CropCategories dbObj)
        {
            string txtSQL = "";
            // Validate runs first, so an invalid object throws and no SQL is produced.
            dbObj.Validate();
            try
            {
                // OR REPLACE makes an existing row with the same ID get replaced, so this serves
                // both new and existing categories.
                txtSQL = "INSERT OR REPLACE INTO CropCategories";
                // The column order here must match the order of the values appended below.
                txtSQL += " (ID,farmID,Name,Notes)";
                txtSQL += " VALUES (";

                // Guid.ToString() gives the 36-character hyphenated text that the WHERE (ID='...')
                // clauses below compare against.
                txtSQL += " '" + dbObj.ID.ToString() + "'";

                txtSQL += ",'" + dbObj.farmID.ToString() + "'";

                // Quotes are doubled to keep the value one literal. For example, Joe's becomes
                // 'Joe''s'. A null Name or Notes throws here.
                txtSQL += ",'" + dbObj.Name.Replace("'", "''") + "'";

                txtSQL += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                txtSQL += ");";
            }
            catch { throw; }
            return txtSQL;
        }

        /// <summary>
        /// Get the SQL script to do an insert or replace for the particular database object.
        /// use [IDbCommand].CommandText = getSqlInsert(typedDbObject, typedDbObject.IsDirty)
        /// </summary>
        /// <param name="dbObj">the class object built off this table</param>
        /// <param name="IsDirty">the object's dirty flag</param>
        /// <returns>SQL script to insert the table into a database</returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.CropCategories dbObj, bool IsDirty)
        {
            string txtSQL = "";
            dbObj.Validate();
            try
            {
                // This builds the same statement as the one-argument overload, and the list path
                // always calls this one.
                txtSQL = "INSERT OR REPLACE INTO CropCategories";
                txtSQL += " (ID,farmID,Name,Notes)";
                txtSQL += " VALUES (";

                txtSQL += " '" + dbObj.ID.ToString() + "'";

                txtSQL += ",'" + dbObj.farmID.ToString() + "'";

                txtSQL += ",'" + dbObj.Name.Replace("'", "''") + "'";

                txtSQL += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                txtSQL += ");";
            }
            catch { throw; }
            return txtSQL;
        }

        /// <summary>
        /// Get the SQL script to do an update for the particular database object 
        /// using column names where [*this.table*].[PK1] = this.[PK1] AND [*this.table*].[PK2] = this.[PK2].
        /// use [IDbCommand].CommandText = getSqlUpdateWhere(typedDbObject, "WHERE PK1 = '" + this.Field1 + "' AND PK2 = '" + this.Field2 + "'; ")
        /// </summary>
        /// <param name="obj">the class object built off this table</param>
        /// <param name="WhereSql">the Where clause for your update</param>
        /// <returns>SQL script to update the table</returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.CropCategories)obj, WhereSql);
        }

        /// <summary>
        /// Get the SQL script to do an update for the particular database object 
        /// using column names where [WhereSql].
        /// Example getSqlUpdateWhere(dbObject, "WHERE " + *this.table*.PK1+ " = " + dbObj.PK1);
        /// use IDbCommand.CommandText = s_*this.table*.getSqlUpdateWhere(typedDbObject, "WHERE " + *this.table*.PK1 + " = '" + dbObj.PK1 + "'; ");
        /// </summary>
        /// <param name="dbObj">CropCategories</param>
        /// <param name="WhereSql">the where clause</param>
        /// <returns>the sQL</returns>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.CropCategories dbObj, string WhereSql)
        {
            string txtSQL = "";
            dbObj.Validate();
            //trim any spaces off
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                //add a where clause to link to the primary keys
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                //add the where clause
                WhereSql = "WHERE " + WhereSql;
            }
            //pad it just a bit for proper SQL
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is never set, so the row key cannot change through an update.
                txtSQL = "UPDATE CropCategories SET ";

                txtSQL += " farmID='" + dbObj.farmID.ToString() + "'";

                txtSQL += ",Name='" + dbObj.Name.Replace("'", "''") + "'";

                txtSQL += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";

                // The WHERE clause is appended last. Without it every category row would be
                // updated.
                txtSQL += WhereSql;
            }
            catch { throw; }
            return txtSQL;
        }

        /// <summary>
        /// Get the SQL script to do an update for the particular database object using the primary key.
        /// use [IDbCommand].CommandText = getSqlUpdateByID(typedDbObject)
        /// </summary>
        /// <param name="obj">CropCategories class object</param>
        /// <returns>SQL script to update the table</returns>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.CropCategories)obj);
        }

        /// <summary>
        /// Get the update SQL for an object
        /// </summary>
        /// <param name="dbObj">CropCategories class object</param>
        /// <returns>SQL string for this object</returns>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.CropCategories dbObj)
        {
            string txtSQL = "";
            dbObj.Validate();
            try
            {
                txtSQL = "UPDATE CropCategories SET ";

                txtSQL += " farmID='" + dbObj.farmID.ToString() + "'";

                txtSQL += ",Name='" + dbObj.Name.Replace("'", "''") + "'";

                txtSQL += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";

                // Only the row whose ID text matches is changed. If none matches, nothing happens
                // and no error is raised.
                txtSQL += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return txtSQL;
        }
        /// <summary>
        /// Script to delete ALL records in this table.
        /// Good for cleaning and refreshing tables that are not user modifiable.
        /// </summary>
        /// <returns>the Delete script</returns>
		public static string getSqlDeleteAll()
		{
			string SQL;
			// There is no WHERE and no semicolon, so every category row is removed, and the caller
			// adds a separator when combining statements.
			SQL = "DELETE FROM CropCategories";
			return SQL;
		}

        /// <summary>
        /// Script to delete a given object
        /// </summary>
        /// <param name="obj">CropCategories object</param>
        /// <returns>the Delete script</returns>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.CropCategories)obj);
        }

        /// <summary>
        /// Script to delete a given object
        /// </summary>
        /// <param name="dbObj">CropCategories object</param>
        /// <returns>the Delete script</returns>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.CropCategories dbObj)
        {
            string txtSQL = "";
            try
            {
                // Only ID is read, so Validate is not needed to delete.
                txtSQL = "DELETE FROM CropCategories WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return txtSQL;
        }
        #endregion

    }
}
