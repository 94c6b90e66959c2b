/*
 * Builds SQLite command text for the CFactorLookup table as plain strings; nothing here opens a
 * connection or runs a statement. The constructor binds the static builders into a getSql value
 * held in SqlItem, so callers can reach them through delegates without knowing the row type.
 * Insert and update text is built by concatenating each column's value, with text quoted and its
 * single quotes doubled, after the row's Validate has run.
 */
using DejaVu.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using SnapPlus.SQL;


namespace SnapPlus.DejaDAL.SQL {
	public class CFactorLookup {
		private getSql _sqlItem;

		/// <summary>
		/// item starts as default(getSql), and each member is set before the whole value is stored
		/// in SqlItem. CommandText is read once as a string; the other members are delegates to the
		/// static methods below.
		/// </summary>
		public CFactorLookup() {
			getSql item = default(getSql);
			item.CommandText = CommandText;
			item.Create = new Func<string>(getSqlCreate);
			item.OrderBy = new Func<string>(getSqlOrderBy);
			item.DeleteAll = new Func<string>(getSqlDeleteAll);
			// DeleteAllByID is bound to the per-row delete, which removes only the rows whose ID
			// matches the object passed in.
			item.DeleteAllByID = new Func<object, string>(getSqlDeleteByID);
			item.Insert = new Func<object, string>(getSqlInsert);
			item.UpdateWhere = new Func<object, string, string>(getSqlUpdateWhere);
			item.UpdateByID = new Func<object, string>(getSqlUpdateByID);
			SqlItem = item;
		}

		public getSql SqlItem {
			get { return _sqlItem; }
			set { _sqlItem = value; }
		}

		public static string CommandText {
			get { return "SELECT * FROM CFactorLookup"; }
		}

		public static string getSqlCreate() {
			// IF NOT EXISTS leaves an existing table untouched, so running this again changes
			// nothing. The primary key is the six text columns, not ID. The tabs are only
			// whitespace in the SQL.
			return "CREATE TABLE IF NOT EXISTS CFactorLookup ("
				+ "ID\t\t\t\t\tGuid,"
				+ "Crops\t\t\t\tText,"
				+ "YieldGoal\t\t\tText,"
				+ "Tillage\t\t\t\tText,"
				+ "Manure\t\t\t\tText,"
				+ "Slurry\t\t\t\tText,"
				+ "Bedding\t\t\t\tText,"
				+ "CFactor\t\t\tReal\t\tNot Null Default '-9999',"
				+ "CONSTRAINT pk_ID \tPRIMARY KEY (Crops,YieldGoal,Tillage,Manure,Slurry,Bedding))"
				+ ";";
		}

		/// <summary>
		/// Returns no ordering clause for this table.
		/// </summary>
		public static string getSqlOrderBy() {
			return "";
		}

		public static string getSqlInsert(object obj) {
			string sql = "";
			// The dispatch compares exact runtime types, so a subclass of either type, or any
			// other type, yields an empty string. A null obj throws at GetType.
			Type objType = obj.GetType();
			if (objType.Equals(typeof(SnapPlus.DejaDAL.CFactorLookup))) {
				sql = getSqlInsert((SnapPlus.DejaDAL.CFactorLookup)obj);
			} else if (objType.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.CFactorLookup>))) {
				sql = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.CFactorLookup>)obj);
			}
			return sql;
		}

		public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.CFactorLookup> dbObjs) {
			// This is only the starting buffer size: 150 rows start at 200 chars, 201 rows start
			// at 2048, and the builder grows as needed.
			int capacity = dbObjs.Count > 200 ? 2048 : 200;
			StringBuilder sb = new StringBuilder("", capacity);
			foreach (SnapPlus.DejaDAL.CFactorLookup dbObj in dbObjs) {
				// Statements are joined with no separator, and each already ends in ';'. Rows that
				// are not dirty add an empty string, so a list of clean rows gives ''.
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}

		public static string getSqlInsert(SnapPlus.DejaDAL.CFactorLookup dbObj) {
			dbObj.Validate();
			// INSERT OR REPLACE replaces a row that clashes on the composite key, so the same
			// Crops through Bedding values overwrite the stored row, ID included.
			string sql = "INSERT OR REPLACE INTO CFactorLookup";
			sql += " (ID,Crops,YieldGoal,Tillage,Manure,Slurry,Bedding,CFactor)";
			sql += " VALUES (";
			sql += " '" + dbObj.ID.ToString() + "'";
			// Doubling quotes keeps the text inside its SQL literal; a value of a'b is written as
			// 'a''b'.
			sql += ",'" + dbObj.Crops.Replace("'", "''") + "'";
			sql += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
			sql += ",'" + dbObj.Tillage.Replace("'", "''") + "'";
			sql += ",'" + dbObj.Manure.Replace("'", "''") + "'";
			sql += ",'" + dbObj.Slurry.Replace("'", "''") + "'";
			sql += ",'" + dbObj.Bedding.Replace("'", "''") + "'";
			sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);
			sql += ");";
			return sql;
		}

		public static string getSqlInsert(SnapPlus.DejaDAL.CFactorLookup dbObj, bool IsDirty) {
			dbObj.Validate();
			// The check reads dbObj.IsDirty, not the IsDirty argument. Validate still runs on
			// clean rows before the empty result is returned.
			if (!dbObj.IsDirty) {
				return "";
			}
			string sql = "INSERT OR REPLACE INTO CFactorLookup";
			sql += " (ID,Crops,YieldGoal,Tillage,Manure,Slurry,Bedding,CFactor)";
			sql += " VALUES (";
			sql += " '" + dbObj.ID.ToString() + "'";
			sql += ",'" + dbObj.Crops.Replace("'", "''") + "'";
			sql += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
			sql += ",'" + dbObj.Tillage.Replace("'", "''") + "'";
			sql += ",'" + dbObj.Manure.Replace("'", "''") + "'";
			sql += ",'" + dbObj.Slurry.Replace("'", "''") + "'";
			sql += ",'" + dbObj.Bedding.Replace("'", "''") + "'";
			sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);
			sql += ");";
			return sql;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql) {
			return getSqlUpdateWhere((SnapPlus.DejaDAL.CFactorLookup)obj, WhereSql);
		}

		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.CFactorLookup dbObj, string WhereSql) {
			dbObj.Validate();
			// A null WhereSql throws here. Empty text falls back to this row's ID. Text without
			// the substring "where" in any case gets a prefix, so "Tillage='x'" becomes " WHERE
			// Tillage='x';". The caller's clause is inserted verbatim.
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0) {
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			} else if (!WhereSql.ToLower().Contains("where")) {
				WhereSql = "WHERE " + WhereSql;
			}
			WhereSql = " " + WhereSql + ";";

			// Every column except ID is rewritten from the object.
			string sql = "UPDATE CFactorLookup SET ";
			sql += " Crops='" + dbObj.Crops.Replace("'", "''") + "'";
			sql += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
			sql += ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
			sql += ",Manure='" + dbObj.Manure.Replace("'", "''") + "'";
			sql += ",Slurry='" + dbObj.Slurry.Replace("'", "''") + "'";
			sql += ",Bedding='" + dbObj.Bedding.Replace("'", "''") + "'";
			sql += ",CFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);
			sql += WhereSql;
			return sql;
		}

		public static string getSqlUpdateByID(object obj) {
			return getSqlUpdateByID((SnapPlus.DejaDAL.CFactorLookup)obj);
		}

		public static string getSqlUpdateByID(SnapPlus.DejaDAL.CFactorLookup dbObj) {
			dbObj.Validate();
			string sql = "UPDATE CFactorLookup SET ";
			sql += " Crops='" + dbObj.Crops.Replace("'", "''") + "'";
			sql += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
			sql += ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
			sql += ",Manure='" + dbObj.Manure.Replace("'", "''") + "'";
			sql += ",Slurry='" + dbObj.Slurry.Replace("'", "''") + "'";
			sql += ",Bedding='" + dbObj.Bedding.Replace("'", "''") + "'";
			sql += ",CFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);
			// Nothing in the schema above makes ID unique, so this can match more than one row.
			sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			return sql;
		}

		/// <summary>
		/// With no WHERE clause, every row is removed.
		/// </summary>
		public static string getSqlDeleteAll() {
			return "DELETE FROM CFactorLookup";
		}

		public static string getSqlDeleteByID(object obj) {
			// An argument of any other type throws InvalidCastException at the cast.
			return getSqlDeleteByID((SnapPlus.DejaDAL.CFactorLookup)obj);
		}

		/// <summary>
		/// Unlike the other builders, this one does not call Validate.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.CFactorLookup dbObj) {
			return "DELETE FROM CFactorLookup WHERE (ID='" + dbObj.ID.ToString() + "');";
		}
	}
}
