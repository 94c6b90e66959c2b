/*
 * Builds the SQLite statement text for the NutrientDailyLog table: table creation, a plain SELECT,
 * an ORDER BY suffix, insert, update and delete. Every method is static and returns a string
 * without executing anything; the constructor wires these static members into a getSql instance
 * that other code reaches through SqlItem. Values are written straight into the text: Guids and
 * text are quoted, text has each single quote doubled, doubles go through SQLiteRealString and
 * booleans become 0 or 1. The insert, update and delete-by-ID builders each accept either a typed
 * row or a plain object that they cast, and every builder except the delete ones calls Validate on
 * the row before building.
 */
using System;                                           // include csharp low level data type definitions - this is apriori for any cs file.
using System.Collections.Generic;                       // include generic type constructor
using System.Text;                                      // include string builder
using System.Text.RegularExpressions;                   // include regular expression support
using System.Threading.Tasks;                           // include Task Object definitions
using System.IO;                                        // include support for streamreader and stringreader
using System.Data;                                      // include ado.net data access support
using System.Data.SQLite;                               // include ado.net-sqlite data access support
using System.Dynamic;                                   // include for ExpandoObject() support
using Dapper;                                           // include for Dapper micro ORM support
using SnapPlus.SQL;                                     // include support for sqlite real data type

namespace SnapPlus.BasicDAL.SQL
{
	/// <summary>
	/// SQL for use in  CRUD of the NutrientDailyLog BasicSqlDAL class
	/// </summary>
	public class NutrientDailyLog
	{
		/// <summary>
		/// Constructing an instance only assembles SqlItem; the methods are assigned as method
		/// groups, not called, so no SQL is built until a caller invokes one of them.
		/// </summary>
		public NutrientDailyLog()
		{
			getSql _sqlItem = new getSql()
			{
				CommandText = NutrientDailyLog.CommandText,
				Create = NutrientDailyLog.getSqlCreate,
				OrderBy = NutrientDailyLog.getSqlOrderBy,
				DeleteAll = NutrientDailyLog.getSqlDeleteAll,
				DeleteAllByID = NutrientDailyLog.getSqlDeleteByID,
				Insert = NutrientDailyLog.getSqlInsert,
				UpdateWhere = NutrientDailyLog.getSqlUpdateWhere,
				UpdateByID = NutrientDailyLog.getSqlUpdateByID
			};
			SqlItem = _sqlItem;
		}

		/// <summary>
		/// Backing field for SqlItem; replacing it through the setter swaps the whole set of
		/// builders this instance hands out.
		/// </summary>
		private getSql _sqlItem;
		public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

		// Basic SQL Strings
		public static string CommandText
		{
			// No WHERE or ORDER BY is included; getSqlOrderBy's text starts with ORDER BY and has
			// no leading space, so joining the two needs a separator.
			get { return @"SELECT * FROM NutrientDailyLog"; }
		}

		public static string getSqlCreate()
		{
			// IF NOT EXISTS lets this run repeatedly without error but leaves an existing table's
			// columns unchanged. By SQLite's affinity rules Double gets REAL affinity while Guid
			// and Boolean get NUMERIC, so quoted defaults such as '0' are stored as numbers.
			// Deleting a field or a nutrient source cascades to its log rows, while farmID has no
			// delete action; SQLite enforces these only when foreign keys are enabled on the
			// connection.
			return ""
			+ @"CREATE TABLE IF NOT EXISTS NutrientDailyLog ("
			+ @"    ID				Guid,"
			+ @"farmID			Guid Not Null,"
			+ @"fieldID			Guid Not Null,"
			+ @"fieldName		Text 		Not Null,"
			+ @"fieldAcres		Double 		Not Null Default '0',"
			+ @"sourceID		Guid 		Not Null,"
			+ @"sourceName		Text 		Not Null,"
			+ @"sourceClass		Text,"
			+ @"sourceType		Text,"
			+ @"plannedAppID	Guid,"
			+ @"CropYear		Integer Not Null Default '0',"
			+ @"AcresCode		Integer		Not Null Default '-1',"
			+ @"AcresApplied	Double 		Not Null Default '0',"
			+ @"PercentOfField	Real		Default '100',"
			+ @"SpreaderVolume	Double 		Not Null Default '0',"
			+ @"NumberOfLoads	Double 		Not Null Default '0',"
			+ @"Rate			Double 		Not Null Default '0',"
			+ @"SeasonCode		Integer	 	Not Null Default '0',"
			+ @"Season			Text		Not Null Default 'Fall',"
			+ @"AppDate			Text 		Not Null Default '1980-01-01',"
			+ @"DriverName		Text,"
			+ @"SoilConditions	Text 		Not Null Default 'saturated',"
			+ @"ConditionsCode	Integer	 	Not Null Default '0',"
			+ @"Weather			Text,"
			+ @"Application		Text 		Not Null Default 'Surface',"
			+ @"IncorpCode		Integer	 	Not Null Default '0',"
			+ @"Nitrification	Boolean Default '0',"
			+ @"Notes			Text,"
			+ @"CONSTRAINT pk_ID			PRIMARY KEY (ID),"
			+ @"CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	REFERENCES Farms(ID),"
			+ @"CONSTRAINT fk_fieldID		FOREIGN KEY (fieldID)	REFERENCES Fields(ID)	ON DELETE CASCADE,"
			+ @"CONSTRAINT fk_sourceID		FOREIGN KEY (sourceID)	REFERENCES NutrientSources(ID)	ON DELETE CASCADE)"
			+ @";";
		}

		public static string getSqlOrderBy()
		{
			// AppDate is text, so the sort is by characters; that matches date order only while
			// dates keep the year-month-day form of the column default, e.g. '1980-01-01' sorts
			// before '1980-12-31'.
			return ""
				+ @"ORDER BY fieldName,AppDate,sourceName,IncorpCode";
		}

		/// <summary>
		/// Dispatches on the exact runtime type: a single NutrientDailyLog or a List of them. Any
		/// other type, including a subclass or another collection type, yields an empty string
		/// rather than an exception, while a null obj throws at GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string mySql = "";
			Type objType = obj.GetType();
			if (objType.Equals(typeof(BasicDAL.NutrientDailyLog)))
			{
				mySql = getSqlInsert((BasicDAL.NutrientDailyLog)obj);
			}
			else if (objType.Equals(typeof(System.Collections.Generic.List<BasicDAL.NutrientDailyLog>)))
			{
				mySql = getSqlInsert((System.Collections.Generic.List<BasicDAL.NutrientDailyLog>)obj);
			}
			return mySql;
		}

		public static string getSqlInsert(System.Collections.Generic.List<BasicDAL.NutrientDailyLog> dbObjs)
		{
			// The capacity is only the starting StringBuilder size, 200 characters or 2048 for
			// more than 200 rows, and it grows as needed. Statements are joined in list order,
			// each ending in its own semicolon, so the result is one multi-statement script; an
			// empty list gives an empty string.
			int iCap = 200;
			if (dbObjs.Count > 200)
				iCap = 2048;
			System.Text.StringBuilder sb = new System.Text.StringBuilder("", iCap);
			foreach (BasicDAL.NutrientDailyLog dbObj in dbObjs)
			{
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}

			return sb.ToString();
		}

		/// <summary>
		/// Produces one INSERT OR REPLACE statement: if a row with the same ID already exists,
		/// SQLite removes it and inserts this one, so the call acts as an upsert keyed on ID.
		/// </summary>
		public static string getSqlInsert(BasicDAL.NutrientDailyLog dbObj)
		{
			string mySql = "";
			// Validate runs before any text is built, so anything it throws stops the statement
			// from being produced.
			dbObj.Validate();
			try
			{
				mySql = "INSERT OR REPLACE INTO NutrientDailyLog";
				// This column list and the VALUES below must stay in the same order; adding a
				// column means editing both, plus the matching lines in the other insert overload
				// and both update builders.
				mySql += " (ID,farmID,fieldID,fieldName,fieldAcres,sourceID,sourceName,sourceClass,sourceType,plannedAppID,CropYear,AcresCode,AcresApplied,PercentOfField,SpreaderVolume,NumberOfLoads,Rate,SeasonCode,Season,AppDate,DriverName,SoilConditions,ConditionsCode,Weather,Application,IncorpCode,Nitrification,Notes)";
				mySql += " VALUES (";
				// Guid.ToString gives the 36-character hyphenated form, quoted so it is stored as
				// text, the same form the ID-based WHERE clauses compare against.
				mySql += " '" + dbObj.ID.ToString() + "'";
				mySql += ",'" + dbObj.farmID.ToString() + "'";
				mySql += ",'" + dbObj.fieldID.ToString() + "'";
				// Doubling each single quote keeps it inside the SQL literal: North's Field
				// becomes 'North''s Field'. Every text property must be non-null, since Replace is
				// called on it directly.
				mySql += ",'" + dbObj.fieldName.Replace("'", "''") + "'";
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldAcres);
				mySql += ",'" + dbObj.sourceID.ToString() + "'";
				mySql += ",'" + dbObj.sourceName.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.sourceClass.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.sourceType.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.plannedAppID.ToString() + "'";
				mySql += "," + dbObj.CropYear.ToString();
				mySql += "," + dbObj.AcresCode.ToString();
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AcresApplied);
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpreaderVolume);
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NumberOfLoads);
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
				mySql += "," + dbObj.SeasonCode.ToString();
				mySql += ",'" + dbObj.Season.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.AppDate.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.DriverName.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.SoilConditions.Replace("'", "''") + "'";
				mySql += "," + dbObj.ConditionsCode.ToString();
				mySql += ",'" + dbObj.Weather.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.Application.Replace("'", "''") + "'";
				mySql += "," + dbObj.IncorpCode.ToString();
				// Convert.ToInt32 turns the bool into 1 or 0, matching the column's '0' default.
				mySql += "," + Convert.ToInt32(dbObj.Nitrification).ToString();
				mySql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
				mySql += ");";
			}
			catch
			{
				// The bare throw rethrows with the original stack trace, so an exception raised
				// while building, such as one from a null text property, reaches the caller
				// unchanged.
				throw;
			}
			return mySql;
		}

		/// <summary>
		/// The list builder reaches each row through this overload; the text it returns matches the
		/// single-argument overload column for column.
		/// </summary>
		public static string getSqlInsert(BasicDAL.NutrientDailyLog dbObj, bool IsDirty)
		{
			string mySql = "";
			dbObj.Validate();
			try
			{
				mySql = "INSERT OR REPLACE INTO NutrientDailyLog";
				mySql += " (ID,farmID,fieldID,fieldName,fieldAcres,sourceID,sourceName,sourceClass,sourceType,plannedAppID,CropYear,AcresCode,AcresApplied,PercentOfField,SpreaderVolume,NumberOfLoads,Rate,SeasonCode,Season,AppDate,DriverName,SoilConditions,ConditionsCode,Weather,Application,IncorpCode,Nitrification,Notes)";
				mySql += " VALUES (";
				mySql += " '" + dbObj.ID.ToString() + "'";
				mySql += ",'" + dbObj.farmID.ToString() + "'";
				mySql += ",'" + dbObj.fieldID.ToString() + "'";
				mySql += ",'" + dbObj.fieldName.Replace("'", "''") + "'";
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldAcres);
				mySql += ",'" + dbObj.sourceID.ToString() + "'";
				mySql += ",'" + dbObj.sourceName.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.sourceClass.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.sourceType.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.plannedAppID.ToString() + "'";
				mySql += "," + dbObj.CropYear.ToString();
				mySql += "," + dbObj.AcresCode.ToString();
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AcresApplied);
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpreaderVolume);
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NumberOfLoads);
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
				mySql += "," + dbObj.SeasonCode.ToString();
				mySql += ",'" + dbObj.Season.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.AppDate.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.DriverName.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.SoilConditions.Replace("'", "''") + "'";
				mySql += "," + dbObj.ConditionsCode.ToString();
				mySql += ",'" + dbObj.Weather.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.Application.Replace("'", "''") + "'";
				mySql += "," + dbObj.IncorpCode.ToString();
				mySql += "," + Convert.ToInt32(dbObj.Nitrification).ToString();
				mySql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
				mySql += ");";
			}
			catch
			{
				throw;
			}
			return mySql;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			// The cast throws InvalidCastException for any object that is not a NutrientDailyLog,
			// unlike the insert dispatcher, which returns empty text.
			return getSqlUpdateWhere((BasicDAL.NutrientDailyLog)obj, WhereSql);
		}

		public static string getSqlUpdateWhere(BasicDAL.NutrientDailyLog dbObj, string WhereSql)
		{
			string mySql = "";

			dbObj.Validate();

			WhereSql = WhereSql.Trim();
			// A blank WhereSql targets this row's ID. Otherwise, text lacking the word where in
			// any case gets the keyword prefixed, e.g. fieldID='x' becomes WHERE fieldID='x'; text
			// that contains it anywhere is used unchanged.
			if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
			else { if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE " + WhereSql; }
			// A leading space and a closing semicolon are then added so the clause joins directly
			// onto the SET list, e.g. CropYear=2020 ends the statement as WHERE CropYear=2020;.
			WhereSql = " " + WhereSql + ";";

			try
			{
				// SET covers every column except ID, so the key is never changed; a filter
				// matching several rows gives all of them this row's values.
				mySql = "UPDATE NutrientDailyLog SET ";
				mySql += " farmID='" + dbObj.farmID.ToString() + "'";
				mySql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
				mySql += ",fieldName='" + dbObj.fieldName.Replace("'", "''") + "'";
				mySql += ",fieldAcres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldAcres);
				mySql += ",sourceID='" + dbObj.sourceID.ToString() + "'";
				mySql += ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
				mySql += ",sourceClass='" + dbObj.sourceClass.Replace("'", "''") + "'";
				mySql += ",sourceType='" + dbObj.sourceType.Replace("'", "''") + "'";
				mySql += ",plannedAppID='" + dbObj.plannedAppID.ToString() + "'";
				mySql += ",CropYear=" + dbObj.CropYear.ToString();
				mySql += ",AcresCode=" + dbObj.AcresCode.ToString();
				mySql += ",AcresApplied=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AcresApplied);
				mySql += ",PercentOfField=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
				mySql += ",SpreaderVolume=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpreaderVolume);
				mySql += ",NumberOfLoads=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NumberOfLoads);
				mySql += ",Rate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
				mySql += ",SeasonCode=" + dbObj.SeasonCode.ToString();
				mySql += ",Season='" + dbObj.Season.Replace("'", "''") + "'";
				mySql += ",AppDate='" + dbObj.AppDate.Replace("'", "''") + "'";
				mySql += ",DriverName='" + dbObj.DriverName.Replace("'", "''") + "'";
				mySql += ",SoilConditions='" + dbObj.SoilConditions.Replace("'", "''") + "'";
				mySql += ",ConditionsCode=" + dbObj.ConditionsCode.ToString();
				mySql += ",Weather='" + dbObj.Weather.Replace("'", "''") + "'";
				mySql += ",Application='" + dbObj.Application.Replace("'", "''") + "'";
				mySql += ",IncorpCode=" + dbObj.IncorpCode.ToString();
				mySql += ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
				mySql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				mySql += WhereSql;
			}
			catch
			{
				throw;
			}
			return mySql;
		}

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((BasicDAL.NutrientDailyLog)obj);
		}

		/// <summary>
		/// Same SET list as getSqlUpdateWhere with the WHERE fixed to this row's ID; if no row has
		/// that ID the statement changes nothing, whereas the insert would create it.
		/// </summary>
		public static string getSqlUpdateByID(BasicDAL.NutrientDailyLog dbObj)
		{
			string mySql = "";
			dbObj.Validate();
			try
			{
				mySql = "UPDATE NutrientDailyLog SET ";
				mySql += " farmID='" + dbObj.farmID.ToString() + "'";
				mySql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
				mySql += ",fieldName='" + dbObj.fieldName.Replace("'", "''") + "'";
				mySql += ",fieldAcres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldAcres);
				mySql += ",sourceID='" + dbObj.sourceID.ToString() + "'";
				mySql += ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
				mySql += ",sourceClass='" + dbObj.sourceClass.Replace("'", "''") + "'";
				mySql += ",sourceType='" + dbObj.sourceType.Replace("'", "''") + "'";
				mySql += ",plannedAppID='" + dbObj.plannedAppID.ToString() + "'";
				mySql += ",CropYear=" + dbObj.CropYear.ToString();
				mySql += ",AcresCode=" + dbObj.AcresCode.ToString();
				mySql += ",AcresApplied=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AcresApplied);
				mySql += ",PercentOfField=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
				mySql += ",SpreaderVolume=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpreaderVolume);
				mySql += ",NumberOfLoads=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NumberOfLoads);
				mySql += ",Rate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
				mySql += ",SeasonCode=" + dbObj.SeasonCode.ToString();
				mySql += ",Season='" + dbObj.Season.Replace("'", "''") + "'";
				mySql += ",AppDate='" + dbObj.AppDate.Replace("'", "''") + "'";
				mySql += ",DriverName='" + dbObj.DriverName.Replace("'", "''") + "'";
				mySql += ",SoilConditions='" + dbObj.SoilConditions.Replace("'", "''") + "'";
				mySql += ",ConditionsCode=" + dbObj.ConditionsCode.ToString();
				mySql += ",Weather='" + dbObj.Weather.Replace("'", "''") + "'";
				mySql += ",Application='" + dbObj.Application.Replace("'", "''") + "'";
				mySql += ",IncorpCode=" + dbObj.IncorpCode.ToString();
				mySql += ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
				mySql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				mySql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return mySql;
		}

		public static string getSqlDeleteAll()
		{
			// No WHERE and no semicolon: run alone it empties the table, and with foreign keys
			// enabled SQLite cascades the deletion to the NutrientDailyLogXref rows that reference
			// it.
			return "DELETE FROM NutrientDailyLog";
		}

		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((BasicDAL.NutrientDailyLog)obj);
		}

		/// <summary>
		/// Validate is not called and only ID is read, so the delete can be built from an object
		/// whose other properties are unset.
		/// </summary>
		public static string getSqlDeleteByID(BasicDAL.NutrientDailyLog dbObj)
		{
			string mySql = "";
			try
			{
				mySql = "DELETE FROM NutrientDailyLog WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return mySql;
		}
	}
}
