/*
 * Builds SQLite statement text for the ModelResultsR2 table from SnapPlus.DejaDAL.ModelResultsR2
 * objects. The constructor binds the static builders into a getSql holder, so callers can reach
 * them through SqlItem. Each builder concatenates the object's values straight into the statement.
 * GUIDs and text are quoted, and text has single quotes doubled. Reals go through
 * SQLiteRealString, and booleans become 0 or 1. Except for the delete-by-ID builders, each builder
 * that takes an object calls Validate on it first, so a failing validation stops before any SQL is
 * produced.
 */
using System;
using System.Data.SQLite;
using System.Linq;

using DejaVu.Collections.Generic;
using DejaVu.Collections;

using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Keeps one piece of instance state, the getSql holder; all SQL text comes from static
    /// members, which can also be called without an instance.
    /// </summary>
    public class ModelResultsR2
    {
        //Sql object
        private getSql _sqlItem;
        /// <summary>
        /// Each new instance gets its own getSql holder, filled with the SELECT text and references
        /// to the static builders below.
        /// </summary>
        public ModelResultsR2()
        {
            // CommandText is copied as a string, while the other members receive method groups.
            // For overloaded names such as getSqlInsert, the delegate type of each getSql member
            // decides which overload gets bound.
            this.SqlItem = new getSql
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

        // sql item
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        // readonly properties

        public static string CommandText
        {
            get
            {
                // Reads every column of the table, with no filter or ordering; getSqlOrderBy
                // supplies the ordering clause separately.
                return "SELECT * FROM ModelResultsR2";
            }
        }

        // read only methods
        public static string getSqlCreate()
        {
            string sql = "";

            // IF NOT EXISTS makes repeated runs harmless on an existing table, and a column list
            // changed here leaves an existing table unaltered. Deleting a Fields or CropYears row
            // cascades to its results. The farm key has no ON DELETE action. Unset reals, the
            // InvalidModel flag and ModelUpdateDate fall back to the defaults listed here.
            sql += "CREATE TABLE IF NOT EXISTS ModelResultsR2 (" +
                "    ID\t\t\t\tGuid" +
                ",farmID\t\t\tGuid Not Null" +
                ",fieldID\t\t\tGuid Not Null" +
                ",cropYearID\t\tGuid Not Null" +
                ",cropYear\t\tInteger\t \tNot Null Default '0'" +
                ",FrostFreeCN\t\t\t\tReal\t\tDefault '-9999'" +
                ",FallCN\t\t\t\t\tReal\t\tDefault '-9999'" +
                ",SpringCN\t\t\t\tReal\t\tDefault '-9999'" +
                ",SummerCN\t\t\t\tReal\t\tDefault '-9999'" +
                ",SoilLoss\t\t\t\tReal\t\tDefault '-9999'" +
                ",SedDeliveryTotal\t\tReal\t\tDefault '-9999'" +
                ",SedDeliveryClay\t\t\tReal\t\tDefault '-9999'" +
                ",SedDeliverySilt\t\t\tReal\t\tDefault '-9999'" +
                ",SedDeliverySand\t\t\tReal\t\tDefault '-9999'" +
                ",SedDeliverySmallAgg\t\tReal\t\tDefault '-9999'" +
                ",SedDeliveryLargeAgg\t\tReal\t\tDefault '-9999'" +
                ",FallSurfaceCover\t\tReal\t\tDefault '-9999'" +
                ",SpringSurfaceCover\t\tReal\t\tDefault '-9999'" +
                ",SummerSurfaceCover\t\tReal\t\tDefault '-9999'" +
                ",FallCanopyCover\t\t\tReal\t\tDefault '-9999'" +
                ",SpringCanopyCover\t\tReal\t\tDefault '-9999'" +
                ",SummerCanopyCover\t\tReal\t\tDefault '-9999'" +
                ",SpringSurfaceResidueCover\t\tReal\t\tDefault '-9999'" +
                ",InvalidModel\t\t\tBoolean\t\tDefault '1'" +
                ",ModelUpdateDate\t\t\tText\t\tNot Null Default '1980-01-01'" +
                ",SoilSymbol\t\t\t\tText\t\tDefault ''" +
                ",CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID)" +
                ",CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID)" +
                ",CONSTRAINT fk_fieldID\t\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\tON DELETE CASCADE" +
                ",CONSTRAINT fk_cropYearID\tFOREIGN KEY (cropYearID) REFERENCES CropYears(ID) ON DELETE CASCADE)";
            // The terminating semicolon is added as a separate step, so the returned text is a
            // single complete statement.
            sql += ";";
            return sql;
        }

        public static string getSqlOrderBy()
        {
            string sql = "";
            // The clause has no leading space, so a caller must put a space between it and the
            // preceding SELECT text.
            sql += "ORDER BY cropYear";
            return sql;
        }

        /// <summary>
        /// Dispatches on the runtime type with Type.Equals, which needs an exact match. A derived
        /// type, or any other object, falls through both branches and yields an empty string rather
        /// than an exception.
        /// </summary>
        public static string getSqlInsert(Object obj)
        {
            string sqlInserts = "";

            Type objtype = obj.GetType();

            // A single object takes the overload that always emits a statement, whether or not the
            // object is dirty.
            if (objtype.Equals(typeof(SnapPlus.DejaDAL.ModelResultsR2)))
            {
                sqlInserts = getSqlInsert((SnapPlus.DejaDAL.ModelResultsR2)obj);
            }
            else if (objtype.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.ModelResultsR2>)))
            {
                // A list takes the batch overload, which skips rows that are not dirty.
                sqlInserts = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.ModelResultsR2>)obj);
            }

            return sqlInserts;
        }
        /// <summary>
        /// Concatenates one INSERT OR REPLACE per dirty element into one batch string; an empty
        /// list, or a list with no dirty rows, yields an empty string.
        /// </summary>
        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.ModelResultsR2> dbObjs)
        {
            int capacity = 200;
            // The capacity is only an initial size hint, since StringBuilder grows as needed.
            // Lists of more than 200 elements start at 2048 characters, and smaller lists start at
            // 200.
            if (dbObjs.Count > 200) { capacity = 2048; }

            System.Text.StringBuilder sb = new System.Text.StringBuilder("", capacity);
            foreach (SnapPlus.DejaDAL.ModelResultsR2 dbObj in dbObjs)
            {
                // Statements are appended with no separator, which works because each one already
                // ends in a semicolon.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sb.ToString();

        }
        /// <summary>
        /// INSERT OR REPLACE means that inserting an ID already present replaces the whole existing
        /// row instead of failing on the primary key.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.ModelResultsR2 dbObj)
        {
            string sql = "";
            // Validation runs before the try block and before any text is built, so an exception
            // it throws reaches the caller directly.
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO ModelResultsR2";
                sql += " (ID,farmID,fieldID,cropYearID,cropYear,FrostFreeCN,FallCN,SpringCN,SummerCN,SoilLoss,SedDeliveryTotal,SedDeliveryClay,SedDeliverySilt,SedDeliverySand,SedDeliverySmallAgg,SedDeliveryLargeAgg,FallSurfaceCover,SpringSurfaceCover,SummerSurfaceCover,FallCanopyCover,SpringCanopyCover,SummerCanopyCover,SpringSurfaceResidueCover,InvalidModel,ModelUpdateDate,SoilSymbol)";
                sql += " VALUES (";

                // GUID columns are written as quoted strings, matching the quoted ID form that the
                // update and delete builders use in their WHERE clauses.
                sql += " '" + dbObj.ID.ToString() + "'" ;
                sql += ",'" + dbObj.farmID.ToString() + "'" ;
                sql += ",'" + dbObj.fieldID.ToString() + "'" ;
                sql += ",'" + dbObj.cropYearID.ToString() + "'" ;
                // cropYear is an unquoted integer literal, and ToString uses the current culture.
                sql += "," + dbObj.cropYear.ToString(); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.FrostFreeCN); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallCN); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCN); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCN); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilLoss); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryClay); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySilt); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySand); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySmallAgg); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryLargeAgg); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallSurfaceCover); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceCover); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerSurfaceCover); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallCanopyCover); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCanopyCover); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCanopyCover); 
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceResidueCover); 
                // Convert.ToInt32 on a bool gives 1 for true and 0 for false, which suits the
                // Boolean column with default 1.
                sql += "," + Convert.ToInt32(dbObj.InvalidModel).ToString(); 
                // Doubling single quotes keeps text inside the literal, so a value of A'B is
                // written as 'A''B'. A null ModelUpdateDate or SoilSymbol throws here, and the
                // catch below rethrows it unchanged.
                sql += ",'" + dbObj.ModelUpdateDate.Replace("'","''") + "'" ;
                sql += ",'" + dbObj.SoilSymbol.Replace("'","''") + "'" ;
                    sql += ");";
            }
            catch
            {
                throw;
            }
            return sql;
        }
        /// <summary>
        /// Produces the same statement as the single-object overload, but only when the object
        /// reports IsDirty, and otherwise returns an empty string. The batch builder relies on this
        /// to leave out unchanged rows.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.ModelResultsR2 dbObj, bool IsDirty)
        {
            string sql = "";
            // Validate still runs for clean objects, so a validation failure surfaces even when no
            // statement would be emitted.
            dbObj.Validate();
            try
            {
                if (dbObj.IsDirty)
                {
                    sql += "INSERT OR REPLACE INTO ModelResultsR2";
                    sql += " (ID,farmID,fieldID,cropYearID,cropYear,FrostFreeCN,FallCN,SpringCN,SummerCN,SoilLoss,SedDeliveryTotal,SedDeliveryClay,SedDeliverySilt,SedDeliverySand,SedDeliverySmallAgg,SedDeliveryLargeAgg,FallSurfaceCover,SpringSurfaceCover,SummerSurfaceCover,FallCanopyCover,SpringCanopyCover,SummerCanopyCover,SpringSurfaceResidueCover,InvalidModel,ModelUpdateDate,SoilSymbol)";
                    sql += " VALUES (";

                    sql += " '" + dbObj.ID.ToString() + "'" ;
                    sql += ",'" + dbObj.farmID.ToString() + "'" ;
                    sql += ",'" + dbObj.fieldID.ToString() + "'" ;
                    sql += ",'" + dbObj.cropYearID.ToString() + "'" ;
                    sql += "," + dbObj.cropYear.ToString(); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.FrostFreeCN); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallCN); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCN); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCN); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilLoss); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryClay); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySilt); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySand); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySmallAgg); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryLargeAgg); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallSurfaceCover); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceCover); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerSurfaceCover); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.FallCanopyCover); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCanopyCover); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCanopyCover); 
                    sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceResidueCover); 
                    sql += "," + Convert.ToInt32(dbObj.InvalidModel).ToString(); 
                    sql += ",'" + dbObj.ModelUpdateDate.Replace("'","''") + "'" ;
                    sql += ",'" + dbObj.SoilSymbol.Replace("'","''") + "'" ;
                    sql += ");";
                }
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Casts without a type check, so passing anything other than a ModelResultsR2 throws
        /// InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(Object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.ModelResultsR2)obj, WhereSql);
        }
        /// <summary>
        /// Rewrites every non-key column. The WHERE clause decides which rows change, so a broad
        /// condition overwrites many rows with this one object's values.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.ModelResultsR2 dbObj, string WhereSql)
        {
            string sql = "";
            dbObj.Validate();
            // Trimming first means a clause made only of whitespace counts as empty and falls back
            // to matching this object's ID.
            WhereSql = WhereSql.Trim();
            // The keyword test ignores case. For example, cropYear=2010 becomes WHERE
            // cropYear=2010, while text such as where ID='x' is kept as it is.
            if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; } else if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; }

            // The leading space separates the clause from the last SET value, and the trailing
            // semicolon ends the statement. For example, WHERE cropYear=2010 ends up as " WHERE
            // cropYear=2010;".
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is absent from the SET list, so an update never changes a row's primary key.
                sql = "UPDATE ModelResultsR2 SET " ;
                sql += " farmID='" + dbObj.farmID.ToString() + "'" ;
                sql += ",fieldID='" + dbObj.fieldID.ToString() + "'" ;
                sql += ",cropYearID='" + dbObj.cropYearID.ToString() + "'" ;
                sql += ",cropYear=" + dbObj.cropYear.ToString(); 
                // The real columns here are written with ToSQLiteRealString, as in the insert
                // builders.
                sql += ",FrostFreeCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.FrostFreeCN); 
                sql += ",FallCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallCN); 
                sql += ",SpringCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCN); 
                sql += ",SummerCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCN); 
                sql += ",SoilLoss=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilLoss); 
                sql += ",SedDeliveryTotal=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal); 
                sql += ",SedDeliveryClay=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryClay); 
                sql += ",SedDeliverySilt=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySilt); 
                sql += ",SedDeliverySand=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySand); 
                sql += ",SedDeliverySmallAgg=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySmallAgg); 
                sql += ",SedDeliveryLargeAgg=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryLargeAgg); 
                sql += ",FallSurfaceCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallSurfaceCover); 
                sql += ",SpringSurfaceCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceCover); 
                sql += ",SummerSurfaceCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerSurfaceCover); 
                sql += ",FallCanopyCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallCanopyCover); 
                sql += ",SpringCanopyCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCanopyCover); 
                sql += ",SummerCanopyCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCanopyCover); 
                sql += ",SpringSurfaceResidueCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceResidueCover); 
                sql += ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString(); 
                sql += ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'","''") + "'" ;
                sql += ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'","''") + "'" ;
                // Appended last so the clause follows every assignment.
                sql += WhereSql;
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Casts without a type check, as getSqlUpdateWhere(Object) does.
        /// </summary>
        public static string getSqlUpdateByID(Object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.ModelResultsR2)obj);
        }
        /// <summary>
        /// Produces the same SET list as getSqlUpdateWhere but always matches on the object's own
        /// ID. If no row has that ID, the statement runs and changes nothing, unlike the insert
        /// builders, which would add the row.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.ModelResultsR2 dbObj)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "UPDATE ModelResultsR2 SET " ;
                sql += " farmID='" + dbObj.farmID.ToString() + "'" ;
                sql += ",fieldID='" + dbObj.fieldID.ToString() + "'" ;
                sql += ",cropYearID='" + dbObj.cropYearID.ToString() + "'" ;
                sql += ",cropYear=" + dbObj.cropYear.ToString(); 
                sql += ",FrostFreeCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.FrostFreeCN); 
                sql += ",FallCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallCN); 
                sql += ",SpringCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCN); 
                sql += ",SummerCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCN); 
                sql += ",SoilLoss=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilLoss); 
                sql += ",SedDeliveryTotal=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal); 
                sql += ",SedDeliveryClay=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryClay); 
                sql += ",SedDeliverySilt=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySilt); 
                sql += ",SedDeliverySand=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySand); 
                sql += ",SedDeliverySmallAgg=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySmallAgg); 
                sql += ",SedDeliveryLargeAgg=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryLargeAgg); 
                sql += ",FallSurfaceCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallSurfaceCover); 
                sql += ",SpringSurfaceCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceCover); 
                sql += ",SummerSurfaceCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerSurfaceCover); 
                sql += ",FallCanopyCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallCanopyCover); 
                sql += ",SpringCanopyCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCanopyCover); 
                sql += ",SummerCanopyCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCanopyCover); 
                sql += ",SpringSurfaceResidueCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceResidueCover); 
                sql += ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString(); 
                sql += ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'","''") + "'" ;
                sql += ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'","''") + "'" ;
                // The ID is quoted the same way the insert builders store it, so the comparison
                // lines up with the stored text.
                sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sql;
        }
        /// <summary>
        /// Returns a statement with no WHERE clause, which removes every row of the table.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string sql = "";
            // No semicolon is appended here, unlike the other builders, so a caller joining
            // statements must add its own separator.
            sql = "DELETE FROM ModelResultsR2" ;
            return sql;
        }

        /// <summary>
        /// Casts without a type check; a wrong type throws InvalidCastException.
        /// </summary>
        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.ModelResultsR2)obj);
        }
        /// <summary>
        /// Needs only the ID and does not call Validate, so an object that would fail validation
        /// can still be deleted.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.ModelResultsR2 dbObj)
        {
            string sql = "";
            try
            {
                // Deleting a row here does not touch other tables. The cascades declared in the
                // CREATE statement run only when a parent Fields or CropYears row is deleted.
                sql = "DELETE FROM ModelResultsR2 WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sql;
        }
    }
}
