using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.Utility
{
    /// <summary>
    /// File and folder helpers. Failures are logged and reported through the return value.
    /// </summary>
    public static class Files
    {
        private const string className = "Files: ";

        /// <summary>
        /// The extension of SnapPlus farm database files.
        /// </summary>
        public static string getSnapPlusExtention()
        {
            return ".snapDb";
        }

        /// <summary>
        /// True on Windows 7 (NT 6.1) or later, where runs can be spread over separate processes.
        /// </summary>
        public static bool isWin7Plus()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version >= new Version(6, 1);
        }

        public static string getOSInfo()
        {
            return Environment.OSVersion.VersionString + (Environment.Is64BitOperatingSystem ? " 64-bit" : " 32-bit") +
                ", " + Environment.ProcessorCount.ToString() + " processors";
        }

        /// <summary>
        /// Drops the characters a file name may not hold.
        /// </summary>
        public static string CleanFileName(string fileName)
        {
            char[] invalid = Path.GetInvalidFileNameChars().Union(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            return new string(fileName.Where(c => !invalid.Contains(c)).ToArray());
        }

        /// <summary>
        /// The folder joined with the cleaned file name.
        /// </summary>
        public static string CleanFilePath(string folder, string fileName)
        {
            return Path.Combine(folder, CleanFileName(fileName));
        }

        public static bool FileExists(string fileName)
        {
            return File.Exists(fileName);
        }

        public static bool CopyFile(string source, string destination, bool overwrite)
        {
            try
            {
                File.Copy(source, destination, overwrite);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "CopyFile()", Log.Error);
                return false;
            }
        }

        /// <summary>
        /// Deletes the file if it exists; a failure is shown to the user when showError is set,
        /// otherwise only logged.
        /// </summary>
        public static bool DeleteSnapFile(string fileName, bool showError)
        {
            try
            {
                if (File.Exists(fileName))
                    File.Delete(fileName);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "DeleteSnapFile()", Log.Error);
                if (showError)
                    MessageBox.Show("Cannot delete " + fileName + "\r\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the lines to the file, replacing it.
        /// </summary>
        public static bool SaveToFile(string fileName, List<string> lines)
        {
            try
            {
                File.WriteAllLines(fileName, lines);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "SaveToFile()", Log.Error);
                return false;
            }
        }

        /// <summary>
        /// True when the file exists and another process holds it open.
        /// </summary>
        public static bool IsFileLocked(string fileName)
        {
            if (!File.Exists(fileName)) return false;
            try
            {
                using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        public static string GetTempRtfFileName()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".rtf");
        }

        public static bool createFolder(string folder)
        {
            try
            {
                Directory.CreateDirectory(folder);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "createFolder()", Log.Error);
                return false;
            }
        }

        public static bool deleteFolder(string folder)
        {
            try
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "deleteFolder()", Log.Error);
                return false;
            }
        }

        /// <summary>
        /// Zips the folder's files and subfolders into zipName.
        /// </summary>
        public static bool zipDirectory(string folder, string zipName)
        {
            try
            {
                new FastZip().CreateZip(zipName, folder, true, null);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "zipDirectory()", Log.Error);
                return false;
            }
        }
    }
}
