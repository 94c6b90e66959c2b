/*
 * Builds the SQL text for the Fields table by string concatenation: a create statement, a
 * select-all command, an ordering clause, and insert, update and delete statements made from
 * BasicDAL.Fields objects. The constructor packs these static builders into a getSql instance
 * exposed through SqlItem, so code that holds only that instance can produce any statement for
 * this table. The object-typed overloads cast or test the runtime type and forward to the typed
 * overloads, which call Validate on the object before any values are written out. Columns appear
 * in the same order in the create, insert and update builders, so a new column needs matching
 * entries in the create text, the insert column list, both insert value lists and both SET lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
	public class Fields
	{
		#region Private Fields --------------------------
        /// <summary>
        /// Backing store for SqlItem; the constructor fills it once, and the public setter can
        /// replace it later.
        /// </summary>
        private getSql _sqlItem;

		#endregion
 
		#region Public data access methods --------------------------
        #region Constructor ------------------
        public Fields()
        {
            // Each member receives a method group. The compiler picks whichever overload of
            // getSqlInsert, getSqlUpdateWhere, getSqlUpdateByID or getSqlDeleteByID matches that
            // member's delegate signature, so changing those overloads' parameters changes what
            // binds here.
            SqlItem = new getSql() { 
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
        /// <summary>
        /// Replacing this instance through the setter does not affect the static builders, which
        /// other code can still call directly.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        #region SQL Statements --------------------------
        public static string CommandText
        {
            // Returns every column with no WHERE or ORDER BY clause; ordering comes separately
            // from getSqlOrderBy.
            get { return "SELECT * FROM Fields"; }
        }
        public static string getSqlCreate()
		{
			// IF NOT EXISTS makes this a no-op on a database that already has the table, so column
			// changes made here do not alter an existing table or its data. Defaults are written
			// as quoted text such as '0' and '1', which SQLite converts under each column's
			// declared affinity. The farmID foreign key has no ON DELETE clause, so deleting a
			// farm does not cascade to its fields through this constraint.
			return "" +
			"CREATE TABLE IF NOT EXISTS Fields ("+
			"    ID				Guid,"+
			"farmID				Guid 		Not Null,"+
			"Name				Text 		Not Null Default 'missing',"+
			"DisplayIndex			Integer 	Not Null Default '0',"+
			"AlphaNumericName		Text,"+
			"subFarmName			Text,"+
			"Label				Text,"+
			"IsActive        		Boolean 	Not Null Default '1',"+
			"IsLocked			Boolean		Not Null Default '0',"+
			"IsNutBalModelReady		Boolean 	Not Null Default '0',"+
			"IsPIndexModelReady		Boolean 	Not Null Default '0',"+
			"IsWinterApprovedDNR	    	Boolean 	Not Null Default '0',"+
			"IsDefaultSlope     		Boolean 	Not Null Default '1',"+
			"IsDefaultSlopeLength		Boolean 	Not Null Default '1',"+
			"ArtificalDrainage  		Integer 	Not Null Default '0',"+
			"FsaTract			Text,"+
			"FsaField			Text,"+
			"County				Text,"+
			"StateAbbr			Text,"+
			"Acres				Real		Default '1',"+
			"Slope				Real		Default '1',"+
			"SlopeLength			Real		Default '1',"+
			"SlopeToWater			Text,"+
			"SlopeLengthToWater		Text,"+
			"SoilSymbol			Text,"+
			"SoilSeries			Text,"+
			"SoilSymbolAg			Text,"+
			"SoilSeriesAg			Text,"+
			"RestrictionFeatures	    	Text 		Default '',"+
			"Notes				Text,"+
			"NotesRtf			Text,"+
			"DistToHomeBase			Real		Default '0',"+
			"SlopeToWaterPercent		Real		Default '-999999',"+
			"DistToWaterFeet			Real		Default '999999',"+
			"SoilHydroCode			Text,"+
			"CONSTRAINT pk_ID 		PRIMARY KEY (ID),"+
			"CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))"+
			";";
		}

        #region Public CRUD SQL methods --------------------------
        public static string getSqlOrderBy()
        {
            // The clause has no leading space, so whatever joins it to CommandText has to supply
            // one, giving "SELECT * FROM Fields ORDER BY Name".
            return "" +
                "ORDER BY Name";
        }

        public static string getSqlInsert(object obj)
        {
            //converts runtime types of Core data types to calls to specialized methods
            string sql = "";

            // GetType throws NullReferenceException when obj is null. The Equals test is an exact
            // type match, so a subclass of BasicDAL.Fields or an array of fields falls through
            // both branches and the method returns an empty string instead of throwing.
            Type t = obj.GetType();
            if (t.Equals(typeof(BasicDAL.Fields)))
            {
                sql = getSqlInsert((BasicDAL.Fields)obj);
            }
            else if (t.Equals(typeof(List<BasicDAL.Fields>)))
            {
                sql = getSqlInsert((List<BasicDAL.Fields>)obj);
            }
            return sql;
        }

        public static string getSqlInsert(List<BasicDAL.Fields> dbObjs)
        {
            // This sets only the StringBuilder's initial capacity, and the builder grows past it
            // as needed. A list of 150 rows starts at 200 characters and one of 201 rows at 2048.
            // An empty list yields an empty string.
            int javaArrayListStartSize = dbObjs.Count <= 200 ? 200 : 2048;
            StringBuilder sb = new StringBuilder("", javaArrayListStartSize);
            foreach (BasicDAL.Fields dbObj in dbObjs)
            {
                // Each generated statement ends with ";", so the joined result is a batch with one
                // INSERT OR REPLACE per object, in list order. An exception from any object stops
                // the loop and nothing is returned.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }


        /// <summary>
        /// Create a INSERT statement to add the row data to the database
        /// </summary>
        /// <param name="dbObj"></param>
        public static string getSqlInsert(BasicDAL.Fields dbObj)
		{
			// Store results in this String variable
			string sql = "";

            // Validate runs before any text is built, so an exception it throws leaves no partial
            // statement.
            dbObj.Validate();
            
            // The catch block rethrows with a bare throw, so any exception, such as one from a
            // null string property, reaches the caller unchanged with its stack trace intact.
            try {
                // Create the INSERT statement
                sql = "INSERT OR REPLACE INTO Fields";
                // INSERT OR REPLACE makes SQLite delete any existing row with the same ID before
                // inserting this one, so this statement both adds new rows and overwrites whole
                // existing ones. The list has 35 columns, and the values appended below must
                // follow it one for one in the same order.
                sql += " (ID,farmID,Name,DisplayIndex,AlphaNumericName,subFarmName,Label,IsActive,IsLocked,IsNutBalModelReady,IsPIndexModelReady,IsWinterApprovedDNR,IsDefaultSlope,IsDefaultSlopeLength,ArtificalDrainage,FsaTract,FsaField,County,StateAbbr,Acres,Slope,SlopeLength,SlopeToWater,SlopeLengthToWater,SoilSymbol,SoilSeries,SoilSymbolAg,SoilSeriesAg,RestrictionFeatures,Notes,NotesRtf,DistToHomeBase,SlopeToWaterPercent,DistToWaterFeet,SoilHydroCode)";
                sql += " VALUES (";
                
                // The Guid goes in as its default 36-character hyphenated text inside quotes,
                // which is how every ID comparison in this class writes it too.
                sql += " '" + dbObj.ID.ToString() + "'";
                sql += ",'" + dbObj.farmID.ToString() + "'";
                // Doubling each single quote keeps an apostrophe inside the SQL literal: O'Brien
                // becomes 'O''Brien'. Calling Replace on a null string throws
                // NullReferenceException, and the same holds for every string property written
                // this way.
                sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
                sql += "," + dbObj.DisplayIndex.ToString();
                sql += ",'" + dbObj.AlphaNumericName.Replace("'", "''") + "'";
                sql += ",'" + dbObj.subFarmName.Replace("'", "''") + "'";
                sql += ",'" + dbObj.Label.Replace("'", "''") + "'";
                // Convert.ToInt32 turns a Boolean into 1 for true and 0 for false, matching the
                // '0' and '1' defaults in the create statement.
                sql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                sql += "," + Convert.ToInt32(dbObj.IsLocked).ToString();
                sql += "," + Convert.ToInt32(dbObj.IsNutBalModelReady).ToString();
                sql += "," + Convert.ToInt32(dbObj.IsPIndexModelReady).ToString();
                sql += "," + Convert.ToInt32(dbObj.IsWinterApprovedDNR).ToString();
                sql += "," + Convert.ToInt32(dbObj.IsDefaultSlope).ToString();
                sql += "," + Convert.ToInt32(dbObj.IsDefaultSlopeLength).ToString();
                sql += "," + dbObj.ArtificalDrainage.ToString();
                sql += ",'" + dbObj.FsaTract.Replace("'", "''") + "'";
                sql += ",'" + dbObj.FsaField.Replace("'", "''") + "'";
                sql += ",'" + dbObj.County.Replace("'", "''") + "'";
                sql += ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
                // Real values go through ToSQLiteRealString here and in both update builders.
                // Keep this in mind when changing how either path formats numbers.
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
                // These numbers go through ToSQLiteRealString and are written without quotes,
                // unlike the Text columns around them.
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Slope);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SlopeLength);
                // SlopeToWater and SlopeLengthToWater are declared Text, so they are quoted and
                // escaped here, while SlopeToWaterPercent and DistToWaterFeet are written as reals
                // further on.
                sql += ",'" + dbObj.SlopeToWater.Replace("'", "''") + "'";
                sql += ",'" + dbObj.SlopeLengthToWater.Replace("'", "''") + "'";
                sql += ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                sql += ",'" + dbObj.SoilSeries.Replace("'", "''") + "'";
                sql += ",'" + dbObj.SoilSymbolAg.Replace("'", "''") + "'";
                sql += ",'" + dbObj.SoilSeriesAg.Replace("'", "''") + "'";
                sql += ",'" + dbObj.RestrictionFeatures.Replace("'", "''") + "'";
                sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sql += ",'" + dbObj.NotesRtf.Replace("'", "''") + "'";
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.DistToHomeBase);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SlopeToWaterPercent);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.DistToWaterFeet);
                sql += ",'" + dbObj.SoilHydroCode.Replace("'", "''") + "'";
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
        public static string getSqlInsert(BasicDAL.Fields dbObj, Boolean IsDirty)
        {
            // Store results in this String variable
            string sql = "";

            dbObj.Validate();

            try
            {
                // Create the INSERT statement
                sql = "INSERT OR REPLACE INTO Fields";
                // This emits the same statement text as the one-argument overload, so any change
                // to a column or its formatting belongs in both.
                sql += " (ID,farmID,Name,DisplayIndex,AlphaNumericName,subFarmName,Label,IsActive,IsLocked,IsNutBalModelReady,IsPIndexModelReady,IsWinterApprovedDNR,IsDefaultSlope,IsDefaultSlopeLength,ArtificalDrainage,FsaTract,FsaField,County,StateAbbr,Acres,Slope,SlopeLength,SlopeToWater,SlopeLengthToWater,SoilSymbol,SoilSeries,SoilSymbolAg,SoilSeriesAg,RestrictionFeatures,Notes,NotesRtf,DistToHomeBase,SlopeToWaterPercent,DistToWaterFeet,SoilHydroCode)";
                sql += " VALUES (";
                
                sql += " '" + dbObj.ID.ToString() + "'";
                sql += ",'" + dbObj.farmID.ToString() + "'";
                sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
                sql += "," + dbObj.DisplayIndex.ToString();
                sql += ",'" + dbObj.AlphaNumericName.Replace("'", "''") + "'";
                sql += ",'" + dbObj.subFarmName.Replace("'", "''") + "'";
                sql += ",'" + dbObj.Label.Replace("'", "''") + "'";
                sql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                sql += "," + Convert.ToInt32(dbObj.IsLocked).ToString();
                sql += "," + Convert.ToInt32(dbObj.IsNutBalModelReady).ToString();
                sql += "," + Convert.ToInt32(dbObj.IsPIndexModelReady).ToString();
                sql += "," + Convert.ToInt32(dbObj.IsWinterApprovedDNR).ToString();
                sql += "," + Convert.ToInt32(dbObj.IsDefaultSlope).ToString();
                sql += "," + Convert.ToInt32(dbObj.IsDefaultSlopeLength).ToString();
                sql += "," + dbObj.ArtificalDrainage.ToString();
                sql += ",'" + dbObj.FsaTract.Replace("'", "''") + "'";
                sql += ",'" + dbObj.FsaField.Replace("'", "''") + "'";
                sql += ",'" + dbObj.County.Replace("'", "''") + "'";
                sql += ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Slope);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SlopeLength);
                sql += ",'" + dbObj.SlopeToWater.Replace("'", "''") + "'";
                sql += ",'" + dbObj.SlopeLengthToWater.Replace("'", "''") + "'";
                sql += ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                sql += ",'" + dbObj.SoilSeries.Replace("'", "''") + "'";
                sql += ",'" + dbObj.SoilSymbolAg.Replace("'", "''") + "'";
                sql += ",'" + dbObj.SoilSeriesAg.Replace("'", "''") + "'";
                sql += ",'" + dbObj.RestrictionFeatures.Replace("'", "''") + "'";
                sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sql += ",'" + dbObj.NotesRtf.Replace("'", "''") + "'";
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.DistToHomeBase);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SlopeToWaterPercent);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.DistToWaterFeet);
                sql += ",'" + dbObj.SoilHydroCode.Replace("'", "''") + "'";
                sql += ");";
            }
            catch
            {
                throw;
            }

            return sql;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // A direct cast: an object of any other type throws InvalidCastException, while a null
            // passes the cast.
            return getSqlUpdateWhere((BasicDAL.Fields)obj, WhereSql);
        }

        /// <summary>
        /// Create a UPDATE statement to change the data in the database
        /// </summary>
        /// <param name="WhereSql">Everything that would go AFTER a "WHERE", e.g.:"((Description='this') AND (Total_00&gt;0)) OR (Name='fred')"</param>
        /// <param name="dbObj"></param>
        public static string getSqlUpdateWhere(BasicDAL.Fields dbObj, string WhereSql)
        {
            // Store results in this String variable
            string sql = "";

            // Validate runs before the WHERE text is normalised and before any SET values are
            // written.
            dbObj.Validate();
            
            // A null WhereSql throws NullReferenceException on Trim. Blank text becomes "WHERE
            // (ID='…');", then gets a leading space and another semicolon, ending in ");;". Text
            // such as Name='a' becomes " WHERE Name='a';". Text that already contains "where" in
            // any letter case, anywhere, is kept as given and only gets the space and semicolon.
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
                sql = "UPDATE Fields SET ";
                // The SET list leaves out ID, so the key is never changed, and every row matched
                // by WhereSql receives these same values.
                sql += " farmID='" + dbObj.farmID.ToString() + "'";
                sql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sql += ",DisplayIndex=" + dbObj.DisplayIndex.ToString();
                sql += ",AlphaNumericName='" + dbObj.AlphaNumericName.Replace("'", "''") + "'";
                sql += ",subFarmName='" + dbObj.subFarmName.Replace("'", "''") + "'";
                sql += ",Label='" + dbObj.Label.Replace("'", "''") + "'";
                sql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                sql += ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
                sql += ",IsNutBalModelReady=" + Convert.ToInt32(dbObj.IsNutBalModelReady).ToString();
                sql += ",IsPIndexModelReady=" + Convert.ToInt32(dbObj.IsPIndexModelReady).ToString();
                sql += ",IsWinterApprovedDNR=" + Convert.ToInt32(dbObj.IsWinterApprovedDNR).ToString();
                sql += ",IsDefaultSlope=" + Convert.ToInt32(dbObj.IsDefaultSlope).ToString();
                sql += ",IsDefaultSlopeLength=" + Convert.ToInt32(dbObj.IsDefaultSlopeLength).ToString();
                sql += ",ArtificalDrainage=" + dbObj.ArtificalDrainage.ToString();
                sql += ",FsaTract='" + dbObj.FsaTract.Replace("'", "''") + "'";
                sql += ",FsaField='" + dbObj.FsaField.Replace("'", "''") + "'";
                sql += ",County='" + dbObj.County.Replace("'", "''") + "'";
                sql += ",StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
                // Real values go through ToSQLiteRealString, as in the insert builders.
                sql += ",Acres=" + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
                sql += ",Slope=" + SQLiteRealString.ToSQLiteRealString(dbObj.Slope);
                sql += ",SlopeLength=" + SQLiteRealString.ToSQLiteRealString(dbObj.SlopeLength);
                sql += ",SlopeToWater='" + dbObj.SlopeToWater.Replace("'", "''") + "'";
                sql += ",SlopeLengthToWater='" + dbObj.SlopeLengthToWater.Replace("'", "''") + "'";
                sql += ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                sql += ",SoilSeries='" + dbObj.SoilSeries.Replace("'", "''") + "'";
                sql += ",SoilSymbolAg='" + dbObj.SoilSymbolAg.Replace("'", "''") + "'";
                sql += ",SoilSeriesAg='" + dbObj.SoilSeriesAg.Replace("'", "''") + "'";
                sql += ",RestrictionFeatures='" + dbObj.RestrictionFeatures.Replace("'", "''") + "'";
                sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sql += ",NotesRtf='" + dbObj.NotesRtf.Replace("'", "''") + "'";
                sql += ",DistToHomeBase=" + SQLiteRealString.ToSQLiteRealString(dbObj.DistToHomeBase);
                sql += ",SlopeToWaterPercent=" + SQLiteRealString.ToSQLiteRealString(dbObj.SlopeToWaterPercent);
                sql += ",DistToWaterFeet=" + SQLiteRealString.ToSQLiteRealString(dbObj.DistToWaterFeet);
                sql += ",SoilHydroCode='" + dbObj.SoilHydroCode.Replace("'", "''") + "'";
                // WhereSql already carries its leading space and trailing semicolon from the
                // normalisation above, so nothing else is appended after it.
                sql += WhereSql;
            }
            catch {
                throw;
            }

            return sql;
        }

        public static string getSqlUpdateByID(object obj)
        {
            // A direct cast: an object of any other type throws InvalidCastException, while a null
            // passes the cast.
            return getSqlUpdateByID((BasicDAL.Fields)obj);
        }
        /// <summary>
        /// Create a UPDATE statement to change the data in the database
        /// </summary>
        /// <param name="dbObj"></param>
        public static string getSqlUpdateByID(BasicDAL.Fields dbObj)
		{
			// Store results in this String variable
			string sql = "";

			// Validate runs before the UPDATE text is built, as in the insert builders.
			dbObj.Validate();

			try {
				// Create the UPDATE statement
				sql = "UPDATE Fields SET ";
				// Same SET list as getSqlUpdateWhere, with the WHERE clause fixed to this object's
				// ID. When no row has that ID the statement changes nothing and adds no row,
				// unlike the INSERT OR REPLACE builders.
				sql += " farmID='" + dbObj.farmID.ToString() + "'";
				sql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				sql += ",DisplayIndex=" + dbObj.DisplayIndex.ToString();
				sql += ",AlphaNumericName='" + dbObj.AlphaNumericName.Replace("'", "''") + "'";
				sql += ",subFarmName='" + dbObj.subFarmName.Replace("'", "''") + "'";
				sql += ",Label='" + dbObj.Label.Replace("'", "''") + "'";
				sql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				sql += ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
				sql += ",IsNutBalModelReady=" + Convert.ToInt32(dbObj.IsNutBalModelReady).ToString();
				sql += ",IsPIndexModelReady=" + Convert.ToInt32(dbObj.IsPIndexModelReady).ToString();
				sql += ",IsWinterApprovedDNR=" + Convert.ToInt32(dbObj.IsWinterApprovedDNR).ToString();
				sql += ",IsDefaultSlope=" + Convert.ToInt32(dbObj.IsDefaultSlope).ToString();
				sql += ",IsDefaultSlopeLength=" + Convert.ToInt32(dbObj.IsDefaultSlopeLength).ToString();
				sql += ",ArtificalDrainage=" + dbObj.ArtificalDrainage.ToString();
				sql += ",FsaTract='" + dbObj.FsaTract.Replace("'", "''") + "'";
				sql += ",FsaField='" + dbObj.FsaField.Replace("'", "''") + "'";
				sql += ",County='" + dbObj.County.Replace("'", "''") + "'";
				sql += ",StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
				sql += ",Acres=" + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
				sql += ",Slope=" + SQLiteRealString.ToSQLiteRealString(dbObj.Slope);
				sql += ",SlopeLength=" + SQLiteRealString.ToSQLiteRealString(dbObj.SlopeLength);
				sql += ",SlopeToWater='" + dbObj.SlopeToWater.Replace("'", "''") + "'";
				sql += ",SlopeLengthToWater='" + dbObj.SlopeLengthToWater.Replace("'", "''") + "'";
				sql += ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
				sql += ",SoilSeries='" + dbObj.SoilSeries.Replace("'", "''") + "'";
				sql += ",SoilSymbolAg='" + dbObj.SoilSymbolAg.Replace("'", "''") + "'";
				sql += ",SoilSeriesAg='" + dbObj.SoilSeriesAg.Replace("'", "''") + "'";
				sql += ",RestrictionFeatures='" + dbObj.RestrictionFeatures.Replace("'", "''") + "'";
				sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				sql += ",NotesRtf='" + dbObj.NotesRtf.Replace("'", "''") + "'";
				sql += ",DistToHomeBase=" + SQLiteRealString.ToSQLiteRealString(dbObj.DistToHomeBase);
				sql += ",SlopeToWaterPercent=" + SQLiteRealString.ToSQLiteRealString(dbObj.SlopeToWaterPercent);
				sql += ",DistToWaterFeet=" + SQLiteRealString.ToSQLiteRealString(dbObj.DistToWaterFeet);
				sql += ",SoilHydroCode='" + dbObj.SoilHydroCode.Replace("'", "''") + "'";
				// The ID is written with the same Guid text format used when the row was inserted,
				// so the comparison can match it.
				sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch {
				throw;
			}

			return sql;
		}

        public static string getSqlDeleteAll()
        {
            // With no WHERE clause this removes every row in the table; unlike the other builders,
            // the statement carries no trailing semicolon.
            return "DELETE FROM Fields";
        }

        public static string getSqlDeleteByID(object obj)
        {
            // A direct cast: an object of any other type throws InvalidCastException, while a null
            // passes the cast.
            return getSqlDeleteByID((BasicDAL.Fields)obj);
        }
        /// <summary>
        /// Create a DELETE statement to remove this row from the database
        /// </summary>
        /// <param name="dbObj"></param>
        public static string getSqlDeleteByID(BasicDAL.Fields dbObj)
        {
            //// Store results in this String variable
            string sql = "";

            // Only the ID is read, and Validate is not called here, unlike in the insert and
            // update builders, so an object that would fail validation can still yield a delete
            // statement.
            try
            {
                //// Create the DELETE statement
                sql = "DELETE FROM Fields WHERE (ID='" + dbObj.ID.ToString() + "');";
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
