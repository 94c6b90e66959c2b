/*
 * Builds the SQLite statements for the RotationApps table as plain strings: the table definition,
 * a SELECT, an ORDER BY fragment, INSERT OR REPLACE, two UPDATE forms and two DELETE forms. Each
 * builder is static and only returns text; running it is left to whoever calls it. The constructor
 * packs references to these builders into one getSql object, so the table's SQL can be handed
 * around as a single value. Object-typed overloads cast their argument and pass it on to the typed
 * overload that does the work, and the insert and update builders call Validate on the row before
 * reading its fields.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// An instance exists only to carry SqlItem; every builder is static and can also be called
    /// directly without one.
    /// </summary>
    public class RotationApps
    {
        getSql _sqlItem;
        public RotationApps()
        {
            // Each assignment stores a reference to a static builder rather than calling it; which
            // overload is bound depends on the delegate type of each getSql member.
            getSql item = new getSql();
            item.CommandText = CommandText;
            item.Create = getSqlCreate;
            item.OrderBy = getSqlOrderBy;
            item.DeleteAll = getSqlDeleteAll;
            item.DeleteAllByID = getSqlDeleteByID;
            item.Insert = getSqlInsert;
            item.UpdateWhere = getSqlUpdateWhere;
            item.UpdateByID = getSqlUpdateByID;
            SqlItem = item;
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText
        {
            // Has no ORDER BY; getSqlOrderBy supplies that as a separate fragment.
            get { return "SELECT * FROM RotationApps"; }
        }

        public static string getSqlCreate()
        {
            string SQLText = "";
            // The tabs and leading spaces are only whitespace inside the statement. SQLite accepts
            // Guid as a declared type name, and IF NOT EXISTS makes the call harmless when the
            // table is already there.
            SQLText += "CREATE TABLE IF NOT EXISTS RotationApps (";
            SQLText += "    ID\t\t\t\tGuid,";
            SQLText += "farmID\t\t\tGuid Not Null,";
            SQLText += "rotationID\t\tGuid Not Null,";
            SQLText += "rotYearID\t\tGuid Not Null,";
            SQLText += "sourceID\t\tGuid Not Null,";
            SQLText += "sourceName\t\tText,";
            SQLText += "SourceClass\t\tText,";
            // These defaults only fill columns that an INSERT leaves out; the INSERT statements
            // built below list every column, so the defaults never apply to them.
            SQLText += "SeasonCode\t\tInteger\t \tNot Null Default '0',";
            SQLText += "Season\t\t\tText\t\tNot Null Default 'Fall',";
            SQLText += "AcresCode\t\tInteger\t\tNot Null Default '-1',";
            SQLText += "appTime\t\t\tText\t\tNot Null Default '',";
            SQLText += "SpreadMethod\tInteger\tDefault '0',";
            SQLText += "Rate\t\t\tReal\tDefault '0',";
            SQLText += "Notes\t\t\tText \tNot Null Default '',";
            SQLText += "CONSTRAINT pk_ID\t\tPRIMARY KEY (ID),";
            // farmID has no ON DELETE action, while the next two keys cascade, so deleting a
            // Rotations or RotationData row also removes its RotationApps rows. SQLite applies
            // these actions only when foreign keys are enabled on the connection.
            SQLText += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\t\tREFERENCES Farms(ID),";
            SQLText += "CONSTRAINT fk_rotationID FOREIGN KEY (rotationID)\tREFERENCES Rotations(ID)\tON DELETE CASCADE,";
            SQLText += "CONSTRAINT fk_rotYearID  FOREIGN KEY (rotYearID)\tREFERENCES RotationData(ID)\tON DELETE CASCADE)";
            SQLText += ";";
            return SQLText;
        }

        public static string getSqlOrderBy()
        {
            string SQLText = "";
            // Has no leading space, so a caller joining it onto CommandText must put a space
            // between the two.
            SQLText += "ORDER BY SeasonCode,sourceName";
            return SQLText;
        }

        public static string getSqlInsert(object obj)
        {
            string sql = "";

            System.Type type;
            // The check compares exact runtime types, so a subclass of RotationApps or any other
            // collection type matches neither branch. A null obj throws here.
            type = obj.GetType();

            if (type.Equals(typeof(BasicDAL.RotationApps)))
            {
                sql = getSqlInsert((BasicDAL.RotationApps)obj);
            }
            else if (type.Equals(typeof(System.Collections.Generic.List<BasicDAL.RotationApps>)))
            {
                sql = getSqlInsert((System.Collections.Generic.List<BasicDAL.RotationApps>)obj);
            }
            // Any input that matches neither branch returns an empty string.
            return sql;
        }

        public static string getSqlInsert(List<BasicDAL.RotationApps> dbObjs)
        {
            // Sets only the builder's starting capacity and does not limit its length; 150 rows
            // start at 200 characters, 300 rows at 2048, and the builder grows as needed.
            int items = 200;
            if (dbObjs.Count > items)
                items = 2048;

            StringBuilder sb = new StringBuilder("", items);
            foreach (BasicDAL.RotationApps dbObj in dbObjs)
            {
                // Each statement ends in ";", so the result is a script of one INSERT OR REPLACE
                // per row; an empty list returns "".
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        public static string getSqlInsert(BasicDAL.RotationApps dbObj)
        {
            string SQLText = "";

            // Validate runs before any text is built, so if it throws, no SQL is returned.
            dbObj.Validate();
            try
            {
                // OR REPLACE turns a clash on the primary key ID into replacing the existing row,
                // so the same call serves new and changed rows.
                SQLText = "INSERT OR REPLACE INTO RotationApps";
                SQLText += " (ID,farmID,rotationID,rotYearID,sourceID,sourceName,SourceClass,SeasonCode,Season,AcresCode,appTime,SpreadMethod,Rate,Notes)";
                SQLText += " VALUES (";
                SQLText += " '" + dbObj.ID.ToString() + "'";
                SQLText += ",'" + dbObj.farmID.ToString() + "'";
                SQLText += ",'" + dbObj.rotationID.ToString() + "'";
                SQLText += ",'" + dbObj.rotYearID.ToString() + "'";
                SQLText += ",'" + dbObj.sourceID.ToString() + "'";
                // Doubling each single quote keeps the value inside its SQL literal, e.g. it's
                // becomes 'it''s'. A null string throws at Replace.
                SQLText += ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                SQLText += ",'" + dbObj.SourceClass.Replace("'", "''") + "'";
                // Integer columns are written without quotes.
                SQLText += "," + dbObj.SeasonCode.ToString();
                SQLText += ",'" + dbObj.Season.Replace("'", "''") + "'";
                SQLText += "," + dbObj.AcresCode.ToString();
                SQLText += ",'" + dbObj.appTime.Replace("'", "''") + "'";
                SQLText += "," + dbObj.SpreadMethod.ToString();
                // Rate goes through SQLiteRealString.ToSQLiteRealString to become the text of the
                // REAL literal.
                SQLText += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                SQLText += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                SQLText += ");";

            }
            catch { throw; }

            return SQLText;
        }

        public static string getSqlInsert(BasicDAL.RotationApps dbObj, bool IsDirty)
        {
            string SQLText = "";

            // Produces the same statement text as the single-object overload; the list overload
            // calls this form for each row.
            dbObj.Validate();
            try
            {
                SQLText = "INSERT OR REPLACE INTO RotationApps";
                SQLText += " (ID,farmID,rotationID,rotYearID,sourceID,sourceName,SourceClass,SeasonCode,Season,AcresCode,appTime,SpreadMethod,Rate,Notes)";
                SQLText += " VALUES (";
                SQLText += " '" + dbObj.ID.ToString() + "'";
                SQLText += ",'" + dbObj.farmID.ToString() + "'";
                SQLText += ",'" + dbObj.rotationID.ToString() + "'";
                SQLText += ",'" + dbObj.rotYearID.ToString() + "'";
                SQLText += ",'" + dbObj.sourceID.ToString() + "'";
                SQLText += ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                SQLText += ",'" + dbObj.SourceClass.Replace("'", "''") + "'";
                SQLText += "," + dbObj.SeasonCode.ToString();
                SQLText += ",'" + dbObj.Season.Replace("'", "''") + "'";
                SQLText += "," + dbObj.AcresCode.ToString();
                SQLText += ",'" + dbObj.appTime.Replace("'", "''") + "'";
                SQLText += "," + dbObj.SpreadMethod.ToString();
                SQLText += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                SQLText += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                SQLText += ");";

            }
            catch { throw; }

            return SQLText;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // A non-null obj that is not a RotationApps throws InvalidCastException here.
            return RotationApps.getSqlUpdateWhere((BasicDAL.RotationApps)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(BasicDAL.RotationApps dbObj, string WhereSql)
        {
            string SQLText = "";
            dbObj.Validate();

            // A blank clause targets this row's own ID. A clause that lacks the word where in any
            // case gets WHERE put in front, e.g. "Season='Fall'" ends as " WHERE Season='Fall';".
            // A clause that contains "where" anywhere is used as given. A null WhereSql throws at
            // Trim.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;

            WhereSql = " " + WhereSql + ";";

            try
            {
                SQLText = "UPDATE RotationApps SET ";
                // ID is never in the SET list, so an update cannot change a row's key; every other
                // column is overwritten from dbObj.
                SQLText += " farmID='" + dbObj.farmID.ToString() + "'";
                SQLText += ",rotationID='" + dbObj.rotationID.ToString() + "'";
                SQLText += ",rotYearID='" + dbObj.rotYearID.ToString() + "'";
                SQLText += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                SQLText += ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                SQLText += ",SourceClass='" + dbObj.SourceClass.Replace("'", "''") + "'";
                SQLText += ",SeasonCode=" + dbObj.SeasonCode.ToString();
                SQLText += ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                SQLText += ",AcresCode=" + dbObj.AcresCode.ToString();
                SQLText += ",appTime='" + dbObj.appTime.Replace("'", "''") + "'";
                SQLText += ",SpreadMethod=" + dbObj.SpreadMethod.ToString();
                SQLText += ",Rate=" + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                SQLText += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                SQLText += WhereSql;
            }
            catch { throw; }

            return SQLText;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((BasicDAL.RotationApps)obj);
        }

        /// <summary>
        /// Writes every column except ID and always limits the update to the row whose ID matches
        /// dbObj.ID.
        /// </summary>
        public static string getSqlUpdateByID(BasicDAL.RotationApps dbObj)
        {
            string SQLText = "";
            dbObj.Validate();

            try
            {
                SQLText = "UPDATE RotationApps SET ";
                SQLText += " farmID='" + dbObj.farmID.ToString() + "'";
                SQLText += ",rotationID='" + dbObj.rotationID.ToString() + "'";
                SQLText += ",rotYearID='" + dbObj.rotYearID.ToString() + "'";
                SQLText += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                SQLText += ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                SQLText += ",SourceClass='" + dbObj.SourceClass.Replace("'", "''") + "'";
                SQLText += ",SeasonCode=" + dbObj.SeasonCode.ToString();
                SQLText += ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                SQLText += ",AcresCode=" + dbObj.AcresCode.ToString();
                SQLText += ",appTime='" + dbObj.appTime.Replace("'", "''") + "'";
                SQLText += ",SpreadMethod=" + dbObj.SpreadMethod.ToString();
                SQLText += ",Rate=" + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                SQLText += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                SQLText += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return SQLText;
        }

        public static string getSqlDeleteAll()
        {
            string SQLText = "";
            // Has no WHERE, so the statement removes every row in the table; unlike the other
            // builders it has no trailing ";".
            SQLText += "DELETE FROM RotationApps";
            return SQLText;
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((BasicDAL.RotationApps)obj);
        }

        public static string getSqlDeleteByID(BasicDAL.RotationApps dbObj)
        {
            string SQLText = "";
            try
            {
                // No Validate call here; only ID is read, so the other fields do not matter for a
                // delete.
                SQLText = "DELETE FROM RotationApps WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return SQLText;
        }
    }
}
