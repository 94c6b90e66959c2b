using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;

using SnapPlus;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Builds the SQL text for ContactsXref, which links a contact to a parent record within a
    /// farm. The same generated pattern is used as for ContactNames.
    /// </summary>
    public class ContactsXref
    {
        #region Class Definition
        private getSql _sqlItem;

        /// <summary>
        /// Used to instantiate a new instance,and setup all the variables needed to get the code started.
        /// </summary>
        public ContactsXref()
        {
            // getSql is filled as a local value and then stored whole, since it is a value type.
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
        /// The getter returns a copy of the stored value, so edits to that copy are not kept unless
        /// assigned back.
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
        /// The base Select command used to get data from a ContactsXref.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM ContactsXref"; }
        }
        /// <summary>
        /// The Create Sql string for the ContactsXref.
        /// </summary>
        /// <returns></returns>
        public static string getSqlCreate()
        {
            string Sql = "";
            try
            {
                Sql += "CREATE TABLE IF NOT EXISTS ContactsXref (";
                Sql += "ID\t\t\t\tGuid,";
                Sql += "farmID\t\t\tGuid Not Null,";
                // contactID must exist in ContactNames when foreign keys are enforced.
                Sql += "contactID\t\tGuid Not Null,";
                // parentID has no foreign key, so the table it points into is not checked by
                // SQLite.
                Sql += "parentID\t\tGuid Not Null,";
                Sql += "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID),";
                Sql += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),";
                // Deleting a contact deletes its link rows when SQLite foreign key enforcement is
                // on.
                Sql += "CONSTRAINT fk_contactID\tFOREIGN KEY (contactID)\tREFERENCES ContactNames(ID)\t\tON DELETE CASCADE)";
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
            // Returns an empty string, so the caller adds no ordering and row order is whatever
            // SQLite returns.
            string Sql = "";

            return Sql;
        }

        /// <summary>
        /// Returns a string that can be used to Insert a record into a database.
        /// </summary>
        /// <param name="obj">A ContactsXref the is to be inserted..</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlInsert(object obj)
        {
            string Sql = "";

            // A null obj throws here.
            System.Type otype = obj.GetType();
            // Exact type match only. Any other type, including a subclass, yields an empty string.
            if (otype.Equals(typeof(SnapPlus.DejaDAL.ContactsXref)))
            { Sql = getSqlInsert((SnapPlus.DejaDAL.ContactsXref)obj); }
            else if (otype.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.ContactsXref>)))
            { Sql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.ContactsXref>)obj); }

            return Sql;
        }
        /// <summary>
        /// Returns a string that can be used to Insert a record into a database.
        /// </summary>
        /// <param name="dbObjs">An UndoRedoList of ContactsXref the is to be inserted.
        /// Only the IsDirty equal to true will be inserted.</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.ContactsXref> dbObjs)
        {
            // Initial capacity only. For example, 201 items start at 2048 characters.
            int len = 200;
            if (dbObjs.Count > 200) len = 2048;
            StringBuilder Sqlbldr = new StringBuilder("", len);
            foreach (SnapPlus.DejaDAL.ContactsXref dbObj in dbObjs)
            {
                // Clean items contribute nothing, so the joined text may be empty.
                Sqlbldr.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return Sqlbldr.ToString();
        }
        /// <summary>
        /// Returns a string that can be used to Insert a record into a database.
        /// </summary>
        /// <param name="dbObj">A ContactsXref the is to be inserted.</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlInsert(SnapPlus.DejaDAL.ContactsXref dbObj)
        {
            string Sql = "";

            // Validate runs before the IDs are read.
            dbObj.Validate();
            try
            {
                // Replaces any existing link with the same ID. When foreign keys are enforced,
                // contactID and farmID must still resolve or the statement fails.
                Sql = "INSERT OR REPLACE INTO ContactsXref";
                Sql += " (ID,farmID,contactID,parentID)";
                Sql += " VALUES (";
                // All four values are Guids written in their quoted hyphenated form. No escaping
                // is needed, since that form holds no quotes.
                Sql = Sql + " '" + dbObj.ID.ToString() + "'";
                Sql = Sql + ",'" + dbObj.farmID.ToString() + "'";
                Sql = Sql + ",'" + dbObj.contactID.ToString() + "'";
                Sql = Sql + ",'" + dbObj.parentID.ToString() + "'";
                Sql += ");";
            }
            catch { throw; }

            return Sql;
        }
        /// <summary>
        /// Returns a string that can be used to Insert a record into a database.
        /// </summary>
        /// <param name="dbObj">A ContactsXref the is to be inserted.</param>
        /// <param name="IsDirty">If IsDirty equal false then a "" empty string will be returned.</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlInsert(SnapPlus.DejaDAL.ContactsXref dbObj, bool IsDirty)
        {
            string Sql = "";

            dbObj.Validate();
            try
            {
                // A clean item is validated but produces an empty string.
                if (dbObj.IsDirty)
                {
                    Sql = "INSERT OR REPLACE INTO ContactsXref";
                    Sql += " (ID,farmID,contactID,parentID)";
                    Sql += " VALUES (";
                    Sql = Sql + " '" + dbObj.ID.ToString() + "'";
                    Sql = Sql + ",'" + dbObj.farmID.ToString() + "'";
                    Sql = Sql + ",'" + dbObj.contactID.ToString() + "'";
                    Sql = Sql + ",'" + dbObj.parentID.ToString() + "'";
                    Sql += ");";
                }
            }
            catch { throw; }

            return Sql;
        }

        /// <summary>
        /// Returns a string that can be used to Update an existing row in a database.
        /// </summary>
        /// <param name="obj">A ContactsXref the is to be updated.</param>
        /// <param name="WhereSql">A string that can either be blank (""), Containing a ID=Value, or a Complete where part of a sql Select statement.
        /// If blank, the obj.ID will be used to update the row in the table. If contains 'where', will use it to create the Sql string.</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // Throws InvalidCastException for any type other than ContactsXref.
            return getSqlUpdateWhere((SnapPlus.DejaDAL.ContactsXref)obj, WhereSql);
        }
        /// <summary>
        /// Returns a string that can be used to Update an existing row in a database.
        /// </summary>
        /// <param name="dbObj">A ContactsXref the is to be updated.</param>
        /// <param name="WhereSql">A string that can either be blank (""), Containing a ID=Value, or a Complete where part of a sql Select statement.
        /// If blank, the obj.ID will be used to update the row in the table. If contains 'where', will use it to create the Sql string.</param>
        /// <returns>>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.ContactsXref dbObj, string WhereSql)
        {
            string Sql = "";

            dbObj.Validate();
            // A null filter throws on Trim.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // A blank filter targets only this object's ID.
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                // Text containing "where" in any case is taken as a complete clause. Anything else
                // gets "WHERE " prepended.
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // The filter is raw SQL, so the caller must quote and escape its literals.
            WhereSql = " " + WhereSql + ";";
            try
            {
                Sql = "UPDATE ContactsXref SET ";
                // The key column ID is left out of SET, so a row keeps its ID.
                Sql = Sql + " farmID='" + dbObj.farmID.ToString() + "'";
                Sql = Sql + ",contactID='" + dbObj.contactID.ToString() + "'";
                Sql = Sql + ",parentID='" + dbObj.parentID.ToString() + "'";
                Sql += WhereSql;
            }
            catch { throw; }

            return Sql;
        }
        /// <summary>
        /// Returns a string that can be used to Update an existing row in a database. This can be used for a bulk upload.
        /// </summary>
        /// <param name="obj">A ContactsXref that will be used to create the Sql to update.</param>
        /// <returns>A string that can be used to update a value in the db.</returns>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.ContactsXref)obj);
        }
        /// <summary>
        /// Returns a string that can be used to Update an existing row in a database. This can be used for a bulk upload.
        /// </summary>
        /// <param name="dbObj">A ContactsXref that will be used to create the Sql to update.</param>
        /// <returns>A string that can be used to update a value in the db.</returns>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.ContactsXref dbObj)
        {
            string Sql = "";

            dbObj.Validate();
            try
            {
                Sql = "UPDATE ContactsXref SET ";
                Sql = Sql + " farmID='" + dbObj.farmID.ToString() + "'";
                Sql = Sql + ",contactID='" + dbObj.contactID.ToString() + "'";
                Sql = Sql + ",parentID='" + dbObj.parentID.ToString() + "'";
                // Only the row with this ID is changed. No match means nothing is updated.
                Sql = Sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return Sql;
        }
        /// <summary>
        /// Returns the string that can be used to Delete all the rows in a ContactsXref.
        /// </summary>
        /// <returns>A string that can be used to delete all the records in a ContactsXref.</returns>
        public static string getSqlDeleteAll()
        {
            string Sql = "";

            // Removes every link row for every farm, and leaves ContactNames untouched.
            Sql = "DELETE FROM ContactsXref";

            return Sql;
        }

        /// <summary>
        /// Returns the string that can be used to Delete a specific row in a ContactsXref.
        /// </summary>
        /// <param name="obj">The item to delete.</param>
        /// <returns>A string that can be used to delete a record in a ContactsXref.</returns>
        public static string getSqlDeleteByID(object obj)
        {
            // Throws InvalidCastException when obj is not a ContactsXref.
            return getSqlDeleteByID((SnapPlus.DejaDAL.ContactsXref)obj);
        }
        /// <summary>
        /// Returns the string that can be used to Delete a specific row in a ContactsXref.
        /// </summary>
        /// <param name="dbObj">The item to delete.</param>
        /// <returns>A string that can be used to delete a record in a ContactsXref.</returns>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.ContactsXref dbObj)
        {
            string Sql = "";

            try
            {
                // Deletes only the link. The contact it pointed to stays.
                Sql = "DELETE FROM ContactsXref WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return Sql;
        }
    }
}
