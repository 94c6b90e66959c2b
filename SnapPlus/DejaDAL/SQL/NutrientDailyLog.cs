/*
 * Builds the SQLite statement text for the NutrientDailyLog table from
 * SnapPlus.DejaDAL.NutrientDailyLog records: table creation, the select and ordering clauses,
 * insert-or-replace, two update forms and deletes. The static builders do the real work, and the
 * constructor packs them as delegates into a getSql instance exposed through SqlItem, so callers
 * can drive this table through the same delegate slots as other tables. Every builder that writes
 * a record calls its Validate first, then concatenates each column value as a literal: text is
 * wrapped in single quotes with inner quotes doubled, Guids are quoted via ToString, integers are
 * bare and booleans become 0 or 1.
 */
using System;
using System.Data.SQLite;
using DejaVu.Collections.Generic;
using SnapPlus.Abstract;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Holds no record state; an instance exists only to carry the delegate bundle in SqlItem.
    /// </summary>
    public class NutrientDailyLog
    {
        /// <summary>
        /// Delegate bundle built once in the constructor; the SqlItem setter lets a caller replace
        /// it.
        /// </summary>
        getSql _sqlItem;
        public NutrientDailyLog()
        {
            // Method groups bind to overloads by delegate signature. Insert gets the object
            // overload that dispatches on runtime type. UpdateWhere, UpdateByID and DeleteAllByID
            // get the object overloads that cast to NutrientDailyLog, so any other argument type
            // throws InvalidCastException.
            getSql s = new getSql {
                CommandText = NutrientDailyLog.CommandText,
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

        /// <summary>
        /// Unfiltered select of every column with no ORDER BY; getSqlOrderBy supplies the ordering
        /// separately.
        /// </summary>
        public static string CommandText
        {
            get {
                return "SELECT * FROM NutrientDailyLog";
            }
        }
        /// <summary>
        /// Builds the DDL by concatenation, and the tabs only pad the text. IF NOT EXISTS leaves an
        /// existing table as it is, so column changes here never reach a table that already exists.
        /// Deleting a referenced Fields or NutrientSources row cascades to its log rows, but a
        /// Farms row has no cascade. SQLite applies these foreign keys only when the connection
        /// enables foreign-key enforcement.
        /// </summary>
        public static string getSqlCreate()
        {
            string s;
            s = "";
            s = s + "CREATE TABLE IF NOT EXISTS NutrientDailyLog (";
            s = s + "    ID\t\t\t\tGuid,";
            s = s + "farmID\t\t\tGuid Not Null,";
            s = s + "fieldID\t\t\tGuid Not Null,";
            s = s + "fieldName\t\tText \t\tNot Null,";
            s = s + "fieldAcres\t\tDouble \t\tNot Null Default '0',";
            s = s + "sourceID\t\tGuid \t\tNot Null,";
            s = s + "sourceName\t\tText \t\tNot Null,";
            s = s + "sourceClass\t\tText,";
            s = s + "sourceType\t\tText,";
            s = s + "plannedAppID\tGuid,";
            s = s + "CropYear\t\tInteger Not Null Default '0',";
            s = s + "AcresCode\t\tInteger\t\tNot Null Default '-1',";
            s = s + "AcresApplied\tDouble \t\tNot Null Default '0',";
            s = s + "PercentOfField\tReal\t\tDefault '100',";
            s = s + "SpreaderVolume\tDouble \t\tNot Null Default '0',";
            s = s + "NumberOfLoads\tDouble \t\tNot Null Default '0',";
            s = s + "Rate\t\t\tDouble \t\tNot Null Default '0',";
            s = s + "SeasonCode\t\tInteger\t \tNot Null Default '0',";
            s = s + "Season\t\t\tText\t\tNot Null Default 'Fall',";
            s = s + "AppDate\t\t\tText \t\tNot Null Default '1980-01-01',";
            s = s + "DriverName\t\tText,";
            s = s + "SoilConditions\tText \t\tNot Null Default 'saturated',";
            s = s + "ConditionsCode\tInteger\t \tNot Null Default '0',";
            s = s + "Weather\t\t\tText,";
            s = s + "Application\t\tText \t\tNot Null Default 'Surface',";
            s = s + "IncorpCode\t\tInteger\t \tNot Null Default '0',";
            s = s + "Nitrification\tBoolean Default '0',";
            s = s + "Notes\t\t\tText,";
            s = s + "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID),";
            s = s + "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),";
            s = s + "CONSTRAINT fk_fieldID\t\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\tON DELETE CASCADE,";
            s = s + "CONSTRAINT fk_sourceID\t\tFOREIGN KEY (sourceID)\tREFERENCES NutrientSources(ID)\tON DELETE CASCADE)";
            s = s + ";";
            return s;
        }
        /// <summary>
        /// Returns only the clause, with no leading space or semicolon. AppDate is Text, so it
        /// sorts by string order, which matches date order only for fixed-width, year-first values.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string s;
            s = "";
            s = s + "ORDER BY fieldName,AppDate,sourceName,IncorpCode";
            return s;
        }
        /// <summary>
        /// Dispatches on the exact runtime type. A single record goes to the unconditional insert,
        /// and an UndoRedoList of records goes to the batch builder that skips clean ones. A
        /// subclass or any other type matches neither branch and yields an empty string, and a null
        /// argument throws from GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string s = "";
            Type objectType = obj.GetType();
            if(objectType.Equals(typeof(SnapPlus.DejaDAL.NutrientDailyLog)))
            {
            s = getSqlInsert((SnapPlus.DejaDAL.NutrientDailyLog)obj);
            }
            else if(objectType.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientDailyLog>)))
            {
            s = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientDailyLog>)obj);
            }
            return s;
        }
        /// <summary>
        /// Concatenates one semicolon-terminated statement per dirty record into a multi-statement
        /// script. Example: for three records where only the second is dirty, the result is one
        /// INSERT OR REPLACE statement. An empty list yields an empty string.
        /// </summary>
        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientDailyLog> dbObjs)
        {
            // Only the initial capacity; the builder grows as needed, so this affects allocation,
            // not output.
            int n = 200;
            if (dbObjs.Count > 200)
            {
                n = 2048;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder("",n);
            foreach (SnapPlus.DejaDAL.NutrientDailyLog dbObj in dbObjs)
            {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Writes INSERT OR REPLACE whatever the record's IsDirty flag. Because ID is the primary
        /// key, a row with the same ID is replaced, so this serves as both insert and full
        /// overwrite.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.NutrientDailyLog dbObj)
        {
            string s = "";
            // Validate runs before any text is built, so if it throws, no statement is returned.
            dbObj.Validate();
            try
            {
                s = "INSERT OR REPLACE INTO NutrientDailyLog";
                // The column order here must match the VALUES sequence below one for one. Adding a
                // column means editing the CREATE text, both insert builders and both update
                // builders together.
                s = s + " (ID,farmID,fieldID,fieldName,fieldAcres,sourceID,sourceName,sourceClass,sourceType,plannedAppID,CropYear,AcresCode,AcresApplied,PercentOfField,SpreaderVolume,NumberOfLoads,Rate,SeasonCode,Season,AppDate,DriverName,SoilConditions,ConditionsCode,Weather,Application,IncorpCode,Nitrification,Notes)";
                s = s + " VALUES (";
                // Guid.ToString gives the hyphenated 32-hex-digit form, which is stored as quoted
                // text.
                s = s + " '" + dbObj.ID.ToString() + "'";
                s = s + ",'" + dbObj.farmID.ToString() + "'";
                s = s + ",'" + dbObj.fieldID.ToString() + "'";
                // Doubling single quotes keeps a value like it's as one literal, 'it''s'. Replace
                // is called on every string field, so a null string throws NullReferenceException.
                s = s + ",'" + dbObj.fieldName.Replace("'","''") + "'";
                s = s + "," + dbObj.fieldAcres.ToSQLiteRealString();
                s = s + ",'" + dbObj.sourceID.ToString() + "'";
                s = s + ",'" + dbObj.sourceName.Replace("'","''") + "'";
                s = s + ",'" + dbObj.sourceClass.Replace("'","''") + "'";
                s = s + ",'" + dbObj.sourceType.Replace("'","''") + "'";
                s = s + ",'" + dbObj.plannedAppID.ToString() + "'";
                s = s + "," + dbObj.CropYear.ToString() ;
                s = s + "," + dbObj.AcresCode.ToString() ;
                s = s + "," + dbObj.AcresApplied.ToSQLiteRealString();
                s = s + "," + dbObj.PercentOfField.ToSQLiteRealString();
                s = s + "," + dbObj.SpreaderVolume.ToSQLiteRealString();
                s = s + "," + dbObj.NumberOfLoads.ToSQLiteRealString();
                s = s + "," + dbObj.Rate.ToSQLiteRealString();
                s = s + "," + dbObj.SeasonCode.ToString() ;
                s = s + ",'" + dbObj.Season.Replace("'","''") + "'";
                s = s + ",'" + dbObj.AppDate.Replace("'","''") + "'";
                s = s + ",'" + dbObj.DriverName.Replace("'","''") + "'";
                s = s + ",'" + dbObj.SoilConditions.Replace("'","''") + "'";
                s = s + "," + dbObj.ConditionsCode.ToString() ;
                s = s + ",'" + dbObj.Weather.Replace("'","''") + "'";
                s = s + ",'" + dbObj.Application.Replace("'","''") + "'";
                s = s + "," + dbObj.IncorpCode.ToString() ;
                // Convert.ToInt32 turns true into 1 and false into 0 for the Boolean column.
                s = s + "," + Convert.ToInt32(dbObj.Nitrification).ToString() ;
                s = s + ",'" + dbObj.Notes.Replace("'","''") + "'";
                s = s + ");";
            }
            catch
            {
                throw;
            }
            return s;
        }
        /// <summary>
        /// Produces the same statement as the single-record overload, but returns an empty string
        /// unless dbObj.IsDirty is set; the decision reads the record's own flag. Validate still
        /// runs for clean records, so a record that fails validation throws even when it would
        /// produce no SQL.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.NutrientDailyLog dbObj, bool IsDirty)
        {
            string s;
            s = "";
            dbObj.Validate();
            try
            {
                if(dbObj.IsDirty)
                {
                    s = "INSERT OR REPLACE INTO NutrientDailyLog";
                    s = s + " (ID,farmID,fieldID,fieldName,fieldAcres,sourceID,sourceName,sourceClass,sourceType,plannedAppID,CropYear,AcresCode,AcresApplied,PercentOfField,SpreaderVolume,NumberOfLoads,Rate,SeasonCode,Season,AppDate,DriverName,SoilConditions,ConditionsCode,Weather,Application,IncorpCode,Nitrification,Notes)";
                    s = s + " VALUES (";
                    s = s + " '" + dbObj.ID.ToString() + "'";
                    s = s + ",'" + dbObj.farmID.ToString() + "'";
                    s = s + ",'" + dbObj.fieldID.ToString() + "'";
                    s = s + ",'" + dbObj.fieldName.Replace("'","''") + "'";
                    s = s + "," + dbObj.fieldAcres.ToSQLiteRealString();
                    s = s + ",'" + dbObj.sourceID.ToString() + "'";
                    s = s + ",'" + dbObj.sourceName.Replace("'","''") + "'";
                    s = s + ",'" + dbObj.sourceClass.Replace("'","''") + "'";
                    s = s + ",'" + dbObj.sourceType.Replace("'","''") + "'";
                    s = s + ",'" + dbObj.plannedAppID.ToString() + "'";
                    s = s + "," + dbObj.CropYear.ToString() ;
                    s = s + "," + dbObj.AcresCode.ToString() ;
                    s = s + "," + dbObj.AcresApplied.ToSQLiteRealString();
                    s = s + "," + dbObj.PercentOfField.ToSQLiteRealString();
                    s = s + "," + dbObj.SpreaderVolume.ToSQLiteRealString();
                    s = s + "," + dbObj.NumberOfLoads.ToSQLiteRealString();
                    s = s + "," + dbObj.Rate.ToSQLiteRealString();
                    s = s + "," + dbObj.SeasonCode.ToString() ;
                    s = s + ",'" + dbObj.Season.Replace("'","''") + "'";
                    s = s + ",'" + dbObj.AppDate.Replace("'","''") + "'";
                    s = s + ",'" + dbObj.DriverName.Replace("'","''") + "'";
                    s = s + ",'" + dbObj.SoilConditions.Replace("'","''") + "'";
                    s = s + "," + dbObj.ConditionsCode.ToString() ;
                    s = s + ",'" + dbObj.Weather.Replace("'","''") + "'";
                    s = s + ",'" + dbObj.Application.Replace("'","''") + "'";
                    s = s + "," + dbObj.IncorpCode.ToString() ;
                    s = s + "," + Convert.ToInt32(dbObj.Nitrification).ToString() ;
                    s = s + ",'" + dbObj.Notes.Replace("'","''") + "'";
                    s = s + ");";
                }
            }
            catch
            {
                throw;
            }
            return s;
        }
        /// <summary>
        /// Cast wrapper for the delegate slot; an argument that is not a NutrientDailyLog throws
        /// InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.NutrientDailyLog)obj, WhereSql);
        }
        /// <summary>
        /// Sets every column except ID and then appends a caller-supplied filter, so one record's
        /// values can be written onto many rows.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.NutrientDailyLog dbObj, string WhereSql)
        {
            string s;
            s = "";
            dbObj.Validate();
            // Normalizes the filter in three cases. Empty text targets this record's ID. Text
            // containing "where" in any case is used as given. Anything else gets a WHERE prefix.
            // Example: '  CropYear=0 ' becomes 'CropYear=0', then 'WHERE CropYear=0', and then '
            // WHERE CropYear=0;' after the next step. WhereSql must not be null, because Trim is
            // called on it.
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
                s = "UPDATE NutrientDailyLog SET ";
                s = s + " farmID='" + dbObj.farmID.ToString() + "'";
                s = s + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                s = s + ",fieldName='" + dbObj.fieldName.Replace("'","''") + "'";
                s = s + ",fieldAcres=" + dbObj.fieldAcres.ToSQLiteRealString();
                s = s + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                s = s + ",sourceName='" + dbObj.sourceName.Replace("'","''") + "'";
                s = s + ",sourceClass='" + dbObj.sourceClass.Replace("'","''") + "'";
                s = s + ",sourceType='" + dbObj.sourceType.Replace("'","''") + "'";
                s = s + ",plannedAppID='" + dbObj.plannedAppID.ToString() + "'";
                s = s + ",CropYear=" + dbObj.CropYear.ToString() ;
                s = s + ",AcresCode=" + dbObj.AcresCode.ToString() ;
                s = s + ",AcresApplied=" + dbObj.AcresApplied.ToSQLiteRealString() ;
                s = s + ",PercentOfField=" + dbObj.PercentOfField.ToSQLiteRealString() ;
                s = s + ",SpreaderVolume=" + dbObj.SpreaderVolume.ToSQLiteRealString() ;
                s = s + ",NumberOfLoads=" + dbObj.NumberOfLoads.ToSQLiteRealString() ;
                s = s + ",Rate=" + dbObj.Rate.ToSQLiteRealString() ;
                s = s + ",SeasonCode=" + dbObj.SeasonCode.ToString() ;
                s = s + ",Season='" + dbObj.Season.Replace("'","''") + "'";
                s = s + ",AppDate='" + dbObj.AppDate.Replace("'","''") + "'";
                s = s + ",DriverName='" + dbObj.DriverName.Replace("'","''") + "'";
                s = s + ",SoilConditions='" + dbObj.SoilConditions.Replace("'","''") + "'";
                s = s + ",ConditionsCode=" + dbObj.ConditionsCode.ToString() ;
                s = s + ",Weather='" + dbObj.Weather.Replace("'","''") + "'";
                s = s + ",Application='" + dbObj.Application.Replace("'","''") + "'";
                s = s + ",IncorpCode=" + dbObj.IncorpCode.ToString() ;
                s = s + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString() ;
                s = s + ",Notes='" + dbObj.Notes.Replace("'","''") + "'";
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
            return getSqlUpdateByID((SnapPlus.DejaDAL.NutrientDailyLog)obj);
        }
        /// <summary>
        /// Uses the same SET list as getSqlUpdateWhere but always filters on this record's ID. If
        /// no row has that ID, the statement changes nothing, whereas the insert builders would add
        /// the row.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.NutrientDailyLog dbObj)
        {
            string s;
            s = "";
            dbObj.Validate();
            try
            {
                s = "UPDATE NutrientDailyLog SET ";
                s = s + " farmID='" + dbObj.farmID.ToString() + "'";
                s = s + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                s = s + ",fieldName='" + dbObj.fieldName.Replace("'","''") + "'";
                s = s + ",fieldAcres=" + dbObj.fieldAcres.ToSQLiteRealString();
                s = s + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                s = s + ",sourceName='" + dbObj.sourceName.Replace("'","''") + "'";
                s = s + ",sourceClass='" + dbObj.sourceClass.Replace("'","''") + "'";
                s = s + ",sourceType='" + dbObj.sourceType.Replace("'","''") + "'";
                s = s + ",plannedAppID='" + dbObj.plannedAppID.ToString() + "'";
                s = s + ",CropYear=" + dbObj.CropYear.ToString() ;
                s = s + ",AcresCode=" + dbObj.AcresCode.ToString() ;
                s = s + ",AcresApplied=" + dbObj.AcresApplied.ToSQLiteRealString() ;
                s = s + ",PercentOfField=" + dbObj.PercentOfField.ToSQLiteRealString() ;
                s = s + ",SpreaderVolume=" + dbObj.SpreaderVolume.ToSQLiteRealString() ;
                s = s + ",NumberOfLoads=" + dbObj.NumberOfLoads.ToSQLiteRealString() ;
                s = s + ",Rate=" + dbObj.Rate.ToSQLiteRealString() ;
                s = s + ",SeasonCode=" + dbObj.SeasonCode.ToString() ;
                s = s + ",Season='" + dbObj.Season.Replace("'","''") + "'";
                s = s + ",AppDate='" + dbObj.AppDate.Replace("'","''") + "'";
                s = s + ",DriverName='" + dbObj.DriverName.Replace("'","''") + "'";
                s = s + ",SoilConditions='" + dbObj.SoilConditions.Replace("'","''") + "'";
                s = s + ",ConditionsCode=" + dbObj.ConditionsCode.ToString() ;
                s = s + ",Weather='" + dbObj.Weather.Replace("'","''") + "'";
                s = s + ",Application='" + dbObj.Application.Replace("'","''") + "'";
                s = s + ",IncorpCode=" + dbObj.IncorpCode.ToString() ;
                s = s + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString() ;
                s = s + ",Notes='" + dbObj.Notes.Replace("'","''") + "'";
                s = s + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return s;
        }
        /// <summary>
        /// Has no WHERE clause, so running it empties the table. With foreign-key enforcement on,
        /// NutrientDailyLogXref rows that reference these rows are removed too by their cascade.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string s;
            s = "";
            s = s + "DELETE FROM NutrientDailyLog";
            return s;
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.NutrientDailyLog)obj);
        }
        /// <summary>
        /// Skips Validate and reads only ID, so a record that would fail validation can still be
        /// deleted, and a null dbObj throws NullReferenceException.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.NutrientDailyLog dbObj)
        {
            string s;
            s = "";
            try
            {
                s = "DELETE FROM NutrientDailyLog WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return s;
        }
    }
}
