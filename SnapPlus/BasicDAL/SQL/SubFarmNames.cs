/*
 * Builds SQLite statement text for the SubFarmNames table, where each row holds a named
 * subdivision of a farm with optional notes. The static builders convert a record or a list of
 * records into insert, update and delete strings, and they return the text without running it. The
 * constructor exposes the query text and these builders as a single getSql bundle through SqlItem.
 * Text values have their single quotes doubled before they are placed in quoted literals.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using SnapPlus.BasicDAL.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    public class SubFarmNames
    {
        /// <summary>
        /// Holds the getSql bundle assembled in the constructor.
        /// </summary>
        private getSql _sqlItem;
        public SubFarmNames()
        {
            // Each member takes the builder overload that fits its delegate type, and
            // DeleteAllByID is bound to the single-record delete builder.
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
            // The base query has no ORDER BY; getSqlOrderBy returns the ordering clause on its
            // own.
            get { return "SELECT * FROM SubFarmNames"; }
        }

        public static string getSqlCreate()
        {
            String Sql              = "";
            // Unlike GroupNames, Name here accepts NULL and has no default. The only foreign key
            // is farmID, and it has no cascade, so deleting a Farms row does not remove rows here.
            Sql = Sql   + "CREATE TABLE IF NOT EXISTS SubFarmNames ("
                        + "    ID				Guid,"
                        + "farmID			Guid Not Null,"
                        + "Name			Text,"
                        + "Notes			Text,"
                        + "CONSTRAINT pk_ID 		PRIMARY KEY (ID),"
                        + "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))"
                        + ";";
            return Sql;
        }

        #region getSql
        public static string getSqlOrderBy()
        {
            // The clause begins without a space, so callers must supply one between it and the
            // query text.
            return "" + "ORDER BY Name";
        }

        /// <summary>
        /// Selects a builder by exact runtime type. An unrecognized type gives an empty string, and
        /// a null argument throws at GetType.
        /// </summary>
        public static string getSqlInsert(Object obj)
        {
            String Sql = "";
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.BasicDAL.SubFarmNames)))
            {
                Sql = getSqlInsert((SnapPlus.BasicDAL.SubFarmNames)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.BasicDAL.SubFarmNames>)))
            {
                Sql = getSqlInsert((List<SnapPlus.BasicDAL.SubFarmNames>)obj);
            }
            return Sql;
        }

        /// <summary>
        /// Returns the per-record statements concatenated with no separator beyond each statement's
        /// own ';'.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.SubFarmNames> dbObjs)
        {
            int SqlCapacity = 200;
            // This is a capacity hint only: more than 200 records start at 2048 characters and any
            // smaller list at 200.
            if (dbObjs.Count>200){SqlCapacity=2048;}
            string Sql = "";
            StringBuilder SqlAppender  = new StringBuilder(Sql,SqlCapacity);
            foreach (SnapPlus.BasicDAL.SubFarmNames dbObj in dbObjs)
            {
                SqlAppender.Append(getSqlInsert(dbObj,dbObj.IsDirty));
            }
            return SqlAppender.ToString();
        }

        public static string getSqlInsert(SnapPlus.BasicDAL.SubFarmNames dbObj)
        {
            String Sql              = "";
            // Validation runs first, so no SQL text is produced for a record whose Validate
            // throws.
            dbObj.Validate();
            
            try
            {
                Sql         = "INSERT OR REPLACE INTO SubFarmNames";
                Sql         = Sql + " (ID,farmID,Name,Notes)";
                Sql         = Sql + " VALUES (";                         
                Sql         = Sql + " '" + dbObj.ID.ToString() + "'";
                Sql         = Sql + ",'" + dbObj.farmID.ToString() + "'";
                // Doubling quotes keeps a value such as it's inside its literal as 'it''s'. A null
                // Name or Notes throws NullReferenceException here.
                Sql         = Sql + ",'" + dbObj.Name.Replace("'", "''") + "'";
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
        /// Produces the same statement as the one-argument overload; the list builder calls it for
        /// each record.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.SubFarmNames dbObj, Boolean IsDirty)
        {
            String Sql              = "";
            dbObj.Validate();
            
            try
            {
                Sql         = "INSERT OR REPLACE INTO SubFarmNames";
                Sql         = Sql + " (ID,farmID,Name,Notes)";
                Sql         = Sql + " VALUES (";                         
                Sql         = Sql + " '" + dbObj.ID.ToString() + "'";
                Sql         = Sql + ",'" + dbObj.farmID.ToString() + "'";
                Sql         = Sql + ",'" + dbObj.Name.Replace("'", "''") + "'";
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
        /// The cast throws InvalidCastException when obj is not a SubFarmNames.
        /// </summary>
        public static string getSqlUpdateWhere(Object obj,string WhereSql)
        {
                return  getSqlUpdateWhere((SnapPlus.BasicDAL.SubFarmNames)obj,WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.SubFarmNames dbObj,string WhereSql)
        {
            string Sql = "";
            dbObj.Validate();
            // Trimming first means a clause of only spaces counts as empty and falls back to
            // matching this record's ID. A clause like "farmID='f'" is turned into "WHERE
            // farmID='f'".
            WhereSql    = WhereSql.Trim();
            if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');" ;}
            else if (!WhereSql.ToLower().Contains("where")) {WhereSql = "WHERE " + WhereSql;}
            // The leading space keeps WHERE separate from the last SET value, and the trailing ';'
            // ends the statement.
            WhereSql    = " " + WhereSql + ";";                      
            try
            {
                Sql         = "UPDATE SubFarmNames SET ";
                Sql         = Sql + " farmID='" + dbObj.farmID.ToString() + "'";
                Sql         = Sql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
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
            return  getSqlUpdateByID((SnapPlus.BasicDAL.SubFarmNames)obj);
        }

        /// <summary>
        /// Updates farmID, Name and Notes for the row with the record's ID, and the ID itself is
        /// never rewritten.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.SubFarmNames dbObj)
        {
            string Sql = "";
            dbObj.Validate();
            try
            {
                Sql         = "UPDATE SubFarmNames SET ";
                Sql         = Sql + " farmID='" + dbObj.farmID.ToString() + "'";
                Sql         = Sql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                Sql         = Sql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                // The ID is matched as quoted text, the same form the insert builders store it in.
                Sql         = Sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return Sql;
        }

        /// <summary>
        /// Removes every row in SubFarmNames.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM SubFarmNames";
        }
        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.SubFarmNames)obj);
        }

        /// <summary>
        /// Skips Validate and reads only ID, so it builds the statement for any non-null record.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.SubFarmNames dbObj)
        {
            string Sql = "";

            try
            {
                Sql = "DELETE FROM SubFarmNames WHERE (ID='" + dbObj.ID.ToString() + "');";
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
