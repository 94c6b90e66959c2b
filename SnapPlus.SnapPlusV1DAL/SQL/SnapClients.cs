/*
 * Builds SQLite statement text for the SnapClients table, with columns clientID, clientName and
 * clientContactID, from SnapPlus.SnapPlusV1DAL.SnapClients objects. The constructor binds the
 * static builders into a getSql value exposed as SqlItem, so one value carries create, select,
 * insert, update and delete text for this table. All three columns are TEXT, and each is written
 * as a quoted literal with every single quote doubled. The object-typed entry points cast or
 * dispatch to typed overloads. Nothing here opens a connection or runs a statement.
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
        
    public class SnapClients
    {
        /// <summary>
        /// Set by the constructor. It can be replaced through the SqlItem setter.
        /// </summary>
        private getSql _sqlItem;
        
        public SnapClients()
        {
            // Starts from the default getSql and assigns each member. For overloaded builders, the
            // delegate type of the member decides which overload the method group binds to.
            getSql sqlItem = default(getSql);
            sqlItem.CommandText = SnapClients.CommandText;
            sqlItem.Create = SnapClients.getSqlCreate;
            sqlItem.OrderBy = SnapClients.getSqlOrderBy;
        
            sqlItem.DeleteAll = SnapClients.getSqlDeleteAll;
            // DeleteAllByID is bound to the per-row delete builder, not to getSqlDeleteAll.
            sqlItem.DeleteAllByID = SnapClients.getSqlDeleteByID;
            sqlItem.Insert = SnapClients.getSqlInsert;
            sqlItem.UpdateWhere = SnapClients.getSqlUpdateWhere;
            sqlItem.UpdateByID = SnapClients.getSqlUpdateByID;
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
                return "SELECT * FROM SnapClients";
            }
        }

        /// <summary>
        /// IF NOT EXISTS makes repeated runs do nothing once the table exists. An existing table
        /// keeps its own columns.
        /// </summary>
        public static string getSqlCreate()
        {
            string tmp = "";
            tmp += "CREATE TABLE IF NOT EXISTS SnapClients (";
            tmp += "clientID TEXT,";
            tmp += "clientName TEXT,";
            tmp += "clientContactID TEXT)";
            tmp += ";";
            return tmp;
        }

        public static string getSqlOrderBy()
        {
            return "";
        }

        /// <summary>
        /// Only the exact types SnapClients and List&lt;SnapClients&gt; match. Anything else
        /// returns an empty string, and a null obj throws at GetType.
        /// </summary>
        public static string getSqlInsert(Object obj)
        {
            string tmp = "";
            Type ItemsType = obj.GetType();
            if (ItemsType.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapClients)))
            {
                tmp = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapClients)obj);
            }
            else if (ItemsType.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapClients>)))
            {
                tmp = getSqlInsert((System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapClients>)obj);
            }
            return tmp;
        }        
        
        /// <summary>
        /// Appends one semicolon-terminated INSERT per client, so the result is a multi-statement
        /// batch, or empty text for an empty list. The 200- or 2048-character capacity only
        /// presizes the builder.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapClients> dbObjs)
        {
            int iCapacity = 200;
            if (dbObjs.Count>200) { iCapacity = 2048; }
            System.Text.StringBuilder sb = new System.Text.StringBuilder("", iCapacity);
            foreach(SnapPlus.SnapPlusV1DAL.SnapClients dbObj in dbObjs)
            {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Column and value order must stay aligned: clientID, clientName, clientContactID. A null
        /// in any of the three throws at Replace. Example: a name A'B is written as 'A''B'.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapClients dbObj)
        {
            string tmp = "";
            dbObj.Validate();
            try
            {
                tmp = "INSERT OR REPLACE INTO SnapClients";
                tmp += " (clientID,clientName,clientContactID)";
                
                tmp += " VALUES (";
                tmp += " '" + dbObj.clientID.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.clientName.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.clientContactID.Replace("'", "''") + "'";
                 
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
        /// Produces text identical to the one-argument overload. This is the overload the list
        /// builder calls per item.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapClients dbObj, bool IsDirty)
        {
            string tmp = "";
            dbObj.Validate();
            try
            {
                tmp = "INSERT OR REPLACE INTO SnapClients";
                tmp += " (clientID,clientName,clientContactID)";
                
                tmp += " VALUES (";
                tmp += " '" + dbObj.clientID.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.clientName.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.clientContactID.Replace("'", "''") + "'";
                 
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
        /// A direct cast, so an obj of another type throws InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            string tmp = "";
            tmp = getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapClients)obj, WhereSql);
            return tmp;
        }

        /// <summary>
        /// Every column, clientID included, is overwritten from dbObj on each row the condition
        /// matches.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapClients dbObj, string WhereSql)
        {
            string tmp = "";
            dbObj.Validate();

            // A null condition throws on Trim. An empty or all-blank one returns empty text, so no
            // UPDATE without a WHERE is produced.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                return tmp;
            }
            // The keyword test is case-insensitive and matches where anywhere in the text.
            // Example: clientID='7' becomes " WHERE clientID='7';", and the trailing semicolon
            // ends the statement.
            if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";

            try
            {
                tmp = "UPDATE SnapClients SET ";
                tmp += " clientID='" + dbObj.clientID.Replace("'", "''") + "'";

                tmp += ",clientName='" + dbObj.clientName.Replace("'", "''") + "'";

                tmp += ",clientContactID='" + dbObj.clientContactID.Replace("'", "''") + "'";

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
            tmp = getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapClients)obj);
            return tmp;
        }
        
        /// <summary>
        /// Returns an empty string for every input.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapClients dbObj)
        {
            string tmp = "";
            return tmp;
        }

        /// <summary>
        /// Deletes every row while leaving the table in place.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string tmp = "DELETE FROM SnapClients";
            return tmp;
        }

        public static string getSqlDeleteByID(object obj)
        {
            string tmp = "";
            tmp = getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapClients)obj);
            return tmp;
        }
        
        /// <summary>
        /// Returns an empty string for every input.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapClients dbObj)
        {
            string tmp = "";
            
            return tmp;
        }
               
    }    
}
