/*
 * Builds SQLite statement text for the SnapSelectedCounties table, which holds a client ID, farm
 * ID and selected county per row. Each static builder only returns a string and executes nothing.
 * The constructor gathers the builders into a getSql object so other code can reach this table's
 * SQL through one instance. Inserts and updates call the row's Validate before building any text,
 * and each value is written as a single-quoted literal with embedded quotes doubled.
 */
using SnapPlus.SQL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    public class SnapSelectedCounties
    {

        public SnapSelectedCounties()
        {

            // Each assignment passes a method group, so the compiler binds the overload whose
            // signature matches that getSql delegate type; changing an overload's parameters can
            // change which one is bound or stop the build.
            getSql s = new getSql();
            s.CommandText = SnapSelectedCounties.CommandText;
            s.Create = SnapSelectedCounties.getSqlCreate;
            s.OrderBy = SnapSelectedCounties.getSqlOrderBy;
            s.DeleteAll = SnapSelectedCounties.getSqlDeleteAll;
            s.DeleteAllByID = SnapSelectedCounties.getSqlDeleteByID;
            s.Insert = SnapSelectedCounties.getSqlInsert;
            s.UpdateWhere = SnapSelectedCounties.getSqlUpdateWhere;
            s.UpdateByID = SnapSelectedCounties.getSqlUpdateByID;
            this.SqlItem = s;

        }

        /// <summary>
        /// Backing field for SqlItem, filled by the constructor; the public setter lets callers
        /// replace it.
        /// </summary>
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
                return "SELECT * FROM SnapSelectedCounties";
            }
        }
        #endregion

        #region Creates

        public static string getSqlCreate()
        {

            string CreateSQL = "";
            // IF NOT EXISTS makes this a no-op on an existing table, so a column added here later
            // never reaches a database that already has the table.
            CreateSQL += "CREATE TABLE IF NOT EXISTS SnapSelectedCounties (";

            CreateSQL += "clientID TEXT,";
            CreateSQL += "farmID TEXT,";
            // No primary key or unique column is declared, so INSERT OR REPLACE on a table built
            // here meets no conflict, and inserting the same row twice stores two copies.
            CreateSQL += "selectedCounty TEXT)";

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

            // Matching is by exact runtime type, so a subclass of the row type or any collection
            // other than List<SnapSelectedCounties> falls through and yields an empty string; a
            // null obj throws from GetType.
            System.Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapSelectedCounties)))
            {
                strSQL = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapSelectedCounties)obj);
            }
            else if (objType.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapSelectedCounties>)))
            {
                strSQL = getSqlInsert((System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapSelectedCounties>)obj);
            }

            return strSQL;

        }

        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapSelectedCounties> dbObjs)
        {

            // Capacity is only a starting size: 150 rows start at 200 characters and 201 rows at
            // 2048, and the builder grows past either as needed.
            int builderSize = 200;
            if (dbObjs.Count > 200)
            {
                builderSize = 2048;
            }
            System.Text.StringBuilder builder = new System.Text.StringBuilder("", builderSize);

            // Statements are joined with nothing between them, each ending in its own ";", so the
            // result is a semicolon-separated script; an empty list gives "".
            foreach (SnapPlus.SnapPlusV1DAL.SnapSelectedCounties dbObj in dbObjs)
            {
                builder.Append(SnapPlus.SnapPlusV1DAL.SQL.SnapSelectedCounties.getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return builder.ToString();

        }

        //Insert All Fields
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapSelectedCounties dbObj)
        {

            string strSQL = "";

            // Any exception from Validate reaches the caller before any text is built.
            dbObj.Validate();

            #region Row

            try
            {

                strSQL = "INSERT OR REPLACE INTO SnapSelectedCounties";

                strSQL += " (clientID,farmID,selectedCounty)";

                strSQL += " VALUES (";

                // Doubling single quotes keeps a value inside its literal: a county of O'Brien
                // becomes 'O''Brien'. A null field throws here from Replace.
                strSQL = strSQL + " '" + dbObj.clientID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.farmID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.selectedCounty.Replace("'", "''") + "'";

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
        /// Produces the same text as the one-argument overload; the list overload calls this one
        /// with each row's IsDirty value.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapSelectedCounties dbObj, bool IsDirty)
        {

            string strSQL = "";

            dbObj.Validate();

            #region Row

            try
            {

                strSQL = "INSERT OR REPLACE INTO SnapSelectedCounties";

                strSQL += " (clientID,farmID,selectedCounty)";

                strSQL += " VALUES (";

                strSQL = strSQL + " '" + dbObj.clientID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.farmID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.selectedCounty.Replace("'", "''") + "'";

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
            // A direct cast, so anything other than a single SnapSelectedCounties row, including a
            // list, throws InvalidCastException.
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapSelectedCounties)obj, WhereSql);
        }

        //Update Specified WhereSQL and All Fields
        //"WHERE " can preceed whereSQL, or be excluded
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapSelectedCounties dbObj, string WhereSql)
        {

            string strSQL = "";

            dbObj.Validate();

            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {

                return strSQL;

            }

            // The test is a case-insensitive substring search, so the prefix is added only when
            // "where" appears nowhere in the text: "farmID='12'" becomes " WHERE farmID='12';". A
            // ";" is always appended, so text that already ends in one gets two.
            if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";

            #region Row

            try
            {

                strSQL = "UPDATE SnapSelectedCounties SET ";

                // All three columns are rewritten, IDs included, so the WHERE text alone decides
                // which rows change.
                strSQL = strSQL + " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
                strSQL = strSQL + ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
                strSQL = strSQL + ",selectedCounty='" + dbObj.selectedCounty.Replace("'", "''") + "'";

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
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapSelectedCounties)obj);
        }

        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapSelectedCounties dbObj)
        {

            string strSQL = "";


            return strSQL;

        }

        public static string getSqlDeleteAll()
        {

            string strSQL = "";

            // No WHERE clause: every row is removed, while the table itself remains.
            strSQL = "DELETE FROM SnapSelectedCounties";

            return strSQL;

        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapSelectedCounties)obj);
        }

        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapSelectedCounties dbObj)
        {

            string strSQL = "";


            return strSQL;

        }

        #endregion

    }
}
