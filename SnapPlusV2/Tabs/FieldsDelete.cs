/*
 * Deletes chosen fields and their dependent rows from a SQLite farm database, and for exports runs
 * a second pass that trims the copy to a year range and to the map features near the selected
 * fields. Work passes through one shared instance that holds the LastError list and the
 * dbConnection field. The public DeleteFields first calls its private overload, then reconnects
 * and builds a second batch. Both batches are single SQL strings wrapped in BEGIN
 * TRANSACTION/COMMIT and run by one ExecuteNonQuery. Helpers open a closed connection, close it
 * when done, and report failures by appending to LastError and logging rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Common_Core_Classes;

using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlusV2.Dialogs;

using GetData = SnapPlus.GetData;
using Parser = SnapPlus.Utility.Parsers;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlusV2.Tabs
{
    /// <summary>
    /// Removes field data from a farm database
    /// </summary>
    public class FieldsDelete : AbstractSnapPlus
    {
        /// <summary>
        /// Created eagerly when the type initializes. With the constructor private, every caller
        /// shares this object's LastError and dbConnection.
        /// </summary>
        private static readonly FieldsDelete instance = new FieldsDelete();

        /// <summary>
        /// Prefix for the method names used in error messages. The trailing space separates it from
        /// the method name.
        /// </summary>
        private const string className = "FieldsDelete ";

        /// <summary>
        /// The methods here only append to this list. On the shared instance, messages from earlier
        /// calls stay in it alongside new ones.
        /// </summary>
        public List<string> LastError { get; set; }

        private FieldsDelete()
        {
            LastError = new List<string>();
        }

        /// <summary>
        /// Singleton instance of FieldsDelete
        /// </summary>
        public static FieldsDelete Data
        {
            get { return instance; }
        }

        #region Database Methods

        /// <summary>
        /// Each DeleteFields overload assigns this field. ColumnExists reads the field instead of
        /// taking a parameter, so it must be set before getTablesWithColumnName runs.
        /// </summary>
        private SQLiteConnection dbConnection = null;

        /// <summary>
        /// Get SQLiteConnection for the specified database
        /// </summary>
        /// <param name="dbFile">Database file name</param>
        /// <returns>SQLiteConnection</returns>
        public SQLiteConnection getConnection(string dbFile)
        {
            const string methodName = "FieldsDelete getConnection ";
            // The connection is only constructed here, not opened. If construction throws, null is
            // returned, and both DeleteFields overloads check for null.
            SQLiteConnection conn = null;
            try
            {
                conn = new SQLiteConnection("Data Source=" + dbFile);
            }
            catch (Exception exc)
            {
                var exMsg = exc.Message;
                LastError.Add(methodName + " - " + exMsg);
                Syslog.Log.WriteEntry(exMsg, Syslog.Log.Error);
            }
            return conn;
        }

        /// <summary>
        /// Runs sqlText and loads every returned row into table, returning true only when the load
        /// completes. table is a fresh DataTable even on failure, so callers get an empty table
        /// rather than null.
        /// </summary>
        public bool getDbReaderTable(SQLiteConnection conn, string sqlText, out DataTable table)
        {
            const string methodName = className + "getDbReaderTable ";
            SQLiteDataReader reader = null;
            table = new DataTable();
            var success = false;
            try
            {
                if (conn.State == ConnectionState.Closed)
                    conn.Open();

                var cmd = new SQLiteCommand(conn) { CommandText = sqlText };
                reader = cmd.ExecuteReader();

                table.Load(reader);
                success = true;
            }
            catch (Exception e)
            {
                var errMsg = "ExecuteReader failure. " + e.Message;
                LastError.Add(methodName + " - " + errMsg);
                Syslog.Log.WriteEntry(errMsg, Syslog.Log.Error);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                // Closes conn even if the caller passed it in already open. Later users therefore
                // reopen it through their own Closed checks.
                conn.Close();
            }
            return success;
        }

        private bool getTablesNames(SQLiteConnection conn, out List<string> theTables)
        {
            const string methodName = className + "getTablesNames ";
            var success = false;
            theTables = new List<string>();

            DataTable table = null;
            // sqlite_master has one row per schema object. Filtering on type='table' leaves only
            // tables, and each row's name column holds the table name.
            const string sqlText = "SELECT * FROM sqlite_master WHERE type='table';";
            if (!getDbReaderTable(conn, sqlText, out table))
                return success;

            try
            {
                for (var i = 0; i < table.Rows.Count; i++)
                {
                    string tableName = table.Rows[i]["name"].ToString();
                    theTables.Add(tableName);
                }
                success = true;
            }
            catch (Exception e)
            {
                var errMsg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + errMsg);
                Syslog.Log.WriteEntry(errMsg, Syslog.Log.Error);
            }
            return success;
        }

        /// <summary>
        /// Returns 1 if the column is present, 0 if not, and -1 when an argument or dbConnection is
        /// null or the query fails. string.Equals compares case-sensitively, so "CropYear" does not
        /// match a column named "cropYear".
        /// </summary>
        public int ColumnExists(String tableName, String columnName)
        {
            var methodName = className + "ColumnExists(" + tableName + ", " + columnName + ") ";
            if (tableName == null || columnName == null || dbConnection == null)
            {
                var errMsg = methodName + " - failure.";
                LastError.Add(errMsg);
                return -1;
            }

            const string query = "PRAGMA table_info('{0}');";
            var sqlText = string.Format(query, tableName.Replace("'", "''"));

            SQLiteDataReader reader = null;
            try
            {
                if (dbConnection.State == ConnectionState.Closed)
                    dbConnection.Open();

                var cmd = new SQLiteCommand(dbConnection) { CommandText = sqlText };
                reader = cmd.ExecuteReader();
            }
            catch (Exception exc)
            {
                // The reader was never created on this path, so closing the connection is the only
                // cleanup needed.
                if (dbConnection.State == ConnectionState.Open)
                    dbConnection.Close();

                var errMsg = methodName + " - ExecuteReader failure. " + exc.Message;
                LastError.Add(errMsg);
                Syslog.Log.WriteEntry(errMsg);
                return -1;
            }

            var table = new DataTable();
            try
            {
                table.Load(reader);

                for (var i = 0; i < table.Rows.Count; i++)
                {
                    var cn = table.Rows[i]["name"].ToString();
                    if (columnName.Equals(cn))
                    {
                        // Returning here still runs the finally block, which closes the reader and
                        // the connection.
                        return 1;
                    }
                }
            }
            catch (Exception exc)
            {
                reader.Close();
                reader.Dispose();
                if (dbConnection.State == ConnectionState.Open)
                    dbConnection.Close();

                var errMsg = methodName + " - table.load failure.";
                LastError.Add(errMsg);
                Syslog.Log.WriteEntry(errMsg + exc.StackTrace, Syslog.Log.Error);
                return -1;
            }
            finally
            {
                // This finally runs on every exit from the try, including the early return of 1
                // and the catch's return of -1.
                reader.Close();
                reader.Dispose();
                if (dbConnection.State == ConnectionState.Open)
                    dbConnection.Close();
            }

            // Reached only when no row's name matched columnName.
            return 0;
        }

        /// <summary>
        /// conn is used only to list the tables. Each table is then checked by ColumnExists on
        /// dbConnection, which opens and closes that connection once per table. A table whose check
        /// returns -1 is skipped, while the method still reports success.
        /// </summary>
        public bool getTablesWithColumnName(SQLiteConnection conn, string columnName, out List<string> theTables)
        {
            const string methodName = className + "getTablesWithColumnName ";
            var success = false;
            theTables = new List<string>();

            DataTable table = null;
            const string sqlText = "SELECT * FROM sqlite_master WHERE type='table';";
            if (!getDbReaderTable(conn, sqlText, out table))
                return success;

            try
            {
                for (var i = 0; i < table.Rows.Count; i++)
                {
                    var tableName = table.Rows[i]["name"].ToString();
                    if (ColumnExists(tableName, columnName) == 1)
                    {
                        theTables.Add(table.Rows[i]["name"].ToString());
                    }
                }
                success = true;
            }
            catch (Exception e)
            {
                var errMsg = "table.read failure. " + e.Message;
                LastError.Add(methodName + " - " + errMsg);
                Syslog.Log.WriteEntry(errMsg, Syslog.Log.Error);
            }
            return success;
        }

        /// <summary>
        /// Deletes the records of the given fields
        /// </summary>
        /// <param name="database">Database file name</param>
        /// <param name="fieldGUIDs">IDs of the fields to delete</param>
        /// <returns>RecordCount</returns>
        private int DeleteFields(string database, List<Guid> fieldGUIDs)
        {
            // Stays -1 if the batch throws. The public overload treats any negative value as
            // failure.
            var recordCount = -1;

            // Assigning the shared field makes the ColumnExists calls inside
            // getTablesWithColumnName query this same database.
            dbConnection = getConnection(database);
            if (dbConnection == null)
                return -1;

            var sqlText = "";
            // mapDifferences is emptied completely, whichever fields are passed.
            sqlText += "DELETE FROM mapDifferences;";
            sqlText += "DELETE FROM mapFields where GeoFeature=NULL OR GeoFeature='';";
            var theTables = new List<string>();
            // The return value is not checked; on failure theTables is empty and no per-table
            // deletes are added. Otherwise every table with an exactly-cased fieldID column gets
            // one DELETE per field, so 3 tables and 2 fields give 6 statements.
            getTablesWithColumnName(dbConnection, "fieldID", out theTables);
            foreach(var tn in theTables)
            {
                foreach(var fg in fieldGUIDs)
                {
                    // Guid.ToString() gives the hyphenated lowercase form. A row matches only if
                    // its stored fieldID text uses the same format.
                    sqlText += "DELETE FROM " + tn + " WHERE fieldID='" + fg.ToString() + "';";
                }
            }
            // The Fields table is keyed by ID rather than fieldID, so its rows are removed in this
            // separate loop.
            foreach (var fg in fieldGUIDs)
            {
                sqlText += "DELETE FROM Fields WHERE ID='" + fg.ToString() + "';";
                // The map field is looked up through GetData, not this connection. Its own ID, not
                // the field GUID, keys the mapSpreadableAcres rows.
                var mapField = GetData.Data.getMapField(fg);
                if (mapField != null)
                    sqlText += "DELETE FROM mapSpreadableAcres WHERE mapID='" + mapField.ID.ToString() + "';";
            }
            // The whole batch goes to SQLite as one command text, so a single ExecuteNonQuery runs
            // every statement.
            sqlText = "BEGIN TRANSACTION;" + sqlText + "COMMIT;";

            var cmd = new SQLiteCommand(dbConnection) { CommandText = sqlText };
            try
            {
                if (dbConnection.State != ConnectionState.Open)
                    dbConnection.Open();

                // The value returned by ExecuteNonQuery for the whole batch becomes this
                // overload's result.
                recordCount = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "DeleteFields", Syslog.Log.Error);
            }

            // Closed whether the batch succeeded or not, so the next pass starts from a closed
            // connection.
            if (dbConnection.State == ConnectionState.Open)
                dbConnection.Close();

            return recordCount;
        }


        /// <summary>
        /// Second pass over the export copy: it trims crop years and applications, resets map
        /// identifiers and drops map features away from the selected fields. Its row count is added
        /// to the first pass. If either pass fails, -1 is returned.
        /// </summary>
        public int DeleteFields(TDialogFieldImportExportParams exportParams, List<Guid> excludeFieldGUIDs)
        {
            // FarmFile names the database both passes work on.
            var farmDatabase = exportParams.FarmFile;
            // The GUIDs passed as excludeFieldGUIDs are the fields the first pass deletes.
            var recordCount = DeleteFields(farmDatabase, excludeFieldGUIDs);
            if (recordCount < 0)
                return recordCount;

            // The first pass left its connection closed, and a new connection object replaces the
            // field here. If it cannot be created, the first pass's count is returned and no
            // second-pass statement runs.
            dbConnection = getConnection(farmDatabase);
            if (dbConnection == null)
                return recordCount;

            // Delete years not wanted
            var startYear = exportParams.StartYear.ToString();
            var endYear = exportParams.EndYear.ToString();
            var sqlText = "";
            var theTables = new List<string>();
            var theTables1 = new List<string>();
            getTablesWithColumnName(dbConnection, "CropYear", out theTables);          //returns mix of mixed and lowercase column name in the tables
            getTablesWithColumnName(dbConnection, "cropYear", out theTables1);         //this allows us to delete years regardless of capitalization
            // Merges the two lists, skipping names already present, so each table gets one DELETE.
            // SQLite matches column names in SQL without regard to case, so CropYear in the WHERE
            // clause works for either spelling.
            foreach (var tn in theTables1)
            {
                if(theTables.IndexOf(tn)<0)
                    theTables.Add(tn);
            }

            // Keeps the inclusive range only. With StartYear 2020 and EndYear 2023, rows for 2019
            // and 2024 are deleted and rows for 2020 to 2023 stay.
            var sqlTextTemp = " WHERE (CropYear<" + startYear + ") OR (CropYear > " + endYear + ");";
            foreach (var tn in theTables)
            {
                sqlText += "DELETE FROM " + tn + sqlTextTemp;
            }

            // Delete Applications?
            var applicationSourcesRestricted = false;
            var equipmentRestricted = false;
            // The two flags come back as out values and decide whether shared source and name tables may
            // be emptied along with the applications.
            var rotationSources = GetData.Data.GetRotationSources(out applicationSourcesRestricted, out equipmentRestricted);
            // When a Use*Apps flag is false, its application tables are emptied entirely, with no
            // filter by field or year.
            if (!exportParams.UseNutrientApps)
            {
                sqlText += "DELETE FROM NutrientApps;";
                sqlText += "DELETE FROM NutrientDailyLogXref;";
                sqlText += "DELETE FROM NutrientDailyLog;";
                if (!applicationSourcesRestricted) // Only remove Nutrient/Biosolids sources if FarmPlan doesn't use them
                {
                    sqlText += "DELETE FROM BiosolidSources;";
                    sqlText += "DELETE FROM NutrientSources;";
                    sqlText += "DELETE FROM NutrientNames;";
                }
            }
            if (!exportParams.UseFertilizerApps)
            {
                sqlText += "DELETE FROM FertilizerApps;";
                if (!equipmentRestricted) // Only remove Fertilizer sources if FarmPlan doesn't use them
                {
                    sqlText += "DELETE FROM FertilizerSources;";
                    sqlText += "DELETE FROM FertilizerNames;";
                }
            }
            // Lime sources and names are removed without checking either restriction flag.
            if (!exportParams.UseLimeApps)
            {
                sqlText += "DELETE FROM LimeApps;";
                sqlText += "DELETE FROM LimeSources;";
                sqlText += "DELETE FROM LimeNames;";
            }

            // Counts the years inclusively, so 2020 to 2023 gives 4. If EndYear is before
            // StartYear the result is 0 or less and is raised to 1.
            var rotationLength =(int.Parse(endYear)-int.Parse(startYear))+1;
            if (!(rotationLength > 0))
            {
                rotationLength = 1;
            }
            // Has no WHERE clause, so every FieldPlans row gets the same start year and length.
            sqlText += "UPDATE FieldPlans SET StartYear=" + startYear.ToString()+", RotationLength=" + rotationLength.ToString() + ";";

            // Builds one new identifier from a fresh Guid and the current time. The statements
            // below write this same value into all seven map tables.
            var newMapFarmGUID = Parser.Data.GetSnapMapFarmID(Guid.NewGuid(), DateTime.Now);
            sqlText += "UPDATE mapFarm SET SnapMapFarmID='" + newMapFarmGUID + "';";
            sqlText += "UPDATE mapFeatures SET SnapMapFarmID='" + newMapFarmGUID + "';";
            sqlText += "UPDATE mapFields SET SnapMapFarmID='" + newMapFarmGUID + "';";
            sqlText += "UPDATE mapFieldSoils SET SnapMapFarmID='" + newMapFarmGUID + "';";
            sqlText += "UPDATE mapRestrictions SET SnapMapFarmID='" + newMapFarmGUID + "';";
            sqlText += "UPDATE mapSoilSamplePoints SET SnapMapFarmID='" + newMapFarmGUID + "';";
            sqlText += "UPDATE mapPolygonFeatures SET SnapMapFarmID='" + newMapFarmGUID + "';";

            // Delete map features
            var wktReaderPolysPolys = new WKTReader();
            // These lists come from GetData rather than from dbConnection, so they reflect
            // whatever data GetData reads.
            var mapPolygonFeaturesForDeleteCheck = GetData.Data.getMapPolygonFeaturesList();
            var mapFeaturesForDeleteCheck = GetData.Data.getMapFeaturesList();
            var mapSoilSamplesForDeleteCheck = GetData.Data.getMapSoilSamplePointsList();
            // When no fields were deleted, every feature is kept once any selected field has
            // geometry, whether or not it intersects.
            var checkFields = false;
            // Each string builds a chain such as " ID != 'a' and  ID != 'b'" listing features to
            // keep. Each chain later becomes a DELETE's WHERE clause.
            var polySnapPolysID = "";
            var polySnapFeaturesID = "";
            var polySnapPointsID = "";

            if (excludeFieldGUIDs.Count == 0)
            {
                // Check Fields, too
                checkFields = true;
            }

            var notIncludingThese = "";
            // Only selected fields found by name with a non-empty GeoFeature cause any map feature
            // to be kept.
            foreach (var ef in exportParams.SelectedFields)
            {
                var mapField = GetData.Data.getMapFieldByName(ef.Name);
                string mapFieldGeoFeature;
                if (mapField == null)
                {
                    mapFieldGeoFeature = "";
                }
                else
                {
                    mapFieldGeoFeature = mapField.GeoFeature;
                    if (!notIncludingThese.Contains(mapField.ID.ToString()))
                    {
                        if (notIncludingThese == "")
                        {
                            notIncludingThese = " mapID != '" + mapField.ID.ToString() + "'";
                        }
                        else
                        {
                            notIncludingThese += " and  mapID != '" + mapField.ID.ToString() + "'";
                        }
                    }
                }


                if (mapFieldGeoFeature != "")
                {
                    // The field's WKT is parsed once per selected field, using a second lookup by
                    // name.
                    var geometryMapField = wktReaderPolysPolys.Read(GetData.Data.getMapFieldByName(ef.Name).GeoFeature);
                    foreach (var mapF in mapFeaturesForDeleteCheck)
                    {
                        var geoProj = new GeoProjection();
                        // Each feature's geometry is buffered by the given distance before the
                        // intersection test. A feature near the field but not touching it can
                        // therefore still be kept.
                        var geom = wktReaderPolysPolys.Read(geoProj.Buffer(mapF.GeoFeature, 91.44));
                        var inters = geometryMapField.Intersection(geom);
                        if (!inters.IsEmpty || checkFields == true)
                        {
                            // The substring check stops an ID from being added twice when the
                            // feature lies near several selected fields.
                            if (!polySnapFeaturesID.Contains(mapF.ID.ToString()))
                            {
                                if (polySnapFeaturesID == "")
                                {
                                    polySnapFeaturesID = " ID != '" + mapF.ID.ToString() + "'";
                                }
                                else
                                {
                                    polySnapFeaturesID += " and  ID != '" + mapF.ID.ToString() + "'";
                                }
                            }
                        }
                    }

                    foreach (var mapPoly in mapPolygonFeaturesForDeleteCheck)
                    {
                        var geoProj = new GeoProjection();
                        Geometry geom;
                        // FeatureCategory chooses the buffer: 10, 11 and 2 share one distance, 9
                        // uses a larger one, and other categories are read unbuffered.
                        if (mapPoly.FeatureCategory == 10 || mapPoly.FeatureCategory == 11 || mapPoly.FeatureCategory == 2)
                        {
                            geom = wktReaderPolysPolys.Read(geoProj.Buffer(mapPoly.GeoFeature, 91.44));
                        }
                        else if (mapPoly.FeatureCategory == 9)
                        {
                            geom = wktReaderPolysPolys.Read(geoProj.Buffer(mapPoly.GeoFeature, 304.8));
                        }
                        else
                        {
                            if (mapPoly.GeoFeature != "")
                            {
                                geom = wktReaderPolysPolys.Read(mapPoly.GeoFeature);
                            }
                            else
                            {
                                geom = null;
                            }
                        }
                        // A polygon feature with empty geometry in an unbuffered category is kept
                        // without any intersection test.
                        if (geom == null)
                        {
                            if (!polySnapPolysID.Contains(mapPoly.ID.ToString()))
                            {
                                if (polySnapPolysID == "")
                                {
                                    polySnapPolysID = " ID != '" + mapPoly.ID.ToString() + "'";
                                }
                                else
                                {
                                    polySnapPolysID += " and  ID != '" + mapPoly.ID.ToString() + "'";
                                }
                            }
                        }
                        else
                        {
                            var inters = geometryMapField.Intersection(geom);
                            if (!inters.IsEmpty || checkFields == true)
                            {
                                if (!polySnapPolysID.Contains(mapPoly.ID.ToString()))
                                {
                                    if (polySnapPolysID == "")
                                    {
                                        polySnapPolysID = " ID != '" + mapPoly.ID.ToString() + "'";
                                    }
                                    else
                                    {
                                        polySnapPolysID += " and  ID != '" + mapPoly.ID.ToString() + "'";
                                    }
                                }
                            }
                        }
                    }

                    foreach (var mapPoint in mapSoilSamplesForDeleteCheck)
                    {
                        var geoProj = new GeoProjection();
                        // Soil sample points are buffered with their own distance before the same
                        // intersection test.
                        var geom = wktReaderPolysPolys.Read(geoProj.Buffer(mapPoint.GeoFeature, 200.0));
                        var inters = geometryMapField.Intersection(geom);
                        if (!inters.IsEmpty || checkFields == true)
                        {
                            if (!polySnapPointsID.Contains(mapPoint.ID.ToString()))
                            {
                                if (polySnapPointsID == "")
                                {
                                    polySnapPointsID = " ID != '" + mapPoint.ID.ToString() + "'";
                                }
                                else
                                {
                                    polySnapPointsID += " and  ID != '" + mapPoint.ID.ToString() + "'";
                                }
                            }
                        }
                    }
                }
            }
            
            //remove unused features including SoilSamples from farms imported in older versions
            if (polySnapPolysID != "")
            {
                // Deletes every polygon feature not in the keep list. With A and B kept, the
                // clause reads "where  ID != 'A' and  ID != 'B'".
                sqlText += "Delete from mapPolygonFeatures where " + polySnapPolysID + ";";
            }
            else
            {
                // An empty keep list means nothing qualified, or no selected field had geometry,
                // so the whole table is emptied.
                sqlText += "Delete from mapPolygonFeatures;";
            }

            if (polySnapFeaturesID != "")
            {
                sqlText += "Delete from mapFeatures where " + polySnapFeaturesID + ";";
            }
            else
            {
                sqlText += "Delete from mapFeatures;";
            }

            if (polySnapPointsID != "")
            {
                sqlText += "Delete from mapSoilSamplePoints where " + polySnapPointsID + ";";
            }
            else
            {
                sqlText += "Delete from mapSoilSamplePoints;";
            }

            // Clears these link columns in every row of the map tables, with no filter.
            sqlText += "UPDATE mapFields SET SnapMapFieldID='';";
            sqlText += "UPDATE mapFieldSoils SET SnapMapFieldID='';";
            sqlText += "UPDATE mapRestrictions SET SnapMapFieldID='';";
            sqlText += "UPDATE mapSoilSamplePoints SET SnapMapFieldID='';";
            sqlText += "UPDATE mapFeatures SET SnapMapPointID='';";
            sqlText += "UPDATE mapPolygonFeatures SET SnapMapFeatureID='';";
            sqlText += "UPDATE mapSoilSamplePoints SET SnapMapFeatureID='';";


            // Everything from year trimming to ID reset runs as one transaction, so an error
            // leaves the first pass's deletions in place but none of these. The failure is logged
            // and -1 is returned.
            sqlText = "BEGIN TRANSACTION;" + sqlText + "COMMIT;";

            // The batch runs on the connection created for this second pass.
            var cmd = new SQLiteCommand(dbConnection) { CommandText = sqlText };
            try
            {
                if (dbConnection.State != ConnectionState.Open)
                    dbConnection.Open();

                // The second pass's count is added to the first pass's: 12 plus 40 gives 52.
                recordCount += cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Replaces the first pass's count, so the caller sees -1 even though the first
                // pass's deletions remain.
                recordCount = -1;
                Syslog.Log.WriteEntry(ex.Message, "DeleteFields", Syslog.Log.Error);
            }

            if (dbConnection.State == ConnectionState.Open)
                dbConnection.Close();

            return recordCount;
        }

        #endregion
    }
}
