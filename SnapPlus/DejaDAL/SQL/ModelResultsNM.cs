/*
 * Supplies SQL text for the ModelResultsNM table through a getSql object filled at construction: a
 * select of all columns, an ORDER BY on crop year, a CREATE TABLE statement and a DELETE without a
 * filter. The static builders keep no state and return fixed text on every call.
 */
using System;
using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Builds the SQL for the ModelResultsNM table: the query the reader runs, its order and the CREATE
    /// statement for a new farm database. Rows are saved by DataAccess from the table's columns.
    /// </summary>
    public class ModelResultsNM
    {
        public ModelResultsNM()
        {
            // Only four getSql members are set; CommandText is stored as text, and the other three
            // become delegates to the static methods below.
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
            get { return "SELECT * FROM ModelResultsNM"; }
        }

        /// <summary>
        /// One row per field and crop year; the columns are those the ModelResultsNM Mapper reads, with the
        /// defaults of a new ModelResultsNM object. Deleting a field or crop year removes its rows.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql = "";
            sql += "CREATE TABLE IF NOT EXISTS ModelResultsNM (";
            // The key layout matches the compliance table: a Guid ID primary key with no Not Null,
            // and farm, field and crop year Guids that must be present.
            sql += "    ID\t\t\t\tGuid,";
            sql += "farmID\t\t\tGuid Not Null,";
            sql += "fieldID\t\t\tGuid Not Null,";
            sql += "cropYearID\t\t\tGuid Not Null,";
            sql += "cropYear\t\tInteger Not Null\tDefault '0',";
            // Every Real column here defaults to 0, so a row saved without a value reads back as
            // zero rather than NULL.
            sql += "RecN\t\tReal\tDefault '0',";
            sql += "RecP2O5\t\tReal\tDefault '0',";
            sql += "RecK2O\t\tReal\tDefault '0',";
            sql += "RecCrop2N\t\tReal\tDefault '0',";
            sql += "RecCrop2P2O5\t\tReal\tDefault '0',";
            sql += "RecCrop2K2O\t\tReal\tDefault '0',";
            sql += "CarryoverP2O5\t\tReal\tDefault '0',";
            sql += "CarryoverK2O\t\tReal\tDefault '0',";
            sql += "PriorCarryoverP2O5\t\tReal\tDefault '0',";
            sql += "PriorCarryoverK2O\t\tReal\tDefault '0',";
            sql += "CropRemovalP2O5\t\tReal\tDefault '0',";
            sql += "CropRemovalK2O\t\tReal\tDefault '0',";
            sql += "BalP2O5\t\tReal\tDefault '0',";
            sql += "BalK2O\t\tReal\tDefault '0',";
            sql += "Prior1LegumeCreditN\t\tReal\tDefault '0',";
            sql += "Prior2ManureCreditN\t\tReal\tDefault '0',";
            sql += "Prior2ManureCreditP2O5\t\tReal\tDefault '0',";
            sql += "Prior2ManureCreditK2O\t\tReal\tDefault '0',";
            sql += "Prior1ManureCreditN\t\tReal\tDefault '0',";
            sql += "Prior1ManureCreditP2O5\t\tReal\tDefault '0',";
            sql += "Prior1ManureCreditK2O\t\tReal\tDefault '0',";
            sql += "PlanManureCreditN\t\tReal\tDefault '0',";
            sql += "PlanManureCreditP2O5\t\tReal\tDefault '0',";
            sql += "PlanManureCreditK2O\t\tReal\tDefault '0',";
            sql += "PlanFertCreditN\t\tReal\tDefault '0',";
            sql += "PlanFertCreditP2O5\t\tReal\tDefault '0',";
            sql += "PlanFertCreditK2O\t\tReal\tDefault '0',";
            sql += "TotalCreditsN\t\tReal\tDefault '0',";
            sql += "TotalCreditsP2O5\t\tReal\tDefault '0',";
            sql += "TotalCreditsK2O\t\tReal\tDefault '0',";
            sql += "TotalNeedsN\t\tReal\tDefault '0',";
            sql += "TotalNeedsP2O5\t\tReal\tDefault '0',";
            sql += "TotalNeedsK2O\t\tReal\tDefault '0',";
            sql += "NetRecN\t\tReal\tDefault '0',";
            sql += "NetRecP2O5\t\tReal\tDefault '0',";
            sql += "NetRecK2O\t\tReal\tDefault '0',";
            sql += "CropDemandPK\t\tInteger\tDefault '0',";
            sql += "SoilInterpP\t\tInteger\tDefault '0',";
            sql += "SoilInterpK\t\tInteger\tDefault '0',";
            // As in ModelResultsCompliance, InvalidModel defaults to '1' while the other columns
            // start at zero or at a fixed early date.
            sql += "InvalidModel\t\tBoolean\tDefault '1',";
            sql += "ModelUpdateDate\t\tText\tDefault '1980-01-01',";
            sql += "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID),";
            sql += "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),";
            // Field and crop year deletions cascade here only with foreign keys enabled on the
            // connection, while farmID has no delete action and blocks removing a farm that still
            // has rows.
            sql += "CONSTRAINT fk_fieldID\t\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\tON DELETE CASCADE,";
            sql += "CONSTRAINT fk_cropYearID\tFOREIGN KEY (cropYearID) REFERENCES CropYears(ID) ON DELETE CASCADE)";
            sql += ";";

            return sql;
        }

        public static string getSqlOrderBy()
        {
            // Orders on cropYear alone and has no leading space for joining to the query text.
            return "ORDER BY cropYear";
        }

        public static string getSqlDeleteAll()
        {
            // Clears every row of the table, for all farms at once.
            return "DELETE FROM ModelResultsNM";
        }
    }
}
