/*
 * Builds SQLite command strings for the GrazingAnimals table from SnapPlus.DejaDAL.GrazingAnimals
 * objects: table creation, select, ordering, insert-or-replace, updates and deletes. The
 * constructor gathers the static builders into one getSql bundle exposed through SqlItem, so
 * callers can reach this table's statements through that one object. Each row builder calls
 * Validate on the object before reading its fields. Text values are written with single quotes
 * doubled, Guid-typed fields are quoted, and integer and real fields are unquoted. The batch
 * insert joins single-row statements but emits only rows whose IsDirty flag is set.
 */
using System;
using System.Text;
using DejaVu.Collections.Generic;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Holds no row data; its only instance state is the getSql bundle, and every builder is static
    /// and can also be called directly.
    /// </summary>
    public class GrazingAnimals
    {
        /// <summary>
        /// Backing field for SqlItem; the constructor fills it, but the public setter lets a caller
        /// replace the whole bundle afterwards.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// Create SQL Object Constructor
        /// </summary>
        public GrazingAnimals()
        {
            getSql _sqlItemBuild;
            _sqlItemBuild = new getSql();
            // The bundle stores the select text itself, read once from the static property, rather
            // than a method that builds it.
            _sqlItemBuild.CommandText = CommandText;
            _sqlItemBuild.Create = getSqlCreate;
            _sqlItemBuild.OrderBy = getSqlOrderBy;
            _sqlItemBuild.DeleteAll = getSqlDeleteAll;
            // The single-row delete builder is stored under the bundle's DeleteAllByID member.
            _sqlItemBuild.DeleteAllByID = getSqlDeleteByID;
            // Each overloaded name binds to whichever overload matches the delegate type declared
            // on the getSql member it is assigned to.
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
                // Selects every column with no ordering; getSqlOrderBy supplies the ordering
                // separately, and for this table it is empty.
                return "SELECT * FROM GrazingAnimals";
            }
        }


        /// <summary>
        /// Returns Create Table SQL Command String
        /// </summary>
        public static string getSqlCreate()
        {
            string sqlCommand;
            sqlCommand = "";
            // IF NOT EXISTS makes the statement do nothing when the table already exists, so it
            // can run again without dropping data.
            sqlCommand = sqlCommand + "CREATE TABLE IF NOT EXISTS GrazingAnimals (";
            // Guid, Text, Integer and Real are declared type names; SQLite accepts any such name
            // and applies its affinity rules, so the builders below still write IDs as quoted
            // text.
            sqlCommand = sqlCommand + "ID				Guid,";
            sqlCommand = sqlCommand + "farmID			Guid Not Null,";
            sqlCommand = sqlCommand + "herdID			Guid Not Null,";
            sqlCommand = sqlCommand + "AnimalType			Text,";
            sqlCommand = sqlCommand + "NumberOfAnimals		Integer,";
            sqlCommand = sqlCommand + "DailyProduction		Real,";
            sqlCommand = sqlCommand + "TotalProduction		Real,";
            // The primary key on ID is what lets INSERT OR REPLACE below overwrite an existing row
            // that has the same ID.
            sqlCommand = sqlCommand + "CONSTRAINT pk_ID		PRIMARY KEY (ID),";
            sqlCommand = sqlCommand + "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
            // ON DELETE CASCADE removes a herd's animal rows when its GrazingHerds row is deleted,
            // as long as the SQLite connection enforces foreign keys. The farm key has no cascade.
            sqlCommand = sqlCommand + "CONSTRAINT fk_herdID	FOREIGN KEY (herdID)	REFERENCES GrazingHerds(ID)	ON DELETE CASCADE)";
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
            // An empty string means no ORDER BY for this table.
            return sqlCommand;
        }


        /// <summary>
        /// Returns Insert SQL Command String
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sqlCommand = "";
            // The test matches the exact runtime type, so a subclass of either type, or any other
            // object, falls through and yields an empty string. A null obj throws on GetType.
            if (obj.GetType().Equals(typeof(SnapPlus.DejaDAL.GrazingAnimals)))
            {
                sqlCommand = getSqlInsert((SnapPlus.DejaDAL.GrazingAnimals)obj);
            }
            else if (obj.GetType().Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.GrazingAnimals>)))
            {
                sqlCommand = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.GrazingAnimals>)obj);
            }
            return sqlCommand;
        }

        /// <summary>
        /// Returns Insert SQL Command String
        /// </summary>
        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.GrazingAnimals> dbObjs)
        {
            // The capacity is only a starting size: 200 chars for up to 200 rows and 2048 above
            // that. The builder grows as needed in either case.
            int builderSize = 200;
            if (dbObjs.Count > 200)
            {
                builderSize = 2048;
            }
            StringBuilder sb = new StringBuilder("", builderSize);
            // An empty list returns an empty string.
            foreach (SnapPlus.DejaDAL.GrazingAnimals dbObj in dbObjs)
            {
                // Clean rows add an empty string, so only dirty rows appear. For example, two
                // dirty rows and one clean row give two INSERT OR REPLACE statements back to back,
                // each ending in a semicolon.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns Insert SQL Command String
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.GrazingAnimals dbObj)
        {
            string sqlCommand = "";
            // Validate runs before any field is read, so whatever it checks or adjusts is
            // reflected in the generated values; an exception from it propagates to the caller.
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE removes any row sharing the primary key ID and inserts this
                // one, so the same statement serves both new and existing objects.
                sqlCommand = "INSERT OR REPLACE INTO GrazingAnimals";
                sqlCommand += " (ID,farmID,herdID,AnimalType,NumberOfAnimals,DailyProduction,TotalProduction)";
                sqlCommand = sqlCommand + " VALUES (";
                sqlCommand = sqlCommand + " '" + dbObj.ID.ToString() + "'";
                sqlCommand = sqlCommand + ",'" + dbObj.farmID.ToString() + "'";
                sqlCommand = sqlCommand + ",'" + dbObj.herdID.ToString() + "'";
                // Doubling single quotes keeps the text inside the SQL literal; for example, Ewe's
                // lamb is written as 'Ewe''s lamb'.
                sqlCommand = sqlCommand + ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + "," + dbObj.NumberOfAnimals.ToString();
                // Real values are formatted by ToSQLiteRealString and written unquoted, unlike the
                // text and Guid fields.
                sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DailyProduction);
                sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalProduction);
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
        public static string getSqlInsert(SnapPlus.DejaDAL.GrazingAnimals dbObj, bool IsDirty)
        {
            string sqlCommand = "";
            // Validate runs even for a clean object that produces no statement.
            dbObj.Validate();
            try
            {
                // An unchanged object returns an empty string, which lets the batch overload skip
                // it simply by appending.
                if (dbObj.IsDirty == true)
                {
                    sqlCommand = "INSERT OR REPLACE INTO GrazingAnimals";
                    sqlCommand += " (ID,farmID,herdID,AnimalType,NumberOfAnimals,DailyProduction,TotalProduction)";
                    sqlCommand = sqlCommand + " VALUES (";
                    sqlCommand = sqlCommand + " '" + dbObj.ID.ToString() + "'";
                    sqlCommand = sqlCommand + ",'" + dbObj.farmID.ToString() + "'";
                    sqlCommand = sqlCommand + ",'" + dbObj.herdID.ToString() + "'";
                    sqlCommand = sqlCommand + ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
                    sqlCommand = sqlCommand + "," + dbObj.NumberOfAnimals.ToString();
                    sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DailyProduction);
                    sqlCommand = sqlCommand + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalProduction);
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
            // The cast throws InvalidCastException for any other type; unlike
            // getSqlInsert(object), this method does no type test first.
            return getSqlUpdateWhere((SnapPlus.DejaDAL.GrazingAnimals)obj, WhereSql);
        }

        /// <summary>
        /// Returns Update SQL Command String
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.GrazingAnimals dbObj, string WhereSql)
        {
            string sqlCommand = "";
            dbObj.Validate();
            // Surrounding whitespace is trimmed first, so a blank clause counts as empty and falls
            // back to the ID condition.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // The default condition matches this object's own ID, the same condition that
                // getSqlUpdateByID uses.
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                // The test is a case-insensitive substring search, so any clause already
                // containing the letters where is used as given. For example, herdID='x' gets the
                // prefix and becomes WHERE herdID='x'.
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // The leading space separates the clause from the last SET value, so herdID='x' ends
            // the statement as WHERE herdID='x'; after the prefix is added.
            WhereSql = " " + WhereSql + ";";
            try
            {
                // Every column except ID is set, so this builder never changes the primary key.
                sqlCommand = "UPDATE GrazingAnimals SET ";
                sqlCommand = sqlCommand + " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand = sqlCommand + ",herdID='" + dbObj.herdID.ToString() + "'";
                sqlCommand = sqlCommand + ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",NumberOfAnimals=" + dbObj.NumberOfAnimals.ToString();
                sqlCommand = sqlCommand + ",DailyProduction=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DailyProduction);
                sqlCommand = sqlCommand + ",TotalProduction=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalProduction);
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
            // The cast throws InvalidCastException for any type other than GrazingAnimals.
            return getSqlUpdateByID((SnapPlus.DejaDAL.GrazingAnimals)obj);
        }

        /// <summary>
        /// Returns Update Where ID SQL Command String
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.GrazingAnimals dbObj)
        {
            string sqlCommand = "";
            dbObj.Validate();
            try
            {
                // This uses the same SET list as getSqlUpdateWhere, with the condition fixed to
                // this object's ID; an ID with no matching row updates nothing.
                sqlCommand = "UPDATE GrazingAnimals SET ";
                sqlCommand = sqlCommand + " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand = sqlCommand + ",herdID='" + dbObj.herdID.ToString() + "'";
                sqlCommand = sqlCommand + ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",NumberOfAnimals=" + dbObj.NumberOfAnimals.ToString();
                sqlCommand = sqlCommand + ",DailyProduction=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DailyProduction);
                sqlCommand = sqlCommand + ",TotalProduction=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalProduction);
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
            // There is no WHERE clause, so running this empties the whole table. Unlike the other
            // builders, it has no trailing semicolon.
            sqlCommand = "DELETE FROM GrazingAnimals";
            return sqlCommand;
        }

        /// <summary>
        /// Returns Delete One Command String
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            // The cast throws InvalidCastException for any type other than GrazingAnimals.
            return getSqlDeleteByID((SnapPlus.DejaDAL.GrazingAnimals)obj);
        }

        /// <summary>
        /// Returns Delete One Command String
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.GrazingAnimals dbObj)
        {
            string sqlCommand = "";
            try
            {
                // Validate is not called on this path; only the ID is read.
                sqlCommand = "DELETE FROM GrazingAnimals WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sqlCommand;
        }

    }
}
