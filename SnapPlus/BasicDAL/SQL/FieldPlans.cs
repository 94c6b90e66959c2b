/*
 * Builds the SQLite statement texts for the FieldPlans table as plain strings: the table
 * definition, a SELECT of all rows, INSERT OR REPLACE, UPDATE by ID or by caller-supplied WHERE
 * text, and DELETE. The constructor wraps these static builders in a getSql object exposed through
 * SqlItem, so callers can reach them through that object instead of naming this class. Each row
 * builder takes a SnapPlus.BasicDAL.FieldPlans object, calls its Validate first, then writes its
 * values in a fixed column order. The CREATE, INSERT and UPDATE texts must name the same columns,
 * so adding a column means editing every one of them.
 */
using System;
using System.Text;
using System.Collections.Generic;

//	NOTE: SqlCreate string must have a trailing ";".
//		  END with no space.


namespace SnapPlus.BasicDAL.SQL
{
	/// <summary>
	/// Carries one getSql instance built at construction. All the SQL builders are static and share
	/// no state, so instances differ only in the SqlItem they hold.
	/// </summary>
	public class FieldPlans
	{
		/// <summary>
		/// Backing store for SqlItem. The constructor fills it, and the public setter can replace
		/// it afterwards.
		/// </summary>
		getSql _sqlItem;
		/// <summary>
		/// Points each member of a new getSql at a static method of this class, while CommandText
		/// receives the current string value. Where a method name has several overloads, C# binds
		/// the one whose parameter list matches that member's delegate type. Changing a delegate
		/// signature in getSql therefore changes which overload is bound, or stops the build if
		/// none matches.
		/// </summary>
		public FieldPlans()
		{
			getSql newsql = new getSql();
			newsql.CommandText		= CommandText;
			newsql.Create	        = getSqlCreate;
			newsql.OrderBy	        = getSqlOrderBy;
			// DeleteAll gets the unconditional delete, which empties the whole table.
			newsql.DeleteAll	    = getSqlDeleteAll;
			// DeleteAllByID is wired to getSqlDeleteByID, which targets only the one row whose ID
			// matches the object passed.
			newsql.DeleteAllByID	= getSqlDeleteByID;
			newsql.Insert	        = getSqlInsert;
			// UpdateWhere takes caller WHERE text, while UpdateByID always keys on the object's
			// own ID.
			newsql.UpdateWhere	    = getSqlUpdateWhere;
			newsql.UpdateByID	    = getSqlUpdateByID;
			SqlItem = newsql;
		}

		public getSql SqlItem
		{
			get { return _sqlItem; }
			set { _sqlItem = value; }
		}

		/// <summary>
		/// Selects every column of every row. No filter is added here, and getSqlOrderBy supplies
		/// no ordering either.
		/// </summary>
		public static string CommandText
		{
			get {	return "SELECT * FROM FieldPlans";	}
		}

        public static string getSqlCreate()
		{
			// CREATE TABLE IF NOT EXISTS FieldPlans (
			return 	"" +
					"CREATE TABLE IF NOT EXISTS FieldPlans (" +

					"ID\t\t\t\tGuid," +

					// Database fields										//	C#		C#
					"farmID\t\t\tGuid Not Null," +						//	Guid	Required field
					"fieldID\t\t\tGuid Not Null," +						//	Guid	Required field
					"IsActive\t\t\tBoolean \tNot Null Default '1'," +	//	Boolean	1/0
					"StartYear\t\t\tInteger\t \tNot Null Default '0'," +	//	int
					"RotationLength\t\tInteger\t \tNot Null Default '6'," +	//	int
					"PBalStartYear\t\tInteger\t\tNot Null Default '0'," +	//	int
					"PBalRotationLength\tInteger\t\tNot Null Default '4'," +	//	int
					"FilterStrip\t\t\tInteger\t\tNot Null Default '0'," +	//	int
					"Contour\t\t\t\tInteger\t \tNot Null Default '0'," +	//	int
					"Tiled\t\t\t\tInteger\t\tNot Null Default '0'," +	//	int
					"HasPotatoes\t\t\tBoolean \tNot Null Default '0'," +	//	bool
					"TillageCode\t\t\tText Not Null Default ''," + 		//	string
					"RotCode\t\t\t\tText Not Null Default ''," + 		//	string
					"SoilT\t\t\t\tReal\t\tNot Null Default '0'," +	//	float
					"SoilK\t\t\t\tReal\t\tNot Null Default '0'," +	//	float
					"SoilTexture\t\t\tText Not Null Default ''," + 		//	string
					"ConsSoilLoss\t\tReal\t\tNot Null Default '0'," +	//	float
					"CFactor\t\t\t\t\t\tReal\t\tNot Null Default '-9999'," +	//	double
					"AvgPI\t\t\t\t\t\tReal\t\tNot Null Default '-9999'," +	//	double
					"AvgParticulatePI\t\t\tReal\t\tNot Null Default '-9999'," +	//	double
					"AvgSolublePI\t\t\t\tReal\t\tNot Null Default '-9999'," +	//	double
					"AvgFrozenSolublePI\t\t\tReal\t\tNot Null Default '-9999'," +	//	double
					"AvgNonFrozenSolublePI\t\tReal\t\tNot Null Default '-9999'," +	//	double
					"AvgSoilSolublePI\t\t\tReal\t\tNot Null Default '-9999'," +	//	double
					"SedDeliveryTotal\tReal\t\tDefault '-9999'," +			//	double
					"SCI\t\t\t\t\tReal\t\tDefault '-9999'," +			//	double
					"STIR\t\t\t\tReal\t\tDefault '-9999'," +			//	double
					"BalP2O5\t\t\t\tReal\t\tNot Null Default '-9999'," +	//	double
                    "BalTargetP2O5\t\tReal\t\tNot Null Default '-9999'," +	//	double
                    "BalReqTestP2O5\t\tText \t\tNot Null Default ''," +			//	string    
                    "BalK2O\t\t\t\tReal\t\tNot Null Default '-9999'," +	//	double
					"RemovalP2O5\t\t\tReal\t\tNot Null Default '-9999'," +	//	double
					"RemovalK2O\t\t\tReal\t\tNot Null Default '-9999'," +	//	double
					"SoilTestP\t\t\tReal\t\tNot Null Default '0'," +		//	double
					"SoilTestPraw\t\tReal\t\tNot Null Default '0'," +		//	double
					"SoilTestK\t\t\tReal\t\tNot Null Default '0'," +		//	double
					"ManureAppsP2O5\t\tReal\t\tNot Null Default '0'," +		//	double
					"ManureAppsK2O\t\tReal\t\tNot Null Default '0'," +		//	double
					"FertAppsP2O5\t\tReal\t\tNot Null Default '0'," +		//	double
					"FertAppsK2O\t\t\tReal\t\tNot Null Default '0'," +		//	double
					"InvalidModel\t\t\tInteger\t\tDefault '1'," +				    //	int
					"ModelUpdateDate\t\t\tText\t\tNot Null Default '1980-01-01'," +	//	string

					//Table constraints
					"CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID)," +
					"CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID)," +
					"CONSTRAINT fk_fieldID\t\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\tON DELETE CASCADE)" +
					";";
		}
        
        /// <summary>
        /// Returns an empty string, so no ORDER BY clause is defined for this table.
        /// </summary>
        public static string getSqlOrderBy()
		{
			return "";
		}

		/// <summary>
		/// Dispatches on the exact runtime type: a single FieldPlans yields one statement, and a
		/// List&lt;FieldPlans&gt; yields one statement per element. Type.Equals ignores
		/// inheritance, so a subclass or any other collection type matches neither test and the
		/// result is an empty string. A null obj throws NullReferenceException from GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
            string SQL = "";
            Type objtype = obj.GetType();
            if (objtype.Equals(typeof(SnapPlus.BasicDAL.FieldPlans)))
                SQL = getSqlInsert((SnapPlus.BasicDAL.FieldPlans)obj);
            else if (objtype.Equals(typeof(List<SnapPlus.BasicDAL.FieldPlans>)))
                SQL = getSqlInsert((List<SnapPlus.BasicDAL.FieldPlans>)obj);
            return SQL;
        }

        /// <summary>
        /// Concatenates one INSERT OR REPLACE per element. Each statement ends with ';', so two
        /// plans give 'INSERT ...;INSERT ...;' as one multi-statement script. An empty list returns
        /// an empty string, and a null list throws at Count.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.FieldPlans> dbObjs)
        {
            // The capacity is only a starting size and the builder grows as needed. A list of 201
            // plans starts at 2048 characters and still expands past that.
            int cap = 200; if (dbObjs.Count > 200) { cap = 2048; }
            StringBuilder SQL = new StringBuilder("",cap);
            foreach (BasicDAL.FieldPlans obj in dbObjs)
            {
                // Statements keep list order. If two elements share an ID, the later statement
                // replaces the row written by the earlier one when the script runs.
                SQL.Append(getSqlInsert(obj, obj.IsDirty));
            }            
            return SQL.ToString();
        }

        /// <summary>
        /// Writes every column, ID included. OR REPLACE therefore swaps out any existing row with
        /// the same ID in full rather than merging. A column dropped from this list would fall back
        /// to its default on every save.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.FieldPlans dbObj)
		{
			//
			// Optionally validate object
			//
			string strSql = "";

			// Validate runs before any text is built. Whatever it changes on the object shows up
			// in the values below, and any exception it raises reaches the caller with no SQL
			// returned.
			dbObj.Validate();

			try
			{
                //
                // Construct 
                //
                strSql = "INSERT OR REPLACE INTO FieldPlans";

                //
                // Fields
                //
                strSql += " (ID,"
						+	"farmID,"
						+	"fieldID,"
						+	"IsActive,"
						+	"StartYear,"
						+	"RotationLength,"
						+	"PBalStartYear,"
						+	"PBalRotationLength,"
						+	"FilterStrip,"
						+	"Contour,"
						+	"Tiled,"
						+	"HasPotatoes,"
						+	"TillageCode,"
						+	"RotCode,"
						+	"SoilT,"
						+	"SoilK,"
						+	"SoilTexture,"
						+	"ConsSoilLoss,"
						+	"CFactor,"
						+	"AvgPI,"
						+	"AvgParticulatePI,"
						+	"AvgSolublePI,"
						+	"AvgFrozenSolublePI,"
						+	"AvgNonFrozenSolublePI,"
						+	"AvgSoilSolublePI,"
						+	"SedDeliveryTotal,"
						+	"SCI,"
						+	"STIR,"
						+	"BalP2O5,"
						+	"BalTargetP2O5,"
						+	"BalReqTestP2O5,"
						+	"BalK2O,"
						+	"RemovalP2O5,"
						+	"RemovalK2O,"
						+	"SoilTestP,"
						+	"SoilTestPraw,"
						+	"SoilTestK,"
						+	"ManureAppsP2O5,"
						+	"ManureAppsK2O,"
						+	"FertAppsP2O5,"
						+	"FertAppsK2O,"
						+	"InvalidModel,"
						+	"ModelUpdateDate)";


                //
                // Values
                //
                strSql += " VALUES (";

				// Values must follow the column list above one for one, in the same order. GUIDs
				// are written quoted in their default form of 32 hex digits split by hyphens
				// 8-4-4-4-12.
				strSql = strSql	+ " '" + dbObj.ID.ToString() + "'";
                strSql = strSql	+ ",'" + dbObj.farmID.ToString() + "'";
                strSql = strSql	+ ",'" + dbObj.fieldID.ToString() + "'";
                // Convert.ToInt32 gives 1 for true and 0 for false, matching the '1'/'0' defaults
                // of the Boolean columns.
                strSql = strSql	+ "," + Convert.ToInt32( dbObj.IsActive ).ToString();
                // Integer properties are written unquoted through ToString.
                strSql = strSql	+ "," + dbObj.StartYear.ToString();
                strSql = strSql	+ "," + dbObj.RotationLength.ToString();
                strSql = strSql	+ "," + dbObj.PBalStartYear.ToString();
                strSql = strSql	+ "," + dbObj.PBalRotationLength.ToString();
                strSql = strSql	+ "," + dbObj.FilterStrip.ToString();
                strSql = strSql	+ "," + dbObj.Contour.ToString();
                strSql = strSql	+ "," + dbObj.Tiled.ToString();
                strSql = strSql	+ "," + Convert.ToInt32( dbObj.HasPotatoes ).ToString();
                // Text values double each single quote before being wrapped in quotes, so a code
                // of A'B is written as 'A''B'. A null string property throws
                // NullReferenceException from Replace.
                strSql = strSql	+ ",'" + dbObj.TillageCode.Replace("'", "''") + "'";
                strSql = strSql	+ ",'" + dbObj.RotCode.Replace("'", "''") + "'";
                // Real values are appended unquoted, exactly as ToSQLiteRealString returns them.
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilT);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilK);
                strSql = strSql + ",'" + dbObj.SoilTexture.Replace("'", "''") + "'";
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ConsSoilLoss);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgPI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgParticulatePI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgSolublePI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgFrozenSolublePI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgNonFrozenSolublePI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgSoilSolublePI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SCI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.STIR);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalP2O5);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalTargetP2O5);
                strSql = strSql + ",'" + dbObj.BalReqTestP2O5.Replace("'", "''") + "'";
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalK2O);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RemovalP2O5);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RemovalK2O);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestP);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestPraw);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestK);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsP2O5);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsK2O);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsP2O5);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsK2O);
                // InvalidModel is written as a plain integer, so the nullable column always
                // receives a value from this builder.
                strSql = strSql + "," + dbObj.InvalidModel.ToString();
                strSql = strSql	+ ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
				// The closing ');' ends the statement, which is what lets the list builder place
				// statements back to back.
				strSql = strSql	+ ");";
            }
			catch
			{
				// A bare throw rethrows the original exception with its stack trace intact.
				throw;
			}

			return strSql;
		}

        /// <summary>
        /// Produces text identical to the one-argument getSqlInsert, so the column and value lists
        /// of the two overloads must be edited together. The list builder calls this overload,
        /// passing each element's IsDirty.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.FieldPlans dbObj, bool IsDirty)
        {
            //
            // Optionally validate object
            //
            string strSql = "";

            // Validation comes first here too, so its side effects land before any value is read.
            dbObj.Validate();

            try
            {
                //
                // Construct 
                //
                strSql = "INSERT OR REPLACE INTO FieldPlans";

                //
                // Fields
                //
                strSql += " (ID,"
                        + "farmID,"
                        + "fieldID,"
                        + "IsActive,"
                        + "StartYear,"
                        + "RotationLength,"
                        + "PBalStartYear,"
                        + "PBalRotationLength,"
                        + "FilterStrip,"
                        + "Contour,"
                        + "Tiled,"
                        + "HasPotatoes,"
                        + "TillageCode,"
                        + "RotCode,"
                        + "SoilT,"
                        + "SoilK,"
                        + "SoilTexture,"
                        + "ConsSoilLoss,"
                        + "CFactor,"
                        + "AvgPI,"
                        + "AvgParticulatePI,"
                        + "AvgSolublePI,"
                        + "AvgFrozenSolublePI,"
                        + "AvgNonFrozenSolublePI,"
                        + "AvgSoilSolublePI,"
                        + "SedDeliveryTotal,"
                        + "SCI,"
                        + "STIR,"
                        + "BalP2O5,"
                        + "BalTargetP2O5,"
                        + "BalReqTestP2O5,"
                        + "BalK2O,"
                        + "RemovalP2O5,"
                        + "RemovalK2O,"
                        + "SoilTestP,"
                        + "SoilTestPraw,"
                        + "SoilTestK,"
                        + "ManureAppsP2O5,"
                        + "ManureAppsK2O,"
                        + "FertAppsP2O5,"
                        + "FertAppsK2O,"
                        + "InvalidModel,"
                        + "ModelUpdateDate)";

                //
                // Values
                //
                strSql += " VALUES (";

                // Same value order and quoting as the one-argument overload: GUIDs and text
                // quoted, integers and reals bare.
                strSql = strSql + " '" + dbObj.ID.ToString() + "'";
                strSql = strSql + ",'" + dbObj.farmID.ToString() + "'";
                strSql = strSql + ",'" + dbObj.fieldID.ToString() + "'";
                strSql = strSql + "," + Convert.ToInt32(dbObj.IsActive).ToString();
                strSql = strSql + "," + dbObj.StartYear.ToString();
                strSql = strSql + "," + dbObj.RotationLength.ToString();
                strSql = strSql + "," + dbObj.PBalStartYear.ToString();
                strSql = strSql + "," + dbObj.PBalRotationLength.ToString();
                strSql = strSql + "," + dbObj.FilterStrip.ToString();
                strSql = strSql + "," + dbObj.Contour.ToString();
                strSql = strSql + "," + dbObj.Tiled.ToString();
                // HasPotatoes is written as 1 or 0, the same as IsActive.
                strSql = strSql + "," + Convert.ToInt32(dbObj.HasPotatoes).ToString();
                strSql = strSql + ",'" + dbObj.TillageCode.Replace("'", "''") + "'";
                strSql = strSql + ",'" + dbObj.RotCode.Replace("'", "''") + "'";
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilT);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilK);
                strSql = strSql + ",'" + dbObj.SoilTexture.Replace("'", "''") + "'";
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ConsSoilLoss);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgPI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgParticulatePI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgSolublePI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgFrozenSolublePI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgNonFrozenSolublePI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgSoilSolublePI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SCI);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.STIR);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalP2O5);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalTargetP2O5);
                // BalReqTestP2O5 is the only text value among the nutrient-balance columns, so it
                // alone is quoted and has its quotes doubled.
                strSql = strSql + ",'" + dbObj.BalReqTestP2O5.Replace("'", "''") + "'";
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalK2O);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RemovalP2O5);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RemovalK2O);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestP);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestPraw);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestK);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsP2O5);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsK2O);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsP2O5);
                strSql = strSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsK2O);
                strSql = strSql + "," + dbObj.InvalidModel.ToString();
                strSql = strSql + ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                // The trailing ';' is needed for the back-to-back statements the list builder
                // produces.
                strSql = strSql + ");";
            }
            catch
            {
                // Rethrows unchanged, so callers see the original exception type.
                throw;
            }

            return strSql;
        }
        
        /// <summary>
        /// Casts without checking. An object of another type throws InvalidCastException, and null
        /// passes the cast but then fails at Validate.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.BasicDAL.FieldPlans) obj, WhereSql);
		}

        /// <summary>
        /// Rewrites every column except ID from the object, so an update never changes a row's key.
        /// The WHERE text decides which rows change. A condition matching several rows gives all of
        /// them this plan's values, farmID and fieldID included. If nothing matches, nothing is
        /// added, unlike the INSERT OR REPLACE builders.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.FieldPlans dbObj, string WhereSql)
		{
			//
			// Optionally validate object
			//
			string strSql = "";

			dbObj.Validate();

			// Empty or all-space input targets this object's own ID. Text that lacks the word
			// where, in any letter case, gets the keyword added: fieldID='x' becomes " WHERE
			// fieldID='x';". Text that already has it, such as Where ID='x', is kept as given
			// apart from the added space and ';'. A null WhereSql throws from Trim.
			WhereSql = WhereSql.Trim();
			if( WhereSql.Length == 0 )
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			else if( ! WhereSql.ToLower().Contains("where") )
				WhereSql = "WHERE " + WhereSql;

			WhereSql = " " + WhereSql + ";";

			try
			{
				//
				// Construct strSql
				//
                strSql = "UPDATE FieldPlans SET ";

                //
                // Fields & values
                //
                strSql = strSql	+ " farmID='" + dbObj.farmID.ToString() + "'";
                // Every value below uses the same quoting as the INSERT builders, so a value that
                // stores correctly on insert also updates the same way.
                strSql = strSql	+ ",fieldID='" + dbObj.fieldID.ToString() + "'";
                strSql = strSql	+ ",IsActive=" + Convert.ToInt32( dbObj.IsActive ).ToString();
                strSql = strSql	+ ",StartYear=" + dbObj.StartYear.ToString();
                strSql = strSql	+ ",RotationLength=" + dbObj.RotationLength.ToString();
                strSql = strSql	+ ",PBalStartYear=" + dbObj.PBalStartYear.ToString();
                strSql = strSql	+ ",PBalRotationLength=" + dbObj.PBalRotationLength.ToString();
                strSql = strSql	+ ",FilterStrip=" + dbObj.FilterStrip.ToString();
                strSql = strSql	+ ",Contour=" + dbObj.Contour.ToString();
                strSql = strSql	+ ",Tiled=" + dbObj.Tiled.ToString();
                strSql = strSql	+ ",HasPotatoes=" + Convert.ToInt32( dbObj.HasPotatoes ).ToString();
                // Quote doubling applies to every text column in the SET list, e.g. RotCode A'B is
                // written as 'A''B'.
                strSql = strSql	+ ",TillageCode='" + dbObj.TillageCode.Replace("'", "''") + "'";
                strSql = strSql	+ ",RotCode='" + dbObj.RotCode.Replace("'", "''") + "'";
                // In the SET lists, real values are written with ToSQLiteRealString, as in the
                // INSERT builders.
                strSql = strSql	+ ",SoilT=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilT);
                strSql = strSql	+ ",SoilK=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilK);
                strSql = strSql	+ ",SoilTexture='" + dbObj.SoilTexture.Replace("'", "''") + "'";
                strSql = strSql	+ ",ConsSoilLoss=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ConsSoilLoss);
                strSql = strSql	+ ",CFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);
                strSql = strSql	+ ",AvgPI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgPI);
                strSql = strSql	+ ",AvgParticulatePI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgParticulatePI);
                strSql = strSql	+ ",AvgSolublePI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgSolublePI);
                strSql = strSql	+ ",AvgFrozenSolublePI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgFrozenSolublePI);
                strSql = strSql	+ ",AvgNonFrozenSolublePI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgNonFrozenSolublePI);
                strSql = strSql	+ ",AvgSoilSolublePI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgSoilSolublePI);
                strSql = strSql	+ ",SedDeliveryTotal=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal);
                strSql = strSql	+ ",SCI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SCI);
                strSql = strSql	+ ",STIR=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.STIR);
                strSql = strSql	+ ",BalP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalP2O5);
                strSql = strSql	+ ",BalTargetP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalTargetP2O5);
                strSql = strSql	+ ",BalReqTestP2O5='" + dbObj.BalReqTestP2O5.Replace("'", "''") + "'";
                strSql = strSql	+ ",BalK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalK2O);
                strSql = strSql	+ ",RemovalP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RemovalP2O5);
                strSql = strSql	+ ",RemovalK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RemovalK2O);
                strSql = strSql	+ ",SoilTestP=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestP);
                strSql = strSql	+ ",SoilTestPraw=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestPraw);
                strSql = strSql	+ ",SoilTestK=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestK);
                strSql = strSql	+ ",ManureAppsP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsP2O5);
                strSql = strSql	+ ",ManureAppsK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsK2O);
                strSql = strSql	+ ",FertAppsP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsP2O5);
                strSql = strSql	+ ",FertAppsK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsK2O);
                // InvalidModel and ModelUpdateDate are rewritten on every update, just like the
                // computed values above them.
                strSql = strSql	+ ",InvalidModel=" + dbObj.InvalidModel.ToString();
                strSql = strSql	+ ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";

                // The WHERE clause is added last, after the SET list, so it must start with a
                // space. The WhereSql set-up above makes sure it does.
                strSql = strSql	+ WhereSql;
            }
			catch
			{
				// Rethrows the original exception with its stack trace intact.
				throw;
			}

			return strSql;
		}

		/// <summary>
		/// Casts without checking. A wrong type throws InvalidCastException, and null fails later
		/// at Validate.
		/// </summary>
		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.BasicDAL.FieldPlans) obj);
		}

        /// <summary>
        /// Uses the same SET list as getSqlUpdateWhere but always keys on the object's own ID, so
        /// at most one row changes. If no row has that ID, nothing is updated and no row is
        /// created.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.FieldPlans dbObj)
		{
			//
			// Optionally validate object
			//
			string strSql = "";

			// Validate runs before the text is built, matching the insert builders.
			dbObj.Validate();

			try
			{
				//
				// Construct strSql
				//
                strSql = "UPDATE FieldPlans SET ";

                //
                // Fields & values
                //
                strSql = strSql	+ " farmID='" + dbObj.farmID.ToString() + "'";
                strSql = strSql	+ ",fieldID='" + dbObj.fieldID.ToString() + "'";
                strSql = strSql	+ ",IsActive=" + Convert.ToInt32( dbObj.IsActive ).ToString();
                strSql = strSql	+ ",StartYear=" + dbObj.StartYear.ToString();
                strSql = strSql	+ ",RotationLength=" + dbObj.RotationLength.ToString();
                strSql = strSql	+ ",PBalStartYear=" + dbObj.PBalStartYear.ToString();
                strSql = strSql	+ ",PBalRotationLength=" + dbObj.PBalRotationLength.ToString();
                strSql = strSql	+ ",FilterStrip=" + dbObj.FilterStrip.ToString();
                strSql = strSql	+ ",Contour=" + dbObj.Contour.ToString();
                strSql = strSql	+ ",Tiled=" + dbObj.Tiled.ToString();
                strSql = strSql	+ ",HasPotatoes=" + Convert.ToInt32( dbObj.HasPotatoes ).ToString();
                strSql = strSql	+ ",TillageCode='" + dbObj.TillageCode.Replace("'", "''") + "'";
                strSql = strSql	+ ",RotCode='" + dbObj.RotCode.Replace("'", "''") + "'";
                strSql = strSql	+ ",SoilT=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilT);
                strSql = strSql	+ ",SoilK=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilK);
                strSql = strSql	+ ",SoilTexture='" + dbObj.SoilTexture.Replace("'", "''") + "'";
                strSql = strSql	+ ",ConsSoilLoss=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ConsSoilLoss);
                strSql = strSql	+ ",CFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);
                strSql = strSql	+ ",AvgPI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgPI);
                strSql = strSql	+ ",AvgParticulatePI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgParticulatePI);
                strSql = strSql	+ ",AvgSolublePI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgSolublePI);
                strSql = strSql	+ ",AvgFrozenSolublePI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgFrozenSolublePI);
                strSql = strSql	+ ",AvgNonFrozenSolublePI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgNonFrozenSolublePI);
                strSql = strSql	+ ",AvgSoilSolublePI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AvgSoilSolublePI);
                strSql = strSql	+ ",SedDeliveryTotal=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal);
                strSql = strSql	+ ",SCI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SCI);
                strSql = strSql	+ ",STIR=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.STIR);
                strSql = strSql	+ ",BalP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalP2O5);
                strSql = strSql	+ ",BalTargetP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalTargetP2O5);
                strSql = strSql	+ ",BalReqTestP2O5='" + dbObj.BalReqTestP2O5.Replace("'", "''") + "'";
                strSql = strSql	+ ",BalK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalK2O);
                strSql = strSql	+ ",RemovalP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RemovalP2O5);
                strSql = strSql	+ ",RemovalK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RemovalK2O);
                strSql = strSql	+ ",SoilTestP=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestP);
                strSql = strSql	+ ",SoilTestPraw=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestPraw);
                strSql = strSql	+ ",SoilTestK=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestK);
                strSql = strSql	+ ",ManureAppsP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsP2O5);
                strSql = strSql	+ ",ManureAppsK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsK2O);
                strSql = strSql	+ ",FertAppsP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsP2O5);
                strSql = strSql	+ ",FertAppsK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsK2O);
                strSql = strSql	+ ",InvalidModel=" + dbObj.InvalidModel.ToString();
                strSql = strSql	+ ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";

                // The ID is quoted in the same text form the insert builders write, so the
                // comparison matches rows those builders stored.
                strSql = strSql	+ " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
			catch
			{
				throw;
			}

			return strSql;
		}

		/// <summary>
		/// Removes every row of FieldPlans with no condition. The returned text has no trailing
		/// ';', unlike the row builders.
		/// </summary>
		public static string getSqlDeleteAll()
		{
			//
			// DELETE All
			//
			return "DELETE FROM FieldPlans";
		}

        /// <summary>
        /// Casts without checking. A wrong type throws InvalidCastException, and null fails when ID
        /// is read.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.FieldPlans)obj);
        }

        /// <summary>
        /// Reads only the ID. Unlike the insert and update builders, it does not call Validate, so
        /// no other property value affects the result.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.FieldPlans dbObj)
		{
			//
			// DELETE by ID
			//
			string strSql = "";
			try
			{
                // Since ID is the primary key, this matches at most one row. A plan with no stored
                // row produces a statement that deletes nothing.
                strSql = "DELETE FROM FieldPlans WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				// Rethrows unchanged, so a null dbObj surfaces as the NullReferenceException
				// raised when ID is read.
				throw;
			}

			return strSql;
		}
	}
}
