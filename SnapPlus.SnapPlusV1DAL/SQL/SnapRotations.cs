/*
 * Builds SQLite statement text for the two-column SnapRotations table from DAL.SnapRotations data
 * objects. It follows the same pattern as the field builder: static methods for create,
 * select-all, insert-or-replace, a WHERE-driven update and delete-all, gathered into a getSql
 * record by the constructor and exposed through SqlItem. Text values are single-quoted, with
 * embedded quotes doubled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SnapPlus.SQL;
using DAL = SnapPlus.SnapPlusV1DAL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// DAL.SnapRotations below is the data object, not this builder class of the same name.
    /// </summary>
    public class SnapRotations
    {
        #region Properties

        private getSql _sqlItem;

        #endregion

        #region Constructor

        public SnapRotations()
        {
            // The right-hand CommandText is this class's static property; each overloaded method
            // is bound according to its slot's delegate type.
            SqlItem = new getSql
            {
                CommandText = CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID
            };
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        #endregion

        #region SQL Table Specific Methods

        public static string CommandText { get { return "SELECT * FROM SnapRotations"; } }

        public static string getSqlCreate()
        {
            string myQuery = "";

            // Both columns are TEXT with no key or uniqueness constraint, and the existing table
            // is kept as is.
            myQuery += "CREATE TABLE IF NOT EXISTS SnapRotations (";
            myQuery += "RotationID TEXT,";
            myQuery += "RotationName TEXT)";
            myQuery += ";";

            return myQuery;
        }

        public static string getSqlOrderBy()
        {
            string myQuery = "";

            return myQuery;
        }

        /// <summary>
        /// An exact type match is required; other types give an empty string, and null throws at
        /// GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string myQuery = "";

            Type objType = obj.GetType();

            if (objType.Equals(typeof(DAL.SnapRotations)))
            {
                myQuery = getSqlInsert((DAL.SnapRotations)obj);
            }
            else if (objType.Equals(typeof(List<DAL.SnapRotations>)))
            {
                myQuery = getSqlInsert((List<DAL.SnapRotations>)obj);
            }

            return myQuery;
        }

        /// <summary>
        /// Joins one semicolon-terminated INSERT per row; an empty list returns an empty string.
        /// </summary>
        public static string getSqlInsert(List<DAL.SnapRotations> dbObjs)
        {
            int capLimit = 200;

            // Capacity is a starting size only: 200 characters up to 200 rows, otherwise 2048.
            if (dbObjs.Count > capLimit)
            {
                capLimit = 2048;
            }

            StringBuilder sql = new StringBuilder("", capLimit);

            foreach (DAL.SnapRotations dbObj in dbObjs)
            {
                sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sql.ToString();
        }

        public static string getSqlInsert(DAL.SnapRotations dbObj)
        {
            return getSqlInsert(dbObj, false);
        }

        public static string getSqlInsert(DAL.SnapRotations dbObj, bool IsDirty)
        {
            string myQuery = "";

            // Validate runs before RotationID and RotationName are read.
            dbObj.Validate();

            // With no constraint on the table, OR REPLACE has nothing to conflict with, and each
            // call adds a row.
            myQuery += "INSERT OR REPLACE INTO SnapRotations";
            myQuery += " (RotationID,RotationName)";
            myQuery += " VALUES (";
            // Doubling quotes keeps a value such as it's inside its literal as 'it''s'.
            myQuery += " '" + dbObj.RotationID.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.RotationName.Replace("'", "''") + "'";
            myQuery += ");";

            return myQuery;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((DAL.SnapRotations)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(DAL.SnapRotations dbObj, string WhereSql)
        {
            string myQuery = "";

            dbObj.Validate();

            WhereSql = WhereSql.Trim();

            // A blank condition returns an empty string instead of an unfiltered update.
            if (WhereSql.Length == 0)
            {
                return myQuery;
            }

            // A case-insensitive substring test; Name='A' becomes " WHERE Name='A';" at the end of
            // the statement.
            if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }

            WhereSql = " " + WhereSql + ";";


            myQuery += "UPDATE SnapRotations SET ";
            // Both columns are overwritten, including RotationID, on every matched row.
            myQuery += " RotationID='" + dbObj.RotationID.Replace("'", "''") + "'";
            myQuery += ",RotationName='" + dbObj.RotationName.Replace("'", "''") + "'";
            myQuery += WhereSql;

            return myQuery;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((DAL.SnapRotations)obj);
        }

        public static string getSqlUpdateByID(DAL.SnapRotations dbObj)
        {
            string myQuery = "";

            return myQuery;
        }

        public static string getSqlDeleteAll()
        {
            // Removes every row of the table; no semicolon is appended.
            string myQuery = "DELETE FROM SnapRotations";

            return myQuery;
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((DAL.SnapRotations)obj);
        }

        public static string getSqlDeleteByID(DAL.SnapRotations dbObj)
        {
            string myQuery = "";

            return myQuery;
        }

        #endregion
    }
}
