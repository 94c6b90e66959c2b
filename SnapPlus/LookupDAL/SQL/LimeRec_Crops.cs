/*
 * Builds SQLite statement text for the LimeRec_Crops table from SnapPlus.LookupDAL.LimeRec_Crops
 * records: create, select, insert-or-replace, update and delete. The constructor bundles the
 * static builders into a getSql object exposed as SqlItem, so callers drive this table through the
 * same delegate shape as the other table classes. Values are spliced into the text rather than
 * bound: text has single quotes doubled, reals pass through SQLiteRealString.ToSQLiteRealString,
 * and the ID is quoted. Insert and update builders call Validate before building, and every
 * builder only returns text for the caller to run.
 */
using System;
using Dapper;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
    public class LimeRec_Crops
    {
            /// <summary>
            /// Backing field for SqlItem, filled by the constructor so each instance holds its own
            /// bundle.
            /// </summary>
            private getSql _sqlItem;

        /// <summary>
        /// Statement
        /// </summary>
        public LimeRec_Crops()
        {
            getSql Item;

            // DeleteAllByID is bound to getSqlDeleteByID, which removes a single row by ID;
            // DeleteAll is the builder that clears the table.
            Item = new getSql
            {
                CommandText = LimeRec_Crops.CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID
            };

            SqlItem = Item;
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

            
        public static string CommandText
        {
            get { return "SELECT * FROM LimeRec_Crops"; }
        }

        /// <summary>
        /// IF NOT EXISTS makes a repeat run change nothing. The primary key on ID is what lets
        /// INSERT OR REPLACE overwrite a row with the same ID instead of adding another.
        /// </summary>
        public static string getSqlCreate()
        {
	        string sqlCreate = "";
	        sqlCreate += "CREATE TABLE IF NOT EXISTS LimeRec_Crops (";

            sqlCreate += "ID       Guid,"; 
            sqlCreate += "cropName Text,"; 
            sqlCreate += "Mineral  Real,"; 
            sqlCreate += "Organic  Real,"; 

            sqlCreate += "CONSTRAINT pk_ID PRIMARY KEY ( ID ))";
            sqlCreate += ";";

            return sqlCreate;
        }

        /// <summary>
        /// Empty, so nothing follows CommandText and rows come back in no set order.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string strSql = "";

            return strSql;
        }

        /// <summary>
        /// Picks an overload by exact runtime type, either a single record or a List of them. Any
        /// other type, a subclass included, falls through to an empty string, and a null obj throws
        /// at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string strSql = "";
            Type t = obj.GetType();

            if (t.Equals(typeof(SnapPlus.LookupDAL.LimeRec_Crops)))
            {
                strSql = getSqlInsert((SnapPlus.LookupDAL.LimeRec_Crops)obj);
            }
            else if (t.Equals(typeof(List<SnapPlus.LookupDAL.LimeRec_Crops>)))
            {
                strSql = getSqlInsert((List<SnapPlus.LookupDAL.LimeRec_Crops>)obj);
            }
            return strSql;
        }

        /// <summary>
        /// Each statement ends in a semicolon, so the result is one multi-statement batch; an empty
        /// list yields an empty string. The capacity is only a starting size.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.LimeRec_Crops> dbObjs)
        {
            int capacity = 200;
            if (dbObjs.Count > 200)
            {
                capacity = 2048;
            }
            StringBuilder strSql = new StringBuilder("", capacity);

            foreach (SnapPlus.LookupDAL.LimeRec_Crops dbObj in dbObjs)
            {
                strSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return strSql.ToString();
        }

	    /// <summary>
	    /// Example: cropName O'Brien is written as 'O''Brien', keeping the quote inside the
	    /// literal. A null cropName throws from Replace; the catch only rethrows, so the caller
	    /// sees the original exception.
	    /// </summary>
	    public static string getSqlInsert(SnapPlus.LookupDAL.LimeRec_Crops dbObj)
	    {
		    string strSql = "";
		    //Validate required fields
		    dbObj.Validate();
            try
            {
                strSql = "INSERT OR REPLACE INTO LimeRec_Crops";
                strSql += " (ID,cropName,Mineral,Organic)";
                strSql += " VALUES (";

                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.cropName.Replace("'","''") + "'";
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Mineral);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Organic);

                strSql += ");";
            }
            catch
            {
                throw;
            }
            return strSql;
        }

        public static string getSqlInsert(SnapPlus.LookupDAL.LimeRec_Crops dbObj, bool IsDirty)
        {
            string strSql = "";
            //Validate required fields
            dbObj.Validate();
            try
            {
                strSql = "INSERT OR REPLACE INTO LimeRec_Crops";
                strSql += " (ID,cropName,Mineral,Organic)";
                strSql += " VALUES (";

                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.cropName.Replace("'","''") + "'";
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Mineral);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Organic);

                strSql += ");";
            }
            catch
            {
                throw;
            }
            return strSql;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            SnapPlus.LookupDAL.LimeRec_Crops dbObj = (SnapPlus.LookupDAL.LimeRec_Crops)obj;
            return getSqlUpdateWhere(dbObj, WhereSql);
        }

        /// <summary>
        /// WhereSql is trimmed first. Empty text falls back to this record's ID, and text lacking
        /// the letters where, in any case, gets WHERE put in front, so cropName='Corn' ends as "
        /// WHERE cropName='Corn';". The letters are found anywhere, so a value that merely contains
        /// them also skips the prefix. ID stays out of SET, so the key never changes.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.LimeRec_Crops dbObj, string WhereSql)
        {
            string strSql = "";
            //Validate required fields
            dbObj.Validate();

            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }

            WhereSql = " " + WhereSql + ";";

            try
            {
                strSql = "UPDATE LimeRec_Crops SET ";

                strSql += " cropName='" + dbObj.cropName.Replace("'","''") + "'";
                strSql += ",Mineral=" + SQLiteRealString.ToSQLiteRealString(dbObj.Mineral);
                strSql += ",Organic=" + SQLiteRealString.ToSQLiteRealString(dbObj.Organic);

                strSql += WhereSql;
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// A direct cast: an object of another type throws InvalidCastException, as in the other
        /// object wrappers.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            SnapPlus.LookupDAL.LimeRec_Crops dbObj = (SnapPlus.LookupDAL.LimeRec_Crops)obj;
            return getSqlUpdateByID(dbObj);
        }

        public static string getSqlUpdateByID(SnapPlus.LookupDAL.LimeRec_Crops dbObj)
        {
            string strSql = "";
            //Validate required fields
            dbObj.Validate();
            try
            {
                strSql = "UPDATE LimeRec_Crops SET ";

                strSql += " cropName='" + dbObj.cropName.Replace("'","''") + "'";
                strSql += ",Mineral=" + SQLiteRealString.ToSQLiteRealString(dbObj.Mineral);
                strSql += ",Organic=" + SQLiteRealString.ToSQLiteRealString(dbObj.Organic);

                strSql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return strSql;
        }

	    /// <summary>
	    /// No WHERE clause, so every row goes.
	    /// </summary>
	    public static string getSqlDeleteAll()
	    {
		    return "DELETE FROM LimeRec_Crops";
	    }

        public static string getSqlDeleteByID(object obj)
        {
            SnapPlus.LookupDAL.LimeRec_Crops dbObj = (SnapPlus.LookupDAL.LimeRec_Crops)obj;
            return getSqlDeleteByID(dbObj);
        }

        /// <summary>
        /// Uses only the ID and skips Validate, unlike insert and update.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.LimeRec_Crops dbObj)
        {
            string strSql = "";
            try
            {
                strSql = "DELETE FROM LimeRec_Crops WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return strSql;
        }

    }//End Class
}//End Namespace
