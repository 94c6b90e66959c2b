/*
 * Collects the settings for one of four exports (fields, soil tests, daily log applications or
 * planned applications) and hands them back to the caller. The caller calls Init with an export
 * code, shows the dialog, and then reads the matching get…Results method. Init loads field,
 * subfarm and group names and spreader defaults, and works out the year range from the stored
 * records. SetSequence chooses the pages that the Previous and Next buttons walk through. The name
 * lists, the year boxes and the option buttons keep the record count label current through
 * getApplications or getSoilTests. saveResults turns the chosen names into field objects and sets
 * the CancelClose flag that FormClosing reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static SnapPlus.Utility.Constants;
using static SnapPlus.Logging.Syslog;
using static SnapPlus.GetData;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

namespace SnapPlusV2.Dialogs
{
    public partial class DialogExportFields : Form
    {
        #region Fields

        /// <summary>
        /// Wording used for the destination radio button and in the file dialog titles. Init
        /// changes it to "Application records" when the current farm is not a CAFO.
        /// </summary>
        string classType = "Daily Log";
        /// <summary>
        /// Copied from saveFileDialog.FileName by saveResults. setExportStatus enables Export only
        /// when this is not blank.
        /// </summary>
        string MySelectedFileName = "";
        /// <summary>
        /// The selected and unselected sides of the dual list in "Individually" mode. The subfarm
        /// and group pairs below hold the same for their own modes, so each mode keeps its choices
        /// when the user switches away and back.
        /// </summary>
        ArrayList SelectedFieldNames = new ArrayList();
        ArrayList UnSelectedFieldNames = new ArrayList();
        /// <summary>
        /// Rebuilt together on every saveResults call, in the same order, so index i of one list
        /// matches index i of the other.
        /// </summary>
        List<Fields> MySelectedFields = new List<Fields>();
        List<Guid> MySelectedFieldIDs = new List<Guid>();
        /// <summary>
        /// Stays -1 until Init sets it. Per the comments in Init, 0 is daily logs, 1 is fields, 3
        /// is soil tests and 4 is plans. buttonFileName_Click also handles 2.
        /// </summary>
        int ExportCode = -1;
        Guid FarmID = Guid.Empty;
        ArrayList SelectedSubFarmNames = new ArrayList();
        ArrayList UnSelectedSubFarmNames = new ArrayList();
        ArrayList SelectedGroupNames = new ArrayList();
        ArrayList UnSelectedGroupNames = new ArrayList();
        /// <summary>
        /// The starting year shown in both year boxes; Init replaces any value outside 1981–2099
        /// with the current year.
        /// </summary>
        int CropYear = 0;
        /// <summary>
        /// A one-shot flag: saveResults sets it when the user declines to export every field, and
        /// FormClosing uses it to keep the dialog open.
        /// </summary>
        bool CancelClose = false;
        /// <summary>
        /// The ordered pages that Previous and Next move through. The tab headers are hidden in
        /// Load, so these buttons are the only way to change page.
        /// </summary>
        List<TabPage> tabSequecne = new List<TabPage>();
        #endregion

        #region Private methods
        /// <summary>
        /// Only builds the controls; Init must run before the dialog is shown so that the lists,
        /// years and page sequence exist.
        /// </summary>
        public DialogExportFields()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Export button has DialogResult OK, so clicking it closes the form right after
        /// buttonExport_Click runs. A declined prompt in that handler cancels the close here. The
        /// flag is then reset so a later Cancel or a second Export still closes.
        /// </summary>
        private void DialogExportFields_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = CancelClose;
            CancelClose = false;
        }

        /// <summary>
        /// Returns the setup status. An export code outside 0, 1, 3 and 4 returns at the dispatch
        /// below, before the page sequence, year range or name lists are set up.
        /// </summary>
        public Boolean Init(Guid farmID, int year, int exportCode)
        {
            if (!SnapPlus.GetData.Data.getCurrentFarm().IsCafo)
            {
                classType = "Application records";
                radioButtonToDailyLog.Text = classType;
            }
            Boolean status = true;
            this.FarmID = farmID;
            this.CropYear = year;
            // For example, a year of 0 or 2100 becomes the current year, and 2015 stays as it is.
            if (this.CropYear > 2099 || this.CropYear < 1981) this.CropYear = DateTime.Now.Year;
            this.ExportCode = exportCode;
            panelExportColumn.Visible = false;
            groupBoxColumn.Visible = false;

            // The season list is rebuilt with "All" first, followed by the SeasonStr entries for
            // fall, winter, spring and summer. It stays hidden unless InitDailyLog shows it.
            // getApplications compares the selected text with "All".
            comboBoxSeasons.Visible = false;
			comboBoxSeasons.Items.Clear();
			comboBoxSeasons.Items.Add("All");
			comboBoxSeasons.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[(int)Season.fall]);
			comboBoxSeasons.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[(int)Season.winter]);
			comboBoxSeasons.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[(int)Season.spring]);
			comboBoxSeasons.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[(int)Season.summer]);
            comboBoxSeasons.SelectedItem = comboBoxSeasons.Items[0];
            if (!System.IO.Directory.Exists(Paths.MySnapPlusExportDir))
                Paths.MySnapPlusImportDir = Paths.MySnapPlusImportDirDefault;

            // Each branch sets the title, file filter and controls for its export type.
            // SetSequence then runs afterwards and sets the final window title.
            if (exportCode == 1)  // Fields
                status = InitFields();
            else if (exportCode == 3) // SoilTests
                status = InitSoilTest();
            else if (exportCode == 0)   // DailyLogs
                status = InitDailyLog(0);
            else if (exportCode == 4)   // Plans
                status = InitDailyLog(0);
            else
                return status;

            SetSequence();

            // The year range starts from the farm's crop years and is widened by the first and
            // last crop years in each application list. For example, crop years 2015–2020 and
            // nutrient applications from 2012 to 2021 give 2012–2021.
            int minYear = 0, maxYear = 0;
            SnapPlus.GetData.Data.getMinMaxCropYears(FarmID, Guid.Empty, out minYear, out maxYear);

            List<SnapPlus.DejaDAL.NutrientApps> NutAppList = SnapPlus.GetData.Data.getNutrientAppsDistinct(Guid.Empty);
            // Only the nutrient list is sorted by crop year here; the fertilizer and lime lists
            // are used in the order returned, taking their first and last entries.
            NutAppList = (from napp in NutAppList orderby napp.CropYear select napp).ToList<SnapPlus.DejaDAL.NutrientApps>();

            // nRec is the last index; an empty list gives -1 and leaves the range unchanged.
            int nRec=(NutAppList.Count - 1);
            if (nRec >= 0)
            {
                minYear = Math.Min(minYear, NutAppList[0].CropYear);
                maxYear = Math.Max(maxYear, NutAppList[nRec].CropYear);
            }

            List<FertilizerApps> FertAppList = SnapPlus.GetData.Data.getFertilizerAppsDistinct(Guid.Empty);
            nRec = (FertAppList.Count - 1);
            if (nRec >= 0)
            {
                minYear = Math.Min(minYear, FertAppList[0].CropYear);
                maxYear = Math.Max(maxYear, FertAppList[nRec].CropYear);
            }

            List<LimeApps> LimeAppList = SnapPlus.GetData.Data.getLimeAppsDistinct(Guid.Empty);
            nRec = (LimeAppList.Count - 1);
            if (nRec >= 0)
            {
                minYear = Math.Min(minYear, LimeAppList[0].CropYear);
                maxYear = Math.Max(maxYear, LimeAppList[nRec].CropYear);
            }



            // Soil tests are ordered by their TestDate text. When there are none, the user is told
            // and Init returns at once, leaving the year boxes and name lists as the designer and
            // the Init methods set them.
            if (exportCode.Equals(3))
            {
                List<SnapPlus.DejaDAL.SoilTests> soilTests = (from st in SnapPlus.GetData.Data.getSoilTests(this.FarmID) orderby st.TestDate select st).ToList<SnapPlus.DejaDAL.SoilTests>();
                int testCount = soilTests.Count;
                if (testCount.Equals(0))
                {
                    TopMostMessageBox.Show(Location, "There are no soil tests to export", "Export soil tests");
                    return status;
                }

                // The earliest test's crop year is lowered by one when its date text contains the
                // previous year. For example, if getCropYear gives 2019 and the date contains
                // "2018", the range starts at 2018.
                int testMin1 = SnapPlus.Utility.Parsers.Data.getCropYear(soilTests[0].TestDate);
                string expectedYear = (testMin1 - 1).ToString();
                if (soilTests[0].TestDate.Contains(expectedYear)) testMin1--;
                int testMax1 = SnapPlus.Utility.Parsers.Data.getCropYear(soilTests[testCount - 1].TestDate);

                minYear = Math.Min(minYear, testMin1);
                maxYear = Math.Max(maxYear, testMax1);

            }



            // Moves CropYear into [minYear, maxYear] and puts it in both year boxes.
            setYearRange(minYear, maxYear, this.CropYear);

            try
            {
                // All field, subfarm and group names start on the unselected side of the dual
                // list.
                List<Fields> Flist = SnapPlus.GetData.Data.getFields(farmID);
                UnSelectedFieldNames.Clear();
                SelectedFieldNames.Clear();
                foreach (Fields F in Flist)
                {
                    UnSelectedFieldNames.Add(F.Name);
                }

                List<SubFarmNames> GSlist = (from item in SnapPlus.GetData.Data.getSubFarmNames(FarmID) orderby item.Name select item).ToList<SubFarmNames>();
                UnSelectedSubFarmNames.Clear();
                SelectedSubFarmNames.Clear();
                foreach (SubFarmNames Item in GSlist)
                {
                    UnSelectedSubFarmNames.Add(Item.Name);
                }
                // Entries named "..." and "Show all fields." are not counted, so the subfarm
                // option is enabled only when at least one other subfarm exists.
                int nSubFarms = GSlist.FindAll(s => !s.Name.Equals("...") && !s.Name.Equals("Show all fields.")).Count;
                radioButtonSubFarms.Enabled = nSubFarms > 0;

                List<GroupNames> Glist = (from item in SnapPlus.GetData.Data.getGroupNames(FarmID) orderby item.Name select item).ToList<GroupNames>();
                UnSelectedGroupNames.Clear();
                SelectedGroupNames.Clear();
                foreach (GroupNames Item in Glist)
                {
                    UnSelectedGroupNames.Add(Item.Name);
                }
                // The same filter is applied to group names; the nSubFarms variable is reused for
                // the group count.
                nSubFarms = Glist.FindAll(s => !s.Name.Equals("...") && !s.Name.Equals("Show all fields.")).Count;
                radioButtonGroups.Enabled = nSubFarms > 0;

                SetSpreaderDefaults();
                status = true;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "DialogExportFields::Init()", Log.Warning);
                status = false;
            }
            // Fills the record count label once the year range and options are in place.
            if (exportCode == 3)
                getSoilTests();
            else if (exportCode == 0 || exportCode == 4)
                getApplications();
            return status;
        }
        /// <summary>
        /// Copies the StorageSize of the first "Ton" spreader source into the dry box and of the
        /// first "Gal" source into the liquid box. A value outside the box's range of 1 to
        /// 5,000,000 is skipped, since assigning it would throw. In that case the designer values
        /// of 5 and 5000 remain.
        /// </summary>
        private void SetSpreaderDefaults()
        {
            try
            {

                List<SpreaderSources> SpreaderList = SnapPlus.GetData.Data.getSpreaderSources(Guid.Empty, "Ton");
                if (SpreaderList.Count > 0)
                {
                    decimal val = Convert.ToDecimal(SpreaderList[0].StorageSize);
                    if (!numericUpDownSpreaderVolNutDry.Value.Equals(val))
                    {
                        if (val >= numericUpDownSpreaderVolNutDry.Minimum && val <= numericUpDownSpreaderVolNutDry.Maximum)
                        {
                            numericUpDownSpreaderVolNutDry.Value = val;
                        }
                    }
                }

                SpreaderList = SnapPlus.GetData.Data.getSpreaderSources(Guid.Empty, "Gal");
                if (SpreaderList.Count > 0)
                {
                    decimal val = Convert.ToDecimal(SpreaderList[0].StorageSize);
                    if (!numericUpDownSpreaderVolNutLiq.Value.Equals(val))
                    {
                        if (val >= numericUpDownSpreaderVolNutLiq.Minimum && val <= numericUpDownSpreaderVolNutLiq.Maximum)
                        {
                            numericUpDownSpreaderVolNutLiq.Value = val;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "DialogExportFields::SetSpreaderDefaults()", Log.Warning);
            }
        }

        private void SetSequence()
        {
            // Export starts disabled; the navigation handlers enable it on the last page.
            buttonExport.Visible = true;
            buttonExport.Enabled = false;
            buttonPrevTabPage.Enabled = false;

            bool fields = this.ExportCode.Equals(1);
            bool soiltests = this.ExportCode.Equals(3);
            // Plans count as a daily log export here, and planned is also true for them.
            bool dailylog = this.ExportCode.Equals(0) || this.ExportCode.Equals(4);
            bool planned = this.ExportCode.Equals(4);

            // set the test years visible (un / used for soiltest export)
            rbCalendarYears.Visible = soiltests;
            rbCropYears.Visible = soiltests;
            rbRotationYears.Visible = soiltests;
            labelCalendarYearTests.Visible = soiltests;
            labelCropYearTests.Visible = soiltests;
            labelRotationYearTests.Visible = soiltests;
            // Each period label is placed under its radio button.
            labelCalendarYearTests.Left = rbCalendarYears.Left;
            labelCropYearTests.Left = rbCropYears.Left;
            labelRotationYearTests.Left = rbRotationYears.Left;

            // setup application export options
            cbFertilizers.Visible = fields;
            cbManure.Visible = fields;
            cbLime.Visible = fields;
            rbFertilizers.Visible = dailylog;
            rbManure.Visible = dailylog;
            rbLime.Visible = dailylog;
            // Soil test radios, field check boxes and daily log radios share the same columns.
            // Each export code makes only one of the three sets visible, so moving them all to row
            // 40 leaves a single row.
            rbCalendarYears.Top = 40;
            rbCropYears.Top = 40;
            rbRotationYears.Top = 40;
            cbFertilizers.Top = 40;
            cbManure.Top = 40;
            cbLime.Top = 40;
            rbFertilizers.Top = 40;
            rbManure.Top = 40;
            rbLime.Top = 40;

            // Field and soil test exports use the Setup and Fields pages. Daily logs and plans
            // also use Defaults. The Error page is never part of the sequence.
            tabSequecne.Clear();
            if (fields)
            {
                this.Text = "Export Fields";
                groupBoxOptions.Text = "Select which applications to export";
                tabSequecne.Add(tabPageSetup);
                tabSequecne.Add(tabPageFields);
            }
            else if (soiltests)
            {
                this.Text = "Export Soil Tests";
                groupBoxOptions.Text = "Select which soil tests to export";
                tabSequecne.Add(tabPageSetup);
                tabSequecne.Add(tabPageFields);
            }
            else if (dailylog)
            {
                if (planned) this.Text = "Planned Applications";
                else this.Text = "Export DailyLog";
                groupBoxOptions.Text = "Select which applications to export";
                tabSequecne.Add(tabPageSetup);
                tabSequecne.Add(tabPageFields);
                tabSequecne.Add(tabPageDefaults);
            }
            else
            {
                this.Text = "Export Unknown";
                groupBoxOptions.Enabled = false;
                groupBoxCropYears.Enabled = false;
                groupBoxOptions.Text = "Unknown export code " + this.ExportCode.ToString();
            }
            // With an empty sequence the setup page is shown but disabled.
            if (tabSequecne.Count > 0) 
                tabControlExport.SelectedTab = tabSequecne[0];
            else
            {
                tabControlExport.SelectedTab = tabPageSetup;
                tabPageSetup.Enabled = false;
                tabControlExport.Refresh();
            }
        }
        private Boolean InitFields()
        {
            this.Text = "Export Fields ";
            groupBoxOptions.Text = "Select which applications to export";
            // Field exports are written as .snapDb files; the other exports use the Excel filter.
            saveFileDialog.Filter = "SnapPlus Files (*.snapDb)|*.snapDb";
            saveFileDialog.DefaultExt = ".snapDb";
            saveFileDialog.InitialDirectory = Paths.MySnapPlusExportDir;
            labelExcelVersion.Visible = false;
            return true;
        }

        private Boolean InitSoilTest()
        {
            this.Text = "Export Soil Tests ";
            groupBoxOptions.Text = "Select which applications to export";
            // The filter and extension come from ExcelData, so they follow the Excel support on
            // the machine.
            saveFileDialog.Filter = ExcelData.GetExcelFilter();
            saveFileDialog.DefaultExt = ExcelData.GetExcelExtension();
            labelExcelVersion.Visible = true;
            saveFileDialog.InitialDirectory = Paths.MySnapPlusExportDir;
            return true;
        }


        /// <summary>
        /// code chooses the application type that starts selected: 0 is manure, 1 is fertilizer,
        /// any other value is lime. A plan export sets it to 0.
        /// </summary>
        private Boolean InitDailyLog(int code)
        {
            Boolean status = false;
            // The destination defaults to a file.
            radioButtonToDailyLog.Checked = false;
            radioButtonToFile.Checked = true;
            if (this.ExportCode.Equals(0))
            {
                // Daily log exports hide the destination choice, so output always goes to a file,
                // and show the season list.
                groupBoxExport.Visible = false;
                groupBoxCropYears.Text = groupBoxCropYears.Text.Replace("crop years", "crop year and seasons");
                comboBoxSeasons.Visible = true;
                labelSeason.Visible = true;
            }
            else
            {
                // Plan exports show the destination choice and cover a single crop year. The end
                // year box is hidden, and the season list takes its place. UpdateControlVisible
                // copies the start year into the end year.
                groupBoxExport.Visible = true;
                groupBoxCropYears.Text = groupBoxCropYears.Text.Replace("crop years", "crop year and seasons");
                labelEnd.Visible = false;
                numericUpDownEnd.Visible = false;
                comboBoxSeasons.Left = numericUpDownEnd.Left;
                labelSeason.Left = labelEnd.Left;
                comboBoxSeasons.Visible = true;
                labelSeason.Visible = true;
                labelStart.Text = "Crop Year";
                code = 0;
            }

            // The spreader rate versus loads column applies only to file output.
            panelExportColumn.Visible = radioButtonToFile.Checked;
            groupBoxColumn.Visible = radioButtonToFile.Checked;

            this.Text = "Export Daily Log ";
            groupBoxOptions.Text = "Select which applications to export";
            labelExcelVersion.Text = ExcelData.GetExcelVersionStr();
            labelExcelVersion.Visible = true;
            saveFileDialog.Filter = ExcelData.GetExcelFilter();
            saveFileDialog.DefaultExt = ExcelData.GetExcelExtension();
            saveFileDialog.InitialDirectory = Paths.MySnapPlusExportDir;
            try
            {
                // The handlers are detached so that choosing the starting radio button does not
                // count records before the year range is set. Init counts once at its end.
                rbManure.CheckedChanged -= applicationOptions_CheckedChanged;
                rbFertilizers.CheckedChanged -= applicationOptions_CheckedChanged;
                rbLime.CheckedChanged -= applicationOptions_CheckedChanged;
                if (code == 0)
                    rbManure.Checked = true;
                else if (code == 1)
                    rbFertilizers.Checked = true;
                else
                    rbLime.Checked = true;
                rbManure.CheckedChanged += applicationOptions_CheckedChanged;
                rbFertilizers.CheckedChanged += applicationOptions_CheckedChanged;
                rbLime.CheckedChanged += applicationOptions_CheckedChanged;

                List<string> Drivers = SnapPlus.GetData.Data.getDailyLogsDistinctDrivers();
                comboBoxDriver.Items.Clear();
                foreach (string str in Drivers)
                    comboBoxDriver.Items.Add(str);


                // Init reloads these name lists after this method returns.
                List<Fields> FList = SnapPlus.GetData.Data.getFields(FarmID);
                UnSelectedFieldNames.Clear();
                SelectedFieldNames.Clear();
                foreach (Fields F in FList)
                {
                    UnSelectedFieldNames.Add(F.Name);
                }

                List<SubFarmNames> GSList = (from item in SnapPlus.GetData.Data.getSubFarmNames (FarmID) orderby item.Name select item).ToList<SubFarmNames>();
                UnSelectedSubFarmNames.Clear();
                SelectedSubFarmNames.Clear();
                foreach (SubFarmNames Item in GSList)
                {
                    UnSelectedSubFarmNames.Add(Item.Name);
                }

                List<GroupNames> Glist = (from item in SnapPlus.GetData.Data.getGroupNames(FarmID) orderby item.Name select item).ToList<GroupNames>();
                UnSelectedGroupNames.Clear();
                SelectedGroupNames.Clear();
                foreach (GroupNames Item in Glist)
                {
                    UnSelectedGroupNames.Add(Item.Name);
                }

                comboBoxSoilConditions.Items.Clear();
                foreach (string condition in SnapPlus.Utility.Lists.Data.DailyLogSoilConditionsStr.Values) comboBoxSoilConditions.Items.Add(condition);
                comboBoxSoilConditions.SelectedItem = comboBoxSoilConditions.Items[2];

                // Fills the spreading method list; getDailyLogResults reads the selected item.
                comboBoxApplication.Items.Clear();
                foreach (string method in SnapPlus.Utility.Lists.Data.DailyLogSpreadMethodStr.Values) comboBoxApplication.Items.Add(method);
                comboBoxSoilConditions.SelectedItem = comboBoxSoilConditions.Items[0];
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "DialogExportFields::InitDailyLog()", Log.Warning);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Called with init true from Load, to set the starting destination, and with false after
        /// each Next click.
        /// </summary>
        private void UpdateControlVisible(bool init)
        {

            if (this.ExportCode == 4)   // Planned
            {
                if (init) 
                {
                    if (!radioButtonToFile.Checked && !radioButtonToDailyLog.Checked)
                        radioButtonToFile.Checked = true;
                }
                // For plans, the end year always follows the start year, so the export covers one
                // crop year. Setting Value raises ValueChanged, which recounts the records.
                numericUpDownEnd.Value = numericUpDownStart.Value;
            }
            else if (this.ExportCode == 0)   // Application
            {
                if (init)
                {
                    if (!radioButtonToFile.Checked && !radioButtonToDailyLog.Checked)
                        radioButtonToFile.Checked = true;
                }
            }
            else if (this.ExportCode == 3)    // Soil tests
            {
                // Soil test exports always write to a file, so the destination choice is hidden
                // and the file name box is shown.
                groupBoxExport.Visible = false;
                groupBoxFileName.Visible = true;
                if (init)
                {
                    if (!radioButtonToFile.Checked)
                    {
                        radioButtonToFile.Checked = true;
                        radioButtonToDailyLog.Checked = false;
                    }
                }
            }
            else if (this.ExportCode == 1)   // export fields
            {
                groupBoxExport.Visible = false;
                groupBoxFileName.Visible = true;
                if (init)
                {
                    if (!radioButtonToFile.Checked)
                    {
                        radioButtonToFile.Checked = true;
                        radioButtonToDailyLog.Checked = false;
                    }
                }
            }

            else
            {
                groupBoxExport.Visible = false;
                if (init)
                {
                    radioButtonToFile.Checked = false;
                    radioButtonToDailyLog.Checked = false;
                }
            }
            // The driver, soil and weather defaults are shown only for CAFO farms.
            panelDefaultsTop.Visible = SnapPlus.GetData.Data.isFarmCAFO();
        }

        private void checkYearRange(object sender)
        {
            numericUpDownStart.ValueChanged -= numericUpDownStart_ValueChanged;
            numericUpDownEnd.ValueChanged -= numericUpDownStart_ValueChanged;
            int startYear, endYear;
            startYear = (int)numericUpDownStart.Value;
            endYear = (int)numericUpDownEnd.Value;

            if (sender == numericUpDownStart)
                if (startYear > endYear) numericUpDownStart.Value = endYear;
            if (sender == numericUpDownEnd)
                if (endYear < startYear) numericUpDownEnd.Value = startYear;

            numericUpDownStart.ValueChanged += numericUpDownStart_ValueChanged;
            numericUpDownEnd.ValueChanged += numericUpDownStart_ValueChanged;
        }

        /// <summary>
        /// The handler is detached so the assignments below do not trigger a recount or move the
        /// other box. Each box is first widened to the full int range, because NumericUpDown throws
        /// when Value falls outside Minimum and Maximum. For example, min 2012, max 2021 and value
        /// 2024 sets both boxes to 2021 within the range 2012–2021.
        /// </summary>
        private void setYearRange(decimal min, decimal max, decimal value)
        {
            numericUpDownStart.ValueChanged -= numericUpDownStart_ValueChanged;
            numericUpDownEnd.ValueChanged -= numericUpDownStart_ValueChanged;

            try
            {
                if (value < min) value = min;
                else if (value > max) value = max;

                numericUpDownStart.Minimum = Int32.MinValue;
                numericUpDownStart.Maximum = Int32.MaxValue;
                numericUpDownStart.Value = value;
                numericUpDownStart.Minimum = min;
                numericUpDownStart.Maximum = max;

                numericUpDownEnd.Minimum = Int32.MinValue;
                numericUpDownEnd.Maximum = Int32.MaxValue;
                numericUpDownEnd.Value = value;
                numericUpDownEnd.Minimum = min;
                numericUpDownEnd.Maximum = max;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "DialogExportFields::setYearRange()", Log.Warning);
            }
            // Reattached whether or not the try block failed.
            numericUpDownStart.ValueChanged += numericUpDownStart_ValueChanged;
            numericUpDownEnd.ValueChanged += numericUpDownStart_ValueChanged;
        }

        private void setGroupBoxYearsText()
        {
            if (rbCalendarYears.Checked)
                groupBoxCropYears.Text = "Select calendar years to export.";
            else
                groupBoxCropYears.Text = "Select crop years to export.";
        }

        /// <summary>
        /// Export is enabled only when saveResults has resolved at least one field and a file name
        /// is set.
        /// </summary>
        private void setExportStatus()
        {
            if (buttonExport.Visible)
                buttonExport.Enabled = (MySelectedFields.Count > 0 && !string.IsNullOrWhiteSpace(MySelectedFileName));
            else
                buttonExport.Enabled = false;
        }

        /// <summary>
        /// Called with the sender only from the Export button. Every other call passes null, which
        /// skips the all-fields prompt.
        /// </summary>
        private void saveResults(object sender)
        {
            CancelClose = false;
            MySelectedFileName = saveFileDialog.FileName;
            textBoxFileName.Text = MySelectedFileName;
            // Unless output goes to the Daily Log screen, a file name is needed. Without one, the
            // user is told and the selected fields are left as they were.
            if (!radioButtonToDailyLog.Checked && string.IsNullOrEmpty(MySelectedFileName))
            {
                TopMostMessageBox.Show(this.Location, "No file has been selected for the export data.");
                return;
            }
            List<string> fieldNames = new List<string>();
            // In subfarm or group mode, each selected name is expanded to its field names. A field
            // that belongs to several selected subfarms or groups is kept once, at its first
            // position.
            if (radioButtonSubFarms.Checked)
            {
                foreach (string subFarmName in SelectedSubFarmNames)
                {
                    List<string> names = SnapPlus.GetData.Data.getFieldNamesInSubFarm(FarmID, subFarmName);
                    foreach (string name in names)
                        if (fieldNames.IndexOf(name) < 0) fieldNames.Add(name);
                }
            }
            else if (radioButtonGroups.Checked)
            {
                foreach (string subFarmName in SelectedGroupNames)
                {
                    List<string> names = SnapPlus.GetData.Data.getFieldNamesInGroup(FarmID, subFarmName);
                    foreach (string name in names)
                        if (fieldNames.IndexOf(name) < 0) fieldNames.Add(name);
                }
            }
            else
            {
                foreach (string name in SelectedFieldNames) fieldNames.Add(name);
            }
            // The combined names are put in numeric order before they are looked up.
            fieldNames = SnapPlus.Utility.Parsers.Data.SortNumericList(fieldNames);

            MySelectedFieldIDs.Clear();
            MySelectedFields.Clear();
            foreach (string name in fieldNames)
            {
                // A name whose lookup returns Guid.Empty as its ID is left out of both lists.
                SnapPlus.DejaDAL.Fields F = SnapPlus.GetData.Data.getFieldByName(FarmID, name);
                if (!F.ID.Equals(Guid.Empty))
                {
                    MySelectedFields.Add(F);
                    MySelectedFieldIDs.Add(F.ID);
                }
            }

            // Only for a field export started by the Export button: when the selection covers
            // every field in the field list, the user is asked to confirm. Any answer but Yes sets
            // CancelClose, which keeps the dialog open.
            if (sender == buttonExport && ExportCode == 1)
            {
                int nFlist = SnapPlus.GetData.Data.getFieldListCount();
                if (MySelectedFields.Count == nFlist)
                {
                    string mess = "You have selected to export all of the fields in this farm.";
                    mess += "\r\n\r\nIf your intent is to make a copy of this farm, try File | Archive.";
                    mess += "\r\nSelecting the archive file type '.snapDb' will make a copy of your farm.";
                    mess += "\r\n\r\nContinue?";
                    if (TopMostMessageBox.Show(Location, mess, "Export all fields", 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    CancelClose = true;
                }
            }
        }

        /// <summary>
        /// Reruns saveResults so the lists match the final selection. The returned lists are the
        /// dialog's own List instances. FieldsOnly is true when no application type is checked.
        /// </summary>
        public TDialogFieldImportExportParams getFieldResults()
        {
            saveResults(null);
            TDialogFieldImportExportParams res = new TDialogFieldImportExportParams();
            res.FarmFile = MySelectedFileName;
            res.SelectedFields = MySelectedFields;
            res.SelectedFieldIDs = MySelectedFieldIDs;
            res.StartYear = (int)numericUpDownStart.Value;
            res.EndYear = (int)numericUpDownEnd.Value;
            res.UseFertilizerApps = cbFertilizers.Checked;
            res.UseNutrientApps = cbManure.Checked;
            res.UseLimeApps = cbLime.Checked;
            res.FieldsOnly = !res.UseFertilizerApps && !res.UseLimeApps && !res.UseNutrientApps;
            return res;
        }

        /// <summary>
        /// Only one of the three year-type flags can be true, because they come from radio buttons
        /// in one group box.
        /// </summary>
        public TDialogSoilTestExportParams getSoilTestResults()
        {
            saveResults(null);
            TDialogSoilTestExportParams res = new TDialogSoilTestExportParams();
            res.Location = this.Location;
            res.FarmFile = MySelectedFileName;
            res.SelectedFields = MySelectedFields;
            res.SelectedFieldIDs = MySelectedFieldIDs;
            res.StartYear = (int)numericUpDownStart.Value;
            res.EndYear = (int)numericUpDownEnd.Value;
            res.UseCalendarYears = rbCalendarYears.Checked;
            res.UseCropYears = rbCropYears.Checked;
            res.UseRotationYears = rbRotationYears.Checked;
            return res;
        }

        /// <summary>
        /// Spreader volumes are cut to whole numbers. SendToFile is true whenever the Daily Log
        /// radio button is unchecked. Seasons takes the combo text, for example "All".
        /// </summary>
        public TDialogDailyLogExportParams getDailyLogResults()
        {
            saveResults(null);
            TDialogDailyLogExportParams res = new TDialogDailyLogExportParams();

            res.FarmFile = MySelectedFileName;
            res.SelectedFields = MySelectedFields;
            res.SelectedFieldIDs = MySelectedFieldIDs;
            res.UseSpreaderRate = radioButtonSpreaderRate.Checked;
            res.VolumeDry = (int)numericUpDownSpreaderVolNutDry.Value;
            res.VolumeLiquid = (int)numericUpDownSpreaderVolNutLiq.Value;

            res.StartYear = (int)numericUpDownStart.Value;
            res.EndYear = (int)numericUpDownEnd.Value;
            res.UseFertilizerApps = rbFertilizers.Checked;
            res.UseNutrientApps = rbManure.Checked;
            res.UseLimeApps = rbLime.Checked;

            res.SendPlansOnly = this.ExportCode.Equals(4);
            res.SendToFile = !radioButtonToDailyLog.Checked;

            res.Seasons = comboBoxSeasons.Text;
            // The driver comes from the selected item, or from text typed into the combo; when
            // both are empty, Driver is not set.
            if (comboBoxDriver.SelectedItem != null)
                res.Driver = comboBoxDriver.SelectedItem.ToString();
            else if (!string.IsNullOrWhiteSpace(comboBoxDriver.Text))
                res.Driver = comboBoxDriver.Text;

            if (comboBoxSoilConditions.SelectedItem != null)
                res.SoilConditions = comboBoxSoilConditions.SelectedItem.ToString();

            if (comboBoxApplication.SelectedItem != null)
                res.SpreadMethod = comboBoxApplication.SelectedItem.ToString();

            res.Weather = textBoxWeather.Text;
            return res;
        }

        /// <summary>
        /// Each type's count is added to a running total, and its own share is the difference. For
        /// example, manure 4, fertilizer 3 and lime 2 give totals 4, 7 and 9, and nRecFA = 7 − 4 =
        /// 3, nRecLA = 9 − 4 − 3 = 2, so nRecCnt = 9. Manure, fertilizer and lime are passed to
        /// GetApplicationCount as 0, 1 and 3.
        /// </summary>
        private void getApplications()
        {
            try
            {
                Label l = labelRecords;
                // A radio button or a check box can select each type, so the same method serves
                // daily log and field exports.
                bool nutApp = rbManure.Checked || cbManure.Checked;
                bool fertApp = rbFertilizers.Checked || cbFertilizers.Checked;
                bool limeApp = rbLime.Checked || cbLime.Checked;
                int startYear = (int)numericUpDownStart.Value;
                int endYear = (int)numericUpDownEnd.Value;
                int minYear = 0;
                int maxYear = 0;

                int nRecNA = 0;
                int nRecFA = 0;
                int nRecLA = 0;
                int nRecTot = 0;
                int nRecCnt = 0;
                string season = comboBoxSeasons.SelectedItem.ToString();

                if (nutApp)
                {
                    nRecTot = SnapPlus.GetData.Data.GetApplicationCount(startYear, endYear, season, 0, out minYear, out maxYear);
                    nRecNA = nRecTot;
                    nRecCnt += nRecTot;
                }
                if (fertApp)
                {
                    nRecTot += SnapPlus.GetData.Data.GetApplicationCount(startYear, endYear, season, 1, out minYear, out maxYear);
                    nRecFA = nRecTot - nRecNA;
                    nRecCnt += nRecFA;
                }
                if (limeApp)
                {
                    nRecTot += SnapPlus.GetData.Data.GetApplicationCount(startYear, endYear, season, 3, out minYear, out maxYear);
                    nRecLA = nRecTot - nRecNA - nRecFA;
                    nRecCnt += nRecLA;
                }

                // For example, this gives "9 distinct applications found from 2015 to 2018.", or
                // with one Fall record "1 distinct Fall application in 2016.".
                l.Text = nRecCnt.ToString();
                l.Text += " distinct applications ";
                if (nRecCnt == 1)
                    l.Text = l.Text.Replace("applications", "application");
                if (!season.Equals("All"))
                    l.Text = l.Text.Replace("application", season + " application");
                if (startYear == endYear)
                {
                    l.Text += "in " + startYear.ToString() + ".";
                }
                else
                {
                    l.Text += "found from " + startYear.ToString() + " to " + endYear.ToString() + ".";
                }
            }
            catch (Exception ex)
            {
                // Errors, such as a missing season selection, are logged and leave the label
                // unchanged.
                Log.WriteEntry(ex.Message, "DialogExportField::getApplications()", Log.Error);
            }
        }

        /// <summary>
        /// Also retitles the year group box for calendar or crop years. GetSoilTestCount gets date
        /// type 1 for crop years (the default), 2 for calendar years and 3 for rotation tests.
        /// </summary>
        private void getSoilTests()
        {
            try
            {
                setGroupBoxYearsText();
                Label l = labelRecords;
                int startYear = (int)numericUpDownStart.Value;
                int endYear = (int)numericUpDownEnd.Value;

                int minYear = 0;
                int maxYear = 0;
                int nRec = 0;
                int dateType = 1;

                if (rbCalendarYears.Checked) dateType = 2;
                else if (rbRotationYears.Checked) dateType = 3;

                nRec = SnapPlus.GetData.Data.GetSoilTestCount(startYear, endYear, dateType, out minYear, out maxYear);
                // For example, this gives "1 distinct test date in 2019." or "12 distinct test
                // dates found from 2015 to 2019.".
                l.Text = nRec.ToString();
                l.Text += " distinct test dates ";
                if (nRec == 1)
                    l.Text = l.Text.Replace("dates", "date");
                if (startYear == endYear)
                {
                    l.Text += "in " + startYear.ToString() + ".";
                }
                else
                {
                    l.Text += "found from " + startYear.ToString() + " to " + endYear.ToString() + ".";
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "DialogExportField::getSoilTests()", Log.Error);
            }
        }
        #endregion

        #region Events
        private void DialogExportFields_Load(object sender, EventArgs e)
        {
            // Hides the tab headers so pages change only through Previous and Next.
            SnapPlus.Utility.Controls.SetTabsInvisible(tabControlExport);
            // Fills the dual list with field names, since "Individually" is checked when the form
            // is created.
            radioButtonAllFields_CheckedChanged(sender, e);
            buttonExport.Visible = true;
            buttonExport.Enabled = false;
            labelExcelVersion.Text = ExcelData.GetExcelVersionStr();
            labelExcelVersion.Visible = false;
            // Sets the starting destination for this export type and whether the CAFO defaults are
            // shown.
            UpdateControlVisible(true);
        }

        private void buttonPrevTabPage_Click(object sender, EventArgs e)
        {
            buttonNextTabPage.Enabled = true;
            // IndexOf returns -1 when the current page is not in the sequence; the check below
            // treats that like the first page.
            int tabIndex = tabSequecne.IndexOf(tabControlExport.SelectedTab);

            if (tabIndex <= 0)
            {
                buttonPrevTabPage.Enabled = false;
                return;
            }
            if (tabIndex > 0) tabIndex--;
            tabControlExport.SelectedTab = tabSequecne[tabIndex];
            tabControlExport.Refresh();
            buttonPrevTabPage.Enabled = (tabIndex > 0);
            // Export stays enabled only on the last page, where Next is disabled.
            buttonExport.Enabled = !buttonNextTabPage.Enabled;
        }

        private void buttonNextTabPage_Click(object sender, EventArgs e)
        {
            buttonPrevTabPage.Enabled = true;
            int tabIndex = tabSequecne.IndexOf(tabControlExport.SelectedTab);

            if (tabIndex >= tabSequecne.Count)
            {
                buttonNextTabPage.Enabled = false;
                return;
            }
            else if (tabIndex.Equals(0) && radioButtonToFile.Checked && string.IsNullOrWhiteSpace(textBoxFileName.Text))
            {
                MessageBox.Show("You must select an export file name before you may proceed.", "Enter the export file name",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return;
            }
            if (tabIndex < tabSequecne.Count - 1) tabIndex++;
            tabControlExport.SelectedTab = tabSequecne[tabIndex];
            tabControlExport.Refresh();
            // On the last page Next is disabled and Export is enabled. This does not repeat the
            // field and file checks done by setExportStatus.
            buttonNextTabPage.Enabled = (tabIndex < tabSequecne.Count - 1);
            buttonExport.Enabled = !buttonNextTabPage.Enabled;
            UpdateControlVisible(false);
        }

        /// <summary>
        /// Runs before the form closes with DialogResult OK, so saveResults can still cancel the
        /// close through CancelClose.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            saveResults(sender);
        }

        /// <summary>
        /// Both year boxes share this handler. It is detached so that moving the other box does not
        /// call it again, and the finally block always reattaches it.
        /// </summary>
        private void numericUpDownStart_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownStart.ValueChanged -= new System.EventHandler(numericUpDownStart_ValueChanged);
            numericUpDownEnd.ValueChanged -= new System.EventHandler(numericUpDownStart_ValueChanged);
            try
            {
                decimal startYear = numericUpDownStart.Value;
                decimal endYear = numericUpDownEnd.Value;
                NumericUpDown nd = sender as NumericUpDown;
                // Keeps start at or below end by moving the other box. For example, raising start
                // to 2020 while end is 2018 sets end to 2020, and lowering end to 2014 while start
                // is 2016 sets start to 2014.
                if (nd.Equals(numericUpDownStart) && startYear > endYear)
                {
                    numericUpDownEnd.Value = startYear;
                }
                else if (nd.Equals(numericUpDownEnd) && endYear < startYear)
                {
                    numericUpDownStart.Value = endYear;
                }
                // After any year change the count label is rebuilt for the current export type.
                if (ExportCode == 3)
                    getSoilTests();
                else
                    getApplications();
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "DialogExportField::numericUpDownStart_ValueChanged()", Log.Error);
            }
            finally
            {
                numericUpDownStart.ValueChanged += new System.EventHandler(numericUpDownStart_ValueChanged);
                numericUpDownEnd.ValueChanged += new System.EventHandler(numericUpDownStart_ValueChanged);
            }
        }

        private void applicationOptions_CheckedChanged(object sender, EventArgs e)
        {
            bool currentState = false;
            if (sender.Equals(cbManure) || sender.Equals(cbFertilizers) || sender.Equals(cbLime))
            {
                CheckBox cb = sender as CheckBox;
                currentState = cb.Checked;
            }
            else
            {
                RadioButton rb = sender as RadioButton;
                currentState = rb.Checked;
            }
            // Any change to an application option recounts. A radio switch fires for both the
            // unchecked and the newly checked button, so it counts twice.
            getApplications();
        }

        /// <summary>
        /// Recounts once the season list closes.
        /// </summary>
        private void comboBoxSeasons_DropDownClosed(object sender, EventArgs e)
        {
            getApplications();
        }

        private void soilTestOptions_CheckedChanged(object sender, EventArgs e)
        {
            getSoilTests();
        }

        private void buttonFileName_Click(object sender, EventArgs e)
        {
            // The suggested name is the window title without spaces, an underscore and a
            // timestamp. For example, "Export Fields" gives "ExportFields_" followed by the stamp.
            // Dots become underscores, so GetFileNameWithoutExtension below does not cut at the
            // first dot.
            saveFileDialog.FileName = this.Text.Replace(" ", "") + "_";
            saveFileDialog.FileName += SnapPlus.Utility.Parsers.Data.getFileTimeStamp().Trim();
            saveFileDialog.FileName = saveFileDialog.FileName.Replace(".", "_");
            saveFileDialog.InitialDirectory = Paths.MySnapPlusExportDir;

            string title = "Export data";
            string ext = "";
            // Daily log and plan exports need an Excel extension and stop with a message when
            // ExcelData returns none. Field and farm exports use .snapDb. Any other code returns
            // without opening a dialog.
            switch (ExportCode)
            {
                case 0: // DailyLogs
                    title = "Export " + this.classType;
                    ext = ExcelData.GetExcelExtension();
                    if (string.IsNullOrWhiteSpace(ext))
                    {
                        TopMostMessageBox.Show(this.Location, "Excel not available for " + title);
                        return;
                    }
                    break;
                case 4: // Plans
                    title = "Export planned applications to " + this.classType;
                    ext = ExcelData.GetExcelExtension();
                    if (string.IsNullOrWhiteSpace(ext))
                    {
                        TopMostMessageBox.Show(Location, "Excel not available for " + title);
                        return;
                    }
                    break;
                case 3: // SoilTest
                    title = "Export Soil Test";
                    ext = ExcelData.GetExcelExtension();
                    break;
                case 2: // Farm
                    title = "Export Farms";
                    ext = ".snapDb";
                    break;
                case 1: // Field
                    title = "Export Fields";
                    ext = ".snapDb";
                    break;
                default:
                    return;
            }
            DialogNewFile dialog = new DialogNewFile();
            dialog.MyTitle = title;
            dialog.MyExt = ext;
            dialog.MyPath = Properties.Settings.Default.MySnapPlusExportDir;
            dialog.MyFilename = System.IO.Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
            dialog.MyFolderPrompt = "Select the export folder";
            dialog.MyFilePrompt = "Enter the export file name";
            // An existing .snapDb file is refused. For other types, an existing file with the
            // chosen name is deleted as soon as it is chosen.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                if (System.IO.File.Exists(dialog.MyFilename) && ext.Equals(".snapDb", StringComparison.OrdinalIgnoreCase))
                {
                    TopMostMessageBox.Show(Location, "This farm name already exists and will not be overwritten. Please select another name.");
                    return;
                }
                saveFileDialog.FileName = dialog.MyFilename;
                textBoxFileName.Text = dialog.MyFilename;
                if (System.IO.File.Exists(dialog.MyFilename)) System.IO.File.Delete(dialog.MyFilename);
            }
            else
                saveFileDialog.FileName = textBoxFileName.Text;

            // The chosen folder becomes the default export folder in Paths and in the settings,
            // but only when that folder exists.
            if (!string.IsNullOrEmpty(saveFileDialog.FileName) && System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(saveFileDialog.FileName)))
            {
                Paths.MySnapPlusExportDir = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);
                Properties.Settings.Default.MySnapPlusExportDir = Paths.MySnapPlusExportDir;
            }
            // Resolves the selected fields against the new name and updates the Export button.
            saveResults(null);
            setExportStatus();
        }

        /// <summary>
        /// The designer wires this to Click rather than CheckedChanged, and Load calls it directly.
        /// The check returns when the button is not checked.
        /// </summary>
        private void radioButtonAllFields_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButtonAllFields.Checked) return;

            dualListControl1.Text = "Select from fields";
            try
            {
                // Names are put in numeric order with NumericComparer. If that throws, the default
                // sort is used, and a failure of that is logged and the lists are loaded unsorted.
                SnapPlus.Utility.Parsers.NumericComparer comp = new SnapPlus.Utility.Parsers.NumericComparer();
                SelectedFieldNames.Sort(comp);
                UnSelectedFieldNames.Sort(comp);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "DialogExportFields(sort(NumericComparer))", Log.Warning);
                try
                {
                    SelectedFieldNames.Sort();
                    UnSelectedFieldNames.Sort();
                }
                catch (Exception ex1)
                {
                    Log.WriteEntry(ex1.Message, "DialogExportFields(sort())", Log.Warning);
                }
            }
            dualListControl1.loadLists(SelectedFieldNames, UnSelectedFieldNames);
            dualListControl1.Refresh();
        }

        private void radioButtonSubFarms_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButtonSubFarms.Checked) return;
            dualListControl1.Text = "Select from subfarms";
            // Subfarm names are already sorted by name in Init, so they are loaded as they are.
            dualListControl1.loadLists(SelectedSubFarmNames, UnSelectedSubFarmNames);
            dualListControl1.Refresh();
        }

        private void radioButtonGroups_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioButtonGroups.Checked) return;
            dualListControl1.Text = "Select from groups";
            dualListControl1.loadLists(SelectedGroupNames, UnSelectedGroupNames);
            dualListControl1.Refresh();

        }

        /// <summary>
        /// Copies both sides of the dual list back into the pair for the active mode, so switching
        /// modes and back restores the choices. It then resolves the fields again and updates
        /// Export.
        /// </summary>
        private void dualListControl1_OnSelectedListChanged(object dualListControl, EventArgs e)
        {
            ArrayList selectedNames = dualListControl1.getSelectedList();
            ArrayList unselectedNames = dualListControl1.getUnselectedList();


            if (radioButtonAllFields.Checked)
            {
                SelectedFieldNames.Clear();
                UnSelectedFieldNames.Clear();
                foreach (string name in selectedNames) SelectedFieldNames.Add(name);
                foreach (string name in unselectedNames) UnSelectedFieldNames.Add(name);
            }
            else if (radioButtonSubFarms.Checked)
            {
                SelectedSubFarmNames.Clear();
                UnSelectedSubFarmNames.Clear();
                foreach (string name in selectedNames) SelectedSubFarmNames.Add(name);
                foreach (string name in unselectedNames) UnSelectedSubFarmNames.Add(name);
            }
            else if (radioButtonGroups.Checked)
            {
                SelectedGroupNames.Clear();
                UnSelectedGroupNames.Clear();
                foreach (string name in selectedNames) SelectedGroupNames.Add(name);
                foreach (string name in unselectedNames) UnSelectedGroupNames.Add(name);
            }
            saveResults(null);
            setExportStatus();
        }

        private void radioButtinDestination_CheckChanged(object sender, EventArgs e)
        {
            // The file name box and the export column choice appear only when exporting to a file.
            panelExportColumn.Visible = radioButtonToFile.Checked;
            groupBoxColumn.Visible = radioButtonToFile.Checked;
            groupBoxFileName.Visible = radioButtonToFile.Checked;
        }

        private void DialogExportFields_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, "142");
        }
        #endregion

        private void tabControlExport_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // "# Loads" is shown only for manure. For any other type, spreader rate is forced
            // before the Defaults page appears, so a hidden option cannot stay selected.
            if (e.TabPage == tabPageDefaults)
            {
                radioButtonNumberOfLoads.Visible = rbManure.Checked;
                if (!radioButtonNumberOfLoads.Visible) radioButtonSpreaderRate.Checked = true;
            }
        }
    }
}
