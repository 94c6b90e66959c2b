/*
 * Generates SQL command text for the CropCategoriesXref table, which links a farm, a crop category
 * and a selected crop by their IDs. The constructor packs the static generator methods into a
 * getSql bundle as delegates, and SQLookup registers that bundle under the matching entity type,
 * so callers reach these methods through the delegates. Overloads that take object cast or
 * dispatch to the typed overloads, which put each value's string form inside single-quoted
 * literals. The insert and update builders call Validate on the entity before composing any text,
 * so an exception from it stops the statement from being built.
 */
namespace SnapPlus.DejaDAL.SQL
{
    using System;
    using System.Text;
    using DejaVu.Collections.Generic;
    
    public class CropCategoriesXref
    {
        #region Property Variables
        private getSql _sqlItem;
        #endregion Property Variables

        #region Constructors
        public CropCategoriesXref()
        {
            // Every delegate points at a static method, so all instances produce the same SQL; an
            // instance only carries the bundle.
            getSql newSQL = new getSql();
            newSQL.CommandText = CropCategoriesXref.CommandText;
            newSQL.Create = new Func<string>(CropCategoriesXref.getSqlCreate);
            newSQL.OrderBy = new Func<string>(CropCategoriesXref.getSqlOrderBy);
            newSQL.DeleteAll = new Func<string>(CropCategoriesXref.getSqlDeleteAll);
            // The DeleteAllByID slot receives getSqlDeleteByID, which deletes the single row whose
            // ID matches the passed entity.
            newSQL.DeleteAllByID = new Func<object, string>(CropCategoriesXref.getSqlDeleteByID);
            newSQL.Insert = new Func<object, string>(CropCategoriesXref.getSqlInsert);
            newSQL.UpdateWhere = new Func<object, string, string>(CropCategoriesXref.getSqlUpdateWhere);
            newSQL.UpdateByID = new Func<object, string>(CropCategoriesXref.getSqlUpdateByID);

            SqlItem = newSQL;
        }
        #endregion Constructors

        #region Properties
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText => "SELECT * FROM CropCategoriesXref";

        #endregion Properties
        #region SQL
        /// <summary>
        /// IF NOT EXISTS makes this safe to run against a database that already has the table. ID
        /// is the primary key and the other three columns are non-null foreign keys. Deleting a
        /// CropCategories or SelectedCrops row cascades to its links here, while the Farms key has
        /// no cascade clause.
        /// </summary>
        public static string getSqlCreate()
        {
            string mySql = "";

            mySql = mySql + "CREATE TABLE IF NOT EXISTS CropCategoriesXref (" +
                    "ID\t\t\t\tGuid," +
                    "farmID\t\t\tGuid Not Null," +
                    "cropCategoryID\t\t\tGuid Not Null," +
                    "selectedCropID\t\t\tGuid Not Null," +
                    "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID)," +
                    "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID)," +
                    "CONSTRAINT fk_cropCategoryID\tFOREIGN KEY (cropCategoryID)\tREFERENCES CropCategories(ID) ON DELETE CASCADE," +
                    "CONSTRAINT fk_SelectedCropID\tFOREIGN KEY (selectedCropID)\tREFERENCES SelectedCrops(ID)  ON DELETE CASCADE)" +
                    ";";
            return mySql;
        }
        
        /// <summary>
        /// Always returns an empty string, so no ordering is added for this table.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string mySql;
            mySql = "";
            return mySql;
        }
        
        /// <summary>
        /// Dispatches on the exact runtime type, either a single entity or an UndoRedoList of them.
        /// Any other type, including a subclass, yields an empty string. A null argument throws
        /// when GetType is called.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string mySql = "";
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.DejaDAL.CropCategoriesXref)))
            {
                mySql = getSqlInsert((SnapPlus.DejaDAL.CropCategoriesXref)obj);
            }
            else if (objType.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.CropCategoriesXref>)))
            {
                mySql = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.CropCategoriesXref>)obj);
            }
            return mySql;
        }
        
        /// <summary>
        /// Appends one statement per dirty entity, so clean entities add nothing and an empty list
        /// yields an empty string. The figure is only the builder's starting capacity: a list of
        /// 200 items starts at 200 characters and a list of 201 at 2048, and the builder grows as
        /// needed.
        /// </summary>
        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.CropCategoriesXref> dbObjs)
        {
            int sbLength = 200;
            if (dbObjs.Count > 200)
            {
                sbLength = 2048;
            }
            StringBuilder sb = new StringBuilder("", sbLength);
            
            foreach (SnapPlus.DejaDAL.CropCategoriesXref myObj in dbObjs)
            {
                sb.Append(getSqlInsert(myObj,myObj.IsDirty));
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Builds an unconditional INSERT OR REPLACE, so a row whose ID already exists is replaced
        /// rather than rejected. With values a, b, c, d the text is INSERT OR REPLACE INTO
        /// CropCategoriesXref (ID,farmID,cropCategoryID,selectedCropID) VALUES ( 'a','b','c','d');
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.CropCategoriesXref dbObj)
        {
            string mySql = "";
            dbObj.Validate();
            try
            {
                mySql = "INSERT OR REPLACE INTO CropCategoriesXref";
                mySql = mySql + " (ID,farmID,cropCategoryID,selectedCropID)";
                mySql = mySql + " VALUES (";
                mySql = mySql + " '" + dbObj.ID + "'";
                mySql = mySql + ",'" + dbObj.farmID + "'";
                mySql = mySql + ",'" + dbObj.cropCategoryID + "'";
                mySql = mySql + ",'" + dbObj.selectedCropID + "'";
                mySql = mySql + ");";
            }
            catch
            {
                throw;
            }
            return mySql;
        }
        
        /// <summary>
        /// Builds the same statement as the single-argument overload, but only when the entity's
        /// IsDirty is true. Otherwise it returns an empty string, which is how the list overload
        /// skips unchanged rows.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.CropCategoriesXref dbObj, bool IsDirty)
        {
            string mySql = "";
            dbObj.Validate();
            try
            {
                if (dbObj.IsDirty == true)
                {
                    mySql = "INSERT OR REPLACE INTO CropCategoriesXref";
                    mySql = mySql + " (ID,farmID,cropCategoryID,selectedCropID)";
                    mySql = mySql + " VALUES (";
                    mySql = mySql + " '" + dbObj.ID + "'";
                    mySql = mySql + ",'" + dbObj.farmID + "'";
                    mySql = mySql + ",'" + dbObj.cropCategoryID + "'";
                    mySql = mySql + ",'" + dbObj.selectedCropID + "'";
                    mySql = mySql + ");";
                }
            }
            catch
            {
                throw;
            }
            return mySql;
        }
        
        /// <summary>
        /// An argument of another type throws InvalidCastException at the cast. A null argument
        /// passes the cast and fails inside the typed overload.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.CropCategoriesXref)obj, WhereSql);
        }

        /// <summary>
        /// Updates the three non-key columns under a caller-supplied condition, and a null WhereSql
        /// throws at Trim. Text that lacks the word where in any letter case gets WHERE prepended,
        /// so farmID='x' becomes WHERE farmID='x' and then, after padding, ' WHERE farmID='x';'.
        /// The check is a plain substring test, so any text containing where anywhere is used as
        /// given.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.CropCategoriesXref dbObj, string WhereSql)                                // update with clause
        {
            string mySql = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID + "');";
            }
            else if (WhereSql.ToLower().Contains("where") == false)
            {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";
            try
            {
                // ID is never in the SET list, so this statement never changes the row's key.
                mySql = "UPDATE CropCategoriesXref SET ";
                mySql = mySql + " farmID='" + dbObj.farmID + "'";
                mySql = mySql + ",cropCategoryID='" + dbObj.cropCategoryID + "'";
                mySql = mySql + ",selectedCropID='" + dbObj.selectedCropID + "'";
                mySql = mySql + WhereSql;
            }
            catch
            {
                throw;
            }
            return mySql;
        }
        
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.CropCategoriesXref)obj);
        }
        
        /// <summary>
        /// Uses the same SET list as getSqlUpdateWhere, always limited to the entity's own ID.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.CropCategoriesXref dbObj)                                         // update by ID
        {
            string mySql = "";
            dbObj.Validate();
            try
            {
                mySql = "UPDATE CropCategoriesXref SET ";
                mySql = mySql + " farmID='" + dbObj.farmID + "'";
                mySql = mySql + ",cropCategoryID='" + dbObj.cropCategoryID + "'";
                mySql = mySql + ",selectedCropID='" + dbObj.selectedCropID + "'";
                mySql = mySql + " WHERE (ID='" + dbObj.ID + "');";
            }
            catch
            {
                throw;
            }
            return mySql;
        }
        
        /// <summary>
        /// No WHERE clause, so this removes every link row in the table.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM CropCategoriesXref";
        }
        
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.CropCategoriesXref)obj);
        }
        
        /// <summary>
        /// Unlike the insert and update builders, this does not call Validate before building the
        /// delete.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.CropCategoriesXref dbObj)                                         // delete by ID
        {
            string mySql = "";
            try
            {
                mySql = "DELETE FROM CropCategoriesXref WHERE (ID='" + dbObj.ID + "');";
            }
            catch
            {
                throw;
            }
            return mySql;
        }
        #endregion SQL
    }
}
