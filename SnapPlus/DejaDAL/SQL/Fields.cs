/*
 * Builds SQLite statement text for the Fields table from Fields data objects: table creation, a
 * select, a sort clause, inserts, updates and deletes. All builders are static string producers,
 * and the constructor gathers them as delegates in a getSql exposed through SqlItem. Insert calls
 * are dispatched on the argument's runtime type, and the UndoRedoList path emits statements only
 * for dirty objects. Values go in as literals: text is quoted with its single quotes doubled,
 * Guids become quoted text, booleans become 0 or 1, and reals pass through SQLiteRealString. Each
 * statement is therefore complete SQL with no bound parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DejaVu.Collections.Generic;
using Dapper;

namespace SnapPlus.DejaDAL.SQL
{
	//http://www.connectionstrings.com/system-data-sqlite

	public class Fields
	{
		/// <summary>
		/// Backing store for SqlItem. The constructor fills it, and the public setter can replace
		/// it.
		/// </summary>
		private getSql _sqlItem;

		/// <summary>
		/// Binds each static builder to the matching getSql member, so code holding SqlItem can
		/// build Fields SQL without naming this class. CommandText is stored as its current string
		/// value; the others are method groups.
		/// </summary>
		public Fields()
		{
			getSql val = new getSql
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
			SqlItem = val;
		}

		public getSql SqlItem
		{
			get { return _sqlItem; }
			set { _sqlItem = value; }
		}
		/// <summary>
		/// Returns all columns of all rows. Sorting comes separately from getSqlOrderBy.
		/// </summary>
		public static string CommandText
		{
			get	{ return "SELECT * FROM Fields"; }
		}

		/// <summary>
		/// The Fields.ID primary key is the target of FieldSpreadableAcres.fieldID. That key
		/// cascades, so removing a field there removes its spreadable-acre rows when SQLite foreign
		/// key enforcement is on.
		/// </summary>
		public static string getSqlCreate()
		{
			// farmID must name an existing Farms row. Its foreign key has no ON DELETE action, so
			// with enforcement on, deleting a farm that still has fields fails instead of
			// cascading. Column defaults apply only to statements that omit a column, and the
			// insert builders here always list all 35.
			return ""
			+"CREATE TABLE IF NOT EXISTS Fields ("
			+"    ID				Guid,"
			+"farmID				Guid 		Not Null,"	//Farms.ID
			+"Name				Text 		Not Null Default 'missing'," //old dbase <= 200 System.Data.DbType.String
			+"DisplayIndex			Integer 	Not Null Default '0',"	//System.Data.DbType.Int32
			+"AlphaNumericName		Text,"	//System.Data.DbType.String
			+"subFarmName			Text,"	//System.Data.DbType.String
			+"Label				Text,"	//System.Data.DbType.String
			+"IsActive        		Boolean 	Not Null Default '1',"	//System.Data.DbType.Boolean
			+"IsLocked			Boolean		Not Null Default '0',"	//System.Data.DbType.Boolean
			+"IsNutBalModelReady		Boolean 	Not Null Default '0',"	//System.Data.DbType.Boolean
			+"IsPIndexModelReady		Boolean 	Not Null Default '0',"	//System.Data.DbType.Boolean
			+"IsWinterApprovedDNR	    	Boolean 	Not Null Default '0',"	//System.Data.DbType.Boolean
			+"IsDefaultSlope     		Boolean 	Not Null Default '1',"	//System.Data.DbType.Boolean
			+"IsDefaultSlopeLength		Boolean 	Not Null Default '1',"	//System.Data.DbType.Boolean
			+"ArtificalDrainage  		Integer 	Not Null Default '0',"	//System.Data.DbType.Int32
			+"FsaTract			Text,"	//System.Data.DbType.String
			+"FsaField			Text,"	//System.Data.DbType.String
			+"County				Text,"	//System.Data.DbType.String
			+"StateAbbr			Text,"	//System.Data.DbType.String
			+"Acres				Real		Default '1',"	//System.Data.DbType.Double //near 1.8 E308
			+"Slope				Real		Default '1',"	//System.Data.DbType.Double //near 1.8 E308
			+"SlopeLength			Real		Default '1',"	//System.Data.DbType.Double //near 1.8 E308
			+"SlopeToWater			Text,"	//System.Data.DbType.String
			+"SlopeLengthToWater		Text,"	//System.Data.DbType.String
			+"SoilSymbol			Text,"	//System.Data.DbType.String
			+"SoilSeries			Text,"	//System.Data.DbType.String
			+"SoilSymbolAg			Text,"	//System.Data.DbType.String
			+"SoilSeriesAg			Text,"	//System.Data.DbType.String
			+"RestrictionFeatures	    	Text 		Default '',"	//System.Data.DbType.String
			+"Notes				Text,"	//System.Data.DbType.String
			+"NotesRtf			Text,"	//System.Data.DbType.String
			+"DistToHomeBase			Real		Default '0'," //System.Data.DbType.Double //near 1.8 E308
			+"SlopeToWaterPercent		Real		Default '-999999'," //System.Data.DbType.Double //near 1.8 E308
			+"DistToWaterFeet			Real		Default '999999'," //System.Data.DbType.Double //near 1.8 E308
			+"SoilHydroCode			Text,"	//System.Data.DbType.String
			+"CONSTRAINT pk_ID 		PRIMARY KEY (ID),"
			+"CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))"
			+";";
		}

		/// <summary>
		/// Without a COLLATE clause, SQLite compares Name with BINARY collation, which is case
		/// sensitive. For example, "Zed" sorts before "apple" because uppercase letters have lower
		/// byte values.
		/// </summary>
		public static string getSqlOrderBy()
		{
			return ""
			+"ORDER BY Name";
		}

		/// <summary>
		/// Dispatches on exact runtime type. A Fields object gives one statement, and an
		/// UndoRedoList&lt;Fields&gt; gives the joined statements for its dirty items. Any other
		/// type, including a subclass of either, falls through and returns an empty string. A null
		/// argument throws at GetType before any check.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string SQLString = "";
			Type type = obj.GetType();
			if (type.Equals(typeof(SnapPlus.DejaDAL.Fields)))
			{
				SQLString = getSqlInsert((SnapPlus.DejaDAL.Fields)obj);
			}
			else if (type.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.Fields>)))
			{
				SQLString = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.Fields>)obj);
			}
			return SQLString;
		}

		public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.Fields> dbObjs)
		{
			// Sets only the initial buffer: 200 characters for up to 200 items and 2048 for more.
			// A single Fields insert can be longer than 200 characters, and the StringBuilder
			// grows as needed either way.
			int capacity = 200;
			if(dbObjs.Count > 200)
			{//greater than 200, let's get an approx. 8-9K buffer count
				capacity = 2048;
			}
			StringBuilder SQLString = new StringBuilder("",capacity);
			// Appends in list order, so the result is a semicolon-terminated script that can run
			// as one batch. An empty list, or one with no dirty items, returns an empty string.
			foreach(SnapPlus.DejaDAL.Fields dbObj in dbObjs)
			{
				SQLString.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return SQLString.ToString();
		}

		public static string getSqlInsert(SnapPlus.DejaDAL.Fields dbObj)
		{
			string SQLString = "";
			// Validate is called before any property is read, so any change it makes to the object
			// shows in the literals below.
			dbObj.Validate();
			try
			{
				// INSERT OR REPLACE resolves on the primary key ID. If a row with this ID exists
				// it is replaced whole, otherwise a new row is added, so the same statement serves
				// new and edited fields.
				SQLString = "INSERT OR REPLACE INTO Fields";
				// The 35 names must stay in the same order as the values appended below. Adding a
				// column means changing this list, the VALUES lines, both update builders and the
				// CREATE text together.
				SQLString += " (ID,farmID,Name,DisplayIndex,AlphaNumericName,subFarmName,Label,IsActive,IsLocked,IsNutBalModelReady,IsPIndexModelReady,IsWinterApprovedDNR,IsDefaultSlope,IsDefaultSlopeLength,ArtificalDrainage,FsaTract,FsaField,County,StateAbbr,Acres,Slope,SlopeLength,SlopeToWater,SlopeLengthToWater,SoilSymbol,SoilSeries,SoilSymbolAg,SoilSeriesAg,RestrictionFeatures,Notes,NotesRtf,DistToHomeBase,SlopeToWaterPercent,DistToWaterFeet,SoilHydroCode)";
				SQLString += " VALUES (";
				// Guid.ToString gives the hyphenated 36-character form, which is quoted as text.
				// That form must match what getSqlDeleteByID and the update WHERE clauses write
				// for the same object.
				SQLString += " '" + dbObj.ID.ToString() + "'";
				SQLString += ",'" + dbObj.farmID.ToString() + "'";
				// Doubling single quotes keeps the literal closed at the right place: a name such
				// as North 40's is written as 'North 40''s'. ToString is called on every text
				// property, so each one must be non-null here.
				SQLString += ",'" + dbObj.Name.ToString().Replace("'", "''") + "'";
				// Integers go in unquoted, for example a DisplayIndex of 3 is written as ,3.
				SQLString += "," + dbObj.DisplayIndex.ToString();
				SQLString += ",'" + dbObj.AlphaNumericName.ToString().Replace("'", "''") + "'";
				SQLString += ",'" + dbObj.subFarmName.ToString().Replace("'", "''") + "'";
				SQLString += ",'" + dbObj.Label.ToString().Replace("'", "''") + "'";
				// Each Boolean is written as 1 or 0 through Convert.ToInt32, the same form as the
				// column defaults such as '1' for IsActive.
				SQLString += "," + Convert.ToInt32(dbObj.IsActive).ToString();
				SQLString += "," + Convert.ToInt32(dbObj.IsLocked).ToString();
				SQLString += "," + Convert.ToInt32(dbObj.IsNutBalModelReady).ToString();
				SQLString += "," + Convert.ToInt32(dbObj.IsPIndexModelReady).ToString();
				SQLString += "," + Convert.ToInt32(dbObj.IsWinterApprovedDNR).ToString();
				SQLString += "," + Convert.ToInt32(dbObj.IsDefaultSlope).ToString();
				SQLString += "," + Convert.ToInt32(dbObj.IsDefaultSlopeLength).ToString();
				// ArtificalDrainage is an integer column and is written unquoted like
				// DisplayIndex.
				SQLString += "," + dbObj.ArtificalDrainage.ToString();
				SQLString += ",'" + dbObj.FsaTract.ToString().Replace("'", "''") + "'";
				SQLString += ",'" + dbObj.FsaField.ToString().Replace("'", "''") + "'";
				SQLString += ",'" + dbObj.County.ToString().Replace("'", "''") + "'";
				SQLString += ",'" + dbObj.StateAbbr.ToString().Replace("'", "''") + "'";
				// Real columns go through SQLiteRealString.ToSQLiteRealString instead of
				// double.ToString, and the same helper is used for every real column in all three
				// builders.
				SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
				SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Slope);
				SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeLength);
				SQLString += ",'" + dbObj.SlopeToWater.ToString().Replace("'", "''") + "'";
				SQLString += ",'" + dbObj.SlopeLengthToWater.ToString().Replace("'", "''") + "'";
				SQLString += ",'" + dbObj.SoilSymbol.ToString().Replace("'", "''") + "'";
				SQLString += ",'" + dbObj.SoilSeries.ToString().Replace("'", "''") + "'";
				SQLString += ",'" + dbObj.SoilSymbolAg.ToString().Replace("'", "''") + "'";
				SQLString += ",'" + dbObj.SoilSeriesAg.ToString().Replace("'", "''") + "'";
				SQLString += ",'" + dbObj.RestrictionFeatures.ToString().Replace("'", "''") + "'";
				// Notes and NotesRtf are quoted and escaped like every other text column, so
				// embedded quotes in free text are kept.
				SQLString += ",'" + dbObj.Notes.ToString().Replace("'", "''") + "'";
				SQLString += ",'" + dbObj.NotesRtf.ToString().Replace("'", "''") + "'";
				SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DistToHomeBase);
				SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeToWaterPercent);
				SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DistToWaterFeet);
				SQLString += ",'" + dbObj.SoilHydroCode.ToString().Replace("'", "''") + "'";
				SQLString += ");";

			}
			catch
			{
				throw;
			}
			return SQLString;
		}

		/// <summary>
		/// Produces the same text as the single-object overload, but only when the object's own
		/// IsDirty is true. Validate still runs for clean objects.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.Fields dbObj, bool IsDirty)
		{
			string SQLString = "";
			dbObj.Validate();
			try
			{
				// A clean object returns the empty string, which the list overload appends as
				// nothing.
				if (dbObj.IsDirty)
				{
					SQLString = "INSERT OR REPLACE INTO Fields";
					SQLString += " (ID,farmID,Name,DisplayIndex,AlphaNumericName,subFarmName,Label,IsActive,IsLocked,IsNutBalModelReady,IsPIndexModelReady,IsWinterApprovedDNR,IsDefaultSlope,IsDefaultSlopeLength,ArtificalDrainage,FsaTract,FsaField,County,StateAbbr,Acres,Slope,SlopeLength,SlopeToWater,SlopeLengthToWater,SoilSymbol,SoilSeries,SoilSymbolAg,SoilSeriesAg,RestrictionFeatures,Notes,NotesRtf,DistToHomeBase,SlopeToWaterPercent,DistToWaterFeet,SoilHydroCode)";
					SQLString += " VALUES (";
					SQLString += " '" + dbObj.ID.ToString() + "'";
					SQLString += ",'" + dbObj.farmID.ToString() + "'";
					SQLString += ",'" + dbObj.Name.ToString().Replace("'", "''") + "'";
					SQLString += "," + dbObj.DisplayIndex.ToString();
					SQLString += ",'" + dbObj.AlphaNumericName.ToString().Replace("'", "''") + "'";
					SQLString += ",'" + dbObj.subFarmName.ToString().Replace("'", "''") + "'";
					SQLString += ",'" + dbObj.Label.ToString().Replace("'", "''") + "'";
					SQLString += "," + Convert.ToInt32(dbObj.IsActive).ToString();
					SQLString += "," + Convert.ToInt32(dbObj.IsLocked).ToString();
					SQLString += "," + Convert.ToInt32(dbObj.IsNutBalModelReady).ToString();
					SQLString += "," + Convert.ToInt32(dbObj.IsPIndexModelReady).ToString();
					SQLString += "," + Convert.ToInt32(dbObj.IsWinterApprovedDNR).ToString();
					SQLString += "," + Convert.ToInt32(dbObj.IsDefaultSlope).ToString();
					SQLString += "," + Convert.ToInt32(dbObj.IsDefaultSlopeLength).ToString();
					SQLString += "," + dbObj.ArtificalDrainage.ToString();
					SQLString += ",'" + dbObj.FsaTract.ToString().Replace("'", "''") + "'";
					SQLString += ",'" + dbObj.FsaField.ToString().Replace("'", "''") + "'";
					SQLString += ",'" + dbObj.County.ToString().Replace("'", "''") + "'";
					SQLString += ",'" + dbObj.StateAbbr.ToString().Replace("'", "''") + "'";
					SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
					SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Slope);
					SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeLength);
					SQLString += ",'" + dbObj.SlopeToWater.ToString().Replace("'", "''") + "'";
					SQLString += ",'" + dbObj.SlopeLengthToWater.ToString().Replace("'", "''") + "'";
					SQLString += ",'" + dbObj.SoilSymbol.ToString().Replace("'", "''") + "'";
					SQLString += ",'" + dbObj.SoilSeries.ToString().Replace("'", "''") + "'";
					SQLString += ",'" + dbObj.SoilSymbolAg.ToString().Replace("'", "''") + "'";
					SQLString += ",'" + dbObj.SoilSeriesAg.ToString().Replace("'", "''") + "'";
					SQLString += ",'" + dbObj.RestrictionFeatures.ToString().Replace("'", "''") + "'";
					SQLString += ",'" + dbObj.Notes.ToString().Replace("'", "''") + "'";
					SQLString += ",'" + dbObj.NotesRtf.ToString().Replace("'", "''") + "'";
					SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DistToHomeBase);
					SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeToWaterPercent);
					SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DistToWaterFeet);
					SQLString += ",'" + dbObj.SoilHydroCode.ToString().Replace("'", "''") + "'";
					SQLString += ");";
				}

			}
			catch
			{
				throw;
			}
			return SQLString;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.DejaDAL.Fields)obj, WhereSql);
		}

		/// <summary>
		/// Builds an UPDATE that writes every column from the object over the rows selected by
		/// WhereSql.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.Fields dbObj, string WhereSql)
		{
			string SQLString = "";
			dbObj.Validate();
			// Trimming lets a whitespace-only clause count as empty and take the key-based branch.
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0)
			{//key based update
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if (!WhereSql.ToLower().Contains("where"))
			{
				WhereSql = "WHERE " + WhereSql;
			}
			WhereSql = " " + WhereSql + ";";

			try
			{
				// The SET list covers every column except ID, so the matched rows keep their keys
				// while taking all of this object's other values.
				SQLString = "UPDATE Fields SET ";
				SQLString += " farmID='" + dbObj.farmID.ToString() + "'";
				// Text values here use the same quote doubling as the inserts, so a value
				// round-trips the same way through insert and update.
				SQLString += ",Name='" + dbObj.Name.ToString().Replace("'", "''") + "'";
				SQLString += ",DisplayIndex=" + dbObj.DisplayIndex.ToString();
				SQLString += ",AlphaNumericName='" + dbObj.AlphaNumericName.ToString().Replace("'", "''") + "'";
				SQLString += ",subFarmName='" + dbObj.subFarmName.ToString().Replace("'", "''") + "'";
				SQLString += ",Label='" + dbObj.Label.ToString().Replace("'", "''") + "'";
				SQLString += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				SQLString += ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
				SQLString += ",IsNutBalModelReady=" + Convert.ToInt32(dbObj.IsNutBalModelReady).ToString();
				SQLString += ",IsPIndexModelReady=" + Convert.ToInt32(dbObj.IsPIndexModelReady).ToString();
				SQLString += ",IsWinterApprovedDNR=" + Convert.ToInt32(dbObj.IsWinterApprovedDNR).ToString();
				SQLString += ",IsDefaultSlope=" + Convert.ToInt32(dbObj.IsDefaultSlope).ToString();
				SQLString += ",IsDefaultSlopeLength=" + Convert.ToInt32(dbObj.IsDefaultSlopeLength).ToString();
				SQLString += ",ArtificalDrainage=" + dbObj.ArtificalDrainage.ToString();
				SQLString += ",FsaTract='" + dbObj.FsaTract.ToString().Replace("'", "''") + "'";
				SQLString += ",FsaField='" + dbObj.FsaField.ToString().Replace("'", "''") + "'";
				SQLString += ",County='" + dbObj.County.ToString().Replace("'", "''") + "'";
				SQLString += ",StateAbbr='" + dbObj.StateAbbr.ToString().Replace("'", "''") + "'";
				SQLString += ",Acres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
				SQLString += ",Slope=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Slope);
				SQLString += ",SlopeLength=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeLength);
				SQLString += ",SlopeToWater='" + dbObj.SlopeToWater.ToString().Replace("'", "''") + "'";
				SQLString += ",SlopeLengthToWater='" + dbObj.SlopeLengthToWater.ToString().Replace("'", "''") + "'";
				SQLString += ",SoilSymbol='" + dbObj.SoilSymbol.ToString().Replace("'", "''") + "'";
				SQLString += ",SoilSeries='" + dbObj.SoilSeries.ToString().Replace("'", "''") + "'";
				SQLString += ",SoilSymbolAg='" + dbObj.SoilSymbolAg.ToString().Replace("'", "''") + "'";
				SQLString += ",SoilSeriesAg='" + dbObj.SoilSeriesAg.ToString().Replace("'", "''") + "'";
				SQLString += ",RestrictionFeatures='" + dbObj.RestrictionFeatures.ToString().Replace("'", "''") + "'";
				SQLString += ",Notes='" + dbObj.Notes.ToString().Replace("'", "''") + "'";
				SQLString += ",NotesRtf='" + dbObj.NotesRtf.ToString().Replace("'", "''") + "'";
				SQLString += ",DistToHomeBase=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DistToHomeBase);
				SQLString += ",SlopeToWaterPercent=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeToWaterPercent);
				SQLString += ",DistToWaterFeet=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DistToWaterFeet);
				SQLString += ",SoilHydroCode='" + dbObj.SoilHydroCode.ToString().Replace("'", "''") + "'";
				// The WHERE text comes from the caller as it stands. Only its prefix and
				// terminator are adjusted above.
				SQLString += WhereSql;
			}
			catch
			{
				throw;
			}
			return SQLString;
		}

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.DejaDAL.Fields)obj);
		}

		/// <summary>
		/// Writes the same SET list as getSqlUpdateWhere, but always matched on the object's ID. A
		/// missing ID changes no rows, unlike INSERT OR REPLACE, which would add one.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.Fields dbObj)
		{
			string SQLString = "";
			dbObj.Validate();
			try
			{
				SQLString = "UPDATE Fields SET ";
				SQLString += " farmID='" + dbObj.farmID.ToString() + "'";
				SQLString += ",Name='" + dbObj.Name.ToString().Replace("'", "''") + "'";
				SQLString += ",DisplayIndex=" + dbObj.DisplayIndex.ToString();
				SQLString += ",AlphaNumericName='" + dbObj.AlphaNumericName.ToString().Replace("'", "''") + "'";
				SQLString += ",subFarmName='" + dbObj.subFarmName.ToString().Replace("'", "''") + "'";
				SQLString += ",Label='" + dbObj.Label.ToString().Replace("'", "''") + "'";
				SQLString += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				SQLString += ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
				SQLString += ",IsNutBalModelReady=" + Convert.ToInt32(dbObj.IsNutBalModelReady).ToString();
				SQLString += ",IsPIndexModelReady=" + Convert.ToInt32(dbObj.IsPIndexModelReady).ToString();
				SQLString += ",IsWinterApprovedDNR=" + Convert.ToInt32(dbObj.IsWinterApprovedDNR).ToString();
				SQLString += ",IsDefaultSlope=" + Convert.ToInt32(dbObj.IsDefaultSlope).ToString();
				SQLString += ",IsDefaultSlopeLength=" + Convert.ToInt32(dbObj.IsDefaultSlopeLength).ToString();
				SQLString += ",ArtificalDrainage=" + dbObj.ArtificalDrainage.ToString();
				SQLString += ",FsaTract='" + dbObj.FsaTract.ToString().Replace("'", "''") + "'";
				SQLString += ",FsaField='" + dbObj.FsaField.ToString().Replace("'", "''") + "'";
				SQLString += ",County='" + dbObj.County.ToString().Replace("'", "''") + "'";
				SQLString += ",StateAbbr='" + dbObj.StateAbbr.ToString().Replace("'", "''") + "'";
				SQLString += ",Acres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
				SQLString += ",Slope=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Slope);
				SQLString += ",SlopeLength=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeLength);
				SQLString += ",SlopeToWater='" + dbObj.SlopeToWater.ToString().Replace("'", "''") + "'";
				SQLString += ",SlopeLengthToWater='" + dbObj.SlopeLengthToWater.ToString().Replace("'", "''") + "'";
				SQLString += ",SoilSymbol='" + dbObj.SoilSymbol.ToString().Replace("'", "''") + "'";
				SQLString += ",SoilSeries='" + dbObj.SoilSeries.ToString().Replace("'", "''") + "'";
				SQLString += ",SoilSymbolAg='" + dbObj.SoilSymbolAg.ToString().Replace("'", "''") + "'";
				SQLString += ",SoilSeriesAg='" + dbObj.SoilSeriesAg.ToString().Replace("'", "''") + "'";
				SQLString += ",RestrictionFeatures='" + dbObj.RestrictionFeatures.ToString().Replace("'", "''") + "'";
				SQLString += ",Notes='" + dbObj.Notes.ToString().Replace("'", "''") + "'";
				SQLString += ",NotesRtf='" + dbObj.NotesRtf.ToString().Replace("'", "''") + "'";
				SQLString += ",DistToHomeBase=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DistToHomeBase);
				SQLString += ",SlopeToWaterPercent=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeToWaterPercent);
				SQLString += ",DistToWaterFeet=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DistToWaterFeet);
				SQLString += ",SoilHydroCode='" + dbObj.SoilHydroCode.ToString().Replace("'", "''") + "'";
				// The ID is quoted in the same Guid text form the insert wrote, so the comparison
				// matches that row.
				SQLString += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return SQLString;
		}

		public static string getSqlDeleteAll()
		{
			// Has no WHERE and removes every row. With foreign key enforcement on, this cascades
			// into FieldSpreadableAcres through its fieldID key.
			return "DELETE FROM Fields";
		}

		/// <summary>
		/// Casts without a type check, so passing anything other than a Fields object throws
		/// InvalidCastException.
		/// </summary>
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.DejaDAL.Fields)obj);
		}

		/// <summary>
		/// Reads only ID and skips Validate, so a field can be deleted whatever state its other
		/// properties are in. Related FieldSpreadableAcres rows go with it under cascading foreign
		/// keys.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.Fields dbObj)
		{
			string SQLString = "";
			try
			{
				SQLString = "DELETE FROM Fields WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return SQLString;
		}

	}

}
