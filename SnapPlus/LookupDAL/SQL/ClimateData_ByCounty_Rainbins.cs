using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SnapPlus.LookupDAL;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// Builds the SQL text for the ClimateData_ByCounty_Rainbins lookup table and exposes it
    /// through a getSql bundle, so callers can work with any lookup table through the same
    /// delegates.
    /// </summary>
    public class ClimateData_ByCounty_Rainbins
    {
        private getSql _sqlItem;

        public ClimateData_ByCounty_Rainbins()
        {
            // Each member is bound as a delegate to a static method of this class, so the bundle
            // holds no per-instance state and every instance yields the same SQL.
            getSql i = new getSql()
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
            SqlItem = i;
        }

        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        /// <summary>
        /// Returns the command text.
        /// </summary>
        public static string CommandText
        {
            // Selects every column in table order, with no ORDER BY, because getSqlOrderBy returns
            // an empty string.
            get { return "SELECT * FROM ClimateData_ByCounty_Rainbins"; }
        }

        /// <summary>
        /// Gets the SQL needed to create a new table.
        /// </summary>
        /// <returns>string</returns>
        public static string getSqlCreate()
        {
            string strSql = "";
            // IF NOT EXISTS makes the create statement harmless to run again against a database
            // that already holds the table.
            strSql = strSql + "CREATE TABLE IF NOT EXISTS ClimateData_ByCounty_Rainbins (";
            // The column type is written as Guid, and ID values are written as quoted text by the
            // insert and update builders below.
            strSql = strSql + "ID\t\tGuid,";
            strSql = strSql + "CountyID\tGuid,";
            strSql = strSql + "MinValue\tReal,";
            strSql = strSql + "MaxValue\tReal,";
            strSql = strSql + "AvgValue\tReal,";
            strSql = strSql + "Fall\t\tReal,";
            strSql = strSql + "Spring\tReal,";
            strSql = strSql + "Summer\tReal,";
            strSql = strSql + "Winter  Real,";
            // The primary key on ID lets INSERT OR REPLACE overwrite an existing row that has the
            // same ID rather than adding a duplicate.
            strSql = strSql + "CONSTRAINT\tpk_ID PRIMARY KEY(ID))";
            strSql = strSql + ";";

            return strSql;
        }

        /// <summary>
        /// Gets the order by clause for SQL.
        /// </summary>
        /// <returns>string</returns>
        public static string getSqlOrderBy()
        {
            // Empty means no ordering clause is added, so row order is whatever SQLite returns.
            string strSql = "";

            return strSql;
        }

        /// <summary>
        /// Gets the SQL needed to insert a new row from a database object.
        /// </summary>
        /// <param name="obj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlInsert(object obj)
        {
            string strSql = "";

            // Dispatch is by exact runtime type, so a subclass or any other collection type
            // matches neither branch and gets an empty string, not an exception.
            Type ot = obj.GetType();
            if (ot.Equals(typeof(SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins)))
            {
                strSql = ClimateData_ByCounty_Rainbins.getSqlInsert((SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins)obj);
            }
            else if (ot.Equals(typeof(List<SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins>)))
            {
                strSql = ClimateData_ByCounty_Rainbins.getSqlInsert((List<SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins>)obj);
            }

            return strSql;
        }

        /// <summary>
        /// Gets the SQL needed to insert a new row from a database object.
        /// </summary>
        /// <param name="dbObjs">The List object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins> dbObjs)
        {
            // The capacity is only a starting size for the builder. Longer output still grows as
            // needed, so the threshold changes allocation, not the result.
            int lngSize = (dbObjs.Count <= 200) ? 200 : 2048;
            StringBuilder strSql = new StringBuilder("", lngSize);

            // The statements are joined with nothing in between, since each one already ends in a
            // semicolon. An empty list gives an empty string.
            foreach (SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins dbObj in dbObjs)
            {
                // IsDirty is passed through, but the two-argument overload builds the same
                // statement whatever its value.
                strSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return strSql.ToString();
        }

        /// <summary>
        /// Gets the SQL needed to insert a new row from a database object.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlInsert(SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins dbObj)
        {
            string strSql = "";

            // Validate runs before any text is built, so whatever it enforces on the object
            // applies to every insert.
            dbObj.Validate();

            try
            {
                // INSERT OR REPLACE turns this into an upsert keyed on the ID primary key.
                strSql = "INSERT OR REPLACE INTO ClimateData_ByCounty_Rainbins";
                strSql = strSql + " (ID,CountyID,MinValue,MaxValue,AvgValue,Fall,Spring,Summer,Winter)";
                strSql = strSql + " VALUES (";
                strSql = strSql + " '" + dbObj.ID.ToString() + "'";
                strSql = strSql + ",'" + dbObj.CountyID.ToString() + "'";
                // Real values go through ToSQLiteRealString on insert and in the update builders.
                // A change to how reals are written has to be made in both
                // places.
                strSql = strSql + "," + dbObj.MinValue.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.MaxValue.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.AvgValue.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.Fall.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.Spring.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.Summer.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.Winter.ToSQLiteRealString();
                strSql = strSql + ");";
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// Gets the SQL needed to insert a new row from a database object.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <param name="IsDirty">Flag if the record is dirty.</param>
        /// <returns>string</returns>
        public static string getSqlInsert(SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins dbObj, bool IsDirty)
        {
            string strSql = "";

            dbObj.Validate();

            try
            {
                strSql = "INSERT OR REPLACE INTO ClimateData_ByCounty_Rainbins";
                strSql = strSql + " (ID,CountyID,MinValue,MaxValue,AvgValue,Fall,Spring,Summer,Winter)";
                strSql = strSql + " VALUES (";
                strSql = strSql + " '" + dbObj.ID.ToString() + "'";
                strSql = strSql + ",'" + dbObj.CountyID.ToString() + "'";
                strSql = strSql + "," + dbObj.MinValue.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.MaxValue.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.AvgValue.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.Fall.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.Spring.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.Summer.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.Winter.ToSQLiteRealString();
                strSql = strSql + ");";
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// Gets the SQL needed to update a single row or the table.
        /// </summary>
        /// <param name="obj">The object containing the data.</param>
        /// <param name="WhereSql">The WHERE portion of the SQL.</param>
        /// <returns>string</returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins)obj, WhereSql);
        }

        /// <summary>
        /// Gets the SQL needed to update a single row or the table.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <param name="WhereSql">The WHERE portion of the SQL.</param>
        /// <returns>string</returns>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins dbObj, string WhereSql)
        {
            string strSql = "";

            dbObj.Validate();

            //fix where
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // This fallback already ends in ";", and the line after appends another, so the
                // statement ends in ";;".
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (WhereSql.ToLower().Contains("where") == false)
            {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is not in the SET list, so an update never changes a row's key.
                strSql = "UPDATE ClimateData_ByCounty_Rainbins SET ";
                strSql = strSql + " CountyID='" + dbObj.CountyID.ToString() + "'";
                strSql = strSql + ",MinValue=" + dbObj.MinValue.ToSQLiteRealString();
                strSql = strSql + ",MaxValue=" + dbObj.MaxValue.ToSQLiteRealString();
                strSql = strSql + ",AvgValue=" + dbObj.AvgValue.ToSQLiteRealString();
                strSql = strSql + ",Fall=" + dbObj.Fall.ToSQLiteRealString();
                strSql = strSql + ",Spring=" + dbObj.Spring.ToSQLiteRealString();
                strSql = strSql + ",Summer=" + dbObj.Summer.ToSQLiteRealString();
                strSql = strSql + ",Winter=" + dbObj.Winter.ToSQLiteRealString();
                strSql = strSql + WhereSql;
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// Gets the SQL needed to update a row.
        /// </summary>
        /// <param name="obj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins)obj);
        }

        /// <summary>
        /// Gets the SQL needed to update a row.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins dbObj)
        {
            string strSql = "";

            dbObj.Validate();

            try
            {
                strSql = "UPDATE ClimateData_ByCounty_Rainbins SET ";
                strSql = strSql + " CountyID='" + dbObj.CountyID.ToString() + "'";
                strSql = strSql + ",MinValue=" + dbObj.MinValue.ToSQLiteRealString();
                strSql = strSql + ",MaxValue=" + dbObj.MaxValue.ToSQLiteRealString();
                strSql = strSql + ",AvgValue=" + dbObj.AvgValue.ToSQLiteRealString();
                strSql = strSql + ",Fall=" + dbObj.Fall.ToSQLiteRealString();
                strSql = strSql + ",Spring=" + dbObj.Spring.ToSQLiteRealString();
                strSql = strSql + ",Summer=" + dbObj.Summer.ToSQLiteRealString();
                strSql = strSql + ",Winter=" + dbObj.Winter.ToSQLiteRealString();
                strSql = strSql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// Gets the SQL needed to delete all records.
        /// </summary>
        /// <returns>string</returns>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM ClimateData_ByCounty_Rainbins";
        }

        /// <summary>
        /// Gets the SQL needed to delete a row.
        /// </summary>
        /// <param name="obj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins)obj);
        }

        /// <summary>
        /// Gets the SQL needed to delete a row.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins dbObj)
        {
            string strSql = "";

            try
            {
                // Unlike the insert and update builders, this does not call Validate, so a delete
                // needs only the ID.
                strSql = "DELETE FROM ClimateData_ByCounty_Rainbins WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return strSql;
        }
    }
}
