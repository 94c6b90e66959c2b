/*
 * Builds the SQLite statement text for the NutrientDailyLogXref table, whose rows tie a
 * NutrientDailyLog row (dailyLogID) to a nutrientAppID along with import details and
 * IsActual/IsActive flags. It follows the same pattern as the NutrientDailyLog builders: static
 * methods produce create, select, order, insert-or-replace, update and delete text, and the
 * constructor gathers them as delegates into a getSql exposed through SqlItem. Record-writing
 * builders call Validate first and embed values as literals, quoting text with inner quotes
 * doubled and writing booleans as 0 or 1.
 */
using System;
using System.Data.SQLite;
using DejaVu.Collections.Generic;
using SnapPlus.Abstract;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
    public class NutrientDailyLogXref
    {
        /// <summary>
        /// Delegate bundle built in the constructor; the SqlItem setter lets a caller swap it.
        /// </summary>
        getSql _sqlItem;
        public NutrientDailyLogXref()
        {
            // The object-typed slots bind to the object overloads, which cast to
            // NutrientDailyLogXref and throw InvalidCastException for other types. Insert instead
            // dispatches on type and returns an empty string for unknown types.
            getSql s = new getSql {
                CommandText = NutrientDailyLogXref.CommandText,
                Create = new Func<string>(getSqlCreate),
                OrderBy = new Func<string>(getSqlOrderBy),
                DeleteAll = new Func<string>(getSqlDeleteAll),
                DeleteAllByID = new Func<object, string>(getSqlDeleteByID),
                Insert = new Func<object, string>(getSqlInsert),
                UpdateWhere = new Func<object, string, string>(getSqlUpdateWhere),
                UpdateByID = new Func<object, string>(getSqlUpdateByID)
            };
            SqlItem = s;
        }

        public getSql SqlItem
        {
            get
            {
                return this._sqlItem;
            }
            set
            {
                this._sqlItem = value;
            }
        }

        public static string CommandText
        {
            get {
                return "SELECT * FROM NutrientDailyLogXref";
            }
        }
        /// <summary>
        /// dailyLogID cascades, so deleting a NutrientDailyLog row removes its cross-reference rows
        /// when foreign-key enforcement is on. nutrientAppID has no foreign key, so nothing ties it
        /// to another table here. IF NOT EXISTS leaves an existing table unchanged.
        /// </summary>
        public static string getSqlCreate()
        {
            string s;
            s = "";
            s = s + "CREATE TABLE IF NOT EXISTS NutrientDailyLogXref (";
            s = s + "    ID\t\t\t\tGuid,";
            s = s + "farmID\t\t\tGuid Not Null,";
            s = s + "dailyLogID\t\tGuid \t\tNot Null,";
            s = s + "nutrientAppID\tGuid \t\tNot Null,";
            s = s + "CropYear\t\tInteger Not Null Default '0',";
            s = s + "Season  \t\tText\t \tNot Null Default 'Fall',";
            s = s + "ImportDate\t\tText \t\tNot Null Default '1980-01-01',";
            s = s + "UserName\t\tText \t\tNot Null Default 'missing',";
            s = s + "TotalApplied\tDouble \t\tNot Null Default '0',";
            s = s + "Notes\t\t\tText,";
            // These defaults matter only for inserts that omit the columns; the builders in this
            // class always supply both flags.
            s = s + "IsActual\t \tBoolean\t\tNot Null Default '0',";
            s = s + "IsActive\t \tBoolean\t\tNot Null Default '1',";
            s = s + "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID),";
            s = s + "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\t REFERENCES Farms(ID),";
            s = s + "CONSTRAINT fk_dailyLogID\tFOREIGN KEY (dailyLogID) REFERENCES NutrientDailyLog(ID)\tON DELETE CASCADE)";
            s = s + ";";
            return s;
        }
        /// <summary>
        /// ImportDate is Text, so rows sort by string order, which follows date order only for
        /// fixed-width, year-first values.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string s;
            s = "";
            s = s + "ORDER BY ImportDate";
            return s;
        }
        /// <summary>
        /// Dispatches on the exact type. A single record is always written, and an UndoRedoList has
        /// only its dirty records written. Any other type returns an empty string, and null throws
        /// from GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string s = "";
            Type objectType = obj.GetType();
            if(objectType.Equals(typeof(SnapPlus.DejaDAL.NutrientDailyLogXref)))
            {
            s = getSqlInsert((SnapPlus.DejaDAL.NutrientDailyLogXref)obj);
            }
            else if(objectType.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientDailyLogXref>)))
            {
            s = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientDailyLogXref>)obj);
            }
            return s;
        }
        /// <summary>
        /// Joins one semicolon-terminated statement per dirty record into a single script; an empty
        /// or entirely clean list yields an empty string. The switch at 200 records only sizes the
        /// initial buffer.
        /// </summary>
        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientDailyLogXref> dbObjs)
        {
            int n = 200;
            if (dbObjs.Count > 200)
            {
                n = 2048;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder("",n);
            foreach (SnapPlus.DejaDAL.NutrientDailyLogXref dbObj in dbObjs)
            {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }
        /// <summary>
        /// INSERT OR REPLACE keyed on ID writes the record whether it is new or existing. The
        /// column list and the VALUES order must stay aligned with each other and with the CREATE
        /// text.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.NutrientDailyLogXref dbObj)
        {
            string s = "";
            dbObj.Validate();
            try
            {
                s = "INSERT OR REPLACE INTO NutrientDailyLogXref";
                s = s + " (ID,farmID,dailyLogID,nutrientAppID,CropYear,Season,ImportDate,UserName,TotalApplied,Notes,IsActual,IsActive)";
                s = s + " VALUES (";
                s = s + " '" + dbObj.ID.ToString() + "'";
                s = s + ",'" + dbObj.farmID.ToString() + "'";
                s = s + ",'" + dbObj.dailyLogID.ToString() + "'";
                s = s + ",'" + dbObj.nutrientAppID.ToString() + "'";
                s = s + "," + dbObj.CropYear.ToString() ;
                s = s + ",'" + dbObj.Season.Replace("'","''") + "'";
                s = s + ",'" + dbObj.ImportDate.Replace("'","''") + "'";
                // Replace is called on each string field, so a null one throws
                // NullReferenceException.
                s = s + ",'" + dbObj.UserName.Replace("'","''") + "'";
                s = s + "," + dbObj.TotalApplied.ToSQLiteRealString();
                s = s + ",'" + dbObj.Notes.Replace("'","''") + "'";
                s = s + "," + Convert.ToInt32(dbObj.IsActual).ToString() ;
                s = s + "," + Convert.ToInt32(dbObj.IsActive).ToString() ;
                s = s + ");";
            }
            catch
            {
                throw;
            }
            return s;
        }
        /// <summary>
        /// Returns an empty string unless the record's own IsDirty is set, which is what the batch
        /// builder relies on to skip clean rows. Validate still runs first, even for clean records.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.NutrientDailyLogXref dbObj, bool IsDirty)
        {
            string s;
            s = "";
            dbObj.Validate();
            try
            {
                if(dbObj.IsDirty)
                {
                    s = "INSERT OR REPLACE INTO NutrientDailyLogXref";
                    s = s + " (ID,farmID,dailyLogID,nutrientAppID,CropYear,Season,ImportDate,UserName,TotalApplied,Notes,IsActual,IsActive)";
                    s = s + " VALUES (";
                    s = s + " '" + dbObj.ID.ToString() + "'";
                    s = s + ",'" + dbObj.farmID.ToString() + "'";
                    s = s + ",'" + dbObj.dailyLogID.ToString() + "'";
                    s = s + ",'" + dbObj.nutrientAppID.ToString() + "'";
                    s = s + "," + dbObj.CropYear.ToString() ;
                    s = s + ",'" + dbObj.Season.Replace("'","''") + "'";
                    s = s + ",'" + dbObj.ImportDate.Replace("'","''") + "'";
                    s = s + ",'" + dbObj.UserName.Replace("'","''") + "'";
                    s = s + "," + dbObj.TotalApplied.ToSQLiteRealString();
                    s = s + ",'" + dbObj.Notes.Replace("'","''") + "'";
                    s = s + "," + Convert.ToInt32(dbObj.IsActual).ToString() ;
                    s = s + "," + Convert.ToInt32(dbObj.IsActive).ToString() ;
                    s = s + ");";
                }
            }
            catch
            {
                throw;
            }
            return s;
        }
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.NutrientDailyLogXref)obj, WhereSql);
        }
        /// <summary>
        /// Writes every column except ID onto the rows chosen by WhereSql, so a broad filter copies
        /// this record's links and flags onto many rows.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.NutrientDailyLogXref dbObj, string WhereSql)
        {
            string s;
            s = "";
            dbObj.Validate();
            // An empty filter means this record's ID, and text already containing "where" in any
            // case is kept as given. Any other text gets 'WHERE ' in front, and then a leading
            // space and a semicolon are added. Example: 'IsActive=1' becomes ' WHERE IsActive=1;'.
            // A null WhereSql throws from Trim.
            WhereSql = WhereSql.Trim();
            if(WhereSql.Length == 0)
            {
            WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if(!WhereSql.ToLower().Contains("where"))
            {
            WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";
            try
            {
                s = "UPDATE NutrientDailyLogXref SET ";
                s = s + " farmID='" + dbObj.farmID.ToString() + "'";
                s = s + ",dailyLogID='" + dbObj.dailyLogID.ToString() + "'";
                s = s + ",nutrientAppID='" + dbObj.nutrientAppID.ToString() + "'";
                s = s + ",CropYear=" + dbObj.CropYear.ToString() ;
                s = s + ",Season='" + dbObj.Season.Replace("'","''") + "'";
                s = s + ",ImportDate='" + dbObj.ImportDate.Replace("'","''") + "'";
                s = s + ",UserName='" + dbObj.UserName.Replace("'","''") + "'";
                s = s + ",TotalApplied=" + dbObj.TotalApplied.ToSQLiteRealString() ;
                s = s + ",Notes='" + dbObj.Notes.Replace("'","''") + "'";
                s = s + ",IsActual=" + Convert.ToInt32(dbObj.IsActual).ToString() ;
                s = s + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString() ;
                s = s + WhereSql;
            }
            catch
            {
                throw;
            }
            return s;
        }
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.NutrientDailyLogXref)obj);
        }
        /// <summary>
        /// Filters on this record's ID only; if no row has that ID, the statement affects nothing.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.NutrientDailyLogXref dbObj)
        {
            string s;
            s = "";
            dbObj.Validate();
            try
            {
                s = "UPDATE NutrientDailyLogXref SET ";
                s = s + " farmID='" + dbObj.farmID.ToString() + "'";
                s = s + ",dailyLogID='" + dbObj.dailyLogID.ToString() + "'";
                s = s + ",nutrientAppID='" + dbObj.nutrientAppID.ToString() + "'";
                s = s + ",CropYear=" + dbObj.CropYear.ToString() ;
                s = s + ",Season='" + dbObj.Season.Replace("'","''") + "'";
                s = s + ",ImportDate='" + dbObj.ImportDate.Replace("'","''") + "'";
                s = s + ",UserName='" + dbObj.UserName.Replace("'","''") + "'";
                s = s + ",TotalApplied=" + dbObj.TotalApplied.ToSQLiteRealString() ;
                s = s + ",Notes='" + dbObj.Notes.Replace("'","''") + "'";
                s = s + ",IsActual=" + Convert.ToInt32(dbObj.IsActual).ToString() ;
                s = s + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString() ;
                s = s + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return s;
        }
        /// <summary>
        /// Unfiltered delete of every cross-reference row; unlike the per-ID delete, it has no
        /// trailing semicolon.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string s;
            s = "";
            s = s + "DELETE FROM NutrientDailyLogXref";
            return s;
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.NutrientDailyLogXref)obj);
        }
        /// <summary>
        /// Reads only ID and skips Validate, so deletion does not depend on the record passing
        /// validation.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.NutrientDailyLogXref dbObj)
        {
            string s;
            s = "";
            try
            {
                s = "DELETE FROM NutrientDailyLogXref WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return s;
        }
    }
}
