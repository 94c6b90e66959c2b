/*
 * Builds SQLite statement text for the mapSoilSamplePoints table, one string per operation:
 * create, select, insert-or-replace, update by a caller's condition or by ID, and delete all or by
 * ID. The constructor bundles the static builders into a getSql value reachable through SqlItem.
 * Object-typed entry points check or cast and forward to overloads typed on the row class, which
 * call Validate on the row before writing every column as a literal. Text values have single
 * quotes doubled; Guids are quoted, and the flag goes in as 1 or 0.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Text;
using static SnapPlus.Logging.Syslog;
using SnapPlus.SQL;
using System.Linq;

namespace SnapPlus.BasicDAL.SQL {
    public class mapSoilSamplePoints {

        private getSql _sqlItem;

        /// <summary>
        /// Each instance builds its own bundle: CommandText gets the select string, and the other
        /// members are bound to the static builders below by method group.
        /// </summary>
        public mapSoilSamplePoints() {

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
        /// Returns every column of every sample point, with no filter or order.
        /// </summary>
        public static string CommandText {
            get {
                return "SELECT * FROM mapSoilSamplePoints";
            }
        }

        /// <summary>
        /// CREATE TABLE IF NOT EXISTS leaves an existing table and its rows untouched, so this can
        /// run on every start. Tabs only lay out the text.
        /// </summary>
        public static string getSqlCreate() {
            string sSql = "";
            // table SQL
            sSql = sSql + "CREATE TABLE IF NOT EXISTS mapSoilSamplePoints (";
            sSql = sSql + "ID" + "\t\t\t\t\t" + "Guid,";
            sSql = sSql + "farmID" + "\t\t\t\t" + "Guid,";
            sSql = sSql + "fieldID" + "\t\t\t\t" + "Guid,";
            sSql = sSql + "SnapMapFarmID" + "\t\t" + "Text,";
            sSql = sSql + "SnapMapFieldID" + "\t\t" + "Text,";
            sSql = sSql + "SnapMapFeatureID" + "\t" + "Text,";
            sSql = sSql + "SnapMapUniqueID" + "\t\t" + "Text,";
            sSql = sSql + "HasChanged     " + "\t\t" + "Boolean " + "\t" + "Not Null Default '1',";
            sSql = sSql + "SampleName" + "\t\t\t" + "Text " + "\t" + "Default '',";
            sSql = sSql + "SoilSymbol" + "\t\t\t" + "Text " + "\t" + "Default '',";
            sSql = sSql + "Notes" + "\t\t\t\t" + "Text" + "\t" + "Not Null Default '',";
            sSql = sSql + "GeoFeature" + "\t\t\t" + "Text" + "\t" + "Not Null Default '',";
            sSql = sSql + "CONSTRAINT pk_ID " + "\t\t" + "PRIMARY KEY (ID),";
            // farmID has no ON DELETE action, so with foreign-key enforcement on, SQLite refuses
            // to delete a Farms row that still has sample points here.
            sSql = sSql + "CONSTRAINT fk_farmID" + "\t" + "FOREIGN KEY (farmID)" + "\t" + "REFERENCES Farms(ID),";
            // fieldID cascades instead: deleting the mapFields row with that fieldID removes its
            // sample points when enforcement is on.
            sSql = sSql + "CONSTRAINT fk_mapID" + "\t    " + "FOREIGN KEY (fieldID)" + "\t    " + "REFERENCES mapFields(fieldID)    ON DELETE CASCADE)";
            sSql = sSql + ";";
            return sSql;
        }

        /// <summary>
        /// An empty string means no ORDER BY clause is supplied for this table.
        /// </summary>
        public static string getSqlOrderBy() {
            string sSql = "";

            return sSql;
        }

        /// <summary>
        /// Matches the exact runtime type only; a derived type or a collection other than List
        /// yields an empty string, and null throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj) {
            string sSql = "";
            System.Type t = obj.GetType();
            if (t.Equals(typeof(SnapPlus.BasicDAL.mapSoilSamplePoints))) {
                sSql = getSqlInsert((SnapPlus.BasicDAL.mapSoilSamplePoints)obj);
            }
            else if ((t.Equals(typeof(System.Collections.Generic.List<SnapPlus.BasicDAL.mapSoilSamplePoints>)))) {
                sSql = getSqlInsert((System.Collections.Generic.List<SnapPlus.BasicDAL.mapSoilSamplePoints>)obj);
            }
            return sSql;
        }

        /// <summary>
        /// Appends one statement per row, each ending in a semicolon, so the result runs as a
        /// batch; an empty list returns an empty string. A list of more than 200 rows starts the
        /// builder at 2048 characters instead of 200.
        /// </summary>
        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.BasicDAL.mapSoilSamplePoints> dbObjs) {
            int iStrBuilderStart = 200;
            if (dbObjs.Count > 200) {
                iStrBuilderStart = 2048;
            }

            StringBuilder sb = new StringBuilder("", iStrBuilderStart);

            foreach (SnapPlus.BasicDAL.mapSoilSamplePoints dbObj in dbObjs) {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// INSERT OR REPLACE keys on ID: an existing row with this ID is deleted and replaced, so
        /// the statement both adds and overwrites.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.mapSoilSamplePoints dbObj) {
            string sSql = "";

            dbObj.Validate();

            try {


                sSql = "INSERT OR REPLACE INTO mapSoilSamplePoints";
                // Twelve columns, and the values below must stay in this same order.
                sSql = sSql + " (ID,farmID,fieldID,SnapMapFarmID,SnapMapFieldID,SnapMapFeatureID,SnapMapUniqueID,HasChanged,SampleName,SoilSymbol,Notes,GeoFeature)";
                sSql = sSql + " VALUES (";
                sSql = sSql + " '" + dbObj.ID.ToString() + "'";
                // Both foreign keys are written as quoted Guid text, the same form used for ID.
                sSql = sSql + ",'" + dbObj.farmID.ToString() + "'";
                sSql = sSql + ",'" + dbObj.fieldID.ToString() + "'";
                // Doubling single quotes keeps text inside its literal, e.g. it's becomes 'it''s'.
                // A null text property throws NullReferenceException at Replace.
                sSql = sSql + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.SnapMapUniqueID.Replace("'", "''") + "'";
                // Convert.ToInt32 writes the bool as 1 or 0.
                sSql = sSql + "," + Convert.ToInt32(dbObj.HasChanged);
                sSql = sSql + ",'" + dbObj.SampleName.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
                sSql = sSql + ")";
                sSql = sSql + ";";

            }
            catch {
                // Rethrows the original exception unchanged, stack trace included.
                throw;
            }
            return sSql;
        }

        /// <summary>
        /// Reached from the list overload with each row's IsDirty; its output has the same columns,
        /// order and quoting as the one-argument overload, so edits must be mirrored.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.mapSoilSamplePoints dbObj, bool IsDirty) {
            string sSql = "";
            dbObj.Validate();

            try {
                sSql = "INSERT OR REPLACE INTO mapSoilSamplePoints";
                sSql = sSql + " (ID,farmID,fieldID,SnapMapFarmID,SnapMapFieldID,SnapMapFeatureID,SnapMapUniqueID,HasChanged,SampleName,SoilSymbol,Notes,GeoFeature)";
                sSql = sSql + " VALUES (";
                sSql = sSql + " '" + dbObj.ID.ToString() + "'";
                sSql = sSql + ",'" + dbObj.farmID.ToString() + "'";
                sSql = sSql + ",'" + dbObj.fieldID.ToString() + "'";
                sSql = sSql + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.SnapMapUniqueID.Replace("'", "''") + "'";
                sSql = sSql + "," + Convert.ToInt32(dbObj.HasChanged);
                sSql = sSql + ",'" + dbObj.SampleName.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
                sSql = sSql + ")";
                sSql = sSql + ";";

            }
            catch {
                throw;
            }
            return sSql;
        }

        /// <summary>
        /// Casts and forwards; a non-mapSoilSamplePoints argument throws InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql) {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.mapSoilSamplePoints)obj, WhereSql);
        }

        /// <summary>
        /// ID is left out of SET and only appears in the default condition, so an update never
        /// moves a row to a new key. A null WhereSql throws at Trim.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.mapSoilSamplePoints dbObj, string WhereSql) {
            string sSql = "";
            dbObj.Validate();

            WhereSql = WhereSql.Trim();
            // Blank input falls back to this row's own ID as the target.
            if (WhereSql.Length == 0) {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            // this is not the standard to user the WHERE word in the WhereSql but we are going to 
            // allow it.
            else if (!WhereSql.ToLower().Contains("where")) {
                // Text without "where" in any case gets the keyword, e.g. SampleName='A1' becomes
                // WHERE SampleName='A1'.
                WhereSql = "WHERE " + WhereSql;
            }

            // The added space separates the clause from the last SET value.
            WhereSql = " " + WhereSql + ";";

            try {
                // SET values use the insert quoting rules: quoted Guids, quote-doubled text, 1 or
                // 0 for HasChanged.
                sSql = "UPDATE mapSoilSamplePoints" + " SET ";
                sSql = sSql + " farmID='" + dbObj.farmID.ToString() + "'";
                sSql = sSql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sSql = sSql + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                sSql = sSql + ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
                sSql = sSql + ",SnapMapFeatureID='" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
                sSql = sSql + ",SnapMapUniqueID='" + dbObj.SnapMapUniqueID.Replace("'", "''") + "'";
                sSql = sSql + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged);
                sSql = sSql + ",SampleName='" + dbObj.SampleName.Replace("'", "''") + "'";
                sSql = sSql + ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                sSql = sSql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sSql = sSql + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
                sSql = sSql + WhereSql;

            }
            catch {
                throw;
            }
            return sSql;
        }

        public static string getSqlUpdateByID(object obj) {
            return getSqlUpdateByID((SnapPlus.BasicDAL.mapSoilSamplePoints)obj);
        }

        /// <summary>
        /// Targets only the row whose ID equals dbObj.ID; no matching row means nothing changes and
        /// no error is raised.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.mapSoilSamplePoints dbObj) {
            string sSql = "";
            dbObj.Validate();

            try {
                sSql = "UPDATE mapSoilSamplePoints" + " SET ";
                sSql = sSql + " farmID='" + dbObj.farmID.ToString() + "'";
                sSql = sSql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sSql = sSql + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                sSql = sSql + ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
                sSql = sSql + ",SnapMapFeatureID='" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
                sSql = sSql + ",SnapMapUniqueID='" + dbObj.SnapMapUniqueID.Replace("'", "''") + "'";
                sSql = sSql + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged);
                sSql = sSql + ",SampleName='" + dbObj.SampleName.Replace("'", "''") + "'";
                sSql = sSql + ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                sSql = sSql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sSql = sSql + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
                sSql = sSql + " WHERE (ID='" + dbObj.ID.ToString() + "');";

            }
            catch {
                throw;
            }
            return sSql;
        }

        /// <summary>
        /// With no WHERE clause, running this empties the table.
        /// </summary>
        public static string getSqlDeleteAll() {
            string sSql = "";
            sSql = "DELETE FROM mapSoilSamplePoints";
            return sSql;
        }

        public static string getSqlDeleteByID(object obj) {
            return getSqlDeleteByID((SnapPlus.BasicDAL.mapSoilSamplePoints)obj);
        }

        /// <summary>
        /// Only ID is read and Validate is not called, so deleting depends on nothing but the key.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.mapSoilSamplePoints dbObj) {
            string sSql = "";

            try //safety
            {
                sSql = "DELETE FROM mapSoilSamplePoints WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch {
                throw;
            }
            return sSql;
        }

    }

}
