/*
 * Builds the SQLite statement text for the NutrientDailyLogXref table, whose rows reference a
 * NutrientDailyLog row through dailyLogID and carry nutrientAppID, ImportDate, UserName,
 * TotalApplied and two flags. The layout mirrors the NutrientDailyLog builder: static methods
 * return strings, the constructor packs them into a getSql exposed by SqlItem, and values are
 * embedded as quoted Guids, text with doubled single quotes, SQLiteRealString output for
 * TotalApplied and 0 or 1 for booleans. The insert and update builders call Validate on the row
 * first, while the delete builders read only its ID.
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
	/// SQL for use in  CRUD of the NutrientDailyLogXref BasicSqlDAL class
	/// </summary>
	public class NutrientDailyLogXref
	{
		/// <summary>
		/// Only assembles SqlItem from method groups; nothing is built until one of them is
		/// invoked.
		/// </summary>
		public NutrientDailyLogXref()
		{
			getSql _sqlItem = new getSql()
			{
				CommandText = NutrientDailyLogXref.CommandText,
				Create = NutrientDailyLogXref.getSqlCreate,
				OrderBy = NutrientDailyLogXref.getSqlOrderBy,
				DeleteAll = NutrientDailyLogXref.getSqlDeleteAll,
				DeleteAllByID = NutrientDailyLogXref.getSqlDeleteByID,
				Insert = NutrientDailyLogXref.getSqlInsert,
				UpdateWhere = NutrientDailyLogXref.getSqlUpdateWhere,
				UpdateByID = NutrientDailyLogXref.getSqlUpdateByID
			};
			SqlItem = _sqlItem;
		}

		private getSql _sqlItem;
		public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

		// Basic SQL Strings
		public static string CommandText
		{
			get { return @"SELECT * FROM NutrientDailyLogXref"; }
		}

		public static string getSqlCreate()
		{
			// Deleting a NutrientDailyLog row cascades to its rows here when SQLite foreign keys
			// are enabled; nutrientAppID has no constraint, so nothing checks that it exists.
			// IsActive defaults to 1 and IsActual to 0, and since Boolean gets NUMERIC affinity
			// these quoted defaults are stored as integers.
			return ""
			+ @"CREATE TABLE IF NOT EXISTS NutrientDailyLogXref ("
			+ @"    ID				Guid,"
			+ @"farmID			Guid Not Null,"
			+ @"dailyLogID		Guid 		Not Null,"
			+ @"nutrientAppID	Guid 		Not Null,"
			+ @"CropYear		Integer Not Null Default '0',"
			+ @"Season  		Text	 	Not Null Default 'Fall',"
			+ @"ImportDate		Text 		Not Null Default '1980-01-01',"
			+ @"UserName		Text 		Not Null Default 'missing',"
			+ @"TotalApplied	Double 		Not Null Default '0',"
			+ @"Notes			Text,"
			+ @"IsActual	 	Boolean		Not Null Default '0',"
			+ @"IsActive	 	Boolean		Not Null Default '1',"
			+ @"CONSTRAINT pk_ID			PRIMARY KEY (ID),"
			+ @"CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	 REFERENCES Farms(ID),"
			+ @"CONSTRAINT fk_dailyLogID	FOREIGN KEY (dailyLogID) REFERENCES NutrientDailyLog(ID)	ON DELETE CASCADE)"
			+ @";";
		}

		public static string getSqlOrderBy()
		{
			// ImportDate is text, so rows sort by character order, which is chronological only
			// while dates keep the year-month-day form of the '1980-01-01' default.
			return ""
				+ @"ORDER BY ImportDate";
		}

		/// <summary>
		/// Exact-type dispatch: anything other than a NutrientDailyLogXref or a List of them
		/// returns an empty string, and a null obj throws at GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string mySql = "";
			Type objType = obj.GetType();
			if (objType.Equals(typeof(BasicDAL.NutrientDailyLogXref)))
			{
				mySql = getSqlInsert((BasicDAL.NutrientDailyLogXref)obj);
			}
			else if (objType.Equals(typeof(System.Collections.Generic.List<BasicDAL.NutrientDailyLogXref>)))
			{
				mySql = getSqlInsert((System.Collections.Generic.List<BasicDAL.NutrientDailyLogXref>)obj);
			}
			return mySql;
		}

		public static string getSqlInsert(System.Collections.Generic.List<BasicDAL.NutrientDailyLogXref> dbObjs)
		{
			// 200 or 2048 is only the starting capacity; each row's statement ends in a semicolon,
			// so the result is a multi-statement script, empty for an empty list.
			int iCap = 200;
			if (dbObjs.Count > 200)
				iCap = 2048;
			System.Text.StringBuilder sb = new System.Text.StringBuilder("", iCap);
			foreach (BasicDAL.NutrientDailyLogXref dbObj in dbObjs)
			{
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}

			return sb.ToString();
		}

		/// <summary>
		/// INSERT OR REPLACE keyed on ID: re-inserting an existing ID overwrites every column, so
		/// flags such as IsActive take whatever this object holds.
		/// </summary>
		public static string getSqlInsert(BasicDAL.NutrientDailyLogXref dbObj)
		{
			string mySql = "";
			dbObj.Validate();
			try
			{
				mySql = "INSERT OR REPLACE INTO NutrientDailyLogXref";
				// Keep this list, the VALUES order below and the CREATE column names aligned; a
				// mismatch puts values into the wrong columns.
				mySql += " (ID,farmID,dailyLogID,nutrientAppID,CropYear,Season,ImportDate,UserName,TotalApplied,Notes,IsActual,IsActive)";
				mySql += " VALUES (";
				mySql += " '" + dbObj.ID.ToString() + "'";
				mySql += ",'" + dbObj.farmID.ToString() + "'";
				mySql += ",'" + dbObj.dailyLogID.ToString() + "'";
				mySql += ",'" + dbObj.nutrientAppID.ToString() + "'";
				mySql += "," + dbObj.CropYear.ToString();
				// Single quotes are doubled inside every text value, and each text property must
				// be non-null because Replace is called on it.
				mySql += ",'" + dbObj.Season.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.ImportDate.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.UserName.Replace("'", "''") + "'";
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
				mySql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
				// IsActual and IsActive are written as 1 or 0 via Convert.ToInt32.
				mySql += "," + Convert.ToInt32(dbObj.IsActual).ToString();
				mySql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
				mySql += ");";
			}
			catch
			{
				throw;
			}
			return mySql;
		}

		/// <summary>
		/// Returns the same text as the single-argument overload; the list builder calls this one
		/// for each row.
		/// </summary>
		public static string getSqlInsert(BasicDAL.NutrientDailyLogXref dbObj, bool IsDirty)
		{
			string mySql = "";
			dbObj.Validate();
			try
			{
				mySql = "INSERT OR REPLACE INTO NutrientDailyLogXref";
				mySql += " (ID,farmID,dailyLogID,nutrientAppID,CropYear,Season,ImportDate,UserName,TotalApplied,Notes,IsActual,IsActive)";
				mySql += " VALUES (";
				mySql += " '" + dbObj.ID.ToString() + "'";
				mySql += ",'" + dbObj.farmID.ToString() + "'";
				mySql += ",'" + dbObj.dailyLogID.ToString() + "'";
				mySql += ",'" + dbObj.nutrientAppID.ToString() + "'";
				mySql += "," + dbObj.CropYear.ToString();
				mySql += ",'" + dbObj.Season.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.ImportDate.Replace("'", "''") + "'";
				mySql += ",'" + dbObj.UserName.Replace("'", "''") + "'";
				mySql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
				mySql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
				mySql += "," + Convert.ToInt32(dbObj.IsActual).ToString();
				mySql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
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
			// A direct cast: an object that is not a NutrientDailyLogXref throws
			// InvalidCastException instead of producing empty text.
			return getSqlUpdateWhere((BasicDAL.NutrientDailyLogXref)obj, WhereSql);
		}

		public static string getSqlUpdateWhere(BasicDAL.NutrientDailyLogXref dbObj, string WhereSql)
		{
			string mySql = "";

			dbObj.Validate();

			WhereSql = WhereSql.Trim();
			// A blank WhereSql falls back to this row's ID; other text gets WHERE prefixed unless
			// it already contains where in any case. A leading space and a semicolon are then
			// added, so IsActive=1 becomes WHERE IsActive=1; and applies this row's values to
			// every active row.
			if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
			else { if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE " + WhereSql; }
			WhereSql = " " + WhereSql + ";";

			try
			{
				mySql = "UPDATE NutrientDailyLogXref SET ";
				mySql += " farmID='" + dbObj.farmID.ToString() + "'";
				mySql += ",dailyLogID='" + dbObj.dailyLogID.ToString() + "'";
				mySql += ",nutrientAppID='" + dbObj.nutrientAppID.ToString() + "'";
				mySql += ",CropYear=" + dbObj.CropYear.ToString();
				mySql += ",Season='" + dbObj.Season.Replace("'", "''") + "'";
				mySql += ",ImportDate='" + dbObj.ImportDate.Replace("'", "''") + "'";
				mySql += ",UserName='" + dbObj.UserName.Replace("'", "''") + "'";
				mySql += ",TotalApplied=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
				mySql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				mySql += ",IsActual=" + Convert.ToInt32(dbObj.IsActual).ToString();
				mySql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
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
			return getSqlUpdateByID((BasicDAL.NutrientDailyLogXref)obj);
		}

		/// <summary>
		/// Updates every column but ID for the row with this ID; if no row matches, nothing changes
		/// and no error is raised.
		/// </summary>
		public static string getSqlUpdateByID(BasicDAL.NutrientDailyLogXref dbObj)
		{
			string mySql = "";
			dbObj.Validate();
			try
			{
				mySql = "UPDATE NutrientDailyLogXref SET ";
				mySql += " farmID='" + dbObj.farmID.ToString() + "'";
				mySql += ",dailyLogID='" + dbObj.dailyLogID.ToString() + "'";
				mySql += ",nutrientAppID='" + dbObj.nutrientAppID.ToString() + "'";
				mySql += ",CropYear=" + dbObj.CropYear.ToString();
				mySql += ",Season='" + dbObj.Season.Replace("'", "''") + "'";
				mySql += ",ImportDate='" + dbObj.ImportDate.Replace("'", "''") + "'";
				mySql += ",UserName='" + dbObj.UserName.Replace("'", "''") + "'";
				mySql += ",TotalApplied=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
				mySql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				mySql += ",IsActual=" + Convert.ToInt32(dbObj.IsActual).ToString();
				mySql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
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
			// Empties only this table; NutrientDailyLog is untouched because the foreign key
			// points from this table to it.
			return "DELETE FROM NutrientDailyLogXref";
		}

		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((BasicDAL.NutrientDailyLogXref)obj);
		}

		public static string getSqlDeleteByID(BasicDAL.NutrientDailyLogXref dbObj)
		{
			string mySql = "";
			try
			{
				// Only ID is read and Validate is not called.
				mySql = "DELETE FROM NutrientDailyLogXref WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return mySql;
		}
	}
}
