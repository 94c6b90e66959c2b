/*
 * Builds the SQL text for one SQLite table of soil test sample rows: its CREATE statement, a
 * default SELECT and ORDER BY, INSERT OR REPLACE, UPDATE and DELETE scripts. Every builder is
 * static and returns a string; callers run it themselves, for example as an IDbCommand's
 * CommandText. The constructor binds these builders into a getSql value so that generic code can
 * reach them without knowing this class. Each row builder reads all columns from a
 * SnapPlus.BasicDAL.SoilTestSamples object, calls its Validate first (the delete builder
 * excepted), doubles single quotes in text and passes numbers through ToSQLiteRealString. The
 * column lists in the create, insert and update builders must be kept in step by hand.
 */
namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// SQL for the SoilTestSamples table
    /// </summary>
    public class SoilTestSamples
    {
        #region Fields
        /// <summary>
        /// Holds the bound set of SQL builders, filled once by the constructor and then exposed
        /// through SqlItem.
        /// </summary>
        private getSql _sqlItem;
        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SoilTestSamples()
        {
            // Starts from the default getSql value and sets its members one by one, binding each
            // to a static method or property of this class.
            getSql sqlItem = default(getSql);
            // CommandText is copied as a string value here, while every other member below is
            // bound to a method.
            sqlItem.CommandText = SoilTestSamples.CommandText;
            sqlItem.Create = SoilTestSamples.getSqlCreate;
            sqlItem.OrderBy = SoilTestSamples.getSqlOrderBy;
            sqlItem.DeleteAll = SoilTestSamples.getSqlDeleteAll;
            // The member named DeleteAllByID is bound to the single-row delete, which removes only
            // the row whose ID matches the given object.
            sqlItem.DeleteAllByID = SoilTestSamples.getSqlDeleteByID;
            sqlItem.Insert = SoilTestSamples.getSqlInsert;
            sqlItem.UpdateWhere = SoilTestSamples.getSqlUpdateWhere;
            sqlItem.UpdateByID = SoilTestSamples.getSqlUpdateByID;
            // Stored through the property rather than straight into the field; both paths end in
            // _sqlItem.
            SqlItem = sqlItem;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gives callers the bound builders; the setter lets them replace the whole set.
        /// </summary>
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
            // Has no trailing semicolon or ORDER BY, so callers can append clauses such as
            // getSqlOrderBy to it.
            get { return "SELECT * FROM SoilTestSamples"; }
        }
        #endregion


        #region Public Methods

        /// <summary>
        /// get SQL to Create the table
        /// </summary>
        /// <returns></returns>
        public static string getSqlCreate()
        {
            // The statement is built by plain concatenation, so each piece carries its own
            // separating comma and the tabs only pad the text.
            string txtSQL = "";
            txtSQL += "CREATE TABLE IF NOT EXISTS SoilTestSamples (";
            // ID carries no Not Null here; it becomes the primary key through the pk_ID constraint
            // further down.
            txtSQL += "    ID			Guid,";
            txtSQL += "farmID			Guid Not Null,";
            txtSQL += "fieldID			Guid Not Null,";
            txtSQL += "testID			Guid Not Null,";
            txtSQL += "Name			Text Not Null,";
            // Text columns marked Not Null Default '' get an empty string when an insert leaves
            // them out; the insert builders here always supply them.
            txtSQL += "SourceData		Text		Not Null Default '',";
            // The numeric defaults are written as the quoted text '0' on Real columns.
            txtSQL += "pH			Real		Default '0',";
            txtSQL += "OM			Real		Default '0',";
            txtSQL += "P			Real		Default '0',";
            txtSQL += "K			Real		Default '0',";
            txtSQL += "Ca			Real		Default '0',";
            txtSQL += "Mg			Real		Default '0',";
            txtSQL += "CEC			Real		Default '0',";
            txtSQL += "B			Real		Default '0',";
            txtSQL += "Mn			Real		Default '0',";
            txtSQL += "Zn			Real		Default '0',";
            txtSQL += "S			Real		Default '0',";
            txtSQL += "Cu			Real		Default '0',";
            txtSQL += "Fe			Real		Default '0',";
            txtSQL += "BpH			Real		Default '0',";
            txtSQL += "LimeRec			Real		Default '0',";
            // pkCropDemand, RecNI65 and RecNI85 are the only Real columns marked Not Null; the
            // rest may hold NULL.
            txtSQL += "pkCropDemand		Real    	Not Null Default '0',";
            txtSQL += "SoilSymbol		Text		Not Null Default '',";
            txtSQL += "RecN			Real		Default '0',";
            txtSQL += "RecP2O5			Real		Default '0',";
            txtSQL += "RecK2O			Real		Default '0',";
            txtSQL += "RecCrop2N		Real		Default '0',";
            txtSQL += "RecCrop2P2O5		Real		Default '0',";
            txtSQL += "RecCrop2K2O		Real		Default '0',";
            txtSQL += "RecNI65			Real		Not Null Default '0',";
            txtSQL += "RecNI85			Real		Not Null Default '0',";
            txtSQL += "GeoFeature		Text		Not Null Default '',";
            txtSQL += "Notes			Text		Not Null Default '',";

            // The constraints follow the last column, so the Notes line must keep its trailing
            // comma.
            txtSQL += "CONSTRAINT pk_ID	PRIMARY KEY (ID),";
            // The farm key has no ON DELETE action, unlike the field and soil test keys below, so
            // deleting a farm does not remove its sample rows through this constraint.
            txtSQL += "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
            // With ON DELETE CASCADE, deleting a Fields row removes its samples when SQLite
            // enforces foreign keys.
            txtSQL += "CONSTRAINT fk_fieldID	FOREIGN KEY (fieldID)	REFERENCES Fields(ID)	ON DELETE CASCADE,";
            // The final parenthesis closes the column list that was opened on the CREATE line.
            txtSQL += "CONSTRAINT fk_testID	FOREIGN KEY (testID)	REFERENCES SoilTests(ID)	ON DELETE CASCADE)";
            txtSQL += ";";
            return txtSQL;
        }
        /// <summary>
        /// SQL default Order by clause for the table
        /// </summary>
        /// <returns></returns>
        public static string getSqlOrderBy()
        {
            // Returned without a leading space, so a caller joining it to CommandText must add
            // one: "SELECT * FROM SoilTestSamples" + " " + "ORDER BY Name".
            string txtSQL = "";
            txtSQL += "ORDER BY Name";
            return txtSQL;
        }

        /// <summary>
        /// get the appropriate SQL script to insert the object 
        /// or List of objects into a database.  use:
        ///   [IDbCommand].CommandText = getSqlInsert(object)
        /// </summary>
        /// <param name="obj">the object type that should be the same type
        /// as this DAO</param>
        /// <returns>Blank for error, or the script otherwise,  
        /// error about types mismatch</returns>
        public static string getSqlInsert(object obj)
        {
            // Stays empty when no branch matches, so an object of any other type yields "" rather
            // than an exception.
            string txtSQL = "";
            // A null argument throws here, before any branch is tried.
            System.Type typ = obj.GetType();//get the object type
            // The test is exact type equality, so a subclass of the row type, or any other
            // collection type, falls through to the empty result.
            if (typ.Equals(typeof(SnapPlus.BasicDAL.SoilTestSamples)))
            {
                txtSQL = getSqlInsert((SnapPlus.BasicDAL.SoilTestSamples)obj);
            }
            else if (typ.Equals(typeof(System.Collections.Generic.List<SnapPlus.BasicDAL.SoilTestSamples>)))
            {
                // Only a List of the row type is matched here; arrays and other enumerables fall
                // through.
                txtSQL = getSqlInsert((System.Collections.Generic.List<SnapPlus.BasicDAL.SoilTestSamples>)obj);
            }
            return txtSQL;
        }

        /// <summary>
        /// get the SQL script to insert a collection of DbObjects .
        /// use [IDbCommand].CommandText= getSqlInsert();
        /// </summary>
        /// <param name="dbObjs">a Generic list collection of DbObjects</param>
        /// <returns></returns>
        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.BasicDAL.SoilTestSamples> dbObjs)
        {
            // Only the starting capacity of the builder; it grows as needed, so the 200 and 2048
            // sizes do not limit the output.
            int bldSize = 200;
            if (dbObjs.Count > 200) { bldSize = 2048; }
            System.Text.StringBuilder bldSQL = new System.Text.StringBuilder("", bldSize);

            // Statements are appended in list order with no separator; each one ends in ";" so the
            // result is a single multi-statement script, and an empty list returns "".
            foreach (SnapPlus.BasicDAL.SoilTestSamples dbObj in dbObjs)
            {
                // Any exception from one object's Validate stops the loop, and no partial script
                // is returned.
                bldSQL.Append(SoilTestSamples.getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return bldSQL.ToString();
        }

        /// <summary>
        /// Get the SQL script to do an insert for the particular database object.
        /// use [IDbCommand].CommandText = getSqlInsert(typedDbObject)
        /// </summary>
        /// <param name="dbObj">the class object built off this table</param>
        /// <returns>SQL script to insert this object into a database</returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.SoilTestSamples dbObj)
        {
            // Validate runs on the object before any SQL text is built.
            string txtSQL = "";
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE makes an existing row with the same ID be replaced, so the
                // same script serves for new and for changed samples.
                txtSQL = "INSERT OR REPLACE INTO SoilTestSamples";
                // Lists all 33 columns; the VALUES below must follow exactly this order and count,
                // and both must match getSqlCreate.
                txtSQL += " (ID,farmID,fieldID,testID,Name,SourceData,pH,OM,P,K,Ca,Mg,CEC,B,Mn,Zn,S,Cu,Fe,BpH,LimeRec,pkCropDemand,SoilSymbol,RecN,RecP2O5,RecK2O,RecCrop2N,RecCrop2P2O5,RecCrop2K2O,RecNI65,RecNI85,GeoFeature,Notes)";

                txtSQL += " VALUES (";

                // The first value opens with a space instead of a comma; Guids are written as
                // quoted text from ToString.
                txtSQL += " '" + dbObj.ID.ToString() + "'";

                txtSQL += ",'" + dbObj.farmID.ToString() + "'";

                txtSQL += ",'" + dbObj.fieldID.ToString() + "'";

                txtSQL += ",'" + dbObj.testID.ToString() + "'";

                // Single quotes are doubled so text stays inside its SQL literal: north 'A' strip
                // becomes 'north ''A'' strip'. A null Name throws at Replace.
                txtSQL += ",'" + dbObj.Name.Replace("'", "''") + "'";

                txtSQL += ",'" + dbObj.SourceData.Replace("'", "''") + "'";

                // Numeric values are written without quotes, in whatever form ToSQLiteRealString
                // returns.
                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pH);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OM);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CEC);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Cu);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fe);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BpH);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LimeRec);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pkCropDemand);

                // SoilSymbol is the only text column between the numeric ones, and it gets the
                // same quote doubling.
                txtSQL += ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecN);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecP2O5);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecK2O);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2N);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2P2O5);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2K2O);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI65);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI85);

                txtSQL += ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";

                txtSQL += ",'" + dbObj.Notes.Replace("'", "''") + "'";

                // Closes the VALUES list and ends the statement, which lets the list builder chain
                // statements.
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
        public static string getSqlInsert(SnapPlus.BasicDAL.SoilTestSamples dbObj, bool IsDirty)
        {
            // Produces the same text as the one-argument insert; the list builder calls this form,
            // so a column change must be made in both bodies.
            string txtSQL = "";
            dbObj.Validate();
            try
            {
                // The IsDirty argument plays no part in the statement built below.
                txtSQL = "INSERT OR REPLACE INTO SoilTestSamples";
                txtSQL += " (ID,farmID,fieldID,testID,Name,SourceData,pH,OM,P,K,Ca,Mg,CEC,B,Mn,Zn,S,Cu,Fe,BpH,LimeRec,pkCropDemand,SoilSymbol,RecN,RecP2O5,RecK2O,RecCrop2N,RecCrop2P2O5,RecCrop2K2O,RecNI65,RecNI85,GeoFeature,Notes)";

                txtSQL += " VALUES (";

                txtSQL += " '" + dbObj.ID.ToString() + "'";

                txtSQL += ",'" + dbObj.farmID.ToString() + "'";

                txtSQL += ",'" + dbObj.fieldID.ToString() + "'";

                txtSQL += ",'" + dbObj.testID.ToString() + "'";

                txtSQL += ",'" + dbObj.Name.Replace("'", "''") + "'";

                txtSQL += ",'" + dbObj.SourceData.Replace("'", "''") + "'";

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pH);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OM);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CEC);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Cu);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fe);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BpH);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LimeRec);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pkCropDemand);

                txtSQL += ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecN);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecP2O5);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecK2O);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2N);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2P2O5);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2K2O);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI65);

                txtSQL += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI85);

                txtSQL += ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";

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
            // The cast throws InvalidCastException for any other type, unlike
            // getSqlInsert(object), which returns "" instead.
            return getSqlUpdateWhere((SnapPlus.BasicDAL.SoilTestSamples)obj, WhereSql);
        }

        /// <summary>
        /// Get the SQL script to do an update for the particular database object 
        /// using column names where [WhereSql].
        /// Example getSqlUpdateWhere(dbObject, "WHERE " + *this.table*.PK1+ " = " + dbObj.PK1);
        /// use IDbCommand.CommandText = s_*this.table*.getSqlUpdateWhere(typedDbObject, "WHERE " + *this.table*.PK1 + " = '" + dbObj.PK1 + "'; ");
        /// </summary>
        /// <param name="dbObj">SoilTestSamples</param>
        /// <param name="WhereSql">the where clause</param>
        /// <returns>the sQL</returns>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.SoilTestSamples dbObj, string WhereSql)
        {
            // The update builds the same value list as the insert, but as name=value pairs for an
            // existing row.
            string txtSQL = "";
            dbObj.Validate();
            //trim any spaces off
            WhereSql = WhereSql.Trim();
            // An empty or all-space clause falls back to matching the object's own ID.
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
                // ID is left out of the SET list, so the update never changes a row's key.
                txtSQL = "UPDATE SoilTestSamples SET ";

                txtSQL += " farmID='" + dbObj.farmID.ToString() + "'";

                txtSQL += ",fieldID='" + dbObj.fieldID.ToString() + "'";

                txtSQL += ",testID='" + dbObj.testID.ToString() + "'";

                txtSQL += ",Name='" + dbObj.Name.Replace("'", "''") + "'";

                txtSQL += ",SourceData='" + dbObj.SourceData.Replace("'", "''") + "'";

                // Numeric values here go through ToSQLiteRealString, the same as the insert.
                // A change to how reals are written must be made in both
                // places.
                txtSQL += ",pH=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pH);

                txtSQL += ",OM=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OM);

                txtSQL += ",P=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P);

                txtSQL += ",K=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K);

                txtSQL += ",Ca=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);

                txtSQL += ",Mg=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);

                txtSQL += ",CEC=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CEC);

                txtSQL += ",B=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);

                txtSQL += ",Mn=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);

                txtSQL += ",Zn=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);

                txtSQL += ",S=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);

                txtSQL += ",Cu=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Cu);

                txtSQL += ",Fe=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fe);

                txtSQL += ",BpH=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BpH);

                txtSQL += ",LimeRec=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LimeRec);

                txtSQL += ",pkCropDemand=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pkCropDemand);

                txtSQL += ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";

                txtSQL += ",RecN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecN);

                txtSQL += ",RecP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecP2O5);

                txtSQL += ",RecK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecK2O);

                txtSQL += ",RecCrop2N=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2N);

                txtSQL += ",RecCrop2P2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2P2O5);

                txtSQL += ",RecCrop2K2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2K2O);

                txtSQL += ",RecNI65=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI65);

                txtSQL += ",RecNI85=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI85);

                txtSQL += ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";

                txtSQL += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";

                // The clause follows Notes directly; its leading space came from the padding step
                // above.
                txtSQL += WhereSql;
            }
            catch { throw; }
            return txtSQL;
        }

        /// <summary>
        /// Get the SQL script to do an update for the particular database object using the primary key.
        /// use [IDbCommand].CommandText = getSqlUpdateByID(typedDbObject)
        /// </summary>
        /// <param name="obj">SoilTestSamples class object</param>
        /// <returns>SQL script to update the table</returns>
        public static string getSqlUpdateByID(object obj)
        {
            // A wrong type throws InvalidCastException from this cast.
            return getSqlUpdateByID((SnapPlus.BasicDAL.SoilTestSamples)obj);
        }

        /// <summary>
        /// Get the update SQL for an object
        /// </summary>
        /// <param name="dbObj">SoilTestSamples class object</param>
        /// <returns>SQL string for this object</returns>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.SoilTestSamples dbObj)
        {
            // Writes every column except ID and always matches on the object's ID, with no
            // caller-supplied clause.
            string txtSQL = "";
            dbObj.Validate();
            try
            {
                txtSQL = "UPDATE SoilTestSamples SET ";

                txtSQL += " farmID='" + dbObj.farmID.ToString() + "'";

                txtSQL += ",fieldID='" + dbObj.fieldID.ToString() + "'";

                txtSQL += ",testID='" + dbObj.testID.ToString() + "'";

                txtSQL += ",Name='" + dbObj.Name.Replace("'", "''") + "'";

                txtSQL += ",SourceData='" + dbObj.SourceData.Replace("'", "''") + "'";

                // The numeric columns use the same formatting call as the insert and the
                // WHERE-based update; all three bodies must stay alike.
                txtSQL += ",pH=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pH);

                txtSQL += ",OM=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OM);

                txtSQL += ",P=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P);

                txtSQL += ",K=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K);

                txtSQL += ",Ca=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);

                txtSQL += ",Mg=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);

                txtSQL += ",CEC=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CEC);

                txtSQL += ",B=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);

                txtSQL += ",Mn=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);

                txtSQL += ",Zn=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);

                txtSQL += ",S=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);

                txtSQL += ",Cu=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Cu);

                txtSQL += ",Fe=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fe);

                txtSQL += ",BpH=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BpH);

                txtSQL += ",LimeRec=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LimeRec);

                txtSQL += ",pkCropDemand=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pkCropDemand);

                txtSQL += ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";

                txtSQL += ",RecN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecN);

                txtSQL += ",RecP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecP2O5);

                txtSQL += ",RecK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecK2O);

                txtSQL += ",RecCrop2N=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2N);

                txtSQL += ",RecCrop2P2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2P2O5);

                txtSQL += ",RecCrop2K2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2K2O);

                txtSQL += ",RecNI65=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI65);

                txtSQL += ",RecNI85=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI85);

                txtSQL += ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";

                txtSQL += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";

                // Matches exactly one row, or none if no row has this ID; the update itself does
                // not fail in that case.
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
			// Has no WHERE clause, so it clears every row of the table; there is no trailing
			// semicolon either.
			string SQL;
			SQL = "DELETE FROM SoilTestSamples";
			return SQL;
		}

        /// <summary>
        /// Script to delete a given object
        /// </summary>
        /// <param name="obj">SoilTestSamples object</param>
        /// <returns>the Delete script</returns>
        public static string getSqlDeleteByID(object obj)
        {
            // Casts like the update wrapper does, so a wrong type throws here.
            return getSqlDeleteByID((SnapPlus.BasicDAL.SoilTestSamples)obj);
        }

        /// <summary>
        /// Script to delete a given object
        /// </summary>
        /// <param name="dbObj">SoilTestSamples object</param>
        /// <returns>the Delete script</returns>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.SoilTestSamples dbObj)
        {
            // Validate is not called here; the delete depends only on the ID.
            string txtSQL = "";
            try
            {
                // The Guid is written as quoted text in the same form the insert uses, so the
                // comparison matches the stored ID.
                txtSQL = "DELETE FROM SoilTestSamples WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return txtSQL;
        }
        #endregion
    }
}
