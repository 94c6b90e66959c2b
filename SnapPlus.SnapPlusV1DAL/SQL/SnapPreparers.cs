/*
 * Builds SQLite statement text for the SnapPreparers table, whose fifteen columns are all TEXT: an
 * ID followed by name, licence, company, address, phone, fax, email and URL fields. The
 * constructor binds the static builders to a getSql instance held in SqlItem, which is the route
 * other code takes to the create, select, insert, update and delete text. Insert and update
 * builders call Validate on the entity and then write each of the fifteen properties as a
 * single-quoted literal with its single quotes doubled, in the same order as the column list.
 * Statements are only returned as strings, never run here.
 */
using System;
using System.Text;
using System.Collections.Generic;



namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// Named like the entity class in SnapPlus.SnapPlusV1DAL, so entity references below spell out
    /// the namespace.
    /// </summary>
    public class SnapPreparers
    {
        private getSql _sqlItem;

        public SnapPreparers()
        {
            // getSql is filled with method groups, so changing a builder's signature here means
            // its getSql member's delegate type must still match one overload.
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
            // Reads every preparer row and column without ordering.
            get { return "SELECT * FROM SnapPreparers"; }
        }

        public static string getSqlCreate()
        {
            // Every column is TEXT and every value is inserted as a quoted literal, so postal
            // codes and phone numbers keep leading zeros and formatting as written; no column is
            // declared as a key.
            return  ""
                    + "CREATE TABLE IF NOT EXISTS SnapPreparers ("
                    + "preparerID TEXT,"
                    + "preparerName TEXT,"
                    + "preparerLicense TEXT,"
                    + "preparerCompanyName TEXT,"
                    + "preparerAddr1 TEXT,"
                    + "preparerAddr2 TEXT,"
                    + "preparerCity TEXT,"
                    + "preparerState TEXT,"
                    + "preparerPostalCode TEXT,"
                    + "preparerCountry TEXT,"
                    + "preparerPhone1 TEXT,"
                    + "preparerPhone2 TEXT,"
                    + "preparerFax TEXT,"
                    + "preparerEmail TEXT,"
                    + "preparerURL TEXT)"
                    + ";";
        }
    
        public static string getSqlOrderBy()
        { return ""; } //Declare the function, even if there's no data to return

        public static string getSqlInsert(object obj) //overloaded method - generic function passes on to specific function
        {
            string sql = "";
            // Dispatch is by exact runtime type: a SnapPreparers entity goes to the single-row
            // builder, a List of them to the script builder, anything else returns an empty
            // string.
            Type curtype = obj.GetType();

            if (curtype.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapPreparers)))
            {
                sql = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapPreparers)obj);
            }
            else if (curtype.Equals(typeof(List<SnapPlus.SnapPlusV1DAL.SnapPreparers>)))
            {
                sql = getSqlInsert((List<SnapPlus.SnapPlusV1DAL.SnapPreparers>)obj);
            }

            return sql;
        }

        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapPreparers> dbObjs)
        {
            int strCap = 200;
            // Example: 150 preparers start the builder at 200 characters and 250 start it at 2048;
            // it still grows to fit, since a single statement's fixed column list alone exceeds
            // 200 characters.
            if (dbObjs.Count > 200) { strCap = 2048; }
            StringBuilder sb = new StringBuilder("", strCap);
            foreach (SnapPlus.SnapPlusV1DAL.SnapPreparers obj in dbObjs)
            {
                // Statements are concatenated with no separator beyond each one's closing
                // semicolon.
                sb.Append(getSqlInsert(obj, obj.IsDirty));
            }

            return sb.ToString();
        }

        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapPreparers dbObj)
        {
            string sql = "";
            // Validate runs first, so an entity it rejects produces no statement at all.
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO SnapPreparers";
                sql += " (preparerID,preparerName,preparerLicense,preparerCompanyName,preparerAddr1,preparerAddr2,preparerCity,preparerState,preparerPostalCode,preparerCountry,preparerPhone1,preparerPhone2,preparerFax,preparerEmail,preparerURL)";
                sql += " VALUES (";

                // Each value is wrapped in single quotes with inner quotes doubled, so a company
                // name such as A'B Co is written 'A''B Co'; because every field calls Replace, any
                // null property throws NullReferenceException, so blank fields must hold empty
                // strings.
                sql += " '" + dbObj.preparerID.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerName.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerLicense.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerCompanyName.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerAddr1.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerAddr2.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerCity.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerState.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerPostalCode.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerCountry.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerPhone1.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerPhone2.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerFax.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerEmail.Replace("'", "''") + "'";
                // The value order must stay aligned with the column list above, since SQLite
                // matches values to columns by position.
                sql += ",'" + dbObj.preparerURL.Replace("'", "''") + "'";

                sql += ");";
            }
            catch
            {
                throw;
            }

            return sql;
        }

        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapPreparers dbObj, bool IsDirty)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO SnapPreparers";
                sql += " (preparerID,preparerName,preparerLicense,preparerCompanyName,preparerAddr1,preparerAddr2,preparerCity,preparerState,preparerPostalCode,preparerCountry,preparerPhone1,preparerPhone2,preparerFax,preparerEmail,preparerURL)";
                sql += " VALUES (";

                sql += " '" + dbObj.preparerID.Replace("'", "''") + "'"; // Change each apt ' to ''
                sql += ",'" + dbObj.preparerName.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerLicense.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerCompanyName.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerAddr1.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerAddr2.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerCity.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerState.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerPostalCode.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerCountry.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerPhone1.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerPhone2.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerFax.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerEmail.Replace("'", "''") + "'";
                sql += ",'" + dbObj.preparerURL.Replace("'", "''") + "'";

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
            // Casts directly, so any other argument type throws InvalidCastException.
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapPreparers)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapPreparers dbObj, string WhereSql)
        {
            string sql = "";
            dbObj.Validate();
            // The where test is case-insensitive and matches the word anywhere in the text, so a
            // condition already beginning with where or WHERE is used unchanged; preparerID = 'P1'
            // becomes WHERE preparerID = 'P1' with a semicolon appended.
            WhereSql = WhereSql.Trim();
            // A blank condition returns an empty string rather than an UPDATE that would touch
            // every row.
            if (WhereSql.Length == 0) { return sql; }
            if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; }
            WhereSql = " " + WhereSql + ";";
            try
            {
                sql = "UPDATE SnapPreparers SET ";

                // preparerID is overwritten too, so the condition, not the entity's ID, decides
                // which rows change, and each matched row receives all fifteen values.
                sql += " preparerID='" + dbObj.preparerID.Replace("'", "''") + "'";
                sql += ",preparerName='" + dbObj.preparerName.Replace("'", "''") + "'";
                sql += ",preparerLicense='" + dbObj.preparerLicense.Replace("'", "''") + "'";
                sql += ",preparerCompanyName='" + dbObj.preparerCompanyName.Replace("'", "''") + "'";
                sql += ",preparerAddr1='" + dbObj.preparerAddr1.Replace("'", "''") + "'";
                sql += ",preparerAddr2='" + dbObj.preparerAddr2.Replace("'", "''") + "'";
                sql += ",preparerCity='" + dbObj.preparerCity.Replace("'", "''") + "'";
                sql += ",preparerState='" + dbObj.preparerState.Replace("'", "''") + "'";
                sql += ",preparerPostalCode='" + dbObj.preparerPostalCode.Replace("'", "''") + "'";
                sql += ",preparerCountry='" + dbObj.preparerCountry.Replace("'", "''") + "'";
                sql += ",preparerPhone1='" + dbObj.preparerPhone1.Replace("'", "''") + "'";
                sql += ",preparerPhone2='" + dbObj.preparerPhone2.Replace("'", "''") + "'";
                sql += ",preparerFax='" + dbObj.preparerFax.Replace("'", "''") + "'";
                sql += ",preparerEmail='" + dbObj.preparerEmail.Replace("'", "''") + "'";
                sql += ",preparerURL='" + dbObj.preparerURL.Replace("'", "''") + "'";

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
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapPreparers)obj);
        }

        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapPreparers dbObj)
        {
            return  "";
        }

        public static string getSqlDeleteAll()
        {
            // Deletes all preparer rows in one statement; the table definition stays.
            return "DELETE FROM SnapPreparers";
        }

        public static string getSqlDeleteByID(object obj) //overloaded method - generic function passes on to specific function
        {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapPreparers)obj);
        }

        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapPreparers dbObj)
        {
            return "";
        }
    }
}
