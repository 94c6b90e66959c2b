/*
 * Builds SQLite statement text for the mapFarm table and hands it out through SqlItem, whose
 * members point at the static builders below. Insert accepts one record or an UndoRedoList of
 * records. The list path emits statements only for records whose IsDirty is set and joins them
 * into one batch. Insert and update builders call Validate first, then splice fields into the text
 * with single quotes doubled in text columns, booleans as 0 or 1, and real columns through
 * ToSQLiteRealString. Updates and deletes pick rows by ID, except UpdateWhere, which can take a
 * caller's clause, and DeleteAll, which has none.
 */
using DejaVu.Collections.Generic;
using SnapPlus.SQL;
using System;

namespace SnapPlus.DejaDAL.SQL
{
	public class mapFarm
	{
		private getSql _sqlItem;

		/// <summary>
		/// For the overloaded builders, the compiler picks the overload whose signature matches
		/// each member's delegate type, which is what the overloads taking object are for.
		/// </summary>
		public mapFarm() {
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

		public static string CommandText
		{
			get { return "SELECT * FROM mapFarm"; }
		}

		// GET SQL-Create
		public static string getSqlCreate()
		{
			// IF NOT EXISTS lets this run against a database that already has the table. The text
			// and boolean columns with defaults are Not Null, while the three Real acre columns
			// and the two option integers have defaults but accept null. farmID is declared as a
			// foreign key to Farms(ID).
			return "" +
				/* mapFarm                          */ "CREATE TABLE IF NOT EXISTS mapFarm (" +
				/* ID                               */                      "ID\t\t\t\t\tGuid," +
				/* farmID                           */                      "farmID\t\t\t\tGuid," +
     				/* SnapMapFarmID                    */                      "SnapMapFarmID\t\tText," +
				/* SnapPlusVersion                  */                      "SnapPlusVersion\t\tText," +
				/* HasChanged                       */                      "HasChanged     \t\tBoolean \tNot Null Default '1'," +
                /* IsCafo                           */                      "IsCafo       \t\tBoolean \tNot Null Default '0'," +
                /* FarmName                         */                      "FarmName\t\t\tText\t\tNot Null Default ''," +
                /* OwnerName                        */                      "OwnerName\t\t\tText\t\tNot Null Default ''," +
                /* GeocodeAddr                      */                      "GeocodeAddr\t\t\tText\t\tNot Null Default ''," +
				/* FarmActiveAcres                  */                      "FarmActiveAcres\t\tReal\t\tDefault '0'," +
				/* FarmTotalAcres                   */                      "FarmTotalAcres\t\tReal\t\tDefault '0'," +
				/* GeoFeature                       */                      "GeoFeature\t\t\tText\t\tNot Null Default ''," +
				/* SnapMapActiveAcres               */                      "SnapMapActiveAcres\tReal\t\tDefault '0'," +
				/* SpreadableOptions                */                      "SpreadableOptions\tInteger     Default '0'," +
				/* FeaturesOptions                  */                      "FeaturesOptions\t\tInteger     Default '0'," +
				/* Notes                            */                      "Notes\t\t\t\tText\t\tNot Null Default ''," +

				/* CONSTRAINT                       */           "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID)," +
				/* fk farmID                        */           "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\t" +
				/* REFERENCES farmID                */           "REFERENCES Farms(ID))" +
				/* END                              */ ";";
		}

		// GET SQL-OrderBy
		public static string getSqlOrderBy() { return ""; }

		// GET SQL-Insert
		public static string getSqlInsert(object obj)
		{
			string ret = "";
			// A null obj throws here. Matching is by exact runtime type, so a subclass or any
			// other type leaves ret empty.
			Type dbType = obj.GetType();
			if (dbType.Equals(typeof(DejaDAL.mapFarm)))
			{
				ret = getSqlInsert((DejaDAL.mapFarm)obj);
			}
			else if (dbType.Equals(typeof(UndoRedoList<DejaDAL.mapFarm>)))
			{
				ret = getSqlInsert((UndoRedoList<DejaDAL.mapFarm>)obj);
			}

			return ret;
		}
		public static string getSqlInsert(UndoRedoList<DejaDAL.mapFarm> dbObjs)
		{
			// This is only the builder's starting size: 200 for up to 200 records and 2048 above
			// that. The output is the same either way.
			int capacity = 200;
			if (dbObjs.Count > 200)
			{
				capacity = 2048;
			}
			System.Text.StringBuilder strB = new System.Text.StringBuilder("", capacity);
			foreach (DejaDAL.mapFarm dbObj in dbObjs)
			{
				// A record whose IsDirty is false adds an empty string, so an empty or all-clean
				// list returns empty. Each statement ends with ';', so the pieces join into one
				// batch.
				strB.Append(mapFarm.getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return strB.ToString();
		}
		/// <summary>
		/// Writes the record whether or not it has changed. INSERT OR REPLACE overwrites any row
		/// with the same ID, so running it again does not clash on the primary key.
		/// </summary>
		public static string getSqlInsert(DejaDAL.mapFarm dbObj)
		{
			string ret = "";
			dbObj.Validate();
			// The catch rethrows unchanged, so any exception, such as Replace on a null text
			// field, reaches the caller as raised.
			try
			{
				// Create the INSERT Statement
				ret = "INSERT OR REPLACE INTO mapFarm";
				ret += " (ID,farmID,SnapMapFarmID,SnapPlusVersion,HasChanged,IsCafo,FarmName,OwnerName,GeocodeAddr,FarmActiveAcres,FarmTotalAcres,GeoFeature,SnapMapActiveAcres,SpreadableOptions,FeaturesOptions,Notes)";
				ret += " VALUES (";
				ret = ret + " '" + dbObj.ID.ToString() + "'";
				// farmID is written as quoted text, the same form as ID.
				ret = ret + ",'" + dbObj.farmID.ToString() + "'";
				// Doubling single quotes keeps a text value inside its literal; for example, it's
				// is written as 'it''s'.
				ret = ret + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.SnapPlusVersion.Replace("'", "''") + "'";
				// Booleans go in as 0 or 1.
				ret = ret + "," + Convert.ToInt32(dbObj.HasChanged).ToString();
				ret = ret + "," + Convert.ToInt32(dbObj.IsCafo).ToString();
				ret = ret + ",'" + dbObj.FarmName.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.OwnerName.Replace("'", "''") + "'";
				ret = ret + ",'" + dbObj.GeocodeAddr.Replace("'", "''") + "'";
				// The acre values are written unquoted, through ToSQLiteRealString rather than
				// ToString.
				ret = ret + "," + dbObj.FarmActiveAcres.ToSQLiteRealString();
				ret = ret + "," + dbObj.FarmTotalAcres.ToSQLiteRealString();
				ret = ret + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
				ret = ret + "," + dbObj.SnapMapActiveAcres.ToSQLiteRealString();
				ret = ret + "," + dbObj.SpreadableOptions.ToString();
				ret = ret + "," + dbObj.FeaturesOptions.ToString();
				ret = ret + ",'" + dbObj.Notes.Replace("'", "''") + "'";
				ret += ");";
			}
			catch
			{
				throw;
			}
			return ret;
		}
		public static string getSqlInsert(DejaDAL.mapFarm dbObj, bool IsDirty)
		{
			string ret = "";
			dbObj.Validate();
			try
			{
				// The check reads the record's own IsDirty. A clean record returns the empty ret,
				// though Validate has already run on it.
				if (dbObj.IsDirty)
				{
					// Create the INSERT Statement
					ret = "INSERT OR REPLACE INTO mapFarm";
					ret += " (ID,farmID,SnapMapFarmID,SnapPlusVersion,HasChanged,IsCafo,FarmName,OwnerName,GeocodeAddr,FarmActiveAcres,FarmTotalAcres,GeoFeature,SnapMapActiveAcres,SpreadableOptions,FeaturesOptions,Notes)";
					ret += " VALUES (";
					ret = ret + " '" + dbObj.ID.ToString() + "'";
					ret = ret + ",'" + dbObj.farmID.ToString() + "'";
					ret = ret + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.SnapPlusVersion.Replace("'", "''") + "'";
					ret = ret + "," + Convert.ToInt32(dbObj.HasChanged).ToString();
					ret = ret + "," + Convert.ToInt32(dbObj.IsCafo).ToString();
					ret = ret + ",'" + dbObj.FarmName.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.OwnerName.Replace("'", "''") + "'";
					ret = ret + ",'" + dbObj.GeocodeAddr.Replace("'", "''") + "'";
					ret = ret + "," + dbObj.FarmActiveAcres.ToSQLiteRealString();
					ret = ret + "," + dbObj.FarmTotalAcres.ToSQLiteRealString();
					ret = ret + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
					ret = ret + "," + dbObj.SnapMapActiveAcres.ToSQLiteRealString();
					ret = ret + "," + dbObj.SpreadableOptions.ToString();
					ret = ret + "," + dbObj.FeaturesOptions.ToString();
					ret = ret + ",'" + dbObj.Notes.Replace("'", "''") + "'";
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
			return mapFarm.getSqlUpdateWhere((DejaDAL.mapFarm)obj, WhereSql);
		}
		public static string getSqlUpdateWhere(DejaDAL.mapFarm dbObj, string WhereSql)
		{
			string ret = "";
			dbObj.Validate();
			// A null WhereSql throws on Trim.
			WhereSql = WhereSql.Trim();
			// Blank text falls back to this record's ID.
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
				// Create the UPDATE Statement
				ret = "UPDATE mapFarm SET ";
				// Every column except ID is set, so a clause that matches several rows gives all
				// of them these same values.
				ret = ret + " farmID='" + dbObj.farmID.ToString() + "'";
				ret = ret + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				ret = ret + ",SnapPlusVersion='" + dbObj.SnapPlusVersion.Replace("'", "''") + "'";
				ret = ret + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				ret = ret + ",IsCafo=" + Convert.ToInt32(dbObj.IsCafo).ToString();
				ret = ret + ",FarmName='" + dbObj.FarmName.Replace("'", "''") + "'";
				ret = ret + ",OwnerName='" + dbObj.OwnerName.Replace("'", "''") + "'";
				ret = ret + ",GeocodeAddr='" + dbObj.GeocodeAddr.Replace("'", "''") + "'";
				ret = ret + ",FarmActiveAcres=" + dbObj.FarmActiveAcres.ToSQLiteRealString();
				ret = ret + ",FarmTotalAcres=" + dbObj.FarmTotalAcres.ToSQLiteRealString();
				ret = ret + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
				ret = ret + ",SnapMapActiveAcres=" + dbObj.SnapMapActiveAcres.ToSQLiteRealString();
				ret = ret + ",SpreadableOptions=" + dbObj.SpreadableOptions.ToString();
				ret = ret + ",FeaturesOptions=" + dbObj.FeaturesOptions.ToString();
				ret = ret + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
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
			return mapFarm.getSqlUpdateByID((DejaDAL.mapFarm)obj);
		}
		public static string getSqlUpdateByID(DejaDAL.mapFarm dbObj)
		{
			string ret = "";
			dbObj.Validate();
			try
			{
				// Create the UPDATE Statement
				ret = "UPDATE mapFarm SET ";
				// This is the same SET list as UpdateWhere, with the WHERE fixed to this record's
				// ID. An ID with no matching row changes nothing.
				ret = ret + " farmID='" + dbObj.farmID.ToString() + "'";
				ret = ret + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				ret = ret + ",SnapPlusVersion='" + dbObj.SnapPlusVersion.Replace("'", "''") + "'";
				ret = ret + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				ret = ret + ",IsCafo=" + Convert.ToInt32(dbObj.IsCafo).ToString();
				ret = ret + ",FarmName='" + dbObj.FarmName.Replace("'", "''") + "'";
				ret = ret + ",OwnerName='" + dbObj.OwnerName.Replace("'", "''") + "'";
				ret = ret + ",GeocodeAddr='" + dbObj.GeocodeAddr.Replace("'", "''") + "'";
				ret = ret + ",FarmActiveAcres=" + dbObj.FarmActiveAcres.ToSQLiteRealString();
				ret = ret + ",FarmTotalAcres=" + dbObj.FarmTotalAcres.ToSQLiteRealString();
				ret = ret + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
				ret = ret + ",SnapMapActiveAcres=" + dbObj.SnapMapActiveAcres.ToSQLiteRealString();
				ret = ret + ",SpreadableOptions=" + dbObj.SpreadableOptions.ToString();
				ret = ret + ",FeaturesOptions=" + dbObj.FeaturesOptions.ToString();
				ret = ret + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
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
			// With no WHERE clause, this removes every mapFarm row.
			return "DELETE FROM mapFarm";
		}

		// GET SQL-Delete
		public static string getSqlDeleteByID(object obj)
		{
			return mapFarm.getSqlDeleteByID((DejaDAL.mapFarm)obj);
		}
		public static string getSqlDeleteByID(DejaDAL.mapFarm dbObj)
		{
			string ret = "";
			try
			{
				// Validate is not called before a delete; only ID is read.
				ret = "DELETE FROM mapFarm WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return ret;
		}
	}
}
