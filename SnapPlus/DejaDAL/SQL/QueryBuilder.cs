/*
 * Builds SQLite-style SQL text for the QueryBuilder table from SnapPlus.DejaDAL.QueryBuilder
 * objects. A QueryBuilder instance exposes all its static generators through one getSql item set
 * up in the constructor. A single row is stored as its ID, its groupID, and two text columns,
 * Query and Name, each with single quotes doubled. Inserts use INSERT OR REPLACE keyed on ID. A
 * list passed to the insert generator produces statements only for its dirty items.
 */
using System;
using System.Text;

using SnapPlus.Abstract;
using SnapPlus.Utility;

using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL.SQL
{
    public class QueryBuilder
    {
        /// <summary>
        /// Backing store for SqlItem, assigned once by the constructor unless a caller replaces it
        /// through the setter.
        /// </summary>
        private getSql _sqlItem;

        public QueryBuilder()
        {
            // The getSql item is how other code reaches this table's statements; each method group
            // is converted to the delegate type its property requires.
            this.SqlItem = new getSql { 
                                    CommandText=QueryBuilder.CommandText, 
                                    Create=getSqlCreate, 
                                    OrderBy=getSqlOrderBy,
                                    DeleteAll=getSqlDeleteAll,
                                    DeleteAllByID=getSqlDeleteByID,
                                    Insert=getSqlInsert,
                                    UpdateWhere=getSqlUpdateWhere,
                                    UpdateByID=getSqlUpdateByID
                                    };
        }

        public getSql SqlItem
        {
            get
            {
                return _sqlItem;
            }
            set
            {
                _sqlItem = value;
            }
        }

        /// <summary>
        /// An unfiltered select of all rows and columns.
        /// </summary>
        public static string CommandText { get { return "SELECT * FROM QueryBuilder"; } }

        #region "SQL Statements"
        /// <summary>
        /// Query and Name are Text columns with no default, and ID alone forms the primary key.
        /// </summary>
        public static string getSqlCreate()
        {
            string strRet = "";
            strRet += "CREATE TABLE IF NOT EXISTS QueryBuilder (";
            strRet += "ID\t\t\t\tGuid,";
            strRet += "groupID\t\t\tGuid,";
            strRet += "Query\t\t\tText,";
            strRet += "Name\t\t\tText,";
            strRet += "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID))";
            strRet += ";";
            return strRet;
        }

        /// <summary>
        /// Returns an empty string, so no ordering clause is supplied.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return "";
        }
        #endregion

        #region "SQL"

        /// <summary>
        /// Only an exact QueryBuilder or UndoRedoList&lt;QueryBuilder&gt; is handled; any other
        /// runtime type yields an empty string instead of an error.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string strRet = "";
            Type myObject = obj.GetType();
            //The source of the method called could be a single DAL or list of DALs
            //hence the check of type below
            if (myObject.Equals(typeof(SnapPlus.DejaDAL.QueryBuilder)))
            {
                strRet = getSqlInsert((SnapPlus.DejaDAL.QueryBuilder)obj);
            }
            else if (myObject.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.QueryBuilder>)))
            {
                strRet = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.QueryBuilder>)obj);
            }
            return strRet;
        }

        /// <summary>
        /// Capacity starts at 200 characters, or at 2048 once the list has more than 200 items;
        /// beyond that the builder grows on its own.
        /// </summary>
        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.QueryBuilder> dbObjs)
        {
            //Set a base length as default
            int buffSize = 200;
            //Then increase it as needed if number of items is large
            if (dbObjs.Count > 200)
                buffSize = 2048;
            //Build the buffer
            StringBuilder strBld = new StringBuilder("", buffSize);
            //Process all the items in the list
            foreach (SnapPlus.DejaDAL.QueryBuilder dbObj in dbObjs)
            {
                // A clean item adds nothing, so an empty list or an all-clean list gives an empty
                // string.
                strBld.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return strBld.ToString();
        }

        /// <summary>
        /// Always emits the statement; because the ID is the primary key, running it twice for one
        /// object leaves a single row.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.QueryBuilder dbObj)
        {
            string strRet = "";
            dbObj.Validate();
            try
            {
                strRet = "INSERT OR REPLACE INTO QueryBuilder";
                strRet += " (ID,groupID,Query,Name)";
                strRet += " VALUES (";
                strRet = strRet + " '" + dbObj.ID.ToString() + "'";
                strRet = strRet + ",'" + dbObj.groupID.ToString() + "'";
                // Both Query and Name are escaped the same way, so a saved query containing 'a' is
                // stored as ''a''; a null value in either throws.
                strRet = strRet + ",'" + dbObj.Query.Replace("'", "''") + "'";
                strRet = strRet + ",'" + dbObj.Name.Replace("'", "''") + "'";
                strRet = strRet + ");";
                
            }
            catch
            {
                throw;
            }
            return strRet;
        }

        /// <summary>
        /// Returns the statement only when dbObj.IsDirty is true, and an empty string otherwise.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.QueryBuilder dbObj, bool IsDirty)
        {
            string strRet = "";
            dbObj.Validate();
            try
            {
                if (dbObj.IsDirty)
                {
                    strRet = "INSERT OR REPLACE INTO QueryBuilder";
                    strRet += " (ID,groupID,Query,Name)";
                    strRet += " VALUES (";
                    strRet = strRet + " '" + dbObj.ID.ToString() + "'";
                    strRet = strRet + ",'" + dbObj.groupID.ToString() + "'";
                    strRet = strRet + ",'" + dbObj.Query.Replace("'", "''") + "'";
                    strRet = strRet + ",'" + dbObj.Name.Replace("'", "''") + "'";
                    strRet = strRet + ");";
                }
            }
            catch
            {
                throw;
            }
            return strRet;
        }

        /// <summary>
        /// Casts directly, so a wrong argument type fails with InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.QueryBuilder)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.QueryBuilder dbObj, string WhereSql)
        {
            string strRet = "";
            dbObj.Validate();
            //Process where condition
            WhereSql = WhereSql.Trim();
            // With an empty condition the update targets this object's own row by ID.
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";
            //Build up sql
            try
            {
                strRet = "UPDATE QueryBuilder SET ";
                strRet = strRet + " groupID='" + dbObj.groupID.ToString() + "'";
                strRet = strRet + ",Query='" + dbObj.Query.Replace("'", "''") + "'";
                strRet = strRet + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                strRet = strRet + WhereSql;
            }
            catch
            {
                throw;
            }
            return strRet;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.QueryBuilder)obj);
        }

        /// <summary>
        /// Updates groupID, Query and Name for the row whose ID equals the object's ID; the key
        /// itself is never rewritten.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.QueryBuilder dbObj)
        {
            string strRet = "";
            dbObj.Validate();
            //Build up sql
            try
            {
                strRet = "UPDATE QueryBuilder SET ";
                strRet = strRet + " groupID='" + dbObj.groupID.ToString() + "'";
                strRet = strRet + ",Query='" + dbObj.Query.Replace("'", "''") + "'";
                strRet = strRet + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                strRet = strRet + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return strRet;
        }

        /// <summary>
        /// Removes every row in the table, because there is no WHERE clause.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM QueryBuilder";
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.QueryBuilder)obj);
        }

        /// <summary>
        /// Builds the statement from ID alone and does not call Validate.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.QueryBuilder dbObj)
        {
            string strRet = "";
            try
            {
                strRet = "DELETE FROM QueryBuilder WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return strRet;
        }

        #endregion
    }
}
