/*
 * Builds SQLite statement text for the GrazingRates table, whose rows record pasture size, grazing
 * days, time grazed and a rate for a farm and crop year, optionally tied to a herd. The
 * constructor binds the static builders as delegates on a getSql item kept in SqlItem. The insert
 * and update builders validate the object, then write all twelve or eleven columns as literals:
 * quoted Guids and quote-doubled text, booleans as 1 or 0, and unquoted numbers. The select, the
 * ordering, which is left empty, and the deletes need no object data beyond ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    public class GrazingRates
    {
        #region Fields
        //The get Sql Item that will be sent to a QueryBuilder
        private getSql _sqlItem;
        #endregion

        #region Constructors
        /// <summary>
        /// Each assignment binds the overload whose signature fits that getSql member's delegate
        /// type.
        /// </summary>
        public GrazingRates()
        {
            getSql ptItem = new getSql();
            ptItem.CommandText = GrazingRates.CommandText;
            ptItem.Create = getSqlCreate;
            ptItem.OrderBy = getSqlOrderBy;
            ptItem.DeleteAll = getSqlDeleteAll;
            // DeleteAllByID is wired to the single-row delete by ID.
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
            // Returns all rates unordered and unfiltered.
            get { return "SELECT * FROM GrazingRates"; }
        }
        #endregion

        #region Methods
        //To create Sql
        public static string getSqlCreate()
        {
            string sqlCommand = "";
            // HerdID is a plain Guid column with no foreign key declared, unlike
            // GrazingAnimals.herdID, so deleting a herd does not cascade to rates that name it;
            // HerdName is kept as its own text column beside it. UseHerd is declared Boolean and
            // written as 1 or 0. IF NOT EXISTS means these definitions apply only when the table
            // is first created.
            sqlCommand = "" +
            "CREATE TABLE IF NOT EXISTS GrazingRates (" +
            "ID				Guid," +
            "farmID			Guid Not Null," +
            "Name			Text," +
            "UseHerd			Boolean," +
            "HerdName		Text," +
            "HerdID			Guid," +
            "CropYear		Integer Not Null Default '0'," +
            "TotalLbsPerDay		Real," +
            "PastureSize			Real," +
            "GrazingDays			Integer," +
            "PercentTimeGrazed	Integer," +
            "ApplicationRate		Real," +
            "CONSTRAINT pk_ID		PRIMARY KEY (ID)," +
            "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))" +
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
            Type t = obj.GetType();
            // Only an exact GrazingRates or List of GrazingRates matches; any other type returns
            // an empty string, and null throws at GetType.
            if (t.Equals(typeof(BasicDAL.GrazingRates)))
            {
                sqlCommand = getSqlInsert((BasicDAL.GrazingRates)obj);
            }
            else if (t.Equals(typeof(List<BasicDAL.GrazingRates>)))
            {
                sqlCommand = getSqlInsert((List<BasicDAL.GrazingRates>)obj);
            }
            return sqlCommand;
        }

        //To create Insert Sql
        public static string getSqlInsert(List<BasicDAL.GrazingRates> dbObjs)
        {
            // For the initial buffer, 50 rates start at 200 characters and 300 rates at 2048; the
            // builder enlarges itself either way.
            int iSize = 200;
            if (dbObjs.Count > iSize) iSize = 2048;
            StringBuilder sqlCommand = new StringBuilder("", iSize);

            foreach (BasicDAL.GrazingRates dbObj in dbObjs)
            {
                // Concatenates one ';'-terminated INSERT per rate, in list order.
                sqlCommand.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sqlCommand.ToString();
        }
        public static string getSqlInsert(BasicDAL.GrazingRates dbObj)
        {
            string sqlCommand = "";
            // Validate runs first, so any change or check it makes happens before the fields are
            // read.
            dbObj.Validate();

            try
            {
                // The column list and the VALUES list below must keep the same twelve positions in
                // the same order; a mismatch would put values into the wrong columns.
                sqlCommand = "INSERT OR REPLACE INTO GrazingRates";
                sqlCommand += " (ID,farmID,Name,UseHerd,HerdName,HerdID,CropYear,TotalLbsPerDay,PastureSize,GrazingDays,PercentTimeGrazed,ApplicationRate)";
                sqlCommand += " VALUES (";
                sqlCommand += " '" + dbObj.ID.ToString() + "'";
                sqlCommand += ",'" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",'" + dbObj.Name.Replace("'", "''") + "'";
                // Convert.ToInt32 maps true to 1 and false to 0, so UseHerd is stored as a number
                // rather than as text.
                sqlCommand += "," + (Convert.ToInt32(dbObj.UseHerd)).ToString();
                // Quotes in HerdName are doubled, as in Name above, and a null value in either
                // throws NullReferenceException, which the catch rethrows.
                sqlCommand += ",'" + dbObj.HerdName.Replace("'", "''") + "'";
                // HerdID is always written as a quoted Guid string, even when UseHerd is false.
                sqlCommand += ",'" + dbObj.HerdID.ToString() + "'";
                sqlCommand += "," + dbObj.CropYear.ToString();
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalLbsPerDay);
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PastureSize);
                // GrazingDays and PercentTimeGrazed are written as plain integers, unquoted,
                // matching their Integer columns.
                sqlCommand += "," + dbObj.GrazingDays.ToString();
                sqlCommand += "," + dbObj.PercentTimeGrazed.ToString();
                // The rate goes through SQLiteRealString.ToSQLiteRealString, like the other two
                // reals.
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.ApplicationRate);
                sqlCommand += ");";
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create Insert Sql
        public static string getSqlInsert(BasicDAL.GrazingRates dbObj, Boolean IsDirty)
        {
            string sqlCommand = "";
            dbObj.Validate();

            try
            {
                sqlCommand = "INSERT OR REPLACE INTO GrazingRates";
                sqlCommand += " (ID,farmID,Name,UseHerd,HerdName,HerdID,CropYear,TotalLbsPerDay,PastureSize,GrazingDays,PercentTimeGrazed,ApplicationRate)";
                sqlCommand += " VALUES (";
                sqlCommand += " '" + dbObj.ID.ToString() + "'";
                sqlCommand += ",'" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",'" + dbObj.Name.Replace("'", "''") + "'";
                sqlCommand += "," + (Convert.ToInt32(dbObj.UseHerd)).ToString();
                sqlCommand += ",'" + dbObj.HerdName.Replace("'", "''") + "'";
                sqlCommand += ",'" + dbObj.HerdID.ToString() + "'";
                sqlCommand += "," + dbObj.CropYear.ToString();
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalLbsPerDay);
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PastureSize);
                sqlCommand += "," + dbObj.GrazingDays.ToString();
                sqlCommand += "," + dbObj.PercentTimeGrazed.ToString();
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.ApplicationRate);
                sqlCommand += ");";
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create Update Sql
        public static string getSqlUpdateWhere(Object obj, string WhereSql)
        {
            // The cast throws InvalidCastException for any other type; null reaches Validate and
            // throws there.
            return getSqlUpdateWhere((BasicDAL.GrazingRates)obj, WhereSql);
        }

        //To create Update Sql
        public static string getSqlUpdateWhere(BasicDAL.GrazingRates dbObj, string WhereSql)
        {
            string sqlCommand = "";
            dbObj.Validate();
            // A null condition throws at Trim, and blank text falls back to this rate's ID. Text
            // lacking "where" in any case is prefixed, so farmID='f1' becomes " WHERE
            // farmID='f1';". The caller's text is otherwise inserted as given.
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
                // Writes all eleven non-key columns, including the 1/0 form of UseHerd, so every
                // matched row takes this object's full set of values.
                sqlCommand = "UPDATE GrazingRates SET ";
                sqlCommand += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sqlCommand += ",UseHerd=" + (Convert.ToInt32(dbObj.UseHerd)).ToString();
                sqlCommand += ",HerdName='" + dbObj.HerdName.Replace("'", "''") + "'";
                sqlCommand += ",HerdID='" + dbObj.HerdID.ToString() + "'";
                sqlCommand += ",CropYear=" + dbObj.CropYear.ToString();
                sqlCommand += ",TotalLbsPerDay=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalLbsPerDay);
                sqlCommand += ",PastureSize=" + SQLiteRealString.ToSQLiteRealString(dbObj.PastureSize);
                sqlCommand += ",GrazingDays=" + dbObj.GrazingDays.ToString();
                sqlCommand += ",PercentTimeGrazed=" + dbObj.PercentTimeGrazed.ToString();
                sqlCommand += ",ApplicationRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.ApplicationRate);
                sqlCommand += WhereSql;
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create Update Sql
        public static string getSqlUpdateByID(Object obj)
        {
            return getSqlUpdateByID((BasicDAL.GrazingRates)obj);
        }
        /// <summary>
        /// Uses the same SET list but is always restricted to this rate's ID; nothing changes if no
        /// row has that ID.
        /// </summary>
        public static string getSqlUpdateByID(BasicDAL.GrazingRates dbObj)
        {
            string sqlCommand = "";
            dbObj.Validate();

            try
            {
                sqlCommand = "UPDATE GrazingRates SET ";
                sqlCommand += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sqlCommand += ",UseHerd=" + (Convert.ToInt32(dbObj.UseHerd)).ToString();
                sqlCommand += ",HerdName='" + dbObj.HerdName.Replace("'", "''") + "'";
                sqlCommand += ",HerdID='" + dbObj.HerdID.ToString() + "'";
                sqlCommand += ",CropYear=" + dbObj.CropYear.ToString();
                sqlCommand += ",TotalLbsPerDay=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalLbsPerDay);
                sqlCommand += ",PastureSize=" + SQLiteRealString.ToSQLiteRealString(dbObj.PastureSize);
                sqlCommand += ",GrazingDays=" + dbObj.GrazingDays.ToString();
                sqlCommand += ",PercentTimeGrazed=" + dbObj.PercentTimeGrazed.ToString();
                sqlCommand += ",ApplicationRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.ApplicationRate);
                sqlCommand += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create delete all Sql
        public static string getSqlDeleteAll()
        {
            // Clears every rate row in one statement with no condition.
            string sqlCommand = "DELETE FROM GrazingRates";
            return sqlCommand;
        }

        //To create delete by ID Sql
        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((BasicDAL.GrazingRates)obj);
        }

        //To create delete by ID Sql
        public static string getSqlDeleteByID(BasicDAL.GrazingRates dbObj)
        {
            string sqlCommand = "";

            try
            {
                sqlCommand = "DELETE FROM GrazingRates WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sqlCommand;
        }
        #endregion
    }
}
