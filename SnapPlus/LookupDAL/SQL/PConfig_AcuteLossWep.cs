/*
 * Produces SQLite statement text for the PConfig_AcuteLossWep table, where each row holds three
 * text columns and one real column keyed by a Guid ID. A getSql value assembled in the constructor
 * exposes the static builders through SqlItem for generic callers. Text values are quoted with
 * embedded single quotes doubled, while Value is written unquoted through ToSQLiteRealString.
 * Insert and update builders run Validate on the entity before any text is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.SQL;
using SnapPlus.LookupDAL;

namespace SnapPlus.LookupDAL.SQL
{
	//  ************************************************
	public class PConfig_AcuteLossWep
	{	public PConfig_AcuteLossWep()
		{	getSql s = default(getSql); s.CommandText = CommandText; s.Create = getSqlCreate; s.OrderBy = getSqlOrderBy; s.DeleteAll = getSqlDeleteAll; s.DeleteAllByID = getSqlDeleteByID;  s.Insert = getSqlInsert; s.UpdateWhere = getSqlUpdateWhere; s.UpdateByID = getSqlUpdateByID; SqlItem = s; }

		/// <summary>
		/// Set by the constructor to delegates over this class's static builders.
		/// </summary>
		private getSql _sqlItem;
		public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }
		public static string CommandText  { get { return "SELECT * FROM PConfig_AcuteLossWep"; } }

		/// <summary>
		/// Season, Source and Pct are stored as Text and Value as Real. ID is the primary key,
		/// which INSERT OR REPLACE relies on to overwrite an existing row.
		/// </summary>
		public static string getSqlCreate()
		{	string sql =  "";	sql +=  "CREATE TABLE IF NOT EXISTS PConfig_AcuteLossWep (";
			sql += "ID Guid,";
			sql += "Season Text,";
			sql += "Source Text,";
			sql += "Pct Text,";
			sql += "Value Real,";
			sql +=  "CONSTRAINT pk_ID 	PRIMARY KEY (ID))";sql +=  ";";
			return sql;
		}
		public static string getSqlOrderBy()
		{	string sql =  "";
			return sql;
		}

		/// <summary>
		/// Only an exact PConfig_AcuteLossWep or List&lt;PConfig_AcuteLossWep&gt; produces text.
		/// Every other runtime type returns an empty string.
		/// </summary>
		public static string getSqlInsert(object obj)
		{	string sql = "";
			Type type = obj.GetType();

			if (type.Equals(typeof(SnapPlus.LookupDAL.PConfig_AcuteLossWep)))
				sql = getSqlInsert((SnapPlus.LookupDAL.PConfig_AcuteLossWep)obj);
			else if (type.Equals(typeof(List<SnapPlus.LookupDAL.PConfig_AcuteLossWep>)))
				sql = getSqlInsert((List<SnapPlus.LookupDAL.PConfig_AcuteLossWep>)obj);

			return sql;
		}

		/// <summary>
		/// Each element adds its own statement, so ten entities give ten INSERT OR REPLACE
		/// statements in one string.
		/// </summary>
		public static string getSqlInsert(List<SnapPlus.LookupDAL.PConfig_AcuteLossWep> dbObjs)
		{	string sql = "";
			foreach (var item in dbObjs)
			{	sql += getSqlInsert(item, item.IsDirty); }
			return sql;
		}
		
		public static string getSqlInsert(SnapPlus.LookupDAL.PConfig_AcuteLossWep dbObj)
		{	string sql = "";	dbObj.Validate();
			try
			{	sql =  "INSERT OR REPLACE INTO PConfig_AcuteLossWep";
				sql +=  " (ID,Season,Source,Pct,Value)";
				sql +=  " VALUES (";
					sql +=  " '" + dbObj.ID.ToString() + "'";
					
					// Doubling single quotes keeps an apostrophe inside the literal: a'b is
					// written as 'a''b'. A null Season, Source or Pct throws
					// NullReferenceException from Replace.
					sql +=  ",'" + dbObj.Season.Replace("'", "''") + "'";
					
					sql +=  ",'" + dbObj.Source.Replace("'", "''") + "'";
					
					sql +=  ",'" + dbObj.Pct.Replace("'", "''") + "'";
					
					// The only unquoted value, since Value is a Real column.
					sql +=  "," + dbObj.Value.ToSQLiteRealString();
				sql +=  ");";
			} catch { throw; }
			return sql;
		}
		public static string getSqlInsert(SnapPlus.LookupDAL.PConfig_AcuteLossWep dbObj, bool IsDirty)
		{	string sql = "";	dbObj.Validate();
			try
			{	sql =  "INSERT OR REPLACE INTO PConfig_AcuteLossWep";
				sql +=  " (ID,Season,Source,Pct,Value)";
				sql +=  " VALUES (";
					sql +=  " '" + dbObj.ID.ToString() + "'";
					
					sql +=  ",'" + dbObj.Season.Replace("'", "''") + "'";
					
					sql +=  ",'" + dbObj.Source.Replace("'", "''") + "'";
					
					sql +=  ",'" + dbObj.Pct.Replace("'", "''") + "'";
					
					sql +=  "," + dbObj.Value.ToSQLiteRealString();
				sql +=  ");";
			} catch { throw; }
			return sql;
		}

		/// <summary>
		/// Casts straight to the entity type, so a list or another type throws
		/// InvalidCastException.
		/// </summary>
		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.LookupDAL.PConfig_AcuteLossWep)obj, WhereSql);
		}
		public static string getSqlUpdateWhere(SnapPlus.LookupDAL.PConfig_AcuteLossWep dbObj, string WhereSql)
		{	string sql  = "";	dbObj.Validate();
			// Trimming first means whitespace-only text counts as blank and falls back to the ID
			// filter. Non-blank text without "where" in any case gets the keyword prefixed:
			// "Season='x'" becomes " WHERE Season='x';".
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0){
				WhereSql =  "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if (!(WhereSql.ToLower().Contains("where")))
			{	WhereSql =  "WHERE " + WhereSql;			}
			WhereSql =  " " + WhereSql + ";";

			try
			{	sql  =  "UPDATE PConfig_AcuteLossWep SET ";
				// Rewrites all four non-key columns every time, so an update always replaces the
				// whole row's data, never just the changed fields.
				sql  +=  " Season='" + dbObj.Season.Replace("'", "''") + "'";
				sql  +=  ",Source='" + dbObj.Source.Replace("'", "''") + "'";
				sql  +=  ",Pct='" + dbObj.Pct.Replace("'", "''") + "'";
				sql  +=  ",Value=" + dbObj.Value.ToSQLiteRealString();
				sql  +=  WhereSql;
			} catch { throw; }
			return sql;
		}

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.LookupDAL.PConfig_AcuteLossWep)obj);
		}
		/// <summary>
		/// Filters on the entity's own ID. If no row has that ID, the statement changes nothing.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.LookupDAL.PConfig_AcuteLossWep dbObj)
		{	string sql  = "";	dbObj.Validate();
			try {

				sql  =  "UPDATE PConfig_AcuteLossWep SET ";
				sql  +=  " Season='" + dbObj.Season.Replace("'", "''") + "'";
				sql  +=  ",Source='" + dbObj.Source.Replace("'", "''") + "'";
				sql  +=  ",Pct='" + dbObj.Pct.Replace("'", "''") + "'";
				sql  +=  ",Value=" + dbObj.Value.ToSQLiteRealString();

				sql  +=  " WHERE (ID='" + dbObj.ID.ToString() + "');";

			} catch { throw; }
			return sql;
		}

		/// <summary>
		/// Removes every row but keeps the table and its schema.
		/// </summary>
		public static string getSqlDeleteAll()
		{	string sql  =  "DELETE FROM PConfig_AcuteLossWep"; return sql; }

		public static string getSqlDeleteByID(object obj)
		{	return getSqlDeleteByID((SnapPlus.LookupDAL.PConfig_AcuteLossWep)obj);	}
		/// <summary>
		/// Only ID is read here; Validate is not called.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.LookupDAL.PConfig_AcuteLossWep dbObj)
		{	string sql  = "";
			try 
			{	sql  =  "DELETE FROM PConfig_AcuteLossWep WHERE (ID='" + dbObj.ID.ToString() + "');"; 
			} catch { throw; }
			return sql;
		}
	}//..... end of PConfig_AcuteLossWep Class

	//  ************************************************
}
