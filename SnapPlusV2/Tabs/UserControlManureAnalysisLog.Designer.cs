namespace SnapPlusV2.Tabs
{
    partial class UserControlManureAnalysisLog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlManureAnalysisLog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panelImport = new System.Windows.Forms.Panel();
            this.buttonSaveSelected = new System.Windows.Forms.Button();
            this.labelSources = new System.Windows.Forms.Label();
            this.buttonImport = new System.Windows.Forms.Button();
            this.comboBoxSources = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxSummer = new System.Windows.Forms.CheckBox();
            this.checkBoxSpring = new System.Windows.Forms.CheckBox();
            this.checkBoxWinter = new System.Windows.Forms.CheckBox();
            this.checkBoxFall = new System.Windows.Forms.CheckBox();
            this.labelTitle1 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewAvg = new System.Windows.Forms.DataGridView();
            this.dataGridViewLog = new System.Windows.Forms.DataGridView();
            this.ColumnLabName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLabNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSampleNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSourceName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnSourceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSampleDate = new SnapPlus.UI.CustomColumn.CalendarColumn();
            this.ColumnAnalysisDate = new SnapPlus.UI.CustomColumn.CalendarColumn();
            this.ColumnSeason = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnDM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTotalN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNH4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNIncorp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNInject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnP2O5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnK2O = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLog = new System.Windows.Forms.Panel();
            this.labelNoteLog = new System.Windows.Forms.Label();
            this.panelSave = new System.Windows.Forms.Panel();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.labelNPKS = new System.Windows.Forms.Label();
            this.labelTitle2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ColumnAvgSourceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAvgSourceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAvgSeason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAvgDM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAvgNH4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAvgNSurface = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAvgNIncorp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAvgNInject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAvgP2O5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAvgK2O = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAvgS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelHeader.SuspendLayout();
            this.panelImport.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAvg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLog)).BeginInit();
            this.panelLog.SuspendLayout();
            this.panelSave.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.panelImport);
            this.panelHeader.Controls.Add(this.labelTitle1);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(1091, 67);
            this.panelHeader.TabIndex = 0;
            // 
            // panelImport
            // 
            this.panelImport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelImport.Controls.Add(this.buttonSaveSelected);
            this.panelImport.Controls.Add(this.labelSources);
            this.panelImport.Controls.Add(this.buttonImport);
            this.panelImport.Controls.Add(this.comboBoxSources);
            this.panelImport.Controls.Add(this.groupBox1);
            this.panelImport.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelImport.Location = new System.Drawing.Point(221, 0);
            this.panelImport.Name = "panelImport";
            this.panelImport.Size = new System.Drawing.Size(870, 67);
            this.panelImport.TabIndex = 23;
            this.toolTip1.SetToolTip(this.panelImport, "Import analysis file");
            // 
            // buttonSaveSelected
            // 
            this.buttonSaveSelected.Location = new System.Drawing.Point(649, 34);
            this.buttonSaveSelected.Name = "buttonSaveSelected";
            this.buttonSaveSelected.Size = new System.Drawing.Size(216, 26);
            this.buttonSaveSelected.TabIndex = 26;
            this.buttonSaveSelected.Text = "Save Selected to Nutrient Source";
            this.toolTip1.SetToolTip(this.buttonSaveSelected, "Save to Nurtient sources analysis");
            this.buttonSaveSelected.UseVisualStyleBackColor = true;
            this.buttonSaveSelected.Click += new System.EventHandler(this.buttonSaveSelected_Click);
            // 
            // labelSources
            // 
            this.labelSources.AutoSize = true;
            this.labelSources.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSources.Location = new System.Drawing.Point(26, 39);
            this.labelSources.Name = "labelSources";
            this.labelSources.Size = new System.Drawing.Size(104, 16);
            this.labelSources.TabIndex = 21;
            this.labelSources.Text = "Filter by Source:";
            // 
            // buttonImport
            // 
            this.buttonImport.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonImport.Image")));
            this.buttonImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonImport.Location = new System.Drawing.Point(685, 3);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(180, 26);
            this.buttonImport.TabIndex = 25;
            this.buttonImport.Text = "Import Manure Analysis";
            this.buttonImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonImport, "Open the Import Manure Analysis dialog");
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // comboBoxSources
            // 
            this.comboBoxSources.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSources.FormattingEnabled = true;
            this.comboBoxSources.Location = new System.Drawing.Point(136, 34);
            this.comboBoxSources.Name = "comboBoxSources";
            this.comboBoxSources.Size = new System.Drawing.Size(142, 24);
            this.comboBoxSources.TabIndex = 20;
            this.comboBoxSources.SelectionChangeCommitted += new System.EventHandler(this.comboBoxSources_SelectionChangeCommitted);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxSummer);
            this.groupBox1.Controls.Add(this.checkBoxSpring);
            this.groupBox1.Controls.Add(this.checkBoxWinter);
            this.groupBox1.Controls.Add(this.checkBoxFall);
            this.groupBox1.Location = new System.Drawing.Point(284, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(303, 57);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filter by Season";
            // 
            // checkBoxSummer
            // 
            this.checkBoxSummer.AutoSize = true;
            this.checkBoxSummer.Checked = true;
            this.checkBoxSummer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSummer.Location = new System.Drawing.Point(220, 26);
            this.checkBoxSummer.Name = "checkBoxSummer";
            this.checkBoxSummer.Size = new System.Drawing.Size(76, 20);
            this.checkBoxSummer.TabIndex = 3;
            this.checkBoxSummer.Text = "Summer";
            this.checkBoxSummer.UseVisualStyleBackColor = true;
            this.checkBoxSummer.CheckedChanged += new System.EventHandler(this.checkBoxSeason_CheckChanged);
            // 
            // checkBoxSpring
            // 
            this.checkBoxSpring.AutoSize = true;
            this.checkBoxSpring.Checked = true;
            this.checkBoxSpring.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSpring.Location = new System.Drawing.Point(150, 26);
            this.checkBoxSpring.Name = "checkBoxSpring";
            this.checkBoxSpring.Size = new System.Drawing.Size(64, 20);
            this.checkBoxSpring.TabIndex = 2;
            this.checkBoxSpring.Text = "Spring";
            this.checkBoxSpring.UseVisualStyleBackColor = true;
            this.checkBoxSpring.CheckedChanged += new System.EventHandler(this.checkBoxSeason_CheckChanged);
            // 
            // checkBoxWinter
            // 
            this.checkBoxWinter.AutoSize = true;
            this.checkBoxWinter.Checked = true;
            this.checkBoxWinter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxWinter.Location = new System.Drawing.Point(80, 26);
            this.checkBoxWinter.Name = "checkBoxWinter";
            this.checkBoxWinter.Size = new System.Drawing.Size(65, 20);
            this.checkBoxWinter.TabIndex = 1;
            this.checkBoxWinter.Text = "Winter";
            this.checkBoxWinter.UseVisualStyleBackColor = true;
            this.checkBoxWinter.CheckedChanged += new System.EventHandler(this.checkBoxSeason_CheckChanged);
            // 
            // checkBoxFall
            // 
            this.checkBoxFall.AutoSize = true;
            this.checkBoxFall.Checked = true;
            this.checkBoxFall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFall.Location = new System.Drawing.Point(10, 26);
            this.checkBoxFall.Name = "checkBoxFall";
            this.checkBoxFall.Size = new System.Drawing.Size(48, 20);
            this.checkBoxFall.TabIndex = 0;
            this.checkBoxFall.Text = "Fall";
            this.checkBoxFall.UseVisualStyleBackColor = true;
            this.checkBoxFall.CheckedChanged += new System.EventHandler(this.checkBoxSeason_CheckChanged);
            // 
            // labelTitle1
            // 
            this.labelTitle1.AutoSize = true;
            this.labelTitle1.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle1.Location = new System.Drawing.Point(3, 45);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(195, 18);
            this.labelTitle1.TabIndex = 14;
            this.labelTitle1.Text = "Manure Analysis Averages ";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 67);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridViewAvg);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewLog);
            this.splitContainer1.Panel2.Controls.Add(this.panelLog);
            this.splitContainer1.Size = new System.Drawing.Size(1091, 556);
            this.splitContainer1.SplitterDistance = 129;
            this.splitContainer1.TabIndex = 5;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // dataGridViewAvg
            // 
            this.dataGridViewAvg.AllowUserToAddRows = false;
            this.dataGridViewAvg.AllowUserToDeleteRows = false;
            this.dataGridViewAvg.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAvg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewAvg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAvg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnAvgSourceName,
            this.ColumnAvgSourceType,
            this.ColumnAvgSeason,
            this.ColumnAvgDM,
            this.ColumnAvgNH4,
            this.ColumnAvgNSurface,
            this.ColumnAvgNIncorp,
            this.ColumnAvgNInject,
            this.ColumnAvgP2O5,
            this.ColumnAvgK2O,
            this.ColumnAvgS});
            this.dataGridViewAvg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAvg.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewAvg.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewAvg.MultiSelect = false;
            this.dataGridViewAvg.Name = "dataGridViewAvg";
            this.dataGridViewAvg.ReadOnly = true;
            this.dataGridViewAvg.RowHeadersWidth = 30;
            this.dataGridViewAvg.RowTemplate.Height = 24;
            this.dataGridViewAvg.Size = new System.Drawing.Size(1087, 125);
            this.dataGridViewAvg.TabIndex = 7;
            this.dataGridViewAvg.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            this.dataGridViewAvg.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_DataBindingComplete);
            this.dataGridViewAvg.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewAvg_DataError);
            this.dataGridViewAvg.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAvg_RowEnter);
            // 
            // dataGridViewLog
            // 
            this.dataGridViewLog.AllowUserToAddRows = false;
            this.dataGridViewLog.AllowUserToDeleteRows = false;
            this.dataGridViewLog.AllowUserToOrderColumns = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnLabName,
            this.ColumnLabNumber,
            this.ColumnSampleNumber,
            this.ColumnSourceName,
            this.ColumnSourceType,
            this.ColumnSampleDate,
            this.ColumnAnalysisDate,
            this.ColumnSeason,
            this.ColumnDM,
            this.ColumnTotalN,
            this.ColumnNH4,
            this.ColumnN,
            this.ColumnNIncorp,
            this.ColumnNInject,
            this.ColumnP2O5,
            this.ColumnK2O,
            this.ColumnS});
            this.dataGridViewLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewLog.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewLog.Location = new System.Drawing.Point(0, 60);
            this.dataGridViewLog.MultiSelect = false;
            this.dataGridViewLog.Name = "dataGridViewLog";
            this.dataGridViewLog.RowHeadersWidth = 30;
            this.dataGridViewLog.RowTemplate.Height = 24;
            this.dataGridViewLog.Size = new System.Drawing.Size(1087, 359);
            this.dataGridViewLog.TabIndex = 9;
            this.dataGridViewLog.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLog_CellContentClick);
            this.dataGridViewLog.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewLog_CellValidating);
            this.dataGridViewLog.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLog_CellValueChanged);
            this.dataGridViewLog.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewLog_CurrentCellDirtyStateChanged);
            this.dataGridViewLog.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_DataBindingComplete);
            this.dataGridViewLog.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewAvg_DataError);
            this.dataGridViewLog.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLog_RowEnter);
            this.dataGridViewLog.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLog_RowLeave);
            this.dataGridViewLog.Click += new System.EventHandler(this.dataGridViewLog_Click);
            // 
            // ColumnLabName
            // 
            this.ColumnLabName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnLabName.DataPropertyName = "AnalysisLab";
            this.ColumnLabName.HeaderText = "Lab Name";
            this.ColumnLabName.MinimumWidth = 40;
            this.ColumnLabName.Name = "ColumnLabName";
            // 
            // ColumnLabNumber
            // 
            this.ColumnLabNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnLabNumber.DataPropertyName = "AnalysisNumber";
            this.ColumnLabNumber.HeaderText = "Lab Number";
            this.ColumnLabNumber.MinimumWidth = 40;
            this.ColumnLabNumber.Name = "ColumnLabNumber";
            // 
            // ColumnSampleNumber
            // 
            this.ColumnSampleNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSampleNumber.DataPropertyName = "SampleNumber";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnSampleNumber.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnSampleNumber.HeaderText = "Sample Number";
            this.ColumnSampleNumber.MinimumWidth = 40;
            this.ColumnSampleNumber.Name = "ColumnSampleNumber";
            // 
            // ColumnSourceName
            // 
            this.ColumnSourceName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSourceName.DataPropertyName = "(none)";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnSourceName.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnSourceName.HeaderText = "Source Name";
            this.ColumnSourceName.MinimumWidth = 80;
            this.ColumnSourceName.Name = "ColumnSourceName";
            this.ColumnSourceName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnSourceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnSourceType
            // 
            this.ColumnSourceType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSourceType.HeaderText = "Nutrient Type";
            this.ColumnSourceType.MinimumWidth = 40;
            this.ColumnSourceType.Name = "ColumnSourceType";
            this.ColumnSourceType.ReadOnly = true;
            this.ColumnSourceType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColumnSampleDate
            // 
            this.ColumnSampleDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSampleDate.DataPropertyName = "SampleDate";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnSampleDate.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnSampleDate.HeaderText = "Sample Date";
            this.ColumnSampleDate.MinimumWidth = 40;
            this.ColumnSampleDate.Name = "ColumnSampleDate";
            this.ColumnSampleDate.ReadOnly = true;
            this.ColumnSampleDate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnSampleDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnSampleDate.Width = 80;
            // 
            // ColumnAnalysisDate
            // 
            this.ColumnAnalysisDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAnalysisDate.DataPropertyName = "AnalysisDate";
            this.ColumnAnalysisDate.HeaderText = "Analysis Date";
            this.ColumnAnalysisDate.MinimumWidth = 40;
            this.ColumnAnalysisDate.Name = "ColumnAnalysisDate";
            this.ColumnAnalysisDate.ReadOnly = true;
            this.ColumnAnalysisDate.Width = 80;
            // 
            // ColumnSeason
            // 
            this.ColumnSeason.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnSeason.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColumnSeason.HeaderText = "Season";
            this.ColumnSeason.Items.AddRange(new object[] {
            "Fall",
            "Winter",
            "Spring",
            "Summer"});
            this.ColumnSeason.MinimumWidth = 60;
            this.ColumnSeason.Name = "ColumnSeason";
            this.ColumnSeason.Width = 80;
            // 
            // ColumnDM
            // 
            this.ColumnDM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnDM.DataPropertyName = "DM";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "F1";
            dataGridViewCellStyle7.NullValue = "0";
            this.ColumnDM.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColumnDM.HeaderText = "Dry matter %";
            this.ColumnDM.MinimumWidth = 40;
            this.ColumnDM.Name = "ColumnDM";
            this.ColumnDM.Width = 50;
            // 
            // ColumnTotalN
            // 
            this.ColumnTotalN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnTotalN.DataPropertyName = "TotalN";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "F1";
            dataGridViewCellStyle8.NullValue = "0";
            this.ColumnTotalN.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColumnTotalN.HeaderText = "Total N";
            this.ColumnTotalN.MinimumWidth = 40;
            this.ColumnTotalN.Name = "ColumnTotalN";
            this.ColumnTotalN.Width = 50;
            // 
            // ColumnNH4
            // 
            this.ColumnNH4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnNH4.DataPropertyName = "NH4";
            dataGridViewCellStyle9.Format = "F1";
            dataGridViewCellStyle9.NullValue = "0";
            this.ColumnNH4.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColumnNH4.HeaderText = "NH-4";
            this.ColumnNH4.MinimumWidth = 40;
            this.ColumnNH4.Name = "ColumnNH4";
            this.ColumnNH4.ToolTipText = "Not required";
            this.ColumnNH4.Width = 50;
            // 
            // ColumnN
            // 
            this.ColumnN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnN.DataPropertyName = "N";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "F1";
            dataGridViewCellStyle10.NullValue = "0";
            this.ColumnN.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColumnN.HeaderText = "N surface";
            this.ColumnN.MinimumWidth = 40;
            this.ColumnN.Name = "ColumnN";
            this.ColumnN.ToolTipText = "Not incorporated or incorporated after more than 72 hours.";
            this.ColumnN.Width = 50;
            // 
            // ColumnNIncorp
            // 
            this.ColumnNIncorp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnNIncorp.DataPropertyName = "NIncorp";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "F1";
            dataGridViewCellStyle11.NullValue = "0";
            this.ColumnNIncorp.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColumnNIncorp.HeaderText = "N incorp";
            this.ColumnNIncorp.MinimumWidth = 40;
            this.ColumnNIncorp.Name = "ColumnNIncorp";
            this.ColumnNIncorp.ToolTipText = "Incorporated within 1 to 72 hours.";
            this.ColumnNIncorp.Width = 50;
            // 
            // ColumnNInject
            // 
            this.ColumnNInject.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnNInject.DataPropertyName = "NInject";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "F1";
            dataGridViewCellStyle12.NullValue = "0";
            this.ColumnNInject.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColumnNInject.HeaderText = "N  inject";
            this.ColumnNInject.MinimumWidth = 40;
            this.ColumnNInject.Name = "ColumnNInject";
            this.ColumnNInject.ToolTipText = "Injected or incorporated within 1 hour.";
            this.ColumnNInject.Width = 50;
            // 
            // ColumnP2O5
            // 
            this.ColumnP2O5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnP2O5.DataPropertyName = "P2O5";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "F1";
            dataGridViewCellStyle13.NullValue = "0";
            this.ColumnP2O5.DefaultCellStyle = dataGridViewCellStyle13;
            this.ColumnP2O5.HeaderText = "P2O5";
            this.ColumnP2O5.MinimumWidth = 40;
            this.ColumnP2O5.Name = "ColumnP2O5";
            this.ColumnP2O5.Width = 50;
            // 
            // ColumnK2O
            // 
            this.ColumnK2O.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnK2O.DataPropertyName = "K2O";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "F1";
            dataGridViewCellStyle14.NullValue = "0";
            this.ColumnK2O.DefaultCellStyle = dataGridViewCellStyle14;
            this.ColumnK2O.HeaderText = "K2O";
            this.ColumnK2O.MinimumWidth = 40;
            this.ColumnK2O.Name = "ColumnK2O";
            this.ColumnK2O.Width = 50;
            // 
            // ColumnS
            // 
            this.ColumnS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnS.DataPropertyName = "S";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "F1";
            dataGridViewCellStyle15.NullValue = "0";
            this.ColumnS.DefaultCellStyle = dataGridViewCellStyle15;
            this.ColumnS.HeaderText = "S";
            this.ColumnS.MinimumWidth = 10;
            this.ColumnS.Name = "ColumnS";
            this.ColumnS.Width = 50;
            // 
            // panelLog
            // 
            this.panelLog.BackColor = System.Drawing.SystemColors.Control;
            this.panelLog.Controls.Add(this.labelNoteLog);
            this.panelLog.Controls.Add(this.panelSave);
            this.panelLog.Controls.Add(this.buttonAdd);
            this.panelLog.Controls.Add(this.buttonDelete);
            this.panelLog.Controls.Add(this.labelNPKS);
            this.panelLog.Controls.Add(this.labelTitle2);
            this.panelLog.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLog.Location = new System.Drawing.Point(0, 0);
            this.panelLog.Name = "panelLog";
            this.panelLog.Size = new System.Drawing.Size(1087, 60);
            this.panelLog.TabIndex = 8;
            // 
            // labelNoteLog
            // 
            this.labelNoteLog.AutoSize = true;
            this.labelNoteLog.ForeColor = System.Drawing.Color.Crimson;
            this.labelNoteLog.Location = new System.Drawing.Point(3, 13);
            this.labelNoteLog.Name = "labelNoteLog";
            this.labelNoteLog.Size = new System.Drawing.Size(43, 16);
            this.labelNoteLog.TabIndex = 64;
            this.labelNoteLog.Text = "Note: ";
            this.labelNoteLog.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelNoteLog.Visible = false;
            // 
            // panelSave
            // 
            this.panelSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelSave.Controls.Add(this.buttonExport);
            this.panelSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSave.Location = new System.Drawing.Point(887, 0);
            this.panelSave.Name = "panelSave";
            this.panelSave.Size = new System.Drawing.Size(200, 60);
            this.panelSave.TabIndex = 63;
            this.toolTip1.SetToolTip(this.panelSave, "Save analysis to Excel");
            // 
            // buttonExport
            // 
            this.buttonExport.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
            this.buttonExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExport.Location = new System.Drawing.Point(17, 3);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(180, 26);
            this.buttonExport.TabIndex = 26;
            this.buttonExport.Text = "Export Manure Analysis";
            this.buttonExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonExport, "Open the Export Manure Analysis dialog");
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonSaveToXls_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.Location = new System.Drawing.Point(202, 29);
            this.buttonAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(26, 26);
            this.buttonAdd.TabIndex = 62;
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonAdd, "Add analysis record");
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAddLog_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.Location = new System.Drawing.Point(234, 29);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(26, 26);
            this.buttonDelete.TabIndex = 61;
            this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonDelete, "Delete selected record");
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDeleteLog_Click);
            // 
            // labelNPKS
            // 
            this.labelNPKS.AutoSize = true;
            this.labelNPKS.Location = new System.Drawing.Point(325, 44);
            this.labelNPKS.Name = "labelNPKS";
            this.labelNPKS.Size = new System.Drawing.Size(428, 16);
            this.labelNPKS.TabIndex = 12;
            this.labelNPKS.Text = "NPKS Values are available nutrients in lbs/solid unit  or  lbs/1000 gallons";
            this.labelNPKS.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelTitle2
            // 
            this.labelTitle2.AutoSize = true;
            this.labelTitle2.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle2.Location = new System.Drawing.Point(3, 37);
            this.labelTitle2.Name = "labelTitle2";
            this.labelTitle2.Size = new System.Drawing.Size(186, 18);
            this.labelTitle2.TabIndex = 7;
            this.labelTitle2.Text = "Manure Analysis Samples";
            // 
            // ColumnAvgSourceName
            // 
            this.ColumnAvgSourceName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAvgSourceName.DataPropertyName = "sourceName";
            this.ColumnAvgSourceName.HeaderText = "Source Name";
            this.ColumnAvgSourceName.MinimumWidth = 80;
            this.ColumnAvgSourceName.Name = "ColumnAvgSourceName";
            this.ColumnAvgSourceName.ReadOnly = true;
            this.ColumnAvgSourceName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColumnAvgSourceType
            // 
            this.ColumnAvgSourceType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAvgSourceType.HeaderText = "Nutrient Type";
            this.ColumnAvgSourceType.MinimumWidth = 80;
            this.ColumnAvgSourceType.Name = "ColumnAvgSourceType";
            this.ColumnAvgSourceType.ReadOnly = true;
            this.ColumnAvgSourceType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColumnAvgSeason
            // 
            this.ColumnAvgSeason.HeaderText = "Season";
            this.ColumnAvgSeason.MinimumWidth = 40;
            this.ColumnAvgSeason.Name = "ColumnAvgSeason";
            this.ColumnAvgSeason.ReadOnly = true;
            this.ColumnAvgSeason.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnAvgSeason.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnAvgSeason.Width = 80;
            // 
            // ColumnAvgDM
            // 
            this.ColumnAvgDM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAvgDM.DataPropertyName = "DM";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "F1";
            dataGridViewCellStyle16.NullValue = "0";
            this.ColumnAvgDM.DefaultCellStyle = dataGridViewCellStyle16;
            this.ColumnAvgDM.HeaderText = "Avg Dry matter %";
            this.ColumnAvgDM.MinimumWidth = 40;
            this.ColumnAvgDM.Name = "ColumnAvgDM";
            this.ColumnAvgDM.ReadOnly = true;
            this.ColumnAvgDM.Width = 80;
            // 
            // ColumnAvgNH4
            // 
            this.ColumnAvgNH4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAvgNH4.DataPropertyName = "NH4";
            dataGridViewCellStyle17.Format = "F1";
            this.ColumnAvgNH4.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColumnAvgNH4.HeaderText = "Avg NH-4";
            this.ColumnAvgNH4.MinimumWidth = 40;
            this.ColumnAvgNH4.Name = "ColumnAvgNH4";
            this.ColumnAvgNH4.ReadOnly = true;
            this.ColumnAvgNH4.Width = 80;
            // 
            // ColumnAvgNSurface
            // 
            this.ColumnAvgNSurface.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAvgNSurface.DataPropertyName = "N";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "F1";
            dataGridViewCellStyle18.NullValue = "0";
            this.ColumnAvgNSurface.DefaultCellStyle = dataGridViewCellStyle18;
            this.ColumnAvgNSurface.HeaderText = "Avg N surface";
            this.ColumnAvgNSurface.MinimumWidth = 40;
            this.ColumnAvgNSurface.Name = "ColumnAvgNSurface";
            this.ColumnAvgNSurface.ReadOnly = true;
            this.ColumnAvgNSurface.ToolTipText = "Not incorporated or incorporated after more than 72 hours.";
            this.ColumnAvgNSurface.Width = 80;
            // 
            // ColumnAvgNIncorp
            // 
            this.ColumnAvgNIncorp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAvgNIncorp.DataPropertyName = "NIncorp";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.Format = "F1";
            dataGridViewCellStyle19.NullValue = "0";
            this.ColumnAvgNIncorp.DefaultCellStyle = dataGridViewCellStyle19;
            this.ColumnAvgNIncorp.HeaderText = "Avg N incorp";
            this.ColumnAvgNIncorp.MinimumWidth = 40;
            this.ColumnAvgNIncorp.Name = "ColumnAvgNIncorp";
            this.ColumnAvgNIncorp.ReadOnly = true;
            this.ColumnAvgNIncorp.ToolTipText = "Incorporated within 1 to 72 hours.";
            this.ColumnAvgNIncorp.Width = 80;
            // 
            // ColumnAvgNInject
            // 
            this.ColumnAvgNInject.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAvgNInject.DataPropertyName = "NInject";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.Format = "F1";
            dataGridViewCellStyle20.NullValue = "0";
            this.ColumnAvgNInject.DefaultCellStyle = dataGridViewCellStyle20;
            this.ColumnAvgNInject.HeaderText = "Avg N  inject";
            this.ColumnAvgNInject.MinimumWidth = 40;
            this.ColumnAvgNInject.Name = "ColumnAvgNInject";
            this.ColumnAvgNInject.ReadOnly = true;
            this.ColumnAvgNInject.ToolTipText = "Injected or incorporated within 1 hour.";
            this.ColumnAvgNInject.Width = 80;
            // 
            // ColumnAvgP2O5
            // 
            this.ColumnAvgP2O5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAvgP2O5.DataPropertyName = "P2O5";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "F1";
            dataGridViewCellStyle21.NullValue = "0";
            this.ColumnAvgP2O5.DefaultCellStyle = dataGridViewCellStyle21;
            this.ColumnAvgP2O5.HeaderText = "Avg P2O5";
            this.ColumnAvgP2O5.MinimumWidth = 40;
            this.ColumnAvgP2O5.Name = "ColumnAvgP2O5";
            this.ColumnAvgP2O5.ReadOnly = true;
            this.ColumnAvgP2O5.Width = 80;
            // 
            // ColumnAvgK2O
            // 
            this.ColumnAvgK2O.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAvgK2O.DataPropertyName = "K2O";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.Format = "F1";
            dataGridViewCellStyle22.NullValue = "0";
            this.ColumnAvgK2O.DefaultCellStyle = dataGridViewCellStyle22;
            this.ColumnAvgK2O.HeaderText = "Avg K2O";
            this.ColumnAvgK2O.MinimumWidth = 40;
            this.ColumnAvgK2O.Name = "ColumnAvgK2O";
            this.ColumnAvgK2O.ReadOnly = true;
            this.ColumnAvgK2O.Width = 80;
            // 
            // ColumnAvgS
            // 
            this.ColumnAvgS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAvgS.DataPropertyName = "S";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.Format = "F1";
            dataGridViewCellStyle23.NullValue = "0";
            this.ColumnAvgS.DefaultCellStyle = dataGridViewCellStyle23;
            this.ColumnAvgS.HeaderText = "Avg S";
            this.ColumnAvgS.MinimumWidth = 20;
            this.ColumnAvgS.Name = "ColumnAvgS";
            this.ColumnAvgS.ReadOnly = true;
            this.ColumnAvgS.Width = 80;
            // 
            // UserControlManureAnalysisLog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelHeader);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UserControlManureAnalysisLog";
            this.Size = new System.Drawing.Size(1091, 623);
            this.Load += new System.EventHandler(this.UserControlManureAnalysisLog_Load);
            this.VisibleChanged += new System.EventHandler(this.UserControlManureAnalysisLog_VisibleChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserControlManureAnalysisLog_HelpRequested);
            this.Resize += new System.EventHandler(this.UserControlManureAnalysisLog_Resize);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panelImport.ResumeLayout(false);
            this.panelImport.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAvg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLog)).EndInit();
            this.panelLog.ResumeLayout(false);
            this.panelLog.PerformLayout();
            this.panelSave.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dataGridViewAvg;
        private System.Windows.Forms.Panel panelLog;
        private System.Windows.Forms.Label labelNPKS;
        private System.Windows.Forms.Label labelTitle2;
        private System.Windows.Forms.Label labelTitle1;
        private System.Windows.Forms.DataGridView dataGridViewLog;
        private System.Windows.Forms.Label labelSources;
        private System.Windows.Forms.ComboBox comboBoxSources;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxSummer;
        private System.Windows.Forms.CheckBox checkBoxSpring;
        private System.Windows.Forms.CheckBox checkBoxWinter;
        private System.Windows.Forms.CheckBox checkBoxFall;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Panel panelSave;
        private System.Windows.Forms.Panel panelImport;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonSaveSelected;
        private System.Windows.Forms.Label labelNoteLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLabName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLabNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSampleNumber;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnSourceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSourceType;
        private SnapPlus.UI.CustomColumn.CalendarColumn ColumnSampleDate;
        private SnapPlus.UI.CustomColumn.CalendarColumn ColumnAnalysisDate;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnSeason;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDM;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTotalN;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNH4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnN;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNIncorp;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNInject;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnP2O5;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnK2O;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAvgSourceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAvgSourceType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAvgSeason;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAvgDM;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAvgNH4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAvgNSurface;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAvgNIncorp;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAvgNInject;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAvgP2O5;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAvgK2O;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAvgS;
    }
}
