/*
 * Produces SQLite statement text for the LimeRec_PlowDepth table from
 * SnapPlus.LookupDAL.LimeRec_PlowDepth records, covering table creation, a full select,
 * insert-or-replace, updates and deletes. The constructor wires these static builders into a
 * getSql bundle held in SqlItem, giving callers one delegate shape shared with the other table
 * classes. Each record value is embedded directly in the text. DepthUnits and FactorUnits are
 * quoted with inner single quotes doubled, while MinDepth, MaxDepth and Factor go unquoted through
 * SQLiteRealString.ToSQLiteRealString. Inserts and updates run Validate on the record first, and
 * callers execute the returned text themselves.
 */
using System;
using Dapper;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
    public class LimeRec_PlowDepth
    {
            /// <summary>
            /// Holds the bundle the constructor builds; the setter lets a caller swap it.
            /// </summary>
            private getSql _sqlItem;

        /// <summary>
        /// Statement
        /// </summary>
        public LimeRec_PlowDepth()
        {
            getSql Item;

            // Every slot points at a static method below; DeleteAllByID goes to getSqlDeleteByID,
            // a one-row delete keyed on ID.
            Item = new getSql
            {
                CommandText = LimeRec_PlowDepth.CommandText,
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
            get { return "SELECT * FROM LimeRec_PlowDepth"; }
        }

        /// <summary>
        /// Running this on a database that already has the table changes nothing, because of IF NOT
        /// EXISTS. The tab in the constraint line is only whitespace to SQLite. Columns added here
        /// must also be added to both inserts and both updates.
        /// </summary>
        public static string getSqlCreate()
        {
	        string sqlCreate = "";
	        sqlCreate += "CREATE TABLE IF NOT EXISTS LimeRec_PlowDepth (";

            sqlCreate += "ID Guid,"; 
            sqlCreate += "DepthUnits Text,"; 
            sqlCreate += "MinDepth Real,"; 
            sqlCreate += "MaxDepth Real,"; 
            sqlCreate += "FactorUnits Text,"; 
            sqlCreate += "Factor Real,"; 
            sqlCreate += "CONSTRAINT pk_ID \tPRIMARY KEY (ID))";
            sqlCreate += ";";

            return sqlCreate;
        }

        /// <summary>
        /// An empty string adds no ORDER BY, so row order is left to SQLite.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string strSql = "";

            return strSql;
        }

        /// <summary>
        /// Matches the exact runtime type only; anything other than one record or a List of them
        /// returns an empty string.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string strSql = "";
            Type t = obj.GetType();

            if (t.Equals(typeof(SnapPlus.LookupDAL.LimeRec_PlowDepth)))
            {
                strSql = getSqlInsert((SnapPlus.LookupDAL.LimeRec_PlowDepth)obj);
            }
            else if (t.Equals(typeof(List<SnapPlus.LookupDAL.LimeRec_PlowDepth>)))
            {
                strSql = getSqlInsert((List<SnapPlus.LookupDAL.LimeRec_PlowDepth>)obj);
            }
            return strSql;
        }

        /// <summary>
        /// Joins one terminated statement per record into a single batch; no records gives an empty
        /// string. The 200 or 2048 capacity only sizes the first buffer.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.LimeRec_PlowDepth> dbObjs)
        {
            int capacity = 200;
            if (dbObjs.Count > 200)
            {
                capacity = 2048;
            }
            StringBuilder strSql = new StringBuilder("", capacity);

            foreach (SnapPlus.LookupDAL.LimeRec_PlowDepth dbObj in dbObjs)
            {
                strSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return strSql.ToString();
        }

	    /// <summary>
	    /// Values must follow the column order of the list above: ID, DepthUnits, MinDepth,
	    /// MaxDepth, FactorUnits, Factor. A DepthUnits of ft' is written as 'ft'''. A null
	    /// DepthUnits or FactorUnits throws from Replace, which the catch rethrows untouched.
	    /// </summary>
	    public static string getSqlInsert(SnapPlus.LookupDAL.LimeRec_PlowDepth dbObj)
	    {
		    string strSql = "";
		    //Validate required fields
		    dbObj.Validate();
            try
            {
                strSql = "INSERT OR REPLACE INTO LimeRec_PlowDepth";
                strSql += " (ID,DepthUnits,MinDepth,MaxDepth,FactorUnits,Factor)";
                strSql += " VALUES (";

                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.DepthUnits.Replace("'","''") + "'";
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.MinDepth);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.MaxDepth);
                strSql += ",'" + dbObj.FactorUnits.Replace("'","''") + "'";
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Factor);

                strSql += ");";
            }
            catch
            {
                throw;
            }
            return strSql;
        }

        /// <summary>
        /// Builds the same statement as the overload above; this is the form the list builder
        /// calls.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.LimeRec_PlowDepth dbObj, bool IsDirty)
        {
            string strSql = "";
            //Validate required fields
            dbObj.Validate();
            try
            {
                strSql = "INSERT OR REPLACE INTO LimeRec_PlowDepth";
                strSql += " (ID,DepthUnits,MinDepth,MaxDepth,FactorUnits,Factor)";
                strSql += " VALUES (";

                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.DepthUnits.Replace("'","''") + "'";
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.MinDepth);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.MaxDepth);
                strSql += ",'" + dbObj.FactorUnits.Replace("'","''") + "'";
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Factor);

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
            SnapPlus.LookupDAL.LimeRec_PlowDepth dbObj = (SnapPlus.LookupDAL.LimeRec_PlowDepth)obj;
            return getSqlUpdateWhere(dbObj, WhereSql);
        }

        /// <summary>
        /// The caller's clause is trimmed. Empty text becomes the ID clause. Text without the
        /// letters where, in any case, is prefixed with WHERE, so MinDepth&gt;3 ends as " WHERE
        /// MinDepth&gt;3;". Text already containing WHERE is kept as given, and a null WhereSql
        /// throws at Trim.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.LimeRec_PlowDepth dbObj, string WhereSql)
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
                strSql = "UPDATE LimeRec_PlowDepth SET ";

                strSql += " DepthUnits='" + dbObj.DepthUnits.Replace("'","''") + "'";
                strSql += ",MinDepth=" + SQLiteRealString.ToSQLiteRealString(dbObj.MinDepth);
                strSql += ",MaxDepth=" + SQLiteRealString.ToSQLiteRealString(dbObj.MaxDepth);
                strSql += ",FactorUnits='" + dbObj.FactorUnits.Replace("'","''") + "'";
                strSql += ",Factor=" + SQLiteRealString.ToSQLiteRealString(dbObj.Factor);

                strSql += WhereSql;
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// Casting straight to the record type throws InvalidCastException for any other object.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            SnapPlus.LookupDAL.LimeRec_PlowDepth dbObj = (SnapPlus.LookupDAL.LimeRec_PlowDepth)obj;
            return getSqlUpdateByID(dbObj);
        }

        /// <summary>
        /// Sets every non-key column and matches on ID, so an ID not in the table updates no rows.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.LimeRec_PlowDepth dbObj)
        {
            string strSql = "";
            //Validate required fields
            dbObj.Validate();
            try
            {
                strSql = "UPDATE LimeRec_PlowDepth SET ";

                strSql += " DepthUnits='" + dbObj.DepthUnits.Replace("'","''") + "'";
                strSql += ",MinDepth=" + SQLiteRealString.ToSQLiteRealString(dbObj.MinDepth);
                strSql += ",MaxDepth=" + SQLiteRealString.ToSQLiteRealString(dbObj.MaxDepth);
                strSql += ",FactorUnits='" + dbObj.FactorUnits.Replace("'","''") + "'";
                strSql += ",Factor=" + SQLiteRealString.ToSQLiteRealString(dbObj.Factor);

                strSql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return strSql;
        }

	    /// <summary>
	    /// Unconditional delete: the table is emptied but kept.
	    /// </summary>
	    public static string getSqlDeleteAll()
	    {
		    return "DELETE FROM LimeRec_PlowDepth";
	    }

        public static string getSqlDeleteByID(object obj)
        {
            SnapPlus.LookupDAL.LimeRec_PlowDepth dbObj = (SnapPlus.LookupDAL.LimeRec_PlowDepth)obj;
            return getSqlDeleteByID(dbObj);
        }

        /// <summary>
        /// Only the ID is read, and no Validate call happens here.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.LimeRec_PlowDepth dbObj)
        {
            string strSql = "";
            try
            {
                strSql = "DELETE FROM LimeRec_PlowDepth WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return strSql;
        }

    }//End Class
}//End Namespace
