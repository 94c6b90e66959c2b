/*
 * Builds SQL text for the mapDifferences table from SnapPlus.DejaDAL.mapDifferences objects and
 * hands the builders out as one getSql bundle. The constructor binds the static builders into that
 * bundle and stores it in SqlItem, so callers can create, insert, update or delete without naming
 * this type. Each row builder calls the object's Validate first, then concatenates column values
 * into one statement, doubling single quotes in text and writing booleans as 1 or 0. Inserts use
 * INSERT OR REPLACE on the ID primary key, so writing the same object twice leaves one row.
 */
namespace SnapPlus.DejaDAL.SQL
{
	using System;
	using System.Linq;
	using System.Text;
	using DejaVu.Collections.Generic;
	using SnapPlus.SQL;
	
	public class mapDifferences
	{
		private getSql _sqlItem;
		
		#region getSql Methods
		 
		public mapDifferences()
		{
			// The builders are set on a local getSql and the finished value is stored through
			// SqlItem; for overloaded builders the compiler binds whichever overload matches the
			// delegate's signature.
			getSql in_sqlItem = default(getSql);
			in_sqlItem.CommandText = CommandText;
			in_sqlItem.Create = getSqlCreate;
			in_sqlItem.OrderBy = getSqlOrderBy;
			in_sqlItem.DeleteAll = getSqlDeleteAll;
			in_sqlItem.DeleteAllByID = getSqlDeleteByID;
			in_sqlItem.Insert = getSqlInsert;
			in_sqlItem.UpdateWhere = getSqlUpdateWhere;
			in_sqlItem.UpdateByID = getSqlUpdateByID;
			SqlItem = in_sqlItem;
		}
		
		public getSql SqlItem
		{
			get
			{
				return _sqlItem;
			}
			set
			{
				_sqlItem = value;
			}
		}
		
		#endregion
		
		#region getSql 'Static' Methods
		
		
		
		public static string CommandText
		{
			get
			{
				return "SELECT * FROM mapDifferences";
			}
		}

		/// <summary>
		/// IF NOT EXISTS lets this run again once the table exists without an error. ID is the
		/// primary key that INSERT OR REPLACE and the by-ID statements rely on.
		/// </summary>
		public static string getSqlCreate()
		{
			string sqlItem = "";
			
			sqlItem = sqlItem + "CREATE TABLE IF NOT EXISTS mapDifferences (";
			sqlItem = sqlItem + "ID\t\t\t\t\tGuid,";
			sqlItem = sqlItem + "parentID\t\t\tGuid,";
			sqlItem = sqlItem + "columnIndex\t\t    Integer\t\tNot Null Default '0',";
			sqlItem = sqlItem + "columnName\t\t    Text\t\tNot Null Default '',";
			sqlItem = sqlItem + "Different     \t\tBoolean \tNot Null Default '0',";
			sqlItem = sqlItem + "Dismissed     \t\tBoolean \tNot Null Default '0',";
			sqlItem = sqlItem + "Locked\t\t\t    Boolean\t\tNot Null Default '0',";
			sqlItem = sqlItem + "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID))";
			
			sqlItem = sqlItem + ";";
			
			return sqlItem;
		}
		
		/// <summary>
		/// Returns an empty string, so no ordering clause is supplied.
		/// </summary>
		public static string getSqlOrderBy()
		{
			string sqlItem = "";
			
			return sqlItem;
		}
		
		/// <summary>
		/// Dispatches on the exact runtime type, either a single object or an UndoRedoList of them;
		/// any other type, a subclass included, yields an empty string, and a null obj throws at
		/// GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string sqlItem = "";
			Type objType = obj.GetType();
			
			if (objType.Equals(typeof(SnapPlus.DejaDAL.mapDifferences)))
			{
				sqlItem = getSqlInsert((SnapPlus.DejaDAL.mapDifferences)(obj));
			}

			else if (objType.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.mapDifferences>)))
			{
				sqlItem = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.mapDifferences>)(obj));
			}
			return sqlItem;
		}
		
		public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.mapDifferences> dbObjs)
		{
			// Sets only the builder's starting capacity: 150 items start at 200 characters, 250
			// items at 2048, and the builder grows beyond either as needed.
			int builderSize = 200;
			if (dbObjs.Count > builderSize)
			{
				builderSize = 2048;
			}
			StringBuilder sqlBuilder = new StringBuilder("", builderSize);

			foreach (SnapPlus.DejaDAL.mapDifferences dbObj in dbObjs)
			{
				// Clean items add an empty string, so for three items of which two are dirty the
				// result is two INSERT statements back to back; an empty list returns an empty
				// string.
				sqlBuilder.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			
			return sqlBuilder.ToString();
		}
		
		/// <summary>
		/// Builds the statement whether or not the object is dirty. For columnIndex 3, columnName
		/// it's and Different true, the values after the two IDs read ,3,'it''s',1.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.mapDifferences dbObj)
		{
			string sqlItem = "";
			dbObj.Validate();
			
			try
			{
				sqlItem = "INSERT OR REPLACE INTO mapDifferences";
				sqlItem = sqlItem + " (ID,parentID,columnIndex,columnName,Different,Dismissed,Locked)";
				sqlItem = sqlItem + " VALUES (";
				sqlItem = sqlItem + " '" + dbObj.ID.ToString() + "'";
				sqlItem = sqlItem + ",'" + dbObj.parentID.ToString() + "'";
				sqlItem = sqlItem + "," + dbObj.columnIndex.ToString();
				sqlItem = sqlItem + ",'" + dbObj.columnName.Replace("'", "''") + "'";
				sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.Different).ToString();
				sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.Dismissed).ToString();
				sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.Locked).ToString();
				sqlItem = sqlItem + ");";
			}
			
			catch
			{
				throw;
			}
			
			return sqlItem;
		}

		/// <summary>
		/// Returns an empty string unless dbObj.IsDirty is true; Validate still runs first, so a
		/// clean object that fails validation still throws.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.mapDifferences dbObj, bool IsDirty)
		{
			string sqlItem = "";
			dbObj.Validate();
			
			try
			{
				if (dbObj.IsDirty)
				{
					sqlItem = "INSERT OR REPLACE INTO mapDifferences";
					sqlItem = sqlItem + " (ID,parentID,columnIndex,columnName,Different,Dismissed,Locked)";
					sqlItem = sqlItem + " VALUES (";
					sqlItem = sqlItem + " '" + dbObj.ID.ToString() + "'";
					sqlItem = sqlItem + ",'" + dbObj.parentID.ToString() + "'";
					sqlItem = sqlItem + "," + dbObj.columnIndex.ToString();
					sqlItem = sqlItem + ",'" + dbObj.columnName.Replace("'", "''") + "'";
					sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.Different).ToString();
					sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.Dismissed).ToString();
					sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.Locked).ToString();
					sqlItem = sqlItem + ");";
				}
			}
			
			catch
			{
				throw;
			}
			
			return sqlItem;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.DejaDAL.mapDifferences)obj, WhereSql);
		}
		
		//Update by WhereSql
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.mapDifferences dbObj, string WhereSql)
		{
			string sqlItem = "";
			dbObj.Validate();
			
			// Empty or whitespace-only text falls back to this object's own ID. Text lacking the
			// word where in any letter case gets WHERE prefixed, so Locked=1 ends as " WHERE
			// Locked=1;" once the space and semicolon below are added; a null WhereSql throws
			// here.
			WhereSql = WhereSql.Trim();
			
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
				// ID is left out of SET and used only for matching, so an update never changes a
				// row's key.
				sqlItem = "UPDATE mapDifferences SET ";
				sqlItem = sqlItem + " parentID='" + dbObj.parentID.ToString() + "'";
				sqlItem = sqlItem + ",columnIndex=" + dbObj.columnIndex.ToString();
				sqlItem = sqlItem + ",columnName='" + dbObj.columnName.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",Different=" + Convert.ToInt32(dbObj.Different).ToString();
				sqlItem = sqlItem + ",Dismissed=" + Convert.ToInt32(dbObj.Dismissed).ToString();
				sqlItem = sqlItem + ",Locked=" + Convert.ToInt32(dbObj.Locked).ToString();
				sqlItem = sqlItem + WhereSql;
			}
			
			catch
			{
				throw;
			}
			
			return sqlItem;
		}

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.DejaDAL.mapDifferences)obj);
		}
		
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.mapDifferences dbObj)
		{
			string sqlItem = "";
			dbObj.Validate();
			
			try
			{
				sqlItem = "UPDATE mapDifferences SET ";
				sqlItem = sqlItem + " parentID='" + dbObj.parentID.ToString() + "'";
				sqlItem = sqlItem + ",columnIndex=" + dbObj.columnIndex.ToString();
				sqlItem = sqlItem + ",columnName='" + dbObj.columnName.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",Different=" + Convert.ToInt32(dbObj.Different).ToString();
				sqlItem = sqlItem + ",Dismissed=" + Convert.ToInt32(dbObj.Dismissed).ToString();
				sqlItem = sqlItem + ",Locked=" + Convert.ToInt32(dbObj.Locked).ToString();
				sqlItem = sqlItem + " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			
			catch
			{
				throw;
			}
			
			return sqlItem;
		}
		
//		Delete All Records
		public static string getSqlDeleteAll()
		{
			// Without a WHERE clause this removes every row in the table.
			return "DELETE FROM mapDifferences";
		}

		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.DejaDAL.mapDifferences)obj);
		}
		
//		Delete Single Record
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.mapDifferences dbObj)
		{
			string sqlItem = "";
			
			try
			{
				// Reads only ID; Validate is not called before a delete.
				sqlItem = "DELETE FROM mapDifferences WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			
			catch
			{
				throw;
			}
			
			return sqlItem;
		}
		
		#endregion
	}
}
