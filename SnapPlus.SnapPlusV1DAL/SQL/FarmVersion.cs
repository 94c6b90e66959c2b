/*
 * Builds SQLite statement text for the FarmVersion table, which holds theVersion, thePath and
 * theDate, from SnapPlus.SnapPlusV1DAL.FarmVersion objects. The constructor gathers the static
 * builders into one getSql value held in SqlItem, so a single value carries every statement this
 * table needs. Values are written into the SQL as literals. Each single quote in a string is
 * doubled, and dates use the yyyy-MM-dd HH:mm:ss pattern. The object-typed overloads cast or
 * dispatch to the typed ones, and every builder only returns text and runs nothing.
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
        
    public class FarmVersion
    {
        /// <summary>
        /// Filled by the constructor. The public setter lets a caller replace the whole set of
        /// builders afterwards.
        /// </summary>
        private getSql _sqlItem;
        
        public FarmVersion()
        {
            // Starts from the default getSql and fills each member. The method-group assignments
            // can only convert to delegate types, so for the overloaded builders the compiler
            // picks the overload whose signature matches that member's delegate.
            getSql sqlItem = default(getSql);
            sqlItem.CommandText = FarmVersion.CommandText;
            sqlItem.Create = FarmVersion.getSqlCreate;
            sqlItem.OrderBy = FarmVersion.getSqlOrderBy;
        
            sqlItem.DeleteAll = FarmVersion.getSqlDeleteAll;
            // DeleteAllByID is bound to the per-row delete builder, not to getSqlDeleteAll.
            sqlItem.DeleteAllByID = FarmVersion.getSqlDeleteByID;
            sqlItem.Insert = FarmVersion.getSqlInsert;
            sqlItem.UpdateWhere = FarmVersion.getSqlUpdateWhere;
            sqlItem.UpdateByID = FarmVersion.getSqlUpdateByID;
            this.SqlItem = sqlItem;        
        }
        
        public getSql SqlItem
        {
            get { return this._sqlItem; }
            set { this._sqlItem = value; }
        }        

        /// <summary>
        /// Selects every column of every row. The order-by builder returns empty text, so no ORDER
        /// BY is supplied here.
        /// </summary>
        public static string CommandText
        {
            get
            {
                return "SELECT * FROM FarmVersion";
            }
        }

        /// <summary>
        /// IF NOT EXISTS makes the statement do nothing when the table already exists, so it can be
        /// run repeatedly. For the same reason it never adds columns to a table that is already
        /// there.
        /// </summary>
        public static string getSqlCreate()
        {
            string tmp = "";
            tmp += "CREATE TABLE IF NOT EXISTS FarmVersion (";
            tmp += "theVersion TEXT,";
            tmp += "thePath TEXT,";
            tmp += "theDate DATETIME)";
            tmp += ";";
            return tmp;
        }

        public static string getSqlOrderBy()
        {
            return "";
        }

        /// <summary>
        /// Dispatches on the exact runtime type, either a single FarmVersion or a
        /// List&lt;FarmVersion&gt;. Any other type, including a subclass or an array, yields an
        /// empty string, and a null obj throws at GetType.
        /// </summary>
        public static string getSqlInsert(Object obj)
        {
            string tmp = "";
            Type ItemsType = obj.GetType();
            if (ItemsType.Equals(typeof(SnapPlus.SnapPlusV1DAL.FarmVersion)))
            {
                tmp = getSqlInsert((SnapPlus.SnapPlusV1DAL.FarmVersion)obj);
            }
            else if (ItemsType.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.FarmVersion>)))
            {
                tmp = getSqlInsert((System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.FarmVersion>)obj);
            }
            return tmp;
        }        
        
        /// <summary>
        /// Joins one INSERT per item into a single batch; because each statement ends in a
        /// semicolon, no separator is added. An empty list gives an empty string. The capacity of
        /// 200, or 2048 for more than 200 items, is only a starting size, since StringBuilder grows
        /// as needed.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.FarmVersion> dbObjs)
        {
            int iCapacity = 200;
            if (dbObjs.Count>200) { iCapacity = 2048; }
            System.Text.StringBuilder sb = new System.Text.StringBuilder("", iCapacity);
            foreach(SnapPlus.SnapPlusV1DAL.FarmVersion dbObj in dbObjs)
            {
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Values follow the column list order theVersion, thePath, theDate. Each string field must
        /// be non-null because Replace is called on it. Example: a path of it's becomes the literal
        /// 'it''s'.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.FarmVersion dbObj)
        {
            string tmp = "";
            dbObj.Validate();
            try
            {
                tmp = "INSERT OR REPLACE INTO FarmVersion";
                tmp += " (theVersion,thePath,theDate)";
                
                tmp += " VALUES (";
                tmp += " '" + dbObj.theVersion.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.thePath.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.theDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                 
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
        /// Produces the same text as the one-argument overload. The list overload calls this one
        /// for each item.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.FarmVersion dbObj, bool IsDirty)
        {
            string tmp = "";
            dbObj.Validate();
            try
            {
                tmp = "INSERT OR REPLACE INTO FarmVersion";
                tmp += " (theVersion,thePath,theDate)";
                
                tmp += " VALUES (";
                tmp += " '" + dbObj.theVersion.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.thePath.Replace("'", "''") + "'";
                 
                tmp += ",'" + dbObj.theDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                 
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
        /// Uses a direct cast, so an obj of another type throws InvalidCastException instead of
        /// returning empty text.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            string tmp = "";
            tmp = getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.FarmVersion)obj, WhereSql);
            return tmp;
        }

        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.FarmVersion dbObj, string WhereSql)
        {
            string tmp = "";
            dbObj.Validate();

            // A null WhereSql throws here. A blank one returns empty text, so this method never
            // builds an UPDATE without a condition; Validate has still run by then.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                return tmp;
            }
            // Case-insensitive substring test. Example: theVersion='2' becomes " WHERE
            // theVersion='2';" after the SET list, while any condition already containing the
            // letters where is kept as given.
            if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";

            try
            {
                tmp = "UPDATE FarmVersion SET ";
                tmp += " theVersion='" + dbObj.theVersion.Replace("'", "''") + "'";

                tmp += ",thePath='" + dbObj.thePath.Replace("'", "''") + "'";

                tmp += ",theDate='" + dbObj.theDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";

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
            tmp = getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.FarmVersion)obj);
            return tmp;
        }
        
        /// <summary>
        /// Returns an empty string for every input.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.FarmVersion dbObj)
        {
            string tmp = "";
            return tmp;
        }

        /// <summary>
        /// Removes every row but keeps the table definition.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string tmp = "DELETE FROM FarmVersion";
            return tmp;
        }

        public static string getSqlDeleteByID(object obj)
        {
            string tmp = "";
            tmp = getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.FarmVersion)obj);
            return tmp;
        }
        
        /// <summary>
        /// Returns an empty string for every input.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.FarmVersion dbObj)
        {
            string tmp = "";
            
            return tmp;
        }
               
    }    
}
