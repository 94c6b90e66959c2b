using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SnapPlus.LookupDAL;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// Builds the SQL text for the CropData_Crops lookup table and exposes it through a getSql
    /// bundle, so it can be used the same way as the other lookup tables.
    /// </summary>
    public class CropData_Crops
    {
        private getSql _sqlItem;

        public CropData_Crops()
        {
            // Each member points to a static method, so every instance shares the same SQL
            // builders.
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
            get { return "SELECT * FROM CropData_Crops"; }
        }

        /// <summary>
        /// Gets the SQL needed to create a new table.
        /// </summary>
        /// <returns>string</returns>
        public static string getSqlCreate()
        {
            string strSql = "";
            strSql = strSql + "CREATE TABLE IF NOT EXISTS CropData_Crops (";
            // The column list here must match the column order named in the insert statements
            // below.
            strSql = strSql + "ID Guid,";
            strSql = strSql + "Name Text,";
            strSql = strSql + "Code Integer,";
            strSql = strSql + "YieldRange Text,";
            strSql = strSql + "ReportingMoistureContent Text,";
            strSql = strSql + "P2O5Removal Real,";
            strSql = strSql + "K2ORemoval Real,";
            strSql = strSql + "PKDemand Integer,";
            // The ID primary key is what lets INSERT OR REPLACE overwrite a row that has the same
            // ID.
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
            // Empty means no ordering clause, so row order is left to SQLite.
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

            // Only an exact CropData_Crops or List<CropData_Crops> is handled. Any other type
            // returns an empty string.
            Type ot = obj.GetType();
            if (ot.Equals(typeof(SnapPlus.LookupDAL.CropData_Crops)))
            {
                strSql = CropData_Crops.getSqlInsert((SnapPlus.LookupDAL.CropData_Crops)obj);
            }
            else if (ot.Equals(typeof(List<SnapPlus.LookupDAL.CropData_Crops>)))
            {
                strSql = CropData_Crops.getSqlInsert((List<SnapPlus.LookupDAL.CropData_Crops>)obj);
            }

            return strSql;
        }

        /// <summary>
        /// Gets the SQL needed to insert a new row from a database object.
        /// </summary>
        /// <param name="dbObjs">The List object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_Crops> dbObjs)
        {
            // This only sets the starting capacity. The builder still grows for larger output.
            int lngSize = (dbObjs.Count <= 200) ? 200 : 2048;
            StringBuilder strSql = new StringBuilder("", lngSize);

            // Statements are joined back to back, with each one ending in ";". An empty list
            // returns an empty string.
            foreach (SnapPlus.LookupDAL.CropData_Crops dbObj in dbObjs)
            {
                // The IsDirty overload produces the same text whatever the flag's value.
                strSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return strSql.ToString();
        }

        /// <summary>
        /// Gets the SQL needed to insert a new row from a database object.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlInsert(SnapPlus.LookupDAL.CropData_Crops dbObj)
        {
            string strSql = "";

            // Validate runs before any text is built.
            dbObj.Validate();

            try
            {
                strSql = "INSERT OR REPLACE INTO CropData_Crops";
                strSql = strSql + " (ID,Name,Code,YieldRange,ReportingMoistureContent,P2O5Removal,K2ORemoval,PKDemand)";
                strSql = strSql + " VALUES (";
                strSql = strSql + " '" + dbObj.ID.ToString() + "'";
                // Single quotes in text values are doubled so they stay inside the SQL string
                // literal. Example: O'Brien becomes 'O''Brien'. A null Name, YieldRange or
                // ReportingMoistureContent throws here.
                strSql = strSql + ",'" + dbObj.Name.Replace("'", "''") + "'";
                strSql = strSql + "," + dbObj.Code.ToString();
                strSql = strSql + ",'" + dbObj.YieldRange.Replace("'", "''") + "'";
                strSql = strSql + ",'" + dbObj.ReportingMoistureContent.Replace("'", "''") + "'";
                // Insert writes reals with ToSQLiteRealString, as the update paths do.
                strSql = strSql + "," + dbObj.P2O5Removal.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.K2ORemoval.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.PKDemand.ToString();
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
        public static string getSqlInsert(SnapPlus.LookupDAL.CropData_Crops dbObj, bool IsDirty)
        {
            string strSql = "";

            dbObj.Validate();

            try
            {
                strSql = "INSERT OR REPLACE INTO CropData_Crops";
                strSql = strSql + " (ID,Name,Code,YieldRange,ReportingMoistureContent,P2O5Removal,K2ORemoval,PKDemand)";
                strSql = strSql + " VALUES (";
                strSql = strSql + " '" + dbObj.ID.ToString() + "'";
                strSql = strSql + ",'" + dbObj.Name.Replace("'", "''") + "'";
                strSql = strSql + "," + dbObj.Code.ToString();
                strSql = strSql + ",'" + dbObj.YieldRange.Replace("'", "''") + "'";
                strSql = strSql + ",'" + dbObj.ReportingMoistureContent.Replace("'", "''") + "'";
                strSql = strSql + "," + dbObj.P2O5Removal.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.K2ORemoval.ToSQLiteRealString();
                strSql = strSql + "," + dbObj.PKDemand.ToString();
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
            return getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_Crops)obj, WhereSql);
        }

        /// <summary>
        /// Gets the SQL needed to update a single row or the table.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <param name="WhereSql">The WHERE portion of the SQL.</param>
        /// <returns>string</returns>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_Crops dbObj, string WhereSql)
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
                // ID is left out of SET, so updates never change a row's key.
                strSql = "UPDATE CropData_Crops SET ";
                strSql = strSql + " Name='" + dbObj.Name.Replace("'", "''") + "'";
                strSql = strSql + ",Code=" + dbObj.Code.ToString();
                strSql = strSql + ",YieldRange='" + dbObj.YieldRange.Replace("'", "''") + "'";
                strSql = strSql + ",ReportingMoistureContent='" + dbObj.ReportingMoistureContent.Replace("'", "''") + "'";
                // Reals are written with ToSQLiteRealString here, as the inserts do.
                strSql = strSql + ",P2O5Removal=" + dbObj.P2O5Removal.ToSQLiteRealString();
                strSql = strSql + ",K2ORemoval=" + dbObj.K2ORemoval.ToSQLiteRealString();
                strSql = strSql + ",PKDemand=" + dbObj.PKDemand.ToString();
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
            return getSqlUpdateByID((SnapPlus.LookupDAL.CropData_Crops)obj);
        }

        /// <summary>
        /// Gets the SQL needed to update a row.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_Crops dbObj)
        {
            string strSql = "";

            dbObj.Validate();

            try
            {
                strSql = "UPDATE CropData_Crops SET ";
                strSql = strSql + " Name='" + dbObj.Name.Replace("'", "''") + "'";
                strSql = strSql + ",Code=" + dbObj.Code.ToString();
                strSql = strSql + ",YieldRange='" + dbObj.YieldRange.Replace("'", "''") + "'";
                strSql = strSql + ",ReportingMoistureContent='" + dbObj.ReportingMoistureContent.Replace("'", "''") + "'";
                strSql = strSql + ",P2O5Removal=" + dbObj.P2O5Removal.ToSQLiteRealString();
                strSql = strSql + ",K2ORemoval=" + dbObj.K2ORemoval.ToSQLiteRealString();
                strSql = strSql + ",PKDemand=" + dbObj.PKDemand.ToString();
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
            return "DELETE FROM CropData_Crops";
        }

        /// <summary>
        /// Gets the SQL needed to delete a row.
        /// </summary>
        /// <param name="obj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.LookupDAL.CropData_Crops)obj);
        }

        /// <summary>
        /// Gets the SQL needed to delete a row.
        /// </summary>
        /// <param name="dbObj">The object containing the data.</param>
        /// <returns>string</returns>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_Crops dbObj)
        {
            string strSql = "";

            // Deleting does not call Validate, only the ID is read.
            try
            {
                strSql = "DELETE FROM CropData_Crops WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return strSql;
        }
    }
}
