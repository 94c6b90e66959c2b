/*
 * Builds SQLite statement strings for the CropData_MRTN2013 table from
 * SnapPlus.LookupDAL.CropData_MRTN2013 row objects: table creation, the select text,
 * insert-or-replace, updates by ID or by a caller's condition, and deletes. The constructor
 * gathers these static builders into one getSql object exposed as SqlItem. Before building, each
 * insert and update builder calls Validate on the row. Inserts write all eleven columns in the
 * CREATE TABLE order and updates write the ten besides ID. Text fields have their single quotes
 * doubled, and PriceRatio is formatted through SQLiteRealString. No SQL runs here; callers execute
 * the returned text.
 */
namespace SnapPlus.LookupDAL.SQL
{
	using System;
	using System.Collections.Generic;	
	using SnapPlus.SQL;
	
	public class CropData_MRTN2013
	{
		
		private getSql _sqlItem;
		public CropData_MRTN2013()
		{
			// Each method group is bound to the getSql member whose delegate type matches one
			// overload's signature, while CommandText gets the select string itself; assigning
			// SqlItem later replaces all of these bindings together.
			this.SqlItem = (getSql)new getSql() { CommandText = CommandText, Create = getSqlCreate, OrderBy = getSqlOrderBy, DeleteAll = getSqlDeleteAll , DeleteAllByID = getSqlDeleteByID , Insert = getSqlInsert , UpdateWhere = getSqlUpdateWhere , UpdateByID = getSqlUpdateByID  };
		}
		
		public getSql SqlItem 
		{
			get {return _sqlItem;}
			set {_sqlItem = value;}
		}
		
		public static string CommandText
		{
		// Reads every column with no filter or ordering, and getSqlOrderBy adds none.
		get{ return "SELECT * FROM CropData_MRTN2013";}
		}
		
		public static string getSqlCreate()  
		{
			// ID is the primary key, which is what lets INSERT OR REPLACE below overwrite an
			// existing row that has the same ID; IF NOT EXISTS makes a second run against an
			// existing table do nothing.
			return ""
				+ "CREATE TABLE IF NOT EXISTS CropData_MRTN2013 ("
				+       "ID Guid," 
				+       "Year Integer," 
				+       "Name Text," 
				+       "PriceRatio Real," 
				+       "SubsoilGroup Text," 
				+       "PrevCrop Text," 
				+       "YieldPotential Text," 
				+       "Min Integer," 
				+       "Mrtn Integer," 
				+       "Max Integer," 
				+       "PPNT Integer," 
				+       "CONSTRAINT pk_ID 	PRIMARY KEY (ID))"
				+ ";";
		}
		
		public static string getSqlOrderBy() {return "";}

		/// <summary>
		/// Dispatch compares exact runtime types, so a subclass of the row type or any other
		/// collection type matches neither branch and gets an empty string instead of an error; a
		/// null obj throws at GetType.
		/// </summary>
		public static string getSqlInsert(Object obj)
		{
			string sql = "";
			Type t = obj.GetType();
			if (t.Equals(typeof(SnapPlus.LookupDAL.CropData_MRTN2013)))
			{
				sql = getSqlInsert((SnapPlus.LookupDAL.CropData_MRTN2013)obj);
			}
			else if (t.Equals(typeof(List<SnapPlus.LookupDAL.CropData_MRTN2013>)))
			{
				sql = getSqlInsert((List<SnapPlus.LookupDAL.CropData_MRTN2013>)obj);
			}
			return sql;
		}
		
		/// <summary>
		/// Appends one statement per row, each already ending in a semicolon, so an empty list
		/// yields an empty string. The capacity is only a starting size: 150 rows start at 200
		/// characters, 250 rows at 2048, and the builder grows past either as needed.
		/// </summary>
		public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_MRTN2013> dbObjs)
		{
			int capacity = 200;
			if (dbObjs.Count>200) capacity = 2048;
			System.Text.StringBuilder sb = new System.Text.StringBuilder("",capacity);
			foreach (SnapPlus.LookupDAL.CropData_MRTN2013 dbObj in dbObjs)
			{
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}
		
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_MRTN2013 dbObj)
		{
			string sql = "";
			// Validate runs before any text is built, so an exception from it means no statement
			// is returned.
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO CropData_MRTN2013";
				sql += " (ID,Year,Name,PriceRatio,SubsoilGroup,PrevCrop,YieldPotential,Min,Mrtn,Max,PPNT)";
				sql += " VALUES (";
				// A null Name, SubsoilGroup, PrevCrop or YieldPotential makes Replace throw
				// NullReferenceException, which the catch passes on unchanged.
				sql += " '" + dbObj.ID.ToString() + "'";
				sql += "," + dbObj.Year.ToString();
				// Doubling single quotes keeps the value inside its literal: Farmer's becomes
				// 'Farmer''s'.
				sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
				sql += ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
				sql += ",'" + dbObj.PrevCrop.Replace("'", "''") + "'";
				sql += ",'" + dbObj.YieldPotential.Replace("'", "''") + "'";
				sql += "," + dbObj.Min.ToString();
				sql += "," + dbObj.Mrtn.ToString();
				sql += "," + dbObj.Max.ToString();
				sql += "," + dbObj.PPNT.ToString();
				sql += ");";
			}
			catch { throw; }
			return sql;
		}
		
		/// <summary>
		/// The list overload calls this form for each row, passing that row's IsDirty.
		/// </summary>
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_MRTN2013 dbObj, bool IsDirty)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO CropData_MRTN2013";
				sql += " (ID,Year,Name,PriceRatio,SubsoilGroup,PrevCrop,YieldPotential,Min,Mrtn,Max,PPNT)";
				sql += " VALUES (";
				sql += " '" + dbObj.ID.ToString() + "'";
				sql += "," + dbObj.Year.ToString();
				sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
				sql += ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
				sql += ",'" + dbObj.PrevCrop.Replace("'", "''") + "'";
				sql += ",'" + dbObj.YieldPotential.Replace("'", "''") + "'";
				sql += "," + dbObj.Min.ToString();
				sql += "," + dbObj.Mrtn.ToString();
				sql += "," + dbObj.Max.ToString();
				sql += "," + dbObj.PPNT.ToString();
				sql += ");";
			}
			catch { throw; }
			return sql;
		}
		
		/// <summary>
		/// An obj that is not this row type throws InvalidCastException at the cast.
		/// </summary>
		public static string getSqlUpdateWhere(object obj, string WhereSql) 
		{
			return getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_MRTN2013)obj, WhereSql);
		}
		
		/// <summary>
		/// Writes this row's ten non-key columns to every row that the condition matches; ID is
		/// never set.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_MRTN2013 dbObj, string WhereSql)
		{
			string sql = "";
			dbObj.Validate();
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0) 
			{
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if (!WhereSql.ToLower().Contains("where"))
			{
				WhereSql = "WHERE " + WhereSql;
			}
			// Example: "Year = 2013" becomes "WHERE Year = 2013" above and " WHERE Year = 2013;"
			// here. A null WhereSql throws at Trim.
			WhereSql = " " + WhereSql + ";";
			
			try
			{
				sql = "UPDATE CropData_MRTN2013 SET ";
				sql += " Year=" + dbObj.Year.ToString();
				sql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				sql += ",PriceRatio=" + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
				sql += ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
				sql += ",PrevCrop='" + dbObj.PrevCrop.Replace("'", "''") + "'";
				sql += ",YieldPotential='" + dbObj.YieldPotential.Replace("'", "''") + "'";
				sql += ",Min=" + dbObj.Min.ToString();
				sql += ",Mrtn=" + dbObj.Mrtn.ToString();
				sql += ",Max=" + dbObj.Max.ToString();
				sql += ",PPNT=" + dbObj.PPNT.ToString();
				sql += WhereSql;
			}
			catch { throw; }
			return sql;
		}
		
		public static string getSqlUpdateByID(object obj) 
		{
			return getSqlUpdateByID((SnapPlus.LookupDAL.CropData_MRTN2013)obj);
		}
		
		/// <summary>
		/// Targets only the row whose ID equals dbObj.ID; when no row has that ID, SQLite changes
		/// nothing.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_MRTN2013 dbObj)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "UPDATE CropData_MRTN2013 SET ";
				sql += " Year=" + dbObj.Year.ToString();
				sql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				sql += ",PriceRatio=" + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
				sql += ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
				sql += ",PrevCrop='" + dbObj.PrevCrop.Replace("'", "''") + "'";
				sql += ",YieldPotential='" + dbObj.YieldPotential.Replace("'", "''") + "'";
				sql += ",Min=" + dbObj.Min.ToString();
				sql += ",Mrtn=" + dbObj.Mrtn.ToString();
				sql += ",Max=" + dbObj.Max.ToString();
				sql += ",PPNT=" + dbObj.PPNT.ToString();
				sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch { throw; }
			return sql;
		}
		
		/// <summary>
		/// Has no WHERE clause, so running it empties the table.
		/// </summary>
		public static string getSqlDeleteAll(){return "DELETE FROM CropData_MRTN2013";}
		
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.LookupDAL.CropData_MRTN2013)obj);
		}
		
		/// <summary>
		/// Reads only dbObj.ID and, unlike the insert and update builders, does not call Validate
		/// first.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_MRTN2013 dbObj)
		{
			string sql = "";
			try
			{
				sql = "DELETE FROM CropData_MRTN2013 WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch { throw; }
			return sql;
		}
		
	}
}
