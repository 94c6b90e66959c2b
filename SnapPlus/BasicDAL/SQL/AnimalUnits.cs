/*
 * Builds the SQL text that creates, fills, updates, deletes and reads the AnimalUnits table from
 * SnapPlus.BasicDAL.AnimalUnits records. The constructor binds the static builders into a getSql
 * object, so a caller can reach them through SqlItem without naming this class. Each delegate's
 * signature decides which overload of a builder gets bound. Every builder only returns a string
 * and runs nothing itself. The record-taking insert and update builders call Validate before
 * reading any field, and text values have single quotes doubled before being placed between
 * quotes.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// Shares its simple name with the record class in SnapPlus.BasicDAL, which is why every
    /// reference to the record below is written with its full namespace.
    /// </summary>
    public class AnimalUnits
    {
        /// <summary>
        /// Holds the delegate bundle built by the constructor; the public setter lets a caller
        /// replace it after construction.
        /// </summary>
        private getSql _sqlItem;

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Static, so it can be read without an instance; it selects every column and carries no
        /// sort order, which getSqlOrderBy returns separately.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM AnimalUnits"; }
        }

        public AnimalUnits()
        {
            // A new getSql is made per instance, so changing one instance's bundle leaves other
            // instances untouched.
            getSql sqlItem = new getSql();
            sqlItem.CommandText = CommandText;
            // Method groups are assigned, not called, so no SQL is built until a delegate is
            // invoked.
            sqlItem.Create = getSqlCreate;
            sqlItem.OrderBy = getSqlOrderBy;
            sqlItem.DeleteAll = getSqlDeleteAll;
            sqlItem.DeleteAllByID = getSqlDeleteByID;
            sqlItem.Insert = getSqlInsert;
            sqlItem.UpdateWhere = getSqlUpdateWhere;
            sqlItem.UpdateByID = getSqlUpdateByID;
            SqlItem = sqlItem;
        }

        public static string getSqlCreate()
        {
            string strSql = "";

            // IF NOT EXISTS makes this a no-op when the table is already present, so an existing
            // table keeps its old column layout and its rows.
            strSql += "CREATE TABLE IF NOT EXISTS AnimalUnits (";


            // The pieces are joined with no line breaks; the tab characters are the only
            // whitespace between each column name and its type.
            strSql += "    ID\t\t\t\tGuid,";
            strSql += "farmID\t\t\tGuid Not Null,";
            strSql += "CropYear\t\tInteger Not Null Default '0',";
            strSql += "AnimalCode\t\tInteger,";
            strSql += "AnimalType\t\tText,";
            strSql += "StateNumber\t\tInteger\t Default '0',";
            strSql += "StateUnits\t\tInteger\t Default '0',";
            strSql += "FederalNumber\tInteger\t Default '0',";
            strSql += "FederalUnits\tInteger\t Default '0',";

            // ID is the primary key, and that uniqueness is what lets the INSERT OR REPLACE
            // statements below overwrite a row with the same ID instead of failing.
            strSql += "CONSTRAINT pk_ID  \t\tPRIMARY KEY (ID),";
            // The closing parenthesis of the column list is inside this string, so the semicolon
            // added next ends the statement.
            strSql += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))";

            strSql += ";";

            return strSql;
        }

        public static string getSqlOrderBy()
        {
            string strSql = "";

            // Rows sort by crop year and, within one year, by animal code; the clause has no
            // leading space, so it needs a separator when placed after CommandText.
            strSql += "ORDER BY CropYear,AnimalCode";

            return strSql;
        }

        public static string getSqlInsert(object obj)
        {
            string strSql = "";

            // Dispatch uses the exact runtime type: a record goes to the one-record builder, a
            // List of records to the batch builder, and anything else, including a subclass,
            // yields an empty string. A null argument throws at GetType.
            Type type = obj.GetType();
            if (type.Equals(typeof(SnapPlus.BasicDAL.AnimalUnits)))
            {
                strSql += getSqlInsert((SnapPlus.BasicDAL.AnimalUnits)obj);
            }
            else if (type.Equals(typeof(List<SnapPlus.BasicDAL.AnimalUnits>)))
            {
                strSql += getSqlInsert((List<SnapPlus.BasicDAL.AnimalUnits>)obj);
            }

            return strSql;
        }

        /// <summary>
        /// This returns a series of replace statements that define the fields in the passed collection.
        /// </summary>
        /// <param name="dbObjs"></param>
        /// <returns></returns>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.AnimalUnits> dbObjs)
        {
            // The capacity is only a starting size, 200 characters for up to 200 records and 2048
            // above that; the builder grows as needed either way, and an empty list returns an
            // empty string.
            int iHowBig = 200;
            if (dbObjs.Count > 200) { iHowBig = 2048; }
            StringBuilder sb = new StringBuilder("", iHowBig);
            foreach (SnapPlus.BasicDAL.AnimalUnits dbObj in dbObjs)
            {
                // Each statement already ends in a semicolon, so appending them back to back gives
                // one batch of separate statements in list order.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sb.ToString();
        }

        /// <summary>
        /// This returns a Replace statement that defines the fields in the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.AnimalUnits dbObj)
        {
            string strSql = "";

            // Validate runs before any field is read; if it throws, the exception reaches the
            // caller and no statement is returned.
            dbObj.Validate();

            try
            {
                // INSERT OR REPLACE removes any row whose ID matches and inserts this one, so the
                // same statement both adds new records and rewrites stored ones.
                strSql = "INSERT OR REPLACE INTO AnimalUnits";
                // The values appended below must follow this column order exactly; a new column
                // has to be added in both places.
                strSql += " (ID,farmID,CropYear,AnimalCode,AnimalType,StateNumber,StateUnits,FederalNumber,FederalUnits)";
                strSql += " VALUES (";
                // Guid values go in as quoted text, while the integer fields are written bare.
                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.farmID.ToString() + "'";
                strSql += "," + dbObj.CropYear.ToString();
                strSql += "," + dbObj.AnimalCode.ToString() + "";
                // Doubling quotes turns a value such as Ewe's into the literal 'Ewe''s'; a null
                // AnimalType throws here.
                strSql += ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
                strSql += "," + dbObj.StateNumber.ToString();
                strSql += "," + dbObj.StateUnits.ToString();
                strSql += "," + dbObj.FederalNumber.ToString();
                strSql += "," + dbObj.FederalUnits.ToString();
                strSql += ");";
            }
            catch
            {
                // The bare throw rethrows the same exception with its stack intact, so callers see
                // failures exactly as if there were no try block.
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// This returns a Replace statement that defines the fields in the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.AnimalUnits dbObj, Boolean IsDirty)
        {
            string strSql = "";

            // This is the overload the batch builder calls, once per record.
            dbObj.Validate();

            try
            {
                strSql = "INSERT OR REPLACE INTO AnimalUnits";
                strSql += " (ID,farmID,CropYear,AnimalCode,AnimalType,StateNumber,StateUnits,FederalNumber,FederalUnits)";
                strSql += " VALUES (";
                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.farmID.ToString() + "'";
                strSql += "," + dbObj.CropYear.ToString();
                strSql += "," + dbObj.AnimalCode.ToString() + "";
                strSql += ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
                strSql += "," + dbObj.StateNumber.ToString();
                strSql += "," + dbObj.StateUnits.ToString();
                strSql += "," + dbObj.FederalNumber.ToString();
                strSql += "," + dbObj.FederalUnits.ToString();
                strSql += ");";
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // The cast is unchecked, so any non-record argument throws InvalidCastException; a
            // null passes the cast and fails at Validate.
            return getSqlUpdateWhere((SnapPlus.BasicDAL.AnimalUnits)obj, WhereSql);
        }

        /// <summary>
        /// This returns a Update Where statement that defines the fields, and the Where clause, in the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// /// <param name="WhereSql"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.AnimalUnits dbObj, string WhereSql)
        {
            string strSql = "";
            dbObj.Validate();
            // Trimming first makes a clause of only spaces count as empty, which falls back to
            // matching this record's ID; a null WhereSql throws here.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // Example: CropYear=2010 becomes WHERE CropYear=2010 above and then " WHERE
            // CropYear=2010;" here, appended straight after the last SET item.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is never in the SET list, so updates keep each row's key and only the other
                // eight columns change.
                strSql = "UPDATE AnimalUnits SET ";
                strSql += " farmID='" + dbObj.farmID.ToString() + "'";
                strSql += ",CropYear=" + dbObj.CropYear.ToString();
                strSql += ",AnimalCode=" + dbObj.AnimalCode.ToString();
                strSql += ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";
                strSql += ",StateNumber=" + dbObj.StateNumber.ToString();
                strSql += ",StateUnits=" + dbObj.StateUnits.ToString();
                strSql += ",FederalNumber=" + dbObj.FederalNumber.ToString();
                strSql += ",FederalUnits=" + dbObj.FederalUnits.ToString();
                strSql += WhereSql;
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.AnimalUnits)obj);
        }

        /// <summary>
        /// This returns a Update by ID statement that defines the fields in the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.AnimalUnits dbObj)
        {
            string strSql = "";
            dbObj.Validate();

            try
            {
                strSql = "UPDATE AnimalUnits SET ";
                strSql += " farmID='" + dbObj.farmID.ToString() + "'";
                strSql += ",CropYear=" + dbObj.CropYear.ToString();
                strSql += ",AnimalCode=" + dbObj.AnimalCode.ToString();
                strSql += ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";
                strSql += ",StateNumber=" + dbObj.StateNumber.ToString();
                strSql += ",StateUnits=" + dbObj.StateUnits.ToString();
                strSql += ",FederalNumber=" + dbObj.FederalNumber.ToString();
                strSql += ",FederalUnits=" + dbObj.FederalUnits.ToString();
                // If no stored row has this ID, the statement changes zero rows; nothing here
                // inserts the record.
                strSql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        public static string getSqlDeleteAll()
        {
            string strSql = "";

            // With no WHERE clause this removes every row in the table; unlike the other builders,
            // the text has no trailing semicolon.
            strSql = "DELETE FROM AnimalUnits";

            return strSql;
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.AnimalUnits)obj);
        }

        /// <summary>
        /// This returns a Delete by ID statement that defines the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.AnimalUnits dbObj)
        {
            string strSql = "";

            try
            {
                // Only ID is read and Validate is not called, so a record is deleted by key
                // whatever its other fields hold.
                strSql = "DELETE FROM AnimalUnits WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return strSql;
        }
    }
}
