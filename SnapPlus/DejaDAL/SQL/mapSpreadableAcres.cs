/*
 * Builds SQLite statement text for the mapSpreadableAcres table, one row per map, crop year and
 * season with an acre figure and a lock flag. Static builders return CREATE TABLE, INSERT OR
 * REPLACE, UPDATE and DELETE strings, and the constructor registers them as delegates in the
 * getSql held by SqlItem. There are no text columns, so no quote doubling is needed. Guids are
 * quoted, IsLocked is written as 1 or 0, the two integers are written bare, and Acres goes through
 * SQLiteRealString.
 */
using System;
using System.Text;
using System.Linq;
using SnapPlus.Abstract;
using DejaVu;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
	public class mapSpreadableAcres
	{
		#region Setup
		private getSql _sqlItem;
		public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }
		
		public static string CommandText
		{
			get { return "SELECT * FROM mapSpreadableAcres"; }
		}
		
		/// <summary>
		/// Hands every builder to one getSql so callers handle this table through SqlItem.
		/// </summary>
		public mapSpreadableAcres()
		{
			getSql item = new getSql();
			item.CommandText = CommandText;
			item.Create = getSqlCreate;
			item.OrderBy = getSqlOrderBy;
			item.DeleteAll = getSqlDeleteAll;
			item.DeleteAllByID = getSqlDeleteByID;
			item.Insert = getSqlInsert;
			item.UpdateWhere = getSqlUpdateWhere;
			item.UpdateByID = getSqlUpdateByID;
			this.SqlItem = item;
		}
		#endregion
		
		#region SqlCreate
		/// <summary>
		/// Unlike the two soils tables, mapID here refers to mapFields(ID), and rows cascade away
		/// when that map row is deleted under enforced foreign keys.
		/// </summary>
		public static string getSqlCreate()
		{
			string tmp = "";
			
			tmp += "CREATE TABLE IF NOT EXISTS mapSpreadableAcres ("; 
			tmp += "ID					Guid,"; 
			tmp += "farmID				Guid,"; 
			tmp += "mapID				Guid,"; 
			tmp += "IsLocked		Boolean     Default '0',"; 
			tmp += "cropYear		Integer		Default '0',"; 
			tmp += "SeasonCode		Integer		Default '0',"; 
			tmp += "Acres			Real		Default '0',"; 
			tmp += "CONSTRAINT pk_ID 		PRIMARY KEY (ID),";
			tmp += "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
			tmp += "CONSTRAINT fk_mapID	    FOREIGN KEY (mapID)	    REFERENCES mapFields(ID)    ON DELETE CASCADE)";
			tmp += ";";
			
			return tmp;
		}
		#endregion
		
		#region OrderBy
		public static string getSqlOrderBy()
		{			
			return "";
		}
		#endregion
		
		#region Insert
		public static string getSqlInsert(object obj)
		{
			string strSql = "";
			
			Type type = obj.GetType();
			
			// Only an exact mapSpreadableAcres or UndoRedoList of them is handled, and other types
			// give "".
			if(type.Equals(typeof(SnapPlus.DejaDAL.mapSpreadableAcres)))
			{
				strSql = getSqlInsert((SnapPlus.DejaDAL.mapSpreadableAcres)obj);
			}
			else if(type.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.mapSpreadableAcres>)))
			{
				strSql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.mapSpreadableAcres>)obj);
			}
			
			return strSql;
		}
		
		/// <summary>
		/// One statement per dirty record, in list order. A list of clean records gives an empty
		/// string.
		/// </summary>
		public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.mapSpreadableAcres> dbObjs)
		{
			int capacity = 200;
			
			// Above 200 records the buffer starts at 2048 characters instead of 200, and it grows
			// beyond either as needed.
			if(dbObjs.Count > 200)
			{
				capacity = 2048;
			}
			
			System.Text.StringBuilder strSql = new System.Text.StringBuilder("", capacity);
			
			foreach(SnapPlus.DejaDAL.mapSpreadableAcres dbObj in dbObjs)
			{
				strSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			
			return strSql.ToString();
		}
		
		/// <summary>
		/// Writes the record even when it is clean, replacing any row with the same ID.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.mapSpreadableAcres dbObj)
		{
			string strSql = "";
			
			dbObj.Validate();
			
			try
			{
				strSql = "INSERT OR REPLACE INTO mapSpreadableAcres";
				strSql += " (ID,farmID,mapID,IsLocked,cropYear,SeasonCode,Acres)";
				strSql += " VALUES (";
				strSql += " '" + dbObj.ID.ToString() + "'";
				strSql += ",'" + dbObj.farmID.ToString() + "'";
				strSql += ",'" + dbObj.mapID.ToString() + "'";
				// true becomes 1 and false 0.
				strSql += "," + Convert.ToInt32(dbObj.IsLocked).ToString();
				// cropYear and SeasonCode are integers written unquoted to fill the Integer
				// columns.
				strSql += "," + dbObj.cropYear.ToString();
				strSql += "," + dbObj.SeasonCode.ToString();
				// Acres goes through SQLiteRealString here, as in the UPDATE builders below.
				strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
				strSql += ");";
			}
			catch
			{
				throw;
			}
			
			return strSql;
		}
		
		/// <summary>
		/// Returns "" for a record whose IsDirty is false, which is how the batch skips it.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.mapSpreadableAcres dbObj, bool IsDirty)
		{
			string strSql = "";
			
			dbObj.Validate();
			
			try
			{
				if(dbObj.IsDirty == true)
				{
					strSql = "INSERT OR REPLACE INTO mapSpreadableAcres";
					strSql += " (ID,farmID,mapID,IsLocked,cropYear,SeasonCode,Acres)";
					strSql += " VALUES (";
					strSql += " '" + dbObj.ID.ToString() + "'";
					strSql += ",'" + dbObj.farmID.ToString() + "'";
					strSql += ",'" + dbObj.mapID.ToString() + "'";
					strSql += "," + Convert.ToInt32(dbObj.IsLocked).ToString();
					strSql += "," + dbObj.cropYear.ToString();
					strSql += "," + dbObj.SeasonCode.ToString();
					strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
					strSql += ");";
				}
			}
			catch
			{
				throw;
			}
			
			return strSql;
		}
		
		#endregion
		
		#region Update
		/// <summary>
		/// Casts without checking, so another type throws InvalidCastException.
		/// </summary>
		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.DejaDAL.mapSpreadableAcres)obj, WhereSql);
		}

		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.mapSpreadableAcres dbObj, string WhereSql)
		{
			string strSql = "";
			
			dbObj.Validate();
			
			WhereSql = WhereSql.Trim();
			
			// Without a condition the update targets this record's ID.
			if(WhereSql.Length == 0)
			{
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if(WhereSql.ToLower().Contains("where") == false)
			{
				// The keyword is added only when "where" appears nowhere in the lower-cased text,
				// so "mapID='a'" becomes "WHERE mapID='a'".
				WhereSql = "WHERE " + WhereSql;
			}
			
			WhereSql = " " + WhereSql + ";";
			
			try
			{
				strSql = "UPDATE mapSpreadableAcres SET ";
				strSql += " farmID='" + dbObj.farmID.ToString() + "'";
				strSql += ",mapID='" + dbObj.mapID.ToString() + "'";
				strSql += ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
				strSql += ",cropYear=" + dbObj.cropYear.ToString();
				strSql += ",SeasonCode=" + dbObj.SeasonCode.ToString();
				strSql += ",Acres=" + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
				strSql += WhereSql;
			}
			catch
			{
				throw;
			}
			
			return strSql;
		}
		
		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.DejaDAL.mapSpreadableAcres)obj);
		}
		
		/// <summary>
		/// Rewrites all six non-key columns on the row whose ID matches the record, and a missing
		/// row is left missing.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.mapSpreadableAcres dbObj)
		{
			string strSql = "";
			
			dbObj.Validate();
			
			try
			{
				strSql = "UPDATE mapSpreadableAcres SET ";
				strSql += " farmID='" + dbObj.farmID.ToString() + "'";
				strSql += ",mapID='" + dbObj.mapID.ToString() + "'";
				strSql += ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
				strSql += ",cropYear=" + dbObj.cropYear.ToString();
				strSql += ",SeasonCode=" + dbObj.SeasonCode.ToString();
				strSql += ",Acres=" + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
				strSql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}					
			
			return strSql;
		}
		#endregion
		
		#region Delete
		
		/// <summary>
		/// Deletes every row in the table.
		/// </summary>
		public static string getSqlDeleteAll()
		{
			return "DELETE FROM mapSpreadableAcres";
		}
		
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.DejaDAL.mapSpreadableAcres)obj);
		}
		
		/// <summary>
		/// Needs only the ID and skips Validate.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.mapSpreadableAcres dbObj)
		{
			string strSql = "";
			try
			{
				strSql = "DELETE FROM mapSpreadableAcres WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			
			return strSql;
		}

		#endregion

	}
}
