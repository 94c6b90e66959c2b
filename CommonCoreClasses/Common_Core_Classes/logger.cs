/*
 * Writes error messages to a text file in the log folder, whose name joins a project name, version
 * and environment. Each call resets the static LogWriter.filePath before logging, so all Logger
 * instances share that path.
 */
using Common_Core_Classes.Database.Base;
using System.Configuration;
using Common_Core_Classes.Database.Interface;

namespace Common_Core_Classes
{
    public class Logger: ILogger
    {
        /// <summary>
        /// The log folder, from the "logfolder" app setting; without it, SnapMapsLogs in the temp folder.
        /// </summary>
        static string LogFolder => ConfigurationManager.AppSettings["logfolder"]
            ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SnapMapsLogs") + System.IO.Path.DirectorySeparatorChar;

        public void ErrorLogger(string errormessage)
        {
            // Missing settings join as empty text. For example, projectname App, version 2 and
            // environment prod give App2prod.txt in the log folder.
            LogWriter.filePath = LogFolder + ConfigurationManager.AppSettings["projectname"] + ConfigurationManager.AppSettings["version"] + ConfigurationManager.AppSettings["environment"] + ".txt";
            LogWriter.log(errormessage);
        }

        public void ErrorLogger(string errormessage, string projectname, string version, string environ)
        {
            LogWriter.filePath = LogFolder + projectname + version + environ + ".txt";
            LogWriter.log(errormessage);
        }
    }
}
