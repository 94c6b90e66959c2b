/*
 * Builds SQLite statement text for the FertilizerApps table: its creation script, the select-all
 * text and an ORDER BY fragment, insert-or-replace for one record or a list, updates by primary
 * key or by a caller's WHERE clause, and deletes. The constructor packs the static methods into a
 * getSql object held in SqlItem, so callers reach them through that object. Nothing is executed
 * here; each method returns a string. Record values are written straight into the text, with
 * single quotes in text doubled, booleans as 1 or 0, and reals formatted by SQLiteRealString. The
 * insert and update methods run Validate first, so a failing record raises before text is built.
 */
namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// Class to generate SQLite scripts (both Sql and CommandText)
    /// for FertilizerApps records
    /// </summary>
    public class FertilizerApps
    {
        /// <summary>
        /// Holds the getSql bundle built in the constructor; a caller can replace it through the
        /// public setter.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// Constructor
        /// </summary>
        public FertilizerApps()
        {
            // Method groups are converted to getSql's delegate types, and those types pick the
            // overload that binds wherever an object-typed and a typed overload both exist.
            // CommandText gets the string the static property returns now.
            getSql thisSql = new getSql
            {
                CommandText = FertilizerApps.CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID
            };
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
                // Bare select with no ordering and no semicolon, meant to be followed by the
                // fragment from getSqlOrderBy after a space.
                return "SELECT * FROM FertilizerApps";
            }//end get
        }//end CommandText


        /// <summary>
        /// Script to create the Fertilizer Apps table
        /// </summary>
        /// <returns>SQLite script</returns>
        public static string getSqlCreate()
        {
            // Besides the Farms key, fieldID and sourceID both cascade deletes, from Fields and
            // from FertilizerSources, so removing either parent removes its applications when
            // SQLite foreign key enforcement is on. Boolean is not a storage type of its own in
            // SQLite; IsSolid, IsActual and IsActive hold what the scripts write, 0 or 1. Defaults
            // such as -1 for AcresCode and 100 for PercentOfField apply only when an insert omits
            // the column, which the inserts below never do.
            string sql = ""
                + "CREATE TABLE IF NOT EXISTS FertilizerApps ("
                + "    ID\t\t\t\tGuid,"

                + "farmID\t\t\tGuid Not Null,"
                + "fieldID\t\t\tGuid Not Null,"
                + "sourceID\t\tGuid Not Null,"
                + "sourceName\t\tText Not Null,"

                + "CropYear\t\tInteger Not Null Default '0',"
                + "SeasonCode\t\tInteger\t \tNot Null Default '0',"
                + "Season\t\t\tText\t\tNot Null Default 'Fall',"
                + "TimingCode\t\tInteger\t \tNot Null Default '0',"

                + "IsSolid\t\t \tBoolean\t\tNot Null Default '1',"
                + "Incorp\t\t\tInteger\t \tDefault '0',"

                + "AcresCode\t\tInteger\t\tNot Null Default '-1',"
                + "Rate\t\t\tReal\t\tDefault '0',"
                + "RateUnits \t\tText,"
                + "TotalApplied\tReal\t \tDefault '0',"
                + "AppliedRate\t\tReal\t\tDefault '0',"
                + "AppliedAcres\tReal\t\tDefault '0',"
                + "PercentOfField\tReal\t\tDefault '100',"
                + "appTime\t\t\tText\t\tNot Null Default '',"
                + "Notes\t\t\tText,"
                + "IsActual\t \tBoolean\t\tNot Null Default '0',"
                + "IsActive\t \tBoolean\t\tNot Null Default '1',"
                + "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID),"

                + "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),"
                + "CONSTRAINT fk_fieldID\t\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\tON DELETE CASCADE,"
                + "CONSTRAINT fk_sourceID\t\tFOREIGN KEY (sourceID)\tREFERENCES FertilizerSources(ID)\tON DELETE CASCADE)"
                + ";";
            return sql;

        }//end getSqlCreate



        //Statements to Select with an Order By
        //--------------------------------------------------------------------------
        /// <summary>
        /// Script to get all records from this table in the order
        /// of source name and season code
        /// </summary>
        /// <returns>SQLite script</returns>
        public static string getSqlOrderBy()
        {
            // Sorts by sourceName and then by SeasonCode among rows with the same name. SQLite's
            // default BINARY collation is case-sensitive, so 'Urea' sorts before 'ammonium'. The
            // clause has no leading space, so joining it to CommandText needs one.
            string sql = ""
                + "ORDER BY sourceName,SeasonCode";
            return sql;
        }//end getSqlOrderBy


        //Statements to Insert records into SQLite
        //--------------------------------------------------------------------------
        /// <summary>
        /// Script to insert the object into the SQLite database
        /// </summary>
        /// <param name="obj">a SnapPlus.BasicDAL.FertilizerApps object</param>
        /// <returns>SQLite script</returns>
        public static string getSqlInsert(object obj)
        {
            string sql = "";
            // A null obj throws NullReferenceException at GetType rather than producing empty
            // text.
            System.Type objType = obj.GetType();

            // Only these two exact types match; a subclass, another list type or an array falls
            // through both branches and the method returns the empty string without an error.
            if (objType.Equals(typeof(SnapPlus.BasicDAL.FertilizerApps)))
                sql = getSqlInsert((SnapPlus.BasicDAL.FertilizerApps)obj);
            else if (objType.Equals(typeof(System.Collections.Generic.List<SnapPlus.BasicDAL.FertilizerApps>)))
                sql = getSqlInsert((System.Collections.Generic.List<SnapPlus.BasicDAL.FertilizerApps>)obj);
            return sql;
        }//end insert Record


        public static string getSqlInsert(
            System.Collections.Generic.List<SnapPlus.BasicDAL.FertilizerApps> dbObjs
        )
        {
            // Starting capacity only: 2048 characters once the list has more than 200 records,
            // otherwise 200. The builder grows as needed, so this never limits the result.
            int StringBuilderSize = 200;
            if (dbObjs.Count > 200)
                StringBuilderSize = 2048;
            System.Text.StringBuilder sql =
                new System.Text.StringBuilder("", StringBuilderSize);
            // Records are appended in list order, each as a complete statement ending in a
            // semicolon. An empty list yields the empty string, and a record that fails Validate
            // ends the loop with an exception and no partial script.
            foreach (SnapPlus.BasicDAL.FertilizerApps dbObj in dbObjs)
            {
                // Each record's IsDirty is passed to the two-argument overload, whose text is the
                // same as the one-argument overload's.
                sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sql.ToString();
        }//end insert Record

        /// <summary>
        /// Script to insert the object into the SQLite database
        /// </summary>
        /// <param name="dbObj">a SnapPlus.BasicDAL.FertilizerApps object</param>
        /// <returns>SQLite script</returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.FertilizerApps dbObj)
        {
            string sql = "";
            dbObj.Validate();  //throws exception if fails

            try
            {
                // OR REPLACE makes this statement overwrite a stored row with the same primary key
                // ID instead of failing, so the same script serves both new and changed records.
                sql = "INSERT OR REPLACE INTO FertilizerApps";
                // 22 columns; the values appended below must follow exactly this order.
                sql = sql + " (ID,farmID,fieldID,sourceID,sourceName,CropYear,SeasonCode,Season,TimingCode,IsSolid,Incorp,AcresCode,Rate,RateUnits,TotalApplied,AppliedRate,AppliedAcres,PercentOfField,appTime,Notes,IsActual,IsActive)";
                sql = sql + " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + ",'" + dbObj.farmID.ToString() + "'";
                sql = sql + ",'" + dbObj.fieldID.ToString() + "'";
                sql = sql + ",'" + dbObj.sourceID.ToString() + "'";
                // Doubling single quotes keeps the name inside its literal: Bob's Mix is written
                // as 'Bob''s Mix'. The same applies to Season, RateUnits, appTime and Notes, and a
                // null in any of them throws NullReferenceException at Replace. The table allows
                // NULL in RateUnits and Notes, but this code writes a quoted string for each.
                sql = sql + ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                sql = sql + "," + dbObj.CropYear.ToString();
                sql = sql + "," + dbObj.SeasonCode.ToString();
                sql = sql + ",'" + dbObj.Season.Replace("'", "''") + "'";
                sql = sql + "," + dbObj.TimingCode.ToString();
                // Convert.ToInt32 turns true into 1 and false into 0, matching the '1' and '0'
                // forms of the table's Boolean defaults.
                sql = sql + "," + (System.Convert.ToInt32(dbObj.IsSolid)).ToString();
                sql = sql + "," + dbObj.Incorp.ToString();
                // Written unquoted, so a value of -1 appears as -1 in the statement.
                sql = sql + "," + dbObj.AcresCode.ToString();
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sql = sql + ",'" + dbObj.RateUnits.Replace("'", "''") + "'";
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedRate);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedAcres);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
                sql = sql + ",'" + dbObj.appTime.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sql = sql + "," + (System.Convert.ToInt32(dbObj.IsActual)).ToString();
                sql = sql + "," + (System.Convert.ToInt32(dbObj.IsActive)).ToString();
                sql = sql + ")";
                sql = sql + ";";
            }//end try
            catch { throw; }

            return sql;
        }//end getSqlInsert


        /// <summary>
        /// Called by the list overload with each record's IsDirty; the text it returns matches the
        /// one-argument overload for the same record.
        /// </summary>
        public static string getSqlInsert(
            SnapPlus.BasicDAL.FertilizerApps dbObj,
            bool IsDirty)
        {
            string sql = "";
            dbObj.Validate();  //throws exception if fails

            try
            {
                sql = "INSERT OR REPLACE INTO FertilizerApps";
                sql = sql + " (ID,farmID,fieldID,sourceID,sourceName,CropYear,SeasonCode,Season,TimingCode,IsSolid,Incorp,AcresCode,Rate,RateUnits,TotalApplied,AppliedRate,AppliedAcres,PercentOfField,appTime,Notes,IsActual,IsActive)";
                sql = sql + " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + ",'" + dbObj.farmID.ToString() + "'";
                sql = sql + ",'" + dbObj.fieldID.ToString() + "'";
                sql = sql + ",'" + dbObj.sourceID.ToString() + "'";
                sql = sql + ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                sql = sql + "," + dbObj.CropYear.ToString();
                sql = sql + "," + dbObj.SeasonCode.ToString();
                sql = sql + ",'" + dbObj.Season.Replace("'", "''") + "'";
                sql = sql + "," + dbObj.TimingCode.ToString();
                sql = sql + "," + (System.Convert.ToInt32(dbObj.IsSolid)).ToString();
                sql = sql + "," + dbObj.Incorp.ToString();
                sql = sql + "," + dbObj.AcresCode.ToString();
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                // Same quoting rule as the first overload; keep this order in step with the column
                // list above.
                sql = sql + ",'" + dbObj.RateUnits.Replace("'", "''") + "'";
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedRate);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedAcres);
                sql = sql + ","
                    + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
                sql = sql + ",'" + dbObj.appTime.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sql = sql + "," + (System.Convert.ToInt32(dbObj.IsActual)).ToString();
                sql = sql + "," + (System.Convert.ToInt32(dbObj.IsActive)).ToString();
                sql = sql + ")";
                // The trailing semicolon lets the list overload chain these statements into one
                // script.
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
        /// <param name="obj">a SnapPlus.BasicDAL.FertilizerApps object</param>
        /// <param name="WhereSql">where ... statement</param>
        /// <returns>SQLite script</returns>
        public static string getSqlUpdateWhere(
            object obj,
            string WhereSql)
        {
            // A non-FertilizerApps argument throws InvalidCastException; null passes the cast and
            // fails at Validate.
            return getSqlUpdateWhere((SnapPlus.BasicDAL.FertilizerApps)obj, WhereSql);
        }

        /// <summary>
        /// Script to Update using a Where Statement
        /// <para>that is supplied as the WhereSql parameter.</para>
        /// <para>If no Where Statement is supplied, the default will use</para>
        /// <para>the primary key -- which is not likely what is wanted!</para>
        /// </summary>
        /// <param name="dbObj">a SnapPlus.BasicDAL.FertilizerApps object</param>
        /// <param name="WhereSql">where ... statement</param>
        /// <returns>SQLite script</returns>
        public static string getSqlUpdateWhere(
            SnapPlus.BasicDAL.FertilizerApps dbObj,
            string WhereSql)
        {
            string sql = "";
            dbObj.Validate();  //throws exception if fails

            //set up the WHERE statement
            WhereSql = WhereSql.Trim();
            // Blank or whitespace-only WhereSql falls back to the record's ID. Text that lacks
            // "where" in any case gets the keyword prefixed, so "IsActive=1" turns into " WHERE
            // IsActive=1;" after the next step, while "WHERE IsActive=1" is left as written. A
            // null WhereSql throws at Trim.
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else
                if (WhereSql.ToLower().Contains("where") == false)
                    WhereSql = "WHERE " + WhereSql;
            // The space keeps the clause apart from the last assignment, and the semicolon closes
            // the statement.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // All columns except ID take this record's values on every matched row, so a broad
                // clause such as one on CropYear copies one application's field, source and rate
                // onto every row it matches.
                sql = "UPDATE FertilizerApps SET ";
                sql = sql + " farmID='" + dbObj.farmID.ToString() + "'";
                sql = sql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sql = sql + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sql = sql + ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                sql = sql + ",CropYear=" + dbObj.CropYear.ToString();
                sql = sql + ",SeasonCode=" + dbObj.SeasonCode.ToString();
                sql = sql + ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                sql = sql + ",TimingCode=" + dbObj.TimingCode.ToString();
                sql = sql + ",IsSolid=" + (System.Convert.ToInt32(dbObj.IsSolid)).ToString();
                sql = sql + ",Incorp=" + dbObj.Incorp.ToString();
                sql = sql + ",AcresCode=" + dbObj.AcresCode.ToString();
                // Here the reals go through ToSQLiteRealString as the insert does, so the number
                // text does not follow the current culture.
                sql = sql + ",Rate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sql = sql + ",RateUnits='" + dbObj.RateUnits.Replace("'", "''") + "'";
                sql = sql + ",TotalApplied=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
                sql = sql + ",AppliedRate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedRate);
                sql = sql + ",AppliedAcres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedAcres);
                sql = sql + ",PercentOfField=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
                sql = sql + ",appTime='" + dbObj.appTime.Replace("'", "''") + "'";
                sql = sql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sql = sql + ",IsActual=" + (System.Convert.ToInt32(dbObj.IsActual)).ToString();
                sql = sql + ",IsActive=" + (System.Convert.ToInt32(dbObj.IsActive)).ToString();
                // The caller's clause comes last, after trimming and the optional WHERE prefix.
                sql = sql + WhereSql;
            }//end try
            catch { throw; }

            return sql;
        }//end UpdateWhere

        /// <summary>
        /// Script to Update by ID
        /// </summary>
        /// <param name="obj">a SnapPlus.BasicDAL.FertilizerApps object</param>
        /// <returns>SQLite script</returns>
        public static string getSqlUpdateByID(
            object obj)
        {
            // Same cast rules as the other object-typed entry points: a wrong type throws
            // InvalidCastException, null fails at Validate.
            return getSqlUpdateByID((SnapPlus.BasicDAL.FertilizerApps)obj);
        }

        /// <summary>
        /// Script to Update by ID (primary key)
        /// </summary>
        /// <param name="dbObj">a SnapPlus.BasicDAL.FertilizerApps object</param>
        /// <returns>SQLite script</returns>
        public static string getSqlUpdateByID(
            SnapPlus.BasicDAL.FertilizerApps dbObj)
        {
            string sql = "";
            dbObj.Validate();  //throws exception if fails

            try
            {
                // If no row has this ID the statement changes nothing and reports no error;
                // storing a new record needs the insert script.
                sql = "UPDATE FertilizerApps SET ";
                sql = sql + " farmID='" + dbObj.farmID.ToString() + "'";
                sql = sql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sql = sql + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sql = sql + ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                sql = sql + ",CropYear=" + dbObj.CropYear.ToString();
                sql = sql + ",SeasonCode=" + dbObj.SeasonCode.ToString();
                sql = sql + ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                sql = sql + ",TimingCode=" + dbObj.TimingCode.ToString();
                sql = sql + ",IsSolid=" + (System.Convert.ToInt32(dbObj.IsSolid)).ToString();
                sql = sql + ",Incorp=" + dbObj.Incorp.ToString();
                sql = sql + ",AcresCode=" + dbObj.AcresCode.ToString();
                sql = sql + ",Rate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sql = sql + ",RateUnits='" + dbObj.RateUnits.Replace("'", "''") + "'";
                sql = sql + ",TotalApplied=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalApplied);
                sql = sql + ",AppliedRate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedRate);
                sql = sql + ",AppliedAcres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AppliedAcres);
                sql = sql + ",PercentOfField=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
                sql = sql + ",appTime='" + dbObj.appTime.Replace("'", "''") + "'";
                sql = sql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sql = sql + ",IsActual=" + (System.Convert.ToInt32(dbObj.IsActual)).ToString();
                sql = sql + ",IsActive=" + (System.Convert.ToInt32(dbObj.IsActive)).ToString();
                // ID is the primary key, so this changes at most one row.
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
            // No WHERE clause, so every row goes; there is also no trailing semicolon, so a
            // separator is needed before appending another statement.
            return "DELETE FROM FertilizerApps";
        }


        /// <summary>
        /// Script to Delete by ID
        /// </summary>
        /// <param name="obj">a SnapPlus.BasicDAL.FertilizerApps object</param>
        /// <returns>SQLite script</returns>
        public static string getSqlDeleteByID(
            object obj)
        {
            // A wrong type throws InvalidCastException; null passes the cast and throws
            // NullReferenceException when the typed overload reads ID.
            return getSqlDeleteByID((SnapPlus.BasicDAL.FertilizerApps)obj);
        }


        /// <summary>
        /// Script to Delete by ID (primary key)
        /// </summary>
        /// <param name="dbObj">a SnapPlus.BasicDAL.FertilizerApps object</param>
        /// <returns>SQLite script</returns>
        public static string getSqlDeleteByID(
            SnapPlus.BasicDAL.FertilizerApps dbObj)
        {
            // No Validate call here, so even a record that would fail validation can be deleted;
            // only its ID is read.
            string sql = "";
            try
            {
                // Matches the primary key, so at most one row is removed; rows in other tables are
                // affected only through their own foreign key rules.
                sql = "DELETE FROM FertilizerApps WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sql;
        }//end DeleteByID
    }//end class
}//end namespace
