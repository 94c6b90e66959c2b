using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SnapPlus.SQL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// Builds the SQL text for the SnapNutrientStorage table, which holds manure storage facilities
    /// and their nutrient analyses. Every statement is plain text with the values written in as
    /// literals, so this text has to agree column for column with getSqlCreate.
    /// </summary>
    public class SnapNutrientStorage
    {



        private getSql _sqlItem;
        public SnapNutrientStorage()
        {
            // Binds the static builders into one getSql object so table-independent code can
            // create, fill, update and clear this table without knowing its type. The method
            // groups become delegates here, so a changed signature surfaces as a compile error in
            // this initializer.
            this.SqlItem = new getSql()
            {
                CommandText = SnapNutrientStorage.CommandText,
                Create = SnapNutrientStorage.getSqlCreate,
                OrderBy = SnapNutrientStorage.getSqlOrderBy,
                DeleteAll = SnapNutrientStorage.getSqlDeleteAll,
                DeleteAllByID = SnapNutrientStorage.getSqlDeleteByID,
                Insert = SnapNutrientStorage.getSqlInsert,
                UpdateWhere = SnapNutrientStorage.getSqlUpdateWhere,
                UpdateByID = SnapNutrientStorage.getSqlUpdateByID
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
                return "SELECT * FROM SnapNutrientStorage";
            }

        }
        ///<summary>
        /// This method provides programmatic access to the CreateSQLite table script
        /// for this database object. This allows programmers to verify the current database table
        /// against the database object for differences while debugging. 
        ///</summary>
        public static string getSqlCreate()
        {
            // IF NOT EXISTS lets this run on every start without failing on an existing table, but
            // it leaves an older table's columns as they are. No primary key or unique constraint
            // is declared, so SQLite's INSERT OR REPLACE has nothing to conflict on and adds a new
            // row on each call. Keep this column order identical to the column list in both insert
            // builders.
            return "" +
                "CREATE TABLE IF NOT EXISTS SnapNutrientStorage (" +
                    "clientID TEXT," +
                    "farmID TEXT," +
                    "planYear INTEGER," +
                    "storageID TEXT," +
                    "storageName TEXT," +
                    "storageNutrientType TEXT," +
                    "storageSolid BOOLEAN," +
                    "storageAvailN FLOAT," +
                    "storageAvailNIncorp FLOAT," +
                    "storageAvailP FLOAT," +
                    "storageAvailK FLOAT," +
                    "storageS FLOAT," +
                    "storageDM FLOAT," +
                    "storagePctMoisture FLOAT," +
                    "storageAnalysisDate TEXT," +
                    "storageVolume FLOAT," +
                    "storageUnits TEXT)" + ";";

        }


        ///<summary>
        /// This method provides programmatic access to the default order by SQL statement 
        /// for use in select queries.
        ///</summary>
        public static string getSqlOrderBy()
        {
            // Callers add the ORDER BY keyword themselves, so an empty string here means no
            // ordering.
            return "";//orderby section doesn't include the ORDER BY
        }

        ///<summary>
        /// This method provides programmatic access to the Insert SQL statement 
        /// for use in data row creation queries.
        ///</summary>
        public static string getSqlInsert(object obj)
        {
            string sqlText = String.Empty;

            // The match is on the exact runtime type. A subclass, an array or any other collection
            // type falls through and returns an empty string rather than throwing. A null obj
            // throws NullReferenceException.
            Type type = obj.GetType();
            if (type.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapNutrientStorage)))
                sqlText = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapNutrientStorage)obj);
            else if (type.Equals(typeof(List<SnapPlus.SnapPlusV1DAL.SnapNutrientStorage>)))
                sqlText = getSqlInsert((List<SnapPlus.SnapPlusV1DAL.SnapNutrientStorage>)obj);

            return sqlText;
        }

        ///<summary>
        /// This method provides programmatic access to the Insert SQL statement 
        /// for use in data row creation queries.
        ///</summary>
        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapNutrientStorage> dbObjs)
        {
            // This only sets the starting size; the builder grows as needed. For example, 300 rows
            // start at 2048 characters and expand while appending.
            int capacity = 200;
            if (dbObjs.Count > 200)
                capacity = 2048;
            StringBuilder sbSQL = new StringBuilder(string.Empty, capacity);
            // Each statement ends in ';', so the result is one batch of statements. Three rows
            // give "INSERT ...;INSERT ...;INSERT ...;", and an empty list gives an empty string.
            foreach (SnapPlus.SnapPlusV1DAL.SnapNutrientStorage aItem in dbObjs)
                sbSQL.Append(getSqlInsert(aItem, aItem.IsDirty));
            return sbSQL.ToString();
        }

        ///<summary>
        /// This method provides programmatic access to the Insert SQL statement 
        /// for use in data row creation queries.
        ///</summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapNutrientStorage dbObj)
        {
            string sqlText = "";

            // Validate runs before any text is built, so whatever it throws reaches the caller
            // before a partial statement exists.
            dbObj.Validate();

            try
            {
                sqlText = "INSERT OR REPLACE INTO SnapNutrientStorage";
                sqlText += " (clientID,farmID,planYear,storageID,storageName,storageNutrientType,storageSolid,storageAvailN,storageAvailNIncorp,storageAvailP,storageAvailK,storageS,storageDM,storagePctMoisture,storageAnalysisDate,storageVolume,storageUnits)";
                sqlText += " VALUES (";

                // Every text value has its single quotes doubled, so a name like O'Brien is
                // written as 'O''Brien'. A null string field throws NullReferenceException at its
                // Replace call.
                sqlText += " '" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += "," + dbObj.planYear.ToString();
                sqlText += ",'" + dbObj.storageID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.storageName.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.storageNutrientType.Replace("'", "''") + "'";
                // SQLite has no separate boolean storage, so true is written as 1 and false as 0.
                sqlText += "," + Convert.ToInt32(dbObj.storageSolid).ToString();
                sqlText += "," + dbObj.storageAvailN.ToSQLiteRealString();
                sqlText += "," + dbObj.storageAvailNIncorp.ToSQLiteRealString();
                sqlText += "," + dbObj.storageAvailP.ToSQLiteRealString();
                sqlText += "," + dbObj.storageAvailK.ToSQLiteRealString();
                sqlText += "," + dbObj.storageS.ToSQLiteRealString();
                sqlText += "," + dbObj.storageDM.ToSQLiteRealString();
                sqlText += "," + dbObj.storagePctMoisture.ToSQLiteRealString();
                sqlText += ",'" + dbObj.storageAnalysisDate.Replace("'", "''") + "'";
                sqlText += "," + dbObj.storageVolume.ToSQLiteRealString();
                sqlText += ",'" + dbObj.storageUnits.Replace("'", "''") + "'";

                sqlText += ");";
            }
            catch
            {
                // A bare throw passes every exception on unchanged, with its original stack trace.
                throw;
            }

            return sqlText;
        }

        ///<summary>
        /// This method provides programmatic access to the Insert SQL statement 
        /// for use in data row creation queries.
        ///</summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapNutrientStorage dbObj, bool IsDirty)
        {
            string sqlText = "";

            dbObj.Validate();

            try
            {
                sqlText = "INSERT OR REPLACE INTO SnapNutrientStorage";
                sqlText += " (clientID,farmID,planYear,storageID,storageName,storageNutrientType,storageSolid,storageAvailN,storageAvailNIncorp,storageAvailP,storageAvailK,storageS,storageDM,storagePctMoisture,storageAnalysisDate,storageVolume,storageUnits)";
                sqlText += " VALUES (";

                sqlText += " '" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += "," + dbObj.planYear.ToString();
                sqlText += ",'" + dbObj.storageID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.storageName.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.storageNutrientType.Replace("'", "''") + "'";
                sqlText += "," + Convert.ToInt32(dbObj.storageSolid).ToString();
                sqlText += "," + dbObj.storageAvailN.ToSQLiteRealString();
                sqlText += "," + dbObj.storageAvailNIncorp.ToSQLiteRealString();
                sqlText += "," + dbObj.storageAvailP.ToSQLiteRealString();
                sqlText += "," + dbObj.storageAvailK.ToSQLiteRealString();
                sqlText += "," + dbObj.storageS.ToSQLiteRealString();
                sqlText += "," + dbObj.storageDM.ToSQLiteRealString();
                sqlText += "," + dbObj.storagePctMoisture.ToSQLiteRealString();
                sqlText += ",'" + dbObj.storageAnalysisDate.Replace("'", "''") + "'";
                sqlText += "," + dbObj.storageVolume.ToSQLiteRealString();
                sqlText += ",'" + dbObj.storageUnits.Replace("'", "''") + "'";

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
            // A direct cast is used here, so a wrong type throws InvalidCastException, unlike the
            // insert dispatcher, which returns an empty string.
            return getSqlUpdateWhere(((SnapPlus.SnapPlusV1DAL.SnapNutrientStorage)obj), WhereSql);
        }

        ///<summary>
        /// This method provides programmatic access to the UpdateWhere SQL statement 
        /// for use in data update queries.
        ///</summary>
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapNutrientStorage dbObj, string WhereSql)
        {
            string sqlText = "";

            dbObj.Validate();

            // A null WhereSql throws NullReferenceException here. This check runs after Validate,
            // so validation happens even when no statement is returned.
            WhereSql = WhereSql.Trim();
            // A blank condition returns an empty string instead of an UPDATE with no WHERE clause,
            // which would rewrite every row.
            if (WhereSql.Length == 0)
                return sqlText;
            // This is a case-insensitive substring test. A condition without the word gets a
            // prefix, so "storageID='A'" becomes " WHERE storageID='A';". A condition that already
            // contains it is used as given.
            if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";

            try
            {
                sqlText = "UPDATE SnapNutrientStorage SET ";
                // Every column is rewritten, including the identifying ones, so the WHERE
                // condition alone decides which rows change.
                sqlText += " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += ",planYear=" + dbObj.planYear.ToString();
                sqlText += ",storageID='" + dbObj.storageID.Replace("'", "''") + "'";
                sqlText += ",storageName='" + dbObj.storageName.Replace("'", "''") + "'";
                sqlText += ",storageNutrientType='" + dbObj.storageNutrientType.Replace("'", "''") + "'";
                sqlText += ",storageSolid=" + Convert.ToInt32(dbObj.storageSolid).ToString();
                sqlText += ",storageAvailN=" + dbObj.storageAvailN.ToSQLiteRealString();
                sqlText += ",storageAvailNIncorp=" + dbObj.storageAvailNIncorp.ToSQLiteRealString();
                sqlText += ",storageAvailP=" + dbObj.storageAvailP.ToSQLiteRealString();
                sqlText += ",storageAvailK=" + dbObj.storageAvailK.ToSQLiteRealString();
                sqlText += ",storageS=" + dbObj.storageS.ToSQLiteRealString();
                sqlText += ",storageDM=" + dbObj.storageDM.ToSQLiteRealString();
                sqlText += ",storagePctMoisture=" + dbObj.storagePctMoisture.ToSQLiteRealString();
                sqlText += ",storageAnalysisDate='" + dbObj.storageAnalysisDate.Replace("'", "''") + "'";
                sqlText += ",storageVolume=" + dbObj.storageVolume.ToSQLiteRealString();
                sqlText += ",storageUnits='" + dbObj.storageUnits.Replace("'", "''") + "'";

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
            return getSqlUpdateByID(((SnapPlus.SnapPlusV1DAL.SnapNutrientStorage)obj));
        }

        ///<summary>
        /// This method provides programmatic access to the UpdateByID SQL statement 
        /// for use in data update queries.
        ///</summary>
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapNutrientStorage dbObj)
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
            // There is no WHERE clause and no trailing ';', so this empties the whole table.
            string sqlText = "DELETE FROM SnapNutrientStorage";

            return sqlText;

        }

        ///<summary>
        /// This method provides programmatic access to the DeleteAllByID SQL statement 
        /// for use in data delete queries.
        ///</summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID(((SnapPlus.SnapPlusV1DAL.SnapNutrientStorage)obj));
        }

        ///<summary>
        /// This method provides programmatic access to the DeleteAllByID SQL statement 
        /// for use in data delete queries.
        ///</summary>
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapNutrientStorage dbObj)
        {
            string sqlText = "";

            return sqlText;

        }
    }
}
