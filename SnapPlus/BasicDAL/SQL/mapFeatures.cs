/*
 * Produces SQLite statement text for the mapFeatures table from SnapPlus.BasicDAL.mapFeatures
 * objects. It covers creation, a select of all rows, insert-or-replace of one object or a list,
 * updates by ID or by a supplied condition, and deletes. The static builders only return strings;
 * the constructor binds them as delegates into a getSql instance exposed by SqlItem. Every
 * row-writing builder runs the object's Validate before it concatenates values. Text values are
 * single-quoted with embedded quotes doubled, booleans become 0 or 1, and integers are written
 * unquoted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    public class mapFeatures
    {
        #region Constructor and Private/Public Members

        /// <summary>
        /// Holds the delegate bundle created by the constructor. Assigning SqlItem replaces it for
        /// this instance only, since the builders themselves are static.
        /// </summary>
        private getSql _sqlItem;

        public mapFeatures()
        {
            // The Func types select which overload each method group binds to. For Insert, that is
            // getSqlInsert(Object), which then picks the single-object or list form at run time.
            _sqlItem = new getSql
            {
                CommandText = CommandText,
                Create = new Func<String>(getSqlCreate),
                OrderBy = new Func<String>(getSqlOrderBy),
                DeleteAll = new Func<String>(getSqlDeleteAll),
                DeleteAllByID = new Func<Object, String>(getSqlDeleteByID),
                Insert = new Func<Object, String>(getSqlInsert),
                UpdateWhere = new Func<Object, String, String>(getSqlUpdateWhere),
                UpdateByID = new Func<Object, String>(getSqlUpdateByID)
            };
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static String CommandText
        {
            get { return "SELECT * FROM mapFeatures"; }
        }

        public static String getSqlCreate()
        {
            // The table has 14 columns. The insert below names all of them, so the defaults here
            // never apply to rows it writes; for example, BufferFeet gets whatever the object
            // holds rather than -1. IF NOT EXISTS leaves an existing table unchanged, so edits
            // here only reach a newly created table.
            return "" +
                "CREATE TABLE IF NOT EXISTS mapFeatures (" +
                "ID					Guid," +
                "SnapMapFarmID		Text," +
                "SnapMapPointID		Text," +
                "IsActive       		Boolean 	Not Null Default '1'," +
                "HasChanged     		Boolean 	Not Null Default '1'," +
                "AutoBuffer     		Boolean 	Not Null Default '0'," +
                "BufferFeet			Integer		Not Null Default '-1'," +
                "FeatureClass		Text		Not Null Default ''," +
                "FeatureCode			Integer		Not Null Default '0'," +
                "FeatureType			Text		Not Null Default ''," +
                "FeatureCategory		Integer		Not Null Default '0'," +
                "Name				Text		Not Null Default ''," +
                "Notes				Text		Not Null Default ''," +
                "GeoFeature			Text		Not Null Default ''," +
                "CONSTRAINT pk_ID 		PRIMARY KEY (ID))" +
                ";";
        }

        public static String getSqlOrderBy()
        {
            // An empty result means no ordering clause is supplied for this table.
            return "";
        }

        public static String getSqlInsert(Object obj)
        {
            String retVal = "";
            // Only an exact mapFeatures or an exact List of mapFeatures matches. A derived type or
            // another collection falls through both checks and returns an empty string.
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.BasicDAL.mapFeatures)))
            {
                retVal = getSqlInsert((SnapPlus.BasicDAL.mapFeatures)obj);
            }
            else
            {
                if (objType.Equals(typeof(List<SnapPlus.BasicDAL.mapFeatures>)))
                {
                    retVal = getSqlInsert((List<SnapPlus.BasicDAL.mapFeatures>)obj);
                }
            }
            return retVal;
        }

        public static String getSqlInsert(List<SnapPlus.BasicDAL.mapFeatures> dbObjs)
        {
            // Picks the initial StringBuilder size only. A list of 201 or more starts at 2048
            // characters, smaller lists at 200, and the builder grows beyond either as statements
            // are appended.
            int capacity = 200;
            if (dbObjs.Count > 200)
            {
                capacity = 2048;
            }
            StringBuilder sb = new StringBuilder("", capacity);
            foreach (SnapPlus.BasicDAL.mapFeatures dbObj in dbObjs)
            {
                // Appends one self-terminated statement per element in list order. An empty list
                // gives an empty script.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        public static String getSqlInsert(SnapPlus.BasicDAL.mapFeatures dbObj)
        {
            String retSql = "";
            // Validate the object, ensuring that the object has all required fields and valid data in them.
            dbObj.Validate();

            try
            {
                // On a clash with the ID primary key, SQLite replaces the existing row, so saving
                // a feature twice leaves one row holding the latest values.
                retSql = "INSERT OR REPLACE INTO mapFeatures";
                retSql += " (ID,SnapMapFarmID,SnapMapPointID,IsActive,HasChanged,AutoBuffer,BufferFeet,FeatureClass,FeatureCode,FeatureType,FeatureCategory,Name,Notes,GeoFeature)";
                retSql += " VALUES (";
                // The fourteen values must stay in the same order as the column list, because
                // SQLite matches them by position.
                retSql += " '" + dbObj.ID.ToString() + "'";
                // Each of the seven text values is escaped by doubling single quotes, so a Name of
                // it's is written as 'it''s'. Replace is called on each of them, so none may be
                // null at this point.
                retSql += ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                retSql += ",'" + dbObj.SnapMapPointID.Replace("'", "''") + "'";
                // Convert.ToInt32 maps true to 1 and false to 0 for the three Boolean columns.
                retSql += "," + System.Convert.ToInt32(dbObj.IsActive).ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.HasChanged).ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.AutoBuffer).ToString();
                // Integer fields are written without quotes, so a BufferFeet of -1 appears as ,-1
                // in the values list.
                retSql += "," + dbObj.BufferFeet.ToString();
                retSql += ",'" + dbObj.FeatureClass.Replace("'", "''") + "'";
                retSql += "," + dbObj.FeatureCode.ToString();
                retSql += ",'" + dbObj.FeatureType.Replace("'", "''") + "'";
                retSql += "," + dbObj.FeatureCategory.ToString();
                retSql += ",'" + dbObj.Name.Replace("'", "''") + "'";
                retSql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                retSql += ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
                retSql += ");";
            }
            catch
            {
                throw;
            }
            return retSql;
        }

        public static String getSqlInsert(SnapPlus.BasicDAL.mapFeatures dbObj, bool IsDirty)
        {
            String retSql = "";
            // Validate the object, ensuring that the object has all required fields and valid data in them.
            dbObj.Validate();

            try
            {
                // The statement built here matches the one-argument overload exactly, so any
                // column change must be repeated in both.
                retSql = "INSERT OR REPLACE INTO mapFeatures";
                retSql += " (ID,SnapMapFarmID,SnapMapPointID,IsActive,HasChanged,AutoBuffer,BufferFeet,FeatureClass,FeatureCode,FeatureType,FeatureCategory,Name,Notes,GeoFeature)";
                retSql += " VALUES (";
                retSql += " '" + dbObj.ID.ToString() + "'";
                retSql += ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                retSql += ",'" + dbObj.SnapMapPointID.Replace("'", "''") + "'";
                retSql += "," + System.Convert.ToInt32(dbObj.IsActive).ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.HasChanged).ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.AutoBuffer).ToString();
                retSql += "," + dbObj.BufferFeet.ToString();
                retSql += ",'" + dbObj.FeatureClass.Replace("'", "''") + "'";
                retSql += "," + dbObj.FeatureCode.ToString();
                retSql += ",'" + dbObj.FeatureType.Replace("'", "''") + "'";
                retSql += "," + dbObj.FeatureCategory.ToString();
                retSql += ",'" + dbObj.Name.Replace("'", "''") + "'";
                retSql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                retSql += ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";
                retSql += ");";
            }
            catch
            {
                throw;
            }
            return retSql;
        }

        public static String getSqlUpdateWhere(Object obj, String WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.mapFeatures)obj, WhereSql);
        }

        public static String getSqlUpdateWhere(SnapPlus.BasicDAL.mapFeatures dbObj, String WhereSql)
        {
            String retSql = "";
            // Validate the object, ensuring that the object has all required fields and valid data in them.
            dbObj.Validate();
            // The caller's condition is trimmed before use. Blank text becomes a match on this
            // object's ID. Text with no where anywhere in it, in any letter case, gets a WHERE
            // prefix. A leading space and a closing semicolon are then added, so FeatureCode=3
            // becomes " WHERE FeatureCode=3;".
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";

            try
            {
                // Every column except ID is assigned, so matched rows keep their keys. A condition
                // matching several rows sets all of them to this object's values.
                retSql = "UPDATE mapFeatures SET ";
                retSql += " SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                retSql += ",SnapMapPointID='" + dbObj.SnapMapPointID.Replace("'", "''") + "'";
                retSql += ",IsActive=" + System.Convert.ToInt32(dbObj.IsActive).ToString();
                retSql += ",HasChanged=" + System.Convert.ToInt32(dbObj.HasChanged).ToString();
                retSql += ",AutoBuffer=" + System.Convert.ToInt32(dbObj.AutoBuffer).ToString();
                retSql += ",BufferFeet=" + dbObj.BufferFeet.ToString();
                retSql += ",FeatureClass='" + dbObj.FeatureClass.Replace("'", "''") + "'";
                retSql += ",FeatureCode=" + dbObj.FeatureCode.ToString();
                retSql += ",FeatureType='" + dbObj.FeatureType.Replace("'", "''") + "'";
                retSql += ",FeatureCategory=" + dbObj.FeatureCategory.ToString();
                retSql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                retSql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                retSql += ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
                retSql += WhereSql;
            }
            catch
            {
                throw;
            }
            return retSql;
        }

        public static String getSqlUpdateByID(Object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.mapFeatures)obj);
        }

        public static String getSqlUpdateByID(SnapPlus.BasicDAL.mapFeatures dbObj)
        {
            String retSql = "";
            // Validate the object, ensuring that the object has all required fields and valid data in them.
            dbObj.Validate();

            try
            {
                // Assigns the same thirteen columns as the conditional update but always targets
                // the row with this object's ID. If no row has that ID, nothing is changed and no
                // error is raised.
                retSql = "UPDATE mapFeatures SET ";
                retSql += " SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                retSql += ",SnapMapPointID='" + dbObj.SnapMapPointID.Replace("'", "''") + "'";
                retSql += ",IsActive=" + System.Convert.ToInt32(dbObj.IsActive).ToString();
                retSql += ",HasChanged=" + System.Convert.ToInt32(dbObj.HasChanged).ToString();
                retSql += ",AutoBuffer=" + System.Convert.ToInt32(dbObj.AutoBuffer).ToString();
                retSql += ",BufferFeet=" + dbObj.BufferFeet.ToString();
                retSql += ",FeatureClass='" + dbObj.FeatureClass.Replace("'", "''") + "'";
                retSql += ",FeatureCode=" + dbObj.FeatureCode.ToString();
                retSql += ",FeatureType='" + dbObj.FeatureType.Replace("'", "''") + "'";
                retSql += ",FeatureCategory=" + dbObj.FeatureCategory.ToString();
                retSql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                retSql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                retSql += ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";
                retSql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return retSql;
        }

        public static String getSqlDeleteAll()
        {
            // With no condition, every row of the table is deleted.
            return "DELETE FROM mapFeatures";
        }

        public static String getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.mapFeatures)obj);
        }

        public static String getSqlDeleteByID(SnapPlus.BasicDAL.mapFeatures dbObj)
        {
            String retSql = "";
            try
            {
                // Only ID is read and Validate is skipped, so deletion does not depend on the
                // other fields being valid.
                retSql = "DELETE FROM mapFeatures WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return retSql;
        }
        #endregion
    }
}
