/*
 * Shows one field's soil facts in a header, its soil tests in the upper grid and the samples of
 * the selected test in the lower grid, all bound to shared lists held by SoilTestsTab.Data and
 * FieldsTab.Data. On becoming visible the control restores its layout, refreshes the header
 * through UpdateFieldInfo and rebinds both grids through BindControls. Entering a test row reloads
 * that test's samples. Sample edits are checked in CellValidating, written into the bound sample
 * objects, and then averaged and saved in CellValidated and CellValueChanged. Column widths and
 * the splitter position, kept as a fraction of the control height, are stored in
 * Properties.Settings. Grid and splitter handlers are detached while the code changes those
 * controls itself, so they do not fire back into the saving logic.
 */
namespace SnapPlusV2.Tabs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using SnapPlus.Utility;
    using static SnapPlus.GetLookup;
    using static SnapPlus.Logging.Syslog;
    using SnapPlus.DejaDAL;
    using static SnapPlus.GetData;

    public partial class UserControlSoilTest : UserControl
    {
        /// <summary>
        /// Signature of callBackUpdate; SoilTestImport always calls it with true once the import
        /// dialog closes, whether or not the import ran.
        /// </summary>
        public delegate void SoilTestControlCallbackType(bool val);

        /// <summary>
        /// Stays false until the control is first shown; RestoreSplitterSettings and
        /// SaveSplitterSettings do nothing while it is false, so the splitter is not moved or
        /// recorded before the control has its real size.
        /// </summary>
        private bool SplitterLoaded = false;

        /// <summary>
        /// Widths applied by RestoreGridColumns(false); the *Default twins hold the designer layout
        /// used on reset.
        /// </summary>
        public String SoilTestGridColumnWidths { get; set; }
        public String SoilTestGridColumnWidthsDefault { get; set; }

        public String SoilSampleGridColumnWidths { get; set; }
        public String SoilSampleGridColumnWidthsDefault { get; set; }
        /// <summary>
        /// Optional listener told after a soil test import; left null, nothing is called.
        /// </summary>
        public SoilTestControlCallbackType callBackUpdate = null;
        /// <summary>
        /// IDs of tests created with the add button, waiting for UpdateChangedSoilTests, which
        /// passes on only the complete ones and then empties the list.
        /// </summary>
        List<Guid> SoilTestsChanged = new List<Guid>();
        /// <summary>
        /// Designer splitter position as a fraction of the control height, used on reset and as a
        /// fallback for an out-of-range saved value.
        /// </summary>
        private double SplitterDistanceDefault { get; set; }

        public UserControlSoilTest()
        {
            InitializeComponent();

            // Captured before any saved widths are applied, so a reset returns to the designer
            // column widths.
            SoilTestGridColumnWidthsDefault = SnapPlus.Utility.Controls.GetGridColumnSettings(dataGridViewSoilTests);
            SoilSampleGridColumnWidthsDefault = SnapPlus.Utility.Controls.GetGridColumnSettings(dataGridViewSoilSamples);

            // With the designer values, 162 / 815 gives about 0.199, so the upper grid takes
            // roughly a fifth of the height.
            this.SplitterDistanceDefault = (double)this.splitContainerSoilTest.SplitterDistance / (double)this.Height;

            // A saved fraction below 0.1 or above 0.9 would leave one grid nearly hidden; for
            // example 0.05 is replaced by about 0.199.
            if (Properties.Settings.Default.SplitterDistanceSoilTest < 0.1) Properties.Settings.Default.SplitterDistanceSoilTest = SplitterDistanceDefault;
            if (Properties.Settings.Default.SplitterDistanceSoilTest > 0.9) Properties.Settings.Default.SplitterDistanceSoilTest = SplitterDistanceDefault;
        }

        /// <summary>
        /// Reapplies the stored widths, then writes the widths the grids actually end up with back
        /// to the settings.
        /// </summary>
        public void ResizeGrids()
        {
            RestoreGridColumns(false);
            SaveGridColumns();
        }

        /// <summary>
        /// Writes to Properties.Settings only; the *GridColumnWidths properties used by
        /// RestoreGridColumns are left unchanged.
        /// </summary>
        public void SaveGridColumns()
        {
            String myString = SnapPlus.Utility.Controls.GetGridColumnSettings(dataGridViewSoilTests);
            Properties.Settings.Default.GridColumnsSoilTests = myString;

            myString = SnapPlus.Utility.Controls.GetGridColumnSettings(dataGridViewSoilSamples);
            Properties.Settings.Default.GridColumnsSoilSamples = myString;
        }

        /// <summary>
        /// With reset true, puts both grids and the splitter back to the designer layout; otherwise
        /// applies the stored width strings.
        /// </summary>
        public void RestoreGridColumns(bool reset)
        {
            // Each restored width would raise ColumnWidthChanged and so a SaveGridColumns call;
            // both grids share that handler, so both are detached.
            dataGridViewSoilTests.ColumnWidthChanged -= new DataGridViewColumnEventHandler(dataGridViewSoilTests_ColumnWidthChanged);
            dataGridViewSoilSamples.ColumnWidthChanged -= new DataGridViewColumnEventHandler(dataGridViewSoilTests_ColumnWidthChanged);
            try
            {
                if (reset)
                {
                    SnapPlus.Utility.Controls.RestoreGridColumnSettings(SoilTestGridColumnWidthsDefault, dataGridViewSoilTests);
                    SnapPlus.Utility.Controls.RestoreGridColumnSettings(SoilSampleGridColumnWidthsDefault, dataGridViewSoilSamples);
                    // Only a reset moves the splitter here; a normal restore leaves it to the
                    // visibility and resize handlers.
                    RestoreSplitterSettings(reset);
                }
                else
                {
                    SnapPlus.Utility.Controls.RestoreGridColumnSettings(SoilTestGridColumnWidths, dataGridViewSoilTests);
                    SnapPlus.Utility.Controls.RestoreGridColumnSettings(SoilSampleGridColumnWidths, dataGridViewSoilSamples);
                }
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "UserControlSoilTest::RestoreGridColumns()", Log.Warning);
            }
            finally
            {
                // Reattached in finally, so a failed restore still leaves width changes being
                // saved.
                dataGridViewSoilTests.ColumnWidthChanged += new DataGridViewColumnEventHandler(dataGridViewSoilTests_ColumnWidthChanged);
                dataGridViewSoilSamples.ColumnWidthChanged += new DataGridViewColumnEventHandler(dataGridViewSoilTests_ColumnWidthChanged);
            }
        }

        /// <summary>
        /// Converts the stored fraction back to pixels; with a fraction of 0.25 and a height of
        /// 800, the splitter goes to 200.
        /// </summary>
        public void RestoreSplitterSettings(bool reset)
        {
            // Heights under 400 are skipped, so a briefly shrunken control does not impose its
            // layout on the stored fraction.
            if (!this.Visible || !SplitterLoaded || this.Height < 400) return;

            // Setting SplitterDistance raises SplitterMoved, whose handler would save and resize
            // again, so it is detached for the assignment.
            splitContainerSoilTest.SplitterMoved -= new SplitterEventHandler(splitContainerSoilTest_SplitterMoved);
            try
            {
                if (reset)
                {
                    splitContainerSoilTest.SplitterDistance = Convert.ToInt32(SplitterDistanceDefault * this.Height);
                }
                else
                {
                    splitContainerSoilTest.SplitterDistance = Convert.ToInt32(Properties.Settings.Default.SplitterDistanceSoilTest * this.Height);
                }
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "UserControlSoilTest::RestoreSplitterSettings()", Log.Warning);
            }
            // All exceptions are caught above, so the handler is reattached on every path past the
            // early return.
            splitContainerSoilTest.SplitterMoved += new SplitterEventHandler(splitContainerSoilTest_SplitterMoved);
        }

        /// <summary>
        /// Same guards as RestoreSplitterSettings, so only layouts from a shown control of at least
        /// 400 pixels height are stored.
        /// </summary>
        public void SaveSplitterSettings()
        {
            if (!this.Visible || !SplitterLoaded || this.Height < 400) return;

            try
            {
                // Stores the position as a fraction so it scales with the height; 200 pixels in an
                // 800-pixel control saves 0.25.
                Properties.Settings.Default.SplitterDistanceSoilTest = (double)splitContainerSoilTest.SplitterDistance / (double)this.Height;
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "UserControlSoilTest::SaveSplitterSettings()", Log.Warning);
            }
        }


        #region UserControl-Event-Handlers ("Control"_EventName)

        /// <summary>
        /// Runs from the Load event: records the current widths, styles headers and tooltips and
        /// colors both grids; failures are logged and it still returns true.
        /// </summary>
        public bool Init()
        {
            try
            {
                SaveGridColumns();
                setGridHeadersTest();
                setGridHeadersSample();

                SnapPlus.Utility.GridColors.SetGridColors(dataGridViewSoilTests);
                SnapPlus.Utility.GridColors.SetGridColors(dataGridViewSoilSamples);
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "UserControlField::Init()", Log.Error);
            }
            return true;
        }
        /// <summary>
        /// Empties both shared lists first, then detaches the grids from them.
        /// </summary>
        public void ClearBindings()
        {
            try
            {
                SoilTestsTab.Data.GridDataSourceSamples.Clear();
                SoilTestsTab.Data.GridDataSource.Clear();

                // Clear the Samples grid
                dataGridViewSoilSamples.AutoGenerateColumns = false;
                dataGridViewSoilSamples.DataBindings.Clear();
                dataGridViewSoilSamples.DataSource = null;

                // Clear the SoilTest grid
                dataGridViewSoilTests.AutoGenerateColumns = false;
                dataGridViewSoilTests.DataBindings.Clear();
                dataGridViewSoilTests.DataSource = null;
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "ClearBindingsSoilTests()", Log.Warning);
            }
        }
        /// <summary>
        /// Returns false and leaves both grids unbound when there is no active soil test; otherwise
        /// binds the grids to the shared lists and returns true.
        /// </summary>
        public bool BindControls()
        {
            ClearBindings();

            // The current test is read before RefreshSoilTests, whose ID argument is that test's
            // ID.
            SoilTests soiltest = SoilTestsTab.Data.getCurrentSoilTest();
            SoilTestsTab.Data.RefreshSoilTests(soiltest.ID);

            if (!SoilTestsTab.Data.soilTestIsActive()) return false;

            // Cleared here and set back to true by dataGridViewSoilSamples_DataBindingComplete
            // once the sample rows match the sample list.
            SoilTestsTab.Data.loadingCompleteSoilTests = false;

            // Bind the SoilTests grid
            try
            {
                dataGridViewSoilTests.DataSource = SoilTestsTab.Data.GridDataSource;
                dataGridViewSoilTests.AutoGenerateColumns = false;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "BindSoilTestTab SoilTests", Log.Error);
            }

            // Bind the Samples grid
            try
            {
                dataGridViewSoilSamples.DataSource = SoilTestsTab.Data.GridDataSourceSamples;
                dataGridViewSoilSamples.AutoGenerateColumns = false;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "BindSoilTestTab SoilTest-Samples", Log.Error);
            }
            return true;
        }

        /// <summary>
        /// Fills the header labels from the current field and, when the field has an ID, goes on to
        /// the test date and sample count labels.
        /// </summary>
        public void UpdateFieldInfo()
        {
            //
            // Things that may have changed by selecting a field,
            // but do not affect the soil tests on the right side.
            // Get the updated data from the selected field.
            //
            // Top row
            Fields field = FieldsTab.Data.CurrentField;
            // An empty ID reads CurrentField again when the database reports any fields.
            if (field.ID.Equals(System.Guid.Empty))
            {
                int fieldCount = SnapPlus.GetData.Data.getFieldListCount();
                if (fieldCount > 0)
                {
                    field = FieldsTab.Data.CurrentField;
                }
            }
            // With no rows in the fields grid, a placeholder named "na" with an empty ID is shown,
            // and the branch at the end then changes the labels for that case.
            if (FieldsTab.Data.GridDataSource.Count <= 0)
            {
                field = new Fields();
                field.ID = System.Guid.Empty;
                field.Name = "na";
            }

            this.labelSoilTestField.Text = field.Name;
            this.labelSoilTestAcres.Text = field.Acres.ToString();
            this.labelSoilTestCounty.Text = field.County;
            // One decimal and a percent sign; a slope of 4 shows as "4.0 %".
            this.labelSoilTestSlope.Text = field.Slope.ToString("N1") + " %";

            String soilName = SnapPlus.Utility.Classes.UppercaseFirst(field.SoilSeries);
            String soilNameAg = SnapPlus.Utility.Classes.UppercaseFirst(field.SoilSeriesAg);
            // Each soil label has two lines, first SoilSeries or SoilSymbol and then the Ag value,
            // lining up with the two lines written into labelSoilTestCritical.
            this.labelSoilTestSoilName.Text = soilName + "\r\n" + soilNameAg;

            this.labelSoilTestSoilSym.Text = field.SoilSymbol + "\r\n" + field.SoilSymbolAg;

            List<String> sSymbols = new List<string>();

            // The crop year for the subsoil lookup is kept inside the field's own crop year range.
            int cropYear = SnapPlus.GetData.Data.getCurrentCropYear();
            int minYear = 1900;
            int maxYear = 2100;
            // The out parameters are always assigned by the call, but they are used only when it
            // returns true; with a range of 2015 to 2025, a current year of 2030 becomes 2025 and
            // 2010 becomes 2015.
            if (SnapPlus.GetData.Data.getMinMaxCropYears(field.farmID, field.ID, out minYear, out maxYear))
            {
                if (cropYear < minYear) cropYear = minYear;
                if (cropYear > maxYear) cropYear = maxYear;
            }
            // Subsoil group of both soils for state "WI", on two lines in the same order as the
            // soil names.
            this.labelSoilTestFertility.Text = SnapPlus.GetLookup.Data.getSoilsData_SubsoilGroup("WI", field.County, field.SoilSeries, field.SoilSymbol, cropYear) + "\r\n" + SnapPlus.GetLookup.Data.getSoilsData_SubsoilGroup("WI", field.County, field.SoilSeriesAg, field.SoilSymbolAg, cropYear);

            this.labelSoilTestCritical.Text = "Critical:" + "\r\n" + "Predominant:";

            String soilTexture = SnapPlus.GetLookup.Data.getR2SoilTexture("WI", field.County, field.SoilSymbol, field.SoilSeries);
            // Underscores are turned into spaces before Wordify formats the texture text.
            soilTexture = soilTexture.Replace("_", " ");

            String soilTextureAg = SnapPlus.GetLookup.Data.getR2SoilTexture("WI", field.County, field.SoilSymbolAg, field.SoilSeriesAg);
            soilTextureAg = soilTextureAg.Replace("_", " ");

            this.labelSoilTestTexture.Text = SnapPlus.Utility.Classes.Wordify(soilTexture) + "\r\n" + SnapPlus.Utility.Classes.Wordify(soilTextureAg);

            // For an empty field ID, the soil test info is not refreshed (only its date, count,
            // acres and slope cleared), so no soil test lookups run without a field.
            if (field.ID.Equals(System.Guid.Empty))
            {
                this.labelSoilTestField.Text = "No fields defined";
                this.labelSoilTestDate.Text = this.labelSoilSampleCount.Text = this.labelSoilTestAcres.Text = this.labelSoilTestSlope.Text = "";
            }
            else UpdateSoilTestInfo();
        }

        /// <summary>
        /// The add and delete buttons for tests and samples are enabled only when a database is
        /// open and a field is active; import needs only the open database.
        /// </summary>
        public void SetSoilTestTabEnabled()
        {
            bool enable = SnapPlus.GetData.Data.isDatabaseActive() && FieldsTab.Data.fieldIsActive();
            buttonSoilTestAdd.Enabled = enable;
            buttonSoilTestSampleAdd.Enabled = enable;
            buttonSoilTestDelete.Enabled = enable;
            buttonSoilTestSampleDelete.Enabled = enable;
            buttonSoilTestImport.Enabled = SnapPlus.GetData.Data.isDatabaseActive();
        }
        /// <summary>
        /// Returns true only when the import dialog closes with OK; then all soil tests are
        /// refreshed with no test preselected and the header is redrawn.
        /// </summary>
        public bool SoilTestImport(bool showMessage)
        {
            bool bRet = false;

            // Without a selected county the dialog never opens; the message appears only when
            // showMessage is true.
            if (FarmsTab.Data.SelectedCountyNames.Count < 1)
            {
                if (showMessage) MessageBox.Show("No COUNTIES have been selected on the Farms Tab.");
                return false;
            }

            Dialogs.DialogImportSoilTest importSoilTest = new Dialogs.DialogImportSoilTest();
            if (importSoilTest.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                SoilTestsTab.Data.RefreshSoilTests(Guid.Empty);
                UpdateFieldInfo();

                bRet = true;
            }
            // Disposed explicitly because ShowDialog does not dispose a modal form.
            importSoilTest.Dispose();

            if (callBackUpdate != null) callBackUpdate(true);

            return bRet;
        }

        /// <summary>
        /// Checks every field's soil tests for samples below a minimum and for dates too far ahead;
        /// with no findings it returns true without prompting.
        /// </summary>
        public bool verifySoilSampleData(bool continuePrompt)
        {
            bool bRet = true;

            List<String> listError = new List<string>();
            List<String> listFuture = new List<string>();
            // Guid.Empty with true is the argument pair used to fetch the full field list for this
            // scan.
            List<Fields> listFields = SnapPlus.GetData.Data.getFields(Guid.Empty, true);
            foreach(Fields field in listFields)
            {
                List<SoilTests> listSoilTests = SnapPlus.GetData.Data.getSoilTests(field.farmID, field.ID);

                foreach(SoilTests soilTest in listSoilTests)
                {
                    // A test whose FirstValidYear is more than two years after the current year is
                    // listed; with a current year Y, Y+3 is flagged and Y+2 is not.
                    if (soilTest.FirstValidYear > DateTime.Now.Year+2)
                    {
                        String line = "Field name: \'" + field.Name + "\'\t Soil test date: \'" + soilTest.TestDate + "\'";
                        listFuture.Add(line);
                    }
                    List<SoilTestSamples> listSoilTestSamples = SnapPlus.GetData.Data.getSoilTestSamples(soilTest.ID);
                    // Only the lower bound, index 0, of each MinMax array is checked, and the test
                    // is strict, so a value equal to the bound passes; one failing value among pH,
                    // OM, P and K lists the sample.
                    listSoilTestSamples = listSoilTestSamples.FindAll(f => f.pH < SoilTestsTab.Data.MinMaxPH[0] || 
                                                                             f.OM < SoilTestsTab.Data.MinMaxOM[0] || 
                                                                             f.P < SoilTestsTab.Data.MinMaxP[0] || 
                                                                             f.K < SoilTestsTab.Data.MinMaxK[0]);
                    if(listSoilTestSamples.Count > 0)
                    {
                        // One line per test, with the names of all its failing samples appended.
                        String line = "Field name: \'" + field.Name + "\'\t Soil test date: \'" + soilTest.TestDate + "\'\t Samples: ";
                        foreach(SoilTestSamples sample in listSoilTestSamples)
                        {
                            line = line + " \'" + sample.Name + "\'";
                        }
                        listError.Add(line);
                    }
                }
            }

            if (listError.Count > 0 || listFuture.Count > 0)
            {
                String sMessage = "";
                if(listError.Count>0)
                {
                    sMessage = "You are missing some required soil test sample data.";
                    // Each Insert goes to the front, so they are made in reverse; the list reads
                    // heading, rule, blank line, then the entries.
                    listError.Insert(0, "");
                    listError.Insert(0, "\t(pH must be greater than 2 and OM%, P and K must all be greater than 0)");
                    listError.Insert(0, "These soil test samples will not be counted in the Compliance report.");
                }
                if (listFuture.Count > 0)
                {
                    if (sMessage.Length > 0) sMessage += "\r\n";
                    sMessage += "You have some soil test dates that may be incorrect.";
                    // The date findings follow the sample findings in the same list, so a single
                    // dialog shows both.
                    listError.Add("These soil test dates are in the future and may be incorrect.");
                    foreach (String sFuture in listFuture) listError.Add("\t" + sFuture);
                }
                bRet = false;
                // With continuePrompt, Yes continues and returns true, while No returns false and
                // opens the list.
                if (continuePrompt)
                {
                    sMessage += "\r\n\r\nContinue?";
                    if (MessageBox.Show(sMessage, "Missing soil test sample data", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    {
                        Dialogs.DialogShowList info = new Dialogs.DialogShowList();
                        info.Init("Missing soil test sample data", listError);
                        info.StartPosition = FormStartPosition.CenterParent;
                        // Show, not ShowDialog, so the list stays open without blocking the
                        // caller.
                        info.Show(this);
                    }
                    else bRet = true;
                }
                else
                {
                    // Without continuePrompt the answer only decides whether the list is shown;
                    // the result is true either way.
                    sMessage += "\r\n\r\nView missing data?";
                    if (MessageBox.Show(sMessage, "Missing soil test sample data", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Dialogs.DialogShowList info = new Dialogs.DialogShowList();
                        info.Init("Missing soil test sample data", listError);
                        info.StartPosition = FormStartPosition.CenterParent;
                        info.Show(this);
                    }
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Every handler is removed first and re-added only when state is false, so repeated calls
        /// with false do not attach a handler twice.
        /// </summary>
        public void DisableSoilTestEvents(bool state)
        {
            // Control events
            SoilTestsTab.Data.DisableGridRowEnter = state;

            // Grid events
            dataGridViewSoilTests.CellValueChanged -= new DataGridViewCellEventHandler(dataGridViewSoilTests_CellValueChanged);
            dataGridViewSoilTests.RowEnter -= new DataGridViewCellEventHandler(dataGridViewSoilTests_RowEnter);

            dataGridViewSoilSamples.CellValueChanged -= new DataGridViewCellEventHandler(dataGridViewSoilTestsSampls_CellValueChanged);
            dataGridViewSoilSamples.CellValidating -= new DataGridViewCellValidatingEventHandler(dataGridViewSoilTestsSamples_CellValidating);
            dataGridViewSoilSamples.CellValidated -= new DataGridViewCellEventHandler(dataGridViewSoilSamples_CellValidated);

            if (!state)
            {
                // Grid events
                dataGridViewSoilTests.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewSoilTests_CellValueChanged);
                dataGridViewSoilTests.RowEnter += new DataGridViewCellEventHandler(dataGridViewSoilTests_RowEnter);

                dataGridViewSoilSamples.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewSoilTestsSampls_CellValueChanged);
                dataGridViewSoilSamples.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridViewSoilTestsSamples_CellValidating);
                dataGridViewSoilSamples.CellValidated += new DataGridViewCellEventHandler(dataGridViewSoilSamples_CellValidated);
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Handlers are off while labels and data change and come back in finally, even after an
        /// exception.
        /// </summary>
        private void UpdateSoilTestInfo()
        {
            DisableSoilTestEvents(true);
            try
            {
                Fields field = FieldsTab.Data.CurrentField;
                // An empty field ID with fields present rereads the field and rebuilds the whole
                // header before the soil test labels.
                if (field.ID.Equals(System.Guid.Empty))
                {
                    int fieldCount = SnapPlus.GetData.Data.getFieldListCount();
                    if (fieldCount > 0)
                    {
                        field = FieldsTab.Data.CurrentField;
                        UpdateFieldInfo();
                    }
                }
                if (field.ID.Equals(System.Guid.Empty))
                {
                    this.labelSoilTestField.Text = "No fields defined";
                }
                else 
                    UpdateSoilTestInfoAll();
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "userControlSoilTests::UpdateSoilTestInfo()", Log.Error);
            }
            finally
            {
                DisableSoilTestEvents(false);
            }
        }

        /// <summary>
        /// A test counts as complete only when sample density, raw P, pH and OM averages are all
        /// non-zero. A test missing any of these shows only its date and the incomplete note, and
        /// no sample count. Without a test the date and the count are blank.
        /// </summary>
        private void UpdateSoilTestInfoAll()
        {
            // These labels are cleared before any early return, so nothing from a previous field
            // or test is left showing.
            this.labelSoilTestDate.Visible = true;
            this.labelSoilTestDate.Text = "";
            this.labelSoilSampleRec.Visible = false;
            this.labelSoilSampleNonResponsive.Visible = false;
            this.labelSoilSampleCount.Visible = true;
            this.labelSoilSampleCount.Text = "";

            // Soil test info
            if (FieldsTab.Data.CurrentField == null) return;

            Fields field = FieldsTab.Data.CurrentField;
            if (field.ID.Equals(System.Guid.Empty)) return;

            SoilTests soilTest = SoilTestsTab.Data.getCurrentSoilTest();
            if (soilTest.ID.Equals(System.Guid.Empty)) return;

            this.labelSoilTestDate.Text = soilTest.TestDate;

            bool complete = true;
            if (soilTest.SampleDensity == 0) complete = false;
            if (soilTest.AvgP_Raw == 0) complete = false;
            if (soilTest.AvgpH == 0) complete = false;
            if (soilTest.AvgOM == 0) complete = false;

            if (!complete)
            {
                this.labelSoilTestDate.Text = this.labelSoilTestDate.Text + "  (Incomplete sample data)";
            }
            else
            {
                //
                // Soil test date, nutrient info
                //
                this.labelSoilTestDate.Text = soilTest.TestDate;

                // The count is the number of rows in the shared sample list, which holds the
                // samples of the current test.
                int nSamples = SoilTestsTab.Data.GridDataSourceSamples.Count;
                this.labelSoilSampleCount.Text = "Sample Count: " + nSamples.ToString();

                // Dropped samples?
                SoilTestsTab.Data.DisplaySamplesDropped(dataGridViewSoilSamples, SoilSampleP.Index, SoilSampleK.Index);
            }
        }

        /// <summary>
        /// Italic headers for lab name and lab number, bold for test date and plow depth; every
        /// visible column is set to automatic sorting, while the hidden density column is skipped.
        /// </summary>
        private void setGridHeadersTest()
        {
            // Set grid header font
            dataGridViewSoilTests.EditMode = DataGridViewEditMode.EditOnEnter;

            for (int i = 0; i < dataGridViewSoilTests.ColumnCount; i++)
            {
                if (!dataGridViewSoilTests.Columns[i].Visible) continue;

                if (i == SoilTestLabName.Index || i == SoilTestLabNumber.Index)
                    dataGridViewSoilTests.Columns[i].HeaderCell.Style.Font =
                        new System.Drawing.Font(dataGridViewSoilTests.DefaultCellStyle.Font, FontStyle.Italic);
                else if (i == SoilTestPlowDepth.Index || i == SoilTestSampleDate.Index)
                    dataGridViewSoilTests.Columns[i].HeaderCell.Style.Font =
                        new System.Drawing.Font(dataGridViewSoilTests.DefaultCellStyle.Font, FontStyle.Bold);

                // patch in code here to allow sorting of collumns
                dataGridViewSoilTests.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
            }
        }
        /// <summary>
        /// Micronutrients, CEC and Notes get italic headers; Sample ID, pH, OM, P, K and BpH get
        /// bold ones.
        /// </summary>
        private void setGridHeadersSample()
        {
            DataGridView dataGridView = dataGridViewSoilSamples;
            // Set grid header font
            dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;

            for (int i = 0; i < dataGridView.ColumnCount; i++)
            {
                if (!dataGridView.Columns[i].Visible) continue;

                if (i == SoilSampleCa.Index || i == SoilSampleMg.Index || i == SoilSampleB.Index || i == SoilSampleMn.Index || i == SoilSampleZn.Index || i == SoilSampleS.Index || i == SoilSampleCEC.Index ||
                    i == SoilSampleNotes.Index)
                    dataGridView.Columns[i].HeaderCell.Style.Font =
                        new System.Drawing.Font(dataGridView.DefaultCellStyle.Font, FontStyle.Italic);
                else
                    dataGridView.Columns[i].HeaderCell.Style.Font =
                        new System.Drawing.Font(dataGridView.DefaultCellStyle.Font, FontStyle.Bold);

                String myHeaderText = dataGridView.Columns[i].HeaderText;
                // OM, P and K are found by their offset after pH, which follows the designer
                // column order pH, OM, P, K; moving a column breaks these tooltips. BpH is matched
                // first, and Ca through S fall to the "ppm" test because P and K have already been
                // matched.
                if (i == SoilSamplePh.Index) dataGridView.Columns[i].ToolTipText = SoilTestsTab.Data.getRange("PH");
                else if (i == SoilSampleBpH.Index) dataGridView.Columns[i].ToolTipText = SoilTestsTab.Data.getRange("BPH");
                else if (i == SoilSamplePh.Index + 1) dataGridView.Columns[i].ToolTipText = SoilTestsTab.Data.getRange("OM");
                else if (i == SoilSamplePh.Index + 2) dataGridView.Columns[i].ToolTipText = SoilTestsTab.Data.getRange("P");
                else if (i == SoilSamplePh.Index + 3) dataGridView.Columns[i].ToolTipText = SoilTestsTab.Data.getRange("K");
                else if (i == SoilSampleCEC.Index) dataGridView.Columns[i].ToolTipText = SoilTestsTab.Data.getRange("Other");
                else if (myHeaderText.Contains("ppm")) dataGridView.Columns[i].ToolTipText = SoilTestsTab.Data.getRange("Other");
            }
        }

        private void setWaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        private void restoreDefaultCursor()
        {
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Moves every sample of fromSoilTest into mergeSoilTest, records the merge in the notes,
        /// deletes fromSoilTest, points its crop years to the merge test, recomputes averages and
        /// rebinds.
        /// </summary>
        private void MergeSoilTests(DataGridView control, SoilTests mergeSoilTest, SoilTests fromSoilTest, string theReason)
        {
            // Detached so the merge's own cell and binding changes do not trigger the date
            // handler's crop year update and save.
            control.CellValueChanged -= new DataGridViewCellEventHandler(dataGridViewSoilTests_CellValueChanged);

            Fields field = SnapPlus.GetData.Data.getFieldByID(mergeSoilTest.farmID, mergeSoilTest.fieldID);
            if (field == null || field.ID.Equals(Guid.Empty)) return;

            try
            {
                control.CurrentCell = control.Rows[0].Cells[1];

                List<SoilTestSamples> mergeSoilSamples = SnapPlus.GetData.Data.getSoilSamples(mergeSoilTest.farmID, mergeSoilTest.fieldID, mergeSoilTest.ID);
                List<SoilTestSamples> fromSoilSamples = SnapPlus.GetData.Data.getSoilSamples(fromSoilTest.farmID, fromSoilTest.fieldID, fromSoilTest.ID);

                String fromDate = fromSoilTest.TestDate;
                String mergeDate = mergeSoilTest.TestDate;
                String minDate = mergeDate;

                if (String.Compare(mergeDate, fromDate) > 0) minDate = fromDate;

                // The reason goes above any existing notes, separated by a line break.
                if (String.IsNullOrWhiteSpace(mergeSoilTest.Notes))
                    mergeSoilTest.Notes = theReason;
                else
                    mergeSoilTest.Notes = theReason + "\r\n" + mergeSoilTest.Notes;

                String sLog = "Samples merged: ";

                foreach (SoilTestSamples sample in fromSoilSamples)
                {
                    sLog = sLog + sample.Name + ",";

                    sample.SourceData = SnapPlus.GetData.Data.getSoilSampleSourceData(sample);
                    sample.testID = mergeSoilTest.ID;

                    // Names are compared without case; if "S1" already exists in the merge test, a
                    // moved "s1" becomes "s1 duplicate".
                    SoilTestSamples duplicateSample = mergeSoilSamples.Find(k => k.Name.Equals(sample.Name, StringComparison.OrdinalIgnoreCase));
                    if (duplicateSample != null) sample.Name = sample.Name + " duplicate";
                }

                // The trailing comma is removed, so moving A and B adds the line "Samples merged:
                // A,B".
                mergeSoilTest.Notes = mergeSoilTest.Notes + "\r\n" + sLog.TrimEnd(',');

                // Saved once the samples point to the merge test, and before the source test is
                // removed.
                SnapPlus.DataAccess.Data.Save(false);

                SnapPlus.RemoveData.Data.DeleteFromList(fromSoilTest);
                SnapPlus.DataAccess.Data.Save(false);

                List<CropYears> listCropYears = SnapPlus.GetData.Data.getCropYearsBySoilTest(fromSoilTest.farmID, fromSoilTest.ID);

                // Crop years that used the deleted test now carry the merge test's ID and date.
                foreach(CropYears cropYear in listCropYears)
                {
                    cropYear.soilTestDate = mergeSoilTest.TestDate;
                    cropYear.soilTestID = mergeSoilTest.ID;
                }

                // Averages are recomputed after the samples move, and the merge test is marked as
                // changed before the last save.
                SoilTestsTab.Data.CalculateAverages();
                SoilTestsTab.Data.AddSoilTestChanged(mergeSoilTest);
                SnapPlus.DataAccess.Data.Save(false);

                BindControls();
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "moduleName", Log.Error);
            }

            control.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewSoilTests_CellValueChanged);

            control.Refresh();

        }

        /// <summary>
        /// Merges the test in the row above mergeRow into the test at mergeRow; right-clicking row
        /// 2 moves row 1's samples into row 2, and row 0 has nothing above it.
        /// </summary>
        private void MergeSoilTests(DataGridView control, int mergeRow)
        {
            // Needs at least two tests and a row index inside the list.
            if (SoilTestsTab.Data.GridDataSource.Count < 2) return;
            int ss = SoilTestsTab.Data.GridDataSource.Count;
            if (mergeRow < 0 || mergeRow >= ss) return;

            int mergeIntoRow = (mergeRow - 1);

            // Merge "Soil test for 2013-05-23" into "Soil test for 2013-06-14"
            if (mergeIntoRow < 0)
            {
                MessageBox.Show("Right mouse clik on the row header of the Soil Test you want to merge samples into.\r\n\r\nIt will merge in the soil test samples from the Soil Test in the row above.", "Merge soil tests");
                return;
            }

            SoilTests fromSoilTest = SoilTestsTab.Data.GridDataSource[mergeIntoRow];
            SoilTests mergeSoilTest = SoilTestsTab.Data.GridDataSource[mergeRow];

            //Get the dates
            DateTime fromTestDate;
            // Both dates must parse, or the merge stops without a message.
            if (!DateTime.TryParse(fromSoilTest.TestDate, out fromTestDate)) return;

            DateTime toTestDate;
            if (!DateTime.TryParse(mergeSoilTest.TestDate, out toTestDate)) return;

            String sDateMask = "yyyy-MM-dd";
            String theReason = "Merge samples from Lab name: \'" + fromSoilTest.LabName + "\' Lab number: \'" + fromSoilTest.LabNumber + "\' from Test date: \'" + fromSoilTest.TestDate + "\' into Test date: \'" + mergeSoilTest.TestDate + "\'";

            SnapPlusV2.Dialogs.DialogInputBox inputForm = new Dialogs.DialogInputBox("", "");

            // Dates are shown as yyyy-MM-dd; only Yes goes on to the merge.
            DialogResult retMerge = MessageBox.Show("Merge " + fromTestDate.ToString(sDateMask) + " samples into " + toTestDate.ToString(sDateMask), "Merge soil tests", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (retMerge != System.Windows.Forms.DialogResult.Yes) return;

            MergeSoilTests(control, mergeSoilTest, fromSoilTest, theReason);
        }

        #endregion

        private void UserControlSoilTest_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// HelpRequested of the control, both grids and the button panels all lead here.
        /// </summary>
        private void UserControlSoilTest_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            String topic = "401";
            try
            {
                SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, topic);
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "Help:Topic-" + topic, SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Handles only the change to visible; hiding the control does nothing.
        /// </summary>
        private void UserControlSoilTest_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible) return;

            if (!SplitterLoaded)
            {
                // The flag is set before the call because RestoreSplitterSettings returns early
                // while it is false.
                SplitterLoaded = true;
                RestoreSplitterSettings(false);
            }
            ResizeGrids();

            // Without an active farm database, only the layout is restored and the grids stay as
            // they were.
            if (SnapPlus.GetData.Data.isFarmDatabaseActive())
            {
                UpdateFieldInfo();
                BindControls();
                this.ActiveControl = buttonSoilTestAdd;
            }
        }

        /// <summary>
        /// Reapplies the stored fraction to the new height and saves it again; 0.25 gives 200
        /// pixels at a height of 800 and 250 at 1000.
        /// </summary>
        private void UserControlSoilTest_Resize(object sender, EventArgs e)
        {
            ResizeGrids();
            RestoreSplitterSettings(false);
            SaveSplitterSettings();
        }

        private void buttonSoilTestImport_Click(object sender, EventArgs e)
        {
            // The same county check runs in SoilTestImport; here the message is always shown.
            if (FarmsTab.Data.SelectedCountyNames.Count < 1)
            {
                MessageBox.Show("No counties have been selected on the Farms Tab.");
                return;
            }

            SoilTestImport(true);
            // Blocks the UI thread for half a second before the refresh.
            System.Threading.Thread.Sleep(500);
            RefreshSoilTests();
        }

        /// <summary>
        /// Selects the newest test of the current field and refreshes the tab. If no field is
        /// selected, the first field in the list is used. With no fields, it shows the empty field,
        /// returns early and leaves the loading flag false.
        /// </summary>
        public void RefreshSoilTests()
        {
            SetSoilTestTabEnabled();
            SoilTestsTab.Data.loadingCompleteSoilTests = false;
            Guid oListTestID = System.Guid.Empty;
            // With no fields, the header shows the empty field case and the loading flag is left
            // false.
            if (FieldsTab.Data.GridDataSource.Count == 0) { UpdateFieldInfo(); return; }

            Fields oCurrentField = FieldsTab.Data.CurrentField;

            if (FieldsTab.Data.CurrentField == null || FieldsTab.Data.CurrentField.ID.Equals(System.Guid.Empty))
            {
                oCurrentField = FieldsTab.Data.GridDataSource[0];
            }

            if (!oCurrentField.ID.Equals(Guid.Empty))
            {
                // A negative index means the name was not found; the test ID then stays empty.
                int nF = FieldsTab.Data.SetFieldByName(oCurrentField.Name);
                if (nF >= 0)
                {
                    // TestDate is ordered as a string, which is newest first for dates written as
                    // yyyy-MM-dd.
                    List<SoilTests> listOfSoilSamples = SnapPlus.GetData.Data.getSoilTests(oCurrentField.farmID, oCurrentField.ID).ToList().OrderByDescending(s => s.TestDate).ToList();

                    if (listOfSoilSamples.Count > 0) oListTestID = listOfSoilSamples[0].ID;
                }
            }
            SoilTestsTab.Data.RefreshSoilTests(oListTestID);
            UpdateFieldInfo();
            // Set only on the full path, after the tests and header are refreshed.
            SoilTestsTab.Data.loadingCompleteSoilTests = true;
        }


        /// <summary>
        /// The button is hidden by the designer; when shown, it displays a fixed explanation of
        /// nonresponsive fields.
        /// </summary>
        private void buttonSoil_Click(object sender, EventArgs e)
        {
            MessageBox.Show("The number of samples needed for a field may be less than 5 samples per acre when a field was nonresponsive to P and K on the previous sampling.\r\n\r\nA2809 R-11-2012 Chapter 2 - Sampling soils for testing\r\n\r\n" +
                "The field is considered to be in the responsive range if either soil test phosphorus (P) or potassiun (K) levels are in high (H) or lower. " +
                "A nonresponsive field is one where both soil test P and K levels are in the very high (VH) or excessively high (EH) categories.\r\n\r\nCrops selected for your rotation may also affect whether a field is nonresponsive.");
        }

        /// <summary>
        /// Makes the entered row the current test, reloads its samples and redraws the header
        /// labels.
        /// </summary>
        private void dataGridViewSoilTests_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!SnapPlus.GetData.Data.isDatabaseActive() || !FieldsTab.Data.fieldIsActive()) return;

            // The flag is set during sorting and by DisableSoilTestEvents, so rows entered by
            // those changes do not reload samples.
            if (SoilTestsTab.Data.DisableGridRowEnter) return;

            DataGridView dataGridView = (DataGridView)sender;
            int rr = e.RowIndex;
            if (rr < 0 || rr >= dataGridView.RowCount) return;
            // A grid row past the end of the bound list has no test to load.
            if (rr >= SoilTestsTab.Data.GridDataSource.Count) return;

            Guid gID = SoilTestsTab.Data.GridDataSource[rr].ID;
            SoilTestsTab.Data.SetCurrentSoilTest(rr);

            SoilTestsTab.Data.RefreshSoilTestSamples(gID);

            UpdateSoilTestInfo();
        }

        /// <summary>
        /// Wired to the soil test grid; a right click on a row header starts a merge into that row.
        /// </summary>
        private void dataGridViewSoilSamples_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;

            if (e.Button == MouseButtons.Right)
            {
                if (dataGridView.CurrentRow == null) return;
                MergeSoilTests(dataGridView, e.RowIndex);
            }
        }

        /// <summary>
        /// Grid formatting and parsing errors are kept from throwing.
        /// </summary>
        private void dataGridViewSoilTests_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            DataGridViewCell theCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
            int cc = e.ColumnIndex;
            String sHeaderText = dataGridView.Columns[cc].HeaderText;
            String sOldValue = "";
            String sFormattedValue = "";
            e.ThrowException = false;

            if (cc.Equals(SoilTestSampleDate.Index))
            {
                // A bad date is cancelled, so the edit is refused.
                e.Cancel = true;
            }
            else if (cc.Equals(SoilTestPlowDepth.Index))
            {
                // For plow depth the typed text is parsed straight into the model; text that does
                // not parse, such as "abc", stores 0.
                e.Cancel = false;
                try
                {
                    if (theCell.Value != null) sOldValue = theCell.Value.ToString();
                    if (theCell.EditedFormattedValue != null)
                    {
                        sFormattedValue = theCell.EditedFormattedValue.ToString();
                        double nTemp = 0;
                        double.TryParse(sFormattedValue, out nTemp);
                        SoilTestsTab.Data.GridDataSource[e.RowIndex].PlowDepth = nTemp;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, "SoilTests_DataError()", Log.Warning);
                }
            }
        }

        /// <summary>
        /// Errors in the sample grid are swallowed, with no exception and no cancel.
        /// </summary>
        private void dataGridViewSoilTestSamples_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            DataGridViewCell theCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

            e.ThrowException = false;
            e.Cancel = false;
        }

        /// <summary>
        /// Wired to the soil test grid; a dirty date cell is committed at once through the helper,
        /// which receives the date column in its list.
        /// </summary>
        private void dataGridViewSoilTests_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;

            if (dataGridView.CurrentCell == null) return;

            if (dataGridView.Equals(dataGridViewSoilTests))
            {
                if (dataGridView.IsCurrentCellDirty)
                {
                    List<int> listColumnSecondClick = new List<int>();
                    listColumnSecondClick.Add(SoilTestSampleDate.Index);  //sample date calendar

                    bool handled = (SnapPlus.Utility.GridControl.commitComboOrCheckBoxCell(dataGridView, listColumnSecondClick));
                }
            }
        }

        /// <summary>
        /// Plow depth must parse and pass checkCellValueError; the date must parse and differ from
        /// the text of every other test's date.
        /// </summary>
        private void dataGridViewSoilTests_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int cc = e.ColumnIndex;
            int rr = e.RowIndex;
            DataGridView dataGridView = (DataGridView)sender;
            if (cc < 0 || rr < 0) return;
            if (rr >= dataGridView.RowCount) return;
            if (rr >= SoilTestsTab.Data.GridDataSource.Count) return;

            dataGridView.Rows[rr].ErrorText = "";
            if (e.FormattedValue == null) return;

            Fields field = FieldsTab.Data.CurrentField;
            String theFieldName = field.Name;

            String sValue = e.FormattedValue.ToString();
            String sHeaderText = dataGridView.Columns[e.ColumnIndex].HeaderText;
            String causeText;
            if (cc == SoilTestPlowDepth.Index)
            {
                double nValue = 0;
                if (!double.TryParse(sValue, out nValue))
                {
                    dataGridView.CancelEdit();
                }
                else if(SoilTestsTab.Data.checkCellValueError("PlowDepth", nValue, out causeText))
                {
                    dataGridView.CancelEdit();
                }
                else
                {
                    // Rounded to one place, midpoint away from zero; 6.25 becomes 6.3.
                    SoilTestsTab.Data.GridDataSource[rr].PlowDepth = Math.Round(nValue, 1, MidpointRounding.AwayFromZero);
                }
            }
            else if (cc == SoilTestSampleDate.Index)
            {
                DateTime myDate;
                if (!DateTime.TryParse(sValue, out myDate))
                {
                    dataGridView.CancelEdit();
                }
                else
                {
                    for (int x = 0; x < SoilTestsTab.Data.GridDataSource.Count; x++)
                    {
                        if (x == rr) continue;
                        SoilTests test = SoilTestsTab.Data.GridDataSource[x];
                        // The entered text is compared with the stored string, so the same day
                        // written in another format does not match.
                        if (test.TestDate.Equals(sValue))
                        {
                            MessageBox.Show("The Test Date you entered is already in use.");
                            dataGridView.CancelEdit();
                            break;
                        }
                    }
                }
            }

            // Any cell that gets past the guards marks its test as changed, cancelled edits
            // included.
            SoilTests soilTest = SoilTestsTab.Data.GridDataSource[rr];
            SoilTestsTab.Data.AddSoilTestChanged(soilTest);
        }

        private void dataGridViewSoilTests_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex < 0) return;

            DataGridView dataGridView = (DataGridView)sender;
            int rr = e.RowIndex;
            int cc = e.ColumnIndex;
            if (SoilTestsTab.Data.GridDataSource == null || SoilTestsTab.Data.GridDataSource.Count.Equals(0)) return;
            if (!SnapPlus.Utility.GridControl.isValidGridRowColunm(dataGridView, rr, cc, SoilTestsTab.Data.GridDataSource.Count)) return;

            // A new test date can change which crop years the test covers, so crop years are
            // updated through the import dialog helper and saved.
            if (cc == SoilTestSampleDate.Index)
            {
                SoilTests test = SoilTestsTab.Data.GridDataSource[rr];

                Dialogs.DialogImportSoilTest dialog = new Dialogs.DialogImportSoilTest();
                dialog.updateCropYears(test.farmID, test.fieldID, test);
                dialog.Dispose();

                SnapPlus.DataAccess.Data.Save(false);
            }
        }

        /// <summary>
        /// Shared by both grids; widths are saved only while a database is active.
        /// </summary>
        private void dataGridViewSoilTests_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (SnapPlus.GetData.Data.isDatabaseActive())
            {
                SaveGridColumns();
            }
        }

        /// <summary>
        /// Opens the note editor for a sample's Notes cell and writes the result to the sample
        /// object itself.
        /// </summary>
        private void dataGridViewSoilSamples_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != SoilSampleNotes.Index) return;

            DataGridView dataGridView = sender as DataGridView;
            int rr = e.RowIndex;
            int cc = e.ColumnIndex;
            if (cc < 0) return;
            if (rr < 0 || rr >= dataGridView.RowCount) return;
            if (rr >= SoilTestsTab.Data.GridDataSourceSamples.Count) return;

            String sampleName = SoilTestsTab.Data.GridDataSourceSamples[rr].Name;

            String sCellValue;
            SnapPlus.Utility.GridControl.getCellValueString(dataGridView.Rows[rr].Cells[cc], "", out sCellValue);

            if (cc == SoilSampleNotes.Index)
            {
                Dialogs.DialogEditNotes note = new Dialogs.DialogEditNotes();
                note.SetHeader("Note for sample \'" + sampleName + "\'");
                note.SetNote(sCellValue);
                note.SetTitle("Edit soil test sample note");
                if (note.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    SoilTestsTab.Data.GridDataSourceSamples[rr].Notes = note.GetNote();
                    dataGridView.Refresh();
                }
            }
        }

        /// <summary>
        /// Edits to pH, P, OM or BpH mark the parent test as changed and redraw the dropped-sample
        /// marks; every valid cell change is then saved.
        /// </summary>
        private void dataGridViewSoilTestsSampls_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            int rr = e.RowIndex;
            int cc = e.ColumnIndex;

            if (!SnapPlus.Utility.GridControl.isValidGridRowColunm(dataGridView, rr, cc)) return;

            if (cc.Equals(SoilSamplePh.Index) || cc.Equals(SoilSampleP.Index) || cc.Equals(SoilSampleOM.Index) || cc.Equals(SoilSampleBpH.Index))
            {
                SoilTestSamples soilSample = SoilTestsTab.Data.GridDataSourceSamples[rr];
                SoilTests test = SnapPlus.GetData.Data.getSoilTestByID(soilSample.farmID, soilSample.fieldID, soilSample.testID);
                SoilTestsTab.Data.AddSoilTestChanged(test);

                SoilTestsTab.Data.DisplaySamplesDropped(dataGridView, SoilSampleP.Index, SoilSampleK.Index);
            }
            SaveSamplesToDatabase(rr);

        }

        /// <summary>
        /// Saves the sample of the row and its test, with the test averages recomputed from its samples.
        /// </summary>
        private void SaveSamplesToDatabase(int rr)
        {
            // Row indexes outside the sample list are ignored.
            if (rr < 0 || rr >= SoilTestsTab.Data.GridDataSourceSamples.Count) return;
            SoilTestsTab.Data.CalculateAverages();
            SnapPlus.DataAccess.Data.Save(typeof(SoilTestSamples), false);
            SnapPlus.DataAccess.Data.Save(typeof(SoilTests), false);
        }

        /// <summary>
        /// Checks a sample cell before commit and writes accepted numbers straight into the bound
        /// sample object.
        /// </summary>
        private void dataGridViewSoilTestsSamples_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int rr = e.RowIndex;
            int cc = e.ColumnIndex;
            if (rr < 0 || cc < 0 || rr >= SoilTestsTab.Data.GridDataSourceSamples.Count) return;

            DataGridView dataGridView = (DataGridView)sender;
            dataGridView.Rows[rr].ErrorText = "";
            if (e.FormattedValue == null) return;

            Fields field = FieldsTab.Data.CurrentField;
            String theFieldName = field.Name;

            String sCellValue = "";
            String sValue = "";
            if (dataGridView.Rows[rr].Cells[cc].Value != null) sCellValue = dataGridView.Rows[rr].Cells[cc].Value.ToString();

            if (e.FormattedValue != null) sValue = e.FormattedValue.ToString();

            String sHeaderText = dataGridView.Columns[cc].HeaderText;
            // Columns are told apart by header text here, so renaming a header in the designer
            // changes what is checked.
            if (sHeaderText.Equals("Notes")) return;
            if (sHeaderText.Equals("Cu")) return;
            if (sHeaderText.Equals("Fe")) return;
            if (sHeaderText.Equals("")) return;

            //Soil Sample ID (0)
            if (sHeaderText.Equals("Sample ID"))
            {
                // A unique name is required only when the text changed; the comparison is
                // case-sensitive.
                if (!sCellValue.Equals(sValue))
                {
                    List<String> listOfIDs = new List<string>();

                    foreach(SoilTestSamples sample in SoilTestsTab.Data.GridDataSourceSamples)
                    {
                        if (sample.Name.Equals(sValue))
                        {
                            MessageBox.Show("The Sample ID you entered is already in use.");
                            dataGridView.CancelEdit();
                            return;
                        }
                    }
                }
            }
            else //pH,OM%,P, K BpH
            {
                String causeText = "";
                // Headers become the tags expected by checkCellValueError: "OM (%)" becomes "OM",
                // "P (ppm)" becomes "P", "K (ppm)" becomes "K", and "pH" and "BpH" stay as they
                // are.
                String sColumnTag = sHeaderText.Replace(" (%)", "");
                sColumnTag = sColumnTag.Replace(" (inches)", "");
                sColumnTag = sColumnTag.Replace("P (ppm)", "P");
                sColumnTag = sColumnTag.Replace("K (ppm)", "K");

                double nValue = 0;
                if (!double.TryParse(sValue, out nValue))
                {
                    dataGridView.CancelEdit();
                    return;
                }
                if (SoilTestsTab.Data.checkCellValueError(sColumnTag, nValue, out causeText))
                {
                    dataGridView.CancelEdit();
                    return;
                }
                sColumnTag = dataGridView.Columns[e.ColumnIndex].Name;

                // P and K are stored as whole numbers, with 12.5 becoming 13; other values keep
                // one decimal, with 6.37 becoming 6.4.
                if (cc.Equals(SoilSampleP.Index) || cc.Equals(SoilSampleK.Index))
                    nValue = Math.Round(nValue, 0, MidpointRounding.AwayFromZero);
                else
                    nValue = Math.Round(nValue, 1, MidpointRounding.AwayFromZero);

                if (cc.Equals(SoilSampleB.Index)) SoilTestsTab.Data.GridDataSourceSamples[rr].B = nValue;
                else if (cc.Equals(SoilSampleBpH.Index)) SoilTestsTab.Data.GridDataSourceSamples[rr].BpH = nValue;
                else if (cc.Equals(SoilSampleCa.Index)) SoilTestsTab.Data.GridDataSourceSamples[rr].Ca = nValue;
                else if (cc.Equals(SoilSampleCEC.Index))  SoilTestsTab.Data.GridDataSourceSamples[rr].CEC = nValue;
                else if (cc.Equals(SoilSampleMg.Index)) SoilTestsTab.Data.GridDataSourceSamples[rr].Mg = nValue;
                else if (cc.Equals(SoilSampleMn.Index)) SoilTestsTab.Data.GridDataSourceSamples[rr].Mn = nValue;
                else if (cc.Equals(SoilSampleOM.Index)) SoilTestsTab.Data.GridDataSourceSamples[rr].OM = nValue;
                else if (cc.Equals(SoilSamplePh.Index)) SoilTestsTab.Data.GridDataSourceSamples[rr].pH = nValue;
                else if (cc.Equals(SoilSampleS.Index)) SoilTestsTab.Data.GridDataSourceSamples[rr].S = nValue;
                else if (cc.Equals(SoilSampleZn.Index)) SoilTestsTab.Data.GridDataSourceSamples[rr].Zn = nValue;
                else if (cc.Equals(SoilSampleP.Index)) SoilTestsTab.Data.GridDataSourceSamples[rr].P = nValue;
                else if (cc.Equals(SoilSampleK.Index)) SoilTestsTab.Data.GridDataSourceSamples[rr].K = nValue;
            }
        }

        /// <summary>
        /// After a sample cell is accepted, the test averages are recomputed, the header redrawn
        /// and the test grid repainted to show the new averages.
        /// </summary>
        private void dataGridViewSoilSamples_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex < 0) return;
            DataGridView dataGridView = (DataGridView)sender;
            int rr = e.RowIndex;
            int cc = e.ColumnIndex;
            if (cc < 0 || rr < 0 || rr >= dataGridView.RowCount) return;
            if (rr >= SoilTestsTab.Data.GridDataSourceSamples.Count) return;
            Guid gFarmID = SoilTestsTab.Data.GridDataSourceSamples[rr].farmID;

            Guid gFieldID = SoilTestsTab.Data.GridDataSourceSamples[rr].fieldID;

            SoilTestsTab.Data.CalculateAverages();
            UpdateSoilTestInfo();

            dataGridViewSoilTests.Refresh();

            try
            {
                // Same four columns as the value-changed handler, wrapped in a try so an exception
                // here is only logged.
                if (cc.Equals(SoilSamplePh.Index) || cc.Equals(SoilSampleP.Index) || cc.Equals(SoilSampleOM.Index) || cc.Equals(SoilSampleBpH.Index))
                {
                    SoilTestSamples soilSample = SoilTestsTab.Data.GridDataSourceSamples[rr];
                    SoilTests test = SnapPlus.GetData.Data.getSoilTestByID(soilSample.farmID, soilSample.fieldID, soilSample.testID);
                    SoilTestsTab.Data.AddSoilTestChanged(test);
                    SoilTestsTab.Data.DisplaySamplesDropped(dataGridView, SoilSampleP.Index, SoilSampleK.Index);
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UserControlSoilTest::dataGridViewSoilSamples_CellValidated()",Log.Warning);
            }
        }

        /// <summary>
        /// Shared by both grids; a grid with one row or none is not sorted.
        /// </summary>
        private void dataGridViewSoilSamples_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            if (dataGridView.Rows.Count <= 1) return;

            int cc = e.ColumnIndex;
            if (cc < 0) return;
            String columnName = dataGridView.Columns[cc].Name;
            SortOrder mySortOrder;

            if (dataGridView.Columns[cc].SortMode.Equals(DataGridViewColumnSortMode.NotSortable))
            {
                MessageBox.Show(columnName + " is not a sortable column");
                return;
            }

            //put objects to a sort method - first unsorted, the in asscending, then descending.
            SoilTestsTab.Data.Sorting = true;
            SoilTestsTab.Data.DisableGridRowEnter = true;
            try
            {
                // The Tag keeps the last order used and the order is flipped below, so the first
                // click sorts ascending, the second descending, and so on.
                if (dataGridView.Columns[cc].Tag == null)
                    mySortOrder = SortOrder.Descending;      // Set to Ascending on mouse-up
                else if (dataGridView.Columns[cc].Tag.Equals(SortOrder.Ascending))
                    mySortOrder = SortOrder.Ascending;      // Was Descending, Reverse the sort
                else
                    mySortOrder = SortOrder.Descending;   // Was Ascending, Reverse the sort

                if (dataGridView.Columns[cc].SortMode == DataGridViewColumnSortMode.Automatic)
                {
                    setWaitCursor();
                    // Normal Sorting..
                    if (e.ColumnIndex == cc)
                    {
                        if (mySortOrder == SortOrder.Ascending)
                            mySortOrder = SortOrder.Descending;
                        else
                            mySortOrder = SortOrder.Ascending;
                    }

                    switch (mySortOrder)
                    {
                        case SortOrder.Ascending:
                            dataGridView.Sort(dataGridView.Columns[cc], System.ComponentModel.ListSortDirection.Ascending);
                            break;
                        case SortOrder.Descending:
                            dataGridView.Sort(dataGridView.Columns[cc], System.ComponentModel.ListSortDirection.Descending);
                            break;
                        case SortOrder.None:
                            break;
                    }
                }
                // The order just applied is stored for the next click.
                dataGridView.Columns[cc].Tag = mySortOrder;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, dataGridView.Name + "_ColumnHeaderMouseClick", Log.Error);
            }
            // Flags and cursor are reset after the catch, so a failed sort does not leave row
            // entry disabled.
            SoilTestsTab.Data.Sorting = false;
            SoilTestsTab.Data.DisableGridRowEnter = false;
            restoreDefaultCursor();
        }

        private void buttonSoilTestAdd_Click(object sender, EventArgs e)
        {
            // A pending cell edit is committed first, to its own test, not to the new test at row 0.
            dataGridViewSoilTests.EndEdit();
            // AddSoilTest sets GridDataSourceIndex to the new row, which becomes current with plow
            // depth as its current cell.
            SoilTestsTab.Data.AddSoilTest();
            DataGridView dataGridView = dataGridViewSoilTests;
            int rr = SoilTestsTab.Data.GridDataSourceIndex;
            if (rr >= 0)
            {
                dataGridView.CurrentCell = dataGridView.Rows[rr].Cells[SoilTestPlowDepth.Index];

                dataGridView.Refresh();
            }
            // The new test is queued for UpdateChangedSoilTests.
            SoilTestsChanged.Add(SoilTestsTab.Data.GridDataSource[rr].ID);
            UpdateSoilTestInfo();
        }

        /// <summary>
        /// Deletes the test in the current row, then selects the row reported by
        /// GridDataSourceIndex.
        /// </summary>
        private void buttonSoilTestDelete_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = dataGridViewSoilTests;
            if (dataGridView.CurrentCell == null) return;
            int rr = -1;
            if (dataGridView.CurrentRow != null) rr = dataGridView.CurrentRow.Index;
            else rr = dataGridView.CurrentCell.RowIndex;
            if (rr < 0 || rr >= dataGridView.RowCount) return;

            SoilTestsTab.Data.DeleteSoilTest(rr);
            dataGridView.Refresh();

            int r = SoilTestsTab.Data.GridDataSourceIndex;
            if (r >= 0)
            {
                dataGridView.CurrentCell = dataGridView.Rows[r].Cells[0];
                dataGridView.Refresh();
            }
            UpdateSoilTestInfo();
        }

        /// <summary>
        /// Adds a sample to the current test and puts the cursor in its pH cell.
        /// </summary>
        private void buttonSoilTestSampleAdd_Click(object sender, EventArgs e)
        {
            SoilTestsTab.Data.AddSoilTestSample();
            DataGridView dataGridView = dataGridViewSoilSamples;
            int rr = SoilTestsTab.Data.GridDataSourceSampleIndex;
            if (rr >= 0)
            {
                dataGridView.CurrentCell = dataGridView.Rows[rr].Cells[SoilSamplePh.Index];
                dataGridView.Refresh();
            }
            UpdateSoilTestInfo();
        }

        /// <summary>
        /// Deletes the current sample, recomputes averages and saves both tables, the same steps as
        /// SaveSamplesToDatabase.
        /// </summary>
        private void buttonSoilTestSampleDelete_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = dataGridViewSoilSamples;
            if (dataGridView.CurrentCell == null) return;

            int rr = -1;
            if (dataGridView.CurrentRow != null) rr = dataGridView.CurrentRow.Index;
            else rr = dataGridView.CurrentCell.RowIndex;
            if (rr < 0 || rr >= dataGridView.RowCount) return;

            SoilTestsTab.Data.DeleteSoilTestSample(rr);
            SoilTestsTab.Data.CalculateAverages();

            SnapPlus.DataAccess.Data.Save(typeof(SoilTestSamples), false);
            SnapPlus.DataAccess.Data.Save(typeof(SoilTests), false);

            dataGridView.Refresh();
            UpdateSoilTestInfo();
        }

        /// <summary>
        /// Passes on only queued tests whose pH, OM, P and K averages are all positive, and returns
        /// how many; the queue is emptied either way, so incomplete tests are not checked again.
        /// </summary>
        public int UpdateChangedSoilTests()
        {
            int nRet = 0;

            foreach(Guid soilTestID in SoilTestsChanged)
            {
                SoilTests soilTest = SnapPlus.GetData.Data.getSoilTestByID(soilTestID);
                if (soilTest == null || soilTest.ID.Equals(Guid.Empty)) continue;
                if (soilTest.AvgpH <= 0 || soilTest.AvgOM <= 0 || soilTest.AvgP <= 0 || soilTest.AvgK <= 0) continue;
                
                SoilTestsTab.Data.AddSoilTestChanged(soilTest);
                nRet++;
            }
            SoilTestsChanged.Clear();

            return nRet;
        }

        /// <summary>
        /// Records the new position as a fraction and reapplies the column widths.
        /// </summary>
        private void splitContainerSoilTest_SplitterMoved(object sender, SplitterEventArgs e)
        {
            ResizeGrids();
            SaveSplitterSettings();
        }

        /// <summary>
        /// The loading flag is set only when a non-empty sample list matches the grid row count, so
        /// with no samples it stays as it was.
        /// </summary>
        private void dataGridViewSoilSamples_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if(SoilTestsTab.Data.GridDataSourceSamples.Count != 0)
            {
                if(SoilTestsTab.Data.GridDataSourceSamples.Count == dataGridViewSoilSamples.Rows.Count)
                {
                    SoilTestsTab.Data.loadingCompleteSoilTests = true;
                }
            }
        }

        /// <summary>
        /// Edits a sample note in a dialog and writes it into the cell; setting the cell raises
        /// CellValueChanged, whose handler saves.
        /// </summary>
        private void dataGridViewSoilSamples_CellClick_1(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            int cc = e.ColumnIndex;
            if (cc == SoilSampleNotes.Index && e.RowIndex >= 0)
            {
                String sLabel = "Soil Test Sample";
                String sOldValue = "";
                if (dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null) sOldValue = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                // sLabel is a constant, so the editor always opens for a click on the Notes
                // column.
                if (!String.IsNullOrWhiteSpace(sLabel))
                {
                    Dialogs.DialogEditNotes editor = new Dialogs.DialogEditNotes();

                    editor.SetTitle("Set " + sLabel + " Notes");
                    editor.SetHeader("Enter or edit " + sLabel + " notes.");
                    editor.SetNote(sOldValue);

                    DialogResult ret = editor.ShowDialog(this);
                    if (ret == System.Windows.Forms.DialogResult.OK)
                    {
                        dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = editor.GetNote();
                        dataGridView.Refresh();
                    }
                    editor.Dispose();
                }
            }
        }
    }
}
