/*
 * Builds SQLite statement text for the SnapFarms table from SnapPlus.SnapPlusV1DAL.SnapFarms
 * objects, covering fourteen columns that link a farm to a clientID. The constructor binds the
 * static builders into a getSql value exposed through SqlItem, so one value carries create,
 * select, insert, update and delete text. Values are written as literals in three ways. Strings
 * are quoted with single quotes doubled, the integer column is written bare, and booleans become 0
 * or 1. The two DATETIME columns are written as quoted yyyy-MM-dd HH:mm:ss text. Object-typed
 * overloads cast or dispatch to the typed ones.
 */
namespace SnapPlus.SnapPlusV1DAL.SQL
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Data.SQLite;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Text;
    using System.Web;

    #endregion
        
    public class SnapFarms
    {
        /// <summary>
        /// Set by the constructor. It can be replaced through the SqlItem setter.
        /// </summary>
        private getSql _sqlItem;
        
        public SnapFarms()
        {
            // Starts from the default getSql and fills every member. Overloaded builders bind to
            // the overload whose signature fits each member's delegate type.
            getSql sqlItem = default(getSql);
            sqlItem.CommandText = SnapFarms.CommandText;
            sqlItem.Create = SnapFarms.getSqlCreate;
            sqlItem.OrderBy = SnapFarms.getSqlOrderBy;
        
            sqlItem.DeleteAll = SnapFarms.getSqlDeleteAll;
            // DeleteAllByID is bound to the per-row delete builder, not to getSqlDeleteAll.
            sqlItem.DeleteAllByID = SnapFarms.getSqlDeleteByID;
            sqlItem.Insert = SnapFarms.getSqlInsert;
            sqlItem.UpdateWhere = SnapFarms.getSqlUpdateWhere;
            sqlItem.UpdateByID = SnapFarms.getSqlUpdateByID;
            this.SqlItem = sqlItem;        
        }
        
        public getSql SqlItem
        {
            get { return this._sqlItem; }
            set { this._sqlItem = value; }
        }        

        public static string CommandText
        {
            get
            {
                // Returns all fourteen columns. The order-by builder supplies no ordering.
                return "SELECT * FROM SnapFarms";
            }
        }

        /// <summary>
        /// The column order declared here is the order the INSERT column list repeats. IF NOT
        /// EXISTS leaves an existing table, and its columns, as they are.
        /// </summary>
        public static string getSqlCreate()
        {
            string tmp = "";
            tmp += "CREATE TABLE IF NOT EXISTS SnapFarms (";
            tmp += "clientID TEXT,";
            tmp += "farmID TEXT,";
            tmp += "farmName TEXT,";
            tmp += "farmConsultantID TEXT,";
            tmp += "farmContactID TEXT,";
            tmp += "farmFsaID TEXT,";
            tmp += "farmGisID TEXT,";
            // SQLite gives the BOOLEAN and DATETIME declared types numeric affinity. The builders
            // below store the boolean columns as 0 or 1 integers and the dates as text.
            tmp += "farmExtendedCredits INTEGER,";
            tmp += "farmExtendedLegumeCredits BOOLEAN,";
            tmp += "farmLastEdited DATETIME,";
            tmp += "farmNarrativeDate DATETIME,";
            tmp += "farmIsCafo BOOLEAN,";
            tmp += "farmNotes TEXT,";
            tmp += "farmConcFlowNotes TEXT)";
            tmp += ";";
            return tmp;
        }

        public static string getSqlOrderBy()
        {
            return "";
        }

        public static string getSqlInsert(Object obj)
        {
            string tmp = "";
            Type ItemsType = obj.GetType();
            // Matches only the exact types SnapFarms and List<SnapFarms>. Any other type yields an
            // empty string, and a null obj throws at GetType.
            if (ItemsType.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapFarms)))
            {
                tmp = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapFarms)obj);
            }
            else if (ItemsType.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapFarms>)))
            {
                tmp = getSqlInsert((System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapFarms>)obj);
            }
            return tmp;
        }        
        
        /// <summary>
        /// One semicolon-terminated INSERT per farm is appended, giving a batch of statements, or
        /// empty text for an empty list. The capacity of 200, or 2048 past 200 items, is only the
        /// starting size; StringBuilder grows as needed.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapFarms> dbObjs)
        {
            int iCapacity = 200;
            if (dbObjs.Count>200) { iCapacity = 2048; }
            System.Text.StringBuilder sb = new System.Text.StringBuilder("", iCapacity);
            foreach(SnapPlus.SnapPlusV1DAL.SnapFarms dbObj in dbObjs)
            {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// The VALUES list must keep the same fourteen-item order as the column list above it, or
        /// values land in the wrong columns. Every string field must be non-null, since Replace is
        /// called on each one.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapFarms dbObj)
        {
            string tmp = "";
            dbObj.Validate();
            try
            {
                tmp = "INSERT OR REPLACE INTO SnapFarms";
                tmp += " (clientID,farmID,farmName,farmConsultantID,farmContactID,farmFsaID,farmGisID,farmExtendedCredits,farmExtendedLegumeCredits,farmLastEdited,farmNarrativeDate,farmIsCafo,farmNotes,farmConcFlowNotes)";
                
                tmp += " VALUES (";
                tmp += " '" + dbObj.clientID.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmName.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmConsultantID.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmContactID.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmFsaID.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmGisID.Replace("'", "''") + "'";
                 
                // Written without quotes as the integer's ToString text, so SQLite reads a number.
                tmp += "," + dbObj.farmExtendedCredits.ToString();
                 
                // Convert.ToInt32 turns the boolean into 1 for true and 0 for false. Example: a
                // legume-credit flag of true adds ",1" to the VALUES list.
                tmp += "," + Convert.ToInt32(dbObj.farmExtendedLegumeCredits).ToString();
                 
                // Quoted text in yyyy-MM-dd HH:mm:ss form, with no fractional seconds or time
                // zone.
                tmp += ",'" + dbObj.farmLastEdited.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                 
                tmp += ",'" + dbObj.farmNarrativeDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                 
                tmp += "," + Convert.ToInt32(dbObj.farmIsCafo).ToString();
                 
                tmp += ",'" + dbObj.farmNotes.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmConcFlowNotes.Replace("'", "''") + "'";
                 
                tmp += ")";
                tmp += ";";
            }
            catch
            {
                throw;
            }
            
            return tmp;
        }
        
        /// <summary>
        /// Builds the same text as the one-argument overload. This is the overload the list builder
        /// calls per item.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapFarms dbObj, bool IsDirty)
        {
            string tmp = "";
            dbObj.Validate();
            try
            {
                tmp = "INSERT OR REPLACE INTO SnapFarms";
                tmp += " (clientID,farmID,farmName,farmConsultantID,farmContactID,farmFsaID,farmGisID,farmExtendedCredits,farmExtendedLegumeCredits,farmLastEdited,farmNarrativeDate,farmIsCafo,farmNotes,farmConcFlowNotes)";
                
                tmp += " VALUES (";
                tmp += " '" + dbObj.clientID.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmName.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmConsultantID.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmContactID.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmFsaID.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmGisID.Replace("'", "''") + "'";
                 
                tmp += "," + dbObj.farmExtendedCredits.ToString();
                 
                tmp += "," + Convert.ToInt32(dbObj.farmExtendedLegumeCredits).ToString();
                 
                tmp += ",'" + dbObj.farmLastEdited.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                 
                tmp += ",'" + dbObj.farmNarrativeDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                 
                tmp += "," + Convert.ToInt32(dbObj.farmIsCafo).ToString();
                 
                tmp += ",'" + dbObj.farmNotes.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.farmConcFlowNotes.Replace("'", "''") + "'";
                 
                tmp += ")";
                tmp += ";";
            }
            catch
            {
                throw;
            }
            
            return tmp;
        }

        /// <summary>
        /// A direct cast, so an obj that is not a SnapFarms throws InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            string tmp = "";
            tmp = getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapFarms)obj, WhereSql);
            return tmp;
        }

        /// <summary>
        /// Rewrites all fourteen columns from dbObj on each matching row, including clientID and
        /// farmID. The condition decides which rows those keys are written to.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapFarms dbObj, string WhereSql)
        {
            string tmp = "";
            dbObj.Validate();

            // A null condition throws on Trim. A blank one returns empty text after Validate has
            // run, so an UPDATE covering the whole table is never built here.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                return tmp;
            }
            // The keyword test is a case-insensitive substring check. Example: farmID='12' becomes
            // " WHERE farmID='12';", while text already containing where anywhere is kept
            // unchanged.
            if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";

            try
            {
                tmp = "UPDATE SnapFarms SET ";
                tmp += " clientID='" + dbObj.clientID.Replace("'", "''") + "'";

                tmp += ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";

                tmp += ",farmName='" + dbObj.farmName.Replace("'", "''") + "'";

                tmp += ",farmConsultantID='" + dbObj.farmConsultantID.Replace("'", "''") + "'";

                tmp += ",farmContactID='" + dbObj.farmContactID.Replace("'", "''") + "'";

                tmp += ",farmFsaID='" + dbObj.farmFsaID.Replace("'", "''") + "'";

                tmp += ",farmGisID='" + dbObj.farmGisID.Replace("'", "''") + "'";

                // Numbers and 0/1 booleans are assigned unquoted, and the date columns are
                // assigned quoted yyyy-MM-dd HH:mm:ss text, matching the INSERT encoding.
                tmp += ",farmExtendedCredits=" + dbObj.farmExtendedCredits.ToString();

                tmp += ",farmExtendedLegumeCredits=" + Convert.ToInt32(dbObj.farmExtendedLegumeCredits).ToString();

                tmp += ",farmLastEdited='" + dbObj.farmLastEdited.ToString("yyyy-MM-dd HH:mm:ss") + "'";

                tmp += ",farmNarrativeDate='" + dbObj.farmNarrativeDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";

                tmp += ",farmIsCafo=" + Convert.ToInt32(dbObj.farmIsCafo).ToString();

                tmp += ",farmNotes='" + dbObj.farmNotes.Replace("'", "''") + "'";

                tmp += ",farmConcFlowNotes='" + dbObj.farmConcFlowNotes.Replace("'", "''") + "'";

                // The condition, already prefixed and terminated with a semicolon, closes the
                // statement after the last SET item.
                tmp += WhereSql;
            }
            catch
            {
                throw;
            }
            
            return tmp;
        }
        
        public static string getSqlUpdateByID(object obj)
        {
            string tmp = "";
            tmp = getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapFarms)obj);
            return tmp;
        }
        
        /// <summary>
        /// Returns an empty string for every input.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapFarms dbObj)
        {
            string tmp = "";
            return tmp;
        }

        /// <summary>
        /// Deletes every farm row and keeps the table.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string tmp = "DELETE FROM SnapFarms";
            return tmp;
        }

        public static string getSqlDeleteByID(object obj)
        {
            string tmp = "";
            tmp = getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapFarms)obj);
            return tmp;
        }
        
        /// <summary>
        /// Returns an empty string for every input.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapFarms dbObj)
        {
            string tmp = "";
            
            return tmp;
        }
    }    
}
