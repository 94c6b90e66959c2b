using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;

using SnapPlus;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Builds the SQL text for the ContactNames table; every statement is assembled as a literal
    /// string, so every text value must pass through the quote doubling shown below.
    /// </summary>
    public class ContactNames
    {
        #region Class Definition
        private getSql _sqlItem;

        /// <summary>
        /// Used to instantiate a new instance,and setup all the variables needed to get the code started.
        /// </summary>
        public ContactNames()
        {
            // default(getSql) gives a value whose fields are set one by one here. This only works
            // because getSql is a value type, so it is filled as a local and then stored whole
            // through SqlItem.
            getSql XSql = default(getSql);
            // Each method group is bound to the getSql field whose delegate signature it matches.
            // For the overloaded names, that is the overload taking object.
            XSql.CommandText = CommandText;
            XSql.Create = getSqlCreate;
            XSql.OrderBy = getSqlOrderBy;
            XSql.DeleteAll = getSqlDeleteAll;
            XSql.DeleteAllByID = getSqlDeleteByID;
            XSql.Insert = getSqlInsert;
            XSql.UpdateWhere = getSqlUpdateWhere;
            XSql.UpdateByID = getSqlUpdateByID;

            // SqlItem hands out a copy, so a caller who changes a field on the returned value does
            // not change the stored one until it is assigned back.
            this.SqlItem = XSql;
        }
        #endregion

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
        /// The base Select command used to get data from a ContactNames.
        /// </summary>
        public static string CommandText
        {
            // Plain SELECT with no WHERE or ORDER BY. getSqlOrderBy supplies the ordering text
            // separately.
            get { return "SELECT * FROM ContactNames"; }
        }
        /// <summary>
        /// The Create Sql string for the ContactNames.
        /// </summary>
        /// <returns></returns>
        public static string getSqlCreate()
        {
            // The tabs and leading spaces inside the pieces are only whitespace to SQLite and do
            // not change the schema.
            string Sql = "";
            try
            {
                Sql += "CREATE TABLE IF NOT EXISTS ContactNames (";
                Sql += "    ID\t\t\t\tGuid,";
                // Guid is not an SQLite type name, so the column gets NUMERIC affinity. Hyphenated
                // Guid text cannot convert to a number and is kept as text.
                Sql += "farmID\t\t\tGuid Not Null,";
                // The default is written as the string '0', and integer affinity stores it as the
                // number 0.
                Sql += "TypeMask\t\tInteger\t \tDefault '0',";
                Sql += "FirstName\t\tText,";
                Sql += "LastName\t\tText,";
                Sql += "FullName\t\tText,";
                Sql += "OrgName\t\t\tText,";
                Sql += "License\t\t\tText,";
                Sql += "Addr1\t\t\tText,";
                Sql += "Addr2\t\t\tText,";
                Sql += "City\t\t\tText,";
                Sql += "StateAbbr\t\tText,";
                Sql += "County\t\t\tText,";
                Sql += "ZipCode\t\t\tText,";
                Sql += "Phone1\t \t\tText,";
                Sql += "Phone2\t \t\tText,";
                Sql += "Cell\t\t\tText,";
                Sql += "Fax\t\t\t\tText,";
                Sql += "Email\t\t\tText,";
                Sql += "Url\t\t\t\tText,";
                Sql += "Notes\t\t\tText,";
                // ID is the primary key, so INSERT OR REPLACE below treats an existing row with
                // the same ID as the one to replace.
                Sql += "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID),";
                // farmID must name a row in Farms when SQLite foreign key enforcement is on.
                // Otherwise the constraint is only recorded.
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

            // Contacts come back sorted by FullName, so two rows with the same FullName have no
            // defined order between them.
            Sql += "ORDER BY FullName";

            return Sql;
        }

        /// <summary>
        /// Returns a string that can be used to Insert a record into a database.
        /// </summary>
        /// <param name="obj">A ContactNames the is to be inserted..</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlInsert(object obj)
        {
            // Stays empty when obj is neither of the two exact types checked below.
            string Sql = "";

            // A null obj throws here, before any type check.
            System.Type otype = obj.GetType();
            // The match is on the exact runtime type, so a subclass of either type falls through
            // and gets an empty string.
            if (otype.Equals(typeof(SnapPlus.DejaDAL.ContactNames)))
            { Sql = getSqlInsert((SnapPlus.DejaDAL.ContactNames)obj); }
            else if (otype.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.ContactNames>)))
            { Sql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.ContactNames>)obj); }

            return Sql;
        }
        /// <summary>
        /// Returns a string that can be used to Insert a record into a database.
        /// </summary>
        /// <param name="dbObjs">An UndoRedoList of ContactNames the is to be inserted.
        /// Only the IsDirty equal to true will be inserted.</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.ContactNames> dbObjs)
        {
            // This is only an initial capacity hint, and the builder grows as needed. For example,
            // 300 items start at 2048 characters and 50 items start at 200.
            int len = 200;
            if (dbObjs.Count > 200) len = 2048;
            StringBuilder Sqlbldr = new StringBuilder("", len);
            foreach (SnapPlus.DejaDAL.ContactNames dbObj in dbObjs)
            {
                // Clean items add an empty string, so the result can hold any number of
                // statements, each ending in ';', or be empty.
                Sqlbldr.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return Sqlbldr.ToString();
        }
        /// <summary>
        /// Returns a string that can be used to Insert a record into a database.
        /// </summary>
        /// <param name="dbObj">A ContactNames the is to be inserted.</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlInsert(SnapPlus.DejaDAL.ContactNames dbObj)
        {
            string Sql = "";

            // Validate runs before any field is read. After it, every text field used below must
            // be non-null, because Replace on null throws NullReferenceException.
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE lets the same statement create a new row or overwrite one with
                // the same ID.
                Sql = "INSERT OR REPLACE INTO ContactNames";
                Sql += " (ID,farmID,TypeMask,FirstName,LastName,FullName,OrgName,License,Addr1,Addr2,City,StateAbbr,County,ZipCode,Phone1,Phone2,Cell,Fax,Email,Url,Notes)";
                Sql += " VALUES (";
                // Guid.ToString gives the hyphenated 36-character form, which is quoted so it is
                // stored as text.
                Sql = Sql + " '" + dbObj.ID.ToString() + "'";
                Sql = Sql + ",'" + dbObj.farmID.ToString() + "'";
                // TypeMask is written unquoted as a number.
                Sql = Sql + "," + dbObj.TypeMask;
                // Doubling single quotes is the SQL literal escape. For example, O'Neil is written
                // as 'O''Neil'.
                Sql = Sql + ",'" + dbObj.FirstName.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.LastName.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.FullName.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.OrgName.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.License.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.Addr1.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.Addr2.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.City.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.County.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.ZipCode.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.Phone1.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.Phone2.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.Cell.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.Fax.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.Email.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.Url.Replace("'", "''") + "'";
                Sql = Sql + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                Sql += ");";
            }
            catch { throw; }

            return Sql;
        }
        /// <summary>
        /// Returns a string that can be used to Insert a record into a database.
        /// </summary>
        /// <param name="dbObj">A ContactNames the is to be inserted.</param>
        /// <param name="IsDirty">If IsDirty equal false then a "" empty string will be returned.</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlInsert(SnapPlus.DejaDAL.ContactNames dbObj, bool IsDirty)
        {
            string Sql = "";

            dbObj.Validate();
            try
            {
                // Only an item marked dirty produces SQL. A clean item returns an empty string but
                // is still validated first.
                if (dbObj.IsDirty)
                {
                    Sql = "INSERT OR REPLACE INTO ContactNames";
                    Sql += " (ID,farmID,TypeMask,FirstName,LastName,FullName,OrgName,License,Addr1,Addr2,City,StateAbbr,County,ZipCode,Phone1,Phone2,Cell,Fax,Email,Url,Notes)";
                    Sql += " VALUES (";
                    // The column order here must match the column list above, one value per
                    // column, 21 in all.
                    Sql = Sql + " '" + dbObj.ID.ToString() + "'";
                    Sql = Sql + ",'" + dbObj.farmID.ToString() + "'";
                    Sql = Sql + "," + dbObj.TypeMask;
                    Sql = Sql + ",'" + dbObj.FirstName.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.LastName.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.FullName.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.OrgName.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.License.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.Addr1.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.Addr2.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.City.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.County.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.ZipCode.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.Phone1.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.Phone2.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.Cell.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.Fax.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.Email.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.Url.Replace("'", "''") + "'";
                    Sql = Sql + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                    Sql += ");";
                }
            }
            catch { throw; }

            return Sql;
        }

        /// <summary>
        /// Returns a string that can be used to Update an existing row in a database.
        /// </summary>
        /// <param name="obj">A ContactNames the is to be updated.</param>
        /// <param name="WhereSql">A string that can either be blank (""), Containing a ID=Value, or a Complete where part of a sql Select statement.
        /// If blank, the obj.ID will be used to update the row in the table. If contains 'where', will use it to create the Sql string.</param>
        /// <returns>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // The cast throws InvalidCastException when obj is not a ContactNames.
            return getSqlUpdateWhere((SnapPlus.DejaDAL.ContactNames)obj, WhereSql);
        }
        /// <summary>
        /// Returns a string that can be used to Update an existing row in a database.
        /// </summary>
        /// <param name="dbObj">A ContactNames the is to be updated.</param>
        /// <param name="WhereSql">A string that can either be blank (""), Containing a ID=Value, or a Complete where part of a sql Select statement.
        /// If blank, the obj.ID will be used to update the row in the table. If contains 'where', will use it to create the Sql string.</param>
        /// <returns>>A String that can be used to execute an Sqlite command.</returns>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.ContactNames dbObj, string WhereSql)
        {
            string Sql = "";

            dbObj.Validate();
            // WhereSql must not be null, because Trim throws on null.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // A blank filter updates only the row with this object's ID.
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                // The test is a case-insensitive substring check, so any text containing "where"
                // anywhere is used as given. Other text gets "WHERE " in front.
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // The filter text is appended as raw SQL, so any literal it contains must already be
            // quoted and escaped by the caller.
            WhereSql = " " + WhereSql + ";";
            try
            {
                Sql = "UPDATE ContactNames SET ";
                // ID is not in the SET list, so an update never changes a row's key.
                Sql = Sql + " farmID='" + dbObj.farmID.ToString() + "'";
                Sql = Sql + ",TypeMask=" + dbObj.TypeMask;
                Sql = Sql + ",FirstName='" + dbObj.FirstName.Replace("'", "''") + "'";
                Sql = Sql + ",LastName='" + dbObj.LastName.Replace("'", "''") + "'";
                Sql = Sql + ",FullName='" + dbObj.FullName.Replace("'", "''") + "'";
                Sql = Sql + ",OrgName='" + dbObj.OrgName.Replace("'", "''") + "'";
                Sql = Sql + ",License='" + dbObj.License.Replace("'", "''") + "'";
                Sql = Sql + ",Addr1='" + dbObj.Addr1.Replace("'", "''") + "'";
                Sql = Sql + ",Addr2='" + dbObj.Addr2.Replace("'", "''") + "'";
                Sql = Sql + ",City='" + dbObj.City.Replace("'", "''") + "'";
                Sql = Sql + ",StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
                Sql = Sql + ",County='" + dbObj.County.Replace("'", "''") + "'";
                Sql = Sql + ",ZipCode='" + dbObj.ZipCode.Replace("'", "''") + "'";
                Sql = Sql + ",Phone1='" + dbObj.Phone1.Replace("'", "''") + "'";
                Sql = Sql + ",Phone2='" + dbObj.Phone2.Replace("'", "''") + "'";
                Sql = Sql + ",Cell='" + dbObj.Cell.Replace("'", "''") + "'";
                Sql = Sql + ",Fax='" + dbObj.Fax.Replace("'", "''") + "'";
                Sql = Sql + ",Email='" + dbObj.Email.Replace("'", "''") + "'";
                Sql = Sql + ",Url='" + dbObj.Url.Replace("'", "''") + "'";
                Sql = Sql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                Sql += WhereSql;
            }
            catch { throw; }

            return Sql;
        }
        /// <summary>
        /// Returns a string that can be used to Update an existing row in a database. This can be used for a bulk upload.
        /// </summary>
        /// <param name="obj">A ContactNames that will be used to create the Sql to update.</param>
        /// <returns>A string that can be used to update a value in the db.</returns>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.ContactNames)obj);
        }
        /// <summary>
        /// Returns a string that can be used to Update an existing row in a database. This can be used for a bulk upload.
        /// </summary>
        /// <param name="dbObj">A ContactNames that will be used to create the Sql to update.</param>
        /// <returns>A string that can be used to update a value in the db.</returns>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.ContactNames dbObj)
        {
            string Sql = "";

            dbObj.Validate();
            try
            {
                Sql = "UPDATE ContactNames SET ";
                Sql = Sql + " farmID='" + dbObj.farmID.ToString() + "'";
                Sql = Sql + ",TypeMask=" + dbObj.TypeMask;
                Sql = Sql + ",FirstName='" + dbObj.FirstName.Replace("'", "''") + "'";
                Sql = Sql + ",LastName='" + dbObj.LastName.Replace("'", "''") + "'";
                Sql = Sql + ",FullName='" + dbObj.FullName.Replace("'", "''") + "'";
                Sql = Sql + ",OrgName='" + dbObj.OrgName.Replace("'", "''") + "'";
                Sql = Sql + ",License='" + dbObj.License.Replace("'", "''") + "'";
                Sql = Sql + ",Addr1='" + dbObj.Addr1.Replace("'", "''") + "'";
                Sql = Sql + ",Addr2='" + dbObj.Addr2.Replace("'", "''") + "'";
                Sql = Sql + ",City='" + dbObj.City.Replace("'", "''") + "'";
                Sql = Sql + ",StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
                Sql = Sql + ",County='" + dbObj.County.Replace("'", "''") + "'";
                Sql = Sql + ",ZipCode='" + dbObj.ZipCode.Replace("'", "''") + "'";
                Sql = Sql + ",Phone1='" + dbObj.Phone1.Replace("'", "''") + "'";
                Sql = Sql + ",Phone2='" + dbObj.Phone2.Replace("'", "''") + "'";
                Sql = Sql + ",Cell='" + dbObj.Cell.Replace("'", "''") + "'";
                Sql = Sql + ",Fax='" + dbObj.Fax.Replace("'", "''") + "'";
                Sql = Sql + ",Email='" + dbObj.Email.Replace("'", "''") + "'";
                Sql = Sql + ",Url='" + dbObj.Url.Replace("'", "''") + "'";
                Sql = Sql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                // Rows are matched by ID only. An ID with no matching row changes nothing and
                // raises no error.
                Sql = Sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return Sql;
        }
        /// <summary>
        /// Returns the string that can be used to Delete all the rows in a ContactNames.
        /// </summary>
        /// <returns>A string that can be used to delete all the records in a ContactNames.</returns>
        public static string getSqlDeleteAll()
        {
            string Sql = "";

            // With no WHERE clause this removes every contact for every farm. ContactsXref rows
            // cascade with it when foreign keys are enforced.
            Sql = "DELETE FROM ContactNames";

            return Sql;
        }

        /// <summary>
        /// Returns the string that can be used to Delete a specific row in a ContactNames.
        /// </summary>
        /// <param name="obj">The item to delete.</param>
        /// <returns>A string that can be used to delete a record in a ContactNames.</returns>
        public static string getSqlDeleteByID(object obj)
        {
            // The cast throws InvalidCastException when obj is not a ContactNames.
            return getSqlDeleteByID((SnapPlus.DejaDAL.ContactNames)obj);
        }
        /// <summary>
        /// Returns the string that can be used to Delete a specific row in a ContactNames.
        /// </summary>
        /// <param name="dbObj">The item to delete.</param>
        /// <returns>A string that can be used to delete a record in a ContactNames.</returns>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.ContactNames dbObj)
        {
            string Sql = "";

            try
            {
                // No Validate call is made here, because only ID is read. When foreign keys are
                // enforced, ContactsXref rows pointing at this contact are removed through ON
                // DELETE CASCADE.
                Sql = "DELETE FROM ContactNames WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return Sql;
        }
    }
}
