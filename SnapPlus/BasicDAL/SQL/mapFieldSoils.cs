/*
 * Builds SQLite statement text for the mapFieldSoils table: table creation, a plain select,
 * insert-or-replace, two kinds of update and two kinds of delete. The constructor gathers the
 * static builders into one getSql value exposed by SqlItem, so shared data-access code can ask for
 * this table's SQL through that value. Object-typed entry points type-check or cast their argument
 * and hand it to overloads typed on the row class. Those overloads write every column as a
 * literal, doubling single quotes in text. Nothing here runs SQL; callers execute the returned
 * strings.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Text;
using static SnapPlus.Logging.Syslog;
using SnapPlus.SQL;
using System.Linq;

namespace SnapPlus.BasicDAL.SQL {
    public class mapFieldSoils {

        private getSql _sqlItem;

        /// <summary>
        /// Fills a fresh getSql: CommandText receives the current select text as a string, and each
        /// other member is bound to one of the static builders below, so calling through the bundle
        /// later runs those methods.
        /// </summary>
        public mapFieldSoils() {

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
        /// Selects every column of every row; callers that need a filter or an order must add their
        /// own clauses.
        /// </summary>
        public static string CommandText {
            get {
                return "SELECT * FROM mapFieldSoils";
            }
        }

        /// <summary>
        /// Produces one CREATE TABLE IF NOT EXISTS statement, so running it where the table already
        /// exists leaves the table and its rows as they are. The tabs only lay out the generated
        /// text.
        /// </summary>
        public static string getSqlCreate() {
            string sSql = "";
            // table SQL
            sSql = sSql + "CREATE TABLE IF NOT EXISTS mapFieldSoils (";
            sSql = sSql + "ID" + "\t\t\t\t\t" + "Guid,";
            sSql = sSql + "fieldID" + "\t\t\t\t" + "Guid,";
            sSql = sSql + "SnapMapFarmID" + "\t\t" + "Text,";
            sSql = sSql + "SnapMapFieldID" + "\t\t" + "Text,";
            sSql = sSql + "HasChanged     " + "\t\t" + "Boolean " + "\t" + "Not Null Default '1',";
            sSql = sSql + "County" + "\t\t\t\t" + "Text" + "\t\t" + "Not Null Default 'missing',";
            sSql = sSql + "SoilSymbol" + "\t\t\t" + "Text" + "\t\t" + "Not Null Default 'missing',";
            sSql = sSql + "PercentOfField" + "\t\t" + "Real" + "\t\t" + "Default '0',";
            sSql = sSql + "SoilGroup" + "\t\t\t" + "Text" + "\t\t" + "Not Null Default '',";
            sSql = sSql + "YieldPotential" + "\t\t" + "Text" + "\t\t" + "Not Null Default '',";
            sSql = sSql + "K" + "\t\t\t\t\t" + "Real" + "\t\t" + "Default '0',";
            sSql = sSql + "T" + "\t\t\t\t\t" + "Real" + "\t\t" + "Default '0',";
            sSql = sSql + "NRestrictions" + "\t\t" + "Text" + "\t\t" + "Default '',";
            sSql = sSql + "NRestrictionCAFO" + "\t" + "Text" + "\t\t" + "Default '',";
            sSql = sSql + "Notes" + "\t\t\t\t" + "Text" + "\t\t" + "Not Null Default '',";
            sSql = sSql + "GeoFeature" + "\t\t\t" + "Text" + "\t\t" + "Not Null Default '',";
            // ID is the primary key, which INSERT OR REPLACE in the insert builders uses to decide
            // whether a row is replaced.
            sSql = sSql + "CONSTRAINT pk_ID " + "\t\t" + "PRIMARY KEY (ID),";
            // Ties fieldID to mapFields.fieldID; when SQLite foreign-key enforcement is on,
            // deleting a mapFields row deletes its soil rows as well.
            sSql = sSql + "CONSTRAINT fk_mapID" + "\t    " + "FOREIGN KEY (fieldID)" + "\t    " + "REFERENCES mapFields(fieldID)    ON DELETE CASCADE)";
            sSql = sSql + ";";
            return sSql;
        }

        /// <summary>
        /// Returns an empty string, so no ORDER BY clause is supplied for this table.
        /// </summary>
        public static string getSqlOrderBy() {
            string sSql = "";

            return sSql;
        }

        /// <summary>
        /// Dispatches on the exact runtime type, either one mapFieldSoils row or a List of them. A
        /// subclass, an array or any other collection matches neither test and yields an empty
        /// string, and a null argument throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj) {
            string sSql = "";
            System.Type t = obj.GetType();
            if (t.Equals(typeof(SnapPlus.BasicDAL.mapFieldSoils))) {
                sSql = getSqlInsert((SnapPlus.BasicDAL.mapFieldSoils)obj);
            }
            else if ((t.Equals(typeof(System.Collections.Generic.List<SnapPlus.BasicDAL.mapFieldSoils>)))) {
                sSql = getSqlInsert((System.Collections.Generic.List<SnapPlus.BasicDAL.mapFieldSoils>)obj);
            }
            return sSql;
        }

        /// <summary>
        /// Concatenates one statement per row, each ending in its own semicolon, giving a batch; an
        /// empty list gives an empty string. Capacity is only a starting hint, e.g. 250 rows start
        /// at 2048 characters and 150 rows at 200.
        /// </summary>
        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.BasicDAL.mapFieldSoils> dbObjs) {
            int iStrBuilderStart = 200;
            if (dbObjs.Count > 200) {
                iStrBuilderStart = 2048;
            }

            StringBuilder sb = new StringBuilder("", iStrBuilderStart);

            foreach (SnapPlus.BasicDAL.mapFieldSoils dbObj in dbObjs) {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds one INSERT OR REPLACE for a single row; if a row with the same ID exists, SQLite
        /// deletes it and inserts this one, so the call serves both new and existing rows.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.mapFieldSoils dbObj) {
            string sSql = "";

            dbObj.Validate();

            try {


                sSql = "INSERT OR REPLACE INTO mapFieldSoils";
                // Values below must follow this column list one for one; a new column goes at the
                // same position in both.
                sSql = sSql + " (ID,fieldID,SnapMapFarmID,SnapMapFieldID,HasChanged,County,SoilSymbol,PercentOfField,SoilGroup,YieldPotential,K,T,NRestrictions,NRestrictionCAFO,Notes,GeoFeature)";
                sSql = sSql + " VALUES (";
                // Guids are written in their default ToString form, 36 characters with hyphens,
                // inside quotes.
                sSql = sSql + " '" + dbObj.ID.ToString() + "'";
                sSql = sSql + ",'" + dbObj.fieldID.ToString() + "'";
                // Single quotes are doubled so a literal ends only where intended, e.g. it's
                // becomes 'it''s'. Each text property must be non-null, since Replace on null
                // throws NullReferenceException.
                sSql = sSql + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
                // Convert.ToInt32 turns the bool into 1 or 0, written without quotes.
                sSql = sSql + "," + Convert.ToInt32(dbObj.HasChanged);
                sSql = sSql + ",'" + dbObj.County.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                // Real columns are written unquoted through SQLiteRealString.ToSQLiteRealString;
                // PercentOfField, K and T all go this way.
                sSql = sSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
                sSql = sSql + ",'" + dbObj.SoilGroup.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.YieldPotential.Replace("'", "''") + "'";
                sSql = sSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.K);
                sSql = sSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.T);
                sSql = sSql + ",'" + dbObj.NRestrictions.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.NRestrictionCAFO.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
                sSql = sSql + ")";
                sSql = sSql + ";";

            }
            catch {
                // The bare throw rethrows the same exception with its stack trace, so callers see
                // failures as raised.
                throw;
            }
            return sSql;
        }

        /// <summary>
        /// Called by the list overload once per row with that row's IsDirty; it writes the same
        /// columns, order and quoting as the one-argument overload, so a column change belongs in
        /// both.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.mapFieldSoils dbObj, bool IsDirty) {
            string sSql = "";
            dbObj.Validate();

            try {
                sSql = "INSERT OR REPLACE INTO mapFieldSoils";
                sSql = sSql + " (ID,fieldID,SnapMapFarmID,SnapMapFieldID,HasChanged,County,SoilSymbol,PercentOfField,SoilGroup,YieldPotential,K,T,NRestrictions,NRestrictionCAFO,Notes,GeoFeature)";
                sSql = sSql + " VALUES (";
                sSql = sSql + " '" + dbObj.ID.ToString() + "'";
                sSql = sSql + ",'" + dbObj.fieldID.ToString() + "'";
                sSql = sSql + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
                sSql = sSql + "," + Convert.ToInt32(dbObj.HasChanged);
                sSql = sSql + ",'" + dbObj.County.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                sSql = sSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
                sSql = sSql + ",'" + dbObj.SoilGroup.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.YieldPotential.Replace("'", "''") + "'";
                sSql = sSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.K);
                sSql = sSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.T);
                sSql = sSql + ",'" + dbObj.NRestrictions.Replace("'", "''") + "'";
                sSql = sSql + ",'" + dbObj.NRestrictionCAFO.Replace("'", "''") + "'";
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
        /// Casts and forwards; any other type throws InvalidCastException, and null fails once
        /// Validate is called on it.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql) {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.mapFieldSoils)obj, WhereSql);
        }

        /// <summary>
        /// Sets every column except ID, then appends a WHERE clause built from WhereSql, so this
        /// statement never changes ID. WhereSql must not be null, since Trim is called on it.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.mapFieldSoils dbObj, string WhereSql) {
            string sSql = "";
            dbObj.Validate();

            WhereSql = WhereSql.Trim();
            // An empty or all-blank WhereSql falls back to matching this row's own ID, the same
            // target getSqlUpdateByID uses.
            if (WhereSql.Length == 0) {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            // this is not the standard to user the WHERE word in the WhereSql but we are going to 
            // allow it.
            else if (!WhereSql.ToLower().Contains("where")) {
                // The keyword is added only when the text lacks "where" in any letter case, e.g.
                // fieldID='x' becomes WHERE fieldID='x'.
                WhereSql = "WHERE " + WhereSql;
            }

            // The leading space keeps the clause from running into the last SET value; fieldID='x'
            // ends up as " WHERE fieldID='x';".
            WhereSql = " " + WhereSql + ";";

            try {
                // SET values follow the insert builders' rules: text quote-doubled, Guids quoted,
                // bools as 1 or 0, reals through SQLiteRealString.
                sSql = "UPDATE mapFieldSoils" + " SET ";
                sSql = sSql + " fieldID='" + dbObj.fieldID.ToString() + "'";
                sSql = sSql + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                sSql = sSql + ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
                sSql = sSql + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged);
                sSql = sSql + ",County='" + dbObj.County.Replace("'", "''") + "'";
                sSql = sSql + ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                sSql = sSql + ",PercentOfField=" + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
                sSql = sSql + ",SoilGroup='" + dbObj.SoilGroup.Replace("'", "''") + "'";
                sSql = sSql + ",YieldPotential='" + dbObj.YieldPotential.Replace("'", "''") + "'";
                sSql = sSql + ",K=" + SQLiteRealString.ToSQLiteRealString(dbObj.K);
                sSql = sSql + ",T=" + SQLiteRealString.ToSQLiteRealString(dbObj.T);
                sSql = sSql + ",NRestrictions='" + dbObj.NRestrictions.Replace("'", "''") + "'";
                sSql = sSql + ",NRestrictionCAFO='" + dbObj.NRestrictionCAFO.Replace("'", "''") + "'";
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
            return getSqlUpdateByID((SnapPlus.BasicDAL.mapFieldSoils)obj);
        }

        /// <summary>
        /// Updates every non-key column of the row whose ID equals dbObj.ID; if no such row exists,
        /// SQLite changes nothing and raises no error.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.mapFieldSoils dbObj) {
            string sSql = "";
            dbObj.Validate();

            try {
                sSql = "UPDATE mapFieldSoils" + " SET ";
                sSql = sSql + " fieldID='" + dbObj.fieldID.ToString() + "'";
                sSql = sSql + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                sSql = sSql + ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
                sSql = sSql + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged);
                sSql = sSql + ",County='" + dbObj.County.Replace("'", "''") + "'";
                sSql = sSql + ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                sSql = sSql + ",PercentOfField=" + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
                sSql = sSql + ",SoilGroup='" + dbObj.SoilGroup.Replace("'", "''") + "'";
                sSql = sSql + ",YieldPotential='" + dbObj.YieldPotential.Replace("'", "''") + "'";
                sSql = sSql + ",K=" + SQLiteRealString.ToSQLiteRealString(dbObj.K);
                sSql = sSql + ",T=" + SQLiteRealString.ToSQLiteRealString(dbObj.T);
                sSql = sSql + ",NRestrictions='" + dbObj.NRestrictions.Replace("'", "''") + "'";
                sSql = sSql + ",NRestrictionCAFO='" + dbObj.NRestrictionCAFO.Replace("'", "''") + "'";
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
        /// Has no WHERE clause, so running it removes every row in the table.
        /// </summary>
        public static string getSqlDeleteAll() {
            string sSql = "";
            sSql = "DELETE FROM mapFieldSoils";
            return sSql;
        }

        public static string getSqlDeleteByID(object obj) {
            return getSqlDeleteByID((SnapPlus.BasicDAL.mapFieldSoils)obj);
        }

        /// <summary>
        /// Reads only the row's ID and does not call Validate first, unlike the insert and update
        /// builders.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.mapFieldSoils dbObj) {
            string sSql = "";

            try //safety
            {
                sSql = "DELETE FROM mapFieldSoils WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch {
                throw;
            }
            return sSql;
        }

    }

}
