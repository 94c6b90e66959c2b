using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SnapPlus.SQL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// Builds the SQL text for the SnapNutrientApps table, which holds nutrient applications to
    /// fields. Values are written in as literals, so the text has to agree column for column with
    /// getSqlCreate.
    /// </summary>
    public class SnapNutrientApps
    {



        private getSql _sqlItem;
        public SnapNutrientApps()
        {
            // Binds the static builders into a getSql object so table-independent code can work
            // with this table. A changed signature on any builder breaks this initializer at
            // compile time.
            this.SqlItem = new getSql()
            {
                CommandText = SnapNutrientApps.CommandText,
                Create = SnapNutrientApps.getSqlCreate,
                OrderBy = SnapNutrientApps.getSqlOrderBy,
                DeleteAll = SnapNutrientApps.getSqlDeleteAll,
                DeleteAllByID = SnapNutrientApps.getSqlDeleteByID,
                Insert = SnapNutrientApps.getSqlInsert,
                UpdateWhere = SnapNutrientApps.getSqlUpdateWhere,
                UpdateByID = SnapNutrientApps.getSqlUpdateByID
            };
        }
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText
        {
            get
            {
                // The column order of the results follows the column order in getSqlCreate.
                return "SELECT * FROM SnapNutrientApps";
            }

        }
        ///<summary>
        /// This method provides programmatic access to the CreateSQLite table script
        /// for this database object. This allows programmers to verify the current database table
        /// against the database object for differences while debugging. 
        ///</summary>
        public static string getSqlCreate()
        {
            // IF NOT EXISTS keeps repeated runs harmless but leaves an older table's columns
            // unchanged. No key or unique constraint is declared, so INSERT OR REPLACE adds a row
            // on each call. nutrientAppIncorp and nutrientAppTotalAmount are INTEGER columns and
            // are written with ToString, not as reals. Keep this order identical to the insert
            // column lists.
            return "" +
                "CREATE TABLE IF NOT EXISTS SnapNutrientApps (" +
                    "clientID TEXT," +
                    "farmID TEXT," +
                    "fieldID TEXT," +
                    "seasonYear INTEGER," +
                    "nutrientAppID INTEGER," +
                    "nutrientAppSource TEXT," +
                    "nutrientAppDate TEXT," +
                    "nutrientAppAvailableP FLOAT," +
                    "nutrientAppAvailableN FLOAT," +
                    "nutrientAppAvailableK FLOAT," +
                    "nutrientAppSolid BOOLEAN," +
                    "nutrientAppFrozenGround BOOLEAN," +
                    "nutrientAppIncorp INTEGER," +
                    "nutrientAppRate FLOAT," +
                    "nutrientAppRateUnits TEXT," +
                    "nutrientAppTotalAmount INTEGER," +
                    "nutrientAppConfirmed BOOLEAN)" + ";";

        }


        ///<summary>
        /// This method provides programmatic access to the default order by SQL statement 
        /// for use in select queries.
        ///</summary>
        public static string getSqlOrderBy()
        {
            // Callers add the ORDER BY keyword, so an empty string means no ordering.
            return "";//orderby section doesn't include the ORDER BY
        }

        ///<summary>
        /// This method provides programmatic access to the Insert SQL statement 
        /// for use in data row creation queries.
        ///</summary>
        public static string getSqlInsert(object obj)
        {
            string sqlText = String.Empty;

            // The match is on the exact runtime type. Any other type, including arrays or other
            // collections of applications, returns an empty string. A null obj throws
            // NullReferenceException.
            Type type = obj.GetType();
            if (type.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapNutrientApps)))
                sqlText = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapNutrientApps)obj);
            else if (type.Equals(typeof(List<SnapPlus.SnapPlusV1DAL.SnapNutrientApps>)))
                sqlText = getSqlInsert((List<SnapPlus.SnapPlusV1DAL.SnapNutrientApps>)obj);

            return sqlText;
        }

        ///<summary>
        /// This method provides programmatic access to the Insert SQL statement 
        /// for use in data row creation queries.
        ///</summary>
        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapNutrientApps> dbObjs)
        {
            // This is only the starting size of the builder, which grows as rows are appended.
            int capacity = 200;
            if (dbObjs.Count > 200)
                capacity = 2048;
            StringBuilder sbSQL = new StringBuilder(string.Empty, capacity);
            // The statements are concatenated, each ending in ';', into one batch. An empty list
            // gives an empty string.
            foreach (SnapPlus.SnapPlusV1DAL.SnapNutrientApps aItem in dbObjs)
                sbSQL.Append(getSqlInsert(aItem, aItem.IsDirty));
            return sbSQL.ToString();
        }

        ///<summary>
        /// This method provides programmatic access to the Insert SQL statement 
        /// for use in data row creation queries.
        ///</summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapNutrientApps dbObj)
        {
            string sqlText = "";

            // Validate runs before any text is built, so its exceptions reach the caller before
            // any SQL exists.
            dbObj.Validate();

            try
            {
                sqlText = "INSERT OR REPLACE INTO SnapNutrientApps";
                sqlText += " (clientID,farmID,fieldID,seasonYear,nutrientAppID,nutrientAppSource,nutrientAppDate,nutrientAppAvailableP,nutrientAppAvailableN,nutrientAppAvailableK,nutrientAppSolid,nutrientAppFrozenGround,nutrientAppIncorp,nutrientAppRate,nutrientAppRateUnits,nutrientAppTotalAmount,nutrientAppConfirmed)";
                sqlText += " VALUES (";

                // Single quotes in text values are doubled, so a source named Smith's becomes
                // 'Smith''s'. A null string field throws NullReferenceException at Replace.
                sqlText += " '" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.fieldID.Replace("'", "''") + "'";
                // The integer values are written with ToString and are not quoted, so they land in
                // the INTEGER columns as numbers.
                sqlText += "," + dbObj.seasonYear.ToString();
                sqlText += "," + dbObj.nutrientAppID.ToString();
                sqlText += ",'" + dbObj.nutrientAppSource.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.nutrientAppDate.Replace("'", "''") + "'";
                sqlText += "," + dbObj.nutrientAppAvailableP.ToSQLiteRealString();
                sqlText += "," + dbObj.nutrientAppAvailableN.ToSQLiteRealString();
                sqlText += "," + dbObj.nutrientAppAvailableK.ToSQLiteRealString();
                // Booleans are written as 1 or 0 because SQLite stores no separate boolean type.
                sqlText += "," + Convert.ToInt32(dbObj.nutrientAppSolid).ToString();
                sqlText += "," + Convert.ToInt32(dbObj.nutrientAppFrozenGround).ToString();
                sqlText += "," + dbObj.nutrientAppIncorp.ToString();
                sqlText += "," + dbObj.nutrientAppRate.ToSQLiteRealString();
                sqlText += ",'" + dbObj.nutrientAppRateUnits.Replace("'", "''") + "'";
                sqlText += "," + dbObj.nutrientAppTotalAmount.ToString();
                sqlText += "," + Convert.ToInt32(dbObj.nutrientAppConfirmed).ToString();

                sqlText += ");";
            }
            catch
            {
                // A bare throw rethrows unchanged and keeps the original stack trace.
                throw;
            }

            return sqlText;
        }

        ///<summary>
        /// This method provides programmatic access to the Insert SQL statement 
        /// for use in data row creation queries.
        ///</summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapNutrientApps dbObj, bool IsDirty)
        {
            string sqlText = "";

            dbObj.Validate();

            try
            {
                sqlText = "INSERT OR REPLACE INTO SnapNutrientApps";
                sqlText += " (clientID,farmID,fieldID,seasonYear,nutrientAppID,nutrientAppSource,nutrientAppDate,nutrientAppAvailableP,nutrientAppAvailableN,nutrientAppAvailableK,nutrientAppSolid,nutrientAppFrozenGround,nutrientAppIncorp,nutrientAppRate,nutrientAppRateUnits,nutrientAppTotalAmount,nutrientAppConfirmed)";
                sqlText += " VALUES (";

                sqlText += " '" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.fieldID.Replace("'", "''") + "'";
                sqlText += "," + dbObj.seasonYear.ToString();
                sqlText += "," + dbObj.nutrientAppID.ToString();
                sqlText += ",'" + dbObj.nutrientAppSource.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.nutrientAppDate.Replace("'", "''") + "'";
                sqlText += "," + dbObj.nutrientAppAvailableP.ToSQLiteRealString();
                sqlText += "," + dbObj.nutrientAppAvailableN.ToSQLiteRealString();
                sqlText += "," + dbObj.nutrientAppAvailableK.ToSQLiteRealString();
                sqlText += "," + Convert.ToInt32(dbObj.nutrientAppSolid).ToString();
                sqlText += "," + Convert.ToInt32(dbObj.nutrientAppFrozenGround).ToString();
                sqlText += "," + dbObj.nutrientAppIncorp.ToString();
                sqlText += "," + dbObj.nutrientAppRate.ToSQLiteRealString();
                sqlText += ",'" + dbObj.nutrientAppRateUnits.Replace("'", "''") + "'";
                sqlText += "," + dbObj.nutrientAppTotalAmount.ToString();
                sqlText += "," + Convert.ToInt32(dbObj.nutrientAppConfirmed).ToString();

                sqlText += ");";
            }
            catch
            {
                throw;
            }


            return sqlText;

        }

        ///<summary>
        /// This method provides programmatic access to the UpdateWhere SQL statement 
        /// for use in data update queries.
        ///</summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // A direct cast means a wrong type throws InvalidCastException.
            return getSqlUpdateWhere(((SnapPlus.SnapPlusV1DAL.SnapNutrientApps)obj), WhereSql);
        }

        ///<summary>
        /// This method provides programmatic access to the UpdateWhere SQL statement 
        /// for use in data update queries.
        ///</summary>
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapNutrientApps dbObj, string WhereSql)
        {
            string sqlText = "";

            dbObj.Validate();

            // A null WhereSql throws NullReferenceException here. Validate has already run, even
            // if the result ends up empty.
            WhereSql = WhereSql.Trim();
            // A blank condition yields no statement at all, so a missing condition can never
            // update every application.
            if (WhereSql.Length == 0)
                return sqlText;
            // This is a case-insensitive substring test. "fieldID='F1'" becomes " WHERE
            // fieldID='F1';", while a condition already containing the word is kept as given.
            if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";

            try
            {
                sqlText = "UPDATE SnapNutrientApps SET ";
                // All columns are set, including the identifying ones, so only the condition
                // limits which rows change.
                sqlText += " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += ",fieldID='" + dbObj.fieldID.Replace("'", "''") + "'";
                sqlText += ",seasonYear=" + dbObj.seasonYear.ToString();
                sqlText += ",nutrientAppID=" + dbObj.nutrientAppID.ToString();
                sqlText += ",nutrientAppSource='" + dbObj.nutrientAppSource.Replace("'", "''") + "'";
                sqlText += ",nutrientAppDate='" + dbObj.nutrientAppDate.Replace("'", "''") + "'";
                sqlText += ",nutrientAppAvailableP=" + dbObj.nutrientAppAvailableP.ToSQLiteRealString();
                sqlText += ",nutrientAppAvailableN=" + dbObj.nutrientAppAvailableN.ToSQLiteRealString();
                sqlText += ",nutrientAppAvailableK=" + dbObj.nutrientAppAvailableK.ToSQLiteRealString();
                sqlText += ",nutrientAppSolid=" + Convert.ToInt32(dbObj.nutrientAppSolid).ToString();
                sqlText += ",nutrientAppFrozenGround=" + Convert.ToInt32(dbObj.nutrientAppFrozenGround).ToString();
                sqlText += ",nutrientAppIncorp=" + dbObj.nutrientAppIncorp.ToString();
                sqlText += ",nutrientAppRate=" + dbObj.nutrientAppRate.ToSQLiteRealString();
                sqlText += ",nutrientAppRateUnits='" + dbObj.nutrientAppRateUnits.Replace("'", "''") + "'";
                sqlText += ",nutrientAppTotalAmount=" + dbObj.nutrientAppTotalAmount.ToString();
                sqlText += ",nutrientAppConfirmed=" + Convert.ToInt32(dbObj.nutrientAppConfirmed).ToString();

                sqlText += WhereSql;
            }
            catch
            {
                throw;
            }

            return sqlText;

        }

        ///<summary>
        /// This method provides programmatic access to the UpdateByID SQL statement 
        /// for use in data update queries.
        ///</summary>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID(((SnapPlus.SnapPlusV1DAL.SnapNutrientApps)obj));
        }

        ///<summary>
        /// This method provides programmatic access to the UpdateByID SQL statement 
        /// for use in data update queries.
        ///</summary>
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapNutrientApps dbObj)
        {
            string sqlText = "";

            return sqlText;

        }

        ///<summary>
        /// This method provides programmatic access to the DeleteAll SQL statement 
        /// for use in data delete queries.
        ///</summary>
        public static string getSqlDeleteAll()
        {
            // There is no WHERE clause and no trailing ';', so this removes every application row.
            string sqlText = "DELETE FROM SnapNutrientApps";

            return sqlText;

        }

        ///<summary>
        /// This method provides programmatic access to the DeleteAllByID SQL statement 
        /// for use in data delete queries.
        ///</summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID(((SnapPlus.SnapPlusV1DAL.SnapNutrientApps)obj));
        }

        ///<summary>
        /// This method provides programmatic access to the DeleteAllByID SQL statement 
        /// for use in data delete queries.
        ///</summary>
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapNutrientApps dbObj)
        {
            string sqlText = "";

            return sqlText;

        }
    }
}
