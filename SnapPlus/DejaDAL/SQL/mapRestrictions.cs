namespace SnapPlus.DejaDAL.SQL
{
	using System;
	using System.Linq;
	using System.Text;
	using DejaVu.Collections.Generic;
	using SnapPlus.SQL;
	
	public class mapRestrictions
	{
		/// <summary>
		/// Bundle built by the constructor; SqlItem exposes it for reading and replacement.
		/// </summary>
		private getSql _sqlItem;
		
		#region getSql Methods
		 
		public mapRestrictions()
		{
			// Each builder is bound on this local value before it is stored, so SqlItem never
			// holds a partly filled bundle.
			getSql in_sqlItem = default(getSql);
			in_sqlItem.CommandText = CommandText;
			in_sqlItem.Create = getSqlCreate;
			in_sqlItem.OrderBy = getSqlOrderBy;
			in_sqlItem.DeleteAll = getSqlDeleteAll;
			in_sqlItem.DeleteAllByID = getSqlDeleteByID;
			in_sqlItem.Insert = getSqlInsert;
			in_sqlItem.UpdateWhere = getSqlUpdateWhere;
			in_sqlItem.UpdateByID = getSqlUpdateByID;
			SqlItem = in_sqlItem;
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
		
		#endregion
		
		#region getSql 'Static' Methods
		
		
		
		/// <summary>
		/// Unfiltered, unordered read of all sixteen columns.
		/// </summary>
		public static string CommandText
		{
			get
			{
				return "SELECT * FROM mapRestrictions";
			}
		}

		/// <summary>
		/// IF NOT EXISTS keeps repeated calls from failing. Columns without Not Null, including the
		/// three real columns and ConduitName, may hold NULL in rows written elsewhere; the
		/// builders here always supply all sixteen values, so column defaults never apply to their
		/// rows.
		/// </summary>
		public static string getSqlCreate()
		{
			string sqlItem = "";
			
			sqlItem = sqlItem + "CREATE TABLE IF NOT EXISTS mapRestrictions (";
			sqlItem = sqlItem + "ID\t\t\t\t\tGuid,";
			sqlItem = sqlItem + "fieldID\t\t\t\tGuid,";
			sqlItem = sqlItem + "SnapMapFarmID\t\tText,";
			sqlItem = sqlItem + "SnapMapFieldID\t\tText,";
			sqlItem = sqlItem + "IsActive       \t\tBoolean \tNot Null Default '1',";
			sqlItem = sqlItem + "IsLocked       \t\tBoolean \tNot Null Default '0',";
			sqlItem = sqlItem + "HasChanged     \t\tBoolean \tNot Null Default '1',";
			sqlItem = sqlItem + "RestrictionCode\t\tInteger\t\tNot Null Default '0',";
			sqlItem = sqlItem + "DrainsToNavWater\tBoolean \tNot Null Default '0',";
			sqlItem = sqlItem + "PercentOfField\t\tReal\t\tDefault '0',";
			sqlItem = sqlItem + "Acres\t\t\t\tReal\t\tDefault '0',";
			sqlItem = sqlItem + "DistanceToField\t\tReal\t\tDefault '0',";
			sqlItem = sqlItem + "ConduitMask\t\t\tInteger\t\tNot Null Default '0',";
			sqlItem = sqlItem + "ConduitName     \tText        Default '',";
			sqlItem = sqlItem + "Notes\t\t\t\tText\t\tNot Null Default '',";
			sqlItem = sqlItem + "GeoFeature\t\t\tText\t\tNot Null Default '',";
			sqlItem = sqlItem + "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID),";
			// When SQLite foreign-key enforcement is on, deleting a mapFields row also deletes
			// every restriction whose fieldID matches it.
			sqlItem = sqlItem + "CONSTRAINT fk_mapID\t    FOREIGN KEY (fieldID)\t    REFERENCES mapFields(fieldID)    ON DELETE CASCADE)";
			
			sqlItem = sqlItem + ";";
			
			return sqlItem;
		}
		
		/// <summary>
		/// Returns an empty string, so no ordering clause is applied.
		/// </summary>
		public static string getSqlOrderBy()
		{
			string sqlItem = "";
			
			return sqlItem;
		}
		
		/// <summary>
		/// Only the exact types mapRestrictions and UndoRedoList&lt;mapRestrictions&gt; produce
		/// SQL; every other argument, subclasses included, returns an empty string, and null throws
		/// at GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string sqlItem = "";
			Type objType = obj.GetType();
			
			if (objType.Equals(typeof(SnapPlus.DejaDAL.mapRestrictions)))
			{
				sqlItem = getSqlInsert((SnapPlus.DejaDAL.mapRestrictions)(obj));
			}

			else if (objType.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.mapRestrictions>)))
			{
				sqlItem = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.mapRestrictions>)(obj));
			}
			return sqlItem;
		}
		
		public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.mapRestrictions> dbObjs)
		{
			// Capacity hint: lists of up to 200 items start at 200 characters, larger ones at
			// 2048; the builder still grows as statements are appended.
			int builderSize = 200;
			if (dbObjs.Count > builderSize)
			{
				builderSize = 2048;
			}
			StringBuilder sqlBuilder = new StringBuilder("", builderSize);

			foreach (SnapPlus.DejaDAL.mapRestrictions dbObj in dbObjs)
			{
				// Clean items contribute an empty string, so a list of five restrictions with one
				// dirty yields a single INSERT OR REPLACE; an empty list yields an empty string.
				sqlBuilder.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			
			return sqlBuilder.ToString();
		}
		
		/// <summary>
		/// Emits the statement whether the object is dirty or not; Validate runs first and its
		/// exceptions propagate through the rethrow below.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.mapRestrictions dbObj)
		{
			string sqlItem = "";
			dbObj.Validate();
			
			try
			{
				sqlItem = "INSERT OR REPLACE INTO mapRestrictions";
				sqlItem = sqlItem + " (ID,fieldID,SnapMapFarmID,SnapMapFieldID,IsActive,IsLocked,HasChanged,RestrictionCode,DrainsToNavWater,PercentOfField,Acres,DistanceToField,ConduitMask,ConduitName,Notes,GeoFeature)";
				sqlItem = sqlItem + " VALUES (";
				sqlItem = sqlItem + " '" + dbObj.ID.ToString() + "'";
				// fieldID is written as a quoted GUID string like ID, which is the value the
				// foreign key compares against mapFields.
				sqlItem = sqlItem + ",'" + dbObj.fieldID.ToString() + "'";
				sqlItem = sqlItem + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
				sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.IsActive).ToString();
				sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.IsLocked).ToString();
				sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.HasChanged).ToString();
				sqlItem = sqlItem + "," + dbObj.RestrictionCode.ToString();
				sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.DrainsToNavWater).ToString();
				// The three real columns are formatted by SQLiteRealString.ToSQLiteRealString,
				// with no quotes added here, unlike the text columns.
				sqlItem = sqlItem + "," + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
				sqlItem = sqlItem + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
				sqlItem = sqlItem + "," + SQLiteRealString.ToSQLiteRealString(dbObj.DistanceToField);
				// ConduitMask and RestrictionCode are written with ToString and no quotes.
				sqlItem = sqlItem + "," + dbObj.ConduitMask.ToString();
				sqlItem = sqlItem + ",'" + dbObj.ConduitName.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",'" + dbObj.Notes.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
				sqlItem = sqlItem + ");";
			}
			
			catch
			{
				// Rethrows unchanged; the try block adds no handling of its own.
				throw;
			}
			
			return sqlItem;
		}

		public static string getSqlInsert(SnapPlus.DejaDAL.mapRestrictions dbObj, bool IsDirty)
		{
			string sqlItem = "";
			dbObj.Validate();
			
			try
			{
				// Only a dirty object produces a statement; otherwise the empty string is returned
				// after Validate has still run.
				if (dbObj.IsDirty)
				{
					sqlItem = "INSERT OR REPLACE INTO mapRestrictions";
					sqlItem = sqlItem + " (ID,fieldID,SnapMapFarmID,SnapMapFieldID,IsActive,IsLocked,HasChanged,RestrictionCode,DrainsToNavWater,PercentOfField,Acres,DistanceToField,ConduitMask,ConduitName,Notes,GeoFeature)";
					sqlItem = sqlItem + " VALUES (";
					sqlItem = sqlItem + " '" + dbObj.ID.ToString() + "'";
					sqlItem = sqlItem + ",'" + dbObj.fieldID.ToString() + "'";
					sqlItem = sqlItem + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
					sqlItem = sqlItem + ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
					sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.IsActive).ToString();
					sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.IsLocked).ToString();
					sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.HasChanged).ToString();
					sqlItem = sqlItem + "," + dbObj.RestrictionCode.ToString();
					sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.DrainsToNavWater).ToString();
					sqlItem = sqlItem + "," + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
					sqlItem = sqlItem + "," + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
					sqlItem = sqlItem + "," + SQLiteRealString.ToSQLiteRealString(dbObj.DistanceToField);
					sqlItem = sqlItem + "," + dbObj.ConduitMask.ToString();
					sqlItem = sqlItem + ",'" + dbObj.ConduitName.Replace("'", "''") + "'";
					sqlItem = sqlItem + ",'" + dbObj.Notes.Replace("'", "''") + "'";
					sqlItem = sqlItem + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
					sqlItem = sqlItem + ");";
				}
			}
			
			catch
			{
				throw;
			}
			
			return sqlItem;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			// A non-mapRestrictions argument throws InvalidCastException at the cast; null passes
			// the cast and throws once Validate is called on it.
			return getSqlUpdateWhere((SnapPlus.DejaDAL.mapRestrictions)obj, WhereSql);
		}
		
		//Update by WhereSql
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.mapRestrictions dbObj, string WhereSql)
		{
			string sqlItem = "";
			dbObj.Validate();
			
			// A blank condition falls back to matching this object's ID. Text without the word
			// where in any case is prefixed, so fieldID='abc' becomes " WHERE fieldID='abc';"
			// after the space and semicolon are added; text such as WHERE IsLocked=0 is kept as
			// given. A null WhereSql throws at Trim.
			WhereSql = WhereSql.Trim();
			
			if (WhereSql.Length == 0)
			{
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			
			else if (!WhereSql.ToLower().Contains("where"))
			{
				WhereSql = "WHERE " + WhereSql;
			}
			
			WhereSql = " " + WhereSql + ";";
			
			try
			{
				// Every column except ID is overwritten, fieldID included, so an update can change
				// fieldID; ID only selects the row.
				sqlItem = "UPDATE mapRestrictions SET ";
				sqlItem = sqlItem + " fieldID='" + dbObj.fieldID.ToString() + "'";
				sqlItem = sqlItem + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				sqlItem = sqlItem + ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
				sqlItem = sqlItem + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				sqlItem = sqlItem + ",RestrictionCode=" + dbObj.RestrictionCode.ToString();
				sqlItem = sqlItem + ",DrainsToNavWater=" + Convert.ToInt32(dbObj.DrainsToNavWater).ToString();
				sqlItem = sqlItem + ",PercentOfField=" + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
				sqlItem = sqlItem + ",Acres=" + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
				sqlItem = sqlItem + ",DistanceToField=" + SQLiteRealString.ToSQLiteRealString(dbObj.DistanceToField);
				sqlItem = sqlItem + ",ConduitMask=" + dbObj.ConduitMask.ToString();
				sqlItem = sqlItem + ",ConduitName='" + dbObj.ConduitName.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
				sqlItem = sqlItem + WhereSql;
			}
			
			catch
			{
				throw;
			}
			
			return sqlItem;
		}

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.DejaDAL.mapRestrictions)obj);
		}
		
		/// <summary>
		/// Same SET list as the where-based update, matched only on the object's own ID.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.mapRestrictions dbObj)
		{
			string sqlItem = "";
			dbObj.Validate();
			
			try
			{
				sqlItem = "UPDATE mapRestrictions SET ";
				sqlItem = sqlItem + " fieldID='" + dbObj.fieldID.ToString() + "'";
				sqlItem = sqlItem + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				sqlItem = sqlItem + ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
				sqlItem = sqlItem + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				sqlItem = sqlItem + ",RestrictionCode=" + dbObj.RestrictionCode.ToString();
				sqlItem = sqlItem + ",DrainsToNavWater=" + Convert.ToInt32(dbObj.DrainsToNavWater).ToString();
				sqlItem = sqlItem + ",PercentOfField=" + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
				sqlItem = sqlItem + ",Acres=" + SQLiteRealString.ToSQLiteRealString(dbObj.Acres);
				sqlItem = sqlItem + ",DistanceToField=" + SQLiteRealString.ToSQLiteRealString(dbObj.DistanceToField);
				sqlItem = sqlItem + ",ConduitMask=" + dbObj.ConduitMask.ToString();
				sqlItem = sqlItem + ",ConduitName='" + dbObj.ConduitName.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
				sqlItem = sqlItem + " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			
			catch
			{
				throw;
			}
			
			return sqlItem;
		}
		
//		Delete All Records
		public static string getSqlDeleteAll()
		{
			// No WHERE clause, so every row in mapRestrictions is removed.
			return "DELETE FROM mapRestrictions";
		}

		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.DejaDAL.mapRestrictions)obj);
		}
		
//		Delete Single Record
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.mapRestrictions dbObj)
		{
			string sqlItem = "";
			
			try
			{
				// Reads only ID; Validate is not called, so deleting needs nothing else from the
				// object.
				sqlItem = "DELETE FROM mapRestrictions WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			
			catch
			{
				throw;
			}
			
			return sqlItem;
		}
		
		#endregion
	}
}
