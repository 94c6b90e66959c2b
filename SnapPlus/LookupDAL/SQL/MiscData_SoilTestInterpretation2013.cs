/*
 * Builds SQLite statement text for the MiscData_SoilTestInterpretation2013 table from
 * SnapPlus.LookupDAL objects of the same name, without running anything itself. The constructor
 * places the static builders in a getSql instance exposed by SqlItem, so callers can reach create,
 * select, insert, update and delete text through one object. Each insert and update first calls
 * the object's Validate and then splices its properties into the SQL as literals, doubling single
 * quotes in text values. The list insert joins one statement per object into a single script.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using System.Runtime.Caching;

namespace SnapPlus.LookupDAL.SQL
{
	public class MiscData_SoilTestInterpretation2013 {
		/// <summary>
		/// Backing field for SqlItem; the constructor sets it, and the public setter can replace it
		/// later.
		/// </summary>
		getSql _sqlItem;
		public MiscData_SoilTestInterpretation2013()
		{
			// Each member is given a static method group, and C# picks the overload that matches
			// that member's delegate type.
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
				// Returns every column of every row with no filter; getSqlOrderBy adds no ordering
				// for this table.
				string s = "SELECT * FROM MiscData_SoilTestInterpretation2013";
				return s;
			}
		}
		#endregion Properties 

		#region Methods (13) 

		// Public Methods (13) 

		public static string getSqlCreate()
		{
			string _sql = "";
			// Because of IF NOT EXISTS this does nothing when the table already exists, so column
			// changes here reach only new databases. The primary key on ID is what lets INSERT OR
			// REPLACE overwrite an existing row.
			_sql = "" + "CREATE TABLE IF NOT EXISTS MiscData_SoilTestInterpretation2013 ("
			+ "ID Guid,"
			+ "PKDemandLevel Text,"
			+ "SubsoilGroup Text,"
			+ "Symbol Text,"
			+ "Value Text,"
			+ "Low Integer,"
			+ "High Integer,"
			+ "CONSTRAINT pk_ID \tPRIMARY KEY (ID))"
			+ ";";

			return _sql;
		}
		
		/// <summary>
		/// Returns an empty string, so no ORDER BY clause is supplied.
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
			// Dispatches on the exact runtime type, either a single object or a List of them. A
			// subclass or any other collection matches neither branch and gets an empty string
			// back.
			Type type = obj.GetType();
			if (type.Equals(typeof (SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013)))
				{
				_sql = getSqlInsert((SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013)obj);
				}
			else if (type.Equals(typeof (List<SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013>)))
				{
				_sql = getSqlInsert((List<SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013>)obj);
				}
			return _sql;
		}

		public static string getSqlInsert(List<SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013> dbObjs)
		{
			// This sets only the starting capacity: 200 characters, or 2048 once there are more
			// than 200 objects (201 objects start at 2048). The builder grows as needed beyond
			// that.
			int _chars = 200;
			if (dbObjs.Count>200) {_chars=2048;} 
			StringBuilder sql = new StringBuilder("",_chars);
			foreach (SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013 dbObj in dbObjs)
			{
				// Each statement already ends in ';', so the statements are appended back to back
				// as one script. An empty list yields an empty string.
				sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sql.ToString();
		}


		public static string getSqlInsert(SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013 dbObj)
		{
		string _sql="";
		// Validate runs before any text is built, so an exception from it means no statement is
		// returned.
		dbObj.Validate();
   		try
			{
				_sql = "INSERT OR REPLACE INTO MiscData_SoilTestInterpretation2013";
				_sql += " (ID,PKDemandLevel,SubsoilGroup,Symbol,Value,Low,High)";
				_sql += " VALUES (";
				_sql = _sql + " '" + dbObj.ID.ToString() + "'";
				// Doubling single quotes keeps the value inside its literal; for example it's
				// becomes 'it''s'. Every text property must be non-null here, because Replace is
				// called on it.
				_sql = _sql + ",'" + dbObj.PKDemandLevel.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.Symbol.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.Value.Replace("'", "''") + "'";
				// Low and High are written without quotes so they reach the Integer columns as
				// numbers. The order of the values must match the column list above.
				_sql = _sql + "," + dbObj.Low.ToString();
				_sql = _sql + "," + dbObj.High.ToString();
				_sql += ");";
			}
			catch
				{
				throw;
				};
			return _sql;
		}
		
		public static string getSqlInsert(SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013 dbObj, bool IsDirty)
		{
		string _sql="";
		// Produces the same statement as the single-argument overload; the list insert calls this
		// one for each object.
		dbObj.Validate();
   		try
			{
				_sql = "INSERT OR REPLACE INTO MiscData_SoilTestInterpretation2013";
				_sql += " (ID,PKDemandLevel,SubsoilGroup,Symbol,Value,Low,High)";
				_sql += " VALUES (";
				_sql = _sql + " '" + dbObj.ID.ToString() + "'";
				_sql = _sql + ",'" + dbObj.PKDemandLevel.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.Symbol.Replace("'", "''") + "'";
				_sql = _sql + ",'" + dbObj.Value.Replace("'", "''") + "'";
				_sql = _sql + "," + dbObj.Low.ToString();
				_sql = _sql + "," + dbObj.High.ToString();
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
			_sql = getSqlUpdateWhere((SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013)obj, WhereSql);
			return _sql;
		}

		public static string getSqlUpdateWhere(SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013 dbObj, string WhereSql)
		{
		string _sql="";
		dbObj.Validate();
		// If the where text is blank, the statement falls back to matching this object's ID. If
		// the text lacks the word where anywhere (checked case-insensitively), 'WHERE ' is put in
		// front, so Symbol='P' becomes WHERE Symbol='P'. Text that already contains the word is
		// used as given.
		WhereSql = WhereSql.Trim();
		if (WhereSql.Length == 0){WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";}
		else if (!WhereSql.ToLower().Contains("where")) {WhereSql = "WHERE " + WhereSql;}
		WhereSql = " " + WhereSql + ";";
   		try
			{
				// ID is left out of the SET list, so this update never changes a row's key.
				_sql = "UPDATE MiscData_SoilTestInterpretation2013 SET ";
				_sql = _sql + " PKDemandLevel='" + dbObj.PKDemandLevel.Replace("'", "''") + "'";
				_sql = _sql + ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
				_sql = _sql + ",Symbol='" + dbObj.Symbol.Replace("'", "''") + "'";
				_sql = _sql + ",Value='" + dbObj.Value.Replace("'", "''") + "'";
				_sql = _sql + ",Low=" + dbObj.Low.ToString();
				_sql = _sql + ",High=" + dbObj.High.ToString();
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
			_sql = getSqlUpdateByID((SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013)obj);
			return _sql;
		}

		public static string getSqlUpdateByID(SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013 dbObj)
		{
		string _sql="";
		// Uses the same SET list as getSqlUpdateWhere, but always limits it to the row whose ID
		// equals this object's ID.
		dbObj.Validate();
   		try
			{
				_sql = "UPDATE MiscData_SoilTestInterpretation2013 SET ";
				_sql = _sql + " PKDemandLevel='" + dbObj.PKDemandLevel.Replace("'", "''") + "'";
				_sql = _sql + ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
				_sql = _sql + ",Symbol='" + dbObj.Symbol.Replace("'", "''") + "'";
				_sql = _sql + ",Value='" + dbObj.Value.Replace("'", "''") + "'";
				_sql = _sql + ",Low=" + dbObj.Low.ToString();
				_sql = _sql + ",High=" + dbObj.High.ToString();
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
			// Has no WHERE clause, so it removes every row in the table.
			_sql = "DELETE FROM MiscData_SoilTestInterpretation2013";
			return _sql;
		}

		public static string getSqlDeleteByID(object obj)
		{
			string _sql = "";
			// Throws InvalidCastException unless obj is a single lookup object; a list is not
			// accepted here.
			_sql = getSqlDeleteByID((SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013)obj);
			return _sql;
		}

		public static string getSqlDeleteByID(SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013 dbObj)
		{
		string _sql="";
   		try
			{
			// Reads only ID and does not call Validate, so an object with incomplete fields can
			// still produce a delete.
			_sql = "DELETE FROM MiscData_SoilTestInterpretation2013 WHERE (ID='" + dbObj.ID.ToString() + "');";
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
