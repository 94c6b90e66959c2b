/*
 * Builds the SQL text for the SubFarmNames table, which holds named subdivisions of a farm with
 * optional notes. The constructor gathers the static builders into a getSql bundle exposed through
 * SqlItem, so callers can reach create, select, ordering, insert, update and delete text without
 * knowing this type. Name and Notes are escaped by doubling single quotes and then quoted, and IDs
 * go in as their ToString text. Insert text uses INSERT OR REPLACE, so an existing ID is
 * overwritten rather than rejected.
 */
using System;
using System.Linq;
using System.Text;
using DejaVu.Collections.Generic;
using SnapPlus.Utility;

namespace SnapPlus.DejaDAL.SQL
{
    public class SubFarmNames
    {
        /// <summary>
        /// Holds the bundle built in the constructor; the SqlItem setter can swap it for another.
        /// </summary>
        private getSql _sqlItem;
        public SubFarmNames()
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
        public static string CommandText { get { return "SELECT * FROM SubFarmNames"; } }
        public static string getSqlCreate()
        {
            string sql;
            sql = "";
            // IF NOT EXISTS lets this statement run again without error once the table exists.
            sql += "CREATE TABLE IF NOT EXISTS SubFarmNames (";
            sql += "    ID\t\t\t\tGuid,";
            sql += "farmID\t\t\tGuid Not Null,";
            // Name and Notes allow NULL in the table, but the builders here call Replace on them,
            // so a null value throws before any text is built and these builders never write NULL.
            sql += "Name\t\t\tText,";
            sql += "Notes\t\t\tText,";
            sql += "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID),";
            // The farm key has no cascade, so a farm that still owns subfarms cannot be deleted
            // while foreign keys are enforced.
            sql += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))";
            sql += ";";

            return sql;
        }
        public static string getSqlOrderBy()
        {
            string sql;
            sql = "";
            // Orders subfarms by Name under the column's collation.
            sql += "ORDER BY Name";

            return sql;
        }
        /// <summary>
        /// Dispatches on the exact runtime type, either one SubFarmNames or an UndoRedoList of
        /// them; any other type, including a subclass, gives an empty string, and a null argument
        /// throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string result = "";
            Type _type = obj.GetType(); ;
            if (_type.Equals(typeof(SnapPlus.DejaDAL.SubFarmNames)))
            {
                result = getSqlInsert((SnapPlus.DejaDAL.SubFarmNames)obj);
            }
            else if (_type.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.SubFarmNames>)))
            {
                result = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.SubFarmNames>)obj);
            }
            return result;
        }

        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.SubFarmNames> dbObjs)
        {
            // Sets only the starting capacity: 150 items start at 200 characters, 201 items at
            // 2048.
            int capacity = 200;
            if (dbObjs.Count > 200) { capacity = 2048; }
            StringBuilder sqlInserts = new StringBuilder("", capacity);
            foreach (SnapPlus.DejaDAL.SubFarmNames dbObj in dbObjs)
            {
                // Clean items contribute an empty string, so only changed subfarms produce
                // statements.
                sqlInserts.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sqlInserts.ToString();
        }
        public static string getSqlInsert(SnapPlus.DejaDAL.SubFarmNames dbObj)
        {
            string sqlInsert = "";
            // Validate runs before any text is built, so an exception from it stops the statement.
            dbObj.Validate();
            try
            {
                sqlInsert = "INSERT OR REPLACE INTO SubFarmNames";
                sqlInsert += " (ID,farmID,Name,Notes)";
                sqlInsert += " VALUES (";
                sqlInsert += " '" + dbObj.ID.ToString() + "'";
                sqlInsert += ",'" + dbObj.farmID.ToString() + "'";
                // Doubling each single quote keeps the text inside its literal, so Bob's becomes
                // 'Bob''s'.
                sqlInsert += ",'" + dbObj.Name.Replace("'", "''") + "'";
                sqlInsert += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sqlInsert += ");";
            }
            catch
            {
                throw;
            }
            return sqlInsert;
        }
        public static string getSqlInsert(SnapPlus.DejaDAL.SubFarmNames dbObj, bool IsDirty)
        {
            string sqlInsert = "";
            dbObj.Validate();
            try
            {
                // Output depends on the object's own IsDirty property; when it is false the empty
                // string set above is returned.
                if (dbObj.IsDirty) {
                    sqlInsert = "INSERT OR REPLACE INTO SubFarmNames";
                    sqlInsert += " (ID,farmID,Name,Notes)";
                    sqlInsert += " VALUES (";
                    sqlInsert += " '" + dbObj.ID.ToString() + "'";
                    sqlInsert += ",'" + dbObj.farmID.ToString() + "'";
                    sqlInsert += ",'" + dbObj.Name.Replace("'", "''") + "'";
                    sqlInsert += ",'" + dbObj.Notes.Replace("'", "''") + "'";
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
            return getSqlUpdateWhere((SnapPlus.DejaDAL.SubFarmNames)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.SubFarmNames dbObj, string WhereSql)
        {
            string sqlUpdate = "";
            dbObj.Validate();

            // An empty clause falls back to matching this object's ID; a clause lacking the word
            // "where" in any letter case gets "WHERE " prefixed, so "farmID='x'" becomes " WHERE
            // farmID='x';".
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
                // Every column except ID is set, with the same quote doubling as the insert.
                sqlUpdate = "UPDATE SubFarmNames SET ";
                sqlUpdate += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlUpdate += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sqlUpdate += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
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
            return getSqlUpdateByID((SnapPlus.DejaDAL.SubFarmNames)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.SubFarmNames dbObj)
        {
            string sqlUpdate = "";
            dbObj.Validate();
            try
            {
                sqlUpdate = "UPDATE SubFarmNames SET ";
                sqlUpdate += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlUpdate += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                sqlUpdate += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                // Matches one row by primary key; when no row has that ID nothing changes.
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
            // Has no WHERE and no trailing semicolon, and removes every subfarm row.
            return "DELETE FROM SubFarmNames";
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.SubFarmNames)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.SubFarmNames dbObj)
        {
            // Deletion skips Validate and reads only ID.
            string sqlDelete = "";
            try
            {
                sqlDelete = "DELETE FROM SubFarmNames WHERE (ID='"+ dbObj.ID.ToString()+  "');";
            }
            catch
            {
                throw;
            }
            return sqlDelete;
        }
    }
}
