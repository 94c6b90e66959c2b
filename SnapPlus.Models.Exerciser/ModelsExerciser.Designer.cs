namespace SnapPlus.Models.Exerciser
{
    partial class ModelsExerciser
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchMenuImportBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchMenuDefaultSoils = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchMenuSoilsCounty = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchMenuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchMenuManureSynthetic = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchMenuRotations = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchMenuSelectInitialP = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchMenuInitialP1 = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchMenuInitialP2 = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchMenuInitialPOther = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.BatchMenuSeeSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.viewRotationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.purgeSoilSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRuntimeDatabasesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.compareFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mergedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchMenuSyslog = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchMenuCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BatchMenuViewHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelFarm = new System.Windows.Forms.Label();
            this.labelFieldCount = new System.Windows.Forms.Label();
            this.FieldCount = new System.Windows.Forms.Label();
            this.labelStartYear = new System.Windows.Forms.Label();
            this.numericUpDownStartYear = new System.Windows.Forms.NumericUpDown();
            this.labelA2809 = new System.Windows.Forms.Label();
            this.comboBoxA2809_VersionYear = new System.Windows.Forms.ComboBox();
            this.checkBoxContour = new System.Windows.Forms.CheckBox();
            this.panelDegugLevel = new System.Windows.Forms.Panel();
            this.labelDebugLevel = new System.Windows.Forms.Label();
            this.labelDebugLow = new System.Windows.Forms.Label();
            this.labelDebugHigh = new System.Windows.Forms.Label();
            this.debugVerbosity = new System.Windows.Forms.TrackBar();
            this.MainTab = new System.Windows.Forms.TabControl();
            this.tabRunAll = new System.Windows.Forms.TabPage();
            this.tabErosion = new System.Windows.Forms.TabPage();
            this.tabNutBal = new System.Windows.Forms.TabPage();
            this.tabPIndex = new System.Windows.Forms.TabPage();
            this.tabLimeRec = new System.Windows.Forms.TabPage();
            this.tabCompliance = new System.Windows.Forms.TabPage();
            this.tabPrecision = new System.Windows.Forms.TabPage();
            this.tabPTrade = new System.Windows.Forms.TabPage();
            this.tabPageBatch = new System.Windows.Forms.TabPage();
            this.tabPageTmdlSetup = new System.Windows.Forms.TabPage();
            // Run All
            this.btnRunAll = new System.Windows.Forms.Button();
            this.viewDump = new System.Windows.Forms.Button();
            this.checkBoxRunAllForceUpdate = new System.Windows.Forms.CheckBox();
            this.RunStatus = new System.Windows.Forms.TextBox();
            this.dataGridViewRunAll = new System.Windows.Forms.DataGridView();
            // Erosion
            this.btnErosionUpdate = new System.Windows.Forms.Button();
            this.viewDumpErosion = new System.Windows.Forms.Button();
            this.checkBoxErosionForceUpdate = new System.Windows.Forms.CheckBox();
            this.distributedRun = new System.Windows.Forms.CheckBox();
            this.RunStatusErosionModel = new System.Windows.Forms.TextBox();
            this.dataGridViewErosionModel = new System.Windows.Forms.DataGridView();
            // NutBal
            this.btnNutBalUpdate = new System.Windows.Forms.Button();
            this.viewDumpNutBal = new System.Windows.Forms.Button();
            this.buttonNRecs = new System.Windows.Forms.Button();
            this.checkBoxNutBalForceUpdate = new System.Windows.Forms.CheckBox();
            this.runStatusNutBalModel = new System.Windows.Forms.TextBox();
            this.dataGridViewNutBalModel = new System.Windows.Forms.DataGridView();
            // PI
            this.btnPIUpdate = new System.Windows.Forms.Button();
            this.viewDumpPI = new System.Windows.Forms.Button();
            this.checkBoxPIForceUpdate = new System.Windows.Forms.CheckBox();
            this.runStatusPIModel = new System.Windows.Forms.TextBox();
            this.dataGridViewPIModel = new System.Windows.Forms.DataGridView();
            // LimeRec
            this.btnLimeRecUpdate = new System.Windows.Forms.Button();
            this.viewDumpLimeRec = new System.Windows.Forms.Button();
            this.checkBoxLRForceUpdate = new System.Windows.Forms.CheckBox();
            this.runStatusLimeRecModel = new System.Windows.Forms.TextBox();
            this.dataGridViewLimeRecModel = new System.Windows.Forms.DataGridView();
            // Compliance
            this.btnComplianceUpdate = new System.Windows.Forms.Button();
            this.viewDumpCompliance = new System.Windows.Forms.Button();
            this.checkBoxComplianceForceUpdate = new System.Windows.Forms.CheckBox();
            this.runStatusComplianceModel = new System.Windows.Forms.TextBox();
            this.dataGridViewComplianceModel = new System.Windows.Forms.DataGridView();
            // Precision
            this.btnPrecisionUpdate = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.checkBoxPrecisionRecsForceUpdate = new System.Windows.Forms.CheckBox();
            this.runStatusPrecisionRecsModel = new System.Windows.Forms.TextBox();
            this.dgvPrecisionRecsModel = new System.Windows.Forms.DataGridView();
            // PTrade
            this.btnPTradeUpdate = new System.Windows.Forms.Button();
            this.viewDumpPTrade = new System.Windows.Forms.Button();
            this.btnSavePTrade = new System.Windows.Forms.Button();
            this.distributedRunPTrade = new System.Windows.Forms.CheckBox();
            this.ckboxShowAllYears = new System.Windows.Forms.CheckBox();
            this.RunStatusPTradeModel = new System.Windows.Forms.TextBox();
            this.dgvPTradeModel = new System.Windows.Forms.DataGridView();
            // Batch
            this.panelBatchHeader = new System.Windows.Forms.Panel();
            this.FarmName = new System.Windows.Forms.TextBox();
            this.labelBatch = new System.Windows.Forms.Label();
            this.buttonRunBatch = new System.Windows.Forms.Button();
            this.buttonValidateTmdl = new System.Windows.Forms.Button();
            this.buttonBatchImport = new System.Windows.Forms.Button();
            this.buttonCancelRun = new System.Windows.Forms.Button();
            this.splitContainerBatch = new System.Windows.Forms.SplitContainer();
            this.dataGridViewBatch = new System.Windows.Forms.DataGridView();
            this.BatchCounty = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.BatchMapSymbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BatchSoilSeries = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BatchSlopeLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BatchSlopeMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BatchSlope = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BatchSlopeMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BatchInitialP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BatchOM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BatchNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelBatchStatus = new System.Windows.Forms.Panel();
            this.BatchStatus = new System.Windows.Forms.TextBox();
            this.buttonClearBatchStatus = new System.Windows.Forms.Button();
            this.panelBatchFooter = new System.Windows.Forms.Panel();
            this.buttonFieldAdd = new System.Windows.Forms.Button();
            this.buttonFieldDelete = new System.Windows.Forms.Button();
            // TMDL setup
            this.groupBoxContour = new System.Windows.Forms.GroupBox();
            this.rbContourNone = new System.Windows.Forms.RadioButton();
            this.rbContour = new System.Windows.Forms.RadioButton();
            this.rbFilterStrip = new System.Windows.Forms.RadioButton();
            this.rbBoth = new System.Windows.Forms.RadioButton();
            this.groupBoxSoilTestP = new System.Windows.Forms.GroupBox();
            this.rbSoiltestP20 = new System.Windows.Forms.RadioButton();
            this.rbSoiltestP35 = new System.Windows.Forms.RadioButton();
            this.rbSoiltestP50 = new System.Windows.Forms.RadioButton();
            this.rbSoiltestP75 = new System.Windows.Forms.RadioButton();
            this.rbSoiltestP100 = new System.Windows.Forms.RadioButton();
            this.rbSoiltestP200 = new System.Windows.Forms.RadioButton();
            this.groupBoxManureSources = new System.Windows.Forms.GroupBox();
            this.rbNoManure = new System.Windows.Forms.RadioButton();
            this.rbManureLiquid = new System.Windows.Forms.RadioButton();
            this.rbManureSolid = new System.Windows.Forms.RadioButton();
            this.rbManureBoth = new System.Windows.Forms.RadioButton();
            this.rbManureGrazing = new System.Windows.Forms.RadioButton();
            this.groupBoxSpreadLiquid = new System.Windows.Forms.GroupBox();
            this.rbUnincorpLiquid = new System.Windows.Forms.RadioButton();
            this.rbIncorpLiquid = new System.Windows.Forms.RadioButton();
            this.rbInjectLiquid = new System.Windows.Forms.RadioButton();
            this.groupBoxSpreadSolid = new System.Windows.Forms.GroupBox();
            this.rbUnincorpSolid = new System.Windows.Forms.RadioButton();
            this.rbIncorpSolid = new System.Windows.Forms.RadioButton();
            this.rbSpreadGrazing = new System.Windows.Forms.RadioButton();
            this.groupBoxSpreadFert = new System.Windows.Forms.GroupBox();
            this.rbFertSurface = new System.Windows.Forms.RadioButton();
            this.rbFertIncorp = new System.Windows.Forms.RadioButton();
            this.groupBoxRatesLiquid = new System.Windows.Forms.GroupBox();
            this.checkedListBoxRatesLiq = new System.Windows.Forms.CheckedListBox();
            this.groupBoxRatesSolid = new System.Windows.Forms.GroupBox();
            this.checkedListBoxRatesSolid = new System.Windows.Forms.CheckedListBox();
            this.groupBoxSeasons = new System.Windows.Forms.GroupBox();
            this.checkedListBoxSeasons = new System.Windows.Forms.CheckedListBox();
            this.buttonRunTmdl = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerBatch = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            //
            // menuStrip1
            //
            this.fileToolStripMenuItem.Text = "&File";
            this.openToolStripMenuItem.Text = "&Open farm database...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.openToolStripMenuItem, this.exitToolStripMenuItem });
            this.batchToolStripMenuItem.Text = "&Batch";
            this.runToolStripMenuItem.Text = "Run";
            this.runToolStripMenuItem.Click += new System.EventHandler(this.buttonRunBatch_Click);
            this.BatchMenuImportBatch.Text = "Import soils...";
            this.BatchMenuImportBatch.Click += new System.EventHandler(this.BatchMenuImportBatch_Click);
            this.BatchMenuDefaultSoils.Text = "Default soils";
            this.BatchMenuDefaultSoils.Click += new System.EventHandler(this.BatchMenuDefaultSoils_Click);
            this.BatchMenuSoilsCounty.Text = "All soils of a county...";
            this.BatchMenuSoilsCounty.Click += new System.EventHandler(this.BatchMenuSoilsCounty_Click);
            this.BatchMenuExport.Text = "Export soils...";
            this.BatchMenuExport.Click += new System.EventHandler(this.BatchMenuExportSoils);
            this.BatchMenuManureSynthetic.Text = "Manure / synthetic P...";
            this.BatchMenuManureSynthetic.Click += new System.EventHandler(this.BatchMenuNutrients_Click);
            this.BatchMenuRotations.Text = "Rotations...";
            this.BatchMenuRotations.Click += new System.EventHandler(this.BatchMenuRotations_Click);
            this.BatchMenuSelectInitialP.Text = "Initial P";
            this.BatchMenuInitialP1.Text = "25 - 100 - 175";
            this.BatchMenuInitialP1.Click += new System.EventHandler(this.BatchMenuSetupInitialP_Click);
            this.BatchMenuInitialP2.Text = "62 - 137 - 250";
            this.BatchMenuInitialP2.Click += new System.EventHandler(this.BatchMenuSetupInitialP_Click);
            this.BatchMenuInitialPOther.Text = "Other...";
            this.BatchMenuInitialPOther.Click += new System.EventHandler(this.BatchMenuSetupInitialP_Click);
            this.BatchMenuSelectInitialP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.BatchMenuInitialP1, this.BatchMenuInitialP2, this.BatchMenuInitialPOther });
            this.BatchMenuSeeSelection.Text = "See selections";
            this.BatchMenuSeeSelection.Click += new System.EventHandler(this.BatchMenuSeeSelection_Click);
            this.viewRotationsToolStripMenuItem.Text = "View rotations";
            this.viewRotationsToolStripMenuItem.Click += new System.EventHandler(this.viewRotationsToollStripMenuItem_Click);
            this.saveSettingsToolStripMenuItem.Text = "Save settings";
            this.saveSettingsToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuSaveSettings_Click);
            this.restoreSettingsToolStripMenuItem.Text = "Restore settings";
            this.restoreSettingsToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuRestoreSettings_Click);
            this.purgeSoilSettingsToolStripMenuItem.Text = "Purge soils already run";
            this.purgeSoilSettingsToolStripMenuItem.Click += new System.EventHandler(this.purgeSoilSettingsToolStripMenuItem_Click);
            this.deleteRuntimeDatabasesToolStripMenuItem.Text = "Delete runtime databases";
            this.deleteRuntimeDatabasesToolStripMenuItem.Click += new System.EventHandler(this.deleteRuntimeDatabasesToolStripMenuItem_Click);
            this.compareFilesToolStripMenuItem.Text = "Compare files...";
            this.compareFilesToolStripMenuItem.Click += new System.EventHandler(this.compareFilesToolStripMenuItem_Click);
            this.mergedToolStripMenuItem.Text = "Open merged results...";
            this.mergedToolStripMenuItem.Click += new System.EventHandler(this.mergedToolStripMenuItem_Click);
            this.BatchMenuSyslog.Text = "View system log";
            this.BatchMenuSyslog.Click += new System.EventHandler(this.BatchMenuViewSyslog);
            this.BatchMenuCancel.Text = "Cancel run";
            this.BatchMenuCancel.Click += new System.EventHandler(this.BatchMenuCancel_Click);
            this.batchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.runToolStripMenuItem, this.BatchMenuImportBatch, this.BatchMenuDefaultSoils, this.BatchMenuSoilsCounty, this.BatchMenuExport,
                this.BatchMenuManureSynthetic, this.BatchMenuRotations, this.BatchMenuSelectInitialP, this.toolStripMenuItem6,
                this.BatchMenuSeeSelection, this.viewRotationsToolStripMenuItem, this.saveSettingsToolStripMenuItem, this.restoreSettingsToolStripMenuItem,
                this.purgeSoilSettingsToolStripMenuItem, this.deleteRuntimeDatabasesToolStripMenuItem, this.toolStripMenuItem8,
                this.compareFilesToolStripMenuItem, this.mergedToolStripMenuItem, this.BatchMenuSyslog, this.BatchMenuCancel });
            this.helpToolStripMenuItem.Text = "&Help";
            this.BatchMenuViewHelp.Text = "Batch help";
            this.BatchMenuViewHelp.Click += new System.EventHandler(this.BatchMenuViewHelp_Click);
            this.toolStripMenuItemAbout.Text = "About";
            this.toolStripMenuItemAbout.Click += new System.EventHandler(this.toolStripMenuItemAbout_Click);
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.BatchMenuViewHelp, this.toolStripMenuItemAbout });
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileToolStripMenuItem, this.batchToolStripMenuItem, this.helpToolStripMenuItem });
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            //
            // panelHeader
            //
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Height = 56;
            this.labelFarm.SetBounds(8, 6, 260, 44);
            this.labelFarm.Text = "Farm:\r\n(File, Open farm database)";
            this.labelFarm.Click += new System.EventHandler(this.labelFarm_Click);
            this.labelFieldCount.SetBounds(270, 8, 45, 18);
            this.labelFieldCount.Text = "Fields:";
            this.FieldCount.SetBounds(318, 8, 40, 18);
            this.FieldCount.Text = "0";
            this.labelStartYear.SetBounds(370, 8, 62, 18);
            this.labelStartYear.Text = "Start year";
            this.numericUpDownStartYear.SetBounds(434, 6, 60, 20);
            this.numericUpDownStartYear.Minimum = 2000;
            this.numericUpDownStartYear.Maximum = 2100;
            this.numericUpDownStartYear.Value = 2020;
            this.numericUpDownStartYear.ValueChanged += new System.EventHandler(this.startYear_ValueChanged);
            this.labelA2809.SetBounds(504, 8, 40, 18);
            this.labelA2809.Text = "A2809";
            this.comboBoxA2809_VersionYear.SetBounds(546, 6, 70, 21);
            this.comboBoxA2809_VersionYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            for (int year = 2013; year <= System.DateTime.Now.Year; year++)
                this.comboBoxA2809_VersionYear.Items.Add(year.ToString());
            this.checkBoxContour.SetBounds(370, 32, 120, 20);
            this.checkBoxContour.Text = "Contour";
            this.panelDegugLevel.SetBounds(630, 2, 220, 52);
            this.labelDebugLevel.SetBounds(0, 0, 100, 16);
            this.labelDebugLevel.Text = "Debug level";
            this.labelDebugLow.SetBounds(104, 0, 30, 16);
            this.labelDebugLow.Text = "Low";
            this.labelDebugHigh.SetBounds(180, 0, 36, 16);
            this.labelDebugHigh.Text = "High";
            this.debugVerbosity.SetBounds(100, 16, 116, 32);
            this.debugVerbosity.Minimum = 0;
            this.debugVerbosity.Maximum = 3;
            this.debugVerbosity.Value = 1;
            this.panelDegugLevel.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelDebugLevel, this.labelDebugLow, this.labelDebugHigh, this.debugVerbosity });
            this.panelHeader.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelFarm, this.labelFieldCount, this.FieldCount, this.labelStartYear,
                this.numericUpDownStartYear, this.labelA2809, this.comboBoxA2809_VersionYear, this.checkBoxContour, this.panelDegugLevel });
            //
            // model tabs
            //
            this.dataGridViewRunAll.Name = "dataGridViewRunAll";
            this.dataGridViewErosionModel.Name = "dataGridViewErosionModel";
            this.dataGridViewNutBalModel.Name = "dataGridViewNutBalModel";
            this.dataGridViewPIModel.Name = "dataGridViewPIModel";
            this.dataGridViewLimeRecModel.Name = "dataGridViewLimeRecModel";
            this.dataGridViewComplianceModel.Name = "dataGridViewComplianceModel";
            this.dgvPrecisionRecsModel.Name = "dgvPrecisionRecsModel";
            this.dgvPTradeModel.Name = "dgvPTradeModel";
            this.btnRunAll.Click += new System.EventHandler(this.btnRunAll_Click);
            this.viewDump.Click += new System.EventHandler(this.viewDump_Click);
            this.SetupModelTab(this.tabRunAll, "Run All", this.dataGridViewRunAll, this.RunStatus, this.btnRunAll, "Run All", this.viewDump, "View Dump", this.checkBoxRunAllForceUpdate);
            this.btnErosionUpdate.Click += new System.EventHandler(this.btnErosionUpdate_Click);
            this.viewDumpErosion.Click += new System.EventHandler(this.viewDumpErosion_Click);
            this.distributedRun.Text = "Distributed";
            this.SetupModelTab(this.tabErosion, "Erosion", this.dataGridViewErosionModel, this.RunStatusErosionModel, this.btnErosionUpdate, "Update All", this.viewDumpErosion, "View Dump", this.checkBoxErosionForceUpdate, this.distributedRun);
            this.btnNutBalUpdate.Click += new System.EventHandler(this.btnNutBalUpdate_Click);
            this.viewDumpNutBal.Click += new System.EventHandler(this.viewDumpNutBal_Click);
            this.buttonNRecs.Click += new System.EventHandler(this.buttonNRecs_Click);
            this.buttonNRecs.Text = "N Recs";
            this.SetupModelTab(this.tabNutBal, "NutBal", this.dataGridViewNutBalModel, this.runStatusNutBalModel, this.btnNutBalUpdate, "Update All", this.viewDumpNutBal, "View Dump", this.checkBoxNutBalForceUpdate, this.buttonNRecs);
            this.btnPIUpdate.Click += new System.EventHandler(this.btnPIUpdate_Click);
            this.viewDumpPI.Click += new System.EventHandler(this.viewDumpPI_Click);
            this.SetupModelTab(this.tabPIndex, "P Index", this.dataGridViewPIModel, this.runStatusPIModel, this.btnPIUpdate, "Update All", this.viewDumpPI, "View Dump", this.checkBoxPIForceUpdate);
            this.btnLimeRecUpdate.Click += new System.EventHandler(this.btnLimeRecUpdate_Click);
            this.viewDumpLimeRec.Click += new System.EventHandler(this.viewDumpLimeRec_Click);
            this.SetupModelTab(this.tabLimeRec, "LimeRec", this.dataGridViewLimeRecModel, this.runStatusLimeRecModel, this.btnLimeRecUpdate, "Update All", this.viewDumpLimeRec, "View Dump", this.checkBoxLRForceUpdate);
            this.btnComplianceUpdate.Click += new System.EventHandler(this.btnComplianceUpdate_Click);
            this.viewDumpCompliance.Click += new System.EventHandler(this.viewDumpCompliance_Click);
            this.SetupModelTab(this.tabCompliance, "Compliance", this.dataGridViewComplianceModel, this.runStatusComplianceModel, this.btnComplianceUpdate, "Update All", this.viewDumpCompliance, "View Dump", this.checkBoxComplianceForceUpdate);
            this.btnPrecisionUpdate.Click += new System.EventHandler(this.btnPrecisionUpdate_Click);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.SetupModelTab(this.tabPrecision, "Precision", this.dgvPrecisionRecsModel, this.runStatusPrecisionRecsModel, this.btnPrecisionUpdate, "Update All", this.btnSave, "Save CSV", this.checkBoxPrecisionRecsForceUpdate);
            this.btnPTradeUpdate.Click += new System.EventHandler(this.btnPTradeUpdate_Click);
            this.viewDumpPTrade.Click += new System.EventHandler(this.viewDumpPTrade_Click);
            this.btnSavePTrade.Click += new System.EventHandler(this.btnSavePTrade_Click);
            this.btnSavePTrade.Text = "Save CSV";
            this.distributedRunPTrade.Text = "Distributed";
            this.ckboxShowAllYears.Text = "All years";
            this.SetupModelTab(this.tabPTrade, "PTrade", this.dgvPTradeModel, this.RunStatusPTradeModel, this.btnPTradeUpdate, "Update All", this.viewDumpPTrade, "View Dump", this.distributedRunPTrade, this.ckboxShowAllYears, this.btnSavePTrade);
            //
            // tabPageBatch
            //
            this.tabPageBatch.Text = "Batch";
            this.panelBatchHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBatchHeader.Height = 36;
            this.FarmName.SetBounds(8, 8, 240, 20);
            this.FarmName.Leave += new System.EventHandler(this.FarmName_Leave);
            this.buttonRunBatch.SetBounds(256, 6, 80, 24);
            this.buttonRunBatch.Text = "Run";
            this.buttonRunBatch.Click += new System.EventHandler(this.buttonRunBatch_Click);
            this.buttonValidateTmdl.SetBounds(340, 6, 80, 24);
            this.buttonValidateTmdl.Text = "Validate";
            this.buttonValidateTmdl.Click += new System.EventHandler(this.buttonValidateTmdl_Click);
            this.buttonBatchImport.SetBounds(424, 6, 120, 24);
            this.buttonBatchImport.Text = "Import crops, rotations";
            this.buttonBatchImport.Click += new System.EventHandler(this.buttonImport_Click);
            this.buttonCancelRun.SetBounds(548, 6, 80, 24);
            this.buttonCancelRun.Text = "Cancel";
            this.buttonCancelRun.Visible = false;
            this.buttonCancelRun.Click += new System.EventHandler(this.BatchMenuCancel_Click);
            this.labelBatch.SetBounds(636, 10, 400, 18);
            this.panelBatchHeader.Controls.AddRange(new System.Windows.Forms.Control[] { this.FarmName, this.buttonRunBatch, this.buttonValidateTmdl, this.buttonBatchImport, this.buttonCancelRun, this.labelBatch });
            this.BatchCounty.HeaderText = "County";
            this.BatchCounty.DataPropertyName = "County";
            this.BatchCounty.Name = "BatchCounty";
            this.BatchMapSymbol.HeaderText = "Map Symbol";
            this.BatchMapSymbol.DataPropertyName = "MapSymbol";
            this.BatchMapSymbol.Name = "BatchMapSymbol";
            this.BatchSoilSeries.HeaderText = "Soil Series";
            this.BatchSoilSeries.DataPropertyName = "SoilSeries";
            this.BatchSoilSeries.Name = "BatchSoilSeries";
            this.BatchSoilSeries.Width = 160;
            this.BatchSlopeLength.HeaderText = "Slope Length";
            this.BatchSlopeLength.DataPropertyName = "SlopeLength";
            this.BatchSlopeLength.Name = "BatchSlopeLength";
            this.BatchSlopeMin.HeaderText = "Slope Min";
            this.BatchSlopeMin.DataPropertyName = "SlopeMin";
            this.BatchSlopeMin.Name = "BatchSlopeMin";
            this.BatchSlope.HeaderText = "Slope";
            this.BatchSlope.DataPropertyName = "Slope";
            this.BatchSlope.Name = "BatchSlope";
            this.BatchSlopeMax.HeaderText = "Slope Max";
            this.BatchSlopeMax.DataPropertyName = "SlopeMax";
            this.BatchSlopeMax.Name = "BatchSlopeMax";
            this.BatchInitialP.HeaderText = "Initial P";
            this.BatchInitialP.DataPropertyName = "InitialP";
            this.BatchInitialP.Name = "BatchInitialP";
            this.BatchOM.HeaderText = "OM";
            this.BatchOM.DataPropertyName = "OM";
            this.BatchOM.Name = "BatchOM";
            this.BatchNotes.HeaderText = "Notes";
            this.BatchNotes.DataPropertyName = "Notes";
            this.BatchNotes.Name = "BatchNotes";
            this.dataGridViewBatch.AutoGenerateColumns = false;
            this.dataGridViewBatch.AllowUserToAddRows = false;
            this.dataGridViewBatch.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.BatchCounty, this.BatchMapSymbol, this.BatchSoilSeries,
                this.BatchSlopeLength, this.BatchSlopeMin, this.BatchSlope, this.BatchSlopeMax, this.BatchInitialP, this.BatchOM, this.BatchNotes });
            this.dataGridViewBatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewBatch.Name = "dataGridViewBatch";
            this.dataGridViewBatch.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewBatch_CurrentCellDirtyStateChanged);
            this.dataGridViewBatch.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewBatch_ColumnHeaderMouseClick);
            this.dataGridViewBatch.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewBatch_DataError);
            this.panelBatchStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BatchStatus.Multiline = true;
            this.BatchStatus.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.BatchStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonClearBatchStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonClearBatchStatus.Text = "Clear";
            this.buttonClearBatchStatus.Click += new System.EventHandler(this.buttonClearBatchStatus_Click);
            this.panelBatchStatus.Controls.Add(this.BatchStatus);
            this.panelBatchStatus.Controls.Add(this.buttonClearBatchStatus);
            this.splitContainerBatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerBatch.Panel1.Controls.Add(this.dataGridViewBatch);
            this.splitContainerBatch.Panel2.Controls.Add(this.panelBatchStatus);
            this.panelBatchFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBatchFooter.Height = 32;
            this.buttonFieldAdd.SetBounds(8, 4, 80, 24);
            this.buttonFieldAdd.Text = "Add soil";
            this.buttonFieldAdd.Click += new System.EventHandler(this.buttonFieldAdd_Click);
            this.buttonFieldDelete.SetBounds(92, 4, 80, 24);
            this.buttonFieldDelete.Text = "Delete soil";
            this.buttonFieldDelete.Click += new System.EventHandler(this.buttonFieldDelete_Click);
            this.panelBatchFooter.Controls.AddRange(new System.Windows.Forms.Control[] { this.buttonFieldAdd, this.buttonFieldDelete });
            this.tabPageBatch.Controls.Add(this.splitContainerBatch);
            this.tabPageBatch.Controls.Add(this.panelBatchFooter);
            this.tabPageBatch.Controls.Add(this.panelBatchHeader);
            //
            // tabPageTmdlSetup
            //
            this.tabPageTmdlSetup.Text = "TMDL Setup";
            this.SetupGroupBox(this.groupBoxContour, "Contour / Filter strip", 8, 8, this.rbContourNone, "None", this.rbContour, "Contour", this.rbFilterStrip, "Filter strip", this.rbBoth, "Both");
            this.rbBoth.Visible = false;
            this.rbContourNone.Checked = true;
            this.SetupGroupBox(this.groupBoxSoilTestP, "Soil Test P", 8, 150, this.rbSoiltestP20, "20", this.rbSoiltestP35, "35", this.rbSoiltestP50, "50", this.rbSoiltestP75, "75", this.rbSoiltestP100, "100", this.rbSoiltestP200, "200");
            this.rbSoiltestP50.Checked = true;
            this.SetupGroupBox(this.groupBoxManureSources, "App. source", 200, 8, this.rbNoManure, "No manure", this.rbManureLiquid, "Dairy slurry", this.rbManureSolid, "Dairy semi-solid", this.rbManureBoth, "Both", this.rbManureGrazing, "Dairy grazing");
            this.rbManureLiquid.Checked = true;
            foreach (System.Windows.Forms.RadioButton rb in new System.Windows.Forms.RadioButton[] { this.rbNoManure, this.rbManureLiquid, this.rbManureSolid, this.rbManureBoth, this.rbManureGrazing })
                rb.Click += new System.EventHandler(this.rbApplicationScenarioClick);
            this.SetupGroupBox(this.groupBoxSpreadLiquid, "Slurry spread method", 200, 150, this.rbUnincorpLiquid, "Unincorporated", this.rbIncorpLiquid, "Incorporated", this.rbInjectLiquid, "Injected");
            this.rbUnincorpLiquid.Checked = true;
            this.SetupGroupBox(this.groupBoxSpreadSolid, "Semi-solid spread method", 200, 270, this.rbUnincorpSolid, "Unincorporated", this.rbIncorpSolid, "Incorporated", this.rbSpreadGrazing, "Grazing");
            this.rbSpreadGrazing.Visible = false;
            this.rbUnincorpSolid.Checked = true;
            this.SetupGroupBox(this.groupBoxSpreadFert, "Fertilizer spread method", 200, 390, this.rbFertSurface, "Unincorporated", this.rbFertIncorp, "Incorporated");
            this.rbFertSurface.Checked = true;
            this.groupBoxRatesLiquid.Text = "Slurry rates (gal/ac) (rates)";
            this.groupBoxRatesLiquid.SetBounds(400, 8, 180, 220);
            this.checkedListBoxRatesLiq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxRatesLiq.CheckOnClick = true;
            this.checkedListBoxRatesLiq.Items.AddRange(new object[] { "0", "1000", "2000", "3000", "4000", "5000", "7000", "10000", "14000" });
            this.checkedListBoxRatesLiq.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxRates_ItemCheck);
            this.checkedListBoxRatesLiq.DoubleClick += new System.EventHandler(this.ApplicationRates_DoubleClick);
            this.groupBoxRatesLiquid.Controls.Add(this.checkedListBoxRatesLiq);
            this.groupBoxRatesSolid.Text = "Semi-solid rates (gal/ac) (rates)";
            this.groupBoxRatesSolid.SetBounds(590, 8, 180, 220);
            this.checkedListBoxRatesSolid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxRatesSolid.CheckOnClick = true;
            this.checkedListBoxRatesSolid.Items.AddRange(new object[] { "0", "5", "10", "15", "20", "25", "30", "40", "50", "60", "80", "100" });
            this.checkedListBoxRatesSolid.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxRates_ItemCheck);
            this.checkedListBoxRatesSolid.DoubleClick += new System.EventHandler(this.ApplicationRates_DoubleClick);
            this.groupBoxRatesSolid.Controls.Add(this.checkedListBoxRatesSolid);
            this.groupBoxSeasons.Text = "App. seasons";
            this.groupBoxSeasons.SetBounds(400, 240, 180, 120);
            this.checkedListBoxSeasons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxSeasons.CheckOnClick = true;
            this.checkedListBoxSeasons.Items.AddRange(new object[] { "Fall", "Winter", "Spring", "Summer" });
            this.groupBoxSeasons.Controls.Add(this.checkedListBoxSeasons);
            this.buttonRunTmdl.SetBounds(590, 240, 100, 28);
            this.buttonRunTmdl.Text = "Run TMDL";
            this.buttonRunTmdl.Click += new System.EventHandler(this.buttonRunTmdl_Click);
            this.tabPageTmdlSetup.Controls.AddRange(new System.Windows.Forms.Control[] { this.groupBoxContour, this.groupBoxSoilTestP, this.groupBoxManureSources,
                this.groupBoxSpreadLiquid, this.groupBoxSpreadSolid, this.groupBoxSpreadFert, this.groupBoxRatesLiquid, this.groupBoxRatesSolid, this.groupBoxSeasons, this.buttonRunTmdl });
            //
            // MainTab
            //
            this.MainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTab.TabPages.AddRange(new System.Windows.Forms.TabPage[] { this.tabRunAll, this.tabErosion, this.tabNutBal, this.tabPIndex, this.tabLimeRec,
                this.tabCompliance, this.tabPrecision, this.tabPTrade, this.tabPageBatch, this.tabPageTmdlSetup });
            this.MainTab.Selected += new System.Windows.Forms.TabControlEventHandler(this.MainTab_Selected);
            //
            // timerBatch
            //
            this.timerBatch.Interval = 500;
            this.timerBatch.Tick += new System.EventHandler(this.timerBatch_Tick);
            //
            // ModelsExerciser
            //
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.MainTab);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ModelsExerciser";
            this.Text = "Models Exerciser";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ModelsExerciser_HelpRequested);
            this.Resize += new System.EventHandler(this.ModelsExerciser_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A model tab: a row of buttons and check boxes, the run status beside them and the
        /// results grid below.
        /// </summary>
        private void SetupModelTab(System.Windows.Forms.TabPage page, string title, System.Windows.Forms.DataGridView grid, System.Windows.Forms.TextBox status,
            System.Windows.Forms.Button run, string runText, System.Windows.Forms.Button dump, string dumpText, params System.Windows.Forms.Control[] options)
        {
            page.Text = title;
            System.Windows.Forms.Panel top = new System.Windows.Forms.Panel();
            top.Dock = System.Windows.Forms.DockStyle.Top;
            top.Height = 96;
            run.Text = runText;
            run.SetBounds(8, 6, 96, 26);
            dump.Text = dumpText;
            dump.SetBounds(8, 36, 96, 26);
            top.Controls.Add(run);
            top.Controls.Add(dump);
            int y = 6;
            foreach (System.Windows.Forms.Control option in options)
            {
                if (option is System.Windows.Forms.CheckBox && string.IsNullOrEmpty(option.Text))
                    option.Text = "Force update";
                option.SetBounds(112, y, 110, 22);
                y += 24;
                top.Controls.Add(option);
            }
            status.Multiline = true;
            status.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            status.SetBounds(230, 4, 500, 88);
            status.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            top.Controls.Add(status);
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.ReadOnly = true;
            page.Controls.Add(grid);
            page.Controls.Add(top);
        }

        /// <summary>
        /// A group box of radio buttons, one under another.
        /// </summary>
        private void SetupGroupBox(System.Windows.Forms.GroupBox box, string title, int x, int y, params object[] buttonsAndTexts)
        {
            box.Text = title;
            int count = buttonsAndTexts.Length / 2;
            box.SetBounds(x, y, 180, 26 + 22 * count);
            for (int i = 0; i < count; i++)
            {
                System.Windows.Forms.RadioButton rb = (System.Windows.Forms.RadioButton)buttonsAndTexts[2 * i];
                rb.Text = (string)buttonsAndTexts[2 * i + 1];
                rb.SetBounds(10, 18 + 22 * i, 160, 20);
                box.Controls.Add(rb);
            }
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem batchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem runToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuImportBatch;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuDefaultSoils;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuSoilsCounty;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuExport;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuManureSynthetic;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuRotations;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuSelectInitialP;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuInitialP1;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuInitialP2;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuInitialPOther;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuSeeSelection;
        private System.Windows.Forms.ToolStripMenuItem viewRotationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem purgeSoilSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteRuntimeDatabasesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem compareFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mergedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuSyslog;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuCancel;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BatchMenuViewHelp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAbout;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label labelFarm;
        private System.Windows.Forms.Label labelFieldCount;
        private System.Windows.Forms.Label FieldCount;
        private System.Windows.Forms.Label labelStartYear;
        private System.Windows.Forms.Label labelA2809;
        private System.Windows.Forms.CheckBox checkBoxContour;
        private System.Windows.Forms.Panel panelDegugLevel;
        private System.Windows.Forms.Label labelDebugLevel;
        private System.Windows.Forms.Label labelDebugLow;
        private System.Windows.Forms.Label labelDebugHigh;
        private System.Windows.Forms.TrackBar debugVerbosity;
        private System.Windows.Forms.TabControl MainTab;
        private System.Windows.Forms.TabPage tabRunAll;
        private System.Windows.Forms.TabPage tabErosion;
        private System.Windows.Forms.TabPage tabNutBal;
        private System.Windows.Forms.TabPage tabPIndex;
        private System.Windows.Forms.TabPage tabLimeRec;
        private System.Windows.Forms.TabPage tabCompliance;
        private System.Windows.Forms.TabPage tabPrecision;
        private System.Windows.Forms.TabPage tabPTrade;
        private System.Windows.Forms.TabPage tabPageBatch;
        private System.Windows.Forms.TabPage tabPageTmdlSetup;
        private System.Windows.Forms.Button btnRunAll;
        private System.Windows.Forms.Button viewDump;
        private System.Windows.Forms.CheckBox checkBoxRunAllForceUpdate;
        private System.Windows.Forms.TextBox RunStatus;
        private System.Windows.Forms.DataGridView dataGridViewRunAll;
        private System.Windows.Forms.Button btnErosionUpdate;
        private System.Windows.Forms.Button viewDumpErosion;
        private System.Windows.Forms.CheckBox checkBoxErosionForceUpdate;
        private System.Windows.Forms.DataGridView dataGridViewErosionModel;
        private System.Windows.Forms.Button btnNutBalUpdate;
        private System.Windows.Forms.Button viewDumpNutBal;
        private System.Windows.Forms.Button buttonNRecs;
        private System.Windows.Forms.CheckBox checkBoxNutBalForceUpdate;
        private System.Windows.Forms.TextBox runStatusNutBalModel;
        private System.Windows.Forms.DataGridView dataGridViewNutBalModel;
        private System.Windows.Forms.Button btnPIUpdate;
        private System.Windows.Forms.Button viewDumpPI;
        private System.Windows.Forms.CheckBox checkBoxPIForceUpdate;
        private System.Windows.Forms.TextBox runStatusPIModel;
        private System.Windows.Forms.DataGridView dataGridViewPIModel;
        private System.Windows.Forms.Button btnLimeRecUpdate;
        private System.Windows.Forms.Button viewDumpLimeRec;
        private System.Windows.Forms.CheckBox checkBoxLRForceUpdate;
        private System.Windows.Forms.TextBox runStatusLimeRecModel;
        private System.Windows.Forms.DataGridView dataGridViewLimeRecModel;
        private System.Windows.Forms.Button btnComplianceUpdate;
        private System.Windows.Forms.Button viewDumpCompliance;
        private System.Windows.Forms.CheckBox checkBoxComplianceForceUpdate;
        private System.Windows.Forms.TextBox runStatusComplianceModel;
        private System.Windows.Forms.DataGridView dataGridViewComplianceModel;
        private System.Windows.Forms.Button btnPrecisionUpdate;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox checkBoxPrecisionRecsForceUpdate;
        private System.Windows.Forms.TextBox runStatusPrecisionRecsModel;
        private System.Windows.Forms.DataGridView dgvPrecisionRecsModel;
        private System.Windows.Forms.Button btnPTradeUpdate;
        private System.Windows.Forms.Panel panelBatchHeader;
        private System.Windows.Forms.TextBox FarmName;
        private System.Windows.Forms.Label labelBatch;
        private System.Windows.Forms.Button buttonRunBatch;
        private System.Windows.Forms.Button buttonValidateTmdl;
        private System.Windows.Forms.Button buttonBatchImport;
        private System.Windows.Forms.Button buttonCancelRun;
        private System.Windows.Forms.SplitContainer splitContainerBatch;
        private System.Windows.Forms.DataGridView dataGridViewBatch;
        private System.Windows.Forms.DataGridViewComboBoxColumn BatchCounty;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchMapSymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchSoilSeries;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchSlopeLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchSlopeMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchSlope;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchSlopeMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchInitialP;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchOM;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchNotes;
        private System.Windows.Forms.Panel panelBatchStatus;
        private System.Windows.Forms.TextBox BatchStatus;
        private System.Windows.Forms.Button buttonClearBatchStatus;
        private System.Windows.Forms.Panel panelBatchFooter;
        private System.Windows.Forms.Button buttonFieldAdd;
        private System.Windows.Forms.Button buttonFieldDelete;
        private System.Windows.Forms.GroupBox groupBoxContour;
        private System.Windows.Forms.RadioButton rbContourNone;
        private System.Windows.Forms.RadioButton rbContour;
        private System.Windows.Forms.RadioButton rbFilterStrip;
        private System.Windows.Forms.RadioButton rbBoth;
        private System.Windows.Forms.GroupBox groupBoxSoilTestP;
        private System.Windows.Forms.RadioButton rbSoiltestP20;
        private System.Windows.Forms.RadioButton rbSoiltestP35;
        private System.Windows.Forms.RadioButton rbSoiltestP50;
        private System.Windows.Forms.RadioButton rbSoiltestP75;
        private System.Windows.Forms.RadioButton rbSoiltestP100;
        private System.Windows.Forms.RadioButton rbSoiltestP200;
        private System.Windows.Forms.GroupBox groupBoxManureSources;
        private System.Windows.Forms.RadioButton rbNoManure;
        private System.Windows.Forms.RadioButton rbManureLiquid;
        private System.Windows.Forms.RadioButton rbManureSolid;
        private System.Windows.Forms.RadioButton rbManureBoth;
        private System.Windows.Forms.RadioButton rbManureGrazing;
        private System.Windows.Forms.GroupBox groupBoxSpreadLiquid;
        private System.Windows.Forms.RadioButton rbUnincorpLiquid;
        private System.Windows.Forms.RadioButton rbIncorpLiquid;
        private System.Windows.Forms.RadioButton rbInjectLiquid;
        private System.Windows.Forms.GroupBox groupBoxSpreadSolid;
        private System.Windows.Forms.RadioButton rbUnincorpSolid;
        private System.Windows.Forms.RadioButton rbIncorpSolid;
        private System.Windows.Forms.RadioButton rbSpreadGrazing;
        private System.Windows.Forms.GroupBox groupBoxSpreadFert;
        private System.Windows.Forms.RadioButton rbFertSurface;
        private System.Windows.Forms.RadioButton rbFertIncorp;
        private System.Windows.Forms.GroupBox groupBoxRatesLiquid;
        private System.Windows.Forms.CheckedListBox checkedListBoxRatesLiq;
        private System.Windows.Forms.GroupBox groupBoxRatesSolid;
        private System.Windows.Forms.CheckedListBox checkedListBoxRatesSolid;
        private System.Windows.Forms.GroupBox groupBoxSeasons;
        private System.Windows.Forms.CheckedListBox checkedListBoxSeasons;
        private System.Windows.Forms.Button buttonRunTmdl;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timerBatch;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
