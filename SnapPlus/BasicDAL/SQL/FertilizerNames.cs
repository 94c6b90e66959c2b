/*
 * Builds SQLite statement text for the FertilizerNames table from
 * SnapPlus.BasicDAL.FertilizerNames objects and bundles the builders into a getSql item exposed as
 * SqlItem. The constructor copies the SELECT text into that item and assigns each static builder
 * to the matching member. Insert and update builders call Validate on the object, then read its
 * fields; text has single quotes doubled, Guids are quoted and booleans become 0 or 1.
 */
using SnapPlus.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Text;
using SnapPlus.Utility;

namespace SnapPlus.BasicDAL.SQL
{
    public class FertilizerNames
    {
        private getSql _sqlItem;
        /// <summary>
        /// Fills a new getSql with the CommandText value as it reads at construction and with
        /// delegates to this class's static builders, then stores it in SqlItem.
        /// </summary>
        public FertilizerNames()
        {
            getSql tmp = new getSql();

            tmp.CommandText = CommandText;

            tmp.Create = getSqlCreate;

            tmp.OrderBy = getSqlOrderBy;

            tmp.DeleteAll = getSqlDeleteAll;
            tmp.DeleteAllByID = getSqlDeleteByID;

            tmp.Insert = getSqlInsert;
            tmp.UpdateWhere = getSqlUpdateWhere;
            tmp.UpdateByID = getSqlUpdateByID;

            this.SqlItem = tmp;

        }

        public getSql SqlItem
        {
            get { return this._sqlItem; }
            set { this._sqlItem = value; }
        }


        // INDIVIDUAL BASIC SQL (CommandText) PROCEDURES FOR EACH FIELD/PROPERTY DEFINED
        public static string CommandText
        {
            get
            {
               // Selects every column unsorted; getSqlOrderBy supplies the sort clause separately.
               return @"SELECT * FROM FertilizerNames";
            }
        }

        public static string getSqlCreate()
        {
            string rv = @"";
            // The concatenation adds no separator, so each column fragment must end in a comma or
            // the closing parenthesis. IF NOT EXISTS leaves an existing table untouched, and with
            // SQLite foreign key enforcement on, farmID must match a Farms row.
            rv += "CREATE TABLE IF NOT EXISTS FertilizerNames (" +
                "    ID				Guid," +
                "farmID			Guid Not Null," +
                "Name			Text	Not Null Default 'missing'," +
                "Nitrification	Boolean Default '0',"+
                "SlowRelease		Boolean Default '0',"+
                "CONSTRAINT pk_ID		PRIMARY KEY (ID)," +
                "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))" +
                ";";
            
            return rv;
        }

        public static string getSqlOrderBy()
        {
            string rv = @"";
            // The clause has no leading space or trailing semicolon, so whatever joins it to a
            // SELECT supplies the spacing.
            rv += "ORDER BY Name";
            return rv;
        }

        //Make it easier for the factories
        public static string getSqlInsert(Object obj)
        {
            string rv = "";
            // Dispatch compares exact runtime types, so a subclass or any other type falls through
            // and yields an empty string; a null obj throws at GetType.
            Type type = obj.GetType();

            if (type.Equals(typeof(SnapPlus.BasicDAL.FertilizerNames)))
            {
                rv = getSqlInsert((SnapPlus.BasicDAL.FertilizerNames)obj);
            }
            else if (type.Equals(typeof(List<SnapPlus.BasicDAL.FertilizerNames>)))
            {
                rv = getSqlInsert((List<SnapPlus.BasicDAL.FertilizerNames>)obj);
            }
            return rv;
        }
         //List Insert
        public static string getSqlInsert(List<SnapPlus.BasicDAL.FertilizerNames> dbObjs)
        {
            // Capacity is only a starting size: up to 200 items start at 200 characters, more
            // start at 2048, and the builder grows as needed. An empty list gives an empty string.
            int len = 200;
            if (dbObjs.Count > 200) { len = (8 * 256); } // Get ready for more allocations than a small List
            System.Text.StringBuilder Sb = new StringBuilder("", len);
            foreach (SnapPlus.BasicDAL.FertilizerNames dbObj in dbObjs)
            {
                // Each element adds one complete statement ending in a semicolon, so the result is
                // a batch run back to back.
                Sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return Sb.ToString();
        }
        //One item Insert
        public static string getSqlInsert(SnapPlus.BasicDAL.FertilizerNames dbObj)
        {
            string rv = "";
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE makes SQLite replace a row with the same ID instead of failing
                // on the key, so one statement serves new and existing records.
                rv = "INSERT OR REPLACE INTO FertilizerNames";
                rv += " (ID,farmID,Name,Nitrification,SlowRelease)";
                rv += " VALUES (";

                rv += " '" + dbObj.ID.ToString() + "'";
            
            rv += ",'" + dbObj.farmID.ToString() + "'";
            
            // Doubling quotes keeps the literal intact, e.g. O'Neil is written 'O''Neil'; a null
            // Name throws here.
            rv += ",'" + dbObj.Name.Replace("'","''") + "'";
            
            rv += "," + System.Convert.ToInt32(dbObj.Nitrification).ToString();
            
            rv += "," + System.Convert.ToInt32(dbObj.SlowRelease).ToString();
            
                rv += ");";
            }
            catch { throw; }

            return rv;
        }

        //Insert for list items
        public static string getSqlInsert(SnapPlus.BasicDAL.FertilizerNames dbObj, bool IsDirty)
        {
            string rv = "";
            dbObj.Validate();
            try
            {
                rv = "INSERT OR REPLACE INTO FertilizerNames";
                rv += " (ID,farmID,Name,Nitrification,SlowRelease)";
                rv += " VALUES (";

                rv += " '" + dbObj.ID.ToString() + "'";
            
            rv += ",'" + dbObj.farmID.ToString() + "'";
            
            rv += ",'" + dbObj.Name.Replace("'","''") + "'";
            
            rv += "," + System.Convert.ToInt32(dbObj.Nitrification).ToString();
            
            rv += "," + System.Convert.ToInt32(dbObj.SlowRelease).ToString();
            
                rv += ");";
            }
            catch { throw; }

            return rv;
        }

        //Where Statement is passed in as string

        public static string getSqlUpdateWhere(Object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.FertilizerNames)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.FertilizerNames dbObj, string WhereSql)
        {
            string rv = "";
            dbObj.Validate();

            // Blank input targets this object's ID; input lacking the word where, checked
            // case-insensitively anywhere, gets WHERE prefixed; anything else stays. E.g.
            // Name='Urea' becomes " WHERE Name='Urea';" after the space and semicolon below.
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
                // Every column but ID is rewritten from the object, overwriting whatever the
                // matched rows held.
                rv = "UPDATE FertilizerNames SET ";

            rv += " farmID='" + dbObj.farmID.ToString() + "'";
            
            rv += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
            
            rv += ",Nitrification=" + System.Convert.ToInt32(dbObj.Nitrification).ToString();
            
            rv += ",SlowRelease=" + System.Convert.ToInt32(dbObj.SlowRelease).ToString();
            
                rv += WhereSql;
            }
            catch { throw; }

            return rv;
        }

        public static string getSqlUpdateByID(Object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.FertilizerNames)obj);
        }

        public static string getSqlUpdateByID(SnapPlus.BasicDAL.FertilizerNames dbObj)
        {
            string rv = "";
            dbObj.Validate();
            try
            {
                rv = "UPDATE FertilizerNames SET ";

            rv += " farmID='" + dbObj.farmID.ToString() + "'";
            
            rv += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
            
            rv += ",Nitrification=" + System.Convert.ToInt32(dbObj.Nitrification).ToString();
            
            rv += ",SlowRelease=" + System.Convert.ToInt32(dbObj.SlowRelease).ToString();
            
                rv += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return rv;
        }



        public static string getSqlDeleteAll()
        {
            // No WHERE clause and no trailing semicolon; it empties the whole table.
            return @"DELETE FROM FertilizerNames";
        }

        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.FertilizerNames)obj);
        }

        public static string getSqlDeleteByID(SnapPlus.BasicDAL.FertilizerNames dbObj)
        {
            string rv = "";
            try
            {
                // Unlike insert and update, this builder skips Validate and reads only ID.
                rv = "DELETE FROM FertilizerNames WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return rv;
        }



    }
}
