/*
 * Builds SQL statement text for the SelectedCounties table, which ties county rows to a farm;
 * nothing here runs against a database. Each static method returns one statement as a string. The
 * constructor gathers those methods and the SELECT text into a getSql item, so callers can reach
 * every statement through SqlItem. Inserts and updates call Validate on the record first and write
 * values as quoted literals with single quotes doubled; deletes skip validation.
 */
using System;
using System.Linq;
using System.Text;
using DejaVu.Collections.Generic;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

namespace SnapPlus.DejaDAL.SQL
{
    public class SelectedCounties
    {
        #region Properties

        /// <summary>
        /// Holds the statement set that the constructor builds; the public setter lets a caller
        /// swap in another one.
        /// </summary>
        private getSql _sqlItem;
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Base query with no ordering; getSqlOrderBy supplies the clause that a caller can append.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM SelectedCounties"; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Each getSql property is given a method group from this class, so the whole statement set
        /// matches the columns declared in getSqlCreate.
        /// </summary>
        public SelectedCounties()
        {
            getSql item = new getSql();
            item.CommandText = CommandText;
            item.Create = getSqlCreate;
            item.OrderBy = getSqlOrderBy;
            item.DeleteAll = getSqlDeleteAll;
            item.DeleteAllByID = getSqlDeleteByID;
            item.Insert = getSqlInsert;
            item.UpdateWhere = getSqlUpdateWhere;
            item.UpdateByID = getSqlUpdateByID;

            this.SqlItem = item;
        }
        #endregion

        #region SQL Create, OrderBy and Insert
        
        /// <summary>
        /// Columns are declared in the same order as the INSERT column list below. ID is the
        /// primary key, farmID must match a row in Farms, and countyName becomes 'None' when an
        /// insert omits it. IF NOT EXISTS leaves an existing table as it is.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql = "";
            sql += "CREATE TABLE IF NOT EXISTS SelectedCounties (";
            sql += "    ID				Guid Not Null,";
            sql += "farmID			Guid Not Null,";
            sql += "stateFIPS		Text,";
            sql += "stateAbbr		Text,";
            sql += "countyFIPS		Text,";
            sql += "countyName		Text	Not Null Default 'None',";
            sql += "CONSTRAINT pk_ID		PRIMARY KEY (ID),";
            sql += "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))";
            sql += ";";
            return sql;
        }

        /// <summary>
        /// Returns the clause without a leading space, so the caller must add a separator when
        /// joining it to CommandText.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string sql = "";
            sql += "ORDER BY countyName";
            return sql;
        }

        /// <summary>
        /// Dispatches on the exact runtime type, either one record or an UndoRedoList of records.
        /// Any other type, including a subclass, yields an empty string, and a null argument throws
        /// from GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sql = "";
            System.Type typeParameterType = obj.GetType();

            if (typeParameterType.Equals(typeof(SnapPlus.DejaDAL.SelectedCounties)))
                { sql = getSqlInsert((SnapPlus.DejaDAL.SelectedCounties)obj); }
            else if (typeParameterType.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SelectedCounties>)))
                { sql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SelectedCounties>)obj); }
            return sql;
        }

        /// <summary>
        /// Appends one statement per dirty item and an empty string for each clean one, so a list
        /// with nothing dirty returns "". The capacity is only the builder's starting size: 200
        /// characters, or 2048 when there are more than 200 items.
        /// </summary>
        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SelectedCounties> dbObjs)
        {
            int capacity = 200;
            if (dbObjs.Count > 200) { capacity = 2048; }
            StringBuilder sb = new StringBuilder("", capacity);
            foreach (SnapPlus.DejaDAL.SelectedCounties item in dbObjs)
            { sb.Append(getSqlInsert(item, item.IsDirty)); }
            return sb.ToString();
        }

        /// <summary>
        /// Emits the statement whatever the record's dirty state. INSERT OR REPLACE overwrites any
        /// existing row with the same ID, so this one statement serves both new and changed
        /// records. A county named O'Brien is written as 'O''Brien'. A null text field makes
        /// Replace throw, and the catch only rethrows.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.SelectedCounties dbObj)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO SelectedCounties";
                sql += " (ID,farmID,stateFIPS,stateAbbr,countyFIPS,countyName)";
                sql += " VALUES (";
                sql += " '" + dbObj.ID.ToString() + "'";
                sql += ",'" + dbObj.farmID.ToString() + "'";
                sql += ",'" + dbObj.stateFIPS.Replace("'", "''") + "'";
                sql += ",'" + dbObj.stateAbbr.Replace("'", "''") + "'";
                sql += ",'" + dbObj.countyFIPS.Replace("'", "''") + "'";
                sql += ",'" + dbObj.countyName.Replace("'", "''") + "'";
                sql += ");";
            }
            catch { throw; }
            return sql;
        }

        /// <summary>
        /// Validate runs before the dirty check, so clean records are still validated. The check
        /// reads dbObj.IsDirty and returns an empty string when it is false.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.SelectedCounties dbObj, bool IsDirty)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                if (dbObj.IsDirty)
                {
                    sql = "INSERT OR REPLACE INTO SelectedCounties";
                    sql += " (ID,farmID,stateFIPS,stateAbbr,countyFIPS,countyName)";
                    sql += " VALUES (";
                    sql += " '" + dbObj.ID.ToString() + "'";
                    sql += ",'" + dbObj.farmID.ToString() + "'";
                    sql += ",'" + dbObj.stateFIPS.Replace("'", "''") + "'";
                    sql += ",'" + dbObj.stateAbbr.Replace("'", "''") + "'";
                    sql += ",'" + dbObj.countyFIPS.Replace("'", "''") + "'";
                    sql += ",'" + dbObj.countyName.Replace("'", "''") + "'";
                    sql += ");";
                }
            }
            catch { throw; }
            return sql;
        }
        #endregion

        #region SQL Update
        
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.SelectedCounties)obj, WhereSql);
        }

        /// <summary>
        /// An empty WhereSql is replaced by a match on this record's ID. Text that does not contain
        /// "where" anywhere, compared case-insensitively, gets a prefix, so "stateAbbr='WI'"
        /// becomes "WHERE stateAbbr='WI'". A leading space and a semicolon are then added. ID is
        /// never in the SET list.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.SelectedCounties dbObj, string WhereSql)
        {
            string sql = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
            else if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; }
            WhereSql = " " + WhereSql + ";";
            try
            {
                sql = "UPDATE SelectedCounties SET ";
                sql += " farmID='" + dbObj.farmID.ToString() + "'";
                sql += ",stateFIPS='" + dbObj.stateFIPS.Replace("'", "''") + "'";
                sql += ",stateAbbr='" + dbObj.stateAbbr.Replace("'", "''") + "'";
                sql += ",countyFIPS='" + dbObj.countyFIPS.Replace("'", "''") + "'";
                sql += ",countyName='" + dbObj.countyName.Replace("'", "''") + "'";
                sql += WhereSql;
            }
            catch { throw; }
            return sql;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.SelectedCounties)obj);
        }

        /// <summary>
        /// Uses the same SET list as getSqlUpdateWhere but always targets the record's ID; if that
        /// ID is absent, no row changes.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.SelectedCounties dbObj)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "UPDATE SelectedCounties SET ";
                sql += " farmID='" + dbObj.farmID.ToString() + "'";
                sql += ",stateFIPS='" + dbObj.stateFIPS.Replace("'", "''") + "'";
                sql += ",stateAbbr='" + dbObj.stateAbbr.Replace("'", "''") + "'";
                sql += ",countyFIPS='" + dbObj.countyFIPS.Replace("'", "''") + "'";
                sql += ",countyName='" + dbObj.countyName.Replace("'", "''") + "'";
                sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return sql;
        }
        #endregion

        #region SQL Delete

        /// <summary>
        /// Has no WHERE clause, so it removes every county row for every farm.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM SelectedCounties";
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.SelectedCounties)obj);
        }

        /// <summary>
        /// Reads only ID and skips Validate, so a record that would fail validation can still be
        /// deleted.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.SelectedCounties dbObj)
        {
            string sql = "";
            try
            {
                sql = "DELETE FROM SelectedCounties WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return sql;
        }
        #endregion
    }
}
