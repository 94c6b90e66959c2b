/*
 * Turns SnapSeasons row objects into SQLite statement text for the SnapSeasons table, and runs
 * nothing itself. The constructor puts the static builders into a getSql item, through which
 * callers reach the create, insert, update and delete text. Each insert or update first calls the
 * row's Validate, then writes every column in turn: text escaped and quoted, booleans as 1 or 0,
 * integers with ToString, reals through SQLiteRealString and the soil test date in a fixed
 * pattern. The create statement, the insert column list, the insert values and the update SET list
 * must name the same columns, and the insert must keep them in the same order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SnapPlus.SQL;
using DAL = SnapPlus.SnapPlusV1DAL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// Builds the SQL text for the SnapSeasons table (one row per field and crop year), in the
    /// same arrangement as the other table classes; the columns are those the SnapSeasons mapper reads.
    /// </summary>
    public class SnapSeasons
    {
        #region Properties

        /// <summary>
        /// Holds the getSql item the constructor builds; SqlItem reads and replaces it with no
        /// checks, so a caller can set it to null or swap in another item.
        /// </summary>
        private getSql _sqlItem;

        #endregion

        #region Constructor

        /// <summary>
        /// Each new instance gets its own getSql item, but every delegate points at a static
        /// method, so all instances build the same text and share no state.
        /// </summary>
        public SnapSeasons()
        {
            // For each method group, C# binds the overload whose parameter list fits that getSql
            // field's delegate type; renaming or dropping an overload can break this constructor
            // or change which overload is bound.
            SqlItem = new getSql
            {
                CommandText = CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID
            };
        }

        /// <summary>
        /// Exposes the item built in the constructor; setting it changes only this instance, never
        /// the static builders.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        #endregion

        #region SQL Table Specific Methods

        /// <summary>
        /// Selects every column with no ORDER BY, since getSqlOrderBy gives an empty string, so the
        /// order rows come back in is not fixed.
        /// </summary>
        public static string CommandText { get { return "SELECT * FROM SnapSeasons"; } }

        /// <summary>
        /// No column is a primary key or unique, so INSERT OR REPLACE never finds a row to replace,
        /// and running the same insert twice stores two identical rows.
        /// </summary>
        public static string getSqlCreate()
        {
            string myQuery = "";

            // IF NOT EXISTS makes the statement safe to run on every start, but it also means a
            // table made from an older list keeps its old columns; adding a name here does not add
            // it to a table that already exists.
            myQuery += "CREATE TABLE IF NOT EXISTS SnapSeasons (";
            myQuery += "clientID TEXT,";
            myQuery += "farmID TEXT,";
            myQuery += "fieldID TEXT,";
            myQuery += "seasonYear INTEGER,";
            myQuery += "seasonCrop TEXT,";
            myQuery += "seasonYieldGoal TEXT,";
            myQuery += "seasonTillage TEXT,";
            // FLOAT and BOOLEAN are declared types only; SQLite gives them numeric affinity and
            // stores the booleans as the 1 or 0 the insert writes.
            myQuery += "seasonResidue FLOAT,";
            myQuery += "seasonIrrigated BOOLEAN,";
            myQuery += "seasonModelsNotFresh BOOLEAN,";
            myQuery += "seasonLegumeCreditDensity INTEGER,";
            myQuery += "seasonLegumeCreditRegrowth INTEGER,";
            myQuery += "seasonAdditionalNCredit FLOAT,";
            myQuery += "seasonSpecialN FLOAT,";
            myQuery += "seasonSpecialP FLOAT,";
            myQuery += "seasonSpecialK FLOAT,";
            myQuery += "seasonLimePlowDepth FLOAT,";
            myQuery += "seasonLimeRec FLOAT,";
            myQuery += "seasonCropPrice FLOAT,";
            myQuery += "seasonNPrice FLOAT,";
            myQuery += "seasonPriceRatio FLOAT,";
            myQuery += "seasonMRTNRange INTEGER,";
            myQuery += "seasonNRec FLOAT,";
            myQuery += "seasonPRec FLOAT,";
            myQuery += "seasonKRec FLOAT,";
            myQuery += "seasonNRecCrop2 FLOAT,";
            myQuery += "seasonPRecCrop2 FLOAT,";
            myQuery += "seasonKRecCrop2 FLOAT,";
            myQuery += "seasonNCarryover FLOAT,";
            myQuery += "seasonPCarryover FLOAT,";
            myQuery += "seasonKCarryover FLOAT,";
            myQuery += "seasonNTotalNeeds FLOAT,";
            myQuery += "seasonPTotalNeeds FLOAT,";
            myQuery += "seasonKTotalNeeds FLOAT,";
            myQuery += "seasonPriorLegumeCreditN FLOAT,";
            myQuery += "season2PriorManureCreditN FLOAT,";
            myQuery += "season2PriorManureCreditP FLOAT,";
            myQuery += "season2PriorManureCreditK FLOAT,";
            myQuery += "season1PriorManureCreditN FLOAT,";
            myQuery += "season1PriorManureCreditP FLOAT,";
            myQuery += "season1PriorManureCreditK FLOAT,";
            myQuery += "seasonPlanManureCreditN FLOAT,";
            myQuery += "seasonPlanManureCreditP FLOAT,";
            myQuery += "seasonPlanManureCreditK FLOAT,";
            myQuery += "seasonPlanFertCreditN FLOAT,";
            myQuery += "seasonPlanFertCreditP FLOAT,";
            myQuery += "seasonPlanFertCreditK FLOAT,";
            myQuery += "seasonTotalCreditsN FLOAT,";
            myQuery += "seasonTotalCreditsP FLOAT,";
            myQuery += "seasonTotalCreditsK FLOAT,";
            myQuery += "seasonAdjNRec FLOAT,";
            myQuery += "seasonAppProblems TEXT,";
            myQuery += "seasonNExcess FLOAT,";
            myQuery += "seasonNExcessLevel INTEGER,";
            myQuery += "seasonNExcessNotes TEXT,";
            myQuery += "seasonAdjPRec FLOAT,";
            myQuery += "seasonAdjKRec FLOAT,";
            myQuery += "seasonCropRemovalN FLOAT,";
            myQuery += "seasonNBal FLOAT,";
            myQuery += "seasonCropRemovalK FLOAT,";
            myQuery += "seasonKBal FLOAT,";
            myQuery += "seasonCropRemovalP FLOAT,";
            myQuery += "seasonPBal FLOAT,";
            myQuery += "seasonFallAdjSurfaceBrayP1 FLOAT,";
            myQuery += "seasonAdjSurfaceBrayP1 FLOAT,";
            myQuery += "seasonBulkSoilTotalP FLOAT,";
            myQuery += "seasonAdjPlowBrayP1 FLOAT,";
            myQuery += "seasonPITotal FLOAT,";
            myQuery += "seasonPISoilParticulate FLOAT,";
            myQuery += "seasonPISoilSoluble FLOAT,";
            myQuery += "seasonPISoilLeaching FLOAT,";
            myQuery += "seasonPIManureFrozen FLOAT,";
            myQuery += "seasonPIManureNonFrozen FLOAT,";
            myQuery += "seasonPIManureLeaching FLOAT,";
            myQuery += "seasonSoilLoss FLOAT,";
            myQuery += "seasonSpecialNeedsNote TEXT,";
            myQuery += "seasonNotes TEXT,";
            myQuery += "planRotationLength INTEGER,";
            myQuery += "planSoilTestID TEXT,";
            // SQLite has no date type, so this column holds the quoted text the insert and update
            // write in year-month-day then 24-hour time form, which SQLite's date functions can
            // read.
            myQuery += "planSoilTestDate DATETIME,";
            myQuery += "seasonSedDeliveryAve FLOAT,";
            myQuery += "seasonSedDeliveryClay FLOAT,";
            myQuery += "seasonSedDeliverySilt FLOAT,";
            myQuery += "seasonSedDeliverySand FLOAT,";
            myQuery += "seasonSedDeliverySmallAgg FLOAT,";
            myQuery += "seasonSedDeliveryLargeAgg FLOAT,";
            myQuery += "seasonFrostFreeCN FLOAT,";
            myQuery += "seasonFallCN FLOAT,";
            myQuery += "seasonSpringCN FLOAT,";
            myQuery += "seasonSummerCN FLOAT,";
            myQuery += "seasonFallSurfaceCover FLOAT,";
            myQuery += "seasonSpringSurfaceCover FLOAT,";
            myQuery += "seasonSummerSurfaceCover FLOAT,";
            myQuery += "seasonFallCanopyCover FLOAT,";
            myQuery += "seasonSpringCanopyCover FLOAT,";
            myQuery += "seasonSummerCanopyCover FLOAT,";
            // The closing bracket comes after the last column, so a column added at the end must
            // move this bracket and put a comma after the line before it.
            myQuery += "seasonFallNExcess FLOAT)";
            myQuery += ";";

            return myQuery;
        }

        /// <summary>
        /// Gives an empty string, so no ORDER BY is added and callers get rows in whatever order
        /// SQLite returns them.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string myQuery = "";

            return myQuery;
        }

        /// <summary>
        /// Dispatches by the exact runtime type: one SnapSeasons row or a List of them; a subclass,
        /// an array or any other collection matches neither branch and gets an empty string, and a
        /// null obj throws NullReferenceException from GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string myQuery = "";

            // Equals on Type matches only that exact type, not derived types or interfaces, so an
            // IList or IEnumerable of rows does not count as the List case.
            Type objType = obj.GetType();

            if (objType.Equals(typeof(DAL.SnapSeasons)))
            {
                myQuery = getSqlInsert((DAL.SnapSeasons)obj);
            }
            else if (objType.Equals(typeof(List<DAL.SnapSeasons>)))
            {
                // The cast picks the List overload at compile time, which joins one INSERT per
                // row.
                myQuery = getSqlInsert((List<DAL.SnapSeasons>)obj);
            }

            // Stays empty when neither type matched, so a caller sending the wrong type gets no
            // statement and no exception.
            return myQuery;
        }

        /// <summary>
        /// Joins the INSERT of each row in list order into one batch; an empty list gives an empty
        /// string and a null list throws NullReferenceException at Count.
        /// </summary>
        public static string getSqlInsert(List<DAL.SnapSeasons> dbObjs)
        {
            // Only the starting capacity of the StringBuilder: a list of 150 rows starts at 200
            // characters and one of 201 starts at 2048; either way the builder grows as needed and
            // the text comes out the same.
            int capLimit = 200;

            if (dbObjs.Count > capLimit)
            {
                capLimit = 2048;
            }

            StringBuilder sql = new StringBuilder("", capLimit);

            // Each row runs its own Validate inside the call below, so the first row that fails
            // stops the loop and no partial batch is returned.
            foreach (DAL.SnapSeasons dbObj in dbObjs)
            {
                // Every statement ends in a semicolon, so the joined text is a run of statements
                // one after another with nothing between them.
                sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sql.ToString();
        }

        /// <summary>
        /// Passes false for IsDirty; the two-argument overload does not read that flag, so this
        /// gives the same text as any call with true.
        /// </summary>
        public static string getSqlInsert(DAL.SnapSeasons dbObj)
        {
            return getSqlInsert(dbObj, false);
        }

        /// <summary>
        /// Validate runs before any text is built; after it, a null clientID, farmID, fieldID,
        /// seasonCrop, seasonYieldGoal, seasonTillage, seasonAppProblems, seasonNExcessNotes,
        /// seasonSpecialNeedsNote, seasonNotes or planSoilTestID throws NullReferenceException from
        /// Replace.
        /// </summary>
        public static string getSqlInsert(DAL.SnapSeasons dbObj, bool IsDirty)
        {
            string myQuery = "";

            dbObj.Validate();

            // INSERT OR REPLACE acts as a plain INSERT here because the table has no unique key,
            // so saving a season row a second time this way adds a second copy instead of changing
            // the first.
            myQuery += "INSERT OR REPLACE INTO SnapSeasons";
            // Values below are matched to these names by position only; a column added, removed or
            // moved here must be changed in the values list at the same place, or values land in
            // the wrong columns or the counts no longer agree and SQLite rejects the statement.
            myQuery += " (clientID,farmID,fieldID,seasonYear,seasonCrop,seasonYieldGoal,seasonTillage,seasonResidue,seasonIrrigated,seasonModelsNotFresh,seasonLegumeCreditDensity,seasonLegumeCreditRegrowth,seasonAdditionalNCredit,seasonSpecialN,seasonSpecialP,seasonSpecialK,seasonLimePlowDepth,seasonLimeRec,seasonCropPrice,seasonNPrice,seasonPriceRatio,seasonMRTNRange,seasonNRec,seasonPRec,seasonKRec,seasonNRecCrop2,seasonPRecCrop2,seasonKRecCrop2,seasonNCarryover,seasonPCarryover,seasonKCarryover,seasonNTotalNeeds,seasonPTotalNeeds,seasonKTotalNeeds,seasonPriorLegumeCreditN,season2PriorManureCreditN,season2PriorManureCreditP,season2PriorManureCreditK,season1PriorManureCreditN,season1PriorManureCreditP,season1PriorManureCreditK,seasonPlanManureCreditN,seasonPlanManureCreditP,seasonPlanManureCreditK,seasonPlanFertCreditN,seasonPlanFertCreditP,seasonPlanFertCreditK,seasonTotalCreditsN,seasonTotalCreditsP,seasonTotalCreditsK,seasonAdjNRec,seasonAppProblems,seasonNExcess,seasonNExcessLevel,seasonNExcessNotes,seasonAdjPRec,seasonAdjKRec,seasonCropRemovalN,seasonNBal,seasonCropRemovalK,seasonKBal,seasonCropRemovalP,seasonPBal,seasonFallAdjSurfaceBrayP1,seasonAdjSurfaceBrayP1,seasonBulkSoilTotalP,seasonAdjPlowBrayP1,seasonPITotal,seasonPISoilParticulate,seasonPISoilSoluble,seasonPISoilLeaching,seasonPIManureFrozen,seasonPIManureNonFrozen,seasonPIManureLeaching,seasonSoilLoss,seasonSpecialNeedsNote,seasonNotes,planRotationLength,planSoilTestID,planSoilTestDate,seasonSedDeliveryAve,seasonSedDeliveryClay,seasonSedDeliverySilt,seasonSedDeliverySand,seasonSedDeliverySmallAgg,seasonSedDeliveryLargeAgg,seasonFrostFreeCN,seasonFallCN,seasonSpringCN,seasonSummerCN,seasonFallSurfaceCover,seasonSpringSurfaceCover,seasonSummerSurfaceCover,seasonFallCanopyCover,seasonSpringCanopyCover,seasonSummerCanopyCover,seasonFallNExcess)";
            myQuery += " VALUES (";
            // Doubling each single quote keeps an apostrophe in the text from ending the literal;
            // for example a clientID of O'Neil is written as 'O''Neil'.
            myQuery += " " + "'" + dbObj.clientID.Replace("'", "''") + "'";
            myQuery += "," + "'" + dbObj.farmID.Replace("'", "''") + "'";
            myQuery += "," + "'" + dbObj.fieldID.Replace("'", "''") + "'";
            // Integers go in unquoted through ToString, so seasonYear 2015 becomes ,2015 in the
            // values list.
            myQuery += "," + dbObj.seasonYear.ToString();
            myQuery += "," + "'" + dbObj.seasonCrop.Replace("'", "''") + "'";
            myQuery += "," + "'" + dbObj.seasonYieldGoal.Replace("'", "''") + "'";
            myQuery += "," + "'" + dbObj.seasonTillage.Replace("'", "''") + "'";
            // Every FLOAT column goes through SQLiteRealString.ToSQLiteRealString instead of
            // ToString; a new real column should use the same helper so it is written the same way
            // as the rest.
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonResidue);
            // Convert.ToInt32 of a bool gives 1 for true and 0 for false, the form SQLite keeps
            // for the BOOLEAN columns.
            myQuery += "," + Convert.ToInt32(dbObj.seasonIrrigated).ToString();
            myQuery += "," + Convert.ToInt32(dbObj.seasonModelsNotFresh).ToString();
            myQuery += "," + dbObj.seasonLegumeCreditDensity.ToString();
            myQuery += "," + dbObj.seasonLegumeCreditRegrowth.ToString();
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonAdditionalNCredit);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSpecialN);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSpecialP);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSpecialK);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonLimePlowDepth);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonLimeRec);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonCropPrice);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNPrice);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPriceRatio);
            myQuery += "," + dbObj.seasonMRTNRange.ToString();
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNRec);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPRec);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonKRec);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNRecCrop2);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPRecCrop2);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonKRecCrop2);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNCarryover);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPCarryover);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonKCarryover);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNTotalNeeds);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPTotalNeeds);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonKTotalNeeds);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPriorLegumeCreditN);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.season2PriorManureCreditN);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.season2PriorManureCreditP);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.season2PriorManureCreditK);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.season1PriorManureCreditN);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.season1PriorManureCreditP);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.season1PriorManureCreditK);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPlanManureCreditN);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPlanManureCreditP);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPlanManureCreditK);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPlanFertCreditN);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPlanFertCreditP);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPlanFertCreditK);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonTotalCreditsN);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonTotalCreditsP);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonTotalCreditsK);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonAdjNRec);
            // seasonAppProblems is text among the numbers, so it is quoted and escaped like the
            // other strings, not passed through the real helper.
            myQuery += "," + "'" + dbObj.seasonAppProblems.Replace("'", "''") + "'";
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNExcess);
            myQuery += "," + dbObj.seasonNExcessLevel.ToString();
            myQuery += "," + "'" + dbObj.seasonNExcessNotes.Replace("'", "''") + "'";
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonAdjPRec);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonAdjKRec);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonCropRemovalN);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNBal);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonCropRemovalK);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonKBal);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonCropRemovalP);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPBal);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonFallAdjSurfaceBrayP1);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonAdjSurfaceBrayP1);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonBulkSoilTotalP);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonAdjPlowBrayP1);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPITotal);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPISoilParticulate);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPISoilSoluble);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPISoilLeaching);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPIManureFrozen);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPIManureNonFrozen);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPIManureLeaching);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSoilLoss);
            myQuery += "," + "'" + dbObj.seasonSpecialNeedsNote.Replace("'", "''") + "'";
            myQuery += "," + "'" + dbObj.seasonNotes.Replace("'", "''") + "'";
            // planRotationLength and planSoilTestID sit among the season columns and follow the
            // same order as in the create statement and column list.
            myQuery += "," + dbObj.planRotationLength.ToString();
            myQuery += "," + "'" + dbObj.planSoilTestID.Replace("'", "''") + "'";
            // The date goes in as quoted text in the pattern above; DateTime cannot be null, so an
            // unset value is written as the smallest DateTime, not as NULL.
            myQuery += "," + "'" + dbObj.planSoilTestDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSedDeliveryAve);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSedDeliveryClay);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSedDeliverySilt);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSedDeliverySand);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSedDeliverySmallAgg);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSedDeliveryLargeAgg);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonFrostFreeCN);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonFallCN);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSpringCN);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSummerCN);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonFallSurfaceCover);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSpringSurfaceCover);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSummerSurfaceCover);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonFallCanopyCover);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSpringCanopyCover);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSummerCanopyCover);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.seasonFallNExcess);
            // The closing bracket and semicolon end the statement, which lets the List overload
            // join several inserts one after another.
            myQuery += ");";

            return myQuery;
        }

        /// <summary>
        /// Casts straight to SnapSeasons, so any other type throws InvalidCastException; a null obj
        /// passes the cast and then throws NullReferenceException at Validate.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((DAL.SnapSeasons)obj, WhereSql);
        }

        /// <summary>
        /// Sets every column from dbObj on each row the where text matches, including clientID,
        /// farmID, fieldID and seasonYear, so those fields are rewritten too and a broad where text
        /// gives many rows the same values.
        /// </summary>
        public static string getSqlUpdateWhere(DAL.SnapSeasons dbObj, string WhereSql)
        {
            string myQuery = "";

            // Validate runs before the where text is checked, so it is called even when the result
            // will be an empty string.
            dbObj.Validate();

            // A null WhereSql throws NullReferenceException here, after Validate has run.
            WhereSql = WhereSql.Trim();

            // A blank or all-space where text returns an empty string, so this method never makes
            // an UPDATE with no WHERE that would rewrite every row.
            if (WhereSql.Length == 0)
            {
                return myQuery;
            }

            // WHERE is added only when the text does not hold the letters where anywhere, in any
            // case; for example fieldID='F1' becomes WHERE fieldID='F1', while text already
            // starting with where is left as given.
            if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }

            // Adds the space that keeps the clause apart from the last SET value and the semicolon
            // that ends the statement; the where text is placed as given and not escaped.
            WhereSql = " " + WhereSql + ";";

            // SET values are written in the same forms as the insert: escaped quoted text, 1 or 0
            // for booleans, the real helper for FLOAT columns and the fixed date pattern.
            myQuery += "UPDATE SnapSeasons SET ";
            // The leading space before clientID and the comma before each later column keep the
            // list valid; a column added to the table needs a line here with a comma in front, or
            // the update leaves that column unchanged.
            myQuery += " clientID=" + "'" + dbObj.clientID.Replace("'", "''") + "'";
            myQuery += ",farmID=" + "'" + dbObj.farmID.Replace("'", "''") + "'";
            myQuery += ",fieldID=" + "'" + dbObj.fieldID.Replace("'", "''") + "'";
            myQuery += ",seasonYear=" + dbObj.seasonYear.ToString();
            myQuery += ",seasonCrop=" + "'" + dbObj.seasonCrop.Replace("'", "''") + "'";
            myQuery += ",seasonYieldGoal=" + "'" + dbObj.seasonYieldGoal.Replace("'", "''") + "'";
            myQuery += ",seasonTillage=" + "'" + dbObj.seasonTillage.Replace("'", "''") + "'";
            myQuery += ",seasonResidue=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonResidue);
            myQuery += ",seasonIrrigated=" + Convert.ToInt32(dbObj.seasonIrrigated).ToString();
            myQuery += ",seasonModelsNotFresh=" + Convert.ToInt32(dbObj.seasonModelsNotFresh).ToString();
            myQuery += ",seasonLegumeCreditDensity=" + dbObj.seasonLegumeCreditDensity.ToString();
            myQuery += ",seasonLegumeCreditRegrowth=" + dbObj.seasonLegumeCreditRegrowth.ToString();
            myQuery += ",seasonAdditionalNCredit=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonAdditionalNCredit);
            myQuery += ",seasonSpecialN=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSpecialN);
            myQuery += ",seasonSpecialP=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSpecialP);
            myQuery += ",seasonSpecialK=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSpecialK);
            myQuery += ",seasonLimePlowDepth=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonLimePlowDepth);
            myQuery += ",seasonLimeRec=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonLimeRec);
            myQuery += ",seasonCropPrice=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonCropPrice);
            myQuery += ",seasonNPrice=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNPrice);
            myQuery += ",seasonPriceRatio=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPriceRatio);
            myQuery += ",seasonMRTNRange=" + dbObj.seasonMRTNRange.ToString();
            myQuery += ",seasonNRec=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNRec);
            myQuery += ",seasonPRec=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPRec);
            myQuery += ",seasonKRec=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonKRec);
            myQuery += ",seasonNRecCrop2=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNRecCrop2);
            myQuery += ",seasonPRecCrop2=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPRecCrop2);
            myQuery += ",seasonKRecCrop2=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonKRecCrop2);
            myQuery += ",seasonNCarryover=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNCarryover);
            myQuery += ",seasonPCarryover=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPCarryover);
            myQuery += ",seasonKCarryover=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonKCarryover);
            myQuery += ",seasonNTotalNeeds=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNTotalNeeds);
            myQuery += ",seasonPTotalNeeds=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPTotalNeeds);
            myQuery += ",seasonKTotalNeeds=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonKTotalNeeds);
            myQuery += ",seasonPriorLegumeCreditN=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPriorLegumeCreditN);
            myQuery += ",season2PriorManureCreditN=" + SQLiteRealString.ToSQLiteRealString(dbObj.season2PriorManureCreditN);
            myQuery += ",season2PriorManureCreditP=" + SQLiteRealString.ToSQLiteRealString(dbObj.season2PriorManureCreditP);
            myQuery += ",season2PriorManureCreditK=" + SQLiteRealString.ToSQLiteRealString(dbObj.season2PriorManureCreditK);
            myQuery += ",season1PriorManureCreditN=" + SQLiteRealString.ToSQLiteRealString(dbObj.season1PriorManureCreditN);
            myQuery += ",season1PriorManureCreditP=" + SQLiteRealString.ToSQLiteRealString(dbObj.season1PriorManureCreditP);
            myQuery += ",season1PriorManureCreditK=" + SQLiteRealString.ToSQLiteRealString(dbObj.season1PriorManureCreditK);
            myQuery += ",seasonPlanManureCreditN=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPlanManureCreditN);
            myQuery += ",seasonPlanManureCreditP=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPlanManureCreditP);
            myQuery += ",seasonPlanManureCreditK=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPlanManureCreditK);
            myQuery += ",seasonPlanFertCreditN=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPlanFertCreditN);
            myQuery += ",seasonPlanFertCreditP=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPlanFertCreditP);
            myQuery += ",seasonPlanFertCreditK=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPlanFertCreditK);
            myQuery += ",seasonTotalCreditsN=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonTotalCreditsN);
            myQuery += ",seasonTotalCreditsP=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonTotalCreditsP);
            myQuery += ",seasonTotalCreditsK=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonTotalCreditsK);
            myQuery += ",seasonAdjNRec=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonAdjNRec);
            myQuery += ",seasonAppProblems=" + "'" + dbObj.seasonAppProblems.Replace("'", "''") + "'";
            myQuery += ",seasonNExcess=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNExcess);
            myQuery += ",seasonNExcessLevel=" + dbObj.seasonNExcessLevel.ToString();
            myQuery += ",seasonNExcessNotes=" + "'" + dbObj.seasonNExcessNotes.Replace("'", "''") + "'";
            myQuery += ",seasonAdjPRec=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonAdjPRec);
            myQuery += ",seasonAdjKRec=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonAdjKRec);
            myQuery += ",seasonCropRemovalN=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonCropRemovalN);
            myQuery += ",seasonNBal=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonNBal);
            myQuery += ",seasonCropRemovalK=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonCropRemovalK);
            myQuery += ",seasonKBal=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonKBal);
            myQuery += ",seasonCropRemovalP=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonCropRemovalP);
            myQuery += ",seasonPBal=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPBal);
            myQuery += ",seasonFallAdjSurfaceBrayP1=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonFallAdjSurfaceBrayP1);
            myQuery += ",seasonAdjSurfaceBrayP1=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonAdjSurfaceBrayP1);
            myQuery += ",seasonBulkSoilTotalP=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonBulkSoilTotalP);
            myQuery += ",seasonAdjPlowBrayP1=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonAdjPlowBrayP1);
            myQuery += ",seasonPITotal=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPITotal);
            myQuery += ",seasonPISoilParticulate=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPISoilParticulate);
            myQuery += ",seasonPISoilSoluble=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPISoilSoluble);
            myQuery += ",seasonPISoilLeaching=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPISoilLeaching);
            myQuery += ",seasonPIManureFrozen=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPIManureFrozen);
            myQuery += ",seasonPIManureNonFrozen=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPIManureNonFrozen);
            myQuery += ",seasonPIManureLeaching=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonPIManureLeaching);
            myQuery += ",seasonSoilLoss=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSoilLoss);
            myQuery += ",seasonSpecialNeedsNote=" + "'" + dbObj.seasonSpecialNeedsNote.Replace("'", "''") + "'";
            myQuery += ",seasonNotes=" + "'" + dbObj.seasonNotes.Replace("'", "''") + "'";
            myQuery += ",planRotationLength=" + dbObj.planRotationLength.ToString();
            myQuery += ",planSoilTestID=" + "'" + dbObj.planSoilTestID.Replace("'", "''") + "'";
            // Written in the same pattern as the insert, so rows saved by either path can be
            // compared or sorted as text.
            myQuery += ",planSoilTestDate=" + "'" + dbObj.planSoilTestDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            myQuery += ",seasonSedDeliveryAve=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSedDeliveryAve);
            myQuery += ",seasonSedDeliveryClay=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSedDeliveryClay);
            myQuery += ",seasonSedDeliverySilt=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSedDeliverySilt);
            myQuery += ",seasonSedDeliverySand=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSedDeliverySand);
            myQuery += ",seasonSedDeliverySmallAgg=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSedDeliverySmallAgg);
            myQuery += ",seasonSedDeliveryLargeAgg=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSedDeliveryLargeAgg);
            myQuery += ",seasonFrostFreeCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonFrostFreeCN);
            myQuery += ",seasonFallCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonFallCN);
            myQuery += ",seasonSpringCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSpringCN);
            myQuery += ",seasonSummerCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSummerCN);
            myQuery += ",seasonFallSurfaceCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonFallSurfaceCover);
            myQuery += ",seasonSpringSurfaceCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSpringSurfaceCover);
            myQuery += ",seasonSummerSurfaceCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSummerSurfaceCover);
            myQuery += ",seasonFallCanopyCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonFallCanopyCover);
            myQuery += ",seasonSpringCanopyCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSpringCanopyCover);
            myQuery += ",seasonSummerCanopyCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonSummerCanopyCover);
            myQuery += ",seasonFallNExcess=" + SQLiteRealString.ToSQLiteRealString(dbObj.seasonFallNExcess);
            // The where text is the last part of the statement, so nothing may be added after it.
            myQuery += WhereSql;

            return myQuery;
        }

        /// <summary>
        /// Casts to SnapSeasons, so another type throws InvalidCastException; the cast result is
        /// then passed on unused.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((DAL.SnapSeasons)obj);
        }

        /// <summary>
        /// Always an empty string, since no column in the create statement serves as a row ID;
        /// callers get no statement from it.
        /// </summary>
        public static string getSqlUpdateByID(DAL.SnapSeasons dbObj)
        {
            string myQuery = "";

            return myQuery;
        }

        /// <summary>
        /// Has no WHERE, so it removes every row in the table; unlike the other builders it has no
        /// trailing semicolon.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string myQuery = "DELETE FROM SnapSeasons";

            return myQuery;
        }

        /// <summary>
        /// Casts to SnapSeasons, so another type throws InvalidCastException even though the
        /// overload called next gives an empty string.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((DAL.SnapSeasons)obj);
        }

        /// <summary>
        /// Always an empty string, since the table has no ID column to match a single row by; to
        /// remove rows a caller needs its own statement or getSqlDeleteAll.
        /// </summary>
        public static string getSqlDeleteByID(DAL.SnapSeasons dbObj)
        {
            string myQuery = "";

            return myQuery;
        }

        #endregion
    }
}
