/*
 * Decides whether a TMDL batch run is possible by checking that a fixed set of input files exists
 * on the C: drive, the D: drive or both, and asks the user which drive to use. When D: is chosen,
 * it rewrites every path to that drive and creates the working folders. Dialog helpers collect
 * manure types, rates, spreading methods and seasons. SaveBatchSettings turns the screen
 * selections into tab-separated lines that begin with a "$Tag", SaveFile writes those lines, and
 * RestoreBatchSettings reads them back by tag. Cleanup methods drop soils that already have output
 * files from the grid and delete older runtime databases; two plain record classes hold manure
 * applications and formatted result rows.
 */
using SnapPlus.Logging;
using static SnapPlus.Logging.Syslog;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SnapPlus.Models.Exerciser.BatchProcesssing
{
    /// <summary>
    /// Holds the batch file and folder paths, the chosen drive and the manure-type flags. One
    /// instance carries state between calls: SetInstallToDdrive rewrites the path fields in place,
    /// and SelectManureOptions sets the flags that SelectManureRates and SelectSpreadMethods read
    /// afterwards.
    /// </summary>
    public class BatchInputFiles
    {
        /// <summary>
        /// Soil row built from a record that has already been split, taking each field by its
        /// position.
        /// </summary>
        public class TBatchSoilSource
        {
            public string County { get; set; }
            public string MapSymbol { get; set; }
            public string SoilSeries { get; set; }
            public double SlopeLength { get; set; }
            public double SlopeMin { get; set; }
            public double Slope { get; set; }
            public double SlopeMax { get; set; }
            public double InitialP { get; set; }
            public double OM { get; set; }
            public string Notes { get; set; }
            /// <summary>
            /// Reads parts[0] through parts[7] in order: three strings, then five numbers for
            /// SlopeLength, SlopeMin, Slope, SlopeMax and OM. A text that does not parse makes
            /// TryParse set f to 0, so that property becomes 0. An array with fewer than eight
            /// entries throws IndexOutOfRangeException.
            /// </summary>
            public TBatchSoilSource(string[] parts)
            {
                int index = 0;
                double f = 0;
                County = parts[index++];
                MapSymbol = parts[index++];
                SoilSeries = parts[index++];
                double.TryParse(parts[index++], out f);
                SlopeLength = f;
                double.TryParse(parts[index++], out f);
                SlopeMin = f;
                double.TryParse(parts[index++], out f);
                Slope = f;
                double.TryParse(parts[index++], out f);
                SlopeMax = f;
                double.TryParse(parts[index++], out f);
                OM = f;
            }
        }

        /// <summary>
        /// Field separator of the "$Tag" lines that SaveBatchSettings writes and
        /// RestoreBatchSettings splits; the two methods must agree on it.
        /// </summary>
        const string TAB = "\t";
        const string CRLF = "\r\n";

        /// <summary>
        /// Owner window passed to ShowDialog by the selection dialogs; SerMainForm can replace it
        /// after construction.
        /// </summary>
        Form mainForm { get; set; }

        /// <summary>
        /// Both flags start true, so SelectManureRates offers both rate groups and
        /// SelectSpreadMethods offers Inject until SelectManureOptions has run and returned OK.
        /// </summary>
        public bool isLiquid = true;    // is liquid selected in methods
        public bool isSolid = true;     // is solid selected in methods
        public bool isTmdlRun = false;  // tmdl installed at either C: or D:
        public bool isTmdlRunC = false; // is tmdl installed at C:
        public bool isTmdlRunD = false; // is tmdl installed at D:
        /// <summary>
        /// Each path is built by Properties.Settings.BatchPath from a relative part.
        /// CheckForTmdlRun tests these as the C: set, and SetInstallToDdrive swaps the drive letter
        /// in all of them once D: is chosen.
        /// </summary>
        public string TmdlFolder = Properties.Settings.BatchPath(@"");
        public string TmdlRuntime = Properties.Settings.BatchPath(@"MySnapPlusData\");       // base folder for all runtime databases
        public string TmdlInputs = Properties.Settings.BatchPath(@"InputsTmdl\");
        public string TmdlOutputs = Properties.Settings.BatchPath(@"out\");                  // folder for output records
        public string TmdlResults = Properties.Settings.BatchPath(@"Results\");              // folder for results to be processed by arcGis
        public string TmdlGDBPath = Properties.Settings.BatchPath(@"Inputs\");               // base path for output files
        public string TmdlGDBFileOrig = Properties.Settings.BatchPath(@"InputsTmdl\moses.SnapTmdl.gdb.orig");
        public string TmdlGDBFile = Properties.Settings.BatchPath(@"InputsTmdl\moses.SnapTmdl.gdb");
        public string TmdlGDBSoilsFile = Properties.Settings.BatchPath(@"InputsTmdl\RUSLE2_GDB_Soils.xlsx"); // look up file for GDB soils s-value
        public string TmdlBaseDBFile = Properties.Settings.BatchPath(@"InputsTmdl\Tmdl Template.snapDb");  // SNAP+ base db file
        public string TmdlHelpFile = Properties.Settings.BatchPath(@"TmdlProcessingDesign-UI.docx");     // help file with process descriptions
        public string TmdlLookupFile = Properties.Settings.BatchPath(@"InputsTmdl\SnapPlusLookupDataTmdl.sqlite");   // Lookup table of soils to GDB and SCS soils
        public string TmdlCropDefsFile = Properties.Settings.BatchPath(@"InputsTmdl\CropDefinitionsTmdl.xlsx");
        public string TmdlRotDefsFile = Properties.Settings.BatchPath(@"InputsTmdl\RotationDefinitionsTmdl.xlsx");
        public string TmdlSoilDefsFile = Properties.Settings.BatchPath(@"InputsTmdl\SoilDefinitionsTmdl.xlsx");

        /// <summary>
        /// Runs the installation check at once with standalone true, so creating the object can
        /// show message boxes and, when D: is kept, rewrite the paths and create folders.
        /// </summary>
        public BatchInputFiles(System.Windows.Forms.Form mainform)
        {
            this.mainForm = mainform;
            CheckForTmdlRun(true);
        }

        //-----------------------------------------------------
        // test for tmdl batch run availability and constraints
        //-----------------------------------------------------
        public bool CheckForTmdlRun(bool standalone)
        {
            // fc is true only when all eight required files exist at the configured paths; the &&
            // chain stops at the first missing file. TmdlHelpFile is not part of the check.
            bool fc = File.Exists(TmdlBaseDBFile)
                        && File.Exists(TmdlGDBFileOrig)
                        && File.Exists(TmdlGDBFile)
                        && File.Exists(TmdlGDBSoilsFile)
                        && File.Exists(TmdlLookupFile)
                        && File.Exists(TmdlCropDefsFile)
                        && File.Exists(TmdlRotDefsFile)
                        && File.Exists(TmdlSoilDefsFile);
            // The D: check uses the same paths with the drive letter swapped, so both drives must
            // keep the same folder layout under SnapProcessData.
            // The D: copy is looked for only when the batch folder setting is on C:.
            bool fd = TmdlBaseDBFile.StartsWith("C:")
                        && File.Exists(TmdlBaseDBFile.Replace("C:", "D:"))
                        && File.Exists(TmdlGDBFileOrig.Replace("C:", "D:"))
                        && File.Exists(TmdlGDBFile.Replace("C:", "D:"))
                        && File.Exists(TmdlGDBSoilsFile.Replace("C:", "D:"))
                        && File.Exists(TmdlLookupFile.Replace("C:", "D:"))
                        && File.Exists(TmdlCropDefsFile.Replace("C:", "D:"))
                        && File.Exists(TmdlRotDefsFile.Replace("C:", "D:"))
                        && File.Exists(TmdlSoilDefsFile.Replace("C:", "D:"));
            // Both flags are recorded first; the dialogs below may then clear one or both.
            isTmdlRunC = fc;
            isTmdlRunD = fd;
            isTmdlRun = (isTmdlRunC || isTmdlRunD);
            // Files were found on at least one drive; the branches below choose the drive or
            // cancel the batch run.
            if (isTmdlRun)
            {
                DialogResult result;
                // case both installed
                if (isTmdlRunC && isTmdlRunD)
                {
                    // The three-button prompt maps Yes to C:, No to D: and Cancel to no batch run
                    // at all.
                    string msg = "The TMDL batch files exist on both the C: and D: drives. \r\nUse the C: drive folders?" +
                        "\r\n\r\n\tYes - use the C: drive\r\n\tNo - use the D: drive\r\n\tCancel - Run Models Exerciser\r\n";
                    string msgtitle = "Batch installed on C: and D: drives.";
                    result = MessageBox.Show(msg, msgtitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    // Cancel clears all three flags, so the caller falls back to running the
                    // models exerciser.
                    if (result.Equals(DialogResult.Cancel))
                    {
                        this.isTmdlRun = false;
                        this.isTmdlRunC = false;
                        this.isTmdlRunD = false;
                        Syslog.Log.WriteEntry(msgtitle, "TMDL Batch installed: Run Models Exerciser", Syslog.Log.Info);
                    }
                    else
                    {
                        // Yes keeps C: by clearing the D: flag, and No keeps D: by clearing the C:
                        // flag, so exactly one drive flag stays set.
                        isTmdlRun = true;
                        if (result.Equals(DialogResult.Yes)) isTmdlRunD = false;
                        else isTmdlRunC = false;
                    }
                }
                else if (standalone)
                {
                    bool user = GetData.Data.IsUserMe("ModelExerciser:: Load", "", false);
                    if (!user)
                    {
                        string msg = "TMDL Batch is installed.";
                        // OK keeps the flags as they were found; Cancel clears all of them.
                        result = MessageBox.Show(this.mainForm, "Do you intend to do a TMDL batch run", msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.Cancel)
                        {
                            this.isTmdlRun = false;
                            this.isTmdlRunC = false;
                            this.isTmdlRunD = false;
                            Syslog.Log.WriteEntry(msg, "TMDL Batch installed: Run Models Exerciser", Syslog.Log.Info);
                        }
                    }
                }
                // Runs only when D: was kept. After the swap every path field points at D:, so a
                // later CheckForTmdlRun tests those D: paths as fc, and fd is false because
                // TmdlBaseDBFile no longer starts with "C:".
                if (isTmdlRunD) SetInstallToDdrive();
                // The runtime, inputs, outputs and results folders are created here only in the D:
                // case; a C: install must already have them.
                if (isTmdlRunD)
                {
                    // ensure output folder is present
                    if (!Directory.Exists(TmdlRuntime)) Directory.CreateDirectory(TmdlRuntime);
                    if (!Directory.Exists(TmdlInputs)) Directory.CreateDirectory(TmdlInputs);
                    if (!Directory.Exists(TmdlOutputs)) Directory.CreateDirectory(TmdlOutputs);
                    if (!Directory.Exists(TmdlResults)) Directory.CreateDirectory(TmdlResults);
                    Syslog.Log.WriteEntry("TMDL Batch db file found: " + TmdlBaseDBFile, "TMDL Batch Processing", Syslog.Log.Info);
                }
            }
            else
            {
                // Neither drive has the full file set; the warning names the base database path
                // even when a different file was the one missing.
                isTmdlRun = false;
                Syslog.Log.WriteEntry("TMDL Batch file not found: " + TmdlBaseDBFile, "NO - TMDL Batch Processing", Syslog.Log.Warning);
            }
            // Recomputed from the drive flags so the return value matches what the dialogs left
            // set; for example, Cancel in the single-drive prompt returns false.
            isTmdlRun = (isTmdlRunC || isTmdlRunD);
            return this.isTmdlRun;
        }

        /// <summary>
        /// Replaces every "C:" in each path field with "D:", including TmdlFolder and TmdlHelpFile,
        /// which the existence checks do not test. Paths already on D: are left unchanged.
        /// </summary>
        private void SetInstallToDdrive()
        {
            TmdlFolder = TmdlFolder.Replace("C:", "D:");
            TmdlRuntime = TmdlRuntime.Replace("C:", "D:");
            TmdlInputs = TmdlInputs.Replace("C:", "D:");
            TmdlOutputs = TmdlOutputs.Replace("C:", "D:");
            TmdlResults = TmdlResults.Replace("C:", "D:");
            TmdlBaseDBFile = TmdlBaseDBFile.Replace("C:", "D:");
            TmdlGDBFileOrig = TmdlGDBFileOrig.Replace("C:", "D:");
            TmdlGDBFile = TmdlGDBFile.Replace("C:", "D:");
            TmdlGDBSoilsFile = TmdlGDBSoilsFile.Replace("C:", "D:");
            TmdlLookupFile = TmdlLookupFile.Replace("C:", "D:");
            TmdlHelpFile = TmdlHelpFile.Replace("C:", "D:");
            TmdlCropDefsFile = TmdlCropDefsFile.Replace("C:", "D:");
            TmdlRotDefsFile = TmdlRotDefsFile.Replace("C:", "D:");
            TmdlSoilDefsFile = TmdlSoilDefsFile.Replace("C:", "D:");
        }

        /// <summary>
        /// Replaces the owner window used by the selection dialogs.
        /// </summary>
        public void SerMainForm(Form mf)
        {
            mainForm = mf;
        }

        // combo-box for method options within tmdl batch run
        public List<string> SelectManureOptions()
        {
            // On Cancel the flags keep their previous values and an empty list is returned.
            List<string> options = new List<string>();
            options.Add("Liquid");
            options.Add("Solid");
            options.Add("Liquid and Solid");
            DialogComboBox displayDialog = new DialogComboBox("Any combination", "", options);
            displayDialog.SetTopCaption("Select Manure types for this run");
            List<string> selections = new List<string>();
            if (displayDialog.ShowDialog(mainForm) == DialogResult.OK)
            {
                selections = displayDialog.GetResults();
                // "Liquid" and "Liquid and Solid" start with "Liquid", and "Solid" and "Liquid and
                // Solid" end with "Solid". Picking only "Liquid and Solid" therefore sets both
                // flags, and picking only "Solid" sets isLiquid to false.
                this.isLiquid = selections.FindIndex((f) => f.StartsWith("Liquid")) >= 0;
                this.isSolid = selections.FindIndex((f) => f.EndsWith("Solid")) >= 0;
            }
            return selections;
        }
        public List<string> SelectManureRates()
        {
            // The option list depends on the flags from SelectManureOptions, so call that first.
            // The header texts are added as ordinary options; for example, with isSolid false the
            // list is "Manure Storage rates" followed by the eight liquid rates.
            List<string> options = new List<string>();
            if (isLiquid)
            {
                options.Add("Manure Storage rates");
                options.Add("6,000");
                options.Add("8,000");
                options.Add("10,000");
                options.Add("12,000");
                options.Add("14,000");
                options.Add("16,000");
                options.Add("18,000");
                options.Add("20,000");
            }
            if (isSolid)
            {
                options.Add("Daily Haul rates");
                options.Add("2");
                options.Add("4");
                options.Add("6");
                options.Add("8");
                options.Add("10");
                options.Add("12");
                options.Add("14");
                options.Add("16");
                options.Add("18");
                options.Add("20");
            }
            DialogComboBox displayDialog = new DialogComboBox("Any combination", "", options);
            displayDialog.SetTopCaption("Select Manure rates for this run");
            // Cancel returns an empty list; OK returns whatever DialogComboBox.GetResults gives,
            // header texts included if they were picked.
            List<string> selections = new List<string>();
            if (displayDialog.ShowDialog(mainForm) == DialogResult.OK)
            {
                selections = displayDialog.GetResults();
            }
            return selections;
        }
        public List<string> SelectSpreadMethods()
        {
            List<string> options = new List<string>();
            // Inject is offered only when liquid manure is on; Incorp and Surface are always
            // offered.
            if (isLiquid) options.Add("Inject");
            options.Add("Incorp");
            options.Add("Surface");
            DialogComboBox displayDialog = new DialogComboBox("Any combination", "No Inject for solids", options);
            displayDialog.SetTopCaption("Select Manure spreading methods");
            List<string> selections = new List<string>();
            if (displayDialog.ShowDialog(mainForm) == DialogResult.OK)
            {
                selections = displayDialog.GetResults();
            }
            return selections;
        }
        public List<string> SelectManureSeasons()
        {
            // Each option is a whole season combination kept as one comma-separated string, and
            // the selections come back as those same strings.
            List<string> options = new List<string>();
            options.Add("Fall, Spring");
            options.Add("Fall, Winter, Spring");
            options.Add("Fall, Spring, Summer");
            options.Add("Fall, Winter, Spring, Summer");
            DialogComboBox displayDialog = new DialogComboBox("Any combination", "", options);
            displayDialog.SetTopCaption("Select Manure spreading seasons");
            List<string> selections = new List<string>();
            if (displayDialog.ShowDialog(mainForm) == DialogResult.OK)
            {
                selections = displayDialog.GetResults();
            }
            return selections;

        }

        //-----------------------------------------------------------------
        // Obtain the checkbox selections identified as selected by user
        //-----------------------------------------------------------------
        public List<string> SaveBatchSettings(string ScenarioName, DataGridView grid, List<BatchRotation> SelectedRotations,
                GroupBox gbContour, GroupBox gbSoilTestP, GroupBox gbManureSources, GroupBox gbSpreadLiquid,
                GroupBox gbSpreadSolid, GroupBox gbSpreadFertilizer, CheckedListBox clbRatesLiq, CheckedListBox clbRatesSolid,
                CheckedListBox clbSeasons)
        {
            // BatchUtilities.GetSelectedItems reads the checked items of each group box and
            // checked list. The output is one $Scenario line, then one $Soils line per grid row,
            // one $Rotation line per rotation, and one line per selected item of each group.
            // RestoreBatchSettings dispatches by tag, so it does not depend on this order.
            BatchUtilities bu = new BatchUtilities();
            List<string> selectedContour = bu.GetSelectedItems(gbContour);
            List<string> selectedSoilTestP = bu.GetSelectedItems(gbSoilTestP);
            List<string> selectedManureSources = bu.GetSelectedItems(gbManureSources);
            List<string> selectedSpreadLiquid = bu.GetSelectedItems(gbSpreadLiquid);
            List<string> selectedSpreadSolid = bu.GetSelectedItems(gbSpreadSolid);
            List<string> selectedSpreadFertilizer = bu.GetSelectedItems(gbSpreadFertilizer);
            List<string> selectedRatesLiq = bu.GetSelectedItems(clbRatesLiq);
            List<string> selectedRatesSolid = bu.GetSelectedItems(clbRatesSolid);
            List<string> selectedSeasons = bu.GetSelectedItems(clbSeasons);
            List<string> settings = new List<string>();
            // content of run to produce scenario asset
            settings.Add("$Scenario" + TAB + ScenarioName);
            foreach (DataGridViewRow dr in grid.Rows)
            {
                try
                {
                    // Cells are read by column name. A null Value throws on ToString, and the
                    // catch logs the error and drops only that row, so a row with any empty
                    // required cell is missing from the output.
                    string soils = "$Soils" + TAB + dr.Cells["BatchCounty"].Value.ToString() + TAB
                        + dr.Cells["BatchMapSymbol"].Value.ToString() + TAB
                        + dr.Cells["BatchSoilSeries"].Value.ToString() + TAB
                        + dr.Cells["BatchSlopeLength"].Value.ToString() + TAB
                        + dr.Cells["BatchSlopeMin"].Value.ToString() + TAB
                        + dr.Cells["BatchSlope"].Value.ToString() + TAB
                        + dr.Cells["BatchSlopeMax"].Value.ToString() + TAB
                        + dr.Cells["BatchInitialP"].Value.ToString() + TAB
                        + dr.Cells["BatchOM"].Value.ToString();
                    // Notes is optional. The TrimEnd removes trailing tabs, so an empty Notes text
                    // leaves the line ending in the OM value with no dangling tab.
                    if (dr.Cells["BatchNotes"].Value != null) soils += TAB + dr.Cells["BatchNotes"].Value.ToString();
                    soils = soils.TrimEnd('\t');
                    settings.Add(soils);
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry("BatchInputFiles::SaveBatchSettings()", ex.Message, Syslog.Log.Error);
                }
            }
            foreach (BatchRotation br in SelectedRotations)
            {
                string cropset = "";
                // cropset begins with TAB and is appended after another TAB, so a rotation with
                // crops A and B becomes "$Rotation\tName\tAbbr\t\tA\tB", with an empty field
                // before the first crop. RestoreBatchSettings reads only the name and
                // abbreviation.
                foreach (BatchCrop bc in br.RotationCrops) cropset += TAB + bc.CropName;
                settings.Add("$Rotation" + TAB + br.RotationName + TAB + br.RotationAbbr + TAB + cropset);
            }
            foreach (string sc in selectedContour) settings.Add("$Contour" + TAB + sc);
            foreach (string stp in selectedSoilTestP) settings.Add("$SoilTestP" + TAB + stp);
            foreach (string ssl in selectedSpreadLiquid) settings.Add("$SpreadLiquid" + TAB + ssl);
            foreach (string sss in selectedSpreadSolid) settings.Add("$SpreadSolid" + TAB + sss);
            foreach (string ssf in selectedSpreadFertilizer) settings.Add("$SpreadFertilizer" + TAB + ssf);
            foreach (string sms in selectedManureSources) settings.Add("$ManureSource" + TAB + sms);
            // Only texts that parse as a double and are not negative are kept, which drops header
            // options from SelectManureRates such as "Manure Storage rates". The trimmed text is
            // written, not the parsed number. double.TryParse allows thousands separators, so
            // under a culture with comma grouping "6,000" passes and is stored as "6,000".
            foreach (string sscr in selectedRatesLiq)
            {
                string test = sscr.Trim();
                double v;
                if (double.TryParse(test, out v))
                {
                    if (!string.IsNullOrWhiteSpace(test) && v >= 0) settings.Add("$RateLiquid" + TAB + test);
                }
            }
            foreach (string sscr in selectedRatesSolid)
            {
                string test = sscr.Trim();
                double v;
                if (double.TryParse(test, out v))
                {
                    if (!string.IsNullOrWhiteSpace(test) && v >= 0) settings.Add("$RateSolid" + TAB + test);
                }
            }
            // Seasons are filtered only for blank text and "0"; for example, "Fall, Spring" is
            // written as "$Seasons\tFall, Spring".
            foreach (string ss in selectedSeasons)
            {
                string test = ss.Trim();
                if (!string.IsNullOrWhiteSpace(test) && test != "0") settings.Add("$Seasons" + TAB + test);
            }

            return settings;
        }
        /// <summary>
        /// CheckedIndices is copied into an ArrayList first because unchecking an item changes that
        /// collection, and enumerating it directly while it changes would throw.
        /// </summary>
        private void ClearClecklistBox(CheckedListBox clb)
        {
            foreach (int i in new System.Collections.ArrayList(clb.CheckedIndices))
            {
                clb.SetItemChecked(i, false);
            }
        }
        private void ClearClecklistBoxes(CheckedListBox clbRatesLiq, CheckedListBox clbRatesSolid, CheckedListBox clbSeasons)
        {
            ClearClecklistBox(clbSeasons);
            ClearClecklistBox(clbRatesLiq);
            ClearClecklistBox(clbRatesSolid);
        }
        /// <summary>
        /// Each child control is cast to RadioButton, so a group box holding any other control type
        /// throws InvalidCastException.
        /// </summary>
        private void ClearRadioGroupSelections(GroupBox rgb)
        {
            foreach (object obj in rgb.Controls)
            {
                RadioButton rb = (RadioButton)obj;
                rb.Checked = false;
            }
        }
        // presumes radio buttons
        private void ClearRadioGroupBoxes(GroupBox gbContour, GroupBox gbSoilTestP, GroupBox gbManureSources, GroupBox gbSpreadLiquid,
                                GroupBox gbSpreadSolid, GroupBox gbSpreadFertilizer)
        {
            ClearRadioGroupSelections(gbContour);
            ClearRadioGroupSelections(gbSoilTestP);
            ClearRadioGroupSelections(gbManureSources);
            ClearRadioGroupSelections(gbSpreadLiquid);
            ClearRadioGroupSelections(gbSpreadSolid);
            ClearRadioGroupSelections(gbSpreadFertilizer);
        }
        //-----------------------------------------------------------------
        // Restore the screen selections from a saved batch settings file
        //-----------------------------------------------------------------
        public List<string> RestoreBatchSettings(string filePath, DataGridView grid, List<BatchRotation> SelectedRotations,
                GroupBox gbContour, GroupBox gbSoilTestP, GroupBox gbManureSources, GroupBox gbSpreadLiquid,
                GroupBox gbSpreadSolid, GroupBox gbSpreadFertilizer, CheckedListBox clbRatesLiq, CheckedListBox clbRatesSolid,
                CheckedListBox clbSeasons, out string ScenarioName, out List<string> soils)
        {
            // If the open dialog is cancelled, the method returns an empty buffer and empty outs
            // without touching the screen.
            ScenarioName = "";
            List<string> buffer = new List<string>();
            soils = new List<string>();
            string tf = ".txt";
            OpenFileDialog save = new OpenFileDialog();
            save.InitialDirectory = filePath;
            save.FileName = "";
            save.Filter = "Batch Settings Files (*" + tf + ")| *" + tf;
            save.DefaultExt = ".txt";
            DialogResult result = save.ShowDialog();
            if (result != DialogResult.OK) return buffer;
            // deserialize into screen selections
            BatchUtilities bu = new BatchUtilities();
            // rc numbers the restored rotations from 1 in file order; the ids are not read from
            // the file.
            int rc = 0;
            // The screen is cleared before reading so the restored selections replace earlier ones
            // instead of adding to them.
            SelectedRotations.Clear();
            ClearClecklistBoxes(clbRatesLiq, clbRatesSolid, clbSeasons);
            ClearRadioGroupBoxes(gbContour, gbSoilTestP, gbManureSources, gbSpreadLiquid,
                                gbSpreadSolid, gbSpreadFertilizer);
            grid.Rows.Clear();
            List<string> rates = new List<string>();
            List<string> liquids = new List<string>();
            List<string> seasons = new List<string>();
            // Each line is split on tabs and dispatched by a case-insensitive prefix of its first
            // field; the first matching branch wins. Lines with an unknown tag are still added to
            // the returned buffer but are otherwise ignored.
            foreach (string line in File.ReadLines(save.FileName))
            {
                buffer.Add(line);
                string[] parts = line.Split('\t');
                if (parts[0].StartsWith("$Scenario", StringComparison.OrdinalIgnoreCase))
                {
                    ScenarioName = parts[1];
                }
                else if (parts[0].StartsWith("$Rot", StringComparison.OrdinalIgnoreCase))
                {
                    // $Rotation" + br.RotationName + TAB + br.RotationAbbr + TAB + cropset
                    //   only the rotation id, name and abbreviation are restored
                    string name = parts[1];
                    string abbr = parts[2];
                    BatchRotation br = new BatchRotation(++rc, name, abbr);
                    SelectedRotations.Add(br);
                }
                else if (parts[0].StartsWith("$Soils", StringComparison.OrdinalIgnoreCase))
                {
                    // display shows these columns:
                    // County; Map Symbol; Soil Series; Slope Length1 min; Slope1; Slope Length1 max; OM; Soil Test P
                    // soils are stored in a list
                    // use the totalKeyName as a key to the soil in later searches
                    string totalKeyName = parts[1];
                    // The key joins every field after the tag with "_", notes included; for
                    // example, "$Soils\tDane\tAbB\tPlano\t300" gives "Dane_AbB_Plano_300".
                    for (int i = 2; i < parts.Length; i++) totalKeyName += "_" + parts[i];
                    soils.Add(totalKeyName);
                }
                else if (parts[0].StartsWith("$Contour", StringComparison.OrdinalIgnoreCase))
                {
                    bu.SetSelectedItem(gbContour, parts[1]);
                }
                else if (parts[0].StartsWith("$SoilTestP", StringComparison.OrdinalIgnoreCase))
                {
                    bu.SetSelectedItem(gbSoilTestP, parts[1]);
                }
                else if (parts[0].StartsWith("$SpreadLiq", StringComparison.OrdinalIgnoreCase))
                {
                    bu.SetSelectedItem(gbSpreadLiquid, parts[1]);
                }
                else if (parts[0].StartsWith("$SpreadSol", StringComparison.OrdinalIgnoreCase))
                {
                    bu.SetSelectedItem(gbSpreadSolid, parts[1]);
                }
                else if (parts[0].StartsWith("$SpreadFert", StringComparison.OrdinalIgnoreCase))
                {
                    bu.SetSelectedItem(gbSpreadFertilizer, parts[1]);
                }
                else if (parts[0].StartsWith("$Rate", StringComparison.OrdinalIgnoreCase))
                {
                    // Every value after the tag is collected. "$RateLiq" lines go into rates, and
                    // the other "$Rate" lines go into liquids, which is applied to clbRatesSolid
                    // below.
                    List<string> Rates = new List<string>();
                    for (int i = 1; i < parts.Length; i++)
                    {

                        if (parts[0].StartsWith("$RateLiq"))
                            rates.Add(parts[i]);
                        else
                            liquids.Add(parts[i]);
                    }
                }
                else if (parts[0].StartsWith("$Seasons", StringComparison.OrdinalIgnoreCase))
                {
                    for (int i = 1; i < parts.Length; i++)
                    {
                        seasons.Add(parts[i]);
                    }
                }
                else if (parts[0].StartsWith("$ManureSource", StringComparison.OrdinalIgnoreCase))
                {
                    bu.SetSelectedItem(gbManureSources, parts[1]);
                }
                else
                {
                }
            }
            // The checked lists are set only after the whole file is read because rates and
            // seasons can come from many lines.
            bu.SetSelectedItems(clbRatesLiq, rates);
            bu.SetSelectedItems(clbRatesSolid, liquids);
            bu.SetSelectedItems(clbSeasons, seasons);
            return buffer;
        }

        public void SaveFile(string filePath, string fileName, string fileExtention, List<string> lines)
        {
            // Trims spaces and leading or trailing dots; for example, " .run1. " becomes "run1". A
            // name with any invalid file-name character is dropped entirely, so the dialog opens
            // with an empty name.
            fileName = fileName.Trim().TrimStart('.').TrimEnd('.');
            char[] invalidChars = Path.GetInvalidFileNameChars();
            bool hasBadChars = fileName.Any(c => invalidChars.Contains(c));
            if (hasBadChars) fileName = "";
            // A blank extension defaults to ".txt"; otherwise the trimmed extension is used for
            // both the filter and the default extension.
            if (string.IsNullOrWhiteSpace(fileExtention)) fileExtention = ".txt"; else fileExtention = fileExtention.Trim();
            SaveFileDialog save = new SaveFileDialog();
            save.InitialDirectory = filePath;
            save.FileName = fileName;
            save.Filter = "Batch Settings Files (*" + fileExtention + ")| *" + fileExtention;
            save.DefaultExt = fileExtention;
            DialogResult result = save.ShowDialog();
            // The file is written only on OK; Cancel writes nothing.
            if (result == DialogResult.OK)
            {
                fileName = save.FileName.Trim();
                SaveToFile(fileName, lines);
            }
        }
        public void SaveToFile(string fileName, List<string> lines)
        {
            // With append false, an existing file is overwritten. Each list entry becomes one
            // line, and the writer is flushed before it is disposed.
            using (StreamWriter strout = new StreamWriter(fileName, false))
            {
                foreach (string line in lines)
                {
                    strout.WriteLine(line);
                }
                strout.Flush();
            }
        }
        /// <summary>
        /// Collects distinct soil keys from the output CSV names and removes the grid rows whose
        /// first three cells match those keys. It returns all the keys it found.
        /// </summary>
        public List<string> PurgeOutputSoils(DataGridView grid)
        {
            string path = TmdlOutputs;
            DirectoryInfo di = new DirectoryInfo(path);
            // Files are ordered newest first by creation time, so each key appears in records in
            // the order its first file was met in that sequence.
            FileInfo[] files = di.GetFiles("*.csv").OrderByDescending(p => p.CreationTime).ToArray();
            // extract the soil string from parts 3 to 5 after breaking the file name at _
            // ignore duplications
            string[] parts;
            List<string> records = new List<string>();
            foreach (FileInfo file in files)
            {
                string filename = file.Name.Replace(TmdlOutputs, "");
                parts = filename.Split('_');
                // Only names with at least eight underscore-separated parts are used; for example,
                // "a_b_c_Dane_AbB_Plano_x_y.csv" gives the key "Dane_AbB_Plano". Shorter names are
                // skipped, and a key already in records is not added again.
                if (parts.Length > 7)
                {
                    var c = parts[3]; var s = parts[4]; var e = parts[5];
                    string soil = c + "_" + s + "_" + e;
                    if (records.FindIndex(f => f.Equals(soil)) < 0) records.Add(soil);
                }
            }
            // loop skipping zero - should be _header_ included in records
            for (int i = 1; i < records.Count; i++)
            {
                // if it exists in the datagrid, remove the row
                parts = records[i].Split('_');
                // Grid cells 0, 1 and 2 are compared by position with each key's three pieces.
                // Only the first matching row is removed, then the search moves to the next key.
                // Records are matched from index 1 on, so the first record is returned but never
                // compared.
                string c = parts[0]; string s = parts[1]; string e = parts[2];
                for (int r = 0; r < grid.RowCount; r++)
                {
                    DataGridViewRow dr = grid.Rows[r];
                    string count = dr.Cells[0].Value.ToString();
                    string symbol = dr.Cells[1].Value.ToString();
                    string series = dr.Cells[2].Value.ToString();
                    if (count.Equals(c) && symbol.Equals(s) && series.Equals(e))
                    {
                        grid.Rows.RemoveAt(r);
                        break;
                    }
                }
            }
            // The list holds every distinct key, including the first one, which was not used for
            // removal.
            return records;
        }
        /// <summary>
        /// Keeps the two newest .snapDb files in the runtime folder by creation time and deletes
        /// the rest.
        /// </summary>
        public string PurgeRuntimeDatabases()
        {
            string path = TmdlRuntime;
            DirectoryInfo di = new DirectoryInfo(path);
            FileInfo[] files = di.GetFiles("*.snapDb").OrderByDescending(p => p.CreationTime).ToArray();
            int count = files.Length;
            string msg = "no files deleted.";
            // For example, 5 files gives "3 of 5 files deleted.", and two or fewer files give "no
            // files deleted."
            if (count > 2) msg = (count - 2).ToString() + " of " + count.ToString() + " files deleted.";
            List<string> records = new List<string>();
            for (int i = 2; i < files.Length; i++)
            {
                FileInfo file = files[i];
                string path2 = file.DirectoryName + "\\" + file.Name;
                records.Add(file.Name);
                // Deletes are not wrapped in a try block, so a failed delete throws before the
                // message box is shown.
                File.Delete(path2);
            }
            // The text shown in the message box is also the return value.
            MessageBox.Show(msg, "Purge databases", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return msg;
        }

    }

    /// <summary>
    /// The constructor sets five properties; ID and IsSolid stay 0 and false until a caller assigns
    /// them.
    /// </summary>
    public class BatchManureApplication
    {
        public int ID { get; set; }
        public int CropYear { get; set; }
        public string SourceName { get; set; }
        public int SeasonCode { get; set; }
        public int SpreadMethodCode { get; set; }
        public double ApplicationRate { get; set; }
        public bool IsSolid { get; set; }
        public BatchManureApplication(int cropYear, string sourcename, int seasoncode, int spreadmethod, double rate)
        {
            CropYear = cropYear;
            SourceName = sourcename;
            SeasonCode = seasoncode;
            SpreadMethodCode = spreadmethod;
            ApplicationRate = rate;
        }
    }
    /// <summary>
    /// One batch result row with every value already formatted as a string for CSV output.
    /// </summary>
    public class BatchResults
    {
        const string COMMA = ",";
        public int ID { get; set; }
        public string ManureRate { get; set; }
        public string FertilizerRate { get; set; }
        public string County { get; set; }
        public string SoilSymbol { get; set; }
        public string SoilSeries { get; set; }
        public string Crop { get; set; }
        public string Cover { get; set; }
        public string Tillage { get; set; }
        public string Density { get; set; }
        public string Rotational { get; set; }
        public string SoiltestP { get; set; }
        public string Slope { get; set; }
        public string OM { get; set; }
        public string Erosion { get; set; }
        public string SoilT { get; set; }
        public string SolublePI { get; set; }
        public string PI { get; set; }
        public string SCI { get; set; }
        public string ffCN { get; set; }
        public string Contour { get; set; }
        public string CsvLine { get; set; }
        public BatchResults(int id, double manurerate, double fertilizerrate,
            string county, string soilsymbol, string soilseries, string crop, string cover, string tillageabbr,
            string density, string rotational, double soiltestp, double slope, double om,
            double erosion, double soilt, double solublepi, double pi, double sci, double ffcc, int contour)
        {
            // "#0.#" rounds to at most one decimal, so 12.34 gives "12.3" and 0.04 gives "0".
            // "#0.######" keeps up to six decimals without trailing zeros, so 0.1234567 gives
            // "0.123457". "N0" prints the integer with the current culture's group separators.
            string num0 = "N0";
            string num1 = "#0.#";
            string num2 = "#0.######";
            ID = id;
            County = county;
            SoilSymbol = soilsymbol;
            SoilSeries = soilseries;
            Crop = crop;
            Cover = cover;
            Tillage = tillageabbr;
            Density = density;
            Rotational = rotational;
            ManureRate = manurerate.ToString(num1);
            FertilizerRate = fertilizerrate.ToString(num1);
            SoiltestP = soiltestp.ToString(num1);
            Slope = slope.ToString(num1);
            OM = om.ToString(num1);
            Erosion = erosion.ToString(num2);
            SoilT = soilt.ToString(num2);
            SolublePI = solublepi.ToString(num2);
            PI = pi.ToString(num2);
            SCI = sci.ToString(num2);
            Contour = contour.ToString(num0);
        }
        /// <summary>
        /// Appends the fields in a fixed order, from ID first to Contour last, each followed by a
        /// comma, then trims the trailing commas. The values are inserted as they are, without
        /// quoting.
        /// </summary>
        private void buildCSV()
        {
            CsvLine = "";
            appendToCSV(ID.ToString());
            appendToCSV(ManureRate);
            appendToCSV(FertilizerRate);
            appendToCSV(County);
            appendToCSV(SoilSymbol);
            appendToCSV(SoilSeries);
            appendToCSV(Crop);
            appendToCSV(Cover);
            appendToCSV(Tillage);
            appendToCSV(Density);
            appendToCSV(Rotational);
            appendToCSV(SoiltestP);
            appendToCSV(Slope);
            appendToCSV(OM);
            appendToCSV(Erosion);
            appendToCSV(SoilT);
            appendToCSV(SolublePI);
            appendToCSV(PI);
            appendToCSV(SCI);
            appendToCSV(Contour);
            CsvLine = CsvLine.TrimEnd(',');
        }
        private void appendToCSV(string value)
        {
            CsvLine += value + COMMA;
        }
    }
}
