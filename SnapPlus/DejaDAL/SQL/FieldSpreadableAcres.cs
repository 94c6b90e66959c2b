/*
 * Builds SQLite statement text for the FieldSpreadableAcres table from FieldSpreadableAcres data
 * objects: the table definition, a select, inserts, updates and deletes. Every builder is static
 * and returns a string, and nothing here opens a connection or runs a command. The constructor
 * gathers the builders as delegates in a getSql instance, so one table's SQL can be handed around
 * as a unit. Inserts pass through a type dispatch that accepts one object or an UndoRedoList of
 * them. The list path writes only the objects whose IsDirty is true.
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

	public class FieldSpreadableAcres
	{
		/// <summary>
		/// Backing store for SqlItem. The constructor fills it, and the public setter can replace
		/// it.
		/// </summary>
		private getSql _sqlItem;

		/// <summary>
		/// Binds each static builder to the matching getSql member, so holders of SqlItem can reach
		/// this table's SQL without naming this class. CommandText is stored as its string value;
		/// the rest are method groups.
		/// </summary>
		public FieldSpreadableAcres()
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
		/// Returns every column and every row, with no WHERE or ORDER BY in the text.
		/// </summary>
		public static string CommandText
		{
			get	{ return "SELECT * FROM FieldSpreadableAcres"; }
		}

		/// <summary>
		/// ID is the primary key. Both foreign keys cascade, so when SQLite foreign key enforcement
		/// is on, deleting a Farms or Fields row also deletes the rows here that point to it. IF
		/// NOT EXISTS lets repeated calls leave an existing table as it is.
		/// </summary>
		public static string getSqlCreate()
		{
			return ""
			+"CREATE TABLE IF NOT EXISTS FieldSpreadableAcres ("
			+"ID				Guid,"
			+"farmID			Guid Not Null,"
			+"fieldID			Guid Not Null,"
			+"IsLocked		Boolean     Default '0',"	//System.Data.DbType.Boolean
			+"cropYear		Integer		Default '0',"	//System.Data.DbType.Int32
			+"SeasonCode		Integer		Default '0',"	//System.Data.DbType.Int32
			+"Acres			Real		Default '0',"	//System.Data.DbType.Double //near 1.8 E308
			+"CONSTRAINT pk_ID 		PRIMARY KEY (ID),"
			+"CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID)	 ON DELETE CASCADE,"
			+"CONSTRAINT fk_fieldID	FOREIGN KEY (fieldID)	REFERENCES Fields(ID)    ON DELETE CASCADE)"
			+";";
		}

		/// <summary>
		/// Returns an empty string, so this table adds no sort clause.
		/// </summary>
		public static string getSqlOrderBy()
		{
			return ""
			+"";
		}

		/// <summary>
		/// Picks an overload by exact runtime type. A FieldSpreadableAcres gives one statement, and
		/// an UndoRedoList of them gives the joined statements for dirty items. Any other type,
		/// including a subclass of either, returns an empty string. A null argument throws at
		/// GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string SQLString = "";
			Type type = obj.GetType();
			if (type.Equals(typeof(SnapPlus.DejaDAL.FieldSpreadableAcres)))
			{
				SQLString = getSqlInsert((SnapPlus.DejaDAL.FieldSpreadableAcres)obj);
			}
			else if (type.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.FieldSpreadableAcres>)))
			{
				SQLString = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.FieldSpreadableAcres>)obj);
			}
			return SQLString;
		}

		public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.FieldSpreadableAcres> dbObjs)
		{
			// Sets only the starting size: 200 characters for up to 200 items and 2048 above that.
			// The StringBuilder grows past either as text is appended.
			int capacity = 200;
			if(dbObjs.Count > 200)
			{//greater than 200, let's get an approx. 8-9K buffer count
				capacity = 2048;
			}
			StringBuilder SQLString = new StringBuilder("",capacity);
			// Statements are appended in list order, and each ends in ";". An empty list, or one
			// with no dirty items, gives an empty string.
			foreach(SnapPlus.DejaDAL.FieldSpreadableAcres dbObj in dbObjs)
			{
				SQLString.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return SQLString.ToString();
		}

		public static string getSqlInsert(SnapPlus.DejaDAL.FieldSpreadableAcres dbObj)
		{
			string SQLString = "";
			// Validate runs before any property is read, so whatever it does to the object shows
			// in the values written.
			dbObj.Validate();
			try
			{
				// INSERT OR REPLACE resolves on the primary key ID. A new ID adds a row and an
				// existing ID replaces that row, so one statement serves both cases.
				SQLString = "INSERT OR REPLACE INTO FieldSpreadableAcres";
				SQLString += " (ID,farmID,fieldID,IsLocked,cropYear,SeasonCode,Acres)";
				SQLString += " VALUES (";
				SQLString += " '" + dbObj.ID.ToString() + "'";
				SQLString += ",'" + dbObj.farmID.ToString() + "'";
				SQLString += ",'" + dbObj.fieldID.ToString() + "'";
				// Convert.ToInt32 turns true into 1 and false into 0, matching the Boolean
				// column's default '0'.
				SQLString += "," + Convert.ToInt32(dbObj.IsLocked).ToString();
				SQLString += "," + dbObj.cropYear.ToString();
				SQLString += "," + dbObj.SeasonCode.ToString();
				SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
				SQLString += ");";

			}
			catch
			{
				throw;
			}
			return SQLString;
		}

		public static string getSqlInsert(SnapPlus.DejaDAL.FieldSpreadableAcres dbObj, bool IsDirty)
		{
			string SQLString = "";
			dbObj.Validate();
			try
			{
				// Checks the object's own IsDirty. A clean object leaves the empty string in
				// place, which drops it from the batch built by the list overload.
				if (dbObj.IsDirty)
				{
					SQLString = "INSERT OR REPLACE INTO FieldSpreadableAcres";
					SQLString += " (ID,farmID,fieldID,IsLocked,cropYear,SeasonCode,Acres)";
					SQLString += " VALUES (";
					SQLString += " '" + dbObj.ID.ToString() + "'";
					SQLString += ",'" + dbObj.farmID.ToString() + "'";
					SQLString += ",'" + dbObj.fieldID.ToString() + "'";
					SQLString += "," + Convert.ToInt32(dbObj.IsLocked).ToString();
					SQLString += "," + dbObj.cropYear.ToString();
					SQLString += "," + dbObj.SeasonCode.ToString();
					SQLString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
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
			return getSqlUpdateWhere((SnapPlus.DejaDAL.FieldSpreadableAcres)obj, WhereSql);
		}

		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.FieldSpreadableAcres dbObj, string WhereSql)
		{
			string SQLString = "";
			dbObj.Validate();
			// For example, "" becomes a key match on the object's ID, and "cropYear=2020" becomes
			// " WHERE cropYear=2020;". A clause that already contains "where", in any letter case,
			// is kept as written.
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
				// Every column except ID is set, so the key of matched rows never changes.
				SQLString = "UPDATE FieldSpreadableAcres SET ";
				SQLString += " farmID='" + dbObj.farmID.ToString() + "'";
				SQLString += ",fieldID='" + dbObj.fieldID.ToString() + "'";
				SQLString += ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
				SQLString += ",cropYear=" + dbObj.cropYear.ToString();
				SQLString += ",SeasonCode=" + dbObj.SeasonCode.ToString();
				SQLString += ",Acres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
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
			return getSqlUpdateByID((SnapPlus.DejaDAL.FieldSpreadableAcres)obj);
		}

		/// <summary>
		/// Writes the same SET list as getSqlUpdateWhere, always matched on the object's ID.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.FieldSpreadableAcres dbObj)
		{
			string SQLString = "";
			dbObj.Validate();
			try
			{
				SQLString = "UPDATE FieldSpreadableAcres SET ";
				SQLString += " farmID='" + dbObj.farmID.ToString() + "'";
				SQLString += ",fieldID='" + dbObj.fieldID.ToString() + "'";
				SQLString += ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
				SQLString += ",cropYear=" + dbObj.cropYear.ToString();
				SQLString += ",SeasonCode=" + dbObj.SeasonCode.ToString();
				SQLString += ",Acres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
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
			return "DELETE FROM FieldSpreadableAcres";
		}

		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.DejaDAL.FieldSpreadableAcres)obj);
		}

		public static string getSqlDeleteByID(SnapPlus.DejaDAL.FieldSpreadableAcres dbObj)
		{
			// Reads only ID. Unlike the insert and update builders, this method does not call
			// Validate.
			string SQLString = "";
			try
			{
				SQLString = "DELETE FROM FieldSpreadableAcres WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return SQLString;
		}

	}

}
