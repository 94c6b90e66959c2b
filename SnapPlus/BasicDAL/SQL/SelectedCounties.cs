#region Using Directives

#region System
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
#endregion

#region SnapPlus

#region SnapPlus.BasicDAL
using SnapPlus.BasicDAL;
#endregion

#region SnapPlus.Abstract
using SnapPlus.Abstract;
#endregion

#endregion

#endregion

namespace SnapPlus.BasicDAL.SQL {
    public class SelectedCounties {
        private getSql _sqlItem;

        #region Constructors
        /// <summary>
        /// Binds each statement builder to the matching getSql slot so callers can build SQL for
        /// this table without knowing its name. DeleteAllByID receives the single-record
        /// delete-by-ID builder.
        /// </summary>
        public SelectedCounties() {
            this.SqlItem = new getSql {
                CommandText = SelectedCounties.CommandText,
                Create = SelectedCounties.getSqlCreate,
                OrderBy = SelectedCounties.getSqlOrderBy,
                DeleteAll = SelectedCounties.getSqlDeleteAll,
                DeleteAllByID = SelectedCounties.getSqlDeleteByID,
                Insert = SelectedCounties.getSqlInsert,
                UpdateWhere = SelectedCounties.getSqlUpdateWhere,
                UpdateByID = SelectedCounties.getSqlUpdateByID,
            };
        }
        #endregion

        #region Properties
        public getSql SqlItem {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// No ORDER BY and no trailing semicolon, so a fragment such as getSqlOrderBy can still be
        /// appended.
        /// </summary>
        public static string CommandText {
            get { return "SELECT * FROM SelectedCounties"; }
        }
        #endregion

        #region Public Static Methods

        /// <summary>
        /// Create the table used to store Countys.
        /// </summary>
        /// <remarks>
        /// Stores the objects required to make a County descriptor.
        /// </remarks>
        public static string getSqlCreate() {
            // The tabs only lay out the text; SQLite ignores the whitespace. The statement is safe
            // to rerun because of IF NOT EXISTS.
            String SQL = "";
            SQL += "CREATE TABLE IF NOT EXISTS SelectedCounties (";
            // SQLite treats Guid as a column type name; the code always stores GUIDs as their
            // ToString text, e.g. 'xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx'.
            SQL += "    ID\t\t\t\tGuid Not Null,";
            SQL += "farmID\t\t\tGuid Not Null,";
            SQL += "stateFIPS\t\tText,";
            SQL += "stateAbbr\t\tText,";
            SQL += "countyFIPS\t\tText,";
            // The 'None' default applies only when an insert leaves the column out, and the
            // inserts here always supply every column.
            SQL += "countyName\t\tText\tNot Null Default 'None',";
            SQL += "CONSTRAINT pk_ID\t\tPRIMARY KEY (ID),";
            // Every county row belongs to one farm record.
            SQL += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))";
            SQL += ";";

            return SQL;
        }
        #endregion

        /// <summary>
        /// Orders by the countyName field
        /// orders from A-Z.
        /// Sql statement fragment ORDER BY countyName
        /// </summary>
        /// <returns></returns>
        public static String getSqlOrderBy() {
            // Starts with ORDER and has no leading space, so whoever appends it must supply the
            // separator.
            return "" +
                "ORDER BY countyName";
        }

        public static string getSqlInsert(object obj) {
            String SQL = "";

            // Matches the exact runtime type only, so a subclass or any other collection type
            // falls through and returns an empty string.
            Type objectType = obj.GetType();
            if(objectType.Equals(typeof(SnapPlus.BasicDAL.SelectedCounties))) {
                SQL = SelectedCounties.getSqlInsert((SnapPlus.BasicDAL.SelectedCounties)obj);
            }
            else if(objectType.Equals(typeof(List<SnapPlus.BasicDAL.SelectedCounties>))) {
                SQL = SelectedCounties.getSqlInsert((List<SnapPlus.BasicDAL.SelectedCounties>)obj);
            }

            return SQL;
        }

        /// <summary>
        /// Insert a record into our database table via the collection
        /// passed into this method.
        /// </summary>
        /// <param name="dbObjs"></param>
        /// <returns></returns>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.SelectedCounties> dbObjs) {
            // This is only the starting capacity; the builder grows as needed, so large lists
            // still work.
            int capacity = 200;

            if (dbObjs.Count > 200) capacity = 2048;
            StringBuilder SQLBuilder = new StringBuilder("", capacity);
            // Each statement ends in ';', so the result is one batch of statements. An empty list
            // yields an empty string.
            foreach (SnapPlus.BasicDAL.SelectedCounties dbObj in dbObjs){
                SQLBuilder.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return SQLBuilder.ToString();
        }

        /// <summary>
        /// Insert a record into our database table via the object
        /// passed into this method.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.SelectedCounties dbObj) {
            // Validate runs before any text is built, so an invalid object produces no SQL.
            String SQL = "";

            //Ensure the object values are valid.
            dbObj.Validate();
            try {
                // OR REPLACE means a row with the same ID is overwritten rather than causing a key
                // conflict, so this also serves as an upsert.
                SQL  = "INSERT OR REPLACE INTO SelectedCounties";
                SQL += " (ID,farmID,stateFIPS,stateAbbr,countyFIPS,countyName)";
                SQL += " VALUES (";
                SQL += " '" + dbObj.ID.ToString() + "'";
                SQL += ",'" + dbObj.farmID.ToString() + "'";
                // Single quotes are doubled to stay inside the SQL literal, e.g. O'Brien becomes
                // 'O''Brien'. A null field makes Replace throw.
                SQL += ",'" + dbObj.stateFIPS.Replace("'", "''") + "'";
                SQL += ",'" + dbObj.stateAbbr.Replace("'", "''") + "'";
                SQL += ",'" + dbObj.countyFIPS.Replace("'", "''") + "'";
                SQL += ",'" + dbObj.countyName.Replace("'", "''") + "'";
                SQL += ");";
            } catch {
                throw;
            }

            return SQL;
        }

        /// <summary>
        /// Insert a record into our database table via the object
        /// passed into this method.
        /// </summary>
        /// <param name="IsDirty">tells us whether the object has changed
        /// and the record needs to be updated.</param>
        /// <returns></returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.SelectedCounties dbObj, bool IsDirty) {
            // Builds the same statement as the single-argument overload; IsDirty does not change
            // the output.
            String SQL = "";

            //Ensure the object values are valid.
            dbObj.Validate();
            try {
                SQL  = "INSERT OR REPLACE INTO SelectedCounties";
                SQL += " (ID,farmID,stateFIPS,stateAbbr,countyFIPS,countyName)";
                SQL += " VALUES (";
                SQL += " '" + dbObj.ID.ToString() + "'";
                SQL += ",'" + dbObj.farmID.ToString() + "'";
                SQL += ",'" + dbObj.stateFIPS.Replace("'", "''") + "'";
                SQL += ",'" + dbObj.stateAbbr.Replace("'", "''") + "'";
                SQL += ",'" + dbObj.countyFIPS.Replace("'", "''") + "'";
                SQL += ",'" + dbObj.countyName.Replace("'", "''") + "'";
                SQL += ");";
            } catch {
                throw;
            }

            return SQL;
        }

        /// <summary>
        /// Update a record into our database table via the object
        /// passed into this method.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql) {
            return SelectedCounties.getSqlUpdateWhere((SnapPlus.BasicDAL.SelectedCounties)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.SelectedCounties dbObj, string WhereSql) {
            String SQL = "";

            //Ensure the object values are valid.
            dbObj.Validate();

            // An empty or whitespace-only clause targets this object's own ID.
            WhereSql = WhereSql.Trim();
            if(WhereSql.Length == 0) {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            } else if(!WhereSql.ToLower().Contains("where")) {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";

            try {
                // ID is never in the SET list, so the key of a row is never changed here.
                SQL =  "UPDATE SelectedCounties SET ";
                SQL += " farmID='" + dbObj.farmID.ToString() + "'";
                SQL += ",stateFIPS='" + dbObj.stateFIPS.Replace("'", "''") + "'";
                SQL += ",stateAbbr='" + dbObj.stateAbbr.Replace("'", "''") + "'";
                SQL += ",countyFIPS='" + dbObj.countyFIPS.Replace("'", "''") + "'";
                SQL += ",countyName='" + dbObj.countyName.Replace("'", "''") + "'";
                SQL += WhereSql;
            } catch {
                throw;
            }

            return SQL;
        }

        /// <summary>
        /// Update a record into our database table via the object
        /// passed into this method.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(object obj) {
            return SelectedCounties.getSqlUpdateByID((SnapPlus.BasicDAL.SelectedCounties)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.SelectedCounties dbObj) {
            String SQL = "";

            //Ensure the object values are valid.
            dbObj.Validate();

            try {
                SQL =  "UPDATE SelectedCounties SET ";
                SQL += " farmID='" + dbObj.farmID.ToString() + "'";
                SQL += ",stateFIPS='" + dbObj.stateFIPS.Replace("'", "''") + "'";
                SQL += ",stateAbbr='" + dbObj.stateAbbr.Replace("'", "''") + "'";
                SQL += ",countyFIPS='" + dbObj.countyFIPS.Replace("'", "''") + "'";
                SQL += ",countyName='" + dbObj.countyName.Replace("'", "''") + "'";
                // Updates exactly the row whose ID matches the object; if no row matches, nothing
                // changes.
                SQL += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            } catch {
                throw;
            }

            return SQL;
        }

        /// <summary>
        /// Delete all the records from our database table.
        /// </summary>
        /// <returns></returns>
        public static String getSqlDeleteAll() {
            // No WHERE clause, so this clears the rows of every farm, not just one.
            return "DELETE FROM SelectedCounties";
        }

        /// <summary>
        //Delete a record into our database table via the object
        //passed into this method.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(object obj) {

            return SelectedCounties.getSqlDeleteByID((SnapPlus.BasicDAL.SelectedCounties)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.SelectedCounties dbObj) {
            String SQL = "";

            try {
                // Only ID is read; the object is not validated before deleting.
                SQL = "DELETE FROM SelectedCounties WHERE (ID='" + dbObj.ID.ToString() + "');";
            } catch {
                throw;
            }

            return SQL;
        }
    } //Brace for DAL SelectedCounties Class
} //Brace for namespace SnapPlus.BasicDAL.SQL
