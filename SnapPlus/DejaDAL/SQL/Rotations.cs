using System;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>   Database data table 'Rotations' </summary>
    /// <remarks>   2015.02.22 </remarks>
    public class Rotations
    {
        /// <summary>   Default constructor. </summary>
        /// <remarks>   2015.07.02. </remarks>
        public Rotations()
        {
            // Binds this table's static builders into one getSql, so callers can drive any table
            // through the same set of delegates. Each method group must match the delegate type
            // that getSql declares for it.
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
            this.SqlItem = _sql;
        }

        /// <summary>   Backing store for property @sqlItem. </summary>
        private getSql _sqlItem;

        /// <summary>   Gets/Sets the value of the 'sqlItem' property. </summary>
        /// <value> The SQL builders for this table. </value>
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        /// <summary>   Header for "SELECT * " query. </summary>
        public static string CommandText { get { return "SELECT * FROM Rotations"; } }

        /// <summary>   Gets the SQLite CREATE TABLE statement. </summary>
        /// <remarks>   2015.02.15 </remarks>
        public static string getSqlCreate()
        {
            // IF NOT EXISTS lets this run against an existing database without error. ID has no
            // NOT NULL of its own; only the primary key constrains it. farmID references
            // Farms(ID), so when SQLite enforces foreign keys the farm row must exist before a
            // rotation is written.
            return "" +
        "CREATE TABLE IF NOT EXISTS Rotations (" +
        "    ID				Guid," +
        "farmID			Guid Not Null," +
        "Name			Text	Not Null Default 'missing'," +
        "IsSystem		Boolean	DEFAULT '0'," +
        "CONSTRAINT pk_ID  		PRIMARY KEY (ID)," +
        "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))" +
        ";";
        }
        //----------------------------------------------------------------------------
        /// <summary>   Gets SQLite Order by for default query. </summary>
        /// <remarks>   2015.02.21. </remarks>
        public static string getSqlOrderBy()
        {
            // The text has no leading space, so the caller must separate it from the query, e.g.
            // CommandText + " " + getSqlOrderBy().
            return "" +
                "ORDER BY Name";
        }
        //----------------------------------------------------------------------------
        /// <summary> Creates INSERT command for a DataRow. </summary>
        public static string getSqlInsert(object obj)
        {
            // Dispatch compares the exact runtime type. A subclass of Rotations, or any other list
            // type, matches neither branch and yields an empty string rather than an exception. A
            // null obj throws at GetType.
            string _SQLString = "";
            Type _type = obj.GetType();
            if (_type.Equals(typeof(SnapPlus.DejaDAL.Rotations)))
                _SQLString = getSqlInsert((SnapPlus.DejaDAL.Rotations)obj);
            else if (_type.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.Rotations>)))
                _SQLString = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.Rotations>)obj);
            return _SQLString;
        }
        //----------------------------------------------------------------------------
        /// <summary> Gets SQLite INSERT sql for all items in a list. </summary>
        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.Rotations> dbObjs)
        {
            // Capacity is only an initial size hint and the builder grows as needed, so the
            // 200-item threshold changes allocation, not the output.
            int _capacity = 200;
            if (dbObjs.Count > 200) _capacity = 2048;

            System.Text.StringBuilder _sb = new System.Text.StringBuilder("", _capacity);

            foreach (SnapPlus.DejaDAL.Rotations dbObj in dbObjs)
            {
                // Only dirty rows produce text and clean rows add an empty string, so an empty or
                // all-clean list returns "". The statements are concatenated, each ending in ';',
                // for one batch.
                _sb.Append(getSqlInsert(dbObj,dbObj.IsDirty));
            }
            return _sb.ToString();
        }
        //----------------------------------------------------------------------------
        /// <summary> Gets SQLite INSERT command (Replace into) for an object </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.Rotations dbObj)
        {
            string _SQLString = "";
            // Validate runs before any text is built, so whatever it checks or sets applies to the
            // values written below.
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE overwrites a row with the same ID as a whole, so every column
                // must be supplied here.
                _SQLString = "INSERT OR REPLACE INTO Rotations";
                _SQLString += " (ID,farmID,Name,IsSystem)";
                _SQLString += " VALUES (";
                _SQLString += " '" + dbObj.ID.ToString() + "'";
                _SQLString += ",'" + dbObj.farmID.ToString() + "'";
                // Doubling single quotes escapes them inside an SQL literal, so O'Neil becomes
                // 'O''Neil'. A null Name throws at Replace.
                _SQLString += ",'" + dbObj.Name.Replace("'", "''") + "'";
                // Booleans are written as 1 or 0.
                _SQLString += "," + System.Convert.ToInt32(dbObj.IsSystem).ToString();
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
        public static string getSqlInsert(SnapPlus.DejaDAL.Rotations dbObj, bool IsDirty)
        {
            string _SQLString = "";
            dbObj.Validate();
            try
            {
                // The row's own IsDirty property decides; a clean row returns an empty string.
                if (dbObj.IsDirty)
                {
                    _SQLString = "INSERT OR REPLACE INTO Rotations";
                    _SQLString += " (ID,farmID,Name,IsSystem)";
                    _SQLString += " VALUES (";
                    _SQLString += " '" + dbObj.ID.ToString() + "'";
                    _SQLString += ",'" + dbObj.farmID.ToString() + "'";
                    _SQLString += ",'" + dbObj.Name.Replace("'", "''") + "'";
                    _SQLString += "," + System.Convert.ToInt32(dbObj.IsSystem).ToString();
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
            return getSqlUpdateWhere((SnapPlus.DejaDAL.Rotations)obj, WhereSql);
        }
        //----------------------------------------------------------------------------
        /// <summary> Gets SQLite UPDATE command for an item. </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.Rotations dbObj, string WhereSql)
        {
            string _SQLString = "";
            dbObj.Validate();
            // Trim throws on a null WhereSql. An empty clause means update by this row's ID. A
            // clause with no "where" anywhere, in any case, gets the keyword prefixed, so
            // "Name='x'" becomes "WHERE Name='x'".
            WhereSql = WhereSql.Trim();
            if(WhereSql.Length==0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if(!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;

            // A leading space separates the clause from the SET list, and a semicolon is always
            // appended.
            WhereSql = " " + WhereSql + ";" ;
            try
            {
                _SQLString = "UPDATE Rotations SET ";
                _SQLString += " farmID='" + dbObj.farmID.ToString() + "'";
                _SQLString += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                _SQLString += ",IsSystem=" + System.Convert.ToInt32(dbObj.IsSystem).ToString();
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
            return getSqlUpdateByID((SnapPlus.DejaDAL.Rotations)obj);
        }
        //----------------------------------------------------------------------------
        /// <summary> Gets SQLite UPDATE command for an item. </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.Rotations dbObj)
        {
            string _SQLString = "";
            dbObj.Validate();
            try
            {
                _SQLString = "UPDATE Rotations SET ";
                _SQLString += " farmID='" + dbObj.farmID.ToString() + "'";
                _SQLString += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                _SQLString += ",IsSystem=" + System.Convert.ToInt32(dbObj.IsSystem).ToString();
                // Every column except ID is rewritten from the object, so stale in-memory values
                // overwrite the stored ones.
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
            // Removes every row with no filter. Unlike the other builders, this text has no
            // trailing semicolon.
            return "DELETE FROM Rotations";
        }
        //----------------------------------------------------------------------------
        /// <summary>   Gets SQLite DELETE command where ID = dbObj.ID (ActiveDB) </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.Rotations)obj);
        }
        //----------------------------------------------------------------------------
        /// <summary>   Gets SQLite DELETE command where ID = dbObj.ID </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.Rotations dbObj)
        {
            string _SQLString = "";
            try
            {
                // Deletes skip Validate and read only ID.
                _SQLString = "DELETE FROM Rotations WHERE (ID='" + dbObj.ID.ToString() + "');";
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
