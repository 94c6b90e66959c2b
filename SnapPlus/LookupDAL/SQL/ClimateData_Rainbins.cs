/*
 * Builds the SQLite statement text for the ClimateData_Rainbins table from objects of the
 * SnapPlus.LookupDAL.ClimateData_Rainbins row class: a SELECT prefix, a CREATE TABLE, INSERT OR
 * REPLACE, UPDATE by ID or by a caller's condition, and DELETE of all rows or of one ID. The
 * constructor packs the select text and the statement builders into a getSql object exposed
 * through SqlItem, so other code can reach this table's SQL through that one object. Each INSERT
 * and UPDATE is built only after the row's Validate call returns. The 42 columns keep one fixed
 * order shared by the CREATE column list, the INSERT column list and its VALUES. Values are
 * written straight into the text, with single quotes doubled in StateAbbr and Real columns
 * formatted by SQLiteRealString.
 */
using System;
using System.Collections.Generic;
using SnapPlus;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// Holds no table data itself; its only instance member is SqlItem, and all builders are
    /// static, so they can also be called without constructing this class.
    /// </summary>
    public class ClimateData_Rainbins
    {
        /// <summary>
        /// Builds the getSql bundle once per instance; each builder is assigned as a method
        /// reference rather than called, so statements are produced later, per row, when the
        /// bundle's user invokes them.
        /// </summary>
        public ClimateData_Rainbins()
	    {
            getSql ItemSql;

            ItemSql = new getSql();
            // CommandText is a static property, so this copies the fixed SELECT text now, unlike
            // the assignments below, which store the methods themselves.
            ItemSql.CommandText = CommandText;
            ItemSql.Create = getSqlCreate;
            ItemSql.OrderBy = getSqlOrderBy;
            ItemSql.DeleteAll = getSqlDeleteAll;
            // DeleteAllByID receives the single-ID delete builder, which removes at most one row
            // because ID is the primary key.
            ItemSql.DeleteAllByID = getSqlDeleteByID;
            ItemSql.Insert = getSqlInsert;
            ItemSql.UpdateWhere = getSqlUpdateWhere;
            ItemSql.UpdateByID = getSqlUpdateByID;
            this.SqlItem = ItemSql;
	    }
        private getSql _sqlItem;
        /// <summary>
        /// The setter is public, so a caller can replace the bundle after construction; nothing
        /// here rebuilds or checks it.
        /// </summary>
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        public static string CommandText
        {
            get
            {
                string s;
                // Returns the bare SELECT of every column and row, with no WHERE, no ORDER BY and
                // no trailing semicolon, so further clauses can be appended to it.
                s = "SELECT * FROM " + "ClimateData_Rainbins";
                return s;
            }
        }

        /// <summary>
        /// Builds one CREATE TABLE statement; IF NOT EXISTS makes SQLite skip it when a table of
        /// that name is present, so running it again neither fails nor changes an existing table's
        /// columns.
        /// </summary>
        public static string getSqlCreate()
        {
            string s = "";
            //--------------------
            s += "CREATE TABLE IF NOT EXISTS ClimateData_Rainbins (";
            // ID is the only key column: the constraint at the end makes it the primary key, which
            // the INSERT OR REPLACE, UPDATE-by-ID and DELETE-by-ID statements rely on to address a
            // single row.
            s += "ID Guid,";
            // StateFips and StateAbbr, followed by minVal, maxVal and avgVal, form the six columns
            // that come before the per-location groups.
            s += "StateFips Integer,";
            s += "StateAbbr Text,";
            s += "minVal Real,";
            s += "maxVal Real,";
            s += "avgVal Real,";
            // From here the columns come in nine groups of four, one group per location suffix
            // from Blair to Willow, each ordered ffPeriod, Fall, Spring, Summer; the INSERT column
            // list and VALUES follow this same order.
            s += "ffPeriodBlair Real,";
            s += "FallBlair Real,";
            s += "SpringBlair Real,";
            s += "SummerBlair Real,";
            s += "ffPeriodBurlington Real,";
            s += "FallBurlington Real,";
            s += "SpringBurlington Real,";
            s += "SummerBurlington Real,";
            s += "ffPeriodChilton Real,";
            s += "FallChilton Real,";
            s += "SpringChilton Real,";
            s += "SummerChilton Real,";
            s += "ffPeriodCrivitz Real,";
            s += "FallCrivitz Real,";
            s += "SpringCrivitz Real,";
            s += "SummerCrivitz Real,";
            s += "ffPeriodHancock Real,";
            s += "FallHancock Real,";
            s += "SpringHancock Real,";
            s += "SummerHancock Real,";
            s += "ffPeriodMadison Real,";
            s += "FallMadison Real,";
            s += "SpringMadison Real,";
            s += "SummerMadison Real,";
            s += "ffPeriodRichlandCenter Real,";
            s += "FallRichlandCenter Real,";
            s += "SpringRichlandCenter Real,";
            s += "SummerRichlandCenter Real,";
            s += "ffPeriodSpooner Real,";
            s += "FallSpooner Real,";
            s += "SpringSpooner Real,";
            s += "SummerSpooner Real,";
            s += "ffPeriodWillow Real,";
            s += "FallWillow Real,";
            s += "SpringWillow Real,";
            s += "SummerWillow Real,";
            // The last column definition ends with a comma because this table constraint follows
            // it; the two closing parentheses close the key list and then the column list.
            s += "CONSTRAINT pk_ID \tPRIMARY KEY (ID))";
            // The semicolon completes the statement so the returned text is one whole command.
            s += ";";
            //--------------------
            return s;
        }

        /// <summary>
        /// Returns an empty string, so this table supplies no ORDER BY clause and SELECT results
        /// keep whatever order SQLite produces.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string s = "";
            return s;
        }

        /// <summary>
        /// Dispatches on the runtime type of obj: an exact row object gets one statement, an exact
        /// List of rows gets one statement per element, and anything else gets an empty string. A
        /// null obj throws NullReferenceException at GetType before either test.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string s = "";

            Type dt = obj.GetType();
            // Type.Equals compares exact types, not assignability, so an object of a class derived
            // from the row class, or a different collection type, falls through both tests.
            if (dt.Equals(typeof(SnapPlus.LookupDAL.ClimateData_Rainbins)))
            {
                s = getSqlInsert(((SnapPlus.LookupDAL.ClimateData_Rainbins)obj));
            }
            else if (dt.Equals((new List<SnapPlus.LookupDAL.ClimateData_Rainbins>()).GetType()))
            {
                // Routed to the list overload, which concatenates the per-row statements into one
                // string.
                s = getSqlInsert(((List<SnapPlus.LookupDAL.ClimateData_Rainbins>)obj));
            }

            // An empty result means no statement; unlike the cast-based object overloads, this
            // path does not throw for an unrecognised type.
            return s;
        }

        /// <summary>
        /// Concatenates one INSERT OR REPLACE per element, each already ending in a semicolon, in
        /// list order; two rows give two complete statements back to back, and an empty list gives
        /// an empty string. A null list throws when foreach starts, and a null element throws when
        /// Validate is called on it.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.ClimateData_Rainbins> dbObjs)
        {
            string s = "";
            foreach (SnapPlus.LookupDAL.ClimateData_Rainbins dbObj in dbObjs)
            {
                // Each row's own IsDirty value is passed along to the two-argument overload.
                s += getSqlInsert(dbObj, dbObj.IsDirty);
            }
            return s;
        }

        /// <summary>
        /// Builds one INSERT OR REPLACE for a single row. Because ID is the primary key, SQLite
        /// deletes any existing row with the same ID and inserts this one in its place, so the same
        /// statement serves for both new and existing rows.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.ClimateData_Rainbins dbObj)
        {
            string s = "";

            // Runs before any value is read, so if Validate throws, no partial statement is
            // produced or returned.
            dbObj.Validate();

            try
            {
                //--------------------
                s = "INSERT OR REPLACE INTO ClimateData_Rainbins";
                // This column list and the VALUES below must stay in step one for one: adding,
                // removing or reordering a column here needs the same change in VALUES, in
                // getSqlCreate, and a matching entry in both UPDATE builders.
                s += " (ID,StateFips,StateAbbr,minVal,maxVal,avgVal,ffPeriodBlair,FallBlair,SpringBlair,SummerBlair,ffPeriodBurlington,FallBurlington,SpringBurlington,SummerBurlington,ffPeriodChilton,FallChilton,SpringChilton,SummerChilton,ffPeriodCrivitz,FallCrivitz,SpringCrivitz,SummerCrivitz,ffPeriodHancock,FallHancock,SpringHancock,SummerHancock,ffPeriodMadison,FallMadison,SpringMadison,SummerMadison,ffPeriodRichlandCenter,FallRichlandCenter,SpringRichlandCenter,SummerRichlandCenter,ffPeriodSpooner,FallSpooner,SpringSpooner,SummerSpooner,ffPeriodWillow,FallWillow,SpringWillow,SummerWillow)";
                s += " VALUES (";
                // ID is written as quoted text from its ToString, the same form used in the WHERE
                // clauses of the UPDATE and DELETE builders.
                s = s + " '" + dbObj.ID.ToString() + "'";
                // StateFips is written unquoted, straight from its ToString.
                s = s + "," + dbObj.StateFips.ToString();
                // Doubling single quotes keeps an apostrophe inside the literal; for example a
                // value O'X is written as 'O''X'. A null StateAbbr throws NullReferenceException
                // here.
                s = s + ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
                // Every Real column from here on goes through SQLiteRealString.ToSQLiteRealString,
                // so all 39 numeric columns share one text format.
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.minVal);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.maxVal);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.avgVal);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodBlair);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallBlair);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringBlair);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerBlair);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodBurlington);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallBurlington);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringBurlington);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerBurlington);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodChilton);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallChilton);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringChilton);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerChilton);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodCrivitz);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallCrivitz);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCrivitz);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCrivitz);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodHancock);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallHancock);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringHancock);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerHancock);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodMadison);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallMadison);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringMadison);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerMadison);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodRichlandCenter);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallRichlandCenter);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringRichlandCenter);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerRichlandCenter);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodSpooner);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallSpooner);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSpooner);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerSpooner);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodWillow);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallWillow);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringWillow);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerWillow);
                // Ending VALUES with a semicolon lets the list overload join statements without
                // adding separators.
                s += ");";
                //--------------------
            }
            catch
            {
                // Rethrows the caught exception unchanged, keeping its original stack trace, so
                // the try block adds no handling of its own.
                throw;
            }

            return s;
        }

        /// <summary>
        /// Produces the same INSERT OR REPLACE text as the single-argument overload, built line for
        /// line in the same way; this is the overload the list version calls for each element.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.ClimateData_Rainbins dbObj, bool IsDirty)
        {
            string s = "";

            // As in the single-row overload, validation comes before any value is read.
            dbObj.Validate();

            try
            {
                //--------------------
                s = "INSERT OR REPLACE INTO ClimateData_Rainbins";
                // Same column list as the single-row overload; the two must be edited together
                // along with getSqlCreate.
                s += " (ID,StateFips,StateAbbr,minVal,maxVal,avgVal,ffPeriodBlair,FallBlair,SpringBlair,SummerBlair,ffPeriodBurlington,FallBurlington,SpringBurlington,SummerBurlington,ffPeriodChilton,FallChilton,SpringChilton,SummerChilton,ffPeriodCrivitz,FallCrivitz,SpringCrivitz,SummerCrivitz,ffPeriodHancock,FallHancock,SpringHancock,SummerHancock,ffPeriodMadison,FallMadison,SpringMadison,SummerMadison,ffPeriodRichlandCenter,FallRichlandCenter,SpringRichlandCenter,SummerRichlandCenter,ffPeriodSpooner,FallSpooner,SpringSpooner,SummerSpooner,ffPeriodWillow,FallWillow,SpringWillow,SummerWillow)";
                s += " VALUES (";
                s = s + " '" + dbObj.ID.ToString() + "'";
                s = s + "," + dbObj.StateFips.ToString();
                // Apostrophes are doubled here too, and a null StateAbbr throws.
                s = s + ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.minVal);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.maxVal);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.avgVal);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodBlair);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallBlair);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringBlair);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerBlair);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodBurlington);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallBurlington);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringBurlington);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerBurlington);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodChilton);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallChilton);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringChilton);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerChilton);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodCrivitz);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallCrivitz);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCrivitz);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCrivitz);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodHancock);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallHancock);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringHancock);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerHancock);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodMadison);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallMadison);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringMadison);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerMadison);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodRichlandCenter);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallRichlandCenter);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringRichlandCenter);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerRichlandCenter);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodSpooner);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallSpooner);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSpooner);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerSpooner);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodWillow);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallWillow);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringWillow);
                s = s + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerWillow);
                s += ");";
                //--------------------
            }
            catch
            {
                throw;
            }

            return s;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // Casts and forwards; an object of any other type throws InvalidCastException, while a
            // null obj passes the cast and then throws when the typed overload calls Validate.
            return getSqlUpdateWhere(((SnapPlus.LookupDAL.ClimateData_Rainbins)obj), WhereSql);
        }

        /// <summary>
        /// Builds an UPDATE that sets every column except ID and ends with a WHERE clause taken
        /// from WhereSql or, when WhereSql is blank, one that matches the row's own ID. Validate
        /// runs first; a null WhereSql then throws at Trim.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.ClimateData_Rainbins dbObj, string WhereSql)
        {
            string s = "";

            dbObj.Validate();

            // Trimming first means a WhereSql of only spaces counts as empty and falls back to the
            // ID match.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // The ID fallback can match at most one row, since ID is the primary key.
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }

            else
			{
			// The keyword test ignores case and looks anywhere in the text; for example
			// StateFips=55 gets the prefix WHERE, while where StateFips=55 is kept as given.
			if(!WhereSql.ToLower().Contains("where"))
			{
            WhereSql = "WHERE " + WhereSql;
			}}
			
			// The leading space separates the clause from the last SET value and the semicolon
			// ends the statement; with the input StateFips=55 the tail becomes a space, WHERE
			// StateFips=55 and a semicolon.
			WhereSql = " " + WhereSql + ";";

            try
            {
                //--------------------
                s = "UPDATE ClimateData_Rainbins SET ";
                // ID is left out of the SET list, so an update never changes a row's key; the
                // extra space after SET is only separator whitespace.
                s = s + " StateFips=" + dbObj.StateFips.ToString();
                // Quotes are doubled as in the INSERT builders; each SET entry names its column
                // explicitly, so the order of these lines does not decide which column gets which
                // value.
                s = s + ",StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
                s = s + ",minVal=" + SQLiteRealString.ToSQLiteRealString(dbObj.minVal);
                s = s + ",maxVal=" + SQLiteRealString.ToSQLiteRealString(dbObj.maxVal);
                s = s + ",avgVal=" + SQLiteRealString.ToSQLiteRealString(dbObj.avgVal);
                s = s + ",ffPeriodBlair=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodBlair);
                s = s + ",FallBlair=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallBlair);
                s = s + ",SpringBlair=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringBlair);
                s = s + ",SummerBlair=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerBlair);
                s = s + ",ffPeriodBurlington=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodBurlington);
                s = s + ",FallBurlington=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallBurlington);
                s = s + ",SpringBurlington=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringBurlington);
                s = s + ",SummerBurlington=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerBurlington);
                s = s + ",ffPeriodChilton=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodChilton);
                s = s + ",FallChilton=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallChilton);
                s = s + ",SpringChilton=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringChilton);
                s = s + ",SummerChilton=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerChilton);
                s = s + ",ffPeriodCrivitz=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodCrivitz);
                s = s + ",FallCrivitz=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallCrivitz);
                s = s + ",SpringCrivitz=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCrivitz);
                s = s + ",SummerCrivitz=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCrivitz);
                s = s + ",ffPeriodHancock=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodHancock);
                s = s + ",FallHancock=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallHancock);
                s = s + ",SpringHancock=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringHancock);
                s = s + ",SummerHancock=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerHancock);
                s = s + ",ffPeriodMadison=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodMadison);
                s = s + ",FallMadison=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallMadison);
                s = s + ",SpringMadison=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringMadison);
                s = s + ",SummerMadison=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerMadison);
                s = s + ",ffPeriodRichlandCenter=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodRichlandCenter);
                s = s + ",FallRichlandCenter=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallRichlandCenter);
                s = s + ",SpringRichlandCenter=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringRichlandCenter);
                s = s + ",SummerRichlandCenter=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerRichlandCenter);
                s = s + ",ffPeriodSpooner=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodSpooner);
                s = s + ",FallSpooner=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallSpooner);
                s = s + ",SpringSpooner=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSpooner);
                s = s + ",SummerSpooner=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerSpooner);
                s = s + ",ffPeriodWillow=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodWillow);
                s = s + ",FallWillow=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallWillow);
                s = s + ",SpringWillow=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringWillow);
                s = s + ",SummerWillow=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerWillow);
                // WhereSql already carries its leading space and terminating semicolon from the
                // steps above.
                s += WhereSql;
                //--------------------
            }
            catch
            {
                throw;
            }

            return s;
        }

        public static string getSqlUpdateByID(object obj)
        {
            // Casts and forwards like the other object overloads; a non-row object throws
            // InvalidCastException.
            return getSqlUpdateByID(((SnapPlus.LookupDAL.ClimateData_Rainbins)obj));
        }

        /// <summary>
        /// Builds an UPDATE of every non-key column for the row whose ID equals dbObj.ID; if no row
        /// has that ID, SQLite changes nothing and reports no error, whereas the INSERT OR REPLACE
        /// builders would create the row.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.ClimateData_Rainbins dbObj)
        {
            string s = "";

            dbObj.Validate();

            try
            {
                //--------------------
                s = "UPDATE ClimateData_Rainbins SET ";
                s = s + " StateFips=" + dbObj.StateFips.ToString();
                s = s + ",StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
                s = s + ",minVal=" + SQLiteRealString.ToSQLiteRealString(dbObj.minVal);
                s = s + ",maxVal=" + SQLiteRealString.ToSQLiteRealString(dbObj.maxVal);
                s = s + ",avgVal=" + SQLiteRealString.ToSQLiteRealString(dbObj.avgVal);
                s = s + ",ffPeriodBlair=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodBlair);
                s = s + ",FallBlair=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallBlair);
                s = s + ",SpringBlair=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringBlair);
                s = s + ",SummerBlair=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerBlair);
                s = s + ",ffPeriodBurlington=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodBurlington);
                s = s + ",FallBurlington=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallBurlington);
                s = s + ",SpringBurlington=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringBurlington);
                s = s + ",SummerBurlington=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerBurlington);
                s = s + ",ffPeriodChilton=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodChilton);
                s = s + ",FallChilton=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallChilton);
                s = s + ",SpringChilton=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringChilton);
                s = s + ",SummerChilton=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerChilton);
                s = s + ",ffPeriodCrivitz=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodCrivitz);
                s = s + ",FallCrivitz=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallCrivitz);
                s = s + ",SpringCrivitz=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCrivitz);
                s = s + ",SummerCrivitz=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCrivitz);
                s = s + ",ffPeriodHancock=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodHancock);
                s = s + ",FallHancock=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallHancock);
                s = s + ",SpringHancock=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringHancock);
                s = s + ",SummerHancock=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerHancock);
                s = s + ",ffPeriodMadison=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodMadison);
                s = s + ",FallMadison=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallMadison);
                s = s + ",SpringMadison=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringMadison);
                s = s + ",SummerMadison=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerMadison);
                s = s + ",ffPeriodRichlandCenter=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodRichlandCenter);
                s = s + ",FallRichlandCenter=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallRichlandCenter);
                s = s + ",SpringRichlandCenter=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringRichlandCenter);
                s = s + ",SummerRichlandCenter=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerRichlandCenter);
                s = s + ",ffPeriodSpooner=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodSpooner);
                s = s + ",FallSpooner=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallSpooner);
                s = s + ",SpringSpooner=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSpooner);
                s = s + ",SummerSpooner=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerSpooner);
                s = s + ",ffPeriodWillow=" + SQLiteRealString.ToSQLiteRealString(dbObj.ffPeriodWillow);
                s = s + ",FallWillow=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallWillow);
                s = s + ",SpringWillow=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringWillow);
                s = s + ",SummerWillow=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerWillow);
                // ID is written in the same quoted ToString form that the INSERT builders use for
                // the ID value.
                s = s + " WHERE (ID='" + dbObj.ID.ToString() + "');";
                //--------------------
            }
            catch
            {
                throw;
            }

            return s;
        }

        /// <summary>
        /// Returns a DELETE with no WHERE, which removes every row but keeps the table and its
        /// columns; unlike the other builders the text has no trailing semicolon.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string s = "DELETE FROM ClimateData_Rainbins";
            return s;
        }

        public static string getSqlDeleteByID(object obj)
        {
            // Casts and forwards with the same cast rules as the other object overloads.
            return getSqlDeleteByID(((SnapPlus.LookupDAL.ClimateData_Rainbins)obj));
        }

        /// <summary>
        /// Builds a DELETE for the one row whose ID equals dbObj.ID. Only ID is read and Validate
        /// is not called, so the row's other values play no part; a null dbObj throws when ID is
        /// read.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.ClimateData_Rainbins dbObj)
        {
            string s = "";

            try
            {
                //--------------------
                s = "DELETE FROM ClimateData_Rainbins WHERE (ID='" + dbObj.ID.ToString() + "');";
                //--------------------
            }
            catch
            {
                throw;
            }

            return s;
        }
    }
}
