/*
 * Generates the SQLite statements for the mapAnnotations table, whose rows are keyed by ID alone.
 * A getSql value built in the constructor exposes the static builders as delegates. Inserts accept
 * one row or an UndoRedoList, and a list emits statements only for dirty rows. Updates either
 * target the row's ID or take a caller-supplied condition. Booleans are stored as 1 or 0, integers
 * as unquoted text, and text columns as quoted literals with single quotes doubled.
 */
using DejaVu.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL {
	public class mapAnnotations {
		private getSql _sqlItem;

		/// <summary>
		/// The delegates capture static methods, so every instance's SqlItem produces the same SQL;
		/// only the holder value differs.
		/// </summary>
		public mapAnnotations() {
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
			get { return "SELECT * FROM mapAnnotations"; }
		}

		public static string getSqlCreate() {
			// Because ID is the sole key here, a second insert with the same ID replaces the
			// earlier row. The defaults apply only when an insert omits a column, and the inserts
			// below always list all eleven columns.
			return "CREATE TABLE IF NOT EXISTS mapAnnotations ("
				+ "ID\t\t\t\t\tGuid,"
				+ "SnapMapFarmID\t\tText,"
				+ "snapmapfeatureid\tText,"
				+ "IsActive       \t\tBoolean \tNot Null Default '1',"
				+ "HasChanged     \t\tBoolean \tNot Null Default '1',"
				+ "rotation\t\t\tInteger\t\tNot Null Default '-1',"
				+ "fontsize\t\t\tInteger\t\tNot Null Default '-1',"
				+ "FeatureClass\t\tText\t\tNot Null Default '',"
				+ "annotext\t\t    Text\t\tNot Null Default '',"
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
			// Only these two exact types produce SQL; anything else returns an empty string rather
			// than throwing.
			if (objType.Equals(typeof(SnapPlus.DejaDAL.mapAnnotations))) {
				sql = getSqlInsert((SnapPlus.DejaDAL.mapAnnotations)obj);
			} else if (objType.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.mapAnnotations>))) {
				sql = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.mapAnnotations>)obj);
			}
			return sql;
		}

		public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.mapAnnotations> dbObjs) {
			// A list of more than 200 annotations starts with a 2048-char buffer, and a smaller
			// one starts with 200.
			int capacity = dbObjs.Count > 200 ? 2048 : 200;
			StringBuilder sb = new StringBuilder("", capacity);
			foreach (SnapPlus.DejaDAL.mapAnnotations dbObj in dbObjs) {
				// Each dirty row contributes a complete INSERT OR REPLACE ending in ';', so the
				// result can hold many statements back to back.
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}

		public static string getSqlInsert(SnapPlus.DejaDAL.mapAnnotations dbObj) {
			dbObj.Validate();
			// OR REPLACE turns this into an upsert by ID: an existing row with this ID is
			// replaced, and otherwise a new row is added.
			string sql = "INSERT OR REPLACE INTO mapAnnotations";
			// The column order here must match the order of the values appended below. A new
			// column needs changes here, in the dirty-only overload, in both updates and in
			// getSqlCreate.
			sql += " (ID,SnapMapFarmID,snapmapfeatureid,IsActive,HasChanged,rotation,fontsize,FeatureClass,annotext,Notes,GeoFeature)";
			sql += " VALUES (";
			sql += " '" + dbObj.ID.ToString() + "'";
			sql += ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
			sql += ",'" + dbObj.snapmapfeatureid.Replace("'", "''") + "'";
			// Convert.ToInt32 maps true to 1 and false to 0, matching the Boolean columns' 1 and 0
			// defaults.
			sql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
			sql += "," + Convert.ToInt32(dbObj.HasChanged).ToString();
			// rotation and fontsize go in unquoted as integer text.
			sql += "," + dbObj.rotation.ToString();
			sql += "," + dbObj.fontsize.ToString();
			sql += ",'" + dbObj.FeatureClass.Replace("'", "''") + "'";
			sql += ",'" + dbObj.annotext.Replace("'", "''") + "'";
			sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
			sql += ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
			sql += ");";
			return sql;
		}

		public static string getSqlInsert(SnapPlus.DejaDAL.mapAnnotations dbObj, bool IsDirty) {
			dbObj.Validate();
			// The parameter is ignored; dirtiness comes from the object itself, after Validate has
			// run.
			if (!dbObj.IsDirty) {
				return "";
			}
			string sql = "INSERT OR REPLACE INTO mapAnnotations";
			sql += " (ID,SnapMapFarmID,snapmapfeatureid,IsActive,HasChanged,rotation,fontsize,FeatureClass,annotext,Notes,GeoFeature)";
			sql += " VALUES (";
			sql += " '" + dbObj.ID.ToString() + "'";
			sql += ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
			sql += ",'" + dbObj.snapmapfeatureid.Replace("'", "''") + "'";
			sql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
			sql += "," + Convert.ToInt32(dbObj.HasChanged).ToString();
			sql += "," + dbObj.rotation.ToString();
			sql += "," + dbObj.fontsize.ToString();
			sql += ",'" + dbObj.FeatureClass.Replace("'", "''") + "'";
			sql += ",'" + dbObj.annotext.Replace("'", "''") + "'";
			sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
			sql += ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
			sql += ");";
			return sql;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql) {
			return getSqlUpdateWhere((SnapPlus.DejaDAL.mapAnnotations)obj, WhereSql);
		}

		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.mapAnnotations dbObj, string WhereSql) {
			dbObj.Validate();
			// Trim runs first so that whitespace-only input counts as empty and falls back to this
			// row's ID.
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0) {
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			} else if (!WhereSql.ToLower().Contains("where")) {
				WhereSql = "WHERE " + WhereSql;
			}
			WhereSql = " " + WhereSql + ";";

			// All ten non-key columns are written, so the update overwrites every field of the
			// matched rows with this object's values.
			string sql = "UPDATE mapAnnotations SET ";
			sql += " SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
			sql += ",snapmapfeatureid='" + dbObj.snapmapfeatureid.Replace("'", "''") + "'";
			sql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
			sql += ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
			sql += ",rotation=" + dbObj.rotation.ToString();
			sql += ",fontsize=" + dbObj.fontsize.ToString();
			sql += ",FeatureClass='" + dbObj.FeatureClass.Replace("'", "''") + "'";
			sql += ",annotext='" + dbObj.annotext.Replace("'", "''") + "'";
			sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
			sql += ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
			sql += WhereSql;
			return sql;
		}

		public static string getSqlUpdateByID(object obj) {
			return getSqlUpdateByID((SnapPlus.DejaDAL.mapAnnotations)obj);
		}

		public static string getSqlUpdateByID(SnapPlus.DejaDAL.mapAnnotations dbObj) {
			dbObj.Validate();
			string sql = "UPDATE mapAnnotations SET ";
			sql += " SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
			sql += ",snapmapfeatureid='" + dbObj.snapmapfeatureid.Replace("'", "''") + "'";
			sql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
			sql += ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
			sql += ",rotation=" + dbObj.rotation.ToString();
			sql += ",fontsize=" + dbObj.fontsize.ToString();
			sql += ",FeatureClass='" + dbObj.FeatureClass.Replace("'", "''") + "'";
			sql += ",annotext='" + dbObj.annotext.Replace("'", "''") + "'";
			sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
			sql += ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
			// The ID is inserted through ToString without quote doubling.
			sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			return sql;
		}

		public static string getSqlDeleteAll() {
			// Returns a statement with no condition and no trailing semicolon, which clears the
			// whole table.
			return "DELETE FROM mapAnnotations";
		}

		public static string getSqlDeleteByID(object obj) {
			// The cast throws InvalidCastException if obj is not a mapAnnotations row.
			return getSqlDeleteByID((SnapPlus.DejaDAL.mapAnnotations)obj);
		}

		public static string getSqlDeleteByID(SnapPlus.DejaDAL.mapAnnotations dbObj) {
			// Needs only the ID; Validate is not called before deleting.
			return "DELETE FROM mapAnnotations WHERE (ID='" + dbObj.ID.ToString() + "');";
		}
	}
}
