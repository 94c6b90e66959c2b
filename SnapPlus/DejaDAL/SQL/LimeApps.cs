/*
 * Builds the SQLite statement text for the LimeApps table: its schema, its sort clause, and
 * insert, update and delete statements, all returned as strings for other code to run. The
 * constructor packs the static builders into a getSql holder so generic code can call them through
 * delegates, while callers may also use the static methods directly. Insert and update builders
 * call Validate on the record first, then write each column as a literal: Guids and text in single
 * quotes with embedded quotes doubled, integers via ToString, reals via SQLiteRealString and
 * booleans as 0 or 1. Nothing here opens a connection or keeps state beyond the SqlItem holder.
 */
namespace SnapPlus.DejaDAL.SQL
{
	using SnapPlus.SQL;

	using DejaVu.Collections.Generic;

	public class LimeApps
	{
		/// <summary>
		/// Backs SqlItem; the public setter lets callers swap the holder, so SqlItem may end up
		/// pointing at builders other than these.
		/// </summary>
		private getSql _sqlItem;
		///<summary>New Class for LimeApps</summary>
		public LimeApps()
		{
			// For each overloaded name such as getSqlInsert, getSqlUpdateWhere or
			// getSqlDeleteByID, C# binds the overload whose signature matches the delegate type
			// declared on getSql, so changing those delegate types changes which overload runs.
			// CommandText copies the static SELECT text.
			SqlItem = new getSql
			{
				CommandText = CommandText,
				Create = getSqlCreate,
				OrderBy = getSqlOrderBy,
				DeleteAll = getSqlDeleteAll,
				DeleteAllByID = getSqlDeleteByID,
				Insert = getSqlInsert,
				UpdateWhere = getSqlUpdateWhere,
				UpdateByID = getSqlUpdateByID
			};
		}

		#region Properies and Strings .............................................
		public getSql SqlItem
		{
			get { return _sqlItem; }
			set { _sqlItem = value; }
		}
		/// <summary>
		/// Selects all columns with no filter or sort; getSqlOrderBy supplies the sort clause
		/// separately.
		/// </summary>
		public static string CommandText { get { return "SELECT * FROM LimeApps"; } }
	#endregion Properies and Strings ..........................................

		#region sql Strings .......................................................

		/// <summary>
		/// Because of IF NOT EXISTS, running this on a database that already has a LimeApps table
		/// leaves that table and its rows as they are, even if its columns differ from the list
		/// here.
		/// </summary>
		public static string getSqlCreate()
		{
			string sqlString;

			sqlString = "";

			sqlString = sqlString + "CREATE TABLE IF NOT EXISTS LimeApps (";
			sqlString = sqlString + "    ID				Guid,";
			sqlString = sqlString + "farmID			Guid Not Null,";
			sqlString = sqlString + "fieldID			Guid Not Null,";
			sqlString = sqlString + "sourceID		Guid Not Null,";
			sqlString = sqlString + "sourceName		Text Not Null,";
			// These defaults apply only to inserts that omit a column; the insert builders below
			// list every one of the 19 columns, so rows they write never take a default.
			sqlString = sqlString + "CropYear		Integer Not Null Default '0',";
			sqlString = sqlString + "SeasonCode		Integer	 	Not Null Default '0',";
			sqlString = sqlString + "Season			Text		Not Null Default 'Fall',";
			sqlString = sqlString + "AcresCode		Integer		Not Null Default '-1',";
			sqlString = sqlString + "NI				Real		Not Null Default '65',";
			sqlString = sqlString + "Rate			Real		Not Null Default '0',";
			sqlString = sqlString + "TotalAt65NI		Real		Not Null Default '0',";
			sqlString = sqlString + "TotalApplied	Real	 	Default '0',";
			sqlString = sqlString + "AppliedRate		Real		Default '0',";
			sqlString = sqlString + "AppliedAcres	Real		Default '0',";
			sqlString = sqlString + "PercentOfField	Real		Default '100',";
			sqlString = sqlString + "Notes			Text,";
			sqlString = sqlString + "IsActual	 	Boolean		Not Null Default '0',";
			sqlString = sqlString + "IsActive	 	Boolean		Not Null Default '1',";
			sqlString = sqlString + "CONSTRAINT pk_ID			PRIMARY KEY (ID),";
			sqlString = sqlString + "CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
			// When SQLite foreign keys are switched on, deleting a Fields or LimeSources row
			// deletes its LimeApps rows, while deleting a Farms row that LimeApps rows still
			// reference fails, since fk_farmID has no ON DELETE action.
			sqlString = sqlString + "CONSTRAINT fk_fieldID		FOREIGN KEY (fieldID)	REFERENCES Fields(ID)		ON DELETE CASCADE,";
			sqlString = sqlString + "CONSTRAINT fk_sourceID		FOREIGN KEY (sourceID)	REFERENCES LimeSources(ID)	ON DELETE CASCADE)";
			sqlString = sqlString + ";";

			return sqlString;

		} // getSqlCreate
		/// <summary>
		/// Returned without a leading space or semicolon, so the caller must put a separator
		/// between it and CommandText; rows sort by sourceName, then by SeasonCode within a name.
		/// </summary>
		public static string getSqlOrderBy()
		{
			string sqlString;

			sqlString = "";

			sqlString = sqlString + "ORDER BY sourceName,SeasonCode";

			return sqlString;

		} // getSqlOrderBy
		
		/// <summary>
		/// Dispatches on the exact runtime type, so a subclass of LimeApps or of the list type
		/// matches neither branch and yields an empty string; a null obj throws from GetType.
		/// </summary>
		public static string getSqlInsert(object obj) // useful for insert values with foreign keys
		{
			string sqlString = "";
			System.Type objtype = obj.GetType();
			if (objtype.Equals(typeof(SnapPlus.DejaDAL.LimeApps)))
			{
				sqlString = getSqlInsert((SnapPlus.DejaDAL.LimeApps)obj);
			}
			else if (objtype.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.LimeApps>)))
			{
				sqlString = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.LimeApps>)obj);
			}
			return sqlString;
		}
		/// <summary>
		/// Joins one statement per dirty record, relying on each statement's trailing semicolon as
		/// the separator; clean records add nothing, so an empty or all-clean list returns an empty
		/// string. The capacity is only the builder's starting size in characters: 150 records
		/// start at 200, 300 records at 2048, and the builder grows past either as needed.
		/// </summary>
		public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.LimeApps> dbObjs) // useful for insert values with foreign keys
		{
			int cap = 200;
			if (dbObjs.Count > cap)
				cap = 2048;
			System.Text.StringBuilder sb = new System.Text.StringBuilder("", cap);

			foreach (SnapPlus.DejaDAL.LimeApps dbObj in dbObjs)
			{
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}
		/// <summary>
		/// Always emits a statement, whatever the dirty flag; INSERT OR REPLACE means a record
		/// whose ID already exists replaces that row instead of failing on the primary key.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.LimeApps dbObj) // useful for insert values with foreign keys
		{
			string sqlString = "";

			// validate all fields not allowed to be null
			dbObj.Validate();

			try
			{
				// build sql string to INSERT record
				sqlString = "INSERT OR REPLACE INTO LimeApps";
				// Values are matched to this column list by position, so the value lines below
				// must keep the same order.
				sqlString = sqlString + " (ID,farmID,fieldID,sourceID,sourceName,CropYear,SeasonCode,Season,AcresCode,NI,Rate,TotalAt65NI,TotalApplied,AppliedRate,AppliedAcres,PercentOfField,Notes,IsActual,IsActive)";
				sqlString = sqlString + " VALUES (";

				sqlString = sqlString + " '" + dbObj.ID.ToString() + "'";
				sqlString = sqlString + ",'" + dbObj.farmID.ToString() + "'";
				sqlString = sqlString + ",'" + dbObj.fieldID.ToString() + "'";
				sqlString = sqlString + ",'" + dbObj.sourceID.ToString() + "'";
				// Doubling single quotes keeps text inside its literal: a name of Ag Lime 'B' is
				// written as 'Ag Lime ''B'''. Calling Replace on a null sourceName, Season or
				// Notes throws.
				sqlString = sqlString + ",'" + dbObj.sourceName.Replace("'", "''") + "'";
				sqlString = sqlString + "," + dbObj.CropYear.ToString();
				sqlString = sqlString + "," + dbObj.SeasonCode.ToString();
				sqlString = sqlString + ",'" + dbObj.Season.Replace("'", "''") + "'";
				sqlString = sqlString + "," + dbObj.AcresCode.ToString();
				sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NI);
				sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
				sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAt65NI);
				sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
				sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AppliedRate);
				sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AppliedAcres);
				sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
				sqlString = sqlString + ",'" + dbObj.Notes.Replace("'", "''") + "'";
				// Convert.ToInt32 writes true as 1 and false as 0, the same encoding as the
				// Boolean column defaults.
				sqlString = sqlString + "," + System.Convert.ToInt32(dbObj.IsActual).ToString();
				sqlString = sqlString + "," + System.Convert.ToInt32(dbObj.IsActive).ToString();

				sqlString = sqlString + ");";
			}
			catch
			{
				// The bare throw rethrows the original exception with its stack trace, so a
				// failure while building the string reaches the caller unchanged.
				throw;
			}

			return sqlString;

		} // getSqlInsert

		/// <summary>
		/// Builds the same statement as the one-record overload, but returns an empty string when
		/// dbObj.IsDirty is false; Validate still runs before that check, so it is called for clean
		/// records too.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.LimeApps dbObj, bool IsDirty) // useful for insert values with foreign keys
		{
			string sqlString = "";

			// validate all fields not allowed to be null
			dbObj.Validate();

			try
			{
				// build sql string to INSERT record
				if (dbObj.IsDirty)
				{
					sqlString = "INSERT OR REPLACE INTO LimeApps";
					sqlString = sqlString + " (ID,farmID,fieldID,sourceID,sourceName,CropYear,SeasonCode,Season,AcresCode,NI,Rate,TotalAt65NI,TotalApplied,AppliedRate,AppliedAcres,PercentOfField,Notes,IsActual,IsActive)";
					sqlString = sqlString + " VALUES (";

					sqlString = sqlString + " '" + dbObj.ID.ToString() + "'";
					sqlString = sqlString + ",'" + dbObj.farmID.ToString() + "'";
					sqlString = sqlString + ",'" + dbObj.fieldID.ToString() + "'";
					sqlString = sqlString + ",'" + dbObj.sourceID.ToString() + "'";
					sqlString = sqlString + ",'" + dbObj.sourceName.Replace("'", "''") + "'";
					sqlString = sqlString + "," + dbObj.CropYear.ToString();
					sqlString = sqlString + "," + dbObj.SeasonCode.ToString();
					sqlString = sqlString + ",'" + dbObj.Season.Replace("'", "''") + "'";
					sqlString = sqlString + "," + dbObj.AcresCode.ToString();
					sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NI);
					sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
					sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAt65NI);
					sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
					sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AppliedRate);
					sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AppliedAcres);
					sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
					sqlString = sqlString + ",'" + dbObj.Notes.Replace("'", "''") + "'";
					sqlString = sqlString + "," + System.Convert.ToInt32(dbObj.IsActual).ToString();
					sqlString = sqlString + "," + System.Convert.ToInt32(dbObj.IsActive).ToString();

					sqlString = sqlString + ");";
				}
			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlInsert

		/// <summary>
		/// A direct cast: obj of any other type throws InvalidCastException.
		/// </summary>
		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.DejaDAL.LimeApps)obj, WhereSql);
		}
		/// <summary>
		/// Sets every column except ID, so the WHERE text alone decides which rows change, and one
		/// filter may overwrite many rows with the same values.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.LimeApps dbObj, string WhereSql)
		{

			string sqlString;

			// validate all fields not allowed to be null
			dbObj.Validate();
			
			// A null WhereSql throws here. An empty filter becomes a match on this record's ID; a
			// filter without the word where, in any case and anywhere in the text, gets WHERE
			// prepended, while one that already contains it, even inside a longer word, is used as
			// given.
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0)
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			else if (!WhereSql.ToLower().Contains("where"))
				WhereSql = "WHERE " + WhereSql;
			// Adds the space after the SET list and a closing semicolon: farmID='x' becomes "
			// WHERE farmID='x';".
			WhereSql = " " + WhereSql + ";";

			try
			{
				// build sql string to UPDATE record
				sqlString = "UPDATE LimeApps SET ";

				sqlString = sqlString + " farmID='" + dbObj.farmID.ToString() + "'";
				sqlString = sqlString + ",fieldID='" + dbObj.fieldID.ToString() + "'";
				sqlString = sqlString + ",sourceID='" + dbObj.sourceID.ToString() + "'";
				sqlString = sqlString + ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
				sqlString = sqlString + ",CropYear=" + dbObj.CropYear.ToString();
				sqlString = sqlString + ",SeasonCode=" + dbObj.SeasonCode.ToString();
				sqlString = sqlString + ",Season='" + dbObj.Season.Replace("'", "''") + "'";
				sqlString = sqlString + ",AcresCode=" + dbObj.AcresCode.ToString();
				sqlString = sqlString + ",NI=" + SQLiteRealString.ToSQLiteRealString(dbObj.NI);
				sqlString = sqlString + ",Rate=" + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
				sqlString = sqlString + ",TotalAt65NI=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAt65NI);
				sqlString = sqlString + ",TotalApplied=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
				sqlString = sqlString + ",AppliedRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.AppliedRate);
				sqlString = sqlString + ",AppliedAcres=" + SQLiteRealString.ToSQLiteRealString(dbObj.AppliedAcres);
				sqlString = sqlString + ",PercentOfField=" + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
				sqlString = sqlString + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				sqlString = sqlString + ",IsActual=" + System.Convert.ToInt32(dbObj.IsActual).ToString();
				sqlString = sqlString + ",IsActive=" + System.Convert.ToInt32(dbObj.IsActive).ToString();

				sqlString = sqlString + WhereSql;
			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlUpdateWhere
		
		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.DejaDAL.LimeApps)obj);
		}
		/// <summary>
		/// Same SET list as getSqlUpdateWhere, always filtered on this record's ID; if no row has
		/// that ID, nothing changes and no error is raised.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.LimeApps dbObj)
		{

			string sqlString;

			// validate all fields not allowed to be null
			dbObj.Validate();
			
			try
			{
				// build sql string to UPDATE record
				sqlString = "UPDATE LimeApps SET ";

				sqlString = sqlString + " farmID='" + dbObj.farmID.ToString() + "'";
				sqlString = sqlString + ",fieldID='" + dbObj.fieldID.ToString() + "'";
				sqlString = sqlString + ",sourceID='" + dbObj.sourceID.ToString() + "'";
				sqlString = sqlString + ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
				sqlString = sqlString + ",CropYear=" + dbObj.CropYear.ToString();
				sqlString = sqlString + ",SeasonCode=" + dbObj.SeasonCode.ToString();
				sqlString = sqlString + ",Season='" + dbObj.Season.Replace("'", "''") + "'";
				sqlString = sqlString + ",AcresCode=" + dbObj.AcresCode.ToString();
				sqlString = sqlString + ",NI=" + SQLiteRealString.ToSQLiteRealString(dbObj.NI);
				sqlString = sqlString + ",Rate=" + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
				sqlString = sqlString + ",TotalAt65NI=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAt65NI);
				sqlString = sqlString + ",TotalApplied=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
				sqlString = sqlString + ",AppliedRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.AppliedRate);
				sqlString = sqlString + ",AppliedAcres=" + SQLiteRealString.ToSQLiteRealString(dbObj.AppliedAcres);
				sqlString = sqlString + ",PercentOfField=" + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
				sqlString = sqlString + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				sqlString = sqlString + ",IsActual=" + System.Convert.ToInt32(dbObj.IsActual).ToString();
				sqlString = sqlString + ",IsActive=" + System.Convert.ToInt32(dbObj.IsActive).ToString();

				sqlString = sqlString + " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlUpdateByID
	
		/// <summary>
		/// Deletes every LimeApps row; unlike the other statements this one ends without a
		/// semicolon.
		/// </summary>
		public static string getSqlDeleteAll()
		{

			string sqlString;

			try
			{
				// build sql string to DELETE all record
				sqlString = "DELETE FROM LimeApps";

			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlDeleteAll
	
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.DejaDAL.LimeApps)obj);
		}
		/// <summary>
		/// Does not call Validate: only ID is read, and a null record throws when it is read.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.LimeApps dbObj)
		{
			string sqlString;

			try
			{
				// build sql string to DELETE record
				sqlString = "DELETE FROM LimeApps WHERE (ID='" + dbObj.ID.ToString() + "');";

			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlDeleteByID
		#endregion sql Strings ....................................................

	} // LimeApps
}
