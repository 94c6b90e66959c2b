/*
 * Generates SQLite statement text for the LimeRec_TargetPH table from
 * SnapPlus.LookupDAL.LimeRec_TargetPH records: create, select all, insert-or-replace, update by
 * clause or by ID, and delete. Its constructor puts these static builders into a getSql object
 * held by SqlItem, matching the delegate shape of the other table classes. Values go straight into
 * the text: IsActive is written as 1 or 0, TargetPH and c1 through c5 are unquoted reals formatted
 * by SQLiteRealString.ToSQLiteRealString, and only the ID is quoted. Inserts and updates validate
 * the record before building, and nothing here runs the SQL.
 */
using System;
using Dapper;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
    public class LimeRec_TargetPH
    {
            /// <summary>
            /// Set once by the constructor; the public setter allows replacing the bundle later.
            /// </summary>
            private getSql _sqlItem;

        /// <summary>
        /// Statement
        /// </summary>
        public LimeRec_TargetPH()
        {
            getSql Item;

            // Binds each slot to a static builder; DeleteAllByID reaches getSqlDeleteByID, which
            // deletes one row matched on ID.
            Item = new getSql
            {
                CommandText = LimeRec_TargetPH.CommandText,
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
            get { return "SELECT * FROM LimeRec_TargetPH"; }
        }

        /// <summary>
        /// IsActive is declared Boolean, a type name SQLite accepts, and it stores the 1 or 0 the
        /// builders write. IF NOT EXISTS leaves an existing table as it is, and the ID primary key
        /// drives the replace in INSERT OR REPLACE.
        /// </summary>
        public static string getSqlCreate()
        {
	        string sqlCreate = "";
	        sqlCreate += "CREATE TABLE IF NOT EXISTS LimeRec_TargetPH (";

            sqlCreate += "ID Guid,"; 
            sqlCreate += "IsActive Boolean,"; 
            sqlCreate += "TargetPH Real,"; 
            sqlCreate += "c1 Real,"; 
            sqlCreate += "c2 Real,"; 
            sqlCreate += "c3 Real,"; 
            sqlCreate += "c4 Real,"; 
            sqlCreate += "c5 Real,"; 
            sqlCreate += "CONSTRAINT pk_ID \tPRIMARY KEY (ID))";
            sqlCreate += ";";

            return sqlCreate;
        }

        /// <summary>
        /// Returns an empty string, so the select has no ORDER BY.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string strSql = "";

            return strSql;
        }

        /// <summary>
        /// Dispatch is by exact type, either a single record or a List of records. Other types,
        /// subclasses included, get an empty string back.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string strSql = "";
            Type t = obj.GetType();

            if (t.Equals(typeof(SnapPlus.LookupDAL.LimeRec_TargetPH)))
            {
                strSql = getSqlInsert((SnapPlus.LookupDAL.LimeRec_TargetPH)obj);
            }
            else if (t.Equals(typeof(List<SnapPlus.LookupDAL.LimeRec_TargetPH>)))
            {
                strSql = getSqlInsert((List<SnapPlus.LookupDAL.LimeRec_TargetPH>)obj);
            }
            return strSql;
        }

        /// <summary>
        /// Appends each record's statement, each ending in a semicolon, so the output is a batch;
        /// with no records it is empty. Capacity is just a first size hint.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.LimeRec_TargetPH> dbObjs)
        {
            int capacity = 200;
            if (dbObjs.Count > 200)
            {
                capacity = 2048;
            }
            StringBuilder strSql = new StringBuilder("", capacity);

            foreach (SnapPlus.LookupDAL.LimeRec_TargetPH dbObj in dbObjs)
            {
                strSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return strSql.ToString();
        }

	    /// <summary>
	    /// Example: IsActive true gives Convert.ToInt32 value 1, so the VALUES list continues ,1
	    /// before the six reals. The value order must stay ID, IsActive, TargetPH, c1, c2, c3, c4,
	    /// c5 to line up with the column list.
	    /// </summary>
	    public static string getSqlInsert(SnapPlus.LookupDAL.LimeRec_TargetPH dbObj)
	    {
		    string strSql = "";
		    //Validate required fields
		    dbObj.Validate();
            try
            {
                strSql = "INSERT OR REPLACE INTO LimeRec_TargetPH";
                strSql += " (ID,IsActive,TargetPH,c1,c2,c3,c4,c5)";
                strSql += " VALUES (";

                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TargetPH);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.c1);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.c2);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.c3);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.c4);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.c5);

                strSql += ");";
            }
            catch
            {
                throw;
            }
            return strSql;
        }

        /// <summary>
        /// Same text as the one-argument form; reached from the list builder.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.LimeRec_TargetPH dbObj, bool IsDirty)
        {
            string strSql = "";
            //Validate required fields
            dbObj.Validate();
            try
            {
                strSql = "INSERT OR REPLACE INTO LimeRec_TargetPH";
                strSql += " (ID,IsActive,TargetPH,c1,c2,c3,c4,c5)";
                strSql += " VALUES (";

                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TargetPH);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.c1);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.c2);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.c3);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.c4);
                strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.c5);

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
            SnapPlus.LookupDAL.LimeRec_TargetPH dbObj = (SnapPlus.LookupDAL.LimeRec_TargetPH)obj;
            return getSqlUpdateWhere(dbObj, WhereSql);
        }

        /// <summary>
        /// WhereSql is trimmed first. Empty text falls back to a clause on this record's ID. Text
        /// without the letters where, in any case, gets WHERE prefixed, so IsActive=1 becomes "
        /// WHERE IsActive=1;". Since the letters may sit anywhere, a value that contains them also
        /// suppresses the prefix, and a null WhereSql throws at Trim.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.LimeRec_TargetPH dbObj, string WhereSql)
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
                // ID is not in the SET list, so an update never moves a row to another key.
                strSql = "UPDATE LimeRec_TargetPH SET ";

                strSql += " IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                strSql += ",TargetPH=" + SQLiteRealString.ToSQLiteRealString(dbObj.TargetPH);
                strSql += ",c1=" + SQLiteRealString.ToSQLiteRealString(dbObj.c1);
                strSql += ",c2=" + SQLiteRealString.ToSQLiteRealString(dbObj.c2);
                strSql += ",c3=" + SQLiteRealString.ToSQLiteRealString(dbObj.c3);
                strSql += ",c4=" + SQLiteRealString.ToSQLiteRealString(dbObj.c4);
                strSql += ",c5=" + SQLiteRealString.ToSQLiteRealString(dbObj.c5);

                strSql += WhereSql;
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is another type.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            SnapPlus.LookupDAL.LimeRec_TargetPH dbObj = (SnapPlus.LookupDAL.LimeRec_TargetPH)obj;
            return getSqlUpdateByID(dbObj);
        }

        /// <summary>
        /// Writes all seven non-key columns and matches the row by ID.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.LimeRec_TargetPH dbObj)
        {
            string strSql = "";
            //Validate required fields
            dbObj.Validate();
            try
            {
                strSql = "UPDATE LimeRec_TargetPH SET ";

                strSql += " IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                strSql += ",TargetPH=" + SQLiteRealString.ToSQLiteRealString(dbObj.TargetPH);
                strSql += ",c1=" + SQLiteRealString.ToSQLiteRealString(dbObj.c1);
                strSql += ",c2=" + SQLiteRealString.ToSQLiteRealString(dbObj.c2);
                strSql += ",c3=" + SQLiteRealString.ToSQLiteRealString(dbObj.c3);
                strSql += ",c4=" + SQLiteRealString.ToSQLiteRealString(dbObj.c4);
                strSql += ",c5=" + SQLiteRealString.ToSQLiteRealString(dbObj.c5);

                strSql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return strSql;
        }

	    /// <summary>
	    /// Removes every row; no WHERE is added.
	    /// </summary>
	    public static string getSqlDeleteAll()
	    {
		    return "DELETE FROM LimeRec_TargetPH";
	    }

        public static string getSqlDeleteByID(object obj)
        {
            SnapPlus.LookupDAL.LimeRec_TargetPH dbObj = (SnapPlus.LookupDAL.LimeRec_TargetPH)obj;
            return getSqlDeleteByID(dbObj);
        }

        /// <summary>
        /// Reads just the ID; the record is not validated before building this text.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.LimeRec_TargetPH dbObj)
        {
            string strSql = "";
            try
            {
                strSql = "DELETE FROM LimeRec_TargetPH WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return strSql;
        }

    }//End Class
}//End Namespace
