/*
 * Builds SQLite statement text for the CropData_YieldGoals table from
 * SnapPlus.LookupDAL.CropData_YieldGoals objects: create, select, insert-or-replace, update by ID
 * or WHERE clause, delete one or all. The static builders return strings for callers to run, and
 * the constructor gathers them into a getSql object reachable through SqlItem. This table holds
 * seven columns, ending in the Integer column PlantType, which is written unquoted, while text
 * columns are quoted with single quotes doubled.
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
	public class CropData_YieldGoals
	{
		private getSql _sqlItem;
		public CropData_YieldGoals()
		{
		   // Because this local shares the field's name, the SqlItem assignment below is what
		   // actually stores the object.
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
			get { return"SELECT * FROM CropData_YieldGoals"; }
		}
	#region SQL Create and Order  By

		/// <summary>
		/// Since IF NOT EXISTS skips an existing table, new or renamed columns here reach only
		/// freshly created databases.
		/// </summary>
		public static string getSqlCreate()
		{
			string Commands = "";
			Commands += "CREATE TABLE IF NOT EXISTS CropData_YieldGoals (";
			Commands += "ID Guid,";
			Commands += "cropName Text,";
			Commands += "YieldGoal Text,";
			Commands += "Low Real,";
			Commands += "High Real,";
			Commands += "Units Text,";
			Commands += "PlantType Integer,";
			// The key on ID lets INSERT OR REPLACE swap out an existing row that has the same ID.
			Commands += "CONSTRAINT pk_ID ";
			Commands += "\tPRIMARY KEY (ID))";
			Commands += ";";
			return Commands;
		}
		/// <summary>
		/// No ordering: returns an empty string.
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

			// Exact type match only, so a subclass or any other object gives back an empty string.
			if(Type.Equals(typeof(SnapPlus.LookupDAL.CropData_YieldGoals)))
			{
				SnapPlus.LookupDAL.CropData_YieldGoals aCropData = (SnapPlus.LookupDAL.CropData_YieldGoals)obj;
				Sql = getSqlInsert(aCropData);
			}
			else if(Type.Equals(typeof(List<SnapPlus.LookupDAL.CropData_YieldGoals>)))
			{
				List<SnapPlus.LookupDAL.CropData_YieldGoals> aList = (List<SnapPlus.LookupDAL.CropData_YieldGoals>)obj;
				Sql = getSqlInsert(aList);
			}
			return Sql;
		}
		public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_YieldGoals> dbObjs)
		{
			// Capacity is a hint; the result text is the same for any list size.
			int StringCapacity = 200;
			if (dbObjs.Count > 200)
				StringCapacity = 2048;
			StringBuilder Sql = new StringBuilder("", StringCapacity);

			foreach (SnapPlus.LookupDAL.CropData_YieldGoals dbObj in dbObjs)
				Sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			return Sql.ToString();
		}
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_YieldGoals dbObj)
		{
			string Sql = "";

			// Any exception from Validate stops the build before a field is read.
			dbObj.Validate();
			try
			{
				Sql = "INSERT OR REPLACE INTO CropData_YieldGoals";
				Sql += " (ID,cropName,YieldGoal,Low,High,Units,PlantType)";
				Sql += " VALUES (";
				Sql = Sql + " '" + dbObj.ID.ToString() + "'";
				// Quotes are doubled to keep the text inside its literal; a null text field throws
				// here.
				Sql = Sql + ",'" + dbObj.cropName.Replace("'","''").ToString() + "'";
				Sql = Sql + ",'" + dbObj.YieldGoal.Replace("'","''").ToString() + "'";
				Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Low);
				Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.High);
				Sql = Sql + ",'" + dbObj.Units.Replace("'","''").ToString() + "'";
				// PlantType goes in via ToString without quotes, as a number for its Integer
				// column.
				Sql = Sql + "," + dbObj.PlantType.ToString();
				Sql += ");";
			}
			catch
			{
				throw;
			}
			return Sql;
		}
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_YieldGoals dbObj, Boolean IsDirty)
		{
			string Sql = "";

			dbObj.Validate();
			try
			{
				Sql = "INSERT OR REPLACE INTO CropData_YieldGoals";
				Sql += " (ID,cropName,YieldGoal,Low,High,Units,PlantType)";
				Sql += " VALUES (";
				Sql = Sql + " '" + dbObj.ID.ToString() + "'";
				Sql = Sql + ",'" + dbObj.cropName.Replace("'", "''").ToString() + "'";
				Sql = Sql + ",'" + dbObj.YieldGoal.Replace("'","''").ToString() + "'";
				Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Low);
				Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.High);
				Sql = Sql + ",'" + dbObj.Units.Replace("'","''").ToString() + "'";
				Sql = Sql + "," + dbObj.PlantType.ToString();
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
			return getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_YieldGoals)obj, WhereSql);
		}
		public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_YieldGoals dbObj, string WhereSql)
		{
			string Sql = "";

			dbObj.Validate();
			WhereSql = WhereSql.Trim();
			// A blank clause targets this object's ID; otherwise "WHERE " is prefixed when "where"
			// is absent in any case. Example: "PlantType=2" becomes " WHERE PlantType=2;".
			if(WhereSql.Length ==0)
				WhereSql = "WHERE (ID='"+dbObj.ID.ToString()+"');";
			else if(WhereSql.ToLower().Contains("where") == false)
				WhereSql = "WHERE " + WhereSql;
			WhereSql = " " + WhereSql + ";";
			try
			{
				// All six non-key columns are overwritten on each row the clause matches.
				Sql = "UPDATE CropData_YieldGoals SET ";
				Sql = Sql + " cropName='" + dbObj.cropName.Replace("'","''").ToString() + "'";
				Sql = Sql + ",YieldGoal='" + dbObj.YieldGoal.Replace("'","''").ToString() + "'";
				Sql = Sql + ",Low=" + SQLiteRealString.ToSQLiteRealString(dbObj.Low);
				Sql = Sql + ",High=" + SQLiteRealString.ToSQLiteRealString(dbObj.High);
				Sql = Sql + ",Units='" + dbObj.Units.Replace("'","''").ToString() + "'";
				Sql = Sql + ",PlantType=" + dbObj.PlantType.ToString();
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
			return getSqlUpdateByID((SnapPlus.LookupDAL.CropData_YieldGoals)obj);
		}
		public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_YieldGoals dbObj)
		{
			string Sql = "";

			dbObj.Validate();
			try
			{
				// Same SET list as the WHERE form, fixed to the object's own ID.
				Sql = "UPDATE CropData_YieldGoals SET ";
				Sql = Sql + " cropName='" + dbObj.cropName.Replace("'","''").ToString() + "'";
				Sql = Sql + ",YieldGoal='" + dbObj.YieldGoal.Replace("'","''").ToString() + "'";
				Sql = Sql + ",Low=" + SQLiteRealString.ToSQLiteRealString(dbObj.Low);
				Sql = Sql + ",High=" + SQLiteRealString.ToSQLiteRealString(dbObj.High);
				Sql = Sql + ",Units='" + dbObj.Units.Replace("'","''").ToString() + "'";
				Sql = Sql + ",PlantType=" + dbObj.PlantType.ToString();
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
			// No WHERE, so every row is deleted.
			string Sql = "DELETE FROM CropData_YieldGoals";
 			return Sql;
		}
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.LookupDAL.CropData_YieldGoals)obj);
		}
		/// <summary>
		/// Only ID is used; Validate is not called.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_YieldGoals dbObj)
		{
			string Sql = "";

			try
			{
				Sql = "DELETE FROM CropData_YieldGoals";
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
