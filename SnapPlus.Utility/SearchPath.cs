using System;
using System.IO;
using System.Linq;
using System.Security;

namespace SnapPlus.Utility
{
    /// <summary>
    /// Resolves a file or directory against a semicolon-separated list of folders, checked left to
    /// right so earlier entries win.
    /// </summary>
    public class SearchPath
    {
        public string Paths { get; set; }
        private char[] delimiter = new char[] { ';' };
        private static readonly string sep = Path.DirectorySeparatorChar.ToString();

        public SearchPath(string searchPath)
        {
            Paths = searchPath;
        }
        /// <summary>
        /// Returns the first folder containing fileName, with a trailing directory separator, or "" when none
        /// does. Relative entries resolve against the process's current directory.
        /// </summary>
        public string GetPath(string fileName)
        {
            string retVal = "";

            string[] paths = Paths.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

            foreach (string aPath in paths)
            {
                string temp = Path.GetFullPath(aPath);
                temp = temp.EndsWith(sep) ? temp : temp + sep;

                if (File.Exists(temp + fileName))
                    return temp;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the first entry that exists as a directory, unchanged (relative or without a
        /// trailing slash), or "" if none.
        /// </summary>
        public string GetPath()
        {
            string retVal = "";

            string[] paths = Paths.Split(delimiter);

            foreach (string aPath in paths)
            {
                string temp = aPath;

                if (Directory.Exists(temp))
                    return temp;
            }
            return retVal;
        }

        public string GetFilePath(string fileName)
        {
            string thePath = GetPath(fileName);

            // An empty result stays "" rather than becoming a bare file name.
            return string.IsNullOrWhiteSpace(thePath) ? thePath : (thePath.EndsWith(sep) ? thePath : thePath + sep) + fileName;
        }
        
        public string GetDirectoryPath()
        {
            string thePath = GetPath();

            // Ensures exactly one trailing directory separator so callers can append a file name directly.
            return string.IsNullOrWhiteSpace(thePath) ? thePath : (thePath.EndsWith(sep) ? thePath : thePath + sep);
        }
    }
}
