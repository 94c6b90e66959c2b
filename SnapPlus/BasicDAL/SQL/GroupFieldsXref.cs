/*
 * Builds SQLite statement text for the GroupFieldsXref table, whose rows tie a field to a group
 * within a farm. Each static method turns one in-memory record, or a list of them, into a complete
 * SQL string and returns it without running it. The constructor packs the table's query text and
 * these builders into a getSql instance exposed through SqlItem, so other code can drive this
 * table without knowing its columns. Record values are spliced into the text as quoted literals.
 * The insert and update builders call the record's Validate before they read any field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using SnapPlus.BasicDAL.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    public class GroupFieldsXref
    {
        /// <summary>
        /// Holds the getSql bundle built by the constructor; the SqlItem setter can swap it for
        /// another.
        /// </summary>
        private getSql _sqlItem;
        public GroupFieldsXref()
        {
            // Each member is bound to a static method group, and the compiler picks the overload
            // whose signature matches that member's delegate type. Changing a builder's parameter
            // list can therefore rebind a member to a different overload or stop this initializer
            // from compiling. CommandText is copied here as a plain string value.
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

        /// <summary>
        /// A bare SELECT with no ordering; getSqlOrderBy supplies the ordering clause separately.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM GroupFieldsXref"; }
        }

        public static string getSqlCreate()
        {
            String Sql              = "";
            // IF NOT EXISTS lets this run again against an existing table without changing it.
            // Deleting a GroupNames row or a Fields row cascades to the rows that reference it
            // here, but deleting a Farms row does not cascade. SQLite enforces these foreign keys
            // only when the connection has foreign key support switched on.
            Sql = Sql   + "CREATE TABLE IF NOT EXISTS GroupFieldsXref ("
                        + "ID				Guid,"
                        + "farmID			Guid Not Null,"
                        + "fieldID			Guid Not Null,"
                        + "groupID			Guid Not Null,"
                        + "CONSTRAINT pk_ID 		PRIMARY KEY (ID),"
                        + "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID),"
                        + "CONSTRAINT fk_groupID	FOREIGN KEY (groupID)	REFERENCES GroupNames(ID)	ON DELETE CASCADE,"
                        + "CONSTRAINT fk_fieldID	FOREIGN KEY (fieldID)	REFERENCES Fields(ID)		ON DELETE CASCADE)"
                        + ";";
            return Sql;
        }

        #region getSql
        /// <summary>
        /// An empty clause, so rows of this table come back in no defined order.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return "";
        }

        /// <summary>
        /// Dispatches on the exact runtime type: a single record or a List of records. Any other
        /// type, a subclass included, yields an empty string. A null obj throws
        /// NullReferenceException at GetType.
        /// </summary>
        public static string getSqlInsert(Object obj)
        {
            String Sql = "";
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.BasicDAL.GroupFieldsXref)))
            {
                Sql = getSqlInsert((SnapPlus.BasicDAL.GroupFieldsXref)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.BasicDAL.GroupFieldsXref>)))
            {
                Sql = getSqlInsert((List<SnapPlus.BasicDAL.GroupFieldsXref>)obj);
            }
            return Sql;
        }

        /// <summary>
        /// Joins one INSERT OR REPLACE statement per record, each ending in ';', into a single
        /// batch string. An empty list returns an empty string.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.GroupFieldsXref> dbObjs)
        {
            int SqlCapacity = 200;
            // This is only the builder's starting capacity, and it grows as needed. For example,
            // 250 records start at 2048 characters and 50 records start at 200.
            if (dbObjs.Count>200){SqlCapacity=2048;}
            string Sql = "";
            StringBuilder SqlAppender  = new StringBuilder(Sql,SqlCapacity);
            foreach (SnapPlus.BasicDAL.GroupFieldsXref dbObj in dbObjs)
            {
                SqlAppender.Append(getSqlInsert(dbObj,dbObj.IsDirty));
            }
            return SqlAppender.ToString();
        }

        public static string getSqlInsert(SnapPlus.BasicDAL.GroupFieldsXref dbObj)
        {
            String Sql              = "";
            // Validate runs before any field is read, so anything it throws stops the statement
            // from being built.
            dbObj.Validate();
            
            try
            {
                // INSERT OR REPLACE writes on the ID primary key: a row that already has this ID
                // is replaced whole instead of being updated column by column.
                Sql         = "INSERT OR REPLACE INTO GroupFieldsXref";
                Sql         = Sql + " (ID,farmID,fieldID,groupID)";
                Sql         = Sql + " VALUES (";                         
                Sql         = Sql + " '" + dbObj.ID.ToString() + "'";
                Sql         = Sql + ",'" + dbObj.farmID.ToString() + "'";
                Sql         = Sql + ",'" + dbObj.fieldID.ToString() + "'";
                Sql         = Sql + ",'" + dbObj.groupID.ToString() + "'";
                Sql         = Sql + ");";
            }
            catch
            {
                throw;
            }

            return Sql;
        }

        /// <summary>
        /// Produces the same text as the single-argument overload. The list overload calls this one
        /// and passes each record's IsDirty.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.GroupFieldsXref dbObj, Boolean IsDirty)
        {
            String Sql              = "";
            dbObj.Validate();
            
            try
            {
                Sql         = "INSERT OR REPLACE INTO GroupFieldsXref";
                Sql         = Sql + " (ID,farmID,fieldID,groupID)";
                Sql         = Sql + " VALUES (";                         
                Sql         = Sql + " '" + dbObj.ID.ToString() + "'";
                Sql         = Sql + ",'" + dbObj.farmID.ToString() + "'";
                Sql         = Sql + ",'" + dbObj.fieldID.ToString() + "'";
                Sql         = Sql + ",'" + dbObj.groupID.ToString() + "'";
                Sql         = Sql + ");";
            }
            catch
            {
                throw;
            }

            return Sql;
        }

        /// <summary>
        /// Casts without a type check, so an object that is not a GroupFieldsXref throws
        /// InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(Object obj,string WhereSql)
        {
                return  getSqlUpdateWhere((SnapPlus.BasicDAL.GroupFieldsXref)obj,WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.GroupFieldsXref dbObj,string WhereSql)
        {
            string Sql = "";
            dbObj.Validate();
            // A null WhereSql throws at Trim. An empty clause becomes a match on this record's ID.
            // A clause such as "groupID='g'" becomes "WHERE groupID='g'". A clause that contains
            // "where" anywhere, in any letter case, is kept as given.
            WhereSql    = WhereSql.Trim();
            if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');" ;}
            else if (!WhereSql.ToLower().Contains("where")) {WhereSql = "WHERE " + WhereSql;}
            // Adds the space after the SET list and the closing ';'. The clause text is spliced in
            // unchanged, so it must already be valid SQL for this table.
            WhereSql    = " " + WhereSql + ";";                      
            try
            {
                Sql         = "UPDATE GroupFieldsXref SET ";
                Sql         = Sql + " farmID='" + dbObj.farmID.ToString() + "'";
                Sql         = Sql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                Sql         = Sql + ",groupID='" + dbObj.groupID.ToString() + "'";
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
            return  getSqlUpdateByID((SnapPlus.BasicDAL.GroupFieldsXref)obj);
        }

        /// <summary>
        /// Uses the same SET list as getSqlUpdateWhere but always targets the record's own ID,
        /// which itself is left unchanged.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.GroupFieldsXref dbObj)
        {
            string Sql = "";
            dbObj.Validate();
            try
            {
                Sql         = "UPDATE GroupFieldsXref SET ";
                Sql         = Sql + " farmID='" + dbObj.farmID.ToString() + "'";
                Sql         = Sql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                Sql         = Sql + ",groupID='" + dbObj.groupID.ToString() + "'";
                Sql         = Sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return Sql;
        }

        /// <summary>
        /// Has no WHERE clause and no trailing ';', and it removes every row of the table.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM GroupFieldsXref";
        }
        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.GroupFieldsXref)obj);
        }

        /// <summary>
        /// Unlike the insert and update builders, this does not call Validate; the only field it
        /// reads is ID.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.GroupFieldsXref dbObj)
        {
            string Sql = "";

            try
            {
                Sql = "DELETE FROM GroupFieldsXref WHERE (ID='" + dbObj.ID.ToString() + "');";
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
