/*
 * Generates SQLite statement text for the StateData table, whose rows hold state and area
 * identifiers as text, two integers (Zone and LengthInMeters) and a real Acreage, keyed by ID. The
 * constructor places the static builders into a getSql exposed through SqlItem, and callers get
 * the create, select, insert, update and delete strings from there. Row builders call Validate
 * first, double single quotes in every text field, write integers unquoted, and format Acreage
 * through ToSQLiteRealString. Inserts use INSERT OR REPLACE, so a row with an existing ID
 * overwrites the stored one. No method here runs SQL; each one returns text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SnapPlus.LookupDAL;
namespace SnapPlus.LookupDAL.SQL {
    /// <summary>
    /// The row type is written as SnapPlus.LookupDAL.StateData throughout because, inside this
    /// class, StateData alone names the builder.
    /// </summary>
    public class StateData {
        private getSql _sqlItem;
        public StateData() {
            // Method groups are assigned, so each builder runs only when invoked through SqlItem.
            // Overloads are bound to match each getSql member's signature.
            getSql s = new getSql();
            s.CommandText = CommandText;
            s.Create = getSqlCreate;
            s.OrderBy = getSqlOrderBy;
            s.DeleteAll = getSqlDeleteAll;
            s.DeleteAllByID = getSqlDeleteByID;
            s.Insert = getSqlInsert;
            s.UpdateWhere = getSqlUpdateWhere;
            s.UpdateByID = getSqlUpdateByID;
            this.SqlItem = s;
        }
        /// <summary>
        /// Selects every column without ordering, because the order-by builder returns an empty
        /// string.
        /// </summary>
        public static string CommandText { get { return "SELECT * FROM StateData"; } }
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }
        public static string getSqlCreate() {
            string CreateSql = "";
            try {
                CreateSql = CreateSql + "CREATE TABLE IF NOT EXISTS StateData (";
                CreateSql = CreateSql + "ID Guid,";
                CreateSql = CreateSql + "StateFIPS Text,";
                CreateSql = CreateSql + "StateName Text,";
                CreateSql = CreateSql + "StateAbbrev Text,";
                CreateSql = CreateSql + "Name Text,";
                CreateSql = CreateSql + "Zone Integer,";
                CreateSql = CreateSql + "RainbinStation Text,";
                CreateSql = CreateSql + "Fips Text,";
                // Zone and LengthInMeters are the only Integer columns and Acreage the only Real
                // one. The rest are Text, so FIPS-style codes keep any leading zeros.
                CreateSql = CreateSql + "LengthInMeters Integer,";
                CreateSql = CreateSql + "Acreage Real,";
                // Only ID is unique. StateFIPS, Fips and Name may repeat across rows.
                CreateSql = CreateSql + "CONSTRAINT pk_ID 	PRIMARY KEY (ID))"; CreateSql = CreateSql + ";";
            }
            catch {
                throw;
            }
            return CreateSql;
        }
        /// <summary>
        /// An empty string means no ordering clause.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string OrderBySql = "";
            return OrderBySql;
        }
        /// <summary>
        /// Exact type match only: StateData or an exact List of StateData. Anything else returns an
        /// empty string, and a null obj throws NullReferenceException at GetType.
        /// </summary>
        public static string getSqlInsert(Object obj)
        {
            string vReturn = "";
            Type oType = obj.GetType();
            if (oType.Equals(typeof(SnapPlus.LookupDAL.StateData))) { vReturn = getSqlInsert((SnapPlus.LookupDAL.StateData)obj); }
            else if (oType.Equals(typeof(List<SnapPlus.LookupDAL.StateData>))) { vReturn = getSqlInsert((List<SnapPlus.LookupDAL.StateData>)obj); }
            return vReturn;
        }
        public static string getSqlInsert(List<SnapPlus.LookupDAL.StateData> dbObjs)
        {
            // A list of 200 rows starts at 200 characters and one of 201 rows starts at 2048.
            // These are starting sizes only, given that each StateData statement is long. An empty
            // list returns an empty string.
            int sbLen = 200; if (dbObjs.Count > 200) { sbLen = 2048; }
            System.Text.StringBuilder vReturn = new System.Text.StringBuilder("", sbLen);
            foreach (SnapPlus.LookupDAL.StateData dbObj in dbObjs) {
                // The statements are joined back to back, each already ending in a semicolon.
                vReturn.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return vReturn.ToString();
        }
        public static string getSqlInsert(SnapPlus.LookupDAL.StateData dbObj)
        {
            string InsertSql = "";
            // Validate runs before any field is read, so a failure there returns no SQL.
            dbObj.Validate();
            try {
                InsertSql = "INSERT OR REPLACE INTO StateData";
                InsertSql = InsertSql + " (ID,StateFIPS,StateName,StateAbbrev,Name,Zone,RainbinStation,Fips,LengthInMeters,Acreage)";
                InsertSql = InsertSql + " VALUES (";
                // The ID GUID is written as a quoted hyphenated string.
                InsertSql = InsertSql + " '" + dbObj.ID.ToString() + "'";
                // Each text field has its single quotes doubled, so a name containing an
                // apostrophe stays one literal. A null text field throws NullReferenceException at
                // Replace.
                InsertSql = InsertSql + ",'" + dbObj.StateFIPS.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.StateName.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.StateAbbrev.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.Name.Replace("'", "''") + "'";
                // Zone and LengthInMeters are appended unquoted using the value's default string
                // form, matching their Integer columns.
                InsertSql = InsertSql + "," + dbObj.Zone;
                InsertSql = InsertSql + ",'" + dbObj.RainbinStation.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.Fips.Replace("'", "''") + "'";
                InsertSql = InsertSql + "," + dbObj.LengthInMeters;
                // Acreage is the one value formatted through ToSQLiteRealString.
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acreage);
                InsertSql = InsertSql + ")"; InsertSql = InsertSql + ";";
            }
            catch {
                throw;
            }
            return InsertSql;
        }
        /// <summary>
        /// Produces the same statement as the one-argument overload. The list builder calls this
        /// form for each row.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.StateData dbObj, bool IsDirty)
        {
            string InsertSql = "";
            dbObj.Validate();
            try {
                InsertSql = "INSERT OR REPLACE INTO StateData";
                InsertSql = InsertSql + " (ID,StateFIPS,StateName,StateAbbrev,Name,Zone,RainbinStation,Fips,LengthInMeters,Acreage)";
                InsertSql = InsertSql + " VALUES (";
                InsertSql = InsertSql + " '" + dbObj.ID.ToString() + "'";
                InsertSql = InsertSql + ",'" + dbObj.StateFIPS.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.StateName.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.StateAbbrev.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.Name.Replace("'", "''") + "'";
                InsertSql = InsertSql + "," + dbObj.Zone;
                InsertSql = InsertSql + ",'" + dbObj.RainbinStation.Replace("'", "''") + "'";
                InsertSql = InsertSql + ",'" + dbObj.Fips.Replace("'", "''") + "'";
                InsertSql = InsertSql + "," + dbObj.LengthInMeters;
                InsertSql = InsertSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acreage);
                InsertSql = InsertSql + ")"; InsertSql = InsertSql + ";";
            }
            catch {
                throw;
            }
            return InsertSql;
        }
        public static string getSqlUpdateWhere(Object obj, string WhereSql)
        {
            // The direct cast throws InvalidCastException for a non-StateData argument, unlike the
            // Object insert dispatcher.
            return getSqlUpdateWhere((SnapPlus.LookupDAL.StateData)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.StateData dbObj, string WhereSql)
        {
            string UpdateSql = "";
            dbObj.Validate();
            // An empty clause after trimming matches the row's own ID. Text without the word
            // where, in any case, gets WHERE in front, so "Fips='001'" becomes " WHERE
            // Fips='001';".
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
            else { if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; } }
            WhereSql = " " + WhereSql + ";";
            try {
                UpdateSql = "UPDATE StateData SET ";
                // All nine non-key columns are overwritten, even the ones that did not change.
                UpdateSql = UpdateSql + " StateFIPS='" + dbObj.StateFIPS.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",StateName='" + dbObj.StateName.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",StateAbbrev='" + dbObj.StateAbbrev.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Zone=" + dbObj.Zone;
                UpdateSql = UpdateSql + ",RainbinStation='" + dbObj.RainbinStation.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Fips='" + dbObj.Fips.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",LengthInMeters=" + dbObj.LengthInMeters;
                UpdateSql = UpdateSql + ",Acreage=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acreage);
                UpdateSql = UpdateSql + WhereSql;
            }
            catch {
                throw;
            }
            return UpdateSql;
        }
        public static string getSqlUpdateByID(Object obj)
        {
            // Direct cast, so a wrong type throws InvalidCastException.
            return getSqlUpdateByID((SnapPlus.LookupDAL.StateData)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.StateData dbObj)
        {
            string UpdateSql = "";
            dbObj.Validate();
            try {
                UpdateSql = "UPDATE StateData SET ";
                UpdateSql = UpdateSql + " StateFIPS='" + dbObj.StateFIPS.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",StateName='" + dbObj.StateName.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",StateAbbrev='" + dbObj.StateAbbrev.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Zone=" + dbObj.Zone;
                UpdateSql = UpdateSql + ",RainbinStation='" + dbObj.RainbinStation.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",Fips='" + dbObj.Fips.Replace("'", "''") + "'";
                UpdateSql = UpdateSql + ",LengthInMeters=" + dbObj.LengthInMeters;
                UpdateSql = UpdateSql + ",Acreage=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acreage);
                // The match uses the row's own ID, which the SET list never touches.
                UpdateSql = UpdateSql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch {
                throw;
            }
            return UpdateSql;
        }
        public static string getSqlDeleteAll()
        {
            // Has no WHERE clause, so every StateData row is removed while the table stays.
            string DeleteSql = "DELETE FROM StateData";
            return DeleteSql;
        }
        public static string getSqlDeleteByID(Object obj)
        {
            // The constructor assigns this to DeleteAllByID, and it casts directly, so a wrong
            // type throws.
            return getSqlDeleteByID((SnapPlus.LookupDAL.StateData)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.StateData dbObj)
        {
            string DeleteSql = "";
            try {
                // Removes only rows whose ID equals dbObj.ID. No Validate call is made, and only
                // ID is read.
                DeleteSql = "DELETE FROM StateData WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch {
                throw;
            }
            return DeleteSql;
        }

    }

}
