/*
 * Builds SQLite statement text for the mapSpreadableAcres table, which holds per-field acreage by
 * crop year and season code. The constructor binds the static builders into a getSql value
 * reachable through SqlItem. Object-typed entry points check or cast and forward to overloads
 * typed on the row class; those validate the row and write each column as a literal. No column
 * here is free text, so values are only quoted Guids and unquoted numbers.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Text;
using static SnapPlus.Logging.Syslog;
using SnapPlus.SQL;
using System.Linq;

namespace SnapPlus.BasicDAL.SQL {
    public class mapSpreadableAcres {

        private getSql _sqlItem;

        /// <summary>
        /// Fills a new getSql with the select text and with the static builders below, bound by
        /// method group.
        /// </summary>
        public mapSpreadableAcres() {

            getSql newItem = default(getSql);
            newItem.CommandText = CommandText;

            newItem.Create = getSqlCreate;
            newItem.OrderBy = getSqlOrderBy;
            newItem.DeleteAll = getSqlDeleteAll;
            newItem.DeleteAllByID = getSqlDeleteByID;
            newItem.Insert = getSqlInsert;
            newItem.UpdateWhere = getSqlUpdateWhere;
            newItem.UpdateByID = getSqlUpdateByID;

            SqlItem = newItem;
        }

        public getSql SqlItem {
            get {
                return _sqlItem;
            }
            set {
                _sqlItem = value;
            }
        }

        /// <summary>
        /// Selects every column of every row, unfiltered and unordered.
        /// </summary>
        public static string CommandText {
            get {
                return "SELECT * FROM mapSpreadableAcres";
            }
        }

        /// <summary>
        /// Safe to repeat: CREATE TABLE IF NOT EXISTS does nothing when the table exists.
        /// </summary>
        public static string getSqlCreate() {
            string sSql = "";
            // table SQL
            sSql = sSql + "CREATE TABLE IF NOT EXISTS mapSpreadableAcres (";
            sSql = sSql + "ID" + "\t\t\t\t\t" + "Guid,";
            sSql = sSql + "farmID" + "\t\t\t\t" + "Guid,";
            sSql = sSql + "mapID" + "\t\t\t\t" + "Guid,";
            // IsLocked defaults to false for rows inserted without it; the builders here always
            // write it.
            sSql = sSql + "IsLocked" + "\t\t" + "Boolean     Default '0',";
            sSql = sSql + "cropYear" + "\t\t" + "Integer" + "\t\t" + "Default '0',";
            sSql = sSql + "SeasonCode" + "\t\t" + "Integer" + "\t\t" + "Default '0',";
            sSql = sSql + "Acres" + "\t\t\t" + "Real" + "\t\t" + "Default '0',";
            sSql = sSql + "CONSTRAINT pk_ID " + "\t\t" + "PRIMARY KEY (ID),";
            sSql = sSql + "CONSTRAINT fk_farmID" + "\t" + "FOREIGN KEY (farmID)" + "\t" + "REFERENCES Farms(ID),";
            // mapID references mapFields by its ID column; with foreign-key enforcement on,
            // deleting that mapFields row deletes these rows too.
            sSql = sSql + "CONSTRAINT fk_mapID" + "\t    " + "FOREIGN KEY (mapID)" + "\t    " + "REFERENCES mapFields(ID)    ON DELETE CASCADE)";
            sSql = sSql + ";";
            return sSql;
        }

        /// <summary>
        /// Empty string: no ORDER BY clause is supplied.
        /// </summary>
        public static string getSqlOrderBy() {
            string sSql = "";

            return sSql;
        }

        /// <summary>
        /// Only an exact mapSpreadableAcres or List of them matches; anything else returns an empty
        /// string, and null throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj) {
            string sSql = "";
            System.Type t = obj.GetType();
            if (t.Equals(typeof(SnapPlus.BasicDAL.mapSpreadableAcres))) {
                sSql = getSqlInsert((SnapPlus.BasicDAL.mapSpreadableAcres)obj);
            }
            else if ((t.Equals(typeof(System.Collections.Generic.List<SnapPlus.BasicDAL.mapSpreadableAcres>)))) {
                sSql = getSqlInsert((System.Collections.Generic.List<SnapPlus.BasicDAL.mapSpreadableAcres>)obj);
            }
            return sSql;
        }

        /// <summary>
        /// Joins one semicolon-ended statement per row into a batch, empty for an empty list; more
        /// than 200 rows starts the builder at 2048 characters.
        /// </summary>
        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.BasicDAL.mapSpreadableAcres> dbObjs) {
            int iStrBuilderStart = 200;
            if (dbObjs.Count > 200) {
                iStrBuilderStart = 2048;
            }

            StringBuilder sb = new StringBuilder("", iStrBuilderStart);

            foreach (SnapPlus.BasicDAL.mapSpreadableAcres dbObj in dbObjs) {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// INSERT OR REPLACE replaces any row that has the same ID, so this serves both new and
        /// existing rows.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.mapSpreadableAcres dbObj) {
            string sSql = "";

            dbObj.Validate();

            try {


                sSql = "INSERT OR REPLACE INTO mapSpreadableAcres";
                // Values below follow this column order exactly.
                sSql = sSql + " (ID,farmID,mapID,IsLocked,cropYear,SeasonCode,Acres)";
                sSql = sSql + " VALUES (";
                sSql = sSql + " '" + dbObj.ID.ToString() + "'";
                sSql = sSql + ",'" + dbObj.farmID.ToString() + "'";
                sSql = sSql + ",'" + dbObj.mapID.ToString() + "'";
                // The bool becomes 1 or 0.
                sSql = sSql + "," + Convert.ToInt32(dbObj.IsLocked);
                // Integers go in unquoted through ToString.
                sSql = sSql + "," + dbObj.cropYear.ToString();
                sSql = sSql + "," + dbObj.SeasonCode.ToString();
                // Acres is written unquoted through SQLiteRealString.ToSQLiteRealString.
                sSql = sSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
                sSql = sSql + ")";
                sSql = sSql + ";";

            }
            catch {
                throw;
            }
            return sSql;
        }

        /// <summary>
        /// Called by the list overload with each row's IsDirty; it writes the same statement layout
        /// as the one-argument overload.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.mapSpreadableAcres dbObj, bool IsDirty) {
            string sSql = "";
            dbObj.Validate();

            try {
                sSql = "INSERT OR REPLACE INTO mapSpreadableAcres";
                sSql = sSql + " (ID,farmID,mapID,IsLocked,cropYear,SeasonCode,Acres)";
                sSql = sSql + " VALUES (";
                sSql = sSql + " '" + dbObj.ID.ToString() + "'";
                sSql = sSql + ",'" + dbObj.farmID.ToString() + "'";
                sSql = sSql + ",'" + dbObj.mapID.ToString() + "'";
                sSql = sSql + "," + Convert.ToInt32(dbObj.IsLocked);
                sSql = sSql + "," + dbObj.cropYear.ToString();
                sSql = sSql + "," + dbObj.SeasonCode.ToString();
                sSql = sSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
                sSql = sSql + ")";
                sSql = sSql + ";";

            }
            catch {
                throw;
            }
            return sSql;
        }

        /// <summary>
        /// Casts and forwards; another type throws InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql) {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.mapSpreadableAcres)obj, WhereSql);
        }

        /// <summary>
        /// Updates all columns but ID; WhereSql must not be null, since Trim is called on it.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.mapSpreadableAcres dbObj, string WhereSql) {
            string sSql = "";
            dbObj.Validate();

            WhereSql = WhereSql.Trim();
            // Blank input targets this row's own ID.
            if (WhereSql.Length == 0) {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            // this is not the standard to user the WHERE word in the WhereSql but we are going to 
            // allow it.
            else if (!WhereSql.ToLower().Contains("where")) {
                // Adds the keyword only when "where" is absent in any case, e.g. cropYear=2
                // becomes WHERE cropYear=2.
                WhereSql = "WHERE " + WhereSql;
            }

            // The leading space separates the clause from the Acres value.
            WhereSql = " " + WhereSql + ";";

            try {
                sSql = "UPDATE mapSpreadableAcres" + " SET ";
                sSql = sSql + " farmID='" + dbObj.farmID.ToString() + "'";
                sSql = sSql + ",mapID='" + dbObj.mapID.ToString() + "'";
                sSql = sSql + ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked);
                sSql = sSql + ",cropYear=" + dbObj.cropYear.ToString();
                sSql = sSql + ",SeasonCode=" + dbObj.SeasonCode.ToString();
                sSql = sSql + ",Acres=" + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
                sSql = sSql + WhereSql;

            }
            catch {
                throw;
            }
            return sSql;
        }

        public static string getSqlUpdateByID(object obj) {
            return getSqlUpdateByID((SnapPlus.BasicDAL.mapSpreadableAcres)obj);
        }

        /// <summary>
        /// Rewrites every non-key column of the row with this ID; no match changes nothing.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.mapSpreadableAcres dbObj) {
            string sSql = "";
            dbObj.Validate();

            try {
                sSql = "UPDATE mapSpreadableAcres" + " SET ";
                sSql = sSql + " farmID='" + dbObj.farmID.ToString() + "'";
                sSql = sSql + ",mapID='" + dbObj.mapID.ToString() + "'";
                sSql = sSql + ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked);
                sSql = sSql + ",cropYear=" + dbObj.cropYear.ToString();
                sSql = sSql + ",SeasonCode=" + dbObj.SeasonCode.ToString();
                sSql = sSql + ",Acres=" + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
                sSql = sSql + " WHERE (ID='" + dbObj.ID.ToString() + "');";

            }
            catch {
                throw;
            }
            return sSql;
        }

        /// <summary>
        /// No WHERE clause, so every row is removed.
        /// </summary>
        public static string getSqlDeleteAll() {
            string sSql = "";
            sSql = "DELETE FROM mapSpreadableAcres";
            return sSql;
        }

        public static string getSqlDeleteByID(object obj) {
            return getSqlDeleteByID((SnapPlus.BasicDAL.mapSpreadableAcres)obj);
        }

        /// <summary>
        /// Needs only ID and skips Validate.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.mapSpreadableAcres dbObj) {
            string sSql = "";

            try //safety
            {
                sSql = "DELETE FROM mapSpreadableAcres WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch {
                throw;
            }
            return sSql;
        }

    }

}
