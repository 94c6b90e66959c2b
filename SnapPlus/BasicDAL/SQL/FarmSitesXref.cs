/*
 * Builds the SQL text for the FarmSitesXref table, whose rows link a siteID to a farmID under
 * their own ID. The constructor stores the static builders as delegates in SqlItem, using the same
 * slots the Farms and Sites classes fill, so callers get create, select, insert, update and delete
 * text for this table in one uniform way. Each builder reads ID, siteID and farmID from a
 * SnapPlus.BasicDAL.FarmSitesXref object and returns plain text; nothing here runs the SQL.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
	public class FarmSitesXref
	{
		private getSql _sqlItem;

		public FarmSitesXref()
		{
			// The object-typed slots bind to the object overloads below, which either dispatch on
			// type or cast to the typed builders.
			getSql item = default(getSql);
			item.CommandText = FarmSitesXref.CommandText;
			item.Create = new Func<string>(FarmSitesXref.getSqlCreate);
			item.OrderBy = new Func<string>(FarmSitesXref.getSqlOrderBy);
			item.DeleteAll = new Func<string>(FarmSitesXref.getSqlDeleteAll);
			item.DeleteAllByID = new Func<object, string>(FarmSitesXref.getSqlDeleteByID);
			item.Insert = new Func<object, string>(FarmSitesXref.getSqlInsert);
			item.UpdateWhere = new Func<object, string, string>(FarmSitesXref.getSqlUpdateWhere);
			item.UpdateByID = new Func<object, string>(FarmSitesXref.getSqlUpdateByID);
			this.SqlItem = item;
		}

		public static string CommandText => "SELECT * FROM FarmSitesXref";

		public getSql SqlItem { get => this._sqlItem; set => this._sqlItem = value; }

		/// <summary>
		/// Deleting a Sites row cascades to the rows that reference it through siteID, while the
		/// farmID key declares no ON DELETE action.
		/// </summary>
		public static string getSqlCreate() => "" + "CREATE TABLE IF NOT EXISTS FarmSitesXref (" + "ID\t\t\t\tGuid," + "siteID\t\t\tGuid Not Null," + "farmID\t\t\tGuid Not Null," + "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID)," + "CONSTRAINT fk_siteID\tFOREIGN KEY (siteID)\tREFERENCES Sites(ID)\t ON DELETE CASCADE," + "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))" + ";";

		public static string getSqlOrderBy() => "";

		public static string getSqlInsert(object obj)
		{
			string text = "";
			// Dispatch depends on the exact runtime type, either a single object or a List of
			// them. Any other type, including a subclass, yields an empty string, and a null
			// argument throws at GetType.
			Type type = obj.GetType();
			if (type.Equals(typeof(SnapPlus.BasicDAL.FarmSitesXref)))
			{
				text = FarmSitesXref.getSqlInsert((SnapPlus.BasicDAL.FarmSitesXref)obj);
			}
			else if (type.Equals(typeof(List<SnapPlus.BasicDAL.FarmSitesXref>)))
			{
				text = FarmSitesXref.getSqlInsert((List<SnapPlus.BasicDAL.FarmSitesXref>)obj);
			}
			return text;
		}

		public static string getSqlInsert(List<SnapPlus.BasicDAL.FarmSitesXref> dbObjs)
		{
			// Capacity is only the builder's starting size: 150 items start at 200 characters and
			// 201 items start at 2048, and the builder grows as needed. An empty list returns an
			// empty string.
			int capacity = 200;
			if (dbObjs.Count > 200)
			{
				capacity = 2048;
			}
			StringBuilder stringBuilder = new StringBuilder("", capacity);
			foreach (SnapPlus.BasicDAL.FarmSitesXref dbObj in dbObjs)
			{
				// Each statement ends in ';' and the statements are appended back to back, giving
				// one batch with one INSERT per item.
				stringBuilder.Append(FarmSitesXref.getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return stringBuilder.ToString();
		}

		public static string getSqlInsert(SnapPlus.BasicDAL.FarmSitesXref dbObj)
		{
			string result = "";
			// Validate runs before any text is built, so anything it rejects stops the call
			// without a result.
			dbObj.Validate();
			try
			{
				// INSERT OR REPLACE overwrites an existing row with the same primary key ID, so
				// inserting one object twice still leaves a single row.
				result = "INSERT OR REPLACE INTO FarmSitesXref";
				result += " (ID,siteID,farmID)";
				result += " VALUES (";
				result = result + " '" + dbObj.ID.ToString() + "'";
				result = result + ",'" + dbObj.siteID.ToString() + "'";
				result = result + ",'" + dbObj.farmID.ToString() + "'";
				result += ");";
			}
			catch
			{
				throw;
			}
			return result;
		}

		public static string getSqlInsert(SnapPlus.BasicDAL.FarmSitesXref dbObj, bool IsDirty)
		{
			string result = "";
			dbObj.Validate();
			try
			{
				result = "INSERT OR REPLACE INTO FarmSitesXref";
				result += " (ID,siteID,farmID)";
				result += " VALUES (";
				result = result + " '" + dbObj.ID.ToString() + "'";
				result = result + ",'" + dbObj.siteID.ToString() + "'";
				result = result + ",'" + dbObj.farmID.ToString() + "'";
				result += ");";
			}
			catch
			{
				throw;
			}
			return result;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql) => FarmSitesXref.getSqlUpdateWhere((SnapPlus.BasicDAL.FarmSitesXref)obj, WhereSql);

		public static string getSqlUpdateWhere(SnapPlus.BasicDAL.FarmSitesXref dbObj, string WhereSql)
		{
			string text = "";
			dbObj.Validate();
			// An empty clause falls back to matching this object's ID. A clause lacking the word
			// 'where' in any case, such as "farmID='x'", gets 'WHERE ' in front, and any other
			// clause is used as given. A leading space and a closing ';' are then added.
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0)
			{
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if (!WhereSql.ToLower().Contains("where"))
			{
				WhereSql = "WHERE " + WhereSql;
			}
			WhereSql = " " + WhereSql + ";";
			try
			{
				text = "UPDATE FarmSitesXref SET ";
				text = text + " siteID='" + dbObj.siteID.ToString() + "'";
				text = text + ",farmID='" + dbObj.farmID.ToString() + "'";
				text += WhereSql;
			}
			catch
			{
				throw;
			}
			return text;
		}

		public static string getSqlUpdateByID(object obj) => FarmSitesXref.getSqlUpdateByID((SnapPlus.BasicDAL.FarmSitesXref)obj);

		public static string getSqlUpdateByID(SnapPlus.BasicDAL.FarmSitesXref dbObj)
		{
			string text = "";
			dbObj.Validate();
			try
			{
				text = "UPDATE FarmSitesXref SET ";
				text = text + " siteID='" + dbObj.siteID.ToString() + "'";
				text = text + ",farmID='" + dbObj.farmID.ToString() + "'";
				text = text + " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return text;
		}

		public static string getSqlDeleteAll() => "DELETE FROM FarmSitesXref";

		public static string getSqlDeleteByID(object obj) => FarmSitesXref.getSqlDeleteByID((SnapPlus.BasicDAL.FarmSitesXref)obj);

		public static string getSqlDeleteByID(SnapPlus.BasicDAL.FarmSitesXref dbObj)
		{
			string result = "";
			try
			{
				// The delete is built from ID alone and does not call Validate.
				result = "DELETE FROM FarmSitesXref WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return result;
		}
	}
}
