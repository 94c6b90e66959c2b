/*
 * Builds SQLite statement text for the GroupNames table, where each row stores a named group for a
 * farm along with free-text Criteria and Notes. The static builders turn a record or a list of
 * records into INSERT OR REPLACE, UPDATE and DELETE strings, and they leave running the SQL to the
 * caller. The constructor gathers the query text and the builders into a getSql bundle reachable
 * through SqlItem. The text columns are quoted with any embedded single quote doubled, while the
 * ID columns are written through ToString.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using SnapPlus.BasicDAL.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    public class GroupNames
    {
        /// <summary>
        /// Backing field for SqlItem, filled with a fresh getSql instance by the constructor.
        /// </summary>
        private getSql _sqlItem;
        public GroupNames()
        {
            // Method groups are bound by delegate signature, so the overload bound to each member
            // depends on that member's delegate type in getSql. DeleteAllByID receives the
            // per-record delete builder.
            getSql newGetSql = new getSql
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
            this.SqlItem = newGetSql;
        }
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText
        {
            get { return "SELECT * FROM GroupNames"; }
        }

        public static string getSqlCreate()
        {
            String Sql              = "";
            // The 'missing' default applies only when an insert leaves Name out, and both insert
            // builders here always supply it. Criteria and Notes accept NULL in the table, but
            // these builders always write a quoted string for them.
            Sql = Sql   + "CREATE TABLE IF NOT EXISTS GroupNames ("
                        + "    ID				Guid,"
                        + "farmID			Guid Not Null,"
                        + "Name			Text Not Null Default 'missing',"
                        + "Criteria		Text,"
                        + "Notes			Text,"
                        + "CONSTRAINT pk_ID 		PRIMARY KEY (ID),"
                        + "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))"
                        + ";";
            return Sql;
        }

        #region getSql
        public static string getSqlOrderBy()
        {
            // Returns the clause without a leading space. Appending it directly to CommandText
            // would give "GroupNamesORDER BY Name", so whoever joins them must add the separator.
            return "" + "ORDER BY Name";
        }

        /// <summary>
        /// Matches only the exact types GroupNames and List of GroupNames; anything else returns an
        /// empty string.
        /// </summary>
        public static string getSqlInsert(Object obj)
        {
            String Sql = "";
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.BasicDAL.GroupNames)))
            {
                Sql = getSqlInsert((SnapPlus.BasicDAL.GroupNames)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.BasicDAL.GroupNames>)))
            {
                Sql = getSqlInsert((List<SnapPlus.BasicDAL.GroupNames>)obj);
            }
            return Sql;
        }

        /// <summary>
        /// Produces one statement per record, joined end to end into a batch, and returns an empty
        /// string for an empty list.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.GroupNames> dbObjs)
        {
            int SqlCapacity = 200;
            // The initial capacity switches from 200 to 2048 characters once the list holds more
            // than 200 records.
            if (dbObjs.Count>200){SqlCapacity=2048;}
            string Sql = "";
            StringBuilder SqlAppender  = new StringBuilder(Sql,SqlCapacity);
            foreach (SnapPlus.BasicDAL.GroupNames dbObj in dbObjs)
            {
                SqlAppender.Append(getSqlInsert(dbObj,dbObj.IsDirty));
            }
            return SqlAppender.ToString();
        }

        public static string getSqlInsert(SnapPlus.BasicDAL.GroupNames dbObj)
        {
            String Sql              = "";
            // Validate must succeed before the values are read; any exception from it propagates
            // to the caller.
            dbObj.Validate();
            
            try
            {
                Sql         = "INSERT OR REPLACE INTO GroupNames";
                Sql         = Sql + " (ID,farmID,Name,Criteria,Notes)";
                Sql         = Sql + " VALUES (";                         
                Sql         = Sql + " '" + dbObj.ID.ToString() + "'";
                Sql         = Sql + ",'" + dbObj.farmID.ToString() + "'";
                // Each single quote is doubled so the value stays inside its SQL literal; for
                // example, Bob's field is written as 'Bob''s field'. A null Name, Criteria or
                // Notes throws NullReferenceException at Replace.
                Sql         = Sql + ",'" + dbObj.Name.Replace("'", "''") + "'";
                Sql         = Sql + ",'" + dbObj.Criteria.Replace("'", "''") + "'";
                Sql         = Sql + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                Sql         = Sql + ");";
            }
            catch
            {
                throw;
            }

            return Sql;
        }

        /// <summary>
        /// Builds the same statement as the single-argument overload, and it is the overload that
        /// the list builder calls for each record.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.GroupNames dbObj, Boolean IsDirty)
        {
            String Sql              = "";
            dbObj.Validate();
            
            try
            {
                Sql         = "INSERT OR REPLACE INTO GroupNames";
                Sql         = Sql + " (ID,farmID,Name,Criteria,Notes)";
                Sql         = Sql + " VALUES (";                         
                Sql         = Sql + " '" + dbObj.ID.ToString() + "'";
                Sql         = Sql + ",'" + dbObj.farmID.ToString() + "'";
                Sql         = Sql + ",'" + dbObj.Name.Replace("'", "''") + "'";
                Sql         = Sql + ",'" + dbObj.Criteria.Replace("'", "''") + "'";
                Sql         = Sql + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                Sql         = Sql + ");";
            }
            catch
            {
                throw;
            }

            return Sql;
        }

        /// <summary>
        /// A direct cast: passing anything other than a GroupNames throws InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(Object obj,string WhereSql)
        {
                return  getSqlUpdateWhere((SnapPlus.BasicDAL.GroupNames)obj,WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.GroupNames dbObj,string WhereSql)
        {
            string Sql = "";
            dbObj.Validate();
            // A null clause throws here. An empty clause becomes "WHERE (ID='<this record's
            // ID>');". A clause without the word "where" gets "WHERE " prepended, and a clause
            // that already contains it, in any case, is used as written.
            WhereSql    = WhereSql.Trim();
            if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');" ;}
            else if (!WhereSql.ToLower().Contains("where")) {WhereSql = "WHERE " + WhereSql;}
            WhereSql    = " " + WhereSql + ";";                      
            try
            {
                Sql         = "UPDATE GroupNames SET ";
                Sql         = Sql + " farmID='" + dbObj.farmID.ToString() + "'";
                // Uses the same quote doubling as the insert builders, so the UPDATE and INSERT
                // paths store identical text for the same value.
                Sql         = Sql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                Sql         = Sql + ",Criteria='" + dbObj.Criteria.Replace("'", "''") + "'";
                Sql         = Sql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                Sql         = Sql + WhereSql;
            }
            catch
            {
                throw;
            }

            return Sql;
        }

        public static string getSqlUpdateByID(Object obj)
        {
            return  getSqlUpdateByID((SnapPlus.BasicDAL.GroupNames)obj);
        }

        /// <summary>
        /// Rewrites every non-key column of the row whose ID equals the record's ID. If no row has
        /// that ID, the statement changes nothing.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.GroupNames dbObj)
        {
            string Sql = "";
            dbObj.Validate();
            try
            {
                Sql         = "UPDATE GroupNames SET ";
                Sql         = Sql + " farmID='" + dbObj.farmID.ToString() + "'";
                Sql         = Sql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                Sql         = Sql + ",Criteria='" + dbObj.Criteria.Replace("'", "''") + "'";
                Sql         = Sql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                Sql         = Sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return Sql;
        }

        /// <summary>
        /// Empties the whole table, and it carries no trailing ';'.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM GroupNames";
        }
        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.GroupNames)obj);
        }

        /// <summary>
        /// Reads only ID and skips Validate, so it works for records that would fail validation.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.GroupNames dbObj)
        {
            string Sql = "";

            try
            {
                Sql = "DELETE FROM GroupNames WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return Sql;
        }
        #endregion
    }
}
