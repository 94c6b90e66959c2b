/*
 * Runs a RUSLE2-based erosion model as a console process, taking settings from environment
 * variables that command-line switches can override. Main resolves the lookup DB, R2 directory and
 * R2 database paths and exits with a distinct code when one is missing. It then picks a mode:
 * either a binary-serialized list of ModelRun entries, or a single inFile/outFile pair. Each mode
 * builds one ErosionModel through initErosionModel and hands it to doErosionModel once per run.
 * doErosionModel reads serialized R2InputParams, calls calcR2Erosion and writes back
 * R2ResultParams with timing and memory figures. Static fields carry the paths and the runName log
 * prefix from Main into the helpers.
 */
using CommandLine.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using SnapPlus;
using SnapPlus.Abstract;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Models;

namespace RunErosionModel
{
    /// <summary>
    /// All state is static, so Main must set the fields before the helpers read them.
    /// </summary>
    class RunErosionModelProgram : AbstractSnapPlus
    {
        /// <summary>
        /// inFile and outFile hold the single-run paths; batch runs pass each run's own paths as
        /// arguments instead.
        /// </summary>
        static String inFile;
        static String outFile;
        static String lookupDBPath;
        static String R2dirPath;
        static String R2dbPath;
        /// <summary>
        /// File name of the run-list or input file, used as the bracketed prefix on log lines; it
        /// is null until Main sets it.
        /// </summary>
        static String runName;

        static ErosionModelRunType runType;

        static int Main(string[] args)
        {
            try
            {
                // A missing variable converts to 0; a non-numeric one throws FormatException and
                // falls back to verbosity 1.
                Log.Verbosity = Convert.ToInt32(Environment.GetEnvironmentVariable("DebugVerbosity"));
            }
            catch (FormatException ex)
            {
                Log.Verbosity = 1;
                String msg = ex.Message;
            }
            debugOutput( "Starting ErosionModelProgram" );
            Arguments CommandLine = new Arguments(args);
            debugOutput("Finished parsing commandline args");

            runType = ErosionModelRunType.Normal;
            // RunType from the environment sets the default, and a non-empty RunType switch below
            // replaces it; any switch value other than Trade or Sequence resets it to Normal, e.g.
            // env Trade with switch Foo gives Normal.
            if (Environment.GetEnvironmentVariable("RunType") == "Trade")
                runType = ErosionModelRunType.Trade;
            else if (Environment.GetEnvironmentVariable("RunType") == "Sequence")
                runType = ErosionModelRunType.Sequence;
            debugOutput("RunType " + runType.ToString());

            // Switch names match regardless of case, because Arguments stores them in a
            // StringDictionary.
            String tempRunType = CommandLine["RunType"] == null ? "" : CommandLine["RunType"];

            if (tempRunType != "")
            {
                if (tempRunType == "Trade")
                    runType = ErosionModelRunType.Trade;
                else if (tempRunType == "Sequence")
                    runType = ErosionModelRunType.Sequence;
                else
                    runType = ErosionModelRunType.Normal;
            }
            
            // Each path comes from the environment first and is replaced by its command-line
            // switch when present; a blank result exits with 1, and a path that does not exist
            // exits with its own code: -21 for the lookup DB, -22 for the R2 directory, -20 for
            // the R2 database.
            lookupDBPath = Environment.GetEnvironmentVariable("LookupDBPath");
            R2dirPath    = Environment.GetEnvironmentVariable("R2dirPath");
            R2dbPath     = Environment.GetEnvironmentVariable("R2dbPath");

            lookupDBPath = CommandLine["lookupDBPath"] ?? lookupDBPath;
            if (string.IsNullOrWhiteSpace(lookupDBPath))
            {
                debugOutput("Error no lookupDBPath defined");
                return 1;
            }
            if (!File.Exists(lookupDBPath))
            {
                debugOutput("Error no SnapPlus Lookup DB found: " + lookupDBPath);
                return -21;
            }

            R2dirPath = CommandLine["R2dirPath"] ?? R2dirPath;
            if (string.IsNullOrWhiteSpace(R2dirPath))
            {
                debugOutput("Error no R2dirPath defined");
                return 1;
            }
            if (!Directory.Exists(R2dirPath))
            {
                debugOutput("Error no R2 directory found: " + R2dirPath);
                return -22;
            }
            
            R2dbPath = CommandLine["R2dbPath"] ?? R2dbPath;
            if (string.IsNullOrWhiteSpace(R2dbPath))
            {
                debugOutput("Error no R2dbPath defined");
                return 1;
            }
            if (!File.Exists(R2dbPath))
            {
                debugOutput("Error no R2 DataBase found: " + R2dbPath);
                return -20;
            }

            // Batch mode takes priority: when ErosionModelRuns is given, the inFile and outFile
            // switches are ignored.
            if (CommandLine["ErosionModelRuns"] != null)
            {
                debugOutput("ErosionModelRuns is " + CommandLine["ErosionModelRuns"]);
                String cmdLine = CommandLine["ErosionModelRuns"];
                // Only the file name part is kept, e.g. a path ending in batch1.bin gives
                // batch1.bin as the log prefix.
                runName = Path.GetFileName(cmdLine);
               
                debugOutput("lookupDBPath =" + lookupDBPath);
                debugOutput("R2dirPath =" + R2dirPath);
                debugOutput("R2dbPath =" + R2dbPath);

                List<ModelRun> modelRuns = new List<ModelRun>();
                
                try
                {
                    // Any failure opening the file or casting its contents to List<ModelRun> ends
                    // the process with -1 before the model is built.
                    using (Stream openFileStream = File.OpenRead(cmdLine))
                    {
                        BinaryFormatter deserializer = new BinaryFormatter();
                        modelRuns = (List<ModelRun>)deserializer.Deserialize(openFileStream);
                        openFileStream.Close();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteEntry("Problem in ErosionModel run opening input file " + cmdLine + ": " + ex.Message + ex.StackTrace, Log.Error);
                    return -1;
                }

                int modelRetCode = 0;
                // One model instance serves every run in the list; if initErosionModel returns
                // null, using skips disposal and each doErosionModel call returns -2.
                using (ErosionModel model = initErosionModel())
                {
                    foreach (ModelRun run in modelRuns)
                    {
                        int retCode;

                        try
                        {
                            // An exception escaping doErosionModel counts as -10 for that run and
                            // does not stop the remaining runs.
                            retCode = doErosionModel(model, run.coreName, run.inFile, run.outFile);
                        }
                        catch (Exception ex)
                        {
                            retCode = -10;
                            debugOutput("[" + runName + "]Problem in doErosionModel: " + ex.Message + ex.StackTrace, 1, Log.Error);
                        }
                        // Keeps the lowest code seen, so runs giving 0, -10 and -2 make the
                        // process return -10; an empty list returns 0.
                        if (retCode < modelRetCode)
                            modelRetCode = retCode;
                    }
                }
                return modelRetCode;
            }

            if (CommandLine["inFile"] != null)
            {
                // A single run needs both paths; inFile without outFile exits with -1 before the
                // model is built.
                if (CommandLine["outFile"] == null)
                {
                    debugOutput("Error no outFile defined");
                    return -1;
                }

                inFile = CommandLine["inFile"];
                outFile = CommandLine["outFile"];
                runName = Path.GetFileName(inFile);

                int retCode = 0;
                using (ErosionModel model = initErosionModel())
                {
                    try
                    {
                        // Single runs have no core name, so the result's CoreName is empty.
                        retCode = doErosionModel(model, "", inFile, outFile);
                    }
                    catch (Exception ex)
                    {
                        retCode = -10;
                        debugOutput("[" + runName + "]Problem in doErosionModel: " + ex.Message + ex.StackTrace, 1, Log.Error);
                    }
                }
                return retCode;

            }
            // Reached when neither ErosionModelRuns nor inFile was given.
            return -1;
        }

        /// <summary>
        /// Builds the model from the R2 directory and database, then loads the lookup DB through
        /// Init on the SnapPlusModel&lt;R2InputParams, R2ResultParams&gt; type; it returns null
        /// when Init reports failure, which doErosionModel turns into -2.
        /// </summary>
        static public ErosionModel initErosionModel()
        {
            debugOutput("[" + runName + "]Opening Lookup DB " + lookupDBPath,2);

            ErosionModel model = new ErosionModel(R2dirPath, R2dbPath);
            if (!((SnapPlusModel<R2InputParams, R2ResultParams>)model).Init(lookupDBPath))
            {
                debugOutput("Problem in model init",1);
                return null;
            }
            debugOutput("[" + runName + "]Finished model init",3);
            return model;
        }

        /// <summary>
        /// Returns 0 on success, -2 for a null model, and -10 when the model throws or reports a
        /// negative average soil loss; past the null check, writing the result file is attempted in
        /// every case, so a failed run still gets an output carrying RunStatus and sentinel values.
        /// </summary>
        static public int doErosionModel(ErosionModel model, string coreName, string inFile, string outFile)
        {
            if (model == null)
                return -2;

            // Wall-clock and processor-time baselines are taken before the input is read, so both
            // figures cover deserialization and the model run but not the output write.
            Stopwatch stopWatch = Stopwatch.StartNew();
            Process currentProc = Process.GetCurrentProcess();
            TimeSpan processorTime = currentProc.TotalProcessorTime;

            debugOutput("[" + runName + "]Starting doErosionModel", 4);
            int retCode = 0;
            R2ResultParams outRes = new R2ResultParams();
            BinaryFormatter formatter = new BinaryFormatter();

            // read in params file, created by Snap+ 
            debugOutput("[" + runName + "]Reading " + inFile, 3);
            // Starts from a new instance, which stays in use if reading the input fails.
            R2InputParams IRunParams = new R2InputParams();

            try
            {
                using (Stream openFileStream = File.OpenRead(inFile))
                {
                    IRunParams = (R2InputParams)formatter.Deserialize(openFileStream);
                    openFileStream.Close();
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry("[" + runName + "]Problem in Erosion Model opening input " + inFile + ": " + ex.Message + ex.StackTrace, Log.Error );
            }
            
            // do the module run
            debugOutput("[" + runName + "]Running Erosion Model field " + IRunParams.FieldName,2);
            try
            {
                outRes = model.calcR2Erosion(IRunParams);
            }
            catch (Exception ex)
            {
                debugOutput("[" + runName + "]Problem in calcR2Erosion: " + ex.Message + ex.StackTrace, 1, Log.Error);
                // On a model exception every output figure becomes -9999, RunStatus -10 and the
                // input is attached; -9999 is negative, so the check below also sets the return
                // code to -10.
                outRes.AveSoilLoss = -9999;
                outRes.NetCFactor = -9999;
                outRes.SoilConditioningIndex = -9999;
                outRes.SoilTillageIntensityRating = -9999;
                outRes.SedimentDeliveryClay = -9999;
                outRes.SedimentDeliveryLargeAgg = -9999;
                outRes.SedimentDeliverySand = -9999;
                outRes.SedimentDeliverySilt = -9999;
                outRes.SedimentDeliverySmallAgg = -9999;
                outRes.SedimentDeliveryTotal = -9999;
                outRes.Input = IRunParams;
                outRes.RunStatus = -10;
                outRes.RunLog = "Field " + IRunParams.FieldName + ": Failure running RUSLE2\r\n";
            }
            // Catches both the -9999 sentinel and any negative soil loss returned by calcR2Erosion
            // itself.
            if (outRes.AveSoilLoss < 0)
            {
                debugOutput("[" + runName + "]Error in Erosion Model field " + IRunParams.FieldName, 1, Log.Error);
                retCode = -10;
            }

            // PeakWorkingSet64 is the peak for the whole process since it started, so in batch
            // mode later runs report at least the earlier runs' peak.
            outRes.PeakMemory = currentProc.PeakWorkingSet64;
            TimeSpan usedProcessorTime = currentProc.TotalProcessorTime;
            usedProcessorTime = usedProcessorTime.Subtract(processorTime);
            // Processor time used by this call, in seconds: e.g. 1500 ms gives 1.5.
            outRes.ProcessorTime = usedProcessorTime.TotalMilliseconds / 1000;

            // Dividing by 1000.0 keeps fractions of a second, e.g. 2345 ms gives 2.345, where
            // integer division would give 2.
            outRes.RunTime = stopWatch.ElapsedMilliseconds / 1000.0;
            outRes.CoreName = coreName;

            // write back binary results
            debugOutput("[" + runName + "]Writing " + outFile, 3);
            try
            {
                using (Stream outFileStream = File.OpenWrite(outFile))
                {
                    formatter.Serialize(outFileStream, outRes);
                    outFileStream.Close();
                }
            }
            catch (Exception ex)
            {
                // A write failure is only logged; retCode is unchanged, so the run can still
                // return 0.
                debugOutput("[" + runName + "]Failed creating outfile " + outFile + ": " + ex.Message,1);
            }
            debugOutput("[" + runName + "]Done in Erosion Model field " + IRunParams.FieldName,2);

            return retCode;
        }

        /// <summary>
        /// Default overload: verbosity level 3 with an Info entry.
        /// </summary>
        static private void debugOutput(string line)
        {
            debugOutput(line, 3, Log.Info);
        }
        static private void debugOutput(string line, int debugVerbosity)
        {
            debugOutput(line, debugVerbosity, Log.Info);
        }
        /// <summary>
        /// Writes to the console whenever Log.Verbosity is at least 1, regardless of the line's own
        /// level; the level and entry type are passed on to Log.WriteEntry.
        /// </summary>
        static private void debugOutput(string line, int debugVerbosity, EventLogEntryType errorLevel)
        {
            if (Log.Verbosity >= 1)
                Console.WriteLine(line);
            Log.WriteEntry(true, line, debugVerbosity, errorLevel);
        }
    }
}
