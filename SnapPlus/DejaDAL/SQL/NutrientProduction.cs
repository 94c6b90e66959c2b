/*
 * Builds SQLite statement text for the NutrientProduction table, whose rows describe an animal
 * group on a farm for a crop year. Each row holds four text labels, a winter-presence flag, a head
 * count, a number of days, solid and liquid collection percentages, and annual tons and gallons.
 * Static builders return the create, select, sort, insert, update and delete strings, and the
 * constructor collects them into the getSql object behind SqlItem. Text fields are quote-doubled,
 * the flag becomes 1 or 0, integers go in bare and reals go through ToSQLiteRealString. The create
 * and insert builders list all fourteen columns in one order, and the update builders list the
 * thirteen non-key columns in that same order.
 */
using System;
using System.Text;

namespace SnapPlus.DejaDAL.SQL
{
    public class NutrientProduction
    {
        /// <summary>
        /// Set in the constructor; every builder the table offers is reached through it.
        /// </summary>
        private getSql _sqlItem;
        #region Constructors
        public NutrientProduction()
        {
            // Each member gets a static builder, and overloaded names resolve by the delegate
            // signature of the member they are assigned to.
            getSql item = new getSql();
            item.CommandText = CommandText;
            item.Create = getSqlCreate;
            item.OrderBy = getSqlOrderBy;
            item.DeleteAll = getSqlDeleteAll;
            item.DeleteAllByID = getSqlDeleteByID;
            item.Insert = getSqlInsert;
            item.UpdateWhere = getSqlUpdateWhere;
            item.UpdateByID = getSqlUpdateByID;
            this.SqlItem = item;
        }
        #endregion

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Returns every column of every row; callers needing the animalGroup sort add
        /// getSqlOrderBy.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM NutrientProduction"; }
        }

        #region SQLite Statements

        /// <summary>
        /// IF NOT EXISTS keeps existing data. Defaults are PresentInWinter 1, AnimalNumber 0,
        /// NumberOfDays 365, and 0 for the percentages and annual amounts. The four text labels
        /// have no NOT NULL constraint, but the builders here call Replace on them, so a null label
        /// throws before any SQL is produced.
        /// </summary>
        public static string getSqlCreate()
        {
            // Create the default table and tables
			return ""
                + "CREATE TABLE IF NOT EXISTS NutrientProduction ("
                + "    ID\t\t\t\tGuid,"
                + "farmID\t\t\tGuid Not Null,"
                + "subFarmName \tText,"
                + "barnName\t\tText,"
                + "animalGroup\t\tText,"
                + "animalType\t\tText,"
                + "CropYear\t\tInteger Not Null Default '0',"
                + "PresentInWinter\t\t\tBoolean\t\tNot Null Default '1',"
                + "AnimalNumber\t\t\tInteger\t \tDefault '0',"
                + "NumberOfDays\t\t\tInteger\t \tDefault '365',"
                + "PctCollectedAsSolid\t\tReal\t\tDefault '0',"
                + "PctCollectedAsLiquid \tReal\t\tDefault '0',"
                + "AnnualTons\t\t\t\tReal\t\tDefault '0',"
                + "AnnualGallons\t\t\tReal\t\tDefault '0',"
                + "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID),"
                + "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))"

                //End
                + ";";
        }

        /// <summary>
        /// Sorts on animalGroup alone, with no secondary key.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return ""
                + "ORDER BY animalGroup";
        }

        /// <summary>
        /// Dispatches on exact runtime type to the row or list overload. A subclass, another type
        /// or a list of another element type returns an empty string, and null throws.
        /// </summary>
        public static String getSqlInsert(object obj)
        {
            var retValue = "";

            var type = obj.GetType();

            //Return string to fill
            //Handle type
            if (type == typeof(SnapPlus.DejaDAL.NutrientProduction))
            {
                retValue = getSqlInsert((SnapPlus.DejaDAL.NutrientProduction)obj);
            }
            else if (type == typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientProduction>))
            {
                retValue = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientProduction>)obj);
            }

            return retValue;
        }

        /// <summary>
        /// Only dirty rows contribute text, and statements are joined with nothing between them
        /// beyond each one's own semicolon. Starting capacity is 200 characters for up to 200 items
        /// and 2048 above that, so 300 items start at 2048.
        /// </summary>
        public static String getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientProduction> dbObjs)
        {
            const int Standard = 200;
            const int Large = 2048;
            //Standard allocation for most queries
            var capacity = Standard;
            //If Array is too large use a larger allocation
            if (dbObjs.Count > Standard)
                capacity = Large;

            var sb = new StringBuilder("", capacity);

            foreach (var dbObj in dbObjs)
            {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Unconditional INSERT OR REPLACE after Validate. A row with the same ID is replaced
        /// whole, so a column dropped from this list would fall back to its table default rather
        /// than keep its old value.
        /// </summary>
        public static String getSqlInsert(SnapPlus.DejaDAL.NutrientProduction dbObj)
        {
            var retValue = "";
            dbObj.Validate();
            try
            {
                retValue += "INSERT OR REPLACE INTO NutrientProduction";
                // Lists fourteen columns, and the values below follow this order one for one; a
                // mismatch shifts values into the wrong columns.
                retValue += " (ID,farmID,subFarmName,barnName,animalGroup,animalType,CropYear,PresentInWinter,AnimalNumber,NumberOfDays,PctCollectedAsSolid,PctCollectedAsLiquid,AnnualTons,AnnualGallons)";
                retValue += " VALUES (";
                retValue = retValue + " '" + dbObj.ID.ToString() + "'";
                retValue = retValue + ",'" + dbObj.farmID.ToString() + "'";
                // Each label has embedded single quotes doubled, so Barn 'A' becomes 'Barn ''A'''.
                retValue = retValue + ",'" + dbObj.subFarmName.Replace("'", "''") + "'";
				retValue = retValue + ",'" + dbObj.barnName.Replace("'", "''") + "'";
				retValue = retValue + ",'" + dbObj.animalGroup.Replace("'", "''") + "'";
				retValue = retValue + ",'" + dbObj.animalType.Replace("'", "''") + "'";
				retValue = retValue + "," + dbObj.CropYear.ToString() + "";
				// Convert.ToInt32 turns the bool into 1 for true and 0 for false, matching the
				// table's Boolean default of 1.
				retValue = retValue + "," + Convert.ToInt32(dbObj.PresentInWinter).ToString() + "";
				// AnimalNumber and NumberOfDays go in unquoted, so 120 head over 365 days appends
				// ,120,365.
				retValue = retValue + "," + dbObj.AnimalNumber.ToString() + "";
				retValue = retValue + "," + dbObj.NumberOfDays.ToString() + "";
                // The four reals are appended unquoted, as ToSQLiteRealString returns them.
                retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsSolid) + "";
                retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsLiquid) + "";
                retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AnnualTons) + "";
                retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AnnualGallons) + "";
                retValue += ");";
            }
            catch
            {
                throw;
            }

            return retValue;
        }

        /// <summary>
        /// Produces the same text as the one-argument overload when dbObj.IsDirty is true and an
        /// empty string otherwise; the IsDirty parameter plays no part. Validate still runs for
        /// clean rows, so if it throws, the list build stops at that row.
        /// </summary>
        public static String getSqlInsert(SnapPlus.DejaDAL.NutrientProduction dbObj, bool IsDirty)
        {
            //Only return string if this object needs inserted, otherwise return empty string.
            var retValue = "";
            dbObj.Validate();
            try
            {
                if (dbObj.IsDirty)
                {
					retValue = "INSERT OR REPLACE INTO NutrientProduction";
					retValue += " (ID,farmID,subFarmName,barnName,animalGroup,animalType,CropYear,PresentInWinter,AnimalNumber,NumberOfDays,PctCollectedAsSolid,PctCollectedAsLiquid,AnnualTons,AnnualGallons)";
					retValue += " VALUES (";
					retValue = retValue + " '" + dbObj.ID.ToString() + "'";
					retValue = retValue + ",'" + dbObj.farmID.ToString() + "'";
					retValue = retValue + ",'" + dbObj.subFarmName.Replace("'", "''") + "'";
					retValue = retValue + ",'" + dbObj.barnName.Replace("'", "''") + "'";
					retValue = retValue + ",'" + dbObj.animalGroup.Replace("'", "''") + "'";
					retValue = retValue + ",'" + dbObj.animalType.Replace("'", "''") + "'";
					retValue = retValue + "," + dbObj.CropYear.ToString() + "";
					retValue = retValue + "," + Convert.ToInt32(dbObj.PresentInWinter).ToString() + "";
					retValue = retValue + "," + dbObj.AnimalNumber.ToString() + "";
					retValue = retValue + "," + dbObj.NumberOfDays.ToString() + "";
					retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsSolid) + "";
					retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsLiquid) + "";
					retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AnnualTons) + "";
					retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AnnualGallons) + "";
					retValue += ");";
				}
            }
            catch
            {
                throw;
            }

            return retValue;
        }

        public static String getSqlUpdateWhere(object obj, string WhereSql)
        {
			return getSqlUpdateWhere((SnapPlus.DejaDAL.NutrientProduction)obj, WhereSql);
        }

        /// <summary>
        /// Blank text becomes this row's ID filter. Non-blank text gets WHERE prepended only when
        /// the lowercase text lacks where, so CropYear=2020 becomes WHERE CropYear=2020; after a
        /// leading space.
        /// </summary>
        public static String getSqlUpdateWhere(SnapPlus.DejaDAL.NutrientProduction dbObj, string WhereSql)
        {
            var retValue = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                //Ensure where is in the front of the string
                if (!WhereSql.ToLower().Contains("where"))
                    WhereSql = "WHERE " + WhereSql;
            }
            //Ensure the string ends in a ';'
            WhereSql = " " + WhereSql + ";";

            try
            {
                // All thirteen non-key columns are set from dbObj on every row the clause matches.
                retValue = "UPDATE NutrientProduction SET ";
                retValue = retValue + " farmID='" + dbObj.farmID.ToString() + "'";
                retValue = retValue + ",subFarmName='" + dbObj.subFarmName.Replace("'", "''") + "'";
				retValue = retValue + ",barnName='" + dbObj.barnName.Replace("'", "''") + "'";
				retValue = retValue + ",animalGroup='" + dbObj.animalGroup.Replace("'", "''") + "'";
				retValue = retValue + ",animalType='" + dbObj.animalType.Replace("'", "''") + "'";
				retValue = retValue + ",CropYear=" + dbObj.CropYear.ToString() + "";
				// Uses the same 1/0 encoding of PresentInWinter as the inserts.
				retValue = retValue + ",PresentInWinter=" + Convert.ToInt32(dbObj.PresentInWinter).ToString() + "";
				retValue = retValue + ",AnimalNumber=" + dbObj.AnimalNumber.ToString() + "";
				retValue = retValue + ",NumberOfDays=" + dbObj.NumberOfDays.ToString() + "";
                retValue = retValue + ",PctCollectedAsSolid=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsSolid) + "";
                retValue = retValue + ",PctCollectedAsLiquid=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsLiquid) + "";
                retValue = retValue + ",AnnualTons=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AnnualTons) + "";
                retValue = retValue + ",AnnualGallons=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AnnualGallons) + "";
                retValue += WhereSql;
            }
            catch
            {
                throw;
            }

            return retValue;
        }

        public static String getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.NutrientProduction)obj);
        }

        /// <summary>
        /// Updates the thirteen non-key columns of the row with this ID; a missing ID changes
        /// nothing and raises no error.
        /// </summary>
        public static String getSqlUpdateByID(SnapPlus.DejaDAL.NutrientProduction dbObj)
        {
            var retValue = "";
            dbObj.Validate();
            try
            {
                retValue = "UPDATE NutrientProduction SET ";
                retValue = retValue + " farmID='" + dbObj.farmID.ToString() + "'";
                retValue = retValue + ",subFarmName='" + dbObj.subFarmName.Replace("'", "''") + "'";
				retValue = retValue + ",barnName='" + dbObj.barnName.Replace("'", "''") + "'";
				retValue = retValue + ",animalGroup='" + dbObj.animalGroup.Replace("'", "''") + "'";
				retValue = retValue + ",animalType='" + dbObj.animalType.Replace("'", "''") + "'";
				retValue = retValue + ",CropYear=" + dbObj.CropYear.ToString() + "";
				retValue = retValue + ",PresentInWinter=" + Convert.ToInt32(dbObj.PresentInWinter).ToString() + "";
				retValue = retValue + ",AnimalNumber=" + dbObj.AnimalNumber.ToString() + "";
				retValue = retValue + ",NumberOfDays=" + dbObj.NumberOfDays.ToString() + "";
                retValue = retValue + ",PctCollectedAsSolid=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsSolid) + "";
                retValue = retValue + ",PctCollectedAsLiquid=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsLiquid) + "";
                retValue = retValue + ",AnnualTons=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AnnualTons) + "";
                retValue = retValue + ",AnnualGallons=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AnnualGallons) + "";
                retValue = retValue + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return retValue;
        }

        /// <summary>
        /// Clears the table for every farm; the statement has no WHERE and no terminating
        /// semicolon.
        /// </summary>
        public static String getSqlDeleteAll()
        {
            return ""
                + "DELETE FROM NutrientProduction";
        }

        public static String getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.NutrientProduction)obj);
        }

        /// <summary>
        /// Keyed on ID alone with no Validate call, so only ID needs to be readable.
        /// </summary>
        public static String getSqlDeleteByID(SnapPlus.DejaDAL.NutrientProduction dbObj)
        {
            var retValue = "";

            try
            {
                retValue = ""
                    + "DELETE FROM NutrientProduction"
				+ " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                // The bare throw passes any exception on with its original stack trace.
                throw;
            }

            return retValue;
        }

        #endregion SQLite Statements
    }
}
