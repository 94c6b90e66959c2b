/*
 * Builds SQLite statement text for the NutBal_Config table from SnapPlus.LookupDAL.NutBal_Config
 * entities; nothing here runs a statement. The constructor packs the static builders into a getSql
 * value held in SqlItem, so generic data-access code can create, fill, update and clear the table
 * without knowing its columns. Insert and update builders call Validate on the entity before
 * building any text, and every value is concatenated directly into the statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.SQL;
using SnapPlus.LookupDAL;

namespace SnapPlus.LookupDAL.SQL
{
	//  ************************************************
	public class NutBal_Config
	{	public NutBal_Config()
		{	getSql s = default(getSql); s.CommandText = CommandText; s.Create = getSqlCreate; s.OrderBy = getSqlOrderBy; s.DeleteAll = getSqlDeleteAll; s.DeleteAllByID = getSqlDeleteByID;  s.Insert = getSqlInsert; s.UpdateWhere = getSqlUpdateWhere; s.UpdateByID = getSqlUpdateByID; SqlItem = s; }

		/// <summary>
		/// Filled once by the constructor. The public setter lets a caller replace the whole getSql
		/// value later.
		/// </summary>
		private getSql _sqlItem;
		public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }
		public static string CommandText  { get { return "SELECT * FROM NutBal_Config"; } }

		/// <summary>
		/// IF NOT EXISTS leaves an existing table and its rows untouched when this runs again.
		/// Making ID the primary key is what lets INSERT OR REPLACE overwrite the row with the same
		/// ID instead of adding a second one.
		/// </summary>
		public static string getSqlCreate()
		{	string sql =  "";	sql +=  "CREATE TABLE IF NOT EXISTS NutBal_Config (";
			sql += "ID Guid,";
			sql += "nCushion Real,";
			sql += "nStarter Real,";
			sql += "firstNFlagYear Integer,";
			sql += "firstFieldFlagYear Integer,";
			sql +=  "CONSTRAINT pk_ID 	PRIMARY KEY (ID))";sql +=  ";";
			return sql;
		}
		/// <summary>
		/// Returns an empty string, so this table supplies no ordering clause.
		/// </summary>
		public static string getSqlOrderBy()
		{	string sql =  "";
			return sql;
		}

		/// <summary>
		/// Dispatches on the exact runtime type, either a single entity or a List of them. Any
		/// other type, including a subclass, yields an empty string, and a null argument throws
		/// from GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{	string sql = "";
			Type type = obj.GetType();

			if (type.Equals(typeof(SnapPlus.LookupDAL.NutBal_Config)))
				sql = getSqlInsert((SnapPlus.LookupDAL.NutBal_Config)obj);
			else if (type.Equals(typeof(List<SnapPlus.LookupDAL.NutBal_Config>)))
				sql = getSqlInsert((List<SnapPlus.LookupDAL.NutBal_Config>)obj);

			return sql;
		}

		/// <summary>
		/// Concatenates one INSERT OR REPLACE statement per item, in list order. An empty list
		/// gives an empty string.
		/// </summary>
		public static string getSqlInsert(List<SnapPlus.LookupDAL.NutBal_Config> dbObjs)
		{	string sql = "";
			foreach (var item in dbObjs)
			{	sql += getSqlInsert(item, item.IsDirty); }
			return sql;
		}
		
		public static string getSqlInsert(SnapPlus.LookupDAL.NutBal_Config dbObj)
		{	string sql = "";	dbObj.Validate();
			try
			{	sql =  "INSERT OR REPLACE INTO NutBal_Config";
				sql +=  " (ID,nCushion,nStarter,firstNFlagYear,firstFieldFlagYear)";
				sql +=  " VALUES (";
					sql +=  " '" + dbObj.ID.ToString() + "'";
					
					// Real columns are written unquoted through ToSQLiteRealString. The two
					// integer columns below are plain ToString text, so an int 3 becomes ",3".
					sql +=  "," + dbObj.nCushion.ToSQLiteRealString();
					
					sql +=  "," + dbObj.nStarter.ToSQLiteRealString();
					sql +=  "," + dbObj.firstNFlagYear.ToString();
					sql +=  "," + dbObj.firstFieldFlagYear.ToString();
				sql +=  ");";
			} catch { throw; }
			return sql;
		}
		public static string getSqlInsert(SnapPlus.LookupDAL.NutBal_Config dbObj, bool IsDirty)
		{	string sql = "";	dbObj.Validate();
			try
			{	sql =  "INSERT OR REPLACE INTO NutBal_Config";
				sql +=  " (ID,nCushion,nStarter,firstNFlagYear,firstFieldFlagYear)";
				sql +=  " VALUES (";
					sql +=  " '" + dbObj.ID.ToString() + "'";
					
					sql +=  "," + dbObj.nCushion.ToSQLiteRealString();
					
					sql +=  "," + dbObj.nStarter.ToSQLiteRealString();
					sql +=  "," + dbObj.firstNFlagYear.ToString();
					sql +=  "," + dbObj.firstFieldFlagYear.ToString();
				sql +=  ");";
			} catch { throw; }
			return sql;
		}

		/// <summary>
		/// The cast is unchecked, so any other type throws InvalidCastException.
		/// </summary>
		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.LookupDAL.NutBal_Config)obj, WhereSql);
		}
		public static string getSqlUpdateWhere(SnapPlus.LookupDAL.NutBal_Config dbObj, string WhereSql)
		{	string sql  = "";	dbObj.Validate();
			// Blank text falls back to matching this entity's ID. Text containing "where" in any
			// letter case is used as it stands, and anything else gets "WHERE " prefixed. Example:
			// "nStarter > 0" becomes " WHERE nStarter > 0;" after the SET list.
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0){
				WhereSql =  "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if (!(WhereSql.ToLower().Contains("where")))
			{	WhereSql =  "WHERE " + WhereSql;			}
			WhereSql =  " " + WhereSql + ";";

			try
			{	sql  =  "UPDATE NutBal_Config SET ";
				sql  +=  " nCushion=" + dbObj.nCushion.ToSQLiteRealString();
				sql  +=  ",nStarter=" + dbObj.nStarter.ToSQLiteRealString();
				sql  +=  ",firstNFlagYear=" + dbObj.firstNFlagYear.ToString();
				sql  +=  ",firstFieldFlagYear=" + dbObj.firstFieldFlagYear.ToString();
				sql  +=  WhereSql;
			} catch { throw; }
			return sql;
		}

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.LookupDAL.NutBal_Config)obj);
		}
		/// <summary>
		/// Uses the same SET list as getSqlUpdateWhere but always filters on the entity's ID. ID
		/// itself is never rewritten.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.LookupDAL.NutBal_Config dbObj)
		{	string sql  = "";	dbObj.Validate();
			try {

				sql  =  "UPDATE NutBal_Config SET ";
				sql  +=  " nCushion=" + dbObj.nCushion.ToSQLiteRealString();
				sql  +=  ",nStarter=" + dbObj.nStarter.ToSQLiteRealString();
				sql  +=  ",firstNFlagYear=" + dbObj.firstNFlagYear.ToString();
				sql  +=  ",firstFieldFlagYear=" + dbObj.firstFieldFlagYear.ToString();

				sql  +=  " WHERE (ID='" + dbObj.ID.ToString() + "');";

			} catch { throw; }
			return sql;
		}

		public static string getSqlDeleteAll()
		{	string sql  =  "DELETE FROM NutBal_Config"; return sql; }

		public static string getSqlDeleteByID(object obj)
		{	return getSqlDeleteByID((SnapPlus.LookupDAL.NutBal_Config)obj);	}
		/// <summary>
		/// Unlike insert and update, this skips Validate; only ID is read.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.LookupDAL.NutBal_Config dbObj)
		{	string sql  = "";
			try 
			{	sql  =  "DELETE FROM NutBal_Config WHERE (ID='" + dbObj.ID.ToString() + "');"; 
			} catch { throw; }
			return sql;
		}
	}//..... end of NutBal_Config Class

	//  ************************************************
}
