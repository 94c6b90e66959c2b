/*
 * Builds SQLite statement text for the PitSources table: static methods assemble CREATE TABLE,
 * ORDER BY, INSERT OR REPLACE, UPDATE and DELETE strings from a SnapPlus.BasicDAL.PitSources
 * object's fields. The constructor packs those methods into a getSql instance exposed through
 * SqlItem, so table-independent code can call them through its delegate slots. The insert and
 * update builders call the object's Validate first, then concatenate values as SQL literals: Guids
 * and text quoted, booleans as 0 or 1, and reals through ToSQLiteRealString. Nothing here runs the
 * SQL; callers execute the returned text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    #region getSql for PitSources
    public class PitSources
    {
        /// <summary>
        /// Holds the delegate bundle built in the constructor; assigning SqlItem replaces the whole
        /// bundle.
        /// </summary>
        private getSql _sqlItem;
		/// <summary>
		/// Each lambda forwards to the object overload of a static builder, so callers going
		/// through SqlItem pass untyped objects and the casts happen in those overloads. A wrong
		/// object type throws InvalidCastException in the update and delete paths, while Insert
		/// returns an empty string.
		/// </summary>
		public PitSources()
        {
            getSql _newSql = new getSql();
            // CommandText is a fixed string copied once here; it selects every column and row, and
            // the sort clause comes separately from OrderBy.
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
		
		/// <summary>
		/// Base query with no WHERE or ORDER BY; the sort clause from getSqlOrderBy is kept as a
		/// separate fragment.
		/// </summary>
		public static string CommandText { get { return "SELECT * FROM PitSources"; } }

		/// <summary>
		/// IF NOT EXISTS makes this a no-op on an existing table, so columns added here do not
		/// reach databases that already have PitSources. ON DELETE CASCADE on pitID removes a pit's
		/// rows when its PitNames row is deleted, provided SQLite foreign-key enforcement is
		/// switched on. The column defaults only apply when an insert omits a column, and the
		/// insert builders here always list all 27.
		/// </summary>
		public static string getSqlCreate()
        {
            string strSql = "";
			strSql += "" +
			    "CREATE TABLE IF NOT EXISTS PitSources (" +
			    "    ID				Guid," +
				"farmID			Guid Not Null," +
				"pitID			Guid Not Null," +
				"pitName			Text," +
				"IsActive        Boolean 	Not Null Default '1'," +
				"CropYear		Integer Not Null Default '0'," +
				"N				Real		Default '0'," +
				"NIncorp 		Real		Default '0'," +
				"NInject 		Real		Default '0'," +
				"P205			Real		Default '0'," +
				"K2O				Real		Default '0'," +
				"S				Real		Default '0'," +
				"DM				Real		Default '0'," +
				"IsSolid			Boolean		Default '0'," +
				"SourceID        Guid," +
				"StorageType		Text		Not Null Default '<none>'," +
				"StorageUnits	Text		Not Null Default 'Gallons'," +
				"StorageSize		Real		Not Null Default '0'," +
				"LoadsPerYear	Real		Not Null Default '0'," +
				"TotalPerYear	Real		Not Null Default '0'," +
				"Notes			Text," +
				"LiqTotalVol		Integer Not Null Default '0'," +
				"LiqSolidsStorage	Integer Not Null Default '0'," +
				"LiqPrecip		Integer Not Null Default '0'," +
				"LiqRunoff		Integer Not Null Default '0'," +
				"LiqFreeboard	Integer Not Null Default '0'," +
				"LiqMOL			Integer Not Null Default '0'," +
				"CONSTRAINT pk_ID		PRIMARY KEY (ID)," +
				"CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID)," + 
				"CONSTRAINT fk_pitID		FOREIGN KEY (pitID)		REFERENCES PitNames(ID)	ON DELETE CASCADE)";
			// Terminates the statement, matching the insert, update and delete builders, which
			// also end in a semicolon.
			strSql += ";";
            return strSql;
        }

		/// <summary>
		/// Returns only the clause with no leading space, so the caller must add a separator when
		/// appending it to CommandText; rows sort by pitName.
		/// </summary>
		public static string getSqlOrderBy()
        {
            string strSql = "";
			strSql += "" + 
				"ORDER BY pitName";
            return strSql;
        }
		
		/// <summary>
		/// Dispatches on the exact runtime type: a single PitSources or a List of them. Type.Equals
		/// does not match subclasses or other collection types, and those fall through to an empty
		/// string; a null obj throws at GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
        {
            string strSql = "";
            Type T = obj.GetType();
            if (T.Equals(typeof(SnapPlus.BasicDAL.PitSources)))
            {
               strSql = getSqlInsert((SnapPlus.BasicDAL.PitSources)obj);
            }
            else if (T.Equals(typeof(List<SnapPlus.BasicDAL.PitSources>)))
            {
               strSql = getSqlInsert((List<SnapPlus.BasicDAL.PitSources>)obj);
            }
            return strSql;
        }
		
        /// <summary>
        /// Concatenates one INSERT OR REPLACE statement per item, each ending in a semicolon, into
        /// a single batch; an empty list gives an empty string. Capacity is only a starting size,
        /// e.g. 500 items start at 2048 characters and the builder grows past that as needed.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.PitSources> dbObjs)
        {
            int iCapacity = 200;
            if (dbObjs.Count > 200) { iCapacity = 2048; } // Makes StringBuilder more efficient.
            StringBuilder strSql = new StringBuilder("", iCapacity);
            foreach (SnapPlus.BasicDAL.PitSources dbObjsitem in dbObjs)
            {
                strSql.Append(getSqlInsert(dbObjsitem, dbObjsitem.IsDirty));
            }
            return strSql.ToString();
        }
        
		/// <summary>
		/// INSERT OR REPLACE keys on the ID primary key: a row with the same ID is replaced,
		/// otherwise a new row is added, so this serves as both insert and save.
		/// </summary>
		public static string getSqlInsert(SnapPlus.BasicDAL.PitSources dbObj)
        {
            string strSql = "";
            dbObj.Validate();
            try
            {
                strSql = "INSERT OR REPLACE INTO PitSources";
                // Column order here must match the order of the values appended below, 27 in all;
                // a column added to the table needs an entry here, in the other insert overload,
                // in both update builders and in getSqlCreate.
                strSql += " (ID,farmID,pitID,pitName,IsActive,CropYear,N,NIncorp,NInject,P205,K2O,S,DM,IsSolid,SourceID,StorageType,StorageUnits,StorageSize,LoadsPerYear,TotalPerYear,Notes,LiqTotalVol,LiqSolidsStorage,LiqPrecip,LiqRunoff,LiqFreeboard,LiqMOL)";
                strSql += " VALUES (";
                // Guids are written in their default hyphenated text form inside quotes, the same
                // form the update and delete WHERE clauses compare against.
                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.farmID.ToString() + "'";
                strSql += ",'" + dbObj.pitID.ToString() + "'";
                // Doubling each single quote keeps the value inside its literal, e.g. Pit's
                // becomes 'Pit''s'; a null pitName, StorageType, StorageUnits or Notes throws
                // NullReferenceException at Replace.
                strSql += ",'" + dbObj.pitName.Replace("'", "''") + "'";
                // Booleans are stored as integers, 1 for true and 0 for false, matching the
                // Boolean column defaults of '1' and '0'.
                strSql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                strSql += "," + dbObj.CropYear.ToString();
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P205);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                strSql += "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                strSql += ",'" + dbObj.SourceID.ToString() + "'";
                strSql += ",'" + dbObj.StorageType.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.StorageUnits.Replace("'", "''") + "'";
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                strSql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                strSql += "," + dbObj.LiqTotalVol.ToString();
                strSql += "," + dbObj.LiqSolidsStorage.ToString();
                strSql += "," + dbObj.LiqPrecip.ToString();
                strSql += "," + dbObj.LiqRunoff.ToString();
                strSql += "," + dbObj.LiqFreeboard.ToString();
                strSql += "," + dbObj.LiqMOL.ToString();
                strSql += ");";


            }
            catch
            {
                throw;
            }
            return strSql;
        }
		
		/// <summary>
		/// Produces the same statement text as the one-argument overload, and the list overload
		/// calls this one per item, so any column change must be made in both copies.
		/// </summary>
		public static string getSqlInsert(SnapPlus.BasicDAL.PitSources dbObj, bool IsDirty)
        {
            string strSql = "";
            dbObj.Validate();
            try
            {
                strSql = "INSERT OR REPLACE INTO PitSources";
                strSql += " (ID,farmID,pitID,pitName,IsActive,CropYear,N,NIncorp,NInject,P205,K2O,S,DM,IsSolid,SourceID,StorageType,StorageUnits,StorageSize,LoadsPerYear,TotalPerYear,Notes,LiqTotalVol,LiqSolidsStorage,LiqPrecip,LiqRunoff,LiqFreeboard,LiqMOL)";
                strSql += " VALUES (";
                strSql += " '" + dbObj.ID.ToString() + "'";
                strSql += ",'" + dbObj.farmID.ToString() + "'";
                strSql += ",'" + dbObj.pitID.ToString() + "'";
                strSql += ",'" + dbObj.pitName.Replace("'", "''") + "'";
                strSql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                strSql += "," + dbObj.CropYear.ToString();
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P205);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                strSql += "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                strSql += ",'" + dbObj.SourceID.ToString() + "'";
                strSql += ",'" + dbObj.StorageType.Replace("'", "''") + "'";
                strSql += ",'" + dbObj.StorageUnits.Replace("'", "''") + "'";
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                strSql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                strSql += "," + dbObj.LiqTotalVol.ToString();
                strSql += "," + dbObj.LiqSolidsStorage.ToString();
                strSql += "," + dbObj.LiqPrecip.ToString();
                strSql += "," + dbObj.LiqRunoff.ToString();
                strSql += "," + dbObj.LiqFreeboard.ToString();
                strSql += "," + dbObj.LiqMOL.ToString();
                strSql += ");";

            }
            catch
            {
                throw;
            }
            return strSql;
        }

		/// <summary>
		/// Casts to PitSources, so any other type throws InvalidCastException before the statement
		/// is built.
		/// </summary>
		public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.PitSources)obj, WhereSql);
        }
        /// <summary>
        /// WhereSql is normalized first: it is trimmed, an empty value falls back to matching this
        /// object's ID, and text without the word where in any letter case gets WHERE prefixed,
        /// e.g. "farmID='x'" becomes " WHERE farmID='x';". A null WhereSql throws at Trim. ID is
        /// never in the SET list, so a clause matching several rows gives them all the same values
        /// in every other column.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.PitSources dbObj, string WhereSql)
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
                strSql = "UPDATE PitSources SET ";
                strSql += " farmID='" + dbObj.farmID.ToString() + "'";
                strSql += ",pitID='" + dbObj.pitID.ToString() + "'";
                strSql += ",pitName='" + dbObj.pitName.Replace("'", "''") + "'";
                strSql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                strSql += ",CropYear=" + dbObj.CropYear.ToString();
                // As in the insert statements, real values go through ToSQLiteRealString, so
                // their text form does not follow the current culture's number format.
                strSql += ",N=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                strSql += ",NIncorp=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                strSql += ",NInject=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                strSql += ",P205=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P205);
                strSql += ",K2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                strSql += ",S=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                strSql += ",DM=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                strSql += ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                strSql += ",SourceID='" + dbObj.SourceID.ToString() + "'";
                strSql += ",StorageType='" + dbObj.StorageType.Replace("'", "''") + "'";
                strSql += ",StorageUnits='" + dbObj.StorageUnits.Replace("'", "''") + "'";
                strSql += ",StorageSize=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                strSql += ",LoadsPerYear=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                strSql += ",TotalPerYear=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                strSql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                strSql += ",LiqTotalVol=" + dbObj.LiqTotalVol.ToString();
                strSql += ",LiqSolidsStorage=" + dbObj.LiqSolidsStorage.ToString();
                strSql += ",LiqPrecip=" + dbObj.LiqPrecip.ToString();
                strSql += ",LiqRunoff=" + dbObj.LiqRunoff.ToString();
                strSql += ",LiqFreeboard=" + dbObj.LiqFreeboard.ToString();
                strSql += ",LiqMOL=" + dbObj.LiqMOL.ToString();
                strSql += WhereSql;
            }
            catch
            {
                throw;
            }
            return strSql;
        }
		
		/// <summary>
		/// Casts the untyped object passed through the SqlItem delegate; other types throw
		/// InvalidCastException.
		/// </summary>
		public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.PitSources)obj);
        }
        /// <summary>
        /// Sets every column except ID and targets the single row whose ID matches; if no row has
        /// that ID the update changes nothing, whereas the insert builders would add the row.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.PitSources dbObj)
        {
            string strSql = "";
            dbObj.Validate();
            try
            {
                strSql = "UPDATE PitSources SET ";
                strSql += " farmID='" + dbObj.farmID.ToString() + "'";
                strSql += ",pitID='" + dbObj.pitID.ToString() + "'";
                strSql += ",pitName='" + dbObj.pitName.Replace("'", "''") + "'";
                strSql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                strSql += ",CropYear=" + dbObj.CropYear.ToString();
                strSql += ",N=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                strSql += ",NIncorp=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                strSql += ",NInject=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                strSql += ",P205=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P205);
                strSql += ",K2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                strSql += ",S=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                strSql += ",DM=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                strSql += ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                strSql += ",SourceID='" + dbObj.SourceID.ToString() + "'";
                strSql += ",StorageType='" + dbObj.StorageType.Replace("'", "''") + "'";
                strSql += ",StorageUnits='" + dbObj.StorageUnits.Replace("'", "''") + "'";
                strSql += ",StorageSize=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                strSql += ",LoadsPerYear=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                strSql += ",TotalPerYear=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                strSql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                strSql += ",LiqTotalVol=" + dbObj.LiqTotalVol.ToString();
                strSql += ",LiqSolidsStorage=" + dbObj.LiqSolidsStorage.ToString();
                strSql += ",LiqPrecip=" + dbObj.LiqPrecip.ToString();
                strSql += ",LiqRunoff=" + dbObj.LiqRunoff.ToString();
                strSql += ",LiqFreeboard=" + dbObj.LiqFreeboard.ToString();
                strSql += ",LiqMOL=" + dbObj.LiqMOL.ToString();
                strSql += " WHERE (ID='" + dbObj.ID.ToString() + "');";

            }
            catch
            {
                throw;
            }
            return strSql;
        }

		/// <summary>
		/// No WHERE clause and no semicolon: run as is, this removes every row in PitSources.
		/// </summary>
		public static string getSqlDeleteAll()
        {
            string strSql = "DELETE FROM PitSources";
            return strSql;
        }

		/// <summary>
		/// Casts to PitSources, so any other type throws InvalidCastException.
		/// </summary>
		public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.PitSources)obj);
        }
        /// <summary>
        /// Reads only the ID, and Validate is not called here, so the statement is built whatever
        /// state the other fields are in.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.PitSources dbObj)
        {
            string strSql = "";
            try
            {
                strSql = "DELETE FROM PitSources WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return strSql;
        }
    }
#endregion getSql for PitSources
}
