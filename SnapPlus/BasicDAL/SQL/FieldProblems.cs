/*
 * Builds SQL statement text for the FieldProblems table and returns it as strings; nothing here
 * opens a connection or runs a query. The constructor fills a getSql item with the table's select
 * text and the static builder methods, and exposes it through SqlItem. Insert and update builders
 * call Validate on the record before reading any property, then splice its values straight into
 * the text, quoting Guids and doubling single quotes in text. Insert uses INSERT OR REPLACE keyed
 * on ID, updates match on ID or a caller-given condition, and deletes match on ID or remove every
 * row.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    #region public class FieldProblems

    public class FieldProblems
    {
        #region Public Methods

        //----------------------------------------------------------------
        public FieldProblems()
        {
            // CommandText is read once here, so the item holds the finished select string, while
            // every other member is given a static method that builds fresh text on each call.
            getSql sqlItem = new getSql();

            sqlItem.CommandText = FieldProblems.CommandText;
            sqlItem.Create = FieldProblems.getSqlCreate;
            sqlItem.OrderBy = FieldProblems.getSqlOrderBy;

            sqlItem.DeleteAll = FieldProblems.getSqlDeleteAll;
            // The delete-by-ID builder is stored under the DeleteAllByID name; it still removes at
            // most the one row whose ID matches.
            sqlItem.DeleteAllByID = FieldProblems.getSqlDeleteByID;

            sqlItem.Insert = FieldProblems.getSqlInsert;
            sqlItem.UpdateWhere = FieldProblems.getSqlUpdateWhere;
            sqlItem.UpdateByID = FieldProblems.getSqlUpdateByID;

            SqlItem = sqlItem;
        }

        #endregion

        #region Public Properties

        //----------------------------------------------------------------
        private getSql _sqlItem;
        /// <summary>
        /// Holds the getSql item the constructor builds; the public setter lets a caller replace it
        /// after construction.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        //----------------------------------------------------------------
        public static string CommandText
        {
            get
            {
                string sql = "";

                // Selects every column, with no WHERE, ORDER BY or trailing semicolon, so any text
                // appended to it lands right after the table name.
                sql = "SELECT * FROM FieldProblems";

                return sql;
            }
        }

        #endregion

        #region SQL Builder Sctatement Methods

        //----------------------------------------------------------------
        public static string getSqlCreate()
        {
            string s = "";

            s = "";
            // IF NOT EXISTS makes this a no-op on a database that already has the table, so
            // running it again keeps the rows and leaves the existing columns as they are.
            s += "CREATE TABLE IF NOT EXISTS FieldProblems (";
            // The tab runs only line up the text; SQL reads them as plain whitespace between
            // column name and type.
            s += "ID" + "\t\t\t\t" + "Guid,";
            s += "farmID" + "\t\t\t" + "Guid Not Null,";  //** Must Be USed
            s += "fieldID" + "\t\t\t" + "Guid Not Null,";  //** Must Be Used
            s += "mapRestrictionID" + "\t" + "Guid,";
            // These quoted '0' defaults apply only when an INSERT leaves a column out, and the
            // insert builders below always list all nine columns.
            s += "StartYear" + "\t\t" + "Integer" + "\t\t" + "Default '0',";
            s += "FixedYear" + "\t\t" + "Integer" + "\t\t" + "Default '0',";
            s += "ProblemCode" + "\t\t" + "Integer" + "\t\t" + "Default '0',";
            s += "Notes" + "\t\t\t" + "Text,";
            s += "NotesRtf" + "\t\t" + "Text,";
            // ID is the primary key, and it is the key INSERT OR REPLACE matches on in the insert
            // builders.
            s += "CONSTRAINT pk_ID " + "\t\t" + "PRIMARY KEY (ID),";
            s += "CONSTRAINT fk_farmID" + "\t" + "FOREIGN KEY (farmID)" + "\t" + "REFERENCES Farms(ID),";
            // Only the field link cascades: deleting a Fields row also deletes its problem rows,
            // while the farmID reference has no delete action.
            s += "CONSTRAINT fk_fieldID" + "\t" + "FOREIGN KEY (fieldID)" + "\t" + "REFERENCES Fields(ID) ON DELETE CASCADE)";
            s = s + ";";
            return s;
        }

        //----------------------------------------------------------------
        public static string getSqlOrderBy()
        {
            // No ordering: the empty string adds nothing when appended to a query.
            string s = "";
            s = "";
            return s;
        }

        //----------------------------------------------------------------
        public static string getSqlInsert(object obj)
        {
            string sql = "";
            // A null obj throws NullReferenceException here, before either type test runs.
            System.Type type = obj.GetType();

            // The match is on the exact runtime type, so a subclass or any other type fails both
            // tests and the method returns an empty string instead of throwing.
            if (type.Equals(typeof(SnapPlus.BasicDAL.FieldProblems)))
            {
                sql = getSqlInsert((SnapPlus.BasicDAL.FieldProblems)obj);
            }
            else if (type.Equals(typeof(List<SnapPlus.BasicDAL.FieldProblems>)))
            {
                sql = getSqlInsert((List<SnapPlus.BasicDAL.FieldProblems>)obj);
            }
            return sql;
        }

        //----------------------------------------------------------------
        public static string getSqlInsert(List<SnapPlus.BasicDAL.FieldProblems> dbObjs)
        {
            // The capacity is only a starting size and the builder grows past it. A list of more
            // than 200 items starts at 2048: 201 items gives 2048, 200 items gives 200.
            int StrLen = 200;
            if (dbObjs.Count > StrLen)
            {
                StrLen = 2048;
            }
            StringBuilder sql = new StringBuilder("", StrLen);

            // Each statement ends in ';', so the result is one script of back-to-back INSERTs; an
            // empty list yields an empty string.
            foreach (SnapPlus.BasicDAL.FieldProblems dbObj in dbObjs)
            {
                sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sql.ToString();
        }

        //----------------------------------------------------------------
        public static string getSqlInsert(SnapPlus.BasicDAL.FieldProblems dbObj)
        {
            string sql = "";

            // Validate runs before any property is read, so anything it throws reaches the caller
            // and no SQL is built.
            dbObj.Validate();

            try
            {
                // INSERT OR REPLACE means a row whose ID already exists is replaced by these
                // values instead of raising a key conflict, so the same text serves new and stored
                // records.
                sql = "INSERT OR REPLACE INTO FieldProblems";
                sql += " (ID,farmID,fieldID,mapRestrictionID,StartYear,FixedYear,ProblemCode,Notes,NotesRtf)";
                sql += " VALUES (";
                // Guids go in as quoted text in their default hyphenated form; the three integers
                // further down go in unquoted.
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + ",'" + dbObj.farmID.ToString() + "'";
                sql = sql + ",'" + dbObj.fieldID.ToString() + "'";
                sql = sql + ",'" + dbObj.mapRestrictionID.ToString() + "'";
                sql = sql + "," + dbObj.StartYear.ToString();
                sql = sql + "," + dbObj.FixedYear.ToString();
                sql = sql + "," + dbObj.ProblemCode.ToString();
                // Doubling each single quote keeps the text inside its literal, e.g. it's becomes
                // 'it''s'. Replace is called on Notes and NotesRtf, so both must be non-null by
                // now.
                sql = sql + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.NotesRtf.Replace("'", "''") + "'";
                sql += ");";
            }
            catch { throw; }

            return sql;
        }

        //----------------------------------------------------------------
        public static string getSqlInsert(SnapPlus.BasicDAL.FieldProblems dbObj, bool IsDirty)
        {
            // Builds the same statement as the one-argument overload; the list overload calls this
            // one for each item.
            string sql = "";

            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO FieldProblems";
                sql += " (ID,farmID,fieldID,mapRestrictionID,StartYear,FixedYear,ProblemCode,Notes,NotesRtf)";
                sql += " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + ",'" + dbObj.farmID.ToString() + "'";
                sql = sql + ",'" + dbObj.fieldID.ToString() + "'";
                sql = sql + ",'" + dbObj.mapRestrictionID.ToString() + "'";
                sql = sql + "," + dbObj.StartYear.ToString();
                sql = sql + "," + dbObj.FixedYear.ToString();
                sql = sql + "," + dbObj.ProblemCode.ToString();
                sql = sql + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sql = sql + ",'" + dbObj.NotesRtf.Replace("'", "''") + "'";
                sql += ");";
            }
            catch { throw; }

            return sql;
        }

        //----------------------------------------------------------------
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // A direct cast: any other type throws InvalidCastException, and a null argument
            // passes through to the typed overload.
            return getSqlUpdateWhere((SnapPlus.BasicDAL.FieldProblems)obj, WhereSql);
        }

        //----------------------------------------------------------------
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.FieldProblems dbObj, string WhereSql)
        {
            string sql = "";

            dbObj.Validate();

            // Trimming first means a condition of only spaces counts as empty and falls back to
            // matching this record's ID.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
            else
            { if (WhereSql.ToLower().Contains("where") == false) { WhereSql = "WHERE " + WhereSql; } }

            // The leading space separates the condition from the last SET value; e.g.
            // ProblemCode=3 ends the statement as ...NotesRtf='' WHERE ProblemCode=3;.
            WhereSql = " " + WhereSql + ";"; //Makes Sure Last character is a ';'

            try
            {
                // Every column except ID is set, so the key never changes, and a broad condition
                // writes these same values into every matching row.
                sql = "UPDATE FieldProblems SET ";
                sql = sql + " farmID='" + dbObj.farmID.ToString() + "'";
                sql = sql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sql = sql + ",mapRestrictionID='" + dbObj.mapRestrictionID.ToString() + "'";
                sql = sql + ",StartYear=" + dbObj.StartYear.ToString();
                sql = sql + ",FixedYear=" + dbObj.FixedYear.ToString();
                sql = sql + ",ProblemCode=" + dbObj.ProblemCode.ToString();
                sql = sql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sql = sql + ",NotesRtf='" + dbObj.NotesRtf.Replace("'", "''") + "'";
                sql += WhereSql;
            }
            catch { throw; }

            return sql;
        }

        //----------------------------------------------------------------
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.FieldProblems)obj);
        }

        //----------------------------------------------------------------
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.FieldProblems dbObj)
        {
            string sql = "";

            dbObj.Validate();

            try
            {
                // Same SET list as the where-based update, limited to the row with this record's
                // ID; if no row has that ID, nothing is changed.
                sql = "UPDATE FieldProblems SET ";
                sql = sql + " farmID='" + dbObj.farmID.ToString() + "'";
                sql = sql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sql = sql + ",mapRestrictionID='" + dbObj.mapRestrictionID.ToString() + "'";
                sql = sql + ",StartYear=" + dbObj.StartYear.ToString();
                sql = sql + ",FixedYear=" + dbObj.FixedYear.ToString();
                sql = sql + ",ProblemCode=" + dbObj.ProblemCode.ToString();
                sql = sql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sql = sql + ",NotesRtf='" + dbObj.NotesRtf.Replace("'", "''") + "'";
                sql = sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sql;
        }

        //----------------------------------------------------------------
        public static string getSqlDeleteAll()
        {
            string sql = "";
            // No WHERE clause: this removes every row in the table.
            sql = "DELETE FROM FieldProblems";
            return sql;
        }

        //----------------------------------------------------------------
        public static string getSqlDeleteByID(object obj)
        {
            // Same direct cast as the other object overloads: a wrong type throws
            // InvalidCastException.
            return getSqlDeleteByID((SnapPlus.BasicDAL.FieldProblems)obj);
        }

        //----------------------------------------------------------------
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.FieldProblems dbObj)
        {
            string sql = "";

            try
            {
                // Only ID is read; unlike the insert and update builders, this one does not call
                // Validate.
                sql = "DELETE FROM FieldProblems WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sql;
        }

        #endregion
    }

    #endregion
}
