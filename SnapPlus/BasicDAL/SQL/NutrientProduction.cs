 /*
  * Generates SQLite statement text for the NutrientProduction table, where each row describes an
  * animal group for a farm and crop year. It also holds whether the group is present in winter,
  * its head count and days on site, the solid and liquid collection percentages, and annual tons
  * and gallons. The constructor bundles the static builders into a getSql. Every insert and update
  * calls the object's Validate, then writes all fourteen columns as literals. Text is quoted with
  * embedded quotes doubled, integers and the 0/1 winter flag are bare, and reals use
  * SQLiteRealString.ToSQLiteRealString. A schema change must be repeated across the create, insert
  * and update builders.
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
 	public class NutrientProduction
 	{
 		/// <summary>
 		/// Contains all of the SQL creation code for the NutrientProduction Object
 		/// </summary>
 		private getSql _sqlItem;
 
 		public NutrientProduction()
 		{
 			// Copies CommandText's value now and assigns the static builders as method groups, so
 			// later calls through the getSql reach this class.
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
 			get { return "SELECT * FROM NutrientProduction"; }
 		}
 
 		public static string getSqlCreate()
 		{
 			// The four text columns have no NOT NULL constraint, but the insert and update
 			// builders below call Replace on each one, so the object must supply non-null strings.
 			// farmID must match an ID in Farms.
 			return
 				""
 				+ "CREATE TABLE IF NOT EXISTS NutrientProduction ("
 				+ "    ID\t\t\t\tGuid,"
 				+ "farmID\t\t\tGuid Not Null,"
 				+ "subFarmName \tText,"
 				+ "barnName\t\tText,"
 				+ "animalGroup\t\tText,"
 				+ "animalType\t\tText,"
 
 				+ "CropYear\t\tInteger Not Null Default '0',"
 				+ "PresentInWinter\t\t\tBoolean\t\tNot Null Default '1',"
 				+ "AnimalNumber\t\t\tInteger\t \tDefault '0',"
 				+ "NumberOfDays\t\t\tInteger\t \tDefault '365',"
 				+ "PctCollectedAsSolid\t\tReal\t\tDefault '0',"
 				+ "PctCollectedAsLiquid \tReal\t\tDefault '0',"
 				+ "AnnualTons\t\t\t\tReal\t\tDefault '0',"
 				+ "AnnualGallons\t\t\tReal\t\tDefault '0',"
 				+ "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID),"
 				+ "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))"

 				+ ";";
  		}
 
 		public static string getSqlOrderBy()
 		{
 			// Sorts by animalGroup text. No leading space is included.
 			return "" + "ORDER BY animalGroup";
 		}

 		#region getSqlInsert
 		public static string getSqlInsert(object obj)
 		{
 			string instr = "";
			// Only an exact NutrientProduction or List of NutrientProduction is handled. Anything
			// else produces an empty string, and a null argument throws at GetType.
			System.Type iType = obj.GetType();
			if (iType.Equals(typeof(SnapPlus.BasicDAL.NutrientProduction)))
				instr = NutrientProduction.getSqlInsert((SnapPlus.BasicDAL.NutrientProduction)obj);
			else if (iType.Equals(typeof(List<SnapPlus.BasicDAL.NutrientProduction>)))
				instr = NutrientProduction.getSqlInsert((List<SnapPlus.BasicDAL.NutrientProduction>)obj);

			return instr;
		}
 
 		public static string getSqlInsert(List<SnapPlus.BasicDAL.NutrientProduction> dbObjs)
 		{
 			// 200 items or fewer start the builder at 200 characters, and 201 or more start it at
 			// 2048. The builder grows beyond either size when needed.
 			int BufferSize = 200;
 			if (dbObjs.Count > BufferSize) BufferSize = 2048;
 
 			StringBuilder SqlStr = new StringBuilder("", BufferSize);
 			foreach (SnapPlus.BasicDAL.NutrientProduction dbObj in dbObjs)
 			{
 				// Each item is validated and rendered separately, so one failing Validate stops
 				// the whole batch before any text is returned.
 				SqlStr.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
 			return SqlStr.ToString();
        }

 		public static string getSqlInsert(SnapPlus.BasicDAL.NutrientProduction dbObj)
 		{
 			string outstr = "";

 			dbObj.Validate();

			try
			{
				// INSERT OR REPLACE lets SQLite overwrite a row with the same ID instead of
				// raising a key conflict.
				outstr = "INSERT OR REPLACE INTO NutrientProduction";
				// Fourteen columns are listed here, and the fourteen values below must follow the
				// same order.
				outstr += " (ID,farmID,subFarmName,barnName,animalGroup,animalType,CropYear,PresentInWinter,AnimalNumber,NumberOfDays,PctCollectedAsSolid,PctCollectedAsLiquid,AnnualTons,AnnualGallons)";
				outstr += " VALUES (";
				outstr += " '" + dbObj.ID.ToString() + "'";
				outstr += ",'" + dbObj.farmID.ToString() + "'";
				// Each text field must be non-null. A barn named Smith's Barn is written as
				// 'Smith''s Barn' so the quote does not end the literal.
				outstr += ",'" + dbObj.subFarmName.Replace("'", "''") + "'";
				outstr += ",'" + dbObj.barnName.Replace("'", "''") + "'";
				outstr += ",'" + dbObj.animalGroup.Replace("'", "''") + "'";
				outstr += ",'" + dbObj.animalType.Replace("'", "''") + "'";
				outstr += "," + dbObj.CropYear.ToString();
				// Convert.ToInt32 on a bool gives 1 for true and 0 for false, matching the
				// column's 1 default.
				outstr += "," + Convert.ToInt32(dbObj.PresentInWinter).ToString();
				outstr += "," + dbObj.AnimalNumber.ToString();
				outstr += "," + dbObj.NumberOfDays.ToString();
				// Percentages and annual amounts are formatted by the shared real-number helper
				// and inserted without quotes.
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsSolid);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsLiquid);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AnnualTons);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AnnualGallons);
				outstr += ");";
			}
			catch
			{
				throw;
			}
			return outstr;
		}
 
 		public static string getSqlInsert(SnapPlus.BasicDAL.NutrientProduction dbObj, bool IsDirty)
 		{
 			string outstr = "";

 			dbObj.Validate();

 			try
 			{
 				outstr = "INSERT OR REPLACE INTO NutrientProduction";
				outstr += " (ID,farmID,subFarmName,barnName,animalGroup,animalType,CropYear,PresentInWinter,AnimalNumber,NumberOfDays,PctCollectedAsSolid,PctCollectedAsLiquid,AnnualTons,AnnualGallons)";
				outstr += " VALUES (";
				outstr += " '" + dbObj.ID.ToString() + "'";
				outstr += ",'" + dbObj.farmID.ToString() + "'";
				outstr += ",'" + dbObj.subFarmName.Replace("'", "''") + "'";
				outstr += ",'" + dbObj.barnName.Replace("'", "''") + "'";
				outstr += ",'" + dbObj.animalGroup.Replace("'", "''") + "'";
				outstr += ",'" + dbObj.animalType.Replace("'", "''") + "'";
				outstr += "," + dbObj.CropYear.ToString();
				outstr += "," + Convert.ToInt32(dbObj.PresentInWinter).ToString();
				outstr += "," + dbObj.AnimalNumber.ToString();
				outstr += "," + dbObj.NumberOfDays.ToString();
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsSolid);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsLiquid);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AnnualTons);
				outstr += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AnnualGallons);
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
 			return getSqlUpdateWhere((SnapPlus.BasicDAL.NutrientProduction)obj, WhereSql);
        }
 
 		public static string getSqlUpdateWhere(SnapPlus.BasicDAL.NutrientProduction dbObj, string WhereSql)
 		{
 			string outstr = "";
 
 			dbObj.Validate();
 
 			WhereSql = WhereSql.Trim();
 			// An empty condition becomes a match on this object's ID. Text without "where" in any
 			// case is prefixed, so animalGroup='Heifers' turns into " WHERE
 			// animalGroup='Heifers';". Text already containing the word passes through with only a
 			// leading space and trailing semicolon added.
 			if (WhereSql.Length == 0)
 				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
 			else if (!WhereSql.ToLower().Contains("where"))
 				WhereSql = "WHERE " + WhereSql;

 			WhereSql = " " + WhereSql + ";";

 			try
			{
				outstr = "UPDATE NutrientProduction SET ";
				// Every column except ID is set, so an update always writes the full object state,
				// not only changed fields.
				outstr += " farmID='" + dbObj.farmID.ToString() + "'";
				outstr += ",subFarmName='" + dbObj.subFarmName.Replace("'", "''") + "'";
				outstr += ",barnName='" + dbObj.barnName.Replace("'", "''") + "'";
				outstr += ",animalGroup='" + dbObj.animalGroup.Replace("'", "''") + "'";
				outstr += ",animalType='" + dbObj.animalType.Replace("'", "''") + "'";
				outstr += ",CropYear=" + dbObj.CropYear.ToString();
				// The winter flag is written as 0 or 1, as in the inserts.
				outstr += ",PresentInWinter=" + Convert.ToInt32(dbObj.PresentInWinter).ToString();
				outstr += ",AnimalNumber=" + dbObj.AnimalNumber.ToString();
				outstr += ",NumberOfDays=" + dbObj.NumberOfDays.ToString();
				outstr += ",PctCollectedAsSolid=" + SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsSolid);
				outstr += ",PctCollectedAsLiquid=" + SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsLiquid);
				outstr += ",AnnualTons=" + SQLiteRealString.ToSQLiteRealString(dbObj.AnnualTons);
				outstr += ",AnnualGallons=" + SQLiteRealString.ToSQLiteRealString(dbObj.AnnualGallons);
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
 			return getSqlUpdateByID((SnapPlus.BasicDAL.NutrientProduction)obj);
 		}
 
 		public static string getSqlUpdateByID(SnapPlus.BasicDAL.NutrientProduction dbObj)
 		{
 			string outstr = "";
 
 			dbObj.Validate();
 
 			try
			{
				outstr = "UPDATE NutrientProduction SET ";
				outstr += " farmID='" + dbObj.farmID.ToString() + "'";
				outstr += ",subFarmName='" + dbObj.subFarmName.Replace("'", "''") + "'";
				outstr += ",barnName='" + dbObj.barnName.Replace("'", "''") + "'";
				outstr += ",animalGroup='" + dbObj.animalGroup.Replace("'", "''") + "'";
				outstr += ",animalType='" + dbObj.animalType.Replace("'", "''") + "'";
				outstr += ",CropYear=" + dbObj.CropYear.ToString();
				outstr += ",PresentInWinter=" + Convert.ToInt32(dbObj.PresentInWinter).ToString();
				outstr += ",AnimalNumber=" + dbObj.AnimalNumber.ToString();
				outstr += ",NumberOfDays=" + dbObj.NumberOfDays.ToString();
				outstr += ",PctCollectedAsSolid=" + SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsSolid);
				outstr += ",PctCollectedAsLiquid=" + SQLiteRealString.ToSQLiteRealString(dbObj.PctCollectedAsLiquid);
				outstr += ",AnnualTons=" + SQLiteRealString.ToSQLiteRealString(dbObj.AnnualTons);
				outstr += ",AnnualGallons=" + SQLiteRealString.ToSQLiteRealString(dbObj.AnnualGallons);
				// ID appears only in the WHERE clause, so the key itself never changes through
				// this statement.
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
 			// Removes all rows for all farms, and the statement carries no trailing semicolon.
 			return "DELETE FROM NutrientProduction";
 		}
 
 		public static string getSqlDeleteByID(object obj)
 		{
 			return getSqlDeleteByID((SnapPlus.BasicDAL.NutrientProduction)obj);
 		}
 
 		public static string getSqlDeleteByID(SnapPlus.BasicDAL.NutrientProduction dbObj)
 		{
 			string outstr = "";
 			try
 			{
 				// Reads only ID, and no Validate runs first, so the object's other fields may hold
 				// any values.
 				outstr = "DELETE FROM NutrientProduction WHERE (ID='" + dbObj.ID.ToString() + "');";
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
