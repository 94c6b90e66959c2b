/*
 * Generates SQLite statement text for the mapRestrictions table, whose rows belong to a row of
 * mapFields through fieldID. The static builders cover creation, a select of all rows,
 * insert-or-replace of one object or a list, updates by ID or by a supplied condition, and
 * deletes. They only return strings, and the constructor wires them as delegates into the getSql
 * instance exposed by SqlItem. Row-writing builders call Validate before any value is read. Text
 * is single-quoted with quotes doubled, booleans become 0 or 1, and the three real-number fields
 * go through ToSQLiteRealString.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    public class mapRestrictions
    {
        #region Constructor and Private/Public Members

        /// <summary>
        /// The getSql bundle assembled in the constructor. The setter can replace it, but the
        /// static builders below stay callable directly.
        /// </summary>
        private getSql _sqlItem;

        public mapRestrictions()
        {
            // Method groups are bound by the Func signature. Insert, UpdateWhere, UpdateByID and
            // DeleteAllByID therefore reach the Object overloads, which cast to mapRestrictions,
            // and a wrong type throws InvalidCastException.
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
            get { return "SELECT * FROM mapRestrictions"; }
        }

        public static String getSqlCreate()
        {
            // The foreign key ties fieldID to mapFields(fieldID) with ON DELETE CASCADE. Deleting
            // a mapFields row then removes its restrictions, provided SQLite foreign key
            // enforcement is switched on for the connection. PercentOfField, Acres,
            // DistanceToField and ConduitName lack Not Null, unlike the other defaulted columns.
            // IF NOT EXISTS never alters an existing table.
            return "" +
                "CREATE TABLE IF NOT EXISTS mapRestrictions (" +
                "ID					Guid," +
                "fieldID				Guid," +
                "SnapMapFarmID		Text," +
                "SnapMapFieldID		Text," +
                "IsActive       		Boolean 	Not Null Default '1'," +
                "IsLocked       		Boolean 	Not Null Default '0'," +
                "HasChanged     		Boolean 	Not Null Default '1'," +
                "RestrictionCode		Integer		Not Null Default '0'," +
                "DrainsToNavWater	Boolean 	Not Null Default '0'," +
                "PercentOfField		Real		Default '0'," +
                "Acres				Real		Default '0'," +
                "DistanceToField		Real		Default '0'," +
                "ConduitMask			Integer		Not Null Default '0'," +
                "ConduitName     	Text        Default ''," +
                "Notes				Text		Not Null Default ''," +
                "GeoFeature			Text		Not Null Default ''," +
                "CONSTRAINT pk_ID 		PRIMARY KEY (ID)," +
                "CONSTRAINT fk_mapID	    FOREIGN KEY (fieldID)	    REFERENCES mapFields(fieldID)    ON DELETE CASCADE)" +
                ";";
        }

        public static String getSqlOrderBy()
        {
            // Returns an empty string, so no ordering is supplied for this table.
            return "";
        }

        public static String getSqlInsert(Object obj)
        {
            String retVal = "";
            // Matches only the exact mapRestrictions type or an exact List of it. Anything else
            // returns an empty string, and null throws at GetType.
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.BasicDAL.mapRestrictions)))
            {
                retVal = getSqlInsert((SnapPlus.BasicDAL.mapRestrictions)obj);
            }
            else
            {
                if (objType.Equals(typeof(List<SnapPlus.BasicDAL.mapRestrictions>)))
                {
                    retVal = getSqlInsert((List<SnapPlus.BasicDAL.mapRestrictions>)obj);
                }
            }
            return retVal;
        }

        public static String getSqlInsert(List<SnapPlus.BasicDAL.mapRestrictions> dbObjs)
        {
            // Sets only the starting capacity: lists over 200 elements start at 2048 characters,
            // shorter ones at 200, and the builder grows as needed.
            int capacity = 200;
            if (dbObjs.Count > 200)
            {
                capacity = 2048;
            }
            StringBuilder sb = new StringBuilder("", capacity);
            foreach (SnapPlus.BasicDAL.mapRestrictions dbObj in dbObjs)
            {
                // Statements are joined with nothing in between, which works because each one
                // already ends in a semicolon. The order follows the list.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        public static String getSqlInsert(SnapPlus.BasicDAL.mapRestrictions dbObj)
        {
            String retSql = "";
            // Validate the object, ensuring that the object has all required fields and valid data in them.
            dbObj.Validate();

            try
            {
                // When a row with the same ID already exists, SQLite replaces it, so this
                // statement serves for both new and changed restrictions.
                retSql = "INSERT OR REPLACE INTO mapRestrictions";
                retSql += " (ID,fieldID,SnapMapFarmID,SnapMapFieldID,IsActive,IsLocked,HasChanged,RestrictionCode,DrainsToNavWater,PercentOfField,Acres,DistanceToField,ConduitMask,ConduitName,Notes,GeoFeature)";
                retSql += " VALUES (";
                // All sixteen values must keep the order of the column list above, because SQLite
                // pairs them by position.
                retSql += " '" + dbObj.ID.ToString() + "'";
                // fieldID is written as quoted text. Under enforced foreign keys it must equal an
                // existing mapFields fieldID, or the insert fails.
                retSql += ",'" + dbObj.fieldID.ToString() + "'";
                retSql += ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                retSql += ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
                retSql += "," + System.Convert.ToInt32(dbObj.IsActive).ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.IsLocked).ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.HasChanged).ToString();
                retSql += "," + dbObj.RestrictionCode.ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.DrainsToNavWater).ToString();
                // The three Real columns use the ToSQLiteRealString extension from SnapPlus.SQL
                // and are written without quotes.
                retSql += "," + dbObj.PercentOfField.ToSQLiteRealString();
                retSql += "," + dbObj.Acres.ToSQLiteRealString();
                retSql += "," + dbObj.DistanceToField.ToSQLiteRealString();
                retSql += "," + dbObj.ConduitMask.ToString();
                // ConduitName, Notes and GeoFeature have their single quotes doubled, so it's is
                // stored via 'it''s'. Replace is called on each of them, so none may be null here.
                retSql += ",'" + dbObj.ConduitName.Replace("'", "''") + "'";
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

        public static String getSqlInsert(SnapPlus.BasicDAL.mapRestrictions dbObj, bool IsDirty)
        {
            String retSql = "";
            // Validate the object, ensuring that the object has all required fields and valid data in them.
            dbObj.Validate();

            try
            {
                // Builds the same text as the one-argument overload above, so column edits belong
                // in both places.
                retSql = "INSERT OR REPLACE INTO mapRestrictions";
                retSql += " (ID,fieldID,SnapMapFarmID,SnapMapFieldID,IsActive,IsLocked,HasChanged,RestrictionCode,DrainsToNavWater,PercentOfField,Acres,DistanceToField,ConduitMask,ConduitName,Notes,GeoFeature)";
                retSql += " VALUES (";
                retSql += " '" + dbObj.ID.ToString() + "'";
                retSql += ",'" + dbObj.fieldID.ToString() + "'";
                retSql += ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                retSql += ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
                retSql += "," + System.Convert.ToInt32(dbObj.IsActive).ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.IsLocked).ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.HasChanged).ToString();
                retSql += "," + dbObj.RestrictionCode.ToString();
                retSql += "," + System.Convert.ToInt32(dbObj.DrainsToNavWater).ToString();
                retSql += "," + dbObj.PercentOfField.ToSQLiteRealString();
                retSql += "," + dbObj.Acres.ToSQLiteRealString();
                retSql += "," + dbObj.DistanceToField.ToSQLiteRealString();
                retSql += "," + dbObj.ConduitMask.ToString();
                retSql += ",'" + dbObj.ConduitName.Replace("'", "''") + "'";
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

        public static String getSqlUpdateWhere(Object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.mapRestrictions)obj, WhereSql);
        }

        public static String getSqlUpdateWhere(SnapPlus.BasicDAL.mapRestrictions dbObj, String WhereSql)
        {
            String retSql = "";
            // Validate the object, ensuring that the object has all required fields and valid data in them.
            dbObj.Validate();
            // Trims the condition and then normalises it. Empty text becomes a match on this
            // object's ID. Text lacking where in any letter case gets a WHERE prefix. A leading
            // space and a trailing semicolon are added, so IsLocked=0 turns into " WHERE
            // IsLocked=0;".
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";

            try
            {
                retSql = "UPDATE mapRestrictions SET ";
                // fieldID is in the SET list, so an update can move a restriction to another
                // mapFields row, subject to the foreign key. ID is never assigned.
                retSql += " fieldID='" + dbObj.fieldID.ToString() + "'";
                retSql += ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                retSql += ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
                retSql += ",IsActive=" + System.Convert.ToInt32(dbObj.IsActive).ToString();
                retSql += ",IsLocked=" + System.Convert.ToInt32(dbObj.IsLocked).ToString();
                retSql += ",HasChanged=" + System.Convert.ToInt32(dbObj.HasChanged).ToString();
                retSql += ",RestrictionCode=" + dbObj.RestrictionCode.ToString();
                retSql += ",DrainsToNavWater=" + System.Convert.ToInt32(dbObj.DrainsToNavWater).ToString();
                retSql += ",PercentOfField=" + dbObj.PercentOfField.ToSQLiteRealString();
                retSql += ",Acres=" + dbObj.Acres.ToSQLiteRealString();
                retSql += ",DistanceToField=" + dbObj.DistanceToField.ToSQLiteRealString();
                retSql += ",ConduitMask=" + dbObj.ConduitMask.ToString();
                retSql += ",ConduitName='" + dbObj.ConduitName.Replace("'", "''") + "'";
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
            return getSqlUpdateByID((SnapPlus.BasicDAL.mapRestrictions)obj);
        }

        public static String getSqlUpdateByID(SnapPlus.BasicDAL.mapRestrictions dbObj)
        {
            String retSql = "";
            // Validate the object, ensuring that the object has all required fields and valid data in them.
            dbObj.Validate();

            try
            {
                // Sets the same fifteen columns as the conditional update but always targets this
                // object's ID. If no row matches, nothing changes and no error is raised.
                retSql = "UPDATE mapRestrictions SET ";
                retSql += " fieldID='" + dbObj.fieldID.ToString() + "'";
                retSql += ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";
                retSql += ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";
                retSql += ",IsActive=" + System.Convert.ToInt32(dbObj.IsActive).ToString();
                retSql += ",IsLocked=" + System.Convert.ToInt32(dbObj.IsLocked).ToString();
                retSql += ",HasChanged=" + System.Convert.ToInt32(dbObj.HasChanged).ToString();
                retSql += ",RestrictionCode=" + dbObj.RestrictionCode.ToString();
                retSql += ",DrainsToNavWater=" + System.Convert.ToInt32(dbObj.DrainsToNavWater).ToString();
                retSql += ",PercentOfField=" + dbObj.PercentOfField.ToSQLiteRealString();
                retSql += ",Acres=" + dbObj.Acres.ToSQLiteRealString();
                retSql += ",DistanceToField=" + dbObj.DistanceToField.ToSQLiteRealString();
                retSql += ",ConduitMask=" + dbObj.ConduitMask.ToString();
                retSql += ",ConduitName='" + dbObj.ConduitName.Replace("'", "''") + "'";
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
            // Without a WHERE clause, all restrictions for every field are removed.
            return "DELETE FROM mapRestrictions";
        }

        public static String getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.mapRestrictions)obj);
        }

        public static String getSqlDeleteByID(SnapPlus.BasicDAL.mapRestrictions dbObj)
        {
            String retSql = "";
            try
            {
                // Reads only ID and skips Validate. This deletes a single row, while the cascade
                // in the table definition acts when a mapFields row is deleted.
                retSql = "DELETE FROM mapRestrictions WHERE (ID='" + dbObj.ID.ToString() + "');";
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
