/*
 * Builds SQL statement text for the FieldRestrictions table, one row of restriction data per
 * record, and hands it back as strings for other code to run. The constructor puts the select text
 * and the static builders into a getSql item exposed as SqlItem. The create builder defines 29
 * columns: Guid keys, text fields, integer mask columns and boolean flags, with the field link
 * cascading on delete. The insert and update builders call Validate, then write text values with
 * doubled single quotes, integers as digits and each boolean flag as 1 or 0. Inserts replace any
 * row with the same ID, and updates match on ID or a caller's condition.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    #region public class FieldRestrictions

    public class FieldRestrictions
    {
        #region Public Methods

        //----------------------------------------------------------------
        public FieldRestrictions()
        {
            // CommandText is evaluated once and its string stored; the other members receive the
            // static methods, so their text is built anew on every call through the item.
            getSql sqlItem = new getSql();

            sqlItem.CommandText = FieldRestrictions.CommandText;
            sqlItem.Create = FieldRestrictions.getSqlCreate;
            sqlItem.OrderBy = FieldRestrictions.getSqlOrderBy;

            sqlItem.DeleteAll = FieldRestrictions.getSqlDeleteAll;
            // The delete-by-ID builder is stored under the DeleteAllByID name and still removes
            // only the row matching one record's ID.
            sqlItem.DeleteAllByID = FieldRestrictions.getSqlDeleteByID;

            sqlItem.Insert = FieldRestrictions.getSqlInsert;
            sqlItem.UpdateWhere = FieldRestrictions.getSqlUpdateWhere;
            sqlItem.UpdateByID = FieldRestrictions.getSqlUpdateByID;

            SqlItem = sqlItem;
        }

        #endregion

        #region Public Properties

        //----------------------------------------------------------------
        private getSql _sqlItem;
        /// <summary>
        /// Holds the item the constructor fills; a caller may assign a different getSql through the
        /// setter.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        //----------------------------------------------------------------
        public static string CommandText
        {
            get
            {
                string sql = "";

                // Every column of every row, with no filter, ordering or closing semicolon, so
                // clauses can be appended directly after the table name.
                sql = "SELECT * FROM FieldRestrictions";

                return sql;
            }
        }

        #endregion

        #region SQL Builder Sctatement Methods

        //----------------------------------------------------------------
        public static string getSqlCreate()
        {
            string s = "";

            s = "";
            // IF NOT EXISTS leaves an existing table and its rows as they are, so this statement
            // can be run on every start without error, and it never adds columns to an older
            // table.
            s += "CREATE TABLE IF NOT EXISTS FieldRestrictions (";
            s += "ID" + "\t\t\t\t" + "Guid,";
            // farmID and fieldID are Not Null, and both insert builders always supply them as Guid
            // text.
            s += "farmID" + "\t\t\t" + "Guid Not Null,";  //** Must be Used
            s += "fieldID" + "\t\t\t" + "Guid Not Null,";  //** Must be Used
            // NRestriction defaults to an empty string while its soil symbol defaults to 'None';
            // these defaults matter only for inserts that omit the columns, which the builders
            // here never do.
            s += "NRestriction" + "\t\t\t\t" + "Text" + "\t\t" + "Default ''" + ",";
            s += "NRestrictionSoilSymbol" + "\t\t" + "Text" + "\t\t" + "Default 'None'" + ",";
            // The two text columns have no default, so a row added elsewhere without them holds
            // NULL there.
            s += "RestrictionProblems" + "\t\t\t" + "Text" + ",";
            s += "RestrictionExplanations" + "\t\t" + "Text" + ",";
            // The five mask columns are integers; the builders write them as plain digits with no
            // quotes.
            s += "RestrictionMask590" + "\t\t" + "Integer" + "\t\t" + "Default '0'" + ",";
            s += "RestrictionMaskCafo" + "\t\t" + "Integer" + "\t\t" + "Default '0'" + ",";
            s += "RestrictionMaskConduits" + "\t" + "Integer" + "\t\t" + "Default '0'" + ",";
            s += "RestrictionMaskConduitsCafo" + "\t" + "Integer" + "\t\t" + "Default '0'" + ",";
            s += "RestrictionMaskWinter" + "\t" + "Integer" + "\t\t" + "Default '0'" + ",";
            // The extra spaces inside the column name are whitespace to SQL. RefreshSoilData is
            // the only flag declared Not Null, with a default of 1, while every other flag
            // defaults to 0.
            s += "RefreshSoilData   " + "\t\t" + "Boolean " + "\t" + "Not Null Default '1'" + ",";
            // The boolean flags are stored as the 1 or 0 the builders produce with
            // Convert.ToInt32, not as true or false text.
            s += "SWQMA" + "\t\t\t\t\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            s += "ConcentratedFlow" + "\t\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            s += "FracBedrock" + "\t\t\t\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            s += "LocalProhibition" + "\t\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            s += "OtherConduit" + "\t\t\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            s += "NonMetallicMine" + "\t\t\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            s += "Sinkhole" + "\t\t\t\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            s += "Well50" + "\t\t\t\t\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            s += "Well200" + "\t\t\t\t\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            s += "WinterSlope" + "\t\t\t\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            // The CAFO text pair mirrors the NRestriction pair above, with the same defaults:
            // empty text and 'None'.
            s += "CafoNRestriction" + "\t\t" + "Text" + "\t\t" + "Default ''" + ",";
            s += "CafoNRestrictionSoilSymbol" + "\t" + "Text" + "\t" + "Default 'None'" + ",";
            s += "CafoWSoils" + "\t\t\t\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            s += "CafoRSoils" + "\t\t\t\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            s += "CafoDrainsTo303dWaters" + "\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            s += "CafoSWQMA" + "\t\t\t\t" + "Boolean" + "\t\t" + "Default '0'" + ",";
            // ID is the primary key that INSERT OR REPLACE and the ID-based update and delete all
            // match on.
            s += "CONSTRAINT pk_ID " + "\t\t" + "PRIMARY KEY (ID),";
            s += "CONSTRAINT fk_farmID" + "\t" + "FOREIGN KEY (farmID)" + "\t" + "REFERENCES Farms(ID),";
            // Deleting a Fields row cascades to its restriction rows; the Farms reference has no
            // delete action.
            s += "CONSTRAINT fk_fieldID" + "\t" + "FOREIGN KEY (fieldID)" + "\t" + "REFERENCES Fields(ID)" + "\t" + "ON DELETE CASCADE)";
            s = s + ";";
            return s;
        }

        //----------------------------------------------------------------
        public static string getSqlOrderBy()
        {
            string s = "";
            // Empty, so no ORDER BY text is added anywhere this is used.
            s = "";
            return s;
        }

        //----------------------------------------------------------------
        public static string getSqlInsert(object obj)
        {
            string sql = "";
            // GetType on a null argument throws NullReferenceException before the type checks.
            System.Type type = obj.GetType();

            // Exact-type comparison: a derived class or an unrelated type matches neither branch,
            // and the caller gets an empty string instead of an exception.
            if (type.Equals(typeof(SnapPlus.BasicDAL.FieldRestrictions)))
            {
                sql = getSqlInsert((SnapPlus.BasicDAL.FieldRestrictions)obj);
            }
            else if (type.Equals(typeof(List<SnapPlus.BasicDAL.FieldRestrictions>)))
            {
                sql = getSqlInsert((List<SnapPlus.BasicDAL.FieldRestrictions>)obj);
            }
            return sql;
        }

        //----------------------------------------------------------------
        public static string getSqlInsert(List<SnapPlus.BasicDAL.FieldRestrictions> dbObjs)
        {
            // Starting capacity only; the StringBuilder expands as statements are appended. Above
            // 200 items it starts at 2048, e.g. 250 items gives 2048 and 10 items gives 200.
            int StrLen = 200;
            if (dbObjs.Count > StrLen)
            {
                StrLen = 2048;
            }
            StringBuilder sql = new StringBuilder("", StrLen);

            // Each appended INSERT ends in ';', so the returned text is a multi-statement script
            // in list order; an empty list returns an empty string.
            foreach (SnapPlus.BasicDAL.FieldRestrictions dbObj in dbObjs)
            {
                sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sql.ToString();
        }

        //----------------------------------------------------------------
        public static string getSqlInsert(SnapPlus.BasicDAL.FieldRestrictions dbObj)
        {
            string sql = "";

            // Validate is called before any value is read; if it throws, the exception passes to
            // the caller and no text is returned.
            dbObj.Validate();

            try
            {
                // With INSERT OR REPLACE a record whose ID is already stored overwrites that row
                // rather than raising a key conflict.
                sql = "INSERT OR REPLACE INTO FieldRestrictions";
                // The 29 names here must stay in the same order as the 29 values appended below;
                // adding a column means editing both lists, the create builder and both update
                // builders.
                sql += " (ID,farmID,fieldID,NRestriction,NRestrictionSoilSymbol,RestrictionProblems,RestrictionExplanations,RestrictionMask590,RestrictionMaskCafo,RestrictionMaskConduits,RestrictionMaskConduitsCafo,RestrictionMaskWinter,RefreshSoilData,SWQMA,ConcentratedFlow,FracBedrock,LocalProhibition,OtherConduit,NonMetallicMine,Sinkhole,Well50,Well200,WinterSlope,CafoNRestriction,CafoNRestrictionSoilSymbol,CafoWSoils,CafoRSoils,CafoDrainsTo303dWaters,CafoSWQMA)";
                sql += " VALUES (";
                // Guid values go in quoted, in their default hyphenated text form.
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + ",'" + dbObj.farmID.ToString() + "'";
                sql = sql + ",'" + dbObj.fieldID.ToString() + "'";
                // Every text value has each ' doubled so it stays inside its literal, e.g. a'b is
                // written as 'a''b'. Replace is called on each text property, so all six must be
                // non-null.
                sql = sql + ",'" + dbObj.NRestriction.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.NRestrictionSoilSymbol.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.RestrictionProblems.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.RestrictionExplanations.Replace("'", "''") + "'";
                // Mask values are integers and go in unquoted.
                sql = sql + "," + dbObj.RestrictionMask590.ToString();
                sql = sql + "," + dbObj.RestrictionMaskCafo.ToString();
                sql = sql + "," + dbObj.RestrictionMaskConduits.ToString();
                sql = sql + "," + dbObj.RestrictionMaskConduitsCafo.ToString();
                sql = sql + "," + dbObj.RestrictionMaskWinter.ToString();
                // Convert.ToInt32 turns each flag into 1 for true and 0 for false, matching the
                // integer defaults in the table definition.
                sql = sql + "," + Convert.ToInt32(dbObj.RefreshSoilData).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.SWQMA).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.ConcentratedFlow).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.FracBedrock).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.LocalProhibition).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.OtherConduit).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.NonMetallicMine).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.Sinkhole).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.Well50).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.Well200).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.WinterSlope).ToString();
                // The CAFO text values are escaped the same way as the other text values.
                sql = sql + ",'" + dbObj.CafoNRestriction.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.CafoNRestrictionSoilSymbol.Replace("'", "''") + "'";
                // The last four flags follow the same 1 or 0 conversion, closing the value list in
                // the same order as the column list.
                sql = sql + "," + Convert.ToInt32(dbObj.CafoWSoils).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.CafoRSoils).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.CafoDrainsTo303dWaters).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.CafoSWQMA).ToString();
                sql += ");";
            }
            catch { throw; }

            return sql;
        }

        //----------------------------------------------------------------
        public static string getSqlInsert(SnapPlus.BasicDAL.FieldRestrictions dbObj, bool IsDirty)
        {
            // Produces exactly the same statement as the one-argument overload; the list overload
            // calls this one for every item.
            string sql = "";

            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO FieldRestrictions";
                sql += " (ID,farmID,fieldID,NRestriction,NRestrictionSoilSymbol,RestrictionProblems,RestrictionExplanations,RestrictionMask590,RestrictionMaskCafo,RestrictionMaskConduits,RestrictionMaskConduitsCafo,RestrictionMaskWinter,RefreshSoilData,SWQMA,ConcentratedFlow,FracBedrock,LocalProhibition,OtherConduit,NonMetallicMine,Sinkhole,Well50,Well200,WinterSlope,CafoNRestriction,CafoNRestrictionSoilSymbol,CafoWSoils,CafoRSoils,CafoDrainsTo303dWaters,CafoSWQMA)";
                sql += " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + ",'" + dbObj.farmID.ToString() + "'";
                sql = sql + ",'" + dbObj.fieldID.ToString() + "'";
                sql = sql + ",'" + dbObj.NRestriction.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.NRestrictionSoilSymbol.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.RestrictionProblems.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.RestrictionExplanations.Replace("'", "''") + "'";
                sql = sql + "," + dbObj.RestrictionMask590.ToString();
                sql = sql + "," + dbObj.RestrictionMaskCafo.ToString();
                sql = sql + "," + dbObj.RestrictionMaskConduits.ToString();
                sql = sql + "," + dbObj.RestrictionMaskConduitsCafo.ToString();
                sql = sql + "," + dbObj.RestrictionMaskWinter.ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.RefreshSoilData).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.SWQMA).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.ConcentratedFlow).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.FracBedrock).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.LocalProhibition).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.OtherConduit).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.NonMetallicMine).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.Sinkhole).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.Well50).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.Well200).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.WinterSlope).ToString();
                sql = sql + ",'" + dbObj.CafoNRestriction.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.CafoNRestrictionSoilSymbol.Replace("'", "''") + "'";
                sql = sql + "," + Convert.ToInt32(dbObj.CafoWSoils).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.CafoRSoils).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.CafoDrainsTo303dWaters).ToString();
                sql = sql + "," + Convert.ToInt32(dbObj.CafoSWQMA).ToString();
                sql += ");";
            }
            catch { throw; }

            return sql;
        }

        //----------------------------------------------------------------
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // Direct cast: an argument of another type throws InvalidCastException, and a null one
            // is handed on to the typed overload.
            return getSqlUpdateWhere((SnapPlus.BasicDAL.FieldRestrictions)obj, WhereSql);
        }

        //----------------------------------------------------------------
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.FieldRestrictions dbObj, string WhereSql)
        {
            string sql = "";

            dbObj.Validate();

            // After trimming, an empty or all-space condition falls back to WHERE (ID=...) for
            // this record.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
            else
            { if (WhereSql.ToLower().Contains("where") == false) { WhereSql = "WHERE " + WhereSql; } }

            // A space is put in front so the condition does not run into the last SET value; with
            // SWQMA=1 the statement ends ...CafoSWQMA=0 WHERE SWQMA=1;.
            WhereSql = " " + WhereSql + ";"; //Makes Sure Last character is a ';'

            try
            {
                // All columns except ID are assigned, so the key is never changed and every row
                // matching the condition receives this one record's values.
                sql = "UPDATE FieldRestrictions SET ";
                sql = sql + " farmID='" + dbObj.farmID.ToString() + "'";
                sql = sql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                // Text columns are escaped by doubling single quotes, exactly as in the insert
                // builders.
                sql = sql + ",NRestriction='" + dbObj.NRestriction.Replace("'", "''") + "'";
                sql = sql + ",NRestrictionSoilSymbol='" + dbObj.NRestrictionSoilSymbol.Replace("'", "''") + "'";
                sql = sql + ",RestrictionProblems='" + dbObj.RestrictionProblems.Replace("'", "''") + "'";
                sql = sql + ",RestrictionExplanations='" + dbObj.RestrictionExplanations.Replace("'", "''") + "'";
                // Masks are written as bare integers after the equals sign.
                sql = sql + ",RestrictionMask590=" + dbObj.RestrictionMask590.ToString();
                sql = sql + ",RestrictionMaskCafo=" + dbObj.RestrictionMaskCafo.ToString();
                sql = sql + ",RestrictionMaskConduits=" + dbObj.RestrictionMaskConduits.ToString();
                sql = sql + ",RestrictionMaskConduitsCafo=" + dbObj.RestrictionMaskConduitsCafo.ToString();
                sql = sql + ",RestrictionMaskWinter=" + dbObj.RestrictionMaskWinter.ToString();
                // Flags are written as 1 or 0 through Convert.ToInt32, the same encoding the
                // insert builders use.
                sql = sql + ",RefreshSoilData=" + Convert.ToInt32(dbObj.RefreshSoilData).ToString();
                sql = sql + ",SWQMA=" + Convert.ToInt32(dbObj.SWQMA).ToString();
                sql = sql + ",ConcentratedFlow=" + Convert.ToInt32(dbObj.ConcentratedFlow).ToString();
                sql = sql + ",FracBedrock=" + Convert.ToInt32(dbObj.FracBedrock).ToString();
                sql = sql + ",LocalProhibition=" + Convert.ToInt32(dbObj.LocalProhibition).ToString();
                sql = sql + ",OtherConduit=" + Convert.ToInt32(dbObj.OtherConduit).ToString();
                sql = sql + ",NonMetallicMine=" + Convert.ToInt32(dbObj.NonMetallicMine).ToString();
                sql = sql + ",Sinkhole=" + Convert.ToInt32(dbObj.Sinkhole).ToString();
                sql = sql + ",Well50=" + Convert.ToInt32(dbObj.Well50).ToString();
                sql = sql + ",Well200=" + Convert.ToInt32(dbObj.Well200).ToString();
                sql = sql + ",WinterSlope=" + Convert.ToInt32(dbObj.WinterSlope).ToString();
                // The CAFO text and flag assignments end the SET list; the WHERE text is appended
                // directly after the last one.
                sql = sql + ",CafoNRestriction='" + dbObj.CafoNRestriction.Replace("'", "''") + "'";
                sql = sql + ",CafoNRestrictionSoilSymbol='" + dbObj.CafoNRestrictionSoilSymbol.Replace("'", "''") + "'";
                sql = sql + ",CafoWSoils=" + Convert.ToInt32(dbObj.CafoWSoils).ToString();
                sql = sql + ",CafoRSoils=" + Convert.ToInt32(dbObj.CafoRSoils).ToString();
                sql = sql + ",CafoDrainsTo303dWaters=" + Convert.ToInt32(dbObj.CafoDrainsTo303dWaters).ToString();
                sql = sql + ",CafoSWQMA=" + Convert.ToInt32(dbObj.CafoSWQMA).ToString();
                sql += WhereSql;
            }
            catch { throw; }

            return sql;
        }

        //----------------------------------------------------------------
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.FieldRestrictions)obj);
        }

        //----------------------------------------------------------------
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.FieldRestrictions dbObj)
        {
            string sql = "";

            // Validate runs first here too, so an invalid record throws before any SQL text
            // exists.
            dbObj.Validate();

            try
            {
                // The SET list matches the where-based update column for column; only the closing
                // condition differs.
                sql = "UPDATE FieldRestrictions SET ";
                sql = sql + " farmID='" + dbObj.farmID.ToString() + "'";
                sql = sql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sql = sql + ",NRestriction='" + dbObj.NRestriction.Replace("'", "''") + "'";
                sql = sql + ",NRestrictionSoilSymbol='" + dbObj.NRestrictionSoilSymbol.Replace("'", "''") + "'";
                sql = sql + ",RestrictionProblems='" + dbObj.RestrictionProblems.Replace("'", "''") + "'";
                sql = sql + ",RestrictionExplanations='" + dbObj.RestrictionExplanations.Replace("'", "''") + "'";
                sql = sql + ",RestrictionMask590=" + dbObj.RestrictionMask590.ToString();
                sql = sql + ",RestrictionMaskCafo=" + dbObj.RestrictionMaskCafo.ToString();
                sql = sql + ",RestrictionMaskConduits=" + dbObj.RestrictionMaskConduits.ToString();
                sql = sql + ",RestrictionMaskConduitsCafo=" + dbObj.RestrictionMaskConduitsCafo.ToString();
                sql = sql + ",RestrictionMaskWinter=" + dbObj.RestrictionMaskWinter.ToString();
                sql = sql + ",RefreshSoilData=" + Convert.ToInt32(dbObj.RefreshSoilData).ToString();
                sql = sql + ",SWQMA=" + Convert.ToInt32(dbObj.SWQMA).ToString();
                sql = sql + ",ConcentratedFlow=" + Convert.ToInt32(dbObj.ConcentratedFlow).ToString();
                sql = sql + ",FracBedrock=" + Convert.ToInt32(dbObj.FracBedrock).ToString();
                sql = sql + ",LocalProhibition=" + Convert.ToInt32(dbObj.LocalProhibition).ToString();
                sql = sql + ",OtherConduit=" + Convert.ToInt32(dbObj.OtherConduit).ToString();
                sql = sql + ",NonMetallicMine=" + Convert.ToInt32(dbObj.NonMetallicMine).ToString();
                sql = sql + ",Sinkhole=" + Convert.ToInt32(dbObj.Sinkhole).ToString();
                sql = sql + ",Well50=" + Convert.ToInt32(dbObj.Well50).ToString();
                sql = sql + ",Well200=" + Convert.ToInt32(dbObj.Well200).ToString();
                sql = sql + ",WinterSlope=" + Convert.ToInt32(dbObj.WinterSlope).ToString();
                sql = sql + ",CafoNRestriction='" + dbObj.CafoNRestriction.Replace("'", "''") + "'";
                sql = sql + ",CafoNRestrictionSoilSymbol='" + dbObj.CafoNRestrictionSoilSymbol.Replace("'", "''") + "'";
                sql = sql + ",CafoWSoils=" + Convert.ToInt32(dbObj.CafoWSoils).ToString();
                sql = sql + ",CafoRSoils=" + Convert.ToInt32(dbObj.CafoRSoils).ToString();
                sql = sql + ",CafoDrainsTo303dWaters=" + Convert.ToInt32(dbObj.CafoDrainsTo303dWaters).ToString();
                sql = sql + ",CafoSWQMA=" + Convert.ToInt32(dbObj.CafoSWQMA).ToString();
                // Limits the update to the row with this record's ID; if that ID is not stored,
                // nothing changes and no error comes from the statement itself.
                sql = sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sql;
        }

        //----------------------------------------------------------------
        public static string getSqlDeleteAll()
        {
            string sql = "";
            // Unfiltered delete: every restriction row is removed, and the returned text has no
            // trailing semicolon.
            sql = "DELETE FROM FieldRestrictions";
            return sql;
        }

        //----------------------------------------------------------------
        public static string getSqlDeleteByID(object obj)
        {
            // Casts straight to the typed overload; a wrong type throws InvalidCastException.
            return getSqlDeleteByID((SnapPlus.BasicDAL.FieldRestrictions)obj);
        }

        //----------------------------------------------------------------
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.FieldRestrictions dbObj)
        {
            string sql = "";

            try
            {
                // Builds the delete from the ID alone; this builder does not call Validate, unlike
                // the insert and update builders.
                sql = "DELETE FROM FieldRestrictions WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sql;
        }

        #endregion
    }

    #endregion
}
