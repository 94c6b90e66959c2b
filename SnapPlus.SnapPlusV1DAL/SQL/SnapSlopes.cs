/*
 * Builds SQLite statement text for the SnapSlopes table, one row per slope segment, identified by
 * text client, farm, field and segment IDs and carrying a flag, an order number and four real
 * measurements. The constructor gathers the static builders into a getSql object, and each builder
 * only returns text. Inserts and updates call the row's Validate first, then write the four IDs as
 * quoted literals with single quotes doubled, the flag as a number, the order as an integer and
 * each real through SQLiteRealString. The insert builder takes one row or a list of rows.
 */
using SnapPlus.SQL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    public class SnapSlopes
    {

        public SnapSlopes()
        {

            // Each method group binds to the overload whose signature matches the corresponding
            // getSql delegate field.
            getSql s = new getSql();
            s.CommandText = SnapSlopes.CommandText;
            s.Create = SnapSlopes.getSqlCreate;
            s.OrderBy = SnapSlopes.getSqlOrderBy;
            s.DeleteAll = SnapSlopes.getSqlDeleteAll;
            s.DeleteAllByID = SnapSlopes.getSqlDeleteByID;
            s.Insert = SnapSlopes.getSqlInsert;
            s.UpdateWhere = SnapSlopes.getSqlUpdateWhere;
            s.UpdateByID = SnapSlopes.getSqlUpdateByID;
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
                // Unfiltered select of all columns; getSqlOrderBy returns an empty string, so no
                // ordering is added.
                return "SELECT * FROM SnapSlopes";
            }
        }
        #endregion

        #region Creates

        public static string getSqlCreate()
        {

            string CreateSQL = "";
            // IF NOT EXISTS leaves an existing table untouched, so a column added to this list
            // never reaches it.
            CreateSQL += "CREATE TABLE IF NOT EXISTS SnapSlopes (";

            CreateSQL += "clientID TEXT,";
            CreateSQL += "farmID TEXT,";
            CreateSQL += "fieldID TEXT,";
            CreateSQL += "slopeSegmentID TEXT,";
            CreateSQL += "slopeInField        BOOLEAN,";
            CreateSQL += "slopeSegmentOrder INTEGER,";
            CreateSQL += "slopeSegmentSlope FLOAT,";
            CreateSQL += "slopeSegmentLength FLOAT,";
            CreateSQL += "slopeSegmentRoughnes FLOAT,";
            // Column names here, including slopeSegmentRoughnes as spelled, must match those
            // written by the insert and update builders. No key or unique column is declared, so
            // INSERT OR REPLACE on a table built here meets no conflict and a repeated insert
            // stores a second copy of the segment.
            CreateSQL += "slopeSegmentDepth   FLOAT)";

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

            // Exact type matching: only SnapSlopes and List<SnapSlopes> produce SQL, anything else
            // returns "", and a null obj throws from GetType.
            System.Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapSlopes)))
            {
                strSQL = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapSlopes)obj);
            }
            else if (objType.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapSlopes>)))
            {
                strSQL = getSqlInsert((System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapSlopes>)obj);
            }

            return strSQL;

        }

        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapSlopes> dbObjs)
        {

            // A starting capacity only: up to 200 rows begin at 200 characters, more begin at
            // 2048, and the builder grows as needed. A ten-column statement is usually longer than
            // 200 characters, so growth happens even for one row.
            int builderSize = 200;
            if (dbObjs.Count > 200)
            {
                builderSize = 2048;
            }
            System.Text.StringBuilder builder = new System.Text.StringBuilder("", builderSize);

            foreach (SnapPlus.SnapPlusV1DAL.SnapSlopes dbObj in dbObjs)
            {
                // Statements are appended back to back, each closed by its own ";"; an empty list
                // yields "".
                builder.Append(SnapPlus.SnapPlusV1DAL.SQL.SnapSlopes.getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return builder.ToString();

        }

        //Insert All Fields
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapSlopes dbObj)
        {

            string strSQL = "";

            // Validate runs before the try block, so its exceptions reach the caller with no
            // statement built.
            dbObj.Validate();

            #region Row

            try
            {

                strSQL = "INSERT OR REPLACE INTO SnapSlopes";

                // Columns are listed in the same order as the values appended below; reordering
                // one side without the other puts values in the wrong columns.
                strSQL += " (clientID,farmID,fieldID,slopeSegmentID,slopeInField,slopeSegmentOrder,slopeSegmentSlope,slopeSegmentLength,slopeSegmentRoughnes,slopeSegmentDepth)";

                strSQL += " VALUES (";

                // Quote doubling keeps IDs inside their literals: an ID of a'b is written as
                // 'a''b'. A null ID throws from Replace.
                strSQL = strSQL + " '" + dbObj.clientID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.farmID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.fieldID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.slopeSegmentID.Replace("'", "''") + "'";
                // For a bool, Convert.ToInt32 gives 1 for true and 0 for false, so the BOOLEAN
                // column receives an unquoted integer literal.
                strSQL = strSQL + "," + System.Convert.ToInt32(dbObj.slopeInField).ToString();
                strSQL = strSQL + "," + dbObj.slopeSegmentOrder.ToString();
                // The four reals are unquoted; their literal text comes entirely from
                // SQLiteRealString.ToSQLiteRealString, so any change to number formatting belongs
                // in that helper.
                strSQL = strSQL + "," + SQLiteRealString.ToSQLiteRealString(dbObj.slopeSegmentSlope);
                strSQL = strSQL + "," + SQLiteRealString.ToSQLiteRealString(dbObj.slopeSegmentLength);
                strSQL = strSQL + "," + SQLiteRealString.ToSQLiteRealString(dbObj.slopeSegmentRoughnes);
                strSQL = strSQL + "," + SQLiteRealString.ToSQLiteRealString(dbObj.slopeSegmentDepth);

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
        /// Builds the same text as the one-argument overload; the list overload calls this form
        /// with each row's IsDirty value.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapSlopes dbObj, bool IsDirty)
        {

            string strSQL = "";

            dbObj.Validate();

            #region Row

            try
            {

                strSQL = "INSERT OR REPLACE INTO SnapSlopes";

                strSQL += " (clientID,farmID,fieldID,slopeSegmentID,slopeInField,slopeSegmentOrder,slopeSegmentSlope,slopeSegmentLength,slopeSegmentRoughnes,slopeSegmentDepth)";

                strSQL += " VALUES (";

                strSQL = strSQL + " '" + dbObj.clientID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.farmID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.fieldID.Replace("'", "''") + "'";
                strSQL = strSQL + ",'" + dbObj.slopeSegmentID.Replace("'", "''") + "'";
                strSQL = strSQL + "," + System.Convert.ToInt32(dbObj.slopeInField).ToString();
                strSQL = strSQL + "," + dbObj.slopeSegmentOrder.ToString();
                strSQL = strSQL + "," + SQLiteRealString.ToSQLiteRealString(dbObj.slopeSegmentSlope);
                strSQL = strSQL + "," + SQLiteRealString.ToSQLiteRealString(dbObj.slopeSegmentLength);
                strSQL = strSQL + "," + SQLiteRealString.ToSQLiteRealString(dbObj.slopeSegmentRoughnes);
                strSQL = strSQL + "," + SQLiteRealString.ToSQLiteRealString(dbObj.slopeSegmentDepth);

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
            // A direct cast: anything other than a single SnapSlopes row, including a list, throws
            // InvalidCastException.
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapSlopes)obj, WhereSql);
        }

        //Update Specified WhereSQL and All Fields
        //"WHERE " can preceed whereSQL, or be excluded
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapSlopes dbObj, string WhereSql)
        {

            string strSQL = "";

            dbObj.Validate();

            // An empty or whitespace-only WHERE text makes the method return "", after Validate
            // has already run.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {

                return strSQL;

            }

            // Case-insensitive substring test: "WHERE fieldID='F1'" is kept as given, while
            // "fieldID='F1'" becomes " WHERE fieldID='F1';". A trailing ";" is always added, so
            // text that already ends in ";" gets a second one.
            if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";

            #region Row

            try
            {

                strSQL = "UPDATE SnapSlopes SET ";

                // Every column is rewritten, IDs included, so one statement can move segments to
                // other IDs; the WHERE text alone picks the rows.
                strSQL = strSQL + " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
                strSQL = strSQL + ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
                strSQL = strSQL + ",fieldID='" + dbObj.fieldID.Replace("'", "''") + "'";
                strSQL = strSQL + ",slopeSegmentID='" + dbObj.slopeSegmentID.Replace("'", "''") + "'";
                // The flag, order and reals are written unquoted, exactly as in the insert
                // builders.
                strSQL = strSQL + ",slopeInField=" + System.Convert.ToInt32(dbObj.slopeInField).ToString();
                strSQL = strSQL + ",slopeSegmentOrder=" + dbObj.slopeSegmentOrder.ToString();
                strSQL = strSQL + ",slopeSegmentSlope=" + SQLiteRealString.ToSQLiteRealString(dbObj.slopeSegmentSlope);
                strSQL = strSQL + ",slopeSegmentLength=" + SQLiteRealString.ToSQLiteRealString(dbObj.slopeSegmentLength);
                strSQL = strSQL + ",slopeSegmentRoughnes=" + SQLiteRealString.ToSQLiteRealString(dbObj.slopeSegmentRoughnes);
                strSQL = strSQL + ",slopeSegmentDepth=" + SQLiteRealString.ToSQLiteRealString(dbObj.slopeSegmentDepth);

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
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapSlopes)obj);
        }

        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapSlopes dbObj)
        {

            string strSQL = "";


            return strSQL;

        }

        public static string getSqlDeleteAll()
        {

            string strSQL = "";

            // No WHERE clause, so every segment of every client is removed; the table definition
            // remains.
            strSQL = "DELETE FROM SnapSlopes";

            return strSQL;

        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapSlopes)obj);
        }

        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapSlopes dbObj)
        {

            string strSQL = "";


            return strSQL;

        }

        #endregion

    }
}
