/*
 * Produces SQLite statement strings for the SoilsData_A2809MapUnits table from SnapPlus.LookupDAL
 * objects of the same name, covering eighteen columns keyed by ID. The constructor bundles the
 * static builders into a getSql instance that SqlItem exposes, and callers then take create,
 * select, insert, update or delete text from it. Inserts and updates call Validate on the object
 * first, then write sixteen text columns as quoted literals with single quotes doubled and two
 * integer columns as bare numbers. Inserts use INSERT OR REPLACE, so reloading a row with an
 * existing ID overwrites it.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using System.Runtime.Caching;

namespace SnapPlus.LookupDAL.SQL
{
	public class SoilsData_A2809MapUnits {
		/// <summary>
		/// Holds the getSql bundle built in the constructor; SqlItem reads and replaces it.
		/// </summary>
		getSql _sqlItem;
		public SoilsData_A2809MapUnits()
		{
			// Every getSql member is assigned a static method group, and the compiler chooses the
			// overload that fits each member's delegate signature.
			getSql _getSql = new getSql { 
				CommandText = CommandText,Create=getSqlCreate,OrderBy=getSqlOrderBy,
				DeleteAll=getSqlDeleteAll,DeleteAllByID=getSqlDeleteByID,
				Insert=getSqlInsert,UpdateWhere=getSqlUpdateWhere,
				UpdateByID=getSqlUpdateByID
			};
			SqlItem = _getSql;
		}	

		#region Properties (2) 

		public getSql SqlItem
		{
			get { return _sqlItem; }
			set { _sqlItem = value; }
		}

		public static string CommandText
		{
			get
			{
				// An unfiltered select of all columns; since getSqlOrderBy returns nothing, any
				// row order comes from SQLite.
				string s = "SELECT * FROM SoilsData_A2809MapUnits";
				return s;
			}
		}
		#endregion Properties 

		#region Methods (13) 

		// Public Methods (13) 

		public static string getSqlCreate()
		{
			string _sql = "";
			// Column order in this CREATE is independent of the INSERT column list, because the
			// INSERT names its columns explicitly. IF NOT EXISTS leaves an existing table
			// untouched, so columns added here do not reach older databases.
			_sql = "" + "CREATE TABLE IF NOT EXISTS SoilsData_A2809MapUnits ("
			+ "ID Guid,"
			+ "StateAbbr Text,"
			+ "StateName Text,"
			+ "County Text,"
			+ "SoilMU Text,"
			+ "SoilName Text,"
			+ "SoilGroup Text,"
			+ "YieldPotential Text,"
			+ "DrainageClassCode Text,"
			+ "AWCCode Text,"
			+ "BedrockDepthCode Text,"
			+ "SoilTempRegimeCode Text,"
			+ "DrainageClassString Text,"
			+ "AWCValInches Text,"
			+ "BedrockDepthValInches Text,"
			+ "SoilTempRegimeString Text,"
			+ "ComponentKey Integer,"
			+ "MapUnitKey Integer,"
			+ "CONSTRAINT pk_ID \tPRIMARY KEY (ID))"
			+ ";";

			return _sql;
		}
		
		/// <summary>
		/// Empty result: this table has no ORDER BY clause.
		/// </summary>
		public static string getSqlOrderBy()
		{
			string _sql = "";

			return _sql;
		}

		//INSERT
		public static string getSqlInsert(object obj)
		{
			string _sql = "";
			// Accepts only the exact single-object type or a List of it; for anything else both
			// tests fail and the result is "".
			Type type = obj.GetType();
			if (type.Equals(typeof (SnapPlus.LookupDAL.SoilsData_A2809MapUnits)))
				{
				_sql = getSqlInsert((SnapPlus.LookupDAL.SoilsData_A2809MapUnits)obj);
				}
			else if (type.Equals(typeof (List<SnapPlus.LookupDAL.SoilsData_A2809MapUnits>)))
				{
				_sql = getSqlInsert((List<SnapPlus.LookupDAL.SoilsData_A2809MapUnits>)obj);
				}
			return _sql;
		}

		public static string getSqlInsert(List<SnapPlus.LookupDAL.SoilsData_A2809MapUnits> dbObjs)
		{
			// The capacity is a starting hint, not a limit: 200 characters for up to 200 objects,
			// or 2048 above that. Eighteen-column statements quickly exceed either, and the
			// builder then grows on its own.
			int _chars = 200;
			if (dbObjs.Count>200) {_chars=2048;} 
			StringBuilder sql = new StringBuilder("",_chars);
			foreach (SnapPlus.LookupDAL.SoilsData_A2809MapUnits dbObj in dbObjs)
			{
				// Produces one INSERT OR REPLACE per object, each ending in ';', in list order.
				// Duplicate IDs in the list leave the last one's values in the table.
				sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sql.ToString();
		}


		public static string getSqlInsert(SnapPlus.LookupDAL.SoilsData_A2809MapUnits dbObj)
		{
		string _sql="";
		// Validate is called before any property is read, so a failing object produces no partial
		// statement.
		dbObj.Validate();
   		try
			{
				_sql = "INSERT OR REPLACE INTO SoilsData_A2809MapUnits";
				// The eighteen names here must line up one-to-one with the values appended below;
				// reordering one side without the other puts data in the wrong columns.
				_sql += " (ID,StateAbbr,StateName,County,SoilMU,SoilName,SoilGroup,YieldPotential,DrainageClassCode,AWCCode,BedrockDepthCode,SoilTempRegimeCode,DrainageClassString,AWCValInches,BedrockDepthValInches,SoilTempRegimeString,ComponentKey,MapUnitKey)";
				_sql += " VALUES (";
				_sql = _sql + " '" + dbObj.ID.ToString() + "'";
				// Each of the sixteen text values is wrapped in single quotes after doubling any
				// single quote inside it. A null value throws at Replace instead of becoming an
				// SQL NULL.
				_sql = _sql + ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.StateName.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.County.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SoilMU.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SoilName.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SoilGroup.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.YieldPotential.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.DrainageClassCode.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.AWCCode.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.BedrockDepthCode.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SoilTempRegimeCode.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.DrainageClassString.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.AWCValInches.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.BedrockDepthValInches.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SoilTempRegimeString.Replace("'", "''") + "'";
				// ComponentKey and MapUnitKey are written unquoted, so the Integer columns receive
				// them as numbers.
				_sql = _sql + "," + dbObj.ComponentKey.ToString();
				_sql = _sql + "," + dbObj.MapUnitKey.ToString();
				_sql += ");";
			}
			catch
				{
				throw;
				};
			return _sql;
		}
		
		public static string getSqlInsert(SnapPlus.LookupDAL.SoilsData_A2809MapUnits dbObj, bool IsDirty)
		{
		string _sql="";
		// Builds the same text as the single-argument overload; the list insert relies on this
		// form.
		dbObj.Validate();
   		try
			{
				_sql = "INSERT OR REPLACE INTO SoilsData_A2809MapUnits";
				_sql += " (ID,StateAbbr,StateName,County,SoilMU,SoilName,SoilGroup,YieldPotential,DrainageClassCode,AWCCode,BedrockDepthCode,SoilTempRegimeCode,DrainageClassString,AWCValInches,BedrockDepthValInches,SoilTempRegimeString,ComponentKey,MapUnitKey)";
				_sql += " VALUES (";
				_sql = _sql + " '" + dbObj.ID.ToString() + "'";
				_sql = _sql + ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.StateName.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.County.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SoilMU.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SoilName.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SoilGroup.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.YieldPotential.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.DrainageClassCode.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.AWCCode.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.BedrockDepthCode.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SoilTempRegimeCode.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.DrainageClassString.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.AWCValInches.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.BedrockDepthValInches.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SoilTempRegimeString.Replace("'", "''") + "'";
				_sql = _sql + "," + dbObj.ComponentKey.ToString();
				_sql = _sql + "," + dbObj.MapUnitKey.ToString();
				_sql += ");";
			}
			catch
				{
				throw;
				};
			return _sql;
		}
		
		//UPDATE
		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			string _sql = "";
			_sql = getSqlUpdateWhere((SnapPlus.LookupDAL.SoilsData_A2809MapUnits)obj, WhereSql);
			return _sql;
		}

		public static string getSqlUpdateWhere(SnapPlus.LookupDAL.SoilsData_A2809MapUnits dbObj, string WhereSql)
		{
		string _sql="";
		dbObj.Validate();
		// The where argument is trimmed first. Empty text becomes a match on this object's ID.
		// Text without the word where, checked case-insensitively anywhere in it, gets WHERE in
		// front, so County='Dane' turns into WHERE County='Dane'. Text containing the word is used
		// as it is. A space is put in front and ';' after.
		WhereSql = WhereSql.Trim();
		if (WhereSql.Length == 0){WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";}
		else if (!WhereSql.ToLower().Contains("where")) {WhereSql = "WHERE " + WhereSql;}
		WhereSql = " " + WhereSql + ";";
   		try
			{
				// The SET list covers every column except ID, so an update rewrites all seventeen
				// data columns of the matching rows, never just the ones that changed.
				_sql = "UPDATE SoilsData_A2809MapUnits SET ";
				_sql = _sql + " StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
				_sql = _sql + ",StateName='" + dbObj.StateName.Replace("'", "''") + "'";
				_sql = _sql + ",County='" + dbObj.County.Replace("'", "''") + "'";
				_sql = _sql + ",SoilMU='" + dbObj.SoilMU.Replace("'", "''") + "'";
				_sql = _sql + ",SoilName='" + dbObj.SoilName.Replace("'", "''") + "'";
				_sql = _sql + ",SoilGroup='" + dbObj.SoilGroup.Replace("'", "''") + "'";
				_sql = _sql + ",YieldPotential='" + dbObj.YieldPotential.Replace("'", "''") + "'";
				_sql = _sql + ",DrainageClassCode='" + dbObj.DrainageClassCode.Replace("'", "''") + "'";
				_sql = _sql + ",AWCCode='" + dbObj.AWCCode.Replace("'", "''") + "'";
				_sql = _sql + ",BedrockDepthCode='" + dbObj.BedrockDepthCode.Replace("'", "''") + "'";
				_sql = _sql + ",SoilTempRegimeCode='" + dbObj.SoilTempRegimeCode.Replace("'", "''") + "'";
				_sql = _sql + ",DrainageClassString='" + dbObj.DrainageClassString.Replace("'", "''") + "'";
				_sql = _sql + ",AWCValInches='" + dbObj.AWCValInches.Replace("'", "''") + "'";
				_sql = _sql + ",BedrockDepthValInches='" + dbObj.BedrockDepthValInches.Replace("'", "''") + "'";
				_sql = _sql + ",SoilTempRegimeString='" + dbObj.SoilTempRegimeString.Replace("'", "''") + "'";
				// Integer columns take bare numbers here, matching how the insert writes them.
				_sql = _sql + ",ComponentKey=" + dbObj.ComponentKey.ToString();
				_sql = _sql + ",MapUnitKey=" + dbObj.MapUnitKey.ToString();
				_sql += WhereSql;
			}
			catch
				{
				throw;
				}
			return _sql;
		}
	
		public static string getSqlUpdateByID(object obj)
		{
			string _sql = "";
			_sql = getSqlUpdateByID((SnapPlus.LookupDAL.SoilsData_A2809MapUnits)obj);
			return _sql;
		}

		public static string getSqlUpdateByID(SnapPlus.LookupDAL.SoilsData_A2809MapUnits dbObj)
		{
		string _sql="";
		// Validate is called before the SET list is built; the statement is always limited to the
		// row with this object's ID.
		dbObj.Validate();
   		try
			{
				_sql = "UPDATE SoilsData_A2809MapUnits SET ";
				_sql = _sql + " StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
				_sql = _sql + ",StateName='" + dbObj.StateName.Replace("'", "''") + "'";
				_sql = _sql + ",County='" + dbObj.County.Replace("'", "''") + "'";
				_sql = _sql + ",SoilMU='" + dbObj.SoilMU.Replace("'", "''") + "'";
				_sql = _sql + ",SoilName='" + dbObj.SoilName.Replace("'", "''") + "'";
				_sql = _sql + ",SoilGroup='" + dbObj.SoilGroup.Replace("'", "''") + "'";
				_sql = _sql + ",YieldPotential='" + dbObj.YieldPotential.Replace("'", "''") + "'";
				_sql = _sql + ",DrainageClassCode='" + dbObj.DrainageClassCode.Replace("'", "''") + "'";
				_sql = _sql + ",AWCCode='" + dbObj.AWCCode.Replace("'", "''") + "'";
				_sql = _sql + ",BedrockDepthCode='" + dbObj.BedrockDepthCode.Replace("'", "''") + "'";
				_sql = _sql + ",SoilTempRegimeCode='" + dbObj.SoilTempRegimeCode.Replace("'", "''") + "'";
				_sql = _sql + ",DrainageClassString='" + dbObj.DrainageClassString.Replace("'", "''") + "'";
				_sql = _sql + ",AWCValInches='" + dbObj.AWCValInches.Replace("'", "''") + "'";
				_sql = _sql + ",BedrockDepthValInches='" + dbObj.BedrockDepthValInches.Replace("'", "''") + "'";
				_sql = _sql + ",SoilTempRegimeString='" + dbObj.SoilTempRegimeString.Replace("'", "''") + "'";
				_sql = _sql + ",ComponentKey=" + dbObj.ComponentKey.ToString();
				_sql = _sql + ",MapUnitKey=" + dbObj.MapUnitKey.ToString();
			// The ID is quoted as text in the WHERE, the same way the insert stores it, so the
			// comparison matches the stored value.
			_sql = _sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
				{
				throw;
				}
			return _sql;
		}
	
		//DELETE
		public static string getSqlDeleteAll()
		{
			string _sql = "";
			// No condition: every row in SoilsData_A2809MapUnits is removed.
			_sql = "DELETE FROM SoilsData_A2809MapUnits";
			return _sql;
		}

		public static string getSqlDeleteByID(object obj)
		{
			string _sql = "";
			// A cast to the single lookup type; passing a List or another type throws
			// InvalidCastException.
			_sql = getSqlDeleteByID((SnapPlus.LookupDAL.SoilsData_A2809MapUnits)obj);
			return _sql;
		}

		public static string getSqlDeleteByID(SnapPlus.LookupDAL.SoilsData_A2809MapUnits dbObj)
		{
		string _sql="";
   		try
			{
			// Only ID is needed, and Validate is skipped, so a delete can be built from an object
			// that would fail validation.
			_sql = "DELETE FROM SoilsData_A2809MapUnits WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
				{
				throw;
				}
			return _sql;
		}
	
		#endregion 
		}
	}
