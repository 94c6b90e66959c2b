/*
 * Builds SQLite command text for the CropData_NRemoval2013 lookup table from
 * LookupDAL.CropData_NRemoval2013 records, leaving execution to the caller. The constructor binds
 * the static builders into a getSql as delegates, so code holding only SqlItem can create or clear
 * the table and insert, update or delete rows. Insert and update builders call the record's
 * Validate, then write cropName as a quoted string with quotes doubled, the two yield bounds
 * through SQLiteRealString.ToSQLiteRealString, and NRemoval and NRemoval2017 as integers. Rows are
 * matched on the ID primary key unless an update receives its own WHERE clause.
 */
using System;
using System.Text;
using System.Data.SQLite;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
	public class CropData_NRemoval2013
	{
		/// <summary>
		/// Holds the getSql made in the constructor; callers can replace it through the public
		/// setter.
		/// </summary>
		private getSql _sqlItem;
		/// <summary>
		/// Every builder becomes a delegate on one getSql; DeleteAllByID is bound to the delete by
		/// ID, not to DeleteAll.
		/// </summary>
		public CropData_NRemoval2013()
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
			// Reads every column of every row.
			get { return "SELECT * FROM CropData_NRemoval2013"; }
		}
		
		public static string getSqlCreate()
		{
			// IF NOT EXISTS lets this run again without error once the table exists. There are six
			// columns here, and the INSERT lists below must keep the same names and order.
			return	"CREATE TABLE IF NOT EXISTS CropData_NRemoval2013 (" +
				"ID Guid," +
				"cropName Text," +
				"YieldGoalLow Real," +
				"YieldGoalHigh Real," +
				"NRemoval Integer," +
				"NRemoval2017 Integer," +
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
            // Checks the exact runtime type for either one record or a List of them; any other
            // type returns the empty string, and a null obj throws at GetType.
            if (ty.Equals(typeof(LookupDAL.CropData_NRemoval2013)))
            {
                sql = getSqlInsert((LookupDAL.CropData_NRemoval2013)obj);
            }
            if (ty.Equals(typeof(System.Collections.Generic.List<LookupDAL.CropData_NRemoval2013>)))
            {
                sql = getSqlInsert((System.Collections.Generic.List<LookupDAL.CropData_NRemoval2013>)obj);
            }
            return sql;
		}

        public static string getSqlInsert(System.Collections.Generic.List<LookupDAL.CropData_NRemoval2013> dbObjs)
        {
            //Unfortunate choice between speed over all cases, or best speed over selected cases, or poorer for slower.  Absent further confusion, select the best speed for common cases.
            int StringBuilderSize = 200;
            // This sets the initial capacity only: 10 records start at 200 characters and 500
            // start at 2048, with the builder growing beyond either as it fills.
            if (dbObjs.Count > 200) { StringBuilderSize = 2048; }
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder("", StringBuilderSize);
            foreach (LookupDAL.CropData_NRemoval2013 myObj in dbObjs)
            {
                // Each appended statement carries its own semicolon, so the output is one script;
                // an empty list yields an empty string.
                strSQL.Append(getSqlInsert(myObj, myObj.IsDirty));
            }
            return strSQL.ToString();
        }
		
		public static string getSqlInsert(LookupDAL.CropData_NRemoval2013 dbObj)
		{
			string strSQL = "";
		    // Validate runs before anything is built, so if it throws, no SQL reaches the caller.
		    dbObj.Validate();
		try
		{
			// INSERT OR REPLACE makes SQLite overwrite an existing row with the same ID rather
			// than reject it.
			strSQL = "INSERT OR REPLACE INTO CropData_NRemoval2013";
			strSQL += " (ID,cropName,YieldGoalLow,YieldGoalHigh,NRemoval,NRemoval2017)";
			strSQL += " VALUES (";
			strSQL += " '" + dbObj.ID.ToString() + "'";
			// Doubling quotes writes a name such as Grower's as 'Grower''s'; a null cropName
			// throws from Replace and is rethrown unchanged.
			strSQL += ",'" + dbObj.cropName.Replace("'", "''") + "'";
			// The two real yield bounds go through SQLiteRealString.ToSQLiteRealString and are
			// left unquoted.
			strSQL += "," + SQLiteRealString.ToSQLiteRealString(dbObj.YieldGoalLow);
			strSQL += "," + SQLiteRealString.ToSQLiteRealString(dbObj.YieldGoalHigh);
			// NRemoval and NRemoval2017 fill the two Integer columns through plain ToString.
			strSQL += "," + dbObj.NRemoval.ToString();
			strSQL += "," + dbObj.NRemoval2017.ToString();
			strSQL += ");";
		}
		catch
		{
			throw ;
		}
		
			return strSQL;
		}

        /// <summary>
        /// Produces the same statement as the one-argument overload; the list overload calls this
        /// form and passes each record's IsDirty.
        /// </summary>
        public static string getSqlInsert(LookupDAL.CropData_NRemoval2013 dbObj, bool IsDirty)
		{
			string strSQL = "";
		    dbObj.Validate();
		try
		{
			strSQL = "INSERT OR REPLACE INTO CropData_NRemoval2013";
			strSQL += " (ID,cropName,YieldGoalLow,YieldGoalHigh,NRemoval,NRemoval2017)";
			strSQL += " VALUES (";
			strSQL += " '" + dbObj.ID.ToString() + "'";
			strSQL += ",'" + dbObj.cropName.Replace("'", "''") + "'";
			strSQL += "," + SQLiteRealString.ToSQLiteRealString(dbObj.YieldGoalLow);
			strSQL += "," + SQLiteRealString.ToSQLiteRealString(dbObj.YieldGoalHigh);
			strSQL += "," + dbObj.NRemoval.ToString();
			strSQL += "," + dbObj.NRemoval2017.ToString();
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
			return getSqlUpdateWhere((LookupDAL.CropData_NRemoval2013)obj, WhereSql);
		}
		/// <summary>
		/// Sets cropName, both yield bounds and both removal values on the rows that WhereSql
		/// selects, and leaves ID untouched.
		/// </summary>
		public static string getSqlUpdateWhere(LookupDAL.CropData_NRemoval2013 dbObj, string WhereSql)
		{
			string strSQL = "";
		    dbObj.Validate();
			
			// A clause that is blank after trimming falls back to this record's ID. Without a
			// case-insensitive where, WHERE is put in front, so NRemoval=0 becomes " WHERE
			// NRemoval=0;"; a clause that already contains where is used as given.
			WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) 
            { 
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; 
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
			// Adds the separating space and the closing semicolon.
			WhereSql = " " + WhereSql + ";";
			try
		{
			strSQL = "UPDATE CropData_NRemoval2013 SET ";
			strSQL += " cropName='" + dbObj.cropName.Replace("'", "''") + "'";
			strSQL += ",YieldGoalLow=" + SQLiteRealString.ToSQLiteRealString(dbObj.YieldGoalLow);
			strSQL += ",YieldGoalHigh=" + SQLiteRealString.ToSQLiteRealString(dbObj.YieldGoalHigh);
			strSQL += ",NRemoval=" + dbObj.NRemoval.ToString();
			strSQL += ",NRemoval2017=" + dbObj.NRemoval2017.ToString();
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
			return getSqlUpdateByID((LookupDAL.CropData_NRemoval2013)obj);
		}
		/// <summary>
		/// Uses the same SET list as the WHERE form, filtered on this record's ID, so it changes at
		/// most one row.
		/// </summary>
		public static string getSqlUpdateByID(LookupDAL.CropData_NRemoval2013 dbObj)
		{
			string strSQL = "";
		    dbObj.Validate();
			
		try
		{
			strSQL = "UPDATE CropData_NRemoval2013 SET ";
			strSQL += " cropName='" + dbObj.cropName.Replace("'", "''") + "'";
			strSQL += ",YieldGoalLow=" + SQLiteRealString.ToSQLiteRealString(dbObj.YieldGoalLow);
			strSQL += ",YieldGoalHigh=" + SQLiteRealString.ToSQLiteRealString(dbObj.YieldGoalHigh);
			strSQL += ",NRemoval=" + dbObj.NRemoval.ToString();
			strSQL += ",NRemoval2017=" + dbObj.NRemoval2017.ToString();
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
			return "DELETE FROM CropData_NRemoval2013";
		}
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((LookupDAL.CropData_NRemoval2013)obj);
		}
		/// <summary>
		/// Reads only ID and skips Validate; at most one row is removed, unlike DeleteAll, which
		/// clears the table.
		/// </summary>
		public static string getSqlDeleteByID(LookupDAL.CropData_NRemoval2013 dbObj)
		{
			string strSQL = "";
		
		try
		{
			strSQL = "DELETE FROM CropData_NRemoval2013 WHERE (ID='" + dbObj.ID.ToString() + "');";
		}
		catch
		{
			throw ;
		}
		
			return strSQL;
		}
	}
}
