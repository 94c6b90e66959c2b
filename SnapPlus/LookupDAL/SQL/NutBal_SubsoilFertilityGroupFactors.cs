/*
 * Generates the SQLite statement strings for the NutBal_SubsoilFertilityGroupFactors table, whose
 * rows pair a FactorGroup and a SubsoilFertilityGroup with a Real Factor under a Guid-named ID
 * key. Creating an instance fills a getSql bundle with these static builders and exposes it as
 * SqlItem. Each insert or update first calls the row's Validate, then concatenates the values into
 * the statement, doubling single quotes in both Text columns. Inserts replace any row with the
 * same ID, the update builders match either a caller-given WHERE or the row's ID, and the delete
 * builders drop all rows or one by ID.
 */
namespace SnapPlus.LookupDAL.SQL
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using SnapPlus.SQL;

    public class NutBal_SubsoilFertilityGroupFactors
    {
        /// <summary>
        /// Each getSql member is given a static method of this class, so a caller holding SqlItem
        /// reaches the table's SQL without naming the class.
        /// </summary>
        public NutBal_SubsoilFertilityGroupFactors()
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
        /// This is the unfiltered, unordered read of all rows and columns.
        /// </summary>
        public static string CommandText
        {
            get
            {
                return "SELECT * FROM NutBal_SubsoilFertilityGroupFactors";
            }
        }
        
        
        /// <summary>
        /// ID is declared with the type name Guid and is written as a quoted string by every
        /// builder below. As the primary key, it is what INSERT OR REPLACE uses to find a row to
        /// overwrite.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql_text = "";

            sql_text += "" +
                "CREATE TABLE IF NOT EXISTS NutBal_SubsoilFertilityGroupFactors (" +
                "ID Guid," +
                "FactorGroup Text," +
                "SubsoilFertilityGroup Text," +
                "Factor Real," +
                "CONSTRAINT pk_ID \tPRIMARY KEY (ID))" +
                ";";

            return sql_text;
        }

        /// <summary>
        /// No ordering text is supplied for this table.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return "";
        } 

        /// <summary>
        /// The runtime type must equal one of the two types exactly. Otherwise the result is an
        /// empty string, and a null obj throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)  
        {
            string sql_text = "";
            
            System.Type type = obj.GetType();
            if (type.Equals(typeof(SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors)))
            {
                sql_text = getSqlInsert((SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors)obj);
            }
            else if (type.Equals(typeof(List<SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors>)))
            {
                sql_text = getSqlInsert((List<SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors>)obj);
            }

            return sql_text;
        }

        /// <summary>
        /// For example, a list of 201 rows gets a starting capacity of 2048, while a list of 200
        /// gets 200, since the test is strictly greater than 200. In both cases the builder expands
        /// as the statements are appended.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors> dbObjs)
        {
            int sb_cap = 200;  //perf
            if (dbObjs.Count > 200) { sb_cap = 2048; }
            StringBuilder sql_sb = new StringBuilder("", sb_cap);  //perf
            foreach (SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors dbObj in dbObjs)
            {
                sql_sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));  //perf
            }

            return sql_sb.ToString();  //perf
        }

        /// <summary>
        /// The VALUES are written in the same order as the column list: ID, FactorGroup,
        /// SubsoilFertilityGroup, Factor.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors dbObj)
        {
            string sql_text = "";
            // Validate runs before any SQL is produced, so a row it rejects yields no statement.
            dbObj.Validate();

            try
            {
                sql_text = "INSERT OR REPLACE INTO NutBal_SubsoilFertilityGroupFactors";
                sql_text += " (ID,FactorGroup,SubsoilFertilityGroup,Factor)";
                sql_text += " VALUES (";
                sql_text += " '" + dbObj.ID.ToString() + "'";
                sql_text += ",'" + dbObj.FactorGroup.Replace("'", "''") + "'";
                sql_text += ",'" + dbObj.SubsoilFertilityGroup.Replace("'", "''") + "'";
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Factor);
                sql_text += ");";
            }
            catch
            {
                throw;
            }
            return sql_text;
        }

        /// <summary>
        /// Produces the same statement text as the one-argument overload. The list builder calls
        /// this overload for each row.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors dbObj, bool IsDirty)
        {
            string sql_text = "";
            dbObj.Validate();

            try
            {
                sql_text = "INSERT OR REPLACE INTO NutBal_SubsoilFertilityGroupFactors";
                sql_text += " (ID,FactorGroup,SubsoilFertilityGroup,Factor)";
                sql_text += " VALUES (";
                sql_text += " '" + dbObj.ID.ToString() + "'";
                sql_text += ",'" + dbObj.FactorGroup.Replace("'", "''") + "'";
                sql_text += ",'" + dbObj.SubsoilFertilityGroup.Replace("'", "''") + "'";
                sql_text += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Factor);
                sql_text += ");";
            }
            catch
            {
                throw;
            }
            return sql_text;
        }

        /// <summary>
        /// A non-matching obj fails the cast with InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors)obj, WhereSql);
        }
        /// <summary>
        /// Example: 'Factor = 0' becomes ' WHERE Factor = 0;'. Text that already contains 'where'
        /// in any case is only given a leading space and a trailing ';'. Empty or blank text
        /// targets the row's own ID.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors dbObj, string WhereSql)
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
                sql_text = "UPDATE NutBal_SubsoilFertilityGroupFactors SET ";
                sql_text += " FactorGroup='" + dbObj.FactorGroup.Replace("'", "''") + "'";
                sql_text += ",SubsoilFertilityGroup='" + dbObj.SubsoilFertilityGroup.Replace("'", "''") + "'";
                // Factor is written with ToSQLiteRealString, as on the insert path.
                sql_text += ",Factor=" + SQLiteRealString.ToSQLiteRealString(dbObj.Factor) + "";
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
            return getSqlUpdateByID((SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors)obj);
        }
        /// <summary>
        /// Same SET list as the WHERE variant, but always keyed on this row's ID. No row with that
        /// ID means nothing is updated.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors dbObj)
        {
            string sql_text = "";
            dbObj.Validate();

            try
            {
                sql_text = "UPDATE NutBal_SubsoilFertilityGroupFactors SET ";
                sql_text += " FactorGroup='" + dbObj.FactorGroup.Replace("'", "''") + "'";
                sql_text += ",SubsoilFertilityGroup='" + dbObj.SubsoilFertilityGroup.Replace("'", "''") + "'";
                sql_text += ",Factor=" + SQLiteRealString.ToSQLiteRealString(dbObj.Factor) + "";
                sql_text += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sql_text;
        }
        
        /// <summary>
        /// This clears every row from the table.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM NutBal_SubsoilFertilityGroupFactors";
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors)obj);
        }
        /// <summary>
        /// The ID alone identifies the row, so no Validate call precedes the delete.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors dbObj)
        {
            string sql_text = "";
            try
            {
                sql_text = "DELETE FROM NutBal_SubsoilFertilityGroupFactors WHERE (ID='" + dbObj.ID.ToString() + "');";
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
