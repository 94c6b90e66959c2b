/*
 * Generates the SQLite statements that create, read, insert, update and delete rows of the
 * RotationApplications table. Static builders validate a SnapPlus.SharedDAL.RotationApplications
 * entity and write its values into the SQL as literals, doubling single quotes in text fields. The
 * constructor binds those builders into a getSql record. SQLookup keeps one such record per entity
 * type, so generic data code can fetch the right SQL by type. Each object-typed overload casts or
 * type-checks its argument and forwards to the strongly typed overload that builds the text.
 */
using System;
using System.Text;
using System.Collections.Generic;

using SnapPlus.SQL;
using SnapPlus;

namespace SnapPlus.SharedDAL.SQL
{
    public class RotationApplications
    {
        /// <summary>
        /// Holds the delegate bundle built in the constructor and is exposed through SqlItem.
        /// </summary>
        private getSql _sqlItem;
        
        /// <summary>
        /// Method groups become delegates here. For Insert, UpdateWhere, UpdateByID and
        /// DeleteAllByID the compiler picks the object-taking overloads, because only those match
        /// the getSql delegate signatures.
        /// </summary>
        public RotationApplications()
        {
            getSql newItem = new getSql();
            newItem.CommandText = CommandText;
            newItem.Create = getSqlCreate;
            newItem.OrderBy = getSqlOrderBy;
            newItem.DeleteAll = getSqlDeleteAll;
            newItem.DeleteAllByID = getSqlDeleteByID;
            newItem.Insert = getSqlInsert;
            newItem.UpdateWhere = getSqlUpdateWhere;
            newItem.UpdateByID = getSqlUpdateByID;
            SqlItem = newItem;
        }
        
        #region Properties

        /// <summary>
        /// getSql is a struct, so the getter hands out a copy; to replace one delegate, assign a
        /// whole new getSql.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        
        /// <summary>
        /// Carries no ORDER BY; the ordering clause comes separately from getSqlOrderBy.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM RotationApplications"; }
        }

        #endregion
        
        #region Methods

        #region SQL

        /// <summary>
        /// IF NOT EXISTS makes a rerun harmless once the table exists. Both foreign keys cascade,
        /// so when SQLite foreign key enforcement is on, deleting the owning RotationNames row or
        /// RotationCropData row also removes the matching applications.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql = "";
            sql = sql + "CREATE TABLE IF NOT EXISTS RotationApplications (";
            sql = sql + "    ID				Guid,";
            sql = sql + "farmID			Guid Not Null,";
            sql = sql + "rotationID		Guid Not Null,";
            sql = sql + "rotYearID		Guid Not Null,";
            sql = sql + "sourceID		Guid Not Null,";
            sql = sql + "sourceName		Text,";
            sql = sql + "SourceClass		Text,";
            // A row inserted without these columns gets SeasonCode 0 and Season text Fall.
            sql = sql + "SeasonCode		Integer	 	Not Null Default '0',";
            sql = sql + "Season			Text		Not Null Default 'Fall',";
            sql = sql + "SpreadMethod	Integer	Default '0',";
            sql = sql + "Rate			Real	Default '0',";
            sql = sql + "appTime			Text		Not Null Default '',";
            sql = sql + "Notes			Text		Not Null Default '',";
            sql = sql + "CONSTRAINT pk_ID		PRIMARY KEY (ID),";
			sql = sql + "CONSTRAINT fk_rotationID FOREIGN KEY (rotationID)	REFERENCES RotationNames(ID)	ON DELETE CASCADE,";
			sql = sql + "CONSTRAINT fk_rotYearID  FOREIGN KEY (rotYearID)	REFERENCES RotationCropData(ID)	ON DELETE CASCADE)";
            sql = sql + ";";
            return sql;
        }
       
        /// <summary>
        /// Returned without a leading space; sorts by SeasonCode first, then by sourceName within
        /// equal codes.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string sql = "";
            sql = sql + "ORDER BY SeasonCode,sourceName";
            return sql;
        }

        #region SQL INSERT

        /// <summary>
        /// Dispatches on the exact runtime type. A subclass of the entity, or any collection other
        /// than this List type, falls through and yields an empty string; a null argument throws at
        /// GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sql = "";
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.SharedDAL.RotationApplications)))
            {
                sql = getSqlInsert((SnapPlus.SharedDAL.RotationApplications)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.SharedDAL.RotationApplications>)))
            {
                sql = getSqlInsert((List<SnapPlus.SharedDAL.RotationApplications>)obj);
            }
            return sql;
        }
        
        /// <summary>
        /// Each single statement ends in a semicolon, so the result is one multi-statement script,
        /// and an empty list yields an empty string. The 200 or 2048 figure is only the builder's
        /// starting capacity; it grows as needed.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.SharedDAL.RotationApplications> dbObjs)
        {
            int capacity = 200;
            if (dbObjs.Count > 200) capacity = 2048;
            StringBuilder sql = new StringBuilder("", capacity);
            foreach (SnapPlus.SharedDAL.RotationApplications dbObj in dbObjs)
            {
                sql.Append(getSqlInsert(dbObj,dbObj.IsDirty));
            }
            return sql.ToString();
        }
        
		/// <summary>
		/// Validate runs before any text is built, so an entity that fails it throws here and no
		/// SQL is produced. INSERT OR REPLACE overwrites an existing row with the same ID instead
		/// of raising a primary-key error.
		/// </summary>
		public static string getSqlInsert(SnapPlus.SharedDAL.RotationApplications dbObj)
        {
            string sql = "";
			dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO RotationApplications";
                sql = sql + " (ID,farmID,rotationID,rotYearID,sourceID,sourceName,SourceClass,SeasonCode,Season,SpreadMethod,Rate,appTime,Notes)";
                sql = sql + " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + ",'" + dbObj.farmID.ToString() + "'";
                sql = sql + ",'" + dbObj.rotationID.ToString() + "'";
                sql = sql + ",'" + dbObj.rotYearID.ToString() + "'";
                sql = sql + ",'" + dbObj.sourceID.ToString() + "'";
                // Doubling quotes keeps text inside its literal; for example, a sourceName of
                // Dairy's mix is written as 'Dairy''s mix'.
                sql = sql + ",'" + dbObj.sourceName.Replace("'","''") + "'";
                sql = sql + ",'" + dbObj.SourceClass.Replace("'","''") + "'";
                // Integer fields go in unquoted via ToString; Guid fields are quoted but need no
                // escaping.
                sql = sql + "," + dbObj.SeasonCode.ToString();
                sql = sql + ",'" + dbObj.Season.Replace("'","''") + "'";
                sql = sql + "," + dbObj.SpreadMethod.ToString();
                // Rate is formatted through SQLiteRealString rather than a plain ToString.
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sql = sql + ",'" + dbObj.appTime.Replace("'","''") + "'";
                sql = sql + ",'" + dbObj.Notes.Replace("'","''") + "'";
                sql = sql + ")";
                sql = sql + ";";
            }
            catch
            { throw; }
            return sql;
        }

		/// <summary>
		/// Produces the same column list and values as the single-argument overload; the list
		/// overload calls this form for each item.
		/// </summary>
		public static string getSqlInsert(SnapPlus.SharedDAL.RotationApplications dbObj, bool IsDirty)
        {
            string sql = "";
			dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO RotationApplications";
                sql = sql + " (ID,farmID,rotationID,rotYearID,sourceID,sourceName,SourceClass,SeasonCode,Season,SpreadMethod,Rate,appTime,Notes)";
                sql = sql + " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + ",'" + dbObj.farmID.ToString() + "'";
                sql = sql + ",'" + dbObj.rotationID.ToString() + "'";
                sql = sql + ",'" + dbObj.rotYearID.ToString() + "'";
                sql = sql + ",'" + dbObj.sourceID.ToString() + "'";
                sql = sql + ",'" + dbObj.sourceName.Replace("'","''") + "'";
                sql = sql + ",'" + dbObj.SourceClass.Replace("'","''") + "'";
                sql = sql + "," + dbObj.SeasonCode.ToString();
                sql = sql + ",'" + dbObj.Season.Replace("'","''") + "'";
                sql = sql + "," + dbObj.SpreadMethod.ToString();
                sql = sql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sql = sql + ",'" + dbObj.appTime.Replace("'","''") + "'";
                sql = sql + ",'" + dbObj.Notes.Replace("'","''") + "'";
                sql = sql + ")";
                sql = sql + ";";
            }
            catch
            { throw; }
            return sql;
        }

        #endregion SQL INSERT


        #region SQL UPDATE

        /// <summary>
        /// Any argument that is not the entity type throws InvalidCastException at the cast.
        /// </summary>
        public static string getSqlUpdateWhere(object obj,string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.SharedDAL.RotationApplications)obj,WhereSql);
        }
        
		/// <summary>
		/// The where text is trimmed first. If it is empty it becomes a match on this entity's ID;
		/// otherwise WHERE is prefixed unless the text already contains "where" in any letter case.
		/// Example: "farmID='abc'" becomes " WHERE farmID='abc';" after the SET list. The condition
		/// is inserted verbatim, so the caller must supply valid, escaped SQL.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.SharedDAL.RotationApplications dbObj,string WhereSql)
        {
            string sql = "";
			dbObj.Validate();
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0)
			{
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else
			{
				if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE " + WhereSql; 
			}
			WhereSql = " " + WhereSql + ";";
            try
            {
                // ID never appears in the SET list, so an update does not change a row's key.
                sql = "UPDATE RotationApplications SET ";
                sql = sql + " farmID='" + dbObj.farmID.ToString() + "'";
                sql = sql + ",rotationID='" + dbObj.rotationID.ToString() + "'";
                sql = sql + ",rotYearID='" + dbObj.rotYearID.ToString() + "'";
                sql = sql + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sql = sql + ",sourceName='" + dbObj.sourceName.Replace("'","''") + "'";
                sql = sql + ",SourceClass='" + dbObj.SourceClass.Replace("'","''") + "'";
                sql = sql + ",SeasonCode=" + dbObj.SeasonCode.ToString();
                sql = sql + ",Season='" + dbObj.Season.Replace("'","''") + "'";
                sql = sql + ",SpreadMethod=" + dbObj.SpreadMethod.ToString();
                sql = sql + ",Rate=" + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sql = sql + ",appTime='" + dbObj.appTime.Replace("'","''") + "'";
                sql = sql + ",Notes='" + dbObj.Notes.Replace("'","''") + "'";
                sql = sql + WhereSql;
            }
            catch
            { throw; }
            return sql;
        }

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.SharedDAL.RotationApplications)obj);
		}
		
		/// <summary>
		/// Sets every non-key column and targets only the row whose ID matches the entity.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.SharedDAL.RotationApplications dbObj)
        {
            string sql = "";
			dbObj.Validate();
            try
            {
                sql = "UPDATE RotationApplications SET ";
                sql = sql + " farmID='" + dbObj.farmID.ToString() + "'";
                sql = sql + ",rotationID='" + dbObj.rotationID.ToString() + "'";
                sql = sql + ",rotYearID='" + dbObj.rotYearID.ToString() + "'";
                sql = sql + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sql = sql + ",sourceName='" + dbObj.sourceName.Replace("'","''") + "'";
                sql = sql + ",SourceClass='" + dbObj.SourceClass.Replace("'","''") + "'";
                sql = sql + ",SeasonCode=" + dbObj.SeasonCode.ToString();
                sql = sql + ",Season='" + dbObj.Season.Replace("'","''") + "'";
                sql = sql + ",SpreadMethod=" + dbObj.SpreadMethod.ToString();
                sql = sql + ",Rate=" + SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sql = sql + ",appTime='" + dbObj.appTime.Replace("'","''") + "'";
                sql = sql + ",Notes='" + dbObj.Notes.Replace("'","''") + "'";
                sql = sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            { throw; }
            return sql;
        }
		
        #endregion SQL UPDATE


        #region SQL DELETE

        /// <summary>
        /// Has no WHERE clause, so it removes every row in the table.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM RotationApplications";
        }
        
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.SharedDAL.RotationApplications)obj);
        }
        
		/// <summary>
		/// Unlike insert and update, this does not call Validate; it reads only the ID.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.SharedDAL.RotationApplications dbObj)
        {
            string sql = "";
            try
            {
                sql = "DELETE FROM RotationApplications WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            { throw; }
            return sql;
        }
        
        #endregion SQL DELETE

        #endregion SQL

        #endregion Methods
    }
}
