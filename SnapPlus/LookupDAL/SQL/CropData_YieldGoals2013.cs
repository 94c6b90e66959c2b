/*
 * Builds SQLite statement text for the CropData_YieldGoals2013 table from
 * SnapPlus.LookupDAL.CropData_YieldGoals2013 objects: create, select, insert-or-replace, updates
 * by ID or by WHERE clause, and deletes. All builders are static and return strings only; the
 * constructor packs them into a getSql object exposed by SqlItem so callers can treat this table
 * like the others. The six columns, ID, cropName, YieldGoal, Low, High and Units, must appear in
 * the same order in the create, insert and update builders.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;
using SnapPlus.LookupDAL;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
	public class CropData_YieldGoals2013
	{
		private getSql _sqlItem;
		public CropData_YieldGoals2013()
		{
		   // The field is filled only by the SqlItem assignment below, as this local hides it.
		   getSql _sqlItem = new getSql()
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
		   SqlItem = _sqlItem;
		}
		#region Methods
		public getSql SqlItem
		{
			get { return _sqlItem; }
			set { _sqlItem = value; }
		}
		public static string CommandText
		{
			get { return"SELECT * FROM CropData_YieldGoals2013"; }
		}
	#region SQL Create and Order  By

		/// <summary>
		/// IF NOT EXISTS does nothing when the table exists, so edits to this column list affect
		/// only new databases.
		/// </summary>
		public static string getSqlCreate()
		{
			string Commands = "";
			Commands += "CREATE TABLE IF NOT EXISTS CropData_YieldGoals2013 (";
			Commands += "ID Guid,";
			Commands += "cropName Text,";
			Commands += "YieldGoal Text,";
			Commands += "Low Real,";
			Commands += "High Real,";
			Commands += "Units Text,";
			Commands += "CONSTRAINT pk_ID ";
			// INSERT OR REPLACE relies on this key: a repeated ID replaces the stored row rather
			// than adding a second.
			Commands += "\tPRIMARY KEY (ID))";
			Commands += ";";
			return Commands;
		}
		/// <summary>
		/// Returns an empty string, so no ORDER BY is applied.
		/// </summary>
		public static string getSqlOrderBy()
		{
			string Commands = "";
			return Commands;
		}
		#endregion

		#region SQL To INSERT INTO Dataset
		public static string getSqlInsert(object obj)
		{
			string Sql = "";
			Type Type = obj.GetType();

			// Only these two exact types are handled; any other type returns an empty string.
			if(Type.Equals(typeof(SnapPlus.LookupDAL.CropData_YieldGoals2013)))
			{
				SnapPlus.LookupDAL.CropData_YieldGoals2013 aCropData = (SnapPlus.LookupDAL.CropData_YieldGoals2013)obj;
				Sql = getSqlInsert(aCropData);
			}
			else if(Type.Equals(typeof(List<SnapPlus.LookupDAL.CropData_YieldGoals2013>)))
			{
				List<SnapPlus.LookupDAL.CropData_YieldGoals2013> aList = (List<SnapPlus.LookupDAL.CropData_YieldGoals2013>)obj;
				Sql = getSqlInsert(aList);
			}
			return Sql;
		}
		public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_YieldGoals2013> dbObjs)
		{
			// Just the initial buffer size; the builder expands as needed.
			int StringCapacity = 200;
			if (dbObjs.Count > 200)
				StringCapacity = 2048;
			StringBuilder Sql = new StringBuilder("", StringCapacity);

			foreach (SnapPlus.LookupDAL.CropData_YieldGoals2013 dbObj in dbObjs)
				Sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			return Sql.ToString();
		}
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_YieldGoals2013 dbObj)
		{
			string Sql = "";

			// Validate must succeed before any SQL is built.
			dbObj.Validate();
			try
			{
				Sql = "INSERT OR REPLACE INTO CropData_YieldGoals2013";
				Sql += " (ID,cropName,YieldGoal,Low,High,Units)";
				Sql += " VALUES (";
				Sql = Sql + " '" + dbObj.ID.ToString() + "'";
				// Doubled single quotes keep text such as Farmer's inside one literal; a null
				// field throws.
				Sql = Sql + ",'" + dbObj.cropName.Replace("'","''").ToString() + "'";
				Sql = Sql + ",'" + dbObj.YieldGoal.Replace("'","''").ToString() + "'";
				Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Low);
				Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.High);
				Sql = Sql + ",'" + dbObj.Units.Replace("'","''").ToString() + "'";
				Sql += ");";
			}
			catch
			{
				throw;
			}
			return Sql;
		}
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_YieldGoals2013 dbObj, Boolean IsDirty)
		{
			string Sql = "";

			dbObj.Validate();
			try
			{
				Sql = "INSERT OR REPLACE INTO CropData_YieldGoals2013";
				Sql += " (ID,cropName,YieldGoal,Low,High,Units)";
				Sql += " VALUES (";
				Sql = Sql + " '" + dbObj.ID.ToString() + "'";
				Sql = Sql + ",'" + dbObj.cropName.Replace("'", "''").ToString() + "'";
				Sql = Sql + ",'" + dbObj.YieldGoal.Replace("'","''").ToString() + "'";
				Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Low);
				Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.High);
				Sql = Sql + ",'" + dbObj.Units.Replace("'","''").ToString() + "'";
				Sql += ");";
			}
			catch
			{
				throw;
			}
			return Sql;
		}
		#endregion
		#region SQL To UPDATE from DataTable by WHERE
		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_YieldGoals2013)obj, WhereSql);
		}
		public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_YieldGoals2013 dbObj, string WhereSql)
		{
			string Sql = "";

			dbObj.Validate();
			// After trimming, a blank clause becomes a match on this object's ID; a clause with no
			// "where" in any case gets "WHERE " prefixed, e.g. "Units='bu'" turns into " WHERE
			// Units='bu';".
			WhereSql = WhereSql.Trim();
			if(WhereSql.Length ==0)
				WhereSql = "WHERE (ID='"+dbObj.ID.ToString()+"');";
			else if(WhereSql.ToLower().Contains("where") == false)
				WhereSql = "WHERE " + WhereSql;
			WhereSql = " " + WhereSql + ";";
			try
			{
				Sql = "UPDATE CropData_YieldGoals2013 SET ";
				Sql = Sql + " cropName='" + dbObj.cropName.Replace("'","''").ToString() + "'";
				Sql = Sql + ",YieldGoal='" + dbObj.YieldGoal.Replace("'","''").ToString() + "'";
				// Low and High are written with ToSQLiteRealString, as in the inserts.
				Sql = Sql + ",Low=" + SQLiteRealString.ToSQLiteRealString(dbObj.Low);
				Sql = Sql + ",High=" + SQLiteRealString.ToSQLiteRealString(dbObj.High);
				Sql = Sql + ",Units='" + dbObj.Units.Replace("'","''").ToString() + "'";
				Sql += WhereSql;
			}
			catch
			{
				throw;
			}
			return Sql;
		}
		#endregion
		#region SQL To UPDATE from DataTable by ID
		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.LookupDAL.CropData_YieldGoals2013)obj);
		}
		public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_YieldGoals2013 dbObj)
		{
			string Sql = "";

			dbObj.Validate();
			try
			{
				// Overwrites all five non-key columns on the row with the object's ID.
				Sql = "UPDATE CropData_YieldGoals2013 SET ";
				Sql = Sql + " cropName='" + dbObj.cropName.Replace("'","''").ToString() + "'";
				Sql = Sql + ",YieldGoal='" + dbObj.YieldGoal.Replace("'","''").ToString() + "'";
				Sql = Sql + ",Low=" + SQLiteRealString.ToSQLiteRealString(dbObj.Low);
				Sql = Sql + ",High=" + SQLiteRealString.ToSQLiteRealString(dbObj.High);
				Sql = Sql + ",Units='" + dbObj.Units.Replace("'","''").ToString() + "'";
				Sql = Sql + " WHERE (ID='" + dbObj.ID.ToString() +"');";
			}
			catch
			{
				throw;
			}
			return Sql;
		}
		#endregion
		#region SQL To Delete from DataTable
		public static string getSqlDeleteAll()
		{
			// Without WHERE this clears the table.
			string Sql = "DELETE FROM CropData_YieldGoals2013";
 			return Sql;
		}
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.LookupDAL.CropData_YieldGoals2013)obj);
		}
		/// <summary>
		/// Skips Validate and reads only ID.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_YieldGoals2013 dbObj)
		{
			string Sql = "";

			try
			{
				Sql = "DELETE FROM CropData_YieldGoals2013";
				Sql = Sql + " WHERE (ID='"+dbObj.ID.ToString()+"');";
			}
			catch
			{
				throw;
			}
			return Sql;
		}
		#endregion
		#endregion
	}
}
