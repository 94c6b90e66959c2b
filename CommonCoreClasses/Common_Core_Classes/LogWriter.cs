using System;
using System.IO;

namespace Common_Core_Classes
{
    /// <summary>
    /// Handle logging to a given local flat file.
    /// </summary>
    public class LogWriter
    {
        /// <summary>
        /// Static, so one path is shared by every logger in the process. The last caller to set it
        /// decides where the next write goes.
        /// </summary>
        private static string __log_file_path;

        public static string filePath
        {
            set
            {
                // An empty value is ignored and the previous path kept. A null value throws on
                // Length.
                if (value.Length > 0)
                    __log_file_path = value;
            }
            get
            {
                return __log_file_path;
            }
        }

        /// <summary>
        /// Flush the contents of the log file prior to writing to it again.
        /// This was done for testing purposes and is not recommended for general use
        /// as you will lose all log data between each execution.
        /// </summary>
        public static void flush()
        {
            // Truncates the log file in place, creating it if absent.
            File.WriteAllText(filePath, string.Empty);
        }

        /// <summary>
        /// Log an event to the log file.
        /// </summary>
        /// <param name="msg">The message to save to the log file</param>
        public static void log(String msg)
        {
            if (msg != null)
            {
                // The file is opened per message and closed after writing, so it is not held open
                // between writes. Null messages write nothing.
                using (StreamWriter logWriter = File.AppendText(filePath))
                {
                    logWriter.WriteLine(String.Format("{0} {1}: {2}",
                        DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString(), msg));
                    logWriter.Flush();
                }
            }
        }
    }
}
