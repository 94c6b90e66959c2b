using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{	
    /// <summary>
    /// This object returns database sql string values.
    /// </summary>
    public class CFactorLookup
    {
		//Functions to retrieve sql string

		getSql _sqlItem;

		//Constructor
        public CFactorLookup()
        {
			#region load SqlItem

			SqlItem = new getSql
			{
				CommandText = CFactorLookup.CommandText,
				Create = getSqlCreate,
				OrderBy = getSqlOrderBy,
				DeleteAll = getSqlDeleteAll,
				DeleteAllByID = getSqlDeleteByID,
				Insert = getSqlInsert,
				UpdateWhere = getSqlUpdateWhere,
				UpdateByID = getSqlUpdateByID
			};

			#endregion
        }

		#region properties

		/// <summary>
        /// This property returns the sql functions for this object.
		/// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

		/// <summary>
        /// This property returns the SQL query required to load the CFactorLookup
        /// </summary>
        public static string CommandText
        {
            get
            {
			    string sql = "";
				
				sql = "SELECT * FROM CFactorLookup";
				
				return sql;
            }
        }

		#endregion

		#region SQL Create rountines

		/// <summary>
		/// This function returns the SQL statement required to create the CFactorLookup
		/// </summary>
		public static string getSqlCreate()
		{
			return "" +
			"CREATE TABLE IF NOT EXISTS CFactorLookup (" +
			"ID					Guid," +
			"Crops				Text," +
			"YieldGoal			Text," +
			"Tillage				Text," +
			"Manure				Text," +
			"Slurry				Text," +
			"Bedding				Text," +
			"CFactor			Real		Not Null Default '-9999'," +
			"CONSTRAINT pk_ID 	PRIMARY KEY (Crops,YieldGoal,Tillage,Manure,Slurry,Bedding))" +
			";";
		}

		#endregion

		#region SQL order by

		/// <summary>
		/// This function returns the SQL order by statement for CFactorLookup
		/// </summary>
		public static string getSqlOrderBy()
		{
    		return "";
		}

		#endregion

		#region SQL Insert rountines

		/// <summary>
		/// This function returns an sql insert statement depending on if the passed object was a single object or a List
		/// </summary>
		public static string getSqlInsert(Object obj)
		{
            String retval = "";
            Type objType = obj.GetType();

            if (objType.Equals(typeof(SnapPlus.BasicDAL.CFactorLookup)))
            {
                retval = getSqlInsert((SnapPlus.BasicDAL.CFactorLookup)obj);
            }
            else if (objType.Equals(typeof(System.Collections.Generic.List<SnapPlus.BasicDAL.CFactorLookup>)))
            {
                retval = getSqlInsert((System.Collections.Generic.List<SnapPlus.BasicDAL.CFactorLookup>)obj);
            }

            return retval;
		}

		/// <summary>
		/// This function returns the SQL insert statement for a List of CFactorLookup
		/// </summary>
		public static string getSqlInsert(List<SnapPlus.BasicDAL.CFactorLookup> dbObjs)
		{
			int sbSize = 200;
			if(dbObjs.Count > 200) sbSize = 2048;
			StringBuilder sb = new StringBuilder("", sbSize);

			foreach(SnapPlus.BasicDAL.CFactorLookup obj in dbObjs)
			{
      			sb.Append(getSqlInsert(obj, obj.IsDirty));
			}
			
			return sb.ToString();
		}

		/// <summary>
		/// This function returns the SQL Insert statement for the CFactorLookup
		/// </summary>
		public static string getSqlInsert(SnapPlus.BasicDAL.CFactorLookup dbObj)
		{
        	string retVal = "";

			dbObj.Validate();

			try 
			{
				retVal = "INSERT OR REPLACE INTO CFactorLookup";
				retVal = retVal + " (ID,Crops,YieldGoal,Tillage,Manure,Slurry,Bedding,CFactor)";
				retVal = retVal + " VALUES (";
    			retVal = retVal + " '"+ dbObj.ID.ToString() +"'";
				retVal = retVal + ",'" + dbObj.Crops.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.Tillage.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.Manure.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.Slurry.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.Bedding.Replace("'", "''") + "'";
				retVal = retVal + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor );
                retVal = retVal + ");";
			} 
			catch 
			{
				throw;
			}
				
        	return retVal;
		}

		/// <summary>
		/// This function returns the SQL Insert statement for the CFactorLookup using a boolean instead of the IsDirty value
		/// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.CFactorLookup dbObj, bool IsDirty)
		{
        	string retVal = "";

			dbObj.Validate();

			try 
			{
				retVal = "INSERT OR REPLACE INTO CFactorLookup";
				retVal = retVal + " (ID,Crops,YieldGoal,Tillage,Manure,Slurry,Bedding,CFactor)";
				retVal = retVal + " VALUES (";
    			retVal = retVal + " '"+ dbObj.ID.ToString() +"'";
				retVal = retVal + ",'" + dbObj.Crops.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.Tillage.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.Manure.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.Slurry.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.Bedding.Replace("'", "''") + "'";
				retVal = retVal + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor );
                retVal = retVal + ");";
			} 
			catch 
			{
				throw;
			}
				
        	return retVal;
		}

		#endregion

		#region SQL Update rountines
		
		/// <summary>
		/// This function returns the SQL Update statement for a CFactorLookup given an object. Object can be cast as SnapPlus.BasicDAL.CFactorLookup type
		/// </summary>
		public static string getSqlUpdateWhere(Object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.BasicDAL.CFactorLookup)obj, WhereSql);
		}

		/// <summary>
		/// This function returns the SQL Update statement for a CFactorLookup given the CFactorLookup and a where clause
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.BasicDAL.CFactorLookup dbObj, string WhereSql)
		{
			string retVal = "";

			dbObj.Validate();

			WhereSql = WhereSql.Trim();

			if(WhereSql.Length == 0)
			{
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if (! WhereSql.ToLower().Contains("where"))
			{
				WhereSql = "WHERE " + WhereSql;
			}

			WhereSql = " " + WhereSql + ";";

			try 
			{
				retVal = "UPDATE CFactorLookup SET ";
				retVal = retVal + " Crops='" + dbObj.Crops.Replace("'", "''") + "'";
				retVal = retVal + ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
				retVal = retVal + ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
				retVal = retVal + ",Manure='" + dbObj.Manure.Replace("'", "''") + "'";
				retVal = retVal + ",Slurry='" + dbObj.Slurry.Replace("'", "''") + "'";
				retVal = retVal + ",Bedding='" + dbObj.Bedding.Replace("'", "''") + "'";
				retVal = retVal + ",CFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor );
				retVal = retVal + WhereSql;
			} 
			catch 
			{
				throw;
			}
				
			return retVal;
		}

		/// <summary>
		/// This function returns the SQL Update statement for a CFactorLookup given an object. Object can be cast as SnapPlus.BasicDAL.CFactorLookup type
		/// </summary>
		public static string getSqlUpdateByID(Object obj)
		{
			return getSqlUpdateByID((SnapPlus.BasicDAL.CFactorLookup)obj);
		}

		/// <summary>
		/// This function returns the SQL Update statement for a CFactorLookup
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.BasicDAL.CFactorLookup dbObj)
		{
			string retVal = "";
			
			dbObj.Validate();

			try 
			{
				retVal = "UPDATE CFactorLookup SET ";
				retVal = retVal + " Crops='" + dbObj.Crops.Replace("'", "''") + "'";
				retVal = retVal + ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
				retVal = retVal + ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
				retVal = retVal + ",Manure='" + dbObj.Manure.Replace("'", "''") + "'";
				retVal = retVal + ",Slurry='" + dbObj.Slurry.Replace("'", "''") + "'";
				retVal = retVal + ",Bedding='" + dbObj.Bedding.Replace("'", "''") + "'";
				retVal = retVal + ",CFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor );
				retVal = retVal + " WHERE (ID='" + dbObj.ID.ToString() + "');";

			} 
			catch 
			{
				throw;
			}

			return retVal;
		}

		#endregion

		#region SQL Delete rountines

		/// <summary>
		/// This function returns the SQL statement to delete all CFactorLookup.
		/// </summary>
		public static string getSqlDeleteAll()
		{
			return "DELETE FROM CFactorLookup";
		}

		/// <summary>
		/// This function returns the SQL statement to delete a CFactorLookup by its ID. Object can be cast to an SnapPlus.BasicDAL.CFactorLookup
		/// </summary>
		public static string getSqlDeleteByID(Object obj)
		{
			return getSqlDeleteByID((SnapPlus.BasicDAL.CFactorLookup)obj);
		}

		/// <summary>
		/// This function returns the SQL statement to delete the given CFactorLookup by its ID
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.BasicDAL.CFactorLookup dbObj)
		{
			string retVal = "";

			try 
			{
				retVal = "DELETE FROM CFactorLookup WHERE (ID='" + dbObj.ID.ToString() + "');";
			} 
			catch 
			{
				throw;
			}

			return retVal;
		}

		#endregion
    }
}
