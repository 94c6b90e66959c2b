/*
 * Holds the program's per-user preferences: window placement, recent databases, folder and file
 * paths, display choices, grid column texts, splitter positions, remembered crop years and
 * spreader figures. Each property reads or writes the ApplicationSettingsBase indexer under its
 * own name and unboxes the stored object. When no saved value exists, the DefaultSettingValue text
 * is converted to the property's type. Every setting here is user-scoped, so all of them can be
 * written at run time. Changes stay in memory on the shared Default instance until
 * ApplicationSettingsBase.Save is called on it.
 */
using System.Configuration;
using System.Diagnostics;

namespace SnapPlusV2.Properties
{
    /// <summary>
    /// The program's user settings (saved per user by the settings provider). Empty path
    /// settings are filled from SnapPlus.Utility.Paths by SettingsUtil.LoadSettings at start.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once, when the class is first used. Synchronized wraps the instance so that
        /// access through its indexer is synchronized, which lets threads other than the UI thread
        /// read and write Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Use this rather than new Settings(): another instance keeps its own loaded copy of the
        /// values, so its changes would not show up here.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The string key in each accessor must equal the property name, because
        /// ApplicationSettingsBase names each setting after its property; renaming only one side
        /// makes the indexer throw SettingsPropertyNotFoundException.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("False")]
        public bool LoadFinished
        {
            // An unboxing cast: the stored object is already a bool, converted from the default
            // text or the saved value.
            get { return ((bool)(this["LoadFinished"])); }
            // A write through the indexer raises SettingChanging, which a handler can cancel, and
            // then PropertyChanged; nothing reaches the user's settings file until Save is called.
            set { this["LoadFinished"] = value; }
        }

        /// <summary>
        /// The Point type converter parses the default text, so "1, 1" becomes new Point(1, 1).
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("1, 1")]
        public global::System.Drawing.Point WindowLocation
        {
            get { return ((global::System.Drawing.Point)(this["WindowLocation"])); }
            set { this["WindowLocation"] = value; }
        }

        /// <summary>
        /// Parsed the same way: "1024, 768" gives Width 1024 and Height 768.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("1024, 768")]
        public global::System.Drawing.Size WindowSize
        {
            get { return ((global::System.Drawing.Size)(this["WindowSize"])); }
            set { this["WindowSize"] = value; }
        }

        /// <summary>
        /// A separate location and size pair from WindowLocation and WindowSize, so the two do not
        /// overwrite each other; the defaults are Point(50, 50) and Size(900, 600).
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("50, 50")]
        public global::System.Drawing.Point WindowLocationNapBySeason
        {
            get { return ((global::System.Drawing.Point)(this["WindowLocationNapBySeason"])); }
            set { this["WindowLocationNapBySeason"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("900, 600")]
        public global::System.Drawing.Size WindowSizeNapBySeason
        {
            get { return ((global::System.Drawing.Size)(this["WindowSizeNapBySeason"])); }
            set { this["WindowSizeNapBySeason"] = value; }
        }

        /// <summary>
        /// The default is a StringCollection serialized as XML that holds a single item, the text
        /// none. On first run the collection therefore has one entry rather than none, and any code
        /// listing it sees that entry unless it filters it out.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>none</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection RecentDatabases
        {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["RecentDatabases"])); }
            set { this["RecentDatabases"] = value; }
        }

        /// <summary>
        /// Default 10. This is a plain number stored separately, and nothing in this class limits
        /// the length of RecentDatabases to it.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("10")]
        public int RecentDatabasesSize
        {
            get { return ((int)(this["RecentDatabasesSize"])); }
            set { this["RecentDatabasesSize"] = value; }
        }

        /// <summary>
        /// Default 1, stored as an int with no range check here.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("1")]
        public int DebugVerbosity
        {
            get { return ((int)(this["DebugVerbosity"])); }
            set { this["DebugVerbosity"] = value; }
        }

        /// <summary>
        /// ConfirmDelete and DistributedModelRun both default to True; the other bool settings here
        /// default to False.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("True")]
        public bool ConfirmDelete
        {
            get { return ((bool)(this["ConfirmDelete"])); }
            set { this["ConfirmDelete"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("True")]
        public bool DistributedModelRun
        {
            get { return ((bool)(this["DistributedModelRun"])); }
            set { this["DistributedModelRun"] = value; }
        }

        /// <summary>
        /// This and the path and file settings that follow default to an empty string, not null. A
        /// check for an unset path therefore has to test for empty text.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string ProgramPath
        {
            get { return ((string)(this["ProgramPath"])); }
            set { this["ProgramPath"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string SnapPlusHomeDir
        {
            get { return ((string)(this["SnapPlusHomeDir"])); }
            set { this["SnapPlusHomeDir"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string MySnapPlusDataDir
        {
            get { return ((string)(this["MySnapPlusDataDir"])); }
            set { this["MySnapPlusDataDir"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string MyReportsDir
        {
            get { return ((string)(this["MyReportsDir"])); }
            set { this["MyReportsDir"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string MySnapPlusImportDir
        {
            get { return ((string)(this["MySnapPlusImportDir"])); }
            set { this["MySnapPlusImportDir"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string MySnapPlusExportDir
        {
            get { return ((string)(this["MySnapPlusExportDir"])); }
            set { this["MySnapPlusExportDir"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string MySnapPlusV1DataDir
        {
            get { return ((string)(this["MySnapPlusV1DataDir"])); }
            set { this["MySnapPlusV1DataDir"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string CommonApplicationDataDir
        {
            get { return ((string)(this["CommonApplicationDataDir"])); }
            set { this["CommonApplicationDataDir"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string ProgramFilesDir
        {
            get { return ((string)(this["ProgramFilesDir"])); }
            set { this["ProgramFilesDir"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string SnapPlusLookupDBFile
        {
            get { return ((string)(this["SnapPlusLookupDBFile"])); }
            set { this["SnapPlusLookupDBFile"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string SnapPlusSharedDBFile
        {
            get { return ((string)(this["SnapPlusSharedDBFile"])); }
            set { this["SnapPlusSharedDBFile"] = value; }
        }

        /// <summary>
        /// Same empty default. R2DataDir and R2DataBase are independent strings, so either one can
        /// be set while the other stays empty.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string R2DataDir
        {
            get { return ((string)(this["R2DataDir"])); }
            set { this["R2DataDir"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string R2DataBase
        {
            get { return ((string)(this["R2DataBase"])); }
            set { this["R2DataBase"] = value; }
        }

        /// <summary>
        /// Defaults to False, like LoadFinished and ColorBlindRed.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("False")]
        public bool CollectionIsSubfarm
        {
            get { return ((bool)(this["CollectionIsSubfarm"])); }
            set { this["CollectionIsSubfarm"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("False")]
        public bool ColorBlindRed
        {
            get { return ((bool)(this["ColorBlindRed"])); }
            set { this["ColorBlindRed"] = value; }
        }

        /// <summary>
        /// Default -1 rather than 0. Any code that uses this value as a count or an index gets a
        /// negative number until another value is saved.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("-1")]
        public int DisplayCropYearHistory
        {
            get { return ((int)(this["DisplayCropYearHistory"])); }
            set { this["DisplayCropYearHistory"] = value; }
        }

        /// <summary>
        /// Empty by default, so no sort column is named until one is saved.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string FieldSortColumn
        {
            get { return ((string)(this["FieldSortColumn"])); }
            set { this["FieldSortColumn"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string GrazingHerd
        {
            get { return ((string)(this["GrazingHerd"])); }
            set { this["GrazingHerd"] = value; }
        }

        /// <summary>
        /// The GridColumns settings hold one text each, empty by default. The daily log keeps a
        /// general entry and one each for fertilizer, grazing, lime, manure and CAFO manure, so
        /// each layout is remembered separately.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string GridColumnsDailyLog
        {
            get { return ((string)(this["GridColumnsDailyLog"])); }
            set { this["GridColumnsDailyLog"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string GridColumnsDailyLogFertilizer
        {
            get { return ((string)(this["GridColumnsDailyLogFertilizer"])); }
            set { this["GridColumnsDailyLogFertilizer"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string GridColumnsDailyLogGrazing
        {
            get { return ((string)(this["GridColumnsDailyLogGrazing"])); }
            set { this["GridColumnsDailyLogGrazing"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string GridColumnsDailyLogLime
        {
            get { return ((string)(this["GridColumnsDailyLogLime"])); }
            set { this["GridColumnsDailyLogLime"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string GridColumnsDailyLogManure
        {
            get { return ((string)(this["GridColumnsDailyLogManure"])); }
            set { this["GridColumnsDailyLogManure"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string GridColumnsDailyLogManureCAFO
        {
            get { return ((string)(this["GridColumnsDailyLogManureCAFO"])); }
            set { this["GridColumnsDailyLogManureCAFO"] = value; }
        }

        /// <summary>
        /// Same empty default for the manure analysis, nutrient applications by season, soil sample
        /// and soil test grids.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string GridColumnsManureAnalysisAvg
        {
            get { return ((string)(this["GridColumnsManureAnalysisAvg"])); }
            set { this["GridColumnsManureAnalysisAvg"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string GridColumnsManureAnalysisLog
        {
            get { return ((string)(this["GridColumnsManureAnalysisLog"])); }
            set { this["GridColumnsManureAnalysisLog"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string GridColumnsNutrientAppsBySeason
        {
            get { return ((string)(this["GridColumnsNutrientAppsBySeason"])); }
            set { this["GridColumnsNutrientAppsBySeason"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string GridColumnsSoilSamples
        {
            get { return ((string)(this["GridColumnsSoilSamples"])); }
            set { this["GridColumnsSoilSamples"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string GridColumnsSoilTests
        {
            get { return ((string)(this["GridColumnsSoilTests"])); }
            set { this["GridColumnsSoilTests"] = value; }
        }

        /// <summary>
        /// Stored as a double with a default of 0.5. The property only stores the number and does
        /// not check its range.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0.5")]
        public double SplitterDistanceSoilTest
        {
            get { return ((double)(this["SplitterDistanceSoilTest"])); }
            set { this["SplitterDistanceSoilTest"] = value; }
        }

        /// <summary>
        /// Same double and 0.5 default as SplitterDistanceSoilTest, kept separately for the manure
        /// analysis splitter.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0.5")]
        public double SplitterDistanceManureAnalysis
        {
            get { return ((double)(this["SplitterDistanceManureAnalysis"])); }
            set { this["SplitterDistanceManureAnalysis"] = value; }
        }

        /// <summary>
        /// Default 0, which as a tab index selects the first tab.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0")]
        public int ManageCropYearsTabIndex
        {
            get { return ((int)(this["ManageCropYearsTabIndex"])); }
            set { this["ManageCropYearsTabIndex"] = value; }
        }

        /// <summary>
        /// The rotation years and SnapDataYear all default to 0, which lies before any real crop
        /// year, and they are plain ints with no range check here.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0")]
        public int RotationStartYear
        {
            get { return ((int)(this["RotationStartYear"])); }
            set { this["RotationStartYear"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0")]
        public int RotationChangeStartYear
        {
            get { return ((int)(this["RotationChangeStartYear"])); }
            set { this["RotationChangeStartYear"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0")]
        public int RotationChangeEndYear
        {
            get { return ((int)(this["RotationChangeEndYear"])); }
            set { this["RotationChangeEndYear"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0")]
        public int SnapDataYear
        {
            get { return ((int)(this["SnapDataYear"])); }
            set { this["SnapDataYear"] = value; }
        }

        /// <summary>
        /// Dry fertilizer spreader defaults: capacity 10000, rate 100 and rate increment 0.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("10000")]
        public double FertilizerSpreaderDryCapacity
        {
            get { return ((double)(this["FertilizerSpreaderDryCapacity"])); }
            set { this["FertilizerSpreaderDryCapacity"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("100")]
        public double FertilizerSpreaderDryRate
        {
            get { return ((double)(this["FertilizerSpreaderDryRate"])); }
            set { this["FertilizerSpreaderDryRate"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0")]
        public double FertilizerSpreaderDryRateInc
        {
            get { return ((double)(this["FertilizerSpreaderDryRateInc"])); }
            set { this["FertilizerSpreaderDryRateInc"] = value; }
        }

        /// <summary>
        /// Unlike the fertilizer spreader, every manure spreader figure, dry and liquid, defaults
        /// to 0. A double division by one of these zeros gives infinity or NaN rather than an
        /// exception.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0")]
        public double ManureSpreaderDryCapacity
        {
            get { return ((double)(this["ManureSpreaderDryCapacity"])); }
            set { this["ManureSpreaderDryCapacity"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0")]
        public double ManureSpreaderDryRate
        {
            get { return ((double)(this["ManureSpreaderDryRate"])); }
            set { this["ManureSpreaderDryRate"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0")]
        public double ManureSpreaderDryRateInc
        {
            get { return ((double)(this["ManureSpreaderDryRateInc"])); }
            set { this["ManureSpreaderDryRateInc"] = value; }
        }

        /// <summary>
        /// The liquid manure spreader's capacity, rate and increment are stored apart from the dry
        /// values and also default to 0.
        /// </summary>
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0")]
        public double ManureSpreaderLiqCapacity
        {
            get { return ((double)(this["ManureSpreaderLiqCapacity"])); }
            set { this["ManureSpreaderLiqCapacity"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0")]
        public double ManureSpreaderLiqRate
        {
            get { return ((double)(this["ManureSpreaderLiqRate"])); }
            set { this["ManureSpreaderLiqRate"] = value; }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("0")]
        public double ManureSpreaderLiqRateInc
        {
            get { return ((double)(this["ManureSpreaderLiqRateInc"])); }
            set { this["ManureSpreaderLiqRateInc"] = value; }
        }
    }
}
