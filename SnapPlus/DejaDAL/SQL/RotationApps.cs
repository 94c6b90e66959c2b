/*
 * Builds SQLite statement text for the RotationApps table from SnapPlus.DejaDAL.RotationApps
 * objects and lists of them; it runs nothing itself. The constructor bundles the static builders
 * into a getSql object exposed through SqlItem, so callers get this table's CREATE, ORDER BY,
 * INSERT, UPDATE and DELETE text through one holder. Insert dispatches on runtime type: a single
 * object gives one INSERT OR REPLACE, and a list gives the concatenated statements of its dirty
 * rows only. The insert and update builders call Validate first, and all of them double single
 * quotes in text columns before quoting them.
 */
using System;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>   Database data table 'RotationApps' </summary>
    /// <remarks>   2015.02.22 </remarks>
    public class RotationApps
    {
        /// <summary>   Default constructor. </summary>
        /// <remarks>   2015.07.02. </remarks>
        public RotationApps()
        {
            // Method groups are assigned without calling them, so the C# compiler picks, from each
            // overloaded name, the overload that matches the type of the receiving property; only
            // the static CommandText is read here.
            getSql _sql = new getSql { 
                CommandText = CommandText
                ,Create = getSqlCreate
                ,OrderBy = getSqlOrderBy
                ,DeleteAll = getSqlDeleteAll
                ,DeleteAllByID = getSqlDeleteByID
                ,Insert = getSqlInsert
                ,UpdateWhere = getSqlUpdateWhere
                ,UpdateByID = getSqlUpdateByID
            };
            // SqlItem is the only instance state; every builder it points to is static, so
            // instances differ only if a caller replaces SqlItem.
            this.SqlItem = _sql;
        }

        /// <summary>   Backing store for property @sqlItem. </summary>
        private getSql _sqlItem;

        /// <summary>   Gets/Sets the value of the 'sqlItem' property. </summary>
        /// <value> The SQL builders for this table. </value>
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        /// <summary>   Header for "SELECT * " query. </summary>
        public static string CommandText { get { return "SELECT * FROM RotationApps"; } }

        /// <summary>   Gets the SQLite CREATE TABLE statement. </summary>
        /// <remarks>   2015.02.15 </remarks>
        public static string getSqlCreate()
        {
            // IF NOT EXISTS lets this run on every start without failing on an existing table. The
            // two ON DELETE CASCADE keys remove an application row when its rotation or rotation
            // year is deleted, provided SQLite foreign-key enforcement is switched on for the
            // connection.
            return "" +
        "CREATE TABLE IF NOT EXISTS RotationApps (" +
        "    ID				Guid," +
        "farmID			Guid Not Null," +
        "rotationID		Guid Not Null," +
        "rotYearID		Guid Not Null," +
        "sourceID		Guid Not Null," +
        "sourceName		Text," +
        "SourceClass		Text," +
        "SeasonCode		Integer 	Not Null Default '0'," +
        "Season			Text		Not Null Default 'Fall'," +
        "AcresCode		Integer		Not Null Default '-1'," +
        "appTime			Text		Not Null Default ''," +
        "SpreadMethod	Integer	Default '0'," +
        "Rate			Real	Default '0'," +
        "Notes			Text 	Not Null Default ''," +
        "CONSTRAINT pk_ID		PRIMARY KEY (ID)," +
        "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)		REFERENCES Farms(ID)," +
        "CONSTRAINT fk_rotationID FOREIGN KEY (rotationID)	REFERENCES Rotations(ID)	ON DELETE CASCADE," +
        "CONSTRAINT fk_rotYearID  FOREIGN KEY (rotYearID)	REFERENCES RotationData(ID)	ON DELETE CASCADE)" +
        ";";
        }
        //----------------------------------------------------------------------------
        /// <summary>   Gets SQLite Order by for default query. </summary>
        /// <remarks>   2015.02.21. </remarks>
        public static string getSqlOrderBy()
        {
            // The clause has no leading space, so it cannot be appended straight after CommandText
            // without adding a separator.
            return "" +
                "ORDER BY SeasonCode,sourceName";
        }
        //----------------------------------------------------------------------------
        /// <summary> Creates INSERT command for a DataRow. </summary>
        public static string getSqlInsert(object obj)
        {
            // Stays empty when obj is neither of the two types below, so a caller gets an empty
            // string rather than an error.
            string _SQLString = "";
            Type _type = obj.GetType();
            // Equals on Type matches the exact runtime type only, so a subclass of either type
            // also falls through to the empty result; a null obj throws at GetType above.
            if (_type.Equals(typeof(SnapPlus.DejaDAL.RotationApps)))
                _SQLString = getSqlInsert((SnapPlus.DejaDAL.RotationApps)obj);
            else if (_type.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.RotationApps>)))
                _SQLString = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.RotationApps>)obj);
            return _SQLString;
        }
        //----------------------------------------------------------------------------
        /// <summary> Gets SQLite INSERT sql for all items in a list. </summary>
        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.RotationApps> dbObjs)
        {
            // Initial StringBuilder capacity, which only sets the starting buffer size; the
            // builder grows as needed, so any list size still works.
            int _capacity = 200;
            if (dbObjs.Count > 200) _capacity = 2048;

            System.Text.StringBuilder _sb = new System.Text.StringBuilder("", _capacity);

            // An empty list produces the empty string.
            foreach (SnapPlus.DejaDAL.RotationApps dbObj in dbObjs)
            {
                // Clean rows contribute an empty string, so only changed rows reach the output,
                // each already ending in a semicolon so the batch can run as consecutive
                // statements.
                _sb.Append(getSqlInsert(dbObj,dbObj.IsDirty));
            }
            return _sb.ToString();
        }
        //----------------------------------------------------------------------------
        /// <summary> Gets SQLite INSERT command (Replace into) for an object </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.RotationApps dbObj)
        {
            // Unlike the overload taking a flag, this always emits a statement, whatever the row's
            // dirty state.
            string _SQLString = "";
            // Runs before any field is read, so whatever Validate adjusts or rejects takes effect
            // before the text is built.
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE turns a clash on the ID primary key into a replacement of the
                // existing row, so this one statement serves both new and existing rows.
                _SQLString = "INSERT OR REPLACE INTO RotationApps";
                // The column order here must match the value order appended below, one for one.
                _SQLString += " (ID,farmID,rotationID,rotYearID,sourceID,sourceName,SourceClass,SeasonCode,Season,AcresCode,appTime,SpreadMethod,Rate,Notes)";
                _SQLString += " VALUES (";
                // GUIDs are written as quoted text in their default ToString form and need no
                // escaping, since that form holds no quote character.
                _SQLString += " '" + dbObj.ID.ToString() + "'";
                _SQLString += ",'" + dbObj.farmID.ToString() + "'";
                _SQLString += ",'" + dbObj.rotationID.ToString() + "'";
                _SQLString += ",'" + dbObj.rotYearID.ToString() + "'";
                _SQLString += ",'" + dbObj.sourceID.ToString() + "'";
                // Doubling single quotes keeps text inside its literal: a name such as Lee's Field
                // becomes 'Lee''s Field'. A null text field would throw here, so all text
                // properties must be non-null.
                _SQLString += ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                _SQLString += ",'" + dbObj.SourceClass.Replace("'", "''") + "'";
                // Integer columns go in unquoted via ToString.
                _SQLString += "," + dbObj.SeasonCode.ToString();
                _SQLString += ",'" + dbObj.Season.Replace("'", "''") + "'";
                _SQLString += "," + dbObj.AcresCode.ToString();
                _SQLString += ",'" + dbObj.appTime.Replace("'", "''") + "'";
                _SQLString += "," + dbObj.SpreadMethod.ToString();
                // Rate is formatted by SQLiteRealString.ToSQLiteRealString instead of ToString.
                _SQLString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                _SQLString += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                _SQLString += ");";
            }
            catch
            {
                throw;
            };
            return _SQLString;
        }
        //-------------------------------------------------------------------
        /// <summary> Builds Insert for changed records. </summary>
        /// <param name="dbObj">    Source buffer. </param>
        /// <param name="IsDirty">  Use DataRow 'isDirty' property. </param>
        public static string getSqlInsert(SnapPlus.DejaDAL.RotationApps dbObj, bool IsDirty)
        {
            string _SQLString = "";
            // Validate runs even for a clean row that produces no text.
            dbObj.Validate();
            try
            {
                // The emitted statement depends on the object's own IsDirty property; a clean row
                // returns the empty string.
                if (dbObj.IsDirty)
                {
                    _SQLString = "INSERT OR REPLACE INTO RotationApps";
                    _SQLString += " (ID,farmID,rotationID,rotYearID,sourceID,sourceName,SourceClass,SeasonCode,Season,AcresCode,appTime,SpreadMethod,Rate,Notes)";
                    _SQLString += " VALUES (";
                    _SQLString += " '" + dbObj.ID.ToString() + "'";
                    _SQLString += ",'" + dbObj.farmID.ToString() + "'";
                    _SQLString += ",'" + dbObj.rotationID.ToString() + "'";
                    _SQLString += ",'" + dbObj.rotYearID.ToString() + "'";
                    _SQLString += ",'" + dbObj.sourceID.ToString() + "'";
                    _SQLString += ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                    _SQLString += ",'" + dbObj.SourceClass.Replace("'", "''") + "'";
                    _SQLString += "," + dbObj.SeasonCode.ToString();
                    _SQLString += ",'" + dbObj.Season.Replace("'", "''") + "'";
                    _SQLString += "," + dbObj.AcresCode.ToString();
                    _SQLString += ",'" + dbObj.appTime.Replace("'", "''") + "'";
                    _SQLString += "," + dbObj.SpreadMethod.ToString();
                    _SQLString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                    _SQLString += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                    _SQLString += ");";
                }
            }
            catch
            {
                throw;
            };
            return _SQLString;
        }
        //----------------------------------------------------------------------------
        /// <summary>   Gets SQLite UPDATE command for an item. </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // The cast throws InvalidCastException when obj is not a RotationApps.
            return getSqlUpdateWhere((SnapPlus.DejaDAL.RotationApps)obj, WhereSql);
        }
        //----------------------------------------------------------------------------
        /// <summary> Gets SQLite UPDATE command for an item. </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.RotationApps dbObj, string WhereSql)
        {
            string _SQLString = "";
            dbObj.Validate();
            // Trimming first makes a clause of only spaces count as empty.
            WhereSql = WhereSql.Trim();
            // An empty clause defaults to matching this row's ID.
            if(WhereSql.Length==0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if(!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;

            // The leading space separates the clause from the last SET assignment, and the
            // appended semicolon ends the statement: "farmID='x'" ends the command as " WHERE
            // farmID='x';".
            WhereSql = " " + WhereSql + ";" ;
            try
            {
                // Every column except ID is set, so the whole row is overwritten from the object
                // and ID is used only to find the row.
                _SQLString = "UPDATE RotationApps SET ";
                _SQLString += " farmID='" + dbObj.farmID.ToString() + "'";
                _SQLString += ",rotationID='" + dbObj.rotationID.ToString() + "'";
                _SQLString += ",rotYearID='" + dbObj.rotYearID.ToString() + "'";
                _SQLString += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                _SQLString += ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                _SQLString += ",SourceClass='" + dbObj.SourceClass.Replace("'", "''") + "'";
                _SQLString += ",SeasonCode=" + dbObj.SeasonCode.ToString();
                _SQLString += ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                _SQLString += ",AcresCode=" + dbObj.AcresCode.ToString();
                _SQLString += ",appTime='" + dbObj.appTime.Replace("'", "''") + "'";
                _SQLString += ",SpreadMethod=" + dbObj.SpreadMethod.ToString();
                _SQLString += ",Rate=" + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                _SQLString += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                _SQLString += WhereSql;
            }
            catch
            {
                throw;
            };
            return _SQLString;
        }
        //----------------------------------------------------------------------------
        /// <summary>   Gets SQLite UPDATE command for an item. </summary>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.RotationApps)obj);
        }
        //----------------------------------------------------------------------------
        /// <summary> Gets SQLite UPDATE command for an item. </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.RotationApps dbObj)
        {
            string _SQLString = "";
            dbObj.Validate();
            try
            {
                _SQLString = "UPDATE RotationApps SET ";
                _SQLString += " farmID='" + dbObj.farmID.ToString() + "'";
                _SQLString += ",rotationID='" + dbObj.rotationID.ToString() + "'";
                _SQLString += ",rotYearID='" + dbObj.rotYearID.ToString() + "'";
                _SQLString += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                _SQLString += ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                _SQLString += ",SourceClass='" + dbObj.SourceClass.Replace("'", "''") + "'";
                _SQLString += ",SeasonCode=" + dbObj.SeasonCode.ToString();
                _SQLString += ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                _SQLString += ",AcresCode=" + dbObj.AcresCode.ToString();
                _SQLString += ",appTime='" + dbObj.appTime.Replace("'", "''") + "'";
                _SQLString += ",SpreadMethod=" + dbObj.SpreadMethod.ToString();
                _SQLString += ",Rate=" + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                _SQLString += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                // The ID appears only in the WHERE, so a row with no stored match updates nothing
                // and raises no error.
                _SQLString += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            };
            return _SQLString;
        }
        //----------------------------------------------------------------------------
        /// <summary>   Gets SQLite DELETE command to remove all rows from the table (ActiveDB). </summary>
        public static string getSqlDeleteAll()
        {
            // With no WHERE this clears every row in the table.
            return "DELETE FROM RotationApps";
        }
        //----------------------------------------------------------------------------
        /// <summary>   Gets SQLite DELETE command where ID = dbObj.ID (ActiveDB) </summary>
        public static string getSqlDeleteByID(object obj)
        {
            // The cast throws InvalidCastException for any other type.
            return getSqlDeleteByID((SnapPlus.DejaDAL.RotationApps)obj);
        }
        //----------------------------------------------------------------------------
        /// <summary>   Gets SQLite DELETE command where ID = dbObj.ID </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.RotationApps dbObj)
        {
            // No Validate call here; only the ID is read.
            string _SQLString = "";
            try
            {
                _SQLString = "DELETE FROM RotationApps WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch 
            {
                throw;
            };
            return _SQLString;
        }
        //----------------------------------------------------------------------------
    }
}
