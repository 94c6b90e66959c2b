namespace SnapPlus.Models
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Text.RegularExpressions;
    using System.Threading;
    using static SnapPlus.Logging.Syslog;
    using R2_Rusle_Lib;
    using CommandLine.Utility;
    using SnapPlus.Utility;

    /// <summary>
    /// Arguments fro erosion model count changed event
    /// </summary>
    public class ModelCountChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Erosion model count
        /// </summary>
        public int ModelCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelCountChangedEventArgs"/> class.
        /// </summary>
        /// <param name="count">Erosion model count</param>
        public ModelCountChangedEventArgs(int count)
        {
            ModelCount = count;
        }
    }

    /// <summary>
    /// Class to handle distributed R2 runs from SNAP+
    /// </summary>
    public class RunErosionModelDistributed
    {
        /// <summary>
        /// Temp path to put run files
        /// </summary>
        private string tempPath;

        /// <summary>
        /// To store the most recent field name
        /// </summary>
        private string m_LastField;

        /// <summary>
        /// Guards the results list and the running model count
        /// </summary>
        private readonly object syncLock = new object();

        /// <summary>
        /// The erosion model inputs
        /// </summary>
        public List<R2InputParams> Inputs;

        /// <summary>
        /// The erosion model results
        /// </summary>
        public List<R2ResultParams> Results;

        /// <summary>
        /// The erosion model run type
        /// </summary>
        public ErosionModelRunType RunType;

        /// <summary>
        /// Gets or sets the number of erosion models that are running
        /// </summary>
        public int RunErosionModelCount { get; set; }

        /// <summary>
        /// Gets the percentage of erosion model runs complete
        /// </summary>
        public int PercentDone
        {
            get
            {
                // find the Newest file with a R2results.bin extension
                IEnumerable<string> files = Directory.EnumerateFiles(tempPath, "*R2results.bin");
                DateTime max = new DateTime();
                string lastFile = string.Empty;
                foreach (string file in files)
                {
                    DateTime iTime = Directory.GetCreationTime(file);
                    if (iTime.CompareTo(max) > 0)
                    {
                        max = iTime;
                        lastFile = file;
                    }
                }

                Match fieldName = Regex.Match(Path.GetFileName(lastFile), @"(.+)-R2results.bin");

                if (fieldName.Success)
                {
                    m_LastField = fieldName.Groups[1].Value;
                }
                else
                {
                    m_LastField = Path.GetFileName(lastFile);
                }

                return (files.Count() * 100) / Runs.Count();
            }
        }

        /// <summary>
        /// Gets the number of erosion model runs that have been completed
        /// </summary>
        public int Done
        {
            get
            {
                // find the Newest file with a R2results.bin extension
                IEnumerable<string> files = Directory.EnumerateFiles(tempPath, "*R2results.bin");
                DateTime max = new DateTime();
                string lastFile = string.Empty;
                foreach (string file in files)
                {
                    DateTime iTime = Directory.GetCreationTime(file);
                    if (iTime.CompareTo(max) > 0)
                    {
                        max = iTime;
                        lastFile = file;
                    }
                }

                Match fieldName = Regex.Match(Path.GetFileName(lastFile), @"(.+)-R2results.bin");

                if (fieldName.Success)
                {
                    m_LastField = fieldName.Groups[1].Value;
                }
                else
                {
                    m_LastField = Path.GetFileName(lastFile);
                }

                return files.Count();
            }
        }

        /// <summary>
        /// Gets the last field processed
        /// </summary>
        public string LastField
        {
            get { return m_LastField; }
        }

        /// <summary>
        /// Gets or sets the name of the processor
        /// </summary>
        public List<string> CoreNames { get; set; }

        /// <summary>
        /// Gets or sets the run model paths
        /// </summary>
        public List<RunErosionModel.ModelRun> Runs { get; set; }

        /// <summary>
        /// Gets or sets the path to the run model executable
        /// </summary>
        public string RunModelPath { get; set; }

        /// <summary>
        /// Gets or sets the ruslelib lookup database path
        /// </summary>
        public string LookupDBPath { get; set; }

        /// <summary>
        /// Gets or sets the ruslelib directory path
        /// </summary>
        public string R2dirPath { get; set; }

        /// <summary>
        /// Gets or sets the ruslelib database file path
        /// </summary>
        public string R2dbPath { get; set; }

        /// <summary>
        /// Occurs when the erosion model count has changed
        /// </summary>
        public event ModelCountChangedEventHandler ModelCountChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunErosionModelDistributed"/> class.
        /// </summary>
        /// <param name="runType">ErosionModelRunType for the run</param>
        /// <param name="runModelPath">Path to the run erosion model executable</param>
        /// <param name="lookupDB">Lookupdb path</param>
        /// <param name="dirPath">r2diredir path</param>
        /// <param name="dbPath">r2dbpath</param>
        public RunErosionModelDistributed(
            ErosionModelRunType runType,
            string runModelPath,
            string lookupDB,
            string dirPath,
            string dbPath)
        {
            this.RunType = runType;
            this.RunModelPath = runModelPath;
            this.Inputs = new List<R2InputParams>();
            this.Results = new List<R2ResultParams>();

            // Create list with the number of parallel procsses maching the number of cores
            this.CoreNames = new List<string>();
            for (int i = 1; i <= Environment.ProcessorCount; i++)
            {
                this.CoreNames.Add(i.ToString());
            }

            this.RunErosionModelCount = 0;
            this.LookupDBPath = lookupDB;
            this.R2dirPath = dirPath;
            this.R2dbPath = dbPath;
            this.tempPath = Path.GetFullPath(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())) + "\\";
            Directory.CreateDirectory(this.tempPath);
        }

        /// <summary>
        /// Tries to cleanup the temp directory of model run files
        /// </summary>
        /// <returns>Whether directory was deleted</returns>
        public bool Cleanup()
        {
            // Try a certain number of times at intervals to delete directory.
            bool deleted = false;
            int tryCount = 0;
            while ((!deleted) && (tryCount < 5))
            {
                try
                {
                    Directory.Delete(this.tempPath, true);
                    deleted = true;
                }
                catch (IOException)
                {
                    Thread.Sleep(500);
                    tryCount++;
                }
            }

            if (!deleted)
            {
                Log.WriteEntry("Problem in Erosion Model cleanup deleting " + this.tempPath, Log.Error);
            }

            return deleted;
        }

        /// <summary>
        /// Schedules an erosion model runs to run in next available slot
        /// </summary>
        /// <param name="R2input">The r2 input parameters</param>
        public void Schedule(R2InputParams R2input)
        {
            if (this.Runs == null)
            {
                this.Runs = new List<RunErosionModel.ModelRun>();
            }

            RunErosionModel.ModelRun run = new RunErosionModel.ModelRun();
            string farmName = R2input.FarmName.Length > 20 ? R2input.FarmName.Remove(20) : R2input.FarmName;
            run.inFile = Files.CleanFilePath(this.tempPath, farmName) + " --- " + Files.CleanFileName(R2input.FieldName) + " " + R2input.FieldID + "-R2input.bin";
            run.outFile = run.inFile.Replace("R2input", "R2results");
            run.coreName = this.pickCore();

            // save the run to a binary file
            try
            {
                using (Stream writer = File.OpenWrite(run.inFile))
                {
                    BinaryFormatter b = new BinaryFormatter();
                    b.Serialize(writer, R2input);
                    writer.Close();
                }
            }
            catch (Exception e)
            {
                Log.WriteEntry("Problem serializing " + run.inFile + ":" + e.Message, Log.Error);
                return;
            }

            this.Runs.Add(run);
        }

        /// <summary>
        /// Picks the most appropriate core to run a process on
        /// </summary>
        /// <returns>Core name</returns>
        private string pickCore()
        {
            Dictionary<string, int> coreTestCount = new Dictionary<string, int>();
            int currentCoreRun = 1000;
            int loadedCoreRun = -1;
            string chosenCore = "1";
            foreach (string coreName in this.CoreNames)
            {
                coreTestCount[coreName] = 0;
            }

            foreach (RunErosionModel.ModelRun run in this.Runs)
            {
                coreTestCount[run.coreName]++;
            }

            foreach (string coreName in this.CoreNames)
            {
                if (coreTestCount[coreName] < currentCoreRun)
                {
                    currentCoreRun = coreTestCount[coreName];
                    chosenCore = coreName;
                }

                if (coreTestCount[coreName] > loadedCoreRun)
                {
                    loadedCoreRun = coreTestCount[coreName];
                }
            }

            return chosenCore;
        }

        /// <summary>
        /// Launches a series of erosion model runs to run in temp directory
        /// </summary>
        /// <returns>The number of erosion models running/to run</returns>
        public int Launch()
        {
            const string Quote = "\"";
            Environment.SetEnvironmentVariable("DebugVerbosity", Log.Verbosity.ToString());
            Environment.SetEnvironmentVariable("RunType", RunType.ToString());
            Environment.SetEnvironmentVariable("R2dirPath", R2dirPath);
            Environment.SetEnvironmentVariable("R2dbPath", R2dbPath);
            Environment.SetEnvironmentVariable("LookupDBPath", LookupDBPath);

            #if DEBUG
                Console.WriteLine("$env:DebugVerbosity = " + Environment.GetEnvironmentVariable("DebugVerbosity"));
                Console.WriteLine("$env:RunType = " + Environment.GetEnvironmentVariable("RunType"));
                Console.WriteLine("$env:R2dirPath = " + Environment.GetEnvironmentVariable("R2dirPath"));
                Console.WriteLine("$env:R2dbPath = " + Environment.GetEnvironmentVariable("R2dbPath"));
                Console.WriteLine("$env:LookupDBPath = " + Environment.GetEnvironmentVariable("LookupDBPath"));
            #endif

            // Build the launch info to pass to the RUSLE2 executable
            foreach (string coreName in this.CoreNames)
            {
                // First create path to specific runs core input file
                string coreInFile = this.tempPath + "\\erosionModelRuns" + coreName.Trim() + "Input.bin";

                // Populate a model runs list
                List<RunErosionModel.ModelRun> modelRuns = new List<RunErosionModel.ModelRun>();
                foreach (RunErosionModel.ModelRun run in Runs)
                {
                    if (coreName == run.coreName)
                    {
                        modelRuns.Add(run);
                    }
                }

                // Now, if the modelRuns List is non-empty, save it to coreInFile
                if (modelRuns.Count > 0)
                {
                    try
                    {
                        using (Stream writer = File.OpenWrite(coreInFile))
                        {
                            BinaryFormatter bf = new BinaryFormatter();
                            bf.Serialize(writer, modelRuns);
                            writer.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        Log.WriteEntry(e.Message, "RunErosionModelDistributed::Launch(throw e)", Log.Warning);
                        throw e;
                    }

                    ProcessStartInfo launchInfo = new ProcessStartInfo(this.RunModelPath);
                    launchInfo.Arguments = Quote + "--ErosionModelRuns=" + Path.GetFullPath(coreInFile) + Quote;
                    launchInfo.UseShellExecute = false;
                    launchInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    launchInfo.CreateNoWindow = true;

                    #if DEBUG
                        Console.WriteLine("Starting new R2 thread");
                        Console.WriteLine("$env:" + launchInfo.FileName + " " + launchInfo.Arguments);
                    #endif

                    // Create a new process and run it
                    Process proc = new Process { EnableRaisingEvents = true };
                    proc.Exited += new EventHandler(this.RunErosionModel_Exited);
                    proc.StartInfo = launchInfo;
                    if (proc.Start())
                    {
                        lock (this.syncLock) { this.RunErosionModelCount++; }
                    }
                    else
                    {
                        Log.WriteEntry("Problem starting " + this.RunModelPath, Log.Error);
                    }
                }
            }

            return this.RunErosionModelCount;
        }

        /// <summary>
        /// Launches an erosion model run to run in temp directory
        /// </summary>
        /// <param name="R2input">The inputs to the erosion model</param>
        /// <returns>The number of erosion models running</returns>
        public int Launch(R2InputParams R2input)
        {
            const string Quote = "\"";

            // Wait for an available core
            while (this.RunErosionModelCount >= this.CoreNames.Count)
            {
                Thread.Sleep(50);
            }

            ProcessStartInfo launchInfo = new ProcessStartInfo();
            launchInfo.FileName = Quote + this.RunModelPath + Quote;

            // save the r2input to a binary file
            string inFile, outFile;
            BinaryFormatter writerR2input = new BinaryFormatter();
            string farmName = R2input.FarmName.Length > 20 ? R2input.FarmName.Remove(20) : R2input.FarmName;
            inFile = Files.CleanFilePath(this.tempPath, farmName) + " --- " + Files.CleanFileName(R2input.FieldName) + " " + R2input.FieldID + "-R2input.bin";
            outFile = inFile.Replace("R2input", "R2results");
            try
            {
                using (Stream writeR2inStream = File.OpenWrite(inFile))
                {
                    writerR2input.Serialize(writeR2inStream, R2input);
                    writeR2inStream.Close();
                }
            }
            catch (Exception e2)
            {
                string e = e2.Message;
                Log.WriteEntry("Problem serializing " + inFile + ":" + e, Log.Error);
                return this.RunErosionModelCount;
            }

            launchInfo.Arguments = "--inFile=" + Quote + Path.GetFullPath(inFile) + Quote + " --outFile=" + Quote + Path.GetFullPath(outFile) + Quote +
                " --runType=" + Quote + this.RunType.ToString() + Quote + " --lookupDBPath=" + Quote + Path.GetFullPath(this.LookupDBPath) + Quote +
                " --R2dirPath=" + Quote + Path.GetFullPath(this.R2dirPath) + Quote + " --R2dbPath=" + Quote + Path.GetFullPath(this.R2dbPath) + Quote;
            launchInfo.WindowStyle = ProcessWindowStyle.Hidden;
            launchInfo.CreateNoWindow = true;
            launchInfo.UseShellExecute = false;
            launchInfo.RedirectStandardOutput = true;
            Process proc = new Process { EnableRaisingEvents = true };
            proc.Exited += new EventHandler(this.RunErosionModel_Exited);
            proc.StartInfo = launchInfo;
            if (proc.Start())
            {
                proc.BeginOutputReadLine();
                lock (this.syncLock) { this.RunErosionModelCount++; }
            }
            else
            {
                Log.WriteEntry("Problem starting " + this.RunModelPath, Log.Error);
            }

            return this.RunErosionModelCount;
        }

        /// <summary>
        /// Processes ended events caused by erosion process ending
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">Arguments of event</param>
        private void RunErosionModel_Exited(object sender, EventArgs e)
        {
            Process proc = (Process)sender;

            // get the arguments split into an array
            string[] argsArray = Regex.Split(proc.StartInfo.Arguments, @"(?<=^|[\s""])--(?=\w)");
            string[] argsCopy = new string[argsArray.Count() - 1];
            int i = 0;
            foreach (string arg in argsArray)
            {
                if ((arg != string.Empty) && (arg != "\""))
                {
                    argsCopy[i] = "--" + arg.TrimEnd(new char[] { '"', ' ' });
                    i++;
                }
            }

            Arguments cla = new Arguments(argsCopy);

            string inFile = cla["ErosionModelRuns"] ?? cla["inFile"] ?? string.Empty;  // use the null coalescing operator to get ErosionModelRuns if we are in distributed mode, otherwise inFile
            string runMode = string.Empty;

            if (cla["ErosionModelRuns"] != null)
            {
                runMode = "ErosionModelRuns";
            }
            else
            {
                runMode = "inFile";
            }

            // NOTE: erosion model errors are logged from within the runErosionModel exe
            if (proc.ExitCode < 0)
            {
                Log.WriteEntry("Erosion Model runType: " + runMode + " inFile: " + inFile + " failed " + proc.ExitCode.ToString(), Log.Error);
            }

            switch (runMode)
            {
                case "inFile":
                    // get the resultsFile name
                    string resultsFile = cla["outFile"] ?? string.Empty;

                    // remove leading "--" and option name from the output file name
                    if (resultsFile.StartsWith("--")) { resultsFile = resultsFile.Split('=')[1]; }

                    // read the results file written back by the process
                    try
                    {
                        using (Stream reader = File.OpenRead(Path.GetFullPath(resultsFile)))
                        {
                            BinaryFormatter b = new BinaryFormatter();
                            R2ResultParams results = (R2ResultParams)b.Deserialize(reader);
                            reader.Close();

                            // record the time to run
                            results.RunTime = proc.ExitTime.Subtract(proc.StartTime).TotalSeconds;
                            results.ProcessorTime = proc.TotalProcessorTime.TotalSeconds;

                            // save the results to the results variable
                            lock (this.syncLock) { Results.Add(results); }
                        }
                    }
                    catch (Exception e1)
                    {
                        // Read the input file
                        using (Stream reader = File.OpenRead(Path.GetFullPath(inFile)))
                        {
                            BinaryFormatter b = new BinaryFormatter();
                            R2ResultParams input = new R2ResultParams();
                            // cast the input object
                            input.Input = (R2InputParams)b.Deserialize(reader);
                            _ = e1.Message;
                            reader.Close();
                            lock (this.syncLock) { Results.Add(input); }
                        }
                    }

                    // Decrement the run count and send an event
                    lock (this.syncLock) { this.RunErosionModelCount = this.RunErosionModelCount - 1; }

                    this.OnModelCountChanged();
                    break;
                case "ErosionModelRuns":
                    BinaryFormatter rReader = new BinaryFormatter();
                    List<RunErosionModel.ModelRun> rRuns = new List<RunErosionModel.ModelRun>();

                    // read inFile of model runs
                    using (Stream reader = File.OpenRead(Path.GetFullPath(inFile)))
                    {
                        rRuns = (List<RunErosionModel.ModelRun>)rReader.Deserialize(reader);
                        reader.Close();
                    }

                    // loop through each of the model runs
                    foreach (RunErosionModel.ModelRun modelRun in rRuns)
                    {
                        try
                        {
                            using (Stream reader = File.OpenRead(Path.GetFullPath(modelRun.outFile)))
                            {
                                R2ResultParams results = (R2ResultParams)rReader.Deserialize(reader);
                                reader.Close();

                                // save the results to the results variable
                                lock (this.syncLock) { this.Results.Add(results); }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Something went wrong. Capturing here and logging error.
                            Log.WriteEntry("Problem in run " + inFile + " with result file " + modelRun.outFile + ": " + ex.Message, Log.Error);

                            // Now see if we can salvage anything for result invalidation.
                            R2InputParams modelRunInput = new R2InputParams();

                            // First, open the inFile
                            using (Stream inreader = File.OpenRead(Path.GetFullPath(modelRun.inFile)))
                            {
                                modelRunInput = (R2InputParams)rReader.Deserialize(inreader);
                                inreader.Close();
                            }

                            // Lets initialize a blank R2ResultParams and populate with what we have.
                            R2ResultParams modelRunResults = new R2ResultParams();
                            modelRunResults.RunStatus = (int)R2RunStatus.SOE_Fail_Other;

                            // Also, highlight some common RUSLELib errors.
                            if (proc.ExitCode == (int)R2RunStatus.SOE_Fail_DBIntegrity)
                            {
                                modelRunResults.RunStatus = (int)R2RunStatus.SOE_Fail_DBIntegrity;
                                modelRunResults.RunLog += "Cannot find RUSLE2 database: " + this.R2dbPath + "\r\n";
                            }
                            else if (proc.ExitCode == (int)R2RunStatus.SOE_Fail_DBProblem)
                            {
                                modelRunResults.RunStatus = (int)R2RunStatus.SOE_Fail_DBProblem;
                            }
                            else if (proc.ExitCode == (int)R2RunStatus.SOE_Fail_NoData)
                            {
                                modelRunResults.RunStatus = (int)R2RunStatus.SOE_Fail_NoData;
                            }

                            modelRunResults.Input = modelRunInput;

                            // Now invalidate results
                            this.invalidateR2Result(modelRunResults);
                            lock (this.syncLock) { this.Results.Add(modelRunResults); }
                        }
                    }

                    // Decrement the run count and send an event
                    lock (this.syncLock) { this.RunErosionModelCount = this.RunErosionModelCount - 1; }

                    this.OnModelCountChanged();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles firing a change in running erosion model event
        /// </summary>
        protected virtual void OnModelCountChanged()
        {
            ModelCountChangedEventHandler e = this.ModelCountChanged;
            if (e != null)
            {
                e(this, new ModelCountChangedEventArgs(this.Results.Count()));
            }
        }

        /// <summary>
        /// Invalidates R2Results
        /// </summary>
        /// <param name="r2Results">R2Results to invalidate</param>
        private void invalidateR2Result(R2ResultParams r2Results)
        {
            r2Results.AveSoilLoss = -9999;
            r2Results.SedimentDeliveryClay = -9999;
            r2Results.SedimentDeliveryLargeAgg = -9999;
            r2Results.SedimentDeliverySand = -9999;
            r2Results.SedimentDeliverySilt = -9999;
            r2Results.SedimentDeliverySmallAgg = -9999;
            r2Results.SmallSedimentFraction = -9999;
            r2Results.SedimentDeliveryTotal = -9999;
            r2Results.SoilConditioningIndex = -9999;
            r2Results.SoilTillageIntensityRating = -9999;
            r2Results.WISnapFrostFreeCN = -9999;
            r2Results.NetCFactor = -9999;
        }
    }
}
