/*
 * Builds SQLite statement text for the SnapBioSolidSource table from
 * SnapPlus.SnapPlusV1DAL.SnapBioSolidSource entities: the table definition, a select of all rows,
 * insert-or-replace statements for one entity or a list, an update with a caller-supplied filter,
 * and a delete of all rows. Every builder is static and only returns strings; nothing here opens a
 * connection or runs a statement. The constructor packs the builders into a getSql bundle so
 * callers can reach them through an instance. Entity values are embedded as literals: text columns
 * are quoted with single quotes doubled, and real columns are formatted by
 * SQLiteRealString.ToSQLiteRealString.
 */
using System;
using System.Collections.Generic;
using SnapPlus.SnapPlusV1DAL;
using SnapPlus.SQL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// An instance holds nothing but SqlItem, and every statement builder is static, so the
    /// builders can also be called without an instance.
    /// </summary>
    public class SnapBioSolidSource
    {
        public SnapBioSolidSource()
        {
            // Each member of the getSql bundle receives one builder. Where a name has several
            // overloads, C# overload resolution picks the one whose signature fits that member's
            // delegate type. CommandText is read once here, so the bundle keeps the select text as
            // it was at construction.
            this.SqlItem = new getSql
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


        /// <summary>
        /// Backing field for SqlItem. The constructor sets it, and the public setter can replace
        /// it.
        /// </summary>
        private getSql _sqlItem;
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        /// <summary>
        /// Selects every column with no ORDER BY, so SQLite returns the rows in no guaranteed
        /// order.
        /// </summary>
        public static string CommandText
        {
            get
            {
                string sqlText = "SELECT * FROM SnapBioSolidSource";
                return sqlText;

            }
        }
        /// <summary>
        /// Defines 23 columns. Because of IF NOT EXISTS, the statement does nothing when the table
        /// already exists, so a column added here never reaches an existing table. Column names and
        /// their order must stay in step with the insert column lists and the update SET list.
        /// </summary>
        public static string getSqlCreate()
        {
            string sqlText = "";

            sqlText += "CREATE TABLE IF NOT EXISTS SnapBioSolidSource ("
            + "clientID TEXT,"
            + "farmID TEXT,"
            + "StorageID TEXT,"
            + "StorageYear INTEGER,"
            + "SolidUnits INTEGER,"
            + "Density FLOAT,"
            + "PctSolids FLOAT,"
            + "TKN FLOAT,"
            + "NH4 FLOAT,"
            + "OrgN FLOAT,"
            + "TP FLOAT,"
            + "TRK FLOAT,"
            + "NI TEXT,"
            + "FirstYearNSurface FLOAT,"
            + "FirstYearNIncorp FLOAT,"
            + "SecondYearN FLOAT,"
            + "ThirdYearN FLOAT,"
            + "FirstYearP2O5 FLOAT,"
            + "SecondYearP2O5 FLOAT,"
            + "ThirdYearP2O5 FLOAT,"
            + "FirstYearK2O FLOAT,"
            + "SecondYearK2O FLOAT,"
            + "ThirdYearK2O FLOAT)"
            + ";";

            return sqlText;
        }
        /// <summary>
        /// Returns an empty string, so no ordering clause is supplied.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string sqlText = "";
            return sqlText;

        }
        /// <summary>
        /// Dispatches on the exact runtime type. An entity goes to the single-row builder and a
        /// List of entities goes to the list builder. Anything else, including a subclass of the
        /// entity or another collection type, gets an empty string. A null argument throws
        /// NullReferenceException from GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sqlText = "";
            Type oType = obj.GetType();

            if (oType.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapBioSolidSource)))
            {
                sqlText = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapBioSolidSource)obj);
            }
            else if (oType.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapBioSolidSource>)))
            {
                sqlText = getSqlInsert((List<SnapPlus.SnapPlusV1DAL.SnapBioSolidSource>)obj);
            }
            return sqlText;
        }
        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapBioSolidSource> dbObjs)
        {
            // Sets the StringBuilder's starting capacity: 200 for up to 200 items and 2048 above
            // that. For example, 150 items start at 200 and 250 items start at 2048. This is only
            // an initial size, and the builder grows as statements are appended.
            int itemCnt = 200;
            if (dbObjs.Count > itemCnt)
            {
                itemCnt = 2048;
            }

            System.Text.StringBuilder sqlText = new System.Text.StringBuilder("", itemCnt);

            // Each entity yields one complete statement ending in ";", so the result is a script
            // of statements placed back to back. An empty list gives an empty string.
            foreach (SnapPlus.SnapPlusV1DAL.SnapBioSolidSource dbObj in dbObjs)
            {
                sqlText.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sqlText.ToString();
        }
        /// <summary>
        /// Produces one INSERT OR REPLACE statement, which in SQLite deletes any existing row that
        /// conflicts on a uniqueness constraint before inserting. Validate runs before any field is
        /// read. The text matches the two-argument overload exactly, so a column change has to be
        /// made in both.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapBioSolidSource dbObj)
        {
            string sqlText = "";
            dbObj.Validate();
            // The catch only rethrows with a bare throw, which keeps the original stack trace.
            // Exceptions therefore reach the caller as if there were no try block.
            try
            {
                // The column list and the VALUES that follow must match position for position: 23
                // columns and 23 values.
                sqlText = "INSERT OR REPLACE INTO SnapBioSolidSource";
                sqlText += " (clientID,farmID,StorageID,StorageYear,SolidUnits,Density,PctSolids,TKN,NH4,OrgN,TP,TRK,NI,FirstYearNSurface,FirstYearNIncorp,SecondYearN,ThirdYearN,FirstYearP2O5,SecondYearP2O5,ThirdYearP2O5,FirstYearK2O,SecondYearK2O,ThirdYearK2O)";
                sqlText += " VALUES (";
                // Text values are wrapped in single quotes and each embedded quote is doubled,
                // which is the SQL literal escape; for example a'b becomes 'a''b'. A null string
                // field throws NullReferenceException at Replace.
                sqlText += " '" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.StorageID.Replace("'", "''") + "'";
                // StorageYear and SolidUnits are appended through their default string conversion,
                // without quotes.
                sqlText += "," + dbObj.StorageYear;
                sqlText += "," + dbObj.SolidUnits;
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Density);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctSolids);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TKN);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OrgN);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TP);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TRK);
                sqlText += ",'" + dbObj.NI.Replace("'", "''") + "'";
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNSurface);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNIncorp);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearN);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearN);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearP2O5);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearP2O5);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearP2O5);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearK2O);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearK2O);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearK2O);
                sqlText += ");";
            }
            catch
            {
                throw;
            }
            return sqlText;
        }
        /// <summary>
        /// Builds the same text as the one-argument overload. This is the form the list builder
        /// calls for each entity.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapBioSolidSource dbObj, bool IsDirty)
        {
            string sqlText = "";
            dbObj.Validate();
            try
            {
                sqlText = "INSERT OR REPLACE INTO SnapBioSolidSource";
                sqlText += " (clientID,farmID,StorageID,StorageYear,SolidUnits,Density,PctSolids,TKN,NH4,OrgN,TP,TRK,NI,FirstYearNSurface,FirstYearNIncorp,SecondYearN,ThirdYearN,FirstYearP2O5,SecondYearP2O5,ThirdYearP2O5,FirstYearK2O,SecondYearK2O,ThirdYearK2O)";
                sqlText += " VALUES (";
                sqlText += " '" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.StorageID.Replace("'", "''") + "'";
                sqlText += "," + dbObj.StorageYear;
                sqlText += "," + dbObj.SolidUnits;
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Density);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctSolids);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TKN);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OrgN);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TP);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TRK);
                sqlText += ",'" + dbObj.NI.Replace("'", "''") + "'";
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNSurface);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNIncorp);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearN);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearN);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearP2O5);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearP2O5);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearP2O5);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearK2O);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearK2O);
                sqlText += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearK2O);
                sqlText += ");";
            }
            catch
            {
                throw;
            }
            return sqlText;
        }
        /// <summary>
        /// Casts and forwards. An argument of any other type throws InvalidCastException, unlike
        /// getSqlInsert(object), which returns an empty string.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapBioSolidSource)obj, WhereSql);
        }
        /// <summary>
        /// Sets all 23 columns, including clientID, farmID and StorageID, on every row the filter
        /// matches. Validate runs before the filter is checked, so it runs even when the result is
        /// empty.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapBioSolidSource dbObj, string WhereSql)
        { 
            string sqlText = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            // A blank or whitespace-only filter returns an empty string, so this method never
            // produces an UPDATE without a filter.
            if (WhereSql.Length == 0)
            {
                return sqlText;
            }
            else
            {
                // The test is a case-insensitive substring match, so text that already contains
                // "where" anywhere is used as given. Otherwise it gets the prefix; for example
                // farmID='F1' becomes " WHERE farmID='F1';" after the next step.
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // The leading space separates the clause from the last SET value, and the ";" ends the
            // statement.
            WhereSql = " " + WhereSql + ";";

            try
            {
                sqlText = "UPDATE SnapBioSolidSource SET ";
                sqlText += " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += ",StorageID='" + dbObj.StorageID.Replace("'", "''") + "'";
                sqlText += ",StorageYear=" + dbObj.StorageYear;
                sqlText += ",SolidUnits=" + dbObj.SolidUnits;
                // From here the real values are joined through ToSQLiteRealString, as in the
                // insert builders, so their text form matches the insert path.
                sqlText += ",Density=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Density);
                sqlText += ",PctSolids=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PctSolids);
                sqlText += ",TKN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TKN);
                sqlText += ",NH4=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
                sqlText += ",OrgN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OrgN);
                sqlText += ",TP=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TP);
                sqlText += ",TRK=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TRK);
                sqlText += ",NI='" + dbObj.NI.Replace("'", "''") + "'";
                sqlText += ",FirstYearNSurface=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNSurface);
                sqlText += ",FirstYearNIncorp=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearNIncorp);
                sqlText += ",SecondYearN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearN);
                sqlText += ",ThirdYearN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearN);
                sqlText += ",FirstYearP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearP2O5);
                sqlText += ",SecondYearP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearP2O5);
                sqlText += ",ThirdYearP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearP2O5);
                sqlText += ",FirstYearK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FirstYearK2O);
                sqlText += ",SecondYearK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SecondYearK2O);
                sqlText += ",ThirdYearK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ThirdYearK2O);
                // WhereSql already carries its leading space and closing ";", so the statement is
                // complete here.
                sqlText += WhereSql;

            }
            catch
            {
                throw;
            }
            return sqlText;
        }
        /// <summary>
        /// Casts and forwards. An argument of another type throws InvalidCastException.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapBioSolidSource)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapBioSolidSource dbObj)
        {
            string sqlText = "";
            return sqlText;
        }
        /// <summary>
        /// Has no WHERE clause, so the statement removes every row of the table.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM SnapBioSolidSource";            ;
        }
        /// <summary>
        /// Casts and forwards. An argument of another type throws InvalidCastException.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapBioSolidSource)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapBioSolidSource dbObj) 
        {
            string sqlText = "";
            return sqlText;
        }
    }
}
