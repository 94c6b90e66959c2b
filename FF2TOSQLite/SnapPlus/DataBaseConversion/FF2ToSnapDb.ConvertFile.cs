/*
 * Converts one FF2 SQLite database into SnapPlus snapDb files, writing one output file per farm
 * when the source holds more than one farm. It first reads the FarmVersion and SnapFarms tables to
 * check the source and list its farms. For each farm it clears the shared per-farm lists and works
 * out the destination path. It then resolves any existing file through an open-user prompt, a lock
 * check and an overwrite dialog, creates the tables and runs an ordered chain of copy and repair
 * steps between the shared FF2_DataSource and V2_DataSource. Outcome codes go into Result, and
 * per-file and total summary lines go into ErrorLog.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SQLite;
using System.IO;
using SnapPlus.SnapPlusV1DAL;
using SnapPlus.BasicDAL;
using SnapPlus.Logging;
using SnapPlus.Abstract;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BasicDAL.Abstract;
using FF2TOSQLite;
using SnapPlus.Utility;

namespace SnapPlus.DataBaseConversion
{
    /// <summary>
    /// Callback signature for progress reporting: items done and total, an elapsed-time text, the
    /// current file, and its position among all files.
    /// </summary>
    public delegate void ProgressCallbackType(int theCount, int theTotal, string theTime, string theFile, int fileCount, int totalFiles);

    public sealed partial class FF2ToSnapDb : AbstractSnapPlus
    {
        /// <summary>
        /// Fills the shared Result and ErrorLog instead of returning a value; Result.Status starts
        /// at 0 and is only ever set to a negative code, so any farm's failure stays visible unless
        /// a later farm's failure replaces it. totalFarms only decides whether the overwrite dialog
        /// offers its "overwrite all" box.
        /// </summary>
        public void ConvertFF2File(int totalFarms, string fileName, string outputFolder)
        {
            Result.SourceFile = fileName;
            // Takes the part after "FF2_" as the snapDb name, e.g. "FF2_North.sqlite" gives
            // "North"; a name without that prefix is used whole, minus its extension.
            Regex rx = new Regex(@"FF2_(.+)");
            Match matchFileName = rx.Match(Path.GetFileNameWithoutExtension(fileName));

            Result.SnapDBFile = (matchFileName.Success) ? matchFileName.Groups[1].Value : Path.GetFileNameWithoutExtension(fileName);

            Result.Status = 0;
            Result.RunLog = new List<string>();
            string theRoutine = "ConvertFF2Files";
            // Per-file state: bad crop names are collected afresh for each source file.
            badCropNames.Clear();
            // EntryFirst is the ErrorLog index where this file's header lines are inserted at the
            // end; EntryCount sums the records copied across all farms.
            int EntryFirst = 0;
            int EntryCount = 0;
            Stopwatch theStopWatch = new Stopwatch();
            Stopwatch updateTime = new Stopwatch();
            List<FarmVersion> thisFarmVersions = new List<FarmVersion>();
            List<SnapFarms> theFarms = new List<SnapFarms>();

            // The same connection string format is reused for the source and destination, each
            // with a 90-second timeout.
            string datasource = @"DATA SOURCE=" + fileName + ";Version=3;Connection Timeout=90;";
            string currentProc = "";
            try
            {
                // Reading FarmVersion serves as a probe: if it throws, the file is taken as not
                // being FF2, Status becomes -9 and no output file is created.
                FarmVersion.Reader thisReader = new FarmVersion.Reader(datasource);
                thisFarmVersions = thisReader.Execute();
                thisReader.Dispose();
            }
            catch (Exception e)
            {
                thisFarmVersions.Clear();
                string theMsg = "ERROR: FarmVersion table not found?  Is " + fileName + " a FF2 sqlite database? " + e.Message;
                Syslog.Log.WriteEntry(theMsg, LogVerbosity, Syslog.Log.Error);
                ErrorLog.Insert(0, theRoutine + " - " + theMsg);

                Result.Status = -9;
                return;
            }
            try
            {
                // A missing or unreadable SnapFarms table ends the whole file with -9 before any
                // farm is processed.
                SnapFarms.Reader thisReader = new SnapFarms.Reader(datasource);
                thisReader.ExecuteCreateTable();
                theFarms = thisReader.Execute();

                thisReader.Dispose();
            }
            catch (Exception ex)
            {
                theFarms.Clear();
                string theMsg = "ERROR: SnapFarms table not found?  Is " + fileName + " a FF2 sqlite database? " + ex.Message;
                Syslog.Log.WriteEntry(theMsg, LogVerbosity, Syslog.Log.Error);
                ErrorLog.Insert(0, theRoutine + " - " + theMsg);

                Result.Status = -9;
                return;
            }

            // Each extra farm adds an output file, so the totals grow to match; e.g. 3 farms add 2
            // to TotalFarms, and ProgressMax allows 10 progress units per farm.
            if (theFarms.Count > 1)
            {
                TotalFarms += theFarms.Count - 1;
                ProgressMax = TotalFarms * 10;
            }

            currentProc = "";
            foreach (SnapFarms theFarm in theFarms)
            {
                string WhereFarm = "";
                updateTime.Restart();

                FF2_FileCount++;

                // These ID maps and lookup lists are shared fields filled by the copy steps, so
                // they are cleared per farm to keep one farm's IDs out of the next farm's output.
                snapClientIDs.Clear();
                snapFarmIDs.Clear();
                snapFieldIDs.Clear();
                snapContactIDs.Clear();

                V2clientIDs.Clear();
                V2farmIDs.Clear();
                V2fieldIDs.Clear();
                V2contactIDs.Clear();

                FertilizerNameList.Clear();
                NutrientNameList.Clear();
                LimeNameList.Clear();
                FertilizerAppList.Clear();
                NutrientAppList.Clear();

                FieldList.Clear();
                FieldListFF2.Clear();

                SoilTestList.Clear();
                SoilTestSamplesList.Clear();

                // Stays -1 only for a farm that is skipped before table creation.
                int theCount = -1;

                // Builds the output path from the source name: "FF2_North.sqlite" becomes
                // "<outputFolder>\North.snapDb"; Replace acts on every match in the name.
                string destinationFile = outputFolder + @"\" + Path.GetFileName(fileName).Replace("FF2_", "");
                destinationFile = destinationFile.Replace(".sqlite", ".snapDb");
                // With several farms, each copy step gets a WHERE clause on ClientID and FarmID,
                // with single quotes doubled, and the file gets a farm suffix, e.g. "North
                // (Home).snapDb". With one farm WhereFarm stays empty and the steps read every
                // row.
                if (theFarms.Count > 1)
                {
                    WhereFarm = " WHERE "
                                + " (ClientID='" + (theFarm.clientID + "").Replace("'", "''") + @"') AND (FarmID='" + (theFarm.farmID + "").Replace("'", "''") + @"')";
                    destinationFile = destinationFile.Replace(@".snapDb", " (" + theFarm.farmName + @").snapDb");
                }
                CurrentFile = destinationFile;

                // An existing file passes three checks in order: possibly open in Snap, locked,
                // then overwrite consent; only then is it deleted.
                if (File.Exists(destinationFile))
                {
                    string User = "";
                    try
                    {
                        // A failure to read the open user is only logged as a warning, and the
                        // checks go on as if no user were found.
                        User = DatabaseMaint.Utility.Data.GetOpenUser(destinationFile);
                    }
                    catch (Exception ex)
                    {
                        Syslog.Log.WriteEntry("Problem in GetOpenUser: " + ex.Message + ex.StackTrace, Syslog.Log.Warning);
                    }
                    if (!string.IsNullOrWhiteSpace(User))
                    {
                        string Title = "FF2 Import()";
                        string Message = "File may be open in Snap - " + destinationFile;
                        // Cancel skips this farm with Status -5; OK goes on to the lock check.
                        if (MessageBox.Show(Message, Title, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        {
                            ErrorLog.Add("Error: " + Title + " - " + Message);
                            Syslog.Log.WriteEntry(Message, LogVerbosity, Syslog.Log.Error);
                            // Moves the header insertion point to the end of the log so this
                            // file's summary lines are placed after this message.
                            EntryFirst = ErrorLog.Count;
                            ErrorLog.Insert(0, theRoutine + " - " + Message);
                            Result.Status = -5;
                            continue;
                        }
                    }
                    // A locked file is always skipped with Status -4; no prompt can override it.
                    if (Files.IsFileLocked(destinationFile))
                    {
                        string Title = "Import()";
                        string Message = "File is locked - " + destinationFile + ". This file may be open in SnapPlus Version 1 or another application. Close all applications using this file before conversion.";
                        ErrorLog.Add("Error: " + Title + " - " + Message);
                        Syslog.Log.WriteEntry(Message, LogVerbosity, Syslog.Log.Error);
                        EntryFirst = ErrorLog.Count;
                        ErrorLog.Insert(0, theRoutine + " - " + Message);
                        Result.Status = -4;
                        // The logged message stays on one line; only the copy shown in the message
                        // box is split into paragraphs.
                        Message = Message.Replace(". This", ".\r\n\r\nThis").Replace(". Close", ".\r\n\r\nClose");
                        MessageBox.Show(Message, Title);
                        continue;
                    }

                    // OverwriteAll below 1 means ask each time; ticking the dialog's box sets it
                    // to 1, and every later existing file is then overwritten without asking.
                    // Answering No skips this farm with Status -2.
                    if (OverwriteAll < 1)
                    {
                        OverwriteWarning thisOverWrite = new OverwriteWarning(totalFarms, theFarm.farmName, OverwriteAll);
                        thisOverWrite.TopMost = true;

                        if (thisOverWrite.ShowDialog() == DialogResult.Yes)
                        {
                            OverwriteAll = thisOverWrite.OverwriteAll;
                        }
                        else
                        {
                            Result.Status = -2;
                            continue;
                        }
                    }
                    File.Delete(destinationFile);
                }
                try
                {
                    // The count returned here is not used: theCount is reset to 0 before the copy
                    // steps.
                    theCount = CreateAllSql.CreateTheDatabaseTables(destinationFile);
                }
                catch (Exception e)
                {
                    string Message = e.Message;
                    Syslog.Log.WriteEntry(Message, LogVerbosity, Syslog.Log.Error);
                    ErrorLog.Insert(0, theRoutine + " - " + Message);

                    Result.Status = -9;
                    continue;
                }

                // Table creation can return without throwing yet leave no file, so the file's
                // presence is checked before it is counted in V2_FileCount.
                if (!File.Exists(destinationFile))
                {
                    string Title = "Import()";
                    string Message = "File not Created - " + destinationFile;
                    ErrorLog.Add("Error: " + Title + " - " + Message);
                    Syslog.Log.WriteEntry(Message, LogVerbosity, Syslog.Log.Error);
                    EntryFirst = ErrorLog.Count;
                    ErrorLog.Insert(0, theRoutine + " - " + Message);
                    Result.Status = -3;
                    continue;
                }

                V2_FileCount++;

                theStopWatch.Start();
                updateTime.Restart();

                // These shared fields are read by every copy step and by the repair helpers below,
                // so they must be set before the steps run.
                FF2_DataSource =
                    @"DATA SOURCE=" + fileName + ";Version=3;Connection Timeout=90;";
                V2_DataSource =
                    @"DATA SOURCE=" + destinationFile + ";Version=3;Connection Timeout=90;";

                try
                {
                    updateTime.Restart();

                    #region Process files

                    theCount = 0;
                    // testCFactor gates the whole chain; when it returns false no data is copied,
                    // but the created file stays and FieldCount is still set.
                    if (testCFactor(V2_DataSource))
                    {
                        Syslog.Log.WriteEntry("Start V1 to V2 conversion: " + Path.GetFileName(destinationFile));
                        // currentProc is updated before each step so that the catch below can
                        // report which step failed.
                        currentProc = "setVersion";
                        // Version and user rows are written first; theUser is kept to be updated
                        // with the elapsed time at the end.
                        setVersion(destinationFile, FF2_DataSource, V2_DataSource, theFarm.farmNarrativeDate);

                        currentProc = "setUsers";
                        SnapPlus.BasicDAL.dbUsers theUser = setUsers(destinationFile, V2_DataSource);

                        currentProc = "getSiteIDs";
                        // Site, farm and field IDs are copied before the remaining steps, which
                        // read the ID lists cleared at the top of the loop.
                        theCount += getSiteIDs(FF2_DataSource, V2_DataSource);

                        currentProc = "getFarmIDs";
                        theCount += getFarmIDs(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getFieldIDs";
                        theCount += getFieldIDs(theFarm.farmIsCafo, FF2_DataSource, V2_DataSource, WhereFarm);

                        BumpTimeLabel(theStopWatch);

                        currentProc = "getPreparerNames";
                        theCount += getContactNames(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getPreparerNames";
                        theCount += getPreparerNames(FF2_DataSource, V2_DataSource);

                        currentProc = "getFarmPlans";
                        theCount += getFarmPlans(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getSelectedCounties";
                        theCount += getSelectedCounties(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getSelectedCrops";
                        theCount += getSelectedCrops(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getFieldPlans";
                        theCount += getFieldPlans(FF2_DataSource, V2_DataSource, WhereFarm);

                        BumpTimeLabel(theStopWatch);

                        currentProc = "getSoilTests";
                        theCount += getSoilTests(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getSoilTestSamples";
                        theCount += getSoilTestSamples(FF2_DataSource, V2_DataSource, WhereFarm);

                        BumpTimeLabel(theStopWatch);

                        currentProc = "getV2_SoilTestList";
                        // The soil tests and samples are read back from the new file after they
                        // are copied, because repairSoilTestSamples works only on these two lists.
                        SoilTestList = getV2_SoilTestList();

                        currentProc = "getV2_SoilTestSamplesList";
                        SoilTestSamplesList = getV2_SoilTestSamplesList();

                        currentProc = "repairSoilTestSamples";
                        theCount += repairSoilTestSamples();

                        currentProc = "getCropYears";
                        theCount += getCropYears(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getV2_CropYearList";
                        CropYearList = getV2_CropYearList();

                        BumpTimeLabel(theStopWatch);

                        currentProc = "getAnimalUnits";
                        theCount += getAnimalUnits(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getManureCollected";
                        theCount += getManureCollected(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getSiteIDs";
                        theCount += getNutrientProduction(FF2_DataSource, V2_DataSource, WhereFarm);

                        BumpTimeLabel(theStopWatch);
                        currentProc = "getSiteIDs";
                        theCount += getRotationNames(FF2_DataSource, V2_DataSource);

                        // getRotationData fills this cross-reference through its out parameter,
                        // and getRotationApps later consumes it, so rotation data must be copied
                        // before rotation applications.
                        List<FF2TOSQLite.XRef.TRotationDataXref> rotationDataXref = new List<FF2TOSQLite.XRef.TRotationDataXref>();
                        currentProc = "getRotationData";
                        theCount += getRotationData(FF2_DataSource, V2_DataSource, out rotationDataXref);

                        currentProc = "getBiosolidSources";
                        theCount += getBiosolidSources(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getFertilizerSources";
                        theCount += getFertilizerSources(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getNutrientSources";
                        theCount += getNutrientSources(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getNutrientValue";
                        theCount += getNutrientValue(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getLimeSources";
                        theCount += getLimeSources(FF2_DataSource, V2_DataSource, WhereFarm);

                        BumpTimeLabel(theStopWatch);

                        currentProc = "getV2_FertilizerNameList";
                        // The name and source lists are reloaded from the new file right before
                        // the application steps that follow them.
                        FertilizerNameList = getV2_FertilizerNameList();
                        currentProc = "getV2_FertilizerSourceList";
                        FertilizerSourceList = getV2_FertilizerSourceList();
                        currentProc = "getFertilizerApps";
                        theCount += getFertilizerApps(FF2_DataSource, V2_DataSource, WhereFarm);

                        BumpTimeLabel(theStopWatch);

                        currentProc = "getV2_NutrientNameList";
                        NutrientNameList = getV2_NutrientNameList();
                        currentProc = "getV2_NutrientSourceList";
                        NutrientSourceList = getV2_NutrientSourceList();
                        currentProc = "getNutrientApps";
                        theCount += getNutrientApps(FF2_DataSource, V2_DataSource, WhereFarm);

                        currentProc = "getRotationApps";
                        theCount += getRotationApps(FF2_DataSource, V2_DataSource, rotationDataXref);

                        // Must run after NutrientNameList and NutrientSourceList are reloaded; its
                        // return count is not added to theCount.
                        currentProc = "repairNutrientNames";
                        repairNutrientNames();

                        EntryCount += theCount;
                        // Elapsed hours measure this farm only, from the restart before the chain;
                        // they are stored with the user row from setUsers.
                        updateTime.Stop();
                        currentProc = "updateUsers";
                        updateUsers(theUser, updateTime.Elapsed.TotalHours);
                        BumpTimeLabel(theStopWatch);

                        CurrentFarm = "Save Rotation Results " + theFarm.farmName;
                        // The current progress text is passed by reference, so saveRotationResults
                        // can read it and write back a new value.
                        string sCount = this.ProgressCount;
                        currentProc = "saveRotationResults";
                        TheSummary.saveRotationResults(V2_DataSource, XML_DataSource, ref sCount);
                        BumpTimeLabel(theStopWatch);
                    }

                    // V2_FieldCount is a running field total, not a per-farm count.
                    Result.FieldCount = V2_FieldCount;
                    #endregion // Process Files
                }
                catch (Exception e)
                {
                    // A failing step stops the remaining steps for this farm only: the error is
                    // logged with the step name, Status becomes -9 and the loop moves on to the
                    // next farm, leaving the partly filled file in place.
                    updateTime.Stop();
                    string Message = fileName + " " + currentProc + ": " + e.Message;
                    Syslog.Log.WriteEntry(Message + " " + currentProc, LogVerbosity, Syslog.Log.Error);
                    ErrorLog.Insert(EntryFirst, "ERROR: " + theRoutine + " " + currentProc + "-" + Message);

                    Result.Status = -9;
                }
            }

            BumpTimeLabel(theStopWatch);

            // All three inserts use the same index, so the block ends up as separator, file name,
            // then elapsed time.
            ErrorLog.Insert(EntryFirst, "Elapsed time: " + theStopWatch.Elapsed.ToString());
            if (ErrorLog.Count > EntryFirst)
            {
                ErrorLog.Insert(EntryFirst, fileName);
                ErrorLog.Insert(EntryFirst, "-------------------------------");
            }

            theFarms.Clear();
            EntryFirst = ErrorLog.Count;
            // Forces collection and empties the SQLite connection pools so that no pooled
            // connection keeps the source or output files open.
            UpdateData.Data.doGarbageCollection("FF2ToSnapData::ConvertFF2File()", 3);
            SQLiteConnection.ClearAllPools();
            thisFarmVersions.Clear();
            theFarms.Clear();

            thisFarmVersions = null;
            theFarms = null;

            theStopWatch.Stop();
            // Each line is inserted at the top, so the final head of the log reads: separator,
            // total records, total time, separator, files, farms, fields.
            ErrorLog.Insert(0, "Fields (FF2,V2): (" + FF2_FieldCount.ToString() + ", " + V2_FieldCount.ToString() + ")");
            ErrorLog.Insert(0, "Farms  (FF2,V2): (" + FF2_FarmCount.ToString() + ", " + V2_FarmCount.ToString() + ")");
            ErrorLog.Insert(0, "Files  (FF2,V2): (" + FF2_FileCount.ToString() + ", " + V2_FileCount.ToString() + ")");
            ErrorLog.Insert(0, "==================================");
            ErrorLog.Insert(0, "Total Elapsed time: " + theStopWatch.Elapsed.ToString());
            ErrorLog.Insert(0, "Total records updated: " + EntryCount.ToString());
            ErrorLog.Insert(0, "==================================");

            theStopWatch = null;
            // TotalFarms is a shared running total, so this reports all farms counted so far and
            // not only this file's farms.
            Result.FarmCount = TotalFarms;

            return;
        }

        #region Helpers
        /// <summary>
        /// Gives every soil test in SoilTestList that has no sample in SoilTestSamplesList one
        /// sample named "01", built from the test's average values. All new samples are inserted
        /// into V2_DataSource in a single batch and then saved. Returns the number added, or 0 if
        /// the insert or save fails. For example, 5 tests of which 2 have no samples give 2
        /// inserted rows and a return of 2.
        /// </summary>
        public int repairSoilTestSamples()
        {
            List<SoilTestSamples> newItems = new List<SoilTestSamples>();

            foreach (SoilTests testObj in SoilTestList)
            {
                // Linear search per test, so the cost grows with tests times samples.
                List<SoilTestSamples> theList = SoilTestSamplesList.FindAll(delegate (SoilTestSamples item) { return item.testID == testObj.ID; });
                try
                {
                    if (theList.Count <= 0)
                    {
                        SoilTestSamples newItem = new SoilTestSamples();
                        newItem.farmID = testObj.farmID;
                        newItem.fieldID = testObj.fieldID;
                        newItem.testID = testObj.ID;
                        newItem.B = testObj.AvgB;
                        newItem.BpH = testObj.AvgBpH;
                        newItem.Ca = testObj.AvgCa;
                        newItem.CEC = testObj.AvgCEC;
                        newItem.Cu = testObj.AvgCu;
                        newItem.Fe = testObj.AvgFe;
                        newItem.K = testObj.AvgK;
                        newItem.Mg = testObj.AvgMg;
                        newItem.Mn = testObj.AvgMn;
                        newItem.Name = "01";
                        newItem.Notes = "";
                        newItem.OM = testObj.AvgOM;
                        newItem.P = testObj.AvgP;
                        newItem.pH = testObj.AvgpH;
                        newItem.S = testObj.AvgS;
                        newItem.Zn = testObj.AvgZn;

                        newItems.Add(newItem);
                    }
                }
                catch (Exception ex)
                {
                    // An error on one test is logged and that test is skipped; the others are
                    // still checked.
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Failed in: repairSoilTestSamples(" + testObj.TestDate + ")", ex.Message, SnapPlus.Logging.Syslog.Log.Error);
                }
            }

            // Nothing is written when every test already has a sample.
            if (newItems.Count > 0)
            {
                try
                {
                    SoilTestSamples.Reader theReader = new SoilTestSamples.Reader(V2_DataSource);
                    theReader.ExecuteInsertAll(newItems);
                    theReader.Dispose();

                    DataAccess.Data.Save(typeof(SoilTestSamples), false);
                    if (newItems.Count > 0)
                        SnapPlus.Logging.Syslog.Log.WriteEntry("Repaired " + newItems.Count + " SoilTestSamples in " + CurrentFileName, SnapPlus.Logging.Syslog.Log.Warning);
                }
                catch (Exception ex)
                {
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Failed in: repairSoilTestSamples - Save(typeof(SoilTestSamples) ) ", ex.Message, SnapPlus.Logging.Syslog.Log.Error);
                    ErrorLog.Add("Failed in: repairSoilTestSamples - Save(typeof(SoilTestSamples) ) -" + ex.Message);
                    return 0;
                }
            }
            return newItems.Count;
        }

        // Set the nutrient types from sources to name
        public int repairNutrientNames()
        {
            // Fills a blank NutrientType on each entry of NutrientNameList from the first
            // NutrientSources row whose nutrientID matches the entry's ID; names with no matching
            // source stay blank. Returns how many names were filled.
            int retVal = 0;
            foreach (NutrientNames theObj in NutrientNameList)
            {
                if (string.IsNullOrWhiteSpace(theObj.NutrientType))
                {
                    try
                    {
                        List<NutrientSources> theSourceList = NutrientSourceList.FindAll(delegate (NutrientSources item) { return item.nutrientID == theObj.ID; });

                        // When several sources match, only the first one's type is used.
                        if (theSourceList.Count > 0)
                        {
                            theObj.NutrientType = theSourceList[0].nutrientType;
                            retVal++;
                        }
                    }
                    catch (Exception ex)
                    {
                        SnapPlus.Logging.Syslog.Log.WriteEntry("Failed in: repairNutrientNames(" + theObj.Name + ")", ex.Message, SnapPlus.Logging.Syslog.Log.Error);
                    }
                }
            }
            try
            {
                // Save is called even when no name changed; failures are logged but do not change
                // the returned count.
                DataAccess.Data.Save(typeof(NutrientNames), false);
                if (retVal > 0)
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Repaired " + retVal + " NutrientTypes in " + CurrentFileName, SnapPlus.Logging.Syslog.Log.Warning);
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Failed in: repairNutrientNames - Save(typeof(SoilTestSamples) ) ", ex.Message, SnapPlus.Logging.Syslog.Log.Error);
            }

            return retVal;
        }
        #endregion
    }
    /// <summary>
    /// Modal dialog asking whether to overwrite an existing farm database, with Yes and No buttons
    /// and an optional "overwrite all" box. The caller reads OverwriteAll only after a Yes.
    /// </summary>
    public class OverwriteWarning : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonYes;
        private System.Windows.Forms.Button buttonNo;
        private System.Windows.Forms.CheckBox checkBoxOverwriteAll;
        private System.Windows.Forms.Label labelOverwriteMessage;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// 1 when the box is ticked, 0 when cleared; until the box changes it keeps whatever value
        /// the constructor received.
        /// </summary>
        public int OverwriteAll { get; set; }

        public OverwriteWarning(int farmCount, string theFarmName, int overwriteAllState)
        {
            InitializeComponent();

            // The "overwrite all" option is shown only when more than one farm is being converted.
            this.checkBoxOverwriteAll.Visible = (farmCount > 1);
            this.OverwriteAll = overwriteAllState;
            // Ticking the box fires CheckedChanged, so an incoming value above 0 becomes 1; a
            // value of 0 or below leaves the box unchecked, raises no event and is kept as given,
            // e.g. -1 stays -1.
            this.checkBoxOverwriteAll.Checked = (this.OverwriteAll > 0);
            this.labelOverwriteMessage.Text = @"A farm database with the name " + theFarmName + " already exists in the current destination directory.";
        }
        /// <summary>
        /// Keeps OverwriteAll in step with the box as the user toggles it.
        /// </summary>
        private void checkBoxOverwriteAll_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxOverwriteAll.Checked)
            {
                this.OverwriteAll = 1;
            }
            else
            {
                this.OverwriteAll = 0;
            }
        }

        /// <summary>
        /// Releases the form's component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-size layout; Enter maps to Yes through AcceptButton and Esc to No
        /// through CancelButton, and the icon is loaded from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverwriteWarning));
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.checkBoxOverwriteAll = new System.Windows.Forms.CheckBox();
            this.labelOverwriteMessage = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonYes
            // 
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonYes.Location = new System.Drawing.Point(14, 188);
            this.buttonYes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(87, 28);
            this.buttonYes.TabIndex = 0;
            this.buttonYes.Text = "Yes";
            this.buttonYes.UseVisualStyleBackColor = true;
            // 
            // buttonNo
            // 
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonNo.Location = new System.Drawing.Point(348, 188);
            this.buttonNo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(87, 28);
            this.buttonNo.TabIndex = 1;
            this.buttonNo.Text = "No";
            this.buttonNo.UseVisualStyleBackColor = true;
            // 
            // checkBoxOverwriteAll
            // 
            this.checkBoxOverwriteAll.AutoSize = true;
            this.checkBoxOverwriteAll.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxOverwriteAll.Location = new System.Drawing.Point(101, 125);
            this.checkBoxOverwriteAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxOverwriteAll.Name = "checkBoxOverwriteAll";
            this.checkBoxOverwriteAll.Size = new System.Drawing.Size(256, 20);
            this.checkBoxOverwriteAll.TabIndex = 2;
            this.checkBoxOverwriteAll.Text = "Overwrite all existing farms in this folder";
            this.checkBoxOverwriteAll.UseVisualStyleBackColor = true;
            this.checkBoxOverwriteAll.CheckedChanged += new System.EventHandler(this.checkBoxOverwriteAll_CheckedChanged);
            // 
            // labelOverwriteMessage
            // 
            this.labelOverwriteMessage.Location = new System.Drawing.Point(14, 27);
            this.labelOverwriteMessage.Name = "labelOverwriteMessage";
            this.labelOverwriteMessage.Size = new System.Drawing.Size(421, 50);
            this.labelOverwriteMessage.TabIndex = 3;
            this.labelOverwriteMessage.Text = "A farm database with the name already exists in the current destination directory.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(69, 93);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(321, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Do you wish to overwrite this farm data with new data?";
            // 
            // OverwriteWarning
            // 
            this.AcceptButton = this.buttonYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonNo;
            this.ClientSize = new System.Drawing.Size(450, 231);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelOverwriteMessage);
            this.Controls.Add(this.checkBoxOverwriteAll);
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonYes);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OverwriteWarning";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Farm Data Exists";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }


    /// <summary>
    /// Settings bundle for a background conversion run: a run name, a lookup database and the list
    /// of source and destination pairs.
    /// </summary>
    public class FF2ToSnapDBBackgroundWorkerParams
    {

        public string ConversionName;
        public string LookupDB;
        public List<FF2ToSnapDbInput> Inputs;

    }

    /// <summary>
    /// One conversion request: the source file path and the folder that receives the output.
    /// </summary>
    public class FF2ToSnapDbInput
    {
        public String FileNamePath;
        public String DestinationPath;
    }

    /// <summary>
    /// Outcome of converting one source file, filled by ConvertFF2File.
    /// </summary>
    public class FF2ToSnapDbResult : ICloneable
    {
        public String SourceFile;
        public String SnapDBFile;
        /// <summary>
        /// 0 on success; ConvertFF2File sets -9 for an unreadable source, table creation or step
        /// failure, -5 for a cancel on an open file, -4 for a locked file, -3 for a file not
        /// created, and -2 for a declined overwrite.
        /// </summary>
        public int Status;
        public String ConversionStatus = "";
        /// <summary>
        /// ConvertFF2File replaces this list with a new one at the start of each call.
        /// </summary>
        public List<String> RunLog = new List<String>();
        public bool SoilNames2013Problem = false;
        public bool NutrientSourceProblem = false;
        public bool FertilizerSourceProblem = false;
        public int FarmCount = 0;
        public int FieldCount = 0;       
        public double RunTime;
        public double ProcessorTime;
        public long PeakMemory;

        /// <summary>
        /// MemberwiseClone copies fields shallowly, so the clone shares the same RunLog list as the
        /// original.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
    }


}
