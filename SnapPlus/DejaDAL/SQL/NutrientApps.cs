using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DejaVu.Collections.Generic;
using SnapPlus.SQL;

using SnapPlus.DejaDAL;

namespace SnapPlus.DejaDAL.SQL
{
    public class NutrientApps
    {
        private getSql _sqlItem;
        public NutrientApps()
        {
            // The delegates tie this table's SQL builders to the shared getSql contract. Callers
            // reach the statements through SqlItem instead of calling these methods directly.
            getSql item = new getSql();
            item.CommandText = CommandText;
            item.Create = getSqlCreate;
            item.OrderBy = getSqlOrderBy;
            item.DeleteAll = getSqlDeleteAll;
            // The delete-by-ID builder serves the DeleteAllByID slot.
            item.DeleteAllByID = getSqlDeleteByID;
            item.Insert = getSqlInsert;
            item.UpdateWhere = getSqlUpdateWhere;
            item.UpdateByID = getSqlUpdateByID;
            SqlItem = item;
        }
        
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        
        /// <summary>
        /// Get: Select SQL
        /// </summary>
        public static string CommandText
        {
            get
            {
                return "SELECT * FROM NutrientApps";
            }
        }

        /// <summary>
        /// Create NutrientApps Table SQL
        /// </summary>
        public static string getSqlCreate()
        {
            string SQL = "";

            // CREATE TABLE IF NOT EXISTS lets this run on every start without error. It never
            // changes an existing table, so new columns added here do not reach older databases.
            SQL = SQL + "CREATE TABLE IF NOT EXISTS NutrientApps (";
            SQL = SQL + "    ID				Guid,";
            SQL = SQL + "farmID			Guid Not Null,";
            SQL = SQL + "fieldID			Guid Not Null,";
            SQL = SQL + "sourceID		Guid Not Null,";
            SQL = SQL + "sourceName		Text Not Null,";
            // Defaults are quoted literals; SQLite applies column type affinity, so '0' is stored
            // as the integer 0.
            SQL = SQL + "CropYear		Integer Not Null Default '0',";
            SQL = SQL + "SeasonCode		Integer 	Not Null Default '0',";
            SQL = SQL + "Season			Text,";
            // The default for AcresCode is -1, unlike the other codes, which default to 0.
            SQL = SQL + "AcresCode		Integer		Not Null Default '-1',";
            SQL = SQL + "TimingCode		Integer 	Not Null Default '0',";
            SQL = SQL + "IsSolid 		Boolean		Not Null Default '1',";
            SQL = SQL + "IsFrozenGround	Boolean		Default '0',";
            SQL = SQL + "Nitrification	Boolean		Not Null Default '0',";
            SQL = SQL + "Incorp			Integer		Default '0',";
            SQL = SQL + "Rate			Real		Default '0',";
            SQL = SQL + "RateUnits		Text,";
            SQL = SQL + "TotalApplied	Real 	 	Default '0',";
            SQL = SQL + "AppliedRate		Real		Default '0',";
            SQL = SQL + "AppliedAcres	Real		Default '0',";
            // A new row covers the whole field unless a value is given.
            SQL = SQL + "PercentOfField	Real		Default '100',";
            SQL = SQL + "appTime			Text		Not Null Default '',";
            SQL = SQL + "Notes			Text,";
            SQL = SQL + "IsActual 		Boolean		Not Null Default '0',";
            SQL = SQL + "IsActive 		Boolean		Not Null Default '1',";
					
            // ID is the primary key and is the value INSERT OR REPLACE matches on.
            SQL = SQL + "CONSTRAINT pk_ID 		PRIMARY KEY (ID),";
            SQL = SQL + "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
            // Deleting a field or a nutrient source removes its applications. Deleting a farm has
            // no cascade here.
            SQL = SQL + "CONSTRAINT fk_fieldID	FOREIGN KEY (fieldID)	REFERENCES Fields(ID)			ON DELETE CASCADE,";
            SQL = SQL + "CONSTRAINT fk_sourceID	FOREIGN KEY (sourceID)	REFERENCES NutrientSources(ID)	ON DELETE CASCADE)";
            SQL += ";";

            return SQL;
        }	

        /// <summary>
        /// Get the Order By Sql
        /// </summary>
        public static string getSqlOrderBy()
        {
            string SQL = "";
			
            // No leading space. The caller must separate this text from the SELECT, for example
            // "SELECT * FROM NutrientApps " + this.
            SQL = SQL + "ORDER BY sourceName,SeasonCode";

            return SQL;
            
        }

        /// <summary>
        /// Get: Insert Sql for a NutrientApps instance (single row)
        /// or for the dirty records of an UndoRedoList of NutrientApps.
        /// Returns an empty string for any other type.
        /// </summary>
        public static string getSqlInsert(object obj){
            string SQL = "";
            // The match is on the exact runtime type. A subclass of NutrientApps or any other list
            // type falls through and gives an empty string. A null obj throws here.
            Type objType = obj.GetType();
            
            //List of NutrientApps
            if (objType.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<DejaDAL.NutrientApps>)))
            {
                // The cast picks the list overload, which writes only the dirty records.
                SQL = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<DejaDAL.NutrientApps>)obj);
            } else if (objType.Equals(typeof(DejaDAL.NutrientApps))) {
                // The cast picks the single record overload, which writes the record whatever its
                // dirty state.
                SQL = getSqlInsert((DejaDAL.NutrientApps)obj);
            }
            
            return SQL;
        }
        
        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<DejaDAL.NutrientApps> dbObjs)
        {
            // This is only the builder's starting capacity; it grows as needed, so the sizes limit
            // nothing. For example, 5 records start at 200 characters and 300 records at 2048.
            int size = 200;
            if (dbObjs.Count > size) {
                size = 2048;
            }
            StringBuilder SQL = new StringBuilder("", size);

            foreach (DejaDAL.NutrientApps dbObj in dbObjs)
            {
                // Each record adds its own statement ending in ";", so the result is one batch of
                // INSERT OR REPLACE statements run back to back. Clean records add nothing, so an
                // empty list or a list with no dirty records gives an empty string.
                SQL.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return SQL.ToString();
        }

        /// <summary>
        /// Get: Insert Sql for this record in the database.
        /// </summary>
        public static string getSqlInsert(DejaDAL.NutrientApps dbObj)
        {
            string SQL = "";
            
            //Validate record
            dbObj.Validate();

            try
            {
                // INSERT OR REPLACE means a record whose ID already exists replaces the existing
                // row instead of failing on the primary key. The same call therefore saves both
                // new and changed records.
                SQL = "INSERT OR REPLACE INTO NutrientApps";
				SQL += " (ID,farmID,fieldID,sourceID,sourceName,CropYear,SeasonCode,Season,AcresCode,TimingCode,IsSolid,IsFrozenGround,Nitrification,Incorp,Rate,RateUnits,TotalApplied,AppliedRate,AppliedAcres,PercentOfField,appTime,Notes,IsActual,IsActive)";
                SQL += " VALUES (";
                
                //ID: (Key) Guid Not Null
                SQL = SQL + " '" + dbObj.ID.ToString() + "'";
                //farmID: Guid Not Null (Foreign Key)
                SQL = SQL + ",'" + dbObj.farmID.ToString() + "'";
                //fieldID: Guid Not Null (Foreign Key)
                SQL = SQL + ",'" + dbObj.fieldID.ToString() + "'";
                //sourceID: Guid Not Null (Foreign Key)
                SQL = SQL + ",'" + dbObj.sourceID.ToString() + "'";
                //sourceName: Text Not Null
                SQL = SQL + ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                //CropYear: Integer Not Null Default '0'
                SQL = SQL + "," + dbObj.CropYear.ToString();
                //SeasonCode: Integer Not Null Default '0'
                SQL = SQL + "," + dbObj.SeasonCode.ToString();
                //Season: Text
                SQL = SQL + ",'" + dbObj.Season.Replace("'", "''") + "'";
                //AcresCode: Integer Not Null Default '-1'
                SQL = SQL + "," + dbObj.AcresCode.ToString();
                //TimingCode: Integer Not Null Default '0'
                SQL = SQL + "," + dbObj.TimingCode.ToString();
                //IsSolid: Boolean Not Null Default '1'
                SQL = SQL + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                //IsFrozenGround: Boolean Default '0'
                SQL = SQL + "," + Convert.ToInt32(dbObj.IsFrozenGround).ToString();
                //Nitrification: Boolean Not Null Default '0'
                SQL = SQL + "," + Convert.ToInt32(dbObj.Nitrification).ToString();
                //Incorp: Integer Default '0'
                SQL = SQL + "," + dbObj.Incorp.ToString();
                //Rate: Real Default '0'
                SQL = SQL + "," + dbObj.Rate.ToSQLiteRealString();
                //RateUnits: Text
                SQL = SQL + ",'" + dbObj.RateUnits.Replace("'", "''") + "'";
                //TotalApplied: Real Default '0'
                SQL = SQL + "," + dbObj.TotalApplied.ToSQLiteRealString();
                //AppliedRate: Real Default '0'
                SQL = SQL + "," + dbObj.AppliedRate.ToSQLiteRealString();
                //AppliedAcres: Real Default '0'
                SQL = SQL + "," + dbObj.AppliedAcres.ToSQLiteRealString();
                //PercentOfField: Real Default '100'
                SQL = SQL + "," + dbObj.PercentOfField.ToSQLiteRealString();
		        //appTime: Text Not Null Default ''
                SQL = SQL + ",'" + dbObj.appTime.Replace("'", "''") + "'";
                //Notes: Text
                SQL = SQL + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                //IsActual: Boolean Not Null Default '0'
                SQL = SQL + "," + Convert.ToInt32(dbObj.IsActual).ToString();
                //IsActive: Boolean Not Null Default '1'
                SQL = SQL + "," + Convert.ToInt32(dbObj.IsActive).ToString();

                SQL += ")";

            }
            catch { throw; }

            SQL += ";";
            return SQL;
        }

		/// <summary>
		/// Get: Insert Sql for this record in the database, or an empty string if the record is not dirty.
		/// </summary>
		public static string getSqlInsert(DejaDAL.NutrientApps dbObj, bool IsDirty)
        {
            string SQL = "";
            
            //Validate record
            dbObj.Validate();
            
            try
            {
                // Only records flagged dirty produce a command; a clean record yields an empty
                // string, so appending it to a batch adds nothing. The test reads the record's own
                // IsDirty property, not the IsDirty parameter.
                if (dbObj.IsDirty == true) {

                    // Same statement as the single record overload, with the closing ";" added
                    // here. A clean record then returns a truly empty string with no stray ";".
                    SQL = "INSERT OR REPLACE INTO NutrientApps";
				    SQL += " (ID,farmID,fieldID,sourceID,sourceName,CropYear,SeasonCode,Season,AcresCode,TimingCode,IsSolid,IsFrozenGround,Nitrification,Incorp,Rate,RateUnits,TotalApplied,AppliedRate,AppliedAcres,PercentOfField,appTime,Notes,IsActual,IsActive)";
                    SQL += " VALUES (";
                
                    //ID: (Key) Guid Not Null
                    SQL = SQL + " '" + dbObj.ID.ToString() + "'";
                    //farmID: Guid Not Null (Foreign Key)
                    SQL = SQL + ",'" + dbObj.farmID.ToString() + "'";
                    //fieldID: Guid Not Null (Foreign Key)
                    SQL = SQL + ",'" + dbObj.fieldID.ToString() + "'";
                    //sourceID: Guid Not Null (Foreign Key)
                    SQL = SQL + ",'" + dbObj.sourceID.ToString() + "'";
                    //sourceName: Text Not Null
                    SQL = SQL + ",'" + dbObj.sourceName.Replace("'", "''") + "'";
                    //CropYear: Integer Not Null Default '0'
                    SQL = SQL + "," + dbObj.CropYear.ToString();
                    //SeasonCode: Integer Not Null Default '0'
                    SQL = SQL + "," + dbObj.SeasonCode.ToString();
                    //Season: Text
                    SQL = SQL + ",'" + dbObj.Season.Replace("'", "''") + "'";
                    //AcresCode: Integer Not Null Default '-1'
                    SQL = SQL + "," + dbObj.AcresCode.ToString();
                    //TimingCode: Integer Not Null Default '0'
                    SQL = SQL + "," + dbObj.TimingCode.ToString();
                    //IsSolid: Boolean Not Null Default '1'
                    SQL = SQL + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                    //IsFrozenGround: Boolean Default '0'
                    SQL = SQL + "," + Convert.ToInt32(dbObj.IsFrozenGround).ToString();
                    //Nitrification: Boolean Not Null Default '0'
                    SQL = SQL + "," + Convert.ToInt32(dbObj.Nitrification).ToString();
                    //Incorp: Integer Default '0'
                    SQL = SQL + "," + dbObj.Incorp.ToString();
                    //Rate: Real Default '0'
                    SQL = SQL + "," + dbObj.Rate.ToSQLiteRealString();
                    //RateUnits: Text
                    SQL = SQL + ",'" + dbObj.RateUnits.Replace("'", "''") + "'";
                    //TotalApplied: Real Default '0'
                    SQL = SQL + "," + dbObj.TotalApplied.ToSQLiteRealString();
                    //AppliedRate: Real Default '0'
                    SQL = SQL + "," + dbObj.AppliedRate.ToSQLiteRealString();
                    //AppliedAcres: Real Default '0'
                    SQL = SQL + "," + dbObj.AppliedAcres.ToSQLiteRealString();
                    //PercentOfField: Real Default '100'
                    SQL = SQL + "," + dbObj.PercentOfField.ToSQLiteRealString();
		            //appTime: Text Not Null Default ''
                    SQL = SQL + ",'" + dbObj.appTime.Replace("'", "''") + "'";
                    //Notes: Text
                    SQL = SQL + ",'" + dbObj.Notes.Replace("'", "''") + "'";
                    //IsActual: Boolean Not Null Default '0'
                    SQL = SQL + "," + Convert.ToInt32(dbObj.IsActual).ToString();
                    //IsActive: Boolean Not Null Default '1'
                    SQL = SQL + "," + Convert.ToInt32(dbObj.IsActive).ToString();

                    SQL += ");";

                }
            }
            catch { throw; }

            return SQL;
        }
        
        /// <summary>
        /// Get: Update Sql for this object using the WHERE parameter
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql){
            // A wrong object type throws InvalidCastException here, not an empty string as
            // getSqlInsert gives.
            return getSqlUpdateWhere((DejaDAL.NutrientApps)obj, WhereSql);
        }
        
        public static string getSqlUpdateWhere(DejaDAL.NutrientApps dbObj, string WhereSql){
            
            string SQL = "";
            
            //Validate record
            dbObj.Validate();
            
            //Check the WHERE section
                WhereSql = WhereSql.Trim();
                // An empty or blank WHERE text targets this record's own row by ID. The ";" in
                // this default comes before the one added below, so the command then ends in ";;".
                if(WhereSql.Length == 0){
                    WhereSql = "WHERE (ID='"+ dbObj.ID.ToString() +"');";
                } else if(!WhereSql.ToLower().Contains("where")) {
                    WhereSql = "WHERE "+ WhereSql;
                }
                // Leading space separates the clause from the last SET value; the trailing ";"
                // ends the statement.
                WhereSql = " "+ WhereSql +";";

            try
            {
                // ID is left out of SET; the row key stays fixed and is used only in the WHERE.
                SQL = "UPDATE NutrientApps SET ";
                //farmID: Guid Not Null (Foreign Key)
                    SQL = SQL + " farmID='" + dbObj.farmID.ToString() + "'";
                //fieldID: Guid Not Null (Foreign Key)
                    SQL = SQL + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                //sourceID: Guid Not Null (Foreign Key)
                    SQL = SQL + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                //sourceName: Text Not Null
                    SQL = SQL + ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                //CropYear: Integer Not Null Default '0'
                    SQL = SQL + ",CropYear=" + dbObj.CropYear.ToString();
                //SeasonCode: Integer Not Null Default '0'
                    SQL = SQL + ",SeasonCode=" + dbObj.SeasonCode.ToString();
                //Season: Text
                    SQL = SQL + ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                //AcresCode: Integer Not Null Default '-1'
                    SQL = SQL + ",AcresCode=" + dbObj.AcresCode.ToString();
                //TimingCode: Integer Not Null Default '0'
                    SQL = SQL + ",TimingCode=" + dbObj.TimingCode.ToString();
                //IsSolid: Boolean Not Null Default '1'
                    SQL = SQL + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                //IsFrozenGround: Boolean Default '0'
                    SQL = SQL + ",IsFrozenGround=" + Convert.ToInt32(dbObj.IsFrozenGround).ToString();
                //Nitrification: Boolean Not Null Default '0'
                    SQL = SQL + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
                //Incorp: Integer Default '0'
                    SQL = SQL + ",Incorp=" + dbObj.Incorp.ToString();
                //Rate: Real Default '0'
                    SQL = SQL + ",Rate=" + dbObj.Rate.ToSQLiteRealString();
                //RateUnits: Text
                    SQL = SQL + ",RateUnits='" + dbObj.RateUnits.Replace("'", "''") + "'";
                //TotalApplied: Real Default '0'
                    SQL = SQL + ",TotalApplied=" + dbObj.TotalApplied.ToSQLiteRealString();
                //AppliedRate: Real Default '0'
                    SQL = SQL + ",AppliedRate=" + dbObj.AppliedRate.ToSQLiteRealString();
                //AppliedAcres: Real Default '0'
                    SQL = SQL + ",AppliedAcres=" + dbObj.AppliedAcres.ToSQLiteRealString();
                //PercentOfField: Real Default '100'
                    SQL = SQL + ",PercentOfField=" + dbObj.PercentOfField.ToSQLiteRealString();
				//appTime: Text Not Null Default ''
                    SQL = SQL + ",appTime='" + dbObj.appTime.Replace("'", "''") + "'";
                //Notes: Text
                    SQL = SQL + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                //IsActual: Boolean Not Null Default '0'
                    SQL = SQL + ",IsActual=" + Convert.ToInt32(dbObj.IsActual).ToString();
                //IsActive: Boolean Not Null Default '1'
                    SQL = SQL + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();

                // The WHERE text is appended as given, after trimming, so every row it matches
                // gets this record's values, including farmID, fieldID and sourceID.
                SQL += WhereSql;

            }
            catch { throw; }

            return SQL;
            
        }

        /// <summary>
        /// Get: Update Sql for this object using its Key property (ID).
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            // A wrong object type throws InvalidCastException here.
            return getSqlUpdateByID((DejaDAL.NutrientApps)obj);
        }
        
        public static string getSqlUpdateByID(DejaDAL.NutrientApps dbObj)
        {
            
            string SQL = "";
            
            //Validate record
            dbObj.Validate();

            try
            {
                SQL = "UPDATE NutrientApps SET ";
                //farmID: Guid Not Null (Foreign Key)
                    SQL = SQL + " farmID='" + dbObj.farmID.ToString() + "'";
                //fieldID: Guid Not Null (Foreign Key)
                    SQL = SQL + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                //sourceID: Guid Not Null (Foreign Key)
                    SQL = SQL + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                //sourceName: Text Not Null
                    SQL = SQL + ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                //CropYear: Integer Not Null Default '0'
                    SQL = SQL + ",CropYear=" + dbObj.CropYear.ToString();
                //SeasonCode: Integer Not Null Default '0'
                    SQL = SQL + ",SeasonCode=" + dbObj.SeasonCode.ToString();
                //Season: Text
                    SQL = SQL + ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                //AcresCode: Integer Not Null Default '-1'
                    SQL = SQL + ",AcresCode=" + dbObj.AcresCode.ToString();
                //TimingCode: Integer Not Null Default '0'
                    SQL = SQL + ",TimingCode=" + dbObj.TimingCode.ToString();
                //IsSolid: Boolean Not Null Default '1'
                    SQL = SQL + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                //IsFrozenGround: Boolean Default '0'
                    SQL = SQL + ",IsFrozenGround=" + Convert.ToInt32(dbObj.IsFrozenGround).ToString();
                //Nitrification: Boolean Not Null Default '0'
                    SQL = SQL + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
                //Incorp: Integer Default '0'
                    SQL = SQL + ",Incorp=" + dbObj.Incorp.ToString();
                //Rate: Real Default '0'
                    SQL = SQL + ",Rate=" + dbObj.Rate.ToSQLiteRealString();
                //RateUnits: Text
                    SQL = SQL + ",RateUnits='" + dbObj.RateUnits.Replace("'", "''") + "'";
                //TotalApplied: Real Default '0'
                    SQL = SQL + ",TotalApplied=" + dbObj.TotalApplied.ToSQLiteRealString();
                //AppliedRate: Real Default '0'
                    SQL = SQL + ",AppliedRate=" + dbObj.AppliedRate.ToSQLiteRealString();
                //AppliedAcres: Real Default '0'
                    SQL = SQL + ",AppliedAcres=" + dbObj.AppliedAcres.ToSQLiteRealString();
                //PercentOfField: Real Default '100'
                    SQL = SQL + ",PercentOfField=" + dbObj.PercentOfField.ToSQLiteRealString();
				//appTime: Text Not Null Default ''
                    SQL = SQL + ",appTime='" + dbObj.appTime.Replace("'", "''") + "'";
                //Notes: Text
                    SQL = SQL + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                //IsActual: Boolean Not Null Default '0'
                    SQL = SQL + ",IsActual=" + Convert.ToInt32(dbObj.IsActual).ToString();
                //IsActive: Boolean Not Null Default '1'
                    SQL = SQL + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();

                // Exactly one row, the one with this record's ID, is changed. If no row has that
                // ID, nothing is changed and no error is raised.
                SQL = SQL + " WHERE (ID='" + dbObj.ID.ToString() + "')";

            }
            catch { throw; }

            SQL += ";";
            return SQL;
        }

        public static string getSqlDeleteAll()
        {
            // No WHERE and no trailing ";". Every row in the table is removed.
            return "DELETE FROM NutrientApps";
        }
        
        /// <summary>
        /// Get: Delete Sql for the NutrientApps record with this object's Key field value
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            // A wrong object type throws InvalidCastException here. No validation is run before a
            // delete.
            return getSqlDeleteByID((DejaDAL.NutrientApps)obj);
        }
        
        public static string getSqlDeleteByID(DejaDAL.NutrientApps dbObj)
        {
            string SQL = "";

            try
            {
                // Fields and NutrientSources rows delete their NutrientApps through ON DELETE
                // CASCADE. This statement removes a single application row only.
                SQL = "DELETE FROM NutrientApps WHERE (ID='" + dbObj.ID.ToString() + "')";
            }
            catch { throw; }

            SQL += ";";
            return SQL;

        }
    }
}
