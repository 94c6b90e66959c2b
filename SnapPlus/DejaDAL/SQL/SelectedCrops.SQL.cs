/*
 * Builds SQL statement text for the SelectedCrops table, which holds crop names chosen for a farm.
 * It follows the same layout as the county builder. Static methods return create, order, insert,
 * update and delete strings, and the constructor binds them into a getSql item exposed through
 * SqlItem. Inserts and updates validate the record first and escape quotes in cropName; deletes
 * are keyed on ID alone.
 */
using System;
using System.Linq;
using System.Text;
using DejaVu.Collections.Generic;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

namespace SnapPlus.DejaDAL.SQL
{
    public class SelectedCrops
    {
        #region Properties

        /// <summary>
        /// Holds the statement set built by the constructor; callers may replace it through the
        /// setter.
        /// </summary>
        private getSql _sqlItem;
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText
        {
            get { return "SELECT * FROM SelectedCrops"; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Binds this class's static methods to the getSql properties so that one object carries
        /// every statement for this table.
        /// </summary>
        public SelectedCrops()
        {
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

        #region SQL Create, OrderBy and Insert
        
        /// <summary>
        /// ID is the primary key and is declared without Not Null. farmID must reference Farms(ID),
        /// and cropName defaults to 'None' when an insert omits it.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql = "";
            sql += "CREATE TABLE IF NOT EXISTS SelectedCrops (";
            sql += "    ID				Guid,";
            sql += "farmID			Guid Not Null,";
            sql += "cropName		Text Not Null Default 'None',";
            sql += "CONSTRAINT pk_ID		PRIMARY KEY (ID),";
            sql += "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))";
            sql += ";";
            return sql;
        }

        /// <summary>
        /// Gives only the clause, with no leading space, for appending after CommandText.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string sql = "";
            sql += "ORDER BY cropName";
            return sql;
        }

        /// <summary>
        /// Matches the exact runtime type against a single record or an UndoRedoList of records.
        /// Anything else returns an empty string, and null throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sql = "";
            System.Type typeParameterType = obj.GetType();

            if (typeParameterType.Equals(typeof(SnapPlus.DejaDAL.SelectedCrops)))
                { sql = getSqlInsert((SnapPlus.DejaDAL.SelectedCrops)obj); }
            else if (typeParameterType.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SelectedCrops>)))
                { sql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SelectedCrops>)obj); }
            return sql;
        }

        /// <summary>
        /// Statements from dirty items are joined with no separator beyond each one's trailing
        /// semicolon. numToDo only sizes the builder at the start (200, or 2048 above 200 items)
        /// and does not limit how many items are processed.
        /// </summary>
        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SelectedCrops> dbObjs)
        {
            int numToDo = 200;
            if (dbObjs.Count > 200) { numToDo = 2048; }
            StringBuilder sb = new StringBuilder("", numToDo);
            foreach (SnapPlus.DejaDAL.SelectedCrops item in dbObjs)
            { sb.Append(getSqlInsert(item, item.IsDirty)); }
            return sb.ToString();
        }

        /// <summary>
        /// Always emits INSERT OR REPLACE, so a row with the same ID is overwritten. A crop name
        /// such as Farmer's Mix becomes 'Farmer''s Mix'. A null cropName throws from Replace.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.SelectedCrops dbObj)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO SelectedCrops";
                sql += " (ID,farmID,cropName)";
                sql += " VALUES (";
                sql += " '" + dbObj.ID.ToString() + "'";
                sql += ",'" + dbObj.farmID.ToString() + "'";
                sql += ",'" + dbObj.cropName.Replace("'", "''") + "'";
                sql += ");";
            }
            catch { throw; }
            return sql;
        }

        /// <summary>
        /// Validate runs before the dirty test. The test uses dbObj.IsDirty, and a clean record
        /// yields an empty string.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.SelectedCrops dbObj, bool IsDirty)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                if (dbObj.IsDirty)
                {
                    sql = "INSERT OR REPLACE INTO SelectedCrops";
                    sql += " (ID,farmID,cropName)";
                    sql += " VALUES (";
                    sql += " '" + dbObj.ID.ToString() + "'";
                    sql += ",'" + dbObj.farmID.ToString() + "'";
                    sql += ",'" + dbObj.cropName.Replace("'", "''") + "'";
                    sql += ");";
                }
            }
            catch { throw; }
            return sql;
        }
        #endregion

        #region SQL Update
        
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.SelectedCrops)obj, WhereSql);
        }

        /// <summary>
        /// A blank WhereSql becomes a match on the record's own ID. Text that lacks "where" in any
        /// case gets "WHERE " prepended, for example "cropName='Corn'" becomes "WHERE
        /// cropName='Corn'". Only farmID and cropName are set.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.SelectedCrops dbObj, string WhereSql)
        {
            string sql = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
            else if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; }
            WhereSql = " " + WhereSql + ";";
            try
            {
                sql = "UPDATE SelectedCrops SET ";
                sql += " farmID='" + dbObj.farmID.ToString() + "'";
                sql += ",cropName='" + dbObj.cropName.Replace("'", "''") + "'";
                sql += WhereSql;
            }
            catch { throw; }
            return sql;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.SelectedCrops)obj);
        }

        /// <summary>
        /// Updates farmID and cropName for the row whose ID equals the record's ID.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.SelectedCrops dbObj)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "UPDATE SelectedCrops SET ";
                sql += " farmID='" + dbObj.farmID.ToString() + "'";
                sql += ",cropName='" + dbObj.cropName.Replace("'", "''") + "'";
                sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return sql;
        }
        #endregion

        #region SQL Delete

        /// <summary>
        /// Has no WHERE clause and removes every crop row across all farms.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM SelectedCrops";
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.SelectedCrops)obj);
        }

        /// <summary>
        /// Needs only ID and does not call Validate before building the statement.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.SelectedCrops dbObj)
        {
            string sql = "";
            try
            {
                sql = "DELETE FROM SelectedCrops WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return sql;
        }
        #endregion
    }
}
