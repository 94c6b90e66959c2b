using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    ///     This data object represents the QueryBuilder table for storing SQL commands
    /// </summary>
    public class QueryBuilder
    {
        private getSql _sqlItem;

        /// <summary>
        ///     Constructor
        /// </summary>
        public QueryBuilder()
        {
            getSql sqlDAL = new getSql();
            sqlDAL.CommandText = QueryBuilder.CommandText;

            // The getSql object stores these static methods as delegates, so callers reach the
            // table's SQL only through SqlItem. Each delegate must keep the matching method's
            // signature.
            sqlDAL.Create = QueryBuilder.getSqlCreate;
            sqlDAL.OrderBy = QueryBuilder.getSqlOrderBy;
            sqlDAL.DeleteAll = QueryBuilder.getSqlDeleteAll;
            sqlDAL.DeleteAllByID = QueryBuilder.getSqlDeleteByID;
            sqlDAL.Insert = QueryBuilder.getSqlInsert;
            sqlDAL.UpdateWhere = QueryBuilder.getSqlUpdateWhere;
            sqlDAL.UpdateByID = QueryBuilder.getSqlUpdateByID;

            this.SqlItem = sqlDAL;
        }

        /// <summary>
        ///     Nested items field
        /// </summary>
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        /// <summary>
        ///     Select all SQL command
        /// </summary>
        public static string CommandText { get { return "SELECT * FROM QueryBuilder"; } }

        /// <summary>
        ///     Static function for defining the create table SQL command
        /// </summary>
        /// <returns></returns>
        public static string getSqlCreate()
        {
            string sqlCommand = "";

            sqlCommand = "";
            // IF NOT EXISTS lets this run on every start without failing once the table exists. An
            // existing table's columns stay as they were.
            sqlCommand = sqlCommand + "CREATE TABLE IF NOT EXISTS QueryBuilder (";
            sqlCommand = sqlCommand + "ID\t\t\t\tGuid,";
            sqlCommand = sqlCommand + "groupID\t\t\tGuid,";
            sqlCommand = sqlCommand + "Query\t\t\tText,";
            sqlCommand = sqlCommand + "Name\t\t\tText,";
            // ID is the primary key, so INSERT OR REPLACE treats a repeated ID as a replacement of
            // the whole row.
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
            // An empty string means no ORDER BY is added, so row order is whatever SQLite returns.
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
            // A null obj throws here. Any type other than a single QueryBuilder or an exact List
            // of them yields an empty string, not an error.
            Type t = obj.GetType();
            if (t.Equals(typeof(SnapPlus.BasicDAL.QueryBuilder)))
            {
                sqlCommand = getSqlInsert((SnapPlus.BasicDAL.QueryBuilder)obj);
            }
            else if (t.Equals(typeof(List<SnapPlus.BasicDAL.QueryBuilder>)))
            {
                sqlCommand = getSqlInsert((List<SnapPlus.BasicDAL.QueryBuilder>)obj);
            }
            return sqlCommand;
        }

        /// <summary>
        ///     This function returns an insert command from a list of DBDataObj objects
        /// </summary>
        /// <param name="dbObjs"></param>
        /// <returns></returns>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.QueryBuilder> dbObjs)
        {
            // Only the starting capacity changes, and the builder grows as needed. For example,
            // 201 items start at 2048 characters and 200 items start at 200.
            int demSize = 200; // Default size per command
            if (dbObjs.Count > 200) { demSize = 2048; } // Pre-allocate a size if we have more than 200 elements

            StringBuilder sqlCommand = new StringBuilder("", demSize);
            // The commands are joined back to back, each ending in its own semicolon. An empty
            // list returns an empty string.
            foreach (SnapPlus.BasicDAL.QueryBuilder item in dbObjs)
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
        public static string getSqlInsert(SnapPlus.BasicDAL.QueryBuilder dbObj)
        {
            string sqlCommand = "";
            // Validate runs first, so whatever it throws reaches the caller before any text is
            // built.
            dbObj.Validate();
            try
            {

                // INSERT OR REPLACE overwrites the full row when the ID already exists, so this
                // also serves as an update.
                sqlCommand = "INSERT OR REPLACE INTO QueryBuilder";

                // The column names themselves
                sqlCommand = sqlCommand + " (";
                // The column order here must match the order of the VALUES entries below.
                sqlCommand = sqlCommand + "ID";
                sqlCommand = sqlCommand + ",groupID";
                sqlCommand = sqlCommand + ",Query";
                sqlCommand = sqlCommand + ",Name";
                sqlCommand = sqlCommand + ")";

                // Lets insert the actual data
                sqlCommand = sqlCommand + " VALUES (";
                sqlCommand = sqlCommand + " '" + dbObj.ID.ToString() + "'";
                sqlCommand = sqlCommand + ",'" + dbObj.groupID.ToString() + "'";
                // Query holds SQL text, so doubling its quotes is what keeps it stored as a
                // string. For example, name='a' is stored as the literal 'name=''a'''. Query and
                // Name must not be null, or Replace throws.
                sqlCommand = sqlCommand + ",'" + dbObj.Query.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",'" + dbObj.Name.Replace("'", "''") + "'";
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
        public static string getSqlInsert(SnapPlus.BasicDAL.QueryBuilder dbObj, Boolean IsDirty)
        {
            string sqlCommand = "";
            // This overload produces the same text as the one without IsDirty; the list overload
            // calls this one.
            dbObj.Validate();
            try
            {
                // The columns
                sqlCommand = "INSERT OR REPLACE INTO QueryBuilder";

                // The column names themselves
                sqlCommand = sqlCommand + " (";
                sqlCommand = sqlCommand + "ID";
                sqlCommand = sqlCommand + ",groupID";
                sqlCommand = sqlCommand + ",Query";
                sqlCommand = sqlCommand + ",Name";
                sqlCommand = sqlCommand + ")";

                // Lets insert the actual data
                sqlCommand = sqlCommand + " VALUES (";
                sqlCommand = sqlCommand + " '" + dbObj.ID.ToString() + "'";
                sqlCommand = sqlCommand + ",'" + dbObj.groupID.ToString() + "'";
                sqlCommand = sqlCommand + ",'" + dbObj.Query.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",'" + dbObj.Name.Replace("'", "''") + "'";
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
            // The cast throws InvalidCastException if obj is not a QueryBuilder.
            return getSqlUpdateWhere((SnapPlus.BasicDAL.QueryBuilder)obj, WhereSql);
        }

        /// <summary>
        ///     This function returns an update command to update a DBDataObj in the table
        /// </summary>
        /// <param name="dbObj"></param>
        /// <param name="WhereSql"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.QueryBuilder dbObj, string WhereSql)
        {
            string sqlCommand = "";
            dbObj.Validate();
            try
            {
                // Validate the Where clause
                WhereSql = WhereSql.Trim();
                // An empty clause falls back to matching this object's ID, so only its own row is
                // updated.
                if (WhereSql.Length == 0)
                {
                    // Build a constructed where
                    WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
                }
                else if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
                // The leading space keeps the clause apart from the last SET value.
                WhereSql = " " + WhereSql + ";";

                // Update command (figure out PK)
                sqlCommand = "UPDATE QueryBuilder SET ";

                // Set the fields
                sqlCommand = sqlCommand + " groupID='" + dbObj.groupID.ToString() + "'";
                sqlCommand = sqlCommand + ",Query='" + dbObj.Query.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",Name='" + dbObj.Name.Replace("'", "''") + "'";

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
            return getSqlUpdateByID((SnapPlus.BasicDAL.QueryBuilder)obj);
        }

        /// <summary>
        ///     This function returns an update command to update a DBDataObj in the table (by ID)
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.QueryBuilder dbObj)
        {
            string sqlCommand = "";
            dbObj.Validate();
            try
            {
                // Update command (figure out PK)
                sqlCommand = "UPDATE QueryBuilder SET ";

                // Set the fields
                sqlCommand = sqlCommand + " groupID='" + dbObj.groupID.ToString() + "'";
                sqlCommand = sqlCommand + ",Query='" + dbObj.Query.Replace("'", "''") + "'";
                sqlCommand = sqlCommand + ",Name='" + dbObj.Name.Replace("'", "''") + "'";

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

            // Without a WHERE clause this removes every saved query in every group.
            sqlCommand = "DELETE FROM QueryBuilder";

            return sqlCommand;
        }

        /// <summary>
        ///     This function returns a delete command for a DBDataObj object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(object obj)
        {
            // The cast throws InvalidCastException if obj is not a QueryBuilder.
            return getSqlDeleteByID((SnapPlus.BasicDAL.QueryBuilder)obj);
        }

        /// <summary>
        ///     This function returns a delete command for a DBDataObj object
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.QueryBuilder dbObj)
        {
            string sqlCommand = "";
            // No Validate call is made; only ID is read to build the filter.
            try
            {

                sqlCommand = "DELETE FROM QueryBuilder";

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
