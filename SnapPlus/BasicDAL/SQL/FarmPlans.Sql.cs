/*
 * Builds the SQLite statement strings for the FarmPlans table from SnapPlus.BasicDAL.FarmPlans
 * objects: table creation, a base SELECT, insert-or-replace, updates by ID or by a caller-given
 * WHERE clause, and deletes by key or of all rows. The constructor wraps these static builders in
 * a getSql item, so callers reach them through SqlItem without knowing the concrete table class.
 * The object-typed overloads cast and forward to the typed ones. Each statement is assembled by
 * string concatenation, with text columns quote-doubled and real columns routed through
 * SQLiteRealString. The class keeps no state besides that item and executes no SQL itself.
 */
namespace SnapPlus.BasicDAL.SQL
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using SnapPlus.SQL;

    /// <summary>
    /// Class that creates the SQL strings for the FarmPlans object
    /// </summary>
    public class FarmPlans
    {
        #region Member Variables

        /// <summary>
        /// Backing field for SqlItem; filled by the constructor and replaceable through the setter.
        /// </summary>
        private getSql _sqlItem;

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Constructor to create the SQL data access functions for the FarmPlans object
        /// </summary>
        public FarmPlans()
            : base()
        {
            // Each method group is bound to a getSql property; where a builder is overloaded, the
            // compiler picks the overload whose parameters match that property's delegate type.
            // DeleteAllByID receives the single-row delete builder, not getSqlDeleteAll.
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
        /// Gets the basic SQL command text for the FarmPlans object
        /// </summary>
        public static string CommandText
        {
            // Base query with no WHERE or ORDER BY clause, returning every column of every row.
            get { return "SELECT * FROM FarmPlans"; }
        }

        /// <summary>
        /// Creates the table in the database
        /// </summary>
        /// <returns>SQL statement to create the FarmPlans Table</returns>
        public static string getSqlCreate()
        {
            string x = "";
			// IF NOT EXISTS lets this statement run again against a database that already has the
			// table without raising an error. SQLite accepts the Guid, Text, Integer and Real type
			// names as declared, and each default is written as a quoted literal.
			x += "CREATE TABLE IF NOT EXISTS FarmPlans (";
			x += "ID\t\t\t\tGuid,";
			x += "farmID\t\t\tGuid Not Null,";
			x += "preparerID\t\tGuid Not Null,";
			x += "preparerName\t\tText Not Null Default '',";
			x += "CropYear\t\tInteger Not Null Default '2016',";
			x += "ConcFlowNotes\t\tText Not Null Default '',";
			x += "Notes\t\t\tText Not Null Default '',";
			x += "NotesRtf\t\tText  Not Null Default '',";
			x += "LiqWasteManure\t\t\tInteger Not Null DEFAULT '0',";
			x += "LiqWasteWastewater\t\tInteger Not Null DEFAULT '0',";
			x += "LiqWasteLeachate\t\tInteger Not Null DEFAULT '0',";
			x += "LiqWasteStorageRunoff\t\tInteger Not Null DEFAULT '0',";
			x += "LiqWasteFeedlotRunoff\t\tInteger Not Null DEFAULT '0',";
			x += "LiqWastePrecip\t\t\tInteger Not Null DEFAULT '0',";
			x += "LiqWasteStackRunoff\t\tInteger Not Null DEFAULT '0',";
			x += "LiqWasteOffsite\t\t\tInteger Not Null DEFAULT '0',";
			x += "LiqWasteOther\t\t\tInteger Not Null DEFAULT '0',";
			x += "LiqWasteTotal\t\t\tInteger Not Null DEFAULT '0',";
			x += "HaulGallonsApplied\t\tInteger Not Null DEFAULT '0',";
			x += "HaulAverageYearlyAUs\t\tInteger Not Null DEFAULT '0',";
			x += "HaulGalPerAUs\t\t\tReal    Not Null DEFAULT '0',";
			x += "HaulCurrentYearAUs\t\tReal    Not Null DEFAULT '0',";
			x += "HaulTotalAnnualLiquidWaste\tReal    Not Null DEFAULT '0',";
			x += "CONSTRAINT pk_ID 	PRIMARY KEY (ID),";
			// Only farmID carries a foreign key, to Farms(ID), and no ON DELETE action is declared
			// for it; preparerID has no reference constraint.
			x += "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))";
			x += ";";
            return x;
        }

        /// <summary>
        /// Order by string for SELECT
        /// </summary>
        /// <returns>SQL statement to create the Order By clause</returns>
        public static string getSqlOrderBy()
        {
            // Returns an empty string, so no ordering clause is supplied for this table.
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
            // GetType on a null obj throws NullReferenceException. The comparisons test exact type
            // equality, so a subclass of FarmPlans, an array or any other collection type matches
            // neither branch and the method returns the empty string.
            Type tType = obj.GetType();

            if (tType.Equals(typeof(SnapPlus.BasicDAL.FarmPlans))) {
                x = getSqlInsert((SnapPlus.BasicDAL.FarmPlans)obj);
            } else if (tType.Equals(typeof(List<SnapPlus.BasicDAL.FarmPlans>))) {
                // A list is forwarded to the batch builder, which emits one statement per element.
                x = getSqlInsert((List<SnapPlus.BasicDAL.FarmPlans>)obj);
            }
            return x;
        }

        /// <summary>
        /// Gets a list of insert sql statements
        /// </summary>
        /// <param name="dbObjs">A list of FarmPlans objects</param>
        /// <returns>Insert Sql Statements</returns>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.FarmPlans> dbObjs)
        {
            int capacity = 200;
            // Capacity is only an initial size hint: 200 characters for up to 200 rows, 2048
            // beyond that; the StringBuilder grows as needed either way.
            if (dbObjs.Count > 200) {
                capacity = 2048;
            }

            StringBuilder x = new StringBuilder("", capacity);
            foreach (SnapPlus.BasicDAL.FarmPlans dbObj in dbObjs) {
                // Each row yields a complete statement ending in a semicolon, so the result is a
                // batch of statements in list order; an empty list yields an empty string.
                x.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return x.ToString();
        }

        /// <summary>
        /// Gets an insert sql statement
        /// </summary>
        /// <param name="dbObj">Object containing the data to insert</param>
        /// <returns>Insert Sql Statement</returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.FarmPlans dbObj)
        {
            string sqlCmdText = "";
            // Validate runs before any text is built, so an exception it raises stops the method
            // before a statement is produced.
            dbObj.Validate();

            try {
				// INSERT OR REPLACE makes this an upsert on the primary key: when a row with the
				// same ID exists, SQLite deletes it and inserts these values instead of failing
				// with a constraint error.
				sqlCmdText = "INSERT OR REPLACE INTO FarmPlans";
				// The column list order must match the VALUES order below; adding a column means
				// changing both here, in the other insert overload, in both update builders and in
				// getSqlCreate.
				sqlCmdText += " (ID,farmID,preparerID,preparerName,CropYear,ConcFlowNotes,Notes,NotesRtf,LiqWasteManure,LiqWasteWastewater,LiqWasteLeachate,LiqWasteStorageRunoff,LiqWasteFeedlotRunoff,LiqWastePrecip,LiqWasteStackRunoff,LiqWasteOffsite,LiqWasteOther,LiqWasteTotal,HaulGallonsApplied,HaulAverageYearlyAUs,HaulGalPerAUs,HaulCurrentYearAUs,HaulTotalAnnualLiquidWaste)";
				sqlCmdText += " VALUES (";
				sqlCmdText += " '" + dbObj.ID.ToString() + "'";
				sqlCmdText += ",'" + dbObj.farmID.ToString() + "'";
				sqlCmdText += ",'" + dbObj.preparerID.ToString() + "'";
				// Doubling single quotes keeps the text inside its SQL literal; for example it's
				// is written as 'it''s'. A null text property makes Replace throw, and the catch
				// below passes that exception on.
				sqlCmdText += ",'" + dbObj.preparerName.Replace("'","''") + "'";
				// Integer columns are written unquoted through ToString.
				sqlCmdText += "," + dbObj.CropYear.ToString();
				sqlCmdText += ",'" + dbObj.ConcFlowNotes.Replace("'","''") + "'";
				sqlCmdText += ",'" + dbObj.Notes.Replace("'","''") + "'";
				sqlCmdText += ",'" + dbObj.NotesRtf.Replace("'","''") + "'";
				sqlCmdText += "," + dbObj.LiqWasteManure.ToString();
				sqlCmdText += "," + dbObj.LiqWasteWastewater.ToString();
				sqlCmdText += "," + dbObj.LiqWasteLeachate.ToString();
				sqlCmdText += "," + dbObj.LiqWasteStorageRunoff.ToString();
				sqlCmdText += "," + dbObj.LiqWasteFeedlotRunoff.ToString();
				sqlCmdText += "," + dbObj.LiqWastePrecip.ToString();
				sqlCmdText += "," + dbObj.LiqWasteStackRunoff.ToString();
				sqlCmdText += "," + dbObj.LiqWasteOffsite.ToString();
				sqlCmdText += "," + dbObj.LiqWasteOther.ToString();
				sqlCmdText += "," + dbObj.LiqWasteTotal.ToString();
				sqlCmdText += "," + dbObj.HaulGallonsApplied.ToString();
				sqlCmdText += "," + dbObj.HaulAverageYearlyAUs.ToString();
				// Real-valued columns go through SQLiteRealString.ToSQLiteRealString rather than
				// ToString.
				sqlCmdText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.HaulGalPerAUs);
				sqlCmdText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.HaulCurrentYearAUs);
				sqlCmdText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.HaulTotalAnnualLiquidWaste);
				sqlCmdText += ");";
            } catch {
                // Rethrows the original exception with its stack trace, so the try block changes
                // no failure behaviour.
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
        public static string getSqlInsert(SnapPlus.BasicDAL.FarmPlans dbObj, bool IsDirty)
        {
            string sqlCmdText = "";
            dbObj.Validate();

            try {
				// Column list and value order mirror the single-object overload and must stay in
				// step with it.
				sqlCmdText = "INSERT OR REPLACE INTO FarmPlans";
				sqlCmdText += " (ID,farmID,preparerID,preparerName,CropYear,ConcFlowNotes,Notes,NotesRtf,LiqWasteManure,LiqWasteWastewater,LiqWasteLeachate,LiqWasteStorageRunoff,LiqWasteFeedlotRunoff,LiqWastePrecip,LiqWasteStackRunoff,LiqWasteOffsite,LiqWasteOther,LiqWasteTotal,HaulGallonsApplied,HaulAverageYearlyAUs,HaulGalPerAUs,HaulCurrentYearAUs,HaulTotalAnnualLiquidWaste)";
				sqlCmdText += " VALUES (";
				sqlCmdText += " '" + dbObj.ID.ToString() + "'";
				sqlCmdText += ",'" + dbObj.farmID.ToString() + "'";
				sqlCmdText += ",'" + dbObj.preparerID.ToString() + "'";
				sqlCmdText += ",'" + dbObj.preparerName.Replace("'","''") + "'";
				sqlCmdText += "," + dbObj.CropYear.ToString();
				sqlCmdText += ",'" + dbObj.ConcFlowNotes.Replace("'","''") + "'";
				sqlCmdText += ",'" + dbObj.Notes.Replace("'","''") + "'";
				sqlCmdText += ",'" + dbObj.NotesRtf.Replace("'","''") + "'";
				sqlCmdText += "," + dbObj.LiqWasteManure.ToString();
				sqlCmdText += "," + dbObj.LiqWasteWastewater.ToString();
				sqlCmdText += "," + dbObj.LiqWasteLeachate.ToString();
				sqlCmdText += "," + dbObj.LiqWasteStorageRunoff.ToString();
				sqlCmdText += "," + dbObj.LiqWasteFeedlotRunoff.ToString();
				sqlCmdText += "," + dbObj.LiqWastePrecip.ToString();
				sqlCmdText += "," + dbObj.LiqWasteStackRunoff.ToString();
				sqlCmdText += "," + dbObj.LiqWasteOffsite.ToString();
				sqlCmdText += "," + dbObj.LiqWasteOther.ToString();
				sqlCmdText += "," + dbObj.LiqWasteTotal.ToString();
				sqlCmdText += "," + dbObj.HaulGallonsApplied.ToString();
				sqlCmdText += "," + dbObj.HaulAverageYearlyAUs.ToString();
				sqlCmdText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.HaulGalPerAUs);
				sqlCmdText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.HaulCurrentYearAUs);
				sqlCmdText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.HaulTotalAnnualLiquidWaste);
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
            // Direct cast: an obj of any other type throws InvalidCastException here.
            return getSqlUpdateWhere((SnapPlus.BasicDAL.FarmPlans)obj, WhereSql);
        }

        /// <summary>
        /// Gets a Update WHERE sql statement
        /// </summary>
        /// <param name="dbObj">Object containing the data to update</param>
        /// <param name="WhereSql">Where statement for the update</param>
        /// <returns>Update Where Sql Statement</returns>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.FarmPlans dbObj, string WhereSql)
        {
            string sqlCmdText = "";
            dbObj.Validate();

            // Trim on a null WhereSql throws. The keyword test is case-insensitive and only looks
            // for the substring where anywhere in the clause.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) {
                // An empty or all-whitespace clause falls back to matching this object's own ID.
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            } else if (!WhereSql.ToLower().Contains("where")) {
                // Example: farmID='abc' becomes WHERE farmID='abc', and after the wrapping below
                // the statement ends with WHERE farmID='abc';. A clause that already contains
                // Where keeps its text as given.
                WhereSql = "WHERE " + WhereSql;
            }
            // The leading space separates the clause from the last SET assignment, and the
            // semicolon ends the statement.
            WhereSql = " " + WhereSql + ";";

            try {
				// Every column except ID is assigned, so all rows selected by the WHERE clause
				// receive this object's values.
				sqlCmdText = "UPDATE FarmPlans SET ";
				sqlCmdText += " farmID='" + dbObj.farmID.ToString() + "'";
				sqlCmdText += ",preparerID='" + dbObj.preparerID.ToString() + "'";
				sqlCmdText += ",preparerName='" + dbObj.preparerName.Replace("'","''") + "'";
				sqlCmdText += ",CropYear=" + dbObj.CropYear.ToString();
				sqlCmdText += ",ConcFlowNotes='" + dbObj.ConcFlowNotes.Replace("'","''") + "'";
				sqlCmdText += ",Notes='" + dbObj.Notes.Replace("'","''") + "'";
				sqlCmdText += ",NotesRtf='" + dbObj.NotesRtf.Replace("'","''") + "'";
				sqlCmdText += ",LiqWasteManure=" + dbObj.LiqWasteManure.ToString();
				sqlCmdText += ",LiqWasteWastewater=" + dbObj.LiqWasteWastewater.ToString();
				sqlCmdText += ",LiqWasteLeachate=" + dbObj.LiqWasteLeachate.ToString();
				sqlCmdText += ",LiqWasteStorageRunoff=" + dbObj.LiqWasteStorageRunoff.ToString();
				sqlCmdText += ",LiqWasteFeedlotRunoff=" + dbObj.LiqWasteFeedlotRunoff.ToString();
				sqlCmdText += ",LiqWastePrecip=" + dbObj.LiqWastePrecip.ToString();
				sqlCmdText += ",LiqWasteStackRunoff=" + dbObj.LiqWasteStackRunoff.ToString();
				sqlCmdText += ",LiqWasteOffsite=" + dbObj.LiqWasteOffsite.ToString();
				sqlCmdText += ",LiqWasteOther=" + dbObj.LiqWasteOther.ToString();
				sqlCmdText += ",LiqWasteTotal=" + dbObj.LiqWasteTotal.ToString();
				sqlCmdText += ",HaulGallonsApplied=" + dbObj.HaulGallonsApplied.ToString();
				sqlCmdText += ",HaulAverageYearlyAUs=" + dbObj.HaulAverageYearlyAUs.ToString();
				sqlCmdText += ",HaulGalPerAUs=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.HaulGalPerAUs);
				sqlCmdText += ",HaulCurrentYearAUs=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.HaulCurrentYearAUs);
				sqlCmdText += ",HaulTotalAnnualLiquidWaste=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.HaulTotalAnnualLiquidWaste);
				// WhereSql already carries its leading space and closing semicolon.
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
            // Direct cast: an obj of any other type throws InvalidCastException here.
            return getSqlUpdateByID((SnapPlus.BasicDAL.FarmPlans)obj);
        }

        /// <summary>
        /// Gets a Update WHERE sql statement
        /// </summary>
        /// <param name="dbObj">Object containing the data to update</param>
        /// <returns>Update Sql Statement</returns>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.FarmPlans dbObj)
        {
            string sqlCmdText = "";
            // Validate runs first, so an exception from it means no statement is returned.
            dbObj.Validate();

            try {
				// Rewrites every non-key column of the one row whose ID equals dbObj.ID; when no
				// row has that ID, SQLite changes nothing and reports no error.
				sqlCmdText = "UPDATE FarmPlans SET ";
				sqlCmdText += " farmID='" + dbObj.farmID.ToString() + "'";
				sqlCmdText += ",preparerID='" + dbObj.preparerID.ToString() + "'";
				sqlCmdText += ",preparerName='" + dbObj.preparerName.Replace("'","''") + "'";
				sqlCmdText += ",CropYear=" + dbObj.CropYear.ToString();
				sqlCmdText += ",ConcFlowNotes='" + dbObj.ConcFlowNotes.Replace("'","''") + "'";
				sqlCmdText += ",Notes='" + dbObj.Notes.Replace("'","''") + "'";
				sqlCmdText += ",NotesRtf='" + dbObj.NotesRtf.Replace("'","''") + "'";
				sqlCmdText += ",LiqWasteManure=" + dbObj.LiqWasteManure.ToString();
				sqlCmdText += ",LiqWasteWastewater=" + dbObj.LiqWasteWastewater.ToString();
				sqlCmdText += ",LiqWasteLeachate=" + dbObj.LiqWasteLeachate.ToString();
				sqlCmdText += ",LiqWasteStorageRunoff=" + dbObj.LiqWasteStorageRunoff.ToString();
				sqlCmdText += ",LiqWasteFeedlotRunoff=" + dbObj.LiqWasteFeedlotRunoff.ToString();
				sqlCmdText += ",LiqWastePrecip=" + dbObj.LiqWastePrecip.ToString();
				sqlCmdText += ",LiqWasteStackRunoff=" + dbObj.LiqWasteStackRunoff.ToString();
				sqlCmdText += ",LiqWasteOffsite=" + dbObj.LiqWasteOffsite.ToString();
				sqlCmdText += ",LiqWasteOther=" + dbObj.LiqWasteOther.ToString();
				sqlCmdText += ",LiqWasteTotal=" + dbObj.LiqWasteTotal.ToString();
				sqlCmdText += ",HaulGallonsApplied=" + dbObj.HaulGallonsApplied.ToString();
				sqlCmdText += ",HaulAverageYearlyAUs=" + dbObj.HaulAverageYearlyAUs.ToString();
				sqlCmdText += ",HaulGalPerAUs=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.HaulGalPerAUs);
				sqlCmdText += ",HaulCurrentYearAUs=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.HaulCurrentYearAUs);
				sqlCmdText += ",HaulTotalAnnualLiquidWaste=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.HaulTotalAnnualLiquidWaste);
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
            // No WHERE clause: the statement removes every row of FarmPlans. It carries no
            // trailing semicolon, unlike the other builders.
            return "DELETE FROM FarmPlans";
        }

        /// <summary>
        /// Gets a delete where table primary key is equal sql statement
        /// </summary>
        /// <param name="obj">Object containing the key to use to delete</param>
        /// <returns>Delete by ID Sql Statement</returns>
        public static string getSqlDeleteByID(object obj)
        {
            // Direct cast: an obj of any other type throws InvalidCastException here.
            return getSqlDeleteByID((SnapPlus.BasicDAL.FarmPlans)obj);
        }

        /// <summary>
        /// Gets a delete where table primary key is equal sql statement
        /// </summary>
        /// <param name="dbObj">Object containing the key to use to delete</param>
        /// <returns>Delete by ID Sql Statement</returns>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.FarmPlans dbObj)
        {
            // Only the ID is read and Validate is not called, so the delete statement is built for
            // any object whose ID can be read.
            string sqlCmdText = "";

            try {
                sqlCmdText = "DELETE FROM FarmPlans WHERE (ID='" + dbObj.ID.ToString() + "');";
            } catch {
                throw;
            }

            return sqlCmdText;
        }

        #endregion // Public Interface
    }
}
