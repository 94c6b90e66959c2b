/*
 * Builds SQLite statement text for the SnapFields table from DAL.SnapFields data objects: the
 * table definition, a select-all query, insert-or-replace rows, a full-row update with a
 * caller-supplied WHERE clause, and a delete of all rows. Every builder is static. The constructor
 * gathers them into one getSql record, so callers can reach this table's SQL through SqlItem
 * without knowing the class. Insert and update read every property of the data object after
 * calling its Validate method. Text values go in as single-quoted literals, and real, integer and
 * boolean values go in unquoted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SnapPlus.SQL;
using DAL = SnapPlus.SnapPlusV1DAL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// Shares its name with the data class reached through the DAL alias; every DAL.SnapFields
    /// below is that data object, not this builder.
    /// </summary>
    public class SnapFields
    {
        #region Properties

        /// <summary>
        /// Backing store for SqlItem; the constructor fills it, and the public setter lets callers
        /// swap in another record.
        /// </summary>
        private getSql _sqlItem;

        #endregion

        #region Constructor

        public SnapFields()
        {
            // Inside the initializer the left-hand names are getSql members and the right-hand
            // CommandText is this class's static property; for each overloaded method group, the
            // compiler picks the overload that fits that slot's delegate type.
            SqlItem = new getSql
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

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        #endregion

        #region SQL Table Specific Methods

        /// <summary>
        /// Reads every column of every row, with no filter or ordering.
        /// </summary>
        public static string CommandText { get { return "SELECT * FROM SnapFields"; } }

        /// <summary>
        /// Column order here matches the column lists in the insert and update builders, so a new
        /// column has to be added in all three places.
        /// </summary>
        public static string getSqlCreate()
        {
            string myQuery = "";

            // IF NOT EXISTS leaves a table that already exists untouched, so a column added here
            // does not reach databases created earlier.
            myQuery += "CREATE TABLE IF NOT EXISTS SnapFields (";
            myQuery += "clientID TEXT,";
            myQuery += "farmID TEXT,";
            myQuery += "fieldID TEXT,";
            myQuery += "fieldName TEXT,";
            myQuery += "fieldFsaTract TEXT,";
            myQuery += "fieldFsaField TEXT,";
            myQuery += "fieldGisID TEXT,";
            myQuery += "fieldSubfarmName TEXT,";
            myQuery += "fieldCounty TEXT,";
            myQuery += "fieldSize FLOAT,";
            myQuery += "fieldSizeInAcres BOOLEAN,";
            myQuery += "fieldShape TEXT,";
            myQuery += "fieldSoilSymbol TEXT,";
            myQuery += "fieldSoilName TEXT,";
            myQuery += "fieldNRestrictionSoilSymbol TEXT,";
            myQuery += "fieldNRestriction TEXT,";
            myQuery += "fieldSoilHydroCode TEXT,";
            myQuery += "fieldSoilT FLOAT,";
            myQuery += "fieldSlope1 FLOAT,";
            myQuery += "fieldSlope1Length FLOAT,";
            myQuery += "fieldSlope2 FLOAT,";
            myQuery += "fieldSlope2Length FLOAT,";
            myQuery += "fieldSlopeToWater TEXT,";
            myQuery += "fieldSlopeLengthToWater TEXT,";
            myQuery += "fieldStripCrop INTEGER,";
            myQuery += "fieldContour INTEGER,";
            myQuery += "fieldTerraced INTEGER,";
            myQuery += "fieldBufferStrip INTEGER,";
            myQuery += "fieldTiled INTEGER,";
            myQuery += "fieldDistToHomeBase FLOAT,";
            myQuery += "fieldNotes TEXT,";
            myQuery += "fieldPlanYear INTEGER,";
            myQuery += "fieldWell50 BOOLEAN,";
            myQuery += "fieldSWQMA BOOLEAN,";
            myQuery += "fieldSinkhole BOOLEAN,";
            myQuery += "fieldFracBedrock BOOLEAN,";
            myQuery += "fieldTileInlet BOOLEAN,";
            myQuery += "fieldWell200 BOOLEAN,";
            myQuery += "fieldOtherConduit BOOLEAN,";
            myQuery += "fieldLocalProhibition BOOLEAN,";
            myQuery += "fieldWinterSlope BOOLEAN,";
            myQuery += "fieldRestrictionProblems TEXT,";
            myQuery += "fieldRestrictionExplanations TEXT)";
            myQuery += ";";

            return myQuery;
        }

        public static string getSqlOrderBy()
        {
            string myQuery = "";

            return myQuery;
        }

        /// <summary>
        /// Dispatches on the exact runtime type: a single data object or a List of them; anything
        /// else yields an empty string.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string myQuery = "";

            // A null argument throws here, because GetType is called on it.
            Type objType = obj.GetType();

            // Equals needs an exact type match, so a derived class or an array of data objects
            // falls through to the empty result.
            if (objType.Equals(typeof(DAL.SnapFields)))
            {
                myQuery = getSqlInsert((DAL.SnapFields)obj);
            }
            else if (objType.Equals(typeof(List<DAL.SnapFields>)))
            {
                myQuery = getSqlInsert((List<DAL.SnapFields>)obj);
            }

            return myQuery;
        }

        /// <summary>
        /// Concatenates one statement per row; each ends in a semicolon, so the result is a
        /// multi-statement script, and an empty list gives an empty string.
        /// </summary>
        public static string getSqlInsert(List<DAL.SnapFields> dbObjs)
        {
            // Initial buffer capacity only; the builder still grows as needed. For example, 150
            // rows start at 200 characters and 250 rows start at 2048.
            int capLimit = 200;

            if (dbObjs.Count > capLimit)
            {
                capLimit = 2048;
            }

            StringBuilder sql = new StringBuilder("", capLimit);

            foreach (DAL.SnapFields dbObj in dbObjs)
            {
                sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sql.ToString();
        }

        /// <summary>
        /// Single-object entry point; it passes false for the flag that the list version takes from
        /// each row.
        /// </summary>
        public static string getSqlInsert(DAL.SnapFields dbObj)
        {
            return getSqlInsert(dbObj, false);
        }

        /// <summary>
        /// The VALUES order must follow the column list exactly, since values are matched by
        /// position.
        /// </summary>
        public static string getSqlInsert(DAL.SnapFields dbObj, bool IsDirty)
        {
            string myQuery = "";

            // Validate runs on the object before any of its properties are read.
            dbObj.Validate();

            // In SQLite, OR REPLACE deletes a conflicting row only when a uniqueness constraint is
            // hit; the CREATE above declares none.
            myQuery += "INSERT OR REPLACE INTO SnapFields";
            myQuery += " (clientID,farmID,fieldID,fieldName,fieldFsaTract,fieldFsaField,fieldGisID,fieldSubfarmName,fieldCounty,fieldSize,fieldSizeInAcres,fieldShape,fieldSoilSymbol,fieldSoilName,fieldNRestrictionSoilSymbol,fieldNRestriction,fieldSoilHydroCode,fieldSoilT,fieldSlope1,fieldSlope1Length,fieldSlope2,fieldSlope2Length,fieldSlopeToWater,fieldSlopeLengthToWater,fieldStripCrop,fieldContour,fieldTerraced,fieldBufferStrip,fieldTiled,fieldDistToHomeBase,fieldNotes,fieldPlanYear,fieldWell50,fieldSWQMA,fieldSinkhole,fieldFracBedrock,fieldTileInlet,fieldWell200,fieldOtherConduit,fieldLocalProhibition,fieldWinterSlope,fieldRestrictionProblems,fieldRestrictionExplanations)";
            myQuery += " VALUES (";
            // Each embedded single quote is doubled so that it stays inside the literal; for
            // example, it's becomes 'it''s'.
            myQuery += " '" + dbObj.clientID.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.farmID.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldID.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldName.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldFsaTract.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldFsaField.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldGisID.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldSubfarmName.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldCounty.Replace("'", "''") + "'";
            // Real columns are written through SQLiteRealString, with no quotes.
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.fieldSize);
            // Convert.ToInt32 turns true into 1 and false into 0, so the BOOLEAN columns hold
            // integers.
            myQuery += "," + Convert.ToInt32(dbObj.fieldSizeInAcres).ToString();
            myQuery += ",'" + dbObj.fieldShape.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldSoilSymbol.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldSoilName.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldNRestrictionSoilSymbol.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldNRestriction.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldSoilHydroCode.Replace("'", "''") + "'";
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.fieldSoilT);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.fieldSlope1);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.fieldSlope1Length);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.fieldSlope2);
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.fieldSlope2Length);
            myQuery += ",'" + dbObj.fieldSlopeToWater.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldSlopeLengthToWater.Replace("'", "''") + "'";
            // Integer columns are written with plain ToString, with no quotes.
            myQuery += "," + dbObj.fieldStripCrop.ToString();
            myQuery += "," + dbObj.fieldContour.ToString();
            myQuery += "," + dbObj.fieldTerraced.ToString();
            myQuery += "," + dbObj.fieldBufferStrip.ToString();
            myQuery += "," + dbObj.fieldTiled.ToString();
            myQuery += "," + SQLiteRealString.ToSQLiteRealString(dbObj.fieldDistToHomeBase);
            myQuery += ",'" + dbObj.fieldNotes.Replace("'", "''") + "'";
            myQuery += "," + dbObj.fieldPlanYear.ToString();
            myQuery += "," + Convert.ToInt32(dbObj.fieldWell50).ToString();
            myQuery += "," + Convert.ToInt32(dbObj.fieldSWQMA).ToString();
            myQuery += "," + Convert.ToInt32(dbObj.fieldSinkhole).ToString();
            myQuery += "," + Convert.ToInt32(dbObj.fieldFracBedrock).ToString();
            myQuery += "," + Convert.ToInt32(dbObj.fieldTileInlet).ToString();
            myQuery += "," + Convert.ToInt32(dbObj.fieldWell200).ToString();
            myQuery += "," + Convert.ToInt32(dbObj.fieldOtherConduit).ToString();
            myQuery += "," + Convert.ToInt32(dbObj.fieldLocalProhibition).ToString();
            myQuery += "," + Convert.ToInt32(dbObj.fieldWinterSlope).ToString();
            myQuery += ",'" + dbObj.fieldRestrictionProblems.Replace("'", "''") + "'";
            myQuery += ",'" + dbObj.fieldRestrictionExplanations.Replace("'", "''") + "'";
            myQuery += ");";

            return myQuery;
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other type.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((DAL.SnapFields)obj, WhereSql);
        }

        /// <summary>
        /// Rewrites every column of the rows matched by WhereSql, including clientID, farmID and
        /// fieldID.
        /// </summary>
        public static string getSqlUpdateWhere(DAL.SnapFields dbObj, string WhereSql)
        {
            string myQuery = "";

            dbObj.Validate();

            // Trimming first means a WHERE clause of only spaces counts as empty.
            WhereSql = WhereSql.Trim();

            // With no condition, no statement is built, so there is no UPDATE that touches every
            // row.
            if (WhereSql.Length == 0)
            {
                return myQuery;
            }

            // The check is a case-insensitive substring test anywhere in the text; for example,
            // fieldID='7' becomes WHERE fieldID='7', while text already containing the word is
            // left as given.
            if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }

            // With the prefix added, the tail becomes " WHERE fieldID='7';".
            WhereSql = " " + WhereSql + ";";


            myQuery += "UPDATE SnapFields SET ";
            myQuery += " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
            myQuery += ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
            myQuery += ",fieldID='" + dbObj.fieldID.Replace("'", "''") + "'";
            myQuery += ",fieldName='" + dbObj.fieldName.Replace("'", "''") + "'";
            myQuery += ",fieldFsaTract='" + dbObj.fieldFsaTract.Replace("'", "''") + "'";
            myQuery += ",fieldFsaField='" + dbObj.fieldFsaField.Replace("'", "''") + "'";
            myQuery += ",fieldGisID='" + dbObj.fieldGisID.Replace("'", "''") + "'";
            myQuery += ",fieldSubfarmName='" + dbObj.fieldSubfarmName.Replace("'", "''") + "'";
            myQuery += ",fieldCounty='" + dbObj.fieldCounty.Replace("'", "''") + "'";
            myQuery += ",fieldSize=" + SQLiteRealString.ToSQLiteRealString(dbObj.fieldSize);
            myQuery += ",fieldSizeInAcres=" + Convert.ToInt32(dbObj.fieldSizeInAcres).ToString();
            myQuery += ",fieldShape='" + dbObj.fieldShape.Replace("'", "''") + "'";
            myQuery += ",fieldSoilSymbol='" + dbObj.fieldSoilSymbol.Replace("'", "''") + "'";
            myQuery += ",fieldSoilName='" + dbObj.fieldSoilName.Replace("'", "''") + "'";
            myQuery += ",fieldNRestrictionSoilSymbol='" + dbObj.fieldNRestrictionSoilSymbol.Replace("'", "''") + "'";
            myQuery += ",fieldNRestriction='" + dbObj.fieldNRestriction.Replace("'", "''") + "'";
            myQuery += ",fieldSoilHydroCode='" + dbObj.fieldSoilHydroCode.Replace("'", "''") + "'";
            myQuery += ",fieldSoilT=" + SQLiteRealString.ToSQLiteRealString(dbObj.fieldSoilT);
            myQuery += ",fieldSlope1=" + SQLiteRealString.ToSQLiteRealString(dbObj.fieldSlope1);
            myQuery += ",fieldSlope1Length=" + SQLiteRealString.ToSQLiteRealString(dbObj.fieldSlope1Length);
            myQuery += ",fieldSlope2=" + SQLiteRealString.ToSQLiteRealString(dbObj.fieldSlope2);
            myQuery += ",fieldSlope2Length=" + SQLiteRealString.ToSQLiteRealString(dbObj.fieldSlope2Length);
            myQuery += ",fieldSlopeToWater='" + dbObj.fieldSlopeToWater.Replace("'", "''") + "'";
            myQuery += ",fieldSlopeLengthToWater='" + dbObj.fieldSlopeLengthToWater.Replace("'", "''") + "'";
            myQuery += ",fieldStripCrop=" + dbObj.fieldStripCrop.ToString();
            myQuery += ",fieldContour=" + dbObj.fieldContour.ToString();
            myQuery += ",fieldTerraced=" + dbObj.fieldTerraced.ToString();
            myQuery += ",fieldBufferStrip=" + dbObj.fieldBufferStrip.ToString();
            myQuery += ",fieldTiled=" + dbObj.fieldTiled.ToString();
            myQuery += ",fieldDistToHomeBase=" + SQLiteRealString.ToSQLiteRealString(dbObj.fieldDistToHomeBase);
            myQuery += ",fieldNotes='" + dbObj.fieldNotes.Replace("'", "''") + "'";
            myQuery += ",fieldPlanYear=" + dbObj.fieldPlanYear.ToString();
            myQuery += ",fieldWell50=" + Convert.ToInt32(dbObj.fieldWell50).ToString();
            myQuery += ",fieldSWQMA=" + Convert.ToInt32(dbObj.fieldSWQMA).ToString();
            myQuery += ",fieldSinkhole=" + Convert.ToInt32(dbObj.fieldSinkhole).ToString();
            myQuery += ",fieldFracBedrock=" + Convert.ToInt32(dbObj.fieldFracBedrock).ToString();
            myQuery += ",fieldTileInlet=" + Convert.ToInt32(dbObj.fieldTileInlet).ToString();
            myQuery += ",fieldWell200=" + Convert.ToInt32(dbObj.fieldWell200).ToString();
            myQuery += ",fieldOtherConduit=" + Convert.ToInt32(dbObj.fieldOtherConduit).ToString();
            myQuery += ",fieldLocalProhibition=" + Convert.ToInt32(dbObj.fieldLocalProhibition).ToString();
            myQuery += ",fieldWinterSlope=" + Convert.ToInt32(dbObj.fieldWinterSlope).ToString();
            myQuery += ",fieldRestrictionProblems='" + dbObj.fieldRestrictionProblems.Replace("'", "''") + "'";
            myQuery += ",fieldRestrictionExplanations='" + dbObj.fieldRestrictionExplanations.Replace("'", "''") + "'";
            myQuery += WhereSql;

            return myQuery;
        }

        /// <summary>
        /// Casts and forwards; other types throw InvalidCastException.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((DAL.SnapFields)obj);
        }

        public static string getSqlUpdateByID(DAL.SnapFields dbObj)
        {
            string myQuery = "";

            return myQuery;
        }

        /// <summary>
        /// Has no WHERE clause, so it removes every row of the table; unlike the other builders, it
        /// ends without a semicolon.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string myQuery = "DELETE FROM SnapFields";

            return myQuery;
        }

        /// <summary>
        /// Registered in the DeleteAllByID slot of the getSql record; the cast throws for any type
        /// other than the data object.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((DAL.SnapFields)obj);
        }

        public static string getSqlDeleteByID(DAL.SnapFields dbObj)
        {
            string myQuery = "";

            return myQuery;
        }

        #endregion
    }
}
