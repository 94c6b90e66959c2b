/*
 * Builds SQLite statement text for the NutrientNames table from BasicDAL.NutrientNames objects,
 * covering table creation, ordering, insert-or-replace, update and delete. Every method is static
 * and only returns a string; none of them touches a database. The constructor gathers these
 * methods into a getSql holder that is exposed through SqlItem. Each insert and update first calls
 * the object's Validate method. Values are then written inline as literals: GUIDs and text in
 * single quotes, and the boolean as 0 or 1.
 */
#region References
using System;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Text;
using SnapPlus.SQL;
#endregion

namespace SnapPlus.BasicDAL.SQL
{
    public class NutrientNames
    {

        private getSql _sqlItem;
        /// <summary>
        /// Assigns each static builder to a new getSql as a method group, so code that holds only
        /// SqlItem can build any statement for this table. DeleteAllByID receives the single-row
        /// delete builder.
        /// </summary>
        public NutrientNames()
        {
            getSql sql = new getSql();
            sql.CommandText = CommandText;
            sql.Create = getSqlCreate;
            sql.OrderBy = getSqlOrderBy;
            sql.DeleteAll = getSqlDeleteAll;
            sql.DeleteAllByID = getSqlDeleteByID;
            sql.Insert = getSqlInsert;
            sql.UpdateWhere = getSqlUpdateWhere;
            sql.UpdateByID = getSqlUpdateByID;
            SqlItem = sql;
        }
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Selects every column with no WHERE or ORDER BY; getSqlOrderBy supplies the ordering
        /// fragment separately.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM NutrientNames"; }
        }

        /// <summary>
        /// Returns one CREATE TABLE IF NOT EXISTS statement, so running it on a database that
        /// already has the table changes nothing. The tabs inside the pieces are only whitespace to
        /// SQLite, and SQLite accepts declared type names such as Guid and Boolean. ID is the
        /// primary key, and farmID is declared as a foreign key to Farms(ID).
        /// </summary>
        public static string getSqlCreate()
        {
            string Sql = "";

            Sql += "CREATE TABLE IF NOT EXISTS NutrientNames (";
            Sql += "    ID\t\t\t\tGuid,";
            Sql += "farmID\t\t\tGuid Not Null,";
            Sql += "Name\t\t\tText\tNot Null Default 'missing',";
            Sql += "NutrientType\tText,";
            Sql += "Nitrification   Boolean\t\tNot Null Default '0',";

            Sql += "CONSTRAINT pk_ID\t\tPRIMARY KEY (ID),";
            Sql += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))";

            Sql += ";";

            return Sql;
        }

        /// <summary>
        /// The fragment has no leading space and no ';', so whoever appends it to other SQL must
        /// supply the separator.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string Sql = "";
            Sql += "ORDER BY Name";
            return Sql;
        }

        /// <summary>
        /// Dispatches on the exact runtime type, either a single NutrientNames or a List of them.
        /// Any other type, including a subclass or another collection type, yields an empty string
        /// rather than an error.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string Sql = "";
            System.Type type = obj.GetType();
            if (type.Equals(typeof(BasicDAL.NutrientNames)))
            {
                Sql = getSqlInsert((BasicDAL.NutrientNames)obj);
            }
            else if (type.Equals(typeof(List<BasicDAL.NutrientNames>)))
            {
                Sql = getSqlInsert((List<BasicDAL.NutrientNames>)obj);
            }
            return Sql;
        }
        /// <summary>
        /// Concatenates one INSERT OR REPLACE statement per item, each ending in ';', so the result
        /// runs as a batch. The capacity is only a starting size: 250 items start at 2048 and the
        /// builder still grows as needed. An empty list returns an empty string.
        /// </summary>
        public static string getSqlInsert(List<BasicDAL.NutrientNames> dbObjs)
        {
            int cap = 200;
            if (dbObjs.Count > 200)
            {
                cap = 2048;
            }

            StringBuilder sb = new StringBuilder("", cap);
            foreach (BasicDAL.NutrientNames dbo in dbObjs)
            {
                sb.Append(getSqlInsert(dbo, dbo.IsDirty));
            }
            return sb.ToString();
        }
        /// <summary>
        /// INSERT OR REPLACE makes this an upsert on the ID primary key, so an existing row with
        /// the same ID is replaced. Single quotes in Name and NutrientType are doubled, so O'Brien
        /// is written as 'O''Brien'. A null Name or NutrientType throws from Replace.
        /// </summary>
        public static string getSqlInsert(BasicDAL.NutrientNames dbObj)
        {
            string Sql = "";
            string quote = "'";

            dbObj.Validate();

            try
            {
                Sql = "INSERT OR REPLACE INTO NutrientNames";
                Sql += " (ID,farmID,Name,NutrientType,Nitrification)";

                Sql += " VALUES (";
                Sql = Sql + " " + quote + dbObj.ID.ToString() + quote;
                Sql = Sql + "," + quote + dbObj.farmID.ToString() + quote;
                Sql = Sql + "," + quote + dbObj.Name.Replace(quote, quote + quote) + quote;
                Sql = Sql + "," + quote + dbObj.NutrientType.Replace(quote, quote + quote) + quote;
                // Convert.ToInt32 turns true into 1 and false into 0, the same encoding as the
                // column's '0' default.
                Sql = Sql + "," + Convert.ToInt32(dbObj.Nitrification).ToString();
                Sql += ");";
            }
            catch
            {
                throw;
            }
            return Sql;
        }
        /// <summary>
        /// Produces the same statement as the single-object overload; the list builder calls this
        /// overload, passing each item's IsDirty.
        /// </summary>
        public static string getSqlInsert(BasicDAL.NutrientNames dbObj, bool IsDirty)
        {
            string Sql = "";
            string quote = "'";

            dbObj.Validate();

            try
            {
                Sql = "INSERT OR REPLACE INTO NutrientNames";
                Sql += " (ID,farmID,Name,NutrientType,Nitrification)";

                Sql += " VALUES (";
                Sql = Sql + " " + quote + dbObj.ID.ToString() + quote;
                Sql = Sql + "," + quote + dbObj.farmID.ToString() + quote;
                Sql = Sql + "," + quote + dbObj.Name.Replace(quote, quote + quote) + quote;
                Sql = Sql + "," + quote + dbObj.NutrientType.Replace(quote, quote + quote) + quote;
                Sql = Sql + "," + Convert.ToInt32(dbObj.Nitrification).ToString();
                Sql += ");";
            }
            catch
            {
                throw;
            }
            return Sql;
        }

        /// <summary>
        /// The cast is unchecked, so an object that is not a NutrientNames throws
        /// InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((BasicDAL.NutrientNames)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(BasicDAL.NutrientNames dbObj, string WhereSql)
        {
            string Sql = "";
            string quote = "'";

            dbObj.Validate();
            // A blank clause falls back to matching the object's own ID. A clause that contains
            // 'where' in any letter case is used unchanged, and any other clause gets 'WHERE '
            // prefixed. For example, Name='x' becomes ' WHERE Name='x';'.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;

            WhereSql = " " + WhereSql + ";";

            try
            {
                // Every column except ID is written, so each matched row has all its stored values
                // overwritten with this object's values.
                Sql = "UPDATE NutrientNames SET ";
                Sql = Sql + " farmID=" + quote + dbObj.farmID.ToString() + quote;
                Sql = Sql + ",Name=" + quote + dbObj.Name.Replace(quote, quote + quote) + quote;
                Sql = Sql + ",NutrientType=" + quote + dbObj.NutrientType.Replace(quote, quote + quote) + quote;
                Sql = Sql + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
                Sql += WhereSql;
            }
            catch
            {
                throw;
            }

            return Sql;
        }
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((BasicDAL.NutrientNames)obj);
        }
        /// <summary>
        /// Uses the same SET list as getSqlUpdateWhere but is always keyed on the object's ID,
        /// which matches at most one row because ID is the primary key.
        /// </summary>
        public static string getSqlUpdateByID(BasicDAL.NutrientNames dbObj)
        {
            string Sql = "";
            string quote = "'";

            dbObj.Validate();


            try
            {
                Sql = "UPDATE NutrientNames SET ";
                Sql = Sql + " farmID=" + quote + dbObj.farmID.ToString() + quote;
                Sql = Sql + ",Name=" + quote + dbObj.Name.Replace(quote, quote + quote) + quote;
                Sql = Sql + ",NutrientType=" + quote + dbObj.NutrientType.Replace(quote, quote + quote) + quote;
                Sql = Sql + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
                Sql = Sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return Sql;
        }

        /// <summary>
        /// There is no WHERE clause and no trailing ';', so this statement removes every row in the
        /// table.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string Sql = "";
            Sql += "DELETE FROM NutrientNames";
            return Sql;
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((BasicDAL.NutrientNames)obj);
        }
        /// <summary>
        /// Reads only the ID and does not call Validate, so an object whose other fields would fail
        /// validation can still be deleted.
        /// </summary>
        public static string getSqlDeleteByID(BasicDAL.NutrientNames dbObj)
        {
            string Sql = "";
            try
            {
                Sql = "DELETE FROM NutrientNames WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return Sql;
        }
    }
}
