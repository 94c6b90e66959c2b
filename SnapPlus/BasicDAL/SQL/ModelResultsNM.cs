/*
 * Produces the SQL text for a table keyed by ID that also records farm, field and crop-year
 * identifiers along with mostly real-valued figures, a few integer columns, one flag and an update
 * date. The constructor hands the static builders to a getSql as delegates, and SqlItem exposes
 * that object to the generic data layer. Insert and both updates validate the row first. The two
 * updates share a private SET builder and differ only in their WHERE clause. Every value is
 * written inline, and a column added to the create statement must also be added to the insert
 * list, its values and the SET builder.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// Builds the SQL statements for the ModelResultsNM table and exposes them through a getSql item for
    /// the generic DAL; the columns are those the ModelResultsNM Mapper reads.
    /// </summary>
    public class ModelResultsNM
    {
        /// <summary>
        /// Backing field for SqlItem, filled by the constructor.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// A new getSql is made per instance. Each getSql member's delegate type decides which
        /// getSqlInsert overload is bound to it.
        /// </summary>
        public ModelResultsNM()
        {
            getSql oSql = new getSql();
            oSql.CommandText = CommandText;
            oSql.Create = getSqlCreate;
            oSql.OrderBy = getSqlOrderBy;
            oSql.DeleteAll = getSqlDeleteAll;
            // This member gets the single-row delete, which matches by the primary key.
            oSql.DeleteAllByID = getSqlDeleteByID;
            oSql.Insert = getSqlInsert;
            oSql.UpdateWhere = getSqlUpdateWhere;
            oSql.UpdateByID = getSqlUpdateByID;
            SqlItem = oSql;
        }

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
        /// IF NOT EXISTS means an existing table is not altered, so columns added here reach only
        /// newly created tables. ID is the only key; farmID, fieldID and cropYearID carry no
        /// uniqueness rule, so several rows may share them.
        /// </summary>
        public static string getSqlCreate()
        {
            string sRet = "CREATE TABLE IF NOT EXISTS ModelResultsNM (";
            sRet = sRet + "ID Guid,";
            sRet = sRet + "farmID Guid,";
            sRet = sRet + "fieldID Guid,";
            sRet = sRet + "cropYearID Guid,";
            sRet = sRet + "cropYear Integer,";
            sRet = sRet + "RecN Real,";
            sRet = sRet + "RecP2O5 Real,";
            sRet = sRet + "RecK2O Real,";
            sRet = sRet + "RecCrop2N Real,";
            sRet = sRet + "RecCrop2P2O5 Real,";
            sRet = sRet + "RecCrop2K2O Real,";
            sRet = sRet + "CarryoverP2O5 Real,";
            sRet = sRet + "CarryoverK2O Real,";
            sRet = sRet + "PriorCarryoverP2O5 Real,";
            sRet = sRet + "PriorCarryoverK2O Real,";
            sRet = sRet + "CropRemovalP2O5 Real,";
            sRet = sRet + "CropRemovalK2O Real,";
            sRet = sRet + "BalP2O5 Real,";
            sRet = sRet + "BalK2O Real,";
            sRet = sRet + "Prior1LegumeCreditN Real,";
            sRet = sRet + "Prior2ManureCreditN Real,";
            sRet = sRet + "Prior2ManureCreditP2O5 Real,";
            sRet = sRet + "Prior2ManureCreditK2O Real,";
            sRet = sRet + "Prior1ManureCreditN Real,";
            sRet = sRet + "Prior1ManureCreditP2O5 Real,";
            sRet = sRet + "Prior1ManureCreditK2O Real,";
            sRet = sRet + "PlanManureCreditN Real,";
            sRet = sRet + "PlanManureCreditP2O5 Real,";
            sRet = sRet + "PlanManureCreditK2O Real,";
            sRet = sRet + "PlanFertCreditN Real,";
            sRet = sRet + "PlanFertCreditP2O5 Real,";
            sRet = sRet + "PlanFertCreditK2O Real,";
            sRet = sRet + "TotalCreditsN Real,";
            sRet = sRet + "TotalCreditsP2O5 Real,";
            sRet = sRet + "TotalCreditsK2O Real,";
            sRet = sRet + "TotalNeedsN Real,";
            sRet = sRet + "TotalNeedsP2O5 Real,";
            sRet = sRet + "TotalNeedsK2O Real,";
            sRet = sRet + "NetRecN Real,";
            sRet = sRet + "NetRecP2O5 Real,";
            sRet = sRet + "NetRecK2O Real,";
            sRet = sRet + "CropDemandPK Integer,";
            sRet = sRet + "SoilInterpP Integer,";
            sRet = sRet + "SoilInterpK Integer,";
            sRet = sRet + "InvalidModel Boolean,";
            sRet = sRet + "ModelUpdateDate Text,";
            // The pk_ID constraint is what INSERT OR REPLACE keys on when it decides to overwrite
            // a row.
            sRet = sRet + "CONSTRAINT pk_ID \tPRIMARY KEY (ID));";
            return sRet;
        }

        /// <summary>
        /// Empty: no ordering is supplied.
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
            if (obj is SnapPlus.BasicDAL.ModelResultsNM)
            {
                sRet = getSqlInsert((SnapPlus.BasicDAL.ModelResultsNM)obj);
            }
            else if (obj is List<SnapPlus.BasicDAL.ModelResultsNM>)
            {
                StringBuilder sb = new StringBuilder();
                foreach (SnapPlus.BasicDAL.ModelResultsNM o in (List<SnapPlus.BasicDAL.ModelResultsNM>)obj)
                {
                    sb.Append(getSqlInsert(o));
                }
                sRet = sb.ToString();
            }
            return sRet;
        }

        /// <summary>
        /// Validate runs first, so any change it makes to the row is what gets written. INSERT OR
        /// REPLACE replaces any row with the same ID, so saving a result twice leaves one row
        /// holding the later values.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.ModelResultsNM dbObj)
        {
            dbObj.Validate();
            string sRet = "INSERT OR REPLACE INTO ModelResultsNM";
            // This list and the values below must stay in the same order and count: 46 columns.
            sRet = sRet + " (ID,farmID,fieldID,cropYearID,cropYear,RecN,RecP2O5,RecK2O,RecCrop2N,RecCrop2P2O5,RecCrop2K2O,CarryoverP2O5,CarryoverK2O,PriorCarryoverP2O5,PriorCarryoverK2O,CropRemovalP2O5,CropRemovalK2O,BalP2O5,BalK2O,Prior1LegumeCreditN,Prior2ManureCreditN,Prior2ManureCreditP2O5,Prior2ManureCreditK2O,Prior1ManureCreditN,Prior1ManureCreditP2O5,Prior1ManureCreditK2O,PlanManureCreditN,PlanManureCreditP2O5,PlanManureCreditK2O,PlanFertCreditN,PlanFertCreditP2O5,PlanFertCreditK2O,TotalCreditsN,TotalCreditsP2O5,TotalCreditsK2O,TotalNeedsN,TotalNeedsP2O5,TotalNeedsK2O,NetRecN,NetRecP2O5,NetRecK2O,CropDemandPK,SoilInterpP,SoilInterpK,InvalidModel,ModelUpdateDate)";
            sRet = sRet + " VALUES (";
            sRet = sRet + "'" + dbObj.ID.ToString() + "'";
            sRet = sRet + "," + "'" + dbObj.farmID.ToString() + "'";
            sRet = sRet + "," + "'" + dbObj.fieldID.ToString() + "'";
            sRet = sRet + "," + "'" + dbObj.cropYearID.ToString() + "'";
            sRet = sRet + "," + dbObj.cropYear.ToString();
            // Every real value in this table goes through SQLiteRealString, both here and in the
            // SET builder, so inserted and updated numbers are formatted alike.
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecN);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecP2O5);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecK2O);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2N);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2P2O5);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2K2O);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CarryoverP2O5);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CarryoverK2O);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PriorCarryoverP2O5);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PriorCarryoverK2O);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CropRemovalP2O5);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CropRemovalK2O);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalP2O5);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalK2O);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior1LegumeCreditN);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior2ManureCreditN);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior2ManureCreditP2O5);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior2ManureCreditK2O);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior1ManureCreditN);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior1ManureCreditP2O5);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior1ManureCreditK2O);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PlanManureCreditN);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PlanManureCreditP2O5);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PlanManureCreditK2O);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PlanFertCreditN);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PlanFertCreditP2O5);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PlanFertCreditK2O);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalCreditsN);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalCreditsP2O5);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalCreditsK2O);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalNeedsN);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalNeedsP2O5);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalNeedsK2O);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NetRecN);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NetRecP2O5);
            sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NetRecK2O);
            // These three are Integer columns written with ToString and no quotes.
            sRet = sRet + "," + dbObj.CropDemandPK.ToString();
            sRet = sRet + "," + dbObj.SoilInterpP.ToString();
            sRet = sRet + "," + dbObj.SoilInterpK.ToString();
            // The flag is stored as 1 for true and 0 for false.
            sRet = sRet + "," + Convert.ToInt32(dbObj.InvalidModel).ToString();
            // The only text value. Single quotes are doubled so one inside the date text cannot
            // end the literal, and a null date throws NullReferenceException at Replace.
            sRet = sRet + "," + "'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
            // The semicolon lets the list overload join statements into one script.
            sRet = sRet + ");";
            return sRet;
        }

        /// <summary>
        /// Casting obj means another type throws InvalidCastException, and a null WhereSql throws
        /// at Trim. A blank clause becomes WHERE (ID='...') for this row. A clause lacking the word
        /// where, in any letter case, gets WHERE put in front, so cropYear=2021 becomes WHERE
        /// cropYear=2021. Anything else passes through as written, followed by a semicolon.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            SnapPlus.BasicDAL.ModelResultsNM dbObj = (SnapPlus.BasicDAL.ModelResultsNM)obj;
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "')";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            return getSqlUpdateSet(dbObj) + " " + WhereSql + ";";
        }

        /// <summary>
        /// Matches the row by its ID, as getSqlUpdateWhere does for a blank clause.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            SnapPlus.BasicDAL.ModelResultsNM dbObj = (SnapPlus.BasicDAL.ModelResultsNM)obj;
            return getSqlUpdateSet(dbObj) + " WHERE (ID='" + dbObj.ID.ToString() + "');";
        }

        /// <summary>
        /// ID is left out of the SET list, so the key never changes and every other column is
        /// rewritten. Callers append the WHERE clause and the semicolon.
        /// </summary>
        private static string getSqlUpdateSet(SnapPlus.BasicDAL.ModelResultsNM dbObj)
        {
            dbObj.Validate();
            string sRet = "UPDATE ModelResultsNM SET ";
            sRet = sRet + " farmID=" + "'" + dbObj.farmID.ToString() + "'";
            sRet = sRet + ",fieldID=" + "'" + dbObj.fieldID.ToString() + "'";
            sRet = sRet + ",cropYearID=" + "'" + dbObj.cropYearID.ToString() + "'";
            sRet = sRet + ",cropYear=" + dbObj.cropYear.ToString();
            sRet = sRet + ",RecN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecN);
            sRet = sRet + ",RecP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecP2O5);
            sRet = sRet + ",RecK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecK2O);
            sRet = sRet + ",RecCrop2N=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2N);
            sRet = sRet + ",RecCrop2P2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2P2O5);
            sRet = sRet + ",RecCrop2K2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2K2O);
            sRet = sRet + ",CarryoverP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CarryoverP2O5);
            sRet = sRet + ",CarryoverK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CarryoverK2O);
            sRet = sRet + ",PriorCarryoverP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PriorCarryoverP2O5);
            sRet = sRet + ",PriorCarryoverK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PriorCarryoverK2O);
            sRet = sRet + ",CropRemovalP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CropRemovalP2O5);
            sRet = sRet + ",CropRemovalK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CropRemovalK2O);
            sRet = sRet + ",BalP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalP2O5);
            sRet = sRet + ",BalK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BalK2O);
            sRet = sRet + ",Prior1LegumeCreditN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior1LegumeCreditN);
            sRet = sRet + ",Prior2ManureCreditN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior2ManureCreditN);
            sRet = sRet + ",Prior2ManureCreditP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior2ManureCreditP2O5);
            sRet = sRet + ",Prior2ManureCreditK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior2ManureCreditK2O);
            sRet = sRet + ",Prior1ManureCreditN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior1ManureCreditN);
            sRet = sRet + ",Prior1ManureCreditP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior1ManureCreditP2O5);
            sRet = sRet + ",Prior1ManureCreditK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Prior1ManureCreditK2O);
            sRet = sRet + ",PlanManureCreditN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PlanManureCreditN);
            sRet = sRet + ",PlanManureCreditP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PlanManureCreditP2O5);
            sRet = sRet + ",PlanManureCreditK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PlanManureCreditK2O);
            sRet = sRet + ",PlanFertCreditN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PlanFertCreditN);
            sRet = sRet + ",PlanFertCreditP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PlanFertCreditP2O5);
            sRet = sRet + ",PlanFertCreditK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PlanFertCreditK2O);
            sRet = sRet + ",TotalCreditsN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalCreditsN);
            sRet = sRet + ",TotalCreditsP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalCreditsP2O5);
            sRet = sRet + ",TotalCreditsK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalCreditsK2O);
            sRet = sRet + ",TotalNeedsN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalNeedsN);
            sRet = sRet + ",TotalNeedsP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalNeedsP2O5);
            sRet = sRet + ",TotalNeedsK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalNeedsK2O);
            sRet = sRet + ",NetRecN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NetRecN);
            sRet = sRet + ",NetRecP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NetRecP2O5);
            sRet = sRet + ",NetRecK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NetRecK2O);
            sRet = sRet + ",CropDemandPK=" + dbObj.CropDemandPK.ToString();
            sRet = sRet + ",SoilInterpP=" + dbObj.SoilInterpP.ToString();
            sRet = sRet + ",SoilInterpK=" + dbObj.SoilInterpK.ToString();
            sRet = sRet + ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString();
            sRet = sRet + ",ModelUpdateDate=" + "'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
            return sRet;
        }

        /// <summary>
        /// Removes every row; no semicolon is appended.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM ModelResultsNM";
        }

        /// <summary>
        /// Deletes at most one row, since ID is the primary key. The cast throws
        /// InvalidCastException for any other type.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return "DELETE FROM ModelResultsNM WHERE (ID='" + ((SnapPlus.BasicDAL.ModelResultsNM)obj).ID.ToString() + "');";
        }
    }
}
