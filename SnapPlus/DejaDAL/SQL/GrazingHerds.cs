/*
 * Generates SQLite statements for the GrazingHerds table from SnapPlus.DejaDAL.GrazingHerds
 * objects, covering creation, select, ordering, insert-or-replace, update and delete. The
 * constructor packs the static builders into a getSql bundle held by SqlItem, so callers can reach
 * them through that one object. Row builders call Validate before reading fields. HerdName and
 * AnimalGroup are quoted with single quotes doubled, and CropYear and the two real totals are
 * written unquoted. The list insert concatenates per-row statements and skips any row whose
 * IsDirty flag is false.
 */
using System;
using System.Text;
using DejaVu.Collections.Generic;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Carries only the getSql bundle as instance state; all statement builders are static.
    /// </summary>
    public class GrazingHerds
    {
        /// <summary>
        /// Backing field for SqlItem; the constructor sets it, and the public setter allows the
        /// bundle to be replaced later.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// Create SQL Object Constructor
        /// </summary>
        public GrazingHerds()
        {
            getSql _sqlItemBuild;
            _sqlItemBuild = new getSql();
            // The select text is copied into the bundle as a string, not stored as a builder
            // method.
            _sqlItemBuild.CommandText = CommandText;
            _sqlItemBuild.Create = getSqlCreate;
            _sqlItemBuild.OrderBy = getSqlOrderBy;
            _sqlItemBuild.DeleteAll = getSqlDeleteAll;
            _sqlItemBuild.DeleteAllByID = getSqlDeleteByID;
            // Overloaded names such as getSqlInsert bind to the overload that matches the delegate
            // type of the getSql member receiving them.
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
                // Returns every column unordered; callers get the herd ordering from
                // getSqlOrderBy.
                return "SELECT * FROM GrazingHerds";
            }
        }


        /// <summary>
        /// Returns Create Table SQL Command String
        /// </summary>
        public static string getSqlCreate()
        {
            string sqlCommand;
            sqlCommand = "";
            // IF NOT EXISTS leaves an existing table and its rows untouched, so the statement can
            // safely run again.
            sqlCommand = sqlCommand + "CREATE TABLE IF NOT EXISTS GrazingHerds (";
            sqlCommand = sqlCommand + "    ID				Guid,";
            sqlCommand = sqlCommand + "farmID			Guid Not Null,";
            // CropYear may not be null; a row inserted without it gets the default '0'.
            sqlCommand = sqlCommand + "CropYear		Integer Not Null Default '0',";
            sqlCommand = sqlCommand + "HerdName			Text,";
            sqlCommand = sqlCommand + "AnimalGroup			Text,";
            sqlCommand = sqlCommand + "TotalAnimalUnits	Real,";
            sqlCommand = sqlCommand + "TotalDailyProduction	Real,";
            // ID is the primary key that INSERT OR REPLACE uses to find the row to overwrite.
            // GrazingAnimals rows reference this ID with ON DELETE CASCADE, so deleting a herd can
            // delete its animals.
            sqlCommand = sqlCommand + "CONSTRAINT pk_ID		PRIMARY KEY (ID),";
            // The farm foreign key has no ON DELETE action, so deleting a herd does not touch
            // Farms.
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
            // Sorts first by CropYear and then by HerdName within each year; for example, herds B
            // and A in year 2 follow a herd in year 1, with A before B.
            sqlCommand = sqlCommand + "ORDER BY CropYear,HerdName";
            return sqlCommand;
        }


        /// <summary>
        /// Returns Insert SQL Command String
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sqlCommand = "";
            // The runtime type must match exactly; a subclass, or any other object, falls through
            // and the method returns an empty string. A null obj throws on GetType.
            if (obj.GetType().Equals(typeof(SnapPlus.DejaDAL.GrazingHerds)))
            {
                sqlCommand = getSqlInsert((SnapPlus.DejaDAL.GrazingHerds)obj);
            }
            else if (obj.GetType().Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.GrazingHerds>)))
            {
                sqlCommand = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.GrazingHerds>)obj);
            }
            return sqlCommand;
        }

        /// <summary>
        /// Returns Insert SQL Command String
        /// </summary>
        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.GrazingHerds> dbObjs)
        {
            // A capacity hint only: 200 chars for up to 200 herds and 2048 for more. The builder
            // grows as needed.
            int builderSize = 200;
            if (dbObjs.Count > 200)
            {
                builderSize = 2048;
            }
            StringBuilder sb = new StringBuilder("", builderSize);
            // An empty list produces an empty string.
            foreach (SnapPlus.DejaDAL.GrazingHerds dbObj in dbObjs)
            {
                // Clean herds add an empty string, so the output holds only dirty herds'
                // statements, each terminated by a semicolon.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns Insert SQL Command String
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.GrazingHerds dbObj)
        {
            string sqlCommand = "";
            // Validate runs before any field is read, and an exception from it propagates to the
            // caller.
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE deletes any row with the same primary key ID and inserts this
                // one. Under SQLite's REPLACE, that delete can fire the cascade from
                // GrazingAnimals when foreign keys are enforced.
                sqlCommand = "INSERT OR REPLACE INTO GrazingHerds";
                sqlCommand += " (ID,farmID,CropYear,HerdName,AnimalGroup,TotalAnimalUnits,TotalDailyProduction)";
                sqlCommand = sqlCommand + " VALUES (";
                sqlCommand = sqlCommand + " '" + dbObj.ID.ToString() + "'";
                sqlCommand = sqlCommand + ",'" + dbObj.farmID.ToString() + "'";
                // CropYear is written as a bare integer.
                sqlCommand = sqlCommand + "," + dbObj.CropYear.ToString();
                // Single quotes are doubled so a name like Bob's herd stays inside its literal as
                // 'Bob''s herd'.
                sqlCommand = sqlCommand + ",'" + dbObj.HerdName.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",'" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                // Real totals go through ToSQLiteRealString and are written without quotes.
                sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalAnimalUnits);
                sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalDailyProduction);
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
        public static string getSqlInsert(SnapPlus.DejaDAL.GrazingHerds dbObj, bool IsDirty)
        {
            string sqlCommand = "";
            // Validate runs even when the herd is clean and no statement results.
            dbObj.Validate();
            try
            {
                // A clean herd yields an empty string, which is how the batch overload leaves it
                // out.
                if (dbObj.IsDirty == true)
                {
                    sqlCommand = "INSERT OR REPLACE INTO GrazingHerds";
                    sqlCommand += " (ID,farmID,CropYear,HerdName,AnimalGroup,TotalAnimalUnits,TotalDailyProduction)";
                    sqlCommand = sqlCommand + " VALUES (";
                    sqlCommand = sqlCommand + " '" + dbObj.ID.ToString() + "'";
                    sqlCommand = sqlCommand + ",'" + dbObj.farmID.ToString() + "'";
                    sqlCommand = sqlCommand + "," + dbObj.CropYear.ToString();
                    sqlCommand = sqlCommand + ",'" + dbObj.HerdName.Replace("'", "''") + "'";
                    sqlCommand = sqlCommand + ",'" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                    sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalAnimalUnits);
                    sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalDailyProduction);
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
            // The cast throws InvalidCastException when obj is not a GrazingHerds; no type check
            // is done first.
            return getSqlUpdateWhere((SnapPlus.DejaDAL.GrazingHerds)obj, WhereSql);
        }

        /// <summary>
        /// Returns Update SQL Command String
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.GrazingHerds dbObj, string WhereSql)
        {
            string sqlCommand = "";
            dbObj.Validate();
            // Trimming makes a whitespace-only clause count as empty, so it falls back to the ID
            // condition.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // The default clause targets this herd's own ID.
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                // This is a case-insensitive substring test: a clause containing where anywhere is
                // kept as is, and any other clause, such as CropYear=2, becomes WHERE CropYear=2.
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // A space is added before the clause and a semicolon after it, so the clause follows
            // the last SET value directly.
            WhereSql = " " + WhereSql + ";";
            try
            {
                // Every column except ID is rewritten from the object, so the key itself never
                // changes.
                sqlCommand = "UPDATE GrazingHerds SET ";
                sqlCommand = sqlCommand + " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand = sqlCommand + ",CropYear=" + dbObj.CropYear.ToString();
                sqlCommand = sqlCommand + ",HerdName='" + dbObj.HerdName.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",AnimalGroup='" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",TotalAnimalUnits=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalAnimalUnits);
                sqlCommand = sqlCommand + ",TotalDailyProduction=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalDailyProduction);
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
            // The cast throws InvalidCastException when obj is not a GrazingHerds.
            return getSqlUpdateByID((SnapPlus.DejaDAL.GrazingHerds)obj);
        }

        /// <summary>
        /// Returns Update Where ID SQL Command String
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.GrazingHerds dbObj)
        {
            string sqlCommand = "";
            dbObj.Validate();
            try
            {
                // This uses the same SET list as the WHERE variant, with the condition fixed to
                // this herd's ID.
                sqlCommand = "UPDATE GrazingHerds SET ";
                sqlCommand = sqlCommand + " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand = sqlCommand + ",CropYear=" + dbObj.CropYear.ToString();
                sqlCommand = sqlCommand + ",HerdName='" + dbObj.HerdName.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",AnimalGroup='" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",TotalAnimalUnits=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalAnimalUnits);
                sqlCommand = sqlCommand + ",TotalDailyProduction=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalDailyProduction);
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
            // With no WHERE clause, this removes every herd row. It has no trailing semicolon.
            sqlCommand = "DELETE FROM GrazingHerds";
            return sqlCommand;
        }

        /// <summary>
        /// Returns Delete One Command String
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            // The cast throws InvalidCastException when obj is not a GrazingHerds.
            return getSqlDeleteByID((SnapPlus.DejaDAL.GrazingHerds)obj);
        }

        /// <summary>
        /// Returns Delete One Command String
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.GrazingHerds dbObj)
        {
            string sqlCommand = "";
            try
            {
                // Only the ID is read, and Validate is not called. Deleting a herd can cascade to
                // its GrazingAnimals rows.
                sqlCommand = "DELETE FROM GrazingHerds WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sqlCommand;
        }

    }
}
