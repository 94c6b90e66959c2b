/*
 * Generates the SQL text for the ContactsXref table, whose rows each pair a farm and a contact
 * with a parentID, all stored as Guid columns. The constructor binds the static builders into a
 * getSql bundle exposed as SqlItem; the delegate types decide which overload each one uses. Insert
 * and update builders validate the record first and then write each Guid as quoted text. The
 * builders return strings only, and the table's schema ties contactID to ContactNames so that
 * deleting a contact can also remove its rows here.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// The record class in SnapPlus.BasicDAL has the same simple name, hence the fully qualified
    /// record type throughout.
    /// </summary>
    public class ContactsXref
    {
        /// <summary>
        /// Holds the bundle the constructor builds; a caller may replace it through the setter.
        /// </summary>
        private getSql _sqlItem;

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText
        {
            get { return "SELECT * FROM ContactsXref"; }
        }

        public ContactsXref()
        {
            // A fresh getSql per instance means changes to one instance's bundle do not reach
            // another.
            getSql sqlItem = new getSql();
            sqlItem.CommandText = CommandText;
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

            // IF NOT EXISTS leaves an existing ContactsXref table, its layout and its rows
            // untouched.
            strSql += "CREATE TABLE IF NOT EXISTS ContactsXref (";


            strSql += "ID\t\t\t\tGuid,";
            strSql += "farmID\t\t\tGuid Not Null,";
            strSql += "contactID\t\tGuid Not Null,";
            // parentID is required but, unlike farmID and contactID, has no foreign key, so the
            // database does not check what it points to.
            strSql += "parentID\t\tGuid Not Null,";

            strSql += "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID),";
            strSql += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),";
            // ON DELETE CASCADE removes the rows here that reference a deleted ContactNames row,
            // when the database enforces foreign keys; the closing parenthesis of the column list
            // ends this fragment.
            strSql += "CONSTRAINT fk_contactID\tFOREIGN KEY (contactID)\tREFERENCES ContactNames(ID)\t\tON DELETE CASCADE)";

            strSql += ";";

            return strSql;
        }

        public static string getSqlOrderBy()
        {
            string strSql = "";



            // Returns an empty string, so reads from this table get no ORDER BY and come back in
            // whatever order the database yields.
            return strSql;
        }

        public static string getSqlInsert(object obj)
        {
            string strSql = "";

            // Only an exact record type or an exact List of records matches; any other argument
            // returns an empty string, and null throws at GetType.
            Type type = obj.GetType();
            if (type.Equals(typeof(SnapPlus.BasicDAL.ContactsXref)))
            {
                strSql += getSqlInsert((SnapPlus.BasicDAL.ContactsXref)obj);
            }
            else if (type.Equals(typeof(List<SnapPlus.BasicDAL.ContactsXref>)))
            {
                strSql += getSqlInsert((List<SnapPlus.BasicDAL.ContactsXref>)obj);
            }

            return strSql;
        }

        /// <summary>
        /// This returns a series of replace statements that define the fields in the passed collection.
        /// </summary>
        /// <param name="dbObjs"></param>
        /// <returns></returns>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.ContactsXref> dbObjs)
        {
            // 200 or 2048 characters is just the starting capacity; the builder grows as needed,
            // and an empty list produces an empty string.
            int iHowBig = 200;
            if (dbObjs.Count > 200) { iHowBig = 2048; }
            StringBuilder sb = new StringBuilder("", iHowBig);
            foreach (SnapPlus.BasicDAL.ContactsXref dbObj in dbObjs)
            {
                // Statements end in semicolons, so the output is one statement per link in list
                // order.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sb.ToString();
        }

        /// <summary>
        /// This returns a Replace statement that defines the fields in the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.ContactsXref dbObj)
        {
            string strSql = "";

            // A failing Validate stops the method before any text is built.
            dbObj.Validate();

            try
            {
                // A stored row with the same ID is replaced whole, so this serves for both new and
                // changed links.
                strSql = "INSERT OR REPLACE INTO ContactsXref";
                strSql += " (ID,farmID,contactID,parentID)";
                strSql += " VALUES (";
                // All four values are Guids written as quoted text; none need quote doubling.
                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.farmID.ToString() + "'";
                strSql += ",'" + dbObj.contactID.ToString() + "'";
                strSql += ",'" + dbObj.parentID.ToString() + "'";
                strSql += ");";
            }
            catch
            {
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// This returns a Replace statement that defines the fields in the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.ContactsXref dbObj, Boolean IsDirty)
        {
            string strSql = "";

            // The batch builder uses this overload for each record.
            dbObj.Validate();

            try
            {
                strSql = "INSERT OR REPLACE INTO ContactsXref";
                strSql += " (ID,farmID,contactID,parentID)";
                strSql += " VALUES (";
                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.farmID.ToString() + "'";
                strSql += ",'" + dbObj.contactID.ToString() + "'";
                strSql += ",'" + dbObj.parentID.ToString() + "'";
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
            // Unchecked cast: a wrong type throws InvalidCastException, and null fails later at
            // Validate.
            return getSqlUpdateWhere((SnapPlus.BasicDAL.ContactsXref)obj, WhereSql);
        }

        /// <summary>
        /// This returns a Update Where statement that defines the fields, and the Where clause, in the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// /// <param name="WhereSql"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.ContactsXref dbObj, string WhereSql)
        {
            string strSql = "";
            dbObj.Validate();
            // A blank clause after trimming falls back to this record's ID; a null WhereSql
            // throws.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // Example: parentID='x' becomes " WHERE parentID='x';" after the prefix step and this
            // step.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // The three non-key columns are overwritten and ID is left as it was on each
                // matched row.
                strSql = "UPDATE ContactsXref SET ";
                strSql += " farmID='" + dbObj.farmID.ToString() + "'";
                strSql += ",contactID='" + dbObj.contactID.ToString() + "'";
                strSql += ",parentID='" + dbObj.parentID.ToString() + "'";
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
            return getSqlUpdateByID((SnapPlus.BasicDAL.ContactsXref)obj);
        }

        /// <summary>
        /// This returns a Update by ID statement that defines the fields in the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.ContactsXref dbObj)
        {
            string strSql = "";
            dbObj.Validate();

            try
            {
                strSql = "UPDATE ContactsXref SET ";
                strSql += " farmID='" + dbObj.farmID.ToString() + "'";
                strSql += ",contactID='" + dbObj.contactID.ToString() + "'";
                strSql += ",parentID='" + dbObj.parentID.ToString() + "'";
                // If no row has this ID, the update changes nothing and inserts nothing.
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

            // Removes every row in the table; this text alone has no trailing semicolon.
            strSql = "DELETE FROM ContactsXref";

            return strSql;
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.ContactsXref)obj);
        }

        /// <summary>
        /// This returns a Delete by ID statement that defines the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.ContactsXref dbObj)
        {
            string strSql = "";

            try
            {
                // Only ID is read, and no validation happens before building the delete.
                strSql = "DELETE FROM ContactsXref WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return strSql;
        }
    }
}
