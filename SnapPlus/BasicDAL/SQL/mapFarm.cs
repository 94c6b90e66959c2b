using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    using System;

    /// <summary>
    /// this class contains properties to hold all the field data for passing around. 
    /// </summary>
    public class mapFarm
    {
        /// <summary>
        /// holds the sql generators for this table. 
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// empty constructor
        /// </summary>
        public mapFarm()
        {
            // Each generator is stored as a delegate to a static method below, so callers holding
            // only the getSql can build this table's statements without knowing the mapFarm type.
            getSql sqlItem = new getSql();
            
            sqlItem.CommandText = mapFarm.CommandText;
            sqlItem.Create = new Func<string>(mapFarm.getSqlCreate);
            sqlItem.OrderBy = new Func<string>(mapFarm.getSqlOrderBy);
            sqlItem.DeleteAll = new Func<string>(mapFarm.getSqlDeleteAll);
            sqlItem.DeleteAllByID = new Func<object, string>(mapFarm.getSqlDeleteByID);
            sqlItem.Insert = new Func<object, string>(mapFarm.getSqlInsert);
            sqlItem.UpdateWhere = new Func<object, string, string>(mapFarm.getSqlUpdateWhere);
            sqlItem.UpdateByID = new Func<object, string>(mapFarm.getSqlUpdateByID);

            // Every instance gets its own getSql, but all delegates point at the same static
            // methods, so the instances differ only in identity.
            this.SqlItem = sqlItem;
        }

        /// <summary>
        /// Public Property to contain All data to perform sql operations. 
        /// </summary>
        public getSql SqlItem
        {
            get
            {
                return _sqlItem;
            }
            set
            {
                _sqlItem = value;
            }
        }

        /// <summary>
        /// sql to access all the data
        /// </summary>
        public static string CommandText
        {
            get
            {
                return "SELECT * FROM mapFarm";
            }
        }

        /// <summary>
        /// static method to get create table sql
        /// </summary>
        /// <returns></returns>
        public static string getSqlCreate()
        {
            String tSql = "";
            try
            {
                // IF NOT EXISTS makes the statement safe to run on every startup; an existing
                // table keeps its old columns, so new columns added here never reach a database
                // that already has the table.
                tSql = tSql + "CREATE TABLE IF NOT EXISTS mapFarm (";
                tSql = tSql + "ID					Guid,";
                tSql = tSql + "farmID				Guid,";
                tSql = tSql + "SnapMapFarmID		Text,";
                tSql = tSql + "SnapPlusVersion		Text,";
                // Defaults only apply when an insert omits the column; the inserts below always
                // list every column, so the object's values are what gets stored.
                tSql = tSql + "HasChanged     		Boolean 	Not Null Default '1',";
                tSql = tSql + "IsCafo       		Boolean 	Not Null Default '0',";
                tSql = tSql + "FarmName			Text		Not Null Default '',";
                tSql = tSql + "OwnerName			Text		Not Null Default '',";
                tSql = tSql + "GeocodeAddr			Text		Not Null Default '',";
                tSql = tSql + "FarmActiveAcres		Real		Default '0',";
                tSql = tSql + "FarmTotalAcres		Real		Default '0',";
                tSql = tSql + "GeoFeature			Text		Not Null Default '',";
                tSql = tSql + "SnapMapActiveAcres	Real		Default '0',";
                tSql = tSql + "SpreadableOptions	Integer     Default '0',";
                tSql = tSql + "FeaturesOptions		Integer     Default '0',";
                tSql = tSql + "Notes				Text		Not Null Default '',";
                tSql = tSql + "CONSTRAINT pk_ID 		PRIMARY KEY (ID),";
                // The foreign key is only checked when SQLite foreign key enforcement is on for
                // the connection; otherwise a farmID with no matching Farms row is accepted.
                tSql = tSql + "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID)";
                tSql = tSql + ")";
                tSql = tSql + ";";
            }
            catch 
            {
                throw ;
            }
            return tSql;
        }

        /// <summary>
        /// static method to get sql to sort the data
        /// </summary>
        /// <returns></returns>
        public static string getSqlOrderBy()
        {
            // The empty string means no ORDER BY is appended, so rows come back in whatever order
            // SQLite returns them.
            String tSql = "";
            try
            {

            }
            catch 
            {
                throw ;
            }
            return tSql;
        }

        /// <summary>
        /// static method to get insert sql
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getSqlInsert(Object obj)
        {
            String tsql = "";
            // Dispatch is on the exact runtime type, so a subclass or any other collection type
            // matches neither branch and yields an empty string rather than an error; a null obj
            // throws here.
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.BasicDAL.mapFarm)))
            {
                tsql = getSqlInsert((SnapPlus.BasicDAL.mapFarm)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.BasicDAL.mapFarm>)))
            {        
                tsql = getSqlInsert((List<SnapPlus.BasicDAL.mapFarm>)obj);
            }
            return tsql;
        }

        /// <summary>
        /// sql static method to generate all the insert sqls for a table
        /// </summary>
        /// <param name="dbObjs"></param>
        /// <returns></returns>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.mapFarm> dbObjs)
        {
            // The capacity is only a starting size for the StringBuilder; it grows as needed, so
            // any list length works, and an empty list returns an empty string.
            int size = 200;
            if (dbObjs.Count > 200) { size = 2048; };
            StringBuilder stb = new StringBuilder("", size);

            foreach (SnapPlus.BasicDAL.mapFarm obj in dbObjs)
            {
                // Each row is validated and appended as its own statement ending in a semicolon,
                // so the result is a batch of INSERT OR REPLACE statements that must be run as
                // multiple statements. The IsDirty flag is passed but does not change the SQL that
                // is produced.
                stb.Append(mapFarm.getSqlInsert(obj, obj.IsDirty));
            }
            return stb.ToString();
        }

        /// <summary>
        /// static method to a specified table object to get an insert sql statement for just that row
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.mapFarm dbObj)
        {
            String tSql = "";
            // Validate runs before any text is built, so whatever it enforces or fills in applies
            // before the string properties are read; a null string property would throw at its
            // Replace call.
            dbObj.Validate();
            try
            {

                // INSERT OR REPLACE deletes any existing row with the same ID and inserts a new
                // one, so it acts as an upsert keyed on the primary key.
                tSql = "INSERT OR REPLACE INTO mapFarm";
                tSql = tSql + " (ID,farmID,SnapMapFarmID,SnapPlusVersion,HasChanged,IsCafo,FarmName,OwnerName,GeocodeAddr,FarmActiveAcres,FarmTotalAcres,GeoFeature,SnapMapActiveAcres,SpreadableOptions,FeaturesOptions,Notes)";
                tSql = tSql + " VALUES (";
                tSql = tSql + " '" + dbObj.ID.ToString() + "'";//ID
                tSql = tSql + ",'" + dbObj.farmID.ToString() + "'";//farmID
                // Doubling each single quote keeps the value inside its SQL string literal; for
                // example O'Brien becomes 'O''Brien'.
                tSql = tSql + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";//SnapMapFarmID
                tSql = tSql + ",'" + dbObj.SnapPlusVersion.Replace("'", "''") + "'";//SnapPlusVersion
                // Booleans are written as 1 or 0, matching the '1' and '0' defaults in the table
                // definition.
                tSql = tSql + "," + Convert.ToInt32(dbObj.HasChanged).ToString();//HasChanged     
                tSql = tSql + "," + Convert.ToInt32(dbObj.IsCafo).ToString();//IsCafo       
                tSql = tSql + ",'" + dbObj.FarmName.Replace("'", "''") + "'";//FarmName			
                tSql = tSql + ",'" + dbObj.OwnerName.Replace("'", "''") + "'";//OwnerName			
                tSql = tSql + ",'" + dbObj.GeocodeAddr.Replace("'", "''") + "'";//GeocodeAddr			
                // Reals go through ToSQLiteRealString, here and in the updates below.
                tSql = tSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FarmActiveAcres);//FarmActiveAcres		
                tSql = tSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FarmTotalAcres);//FarmTotalAcres		
                tSql = tSql + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";//GeoFeature			
                tSql = tSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SnapMapActiveAcres);//SnapMapActiveAcres	
                tSql = tSql + "," + dbObj.SpreadableOptions.ToString();//SpreadableOptions	
                tSql = tSql + "," + dbObj.FeaturesOptions.ToString();//FeaturesOptions		
                tSql = tSql + ",'" + dbObj.Notes.Replace("'", "''") + "'";//Notes				
                tSql = tSql + ")";
                tSql = tSql + ";";
                return tSql;
            }
            catch 
            {
                throw ;
            }
        }

        /// <summary>
        /// static method to a specified table object to get an insert sql statement for just that row
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.mapFarm dbObj, bool IsDirty)
        {
            String tSql = "";
            // This overload builds exactly the same statement as the one-argument version; IsDirty
            // is accepted but never read.
            dbObj.Validate();
            try
            {

                tSql = "INSERT OR REPLACE INTO mapFarm";
                tSql = tSql + " (ID,farmID,SnapMapFarmID,SnapPlusVersion,HasChanged,IsCafo,FarmName,OwnerName,GeocodeAddr,FarmActiveAcres,FarmTotalAcres,GeoFeature,SnapMapActiveAcres,SpreadableOptions,FeaturesOptions,Notes)";
                tSql = tSql + " VALUES (";
                tSql = tSql + " '" + dbObj.ID.ToString() + "'";//ID
                tSql = tSql + ",'" + dbObj.farmID.ToString() + "'";//farmID
                tSql = tSql + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";//SnapMapFarmID
                tSql = tSql + ",'" + dbObj.SnapPlusVersion.Replace("'", "''") + "'";//SnapPlusVersion
                tSql = tSql + "," + Convert.ToInt32(dbObj.HasChanged).ToString();//HasChanged     
                tSql = tSql + "," + Convert.ToInt32(dbObj.IsCafo).ToString();//IsCafo       
                tSql = tSql + ",'" + dbObj.FarmName.Replace("'", "''") + "'";//FarmName			
                tSql = tSql + ",'" + dbObj.OwnerName.Replace("'", "''") + "'";//OwnerName			
                tSql = tSql + ",'" + dbObj.GeocodeAddr.Replace("'", "''") + "'";//GeocodeAddr			
                tSql = tSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FarmActiveAcres);//FarmActiveAcres		
                tSql = tSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FarmTotalAcres);//FarmTotalAcres		
                tSql = tSql + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";//GeoFeature			
                tSql = tSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SnapMapActiveAcres);//SnapMapActiveAcres	
                tSql = tSql + "," + dbObj.SpreadableOptions.ToString();//SpreadableOptions	
                tSql = tSql + "," + dbObj.FeaturesOptions.ToString();//FeaturesOptions		
                tSql = tSql + ",'" + dbObj.Notes.Replace("'", "''") + "'";//Notes				
                tSql = tSql + ")";
                tSql = tSql + ";";

            }
            catch 
            {
                throw ;
            }
            return tSql;
        }

        /// <summary>
        /// static method to a specified table object to get an update where sql statement for just that row
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(Object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.mapFarm)obj, WhereSql);
        }

        /// <summary>
        /// static method to a specified table object to get an update where sql statement for just that row
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.mapFarm dbObj,  string WhereSql)
        {
            String tSql = "";
            dbObj.Validate();

            // The where text is trimmed first so that a value of only whitespace is treated as
            // empty and falls back to matching this row's ID.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // This fallback already ends in a semicolon and then gets another one appended
                // below, giving ";;" at the end of the statement.
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // The leading space separates the clause from the last SET value; a caller's trailing
            // semicolon is kept and doubled.
            WhereSql = " " + WhereSql + ";";

            try
            {
                tSql = "UPDATE mapFarm SET ";
                // The SET list covers every column except ID, so the update overwrites all stored
                // values with the object's current values.
                tSql = tSql + " farmID='" + dbObj.farmID.ToString() + "'";//farmID
                tSql = tSql + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";//SnapMapFarmID
                tSql = tSql + ",SnapPlusVersion='" + dbObj.SnapPlusVersion.Replace("'", "''") + "'";//SnapPlusVersion
                tSql = tSql + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();//HasChanged     
                tSql = tSql + ",IsCafo=" + Convert.ToInt32(dbObj.IsCafo).ToString();//IsCafo       
                tSql = tSql + ",FarmName='" + dbObj.FarmName.Replace("'", "''") + "'";//FarmName			
                tSql = tSql + ",OwnerName='" + dbObj.OwnerName.Replace("'", "''") + "'";//OwnerName			
                tSql = tSql + ",GeocodeAddr='" + dbObj.GeocodeAddr.Replace("'", "''") + "'";//GeocodeAddr			
                // Reals use the same invariant formatting the inserts use.
                tSql = tSql + ",FarmActiveAcres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FarmActiveAcres);//FarmActiveAcres		
                tSql = tSql + ",FarmTotalAcres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FarmTotalAcres);//FarmTotalAcres		
                tSql = tSql + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";//GeoFeature			
                tSql = tSql + ",SnapMapActiveAcres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SnapMapActiveAcres);//SnapMapActiveAcres	
                tSql = tSql + ",SpreadableOptions=" + dbObj.SpreadableOptions.ToString();//SpreadableOptions	
                tSql = tSql + ",FeaturesOptions=" + dbObj.FeaturesOptions.ToString();//FeaturesOptions		
                tSql = tSql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";//Notes				
                tSql = tSql + WhereSql;
            }
            catch 
            {
                throw ;
            }
            return tSql;
        }

        /// <summary>
        /// static method to a specified table object to get an update where sql statement for just that row
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(Object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.mapFarm)obj);
        }

        /// <summary>
        /// static method to a specified table object to get an update where sql statement for just that row
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.mapFarm dbObj)
        {
            String tSql = "";
            dbObj.Validate();
            try
            {
                // Matches the UpdateWhere SET list exactly but always targets only the row whose
                // ID equals the object's ID; if no such row exists, nothing changes.
                tSql = "UPDATE mapFarm SET ";
                tSql = tSql + " farmID='" + dbObj.farmID.ToString() + "'";//farmID
                tSql = tSql + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";//SnapMapFarmID
                tSql = tSql + ",SnapPlusVersion='" + dbObj.SnapPlusVersion.Replace("'", "''") + "'";//SnapPlusVersion
                tSql = tSql + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();//HasChanged     
                tSql = tSql + ",IsCafo=" + Convert.ToInt32(dbObj.IsCafo).ToString();//IsCafo       
                tSql = tSql + ",FarmName='" + dbObj.FarmName.Replace("'", "''") + "'";//FarmName			
                tSql = tSql + ",OwnerName='" + dbObj.OwnerName.Replace("'", "''") + "'";//OwnerName			
                tSql = tSql + ",GeocodeAddr='" + dbObj.GeocodeAddr.Replace("'", "''") + "'";//GeocodeAddr			
                tSql = tSql + ",FarmActiveAcres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FarmActiveAcres);//FarmActiveAcres		
                tSql = tSql + ",FarmTotalAcres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FarmTotalAcres);//FarmTotalAcres		
                tSql = tSql + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";//GeoFeature			
                tSql = tSql + ",SnapMapActiveAcres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SnapMapActiveAcres);//SnapMapActiveAcres	
                tSql = tSql + ",SpreadableOptions=" + dbObj.SpreadableOptions.ToString();//SpreadableOptions	
                tSql = tSql + ",FeaturesOptions=" + dbObj.FeaturesOptions.ToString();//FeaturesOptions		
                tSql = tSql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";//Notes				
                tSql = tSql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch 
            {
                throw ;
            }

            return tSql;
        }

        /// <summary>
        /// static method to get sql to delete all the rows in the table
        /// </summary>
        /// <returns></returns>
        public static string getSqlDeleteAll()
        {
            // There is no WHERE clause, so every mapFarm row is removed.
            String tSql = "DELETE FROM mapFarm";
            return tSql;
        }

        /// <summary>
        /// static method to a specified table object to get a delete where sql statement for just that row
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.mapFarm)obj);
        }

        /// <summary>
        /// static method to a specified table object to get a delete where sql statement for just that row
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.mapFarm dbObj)
        {
            String tSql = "";
            try
            {
                // Validate is not called here; only the ID is read, so a missing row is simply a
                // no-op delete.
                tSql = "DELETE FROM mapFarm WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch 
            {
                throw ;
            }
            return tSql;
        }
    }
}
