/*
 * Generates SQLite statement text for the MiscData_ManureNutrient table as plain strings, with
 * every value written into the text itself rather than bound as a parameter. The constructor wires
 * the static builders into a getSql item exposed through SqlItem, so callers reach the create,
 * select, insert, update and delete text through one object. Inserts and both updates call the
 * row's Validate first, so a row that fails it throws before any text exists. The two update paths
 * share one private SET builder and differ only in the WHERE clause they append. The CREATE column
 * list, the INSERT column list, the VALUES list and the SET list all follow one column order, and
 * all four must change together.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// Builds the SQL statements for the MiscData_ManureNutrient table and exposes them through a getSql item for
    /// the generic DAL; the columns are those the MiscData_ManureNutrient Mapper reads.
    /// </summary>
    public class MiscData_ManureNutrient
    {
        /// <summary>
        /// Holds the getSql built by the constructor; the class keeps no other state, since every
        /// builder is static.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// Each delegate field is set to a static method group; for Insert, the C# compiler picks
        /// whichever getSqlInsert overload fits that delegate's signature. DeleteAllByID is wired
        /// to the single-row delete by ID. Every new instance builds its own getSql.
        /// </summary>
        public MiscData_ManureNutrient()
        {
            getSql oSql = new getSql();
            oSql.CommandText = CommandText;
            oSql.Create = getSqlCreate;
            oSql.OrderBy = getSqlOrderBy;
            oSql.DeleteAll = getSqlDeleteAll;
            oSql.DeleteAllByID = getSqlDeleteByID;
            oSql.Insert = getSqlInsert;
            oSql.UpdateWhere = getSqlUpdateWhere;
            oSql.UpdateByID = getSqlUpdateByID;
            SqlItem = oSql;
        }

        /// <summary>
        /// Settable, so a caller can replace the getSql after construction; nothing in this class
        /// reads it back.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// SELECT * returns columns in the order the table was declared with, which is
        /// getSqlCreate's order for a table that statement created; no ORDER BY is attached here.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM MiscData_ManureNutrient"; }
        }

        /// <summary>
        /// Declares 61 columns: ID, four text fields, IsSolid, two dry-matter reals, then one block
        /// per nutrient. Each block is a Total followed by three IncorpFrac/IncorpAvail pairs and
        /// three UnincorpFrac/UnincorpAvail pairs; P2O5 adds PctSoluble after its Total, so the
        /// blocks hold 13, 14, 13 and 13 columns, and 8+13+14+13+13 = 61. IF NOT EXISTS makes
        /// repeat runs harmless, but a table already on disk keeps its earlier columns, so a column
        /// added here never reaches it.
        /// </summary>
        public static string getSqlCreate()
        {
            string sRet = "CREATE TABLE IF NOT EXISTS MiscData_ManureNutrient (";
            // Guid is not a SQLite storage class; under SQLite's type-name rules it contains none
            // of the INT, TEXT, BLOB or REAL markers and so gets NUMERIC affinity.
            sRet = sRet + "ID Guid,";
            sRet = sRet + "ManureGroup Text,";
            sRet = sRet + "ManureType Text,";
            sRet = sRet + "Form Text,";
            // Boolean likewise gets NUMERIC affinity; inserts and updates write IsSolid as the
            // integer 1 or 0.
            sRet = sRet + "IsSolid Boolean,";
            sRet = sRet + "Units Text,";
            sRet = sRet + "pctDryMatter Real,";
            sRet = sRet + "r2DryMatterCorrection Real,";
            sRet = sRet + "N_Total Real,";
            sRet = sRet + "N_IncorpFrac1 Real,";
            sRet = sRet + "N_IncorpAvail1 Real,";
            sRet = sRet + "N_IncorpFrac2 Real,";
            sRet = sRet + "N_IncorpAvail2 Real,";
            sRet = sRet + "N_IncorpFrac3 Real,";
            sRet = sRet + "N_IncorpAvail3 Real,";
            sRet = sRet + "N_UnincorpFrac1 Real,";
            sRet = sRet + "N_UnincorpAvail1 Real,";
            sRet = sRet + "N_UnincorpFrac2 Real,";
            sRet = sRet + "N_UnincorpAvail2 Real,";
            sRet = sRet + "N_UnincorpFrac3 Real,";
            sRet = sRet + "N_UnincorpAvail3 Real,";
            sRet = sRet + "P2O5_Total Real,";
            sRet = sRet + "P2O5_PctSoluble Real,";
            sRet = sRet + "P2O5_IncorpFrac1 Real,";
            sRet = sRet + "P2O5_IncorpAvail1 Real,";
            sRet = sRet + "P2O5_IncorpFrac2 Real,";
            sRet = sRet + "P2O5_IncorpAvail2 Real,";
            sRet = sRet + "P2O5_IncorpFrac3 Real,";
            sRet = sRet + "P2O5_IncorpAvail3 Real,";
            sRet = sRet + "P2O5_UnincorpFrac1 Real,";
            sRet = sRet + "P2O5_UnincorpAvail1 Real,";
            sRet = sRet + "P2O5_UnincorpFrac2 Real,";
            sRet = sRet + "P2O5_UnincorpAvail2 Real,";
            sRet = sRet + "P2O5_UnincorpFrac3 Real,";
            sRet = sRet + "P2O5_UnincorpAvail3 Real,";
            sRet = sRet + "K2O_Total Real,";
            sRet = sRet + "K2O_IncorpFrac1 Real,";
            sRet = sRet + "K2O_IncorpAvail1 Real,";
            sRet = sRet + "K2O_IncorpFrac2 Real,";
            sRet = sRet + "K2O_IncorpAvail2 Real,";
            sRet = sRet + "K2O_IncorpFrac3 Real,";
            sRet = sRet + "K2O_IncorpAvail3 Real,";
            sRet = sRet + "K2O_UnincorpFrac1 Real,";
            sRet = sRet + "K2O_UnincorpAvail1 Real,";
            sRet = sRet + "K2O_UnincorpFrac2 Real,";
            sRet = sRet + "K2O_UnincorpAvail2 Real,";
            sRet = sRet + "K2O_UnincorpFrac3 Real,";
            sRet = sRet + "K2O_UnincorpAvail3 Real,";
            sRet = sRet + "S_Total Real,";
            sRet = sRet + "S_IncorpFrac1 Real,";
            sRet = sRet + "S_IncorpAvail1 Real,";
            sRet = sRet + "S_IncorpFrac2 Real,";
            sRet = sRet + "S_IncorpAvail2 Real,";
            sRet = sRet + "S_IncorpFrac3 Real,";
            sRet = sRet + "S_IncorpAvail3 Real,";
            sRet = sRet + "S_UnincorpFrac1 Real,";
            sRet = sRet + "S_UnincorpAvail1 Real,";
            sRet = sRet + "S_UnincorpFrac2 Real,";
            sRet = sRet + "S_UnincorpAvail2 Real,";
            sRet = sRet + "S_UnincorpFrac3 Real,";
            sRet = sRet + "S_UnincorpAvail3 Real,";
            // The tab inside the constraint is plain whitespace to SQLite. Making ID the primary
            // key is what lets INSERT OR REPLACE overwrite a row with the same ID instead of
            // adding a second one. The ';' closes this statement, unlike the SELECT and delete-all
            // text.
            sRet = sRet + "CONSTRAINT pk_ID \tPRIMARY KEY (ID));";
            return sRet;
        }

        /// <summary>
        /// An empty string means no ORDER BY is applied, so rows come back in whatever order SQLite
        /// chooses, which SQL does not guarantee.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return "";
        }

        /// <summary>
        /// A row or a List of rows; any other type gives an empty string.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sRet = "";
            // The is test also accepts subclasses of the row type, and a null obj fails both tests
            // and returns the empty string without throwing.
            if (obj is SnapPlus.LookupDAL.MiscData_ManureNutrient)
            {
                sRet = getSqlInsert((SnapPlus.LookupDAL.MiscData_ManureNutrient)obj);
            }
            else if (obj is List<SnapPlus.LookupDAL.MiscData_ManureNutrient>)
            {
                // Each row's statement ends in ';', so appending them builds one multi-statement
                // batch; an empty list yields an empty string. If any row fails Validate, the
                // exception leaves this method and no partial batch is returned.
                StringBuilder sb = new StringBuilder();
                foreach (SnapPlus.LookupDAL.MiscData_ManureNutrient o in (List<SnapPlus.LookupDAL.MiscData_ManureNutrient>)obj)
                {
                    sb.Append(getSqlInsert(o));
                }
                sRet = sb.ToString();
            }
            return sRet;
        }

        /// <summary>
        /// Column names and values are matched purely by position, so adding, dropping or moving a
        /// column means editing the name list, the values below and getSqlCreate together. INSERT
        /// OR REPLACE keyed on ID deletes the stored row and writes a new one, so a table column
        /// left out of this list would come back NULL rather than keep its old value.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.MiscData_ManureNutrient dbObj)
        {
            dbObj.Validate();
            string sRet = "INSERT OR REPLACE INTO MiscData_ManureNutrient";
            sRet = sRet + " (ID,ManureGroup,ManureType,Form,IsSolid,Units,pctDryMatter,r2DryMatterCorrection,N_Total,N_IncorpFrac1,N_IncorpAvail1,N_IncorpFrac2,N_IncorpAvail2,N_IncorpFrac3,N_IncorpAvail3,N_UnincorpFrac1,N_UnincorpAvail1,N_UnincorpFrac2,N_UnincorpAvail2,N_UnincorpFrac3,N_UnincorpAvail3,P2O5_Total,P2O5_PctSoluble,P2O5_IncorpFrac1,P2O5_IncorpAvail1,P2O5_IncorpFrac2,P2O5_IncorpAvail2,P2O5_IncorpFrac3,P2O5_IncorpAvail3,P2O5_UnincorpFrac1,P2O5_UnincorpAvail1,P2O5_UnincorpFrac2,P2O5_UnincorpAvail2,P2O5_UnincorpFrac3,P2O5_UnincorpAvail3,K2O_Total,K2O_IncorpFrac1,K2O_IncorpAvail1,K2O_IncorpFrac2,K2O_IncorpAvail2,K2O_IncorpFrac3,K2O_IncorpAvail3,K2O_UnincorpFrac1,K2O_UnincorpAvail1,K2O_UnincorpFrac2,K2O_UnincorpAvail2,K2O_UnincorpFrac3,K2O_UnincorpAvail3,S_Total,S_IncorpFrac1,S_IncorpAvail1,S_IncorpFrac2,S_IncorpAvail2,S_IncorpFrac3,S_IncorpAvail3,S_UnincorpFrac1,S_UnincorpAvail1,S_UnincorpFrac2,S_UnincorpAvail2,S_UnincorpFrac3,S_UnincorpAvail3)";
            sRet = sRet + " VALUES (";
            // The ID is quoted text from ID.ToString(), the same form that the update and delete
            // WHERE clauses compare against.
            sRet = sRet + "'" + dbObj.ID.ToString() + "'";
            // Each quote is doubled so it stays inside the literal: Farm's becomes 'Farm''s'. A
            // null text field would make Replace throw unless Validate has already rejected it.
            sRet = sRet + "," + "'" + dbObj.ManureGroup.Replace("'", "''") + "'";
            sRet = sRet + "," + "'" + dbObj.ManureType.Replace("'", "''") + "'";
            sRet = sRet + "," + "'" + dbObj.Form.Replace("'", "''") + "'";
            // Convert.ToInt32 on a bool gives 1 for true and 0 for false, so IsSolid is stored as
            // an integer, not as the word true or false.
            sRet = sRet + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
            sRet = sRet + "," + "'" + dbObj.Units.Replace("'", "''") + "'";
            // Every real goes into the statement unquoted, as exactly the text SQLiteRealString
            // returns for it.
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pctDryMatter);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.r2DryMatterCorrection);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_Total);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_IncorpFrac1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_IncorpAvail1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_IncorpFrac2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_IncorpAvail2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_IncorpFrac3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_IncorpAvail3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_UnincorpFrac1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_UnincorpAvail1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_UnincorpFrac2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_UnincorpAvail2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_UnincorpFrac3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_UnincorpAvail3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_Total);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_PctSoluble);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_IncorpFrac1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_IncorpAvail1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_IncorpFrac2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_IncorpAvail2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_IncorpFrac3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_IncorpAvail3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_UnincorpFrac1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_UnincorpAvail1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_UnincorpFrac2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_UnincorpAvail2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_UnincorpFrac3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_UnincorpAvail3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_Total);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_IncorpFrac1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_IncorpAvail1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_IncorpFrac2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_IncorpAvail2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_IncorpFrac3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_IncorpAvail3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_UnincorpFrac1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_UnincorpAvail1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_UnincorpFrac2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_UnincorpAvail2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_UnincorpFrac3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_UnincorpAvail3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_Total);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_IncorpFrac1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_IncorpAvail1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_IncorpFrac2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_IncorpAvail2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_IncorpFrac3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_IncorpAvail3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_UnincorpFrac1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_UnincorpAvail1);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_UnincorpFrac2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_UnincorpAvail2);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_UnincorpFrac3);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_UnincorpAvail3);
            // The trailing ';' is what lets the list branch concatenate several inserts into one
            // batch.
            sRet = sRet + ");";
            return sRet;
        }

        /// <summary>
        /// Casts directly, so an obj of another type throws InvalidCastException instead of giving
        /// empty text as the insert does.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            SnapPlus.LookupDAL.MiscData_ManureNutrient dbObj = (SnapPlus.LookupDAL.MiscData_ManureNutrient)obj;
            // WhereSql must not be null, or Trim throws. A blank clause targets only this row's
            // ID. A clause with no "where" in any letter case gets "WHERE " in front, so
            // ManureType='Liquid' ends as " WHERE ManureType='Liquid';". A clause containing
            // "where" anywhere is used exactly as given.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "')";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // The SET text carries no WHERE and no ';', so this line adds the separating space,
            // the clause and a single closing ';'. Validate runs inside getSqlUpdateSet, after the
            // clause has been prepared.
            return getSqlUpdateSet(dbObj) + " " + WhereSql + ";";
        }

        /// <summary>
        /// Matches on ID alone; if no row has that ID the UPDATE changes nothing and, unlike the
        /// insert, adds no row. The same direct cast as getSqlUpdateWhere applies.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            SnapPlus.LookupDAL.MiscData_ManureNutrient dbObj = (SnapPlus.LookupDAL.MiscData_ManureNutrient)obj;
            return getSqlUpdateSet(dbObj) + " WHERE (ID='" + dbObj.ID.ToString() + "');";
        }

        /// <summary>
        /// Shared by both update paths: it validates first, then writes all 60 non-key columns in
        /// getSqlCreate order and leaves ID untouched. The result is an unfinished statement;
        /// callers must append a WHERE clause and ';', since without a WHERE every row in the table
        /// would be overwritten.
        /// </summary>
        private static string getSqlUpdateSet(SnapPlus.LookupDAL.MiscData_ManureNutrient dbObj)
        {
            dbObj.Validate();
            string sRet = "UPDATE MiscData_ManureNutrient SET ";
            // Text escaping and the 1/0 form of IsSolid match the insert, so both paths store
            // values in the same forms.
            sRet = sRet + " ManureGroup=" + "'" + dbObj.ManureGroup.Replace("'", "''") + "'";
            sRet = sRet + ",ManureType=" + "'" + dbObj.ManureType.Replace("'", "''") + "'";
            sRet = sRet + ",Form=" + "'" + dbObj.Form.Replace("'", "''") + "'";
            sRet = sRet + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
            sRet = sRet + ",Units=" + "'" + dbObj.Units.Replace("'", "''") + "'";
            sRet = sRet + ",pctDryMatter=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pctDryMatter);
            sRet = sRet + ",r2DryMatterCorrection=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.r2DryMatterCorrection);
            sRet = sRet + ",N_Total=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_Total);
            sRet = sRet + ",N_IncorpFrac1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_IncorpFrac1);
            sRet = sRet + ",N_IncorpAvail1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_IncorpAvail1);
            sRet = sRet + ",N_IncorpFrac2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_IncorpFrac2);
            sRet = sRet + ",N_IncorpAvail2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_IncorpAvail2);
            sRet = sRet + ",N_IncorpFrac3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_IncorpFrac3);
            sRet = sRet + ",N_IncorpAvail3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_IncorpAvail3);
            sRet = sRet + ",N_UnincorpFrac1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_UnincorpFrac1);
            sRet = sRet + ",N_UnincorpAvail1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_UnincorpAvail1);
            sRet = sRet + ",N_UnincorpFrac2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_UnincorpFrac2);
            sRet = sRet + ",N_UnincorpAvail2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_UnincorpAvail2);
            sRet = sRet + ",N_UnincorpFrac3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_UnincorpFrac3);
            sRet = sRet + ",N_UnincorpAvail3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N_UnincorpAvail3);
            sRet = sRet + ",P2O5_Total=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_Total);
            sRet = sRet + ",P2O5_PctSoluble=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_PctSoluble);
            sRet = sRet + ",P2O5_IncorpFrac1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_IncorpFrac1);
            sRet = sRet + ",P2O5_IncorpAvail1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_IncorpAvail1);
            sRet = sRet + ",P2O5_IncorpFrac2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_IncorpFrac2);
            sRet = sRet + ",P2O5_IncorpAvail2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_IncorpAvail2);
            sRet = sRet + ",P2O5_IncorpFrac3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_IncorpFrac3);
            sRet = sRet + ",P2O5_IncorpAvail3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_IncorpAvail3);
            sRet = sRet + ",P2O5_UnincorpFrac1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_UnincorpFrac1);
            sRet = sRet + ",P2O5_UnincorpAvail1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_UnincorpAvail1);
            sRet = sRet + ",P2O5_UnincorpFrac2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_UnincorpFrac2);
            sRet = sRet + ",P2O5_UnincorpAvail2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_UnincorpAvail2);
            sRet = sRet + ",P2O5_UnincorpFrac3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_UnincorpFrac3);
            sRet = sRet + ",P2O5_UnincorpAvail3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5_UnincorpAvail3);
            sRet = sRet + ",K2O_Total=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_Total);
            sRet = sRet + ",K2O_IncorpFrac1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_IncorpFrac1);
            sRet = sRet + ",K2O_IncorpAvail1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_IncorpAvail1);
            sRet = sRet + ",K2O_IncorpFrac2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_IncorpFrac2);
            sRet = sRet + ",K2O_IncorpAvail2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_IncorpAvail2);
            sRet = sRet + ",K2O_IncorpFrac3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_IncorpFrac3);
            sRet = sRet + ",K2O_IncorpAvail3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_IncorpAvail3);
            sRet = sRet + ",K2O_UnincorpFrac1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_UnincorpFrac1);
            sRet = sRet + ",K2O_UnincorpAvail1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_UnincorpAvail1);
            sRet = sRet + ",K2O_UnincorpFrac2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_UnincorpFrac2);
            sRet = sRet + ",K2O_UnincorpAvail2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_UnincorpAvail2);
            sRet = sRet + ",K2O_UnincorpFrac3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_UnincorpFrac3);
            sRet = sRet + ",K2O_UnincorpAvail3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O_UnincorpAvail3);
            sRet = sRet + ",S_Total=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_Total);
            sRet = sRet + ",S_IncorpFrac1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_IncorpFrac1);
            sRet = sRet + ",S_IncorpAvail1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_IncorpAvail1);
            sRet = sRet + ",S_IncorpFrac2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_IncorpFrac2);
            sRet = sRet + ",S_IncorpAvail2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_IncorpAvail2);
            sRet = sRet + ",S_IncorpFrac3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_IncorpFrac3);
            sRet = sRet + ",S_IncorpAvail3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_IncorpAvail3);
            sRet = sRet + ",S_UnincorpFrac1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_UnincorpFrac1);
            sRet = sRet + ",S_UnincorpAvail1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_UnincorpAvail1);
            sRet = sRet + ",S_UnincorpFrac2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_UnincorpFrac2);
            sRet = sRet + ",S_UnincorpAvail2=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_UnincorpAvail2);
            sRet = sRet + ",S_UnincorpFrac3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_UnincorpFrac3);
            sRet = sRet + ",S_UnincorpAvail3=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S_UnincorpAvail3);
            return sRet;
        }

        /// <summary>
        /// Has no WHERE clause, so it removes every row but keeps the table; no trailing ';' is
        /// added.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM MiscData_ManureNutrient";
        }

        /// <summary>
        /// Skips Validate, so only the ID has to be usable; the direct cast throws for an obj of
        /// another type. It matches the same quoted ID text the insert wrote, and matching no row
        /// deletes nothing.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return "DELETE FROM MiscData_ManureNutrient WHERE (ID='" + ((SnapPlus.LookupDAL.MiscData_ManureNutrient)obj).ID.ToString() + "');";
        }
    }
}
