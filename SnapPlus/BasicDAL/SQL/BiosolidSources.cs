/*
 * Builds SQLite statement text for the BiosolidSources table as plain strings: table creation, the
 * select-all text with its ORDER BY fragment, insert-or-replace for one record or a list, update
 * by primary key or by a caller's WHERE clause, and deletes. The constructor gathers these static
 * methods into a getSql object exposed through SqlItem, so callers can reach them through that
 * object rather than by name. Every method only returns text and runs nothing against a database.
 * Values are written straight into the statement, with single quotes in text doubled and reals
 * formatted by SQLiteRealString. The insert and update methods call Validate on the record before
 * building anything, so a record that fails raises before any text exists.
 */
namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// Class to generate SQLite scripts (both Sql and CommandText)
    /// for BiosolidSources records
    /// </summary>
    public class BiosolidSources
    {
        /// <summary>
        /// Holds the getSql bundle the constructor builds; the public setter lets a caller replace
        /// it, after which SqlItem no longer points at this class's static methods.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// Constructor
        /// </summary>
        public BiosolidSources()
        {
            // Each member except CommandText receives a method group, so the delegate types
            // declared on getSql decide which overload binds; getSqlInsert, getSqlUpdateWhere,
            // getSqlUpdateByID and getSqlDeleteByID each have an object-typed overload beside the
            // typed one. CommandText receives the property's text at the moment of construction.
            getSql thisSql = new getSql
            {
                CommandText = BiosolidSources.CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID
            };
            // The setter only stores the value, so this has the same effect as assigning _sqlItem
            // directly.
            this.SqlItem = thisSql;

        }//end constructor


        /// <summary>
        /// Sql statements for this object
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Command text to retrieve all records
        /// </summary>
        public static string CommandText
        {
            get
            {
                // The text has no ORDER BY and no trailing semicolon, so the fragment from
                // getSqlOrderBy can follow it after a space.
                return "SELECT * FROM BiosolidSources";
            }//end get
        }//end CommandText


        /// <summary>
        /// Script to create the Biosolid Sources table
        /// </summary>
        /// <returns>SQLite script</returns>
        public static string getSqlCreate()
        {
            // IF NOT EXISTS turns this into a no-op when the table is already there, so adding or
            // changing a column here does not alter an existing database. The tabs are only
            // whitespace. Defaults are written as quoted text such as '0'; the Integer and Real
            // declared types give those columns numeric affinity, so SQLite stores such a default
            // as a number. The sourceID key cascades deletes from NutrientSources, removing a
            // source's rows here, while the farmID key has no action; SQLite applies either only
            // when foreign key enforcement is on for the connection.
            string sql = ""
            + "CREATE TABLE IF NOT EXISTS BiosolidSources ("
            + "   ID\t\t\t\tGuid,"
            + "farmID\t\t\tGuid Not Null,"
            + "sourceID\t\tGuid Not Null,"

            + "CropYear\t\tInteger Not Null Default '0',"
            + "SolidUnits\t\t\tInteger\t \tDefault '0',"
            + "Density\t\t\t\tReal\t\tDefault '0',"
            + "PctSolids\t\t\tReal\t\tDefault '0',"
            + "TKN\t\t\t\t\tReal\t\tDefault '0',"
            + "NH4\t\t\t\t\tReal\t\tDefault '0',"
            + "OrgN\t\t\t\tReal\t\tDefault '0',"
            + "TP\t\t\t\t\tReal\t\tDefault '0',"
            + "TRK\t\t\t\t\tReal\t\tDefault '0',"
            + "NI\t\t\t\t\tText Not Null Default 'NA',"
            + "FirstYearNSurface\tReal\t\tDefault '0',"
            + "FirstYearNIncorp\tReal\t\tDefault '0',"
            + "FirstYearNInject\tReal\t\tDefault '0',"
            + "SecondYearN\t\t\tReal\t\tDefault '0',"
            + "ThirdYearN\t\t\tReal\t\tDefault '0',"
            + "FirstYearP2O5\t\tReal\t\tDefault '0',"
            + "SecondYearP2O5\t\tReal\t\tDefault '0',"
            + "ThirdYearP2O5\t \tReal\t\tDefault '0',"
            + "FirstYearK2O\t\tReal\t\tDefault '0',"
            + "SecondYearK2O\t \tReal\t\tDefault '0',"
            + "ThirdYearK2O\t\tReal\t\tDefault '0',"
            + "CONSTRAINT pk_ID \t\t\tPRIMARY KEY (ID),"

            + "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),"
            + "CONSTRAINT fk_sourceID \t    FOREIGN KEY (sourceID)\tREFERENCES NutrientSources(ID)\tON DELETE CASCADE)"
            + ";";
            return sql;

        }//end getSqlCreate



        //Statements to Select with an Order By
        //--------------------------------------------------------------------------
        /// <summary>
        /// Script to get all records from this table in the order
        /// of crop year
        /// </summary>
        /// <returns>SQLite script</returns>
        public static string getSqlOrderBy()
        {
            // Returns only the clause, with no leading space and no semicolon, so joining it to
            // CommandText needs a separator: "SELECT * FROM BiosolidSources" plus " " plus this
            // gives rows by ascending CropYear. Rows with the same CropYear come back in no
            // defined order.
            string sql = ""
                + "ORDER BY CropYear";
            return sql;
        }//end getSqlOrderBy


        //Statements to Insert records into SQLite
        //--------------------------------------------------------------------------
        /// <summary>
        /// Script to insert the object into the SQLite database
        /// </summary>
        /// <param name="obj">a SnapPlus.BasicDAL.BiosolidSources object</param>
        /// <returns>SQLite script</returns>
        public static string getSqlInsert(object obj)
        {
            string sql = "";
            // GetType on a null obj throws NullReferenceException, so a null argument fails here
            // instead of returning empty text.
            System.Type objType = obj.GetType();

            // The test is exact type equality, not assignability: a subclass of the record, any
            // other list type or an array matches neither branch, and the method returns the empty
            // string set above without raising an error.
            if (objType.Equals(typeof(SnapPlus.BasicDAL.BiosolidSources)))
                sql = getSqlInsert((SnapPlus.BasicDAL.BiosolidSources)obj);
            else if (objType.Equals(typeof(System.Collections.Generic.List<SnapPlus.BasicDAL.BiosolidSources>)))
                sql = getSqlInsert((System.Collections.Generic.List<SnapPlus.BasicDAL.BiosolidSources>)obj);
            return sql;
        }//end insert Record

        
        public static string getSqlInsert(
            System.Collections.Generic.List<SnapPlus.BasicDAL.BiosolidSources> dbObjs
        )
        {
            // This is only the starting capacity; the StringBuilder grows as statements are
            // appended, so 200 and 2048 affect allocation, not the result. A list of 201 records
            // starts at 2048 characters, a list of 200 starts at 200.
            int StringBuilderSize = 200;
            if (dbObjs.Count > 200)
                StringBuilderSize = 2048;
            System.Text.StringBuilder sql =
                new System.Text.StringBuilder("", StringBuilderSize);
            // Each appended statement ends in a semicolon, so the result is one multi-statement
            // script in list order. An empty list gives the empty string. If Validate throws for
            // any record, the exception leaves the loop and no partial script is returned.
            foreach (SnapPlus.BasicDAL.BiosolidSources dbObj in dbObjs)
            {
                // Each record's own IsDirty value is passed to the two-argument overload, whose
                // text is identical to the one-argument overload's.
                sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sql.ToString();
        }//end insert Record
        
        /// <summary>
        /// Script to insert the object into the SQLite database
        /// </summary>
        /// <param name="dbObj">a SnapPlus.BasicDAL.BiosolidSources object</param>
        /// <returns>SQLite script</returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.BiosolidSources dbObj)
        {
            string sql = "";
            dbObj.Validate();  //throws exception if fails

            try
            {
                // INSERT OR REPLACE deletes any existing row with the same primary key ID and
                // writes this one, so the script both adds new records and overwrites stored ones.
                // A column left out of the list would take its default rather than keep the old
                // value, which is why every column is listed.
                sql = "INSERT OR REPLACE INTO BiosolidSources";
                // The column order must match the order of the values appended below, one value
                // per column, 24 in all.
                sql = sql + " (ID,farmID,sourceID,CropYear,SolidUnits,Density,PctSolids,TKN,NH4,OrgN,TP,TRK,NI,FirstYearNSurface,FirstYearNIncorp,FirstYearNInject,SecondYearN,ThirdYearN,FirstYearP2O5,SecondYearP2O5,ThirdYearP2O5,FirstYearK2O,SecondYearK2O,ThirdYearK2O)";
                sql = sql + " VALUES (";
                // Guids are written quoted in the default 36-character hyphenated form; the update
                // and delete scripts compare ID against the same form, so the match depends on
                // both sides coming from Guid.ToString.
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + ",'" + dbObj.farmID.ToString() + "'";
                sql = sql + ",'" + dbObj.sourceID.ToString() + "'";
                // Integers go in unquoted. Each piece starts with its own comma, which keeps
                // exactly one separator between values.
                sql = sql + "," + dbObj.CropYear.ToString();
                sql = sql + "," + dbObj.SolidUnits.ToString();
                // The text written for each real value is decided inside
                // SnapPlus.SQL.SQLiteRealString, not here.
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Density);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctSolids);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TKN);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OrgN);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TP);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TRK);
                // NI is the only text column in this table: doubling each single quote keeps the
                // value inside its literal, so O'Hare is written as 'O''Hare'. A null NI throws
                // NullReferenceException at Replace, after Validate has already run.
                sql = sql + ",'" + dbObj.NI.Replace("'", "''") + "'";
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNSurface);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNIncorp);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNInject);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearN);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearN);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearP2O5);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearP2O5);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearP2O5);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearK2O);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearK2O);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearK2O);
                sql = sql + ")";
                // The closing semicolon is what lets the list overload concatenate one statement
                // per record into a single script.
                sql = sql + ";";
            }//end try
            catch { throw; }

            return sql;
        }//end getSqlInsert
        
        /// <summary>
        /// The list overload calls this one. Its output is character for character the same as the
        /// one-argument overload for the same record.
        /// </summary>
        public static string getSqlInsert(
            SnapPlus.BasicDAL.BiosolidSources dbObj,
            bool IsDirty
            )
        {
            string sql = "";
            dbObj.Validate();  //throws exception if fails

            try
            {
                sql = "INSERT OR REPLACE INTO BiosolidSources";
                sql = sql + " (ID,farmID,sourceID,CropYear,SolidUnits,Density,PctSolids,TKN,NH4,OrgN,TP,TRK,NI,FirstYearNSurface,FirstYearNIncorp,FirstYearNInject,SecondYearN,ThirdYearN,FirstYearP2O5,SecondYearP2O5,ThirdYearP2O5,FirstYearK2O,SecondYearK2O,ThirdYearK2O)";
                sql = sql + " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + ",'" + dbObj.farmID.ToString() + "'";
                sql = sql + ",'" + dbObj.sourceID.ToString() + "'";
                sql = sql + "," + dbObj.CropYear.ToString();
                sql = sql + "," + dbObj.SolidUnits.ToString();
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Density);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctSolids);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TKN);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OrgN);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TP);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TRK);
                // Quote doubling as in the other overload; values must stay in the same order as
                // the column list above.
                sql = sql + ",'" + dbObj.NI.Replace("'", "''") + "'";
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNSurface);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNIncorp);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNInject);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearN);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearN);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearP2O5);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearP2O5);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearP2O5);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearK2O);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearK2O);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearK2O);
                sql = sql + ")";
                // Ending each statement with a semicolon keeps the concatenated list script valid
                // between records.
                sql = sql + ";";
            }//end try
            catch { throw; }

            return sql;
        }//end getSqlInsert



        //Statements to Update records into SQLite
        //--------------------------------------------------------------------------

        /// <summary>
        /// Script to Update the matching record with this object
        /// using the WhereSql value
        /// </summary>
        /// <param name="obj">a SnapPlus.BasicDAL.BiosolidSources object</param>
        /// <param name="WhereSql">where ... statement</param>
        /// <returns>SQLite script</returns>
        public static string getSqlUpdateWhere(
            object obj,
            string WhereSql)
        {
            // The cast throws InvalidCastException for any other type; a null obj passes the cast
            // and then fails with NullReferenceException when Validate is called on it.
            return getSqlUpdateWhere((SnapPlus.BasicDAL.BiosolidSources)obj, WhereSql);
        }

        /// <summary>
        /// Script to Update using a Where Statement
        /// <para>that is supplied as the WhereSql parameter.</para>
        /// <para>If no Where Statement is supplied, the default will use</para>
        /// <para>the primary key -- which is not likely what is wanted!</para>
        /// </summary>
        /// <param name="dbObj">a SnapPlus.BasicDAL.BiosolidSources object</param>
        /// <param name="WhereSql">where ... statement</param>
        /// <returns>SQLite script</returns>
        public static string getSqlUpdateWhere(
            SnapPlus.BasicDAL.BiosolidSources dbObj,
            string WhereSql)
        {
            string sql = "";
            dbObj.Validate();  //throws exception if fails

            //set up the WHERE statement
            WhereSql = WhereSql.Trim();
            // An empty or all-whitespace WhereSql falls back to matching this record's ID.
            // Otherwise WHERE is prefixed only when the text does not already contain "where" in
            // any letter case: "CropYear=2020" becomes " WHERE CropYear=2020;" after the next
            // step, while "where CropYear=2020" is kept as given. A null WhereSql throws at Trim.
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else
                if (WhereSql.ToLower().Contains("where") == false)
                    WhereSql = "WHERE " + WhereSql;
            // The leading space separates the clause from the last SET assignment, and the
            // semicolon ends the statement.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // Every column except ID is overwritten with this record's values on each row the
                // WHERE clause matches, so a clause that matches several rows gives all of them
                // the same farm, source and nutrient values.
                sql = "UPDATE BiosolidSources SET ";
                sql = sql + " farmID='" + dbObj.farmID.ToString() + "'";
                sql = sql + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sql = sql + ",CropYear=" + dbObj.CropYear.ToString();
                sql = sql + ",SolidUnits=" + dbObj.SolidUnits.ToString();
                // Reals are written with ToSQLiteRealString here, so their text does not depend
                // on culture, as in the insert.
                sql = sql + ",Density=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Density);
                sql = sql + ",PctSolids=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctSolids);
                sql = sql + ",TKN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TKN);
                sql = sql + ",NH4=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
                sql = sql + ",OrgN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OrgN);
                sql = sql + ",TP=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TP);
                sql = sql + ",TRK=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TRK);
                sql = sql + ",NI='" + dbObj.NI.Replace("'", "''") + "'";
                sql = sql + ",FirstYearNSurface=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNSurface);
                sql = sql + ",FirstYearNIncorp=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNIncorp);
                sql = sql + ",FirstYearNInject=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNInject);
                sql = sql + ",SecondYearN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearN);
                sql = sql + ",ThirdYearN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearN);
                sql = sql + ",FirstYearP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearP2O5);
                sql = sql + ",SecondYearP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearP2O5);
                sql = sql + ",ThirdYearP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearP2O5);
                sql = sql + ",FirstYearK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearK2O);
                sql = sql + ",SecondYearK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearK2O);
                sql = sql + ",ThirdYearK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearK2O);
                // The clause goes last, so the caller's text, after trimming, ends the statement
                // exactly as given.
                sql = sql + WhereSql;
            }//end try
            catch { throw; }

            return sql;
        }//end UpdateWhere

        /// <summary>
        /// Script to Update by ID
        /// </summary>
        /// <param name="obj">a SnapPlus.BasicDAL.BiosolidSources object</param>
        /// <returns>SQLite script</returns>
        public static string getSqlUpdateByID(
            object obj)
        {
            // A wrong type throws InvalidCastException here; a null obj fails at Validate in the
            // typed overload.
            return getSqlUpdateByID((SnapPlus.BasicDAL.BiosolidSources)obj);
        }

        /// <summary>
        /// Script to Update by ID (primary key)
        /// </summary>
        /// <param name="dbObj">a SnapPlus.BasicDAL.BiosolidSources object</param>
        /// <returns>SQLite script</returns>
        public static string getSqlUpdateByID(
            SnapPlus.BasicDAL.BiosolidSources dbObj)
        {
            string sql = "";
            dbObj.Validate();  //throws exception if fails

            try
            {
                // Unlike INSERT OR REPLACE, an UPDATE that matches no row changes nothing and
                // raises no error, so a record not yet stored needs the insert script instead.
                sql = "UPDATE BiosolidSources SET ";
                sql = sql + " farmID='" + dbObj.farmID.ToString() + "'";
                sql = sql + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sql = sql + ",CropYear=" + dbObj.CropYear.ToString();
                sql = sql + ",SolidUnits=" + dbObj.SolidUnits.ToString();
                sql = sql + ",Density=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Density);
                sql = sql + ",PctSolids=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctSolids);
                sql = sql + ",TKN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TKN);
                sql = sql + ",NH4=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
                sql = sql + ",OrgN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OrgN);
                sql = sql + ",TP=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TP);
                sql = sql + ",TRK=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TRK);
                sql = sql + ",NI='" + dbObj.NI.Replace("'", "''") + "'";
                sql = sql + ",FirstYearNSurface=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNSurface);
                sql = sql + ",FirstYearNIncorp=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNIncorp);
                sql = sql + ",FirstYearNInject=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNInject);
                sql = sql + ",SecondYearN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearN);
                sql = sql + ",ThirdYearN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearN);
                sql = sql + ",FirstYearP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearP2O5);
                sql = sql + ",SecondYearP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearP2O5);
                sql = sql + ",ThirdYearP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearP2O5);
                sql = sql + ",FirstYearK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearK2O);
                sql = sql + ",SecondYearK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearK2O);
                sql = sql + ",ThirdYearK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearK2O);
                // The key is the record's own ID, so at most one row changes, since ID is the
                // primary key.
                sql = sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }//end try
            catch { throw; }

            return sql;
        }//end UpdateByID



        //Statements to Delete records from SQLite
        //--------------------------------------------------------------------------
        /// <summary>
        /// Script to Delete all records from the table
        /// </summary>
        /// <returns>SQLite script</returns>
        public static string getSqlDeleteAll()
        {
            // No WHERE clause, so every row of the table goes. Unlike most other scripts here it
            // has no trailing semicolon, so a separator is needed before appending another
            // statement.
            return "DELETE FROM BiosolidSources";
        }


        /// <summary>
        /// Script to Delete by ID
        /// </summary>
        /// <param name="obj">a SnapPlus.BasicDAL.BiosolidSources object</param>
        /// <returns>SQLite script</returns>
        public static string getSqlDeleteByID(
            object obj)
        {
            // A wrong type throws InvalidCastException; a null obj passes the cast and fails with
            // NullReferenceException when the typed overload reads ID.
            return getSqlDeleteByID((SnapPlus.BasicDAL.BiosolidSources)obj);
        }


        /// <summary>
        /// Script to Delete by ID (primary key)
        /// </summary>
        /// <param name="dbObj">a SnapPlus.BasicDAL.BiosolidSources object</param>
        /// <returns>SQLite script</returns>
        public static string getSqlDeleteByID(
            SnapPlus.BasicDAL.BiosolidSources dbObj)
        {
            // Unlike the insert and update scripts, this does not call Validate, so a record that
            // would fail validation can still be deleted; only its ID is read.
            string sql = "";
            try
            {
                // Matching on the primary key removes at most one row. Deleting rows here cascades
                // nowhere, since this table's own foreign keys point outward.
                sql = "DELETE FROM BiosolidSources WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sql;
        }//end DeleteByID
    }//end class
}//end namespace
