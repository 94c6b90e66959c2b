/*
 * Builds the SQLite statement text for the ModelResultsLR table from ModelResultsLR data objects,
 * but runs none of it. Static methods return the create, select, order, insert, update and delete
 * strings, and the constructor gathers them into one getSql instance, so callers reach every
 * statement for this table through SqlItem. Insert and update builders call Validate on the object
 * first, then splice each column value into the text: Guids and text inside single quotes,
 * embedded quotes doubled, and the InvalidModel flag as 0 or 1. The object-typed overloads cast
 * their argument and pass it to the typed versions.
 */
using System;
using System.Text;
using DejaVu.Collections.Generic;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
    public class ModelResultsLR
    {
        // Constructor - Use this to store all of the delegates in one
        //  super easy place so that the can't get messed up!
        public ModelResultsLR()
        {
            // Binds CommandText and each static builder to the matching getSql member.
            // DeleteAllByID is bound to getSqlDeleteByID, so deletes issued through that member
            // remove a single row by ID.
            SqlItem = new getSql { CommandText=CommandText, Create = getSqlCreate, OrderBy = getSqlOrderBy, DeleteAll = getSqlDeleteAll, DeleteAllByID = getSqlDeleteByID, Insert = getSqlInsert, UpdateWhere = getSqlUpdateWhere, UpdateByID = getSqlUpdateByID };
        }

        private getSql _sqlItem;
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        
        /// <summary>
        /// The base select for the table. It has no ORDER BY, so callers append getSqlOrderBy
        /// themselves when they need rows in crop-year order.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM ModelResultsLR"; }
        }

        /// <summary>
        /// CREATE TABLE IF NOT EXISTS makes repeated calls harmless once the table exists. Deleting
        /// a Fields or CropYears row cascades to its results rows; the farmID key names no delete
        /// action.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql = "";
            sql += "CREATE TABLE IF NOT EXISTS ModelResultsLR (";
            sql += "    ID\t\t\t\tGuid,";
            sql += "farmID\t\t\tGuid Not Null,";
            sql += "fieldID\t\t\tGuid Not Null,";
            sql += "cropYearID\t\tGuid Not Null,";
            sql += "cropYear\t\tInteger\t \tNot Null Default '0',";
            sql += "RecNI65\t\t\tReal\t\tDefault '0',";
            sql += "AppNI65\t\t\tReal\t\tDefault '0',";
            sql += "BalNI65\t\t\tReal\t\tDefault '0',";
            sql += "Status          Text        Default 'NA',";
            sql += "Notes           Text        Default '',";
            sql += "InvalidModel\t\t\tBoolean\t\tDefault '1',";
            sql += "ModelUpdateDate\t\t\tText\t\tNot Null Default '1980-01-01',";
            sql += "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID),";
            sql += "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),";
            sql += "CONSTRAINT fk_fieldID\t\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\tON DELETE CASCADE,";
            sql += "CONSTRAINT fk_cropYearID\tFOREIGN KEY (cropYearID) REFERENCES CropYears(ID) ON DELETE CASCADE)";
            sql += ";";

            return sql;
        }

        /// <summary>
        /// Returns the clause with no leading space, so the caller must insert one after the
        /// statement it appends this to.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string sql = "";
            sql += "ORDER BY cropYear";

            return sql;
        }

        /// <summary>
        /// Dispatches on the exact runtime type, so a subclass of either type matches neither
        /// branch. Any other type yields an empty string instead of an exception.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string res = "";
            Type type = obj.GetType();

            if (type.Equals(typeof(SnapPlus.DejaDAL.ModelResultsLR)))
            {
                res = getSqlInsert((SnapPlus.DejaDAL.ModelResultsLR)obj);
            }
            else if (type.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.ModelResultsLR>)))
            {
                res = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.ModelResultsLR>)obj);
            }
            return res;
        }

        /// <summary>
        /// Concatenates one INSERT OR REPLACE per dirty item with no separator, relying on each
        /// statement's own trailing semicolon. Clean items contribute an empty string, so an empty
        /// or all-clean list returns "". The buffer starts at 200 characters, or 2048 for more than
        /// 200 items, and still grows as needed.
        /// </summary>
        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.ModelResultsLR> dbObjs)
        {
            int bsize = 200;
            if (dbObjs.Count > 200)
                bsize = 2048;

            StringBuilder sb = new StringBuilder("", bsize);
            foreach (SnapPlus.DejaDAL.ModelResultsLR dbObj in dbObjs)
            {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Emits the row whether or not it is dirty. INSERT OR REPLACE turns a repeat of an
        /// existing ID into a replacement of that row rather than a key conflict.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.ModelResultsLR dbObj)
        {
            string sql = "";
            // Runs before any text is built, so anything Validate raises or corrects happens
            // before the values are read.
            dbObj.Validate();

            try
            {
                sql = "INSERT OR REPLACE INTO ModelResultsLR";
                // The column list and the VALUES order below must stay in step, since SQLite pairs
                // them by position.
                sql += " (ID,farmID,fieldID,cropYearID,cropYear,RecNI65,AppNI65,BalNI65,Status,Notes,InvalidModel,ModelUpdateDate)";
                sql += " VALUES (";
                sql += " '" + dbObj.ID.ToString() + "'";
                sql += ",'" + dbObj.farmID.ToString() + "'";
                sql += ",'" + dbObj.fieldID.ToString() + "'";
                sql += ",'" + dbObj.cropYearID.ToString() + "'";
                sql += "," + dbObj.cropYear.ToString();
                sql += "," + dbObj.RecNI65.ToSQLiteRealString();
                sql += "," + dbObj.AppNI65.ToSQLiteRealString();
                sql += "," + dbObj.BalNI65.ToSQLiteRealString();
                // Doubling single quotes keeps the literal closed: a Status of O'Neil becomes
                // 'O''Neil'.
                sql += ",'" + dbObj.Status.Replace("'", "''") + "'";
                sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                // Convert.ToInt32 on a bool gives 1 for true and 0 for false, matching the Boolean
                // column's integer storage.
                sql += "," + Convert.ToInt32(dbObj.InvalidModel).ToString();
                sql += ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                sql += ");";
            }
            catch
            {
                throw;
            }
            return sql;
        }
        /// <summary>
        /// Builds the same statement as the single-object overload, but only when dbObj.IsDirty is
        /// true; otherwise it returns "". The batch overload relies on this to skip unchanged rows.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.ModelResultsLR dbObj, bool IsDirty)
        {
            string sql = "";
            dbObj.Validate();

            try
            {
                if (dbObj.IsDirty)
                {
                    sql = "INSERT OR REPLACE INTO ModelResultsLR";
                    sql += " (ID,farmID,fieldID,cropYearID,cropYear,RecNI65,AppNI65,BalNI65,Status,Notes,InvalidModel,ModelUpdateDate)";
                    sql += " VALUES (";
                    sql += " '" + dbObj.ID.ToString() + "'";
                    sql += ",'" + dbObj.farmID.ToString() + "'";
                    sql += ",'" + dbObj.fieldID.ToString() + "'";
                    sql += ",'" + dbObj.cropYearID.ToString() + "'";
                    sql += "," + dbObj.cropYear.ToString();
                    sql += "," + dbObj.RecNI65.ToSQLiteRealString();
                    sql += "," + dbObj.AppNI65.ToSQLiteRealString();
                    sql += "," + dbObj.BalNI65.ToSQLiteRealString();
                    sql += ",'" + dbObj.Status.Replace("'", "''") + "'";
                    sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                    sql += "," + Convert.ToInt32(dbObj.InvalidModel).ToString();
                    sql += ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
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
        /// Casts without a type check, so an object of any other type throws InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.ModelResultsLR)obj, WhereSql);
        }
        /// <summary>
        /// Updates every column except ID. The where text is normalized first, so a caller may pass
        /// a full clause, a bare condition, or nothing.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.ModelResultsLR dbObj, string WhereSql)
        {
            string sql = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();

            // An empty condition targets this object's own row by ID.
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                // A bare condition such as ID='x' gets the keyword prefixed. The check ignores
                // case, so text that already holds "where" in any casing is left unchanged.
                WhereSql = "WHERE " + WhereSql;
            }
            // Adds the space separating SET from WHERE and a closing semicolon, so ID='x' ends up
            // as " WHERE ID='x';".
            WhereSql = " " + WhereSql + ";";

            try
            {
                sql = "UPDATE ModelResultsLR SET ";
                sql += " farmID='" + dbObj.farmID.ToString() + "'";
                sql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sql += ",cropYearID='" + dbObj.cropYearID.ToString() + "'";
                sql += ",cropYear=" + dbObj.cropYear.ToString();
                sql += ",RecNI65=" + dbObj.RecNI65.ToSQLiteRealString();
                sql += ",AppNI65=" + dbObj.AppNI65.ToSQLiteRealString();
                sql += ",BalNI65=" + dbObj.BalNI65.ToSQLiteRealString();
                sql += ",Status='" + dbObj.Status.Replace("'", "''") + "'";
                sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sql += ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString();
                sql += ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                sql += WhereSql;
            }
            catch
            {
                throw;
            }
            return sql;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.ModelResultsLR)obj);
        }
        /// <summary>
        /// Same SET list as getSqlUpdateWhere, but always keyed on dbObj.ID. If no row has that ID,
        /// the statement changes nothing and raises no error.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.ModelResultsLR dbObj)
        {
            string sql = "";
            dbObj.Validate();

            try
            {
                sql = "UPDATE ModelResultsLR SET ";
                sql += " farmID='" + dbObj.farmID.ToString() + "'";
                sql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sql += ",cropYearID='" + dbObj.cropYearID.ToString() + "'";
                sql += ",cropYear=" + dbObj.cropYear.ToString();
                sql += ",RecNI65=" + dbObj.RecNI65.ToSQLiteRealString();
                sql += ",AppNI65=" + dbObj.AppNI65.ToSQLiteRealString();
                sql += ",BalNI65=" + dbObj.BalNI65.ToSQLiteRealString();
                sql += ",Status='" + dbObj.Status.Replace("'", "''") + "'";
                sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sql += ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString();
                sql += ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Has no WHERE clause, so it clears every row in the table.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM ModelResultsLR";
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.ModelResultsLR)obj);
        }
        /// <summary>
        /// Reads only ID and skips Validate, so an object whose other fields would fail validation
        /// can still be deleted.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.ModelResultsLR dbObj)
        {
            string sql = "";

            try
            {
                sql = "DELETE FROM ModelResultsLR WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sql;
        }

    }
}
