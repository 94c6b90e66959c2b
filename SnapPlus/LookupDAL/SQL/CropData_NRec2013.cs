/*
 * Builds SQLite command text for the CropData_NRec2013 lookup table from
 * LookupDAL.CropData_NRec2013 records, and never executes anything. The constructor wraps the
 * static builders in a getSql as delegates, so a caller holding only SqlItem can create or clear
 * the table and insert, update or delete rows. Insert and update builders call the record's
 * Validate, then splice each field into the text: strings with single quotes doubled, the four
 * real columns through SQLiteRealString.ToSQLiteRealString, and the integer Value through
 * ToString. Rows are matched on the ID primary key unless an update is handed its own WHERE
 * clause.
 */
using System;
using System.Text;
using System.Data.SQLite;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
	public class CropData_NRec2013
	{
		/// <summary>
		/// Holds the getSql built in the constructor; callers may replace it through the public
		/// setter.
		/// </summary>
		private getSql _sqlItem;
		/// <summary>
		/// Each static builder is bound as a delegate on one getSql; DeleteAllByID points at the
		/// single-row delete by ID, and DeleteAll is the builder that clears the table.
		/// </summary>
		public CropData_NRec2013()
		{	
			getSql sqlItem = new getSql();
			sqlItem.CommandText = CommandText;
			sqlItem.Create = new Func<string>(getSqlCreate);
			sqlItem.OrderBy = new Func<string>(getSqlOrderBy);
			sqlItem.DeleteAll = new Func<string>(getSqlDeleteAll);
			sqlItem.DeleteAllByID = new Func<object, string>(getSqlDeleteByID);
			sqlItem.Insert = new Func<object, string>(getSqlInsert);
			sqlItem.UpdateWhere = new Func<object, string, string>(getSqlUpdateWhere);
			sqlItem.UpdateByID = new Func<object, string>(getSqlUpdateByID);

			SqlItem = sqlItem;
		}
		public getSql SqlItem
		{
			get {return _sqlItem;}
            set {_sqlItem = value;}
		}
		public static string CommandText
		{
			// Reads every column of every row, with no filter.
			get { return "SELECT * FROM CropData_NRec2013"; }
		}
		
		public static string getSqlCreate()
		{
			// IF NOT EXISTS lets this run against a database that already has the table. Low,
			// High, SoilOMLow and SoilOMHigh are the Real columns, and Value is the only Integer
			// column; the builders below format them to match.
			return	"CREATE TABLE IF NOT EXISTS CropData_NRec2013 (" +
				"ID Guid," +
				"cropName Text," +
				"YieldGoal Text," +
				"Low Real," +
				"High Real," +
				"Units Text," +
				"SoilOMLow Real," +
				"SoilOMHigh Real," +
				"Value Integer," +
				"CONSTRAINT pk_ID " +
				"\tPRIMARY KEY (ID))" +
				";";
		}
		
		public static string getSqlOrderBy()
		{
			// Empty, so no sort clause is supplied for this table.
			return "";
		}
		
		public static string getSqlInsert(object obj)
		{
            string sql = "";
            Type ty = obj.GetType();
            // Matches the exact runtime type, a single record or a List of them; anything else,
            // including a subclass or an array, returns the empty string, and a null obj throws at
            // GetType.
            if (ty.Equals(typeof(LookupDAL.CropData_NRec2013)))
            {
                sql = getSqlInsert((LookupDAL.CropData_NRec2013)obj);
            }
            if (ty.Equals(typeof(System.Collections.Generic.List<LookupDAL.CropData_NRec2013>)))
            {
                sql = getSqlInsert((System.Collections.Generic.List<LookupDAL.CropData_NRec2013>)obj);
            }
            return sql;
		}

        public static string getSqlInsert(System.Collections.Generic.List<LookupDAL.CropData_NRec2013> dbObjs)
        {
            //Unfortunate choice between speed over all cases, or best speed over selected cases, or poorer for slower.  Absent further confusion, select the best speed for common cases.
            int StringBuilderSize = 200;
            // Only the initial capacity is chosen here, and the builder grows past it: 50 records
            // start at 200 characters, while 201 records start at 2048.
            if (dbObjs.Count > 200) { StringBuilderSize = 2048; }
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder("", StringBuilderSize);
            foreach (LookupDAL.CropData_NRec2013 myObj in dbObjs)
            {
                // Statements are appended one after another, each with its own trailing semicolon,
                // so the result is a single script; an empty list returns an empty string.
                strSQL.Append(getSqlInsert(myObj, myObj.IsDirty));
            }
            return strSQL.ToString();
        }
		
		public static string getSqlInsert(LookupDAL.CropData_NRec2013 dbObj)
		{
			string strSQL = "";
		    // Validate is called before any text exists, so an exception from it leaves the caller
		    // with no SQL.
		    dbObj.Validate();
		try
		{
			// INSERT OR REPLACE makes SQLite overwrite a row that has the same ID instead of
			// raising a key conflict.
			strSQL = "INSERT OR REPLACE INTO CropData_NRec2013";
			strSQL += " (ID,cropName,YieldGoal,Low,High,Units,SoilOMLow,SoilOMHigh,Value)";
			strSQL += " VALUES (";
			strSQL += " '" + dbObj.ID.ToString() + "'";
			// Quotes are doubled, so a value such as Farmer's is written as 'Farmer''s'; a null
			// cropName, YieldGoal or Units throws from Replace, and the catch rethrows it
			// unchanged.
			strSQL += ",'" + dbObj.cropName.Replace("'", "''") + "'";
			strSQL += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
			// The real-valued fields are formatted by SQLiteRealString.ToSQLiteRealString rather
			// than ToString, and they go into the text unquoted.
			strSQL += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Low);
			strSQL += "," + SQLiteRealString.ToSQLiteRealString(dbObj.High);
			strSQL += ",'" + dbObj.Units.Replace("'", "''") + "'";
			strSQL += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMLow);
			strSQL += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMHigh);
			// Value fills the one Integer column and is written with plain ToString.
			strSQL += "," + dbObj.Value.ToString();
			strSQL += ");";
		}
		catch
		{
			throw ;
		}
		
			return strSQL;
		}

        /// <summary>
        /// Gives the same text as the one-argument overload; the list overload calls this form and
        /// passes each record's IsDirty.
        /// </summary>
        public static string getSqlInsert(LookupDAL.CropData_NRec2013 dbObj, bool IsDirty)
		{
			string strSQL = "";
		    dbObj.Validate();
		try
		{
			strSQL = "INSERT OR REPLACE INTO CropData_NRec2013";
			strSQL += " (ID,cropName,YieldGoal,Low,High,Units,SoilOMLow,SoilOMHigh,Value)";
			strSQL += " VALUES (";
			strSQL += " '" + dbObj.ID.ToString() + "'";
			strSQL += ",'" + dbObj.cropName.Replace("'", "''") + "'";
			strSQL += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
			strSQL += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Low);
			strSQL += "," + SQLiteRealString.ToSQLiteRealString(dbObj.High);
			strSQL += ",'" + dbObj.Units.Replace("'", "''") + "'";
			strSQL += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMLow);
			strSQL += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMHigh);
			strSQL += "," + dbObj.Value.ToString();
			strSQL += ");";
		}
		catch
		{
			throw ;
		}

			return strSQL;
		}
		
		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((LookupDAL.CropData_NRec2013)obj, WhereSql);
		}
		/// <summary>
		/// Rewrites every column except ID on the rows that WhereSql selects.
		/// </summary>
		public static string getSqlUpdateWhere(LookupDAL.CropData_NRec2013 dbObj, string WhereSql)
		{
			string strSQL = "";
		    dbObj.Validate();
			
			// After trimming, an empty clause falls back to this record's ID. A clause with no
			// case-insensitive where in it gets WHERE put in front, so cropName='Corn' becomes "
			// WHERE cropName='Corn';". A clause that already contains where is used as given.
			WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) 
            { 
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; 
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
			// Supplies the space after the SET list and the final semicolon.
			WhereSql = " " + WhereSql + ";";
			try
		{
			strSQL = "UPDATE CropData_NRec2013 SET ";
			strSQL += " cropName='" + dbObj.cropName.Replace("'", "''") + "'";
			strSQL += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
			strSQL += ",Low=" + SQLiteRealString.ToSQLiteRealString(dbObj.Low);
			strSQL += ",High=" + SQLiteRealString.ToSQLiteRealString(dbObj.High);
			strSQL += ",Units='" + dbObj.Units.Replace("'", "''") + "'";
			strSQL += ",SoilOMLow=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMLow);
			strSQL += ",SoilOMHigh=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMHigh);
			strSQL += ",Value=" + dbObj.Value.ToString();
			strSQL += WhereSql;
		}
		catch
		{
			throw ;
		}

			return strSQL;
		}
		
		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((LookupDAL.CropData_NRec2013)obj);
		}
		/// <summary>
		/// Uses the same SET list as the WHERE form, fixed to this record's ID, so it changes at
		/// most one row.
		/// </summary>
		public static string getSqlUpdateByID(LookupDAL.CropData_NRec2013 dbObj)
		{
			string strSQL = "";
		    dbObj.Validate();
			
		try
		{
			strSQL = "UPDATE CropData_NRec2013 SET ";
			strSQL += " cropName='" + dbObj.cropName.Replace("'", "''") + "'";
			strSQL += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
			strSQL += ",Low=" + SQLiteRealString.ToSQLiteRealString(dbObj.Low);
			strSQL += ",High=" + SQLiteRealString.ToSQLiteRealString(dbObj.High);
			strSQL += ",Units='" + dbObj.Units.Replace("'", "''") + "'";
			strSQL += ",SoilOMLow=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMLow);
			strSQL += ",SoilOMHigh=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMHigh);
			strSQL += ",Value=" + dbObj.Value.ToString();
			strSQL += " WHERE (ID='" + dbObj.ID.ToString() + "');";
		}
		catch
		{
			throw ;
		}
		
			return strSQL;
		}
		
		public static string getSqlDeleteAll()
		{
			return "DELETE FROM CropData_NRec2013";
		}
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((LookupDAL.CropData_NRec2013)obj);
		}
		/// <summary>
		/// No Validate call here, and only ID is read; at most one row is deleted, while DeleteAll
		/// clears the table.
		/// </summary>
		public static string getSqlDeleteByID(LookupDAL.CropData_NRec2013 dbObj)
		{
			string strSQL = "";
		
		try
		{
			strSQL = "DELETE FROM CropData_NRec2013 WHERE (ID='" + dbObj.ID.ToString() + "');";
		}
		catch
		{
			throw ;
		}
		
			return strSQL;
		}
	}
}
