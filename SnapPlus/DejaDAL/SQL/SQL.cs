/*
 * Builds SQLite statement text for the dbVersion and dbUsers tables from their SnapPlus.DejaDAL
 * entity objects. Each class's constructor packs its static builders into a getSql object as
 * delegates. Code holding only SqlItem can then produce create, insert, update and delete text
 * without knowing the table. Values are embedded as literals: strings are quoted with inner quotes
 * doubled, booleans become 0 or 1, and numbers are unquoted. Inserts use INSERT OR REPLACE keyed
 * on the ID primary key, and the list overload writes only entities whose IsDirty is true.
 */
using System;
using System.Text;

using DejaVu;

using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
	/// <summary>
	/// The SQL builder for the dbVersion table. It holds no entity data, only the getSql bundle,
	/// and every builder is static and takes a SnapPlus.DejaDAL.dbVersion entity.
	/// </summary>
	public class dbVersion {
		private getSql _sqlItem;
		/// <summary>
		/// Several builders are overloaded, so for each assignment the compiler binds the overload
		/// whose parameters match that getSql member's delegate type. DeleteAllByID receives
		/// getSqlDeleteByID, which removes only the row whose ID matches the given entity.
		/// </summary>
		public dbVersion() {
			getSql g = new getSql();
			g.CommandText = CommandText;
			g.Create = getSqlCreate;
			g.OrderBy = getSqlOrderBy;
			g.DeleteAll = getSqlDeleteAll;
			g.DeleteAllByID = getSqlDeleteByID;
			g.Insert = getSqlInsert;
			g.UpdateWhere = getSqlUpdateWhere;
			g.UpdateByID = getSqlUpdateByID;
			SqlItem = g;
		}
		#region Public Properties
		public getSql SqlItem {
			get { return _sqlItem;}
			set { _sqlItem = value;}
		}
        /// <summary>
        /// Selects every column with no WHERE or ORDER BY. getSqlOrderBy returns its clause without
        /// a leading space, so code that joins the two must add one.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM dbVersion"; }
        }
		#endregion
		#region Public SQL Helpers
		/// <summary>
		/// Because of IF NOT EXISTS, an existing table is left untouched: running this again
		/// neither fails nor adds columns that an older table lacks. The defaults apply only when a
		/// column is left out of an INSERT, and the inserts below name every column.
		/// </summary>
		public static string getSqlCreate() {
 			string sql = "";
			sql = sql + "CREATE TABLE IF NOT EXISTS dbVersion (";
			sql = sql + "    ID\t\t\t\t\tGuid,";
			sql = sql + "Filename\t\t\tText\t\tNot Null Default 'missing',";
			sql = sql + "FilePath\t\t\tText\t\tNot Null Default 'missing',";
			sql = sql + "R2MosesVersionDate\tText\t \tNot Null Default '2.4.1.0',";
			sql = sql + "A2809VersionDate\tText\t \tNot Null Default '2012-11-15',";
			sql = sql + "Version\t\t\t   \tText \t\tNot Null Default '1.132.6',";
			sql = sql + "Build\t\t\t\tText\t  \tNot Null Default '0',";
			sql = sql + "UpdateDate\t\t\tText\t \tNot Null Default '1980-01-01',";
			sql = sql + "UpdateBy\t\t\tText\t\tNot Null Default 'missing',";
			sql = sql + "SnapPlusVersion\t\tText\t\tNot Null Default '1980-01-01',";
			sql = sql + "ReportTreeViewState\tText\t\tNot Null Default '',";
			// INSERT OR REPLACE conflicts on this primary key. Inserting an entity whose ID
			// already exists replaces the old row.
			sql = sql + "CONSTRAINT pk_ID \tPRIMARY KEY (ID))";
			sql = sql + ";";

			return sql;
		}
		/// <summary>
		/// UpdateDate is Text, so DESC sorts by string comparison. That matches date order for
		/// yyyy-MM-dd strings: '2012-11-15' comes before the default '1980-01-01'.
		/// </summary>
		public static string getSqlOrderBy() {
			string sql = "";
			sql = sql + "ORDER BY UpdateDate DESC";
			return sql;
		}
		/// <summary>
		/// Dispatches on the exact runtime type through Type.Equals. A subclass or any other
		/// collection matches neither branch and yields an empty string, and a null obj throws at
		/// GetType.
		/// </summary>
		public static string getSqlInsert(object obj) {
            string sql = "";
            Type typ = obj.GetType();

            if (typ.Equals(typeof(SnapPlus.DejaDAL.dbVersion)))
            {
                sql = getSqlInsert((SnapPlus.DejaDAL.dbVersion)obj);
            }
            else if (typ.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.dbVersion>)))
            {
                sql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.dbVersion>)obj);
            }

            return sql;
		}
		public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.dbVersion> dbObjs) {
			// The capacity is only the starting buffer size, and StringBuilder grows as needed.
			int capacity = 200;
			if (dbObjs.Count > 200) {
				capacity = 2048;
			}
			StringBuilder sb = new StringBuilder("", capacity);
			// A clean entity adds an empty string, so an empty or all-clean list returns "". Each
			// dirty entity adds a full statement ending in ';', and these are joined with no
			// separator.
			foreach (SnapPlus.DejaDAL.dbVersion dbObj in dbObjs) {
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}
		/// <summary>
		/// Always emits a statement, whether the entity is dirty or not. Doubling quotes keeps each
		/// literal intact: a Filename of farm's.snap becomes 'farm''s.snap'. A null string field
		/// throws at Replace, and the catch passes that exception to the caller unchanged.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.dbVersion dbObj) {
			string sql = "";
			dbObj.Validate();
			try{
				sql = "INSERT OR REPLACE INTO dbVersion";
				sql = sql + " (ID,Filename,FilePath,R2MosesVersionDate,A2809VersionDate,Version,Build,UpdateDate,UpdateBy,SnapPlusVersion,ReportTreeViewState)";
				sql = sql + " VALUES (";
				sql = sql + " '" + dbObj.ID.ToString() + "'";
				sql = sql + ",'" + dbObj.Filename.Replace("'", "''") + "'";
				sql = sql + ",'" + dbObj.FilePath.Replace("'", "''") + "'";
				sql = sql + ",'" + dbObj.R2MosesVersionDate.Replace("'", "''") + "'";
				sql = sql + ",'" + dbObj.A2809VersionDate.Replace("'", "''") + "'";
				sql = sql + ",'" + dbObj.Version.Replace("'", "''") + "'";
				sql = sql + ",'" + dbObj.Build.Replace("'", "''") + "'";
				sql = sql + ",'" + dbObj.UpdateDate.Replace("'", "''") + "'";
				sql = sql + ",'" + dbObj.UpdateBy.Replace("'", "''") + "'";
				sql = sql + ",'" + dbObj.SnapPlusVersion.Replace("'", "''") + "'";
				sql = sql + ",'" + dbObj.ReportTreeViewState.Replace("'", "''") + "'";
				sql = sql + ");";
			} catch { throw; }
			return sql;
		}
		public static string getSqlInsert(SnapPlus.DejaDAL.dbVersion dbObj, bool IsDirty) {
			string sql = "";
			dbObj.Validate();
			try{
				// Whether any text is produced depends on the entity's own IsDirty. The IsDirty
				// argument plays no part in the test, and Validate has already run even when the
				// result is empty.
				if (dbObj.IsDirty) {
					sql = "INSERT OR REPLACE INTO dbVersion";
					sql = sql + " (ID,Filename,FilePath,R2MosesVersionDate,A2809VersionDate,Version,Build,UpdateDate,UpdateBy,SnapPlusVersion,ReportTreeViewState)";
					sql = sql + " VALUES (";
					sql = sql + " '" + dbObj.ID.ToString() + "'";
					sql = sql + ",'" + dbObj.Filename.Replace("'", "''") + "'";
					sql = sql + ",'" + dbObj.FilePath.Replace("'", "''") + "'";
					sql = sql + ",'" + dbObj.R2MosesVersionDate.Replace("'", "''") + "'";
					sql = sql + ",'" + dbObj.A2809VersionDate.Replace("'", "''") + "'";
					sql = sql + ",'" + dbObj.Version.Replace("'", "''") + "'";
					sql = sql + ",'" + dbObj.Build.Replace("'", "''") + "'";
					sql = sql + ",'" + dbObj.UpdateDate.Replace("'", "''") + "'";
					sql = sql + ",'" + dbObj.UpdateBy.Replace("'", "''") + "'";
					sql = sql + ",'" + dbObj.SnapPlusVersion.Replace("'", "''") + "'";
					sql = sql + ",'" + dbObj.ReportTreeViewState.Replace("'", "''") + "'";
					sql = sql + ");";
				}
			} catch { throw; }
			return sql;
		}
		public static string getSqlUpdateWhere(object obj, string WhereSql) {
			// A direct cast, so any type other than SnapPlus.DejaDAL.dbVersion throws
			// InvalidCastException. A null obj passes the cast and then fails at Validate.
			return getSqlUpdateWhere((SnapPlus.DejaDAL.dbVersion)obj, WhereSql);
		}
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.dbVersion dbObj, string WhereSql) {
			string sql = "";
			dbObj.Validate();
			// Blank text becomes a match on this entity's ID, and text lacking the word where in
			// any case gets WHERE prepended. For example, Version='1.2' ends up as ' WHERE
			// Version='1.2';' once the next line adds the space and semicolon.
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0) {WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";}
			else if (!WhereSql.ToLower().Contains("where")) {WhereSql = "WHERE " + WhereSql;}
			WhereSql = " " + WhereSql + ";";
			try{
				// Every non-key column is overwritten from this entity, so all rows matching the
				// clause get the same values. ID itself is never set.
				sql = "UPDATE dbVersion SET ";
				sql = sql + " Filename='" + dbObj.Filename.Replace("'", "''") + "'";
				sql = sql + ",FilePath='" + dbObj.FilePath.Replace("'", "''") + "'";
				sql = sql + ",R2MosesVersionDate='" + dbObj.R2MosesVersionDate.Replace("'", "''") + "'";
				sql = sql + ",A2809VersionDate='" + dbObj.A2809VersionDate.Replace("'", "''") + "'";
				sql = sql + ",Version='" + dbObj.Version.Replace("'", "''") + "'";
				sql = sql + ",Build='" + dbObj.Build.Replace("'", "''") + "'";
				sql = sql + ",UpdateDate='" + dbObj.UpdateDate.Replace("'", "''") + "'";
				sql = sql + ",UpdateBy='" + dbObj.UpdateBy.Replace("'", "''") + "'";
				sql = sql + ",SnapPlusVersion='" + dbObj.SnapPlusVersion.Replace("'", "''") + "'";
				sql = sql + ",ReportTreeViewState='" + dbObj.ReportTreeViewState.Replace("'", "''") + "'";
				sql = sql + WhereSql;
			} catch { throw; }
			return sql;
		}
		public static string getSqlUpdateByID(object obj) {
			return getSqlUpdateByID((SnapPlus.DejaDAL.dbVersion)obj);
		}
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.dbVersion dbObj) {
			string sql = "";
			dbObj.Validate();
			try{
				sql = "UPDATE dbVersion SET ";
				sql = sql + " Filename='" + dbObj.Filename.Replace("'", "''") + "'";
				sql = sql + ",FilePath='" + dbObj.FilePath.Replace("'", "''") + "'";
				sql = sql + ",R2MosesVersionDate='" + dbObj.R2MosesVersionDate.Replace("'", "''") + "'";
				sql = sql + ",A2809VersionDate='" + dbObj.A2809VersionDate.Replace("'", "''") + "'";
				sql = sql + ",Version='" + dbObj.Version.Replace("'", "''") + "'";
				sql = sql + ",Build='" + dbObj.Build.Replace("'", "''") + "'";
				sql = sql + ",UpdateDate='" + dbObj.UpdateDate.Replace("'", "''") + "'";
				sql = sql + ",UpdateBy='" + dbObj.UpdateBy.Replace("'", "''") + "'";
				sql = sql + ",SnapPlusVersion='" + dbObj.SnapPlusVersion.Replace("'", "''") + "'";
				sql = sql + ",ReportTreeViewState='" + dbObj.ReportTreeViewState.Replace("'", "''") + "'";
				// The row is chosen by the entity's ID, so at most that one row changes, and
				// nothing changes if no row has that ID.
				sql = sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
			} catch { throw; }
			return sql;
		}
		public static string getSqlDeleteAll() {
			// Has no WHERE clause, so it empties the whole table but keeps its definition.
			return "DELETE FROM dbVersion";
		}
		public static string getSqlDeleteByID(object obj) {
			return getSqlDeleteByID((SnapPlus.DejaDAL.dbVersion)obj);
		}
		/// <summary>
		/// Unlike the insert and update builders, this skips Validate and reads only ID.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.dbVersion dbObj) {
			string sql = "";
			try{
				sql = "DELETE FROM dbVersion WHERE (ID='" + dbObj.ID.ToString() + "');";
			} catch { throw ;}
			return sql;
		}
        #endregion
	}
	/// <summary>
	/// The SQL builder for dbUsers, wired the same way as dbVersion. Its column types add unquoted
	/// boolean, integer and double values to the statements.
	/// </summary>
	public class dbUsers {
		private getSql _sqlItem;
		public dbUsers() {
			getSql g = new getSql();
			g.CommandText = CommandText;
			g.Create = getSqlCreate;
			g.OrderBy = getSqlOrderBy;
			g.DeleteAll = getSqlDeleteAll;
			g.DeleteAllByID = getSqlDeleteByID;
			g.Insert = getSqlInsert;
			g.UpdateWhere = getSqlUpdateWhere;
			g.UpdateByID = getSqlUpdateByID;
			SqlItem = g;
		}
		#region Public Properties
		public getSql SqlItem {
			get { return _sqlItem;}
			set { _sqlItem = value;}
		}
        public static string CommandText
        {
            get { return "SELECT * FROM dbUsers"; }
        }
		#endregion
		#region Public SQL Helpers
		/// <summary>
		/// FilePath and ElapsedHours lack Not Null, so they alone may hold NULL. The '0' defaults
		/// on the Boolean and Integer columns are stored as the number 0 under SQLite type
		/// affinity.
		/// </summary>
		public static string getSqlCreate() {
 			string sql = "";
			sql = sql + "CREATE TABLE IF NOT EXISTS dbUsers (";
			sql = sql + "    ID\t\t\t\t\tGuid,";
			sql = sql + "OperatingSystem\tText\tNot Null Default '',";
			sql = sql + "Name\t\t\t\tText\t\tNot Null Default 'missing',";
			sql = sql + "FilePath\t\t\tText,";
			sql = sql + "ClosedProperly\t\tBoolean \tNot Null Default '0',";
			sql = sql + "InDateTime\t\t\tText\t\tNot Null Default '',";
			sql = sql + "OutDateTime\t\t\tText\t\tNot Null Default '',";
			sql = sql + "ElapsedHours\t\tDouble,";
			sql = sql + "Major\t\tInteger\t\tNot Null Default '0',";
			sql = sql + "Minor\t\tInteger\t\tNot Null Default '0',";
			sql = sql + "Build\t\tInteger\t\tNot Null Default '0',";
			sql = sql + "ReleaseNumber\t\tInteger\t\tNot Null Default '0',";
			sql = sql + "RepairVersionMask\tInteger\t\tNot Null Default '0',";
			sql = sql + "CONSTRAINT pk_ID\tPRIMARY KEY (ID))";
			sql = sql + ";";

			return sql;
		}
		/// <summary>
		/// InDateTime is Text, so newest-first order holds only if the stored strings compare in
		/// time order, as year-first formats do.
		/// </summary>
		public static string getSqlOrderBy() {
			string sql = "";
			sql = sql + "ORDER BY InDateTime DESC";
			return sql;
		}
		/// <summary>
		/// Uses the same exact-type dispatch as dbVersion. Anything other than a dbUsers or an
		/// UndoRedoList of them returns an empty string.
		/// </summary>
		public static string getSqlInsert(object obj) {
            string sql = "";
            Type typ = obj.GetType();

            if (typ.Equals(typeof(SnapPlus.DejaDAL.dbUsers)))
            {
                sql = getSqlInsert((SnapPlus.DejaDAL.dbUsers)obj);
            }
            else if (typ.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.dbUsers>)))
            {
                sql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.dbUsers>)obj);
            }

            return sql;
		}
		public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.dbUsers> dbObjs) {
			int capacity = 200;
			if (dbObjs.Count > 200) {
				capacity = 2048;
			}
			StringBuilder sb = new StringBuilder("", capacity);
			foreach (SnapPlus.DejaDAL.dbUsers dbObj in dbObjs) {
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sb.ToString();
		}
		public static string getSqlInsert(SnapPlus.DejaDAL.dbUsers dbObj) {
			string sql = "";
			dbObj.Validate();
			try{
				sql = "INSERT OR REPLACE INTO dbUsers";
				sql = sql + " (ID,OperatingSystem,Name,FilePath,ClosedProperly,InDateTime,OutDateTime,ElapsedHours,Major,Minor,Build,ReleaseNumber,RepairVersionMask)";
				sql = sql + " VALUES (";
				sql = sql + " '" + dbObj.ID.ToString() + "'";
				sql = sql + ",'" + dbObj.OperatingSystem.Replace("'", "''") + "'";
				sql = sql + ",'" + dbObj.Name.Replace("'", "''") + "'";
				sql = sql + ",'" + dbObj.FilePath.Replace("'", "''") + "'";
				// Convert.ToInt32 turns the bool into 1 or 0, written unquoted.
				sql = sql + "," + Convert.ToInt32(dbObj.ClosedProperly).ToString();
				sql = sql + ",'" + dbObj.InDateTime.Replace("'", "''") + "'";
				sql = sql + ",'" + dbObj.OutDateTime.Replace("'", "''") + "'";
				// ElapsedHours is formatted through SQLiteRealString rather than ToString. The
				// integer fields after it are unquoted ToString output.
				sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ElapsedHours);
				sql = sql + "," + dbObj.Major.ToString();
				sql = sql + "," + dbObj.Minor.ToString();
				sql = sql + "," + dbObj.Build.ToString();
				sql = sql + "," + dbObj.ReleaseNumber.ToString();
				sql = sql + "," + dbObj.RepairVersionMask.ToString();
				sql = sql + ");";
			} catch { throw; }
			return sql;
		}
		public static string getSqlInsert(SnapPlus.DejaDAL.dbUsers dbObj, bool IsDirty) {
			string sql = "";
			dbObj.Validate();
			try{
				if (dbObj.IsDirty) {
					sql = "INSERT OR REPLACE INTO dbUsers";
					sql = sql + " (ID,OperatingSystem,Name,FilePath,ClosedProperly,InDateTime,OutDateTime,ElapsedHours,Major,Minor,Build,ReleaseNumber,RepairVersionMask)";
					sql = sql + " VALUES (";
					sql = sql + " '" + dbObj.ID.ToString() + "'";
					sql = sql + ",'" + dbObj.OperatingSystem.Replace("'", "''") + "'";
					sql = sql + ",'" + dbObj.Name.Replace("'", "''") + "'";
					sql = sql + ",'" + dbObj.FilePath.Replace("'", "''") + "'";
					sql = sql + "," + Convert.ToInt32(dbObj.ClosedProperly).ToString();
					sql = sql + ",'" + dbObj.InDateTime.Replace("'", "''") + "'";
					sql = sql + ",'" + dbObj.OutDateTime.Replace("'", "''") + "'";
					sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ElapsedHours);
					sql = sql + "," + dbObj.Major.ToString();
					sql = sql + "," + dbObj.Minor.ToString();
					sql = sql + "," + dbObj.Build.ToString();
					sql = sql + "," + dbObj.ReleaseNumber.ToString();
					sql = sql + "," + dbObj.RepairVersionMask.ToString();
					sql = sql + ");";
				}
			} catch { throw; }
			return sql;
		}
		public static string getSqlUpdateWhere(object obj, string WhereSql) {
			return getSqlUpdateWhere((SnapPlus.DejaDAL.dbUsers)obj, WhereSql);
		}
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.dbUsers dbObj, string WhereSql) {
			string sql = "";
			dbObj.Validate();
			// Handles the clause the same way as dbVersion: blank text matches this entity's ID,
			// and text without where gets WHERE prepended.
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0) {WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";}
			else if (!WhereSql.ToLower().Contains("where")) {WhereSql = "WHERE " + WhereSql;}
			WhereSql = " " + WhereSql + ";";
			try{
				sql = "UPDATE dbUsers SET ";
				sql = sql + " OperatingSystem='" + dbObj.OperatingSystem.Replace("'", "''") + "'";
				sql = sql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				sql = sql + ",FilePath='" + dbObj.FilePath.Replace("'", "''") + "'";
				sql = sql + ",ClosedProperly=" + Convert.ToInt32(dbObj.ClosedProperly).ToString();
				sql = sql + ",InDateTime='" + dbObj.InDateTime.Replace("'", "''") + "'";
				sql = sql + ",OutDateTime='" + dbObj.OutDateTime.Replace("'", "''") + "'";
				sql = sql + ",ElapsedHours=" + SQLiteRealString.ToSQLiteRealString(dbObj.ElapsedHours);
				sql = sql + ",Major=" + dbObj.Major.ToString();
				sql = sql + ",Minor=" + dbObj.Minor.ToString();
				sql = sql + ",Build=" + dbObj.Build.ToString();
				sql = sql + ",ReleaseNumber=" + dbObj.ReleaseNumber.ToString();
				sql = sql + ",RepairVersionMask=" + dbObj.RepairVersionMask.ToString();
				sql = sql + WhereSql;
			} catch { throw; }
			return sql;
		}
		public static string getSqlUpdateByID(object obj) {
			return getSqlUpdateByID((SnapPlus.DejaDAL.dbUsers)obj);
		}
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.dbUsers dbObj) {
			string sql = "";
			dbObj.Validate();
			try{
				sql = "UPDATE dbUsers SET ";
				sql = sql + " OperatingSystem='" + dbObj.OperatingSystem.Replace("'", "''") + "'";
				sql = sql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				sql = sql + ",FilePath='" + dbObj.FilePath.Replace("'", "''") + "'";
				sql = sql + ",ClosedProperly=" + Convert.ToInt32(dbObj.ClosedProperly).ToString();
				sql = sql + ",InDateTime='" + dbObj.InDateTime.Replace("'", "''") + "'";
				sql = sql + ",OutDateTime='" + dbObj.OutDateTime.Replace("'", "''") + "'";
				sql = sql + ",ElapsedHours=" + SQLiteRealString.ToSQLiteRealString(dbObj.ElapsedHours);
				sql = sql + ",Major=" + dbObj.Major.ToString();
				sql = sql + ",Minor=" + dbObj.Minor.ToString();
				sql = sql + ",Build=" + dbObj.Build.ToString();
				sql = sql + ",ReleaseNumber=" + dbObj.ReleaseNumber.ToString();
				sql = sql + ",RepairVersionMask=" + dbObj.RepairVersionMask.ToString();
				// Keyed on the primary key, so at most the one row with this ID is updated.
				sql = sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
			} catch { throw; }
			return sql;
		}
		public static string getSqlDeleteAll() {
			return "DELETE FROM dbUsers";
		}
		public static string getSqlDeleteByID(object obj) {
			return getSqlDeleteByID((SnapPlus.DejaDAL.dbUsers)obj);
		}
		/// <summary>
		/// Skips Validate and reads only ID.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.dbUsers dbObj) {
			string sql = "";
			try{
				sql = "DELETE FROM dbUsers WHERE (ID='" + dbObj.ID.ToString() + "');";
			} catch { throw ;}
			return sql;
		}
        #endregion
	}
}
