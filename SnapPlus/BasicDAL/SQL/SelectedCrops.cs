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
    /// <summary>
    /// Same statement pattern as SelectedCounties, for the crops chosen for a farm, with just
    /// cropName as data.
    /// </summary>
    public class SelectedCrops {
        private getSql _sqlItem;

        #region Constructors
        /// <summary>
        /// Fills the getSql delegate slots with this table's builders. DeleteAllByID points at the
        /// single-record delete.
        /// </summary>
        public SelectedCrops() {
            this.SqlItem = new getSql {
                CommandText = SelectedCrops.CommandText,
                Create = SelectedCrops.getSqlCreate,
                OrderBy = SelectedCrops.getSqlOrderBy,
                DeleteAll = SelectedCrops.getSqlDeleteAll,
                DeleteAllByID = SelectedCrops.getSqlDeleteByID,
                Insert = SelectedCrops.getSqlInsert,
                UpdateWhere = SelectedCrops.getSqlUpdateWhere,
                UpdateByID = SelectedCrops.getSqlUpdateByID,
            };
        }
        #endregion

        #region Properties
        public getSql SqlItem {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Returned without ORDER BY or a semicolon, so an ordering fragment can be appended.
        /// </summary>
        public static string CommandText {
            get { return "SELECT * FROM SelectedCrops"; }
        }
        #endregion

        #region Public Static Methods

        /// <summary>
        /// Create the table used to store Crops.
        /// </summary>
        /// <remarks>
        /// Stores the objects required to make a Crop descriptor.
        /// </remarks>
        public static string getSqlCreate() {
            String SQL = "";
            SQL += "CREATE TABLE IF NOT EXISTS SelectedCrops (";
            // Unlike SelectedCounties, ID has no Not Null here; it is still the primary key, and
            // inserts always supply it as GUID text.
            SQL += "    ID\t\t\t\tGuid,";
            SQL += "farmID\t\t\tGuid Not Null,";
            // The 'None' default applies only when an insert omits cropName; the builders below
            // always include it.
            SQL += "cropName\t\tText Not Null Default 'None',";
            SQL += "CONSTRAINT pk_ID\t\tPRIMARY KEY (ID),";
            // Ties each crop row to a row in Farms by ID.
            SQL += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))";
            SQL += ";";

            return SQL;
        }
        #endregion

        /// <summary>
        /// Orders by the cropName field
        /// orders from A-Z.
        /// Sql statement fragment ORDER BY cropName
        /// </summary>
        /// <returns></returns>
        public static String getSqlOrderBy() {
            // No leading space; the caller must separate it from the SELECT text.
            return "" +
                "ORDER BY cropName";
        }

        public static string getSqlInsert(object obj) {
            String SQL = "";

            // Exact type comparison: a subclass or a different collection type returns an empty
            // string rather than throwing.
            Type objectType = obj.GetType();
            if(objectType.Equals(typeof(SnapPlus.BasicDAL.SelectedCrops))) {
                SQL = SelectedCrops.getSqlInsert((SnapPlus.BasicDAL.SelectedCrops)obj);
            }
            else if(objectType.Equals(typeof(List<SnapPlus.BasicDAL.SelectedCrops>))) {
                SQL = SelectedCrops.getSqlInsert((List<SnapPlus.BasicDAL.SelectedCrops>)obj);
            }

            return SQL;
        }

        /// <summary>
        /// Insert a record into our database table via the collection
        /// passed into this method.
        /// </summary>
        /// <param name="dbObjs"></param>
        /// <returns></returns>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.SelectedCrops> dbObjs) {
            // The initial capacity only affects growth; any list size is handled. An empty list
            // returns an empty string.
            int capacity = 200;

            if (dbObjs.Count > 200) capacity = 2048;
            StringBuilder SQLBuilder = new StringBuilder("", capacity);
            // Each appended statement ends with ';', forming one multi-statement batch.
            foreach (SnapPlus.BasicDAL.SelectedCrops dbObj in dbObjs){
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
        public static string getSqlInsert(SnapPlus.BasicDAL.SelectedCrops dbObj) {
            String SQL = "";

            //Ensure the object values are valid.
            dbObj.Validate();
            try {
                // OR REPLACE overwrites any row with the same ID, so repeated saves of one object
                // do not fail.
                SQL  = "INSERT OR REPLACE INTO SelectedCrops";
                SQL += " (ID,farmID,cropName)";
                SQL += " VALUES (";
                SQL += " '" + dbObj.ID.ToString() + "'";
                SQL += ",'" + dbObj.farmID.ToString() + "'";
                // Doubling quotes keeps a name like Farmer's Mix inside the literal as 'Farmer''s
                // Mix'. A null cropName makes Replace throw.
                SQL += ",'" + dbObj.cropName.Replace("'", "''") + "'";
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
        public static string getSqlInsert(SnapPlus.BasicDAL.SelectedCrops dbObj, bool IsDirty) {
            // The output is identical to the one-argument overload; IsDirty is not used when
            // building it.
            String SQL = "";

            //Ensure the object values are valid.
            dbObj.Validate();
            try {
                SQL  = "INSERT OR REPLACE INTO SelectedCrops";
                SQL += " (ID,farmID,cropName)";
                SQL += " VALUES (";
                SQL += " '" + dbObj.ID.ToString() + "'";
                SQL += ",'" + dbObj.farmID.ToString() + "'";
                SQL += ",'" + dbObj.cropName.Replace("'", "''") + "'";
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
            return SelectedCrops.getSqlUpdateWhere((SnapPlus.BasicDAL.SelectedCrops)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.SelectedCrops dbObj, string WhereSql) {
            String SQL = "";

            //Ensure the object values are valid.
            dbObj.Validate();

            // A blank clause falls back to matching this object's ID.
            WhereSql = WhereSql.Trim();
            if(WhereSql.Length == 0) {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            } else if(!WhereSql.ToLower().Contains("where")) {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";

            try {
                // ID is not in the SET list, so the primary key stays unchanged.
                SQL =  "UPDATE SelectedCrops SET ";
                SQL += " farmID='" + dbObj.farmID.ToString() + "'";
                SQL += ",cropName='" + dbObj.cropName.Replace("'", "''") + "'";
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
            return SelectedCrops.getSqlUpdateByID((SnapPlus.BasicDAL.SelectedCrops)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.SelectedCrops dbObj) {
            String SQL = "";

            //Ensure the object values are valid.
            dbObj.Validate();

            try {
                SQL =  "UPDATE SelectedCrops SET ";
                SQL += " farmID='" + dbObj.farmID.ToString() + "'";
                SQL += ",cropName='" + dbObj.cropName.Replace("'", "''") + "'";
                // Targets only the row with the object's ID; a missing row leaves the table
                // unchanged.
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
            // Removes every crop row for every farm.
            return "DELETE FROM SelectedCrops";
        }

        /// <summary>
        //Delete a record into our database table via the object
        //passed into this method.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(object obj) {

            return SelectedCrops.getSqlDeleteByID((SnapPlus.BasicDAL.SelectedCrops)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.SelectedCrops dbObj) {
            String SQL = "";

            try {
                // Only ID is used, and the object is not validated first.
                SQL = "DELETE FROM SelectedCrops WHERE (ID='" + dbObj.ID.ToString() + "');";
            } catch {
                throw;
            }

            return SQL;
        }
    } //Brace for DAL SelectedCrops Class
} //Brace for namespace SnapPlus.BasicDAL.SQL
