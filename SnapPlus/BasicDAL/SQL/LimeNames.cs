 /*
  * Builds SQLite statement text for the LimeNames table, where each row ties a name to a farm
  * through farmID. The constructor packs the static builders into a getSql so callers can reach
  * them through one object. Insert, update and delete builders each turn a
  * SnapPlus.BasicDAL.LimeNames object into one statement with its values written in as literals.
  * Insert and update builders call the object's Validate before building anything.
  */
 using System;
 using System.Collections.Generic;
 using System.Linq;
 using System.Text;
 using SnapPlus.Abstract;
 using SnapPlus.BasicDAL;
 using SnapPlus.SQL;
 
 namespace SnapPlus.BasicDAL.SQL
 {
 	public class LimeNames
 	{
 		/// <summary>
 		/// Contains all of the SQL creation code for the LimeNames Object
 		/// </summary>
 		private getSql _sqlItem;
 
 		/// <summary>
 		/// CommandText is copied as a string, while the other getSql properties receive method
 		/// groups, so calls through them run this class's static builders.
 		/// </summary>
 		public LimeNames()
 		{
 			getSql tempGetSql = new getSql();
 			tempGetSql.CommandText = CommandText;
 			tempGetSql.Create = getSqlCreate;
 			tempGetSql.OrderBy = getSqlOrderBy;
 			tempGetSql.DeleteAll = getSqlDeleteAll;
 			tempGetSql.DeleteAllByID = getSqlDeleteByID;
 			tempGetSql.Insert = getSqlInsert;
 			tempGetSql.UpdateWhere = getSqlUpdateWhere;
 			tempGetSql.UpdateByID = getSqlUpdateByID;
 			SqlItem = tempGetSql;
 		}
 
 		public getSql SqlItem
 		{
 			get { return _sqlItem; }
 			set { _sqlItem = value; }
 		}
 
 		public static string CommandText
 		{
 			get { return "SELECT * FROM LimeNames"; }
 		}
 
 		public static string getSqlCreate()
 		{
 			// IF NOT EXISTS leaves an existing table untouched on later runs; every farmID must
 			// match an ID in Farms.
 			return
 				""
 				+ "CREATE TABLE IF NOT EXISTS LimeNames ("
 				+ "    ID\t\t\t\tGuid,"
 				+ "farmID\t\t\tGuid Not Null,"
 				+ "Name\t\t\tText\t\tNot Null Default 'missing',"

 				+ "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID),"
 				+ "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))"

 				+ ";";
  		}
 
 		public static string getSqlOrderBy()
 		{
 			// The fragment has no leading space, so a caller joining it to CommandText must add
 			// one.
 			return "" + "ORDER BY Name";
 		}

 		#region getSqlInsert
 		public static string getSqlInsert(object obj)
 		{
 			string instr = "";
			// Only exact runtime types match, so a subclass or any collection other than a List of
			// LimeNames yields an empty string; a null obj throws at GetType.
			System.Type iType = obj.GetType();
			if (iType.Equals(typeof(SnapPlus.BasicDAL.LimeNames)))
				instr = LimeNames.getSqlInsert((SnapPlus.BasicDAL.LimeNames)obj);
			else if (iType.Equals(typeof(List<SnapPlus.BasicDAL.LimeNames>)))
				instr = LimeNames.getSqlInsert((List<SnapPlus.BasicDAL.LimeNames>)obj);

			return instr;
		}
 
 		public static string getSqlInsert(List<SnapPlus.BasicDAL.LimeNames> dbObjs)
 		{
 			// This sets only the starting capacity: 200 or fewer items start at 200 characters,
 			// and 201 or more start at 2048. The builder grows as needed, and an empty list
 			// returns an empty string.
 			int BufferSize = 200;
 			if (dbObjs.Count > BufferSize) BufferSize = 2048;
 
 			StringBuilder SqlStr = new StringBuilder("", BufferSize);
 			foreach (SnapPlus.BasicDAL.LimeNames dbObj in dbObjs)
 			{
 				SqlStr.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
 			return SqlStr.ToString();
        }

 		public static string getSqlInsert(SnapPlus.BasicDAL.LimeNames dbObj)
 		{
 			string outstr = "";

 			dbObj.Validate();

			try
			{
				// SQLite's INSERT OR REPLACE overwrites any row with the same ID, so one statement
				// serves both new and changed objects.
				outstr = "INSERT OR REPLACE INTO LimeNames";
				outstr += " (ID,farmID,Name)";
				outstr += " VALUES (";
				outstr += " '" + dbObj.ID.ToString() + "'";
				outstr += ",'" + dbObj.farmID.ToString() + "'";
				// Name must be non-null, and doubling quotes keeps Miller's as 'Miller''s' inside
				// the literal.
				outstr += ",'" + dbObj.Name.Replace("'", "''") + "'";
				outstr += ");";
			}
			catch
			{
				throw;
			}
			return outstr;
		}
 
 		public static string getSqlInsert(SnapPlus.BasicDAL.LimeNames dbObj, bool IsDirty)
 		{
 			string outstr = "";

 			dbObj.Validate();

 			try
 			{
 				outstr = "INSERT OR REPLACE INTO LimeNames";
				outstr += " (ID,farmID,Name)";
				outstr += " VALUES (";
				outstr += " '" + dbObj.ID.ToString() + "'";
				outstr += ",'" + dbObj.farmID.ToString() + "'";
				outstr += ",'" + dbObj.Name.Replace("'", "''") + "'";
				outstr += ");";
			}
			catch
			{
				throw;
			}
			return outstr;
		}
		#endregion

 		#region getSqlUpdateWhere
 		public static string getSqlUpdateWhere(object obj, string WhereSql)
 		{
 			return getSqlUpdateWhere((SnapPlus.BasicDAL.LimeNames)obj, WhereSql);
        }
 
 		public static string getSqlUpdateWhere(SnapPlus.BasicDAL.LimeNames dbObj, string WhereSql)
 		{
 			string outstr = "";
 
 			dbObj.Validate();
 
 			WhereSql = WhereSql.Trim();
 			// An empty condition falls back to the object's own ID. Text that lacks "where" in any
 			// letter case gets the keyword prepended, so farmID='x' ends up as " WHERE
 			// farmID='x';".
 			if (WhereSql.Length == 0)
 				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
 			else if (!WhereSql.ToLower().Contains("where"))
 				WhereSql = "WHERE " + WhereSql;

 			WhereSql = " " + WhereSql + ";";

 			try
			{
				outstr = "UPDATE LimeNames SET ";
				outstr += " farmID='" + dbObj.farmID.ToString() + "'";
				outstr += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				outstr += WhereSql;
			}
			catch
			{
				throw;
			}
			return outstr;
		}
		#endregion
 
 		#region getSqlUpdateByID
 		public static string getSqlUpdateByID(object obj)
 		{
 			return getSqlUpdateByID((SnapPlus.BasicDAL.LimeNames)obj);
 		}
 
 		public static string getSqlUpdateByID(SnapPlus.BasicDAL.LimeNames dbObj)
 		{
 			string outstr = "";
 
 			dbObj.Validate();
 
 			try
			{
				outstr = "UPDATE LimeNames SET ";
				outstr += " farmID='" + dbObj.farmID.ToString() + "'";
				outstr += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				// All non-key columns are rewritten from the object, and ID only selects the row.
				outstr += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return outstr;
		}
		#endregion

 		#region getSqlDeleteByID
 		public static string getSqlDeleteAll()
 		{
 			// With no WHERE clause, this removes every row.
 			return "DELETE FROM LimeNames";
 		}
 
 		public static string getSqlDeleteByID(object obj)
 		{
 			return getSqlDeleteByID((SnapPlus.BasicDAL.LimeNames)obj);
 		}
 
 		public static string getSqlDeleteByID(SnapPlus.BasicDAL.LimeNames dbObj)
 		{
 			string outstr = "";
 			try
 			{
 				// Unlike the insert and update builders, this one skips Validate and reads only
 				// ID.
 				outstr = "DELETE FROM LimeNames WHERE (ID='" + dbObj.ID.ToString() + "');";
 			}
 			catch
 			{
 				throw;
 			}
 			return outstr;
 		}
 		#endregion
 	}
 
 }
