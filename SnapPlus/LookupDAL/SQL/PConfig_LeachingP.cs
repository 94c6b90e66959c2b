/*
 * Turns SnapPlus.LookupDAL.PConfig_LeachingP entities into SQLite statement text for the
 * PConfig_LeachingP table, whose rows hold three real numbers keyed by a Guid ID. The constructor
 * places the static builders into a getSql value on SqlItem, so shared data-access code can reach
 * create, insert, update and delete text through it. Every number goes through ToSQLiteRealString
 * and is written unquoted, while the ID is written as quoted Guid text. Insert and update builders
 * first call Validate on the entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.SQL;
using SnapPlus.LookupDAL;

namespace SnapPlus.LookupDAL.SQL
{
	//  ************************************************
	public class PConfig_LeachingP
	{	public PConfig_LeachingP()
		{	getSql s = default(getSql); s.CommandText = CommandText; s.Create = getSqlCreate; s.OrderBy = getSqlOrderBy; s.DeleteAll = getSqlDeleteAll; s.DeleteAllByID = getSqlDeleteByID;  s.Insert = getSqlInsert; s.UpdateWhere = getSqlUpdateWhere; s.UpdateByID = getSqlUpdateByID; SqlItem = s; }

		/// <summary>
		/// Holds the getSql value built in the constructor.
		/// </summary>
		private getSql _sqlItem;
		public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }
		public static string CommandText  { get { return "SELECT * FROM PConfig_LeachingP"; } }

		/// <summary>
		/// All three data columns are Real. The primary key on ID lets INSERT OR REPLACE overwrite
		/// the row with a matching ID.
		/// </summary>
		public static string getSqlCreate()
		{	string sql =  "";	sql +=  "CREATE TABLE IF NOT EXISTS PConfig_LeachingP (";
			sql += "ID Guid,";
			sql += "InfiltrationPct Real,";
			sql += "Affinity Real,";
			sql += "PctClay Real,";
			sql +=  "CONSTRAINT pk_ID 	PRIMARY KEY (ID))";sql +=  ";";
			return sql;
		}
		public static string getSqlOrderBy()
		{	string sql =  "";
			return sql;
		}

		/// <summary>
		/// Exact type checks mean a derived type or a different collection type falls through and
		/// returns an empty string.
		/// </summary>
		public static string getSqlInsert(object obj)
		{	string sql = "";
			Type type = obj.GetType();

			if (type.Equals(typeof(SnapPlus.LookupDAL.PConfig_LeachingP)))
				sql = getSqlInsert((SnapPlus.LookupDAL.PConfig_LeachingP)obj);
			else if (type.Equals(typeof(List<SnapPlus.LookupDAL.PConfig_LeachingP>)))
				sql = getSqlInsert((List<SnapPlus.LookupDAL.PConfig_LeachingP>)obj);

			return sql;
		}

		/// <summary>
		/// Returns one statement per item, joined with no separator beyond each statement's own
		/// semicolon.
		/// </summary>
		public static string getSqlInsert(List<SnapPlus.LookupDAL.PConfig_LeachingP> dbObjs)
		{	string sql = "";
			foreach (var item in dbObjs)
			{	sql += getSqlInsert(item, item.IsDirty); }
			return sql;
		}
		
		public static string getSqlInsert(SnapPlus.LookupDAL.PConfig_LeachingP dbObj)
		{	string sql = "";	dbObj.Validate();
			try
			{	sql =  "INSERT OR REPLACE INTO PConfig_LeachingP";
				sql +=  " (ID,InfiltrationPct,Affinity,PctClay)";
				sql +=  " VALUES (";
					// The Guid goes between single quotes, so the stored text matches what the ID
					// filters in update and delete compare against.
					sql +=  " '" + dbObj.ID.ToString() + "'";
					
					sql +=  "," + dbObj.InfiltrationPct.ToSQLiteRealString();
					
					sql +=  "," + dbObj.Affinity.ToSQLiteRealString();
					
					sql +=  "," + dbObj.PctClay.ToSQLiteRealString();
				sql +=  ");";
			} catch { throw; }
			return sql;
		}
		public static string getSqlInsert(SnapPlus.LookupDAL.PConfig_LeachingP dbObj, bool IsDirty)
		{	string sql = "";	dbObj.Validate();
			try
			{	sql =  "INSERT OR REPLACE INTO PConfig_LeachingP";
				sql +=  " (ID,InfiltrationPct,Affinity,PctClay)";
				sql +=  " VALUES (";
					sql +=  " '" + dbObj.ID.ToString() + "'";
					
					sql +=  "," + dbObj.InfiltrationPct.ToSQLiteRealString();
					
					sql +=  "," + dbObj.Affinity.ToSQLiteRealString();
					
					sql +=  "," + dbObj.PctClay.ToSQLiteRealString();
				sql +=  ");";
			} catch { throw; }
			return sql;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.LookupDAL.PConfig_LeachingP)obj, WhereSql);
		}
		/// <summary>
		/// Validate runs before the filter is built, so an invalid entity throws before any text
		/// exists.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.LookupDAL.PConfig_LeachingP dbObj, string WhereSql)
		{	string sql  = "";	dbObj.Validate();
			// Three cases: blank text falls back to the entity's ID; text containing "where" in
			// any letter case is kept; anything else is prefixed with "WHERE ". Example: "PctClay
			// > 10" becomes " WHERE PctClay > 10;".
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0){
				WhereSql =  "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if (!(WhereSql.ToLower().Contains("where")))
			{	WhereSql =  "WHERE " + WhereSql;			}
			WhereSql =  " " + WhereSql + ";";

			try
			{	sql  =  "UPDATE PConfig_LeachingP SET ";
				sql  +=  " InfiltrationPct=" + dbObj.InfiltrationPct.ToSQLiteRealString();
				sql  +=  ",Affinity=" + dbObj.Affinity.ToSQLiteRealString();
				sql  +=  ",PctClay=" + dbObj.PctClay.ToSQLiteRealString();
				sql  +=  WhereSql;
			} catch { throw; }
			return sql;
		}

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.LookupDAL.PConfig_LeachingP)obj);
		}
		/// <summary>
		/// Sets all three real columns and targets the single row whose ID matches the entity.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.LookupDAL.PConfig_LeachingP dbObj)
		{	string sql  = "";	dbObj.Validate();
			try {

				sql  =  "UPDATE PConfig_LeachingP SET ";
				sql  +=  " InfiltrationPct=" + dbObj.InfiltrationPct.ToSQLiteRealString();
				sql  +=  ",Affinity=" + dbObj.Affinity.ToSQLiteRealString();
				sql  +=  ",PctClay=" + dbObj.PctClay.ToSQLiteRealString();

				sql  +=  " WHERE (ID='" + dbObj.ID.ToString() + "');";

			} catch { throw; }
			return sql;
		}

		/// <summary>
		/// Deletes all rows, with no filter.
		/// </summary>
		public static string getSqlDeleteAll()
		{	string sql  =  "DELETE FROM PConfig_LeachingP"; return sql; }

		public static string getSqlDeleteByID(object obj)
		{	return getSqlDeleteByID((SnapPlus.LookupDAL.PConfig_LeachingP)obj);	}
		/// <summary>
		/// Builds a single-row delete keyed on the entity's ID. No other field is read.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.LookupDAL.PConfig_LeachingP dbObj)
		{	string sql  = "";
			try 
			{	sql  =  "DELETE FROM PConfig_LeachingP WHERE (ID='" + dbObj.ID.ToString() + "');"; 
			} catch { throw; }
			return sql;
		}
	}//..... end of PConfig_LeachingP Class

	//  ************************************************
}
