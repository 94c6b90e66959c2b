/*
 * Builds SQLite statement text for the FarmFieldsXref table, where each row links one farm ID to
 * one field ID under its own ID. The constructor hands the static builders to a getSql instance
 * exposed through SqlItem, so callers reach the create, insert, update and delete text through
 * that one object. Each builder reads values from a SnapPlus.DejaDAL.FarmFieldsXref object and
 * splices them into the text as quoted strings. Nothing here opens a connection or runs a
 * statement.
 */
using System;
using System.Text;
using System.Data.SQLite;
using SnapPlus.Utility;
using SnapPlus.DejaDAL;
using SnapPlus.DejaDAL.SQL;
using DejaVu.Collections.Generic;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
	public class FarmFieldsXref
	{
		private getSql _sqlItem;
		
		/// <summary>
		/// CommandText is copied into the getSql as a string value. Every other member receives a
		/// reference to one of the static builders below.
		/// </summary>
		public FarmFieldsXref()
		{
			getSql ss = new getSql();
			ss.CommandText = CommandText; 
			ss.Create = getSqlCreate;
			ss.OrderBy = getSqlOrderBy;
			ss.DeleteAll = getSqlDeleteAll;
			ss.DeleteAllByID = getSqlDeleteByID;
			ss.Insert = getSqlInsert;
			ss.UpdateWhere = getSqlUpdateWhere;
			ss.UpdateByID = getSqlUpdateByID;
			
			SqlItem = ss;
		}
	public getSql SqlItem
	{
		get { return _sqlItem; }
		set { _sqlItem = value; }
	}
	public static string CommandText
	{
		get { return "SELECT * FROM FarmFieldsXref"; }
	}
	public static string getSqlCreate()
	{
		string sql = "";
		try
		{
			// Both foreign keys cascade, so deleting a farm or a field also removes its link rows
			// when SQLite foreign key enforcement is on.
			sql = ""
				+ "CREATE TABLE IF NOT EXISTS FarmFieldsXref ("
				+ "ID				Guid,"
				+ "farmID			Guid Not Null,"
				+ "fieldID			Guid Not Null,"
				+ "CONSTRAINT pk_ID 		PRIMARY KEY (ID),"
				+ "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID)	 ON DELETE CASCADE,"
				+ "CONSTRAINT fk_fieldID	FOREIGN KEY (fieldID)	REFERENCES Fields(ID)    ON DELETE CASCADE)"
				;
		}
		catch
		{
			throw;
		}
		return sql+";";
	}
	public static string getSqlOrderBy()
	{
		return "";
	}
	public static string getSqlInsert(object obj)
	{
		string sql = "";
		Type objType = obj.GetType();
		// The type must match exactly. A subclass, or any other type, fits neither branch, and the
		// method then returns an empty string.
		if (objType.Equals(typeof(SnapPlus.DejaDAL.FarmFieldsXref)))
		{
			sql = getSqlInsert((SnapPlus.DejaDAL.FarmFieldsXref)obj);
		}
		else if (objType.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.FarmFieldsXref>)))
		{
			sql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.FarmFieldsXref>)obj);
		}

		return sql;
	}
	public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.FarmFieldsXref> dbObjs)
	{
		// The capacity is only a starting size, and the builder grows as needed. Only dirty rows
		// add text, so a list of three with two dirty yields two statements, each ending in a
		// semicolon.
		int StartingSize = 200;
		if(dbObjs.Count > 200)
		{
			StartingSize = 2048;
		}
		
		StringBuilder sb = new StringBuilder("",StartingSize);
		foreach(SnapPlus.DejaDAL.FarmFieldsXref dbObj in dbObjs)
		{
			sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
		}
		
		return sb.ToString();
	}
	public static string getSqlInsert(SnapPlus.DejaDAL.FarmFieldsXref dbObj)
	{
		string sql = "";
		// Validate runs before any text is built, so whatever it throws stops the build. INSERT OR
		// REPLACE overwrites any existing row with the same primary key ID.
		dbObj.Validate();
		try
		{
			sql = ""
				+ "INSERT OR REPLACE INTO FarmFieldsXref"
			;
			sql += ""
				+ " (ID,farmID,fieldID)"
			;
			sql += ""
				+ " VALUES ("
				;
				sql = sql
						+ " '" + dbObj.ID.ToString() + "'"
						+ ",'" + dbObj.farmID.ToString() + "'"
						+ ",'" + dbObj.fieldID.ToString() + "'"
				+ ")"
				+ ""
				;
		}
		catch
		{
			throw;
		}
		return sql + ";";
	}
	public static string getSqlInsert(SnapPlus.DejaDAL.FarmFieldsXref dbObj,bool IsDirty)
	{
		string sql = "";
		dbObj.Validate();
		try
		{
			// The object's own IsDirty flag decides the outcome. A clean object returns an empty
			// string, and that is how the list overload skips it.
			if(dbObj.IsDirty)
			{
				sql = ""
					+ "INSERT OR REPLACE INTO FarmFieldsXref"
				;
				sql += ""
					+ " (ID,farmID,fieldID)"
				;
				sql += ""
					+ " VALUES ("
					;
					sql = sql
							+ " '" + dbObj.ID.ToString() + "'"
							+ ",'" + dbObj.farmID.ToString() + "'"
							+ ",'" + dbObj.fieldID.ToString() + "'"
					+ ");"
					+ ""
					;
			}
		}
		catch
		{
			throw;
		}
		return sql;
	}
	public static string getSqlUpdateWhere(object obj, string WhereSql)
	{
		return getSqlUpdateWhere((SnapPlus.DejaDAL.FarmFieldsXref)obj, WhereSql);
	}
	public static string getSqlUpdateWhere(SnapPlus.DejaDAL.FarmFieldsXref dbObj, string WhereSql)
	{
		string sql = "";
		dbObj.Validate();
		// A blank clause falls back to matching this row's ID. Text with no "where" in any letter
		// case gets the keyword prefixed, so "farmID='x'" becomes " WHERE farmID='x';".
		WhereSql = WhereSql.Trim();
		if(WhereSql.Length == 0)
		{
			WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
		}
		else if(!WhereSql.ToLower().Contains("where"))
		{
			WhereSql = "WHERE " + WhereSql;
			
		}		
		WhereSql = " " + WhereSql + ";";
		
		try
		{
			sql = ""
				+ "UPDATE FarmFieldsXref SET "
				;
			sql = sql
					+ " farmID='" + dbObj.farmID.ToString() + "'"
					+ ",fieldID='" + dbObj.fieldID.ToString() + "'"
			;
			sql += WhereSql;
		}
		catch
		{
			throw;
		}
		return sql;
	}
	public static string getSqlUpdateByID(object obj)
	{
		return getSqlUpdateByID((SnapPlus.DejaDAL.FarmFieldsXref)obj);
	}
	public static string getSqlUpdateByID(SnapPlus.DejaDAL.FarmFieldsXref dbObj)
	{
		string sql = "";
		dbObj.Validate();
		try
		{
			sql = ""
				+ "UPDATE FarmFieldsXref SET "
				;
			sql = sql
					+ " farmID='" + dbObj.farmID.ToString() + "'"
					+ ",fieldID='" + dbObj.fieldID.ToString() + "'"
			;
			sql += " WHERE (ID='" + dbObj.ID.ToString() + "')"
				+ "";
		}
		catch
		{
			throw;
		}
		return sql + ";";
	}
	public static string getSqlDeleteAll()
	{
		return "DELETE FROM FarmFieldsXref";
	}
	public static string getSqlDeleteByID(object obj)
	{
		return getSqlDeleteByID((SnapPlus.DejaDAL.FarmFieldsXref)obj);
	}
	/// <summary>
	/// Only the link row with a matching ID is removed. The farm and field rows it points to are
	/// not touched.
	/// </summary>
	public static string getSqlDeleteByID(SnapPlus.DejaDAL.FarmFieldsXref dbObj)
	{
    	string sql = "";
		try
		{
			sql = ""
				+ "DELETE FROM FarmFieldsXref WHERE (ID='" + dbObj.ID.ToString() + "')"
				;
		}
		catch
		{
			throw;
		}
		return sql+";";
	}
	}
}
