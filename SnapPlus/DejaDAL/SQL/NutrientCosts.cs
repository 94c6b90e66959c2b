/*
 * Builds SQLite statement text for the NutrientCosts table, which has one row per farm and crop
 * year holding real-valued N, P2O5, K2O, S and CornGrain amounts. Static builders return create,
 * select, sort, insert, update and delete strings, and the constructor gathers them into a getSql
 * object reached through SqlItem. IDs and farmID go in quoted, CropYear as a bare integer, and
 * each real through ToSQLiteRealString unquoted. The column lists in getSqlCreate, both insert
 * forms and both update forms have to be edited together when a field is added.
 */
using System;
using System.Text;

namespace SnapPlus.DejaDAL.SQL
{
    public class NutrientCosts
    {
        /// <summary>
        /// Holds the getSql built by the constructor; it changes only when a caller assigns a new
        /// one through SqlItem.
        /// </summary>
        private getSql _sqlItem;
        #region Constructors
        public NutrientCosts()
        {
            // Binding is by method group, and overloaded builders resolve to whichever signature
            // fits each delegate member.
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
        /// Unfiltered select over all columns; ordering comes from getSqlOrderBy.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM NutrientCosts"; }
        }

        #region SQLite Statements

        /// <summary>
        /// CropYear and every real column default to 0 when omitted, though the inserts here always
        /// supply all eight columns. CREATE TABLE IF NOT EXISTS leaves an existing table and its
        /// rows untouched.
        /// </summary>
        public static string getSqlCreate()
        {
            // Create the default table and tables
			return ""
                + "CREATE TABLE IF NOT EXISTS NutrientCosts ("
                + "    ID\t\t\t\tGuid,"
                + "farmID\t\t\tGuid Not Null,"
                + "CropYear\t\tInteger Not Null Default '0',"
                + "N\t\t\t\tReal\tDefault '0',"
                + "P2O5\t\t\tReal\tDefault '0',"
                + "K2O\t\t\t\tReal\tDefault '0',"
                + "S\t\t\t\tReal\tDefault '0',"
                + "CornGrain\t\tReal\tDefault '0',"
                + "CONSTRAINT pk_ID \t\t\tPRIMARY KEY (ID),"
                + "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\t REFERENCES Farms(ID))"

                //End
                + ";";
        }

        /// <summary>
        /// Sorts by CropYear only, so rows of the same year come back in no set order.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return ""
                + "ORDER BY CropYear";
        }

        /// <summary>
        /// Matches the exact type only, either a NutrientCosts row or an UndoRedoList of them;
        /// anything else returns an empty string.
        /// </summary>
        public static String getSqlInsert(object obj)
        {
            var retValue = "";

            var type = obj.GetType();

            //Return string to fill
            //Handle type
            if (type == typeof(SnapPlus.DejaDAL.NutrientCosts))
            {
                retValue = getSqlInsert((SnapPlus.DejaDAL.NutrientCosts)obj);
            }
            else if (type == typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientCosts>))
            {
                retValue = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientCosts>)obj);
            }

            return retValue;
        }

        /// <summary>
        /// Appends one statement per dirty row and nothing for clean rows, so an all-clean list
        /// yields an empty string. The 200/2048 choice sets only a starting capacity; for example,
        /// 201 items switch to 2048.
        /// </summary>
        public static String getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientCosts> dbObjs)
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
        /// Builds an unconditional INSERT OR REPLACE after Validate. Exceptions from Validate or
        /// from formatting reach the caller through the bare rethrow.
        /// </summary>
        public static String getSqlInsert(SnapPlus.DejaDAL.NutrientCosts dbObj)
        {
            var retValue = "";
            dbObj.Validate();
            try
            {
                retValue += "INSERT OR REPLACE INTO NutrientCosts";
                // The column list and the appended values must stay in the same order, and the
                // eight values follow it one for one.
                retValue += " (ID,farmID,CropYear,N,P2O5,K2O,S,CornGrain)";
                retValue += " VALUES (";
                retValue = retValue + " '" + dbObj.ID.ToString() + "'";
                retValue = retValue + ",'" + dbObj.farmID.ToString() + "'";
				// CropYear is written without quotes, so 2019 produces ,2019 in the value list.
				retValue = retValue + "," + dbObj.CropYear.ToString() + "";
                // Reals are appended unquoted, exactly as ToSQLiteRealString renders them.
                retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N) + "";
                retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5) + "";
                retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O) + "";
                retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S) + "";
                retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CornGrain) + "";
                retValue += ");";
            }
            catch
            {
                throw;
            }

            return retValue;
        }

        /// <summary>
        /// Returns an empty string when dbObj.IsDirty is false, which lets the list overload skip
        /// clean rows; the bool argument is not consulted.
        /// </summary>
        public static String getSqlInsert(SnapPlus.DejaDAL.NutrientCosts dbObj, bool IsDirty)
        {
            //Only return string if this object needs inserted, otherwise return empty string.
            var retValue = "";
            dbObj.Validate();
            try
            {
                if (dbObj.IsDirty)
                {
					retValue = "INSERT OR REPLACE INTO NutrientCosts";
					retValue += " (ID,farmID,CropYear,N,P2O5,K2O,S,CornGrain)";
					retValue += " VALUES (";
					retValue = retValue + " '" + dbObj.ID.ToString() + "'";
					retValue = retValue + ",'" + dbObj.farmID.ToString() + "'";
					retValue = retValue + "," + dbObj.CropYear.ToString() + "";
					retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N) + "";
					retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5) + "";
					retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O) + "";
					retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S) + "";
					retValue = retValue + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CornGrain) + "";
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
			return getSqlUpdateWhere((SnapPlus.DejaDAL.NutrientCosts)obj, WhereSql);
        }

        /// <summary>
        /// The caller's clause is trimmed, given a WHERE prefix if the text lacks the word where,
        /// and wrapped as a space, the clause and a semicolon. A blank clause falls back to
        /// matching this row's ID.
        /// </summary>
        public static String getSqlUpdateWhere(SnapPlus.DejaDAL.NutrientCosts dbObj, string WhereSql)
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
                // Every column except ID is overwritten on all rows the clause matches, so a broad
                // clause such as farmID='x' copies this row's values onto each of that farm's
                // years.
                retValue = "UPDATE NutrientCosts SET ";
                retValue = retValue + " farmID='" + dbObj.farmID.ToString() + "'";
				retValue = retValue + ",CropYear=" + dbObj.CropYear.ToString() + "";
                retValue = retValue + ",N=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N) + "";
                retValue = retValue + ",P2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5) + "";
                retValue = retValue + ",K2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O) + "";
                retValue = retValue + ",S=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S) + "";
                retValue = retValue + ",CornGrain=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CornGrain) + "";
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
            return getSqlUpdateByID((SnapPlus.DejaDAL.NutrientCosts)obj);
        }

        /// <summary>
        /// Single-row update keyed on ID; the statement ends with one semicolon.
        /// </summary>
        public static String getSqlUpdateByID(SnapPlus.DejaDAL.NutrientCosts dbObj)
        {
            var retValue = "";
            dbObj.Validate();
            try
            {
                retValue = "UPDATE NutrientCosts SET ";
                retValue = retValue + " farmID='" + dbObj.farmID.ToString() + "'";
				retValue = retValue + ",CropYear=" + dbObj.CropYear.ToString() + "";
                retValue = retValue + ",N=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N) + "";
                retValue = retValue + ",P2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5) + "";
                retValue = retValue + ",K2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O) + "";
                retValue = retValue + ",S=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S) + "";
                retValue = retValue + ",CornGrain=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CornGrain) + "";
                retValue = retValue + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return retValue;
        }

        /// <summary>
        /// Removes all rows for every farm and year.
        /// </summary>
        public static String getSqlDeleteAll()
        {
            return ""
                + "DELETE FROM NutrientCosts";
        }

        public static String getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.NutrientCosts)obj);
        }

        /// <summary>
        /// Reads only ID and does not call Validate, so an object that would fail validation can
        /// still be deleted.
        /// </summary>
        public static String getSqlDeleteByID(SnapPlus.DejaDAL.NutrientCosts dbObj)
        {
            var retValue = "";

            try
            {
                retValue = ""
                    + "DELETE FROM NutrientCosts"
				+ " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return retValue;
        }

        #endregion SQLite Statements
    }
}
