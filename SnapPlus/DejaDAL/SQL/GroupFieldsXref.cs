/*
 * Builds the SQL text for the GroupFieldsXref table, whose rows tie a farm, a field and a group
 * together by their IDs. The constructor gathers the static builders into a getSql bundle exposed
 * through SqlItem, so callers can reach create, select, insert, update and delete text without
 * knowing this type. Values are quoted and concatenated straight into the statements, and nothing
 * here opens a connection or runs the SQL. Insert text uses INSERT OR REPLACE, so writing a row
 * whose ID already exists overwrites that row instead of failing.
 */
using System;
using System.Linq;
using System.Text;
using DejaVu.Collections.Generic;
using SnapPlus.Utility;

namespace SnapPlus.DejaDAL.SQL
{
    public class GroupFieldsXref
    {
        /// <summary>
        /// Holds the bundle built in the constructor; the SqlItem setter can swap it for another.
        /// </summary>
        private getSql _sqlItem;
        public GroupFieldsXref()
        {
            // Each member receives a static builder from below; where a name is overloaded, the
            // delegate type of the getSql member decides which overload is bound.
            getSql sqlItem = new getSql()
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
            this.SqlItem = sqlItem;

        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        /// <summary>
        /// Reads every column and every row, with no filter or ordering.
        /// </summary>
        public static string CommandText { get { return "SELECT * FROM GroupFieldsXref"; } }
        public static string getSqlCreate()
        {
            string sql;
            sql = "";
            // IF NOT EXISTS lets this statement run again without error once the table exists.
            sql += "CREATE TABLE IF NOT EXISTS GroupFieldsXref (";
            sql += "ID\t\t\t\tGuid,";
            sql += "farmID\t\t\tGuid Not Null,";
            sql += "fieldID\t\t\tGuid Not Null,";
            sql += "groupID\t\t\tGuid Not Null,";
            sql += "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID),";
            sql += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),";
            // Group and field links cascade, so deleting a GroupNames or Fields row removes its
            // links when foreign keys are enforced; the farm key has no cascade, so a farm still
            // referenced here cannot be deleted under enforcement.
            sql += "CONSTRAINT fk_groupID\tFOREIGN KEY (groupID)\tREFERENCES GroupNames(ID)\tON DELETE CASCADE,";
            sql += "CONSTRAINT fk_fieldID\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\t\tON DELETE CASCADE)";
            sql += ";";

            return sql;
        }
        /// <summary>
        /// Returns an empty string, so this table supplies no ordering clause.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string sql;
            sql = "";

            return sql;
        }
        /// <summary>
        /// Dispatches on the exact runtime type, either one GroupFieldsXref or an UndoRedoList of
        /// them; any other type, including a subclass, gives an empty string, and a null argument
        /// throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string result = "";
            Type _type = obj.GetType(); ;
            if (_type.Equals(typeof(SnapPlus.DejaDAL.GroupFieldsXref)))
            {
                result = getSqlInsert((SnapPlus.DejaDAL.GroupFieldsXref)obj);
            }
            else if (_type.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.GroupFieldsXref>)))
            {
                result = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.GroupFieldsXref>)obj);
            }
            return result;
        }

        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.GroupFieldsXref> dbObjs)
        {
            // Sets only the starting capacity, since StringBuilder grows as needed: 150 items
            // start at 200 characters, 201 items at 2048.
            int capacity = 200;
            if (dbObjs.Count > 200) { capacity = 2048; }
            StringBuilder sqlInserts = new StringBuilder("", capacity);
            foreach (SnapPlus.DejaDAL.GroupFieldsXref dbObj in dbObjs)
            {
                // Clean items contribute an empty string, so a list with no dirty items yields "".
                sqlInserts.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sqlInserts.ToString();
        }
        public static string getSqlInsert(SnapPlus.DejaDAL.GroupFieldsXref dbObj)
        {
            string sqlInsert = "";
            // Validate runs before any text is built, so an exception from it stops the statement.
            dbObj.Validate();
            try
            {
                // Produces, for example, INSERT OR REPLACE INTO GroupFieldsXref
                // (ID,farmID,fieldID,groupID) VALUES ( 'a','b','c','d'); using each ID's ToString
                // text.
                sqlInsert = "INSERT OR REPLACE INTO GroupFieldsXref";
                sqlInsert += " (ID,farmID,fieldID,groupID)";
                sqlInsert += " VALUES (";
                sqlInsert += " '" + dbObj.ID.ToString() + "'";
                sqlInsert += ",'" + dbObj.farmID.ToString() + "'";
                sqlInsert += ",'" + dbObj.fieldID.ToString() + "'";
                sqlInsert += ",'" + dbObj.groupID.ToString() + "'";
                sqlInsert += ");";
            }
            catch
            {
                throw;
            }
            return sqlInsert;
        }
        public static string getSqlInsert(SnapPlus.DejaDAL.GroupFieldsXref dbObj, bool IsDirty)
        {
            string sqlInsert = "";
            dbObj.Validate();
            try
            {
                // Output depends on the object's own IsDirty property; when it is false the empty
                // string set above is returned.
                if (dbObj.IsDirty) {
                    sqlInsert = "INSERT OR REPLACE INTO GroupFieldsXref";
                    sqlInsert += " (ID,farmID,fieldID,groupID)";
                    sqlInsert += " VALUES (";
                    sqlInsert += " '" + dbObj.ID.ToString() + "'";
                    sqlInsert += ",'" + dbObj.farmID.ToString() + "'";
                    sqlInsert += ",'" + dbObj.fieldID.ToString() + "'";
                    sqlInsert += ",'" + dbObj.groupID.ToString() + "'";
                    sqlInsert += ");";
                }
            }
            catch
            {
                throw;
            }
            return sqlInsert;
        }

        public static string getSqlUpdateWhere(object obj,string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.GroupFieldsXref)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.GroupFieldsXref dbObj, string WhereSql)
        {
            string sqlUpdate = "";
            dbObj.Validate();

            // An empty or all-whitespace clause falls back to matching this object's ID; a clause
            // lacking the word "where" in any letter case gets "WHERE " prefixed, so "farmID='x'"
            // becomes " WHERE farmID='x';".
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where")) {
                WhereSql = "WHERE "+WhereSql;
            }
            WhereSql = " " + WhereSql + ";";

            try
            {
                // Every column except ID is set, so the row keeps its key.
                sqlUpdate = "UPDATE GroupFieldsXref SET ";
                sqlUpdate += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlUpdate += ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sqlUpdate += ",groupID='" + dbObj.groupID.ToString() + "'";
                sqlUpdate += WhereSql;
            }
            catch
            {
                throw;
            }
            return sqlUpdate;
        }

        public static string getSqlUpdateByID(object obj)
        {
            // The cast has no type check; any other argument type throws InvalidCastException.
            return getSqlUpdateByID((SnapPlus.DejaDAL.GroupFieldsXref)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.GroupFieldsXref dbObj)
        {
            string sqlUpdate = "";
            dbObj.Validate();
            try
            {
                sqlUpdate = "UPDATE GroupFieldsXref SET ";
                sqlUpdate += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlUpdate += ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sqlUpdate += ",groupID='" + dbObj.groupID.ToString() + "'";
                // Matches one row by primary key; when no row has that ID the update changes
                // nothing.
                sqlUpdate += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sqlUpdate;
        }

        public static string getSqlDeleteAll()
        {
            // Has no WHERE and no trailing semicolon, and removes every row in the table.
            return "DELETE FROM GroupFieldsXref";
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.GroupFieldsXref)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.GroupFieldsXref dbObj)
        {
            // Unlike insert and update, deletion skips Validate and reads only ID.
            string sqlDelete = "";
            try
            {
                sqlDelete = "DELETE FROM GroupFieldsXref WHERE (ID='"+ dbObj.ID.ToString()+  "');";
            }
            catch
            {
                throw;
            }
            return sqlDelete;
        }
    }
}
