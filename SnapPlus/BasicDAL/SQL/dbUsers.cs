/*
 * Builds SQLite command text for the dbUsers table, whose columns hold operating system, name,
 * file path, a ClosedProperly flag, in and out times, elapsed hours and five integer version
 * fields. Static methods turn a SnapPlus.BasicDAL.dbUsers record, or a list of them, into CREATE,
 * INSERT OR REPLACE, UPDATE and DELETE strings by splicing escaped values into the text. The
 * constructor gathers these methods as delegates in a getSql value exposed through SqlItem. The
 * builders that write values call the record's Validate before reading its properties, and no
 * method here runs any SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
	/// <summary>
	/// An instance carries only SqlItem; all SQL text comes from static members, so every instance
	/// yields the same delegates.
	/// </summary>
	public class dbUsers
	{
		public dbUsers()
		{
			// SqlItem is assigned only after every member is set. For each method group the
			// compiler picks the overload whose parameters match that member's delegate type, so
			// changing an overload's signature can change or break these bindings.
			getSql sqlItem = default(getSql);
			sqlItem.CommandText = CommandText;
			sqlItem.Create = getSqlCreate;
			sqlItem.OrderBy = getSqlOrderBy;
			sqlItem.DeleteAll = getSqlDeleteAll;
			// DeleteAllByID is bound to the single-row delete by ID, not to getSqlDeleteAll.
			sqlItem.DeleteAllByID = getSqlDeleteByID;
			sqlItem.Insert = getSqlInsert;
			sqlItem.UpdateWhere = getSqlUpdateWhere;
			sqlItem.UpdateByID = getSqlUpdateByID;
			this.SqlItem = sqlItem;
		}

		private getSql _sqlItem;
		public getSql SqlItem { get { return this._sqlItem; } set { this._sqlItem = value; } }

		/// <summary>
		/// Selects every column of every row; the ORDER BY clause comes separately from
		/// getSqlOrderBy.
		/// </summary>
		public static string CommandText { get { return @"SELECT * FROM dbUsers"; } }
		public static string getSqlCreate()
		{
			// IF NOT EXISTS makes this a no-op when the table already exists, so column changes
			// here do not reach existing files. The tabs are only whitespace. The Not Null
			// defaults apply only to inserts that omit a column; the inserts in this class name
			// all thirteen columns.
			return "" +
					"CREATE TABLE IF NOT EXISTS dbUsers (" +
					"    ID\t\t\t\t\tGuid," +
					"OperatingSystem\tText\tNot Null Default ''," +
					"Name\t\t\t\tText\t\tNot Null Default 'missing'," +
					"FilePath\t\t\tText," +
					"ClosedProperly\t\tBoolean \tNot Null Default '0'," +
					"InDateTime\t\t\tText\t\tNot Null Default ''," +
					"OutDateTime\t\t\tText\t\tNot Null Default ''," +
					"ElapsedHours\t\tDouble," +
					"Major\t\tInteger\t\tNot Null Default '0'," +
					"Minor\t\tInteger\t\tNot Null Default '0'," +
					"Build\t\tInteger\t\tNot Null Default '0'," +
					"ReleaseNumber\t\tInteger\t\tNot Null Default '0'," +
					"RepairVersionMask\tInteger\t\tNot Null Default '0'," +
					"CONSTRAINT pk_ID\tPRIMARY KEY (ID))" +
					";";
		}

		public static string getSqlOrderBy()
		{
			// InDateTime is a Text column, so DESC compares strings; rows come out newest first
			// only when all values share one sortable layout.
			return "" +
					"ORDER BY InDateTime DESC";
		}

		/// <summary>
		/// Dispatches on the exact run-time type, either a dbUsers record or a List of them.
		/// Anything else, including a subclass or an array of records, falls through to the empty
		/// string; a null obj throws at GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string responseString = "";

			Type objectType = obj.GetType();

			if (objectType.Equals(typeof(SnapPlus.BasicDAL.dbUsers)))
			{
				responseString = getSqlInsert((SnapPlus.BasicDAL.dbUsers)obj);
			}
			else if (objectType.Equals(typeof(List<SnapPlus.BasicDAL.dbUsers>)))
			{
				responseString = getSqlInsert((List<SnapPlus.BasicDAL.dbUsers>)obj);
			}

			return responseString;
		}
		public static string getSqlInsert(List<SnapPlus.BasicDAL.dbUsers> dbObjs)
		{
			// Capacity is only the StringBuilder's starting size, which grows as needed: 200
			// characters, or 2048 for more than 200 records. Each statement ends in a semicolon,
			// so the result is a batch of one INSERT per record; an empty list yields the empty
			// string.
			int capacity = 200 * 1;
			if (dbObjs.Count > 200)
			{
				capacity = 2048 * 1;
			}
			System.Text.StringBuilder sb = new StringBuilder("", capacity);
			foreach (SnapPlus.BasicDAL.dbUsers dbObj in dbObjs)
			{
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}
		public static string getSqlInsert(SnapPlus.BasicDAL.dbUsers dbObj)
		{
			string responseString = "";

			// Validate runs before any property is read, so an exception from it escapes before
			// any text is built.
			dbObj.Validate();

			try
			{
				// OR REPLACE makes SQLite delete any existing row with the same primary key ID
				// before inserting, so one call serves both new and existing records.
				responseString = @"INSERT OR REPLACE INTO dbUsers";
responseString += @" (ID,OperatingSystem,Name,FilePath,ClosedProperly,InDateTime,OutDateTime,ElapsedHours,Major,Minor,Build,ReleaseNumber,RepairVersionMask)";
responseString += @" VALUES (";
responseString += @" '" + dbObj.ID.ToString() + @"'";
// Doubling single quotes keeps a value inside its literal, e.g. it's becomes 'it''s'. Each string
// property must be non-null, or its Replace call throws.
responseString += @",'" + dbObj.OperatingSystem.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.Name.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.FilePath.Replace("'", "''") + @"'";
// Convert.ToInt32 writes the boolean as 1 or 0.
responseString += @"," + System.Convert.ToInt32(dbObj.ClosedProperly).ToString();
responseString += @",'" + dbObj.InDateTime.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.OutDateTime.Replace("'", "''") + @"'";
responseString += @"," + dbObj.ElapsedHours.ToSQLiteRealString();
responseString += @"," + dbObj.Major.ToString();
responseString += @"," + dbObj.Minor.ToString();
responseString += @"," + dbObj.Build.ToString();
responseString += @"," + dbObj.ReleaseNumber.ToString();
responseString += @"," + dbObj.RepairVersionMask.ToString();
responseString += @");";
			}
			catch
			{
				throw;
			}

			return responseString;
		}

		/// <summary>
		/// Builds the same text as the one-argument overload; the list overload calls this one,
		/// passing each record's IsDirty.
		/// </summary>
		public static string getSqlInsert(SnapPlus.BasicDAL.dbUsers dbObj, bool IsDirty)
		{
			string responseString = "";

			dbObj.Validate();

			try
			{
				responseString = @"INSERT OR REPLACE INTO dbUsers";
responseString += @" (ID,OperatingSystem,Name,FilePath,ClosedProperly,InDateTime,OutDateTime,ElapsedHours,Major,Minor,Build,ReleaseNumber,RepairVersionMask)";
responseString += @" VALUES (";
responseString += @" '" + dbObj.ID.ToString() + @"'";
responseString += @",'" + dbObj.OperatingSystem.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.Name.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.FilePath.Replace("'", "''") + @"'";
responseString += @"," + System.Convert.ToInt32(dbObj.ClosedProperly).ToString();
responseString += @",'" + dbObj.InDateTime.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.OutDateTime.Replace("'", "''") + @"'";
responseString += @"," + dbObj.ElapsedHours.ToSQLiteRealString();
responseString += @"," + dbObj.Major.ToString();
responseString += @"," + dbObj.Minor.ToString();
responseString += @"," + dbObj.Build.ToString();
responseString += @"," + dbObj.ReleaseNumber.ToString();
responseString += @"," + dbObj.RepairVersionMask.ToString();
responseString += @");";
			}
			catch
			{
				throw;
			}

			return responseString;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			// The cast throws InvalidCastException when obj is not a dbUsers record.
			return getSqlUpdateWhere((SnapPlus.BasicDAL.dbUsers)obj, WhereSql);
		}
		public static string getSqlUpdateWhere(SnapPlus.BasicDAL.dbUsers dbObj, string WhereSql)
		{
			string responseString = "";

			dbObj.Validate();

			// A blank clause is replaced by a filter on this record's ID. A clause lacking the
			// word where anywhere, checked case-insensitively, gets WHERE prefixed; then a leading
			// space and a semicolon are added, e.g. Name='x' becomes WHERE Name='x'; with a space
			// before it. A null WhereSql throws at Trim.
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
				// The SET list covers every column but ID, so keys never change; with a custom
				// clause, every matched row receives this one record's values.
				responseString = @"UPDATE dbUsers SET ";
responseString += @" OperatingSystem='" + dbObj.OperatingSystem.Replace("'", "''") + @"'";
responseString += @",Name='" + dbObj.Name.Replace("'", "''") + @"'";
responseString += @",FilePath='" + dbObj.FilePath.Replace("'", "''") + @"'";
responseString += @",ClosedProperly=" + System.Convert.ToInt32(dbObj.ClosedProperly).ToString();
responseString += @",InDateTime='" + dbObj.InDateTime.Replace("'", "''") + @"'";
responseString += @",OutDateTime='" + dbObj.OutDateTime.Replace("'", "''") + @"'";
responseString += @",ElapsedHours=" + dbObj.ElapsedHours.ToSQLiteRealString();
responseString += @",Major=" + dbObj.Major.ToString();
responseString += @",Minor=" + dbObj.Minor.ToString();
responseString += @",Build=" + dbObj.Build.ToString();
responseString += @",ReleaseNumber=" + dbObj.ReleaseNumber.ToString();
responseString += @",RepairVersionMask=" + dbObj.RepairVersionMask.ToString();
responseString += WhereSql;
			}
			catch
			{
				throw;
			}

			return responseString;
		}

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.BasicDAL.dbUsers)obj);
		}
		public static string getSqlUpdateByID(SnapPlus.BasicDAL.dbUsers dbObj)
		{
			string responseString = "";

			dbObj.Validate();

			try
			{
				// Same SET list as getSqlUpdateWhere, but filtered on this record's primary key,
				// so at most one row changes.
				responseString = @"UPDATE dbUsers SET ";
responseString += @" OperatingSystem='" + dbObj.OperatingSystem.Replace("'", "''") + @"'";
responseString += @",Name='" + dbObj.Name.Replace("'", "''") + @"'";
responseString += @",FilePath='" + dbObj.FilePath.Replace("'", "''") + @"'";
responseString += @",ClosedProperly=" + System.Convert.ToInt32(dbObj.ClosedProperly).ToString();
responseString += @",InDateTime='" + dbObj.InDateTime.Replace("'", "''") + @"'";
responseString += @",OutDateTime='" + dbObj.OutDateTime.Replace("'", "''") + @"'";
responseString += @",ElapsedHours=" + dbObj.ElapsedHours.ToSQLiteRealString();
responseString += @",Major=" + dbObj.Major.ToString();
responseString += @",Minor=" + dbObj.Minor.ToString();
responseString += @",Build=" + dbObj.Build.ToString();
responseString += @",ReleaseNumber=" + dbObj.ReleaseNumber.ToString();
responseString += @",RepairVersionMask=" + dbObj.RepairVersionMask.ToString();
responseString += @" WHERE (ID='" + dbObj.ID.ToString() + @"');";
			}
			catch
			{
				throw;
			}

			return responseString;
		}

		public static string getSqlDeleteAll()
		{
			// No WHERE clause, so every row of the table is removed.
			return @"DELETE FROM dbUsers";
		}

		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.BasicDAL.dbUsers)obj);
		}
		public static string getSqlDeleteByID(SnapPlus.BasicDAL.dbUsers dbObj)
		{
			string responseString = "";

			try
			{
				// Unlike the insert and update builders, this one skips Validate and reads only
				// ID.
				responseString = @"DELETE FROM dbUsers WHERE (ID='" + dbObj.ID.ToString() + @"');";
			}
			catch
			{
				throw;
			}

			return responseString;
		}
	}
}
