/*
 * Builds SQLite statement text for the SoilTests table, whose rows are the parents of
 * SoilTestSamples rows through their testID key. The constructor points the members of a getSql
 * holder at the static builders and publishes it through SqlItem. Inserts use INSERT OR REPLACE
 * keyed on ID: a single row is always written, while a list yields a batch of only its dirty rows.
 * Updates rewrite every column except ID, matched either by ID or by a caller-supplied WHERE.
 * Values go in as literals: GUIDs and text quoted with doubled apostrophes, reals through the
 * ToSQLiteRealString extension, and HasPotatoes and the year fields unquoted.
 */
#define _CSHARP
using System;
using System.Data.SQLite;
using DejaVu.Collections.Generic;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Returned from static methods for Creating SQL
    /// </summary>
    public class SoilTests
    {
        #region Constructors
        public SoilTests ()
        {
            // The local has the same name as the property, so the property is set through
            // this.SqlItem at the end. Without "this", the assignment would set the local to
            // itself and leave the property null.
            getSql SqlItem = new getSql();

            SqlItem.CommandText = CommandText;
            SqlItem.Create = getSqlCreate;
            SqlItem.OrderBy = getSqlOrderBy;
            SqlItem.DeleteAll = getSqlDeleteAll;
            SqlItem.DeleteAllByID = getSqlDeleteByID;
            SqlItem.Insert = getSqlInsert;
            SqlItem.UpdateWhere = getSqlUpdateWhere;
            SqlItem.UpdateByID = getSqlUpdateByID;

            this.SqlItem = SqlItem;
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Backing field for SqlItem. The constructor fills it, and the public setter can replace
        /// it.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// The SQL providers for this table.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Default SQL Command Text.
        /// Typically this would be "SELECT * FROM tblName"
        /// </summary>
        public static string CommandText
        {
            // Selects every column with no filter; getSqlOrderBy supplies the ordering separately.
            get { return "SELECT * FROM SoilTests"; }
        }

        /// <summary>
        /// Provide SQL statement to create the table.
        /// </summary>
        public static string getSqlCreate()
        {
            // TestDate is Text with default '1980-01-01'. HasPotatoes is declared Boolean, and
            // LastLimeYear and FirstValidYear are Integer. LabName and LabNumber allow NULL here,
            // but the builders call Replace on them, so the object's properties must be non-null.
            // With SQLite foreign keys on, deleting a Fields row cascades to these rows, and
            // deleting one of these rows cascades to its SoilTestSamples.
            return ""
            + "CREATE TABLE IF NOT EXISTS SoilTests ("
        + "    ID\t\t\tGuid,"
        + "farmID\t\t\tGuid Not Null,"
        + "fieldID\t\t\tGuid Not Null,"
        + "TestDate\t\tText Not Null Default '1980-01-01',"
        + "LabName\t\t\tText,"
        + "LabNumber\t\tText,"
        + "SampleDensity\t\tReal\t\tDefault '0',"
        + "PlowDepth\t\tReal\t\tDefault '0',"
        + "AvgpH\t\t\tReal\t\tDefault '0',"
        + "AvgOM\t\t\tReal\t\tDefault '0',"
        + "AvgP\t\t\tReal\t\tDefault '0',"
        + "AvgP_Raw\t\tReal\t\tDefault '0',"
        + "AvgK\t\t\tReal\t\tDefault '0',"
        + "AvgCa\t\t\tReal\t\tDefault '0',"
        + "AvgMg\t\t\tReal\t\tDefault '0',"
        + "AvgCEC\t\t\tReal\t\tDefault '0',"
        + "AvgB\t\t\tReal\t\tDefault '0',"
        + "AvgMn\t\t\tReal\t\tDefault '0',"
        + "AvgZn\t\t\tReal\t\tDefault '0',"
        + "AvgS\t\t\tReal\t\tDefault '0',"
        + "AvgCu\t\t\tReal\t\tDefault '0',"
        + "AvgFe\t\t\tReal\t\tDefault '0',"
        + "AvgBpH\t\t\tReal\t\tDefault '0',"
        + "AdjLimeRec\t\tReal\t\tDefault '0',"
        + "FieldLimeRec\tReal\t\tDefault '0',"
        + "HasPotatoes\t\tBoolean\t\tDefault '0',"
        + "LastLimeYear\tInteger\t\tDefault '0',"
        + "MinApp\t\t\tReal\t\tDefault '0',"
        + "TargetpH\t\tReal\t\tDefault '0',"
        + "Notes\t\t\tText\t\tNot Null Default '',"
        + "FirstValidYear\t\tInteger\t\tDefault '0',"
        + "SpecialNotes\t\tText\t\tNot Null Default '',"
        + "CONSTRAINT pk_ID\t\tPRIMARY KEY (ID),"
        + "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),"
        + "CONSTRAINT fk_fieldID\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\tON DELETE CASCADE);"
            ;
        }

        /// <summary>
        /// Provide a String to append to the end of the CommandText, if required.
        /// </summary>
        /// <returns></returns>
        public static string getSqlOrderBy()
        {
            // Sorts newest first by comparing TestDate as text. Dates therefore sort by time only
            // when they are stored year-first and fixed-width like the default '1980-01-01'. The
            // text has no leading space, so the caller adds one after CommandText.
            return ""
            + "ORDER BY TestDate DESC";
            ;
        }

        /// <summary>
        /// Provide SQL statement to insert one or more new rows.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            String SQLString = "";
            // A null obj throws here from GetType.
            Type type = obj.GetType();

            // Exact type comparison: a subclass matches neither branch and gets "". A single row
            // is written even when clean, while a list goes through the dirty-only overload.
            if (type.Equals(typeof(SnapPlus.DejaDAL.SoilTests)))
            {
                SQLString = getSqlInsert((SnapPlus.DejaDAL.SoilTests)obj);
            }
            else if (type.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.SoilTests>)))
            {
                SQLString = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.SoilTests>)obj);
            }
            return SQLString;
        }

        /// <summary>
        /// Provide SQL statement to insert multiple new rows.
        /// </summary>
        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.SoilTests> dbObjs)
        {
            // Only the builder's starting capacity changes with the count: 200 chars up to 200
            // rows, 2048 above. It grows as needed either way.
            int capacity = 200;

            if (dbObjs.Count > 200)
            {
                capacity = 2048;
            }

            System.Text.StringBuilder SQLString = new System.Text.StringBuilder("", capacity);

            // Every non-empty statement ends with ';', so the result is a batch. Clean rows add
            // "", and an empty or all-clean list returns "".
            foreach (SnapPlus.DejaDAL.SoilTests dbObj in dbObjs)
            {
                SQLString.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return SQLString.ToString();
        }

        /// <summary>
        /// Provide SQL statement to insert a new row.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.SoilTests dbObj)
        {
            String SQLString = "";

            // Validate runs before the try and before any text is built, so its exceptions reach
            // the caller unchanged.
            dbObj.Validate();

            try
            {
                // If a row with this ID exists, OR REPLACE removes it and inserts this one. The
                // statement thus covers both new and changed tests.
                SQLString = "INSERT OR REPLACE INTO SoilTests";
                // There are 32 column names here and 32 values below, which must stay in the same
                // order. A new column also needs changes to getSqlCreate and both UPDATE builders.
                SQLString = SQLString + " (ID,farmID,fieldID,TestDate,LabName,LabNumber,SampleDensity,PlowDepth,AvgpH,AvgOM,AvgP,AvgP_Raw,AvgK,AvgCa,AvgMg,AvgCEC,AvgB,AvgMn,AvgZn,AvgS,AvgCu,AvgFe,AvgBpH,AdjLimeRec,FieldLimeRec,HasPotatoes,LastLimeYear,MinApp,TargetpH,Notes,FirstValidYear,SpecialNotes)";
                SQLString = SQLString + " VALUES (";

                SQLString = SQLString + " '" + dbObj.ID.ToString() + "'";
                SQLString = SQLString + ",'" + dbObj.farmID.ToString() + "'";
                SQLString = SQLString + ",'" + dbObj.fieldID.ToString() + "'";
                // TestDate is inserted exactly as the object holds it, quoted, with no date
                // formatting here. Its form decides how getSqlOrderBy sorts.
                SQLString = SQLString + ",'" + dbObj.TestDate.Replace("'", "''") + "'";
                // Doubling apostrophes keeps the literal valid: O'Neil Labs becomes 'O''Neil
                // Labs'. A null LabName would throw in Replace.
                SQLString = SQLString + ",'" + dbObj.LabName.Replace("'", "''") + "'";
                SQLString = SQLString + ",'" + dbObj.LabNumber.Replace("'", "''") + "'";
                // ToSQLiteRealString is called as an extension method, made visible by using
                // SnapPlus.SQL, and its result goes in unquoted.
                SQLString = SQLString + "," + dbObj.SampleDensity.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.PlowDepth.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgpH.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgOM.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgP.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgP_Raw.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgK.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgCa.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgMg.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgCEC.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgB.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgMn.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgZn.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgS.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgCu.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgFe.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AvgBpH.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.AdjLimeRec.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.FieldLimeRec.ToSQLiteRealString();
                // HasPotatoes goes in as the integer from Convert.ToInt32, e.g. 1 for true and 0
                // for false, matching the column's default '0'.
                SQLString = SQLString + "," + Convert.ToInt32(dbObj.HasPotatoes).ToString();
                // Year values are written unquoted via ToString, to match the Integer columns.
                SQLString = SQLString + "," + dbObj.LastLimeYear.ToString();
                SQLString = SQLString + "," + dbObj.MinApp.ToSQLiteRealString();
                SQLString = SQLString + "," + dbObj.TargetpH.ToSQLiteRealString();
                SQLString = SQLString + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                SQLString = SQLString + "," + dbObj.FirstValidYear.ToString();
                SQLString = SQLString + ",'" + dbObj.SpecialNotes.Replace("'", "''") + "'";
                // The closing semicolon lets the list overload join statements into one batch.
                SQLString = SQLString + ");";
            }
            catch
            {
                // The bare throw rethrows the original exception with its stack trace kept; the
                // catch adds no handling.
                throw;
            }

            return SQLString;
        }

        /// <summary>
        /// Provide SQL statement to insert a new row.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.SoilTests dbObj, bool IsDirty)
        {
            String SQLString = "";

            // Validate runs even for a clean row, so an invalid clean row still throws although it
            // would produce no text.
            dbObj.Validate();

            try
            {
                // Only a dirty row gets text. A clean one returns "", which the list overload
                // appends to no effect.
                if (dbObj.IsDirty)
                {
                    SQLString = "INSERT OR REPLACE INTO SoilTests";
                    SQLString = SQLString + " (ID,farmID,fieldID,TestDate,LabName,LabNumber,SampleDensity,PlowDepth,AvgpH,AvgOM,AvgP,AvgP_Raw,AvgK,AvgCa,AvgMg,AvgCEC,AvgB,AvgMn,AvgZn,AvgS,AvgCu,AvgFe,AvgBpH,AdjLimeRec,FieldLimeRec,HasPotatoes,LastLimeYear,MinApp,TargetpH,Notes,FirstValidYear,SpecialNotes)";
                    SQLString = SQLString + " VALUES (";

                    SQLString = SQLString + " '" + dbObj.ID.ToString() + "'";
                    SQLString = SQLString + ",'" + dbObj.farmID.ToString() + "'";
                    SQLString = SQLString + ",'" + dbObj.fieldID.ToString() + "'";
                    SQLString = SQLString + ",'" + dbObj.TestDate.Replace("'", "''") + "'";
                    SQLString = SQLString + ",'" + dbObj.LabName.Replace("'", "''") + "'";
                    SQLString = SQLString + ",'" + dbObj.LabNumber.Replace("'", "''") + "'";
                    SQLString = SQLString + "," + dbObj.SampleDensity.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.PlowDepth.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgpH.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgOM.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgP.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgP_Raw.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgK.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgCa.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgMg.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgCEC.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgB.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgMn.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgZn.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgS.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgCu.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgFe.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AvgBpH.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.AdjLimeRec.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.FieldLimeRec.ToSQLiteRealString();
                    SQLString = SQLString + "," + Convert.ToInt32(dbObj.HasPotatoes).ToString();
                    SQLString = SQLString + "," + dbObj.LastLimeYear.ToString();
                    SQLString = SQLString + "," + dbObj.MinApp.ToSQLiteRealString();
                    SQLString = SQLString + "," + dbObj.TargetpH.ToSQLiteRealString();
                    SQLString = SQLString + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                    SQLString = SQLString + "," + dbObj.FirstValidYear.ToString();
                    SQLString = SQLString + ",'" + dbObj.SpecialNotes.Replace("'", "''") + "'";
                    SQLString = SQLString + ");";
                }
            }
            catch
            {
                throw;
            }
            return SQLString;
        }

        /// <summary>
        /// Provide SQL statement to Update a row in a table.
        /// Optionally, also provide any SQL WHERE statements.
        /// If no WHERE statement is provided, it will default to updating rows by ID.
        /// </summary>
        /// <param name="obj">The value to Update.</param>
        /// <param name="WhereSql">Optional: the SQL WHERE statement.</param>
        /// <returns>A string containing the Update SQL statement.</returns>
        public static string getSqlUpdateWhere(object obj, String WhereSql)
        {
            // The cast throws InvalidCastException for any other type, and a null passes the cast
            // and then fails at Validate.
            return getSqlUpdateWhere((SnapPlus.DejaDAL.SoilTests)obj, WhereSql);
        }

        /// <summary>
        /// Provide SQL statement to Update a row in a table.
        /// Optionally, also provide any SQL WHERE statements.
        /// If no WHERE statement is provided, it will default to updating rows by ID.
        /// </summary>
        /// <param name="dbObj">The value to Update.</param>
        /// <param name="WhereSql">Optional: the SQL WHERE statement.</param>
        /// <returns>A string containing the Update SQL statement.</returns>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.SoilTests dbObj, String WhereSql)
        {
            String SQLString = "";

            dbObj.Validate();

            // A null WhereSql throws here. Empty text falls back to matching the row's ID. Text
            // containing "where" anywhere, in any case, is used as given. Otherwise "WHERE " is
            // put in front: TestDate='2020-05-01' becomes " WHERE TestDate='2020-05-01';".
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // The leading space separates the clause from the last SET item, and the semicolon
            // ends the statement.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // Every column except ID is rewritten from the object, so a loosely matching WHERE
                // gives every matched row the same values.
                SQLString = "UPDATE SoilTests SET ";
                SQLString = SQLString + " farmID='" + dbObj.farmID.ToString() + "'";
                SQLString = SQLString + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                SQLString = SQLString + ",TestDate='" + dbObj.TestDate.Replace("'", "''") + "'";
                SQLString = SQLString + ",LabName='" + dbObj.LabName.Replace("'", "''") + "'";
                SQLString = SQLString + ",LabNumber='" + dbObj.LabNumber.Replace("'", "''") + "'";
                SQLString = SQLString + ",SampleDensity=" + dbObj.SampleDensity.ToSQLiteRealString();
                SQLString = SQLString + ",PlowDepth=" + dbObj.PlowDepth.ToSQLiteRealString();
                SQLString = SQLString + ",AvgpH=" + dbObj.AvgpH.ToSQLiteRealString();
                SQLString = SQLString + ",AvgOM=" + dbObj.AvgOM.ToSQLiteRealString();
                SQLString = SQLString + ",AvgP=" + dbObj.AvgP.ToSQLiteRealString();
                SQLString = SQLString + ",AvgP_Raw=" + dbObj.AvgP_Raw.ToSQLiteRealString();
                SQLString = SQLString + ",AvgK=" + dbObj.AvgK.ToSQLiteRealString();
                SQLString = SQLString + ",AvgCa=" + dbObj.AvgCa.ToSQLiteRealString();
                SQLString = SQLString + ",AvgMg=" + dbObj.AvgMg.ToSQLiteRealString();
                SQLString = SQLString + ",AvgCEC=" + dbObj.AvgCEC.ToSQLiteRealString();
                SQLString = SQLString + ",AvgB=" + dbObj.AvgB.ToSQLiteRealString();
                SQLString = SQLString + ",AvgMn=" + dbObj.AvgMn.ToSQLiteRealString();
                SQLString = SQLString + ",AvgZn=" + dbObj.AvgZn.ToSQLiteRealString();
                SQLString = SQLString + ",AvgS=" + dbObj.AvgS.ToSQLiteRealString();
                SQLString = SQLString + ",AvgCu=" + dbObj.AvgCu.ToSQLiteRealString();
                SQLString = SQLString + ",AvgFe=" + dbObj.AvgFe.ToSQLiteRealString();
                SQLString = SQLString + ",AvgBpH=" + dbObj.AvgBpH.ToSQLiteRealString();
                SQLString = SQLString + ",AdjLimeRec=" + dbObj.AdjLimeRec.ToSQLiteRealString();
                SQLString = SQLString + ",FieldLimeRec=" + dbObj.FieldLimeRec.ToSQLiteRealString();
                // Same 1/0 encoding of HasPotatoes as the insert, so values read back the same
                // whichever path wrote them.
                SQLString = SQLString + ",HasPotatoes=" + Convert.ToInt32(dbObj.HasPotatoes).ToString();
                SQLString = SQLString + ",LastLimeYear=" + dbObj.LastLimeYear.ToString();
                SQLString = SQLString + ",MinApp=" + dbObj.MinApp.ToSQLiteRealString();
                SQLString = SQLString + ",TargetpH=" + dbObj.TargetpH.ToSQLiteRealString();
                SQLString = SQLString + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                SQLString = SQLString + ",FirstValidYear=" + dbObj.FirstValidYear.ToString();
                SQLString = SQLString + ",SpecialNotes='" + dbObj.SpecialNotes.Replace("'", "''") + "'";
                SQLString = SQLString + WhereSql;
            }
            catch
            {
                throw;
            }

            return SQLString;
        }

        /// <summary>
        /// Provide SQL statement to update a row in a table by ID.
        /// </summary>
        /// <param name="obj">The value to Update.</param>
        /// <returns>A string containing the Update SQL statement.</returns>
        public static string getSqlUpdateByID(object obj)
        {
            // The cast throws for any other type, and a null fails at Validate.
            return getSqlUpdateByID((SnapPlus.DejaDAL.SoilTests)obj);
        }

        /// <summary>
        /// Provide SQL statement to update a row in a table by ID.
        /// </summary>
        /// <param name="dbObj">The value to Update.</param>
        /// <returns>A string containing the Update SQL statement.</returns>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.SoilTests dbObj)
        {
            String SQLString = "";

            // Validate runs before the try, so its exceptions reach the caller directly.
            dbObj.Validate();

            try
            {
                // Same SET list as getSqlUpdateWhere, but the WHERE is fixed to the row's ID, so
                // at most one row changes.
                SQLString = "UPDATE SoilTests SET ";
                SQLString = SQLString + " farmID='" + dbObj.farmID.ToString() + "'";
                SQLString = SQLString + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                SQLString = SQLString + ",TestDate='" + dbObj.TestDate.Replace("'", "''") + "'";
                SQLString = SQLString + ",LabName='" + dbObj.LabName.Replace("'", "''") + "'";
                SQLString = SQLString + ",LabNumber='" + dbObj.LabNumber.Replace("'", "''") + "'";
                SQLString = SQLString + ",SampleDensity=" + dbObj.SampleDensity.ToSQLiteRealString();
                SQLString = SQLString + ",PlowDepth=" + dbObj.PlowDepth.ToSQLiteRealString();
                SQLString = SQLString + ",AvgpH=" + dbObj.AvgpH.ToSQLiteRealString();
                SQLString = SQLString + ",AvgOM=" + dbObj.AvgOM.ToSQLiteRealString();
                SQLString = SQLString + ",AvgP=" + dbObj.AvgP.ToSQLiteRealString();
                SQLString = SQLString + ",AvgP_Raw=" + dbObj.AvgP_Raw.ToSQLiteRealString();
                SQLString = SQLString + ",AvgK=" + dbObj.AvgK.ToSQLiteRealString();
                SQLString = SQLString + ",AvgCa=" + dbObj.AvgCa.ToSQLiteRealString();
                SQLString = SQLString + ",AvgMg=" + dbObj.AvgMg.ToSQLiteRealString();
                SQLString = SQLString + ",AvgCEC=" + dbObj.AvgCEC.ToSQLiteRealString();
                SQLString = SQLString + ",AvgB=" + dbObj.AvgB.ToSQLiteRealString();
                SQLString = SQLString + ",AvgMn=" + dbObj.AvgMn.ToSQLiteRealString();
                SQLString = SQLString + ",AvgZn=" + dbObj.AvgZn.ToSQLiteRealString();
                SQLString = SQLString + ",AvgS=" + dbObj.AvgS.ToSQLiteRealString();
                SQLString = SQLString + ",AvgCu=" + dbObj.AvgCu.ToSQLiteRealString();
                SQLString = SQLString + ",AvgFe=" + dbObj.AvgFe.ToSQLiteRealString();
                SQLString = SQLString + ",AvgBpH=" + dbObj.AvgBpH.ToSQLiteRealString();
                SQLString = SQLString + ",AdjLimeRec=" + dbObj.AdjLimeRec.ToSQLiteRealString();
                SQLString = SQLString + ",FieldLimeRec=" + dbObj.FieldLimeRec.ToSQLiteRealString();
                SQLString = SQLString + ",HasPotatoes=" + Convert.ToInt32(dbObj.HasPotatoes).ToString();
                SQLString = SQLString + ",LastLimeYear=" + dbObj.LastLimeYear.ToString();
                SQLString = SQLString + ",MinApp=" + dbObj.MinApp.ToSQLiteRealString();
                SQLString = SQLString + ",TargetpH=" + dbObj.TargetpH.ToSQLiteRealString();
                SQLString = SQLString + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                SQLString = SQLString + ",FirstValidYear=" + dbObj.FirstValidYear.ToString();
                SQLString = SQLString + ",SpecialNotes='" + dbObj.SpecialNotes.Replace("'", "''") + "'";
                SQLString = SQLString + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return SQLString;
        }

        /// <summary>
        /// Provide SQL statement to delete all rows.
        /// </summary>
        /// <returns>A string containing the DeleteAll SQL statement.</returns>
        public static string getSqlDeleteAll()
        {
            // No WHERE, so every test is removed. With SQLite foreign keys on, fk_testID also
            // removes every SoilTestSamples row. This text has no trailing semicolon.
            return "DELETE FROM SoilTests";
        }

        /// <summary>
        /// Provide SQL statement to delete row(s) by ID.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>A string containing the DeleteByID SQL statement.</returns>
        public static string getSqlDeleteByID(object obj)
        {
            // The cast throws InvalidCastException for any other type.
            return getSqlDeleteByID((SnapPlus.DejaDAL.SoilTests)obj);
        }

        /// <summary>
        /// Provide SQL statement to delete row(s) by ID.
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns>A string containing the DeleteByID SQL statement.</returns>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.SoilTests dbObj)
        {
            String SQLString = "";

            try
            {
                // Only ID is read and Validate is not called, so an invalid object can still be
                // deleted. With foreign keys on, this test's SoilTestSamples rows go with it.
                SQLString = "DELETE FROM SoilTests WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return SQLString;
        }
        #endregion
    }
}
