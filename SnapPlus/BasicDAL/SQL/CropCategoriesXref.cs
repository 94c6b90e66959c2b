/*
 * Builds the SQLite statement text for the CropCategoriesXref table, which links a farm, a crop
 * category and a selected crop by their GUIDs. The constructor wraps the static generators below
 * in a getSql bundle exposed through SqlItem, and SQLookup registers that bundle under the
 * SnapPlus.BasicDAL.CropCategoriesXref entity type. Insert accepts either one entity or a list of
 * them, and a list yields one statement per row, joined end to end. Update-by-ID and delete
 * statements key on the ID column. The insert and update builders call the entity's Validate
 * before reading any field, and each value is written into the SQL as a quoted literal.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    public class CropCategoriesXref
    {
        private getSql _sqlItem;

        public CropCategoriesXref()
        {
            // Each slot holds the matching static generator; the DeleteAllByID slot is wired to
            // getSqlDeleteByID, which removes the one row matching the entity's ID.
            getSql sqlItems = new getSql
            {
                CommandText = CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID,
            };
            // The bundle is the only state an instance holds; every generator it points to is
            // static, so separate instances produce identical SQL.
            SqlItem = sqlItems;
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Selects every column of every row with no filter, and getSqlOrderBy supplies no ordering
        /// text.
        /// </summary>
        public static string CommandText { get { return "SELECT * FROM CropCategoriesXref"; } }

        public static string getSqlCreate()
        {
            // IF NOT EXISTS means running this against a database that already has the table
            // leaves it unchanged. Deleting a CropCategories or SelectedCrops row cascades to the
            // rows here, while farmID has no cascade rule; SQLite enforces all of these only when
            // foreign key enforcement is on for the connection.
            return "" +
                "CREATE TABLE IF NOT EXISTS CropCategoriesXref (" +
                "ID				Guid," +
                "farmID			Guid Not Null," +
                "cropCategoryID			Guid Not Null," +
                "selectedCropID			Guid Not Null," +
 				 "CONSTRAINT pk_ID 		PRIMARY KEY (ID)," +
 				 "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID)," +
 				 "CONSTRAINT fk_cropCategoryID	FOREIGN KEY (cropCategoryID)	REFERENCES CropCategories(ID) ON DELETE CASCADE," +
 				 "CONSTRAINT fk_SelectedCropID	FOREIGN KEY (selectedCropID)	REFERENCES SelectedCrops(ID)  ON DELETE CASCADE)" +
                 ";";
        }

        public static string getSqlOrderBy()
        {
            return "";
        }

        public static string getSqlInsert(object obj)
        {
            string strSQL = "";
            // The type check uses exact runtime equality, so a subclass of the entity or of List
            // falls through both branches and yields an empty string; a null obj throws here.
            Type objType = obj.GetType();

            if (objType.Equals(typeof(SnapPlus.BasicDAL.CropCategoriesXref)))
            {
                strSQL = getSqlInsert((SnapPlus.BasicDAL.CropCategoriesXref)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.BasicDAL.CropCategoriesXref>)))
            {
                strSQL = getSqlInsert((List<SnapPlus.BasicDAL.CropCategoriesXref>)obj);
            }

            return strSQL;
        }

        public static string getSqlInsert(List<SnapPlus.BasicDAL.CropCategoriesXref> dbObjs)
        {
            // This is only the StringBuilder's starting capacity, 200 characters, raised to 2048
            // for lists over 200 rows; the builder grows as needed either way.
            int length = 200;
            if (dbObjs.Count > 200) { length = 2048; }
            StringBuilder strInsert = new StringBuilder("", length);

            foreach (SnapPlus.BasicDAL.CropCategoriesXref dbObj in dbObjs)
            {
                // Statements are appended with no separator other than each one's closing
                // semicolon, so an empty list returns an empty string.
                strInsert.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return strInsert.ToString();
        }

        public static string getSqlInsert(SnapPlus.BasicDAL.CropCategoriesXref dbObj)
        {
            string strSQL = "";
            // Validate runs before any field is read, so the statement reflects whatever
            // normalisation it applies.
            dbObj.Validate();

            try
            {
                // INSERT OR REPLACE keys on the ID primary key: an existing row with the same ID
                // is deleted and the new values inserted in its place.
                strSQL = "INSERT OR REPLACE INTO CropCategoriesXref";
                strSQL = strSQL + " (ID,farmID,cropCategoryID,selectedCropID)";
                strSQL = strSQL + " VALUES (";
                // Guid.ToString uses the 36-character hyphenated form, which is also what the
                // readers compare against when mapping rows back.
                strSQL = strSQL + " '" + dbObj.ID.ToString() + "'";
                strSQL = strSQL + ",'" + dbObj.farmID.ToString() + "'";
                strSQL = strSQL + ",'" + dbObj.cropCategoryID.ToString() + "'";
                strSQL = strSQL + ",'" + dbObj.selectedCropID.ToString() + "'";
                strSQL = strSQL + ");";
            }
            catch
            {
                throw;
            }
            return strSQL;
        }

        /// <summary>
        /// The list overload calls this version, and it builds the same INSERT OR REPLACE text as
        /// the single-argument overload.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.CropCategoriesXref dbObj, bool IsDirty)
        {
            string strSQL = "";
            dbObj.Validate();

            try
            {
                strSQL = "INSERT OR REPLACE INTO CropCategoriesXref";
                strSQL = strSQL + " (ID,farmID,cropCategoryID,selectedCropID)";
                strSQL = strSQL + " VALUES (";
                strSQL = strSQL + " '" + dbObj.ID.ToString() + "'";
                strSQL = strSQL + ",'" + dbObj.farmID.ToString() + "'";
                strSQL = strSQL + ",'" + dbObj.cropCategoryID.ToString() + "'";
                strSQL = strSQL + ",'" + dbObj.selectedCropID.ToString() + "'";
                strSQL = strSQL + ");";
            }
            catch
            {
                throw;
            }
            return strSQL;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // A non-entity argument throws InvalidCastException here instead of producing SQL.
            return getSqlUpdateWhere((SnapPlus.BasicDAL.CropCategoriesXref)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.CropCategoriesXref dbObj, string WhereSql)
        {
            string strSQL = "";
            dbObj.Validate();

            // A null WhereSql throws at Trim.
            WhereSql = WhereSql.Trim();
            // Blank text becomes a match on this entity's ID. Otherwise the check is a
            // case-insensitive substring test, so any text containing "where" anywhere is treated
            // as already prefixed; for example "farmID='x'" becomes "WHERE farmID='x'".
            if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
            else if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; }

            // Continuing the example, the clause becomes " WHERE farmID='x';", with the leading
            // space separating it from the SET list.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // All three foreign-key columns are rewritten and ID is never changed, so the
                // WHERE clause alone selects which rows are overwritten.
                strSQL = "UPDATE CropCategoriesXref SET ";
                strSQL = strSQL + " farmID='" + dbObj.farmID.ToString() + "'";
                strSQL = strSQL + ",cropCategoryID='" + dbObj.cropCategoryID.ToString() + "'";
                strSQL = strSQL + ",selectedCropID='" + dbObj.selectedCropID.ToString() + "'";
                strSQL = strSQL + WhereSql;
            }
            catch
            {
                throw;
            }
            return strSQL;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.CropCategoriesXref)obj);
        }

        public static string getSqlUpdateByID(SnapPlus.BasicDAL.CropCategoriesXref dbObj)
        {
            string strSQL = "";
            dbObj.Validate();

            try
            {
                strSQL = "UPDATE CropCategoriesXref SET ";
                strSQL = strSQL + " farmID='" + dbObj.farmID.ToString() + "'";
                strSQL = strSQL + ",cropCategoryID='" + dbObj.cropCategoryID.ToString() + "'";
                strSQL = strSQL + ",selectedCropID='" + dbObj.selectedCropID.ToString() + "'";
                // Unlike getSqlUpdateWhere, the filter is fixed to this entity's ID, so at most
                // one row changes.
                strSQL = strSQL + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return strSQL;
        }

        public static string getSqlDeleteAll()
        {
            // With no WHERE clause this empties the table, and cascades from other tables are not
            // involved.
            return "DELETE FROM CropCategoriesXref";
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.CropCategoriesXref)obj);
        }

        public static string getSqlDeleteByID(SnapPlus.BasicDAL.CropCategoriesXref dbObj)
        {
            string strSQL = "";

            try
            {
                // Only ID is read, and Validate is not called before deleting.
                strSQL = "DELETE FROM CropCategoriesXref WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return strSQL;
        }

    }
}
