/*
 * Produces SQLite statement text for the mapFields table, which links a farm and a field to map
 * identifiers, labels, watershed data and distances to water. The constructor wraps the static
 * builders in a getSql item, so callers reach create, insert, update and delete through its
 * delegates. Insert accepts one entity or an UndoRedoList of them and returns one or more INSERT
 * OR REPLACE statements. Update and delete address rows either by ID or by a caller-supplied
 * WHERE. Text values are embedded as quoted literals with single quotes doubled, booleans as 0 or
 * 1, and reals through ToSQLiteRealString, so the builders return finished SQL with no parameters.
 */
using DejaVu.Collections.Generic;
using SnapPlus.SQL;
using System;

namespace SnapPlus.DejaDAL.SQL
{
	/// <summary>
	/// An instance exists only to carry SqlItem. Every statement builder is static and can be
	/// called without one.
	/// </summary>
	public class mapFields
	{
		/// <summary>
		/// Backing field for SqlItem. The constructor sets it, and the public setter can replace
		/// it.
		/// </summary>
		private getSql _sqlItem;

		public mapFields() {
			// CommandText on the right resolves to this class's static SELECT. Each method group
			// converts to the delegate on the left, so the overload bound is the one whose
			// parameters match that delegate.
			SqlItem = new getSql() 
			{
				CommandText = CommandText
				, Create = getSqlCreate
				, OrderBy = getSqlOrderBy
				, DeleteAll = getSqlDeleteAll
				, DeleteAllByID = getSqlDeleteByID
				, Insert = getSqlInsert
				, UpdateWhere = getSqlUpdateWhere
				, UpdateByID = getSqlUpdateByID
			};
		}

		public getSql SqlItem
		{
			get { return _sqlItem; }
			set { _sqlItem = value; }
		}

		/// <summary>
		/// SELECT * returns columns in the order getSqlCreate declares them. getSqlOrderBy supplies
		/// an empty string for this table.
		/// </summary>
		public static string CommandText
		{
			get { return "SELECT * FROM mapFields"; }
		}

		// GET SQL-Create
		public static string getSqlCreate()
		{
			// IF NOT EXISTS lets this run against a database that already has the table, and an
			// existing table keeps its old columns. New rows default to active, unlocked and
			// changed, with slope 50, distance 1000 and 'Missing' for the two water-position
			// texts. The fieldID key cascades deletes from Fields, and mapFieldSoils cascades from
			// mapFields.fieldID in turn, so with SQLite foreign keys switched on, removing a
			// Fields row reaches its soils. farmID has no cascade.
			return "" +
				/* mapFields                          */ "CREATE TABLE IF NOT EXISTS mapFields (" +
				/* ID                               */                      "ID\t\t\t\t\tGuid," +
				/* farmID                           */                      "farmID\t\t\t\tGuid," +
				/* fieldID                          */                      "fieldID\t\t\t\tGuid," +
     				/* SnapMapFarmID                    */                      "SnapMapFarmID\t\tText," +
				/* SnapMapFieldID                   */                      "SnapMapFieldID\t\tText," +
				/* IsActive                         */                      "IsActive       \t\tBoolean \tNot Null Default '1'," +
				/* IsLocked                         */                      "IsLocked       \t\tBoolean \tNot Null Default '0'," +
				/* HasChanged                       */                      "HasChanged     \t\tBoolean \tNot Null Default '1'," +
				/* Name                             */                      "Name\t\t\t\tText \t    Not Null Default ''," +
				/* SubfarmName                      */                      "SubfarmName\t\t\tText," +
				/* SoilSymbol                       */                      "SoilSymbol\t\t\tText," +
				/* SoilSymbolAg                     */                      "SoilSymbolAg\t\tText," +
				/* Label                            */                      "Label\t\t\t\tText," +
				/* LabelNameAcres                   */                      "LabelNameAcres\t\tText," +
				/* LabelCropYield                   */                      "LabelCropYield\t\tText," +
				/* LabelCropTillage                 */                      "LabelCropTillage\tText," +
                /* County                           */                      "County\t\t\t\tText," +
				/* Huc12ID                          */                      "Huc12ID\t\t\t\tText \tNot Null Default ''," +
				/* Huc12Name                        */                      "Huc12Name\t\t\tText \tNot Null Default ''," +
				/* Impaired303dWaters               */                      "Impaired303dWaters \t\tText \tNot Null Default ''," +
				/* OEResourceWaters                 */                      "OEResourceWaters \t\tText \tNot Null Default ''," +
				/* Acres                            */                      "Acres\t\t\t\tReal\t\tDefault '0'," +
				/* SlopeToWaterPercent              */                      "SlopeToWaterPercent\tReal\t\t\tDefault '50'," +
				/* DistToWaterFeet                  */                      "DistToWaterFeet\t\tReal\t\t\tDefault '1000'," +
				/* BelowFieldSlopeToWater           */                      "BelowFieldSlopeToWater\t\tText\tDefault 'Missing'," +
				/* DistanceToPerennialWater         */                      "DistanceToPerennialWater\tText\tDefault 'Missing'," +
				/* Notes                            */                      "Notes\t\t\t\tText\t\tNot Null Default ''," +
				/* GeoFeature                       */                      "GeoFeature\t\t\tText\t\tNot Null Default ''," +


				/* CONSTRAINT                       */           "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID)," +
				/* fk farmID                        */           "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\t" +
				/* REFERENCES farmID                */           "REFERENCES Farms(ID)," +
				/* fk fieldID                       */           "CONSTRAINT fk_mapID\t    FOREIGN KEY (fieldID)\t    " +
				/* REFERENCES fieldID               */           "REFERENCES Fields(ID)    ON DELETE CASCADE)" +
				/* END                              */ ";";
		}

		// GET SQL-OrderBy
		public static string getSqlOrderBy() { return ""; }

		// GET SQL-Insert
		public static string getSqlInsert(object obj)
		{
			string ret = "";
			Type dbType = obj.GetType();
			// Type.Equals tests the exact runtime type, so a subclass or any other collection type
			// matches neither branch and the method returns "". A null obj throws at GetType.
			if (dbType.Equals(typeof(DejaDAL.mapFields)))
			{
				ret = getSqlInsert((DejaDAL.mapFields)obj);
			}
			else if (dbType.Equals(typeof(UndoRedoList<DejaDAL.mapFields>)))
			{
				ret = getSqlInsert((UndoRedoList<DejaDAL.mapFields>)obj);
			}

			return ret;
		}
		public static string getSqlInsert(UndoRedoList<DejaDAL.mapFields> dbObjs)
		{
			// Only the starting capacity changes: 200 characters for up to 200 rows, 2048 above
			// that. For example, 250 rows start at 2048, and the builder still grows as statements
			// are appended.
			int capacity = 200;
			if (dbObjs.Count > 200)
			{
				capacity = 2048;
			}
			System.Text.StringBuilder strB = new System.Text.StringBuilder("", capacity);
			foreach (DejaDAL.mapFields dbObj in dbObjs)
			{
				// Each call yields either a full statement ending in ';' or "" for a clean row.
				// The result is therefore a batch covering dirty rows only, and it is "" for an
				// empty or all-clean list.
				strB.Append(mapFields.getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return strB.ToString();
		}
		/// <summary>
		/// Writes regardless of IsDirty. INSERT OR REPLACE on the ID primary key replaces any
		/// existing row with that ID, so this path serves for both new and existing rows.
		/// </summary>
		public static string getSqlInsert(DejaDAL.mapFields dbObj)
		{
			string ret = "";
			// Validate is called first. Each text property below then goes through Replace, so a
			// null in any of them throws NullReferenceException.
			dbObj.Validate();
			try
			{
				// Create the INSERT Statement
				ret = "INSERT OR REPLACE INTO mapFields";
				ret += " (ID,farmID,fieldID,SnapMapFarmID,SnapMapFieldID,IsActive,IsLocked,HasChanged,Name,SubfarmName,SoilSymbol,SoilSymbolAg,Label,LabelNameAcres,LabelCropYield,LabelCropTillage,County,Huc12ID,Huc12Name,Impaired303dWaters,OEResourceWaters,Acres,SlopeToWaterPercent,DistToWaterFeet,BelowFieldSlopeToWater,DistanceToPerennialWater,Notes,GeoFeature)";
				ret += " VALUES (";
				// Guid.ToString gives the hyphenated 36-character form, quoted as text for the
				// Guid column.
				ret = ret + " '" + dbObj.ID.ToString() + "'";
				ret = ret + ",'" + dbObj.farmID.ToString() + "'";
				ret = ret + ",'" + dbObj.fieldID.ToString() + "'";
				// Doubling each single quote keeps the literal closed: Hill's becomes 'Hill''s'.
				ret = ret + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
				// Convert.ToInt32 turns true into 1 and false into 0, the same form as the Boolean
				// column defaults '1' and '0'. The value is written unquoted.
				ret = ret + "," + Convert.ToInt32(dbObj.IsActive).ToString();
				ret = ret + "," + Convert.ToInt32(dbObj.IsLocked).ToString();
				ret = ret + "," + Convert.ToInt32(dbObj.HasChanged).ToString();
				ret = ret + ",'" + dbObj.Name.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.SubfarmName.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.SoilSymbolAg.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.Label.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.LabelNameAcres.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.LabelCropYield.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.LabelCropTillage.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.County.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.Huc12ID.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.Huc12Name.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.Impaired303dWaters.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.OEResourceWaters.Replace("'", "''") + "'";
				// The three REAL columns are rendered by the ToSQLiteRealString extension and
				// written unquoted, unlike the text columns.
				ret = ret + "," + dbObj.Acres.ToSQLiteRealString();
				ret = ret + "," + dbObj.SlopeToWaterPercent.ToSQLiteRealString();
				ret = ret + "," + dbObj.DistToWaterFeet.ToSQLiteRealString();
				ret = ret + ",'" + dbObj.BelowFieldSlopeToWater.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.DistanceToPerennialWater.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.Notes.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
				// The closing ');' ends the statement, so the list overload can concatenate
				// several inserts into one batch string.
				ret += ");";
			}
			catch
			{
				throw;
			}
			return ret;
		}
		/// <summary>
		/// Builds the same statement as the single-entity overload, but only when dbObj.IsDirty is
		/// true; otherwise it returns "". Validate still runs for clean rows, so they can throw
		/// too.
		/// </summary>
		public static string getSqlInsert(DejaDAL.mapFields dbObj, bool IsDirty)
		{
			string ret = "";
			dbObj.Validate();
			try
			{
				if (dbObj.IsDirty)
				{
					// Create the INSERT Statement
					ret = "INSERT OR REPLACE INTO mapFields";
					ret += " (ID,farmID,fieldID,SnapMapFarmID,SnapMapFieldID,IsActive,IsLocked,HasChanged,Name,SubfarmName,SoilSymbol,SoilSymbolAg,Label,LabelNameAcres,LabelCropYield,LabelCropTillage,County,Huc12ID,Huc12Name,Impaired303dWaters,OEResourceWaters,Acres,SlopeToWaterPercent,DistToWaterFeet,BelowFieldSlopeToWater,DistanceToPerennialWater,Notes,GeoFeature)";
					ret += " VALUES (";
					ret = ret + " '" + dbObj.ID.ToString() + "'";
					ret = ret + ",'" + dbObj.farmID.ToString() + "'";
					ret = ret + ",'" + dbObj.fieldID.ToString() + "'";
					ret = ret + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
					ret = ret + "," + Convert.ToInt32(dbObj.IsActive).ToString();
					ret = ret + "," + Convert.ToInt32(dbObj.IsLocked).ToString();
					ret = ret + "," + Convert.ToInt32(dbObj.HasChanged).ToString();
					ret = ret + ",'" + dbObj.Name.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.SubfarmName.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.SoilSymbolAg.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.Label.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.LabelNameAcres.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.LabelCropYield.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.LabelCropTillage.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.County.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.Huc12ID.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.Huc12Name.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.Impaired303dWaters.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.OEResourceWaters.Replace("'", "''") + "'";
					ret = ret + "," + dbObj.Acres.ToSQLiteRealString();
					ret = ret + "," + dbObj.SlopeToWaterPercent.ToSQLiteRealString();
					ret = ret + "," + dbObj.DistToWaterFeet.ToSQLiteRealString();
					ret = ret + ",'" + dbObj.BelowFieldSlopeToWater.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.DistanceToPerennialWater.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.Notes.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
					ret += ");";
				}
			}
			catch
			{
				throw;
			}
			return ret;
		}

		// GET SQL-UpdateWhere
		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return mapFields.getSqlUpdateWhere((DejaDAL.mapFields)obj, WhereSql);
		}
		/// <summary>
		/// WhereSql takes three forms. Empty becomes a match on this row's ID, text lacking the
		/// word where gets 'WHERE ' prefixed, and text containing it is kept as given. A null
		/// WhereSql throws at Trim.
		/// </summary>
		public static string getSqlUpdateWhere(DejaDAL.mapFields dbObj, string WhereSql)
		{
			string ret = "";
			dbObj.Validate();
			// Trimming first means a string of only spaces counts as empty and falls into the ID
			// match.
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0)
			{
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if (!WhereSql.ToLower().Contains("where"))
			{
				// Example: "Name='North'" has no where, so it becomes "WHERE Name='North'", and
				// the next step turns it into " WHERE Name='North';". The test lowercases first,
				// so "WHERE" and "Where" both count.
				WhereSql = "WHERE " + WhereSql;
			}
			// The leading space separates the clause from the last SET value, and the ';' ends the
			// statement.
			WhereSql = " " + WhereSql + ";";

			try
			{
				// Create the UPDATE Statement
				ret = "UPDATE mapFields SET ";
				// SET covers each column except ID, so every row the WHERE matches receives this
				// entity's values, including its farmID and fieldID.
				ret = ret + " farmID='" + dbObj.farmID.ToString() + "'";
				ret = ret + ",fieldID='" + dbObj.fieldID.ToString() + "'";
				ret = ret + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				ret = ret + ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
				ret = ret + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				ret = ret + ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
				ret = ret + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				ret = ret + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				ret = ret + ",SubfarmName='" + dbObj.SubfarmName.Replace("'", "''") + "'";
				ret = ret + ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
				ret = ret + ",SoilSymbolAg='" + dbObj.SoilSymbolAg.Replace("'", "''") + "'";
				ret = ret + ",Label='" + dbObj.Label.Replace("'", "''") + "'";
				ret = ret + ",LabelNameAcres='" + dbObj.LabelNameAcres.Replace("'", "''") + "'";
				ret = ret + ",LabelCropYield='" + dbObj.LabelCropYield.Replace("'", "''") + "'";
				ret = ret + ",LabelCropTillage='" + dbObj.LabelCropTillage.Replace("'", "''") + "'";
				ret = ret + ",County='" + dbObj.County.Replace("'", "''") + "'";
				ret = ret + ",Huc12ID='" + dbObj.Huc12ID.Replace("'", "''") + "'";
				ret = ret + ",Huc12Name='" + dbObj.Huc12Name.Replace("'", "''") + "'";
				ret = ret + ",Impaired303dWaters='" + dbObj.Impaired303dWaters.Replace("'", "''") + "'";
				ret = ret + ",OEResourceWaters='" + dbObj.OEResourceWaters.Replace("'", "''") + "'";
				ret = ret + ",Acres=" + dbObj.Acres.ToSQLiteRealString();
				ret = ret + ",SlopeToWaterPercent=" + dbObj.SlopeToWaterPercent.ToSQLiteRealString();
				ret = ret + ",DistToWaterFeet=" + dbObj.DistToWaterFeet.ToSQLiteRealString();
				ret = ret + ",BelowFieldSlopeToWater='" + dbObj.BelowFieldSlopeToWater.Replace("'", "''") + "'";
				ret = ret + ",DistanceToPerennialWater='" + dbObj.DistanceToPerennialWater.Replace("'", "''") + "'";
				ret = ret + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				ret = ret + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
				ret += WhereSql;
			}
			catch
			{
				throw;
			}
			return ret;
		}

		// GET SQL-UpdateByID
		public static string getSqlUpdateByID(object obj)
		{
			return mapFields.getSqlUpdateByID((DejaDAL.mapFields)obj);
		}
		/// <summary>
		/// Uses the same SET list as getSqlUpdateWhere, fixed to this entity's ID. If no row has
		/// that ID, the UPDATE changes nothing, whereas the INSERT OR REPLACE builders would add
		/// the row.
		/// </summary>
		public static string getSqlUpdateByID(DejaDAL.mapFields dbObj)
		{
			string ret = "";
			dbObj.Validate();
			try
			{
				// Create the UPDATE Statement
				ret = "UPDATE mapFields SET ";
				ret = ret + " farmID='" + dbObj.farmID.ToString() + "'";
				ret = ret + ",fieldID='" + dbObj.fieldID.ToString() + "'";
				ret = ret + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				ret = ret + ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
				ret = ret + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				ret = ret + ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();
				ret = ret + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				ret = ret + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				ret = ret + ",SubfarmName='" + dbObj.SubfarmName.Replace("'", "''") + "'";
				ret = ret + ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
				ret = ret + ",SoilSymbolAg='" + dbObj.SoilSymbolAg.Replace("'", "''") + "'";
				ret = ret + ",Label='" + dbObj.Label.Replace("'", "''") + "'";
				ret = ret + ",LabelNameAcres='" + dbObj.LabelNameAcres.Replace("'", "''") + "'";
				ret = ret + ",LabelCropYield='" + dbObj.LabelCropYield.Replace("'", "''") + "'";
				ret = ret + ",LabelCropTillage='" + dbObj.LabelCropTillage.Replace("'", "''") + "'";
				ret = ret + ",County='" + dbObj.County.Replace("'", "''") + "'";
				ret = ret + ",Huc12ID='" + dbObj.Huc12ID.Replace("'", "''") + "'";
				ret = ret + ",Huc12Name='" + dbObj.Huc12Name.Replace("'", "''") + "'";
				ret = ret + ",Impaired303dWaters='" + dbObj.Impaired303dWaters.Replace("'", "''") + "'";
				ret = ret + ",OEResourceWaters='" + dbObj.OEResourceWaters.Replace("'", "''") + "'";
				ret = ret + ",Acres=" + dbObj.Acres.ToSQLiteRealString();
				ret = ret + ",SlopeToWaterPercent=" + dbObj.SlopeToWaterPercent.ToSQLiteRealString();
				ret = ret + ",DistToWaterFeet=" + dbObj.DistToWaterFeet.ToSQLiteRealString();
				ret = ret + ",BelowFieldSlopeToWater='" + dbObj.BelowFieldSlopeToWater.Replace("'", "''") + "'";
				ret = ret + ",DistanceToPerennialWater='" + dbObj.DistanceToPerennialWater.Replace("'", "''") + "'";
				ret = ret + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				ret = ret + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
				ret = ret + " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return ret;
		}

		// GET SQL-DeleteAll
		public static string getSqlDeleteAll()
		{
			// Has no WHERE, so it clears the whole table. With SQLite foreign keys on, the
			// mapFieldSoils cascade on fieldID applies to the deleted rows.
			return "DELETE FROM mapFields";
		}

		// GET SQL-Delete
		public static string getSqlDeleteByID(object obj)
		{
			return mapFields.getSqlDeleteByID((DejaDAL.mapFields)obj);
		}
		/// <summary>
		/// Reads only ID and does not call Validate, so an entity whose other fields would fail
		/// validation can still be deleted.
		/// </summary>
		public static string getSqlDeleteByID(DejaDAL.mapFields dbObj)
		{
			string ret = "";
			try
			{
				// The Guid is matched as text, in the same hyphenated form the insert builders
				// store.
				ret = "DELETE FROM mapFields WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return ret;
		}
	}
}
