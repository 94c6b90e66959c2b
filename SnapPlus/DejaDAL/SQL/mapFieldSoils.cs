/*
 * Builds SQLite statement text for the mapFieldSoils table: the CREATE TABLE statement, INSERT OR
 * REPLACE for one record or a list, UPDATE by ID or by a caller's clause, and DELETE. Every
 * builder is static and returns a string without running it. The constructor wraps the builders as
 * delegates in a getSql exposed through SqlItem. Text values are quoted after doubling any single
 * quote, booleans become 1 or 0, Guids are quoted in string form, and REAL columns go through
 * SQLiteRealString. The insert and update builders call the record's Validate before reading any
 * field.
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
	public class mapFieldSoils
	{
		#region Setup
		private getSql _sqlItem;
		public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }
		
		public static string CommandText
		{
			get { return "SELECT * FROM mapFieldSoils"; }
		}
		
		/// <summary>
		/// Packs CommandText and a delegate to each static builder into one getSql, so code holding
		/// only SqlItem can produce this table's SQL.
		/// </summary>
		public mapFieldSoils()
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
		/// IF NOT EXISTS lets this run against a database that already has the table. Defaults such
		/// as 'missing' for County apply only to rows written without that column, and the insert
		/// builders here always list every column.
		/// </summary>
		public static string getSqlCreate()
		{
			string tmp = "";
			
			tmp += "CREATE TABLE IF NOT EXISTS mapFieldSoils ("; 
			tmp += "ID					Guid,"; 
			tmp += "fieldID				Guid,"; 
			tmp += "SnapMapFarmID		Text,"; 
			tmp += "SnapMapFieldID		Text,"; 
			tmp += "HasChanged     		Boolean 	Not Null Default '1',"; 
			tmp += "County				Text		Not Null Default 'missing',"; 
			tmp += "SoilSymbol			Text		Not Null Default 'missing',"; 
			tmp += "PercentOfField		Real		Default '0',"; 
			tmp += "SoilGroup			Text		Not Null Default '',"; 
			tmp += "YieldPotential		Text		Not Null Default '',"; 
			tmp += "K					Real		Default '0',"; 
			tmp += "T					Real		Default '0',"; 
			tmp += "NRestrictions		Text		Default '',"; 
			tmp += "NRestrictionCAFO	Text		Default '',"; 
			tmp += "Notes				Text		Not Null Default '',"; 
			tmp += "GeoFeature			Text		Not Null Default '',"; 
			tmp += "CONSTRAINT pk_ID 		PRIMARY KEY (ID),";
			// The fieldID key refers to mapFields(fieldID) with ON DELETE CASCADE, so where SQLite
			// enforces foreign keys, deleting a mapFields row also deletes its soil rows.
			tmp += "CONSTRAINT fk_mapID	    FOREIGN KEY (fieldID)	    REFERENCES mapFields(fieldID)    ON DELETE CASCADE)";
			tmp += ";";
			
			return tmp;
		}
		#endregion
		
		#region OrderBy
		/// <summary>
		/// Returns an empty string, so no ordering is supplied for this table.
		/// </summary>
		public static string getSqlOrderBy()
		{			
			return "";
		}
		#endregion
		
		#region Insert
		/// <summary>
		/// Dispatches on the exact runtime type. A record gets the unconditional single-row insert
		/// and an UndoRedoList of records gets the batch. Anything else, including a subclass of
		/// either, yields an empty string, and a null argument throws at GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string strSql = "";
			
			Type type = obj.GetType();
			
			if(type.Equals(typeof(SnapPlus.DejaDAL.mapFieldSoils)))
			{
				strSql = getSqlInsert((SnapPlus.DejaDAL.mapFieldSoils)obj);
			}
			else if(type.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.mapFieldSoils>)))
			{
				strSql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.mapFieldSoils>)obj);
			}
			
			return strSql;
		}
		
		/// <summary>
		/// Concatenates one statement per record in list order so the result runs as a batch. A
		/// record whose IsDirty is false adds an empty string: three records with only the second
		/// dirty give exactly one INSERT, and an empty list gives "".
		/// </summary>
		public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.mapFieldSoils> dbObjs)
		{
			int capacity = 200;
			
			// Sets only the starting capacity: 150 records start at 200 characters and 201 at
			// 2048, and the builder grows past either as needed.
			if(dbObjs.Count > 200)
			{
				capacity = 2048;
			}
			
			System.Text.StringBuilder strSql = new System.Text.StringBuilder("", capacity);
			
			foreach(SnapPlus.DejaDAL.mapFieldSoils dbObj in dbObjs)
			{
				strSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			
			return strSql.ToString();
		}
		
		/// <summary>
		/// Emits the insert whatever IsDirty holds. INSERT OR REPLACE keyed on ID lets one
		/// statement serve both a new record and a stored one, whose row takes these values.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.mapFieldSoils dbObj)
		{
			string strSql = "";
			
			dbObj.Validate();
			
			try
			{
				strSql = "INSERT OR REPLACE INTO mapFieldSoils";
				strSql += " (ID,fieldID,SnapMapFarmID,SnapMapFieldID,HasChanged,County,SoilSymbol,PercentOfField,SoilGroup,YieldPotential,K,T,NRestrictions,NRestrictionCAFO,Notes,GeoFeature)";
				strSql += " VALUES (";
				strSql += " '" + dbObj.ID.ToString() + "'";
				strSql += ",'" + dbObj.fieldID.ToString() + "'";
				// Doubling each single quote keeps the value inside its literal, so it's becomes
				// 'it''s'. A null text field throws NullReferenceException here, and the catch
				// below rethrows it unchanged.
				strSql += ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				strSql += ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
				// Convert.ToInt32 gives 1 for true and 0 for false, matching the column's '1'
				// default.
				strSql += "," + Convert.ToInt32(dbObj.HasChanged).ToString();
				strSql += ",'" + dbObj.County.Replace("'", "''") + "'";
				strSql += ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
				// The REAL columns PercentOfField, K and T go through SQLiteRealString here, as in
				// the UPDATE builders below.
				strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
				strSql += ",'" + dbObj.SoilGroup.Replace("'", "''") + "'";
				strSql += ",'" + dbObj.YieldPotential.Replace("'", "''") + "'";
				strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.K);
				strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.T);
				strSql += ",'" + dbObj.NRestrictions.Replace("'", "''") + "'";
				strSql += ",'" + dbObj.NRestrictionCAFO.Replace("'", "''") + "'";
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
		/// Builds the same statement as the overload above, but only when the record's own IsDirty
		/// is true, and returns an empty string otherwise. Validate still runs on clean records.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.mapFieldSoils dbObj, bool IsDirty)
		{
			string strSql = "";
			
			dbObj.Validate();
			
			try
			{
				if(dbObj.IsDirty == true)
				{
					strSql = "INSERT OR REPLACE INTO mapFieldSoils";
					strSql += " (ID,fieldID,SnapMapFarmID,SnapMapFieldID,HasChanged,County,SoilSymbol,PercentOfField,SoilGroup,YieldPotential,K,T,NRestrictions,NRestrictionCAFO,Notes,GeoFeature)";
					strSql += " VALUES (";
					strSql += " '" + dbObj.ID.ToString() + "'";
					strSql += ",'" + dbObj.fieldID.ToString() + "'";
					strSql += ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
					strSql += ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
					strSql += "," + Convert.ToInt32(dbObj.HasChanged).ToString();
					strSql += ",'" + dbObj.County.Replace("'", "''") + "'";
					strSql += ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
					strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
					strSql += ",'" + dbObj.SoilGroup.Replace("'", "''") + "'";
					strSql += ",'" + dbObj.YieldPotential.Replace("'", "''") + "'";
					strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.K);
					strSql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.T);
					strSql += ",'" + dbObj.NRestrictions.Replace("'", "''") + "'";
					strSql += ",'" + dbObj.NRestrictionCAFO.Replace("'", "''") + "'";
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
		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.DejaDAL.mapFieldSoils)obj, WhereSql);
		}

		/// <summary>
		/// Sets every column except ID from the record and appends the caller's condition as given,
		/// so that text must already be valid SQL with its own quoting.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.mapFieldSoils dbObj, string WhereSql)
		{
			string strSql = "";
			
			dbObj.Validate();
			
			WhereSql = WhereSql.Trim();
			
			// A blank clause falls back to matching this record's ID.
			if(WhereSql.Length == 0)
			{
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if(WhereSql.ToLower().Contains("where") == false)
			{
				// A clause whose lower-cased text contains "where" anywhere is kept as given.
				// Otherwise the keyword is prefixed, so "County='X'" becomes "WHERE County='X'".
				WhereSql = "WHERE " + WhereSql;
			}
			
			WhereSql = " " + WhereSql + ";";
			
			try
			{
				strSql = "UPDATE mapFieldSoils SET ";
				strSql += " fieldID='" + dbObj.fieldID.ToString() + "'";
				strSql += ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				strSql += ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
				strSql += ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				strSql += ",County='" + dbObj.County.Replace("'", "''") + "'";
				strSql += ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
				strSql += ",PercentOfField=" + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
				strSql += ",SoilGroup='" + dbObj.SoilGroup.Replace("'", "''") + "'";
				strSql += ",YieldPotential='" + dbObj.YieldPotential.Replace("'", "''") + "'";
				strSql += ",K=" + SQLiteRealString.ToSQLiteRealString(dbObj.K);
				strSql += ",T=" + SQLiteRealString.ToSQLiteRealString(dbObj.T);
				strSql += ",NRestrictions='" + dbObj.NRestrictions.Replace("'", "''") + "'";
				strSql += ",NRestrictionCAFO='" + dbObj.NRestrictionCAFO.Replace("'", "''") + "'";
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
			return getSqlUpdateByID((SnapPlus.DejaDAL.mapFieldSoils)obj);
		}
		
		/// <summary>
		/// Writes every non-key column onto the row with this ID. If no row has that ID, the
		/// statement changes nothing, whereas the insert builders would add the row.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.mapFieldSoils dbObj)
		{
			string strSql = "";
			
			dbObj.Validate();
			
			try
			{
				strSql = "UPDATE mapFieldSoils SET ";
				strSql += " fieldID='" + dbObj.fieldID.ToString() + "'";
				strSql += ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				strSql += ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
				strSql += ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				strSql += ",County='" + dbObj.County.Replace("'", "''") + "'";
				strSql += ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
				strSql += ",PercentOfField=" + SQLiteRealString.ToSQLiteRealString(dbObj.PercentOfField);
				strSql += ",SoilGroup='" + dbObj.SoilGroup.Replace("'", "''") + "'";
				strSql += ",YieldPotential='" + dbObj.YieldPotential.Replace("'", "''") + "'";
				strSql += ",K=" + SQLiteRealString.ToSQLiteRealString(dbObj.K);
				strSql += ",T=" + SQLiteRealString.ToSQLiteRealString(dbObj.T);
				strSql += ",NRestrictions='" + dbObj.NRestrictions.Replace("'", "''") + "'";
				strSql += ",NRestrictionCAFO='" + dbObj.NRestrictionCAFO.Replace("'", "''") + "'";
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
		/// Has no WHERE clause, so it clears every row.
		/// </summary>
		public static string getSqlDeleteAll()
		{
			return "DELETE FROM mapFieldSoils";
		}
		
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.DejaDAL.mapFieldSoils)obj);
		}
		
		/// <summary>
		/// Reads only the ID and skips Validate, so a record can be deleted whatever its other
		/// fields hold.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.mapFieldSoils dbObj)
		{
			string strSql = "";
			try
			{
				strSql = "DELETE FROM mapFieldSoils WHERE (ID='" + dbObj.ID.ToString() + "');";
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
