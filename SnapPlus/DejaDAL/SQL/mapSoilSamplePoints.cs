/*
 * Builds SQLite statement text for the mapSoilSamplePoints table, where each row ties a sample
 * point to a farm and a field. Static builders return CREATE TABLE, INSERT OR REPLACE, UPDATE and
 * DELETE strings without running them, and the constructor collects them as delegates in the
 * getSql held by SqlItem. The object overloads cast or dispatch to typed overloads, which read the
 * record's columns. Text is quoted with single quotes doubled, HasChanged is written as 1 or 0,
 * and Guids are quoted strings.
 */
using System;
using System.Text;
using System.Linq;
using SnapPlus.Abstract;
using DejaVu;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
	public class mapSoilSamplePoints
	{
		#region Setup
		private getSql _sqlItem;
		public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }
		
		public static string CommandText
		{
			get { return "SELECT * FROM mapSoilSamplePoints"; }
		}
		
		/// <summary>
		/// Every table class fills a getSql the same way, so callers can handle this table through
		/// SqlItem alone.
		/// </summary>
		public mapSoilSamplePoints()
		{
			getSql item = new getSql();
			item.CommandText = CommandText;
			item.Create = getSqlCreate;
			item.OrderBy = getSqlOrderBy;
			item.DeleteAll = getSqlDeleteAll;
			item.DeleteAllByID = getSqlDeleteByID;
			item.Insert = getSqlInsert;
			item.UpdateWhere = getSqlUpdateWhere;
			item.UpdateByID = getSqlUpdateByID;
			this.SqlItem = item;
		}
		#endregion
		
		#region SqlCreate
		/// <summary>
		/// Running this again does nothing once the table exists. Since every insert lists all
		/// twelve columns, the Default values matter only for rows written by other statements.
		/// </summary>
		public static string getSqlCreate()
		{
			string tmp = "";
			
			tmp += "CREATE TABLE IF NOT EXISTS mapSoilSamplePoints ("; 
			tmp += "ID					Guid,"; 
			tmp += "farmID				Guid,"; 
			tmp += "fieldID				Guid,"; 
			tmp += "SnapMapFarmID		Text,"; 
			tmp += "SnapMapFieldID		Text,"; 
			tmp += "SnapMapFeatureID	Text,"; 
			tmp += "SnapMapUniqueID		Text,"; 
			tmp += "HasChanged     		Boolean 	Not Null Default '1',"; 
			tmp += "SampleName			Text 	Default '',"; 
			tmp += "SoilSymbol			Text 	Default '',"; 
			tmp += "Notes				Text	Not Null Default '',"; 
			tmp += "GeoFeature			Text	Not Null Default '',"; 
			tmp += "CONSTRAINT pk_ID 		PRIMARY KEY (ID),";
			// farmID has no ON DELETE action, so under enforced foreign keys a Farms row still
			// referenced here cannot be deleted. The fieldID key cascades instead, and deleting
			// the mapFields row removes its sample points.
			tmp += "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
			tmp += "CONSTRAINT fk_mapID	    FOREIGN KEY (fieldID)	    REFERENCES mapFields(fieldID)    ON DELETE CASCADE)";
			tmp += ";";
			
			return tmp;
		}
		#endregion
		
		#region OrderBy
		public static string getSqlOrderBy()
		{			
			return "";
		}
		#endregion
		
		#region Insert
		/// <summary>
		/// Matches exact types only. A single record or an UndoRedoList of records is handled, and
		/// any other object returns an empty string instead of throwing.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string strSql = "";
			
			Type type = obj.GetType();
			
			if(type.Equals(typeof(SnapPlus.DejaDAL.mapSoilSamplePoints)))
			{
				strSql = getSqlInsert((SnapPlus.DejaDAL.mapSoilSamplePoints)obj);
			}
			else if(type.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.mapSoilSamplePoints>)))
			{
				strSql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.mapSoilSamplePoints>)obj);
			}
			
			return strSql;
		}
		
		/// <summary>
		/// Appends one insert per dirty record in list order. Clean records add nothing, so a list
		/// with no dirty records yields "".
		/// </summary>
		public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.mapSoilSamplePoints> dbObjs)
		{
			int capacity = 200;
			
			// Picks only the initial buffer size, 200 or, above 200 records, 2048 characters; it
			// caps nothing.
			if(dbObjs.Count > 200)
			{
				capacity = 2048;
			}
			
			System.Text.StringBuilder strSql = new System.Text.StringBuilder("", capacity);
			
			foreach(SnapPlus.DejaDAL.mapSoilSamplePoints dbObj in dbObjs)
			{
				strSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			
			return strSql.ToString();
		}
		
		/// <summary>
		/// Always produces a statement. A row with the same ID is replaced, so this serves both new
		/// and edited points.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.mapSoilSamplePoints dbObj)
		{
			string strSql = "";
			
			dbObj.Validate();
			
			try
			{
				strSql = "INSERT OR REPLACE INTO mapSoilSamplePoints";
				strSql += " (ID,farmID,fieldID,SnapMapFarmID,SnapMapFieldID,SnapMapFeatureID,SnapMapUniqueID,HasChanged,SampleName,SoilSymbol,Notes,GeoFeature)";
				strSql += " VALUES (";
				strSql += " '" + dbObj.ID.ToString() + "'";
				strSql += ",'" + dbObj.farmID.ToString() + "'";
				strSql += ",'" + dbObj.fieldID.ToString() + "'";
				// Quotes are doubled so the text cannot close its literal early; a null value
				// would throw here.
				strSql += ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				strSql += ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
				strSql += ",'" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
				strSql += ",'" + dbObj.SnapMapUniqueID.Replace("'", "''") + "'";
				strSql += "," + Convert.ToInt32(dbObj.HasChanged).ToString();
				strSql += ",'" + dbObj.SampleName.Replace("'", "''") + "'";
				strSql += ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
				strSql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
				strSql += ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
				strSql += ");";
			}
			catch
			{
				throw;
			}
			
			return strSql;
		}
		
		/// <summary>
		/// Builds the statement only when the record's IsDirty is true, so the batch builder skips
		/// unchanged points.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.mapSoilSamplePoints dbObj, bool IsDirty)
		{
			string strSql = "";
			
			dbObj.Validate();
			
			try
			{
				if(dbObj.IsDirty == true)
				{
					strSql = "INSERT OR REPLACE INTO mapSoilSamplePoints";
					strSql += " (ID,farmID,fieldID,SnapMapFarmID,SnapMapFieldID,SnapMapFeatureID,SnapMapUniqueID,HasChanged,SampleName,SoilSymbol,Notes,GeoFeature)";
					strSql += " VALUES (";
					strSql += " '" + dbObj.ID.ToString() + "'";
					strSql += ",'" + dbObj.farmID.ToString() + "'";
					strSql += ",'" + dbObj.fieldID.ToString() + "'";
					strSql += ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
					strSql += ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
					strSql += ",'" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
					strSql += ",'" + dbObj.SnapMapUniqueID.Replace("'", "''") + "'";
					strSql += "," + Convert.ToInt32(dbObj.HasChanged).ToString();
					strSql += ",'" + dbObj.SampleName.Replace("'", "''") + "'";
					strSql += ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
					strSql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
					strSql += ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
					strSql += ");";
				}
			}
			catch
			{
				throw;
			}
			
			return strSql;
		}
		
		#endregion
		
		#region Update
		/// <summary>
		/// The cast throws InvalidCastException for anything that is not a mapSoilSamplePoints.
		/// </summary>
		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.DejaDAL.mapSoilSamplePoints)obj, WhereSql);
		}

		/// <summary>
		/// ID is not in the SET list. The record's values go to every row the caller's condition
		/// matches, which may be more than one row.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.mapSoilSamplePoints dbObj, string WhereSql)
		{
			string strSql = "";
			
			dbObj.Validate();
			
			WhereSql = WhereSql.Trim();
			
			// An empty or all-blank condition becomes a match on this record's ID.
			if(WhereSql.Length == 0)
			{
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if(WhereSql.ToLower().Contains("where") == false)
			{
				// Only a condition without "where" in any letter case gets the keyword added, so
				// both "ID='a'" and "WHERE ID='a'" end up as one WHERE.
				WhereSql = "WHERE " + WhereSql;
			}
			
			// Adds a leading space to separate the clause from the last SET item and closes the
			// statement with a semicolon.
			WhereSql = " " + WhereSql + ";";
			
			try
			{
				strSql = "UPDATE mapSoilSamplePoints SET ";
				strSql += " farmID='" + dbObj.farmID.ToString() + "'";
				strSql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
				strSql += ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				strSql += ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
				strSql += ",SnapMapFeatureID='" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
				strSql += ",SnapMapUniqueID='" + dbObj.SnapMapUniqueID.Replace("'", "''") + "'";
				strSql += ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				strSql += ",SampleName='" + dbObj.SampleName.Replace("'", "''") + "'";
				strSql += ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
				strSql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				strSql += ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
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
			return getSqlUpdateByID((SnapPlus.DejaDAL.mapSoilSamplePoints)obj);
		}
		
		/// <summary>
		/// Matches on the record's own ID and rewrites all eleven other columns, so an update here
		/// cannot move a row to a new ID.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.mapSoilSamplePoints dbObj)
		{
			string strSql = "";
			
			dbObj.Validate();
			
			try
			{
				strSql = "UPDATE mapSoilSamplePoints SET ";
				strSql += " farmID='" + dbObj.farmID.ToString() + "'";
				strSql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
				strSql += ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				strSql += ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
				strSql += ",SnapMapFeatureID='" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
				strSql += ",SnapMapUniqueID='" + dbObj.SnapMapUniqueID.Replace("'", "''") + "'";
				strSql += ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				strSql += ",SampleName='" + dbObj.SampleName.Replace("'", "''") + "'";
				strSql += ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
				strSql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				strSql += ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
				strSql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}					
			
			return strSql;
		}
		#endregion
		
		#region Delete
		
		/// <summary>
		/// Removes every row.
		/// </summary>
		public static string getSqlDeleteAll()
		{
			return "DELETE FROM mapSoilSamplePoints";
		}
		
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.DejaDAL.mapSoilSamplePoints)obj);
		}
		
		/// <summary>
		/// Builds the delete from the ID alone, without calling Validate.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.mapSoilSamplePoints dbObj)
		{
			string strSql = "";
			try
			{
				strSql = "DELETE FROM mapSoilSamplePoints WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			
			return strSql;
		}

		#endregion

	}
}
