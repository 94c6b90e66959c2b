/*
 * Builds the SQLite statement strings for the LimeRec_Config table: its CREATE TABLE text, a
 * SELECT, inserts, updates and deletes. Each builder is static and takes a row object from
 * SnapPlus.LookupDAL. Insert and update builders call the row's Validate first, then splice the
 * values straight into the text, doubling single quotes in Text columns and passing Real columns
 * through ToSQLiteRealString. The constructor wires the builders into a getSql bundle exposed as
 * SqlItem, so callers reach this table's SQL through one object. Inserts are INSERT OR REPLACE
 * keyed on ID, and the list overload concatenates one statement per row.
 */
namespace SnapPlus.LookupDAL.SQL
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using SnapPlus.SQL;

    public class LimeRec_Config
    {
        /// <summary>
        /// Each instance builds its own getSql and points its members at the static builders below.
        /// Where a builder is overloaded, the member's delegate type decides which overload is
        /// bound.
        /// </summary>
        public LimeRec_Config()
        {
            getSql alt = new getSql();

            alt.CommandText = CommandText;
            alt.Create = getSqlCreate;
            alt.OrderBy = getSqlOrderBy;
            alt.DeleteAll = getSqlDeleteAll;
            alt.DeleteAllByID = getSqlDeleteByID;
            alt.Insert = getSqlInsert;
            alt.UpdateWhere = getSqlUpdateWhere;
            alt.UpdateByID = getSqlUpdateByID;

            SqlItem = alt;
        }

        private getSql _sqlItem;
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        #region " getSql "
        /// <summary>
        /// There is no WHERE or ORDER BY, so this selects every column of every row.
        /// </summary>
        public static string CommandText
        {
            get
            {
                return "SELECT * FROM LimeRec_Config";
            }
        }
        
        
        /// <summary>
        /// IF NOT EXISTS makes this safe to run repeatedly: an existing table and its rows are left
        /// untouched, and editing the column list here does not alter a table that already exists.
        /// The ID primary key is what lets INSERT OR REPLACE overwrite a row that has the same ID.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql_text = "";

            sql_text += "" +
                "CREATE TABLE IF NOT EXISTS LimeRec_Config (" +
                "ID Guid," +
                "RecUnits Text," +
                "ZoneMin Real," +
                "ZoneMax Real," +
                "t1 Real," +
                "t2 Real," +
                "t3 Real," +
                "t4 Real," +
                "t5 Real," +
                "t6 Real," +
                "t7 Real," +
                "t8 Real," +
                "t9 Real," +
                "t10 Real," +
                "CONSTRAINT pk_ID \tPRIMARY KEY (ID))" +
                ";";

            return sql_text;
        }

        /// <summary>
        /// The empty string means this table supplies no ordering text.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return "";
        } 

        /// <summary>
        /// Dispatches on the exact runtime type, either one LimeRec_Config or a List of them. Any
        /// other type, including a subclass or a different collection type, falls through and
        /// yields an empty string. A null obj throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)  
        {
            string sql_text = "";
            
            System.Type type = obj.GetType();
            if (type.Equals(typeof(SnapPlus.LookupDAL.LimeRec_Config)))
            {
                sql_text = getSqlInsert((SnapPlus.LookupDAL.LimeRec_Config)obj);
            }
            else if (type.Equals(typeof(List<SnapPlus.LookupDAL.LimeRec_Config>)))
            {
                sql_text = getSqlInsert((List<SnapPlus.LookupDAL.LimeRec_Config>)obj);
            }

            return sql_text;
        }

        /// <summary>
        /// Appends one complete statement per row, each ending in ';', so the result can run as a
        /// batch. An empty list gives an empty string. The capacity is only a starting size: 3 rows
        /// start at 200 chars and 250 rows at 2048, and the builder grows past either as needed.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.LimeRec_Config> dbObjs)
        {
            int sb_cap = 200;  //perf
            if (dbObjs.Count > 200) { sb_cap = 2048; }
            StringBuilder sql_sb = new StringBuilder("", sb_cap);  //perf
            foreach (SnapPlus.LookupDAL.LimeRec_Config dbObj in dbObjs)
            {
                // Validate runs inside the per-row builder, so an exception on any row ends the
                // whole call and no partial text is returned.
                sql_sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));  //perf
            }

            return sql_sb.ToString();  //perf
        }

        /// <summary>
        /// The column list fixes the order of the VALUES. Adding a column means changing the CREATE
        /// text, both insert builders and both update builders together.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.LimeRec_Config dbObj)
        {
            string sql_text = "";
            // Validate runs before any text is built. Anything it throws propagates, and the catch
            // below only rethrows it.
            dbObj.Validate();

            try
            {
                sql_text = "INSERT OR REPLACE INTO LimeRec_Config";
                sql_text += " (ID,RecUnits,ZoneMin,ZoneMax,t1,t2,t3,t4,t5,t6,t7,t8,t9,t10)";
                sql_text += " VALUES (";
                // ID is written as a quoted string in its ToString form, which is the same form
                // the update and delete WHERE clauses compare against.
                sql_text += " '" + dbObj.ID.ToString() + "'";
                // Doubling quotes keeps the value inside its literal, so ab'c is written as
                // 'ab''c'.
                sql_text += ",'" + dbObj.RecUnits.Replace("'", "''") + "'";
                // Real values go through ToSQLiteRealString in inserts and in the update builders
                // below, so the two paths write the same number the same way.
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.ZoneMin);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.ZoneMax);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t1);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t2);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t3);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t4);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t5);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t6);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t7);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t8);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t9);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t10);
                sql_text += ");";
            }
            catch
            {
                throw;
            }
            return sql_text;
        }

        /// <summary>
        /// Builds the same column list and VALUES as the one-argument overload. The list builder
        /// calls this overload for each row.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.LimeRec_Config dbObj, bool IsDirty)
        {
            string sql_text = "";
            dbObj.Validate();

            try
            {
                sql_text = "INSERT OR REPLACE INTO LimeRec_Config";
                sql_text += " (ID,RecUnits,ZoneMin,ZoneMax,t1,t2,t3,t4,t5,t6,t7,t8,t9,t10)";
                sql_text += " VALUES (";
                sql_text += " '" + dbObj.ID.ToString() + "'";
                sql_text += ",'" + dbObj.RecUnits.Replace("'", "''") + "'";
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.ZoneMin);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.ZoneMax);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t1);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t2);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t3);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t4);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t5);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t6);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t7);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t8);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t9);
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.t10);
                sql_text += ");";
            }
            catch
            {
                throw;
            }
            return sql_text;
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is not a LimeRec_Config, whereas the
        /// insert dispatcher returns empty text in that case.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.LookupDAL.LimeRec_Config)obj, WhereSql);
        }
        /// <summary>
        /// WhereSql is normalised first. For example, '  ZoneMin &gt; 5 ' is trimmed, has no
        /// 'where' in any case, so 'WHERE ' is put in front, and it becomes ' WHERE ZoneMin &gt;
        /// 5;'. Text that already contains 'where' in any case keeps its form apart from the added
        /// space and semicolon. Blank text targets this row's own ID.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.LimeRec_Config dbObj, string WhereSql)
        {
            string sql_text = "";
            dbObj.Validate();

            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) { 
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; 
                }
            else if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; }
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is not in the SET list in either update builder, so an update never changes a
                // row's key.
                sql_text = "UPDATE LimeRec_Config SET ";
                sql_text += " RecUnits='" + dbObj.RecUnits.Replace("'", "''") + "'";
                // ToSQLiteRealString is used as in inserts, so the decimal separator does not
                // follow the current culture.
                sql_text += ",ZoneMin=" + SQLiteRealString.ToSQLiteRealString(dbObj.ZoneMin) + "";
                sql_text += ",ZoneMax=" + SQLiteRealString.ToSQLiteRealString(dbObj.ZoneMax) + "";
                sql_text += ",t1=" + SQLiteRealString.ToSQLiteRealString(dbObj.t1) + "";
                sql_text += ",t2=" + SQLiteRealString.ToSQLiteRealString(dbObj.t2) + "";
                sql_text += ",t3=" + SQLiteRealString.ToSQLiteRealString(dbObj.t3) + "";
                sql_text += ",t4=" + SQLiteRealString.ToSQLiteRealString(dbObj.t4) + "";
                sql_text += ",t5=" + SQLiteRealString.ToSQLiteRealString(dbObj.t5) + "";
                sql_text += ",t6=" + SQLiteRealString.ToSQLiteRealString(dbObj.t6) + "";
                sql_text += ",t7=" + SQLiteRealString.ToSQLiteRealString(dbObj.t7) + "";
                sql_text += ",t8=" + SQLiteRealString.ToSQLiteRealString(dbObj.t8) + "";
                sql_text += ",t9=" + SQLiteRealString.ToSQLiteRealString(dbObj.t9) + "";
                sql_text += ",t10=" + SQLiteRealString.ToSQLiteRealString(dbObj.t10) + "";
                sql_text += WhereSql;

            }
            catch
            {
                throw;
            }
            return sql_text;
        }
        

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.LookupDAL.LimeRec_Config)obj);
        }
        /// <summary>
        /// Uses the same SET list as getSqlUpdateWhere but always matches on this row's ID. If no
        /// row has that ID, nothing changes, unlike INSERT OR REPLACE, which would add the row.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.LimeRec_Config dbObj)
        {
            string sql_text = "";
            dbObj.Validate();

            try
            {
                sql_text = "UPDATE LimeRec_Config SET ";
                sql_text += " RecUnits='" + dbObj.RecUnits.Replace("'", "''") + "'";
                sql_text += ",ZoneMin=" + SQLiteRealString.ToSQLiteRealString(dbObj.ZoneMin) + "";
                sql_text += ",ZoneMax=" + SQLiteRealString.ToSQLiteRealString(dbObj.ZoneMax) + "";
                sql_text += ",t1=" + SQLiteRealString.ToSQLiteRealString(dbObj.t1) + "";
                sql_text += ",t2=" + SQLiteRealString.ToSQLiteRealString(dbObj.t2) + "";
                sql_text += ",t3=" + SQLiteRealString.ToSQLiteRealString(dbObj.t3) + "";
                sql_text += ",t4=" + SQLiteRealString.ToSQLiteRealString(dbObj.t4) + "";
                sql_text += ",t5=" + SQLiteRealString.ToSQLiteRealString(dbObj.t5) + "";
                sql_text += ",t6=" + SQLiteRealString.ToSQLiteRealString(dbObj.t6) + "";
                sql_text += ",t7=" + SQLiteRealString.ToSQLiteRealString(dbObj.t7) + "";
                sql_text += ",t8=" + SQLiteRealString.ToSQLiteRealString(dbObj.t8) + "";
                sql_text += ",t9=" + SQLiteRealString.ToSQLiteRealString(dbObj.t9) + "";
                sql_text += ",t10=" + SQLiteRealString.ToSQLiteRealString(dbObj.t10) + "";
                sql_text += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sql_text;
        }
        
        /// <summary>
        /// There is no WHERE clause, so every row is removed and the table itself stays.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM LimeRec_Config";
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.LookupDAL.LimeRec_Config)obj);
        }
        /// <summary>
        /// A delete needs only the ID, so Validate is not called here.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.LimeRec_Config dbObj)
        {
            string sql_text = "";
            try
            {
                sql_text = "DELETE FROM LimeRec_Config WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sql_text;
        }
        #endregion
    }
}
