using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{	
    /// <summary>
    /// This object returns database sql string values.
    /// </summary>
    public class mapPolygonFeatures
    {
		//Functions to retrieve sql string

		getSql _sqlItem;

		//Constructor
        public mapPolygonFeatures()
        {
			#region load SqlItem

			SqlItem = new getSql
			{
				CommandText = mapPolygonFeatures.CommandText,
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
        /// This property returns the SQL query required to load the mapPolygonFeatures
        /// </summary>
        public static string CommandText
        {
            get
            {
			    string sql = "";
				
				sql = "SELECT * FROM mapPolygonFeatures";
				
				return sql;
            }
        }

		#endregion

		#region SQL Create rountines

		/// <summary>
		/// This function returns the SQL statement required to create the mapPolygonFeatures
		/// </summary>
		public static string getSqlCreate()
		{
			return "" +
			"CREATE TABLE IF NOT EXISTS mapPolygonFeatures (" +
			"ID					Guid," +
			"SnapMapFarmID		Text," +
			"SnapMapFeatureID	Text," +
			"IsActive       		Boolean 	Not Null Default '1'," +
			"DrainsToNavigableWaters   		Boolean  Not Null Default '0'," +
			"HasChanged     		Boolean 	Not Null Default '1'," +
			"AutoBuffer     		Boolean 	Not Null Default '0'," +
			"BufferFeet			Integer		Not Null Default '-1'," +
			"FeatureClass		Text		Not Null Default ''," +
			"FeatureCode			Integer		Not Null Default '0'," +
			"FeatureType			Text		Not Null Default ''," +
			"FeatureCategory		Integer		Not Null Default '0'," +
			"FeatureValue		Real		Not Null Default '0'," +
			"seasonCode  		Integer		Not Null Default '1'," +
			"SnapConstant		Integer		Not Null Default '0'," +
			"Name				Text		Not Null Default ''," +
			"Notes				Text		Not Null Default ''," +
			"GeoFeature			Text		Not Null Default ''," +
			"CONSTRAINT pk_ID 		PRIMARY KEY (ID))" +
			";";
		}

		#endregion

		#region SQL order by

		/// <summary>
		/// This function returns the SQL order by statement for mapPolygonFeatures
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

            if (objType.Equals(typeof(SnapPlus.BasicDAL.mapPolygonFeatures)))
            {
                retval = getSqlInsert((SnapPlus.BasicDAL.mapPolygonFeatures)obj);
            }
            else if (objType.Equals(typeof(System.Collections.Generic.List<SnapPlus.BasicDAL.mapPolygonFeatures>)))
            {
                retval = getSqlInsert((System.Collections.Generic.List<SnapPlus.BasicDAL.mapPolygonFeatures>)obj);
            }

            return retval;
		}

		/// <summary>
		/// This function returns the SQL insert statement for a List of mapPolygonFeatures
		/// </summary>
		public static string getSqlInsert(List<SnapPlus.BasicDAL.mapPolygonFeatures> dbObjs)
		{
			int sbSize = 200;
			if(dbObjs.Count > 200) sbSize = 2048;
			StringBuilder sb = new StringBuilder("", sbSize);

			foreach(SnapPlus.BasicDAL.mapPolygonFeatures obj in dbObjs)
			{
      			sb.Append(getSqlInsert(obj, obj.IsDirty));
			}
			
			return sb.ToString();
		}

		/// <summary>
		/// This function returns the SQL Insert statement for the mapPolygonFeatures
		/// </summary>
		public static string getSqlInsert(SnapPlus.BasicDAL.mapPolygonFeatures dbObj)
		{
        	string retVal = "";

			dbObj.Validate();

			try 
			{
				retVal = "INSERT OR REPLACE INTO mapPolygonFeatures";
				retVal = retVal + " (ID,SnapMapFarmID,SnapMapFeatureID,IsActive,DrainsToNavigableWaters,HasChanged,AutoBuffer,BufferFeet,FeatureClass,FeatureCode,FeatureType,FeatureCategory,FeatureValue,seasonCode,SnapConstant,Name,Notes,GeoFeature)";
				retVal = retVal + " VALUES (";
    			retVal = retVal + " '"+ dbObj.ID.ToString() +"'";
				retVal = retVal + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
				retVal = retVal + "," + Convert.ToInt32(dbObj.IsActive).ToString();
				retVal = retVal + "," + Convert.ToInt32(dbObj.DrainsToNavigableWaters).ToString();
				retVal = retVal + "," + Convert.ToInt32(dbObj.HasChanged).ToString();
				retVal = retVal + "," + Convert.ToInt32(dbObj.AutoBuffer).ToString();
				retVal = retVal + "," + dbObj.BufferFeet.ToString();
				retVal = retVal + ",'" + dbObj.FeatureClass.Replace("'", "''") + "'";
				retVal = retVal + "," + dbObj.FeatureCode.ToString();
				retVal = retVal + ",'" + dbObj.FeatureType.Replace("'", "''") + "'";
				retVal = retVal + "," + dbObj.FeatureCategory.ToString();
				retVal = retVal + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FeatureValue );
				retVal = retVal + "," + dbObj.seasonCode.ToString();
				retVal = retVal + "," + dbObj.SnapConstant.ToString();
				retVal = retVal + ",'" + dbObj.Name.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.Notes.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
                retVal = retVal + ");";
			} 
			catch 
			{
				throw;
			}
				
        	return retVal;
		}

		/// <summary>
		/// This function returns the SQL Insert statement for the mapPolygonFeatures using a boolean instead of the IsDirty value
		/// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.mapPolygonFeatures dbObj, bool IsDirty)
		{
        	string retVal = "";

			dbObj.Validate();

			try 
			{
				retVal = "INSERT OR REPLACE INTO mapPolygonFeatures";
				retVal = retVal + " (ID,SnapMapFarmID,SnapMapFeatureID,IsActive,DrainsToNavigableWaters,HasChanged,AutoBuffer,BufferFeet,FeatureClass,FeatureCode,FeatureType,FeatureCategory,FeatureValue,seasonCode,SnapConstant,Name,Notes,GeoFeature)";
				retVal = retVal + " VALUES (";
    			retVal = retVal + " '"+ dbObj.ID.ToString() +"'";
				retVal = retVal + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
				retVal = retVal + "," + Convert.ToInt32(dbObj.IsActive).ToString();
				retVal = retVal + "," + Convert.ToInt32(dbObj.DrainsToNavigableWaters).ToString();
				retVal = retVal + "," + Convert.ToInt32(dbObj.HasChanged).ToString();
				retVal = retVal + "," + Convert.ToInt32(dbObj.AutoBuffer).ToString();
				retVal = retVal + "," + dbObj.BufferFeet.ToString();
				retVal = retVal + ",'" + dbObj.FeatureClass.Replace("'", "''") + "'";
				retVal = retVal + "," + dbObj.FeatureCode.ToString();
				retVal = retVal + ",'" + dbObj.FeatureType.Replace("'", "''") + "'";
				retVal = retVal + "," + dbObj.FeatureCategory.ToString();
				retVal = retVal + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FeatureValue );
				retVal = retVal + "," + dbObj.seasonCode.ToString();
				retVal = retVal + "," + dbObj.SnapConstant.ToString();
				retVal = retVal + ",'" + dbObj.Name.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.Notes.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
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
		/// This function returns the SQL Update statement for a mapPolygonFeatures given an object. Object can be cast as SnapPlus.BasicDAL.mapPolygonFeatures type
		/// </summary>
		public static string getSqlUpdateWhere(Object obj, string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.BasicDAL.mapPolygonFeatures)obj, WhereSql);
		}

		/// <summary>
		/// This function returns the SQL Update statement for a mapPolygonFeatures given the mapPolygonFeatures and a where clause
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.BasicDAL.mapPolygonFeatures dbObj, string WhereSql)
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
				retVal = "UPDATE mapPolygonFeatures SET ";
				retVal = retVal + " SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				retVal = retVal + ",SnapMapFeatureID='" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
				retVal = retVal + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				retVal = retVal + ",DrainsToNavigableWaters=" + Convert.ToInt32(dbObj.DrainsToNavigableWaters).ToString();
				retVal = retVal + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				retVal = retVal + ",AutoBuffer=" + Convert.ToInt32(dbObj.AutoBuffer).ToString();
				retVal = retVal + ",BufferFeet=" + dbObj.BufferFeet.ToString();
				retVal = retVal + ",FeatureClass='" + dbObj.FeatureClass.Replace("'", "''") + "'";
				retVal = retVal + ",FeatureCode=" + dbObj.FeatureCode.ToString();
				retVal = retVal + ",FeatureType='" + dbObj.FeatureType.Replace("'", "''") + "'";
				retVal = retVal + ",FeatureCategory=" + dbObj.FeatureCategory.ToString();
				retVal = retVal + ",FeatureValue=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FeatureValue );
				retVal = retVal + ",seasonCode=" + dbObj.seasonCode.ToString();
				retVal = retVal + ",SnapConstant=" + dbObj.SnapConstant.ToString();
				retVal = retVal + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				retVal = retVal + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				retVal = retVal + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
				retVal = retVal + WhereSql;
			} 
			catch 
			{
				throw;
			}
				
			return retVal;
		}

		/// <summary>
		/// This function returns the SQL Update statement for a mapPolygonFeatures given an object. Object can be cast as SnapPlus.BasicDAL.mapPolygonFeatures type
		/// </summary>
		public static string getSqlUpdateByID(Object obj)
		{
			return getSqlUpdateByID((SnapPlus.BasicDAL.mapPolygonFeatures)obj);
		}

		/// <summary>
		/// This function returns the SQL Update statement for a mapPolygonFeatures
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.BasicDAL.mapPolygonFeatures dbObj)
		{
			string retVal = "";
			
			dbObj.Validate();

			try 
			{
				retVal = "UPDATE mapPolygonFeatures SET ";
				retVal = retVal + " SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				retVal = retVal + ",SnapMapFeatureID='" + dbObj.SnapMapFeatureID.Replace("'", "''") + "'";
				retVal = retVal + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				retVal = retVal + ",DrainsToNavigableWaters=" + Convert.ToInt32(dbObj.DrainsToNavigableWaters).ToString();
				retVal = retVal + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				retVal = retVal + ",AutoBuffer=" + Convert.ToInt32(dbObj.AutoBuffer).ToString();
				retVal = retVal + ",BufferFeet=" + dbObj.BufferFeet.ToString();
				retVal = retVal + ",FeatureClass='" + dbObj.FeatureClass.Replace("'", "''") + "'";
				retVal = retVal + ",FeatureCode=" + dbObj.FeatureCode.ToString();
				retVal = retVal + ",FeatureType='" + dbObj.FeatureType.Replace("'", "''") + "'";
				retVal = retVal + ",FeatureCategory=" + dbObj.FeatureCategory.ToString();
				retVal = retVal + ",FeatureValue=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FeatureValue );
				retVal = retVal + ",seasonCode=" + dbObj.seasonCode.ToString();
				retVal = retVal + ",SnapConstant=" + dbObj.SnapConstant.ToString();
				retVal = retVal + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				retVal = retVal + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				retVal = retVal + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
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
		/// This function returns the SQL statement to delete all mapPolygonFeatures.
		/// </summary>
		public static string getSqlDeleteAll()
		{
			return "DELETE FROM mapPolygonFeatures";
		}

		/// <summary>
		/// This function returns the SQL statement to delete a mapPolygonFeatures by its ID. Object can be cast to an SnapPlus.BasicDAL.mapPolygonFeatures
		/// </summary>
		public static string getSqlDeleteByID(Object obj)
		{
			return getSqlDeleteByID((SnapPlus.BasicDAL.mapPolygonFeatures)obj);
		}

		/// <summary>
		/// This function returns the SQL statement to delete the given mapPolygonFeatures by its ID
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.BasicDAL.mapPolygonFeatures dbObj)
		{
			string retVal = "";

			try 
			{
				retVal = "DELETE FROM mapPolygonFeatures WHERE (ID='" + dbObj.ID.ToString() + "');";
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
