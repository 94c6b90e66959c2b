/*
 * Builds SQLite statement text for the SnapNutrientValue table, whose rows carry a client, farm,
 * plan year and five real values; nothing here runs the SQL. The constructor packs the static
 * builders into a getSql instance exposed through SqlItem, so other code reaches the create,
 * select, insert, update and delete text through one object. Insert and update builders first call
 * Validate on the entity, then concatenate every column, doubling single quotes inside text values
 * and writing reals through SQLiteRealString. The list insert joins one INSERT OR REPLACE per
 * element into a single script.
 */
using System;
using System.Text;
using System.Collections.Generic;



namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// Shares its simple name with the entity class in SnapPlus.SnapPlusV1DAL, so every entity
    /// reference below is fully qualified to reach that class rather than this one.
    /// </summary>
    public class SnapNutrientValue
    {
        private getSql _sqlItem;

        public SnapNutrientValue()
        {
            // Each member is assigned a method group, so it becomes a delegate to the static
            // builder whose overload matches that member's delegate signature; CommandText
            // receives the select string itself.
            getSql sqlItem = new getSql();
            sqlItem.CommandText = CommandText;
            sqlItem.Create = getSqlCreate;
            sqlItem.OrderBy = getSqlOrderBy;
            sqlItem.DeleteAll = getSqlDeleteAll;
            sqlItem.DeleteAllByID = getSqlDeleteByID;
            sqlItem.Insert = getSqlInsert;
            sqlItem.UpdateWhere = getSqlUpdateWhere;
            sqlItem.UpdateByID = getSqlUpdateByID;
            SqlItem = sqlItem;
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static String CommandText
        {
            get { return "SELECT * FROM SnapNutrientValue"; }
        }

        public static string getSqlCreate()
        {
            // IF NOT EXISTS turns a repeat run into a no-op, and an existing table is left as it
            // is even if its columns differ from this list.
            return  ""
                    + "CREATE TABLE IF NOT EXISTS SnapNutrientValue ("
                    + "clientID TEXT,"
                    + "farmID TEXT,"
                    + "planYear INTEGER,"
                    + "valueN FLOAT,"
                    + "valueP2O5 FLOAT,"
                    + "valueK2O FLOAT,"
                    + "valueSulphur FLOAT,"
                    + "valueCornGrain FLOAT)"
                    + ";";
        }
    
        public static string getSqlOrderBy()
        { return ""; } //Declare the function, even if there's no data to return

        public static string getSqlInsert(object obj) //overloaded method - generic function passes on to specific function
        {
            string sql = "";
            // Exact type equality is used, so a subclass of the entity or a collection other than
            // List, such as an array, matches neither branch and yields an empty string; a null
            // obj throws NullReferenceException here.
            Type curtype = obj.GetType();

            if (curtype.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapNutrientValue)))
            {
                sql = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapNutrientValue)obj);
            }
            else if (curtype.Equals(typeof(List<SnapPlus.SnapPlusV1DAL.SnapNutrientValue>)))
            {
                sql = getSqlInsert((List<SnapPlus.SnapPlusV1DAL.SnapNutrientValue>)obj);
            }

            return sql;
        }

        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapNutrientValue> dbObjs)
        {
            int strCap = 200;
            // Only the starting capacity changes: 200 objects start at 200 characters, 201 start
            // at 2048, and the builder grows past either as statements are appended.
            if (dbObjs.Count > 200) { strCap = 2048; }
            StringBuilder sb = new StringBuilder("", strCap);
            foreach (SnapPlus.SnapPlusV1DAL.SnapNutrientValue obj in dbObjs)
            {
                // Each statement ends in a semicolon, so the appended statements form a script; an
                // empty list returns an empty string.
                sb.Append(getSqlInsert(obj, obj.IsDirty));
            }

            return sb.ToString();
        }

        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapNutrientValue dbObj)
        {
            string sql = "";
            // Validate runs before any text is built, so whatever it throws stops the statement
            // from being produced.
            dbObj.Validate();
            try
            {
                // OR REPLACE makes SQLite delete a row that conflicts on a unique or primary key
                // constraint before inserting this one.
                sql = "INSERT OR REPLACE INTO SnapNutrientValue";
                sql += " (clientID,farmID,planYear,valueN,valueP2O5,valueK2O,valueSulphur,valueCornGrain)";
                sql += " VALUES (";

                // Doubling each single quote keeps the value inside its literal, so a'b is written
                // as 'a''b'; a null clientID or farmID throws NullReferenceException from Replace.
                sql += " '" + dbObj.clientID.Replace("'", "''") + "'";
                sql += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sql += "," + dbObj.planYear.ToString();
                // Reals are written unquoted, as the text SQLiteRealString produces, in the same
                // order as the column list.
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueN);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueP2O5);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueK2O);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueSulphur);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueCornGrain);

                sql += ");";
            }
            catch
            {
                throw;
            }

            return sql;
        }

        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapNutrientValue dbObj, bool IsDirty)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO SnapNutrientValue";
                sql += " (clientID,farmID,planYear,valueN,valueP2O5,valueK2O,valueSulphur,valueCornGrain)";
                sql += " VALUES (";

                sql += " '" + dbObj.clientID.Replace("'", "''") + "'"; // Change each apt ' to ''
                sql += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sql += "," + dbObj.planYear.ToString();
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueN);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueP2O5);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueK2O);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueSulphur);
                sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueCornGrain);

                sql += ");";
            }
            catch
            {
                throw;
            }

            return sql;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // A direct cast, so any other type throws InvalidCastException, unlike the insert
            // dispatcher, which returns an empty string.
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapNutrientValue)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapNutrientValue dbObj, string WhereSql)
        {
            string sql = "";
            dbObj.Validate();
            // A null condition throws here; a blank one returns an empty string, text without the
            // word where in any case gets WHERE prefixed, and a leading space and closing
            // semicolon are added, so farmID = 'F1' ends up as " WHERE farmID = 'F1';".
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) { return sql; }
            if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; }
            WhereSql = " " + WhereSql + ";";
            try
            {
                sql = "UPDATE SnapNutrientValue SET ";

                // Every column is overwritten, including clientID, farmID and planYear, so every
                // row the condition matches ends up with the same eight values.
                sql += " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
                sql += ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
                sql += ",planYear=" + dbObj.planYear.ToString();
                sql += ",valueN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueN);
                sql += ",valueP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueP2O5);
                sql += ",valueK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueK2O);
                sql += ",valueSulphur=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueSulphur);
                sql += ",valueCornGrain=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.valueCornGrain);

                sql += WhereSql;

            }
            catch
            {
                throw;
            }

            return sql;
        }



        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapNutrientValue)obj);
        }

        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapNutrientValue dbObj)
        {
            return  "";
        }

        public static string getSqlDeleteAll()
        {
            // No WHERE clause, so every row is removed while the table itself remains.
            return "DELETE FROM SnapNutrientValue";
        }

        public static string getSqlDeleteByID(object obj) //overloaded method - generic function passes on to specific function
        {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapNutrientValue)obj);
        }

        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapNutrientValue dbObj)
        {
            return "";
        }
    }
}
