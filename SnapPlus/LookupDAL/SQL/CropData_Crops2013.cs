using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SnapPlus.LookupDAL;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// Builds the SQL text for CropData_Crops2013. It is the same as CropData_Crops plus the
    /// TargetpHM and TargetpHO real columns, and it is exposed through a getSql bundle.
    /// </summary>
    public class CropData_Crops2013
    {
        private getSql _sqlItem;

        public CropData_Crops2013()
        {
            // Each member is bound to a static method, so the bundle behaves the same for every
            // instance.
            getSql i = new getSql()
            {
                CommandText = CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID
            };
            SqlItem = i;
        }

        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        /// <summary>
        /// Returns the command text.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM CropData_Crops2013"; }
        }

        /// <summary>
        /// Gets the SQL needed to create a new table.
        /// </summary>
        /// <returns>string</returns>
        public static string getSqlCreate()
        {
            string strSql = "";
            strSql = strSql + "CREATE TABLE IF NOT EXISTS CropData_Crops2013 (";
            // The column order must match the column lists in the insert statements below,
            // including the two target pH columns at the end.
            strSql = strSql + "ID Guid,";
            strSql = strSql + "Name Text,";
            strSql = strSql + "Code Integer,";
            strSql = strSql + "YieldRange Text,";
            strSql = strSql + "ReportingMoistureContent Text,";
            strSql = strSql + "P2O5Removal Real,";
            strSql = strSql + "K2ORemoval Real,";
            strSql = strSql + "PKDemand Integer,";
            strSql = strSql + "TargetpHM Real,";
            strSql = strSql + "TargetpHO Real,";
            // The ID primary key is what lets INSERT OR REPLACE act as an upsert.
            strSql = strSql + "CONSTRAINT pk_ID \tPRIMARY KEY (ID))";
            strSql = strSql + ";";

            return strSql;
        }

        /// <summary>
        /// Gets the order by clause for SQL.
        /// </summary>
        /// <returns>string</returns>
        public static string getSqlOrderBy()
        {
            // Empty means no ordering clause is added.
            string strSql = "";

            return strSql;
        }

        /// <summary>
        /// Gets the SQL needed to insert a new row from a database object.
        /// </summary>
        /// <param name="obj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlInsert(object obj)
        {
            string strSql = "";

            // Only an exact CropData_Crops2013 or List<CropData_Crops2013> is handled. Any other
            // type gives an empty string.
            Type ot = obj.GetType();
            if (ot.Equals(typeof(SnapPlus.LookupDAL.CropData_Crops2013)))
            {
                strSql = CropData_Crops2013.getSqlInsert((SnapPlus.LookupDAL.CropData_Crops2013)obj);
            }
            else if (ot.Equals(typeof(List<SnapPlus.LookupDAL.CropData_Crops2013>)))
            {
                strSql = CropData_Crops2013.getSqlInsert((List<SnapPlus.LookupDAL.CropData_Crops2013>)obj);
            }

            return strSql;
        }

        /// <summary>
        /// Gets the SQL needed to insert a new row from a database object.
        /// </summary>
        /// <param name="dbObjs">The List object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_Crops2013> dbObjs)
        {
            // The capacity is only a starting size. The output can be longer than it.
            int lngSize = (dbObjs.Count <= 200) ? 200 : 2048;
            StringBuilder strSql = new StringBuilder("", lngSize);

            // Statements are joined with nothing in between, each one ending in ";". An empty list
            // returns an empty string.
            foreach (SnapPlus.LookupDAL.CropData_Crops2013 dbObj in dbObjs)
            {
                // The IsDirty overload writes the same statement whatever the flag's value.
                strSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return strSql.ToString();
        }

        /// <summary>
        /// Gets the SQL needed to insert a new row from a database object.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlInsert(SnapPlus.LookupDAL.CropData_Crops2013 dbObj)
        {
            string strSql = "";

            // Validate runs before any text is built.
            dbObj.Validate();

            try
            {
                strSql = "INSERT OR REPLACE INTO CropData_Crops2013";
                strSql = strSql + " (ID,Name,Code,YieldRange,ReportingMoistureContent,P2O5Removal,K2ORemoval,PKDemand,TargetpHM,TargetpHO)";
                strSql = strSql + " VALUES (";
                strSql = strSql + " '" + dbObj.ID.ToString() + "'";
                // Doubling single quotes keeps each text value inside its SQL literal. Example:
                // 'Alfalfa's' is written as 'Alfalfa''s'. A null text field throws here.
                strSql = strSql + ",'" + dbObj.Name.Replace("'", "''") + "'";
                strSql = strSql + "," + dbObj.Code.ToString();
                strSql = strSql + ",'" + dbObj.YieldRange.Replace("'", "''") + "'";
                strSql = strSql + ",'" + dbObj.ReportingMoistureContent.Replace("'", "''") + "'";
                strSql = strSql + "," + dbObj.P2O5Removal.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.K2ORemoval.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.PKDemand.ToString();
                // The target pH reals are written with ToSQLiteRealString, the same as the other
                // reals on insert.
                strSql = strSql + "," + dbObj.TargetpHM.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.TargetpHO.ToSQLiteRealString();
                strSql = strSql + ");";
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// Gets the SQL needed to insert a new row from a database object.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <param name="IsDirty">Flag if the record is dirty.</param>
        /// <returns>string</returns>
        public static string getSqlInsert(SnapPlus.LookupDAL.CropData_Crops2013 dbObj, bool IsDirty)
        {
            string strSql = "";

            dbObj.Validate();

            try
            {
                strSql = "INSERT OR REPLACE INTO CropData_Crops2013";
                strSql = strSql + " (ID,Name,Code,YieldRange,ReportingMoistureContent,P2O5Removal,K2ORemoval,PKDemand,TargetpHM,TargetpHO)";
                strSql = strSql + " VALUES (";
                strSql = strSql + " '" + dbObj.ID.ToString() + "'";
                strSql = strSql + ",'" + dbObj.Name.Replace("'", "''") + "'";
                strSql = strSql + "," + dbObj.Code.ToString();
                strSql = strSql + ",'" + dbObj.YieldRange.Replace("'", "''") + "'";
                strSql = strSql + ",'" + dbObj.ReportingMoistureContent.Replace("'", "''") + "'";
                strSql = strSql + "," + dbObj.P2O5Removal.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.K2ORemoval.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.PKDemand.ToString();
                strSql = strSql + "," + dbObj.TargetpHM.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.TargetpHO.ToSQLiteRealString();
                strSql = strSql + ");";
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// Gets the SQL needed to update a single row or the table.
        /// </summary>
        /// <param name="obj">The object containing the data.</param>
        /// <param name="WhereSql">The WHERE portion of the SQL.</param>
        /// <returns>string</returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_Crops2013)obj, WhereSql);
        }

        /// <summary>
        /// Gets the SQL needed to update a single row or the table.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <param name="WhereSql">The WHERE portion of the SQL.</param>
        /// <returns>string</returns>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_Crops2013 dbObj, string WhereSql)
        {
            string strSql = "";

            dbObj.Validate();

            //fix where
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (WhereSql.ToLower().Contains("where") == false)
            {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is not in SET, so an update never re-keys a row.
                strSql = "UPDATE CropData_Crops2013 SET ";
                strSql = strSql + " Name='" + dbObj.Name.Replace("'", "''") + "'";
                strSql = strSql + ",Code=" + dbObj.Code.ToString();
                strSql = strSql + ",YieldRange='" + dbObj.YieldRange.Replace("'", "''") + "'";
                strSql = strSql + ",ReportingMoistureContent='" + dbObj.ReportingMoistureContent.Replace("'", "''") + "'";
                strSql = strSql + ",P2O5Removal=" + dbObj.P2O5Removal.ToSQLiteRealString();
                strSql = strSql + ",K2ORemoval=" + dbObj.K2ORemoval.ToSQLiteRealString();
                strSql = strSql + ",PKDemand=" + dbObj.PKDemand.ToString();
                // Update writes reals with ToSQLiteRealString, like the insert, so a change to how reals
                // are written has to be made in both paths.
                strSql = strSql + ",TargetpHM=" + dbObj.TargetpHM.ToSQLiteRealString();
                strSql = strSql + ",TargetpHO=" + dbObj.TargetpHO.ToSQLiteRealString();
                strSql = strSql + WhereSql;
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// Gets the SQL needed to update a row.
        /// </summary>
        /// <param name="obj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.LookupDAL.CropData_Crops2013)obj);
        }

        /// <summary>
        /// Gets the SQL needed to update a row.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_Crops2013 dbObj)
        {
            string strSql = "";

            dbObj.Validate();

            try
            {
                strSql = "UPDATE CropData_Crops2013 SET ";
                strSql = strSql + " Name='" + dbObj.Name.Replace("'", "''") + "'";
                strSql = strSql + ",Code=" + dbObj.Code.ToString();
                strSql = strSql + ",YieldRange='" + dbObj.YieldRange.Replace("'", "''") + "'";
                strSql = strSql + ",ReportingMoistureContent='" + dbObj.ReportingMoistureContent.Replace("'", "''") + "'";
                strSql = strSql + ",P2O5Removal=" + dbObj.P2O5Removal.ToSQLiteRealString();
                strSql = strSql + ",K2ORemoval=" + dbObj.K2ORemoval.ToSQLiteRealString();
                strSql = strSql + ",PKDemand=" + dbObj.PKDemand.ToString();
                strSql = strSql + ",TargetpHM=" + dbObj.TargetpHM.ToSQLiteRealString();
                strSql = strSql + ",TargetpHO=" + dbObj.TargetpHO.ToSQLiteRealString();
                strSql = strSql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// Gets the SQL needed to delete all records.
        /// </summary>
        /// <returns>string</returns>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM CropData_Crops2013";
        }

        /// <summary>
        /// Gets the SQL needed to delete a row.
        /// </summary>
        /// <param name="obj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.LookupDAL.CropData_Crops2013)obj);
        }

        /// <summary>
        /// Gets the SQL needed to delete a row.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_Crops2013 dbObj)
        {
            string strSql = "";

            // Deleting does not call Validate, only the ID is read.
            try
            {
                strSql = "DELETE FROM CropData_Crops2013 WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return strSql;
        }
    }
}
