/*
 * Generates SQLite statement text for the R2Config table, where each row is just a Guid ID and a
 * ProfileName text. The constructor stores the static builders in a getSql value on SqlItem for
 * generic callers. ProfileName is quoted with embedded single quotes doubled, and insert and
 * update builders run Validate first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.SQL;
using SnapPlus.LookupDAL;

namespace SnapPlus.LookupDAL.SQL
{
	//  ************************************************
	public class R2Config
	{	public R2Config()
		{	getSql s = default(getSql); s.CommandText = CommandText; s.Create = getSqlCreate; s.OrderBy = getSqlOrderBy; s.DeleteAll = getSqlDeleteAll; s.DeleteAllByID = getSqlDeleteByID;  s.Insert = getSqlInsert; s.UpdateWhere = getSqlUpdateWhere; s.UpdateByID = getSqlUpdateByID; SqlItem = s; }

		/// <summary>
		/// Assigned by the constructor from this class's static members.
		/// </summary>
		private getSql _sqlItem;
		public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }
		public static string CommandText  { get { return "SELECT * FROM R2Config"; } }

		/// <summary>
		/// A two-column table. ID is the primary key, so INSERT OR REPLACE keeps one row per ID.
		/// </summary>
		public static string getSqlCreate()
		{	string sql =  "";	sql +=  "CREATE TABLE IF NOT EXISTS R2Config (";
			sql += "ID Guid,";
			sql += "ProfileName Text,";
			sql +=  "CONSTRAINT pk_ID 	PRIMARY KEY (ID))";sql +=  ";";
			return sql;
		}
		public static string getSqlOrderBy()
		{	string sql =  "";
			return sql;
		}

		/// <summary>
		/// Accepts only an exact R2Config or List&lt;R2Config&gt;. Any other runtime type yields an
		/// empty string.
		/// </summary>
		public static string getSqlInsert(object obj)
		{	string sql = "";
			Type type = obj.GetType();

			if (type.Equals(typeof(SnapPlus.LookupDAL.R2Config)))
				sql = getSqlInsert((SnapPlus.LookupDAL.R2Config)obj);
			else if (type.Equals(typeof(List<SnapPlus.LookupDAL.R2Config>)))
				sql = getSqlInsert((List<SnapPlus.LookupDAL.R2Config>)obj);

			return sql;
		}

		/// <summary>
		/// Appends one INSERT OR REPLACE per item. An empty list returns an empty string.
		/// </summary>
		public static string getSqlInsert(List<SnapPlus.LookupDAL.R2Config> dbObjs)
		{	string sql = "";
			foreach (var item in dbObjs)
			{	sql += getSqlInsert(item, item.IsDirty); }
			return sql;
		}
		
		public static string getSqlInsert(SnapPlus.LookupDAL.R2Config dbObj)
		{	string sql = "";	dbObj.Validate();
			try
			{	sql =  "INSERT OR REPLACE INTO R2Config";
				sql +=  " (ID,ProfileName)";
				sql +=  " VALUES (";
					sql +=  " '" + dbObj.ID.ToString() + "'";
					
					// A name such as a'b is stored as 'a''b' so the apostrophe stays inside the
					// literal. A null ProfileName throws from Replace.
					sql +=  ",'" + dbObj.ProfileName.Replace("'", "''") + "'";
				sql +=  ");";
			} catch { throw; }
			return sql;
		}
		public static string getSqlInsert(SnapPlus.LookupDAL.R2Config dbObj, bool IsDirty)
		{	string sql = "";	dbObj.Validate();
			try
			{	sql =  "INSERT OR REPLACE INTO R2Config";
				sql +=  " (ID,ProfileName)";
				sql +=  " VALUES (";
					sql +=  " '" + dbObj.ID.ToString() + "'";
					
					sql +=  ",'" + dbObj.ProfileName.Replace("'", "''") + "'";
				sql +=  ");";
			} catch { throw; }
			return sql;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.LookupDAL.R2Config)obj, WhereSql);
		}
		/// <summary>
		/// ProfileName is the only column the SET list touches; ID stays fixed.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.LookupDAL.R2Config dbObj, string WhereSql)
		{	string sql  = "";	dbObj.Validate();
			// Whitespace-only text is treated as blank and becomes the ID filter. Text without
			// "where" in any case gets the keyword prefixed: "ProfileName='x'" becomes " WHERE
			// ProfileName='x';".
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0){
				WhereSql =  "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if (!(WhereSql.ToLower().Contains("where")))
			{	WhereSql =  "WHERE " + WhereSql;			}
			WhereSql =  " " + WhereSql + ";";

			try
			{	sql  =  "UPDATE R2Config SET ";
				sql  +=  " ProfileName='" + dbObj.ProfileName.Replace("'", "''") + "'";
				sql  +=  WhereSql;
			} catch { throw; }
			return sql;
		}

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.LookupDAL.R2Config)obj);
		}
		/// <summary>
		/// Same SET list as the filtered update, aimed at the row with this entity's ID.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.LookupDAL.R2Config dbObj)
		{	string sql  = "";	dbObj.Validate();
			try {

				sql  =  "UPDATE R2Config SET ";
				sql  +=  " ProfileName='" + dbObj.ProfileName.Replace("'", "''") + "'";

				sql  +=  " WHERE (ID='" + dbObj.ID.ToString() + "');";

			} catch { throw; }
			return sql;
		}

		/// <summary>
		/// Empties the table without dropping it.
		/// </summary>
		public static string getSqlDeleteAll()
		{	string sql  =  "DELETE FROM R2Config"; return sql; }

		public static string getSqlDeleteByID(object obj)
		{	return getSqlDeleteByID((SnapPlus.LookupDAL.R2Config)obj);	}
		/// <summary>
		/// Needs only the ID; Validate is not called before the delete text is built.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.LookupDAL.R2Config dbObj)
		{	string sql  = "";
			try 
			{	sql  =  "DELETE FROM R2Config WHERE (ID='" + dbObj.ID.ToString() + "');"; 
			} catch { throw; }
			return sql;
		}
	}//..... end of R2Config Class

	//  ************************************************
}
