/*
 * Converts fertilizer and nutrient application records from FF2 databases into Version 2
 * databases, and drives the conversion of a list of FF2 files. Each application converter reads V1
 * records with a filter, cleans names, IDs and crop years, and counts orphans. It then maps the
 * records through an xref class, re-links each one to a source in the same crop year, and
 * bulk-inserts the result. Both converters report problems through the shared ErrorLog, Result and
 * Syslog, and a negative Result.Status marks the run as failed. ConvertFF2Files resets the shared
 * counters, converts each file in turn, and then writes a summary at the head of ErrorLog.
 */
using BasicDAL.Abstract;
using FF2TOSQLite.XRef;
using SnapPlus.Abstract;
using SnapPlus.BasicDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;

namespace SnapPlus.DataBaseConversion
{
    /// <summary>
    /// This class converts the Version 1 FieldFile2009 (FF2) databases to the new Version 2 relational databases file sets.
    /// The xref_classes are used sequentially to move information from the FF2 to a new database.
    /// </summary>
    public sealed partial class FF2ToSnapDb : AbstractSnapPlus
    {
        #region Private FF2 to V2 conversion methods
        /// <summary>
        /// Returns the number of fertilizer applications inserted into V2_DataSource, or 0 if no
        /// records were read or the insert failed.
        /// </summary>
        private int getFertilizerApps(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            string CallingMethodName = "getFertilizerApps";

            List<SnapPlus.SnapPlusV1DAL.SnapFertilizerApps> ObjFRecs;
            try
            {
                // ExecuteCreateTable is called before Execute on the same reader. A read failure
                // is not thrown: it is logged and leaves an empty list, so the rest of the method
                // still runs and returns 0.
                SnapPlus.SnapPlusV1DAL.SnapFertilizerApps.Reader tReader = new SnapPlus.SnapPlusV1DAL.SnapFertilizerApps.Reader(FF2_DataSource);
                tReader.ExecuteCreateTable();
                ObjFRecs = tReader.Execute(sqlWhere);
                tReader.Dispose();
            }
            catch (Exception e)
            {
                ObjFRecs = new List<SnapPlus.SnapPlusV1DAL.SnapFertilizerApps>();
                String Message = e.Message;
                ErrorLog.Add("Failure : " + CallingMethodName + "-" + Message);
                SnapPlus.Logging.Syslog.Log.WriteEntry(Message + ":" + e.StackTrace, LogVerbosity, SnapPlus.Logging.Syslog.Log.Error);
            }

            List<BasicDAL.FertilizerApps> ObjVList = new List<BasicDAL.FertilizerApps>();
            Guid farmID = (V2farmIDs.Count > 0) ? new Guid(V2farmIDs[0]) : Guid.Empty;

            int bad_records = 0;
            // Sorting by seasonYear happens before the crop years are checked below, so the insert
            // order follows the original FF2 years.
            ObjFRecs = ObjFRecs.OrderBy(Item => Item.seasonYear).ToList();

            foreach (SnapPlus.SnapPlusV1DAL.SnapFertilizerApps V1Item in ObjFRecs)
            {
                // The name is cleaned first because the replaceGuid and verifyCropYear calls below
                // pass it as the label in their messages.
                V1Item.fertName = Wordify(V1Item.fertName.Trim());
                V1Item.clientID = replaceGuid("FertilizerApps :", V1Item.fertName, " has a bad client ID ", V1Item.clientID, snapClientIDs, V2clientIDs);
                V1Item.farmID = replaceGuid("FertilizerApps :", V1Item.fertName, " has a bad farm ID ", V1Item.farmID, snapFarmIDs, V2farmIDs);
                V1Item.fieldID = replaceGuid("FertilizerApps :", V1Item.fertName, " has a bad field ID ", V1Item.fieldID, snapFieldIDs, V2fieldIDs);
                V1Item.seasonYear = verifyCropYear("FertilizerApps :", V1Item.fertName, " has a bad crop year ", V1Item.seasonYear);

                // A record is counted as an orphan if any of its three IDs equals the string form
                // of Guid.Empty or its year is negative. Orphans are only counted for the summary
                // line; they stay in ObjFRecs and are still passed to the xref.
                if (
                    V1Item.clientID.Equals(new Guid().ToString()) ||
                    V1Item.farmID.Equals(new Guid().ToString()) ||
                    V1Item.fieldID.Equals(new Guid().ToString()) ||
                    (V1Item.seasonYear < 0))
                {
                    bad_records++;
                }
            }

            //convert to V2 file
            xref_FertilizerApps tXref = new xref_FertilizerApps();
            // The xref turns the cleaned V1 records into V2 FertilizerApps objects through the out
            // list, which replaces the empty list created above.
            tXref.GetInsertObjList(ObjFRecs, out ObjVList);
            tXref.Dispose();

            int V2Count = 0;
            int SourceCleared = 0;
            if (ObjVList.Count > 0)
            {
                #region Make sure that all fertilizer applications have source IDs
                foreach (SnapPlus.BasicDAL.FertilizerApps dbObj in ObjVList)
                {
                    // Each application is looked up against the fertilizer sources by its name and
                    // crop year. The record is kept even when no source is found, and the
                    // looked-up source's ID, name and solid flag overwrite the application's own.
                    BasicDAL.FertilizerSources newSource = getFertilizerSourceByName(dbObj.sourceName, dbObj.CropYear);
                    if (newSource.ID == Guid.Empty)
                    {
                        string fieldname = "";
                        // Find returns null when the field is not in FieldList, so reading Name
                        // throws. The empty catch leaves fieldname as "" for the message.
                        try { fieldname = FieldList.Find(x => x.ID == dbObj.fieldID).Name; }
                        catch { }
                        SnapPlus.Logging.Syslog.Log.WriteEntry("Problem in applicationon field " + fieldname + ": no fertilizer source in year " + dbObj.CropYear.ToString() + " with source name >" + dbObj.sourceName + "<", SnapPlus.Logging.Syslog.Log.Warning);
                        Result.RunLog.Add("Problem in application on field " + fieldname + ": no fertilizer source in year " + dbObj.CropYear.ToString() + " for source name " + dbObj.sourceName);
                        // Sets Status to -1 only when it is not already negative, so an earlier
                        // error code is kept. For example, 0 becomes -1, while -3 stays -3.
                        Result.Status = Result.Status >= 0 ? -1 : Result.Status;
                        Result.NutrientSourceProblem = true;
                    }
                    dbObj.sourceID = newSource.ID;
                    dbObj.sourceName = newSource.fertilizerName;
                    dbObj.IsSolid = newSource.IsSolid;
                    // A spread method that is not a key of SpreadMethodFertilizerStr is reset to 0
                    // and counted for the warning written after the insert.
                    if (!Lists.Data.SpreadMethodFertilizerStr.ContainsKey(dbObj.Incorp))
                    {
                        dbObj.Incorp = 0;
                        SourceCleared++;
                    }
                }
                #endregion

                try
                {
                    BasicDAL.FertilizerApps.Reader tRead = new BasicDAL.FertilizerApps.Reader(V2_DataSource);
                    // The insert result becomes the return value. On an exception V2Count is set
                    // to 0, which makes the count comparison below log a mismatch.
                    V2Count = tRead.ExecuteInsertAll(ObjVList);
                    tRead.Dispose();
                }
                catch (Exception e)
                {
                    String Message = e.Message;
                    ErrorLog.Add("Failure : " + CallingMethodName + "-" + Message);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(Message + ":" + e.StackTrace, LogVerbosity, SnapPlus.Logging.Syslog.Log.Error);
                    V2Count = 0;
                }
            }
            // For example, 12 FF2 records with 10 inserted gives "FF2 recs=12; V2 recs=10;
            // orphans=n", where n is the orphan count found above.
            if (ObjFRecs.Count != V2Count)
                ErrorLog.Add("\tSnapFertilizerApps: FF2 recs=" + ObjFRecs.Count.ToString() + ";  V2 recs=" + V2Count.ToString() + ";  orphans=" + bad_records.ToString());

            if (SourceCleared > 0)
                SnapPlus.Logging.Syslog.Log.WriteEntry("Updated " + SourceCleared.ToString() + " spread methods from unknown to Unincorporated.", "DBConvert: SnapFertilizerApps()", SnapPlus.Logging.Syslog.Log.Warning);

            ObjFRecs.Clear(); ObjFRecs = null;
            ObjVList.Clear(); ObjVList = null;
            return V2Count;
        }

        /// <summary>
        /// Same flow as getFertilizerApps, but for nutrient (manure) applications. Source matching
        /// is looser, and some records are dropped before the insert.
        /// </summary>
        private int getNutrientApps(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            string CallingMethodName = "getNutrientApps";

            List<SnapPlus.SnapPlusV1DAL.SnapNutrientApps> ObjFRecs;
            try
            {
                SnapPlus.SnapPlusV1DAL.SnapNutrientApps.Reader tReader = new SnapPlus.SnapPlusV1DAL.SnapNutrientApps.Reader(FF2_DataSource);
                tReader.ExecuteCreateTable();
                ObjFRecs = tReader.Execute(sqlWhere);
                tReader.Dispose();
            }
            catch (Exception e)
            {
                ObjFRecs = new List<SnapPlus.SnapPlusV1DAL.SnapNutrientApps>();
                String Message = e.Message;
                ErrorLog.Add("Failure : " + CallingMethodName + "-" + Message);
                SnapPlus.Logging.Syslog.Log.WriteEntry(Message + ":" + e.StackTrace, LogVerbosity, SnapPlus.Logging.Syslog.Log.Error);
            }

            List<BasicDAL.NutrientApps> ObjVList = new List<BasicDAL.NutrientApps>();
            Guid farmID = (V2farmIDs.Count > 0) ? new Guid(V2farmIDs[0]) : Guid.Empty;

            int bad_records = 0;
            ObjFRecs = ObjFRecs.OrderBy(Item => Item.seasonYear).ToList();

            foreach (SnapPlus.SnapPlusV1DAL.SnapNutrientApps V1Item in ObjFRecs)
            {
                V1Item.nutrientAppSource = Wordify(V1Item.nutrientAppSource.Trim());
                V1Item.clientID = replaceGuid("NutrientApps :", V1Item.nutrientAppSource, " has a bad client ID ", V1Item.clientID, snapClientIDs, V2clientIDs);
                V1Item.farmID = replaceGuid("NutrientApps :", V1Item.nutrientAppSource, " has a bad farm ID ", V1Item.farmID, snapFarmIDs, V2farmIDs);
                V1Item.fieldID = replaceGuid("NutrientApps :", V1Item.nutrientAppSource, " has a bad field ID ", V1Item.fieldID, snapFieldIDs, V2fieldIDs);
                V1Item.seasonYear = verifyCropYear("NutrientApps :", V1Item.nutrientAppSource, " has a bad crop year ", V1Item.seasonYear);

                if (
                    V1Item.clientID.Equals(new Guid().ToString()) ||
                    V1Item.farmID.Equals(new Guid().ToString()) ||
                    V1Item.fieldID.Equals(new Guid().ToString()) ||
                    (V1Item.seasonYear < 0))
                {
                    bad_records++;
                }
            }
            //convert to V2 file
            xref_NutrientApps tXref = new xref_NutrientApps();
            tXref.GetInsertObjList(ObjFRecs, out ObjVList);
            tXref.Dispose();

            int V2Count = 0;
            List<BasicDAL.NutrientApps> removeFromInsert = new List<NutrientApps>();
            if (ObjVList.Count > 0)
            {
                // farmName is declared outside the loop, so a record whose farm is not in
                // FarmsList keeps the name from an earlier record.
                string farmName = "farm unknown";
                foreach (BasicDAL.NutrientApps dbObj in ObjVList)
                {
                    string fieldName = "field unknown";
                    BasicDAL.Fields tFields = FieldList.Find(Item => Item.ID.Equals(dbObj.fieldID));
                    if (tFields != null)
                        fieldName = tFields.Name;
                    BasicDAL.Farms tFarms = FarmsList.Find(f => f.ID == dbObj.farmID);
                    if (tFarms != null)
                        farmName = tFarms.Name;

                    // The source is matched within the same crop year, first by exact name
                    // ignoring case and then by prefix. For example, "dairy" matches "Dairy
                    // Manure" only if no source is named exactly "dairy". If neither matches, the
                    // record is logged and skipped with continue, so it stays in ObjVList with its
                    // xref values.
                    NutrientSources newNS = NutrientSourceList.Find(Item => Item.CropYear.Equals(dbObj.CropYear) && Item.nutrientName.Equals(dbObj.sourceName, StringComparison.OrdinalIgnoreCase));
                    if (newNS == null)
                    {
                        newNS = NutrientSourceList.Find(Item => Item.CropYear.Equals(dbObj.CropYear) && Item.nutrientName.StartsWith(dbObj.sourceName, StringComparison.OrdinalIgnoreCase));
                        if (newNS == null)
                        {
                            SnapPlus.Logging.Syslog.Log.WriteEntry(farmName + "::" + fieldName + "(" + dbObj.CropYear.ToString() + ") - Nutrient source: " + dbObj.sourceName + " not found", SnapPlus.Logging.Syslog.Log.Error);
                            continue;
                        }
                    }
                    // If the source returned by getNutrientSourceByName has a different ID from
                    // the match found above, it takes the matched ID and name. The user is warned
                    // only when the matched ID is empty or the name matched by prefix rather than
                    // exactly.
                    BasicDAL.NutrientSources tNS = getNutrientSourceByName(dbObj.sourceName, dbObj.CropYear);
                    if (newNS != null)
                    {
                        if (!newNS.ID.Equals(tNS.ID))
                        {
                            if (newNS.ID.Equals(Guid.Empty) || !dbObj.sourceName.Equals(newNS.nutrientName, StringComparison.OrdinalIgnoreCase))
                            {
                                string txt = fieldName + "(" + dbObj.CropYear.ToString() + ") reassigned nutrient app source " + dbObj.sourceName + " to " + newNS.nutrientName;
                                SnapPlus.Logging.Syslog.Log.WriteEntry(farmName + "::" + txt, SnapPlus.Logging.Syslog.Log.Warning);
                                Result.NutrientSourceProblem = true;
                                Result.RunLog.Add(txt);
                                Result.Status = Result.Status >= 0 ? -1 : Result.Status;
                            }
                            tNS.ID = newNS.ID;
                            tNS.nutrientName = newNS.nutrientName;
                        }
                    }

                    // newNS cannot be null here because of the continue above. For a nutrient type
                    // outside ManureGrazingGroups, a Grazing spread method becomes Not
                    // Incorporated, and Status is marked as failed.
                    if (!Lists.Data.ManureGrazingGroups.ContainsKey(newNS.nutrientType))
                    {
                        if (dbObj.Incorp.Equals((int)Lists.IncorporationMethod.GRAZING))
                        {
                            dbObj.Incorp = (int)Lists.IncorporationMethod.NOT_INCORPORATED;
                            string txt = fieldName + "(" + dbObj.CropYear.ToString() + ") " + newNS.nutrientType + " Spread method changed from 'Grazing' to 'Unincorporated'.";
                            SnapPlus.Logging.Syslog.Log.WriteEntry(farmName + "::" + txt, SnapPlus.Logging.Syslog.Log.Warning);
                            Result.RunLog.Add(txt);
                            Result.Status = Result.Status >= 0 ? -1 : Result.Status;
                        }
                    }

                    dbObj.sourceID = tNS.ID;
                    dbObj.sourceName = tNS.nutrientName;
                    // Records whose own ID is empty are reported and collected for removal, not
                    // removed here, because removing from ObjVList inside its foreach would throw
                    // InvalidOperationException.
                    if (dbObj.ID.Equals(Guid.Empty))
                    {
                        string txt = fieldName + " (" + dbObj.CropYear.ToString() + ") no source ID " + dbObj.sourceName;
                        SnapPlus.Logging.Syslog.Log.WriteEntry(farmName + "::" + txt, SnapPlus.Logging.Syslog.Log.Warning);
                        Result.NutrientSourceProblem = true;
                        Result.RunLog.Add(txt);
                        Result.Status = Result.Status >= 0 ? -1 : Result.Status;
                        removeFromInsert.Add(dbObj);
                    }
                }
                // Removal happens after the loop, so the records set aside do not reach the insert
                // and the count comparison below shows the difference.
                foreach (NutrientApps na in removeFromInsert)
                {
                    ObjVList.Remove(na);
                }

                try
                {
                    BasicDAL.NutrientApps.Reader tRead = new BasicDAL.NutrientApps.Reader(V2_DataSource);
                    V2Count = tRead.ExecuteInsertAll(ObjVList);
                    tRead.Dispose();
                }
                catch (Exception e)
                {
                    // The error text carries the last farmName set in the loop.
                    string txt = farmName + ":: " + e.Message;
                    ErrorLog.Add("Failure : " + CallingMethodName + "-" + txt);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(txt + ":" + e.StackTrace, SnapPlus.Logging.Syslog.Log.Error);
                    V2Count = 0;
                }
            }
            if (ObjFRecs.Count != V2Count)
                ErrorLog.Add("\tSnapNutrientApps: FF2 recs=" + ObjFRecs.Count.ToString() + ";  V2 recs=" + V2Count.ToString() + ";  orphans=" + bad_records.ToString());

            ObjFRecs.Clear(); ObjFRecs = null;
            ObjVList.Clear(); ObjVList = null;
            return V2Count;
        }
        #endregion

        #region Public FF2 interface
        /// <summary>
        /// Converts Field File 2 Files to SnapPlus Version 2 Database
        /// and inserts that data into the database.
        /// </summary>
        /// <param name="FF2Files">List[FF2 file names]</param>
        /// <param name="outputFolder">folder to write the Version 2 databases</param>
        public bool ConvertFF2Files(List<string> FF2Files, string outputFolder)
        {
            // Returns false if any file leaves Result.Status negative after its conversion. The
            // counters and badCropNames are reset so totals from an earlier call are not carried
            // over.
            bool rtn = true;
            FF2_FileCount = 0; FF2_FarmCount = 0; FF2_FieldCount = 0;
            V2_FileCount = 0; V2_FarmCount = 0; V2_FieldCount = 0;
            badCropNames.Clear();

            int records = 0;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            Stopwatch swLbl = new Stopwatch();
            //Init Progress Bar
            ProgressMax = FF2Files.Count * 10;
            ProgressValue = 0; ;

            List<SnapPlus.SnapPlusV1DAL.FarmVersion> FF2VersionTable = new List<SnapPlus.SnapPlusV1DAL.FarmVersion>();
            List<SnapPlus.SnapPlusV1DAL.SnapFarms> farmBackup = new List<SnapPlus.SnapPlusV1DAL.SnapFarms>();

            TotalFarms = FF2Files.Count;
            rtn = true;
            foreach (string filename in FF2Files)
            {
                // Each file is converted in turn and writes into the shared counters, ErrorLog and
                // Result that the summary below reads.
                ConvertFF2File(TotalFarms, filename, outputFolder);
                if (Result.Status < 0)
                    rtn = false;
            }
            FF2VersionTable.Clear(); FF2VersionTable = null;
            farmBackup.Clear(); farmBackup = null;

            ProgressValue = 0; ProgressMax = 0;
            BumpTimeLabel(sw);
            sw.Stop();

            // Each Insert(0, ...) puts its line above the ones inserted before it, so these seven
            // lines end up in reverse order at the top of ErrorLog. The log then starts with a
            // separator, then records, elapsed time, another separator, then the Files, Farms and
            // Fields lines.
            ErrorLog.Insert(0, "Fields (FF2,V2): (" + FF2_FieldCount.ToString() + ", " + V2_FieldCount.ToString() + ")");
            ErrorLog.Insert(0, "Farms  (FF2,V2): (" + FF2_FarmCount.ToString() + ", " + V2_FarmCount.ToString() + ")");
            ErrorLog.Insert(0, "Files  (FF2,V2): (" + FF2_FileCount.ToString() + ", " + V2_FileCount.ToString() + ")");
            ErrorLog.Insert(0, "==================================");
            ErrorLog.Insert(0, "Total Elapsed time: " + sw.Elapsed.ToString());
            ErrorLog.Insert(0, "Total records updated: " + records.ToString());
            ErrorLog.Insert(0, "==================================");
            sw = null;
            return rtn;
        }

        #endregion
    }
}
