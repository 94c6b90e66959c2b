/*
 * Sets up the form's batch mode and decides whether a batch run happens at all. CheckForBatchRun
 * looks for the batch files on C:, and on D: as well when the configured paths are on C:. It asks
 * the user when needed, points all batch paths at D: through SetInstallToDdrive, creates the
 * working folders and then calls EnableBatchUI. InitBatch prepares the batch tab, loads lookup
 * data, soils, crops and rotations, and finally starts timerBatch. The isBatchRun and isTmdlRun
 * flags are shared with the UI methods, which show, hide and resize controls from them.
 */
using System;
using SnapPlus.Logging;
using System.IO;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Models;
using SnapPlus.Utility;

namespace SnapPlus.Models.Exerciser
{
    public partial class ModelsExerciser : Form
    {
        // multi-batch looper
        private void ModelsExerciser_Shown(object sender, EventArgs e)
        {

            // Setup is deferred to the Shown event, so it runs once the form is on screen.
            SetupBackGround();
        }
        private void InitBatch()
        {
            // Unhooking the handler keeps later Shown events from calling SetupBackGround again.
            Shown -= new EventHandler(ModelsExerciser_Shown);

            MainTab.SelectedTab = this.tabPageBatch;
            MainTab.Refresh();
            dataGridViewBatch.Refresh();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
            batchTimer.Reset();
            this.labelFarm.Click -= new System.EventHandler(this.labelFarm_Click);
            this.comboBoxA2809_VersionYear.SelectedItem = "2013";
            cleanPaths();
            // Lookup data must be loaded before the county list and manure-production lookups
            // below, which read it.
            SnapPlus.LookupDataAccess.Data.Init(LookupDatabasePath);
            theCounties = GetLookup.Data.fillCountyNamesList();

            string theStartUpPath = System.Windows.Forms.Application.StartupPath;

            // dailyManurePerAU is set only when this row exists; otherwise it keeps its earlier
            // value.
            LookupDAL.MiscData_ManureProduction dairyCowsDryRow = LookupDataAccess.Data.MiscData_ManureProductionList.Find(m => m.AnimalLabel.Equals("Dairy Dry Cows 1000 lbs", StringComparison.OrdinalIgnoreCase));
            if (dairyCowsDryRow != null)
            {
                dailyManurePerAU = (float)dairyCowsDryRow.Rate;
            }

            string importStatus;
            // Each import step has its own try, so a failure is logged through TraceProgress and
            // the next step still runs.
            try
            {
                GetBatchSoils();
                TraceProgress("Success::GetBatchSoils()", System.Diagnostics.EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                TraceProgress("Failure::GetBatchSoils();\r\n" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }

            // Reset so that if the import throws, the status line below is built from an empty
            // string.
            importStatus = "";
            try
            {
                importStatus = ImportCropsAndRotations(false);
                TraceProgress("Success::ImportCropsAndRotations() " + importStatus, System.Diagnostics.EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                TraceProgress("Failure::ImportCropsAndRotations()\r\n" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }

            try
            {
                // Replaces the Imported prefix with a soil count; with 12 bundles, Imported 5
                // crops becomes Loaded 12 soils, 5 crops. A null BatchBundles throws here and is
                // logged.
                InitialLoadStatus = importStatus.Replace("Imported ", "Loaded " + BatchBundles.Length.ToString() + " soils, ");
            }
            catch (Exception ex)
            {
                TraceProgress("Failure::BatchBundles()\r\n" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }

            mergedToolStripMenuItem.Visible = GetData.Data.IsUserMe("InitBatch()", "", false);
            // The timer is enabled last, after all data above has been loaded or its failure
            // logged.
            timerBatch.Enabled = true;
        }
        private void EnableBatchUI(bool state)
        {
            // Stores the state in isBatchRun, which the other UI methods read; the status strip is
            // shown exactly when the batch panels are hidden.
            isBatchRun = state;
            statusStrip1.Visible = !isBatchRun;
            panelBatchHeader.Visible = isBatchRun;
            panelBatchFooter.Visible = isBatchRun;
            panelBatchStatus.Visible = isBatchRun;
            dataGridViewBatch.Visible = isBatchRun;

            // TMDL specific
            checkBoxContour.Visible = !isTmdlRun;
            // TMDL runs hide the start-year and A2809 version controls along with the contour
            // checkbox.
            labelStartYear.Visible = !isTmdlRun;
            numericUpDownStartYear.Visible = !isTmdlRun;
            labelA2809.Visible = !isTmdlRun;
            comboBoxA2809_VersionYear.Visible = !isTmdlRun; ;


            HelpButton = isBatchRun;

            //batchTabs
            if (isBatchRun)
            {
                // Docking is set only when turning batch mode on; turning it off leaves the
                // docking as it was.
                dataGridViewBatch.Dock = DockStyle.Fill;
                BatchStatus.Dock = DockStyle.Fill;
            }

            // Header layout is updated before the tabs, and a failure in EnableBatchTabs is only
            // logged.
            UpdateHeaderPanelUI();
            try
            {
                EnableBatchTabs(isBatchRun); TraceProgress("Success::EnableBatchTabs(" + isBatchRun.ToString() + ")", System.Diagnostics.EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                TraceProgress("Failure::EnableBatchTabs(" + isBatchRun.ToString() + ")\r\n" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }
        private void UpdateHeaderPanelUI()
        {
            // Only TMDL runs change the layout; the moves are relative to current positions, so
            // each further call shifts the controls again.
            if (isTmdlRun)
            {
                this.Width = 1024;
                this.Height = 630;
                //// move debug panel
                labelDebugLevel.Top = labelDebugLevel.Top - 4;
                labelDebugLow.Top = labelDebugLevel.Top;
                labelDebugHigh.Top = labelDebugLevel.Top;

                // move Field counts to more convenient places
                FieldCount.Top = FarmName.Top;
                labelFieldCount.Top = labelFarm.Top;
                panelDegugLevel.Left = panelDegugLevel.Left + 150;
                // FieldCount is placed left of the debug panel with a gap of
                // SELECTED_ACRES_SPREADABLE, and its label 5 pixels further left.
                FieldCount.Left = panelDegugLevel.Left - FieldCount.Width - SELECTED_ACRES_SPREADABLE;
                labelFieldCount.Left = FieldCount.Left - labelFieldCount.Width - 5;

                // now ensure BatchGrid columns thru note fit on screen
                int slopeMinWidth = BatchSlopeMin.Width + BatchNotes.Width;
                // The slope-min and notes widths are shared out in quarters; with 80 and 120 the
                // total is 200, so county and map symbol each gain 50, soil series gains 100, and
                // the status panel gains 50.
                int adjustWidth = slopeMinWidth / 4;
                BatchCounty.Width += adjustWidth;
                BatchMapSymbol.Width += adjustWidth;
                BatchSoilSeries.Width += adjustWidth * 2;


                SetBatchGridColumnVisible(false);
                panelBatchStatus.Width += adjustWidth;

            }
        }
        private void SetInstallToDdrive()
        {
            // String.Replace swaps every C: in each path, case-sensitively, not only the drive
            // prefix.
            BatchFolder = BatchFolder.Replace("C:", "D:");
            BatchRuntime = BatchRuntime.Replace("C:", "D:");
            BatchInputs = BatchInputs.Replace("C:", "D:");
            BatchOutputs = BatchOutputs.Replace("C:", "D:");
            BatchResults = BatchResults.Replace("C:", "D:");
            BatchTemplateDBFile = BatchTemplateDBFile.Replace("C:", "D:");
            BatchGDBFileOrig = BatchGDBFileOrig.Replace("C:", "D:");
            BatchGDBFile = BatchGDBFile.Replace("C:", "D:");
            BatchGDBSoilsFile = BatchGDBSoilsFile.Replace("C:", "D:");
            BatchLookupFile = BatchLookupFile.Replace("C:", "D:");
            BatchHelpFile = BatchHelpFile.Replace("C:", "D:");
            BatchCropDefsFile = BatchCropDefsFile.Replace("C:", "D:");
            BatchRotDefsFile = BatchRotDefsFile.Replace("C:", "D:");
            BatchSoilDefsFile = BatchSoilDefsFile.Replace("C:", "D:");
        }
        /// <summary>
        /// isBatchRun ends true only if a full set of batch files is found and the user does not
        /// cancel; EnableBatchUI is then called with the result.
        /// </summary>
        private void CheckForBatchRun(bool standalone)
        {/*#220*/
            //order is important - look for C: drive first since that is what we most often want

            bool CDrive = File.Exists(BatchTemplateDBFile) &&
                   File.Exists(BatchGDBFileOrig) &&
                   File.Exists(BatchGDBFile) &&
                   File.Exists(BatchGDBSoilsFile) &&
                   File.Exists(BatchLookupFile) &&
                   File.Exists(BatchCropDefsFile) &&
                   File.Exists(BatchRotDefsFile) &&
                   File.Exists(BatchSoilDefsFile);

            // The import button needs only the crop and rotation definition files, on either
            // drive.
            buttonBatchImport.Visible = File.Exists(BatchCropDefsFile) && File.Exists(BatchRotDefsFile);

            // The D: copy is looked for only when the batch folder setting is on C:.
            bool DDrive = BatchTemplateDBFile.StartsWith("C:") &&
                           File.Exists(BatchTemplateDBFile.Replace("C:", "D:")) &&
                           File.Exists(BatchGDBFileOrig.Replace("C:", "D:")) &&
                           File.Exists(BatchGDBFile.Replace("C:", "D:")) &&
                           File.Exists(BatchGDBSoilsFile.Replace("C:", "D:")) &&
                           File.Exists(BatchLookupFile.Replace("C:", "D:")) &&
                           File.Exists(BatchCropDefsFile.Replace("C:", "D:")) &&
                           File.Exists(BatchRotDefsFile.Replace("C:", "D:")) &&
                           File.Exists(BatchSoilDefsFile.Replace("C:", "D:"));
            buttonBatchImport.Visible |= File.Exists(BatchCropDefsFile.Replace("C:", "D:")) && File.Exists(BatchRotDefsFile.Replace("C:", "D:"));

            // A batch run is possible when all required files exist on at least one drive.
            isBatchRun = CDrive | DDrive;
            if (isBatchRun)
            {
                // With copies on both drives, Yes keeps C:, No switches to D:, and Cancel turns
                // batch mode off.
                if (CDrive && DDrive)  // installed on both drives, ask which one to use
                {
                    string s1 = "The batch files exist on both the C: and D: drives. \r\nUse the C: drive folders?\r\n\r\n\tYes - use the C: drive\r\n\tNo - use the D: drive\r\n\tCancel - Run Models Exerciser\r\n";
                    string s2 = "Batch installed on C: and D: drives.";
                    DialogResult dr = MessageBox.Show(s1, s2, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr.Equals(DialogResult.Cancel))
                    {
                        isBatchRun = false;
                        CDrive = false;
                        DDrive = false;
                        SnapPlus.Logging.Syslog.Log.WriteEntry(s2, "Batch installed: Run Models Exerciser", Log.Info);
                    }
                    else
                    {
                        isBatchRun = true;
                        if (dr.Equals(DialogResult.Yes))
                        {
                            DDrive = false;
                        }
                        else
                        {
                            CDrive = false;
                        }
                    }
                }
                else if (standalone) // if not Fieldware, get confirmation
                {
                    string s2 = "Batch is installed.";
                    DialogResult result = MessageBox.Show(this, "Do you intend to do a batch run", s2, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Cancel)
                    {
                        isBatchRun = false;
                        CDrive = false;
                        DDrive = false;
                        SnapPlus.Logging.Syslog.Log.WriteEntry(s2, "Batch installed: Run Models Exerciser", Log.Info);
                    }
                }
                // Paths are switched to D: before the folders are created and soils read, so both
                // use the chosen drive.
                if (DDrive)
                {
                    SetInstallToDdrive();
                }
                if (isBatchRun)
                {
                    // Missing runtime, input, output and results folders are created before the
                    // soils file is read.
                    if (!System.IO.Directory.Exists(BatchRuntime))
                        System.IO.Directory.CreateDirectory(BatchRuntime);
                    if (!System.IO.Directory.Exists(BatchInputs))
                        System.IO.Directory.CreateDirectory(BatchInputs);
                    if (!System.IO.Directory.Exists(BatchOutputs))
                        System.IO.Directory.CreateDirectory(BatchOutputs);
                    if (!System.IO.Directory.Exists(BatchResults))
                        System.IO.Directory.CreateDirectory(BatchResults);

                    GetGDBSoils(BatchGDBSoilsFile);
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Batch db file found: " + BatchTemplateDBFile, "Batch Processing", Log.Info);
                }
            }
            else
            {
                isBatchRun = false;
                SnapPlus.Logging.Syslog.Log.WriteEntry("Batch file not found: " + BatchTemplateDBFile, "NO - Batch Processing", Log.Warning);
            }
            EnableBatchUI(isBatchRun);
        }
        /// <summary>
        /// Uses the farm name shown on the form, and asks GetData only when that text is blank.
        /// </summary>
        private string GetCurrentFarmname()
        {
            string farmName = FarmName.Text;
            if (string.IsNullOrWhiteSpace(farmName))
            {
                farmName = GetData.Data.getFarmName();
            }
            return farmName;
        }
        /// <summary>
        /// Returns an empty name, after a message box, when the batch template file is missing.
        /// </summary>
        private string getBatchFarmName()
        {
            string theName = "";
            if (!File.Exists(BatchTemplateDBFile))
            {
                MessageBox.Show("Batch start file missing: " + BatchTemplateDBFile);
                return theName;
            }
            // The default offered is the form's farm name, also stored in BatchRuntimeFarm, or
            // else the previous BatchRunName with the current time added.
            string dt = " " + System.DateTime.Now.ToString(DATE_FORMAT);
            string initialValue;
            if (!string.IsNullOrWhiteSpace(FarmName.Text))
            {
                BatchRuntimeFarm = FarmName.Text;
                initialValue = BatchRuntimeFarm;
            }
            else
            {
                initialValue = BatchRunName + dt;
            }
            InputBox dlg = new InputBox("Enter batch run name", "Batch processing", initialValue);
            // Cancelling the dialog clears BatchRunName, so callers get an empty string back.
            if (SetInputDlg(dlg) == DialogResult.OK)
            {
                BatchRunName = dlg.GetResult();
            }
            else
            {
                BatchRunName = "";
            }
            return BatchRunName;
        }

    }

}
