/*
 * Builds SQLite statement text for the SnapPlans table, one row per client, farm and plan year
 * with an extended-credits flag, preparer and notes; nothing here executes it. A getSql instance
 * built in the constructor and exposed through SqlItem carries the static builders as delegates.
 * Insert and update builders call Validate on the entity, then write text columns as quoted
 * literals with doubled single quotes, planYear as its integer text and the flag as 1 or 0.
 */
using System;
using System.Text;
using System.Collections.Generic;



namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// The entity it turns into SQL lives in SnapPlus.SnapPlusV1DAL under the same simple name,
    /// hence the fully qualified references.
    /// </summary>
    public class SnapPlans
    {
        private getSql _sqlItem;

        public SnapPlans()
        {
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
            get { return "SELECT * FROM SnapPlans"; }
        }

        public static string getSqlCreate()
        {
            // SQLite accepts BOOLEAN as a column type name, and the 1 or 0 written by the insert
            // and update builders is stored as a number.
            return  ""
                    + "CREATE TABLE IF NOT EXISTS SnapPlans ("
                    + "clientID TEXT,"
                    + "farmID TEXT,"
                    + "planYear INTEGER,"
                    + "planExtendedCredits BOOLEAN,"
                    + "planPreparer TEXT,"
                    + "planNotes TEXT)"
                    + ";";
        }
    
        public static string getSqlOrderBy()
        { return ""; } //Declare the function, even if there's no data to return

        public static string getSqlInsert(object obj) //overloaded method - generic function passes on to specific function
        {
            string sql = "";
            // Only an exact SnapPlans entity or a List of them is recognised; anything else
            // returns an empty string.
            Type curtype = obj.GetType();

            if (curtype.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapPlans)))
            {
                sql = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapPlans)obj);
            }
            else if (curtype.Equals(typeof(List<SnapPlus.SnapPlusV1DAL.SnapPlans>)))
            {
                sql = getSqlInsert((List<SnapPlus.SnapPlusV1DAL.SnapPlans>)obj);
            }

            return sql;
        }

        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapPlans> dbObjs)
        {
            int strCap = 200;
            // More than 200 plans raises the starting capacity to 2048; with 0 plans the loop
            // never runs and an empty string is returned.
            if (dbObjs.Count > 200) { strCap = 2048; }
            StringBuilder sb = new StringBuilder("", strCap);
            foreach (SnapPlus.SnapPlusV1DAL.SnapPlans obj in dbObjs)
            {
                sb.Append(getSqlInsert(obj, obj.IsDirty));
            }

            return sb.ToString();
        }

        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapPlans dbObj)
        {
            string sql = "";
            // Validate is called before the try, so its exceptions reach the caller directly.
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO SnapPlans";
                sql += " (clientID,farmID,planYear,planExtendedCredits,planPreparer,planNotes)";
                sql += " VALUES (";

                sql += " '" + dbObj.clientID.Replace("'", "''") + "'";
                sql += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sql += "," + dbObj.planYear.ToString();
                // Convert.ToInt32 turns true into 1 and false into 0, the text written to the
                // BOOLEAN column.
                sql += "," + System.Convert.ToInt32(dbObj.planExtendedCredits).ToString();
                sql += ",'" + dbObj.planPreparer.Replace("'", "''") + "'";
                // Notes can hold free text with apostrophes, so a note like it's dry is written as
                // 'it''s dry'; a null planPreparer or planNotes throws from Replace.
                sql += ",'" + dbObj.planNotes.Replace("'", "''") + "'";

                sql += ");";
            }
            catch
            {
                throw;
            }

            return sql;
        }

        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapPlans dbObj, bool IsDirty)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO SnapPlans";
                sql += " (clientID,farmID,planYear,planExtendedCredits,planPreparer,planNotes)";
                sql += " VALUES (";

                sql += " '" + dbObj.clientID.Replace("'", "''") + "'"; // Change each apt ' to ''
                sql += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sql += "," + dbObj.planYear.ToString();
                sql += "," + System.Convert.ToInt32(dbObj.planExtendedCredits).ToString();
                sql += ",'" + dbObj.planPreparer.Replace("'", "''") + "'";
                sql += ",'" + dbObj.planNotes.Replace("'", "''") + "'";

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
            // Casts without a type check; a non-SnapPlans argument throws InvalidCastException.
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapPlans)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapPlans dbObj, string WhereSql)
        {
            string sql = "";
            dbObj.Validate();
            // A blank condition yields an empty string instead of an UPDATE without WHERE, which
            // would change every row; a condition lacking the word where gets it prefixed, so
            // planYear = 3 becomes WHERE planYear = 3 followed by a semicolon.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) { return sql; }
            if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; }
            WhereSql = " " + WhereSql + ";";
            try
            {
                sql = "UPDATE SnapPlans SET ";

                // All six columns are set, key-like ones included, so a condition matching several
                // rows copies this plan onto each of them.
                sql += " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
                sql += ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
                sql += ",planYear=" + dbObj.planYear.ToString();
                sql += ",planExtendedCredits=" + System.Convert.ToInt32(dbObj.planExtendedCredits).ToString();
                sql += ",planPreparer='" + dbObj.planPreparer.Replace("'", "''") + "'";
                sql += ",planNotes='" + dbObj.planNotes.Replace("'", "''") + "'";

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
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapPlans)obj);
        }

        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapPlans dbObj)
        {
            return  "";
        }

        public static string getSqlDeleteAll()
        {
            // Removes every plan row but keeps the table.
            return "DELETE FROM SnapPlans";
        }

        public static string getSqlDeleteByID(object obj) //overloaded method - generic function passes on to specific function
        {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapPlans)obj);
        }

        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapPlans dbObj)
        {
            return "";
        }
    }
}
