 /*
  * Produces SQLite statement text for the NutrientCosts table, which keeps one set of per-nutrient
  * and corn grain cost values per farm and crop year. A getSql built in the constructor exposes
  * the static builders. Each insert or update turns a SnapPlus.BasicDAL.NutrientCosts object into
  * one complete statement after calling its Validate. GUIDs are written as quoted text, CropYear
  * as a bare integer, and the real-valued columns as whatever text
  * SQLiteRealString.ToSQLiteRealString returns, unquoted. Any new column needs matching edits in
  * the create, both insert, and both update builders.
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
 	public class NutrientCosts
 	{
 		/// <summary>
 		/// Contains all of the SQL creation code for the NutrientCosts Object
 		/// </summary>
 		private getSql _sqlItem;
 
 		public NutrientCosts()
 		{
 			// Stores CommandText's value and binds each getSql property to a static builder here,
 			// so the object forwards to this class.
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
 			get { return "SELECT * FROM NutrientCosts"; }
 		}
 
 		public static string getSqlCreate()
 		{
 			// Columns left out of an insert take their defaults, zero for CropYear and every real
 			// column. farmID has no default and must match an ID in Farms.
 			return
 				""
 				+ "CREATE TABLE IF NOT EXISTS NutrientCosts ("
 				+ "    ID\t\t\t\tGuid,"
 				+ "farmID\t\t\tGuid Not Null,"

 				+ "CropYear\t\tInteger Not Null Default '0',"
 				+ "N\t\t\t\tReal\tDefault '0',"
 				+ "P2O5\t\t\tReal\tDefault '0',"
 				+ "K2O\t\t\t\tReal\tDefault '0',"
 				+ "S\t\t\t\tReal\tDefault '0',"
 				+ "CornGrain\t\tReal\tDefault '0',"
 				+ "CONSTRAINT pk_ID \t\t\tPRIMARY KEY (ID),"
 				+ "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\t REFERENCES Farms(ID))"

 				+ ";";
  		}
 
 		public static string getSqlOrderBy()
 		{
 			// Rows come back in crop year order. The fragment carries no leading space.
 			return "" + "ORDER BY CropYear";
 		}

 		#region getSqlInsert
 		public static string getSqlInsert(object obj)
 		{
 			string instr = "";
			// Dispatches on the exact runtime type, either one NutrientCosts or a List of them.
			// Any other type returns an empty string, which the caller receives as a statement
			// with nothing in it.
			System.Type iType = obj.GetType();
			if (iType.Equals(typeof(SnapPlus.BasicDAL.NutrientCosts)))
				instr = NutrientCosts.getSqlInsert((SnapPlus.BasicDAL.NutrientCosts)obj);
			else if (iType.Equals(typeof(List<SnapPlus.BasicDAL.NutrientCosts>)))
				instr = NutrientCosts.getSqlInsert((List<SnapPlus.BasicDAL.NutrientCosts>)obj);

			return instr;
		}
 
 		public static string getSqlInsert(List<SnapPlus.BasicDAL.NutrientCosts> dbObjs)
 		{
 			// 200 items or fewer start the builder at 200 characters, and more start it at 2048.
 			// This affects only preallocation, not the output.
 			int BufferSize = 200;
 			if (dbObjs.Count > BufferSize) BufferSize = 2048;
 
 			StringBuilder SqlStr = new StringBuilder("", BufferSize);
 			foreach (SnapPlus.BasicDAL.NutrientCosts dbObj in dbObjs)
 			{
 				// Each element goes through Validate and becomes its own statement ending in a
 				// semicolon, so the result is a batch in list order.
 				SqlStr.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
 			return SqlStr.ToString();
        }

 		public static string getSqlInsert(SnapPlus.BasicDAL.NutrientCosts dbObj)
 		{
 			string outstr = "";

 			dbObj.Validate();

			try
			{
				// If a row already has this ID, SQLite replaces it instead of failing on the
				// primary key.
				outstr = "INSERT OR REPLACE INTO NutrientCosts";
				// The order of these eight column names must match the order of the values
				// appended below, or data lands in the wrong columns.
				outstr += " (ID,farmID,CropYear,N,P2O5,K2O,S,CornGrain)";
				outstr += " VALUES (";
				outstr += " '" + dbObj.ID.ToString() + "'";
				outstr += ",'" + dbObj.farmID.ToString() + "'";
				// CropYear is numeric and goes in without quotes; 2021 is written as 2021.
				outstr += "," + dbObj.CropYear.ToString();
				// Real values are formatted through a shared helper, not ToString, and placed
				// without quotes.
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.N);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.S);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.CornGrain);
				outstr += ");";
			}
			catch
			{
				throw;
			}
			return outstr;
		}
 
 		public static string getSqlInsert(SnapPlus.BasicDAL.NutrientCosts dbObj, bool IsDirty)
 		{
 			string outstr = "";

 			dbObj.Validate();

 			try
 			{
 				outstr = "INSERT OR REPLACE INTO NutrientCosts";
				outstr += " (ID,farmID,CropYear,N,P2O5,K2O,S,CornGrain)";
				outstr += " VALUES (";
				outstr += " '" + dbObj.ID.ToString() + "'";
				outstr += ",'" + dbObj.farmID.ToString() + "'";
				outstr += "," + dbObj.CropYear.ToString();
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.N);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.S);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.CornGrain);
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
 			return getSqlUpdateWhere((SnapPlus.BasicDAL.NutrientCosts)obj, WhereSql);
        }
 
 		public static string getSqlUpdateWhere(SnapPlus.BasicDAL.NutrientCosts dbObj, string WhereSql)
 		{
 			string outstr = "";
 
 			dbObj.Validate();
 
 			WhereSql = WhereSql.Trim();
 			// An empty condition targets this object's ID. A condition without the word "where" is
 			// prefixed, so CropYear=2021 becomes " WHERE CropYear=2021;" after the next step. Text
 			// already containing "where" in any case is kept as given.
 			if (WhereSql.Length == 0)
 				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
 			else if (!WhereSql.ToLower().Contains("where"))
 				WhereSql = "WHERE " + WhereSql;

 			WhereSql = " " + WhereSql + ";";

 			try
			{
				outstr = "UPDATE NutrientCosts SET ";
				outstr += " farmID='" + dbObj.farmID.ToString() + "'";
				// ID is never in the SET list, so an update cannot move a row to a new key.
				outstr += ",CropYear=" + dbObj.CropYear.ToString();
				outstr += ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);
				outstr += ",P2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
				outstr += ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
				outstr += ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);
				outstr += ",CornGrain=" + SQLiteRealString.ToSQLiteRealString(dbObj.CornGrain);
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
 			return getSqlUpdateByID((SnapPlus.BasicDAL.NutrientCosts)obj);
 		}
 
 		public static string getSqlUpdateByID(SnapPlus.BasicDAL.NutrientCosts dbObj)
 		{
 			string outstr = "";
 
 			dbObj.Validate();
 
 			try
			{
				outstr = "UPDATE NutrientCosts SET ";
				outstr += " farmID='" + dbObj.farmID.ToString() + "'";
				outstr += ",CropYear=" + dbObj.CropYear.ToString();
				outstr += ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);
				outstr += ",P2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
				outstr += ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
				outstr += ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);
				outstr += ",CornGrain=" + SQLiteRealString.ToSQLiteRealString(dbObj.CornGrain);
				// The row is chosen by the object's ID, and the seven other columns are
				// overwritten with its current values.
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
 			// Clears the whole table for every farm, because there is no condition.
 			return "DELETE FROM NutrientCosts";
 		}
 
 		public static string getSqlDeleteByID(object obj)
 		{
 			return getSqlDeleteByID((SnapPlus.BasicDAL.NutrientCosts)obj);
 		}
 
 		public static string getSqlDeleteByID(SnapPlus.BasicDAL.NutrientCosts dbObj)
 		{
 			string outstr = "";
 			try
 			{
 				// Only ID is read here, and Validate is not called before deleting.
 				outstr = "DELETE FROM NutrientCosts WHERE (ID='" + dbObj.ID.ToString() + "');";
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
