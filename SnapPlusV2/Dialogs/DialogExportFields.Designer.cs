namespace SnapPlusV2.Dialogs
{
    partial class DialogExportFields
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogExportFields));
            this.panelFoot = new System.Windows.Forms.Panel();
            this.buttonNextTabPage = new System.Windows.Forms.Button();
            this.buttonPrevTabPage = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControlExport = new System.Windows.Forms.TabControl();
            this.tabPageSetup = new System.Windows.Forms.TabPage();
            this.groupBoxExport = new System.Windows.Forms.GroupBox();
            this.radioButtonToDailyLog = new System.Windows.Forms.RadioButton();
            this.radioButtonToFile = new System.Windows.Forms.RadioButton();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.labelRotationYearTests = new System.Windows.Forms.Label();
            this.labelCropYearTests = new System.Windows.Forms.Label();
            this.labelCalendarYearTests = new System.Windows.Forms.Label();
            this.labelRecords = new System.Windows.Forms.Label();
            this.rbRotationYears = new System.Windows.Forms.RadioButton();
            this.rbCropYears = new System.Windows.Forms.RadioButton();
            this.rbCalendarYears = new System.Windows.Forms.RadioButton();
            this.cbLime = new System.Windows.Forms.CheckBox();
            this.cbFertilizers = new System.Windows.Forms.CheckBox();
            this.cbManure = new System.Windows.Forms.CheckBox();
            this.rbLime = new System.Windows.Forms.RadioButton();
            this.rbFertilizers = new System.Windows.Forms.RadioButton();
            this.rbManure = new System.Windows.Forms.RadioButton();
            this.groupBoxFileName = new System.Windows.Forms.GroupBox();
            this.labelExcelVersion = new System.Windows.Forms.Label();
            this.buttonFileName = new System.Windows.Forms.Button();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.groupBoxCropYears = new System.Windows.Forms.GroupBox();
            this.labelSeason = new System.Windows.Forms.Label();
            this.comboBoxSeasons = new System.Windows.Forms.ComboBox();
            this.numericUpDownEnd = new System.Windows.Forms.NumericUpDown();
            this.labelEnd = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.numericUpDownStart = new System.Windows.Forms.NumericUpDown();
            this.tabPageFields = new System.Windows.Forms.TabPage();
            this.dualListControl1 = new SnapPlus.UI.ControlLibrary.DualListControl();
            this.groupBoxFields = new System.Windows.Forms.GroupBox();
            this.radioButtonGroups = new System.Windows.Forms.RadioButton();
            this.radioButtonSubFarms = new System.Windows.Forms.RadioButton();
            this.radioButtonAllFields = new System.Windows.Forms.RadioButton();
            this.tabPageDefaults = new System.Windows.Forms.TabPage();
            this.panelDefaultsSpreader = new System.Windows.Forms.Panel();
            this.labelGallons = new System.Windows.Forms.Label();
            this.labelTons = new System.Windows.Forms.Label();
            this.comboBoxApplication = new System.Windows.Forms.ComboBox();
            this.labelApplicationNut = new System.Windows.Forms.Label();
            this.numericUpDownSpreaderVolNutLiq = new System.Windows.Forms.NumericUpDown();
            this.labelSpreaderVolumeNutLiq = new System.Windows.Forms.Label();
            this.numericUpDownSpreaderVolNutDry = new System.Windows.Forms.NumericUpDown();
            this.labelSpreaderVolumeNutDry = new System.Windows.Forms.Label();
            this.labelSpreadersNut = new System.Windows.Forms.Label();
            this.panelExportColumn = new System.Windows.Forms.Panel();
            this.groupBoxColumn = new System.Windows.Forms.GroupBox();
            this.radioButtonNumberOfLoads = new System.Windows.Forms.RadioButton();
            this.radioButtonSpreaderRate = new System.Windows.Forms.RadioButton();
            this.panelDefaultsTop = new System.Windows.Forms.Panel();
            this.labelDefaultsMisc = new System.Windows.Forms.Label();
            this.labelWeather = new System.Windows.Forms.Label();
            this.textBoxWeather = new System.Windows.Forms.TextBox();
            this.comboBoxSoilConditions = new System.Windows.Forms.ComboBox();
            this.labelSoilConditions = new System.Windows.Forms.Label();
            this.comboBoxDriver = new System.Windows.Forms.ComboBox();
            this.labelDriver = new System.Windows.Forms.Label();
            this.tabPageError = new System.Windows.Forms.TabPage();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelFoot.SuspendLayout();
            this.tabControlExport.SuspendLayout();
            this.tabPageSetup.SuspendLayout();
            this.groupBoxExport.SuspendLayout();
            this.groupBoxOptions.SuspendLayout();
            this.groupBoxFileName.SuspendLayout();
            this.groupBoxCropYears.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStart)).BeginInit();
            this.tabPageFields.SuspendLayout();
            this.groupBoxFields.SuspendLayout();
            this.tabPageDefaults.SuspendLayout();
            this.panelDefaultsSpreader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpreaderVolNutLiq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpreaderVolNutDry)).BeginInit();
            this.panelExportColumn.SuspendLayout();
            this.groupBoxColumn.SuspendLayout();
            this.panelDefaultsTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFoot
            // 
            this.panelFoot.Controls.Add(this.buttonNextTabPage);
            this.panelFoot.Controls.Add(this.buttonPrevTabPage);
            this.panelFoot.Controls.Add(this.buttonExport);
            this.panelFoot.Controls.Add(this.buttonCancel);
            this.panelFoot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFoot.Location = new System.Drawing.Point(0, 422);
            this.panelFoot.Name = "panelFoot";
            this.panelFoot.Size = new System.Drawing.Size(564, 40);
            this.panelFoot.TabIndex = 5;
            // 
            // buttonNextTabPage
            // 
            this.buttonNextTabPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonNextTabPage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNextTabPage.Image = ((System.Drawing.Image)(resources.GetObject("buttonNextTabPage.Image")));
            this.buttonNextTabPage.Location = new System.Drawing.Point(62, 8);
            this.buttonNextTabPage.Name = "buttonNextTabPage";
            this.buttonNextTabPage.Size = new System.Drawing.Size(26, 26);
            this.buttonNextTabPage.TabIndex = 41;
            this.toolTip1.SetToolTip(this.buttonNextTabPage, "Next page");
            this.buttonNextTabPage.UseVisualStyleBackColor = true;
            this.buttonNextTabPage.Click += new System.EventHandler(this.buttonNextTabPage_Click);
            // 
            // buttonPrevTabPage
            // 
            this.buttonPrevTabPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonPrevTabPage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPrevTabPage.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrevTabPage.Image")));
            this.buttonPrevTabPage.Location = new System.Drawing.Point(24, 8);
            this.buttonPrevTabPage.Name = "buttonPrevTabPage";
            this.buttonPrevTabPage.Size = new System.Drawing.Size(26, 26);
            this.buttonPrevTabPage.TabIndex = 40;
            this.toolTip1.SetToolTip(this.buttonPrevTabPage, "Previous page");
            this.buttonPrevTabPage.UseVisualStyleBackColor = true;
            this.buttonPrevTabPage.Click += new System.EventHandler(this.buttonPrevTabPage_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
            this.buttonExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExport.Location = new System.Drawing.Point(248, 8);
            this.buttonExport.Margin = new System.Windows.Forms.Padding(2);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(80, 26);
            this.buttonExport.TabIndex = 7;
            this.buttonExport.Text = "Export";
            this.buttonExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(471, 8);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 26);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tabControlExport
            // 
            this.tabControlExport.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlExport.Controls.Add(this.tabPageSetup);
            this.tabControlExport.Controls.Add(this.tabPageFields);
            this.tabControlExport.Controls.Add(this.tabPageDefaults);
            this.tabControlExport.Controls.Add(this.tabPageError);
            this.tabControlExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlExport.Location = new System.Drawing.Point(0, 0);
            this.tabControlExport.Name = "tabControlExport";
            this.tabControlExport.SelectedIndex = 0;
            this.tabControlExport.Size = new System.Drawing.Size(564, 422);
            this.tabControlExport.TabIndex = 6;
            this.tabControlExport.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlExport_Selecting);
            // 
            // tabPageSetup
            // 
            this.tabPageSetup.Controls.Add(this.groupBoxExport);
            this.tabPageSetup.Controls.Add(this.groupBoxOptions);
            this.tabPageSetup.Controls.Add(this.groupBoxFileName);
            this.tabPageSetup.Controls.Add(this.groupBoxCropYears);
            this.tabPageSetup.Location = new System.Drawing.Point(4, 28);
            this.tabPageSetup.Name = "tabPageSetup";
            this.tabPageSetup.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSetup.Size = new System.Drawing.Size(556, 390);
            this.tabPageSetup.TabIndex = 0;
            this.tabPageSetup.Text = "Setup";
            this.tabPageSetup.UseVisualStyleBackColor = true;
            // 
            // groupBoxExport
            // 
            this.groupBoxExport.Controls.Add(this.radioButtonToDailyLog);
            this.groupBoxExport.Controls.Add(this.radioButtonToFile);
            this.groupBoxExport.Location = new System.Drawing.Point(164, 8);
            this.groupBoxExport.Name = "groupBoxExport";
            this.groupBoxExport.Size = new System.Drawing.Size(228, 50);
            this.groupBoxExport.TabIndex = 64;
            this.groupBoxExport.TabStop = false;
            this.groupBoxExport.Text = "Export destination";
            // 
            // radioButtonToDailyLog
            // 
            this.radioButtonToDailyLog.AutoSize = true;
            this.radioButtonToDailyLog.Checked = true;
            this.radioButtonToDailyLog.Location = new System.Drawing.Point(141, 25);
            this.radioButtonToDailyLog.Name = "radioButtonToDailyLog";
            this.radioButtonToDailyLog.Size = new System.Drawing.Size(80, 20);
            this.radioButtonToDailyLog.TabIndex = 1;
            this.radioButtonToDailyLog.TabStop = true;
            this.radioButtonToDailyLog.Text = "Daily Log";
            this.toolTip1.SetToolTip(this.radioButtonToDailyLog, "Export to the daily Log Screen");
            this.radioButtonToDailyLog.UseVisualStyleBackColor = true;
            this.radioButtonToDailyLog.CheckedChanged += new System.EventHandler(this.radioButtinDestination_CheckChanged);
            // 
            // radioButtonToFile
            // 
            this.radioButtonToFile.AutoSize = true;
            this.radioButtonToFile.Location = new System.Drawing.Point(15, 25);
            this.radioButtonToFile.Name = "radioButtonToFile";
            this.radioButtonToFile.Size = new System.Drawing.Size(64, 20);
            this.radioButtonToFile.TabIndex = 0;
            this.radioButtonToFile.Text = "To File";
            this.toolTip1.SetToolTip(this.radioButtonToFile, "Export to a Daily Log file");
            this.radioButtonToFile.UseVisualStyleBackColor = true;
            this.radioButtonToFile.CheckedChanged += new System.EventHandler(this.radioButtinDestination_CheckChanged);
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.labelRotationYearTests);
            this.groupBoxOptions.Controls.Add(this.labelCropYearTests);
            this.groupBoxOptions.Controls.Add(this.labelCalendarYearTests);
            this.groupBoxOptions.Controls.Add(this.labelRecords);
            this.groupBoxOptions.Controls.Add(this.rbRotationYears);
            this.groupBoxOptions.Controls.Add(this.rbCropYears);
            this.groupBoxOptions.Controls.Add(this.rbCalendarYears);
            this.groupBoxOptions.Controls.Add(this.cbLime);
            this.groupBoxOptions.Controls.Add(this.cbFertilizers);
            this.groupBoxOptions.Controls.Add(this.cbManure);
            this.groupBoxOptions.Controls.Add(this.rbLime);
            this.groupBoxOptions.Controls.Add(this.rbFertilizers);
            this.groupBoxOptions.Controls.Add(this.rbManure);
            this.groupBoxOptions.Location = new System.Drawing.Point(3, 145);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(550, 100);
            this.groupBoxOptions.TabIndex = 34;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "          Select which applications to export";
            // 
            // labelRotationYearTests
            // 
            this.labelRotationYearTests.AutoSize = true;
            this.labelRotationYearTests.Location = new System.Drawing.Point(474, 59);
            this.labelRotationYearTests.Name = "labelRotationYearTests";
            this.labelRotationYearTests.Size = new System.Drawing.Size(117, 16);
            this.labelRotationYearTests.TabIndex = 16;
            this.labelRotationYearTests.Text = "Used for Crop Year";
            // 
            // labelCropYearTests
            // 
            this.labelCropYearTests.AutoSize = true;
            this.labelCropYearTests.Location = new System.Drawing.Point(321, 59);
            this.labelCropYearTests.Name = "labelCropYearTests";
            this.labelCropYearTests.Size = new System.Drawing.Size(130, 16);
            this.labelCropYearTests.TabIndex = 15;
            this.labelCropYearTests.Text = "June 1st to May 31st";
            // 
            // labelCalendarYearTests
            // 
            this.labelCalendarYearTests.AutoSize = true;
            this.labelCalendarYearTests.Location = new System.Drawing.Point(119, 59);
            this.labelCalendarYearTests.Name = "labelCalendarYearTests";
            this.labelCalendarYearTests.Size = new System.Drawing.Size(121, 16);
            this.labelCalendarYearTests.TabIndex = 14;
            this.labelCalendarYearTests.Text = "Jan 1st to Dec 31st";
            // 
            // labelRecords
            // 
            this.labelRecords.AutoSize = true;
            this.labelRecords.Location = new System.Drawing.Point(32, 80);
            this.labelRecords.Name = "labelRecords";
            this.labelRecords.Size = new System.Drawing.Size(56, 16);
            this.labelRecords.TabIndex = 13;
            this.labelRecords.Text = "Records";
            // 
            // rbRotationYears
            // 
            this.rbRotationYears.AutoSize = true;
            this.rbRotationYears.Location = new System.Drawing.Point(423, 21);
            this.rbRotationYears.Name = "rbRotationYears";
            this.rbRotationYears.Size = new System.Drawing.Size(109, 20);
            this.rbRotationYears.TabIndex = 12;
            this.rbRotationYears.Text = "Rotation Tests";
            this.toolTip1.SetToolTip(this.rbRotationYears, "Test dates selected on the cropping screen");
            this.rbRotationYears.UseVisualStyleBackColor = true;
            this.rbRotationYears.CheckedChanged += new System.EventHandler(this.soilTestOptions_CheckedChanged);
            // 
            // rbCropYears
            // 
            this.rbCropYears.AutoSize = true;
            this.rbCropYears.Location = new System.Drawing.Point(241, 21);
            this.rbCropYears.Name = "rbCropYears";
            this.rbCropYears.Size = new System.Drawing.Size(83, 20);
            this.rbCropYears.TabIndex = 11;
            this.rbCropYears.Text = "Crop Year";
            this.toolTip1.SetToolTip(this.rbCropYears, "June 1st to May 31st ( harvest to planting)");
            this.rbCropYears.UseVisualStyleBackColor = true;
            this.rbCropYears.CheckedChanged += new System.EventHandler(this.soilTestOptions_CheckedChanged);
            // 
            // rbCalendarYears
            // 
            this.rbCalendarYears.AutoSize = true;
            this.rbCalendarYears.Location = new System.Drawing.Point(35, 21);
            this.rbCalendarYears.Name = "rbCalendarYears";
            this.rbCalendarYears.Size = new System.Drawing.Size(107, 20);
            this.rbCalendarYears.TabIndex = 10;
            this.rbCalendarYears.Text = "Calendar Year";
            this.toolTip1.SetToolTip(this.rbCalendarYears, "Jan 1st to Dec 31st");
            this.rbCalendarYears.UseVisualStyleBackColor = true;
            this.rbCalendarYears.CheckedChanged += new System.EventHandler(this.soilTestOptions_CheckedChanged);
            // 
            // cbLime
            // 
            this.cbLime.AutoSize = true;
            this.cbLime.Location = new System.Drawing.Point(422, 59);
            this.cbLime.Name = "cbLime";
            this.cbLime.Size = new System.Drawing.Size(55, 20);
            this.cbLime.TabIndex = 9;
            this.cbLime.Text = "Lime";
            this.cbLime.UseVisualStyleBackColor = true;
            this.cbLime.CheckedChanged += new System.EventHandler(this.applicationOptions_CheckedChanged);
            // 
            // cbFertilizers
            // 
            this.cbFertilizers.AutoSize = true;
            this.cbFertilizers.Location = new System.Drawing.Point(240, 59);
            this.cbFertilizers.Name = "cbFertilizers";
            this.cbFertilizers.Size = new System.Drawing.Size(84, 20);
            this.cbFertilizers.TabIndex = 8;
            this.cbFertilizers.Text = "Fertilizers";
            this.cbFertilizers.UseVisualStyleBackColor = true;
            this.cbFertilizers.CheckedChanged += new System.EventHandler(this.applicationOptions_CheckedChanged);
            // 
            // cbManure
            // 
            this.cbManure.AutoSize = true;
            this.cbManure.Location = new System.Drawing.Point(34, 59);
            this.cbManure.Name = "cbManure";
            this.cbManure.Size = new System.Drawing.Size(70, 20);
            this.cbManure.TabIndex = 7;
            this.cbManure.Text = "Manure";
            this.toolTip1.SetToolTip(this.cbManure, "Manure, grazing and biosolid");
            this.cbManure.UseVisualStyleBackColor = true;
            this.cbManure.CheckedChanged += new System.EventHandler(this.applicationOptions_CheckedChanged);
            // 
            // rbLime
            // 
            this.rbLime.AutoSize = true;
            this.rbLime.Location = new System.Drawing.Point(423, 40);
            this.rbLime.Name = "rbLime";
            this.rbLime.Size = new System.Drawing.Size(54, 20);
            this.rbLime.TabIndex = 2;
            this.rbLime.Text = "Lime";
            this.rbLime.UseVisualStyleBackColor = true;
            this.rbLime.CheckedChanged += new System.EventHandler(this.applicationOptions_CheckedChanged);
            // 
            // rbFertilizers
            // 
            this.rbFertilizers.AutoSize = true;
            this.rbFertilizers.Location = new System.Drawing.Point(241, 39);
            this.rbFertilizers.Name = "rbFertilizers";
            this.rbFertilizers.Size = new System.Drawing.Size(83, 20);
            this.rbFertilizers.TabIndex = 1;
            this.rbFertilizers.Text = "Fertilizers";
            this.rbFertilizers.UseVisualStyleBackColor = true;
            this.rbFertilizers.CheckedChanged += new System.EventHandler(this.applicationOptions_CheckedChanged);
            // 
            // rbManure
            // 
            this.rbManure.AutoSize = true;
            this.rbManure.Location = new System.Drawing.Point(35, 40);
            this.rbManure.Name = "rbManure";
            this.rbManure.Size = new System.Drawing.Size(69, 20);
            this.rbManure.TabIndex = 0;
            this.rbManure.Text = "Manure";
            this.toolTip1.SetToolTip(this.rbManure, "Manure, grazing and biosolid");
            this.rbManure.UseVisualStyleBackColor = true;
            this.rbManure.CheckedChanged += new System.EventHandler(this.applicationOptions_CheckedChanged);
            // 
            // groupBoxFileName
            // 
            this.groupBoxFileName.Controls.Add(this.labelExcelVersion);
            this.groupBoxFileName.Controls.Add(this.buttonFileName);
            this.groupBoxFileName.Controls.Add(this.textBoxFileName);
            this.groupBoxFileName.Location = new System.Drawing.Point(3, 63);
            this.groupBoxFileName.Name = "groupBoxFileName";
            this.groupBoxFileName.Size = new System.Drawing.Size(550, 74);
            this.groupBoxFileName.TabIndex = 33;
            this.groupBoxFileName.TabStop = false;
            this.groupBoxFileName.Text = "Select the file location and name to receive the export data";
            // 
            // labelExcelVersion
            // 
            this.labelExcelVersion.AutoSize = true;
            this.labelExcelVersion.Location = new System.Drawing.Point(231, 54);
            this.labelExcelVersion.Name = "labelExcelVersion";
            this.labelExcelVersion.Size = new System.Drawing.Size(85, 16);
            this.labelExcelVersion.TabIndex = 4;
            this.labelExcelVersion.Text = "Excel version";
            // 
            // buttonFileName
            // 
            this.buttonFileName.Image = ((System.Drawing.Image)(resources.GetObject("buttonFileName.Image")));
            this.buttonFileName.Location = new System.Drawing.Point(494, 27);
            this.buttonFileName.Name = "buttonFileName";
            this.buttonFileName.Size = new System.Drawing.Size(26, 26);
            this.buttonFileName.TabIndex = 3;
            this.buttonFileName.UseVisualStyleBackColor = true;
            this.buttonFileName.Click += new System.EventHandler(this.buttonFileName_Click);
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Enabled = false;
            this.textBoxFileName.Location = new System.Drawing.Point(34, 29);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(455, 22);
            this.textBoxFileName.TabIndex = 2;
            // 
            // groupBoxCropYears
            // 
            this.groupBoxCropYears.Controls.Add(this.labelSeason);
            this.groupBoxCropYears.Controls.Add(this.comboBoxSeasons);
            this.groupBoxCropYears.Controls.Add(this.numericUpDownEnd);
            this.groupBoxCropYears.Controls.Add(this.labelEnd);
            this.groupBoxCropYears.Controls.Add(this.labelStart);
            this.groupBoxCropYears.Controls.Add(this.numericUpDownStart);
            this.groupBoxCropYears.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxCropYears.Location = new System.Drawing.Point(3, 287);
            this.groupBoxCropYears.Name = "groupBoxCropYears";
            this.groupBoxCropYears.Size = new System.Drawing.Size(550, 100);
            this.groupBoxCropYears.TabIndex = 32;
            this.groupBoxCropYears.TabStop = false;
            this.groupBoxCropYears.Text = "Select crop years to export";
            // 
            // labelSeason
            // 
            this.labelSeason.Location = new System.Drawing.Point(437, 35);
            this.labelSeason.Name = "labelSeason";
            this.labelSeason.Size = new System.Drawing.Size(83, 16);
            this.labelSeason.TabIndex = 21;
            this.labelSeason.Text = "Season";
            this.labelSeason.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSeason.Visible = false;
            // 
            // comboBoxSeasons
            // 
            this.comboBoxSeasons.FormattingEnabled = true;
            this.comboBoxSeasons.Items.AddRange(new object[] {
            "All",
            "Fall",
            "Winter",
            "Spring",
            "Summer"});
            this.comboBoxSeasons.Location = new System.Drawing.Point(440, 53);
            this.comboBoxSeasons.Name = "comboBoxSeasons";
            this.comboBoxSeasons.Size = new System.Drawing.Size(80, 24);
            this.comboBoxSeasons.TabIndex = 20;
            this.comboBoxSeasons.Text = "All";
            this.comboBoxSeasons.DropDownClosed += new System.EventHandler(this.comboBoxSeasons_DropDownClosed);
            // 
            // numericUpDownEnd
            // 
            this.numericUpDownEnd.Location = new System.Drawing.Point(241, 54);
            this.numericUpDownEnd.Maximum = new decimal(new int[] {
            2300,
            0,
            0,
            0});
            this.numericUpDownEnd.Minimum = new decimal(new int[] {
            1980,
            0,
            0,
            0});
            this.numericUpDownEnd.Name = "numericUpDownEnd";
            this.numericUpDownEnd.Size = new System.Drawing.Size(80, 22);
            this.numericUpDownEnd.TabIndex = 17;
            this.numericUpDownEnd.Value = new decimal(new int[] {
            2014,
            0,
            0,
            0});
            this.numericUpDownEnd.ValueChanged += new System.EventHandler(this.numericUpDownStart_ValueChanged);
            // 
            // labelEnd
            // 
            this.labelEnd.Location = new System.Drawing.Point(238, 35);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(83, 16);
            this.labelEnd.TabIndex = 19;
            this.labelEnd.Text = "End Year";
            // 
            // labelStart
            // 
            this.labelStart.Location = new System.Drawing.Point(36, 35);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(83, 16);
            this.labelStart.TabIndex = 18;
            this.labelStart.Text = "Start Year";
            // 
            // numericUpDownStart
            // 
            this.numericUpDownStart.Location = new System.Drawing.Point(39, 54);
            this.numericUpDownStart.Maximum = new decimal(new int[] {
            2300,
            0,
            0,
            0});
            this.numericUpDownStart.Minimum = new decimal(new int[] {
            1980,
            0,
            0,
            0});
            this.numericUpDownStart.Name = "numericUpDownStart";
            this.numericUpDownStart.Size = new System.Drawing.Size(80, 22);
            this.numericUpDownStart.TabIndex = 16;
            this.numericUpDownStart.Value = new decimal(new int[] {
            2014,
            0,
            0,
            0});
            this.numericUpDownStart.ValueChanged += new System.EventHandler(this.numericUpDownStart_ValueChanged);
            // 
            // tabPageFields
            // 
            this.tabPageFields.Controls.Add(this.dualListControl1);
            this.tabPageFields.Controls.Add(this.groupBoxFields);
            this.tabPageFields.Location = new System.Drawing.Point(4, 28);
            this.tabPageFields.Name = "tabPageFields";
            this.tabPageFields.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFields.Size = new System.Drawing.Size(556, 390);
            this.tabPageFields.TabIndex = 1;
            this.tabPageFields.Text = "Fields";
            this.tabPageFields.UseVisualStyleBackColor = true;
            // 
            // dualListControl1
            // 
            this.dualListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dualListControl1.EnableToolTips = false;
            this.dualListControl1.Location = new System.Drawing.Point(3, 67);
            this.dualListControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dualListControl1.Name = "dualListControl1";
            this.dualListControl1.Size = new System.Drawing.Size(550, 320);
            this.dualListControl1.TabIndex = 30;
            this.dualListControl1.OnSelectedListChanged += new SnapPlus.UI.ControlLibrary.DualListControl.SelectedListChanged(this.dualListControl1_OnSelectedListChanged);
            // 
            // groupBoxFields
            // 
            this.groupBoxFields.Controls.Add(this.radioButtonGroups);
            this.groupBoxFields.Controls.Add(this.radioButtonSubFarms);
            this.groupBoxFields.Controls.Add(this.radioButtonAllFields);
            this.groupBoxFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFields.Location = new System.Drawing.Point(3, 3);
            this.groupBoxFields.Name = "groupBoxFields";
            this.groupBoxFields.Size = new System.Drawing.Size(550, 64);
            this.groupBoxFields.TabIndex = 29;
            this.groupBoxFields.TabStop = false;
            this.groupBoxFields.Text = "          Select fields to export";
            // 
            // radioButtonGroups
            // 
            this.radioButtonGroups.AutoSize = true;
            this.radioButtonGroups.Location = new System.Drawing.Point(357, 26);
            this.radioButtonGroups.Name = "radioButtonGroups";
            this.radioButtonGroups.Size = new System.Drawing.Size(81, 20);
            this.radioButtonGroups.TabIndex = 3;
            this.radioButtonGroups.Text = "By Group";
            this.radioButtonGroups.UseVisualStyleBackColor = true;
            this.radioButtonGroups.CheckedChanged += new System.EventHandler(this.radioButtonGroups_CheckedChanged);
            // 
            // radioButtonSubFarms
            // 
            this.radioButtonSubFarms.AutoSize = true;
            this.radioButtonSubFarms.Location = new System.Drawing.Point(190, 26);
            this.radioButtonSubFarms.Name = "radioButtonSubFarms";
            this.radioButtonSubFarms.Size = new System.Drawing.Size(94, 20);
            this.radioButtonSubFarms.TabIndex = 1;
            this.radioButtonSubFarms.Text = "By Subfarm";
            this.radioButtonSubFarms.UseVisualStyleBackColor = true;
            this.radioButtonSubFarms.Click += new System.EventHandler(this.radioButtonSubFarms_CheckedChanged);
            // 
            // radioButtonAllFields
            // 
            this.radioButtonAllFields.AutoSize = true;
            this.radioButtonAllFields.Checked = true;
            this.radioButtonAllFields.Location = new System.Drawing.Point(16, 26);
            this.radioButtonAllFields.Name = "radioButtonAllFields";
            this.radioButtonAllFields.Size = new System.Drawing.Size(88, 20);
            this.radioButtonAllFields.TabIndex = 0;
            this.radioButtonAllFields.TabStop = true;
            this.radioButtonAllFields.Text = "Individually";
            this.radioButtonAllFields.UseVisualStyleBackColor = true;
            this.radioButtonAllFields.Click += new System.EventHandler(this.radioButtonAllFields_CheckedChanged);
            // 
            // tabPageDefaults
            // 
            this.tabPageDefaults.Controls.Add(this.panelDefaultsSpreader);
            this.tabPageDefaults.Controls.Add(this.panelExportColumn);
            this.tabPageDefaults.Controls.Add(this.panelDefaultsTop);
            this.tabPageDefaults.Location = new System.Drawing.Point(4, 28);
            this.tabPageDefaults.Name = "tabPageDefaults";
            this.tabPageDefaults.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDefaults.Size = new System.Drawing.Size(556, 390);
            this.tabPageDefaults.TabIndex = 2;
            this.tabPageDefaults.Text = "Defaults";
            this.tabPageDefaults.UseVisualStyleBackColor = true;
            // 
            // panelDefaultsSpreader
            // 
            this.panelDefaultsSpreader.Controls.Add(this.labelGallons);
            this.panelDefaultsSpreader.Controls.Add(this.labelTons);
            this.panelDefaultsSpreader.Controls.Add(this.comboBoxApplication);
            this.panelDefaultsSpreader.Controls.Add(this.labelApplicationNut);
            this.panelDefaultsSpreader.Controls.Add(this.numericUpDownSpreaderVolNutLiq);
            this.panelDefaultsSpreader.Controls.Add(this.labelSpreaderVolumeNutLiq);
            this.panelDefaultsSpreader.Controls.Add(this.numericUpDownSpreaderVolNutDry);
            this.panelDefaultsSpreader.Controls.Add(this.labelSpreaderVolumeNutDry);
            this.panelDefaultsSpreader.Controls.Add(this.labelSpreadersNut);
            this.panelDefaultsSpreader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDefaultsSpreader.Location = new System.Drawing.Point(3, 138);
            this.panelDefaultsSpreader.Name = "panelDefaultsSpreader";
            this.panelDefaultsSpreader.Size = new System.Drawing.Size(550, 170);
            this.panelDefaultsSpreader.TabIndex = 36;
            // 
            // labelGallons
            // 
            this.labelGallons.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGallons.Location = new System.Drawing.Point(415, 108);
            this.labelGallons.Name = "labelGallons";
            this.labelGallons.Size = new System.Drawing.Size(75, 18);
            this.labelGallons.TabIndex = 57;
            this.labelGallons.Text = "(Gallons)";
            this.labelGallons.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelTons
            // 
            this.labelTons.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTons.Location = new System.Drawing.Point(242, 108);
            this.labelTons.Name = "labelTons";
            this.labelTons.Size = new System.Drawing.Size(75, 18);
            this.labelTons.TabIndex = 56;
            this.labelTons.Text = "(Tons)";
            this.labelTons.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // comboBoxApplication
            // 
            this.comboBoxApplication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxApplication.FormattingEnabled = true;
            this.comboBoxApplication.Location = new System.Drawing.Point(51, 83);
            this.comboBoxApplication.Name = "comboBoxApplication";
            this.comboBoxApplication.Size = new System.Drawing.Size(100, 24);
            this.comboBoxApplication.TabIndex = 54;
            // 
            // labelApplicationNut
            // 
            this.labelApplicationNut.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelApplicationNut.Location = new System.Drawing.Point(51, 47);
            this.labelApplicationNut.Name = "labelApplicationNut";
            this.labelApplicationNut.Size = new System.Drawing.Size(100, 35);
            this.labelApplicationNut.TabIndex = 55;
            this.labelApplicationNut.Text = "Spreading Method";
            this.labelApplicationNut.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericUpDownSpreaderVolNutLiq
            // 
            this.numericUpDownSpreaderVolNutLiq.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownSpreaderVolNutLiq.Location = new System.Drawing.Point(415, 83);
            this.numericUpDownSpreaderVolNutLiq.Maximum = new decimal(new int[] {
            5000000,
            0,
            0,
            0});
            this.numericUpDownSpreaderVolNutLiq.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpreaderVolNutLiq.Name = "numericUpDownSpreaderVolNutLiq";
            this.numericUpDownSpreaderVolNutLiq.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownSpreaderVolNutLiq.TabIndex = 52;
            this.numericUpDownSpreaderVolNutLiq.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // labelSpreaderVolumeNutLiq
            // 
            this.labelSpreaderVolumeNutLiq.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpreaderVolumeNutLiq.Location = new System.Drawing.Point(415, 47);
            this.labelSpreaderVolumeNutLiq.Name = "labelSpreaderVolumeNutLiq";
            this.labelSpreaderVolumeNutLiq.Size = new System.Drawing.Size(75, 35);
            this.labelSpreaderVolumeNutLiq.TabIndex = 53;
            this.labelSpreaderVolumeNutLiq.Text = "Liquid Volume";
            this.labelSpreaderVolumeNutLiq.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // numericUpDownSpreaderVolNutDry
            // 
            this.numericUpDownSpreaderVolNutDry.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownSpreaderVolNutDry.Location = new System.Drawing.Point(242, 83);
            this.numericUpDownSpreaderVolNutDry.Maximum = new decimal(new int[] {
            5000000,
            0,
            0,
            0});
            this.numericUpDownSpreaderVolNutDry.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpreaderVolNutDry.Name = "numericUpDownSpreaderVolNutDry";
            this.numericUpDownSpreaderVolNutDry.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownSpreaderVolNutDry.TabIndex = 50;
            this.numericUpDownSpreaderVolNutDry.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // labelSpreaderVolumeNutDry
            // 
            this.labelSpreaderVolumeNutDry.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpreaderVolumeNutDry.Location = new System.Drawing.Point(242, 47);
            this.labelSpreaderVolumeNutDry.Name = "labelSpreaderVolumeNutDry";
            this.labelSpreaderVolumeNutDry.Size = new System.Drawing.Size(75, 35);
            this.labelSpreaderVolumeNutDry.TabIndex = 51;
            this.labelSpreaderVolumeNutDry.Text = "Dry Volume";
            this.labelSpreaderVolumeNutDry.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSpreadersNut
            // 
            this.labelSpreadersNut.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSpreadersNut.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpreadersNut.Location = new System.Drawing.Point(0, 0);
            this.labelSpreadersNut.Name = "labelSpreadersNut";
            this.labelSpreadersNut.Size = new System.Drawing.Size(550, 30);
            this.labelSpreadersNut.TabIndex = 49;
            this.labelSpreadersNut.Text = "Spreaders Defaults";
            this.labelSpreadersNut.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // panelExportColumn
            // 
            this.panelExportColumn.Controls.Add(this.groupBoxColumn);
            this.panelExportColumn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelExportColumn.Location = new System.Drawing.Point(3, 308);
            this.panelExportColumn.Name = "panelExportColumn";
            this.panelExportColumn.Size = new System.Drawing.Size(550, 79);
            this.panelExportColumn.TabIndex = 35;
            // 
            // groupBoxColumn
            // 
            this.groupBoxColumn.Controls.Add(this.radioButtonNumberOfLoads);
            this.groupBoxColumn.Controls.Add(this.radioButtonSpreaderRate);
            this.groupBoxColumn.Location = new System.Drawing.Point(161, 14);
            this.groupBoxColumn.Name = "groupBoxColumn";
            this.groupBoxColumn.Size = new System.Drawing.Size(228, 50);
            this.groupBoxColumn.TabIndex = 65;
            this.groupBoxColumn.TabStop = false;
            this.groupBoxColumn.Text = "Export column";
            // 
            // radioButtonNumberOfLoads
            // 
            this.radioButtonNumberOfLoads.AutoSize = true;
            this.radioButtonNumberOfLoads.Location = new System.Drawing.Point(141, 25);
            this.radioButtonNumberOfLoads.Name = "radioButtonNumberOfLoads";
            this.radioButtonNumberOfLoads.Size = new System.Drawing.Size(72, 20);
            this.radioButtonNumberOfLoads.TabIndex = 1;
            this.radioButtonNumberOfLoads.Text = "# Loads";
            this.toolTip1.SetToolTip(this.radioButtonNumberOfLoads, "Export ot the daily Log Screen");
            this.radioButtonNumberOfLoads.UseVisualStyleBackColor = true;
            // 
            // radioButtonSpreaderRate
            // 
            this.radioButtonSpreaderRate.AutoSize = true;
            this.radioButtonSpreaderRate.Checked = true;
            this.radioButtonSpreaderRate.Location = new System.Drawing.Point(15, 25);
            this.radioButtonSpreaderRate.Name = "radioButtonSpreaderRate";
            this.radioButtonSpreaderRate.Size = new System.Drawing.Size(109, 20);
            this.radioButtonSpreaderRate.TabIndex = 0;
            this.radioButtonSpreaderRate.TabStop = true;
            this.radioButtonSpreaderRate.Text = "Spreader Rate";
            this.toolTip1.SetToolTip(this.radioButtonSpreaderRate, "Export to a Daily Log file");
            this.radioButtonSpreaderRate.UseVisualStyleBackColor = true;
            // 
            // panelDefaultsTop
            // 
            this.panelDefaultsTop.Controls.Add(this.labelDefaultsMisc);
            this.panelDefaultsTop.Controls.Add(this.labelWeather);
            this.panelDefaultsTop.Controls.Add(this.textBoxWeather);
            this.panelDefaultsTop.Controls.Add(this.comboBoxSoilConditions);
            this.panelDefaultsTop.Controls.Add(this.labelSoilConditions);
            this.panelDefaultsTop.Controls.Add(this.comboBoxDriver);
            this.panelDefaultsTop.Controls.Add(this.labelDriver);
            this.panelDefaultsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDefaultsTop.Location = new System.Drawing.Point(3, 3);
            this.panelDefaultsTop.Name = "panelDefaultsTop";
            this.panelDefaultsTop.Size = new System.Drawing.Size(550, 135);
            this.panelDefaultsTop.TabIndex = 33;
            // 
            // labelDefaultsMisc
            // 
            this.labelDefaultsMisc.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDefaultsMisc.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDefaultsMisc.Location = new System.Drawing.Point(0, 0);
            this.labelDefaultsMisc.Name = "labelDefaultsMisc";
            this.labelDefaultsMisc.Size = new System.Drawing.Size(550, 30);
            this.labelDefaultsMisc.TabIndex = 50;
            this.labelDefaultsMisc.Text = "Misc. Defaults";
            this.labelDefaultsMisc.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelWeather
            // 
            this.labelWeather.Location = new System.Drawing.Point(400, 47);
            this.labelWeather.Name = "labelWeather";
            this.labelWeather.Size = new System.Drawing.Size(103, 35);
            this.labelWeather.TabIndex = 35;
            this.labelWeather.Text = "Weather";
            this.labelWeather.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // textBoxWeather
            // 
            this.textBoxWeather.Location = new System.Drawing.Point(403, 87);
            this.textBoxWeather.Name = "textBoxWeather";
            this.textBoxWeather.Size = new System.Drawing.Size(100, 22);
            this.textBoxWeather.TabIndex = 32;
            // 
            // comboBoxSoilConditions
            // 
            this.comboBoxSoilConditions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSoilConditions.FormattingEnabled = true;
            this.comboBoxSoilConditions.Location = new System.Drawing.Point(230, 86);
            this.comboBoxSoilConditions.Name = "comboBoxSoilConditions";
            this.comboBoxSoilConditions.Size = new System.Drawing.Size(100, 24);
            this.comboBoxSoilConditions.TabIndex = 31;
            // 
            // labelSoilConditions
            // 
            this.labelSoilConditions.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilConditions.Location = new System.Drawing.Point(230, 47);
            this.labelSoilConditions.Name = "labelSoilConditions";
            this.labelSoilConditions.Size = new System.Drawing.Size(100, 35);
            this.labelSoilConditions.TabIndex = 34;
            this.labelSoilConditions.Text = "Soil Conditions";
            this.labelSoilConditions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // comboBoxDriver
            // 
            this.comboBoxDriver.FormattingEnabled = true;
            this.comboBoxDriver.Location = new System.Drawing.Point(48, 88);
            this.comboBoxDriver.Name = "comboBoxDriver";
            this.comboBoxDriver.Size = new System.Drawing.Size(100, 24);
            this.comboBoxDriver.TabIndex = 29;
            // 
            // labelDriver
            // 
            this.labelDriver.Location = new System.Drawing.Point(48, 47);
            this.labelDriver.Name = "labelDriver";
            this.labelDriver.Size = new System.Drawing.Size(100, 35);
            this.labelDriver.TabIndex = 30;
            this.labelDriver.Text = "Driver";
            this.labelDriver.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // tabPageError
            // 
            this.tabPageError.Location = new System.Drawing.Point(4, 28);
            this.tabPageError.Name = "tabPageError";
            this.tabPageError.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageError.Size = new System.Drawing.Size(556, 390);
            this.tabPageError.TabIndex = 3;
            this.tabPageError.Text = "Error";
            this.tabPageError.UseVisualStyleBackColor = true;
            // 
            // DialogExportFields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 462);
            this.Controls.Add(this.tabControlExport);
            this.Controls.Add(this.panelFoot);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogExportFields";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Fields";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogExportFields_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogExportFields_FormClosing);
            this.Load += new System.EventHandler(this.DialogExportFields_Load);
            this.panelFoot.ResumeLayout(false);
            this.tabControlExport.ResumeLayout(false);
            this.tabPageSetup.ResumeLayout(false);
            this.groupBoxExport.ResumeLayout(false);
            this.groupBoxExport.PerformLayout();
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBoxFileName.ResumeLayout(false);
            this.groupBoxFileName.PerformLayout();
            this.groupBoxCropYears.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStart)).EndInit();
            this.tabPageFields.ResumeLayout(false);
            this.groupBoxFields.ResumeLayout(false);
            this.groupBoxFields.PerformLayout();
            this.tabPageDefaults.ResumeLayout(false);
            this.panelDefaultsSpreader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpreaderVolNutLiq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpreaderVolNutDry)).EndInit();
            this.panelExportColumn.ResumeLayout(false);
            this.groupBoxColumn.ResumeLayout(false);
            this.groupBoxColumn.PerformLayout();
            this.panelDefaultsTop.ResumeLayout(false);
            this.panelDefaultsTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelFoot;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TabControl tabControlExport;
        private System.Windows.Forms.TabPage tabPageSetup;
        private System.Windows.Forms.TabPage tabPageFields;
        private SnapPlus.UI.ControlLibrary.DualListControl dualListControl1;
        private System.Windows.Forms.GroupBox groupBoxFields;
        private System.Windows.Forms.RadioButton radioButtonSubFarms;
        private System.Windows.Forms.RadioButton radioButtonAllFields;
        private System.Windows.Forms.Button buttonNextTabPage;
        private System.Windows.Forms.Button buttonPrevTabPage;
        private System.Windows.Forms.GroupBox groupBoxCropYears;
        private System.Windows.Forms.NumericUpDown numericUpDownEnd;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.NumericUpDown numericUpDownStart;
        private System.Windows.Forms.TabPage tabPageDefaults;
        private System.Windows.Forms.Panel panelDefaultsTop;
        private System.Windows.Forms.Label labelDefaultsMisc;
        private System.Windows.Forms.Label labelWeather;
        private System.Windows.Forms.TextBox textBoxWeather;
        private System.Windows.Forms.ComboBox comboBoxSoilConditions;
        private System.Windows.Forms.Label labelSoilConditions;
        private System.Windows.Forms.ComboBox comboBoxDriver;
        private System.Windows.Forms.Label labelDriver;
        private System.Windows.Forms.GroupBox groupBoxOptions;
        private System.Windows.Forms.RadioButton rbRotationYears;
        private System.Windows.Forms.RadioButton rbCropYears;
        private System.Windows.Forms.RadioButton rbCalendarYears;
        private System.Windows.Forms.CheckBox cbLime;
        private System.Windows.Forms.CheckBox cbFertilizers;
        private System.Windows.Forms.CheckBox cbManure;
        private System.Windows.Forms.RadioButton rbLime;
        private System.Windows.Forms.RadioButton rbFertilizers;
        private System.Windows.Forms.RadioButton rbManure;
        private System.Windows.Forms.GroupBox groupBoxFileName;
        private System.Windows.Forms.Label labelExcelVersion;
        private System.Windows.Forms.Button buttonFileName;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.TabPage tabPageError;
        private System.Windows.Forms.Label labelRecords;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panelDefaultsSpreader;
        private System.Windows.Forms.ComboBox comboBoxApplication;
        private System.Windows.Forms.Label labelApplicationNut;
        private System.Windows.Forms.NumericUpDown numericUpDownSpreaderVolNutLiq;
        private System.Windows.Forms.Label labelSpreaderVolumeNutLiq;
        private System.Windows.Forms.NumericUpDown numericUpDownSpreaderVolNutDry;
        private System.Windows.Forms.Label labelSpreaderVolumeNutDry;
        private System.Windows.Forms.Label labelSpreadersNut;
        private System.Windows.Forms.Panel panelExportColumn;
        private System.Windows.Forms.Label labelGallons;
        private System.Windows.Forms.Label labelTons;
        private System.Windows.Forms.Label labelSeason;
        private System.Windows.Forms.ComboBox comboBoxSeasons;
        private System.Windows.Forms.GroupBox groupBoxExport;
        private System.Windows.Forms.RadioButton radioButtonToDailyLog;
        private System.Windows.Forms.RadioButton radioButtonToFile;
        private System.Windows.Forms.Label labelRotationYearTests;
        private System.Windows.Forms.Label labelCropYearTests;
        private System.Windows.Forms.Label labelCalendarYearTests;
        private System.Windows.Forms.GroupBox groupBoxColumn;
        private System.Windows.Forms.RadioButton radioButtonNumberOfLoads;
        private System.Windows.Forms.RadioButton radioButtonSpreaderRate;
        private System.Windows.Forms.RadioButton radioButtonGroups;
    }
}
