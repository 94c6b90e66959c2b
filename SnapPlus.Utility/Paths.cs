using System;
using System.IO;

namespace SnapPlus.Utility
{
    /// <summary>
    /// The folders and files the program works with. Each value starts at its default (Reset) and
    /// can be replaced by a saved setting (SnapPlusV2 SettingsUtil.LoadSettings). Folder values end
    /// with a separator, so callers append file names directly.
    /// Defaults: the user's folders live under the home folder in SnapPlus\ (data, reports, import,
    /// export); the data that ships with the program (lookup and shared databases, docs, R2 data,
    /// fertilizer list) lives in the program folder.
    /// </summary>
    public static class Paths
    {
        private static readonly string sep = Path.DirectorySeparatorChar.ToString();

        public const string LookupDBFileName = "SnapPlusLookupData.sqlite";
        public const string SharedDBFileName = "SnapPlusSharedData.sqlite";

        static Paths()
        {
            Reset();
        }

        /// <summary>Search path (';' separated) of the program files, e.g. RunErosionModel.exe.</summary>
        public static string ProgramPath { get; set; }
        public static string SnapPlusHomeDir { get; set; }
        public static string MySnapPlusDataDir { get; set; }
        public static string MyReportsDir { get; set; }
        public static string MySnapPlusImportDir { get; set; }
        public static string MySnapPlusExportDir { get; set; }
        public static string MySnapPlusV1DataDir { get; set; }
        public static string CommonApplicationDataDir { get; set; }
        public static string ProgramFilesDir { get; set; }
        public static string SnapPlusLookupDBFile { get; set; }
        public static string SnapPlusSharedDBFile { get; set; }
        public static string R2DataDir { get; set; }
        public static string R2DataBase { get; set; }

        /// <summary>The import folder used when the saved one no longer exists.</summary>
        public static string MySnapPlusImportDirDefault { get { return SnapPlusHomeDir + "Import" + sep; } }

        /// <summary>The export folder of the save dialogs.</summary>
        public static string MyExportDir { get { return MySnapPlusExportDir; } }

        /// <summary>Documents and templates shipped with the program.</summary>
        public static string SnapPlusDocsDir { get { return CommonApplicationDataDir + "docs" + sep; } }

        /// <summary>Folder of SnapPlusFerts.xml, the standard fertilizer list.</summary>
        public static string SnapPlusV1FertsDir { get { return CommonApplicationDataDir; } }

        /// <summary>
        /// Sets every path back to its default.
        /// </summary>
        public static void Reset()
        {
            string programDir = AppDomain.CurrentDomain.BaseDirectory;
            if (!programDir.EndsWith(sep)) programDir += sep;
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (string.IsNullOrWhiteSpace(home)) home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

            ProgramPath = programDir;
            ProgramFilesDir = programDir;
            CommonApplicationDataDir = programDir;

            SnapPlusHomeDir = Path.Combine(home, "SnapPlus") + sep;
            MySnapPlusDataDir = SnapPlusHomeDir + "Data" + sep;
            MyReportsDir = SnapPlusHomeDir + "Reports" + sep;
            MySnapPlusImportDir = MySnapPlusImportDirDefault;
            MySnapPlusExportDir = SnapPlusHomeDir + "Export" + sep;
            MySnapPlusV1DataDir = SnapPlusHomeDir + "SnapPlusV1" + sep;

            SnapPlusLookupDBFile = CommonApplicationDataDir + LookupDBFileName;
            SnapPlusSharedDBFile = CommonApplicationDataDir + SharedDBFileName;
            R2DataDir = CommonApplicationDataDir + "R2" + sep;
            R2DataBase = R2DataDir + "moses.gdb";

            // The user's folders are made here, as an installer would.
            foreach (string dir in new string[] { MySnapPlusDataDir, MyReportsDir, MySnapPlusImportDir, MySnapPlusExportDir })
            {
                try { Directory.CreateDirectory(dir); }
                catch (Exception) { }
            }
        }
    }
}
