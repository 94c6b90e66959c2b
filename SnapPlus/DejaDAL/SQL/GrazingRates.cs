/*
 * Produces SQLite statements for the GrazingRates table from SnapPlus.DejaDAL.GrazingRates
 * objects: create, select, ordering, insert-or-replace, update and delete. The constructor wires
 * the static builders into a getSql bundle stored in SqlItem, so they can be reached through that
 * one object. Each row builder validates the object first, then writes twelve columns in a fixed
 * order. Name, HerdName and the Guid fields are quoted, UseHerd becomes 1 or 0, and the numeric
 * fields are unquoted. Inserting a list emits statements only for rows whose IsDirty flag is set.
 */
using System;
using System.Text;
using DejaVu.Collections.Generic;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Its only instance state is the getSql bundle; the builders are static and usable without an
    /// instance.
    /// </summary>
    public class GrazingRates
    {
        /// <summary>
        /// Backing field for SqlItem; the constructor fills it, and the public setter lets a caller
        /// replace the bundle.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// Create SQL Object Constructor
        /// </summary>
        public GrazingRates()
        {
            getSql _sqlItemBuild;
            _sqlItemBuild = new getSql();
            // The bundle keeps the select text as a plain string copied from the static property.
            _sqlItemBuild.CommandText = CommandText;
            _sqlItemBuild.Create = getSqlCreate;
            _sqlItemBuild.OrderBy = getSqlOrderBy;
            _sqlItemBuild.DeleteAll = getSqlDeleteAll;
            _sqlItemBuild.DeleteAllByID = getSqlDeleteByID;
            // Each overloaded builder name converts to the overload that fits the delegate type of
            // the getSql member it is assigned to.
            _sqlItemBuild.Insert = getSqlInsert;
            _sqlItemBuild.UpdateWhere = getSqlUpdateWhere;
            _sqlItemBuild.UpdateByID = getSqlUpdateByID;
            SqlItem = _sqlItemBuild;
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Returns Select [fields] From [table] SQL Command String
        /// </summary>
        public static string CommandText
        {
            get
            {
                // Returns all columns with no ORDER BY; getSqlOrderBy returns an empty string for
                // this table.
                return "SELECT * FROM GrazingRates";
            }
        }


        /// <summary>
        /// Returns Create Table SQL Command String
        /// </summary>
        public static string getSqlCreate()
        {
            string sqlCommand;
            sqlCommand = "";
            // IF NOT EXISTS lets the statement run against a database that already has the table,
            // leaving its rows in place.
            sqlCommand = sqlCommand + "CREATE TABLE IF NOT EXISTS GrazingRates (";
            sqlCommand = sqlCommand + "ID				Guid,";
            sqlCommand = sqlCommand + "farmID			Guid Not Null,";
            sqlCommand = sqlCommand + "Name			Text,";
            // UseHerd is declared Boolean; the builders write it as the integer 1 or 0.
            sqlCommand = sqlCommand + "UseHerd			Boolean,";
            sqlCommand = sqlCommand + "HerdName		Text,";
            // HerdID is a Guid column that may be null and has no foreign key. Unlike
            // GrazingAnimals.herdID, deleting a herd does not remove rate rows.
            sqlCommand = sqlCommand + "HerdID			Guid,";
            // CropYear must be non-null; an insert that omits it gets the default '0'.
            sqlCommand = sqlCommand + "CropYear		Integer Not Null Default '0',";
            sqlCommand = sqlCommand + "TotalLbsPerDay		Real,";
            sqlCommand = sqlCommand + "PastureSize			Real,";
            // GrazingDays and PercentTimeGrazed are whole numbers, while the sizes and rates are
            // real.
            sqlCommand = sqlCommand + "GrazingDays			Integer,";
            sqlCommand = sqlCommand + "PercentTimeGrazed	Integer,";
            sqlCommand = sqlCommand + "ApplicationRate		Real,";
            // The primary key on ID is what INSERT OR REPLACE matches when it overwrites an
            // existing rate.
            sqlCommand = sqlCommand + "CONSTRAINT pk_ID		PRIMARY KEY (ID),";
            // Only farmID is a foreign key, and it has no ON DELETE action.
            sqlCommand = sqlCommand + "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))";
            sqlCommand = sqlCommand + ";";
            return sqlCommand;
        }

        /// <summary>
        /// Returns Order By [fields] SQL Command String
        /// </summary>
        public static string getSqlOrderBy()
        {
            string sqlCommand;
            sqlCommand = "";
            // An empty string tells callers to add no ORDER BY for this table.
            return sqlCommand;
        }


        /// <summary>
        /// Returns Insert SQL Command String
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sqlCommand = "";
            // Matching is by exact runtime type, so subclasses and unrelated objects fall through
            // to an empty string. A null obj throws on GetType.
            if (obj.GetType().Equals(typeof(SnapPlus.DejaDAL.GrazingRates)))
            {
                sqlCommand = getSqlInsert((SnapPlus.DejaDAL.GrazingRates)obj);
            }
            else if (obj.GetType().Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.GrazingRates>)))
            {
                sqlCommand = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.GrazingRates>)obj);
            }
            return sqlCommand;
        }

        /// <summary>
        /// Returns Insert SQL Command String
        /// </summary>
        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.GrazingRates> dbObjs)
        {
            // The capacity is only a starting size: 200 chars for up to 200 rates and 2048 for
            // more. The builder expands as needed.
            int builderSize = 200;
            if (dbObjs.Count > 200)
            {
                builderSize = 2048;
            }
            StringBuilder sb = new StringBuilder("", builderSize);
            // An empty list returns an empty string.
            foreach (SnapPlus.DejaDAL.GrazingRates dbObj in dbObjs)
            {
                // Clean rates add an empty string, so the result is the dirty rates' statements
                // run together, each ending in a semicolon.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns Insert SQL Command String
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.GrazingRates dbObj)
        {
            string sqlCommand = "";
            // Validate runs before any field is read, and anything it throws reaches the caller.
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE removes any row that shares the primary key ID and inserts
                // this one, so one statement covers both new and existing rates.
                sqlCommand = "INSERT OR REPLACE INTO GrazingRates";
                // The column list and the values appended below must stay in the same order:
                // twelve columns, then twelve values.
                sqlCommand += " (ID,farmID,Name,UseHerd,HerdName,HerdID,CropYear,TotalLbsPerDay,PastureSize,GrazingDays,PercentTimeGrazed,ApplicationRate)";
                sqlCommand = sqlCommand + " VALUES (";
                sqlCommand = sqlCommand + " '" + dbObj.ID.ToString() + "'";
                sqlCommand = sqlCommand + ",'" + dbObj.farmID.ToString() + "'";
                // Single quotes are doubled inside text values, so a name like Joe's field becomes
                // 'Joe''s field'.
                sqlCommand = sqlCommand + ",'" + dbObj.Name.Replace("'", "''") + "'";
                // Convert.ToInt32 on a bool gives 1 for true and 0 for false, so the value is
                // written as a bare integer.
                sqlCommand = sqlCommand + "," + Convert.ToInt32(dbObj.UseHerd).ToString();
                sqlCommand = sqlCommand + ",'" + dbObj.HerdName.Replace("'", "''") + "'";
                // HerdID is written as quoted text, like ID and farmID.
                sqlCommand = sqlCommand + ",'" + dbObj.HerdID.ToString() + "'";
                sqlCommand = sqlCommand + "," + dbObj.CropYear.ToString();
                // Real values are formatted by ToSQLiteRealString and left unquoted.
                sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalLbsPerDay);
                sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PastureSize);
                // Integer fields use ToString with no quotes.
                sqlCommand = sqlCommand + "," + dbObj.GrazingDays.ToString();
                sqlCommand = sqlCommand + "," + dbObj.PercentTimeGrazed.ToString();
                sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ApplicationRate);
                sqlCommand += ");";
            }
            catch
            {
                throw;
            }
            return sqlCommand;
        }

        /// <summary>
        /// Returns Insert SQL Command String
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.GrazingRates dbObj, bool IsDirty)
        {
            string sqlCommand = "";
            // Validate runs even for a clean rate that produces no statement.
            dbObj.Validate();
            try
            {
                // A rate that is not dirty returns an empty string, which the batch insert appends
                // harmlessly.
                if (dbObj.IsDirty == true)
                {
                    sqlCommand = "INSERT OR REPLACE INTO GrazingRates";
                    sqlCommand += " (ID,farmID,Name,UseHerd,HerdName,HerdID,CropYear,TotalLbsPerDay,PastureSize,GrazingDays,PercentTimeGrazed,ApplicationRate)";
                    sqlCommand = sqlCommand + " VALUES (";
                    sqlCommand = sqlCommand + " '" + dbObj.ID.ToString() + "'";
                    sqlCommand = sqlCommand + ",'" + dbObj.farmID.ToString() + "'";
                    sqlCommand = sqlCommand + ",'" + dbObj.Name.Replace("'", "''") + "'";
                    sqlCommand = sqlCommand + "," + Convert.ToInt32(dbObj.UseHerd).ToString();
                    sqlCommand = sqlCommand + ",'" + dbObj.HerdName.Replace("'", "''") + "'";
                    sqlCommand = sqlCommand + ",'" + dbObj.HerdID.ToString() + "'";
                    sqlCommand = sqlCommand + "," + dbObj.CropYear.ToString();
                    sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalLbsPerDay);
                    sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PastureSize);
                    sqlCommand = sqlCommand + "," + dbObj.GrazingDays.ToString();
                    sqlCommand = sqlCommand + "," + dbObj.PercentTimeGrazed.ToString();
                    sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ApplicationRate);
                    sqlCommand += ");";
                }
            }
            catch
            {
                throw;
            }
            return sqlCommand;
        }

        /// <summary>
        /// Returns Update SQL Command String
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // The cast throws InvalidCastException when obj is not a GrazingRates; no type test
            // precedes it.
            return getSqlUpdateWhere((SnapPlus.DejaDAL.GrazingRates)obj, WhereSql);
        }

        /// <summary>
        /// Returns Update SQL Command String
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.GrazingRates dbObj, string WhereSql)
        {
            string sqlCommand = "";
            dbObj.Validate();
            // Trimming lets a whitespace-only clause fall back to the ID condition.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // The default condition selects this rate's own ID, the same row that
                // getSqlUpdateByID targets.
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                // This is a case-insensitive substring check: any clause containing where is kept
                // unchanged, while one like CropYear=3 becomes WHERE CropYear=3.
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // A leading space and a trailing semicolon are added, so the clause follows the last
            // SET value directly.
            WhereSql = " " + WhereSql + ";";
            try
            {
                // Eleven columns are set, covering everything except ID, so the primary key is
                // never rewritten here.
                sqlCommand = "UPDATE GrazingRates SET ";
                sqlCommand = sqlCommand + " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand = sqlCommand + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                // UseHerd is written as 1 or 0, the same as in the inserts.
                sqlCommand = sqlCommand + ",UseHerd=" + Convert.ToInt32(dbObj.UseHerd).ToString();
                sqlCommand = sqlCommand + ",HerdName='" + dbObj.HerdName.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",HerdID='" + dbObj.HerdID.ToString() + "'";
                sqlCommand = sqlCommand + ",CropYear=" + dbObj.CropYear.ToString();
                sqlCommand = sqlCommand + ",TotalLbsPerDay=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalLbsPerDay);
                sqlCommand = sqlCommand + ",PastureSize=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PastureSize);
                sqlCommand = sqlCommand + ",GrazingDays=" + dbObj.GrazingDays.ToString();
                sqlCommand = sqlCommand + ",PercentTimeGrazed=" + dbObj.PercentTimeGrazed.ToString();
                sqlCommand = sqlCommand + ",ApplicationRate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ApplicationRate);
                sqlCommand += WhereSql;
            }
            catch
            {
                throw;
            }
            return sqlCommand;
        }


        /// <summary>
        /// Returns Update SQL Command String
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            // The cast throws InvalidCastException when obj is not a GrazingRates.
            return getSqlUpdateByID((SnapPlus.DejaDAL.GrazingRates)obj);
        }

        /// <summary>
        /// Returns Update Where ID SQL Command String
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.GrazingRates dbObj)
        {
            string sqlCommand = "";
            dbObj.Validate();
            try
            {
                // This uses the same SET list as getSqlUpdateWhere, restricted to this rate's ID.
                // If no row has that ID, nothing is updated.
                sqlCommand = "UPDATE GrazingRates SET ";
                sqlCommand = sqlCommand + " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand = sqlCommand + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",UseHerd=" + Convert.ToInt32(dbObj.UseHerd).ToString();
                sqlCommand = sqlCommand + ",HerdName='" + dbObj.HerdName.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",HerdID='" + dbObj.HerdID.ToString() + "'";
                sqlCommand = sqlCommand + ",CropYear=" + dbObj.CropYear.ToString();
                sqlCommand = sqlCommand + ",TotalLbsPerDay=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalLbsPerDay);
                sqlCommand = sqlCommand + ",PastureSize=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PastureSize);
                sqlCommand = sqlCommand + ",GrazingDays=" + dbObj.GrazingDays.ToString();
                sqlCommand = sqlCommand + ",PercentTimeGrazed=" + dbObj.PercentTimeGrazed.ToString();
                sqlCommand = sqlCommand + ",ApplicationRate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ApplicationRate);
                sqlCommand = sqlCommand + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sqlCommand;
        }


        /// <summary>
        /// Returns Delete All Command String
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string sqlCommand;
            // The statement has no WHERE clause, so it clears every rate row. It has no trailing
            // semicolon.
            sqlCommand = "DELETE FROM GrazingRates";
            return sqlCommand;
        }

        /// <summary>
        /// Returns Delete One Command String
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            // The cast throws InvalidCastException when obj is not a GrazingRates.
            return getSqlDeleteByID((SnapPlus.DejaDAL.GrazingRates)obj);
        }

        /// <summary>
        /// Returns Delete One Command String
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.GrazingRates dbObj)
        {
            string sqlCommand = "";
            try
            {
                // Only the ID is read here, and Validate is not called before building the
                // statement.
                sqlCommand = "DELETE FROM GrazingRates WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sqlCommand;
        }

    }

}
