/*
 * Builds SQLite statement text for the RotationData table, one row per rotation year with its
 * crop, yield goal, tillage and irrigation flag, from SnapPlus.DejaDAL.RotationData objects or
 * lists of them. The constructor wraps the static builders in a getSql object held by SqlItem, so
 * one holder gives this table's CREATE, ORDER BY, INSERT, UPDATE and DELETE text. Insert picks the
 * single-object or list path by exact runtime type, and the list path keeps only rows whose
 * IsDirty is true. Inserts and updates call Validate first, double single quotes in text columns
 * and write the boolean as 0 or 1.
 */
using System;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>   Database data table 'RotationData' </summary>
    /// <remarks>   2015.02.22 </remarks>
    public class RotationData
    {
        /// <summary>   Default constructor. </summary>
        /// <remarks>   2015.07.02. </remarks>
        public RotationData()
        {
            // Each builder name is assigned as a method group; the C# compiler picks the overload
            // that fits each property's type, and CommandText is copied as a string.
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
            // The only instance state; all builders are static.
            this.SqlItem = _sql;
        }

        /// <summary>   Backing store for property @sqlItem. </summary>
        private getSql _sqlItem;

        /// <summary>   Gets/Sets the value of the 'sqlItem' property. </summary>
        /// <value> The SQL builders for this table. </value>
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        /// <summary>   Header for "SELECT * " query. </summary>
        public static string CommandText { get { return "SELECT * FROM RotationData"; } }

        /// <summary>   Gets the SQLite CREATE TABLE statement. </summary>
        /// <remarks>   2015.02.15 </remarks>
        public static string getSqlCreate()
        {
            // IF NOT EXISTS makes creation repeatable. Deleting a rotation cascades to its year
            // rows when SQLite foreign keys are enforced, and RotationApps rows that reference a
            // deleted year row cascade in turn.
            return "" +
        "CREATE TABLE IF NOT EXISTS RotationData (" +
        "    ID				Guid," +
        "farmID			Guid Not Null," +
        "rotationID		Guid Not Null," +
        "RotYear			Integer	Not Null," +
        "Crop			Text," +
        "YieldGoal		Text," +
        "Tillage			Text," +
        "Irrigated		Boolean		Default '0'," +
        "CONSTRAINT pk_ID		 PRIMARY KEY (ID)," +
        "CONSTRAINT fk_farmID	 FOREIGN KEY (farmID)		REFERENCES Farms(ID)," +
        "CONSTRAINT fk_rotationID FOREIGN KEY (rotationID)	REFERENCES Rotations(ID)	ON DELETE CASCADE)" +
        ";";
        }
        //----------------------------------------------------------------------------
        /// <summary>   Gets SQLite Order by for default query. </summary>
        /// <remarks>   2015.02.21. </remarks>
        public static string getSqlOrderBy()
        {
            // Rows sort by year, then by crop within a year; the clause has no leading space.
            return "" +
                "ORDER BY RotYear,Crop";
        }
        //----------------------------------------------------------------------------
        /// <summary> Creates INSERT command for a DataRow. </summary>
        public static string getSqlInsert(object obj)
        {
            // Returned empty when obj matches neither exact type below.
            string _SQLString = "";
            Type _type = obj.GetType();
            // Exact type match only: subclasses fall through, and a null obj throws at GetType.
            if (_type.Equals(typeof(SnapPlus.DejaDAL.RotationData)))
                _SQLString = getSqlInsert((SnapPlus.DejaDAL.RotationData)obj);
            else if (_type.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.RotationData>)))
                _SQLString = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.RotationData>)obj);
            return _SQLString;
        }
        //----------------------------------------------------------------------------
        /// <summary> Gets SQLite INSERT sql for all items in a list. </summary>
        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.RotationData> dbObjs)
        {
            // Starting buffer size only; the StringBuilder grows beyond it when needed.
            int _capacity = 200;
            if (dbObjs.Count > 200) _capacity = 2048;

            System.Text.StringBuilder _sb = new System.Text.StringBuilder("", _capacity);

            // An empty list returns the empty string.
            foreach (SnapPlus.DejaDAL.RotationData dbObj in dbObjs)
            {
                // Clean rows add nothing, and each emitted statement ends in a semicolon, so the
                // result is a batch of upserts for changed rows.
                _sb.Append(getSqlInsert(dbObj,dbObj.IsDirty));
            }
            return _sb.ToString();
        }
        //----------------------------------------------------------------------------
        /// <summary> Gets SQLite INSERT command (Replace into) for an object </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.RotationData dbObj)
        {
            // Always emits a statement, whether or not the row is dirty.
            string _SQLString = "";
            // Called before reading fields, so its effects reach the generated text.
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE swaps out any existing row with the same ID, acting as an
                // upsert.
                _SQLString = "INSERT OR REPLACE INTO RotationData";
                _SQLString += " (ID,farmID,rotationID,RotYear,Crop,YieldGoal,Tillage,Irrigated)";
                _SQLString += " VALUES (";
                _SQLString += " '" + dbObj.ID.ToString() + "'";
                _SQLString += ",'" + dbObj.farmID.ToString() + "'";
                _SQLString += ",'" + dbObj.rotationID.ToString() + "'";
                // RotYear is an integer and goes in unquoted.
                _SQLString += "," + dbObj.RotYear.ToString();
                // Doubled quotes keep a value like Farmer's Mix inside the literal as 'Farmer''s
                // Mix'; null text throws here.
                _SQLString += ",'" + dbObj.Crop.Replace("'", "''") + "'";
                _SQLString += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
                _SQLString += ",'" + dbObj.Tillage.Replace("'", "''") + "'";
                // Convert.ToInt32 turns true into 1 and false into 0, matching the Boolean
                // column's default of 0.
                _SQLString += "," + System.Convert.ToInt32(dbObj.Irrigated).ToString();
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
        public static string getSqlInsert(SnapPlus.DejaDAL.RotationData dbObj, bool IsDirty)
        {
            string _SQLString = "";
            // Validation happens even when the row is clean and nothing is returned.
            dbObj.Validate();
            try
            {
                // Only the object's IsDirty property decides whether text is produced; otherwise
                // the result is empty.
                if (dbObj.IsDirty)
                {
                    _SQLString = "INSERT OR REPLACE INTO RotationData";
                    _SQLString += " (ID,farmID,rotationID,RotYear,Crop,YieldGoal,Tillage,Irrigated)";
                    _SQLString += " VALUES (";
                    _SQLString += " '" + dbObj.ID.ToString() + "'";
                    _SQLString += ",'" + dbObj.farmID.ToString() + "'";
                    _SQLString += ",'" + dbObj.rotationID.ToString() + "'";
                    _SQLString += "," + dbObj.RotYear.ToString();
                    _SQLString += ",'" + dbObj.Crop.Replace("'", "''") + "'";
                    _SQLString += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
                    _SQLString += ",'" + dbObj.Tillage.Replace("'", "''") + "'";
                    _SQLString += "," + System.Convert.ToInt32(dbObj.Irrigated).ToString();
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
            // Throws InvalidCastException when obj is not a RotationData.
            return getSqlUpdateWhere((SnapPlus.DejaDAL.RotationData)obj, WhereSql);
        }
        //----------------------------------------------------------------------------
        /// <summary> Gets SQLite UPDATE command for an item. </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.RotationData dbObj, string WhereSql)
        {
            string _SQLString = "";
            dbObj.Validate();
            // A clause of only spaces trims to empty and takes the ID default.
            WhereSql = WhereSql.Trim();
            if(WhereSql.Length==0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if(!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;

            // Adds the space after the last SET item and the closing semicolon, giving for example
            // " WHERE RotYear=3;".
            WhereSql = " " + WhereSql + ";" ;
            try
            {
                // Every column except ID is overwritten from the object.
                _SQLString = "UPDATE RotationData SET ";
                _SQLString += " farmID='" + dbObj.farmID.ToString() + "'";
                _SQLString += ",rotationID='" + dbObj.rotationID.ToString() + "'";
                _SQLString += ",RotYear=" + dbObj.RotYear.ToString();
                _SQLString += ",Crop='" + dbObj.Crop.Replace("'", "''") + "'";
                _SQLString += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
                _SQLString += ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
                // The boolean is stored as 1 or 0, the same as in the insert builders.
                _SQLString += ",Irrigated=" + System.Convert.ToInt32(dbObj.Irrigated).ToString();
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
            return getSqlUpdateByID((SnapPlus.DejaDAL.RotationData)obj);
        }
        //----------------------------------------------------------------------------
        /// <summary> Gets SQLite UPDATE command for an item. </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.RotationData dbObj)
        {
            string _SQLString = "";
            dbObj.Validate();
            try
            {
                _SQLString = "UPDATE RotationData SET ";
                _SQLString += " farmID='" + dbObj.farmID.ToString() + "'";
                _SQLString += ",rotationID='" + dbObj.rotationID.ToString() + "'";
                _SQLString += ",RotYear=" + dbObj.RotYear.ToString();
                _SQLString += ",Crop='" + dbObj.Crop.Replace("'", "''") + "'";
                _SQLString += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
                _SQLString += ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
                _SQLString += ",Irrigated=" + System.Convert.ToInt32(dbObj.Irrigated).ToString();
                // A missing ID matches no row, so the update changes nothing and reports no error.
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
            // No WHERE clause: every row is removed, and with enforcement on, the dependent
            // RotationApps rows cascade too.
            return "DELETE FROM RotationData";
        }
        //----------------------------------------------------------------------------
        /// <summary>   Gets SQLite DELETE command where ID = dbObj.ID (ActiveDB) </summary>
        public static string getSqlDeleteByID(object obj)
        {
            // The cast throws for any type other than RotationData.
            return getSqlDeleteByID((SnapPlus.DejaDAL.RotationData)obj);
        }
        //----------------------------------------------------------------------------
        /// <summary>   Gets SQLite DELETE command where ID = dbObj.ID </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.RotationData dbObj)
        {
            string _SQLString = "";
            try
            {
                // Only the ID is read, and no Validate call is made first.
                _SQLString = "DELETE FROM RotationData WHERE (ID='" + dbObj.ID.ToString() + "');";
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
