/*
 * Builds the SQLite statement text for the FertilizerApps table, whose rows tie a farm, a field
 * and a fertilizer source to a crop year with season, timing, rate, acreage and flag values. The
 * constructor bundles the static builders as delegates in a getSql item exposed through SqlItem.
 * The object-typed overloads those delegates reach cast or dispatch to the typed ones. Values are
 * inlined as literals: Guids and text are quoted, text has its single quotes doubled, integers use
 * ToString, booleans become 1 or 0, and reals use ToSQLiteRealString. A column added to the table
 * must be added to both insert builders and both update builders in matching order.
 */
using System;
using Dapper;
using System.Text;
using DejaVu.Collections.Generic;
using SnapPlus.DejaDAL;
using SnapPlus.DejaDAL.SQL;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Holds only the delegate bundle; the SQL builders themselves are static.
    /// </summary>
    public class FertilizerApps
    {
        public FertilizerApps()
        {
            getSql item=new getSql();

            // CommandText is copied once as a string; the other members stay delegates that run on
            // each call.
            item.CommandText = CommandText;
            item.Create = new Func<string>(getSqlCreate);
            item.OrderBy = new Func<string>(getSqlOrderBy);
            item.DeleteAll = new Func<string>(getSqlDeleteAll);
            // DeleteAllByID deletes one row by ID through getSqlDeleteByID; getSqlDeleteAll is the
            // whole-table delete.
            item.DeleteAllByID = new Func<object, string>(getSqlDeleteByID);
            item.Insert = new Func<object, string>(getSqlInsert);
            item.UpdateWhere = new Func<object, string, string>(getSqlUpdateWhere);
            item.UpdateByID = new Func<object, string>(getSqlUpdateByID);

            SqlItem = item;
        }

        private getSql _sqlItem;
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        public static string CommandText
        {
            get { return "SELECT * FROM FertilizerApps"; }
        }
        public static string getSqlCreate()
        {
            // Deleting a Fields or FertilizerSources row cascades to the applications that
            // reference it, while a farm deletion does not; SQLite applies these only with
            // foreign-key enforcement on. IF NOT EXISTS leaves an existing table as it is. The
            // builders below list every column, so defaults such as AcresCode '-1' or
            // PercentOfField '100' apply only to rows inserted by other SQL. RateUnits and Notes
            // allow NULL here, but the builders call Replace on both, so the objects must hold
            // non-null strings.
            return "" +
                  "CREATE TABLE IF NOT EXISTS FertilizerApps (" +
                  "    ID				Guid," +
                  "farmID			Guid Not Null," +
                  "fieldID			Guid Not Null," +
                  "sourceID		Guid Not Null," +
                  "sourceName		Text Not Null," +
                  "CropYear		Integer Not Null Default '0'," +
                  "SeasonCode		Integer	 	Not Null Default '0'," +
                  "Season			Text		Not Null Default 'Fall'," +
                  "TimingCode		Integer	 	Not Null Default '0'," +
                  "IsSolid		 	Boolean		Not Null Default '1'," +
                  "Incorp			Integer	 	Default '0'," +
                  "AcresCode		Integer		Not Null Default '-1'," +
                  "Rate			Real		Default '0'," +
                  "RateUnits 		Text," +
                  "TotalApplied	Real	 	Default '0'," +
                  "AppliedRate		Real		Default '0'," +
                  "AppliedAcres	Real		Default '0'," +
                  "PercentOfField	Real		Default '100'," +
                  "appTime			Text		Not Null Default ''," +
                  "Notes			Text," +
                  "IsActual	 	Boolean		Not Null Default '0'," +
                  "IsActive	 	Boolean		Not Null Default '1'," +
                  "CONSTRAINT pk_ID			PRIMARY KEY (ID)," +
                  "CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	REFERENCES Farms(ID)," +
                  "CONSTRAINT fk_fieldID		FOREIGN KEY (fieldID)	REFERENCES Fields(ID)	ON DELETE CASCADE," +
                  "CONSTRAINT fk_sourceID		FOREIGN KEY (sourceID)	REFERENCES FertilizerSources(ID)	ON DELETE CASCADE)" +
                  ";";
        }

        public static string getSqlOrderBy()
        {
            // Rows come back grouped by source name, then by SeasonCode within each; no leading
            // space is included.
            return "" +
                  "ORDER BY sourceName,SeasonCode";
        }

        public static string getSqlInsert(object obj)
        {
            string sqlInsert = "";
            Type type = obj.GetType();
            // This is an exact-type match, so anything else, including a subclass, yields an empty
            // string. A null obj throws from GetType.
            if (type.Equals(typeof(SnapPlus.DejaDAL.FertilizerApps)))
            {
                sqlInsert = getSqlInsert((SnapPlus.DejaDAL.FertilizerApps)obj);
            }
            else if (type.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.FertilizerApps>)))
            {
                sqlInsert = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.FertilizerApps>)obj);
            }
            return sqlInsert;
        }

        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.FertilizerApps> dbObjs)
        {
            int Size = 200;
            // Sets capacity only; the output is identical either way.
            if (dbObjs.Count > 200) Size = 2048;
            StringBuilder sqlInsert = new StringBuilder("", Size);
            foreach (SnapPlus.DejaDAL.FertilizerApps dbObj in dbObjs)
            {
                // Clean rows contribute an empty string, so the result holds one
                // semicolon-terminated INSERT per dirty row and is empty when none are dirty.
                sqlInsert.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sqlInsert.ToString();
        }

        public static string getSqlInsert(SnapPlus.DejaDAL.FertilizerApps dbObj)
        {
            string sqlInsert = "";
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE swaps out any existing row with the same ID, so this serves
                // for first saves and re-saves alike.
                sqlInsert = "INSERT OR REPLACE INTO FertilizerApps";
                sqlInsert += " (ID,farmID,fieldID,sourceID,sourceName,CropYear,SeasonCode,Season,TimingCode,IsSolid,Incorp,AcresCode,Rate,RateUnits,TotalApplied,AppliedRate,AppliedAcres,PercentOfField,appTime,Notes,IsActual,IsActive)";
                sqlInsert += " VALUES (";
                sqlInsert += " '" + dbObj.ID.ToString() + "'";
                sqlInsert += ",'" + dbObj.farmID.ToString() + "'";
                sqlInsert += ",'" + dbObj.fieldID.ToString() + "'";
                sqlInsert += ",'" + dbObj.sourceID.ToString() + "'";
                // Single quotes are doubled to keep the text inside its literal: a sourceName of
                // it's is written as 'it''s'.
                sqlInsert += ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                sqlInsert += "," + dbObj.CropYear.ToString();
                sqlInsert += "," + dbObj.SeasonCode.ToString();
                sqlInsert += ",'" + dbObj.Season.Replace("'", "''") + "'";
                sqlInsert += "," + dbObj.TimingCode.ToString();
                // Convert.ToInt32 turns the bool into 1 or 0, matching the Boolean columns' '1'
                // and '0' defaults.
                sqlInsert += "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                sqlInsert += "," + dbObj.Incorp.ToString();
                sqlInsert += "," + dbObj.AcresCode.ToString();
                sqlInsert += "," + dbObj.Rate.ToSQLiteRealString();
                sqlInsert += ",'" + dbObj.RateUnits.Replace("'", "''") + "'";
                sqlInsert += "," + dbObj.TotalApplied.ToSQLiteRealString();
                sqlInsert += "," + dbObj.AppliedRate.ToSQLiteRealString();
                sqlInsert += "," + dbObj.AppliedAcres.ToSQLiteRealString();
                sqlInsert += "," + dbObj.PercentOfField.ToSQLiteRealString();
                sqlInsert += ",'" + dbObj.appTime.Replace("'", "''") + "'";
                sqlInsert += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sqlInsert += "," + Convert.ToInt32(dbObj.IsActual).ToString();
                sqlInsert += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                sqlInsert += ");";
            }
            catch
            {
                throw;
            }

            return sqlInsert;
        }

        /// <summary>
        /// Emits the same INSERT as the one-argument overload, but only when the row is dirty;
        /// otherwise it returns an empty string. Validate runs in both cases.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.FertilizerApps dbObj, bool IsDirty)
        {
            string sqlInsert = "";
            dbObj.Validate();
            try
            {
                if (dbObj.IsDirty)
                {
                    sqlInsert = "INSERT OR REPLACE INTO FertilizerApps";
                    sqlInsert += " (ID,farmID,fieldID,sourceID,sourceName,CropYear,SeasonCode,Season,TimingCode,IsSolid,Incorp,AcresCode,Rate,RateUnits,TotalApplied,AppliedRate,AppliedAcres,PercentOfField,appTime,Notes,IsActual,IsActive)";
                    sqlInsert += " VALUES (";
                    sqlInsert += " '" + dbObj.ID.ToString() + "'";
                    sqlInsert += ",'" + dbObj.farmID.ToString() + "'";
                    sqlInsert += ",'" + dbObj.fieldID.ToString() + "'";
                    sqlInsert += ",'" + dbObj.sourceID.ToString() + "'";
                    sqlInsert += ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                    sqlInsert += "," + dbObj.CropYear.ToString();
                    sqlInsert += "," + dbObj.SeasonCode.ToString();
                    sqlInsert += ",'" + dbObj.Season.Replace("'", "''") + "'";
                    sqlInsert += "," + dbObj.TimingCode.ToString();
                    sqlInsert += "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                    sqlInsert += "," + dbObj.Incorp.ToString();
                    sqlInsert += "," + dbObj.AcresCode.ToString();
                    sqlInsert += "," + dbObj.Rate.ToSQLiteRealString();
                    sqlInsert += ",'" + dbObj.RateUnits.Replace("'", "''") + "'";
                    sqlInsert += "," + dbObj.TotalApplied.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.AppliedRate.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.AppliedAcres.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.PercentOfField.ToSQLiteRealString();
                    sqlInsert += ",'" + dbObj.appTime.Replace("'", "''") + "'";
                    sqlInsert += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                    sqlInsert += "," + Convert.ToInt32(dbObj.IsActual).ToString();
                    sqlInsert += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                    sqlInsert += ");";
                }
            }
            catch
            {
                throw;
            }

            return sqlInsert;
        }

        /// <summary>
        /// Reached through the UpdateWhere delegate; a non-FertilizerApps object throws
        /// InvalidCastException at the cast.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.FertilizerApps)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.FertilizerApps dbObj, string WhereSql)
        {
            string sqlUpdate = "";
            dbObj.Validate();
            // Empty after Trim: the statement targets this row by ID. No "where" anywhere in the
            // lowercased text: WHERE is prefixed, so "fieldID='x' AND IsActive=1" becomes " WHERE
            // fieldID='x' AND IsActive=1;". Otherwise the text is used as given. The condition is
            // pasted in unescaped, so the caller must do its own quoting.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";
            try
            {
                // Writes every column but ID, so all rows matching the condition receive this
                // object's values, including its farmID, fieldID and sourceID.
                sqlUpdate = "UPDATE FertilizerApps SET ";
                sqlUpdate += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlUpdate += ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sqlUpdate += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sqlUpdate += ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                sqlUpdate += ",CropYear=" + dbObj.CropYear.ToString();
                sqlUpdate += ",SeasonCode=" + dbObj.SeasonCode.ToString();
                sqlUpdate += ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                sqlUpdate += ",TimingCode=" + dbObj.TimingCode.ToString();
                sqlUpdate += ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                sqlUpdate += ",Incorp=" + dbObj.Incorp.ToString();
                sqlUpdate += ",AcresCode=" + dbObj.AcresCode.ToString();
                // Real values here are written with ToSQLiteRealString, the same as in the insert
                // builders.
                sqlUpdate += ",Rate=" + dbObj.Rate.ToSQLiteRealString();
                sqlUpdate += ",RateUnits='" + dbObj.RateUnits.Replace("'", "''") + "'";
                sqlUpdate += ",TotalApplied=" + dbObj.TotalApplied.ToSQLiteRealString();
                sqlUpdate += ",AppliedRate=" + dbObj.AppliedRate.ToSQLiteRealString();
                sqlUpdate += ",AppliedAcres=" + dbObj.AppliedAcres.ToSQLiteRealString();
                sqlUpdate += ",PercentOfField=" + dbObj.PercentOfField.ToSQLiteRealString();
                sqlUpdate += ",appTime='" + dbObj.appTime.Replace("'", "''") + "'";
                sqlUpdate += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sqlUpdate += ",IsActual=" + Convert.ToInt32(dbObj.IsActual).ToString();
                sqlUpdate += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                sqlUpdate += WhereSql;
            }
            catch
            {
                throw;
            }

            return sqlUpdate;
        }

        public static string getSqlUpdateByID(object obj)
        {
            // Reached through the UpdateByID delegate; casts and forwards.
            return getSqlUpdateByID((SnapPlus.DejaDAL.FertilizerApps)obj);
        }

        public static string getSqlUpdateByID(SnapPlus.DejaDAL.FertilizerApps dbObj)
        {
            string sqlUpdate = "";
            dbObj.Validate();
            try
            {
                // Uses the same SET list as getSqlUpdateWhere, so the two must change together.
                sqlUpdate = "UPDATE FertilizerApps SET ";
                sqlUpdate += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlUpdate += ",fieldID='" + dbObj.fieldID.ToString() + "'";
                sqlUpdate += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sqlUpdate += ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                sqlUpdate += ",CropYear=" + dbObj.CropYear.ToString();
                sqlUpdate += ",SeasonCode=" + dbObj.SeasonCode.ToString();
                sqlUpdate += ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                sqlUpdate += ",TimingCode=" + dbObj.TimingCode.ToString();
                sqlUpdate += ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                sqlUpdate += ",Incorp=" + dbObj.Incorp.ToString();
                sqlUpdate += ",AcresCode=" + dbObj.AcresCode.ToString();
                sqlUpdate += ",Rate=" + dbObj.Rate.ToSQLiteRealString();
                sqlUpdate += ",RateUnits='" + dbObj.RateUnits.Replace("'", "''") + "'";
                sqlUpdate += ",TotalApplied=" + dbObj.TotalApplied.ToSQLiteRealString();
                sqlUpdate += ",AppliedRate=" + dbObj.AppliedRate.ToSQLiteRealString();
                sqlUpdate += ",AppliedAcres=" + dbObj.AppliedAcres.ToSQLiteRealString();
                sqlUpdate += ",PercentOfField=" + dbObj.PercentOfField.ToSQLiteRealString();
                sqlUpdate += ",appTime='" + dbObj.appTime.Replace("'", "''") + "'";
                sqlUpdate += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sqlUpdate += ",IsActual=" + Convert.ToInt32(dbObj.IsActual).ToString();
                sqlUpdate += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                // Targets only the row with this ID and leaves ID unchanged; if no such row
                // exists, the statement updates nothing.
                sqlUpdate += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return sqlUpdate;
        }

        public static string getSqlDeleteAll()
        {
            // Clears the whole table, with no WHERE and no trailing semicolon.
            return "DELETE FROM FertilizerApps";
        }

        public static string getSqlDeleteByID(object obj)
        {
            // Reached through the DeleteAllByID delegate; casts and forwards.
            return getSqlDeleteByID((SnapPlus.DejaDAL.FertilizerApps)obj);
        }

        public static string getSqlDeleteByID(SnapPlus.DejaDAL.FertilizerApps dbObj)
        {
            string sqlDelete = "";
            try
            {
                // Reads only ID and makes no Validate call, so an object that would fail
                // validation can still be deleted.
                sqlDelete = "DELETE FROM FertilizerApps WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return sqlDelete;
        }
    }
}
