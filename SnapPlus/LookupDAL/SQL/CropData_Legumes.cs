/*
 * Builds SQLite command text for the CropData_Legumes lookup table from LookupDAL.CropData_Legumes
 * records; it never opens a connection or runs anything itself. The constructor packs the static
 * builders into a getSql as delegates, so code holding only SqlItem can create or clear the table
 * and insert, update or delete rows. Insert and update builders call the record's Validate first,
 * then splice each field into the text: strings get single quotes doubled, booleans become 1 or 0,
 * and integers use ToString. Rows are matched on the ID primary key unless an update is given its
 * own WHERE clause.
 */
using System;
using System.Text;
using System.Data.SQLite;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
	public class CropData_Legumes
	{
		/// <summary>
		/// Holds the delegate bundle made in the constructor; the public setter lets a caller put a
		/// different getSql in its place.
		/// </summary>
		private getSql _sqlItem;
		/// <summary>
		/// Binds each static builder below into one getSql, so code that only knows the getSql
		/// shape can drive this table; note that DeleteAllByID is bound to the single-row delete by
		/// ID, not to DeleteAll.
		/// </summary>
		public CropData_Legumes()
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
			// Reads every column of every row, since there is no WHERE clause.
			get { return "SELECT * FROM CropData_Legumes"; }
		}
		
		public static string getSqlCreate()
		{
			// IF NOT EXISTS makes this harmless against a database that already has the table. The
			// column order here must match the column lists used by the INSERT builders below.
			return	"CREATE TABLE IF NOT EXISTS CropData_Legumes (" +
				"ID Guid," +
				"Legume Text," +
				"IsHay Boolean," +
				"IsSeeding Boolean," +
				"Density Text," +
				"IsSandy Boolean," +
				"OverMin Integer," +
				"NotOverMin Integer," +
				"SecondYear Integer," +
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
            // Dispatch is by exact runtime type, either one record or a List of records; any other
            // type, such as a subclass or an array, matches neither branch and the empty string is
            // returned. A null obj throws at GetType.
            if (ty.Equals(typeof(LookupDAL.CropData_Legumes)))
            {
                sql = getSqlInsert((LookupDAL.CropData_Legumes)obj);
            }
            if (ty.Equals(typeof(System.Collections.Generic.List<LookupDAL.CropData_Legumes>)))
            {
                sql = getSqlInsert((System.Collections.Generic.List<LookupDAL.CropData_Legumes>)obj);
            }
            return sql;
		}

        public static string getSqlInsert(System.Collections.Generic.List<LookupDAL.CropData_Legumes> dbObjs)
        {
            //Unfortunate choice between speed over all cases, or best speed over selected cases, or poorer for slower.  Absent further confusion, select the best speed for common cases.
            int StringBuilderSize = 200;
            // Only the starting capacity changes, and the builder still grows as needed: 150
            // records start at 200 characters, while 300 records start at 2048.
            if (dbObjs.Count > 200) { StringBuilderSize = 2048; }
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder("", StringBuilderSize);
            foreach (LookupDAL.CropData_Legumes myObj in dbObjs)
            {
                // Each statement ends in its own semicolon, so appending them gives one
                // multi-statement script; an empty list gives an empty string.
                strSQL.Append(getSqlInsert(myObj, myObj.IsDirty));
            }
            return strSQL.ToString();
        }
		
		public static string getSqlInsert(LookupDAL.CropData_Legumes dbObj)
		{
			string strSQL = "";
		    // Validate runs before any text is built, so anything it throws reaches the caller and
		    // no SQL is returned.
		    dbObj.Validate();
		try
		{
			// INSERT OR REPLACE makes SQLite overwrite a row that has the same ID primary key
			// instead of failing, so a record can be written again.
			strSQL = "INSERT OR REPLACE INTO CropData_Legumes";
			strSQL += " (ID,Legume,IsHay,IsSeeding,Density,IsSandy,OverMin,NotOverMin,SecondYear)";
			strSQL += " VALUES (";
			strSQL += " '" + dbObj.ID.ToString() + "'";
			// Doubling quotes keeps a value such as Alfalfa's inside its literal as 'Alfalfa''s';
			// a null Legume or Density throws from Replace, and the catch rethrows that exception
			// unchanged.
			strSQL += ",'" + dbObj.Legume.Replace("'", "''") + "'";
			// Convert.ToInt32 turns true into 1 and false into 0, so the Boolean columns receive
			// integers.
			strSQL += "," + Convert.ToInt32(dbObj.IsHay).ToString();
			strSQL += "," + Convert.ToInt32(dbObj.IsSeeding).ToString();
			strSQL += ",'" + dbObj.Density.Replace("'", "''") + "'";
			strSQL += "," + Convert.ToInt32(dbObj.IsSandy).ToString();
			strSQL += "," + dbObj.OverMin.ToString();
			strSQL += "," + dbObj.NotOverMin.ToString();
			strSQL += "," + dbObj.SecondYear.ToString();
			strSQL += ");";
		}
		catch
		{
			throw ;
		}
		
			return strSQL;
		}

        /// <summary>
        /// Builds the same INSERT OR REPLACE text as the one-argument overload; the list overload
        /// calls this form and passes each record's IsDirty.
        /// </summary>
        public static string getSqlInsert(LookupDAL.CropData_Legumes dbObj, bool IsDirty)
		{
			string strSQL = "";
		    dbObj.Validate();
		try
		{
			strSQL = "INSERT OR REPLACE INTO CropData_Legumes";
			strSQL += " (ID,Legume,IsHay,IsSeeding,Density,IsSandy,OverMin,NotOverMin,SecondYear)";
			strSQL += " VALUES (";
			strSQL += " '" + dbObj.ID.ToString() + "'";
			strSQL += ",'" + dbObj.Legume.Replace("'", "''") + "'";
			strSQL += "," + Convert.ToInt32(dbObj.IsHay).ToString();
			strSQL += "," + Convert.ToInt32(dbObj.IsSeeding).ToString();
			strSQL += ",'" + dbObj.Density.Replace("'", "''") + "'";
			strSQL += "," + Convert.ToInt32(dbObj.IsSandy).ToString();
			strSQL += "," + dbObj.OverMin.ToString();
			strSQL += "," + dbObj.NotOverMin.ToString();
			strSQL += "," + dbObj.SecondYear.ToString();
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
			return getSqlUpdateWhere((LookupDAL.CropData_Legumes)obj, WhereSql);
		}
		/// <summary>
		/// Sets every column except ID, and WhereSql chooses which rows are changed.
		/// </summary>
		public static string getSqlUpdateWhere(LookupDAL.CropData_Legumes dbObj, string WhereSql)
		{
			string strSQL = "";
		    dbObj.Validate();
			
			// Trimming comes first, so a blank or all-space clause counts as empty and falls back
			// to this record's ID. Any other clause that lacks the word where in any letter case
			// gets WHERE put in front: Legume='Clover' becomes " WHERE Legume='Clover';".
			WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) 
            { 
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; 
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
			// Adds the space that separates the SET list from the clause, and the closing
			// semicolon.
			WhereSql = " " + WhereSql + ";";
			try
		{
			strSQL = "UPDATE CropData_Legumes SET ";
			strSQL += " Legume='" + dbObj.Legume.Replace("'", "''") + "'";
			strSQL += ",IsHay=" + Convert.ToInt32(dbObj.IsHay).ToString();
			strSQL += ",IsSeeding=" + Convert.ToInt32(dbObj.IsSeeding).ToString();
			strSQL += ",Density='" + dbObj.Density.Replace("'", "''") + "'";
			strSQL += ",IsSandy=" + Convert.ToInt32(dbObj.IsSandy).ToString();
			strSQL += ",OverMin=" + dbObj.OverMin.ToString();
			strSQL += ",NotOverMin=" + dbObj.NotOverMin.ToString();
			strSQL += ",SecondYear=" + dbObj.SecondYear.ToString();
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
			return getSqlUpdateByID((LookupDAL.CropData_Legumes)obj);
		}
		/// <summary>
		/// Uses the same SET list as the WHERE form but always filters on this record's ID, so it
		/// changes at most one row because ID is the primary key.
		/// </summary>
		public static string getSqlUpdateByID(LookupDAL.CropData_Legumes dbObj)
		{
			string strSQL = "";
		    dbObj.Validate();
			
		try
		{
			strSQL = "UPDATE CropData_Legumes SET ";
			strSQL += " Legume='" + dbObj.Legume.Replace("'", "''") + "'";
			strSQL += ",IsHay=" + Convert.ToInt32(dbObj.IsHay).ToString();
			strSQL += ",IsSeeding=" + Convert.ToInt32(dbObj.IsSeeding).ToString();
			strSQL += ",Density='" + dbObj.Density.Replace("'", "''") + "'";
			strSQL += ",IsSandy=" + Convert.ToInt32(dbObj.IsSandy).ToString();
			strSQL += ",OverMin=" + dbObj.OverMin.ToString();
			strSQL += ",NotOverMin=" + dbObj.NotOverMin.ToString();
			strSQL += ",SecondYear=" + dbObj.SecondYear.ToString();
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
			return "DELETE FROM CropData_Legumes";
		}
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((LookupDAL.CropData_Legumes)obj);
		}
		/// <summary>
		/// Unlike the insert and update builders, this makes no Validate call and reads only the
		/// ID; at most one row goes, while DeleteAll above empties the table.
		/// </summary>
		public static string getSqlDeleteByID(LookupDAL.CropData_Legumes dbObj)
		{
			string strSQL = "";
		
		try
		{
			strSQL = "DELETE FROM CropData_Legumes WHERE (ID='" + dbObj.ID.ToString() + "');";
		}
		catch
		{
			throw ;
		}
		
			return strSQL;
		}
	}
}
