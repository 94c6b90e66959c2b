/*
 * Builds SQLite statement text for the SnapSelectedCrops table, one row per client, farm and
 * selected crop. The static builders return strings and execute nothing; the constructor collects
 * them in a getSql object exposed as SqlItem. Insert and update builders call the row's Validate
 * first, then write each of the three text values as a quoted literal with single quotes doubled.
 * The insert builder accepts either one row or a list and, for a list, concatenates one statement
 * per row.
 */
using SnapPlus.SQL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    public class SnapSelectedCrops
    {

        public SnapSelectedCrops()
        {

            // Method groups are bound to getSql's delegate fields; the overload taken for Insert,
            // UpdateWhere and the others is the one matching each delegate's signature.
            getSql s = new getSql();
            s.CommandText = SnapSelectedCrops.CommandText;
            s.Create = SnapSelectedCrops.getSqlCreate;
            s.OrderBy = SnapSelectedCrops.getSqlOrderBy;
            s.DeleteAll = SnapSelectedCrops.getSqlDeleteAll;
            s.DeleteAllByID = SnapSelectedCrops.getSqlDeleteByID;
            s.Insert = SnapSelectedCrops.getSqlInsert;
            s.UpdateWhere = SnapSelectedCrops.getSqlUpdateWhere;
            s.UpdateByID = SnapSelectedCrops.getSqlUpdateByID;
            this.SqlItem = s;

        }

        private getSql _sqlItem;
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        #region Base Select
        public static string CommandText
        {
            get
            {
                // Returns the whole table unfiltered; getSqlOrderBy adds no ordering here, as it
                // returns an empty string.
                return "SELECT * FROM SnapSelectedCrops";
            }
        }
        #endregion

        #region Creates

        public static string getSqlCreate()
        {

            string CreateSQL = "";
            // Running this against a database that already has the table changes nothing, because
            // of IF NOT EXISTS.
            CreateSQL += "CREATE TABLE IF NOT EXISTS SnapSelectedCrops (";

            CreateSQL += "clientID TEXT,";
            CreateSQL += "farmID TEXT,";
            // With no key or unique constraint, the OR REPLACE in the insert builders has nothing
            // to conflict with on a table made here, so repeated inserts add duplicate rows.
            CreateSQL += "selectedCrop TEXT)";

            CreateSQL += ";";

            return CreateSQL;

        }

        #endregion

        #region Order By

        public static string getSqlOrderBy()
        {

            string OrderBy = "";

            return OrderBy;

        }

        #endregion

        #region Inserts

        public static string getSqlInsert(object obj)
        {

            string strSQL = "";

            // Only the exact types SnapSelectedCrops and List<SnapSelectedCrops> are handled; any
            // other type, including an array of rows, returns "". Passing null throws from
            // GetType.
            System.Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapSelectedCrops)))
            {
                strSQL = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapSelectedCrops)obj);
            }
            else if (objType.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapSelectedCrops>)))
            {
                strSQL = getSqlInsert((System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapSelectedCrops>)obj);
            }

            return strSQL;

        }

        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapSelectedCrops> dbObjs)
        {

            int builderSize = 200;
            // Starting capacity is 200 characters, raised to 2048 once the list has more than 200
            // rows; e.g. 300 rows start at 2048.
            if (dbObjs.Count > 200)
            {
                builderSize = 2048;
            }
            System.Text.StringBuilder builder = new System.Text.StringBuilder("", builderSize);

            foreach (SnapPlus.SnapPlusV1DAL.SnapSelectedCrops dbObj in dbObjs)
            {
                // Each row contributes a complete statement ending in ";", with no separator
                // added, so an empty list returns an empty string.
                builder.Append(SnapPlus.SnapPlusV1DAL.SQL.SnapSelectedCrops.getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return builder.ToString();

        }

        //Insert All Fields
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapSelectedCrops dbObj)
        {

            string strSQL = "";

            // Validate is called before the try block, so its exceptions propagate before any
            // statement text exists.
            dbObj.Validate();

            #region Row

            try
            {

                strSQL = "INSERT OR REPLACE INTO SnapSelectedCrops";

                strSQL += " (clientID,farmID,selectedCrop)";

                strSQL += " VALUES (";

                // Quotes inside values are doubled so they stay in the literal: It's becomes
                // 'It''s'. A null clientID, farmID or selectedCrop throws from Replace.
                strSQL = strSQL + " '" + dbObj.clientID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.farmID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.selectedCrop.Replace("'", "''") + "'";

                strSQL += ");";

            }
            catch
            {

                throw;

            }

            #endregion Row

            return strSQL;

        }

        /// <summary>
        /// Same output as the one-argument overload; this form is what the list overload calls per
        /// row.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapSelectedCrops dbObj, bool IsDirty)
        {

            string strSQL = "";

            dbObj.Validate();

            #region Row

            try
            {

                strSQL = "INSERT OR REPLACE INTO SnapSelectedCrops";

                strSQL += " (clientID,farmID,selectedCrop)";

                strSQL += " VALUES (";

                strSQL = strSQL + " '" + dbObj.clientID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.farmID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.selectedCrop.Replace("'", "''") + "'";

                strSQL += ");";

            }
            catch
            {

                throw;

            }

            #endregion Row

            return strSQL;
        }

        #endregion

        #region Updates

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // Casts directly, so a list or any non-SnapSelectedCrops object throws
            // InvalidCastException.
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapSelectedCrops)obj, WhereSql);
        }

        //Update Specified WhereSQL and All Fields
        //"WHERE " can preceed whereSQL, or be excluded
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapSelectedCrops dbObj, string WhereSql)
        {

            string strSQL = "";

            dbObj.Validate();

            // Whitespace-only text trims to empty, and the method then returns "" after Validate
            // has already run.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {

                return strSQL;

            }

            // "where" is searched for case-insensitively anywhere in the text, so "WHERE
            // farmID='3'" and "where farmID='3'" are kept as given, while "farmID='3'" gets the
            // prefix; the result always gains a leading space and a trailing ";".
            if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";

            #region Row

            try
            {

                strSQL = "UPDATE SnapSelectedCrops SET ";

                // clientID and farmID are set along with selectedCrop, so a row can be moved to
                // another client or farm by this statement.
                strSQL = strSQL + " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
                strSQL = strSQL + ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
                strSQL = strSQL + ",selectedCrop='" + dbObj.selectedCrop.Replace("'", "''") + "'";

                strSQL += WhereSql;

            }
            catch
            {

                throw;

            }

            #endregion Row

            return strSQL;

        }

        #endregion

        #region Delete - Primary Key, Unique and Indexes, then All

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapSelectedCrops)obj);
        }

        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapSelectedCrops dbObj)
        {

            string strSQL = "";


            return strSQL;

        }

        public static string getSqlDeleteAll()
        {

            string strSQL = "";

            // Removes every row and leaves the table defined.
            strSQL = "DELETE FROM SnapSelectedCrops";

            return strSQL;

        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapSelectedCrops)obj);
        }

        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapSelectedCrops dbObj)
        {

            string strSQL = "";


            return strSQL;

        }

        #endregion

    }
}
