/*
 * Builds SQLite statement text for the ManureAnalysis table: creating it, a base SELECT and its
 * ORDER BY clause, insert-or-replace, update and delete. The constructor packs the static builders
 * as delegates into a getSql object exposed through SqlItem, so other code can call them without
 * naming this type. Insert, update and delete builders accept a SnapPlus.BasicDAL.ManureAnalysis
 * object or an untyped object cast to it, and insert also accepts a list. Text values are embedded
 * as quoted literals with single quotes doubled, booleans become 0 or 1, and real values go
 * through SQLiteRealString. The insert and update builders call Validate on the record before
 * reading its fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;

namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// Holds no record data of its own; the only instance state is the delegate bundle, and every
    /// builder is static and can also be called directly.
    /// </summary>
    public class ManureAnalysis
    {

        #region Constructor

        public ManureAnalysis()
        {
            // Each property below receives a method group, so the delegate type of each getSql
            // member decides which overload of the builder gets bound.
            getSql tmpSqlItem = new getSql();

            tmpSqlItem.CommandText = ManureAnalysis.CommandText;
            tmpSqlItem.Create = getSqlCreate;
            tmpSqlItem.OrderBy = getSqlOrderBy;
            tmpSqlItem.DeleteAll = getSqlDeleteAll;
            // DeleteAllByID is bound to the builder that deletes the single row whose ID matches
            // the given object.
            tmpSqlItem.DeleteAllByID = getSqlDeleteByID;
            tmpSqlItem.Insert = getSqlInsert;
            tmpSqlItem.UpdateWhere = getSqlUpdateWhere;
            tmpSqlItem.UpdateByID = getSqlUpdateByID;

            // The bundle is stored only after every member is assigned, so SqlItem never exposes a
            // partly filled bundle from this constructor.
            this.SqlItem = tmpSqlItem;
        }

        #endregion

        #region Properties

        private getSql _sqlItem;


        /// <summary>
        /// The setter is public, so callers can swap in a different bundle after construction.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Returns a bare SELECT with no WHERE or ORDER BY; callers append their own clauses.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM ManureAnalysis"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// IF NOT EXISTS lets this run on every start without failing when the table already
        /// exists.
        /// </summary>
        public static string getSqlCreate()
        {
            string tmpSql = "";

            // The fragments are joined with no newlines, so tabs and commas are what keep the
            // column definitions apart; a new fragment must keep its own separator.
            tmpSql += "" + "CREATE TABLE IF NOT EXISTS ManureAnalysis (";
            tmpSql += "" + "    ID\t\t\t\tGuid,";
            tmpSql += "" + "farmID\t\t\tGuid Not Null,";
            tmpSql += "" + "sourceID\t\tGuid Not Null,";
            tmpSql += "" + "sourceName\t\tText Not Null Default '',";
            tmpSql += "" + "CropYear\t\tInteger Not Null Default '0',";
            tmpSql += "" + "IsActive\t\tBoolean\t\tNot Null Default '1',";
            tmpSql += "" + "IsSolid\t\t \tBoolean\t\tNot Null Default '1',";
            tmpSql += "" + "IsAverage\t\tBoolean\t\tNot Null Default '0',";
            tmpSql += "" + "AnalysisLab\t\tText\t\tNot Null Default '',";
            tmpSql += "" + "AnalysisNumber\tText\t\tNot Null Default '',";
            // Dates are stored as text in year-month-day form, so ordering by SampleDate is
            // chronological only while values keep that layout.
            tmpSql += "" + "AnalysisDate\tText\t\tNot Null Default '1980-01-01',";
            tmpSql += "" + "SampleDate\t\tText\t\tNot Null Default '1980-01-01',";
            tmpSql += "" + "SampleNumber\tText\t\tNot Null Default '',";
            tmpSql += "" + "SeasonCode\t\tInteger\t\tNot Null Default '0',";
            tmpSql += "" + "DM\t\t\t\tReal\t\tDefault '0',";
            tmpSql += "" + "TotalN\t\t\tReal\t\tDefault '0',";
            tmpSql += "" + "NH4\t\t\t\tReal\t\tDefault '0',";
            tmpSql += "" + "N\t\t\t\tReal\t\tDefault '0',";
            tmpSql += "" + "NIncorp\t \t\tReal\t\tDefault '0',";
            tmpSql += "" + "NInject\t \t\tReal\t\tDefault '0',";
            tmpSql += "" + "P2O5\t\t\tReal\t\tDefault '0',";
            tmpSql += "" + "K2O\t\t\t\tReal\t\tDefault '0',";
            tmpSql += "" + "S\t\t\t\tReal\t\tDefault '0',";
            tmpSql += "" + "CollectorName\tText\t\tNot Null Default '',";
            tmpSql += "" + "CollectionMethod\tInteger\tNot Null Default '0',";
            tmpSql += "" + "SOP\t\t\t\tText,";
            tmpSql += "" + "Notes\t\t\tText,";
            // ID is the primary key, and this uniqueness is what lets the insert builders' INSERT
            // OR REPLACE overwrite an existing row with the same ID.
            tmpSql += "" + "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID),";
            tmpSql += "" + "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\t\tREFERENCES Farms(ID),";
            // When SQLite foreign-key enforcement is on for the connection, deleting a
            // NutrientSources row also removes its analyses; the farm reference has no cascade.
            tmpSql += "" + "CONSTRAINT fk_sourceID\t\tFOREIGN KEY (sourceID)\t\tREFERENCES NutrientSources(ID)\tON DELETE CASCADE)";
            tmpSql += "" + ";";

            return tmpSql;
        }

        public static string getSqlOrderBy()
        {
            string tmpSql = "";

            // The clause has no leading space, so whoever appends it to CommandText must supply
            // the separator.
            tmpSql += "" + "ORDER BY CropYear,SampleDate";

            return tmpSql;
        }

        #region SQL INSERT

        /// <summary>
        /// Dispatch compares the exact runtime type, so a subclass, an array or any other
        /// collection matches neither branch and yields an empty string; a null obj throws at
        /// GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string Sql = "";
            Type objType = obj.GetType();

            if (objType.Equals(typeof(SnapPlus.BasicDAL.ManureAnalysis)))
            {
                Sql = getSqlInsert((SnapPlus.BasicDAL.ManureAnalysis)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.BasicDAL.ManureAnalysis>)))
            {
                Sql = getSqlInsert((List<SnapPlus.BasicDAL.ManureAnalysis>)obj);
            }

            return Sql;
        }

        /// <summary>
        /// Capacity is only a starting size hint for the builder: 150 items start at 200 characters
        /// and 201 items at 2048, and the builder grows as needed.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.ManureAnalysis> dbObjs)
        {
            int capacity = 200;
            if (dbObjs.Count > 200) capacity = 2048;

            // An empty list yields an empty string; statements are joined with no separator, which
            // works because each one ends in a semicolon.
            StringBuilder tmpSql = new StringBuilder("", capacity);

            foreach (SnapPlus.BasicDAL.ManureAnalysis dbObj in dbObjs)
            {
                // Passes each item's IsDirty flag, but the two-argument overload builds the same
                // text as the one-argument overload whatever the flag's value, so every item gets
                // a statement.
                tmpSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return tmpSql.ToString();
        }

        /// <summary>
        /// Any exception from Validate propagates before any text is built, and the catch block
        /// only rethrows it unchanged.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.ManureAnalysis dbObj)
        {
            string tmpSql = "";
            dbObj.Validate();

            try
            {
                // INSERT OR REPLACE means an existing row with the same ID is replaced by this
                // one, so the same call saves both new and changed records.
                tmpSql = "" + "INSERT OR REPLACE INTO ManureAnalysis";
                // Column names here and the values below must match one to one in order; a new
                // column has to be added here, in VALUES, in both update builders, in the other
                // insert overload and in getSqlCreate.
                tmpSql += "" + " (ID,farmID,sourceID,sourceName,CropYear,IsActive,IsSolid,IsAverage,AnalysisLab,AnalysisNumber,AnalysisDate,SampleDate,SampleNumber,SeasonCode,DM,TotalN,NH4,N,NIncorp,NInject,P2O5,K2O,S,CollectorName,CollectionMethod,SOP,Notes)";
                tmpSql += "" + " VALUES (";
                // Guid.ToString with no format gives the hyphenated 36-character form, and the ID
                // conditions in the update and delete builders use the same form, so the
                // comparisons match.
                tmpSql += "" + " '" + dbObj.ID.ToString() + "'";
                tmpSql += "" + ",'" + dbObj.farmID.ToString() + "'";
                tmpSql += "" + ",'" + dbObj.sourceID.ToString() + "'";
                // Doubling single quotes is SQL's escape inside a literal, so it's becomes
                // 'it''s'; a null string property throws here at Replace unless Validate has
                // filled it.
                tmpSql += "" + ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                tmpSql += "" + "," + dbObj.CropYear.ToString();
                // Convert.ToInt32 on a bool gives 1 or 0, the same values as the Boolean column
                // defaults.
                tmpSql += "" + "," + Convert.ToInt32(dbObj.IsActive).ToString();
                tmpSql += "" + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                tmpSql += "" + "," + Convert.ToInt32(dbObj.IsAverage).ToString();
                tmpSql += "" + ",'" + dbObj.AnalysisLab.Replace("'", "''") + "'";
                tmpSql += "" + ",'" + dbObj.AnalysisNumber.Replace("'", "''") + "'";
                tmpSql += "" + ",'" + dbObj.AnalysisDate.Replace("'", "''") + "'";
                tmpSql += "" + ",'" + dbObj.SampleDate.Replace("'", "''") + "'";
                tmpSql += "" + ",'" + dbObj.SampleNumber.Replace("'", "''") + "'";
                tmpSql += "" + "," + dbObj.SeasonCode.ToString();
                // All nine real columns go through the same helper rather than ToString, so a new
                // real column should use it too to stay consistent.
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalN);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                tmpSql += "" + ",'" + dbObj.CollectorName.Replace("'", "''") + "'";
                tmpSql += "" + "," + dbObj.CollectionMethod.ToString();
                tmpSql += "" + ",'" + dbObj.SOP.Replace("'", "''") + "'";
                tmpSql += "" + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                tmpSql += "" + ");";
            }
            catch
            {
                throw;
            }

            return tmpSql;
        }

        /// <summary>
        /// Used by the list overload; apart from the extra flag it builds the same statement as the
        /// single-record overload above.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.ManureAnalysis dbObj, bool IsDirty)
        {
            string tmpSql = "";
            dbObj.Validate();

            try
            {
                tmpSql = "" + "INSERT OR REPLACE INTO ManureAnalysis";
                tmpSql += "" + " (ID,farmID,sourceID,sourceName,CropYear,IsActive,IsSolid,IsAverage,AnalysisLab,AnalysisNumber,AnalysisDate,SampleDate,SampleNumber,SeasonCode,DM,TotalN,NH4,N,NIncorp,NInject,P2O5,K2O,S,CollectorName,CollectionMethod,SOP,Notes)";
                tmpSql += "" + " VALUES (";
                tmpSql += "" + " '" + dbObj.ID.ToString() + "'";
                tmpSql += "" + ",'" + dbObj.farmID.ToString() + "'";
                tmpSql += "" + ",'" + dbObj.sourceID.ToString() + "'";
                tmpSql += "" + ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                tmpSql += "" + "," + dbObj.CropYear.ToString();
                tmpSql += "" + "," + Convert.ToInt32(dbObj.IsActive).ToString();
                tmpSql += "" + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                tmpSql += "" + "," + Convert.ToInt32(dbObj.IsAverage).ToString();
                tmpSql += "" + ",'" + dbObj.AnalysisLab.Replace("'", "''") + "'";
                tmpSql += "" + ",'" + dbObj.AnalysisNumber.Replace("'", "''") + "'";
                tmpSql += "" + ",'" + dbObj.AnalysisDate.Replace("'", "''") + "'";
                tmpSql += "" + ",'" + dbObj.SampleDate.Replace("'", "''") + "'";
                tmpSql += "" + ",'" + dbObj.SampleNumber.Replace("'", "''") + "'";
                tmpSql += "" + "," + dbObj.SeasonCode.ToString();
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalN);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                tmpSql += "" + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                tmpSql += "" + ",'" + dbObj.CollectorName.Replace("'", "''") + "'";
                tmpSql += "" + "," + dbObj.CollectionMethod.ToString();
                tmpSql += "" + ",'" + dbObj.SOP.Replace("'", "''") + "'";
                tmpSql += "" + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                tmpSql += "" + ");";
            }
            catch
            {
                throw;
            }

            return tmpSql;
        }

        #endregion

        #region SQL UPDATE

        /// <summary>
        /// A wrong type throws InvalidCastException from the cast, unlike the insert dispatcher,
        /// which returns an empty string.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.ManureAnalysis)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.ManureAnalysis dbObj, string WhereSql)
        {
            string tmpSql = "";
            dbObj.Validate();

            // The WHERE clause could come in several forms:
            WhereSql = WhereSql.Trim();
            // For example, "CropYear=2020" gets the WHERE prefix and then ends as " WHERE
            // CropYear=2020;", while text already holding "where" in any case is kept as written.
            if (WhereSql.Length == 0)
            {
                // Empty (use the ID field)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                // Doesn't contain WHERE at all - assume it is the condition only
                WhereSql = "WHERE " + WhereSql;
            }
            // The leading space separates the condition from the closing quote of the Notes
            // literal it is appended to.
            WhereSql = " " + WhereSql + ";";


            try
            {
                // SET lists every column except ID, so an update never changes a row's ID; it only
                // uses it to choose rows.
                tmpSql = "" + "UPDATE ManureAnalysis SET ";
                tmpSql += "" + " farmID='" + dbObj.farmID.ToString() + "'";
                tmpSql += "" + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                tmpSql += "" + ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                tmpSql += "" + ",CropYear=" + dbObj.CropYear.ToString();
                tmpSql += "" + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                tmpSql += "" + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                tmpSql += "" + ",IsAverage=" + Convert.ToInt32(dbObj.IsAverage).ToString();
                tmpSql += "" + ",AnalysisLab='" + dbObj.AnalysisLab.Replace("'", "''") + "'";
                tmpSql += "" + ",AnalysisNumber='" + dbObj.AnalysisNumber.Replace("'", "''") + "'";
                tmpSql += "" + ",AnalysisDate='" + dbObj.AnalysisDate.Replace("'", "''") + "'";
                tmpSql += "" + ",SampleDate='" + dbObj.SampleDate.Replace("'", "''") + "'";
                tmpSql += "" + ",SampleNumber='" + dbObj.SampleNumber.Replace("'", "''") + "'";
                tmpSql += "" + ",SeasonCode=" + dbObj.SeasonCode.ToString();
                tmpSql += "" + ",DM=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                tmpSql += "" + ",TotalN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalN);
                tmpSql += "" + ",NH4=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
                tmpSql += "" + ",N=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                tmpSql += "" + ",NIncorp=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                tmpSql += "" + ",NInject=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                tmpSql += "" + ",P2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                tmpSql += "" + ",K2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                tmpSql += "" + ",S=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                tmpSql += "" + ",CollectorName='" + dbObj.CollectorName.Replace("'", "''") + "'";
                tmpSql += "" + ",CollectionMethod=" + dbObj.CollectionMethod.ToString();
                tmpSql += "" + ",SOP='" + dbObj.SOP.Replace("'", "''") + "'";
                tmpSql += "" + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                // WhereSql is appended as given, so any literals in a caller's condition must
                // already be quoted and escaped by the caller.
                tmpSql += "" + WhereSql;
            }
            catch
            {
                throw;
            }

            return tmpSql;
        }

        public static string getSqlUpdateByID(object obj)
        {
            // Same cast as in getSqlUpdateWhere: passing anything other than a ManureAnalysis
            // throws InvalidCastException.
            return getSqlUpdateByID((SnapPlus.BasicDAL.ManureAnalysis)obj);
        }

        /// <summary>
        /// Uses the same SET list as getSqlUpdateWhere with a fixed ID condition; keep the two
        /// lists in step when columns change.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.ManureAnalysis dbObj)
        {
            string tmpSql = "";
            dbObj.Validate();

            try
            {
                tmpSql = "" + "UPDATE ManureAnalysis SET ";
                tmpSql += "" + " farmID='" + dbObj.farmID.ToString() + "'";
                tmpSql += "" + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                tmpSql += "" + ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                tmpSql += "" + ",CropYear=" + dbObj.CropYear.ToString();
                tmpSql += "" + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                tmpSql += "" + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                tmpSql += "" + ",IsAverage=" + Convert.ToInt32(dbObj.IsAverage).ToString();
                tmpSql += "" + ",AnalysisLab='" + dbObj.AnalysisLab.Replace("'", "''") + "'";
                tmpSql += "" + ",AnalysisNumber='" + dbObj.AnalysisNumber.Replace("'", "''") + "'";
                tmpSql += "" + ",AnalysisDate='" + dbObj.AnalysisDate.Replace("'", "''") + "'";
                tmpSql += "" + ",SampleDate='" + dbObj.SampleDate.Replace("'", "''") + "'";
                tmpSql += "" + ",SampleNumber='" + dbObj.SampleNumber.Replace("'", "''") + "'";
                tmpSql += "" + ",SeasonCode=" + dbObj.SeasonCode.ToString();
                tmpSql += "" + ",DM=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                tmpSql += "" + ",TotalN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalN);
                tmpSql += "" + ",NH4=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
                tmpSql += "" + ",N=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                tmpSql += "" + ",NIncorp=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                tmpSql += "" + ",NInject=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                tmpSql += "" + ",P2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                tmpSql += "" + ",K2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                tmpSql += "" + ",S=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                tmpSql += "" + ",CollectorName='" + dbObj.CollectorName.Replace("'", "''") + "'";
                tmpSql += "" + ",CollectionMethod=" + dbObj.CollectionMethod.ToString();
                tmpSql += "" + ",SOP='" + dbObj.SOP.Replace("'", "''") + "'";
                tmpSql += "" + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                // When no row has this ID the UPDATE affects zero rows and does not fail; new
                // records need the insert builders.
                tmpSql += "" + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return tmpSql;
        }

        #endregion

        #region SQL DELETE

        /// <summary>
        /// Has no WHERE clause, so the statement removes every row in the table.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string tmpSql = "";

            tmpSql += "" + "DELETE FROM ManureAnalysis";

            return tmpSql;
        }


        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.ManureAnalysis)obj);
        }

        /// <summary>
        /// Does not call Validate, since only ID is read; a null dbObj throws
        /// NullReferenceException, which the catch block rethrows unchanged.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.ManureAnalysis dbObj)
        {
            string tmpSql = "";

            try
            {
                tmpSql = "" + "DELETE FROM ManureAnalysis";
                tmpSql += "" + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return tmpSql;
        }

        #endregion

        #endregion

    }
}
