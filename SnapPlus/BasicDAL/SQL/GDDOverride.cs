using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    ///     This data object represents the GDDOverride table for storing SQL commands
    /// </summary>
    public class GDDOverride
    {
        private getSql _sqlItem;

        /// <summary>
        ///     Constructor
        /// </summary>
        public GDDOverride()
        {
            getSql sqlDAL = new getSql();
            sqlDAL.CommandText = GDDOverride.CommandText;

            // The getSql object stores these static methods as delegates, so callers reach the
            // table's SQL only through SqlItem. Each delegate must keep the matching method's
            // signature.
            sqlDAL.Create = GDDOverride.getSqlCreate;
            sqlDAL.OrderBy = GDDOverride.getSqlOrderBy;
            sqlDAL.DeleteAll = GDDOverride.getSqlDeleteAll;
            sqlDAL.DeleteAllByID = GDDOverride.getSqlDeleteByID;
            sqlDAL.Insert = GDDOverride.getSqlInsert;
            sqlDAL.UpdateWhere = GDDOverride.getSqlUpdateWhere;
            sqlDAL.UpdateByID = GDDOverride.getSqlUpdateByID;

            // The DAL reads SqlItem after construction, so every delegate is set before this line.
            this.SqlItem = sqlDAL;
        }

        /// <summary>
        ///     Nested items field
        /// </summary>
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        /// <summary>
        ///     Select all SQL command
        /// </summary>
        public static string CommandText { get { return "SELECT * FROM GDDOverride"; } }

        /// <summary>
        ///     Static function for defining the create table SQL command
        /// </summary>
        /// <returns></returns>
        public static string getSqlCreate()
        {
            string sqlCommand = "";

            sqlCommand = "";
            // IF NOT EXISTS lets this run on every start without failing once the table exists.
            // The column layout is not changed on an existing table.
            sqlCommand = sqlCommand + "CREATE TABLE IF NOT EXISTS GDDOverride (";
            sqlCommand = sqlCommand + "ID\t\t\t\tGuid,";
            sqlCommand = sqlCommand + "sourceID\t\tGuid,";
            // A row inserted without an Override value gets 0.
            sqlCommand = sqlCommand + "Override\t\tInteger\tDefault '0',";
            sqlCommand = sqlCommand + "Notes\t\t\tText,";
            // ID is the primary key, so INSERT OR REPLACE elsewhere treats a second row with the
            // same ID as a replacement, not a duplicate.
            sqlCommand = sqlCommand + "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID))";
            sqlCommand = sqlCommand + ";";

            return sqlCommand;
        }

        /// <summary>
        ///     Static function to define the order by SQL command (optional)
        /// </summary>
        /// <returns></returns>
        public static string getSqlOrderBy()
        {
            // An empty string means no ORDER BY is added, so rows come back in whatever order
            // SQLite returns them.
            string sqlCommand = "";

            return sqlCommand;
        }

        /// <summary>
        /// This function returns an insert command from a DBDataObj object or a list of DBDataObj objects.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getSqlInsert(object obj)
        {
            string sqlCommand = "";
            // A null obj throws here. Any type other than a single GDDOverride or an exact List of
            // them, including subclasses, falls through and yields an empty string, not an error.
            Type t = obj.GetType();
            if (t.Equals(typeof(SnapPlus.BasicDAL.GDDOverride)))
            {
                sqlCommand = getSqlInsert((SnapPlus.BasicDAL.GDDOverride)obj);
            }
            else if (t.Equals(typeof(List<SnapPlus.BasicDAL.GDDOverride>)))
            {
                sqlCommand = getSqlInsert((List<SnapPlus.BasicDAL.GDDOverride>)obj);
            }
            return sqlCommand;
        }

        /// <summary>
        ///     This function returns an insert command from a list of DBDataObj objects
        /// </summary>
        /// <param name="dbObjs"></param>
        /// <returns></returns>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.GDDOverride> dbObjs)
        {
            // Only the starting capacity changes; the builder still grows past it. For example,
            // 201 items start at 2048 characters and 200 items start at 200.
            int demSize = 200; // Default size per command
            if (dbObjs.Count > 200) { demSize = 2048; } // Pre-allocate a size if we have more than 200 elements

            StringBuilder sqlCommand = new StringBuilder("", demSize);
            // The commands are joined with no separator other than each one's own trailing
            // semicolon. An empty list returns an empty string.
            foreach (SnapPlus.BasicDAL.GDDOverride item in dbObjs)
            {
                sqlCommand.Append(getSqlInsert(item, item.IsDirty));
            }

            // Return the full insert command
            return sqlCommand.ToString();
        }

        /// <summary>
        ///     This function returns an insert command from a DBDataObj object
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.GDDOverride dbObj)
        {
            string sqlCommand = "";
            // Validate runs before any text is built, so whatever it throws reaches the caller
            // before a command exists.
            dbObj.Validate();
            try
            {

                // INSERT OR REPLACE overwrites the whole row when the ID already exists, so this
                // also acts as an update.
                sqlCommand = "INSERT OR REPLACE INTO GDDOverride";

                // The column names themselves
                sqlCommand = sqlCommand + " (";
                // The column order here must match the order of the VALUES entries below.
                sqlCommand = sqlCommand + "ID";
                sqlCommand = sqlCommand + ",sourceID";
                sqlCommand = sqlCommand + ",Override";
                sqlCommand = sqlCommand + ",Notes";
                sqlCommand = sqlCommand + ")";

                // Lets insert the actual data
                sqlCommand = sqlCommand + " VALUES (";
                sqlCommand = sqlCommand + " '" + dbObj.ID.ToString() + "'";
                sqlCommand = sqlCommand + ",'" + dbObj.sourceID.ToString() + "'";
                // Override goes in unquoted as a number, so its ToString form must be a valid
                // SQLite literal.
                sqlCommand = sqlCommand + "," + dbObj.Override.ToString();
                // Single quotes are doubled so a note such as O'Neil becomes 'O''Neil' and stays
                // inside the literal. Notes must not be null, or Replace throws.
                sqlCommand = sqlCommand + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ")";

                // All done
                sqlCommand = sqlCommand + ";";

            }
            catch
            {
                // Just rethrow, for now
                throw;
            }

            return sqlCommand;
        }

        /// <summary>
        ///     This function returns an insert command from a DBDataObj object
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.GDDOverride dbObj, Boolean IsDirty)
        {
            string sqlCommand = "";
            // This overload produces the same text as the one without IsDirty; the list overload
            // calls this one.
            dbObj.Validate();
            try
            {
                // The columns
                sqlCommand = "INSERT OR REPLACE INTO GDDOverride";

                // The column names themselves
                sqlCommand = sqlCommand + " (";
                sqlCommand = sqlCommand + "ID";
                sqlCommand = sqlCommand + ",sourceID";
                sqlCommand = sqlCommand + ",Override";
                sqlCommand = sqlCommand + ",Notes";
                sqlCommand = sqlCommand + ")";

                // Lets insert the actual data
                sqlCommand = sqlCommand + " VALUES (";
                sqlCommand = sqlCommand + " '" + dbObj.ID.ToString() + "'";
                sqlCommand = sqlCommand + ",'" + dbObj.sourceID.ToString() + "'";
                sqlCommand = sqlCommand + "," + dbObj.Override.ToString();
                sqlCommand = sqlCommand + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ")";

                // All done
                sqlCommand = sqlCommand + ";";

            }
            catch
            {
                // Just rethrow, for now
                throw;
            }

            return sqlCommand;
        }

        /// <summary>
        ///     This function returns an update command to update a DBDataObj in the table
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="WhereSql"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // The cast throws InvalidCastException if obj is not a GDDOverride.
            return getSqlUpdateWhere((SnapPlus.BasicDAL.GDDOverride)obj, WhereSql);
        }

        /// <summary>
        ///     This function returns an update command to update a DBDataObj in the table
        /// </summary>
        /// <param name="dbObj"></param>
        /// <param name="WhereSql"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.GDDOverride dbObj, string WhereSql)
        {
            string sqlCommand = "";
            dbObj.Validate();
            try
            {
                // Validate the Where clause
                WhereSql = WhereSql.Trim();
                // An empty clause falls back to matching this object's ID, so the update touches
                // only its own row.
                if (WhereSql.Length == 0)
                {
                    // Build a constructed where
                    WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
                }
                else if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
                // The leading space separates the clause from the last SET value.
                WhereSql = " " + WhereSql + ";";

                // Update command (figure out PK)
                sqlCommand = "UPDATE GDDOverride SET ";

                // Set the fields
                sqlCommand = sqlCommand + " sourceID='" + dbObj.sourceID.ToString() + "'";
                sqlCommand = sqlCommand + ",Override=" + dbObj.Override.ToString();
                sqlCommand = sqlCommand + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";

                // Append the where clause
                sqlCommand = sqlCommand + WhereSql;

            }
            catch
            {
                // Just rethrow, for now
                throw;
            }

            return sqlCommand;
        }

        /// <summary>
        ///     This function returns an update command to update a DBDataObj in the table (by ID)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.GDDOverride)obj);
        }

        /// <summary>
        ///     This function returns an update command to update a DBDataObj in the table (by ID)
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.GDDOverride dbObj)
        {
            string sqlCommand = "";
            dbObj.Validate();
            try
            {
                // Update command (figure out PK)
                sqlCommand = "UPDATE GDDOverride SET ";

                // Set the fields
                sqlCommand = sqlCommand + " sourceID='" + dbObj.sourceID.ToString() + "'";
                sqlCommand = sqlCommand + ",Override=" + dbObj.Override.ToString();
                sqlCommand = sqlCommand + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";

                // Append the where clause
                sqlCommand = sqlCommand + " WHERE (ID='" + dbObj.ID.ToString() + "');";

            }
            catch
            {
                // Just rethrow, for now
                throw;
            }

            return sqlCommand;
        }


        /// <summary>
        ///     Creates a delete all SQL command for the table
        /// </summary>
        /// <returns></returns>
        public static string getSqlDeleteAll()
        {
            string sqlCommand = "";

            // No WHERE clause, so every row in the table is removed.
            sqlCommand = "DELETE FROM GDDOverride";

            return sqlCommand;
        }

        /// <summary>
        ///     This function returns a delete command for a DBDataObj object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(object obj)
        {
            // The cast throws InvalidCastException if obj is not a GDDOverride.
            return getSqlDeleteByID((SnapPlus.BasicDAL.GDDOverride)obj);
        }

        /// <summary>
        ///     This function returns a delete command for a DBDataObj object
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.GDDOverride dbObj)
        {
            string sqlCommand = "";
            // No Validate call is made; only ID is read, so the other fields may hold any value.
            try
            {

                sqlCommand = "DELETE FROM GDDOverride";

                // Fiter by ID
                sqlCommand = sqlCommand + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                // Just rethrow, for now
                throw;
            }

            return sqlCommand;
        }

    }
}
