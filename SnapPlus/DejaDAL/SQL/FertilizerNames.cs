/*
 * Builds SQLite command strings for the FertilizerNames table: creating it, selecting and ordering
 * rows, upserting, updating and deleting. Each instance places the static builders into a getSql
 * object exposed through SqlItem, so callers reach the table only through that object's delegates.
 * Every builder that writes row values first calls Validate on the entity. Values are spliced
 * straight into the text, with single quotes in Name doubled and the two flags written as 1 or 0.
 * Rows can be written one at a time or from an UndoRedoList, where only dirty entries produce
 * statements.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using DejaVu.Collections.Generic;

using SnapPlus.SQL;
using SnapPlus.DejaDAL;

namespace SnapPlus.DejaDAL.SQL
{
    public class FertilizerNames
    {
        /// <summary>
        /// Backing field for SqlItem; the constructor fills it and the public setter can replace
        /// it.
        /// </summary>
        private getSql _sqlItem;

        public FertilizerNames()
        {
            // Each method group below binds to whichever overload fits the matching delegate type
            // on getSql; CommandText is copied as its current string value, not as a getter.
            getSql i = new getSql();
            i.CommandText = CommandText;
            i.Create = getSqlCreate;
            i.OrderBy = getSqlOrderBy;
            i.DeleteAll = getSqlDeleteAll;
            i.DeleteAllByID = getSqlDeleteByID;
            i.Insert = getSqlInsert;
            i.UpdateWhere = getSqlUpdateWhere;
            i.UpdateByID = getSqlUpdateByID;
            SqlItem = i;
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
 
        public static string CommandText
        {
            get { return "SELECT * FROM " + "FertilizerNames"; }
        }

        public static string getSqlCreate()
        {
            string Command = "";
            // Each name row must point at a Farms row through farmID; when a value is omitted,
            // Name becomes 'missing' and both flags become 0.
            Command += "" + "CREATE TABLE IF NOT EXISTS " + "FertilizerNames" + " (";
            Command += "    " + "ID\t\t\t\tGuid," + "";
            Command += "" + "farmID\t\t\tGuid Not Null," + "";
            Command += "" + "Name\t\t\tText\tNot Null Default 'missing'," + "";
            Command += "" + "Nitrification\tBoolean Default '0'," + "";
            Command += "" + "SlowRelease\t\tBoolean Default '0'," + "";
            Command += "" + "CONSTRAINT pk_ID\t\tPRIMARY KEY (ID)," + "";
            Command += "" + "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))" + "";
            Command += ";";
            return Command;
        }

        public static string getSqlOrderBy()
        {
            string Command = "";
            // Returns only the clause with no leading space, so whoever uses it must add a
            // separator before it.
            Command += "" + "ORDER BY Name" + "";
            return Command;
        }

        public static string getSqlInsert(object obj)
        {
            string Command = "";
            // Type.Equals matches exact runtime types only, so a derived type or any other object
            // falls through and the result is an empty string; a null obj throws
            // NullReferenceException at GetType.
            Type tObj = obj.GetType();
            if (tObj.Equals(typeof(SnapPlus.DejaDAL.FertilizerNames)))
            {
                Command = getSqlInsert((SnapPlus.DejaDAL.FertilizerNames)obj);
            }
            else if (tObj.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.FertilizerNames>)))
            {
                Command = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.FertilizerNames>)obj);
            }
            return Command;
        }
        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.FertilizerNames> dbObjs)
        {
            // Only a starting size, since StringBuilder grows as needed: 201 entries start at 2048
            // characters, 3 entries at 200.
            int BuilderCapacity = 200;
            if (dbObjs.Count > 200)
                BuilderCapacity = 2048;
            StringBuilder Command = new StringBuilder("", BuilderCapacity);
            foreach (SnapPlus.DejaDAL.FertilizerNames dbObj in dbObjs)
                Command.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            return Command.ToString();
        }
        public static string getSqlInsert(SnapPlus.DejaDAL.FertilizerNames dbObj)
        {
            string Command = "";
            // Validate runs before any text is built, so anything it throws reaches the caller and
            // no statement is returned.
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE upserts on the primary key ID, so saving an entity that
                // already has a row overwrites that row.
                Command = "" + "INSERT OR REPLACE INTO " + "FertilizerNames";
                Command += " (" + "ID,farmID,Name,Nitrification,SlowRelease" + ")";
                Command += " VALUES (";
                Command += " '" + dbObj.ID.ToString() + "'";
                Command += ",'" + dbObj.farmID.ToString() + "'";
                // Doubling quotes turns a name such as Joe's Mix into the literal 'Joe''s Mix'.
                Command += ",'" + dbObj.Name.Replace("'", "''") + "'";
                // Convert.ToInt32 maps true to 1 and false to 0, the same encoding the Boolean
                // column defaults use.
                Command += "," + Convert.ToInt32(dbObj.Nitrification).ToString();
                Command += "," + Convert.ToInt32(dbObj.SlowRelease).ToString();
                Command += ");";
            }
            catch { throw; }
            return Command;
        }
        public static string getSqlInsert(SnapPlus.DejaDAL.FertilizerNames dbObj, bool IsDirty)
        {
            string Command = "";
            dbObj.Validate();
            try
            {
                // Whether text is produced depends on the entity's own IsDirty property; a clean
                // entity gives an empty string.
                if (dbObj.IsDirty)
                {
                    Command = "" + "INSERT OR REPLACE INTO " + "FertilizerNames";
                    Command += " (" + "ID,farmID,Name,Nitrification,SlowRelease" + ")";
                    Command += " VALUES (";
                    Command += " '" + dbObj.ID.ToString() + "'";
                    Command += ",'" + dbObj.farmID.ToString() + "'";
                    Command += ",'" + dbObj.Name.Replace("'", "''") + "'";
                    Command += "," + Convert.ToInt32(dbObj.Nitrification).ToString();
                    Command += "," + Convert.ToInt32(dbObj.SlowRelease).ToString();
                    Command += ");";
                }
            }
            catch { throw; }
            return Command;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.FertilizerNames)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.FertilizerNames dbObj, string WhereSql)
        {
            string Command = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            // Whitespace-only text counts as empty, and the row is then matched by its ID. Text
            // lacking "where" in any letter case gets the keyword prepended, so farmID='x' ends up
            // as " WHERE farmID='x';". Text containing "where" anywhere is used as given.
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";
            try
            {
                // ID is left out of SET, so an update never changes a row's key.
                Command = "" + "UPDATE " + "FertilizerNames" + " SET ";
                Command = Command + " farmID='" + dbObj.farmID.ToString() + "'";
                Command = Command + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                Command = Command + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
                Command = Command + ",SlowRelease=" + Convert.ToInt32(dbObj.SlowRelease).ToString();
                Command += WhereSql;
            }
            catch { throw; }
            return Command;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.FertilizerNames)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.FertilizerNames dbObj)
        {
            string Command = "";
            dbObj.Validate();
            try
            {
                Command = "" + "UPDATE " + "FertilizerNames" + " SET ";
                Command = Command + " farmID='" + dbObj.farmID.ToString() + "'";
                Command = Command + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                Command = Command + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
                Command = Command + ",SlowRelease=" + Convert.ToInt32(dbObj.SlowRelease).ToString();
                // Targets exactly the entity's own row by its ID; no other rows are touched.
                Command = Command + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return Command;
        }

        public static string getSqlDeleteAll()
        {
            // Has no WHERE clause, so it removes every row in the table; it also has no trailing
            // semicolon.
            return "DELETE FROM " + "FertilizerNames";
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.FertilizerNames)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.FertilizerNames dbObj)
        {
            string Command = "";
            try
            {
                // Unlike the other row builders, this does not call Validate and needs only the
                // entity's ID.
                Command = "" + "DELETE FROM " + "FertilizerNames" + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return Command;
        }
    }
}
