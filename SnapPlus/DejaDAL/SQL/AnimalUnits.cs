using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;

using SnapPlus;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Builds the SQL text for AnimalUnits, the per-year livestock counts with state and federal
    /// totals.
    /// </summary>
    public class AnimalUnits
    {
        #region Class Definition
        private getSql _sqlItem;

        /// <summary>
        /// Used to instantiate a new instance,and setup all the variables needed to get the code started.
        /// </summary>
        public AnimalUnits()
        {
            // getSql is filled as a local value and then assigned whole.
            getSql XSql = default(getSql);
            XSql.CommandText = CommandText;
            XSql.Create = getSqlCreate;
            XSql.OrderBy = getSqlOrderBy;
            XSql.DeleteAll = getSqlDeleteAll;
            XSql.DeleteAllByID = getSqlDeleteByID;
            XSql.Insert = getSqlInsert;
            XSql.UpdateWhere = getSqlUpdateWhere;
            XSql.UpdateByID = getSqlUpdateByID;

            this.SqlItem = XSql;
        }
        #endregion

        /// <summary>
        /// Returns a copy of the stored value.
        /// </summary>
        public getSql SqlItem
        {
            get
            {
                return _sqlItem;
            }
            set
            {
                _sqlItem = value;
            }
        }

        /// <summary>
        /// The base Select command used to get data from a AnimalUnits.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM AnimalUnits"; }
        }
        /// <summary>
        /// The Create Sql string for the AnimalUnits.
        /// </summary>
        /// <returns></returns>
        public static string getSqlCreate()
        {
            string Sql = "";
            try
            {
                Sql += "CREATE TABLE IF NOT EXISTS AnimalUnits (";
                Sql += "    ID\t\t\t\tGuid,";
                Sql += "farmID\t\t\tGuid Not Null,";
                // CropYear cannot be NULL. An omitted value becomes 0 through the '0' default
                // under integer affinity.
                Sql += "CropYear\t\tInteger Not Null Default '0',";
                // AnimalCode has no default, so an omitted value is NULL.
                Sql += "AnimalCode\t\tInteger,";
                Sql += "AnimalType\t\tText,";
                // The four count columns default to 0 when omitted from an insert.
                Sql += "StateNumber\t\tInteger\t Default '0',";
                Sql += "StateUnits\t\tInteger\t Default '0',";
                Sql += "FederalNumber\tInteger\t Default '0',";
                Sql += "FederalUnits\tInteger\t Default '0',";
                // ID is the only key. Nothing stops two rows sharing the same farmID, CropYear and
                // AnimalCode.
                Sql += "CONSTRAINT pk_ID  \t\tPRIMARY KEY (ID),";
                Sql += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))";
                Sql += ";";
            }
            catch
            {
                throw;
            }

            return Sql;
        }
        /// <summary>
        /// The Sql String to Set the order of the objs.
        /// </summary>
        /// <returns></returns>
        public static string getSqlOrderBy()
        {
            string Sql = "";

            // Sorts by year first, then by code within a year. For example, (2020,5) comes before
            // (2021,1).
            Sql += "ORDER BY CropYear,AnimalCode";

            return Sql;
        }

        /// <summary>
        /// Returns a string that can be used to Insert a record into a database.
        /// </summary>
        /// <param name="obj">A AnimalUnits the is to be inserted..</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlInsert(object obj)
        {
            string Sql = "";

            // A null obj throws here.
            System.Type otype = obj.GetType();
            // Exact runtime type only. Anything else gives an empty string.
            if (otype.Equals(typeof(SnapPlus.DejaDAL.AnimalUnits)))
            { Sql = getSqlInsert((SnapPlus.DejaDAL.AnimalUnits)obj); }
            else if (otype.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.AnimalUnits>)))
            { Sql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.AnimalUnits>)obj); }

            return Sql;
        }
        /// <summary>
        /// Returns a string that can be used to Insert a record into a database.
        /// </summary>
        /// <param name="dbObjs">An UndoRedoList of AnimalUnits the is to be inserted.
        /// Only the IsDirty equal to true will be inserted.</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.AnimalUnits> dbObjs)
        {
            // Capacity hint only. For example, 250 items start at 2048 characters.
            int len = 200;
            if (dbObjs.Count > 200) len = 2048;
            StringBuilder Sqlbldr = new StringBuilder("", len);
            foreach (SnapPlus.DejaDAL.AnimalUnits dbObj in dbObjs)
            {
                // Only dirty items produce a statement.
                Sqlbldr.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return Sqlbldr.ToString();
        }
        /// <summary>
        /// Returns a string that can be used to Insert a record into a database.
        /// </summary>
        /// <param name="dbObj">A AnimalUnits the is to be inserted.</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlInsert(SnapPlus.DejaDAL.AnimalUnits dbObj)
        {
            string Sql = "";

            // Validate runs before the fields are read. AnimalType must be non-null or Replace
            // throws.
            dbObj.Validate();
            try
            {
                Sql = "INSERT OR REPLACE INTO AnimalUnits";
                Sql += " (ID,farmID,CropYear,AnimalCode,AnimalType,StateNumber,StateUnits,FederalNumber,FederalUnits)";
                Sql += " VALUES (";
                Sql = Sql + " '" + dbObj.ID.ToString() + "'";
                Sql = Sql + ",'" + dbObj.farmID.ToString() + "'";
                // The numeric fields are written unquoted. A value whose text is not a plain
                // number would break the statement.
                Sql = Sql + "," + dbObj.CropYear;
                Sql = Sql + "," + dbObj.AnimalCode;
                // AnimalType is the one text value here, with its single quotes doubled.
                Sql = Sql + ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
                Sql = Sql + "," + dbObj.StateNumber;
                Sql = Sql + "," + dbObj.StateUnits;
                Sql = Sql + "," + dbObj.FederalNumber;
                Sql = Sql + "," + dbObj.FederalUnits;
                Sql += ");";
            }
            catch { throw; }

            return Sql;
        }
        /// <summary>
        /// Returns a string that can be used to Insert a record into a database.
        /// </summary>
        /// <param name="dbObj">A AnimalUnits the is to be inserted.</param>
        /// <param name="IsDirty">If IsDirty equal false then a "" empty string will be returned.</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlInsert(SnapPlus.DejaDAL.AnimalUnits dbObj, bool IsDirty)
        {
            string Sql = "";

            dbObj.Validate();
            try
            {
                // Clean items return an empty string after validation.
                if (dbObj.IsDirty)
                {
                    Sql = "INSERT OR REPLACE INTO AnimalUnits";
                    Sql += " (ID,farmID,CropYear,AnimalCode,AnimalType,StateNumber,StateUnits,FederalNumber,FederalUnits)";
                    Sql += " VALUES (";
                    Sql = Sql + " '" + dbObj.ID.ToString() + "'";
                    Sql = Sql + ",'" + dbObj.farmID.ToString() + "'";
                    Sql = Sql + "," + dbObj.CropYear;
                    Sql = Sql + "," + dbObj.AnimalCode;
                    Sql = Sql + ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
                    Sql = Sql + "," + dbObj.StateNumber;
                    Sql = Sql + "," + dbObj.StateUnits;
                    Sql = Sql + "," + dbObj.FederalNumber;
                    Sql = Sql + "," + dbObj.FederalUnits;
                    Sql += ");";
                }
            }
            catch { throw; }

            return Sql;
        }

        /// <summary>
        /// Returns a string that can be used to Update an existing row in a database.
        /// </summary>
        /// <param name="obj">A AnimalUnits the is to be updated.</param>
        /// <param name="WhereSql">A string that can either be blank (""), Containing a ID=Value, or a Complete where part of a sql Select statement.
        /// If blank, the obj.ID will be used to update the row in the table. If contains 'where', will use it to create the Sql string.</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // Throws InvalidCastException for any type other than AnimalUnits.
            return getSqlUpdateWhere((SnapPlus.DejaDAL.AnimalUnits)obj, WhereSql);
        }
        /// <summary>
        /// Returns a string that can be used to Update an existing row in a database.
        /// </summary>
        /// <param name="dbObj">A AnimalUnits the is to be updated.</param>
        /// <param name="WhereSql">A string that can either be blank (""), Containing a ID=Value, or a Complete where part of a sql Select statement.
        /// If blank, the obj.ID will be used to update the row in the table. If contains 'where', will use it to create the Sql string.</param>
        /// <returns>>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.AnimalUnits dbObj, string WhereSql)
        {
            string Sql = "";

            dbObj.Validate();
            // A null filter throws on Trim.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // A blank filter updates only this object's ID.
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                // The check is a case-insensitive substring test. Text without "where" gets the
                // keyword prepended.
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // The filter is appended as raw SQL, so any literals in it must be escaped by the
            // caller.
            WhereSql = " " + WhereSql + ";";
            try
            {
                Sql = "UPDATE AnimalUnits SET ";
                // ID is never in the SET list, so keys do not change.
                Sql = Sql + " farmID='" + dbObj.farmID.ToString() + "'";
                Sql = Sql + ",CropYear=" + dbObj.CropYear;
                Sql = Sql + ",AnimalCode=" + dbObj.AnimalCode;
                Sql = Sql + ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";
                Sql = Sql + ",StateNumber=" + dbObj.StateNumber;
                Sql = Sql + ",StateUnits=" + dbObj.StateUnits;
                Sql = Sql + ",FederalNumber=" + dbObj.FederalNumber;
                Sql = Sql + ",FederalUnits=" + dbObj.FederalUnits;
                Sql += WhereSql;
            }
            catch { throw; }

            return Sql;
        }
        /// <summary>
        /// Returns a string that can be used to Update an existing row in a database. This can be used for a bulk upload.
        /// </summary>
        /// <param name="obj">A AnimalUnits that will be used to create the Sql to update.</param>
        /// <returns>A string that can be used to update a value in the db.</returns>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.AnimalUnits)obj);
        }
        /// <summary>
        /// Returns a string that can be used to Update an existing row in a database. This can be used for a bulk upload.
        /// </summary>
        /// <param name="dbObj">A AnimalUnits that will be used to create the Sql to update.</param>
        /// <returns>A string that can be used to update a value in the db.</returns>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.AnimalUnits dbObj)
        {
            string Sql = "";

            dbObj.Validate();
            try
            {
                Sql = "UPDATE AnimalUnits SET ";
                Sql = Sql + " farmID='" + dbObj.farmID.ToString() + "'";
                Sql = Sql + ",CropYear=" + dbObj.CropYear;
                Sql = Sql + ",AnimalCode=" + dbObj.AnimalCode;
                Sql = Sql + ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";
                Sql = Sql + ",StateNumber=" + dbObj.StateNumber;
                Sql = Sql + ",StateUnits=" + dbObj.StateUnits;
                Sql = Sql + ",FederalNumber=" + dbObj.FederalNumber;
                Sql = Sql + ",FederalUnits=" + dbObj.FederalUnits;
                // Matches on ID only. A missing ID updates nothing.
                Sql = Sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return Sql;
        }
        /// <summary>
        /// Returns the string that can be used to Delete all the rows in a AnimalUnits.
        /// </summary>
        /// <returns>A string that can be used to delete all the records in a AnimalUnits.</returns>
        public static string getSqlDeleteAll()
        {
            string Sql = "";

            // Removes all animal unit rows for every farm and every year.
            Sql = "DELETE FROM AnimalUnits";

            return Sql;
        }

        /// <summary>
        /// Returns the string that can be used to Delete a specific row in a AnimalUnits.
        /// </summary>
        /// <param name="obj">The item to delete.</param>
        /// <returns>A string that can be used to delete a record in a AnimalUnits.</returns>
        public static string getSqlDeleteByID(object obj)
        {
            // Throws InvalidCastException when obj is not an AnimalUnits.
            return getSqlDeleteByID((SnapPlus.DejaDAL.AnimalUnits)obj);
        }
        /// <summary>
        /// Returns the string that can be used to Delete a specific row in a AnimalUnits.
        /// </summary>
        /// <param name="dbObj">The item to delete.</param>
        /// <returns>A string that can be used to delete a record in a AnimalUnits.</returns>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.AnimalUnits dbObj)
        {
            string Sql = "";

            try
            {
                // Only ID is read, and Validate is not called.
                Sql = "DELETE FROM AnimalUnits WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return Sql;
        }
    }
}
