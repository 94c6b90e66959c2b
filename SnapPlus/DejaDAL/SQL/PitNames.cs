/*
 * Builds SQLite statement text for the PitNames table, which holds only ID, farmID and Name: a
 * CREATE statement, the sort clause, and INSERT OR REPLACE, UPDATE and DELETE strings for other
 * code to run. The constructor packs these static builders into a getSql delegate holder; insert
 * and update builders call Validate first, quote the Guids and Name, and double any single quote
 * inside Name.
 */
namespace SnapPlus.DejaDAL.SQL
{
	using SnapPlus.SQL;

	using DejaVu.Collections.Generic;

	public class PitNames
	{
		private getSql _sqlItem;
		///<summary>New Class for PitNames</summary>
		public PitNames()
		{
			// Overloaded names bind to whichever overload matches each getSql delegate type.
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
		public static string CommandText { get { return "SELECT * FROM PitNames"; } }
	#endregion Properies and Strings ..........................................

		#region sql Strings .......................................................

		/// <summary>
		/// Name defaults to 'missing' only when an insert omits it, which the builders here never
		/// do; with foreign keys on, deleting a Farms row still referenced here fails, as fk_farmID
		/// has no ON DELETE action.
		/// </summary>
		public static string getSqlCreate()
		{
			string sqlString;

			sqlString = "";

			sqlString = sqlString + "CREATE TABLE IF NOT EXISTS PitNames (";
			sqlString = sqlString + "    ID				Guid,";
			sqlString = sqlString + "farmID			Guid Not Null,";
			sqlString = sqlString + "Name			Text	Not Null Default 'missing',";
			sqlString = sqlString + "CONSTRAINT pk_ID		PRIMARY KEY (ID),";
			sqlString = sqlString + "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)		REFERENCES Farms(ID))";
			sqlString = sqlString + ";";

			return sqlString;

		} // getSqlCreate
		/// <summary>
		/// No leading space or semicolon; rows with equal names come back in no set order.
		/// </summary>
		public static string getSqlOrderBy()
		{
			string sqlString;

			sqlString = "";

			sqlString = sqlString + "ORDER BY Name";

			return sqlString;

		} // getSqlOrderBy
		
		/// <summary>
		/// Exact-type dispatch; any other type returns an empty string and null throws from
		/// GetType.
		/// </summary>
		public static string getSqlInsert(object obj) // useful for insert values with foreign keys
		{
			string sqlString = "";
			System.Type objtype = obj.GetType();
			if (objtype.Equals(typeof(SnapPlus.DejaDAL.PitNames)))
			{
				sqlString = getSqlInsert((SnapPlus.DejaDAL.PitNames)obj);
			}
			else if (objtype.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.PitNames>)))
			{
				sqlString = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.PitNames>)obj);
			}
			return sqlString;
		}
		/// <summary>
		/// Concatenates statements for dirty records only; an empty or all-clean list gives an
		/// empty string.
		/// </summary>
		public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.PitNames> dbObjs) // useful for insert values with foreign keys
		{
			int cap = 200;
			if (dbObjs.Count > cap)
				cap = 2048;
			System.Text.StringBuilder sb = new System.Text.StringBuilder("", cap);

			foreach (SnapPlus.DejaDAL.PitNames dbObj in dbObjs)
			{
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}
		/// <summary>
		/// Emits a statement regardless of the dirty flag; an existing row with the same ID is
		/// replaced.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.PitNames dbObj) // useful for insert values with foreign keys
		{
			string sqlString = "";

			// validate all fields not allowed to be null
			dbObj.Validate();

			try
			{
				// build sql string to INSERT record
				sqlString = "INSERT OR REPLACE INTO PitNames";
				sqlString = sqlString + " (ID,farmID,Name)";
				sqlString = sqlString + " VALUES (";

				sqlString = sqlString + " '" + dbObj.ID.ToString() + "'";
				sqlString = sqlString + ",'" + dbObj.farmID.ToString() + "'";
				// A Name of Pit 'A' is written 'Pit ''A'''; a null Name throws on Replace.
				sqlString = sqlString + ",'" + dbObj.Name.Replace("'", "''") + "'";

				sqlString = sqlString + ");";
			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlInsert

		/// <summary>
		/// Empty string when dbObj.IsDirty is false; Validate runs before the check.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.PitNames dbObj, bool IsDirty) // useful for insert values with foreign keys
		{
			string sqlString = "";

			// validate all fields not allowed to be null
			dbObj.Validate();

			try
			{
				// build sql string to INSERT record
				if (dbObj.IsDirty)
				{
					sqlString = "INSERT OR REPLACE INTO PitNames";
					sqlString = sqlString + " (ID,farmID,Name)";
					sqlString = sqlString + " VALUES (";

					sqlString = sqlString + " '" + dbObj.ID.ToString() + "'";
					sqlString = sqlString + ",'" + dbObj.farmID.ToString() + "'";
					sqlString = sqlString + ",'" + dbObj.Name.Replace("'", "''") + "'";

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
			return getSqlUpdateWhere((SnapPlus.DejaDAL.PitNames)obj, WhereSql);
		}
		/// <summary>
		/// Sets farmID and Name on every row the filter matches, so a broad filter gives many rows
		/// the same name.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.PitNames dbObj, string WhereSql)
		{

			string sqlString;

			// validate all fields not allowed to be null
			dbObj.Validate();
			
			// Null throws; empty matches this record's ID; otherwise WHERE is prepended unless the
			// word already appears, so Name='x' ends as " WHERE Name='x';".
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0)
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			else if (!WhereSql.ToLower().Contains("where"))
				WhereSql = "WHERE " + WhereSql;
			WhereSql = " " + WhereSql + ";";

			try
			{
				// build sql string to UPDATE record
				sqlString = "UPDATE PitNames SET ";

				sqlString = sqlString + " farmID='" + dbObj.farmID.ToString() + "'";
				sqlString = sqlString + ",Name='" + dbObj.Name.Replace("'", "''") + "'";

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
			return getSqlUpdateByID((SnapPlus.DejaDAL.PitNames)obj);
		}
		/// <summary>
		/// Filters on this record's ID; a missing ID updates nothing without error.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.PitNames dbObj)
		{

			string sqlString;

			// validate all fields not allowed to be null
			dbObj.Validate();
			
			try
			{
				// build sql string to UPDATE record
				sqlString = "UPDATE PitNames SET ";

				sqlString = sqlString + " farmID='" + dbObj.farmID.ToString() + "'";
				sqlString = sqlString + ",Name='" + dbObj.Name.Replace("'", "''") + "'";

				sqlString = sqlString + " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlUpdateByID
	
		/// <summary>
		/// Deletes every row, with no trailing semicolon.
		/// </summary>
		public static string getSqlDeleteAll()
		{

			string sqlString;

			try
			{
				// build sql string to DELETE all record
				sqlString = "DELETE FROM PitNames";

			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlDeleteAll
	
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.DejaDAL.PitNames)obj);
		}
		/// <summary>
		/// No Validate call; only ID is read.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.PitNames dbObj)
		{
			string sqlString;

			try
			{
				// build sql string to DELETE record
				sqlString = "DELETE FROM PitNames WHERE (ID='" + dbObj.ID.ToString() + "');";

			}
			catch
			{
				throw;
			}

			return sqlString;

		} // getSqlDeleteByID
		#endregion sql Strings ....................................................

	} // PitNames
}
