using System;
using System.Collections.Generic;
using System.Linq;
using BasicDAL;
using BasicDAL.Abstract;
using SnapPlus.Abstract;
using SnapPlus.BasicDAL;
using SnapPlus.SnapPlusV1DAL;
using SnapPlus.Utility;
using FF2TOSQLite.XRef;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlus.DataBaseConversion
{
    #region Ancilliary Classes

    #region FF2ToSnapDb

    /// <summary>
    /// Converts the FF2 Old Harvest data into Version 2
    /// </summary>
    public sealed partial class FF2ToSnapDb : AbstractSnapPlus
    {
        #region Selected Crop

        // Crop identification
        private Int32 getSelectedCrops(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            // PROCEDURE only prefixes the "Failure :" lines written to ErrorLog, so a failure can
            // be traced to this method.
            string PROCEDURE = "getSelectedCrops";
            List<SnapSelectedCrops> ff2Objs;
            try
            {
                //  Read the objects
                using (SnapSelectedCrops.Reader ff2Reader = new SnapSelectedCrops.Reader(FF2_DataSource))
                {
                    // Both calls share one reader inside a using block, so the reader is disposed
                    // even if either call throws.
                    ff2Reader.ExecuteCreateTable();
                    ff2Objs = ff2Reader.Execute(sqlWhere);
                } // using snapselectedcrops
            }
            catch (Exception Ex)
            {
                // A read failure falls back to an empty list, so the loop and insert below still
                // run, find zero rows, and the method returns 0.
                ff2Objs = new List<SnapSelectedCrops>();
                string msg = Ex.Message;
                ErrorLog.Add("Failure : " + PROCEDURE + "-" + msg);
                Syslog.Log.WriteEntry(msg + ":" + Ex.StackTrace, LogVerbosity, Syslog.Log.Error);
            }

            // This list is only a placeholder; GetInsertObjList below replaces it through its out
            // parameter.
            List<SelectedCrops> v2Objs = new List<SelectedCrops>();

            //  check for bad clientID and farmID values
            Int32 orphan = 0;
            foreach (SnapSelectedCrops ff2obj in ff2Objs)
            {
                // The farm ID given here is only the label for the log message, and it is still
                // the unrepaired value because the farm ID is replaced on the next line.
                ff2obj.clientID = replaceGuid("SelectedCrops :", ff2obj.farmID, " has a bad client ID ", ff2obj.clientID, snapClientIDs, V2clientIDs);
                ff2obj.farmID = replaceGuid("SelectedCrops :", ff2obj.farmID, " has a bad GUID ", ff2obj.farmID,  snapFarmIDs, V2farmIDs);

                // Names are trimmed before the lookup, so "Corn grain " and "Corn grain" resolve
                // the same way; a negative index means the R2 lookup does not know the name.
                string cropName = ff2obj.selectedCrop.Trim();
                Int32 index = GetLookup.Data.getIndexOfR2Name(cropName);

                // A row equal to the default Guid string counts as an orphan; the else-if chain
                // counts each row once, even when both IDs are bad.
                if (ff2obj.clientID.Equals(new Guid().ToString()))
                {
                    ++orphan;
                }
                else if (ff2obj.farmID.Equals(new Guid().ToString()))
                {
                    ++orphan;
                }
                else if (index < 0)
                {
                    // Every unknown-name row is written to ErrorLog, but badCropNames keeps each
                    // distinct name only once.
                    string message = "SelectedCrops unrecognized name: " + cropName;
                    ErrorLog.Add("\t" + message);
                    if (badCropNames.IndexOf(cropName) < 0)
                    {
                        badCropNames.Add(cropName);
                    }
                    // A Syslog error is written only when the name does not start with "Wheat
                    // winter" and Get2013PastureName returns the same string unchanged.
                    if (!cropName.StartsWith("Wheat winter") && (Lists.Data.Get2013PastureName(cropName).Equals(cropName)))
                    {
                        Syslog.Log.WriteEntry(message, Syslog.Log.Error);
                    }
                }
            } // foreach ff2objs

            // Prepare the insertion objects
            xref_SelectedCrops ff2ToV2 = new xref_SelectedCrops();
            // cropNames is a class-level list shared with the xref builder; the V2 rows come only
            // from its out list, not from the checks above.
            ff2ToV2.GetInsertObjList(ff2Objs, cropNames, out v2Objs);
            ff2ToV2.Dispose();

            // Insert the selected crops.
            Int32 sqlCnt = 0;
            // With nothing to insert, no V2 connection is opened and sqlCnt stays 0.
            if (v2Objs.Count > 0)
            {
                try
                {
                    using (SelectedCrops.Reader v2Reader = new SelectedCrops.Reader(V2_DataSource))
                    {
                        sqlCnt = v2Reader.ExecuteInsertAll(v2Objs);
                    } // using selectedcrops v2reader
                } // try
                catch (Exception Ex)
                {
                    string msg = Ex.Message;
                    ErrorLog.Add("Failure : " + PROCEDURE + "-" + msg);
                    Syslog.Log.WriteEntry(msg + ":" + Ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                    // A failed bulk insert reports zero rows, so the mismatch check below always
                    // logs it.
                    sqlCnt = 0;
                }
            } // if selectedcrops count > 0

            // For example, with 10 FF2 rows read, 8 inserted and 2 orphans, this logs "FF2
            // recs=10;  V2 recs=8;  orphans=2"; when the counts agree, nothing is logged.
            if (ff2Objs.Count != sqlCnt)
            {
                ErrorLog.Add
                    ("\t" + "SnapSelectedCrops: FF2 recs=" + ff2Objs.Count.ToString() + ";  V2 recs=" + sqlCnt.ToString() +
                     ";  orphans=" + orphan.ToString());
            }
            
            // Clearing and nulling the lists releases the rows before the next conversion step
            // runs.
            ff2Objs.Clear(); ff2Objs = null;
            v2Objs.Clear(); v2Objs = null; 
            // The return value is the number of V2 rows actually inserted, or 0 after a read or
            // insert failure.
            return sqlCnt;
        } // private Int32 getSelectedCrops()
        #endregion
        #region Fertilizer Source

        // Fertilizer identification
        private Int32 getFertilizerSources(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            // Same read, repair, build and insert path as the crop step, but it writes two V2
            // tables: fertilizer names, then fertilizer sources.
            string PROCEDURE = "getFertilizerSources";
            List<SnapFertilizerSources> ff2Objs;
            try
            {
                //  Read the objects
                using (SnapFertilizerSources.Reader ff2Reader = new SnapFertilizerSources.Reader(FF2_DataSource))
                {
                    ff2Reader.ExecuteCreateTable();
                    ff2Objs = ff2Reader.Execute(sqlWhere);
                } // using fertilizersources
            }
            catch (Exception Ex)
            {
                // A read failure leaves an empty list, so every later step sees zero rows.
                ff2Objs = new List<SnapFertilizerSources>();
                string msg = Ex.Message;
                ErrorLog.Add("Failure : " + PROCEDURE + "-" + msg);
                Syslog.Log.WriteEntry(msg + ":" + Ex.StackTrace, LogVerbosity, Syslog.Log.Error);
            }

            List<FertilizerSources> v2Objs = new List<FertilizerSources>();
            List<FertilizerNames> fertilizerNames = new List<FertilizerNames>();

            //  check for bad clientID, farmID and crop year values
            Int32 orphan = 0;
            // Sorting by plan year means the first row seen for each fertilizer name is its
            // earliest year; OrderBy is stable, so rows with equal years keep their read order.
            ff2Objs = ff2Objs.OrderBy(Item => Item.planYear).ToList();

            foreach (SnapFertilizerSources ff2Obj in ff2Objs)
            {
                // The name is normalized before the ID checks, so log messages and the name
                // comparison below use the Wordify form.
                ff2Obj.fertName = Wordify(ff2Obj.fertName.Trim());

                ff2Obj.ClientID = replaceGuid("FertilizerSources :", ff2Obj.fertName, " has a bad client ID ", ff2Obj.ClientID, snapClientIDs, V2clientIDs);
                ff2Obj.FarmID = replaceGuid("FertilizerSources :", ff2Obj.fertName, " has a bad GUID ", ff2Obj.FarmID, snapFarmIDs, V2farmIDs);
                // verifyCropYear may return a negative year, and such a row counts as an orphan
                // below.
                ff2Obj.planYear = verifyCropYear("FertilizerSources :", ff2Obj.fertName, " has a bad Crop Year ", ff2Obj.planYear);

                // Only the first failing check counts, so each bad row adds exactly 1 to orphan.
                if (ff2Obj.ClientID.Equals(new Guid().ToString()))
                {
                    ++orphan;
                }
                else if (ff2Obj.FarmID.Equals(new Guid().ToString()))
                {
                    ++orphan;
                }
                else if (ff2Obj.planYear < 0)
                {
                    ++orphan;
                }
                // v24:  record a 'fertilizer name' row from each FertilizerStorage row
                if (fertilizerNames.FindIndex(Item => Item.Name.Equals(ff2Obj.fertName, StringComparison.OrdinalIgnoreCase)) < 0)
                {
                    // This is reached only for the first row with a given name (compared ignoring
                    // case), so because of the sort the farm ID kept is from the earliest plan
                    // year.
                    FertilizerNames newFertName = new FertilizerNames();
                    newFertName.farmID = new Guid(ff2Obj.FarmID);
                    newFertName.Name = ff2Obj.fertName;
                    fertilizerNames.Add(newFertName);
                }
            } // foreach ff2Objs

            // This summary appears only when at least one orphan was found; the insert mismatch
            // lines come later.
            if (orphan > 0)
            {
                ErrorLog.Add("\t" + "SnapFertilizerSources: FF2 recs=" + ff2Objs.Count.ToString() + ";  orphans=" + orphan.ToString());
            }

            // Prepare the insertion objects
            xref_FertilizerSources FF2ToV2 = new xref_FertilizerSources();
            // FertilizerNameList is a class-level field filled here through the out parameter, and
            // it is the name list that gets inserted.
            FF2ToV2.GetInsertObjList(ff2Objs, out v2Objs, out FertilizerNameList);
            if (FF2ToV2.HasProblem)
            {
                Result.FertilizerSourceProblem = true;
                Result.RunLog.Add(FF2ToV2.Log);
                // A run status that is already negative is kept as it is; otherwise it is forced
                // to -1. For example, 0 becomes -1, while -3 stays -3.
                Result.Status = (Result.Status >= 0) ? -1 : Result.Status;
            } // problem check
            // The builder's Log has already been copied into RunLog, so disposing it here loses
            // nothing.
            FF2ToV2.Dispose();

            // Insert the FertilizerNames first
            Int32 sqlCnt = 0;
            if (FertilizerNameList.Count > 0)
            {
                try
                {
                    using (FertilizerNames.Reader v2Reader = new FertilizerNames.Reader(V2_DataSource))
                    {
                        // sqlCnt starts the running total that the source insert adds to below.
                        sqlCnt += v2Reader.ExecuteInsertAll(FertilizerNameList);
                    } // using fertilizerNames v2Reader
                } // try
                catch (Exception Ex)
                {
                    string msg = Ex.Message;
                    ErrorLog.Add("Failure : " + PROCEDURE + "-" + msg);
                    Syslog.Log.WriteEntry(msg + ":" + Ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                    // On failure the name count is reset to 0, so the mismatch check below logs
                    // the whole name list as missing.
                    sqlCnt = 0;
                }
                // Refresh the dataTable
                DataAccess.Data.Refresh(typeof(FertilizerNames));
            } // if FertilizerNames count > 0
            // This check also runs when there were no names: 0 equals 0, so nothing is logged.
            if (FertilizerNameList.Count != sqlCnt)
            {
                ErrorLog.Add("\t" + "FertilizerNames: FF2 recs=" + FertilizerNameList.Count.ToString() + ";  V2 recs=" + sqlCnt.ToString());
            }

            // Insert the fertilizerSources.
            Int32 sqlCnt2 = 0;
            // Sources are inserted after names in a separate reader, so a failure in one does not
            // stop the other.
            if (v2Objs.Count > 0)
            {
                try
                {
                    using (FertilizerSources.Reader v2Reader = new FertilizerSources.Reader(V2_DataSource))
                    {
                        sqlCnt2 = v2Reader.ExecuteInsertAll(v2Objs);
                    } // using fertilizerSources v2Reader
                } // try
                catch (Exception Ex)
                {
                    string msg = Ex.Message;
                    ErrorLog.Add("Failure : " + PROCEDURE + "-" + msg);
                    Syslog.Log.WriteEntry(msg + ":" + Ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                    // A failed source insert adds nothing to the total that the method returns.
                    sqlCnt2 = 0;
                }
                // The return value is names plus sources. For example, 3 names and 12 sources make
                // 15.
                sqlCnt += sqlCnt2;
                // Refresh the dataTable
                DataAccess.Data.Refresh(typeof(FertilizerSources));
            } // if fertilizerSources count > 0
            if (v2Objs.Count != sqlCnt2)
            {
                ErrorLog.Add
                    ("\t" + "FertilizerSources: FF2 recs=" + ff2Objs.Count.ToString() + ";  V2 recs=" + sqlCnt2.ToString() + ";  orphans=" +
                     orphan.ToString());
            }

            // Clearing the local lists drops the FF2 and V2 rows; FertilizerNameList itself stays
            // populated on the instance.
            ff2Objs.Clear(); ff2Objs = null;
            v2Objs.Clear(); v2Objs = null; 
            fertilizerNames.Clear(); fertilizerNames = null;
            return sqlCnt;
        } // private Int32 getFertilizerSources()
        #endregion
        #region Manures and Nutrient Sources

        // Nutrient identification
        private Int32 getNutrientSources(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            // This step reads FF2 nutrient storage rows and produces V2 nutrient names, nutrient
            // sources and a manure analysis list.
            string PROCEDURE = "getNutrientSources";
            List<SnapNutrientStorage> ff2Objs;
            try
            {
                //  Read the objects
                using (SnapNutrientStorage.Reader ff2Reader = new SnapNutrientStorage.Reader(FF2_DataSource))
                {
                    ff2Reader.ExecuteCreateTable();
                    ff2Objs = ff2Reader.Execute(sqlWhere);
                } // using nutrientsources
            }
            catch (Exception Ex)
            {
                // An empty list on read failure lets the method finish with zero rows and return
                // 0.
                ff2Objs = new List<SnapNutrientStorage>();
                string msg = Ex.Message;
                ErrorLog.Add("Failure : " + PROCEDURE + "-" + msg);
                Syslog.Log.WriteEntry(msg + ":" + Ex.StackTrace, LogVerbosity, Syslog.Log.Error);
            }

            List<NutrientSources> v2Objs = new List<NutrientSources>();
            List<NutrientNames> nutrientNames = new List<NutrientNames>();
            List<ManureAnalysis> manureList = new List<ManureAnalysis>();

            //  check for bad clientID, farmID, storage ID and crop year values
            Int32 orphan = 0;

            // Sorting by plan year makes the first row seen per storage name the earliest year,
            // which decides the farm ID and nutrient type kept for that name.
            ff2Objs = ff2Objs.OrderBy(Item => Item.planYear).ToList();
            foreach (SnapNutrientStorage ff2Obj in ff2Objs)
            {
                if (ff2Obj.storageName.Equals("dairy slurry") && ff2Obj.planYear == 2008)
                {
                    ff2Obj.planYear = 2008;
                }
                // The storage name is trimmed and normalized before it is used as the log label
                // and compared for duplicates.
                ff2Obj.storageName = Wordify(ff2Obj.storageName.Trim());

                ff2Obj.clientID = replaceGuid("NutrientStorage :", ff2Obj.storageName, " has a bad client ID ", ff2Obj.clientID, snapClientIDs, V2clientIDs);
                ff2Obj.farmID = replaceGuid("NutrientStorage :", ff2Obj.storageName, " has a bad farm ID ", ff2Obj.farmID, snapFarmIDs, V2farmIDs);
                // Unlike client and farm IDs, the storage ID is only checked through verifyGuid,
                // not mapped through the shared ID lists.
                ff2Obj.storageID = verifyGuid("NutrientStorage :", ff2Obj.storageName, " has a bad GUID ", ff2Obj.storageID);
                ff2Obj.planYear = verifyCropYear("NutrientStorage :", ff2Obj.storageName, " has a bad Crop Year ", ff2Obj.planYear);

                // Checks run in order (client, farm, storage, year), and the first failure counts
                // the row once as an orphan.
                if (ff2Obj.clientID.Equals(new Guid().ToString()))
                {
                    ++orphan;
                }
                else if (ff2Obj.farmID.Equals(new Guid().ToString()))
                {
                    ++orphan;
                }
                else if (ff2Obj.storageID.Equals(new Guid().ToString()))
                {
                    ++orphan;
                }
                else if (ff2Obj.planYear < 0)
                {
                    ++orphan;
                }
                // v24:  record a 'Nutrientname' row from each NutrientStorage row
                if (nutrientNames.FindIndex(Item => Item.Name.Equals(ff2Obj.storageName, StringComparison.OrdinalIgnoreCase)) < 0)
                {
                    // A new name entry is created only for a storage name not yet seen (compared
                    // ignoring case); it takes that row's farm ID and nutrient type.
                    NutrientNames newNutrientName = new NutrientNames();
                    newNutrientName.farmID = new Guid(ff2Obj.farmID);
                    newNutrientName.Name = ff2Obj.storageName;
                    newNutrientName.NutrientType = ff2Obj.storageNutrientType;
                    nutrientNames.Add(newNutrientName);
                }
            } // foreach ff2Obj

            if (orphan > 0)
            {
                ErrorLog.Add("\t" + "SnapNutrientStorage: FF2 recs=" + ff2Objs.Count.ToString() + ";  orphans=" + orphan.ToString());
            }

            // Prepare the insertion objects
            xref_NutrientSources FF2ToV2 = new xref_NutrientSources();
            // The builder fills four lists at once; NutrientNameList is a class-level field, and
            // manureList is only cleared afterwards.
            FF2ToV2.GetInsertObjList(ff2Objs, out v2Objs, out NutrientNameList, out manureList);
            if (FF2ToV2.HasProblem)
            {
                Result.NutrientSourceProblem = true;
                Result.RunLog.Add(FF2ToV2.Log);
                // Status handling matches the fertilizer step: a non-negative status becomes -1,
                // and an existing negative code is kept.
                Result.Status = (Result.Status >= 0) ? -1 : Result.Status;
            } // problem check
            FF2ToV2.Dispose();

            // Insert the nutrient names first, then the nutrient sources.
            Int32 sqlCnt = 0;
            Int32 sqlCnt2 = 0;
            if (NutrientNameList.Count > 0)
            {
                try
                {
                    using (NutrientNames.Reader v2Reader = new NutrientNames.Reader(V2_DataSource))
                    {
                        // sqlCnt holds only the name insert count and is what this method returns.
                        sqlCnt = v2Reader.ExecuteInsertAll(NutrientNameList);
                    } // using NutrientNameList v2Reader

                } // try
                catch (Exception Ex)
                {
                    string msg = Ex.Message;
                    ErrorLog.Add("Failure : " + PROCEDURE + "-" + msg);
                    Syslog.Log.WriteEntry(msg + ":" + Ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                    // A name insert failure does not skip the source insert that follows; each has
                    // its own try block.
                    sqlCnt = 0;
                }

                try
                {
                    using (NutrientSources.Reader v2Reader = new NutrientSources.Reader(V2_DataSource))
                    {
                        sqlCnt2 = v2Reader.ExecuteInsertAll(v2Objs);
                    } // using NutrientSources v2Reader
                } // try
                catch (Exception Ex)
                {
                    string msg = Ex.Message;
                    ErrorLog.Add("Failure : " + PROCEDURE + "-" + msg);
                    Syslog.Log.WriteEntry(msg + ":" + Ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                    // A failed source insert sets sqlCnt2 to 0, and the check below logs the full
                    // source list as missing.
                    sqlCnt2 = 0;
                }
                // Refresh the dataTable
                DataAccess.Data.Refresh(typeof(NutrientNames));
            } // if NutrientNames count > 0


            // Names and sources are checked on their own, so one log line can appear for each
            // table.
            if (NutrientNameList.Count != sqlCnt)
            {
                ErrorLog.Add("\t" + "NutrientNames: FF2 recs=" + NutrientNameList.Count.ToString() + ";  V2 recs=" + sqlCnt.ToString());
            }
            if (v2Objs.Count != sqlCnt2)
            {
                ErrorLog.Add
                    ("\t" + "NutrientSources: FF2 recs=" + v2Objs.Count.ToString() + ";  V2 recs=" + sqlCnt2.ToString());
            }

            ff2Objs.Clear(); ff2Objs = null; 
            v2Objs.Clear(); v2Objs = null;
            nutrientNames.Clear(); nutrientNames = null;
            manureList.Clear(); manureList = null;
            // The return value is the number of nutrient name rows inserted.
            return sqlCnt;
        } // private Int32 getNutrientSources()
        #endregion
        #region Lime Sources

        // Lime identification
        private Int32 getLimeSources(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            // Lime applications produce three V2 tables: lime names, lime sources and lime
            // applications, inserted in that order.
            string PROCEDURE = "getLimeSources";
            List<SnapPlus.SnapPlusV1DAL.SnapLimeApps> ff2Objs;
            try
            {
                //  Read the objects
                using (SnapPlus.SnapPlusV1DAL.SnapLimeApps.Reader ff2Reader = new SnapPlus.SnapPlusV1DAL.SnapLimeApps.Reader(FF2_DataSource))
                {
                    ff2Reader.ExecuteCreateTable();
                    ff2Objs = ff2Reader.Execute(sqlWhere);
                } // using snaplime
            }
            catch (Exception Ex)
            {
                // On a read failure the empty list makes every insert below skip, and the method
                // returns 0.
                ff2Objs = new List<SnapPlusV1DAL.SnapLimeApps>();
                string msg = Ex.Message;
                ErrorLog.Add("Failure : " + PROCEDURE + "-" + msg);
                Syslog.Log.WriteEntry(msg + ":" + Ex.StackTrace, LogVerbosity, Syslog.Log.Error);
            }

            List<LimeSources> v2Objs = new List<LimeSources>();
            List<LimeApps> v2LimeApps = new List<LimeApps>();
            // This list is replaced by the builder's out list before it is used.
            List<LimeNames> LimeNameList = new List<LimeNames>();

            //  check for bad clientID, farmID and fieldIDs values
            Int32 orphan = 0;
            // Rows are ordered by season year so the builder sees them in year order.
            ff2Objs = ff2Objs.OrderBy(Item => Item.seasonYear).ToList();
            foreach (SnapPlusV1DAL.SnapLimeApps ff2obj in ff2Objs)
            {
                ff2obj.limeAppName = Wordify(ff2obj.limeAppName.Trim());

                ff2obj.clientID = replaceGuid("LimeSources :", ff2obj.limeAppName, " has a bad client ID ", ff2obj.clientID, snapClientIDs, V2clientIDs);
                ff2obj.farmID = replaceGuid("LimeSources :", ff2obj.limeAppName, " has a bad farm ID ", ff2obj.farmID, snapFarmIDs, V2farmIDs);
                // Lime rows also carry a field ID, which is repaired against the shared field ID
                // lists just like client and farm IDs.
                ff2obj.fieldID = replaceGuid("LimeSources :", ff2obj.limeAppName, " has a bad field ID ", ff2obj.fieldID, snapFieldIDs, V2fieldIDs);
                ff2obj.limeAppID = verifyGuid("LimeSources :", ff2obj.limeAppName, " has a bad GUID ", ff2obj.limeAppID);
                ff2obj.seasonYear = verifyCropYear("LimeSources :", ff2obj.limeAppName, " has a Crop Year ", ff2obj.seasonYear);

                // If any client ID is known, a client ID still equal to the default Guid falls
                // back to the first entry of snapClientIDs. So a row is an orphan for its client
                // ID only when that list is empty.
                if (snapClientIDs.Count > 0)
                {
                    if (ff2obj.clientID.Equals(new Guid().ToString()))
                    {
                        ff2obj.clientID = snapClientIDs[0];
                    }
                }
                // Five checks run in order, and each bad row counts once, at the first check that
                // fails.
                if (ff2obj.clientID.Equals(new Guid().ToString()))
                {
                    ++orphan;
                }
                else if (ff2obj.farmID.Equals(new Guid().ToString()))
                {
                    ++orphan;
                }
                else if (ff2obj.fieldID.Equals(new Guid().ToString()))
                {
                    ++orphan;
                }
                else if (ff2obj.limeAppID.Equals(new Guid().ToString()))
                {
                    ++orphan;
                }
                else if (ff2obj.seasonYear < 0)
                {
                    ++orphan;
                }
            } // foreach ff2Objs
            if (orphan > 0)
            {
                ErrorLog.Add("\t" + "SnapLimeApps: FF2 recs=" + ff2Objs.Count.ToString() + ";  orphans=" + orphan.ToString());
            }

            // Prepare the insertion objects
            xref_LimeApps FF2ToV2_LimeApps = new xref_LimeApps();
            // One builder call splits the FF2 rows into applications, sources and names.
            FF2ToV2_LimeApps.GetInsertObjList(ff2Objs, out v2LimeApps, out v2Objs, out LimeNameList);
            FF2ToV2_LimeApps.Dispose();

            // Insert the LimeName first
            Int32 sqlCnt = 0;
            if (LimeNameList.Count > 0)
            {
                try
                {
                    using (LimeNames.Reader v2Reader = new LimeNames.Reader(V2_DataSource))
                    {
                        // sqlCnt begins the running total for all three lime tables.
                        sqlCnt += v2Reader.ExecuteInsertAll(LimeNameList);
                    } // using LimeNames v2Reader
                } // try
                catch (Exception Ex)
                {
                    string msg = Ex.Message;
                    ErrorLog.Add("Failure : " + PROCEDURE + "-" + msg);
                    Syslog.Log.WriteEntry(msg + ":" + Ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                    // A failed name insert leaves the total at 0, and the check below logs every
                    // name as missing.
                    sqlCnt = 0;
                }
            } // if LimeNames count > 0
            if (LimeNameList.Count != sqlCnt)
            {
                ErrorLog.Add("\t" + "LimeNames: FF2 recs=" + LimeNameList.Count.ToString() + ";  V2 recs=" + sqlCnt.ToString());
            }


            // Insert the LimeSources second
            Int32 sqlCnt2 = 0;
            if (v2Objs.Count > 0)
            {
                try
                {
                    using (LimeSources.Reader v2Reader = new LimeSources.Reader(V2_DataSource))
                    {
                        // These rows are added to the total only after a successful insert; the
                        // addition sits inside the try block, so a failure adds nothing.
                        sqlCnt2 = v2Reader.ExecuteInsertAll(v2Objs);
                    } // using LimeSources v2Reader
                    sqlCnt += sqlCnt2;
                } // try
                catch (Exception Ex)
                {
                    string msg = Ex.Message;
                    ErrorLog.Add("Failure : " + PROCEDURE + "-" + msg);
                    Syslog.Log.WriteEntry(msg + ":" + Ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                    sqlCnt2 = 0;
                }
            } // if LimeSources count > 0
            // Mismatch lines for sources include the orphan count from the ID checks.
            if (v2Objs.Count != sqlCnt2)
            {
                ErrorLog.Add
                    ("\t" + "LimeSources: FF2 recs=" + v2Objs.Count.ToString() + ";  V2 recs=" + sqlCnt2.ToString() + ";  orphans=" +
                     orphan.ToString());
            }


            // Insert the LimeApps third
            Int32 sqlCnt3 = sqlCnt2;
            if (v2LimeApps.Count > 0)
            {
                try
                {
                    using (LimeApps.Reader v2Reader = new LimeApps.Reader(V2_DataSource))
                    {
                        // Application rows are inserted last, after the names and sources.
                        sqlCnt3 = v2Reader.ExecuteInsertAll(v2LimeApps);
                    } // using LimeApps v2Reader
                    // The total grows only on success. For example, 2 names, 5 sources and 20
                    // applications return 27.
                    sqlCnt += sqlCnt3;
                } // try
                catch (Exception Ex)
                {
                    string msg = Ex.Message;
                    ErrorLog.Add("Failure : " + PROCEDURE + "-" + msg);
                    Syslog.Log.WriteEntry(msg + ":" + Ex.StackTrace, LogVerbosity, Syslog.Log.Error);
                    sqlCnt3 = 0;
                }
            } // if LimeApps count > 0
            // Inserted applications are compared with the number of FF2 lime rows read, not with
            // the length of the builder's list.
            if (ff2Objs.Count != sqlCnt3)
            {
                ErrorLog.Add
                    ("\t" + "SnapLimeApps: FF2 recs=" + ff2Objs.Count.ToString() + ";  V2 recs=" + sqlCnt3.ToString() + ";  orphans=" +
                     orphan.ToString());
            }

            // All four lists are cleared and released before the method returns.
            ff2Objs.Clear(); ff2Objs = null;
            LimeNameList.Clear(); LimeNameList = null;
            v2Objs.Clear(); v2Objs = null;
            v2LimeApps.Clear(); v2LimeApps = null;
            // The return value is the combined count of lime names, sources and applications
            // inserted.
            return sqlCnt;
        } // private Int32 getLimeSources()
        #endregion

    }// End FF2ToSnapDb class
    #endregion FF2ToSnapDb

    #endregion
} // end namespace SnapPlus.DataBaseConversion
