/*
 * Runs erosion model jobs in separate child processes and collects their results. Schedule writes
 * each field's input to a binary file in a private temp folder and assigns the field to the
 * least-loaded core slot. Launch() then writes one run list per slot and starts one child per
 * non-empty list, while Launch(R2input) starts one child per field once fewer children than slots
 * are running. When a child exits, RunErosionModel_Exited reads the command line it was started
 * with to find its files, adds results or failure records to Results, lowers the running count and
 * raises ModelCountChanged. PercentDone reports progress from result files already written, and
 * Cleanup removes the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Threading;
using CommandLine.Utility;
using SnapPlus.Logging.Syslog;
using SnapPlus.Models;
using SnapPlus.Utility;

namespace RunErosionModel
{
    /// <summary>
    /// Signature for ModelCountChanged; the args carry the number of results collected so far, not
    /// the number of running processes.
    /// </summary>
    public delegate void ModelCountChangedEventHandler(object sender, ModelCountChangedEventArgs e);

    public class RunErosionModelDistributed : AbstractSnapPlusModel
    {
        public List<R2InputParams> Inputs;
        /// <summary>
        /// Filled by RunErosionModel_Exited with one entry per finished run, successful or not;
        /// each add takes a lock on the list itself.
        /// </summary>
        public List<R2ResultParams> Results;
        /// <summary>
        /// Random folder under the system temp path, ending in a backslash; created in the
        /// constructor and removed by Cleanup.
        /// </summary>
        private string tempPath;
        /// <summary>
        /// Guards every increment and decrement of RunErosionModelCount, which happen on the
        /// launching thread and on exit-handler threads.
        /// </summary>
        private readonly object countLock = new object();
        /// <summary>
        /// Number of child processes started and not yet handled by the exit handler;
        /// Launch(R2input) polls it to cap concurrency.
        /// </summary>
        public int RunErosionModelCount { get; set; }

        /// <summary>
        /// Result files counted against scheduled runs with integer division, e.g. 3 files for 12
        /// runs gives 3 * 100 / 12 = 25. As a side effect it sets LastField from the newest result
        /// file; Runs must hold at least one run.
        /// </summary>
        public int PercentDone
        {
            get
            {
                // On Windows the search pattern ignores case, so it finds the "-R2results.bin"
                // names produced by Schedule and Launch(R2input).
                var Files = Directory.EnumerateFiles(tempPath, "*R2Results.bin");
                // Starts at DateTime.MinValue so any real creation time is newer; on a tie the
                // first file found is kept.
                var newestDateTime = new DateTime();
                var newestFile = "";
                foreach (var file in Files)
                {
                    var currentDateTime = Directory.GetCreationTime(file);
                    if (currentDateTime.CompareTo(newestDateTime) > 0)
                    {
                        newestDateTime = currentDateTime;
                        newestFile = file;
                    }
                }

                // Group 1 is the farm and field text before "-R2results". With no match, LastField
                // takes the whole file name, which is empty when no result file exists yet.
                var match = Regex.Match(Path.GetFileName(newestFile), "(.+)-R2results.bin");
                if (match.Success)
                {
                    m_LastField = match.Groups[1].Value;
                }
                else
                {
                    m_LastField = Path.GetFileName(newestFile);
                }

                return Files.Count() * 100 / Runs.Count();
            }
        }

        private string m_LastField;

        public string LastField => m_LastField;

        public event ModelCountChangedEventHandler ModelCountChanged;

        public List<string> CoreNames { get; set; }

        public List<ModelRun> Runs { get; set; }

        public string RunModelPath { get; set; }

        public string LookupDBPath { get; set; }
        public string R2dirPath { get; set; }
        public string R2dbPath { get; set; }

        public RunErosionModelDistributed(string runModelPath, string lookupDB, string dirPath, string dbPath)
        {
            RunModelPath = runModelPath;
            Inputs = new List<R2InputParams>();
            Results = new List<R2ResultParams>();
            CoreNames = new List<string>();
            // One slot name per logical processor, "1" up to ProcessorCount. Slots only label run
            // groups and cap concurrency; nothing here pins a process to a processor.
            for (var i = 1; i <= Environment.ProcessorCount; i++) CoreNames.Add(i.ToString());
            RunErosionModelCount = 0;
            LookupDBPath = lookupDB;
            R2dirPath = dirPath;
            R2dbPath = dbPath;

            // GetRandomFileName gives each instance its own folder, so concurrent instances do not
            // share files; the trailing backslash lets file names be appended directly.
            tempPath = Path.GetFullPath(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())) + "\\";
            try
            {
                Directory.CreateDirectory(tempPath);
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message);
            }
        }

        /// <summary>
        /// Retries only on IOException, such as files still in use, up to five times 500 ms apart;
        /// other exceptions propagate. Returns false after five failures, once the path has been
        /// logged.
        /// </summary>
        public bool Cleanup()
        {
            var Cleaned = false;
            var AttemptsCount = 0;
            while (Cleaned != true && AttemptsCount < 5)
            {
                try
                {
                    Directory.Delete(tempPath, true);
                    Cleaned = true;
                }
                catch (IOException)
                {
                    Thread.Sleep(500);
                    AttemptsCount++;
                }
            }

            if (!Cleaned)
            {
                Log.WriteEntry("Problem in Erosion Model cleanup deleting " + tempPath, Log.Error);
            }

            return Cleaned;
        }

        /// <summary>
        /// Call for every field before Launch(). A run joins Runs only after its input file is
        /// written, so a failed write leaves the field out of the batch apart from the log entry.
        /// </summary>
        public void Schedule(R2InputParams R2input)
        {
            if (Runs == null)
            {
                Runs = new List<ModelRun>();
            }

            var runParam = new ModelRun();
            // The farm name is cut to 20 characters to keep file paths short; the field ID keeps
            // two farms sharing the first 20 characters and a field name apart.
            var subPath = R2input.FarmName.Length > 20 ? R2input.FarmName.Remove(20) : R2input.FarmName;

            runParam.inFile = Files.CleanFilePath(tempPath,
                subPath + " --- " + R2input.FieldName + " " + R2input.FieldID + "-R2input.bin");
            // The run record carries both names, and the batch exit handler uses outFile to find
            // results and inFile to rebuild a failure record.
            runParam.outFile = runParam.inFile.Replace("R2input", "R2results");
            // Picked before this run is added to Runs, so the counts reflect only earlier runs.
            runParam.coreName = pickCore();

            try
            {
                using (Stream output = File.OpenWrite(runParam.inFile))
                {
                    var bf = new BinaryFormatter();
                    bf.Serialize(output, R2input);
                    output.Close();
                }
            }
            catch (Exception e)
            {
                Log.WriteEntry("Problem serializing " + runParam.inFile + ":" + e.Message,
                    Log.Error);

                return;
            }

            Runs.Add(runParam);
        }

        /// <summary>
        /// Counts scheduled runs per slot and returns the least used, ties going to the earliest in
        /// CoreNames order because of the strict comparison. Example: slots 1, 2, 3 holding 2, 1, 1
        /// runs give "2". Runs must not be null, and every run's coreName must be in CoreNames.
        /// </summary>
        private string pickCore()
        {
            var counts = new Dictionary<string, int>();
            var counter = 1000;
            var Core = "1";
            foreach (var coreName in CoreNames)
            {
                counts[coreName] = 0;
            }

            foreach (var run in Runs)
            {
                counts[run.coreName]++;
            }

            foreach (var coreName in CoreNames)
            {
                if (counts[coreName] < counter)
                {
                    counter = counts[coreName];
                    Core = coreName;
                }
            }

            return Core;
        }

        /// <summary>
        /// Groups Runs by slot, writes each group to its own run-list file and starts one child per
        /// non-empty group. The result and input files written by Schedule must still be in place.
        /// </summary>
        public int Launch()
        {
            var q = "\"";

            // Explicitly set the environment variable that we use to set the Verbosity for each of 
            // the separate processes we create.

            Environment.SetEnvironmentVariable("DebugVerbosity", Log.Verbosity.ToString());
            // With UseShellExecute false the children inherit this process's environment, so these
            // paths reach them as environment variables rather than arguments.
            Environment.SetEnvironmentVariable("R2dirPath", R2dirPath);
            Environment.SetEnvironmentVariable("R2dbPath", R2dbPath);
            Environment.SetEnvironmentVariable("LookupDBPath", LookupDBPath);
            Log.WriteEntry(LookupDBPath + "; " +
                               R2dirPath + "; " +
                               R2dbPath + "; ", "Launch()", Log.Info);
            foreach (var coreName in CoreNames)
            {
                // tempPath already ends in a backslash, so this path holds a doubled separator,
                // which Windows accepts.
                var inputParameters = tempPath + "\\" + "erosionModelRuns" + coreName.Trim() + "Input.bin";
                var coreRuns = new List<ModelRun>();
                foreach (var run in Runs)
                {
                    if (coreName == run.coreName)
                    {
                        coreRuns.Add(run);
                    }
                }

                // Slots with no runs start no process, so fewer children than slots may run.
                if (coreRuns.Count > 0)
                {
                    try
                    {
                        using (Stream output = File.OpenWrite(inputParameters))
                        {
                            var bf = new BinaryFormatter();
                            bf.Serialize(output, coreRuns);
                            output.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        Log.WriteEntry(e.Message,
                            "RunModelDistributed(throw e):Launch(" + coreRuns.Count + ")", Log.Error);
                        // Rethrown after logging; slots handled earlier keep their started
                        // children, and later slots are not launched.
                        throw (e);
                    }

                    var startInfo =
                        new ProcessStartInfo(RunModelPath);

                    // The whole switch, not only the path, is quoted. Splitting on "--" in the
                    // exit handler then leaves a lone quote, which it skips, and a trailing quote,
                    // which it trims.
                    startInfo.Arguments = q + "--ErosionModelRuns=" + Path.GetFullPath(inputParameters) + q;
                    startInfo.UseShellExecute = false;
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    startInfo.CreateNoWindow = true;
                    // Without EnableRaisingEvents the Exited event is never raised and the running
                    // count would never come down.
                    var p = new Process {EnableRaisingEvents = true};
                    p.Exited += RunErosionModel_Exited;
                    p.StartInfo = startInfo;
                    if (p.Start())
                    {
                        lock (countLock)
                        {
                            RunErosionModelCount = RunErosionModelCount + 1;
                        }
                    }
                    else
                    {
                        Log.WriteEntry("Problem starting " + RunModelPath,
                            Log.Error);
                    }
                }
            }

            // Returns the count as it stands now, which may already be lower if a child has
            // exited.
            return RunErosionModelCount;
        }

        /// <summary>
        /// Starts a child for a single field after polling every 50 ms until RunErosionModelCount
        /// drops below the slot count. The wait blocks the calling thread and ends only as exit
        /// handlers lower the count. Paths go as arguments here, and the run is not added to Runs.
        /// </summary>
        public int Launch(R2InputParams R2input)
        {
            var q = "\"";

            // Only allow 'cores' running at once (for this report)
            while (RunErosionModelCount >= CoreNames.Count)
            {
                Thread.Sleep(50);
            }

            var startInfo = new ProcessStartInfo();

            startInfo.FileName = q + RunModelPath + q;

            var bf = new BinaryFormatter();

            // The separator here is " - ", unlike " --- " in Schedule, so the --inFile value holds
            // no "--" for the exit handler's split on "--" to cut apart.
            var subPath = R2input.FarmName.Length > 20 ? R2input.FarmName.Remove(20) : R2input.FarmName;
            var inputParameters =
                Files.CleanFilePath(tempPath, subPath + " - " + R2input.FieldName + "-R2input.bin");

            var outputResults = inputParameters.Replace("R2input", "R2results");

            try
            {
                using (Stream output = File.OpenWrite(inputParameters))
                {
                    bf.Serialize(output, R2input);
                    output.Close();
                }
            }
            catch (Exception)
            {
            }

            // Each value is quoted and each switch starts with "--". The exit handler splits on
            // "--" and expects exactly one blank piece, the empty string before the first switch.
            startInfo.Arguments =
                "--inFile=" + q + Path.GetFullPath(inputParameters) + q +
                " --outFile=" + q + Path.GetFullPath(outputResults) + q +
                " --lookupDBPath=" + q + Path.GetFullPath(LookupDBPath) + q +
                " --R2dirPath=" + q + Path.GetFullPath(R2dirPath) + q +
                " --R2dbPath=" + q + Path.GetFullPath(R2dbPath) + q;

            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            // Output is read asynchronously by BeginOutputReadLine. With no OutputDataReceived
            // handler the lines are dropped, but reading them keeps the child from blocking on a
            // full pipe.
            startInfo.RedirectStandardOutput = true;


            var p = new Process {EnableRaisingEvents = true};
            p.Exited += RunErosionModel_Exited;
            p.StartInfo = startInfo;
            if (p.Start())
            {
                p.BeginOutputReadLine();
                lock (countLock)
                {
                    RunErosionModelCount++;
                }
            }
            else
            {
                Log.WriteEntry("Problem starting " + RunModelPath,
                    Log.Error);
            }

            return RunErosionModelCount;
        }

        /// <summary>
        /// Runs on a thread-pool thread for each exited child, using the child's argument string as
        /// the only link to its files. Example: "\"--ErosionModelRuns=C:\t\x.bin\"" splits into
        /// "\"" and "ErosionModelRuns=C:\t\x.bin\"", leaving the single element
        /// "--ErosionModelRuns=C:\t\x.bin".
        /// </summary>
        private void RunErosionModel_Exited(object sender, EventArgs e)
        {
            var p = (Process) sender;
            var split = Regex.Split(p.StartInfo.Arguments, "--");
            // Sized for one blank piece: the empty string before a leading "--" in single-field
            // runs, or the lone quote in the batch form.
            var noBlanks = new string[split.Count() - 1];
            var count = 0;
            foreach (var s in split)
            {
                if (s != "" && s != "\"")
                {
                    noBlanks[count] = "--" + s.TrimEnd('\"');
                    count++;
                }
            }

            var Arguments = new Arguments(noBlanks);
            var inFile = Arguments["ErosionModelRuns"] ?? "";
            var runType = "";
            // A child started by Launch() carries ErosionModelRuns; any other child is treated as
            // a single-field run from Launch(R2input).
            runType = Arguments["ErosionModelRuns"] != null ? "ErosionModelRuns" : "inFile";

            // For single-field runs inFile is empty in this message, since it only reads the batch
            // switch.
            if (p.ExitCode < 0)
            {
                Log.WriteEntry("Erosion Model Failed runType: " + runType + " inFile: " + inFile + " failed " +
                                   p.ExitCode,
                    Log.Error);
            }

            if (runType == "inFile")
            {
                var outFile = Arguments["outFile"] ?? "";

                // If the parser returned the whole "--outFile=..." text, only the part after the
                // first '=' is kept.
                if (outFile.StartsWith("--"))
                {
                    outFile = outFile.Split('=')[1];
                }

                try
                {
                    using (Stream input = File.OpenRead(Path.GetFullPath(outFile)))
                    {
                        var bf = new BinaryFormatter();
                        var r2Results = (R2ResultParams) bf.Deserialize(input);
                        input.Close();
                        // RunTime is wall-clock seconds from start to exit; ProcessorTime is the
                        // CPU seconds the child used.
                        r2Results.RunTime = p.ExitTime.Subtract(p.StartTime).TotalSeconds;
                        r2Results.ProcessorTime = p.TotalProcessorTime.TotalSeconds;
                        // Results is a plain list shared by exit handlers on different threads,
                        // so adds take its lock.
                        lock (Results)
                        {
                            Results.Add(r2Results);
                        }
                    }

                    return;
                }
                catch (Exception)
                {
                    // Any failure reading results, such as a missing output file, falls back to a
                    // record holding only the input; exit code -20 also sets status -20 and a log
                    // line. If the input cannot be read either, the exception leaves the handler,
                    // but finally still runs.
                    var singleInFile = Arguments["inFile"] ?? "";
                    using (Stream input = File.OpenRead(Path.GetFullPath(singleInFile)))
                    {
                        var R2outputs = new R2ResultParams();
                        var bf = new BinaryFormatter();
                        R2outputs.Input = (R2InputParams) bf.Deserialize(input);
                        if (p.ExitCode == -20)
                        {
                            R2outputs.RunStatus = -20;
                            R2outputs.RunLog += "No RUSLE2 database found\r\n";
                        }

                        input.Close();
                        lock (Results)
                        {
                            Results.Add(R2outputs);
                        }
                    }

                    return;
                }
                finally
                {
                    // Runs on every path out of the try or catch, including their returns, so each
                    // single-field child lowers the count once and raises ModelCountChanged.
                    lock (countLock)
                    {
                        RunErosionModelCount--;
                    }
                    OnModelCountChanged();
                }
            }
            /* END IF INFILE */

            if (runType == "ErosionModelRuns")
            {
                // Reads the run list the child was given, then one result per run. Each run's
                // failure is caught separately, so one bad run does not lose the others.
                var runs = new List<ModelRun>();
                var bf = new BinaryFormatter();
                using (Stream input = File.OpenRead(Path.GetFullPath(inFile)))
                {
                    runs = (List<ModelRun>) bf.Deserialize(input);
                    input.Close();
                }

                foreach (var run in runs)
                {
                    try
                    {
                        using (Stream input = File.OpenRead(Path.GetFullPath(run.outFile)))
                        {
                            var r2Results = (R2ResultParams) bf.Deserialize(input);
                            input.Close();
                            lock (Results)
                            {
                                Results.Add(r2Results);
                            }
                        }
                    }
                    catch (Exception f)
                    {
                        using (Stream input = File.OpenRead(Path.GetFullPath(run.inFile)))
                        {
                            var r2Input = (R2InputParams) bf.Deserialize(input);
                            var FarmField = r2Input.FarmName + "::" + r2Input.FieldName;
                            var r2Results = new R2ResultParams();
                            r2Results.Input = r2Input;
                            // A failed run is marked with AveSoilLoss -9999 and RunStatus -2, and
                            // its log names the run as "farm::field".
                            r2Results.AveSoilLoss = -9999;
                            r2Results.RunStatus = -2;
                            r2Results.RunLog = "Problem in R2 run on " + FarmField + ": " + f.Message + "\r\n";
                            lock (Results)
                            {
                                Results.Add(r2Results);
                            }
                            Log.WriteEntry(r2Results.RunLog, Log.Error);
                        }
                    }
                }

                // The count drops once per batch child, after all its runs are collected, so the
                // event's total already includes them.
                lock (countLock)
                {
                    RunErosionModelCount--;
                }
                OnModelCountChanged();
            }
        }

        /// <summary>
        /// The handler is copied to a local so an unsubscribe between the null check and the call
        /// cannot break it. Listeners run on the exit handler's thread and receive the current
        /// number of results.
        /// </summary>
        protected virtual void OnModelCountChanged()
        {
            var handler = ModelCountChanged;
            handler?.Invoke(this, new ModelCountChangedEventArgs(Results.Count()));
        }
    }

    /// <summary>
    /// Carries the results total passed by OnModelCountChanged.
    /// </summary>
    public class ModelCountChangedEventArgs : EventArgs
    {
        public int ModelCount;

        public ModelCountChangedEventArgs(int count)
        {
            ModelCount = count;
        }
    }
}
