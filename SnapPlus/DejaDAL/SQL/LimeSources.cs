/*
 * Builds SQLite statement text for the LimeSources table in the same shape as LimeApps: the
 * constructor packs the static builders into a getSql delegate holder, and the static methods
 * return CREATE, ORDER BY, INSERT OR REPLACE, UPDATE and DELETE strings for other code to run.
 * Insert and update builders call Validate, then write ID, farmID, limeID, limeName, IsActive,
 * CropYear and NI as literals, with Guids and limeName in single quotes, quotes inside limeName
 * doubled, IsActive as 0 or 1 and NI formatted by SQLiteRealString.
 */
namespace SnapPlus.DejaDAL.SQL
{
	using SnapPlus.SQL;

	using DejaVu.Collections.Generic;

	public class LimeSources
	{
		private getSql _sqlItem;
		///<summary>New Class for LimeSources</summary>
		public LimeSources()
		{
			// Each overloaded builder name binds to the overload whose signature fits the matching
			// delegate type on getSql.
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
		public static string CommandText { get { return "SELECT * FROM LimeSources"; } }
	#endregion Properies and Strings ..........................................

		#region sql Strings .......................................................

		/// <summary>
		/// When foreign keys are on, deleting a LimeNames row deletes its LimeSources rows, and
		/// those deletions cascade on to LimeApps rows through LimeApps.sourceID; deleting a
		/// still-referenced Farms row fails instead.
		/// </summary>
		public static string getSqlCreate()
		{
			string sqlString;

			sqlString = "";

			sqlString = sqlString + "CREATE TABLE IF NOT EXISTS LimeSources (";
			sqlString = sqlString + "    ID				Guid,";
			sqlString = sqlString + "farmID			Guid Not Null,";
			sqlString = sqlString + "limeID			Guid Not Null,";
			sqlString = sqlString + "limeName		Text,";
			sqlString = sqlString + "IsActive        Boolean 	Not Null Default '1',";
			sqlString = sqlString + "CropYear		Integer Not Null Default '0',";
			// The NI default of 65 applies only to inserts that omit the column; the builders here
			// always supply NI.
			sqlString = sqlString + "NI				Real		Not Null Default '65',";
			sqlString = sqlString + "CONSTRAINT pk_ID			PRIMARY KEY (ID),";
			sqlString = sqlString + "CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
			sqlString = sqlString + "CONSTRAINT fk_limeID		FOREIGN KEY (limeID)	REFERENCES LimeNames(ID)	ON DELETE CASCADE)";
			sqlString = sqlString + ";";

			return sqlString;

		} // getSqlCreate
		/// <summary>
		/// No leading space or semicolon; sorting is on limeName alone, so sources sharing a name
		/// come back in no set order.
		/// </summary>
		public static string getSqlOrderBy()
		{
			string sqlString;

			sqlString = "";

			sqlString = sqlString + "ORDER BY limeName";

			return sqlString;

		} // getSqlOrderBy
		
		/// <summary>
		/// Exact-type dispatch: a LimeSources record or an UndoRedoList of them; anything else
		/// yields an empty string, and null throws from GetType.
		/// </summary>
		public static string getSqlInsert(object obj) // useful for insert values with foreign keys
		{
			string sqlString = "";
			System.Type objtype = obj.GetType();
			if (objtype.Equals(typeof(SnapPlus.DejaDAL.LimeSources)))
			{
				sqlString = getSqlInsert((SnapPlus.DejaDAL.LimeSources)obj);
			}
			else if (objtype.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.LimeSources>)))
			{
				sqlString = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.LimeSources>)obj);
			}
			return sqlString;
		}
		/// <summary>
		/// One statement per dirty record, each ending in its own semicolon; an empty or all-clean
		/// list returns an empty string, and the 200 or 2048 capacity is only a starting size.
		/// </summary>
		public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.LimeSources> dbObjs) // useful for insert values with foreign keys
		{
			int cap = 200;
			if (dbObjs.Count > cap)
				cap = 2048;
			System.Text.StringBuilder sb = new System.Text.StringBuilder("", cap);

			foreach (SnapPlus.DejaDAL.LimeSources dbObj in dbObjs)
			{
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}
		public static string getSqlInsert(SnapPlus.DejaDAL.LimeSources dbObj) // useful for insert values with foreign keys
		{
			string sqlString = "";

			// validate all fields not allowed to be null
			dbObj.Validate();

			try
			{
				// build sql string to INSERT record
				sqlString = "INSERT OR REPLACE INTO LimeSources";
				// Values are matched to these columns by position, so keep the value lines in this
				// order.
				sqlString = sqlString + " (ID,farmID,limeID,limeName,IsActive,CropYear,NI)";
				sqlString = sqlString + " VALUES (";

				sqlString = sqlString + " '" + dbObj.ID.ToString() + "'";
				sqlString = sqlString + ",'" + dbObj.farmID.ToString() + "'";
				sqlString = sqlString + ",'" + dbObj.limeID.ToString() + "'";
				// Replace doubles quotes, so a name like Ag 'Hi-Cal' is written 'Ag ''Hi-Cal'''; a
				// null limeName throws here.
				sqlString = sqlString + ",'" + dbObj.limeName.Replace("'", "''") + "'";
				sqlString = sqlString + "," + System.Convert.ToInt32(dbObj.IsActive).ToString();
				sqlString = sqlString + "," + dbObj.CropYear.ToString();
				sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NI);

				sqlString = sqlString + ");";
			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlInsert

		/// <summary>
		/// Returns an empty string when dbObj.IsDirty is false, after Validate has already run.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.LimeSources dbObj, bool IsDirty) // useful for insert values with foreign keys
		{
			string sqlString = "";

			// validate all fields not allowed to be null
			dbObj.Validate();

			try
			{
				// build sql string to INSERT record
				if (dbObj.IsDirty)
				{
					sqlString = "INSERT OR REPLACE INTO LimeSources";
					sqlString = sqlString + " (ID,farmID,limeID,limeName,IsActive,CropYear,NI)";
					sqlString = sqlString + " VALUES (";

					sqlString = sqlString + " '" + dbObj.ID.ToString() + "'";
					sqlString = sqlString + ",'" + dbObj.farmID.ToString() + "'";
					sqlString = sqlString + ",'" + dbObj.limeID.ToString() + "'";
					sqlString = sqlString + ",'" + dbObj.limeName.Replace("'", "''") + "'";
					sqlString = sqlString + "," + System.Convert.ToInt32(dbObj.IsActive).ToString();
					sqlString = sqlString + "," + dbObj.CropYear.ToString();
					sqlString = sqlString + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NI);

					sqlString = sqlString + ");";
				}
			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlInsert

		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.DejaDAL.LimeSources)obj, WhereSql);
		}
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.LimeSources dbObj, string WhereSql)
		{

			string sqlString;

			// validate all fields not allowed to be null
			dbObj.Validate();
			
			// Null throws; empty matches this record's ID; text lacking the word where in any case
			// gets WHERE prepended; a leading space and closing semicolon are then added.
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0)
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			else if (!WhereSql.ToLower().Contains("where"))
				WhereSql = "WHERE " + WhereSql;
			WhereSql = " " + WhereSql + ";";

			try
			{
				// build sql string to UPDATE record
				sqlString = "UPDATE LimeSources SET ";

				sqlString = sqlString + " farmID='" + dbObj.farmID.ToString() + "'";
				sqlString = sqlString + ",limeID='" + dbObj.limeID.ToString() + "'";
				sqlString = sqlString + ",limeName='" + dbObj.limeName.Replace("'", "''") + "'";
				sqlString = sqlString + ",IsActive=" + System.Convert.ToInt32(dbObj.IsActive).ToString();
				sqlString = sqlString + ",CropYear=" + dbObj.CropYear.ToString();
				sqlString = sqlString + ",NI=" + SQLiteRealString.ToSQLiteRealString(dbObj.NI);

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
			return getSqlUpdateByID((SnapPlus.DejaDAL.LimeSources)obj);
		}
		/// <summary>
		/// Same SET list, filtered on this record's ID only.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.LimeSources dbObj)
		{

			string sqlString;

			// validate all fields not allowed to be null
			dbObj.Validate();
			
			try
			{
				// build sql string to UPDATE record
				sqlString = "UPDATE LimeSources SET ";

				sqlString = sqlString + " farmID='" + dbObj.farmID.ToString() + "'";
				sqlString = sqlString + ",limeID='" + dbObj.limeID.ToString() + "'";
				sqlString = sqlString + ",limeName='" + dbObj.limeName.Replace("'", "''") + "'";
				sqlString = sqlString + ",IsActive=" + System.Convert.ToInt32(dbObj.IsActive).ToString();
				sqlString = sqlString + ",CropYear=" + dbObj.CropYear.ToString();
				sqlString = sqlString + ",NI=" + SQLiteRealString.ToSQLiteRealString(dbObj.NI);

				sqlString = sqlString + " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlUpdateByID
	
		/// <summary>
		/// Deletes every row, which with foreign keys on also deletes every LimeApps row that
		/// references a deleted source through sourceID.
		/// </summary>
		public static string getSqlDeleteAll()
		{

			string sqlString;

			try
			{
				// build sql string to DELETE all record
				sqlString = "DELETE FROM LimeSources";

			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlDeleteAll
	
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.DejaDAL.LimeSources)obj);
		}
		/// <summary>
		/// No Validate call; only ID is read.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.LimeSources dbObj)
		{
			string sqlString;

			try
			{
				// build sql string to DELETE record
				sqlString = "DELETE FROM LimeSources WHERE (ID='" + dbObj.ID.ToString() + "');";

			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlDeleteByID
		#endregion sql Strings ....................................................

	} // LimeSources
}
