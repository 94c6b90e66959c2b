/*
 * Produces SQLite statements for the dbVersion table, whose columns hold file name and path,
 * R2MosesVersionDate, A2809VersionDate, Version, Build, update date and user, SnapPlusVersion and
 * a saved ReportTreeViewState string. Static builders read a SnapPlus.BasicDAL.dbVersion record,
 * escape each text value and splice it into CREATE, INSERT OR REPLACE, UPDATE or DELETE text. The
 * constructor packs these builders as delegates into the getSql value held in SqlItem. Writes call
 * the record's Validate first, and no method here executes SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
	/// <summary>
	/// Instances differ in nothing but SqlItem, and every constructor call fills it with the same
	/// static builders.
	/// </summary>
	public class dbVersion
	{
		public dbVersion()
		{
			// Each delegate member is set before the whole value is stored in SqlItem; the
			// overload bound to each member is the one matching that member's delegate type.
			getSql sqlItem = default(getSql);
			sqlItem.CommandText = CommandText;
			sqlItem.Create = getSqlCreate;
			sqlItem.OrderBy = getSqlOrderBy;
			sqlItem.DeleteAll = getSqlDeleteAll;
			// Bound to the delete of a single row by ID, despite the member's name.
			sqlItem.DeleteAllByID = getSqlDeleteByID;
			sqlItem.Insert = getSqlInsert;
			sqlItem.UpdateWhere = getSqlUpdateWhere;
			sqlItem.UpdateByID = getSqlUpdateByID;
			this.SqlItem = sqlItem;
		}

		private getSql _sqlItem;
		public getSql SqlItem { get { return this._sqlItem; } set { this._sqlItem = value; } }

		/// <summary>
		/// Returns all rows unsorted; getSqlOrderBy supplies the sort clause separately.
		/// </summary>
		public static string CommandText { get { return @"SELECT * FROM dbVersion"; } }
		public static string getSqlCreate()
		{
			// Every column but ID is Text with a Not Null default, Build included, so build values
			// are stored and compared as strings here, unlike the Integer Build of dbUsers. IF NOT
			// EXISTS leaves an existing table untouched; the inserts below name all eleven
			// columns, so these defaults fill only rows written by other statements.
			return "" +
					"CREATE TABLE IF NOT EXISTS dbVersion (" +
					"    ID\t\t\t\t\tGuid," +
					"Filename\t\t\tText\t\tNot Null Default 'missing'," +
					"FilePath\t\t\tText\t\tNot Null Default 'missing'," +
					"R2MosesVersionDate\tText\t \tNot Null Default '2.4.1.0'," +
					"A2809VersionDate\tText\t \tNot Null Default '2012-11-15'," +
					"Version\t\t\t   \tText \t\tNot Null Default '1.132.6'," +
					"Build\t\t\t\tText\t  \tNot Null Default '0'," +
					"UpdateDate\t\t\tText\t \tNot Null Default '1980-01-01'," +
					"UpdateBy\t\t\tText\t\tNot Null Default 'missing'," +
					"SnapPlusVersion\t\tText\t\tNot Null Default '1980-01-01'," +
					"ReportTreeViewState\tText\t\tNot Null Default ''," +
					"CONSTRAINT pk_ID \tPRIMARY KEY (ID))" +
					";";
		}

		public static string getSqlOrderBy()
		{
			// UpdateDate is Text, so the descending sort compares strings, not dates.
			return "" +
					"ORDER BY UpdateDate DESC";
		}

		/// <summary>
		/// Only an exact dbVersion or List of dbVersion is handled; other types give the empty
		/// string, and null throws at GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string responseString = "";

			Type objectType = obj.GetType();

			if (objectType.Equals(typeof(SnapPlus.BasicDAL.dbVersion)))
			{
				responseString = getSqlInsert((SnapPlus.BasicDAL.dbVersion)obj);
			}
			else if (objectType.Equals(typeof(List<SnapPlus.BasicDAL.dbVersion>)))
			{
				responseString = getSqlInsert((List<SnapPlus.BasicDAL.dbVersion>)obj);
			}

			return responseString;
		}
		public static string getSqlInsert(List<SnapPlus.BasicDAL.dbVersion> dbObjs)
		{
			// A starting capacity of 200 characters, or 2048 above 200 records; one
			// semicolon-terminated INSERT is appended per record.
			int capacity = 200 * 1;
			if (dbObjs.Count > 200)
			{
				capacity = 2048 * 1;
			}
			System.Text.StringBuilder sb = new StringBuilder("", capacity);
			foreach (SnapPlus.BasicDAL.dbVersion dbObj in dbObjs)
			{
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}
		public static string getSqlInsert(SnapPlus.BasicDAL.dbVersion dbObj)
		{
			string responseString = "";

			// Validate must come first; if it throws, no SQL text is returned.
			dbObj.Validate();

			try
			{
				// With ID as primary key, OR REPLACE overwrites a row that already has this ID
				// instead of failing.
				responseString = @"INSERT OR REPLACE INTO dbVersion";
responseString += @" (ID,Filename,FilePath,R2MosesVersionDate,A2809VersionDate,Version,Build,UpdateDate,UpdateBy,SnapPlusVersion,ReportTreeViewState)";
responseString += @" VALUES (";
responseString += @" '" + dbObj.ID.ToString() + @"'";
// All eleven values are quoted text with single quotes doubled; a null property throws at its
// Replace.
responseString += @",'" + dbObj.Filename.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.FilePath.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.R2MosesVersionDate.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.A2809VersionDate.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.Version.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.Build.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.UpdateDate.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.UpdateBy.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.SnapPlusVersion.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.ReportTreeViewState.Replace("'", "''") + @"'";
responseString += @");";
			}
			catch
			{
				throw;
			}

			return responseString;
		}

		/// <summary>
		/// Same text as the one-argument overload; this is the form the list builder calls.
		/// </summary>
		public static string getSqlInsert(SnapPlus.BasicDAL.dbVersion dbObj, bool IsDirty)
		{
			string responseString = "";

			dbObj.Validate();

			try
			{
				responseString = @"INSERT OR REPLACE INTO dbVersion";
responseString += @" (ID,Filename,FilePath,R2MosesVersionDate,A2809VersionDate,Version,Build,UpdateDate,UpdateBy,SnapPlusVersion,ReportTreeViewState)";
responseString += @" VALUES (";
responseString += @" '" + dbObj.ID.ToString() + @"'";
responseString += @",'" + dbObj.Filename.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.FilePath.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.R2MosesVersionDate.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.A2809VersionDate.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.Version.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.Build.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.UpdateDate.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.UpdateBy.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.SnapPlusVersion.Replace("'", "''") + @"'";
responseString += @",'" + dbObj.ReportTreeViewState.Replace("'", "''") + @"'";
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
			// Throws InvalidCastException if obj is not a dbVersion record.
			return getSqlUpdateWhere((SnapPlus.BasicDAL.dbVersion)obj, WhereSql);
		}
		public static string getSqlUpdateWhere(SnapPlus.BasicDAL.dbVersion dbObj, string WhereSql)
		{
			string responseString = "";

			dbObj.Validate();

			// Blank input becomes a filter on this record's ID; input without the word where gets
			// WHERE prefixed, e.g. UpdateBy='x' becomes WHERE UpdateBy='x'; preceded by a space.
			// Null input throws at Trim.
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
				// ID is left out of SET, so the key stays fixed; every row the clause matches gets
				// this record's values.
				responseString = @"UPDATE dbVersion SET ";
responseString += @" Filename='" + dbObj.Filename.Replace("'", "''") + @"'";
responseString += @",FilePath='" + dbObj.FilePath.Replace("'", "''") + @"'";
responseString += @",R2MosesVersionDate='" + dbObj.R2MosesVersionDate.Replace("'", "''") + @"'";
responseString += @",A2809VersionDate='" + dbObj.A2809VersionDate.Replace("'", "''") + @"'";
responseString += @",Version='" + dbObj.Version.Replace("'", "''") + @"'";
responseString += @",Build='" + dbObj.Build.Replace("'", "''") + @"'";
responseString += @",UpdateDate='" + dbObj.UpdateDate.Replace("'", "''") + @"'";
responseString += @",UpdateBy='" + dbObj.UpdateBy.Replace("'", "''") + @"'";
responseString += @",SnapPlusVersion='" + dbObj.SnapPlusVersion.Replace("'", "''") + @"'";
responseString += @",ReportTreeViewState='" + dbObj.ReportTreeViewState.Replace("'", "''") + @"'";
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
			return getSqlUpdateByID((SnapPlus.BasicDAL.dbVersion)obj);
		}
		public static string getSqlUpdateByID(SnapPlus.BasicDAL.dbVersion dbObj)
		{
			string responseString = "";

			dbObj.Validate();

			try
			{
				// Filters on the record's own ID, so at most one row changes.
				responseString = @"UPDATE dbVersion SET ";
responseString += @" Filename='" + dbObj.Filename.Replace("'", "''") + @"'";
responseString += @",FilePath='" + dbObj.FilePath.Replace("'", "''") + @"'";
responseString += @",R2MosesVersionDate='" + dbObj.R2MosesVersionDate.Replace("'", "''") + @"'";
responseString += @",A2809VersionDate='" + dbObj.A2809VersionDate.Replace("'", "''") + @"'";
responseString += @",Version='" + dbObj.Version.Replace("'", "''") + @"'";
responseString += @",Build='" + dbObj.Build.Replace("'", "''") + @"'";
responseString += @",UpdateDate='" + dbObj.UpdateDate.Replace("'", "''") + @"'";
responseString += @",UpdateBy='" + dbObj.UpdateBy.Replace("'", "''") + @"'";
responseString += @",SnapPlusVersion='" + dbObj.SnapPlusVersion.Replace("'", "''") + @"'";
responseString += @",ReportTreeViewState='" + dbObj.ReportTreeViewState.Replace("'", "''") + @"'";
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
			// Clears the whole table.
			return @"DELETE FROM dbVersion";
		}

		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.BasicDAL.dbVersion)obj);
		}
		public static string getSqlDeleteByID(SnapPlus.BasicDAL.dbVersion dbObj)
		{
			string responseString = "";

			try
			{
				// Reads only ID and does not call Validate.
				responseString = @"DELETE FROM dbVersion WHERE (ID='" + dbObj.ID.ToString() + @"');";
			}
			catch
			{
				throw;
			}

			return responseString;
		}
	}
}
