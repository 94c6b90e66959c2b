using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{	
    /// <summary>
    /// This object returns database sql string values.
    /// </summary>
    public class mapAnnotations
    {
		//Functions to retrieve sql string

		getSql _sqlItem;

		//Constructor
        public mapAnnotations()
        {
			#region load SqlItem

			// This binds this class's static builders so callers can reach them through SqlItem.
			// DeleteAllByID is bound to the single-row delete by ID.
			SqlItem = new getSql
			{
				CommandText = mapAnnotations.CommandText,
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
        /// This property returns the SQL query required to load the mapAnnotations
        /// </summary>
        public static string CommandText
        {
            get
            {
			    string sql = "";
				
				// SELECT * returns columns in table-definition order.
				sql = "SELECT * FROM mapAnnotations";
				
				return sql;
            }
        }

		#endregion

		#region SQL Create rountines

		/// <summary>
		/// This function returns the SQL statement required to create the mapAnnotations
		/// </summary>
		public static string getSqlCreate()
		{
			// IF NOT EXISTS lets this run against a database that already has the table without
			// raising an error. rotation and fontsize default to -1.
			return "" +
			"CREATE TABLE IF NOT EXISTS mapAnnotations (" +
			"ID					Guid," +
			"SnapMapFarmID		Text," +
			"snapmapfeatureid	Text," +
			"IsActive       		Boolean 	Not Null Default '1'," +
			"HasChanged     		Boolean 	Not Null Default '1'," +
			"rotation			Integer		Not Null Default '-1'," +
			"fontsize			Integer		Not Null Default '-1'," +
			"FeatureClass		Text		Not Null Default ''," +
			"annotext		    Text		Not Null Default ''," +
			"Notes				Text		Not Null Default ''," +
			"GeoFeature			Text		Not Null Default ''," +
			"CONSTRAINT pk_ID 		PRIMARY KEY (ID))" +
			";";
		}

		#endregion

		#region SQL order by

		/// <summary>
		/// This function returns the SQL order by statement for mapAnnotations
		/// </summary>
		public static string getSqlOrderBy()
		{
    		// An empty string means no ORDER BY is applied.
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

            // Matching is on the exact runtime type, so a subclass or any other collection type
            // falls through and yields an empty string. A null obj throws at GetType.
            if (objType.Equals(typeof(SnapPlus.BasicDAL.mapAnnotations)))
            {
                retval = getSqlInsert((SnapPlus.BasicDAL.mapAnnotations)obj);
            }
            else if (objType.Equals(typeof(System.Collections.Generic.List<SnapPlus.BasicDAL.mapAnnotations>)))
            {
                retval = getSqlInsert((System.Collections.Generic.List<SnapPlus.BasicDAL.mapAnnotations>)obj);
            }

            return retval;
		}

		/// <summary>
		/// This function returns the SQL insert statement for a List of mapAnnotations
		/// </summary>
		public static string getSqlInsert(List<SnapPlus.BasicDAL.mapAnnotations> dbObjs)
		{
			int sbSize = 200;
			// This is only the starting capacity. The builder grows as statements are appended.
			if(dbObjs.Count > 200) sbSize = 2048;
			StringBuilder sb = new StringBuilder("", sbSize);

			foreach(SnapPlus.BasicDAL.mapAnnotations obj in dbObjs)
			{
      			// Each item adds its own complete statement, so an empty list gives an empty
      			// string.
      			sb.Append(getSqlInsert(obj, obj.IsDirty));
			}
			
			return sb.ToString();
		}

		/// <summary>
		/// This function returns the SQL Insert statement for the mapAnnotations
		/// </summary>
		public static string getSqlInsert(SnapPlus.BasicDAL.mapAnnotations dbObj)
		{
        	string retVal = "";

			// Validate runs before any SQL is built, and anything it throws reaches the caller.
			dbObj.Validate();

			try 
			{
				// With ID as the primary key, INSERT OR REPLACE swaps out any existing row that
				// has the same ID instead of failing.
				retVal = "INSERT OR REPLACE INTO mapAnnotations";
				retVal = retVal + " (ID,SnapMapFarmID,snapmapfeatureid,IsActive,HasChanged,rotation,fontsize,FeatureClass,annotext,Notes,GeoFeature)";
				retVal = retVal + " VALUES (";
    			retVal = retVal + " '"+ dbObj.ID.ToString() +"'";
				// Single quotes are doubled so the value stays inside its literal, for example
				// it's becomes 'it''s'. A null text property throws here.
				retVal = retVal + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.snapmapfeatureid.Replace("'", "''") + "'";
				// A bool converts to 1 or 0, matching the Boolean columns that default to '1'.
				retVal = retVal + "," + Convert.ToInt32(dbObj.IsActive).ToString();
				retVal = retVal + "," + Convert.ToInt32(dbObj.HasChanged).ToString();
				retVal = retVal + "," + dbObj.rotation.ToString();
				retVal = retVal + "," + dbObj.fontsize.ToString();
				retVal = retVal + ",'" + dbObj.FeatureClass.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.annotext.Replace("'", "''") + "'";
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
		/// This function returns the SQL Insert statement for the mapAnnotations using a boolean instead of the IsDirty value
		/// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.mapAnnotations dbObj, bool IsDirty)
		{
        	string retVal = "";

			// This builds the same statement as the single-argument overload.
			dbObj.Validate();

			try 
			{
				retVal = "INSERT OR REPLACE INTO mapAnnotations";
				retVal = retVal + " (ID,SnapMapFarmID,snapmapfeatureid,IsActive,HasChanged,rotation,fontsize,FeatureClass,annotext,Notes,GeoFeature)";
				retVal = retVal + " VALUES (";
    			retVal = retVal + " '"+ dbObj.ID.ToString() +"'";
				retVal = retVal + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.snapmapfeatureid.Replace("'", "''") + "'";
				retVal = retVal + "," + Convert.ToInt32(dbObj.IsActive).ToString();
				retVal = retVal + "," + Convert.ToInt32(dbObj.HasChanged).ToString();
				retVal = retVal + "," + dbObj.rotation.ToString();
				retVal = retVal + "," + dbObj.fontsize.ToString();
				retVal = retVal + ",'" + dbObj.FeatureClass.Replace("'", "''") + "'";
				retVal = retVal + ",'" + dbObj.annotext.Replace("'", "''") + "'";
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
		/// This function returns the SQL Update statement for a mapAnnotations given an object. Object can be cast as SnapPlus.BasicDAL.mapAnnotations type
		/// </summary>
		public static string getSqlUpdateWhere(Object obj, string WhereSql)
		{
			// A non-null object of another type throws InvalidCastException. A null object gets
			// through the cast and throws at Validate.
			return getSqlUpdateWhere((SnapPlus.BasicDAL.mapAnnotations)obj, WhereSql);
		}

		/// <summary>
		/// This function returns the SQL Update statement for a mapAnnotations given the mapAnnotations and a where clause
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.BasicDAL.mapAnnotations dbObj, string WhereSql)
		{
			string retVal = "";

			dbObj.Validate();

			// A null WhereSql throws here.
			WhereSql = WhereSql.Trim();

			if(WhereSql.Length == 0)
			{
				// An empty clause falls back to matching this object's ID.
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if (! WhereSql.ToLower().Contains("where"))
			{
				WhereSql = "WHERE " + WhereSql;
			}

			// The leading space separates the clause from the SET list, and a semicolon is always
			// appended.
			WhereSql = " " + WhereSql + ";";

			try 
			{
				retVal = "UPDATE mapAnnotations SET ";
				// ID is never in the SET list, so an update cannot change a row's key.
				retVal = retVal + " SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				retVal = retVal + ",snapmapfeatureid='" + dbObj.snapmapfeatureid.Replace("'", "''") + "'";
				retVal = retVal + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				retVal = retVal + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				retVal = retVal + ",rotation=" + dbObj.rotation.ToString();
				retVal = retVal + ",fontsize=" + dbObj.fontsize.ToString();
				retVal = retVal + ",FeatureClass='" + dbObj.FeatureClass.Replace("'", "''") + "'";
				retVal = retVal + ",annotext='" + dbObj.annotext.Replace("'", "''") + "'";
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
		/// This function returns the SQL Update statement for a mapAnnotations given an object. Object can be cast as SnapPlus.BasicDAL.mapAnnotations type
		/// </summary>
		public static string getSqlUpdateByID(Object obj)
		{
			return getSqlUpdateByID((SnapPlus.BasicDAL.mapAnnotations)obj);
		}

		/// <summary>
		/// This function returns the SQL Update statement for a mapAnnotations
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.BasicDAL.mapAnnotations dbObj)
		{
			string retVal = "";
			
			dbObj.Validate();

			try 
			{
				retVal = "UPDATE mapAnnotations SET ";
				retVal = retVal + " SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
				retVal = retVal + ",snapmapfeatureid='" + dbObj.snapmapfeatureid.Replace("'", "''") + "'";
				retVal = retVal + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				retVal = retVal + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();
				retVal = retVal + ",rotation=" + dbObj.rotation.ToString();
				retVal = retVal + ",fontsize=" + dbObj.fontsize.ToString();
				retVal = retVal + ",FeatureClass='" + dbObj.FeatureClass.Replace("'", "''") + "'";
				retVal = retVal + ",annotext='" + dbObj.annotext.Replace("'", "''") + "'";
				retVal = retVal + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				retVal = retVal + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
				// Guid.ToString gives the hyphenated 36-character form, the same form the insert
				// writes, so the text comparison matches.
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
		/// This function returns the SQL statement to delete all mapAnnotations.
		/// </summary>
		public static string getSqlDeleteAll()
		{
			// With no WHERE clause, this removes every row.
			return "DELETE FROM mapAnnotations";
		}

		/// <summary>
		/// This function returns the SQL statement to delete a mapAnnotations by its ID. Object can be cast to an SnapPlus.BasicDAL.mapAnnotations
		/// </summary>
		public static string getSqlDeleteByID(Object obj)
		{
			return getSqlDeleteByID((SnapPlus.BasicDAL.mapAnnotations)obj);
		}

		/// <summary>
		/// This function returns the SQL statement to delete the given mapAnnotations by its ID
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.BasicDAL.mapAnnotations dbObj)
		{
			// Validate is not called here. Only the ID is read.
			string retVal = "";

			try 
			{
				retVal = "DELETE FROM mapAnnotations WHERE (ID='" + dbObj.ID.ToString() + "');";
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
