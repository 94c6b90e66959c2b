namespace SnapPlus.DejaDAL.SQL
{
	using System;
	using System.Linq;
	using System.Text;
	using DejaVu.Collections.Generic;
	using SnapPlus.SQL;
	
	public class mapFeatures
	{
		private getSql _sqlItem;
		
		#region getSql Methods
		 
		public mapFeatures()
		{
			// Filled as a local value and stored through SqlItem only after every builder is
			// bound.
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
		/// Reads all fourteen columns of every row, unfiltered and unordered.
		/// </summary>
		public static string CommandText
		{
			get
			{
				return "SELECT * FROM mapFeatures";
			}
		}

		/// <summary>
		/// IF NOT EXISTS keeps repeated calls from failing once the table exists. IsActive and
		/// HasChanged default to 1 and BufferFeet to -1, but these defaults only reach rows written
		/// by statements that omit the column, since the builders here always supply all fourteen.
		/// Besides ID, only SnapMapFarmID and SnapMapPointID lack Not Null.
		/// </summary>
		public static string getSqlCreate()
		{
			string sqlItem = "";
			
			sqlItem = sqlItem + "CREATE TABLE IF NOT EXISTS mapFeatures (";
			sqlItem = sqlItem + "ID\t\t\t\t\tGuid,";
			sqlItem = sqlItem + "SnapMapFarmID\t\tText,";
			sqlItem = sqlItem + "SnapMapPointID\t\tText,";
			sqlItem = sqlItem + "IsActive       \t\tBoolean \tNot Null Default '1',";
			sqlItem = sqlItem + "HasChanged     \t\tBoolean \tNot Null Default '1',";
			sqlItem = sqlItem + "AutoBuffer     \t\tBoolean \tNot Null Default '0',";
			sqlItem = sqlItem + "BufferFeet\t\t\tInteger\t\tNot Null Default '-1',";
			sqlItem = sqlItem + "FeatureClass\t\tText\t\tNot Null Default '',";
			sqlItem = sqlItem + "FeatureCode\t\t\tInteger\t\tNot Null Default '0',";
			sqlItem = sqlItem + "FeatureType\t\t\tText\t\tNot Null Default '',";
			sqlItem = sqlItem + "FeatureCategory\t\tInteger\t\tNot Null Default '0',";
			sqlItem = sqlItem + "Name\t\t\t\tText\t\tNot Null Default '',";
			sqlItem = sqlItem + "Notes\t\t\t\tText\t\tNot Null Default '',";
			sqlItem = sqlItem + "GeoFeature\t\t\tText\t\tNot Null Default '',";
			sqlItem = sqlItem + "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID))";
			
			sqlItem = sqlItem + ";";
			
			return sqlItem;
		}
		
		/// <summary>
		/// Returns an empty string, so this table has no ordering clause.
		/// </summary>
		public static string getSqlOrderBy()
		{
			string sqlItem = "";
			
			return sqlItem;
		}
		
		/// <summary>
		/// Matches the runtime type exactly; an object of any other type, derived types included,
		/// produces an empty string rather than an error, while a null obj throws at GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string sqlItem = "";
			Type objType = obj.GetType();
			
			if (objType.Equals(typeof(SnapPlus.DejaDAL.mapFeatures)))
			{
				sqlItem = getSqlInsert((SnapPlus.DejaDAL.mapFeatures)(obj));
			}

			else if (objType.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.mapFeatures>)))
			{
				sqlItem = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.mapFeatures>)(obj));
			}
			return sqlItem;
		}
		
		public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.mapFeatures> dbObjs)
		{
			// Capacity hint only: a list of 201 or more items starts the builder at 2048
			// characters, a smaller one at 200; the output length is not limited by it.
			int builderSize = 200;
			if (dbObjs.Count > builderSize)
			{
				builderSize = 2048;
			}
			StringBuilder sqlBuilder = new StringBuilder("", builderSize);

			foreach (SnapPlus.DejaDAL.mapFeatures dbObj in dbObjs)
			{
				// Each statement already ends in a semicolon, so appending them back to back gives
				// a batch of statements; clean items append nothing.
				sqlBuilder.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			
			return sqlBuilder.ToString();
		}
		
		/// <summary>
		/// Writes the statement even for clean objects; Validate runs first and any exception it
		/// raises propagates.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.mapFeatures dbObj)
		{
			string sqlItem = "";
			dbObj.Validate();
			
			try
			{
				sqlItem = "INSERT OR REPLACE INTO mapFeatures";
				sqlItem = sqlItem + " (ID,SnapMapFarmID,SnapMapPointID,IsActive,HasChanged,AutoBuffer,BufferFeet,FeatureClass,FeatureCode,FeatureType,FeatureCategory,Name,Notes,GeoFeature)";
				sqlItem = sqlItem + " VALUES (";
				sqlItem = sqlItem + " '" + dbObj.ID.ToString() + "'";
				// Text values are enclosed in single quotes with embedded quotes doubled, so a
				// Name of it's is written as 'it''s'; numeric columns such as BufferFeet and
				// FeatureCode are written unquoted, so a BufferFeet of -1 appears as ,-1.
				sqlItem = sqlItem + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",'" + dbObj.SnapMapPointID.Replace("'", "''") + "'";
				sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.IsActive).ToString();
				sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.HasChanged).ToString();
				sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.AutoBuffer).ToString();
				sqlItem = sqlItem + "," + dbObj.BufferFeet.ToString();
				sqlItem = sqlItem + ",'" + dbObj.FeatureClass.Replace("'", "''") + "'";
				sqlItem = sqlItem + "," + dbObj.FeatureCode.ToString();
				sqlItem = sqlItem + ",'" + dbObj.FeatureType.Replace("'", "''") + "'";
				sqlItem = sqlItem + "," + dbObj.FeatureCategory.ToString();
				sqlItem = sqlItem + ",'" + dbObj.Name.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",'" + dbObj.Notes.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
				sqlItem = sqlItem + ");";
			}
			
			catch
			{
				// Rethrows the caught exception unchanged, so callers see the original error and
				// stack trace.
				throw;
			}
			
			return sqlItem;
		}

		public static string getSqlInsert(SnapPlus.DejaDAL.mapFeatures dbObj, bool IsDirty)
		{
			string sqlItem = "";
			dbObj.Validate();
			
			try
			{
				// Only dirty objects produce a statement; a clean one yields an empty string that
				// the list overload appends as nothing.
				if (dbObj.IsDirty)
				{
					sqlItem = "INSERT OR REPLACE INTO mapFeatures";
					sqlItem = sqlItem + " (ID,SnapMapFarmID,SnapMapPointID,IsActive,HasChanged,AutoBuffer,BufferFeet,FeatureClass,FeatureCode,FeatureType,FeatureCategory,Name,Notes,GeoFeature)";
					sqlItem = sqlItem + " VALUES (";
					sqlItem = sqlItem + " '" + dbObj.ID.ToString() + "'";
					sqlItem = sqlItem + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
					sqlItem = sqlItem + ",'" + dbObj.SnapMapPointID.Replace("'", "''") + "'";
					sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.IsActive).ToString();
					sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.HasChanged).ToString();
					sqlItem = sqlItem + "," + Convert.ToInt32(dbObj.AutoBuffer).ToString();
					sqlItem = sqlItem + "," + dbObj.BufferFeet.ToString();
					sqlItem = sqlItem + ",'" + dbObj.FeatureClass.Replace("'", "''") + "'";
					sqlItem = sqlItem + "," + dbObj.FeatureCode.ToString();
					sqlItem = sqlItem + ",'" + dbObj.FeatureType.Replace("'", "''") + "'";
					sqlItem = sqlItem + "," + dbObj.FeatureCategory.ToString();
					sqlItem = sqlItem + ",'" + dbObj.Name.Replace("'", "''") + "'";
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
			// The cast throws InvalidCastException for any other type; a null obj passes the cast
			// and then throws when Validate is called on it.
			return getSqlUpdateWhere((SnapPlus.DejaDAL.mapFeatures)obj, WhereSql);
		}
		
		//Update by WhereSql
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.mapFeatures dbObj, string WhereSql)
		{
			string sqlItem = "";
			dbObj.Validate();
			
			// A blank condition becomes a match on this object's ID. A condition like Name='Well'
			// has no where, so it gets WHERE prefixed and becomes " WHERE Name='Well';"; one
			// already starting with where, such as where IsActive=0, is kept as written.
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
				// The SET list covers every column but ID, which only appears in the WHERE clause,
				// so the key itself is never rewritten.
				sqlItem = "UPDATE mapFeatures SET ";
				sqlItem = sqlItem + " SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",SnapMapPointID='" + dbObj.SnapMapPointID.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				sqlItem = sqlItem + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				sqlItem = sqlItem + ",AutoBuffer=" + Convert.ToInt32(dbObj.AutoBuffer).ToString();
				sqlItem = sqlItem + ",BufferFeet=" + dbObj.BufferFeet.ToString();
				sqlItem = sqlItem + ",FeatureClass='" + dbObj.FeatureClass.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",FeatureCode=" + dbObj.FeatureCode.ToString();
				sqlItem = sqlItem + ",FeatureType='" + dbObj.FeatureType.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",FeatureCategory=" + dbObj.FeatureCategory.ToString();
				sqlItem = sqlItem + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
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
			return getSqlUpdateByID((SnapPlus.DejaDAL.mapFeatures)obj);
		}
		
		/// <summary>
		/// Builds the same SET list as the where-based update but always targets the row whose ID
		/// equals the object's own, so an object with no stored row updates nothing.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.mapFeatures dbObj)
		{
			string sqlItem = "";
			dbObj.Validate();
			
			try
			{
				sqlItem = "UPDATE mapFeatures SET ";
				sqlItem = sqlItem + " SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",SnapMapPointID='" + dbObj.SnapMapPointID.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				sqlItem = sqlItem + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				sqlItem = sqlItem + ",AutoBuffer=" + Convert.ToInt32(dbObj.AutoBuffer).ToString();
				sqlItem = sqlItem + ",BufferFeet=" + dbObj.BufferFeet.ToString();
				sqlItem = sqlItem + ",FeatureClass='" + dbObj.FeatureClass.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",FeatureCode=" + dbObj.FeatureCode.ToString();
				sqlItem = sqlItem + ",FeatureType='" + dbObj.FeatureType.Replace("'", "''") + "'";
				sqlItem = sqlItem + ",FeatureCategory=" + dbObj.FeatureCategory.ToString();
				sqlItem = sqlItem + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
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
			// No WHERE clause: every mapFeatures row is removed.
			return "DELETE FROM mapFeatures";
		}

		public static string getSqlDeleteByID(object obj)
		{
			// Casts like the other object overloads, so a non-mapFeatures argument throws
			// InvalidCastException.
			return getSqlDeleteByID((SnapPlus.DejaDAL.mapFeatures)obj);
		}
		
//		Delete Single Record
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.mapFeatures dbObj)
		{
			string sqlItem = "";
			
			try
			{
				// Only ID is read and Validate is skipped, so a feature that fails validation can
				// still be deleted.
				sqlItem = "DELETE FROM mapFeatures WHERE (ID='" + dbObj.ID.ToString() + "');";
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
