/*
 * Builds the SQLite statement text for the PitSources table: its schema, its default SELECT and
 * ORDER BY, and INSERT OR REPLACE, UPDATE and DELETE statements made by splicing a record's values
 * into literal SQL. The constructor packs these static builders into a getSql held in SqlItem, so
 * one object carries every statement for the table. Inserts come either from one record or from an
 * UndoRedoList, where only records with IsDirty set add any text. The insert and update builders
 * call the record's Validate before reading its fields; the delete builders do not. Nothing here
 * runs a statement; each method only returns a string.
 */
using System;
using System.Data.SQLite;
using System.Text;

using DejaVu;
using DejaVu.Collections.Generic;

using SnapPlus.SQL;
using SnapPlus.DejaDAL;

namespace SnapPlus.DejaDAL.SQL
{
    public class PitSources
    {
        /// <summary>
        /// Backing field for SqlItem; the constructor fills it, and the public setter can replace
        /// it.
        /// </summary>
        private getSql _sqlItem;
        public PitSources()
        {
            // The static methods are converted to the getSql delegate members as method groups,
            // while CommandText is copied as a string value at construction. DeleteAllByID is
            // wired to the single-row delete, not to getSqlDeleteAll.
            SqlItem = new getSql()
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
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText
        {
            get { return @"SELECT * FROM PitSources"; }
        }

        /// <summary>
        /// The schema has 27 columns, in the same order as the insert column list. ID is the
        /// primary key. farmID must reference Farms(ID), and pitID must reference PitNames(ID).
        /// When SQLite enforces foreign keys, deleting a PitNames row also deletes its PitSources
        /// rows. IF NOT EXISTS lets this run against a database that already has the table without
        /// raising an error.
        /// </summary>
        public static string getSqlCreate()
        {
            return "" +
            "CREATE TABLE IF NOT EXISTS PitSources (" +
            "    ID				Guid," +
            "farmID			Guid Not Null," +
            "pitID			Guid Not Null," +
            "pitName			Text," +
            "IsActive        Boolean 	Not Null Default '1'," +
            "CropYear		Integer Not Null Default '0'," +
            "N				Real		Default '0'," +
            "NIncorp	 		Real		Default '0'," +
            "NInject	 		Real		Default '0'," +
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
            "CONSTRAINT fk_pitID		FOREIGN KEY (pitID)		REFERENCES PitNames(ID)	ON DELETE CASCADE)" +
            ";";
        }

        /// <summary>
        /// This fragment has no leading space, so any text joined in front of it must end in
        /// whitespace.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return "" +
            "ORDER BY pitName";
        }

        /// <summary>
        /// Dispatches on the exact runtime type. A PitSources record goes to the single-record
        /// insert, which is emitted whatever its IsDirty value. An UndoRedoList of them goes to the
        /// list insert, which covers dirty records only. Any other type, including a subclass,
        /// yields an empty string, and a null obj throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string ret = "";
            System.Type objectType = obj.GetType();
            if (objectType.Equals(typeof(SnapPlus.DejaDAL.PitSources)))
            {
                ret = getSqlInsert((SnapPlus.DejaDAL.PitSources)obj);
            }
            else if (objectType.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.PitSources>)))
            {
                ret = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.PitSources>)obj);
            }
            return ret;
        }

        /// <summary>
        /// Concatenates one statement per dirty record, with each statement's closing semicolon as
        /// the only separator; a list with no dirty records gives an empty string. The capacity
        /// only sets the starting StringBuilder size: 150 records start at 200 characters and 250
        /// records at 2048, and both grow as needed.
        /// </summary>
        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.PitSources> dbObjs)
        {
            int sb_buffer = 200;
            if (dbObjs.Count > 200)
            {
                sb_buffer = 2048;
            }
            StringBuilder syncList = new StringBuilder("", sb_buffer);
            foreach (SnapPlus.DejaDAL.PitSources obj in dbObjs)
            {
                syncList.Append(getSqlInsert(obj, obj.IsDirty));
            }
            return syncList.ToString();
        }

        /// <summary>
        /// Builds a full-row INSERT OR REPLACE; because ID is the primary key, an existing row with
        /// the same ID is replaced instead of raising a conflict. Guids and text are quoted,
        /// booleans become integers, reals go through SQLiteRealString, and integers use ToString.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.PitSources dbObj)
        {
            string ret = "";
            dbObj.Validate();
            try
            {
                ret = "INSERT OR REPLACE INTO PitSources";
                ret += " (ID,farmID,pitID,pitName,IsActive,CropYear,N,NIncorp,NInject,P205,K2O,S,DM,IsSolid,SourceID,StorageType,StorageUnits,StorageSize,LoadsPerYear,TotalPerYear,Notes,LiqTotalVol,LiqSolidsStorage,LiqPrecip,LiqRunoff,LiqFreeboard,LiqMOL)";
                ret += " VALUES (";
                ret += " '" + dbObj.ID.ToString() + "'";
                ret += ",'" + dbObj.farmID.ToString() + "'";
                ret += ",'" + dbObj.pitID.ToString() + "'";
                // Doubling single quotes keeps the value one SQL literal, so Lagoon's becomes
                // 'Lagoon''s'. A null pitName throws NullReferenceException here, and the catch
                // below rethrows it unchanged.
                ret += ",'" + dbObj.pitName.Replace("'", "''") + "'";
                // Convert.ToInt32 turns true into 1 and false into 0, the same values the Boolean
                // column defaults use.
                ret += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                ret += "," + dbObj.CropYear.ToString();
                ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.P205);
                ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                ret += "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                ret += ",'" + dbObj.SourceID.ToString() + "'";
                ret += ",'" + dbObj.StorageType.Replace("'", "''") + "'";
                ret += ",'" + dbObj.StorageUnits.Replace("'", "''") + "'";
                ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                ret += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                ret += "," + dbObj.LiqTotalVol.ToString();
                ret += "," + dbObj.LiqSolidsStorage.ToString();
                ret += "," + dbObj.LiqPrecip.ToString();
                ret += "," + dbObj.LiqRunoff.ToString();
                ret += "," + dbObj.LiqFreeboard.ToString();
                ret += "," + dbObj.LiqMOL.ToString();
                ret += ");";
            }
            catch
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Emits the same statement as the single-record insert, but only when the record's IsDirty
        /// property is true; otherwise it returns an empty string, so the list builder skips clean
        /// records. The test reads dbObj.IsDirty, and Validate still runs for clean records.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.PitSources dbObj, bool IsDirty)
        {
            string ret = "";
            dbObj.Validate();
            try
            {
                if (dbObj.IsDirty)
                {
                    ret = "INSERT OR REPLACE INTO PitSources";
                    ret += " (ID,farmID,pitID,pitName,IsActive,CropYear,N,NIncorp,NInject,P205,K2O,S,DM,IsSolid,SourceID,StorageType,StorageUnits,StorageSize,LoadsPerYear,TotalPerYear,Notes,LiqTotalVol,LiqSolidsStorage,LiqPrecip,LiqRunoff,LiqFreeboard,LiqMOL)";
                    ret += " VALUES (";
                    ret += " '" + dbObj.ID.ToString() + "'";
                    ret += ",'" + dbObj.farmID.ToString() + "'";
                    ret += ",'" + dbObj.pitID.ToString() + "'";
                    ret += ",'" + dbObj.pitName.Replace("'", "''") + "'";
                    ret += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                    ret += "," + dbObj.CropYear.ToString();
                    ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                    ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                    ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                    ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.P205);
                    ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                    ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                    ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                    ret += "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                    ret += ",'" + dbObj.SourceID.ToString() + "'";
                    ret += ",'" + dbObj.StorageType.Replace("'", "''") + "'";
                    ret += ",'" + dbObj.StorageUnits.Replace("'", "''") + "'";
                    ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                    ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                    ret +=  "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                    ret += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                    ret += "," + dbObj.LiqTotalVol.ToString();
                    ret += "," + dbObj.LiqSolidsStorage.ToString();
                    ret += "," + dbObj.LiqPrecip.ToString();
                    ret += "," + dbObj.LiqRunoff.ToString();
                    ret += "," + dbObj.LiqFreeboard.ToString();
                    ret += "," + dbObj.LiqMOL.ToString();
                    ret += ");";
                }
            }
            catch
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// A direct cast: an object that is not a PitSources throws InvalidCastException instead of
        /// yielding an empty string.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.PitSources)obj, WhereSql);
        }

        /// <summary>
        /// Writes every column except ID from the record, then appends a condition built from
        /// WhereSql. Trimmed empty input targets this record's ID, and input without "where" gets
        /// "WHERE " put in front. For example, "CropYear=0" becomes " WHERE CropYear=0;". Every row
        /// the condition matches receives this one record's values.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.PitSources dbObj, string WhereSql)
        {
            string ret = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // The leading space keeps the condition apart from the last SET value.
            WhereSql = " " + WhereSql + ";";
            try
            {
                ret = "UPDATE PitSources SET ";
                ret += " farmID='" + dbObj.farmID.ToString() + "'";
                ret += ",pitID='" + dbObj.pitID.ToString() + "'";
                ret += ",pitName='" + dbObj.pitName.Replace("'", "''") + "'";
                ret += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                ret += ",CropYear=" + dbObj.CropYear.ToString();
                ret += ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                ret += ",NIncorp=" + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                ret += ",NInject=" + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                ret += ",P205=" + SQLiteRealString.ToSQLiteRealString(dbObj.P205);
                ret += ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                ret += ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                ret += ",DM=" + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                ret += ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                ret += ",SourceID='" + dbObj.SourceID.ToString() + "'";
                ret += ",StorageType='" + dbObj.StorageType.Replace("'", "''") + "'";
                ret += ",StorageUnits='" + dbObj.StorageUnits.Replace("'", "''") + "'";
                ret += ",StorageSize=" + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                ret += ",LoadsPerYear=" + SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                ret += ",TotalPerYear=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                ret += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                ret += ",LiqTotalVol=" + dbObj.LiqTotalVol.ToString();
                ret += ",LiqSolidsStorage=" + dbObj.LiqSolidsStorage.ToString();
                ret += ",LiqPrecip=" + dbObj.LiqPrecip.ToString();
                ret += ",LiqRunoff=" + dbObj.LiqRunoff.ToString();
                ret += ",LiqFreeboard=" + dbObj.LiqFreeboard.ToString();
                ret += ",LiqMOL=" + dbObj.LiqMOL.ToString();
                ret += WhereSql;
            }
            catch
            {
                throw;
            }
            return ret;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.PitSources)obj);
        }

        /// <summary>
        /// Uses the same SET list as the conditional update, always limited to the row whose ID
        /// equals the record's ID; if no such row exists, nothing changes.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.PitSources dbObj)
        {
            string ret = "";
            dbObj.Validate();
            try
            {
                ret = "UPDATE PitSources SET ";
                ret += " farmID='" + dbObj.farmID.ToString() + "'";
                ret += ",pitID='" + dbObj.pitID.ToString() + "'";
                ret += ",pitName='" + dbObj.pitName.Replace("'", "''") + "'";
                ret += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                ret += ",CropYear=" + dbObj.CropYear.ToString();
                ret += ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                ret += ",NIncorp=" + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                ret += ",NInject=" + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                ret += ",P205=" + SQLiteRealString.ToSQLiteRealString(dbObj.P205);
                ret += ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                ret += ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                ret += ",DM=" + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                ret += ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                ret += ",SourceID='" + dbObj.SourceID.ToString() + "'";
                ret += ",StorageType='" + dbObj.StorageType.Replace("'", "''") + "'";
                ret += ",StorageUnits='" + dbObj.StorageUnits.Replace("'", "''") + "'";
                ret += ",StorageSize=" + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
                ret += ",LoadsPerYear=" + SQLiteRealString.ToSQLiteRealString(dbObj.LoadsPerYear);
                ret += ",TotalPerYear=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalPerYear);
                ret += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                ret += ",LiqTotalVol=" + dbObj.LiqTotalVol.ToString();
                ret += ",LiqSolidsStorage=" + dbObj.LiqSolidsStorage.ToString();
                ret += ",LiqPrecip=" + dbObj.LiqPrecip.ToString();
                ret += ",LiqRunoff=" + dbObj.LiqRunoff.ToString();
                ret += ",LiqFreeboard=" + dbObj.LiqFreeboard.ToString();
                ret += ",LiqMOL=" + dbObj.LiqMOL.ToString();
                ret += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Has no WHERE clause and no trailing semicolon, and removes every PitSources row for all
        /// farms.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM PitSources";
        }

        /// <summary>
        /// A direct cast, so a non-PitSources argument throws InvalidCastException.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.PitSources)obj);
        }

        /// <summary>
        /// Needs only the ID, so Validate is not called; a null record throws
        /// NullReferenceException, which the catch rethrows.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.PitSources dbObj)
        {
            string ret = "";
            try
            {
                ret = "DELETE FROM PitSources WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return ret;
        }

    }
}
