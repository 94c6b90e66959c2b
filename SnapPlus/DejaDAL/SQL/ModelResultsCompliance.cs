/*
 * Supplies SQL text for the ModelResultsCompliance table through a getSql object that the
 * constructor fills: a SELECT of every column, an ORDER BY on crop year, a CREATE TABLE statement
 * and a DELETE with no filter. The builders are static and keep no state, so each call returns the
 * same fixed string, and the instance only carries the getSql item.
 */
using System;
using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Builds the SQL for the ModelResultsCompliance table: the query the reader runs, its order and the CREATE
    /// statement for a new farm database. Rows are saved by DataAccess from the table's columns.
    /// </summary>
    public class ModelResultsCompliance
    {
        public ModelResultsCompliance()
        {
            // The object initializer sets only these four members, and anything else in getSql
            // stays as a new getSql has it. CommandText is copied as a string here, while the
            // three method names become delegates that rebuild their text each time they are
            // invoked.
            SqlItem = new getSql { CommandText = CommandText, Create = getSqlCreate, OrderBy = getSqlOrderBy, DeleteAll = getSqlDeleteAll };
        }

        private getSql _sqlItem;
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText
        {
            get { return "SELECT * FROM ModelResultsCompliance"; }
        }

        /// <summary>
        /// One row per field and crop year; the columns are those the ModelResultsCompliance Mapper reads, with the
        /// defaults of a new ModelResultsCompliance object. Deleting a field or crop year removes its rows.
        /// </summary>
        public static string getSqlCreate()
        {
            // Each fragment ends in a comma or the opening parenthesis, and the tabs inside the
            // literals are only whitespace, so the pieces join into one valid column list without
            // added spaces.
            string sql = "";
            // With IF NOT EXISTS the statement does nothing when the table is already there, so it
            // can be run on an existing database without error, but it never adds a column listed
            // here that an older table lacks.
            sql += "CREATE TABLE IF NOT EXISTS ModelResultsCompliance (";
            // SQLite lets a primary key that is not INTEGER hold NULL unless Not Null is declared;
            // Guid is not a native SQLite type, so this column takes NUMERIC affinity.
            sql += "    ID\t\t\t\tGuid,";
            sql += "farmID\t\t\tGuid Not Null,";
            sql += "fieldID\t\t\tGuid Not Null,";
            sql += "cropYearID\t\t\tGuid Not Null,";
            // Defaults are written as quoted text throughout; Integer and Real columns turn such
            // numeric text into numbers by affinity when a row is stored.
            sql += "cropYear\t\tInteger Not Null\tDefault '0',";
            // Several Real columns default to -9999 rather than 0, so a row inserted without them
            // stores -9999 there, unlike the Integer and Boolean columns, which fall back to 0.
            sql += "ExcessN\t\tReal\tDefault '-9999',";
            sql += "ExcessLevelN\t\tInteger\tDefault '0',";
            sql += "FallExcessN\t\tReal\tDefault '-9999',";
            sql += "ExcessNotesN\t\tText\tDefault '',";
            sql += "AppProblems\t\tText\tDefault '',";
            sql += "ExcessP2O5\t\tReal\tDefault '-9999',";
            sql += "ExcessLevelP2O5\t\tInteger\tDefault '0',";
            sql += "WinterExcessP2O5\t\tReal\tDefault '-9999',";
            sql += "ExcessProblemsP2O5\t\tText\tDefault '',";
            sql += "ExcessLevelBalanceTargetP2O5\t\tInteger\tDefault '0',";
            sql += "ExcessSWQMA\t\tReal\tDefault '-9999',";
            sql += "ExcessNotesP2O5\t\tText\tDefault '',";
            sql += "ExcessLevelSWQMA\t\tInteger\tDefault '0',";
            sql += "ExcessNotesSWQMA\t\tText\tDefault '',";
            sql += "Guidance590Mask\t\tInteger\tDefault '0',";
            sql += "GuidanceCafoMask\t\tInteger\tDefault '0',";
            sql += "Problems590Mask\t\tInteger\tDefault '0',";
            sql += "ProblemsCafoMask\t\tInteger\tDefault '0',";
            sql += "ProblemsWinterMask\t\tInteger\tDefault '0',";
            sql += "Warnings590Mask\t\tInteger\tDefault '0',";
            sql += "WarningsCafoMask\t\tInteger\tDefault '0',";
            sql += "ComplianceMask\t\tInteger\tDefault '0',";
            sql += "CafoProblems\t\tText\tDefault '',";
            sql += "RotationalProblems\t\tText\tDefault '',";
            sql += "SpecialProblems\t\tText\tDefault '',";
            // Boolean is not a SQLite storage class either, so these columns hold integers, and a
            // '0' default is stored as 0.
            sql += "RotationalSoilLoss\t\tBoolean\tDefault '0',";
            sql += "RotationalPI\t\tBoolean\tDefault '0',";
            sql += "PIAnnual12\t\tBoolean\tDefault '0',";
            sql += "InvalidSoilLoss\t\tBoolean\tDefault '0',";
            sql += "InvalidPI\t\tBoolean\tDefault '0',";
            sql += "InvalidPBalance\t\tBoolean\tDefault '0',";
            sql += "UnderAppliedN\t\tBoolean\tDefault '0',";
            sql += "UnderAppliedP2O5\t\tBoolean\tDefault '0',";
            sql += "UnderAppliedK2O\t\tBoolean\tDefault '0',";
            sql += "AppliedSWQMA\t\tBoolean\tDefault '0',";
            sql += "Well50\t\tBoolean\tDefault '0',";
            sql += "Well200\t\tBoolean\tDefault '0',";
            sql += "Sinkhole\t\tBoolean\tDefault '0',";
            sql += "FracBedRock\t\tBoolean\tDefault '0',";
            sql += "OtherConduit\t\tBoolean\tDefault '0',";
            sql += "LocalWinterProhibition\t\tBoolean\tDefault '0',";
            sql += "FebMarLiquidManureProhibition\t\tBoolean\tDefault '0',";
            sql += "ExcessSWQMAorTileRate\t\tBoolean\tDefault '0',";
            sql += "WinterLiquidManure7000\t\tBoolean\tDefault '0',";
            sql += "WinterSlopeOver9or12\t\tBoolean\tDefault '0',";
            sql += "WinterAppliedSWQMA\t\tBoolean\tDefault '0',";
            sql += "NoRunoffManagementSWQMA\t\tBoolean\tDefault '0',";
            sql += "NRestrictedSoil\t\tText\tDefault '',";
            sql += "NRestrictionSoilCode\t\tText\tDefault '',";
            sql += "CafoNRestrictedSoil\t\tText\tDefault '',";
            sql += "CafoNRestrictionSoilCode\t\tText\tDefault '',";
            sql += "IsManureAppliedWithWRestriction\t\tBoolean\tDefault '0',";
            sql += "IsManureAppliedWithRRestriction\t\tBoolean\tDefault '0',";
            sql += "IsSoilTstGT200ppm\t\tBoolean\tDefault '0',";
            sql += "WCSNoManureApplied\t\tBoolean\tDefault '0',";
            sql += "WCSNoManureAppliedRateGT60\t\tBoolean\tDefault '0',";
            sql += "WCSNoLiquidManureApplied\t\tBoolean\tDefault '0',";
            sql += "WCSNoSolidManureAppliedSlopeGT9\t\tBoolean\tDefault '0',";
            sql += "WCSNoManureAppliedTillage\t\tBoolean\tDefault '0',";
            sql += "WCSFarmNoSolidManureAppliedTillage\t\tBoolean\tDefault '0',";
            sql += "WCSNoManureAppliedSlopeGT2\t\tBoolean\tDefault '0',";
            sql += "WCSNoManureAppliedSlopeGT2NoContour\t\tBoolean\tDefault '0',";
            sql += "WCSNoManureAppliedSlopeGT6\t\tBoolean\tDefault '0',";
            sql += "WCSNoManureAppliedSlopeGT6NoContour\t\tBoolean\tDefault '0',";
            sql += "WCSNoSolidManureDMLT20\t\tBoolean\tDefault '0',";
            sql += "WCSFieldNoSolidManureAppliedTillage\t\tBoolean\tDefault '0',";
            sql += "WCSNoManureSlopeGT2NoContour\t\tBoolean\tDefault '0',";
            sql += "BalReqTestP2O5\t\tText\tDefault '',";
            sql += "IsSWQMASpreadingStrategySelected\t\tBoolean\tDefault '0',";
            sql += "HasRestrictionProblems\t\tBoolean\tDefault '0',";
            sql += "HasRestrictionAppProblems\t\tInteger\tDefault '0',";
            sql += "RestrictionProblems\t\tText\tDefault '',";
            sql += "RestrictionNotes\t\tText\tDefault '',";
            // InvalidModel is the only Boolean here whose default is '1', so a row that does not
            // set it starts out flagged.
            sql += "InvalidModel\t\tBoolean\tDefault '1',";
            // A row saved without ModelUpdateDate gets this fixed text date rather than NULL.
            sql += "ModelUpdateDate\t\tText\tDefault '1980-01-01',";
            sql += "IncorpNotPossibleNoTill\t\tBoolean\tDefault '0',";
            sql += "SoilTestSampleDensityTooFew\t\tInteger\tDefault '0',";
            sql += "SoilTestDataTooOld\t\tBoolean\tDefault '0',";
            sql += "GuidanceMessage\t\tText\tDefault '',";
            sql += "InputDataProblems\t\tText\tDefault '',";
            sql += "CheckWSoilManureApp\t\tBoolean\tDefault '0',";
            sql += "CheckRSoilManureApp\t\tBoolean\tDefault '0',";
            sql += "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID),";
            // farmID has no ON DELETE action, so with foreign key enforcement on, deleting a Farms
            // row that still has rows here fails instead of cascading.
            sql += "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),";
            // These two cascades work only while the connection has foreign key enforcement on;
            // with it off, rows here outlive their field or crop year.
            sql += "CONSTRAINT fk_fieldID\t\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\tON DELETE CASCADE,";
            sql += "CONSTRAINT fk_cropYearID\tFOREIGN KEY (cropYearID) REFERENCES CropYears(ID) ON DELETE CASCADE)";
            sql += ";";

            return sql;
        }

        public static string getSqlOrderBy()
        {
            // Only crop year is sorted, so rows sharing a year come back in whatever order SQLite
            // returns them; the clause has no leading space, so the caller supplies one.
            return "ORDER BY cropYear";
        }

        public static string getSqlDeleteAll()
        {
            // No WHERE clause and no closing semicolon; run as given, it clears the table for
            // every farm, field and year.
            return "DELETE FROM ModelResultsCompliance";
        }
    }
}
