/*
 * Builds the SQL text for the Sites table, whose rows hold only an ID and a Name. The constructor
 * stores the static builders as delegates in SqlItem, in the same slots the Farms and
 * FarmSitesXref classes fill. Insert and update text comes from a SnapPlus.BasicDAL.Sites object
 * after Validate runs, with Name quoted and its single quotes doubled. FarmSitesXref rows
 * reference Sites(ID) with cascade deletion.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
	public class Sites
	{
		private getSql _sqlItem;

		public Sites()
		{
			getSql item = default(getSql);
			item.CommandText = Sites.CommandText;
			item.Create = new Func<string>(Sites.getSqlCreate);
			item.OrderBy = new Func<string>(Sites.getSqlOrderBy);
			item.DeleteAll = new Func<string>(Sites.getSqlDeleteAll);
			item.DeleteAllByID = new Func<object, string>(Sites.getSqlDeleteByID);
			item.Insert = new Func<object, string>(Sites.getSqlInsert);
			item.UpdateWhere = new Func<object, string, string>(Sites.getSqlUpdateWhere);
			item.UpdateByID = new Func<object, string>(Sites.getSqlUpdateByID);
			this.SqlItem = item;
		}

		public static string CommandText => "SELECT * FROM Sites";

		public getSql SqlItem { get => this._sqlItem; set => this._sqlItem = value; }

		/// <summary>
		/// Name is Not Null with a text default, so a row created without a name still gets a
		/// value.
		/// </summary>
		public static string getSqlCreate() => "" + "CREATE TABLE IF NOT EXISTS Sites (" + "ID\t\t\t\tGuid," + "Name\t\t\tText Not Null Default 'missing'," + "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID))" + ";";

		public static string getSqlOrderBy() => "";

		public static string getSqlInsert(object obj)
		{
			string text = "";
			// The exact runtime type decides: Sites or List<Sites> produce SQL, and anything else
			// returns an empty string.
			Type type = obj.GetType();
			if (type.Equals(typeof(SnapPlus.BasicDAL.Sites)))
			{
				text = Sites.getSqlInsert((SnapPlus.BasicDAL.Sites)obj);
			}
			else if (type.Equals(typeof(List<SnapPlus.BasicDAL.Sites>)))
			{
				text = Sites.getSqlInsert((List<SnapPlus.BasicDAL.Sites>)obj);
			}
			return text;
		}

		public static string getSqlInsert(List<SnapPlus.BasicDAL.Sites> dbObjs)
		{
			// The builder starts at 200 characters for up to 200 sites and at 2048 beyond that. It
			// grows as needed, and an empty list yields an empty string.
			int capacity = 200;
			if (dbObjs.Count > 200)
			{
				capacity = 2048;
			}
			StringBuilder stringBuilder = new StringBuilder("", capacity);
			foreach (SnapPlus.BasicDAL.Sites dbObj in dbObjs)
			{
				stringBuilder.Append(Sites.getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return stringBuilder.ToString();
		}

		public static string getSqlInsert(SnapPlus.BasicDAL.Sites dbObj)
		{
			string result = "";
			dbObj.Validate();
			try
			{
				result = "INSERT OR REPLACE INTO Sites";
				result += " (ID,Name)";
				result += " VALUES (";
				result = result + " '" + dbObj.ID.ToString() + "'";
				// A name such as Hill's End becomes 'Hill''s End', which keeps the quote inside
				// the literal; a null Name throws.
				result = result + ",'" + dbObj.Name.Replace("'", "''") + "'";
				result += ");";
			}
			catch
			{
				throw;
			}
			return result;
		}

		public static string getSqlInsert(SnapPlus.BasicDAL.Sites dbObj, bool IsDirty)
		{
			string result = "";
			dbObj.Validate();
			try
			{
				result = "INSERT OR REPLACE INTO Sites";
				result += " (ID,Name)";
				result += " VALUES (";
				result = result + " '" + dbObj.ID.ToString() + "'";
				result = result + ",'" + dbObj.Name.Replace("'", "''") + "'";
				result += ");";
			}
			catch
			{
				throw;
			}
			return result;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql) => Sites.getSqlUpdateWhere((SnapPlus.BasicDAL.Sites)obj, WhereSql);

		public static string getSqlUpdateWhere(SnapPlus.BasicDAL.Sites dbObj, string WhereSql)
		{
			string text = "";
			dbObj.Validate();
			// Empty text means a match on this site's ID, and text lacking 'where' in any case
			// gets 'WHERE ' in front. The result is then prefixed with a space and ends in ';'.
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
				text = "UPDATE Sites SET ";
				// Name is the only column set; ID or the clause only chooses the rows.
				text = text + " Name='" + dbObj.Name.Replace("'", "''") + "'";
				text += WhereSql;
			}
			catch
			{
				throw;
			}
			return text;
		}

		public static string getSqlUpdateByID(object obj) => Sites.getSqlUpdateByID((SnapPlus.BasicDAL.Sites)obj);

		public static string getSqlUpdateByID(SnapPlus.BasicDAL.Sites dbObj)
		{
			string text = "";
			dbObj.Validate();
			try
			{
				text = "UPDATE Sites SET ";
				text = text + " Name='" + dbObj.Name.Replace("'", "''") + "'";
				text = text + " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return text;
		}

		/// <summary>
		/// With no WHERE clause this removes every site, and, through the cascade declared in
		/// FarmSitesXref, the rows there that reference them.
		/// </summary>
		public static string getSqlDeleteAll() => "DELETE FROM Sites";

		public static string getSqlDeleteByID(object obj) => Sites.getSqlDeleteByID((SnapPlus.BasicDAL.Sites)obj);

		public static string getSqlDeleteByID(SnapPlus.BasicDAL.Sites dbObj)
		{
			string result = "";
			try
			{
				// The delete is built from ID alone, and Validate is not called.
				result = "DELETE FROM Sites WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return result;
		}
	}
}
