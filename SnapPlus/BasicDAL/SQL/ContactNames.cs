/*
 * Turns SnapPlus.BasicDAL.ContactNames records into SQL text for the ContactNames table: its
 * creation, sorted reading, whole-record inserts and updates, and deletes. The constructor packs
 * the static builders into a getSql bundle exposed as SqlItem, and the delegate types pick which
 * overload of each builder is bound. The builders return strings and touch no database. A record
 * passes through Validate before its fields are read for an insert or update. All nineteen text
 * columns are written as quoted literals with embedded single quotes doubled, and the integer
 * TypeMask is written bare.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// Its simple name matches the record class in SnapPlus.BasicDAL, so every record reference
    /// here spells out the full namespace to avoid resolving to this class.
    /// </summary>
    public class ContactNames
    {
        /// <summary>
        /// Delegate bundle filled by the constructor; the setter allows it to be replaced later.
        /// </summary>
        private getSql _sqlItem;

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Selects every column with no sort order; getSqlOrderBy supplies that clause separately.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM ContactNames"; }
        }

        public ContactNames()
        {
            // Each instance builds its own getSql, so instances never share or overwrite one
            // another's bundle.
            getSql sqlItem = new getSql();
            sqlItem.CommandText = CommandText;
            // These assignments bind the static methods without running them; SQL text is produced
            // only when a delegate is invoked.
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

            // Running this on a database that already has ContactNames changes nothing, because IF
            // NOT EXISTS skips creation and leaves the existing columns as they are.
            strSql += "CREATE TABLE IF NOT EXISTS ContactNames (";


            // The fragments are concatenated with no newlines, so the tabs are the only whitespace
            // separating each name from its type.
            strSql += "    ID\t\t\t\tGuid,";
            strSql += "farmID\t\t\tGuid Not Null,";
            // TypeMask is the table's only integer column and defaults to 0 when an insert omits
            // it.
            strSql += "TypeMask\t\tInteger\t \tDefault '0',";
            strSql += "FirstName\t\tText,";
            strSql += "LastName\t\tText,";
            // FullName is stored as a column of its own; nothing in this class derives it from
            // FirstName and LastName.
            strSql += "FullName\t\tText,";
            strSql += "OrgName\t\t\tText,";
            strSql += "License\t\t\tText,";
            strSql += "Addr1\t\t\tText,";
            strSql += "Addr2\t\t\tText,";
            strSql += "City\t\t\tText,";
            strSql += "StateAbbr\t\tText,";
            strSql += "County\t\t\tText,";
            strSql += "ZipCode\t\t\tText,";
            strSql += "Phone1\t \t\tText,";
            strSql += "Phone2\t \t\tText,";
            strSql += "Cell\t\t\tText,";
            strSql += "Fax\t\t\t\tText,";
            strSql += "Email\t\t\tText,";
            strSql += "Url\t\t\t\tText,";
            strSql += "Notes\t\t\tText,";

            // ID as primary key is what lets the INSERT OR REPLACE builders overwrite a stored
            // contact with the same ID rather than fail.
            strSql += "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID),";
            // The final parenthesis closing the column list sits inside this fragment, so the
            // semicolon appended next completes the statement.
            strSql += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))";

            strSql += ";";

            return strSql;
        }

        public static string getSqlOrderBy()
        {
            string strSql = "";

            // Contacts sort by FullName only; the clause carries no leading space, so it needs a
            // separator when placed after CommandText.
            strSql += "ORDER BY FullName";

            return strSql;
        }

        public static string getSqlInsert(object obj)
        {
            string strSql = "";

            // Only the exact types match: a single record goes to the one-record builder, a List
            // of records to the batch builder, and any other type, including a subclass, produces
            // an empty string. Passing null throws at GetType.
            Type type = obj.GetType();
            if (type.Equals(typeof(SnapPlus.BasicDAL.ContactNames)))
            {
                strSql += getSqlInsert((SnapPlus.BasicDAL.ContactNames)obj);
            }
            else if (type.Equals(typeof(List<SnapPlus.BasicDAL.ContactNames>)))
            {
                strSql += getSqlInsert((List<SnapPlus.BasicDAL.ContactNames>)obj);
            }

            return strSql;
        }

        /// <summary>
        /// This returns a series of replace statements that define the fields in the passed collection.
        /// </summary>
        /// <param name="dbObjs"></param>
        /// <returns></returns>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.ContactNames> dbObjs)
        {
            // 200 or 2048 is only the starting capacity, chosen by whether the list holds more
            // than 200 records; the builder grows past it as needed, and an empty list yields an
            // empty string.
            int iHowBig = 200;
            if (dbObjs.Count > 200) { iHowBig = 2048; }
            StringBuilder sb = new StringBuilder("", iHowBig);
            foreach (SnapPlus.BasicDAL.ContactNames dbObj in dbObjs)
            {
                // Each appended statement ends with its own semicolon, so the result is a run of
                // separate statements, one per contact, in list order.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sb.ToString();
        }

        /// <summary>
        /// This returns a Replace statement that defines the fields in the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.ContactNames dbObj)
        {
            string strSql = "";

            // Validate is called first; if it throws, nothing is returned and the exception
            // reaches the caller.
            dbObj.Validate();

            try
            {
                // INSERT OR REPLACE removes any stored row sharing this ID before inserting, so a
                // single statement serves both new and edited contacts.
                strSql = "INSERT OR REPLACE INTO ContactNames";
                // Twenty-one columns are listed; the values below must appear in exactly this
                // order, so a new column needs an entry in both places.
                strSql += " (ID,farmID,TypeMask,FirstName,LastName,FullName,OrgName,License,Addr1,Addr2,City,StateAbbr,County,ZipCode,Phone1,Phone2,Cell,Fax,Email,Url,Notes)";
                strSql += " VALUES (";
                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.farmID.ToString() + "'";
                // TypeMask is written without quotes because it is the one numeric column; the two
                // Guid values above are quoted.
                strSql += "," + dbObj.TypeMask.ToString();
                // Each text field is wrapped in quotes after every single quote is doubled, so a
                // name such as D'Arcy becomes 'D''Arcy'. Any of these properties being null throws
                // a NullReferenceException at its Replace call.
                strSql += ",'" + dbObj.FirstName.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.LastName.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.FullName.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.OrgName.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.License.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Addr1.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Addr2.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.City.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.County.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.ZipCode.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Phone1.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Phone2.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Cell.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Fax.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Email.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Url.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                strSql += ");";
            }
            catch
            {
                // Rethrowing with a bare throw keeps the original exception and stack, so callers
                // see the failure as if the try block were absent.
                throw;
            }

            return strSql;
        }

        /// <summary>
        /// This returns a Replace statement that defines the fields in the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.ContactNames dbObj, Boolean IsDirty)
        {
            string strSql = "";

            // The batch builder calls this overload once per contact.
            dbObj.Validate();

            try
            {
                strSql = "INSERT OR REPLACE INTO ContactNames";
                strSql += " (ID,farmID,TypeMask,FirstName,LastName,FullName,OrgName,License,Addr1,Addr2,City,StateAbbr,County,ZipCode,Phone1,Phone2,Cell,Fax,Email,Url,Notes)";
                strSql += " VALUES (";
                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.farmID.ToString() + "'";
                strSql += "," + dbObj.TypeMask.ToString();
                strSql += ",'" + dbObj.FirstName.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.LastName.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.FullName.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.OrgName.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.License.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Addr1.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Addr2.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.City.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.County.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.ZipCode.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Phone1.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Phone2.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Cell.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Fax.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Email.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Url.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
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
            // The cast is not checked first: a non-record argument throws InvalidCastException,
            // and null gets through the cast only to fail at Validate.
            return getSqlUpdateWhere((SnapPlus.BasicDAL.ContactNames)obj, WhereSql);
        }

        /// <summary>
        /// This returns a Update Where statement that defines the fields, and the Where clause, in the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// /// <param name="WhereSql"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.ContactNames dbObj, string WhereSql)
        {
            string strSql = "";
            dbObj.Validate();
            // After trimming, an all-space clause counts as empty and the statement defaults to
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
            // Example: StateAbbr='WI' becomes WHERE StateAbbr='WI' above, then " WHERE
            // StateAbbr='WI';" here, appended straight after the Notes assignment.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // Every column except ID is assigned, so a matching row takes on all of this
                // record's values while keeping its own key; with a broad clause, every matched
                // row gets the same values.
                strSql = "UPDATE ContactNames SET ";
                strSql += " farmID='" + dbObj.farmID.ToString() + "'";
                strSql += ",TypeMask=" + dbObj.TypeMask.ToString();
                strSql += ",FirstName='" + dbObj.FirstName.Replace("'", "''") + "'";
                strSql += ",LastName='" + dbObj.LastName.Replace("'", "''") + "'";
                strSql += ",FullName='" + dbObj.FullName.Replace("'", "''") + "'";
                strSql += ",OrgName='" + dbObj.OrgName.Replace("'", "''") + "'";
                strSql += ",License='" + dbObj.License.Replace("'", "''") + "'";
                strSql += ",Addr1='" + dbObj.Addr1.Replace("'", "''") + "'";
                strSql += ",Addr2='" + dbObj.Addr2.Replace("'", "''") + "'";
                strSql += ",City='" + dbObj.City.Replace("'", "''") + "'";
                strSql += ",StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
                strSql += ",County='" + dbObj.County.Replace("'", "''") + "'";
                strSql += ",ZipCode='" + dbObj.ZipCode.Replace("'", "''") + "'";
                strSql += ",Phone1='" + dbObj.Phone1.Replace("'", "''") + "'";
                strSql += ",Phone2='" + dbObj.Phone2.Replace("'", "''") + "'";
                strSql += ",Cell='" + dbObj.Cell.Replace("'", "''") + "'";
                strSql += ",Fax='" + dbObj.Fax.Replace("'", "''") + "'";
                strSql += ",Email='" + dbObj.Email.Replace("'", "''") + "'";
                strSql += ",Url='" + dbObj.Url.Replace("'", "''") + "'";
                strSql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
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
            return getSqlUpdateByID((SnapPlus.BasicDAL.ContactNames)obj);
        }

        /// <summary>
        /// This returns a Update by ID statement that defines the fields in the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.ContactNames dbObj)
        {
            string strSql = "";
            dbObj.Validate();

            try
            {
                strSql = "UPDATE ContactNames SET ";
                strSql += " farmID='" + dbObj.farmID.ToString() + "'";
                strSql += ",TypeMask=" + dbObj.TypeMask.ToString();
                strSql += ",FirstName='" + dbObj.FirstName.Replace("'", "''") + "'";
                strSql += ",LastName='" + dbObj.LastName.Replace("'", "''") + "'";
                strSql += ",FullName='" + dbObj.FullName.Replace("'", "''") + "'";
                strSql += ",OrgName='" + dbObj.OrgName.Replace("'", "''") + "'";
                strSql += ",License='" + dbObj.License.Replace("'", "''") + "'";
                strSql += ",Addr1='" + dbObj.Addr1.Replace("'", "''") + "'";
                strSql += ",Addr2='" + dbObj.Addr2.Replace("'", "''") + "'";
                strSql += ",City='" + dbObj.City.Replace("'", "''") + "'";
                strSql += ",StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
                strSql += ",County='" + dbObj.County.Replace("'", "''") + "'";
                strSql += ",ZipCode='" + dbObj.ZipCode.Replace("'", "''") + "'";
                strSql += ",Phone1='" + dbObj.Phone1.Replace("'", "''") + "'";
                strSql += ",Phone2='" + dbObj.Phone2.Replace("'", "''") + "'";
                strSql += ",Cell='" + dbObj.Cell.Replace("'", "''") + "'";
                strSql += ",Fax='" + dbObj.Fax.Replace("'", "''") + "'";
                strSql += ",Email='" + dbObj.Email.Replace("'", "''") + "'";
                strSql += ",Url='" + dbObj.Url.Replace("'", "''") + "'";
                strSql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                // Matching is by this record's ID alone; if no row has that ID, nothing changes
                // and no row is added.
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

            // Without a WHERE clause this deletes every contact; the text has no trailing
            // semicolon, unlike the other builders.
            strSql = "DELETE FROM ContactNames";

            return strSql;
        }

        public static string getSqlDeleteByID(object obj)
        {
            // Casts unchecked, like the update wrappers, so a wrong type throws
            // InvalidCastException.
            return getSqlDeleteByID((SnapPlus.BasicDAL.ContactNames)obj);
        }

        /// <summary>
        /// This returns a Delete by ID statement that defines the passed class object.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.ContactNames dbObj)
        {
            string strSql = "";

            try
            {
                // Only ID is read and Validate is never called, so the text fields need not hold
                // anything for a delete to be built.
                strSql = "DELETE FROM ContactNames WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return strSql;
        }
    }
}
