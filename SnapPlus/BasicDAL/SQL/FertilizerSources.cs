/*
 * Builds SQLite statement text for the FertilizerSources table from
 * SnapPlus.BasicDAL.FertilizerSources objects, and the constructor wires the SELECT text and each
 * static builder into a getSql item exposed as SqlItem. A source row ties a farm to a fertilizer
 * name and carries flags, a crop year, nutrient amounts, a liquid density and cost figures. Insert
 * and update builders call Validate, then write columns in a fixed order: Guids and the name
 * quoted, booleans as 0 or 1, integers through ToString and Real values through
 * ToSQLiteRealString. Each builder returns one finished statement, or for a list a run of them.
 */
using SnapPlus.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Text;
using SnapPlus.Utility;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    public class FertilizerSources
    {
        private getSql _sqlItem;
        /// <summary>
        /// Each getSql member receives a static method of this class; the CommandText value is
        /// copied as it reads at construction.
        /// </summary>
        public FertilizerSources()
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
               // Selects all columns unsorted; getSqlOrderBy gives the sort clause separately.
               return @"SELECT * FROM FertilizerSources";
            }
        }

        public static string getSqlCreate()
        {
            string rv = @"";
            // The pieces are joined with no separator, so each must end in a comma or the closing
            // parenthesis; the \t escapes are only whitespace in the SQL. IsActive and IsSolid
            // default to 1, the other flags and CropYear to 0, LiquidDensity to 1 and the nutrient
            // and cost columns to 0.
            rv += "CREATE TABLE IF NOT EXISTS FertilizerSources (" +
                "    ID\t\t\t\tGuid," +
                "farmID\t\t\tGuid Not Null," +
                "fertilizerID\tGuid Not Null," +
                "fertilizerName\tText," +
                "CropYear\t\tInteger Not Null Default '0'," +
                "IsActive\t \tBoolean\t\tNot Null Default '1'," +
                "IsSolid\t\t \tBoolean\t\tNot Null Default '1',"+
                "Nitrification   Boolean\t\tNot Null Default '0',"+
                "SlowRelease \tBoolean\t\tNot Null Default '0',"+
                "LiquidDensity\tReal\t\tDefault '1'," +
                "N\t\t\t\tReal\t\tDefault '0'," +
                "P2O5\t\t\tReal\t\tDefault '0'," +
                "K2O\t\t\t\tReal\t\tDefault '0'," +
                "S\t\t\t\tReal\t\tDefault '0'," +
                "Mg\t\t \t\tReal\t\tDefault '0'," +
                "Ca\t\t \t\tReal\t\tDefault '0'," +
                "B\t\t \t\tReal\t\tDefault '0'," +
                "Mn\t\t \t\tReal\t\tDefault '0'," +
                "Zn\t\t \t\tReal\t\tDefault '0'," +
                "Cost\t\t\tReal\t\tDefault '0'," +
                "SelectedUnits\tInteger\t\tDefault '0'," +
                "SelectedCost\tReal\t\tDefault '0'," +
                "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID)," +
                "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\t\tREFERENCES Farms(ID)," +
                "CONSTRAINT fk_fertilizerID \tFOREIGN KEY (fertilizerID)\tREFERENCES FertilizerNames(ID)\tON DELETE CASCADE)" +
                ";";
            
            return rv;
        }

        public static string getSqlOrderBy()
        {
            string rv = @"";
            // Sorts by the name stored in this table rather than by a join to FertilizerNames; the
            // clause has no leading space or semicolon.
            rv += "ORDER BY fertilizerName";
            return rv;
        }

        //Make it easier for the factories
        public static string getSqlInsert(Object obj)
        {
            string rv = "";
            // Dispatch compares exact runtime types, so a subclass or any other type falls through
            // to an empty string, and a null obj throws at GetType.
            Type type = obj.GetType();

            if (type.Equals(typeof(SnapPlus.BasicDAL.FertilizerSources)))
            {
                rv = getSqlInsert((SnapPlus.BasicDAL.FertilizerSources)obj);
            }
            else if (type.Equals(typeof(List<SnapPlus.BasicDAL.FertilizerSources>)))
            {
                rv = getSqlInsert((List<SnapPlus.BasicDAL.FertilizerSources>)obj);
            }
            return rv;
        }
         //List Insert
        public static string getSqlInsert(List<SnapPlus.BasicDAL.FertilizerSources> dbObjs)
        {
            // Capacity is only a starting size: up to 200 items start at 200 characters, more
            // start at 2048, and the builder grows as needed; an empty list gives an empty string.
            int len = 200;
            if (dbObjs.Count > 200) { len = (8 * 256); } // Get ready for more allocations than a small List
            System.Text.StringBuilder Sb = new StringBuilder("", len);
            foreach (SnapPlus.BasicDAL.FertilizerSources dbObj in dbObjs)
            {
                // Each element adds one complete statement ending in a semicolon, so the output is
                // a batch run in sequence.
                Sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return Sb.ToString();
        }
        //One item Insert
        public static string getSqlInsert(SnapPlus.BasicDAL.FertilizerSources dbObj)
        {
            string rv = "";
            // Validate runs before any field is read, so whatever it enforces holds before SQL
            // text exists.
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE lets SQLite replace a row with the same ID instead of failing
                // on the primary key, so the statement covers new and existing sources.
                rv = "INSERT OR REPLACE INTO FertilizerSources";
                // This list names 22 columns and the values appended below must match it in count
                // and order; adding a column means editing this list, the values in both insert
                // overloads and the SET lists of both update builders.
                rv += " (ID,farmID,fertilizerID,fertilizerName,CropYear,IsActive,IsSolid,Nitrification,SlowRelease,LiquidDensity,N,P2O5,K2O,S,Mg,Ca,B,Mn,Zn,Cost,SelectedUnits,SelectedCost)";
                rv += " VALUES (";

                rv += " '" + dbObj.ID.ToString() + "'";
            
            rv += ",'" + dbObj.farmID.ToString() + "'";
            
            rv += ",'" + dbObj.fertilizerID.ToString() + "'";
            
            // Doubling quotes keeps the literal intact, e.g. Bob's Mix becomes 'Bob''s Mix'; a
            // null fertilizerName throws here.
            rv += ",'" + dbObj.fertilizerName.Replace("'","''") + "'";
            
            // CropYear and SelectedUnits are written unquoted through ToString, so SQLite stores
            // them as numbers, not text.
            rv += "," + dbObj.CropYear.ToString();
            
            // Convert.ToInt32 maps true to 1 and false to 0, the same values the Boolean column
            // defaults use.
            rv += "," + System.Convert.ToInt32(dbObj.IsActive).ToString();
            
            rv += "," + System.Convert.ToInt32(dbObj.IsSolid).ToString();
            
            rv += "," + System.Convert.ToInt32(dbObj.Nitrification).ToString();
            
            rv += "," + System.Convert.ToInt32(dbObj.SlowRelease).ToString();
            
            // Real values go through the ToSQLiteRealString extension rather than plain ToString.
            rv += "," + dbObj.LiquidDensity.ToSQLiteRealString();
            
            rv += "," + dbObj.N.ToSQLiteRealString();
            
            rv += "," + dbObj.P2O5.ToSQLiteRealString();
            
            rv += "," + dbObj.K2O.ToSQLiteRealString();
            
            rv += "," + dbObj.S.ToSQLiteRealString();
            
            rv += "," + dbObj.Mg.ToSQLiteRealString();
            
            rv += "," + dbObj.Ca.ToSQLiteRealString();
            
            rv += "," + dbObj.B.ToSQLiteRealString();
            
            rv += "," + dbObj.Mn.ToSQLiteRealString();
            
            rv += "," + dbObj.Zn.ToSQLiteRealString();
            
            rv += "," + dbObj.Cost.ToSQLiteRealString();
            
            rv += "," + dbObj.SelectedUnits.ToString();
            
            rv += "," + dbObj.SelectedCost.ToSQLiteRealString();
            
                rv += ");";
            }
            catch { throw; }

            return rv;
        }

        //Insert for list items
        public static string getSqlInsert(SnapPlus.BasicDAL.FertilizerSources dbObj, bool IsDirty)
        {
            string rv = "";
            dbObj.Validate();
            try
            {
                rv = "INSERT OR REPLACE INTO FertilizerSources";
                rv += " (ID,farmID,fertilizerID,fertilizerName,CropYear,IsActive,IsSolid,Nitrification,SlowRelease,LiquidDensity,N,P2O5,K2O,S,Mg,Ca,B,Mn,Zn,Cost,SelectedUnits,SelectedCost)";
                rv += " VALUES (";

                rv += " '" + dbObj.ID.ToString() + "'";
            
            rv += ",'" + dbObj.farmID.ToString() + "'";
            
            rv += ",'" + dbObj.fertilizerID.ToString() + "'";
            
            rv += ",'" + dbObj.fertilizerName.Replace("'","''") + "'";
            
            rv += "," + dbObj.CropYear.ToString();
            
            rv += "," + System.Convert.ToInt32(dbObj.IsActive).ToString();
            
            rv += "," + System.Convert.ToInt32(dbObj.IsSolid).ToString();
            
            rv += "," + System.Convert.ToInt32(dbObj.Nitrification).ToString();
            
            rv += "," + System.Convert.ToInt32(dbObj.SlowRelease).ToString();
            
            rv += "," + dbObj.LiquidDensity.ToSQLiteRealString();
            
            rv += "," + dbObj.N.ToSQLiteRealString();
            
            rv += "," + dbObj.P2O5.ToSQLiteRealString();
            
            rv += "," + dbObj.K2O.ToSQLiteRealString();
            
            rv += "," + dbObj.S.ToSQLiteRealString();
            
            rv += "," + dbObj.Mg.ToSQLiteRealString();
            
            rv += "," + dbObj.Ca.ToSQLiteRealString();
            
            rv += "," + dbObj.B.ToSQLiteRealString();
            
            rv += "," + dbObj.Mn.ToSQLiteRealString();
            
            rv += "," + dbObj.Zn.ToSQLiteRealString();
            
            rv += "," + dbObj.Cost.ToSQLiteRealString();
            
            rv += "," + dbObj.SelectedUnits.ToString();
            
            rv += "," + dbObj.SelectedCost.ToSQLiteRealString();
            
                rv += ");";
            }
            catch { throw; }

            return rv;
        }

        //Where Statement is passed in as string

        public static string getSqlUpdateWhere(Object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.FertilizerSources)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.FertilizerSources dbObj, string WhereSql)
        {
            string rv = "";
            dbObj.Validate();

            // Blank input targets this object's ID; input lacking the word where, checked
            // case-insensitively anywhere, gets WHERE prefixed; anything else stays. E.g.
            // CropYear=2 becomes " WHERE CropYear=2;" after the space and semicolon below.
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
                // The SET list rewrites 21 columns, all but ID, so every matched row receives this
                // object's values in full.
                rv = "UPDATE FertilizerSources SET ";

            rv += " farmID='" + dbObj.farmID.ToString() + "'";
            
            rv += ",fertilizerID='" + dbObj.fertilizerID.ToString() + "'";
            
            rv += ",fertilizerName='" + dbObj.fertilizerName.Replace("'", "''") + "'";
            
            rv += ",CropYear=" + dbObj.CropYear.ToString();
            
            rv += ",IsActive=" + System.Convert.ToInt32(dbObj.IsActive).ToString();
            
            rv += ",IsSolid=" + System.Convert.ToInt32(dbObj.IsSolid).ToString();
            
            rv += ",Nitrification=" + System.Convert.ToInt32(dbObj.Nitrification).ToString();
            
            rv += ",SlowRelease=" + System.Convert.ToInt32(dbObj.SlowRelease).ToString();
            
            // Real columns in the update builders are formatted through ToSQLiteRealString.
            rv += ",LiquidDensity=" + dbObj.LiquidDensity.ToSQLiteRealString();
            
            rv += ",N=" + dbObj.N.ToSQLiteRealString();
            
            rv += ",P2O5=" + dbObj.P2O5.ToSQLiteRealString();
            
            rv += ",K2O=" + dbObj.K2O.ToSQLiteRealString();
            
            rv += ",S=" + dbObj.S.ToSQLiteRealString();
            
            rv += ",Mg=" + dbObj.Mg.ToSQLiteRealString();
            
            rv += ",Ca=" + dbObj.Ca.ToSQLiteRealString();
            
            rv += ",B=" + dbObj.B.ToSQLiteRealString();
            
            rv += ",Mn=" + dbObj.Mn.ToSQLiteRealString();
            
            rv += ",Zn=" + dbObj.Zn.ToSQLiteRealString();
            
            rv += ",Cost=" + dbObj.Cost.ToSQLiteRealString();
            
            rv += ",SelectedUnits=" + dbObj.SelectedUnits.ToString();
            
            rv += ",SelectedCost=" + dbObj.SelectedCost.ToSQLiteRealString();
            
                // The resolved WHERE text, with its leading space and final semicolon, closes the
                // statement.
                rv += WhereSql;
            }
            catch { throw; }

            return rv;
        }

        public static string getSqlUpdateByID(Object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.FertilizerSources)obj);
        }

        public static string getSqlUpdateByID(SnapPlus.BasicDAL.FertilizerSources dbObj)
        {
            string rv = "";
            dbObj.Validate();
            try
            {
                // Same SET list as getSqlUpdateWhere, but the target is always this object's ID,
                // which itself is never changed.
                rv = "UPDATE FertilizerSources SET ";

            rv += " farmID='" + dbObj.farmID.ToString() + "'";
            
            rv += ",fertilizerID='" + dbObj.fertilizerID.ToString() + "'";
            
            rv += ",fertilizerName='" + dbObj.fertilizerName.Replace("'", "''") + "'";
            
            rv += ",CropYear=" + dbObj.CropYear.ToString();
            
            rv += ",IsActive=" + System.Convert.ToInt32(dbObj.IsActive).ToString();
            
            rv += ",IsSolid=" + System.Convert.ToInt32(dbObj.IsSolid).ToString();
            
            rv += ",Nitrification=" + System.Convert.ToInt32(dbObj.Nitrification).ToString();
            
            rv += ",SlowRelease=" + System.Convert.ToInt32(dbObj.SlowRelease).ToString();
            
            rv += ",LiquidDensity=" + dbObj.LiquidDensity.ToSQLiteRealString();
            
            rv += ",N=" + dbObj.N.ToSQLiteRealString();
            
            rv += ",P2O5=" + dbObj.P2O5.ToSQLiteRealString();
            
            rv += ",K2O=" + dbObj.K2O.ToSQLiteRealString();
            
            rv += ",S=" + dbObj.S.ToSQLiteRealString();
            
            rv += ",Mg=" + dbObj.Mg.ToSQLiteRealString();
            
            rv += ",Ca=" + dbObj.Ca.ToSQLiteRealString();
            
            rv += ",B=" + dbObj.B.ToSQLiteRealString();
            
            rv += ",Mn=" + dbObj.Mn.ToSQLiteRealString();
            
            rv += ",Zn=" + dbObj.Zn.ToSQLiteRealString();
            
            rv += ",Cost=" + dbObj.Cost.ToSQLiteRealString();
            
            rv += ",SelectedUnits=" + dbObj.SelectedUnits.ToString();
            
            rv += ",SelectedCost=" + dbObj.SelectedCost.ToSQLiteRealString();
            
                rv += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return rv;
        }



        public static string getSqlDeleteAll()
        {
            // Empties the whole table; it has no WHERE clause or trailing semicolon.
            return @"DELETE FROM FertilizerSources";
        }

        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.FertilizerSources)obj);
        }

        public static string getSqlDeleteByID(SnapPlus.BasicDAL.FertilizerSources dbObj)
        {
            string rv = "";
            try
            {
                // Reads only ID and skips Validate, so an object that would fail validation can
                // still be deleted.
                rv = "DELETE FROM FertilizerSources WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return rv;
        }



    }
}
