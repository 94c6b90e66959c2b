/*
 * Copies stored user settings into SnapPlusSettings, the syslog logger and Paths, and makes each
 * stored path agree with Paths. For every path or file setting, a blank stored value is filled
 * from the current Paths value, and the result is then written back into Paths, so afterwards both
 * hold the same string. ResetSettings restores the stored settings and Paths to their defaults and
 * reruns LoadSettings to pair them up again.
 */
using SnapPlus.Utility;

namespace SnapPlusV2
{
    public class SettingsUtil
    {
        /// <summary>
        /// Copy settings from Properties.
        /// </summary>
        public void LoadSettings()
        {
            // These flags and the verbosity are plain copies with no blank check, so whatever the
            // stored settings hold, defaults included, wins.
            SnapPlusSettings.ConfirmDelete = Properties.Settings.Default.ConfirmDelete;
            SnapPlusSettings.DebugVerbosity = Properties.Settings.Default.DebugVerbosity;
            // The same stored verbosity also drives the syslog logger, so both stay at one level.
            SnapPlus.Logging.Syslog.Log.Verbosity = Properties.Settings.Default.DebugVerbosity;
            SnapPlusSettings.DistributedModelRun = Properties.Settings.Default.DistributedModelRun;

            // A blank or whitespace-only stored value means nothing was chosen. For example, "  "
            // is replaced by Paths.ProgramPath, while "D:\Snap" is kept and then pushed into Paths
            // on the next line. The same two-step pattern repeats for every path and file setting
            // below, the two R2 entries included.
            Properties.Settings.Default.ProgramPath = string.IsNullOrWhiteSpace(Properties.Settings.Default.ProgramPath) ?
                Paths.ProgramPath : Properties.Settings.Default.ProgramPath;

            // This has to follow the fill-in above. Writing Paths first would copy a blank stored
            // value over the Paths default.
            Paths.ProgramPath = Properties.Settings.Default.ProgramPath;

            Properties.Settings.Default.SnapPlusHomeDir = string.IsNullOrWhiteSpace(Properties.Settings.Default.SnapPlusHomeDir) ?
                Paths.SnapPlusHomeDir : Properties.Settings.Default.SnapPlusHomeDir;

            Paths.SnapPlusHomeDir = Properties.Settings.Default.SnapPlusHomeDir;

            Properties.Settings.Default.MySnapPlusDataDir = string.IsNullOrWhiteSpace(Properties.Settings.Default.MySnapPlusDataDir) ?
                Paths.MySnapPlusDataDir : Properties.Settings.Default.MySnapPlusDataDir;

            Paths.MySnapPlusDataDir = Properties.Settings.Default.MySnapPlusDataDir;

            Properties.Settings.Default.MyReportsDir = string.IsNullOrWhiteSpace(Properties.Settings.Default.MyReportsDir) ?
                Paths.MyReportsDir : Properties.Settings.Default.MyReportsDir;

            Paths.MyReportsDir = Properties.Settings.Default.MyReportsDir;

            Properties.Settings.Default.MySnapPlusImportDir = string.IsNullOrWhiteSpace(Properties.Settings.Default.MySnapPlusImportDir) ?
                Paths.MySnapPlusImportDir : Properties.Settings.Default.MySnapPlusImportDir;

            Paths.MySnapPlusImportDir = Properties.Settings.Default.MySnapPlusImportDir;

            Properties.Settings.Default.MySnapPlusExportDir = string.IsNullOrWhiteSpace(Properties.Settings.Default.MySnapPlusExportDir) ?
                Paths.MySnapPlusExportDir : Properties.Settings.Default.MySnapPlusExportDir;

            Paths.MySnapPlusExportDir = Properties.Settings.Default.MySnapPlusExportDir;

            Properties.Settings.Default.MySnapPlusV1DataDir = string.IsNullOrWhiteSpace(Properties.Settings.Default.MySnapPlusV1DataDir) ?
                Paths.MySnapPlusV1DataDir : Properties.Settings.Default.MySnapPlusV1DataDir;

            Paths.MySnapPlusV1DataDir = Properties.Settings.Default.MySnapPlusV1DataDir;

            Properties.Settings.Default.CommonApplicationDataDir = string.IsNullOrWhiteSpace(Properties.Settings.Default.CommonApplicationDataDir) ?
                Paths.CommonApplicationDataDir : Properties.Settings.Default.CommonApplicationDataDir;

            Paths.CommonApplicationDataDir = Properties.Settings.Default.CommonApplicationDataDir;

            Properties.Settings.Default.ProgramFilesDir = string.IsNullOrWhiteSpace(Properties.Settings.Default.ProgramFilesDir) ?
                Paths.ProgramFilesDir : Properties.Settings.Default.ProgramFilesDir;

            Paths.ProgramFilesDir = Properties.Settings.Default.ProgramFilesDir;

            Properties.Settings.Default.SnapPlusLookupDBFile = string.IsNullOrWhiteSpace(Properties.Settings.Default.SnapPlusLookupDBFile) ?
                Paths.SnapPlusLookupDBFile : Properties.Settings.Default.SnapPlusLookupDBFile;

            Paths.SnapPlusLookupDBFile = Properties.Settings.Default.SnapPlusLookupDBFile;

            Properties.Settings.Default.SnapPlusSharedDBFile = string.IsNullOrWhiteSpace(Properties.Settings.Default.SnapPlusSharedDBFile) ?
                Paths.SnapPlusSharedDBFile : Properties.Settings.Default.SnapPlusSharedDBFile;

            Paths.SnapPlusSharedDBFile = Properties.Settings.Default.SnapPlusSharedDBFile;


            Properties.Settings.Default.R2DataDir = string.IsNullOrWhiteSpace(Properties.Settings.Default.R2DataDir) ?
                Paths.R2DataDir : Properties.Settings.Default.R2DataDir;

            Paths.R2DataDir = Properties.Settings.Default.R2DataDir;

            Properties.Settings.Default.R2DataBase = string.IsNullOrWhiteSpace(Properties.Settings.Default.R2DataBase) ?
                Paths.R2DataBase : Properties.Settings.Default.R2DataBase;

            Paths.R2DataBase = Properties.Settings.Default.R2DataBase;

        }

        /// <summary>
        /// Reset all settings to default
        /// </summary>
        public void ResetSettings()
        {
            Properties.Settings.Default.Reset();
            // Paths must be reset before LoadSettings runs. Otherwise blank stored defaults would
            // be filled from the old, customised Paths values.
            Paths.Reset();

            // Pairs the two again: stored defaults that are blank take the fresh Paths values, and
            // non-blank ones override Paths.
            LoadSettings();
        }

    }
}
