/*
 * Builds SQLite statement text for the mapDifferences table from SnapPlus.BasicDAL.mapDifferences
 * objects. It covers table creation, a select of all rows, insert-or-replace, update by ID or by a
 * caller-supplied condition, and deletes. Each builder is static and only returns a string without
 * running it. The constructor packs the builders as delegates into a getSql instance, so generic
 * data-access code can reach them through SqlItem. Builders that write a row call Validate first,
 * so any exception it throws reaches the caller before text is produced.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    public class mapDifferences
    {
        #region Constructor and Private/Public Members
        /// <summary>
        /// Delegate bundle built in the constructor. The public setter lets a caller swap in
        /// another getSql, after which SqlItem no longer hands out the builders below.
        /// </summary>
        private getSql _sqlItem;

        public mapDifferences()
        {
            // Each target is a method group, so the compiler binds the overload matching the Func
            // signature. Insert, UpdateWhere, UpdateByID and DeleteAllByID get the Object-taking
            // overloads, which cast or dispatch to the typed versions.
            _sqlItem = new getSql
            {
                CommandText = CommandText,
                Create = new Func<String>(getSqlCreate),
                OrderBy = new Func<String>(getSqlOrderBy),
                DeleteAll = new Func<String>(getSqlDeleteAll),
                DeleteAllByID = new Func<Object, String>(getSqlDeleteByID),
                Insert = new Func<Object, String>(getSqlInsert),
                UpdateWhere = new Func<Object, String, String>(getSqlUpdateWhere),
                UpdateByID = new Func<Object, String>(getSqlUpdateByID)
            };
        }


        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static String CommandText
        {
            get { return "SELECT * FROM mapDifferences"; }
        }


        public static String getSqlCreate()
        {
            // IF NOT EXISTS lets this run repeatedly without failing once the table exists, but it
            // never alters an existing table. The insert and update builders name the same seven
            // columns, so a column change must be made in all of them.
            return "" +
                "CREATE TABLE IF NOT EXISTS mapDifferences (" +
                "ID					Guid," +
                "parentID			Guid," +
                "columnIndex		    Integer		Not Null Default '0'," +
                "columnName		    Text		Not Null Default ''," +
                "Different     		Boolean 	Not Null Default '0'," +
                "Dismissed     		Boolean 	Not Null Default '0'," +
                "Locked			    Boolean		Not Null Default '0'," +
                "CONSTRAINT pk_ID 		PRIMARY KEY (ID))" +
                ";";
        }

        public static String getSqlOrderBy()
        {
            return "";
        }

        public static String getSqlInsert(Object obj)
        {
            String retVal = "";
            // Dispatch is on the exact runtime type. One object gives one statement and a List of
            // them gives the concatenated statements. Any other type, including a subclass, yields
            // an empty string, and a null argument throws at GetType.
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.BasicDAL.mapDifferences)))
            {
                retVal = getSqlInsert((SnapPlus.BasicDAL.mapDifferences)obj);
            }
            else
            {
                if (objType.Equals(typeof(List<SnapPlus.BasicDAL.mapDifferences>)))
                {
                    retVal = getSqlInsert((List<SnapPlus.BasicDAL.mapDifferences>)obj);
                }
            }
            return retVal;
        }

        public static String getSqlInsert(List<SnapPlus.BasicDAL.mapDifferences> dbObjs)
        {
            // Only the starting buffer size changes, and StringBuilder grows past it as needed.
            // For example, 250 objects exceed 200 and start at 2048 characters. An empty list
            // returns an empty string.
            int capacity = 200;
            if (dbObjs.Count > 200)
            {
                capacity = 2048;
            }
            StringBuilder sb = new StringBuilder("", capacity);
            foreach (SnapPlus.BasicDAL.mapDifferences dbObj in dbObjs)
            {
                // Every appended statement already ends in a semicolon, so the result is one
                // script with the statements in list order.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        public static String getSqlInsert(SnapPlus.BasicDAL.mapDifferences dbObj)
        {
            String retSql = "";
            // Validate the object, ensuring that the object has all required fields and valid data in them.
            dbObj.Validate();

            try
            {
                // INSERT OR REPLACE makes SQLite drop any existing row with the same ID primary
                // key and write this one, so the statement both creates and overwrites.
                retSql = "INSERT OR REPLACE INTO mapDifferences";
                retSql += " (ID,parentID,columnIndex,columnName,Different,Dismissed,Locked)";
                retSql += " VALUES (";
                // SQLite pairs values with the column list above by position, so both lists must
                // keep the same order.
                retSql += " '" + dbObj.ID.ToString() + "'";
                retSql += ",'" + dbObj.parentID.ToString() + "'";
                retSql += "," + dbObj.columnIndex.ToString();
                // Doubling single quotes keeps the text inside its SQL literal, so it's becomes
                // 'it''s'. Replace is called on the value, so columnName must not be null here.
                retSql += ",'" + dbObj.columnName.Replace("'", "''") + "'";
                // Convert.ToInt32 gives 1 for true and 0 for false, matching the Boolean columns'
                // 0 default.
                retSql += "," + System.Convert.ToInt32(dbObj.Different).ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.Dismissed).ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.Locked).ToString();
                retSql += ");";
            }
            catch
            {
                throw;
            }
            return retSql;
        }

        public static String getSqlInsert(SnapPlus.BasicDAL.mapDifferences dbObj, Boolean IsDirty)
        {
            String retSql = "";
            // Validate the object, ensuring that the object has all required fields and valid data in them.
            dbObj.Validate();

            try
            {
                // The text built here is the same as in the one-argument overload above, so column
                // edits must be made in both.
                retSql = "INSERT OR REPLACE INTO mapDifferences";
                retSql += " (ID,parentID,columnIndex,columnName,Different,Dismissed,Locked)";
                retSql += " VALUES (";
                retSql += " '" + dbObj.ID.ToString() + "'";
                retSql += ",'" + dbObj.parentID.ToString() + "'";
                retSql += "," + dbObj.columnIndex.ToString();
                retSql += ",'" + dbObj.columnName.Replace("'", "''") + "'";
                retSql += "," + System.Convert.ToInt32(dbObj.Different).ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.Dismissed).ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.Locked).ToString();
                retSql += ");";
            }
            catch
            {
                throw;
            }
            return retSql;
        }

        public static String getSqlUpdateWhere(Object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.mapDifferences)obj, WhereSql);
        }

        public static String getSqlUpdateWhere(SnapPlus.BasicDAL.mapDifferences dbObj, String WhereSql)
        {
            String retSql = "";
            // Validate the object, ensuring that the object has all required fields and valid data in them.
            dbObj.Validate();
            // The condition is normalised in three steps. Blank text falls back to matching this
            // object's ID. Text that lacks the word where, in any letter case, gets a WHERE
            // prefix. Then a leading space and a trailing semicolon are added, so Locked=1 becomes
            // " WHERE Locked=1;".
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is left out of the SET list, so the row keeps its key and ID appears only in
                // the condition.
                retSql = "UPDATE mapDifferences SET ";
                retSql += " parentID='" + dbObj.parentID.ToString() + "'";
                retSql += ",columnIndex=" + dbObj.columnIndex.ToString();
                retSql += ",columnName='" + dbObj.columnName.Replace("'", "''") + "'";
                retSql += ",Different=" + System.Convert.ToInt32(dbObj.Different).ToString();
                retSql += ",Dismissed=" + System.Convert.ToInt32(dbObj.Dismissed).ToString();
                retSql += ",Locked=" + System.Convert.ToInt32(dbObj.Locked).ToString();
                retSql += WhereSql;
            }
            catch
            {
                throw;
            }
            return retSql;
        }

        public static String getSqlUpdateByID(Object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.mapDifferences)obj);
        }

        public static String getSqlUpdateByID(SnapPlus.BasicDAL.mapDifferences dbObj)
        {
            String retSql = "";
            // Validate the object, ensuring that the object has all required fields and valid data in them.
            dbObj.Validate();

            try
            {
                // These are the same assignments as the conditional update, with the target fixed
                // to this object's ID. If no row has that ID, SQLite changes nothing and reports
                // no error.
                retSql = "UPDATE mapDifferences SET ";
                retSql += " parentID='" + dbObj.parentID.ToString() + "'";
                retSql += ",columnIndex=" + dbObj.columnIndex.ToString();
                retSql += ",columnName='" + dbObj.columnName.Replace("'", "''") + "'";
                retSql += ",Different=" + System.Convert.ToInt32(dbObj.Different).ToString();
                retSql += ",Dismissed=" + System.Convert.ToInt32(dbObj.Dismissed).ToString();
                retSql += ",Locked=" + System.Convert.ToInt32(dbObj.Locked).ToString();
                retSql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return retSql;
        }

        public static String getSqlDeleteAll()
        {
            // With no WHERE clause, every row in the table is removed.
            return "DELETE FROM mapDifferences";
        }

        public static String getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.mapDifferences)obj);
        }

        public static String getSqlDeleteByID(SnapPlus.BasicDAL.mapDifferences dbObj)
        {
            String retSql = "";
            try
            {
                // Only the ID is read and Validate is not called, so an object that would fail
                // validation can still be deleted.
                retSql = "DELETE FROM mapDifferences WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return retSql;
        }
        #endregion
    }
}
