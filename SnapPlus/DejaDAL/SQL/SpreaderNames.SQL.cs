/*
 * Produces the SQLite statement strings for the SpreaderNames table, which stores a Name for each
 * ID and ties it to a farm. Static builders return the schema, a SELECT, ORDER BY Name, INSERT OR
 * REPLACE, UPDATE and DELETE text, with Guids quoted and single quotes in Name doubled. The
 * constructor gathers them into a getSql kept in SqlItem. Inserts from an UndoRedoList include
 * only records whose IsDirty is set, and the insert and update builders call Validate first.
 */
using System;
using System.Data.SQLite;
using System.Text;

using DejaVu;
using DejaVu.Collections.Generic;

using SnapPlus.SQL;
using SnapPlus.DejaDAL;

namespace SnapPlus.DejaDAL.SQL
{
    public class SpreaderNames
    {
        private getSql _sqlItem;
        public SpreaderNames()
        {
            // Delegate members receive the static methods; CommandText is copied as a string, and
            // DeleteAllByID gets the single-row delete.
            SqlItem = new getSql()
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
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText
        {
            get { return @"SELECT * FROM SpreaderNames"; }
        }

        /// <summary>
        /// Name falls back to 'missing' when an insert leaves it out, and farmID must reference
        /// Farms(ID). The foreign key has no ON DELETE action.
        /// </summary>
        public static string getSqlCreate()
        {
            return "" +
            "CREATE TABLE IF NOT EXISTS SpreaderNames (" +
            "    ID				Guid," +
            "farmID			Guid Not Null," +
            "Name			Text	Not Null Default 'missing'," +
            "CONSTRAINT pk_ID		PRIMARY KEY (ID)," +
            "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)			REFERENCES Farms(ID))" +
            ";";
        }

        public static string getSqlOrderBy()
        {
            return "" +
            "ORDER BY Name";
        }

        /// <summary>
        /// Matches the exact runtime type only; any other type, including a subclass, returns an
        /// empty string, and a null obj throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string ret = "";
            System.Type objectType = obj.GetType();
            if (objectType.Equals(typeof(SnapPlus.DejaDAL.SpreaderNames)))
            {
                ret = getSqlInsert((SnapPlus.DejaDAL.SpreaderNames)obj);
            }
            else if (objectType.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SpreaderNames>)))
            {
                ret = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SpreaderNames>)obj);
            }
            return ret;
        }

        /// <summary>
        /// Only dirty records add a statement, so a list with none of them gives an empty string.
        /// The capacity is only a starting size: 50 records start at 200 characters and 300 records
        /// at 2048.
        /// </summary>
        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SpreaderNames> dbObjs)
        {
            int sb_buffer = 200;
            if (dbObjs.Count > 200)
            {
                sb_buffer = 2048;
            }
            StringBuilder syncList = new StringBuilder("", sb_buffer);
            foreach (SnapPlus.DejaDAL.SpreaderNames obj in dbObjs)
            {
                syncList.Append(getSqlInsert(obj, obj.IsDirty));
            }
            return syncList.ToString();
        }

        public static string getSqlInsert(SnapPlus.DejaDAL.SpreaderNames dbObj)
        {
            string ret = "";
            dbObj.Validate();
            try
            {
                // Because ID is the primary key, an existing row with the same ID is overwritten.
                ret = "INSERT OR REPLACE INTO SpreaderNames";
                ret += " (ID,farmID,Name)";
                ret += " VALUES (";
                ret += " '" + dbObj.ID.ToString() + "'";
                ret += ",'" + dbObj.farmID.ToString() + "'";
                // Kettle's becomes 'Kettle''s'; a null Name throws NullReferenceException and is
                // rethrown.
                ret += ",'" + dbObj.Name.Replace("'", "''") + "'";
                ret += ");";
            }
            catch
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Returns an empty string unless dbObj.IsDirty is true; Validate still runs first either
        /// way.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.SpreaderNames dbObj, bool IsDirty)
        {
            string ret = "";
            dbObj.Validate();
            try
            {
                if (dbObj.IsDirty)
                {
                    ret = "INSERT OR REPLACE INTO SpreaderNames";
                    ret += " (ID,farmID,Name)";
                    ret += " VALUES (";
                    ret += " '" + dbObj.ID.ToString() + "'";
                    ret += ",'" + dbObj.farmID.ToString() + "'";
                    ret += ",'" + dbObj.Name.Replace("'", "''") + "'";
                    ret += ");";
                }
            }
            catch
            {
                throw;
            }
            return ret;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.SpreaderNames)obj, WhereSql);
        }

        /// <summary>
        /// Sets farmID and Name from the record on every row the condition matches. An empty
        /// WhereSql targets the record's own ID, and text lacking "where" in any case is prefixed,
        /// so "Name='A'" becomes " WHERE Name='A';".
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.SpreaderNames dbObj, string WhereSql)
        {
            string ret = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";
            try
            {
                ret = "UPDATE SpreaderNames SET ";
                ret += " farmID='" + dbObj.farmID.ToString() + "'";
                ret += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                ret += WhereSql;
            }
            catch
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// A direct cast, so an argument of any other type throws InvalidCastException.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.SpreaderNames)obj);
        }

        /// <summary>
        /// Changes only farmID and Name on the row whose ID equals the record's; if no row matches,
        /// nothing changes.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.SpreaderNames dbObj)
        {
            string ret = "";
            dbObj.Validate();
            try
            {
                ret = "UPDATE SpreaderNames SET ";
                ret += " farmID='" + dbObj.farmID.ToString() + "'";
                ret += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                ret += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Has no WHERE clause and no trailing semicolon, and removes every spreader name for all
        /// farms.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM SpreaderNames";
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.SpreaderNames)obj);
        }

        /// <summary>
        /// Reads only the ID and skips Validate; a null record throws and is rethrown.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.SpreaderNames dbObj)
        {
            string ret = "";
            try
            {
                ret = "DELETE FROM SpreaderNames WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return ret;
        }

    }
}
