/*
 * Builds SQLite statement text for the GrazingHerds table, whose rows are the parents that
 * GrazingAnimals.herdID points to. The constructor binds the static builders (create, ordering,
 * insert, update, delete) as delegates on a getSql item kept in SqlItem. Insert and update write
 * every column as a literal after calling the herd's Validate. Text has its single quotes doubled,
 * Guids are quoted, and numbers are unquoted. Results are ordered by crop year, then herd name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    public class GrazingHerds
    {
        #region Fields
        //The get Sql Item that will be sent to a QueryBuilder
        private getSql _sqlItem;
        #endregion

        #region Constructors
        /// <summary>
        /// Binds each builder by method group, so the overload taken for Insert, UpdateWhere,
        /// UpdateByID and DeleteAllByID follows the delegate types declared on getSql.
        /// </summary>
        public GrazingHerds()
        {
            getSql ptItem = new getSql();
            ptItem.CommandText = GrazingHerds.CommandText;
            ptItem.Create = getSqlCreate;
            ptItem.OrderBy = getSqlOrderBy;
            ptItem.DeleteAll = getSqlDeleteAll;
            // DeleteAllByID gets the delete keyed on one herd's ID, not the delete of all rows.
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
            // Returns every herd with no filter; the order comes from getSqlOrderBy.
            get { return "SELECT * FROM GrazingHerds"; }
        }
        #endregion

        #region Methods
        //To create Sql
        public static string getSqlCreate()
        {
            string sqlCommand = "";
            // The CropYear default '0' is stored as integer 0 through the column's integer
            // affinity and applies only to inserts that omit CropYear, which these builders never
            // do. IF NOT EXISTS leaves an existing table's columns untouched.
            sqlCommand = "" +
            "CREATE TABLE IF NOT EXISTS GrazingHerds (" +
            "    ID				Guid," +
            "farmID			Guid Not Null," +
            "CropYear		Integer Not Null Default '0'," +
            "HerdName			Text," +
            "AnimalGroup			Text," +
            "TotalAnimalUnits	Real," +
            "TotalDailyProduction	Real," +
            "CONSTRAINT pk_ID		PRIMARY KEY (ID)," +
            "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))" +
            ";";
            return sqlCommand;
        }

        //To create sql for order by clause
        public static string getSqlOrderBy()
        {
            string sqlCommand = "";
            // Sorts by year, then name: rows (2020,"B"), (2019,"Z") and (2020,"A") come out as
            // 2019 Z, 2020 A, 2020 B. The text has no leading space.
            sqlCommand = "ORDER BY CropYear,HerdName";
            return sqlCommand;
        }

        //To create Insert Sql
        public static string getSqlInsert(Object obj)
        {
            string sqlCommand = "";
            // Dispatches on the exact runtime type; anything other than a single herd or a List of
            // herds produces an empty string, and null throws at GetType.
            Type t = obj.GetType();
            if (t.Equals(typeof(BasicDAL.GrazingHerds)))
            {
                sqlCommand = getSqlInsert((BasicDAL.GrazingHerds)obj);
            }
            else if (t.Equals(typeof(List<BasicDAL.GrazingHerds>)))
            {
                sqlCommand = getSqlInsert((List<BasicDAL.GrazingHerds>)obj);
            }
            return sqlCommand;
        }

        //To create Insert Sql
        public static string getSqlInsert(List<BasicDAL.GrazingHerds> dbObjs)
        {
            // The capacity is a starting size only: up to 200 herds start at 200 characters and
            // more start at 2048.
            int iSize = 200;
            if (dbObjs.Count > iSize) iSize = 2048;
            StringBuilder sqlCommand = new StringBuilder("", iSize);

            foreach (BasicDAL.GrazingHerds dbObj in dbObjs)
            {
                // Appends one ';'-terminated statement per herd in list order, giving a
                // multi-statement batch.
                sqlCommand.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sqlCommand.ToString();
        }
        public static string getSqlInsert(BasicDAL.GrazingHerds dbObj)
        {
            string sqlCommand = "";
            // Validate is called before the fields are read, so its outcome governs the values
            // written.
            dbObj.Validate();

            try
            {
                // Replacing on the ID key means re-saving an existing herd overwrites its row
                // instead of failing on the primary key.
                sqlCommand = "INSERT OR REPLACE INTO GrazingHerds";
                sqlCommand += " (ID,farmID,CropYear,HerdName,AnimalGroup,TotalAnimalUnits,TotalDailyProduction)";
                sqlCommand += " VALUES (";
                sqlCommand += " '" + dbObj.ID.ToString() + "'";
                sqlCommand += ",'" + dbObj.farmID.ToString() + "'";
                // CropYear is written unquoted to match the Integer column.
                sqlCommand += "," + dbObj.CropYear.ToString();
                // Both text columns double their quotes; a null HerdName or AnimalGroup throws
                // here, and the catch rethrows the same exception.
                sqlCommand += ",'" + dbObj.HerdName.Replace("'", "''") + "'";
                sqlCommand += ",'" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAnimalUnits);
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalDailyProduction);
                sqlCommand += ");";
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create Insert Sql
        public static string getSqlInsert(BasicDAL.GrazingHerds dbObj, Boolean IsDirty)
        {
            string sqlCommand = "";
            dbObj.Validate();

            try
            {
                sqlCommand = "INSERT OR REPLACE INTO GrazingHerds";
                sqlCommand += " (ID,farmID,CropYear,HerdName,AnimalGroup,TotalAnimalUnits,TotalDailyProduction)";
                sqlCommand += " VALUES (";
                sqlCommand += " '" + dbObj.ID.ToString() + "'";
                sqlCommand += ",'" + dbObj.farmID.ToString() + "'";
                sqlCommand += "," + dbObj.CropYear.ToString();
                sqlCommand += ",'" + dbObj.HerdName.Replace("'", "''") + "'";
                sqlCommand += ",'" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAnimalUnits);
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalDailyProduction);
                sqlCommand += ");";
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create Update Sql
        public static string getSqlUpdateWhere(Object obj, string WhereSql)
        {
            // An uncast type throws InvalidCastException; null throws when Validate is called.
            return getSqlUpdateWhere((BasicDAL.GrazingHerds)obj, WhereSql);
        }

        //To create Update Sql
        public static string getSqlUpdateWhere(BasicDAL.GrazingHerds dbObj, string WhereSql)
        {
            string sqlCommand = "";
            dbObj.Validate();
            // A null condition throws at Trim, and a blank one falls back to this herd's ID. Text
            // without "where" in any case gets "WHERE " prefixed, so CropYear=2020 becomes " WHERE
            // CropYear=2020;". Text that already contains "where" is used as given.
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
                // Sets all six non-key columns from this herd, so every matching row receives the
                // same values; ID is never changed.
                sqlCommand = "UPDATE GrazingHerds SET ";
                sqlCommand += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",CropYear=" + dbObj.CropYear.ToString();
                sqlCommand += ",HerdName='" + dbObj.HerdName.Replace("'", "''") + "'";
                sqlCommand += ",AnimalGroup='" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                sqlCommand += ",TotalAnimalUnits=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAnimalUnits);
                sqlCommand += ",TotalDailyProduction=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalDailyProduction);
                sqlCommand += WhereSql;
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create Update Sql
        public static string getSqlUpdateByID(Object obj)
        {
            return getSqlUpdateByID((BasicDAL.GrazingHerds)obj);
        }
        /// <summary>
        /// Fixes the condition to this herd's ID; an ID with no row leaves the table unchanged.
        /// </summary>
        public static string getSqlUpdateByID(BasicDAL.GrazingHerds dbObj)
        {
            string sqlCommand = "";
            dbObj.Validate();

            try
            {
                sqlCommand = "UPDATE GrazingHerds SET ";
                sqlCommand += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",CropYear=" + dbObj.CropYear.ToString();
                sqlCommand += ",HerdName='" + dbObj.HerdName.Replace("'", "''") + "'";
                sqlCommand += ",AnimalGroup='" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                sqlCommand += ",TotalAnimalUnits=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAnimalUnits);
                sqlCommand += ",TotalDailyProduction=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalDailyProduction);
                sqlCommand += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create delete all Sql
        public static string getSqlDeleteAll()
        {
            // Also removes every GrazingAnimals row through its cascading herdID key when foreign
            // key enforcement is on.
            string sqlCommand = "DELETE FROM GrazingHerds";
            return sqlCommand;
        }

        //To create delete by ID Sql
        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((BasicDAL.GrazingHerds)obj);
        }

        //To create delete by ID Sql
        public static string getSqlDeleteByID(BasicDAL.GrazingHerds dbObj)
        {
            string sqlCommand = "";

            try
            {
                sqlCommand = "DELETE FROM GrazingHerds WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sqlCommand;
        }
        #endregion
    }
}
