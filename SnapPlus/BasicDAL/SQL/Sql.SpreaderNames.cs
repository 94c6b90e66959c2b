/*
 * Builds SQLite statement text for the SpreaderNames table, which holds an ID, a farmID referring
 * to Farms and a Name. Static methods assemble create, sort, insert-or-replace, update and delete
 * strings from a SnapPlus.BasicDAL.SpreaderNames object, and the constructor exposes them through
 * a getSql bundle in SqlItem. The insert and update builders call Validate before building; none
 * of the methods run the SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    #region getSql for SpreaderNames
    public class SpreaderNames
    {
        private getSql _sqlItem;
		public SpreaderNames()
        {
            // Lambdas forward to the object overloads, so callers going through SqlItem pass
            // untyped objects and the casting happens in those overloads.
            getSql _newSql = new getSql();
            _newSql.CommandText = CommandText;
            _newSql.Create =       () => { return getSqlCreate(); };
            _newSql.OrderBy =      () => { return getSqlOrderBy(); };
            _newSql.DeleteAll =    () => { return getSqlDeleteAll(); };
            _newSql.DeleteAllByID =(obj) => { return getSqlDeleteByID(obj); };
            _newSql.Insert =       (obj) => { return getSqlInsert(obj); };
            _newSql.UpdateWhere =  (obj, strWhere) => { return getSqlUpdateWhere(obj, strWhere); };
            _newSql.UpdateByID =   (obj) => { return getSqlUpdateByID(obj); };
            SqlItem = _newSql;
        }
		
		public getSql SqlItem
        {
            get
            {
                return _sqlItem;
            }
            set
            {
                _sqlItem = value;
            }
        }
		
		public static string CommandText { get { return "SELECT * FROM SpreaderNames"; } }

		/// <summary>
		/// Name defaults to 'missing' only when an insert leaves it out, which the builders here
		/// never do. The farmID foreign key has no cascade, so with SQLite enforcement on, a Farms
		/// row cannot be deleted while spreaders still reference it.
		/// </summary>
		public static string getSqlCreate()
        {
            string strSql = "";
			strSql += "" +
			    "CREATE TABLE IF NOT EXISTS SpreaderNames (" +
			    "    ID				Guid," +
				"farmID			Guid Not Null," +
				"Name			Text	Not Null Default 'missing'," +
				"CONSTRAINT pk_ID		PRIMARY KEY (ID)," +
				"CONSTRAINT fk_farmID	FOREIGN KEY (farmID)			REFERENCES Farms(ID))";
			strSql += ";";
            return strSql;
        }

		/// <summary>
		/// Clause only, with no leading space; rows sort by Name.
		/// </summary>
		public static string getSqlOrderBy()
        {
            string strSql = "";
			strSql += "" + 
				"ORDER BY Name";
            return strSql;
        }
		
		/// <summary>
		/// Exact-type dispatch between one SpreaderNames and a List of them; any other type returns
		/// an empty string, and a null obj throws at GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
        {
            string strSql = "";
            Type T = obj.GetType();
            if (T.Equals(typeof(SnapPlus.BasicDAL.SpreaderNames)))
            {
               strSql = getSqlInsert((SnapPlus.BasicDAL.SpreaderNames)obj);
            }
            else if (T.Equals(typeof(List<SnapPlus.BasicDAL.SpreaderNames>)))
            {
               strSql = getSqlInsert((List<SnapPlus.BasicDAL.SpreaderNames>)obj);
            }
            return strSql;
        }
		
        /// <summary>
        /// Joins one statement per item into a batch; an empty list yields an empty string.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.SpreaderNames> dbObjs)
        {
            int iCapacity = 200;
            if (dbObjs.Count > 200) { iCapacity = 2048; } // Makes StringBuilder more efficient.
            StringBuilder strSql = new StringBuilder("", iCapacity);
            foreach (SnapPlus.BasicDAL.SpreaderNames dbObjsitem in dbObjs)
            {
                strSql.Append(getSqlInsert(dbObjsitem, dbObjsitem.IsDirty));
            }
            return strSql.ToString();
        }
        
		/// <summary>
		/// A row with the same ID is replaced, otherwise one is added; quote doubling turns Farm's
		/// into 'Farm''s', and a null Name throws NullReferenceException at Replace.
		/// </summary>
		public static string getSqlInsert(SnapPlus.BasicDAL.SpreaderNames dbObj)
        {
            string strSql = "";
            dbObj.Validate();
            try
            {
                strSql = "INSERT OR REPLACE INTO SpreaderNames";
                strSql += " (ID,farmID,Name)";
                strSql += " VALUES (";
                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.farmID.ToString() + "'";
                strSql += ",'" + dbObj.Name.Replace("'", "''") + "'";
                strSql += ");";


            }
            catch
            {
                throw;
            }
            return strSql;
        }
		
		/// <summary>
		/// Same text as the one-argument overload, so the column list must be kept in step in both.
		/// </summary>
		public static string getSqlInsert(SnapPlus.BasicDAL.SpreaderNames dbObj, bool IsDirty)
        {
            string strSql = "";
            dbObj.Validate();
            try
            {
                strSql = "INSERT OR REPLACE INTO SpreaderNames";
                strSql += " (ID,farmID,Name)";
                strSql += " VALUES (";
                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.farmID.ToString() + "'";
                strSql += ",'" + dbObj.Name.Replace("'", "''") + "'";
                strSql += ");";

            }
            catch
            {
                throw;
            }
            return strSql;
        }

		public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.SpreaderNames)obj, WhereSql);
        }
        /// <summary>
        /// An empty WhereSql falls back to this object's ID, and text lacking the word where gets a
        /// WHERE prefix. Only farmID and Name are set, so every matched row ends up with the same
        /// farm and name.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.SpreaderNames dbObj, string WhereSql)
        {
            string strSql = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                if (WhereSql.ToLower().Contains("where") == false) { WhereSql = "WHERE " + WhereSql; }
            }
            WhereSql = " " + WhereSql + ";";
            try
            {
                strSql = "UPDATE SpreaderNames SET ";
                strSql += " farmID='" + dbObj.farmID.ToString() + "'";
                strSql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                strSql += WhereSql;
            }
            catch
            {
                throw;
            }
            return strSql;
        }
		
		public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.SpreaderNames)obj);
        }
        /// <summary>
        /// Updates only the row whose ID matches; nothing changes when no such row exists.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.SpreaderNames dbObj)
        {
            string strSql = "";
            dbObj.Validate();
            try
            {
                strSql = "UPDATE SpreaderNames SET ";
                strSql += " farmID='" + dbObj.farmID.ToString() + "'";
                strSql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                strSql += " WHERE (ID='" + dbObj.ID.ToString() + "');";

            }
            catch
            {
                throw;
            }
            return strSql;
        }

		/// <summary>
		/// Clears the whole table; unlike the other builders, no semicolon is appended.
		/// </summary>
		public static string getSqlDeleteAll()
        {
            string strSql = "DELETE FROM SpreaderNames";
            return strSql;
        }

		public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.SpreaderNames)obj);
        }
        /// <summary>
        /// Reads only the ID and does not call Validate.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.SpreaderNames dbObj)
        {
            string strSql = "";
            try
            {
                strSql = "DELETE FROM SpreaderNames WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return strSql;
        }
    }
#endregion getSql for SpreaderNames
}
