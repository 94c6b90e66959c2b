/*
 * Produces SQLite text for the RotationNames table, whose rows pair an ID with a farmID, a Name
 * and an IsSystem flag. The builders are static string functions. They cover create, a base SELECT
 * with a separate ORDER BY Name, and insert-or-replace for an entity or a list. They also build
 * updates by ID or by a condition, and deletes. The constructor packs them into the getSql object
 * behind SqlItem. Insert and update builders validate the entity first; with ID as the sole
 * primary key, replace and update both locate rows by ID.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace SnapPlus.SharedDAL.SQL
{
    public class RotationNames
    {
        private getSql _sqlItem;
        public RotationNames()
        {
            // Overloads are resolved against each getSql member's delegate type. DeleteAllByID
            // receives the by-ID delete, not the delete-all builder.
            SqlItem = new getSql()
            {
                CommandText = CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID,
            };
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText
        {
            get { return "SELECT * FROM RotationNames"; }
        }

        public static string getSqlCreate()
        {
            string result = "";
            result += "" + "CREATE TABLE IF NOT EXISTS RotationNames (";
            result = result + "    ID\t\t\t\tGuid";
            // farmID is NOT NULL with no default, so every insert must supply it. Name falls back
            // to 'missing' and IsSystem to 0 only when an insert leaves them out.
            result = result + "," +  "farmID\t\t\tGuid Not Null";
            result = result + "," +  "Name\t\t\tText\tNot Null Default 'missing'";
            result = result + "," +  "IsSystem\t\tBoolean\tDefault '0'";
            result = result + "," +  "CONSTRAINT pk_ID  \t\tPRIMARY KEY (ID))";
            result = result + ";";
            return result;
        }

        public static string getSqlOrderBy()
        {
            string result = "";
            result += "" + "ORDER BY Name";
            return result;
        }


        public static string getSqlInsert(Object obj)
        {
            string result = "";

            Type objType = obj.GetType();
            // Only exact type matches are handled: any other type returns an empty string, and a
            // null obj throws at GetType.
            if(objType.Equals(typeof(SharedDAL.RotationNames)))
            {
                result = getSqlInsert((SharedDAL.RotationNames)obj);
            }
            else if(objType.Equals(typeof(List<SharedDAL.RotationNames>)))
            {
                result = getSqlInsert((List<SharedDAL.RotationNames>)obj);
            }
            return result;
        }

        public static string getSqlInsert(List<SharedDAL.RotationNames> dbObjs)
        {

            // Capacity is only a starting size. An empty list produces an empty string, and a
            // longer list just grows the buffer.
            int _capacity = 200;
            if (dbObjs.Count > 200) { _capacity = 2048; }
            StringBuilder sb = new StringBuilder("", capacity: _capacity);
            foreach (SharedDAL.RotationNames dbObj in dbObjs)
            {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sb.ToString();
        }

        public static string getSqlInsert(SharedDAL.RotationNames dbObj)
        {
            string result = "";
            
            dbObj.Validate();
            try
            {
                result = "INSERT OR REPLACE INTO RotationNames";
                result += " (ID,farmID,Name,IsSystem)";
                result += " VALUES (";

                result = result + " '" + dbObj.ID.ToString() + "'";
                // farmID is written quoted from its ToString text, the same way as ID, with no
                // quote doubling.
                result = result + ",'" + dbObj.farmID.ToString() + "'";
                // Name has its quotes doubled; a null Name throws NullReferenceException before
                // any text is returned.
                result = result + ",'" + dbObj.Name.Replace("'", "''") + "'";
                // IsSystem is written unquoted as 1 or 0.
                result = result + "," + Convert.ToInt32(dbObj.IsSystem).ToString();

                result += ");";
            }
            catch
            {
                throw;
            }
            return result;
        }
        public static string getSqlInsert(SharedDAL.RotationNames dbObj, bool IsDirty)
        {
            string result = "";
            
            dbObj.Validate();
            try
            {
                result = "INSERT OR REPLACE INTO RotationNames";
                result += " (ID,farmID,Name,IsSystem)";
                result += " VALUES (";

                result = result + " '" + dbObj.ID.ToString() + "'";
                result = result + ",'" + dbObj.farmID.ToString() + "'";
                result = result + ",'" + dbObj.Name.Replace("'", "''") + "'";
                result = result + "," + Convert.ToInt32(dbObj.IsSystem).ToString();

                result += ");";
            }
            catch
            {
                throw;
            }
            return result;
        }

        //Update functions
        public static string getSqlUpdateWhere(Object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SharedDAL.RotationNames)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SharedDAL.RotationNames dbObj, string WhereSql)
        {
            string result = "";
            
            dbObj.Validate();
            // Empty text after Trim means update this entity's own row by ID. Text lacking "where"
            // (a case-insensitive substring test) gets the keyword added; otherwise it is used as
            // written. Example: "farmID='f1'" turns into " WHERE farmID='f1';", which may touch
            // many rows.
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
                result = "UPDATE RotationNames SET ";
                // farmID is overwritten as well, so this statement can reassign every matching row
                // to the entity's farmID.
                result = result + " farmID='" + dbObj.farmID.ToString() + "'";
                result = result + ",Name='" + dbObj.Name.Replace("'", "''") +  "'";
                result = result + ",IsSystem=" + Convert.ToInt32(dbObj.IsSystem).ToString();


                result += WhereSql;

            }
            catch
            {
                throw;
            }

            return result;
        }
        public static string getSqlUpdateByID(Object obj)
        {
            return getSqlUpdateByID((SharedDAL.RotationNames)obj);
        }
        public static string getSqlUpdateByID(SharedDAL.RotationNames dbObj)
        {
            string result = "";
            
            dbObj.Validate();
            try
            {
                result = "UPDATE RotationNames SET ";
                result = result + " farmID='" + dbObj.farmID.ToString() + "'";
                result = result + ",Name='" + dbObj.Name.Replace("'", "''") +  "'";
                result = result + ",IsSystem=" + Convert.ToInt32(dbObj.IsSystem).ToString();

                // Only the row with this entity's ID changes, and matching no row is not an error.
                result = result + " WHERE (ID='" + dbObj.ID.ToString() + "');";

            }
            catch
            {
                throw;
            }

            return result;
        }

        //Delete Functions

        public static string getSqlDeleteAll()
        {
            // With no WHERE clause this removes every row.
            return "DELETE FROM RotationNames";
        }
        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((SharedDAL.RotationNames)obj);
        }
        public static string getSqlDeleteByID(SharedDAL.RotationNames dbObj)
        {
            string result = "";
            try
            {
                // Only ID is used and Validate is skipped, so the entity's other fields do not
                // affect the delete.
                result = "DELETE FROM RotationNames WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return result;
        }

        
    }
}
