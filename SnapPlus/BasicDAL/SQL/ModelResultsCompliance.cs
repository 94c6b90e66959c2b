/*
 * Generates, as plain strings, the SQL text for one table of compliance results: a create
 * statement, a select-all command, inserts, updates and deletes, with each value written inline
 * rather than passed as a parameter. The constructor wires the static builders into a getSql
 * object as delegates, so a caller holding SqlItem can run any statement without knowing this
 * type. Inserts and both update forms call Validate on the row before reading its fields. The two
 * update forms share one private SET builder and add only their WHERE clause. The column list
 * appears in three places (the create, the insert and the SET builder), so a new column needs all
 * three.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// Builds the SQL statements for the ModelResultsCompliance table and exposes them through a getSql item for
    /// the generic DAL; the columns are those the ModelResultsCompliance Mapper reads.
    /// </summary>
    public class ModelResultsCompliance
    {
        /// <summary>
        /// Backing field for SqlItem; the constructor sets it to a getSql whose members point at
        /// the static builders below.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// Each instance builds its own getSql, so a change to one instance's SqlItem does not
        /// reach another. Where a builder has overloads, as getSqlInsert does, the compiler binds
        /// the one whose signature fits the delegate type of the getSql member it is assigned to.
        /// </summary>
        public ModelResultsCompliance()
        {
            getSql oSql = new getSql();
            oSql.CommandText = CommandText;
            oSql.Create = getSqlCreate;
            oSql.OrderBy = getSqlOrderBy;
            oSql.DeleteAll = getSqlDeleteAll;
            // The member named DeleteAllByID receives the single-row delete. It removes at most
            // one row because ID is the primary key.
            oSql.DeleteAllByID = getSqlDeleteByID;
            oSql.Insert = getSqlInsert;
            oSql.UpdateWhere = getSqlUpdateWhere;
            oSql.UpdateByID = getSqlUpdateByID;
            SqlItem = oSql;
        }

        /// <summary>
        /// Replacing this after construction swaps, all at once, every statement the DAL obtains
        /// through it.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Returns every column of every row with no ORDER BY; getSqlOrderBy adds none either.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM ModelResultsCompliance"; }
        }

        /// <summary>
        /// CREATE TABLE IF NOT EXISTS leaves an existing table untouched. A table created before a
        /// column was added here keeps its old shape, and later inserts naming the new column fail
        /// against it with a missing-column error. Types are written as declared names such as Guid
        /// and Boolean, and the only key is ID.
        /// </summary>
        public static string getSqlCreate()
        {
            string sRet = "CREATE TABLE IF NOT EXISTS ModelResultsCompliance (";
            sRet = sRet + "ID Guid,";
            sRet = sRet + "farmID Guid,";
            sRet = sRet + "fieldID Guid,";
            sRet = sRet + "cropYearID Guid,";
            sRet = sRet + "cropYear Integer,";
            sRet = sRet + "ExcessN Real,";
            sRet = sRet + "ExcessLevelN Integer,";
            sRet = sRet + "FallExcessN Real,";
            sRet = sRet + "ExcessNotesN Text,";
            sRet = sRet + "AppProblems Text,";
            sRet = sRet + "ExcessP2O5 Real,";
            sRet = sRet + "ExcessLevelP2O5 Integer,";
            sRet = sRet + "WinterExcessP2O5 Real,";
            sRet = sRet + "ExcessProblemsP2O5 Text,";
            sRet = sRet + "ExcessLevelBalanceTargetP2O5 Integer,";
            sRet = sRet + "ExcessSWQMA Real,";
            sRet = sRet + "ExcessNotesP2O5 Text,";
            sRet = sRet + "ExcessLevelSWQMA Integer,";
            sRet = sRet + "ExcessNotesSWQMA Text,";
            sRet = sRet + "Guidance590Mask Integer,";
            sRet = sRet + "GuidanceCafoMask Integer,";
            sRet = sRet + "Problems590Mask Integer,";
            sRet = sRet + "ProblemsCafoMask Integer,";
            sRet = sRet + "ProblemsWinterMask Integer,";
            sRet = sRet + "Warnings590Mask Integer,";
            sRet = sRet + "WarningsCafoMask Integer,";
            sRet = sRet + "ComplianceMask Integer,";
            sRet = sRet + "CafoProblems Text,";
            sRet = sRet + "RotationalProblems Text,";
            sRet = sRet + "SpecialProblems Text,";
            sRet = sRet + "RotationalSoilLoss Boolean,";
            sRet = sRet + "RotationalPI Boolean,";
            sRet = sRet + "PIAnnual12 Boolean,";
            sRet = sRet + "InvalidSoilLoss Boolean,";
            sRet = sRet + "InvalidPI Boolean,";
            sRet = sRet + "InvalidPBalance Boolean,";
            sRet = sRet + "UnderAppliedN Boolean,";
            sRet = sRet + "UnderAppliedP2O5 Boolean,";
            sRet = sRet + "UnderAppliedK2O Boolean,";
            sRet = sRet + "AppliedSWQMA Boolean,";
            sRet = sRet + "Well50 Boolean,";
            sRet = sRet + "Well200 Boolean,";
            sRet = sRet + "Sinkhole Boolean,";
            sRet = sRet + "FracBedRock Boolean,";
            sRet = sRet + "OtherConduit Boolean,";
            sRet = sRet + "LocalWinterProhibition Boolean,";
            sRet = sRet + "FebMarLiquidManureProhibition Boolean,";
            sRet = sRet + "ExcessSWQMAorTileRate Boolean,";
            sRet = sRet + "WinterLiquidManure7000 Boolean,";
            sRet = sRet + "WinterSlopeOver9or12 Boolean,";
            sRet = sRet + "WinterAppliedSWQMA Boolean,";
            sRet = sRet + "NoRunoffManagementSWQMA Boolean,";
            sRet = sRet + "NRestrictedSoil Text,";
            sRet = sRet + "NRestrictionSoilCode Text,";
            sRet = sRet + "CafoNRestrictedSoil Text,";
            sRet = sRet + "CafoNRestrictionSoilCode Text,";
            sRet = sRet + "IsManureAppliedWithWRestriction Boolean,";
            sRet = sRet + "IsManureAppliedWithRRestriction Boolean,";
            sRet = sRet + "IsSoilTstGT200ppm Boolean,";
            sRet = sRet + "WCSNoManureApplied Boolean,";
            sRet = sRet + "WCSNoManureAppliedRateGT60 Boolean,";
            sRet = sRet + "WCSNoLiquidManureApplied Boolean,";
            sRet = sRet + "WCSNoSolidManureAppliedSlopeGT9 Boolean,";
            sRet = sRet + "WCSNoManureAppliedTillage Boolean,";
            sRet = sRet + "WCSFarmNoSolidManureAppliedTillage Boolean,";
            sRet = sRet + "WCSNoManureAppliedSlopeGT2 Boolean,";
            sRet = sRet + "WCSNoManureAppliedSlopeGT2NoContour Boolean,";
            sRet = sRet + "WCSNoManureAppliedSlopeGT6 Boolean,";
            sRet = sRet + "WCSNoManureAppliedSlopeGT6NoContour Boolean,";
            sRet = sRet + "WCSNoSolidManureDMLT20 Boolean,";
            sRet = sRet + "WCSFieldNoSolidManureAppliedTillage Boolean,";
            sRet = sRet + "WCSNoManureSlopeGT2NoContour Boolean,";
            sRet = sRet + "BalReqTestP2O5 Text,";
            sRet = sRet + "IsSWQMASpreadingStrategySelected Boolean,";
            sRet = sRet + "HasRestrictionProblems Boolean,";
            sRet = sRet + "HasRestrictionAppProblems Integer,";
            sRet = sRet + "RestrictionProblems Text,";
            sRet = sRet + "RestrictionNotes Text,";
            sRet = sRet + "InvalidModel Boolean,";
            sRet = sRet + "ModelUpdateDate Text,";
            sRet = sRet + "IncorpNotPossibleNoTill Boolean,";
            sRet = sRet + "SoilTestSampleDensityTooFew Integer,";
            sRet = sRet + "SoilTestDataTooOld Boolean,";
            sRet = sRet + "GuidanceMessage Text,";
            sRet = sRet + "InputDataProblems Text,";
            sRet = sRet + "CheckWSoilManureApp Boolean,";
            sRet = sRet + "CheckRSoilManureApp Boolean,";
            // The named constraint makes ID the primary key, which is what lets INSERT OR REPLACE
            // overwrite an existing row with the same ID. The tab inside the string is ordinary
            // whitespace to the SQL parser.
            sRet = sRet + "CONSTRAINT pk_ID \tPRIMARY KEY (ID));";
            return sRet;
        }

        /// <summary>
        /// An empty string, so nothing is supplied for ordering.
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
            if (obj is SnapPlus.BasicDAL.ModelResultsCompliance)
            {
                // The cast gives the argument the static type the typed overload needs, so this
                // call binds to that overload rather than to this method again.
                sRet = getSqlInsert((SnapPlus.BasicDAL.ModelResultsCompliance)obj);
            }
            else if (obj is List<SnapPlus.BasicDAL.ModelResultsCompliance>)
            {
                // A StringBuilder collects the script without recopying the growing string once
                // per row.
                StringBuilder sb = new StringBuilder();
                foreach (SnapPlus.BasicDAL.ModelResultsCompliance o in (List<SnapPlus.BasicDAL.ModelResultsCompliance>)obj)
                {
                    sb.Append(getSqlInsert(o));
                }
                sRet = sb.ToString();
            }
            return sRet;
        }

        /// <summary>
        /// Validate runs before any field is read, so whatever it adjusts on the row is what gets
        /// written. With INSERT OR REPLACE, an existing row with the same ID is replaced, so one
        /// statement serves both to add a row and to overwrite it. Every text field is read through
        /// Replace, so a null string throws NullReferenceException here.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.ModelResultsCompliance dbObj)
        {
            dbObj.Validate();
            string sRet = "INSERT OR REPLACE INTO ModelResultsCompliance";
            // These names must stay in the same order and count as the values appended below. The
            // table's own column order does not matter, because this list names each column.
            sRet = sRet + " (ID,farmID,fieldID,cropYearID,cropYear,ExcessN,ExcessLevelN,FallExcessN,ExcessNotesN,AppProblems,ExcessP2O5,ExcessLevelP2O5,WinterExcessP2O5,ExcessProblemsP2O5,ExcessLevelBalanceTargetP2O5,ExcessSWQMA,ExcessNotesP2O5,ExcessLevelSWQMA,ExcessNotesSWQMA,Guidance590Mask,GuidanceCafoMask,Problems590Mask,ProblemsCafoMask,ProblemsWinterMask,Warnings590Mask,WarningsCafoMask,ComplianceMask,CafoProblems,RotationalProblems,SpecialProblems,RotationalSoilLoss,RotationalPI,PIAnnual12,InvalidSoilLoss,InvalidPI,InvalidPBalance,UnderAppliedN,UnderAppliedP2O5,UnderAppliedK2O,AppliedSWQMA,Well50,Well200,Sinkhole,FracBedRock,OtherConduit,LocalWinterProhibition,FebMarLiquidManureProhibition,ExcessSWQMAorTileRate,WinterLiquidManure7000,WinterSlopeOver9or12,WinterAppliedSWQMA,NoRunoffManagementSWQMA,NRestrictedSoil,NRestrictionSoilCode,CafoNRestrictedSoil,CafoNRestrictionSoilCode,IsManureAppliedWithWRestriction,IsManureAppliedWithRRestriction,IsSoilTstGT200ppm,WCSNoManureApplied,WCSNoManureAppliedRateGT60,WCSNoLiquidManureApplied,WCSNoSolidManureAppliedSlopeGT9,WCSNoManureAppliedTillage,WCSFarmNoSolidManureAppliedTillage,WCSNoManureAppliedSlopeGT2,WCSNoManureAppliedSlopeGT2NoContour,WCSNoManureAppliedSlopeGT6,WCSNoManureAppliedSlopeGT6NoContour,WCSNoSolidManureDMLT20,WCSFieldNoSolidManureAppliedTillage,WCSNoManureSlopeGT2NoContour,BalReqTestP2O5,IsSWQMASpreadingStrategySelected,HasRestrictionProblems,HasRestrictionAppProblems,RestrictionProblems,RestrictionNotes,InvalidModel,ModelUpdateDate,IncorpNotPossibleNoTill,SoilTestSampleDensityTooFew,SoilTestDataTooOld,GuidanceMessage,InputDataProblems,CheckWSoilManureApp,CheckRSoilManureApp)";
            sRet = sRet + " VALUES (";
            // Guids are quoted ToString text. The update and delete builders format ID the same
            // way, so their WHERE tests compare against the same text stored here.
            sRet = sRet + "'" + dbObj.ID.ToString() + "'";
            sRet = sRet + "," + "'" + dbObj.farmID.ToString() + "'";
            sRet = sRet + "," + "'" + dbObj.fieldID.ToString() + "'";
            sRet = sRet + "," + "'" + dbObj.cropYearID.ToString() + "'";
            sRet = sRet + "," + dbObj.cropYear.ToString();
            // Real values are formatted by SQLiteRealString rather than ToString. The SET builder
            // uses the same helper for the same columns, so inserted and updated numbers are
            // written alike.
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ExcessN);
            sRet = sRet + "," + dbObj.ExcessLevelN.ToString();
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallExcessN);
            // Each single quote in a text value is doubled so it stays inside the literal; a note
            // reading don't becomes 'don''t' in the statement.
            sRet = sRet + "," + "'" + dbObj.ExcessNotesN.Replace("'", "''") + "'";
            sRet = sRet + "," + "'" + dbObj.AppProblems.Replace("'", "''") + "'";
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ExcessP2O5);
            sRet = sRet + "," + dbObj.ExcessLevelP2O5.ToString();
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.WinterExcessP2O5);
            sRet = sRet + "," + "'" + dbObj.ExcessProblemsP2O5.Replace("'", "''") + "'";
            sRet = sRet + "," + dbObj.ExcessLevelBalanceTargetP2O5.ToString();
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ExcessSWQMA);
            sRet = sRet + "," + "'" + dbObj.ExcessNotesP2O5.Replace("'", "''") + "'";
            sRet = sRet + "," + dbObj.ExcessLevelSWQMA.ToString();
            sRet = sRet + "," + "'" + dbObj.ExcessNotesSWQMA.Replace("'", "''") + "'";
            // The mask columns are stored as plain integers. Any bit layout is decided by the code
            // that sets them on the row.
            sRet = sRet + "," + dbObj.Guidance590Mask.ToString();
            sRet = sRet + "," + dbObj.GuidanceCafoMask.ToString();
            sRet = sRet + "," + dbObj.Problems590Mask.ToString();
            sRet = sRet + "," + dbObj.ProblemsCafoMask.ToString();
            sRet = sRet + "," + dbObj.ProblemsWinterMask.ToString();
            sRet = sRet + "," + dbObj.Warnings590Mask.ToString();
            sRet = sRet + "," + dbObj.WarningsCafoMask.ToString();
            sRet = sRet + "," + dbObj.ComplianceMask.ToString();
            sRet = sRet + "," + "'" + dbObj.CafoProblems.Replace("'", "''") + "'";
            sRet = sRet + "," + "'" + dbObj.RotationalProblems.Replace("'", "''") + "'";
            sRet = sRet + "," + "'" + dbObj.SpecialProblems.Replace("'", "''") + "'";
            // Convert.ToInt32 on a bool gives 1 for true and 0 for false, which is how every
            // Boolean column in this insert is stored.
            sRet = sRet + "," + Convert.ToInt32(dbObj.RotationalSoilLoss).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.RotationalPI).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.PIAnnual12).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.InvalidSoilLoss).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.InvalidPI).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.InvalidPBalance).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.UnderAppliedN).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.UnderAppliedP2O5).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.UnderAppliedK2O).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.AppliedSWQMA).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.Well50).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.Well200).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.Sinkhole).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.FracBedRock).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.OtherConduit).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.LocalWinterProhibition).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.FebMarLiquidManureProhibition).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.ExcessSWQMAorTileRate).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WinterLiquidManure7000).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WinterSlopeOver9or12).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WinterAppliedSWQMA).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.NoRunoffManagementSWQMA).ToString();
            sRet = sRet + "," + "'" + dbObj.NRestrictedSoil.Replace("'", "''") + "'";
            sRet = sRet + "," + "'" + dbObj.NRestrictionSoilCode.Replace("'", "''") + "'";
            sRet = sRet + "," + "'" + dbObj.CafoNRestrictedSoil.Replace("'", "''") + "'";
            sRet = sRet + "," + "'" + dbObj.CafoNRestrictionSoilCode.Replace("'", "''") + "'";
            sRet = sRet + "," + Convert.ToInt32(dbObj.IsManureAppliedWithWRestriction).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.IsManureAppliedWithRRestriction).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.IsSoilTstGT200ppm).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WCSNoManureApplied).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WCSNoManureAppliedRateGT60).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WCSNoLiquidManureApplied).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WCSNoSolidManureAppliedSlopeGT9).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WCSNoManureAppliedTillage).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WCSFarmNoSolidManureAppliedTillage).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WCSNoManureAppliedSlopeGT2).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WCSNoManureAppliedSlopeGT2NoContour).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WCSNoManureAppliedSlopeGT6).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WCSNoManureAppliedSlopeGT6NoContour).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WCSNoSolidManureDMLT20).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WCSFieldNoSolidManureAppliedTillage).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.WCSNoManureSlopeGT2NoContour).ToString();
            sRet = sRet + "," + "'" + dbObj.BalReqTestP2O5.Replace("'", "''") + "'";
            sRet = sRet + "," + Convert.ToInt32(dbObj.IsSWQMASpreadingStrategySelected).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.HasRestrictionProblems).ToString();
            // Despite its name this column is declared Integer, not Boolean, so its value is
            // written with ToString rather than converted from a bool. The same holds for
            // SoilTestSampleDensityTooFew below.
            sRet = sRet + "," + dbObj.HasRestrictionAppProblems.ToString();
            sRet = sRet + "," + "'" + dbObj.RestrictionProblems.Replace("'", "''") + "'";
            sRet = sRet + "," + "'" + dbObj.RestrictionNotes.Replace("'", "''") + "'";
            sRet = sRet + "," + Convert.ToInt32(dbObj.InvalidModel).ToString();
            // The update date is stored as quoted text, in whatever form the row holds it.
            sRet = sRet + "," + "'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
            sRet = sRet + "," + Convert.ToInt32(dbObj.IncorpNotPossibleNoTill).ToString();
            sRet = sRet + "," + dbObj.SoilTestSampleDensityTooFew.ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.SoilTestDataTooOld).ToString();
            sRet = sRet + "," + "'" + dbObj.GuidanceMessage.Replace("'", "''") + "'";
            sRet = sRet + "," + "'" + dbObj.InputDataProblems.Replace("'", "''") + "'";
            sRet = sRet + "," + Convert.ToInt32(dbObj.CheckWSoilManureApp).ToString();
            sRet = sRet + "," + Convert.ToInt32(dbObj.CheckRSoilManureApp).ToString();
            // The trailing semicolon lets the list overload concatenate statements into one
            // script.
            sRet = sRet + ");";
            return sRet;
        }

        /// <summary>
        /// An obj of another type throws InvalidCastException at the cast, and a null WhereSql
        /// throws at Trim. An empty or blank clause falls back to matching the row's own ID. A
        /// clause that already contains where, in any letter case, is used as given; otherwise
        /// WHERE is put in front. So farmID='abc' becomes WHERE farmID='abc', while Where
        /// cropYear=2020 is kept. The test is a substring search, so any clause containing those
        /// letters, even inside a quoted value, counts as already having the keyword.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            SnapPlus.BasicDAL.ModelResultsCompliance dbObj = (SnapPlus.BasicDAL.ModelResultsCompliance)obj;
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "')";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // The SET list comes first and the clause after it. The final semicolon is added here,
            // since getSqlUpdateSet ends without one.
            return getSqlUpdateSet(dbObj) + " " + WhereSql + ";";
        }

        /// <summary>
        /// Gives the same statement as getSqlUpdateWhere with a blank clause: the row is matched by
        /// its own ID.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            SnapPlus.BasicDAL.ModelResultsCompliance dbObj = (SnapPlus.BasicDAL.ModelResultsCompliance)obj;
            return getSqlUpdateSet(dbObj) + " WHERE (ID='" + dbObj.ID.ToString() + "');";
        }

        /// <summary>
        /// ID is left out of the SET list, so an update never changes a row's key; every other
        /// column is rewritten from the row, whether it changed or not. Validate is called here as
        /// well, so both update paths run it before reading fields. The text ends with no WHERE and
        /// no semicolon; both public update builders add them.
        /// </summary>
        private static string getSqlUpdateSet(SnapPlus.BasicDAL.ModelResultsCompliance dbObj)
        {
            dbObj.Validate();
            string sRet = "UPDATE ModelResultsCompliance SET ";
            sRet = sRet + " farmID=" + "'" + dbObj.farmID.ToString() + "'";
            sRet = sRet + ",fieldID=" + "'" + dbObj.fieldID.ToString() + "'";
            sRet = sRet + ",cropYearID=" + "'" + dbObj.cropYearID.ToString() + "'";
            sRet = sRet + ",cropYear=" + dbObj.cropYear.ToString();
            sRet = sRet + ",ExcessN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ExcessN);
            sRet = sRet + ",ExcessLevelN=" + dbObj.ExcessLevelN.ToString();
            sRet = sRet + ",FallExcessN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallExcessN);
            sRet = sRet + ",ExcessNotesN=" + "'" + dbObj.ExcessNotesN.Replace("'", "''") + "'";
            sRet = sRet + ",AppProblems=" + "'" + dbObj.AppProblems.Replace("'", "''") + "'";
            sRet = sRet + ",ExcessP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ExcessP2O5);
            sRet = sRet + ",ExcessLevelP2O5=" + dbObj.ExcessLevelP2O5.ToString();
            sRet = sRet + ",WinterExcessP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.WinterExcessP2O5);
            sRet = sRet + ",ExcessProblemsP2O5=" + "'" + dbObj.ExcessProblemsP2O5.Replace("'", "''") + "'";
            sRet = sRet + ",ExcessLevelBalanceTargetP2O5=" + dbObj.ExcessLevelBalanceTargetP2O5.ToString();
            sRet = sRet + ",ExcessSWQMA=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ExcessSWQMA);
            sRet = sRet + ",ExcessNotesP2O5=" + "'" + dbObj.ExcessNotesP2O5.Replace("'", "''") + "'";
            sRet = sRet + ",ExcessLevelSWQMA=" + dbObj.ExcessLevelSWQMA.ToString();
            sRet = sRet + ",ExcessNotesSWQMA=" + "'" + dbObj.ExcessNotesSWQMA.Replace("'", "''") + "'";
            sRet = sRet + ",Guidance590Mask=" + dbObj.Guidance590Mask.ToString();
            sRet = sRet + ",GuidanceCafoMask=" + dbObj.GuidanceCafoMask.ToString();
            sRet = sRet + ",Problems590Mask=" + dbObj.Problems590Mask.ToString();
            sRet = sRet + ",ProblemsCafoMask=" + dbObj.ProblemsCafoMask.ToString();
            sRet = sRet + ",ProblemsWinterMask=" + dbObj.ProblemsWinterMask.ToString();
            sRet = sRet + ",Warnings590Mask=" + dbObj.Warnings590Mask.ToString();
            sRet = sRet + ",WarningsCafoMask=" + dbObj.WarningsCafoMask.ToString();
            sRet = sRet + ",ComplianceMask=" + dbObj.ComplianceMask.ToString();
            sRet = sRet + ",CafoProblems=" + "'" + dbObj.CafoProblems.Replace("'", "''") + "'";
            sRet = sRet + ",RotationalProblems=" + "'" + dbObj.RotationalProblems.Replace("'", "''") + "'";
            sRet = sRet + ",SpecialProblems=" + "'" + dbObj.SpecialProblems.Replace("'", "''") + "'";
            sRet = sRet + ",RotationalSoilLoss=" + Convert.ToInt32(dbObj.RotationalSoilLoss).ToString();
            sRet = sRet + ",RotationalPI=" + Convert.ToInt32(dbObj.RotationalPI).ToString();
            sRet = sRet + ",PIAnnual12=" + Convert.ToInt32(dbObj.PIAnnual12).ToString();
            sRet = sRet + ",InvalidSoilLoss=" + Convert.ToInt32(dbObj.InvalidSoilLoss).ToString();
            sRet = sRet + ",InvalidPI=" + Convert.ToInt32(dbObj.InvalidPI).ToString();
            sRet = sRet + ",InvalidPBalance=" + Convert.ToInt32(dbObj.InvalidPBalance).ToString();
            sRet = sRet + ",UnderAppliedN=" + Convert.ToInt32(dbObj.UnderAppliedN).ToString();
            sRet = sRet + ",UnderAppliedP2O5=" + Convert.ToInt32(dbObj.UnderAppliedP2O5).ToString();
            sRet = sRet + ",UnderAppliedK2O=" + Convert.ToInt32(dbObj.UnderAppliedK2O).ToString();
            sRet = sRet + ",AppliedSWQMA=" + Convert.ToInt32(dbObj.AppliedSWQMA).ToString();
            sRet = sRet + ",Well50=" + Convert.ToInt32(dbObj.Well50).ToString();
            sRet = sRet + ",Well200=" + Convert.ToInt32(dbObj.Well200).ToString();
            sRet = sRet + ",Sinkhole=" + Convert.ToInt32(dbObj.Sinkhole).ToString();
            sRet = sRet + ",FracBedRock=" + Convert.ToInt32(dbObj.FracBedRock).ToString();
            sRet = sRet + ",OtherConduit=" + Convert.ToInt32(dbObj.OtherConduit).ToString();
            sRet = sRet + ",LocalWinterProhibition=" + Convert.ToInt32(dbObj.LocalWinterProhibition).ToString();
            sRet = sRet + ",FebMarLiquidManureProhibition=" + Convert.ToInt32(dbObj.FebMarLiquidManureProhibition).ToString();
            sRet = sRet + ",ExcessSWQMAorTileRate=" + Convert.ToInt32(dbObj.ExcessSWQMAorTileRate).ToString();
            sRet = sRet + ",WinterLiquidManure7000=" + Convert.ToInt32(dbObj.WinterLiquidManure7000).ToString();
            sRet = sRet + ",WinterSlopeOver9or12=" + Convert.ToInt32(dbObj.WinterSlopeOver9or12).ToString();
            sRet = sRet + ",WinterAppliedSWQMA=" + Convert.ToInt32(dbObj.WinterAppliedSWQMA).ToString();
            sRet = sRet + ",NoRunoffManagementSWQMA=" + Convert.ToInt32(dbObj.NoRunoffManagementSWQMA).ToString();
            sRet = sRet + ",NRestrictedSoil=" + "'" + dbObj.NRestrictedSoil.Replace("'", "''") + "'";
            sRet = sRet + ",NRestrictionSoilCode=" + "'" + dbObj.NRestrictionSoilCode.Replace("'", "''") + "'";
            sRet = sRet + ",CafoNRestrictedSoil=" + "'" + dbObj.CafoNRestrictedSoil.Replace("'", "''") + "'";
            sRet = sRet + ",CafoNRestrictionSoilCode=" + "'" + dbObj.CafoNRestrictionSoilCode.Replace("'", "''") + "'";
            sRet = sRet + ",IsManureAppliedWithWRestriction=" + Convert.ToInt32(dbObj.IsManureAppliedWithWRestriction).ToString();
            sRet = sRet + ",IsManureAppliedWithRRestriction=" + Convert.ToInt32(dbObj.IsManureAppliedWithRRestriction).ToString();
            sRet = sRet + ",IsSoilTstGT200ppm=" + Convert.ToInt32(dbObj.IsSoilTstGT200ppm).ToString();
            sRet = sRet + ",WCSNoManureApplied=" + Convert.ToInt32(dbObj.WCSNoManureApplied).ToString();
            sRet = sRet + ",WCSNoManureAppliedRateGT60=" + Convert.ToInt32(dbObj.WCSNoManureAppliedRateGT60).ToString();
            sRet = sRet + ",WCSNoLiquidManureApplied=" + Convert.ToInt32(dbObj.WCSNoLiquidManureApplied).ToString();
            sRet = sRet + ",WCSNoSolidManureAppliedSlopeGT9=" + Convert.ToInt32(dbObj.WCSNoSolidManureAppliedSlopeGT9).ToString();
            sRet = sRet + ",WCSNoManureAppliedTillage=" + Convert.ToInt32(dbObj.WCSNoManureAppliedTillage).ToString();
            sRet = sRet + ",WCSFarmNoSolidManureAppliedTillage=" + Convert.ToInt32(dbObj.WCSFarmNoSolidManureAppliedTillage).ToString();
            sRet = sRet + ",WCSNoManureAppliedSlopeGT2=" + Convert.ToInt32(dbObj.WCSNoManureAppliedSlopeGT2).ToString();
            sRet = sRet + ",WCSNoManureAppliedSlopeGT2NoContour=" + Convert.ToInt32(dbObj.WCSNoManureAppliedSlopeGT2NoContour).ToString();
            sRet = sRet + ",WCSNoManureAppliedSlopeGT6=" + Convert.ToInt32(dbObj.WCSNoManureAppliedSlopeGT6).ToString();
            sRet = sRet + ",WCSNoManureAppliedSlopeGT6NoContour=" + Convert.ToInt32(dbObj.WCSNoManureAppliedSlopeGT6NoContour).ToString();
            sRet = sRet + ",WCSNoSolidManureDMLT20=" + Convert.ToInt32(dbObj.WCSNoSolidManureDMLT20).ToString();
            sRet = sRet + ",WCSFieldNoSolidManureAppliedTillage=" + Convert.ToInt32(dbObj.WCSFieldNoSolidManureAppliedTillage).ToString();
            sRet = sRet + ",WCSNoManureSlopeGT2NoContour=" + Convert.ToInt32(dbObj.WCSNoManureSlopeGT2NoContour).ToString();
            sRet = sRet + ",BalReqTestP2O5=" + "'" + dbObj.BalReqTestP2O5.Replace("'", "''") + "'";
            sRet = sRet + ",IsSWQMASpreadingStrategySelected=" + Convert.ToInt32(dbObj.IsSWQMASpreadingStrategySelected).ToString();
            sRet = sRet + ",HasRestrictionProblems=" + Convert.ToInt32(dbObj.HasRestrictionProblems).ToString();
            sRet = sRet + ",HasRestrictionAppProblems=" + dbObj.HasRestrictionAppProblems.ToString();
            sRet = sRet + ",RestrictionProblems=" + "'" + dbObj.RestrictionProblems.Replace("'", "''") + "'";
            sRet = sRet + ",RestrictionNotes=" + "'" + dbObj.RestrictionNotes.Replace("'", "''") + "'";
            sRet = sRet + ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString();
            sRet = sRet + ",ModelUpdateDate=" + "'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
            sRet = sRet + ",IncorpNotPossibleNoTill=" + Convert.ToInt32(dbObj.IncorpNotPossibleNoTill).ToString();
            sRet = sRet + ",SoilTestSampleDensityTooFew=" + dbObj.SoilTestSampleDensityTooFew.ToString();
            sRet = sRet + ",SoilTestDataTooOld=" + Convert.ToInt32(dbObj.SoilTestDataTooOld).ToString();
            sRet = sRet + ",GuidanceMessage=" + "'" + dbObj.GuidanceMessage.Replace("'", "''") + "'";
            sRet = sRet + ",InputDataProblems=" + "'" + dbObj.InputDataProblems.Replace("'", "''") + "'";
            sRet = sRet + ",CheckWSoilManureApp=" + Convert.ToInt32(dbObj.CheckWSoilManureApp).ToString();
            sRet = sRet + ",CheckRSoilManureApp=" + Convert.ToInt32(dbObj.CheckRSoilManureApp).ToString();
            return sRet;
        }

        /// <summary>
        /// No WHERE clause, so every row in the table is removed. Unlike the other statements, it
        /// has no trailing semicolon.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM ModelResultsCompliance";
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other type. ID is formatted as in the
        /// insert, so the text comparison matches the stored value.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return "DELETE FROM ModelResultsCompliance WHERE (ID='" + ((SnapPlus.BasicDAL.ModelResultsCompliance)obj).ID.ToString() + "');";
        }
    }
}
