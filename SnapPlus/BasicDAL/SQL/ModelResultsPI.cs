/*
 * Produces SQLite statement text for the ModelResultsPI table: the create command, a base select
 * and ordering clause, and insert-or-replace, update and delete commands built from
 * BasicDAL.ModelResultsPI objects. The constructor wires these static builders into a getSql
 * instance exposed through SqlItem, so callers reach every table operation through that one
 * object. Builders that write values call Validate on the object first, then concatenate its
 * fields as literals; the object-typed overloads cast or type-check and forward to the strongly
 * typed ones. Nothing here opens a connection or executes SQL; every method only returns text.
 */
namespace SnapPlus.BasicDAL.SQL
{
    using System;
    using SSQL = SnapPlus.SQL;

    /// <summary>
    /// Static SQL builders for the ModelResultsPI table; the data object they read is the separate
    /// class BasicDAL.ModelResultsPI, which resolves to the parent namespace despite sharing this
    /// name.
    /// </summary>
    public class ModelResultsPI
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// Backing store for SqlItem; set once by the constructor but replaceable through the
        /// public setter.
        /// </summary>
        private getSql _sqlItem;
        #endregion

        #region INITIALIZATION

        /// <summary>
        /// Each instance gets its own getSql populated with the same static builders, so instances
        /// differ only if SqlItem is later reassigned.
        /// </summary>
        public ModelResultsPI()
        {
            getSql sqlitem = new getSql();
            // The select text is read once here and stored as a string, unlike the members below,
            // which are assigned as methods.
            sqlitem.CommandText = CommandText;
            // Each assignment converts a method group, so where a builder has several overloads
            // the compiler picks the one whose parameters match the delegate type of that getSql
            // property.
            sqlitem.Create = getSqlCreate;
            sqlitem.OrderBy = getSqlOrderBy;
            sqlitem.DeleteAll = getSqlDeleteAll;
            sqlitem.DeleteAllByID = getSqlDeleteByID;
            sqlitem.Insert = getSqlInsert;
            sqlitem.UpdateWhere = getSqlUpdateWhere;
            sqlitem.UpdateByID = getSqlUpdateByID;
            SqlItem = sqlitem;
        }

        #endregion

        #region PUBLIC PROPERTIES
        /// <summary>
        /// The Sql functions for the pollution index model results table
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        #endregion

        #region GETSQL DELEGATES

        /// <summary>
        /// Base Select Command for ModelResultsPI
        /// </summary>
        public static string CommandText
        {
            get
            {
                // Returns every column with no filter or ordering; callers append their own WHERE
                // and the getSqlOrderBy clause as needed.
                return "SELECT * FROM ModelResultsPI";
            }
        }

        /// <summary>
        ///     Build the ModelResultsPI TABLE create command
        /// </summary>
        public static string getSqlCreate()
        {
            // IF NOT EXISTS lets this run against a database that already has the table without
            // error. Deleting a Fields or CropYears row removes its results through ON DELETE
            // CASCADE, while the farmID foreign key has no such clause. Real columns default to
            // -9999 and InvalidModel to 1, but those defaults apply only to inserts that omit the
            // column; the insert builders here always supply every one.
            return "" +
            "CREATE TABLE IF NOT EXISTS ModelResultsPI (" +
                "    ID\t\t\t\tGuid," +
                    "farmID\t\t\tGuid Not Null," +
                    "fieldID\t\t\tGuid Not Null," +
                    "cropYearID\t\tGuid Not Null," +
                    "cropYear\t\tInteger\t \tNot Null Default '0'," +
                    "AdjSurfaceBrayP1\t\tReal\t\tDefault '-9999'," +
                    "AdjPlowBrayP1\t\t\tReal\t\tDefault '-9999'," +
                    "FallAdjSurfaceBrayP1\tReal\t\tDefault '-9999'," +
                    "BulkSoilTotalP\t\t\tReal\t\tDefault '-9999'," +
                    "SoilParticulate\t\t\tReal\t\tDefault '-9999'," +
                    "SoilSoluble\t\t\t\tReal\t\tDefault '-9999'," +
                    "ManureFrozen\t\t\tReal\t\tDefault '-9999'," +
                    "ManureNonFrozen\t\t\tReal\t\tDefault '-9999'," +
                    "Soluble\t\t\t\t\tReal\t\tDefault '-9999'," +
                    "Total\t\t\t\t\tReal\t\tDefault '-9999'," +
                    "RunoffSummer\t\t\tReal\t\tDefault '-9999'," +
                    "RunoffWinter\t\t\tReal\t\tDefault '-9999'," +
                    "SolubleAnnual\t\t\tReal\t\tDefault '-9999'," +
                    "SolubleSummer\t\t\tReal\t\tDefault '-9999'," +
                    "SolubleWinter\t\t\tReal\t\tDefault '-9999'," +
                    "SolublePCarryoverFall\tReal\t\tDefault '-9999'," +
                    "SolublePCarryoverWinter\tReal\t\tDefault '-9999'," +
                    "InvalidModel\t\t\tBoolean\t\tDefault '1'," +
                    "ModelUpdateDate\t\t\tText\t\tNot Null Default '1980-01-01'," +
                    "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID)," +
                    "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID)," +
                    "CONSTRAINT fk_fieldID\t\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\tON DELETE CASCADE," +
                    "CONSTRAINT fk_cropYearID\tFOREIGN KEY (cropYearID) REFERENCES CropYears(ID) ON DELETE CASCADE)" +";";
        }

        public static string getSqlOrderBy()
        {
            // The clause has no leading space, so a caller appending it to CommandText must add
            // the separating whitespace itself.
            return "" +
            "ORDER BY cropYear";
        }

        /// <summary>
        ///     Build the Insert with Replace command for a ModelResultsPI table record
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sqlStr = "";

            // A null argument fails here with a NullReferenceException, before any type test.
            Type objType = obj.GetType();
            // The test is exact type equality, so a subclass of the data object, or any other
            // collection type, matches neither branch.
            if (objType.Equals(typeof(BasicDAL.ModelResultsPI)))
            {
                sqlStr = getSqlInsert((BasicDAL.ModelResultsPI)obj);
            }
            else if (objType.Equals(typeof(System.Collections.Generic.List<BasicDAL.ModelResultsPI>)))
            {
                sqlStr = getSqlInsert((System.Collections.Generic.List<BasicDAL.ModelResultsPI>)obj);
            }

            // Returns an empty string when obj is neither a single record nor a List of records.
            return sqlStr;
        }
        /// <summary>
        ///     Build the INSERT with Replace commands for a List(Of ModelResultsPI) objects
        /// </summary>
        public static string getSqlInsert(System.Collections.Generic.List<BasicDAL.ModelResultsPI> dbObjs)
        {
            // The capacity is only the builder's starting size; the StringBuilder grows past it,
            // so lists of any length still produce the full text.
            int capSize = 200;
            if (dbObjs.Count > 200) { capSize = 2048; };
            System.Text.StringBuilder sql = new System.Text.StringBuilder("", capSize);

            // Records are emitted in list order as one statement each, every one ending in a
            // semicolon, so the result is a script of concatenated statements; an empty list
            // yields an empty string. Validation happens per record, so one invalid record throws
            // and no text is returned for the list.
            foreach (BasicDAL.ModelResultsPI dbObj in dbObjs)
            {
                sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sql.ToString();
        }

        /// <summary>
        ///     Build the INSERT with Replace command for a ModelResultsPI object
        /// </summary>
        public static string getSqlInsert(BasicDAL.ModelResultsPI dbObj)
        {
            string sqlStr = "";

            // validate the object. If not valid then throw the error
            dbObj.Validate();

            try
            {
                // INSERT OR REPLACE makes SQLite remove any existing row with the same primary key
                // ID before inserting, so this statement both creates and overwrites a record.
                sqlStr = "INSERT OR REPLACE INTO " + "ModelResultsPI";
                sqlStr = sqlStr + " (ID,farmID,fieldID,cropYearID,cropYear,AdjSurfaceBrayP1,AdjPlowBrayP1,FallAdjSurfaceBrayP1,BulkSoilTotalP,SoilParticulate,SoilSoluble,ManureFrozen,ManureNonFrozen,Soluble,Total,RunoffSummer,RunoffWinter,SolubleAnnual,SolubleSummer,SolubleWinter,SolublePCarryoverFall,SolublePCarryoverWinter,InvalidModel,ModelUpdateDate)";
                sqlStr = sqlStr + " VALUES (";
                // Guid values are written as quoted text literals, matching how the WHERE clauses
                // in the update and delete builders compare ID.
                sqlStr = sqlStr + " '" + dbObj.ID.ToString() + "'";
                sqlStr = sqlStr + ",'" + dbObj.farmID.ToString() + "'";
                sqlStr = sqlStr + ",'" + dbObj.fieldID.ToString() + "'";
                sqlStr = sqlStr + ",'" + dbObj.cropYearID.ToString() + "'";
                // The integer crop year goes in unquoted as a numeric literal.
                sqlStr = sqlStr + "," + dbObj.cropYear.ToString();
                // Real values are formatted by the shared SQLiteRealString helper rather than by
                // ToString, so all real columns in every builder here share one formatting rule.
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjSurfaceBrayP1);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjPlowBrayP1);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallAdjSurfaceBrayP1);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.BulkSoilTotalP);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilParticulate);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilSoluble);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureFrozen);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureNonFrozen);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.Soluble);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.Total);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffSummer);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffWinter);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleAnnual);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleSummer);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleWinter);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverFall);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverWinter);
                // Convert.ToInt32 turns the Boolean into 1 or 0, the integer form SQLite stores
                // for the Boolean column.
                sqlStr = sqlStr + "," + Convert.ToInt32(dbObj.InvalidModel).ToString();
                // Single quotes inside the text are doubled so the value stays one SQL string
                // literal; for example a'b is written as 'a''b'. A null ModelUpdateDate throws a
                // NullReferenceException here.
                sqlStr = sqlStr + ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                // Closing with a semicolon lets the list overload concatenate statements directly
                // into one script.
                sqlStr += ");";
            }
            catch { throw; }

            // The try with a bare rethrow passes any exception up unchanged, stack trace included.
            return sqlStr;
        }

        /// <summary>
        ///     Build the INSERT with Replace command for a ModelResultsPI object
        /// </summary>
        public static string getSqlInsert(BasicDAL.ModelResultsPI dbObj, bool IsDirty)
        {
            // The list overload calls this one for each record.
            string sqlStr = "";

            // validate the object. If not valid then throw the error
            dbObj.Validate();

            try
            {
                // Builds text identical to the one-argument overload, column for column and in the
                // same order.
                sqlStr = "INSERT OR REPLACE INTO " + "ModelResultsPI";
                sqlStr = sqlStr + " (ID,farmID,fieldID,cropYearID,cropYear,AdjSurfaceBrayP1,AdjPlowBrayP1,FallAdjSurfaceBrayP1,BulkSoilTotalP,SoilParticulate,SoilSoluble,ManureFrozen,ManureNonFrozen,Soluble,Total,RunoffSummer,RunoffWinter,SolubleAnnual,SolubleSummer,SolubleWinter,SolublePCarryoverFall,SolublePCarryoverWinter,InvalidModel,ModelUpdateDate)";
                sqlStr = sqlStr + " VALUES (";
                sqlStr = sqlStr + " '" + dbObj.ID.ToString() + "'";
                sqlStr = sqlStr + ",'" + dbObj.farmID.ToString() + "'";
                sqlStr = sqlStr + ",'" + dbObj.fieldID.ToString() + "'";
                sqlStr = sqlStr + ",'" + dbObj.cropYearID.ToString() + "'";
                sqlStr = sqlStr + "," + dbObj.cropYear.ToString();
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjSurfaceBrayP1);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjPlowBrayP1);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallAdjSurfaceBrayP1);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.BulkSoilTotalP);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilParticulate);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilSoluble);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureFrozen);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureNonFrozen);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.Soluble);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.Total);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffSummer);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffWinter);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleAnnual);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleSummer);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleWinter);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverFall);
                sqlStr = sqlStr + "," + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverWinter);
                sqlStr = sqlStr + "," + Convert.ToInt32(dbObj.InvalidModel).ToString();
                sqlStr = sqlStr + ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                sqlStr += ");";
            }
            catch { throw; }

            return sqlStr;
        }

        /// <summary>
        ///     Build the UPDATE command for a Generic object
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // Throws InvalidCastException when obj is not a BasicDAL.ModelResultsPI.
            return getSqlUpdateWhere((BasicDAL.ModelResultsPI)obj, WhereSql);
        }

        /// <summary>
        ///     Build the UPDATE command for a ModelResultsPI object
        /// </summary>
        public static string getSqlUpdateWhere(BasicDAL.ModelResultsPI dbObj, string WhereSql)
        {
            string sqlStr = "";

            // validate the object. If not valid then throw the error
            dbObj.Validate();

            // Trim throws a NullReferenceException for a null WhereSql, so callers pass an empty
            // string to target the record's own ID.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // With no condition given, the update targets only the row whose ID matches the
                // object.
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                // The check lowercases the text and looks for "where" anywhere in it, so text
                // already containing the keyword in any case is used as is, and any other text
                // gets it prepended; for example, "cropYear=2020" becomes " WHERE cropYear=2020;".
                if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE " + WhereSql;
            }
            // The leading space separates the clause from the last SET assignment it is appended
            // to.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is not in the SET list: it only selects rows, so a record's key never changes
                // through this statement.
                sqlStr = "UPDATE " + "ModelResultsPI" + " SET ";
                sqlStr = sqlStr + " farmID='" + dbObj.farmID.ToString() + "'";
                sqlStr = sqlStr + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sqlStr = sqlStr + ",cropYearID='" + dbObj.cropYearID.ToString() + "'";
                sqlStr = sqlStr + ",cropYear=" + dbObj.cropYear.ToString();
                sqlStr = sqlStr + ",AdjSurfaceBrayP1=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjSurfaceBrayP1);
                sqlStr = sqlStr + ",AdjPlowBrayP1=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjPlowBrayP1);
                sqlStr = sqlStr + ",FallAdjSurfaceBrayP1=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallAdjSurfaceBrayP1);
                sqlStr = sqlStr + ",BulkSoilTotalP=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.BulkSoilTotalP);
                sqlStr = sqlStr + ",SoilParticulate=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilParticulate);
                sqlStr = sqlStr + ",SoilSoluble=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilSoluble);
                sqlStr = sqlStr + ",ManureFrozen=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureFrozen);
                sqlStr = sqlStr + ",ManureNonFrozen=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureNonFrozen);
                sqlStr = sqlStr + ",Soluble=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.Soluble);
                sqlStr = sqlStr + ",Total=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.Total);
                sqlStr = sqlStr + ",RunoffSummer=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffSummer);
                sqlStr = sqlStr + ",RunoffWinter=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffWinter);
                sqlStr = sqlStr + ",SolubleAnnual=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleAnnual);
                sqlStr = sqlStr + ",SolubleSummer=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleSummer);
                sqlStr = sqlStr + ",SolubleWinter=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleWinter);
                sqlStr = sqlStr + ",SolublePCarryoverFall=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverFall);
                sqlStr = sqlStr + ",SolublePCarryoverWinter=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverWinter);
                sqlStr = sqlStr + ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString();
                sqlStr = sqlStr + ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                // The condition is caller-supplied text, so one statement may rewrite many rows
                // with the same values.
                sqlStr += WhereSql;
            }
            catch { throw; }

            return sqlStr;
        }

        /// <summary>
        ///     Build the UPDATE command for a Generic object By ID
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            // Throws InvalidCastException when obj is not a BasicDAL.ModelResultsPI.
            return getSqlUpdateByID((BasicDAL.ModelResultsPI)obj);
        }

        /// <summary>
        ///     Build the UPDATE By ID command for a ModelResultsPI object
        /// </summary>
        public static string getSqlUpdateByID(BasicDAL.ModelResultsPI dbObj)
        {
            string sqlStr = "";

            // validate the object. If not valid then throw the error
            dbObj.Validate();

            try
            {
                // Sets the same columns as getSqlUpdateWhere but always restricts to the object's
                // own ID.
                sqlStr = "UPDATE " + "ModelResultsPI" + " SET ";
                sqlStr = sqlStr + " farmID='" + dbObj.farmID.ToString() + "'";
                sqlStr = sqlStr + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sqlStr = sqlStr + ",cropYearID='" + dbObj.cropYearID.ToString() + "'";
                sqlStr = sqlStr + ",cropYear=" + dbObj.cropYear.ToString();
                sqlStr = sqlStr + ",AdjSurfaceBrayP1=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjSurfaceBrayP1);
                sqlStr = sqlStr + ",AdjPlowBrayP1=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjPlowBrayP1);
                sqlStr = sqlStr + ",FallAdjSurfaceBrayP1=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallAdjSurfaceBrayP1);
                sqlStr = sqlStr + ",BulkSoilTotalP=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.BulkSoilTotalP);
                sqlStr = sqlStr + ",SoilParticulate=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilParticulate);
                sqlStr = sqlStr + ",SoilSoluble=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilSoluble);
                sqlStr = sqlStr + ",ManureFrozen=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureFrozen);
                sqlStr = sqlStr + ",ManureNonFrozen=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureNonFrozen);
                sqlStr = sqlStr + ",Soluble=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.Soluble);
                sqlStr = sqlStr + ",Total=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.Total);
                sqlStr = sqlStr + ",RunoffSummer=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffSummer);
                sqlStr = sqlStr + ",RunoffWinter=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffWinter);
                sqlStr = sqlStr + ",SolubleAnnual=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleAnnual);
                sqlStr = sqlStr + ",SolubleSummer=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleSummer);
                sqlStr = sqlStr + ",SolubleWinter=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleWinter);
                sqlStr = sqlStr + ",SolublePCarryoverFall=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverFall);
                sqlStr = sqlStr + ",SolublePCarryoverWinter=" + SSQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverWinter);
                sqlStr = sqlStr + ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString();
                sqlStr = sqlStr + ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                // If no row has this ID, SQLite updates nothing and reports no error; only the
                // insert builders create rows.
                sqlStr = sqlStr + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sqlStr;
        }

        /// <summary>
        ///     Build the delete command to delete all ModelResultsPI records
        /// </summary>
        public static string getSqlDeleteAll()
        {
            // Without a WHERE this removes every row in the table.
            return "DELETE FROM ModelResultsPI";
        }

        /// <summary>
        ///     Build the delete command to delete the ModelResultsPI table object
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            // Throws InvalidCastException when obj is not a BasicDAL.ModelResultsPI.
            return getSqlDeleteByID((BasicDAL.ModelResultsPI)obj);
        }

        /// <summary>
        ///     Build the delete command to delete the ModelResultsPI table object
        /// </summary>
        public static string getSqlDeleteByID(BasicDAL.ModelResultsPI dbObj)
        {
            string sqlStr = "";
            try
            {
                // Only ID is read, and unlike the insert and update builders no Validate call is
                // made, so an object that would fail validation can still produce a delete
                // command.
                sqlStr = "DELETE FROM " + "ModelResultsPI" + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return sqlStr;
        }
        #endregion
    }
}
