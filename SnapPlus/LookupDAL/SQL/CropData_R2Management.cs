/*
 * Produces the SQLite text that creates, reads, inserts, updates and deletes rows of the
 * CropData_R2Management table, taking values from SnapPlus.LookupDAL.CropData_R2Management
 * objects. The constructor gathers the static builders into a getSql object kept in SqlItem, so
 * the rest of the program can reach this table through one object. Each insert and update builder
 * first calls Validate on the row. It then joins the row's columns into a single string: the seven
 * text columns are quoted with their single quotes doubled, Zone is written as an integer, and
 * both yield factors go through SQLiteRealString. Callers run the returned statements.
 */
namespace SnapPlus.LookupDAL.SQL
{
	using System;
	using System.Collections.Generic;	
	using SnapPlus.SQL;
	
	public class CropData_R2Management
	{
		
		private getSql _sqlItem;
		public CropData_R2Management()
		{
			// Assigning method groups lets the compiler choose, for each getSql member, the
			// overload whose parameters and return type match that member's delegate; CommandText
			// receives the select string rather than a method.
			this.SqlItem = (getSql)new getSql() { CommandText = CommandText, Create = getSqlCreate, OrderBy = getSqlOrderBy, DeleteAll = getSqlDeleteAll , DeleteAllByID = getSqlDeleteByID , Insert = getSqlInsert , UpdateWhere = getSqlUpdateWhere , UpdateByID = getSqlUpdateByID  };
		}
		
		public getSql SqlItem 
		{
			get {return _sqlItem;}
			set {_sqlItem = value;}
		}
		
		public static string CommandText
		{
		// Returns the whole table unfiltered and unordered.
		get{ return "SELECT * FROM CropData_R2Management";}
		}
		
		public static string getSqlCreate()  
		{
			// The column list and order here are the ones the insert and update builders repeat,
			// so a change in one place has to be made in each statement; ID is the primary key
			// that INSERT OR REPLACE matches on.
			return ""
				+ "CREATE TABLE IF NOT EXISTS CropData_R2Management ("
				+       "ID Guid," 
				+       "CropName Text," 
				+       "CropAbbr Text," 
				+       "A2809Crop Text," 
				+       "A2809Crop2 Text," 
				+       "legumeCoverCrop Text," 
				+       "Zone Integer," 
				+       "Tillage Text," 
				+       "YieldFactor1 Real," 
				+       "YieldFactor2 Real," 
				+       "R2String Text," 
				+       "CONSTRAINT pk_ID 	PRIMARY KEY (ID))"
				+ ";";
		}
		
		public static string getSqlOrderBy() {return "";}

		/// <summary>
		/// Only an exact CropData_R2Management or List of it is handled, and anything else returns
		/// an empty string.
		/// </summary>
		public static string getSqlInsert(Object obj)
		{
			string sql = "";
			Type t = obj.GetType();
			if (t.Equals(typeof(SnapPlus.LookupDAL.CropData_R2Management)))
			{
				sql = getSqlInsert((SnapPlus.LookupDAL.CropData_R2Management)obj);
			}
			else if (t.Equals(typeof(List<SnapPlus.LookupDAL.CropData_R2Management>)))
			{
				sql = getSqlInsert((List<SnapPlus.LookupDAL.CropData_R2Management>)obj);
			}
			return sql;
		}
		
		/// <summary>
		/// Statements are concatenated back to back, each ending with its own semicolon. The
		/// starting capacity switches from 200 to 2048 above 200 rows, for example 201 rows, and
		/// the StringBuilder still expands beyond it.
		/// </summary>
		public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_R2Management> dbObjs)
		{
			int capacity = 200;
			if (dbObjs.Count>200) capacity = 2048;
			System.Text.StringBuilder sb = new System.Text.StringBuilder("",capacity);
			foreach (SnapPlus.LookupDAL.CropData_R2Management dbObj in dbObjs)
			{
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}
		
		/// <summary>
		/// SQLite's INSERT OR REPLACE overwrites the existing row when one with this ID is already
		/// present, so this serves both new and changed rows.
		/// </summary>
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_R2Management dbObj)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO CropData_R2Management";
				sql += " (ID,CropName,CropAbbr,A2809Crop,A2809Crop2,legumeCoverCrop,Zone,Tillage,YieldFactor1,YieldFactor2,R2String)";
				sql += " VALUES (";
				// The Guid text is quoted here, and the same quoted form is matched by the WHERE
				// clauses in the update and delete builders.
				sql += " '" + dbObj.ID.ToString() + "'";
				// A null string in any of the seven text properties makes Replace throw
				// NullReferenceException, which the catch rethrows.
				sql += ",'" + dbObj.CropName.Replace("'", "''") + "'";
				sql += ",'" + dbObj.CropAbbr.Replace("'", "''") + "'";
				sql += ",'" + dbObj.A2809Crop.Replace("'", "''") + "'";
				sql += ",'" + dbObj.A2809Crop2.Replace("'", "''") + "'";
				sql += ",'" + dbObj.legumeCoverCrop.Replace("'", "''") + "'";
				sql += "," + dbObj.Zone.ToString();
				sql += ",'" + dbObj.Tillage.Replace("'", "''") + "'";
				// YieldFactor1 and YieldFactor2 are left unquoted, so whatever SQLiteRealString
				// returns becomes the literal SQL number.
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.YieldFactor1);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.YieldFactor2);
				sql += ",'" + dbObj.R2String.Replace("'", "''") + "'";
				sql += ");";
			}
			catch { throw; }
			return sql;
		}
		
		/// <summary>
		/// This is the overload the list builder calls for every element, passing that element's
		/// IsDirty.
		/// </summary>
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_R2Management dbObj, bool IsDirty)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO CropData_R2Management";
				sql += " (ID,CropName,CropAbbr,A2809Crop,A2809Crop2,legumeCoverCrop,Zone,Tillage,YieldFactor1,YieldFactor2,R2String)";
				sql += " VALUES (";
				sql += " '" + dbObj.ID.ToString() + "'";
				sql += ",'" + dbObj.CropName.Replace("'", "''") + "'";
				sql += ",'" + dbObj.CropAbbr.Replace("'", "''") + "'";
				sql += ",'" + dbObj.A2809Crop.Replace("'", "''") + "'";
				sql += ",'" + dbObj.A2809Crop2.Replace("'", "''") + "'";
				sql += ",'" + dbObj.legumeCoverCrop.Replace("'", "''") + "'";
				sql += "," + dbObj.Zone.ToString();
				sql += ",'" + dbObj.Tillage.Replace("'", "''") + "'";
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.YieldFactor1);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.YieldFactor2);
				sql += ",'" + dbObj.R2String.Replace("'", "''") + "'";
				sql += ");";
			}
			catch { throw; }
			return sql;
		}
		
		/// <summary>
		/// The cast throws InvalidCastException when obj is some other type.
		/// </summary>
		public static string getSqlUpdateWhere(object obj, string WhereSql) 
		{
			return getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_R2Management)obj, WhereSql);
		}
		
		/// <summary>
		/// Sets all ten columns other than ID from dbObj on every row the condition selects.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_R2Management dbObj, string WhereSql)
		{
			string sql = "";
			dbObj.Validate();
			WhereSql = WhereSql.Trim();
			// An empty or whitespace-only condition falls back to matching dbObj's own ID.
			if (WhereSql.Length == 0) 
			{
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if (!WhereSql.ToLower().Contains("where"))
			{
				WhereSql = "WHERE " + WhereSql;
			}
			WhereSql = " " + WhereSql + ";";
			
			try
			{
				sql = "UPDATE CropData_R2Management SET ";
				sql += " CropName='" + dbObj.CropName.Replace("'", "''") + "'";
				sql += ",CropAbbr='" + dbObj.CropAbbr.Replace("'", "''") + "'";
				sql += ",A2809Crop='" + dbObj.A2809Crop.Replace("'", "''") + "'";
				sql += ",A2809Crop2='" + dbObj.A2809Crop2.Replace("'", "''") + "'";
				sql += ",legumeCoverCrop='" + dbObj.legumeCoverCrop.Replace("'", "''") + "'";
				sql += ",Zone=" + dbObj.Zone.ToString();
				sql += ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
				sql += ",YieldFactor1=" + SQLiteRealString.ToSQLiteRealString(dbObj.YieldFactor1);
				sql += ",YieldFactor2=" + SQLiteRealString.ToSQLiteRealString(dbObj.YieldFactor2);
				sql += ",R2String='" + dbObj.R2String.Replace("'", "''") + "'";
				sql += WhereSql;
			}
			catch { throw; }
			return sql;
		}
		
		public static string getSqlUpdateByID(object obj) 
		{
			return getSqlUpdateByID((SnapPlus.LookupDAL.CropData_R2Management)obj);
		}
		
		/// <summary>
		/// Updates the one row keyed by dbObj.ID; the ID column itself is used only in the WHERE
		/// clause.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_R2Management dbObj)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "UPDATE CropData_R2Management SET ";
				sql += " CropName='" + dbObj.CropName.Replace("'", "''") + "'";
				sql += ",CropAbbr='" + dbObj.CropAbbr.Replace("'", "''") + "'";
				sql += ",A2809Crop='" + dbObj.A2809Crop.Replace("'", "''") + "'";
				sql += ",A2809Crop2='" + dbObj.A2809Crop2.Replace("'", "''") + "'";
				sql += ",legumeCoverCrop='" + dbObj.legumeCoverCrop.Replace("'", "''") + "'";
				sql += ",Zone=" + dbObj.Zone.ToString();
				sql += ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
				sql += ",YieldFactor1=" + SQLiteRealString.ToSQLiteRealString(dbObj.YieldFactor1);
				sql += ",YieldFactor2=" + SQLiteRealString.ToSQLiteRealString(dbObj.YieldFactor2);
				sql += ",R2String='" + dbObj.R2String.Replace("'", "''") + "'";
				sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch { throw; }
			return sql;
		}
		
		/// <summary>
		/// Deletes every row because there is no condition.
		/// </summary>
		public static string getSqlDeleteAll(){return "DELETE FROM CropData_R2Management";}
		
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.LookupDAL.CropData_R2Management)obj);
		}
		
		/// <summary>
		/// Skips Validate and builds its text from the ID alone.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_R2Management dbObj)
		{
			string sql = "";
			try
			{
				sql = "DELETE FROM CropData_R2Management WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch { throw; }
			return sql;
		}
		
	}
}
