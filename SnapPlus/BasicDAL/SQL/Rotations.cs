/*
 * Builds SQLite statement text for the Rotations table, which holds a farm-scoped name and a
 * system flag per row. The constructor binds the static builders as delegates on a getSql item
 * kept in SqlItem. Inserts are INSERT OR REPLACE keyed on ID and updates set every non-key column;
 * both call Validate first. Names are quoted with their quotes doubled, IsSystem is written as 1
 * or 0, and selects are ordered by Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    public class Rotations
    {
        #region Fields
        //The get Sql Item that will be sent to a QueryBuilder
        private getSql _sqlItem;
        #endregion

        #region Constructors
        /// <summary>
        /// The overloads bound here are selected by the delegate types of the getSql members they
        /// are assigned to.
        /// </summary>
        public Rotations()
        {
            getSql ptItem = new getSql();
            ptItem.CommandText = Rotations.CommandText;
            ptItem.Create = getSqlCreate;
            ptItem.OrderBy = getSqlOrderBy;
            ptItem.DeleteAll = getSqlDeleteAll;
            // DeleteAllByID holds the per-ID delete.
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
            get { return "SELECT * FROM Rotations"; }
        }
        #endregion

        #region Methods
        //To create Sql
        public static string getSqlCreate()
        {
            string sqlCommand = "";
            // The Name default 'missing' applies only when an INSERT omits Name; these builders
            // always write it, so a null Name fails at Replace instead. IsSystem defaults to 0
            // through the same omission rule. IF NOT EXISTS leaves an existing table as it is.
            sqlCommand = "" +
            "CREATE TABLE IF NOT EXISTS Rotations (" +
            "    ID				Guid," +
            "farmID			Guid Not Null," +
            "Name			Text	Not Null Default 'missing'," +
            "IsSystem		Boolean	DEFAULT '0'," +
            "CONSTRAINT pk_ID  		PRIMARY KEY (ID)," +
            "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))" +
            ";";
            return sqlCommand;
        }

        //To create sql for order by clause
        public static string getSqlOrderBy()
        {
            string sqlCommand = "";
            // Uses SQLite's default BINARY collation, so the sort is case-sensitive: "Zeta" comes
            // before "alpha".
            sqlCommand = "ORDER BY Name";
            return sqlCommand;
        }

        //To create Insert Sql
        public static string getSqlInsert(Object obj)
        {
            string sqlCommand = "";
            // Only the exact entity type or a List of it is handled; other types return an empty
            // string.
            Type t = obj.GetType();
            if (t.Equals(typeof(BasicDAL.Rotations)))
            {
                sqlCommand = getSqlInsert((BasicDAL.Rotations)obj);
            }
            else if (t.Equals(typeof(List<BasicDAL.Rotations>)))
            {
                sqlCommand = getSqlInsert((List<BasicDAL.Rotations>)obj);
            }
            return sqlCommand;
        }

        //To create Insert Sql
        public static string getSqlInsert(List<BasicDAL.Rotations> dbObjs)
        {
            // Starts at 200 characters for up to 200 rotations and at 2048 above that, growing as
            // needed.
            int iSize = 200;
            if (dbObjs.Count > iSize) iSize = 2048;
            StringBuilder sqlCommand = new StringBuilder("", iSize);

            foreach (BasicDAL.Rotations dbObj in dbObjs)
            {
                // Joins one ';'-terminated statement per rotation in list order.
                sqlCommand.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sqlCommand.ToString();
        }
        public static string getSqlInsert(BasicDAL.Rotations dbObj)
        {
            string sqlCommand = "";
            // Validate is called before Name and the flag are read.
            dbObj.Validate();

            try
            {
                // A rotation already stored under this ID is overwritten in place of a primary key
                // failure.
                sqlCommand = "INSERT OR REPLACE INTO Rotations";
                sqlCommand += " (ID,farmID,Name,IsSystem)";
                sqlCommand += " VALUES (";
                sqlCommand += " '" + dbObj.ID.ToString() + "'";
                sqlCommand += ",'" + dbObj.farmID.ToString() + "'";
                // Doubling quotes keeps the name a single literal: Corn 'A' becomes 'Corn ''A'''.
                sqlCommand += ",'" + dbObj.Name.Replace("'", "''") + "'";
                // Convert.ToInt32 turns IsSystem into 1 or 0 for the Boolean column.
                sqlCommand += "," + (Convert.ToInt32(dbObj.IsSystem)).ToString();
                sqlCommand += ");";
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create Insert Sql
        public static string getSqlInsert(BasicDAL.Rotations dbObj, Boolean IsDirty)
        {
            string sqlCommand = "";
            dbObj.Validate();

            try
            {
                sqlCommand = "INSERT OR REPLACE INTO Rotations";
                sqlCommand += " (ID,farmID,Name,IsSystem)";
                sqlCommand += " VALUES (";
                sqlCommand += " '" + dbObj.ID.ToString() + "'";
                sqlCommand += ",'" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",'" + dbObj.Name.Replace("'", "''") + "'";
                sqlCommand += "," + (Convert.ToInt32(dbObj.IsSystem)).ToString();
                sqlCommand += ");";
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create Update Sql
        public static string getSqlUpdateWhere(Object obj, string WhereSql)
        {
            // The cast throws InvalidCastException for a non-Rotations object; null fails at
            // Validate.
            return getSqlUpdateWhere((BasicDAL.Rotations)obj, WhereSql);
        }

        //To create Update Sql
        public static string getSqlUpdateWhere(BasicDAL.Rotations dbObj, string WhereSql)
        {
            string sqlCommand = "";
            dbObj.Validate();
            // A null condition throws at Trim, and blank text falls back to this rotation's ID.
            // Without "where" in any case, "WHERE " is prefixed, so IsSystem=1 becomes " WHERE
            // IsSystem=1;", which would give every system rotation this object's farmID and Name.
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
                sqlCommand = "UPDATE Rotations SET ";
                sqlCommand += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sqlCommand += ",IsSystem=" + (Convert.ToInt32(dbObj.IsSystem)).ToString();
                sqlCommand += WhereSql;
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create Update Sql
        public static string getSqlUpdateByID(Object obj)
        {
            return getSqlUpdateByID((BasicDAL.Rotations)obj);
        }
        /// <summary>
        /// Keyed on this rotation's ID; every column but ID is rewritten.
        /// </summary>
        public static string getSqlUpdateByID(BasicDAL.Rotations dbObj)
        {
            string sqlCommand = "";
            dbObj.Validate();

            try
            {
                sqlCommand = "UPDATE Rotations SET ";
                sqlCommand += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sqlCommand += ",IsSystem=" + (Convert.ToInt32(dbObj.IsSystem)).ToString();
                sqlCommand += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sqlCommand;
        }

        //To create delete all Sql
        public static string getSqlDeleteAll()
        {
            // Has no WHERE clause, so every rotation row is removed.
            string sqlCommand = "DELETE FROM Rotations";
            return sqlCommand;
        }

        //To create delete by ID Sql
        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((BasicDAL.Rotations)obj);
        }

        //To create delete by ID Sql
        public static string getSqlDeleteByID(BasicDAL.Rotations dbObj)
        {
            string sqlCommand = "";

            try
            {
                sqlCommand = "DELETE FROM Rotations WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sqlCommand;
        }
        #endregion
    }
}
