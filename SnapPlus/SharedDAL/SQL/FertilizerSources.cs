/*
 * Generates SQLite statements for the FertilizerSources table as strings. It covers table
 * creation, the base SELECT and ORDER BY text, and insert-or-replace for one entity or a list. It
 * also builds updates by ID or by a caller-supplied condition, and deletes. No builder runs SQL;
 * each reads a SharedDAL.FertilizerSources entity where needed and returns text for a caller to
 * execute. The constructor gathers the static builders into the getSql object exposed as SqlItem.
 * Booleans become 0 or 1, Name has single quotes doubled, and each Real column goes through
 * SQLiteRealString; ID alone is the primary key, so replace and update both turn on ID.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace SnapPlus.SharedDAL.SQL
{
    /// <summary>
    /// Holds no data besides SqlItem; the same static builders can be called directly without an
    /// instance.
    /// </summary>
    public class FertilizerSources
    {
        private getSql _sqlItem;
        public FertilizerSources()
        {
            // These assignments bind method groups to getSql's delegate members. Which overload of
            // getSqlInsert, getSqlUpdateWhere, getSqlUpdateByID or getSqlDeleteByID is used
            // follows from each member's delegate signature. DeleteAllByID gets the single-row
            // delete.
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

        /// <summary>
        /// Public setter: assigning a new getSql replaces the constructor's bundle for this
        /// instance only.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText
        {
            // Column order is whatever the table holds, and the rows come back unordered unless
            // the caller appends the text from getSqlOrderBy.
            get { return "SELECT * FROM FertilizerSources"; }
        }

        public static string getSqlCreate()
        {
            string result = "";
            // IF NOT EXISTS means an existing FertilizerSources table, even one with different
            // columns, is kept as it is.
            result += "" + "CREATE TABLE IF NOT EXISTS FertilizerSources (";
            result = result + " " + "ID\t\t\t\tGuid";
            result = result + "," + "Name\t\t\tText";
            // The Boolean type name gives these columns NUMERIC affinity, so the '1' and '0'
            // defaults are stored as the same numbers the builders write through Convert.ToInt32.
            result = result + "," + "IsSolid\t\t \tBoolean\t\tNot Null Default '1'";
            result = result + "," + "Nitrification   Boolean\t\tNot Null Default '0'";
            result = result + "," + "SlowRelease \tBoolean\t\tNot Null Default '0'";
            // LiquidDensity defaults to 1 and the element columns to 0. Unlike the Booleans they
            // are not NOT NULL, so an explicit NULL is accepted. The defaults apply only to
            // inserts that leave a column out.
            result = result + "," + "LiquidDensity\tReal\t\tDefault '1'";
            result = result + "," + "N\t\t\t\tReal\t\tDefault '0'";
            result = result + "," + "P2O5\t\t\tReal\t\tDefault '0'";
            result = result + "," + "K2O\t\t\t\tReal\t\tDefault '0'";
            result = result + "," + "S\t\t\t\tReal\t\tDefault '0'";
            result = result + "," + "Mg\t\t \t\tReal\t\tDefault '0'";
            result = result + "," + "Ca\t\t \t\tReal\t\tDefault '0'";
            result = result + "," + "B\t\t\tReal\t\tDefault '0'";
            result = result + "," + "Mn\t\t\tReal\t\tDefault '0'";
            result = result + "," + "Zn\t\t\tReal\t\tDefault '0'";
            // ID alone is the key, so each ID names at most one row.
            result = result + "," + "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID))";
            result = result + ";";
            return result;
        }

        public static string getSqlOrderBy()
        {
            string result = "";
            // The text includes the ORDER BY keyword, so a caller can append it straight after the
            // SELECT.
            result += "" + "ORDER BY Name";
            return result;
        }


        public static string getSqlInsert(Object obj)
        {
            string result = "";

            // Only an exact FertilizerSources or List<FertilizerSources> is recognised. Any other
            // type, including a derived class, yields an empty string, and a null obj throws
            // NullReferenceException at GetType.
            Type objType = obj.GetType();
            if(objType.Equals(typeof(SharedDAL.FertilizerSources)))
            {
                result = getSqlInsert((SharedDAL.FertilizerSources)obj);
            }
            else if(objType.Equals(typeof(List<SharedDAL.FertilizerSources>)))
            {
                result = getSqlInsert((List<SharedDAL.FertilizerSources>)obj);
            }
            return result;
        }

        public static string getSqlInsert(List<SharedDAL.FertilizerSources> dbObjs)
        {

            // The count test only picks a starting buffer of 200 or 2048 characters. The builder
            // grows past it as needed, and an empty list yields an empty string.
            int _capacity = 200;
            if (dbObjs.Count > 200) { _capacity = 2048; }
            StringBuilder sb = new StringBuilder("", capacity: _capacity);
            foreach (SharedDAL.FertilizerSources dbObj in dbObjs)
            {
                // Statements are concatenated in list order and each carries its own ';', so the
                // result is a multi-statement batch.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sb.ToString();
        }

        public static string getSqlInsert(SharedDAL.FertilizerSources dbObj)
        {
            string result = "";
            
            // Validate is called before anything is built; if it throws, no statement is returned.
            dbObj.Validate();
            try
            {
                // With ID as the only key, OR REPLACE makes SQLite remove any existing row with
                // this ID and insert the new values. The one statement therefore serves as both
                // insert and full overwrite.
                result = "INSERT OR REPLACE INTO FertilizerSources";
                result += " (ID,Name,IsSolid,Nitrification,SlowRelease,LiquidDensity,N,P2O5,K2O,S,Mg,Ca,B,Mn,Zn)";
                result += " VALUES (";

                result = result + " '" + dbObj.ID.ToString() + "'";
                // Name is the only text column. Quotes are doubled, so farmer's mix is written as
                // 'farmer''s mix'. A null Name throws NullReferenceException.
                result = result + ",'" + dbObj.Name.Replace("'", "''") + "'";
                // Convert.ToInt32 turns true into 1 and false into 0, written unquoted.
                result = result + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                result = result + "," + Convert.ToInt32(dbObj.Nitrification).ToString();
                result = result + "," + Convert.ToInt32(dbObj.SlowRelease).ToString();
                // Reals are appended unquoted, in the same order as the column list above. Adding
                // a column means changing both lists in step.
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LiquidDensity);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);

                result += ");";
            }
            catch
            {
                throw;
            }
            return result;
        }
        /// <summary>
        /// Builds exactly the statement of the single-argument overload; this is the overload the
        /// list builder uses.
        /// </summary>
        public static string getSqlInsert(SharedDAL.FertilizerSources dbObj, bool IsDirty)
        {
            string result = "";
            
            dbObj.Validate();
            try
            {
                result = "INSERT OR REPLACE INTO FertilizerSources";
                result += " (ID,Name,IsSolid,Nitrification,SlowRelease,LiquidDensity,N,P2O5,K2O,S,Mg,Ca,B,Mn,Zn)";
                result += " VALUES (";

                result = result + " '" + dbObj.ID.ToString() + "'";
                result = result + ",'" + dbObj.Name.Replace("'", "''") + "'";
                result = result + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                result = result + "," + Convert.ToInt32(dbObj.Nitrification).ToString();
                result = result + "," + Convert.ToInt32(dbObj.SlowRelease).ToString();
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LiquidDensity);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);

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
            return getSqlUpdateWhere((SharedDAL.FertilizerSources)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SharedDAL.FertilizerSources dbObj, string WhereSql)
        {
            string result = "";
            
            dbObj.Validate();
            // After Trim, empty text becomes a WHERE on this entity's ID. Text without "where", in
            // any letter case, gets "WHERE " prefixed; otherwise it is kept. The check is a plain
            // substring search, so "Name='Nowhere'" counts as already having WHERE. The clause is
            // inserted exactly as given and must be valid SQL.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // A leading space separates the clause from the SET list and a ';' ends the statement.
            // Example: "ID='x'" becomes " WHERE ID='x';".
            WhereSql = " " + WhereSql + ";";
            try
            {
                // All columns but ID are written, so every row the condition matches ends up with
                // identical values. Unlike the insert, no row is created when nothing matches.
                result = "UPDATE FertilizerSources SET ";
                result = result + " Name='" + dbObj.Name.Replace("'", "''") +  "'";
                result = result + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                result = result + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
                result = result + ",SlowRelease=" + Convert.ToInt32(dbObj.SlowRelease).ToString();
                // Reals here are written with ToSQLiteRealString, as in the insert builders, so
                // the text placed into the SQL is a SQLite numeric literal whatever the current
                // culture.
                result = result + ",LiquidDensity=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LiquidDensity);
                result = result + ",N=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                result = result + ",P2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                result = result + ",K2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                result = result + ",S=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                result = result + ",Mg=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
                result = result + ",Ca=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
                result = result + ",B=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);
                result = result + ",Mn=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
                result = result + ",Zn=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);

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
            return getSqlUpdateByID((SharedDAL.FertilizerSources)obj);
        }
        public static string getSqlUpdateByID(SharedDAL.FertilizerSources dbObj)
        {
            string result = "";
            
            dbObj.Validate();
            try
            {
                // Uses the same SET list as the conditional update, but fixed to this entity's ID.
                // If no row has that ID the statement changes nothing, whereas getSqlInsert would
                // add the row.
                result = "UPDATE FertilizerSources SET ";
                result = result + " Name='" + dbObj.Name.Replace("'", "''") +  "'";
                result = result + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                result = result + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
                result = result + ",SlowRelease=" + Convert.ToInt32(dbObj.SlowRelease).ToString();
                result = result + ",LiquidDensity=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LiquidDensity);
                result = result + ",N=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                result = result + ",P2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                result = result + ",K2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                result = result + ",S=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                result = result + ",Mg=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
                result = result + ",Ca=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
                result = result + ",B=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);
                result = result + ",Mn=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
                result = result + ",Zn=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);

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
            // Empties the table but keeps its structure. Unlike the row statements, this text has
            // no terminating ';'.
            return "DELETE FROM FertilizerSources";
        }
        public static string getSqlDeleteByID(Object obj)
        {
            // The cast throws InvalidCastException for any object that is not a FertilizerSources.
            return getSqlDeleteByID((SharedDAL.FertilizerSources)obj);
        }
        public static string getSqlDeleteByID(SharedDAL.FertilizerSources dbObj)
        {
            string result = "";
            try
            {
                // Deletes by ID only and skips Validate, so an entity whose other fields would not
                // validate can still be removed.
                result = "DELETE FROM FertilizerSources WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return result;
        }

        
    }
}
