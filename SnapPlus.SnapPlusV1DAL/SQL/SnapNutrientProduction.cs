using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SnapPlus.SQL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// Builds the SQL text for the SnapNutrientProduction table, which holds yearly manure
    /// production by livestock type. Values are written as literals, so the column lists must match
    /// getSqlCreate.
    /// </summary>
    public class SnapNutrientProduction
    {



        private getSql _sqlItem;
        public SnapNutrientProduction()
        {
            // Binds the static builders into a getSql object for table-independent callers.
            // Signature changes break this initializer at compile time.
            this.SqlItem = new getSql()
            {
                CommandText = SnapNutrientProduction.CommandText,
                Create = SnapNutrientProduction.getSqlCreate,
                OrderBy = SnapNutrientProduction.getSqlOrderBy,
                DeleteAll = SnapNutrientProduction.getSqlDeleteAll,
                DeleteAllByID = SnapNutrientProduction.getSqlDeleteByID,
                Insert = SnapNutrientProduction.getSqlInsert,
                UpdateWhere = SnapNutrientProduction.getSqlUpdateWhere,
                UpdateByID = SnapNutrientProduction.getSqlUpdateByID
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
                // The column order of the results follows getSqlCreate.
                return "SELECT * FROM SnapNutrientProduction";
            }

        }
        ///<summary>
        /// This method provides programmatic access to the CreateSQLite table script
        /// for this database object. This allows programmers to verify the current database table
        /// against the database object for differences while debugging. 
        ///</summary>
        public static string getSqlCreate()
        {
            // IF NOT EXISTS makes repeated runs harmless but leaves existing columns as they are.
            // Without a key or unique constraint, INSERT OR REPLACE adds a row on each call. Keep
            // this order identical to the insert column lists.
            return "" +
                "CREATE TABLE IF NOT EXISTS SnapNutrientProduction (" +
                    "clientID TEXT," +
                    "farmID TEXT," +
                    "planYear INTEGER," +
                    "animalType TEXT," +
                    "animalNumber INTEGER," +
                    "numberOfDays INTEGER," +
                    "solidCollected FLOAT," +
                    "liquidCollected FLOAT," +
                    "yearlyTons FLOAT," +
                    "yearlyGallons FLOAT)" + ";";

        }


        ///<summary>
        /// This method provides programmatic access to the default order by SQL statement 
        /// for use in select queries.
        ///</summary>
        public static string getSqlOrderBy()
        {
            // Callers supply the ORDER BY keyword; an empty string means no ordering.
            return "";//orderby section doesn't include the ORDER BY
        }

        ///<summary>
        /// This method provides programmatic access to the Insert SQL statement 
        /// for use in data row creation queries.
        ///</summary>
        public static string getSqlInsert(object obj)
        {
            string sqlText = String.Empty;

            // Only these exact types are handled. Anything else returns an empty string, and null
            // throws NullReferenceException.
            Type type = obj.GetType();
            if (type.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapNutrientProduction)))
                sqlText = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapNutrientProduction)obj);
            else if (type.Equals(typeof(List<SnapPlus.SnapPlusV1DAL.SnapNutrientProduction>)))
                sqlText = getSqlInsert((List<SnapPlus.SnapPlusV1DAL.SnapNutrientProduction>)obj);

            return sqlText;
        }

        ///<summary>
        /// This method provides programmatic access to the Insert SQL statement 
        /// for use in data row creation queries.
        ///</summary>
        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapNutrientProduction> dbObjs)
        {
            // This is only the starting capacity; the builder grows as needed.
            int capacity = 200;
            if (dbObjs.Count > 200)
                capacity = 2048;
            StringBuilder sbSQL = new StringBuilder(string.Empty, capacity);
            // One ';'-terminated statement is appended per row, and an empty list gives an empty
            // string.
            foreach (SnapPlus.SnapPlusV1DAL.SnapNutrientProduction aItem in dbObjs)
                sbSQL.Append(getSqlInsert(aItem, aItem.IsDirty));
            return sbSQL.ToString();
        }

        ///<summary>
        /// This method provides programmatic access to the Insert SQL statement 
        /// for use in data row creation queries.
        ///</summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapNutrientProduction dbObj)
        {
            string sqlText = "";

            dbObj.Validate();

            try
            {
                sqlText = "INSERT OR REPLACE INTO SnapNutrientProduction";
                sqlText += " (clientID,farmID,planYear,animalType,animalNumber,numberOfDays,solidCollected,liquidCollected,yearlyTons,yearlyGallons)";
                sqlText += " VALUES (";

                // Quotes are doubled in clientID, farmID and animalType, so a value with an
                // apostrophe stays inside its literal. A null one throws at Replace.
                sqlText += " '" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += "," + dbObj.planYear.ToString();
                sqlText += ",'" + dbObj.animalType.Replace("'", "''") + "'";
                // animalNumber and numberOfDays are written unquoted as integers, and the
                // collected amounts and yearly totals are written as reals.
                sqlText += "," + dbObj.animalNumber.ToString();
                sqlText += "," + dbObj.numberOfDays.ToString();
                sqlText += "," + dbObj.solidCollected.ToSQLiteRealString();
                sqlText += "," + dbObj.liquidCollected.ToSQLiteRealString();
                sqlText += "," + dbObj.yearlyTons.ToSQLiteRealString();
                sqlText += "," + dbObj.yearlyGallons.ToSQLiteRealString();

                sqlText += ");";
            }
            catch
            {
                throw;
            }

            return sqlText;
        }

        ///<summary>
        /// This method provides programmatic access to the Insert SQL statement 
        /// for use in data row creation queries.
        ///</summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapNutrientProduction dbObj, bool IsDirty)
        {
            string sqlText = "";

            dbObj.Validate();

            try
            {
                sqlText = "INSERT OR REPLACE INTO SnapNutrientProduction";
                sqlText += " (clientID,farmID,planYear,animalType,animalNumber,numberOfDays,solidCollected,liquidCollected,yearlyTons,yearlyGallons)";
                sqlText += " VALUES (";

                sqlText += " '" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += "," + dbObj.planYear.ToString();
                sqlText += ",'" + dbObj.animalType.Replace("'", "''") + "'";
                sqlText += "," + dbObj.animalNumber.ToString();
                sqlText += "," + dbObj.numberOfDays.ToString();
                sqlText += "," + dbObj.solidCollected.ToSQLiteRealString();
                sqlText += "," + dbObj.liquidCollected.ToSQLiteRealString();
                sqlText += "," + dbObj.yearlyTons.ToSQLiteRealString();
                sqlText += "," + dbObj.yearlyGallons.ToSQLiteRealString();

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
            return getSqlUpdateWhere(((SnapPlus.SnapPlusV1DAL.SnapNutrientProduction)obj), WhereSql);
        }

        ///<summary>
        /// This method provides programmatic access to the UpdateWhere SQL statement 
        /// for use in data update queries.
        ///</summary>
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapNutrientProduction dbObj, string WhereSql)
        {
            string sqlText = "";

            dbObj.Validate();

            // A null WhereSql throws NullReferenceException. Validate has already run by this
            // point.
            WhereSql = WhereSql.Trim();
            // A blank condition returns no statement, so every production row is never overwritten
            // at once.
            if (WhereSql.Length == 0)
                return sqlText;
            // This is a case-insensitive substring test. "animalType='Dairy'" becomes " WHERE
            // animalType='Dairy';".
            if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";

            try
            {
                sqlText = "UPDATE SnapNutrientProduction SET ";
                sqlText += " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += ",planYear=" + dbObj.planYear.ToString();
                sqlText += ",animalType='" + dbObj.animalType.Replace("'", "''") + "'";
                sqlText += ",animalNumber=" + dbObj.animalNumber.ToString();
                sqlText += ",numberOfDays=" + dbObj.numberOfDays.ToString();
                sqlText += ",solidCollected=" + dbObj.solidCollected.ToSQLiteRealString();
                sqlText += ",liquidCollected=" + dbObj.liquidCollected.ToSQLiteRealString();
                sqlText += ",yearlyTons=" + dbObj.yearlyTons.ToSQLiteRealString();
                sqlText += ",yearlyGallons=" + dbObj.yearlyGallons.ToSQLiteRealString();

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
            return getSqlUpdateByID(((SnapPlus.SnapPlusV1DAL.SnapNutrientProduction)obj));
        }

        ///<summary>
        /// This method provides programmatic access to the UpdateByID SQL statement 
        /// for use in data update queries.
        ///</summary>
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapNutrientProduction dbObj)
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
            // There is no WHERE clause and no trailing ';', so this clears all production rows.
            string sqlText = "DELETE FROM SnapNutrientProduction";

            return sqlText;

        }

        ///<summary>
        /// This method provides programmatic access to the DeleteAllByID SQL statement 
        /// for use in data delete queries.
        ///</summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID(((SnapPlus.SnapPlusV1DAL.SnapNutrientProduction)obj));
        }

        ///<summary>
        /// This method provides programmatic access to the DeleteAllByID SQL statement 
        /// for use in data delete queries.
        ///</summary>
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapNutrientProduction dbObj)
        {
            string sqlText = "";

            return sqlText;

        }
    }
}
