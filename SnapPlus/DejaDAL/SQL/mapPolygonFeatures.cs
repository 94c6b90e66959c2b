/*
 * Emits SQLite statements for the mapPolygonFeatures table, whose rows are keyed by ID. The
 * constructor packs the static builders into a getSql value so that generic callers can create,
 * list, insert, update and delete through delegates. Both insert forms and both update forms write
 * all eighteen columns in a fixed order: four booleans as 1 or 0, five integers and one real as
 * unquoted numbers, and the text columns quoted with single quotes doubled. Every builder except
 * the delete and delete-all ones runs the row's Validate before reading its fields.
 */
using DejaVu.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL {
	public class mapPolygonFeatures {
		private getSql _sqlItem;

		/// <summary>
		/// SqlItem is rebuilt by every constructor call, but each delegate points to the same
		/// static method.
		/// </summary>
		public mapPolygonFeatures() {
			getSql item = default(getSql);
			item.CommandText = CommandText;
			item.Create = new Func<string>(getSqlCreate);
			item.OrderBy = new Func<string>(getSqlOrderBy);
			item.DeleteAll = new Func<string>(getSqlDeleteAll);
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
			get { return "SELECT * FROM mapPolygonFeatures"; }
		}

		public static string getSqlCreate() {
			// The table is created only when it is absent, so an existing table keeps its columns
			// even if this list changes. Every column but the two IDs has a NOT NULL default, yet
			// the inserts below always supply every column, so those defaults do not take effect
			// through them.
			return "CREATE TABLE IF NOT EXISTS mapPolygonFeatures ("
				+ "ID\t\t\t\t\tGuid,"
				+ "SnapMapFarmID\t\tText,"
				+ "SnapMapFeatureID\tText,"
				+ "IsActive       \t\tBoolean \tNot Null Default '1',"
				+ "DrainsToNavigableWaters   \t\tBoolean  Not Null Default '0',"
				+ "HasChanged     \t\tBoolean \tNot Null Default '1',"
				+ "AutoBuffer     \t\tBoolean \tNot Null Default '0',"
				+ "BufferFeet\t\t\tInteger\t\tNot Null Default '-1',"
				+ "FeatureClass\t\tText\t\tNot Null Default '',"
				+ "FeatureCode\t\t\tInteger\t\tNot Null Default '0',"
				+ "FeatureType\t\t\tText\t\tNot Null Default '',"
				+ "FeatureCategory\t\tInteger\t\tNot Null Default '0',"
				+ "FeatureValue\t\tReal\t\tNot Null Default '0',"
				+ "seasonCode  \t\tInteger\t\tNot Null Default '1',"
				+ "SnapConstant\t\tInteger\t\tNot Null Default '0',"
				+ "Name\t\t\t\tText\t\tNot Null Default '',"
				+ "Notes\t\t\t\tText\t\tNot Null Default '',"
				+ "GeoFeature\t\t\tText\t\tNot Null Default '',"
				+ "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID))"
				+ ";";
		}

		public static string getSqlOrderBy() {
			return "";
		}

		public static string getSqlInsert(object obj) {
			string sql = "";
			Type objType = obj.GetType();
			// Exact type equality is used, so a derived row type, or a list of a derived type,
			// returns an empty string.
			if (objType.Equals(typeof(SnapPlus.DejaDAL.mapPolygonFeatures))) {
				sql = getSqlInsert((SnapPlus.DejaDAL.mapPolygonFeatures)obj);
			} else if (objType.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.mapPolygonFeatures>))) {
				sql = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.mapPolygonFeatures>)obj);
			}
			return sql;
		}

		public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.mapPolygonFeatures> dbObjs) {
			// The threshold is 200 rows: a count of 200 starts at 200 chars, and 201 starts at
			// 2048. Either way the builder grows as rows are appended.
			int capacity = dbObjs.Count > 200 ? 2048 : 200;
			StringBuilder sb = new StringBuilder("", capacity);
			foreach (SnapPlus.DejaDAL.mapPolygonFeatures dbObj in dbObjs) {
				// Clean rows add nothing, so a fully clean list yields an empty string that the
				// caller may need to treat as nothing to run.
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}

		public static string getSqlInsert(SnapPlus.DejaDAL.mapPolygonFeatures dbObj) {
			dbObj.Validate();
			// OR REPLACE makes an insert with an existing ID replace that row instead of failing
			// on the primary key.
			string sql = "INSERT OR REPLACE INTO mapPolygonFeatures";
			// The eighteen names must stay in the same order as the values appended below. Adding
			// a column means touching this list, the dirty-only overload, both updates and
			// getSqlCreate.
			sql += " (ID,SnapMapFarmID,SnapMapFeatureID,IsActive,DrainsToNavigableWaters,HasChanged,AutoBuffer,BufferFeet,FeatureClass,FeatureCode,FeatureType,FeatureCategory,FeatureValue,seasonCode,SnapConstant,Name,Notes,GeoFeature)";
			sql += " VALUES (";
			sql += " '" + dbObj.ID.ToString() + "'";
			sql += ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
			sql += ",'" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
			// IsActive, DrainsToNavigableWaters, HasChanged and AutoBuffer are booleans written as
			// 1 for true and 0 for false through Convert.ToInt32.
			sql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
			sql += "," + Convert.ToInt32(dbObj.DrainsToNavigableWaters).ToString();
			sql += "," + Convert.ToInt32(dbObj.HasChanged).ToString();
			sql += "," + Convert.ToInt32(dbObj.AutoBuffer).ToString();
			// BufferFeet, FeatureCode, FeatureCategory, seasonCode and SnapConstant are written as
			// bare integer text.
			sql += "," + dbObj.BufferFeet.ToString();
			sql += ",'" + dbObj.FeatureClass.Replace("'", "''") + "'";
			sql += "," + dbObj.FeatureCode.ToString();
			sql += ",'" + dbObj.FeatureType.Replace("'", "''") + "'";
			sql += "," + dbObj.FeatureCategory.ToString();
			// FeatureValue is the only real column, and it is formatted by SQLiteRealString rather
			// than ToString.
			sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FeatureValue);
			sql += "," + dbObj.seasonCode.ToString();
			sql += "," + dbObj.SnapConstant.ToString();
			sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
			sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
			sql += ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
			sql += ");";
			return sql;
		}

		public static string getSqlInsert(SnapPlus.DejaDAL.mapPolygonFeatures dbObj, bool IsDirty) {
			dbObj.Validate();
			// The IsDirty parameter is not consulted; the row's own flag decides, and Validate has
			// already run on it.
			if (!dbObj.IsDirty) {
				return "";
			}
			string sql = "INSERT OR REPLACE INTO mapPolygonFeatures";
			sql += " (ID,SnapMapFarmID,SnapMapFeatureID,IsActive,DrainsToNavigableWaters,HasChanged,AutoBuffer,BufferFeet,FeatureClass,FeatureCode,FeatureType,FeatureCategory,FeatureValue,seasonCode,SnapConstant,Name,Notes,GeoFeature)";
			sql += " VALUES (";
			sql += " '" + dbObj.ID.ToString() + "'";
			sql += ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
			sql += ",'" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
			sql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
			sql += "," + Convert.ToInt32(dbObj.DrainsToNavigableWaters).ToString();
			sql += "," + Convert.ToInt32(dbObj.HasChanged).ToString();
			sql += "," + Convert.ToInt32(dbObj.AutoBuffer).ToString();
			sql += "," + dbObj.BufferFeet.ToString();
			sql += ",'" + dbObj.FeatureClass.Replace("'", "''") + "'";
			sql += "," + dbObj.FeatureCode.ToString();
			sql += ",'" + dbObj.FeatureType.Replace("'", "''") + "'";
			sql += "," + dbObj.FeatureCategory.ToString();
			sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FeatureValue);
			sql += "," + dbObj.seasonCode.ToString();
			sql += "," + dbObj.SnapConstant.ToString();
			sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
			sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
			sql += ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
			sql += ");";
			return sql;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql) {
			return getSqlUpdateWhere((SnapPlus.DejaDAL.mapPolygonFeatures)obj, WhereSql);
		}

		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.mapPolygonFeatures dbObj, string WhereSql) {
			dbObj.Validate();
			// Whitespace-only conditions become empty after Trim and fall back to matching this
			// row's ID.
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0) {
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			} else if (!WhereSql.ToLower().Contains("where")) {
				WhereSql = "WHERE " + WhereSql;
			}
			WhereSql = " " + WhereSql + ";";

			// The SET list repeats the insert's columns, minus ID, in the same order.
			string sql = "UPDATE mapPolygonFeatures SET ";
			sql += " SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
			sql += ",SnapMapFeatureID='" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
			sql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
			sql += ",DrainsToNavigableWaters=" + Convert.ToInt32(dbObj.DrainsToNavigableWaters).ToString();
			sql += ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
			sql += ",AutoBuffer=" + Convert.ToInt32(dbObj.AutoBuffer).ToString();
			sql += ",BufferFeet=" + dbObj.BufferFeet.ToString();
			sql += ",FeatureClass='" + dbObj.FeatureClass.Replace("'", "''") + "'";
			sql += ",FeatureCode=" + dbObj.FeatureCode.ToString();
			sql += ",FeatureType='" + dbObj.FeatureType.Replace("'", "''") + "'";
			sql += ",FeatureCategory=" + dbObj.FeatureCategory.ToString();
			// The real value uses the same formatter as in the inserts, so updates and inserts
			// store it identically.
			sql += ",FeatureValue=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FeatureValue);
			sql += ",seasonCode=" + dbObj.seasonCode.ToString();
			sql += ",SnapConstant=" + dbObj.SnapConstant.ToString();
			sql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
			sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
			sql += ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
			// WhereSql already starts with a space and ends with ';' from the steps above.
			sql += WhereSql;
			return sql;
		}

		public static string getSqlUpdateByID(object obj) {
			return getSqlUpdateByID((SnapPlus.DejaDAL.mapPolygonFeatures)obj);
		}

		public static string getSqlUpdateByID(SnapPlus.DejaDAL.mapPolygonFeatures dbObj) {
			dbObj.Validate();
			string sql = "UPDATE mapPolygonFeatures SET ";
			sql += " SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
			sql += ",SnapMapFeatureID='" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
			sql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
			sql += ",DrainsToNavigableWaters=" + Convert.ToInt32(dbObj.DrainsToNavigableWaters).ToString();
			sql += ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
			sql += ",AutoBuffer=" + Convert.ToInt32(dbObj.AutoBuffer).ToString();
			sql += ",BufferFeet=" + dbObj.BufferFeet.ToString();
			sql += ",FeatureClass='" + dbObj.FeatureClass.Replace("'", "''") + "'";
			sql += ",FeatureCode=" + dbObj.FeatureCode.ToString();
			sql += ",FeatureType='" + dbObj.FeatureType.Replace("'", "''") + "'";
			sql += ",FeatureCategory=" + dbObj.FeatureCategory.ToString();
			sql += ",FeatureValue=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FeatureValue);
			sql += ",seasonCode=" + dbObj.seasonCode.ToString();
			sql += ",SnapConstant=" + dbObj.SnapConstant.ToString();
			sql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
			sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
			sql += ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
			// ID is the primary key here, so this updates at most one row.
			sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			return sql;
		}

		public static string getSqlDeleteAll() {
			// Has no condition: all polygon feature rows are removed.
			return "DELETE FROM mapPolygonFeatures";
		}

		public static string getSqlDeleteByID(object obj) {
			// A non-mapPolygonFeatures argument throws InvalidCastException at the cast.
			return getSqlDeleteByID((SnapPlus.DejaDAL.mapPolygonFeatures)obj);
		}

		public static string getSqlDeleteByID(SnapPlus.DejaDAL.mapPolygonFeatures dbObj) {
			// Reads only ID and skips Validate, so a row that would fail validation can still be
			// deleted.
			return "DELETE FROM mapPolygonFeatures WHERE (ID='" + dbObj.ID.ToString() + "');";
		}
	}
}
