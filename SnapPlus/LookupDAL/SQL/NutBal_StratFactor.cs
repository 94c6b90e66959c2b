/*
 * Produces the SQLite statement strings for the NutBal_StratFactor table, which has an ID key, two
 * Text columns and one Real column. The constructor binds the static builders into a getSql bundle
 * kept in SqlItem. Inserts and updates call Validate on the row before building text, escape
 * quotes in Subsoil and TillageCode, and format sFactor with ToSQLiteRealString. Inserts use
 * INSERT OR REPLACE, so writing a row whose ID already exists replaces the stored row.
 */
namespace SnapPlus.LookupDAL.SQL
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using SnapPlus.SQL;

    public class NutBal_StratFactor
    {
        /// <summary>
        /// A fresh getSql is built per instance, and each member refers to a static method here.
        /// The setter on SqlItem lets a caller swap the bundle afterwards.
        /// </summary>
        public NutBal_StratFactor()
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
        public static string CommandText
        {
            get
            {
                return "SELECT * FROM NutBal_StratFactor";
            }
        }
        
        
        /// <summary>
        /// The ID primary key backs INSERT OR REPLACE. Because of IF NOT EXISTS, a repeat call
        /// leaves existing data in place.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql_text = "";

            sql_text += "" +
                "CREATE TABLE IF NOT EXISTS NutBal_StratFactor (" +
                "ID Guid," +
                "Subsoil Text," +
                "TillageCode Text," +
                "sFactor Real," +
                "CONSTRAINT pk_ID \tPRIMARY KEY (ID))" +
                ";";

            return sql_text;
        }

        public static string getSqlOrderBy()
        {
            return "";
        } 

        /// <summary>
        /// Only an exact NutBal_StratFactor or List&lt;NutBal_StratFactor&gt; produces text. Any
        /// other runtime type returns an empty string.
        /// </summary>
        public static string getSqlInsert(object obj)  
        {
            string sql_text = "";
            
            System.Type type = obj.GetType();
            if (type.Equals(typeof(SnapPlus.LookupDAL.NutBal_StratFactor)))
            {
                sql_text = getSqlInsert((SnapPlus.LookupDAL.NutBal_StratFactor)obj);
            }
            else if (type.Equals(typeof(List<SnapPlus.LookupDAL.NutBal_StratFactor>)))
            {
                sql_text = getSqlInsert((List<SnapPlus.LookupDAL.NutBal_StratFactor>)obj);
            }

            return sql_text;
        }

        /// <summary>
        /// Rows are joined with no separator beyond each statement's own ';'. For example, 2 rows
        /// give two INSERT OR REPLACE statements in list order, and an empty list gives an empty
        /// string.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.NutBal_StratFactor> dbObjs)
        {
            int sb_cap = 200;  //perf
            if (dbObjs.Count > 200) { sb_cap = 2048; }
            StringBuilder sql_sb = new StringBuilder("", sb_cap);  //perf
            foreach (SnapPlus.LookupDAL.NutBal_StratFactor dbObj in dbObjs)
            {
                sql_sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));  //perf
            }

            return sql_sb.ToString();  //perf
        }

        public static string getSqlInsert(SnapPlus.LookupDAL.NutBal_StratFactor dbObj)
        {
            string sql_text = "";
            dbObj.Validate();

            try
            {
                // If the list holds two rows with the same ID, the later statement in the batch
                // replaces the earlier row.
                sql_text = "INSERT OR REPLACE INTO NutBal_StratFactor";
                sql_text += " (ID,Subsoil,TillageCode,sFactor)";
                sql_text += " VALUES (";
                sql_text += " '" + dbObj.ID.ToString() + "'";
                // Single quotes are doubled in both Text columns, so a'b is stored as a'b rather
                // than ending the literal.
                sql_text += ",'" + dbObj.Subsoil.Replace("'", "''") + "'";
                sql_text += ",'" + dbObj.TillageCode.Replace("'", "''") + "'";
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sFactor);
                sql_text += ");";
            }
            catch
            {
                throw;
            }
            return sql_text;
        }

        /// <summary>
        /// Builds the same statement as the one-argument overload. This is the overload the list
        /// builder reaches for each row.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.NutBal_StratFactor dbObj, bool IsDirty)
        {
            string sql_text = "";
            dbObj.Validate();

            try
            {
                sql_text = "INSERT OR REPLACE INTO NutBal_StratFactor";
                sql_text += " (ID,Subsoil,TillageCode,sFactor)";
                sql_text += " VALUES (";
                sql_text += " '" + dbObj.ID.ToString() + "'";
                sql_text += ",'" + dbObj.Subsoil.Replace("'", "''") + "'";
                sql_text += ",'" + dbObj.TillageCode.Replace("'", "''") + "'";
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sFactor);
                sql_text += ");";
            }
            catch
            {
                throw;
            }
            return sql_text;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.LookupDAL.NutBal_StratFactor)obj, WhereSql);
        }
        /// <summary>
        /// Trace: 'sFactor &lt; 1' is trimmed, gains 'WHERE ', and becomes ' WHERE sFactor &lt;
        /// 1;'. The check for 'where' ignores case, so 'Where Subsoil = 1' is kept as written.
        /// Empty or blank text falls back to this row's ID.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.NutBal_StratFactor dbObj, string WhereSql)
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
                sql_text = "UPDATE NutBal_StratFactor SET ";
                sql_text += " Subsoil='" + dbObj.Subsoil.Replace("'", "''") + "'";
                sql_text += ",TillageCode='" + dbObj.TillageCode.Replace("'", "''") + "'";
                // sFactor uses ToSQLiteRealString here, as inserts do.
                sql_text += ",sFactor=" + SQLiteRealString.ToSQLiteRealString(dbObj.sFactor) + "";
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
            return getSqlUpdateByID((SnapPlus.LookupDAL.NutBal_StratFactor)obj);
        }
        /// <summary>
        /// This matches on this row's ID only. A missing ID updates no rows, and ID itself is never
        /// set.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.NutBal_StratFactor dbObj)
        {
            string sql_text = "";
            dbObj.Validate();

            try
            {
                sql_text = "UPDATE NutBal_StratFactor SET ";
                sql_text += " Subsoil='" + dbObj.Subsoil.Replace("'", "''") + "'";
                sql_text += ",TillageCode='" + dbObj.TillageCode.Replace("'", "''") + "'";
                sql_text += ",sFactor=" + SQLiteRealString.ToSQLiteRealString(dbObj.sFactor) + "";
                sql_text += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sql_text;
        }
        
        /// <summary>
        /// This removes every row; the table definition stays.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM NutBal_StratFactor";
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.LookupDAL.NutBal_StratFactor)obj);
        }
        /// <summary>
        /// Only ID is read, so a row that would fail Validate can still be deleted by its ID.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.NutBal_StratFactor dbObj)
        {
            string sql_text = "";
            try
            {
                sql_text = "DELETE FROM NutBal_StratFactor WHERE (ID='" + dbObj.ID.ToString() + "');";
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
