/*
 * Builds SQLite statement text for the NutrientSources table from BasicDAL.NutrientSources
 * objects, following the same pattern as the NutrientNames builders: create, order,
 * insert-or-replace, update and delete. Each row links a farm to a NutrientNames entry through
 * nutrientID. A row also carries a crop year, active and solid flags, eight real-valued amounts,
 * units and an analysis date. Methods only return strings, and the constructor collects them into
 * the getSql exposed by SqlItem. Insert and update builders call Validate first and then write
 * inline literals: quoted GUIDs and text, the crop year as an integer, flags as 0 or 1, and reals
 * through SQLiteRealString.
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
    public class NutrientSources
    {

        private getSql _sqlItem;
        /// <summary>
        /// Assigns each static builder to a new getSql as a method group, so code that holds only
        /// SqlItem can build any statement for this table. DeleteAllByID receives the single-row
        /// delete builder.
        /// </summary>
        public NutrientSources()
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
        /// Selects every column with no filter or ordering; getSqlOrderBy supplies the ordering
        /// separately.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM NutrientSources"; }
        }

        /// <summary>
        /// Returns one CREATE TABLE IF NOT EXISTS statement, so it is a no-op when the table
        /// exists. CropYear defaults to 0, IsActive to 1, the reals to 0 and Units to 'none'. These
        /// defaults apply only to inserts that omit those columns, because the builders here always
        /// write all eighteen. The nutrientName and nutrientType columns hold their own text, and
        /// nothing in this class keeps them in step with NutrientNames.
        /// </summary>
        public static string getSqlCreate()
        {
            string Sql = "";

            Sql += "CREATE TABLE IF NOT EXISTS NutrientSources (";
            Sql += "    ID\t\t\t\tGuid,";
            Sql += "farmID\t\t\tGuid Not Null,";
            Sql += "nutrientID\t\tGuid Not Null,";
            Sql += "nutrientName\tText,";
            Sql += "nutrientType\tText,";
            Sql += "CropYear\t\tInteger \tNot Null Default '0',";
            Sql += "IsActive        Boolean \tNot Null Default '1',";
            Sql += "IsSolid\t\t\tBoolean\t\tDefault '0',";
            Sql += "N\t\t\t\tReal\t\tDefault '0',";
            Sql += "NIncorp\t \t\tReal\t\tDefault '0',";
            Sql += "NInject\t \t\tReal\t\tDefault '0',";
            Sql += "P2O5\t\t\tReal\t\tDefault '0',";
            Sql += "K2O\t\t\t\tReal\t\tDefault '0',";
            Sql += "S\t\t\t\tReal\t\tDefault '0',";
            Sql += "DM\t\t\t\tReal\t\tDefault '0',";
            Sql += "TotalAmount\t\tReal\t\tDefault '0',";
            Sql += "Units\t\t\tText\t\tDefault 'none',";
            Sql += "AnalysisDate\tText,";

            Sql += "CONSTRAINT pk_ID \t\t\tPRIMARY KEY (ID),";
            Sql += "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\t REFERENCES Farms(ID),";
            // When SQLite foreign-key enforcement is on for the connection, ON DELETE CASCADE
            // makes deleting a NutrientNames row also delete every source row that points to it.
            Sql += "CONSTRAINT fk_nutrientID \tFOREIGN KEY (nutrientID) REFERENCES NutrientNames(ID)\tON DELETE CASCADE)";

            Sql += ";";

            return Sql;
        }

        /// <summary>
        /// Sorts by nutrientName first and then by CropYear within each name, so one nutrient's
        /// years come out together in ascending order. There is no leading space or ';'.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string Sql = "";
            Sql += "ORDER BY nutrientName,CropYear";
            return Sql;
        }

        /// <summary>
        /// Dispatches on the exact runtime type, either a single NutrientSources or a List of them.
        /// Any other type, including a subclass, yields an empty string.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string Sql = "";
            System.Type type = obj.GetType();
            if (type.Equals(typeof(BasicDAL.NutrientSources)))
            {
                Sql = getSqlInsert((BasicDAL.NutrientSources)obj);
            }
            else if (type.Equals(typeof(List<BasicDAL.NutrientSources>)))
            {
                Sql = getSqlInsert((List<BasicDAL.NutrientSources>)obj);
            }
            return Sql;
        }
        /// <summary>
        /// Concatenates one ';'-terminated INSERT OR REPLACE per item into a single batch string.
        /// The capacity is only an initial size: 201 or more items start at 2048 and the builder
        /// still grows. An empty list returns an empty string.
        /// </summary>
        public static string getSqlInsert(List<BasicDAL.NutrientSources> dbObjs)
        {
            int cap = 200;
            if (dbObjs.Count > 200)
            {
                cap = 2048;
            }

            StringBuilder sb = new StringBuilder("", cap);
            foreach (BasicDAL.NutrientSources dbo in dbObjs)
            {
                sb.Append(getSqlInsert(dbo, dbo.IsDirty));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Upserts on the ID primary key, so an existing row with the same ID is replaced in full.
        /// The eighteen column names and the eighteen values below must stay in the same order,
        /// because they are matched by position.
        /// </summary>
        public static string getSqlInsert(BasicDAL.NutrientSources dbObj)
        {
            string Sql = "";
            string quote = "'";

            dbObj.Validate();

            try
            {
                Sql = "INSERT OR REPLACE INTO NutrientSources";
                Sql += " (ID,farmID,nutrientID,nutrientName,nutrientType,CropYear,IsActive,IsSolid,N,NIncorp,NInject,P2O5,K2O,S,DM,TotalAmount,Units,AnalysisDate)";

                Sql += " VALUES (";
                Sql = Sql + " " + quote + dbObj.ID.ToString() + quote;
                Sql = Sql + "," + quote + dbObj.farmID.ToString() + quote;
                Sql = Sql + "," + quote + dbObj.nutrientID.ToString() + quote;
                // Each text field has its single quotes doubled, so Bob's manure becomes 'Bob''s
                // manure'. A null text field throws from Replace.
                Sql = Sql + "," + quote + dbObj.nutrientName.Replace(quote, quote + quote) + quote;
                Sql = Sql + "," + quote + dbObj.nutrientType.Replace(quote, quote + quote) + quote;
                // CropYear is written unquoted as its ToString text, so 2021 becomes 2021.
                Sql = Sql + "," + dbObj.CropYear.ToString();
                // The two flags become 1 for true and 0 for false, the same encoding as the column
                // defaults.
                Sql = Sql + "," + Convert.ToInt32(dbObj.IsActive).ToString();
                Sql = Sql + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                // The eight amounts take their literal text from
                // SQLiteRealString.ToSQLiteRealString. They are written unquoted in the order N,
                // NIncorp, NInject, P2O5, K2O, S, DM, TotalAmount, which matches the column list.
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAmount);
                Sql = Sql + "," + quote + dbObj.Units.Replace(quote, quote + quote) + quote;
                // AnalysisDate is stored as whatever text the object holds, quoted and with its
                // quotes doubled, so its format is set by the object and not by this builder.
                Sql = Sql + "," + quote + dbObj.AnalysisDate.Replace(quote, quote + quote) + quote;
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
        public static string getSqlInsert(BasicDAL.NutrientSources dbObj, bool IsDirty)
        {
            string Sql = "";
            string quote = "'";

            dbObj.Validate();

            try
            {
                Sql = "INSERT OR REPLACE INTO NutrientSources";
                Sql += " (ID,farmID,nutrientID,nutrientName,nutrientType,CropYear,IsActive,IsSolid,N,NIncorp,NInject,P2O5,K2O,S,DM,TotalAmount,Units,AnalysisDate)";

                Sql += " VALUES (";
                Sql = Sql + " " + quote + dbObj.ID.ToString() + quote;
                Sql = Sql + "," + quote + dbObj.farmID.ToString() + quote;
                Sql = Sql + "," + quote + dbObj.nutrientID.ToString() + quote;
                Sql = Sql + "," + quote + dbObj.nutrientName.Replace(quote, quote + quote) + quote;
                Sql = Sql + "," + quote + dbObj.nutrientType.Replace(quote, quote + quote) + quote;
                Sql = Sql + "," + dbObj.CropYear.ToString();
                Sql = Sql + "," + Convert.ToInt32(dbObj.IsActive).ToString();
                Sql = Sql + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                Sql = Sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAmount);
                Sql = Sql + "," + quote + dbObj.Units.Replace(quote, quote + quote) + quote;
                Sql = Sql + "," + quote + dbObj.AnalysisDate.Replace(quote, quote + quote) + quote;
                Sql += ");";
            }
            catch
            {
                throw;
            }
            return Sql;
        }

        /// <summary>
        /// The cast is unchecked, so an object that is not a NutrientSources throws
        /// InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((BasicDAL.NutrientSources)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(BasicDAL.NutrientSources dbObj, string WhereSql)
        {
            string Sql = "";
            string quote = "'";

            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            // The default clause already holds ';' and a later line adds another, so the result ends
            // in ";;".
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;

            // The leading space separates the clause from the last SET value. For example,
            // CropYear=2020 becomes ' WHERE CropYear=2020;', which updates every row of that year
            // with this object's values. A clause that already contains 'where' in any case is
            // kept unchanged.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // Every column except ID is set, including nutrientID, so an update can move a
                // source to another nutrient name and overwrites all stored amounts of each
                // matched row.
                Sql = "UPDATE NutrientSources SET ";
                Sql = Sql + " farmID=" + quote + dbObj.farmID.ToString() + quote;
                Sql = Sql + ",nutrientID=" + quote + dbObj.nutrientID.ToString() + quote;
                Sql = Sql + ",nutrientName=" + quote + dbObj.nutrientName.Replace(quote, quote + quote) + quote;
                Sql = Sql + ",nutrientType=" + quote + dbObj.nutrientType.Replace(quote, quote + quote) + quote;
                Sql = Sql + ",CropYear=" + dbObj.CropYear.ToString();
                Sql = Sql + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                Sql = Sql + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                Sql = Sql + ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                Sql = Sql + ",NIncorp=" + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                Sql = Sql + ",NInject=" + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                Sql = Sql + ",P2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                Sql = Sql + ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                Sql = Sql + ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                Sql = Sql + ",DM=" + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                Sql = Sql + ",TotalAmount=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAmount);
                Sql = Sql + ",Units=" + quote + dbObj.Units.Replace(quote, quote + quote) + quote;
                Sql = Sql + ",AnalysisDate=" + quote + dbObj.AnalysisDate.Replace(quote, quote + quote) + quote;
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
            return getSqlUpdateByID((BasicDAL.NutrientSources)obj);
        }
        /// <summary>
        /// Uses the same SET list as getSqlUpdateWhere but is always keyed on the object's ID, so
        /// it changes at most one row.
        /// </summary>
        public static string getSqlUpdateByID(BasicDAL.NutrientSources dbObj)
        {
            string Sql = "";
            string quote = "'";

            dbObj.Validate();


            try
            {
                Sql = "UPDATE NutrientSources SET ";
                Sql = Sql + " farmID=" + quote + dbObj.farmID.ToString() + quote;
                Sql = Sql + ",nutrientID=" + quote + dbObj.nutrientID.ToString() + quote;
                Sql = Sql + ",nutrientName=" + quote + dbObj.nutrientName.Replace(quote, quote + quote) + quote;
                Sql = Sql + ",nutrientType=" + quote + dbObj.nutrientType.Replace(quote, quote + quote) + quote;
                Sql = Sql + ",CropYear=" + dbObj.CropYear.ToString();
                Sql = Sql + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                Sql = Sql + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                Sql = Sql + ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                Sql = Sql + ",NIncorp=" + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                Sql = Sql + ",NInject=" + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                Sql = Sql + ",P2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                Sql = Sql + ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                Sql = Sql + ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                Sql = Sql + ",DM=" + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                Sql = Sql + ",TotalAmount=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAmount);
                Sql = Sql + ",Units=" + quote + dbObj.Units.Replace(quote, quote + quote) + quote;
                Sql = Sql + ",AnalysisDate=" + quote + dbObj.AnalysisDate.Replace(quote, quote + quote) + quote;
                // The ID is written as a quoted GUID string, so it matches only rows whose ID text
                // is equal to this string.
                Sql = Sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return Sql;
        }

        /// <summary>
        /// There is no WHERE clause and no trailing ';', so this statement removes every source row
        /// for all farms and years.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string Sql = "";
            Sql += "DELETE FROM NutrientSources";
            return Sql;
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((BasicDAL.NutrientSources)obj);
        }
        /// <summary>
        /// Reads only the ID and does not call Validate, so deletion does not depend on the other
        /// fields being valid.
        /// </summary>
        public static string getSqlDeleteByID(BasicDAL.NutrientSources dbObj)
        {
            string Sql = "";
            try
            {
                Sql = "DELETE FROM NutrientSources WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return Sql;
        }
    }
}
