/*
 * Builds SQLite statement text for the LimeNames table, which holds one name per row tied to a
 * farm ID. Static methods return create, select, sort, insert, update and delete strings assembled
 * by concatenation, with text values quote-doubled and IDs written as quoted strings. The
 * constructor binds those methods into one getSql object exposed as SqlItem, so one handle carries
 * every statement builder for the table. Insert, update-by-ID and delete all key on the ID column,
 * and the column lists in the create and insert methods must stay in the same order.
 */
using System;
using System.Text;

namespace SnapPlus.DejaDAL.SQL
{
    public class LimeNames
    {
        /// <summary>
        /// Backing store for SqlItem, filled in the constructor with every builder attached.
        /// </summary>
        private getSql _sqlItem;
        #region Constructors
        public LimeNames()
        {
            // Each assignment binds a static builder; for overloaded names the compiler picks the
            // overload whose parameters match that member's delegate type.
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

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Selects every column of every row with no order; getSqlOrderBy supplies the sort
        /// separately.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM LimeNames"; }
        }

        #region SQLite Statements

        /// <summary>
        /// IF NOT EXISTS makes repeat calls harmless on an existing database. The foreign key ties
        /// farmID to Farms(ID), which SQLite enforces only when foreign-key checking is switched on
        /// for the connection.
        /// </summary>
        public static string getSqlCreate()
        {
            // Create the default table and tables
			return ""
                + "CREATE TABLE IF NOT EXISTS LimeNames ("
                + "    ID\t\t\t\tGuid,"
                + "farmID\t\t\tGuid Not Null,"
                + "Name\t\t\tText\t\tNot Null Default 'missing',"
                + "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID),"
                + "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))"

                //End
                + ";";
        }

        /// <summary>
        /// Returned without a leading space or trailing semicolon, so text joined before it must
        /// end in a space.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return ""
                + "ORDER BY Name";
        }

        /// <summary>
        /// Dispatches on the exact runtime type, either a single row or an UndoRedoList of rows. A
        /// subclass or any other type yields an empty string, and a null obj throws on GetType.
        /// </summary>
        public static String getSqlInsert(object obj)
        {
            var retValue = "";

            var type = obj.GetType();

            //Return string to fill
            //Handle type
            if (type == typeof(SnapPlus.DejaDAL.LimeNames))
            {
                retValue = getSqlInsert((SnapPlus.DejaDAL.LimeNames)obj);
            }
            else if (type == typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.LimeNames>))
            {
                retValue = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.LimeNames>)obj);
            }

            return retValue;
        }

        /// <summary>
        /// Concatenates insert statements for dirty rows only, since clean rows add an empty
        /// string. Capacity counts characters but the test counts items: 150 items start at 200
        /// characters and 250 items at 2048, and the builder grows past either as needed.
        /// </summary>
        public static String getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.LimeNames> dbObjs)
        {
            const int Standard = 200;
            const int Large = 2048;
            //Standard allocation for most queries
            var capacity = Standard;
            //If Array is too large use a larger allocation
            if (dbObjs.Count > Standard)
                capacity = Large;

            var sb = new StringBuilder("", capacity);

            foreach (var dbObj in dbObjs)
            {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds the statement whether or not the row is dirty, after Validate. INSERT OR REPLACE
        /// overwrites a row with the same ID. A Name of North's Barn is written as 'North''s Barn',
        /// because doubling the quote is how SQLite escapes it; a null Name throws.
        /// </summary>
        public static String getSqlInsert(SnapPlus.DejaDAL.LimeNames dbObj)
        {
            var retValue = "";
            dbObj.Validate();
            try
            {
                retValue += "INSERT OR REPLACE INTO LimeNames";
                retValue += " (ID,farmID,Name)";
                retValue += " VALUES (";
                retValue = retValue + " '" + dbObj.ID.ToString() + "'";
                retValue = retValue + ",'" + dbObj.farmID.ToString() + "'";
                retValue = retValue + ",'" + dbObj.Name.Replace("'", "''") + "'";
                retValue += ");";
            }
            catch
            {
                throw;
            }

            return retValue;
        }

        /// <summary>
        /// Gives the same statement as the one-argument form but returns an empty string for a
        /// clean row. The test reads dbObj.IsDirty directly, so the IsDirty argument does not
        /// change the result.
        /// </summary>
        public static String getSqlInsert(SnapPlus.DejaDAL.LimeNames dbObj, bool IsDirty)
        {
            //Only return string if this object needs inserted, otherwise return empty string.
            var retValue = "";
            dbObj.Validate();
            try
            {
                if (dbObj.IsDirty)
                {
					retValue = "INSERT OR REPLACE INTO LimeNames";
					retValue += " (ID,farmID,Name)";
					retValue += " VALUES (";
					retValue = retValue + " '" + dbObj.ID.ToString() + "'";
					retValue = retValue + ",'" + dbObj.farmID.ToString() + "'";
					retValue = retValue + ",'" + dbObj.Name.Replace("'", "''") + "'";
					retValue += ");";
				}
            }
            catch
            {
                throw;
            }

            return retValue;
        }

        public static String getSqlUpdateWhere(object obj, string WhereSql)
        {
			return getSqlUpdateWhere((SnapPlus.DejaDAL.LimeNames)obj, WhereSql);
        }

        /// <summary>
        /// A blank clause makes the row's own ID the filter. Otherwise WHERE is prefixed unless the
        /// text already contains where anywhere, in any case; for example, farmID='x' becomes WHERE
        /// farmID='x'; preceded by one space. A null WhereSql throws on Trim.
        /// </summary>
        public static String getSqlUpdateWhere(SnapPlus.DejaDAL.LimeNames dbObj, string WhereSql)
        {
            var retValue = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                //Ensure where is in the front of the string
                if (!WhereSql.ToLower().Contains("where"))
                    WhereSql = "WHERE " + WhereSql;
            }
            //Ensure the string ends in a ';'
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is not in the SET list, so every matching row keeps its key and receives the
                // same farmID and Name.
                retValue = "UPDATE LimeNames SET ";
                retValue = retValue + " farmID='" + dbObj.farmID.ToString() + "'";
                retValue = retValue + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                retValue += WhereSql;
            }
            catch
            {
                throw;
            }

            return retValue;
        }

        public static String getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.LimeNames)obj);
        }

        /// <summary>
        /// Rewrites every non-key column of the row whose ID matches; no row changes if that ID
        /// does not exist.
        /// </summary>
        public static String getSqlUpdateByID(SnapPlus.DejaDAL.LimeNames dbObj)
        {
            var retValue = "";
            dbObj.Validate();
            try
            {
                retValue = "UPDATE LimeNames SET ";
                retValue = retValue + " farmID='" + dbObj.farmID.ToString() + "'";
                retValue = retValue + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                retValue = retValue + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return retValue;
        }

        /// <summary>
        /// Has no WHERE clause, so it empties the whole table; no semicolon is appended.
        /// </summary>
        public static String getSqlDeleteAll()
        {
            return ""
                + "DELETE FROM LimeNames";
        }

        public static String getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.LimeNames)obj);
        }

        /// <summary>
        /// Skips Validate, unlike the insert and update builders; only ID is read.
        /// </summary>
        public static String getSqlDeleteByID(SnapPlus.DejaDAL.LimeNames dbObj)
        {
            var retValue = "";

            try
            {
                retValue = ""
                    + "DELETE FROM LimeNames"
				+ " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return retValue;
        }

        #endregion SQLite Statements
    }
}
