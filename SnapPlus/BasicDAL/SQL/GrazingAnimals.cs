/*
 * Builds SQLite statement text for the GrazingAnimals table. It covers the CREATE TABLE schema, a
 * full select, INSERT OR REPLACE for one object or a list, UPDATE by ID or by a caller-supplied
 * condition, and DELETE by ID or of all rows. The constructor binds these static builders as
 * delegates on a getSql item held in SqlItem, which is the only per-instance state. Values are
 * written into the text as literals: Guids and text in single quotes with embedded quotes doubled,
 * integers unquoted, and reals through SQLiteRealString. The insert and update builders call the
 * object's Validate before reading its fields, while delete by ID reads only ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    public class GrazingAnimals
    {
        #region Fields
        //The get Sql Item that will be sent to a QueryBuilder
        private getSql _sqlItem;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the getSql item once per instance. The delegate type of each getSql member
        /// chooses which overload of getSqlInsert, getSqlUpdateWhere, getSqlUpdateByID and
        /// getSqlDeleteByID gets bound, so changing a parameter list here can change the bound
        /// overload or stop this from compiling.
        /// </summary>
        public GrazingAnimals()
        {
            getSql ptItem = new getSql();
            ptItem.CommandText = GrazingAnimals.CommandText;
            ptItem.Create = getSqlCreate;
            ptItem.OrderBy = getSqlOrderBy;
            // DeleteAllByID receives the single-row delete keyed on ID, not getSqlDeleteAll.
            ptItem.DeleteAll = getSqlDeleteAll;
            ptItem.DeleteAllByID = getSqlDeleteByID;
            ptItem.Insert = getSqlInsert;
            ptItem.UpdateWhere = getSqlUpdateWhere;
            ptItem.UpdateByID = getSqlUpdateByID;
            SqlItem = ptItem;
        }
        #endregion

        #region Properties
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText
        {
            // Selects every column of every row, with no WHERE and no ORDER BY; ordering text
            // comes separately from getSqlOrderBy.
            get { return "SELECT * FROM GrazingAnimals"; }
        }
        #endregion

        #region Methods
        //To create Sql
        public static string getSqlCreate()
        {
            string sqlCommand = "";
            // IF NOT EXISTS makes this a no-op on a database that already has the table, so edits
            // to these columns do not reach an existing table. The herdID key cascades deletes:
            // removing a GrazingHerds row also removes its animals here when SQLite foreign key
            // enforcement is on for the connection.
            sqlCommand = "" +
            "CREATE TABLE IF NOT EXISTS GrazingAnimals (" +
            "ID				Guid," +
            "farmID			Guid Not Null," +
            "herdID			Guid Not Null," +
            "AnimalType			Text," +
            "NumberOfAnimals		Integer," +
            "DailyProduction		Real," +
            "TotalProduction		Real," +
            "CONSTRAINT pk_ID		PRIMARY KEY (ID)," +
            "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID)," +
            "CONSTRAINT fk_herdID	FOREIGN KEY (herdID)	REFERENCES GrazingHerds(ID)	ON DELETE CASCADE)" +
            ";";
            return sqlCommand;
        }

        //To create sql for order by clause
        public static string getSqlOrderBy()
        {
            string sqlCommand = "";
            // Returns an empty clause, so no ordering is supplied for this table.
            sqlCommand = "" +
            "";
            return sqlCommand;
        }

        //To create Insert Sql
        public static string getSqlInsert(Object obj)
        {
            string sqlCommand = "";
            // Matches the exact runtime type, so a subclass, an array or another collection type
            // falls through both branches and the method returns an empty string; a null obj
            // throws at GetType.
            Type t = obj.GetType();
            if (t.Equals(typeof(BasicDAL.GrazingAnimals)))
            {
                sqlCommand = getSqlInsert((BasicDAL.GrazingAnimals)obj);
            }
            else if (t.Equals(typeof(List<BasicDAL.GrazingAnimals>)))
            {
                sqlCommand = getSqlInsert((List<BasicDAL.GrazingAnimals>)obj);
            }
            return sqlCommand;
        }

        //To create Insert Sql
        public static string getSqlInsert(List<BasicDAL.GrazingAnimals> dbObjs)
        {
            // Sets the initial capacity only: 150 objects start at 200 characters and 201 objects
            // at 2048, and the builder grows past either as text is appended. An empty list
            // returns an empty string.
            int iSize = 200;
            if (dbObjs.Count > iSize) iSize = 2048;
            StringBuilder sqlCommand = new StringBuilder("", iSize);

            foreach (BasicDAL.GrazingAnimals dbObj in dbObjs)
            {
                // Each object yields its own statement ending in ';', appended in list order with
                // no separator, so the result is a batch of statements.
                sqlCommand.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sqlCommand.ToString();
        }
        public static string getSqlInsert(BasicDAL.GrazingAnimals dbObj)
        {
            string sqlCommand = "";
            // Validate runs before any field is read, so the statement carries the values as they
            // stand after it returns.
            dbObj.Validate();

            try
            {
                // INSERT OR REPLACE lets the same call both create and overwrite: a row already
                // holding this ID is replaced by one built from all seven values.
                sqlCommand = "INSERT OR REPLACE INTO GrazingAnimals";
                sqlCommand += " (ID,farmID,herdID,AnimalType,NumberOfAnimals,DailyProduction,TotalProduction)";
                sqlCommand += " VALUES (";
                // Guid.ToString gives the 36-character hyphenated form, quoted as text; the update
                // and delete builders match ID using the same form.
                sqlCommand += " '" + dbObj.ID.ToString() + "'";
                sqlCommand += ",'" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",'" + dbObj.herdID.ToString() + "'";
                // Doubling quotes keeps the text a single literal: O'Neil becomes 'O''Neil'. A
                // null AnimalType throws NullReferenceException here, and catch { throw; } passes
                // it on unchanged.
                sqlCommand += ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
                sqlCommand += "," + dbObj.NumberOfAnimals.ToString();
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.DailyProduction);
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalProduction);
                sqlCommand += ");";
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create Insert Sql
        public static string getSqlInsert(BasicDAL.GrazingAnimals dbObj, Boolean IsDirty)
        {
            string sqlCommand = "";
            dbObj.Validate();

            try
            {
                sqlCommand = "INSERT OR REPLACE INTO GrazingAnimals";
                sqlCommand += " (ID,farmID,herdID,AnimalType,NumberOfAnimals,DailyProduction,TotalProduction)";
                sqlCommand += " VALUES (";
                sqlCommand += " '" + dbObj.ID.ToString() + "'";
                sqlCommand += ",'" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",'" + dbObj.herdID.ToString() + "'";
                sqlCommand += ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
                sqlCommand += "," + dbObj.NumberOfAnimals.ToString();
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.DailyProduction);
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalProduction);
                sqlCommand += ");";
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create Update Sql
        public static string getSqlUpdateWhere(Object obj, string WhereSql)
        {
            // This is a direct cast: an object of another type throws InvalidCastException, and
            // null reaches Validate and throws NullReferenceException.
            return getSqlUpdateWhere((BasicDAL.GrazingAnimals)obj, WhereSql);
        }

        //To create Update Sql
        public static string getSqlUpdateWhere(BasicDAL.GrazingAnimals dbObj, string WhereSql)
        {
            string sqlCommand = "";
            dbObj.Validate();
            // A null WhereSql throws at Trim. Empty or blank input falls back to matching this
            // object's ID; otherwise, if "where" appears nowhere in the text (in any case), "WHERE
            // " is prefixed. The result then gets a leading space and a trailing ';', so
            // herdID='abc' becomes " WHERE herdID='abc';".
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!(WhereSql.ToLower().Contains("where")))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";

            try
            {
                // Sets every column except ID, so the key never changes and each matched row
                // receives all of this object's values.
                sqlCommand = "UPDATE GrazingAnimals SET ";
                sqlCommand += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",herdID='" + dbObj.herdID.ToString() + "'";
                sqlCommand += ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";
                sqlCommand += ",NumberOfAnimals=" + dbObj.NumberOfAnimals.ToString();
                sqlCommand += ",DailyProduction=" + SQLiteRealString.ToSQLiteRealString(dbObj.DailyProduction);
                sqlCommand += ",TotalProduction=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalProduction);
                sqlCommand += WhereSql;
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create Update Sql
        public static string getSqlUpdateByID(Object obj)
        {
            return getSqlUpdateByID((BasicDAL.GrazingAnimals)obj);
        }
        /// <summary>
        /// Uses the same SET list as getSqlUpdateWhere but is always keyed on this object's ID; if
        /// no row has that ID, the UPDATE changes nothing.
        /// </summary>
        public static string getSqlUpdateByID(BasicDAL.GrazingAnimals dbObj)
        {
            string sqlCommand = "";
            dbObj.Validate();

            try
            {
                sqlCommand = "UPDATE GrazingAnimals SET ";
                sqlCommand += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",herdID='" + dbObj.herdID.ToString() + "'";
                sqlCommand += ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";
                sqlCommand += ",NumberOfAnimals=" + dbObj.NumberOfAnimals.ToString();
                sqlCommand += ",DailyProduction=" + SQLiteRealString.ToSQLiteRealString(dbObj.DailyProduction);
                sqlCommand += ",TotalProduction=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalProduction);
                sqlCommand += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create delete all Sql
        public static string getSqlDeleteAll()
        {
            // Has no WHERE clause, so it clears the whole table.
            string sqlCommand = "DELETE FROM GrazingAnimals";
            return sqlCommand;
        }

        //To create delete by ID Sql
        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((BasicDAL.GrazingAnimals)obj);
        }

        //To create delete by ID Sql
        public static string getSqlDeleteByID(BasicDAL.GrazingAnimals dbObj)
        {
            string sqlCommand = "";

            try
            {
                sqlCommand = "DELETE FROM GrazingAnimals WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sqlCommand;
        }
        #endregion
    }
}
