/*
 * Generates SQLite statements for the CropData_SmallGrainList table, whose rows hold an ID key, an
 * integer CropCode and a text Name. The constructor exposes every builder through one getSql
 * object, SqlItem. Each insert or update first calls Validate on the
 * SnapPlus.LookupDAL.CropData_SmallGrainList row. It then writes CropCode unquoted and Name
 * quoted, with its single quotes doubled. Execution of the returned text is left to callers.
 */
namespace SnapPlus.LookupDAL.SQL
{
	using System;
	using System.Collections.Generic;	
	using SnapPlus.SQL;
	
	public class CropData_SmallGrainList
	{
		
		private getSql _sqlItem;
		public CropData_SmallGrainList()
		{
			// Each getSql member receives the overload whose signature matches that member's
			// delegate type; CommandText is given the select string itself.
			this.SqlItem = (getSql)new getSql() { CommandText = CommandText, Create = getSqlCreate, OrderBy = getSqlOrderBy, DeleteAll = getSqlDeleteAll , DeleteAllByID = getSqlDeleteByID , Insert = getSqlInsert , UpdateWhere = getSqlUpdateWhere , UpdateByID = getSqlUpdateByID  };
		}
		
		public getSql SqlItem 
		{
			get {return _sqlItem;}
			set {_sqlItem = value;}
		}
		
		public static string CommandText
		{
		get{ return "SELECT * FROM CropData_SmallGrainList";}
		}
		
		public static string getSqlCreate()  
		{
			// ID is the primary key, which INSERT OR REPLACE uses to decide whether a row is
			// overwritten.
			return ""
				+ "CREATE TABLE IF NOT EXISTS CropData_SmallGrainList ("
				+       "ID Guid," 
				+       "CropCode Integer," 
				+       "Name Text," 
				+       "CONSTRAINT pk_ID 	PRIMARY KEY (ID))"
				+ ";";
		}
		
		public static string getSqlOrderBy() {return "";}

		/// <summary>
		/// Only the exact row type or an exact List of it is recognised; any other object yields an
		/// empty string.
		/// </summary>
		public static string getSqlInsert(Object obj)
		{
			string sql = "";
			Type t = obj.GetType();
			if (t.Equals(typeof(SnapPlus.LookupDAL.CropData_SmallGrainList)))
			{
				sql = getSqlInsert((SnapPlus.LookupDAL.CropData_SmallGrainList)obj);
			}
			else if (t.Equals(typeof(List<SnapPlus.LookupDAL.CropData_SmallGrainList>)))
			{
				sql = getSqlInsert((List<SnapPlus.LookupDAL.CropData_SmallGrainList>)obj);
			}
			return sql;
		}
		
		/// <summary>
		/// Joins per-row statements with no extra separator, so an empty list returns an empty
		/// string; the capacity of 200, or 2048 for more than 200 rows, only sets the starting
		/// buffer.
		/// </summary>
		public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_SmallGrainList> dbObjs)
		{
			int capacity = 200;
			if (dbObjs.Count>200) capacity = 2048;
			System.Text.StringBuilder sb = new System.Text.StringBuilder("",capacity);
			foreach (SnapPlus.LookupDAL.CropData_SmallGrainList dbObj in dbObjs)
			{
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}
		
		/// <summary>
		/// Example: ID g, CropCode 5 and Name Oat's give INSERT OR REPLACE INTO
		/// CropData_SmallGrainList (ID,CropCode,Name) VALUES ( 'g',5,'Oat''s');
		/// </summary>
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_SmallGrainList dbObj)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO CropData_SmallGrainList";
				sql += " (ID,CropCode,Name)";
				sql += " VALUES (";
				sql += " '" + dbObj.ID.ToString() + "'";
				sql += "," + dbObj.CropCode.ToString();
				// A null Name makes Replace throw NullReferenceException, which the catch
				// rethrows.
				sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
				sql += ");";
			}
			catch { throw; }
			return sql;
		}
		
		/// <summary>
		/// The list overload calls this form for each row, passing that row's IsDirty.
		/// </summary>
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_SmallGrainList dbObj, bool IsDirty)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO CropData_SmallGrainList";
				sql += " (ID,CropCode,Name)";
				sql += " VALUES (";
				sql += " '" + dbObj.ID.ToString() + "'";
				sql += "," + dbObj.CropCode.ToString();
				sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
				sql += ");";
			}
			catch { throw; }
			return sql;
		}
		
		public static string getSqlUpdateWhere(object obj, string WhereSql) 
		{
			return getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_SmallGrainList)obj, WhereSql);
		}
		
		/// <summary>
		/// Sets CropCode and Name from dbObj on every row the condition matches.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_SmallGrainList dbObj, string WhereSql)
		{
			string sql = "";
			dbObj.Validate();
			WhereSql = WhereSql.Trim();
			// An empty condition targets dbObj's own ID, while text without "where" in any case,
			// such as "CropCode = 5", becomes " WHERE CropCode = 5;".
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
				sql = "UPDATE CropData_SmallGrainList SET ";
				sql += " CropCode=" + dbObj.CropCode.ToString();
				sql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				sql += WhereSql;
			}
			catch { throw; }
			return sql;
		}
		
		public static string getSqlUpdateByID(object obj) 
		{
			return getSqlUpdateByID((SnapPlus.LookupDAL.CropData_SmallGrainList)obj);
		}
		
		/// <summary>
		/// Updates only the row whose ID equals dbObj.ID.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_SmallGrainList dbObj)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "UPDATE CropData_SmallGrainList SET ";
				sql += " CropCode=" + dbObj.CropCode.ToString();
				sql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch { throw; }
			return sql;
		}
		
		/// <summary>
		/// With no WHERE clause, every row is deleted.
		/// </summary>
		public static string getSqlDeleteAll(){return "DELETE FROM CropData_SmallGrainList";}
		
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.LookupDAL.CropData_SmallGrainList)obj);
		}
		
		/// <summary>
		/// Needs only the ID and does not call Validate.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_SmallGrainList dbObj)
		{
			string sql = "";
			try
			{
				sql = "DELETE FROM CropData_SmallGrainList WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch { throw; }
			return sql;
		}
		
	}
}
