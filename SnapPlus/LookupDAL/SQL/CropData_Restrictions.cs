/*
 * Creates the SQL text for the CropData_Restrictions table, which has four text columns: ID as
 * primary key, plus Name, Code and Notes. The constructor puts the static builders into a getSql
 * object available as SqlItem. Insert and update builders validate the
 * SnapPlus.LookupDAL.CropData_Restrictions row first. They then build the values as single-quoted
 * literals with any inner quotes doubled. Statements are only returned as strings, never executed.
 */
namespace SnapPlus.LookupDAL.SQL
{
	using System;
	using System.Collections.Generic;	
	using SnapPlus.SQL;
	
	public class CropData_Restrictions
	{
		
		private getSql _sqlItem;
		public CropData_Restrictions()
		{
			// Overload resolution picks, for each getSql member, the builder whose signature fits
			// that member's delegate type.
			this.SqlItem = (getSql)new getSql() { CommandText = CommandText, Create = getSqlCreate, OrderBy = getSqlOrderBy, DeleteAll = getSqlDeleteAll , DeleteAllByID = getSqlDeleteByID , Insert = getSqlInsert , UpdateWhere = getSqlUpdateWhere , UpdateByID = getSqlUpdateByID  };
		}
		
		public getSql SqlItem 
		{
			get {return _sqlItem;}
			set {_sqlItem = value;}
		}
		
		public static string CommandText
		{
		get{ return "SELECT * FROM CropData_Restrictions";}
		}
		
		public static string getSqlCreate()  
		{
			// Because ID is the primary key, an insert carrying an existing ID replaces that row
			// instead of adding a second one.
			return ""
				+ "CREATE TABLE IF NOT EXISTS CropData_Restrictions ("
				+       "ID Guid," 
				+       "Name Text," 
				+       "Code Text," 
				+       "Notes Text," 
				+       "CONSTRAINT pk_ID 	PRIMARY KEY (ID))"
				+ ";";
		}
		
		public static string getSqlOrderBy() {return "";}

		/// <summary>
		/// Compares exact types, so only a single row or a List of rows produces SQL; other inputs
		/// return an empty string, and a null input throws at GetType.
		/// </summary>
		public static string getSqlInsert(Object obj)
		{
			string sql = "";
			Type t = obj.GetType();
			if (t.Equals(typeof(SnapPlus.LookupDAL.CropData_Restrictions)))
			{
				sql = getSqlInsert((SnapPlus.LookupDAL.CropData_Restrictions)obj);
			}
			else if (t.Equals(typeof(List<SnapPlus.LookupDAL.CropData_Restrictions>)))
			{
				sql = getSqlInsert((List<SnapPlus.LookupDAL.CropData_Restrictions>)obj);
			}
			return sql;
		}
		
		/// <summary>
		/// With no rows the result is empty. Each row adds its own semicolon-terminated statement,
		/// and the 200 or 2048 capacity is just the initial buffer size.
		/// </summary>
		public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_Restrictions> dbObjs)
		{
			int capacity = 200;
			if (dbObjs.Count>200) capacity = 2048;
			System.Text.StringBuilder sb = new System.Text.StringBuilder("",capacity);
			foreach (SnapPlus.LookupDAL.CropData_Restrictions dbObj in dbObjs)
			{
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}
		
		/// <summary>
		/// Validate runs first, so an invalid row throws before any text exists.
		/// </summary>
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_Restrictions dbObj)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO CropData_Restrictions";
				sql += " (ID,Name,Code,Notes)";
				sql += " VALUES (";
				sql += " '" + dbObj.ID.ToString() + "'";
				// A quote inside a value is doubled, so the note don't mix becomes 'don''t mix'; a
				// null Name, Code or Notes throws NullReferenceException from Replace.
				sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
				sql += ",'" + dbObj.Code.Replace("'", "''") + "'";
				sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
				sql += ");";
			}
			catch { throw; }
			return sql;
		}
		
		/// <summary>
		/// Called by the list overload once per element, passing each element's IsDirty.
		/// </summary>
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_Restrictions dbObj, bool IsDirty)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO CropData_Restrictions";
				sql += " (ID,Name,Code,Notes)";
				sql += " VALUES (";
				sql += " '" + dbObj.ID.ToString() + "'";
				sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
				sql += ",'" + dbObj.Code.Replace("'", "''") + "'";
				sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
				sql += ");";
			}
			catch { throw; }
			return sql;
		}
		
		public static string getSqlUpdateWhere(object obj, string WhereSql) 
		{
			return getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_Restrictions)obj, WhereSql);
		}
		
		/// <summary>
		/// Updates Name, Code and Notes on every row the condition selects, and leaves ID
		/// unchanged.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_Restrictions dbObj, string WhereSql)
		{
			string sql = "";
			dbObj.Validate();
			WhereSql = WhereSql.Trim();
			// A blank condition turns into a match on dbObj.ID, and any condition not containing
			// "where" in any case has WHERE put in front.
			if (WhereSql.Length == 0) 
			{
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if (!WhereSql.ToLower().Contains("where"))
			{
				WhereSql = "WHERE " + WhereSql;
			}
			// Example: "Code = 'A'" has become "WHERE Code = 'A'" and is now " WHERE Code = 'A';".
			WhereSql = " " + WhereSql + ";";
			
			try
			{
				sql = "UPDATE CropData_Restrictions SET ";
				sql += " Name='" + dbObj.Name.Replace("'", "''") + "'";
				sql += ",Code='" + dbObj.Code.Replace("'", "''") + "'";
				sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				sql += WhereSql;
			}
			catch { throw; }
			return sql;
		}
		
		public static string getSqlUpdateByID(object obj) 
		{
			return getSqlUpdateByID((SnapPlus.LookupDAL.CropData_Restrictions)obj);
		}
		
		/// <summary>
		/// Always keyed on dbObj.ID, so exactly the row with that ID is affected, or no row when
		/// none has it.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_Restrictions dbObj)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "UPDATE CropData_Restrictions SET ";
				sql += " Name='" + dbObj.Name.Replace("'", "''") + "'";
				sql += ",Code='" + dbObj.Code.Replace("'", "''") + "'";
				sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch { throw; }
			return sql;
		}
		
		/// <summary>
		/// Removes all rows.
		/// </summary>
		public static string getSqlDeleteAll(){return "DELETE FROM CropData_Restrictions";}
		
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.LookupDAL.CropData_Restrictions)obj);
		}
		
		/// <summary>
		/// Uses only the ID and does no validation.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_Restrictions dbObj)
		{
			string sql = "";
			try
			{
				sql = "DELETE FROM CropData_Restrictions WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch { throw; }
			return sql;
		}
		
	}
}
