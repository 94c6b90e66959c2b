/*
 * Generates SQLite text for the SoilsData_A2809SoilName table, which has nine columns keyed by ID,
 * from SnapPlus.LookupDAL objects of the same name. The constructor exposes the static builders
 * through a getSql instance held in SqlItem, and callers ask that instance for create, select,
 * insert, update or delete statements. Each insert or update validates the object and then inlines
 * its values, quoting six text columns with single quotes doubled and writing Corn and Alfalfa as
 * bare integers.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using System.Runtime.Caching;

namespace SnapPlus.LookupDAL.SQL
{
	public class SoilsData_A2809SoilName {
		/// <summary>
		/// Stores the getSql bundle created in the constructor and exposed by SqlItem.
		/// </summary>
		getSql _sqlItem;
		public SoilsData_A2809SoilName()
		{
			// Each delegate member takes the static overload whose signature matches its delegate
			// type.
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
				// Reads all rows and columns; no ordering is added, because getSqlOrderBy is
				// empty.
				string s = "SELECT * FROM SoilsData_A2809SoilName";
				return s;
			}
		}
		#endregion Properties 

		#region Methods (13) 

		// Public Methods (13) 

		public static string getSqlCreate()
		{
			string _sql = "";
			// Nothing happens if the table already exists, so an older table keeps its old
			// columns. ID is the primary key that INSERT OR REPLACE matches on.
			_sql = "" + "CREATE TABLE IF NOT EXISTS SoilsData_A2809SoilName ("
			+ "ID Guid,"
			+ "StateAbbr Text,"
			+ "StateName Text,"
			+ "SoilName Text,"
			+ "SubsoilGroup Text,"
			+ "GDD Text,"
			+ "SubsoilSulfur Text,"
			+ "Corn Integer,"
			+ "Alfalfa Integer,"
			+ "CONSTRAINT pk_ID \tPRIMARY KEY (ID))"
			+ ";";

			return _sql;
		}
		
		/// <summary>
		/// No ORDER BY text for this table.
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
			// Only the exact single type or a List of it gets a statement; any other argument
			// returns an empty string.
			Type type = obj.GetType();
			if (type.Equals(typeof (SnapPlus.LookupDAL.SoilsData_A2809SoilName)))
				{
				_sql = getSqlInsert((SnapPlus.LookupDAL.SoilsData_A2809SoilName)obj);
				}
			else if (type.Equals(typeof (List<SnapPlus.LookupDAL.SoilsData_A2809SoilName>)))
				{
				_sql = getSqlInsert((List<SnapPlus.LookupDAL.SoilsData_A2809SoilName>)obj);
				}
			return _sql;
		}

		public static string getSqlInsert(List<SnapPlus.LookupDAL.SoilsData_A2809SoilName> dbObjs)
		{
			// The starting capacity is 200 characters, or 2048 when the list holds more than 200
			// objects. The builder expands as statements are appended.
			int _chars = 200;
			if (dbObjs.Count>200) {_chars=2048;} 
			StringBuilder sql = new StringBuilder("",_chars);
			foreach (SnapPlus.LookupDAL.SoilsData_A2809SoilName dbObj in dbObjs)
			{
				// Statements end in ';' and are joined in list order into one script. With
				// duplicate IDs, the last object wins once the script runs.
				sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sql.ToString();
		}


		public static string getSqlInsert(SnapPlus.LookupDAL.SoilsData_A2809SoilName dbObj)
		{
		string _sql="";
		// Validation happens first, so an exception from it stops the statement before any text is
		// built.
		dbObj.Validate();
   		try
			{
				_sql = "INSERT OR REPLACE INTO SoilsData_A2809SoilName";
				_sql += " (ID,StateAbbr,StateName,SoilName,SubsoilGroup,GDD,SubsoilSulfur,Corn,Alfalfa)";
				_sql += " VALUES (";
				_sql = _sql + " '" + dbObj.ID.ToString() + "'";
				// Quote doubling keeps each text value inside its literal; for example a value of
				// it's is written as 'it''s'. A null text property throws at Replace.
				_sql = _sql + ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.StateName.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SoilName.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.GDD.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SubsoilSulfur.Replace("'", "''") + "'";
				// Corn and Alfalfa go in without quotes, as numbers for the Integer columns.
				_sql = _sql + "," + dbObj.Corn.ToString();
				_sql = _sql + "," + dbObj.Alfalfa.ToString();
				_sql += ");";
			}
			catch
				{
				throw;
				};
			return _sql;
		}
		
		public static string getSqlInsert(SnapPlus.LookupDAL.SoilsData_A2809SoilName dbObj, bool IsDirty)
		{
		string _sql="";
		// Produces the same statement as the overload above; this is the one the list insert calls
		// per object.
		dbObj.Validate();
   		try
			{
				_sql = "INSERT OR REPLACE INTO SoilsData_A2809SoilName";
				_sql += " (ID,StateAbbr,StateName,SoilName,SubsoilGroup,GDD,SubsoilSulfur,Corn,Alfalfa)";
				_sql += " VALUES (";
				_sql = _sql + " '" + dbObj.ID.ToString() + "'";
				_sql = _sql + ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.StateName.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SoilName.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.GDD.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SubsoilSulfur.Replace("'", "''") + "'";
				_sql = _sql + "," + dbObj.Corn.ToString();
				_sql = _sql + "," + dbObj.Alfalfa.ToString();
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
			_sql = getSqlUpdateWhere((SnapPlus.LookupDAL.SoilsData_A2809SoilName)obj, WhereSql);
			return _sql;
		}

		public static string getSqlUpdateWhere(SnapPlus.LookupDAL.SoilsData_A2809SoilName dbObj, string WhereSql)
		{
		string _sql="";
		dbObj.Validate();
		// A blank where text falls back to this object's ID. Text without the word where
		// (case-insensitive) gets WHERE prefixed, so GDD='x' becomes WHERE GDD='x'. Text already
		// containing the word is kept as given.
		WhereSql = WhereSql.Trim();
		if (WhereSql.Length == 0){WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";}
		else if (!WhereSql.ToLower().Contains("where")) {WhereSql = "WHERE " + WhereSql;}
		WhereSql = " " + WhereSql + ";";
   		try
			{
				// Sets all eight data columns and leaves ID out, so keys are never rewritten.
				_sql = "UPDATE SoilsData_A2809SoilName SET ";
				_sql = _sql + " StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
				_sql = _sql + ",StateName='" + dbObj.StateName.Replace("'", "''") + "'";
				_sql = _sql + ",SoilName='" + dbObj.SoilName.Replace("'", "''") + "'";
				_sql = _sql + ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
				_sql = _sql + ",GDD='" + dbObj.GDD.Replace("'", "''") + "'";
				_sql = _sql + ",SubsoilSulfur='" + dbObj.SubsoilSulfur.Replace("'", "''") + "'";
				_sql = _sql + ",Corn=" + dbObj.Corn.ToString();
				_sql = _sql + ",Alfalfa=" + dbObj.Alfalfa.ToString();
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
			_sql = getSqlUpdateByID((SnapPlus.LookupDAL.SoilsData_A2809SoilName)obj);
			return _sql;
		}

		public static string getSqlUpdateByID(SnapPlus.LookupDAL.SoilsData_A2809SoilName dbObj)
		{
		string _sql="";
		// Same SET list as getSqlUpdateWhere, always restricted to the row with this object's ID.
		dbObj.Validate();
   		try
			{
				_sql = "UPDATE SoilsData_A2809SoilName SET ";
				_sql = _sql + " StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
				_sql = _sql + ",StateName='" + dbObj.StateName.Replace("'", "''") + "'";
				_sql = _sql + ",SoilName='" + dbObj.SoilName.Replace("'", "''") + "'";
				_sql = _sql + ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
				_sql = _sql + ",GDD='" + dbObj.GDD.Replace("'", "''") + "'";
				_sql = _sql + ",SubsoilSulfur='" + dbObj.SubsoilSulfur.Replace("'", "''") + "'";
				_sql = _sql + ",Corn=" + dbObj.Corn.ToString();
				_sql = _sql + ",Alfalfa=" + dbObj.Alfalfa.ToString();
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
			// Without a WHERE, this deletes every row in the table.
			_sql = "DELETE FROM SoilsData_A2809SoilName";
			return _sql;
		}

		public static string getSqlDeleteByID(object obj)
		{
			string _sql = "";
			// Throws InvalidCastException for anything other than a single lookup object.
			_sql = getSqlDeleteByID((SnapPlus.LookupDAL.SoilsData_A2809SoilName)obj);
			return _sql;
		}

		public static string getSqlDeleteByID(SnapPlus.LookupDAL.SoilsData_A2809SoilName dbObj)
		{
		string _sql="";
   		try
			{
			// Needs only ID, and Validate is not called first.
			_sql = "DELETE FROM SoilsData_A2809SoilName WHERE (ID='" + dbObj.ID.ToString() + "');";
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
