namespace SnapPlusV2.Tabs
{
    partial class UserControlDailyLog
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            this.panelDailyLogTop = new System.Windows.Forms.Panel();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonDeleteAll = new System.Windows.Forms.Button();
            this.labelCropYear = new System.Windows.Forms.Label();
            this.numericUpDownCropYear = new System.Windows.Forms.NumericUpDown();
            this.panelDailyLogHeaderRight = new System.Windows.Forms.Panel();
            this.labelDalyLogIncorporated = new System.Windows.Forms.Label();
            this.labelDailyLog243 = new System.Windows.Forms.Label();
            this.labelDailyLog590 = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.labelDailyLogStateOf = new System.Windows.Forms.Label();
            this.linkLabelDailyLog = new System.Windows.Forms.LinkLabel();
            this.labelDailyLog = new System.Windows.Forms.Label();
            this.panelDailyLogFooter = new System.Windows.Forms.Panel();
            this.buttonNotice = new System.Windows.Forms.Button();
            this.buttonDragHose = new System.Windows.Forms.Button();
            this.groupBoxAddApps = new System.Windows.Forms.GroupBox();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.radioButtonUnchecked = new System.Windows.Forms.RadioButton();
            this.buttonAddApps = new System.Windows.Forms.Button();
            this.checkBoxDailyLogShowAll = new System.Windows.Forms.CheckBox();
            this.dataGridViewDailyLog = new System.Windows.Forms.DataGridView();
            this.ColumnAdded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnCropYear = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnSeason = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnApplicationDate = new SnapPlus.UI.CustomColumn.CalendarColumn();
            this.ColumnDriver = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnFieldName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnAcresApplied = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNutrientSource = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnSpreaderVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLoads = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSoilConditions = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnWeather = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnApplication = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelDailyLogTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCropYear)).BeginInit();
            this.panelDailyLogHeaderRight.SuspendLayout();
            this.panelDailyLogFooter.SuspendLayout();
            this.groupBoxAddApps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDailyLog)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDailyLogTop
            // 
            this.panelDailyLogTop.Controls.Add(this.buttonImport);
            this.panelDailyLogTop.Controls.Add(this.buttonDeleteAll);
            this.panelDailyLogTop.Controls.Add(this.labelCropYear);
            this.panelDailyLogTop.Controls.Add(this.numericUpDownCropYear);
            this.panelDailyLogTop.Controls.Add(this.panelDailyLogHeaderRight);
            this.panelDailyLogTop.Controls.Add(this.buttonDelete);
            this.panelDailyLogTop.Controls.Add(this.buttonAdd);
            this.panelDailyLogTop.Controls.Add(this.labelDailyLogStateOf);
            this.panelDailyLogTop.Controls.Add(this.linkLabelDailyLog);
            this.panelDailyLogTop.Controls.Add(this.labelDailyLog);
            this.panelDailyLogTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDailyLogTop.Location = new System.Drawing.Point(0, 0);
            this.panelDailyLogTop.Name = "panelDailyLogTop";
            this.panelDailyLogTop.Size = new System.Drawing.Size(1091, 125);
            this.panelDailyLogTop.TabIndex = 1;
            // 
            // buttonImport
            // 
            this.buttonImport.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonImport.Location = new System.Drawing.Point(740, 10);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(175, 25);
            this.buttonImport.TabIndex = 1;
            this.buttonImport.Text = "Import Daily Log File";
            this.toolTip1.SetToolTip(this.buttonImport, "A blank form is available at Help | References");
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonDeleteAll
            // 
            this.buttonDeleteAll.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeleteAll.Location = new System.Drawing.Point(500, 94);
            this.buttonDeleteAll.Name = "buttonDeleteAll";
            this.buttonDeleteAll.Size = new System.Drawing.Size(125, 25);
            this.buttonDeleteAll.TabIndex = 12;
            this.buttonDeleteAll.Text = "Delete all";
            this.toolTip1.SetToolTip(this.buttonDeleteAll, "Delete all log entries.");
            this.buttonDeleteAll.UseVisualStyleBackColor = true;
            this.buttonDeleteAll.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // labelCropYear
            // 
            this.labelCropYear.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCropYear.Location = new System.Drawing.Point(13, 32);
            this.labelCropYear.Name = "labelCropYear";
            this.labelCropYear.Size = new System.Drawing.Size(112, 20);
            this.labelCropYear.TabIndex = 57;
            this.labelCropYear.Text = "Crop Year";
            this.labelCropYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownCropYear
            // 
            this.numericUpDownCropYear.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownCropYear.Location = new System.Drawing.Point(131, 30);
            this.numericUpDownCropYear.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.numericUpDownCropYear.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownCropYear.Name = "numericUpDownCropYear";
            this.numericUpDownCropYear.Size = new System.Drawing.Size(120, 25);
            this.numericUpDownCropYear.TabIndex = 0;
            this.numericUpDownCropYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownCropYear.Value = new decimal(new int[] {
            2013,
            0,
            0,
            0});
            this.numericUpDownCropYear.ValueChanged += new System.EventHandler(this.numericUpDownCropYear_ValueChanged);
            // 
            // panelDailyLogHeaderRight
            // 
            this.panelDailyLogHeaderRight.Controls.Add(this.labelDalyLogIncorporated);
            this.panelDailyLogHeaderRight.Controls.Add(this.labelDailyLog243);
            this.panelDailyLogHeaderRight.Controls.Add(this.labelDailyLog590);
            this.panelDailyLogHeaderRight.Location = new System.Drawing.Point(690, 65);
            this.panelDailyLogHeaderRight.Name = "panelDailyLogHeaderRight";
            this.panelDailyLogHeaderRight.Size = new System.Drawing.Size(288, 57);
            this.panelDailyLogHeaderRight.TabIndex = 55;
            // 
            // labelDalyLogIncorporated
            // 
            this.labelDalyLogIncorporated.AutoSize = true;
            this.labelDalyLogIncorporated.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDalyLogIncorporated.Location = new System.Drawing.Point(19, 4);
            this.labelDalyLogIncorporated.Name = "labelDalyLogIncorporated";
            this.labelDalyLogIncorporated.Size = new System.Drawing.Size(198, 15);
            this.labelDalyLogIncorporated.TabIndex = 2;
            this.labelDalyLogIncorporated.Text = "Application - Select Incorporated :";
            // 
            // labelDailyLog243
            // 
            this.labelDailyLog243.AutoSize = true;
            this.labelDailyLog243.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDailyLog243.Location = new System.Drawing.Point(48, 41);
            this.labelDailyLog243.Name = "labelDailyLog243";
            this.labelDailyLog243.Size = new System.Drawing.Size(194, 15);
            this.labelDailyLog243.TabIndex = 1;
            this.labelDailyLog243.Text = "243 - Incorporated within 48 hours";
            // 
            // labelDailyLog590
            // 
            this.labelDailyLog590.AutoSize = true;
            this.labelDailyLog590.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDailyLog590.Location = new System.Drawing.Point(48, 23);
            this.labelDailyLog590.Name = "labelDailyLog590";
            this.labelDailyLog590.Size = new System.Drawing.Size(194, 15);
            this.labelDailyLog590.TabIndex = 0;
            this.labelDailyLog590.Text = "590 - Incorporated within 72 hours";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDelete.Location = new System.Drawing.Point(202, 94);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(125, 25);
            this.buttonDelete.TabIndex = 10;
            this.buttonDelete.Text = "Delete selected";
            this.toolTip1.SetToolTip(this.buttonDelete, "Delete the selected log entry.");
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.Location = new System.Drawing.Point(12, 94);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(125, 25);
            this.buttonAdd.TabIndex = 2;
            this.buttonAdd.Text = "Add new";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // labelDailyLogStateOf
            // 
            this.labelDailyLogStateOf.Location = new System.Drawing.Point(337, 33);
            this.labelDailyLogStateOf.Name = "labelDailyLogStateOf";
            this.labelDailyLogStateOf.Size = new System.Drawing.Size(358, 16);
            this.labelDailyLogStateOf.TabIndex = 2;
            this.labelDailyLogStateOf.Text = "State of Wisconsin Department of Natural Resources  ";
            this.labelDailyLogStateOf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linkLabelDailyLog
            // 
            this.linkLabelDailyLog.Location = new System.Drawing.Point(327, 55);
            this.linkLabelDailyLog.Name = "linkLabelDailyLog";
            this.linkLabelDailyLog.Size = new System.Drawing.Size(358, 16);
            this.linkLabelDailyLog.TabIndex = 14;
            this.linkLabelDailyLog.TabStop = true;
            this.linkLabelDailyLog.Text = "Form 3200-123A (R 11/05)";
            this.linkLabelDailyLog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabelDailyLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDailyLog_LinkClicked);
            // 
            // labelDailyLog
            // 
            this.labelDailyLog.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDailyLog.Location = new System.Drawing.Point(326, 1);
            this.labelDailyLog.Name = "labelDailyLog";
            this.labelDailyLog.Size = new System.Drawing.Size(359, 37);
            this.labelDailyLog.TabIndex = 0;
            this.labelDailyLog.Text = "Daily Spreading Log for Manure Applicators";
            this.labelDailyLog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelDailyLogFooter
            // 
            this.panelDailyLogFooter.Controls.Add(this.buttonNotice);
            this.panelDailyLogFooter.Controls.Add(this.buttonDragHose);
            this.panelDailyLogFooter.Controls.Add(this.groupBoxAddApps);
            this.panelDailyLogFooter.Controls.Add(this.buttonAddApps);
            this.panelDailyLogFooter.Controls.Add(this.checkBoxDailyLogShowAll);
            this.panelDailyLogFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDailyLogFooter.Location = new System.Drawing.Point(0, 567);
            this.panelDailyLogFooter.Name = "panelDailyLogFooter";
            this.panelDailyLogFooter.Size = new System.Drawing.Size(1091, 56);
            this.panelDailyLogFooter.TabIndex = 2;
            // 
            // buttonNotice
            // 
            this.buttonNotice.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNotice.Location = new System.Drawing.Point(659, 20);
            this.buttonNotice.Name = "buttonNotice";
            this.buttonNotice.Size = new System.Drawing.Size(80, 25);
            this.buttonNotice.TabIndex = 33;
            this.buttonNotice.Text = "Notice";
            this.buttonNotice.UseVisualStyleBackColor = true;
            this.buttonNotice.Click += new System.EventHandler(this.buttonNotice_Click);
            // 
            // buttonDragHose
            // 
            this.buttonDragHose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDragHose.Location = new System.Drawing.Point(795, 20);
            this.buttonDragHose.Name = "buttonDragHose";
            this.buttonDragHose.Size = new System.Drawing.Size(80, 25);
            this.buttonDragHose.TabIndex = 6;
            this.buttonDragHose.Text = "Drag Hose";
            this.toolTip1.SetToolTip(this.buttonDragHose, "Help for drag hose entries.");
            this.buttonDragHose.UseVisualStyleBackColor = true;
            this.buttonDragHose.Click += new System.EventHandler(this.buttonDragHose_Click);
            // 
            // groupBoxAddApps
            // 
            this.groupBoxAddApps.Controls.Add(this.radioButtonAll);
            this.groupBoxAddApps.Controls.Add(this.radioButtonUnchecked);
            this.groupBoxAddApps.Location = new System.Drawing.Point(161, 5);
            this.groupBoxAddApps.Name = "groupBoxAddApps";
            this.groupBoxAddApps.Size = new System.Drawing.Size(260, 47);
            this.groupBoxAddApps.TabIndex = 3;
            this.groupBoxAddApps.TabStop = false;
            this.groupBoxAddApps.Text = "Add to nutrient applications";
            this.groupBoxAddApps.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.groupBoxAddApps_HelpRequested);
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.Location = new System.Drawing.Point(155, 19);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(90, 17);
            this.radioButtonAll.TabIndex = 1;
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.Text = "All";
            this.toolTip1.SetToolTip(this.radioButtonAll, "Import all rows.");
            this.radioButtonAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonUnchecked
            // 
            this.radioButtonUnchecked.AutoSize = true;
            this.radioButtonUnchecked.Checked = true;
            this.radioButtonUnchecked.Location = new System.Drawing.Point(12, 19);
            this.radioButtonUnchecked.Name = "radioButtonUnchecked";
            this.radioButtonUnchecked.Size = new System.Drawing.Size(103, 17);
            this.radioButtonUnchecked.TabIndex = 0;
            this.radioButtonUnchecked.TabStop = true;
            this.radioButtonUnchecked.Text = "Unchecked only";
            this.toolTip1.SetToolTip(this.radioButtonUnchecked, "Import unchecked rows only.");
            this.radioButtonUnchecked.UseVisualStyleBackColor = true;
            // 
            // buttonAddApps
            // 
            this.buttonAddApps.Location = new System.Drawing.Point(440, 20);
            this.buttonAddApps.Name = "buttonAddApps";
            this.buttonAddApps.Size = new System.Drawing.Size(150, 25);
            this.buttonAddApps.TabIndex = 4;
            this.buttonAddApps.Text = "Send to Applications";
            this.toolTip1.SetToolTip(this.buttonAddApps, "Using 'File | Save snapshot' is always a good idea.");
            this.buttonAddApps.UseVisualStyleBackColor = true;
            this.buttonAddApps.Click += new System.EventHandler(this.buttonAddApps_Click);
            // 
            // checkBoxDailyLogShowAll
            // 
            this.checkBoxDailyLogShowAll.AutoSize = true;
            this.checkBoxDailyLogShowAll.Checked = true;
            this.checkBoxDailyLogShowAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDailyLogShowAll.Location = new System.Drawing.Point(16, 20);
            this.checkBoxDailyLogShowAll.Name = "checkBoxDailyLogShowAll";
            this.checkBoxDailyLogShowAll.Size = new System.Drawing.Size(116, 20);
            this.checkBoxDailyLogShowAll.TabIndex = 5;
            this.checkBoxDailyLogShowAll.Text = "Show All Fields";
            this.toolTip1.SetToolTip(this.checkBoxDailyLogShowAll, "Show the selected field or all fields");
            this.checkBoxDailyLogShowAll.UseVisualStyleBackColor = true;
            this.checkBoxDailyLogShowAll.CheckedChanged += new System.EventHandler(this.checkBoxDailyLogShowAll_CheckedChanged);
            // 
            // dataGridViewDailyLog
            // 
            this.dataGridViewDailyLog.AllowUserToAddRows = false;
            this.dataGridViewDailyLog.AllowUserToDeleteRows = false;
            this.dataGridViewDailyLog.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDailyLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewDailyLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDailyLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnAdded,
            this.ColumnCropYear,
            this.ColumnSeason,
            this.ColumnApplicationDate,
            this.ColumnDriver,
            this.ColumnFieldName,
            this.ColumnAcresApplied,
            this.ColumnNutrientSource,
            this.ColumnSpreaderVolume,
            this.ColumnLoads,
            this.ColumnSoilConditions,
            this.ColumnWeather,
            this.ColumnApplication,
            this.ColumnNotes});
            this.dataGridViewDailyLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDailyLog.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewDailyLog.Location = new System.Drawing.Point(0, 125);
            this.dataGridViewDailyLog.MultiSelect = false;
            this.dataGridViewDailyLog.Name = "dataGridViewDailyLog";
            this.dataGridViewDailyLog.RowTemplate.Height = 24;
            this.dataGridViewDailyLog.Size = new System.Drawing.Size(1091, 442);
            this.dataGridViewDailyLog.TabIndex = 3;
            this.dataGridViewDailyLog.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDailyLog_CellClick);
            this.dataGridViewDailyLog.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDailyLog_CellContentClick);
            this.dataGridViewDailyLog.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewDailyLog_CellValidating);
            this.dataGridViewDailyLog.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDailyLog_CellValueChanged);
            this.dataGridViewDailyLog.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewDailyLog_ColumnHeaderMouseClick);
            this.dataGridViewDailyLog.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewDailyLog_ColumnWidthChanged_1);
            this.dataGridViewDailyLog.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewDailyLog_CurrentCellDirtyStateChanged);
            this.dataGridViewDailyLog.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewImport_DataError);
            this.dataGridViewDailyLog.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewDailyLog_EditingControlShowing);
            this.dataGridViewDailyLog.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewDailyLog_RowHeaderMouseClick);
            this.dataGridViewDailyLog.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dataGridViewDailyLog_HelpRequested);
            this.dataGridViewDailyLog.Enter += new System.EventHandler(this.dataGridViewDailyLog_Enter);
            // 
            // ColumnAdded
            // 
            this.ColumnAdded.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAdded.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ColumnAdded.HeaderText = "Added";
            this.ColumnAdded.MinimumWidth = 25;
            this.ColumnAdded.Name = "ColumnAdded";
            this.ColumnAdded.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnAdded.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnAdded.ToolTipText = "Already added to applications.";
            this.ColumnAdded.Width = 30;
            // 
            // ColumnCropYear
            // 
            this.ColumnCropYear.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnCropYear.DataPropertyName = "CropYear";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnCropYear.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnCropYear.HeaderText = "Crop Year";
            this.ColumnCropYear.MinimumWidth = 60;
            this.ColumnCropYear.Name = "ColumnCropYear";
            this.ColumnCropYear.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnCropYear.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnCropYear.Width = 60;
            // 
            // ColumnSeason
            // 
            this.ColumnSeason.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSeason.DataPropertyName = "Season";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnSeason.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnSeason.HeaderText = "Season";
            this.ColumnSeason.Items.AddRange(new object[] {
            "Fall",
            "Winter",
            "Spring",
            "Summer"});
            this.ColumnSeason.MinimumWidth = 60;
            this.ColumnSeason.Name = "ColumnSeason";
            this.ColumnSeason.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnSeason.Width = 60;
            // 
            // ColumnApplicationDate
            // 
            this.ColumnApplicationDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnApplicationDate.DataPropertyName = "AppDate";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnApplicationDate.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnApplicationDate.FillWeight = 1F;
            this.ColumnApplicationDate.HeaderText = "Application Date";
            this.ColumnApplicationDate.Name = "ColumnApplicationDate";
            this.ColumnApplicationDate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnApplicationDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnApplicationDate.ToolTipText = "Setting the application date may change the Crop Year.";
            // 
            // ColumnDriver
            // 
            this.ColumnDriver.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnDriver.DataPropertyName = "DriverName";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnDriver.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnDriver.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.ColumnDriver.FillWeight = 1F;
            this.ColumnDriver.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColumnDriver.HeaderText = "Driver";
            this.ColumnDriver.Name = "ColumnDriver";
            this.ColumnDriver.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnDriver.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnDriver.Width = 80;
            // 
            // ColumnFieldName
            // 
            this.ColumnFieldName.AutoComplete = false;
            this.ColumnFieldName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnFieldName.DataPropertyName = "fieldName";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnFieldName.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColumnFieldName.FillWeight = 1F;
            this.ColumnFieldName.HeaderText = "Field Name";
            this.ColumnFieldName.MaxDropDownItems = 15;
            this.ColumnFieldName.Name = "ColumnFieldName";
            this.ColumnFieldName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnFieldName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnFieldName.Width = 80;
            // 
            // ColumnAcresApplied
            // 
            this.ColumnAcresApplied.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAcresApplied.DataPropertyName = "AcresApplied";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColumnAcresApplied.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColumnAcresApplied.FillWeight = 1F;
            this.ColumnAcresApplied.HeaderText = "Acres Applied";
            this.ColumnAcresApplied.Name = "ColumnAcresApplied";
            this.ColumnAcresApplied.Width = 80;
            // 
            // ColumnNutrientSource
            // 
            this.ColumnNutrientSource.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnNutrientSource.DataPropertyName = "sourceName";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnNutrientSource.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColumnNutrientSource.FillWeight = 1F;
            this.ColumnNutrientSource.HeaderText = "Manure / Process Wastewater Source";
            this.ColumnNutrientSource.Name = "ColumnNutrientSource";
            this.ColumnNutrientSource.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnNutrientSource.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnNutrientSource.Width = 120;
            // 
            // ColumnSpreaderVolume
            // 
            this.ColumnSpreaderVolume.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSpreaderVolume.DataPropertyName = "SpreaderVolume";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.NullValue = "0";
            this.ColumnSpreaderVolume.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColumnSpreaderVolume.FillWeight = 1F;
            this.ColumnSpreaderVolume.HeaderText = "Spreader Volume";
            this.ColumnSpreaderVolume.Name = "ColumnSpreaderVolume";
            this.ColumnSpreaderVolume.Width = 65;
            // 
            // ColumnLoads
            // 
            this.ColumnLoads.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnLoads.DataPropertyName = "NumberOfLoads";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.NullValue = "0";
            this.ColumnLoads.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColumnLoads.FillWeight = 1F;
            this.ColumnLoads.HeaderText = "# Loads";
            this.ColumnLoads.Name = "ColumnLoads";
            this.ColumnLoads.Width = 65;
            // 
            // ColumnSoilConditions
            // 
            this.ColumnSoilConditions.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSoilConditions.DataPropertyName = "SoilConditions";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnSoilConditions.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColumnSoilConditions.FillWeight = 1F;
            this.ColumnSoilConditions.HeaderText = "Soil Conditions";
            this.ColumnSoilConditions.Items.AddRange(new object[] {
            "Saturated",
            "Non-Saturated",
            "Frozen",
            "Snow"});
            this.ColumnSoilConditions.Name = "ColumnSoilConditions";
            this.ColumnSoilConditions.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnSoilConditions.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnWeather
            // 
            this.ColumnWeather.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnWeather.DataPropertyName = "Weather";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnWeather.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColumnWeather.FillWeight = 1F;
            this.ColumnWeather.HeaderText = "Weather** During Application (temp & precipitation)";
            this.ColumnWeather.Name = "ColumnWeather";
            this.ColumnWeather.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnWeather.Width = 80;
            // 
            // ColumnApplication
            // 
            this.ColumnApplication.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnApplication.DataPropertyName = "Application";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnApplication.DefaultCellStyle = dataGridViewCellStyle13;
            this.ColumnApplication.DropDownWidth = 80;
            this.ColumnApplication.FillWeight = 1F;
            this.ColumnApplication.HeaderText = "Application";
            this.ColumnApplication.Name = "ColumnApplication";
            this.ColumnApplication.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnApplication.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnApplication.Width = 80;
            // 
            // ColumnNotes
            // 
            this.ColumnNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnNotes.DataPropertyName = "Notes";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnNotes.DefaultCellStyle = dataGridViewCellStyle14;
            this.ColumnNotes.HeaderText = "Notes";
            this.ColumnNotes.Name = "ColumnNotes";
            this.ColumnNotes.Width = 80;
            // 
            // UserControlDailyLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewDailyLog);
            this.Controls.Add(this.panelDailyLogFooter);
            this.Controls.Add(this.panelDailyLogTop);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UserControlDailyLog";
            this.Size = new System.Drawing.Size(1091, 623);
            this.Load += new System.EventHandler(this.UserControlDailyLog_Load);
            this.VisibleChanged += new System.EventHandler(this.UserControlDailyLog_VisibleChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserControlDailyLog_HelpRequested);
            this.Resize += new System.EventHandler(this.UserControlDailyLog_Resize);
            this.panelDailyLogTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCropYear)).EndInit();
            this.panelDailyLogHeaderRight.ResumeLayout(false);
            this.panelDailyLogHeaderRight.PerformLayout();
            this.panelDailyLogFooter.ResumeLayout(false);
            this.panelDailyLogFooter.PerformLayout();
            this.groupBoxAddApps.ResumeLayout(false);
            this.groupBoxAddApps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDailyLog)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelDailyLogTop;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Label labelDailyLogStateOf;
        private System.Windows.Forms.LinkLabel linkLabelDailyLog;
        private System.Windows.Forms.Label labelDailyLog;
        private System.Windows.Forms.Panel panelDailyLogFooter;
        private System.Windows.Forms.CheckBox checkBoxDailyLogShowAll;
        private System.Windows.Forms.DataGridView dataGridViewDailyLog;
        private System.Windows.Forms.Panel panelDailyLogHeaderRight;
        private System.Windows.Forms.Label labelDalyLogIncorporated;
        private System.Windows.Forms.Label labelDailyLog243;
        private System.Windows.Forms.Label labelDailyLog590;
        private System.Windows.Forms.Label labelCropYear;
        private System.Windows.Forms.NumericUpDown numericUpDownCropYear;
        private System.Windows.Forms.Button buttonAddApps;
        private System.Windows.Forms.GroupBox groupBoxAddApps;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.RadioButton radioButtonUnchecked;
        private System.Windows.Forms.Button buttonDeleteAll;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonDragHose;
        private System.Windows.Forms.Button buttonNotice;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnAdded;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnCropYear;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnSeason;
        private SnapPlus.UI.CustomColumn.CalendarColumn ColumnApplicationDate;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnDriver;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnFieldName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAcresApplied;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnNutrientSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSpreaderVolume;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLoads;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnSoilConditions;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWeather;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnApplication;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNotes;
    }
}
