/*
 * Builds SQLite statement text for the SnapManureCollected table from
 * SnapPlus.SnapPlusV1DAL.SnapManureCollected records, using the ID column to target single rows.
 * The constructor gathers the static generators into a getSql item. Inserts are dispatched by
 * runtime type to a single-record builder or a list builder, and each writes all twelve columns in
 * table order. The update builders write every column except ID and restrict the statement by a
 * caller condition or by the record's ID. The ID-based delete uses the same ID match. Text values
 * are quoted with single quotes doubled, integers go through ToString, and FLOAT values through
 * SQLiteRealString.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SnapPlus.SQL;

using SnapPlus.SnapPlusV1DAL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// Data access layer for the SnapManureCollected table
    /// </summary>
    public class SnapManureCollected
    {
        /// <summary>
        /// Constructor - Public to create new instance of an object
        /// </summary>
        public SnapManureCollected()
		{
            // Binds each getSql member to a static method here. For overloaded names, the compiler
            // chooses the overload matching that member's parameter types.
            getSql item = new getSql
            {
                CommandText = SnapManureCollected.CommandText,
                Create = SnapManureCollected.getSqlCreate,
                OrderBy = SnapManureCollected.getSqlOrderBy,
                DeleteAll = SnapManureCollected.getSqlDeleteAll,
                DeleteAllByID = SnapManureCollected.getSqlDeleteByID,
                Insert = SnapManureCollected.getSqlInsert,
                UpdateWhere = SnapManureCollected.getSqlUpdateWhere,
                UpdateByID = SnapManureCollected.getSqlUpdateByID
            };
            this.SqlItem = item;
		}

        /// <summary>
        /// Backing field for SqlItem. The constructor sets it, and the setter can replace it.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// Gets or sets the Sql Item
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Returns every row and column, unfiltered and unordered.
        /// </summary>
        public static string CommandText
        {
            get
            {
                return "SELECT * FROM SnapManureCollected";
            }
        }

        /// <summary>
        /// With IF NOT EXISTS, an existing table is kept unchanged. ID is a plain TEXT column with
        /// no uniqueness constraint, and PitSpreaderDate is stored as TEXT and written quoted. Any
        /// new column must be added here, in both insert builders and in both update builders.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql = "";

            sql = sql + "CREATE TABLE IF NOT EXISTS "; 
            sql = sql + "SnapManureCollected (" ;
            sql = sql + "ClientID TEXT," ;
            sql = sql + "FarmID TEXT," ;
            sql = sql + "ID TEXT," ;
            sql = sql + "Name TEXT," ;
            sql = sql + "Units TEXT," ;
            sql = sql + "PlanYear INTEGER," ;
            sql = sql + "collectionType INTEGER," ;
            sql = sql + "Size FLOAT," ;
            sql = sql + "Loads FLOAT," ;
            sql = sql + "PitSpreaderDate TEXT," ;
            sql = sql + "Total FLOAT," ;
            sql = sql + "Notes TEXT)" ;
            sql = sql + ";";
            return sql;
        }
        /// <summary>
        /// Always returns an empty string, so no ordering is supplied.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return "";
        }

        /// <summary>
        /// Generate the sql insert statement for obj
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getSqlInsert(object obj)
        {            
            // Only the exact record type or an exact List of it produces SQL; any other type
            // returns an empty string. A null obj throws at GetType.
            string sql = "";
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapManureCollected)))
            {
                sql = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapManureCollected)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.SnapPlusV1DAL.SnapManureCollected>)))
            {
                sql = getSqlInsert((List<SnapPlus.SnapPlusV1DAL.SnapManureCollected>)obj);
            }
            return sql;
        }

        /// <summary>
        /// Joins one semicolon-terminated INSERT per record, and an empty list yields an empty
        /// string.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapManureCollected> dbObjs)
        {
            // This is the initial capacity only; the builder expands as needed. For example, 10
            // records start at 200 characters and 500 records at 2048.
            int len = 200;
            if (dbObjs.Count > 200) len = 2048;
            StringBuilder sb = new StringBuilder("", len);
            foreach (SnapPlus.SnapPlusV1DAL.SnapManureCollected dbObj in dbObjs)
            {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Validate runs first. Then ClientID, FarmID, ID, Name, Units, PitSpreaderDate and Notes
        /// are quoted with single quotes doubled, so a note reading it's becomes 'it''s'. Size,
        /// Loads and Total are written through SQLiteRealString, and PlanYear and collectionType
        /// through ToString. A text field still null here makes Replace throw.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapManureCollected dbObj)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                // OR REPLACE replaces a row only on a UNIQUE or PRIMARY KEY conflict, and the
                // table as created declares none, ID included.
                sql = "INSERT OR REPLACE INTO SnapManureCollected";
                sql = sql + " (ClientID,FarmID,ID,Name,Units,PlanYear,collectionType,Size,Loads,PitSpreaderDate,Total,Notes)";
                sql = sql + " VALUES (";

                sql = sql + " '" + dbObj.ClientID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.FarmID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.ID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.Name.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.Units.Replace("'", "''") +"'";
                sql = sql + "," + dbObj.PlanYear.ToString();
                sql = sql + "," + dbObj.collectionType.ToString();
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Size);
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Loads);
                sql = sql + ",'" + dbObj.PitSpreaderDate.Replace("'", "''") +"'";
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Total);
                sql = sql + ",'" + dbObj.Notes.Replace("'", "''") +"'";
                sql = sql + ");";
            }
            catch
            {
                // Rethrows unchanged, so the caller sees the original exception.
                throw;
            }
            return sql;
        }
        /// <summary>
        /// Produces the same statement as the one-argument overload, and is the form the list
        /// builder calls.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapManureCollected dbObj, bool IsDirty)
        {


            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO SnapManureCollected";
                sql = sql + " (ClientID,FarmID,ID,Name,Units,PlanYear,collectionType,Size,Loads,PitSpreaderDate,Total,Notes)";
                sql = sql + " VALUES (";

                sql = sql + " '" + dbObj.ClientID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.FarmID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.ID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.Name.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.Units.Replace("'", "''") +"'";
                sql = sql + "," + dbObj.PlanYear.ToString();
                sql = sql + "," + dbObj.collectionType.ToString();
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Size);
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Loads);
                sql = sql + ",'" + dbObj.PitSpreaderDate.Replace("'", "''") +"'";
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Total);
                sql = sql + ",'" + dbObj.Notes.Replace("'", "''") +"'";
                sql = sql + ");";
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Generates the update sql.
        /// <para>assumes that WhereSql contains the conmplete Where clause. With or without the leading WHERE</para>
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="WhereSql"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {            
            // The direct cast throws InvalidCastException for other types, while a null obj fails
            // at Validate.
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapManureCollected)(obj), WhereSql);
        }

        /// <summary>
        /// Generates the update sql.
        /// <para>assumes that WhereSql contains the conmplete Where clause. With or without the leading WHERE</para>
        /// </summary>
        /// <param name="dbObj"></param>
        /// <param name="WhereSql"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapManureCollected dbObj, string WhereSql)
        {
            string sql = "";
            dbObj.Validate();
            // An empty condition defaults to matching this record's ID, with quotes doubled. Any
            // other condition gets WHERE prepended only when it contains no "where" in any letter
            // case. A leading space and semicolon are then added, so "Name='Pit A'" becomes "
            // WHERE Name='Pit A';".
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) WhereSql ="WHERE (ID='" + dbObj.ID.Replace("'", "''") + "');";
            if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";
            try
            {
                // The SET list covers every column except ID, so the ID that locates the row is
                // never changed by this statement.
                sql = "UPDATE SnapManureCollected SET ";
                sql = sql + " ClientID='" + dbObj.ClientID.Replace("'", "''") + "'";
                sql = sql + ",FarmID='" + dbObj.FarmID.Replace("'", "''") + "'";
                sql = sql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sql = sql + ",Units='" + dbObj.Units.Replace("'", "''") + "'";
                sql = sql + ",PlanYear=" + dbObj.PlanYear.ToString();
                sql = sql + ",collectionType=" + dbObj.collectionType.ToString();
                sql = sql + ",Size=" + SQLiteRealString.ToSQLiteRealString(dbObj.Size);
                sql = sql + ",Loads=" + SQLiteRealString.ToSQLiteRealString(dbObj.Loads);
                sql = sql + ",PitSpreaderDate='" + dbObj.PitSpreaderDate.Replace("'", "''") + "'";
                sql = sql + ",Total=" + SQLiteRealString.ToSQLiteRealString(dbObj.Total);
                sql = sql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";

                sql = sql + WhereSql;
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Casts directly to the record type before delegating.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapManureCollected)(obj));
        }

        /// <summary>
        /// Uses the same SET list as getSqlUpdateWhere, always limited to rows whose ID equals the
        /// record's ID with single quotes doubled.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapManureCollected dbObj)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "UPDATE SnapManureCollected SET ";
                sql = sql + " ClientID='" + dbObj.ClientID.Replace("'", "''") + "'";
                sql = sql + ",FarmID='" + dbObj.FarmID.Replace("'", "''")+ "'";
                sql = sql + ",Name='" + dbObj.Name.Replace("'", "''")+ "'";
                sql = sql + ",Units='" + dbObj.Units.Replace("'", "''")+ "'";
                sql = sql + ",PlanYear=" + dbObj.PlanYear.ToString();
                sql = sql + ",collectionType=" + dbObj.collectionType.ToString();
                sql = sql + ",Size=" + SQLiteRealString.ToSQLiteRealString(dbObj.Size);
                sql = sql + ",Loads=" + SQLiteRealString.ToSQLiteRealString(dbObj.Loads);
                sql = sql + ",PitSpreaderDate='" + dbObj.PitSpreaderDate.Replace("'", "''") + "'";
                sql = sql + ",Total=" + SQLiteRealString.ToSQLiteRealString(dbObj.Total);
                sql = sql + ",Notes='" + dbObj.Notes.Replace("'", "''")+ "'";

                // Every row sharing this ID is updated, since getSqlCreate declares ID without a
                // uniqueness constraint.
                sql = sql + " WHERE (ID='" + dbObj.ID.Replace("'", "''") + "');";
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Removes every row but keeps the table.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM SnapManureCollected";
        }
        /// <summary>
        /// The direct cast throws InvalidCastException for any other type.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapManureCollected)(obj));
        }
        /// <summary>
        /// Deletes every row whose ID equals the record's ID, so duplicates go together. Unlike the
        /// insert and update builders it does not call Validate, and a null ID throws at Replace.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapManureCollected dbObj)
        {
            string sql = "";

            try
            {
                // SQL statment 
                sql = "DELETE FROM SnapManureCollected WHERE (ID='" + dbObj.ID.Replace("'", "''") + "');";
            }
            catch 
            {
                // Rethrows the original exception unchanged.
                throw;
            }
            return sql;
        }

    }

}
