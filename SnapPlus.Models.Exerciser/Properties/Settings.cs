using System;
using System.IO;

namespace SnapPlus.Models.Exerciser.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// A path under the batch folder: the BatchFolder setting, or SnapProcessData in the
        /// user's home when it is not set. "relative" may be written with backslashes; a trailing
        /// separator marks a folder.
        /// </summary>
        internal static string BatchPath(string relative)
        {
            string folder = Default.BatchFolder;
            if (string.IsNullOrWhiteSpace(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "SnapProcessData");
            string path = Path.Combine(folder, relative.Replace('\\', Path.DirectorySeparatorChar));
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()) && (relative.Length == 0 || relative.EndsWith("\\")))
                path += Path.DirectorySeparatorChar;
            return path;
        }
    }
}
