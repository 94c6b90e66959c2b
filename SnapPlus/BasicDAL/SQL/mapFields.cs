using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    using System;

    /// <summary>
    /// this class contains properties to hold all the field data for passing around. 
    /// </summary>
    public class mapFields
    {
        /// <summary>
        /// holds the sql generators for this table. 
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// empty constructor
        /// </summary>
        public mapFields()
        {
            // The getSql delegates are bound to this table's static generators, so generic callers
            // can build mapFields SQL through SqlItem alone.
            getSql sqlItem = new getSql();
            
            sqlItem.CommandText = mapFields.CommandText;
            sqlItem.Create = new Func<string>(mapFields.getSqlCreate);
            sqlItem.OrderBy = new Func<string>(mapFields.getSqlOrderBy);
            sqlItem.DeleteAll = new Func<string>(mapFields.getSqlDeleteAll);
            sqlItem.DeleteAllByID = new Func<object, string>(mapFields.getSqlDeleteByID);
            sqlItem.Insert = new Func<object, string>(mapFields.getSqlInsert);
            sqlItem.UpdateWhere = new Func<object, string, string>(mapFields.getSqlUpdateWhere);
            sqlItem.UpdateByID = new Func<object, string>(mapFields.getSqlUpdateByID);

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
                return "SELECT * FROM mapFields";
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
                // IF NOT EXISTS allows repeated runs but never alters an existing table, so column
                // changes here do not reach existing databases.
                tSql = tSql + "CREATE TABLE IF NOT EXISTS mapFields (";
                tSql = tSql + "ID					Guid,";
                tSql = tSql + "farmID				Guid,";
                tSql = tSql + "fieldID				Guid,";
                tSql = tSql + "SnapMapFarmID		Text,";
                tSql = tSql + "SnapMapFieldID		Text,";
                // These defaults only fill omitted columns; every insert below lists all columns,
                // so the object's values win.
                tSql = tSql + "IsActive       		Boolean 	Not Null Default '1',";
                tSql = tSql + "IsLocked       		Boolean 	Not Null Default '0',";
                tSql = tSql + "HasChanged     		Boolean 	Not Null Default '1',";
                tSql = tSql + "Name				Text 	    Not Null Default '',";
                tSql = tSql + "SubfarmName			Text,";
                tSql = tSql + "SoilSymbol			Text,";
                tSql = tSql + "SoilSymbolAg		Text,";
                tSql = tSql + "Label				Text,";
                tSql = tSql + "LabelNameAcres		Text,";
                tSql = tSql + "LabelCropYield		Text,";
                tSql = tSql + "LabelCropTillage	Text,";
                tSql = tSql + "County				Text,";
                tSql = tSql + "Huc12ID				Text 	Not Null Default '',";
                tSql = tSql + "Huc12Name			Text 	Not Null Default '',";
                tSql = tSql + "Impaired303dWaters 		Text 	Not Null Default '',";
                tSql = tSql + "OEResourceWaters 		Text 	Not Null Default '',";
                // The defaults 50 and 1000 only take effect when a row is inserted without these
                // columns.
                tSql = tSql + "Acres				Real		Default '0',";
                tSql = tSql + "SlopeToWaterPercent	Real			Default '50',";
                tSql = tSql + "DistToWaterFeet		Real			Default '1000',";
                // 'Missing' is the default text for rows that omit these columns; the inserts here
                // always supply a value.
                tSql = tSql + "BelowFieldSlopeToWater		Text	Default 'Missing',";
                tSql = tSql + "DistanceToPerennialWater	Text	Default 'Missing',";
                tSql = tSql + "Notes				Text		Not Null Default '',";
                tSql = tSql + "GeoFeature			Text		Not Null Default '',";
                tSql = tSql + "CONSTRAINT pk_ID 		PRIMARY KEY (ID),";
                // The farm link has no ON DELETE action, while the field link cascades, so
                // deleting a Fields row removes its mapFields rows only when SQLite foreign key
                // enforcement is on.
                tSql = tSql + "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
                tSql = tSql + "CONSTRAINT fk_mapID	    FOREIGN KEY (fieldID)	    REFERENCES Fields(ID)    ON DELETE CASCADE";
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
            // The empty string means no ORDER BY is applied, so row order is not guaranteed.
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
            // Only an exact mapFields or List<mapFields> type is recognised; anything else returns
            // an empty string, and a null obj throws here.
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.BasicDAL.mapFields)))
            {
                tsql = getSqlInsert((SnapPlus.BasicDAL.mapFields)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.BasicDAL.mapFields>)))
            {        
                tsql = getSqlInsert((List<SnapPlus.BasicDAL.mapFields>)obj);
            }
            return tsql;
        }

        /// <summary>
        /// sql static method to generate all the insert sqls for a table
        /// </summary>
        /// <param name="dbObjs"></param>
        /// <returns></returns>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.mapFields> dbObjs)
        {
            // The capacity is only an initial hint; the builder grows for any list length, and an
            // empty list yields an empty string.
            int size = 200;
            if (dbObjs.Count > 200) { size = 2048; };
            StringBuilder stb = new StringBuilder("", size);

            foreach (SnapPlus.BasicDAL.mapFields obj in dbObjs)
            {
                // Each row's statement keeps its own semicolon, so the joined text must be run as
                // a multi-statement batch.
                stb.Append(mapFields.getSqlInsert(obj, obj.IsDirty));
            }
            return stb.ToString();
        }

        /// <summary>
        /// static method to a specified table object to get an insert sql statement for just that row
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlInsert(SnapPlus.BasicDAL.mapFields dbObj)
        {
            String tSql = "";
            // Validate runs before any string is built; any string property still null afterwards
            // makes its Replace call throw.
            dbObj.Validate();
            try
            {

                // INSERT OR REPLACE swaps in a new row for an existing ID, acting as an upsert on
                // the primary key.
                tSql = "INSERT OR REPLACE INTO mapFields";
                // Column order here must match the VALUES order below one for one; a mismatch
                // silently puts values into the wrong columns.
                tSql = tSql + " (ID,farmID,fieldID,SnapMapFarmID,SnapMapFieldID,IsActive,IsLocked,HasChanged,Name,SubfarmName,SoilSymbol,SoilSymbolAg,Label,LabelNameAcres,LabelCropYield,LabelCropTillage,County,Huc12ID,Huc12Name,Impaired303dWaters,OEResourceWaters,Acres,SlopeToWaterPercent,DistToWaterFeet,BelowFieldSlopeToWater,DistanceToPerennialWater,Notes,GeoFeature)";
                tSql = tSql + " VALUES (";
                tSql = tSql + " '" + dbObj.ID.ToString() + "'";//ID
                tSql = tSql + ",'" + dbObj.farmID.ToString() + "'";//farmID
                tSql = tSql + ",'" + dbObj.fieldID.ToString() + "'";//fieldID
                // Single quotes are doubled so the text stays inside its SQL literal; for example
                // 'Smith's 40' becomes 'Smith''s 40'.
                tSql = tSql + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";//SnapMapFarmID
                tSql = tSql + ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";//SnapMapFieldID
                // Booleans are stored as 1 or 0, matching the '1' and '0' column defaults.
                tSql = tSql + "," + Convert.ToInt32(dbObj.IsActive).ToString();//IsActive       
                tSql = tSql + "," + Convert.ToInt32(dbObj.IsLocked).ToString();//IsLocked       
                tSql = tSql + "," + Convert.ToInt32(dbObj.HasChanged).ToString();//HasChanged     
                tSql = tSql + ",'" + dbObj.Name.Replace("'", "''") + "'";//Name				
                tSql = tSql + ",'" + dbObj.SubfarmName.Replace("'", "''") + "'";//SubfarmName		
                tSql = tSql + ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";//SoilSymbol			
                tSql = tSql + ",'" + dbObj.SoilSymbolAg.Replace("'", "''") + "'";//SoilSymbolAg		
                tSql = tSql + ",'" + dbObj.Label.Replace("'", "''") + "'";//Label				
                tSql = tSql + ",'" + dbObj.LabelNameAcres.Replace("'", "''") + "'";//LabelNameAcres		
                tSql = tSql + ",'" + dbObj.LabelCropYield.Replace("'", "''") + "'";//LabelCropYield		
                tSql = tSql + ",'" + dbObj.LabelCropTillage.Replace("'", "''") + "'";//LabelCropTillage	
                tSql = tSql + ",'" + dbObj.County.Replace("'", "''") + "'";//County				
                tSql = tSql + ",'" + dbObj.Huc12ID.Replace("'", "''") + "'";//Huc12ID			
                tSql = tSql + ",'" + dbObj.Huc12Name.Replace("'", "''") + "'";//Huc12Name			
                tSql = tSql + ",'" + dbObj.Impaired303dWaters.Replace("'", "''") + "'";//Impaired303dWaters 	
                tSql = tSql + ",'" + dbObj.OEResourceWaters.Replace("'", "''") + "'";//OEResourceWaters 
                // Reals are written with ToSQLiteRealString in both insert overloads and in the
                // updates.
                tSql = tSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acres);//Acres				
                tSql = tSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeToWaterPercent);//SlopeToWaterPercent	
                tSql = tSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DistToWaterFeet);//DistToWaterFeet		
                tSql = tSql + ",'" + dbObj.BelowFieldSlopeToWater.Replace("'", "''") + "'";//BelowFieldSlopeToWater		
                tSql = tSql + ",'" + dbObj.DistanceToPerennialWater.Replace("'", "''") + "'";//DistanceToPerennialWater			
                tSql = tSql + ",'" + dbObj.Notes.Replace("'", "''") + "'";//Notes				
                tSql = tSql + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";//GeoFeature			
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
        public static string getSqlInsert(SnapPlus.BasicDAL.mapFields dbObj, bool IsDirty)
        {
            String tSql = "";
            // This overload produces the same SQL as the single-argument one; the IsDirty
            // parameter does not affect the output.
            dbObj.Validate();
            try
            {

                tSql = "INSERT OR REPLACE INTO mapFields";
                tSql = tSql + " (ID,farmID,fieldID,SnapMapFarmID,SnapMapFieldID,IsActive,IsLocked,HasChanged,Name,SubfarmName,SoilSymbol,SoilSymbolAg,Label,LabelNameAcres,LabelCropYield,LabelCropTillage,County,Huc12ID,Huc12Name,Impaired303dWaters,OEResourceWaters,Acres,SlopeToWaterPercent,DistToWaterFeet,BelowFieldSlopeToWater,DistanceToPerennialWater,Notes,GeoFeature)";
                tSql = tSql + " VALUES (";
                tSql = tSql + " '" + dbObj.ID.ToString() + "'";//ID
                tSql = tSql + ",'" + dbObj.farmID.ToString() + "'";//farmID
                tSql = tSql + ",'" + dbObj.fieldID.ToString() + "'";//fieldID
                tSql = tSql + ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";//SnapMapFarmID
                tSql = tSql + ",'" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";//SnapMapFieldID
                tSql = tSql + "," + Convert.ToInt32(dbObj.IsActive).ToString();//IsActive       
                tSql = tSql + "," + Convert.ToInt32(dbObj.IsLocked).ToString();//IsLocked       
                tSql = tSql + "," + Convert.ToInt32(dbObj.HasChanged).ToString();//HasChanged     
                tSql = tSql + ",'" + dbObj.Name.Replace("'", "''") + "'";//Name				
                tSql = tSql + ",'" + dbObj.SubfarmName.Replace("'", "''") + "'";//SubfarmName		
                tSql = tSql + ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";//SoilSymbol			
                tSql = tSql + ",'" + dbObj.SoilSymbolAg.Replace("'", "''") + "'";//SoilSymbolAg		
                tSql = tSql + ",'" + dbObj.Label.Replace("'", "''") + "'";//Label				
                tSql = tSql + ",'" + dbObj.LabelNameAcres.Replace("'", "''") + "'";//LabelNameAcres		
                tSql = tSql + ",'" + dbObj.LabelCropYield.Replace("'", "''") + "'";//LabelCropYield		
                tSql = tSql + ",'" + dbObj.LabelCropTillage.Replace("'", "''") + "'";//LabelCropTillage	
                tSql = tSql + ",'" + dbObj.County.Replace("'", "''") + "'";//County				
                tSql = tSql + ",'" + dbObj.Huc12ID.Replace("'", "''") + "'";//Huc12ID			
                tSql = tSql + ",'" + dbObj.Huc12Name.Replace("'", "''") + "'";//Huc12Name			
                tSql = tSql + ",'" + dbObj.Impaired303dWaters.Replace("'", "''") + "'";//Impaired303dWaters 	
                tSql = tSql + ",'" + dbObj.OEResourceWaters.Replace("'", "''") + "'";//OEResourceWaters 
                tSql = tSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acres);//Acres				
                tSql = tSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeToWaterPercent);//SlopeToWaterPercent	
                tSql = tSql + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DistToWaterFeet);//DistToWaterFeet		
                tSql = tSql + ",'" + dbObj.BelowFieldSlopeToWater.Replace("'", "''") + "'";//BelowFieldSlopeToWater		
                tSql = tSql + ",'" + dbObj.DistanceToPerennialWater.Replace("'", "''") + "'";//DistanceToPerennialWater			
                tSql = tSql + ",'" + dbObj.Notes.Replace("'", "''") + "'";//Notes				
                tSql = tSql + ",'" + dbObj.GeoFeature.Replace("'", "''") + "'";//GeoFeature			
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
            return getSqlUpdateWhere((SnapPlus.BasicDAL.mapFields)obj, WhereSql);
        }

        /// <summary>
        /// static method to a specified table object to get an update where sql statement for just that row
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.mapFields dbObj,  string WhereSql)
        {
            String tSql = "";
            dbObj.Validate();

            // A where text of only whitespace becomes empty after trimming, so the update falls
            // back to this row's ID.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // This fallback already ends in a semicolon and then gets a second one appended,
                // giving ";;" at the end of the statement.
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // The leading space keeps the clause separate from the final SET value.
            WhereSql = " " + WhereSql + ";";

            try
            {
                tSql = "UPDATE mapFields SET ";
                // Every column except ID is rewritten, so a partly filled object overwrites stored
                // values with its own.
                tSql = tSql + " farmID='" + dbObj.farmID.ToString() + "'";//farmID
                tSql = tSql + ",fieldID='" + dbObj.fieldID.ToString() + "'";//fieldID
                tSql = tSql + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";//SnapMapFarmID
                tSql = tSql + ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";//SnapMapFieldID
                tSql = tSql + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();//IsActive       
                tSql = tSql + ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();//IsLocked       
                tSql = tSql + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();//HasChanged     
                tSql = tSql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";//Name				
                tSql = tSql + ",SubfarmName='" + dbObj.SubfarmName.Replace("'", "''") + "'";//SubfarmName		
                tSql = tSql + ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";//SoilSymbol			
                tSql = tSql + ",SoilSymbolAg='" + dbObj.SoilSymbolAg.Replace("'", "''") + "'";//SoilSymbolAg		
                tSql = tSql + ",Label='" + dbObj.Label.Replace("'", "''") + "'";//Label				
                tSql = tSql + ",LabelNameAcres='" + dbObj.LabelNameAcres.Replace("'", "''") + "'";//LabelNameAcres		
                tSql = tSql + ",LabelCropYield='" + dbObj.LabelCropYield.Replace("'", "''") + "'";//LabelCropYield		
                tSql = tSql + ",LabelCropTillage='" + dbObj.LabelCropTillage.Replace("'", "''") + "'";//LabelCropTillage	
                tSql = tSql + ",County='" + dbObj.County.Replace("'", "''") + "'";//County				
                tSql = tSql + ",Huc12ID='" + dbObj.Huc12ID.Replace("'", "''") + "'";//Huc12ID			
                tSql = tSql + ",Huc12Name='" + dbObj.Huc12Name.Replace("'", "''") + "'";//Huc12Name			
                tSql = tSql + ",Impaired303dWaters='" + dbObj.Impaired303dWaters.Replace("'", "''") + "'";//Impaired303dWaters 
                tSql = tSql + ",OEResourceWaters='" + dbObj.OEResourceWaters.Replace("'", "''") + "'";//OEResourceWaters 
                // The invariant helper is used here, as for the same columns in the inserts.
                tSql = tSql + ",Acres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acres);//Acres				
                tSql = tSql + ",SlopeToWaterPercent=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeToWaterPercent);//SlopeToWaterPercent	
                tSql = tSql + ",DistToWaterFeet=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DistToWaterFeet);//DistToWaterFeet		
                tSql = tSql + ",BelowFieldSlopeToWater='" + dbObj.BelowFieldSlopeToWater.Replace("'", "''") + "'";//BelowFieldSlopeToWater		
                tSql = tSql + ",DistanceToPerennialWater='" + dbObj.DistanceToPerennialWater.Replace("'", "''") + "'";//DistanceToPerennialWater			
                tSql = tSql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";//Notes				
                tSql = tSql + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";//GeoFeature			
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
            return getSqlUpdateByID((SnapPlus.BasicDAL.mapFields)obj);
        }

        /// <summary>
        /// static method to a specified table object to get an update where sql statement for just that row
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.mapFields dbObj)
        {
            String tSql = "";
            dbObj.Validate();
            try
            {
                // The SET list is the same as in UpdateWhere, but the statement only targets the
                // row with this object's ID; no match means no change.
                tSql = "UPDATE mapFields SET ";
                tSql = tSql + " farmID='" + dbObj.farmID.ToString() + "'";//farmID
                tSql = tSql + ",fieldID='" + dbObj.fieldID.ToString() + "'";//fieldID
                tSql = tSql + ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'";//SnapMapFarmID
                tSql = tSql + ",SnapMapFieldID='" + dbObj.SnapMapFieldID.Replace("'", "''") + "'";//SnapMapFieldID
                tSql = tSql + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();//IsActive       
                tSql = tSql + ",IsLocked=" + Convert.ToInt32(dbObj.IsLocked).ToString();//IsLocked       
                tSql = tSql + ",HasChanged=" + Convert.ToInt32(dbObj.HasChanged).ToString();//HasChanged     
                tSql = tSql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";//Name				
                tSql = tSql + ",SubfarmName='" + dbObj.SubfarmName.Replace("'", "''") + "'";//SubfarmName		
                tSql = tSql + ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";//SoilSymbol			
                tSql = tSql + ",SoilSymbolAg='" + dbObj.SoilSymbolAg.Replace("'", "''") + "'";//SoilSymbolAg		
                tSql = tSql + ",Label='" + dbObj.Label.Replace("'", "''") + "'";//Label				
                tSql = tSql + ",LabelNameAcres='" + dbObj.LabelNameAcres.Replace("'", "''") + "'";//LabelNameAcres		
                tSql = tSql + ",LabelCropYield='" + dbObj.LabelCropYield.Replace("'", "''") + "'";//LabelCropYield		
                tSql = tSql + ",LabelCropTillage='" + dbObj.LabelCropTillage.Replace("'", "''") + "'";//LabelCropTillage	
                tSql = tSql + ",County='" + dbObj.County.Replace("'", "''") + "'";//County				
                tSql = tSql + ",Huc12ID='" + dbObj.Huc12ID.Replace("'", "''") + "'";//Huc12ID			
                tSql = tSql + ",Huc12Name='" + dbObj.Huc12Name.Replace("'", "''") + "'";//Huc12Name			
                tSql = tSql + ",Impaired303dWaters='" + dbObj.Impaired303dWaters.Replace("'", "''") + "'";//Impaired303dWaters 
                tSql = tSql + ",OEResourceWaters='" + dbObj.OEResourceWaters.Replace("'", "''") + "'";//OEResourceWaters 
                tSql = tSql + ",Acres=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Acres);//Acres				
                tSql = tSql + ",SlopeToWaterPercent=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SlopeToWaterPercent);//SlopeToWaterPercent	
                tSql = tSql + ",DistToWaterFeet=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DistToWaterFeet);//DistToWaterFeet		
                tSql = tSql + ",BelowFieldSlopeToWater='" + dbObj.BelowFieldSlopeToWater.Replace("'", "''") + "'";//BelowFieldSlopeToWater		
                tSql = tSql + ",DistanceToPerennialWater='" + dbObj.DistanceToPerennialWater.Replace("'", "''") + "'";//DistanceToPerennialWater			
                tSql = tSql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";//Notes				
                tSql = tSql + ",GeoFeature='" + dbObj.GeoFeature.Replace("'", "''") + "'";//GeoFeature			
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
            // There is no WHERE clause, so every mapFields row is removed; only this table is
            // affected, because the cascade runs from Fields to mapFields.
            String tSql = "DELETE FROM mapFields";
            return tSql;
        }

        /// <summary>
        /// static method to a specified table object to get a delete where sql statement for just that row
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.mapFields)obj);
        }

        /// <summary>
        /// static method to a specified table object to get a delete where sql statement for just that row
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.mapFields dbObj)
        {
            String tSql = "";
            try
            {
                // Only the ID is read and Validate is not called, so an object with otherwise
                // incomplete data can still produce a delete.
                tSql = "DELETE FROM mapFields WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch 
            {
                throw ;
            }
            return tSql;
        }
    }
}
